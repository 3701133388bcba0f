/*
 * A Telerik form that collects the settings for a scheduled task, with a scrollable panel of
 * option group boxes chosen by radio buttons. The caller can fill the public properties, and the
 * constructor passes in a connection string and program id. The constructor seeds defaults for the
 * start date and the Windows user name. On load, the form starts a background worker, runs its
 * setup steps, and then links each operation radio button to its group box. Checking one of those
 * radio buttons scrolls the panel so that the matching group box comes into view.
 */
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Task = System.Threading.Tasks.Task;
using TaskScheduler = subiekt2sklep.Formatki.HarmonogramZadan.TaskScheduler;


namespace subiekt2sklep.Formatki.HarmonogramZadan
{
    public partial class TaskScheduler : RadForm
    {
        /// <summary>
        /// An action entry with an id, priority, name, linked control and arguments; ToString gives
        /// the text a list control shows, e.g. Priorytet 2 and Nazwa "Sync" display as "2. Sync".
        /// </summary>
        private sealed class AkcjaHarmonogramu
        {
            public int Id { get; set; }
            public int Priorytet { get; set; }
            public string Nazwa { get; set; }
            public Control Panel { get; set; }
            /// <summary>Command-line arguments the action runs with.</summary>
            public string Args { get; set; }
            public override string ToString() => $"{Priorytet}. {Nazwa}";
        }

        /// <summary>
        /// The reference is readonly and starts as an empty list, so it is never null.
        /// </summary>
        private readonly List<AkcjaHarmonogramu> _akcje = new List<AkcjaHarmonogramu>();

        /// <summary>
        /// Stays null until WireAutoScrollDoGrupy runs, which is why the scroll handler checks for
        /// null before looking up a radio button.
        /// </summary>
        private Dictionary<RadRadioButton, RadGroupBox> _mapaScrollGrup;

        /// <summary>
        /// Runs last in the Load handler, after the controls exist, because it reads the radio
        /// buttons, group boxes and panel container. Each call rebuilds the map and adds one more
        /// CheckStateChanged subscription per radio button. The dictionary initializer would throw
        /// ArgumentException on a repeated radio button; the twelve keys here are all distinct.
        /// </summary>
        private void WireAutoScrollDoGrupy()
        {
            // wiążemy radio -> grupa
            _mapaScrollGrup = new Dictionary<RadRadioButton, RadGroupBox>
            {
                { rBOrders,           gBOrdersConfig },
                { rBProducts,         gBProductsConfiguration },
                { rBInvoiceOrReceipt, gBInvoiceOrReceipt },
                { rBProductParameters, gBProductParameters },
                { rBSendInvoicesFromSubiekt, gBSendInvoicesFromSubiekt },
                { rBBackupDatabase,   gBBackupDatabase },
                { rBAllegro,          gBAllegro },
                { rBSendWarehousesQuantity, gBSendWarehousesQuantity },
                { rBProductsImport,   gBProductsImportConfiguration },
                { rBCustomers,        gBCustomers },
                { rBMarketplaceConfiguration, gbMarketPlaceConfiguration },
                { rbSendParcels, gBSendParcels },
            };

            // włączenie autoscroll na kontenerze (bez sztucznych paneli)
            if (rSPTaskScheduler.PanelContainer != null)
                rSPTaskScheduler.PanelContainer.AutoScroll = true;

            // podpinamy eventy
            foreach (var rb in _mapaScrollGrup.Keys)
                rb.CheckStateChanged += RadioOperacji_AutoScroll;
        }

        /// <summary>
        /// CheckStateChanged fires for the radio button being cleared as well as the one being set.
        /// Switching from rBOrders to rBProducts raises it twice, and only rBProducts passes the
        /// IsChecked test and scrolls.
        /// </summary>
        private void RadioOperacji_AutoScroll(object sender, EventArgs e)
        {
            var rb = sender as RadRadioButton;
            if (rb == null || !rb.IsChecked) return;

            // A radio button that is not in the map, or a call before the map is built, does
            // nothing.
            if (_mapaScrollGrup != null && _mapaScrollGrup.TryGetValue(rb, out var gb))
                PrzewinDoGrupy(gb);
        }

