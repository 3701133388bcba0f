/*
 * Maps a row of the source table. It links a named source carrying a symbol to an optional sklepy
 * record and holds its category, warehouse, reservation, price level and customer group settings.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("source")]
    public class Source
    {
        [Key] public int source_Id { get; set; }
        public int source_Category { get; set; }
        public int source_CategoryInv { get; set; }
        /// <summary>
        /// Foreign key for the Sklepy navigation property; a null value means no shop is linked.
        /// </summary>
        [ForeignKey("Sklepy")] public int? source_Sklep { get; set; }
        [StringLength(255)] public string source_Name { get; set; }
        public bool source_Exclude { get; set; }
        [StringLength(50)] public string source_Symbol { get; set; }
        public int? source_CategoryRep { get; set; }
        public bool? source_Merge { get; set; }
        public int? source_Warehouse { get; set; }
        public int? source_Reservation { get; set; }
        [StringLength(24)] public string source_ShopId { get; set; }
        public int source_LevelPrice { get; set; }
        public int source_KSEF { get; set; }
        public int? source_CustomerGroup { get; set; }
        //nawigacja
        public virtual sklepy Sklepy { get; set; }

        /// <summary>
        /// source_KSEF starts at -1 and source_CustomerGroup at 0. Other int fields keep 0 and
        /// nullable ones stay null.
        /// </summary>
        public Source()
        {
            source_KSEF = -1;
            source_CustomerGroup = 0;
        }

    }
}
