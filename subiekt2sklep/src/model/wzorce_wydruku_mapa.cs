/*
 * Entity Framework entity for table wzorce_wydruku_mapa that pairs a required wwm_TypDokumentu
 * with an optional wwm_WzorzecWydruku. It also holds an optional three-character wwm_Waluta,
 * wwm_Country, wwm_Pay and an optional sklepy row reached through wwm_Ustawienie.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("wzorce_wydruku_mapa")]
    public class wzorce_wydruku_mapa
    {
        [Key]
        public int wwm_Id { get; set; }

        public int wwm_TypDokumentu { get; set; }

        public int? wwm_WzorzecWydruku { get; set; }


        [ForeignKey("Sklepy")]
        public int? wwm_Ustawienie { get; set; }

        [StringLength(3)]
        public string wwm_Waluta { get; set; }

        public int? wwm_Country { get; set; }

        public int? wwm_Pay { get; set; }

        public virtual sklepy Sklepy { get; set; }
    }
}
