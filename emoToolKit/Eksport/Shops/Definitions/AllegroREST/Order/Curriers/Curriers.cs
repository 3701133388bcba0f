/*
 * Reads the carrier list response as an array where each Carrier is just an id and a name.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.Curriers
{
    /// <summary>Lista przewoźników (GET order/carriers).</summary>
    public class Body
    {
        public Carrier[] carriers { get; set; }
    }

    public class Carrier
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
