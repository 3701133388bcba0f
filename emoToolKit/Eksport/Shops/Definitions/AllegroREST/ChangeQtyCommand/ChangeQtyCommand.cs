/*
 * Request body for one quantity change applied to a set of offers: modification says how the count
 * changes and offerCriteria lists the offers it applies to.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.ChangeQtyCommand
{
    /// <summary>Polecenie zmiany liczby sztuk ofert (PUT sale/offer-quantity-change-commands/{uuid}).</summary>
    public class QtyCommand
    {
        public Modification modification { get; set; }
        public Offercriteria[] offerCriteria { get; set; }
    }

    public class Modification
    {
        public string changeType { get; set; }
        public int value { get; set; }
    }

    public class Offercriteria
    {
        public Offer[] offers { get; set; }
        public string type { get; set; }
    }

    public class Offer
    {
        /// <summary>
        /// Text here, while LineOffer.id in the order forms is a long.
        /// </summary>
        public string id { get; set; }
    }
}