        /// <summary>
        /// Brings the given group box into view inside the scrollable panel's container, and skips
        /// the work when either the box or the container is null.
        /// </summary>
        private void PrzewinDoGrupy(RadGroupBox gb)
        {
            if (gb == null) return;

            var kontener = rSPTaskScheduler.PanelContainer;
            if (kontener == null) return;

            // BeginInvoke needs a window handle, so the queued path is used only once the handle
            // exists. Queuing lets the scroll run after the current check-state event has
            // finished. Without a handle, the control is scrolled directly.
            if (kontener.IsHandleCreated)
            {
                kontener.BeginInvoke(new System.Action(() =>
                    kontener.ScrollControlIntoView(gb)));
            }
            else
            {
                kontener.ScrollControlIntoView(gb);
            }
        }

        /// <summary>
        /// Backing field for evLog, set by the caller.
        /// </summary>
        private EventLogHelper eventLog;

        public EventLogHelper evLog
        {
            get { return eventLog; }
            set { eventLog = value; }
        }

        private Produkty produkty;

        public Produkty uProdukty
        {
            get { return produkty; }
            set { produkty = value; }
        }

        private Allegro allegro;

        public Allegro uAllegro
        {
            get { return allegro; }
            set { allegro = value; }
        }

        /// <summary>
        /// Shop id supplied by the caller through the public setter.
        /// </summary>
        private int sklepId;
        public int SklepId
        {
            set { sklepId = value; }
            get { return sklepId; }
        }

        private int idProgramu;
        /// <summary>
        /// Private, so it can only be set from inside the form; the constructor assigns it from its
        /// idProgramu argument.
        /// </summary>
        private int IdProgramu
        {
            set { idProgramu = value; }
            get { return idProgramu; }
        }

        private string soft;
        public string Soft
        {
            set { soft = value; }
            get { return soft; }
        }

        private bool nowy;
        public bool Nowy
        {
            set { nowy = value; }
            get { return nowy; }
        }

        /// <summary>
        /// Starts as an empty string rather than null, as does nazwaTaska below, so reading these
        /// properties before they are set gives "".
        /// </summary>
        private string opcjeAktualizacji = string.Empty;
        public string OpcjeAktualizacji
        {
            set { opcjeAktualizacji = value; }
            get { return opcjeAktualizacji; }
        }

        private string nazwaTaska = string.Empty;
        public string TaskName
        {
            set { nazwaTaska = value; }
            get { return nazwaTaska; }
        }

        private ListViewItem lvi;
        public ListViewItem Lvi
        {
            set { lvi = value; }
            get { return lvi; }
        }

        /// <summary>
        /// Both lists are created in the constructor, so they are non-null once the form is built.
        /// </summary>
        public List<RadGroupBox> xGroupBoxList;
        public List<Control> xControlList;

        private string connStrEmo;

        private string parametryTaska;
        public string parametry
        {
            get { return parametryTaska; }
            set { parametryTaska = value; }
        }

        public TaskScheduler(string connStrEmo, int idProgramu)
        {
            InitializeComponent();

            xGroupBoxList = new List<RadGroupBox>();
            xControlList = new List<Control>();

            this.connStrEmo = connStrEmo;

            this.IdProgramu = idProgramu;

            dateTimePicker.Value = DateTime.Now;

            cBTimeUnit.SelectedValue = "minuty";

            tBUserWindows.Text = WindowsIdentity.GetCurrent().Name;
        }

