/*
 * Reads a single category, whose options carry only productCreationEnabled, which reads as false
 * when absent.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.SaleCategories
{
    /// <summary>Kategoria (GET sale/categories/{id}).</summary>
    public class Category
    {
        public string id { get; set; }
        public string name { get; set; }
        public Options options { get; set; }
    }

    public class Options
    {
        public bool productCreationEnabled { get; set; }
    }
}
