/*
 * Shipping rate list from the seller's account; each entry holds only an id and a display name.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.IdNameScheme
{
    /// <summary>Cenniki dostaw sprzedawcy (GET sale/shipping-rates).</summary>
    public class ShippingRates
    {
        public IdNameScheme[] shippingRates { get; set; }
    }

    public class IdNameScheme
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
