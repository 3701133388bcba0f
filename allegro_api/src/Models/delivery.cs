/*
 * Holds a delivery configuration row, optionally owned by a sklepy row through delivery_Setting.
 * It stores a name, SKU, shop code, tax and payment strings, shipment size and weight values, and
 * printer and label settings.
 */
namespace allegro_api.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    public partial class Delivery
    {
        [Key]
        public int delivery_Id { get; set; }
        [StringLength(100)]
        public string delivery_Name { get; set; }
        [ForeignKey("Sklepy")]
        public Nullable<int> delivery_Setting { get; set; }
        [StringLength(255)]
        public string delivery_SKU { get; set; }
        [StringLength(50)]
        public string delivery_ShopCode { get; set; }
        [StringLength(50)]
        public string delivery_TAX { get; set; }
        [StringLength(50)]
        public string delivery_Payment { get; set; }
        /// <summary>
        /// Non-nullable bools and ints such as delivery_PackageSize and delivery_TypePrinter start
        /// as false and 0 and map to NOT NULL columns.
        /// </summary>
        public bool delivery_PaymentOnDelivery { get; set; }
        public bool delivery_ShipmentInsurance { get; set; }
        public Nullable<decimal> delivery_ShipmentWeight { get; set; }
        public Nullable<decimal> delivery_ShipmentHeight { get; set; }
        public Nullable<decimal> delivery_ShipmentWidth { get; set; }
        public Nullable<decimal> delivery_ShipmentDepth { get; set; }
        [StringLength(50)]
        public string delivery_Printer { get; set; }
        public int delivery_PackageSize { get; set; }
        public Nullable<int> delivery_Shipping { get; set; }
        /// <summary>
        /// The = 0 initializers make new instances start at 0 rather than null, while rows loaded
        /// from the database still take the stored value, null included.
        /// </summary>
        public Nullable<int> delivery_Template { get; set; } = 0;
        public int delivery_TypePrinter { get; set; }
        public Nullable<int> delivery_Label { get; set; } = 0;
        public string delivery_AddServices { get; set; } = string.Empty;
        
        public virtual sklepy Sklepy { get; set; }
    }
}
