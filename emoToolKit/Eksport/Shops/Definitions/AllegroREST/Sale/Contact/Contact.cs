/*
 * Reads the seller's offer contacts as id and name pairs, along with the count field sent with
 * them.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Contact
{
    /// <summary>Kontakty sprzedawcy do ofert (GET sale/offer-contacts).</summary>
    public class Info
    {
        public Contact[] contacts { get; set; }
        public int count { get; set; }
    }

    public class Contact
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
