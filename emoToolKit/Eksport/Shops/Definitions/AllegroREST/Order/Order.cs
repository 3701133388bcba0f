/*
 * Shapes for order shipments and fulfilment: Shipments wraps the shipment array read for an order,
 * and UpdateStatus is the body that sets its fulfilment status.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order
{
    /// <summary>Przesyłki zamówienia (GET order/checkout-forms/{id}/shipments).</summary>
    public class Shipments
    {
        public Shipment[] shipments { get; set; }
    }

    public class Shipment
    {
        public string id { get; set; }
        public string waybill { get; set; }
        public string carrierId { get; set; }
        public string carrierName { get; set; }
        /// <summary>
        /// Creation time is kept as a plain string.
        /// </summary>
        public string createdAt { get; set; }
    }

    /// <summary>Zmiana statusu realizacji (PUT order/checkout-forms/{id}/fulfillment).</summary>
    public class UpdateStatus
    {
        public string status { get; set; }
    }
}
