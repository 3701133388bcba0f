/*
 * Maps allegro_supplier rows, each named and optionally linked to a sklepy row, with a nullable
 * sup_ShippingWithin and two non-nullable ints, sup_ShippingWithin2 and sup_Time, that start at 0.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_supplier")]
    public partial class allegro_supplier
    {
        [Key]
        public int sup_Id { get; set; }
        [ForeignKey("sklepy")]
        public Nullable<int> sup_Setting { get; set; }
        [StringLength(150)]
        public string sup_Name { get; set; }
        public Nullable<int> sup_ShippingWithin { get; set; }
        public int sup_ShippingWithin2 { get; set; }
        public int sup_Time { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
