/*
 * Maps allegro_shipping rows, which record for one transaction the deliverer, package and operator
 * text of up to 100 characters, and whether and when it was sent.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_shipping")]
    public partial class allegro_shipping
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// The unique index IX_Transaction allows only one shipping row per transaction, and SQL
        /// Server's unique index also admits only one NULL.
        /// </summary>
        [Index("IX_Transaction", 1, IsUnique = true)]
        [ForeignKey("Transaction")]
        public Nullable<long> TransactionId { get; set; }
        [ForeignKey("Deliverer")]
        public Nullable<int> DelivererId { get; set; }
        [MaxLength(100)]
        public string PackageInfo { get; set; }
        [MaxLength(100)]
        public string OperatorName { get; set; }
        public bool Send { get; set; }
        public Nullable<DateTime> DateSend { get; set; }
    
        public virtual allegro_aukcje_trans Transaction { get; set; }
        public virtual allegro_deliverer Deliverer { get; set; }
    }
}
