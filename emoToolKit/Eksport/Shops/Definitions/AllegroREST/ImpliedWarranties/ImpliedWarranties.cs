/*
 * Holds the implied warranty list as the service sends it; count is read from the reply, not
 * computed from the array length.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.ImpliedWarranties
{
    /// <summary>Warunki posprzedażowe sprzedawcy (GET after-sales-service-conditions/...).</summary>
    public class ImpliedWarranties
    {
        public ImpliedWarranty[] impliedWarranties { get; set; }
        public int count { get; set; }
    }

    public class ImpliedWarranty
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
