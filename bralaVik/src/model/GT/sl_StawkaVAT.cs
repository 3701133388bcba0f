/*
 * Entity mapping for a VAT rate. Products refer to a rate through two separate nullable keys, so
 * each rate carries two inverse product collections.
 */
namespace bralaVik.model.GT
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// VAT rate dictionary; products point at it for sale (tw_IdVatSp) and purchase (tw_IdVatZak).
    /// </summary>
    [Table("sl_StawkaVAT")]
    public partial class sl_StawkaVAT
    {
        /// <summary>
        /// Both collections start empty, not null, so products can be added to a new rate without
        /// null checks.
        /// </summary>
        public sl_StawkaVAT()
        {
            tw__Towar = new HashSet<tw__Towar>();
            tw__Towar1 = new HashSet<tw__Towar>();
        }

        /// <summary>
        /// Not generated by the database: the caller assigns the id.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int vat_Id { get; set; }

        [StringLength(50)]
        public string vat_Nazwa { get; set; }

        [Column(TypeName = "money")]
        public decimal vat_Stawka { get; set; }

        [StringLength(20)]
        public string vat_Symbol { get; set; }

        public virtual ICollection<tw__Towar> tw__Towar { get; set; }

        public virtual ICollection<tw__Towar> tw__Towar1 { get; set; }
    }
}
