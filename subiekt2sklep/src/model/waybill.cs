/*
 * Entity Framework entity for table waybills with a long key and string columns capped by
 * StringLength. Carrier, Shipment, Template, Label and similar integers have no navigation
 * property, so they are stored as plain values. Only Setting, which links to sklepy, and
 * AppUserId, which links to AppUser, form relationships.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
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

        public int? Label { get; set; }

        /// <summary>
        /// TypePrinter and LaterAddToERP are not nullable, so their columns are required and a new
        /// object holds 0 and false until they are assigned.
        /// </summary>
        public int TypePrinter { get; set; }

        public int? DocumentId { get; set; }

        [StringLength(100)]
        public string DocumentNumber { get; set; }

        [StringLength(50)]
        public string State { get; set; }

        [StringLength(64)]
        public string TrackingNumber { get; set; }

        [StringLength(64)]
        public string Customer { get; set; }

        public int? FlagId { get; set; }

        public bool LaterAddToERP { get; set; }

        public int? UserId { get; set; }

        public int? ShippingERP { get; set; }

        public DateTime? UpdateDate { get; set; }

        [StringLength(25)]
        public string AppVersion { get; set; }

        [StringLength(255)]
        public string HostName { get; set; }

        public int? TypeLabel { get; set; }

        [ForeignKey("AppUser")]
        public Guid? AppUserId { get; set; }
        [ForeignKey("sklepy")]
        public int? Setting { get; set; }

        /// <summary>
        /// The constructor sets AppVersion and HostName to empty strings, so a new waybill saves
        /// non-null values even when a caller never assigns them.
        /// </summary>
        public waybill()
        {
            AppVersion = string.Empty;
            HostName = string.Empty;
        }

        public virtual sklepy sklepy { get; set; }
        public virtual AppUser AppUser { get; set; }
    }
}
