/*
 * Entity for the waybills table, one waybill per row: Number, CurrierOrder and TrackingNumber are
 * capped at 64 characters, carrier, shipment, template and document ids are optional, State is
 * free text up to 50 characters, and Setting links to sklepy.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    [Table("waybills")]
    public class waybill
    {
        [Key]
        public long Id { get; set; }
        [StringLength(64)]
        public string Number { get; set; }
        [StringLength(64)]
        public string CurrierOrder { get; set; }
        public DateTime? Date { get; set; }
        public int? Carrier { get; set; }
        public int? Shipment { get; set; }
        public int? Template { get; set; }
        public int? DocumentId { get; set; }
        [StringLength(100)]
        public string DocumentNumber { get; set; }
        [StringLength(50)]
        public string State { get; set; }
        [StringLength(64)]
        public string TrackingNumber { get; set; }
        [ForeignKey("sklepy")]
        public int? Setting { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
