/*
 * Offer quote shapes: CostAuctions holds the quotes, each naming a fee with its amount and
 * currency.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.Response
{
    /// <summary>Opłaty za wystawienie oferty (GET pricing/offer-quotes).</summary>
    public class CostAuctions
    {
        public Quote[] quotes { get; set; }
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
        /// Nullable, so a fee without an amount stays null rather than zero.
        /// </summary>
        public decimal? amount { get; set; }
        public string currency { get; set; }
    }
}
