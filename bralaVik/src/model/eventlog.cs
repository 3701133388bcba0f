/*
 * Maps the EventLog table: ev_Id is the key, ev_Msg is a text column, and the nullable ev_Sklep is
 * the foreign key behind the optional Sklepy navigation property.
 */
namespace bralaVik.model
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

        public DateTime? ev_Data { get; set; }

        public int? ev_Type { get; set; }

        public int? ev_Process { get; set; }

        [ForeignKey("Sklepy"),]
        public int? ev_Sklep { get; set; }
        public virtual sklepy Sklepy { get; set; }
        /// <summary>
        /// Initialised to an empty string, so new entries start with a non-null ev_SKU.
        /// </summary>
        public string ev_SKU { get; set; } = String.Empty;
    }
}
