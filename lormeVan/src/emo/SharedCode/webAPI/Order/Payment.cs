/*
 * Holds one payment's ids, amounts, currency, comment and date. Nothing here ties Total to Before
 * and After, and an unset Date is DateTime.MinValue.
 */
using System;

namespace emo.SharedCode.webAPI.Order
{
    public class Payment
    {
        public bool External { get; set; }
        public string OrderID { get; set; }
        public string ID { get; set; }
        public decimal Total { get; set; }
        public decimal After { get; set; }
        public decimal Before { get; set; }
        public string Currency { get; set; }
        public string Comment { get; set; }
        public DateTime Date { get; set; }
    }
}
