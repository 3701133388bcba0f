/*
 * Holds per-product pricing data as plain mutable properties. A BulkProdukt carries its own price,
 * best offer and purchase price alongside a nested ERPPrice with its own price, margin and flag
 * values. No behaviour lives here. Every string, the list, the dictionary and the ERP object start
 * non-null, so reading them needs no null check unless something assigns null.
 */
using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks; using System.Xml.Linq;
namespace lormeVan.Set.Produkty
{
    public class BulkProdukt
    {
        
        public string SKU { get; set; } = string.Empty;
		public int Id { get; set; }
		public string Nazwa { get; set; } = string.Empty;
		public decimal Price { get; set; }
		public decimal BestOffer { get; set; }
        /// <summary>
        /// Defaults to true, as IsComparePrice does.
        /// </summary>
        public bool MyPriceisBest { get; set; } = true;
        /// <summary>
        /// Nullable, unlike ERPPrice.Margin, so an unset margin stays distinct from zero.
        /// </summary>
        public decimal? Margin { get; set; }
        /// <summary>
        /// Cena zakupu
        /// </summary>
        public decimal PurchisePrice { get; set; }
        public ERPPrice ERP { get; set; } = new ERPPrice();
        public bool IsError { get; set; }
        public List<string> Logs { get; set; } = new List<string>();
        public string LvlKupTeraz { get; set; } = string.Empty;

        public bool IsComparePrice { get; set; } = true;
        public Dictionary<string, string> CustomFields { get; set; } = new Dictionary<string, string>();

    }

    public class ERPPrice
    {
        public decimal Price { get; set; }
        /// <summary>
        /// Cena zakupu
        /// </summary>
        public decimal PurchisePrice { get; set; }
        public decimal Margin { get; set; }
        public decimal MarginMinFromField { get; set; }
        public decimal MarginMaxFromField { get; set; }
        public decimal SalePrice { get; set; }
        public bool IsNewPrice { get; set; }
        public bool IsPriceEqual { get; set; }
        public bool UpdateCustomFields { get; set; }
    }
}
