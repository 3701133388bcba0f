/*
 * Entity Framework entity holding one cenp_Nazwa and cenp_Wartosc pair for the allegro_cenniki row
 * that cenp_Cennik identifies.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace subiekt2sklep.model
{
    public class allegro_cenniki_ustawienia
    {
        public allegro_cenniki_ustawienia()
        {
        }

        [Key]
        public long cenp_Id { get; set; }
        public long cenp_Cennik { get; set; }
        /// <summary>
        /// Both the name and the value are required and limited to 255 characters, so saving either
        /// as null fails validation.
        /// </summary>
        [Required]
        [StringLength(255)]
        public string cenp_Nazwa { get; set; }
        [Required]
        [StringLength(255)]
        public string cenp_Wartosc { get; set; }

        public virtual allegro_cenniki allegro_cenniki { get; set; }
    }
}
