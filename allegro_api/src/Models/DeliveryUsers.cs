/*
 * Maps DeliveryUsers rows, which link an optional AppUser and an optional Delivery and store a
 * computer id and a print id alongside them.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("DeliveryUsers")]
    public partial class DeliveryUser
    {
        [Key]
        public int Id { get; set; }
        [StringLength(100)]
        public string ComputerId { get; set; }
        [StringLength(150)]
        public string PrintId { get; set; }
        /// <summary>
        /// Nullable Guid matches AppUser's Guid key, and null means no linked user.
        /// </summary>
        [ForeignKey("AppUser")]
        public Nullable<Guid> UserId { get; set; }
        [ForeignKey("Delivery")]
        public Nullable<int> DeliveryId { get; set; }
        public virtual Delivery Delivery { get; set; }
        public virtual AppUser AppUser { get; set; }
    }
}
