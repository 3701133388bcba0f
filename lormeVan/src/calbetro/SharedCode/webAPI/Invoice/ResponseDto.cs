/*
 * Result of an invoice, print or receipt operation, with a success flag, a message, an e-invoice
 * message, a stack trace and optional debug text. It returns the document id, its e-invoice
 * number, and file bytes for the document and its WZ. It also returns the fiscal printer result
 * and lines, the ids and numbers of linked WZ, order and SU documents, and shop data. FiscalLine
 * describes one receipt line and is also the line type of ReceiptPrintInputDto.
 */
using System;
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Invoice
{
    public class ResponseDto
    {
        public bool IsFUE { get; set; }
        public bool IsCorrectionDocument { get; set; }
        /// <summary>
        /// Version and Application have no initializer and are null until set.
        /// </summary>
        public string Version { get; set; }
        public string Application { get; set; }
        public int EventID { get; set; } = 0;
        public int Id { get; set; } = 0;
        public bool Result { get; set; } = false;
        public bool ResultPrinter { get; set; } = false;
        public string NumberKsef { get; set; } = string.Empty;
        /// <summary>
        /// ContentFile and ContentWZ are null until assigned; check before writing them out.
        /// </summary>
        public byte[] ContentFile { get; set; }
        public byte[] ContentWZ { get; set; }
        /// <summary>
        /// Starts as an empty list, so entries can be added without a null check.
        /// </summary>
        public List<AddDocument> AddDocuments { get; set; } = new List<AddDocument>();
        public string FiskalNumerDoc { get; set; } = string.Empty;
        public string DevicePay { get; set; } = string.Empty;
        public string DeviceSerial { get; set; } = string.Empty;
        /// <summary>
        /// Both dates are nullable, so an absent document or payment date stays null.
        /// </summary>
        public DateTime? DocumentDate { get; set; }
        public DateTime? PaymentDate { get; set; }
        public List<FiscalLine> Lines { get; set; } = new List<FiscalLine>();
        public string Msg { get; set; } = string.Empty;
        public string MsgKsef { get; set; } = string.Empty;
        public string StackTrace { get; set; } = string.Empty;
        public int Kraj { get; set; } = 0;
        public string KrajISO { get; set; } = string.Empty;
        public string NumerWZ { get; set; } = string.Empty;
        public int WZId { get; set; } = 0;
        public int OrderERP { get; set; } = 0;
        public int SUId { get; set; } = 0;
        public string ShopCurrency { get; set; } = string.Empty;
        public string ShopNumer { get; set; } = string.Empty;
        public string ShopCustomer { get; set; } = string.Empty;
        public string InputPayment { get; set; } = string.Empty;
        public string OutPDFFile { get; set; } = string.Empty;
        public int ShopId { get; set; }
        public decimal ShopTotal { get; set; }
        public int ShopOrderID { get; set; }
        public int IsAdditionalType { get; set; } = 0;
        public bool IsExist { get; set; } = false;
        public string OutDebugMsg { get; set; } = string.Empty;
    }

    /// <summary>
    /// One receipt line: name, price, SKU, VAT text, VATABC, quantity and unit. Price and Qty are
    /// decimal so they hold exact values.
    /// </summary>
    public class FiscalLine
    {
        [System.Reflection.Obfuscation]
        public string Name { get; set; } = string.Empty;
        [System.Reflection.Obfuscation]
        public decimal Price { get; set; } = 0;
        [System.Reflection.Obfuscation]
        public string SKU { get; set; } = string.Empty;
        [System.Reflection.Obfuscation]
        public string VAT { get; set; } = string.Empty;
        [System.Reflection.Obfuscation]
        public string VATABC { get; set; } = string.Empty;
        [System.Reflection.Obfuscation]
        public decimal Qty { get; set; } = 0;
        [System.Reflection.Obfuscation]
        public string JM { get; set; } = string.Empty;
    }
}
