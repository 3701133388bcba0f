/*
 * Outcome of a customer save: a success flag, the customer id, main and delivery address ids, a
 * message and symbol, and flags for the delivery and main address.
 */
namespace emo.SharedCode.webAPI.Customer
{
    public class ResponseDto
    {
        public bool Result { get; set; }
        public int Id { get; set; }
        public int AddressId { get; set; }
        public int DeliveryAddressId { get; set; }
        public string Msg { get; set; } = string.Empty;
        public string Symbol { get; set; } = string.Empty;
        public bool IsDeliveryAddress { get; set; }
        public bool IsMainAddress { get; set; }
    }
}
