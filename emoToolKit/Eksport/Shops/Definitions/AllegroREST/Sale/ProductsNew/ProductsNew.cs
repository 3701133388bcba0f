/*
 * Reads a product offer back from the API using the Sale2022 types that also make up the body sent
 * as ProductOffers, so data read here has the same shape as the data sent.
 */
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.ProductsNew
{
    /// <summary>Oferta produktowa (GET sale/product-offers/{id}).</summary>
    public class Products
    {
        public string id { get; set; }
        public string name { get; set; }
        public Productset[] productSet { get; set; }
        public Parameter1[] parameters { get; set; }
        public string[] images { get; set; }
        /// <summary>
        /// Uses the sectioned Description, while ProductOffers sends description as a plain object.
        /// </summary>
        public Sale.Description description { get; set; }
        public Delivery delivery { get; set; }
        public Publication publication { get; set; }
        public External external { get; set; }
        public Sellingmode sellingMode { get; set; }
        public Stock stock { get; set; }
    }
}
