/*
 * Delivery service list shape: each Service pairs a compound Id (delivery method plus credentials)
 * with its name, carrier and accepted package types.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery
{
    /// <summary>Usługi dostawy "Wysyłam z Allegro" (GET shipment-management/delivery-services).</summary>
    public class DeliveryServices
    {
        public Service[] services { get; set; }
    }

    public class Service
    {
        public Id id { get; set; }
        public string name { get; set; }
        public string carrierId { get; set; }
        public string[] packageTypes { get; set; }
    }

    public class Id
    {
        public string deliveryMethodId { get; set; }
        /// <summary>
        /// Together with deliveryMethodId this forms the service identifier.
        /// </summary>
        public string credentialsId { get; set; }
    }
}
