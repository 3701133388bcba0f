/*
 * Entity for a per-shop row with an optional flag and status, payment and delivery text up to 50
 * characters each, and nullable active and block switches, linked to sklepy through flagw_Sklep.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace allegro_api.Models
{
    public class flaga_wejscie
    {
        [Key]
        public int flagw_Id { get; set; }
        public int? flagw_Flaga { get; set; }
        public bool? flagw_Aktywna { get; set; }
        [ForeignKey("sklepy")]
        public int? flagw_Sklep { get; set; }
        public int? flagw_Status { get; set; }
        [StringLength(50)]
        public string flagw_Platnosc { get; set; }
        [StringLength(50)]
        public string flagw_Dostawa { get; set; }
        public bool? flagw_Blokuj { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
