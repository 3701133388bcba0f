using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Interface.Documents;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    /// <summary>
    /// Paragony sklepu do ERP: okno działa jak okno faktur (sklep_invoice) i korzysta z jego
    /// wierszy siatki (Viewer), raportu (Raport) i pomocników.
    /// </summary>
    public partial class sklep_receipt : RadForm
    {
        private readonly string ConnStrEmo;
        private readonly string ConnStr;
        public List<int> OneOrderIDs;
        public List<string> OrderNumbers;
        public List<Order> xInvoice;
        private List<sklep_invoice.Viewer> xViewer;
        public List<RaportReceipt> xReport;
        public int Days;
        public int IdProgramu;
        public int IdUstawienia;
        public bool OneOrder;
        public bool IsErpOrder;
        public int? OneOrderID;
        public bool IsCheckFileBWS;
        public string WersjaNexo = string.Empty;
        /// <summary>Przetwarzanie w tle: eksport rusza sam po wczytaniu, okno zamyka się po nim.</summary>
        public bool wTle;
        /// <summary>Eksport rusza sam po wczytaniu, ale okno zostaje otwarte.</summary>
        public bool wTle2;
        public string errMsg = string.Empty;
        private bool przerwij;
        private bool VATzSubiektGT;
        private int iloscZamowien;
        public Produkty uProdukty { get; set; }
        public Webserwis uWebserwis { get; set; }
        public FTP uFTP { get; set; }
        public SMTP uSMTP { get; set; }
        public EventLogHelper evLog { get; set; }

        /// <summary>connStr: baza ERP, connStrEmo: własna baza programu.</summary>
        public sklep_receipt(string connStr, string connStrEmo)
        {
            OneOrderIDs = new List<int>();
            OrderNumbers = new List<string>();
            xInvoice = new List<Order>();
            xViewer = new List<sklep_invoice.Viewer>();
            xReport = new List<RaportReceipt>();
            InitializeComponent();
            ConnStrEmo = connStrEmo;
            ConnStr = connStr;
        }

        /// <summary>
        /// Nazwa drukarki, pod którą ERP drukuje paragon sam (bez wydruku PDF w programie); używana
        /// dla sklepów przyjmujących paragon jako dokument.
        /// </summary>
        private const string SpecialPrinter = "SpecialPrinter";

        /// <summary>Rodzaje wpisów historii (wyslane.log_Typ) zapisywane przy eksporcie paragonów.</summary>
        public enum TypEventStatus
        {
            ReceiptConverted = 27,
            ReceiptSendFTP = 28,
            OrderPrinter = 38,
            OrderPrinterError = 39,
            OrderError = 39
        }

        /// <summary>Zdarzenia kolejki BWS (Form1.SetQueue) zgłaszane przez eksport paragonów.</summary>
        public enum QueueEventType
        {
            ReceiptSell
        }

        /// <summary>Wynik wczytania paragonów: wiersze siatki i paragony sklepu.</summary>
        public class LoadResult
        {
            public int iloscZamowien { get; set; }
            public string errMsg { get; set; } = string.Empty;
            public List<sklep_invoice.Viewer> Viewers { get; set; } = new List<sklep_invoice.Viewer>();
            public List<Order> Invoices { get; set; } = new List<Order>();
        }

        /// <summary>Wynik eksportu paragonów do ERP: raport i ostatni błąd.</summary>
        public class ExportResult
        {
            public string errMsg { get; set; } = string.Empty;
            public bool przerwij { get; set; }
            public List<RaportReceipt> Report { get; set; } = new List<RaportReceipt>();
        }

        /// <summary>Wiersz raportu faktur uzupełniony o zamówienie sklepu, wydruk i potwierdzenie.</summary>
        public class RaportReceipt : sklep_invoice.Raport
        {
            public long OrderId { get; set; }
            public bool Drukarka { get; set; }
            public bool Potwierdzenie { get; set; }
        }

        /// <summary>
        /// Paragony z dokumentów sprzedaży ERP (tryb ReceiptInERPOrder): dokumenty czyta
        /// sklep_invoice.GetERPInvoices, a każdy staje się paragonem z pozycjami i zamówieniem.
        /// </summary>
        private static List<Order> GetERPInvoices(int days, List<string> status, List<int> ordersId, int programId, bool withoutDiffrent, string connStr, EventLogHelper evLog)
        {
            return sklep_invoice.GetERPInvoices(days, status ?? new List<string>(), ordersId ?? new List<int>(), programId, withoutDiffrent, false, 0, connStr)
                .Select(f => new Order
                {
                    receipt_id = f.invoice_id,
                    receipt_full_nr = f.number,
                    order_id = f.order_id,
                    ErpId = f.ErpId,
                    FlagID = f.FlagID,
                    payment_method = f.payment,
                    nip = f.invoice_nip,
                    currency = f.currency,
                    date_add = f.date_add,
                    invoice_fullname = f.invoice_fullname,
                    invoice_company = f.invoice_company,
                    invoice_nip = f.invoice_nip,
                    invoice_address = f.invoice_address,
                    invoice_postcode = f.invoice_postcode,
                    invoice_city = f.invoice_city,
                    invoice_country = f.invoice_country,
                    OrderEmo = f.OrderEmo,
                    products = f.items.Select(i => new Product
                    {
                        sku = i.sku,
                        ean = i.ean,
                        name = i.name,
                        unit = i.unit,
                        quantity = i.quantity,
                        price_brutto = i.price_brutto,
                        tax_rate = i.tax_rate
                    }).ToList()
                }).ToList();
        }

        private void sklep_receipt_Load(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.Dock = DockStyle.Fill;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            // Eksport rusza, gdy coś zaznaczono i żaden eksport nie trwa.
            if (xViewer.Any(x => x.Import) && !bWexport.IsBusy)
            {
                radWaitingBar1.Text = "Export";
                radWaitingBar1.AssociatedControl = dGVzam;
                radWaitingBar1.Visible = true;
                radWaitingBar1.StartWaiting();
                butPrzerwa.Enabled = true;
                butExport.Enabled = false;
                bWexport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Nie zaznaczono żadnego paragonu do importu", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void butPrzerwa_Click(object sender, EventArgs e)
        {
            przerwij = true;
            bWexport.CancelAsync();
        }
    }
}
