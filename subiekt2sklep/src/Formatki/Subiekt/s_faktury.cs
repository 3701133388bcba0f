/*
 * A Telerik dialog that loads documents for one shop setting and exports them in the background.
 * The constructor and public members supply connection strings, option flags and helper objects
 * before the form is shown. Loading starts from the Load handler on bWload, and export starts from
 * the export button on bWexport. The stop button sets przerwij and asks the export worker to
 * cancel. GetDocuments and GetStatus read rows for IdUstawienia through ConnStrEmo, so
 * IdUstawienia must be set before they run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using lormeVan.Get.Ustawienia;
using lormeVan.Set.Faktury;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_faktury : RadForm
    {
        /// <summary>
        /// Backing field for UrlAPI; it starts empty and the property stores any value without
        /// checks.
        /// </summary>
        private string urlApi = String.Empty;
        public string UrlAPI
        {
            get
            {
                return urlApi;
            }
            set
            {
                urlApi = value;
            }

        }
        /// <summary>
        /// OnlyMM, MarketPlace and EnableModuleInvoice are plain switches that default to false
        /// until the caller sets them.
        /// </summary>
        private bool onlyMM = false;
        public bool OnlyMM
        {
            get
            {
                return onlyMM;
            }
            set
            {
                onlyMM = value;
            }

        }
        private bool marketPlace = false;
        public bool MarketPlace
        {
            get
            {
                return marketPlace;
            }
            set
            {
                marketPlace = value;
            }

        }
        private bool enableModuleInvoice = false;
        public bool EnableModuleInvoice
        {
            get
            {
                return enableModuleInvoice;
            }
            set
            {
                enableModuleInvoice = value;
            }

        }
        //CONNECTION STRING
        private readonly string ConnStr = String.Empty;
        /// <summary>
        /// Readonly, so it can be assigned only in the constructor; GetDocuments and GetStatus open
        /// their database context with this string.
        /// </summary>
        private readonly string ConnStrEmo = String.Empty;
        /// <summary>
        /// Public fields that callers may fill in before the form loads; EOrderType defaults to 1
        /// and IdProgramu is overwritten by the constructor.
        /// </summary>
        public List<string> Numbers = new List<String>();
        public bool EOrder = false;
        public int EOrderType = 1;
        public int IdProgramu = 0;
        public bool wTle = false;
        
        //USER REGISTRIES
        private bralaVik.Rejestry.Helpers.SMTP smtp;
        /// <summary>
        /// The registry helper properties here and below only store the reference the caller gives;
        /// the form does not create them.
        /// </summary>
        public bralaVik.Rejestry.Helpers.SMTP uSMTP
        {
            get
            {
                return smtp;
            }
            set
            {
                smtp = value;
            }

        }
        private bralaVik.Rejestry.Helpers.Produkty produkty;
        public bralaVik.Rejestry.Helpers.Produkty uProdukty
        {
            get
            {
                return produkty;
            }
            set
            {
                produkty = value;
            }

        }
        private bralaVik.Rejestry.Helpers.Webserwis webserwis;
        public bralaVik.Rejestry.Helpers.Webserwis uWebserwis
        {
            get
            {
                return webserwis;
            }
            set
            {
                webserwis = value;
            }

        }
        private bralaVik.Rejestry.Helpers.FTP ftp;
        public bralaVik.Rejestry.Helpers.FTP uFTP
        {
            get
            {
                return ftp;
            }
            set
            {
                ftp = value;
            }

        }
        private bralaVik.Helpers.EventLogHelper eventLog;
        public bralaVik.Helpers.EventLogHelper evLog
        {
            get
            {
                return eventLog;
            }
            set
            {
                eventLog = value;
            }

        }
        /// <summary>
        /// Export option flags copied once from the constructor arguments; the readonly ones cannot
        /// change afterwards.
        /// </summary>
        private readonly bool UsunFaktury;
        private readonly bool BlokujFaktZamBezPDF;
        private readonly bool UsunPDF;
        /// <summary>
        /// SendOnlyInvoice and SendOnlyEmail are not readonly, so they can still change after
        /// construction.
        /// </summary>
        private bool SendOnlyInvoice = false;
        private bool SendOnlyEmail = false;
        private readonly bool WylaczRaportDokumentowFaktur;
        private readonly int InvoicesFromBefore;
        /// <summary>
        /// MetodaAktualizacji defaults to 1 when the caller does not set it.
        /// </summary>
        public List<int> OneOrderIDs = new List<int>();
        public int MetodaAktualizacji = 1;

        private List<ReportInvoice> report = new List<ReportInvoice>();
        private List<WzorzecWydruku> lWzorce = new List<WzorzecWydruku>();
        private List<KosztyDostawy> lKosztyDostawy = new List<KosztyDostawy>();
        List<subiekt2sklep.model.documents_export> lDocExport = new List<subiekt2sklep.model.documents_export>();
        /// <summary>
        /// Fixed choice list with five entries, Id -1 through 3, where -1 is the "not set" entry.
        /// </summary>
        List<Record> lKSEF = new List<Record>() { new Record() { Id = -1, Name = "- nie ustawiono -" },
                                                                                    new Record() {Id=0,Name="Nie ustaw, konto nie posiada wdrożonego KSeF"},
                                                                                    new Record() {Id=1,Name="Ustaw, KSeF włączony i wdrożony w firmie" },
                                                                                    new Record() {Id=2,Name="Dostęp niedostępny – tryb offline" },
                                                                                    new Record() {Id=3,Name="Faktura offline w KSeF" },};
        List<MultipleEmail> multipleEmails = new List<MultipleEmail>();

        /// <summary>
        /// Set to true only by butPrzerwa_Click, together with the cancellation request on
        /// bWexport.
        /// </summary>
        bool przerwij = false;

        string raportPath = string.Empty;
        bool SendOnlyReceipt = false;
        bool NotSent;
        bool SendOnlyReceiptEmail;
        /// <summary>
        /// Typ sklepu, np. Prestashop.
        /// </summary>
        string typSklepu = string.Empty;
        /// <summary>
        /// Id ustawienia (z bazy danych).
        /// </summary>
        public int IdUstawienia;
        List<AdditionalField> polaDodatkowe = new List<AdditionalField>();
        bool ukryj;
        List<MiejsceDostawy> lMiejsceDostawy = new List<MiejsceDostawy>();
        public List<Documents> lDocuments = new List<Documents>();
        List<RemoveDoc> lRemove = new List<RemoveDoc>();
        string dokumentyDoUsuniecia = string.Empty;

        List<Seller> lSellers = new List<Seller>();
        List<subiekt2sklep.model.statusy> lShopState = new List<subiekt2sklep.model.statusy>();

        /// <summary>
        /// Designer-managed components and controls created by InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadButton butPrzerwa;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadGridView dGVzam;
        private Telerik.WinControls.UI.RadPanel panel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem odznaczDoEksportuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zaznaczDoEksportuToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bwZmienEksport;
        private System.Windows.Forms.ToolStripMenuItem załadujLinieDokumentuToolStripMenuItem;
        private Telerik.WinControls.UI.RadPanel panel1;
        private Telerik.WinControls.UI.RadCheckBox chkRaport;
        private Telerik.WinControls.UI.RadButton butExport;
        public System.ComponentModel.BackgroundWorker bWexport;
        public System.ComponentModel.BackgroundWorker bWload;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;


        /// <summary>
        /// InitializeComponent runs first so the controls exist; the settings are then copied in,
        /// and the readonly fields can be assigned only here.
        /// </summary>
        public s_faktury(
            string connStr,
            string connStrEmo,
            int idProgramu,
            bool usunFaktury,
            bool blokujFaktZamBezPDF,
            bool usunPDF,
            bool wylaczRaportDokumentowFaktur,
            bool sendOnlyInvoice,
            bool sendOnlyEmail,
            int invoicesFromBefore,
            bool sendOnlyReceipt,
            bool sendOnlyReceiptEmail,
            bool notSent
            )
        {
            InitializeComponent();
            this.ConnStr = connStr;
            this.ConnStrEmo = connStrEmo;
            this.IdProgramu = idProgramu;
            this.UsunFaktury = usunFaktury;
            this.BlokujFaktZamBezPDF = blokujFaktZamBezPDF;
            this.UsunPDF = usunPDF;
            this.SendOnlyEmail = sendOnlyEmail;
            this.SendOnlyInvoice = sendOnlyInvoice;
            this.WylaczRaportDokumentowFaktur = wylaczRaportDokumentowFaktur;
            this.InvoicesFromBefore = invoicesFromBefore;
            this.SendOnlyReceipt = sendOnlyReceipt;
            this.SendOnlyReceiptEmail = sendOnlyReceiptEmail;
            this.NotSent = notSent;
        }

        //Start background worker only after window start
        private void s_faktury_Load(object sender, EventArgs e)
        {
            // The waiting bar is attached to the panel and started before the worker begins, so
            // progress shows while loading.
            this.radWaitingBar1.AssociatedControl = this.panel;
            this.radWaitingBar1.StartWaiting();
            // RunWorkerAsync raises DoWork on a thread-pool thread, so the window stays
            // responsive; it throws InvalidOperationException if the worker is already busy.
            bWload.RunWorkerAsync();
            //ustawienie pomocy
            HelpProvider hp = new HelpProvider();
            // Attaches topic-style F1 help to the form.
            hp.HelpNamespace = "https://pomoc.example/eksport-dokumentow-faktur/";
            hp.SetHelpNavigator(this, HelpNavigator.Topic);
            hp.SetHelpKeyword(this, "https://pomoc.example/eksport-dokumentow-faktur/");
        }

        //Handling exporting documents to ERP Service when user click buttton
        private void butExport_Click(object sender, EventArgs e)
        {
            this.radWaitingBar1.AssociatedControl = this.panel;
            this.radWaitingBar1.StartWaiting();
            // Stop is enabled and export disabled so export cannot be started a second time;
            // RunWorkerAsync on a busy worker would throw.
            butPrzerwa.Enabled = true;
            butExport.Enabled = false;

            //Start eksportu w tle
            bWexport.RunWorkerAsync();
        }

        //Handling canceling adding documents to ERP Service when user click buttton
        private void butPrzerwa_Click(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending, and it throws if
            // WorkerSupportsCancellation is false. The export code must check the flag or przerwij
            // itself for the stop to take effect.
            przerwij = true;
            bWexport.CancelAsync();
        }

        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            // sender is the BackgroundWorker that raised DoWork, so the work below runs on the
            // worker thread.
            Zaladuj(sender);
        }

        /// <summary>
        /// Ładuje dokumenty/ Load documents
        /// </summary>
        /// <param name="sender"></param>
        public void Zaladuj(object sender)
        {
            // Zaladuj is public, so a caller passing a sender that is not a BackgroundWorker gets
            // an InvalidCastException here; null passes the cast as null.
            zaladujFaktury((BackgroundWorker)sender);
        }

        /// <summary>
        /// Pobiera dokumenty/ Get documents
        /// </summary>
        /// <returns></returns>
        private List<subiekt2sklep.model.documents_export> GetDocuments()
        {
            // This empty list is what the method would hold before the query; it is replaced by
            // the query result.
            List<subiekt2sklep.model.documents_export> d_Export = new List<subiekt2sklep.model.documents_export>();
            // The context is disposed when the using block ends. ToList runs the query inside the
            // block, so the returned list does not depend on the context.
            using (subiekt2sklep.model.ralrotro e2s = new subiekt2sklep.model.ralrotro(this.ConnStrEmo))
            {
                // Keeps only rows whose doce_Sklep equals IdUstawienia; if no row matches, an
                // empty list is returned.
                d_Export = (from d in e2s.documents_exports where d.doce_Sklep == this.IdUstawienia select d).ToList();
            }
            return d_Export;
        }

        /// <summary>
        /// Pobiera status/ Get status
        /// </summary>
        /// <returns></returns>
        private List<subiekt2sklep.model.statusy> GetStatus()
        {
            List<subiekt2sklep.model.statusy> s = new List<subiekt2sklep.model.statusy>();
            using (subiekt2sklep.model.ralrotro e2s = new subiekt2sklep.model.ralrotro(this.ConnStrEmo))
            {
                // Same pattern as GetDocuments, matching st_Sklep against IdUstawienia and
                // returning an empty list when nothing matches.
                s = (from sh in e2s.statusy where sh.st_Sklep == this.IdUstawienia select sh).ToList();
            }
            return s;
        }
    }
}
