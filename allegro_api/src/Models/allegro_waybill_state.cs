/*
 * Maps allegro_waybill_states rows, each a dated code and description of up to 50 and 255
 * characters, attached through waystate_Waybill to one allegro_waybill reached by the Waybills
 * navigation.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_waybill_states")]
    public partial class allegro_waybill_state
    {
        [Key]
        public long waystate_Id { get; set; }
        [ForeignKey("Waybills")]
        public Nullable<long> waystate_Waybill { get; set; }
        public Nullable<DateTime> waystate_Date { get; set; }
        [StringLength(50)]
        public string waystate_Code { get; set; }
        [StringLength(255)]
        public string waystate_Desc { get; set; }

        public virtual allegro_waybill Waybills { get; set; }
    }
}
