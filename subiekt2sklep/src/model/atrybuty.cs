/*
 * Entity Framework entity mapped explicitly to the atrybuty table, with an int key, optional int
 * and bool columns and a sklepy navigation property.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("atrybuty")]
    public class atrybuty
    {
        [Key]
        public int atr_Id { get; set; }
        public Nullable<int> atr_SubId { get; set; }
        public Nullable<int> atr_Sklep { get; set; }
        public Nullable<bool> atr_PoleWlasne { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
