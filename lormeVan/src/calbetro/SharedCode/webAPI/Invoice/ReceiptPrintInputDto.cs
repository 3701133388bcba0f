/*
 * Request to print a fiscal receipt: document id, printer, device brand, a time value, receipt
 * type, chosen templates, the lines to print, fiscal payment id and name, NIP and receipt number.
 * Both lists start empty. PrintName has no initializer and is null on a new instance.
 */
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Invoice
{
    public class ReceiptPrintInputDto
    {
        public bool IsDetailInvoice { get; set; }
        public int DokId { get; set; }
        public int Printer { get; set; }
        public int Time { get; set; }
        public int ReceiptType { get; set; }
        public List<WzorzecWydruku> WybranyWzorzec { get; set; } = new List<WzorzecWydruku>();
        public string PrintName { get; set; }
        public int BrandDevice { get; set; }
        public List<FiscalLine> Lines { get; set; } = new List<FiscalLine>();
        public string PaymentFiscalId { get; set; } = string.Empty;
        public string PaymentFiscalName { get; set; } = string.Empty;
        public string NIP { get; set; } = string.Empty;
        public string NumberReceipt { get; set; } = string.Empty;
        public string SessionId { get; set; } = string.Empty;
    }
}
