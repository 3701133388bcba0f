/*
 * Entity mapped to DeliveryUsers that links a computer and a print id to an optional AppUser and
 * an optional Delivery.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("DeliveryUsers")]
    public class DeliveryUser
    {
        [Key]
        public int Id { get; set; }

        [StringLength(100)]
        public string ComputerId { get; set; }

        [StringLength(150)]
        public string PrintId { get; set; }

        /// <summary>
        /// Both foreign keys are nullable, so a row may exist with either link unset.
        /// </summary>
        [ForeignKey("AppUser")]
        public Guid? UserId { get; set; }

        [ForeignKey("Delivery")]
        public int? DeliveryId { get; set; }

        public virtual Delivery Delivery { get; set; }
        public virtual AppUser AppUser { get; set; }
    }
}
