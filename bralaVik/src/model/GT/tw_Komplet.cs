/*
 * Maps one tw_Komplet row through data-annotation attributes: a two-part key, a money-typed
 * quantity and a navigation to tw__Towar.
 */
namespace bralaVik.model.GT
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Component of a bundle product: the bundle, the component product and its quantity.
    /// </summary>
    [Table("tw_Komplet")]
    public partial class tw_Komplet
    {
        /// <summary>
        /// Column orders 0 and 1 fix the order of the composite key, and
        /// DatabaseGeneratedOption.None means the caller must supply both ids.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int kpl_IdKomplet { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int kpl_IdSkladnik { get; set; }

        [Column(TypeName = "money")]
        public decimal kpl_Liczba { get; set; }

        public virtual tw__Towar tw__Towar { get; set; }
    }
}
