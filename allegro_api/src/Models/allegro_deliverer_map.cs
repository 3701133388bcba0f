/*
 * Pairs a DeliveryId string with a DeliveryERP string, each at most 50 characters, one pair per
 * row of allegro_deliverer_maps.
 */
namespace allegro_api.Models
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    [Table("allegro_deliverer_maps")]
    public class allegro_deliverer_map
    {
        [Key]
        public int Id { get; set; }

        [MaxLength(50)]
        public string DeliveryId { get; set; }

        [MaxLength(50)]
        public string DeliveryERP { get; set; }
    }
}
