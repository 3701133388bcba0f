/*
 * Result of a B2B document call. It holds a success flag, the created id, message and stack trace
 * text, the order number, shop id and document type, and the DropShippingOrder lines concerned.
 * Strings and Lines start non-null, so readers need no null checks on a new instance.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.B2B
{
    public class ResponseDto
    {
        public bool Result
        {
            get;
            set;
        }


        public int Id
        {
            get;
            set;
        }


        public string Msg
        {
            get;
            set;
        } = string.Empty;


        public string StackTrace
        {
            get;
            set;
        } = string.Empty;


        public string OrderNumber
        {
            get;
            set;
        } = string.Empty;


        public long ShopId
        {
            get;
            set;
        }


        public int DocumentType
        {
            get;
            set;
        }


        public List<DropShippingOrder> Lines
        {
            get;
            set;
        } = new List<DropShippingOrder>();
    }
}
