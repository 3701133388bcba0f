/*
 * Entity Framework entity that stores a decimal upd_Stan and an upd_Update time for each
 * combination of upd_SKU, upd_Magazyn and optional upd_Sklep. Those three columns share one
 * composite unique index, so each combination can appear only once.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    public class update_warehouse
    {
        [Key]
        public int upd_Id { get; set; }

        /// <summary>
        /// The Order values fix the column order of IX_update_warehouse: upd_SKU first, then
        /// upd_Magazyn, then upd_Sklep.
        /// </summary>
        [MaxLength(50)]
        [Index("IX_update_warehouse", IsUnique = true, Order = 1)]
        public string upd_SKU { get; set; }

        [Index("IX_update_warehouse", IsUnique = true, Order = 2)]
        public int upd_Magazyn { get; set; }

        public decimal upd_Stan { get; set; }
        public DateTime upd_Update { get; set; }

        [Index("IX_update_warehouse", IsUnique = true, Order = 3)]
        [ForeignKey("Sklepy")]
        public Nullable<int> upd_Sklep { get; set; }
        public virtual sklepy Sklepy { get; set; }

        public update_warehouse()
        {

        }
    }
}
