/*
 * Entity Framework entity keyed by the pair of ekpl_Id and ekpl_Sklep, holding an optional export
 * flag and date for each pair.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    public class eksport_platnosci
    {
        public eksport_platnosci()
        {
        }

        /// <summary>
        /// Composite key: ekpl_Id is column 0 and ekpl_Sklep is column 1, and neither is
        /// database-generated, so callers must set both before saving.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 0)]
        public int ekpl_Id { get; set; }

        public bool? ekpl_Eksport { get; set; }

        public DateTime? ekpl_Data { get; set; }

        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order = 1)]
        public int ekpl_Sklep { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
