/*
 * Entity mapping for stock, one row per product and warehouse pair, with the stock level and its
 * minimum, reserved and maximum quantities.
 */
namespace bralaVik.model.GT
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Stock of a product in one warehouse.
    /// </summary>
    [Table("tw_Stan")]
    public partial class tw_Stan
    {
        /// <summary>
        /// The two keys form one composite key whose order Column Order 0 and 1 fixes. Neither part
        /// is generated, so both must be set before insert.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int st_TowId { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int st_MagId { get; set; }

        /// <summary>
        /// Quantities are money columns, so fractions such as 2.5 are kept.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal st_Stan { get; set; }

        [Column(TypeName = "money")]
        public decimal st_StanMin { get; set; }

        [Column(TypeName = "money")]
        public decimal st_StanRez { get; set; }

        [Column(TypeName = "money")]
        public decimal st_StanMax { get; set; }

        public virtual tw__Towar tw__Towar { get; set; }
    }
}
