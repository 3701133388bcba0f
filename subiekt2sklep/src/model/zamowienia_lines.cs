/*
 * Maps one row of the zamowienia_lines table: a product line with a SKU, quantity and price, tied
 * to a parent zamowienia row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("zamowienia_lines")]
    public class zamowienia_lines
    {
        public zamowienia_lines()
        {
        }
        [Key]
        public Int32 lzl_Id { get; set; }

        /// <summary>
        /// The attribute names the zamowienia property below, so this column holds the parent's
        /// lz_Id. Null leaves the line with no order.
        /// </summary>
        [ForeignKey("zamowienia")]
        public long? lzl_Document { get; set; }
        public Int64 lzl_Product { get; set; }
        public String lzl_SKU { get; set; }
        public decimal lzl_Qty { get; set; }
        public decimal lzl_Price { get; set; }
        public bool lzl_Remove { get; set; }
        public virtual zamowienia zamowienia { get; set; }

    }
}
