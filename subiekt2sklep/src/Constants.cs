namespace subiekt2sklep.Constants
{
    /// <summary>Typy webserwisu sklepu (ustawienie Webserwis.typWebserwisu), które okno główne rozróżnia przy magazynach.</summary>
    public static class Constant
    {
        public const string WebserviceNEXO = "WebserwisNexo";
        public const string WebserviceNexoLocal = "WebserwisNexoLocal";
        public const string WebservicePrestashop = bralaVik.Rejestry.Helpers.Webserwis.PrestaWS;
    }
}
