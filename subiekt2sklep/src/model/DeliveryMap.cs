/*
 * Entity mapped to DeliveryMaps that pairs a shop SKU with an ERP SKU for one Delivery, with an
 * optional marketplace id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    [Table("DeliveryMaps")]
    public class DeliveryMap
    {
        [Key]
        public int dm_Id { get; set; }

        /// <summary>
        /// Nullable key tied to the Delivery navigation property below.
        /// </summary>
        [ForeignKey("Delivery")]
        public int? dm_Delivery { get; set; }

        [StringLength(50)]
        public string dm_ShopSKU { get; set; }

        [StringLength(50)]
        public string dm_ErpSKU { get; set; }
        public int? dm_MarketPlaceId { get; set; }

        public virtual Delivery Delivery { get; set; }

    }
}
