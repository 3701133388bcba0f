/*
 * Entity mapped to documents_processing that repeats Document's key fields, with its own unique
 * index over shop, number id and type id, so each such combination can occur once in this table.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace allegro_api.Models
{
    [Table("documents_processing")]
    public class Document_Processing
    {
        [Key]
        public int proc_Id { get; set; }
        [Index("IX_DocumentProcessing", 1, IsUnique = true)]
        [ForeignKey("sklepy")]
        public int? proc_SklepId { get; set; }
        [MaxLength(50)]
        public string? proc_Number { get; set; }
        [Index("IX_DocumentProcessing", 3, IsUnique = true)]
        public int proc_TypeId { get; set; }
        public DateTime proc_Date { get; set; }
        [Index("IX_DocumentProcessing", 2, IsUnique = true)]
        public long proc_NumberId { get; set; }

        public virtual sklepy? sklepy { get; set; }
    }
}
