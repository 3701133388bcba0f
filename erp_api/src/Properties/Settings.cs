/*
 * Supplies two database connection strings through one shared settings object. Each property looks
 * its value up by name through the base class indexer and casts it to string. Because the settings
 * are application-scoped and have no setters, code can read them but cannot change them at
 * runtime.
 */
namespace erp_api.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.3.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        /// <summary>
        /// Synchronized wraps the instance so threads that share Default serialize their access to
        /// the indexer.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Read from the application config file; the default applies only when it has no entry.
        /// Used by the parameterless data-context constructors.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local);Initial Catalog=WAPRO;Integrated Security=True")]
        public string WAPROConnectionString
        {
            get
            {
                // The indexer key must match the property name exactly, or the lookup fails to
                // find the setting.
                return ((string)(this["WAPROConnectionString"]));
            }
        }

        /// <summary>
        /// The default names the local server with Windows authentication, the same as the WAPRO
        /// entry but a different catalog.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=(local);Initial Catalog=emow2s;Integrated Security=True")]
        public string emow2sConnectionString
        {
            get
            {
                // Key text must stay identical to the property name, including its lowercase
                // start.
                return ((string)(this["emow2sConnectionString"]));
            }
        }
    }
}
