/*
 * Flat shape of an allegro_pola_dodatkowe_wartosci row with no Table attribute: pdw_Pole is a
 * string of up to 255 characters, the numeric link is held in pwd_PoleId, and pd_Allegro is
 * carried alongside.
 */
namespace allegro_api.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class allegro_pola_dodatkowe_wartosci_ViewModel
    {
        [Key]
        public int pdw_Id { get; set; }
        [StringLength(255)]
        public string pdw_Pole { get; set; }
        public int pwd_PoleId { get; set; }
        [StringLength(50)]
        public string pdw_Nazwa { get; set; }
        [StringLength(50)]
        public string pdw_ParamValues { get; set; }
        [StringLength(50)]
        public string pd_Allegro { get; set; }
    }
}
