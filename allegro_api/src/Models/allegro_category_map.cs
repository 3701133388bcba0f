/*
 * Maps allegro_categories_map rows, linking a category row by a string key to optional
 * allegro_cenniki and allegro_szablony rows, plus a shop id, two required integers and two short
 * strings.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Table("allegro_categories_map")]
    public partial class allegro_category_map
    {
        [Key]
        public int akm_Id { get; set; }
        /// <summary>
        /// This foreign key is held as a string of up to 50 characters, and EF pairs it with the
        /// allegro_categories navigation.
        /// </summary>
        [StringLength(50)]
        [ForeignKey("allegro_categories")]
        public string akm_Kategoria { get; set; }
        /// <summary>
        /// Unlike the other links, this shop id has no ForeignKey attribute or navigation here.
        /// </summary>
        public Nullable<int> akm_Sklep { get; set; }
        public int akm_Mapa { get; set; }
        public int akm_MapaCecha { get; set; }
        [ForeignKey("allegro_cenniki")]
        public Nullable<long> akm_Cennik { get; set; }
        [ForeignKey("allegro_szablony")]
        public Nullable<long> akm_Szablon { get; set; }
        [StringLength(50)]
        public string akm_PoziomCenowy { get; set; }
        [StringLength(50)]
        public string akm_KupTeraz { get; set; }
    
        public virtual allegro_category allegro_categories { get; set; }
        public virtual allegro_cenniki allegro_cenniki { get; set; }
        public virtual allegro_szablony allegro_szablony { get; set; }
    }
}
