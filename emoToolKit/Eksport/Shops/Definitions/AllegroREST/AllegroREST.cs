/*
 * Data shapes for the order invoice endpoints of the Allegro REST API: Invoices wraps the array
 * returned by GET, CreateInvoice is the POST body, and ResponseInvoice carries the id of the
 * created invoice.
 */
namespace emoToolKit.Eksport.Shops.Definitions.AllegroREST
{
    /// <summary>Faktury zamówienia (GET order/checkout-forms/{id}/invoices).</summary>
    public class Invoices
    {
        public Invoice[] invoices { get; set; }
    }

    public class Invoice
    {
        public string id { get; set; }
        public string invoiceNumber { get; set; }
        public File file { get; set; }

        public class File
        {
            public string name { get; set; }
            /// <summary>
            /// Size and upload time stay as raw strings, with no numeric or date parsing here.
            /// </summary>
            public string size { get; set; }
            public string uploadedAt { get; set; }
        }
    }

    /// <summary>Nowa faktura zamówienia (POST order/checkout-forms/{id}/invoices).</summary>
    public class CreateInvoice
    {
        public File file { get; set; }
        public string invoiceNumber { get; set; }

        public class File
        {
            public string name { get; set; }
        }
    }

    public class ResponseInvoice
    {
        public string id { get; set; }
    }
}
