/*
 * Exposes two read-only, application-scoped connection strings through one shared Settings.Default
 * instance. ApplicationSettingsBase.Synchronized wraps that instance so access from several
 * threads is serialized. Each getter looks its value up by key in the application configuration
 * and falls back to the DefaultSettingValue attribute when the configuration does not set it.
 */
namespace subiekt_api.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.3.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// SpecialSetting.ConnectionString marks this value as a connection string for the settings
        /// system. There is no setter, because application-scoped settings are read-only at run
        /// time.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local);Initial Catalog=s2s_test5;Integrated Security=True")]
        public string s2s_test5ConnectionString
        {
            get
            {
                return ((string)(this["s2s_test5ConnectionString"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=.;Initial Catalog=s2s_test3;User ID=sa")]
        public string s2s_test3ConnectionString
        {
            get
            {
                return ((string)(this["s2s_test3ConnectionString"]));
            }
        }
    }
}
