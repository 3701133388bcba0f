/*
 * Maps allegro_wirtualne_zestawy rows, each tied optionally to one allegro_wirtualne row through
 * awz_Wirtualne and holding a symbol, a nullable flag, a money column awz_Mnoznik and an integer
 * awz_Produkt.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_wirtualne_zestawy")]
    public partial class allegro_wirtualne_zestawy
    {
        [Key]
        public int awz_Id { get; set; }
        [ForeignKey("allegro_wirtualne")]
        public Nullable<int> awz_Wirtualne { get; set; }
        [StringLength(50)]
        public string awz_Symbol { get; set; }
        public Nullable<bool> awz_Stan { get; set; }
        [Column(TypeName = "money")]
        public Nullable<decimal> awz_Mnoznik { get; set; }
        public Nullable<int> awz_Produkt { get; set; }

        public virtual allegro_wirtualne allegro_wirtualne { get; set; }
    }
}
