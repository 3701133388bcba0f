/*
 * Entity Framework entity for an allegro_cenniki row, with a required name plus collections of
 * allegro_kategorie_mapa and allegro_cenniki_ustawienia rows reached through virtual navigation
 * properties.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace subiekt2sklep.model
{
    public class allegro_cenniki
    {
        /// <summary>
        /// Collections start as empty HashSets, so related rows can be added to a new instance
        /// before it is saved.
        /// </summary>
        public allegro_cenniki()
        {
            this.allegro_kategorie_mapa = new HashSet<allegro_kategorie_mapa>();
            this.allegro_cenniki_ustawienia = new HashSet<allegro_cenniki_ustawienia>();
        }

        [Key]
        public long cen_Id { get; set; }
        [Required]
        [StringLength(255)]
        public string cen_Nazwa { get; set; }

        public virtual ICollection<allegro_kategorie_mapa> allegro_kategorie_mapa { get; set; }
        public virtual ICollection<allegro_cenniki_ustawienia> allegro_cenniki_ustawienia { get; set; }
    }
}
