// Stands in for Telerik UI for WinForms (Telerik.WinControls.Localization, Telerik.WinControls.UI.Localization):
// the provider of the texts a control shows, replaceable by a subclass that translates them.
namespace Telerik.WinControls.Localization
{
    /// <summary>Texts of one kind of control, by id. CurrentProvider is the one the controls ask; set it to a subclass to translate.</summary>
    public abstract class LocalizationProvider<T> where T : LocalizationProvider<T>, new()
    {
        private static T currentProvider;

        public static T CurrentProvider
        {
            get { return currentProvider ?? (currentProvider = new T()); }
            set { currentProvider = value; }
        }

        public abstract string GetLocalizedString(string id);
    }
}

namespace Telerik.WinControls.UI.Localization
{
    /// <summary>Ids of the texts the grid shows.</summary>
    public static class RadGridStringId
    {
        public const string NoDataText = "NoDataText";
    }

    /// <summary>The grid's texts in English.</summary>
    public class RadGridLocalizationProvider : Telerik.WinControls.Localization.LocalizationProvider<RadGridLocalizationProvider>
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadGridStringId.NoDataText:
                    return "No data to display";
                default:
                    return string.Empty;
            }
        }
    }
}
