/*
 * Entity mapped to the allegro_szablony table, one row per record keyed by sz_Id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace AllegroDescriptionEditor.Model
{
    public class allegro_szablony
    {
        [Key]
        public long sz_Id { get; set; }

        /// <summary>
        /// Required, at most 255 characters; Entity Framework validation rejects null or longer
        /// values on save.
        /// </summary>
        [StringLength(255)]
        [Required]
        public string sz_Nazwa { get; set; }

        [Column(TypeName = "text")]
        public string sz_Wartosc { get; set; }

        public bool? sz_Produkty { get; set; }

        public int? sz_Rzedy { get; set; }

        public int? sz_Szerokosc { get; set; }

        public bool sz_NowyOpis { get; set; }

        public allegro_szablony()
        {
        }
    }
}
