namespace allegro_api.Models
{
    /// <summary>
    /// One row of the order import report (a_zamowienia -> a_raport). The DisplayName attributes
    /// set the column headers shown in the report grid.
    /// </summary>
    public class AllegroReportViewModel
    {
        [System.ComponentModel.DisplayName("Numer allegro")]
        public string GUID { get; set; }
        [System.ComponentModel.DisplayName("Klient")]
        public string Klient { get; set; }
        [System.ComponentModel.DisplayName("Zamówienie ERP")]
        public string Zamowienie { get; set; }
        [System.ComponentModel.DisplayName("Dostawa")]
        public string Dostawa { get; set; }
        [System.ComponentModel.DisplayName("Ilość pozycji")]
        public int Ilosc { get; set; }
        [System.ComponentModel.DisplayName("Kwota")]
        public decimal Kwota { get; set; }
        [System.ComponentModel.DisplayName("Transakcja")]
        public bool Transakcja { get; set; }
        [System.ComponentModel.DisplayName("ERP")]
        public bool Subiekt { get; set; }
        [System.ComponentModel.DisplayName("WebAPI")]
        public bool WebAPI { get; set; }
        [System.ComponentModel.DisplayName("Aktualizacja")]
        public bool Aktualizacja { get; set; }
        [System.ComponentModel.DisplayName("Komunikat")]
        public string Komunikat { get; set; }
    }

    /// <summary>
    /// One row of the report of documents sent to Allegro (a_document -> a_raport).
    /// </summary>
    public class AllegroDownloadViewModel
    {
        [System.ComponentModel.DisplayName("Numer allegro")]
        public string Auction { get; set; }
        [System.ComponentModel.DisplayName("Dokument")]
        public string Number { get; set; }
        [System.ComponentModel.DisplayName("Wysłano")]
        public bool Result { get; set; }
        [System.ComponentModel.DisplayName("Komunikat")]
        public string Komunikat { get; set; }
    }
}
