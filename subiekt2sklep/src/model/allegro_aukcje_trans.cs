/*
 * Entity Framework entity for one allegro_aukcje_trans row, linked back to its parent
 * allegro_aukcje through the virtual navigation property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace subiekt2sklep.model
{
    public class allegro_aukcje_trans
    {
        public allegro_aukcje_trans()
        {
        }

        [Key]
        public long aut_Id { get; set; }
        public long aut_Aukcja { get; set; }
        public int aut_Transakcja { get; set; }
        public int aut_IdProgramu { get; set; }
        /// <summary>
        /// Required, so Entity Framework validation rejects saving a row whose aut_Email is null;
        /// the value is limited to 100 characters.
        /// </summary>
        [StringLength(100)]
        [Required]
        public string aut_Email { get; set; }

        public virtual allegro_aukcje allegro_aukcje { get; set; }
    }
}
