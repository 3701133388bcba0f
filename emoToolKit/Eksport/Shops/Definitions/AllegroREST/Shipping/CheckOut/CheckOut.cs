/*
 * Reads only the order fields needed to ship a parcel: the id and name of the delivery method and
 * the ids of the order's line items.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.CheckOut
{
    /// <summary>Zamówienie w zakresie potrzebnym do nadania przesyłki (GET order/checkout-forms/{id}).</summary>
    public class Order
    {
        public string id { get; set; }
        public Delivery delivery { get; set; }
        public Lineitem[] lineItems { get; set; }
    }

    public class Delivery
    {
        public Method method { get; set; }
    }

    public class Method
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Lineitem
    {
        /// <summary>
        /// Has the same shape as Shipping.Lineitem, so ids can be copied straight into
        /// ParcelTrackingNumber.lineItems.
        /// </summary>
        public string id { get; set; }
    }
}
