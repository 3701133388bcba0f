/*
 * Entity Framework entity holding one apw_Pole and apw_Wartosc string pair that is linked to an
 * allegro_produkty row.
 */
namespace subiekt2sklep.model
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_produkty_pola_wartosci
    {
        [Key]
        public int apw_Id { get; set; }
        /// <summary>
        /// This is a non-nullable int, so every row stores a value here even when the navigation
        /// property is not loaded.
        /// </summary>
        public int apw_Produkt { get; set; }
        [StringLength(255)]
        public string apw_Pole { get; set; }
        [StringLength(255)]
        public string apw_Wartosc { get; set; }
    
        public virtual allegro_produkty allegro_produkty { get; set; }
    }
}
