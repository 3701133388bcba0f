/*
 * One named setting of a price list; both the name and the value are required strings of at most
 * 255 characters.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace allegro_api.Models
{
    [Table("allegro_cenniki_ustawienia")]
    public class allegro_cenniki_ustawienia
    {
        [Key]
        public long cenp_Id { get; set; }

        public long cenp_Cennik { get; set; }

        [Required]
        [StringLength(255)]
        public string cenp_Nazwa { get; set; }

        [Required]
        [StringLength(255)]
        public string cenp_Wartosc { get; set; }

        public virtual allegro_cenniki allegro_cenniki { get; set; }
    }
}
