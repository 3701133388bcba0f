/*
 * Loads orders for invoicing from the shop database, either synchronously through Zaladuj or on
 * form load through the bWload background worker, while a waiting bar covers the panel. Both paths
 * pass the same form state to ZaladujZamowienia: settings ids, filter lists, the day window,
 * single-order flags and helper objects. Each path then copies the returned error text, order
 * count, invoices and viewers back into fields. uProdukty must be set before either path runs,
 * since both read it first. The static helpers query the ralrotro context for payment notes,
 * document numbers since a date and old Documents_Processing rows, and each of them swallows
 * database exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using subiekt2sklep.model;
using System.Linq;
using Newtonsoft.Json;
using emoToolKit.Eksport.Interface.Documents;
using System.Diagnostics;
using Telerik.WinControls.UI;
using bralaVik.Helpers;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls.UI.Export.GridViewExcelML;
using Telerik.WinControls.UI.Export.ImageExport;
using Telerik.WinControls;
using Telerik.WinControls.Localization;
using System.ServiceProcess;
using bralaVik.Helpers.New;
using Microsoft.Win32;
using bralaVik.Rejestry.Helpers;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_invoice : Telerik.WinControls.UI.RadForm
    {
        private bool _isCheckFileBWS;
        private bool _oneOrder;
        private bool _isErpOrder;
        private int? _oneOrderId;
        /// <summary>
        /// These lists are created empty in the constructor and handed unchanged to the loader on
        /// every load, so any entries must be added before Zaladuj runs or the form loads.
        /// </summary>
        public List<int> OneOrderIDs;
        public List<string> OrderNumbers;
        public List<Invoice> xInvoice;
        private List<Viewer> xViewer;
        public List<Raport> xReport;
        public List<string> CurrentStates;
        public int Days;
        public int IdProgramu;
        public int IdUstawienia;
        private string _wersjaNexo;
        public bool wTle;
        public string errMsg;
        private bool przerwij = false;
        private string typSklepu = string.Empty;
        private bool VATzSubiektGT;
        /// <summary>
        /// Order count reported by the most recent load, overwritten on each call.
        /// </summary>
        private int iloscZamowien;
        private string zamWyroznik = string.Empty;
        private Produkty _produkty;
        private Webserwis _webserwis;
        private FTP _ftp;
        private SMTP _smtp;
        private EventLogHelper _evLog;

        public bool IsCheckFileBWS { get => _isCheckFileBWS; set => _isCheckFileBWS = value; }
        public bool OneOrder { get => _oneOrder; set => _oneOrder = value; }
        public Produkty uProdukty { get => _produkty; set => _produkty = value; }
        public bool IsErpOrder { get => _isErpOrder; set => _isErpOrder = value; }
        public int? OneOrderID { get => _oneOrderId; set => _oneOrderId = value; }
        public Webserwis uWebserwis { get => _webserwis; set => _webserwis = value; }
        public string WersjaNexo { get => _wersjaNexo; set => _wersjaNexo = value; }
        public FTP uFTP { get => _ftp; set => _ftp = value; }
        public SMTP uSMTP { get => _smtp; set => _smtp = value; }
        public EventLogHelper evLog { get => _evLog; set => _evLog = value; }

        /// <summary>
        /// Collections and strings start as empty values rather than null. The connection strings
        /// are readonly and stored after InitializeComponent, so they can only be set here.
        /// </summary>
        public sklep_invoice(string connStr, string connStrEmo)
        {
            OneOrderIDs = new List<int>();
            OrderNumbers = new List<string>();
            xInvoice = new List<Invoice>();
            xViewer = new List<Viewer>();
            xReport = new List<Raport>();
            CurrentStates = new List<string>();
            _wersjaNexo = string.Empty;
            errMsg = string.Empty;
            typSklepu = string.Empty;
            zamWyroznik = string.Empty;


            InitializeComponent();
            this.ConnStrEmo = connStrEmo;
            this.ConnStr = connStr;
        }

        public void Zaladuj(BackgroundWorker bw)
        {
            VATzSubiektGT = uProdukty.VATzSubiekt;
            // The day window falls back to uProdukty.InvoiceDownload unless Days is positive: Days
            // 0 or -1 uses the setting, while Days 7 uses 7.
            var data = ZaladujZamowienia(bw, ConnStrEmo, ConnStr, evLog, IdUstawienia, IdProgramu, uProdukty, uWebserwis, OneOrderIDs, OrderNumbers, CurrentStates, Days > 0 ? Days : uProdukty.InvoiceDownload, OneOrder, IsErpOrder, OneOrderID);
            // Unlike the background path, the error text is copied even when empty and nothing is
            // logged, and exceptions from the loader reach the caller.
            errMsg = data.errMsg;
            iloscZamowien = data.iloscZamowien;
            xInvoice = data.Invoices;
            xViewer = data.Viewers;
        }

        private void sklep_invoice_Load(object sender, EventArgs e)
        {
            // The waiting bar is attached to and fills the panel while the worker runs.
            // RunWorkerAsync throws if bWload is already busy, so a second load must not start
            // while one is running.
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.Dock = DockStyle.Fill;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = (BackgroundWorker)sender;
                // This runs on a worker thread, so results are only stored in fields here and no
                // control is touched.
                VATzSubiektGT = uProdukty.VATzSubiekt;
                var data = ZaladujZamowienia(worker, ConnStrEmo, ConnStr, evLog, IdUstawienia, IdProgramu, uProdukty, uWebserwis, OneOrderIDs, OrderNumbers, CurrentStates, Days > 0 ? Days : uProdukty.InvoiceDownload, OneOrder, IsErpOrder, OneOrderID);

                // errMsg is only overwritten when the loader reports an error, so an earlier
                // message survives a clean run. Logging is skipped when no event log helper is
                // set.
                if (!string.IsNullOrEmpty(data.errMsg))
                {
                    errMsg = data.errMsg;
                    if (evLog != null)
                        evLog.WriteEntry($"Wystąpił błąd podczas pobierania danych z systemu Subiekt.\n\nBłąd:\n{data.errMsg}", EventType.Error);
                }
                iloscZamowien = data.iloscZamowien;
                xInvoice = data.Invoices;
                xViewer = data.Viewers;
            }
            catch (Exception ex)
            {
                evLog.WriteEntry("Wystąpił nieznany błąd -> " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Adds the seconds to the UTC epoch and then converts to the machine's local time, so
        /// 86400 yields exactly one day after the epoch, shown in local time. The int parameter
        /// limits the range, and negative values give instants before the epoch.
        /// </summary>
        public static DateTime UnixTimeStampToDateTime(int unixTimeStamp)
        {
            // Unix timestamp jest sekundami od 1970-01-01T00:00:00Z
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            dtDateTime = dtDateTime.AddSeconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;
        }

        private readonly string ConnStrEmo;
        private readonly string ConnStr;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button butPrzerwa;
        private RadGridView dGVzam;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem zaznaczWszystkieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odznaczWszystkieToolStripMenuItem;
        private System.Windows.Forms.Button butExport;
        public BackgroundWorker bWload;
        public BackgroundWorker bWexport;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private RadWaitingBar radWaitingBar1;
        private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.Windows.Forms.ToolStripMenuItem tSMIRemoveProcessing;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private System.Windows.Forms.ToolStripMenuItem dodajPlikZFakturaToolStripMenuItem;

        internal static bool GetPayments(int IdUstawienia, string ConnStrEmo)
        {
            bool res = false;
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // True when at least one note for this shop is flagged as an invoice note with
                    // key 19 or 23. Any database error also yields false, so a failure cannot be
                    // told apart from no match.
                    res = db.uwagi.Where(x => x.u_Sklep == IdUstawienia && x.u_Faktura == true
                    && (x.u_Klucz == 19 || x.u_Klucz == 23)
                    ).Count() > 0 ? true : false;
                }
            }
            catch (Exception)
            {
                res = false;
            }
            return res;
        }

        private static List<long> GetInvoices(DateTime dateOrder, int IdUstawienia, string ConnStrEmo)
        {
            List<long> res = new List<long>();
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // Collects document numbers of type 2 for this shop dated on or after
                    // dateOrder, inclusive. An exception leaves the list empty, so callers see a
                    // failure as no documents.
                    res = db.Documents.Where(x => x.doc_TypeId == 2 && x.doc_SklepId == IdUstawienia
                    && x.dok_Date >= dateOrder
                    ).Select(x => x.dok_NumberId).ToList();
                }
            }
            catch (Exception)
            {
            }
            return res;
        }

        private static List<long> GetInvoicesZal(DateTime dateOrder, int IdUstawienia, string ConnStrEmo)
        {
            List<long> res = new List<long>();
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // Same query as GetInvoices but for document type 8, with the same inclusive
                    // date bound and an empty result on error.
                    res = db.Documents.Where(x => x.doc_TypeId == 8 && x.doc_SklepId == IdUstawienia
                    && x.dok_Date >= dateOrder
                    ).Select(x => x.dok_NumberId).ToList();
                }
            }
            catch (Exception)
            {
            }
            return res;
        }

        private static void RemoveProcessing(int IdUstawienia, string ConnStrEmo)
        {
            // The cutoff uses local time: at 12:00, rows with proc_Date at or before 11:30 are
            // removed while newer ones stay.
            DateTime dateRemove = DateTime.Now.AddMinutes(-30);
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // Only type 2 rows belonging to this shop are considered. The count check
                    // skips BulkDelete when nothing is old enough, and any error is swallowed
                    // without notice.
                    var res = db.Documents_Processing.Where(x => x.proc_TypeId == 2 && x.proc_SklepId == IdUstawienia && x.proc_Date <= dateRemove).ToList();
                    if (res.Count > 0)
                        db.BulkDelete(res);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
