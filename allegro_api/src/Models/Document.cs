/*
 * Entity Framework entity for a document row tied to an optional sklepy row, with a unique
 * composite index over shop, number id and type id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace allegro_api.Models
{
    public class Document
    {
        [Key]
        public int doc_Id { get; set; }

        /// <summary>
        /// Columns of IX_Document are ordered by the second argument (shop 1, dok_NumberId 2,
        /// doc_TypeId 3), not by declaration order, so one shop holds a given number id only once
        /// per type.
        /// </summary>
        [Index("IX_Document", 1, IsUnique = true)]
        [ForeignKey("sklepy")]
        public int? doc_SklepId { get; set; }

        [MaxLength(50)]
        public string? doc_Number { get; set; }

        [Index("IX_Document", 3, IsUnique = true)]
        public int doc_TypeId { get; set; }

        public DateTime dok_Date { get; set; }

        [Index("IX_Document", 2, IsUnique = true)]
        public long dok_NumberId { get; set; }
        public int dok_SubiektId { get; set; }
        public long? dok_ShopOrderID { get; set; }
        [MaxLength(100)]
        public string? dok_ERPNumber { get; set; }
        /// <summary>
        /// Version and host name start as empty strings rather than null on new objects.
        /// </summary>
        [StringLength(25)]
        public string doc_Version { get; set; } = string.Empty;

        [StringLength(255)]
        public string doc_HostName { get; set; } = string.Empty;

        public virtual sklepy? sklepy { get; set; }
    }
}
