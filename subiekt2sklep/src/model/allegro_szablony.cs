/*
 * Entity Framework entity with a 64-bit key, a required name and a text-typed value column, linked
 * to many allegro_kategorie_mapa and allegro_szablony_aukcje rows.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_szablony
    {
        /// <summary>
        /// Both collections start as empty HashSets, so code can add related rows to a new instance
        /// without null checks.
        /// </summary>
        public allegro_szablony()
        {
            this.allegro_kategorie_mapa = new HashSet<allegro_kategorie_mapa>();
            this.allegro_szablony_aukcje = new HashSet<allegro_szablony_aukcje>();
        }

        [Key]
        public long sz_Id { get; set; }
        [Required]
        [StringLength(255)]
        public string sz_Nazwa { get; set; }
        [Column(TypeName="text")]
        public string sz_Wartosc { get; set; }
        public Nullable<bool> sz_Produkty { get; set; }
        public Nullable<int> sz_Rzedy { get; set; }
        public Nullable<int> sz_Szerokosc { get; set; }
        /// <summary>
        /// Unlike the other flags this one is non-nullable, so new instances start as false.
        /// </summary>
        public bool sz_NowyOpis { get; set; }
    
        public virtual ICollection<allegro_kategorie_mapa> allegro_kategorie_mapa { get; set; }
        public virtual ICollection<allegro_szablony_aukcje> allegro_szablony_aukcje { get; set; }
    }
}
