/*
 * Request to set an order's delivery, holding the order id, the delivery id and a session id.
 */
namespace emo.SharedCode.webAPI.Order
{
    public class SetOrderDeliveryDataDto
    {
        public int OrderId { get; set; }
        public int DeliveryId { get; set; }
        public string SessionId { get; set; } = string.Empty;
    }
}
