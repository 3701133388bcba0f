/*
 * Maps allegro_szablony_aukcje rows with nullable long szp_Szablon and szp_Aukcja ids, a nullable
 * number and flag, and navigations to allegro_szablony and allegro_aukcje. No ForeignKey
 * attributes are set here.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_szablony_aukcje")]
    public partial class allegro_szablony_aukcje
    {
        [Key]
        public long szp_Id { get; set; }
        public Nullable<long> szp_Szablon { get; set; }
        public Nullable<long> szp_Aukcja { get; set; }
        public Nullable<int> szp_NrPanel { get; set; }
        public Nullable<bool> szp_Widok { get; set; }

        public virtual allegro_aukcje allegro_aukcje { get; set; }
        public virtual allegro_szablony allegro_szablony { get; set; }
    }
}
