/*
 * Entity Framework entity mapped to the Flags table, with a name, an order and an optional link to
 * a sklepy row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("Flags")]
    public class Flag
    {
        public Flag()
        {
        }

        [Key]
        public int flag_Id { get; set; }

        public int? flag_Flaga { get; set; }

        [MaxLength(255)]
        public string flag_Name { get; set; }

        public int? flag_Order { get; set; }

        /// <summary>
        /// Nullable foreign key, so a flag may belong to no sklepy row; the Sklepy navigation
        /// property loads the linked row.
        /// </summary>
        [ForeignKey("Sklepy")]
        public int? flag_Setting { get; set; }

        public virtual sklepy Sklepy { get; set; }

    }
}
