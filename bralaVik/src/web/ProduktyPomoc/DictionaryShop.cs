/*
 * Describes one dictionary entry in a shop, with optional ids, a parent link, and flags for
 * updates and removal.
 */
namespace bralaVik.web.ProduktyPomoc {
    using System;

    public class DictionaryShop {

        public long? Id { get; set; }

        public string Name { get; set; }

        public string SKU { get; set; }

        public long? ParentId { get; set; }

        public string ParentSKU { get; set; } = string.Empty;

        public TypDictionary Typ { get; set; }

        public string AdditionalInformation { get; set; }

        /// <summary>
        /// Defaults to the local creation time, so a new instance is never null until set
        /// otherwise.
        /// </summary>
        public DateTime? Updated { get; set; } = DateTime.Now;

        public bool IsUpdated { get; set; }

        public bool Remove { get; set; }
    }
}
