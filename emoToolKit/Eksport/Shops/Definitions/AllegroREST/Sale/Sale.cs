/*
 * Reads catalog products found by phrase, and defines the sectioned description format that the
 * offer types reuse. Each Product carries its category id, image urls and parameters that give
 * both display values and value ids.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale
{
    /// <summary>Produkty z katalogu Allegro (GET sale/products?phrase=&amp;mode=GTIN|MPN).</summary>
    public class Products
    {
        public Product[] products { get; set; }
    }

    public class Product
    {
        public string id { get; set; }
        public string name { get; set; }
        public Category category { get; set; }
        public Image[] images { get; set; }
        /// <summary>
        /// Parameters come with names and values, so they can be matched to a category's parameter
        /// ids.
        /// </summary>
        public ProductParameter[] parameters { get; set; }
        public Description description { get; set; }
    }

    public class Category
    {
        public string id { get; set; }
    }

    public class Image
    {
        public string url { get; set; }
    }

    public class ProductParameter
    {
        public string id { get; set; }
        public string name { get; set; }
        public string[] values { get; set; }
        /// <summary>
        /// valuesIds comes alongside values, and either array may be null.
        /// </summary>
        public string[] valuesIds { get; set; }

        /// <summary>Parametr porównywany z polami (FID) kategorii.</summary>
        [JsonIgnore]
        public ProductParameter checkFID { get { return this; } }
    }

    /// <summary>Opis oferty/produktu w strukturze sekcji.</summary>
    public class Description
    {
        /// <summary>
        /// Sections keep their array order, and each one holds its own items.
        /// </summary>
        public Section[] sections { get; set; }
    }

    public class Section
    {
        public Item[] items { get; set; }
    }

    public class Item
    {
        /// <summary>
        /// content and url sit on one class, so text items and image items share a type and type
        /// tells them apart.
        /// </summary>
        public string type { get; set; }
        public string content { get; set; }
        public string url { get; set; }
    }
}
