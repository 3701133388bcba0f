/*
 * Lists the seller's offers with page counts. Offer borrows Sale2022 types, so the fields filled
 * in later from the product offer have the same shapes as that offer. SKU and ean are local fields
 * kept out of JSON.
 */
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022;
using Newtonsoft.Json;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Seller
{
    /// <summary>Oferty sprzedawcy (GET sale/offers).</summary>
    public class Offers
    {
        public Offer[] offers { get; set; }
        public int count { get; set; }
        /// <summary>
        /// totalCount is read as sent, separately from count.
        /// </summary>
        public int totalCount { get; set; }
    }

    public class Offer
    {
        public string id { get; set; }
        public string name { get; set; }
        public External external { get; set; }
        public Publication publication { get; set; }

        // Uzupełniane z oferty produktowej (sale/product-offers/{id}).
        public Delivery delivery { get; set; }
        public Sale.Description description { get; set; }
        public string[] images { get; set; }
        /// <summary>
        /// Uses Parameter1, the offer-level parameter type, which matches Products.parameters.
        /// </summary>
        public Parameter1[] parameters { get; set; }
        public Productset[] productSet { get; set; }

        /// <summary>
        /// JsonIgnore keeps SKU out of both reading and writing, so only code that runs after
        /// deserialization sets it.
        /// </summary>
        [JsonIgnore]
        public string SKU { get; set; }

        [JsonIgnore]
        public string ean { get; set; }
    }
}
