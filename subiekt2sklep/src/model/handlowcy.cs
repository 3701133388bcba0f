/*
 * Entity for the handlowcy table storing one person per shop, with email, names, phone, status,
 * two flag values, an enable switch, an order count and a navigation to sklepy.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    [Table("handlowcy")]
    public class handlowcy
    {
        /// <summary>
        /// han_Id and han_Sklep together form the composite key, in the sequence set by
        /// Column(Order); the database generates neither, so both must be set before insert.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int han_Id { get; set; }

        [StringLength(100)]
        public string han_Email { get; set; }

        [StringLength(255)]
        public string han_Nazwisko { get; set; }

        [StringLength(255)]
        public string han_Imie { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int han_Sklep { get; set; }

        [StringLength(255)]
        public string han_Telefon { get; set; }
        public Nullable<int> han_Status { get; set; }
        public Nullable<int> han_Flaga { get; set; }
        public Nullable<bool> han_Enable { get; set; }
        public Nullable<int> han_Orders { get; set; }
        public Nullable<int> han_FlagaAlternative { get; set; }
    
        public virtual sklepy sklepy { get; set; }
    }
}
