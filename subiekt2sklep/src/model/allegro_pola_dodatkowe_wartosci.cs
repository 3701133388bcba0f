/*
 * Entity Framework entity for a row with a generated int key, a required int pdw_Pole, two
 * length-limited strings, and a virtual reference to the allegro_pola_dodatkowe row whose
 * collection holds it.
 */
namespace subiekt2sklep.model
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_pola_dodatkowe_wartosci
    {
        [Key]
        public int pdw_Id { get; set; }
        public int pdw_Pole { get; set; }
        [StringLength(50)]
        public string pdw_Nazwa { get; set; }
        [StringLength(255)]
        public string pdw_ParamValues { get; set; }
    
        /// <summary>
        /// Because it is virtual, EF6 proxies can load this parent lazily on first access.
        /// </summary>
        public virtual allegro_pola_dodatkowe allegro_pola_dodatkowe { get; set; }
    }
}
