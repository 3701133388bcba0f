/*
 * Entity Framework entity for the documents_remove table, recording an ERP number, a document type
 * and a shop order id for a sklepy row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("documents_remove")]
    public class document_remove
    {
        /// <summary>
        /// These defaults keep ERPNumber from being null and stamp RemoveDate with local time at
        /// construction rather than at save.
        /// </summary>
        public document_remove()
        {
            ERPNumber = string.Empty;
            RemoveDate = DateTime.Now;
        }

        [Key]
        public int Id { get; set; }

        public string ERPNumber { get; set; }

        public int TypeDoc { get; set; }

        [ForeignKey("sklepy")]
        public int? Setting { get; set; }

        public string ShopOrderId { get; set; }

        public DateTime RemoveDate { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
