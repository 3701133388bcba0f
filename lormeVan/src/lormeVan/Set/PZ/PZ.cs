/*
 * Two plain data holders: Message pairs drop-shipping order lines with an outcome (result flag,
 * message text, stack trace), while Dane holds settings for a source and a destination side (tax
 * ID, payment ID, payment list), plus price list, shop and document type.
 */
using lormeVan.Set.Zamowienia;
using System.Collections.Generic;

namespace lormeVan.Set.PZ
{
    public class Message
    {
        /// <summary>
        /// Starts empty, so lines can be added without a null check.
        /// </summary>
        public System.Collections.Generic.List<DropShippingOrder> Lines { get; set; } = new List<DropShippingOrder>();
        public long ShopId { get; set; }
        public int Id { get; set; }
        public bool Result { get; set; }
        public string Msg { get; set; }
        public string StackTrace { get; set; }
        public int DocumentType { get; set; }
        public string OrderNumber { get; set; }
    }

    public class Dane
    {
        public bool Debug { get; set; }
        public string PriceList { get; set; } = string.Empty;
        public int ShopId { get; set; }
        /// <summary>
        /// Defaults to 1 unless set.
        /// </summary>
        public int TypeDoc { get; set; } = 1;
        public string DeploymentsPath { get; set; } = string.Empty;
        public bool One2One { get; set; }

        public string DestinationTaxID { get; set; } = string.Empty;
        public int DestinationPaymentId { get; set; }
        public List<lormeVan.Set.Faktury.ERPPayment> DestinationPayments { get; set; }

        public string SourceTaxID { get; set; } = string.Empty;

        public int SourcePaymentId { get; set; }
        public List<lormeVan.Set.Faktury.ERPPayment> SourcePayments { get; set; }
        public int SourceCompanyId { get; set; }

        /// <summary>
        /// Both payment lists start empty here, so a new Dane never has them null.
        /// </summary>
        public Dane()
        {
            DestinationPayments = new List<lormeVan.Set.Faktury.ERPPayment>();
            SourcePayments = new List<lormeVan.Set.Faktury.ERPPayment>();
        }

    }



}
