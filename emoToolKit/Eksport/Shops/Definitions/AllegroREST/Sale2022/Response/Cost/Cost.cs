/*
 * Reads the fee preview, in which commissions and quotes share the same name, type and fee layout.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response.Cost
{
    /// <summary>Podgląd opłat i prowizji oferty (POST pricing/offer-fee-preview).</summary>
    public class CostAuctions
    {
        public Commission[] commissions { get; set; }
        public Quote[] quotes { get; set; }
    }

    public class Commission
    {
        public string name { get; set; }
        public string type { get; set; }
        public Fee fee { get; set; }
    }

    public class Quote
    {
        public string name { get; set; }
        public string type { get; set; }
        public Fee fee { get; set; }
    }

    public class Fee
    {
        /// <summary>
        /// amount is nullable, so a fee with no amount stays null and has to be checked before it
        /// is added up.
        /// </summary>
        public decimal? amount { get; set; }
        public string currency { get; set; }
    }
}
