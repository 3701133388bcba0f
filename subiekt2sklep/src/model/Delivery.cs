/*
 * Maps one delivery method row with data annotation length limits, payment, VAT, shipment size and
 * weight, label and printer settings. It links optionally through delivery_Setting to a sklepy
 * record, reachable via the Sklepy navigation property.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace subiekt2sklep.model
{
    public class Delivery
    {
        [Key] public int delivery_Id { get; set; }
        [StringLength(100)] public string delivery_Name { get; set; }
        /// <summary>
        /// The attribute names the Sklepy navigation property, so this nullable column is its
        /// foreign key. A null value leaves the delivery unlinked.
        /// </summary>
        [ForeignKey("Sklepy")] public int? delivery_Setting { get; set; }
        [StringLength(255)] public string delivery_SKU { get; set; }
        [StringLength(50)] public string delivery_ShopCode { get; set; }
        [StringLength(50)] public string delivery_TAX { get; set; }
        /// <summary>
        /// VAT type of the delivery; null when only the rate (delivery_TAX) is given.
        /// </summary>
        public int? delivery_TAXType { get; set; }
        [StringLength(50)] public string delivery_Payment { get; set; }
        public int? delivery_Template { get; set; }
        public bool delivery_PaymentOnDelivery { get; set; }
        public bool delivery_ShipmentInsurance { get; set; }
        public decimal? delivery_ShipmentWeight { get; set; }
        public decimal? delivery_ShipmentHeight { get; set; }
        public decimal? delivery_ShipmentWidth { get; set; }
        public decimal? delivery_ShipmentDepth { get; set; }
        [StringLength(50)] public string delivery_Printer { get; set; }
        public int? delivery_Label { get; set; }
        public int delivery_PackageSize { get; set; }
        public string delivery_AddServices { get; set; }
        public int? delivery_Shipping { get; set; }
        public int delivery_TypePrinter { get; set; }
        //nawigacja
        public virtual sklepy Sklepy { get; set; }

        /// <summary>
        /// Sets template and label to 0 and additional services to an empty string instead of null.
        /// The other nullable fields stay null, and bool and int fields take their type defaults.
        /// </summary>
        public Delivery()
        {
            delivery_Template = 0;
            delivery_Label = 0;
            delivery_AddServices = string.Empty;
        }
    }
}
