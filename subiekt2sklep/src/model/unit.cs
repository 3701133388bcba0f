/*
 * Maps the Units table, storing a unit name per SKU with an optional link to a sklepy row.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("Units")]
    public class unit
    {
        public unit()
        {
        }
    
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// The ForeignKey attribute ties Setting to the Sklepy navigation, so a null Setting means
        /// the unit has no related sklepy row.
        /// </summary>
        [ForeignKey("Sklepy")]
        public Nullable<int> Setting { get; set; }
        [StringLength(64)]
        public string SKU { get; set; }
        [StringLength(100)]
        public string UnitName { get; set; }
    
        public virtual sklepy Sklepy { get; set; }
    }
}
