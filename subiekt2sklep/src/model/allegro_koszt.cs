/*
 * Entity Framework entity holding a named row with three nullable money amounts, ak_Od, ak_Do and
 * ak_Koszt.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_koszt
    {
        /// <summary>
        /// A lone int Key with no DatabaseGenerated setting becomes a database identity by Entity
        /// Framework convention.
        /// </summary>
        [Key]
        public int ak_Id { get; set; }
        [StringLength(50)]
        public string ak_Nazwa { get; set; }
        [Column(TypeName="money")]
        public Nullable<decimal> ak_Od { get; set; }
        [Column(TypeName="money")]
        public Nullable<decimal> ak_Do { get; set; }
        [Column(TypeName="money")]
        public Nullable<decimal> ak_Koszt { get; set; }
    }
}
