/*
 * Entity Framework entity for table Shippings that describes a shipping method with a nullable
 * active flag and type, plus non-nullable integer Flag and ShippingERP columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("Shippings")]
    public class Shipping
    {
        [Key]
        public int Id { get; set; }
        [StringLength(50)]
        public string Name { get; set; }
        public Nullable<bool> Active { get; set; }
        public Nullable<int> TypeShipping { get; set; }
        public int Flag { get; set; }
        public int ShippingERP { get; set; }
    }
}
