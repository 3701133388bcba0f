/*
 * Maps allegro_pola rows keyed by a long id, each holding a name of up to 100 characters and three
 * nullable integers: pole_Typ, pole_Kolejnosc and pole_Klucz.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_pola")]
    public partial class allegro_pola
    {
        [Key]
        public long pole_Id { get; set; }
        [StringLength(100)]
        public string pole_Name { get; set; }
        public Nullable<int> pole_Typ { get; set; }
        public Nullable<int> pole_Kolejnosc { get; set; }
        public Nullable<int> pole_Klucz { get; set; }
    }
}
