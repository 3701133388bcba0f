/*
 * Maps allegro_pola_dodatkowe_wartosci rows, each with a name and a ParamValues string of up to
 * 255 characters, attached through pdw_Pole to one allegro_pola_dodatkowe row, or to none when
 * pdw_Pole is null.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_pola_dodatkowe_wartosci")]
    public partial class allegro_pola_dodatkowe_wartosci
    {
        [Key]
        public int pdw_Id { get; set; }
        [ForeignKey("allegro_pola_dodatkowe")]
        public Nullable<int> pdw_Pole { get; set; }
        [StringLength(50)]
        public string pdw_Nazwa { get; set; }
        [StringLength(255)]
        public string pdw_ParamValues { get; set; }
    
        public virtual allegro_pola_dodatkowe allegro_pola_dodatkowe { get; set; }
    }
}
