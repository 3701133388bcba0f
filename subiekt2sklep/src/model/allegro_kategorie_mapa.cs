/*
 * Entity Framework entity with a three-part key, two nullable long columns, two short strings, and
 * virtual references to allegro_cenniki and allegro_szablony rows.
 */
namespace subiekt2sklep.model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;
    
    public class allegro_kategorie_mapa
    {
        /// <summary>
        /// Orders 0, 1 and 2 fix the column order of the composite key. None of the parts is
        /// generated, so each must be supplied before insert.
        /// </summary>
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order=0)]
        public int akm_Kategoria { get; set; }
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order=1)]
        public int akm_Sklep { get; set; }
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column(Order=2)]
        public int akm_Mapa { get; set; }
        public Nullable<long> akm_Cennik { get; set; }
        public Nullable<long> akm_Szablon { get; set; }
        [StringLength(50)]
        public string akm_PoziomCenowy { get; set; }
        [StringLength(50)]
        public string akm_KupTeraz { get; set; }
    
        /// <summary>
        /// Because these are virtual, EF6 proxies can load them on first access when lazy loading
        /// is on.
        /// </summary>
        public virtual allegro_cenniki allegro_cenniki { get; set; }
        public virtual allegro_szablony allegro_szablony { get; set; }
    }
}
