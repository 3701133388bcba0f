/*
 * Reads one level of categories returned for a parent id. Each Category links upward only through
 * Parent.id, and Options holds its boolean flags.
 */
using System.Collections.Generic;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Categories
{
    /// <summary>Kategorie (GET sale/categories?parent.id=).</summary>
    public class Categories
    {
        public List<Category> categories { get; set; }
    }

    public class Category
    {
        public string id { get; set; }
        public string name { get; set; }
        public Parent parent { get; set; }
        /// <summary>
        /// A leaf value of false means the category can have children, which are requested with its
        /// id as parent.id.
        /// </summary>
        public bool leaf { get; set; }
        public Options options { get; set; }
    }

    public class Parent
    {
        public string id { get; set; }
    }

    public class Options
    {
        public bool advertisement { get; set; }
        public bool advertisementPriceOptional { get; set; }
        public bool variantsByColorPatternAllowed { get; set; }
        public bool offersWithProductPublicationEnabled { get; set; }
        public bool productCreationEnabled { get; set; }
        /// <summary>
        /// These bools are not nullable, so a flag missing from the response reads as false.
        /// </summary>
        public bool productEANRequired { get; set; }
        public bool customParametersEnabled { get; set; }
    }
}
