/*
 * Entity mapping for a product's price row. There are eleven price levels, numbered 0 to 10, and
 * each has a net price, a gross price and a currency column. Profit, mark-up and margin columns
 * exist only for levels 1 to 10. A separate block of fields holds a single foreign currency. The
 * amounts are nullable money columns, so an unset level reads as null rather than zero.
 */
namespace bralaVik.model.GT
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Price row of a product (one per product): net and gross prices of the price levels with
    /// their currencies, margins and mark-ups.
    /// </summary>
    [Table("tw_Cena")]
    public partial class tw_Cena
    {
        /// <summary>
        /// Not generated by the database, so a new price row needs its id assigned before insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int tc_Id { get; set; }

        /// <summary>
        /// Id of the product whose prices this row holds. The tw__Towar navigation at the end of
        /// the class reaches that product.
        /// </summary>
        public int tc_IdTowar { get; set; }

        /// <summary>
        /// The SQL Server money type keeps four decimal places, so any further digits of a price
        /// are lost. Because the value is nullable, code that reads it has to handle a missing
        /// price, for example with tc_CenaNetto1 ?? 0m.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto0 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto1 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto2 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto3 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto4 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto5 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto6 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto7 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto8 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto9 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNetto10 { get; set; }

        /// <summary>
        /// Gross prices are stored in their own columns, and nothing in this class derives them
        /// from the net ones. Changing tc_CenaNetto2 therefore leaves tc_CenaBrutto2 as it was.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto0 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto1 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto2 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto3 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto4 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto5 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto6 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto7 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto8 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto9 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaBrutto10 { get; set; }

        /// <summary>
        /// Profit starts at level 1. Level 0 has a net price, a gross price and a currency, but no
        /// profit, mark-up or margin.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? tc_Zysk1 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk2 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk3 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk4 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk5 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk6 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk7 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk8 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk9 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Zysk10 { get; set; }

        /// <summary>
        /// Mark-up and margin follow the same 1 to 10 numbering as profit. For level 3, the figures
        /// are tc_Zysk3, tc_Narzut3 and tc_Marza3, next to tc_CenaNetto3, tc_CenaBrutto3 and
        /// tc_IdWaluta3.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? tc_Narzut1 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut2 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut3 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut4 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut5 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut6 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut7 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut8 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut9 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Narzut10 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza1 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza2 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza3 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza4 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza5 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza6 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza7 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza8 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza9 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_Marza10 { get; set; }

        /// <summary>
        /// There is one currency code per price level, 0 to 10, and each is declared with a maximum
        /// of three characters.
        /// </summary>
        [StringLength(3)]
        public string tc_IdWaluta0 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta1 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta2 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta3 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta4 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta5 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta6 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta7 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta8 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta9 { get; set; }

        [StringLength(3)]
        public string tc_IdWaluta10 { get; set; }

        /// <summary>
        /// This block is not tied to any level number. It holds one currency with its rate and
        /// prices, next to the eleven per-level currencies.
        /// </summary>
        [StringLength(3)]
        public string tc_WalutaId { get; set; }

        /// <summary>
        /// A rate stored as money keeps only four decimals, so a value with five decimals such as
        /// 4.31275 loses its last digit.
        /// </summary>
        [Column(TypeName = "money")]
        public decimal? tc_WalutaKurs { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNettoWaluta { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaNettoWaluta2 { get; set; }

        [Column(TypeName = "money")]
        public decimal? tc_CenaWalutaNarzut { get; set; }

        /// <summary>
        /// Unlike the other text columns of this row, it has no declared maximum length.
        /// </summary>
        public string tc_WalutaJedn { get; set; }

        public virtual tw__Towar tw__Towar { get; set; }
    }
}
