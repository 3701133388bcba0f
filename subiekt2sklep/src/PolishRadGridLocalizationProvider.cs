using Telerik.WinControls.UI.Localization;

namespace subiekt2sklep
{
    /// <summary>
    /// Polskie teksty siatek (RadGridView); Program.Main ustawia go jako bieżącego dostawcę tekstów siatki.
    /// Teksty, których tu nie ma, zostają domyślne.
    /// </summary>
    public class PolishRadGridLocalizationProvider : RadGridLocalizationProvider
    {
        public override string GetLocalizedString(string id)
        {
            switch (id)
            {
                case RadGridStringId.NoDataText:
                    return "Brak danych do wyświetlenia";
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
