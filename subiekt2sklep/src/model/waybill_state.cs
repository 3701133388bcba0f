/*
 * Entity Framework entity for table waybill_states that records a dated code and description tied
 * to one waybill through way_state_Waybill. There is no unique index, so many rows can point to
 * the same waybill.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("waybill_states")]
    public class waybill_state
    {
        [Key]
        public long way_state_Id { get; set; }

        [ForeignKey("Waybills")]
        public long? way_state_Waybill { get; set; }
        public DateTime? way_state_Date { get; set; }

        [StringLength(50)]
        public string way_state_Code { get; set; }

        [StringLength(255)]
        public string way_state_Desc { get; set; }

        public virtual waybill Waybills { get; set; }
    }
}
