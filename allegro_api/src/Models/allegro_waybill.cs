/*
 * Stores a waybill number, abill_CurrierId, the last state and description, and two timestamps.
 * The row is optionally tied to an auction transaction.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    [Table("allegro_waybills")]
    public class allegro_waybill
    {
        [Key]
        public long abill_Id { get; set; }

        /// <summary>
        /// Holds the aut_Id of the transaction; deleting that transaction deletes this waybill, as
        /// configured in the context.
        /// </summary>
        [ForeignKey("Transactions")]
        public long? abill_Transaction { get; set; }

        [StringLength(255)]
        public string abill_Number { get; set; }

        [StringLength(255)]
        public string abill_CurrierId { get; set; }

        [StringLength(255)]
        public string abill_LastDesc { get; set; }
        [StringLength(50)]
        public string abill_LastState { get; set; }
        public DateTime? abill_Data { get; set; }
        public DateTime? abill_Updated { get; set; }
        public virtual allegro_aukcje_trans Transactions { get; set; }
    }
}
