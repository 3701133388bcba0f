/*
 * Adds a waybill to an order and reads back the entry that was created, and also lists delivery
 * methods. ParcelTrackingNumber sends the carrier, the waybill and the line items it covers. The
 * response maps camelCase JSON fields onto PascalCase properties through JsonProperty.
 */
using Newtonsoft.Json;

namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping
{
    /// <summary>Numer przesyłki dodawany do zamówienia (POST order/checkout-forms/{id}/shipments).</summary>
    public class ParcelTrackingNumber
    {
        public string carrierId { get; set; }
        public string waybill { get; set; }
        public string carrierName { get; set; }
        /// <summary>
        /// Names by id the order lines that this waybill covers.
        /// </summary>
        public Lineitem[] lineItems { get; set; }
    }

    public class Lineitem
    {
        public string id { get; set; }
    }

    public class ParcelTrackingNumberResponse
    {
        /// <summary>
        /// JsonProperty ties each PascalCase property to its camelCase JSON field, so the
        /// properties can be renamed without changing the mapping.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("waybill")]
        public string Waybill { get; set; }

        [JsonProperty("carrierId")]
        public string CarrierId { get; set; }

        /// <summary>
        /// Kept as a string, so no date parsing happens when the response is read.
        /// </summary>
        [JsonProperty("createdAt")]
        public string CreatedAt { get; set; }
    }

    /// <summary>Metody dostawy (GET sale/delivery-methods).</summary>
    public class Deliverymethods
    {
        public Deliverymethod[] deliveryMethods { get; set; }
    }

    public class Deliverymethod
    {
        public string id { get; set; }
        public string name { get; set; }
    }
}
