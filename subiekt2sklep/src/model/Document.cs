/*
 * Maps a document record tied to an optional sklepy entry, holding its number, type, date and ERP
 * and shop order references.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    public class Document
    {
        [Key] public int doc_Id { get; set; }
        /// <summary>
        /// This column is position 1 of the unique composite index IX_Document, with dok_NumberId
        /// at position 2 and doc_TypeId at position 3. As a result, one shop cannot hold two
        /// documents of the same type with the same number id.
        /// </summary>
        [Index("IX_Document",1, IsUnique =true)][ForeignKey("sklepy")] public int?  doc_SklepId { get; set; }
        [MaxLength(50)] public string doc_Number { get; set; }
        [Index("IX_Document", 3 , IsUnique = true )] public int doc_TypeId { get; set; }
    public DateTime dok_Date { get; set; }
        [Index("IX_Document",2, IsUnique = true)] public long dok_NumberId { get; set; }
    public int dok_SubiektId { get; set; }
    public long? dok_ShopOrderID { get; set; }
        [MaxLength(100)] public string dok_ERPNumber { get; set; }
        [StringLength(25)] public string doc_Version { get; set; }
        [StringLength(255)] public string doc_HostName { get; set; }
        public virtual sklepy sklepy { get; set; }

        public Document()
        {
            doc_Version = string.Empty;
            doc_HostName = string.Empty;
        }
    }
}
