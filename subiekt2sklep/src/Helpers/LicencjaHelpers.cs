namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Wersje programów według licencji, dla instalatora usług API (WebAPIInstaller.GetAppNameForErp,
    /// InstallWebAPI). Okno ustawień podaje dane swojej licencji: nazwę typu licencji, numer programu, na który
    /// ją wystawiono, i wersję, którą usługa licencji podała dla tego programu. Nic tu nie sprawdza ani nie
    /// nadaje licencji: bez odpowiedzi usługi licencji wersja jest pusta, a instalator i tak pyta usługę
    /// o instalator (licencje.GetInstall), która może odmówić.
    /// </summary>
    public static class LicencjaHelpers
    {
        /// <summary>
        /// Nazwa wersji programu soft do komunikatów: nazwa typu licencji i numer programu, np. "Web (35)";
        /// sam numer, gdy typ licencji nie jest znany.
        /// </summary>
        public static string getVersionName(int soft, string licTypeName)
        {
            if (string.IsNullOrWhiteSpace(licTypeName))
                return string.Format("({0})", soft);
            return string.Format("{0} ({1})", licTypeName.Trim(), soft);
        }

        /// <summary>
        /// Wersja programu soft, na którą opiewa licencja: licValue, gdy licencję wystawiono na ten program
        /// (licType == soft); dla innych programów pusty tekst, czyli najnowsza wersja, jaką poda usługa licencji.
        /// </summary>
        public static string getVersion(int soft, int licType, string licValue)
        {
            if (licType != soft || string.IsNullOrWhiteSpace(licValue))
                return string.Empty;
            return licValue.Trim();
        }
    }
}
