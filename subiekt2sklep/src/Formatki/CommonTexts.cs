namespace subiekt2sklep
{
    /// <summary>
    /// Teksty raportu e-mail z eksportu produktów (s_produkty.WyslijRaport).
    /// </summary>
    public static class CommonTexts
    {
        /// <summary>Nazwa pliku CSV z listą produktów: {0} data RRRRMMDD, {1} nazwa sklepu.</summary>
        public const string eng_DT_Format_1 = "eksport_produktow_{0}_{1}.csv";
        public const string eng_ProductsOverallQty_1 = "Liczba produktów";
        /// <summary>Temat wiadomości: {0} sklep, {1} metoda aktualizacji.</summary>
        public const string eng_raport_1 = "Raport eksportu produktów do sklepu {0} ({1})";
        public const string eng_metodaAkualizacji_1 = "dokładna";
        public const string eng_metodaAkualizacji_2 = "szybka";
        public const string eng_metodaAkualizacji_3 = "przyrostowa";
        /// <summary>Wpis dziennika bez wysyłki raportu: {0} liczba produktów, {1} czas wykonania.</summary>
        public const string eng_metodaAkualizacji_4 = "Eksport produktów zakończony: {0} produktów, czas wykonania {1}";
        /// <summary>{0} liczba produktów, {1} nazwa załączonego pliku.</summary>
        public const string eng_lastProductsReport_1 = "Wyeksportowano {0} produktów, pierwsze 50 poniżej, pełna lista w załączniku {1}";
        /// <summary>{0} liczba produktów.</summary>
        public const string eng_AProductsReport_1 = "Wyeksportowane produkty ({0})";
        /// <summary>{0} liczba produktów.</summary>
        public const string eng_lastProductsReportCount_1 = "Wyeksportowane produkty: {0}";
    }
}
