/*
 * Entity Framework entity for the attribute_set_map table, pairing asm_GrupaId with asm_SetId and
 * its name for one sklepy row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("attribute_set_map")]
    public class attribute_set_map
    {
        [Key]
        public int asm_Id { get; set; }

        /// <summary>
        /// Non-nullable, so every mapping must belong to a sklepy row.
        /// </summary>
        [ForeignKey("sklepy")]
        public int asm_Sklep { get; set; }

        public int asm_GrupaId { get; set; }

        public int asm_SetId { get; set; }

        [MaxLength(255)]
        public string asm_SetName { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
