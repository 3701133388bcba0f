/*
 * Entity Framework entity for queue rows linked to an optional sklepy settings row, holding an
 * order id, document type, state text, dates, block and ended flags, event id and order SKU.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    public class queue
    {
        /// <summary>
        /// The key is long, unlike the int keys of the other entities here.
        /// </summary>
        [Key]
        public long Id { get; set; }
        [ForeignKey("Sklepy")]
        public Nullable<int> Setting { get; set; }
        public Nullable<int> OrderID { get; set; }
        public Nullable<int> DocType { get; set; }
        [StringLength(64)]
        public string State { get; set; }
        public Nullable<System.DateTime> Date { get; set; }
        public Nullable<System.DateTime> UnlockDate { get; set; }
        public Nullable<bool> Block { get; set; }
        public Nullable<bool> Ended { get; set; }
        public Nullable<int> EventID { get; set; }
        public Nullable<System.DateTime> EndedDate { get; set; }
        [MaxLength(64)]
        public string OrderSKU { get; set; }
        public virtual sklepy Sklepy { get; set; }
    }

}
