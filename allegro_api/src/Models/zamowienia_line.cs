/*
 * Entity for zamowienia_lines, one product line per row with SKU, decimal quantity and decimal
 * price, tied to a parent zamowienia through the nullable lzl_Document key; lzl_Remove is a plain
 * bool that starts false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    [Table("zamowienia_lines")]
    public class zamowienia_line
    {
        [Key]
        public int lzl_Id { get; set; }
        [ForeignKey("zamowienia")]
        public long? lzl_Document { get; set; }
        public long lzl_Product { get; set; }
        public string lzl_SKU { get; set; }
        public decimal lzl_Qty { get; set; }
        public decimal lzl_Price { get; set; }
        public bool lzl_Remove { get; set; }

        public virtual zamowienia zamowienia { get; set; }
    }
}