        /// <summary>
        /// Load starts bWload before the setup calls. The worker's marshalled call cannot run on
        /// the UI thread until this handler returns, so the combo box change lands after all the
        /// steps below.
        /// </summary>
        private void TaskScheduler_Load(object sender, EventArgs e)
        {
            bWload.RunWorkerAsync();

            ToolTips();

            AddGroupBoxes();

            AddControls();

            DeactivateGroupBoxes();
            WireAutoScrollDoGrupy();
        }

        /// <summary>
        /// Invoke blocks the worker until the UI thread processes the delegate.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on a BackgroundWorker thread, not the UI thread, so the combo box change
            // is marshalled to the UI thread.
            cBTimeUnit.Invoke(new System.Action(() => cBTimeUnit.SelectedText = "minuty"));
        }

        /// <summary>
        /// Control fields for the form. Of the radio buttons below, only the twelve operation
        /// buttons listed in _mapaScrollGrup trigger scrolling.
        /// </summary>
        private IContainer components;
        private RadGroupBox gBConfiguration;
        private RadGroupBox gBTaskName;
        private RadLabel label1;
        private RadLabel lbUserPassword;
        private RadTextBox tBUserPassword;
        private RadTextBox tBUserWindows;
        private RadLabel lbUserWindows;
        private RadTextBox tBTaskName;
        private RadLabel lbTaskName;
        private CheckBox cBGetWindowsUser;
        private CheckBox cBAddSQLConn;
        /// <summary>
        /// Started from the Load handler; its DoWork only sets the time-unit combo box text.
        /// </summary>
        private BackgroundWorker bWload;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar tSPBar;
        private ToolStripStatusLabel tSSLabel;
        private Button butZapisz;
        private Button butGeneruj;
        private Label lblAkcjeHint;
        private ListBox lbAkcje;
        private Button btnDodajAkcje;
        private Button btnUsunAkcje;
        private RadTextBox tBTaskDescription;
        private RadLabel lbTaskDescription;
        private RadGroupBox gBTaskSchedulerSettings;
        private RadLabel lBRepeatTaskStopIfLongerThan;
        private CheckBox cBAddTaskSchedulerAdditionalSettings;
        private NumericUpDown nUTimeValue;
        /// <summary>
        /// Given the value "minuty" twice: once in the constructor through SelectedValue, and again
        /// from bWload through SelectedText.
        /// </summary>
        private ComboBox cBTimeUnit;
        private DateTimePicker dateTimePicker;
        private RadLabel lbDateTaskSchedulerStart;
        private DateTimePicker dateTimePickerTimeOnly;
        private Windows11DarkTheme windows11DarkTheme1;
        private Windows11Theme windows11Theme1;
        private Windows8Theme windows8Theme1;
        private CheckBox cBEncodeSQLConn;
        /// <summary>
        /// Its PanelContainer is the control made auto-scrolling and scrolled by PrzewinDoGrupy.
        /// </summary>
        private RadScrollablePanel rSPTaskScheduler;
        private RadGroupBox gBTaskParameters;
        private RadGroupBox gBCustomers;
        private CheckBox cBKlientImport;
        private CheckBox cBKlientEksport;
        private RadGroupBox gBProductsImportConfiguration;
        private CheckBox cBProductsImport;
        private ComboBox cBCoAktualizowacImport;
        private Label lblCoAktualizowacImport;
        private RadGroupBox gBSendWarehousesQuantity;
        private CheckBox cBSendWarehousesQuantity;
        private RadGroupBox gBAllegro;
        private CheckBox cbAllegroTylkoRoznica;
        private CheckBox cbAllegroSprawdzanieAukcji;
        private CheckBox cbAllegroWznawianieOferty;
        private CheckBox cbAllegroPorownywanie;
        private CheckBox cBAllegroOferta;
        private CheckBox cbAllegroPrzyrostowa;
        private CheckBox cbAllegroCeny;
        private CheckBox cBAllegroStany;
        private RadGroupBox gBBackupDatabase;
        private CheckBox cBBackupDatabase;
        private RadGroupBox gBInvoiceOrReceipt;
        private CheckBox cBDownloadInvoices;
        private CheckBox cBDownloadReceipts;
        private RadGroupBox gBSendInvoicesFromSubiekt;
        private CheckBox cbSendInvoicesFromSubiektOnlyReceiptEmail;
        private CheckBox cbSendInvoicesFromSubiektOnlyInvoiceEmail;
        private CheckBox cbSendInvoicesFromSubiektOnlyReceipt;
        private CheckBox cbSendInvoicesFromSubiektOnlyInvoice;
        private CheckBox cbSendInvoicesFromSubiekt;
        private RadGroupBox gBProductParameters;
        private CheckBox cBProductParameters;
        private RadGroupBox gBProductsConfiguration;
        private CheckBox cBAddOnlyNewProducts;
        private CheckBox cBOpcjeAktualizacji;
        private CheckBox cBUpdateFullWithoutImage;
        private CheckBox cBHideNotUpdated;
        private CheckBox cBHideQuantityZero;
        private RadGroupBox gBProductsModified;
        private CheckBox cBOnlyModifiedByDate;
        private CheckBox cBOnlyModified;
        /// <summary>
        /// rBUpdateFast, rBUpdateIncremential and rBUpdateFull inside this box are not keys in the
        /// scroll map, so checking them does not move the panel.
        /// </summary>
        private RadGroupBox gBUpdateMethods;
        private RadRadioButton rBUpdateFast;
        private RadRadioButton rBUpdateIncremential;
        private RadRadioButton rBUpdateFull;
        private RadGroupBox gBOrdersOrProdcuts;
        private RadRadioButton rBCustomers;
        private RadRadioButton rBProductsImport;
        private RadRadioButton rBSendWarehousesQuantity;
        private RadRadioButton rBAllegro;
        private RadRadioButton rBBackupDatabase;
        private RadRadioButton rBSendInvoicesFromSubiekt;
        private RadRadioButton rBProductParameters;
        private RadRadioButton rBInvoiceOrReceipt;
        private RadRadioButton rBOrders;
        private RadRadioButton rBProducts;
        private RadGroupBox gBOrdersConfig;
        private RadGroupBox gBOrdersAllegro;
        private CheckBox cBDownloadOrdersAllegrByUpdate;
        private CheckBox cBDownloadOrdersAllegro;
        private CheckBox cBDownloadOrdersWithoutPaymentTransaction;
        private RadGroupBox gBUpdateOrders;
        private CheckBox cBUpdateOrdersOnlyPayment;
        private CheckBox cBUpdateOrdersOnlyFlag;
        private CheckBox cBUpdateOrdersOnlyPackage;
        private CheckBox cBDownloadOrders;
        private CheckBox cBUpdateOrders;
        private RadGroupBox gBOrderFlags;
        private CheckBox cBUpdateOrderStatusByFlags;
        private RadGroupBox gBOrderStatuses;
        private CheckBox cBOrdersStatus;
        private CheckBox cbSendInvoicesFromSubiektToAllegro;
        private CheckBox cBSendWarehousesQuantityOnlyModified;
        private CheckBox cbAllegroParowanie;
        /// <summary>
        /// Scroll target for rBMarketplaceConfiguration.
        /// </summary>
        private RadGroupBox gbMarketPlaceConfiguration;
        private CheckBox cBMarketPlaceDownloadOrders;
        private CheckBox cbMarketPlaceSendInvoicesFromSubiekt;
        private RadRadioButton rBMarketplaceConfiguration;
        private CheckBox cBMarketPlaceSendParcelsFromSubiekt;
        /// <summary>
        /// Scroll target for rbSendParcels, the last entry added to the scroll map.
        /// </summary>
        private RadGroupBox gBSendParcels;
        private CheckBox cBSendParcelsToShop;
        private CheckBox cBSendParcelsToAllegro;
        private RadRadioButton rbSendParcels;
    }
}
