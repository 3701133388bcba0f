/*
 * Invoice request payload: session and settings ids, customer and lines, payment data, print and
 * receipt templates, fiscal device settings, linked ERP, order and shop ids, and switches for
 * document creation and e-invoice sending. Collections differ in their starting state.
 * WzorceReceipt and Wzorce start as empty lists, while PolaWlasne, CurrentPaymens and Lines have
 * no initializer and are null until set, so readers must check them. EndState, ErpId, OrderID and
 * InvoiceDate are nullable, so a caller can leave them out instead of sending zero.
 */
using System;
using System.Collections.Generic;

namespace emo.SharedCode.webAPI.Invoice
{
    public class DataDto
    {
        public DataDto()
        {

            // Without this line the attempt count would be the int default 0; a new request starts
            // at 1.
            MaxSendAttemptstoKsef = 1;
        }
        public string SessionId { get; set; } = string.Empty;
        public int IdUstawienia { get; set; }
        public bool SendToKsef { get; set; }
        public int SendToKsefPack { get; set; }
        public int MagazynDocelowy { get; set; }
        public int RodzajFakturyKsef { get; set; }
        public int MaxSendAttemptstoKsef { get; set; }
        public bool ErrorLogCmd { get; set; }
        public int? EndState { get; set; }
        public bool InvoiceCheckOrderLinesCount { get; set; }
        public bool AddSU2WZ { get; set; }
        public bool KrajowawWalucie { get; set; }
        public bool SearchEAN { get; set; }
        public bool SearchHandlowy { get; set; }
        public string SymbolWymuszonegoKontrahenta { get; set; } = string.Empty;
        public string NumerSklepowyZamowienia { get; set; }
        public string NumerSklepowyFaktury { get; set; }
        public string ObveRelNumer { get; set; } = string.Empty;
        public string ObveRelGUID { get; set; } = string.Empty;
        public bool NumeracjaReczna { get; set; }
        public int RachunekId { get; set; }
        public string TransakcjaPlatnosc { get; set; } = string.Empty;
        public string PrinterName { get; set; } = string.Empty;
        public string ReceiptPrinter { get; set; } = string.Empty;
        /// <summary>
        /// PolaWlasne and CurrentPaymens start null, unlike the two template lists below.
        /// </summary>
        public List<UwagiPolaWlasne> PolaWlasne { get; set; }
        public List<ERPPayment> CurrentPaymens { get; set; }
        public int FiscalDevice { get; set; }
        public int TimeReceipt { get; set; }
        public List<WzorzecWydruku> WzorceReceipt { get; set; } = new List<WzorzecWydruku>();
        public int PriceId { get; set; }
        public int? ErpId { get; set; }
        public int? OrderID { get; set; }
        public int KontrolaRezerwacji { get; set; }
        public string Message { get; set; }
        public string Payment { get; set; }
        public string Miejscowosc { get; set; }
        public int PaymentId { get; set; }
        public decimal Total { get; set; }
        public int DefaultPayment { get; set; }
        public int Category { get; set; }
        public int Oddzial { get; set; }
        public int Magazyn { get; set; }
        public int PracownikId { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Declared as a public field rather than a property, unlike every other member of this
        /// class; it starts empty.
        /// </summary>
        public string UserTypeName = string.Empty;
        public int FirmaId { get; set; }
        public string Numer { get; set; }
        public string Uwaga { get; set; }
        public bool CenyNetto { get; set; }
        public string Country { get; set; }
        public string Currency { get; set; }
        public int SkutekMagazynowy { get; set; }
        public string TAXID { get; set; }
        public int ReceiptType { get; set; }
        /// <summary>
        /// Customer has no initializer and is null on a new instance.
        /// </summary>
        public Customer Customer { get; set; }
        public List<WzorzecWydruku> Wzorce { get; set; } = new List<WzorzecWydruku>();
        /// <summary>
        /// Lines starts null; a caller must assign a list before adding to it.
        /// </summary>
        public List<Lines> Lines { get; set; }
        public bool BlockDocumentsiIfProductNotExist { get; set; }
        public bool AddFieldToWZ { get; set; }
        public bool IsRetailInvoice { get; set; }
        public int IsAdditionalType { get; set; }
        public bool IsIndependent { get; set; }
        public bool IsDetal { get; set; }
        public string DeliveryName { get; set; }
        public string ManualNumber { get; set; } = string.Empty;

        public int InvoiceId { get; set; }
        /// <summary>
        /// ObveRelID is a long, whereas the other ids in this group are int and start at 0.
        /// </summary>
        public long ObveRelID { get; set; }
        public int IdFAZal { get; set; }
        public int ShopOrderID { get; set; }
        public int CurrentWZ { get; set; }
        /// <summary>
        /// Nullable, so an invoice date can be left unset rather than defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? InvoiceDate { get; set; }
        public bool InvoiceOrderCategory { get; set; }
    }
}
