/*
 * Reads the seller's warranty list as id and name pairs, along with the count field sent with
 * them.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Warranties
{
    /// <summary>Warunki posprzedażowe sprzedawcy (GET after-sales-service-conditions/...).</summary>
    public class Warranties
    {
        public Warranty[] warranties { get; set; }
        public int count { get; set; }
    }

    public class Warranty
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
