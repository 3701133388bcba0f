using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("stanyNew")]
    public class StanyNew
    {
        /// <summary>
        /// The four Index attributes share one name, so they form one composite index. Order sets the
        /// column order shop, DBName, MagazynID, SKU, making each combination unique.
        /// </summary>
        [Key]
        public int sta_Id { get; set; }
        [Index("IX_stanyNew_Sklep_DBName_MagazynID_SKU", Order = 2, IsUnique = true)]
        [StringLength(50)]
        public string sta_DBName { get; set; }
        [Index("IX_stanyNew_Sklep_DBName_MagazynID_SKU", Order = 4, IsUnique = true)]
        [StringLength(50)]
        public string sta_SKU { get; set; }
        [Index("IX_stanyNew_Sklep_DBName_MagazynID_SKU", Order = 3, IsUnique = true)]
        public Nullable<int> sta_MagazynID { get; set; }
        [StringLength(50)]
        public string sta_Magazyn { get; set; }
        /// <summary>
        /// sta_Towar is non-nullable and defaults to 0 if not set.
        /// </summary>
        public int sta_Towar { get; set; }
        public Nullable<decimal> sta_Stan { get; set; }
        public Nullable<decimal> sta_Rezerwacja { get; set; }
        [Index("IX_stanyNew_Sklep_DBName_MagazynID_SKU", Order = 1, IsUnique = true)]
        [ForeignKey("sklepy")]
        public Nullable<int> sta_Sklep { get; set; }
        public virtual sklepy sklepy { get; set; }
    }
}
