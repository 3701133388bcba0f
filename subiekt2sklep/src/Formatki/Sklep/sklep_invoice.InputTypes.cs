using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_invoice : RadForm
    {
        /// <summary>
        /// Rodzaj dokumentu sklepu w mapach dokumentów (documents_map, GetDocumentMap): sprzedaż
        /// (płatność) albo zwrot (korekta).
        /// </summary>
        public enum Input
        {
            Platnosc = 1,
            Zwrot = 3
        }

        /// <summary>
        /// Typ dokumentu ERP, jaki powstanie z dokumentu sklepu (TypeDocId; id typów z
        /// TranslateType: GetTypeDoc mapuje na nie typy z mapy dokumentów). Eksport czyta 15 jako
        /// korektę.
        /// </summary>
        public enum Types
        {
            Receipt = 1,
            Invoice = 2,
            AdvanceInvoice = 8,
            OrderOfferSales = 9,
            FinalInvoice = 12,
            Warehouse = 14,
            Correcting = 15
        }
    }
}
