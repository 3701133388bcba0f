/*
 * Request shapes for order calls, each naming one order by an int and carrying SessionId, plus
 * SetDeliveryPointResponseDto as a reply with Result and Msg. Strings start empty and OrderFields
 * starts as an empty list, so unset text reads as empty rather than null. FlagDataDto and
 * CheckDataDto call the order Order, not OrderId, so callers that bind by property name must use
 * that name.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Order
{
    public class StateDataDto
    {
        public int OrderId { get; set; }
        public string SessionId { get; set; } = string.Empty;
        public string State { get; set; } = string.Empty;
    }

    public class NumberDataDto
    {
        public int OrderId { get; set; }
        public string SessionId { get; set; } = string.Empty;
    }

    public class PaymentDataDto
    {
        public int OrderId { get; set; }
        public string SessionId { get; set; } = string.Empty;
        /// <summary>
        /// Each entry is a Pole and Wartosc pair with an AddValue switch; a body that omits the
        /// list gives zero entries.
        /// </summary>
        public List<UwagiPolaWlasne> OrderFields { get; set; } = new List<UwagiPolaWlasne>();
    }

    public class ShipmentDataDto
    {
        public int OrderId { get; set; }
        public string SessionId { get; set; } = string.Empty;
        public string TrackingNumber { get; set; } = string.Empty;
        public int IdProgramu { get; set; }
        public int CarrierId { get; set; }
        /// <summary>
        /// CarrierId, FlagId, UserId and IdProgramu default to 0 when not sent, so 0 cannot be told
        /// apart from a missing value.
        /// </summary>
        public int FlagId { get; set; }
        public string EmoUser { get; set; } = string.Empty;
        public int UserId { get; set; }
        public string CarrierName { get; set; } = string.Empty;
        public string FieldCarrier { get; set; } = string.Empty;
        public string FieldPackage { get; set; } = string.Empty;
    }

    public class FlagDataDto
    {
        public int Order { get; set; }
        public int Flag { get; set; }
        public string SessionId { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
    }

    public class SetDeliveryPointDataDto
    {
        public int OrderId { get; set; }
        public string SessionId { get; set; } = string.Empty;
        public string FieldDeliveryPoint { get; set; } = string.Empty;
        public string DeliveryPoint { get; set; } = string.Empty;
    }

    public class SetDeliveryPointResponseDto
    {
        public bool Result { get; set; }
        public string Msg { get; set; } = string.Empty;
    }

    public class CheckDataDto
    {
        public int Order { get; set; }
        public string SessionId { get; set; } = string.Empty;
    }
}
