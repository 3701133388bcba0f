/*
 * Maps allegro_produkty_pola_wartosci rows, each holding apw_Pole, apw_Wartosc and apw_Fid strings
 * under a non-nullable apw_Produkt integer, with a navigation back to its allegro_produkty row.
 */
namespace allegro_api.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_produkty_pola_wartosci")]
    public partial class allegro_produkty_pola_wartosci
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

        public virtual allegro_produkty allegro_produkty { get; set; }
    }
}
