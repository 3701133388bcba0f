/*
 * A named price list with a GUID, optionally owned by a shop and deleted together with that shop,
 * as configured in the context.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("allegro_cenniki")]
    public class allegro_cenniki
    {
        [Key]
        public long cen_Id { get; set; }

        public string cen_Nazwa { get; set; }

        public Guid cen_GUID { set; get; }
        [ForeignKey("sklepy")]
        public int? cen_Sklep { get; set; }

        public virtual sklepy sklepy { get; set; }
    }
}
