/*
 * Entity mapped to CacheShop that stores cached shop records per sklepy row, with names, SKUs,
 * parent links and a Json payload. ViewodelCacheShop is a flat copy of the same fields, without
 * Json or navigation, that adds a Mark flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("CacheShop")]
    public class CacheShop
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public Int64 Id { get; set; }

        /// <summary>
        /// Settings, Typ and ShopId form the unique composite index IX_CacheShop in that column
        /// order, so a combination such as Settings 3, Typ 1, ShopId 42 can exist only once.
        /// </summary>
        [ForeignKey("sklepy"), Index("IX_CacheShop", IsUnique = true, Order = 1)]

        public int? Settings { get; set; }
        [Index("IX_CacheShop", IsUnique = true, Order = 3)]
        public Int64? ShopId { get; set; }

        [MaxLength(255)]
        public string Name { get; set; }

        [MaxLength(255)]
        public string SKU { get; set; }

        [MaxLength(255)]
        public string ParentSKU { get; set; } = string.Empty;

        public Int64? ParentId { get; set; }

        [Index("IX_CacheShop", IsUnique = true, Order = 2)]
        public int Typ { get; set; }

        [MaxLength(255)]
        public string AdditionalInformation { get; set; }
        /// <summary>
        /// Defaults to local time when the object is constructed, not when it is saved.
        /// </summary>
        public DateTime? Updated { get; set; } = DateTime.Now;

        public string Json { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
    public class ViewodelCacheShop
    {
        public Int64 Id { get; set; }

        public int? Settings { get; set; }

        public Int64? ShopId { get; set; }

        public string Name { get; set; }

        public string SKU { get; set; }

        public string ParentSKU { get; set; }

        public Int64? ParentId { get; set; }

        public int Typ { get; set; }

        public string AdditionalInformation { get; set; }

        public DateTime? Updated { get; set; }

        public bool Mark { get; set; }

    }
}
