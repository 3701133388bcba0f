/*
 * Holds the same fields as an allegro_produkty_pola_wartosci row with no navigation, plus nullable
 * ap_Subiekt and ap_Wirtualny values named like the allegro_produkty columns.
 */
namespace allegro_api.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public partial class allegro_produkty_pola_wartosci_ViewModel
    {
        [Key]
        public int apw_Id { get; set; }
        public int apw_Produkt { get; set; }
        [StringLength(255)]
        public string apw_Pole { get; set; }
        [StringLength(255)]
        public string apw_Wartosc { get; set; }
        [StringLength(50)]
        public string apw_Fid { get; set; }
        public int? ap_Subiekt { get; set; }
        public int? ap_Wirtualny { get; set; }
    }
}
