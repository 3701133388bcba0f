/*
 * Holds two small records: a custom field as a name and value pair, and an ERP payment method with
 * id, name, term, type, optional ids fp_RachBankId, fp_CentId and fp_InstKredytId, and flags.
 */
namespace emo.SharedCode.webAPI.Invoice
{
    public class UwagiPolaWlasne
    {
        public string Pole { get; set; }
        public string Wartosc { get; set; }
    }
    public class ERPPayment
    {
        public int fp_Id { get; set; }
        public string fp_Nazwa { get; set; }
        public int fp_Termind { get; set; }

        public int fp_Typ { get; set; }
        public int? fp_RachBankId { get; set; }
        public int? fp_CentId { get; set; }
        public int? fp_InstKredytId { get; set; }

        /// <summary>
        /// Nullable, so an unset main flag stays null rather than false.
        /// </summary>
        public bool? fp_Glowna { get; set; }
        public bool fp_Aktywna { get; set; }
        public bool fp_TerminalPlatniczy { get; set; }
    }
}
