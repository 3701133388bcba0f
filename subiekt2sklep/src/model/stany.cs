/*
 * Maps the stany table, where each row holds a nullable decimal st_Stan for one combination of
 * st_Magazyn, st_Sklep and st_Towar.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("stany")]
    public class stany
    {
        public stany()
        {
        }
    
        /// <summary>
        /// These three Key properties form a composite key. Entity Framework needs the Column Order
        /// values to fix the key order, for example in DbSet.Find(magazyn, sklep, towar).
        /// </summary>
        [Column(Order = 0)]
        [Key]
        [StringLength(50)]
        public string st_Magazyn { get; set; }
        [Column(Order = 1)]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int st_Sklep { get; set; }
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Key]
        [Column(Order = 2)]
        public int st_Towar { get; set; }
        public Nullable<decimal> st_Stan { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
