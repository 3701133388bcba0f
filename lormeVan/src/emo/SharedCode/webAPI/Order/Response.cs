/*
 * Response shapes that each report Id, Result and Msg; Msg and the number strings start empty.
 * PaymentResponseDto, ShipmentResponseDto and StateResponseDto extend FlagResponseDto with
 * OrderId.
 */
using System;

namespace emo.SharedCode.webAPI.Order
{
    public class NumberResponseDto
    {
        public int Id { get; set; }
        public bool Result { get; set; }
        public String Msg { get; set; } = string.Empty;
        public string OrderNumber { get; set; } = string.Empty;
    }

    public class NumberInvoiceResponseDto
    {
        public int Id { get; set; }
        public bool Result { get; set; }
        public String Msg { get; set; } = string.Empty;
        public string InvoiceNumber { get; set; } = string.Empty;
    }

    public class CheckResponseDto
    {
        public int Id { get; set; }
        public String Msg { get; set; } = string.Empty;
        public bool Result { get; set; }
        /// <summary>
        /// Independent of Result; both default to false.
        /// </summary>
        public bool IsCompleted { get; set; }
    }

    public class FlagResponseDto
    {
        public int Id { get; set; }
        public bool Result { get; set; }
        public String Msg { get; set; } = string.Empty;
        public string OrderNumber { get; set; } = string.Empty;
    }

    public class PaymentResponseDto : FlagResponseDto
    {
        public int OrderId { get; set; }
        /// <summary>
        /// Redeclares OrderNumber and hides the inherited one, so each instance holds two values:
        /// code that holds a FlagResponseDto reference reads the base one, while code that holds a
        /// PaymentResponseDto reads this one. ShipmentResponseDto and StateResponseDto do the same.
        /// </summary>
        public string OrderNumber { get; set; } = string.Empty;
    }

    public class ShipmentResponseDto : FlagResponseDto
    {
        public int OrderId { get; set; }
        public string OrderNumber { get; set; } = string.Empty;
    }

    public class StateResponseDto : FlagResponseDto
    {
        public int OrderId { get; set; }
        public string OrderNumber { get; set; } = string.Empty;
    }
}
