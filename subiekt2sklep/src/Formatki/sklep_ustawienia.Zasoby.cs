// Texts and names the settings window reads from resource classes that are not in the sources (Class1, sklep_invoices,
// sklep_titles, sklep_subiekt) and the shop engine names it compares uWebserwis.typWebserwisu with (TypeWebService).
// Grid column names are those of the rows the grids are bound to; the texts are plain Polish captions.
namespace subiekt2sklep.Formatki
{
    /// <summary>Column names of the remarks (uwagi) and shops (sklepy) grids, captions and log prefixes of sklep_ustawienia.UwagiRowsChanged.</summary>
    internal static class Class1
    {
        /// <summary>
        /// Each u_ value must stay equal to a column name of the rows the remarks grid is bound to;
        /// a changed value would no longer name an existing column.
        /// </summary>
        public const string info_grupa_id = "u_Id";
        public const string info_grupa_kolejnosc = "u_Kolejnosc";
        public const string info_grupa_all = "u_All";
        public const string info_grupa_bezPola = "u_BezPola";
        public const string info_grupa_para = "u_Paragon";
        public const string info_grupa_widok = "u_Widok";
        public const string info_grupa_faktura = "u_Faktura";
        public const string info_grupa_tekst = "u_Tekst";
        public const string info_grupa_pole = "u_PoleWlasne";
        /// <summary>
        /// The s_ values follow the same rule for the shops grid: they must match the column names
        /// of its bound rows.
        /// </summary>
        public const string info_s_id = "s_Id";
        public const string info_s_nazwa = "s_Nazwa";
        public const string info_s_default = "s_Default";
        /// <summary>
        /// The selection and id columns of the filter grid, paired with the log prefix log_pre3.
        /// </summary>
        public const string info_filterCustomers_cb = "Wybrany";
        public const string info_filterCustomers_id = "filtr_Id";
        /// <summary>
        /// The lang_ texts are Polish captions and messages shown to the user; lang_noAdmin and
        /// lang_notShopName are the two refusal messages of the shops grid.
        /// </summary>
        public const string lang_error = "Błąd";
        public const string lang_noAdmin = "Tylko administrator może zmieniać sklepy.";
        public const string lang_notShopName = "Podaj nazwę sklepu.";
        public const string lang_q_exitWindow = "Ustawienia zapisane. Zamknąć okno?";
        public const string lang_ac_globSettings = "Ustawienia";
        /// <summary>
        /// One log prefix per grid: log_pre for remarks, log_pre2 for shops and log_pre3 for the
        /// filter, each ending in a colon and a space so the message follows directly.
        /// </summary>
        public const string log_pre = "Uwagi: ";
        public const string log_pre2 = "Sklepy: ";
        public const string log_pre3 = "Filtr dostawców: ";
    }

    /// <summary>Captions of the bulk status-map change (sklep_ustawienia.ZmienMasowoMapaStatusow).</summary>
    internal static class sklep_invoices
    {
        /// <summary>
        /// The "(no change)" caption offered for each field of the bulk change.
        /// </summary>
        public const string importConfAll = "(bez zmian)";
        public const string NASelect = "Tak";
        public const string NADeselect = "Nie";
        /// <summary>
        /// Composite format string whose {0} takes the number of changed records; a count of 3
        /// gives "Zmieniono rekordów: 3".
        /// </summary>
        public const string grvCopyChange = "Zmieniono rekordów: {0}";
        public const string lblTheLastStatus = "zaznaczone statusy";
        public const string lblZOG_Select = "Status w sklepie:";
        public const string lblZWM_Select = "Status po wystawieniu:";
        public const string lblMGW_Select = "Magazyn:";
        public const string lblMKT_Select = "Kategoria:";
        public const string lblZR_Select = "Rezerwacja:";
        public const string lblPP_Select = "Ponowne przetwarzanie:";
        public const string ok = "OK";
        public const string cancel = "Anuluj";
        /// <summary>
        /// Message for the case where the bulk change is confirmed with no field changed.
        /// </summary>
        public const string inwcsINFO0 = "Nie wybrano żadnej zmiany.";
        public const string autozapisTitle = "Informacja";
        public const string showTelemetria = "Zmiana mapy statusów";
        /// <summary>
        /// Same text as Class1.lang_error.
        /// </summary>
        public const string badInputInt = "Błąd";
        public const string telTypAll = "Zmień zaznaczone";
    }

    internal static class sklep_titles
    {
        /// <summary>
        /// Error prefix ending in a colon and a space, so the message text is appended directly,
        /// for example "Błąd: " + message.
        /// </summary>
        public const string blad = "Błąd: ";
    }

    internal static class sklep_subiekt
    {
        public const string invoice = "Faktury";
    }

    /// <summary>Shop engine names, as stored in the web service settings (typWebserwisu).</summary>
    internal static class TypeWebService
    {
        /// <summary>
        /// Each value equals its constant's name, so the stored engine text and the identifier read
        /// alike; a stored text spelled differently matches only if the comparison ignores case.
        /// </summary>
        public const string AleoApi = "AleoApi";
        public const string AmazonMWS = "AmazonMWS";
        public const string BSSeller = "BSSeller";
        public const string BaseLinker = "BaseLinker";
        public const string CDiscount = "CDiscount";
        public const string CustomerWebApi = "CustomerWebApi";
        public const string DrukomatPLApi = "DrukomatPLApi";
        public const string EveoApi = "EveoApi";
        public const string FNAC = "FNAC";
        public const string GIEDAHURT = "GIEDAHURT";
        public const string GIEDAHURTDETAL = "GIEDAHURTDETAL";
        public const string HewlettPackardRetailerApi = "HewlettPackardRetailerApi";
        public const string KaupApi = "KaupApi";
        public const string LinkItApi = "LinkItApi";
        public const string MartimexApi = "MartimexApi";
        public const string MultiSell = "MultiSell";
        public const string NokautApi = "NokautApi";
        public const string OneBox = "OneBox";
        public const string PiixelExportApi = "PiixelExportApi";
        public const string RedcartApi = "RedcartApi";
        public const string SiemensApi = "SiemensApi";
        public const string SmartyApi = "SmartyApi";
        public const string iZiTommaApi = "iZiTommaApi";
    }
}
