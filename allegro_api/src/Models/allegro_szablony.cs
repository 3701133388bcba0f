/*
 * Maps allegro_szablony rows keyed by long, each with a required name of up to 255 characters,
 * sz_Wartosc in a legacy SQL Server text column, two nullable ints, two flags and its
 * allegro_szablony_aukcje children.
 */
namespace allegro_api.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_szablony")]
    public partial class allegro_szablony
    {
        public allegro_szablony()
        {
            // An empty set lets a new instance take children without a null check.
            this.allegro_szablony_aukcje = new HashSet<allegro_szablony_aukcje>();
        }
    
        [Key]
        public long sz_Id { get; set; }
        [Required]
        [StringLength(255)]
        public string sz_Nazwa { get; set; }
        [Column(TypeName = "text")]
        public string sz_Wartosc { get; set; }
        public Nullable<bool> sz_Produkty { get; set; }
        public Nullable<int> sz_Rzedy { get; set; }
        public Nullable<int> sz_Szerokosc { get; set; }
        public bool sz_NowyOpis { get; set; }

        public virtual ICollection<allegro_szablony_aukcje> allegro_szablony_aukcje { get; set; }
    }
}
