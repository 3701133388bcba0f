/*
 * Reads the seller's return policies, where each entry carries only an id and a display name.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.ReturnPolicies
{
    /// <summary>Warunki posprzedażowe sprzedawcy (GET after-sales-service-conditions/...).</summary>
    public class ReturnPolicies
    {
        public ReturnPolicy[] returnPolicies { get; set; }
        /// <summary>
        /// count is read as sent and is not checked against the length of returnPolicies.
        /// </summary>
        public int count { get; set; }
    }

    public class ReturnPolicy
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
