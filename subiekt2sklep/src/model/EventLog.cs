/*
 * Entity Framework entity for the EventLog table: one log record with a message, an optional date,
 * type, process and SKU, optionally tied to a sklepy row.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("EventLog")]
    public class EventLog
    {
        [Key]
        public long ev_Id { get; set; }
        
        [Column(TypeName = "text")]
        public string ev_Msg { get; set; }
        
        public Nullable<System.DateTime> ev_Data { get; set; }
        
        /// <summary>
        /// Names the Sklepy navigation property as the one this nullable column keys; null leaves
        /// the entry unlinked.
        /// </summary>
        [ForeignKey("Sklepy")]
        public Nullable<int> ev_Sklep { get; set; }
    
        public Nullable<int> ev_Type { get; set; }
        
        public Nullable<int> ev_Process { get; set; }
        
        public string ev_SKU { get; set; }
    
        public virtual sklepy Sklepy { get; set; }

        public EventLog()
        {
            // New entries get an empty SKU rather than null.
            this.ev_SKU = string.Empty;
        }  
    }
}
