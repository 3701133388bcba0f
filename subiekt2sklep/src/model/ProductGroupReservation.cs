/*
 * Entity Framework entity for table ProductGroupReservation that records a used quantity per shop
 * settings row and product group, with optional product and warehouse ids.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("ProductGroupReservation")]
    public class ProductGroupReservation
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Settings is column 1 and Product_group_id is column 2 of the unique index
        /// IX_ProductGroupReservation, so each pair can appear only once.
        /// </summary>
        [Index("IX_ProductGroupReservation", 1, IsUnique = true)]
        [ForeignKey("sklepy")]
        public Nullable<int> Settings { get; set; }
        [Index("IX_ProductGroupReservation", 2, IsUnique = true)]
        public Nullable<int> Product_group_id { get; set; }
        public Nullable<decimal> Used_qty { get; set; }
        public Nullable<int> ProductID { get; set; }
        public Nullable<int> WarehouseId { get; set; }
                public virtual sklepy sklepy { get; set; }
    }

}
