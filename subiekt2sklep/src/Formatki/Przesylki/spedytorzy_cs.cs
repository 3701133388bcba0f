/*
 * A settings window that shows one navigation page per courier and builds each page's input fields
 * from a fixed list of field descriptors whenever that page is shown. Load and SelectedPageChanged
 * both filter the descriptors by the page's Text and hand them to UniversalControl.MakeField,
 * together with a save handler and a test handler. Saving copies the page's fields into the shared
 * Delivery object. Testing copies the fields the same way, picks the courier and settings prefix
 * from the page title, then runs a BackgroundWorker. The worker's DoWork calls the courier's
 * CheckConnection, and its completion handler reports from the shared result field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;

using emoToolKit.Parcel;
using static emoToolKit.Parcel.Shipping;

using Telerik.WinControls;
using Telerik.WinControls.UI;

using static subiekt2sklep.Formatki.Przesylki.UniversalControl;
using RodzajKontrolki = emoToolKit.formatki.DaneDystrybutorow.RodzajKontrolki;


namespace subiekt2sklep.Formatki.Przesylki
{
    public class spedytorzy_cs : RadForm
    {
        /// <summary>
        /// Backing field for evLog, which is handed unchanged to every MakeField call.
        /// </summary>
        private EventLogHelper _evLog;
        /// <summary>
        /// Backing field for uDelivery, the single settings object that both the save and test
        /// buttons write into.
        /// </summary>
        private Delivery _delivery;
        /// <summary>
        /// Placeholder until the first test; the test button replaces it before the worker starts,
        /// so DoWork never sees this initial value.
        /// </summary>
        CurrierPrefix _prefixCurrier = new CurrierPrefix() { Currier = Curriers.unk, Prefix = "" };
        /// <summary>
        /// Shared between DoWork and RunWorkerCompleted, which reports only from this object.
        /// </summary>
        private OutputParcel result = new OutputParcel();

        /// <summary>
        /// Filled in the constructor before InitializeComponent and never changed afterwards; each
        /// page takes the entries whose Parcel matches its title.
        /// </summary>
        private List<ParcelControl> ParcelControls;

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadNavigationView rNVSpedytorzy;
        private Telerik.WinControls.UI.RadPageViewPage rPVPDPD;
        private Telerik.WinControls.UI.RadPageViewPage rPVPDHL;
        private Telerik.WinControls.UI.RadPageViewPage rPVInpost;
        private Telerik.WinControls.UI.RadPageViewPage rPVPPoczta;
        private System.ComponentModel.BackgroundWorker bwCheck;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;

        public EventLogHelper evLog
        {
            get { return _evLog; }
            set { _evLog = value; }
        }
        public Delivery uDelivery
        {
            get { return _delivery; }
            set { _delivery = value; }
        }
        private CurrierPrefix prefixCurrier
        {
            get { return _prefixCurrier; }
            set { _prefixCurrier = value; }
        }

        /// <summary>
        /// Assigned only by the string constructor, so the parameterless constructor leaves it
        /// null.
        /// </summary>
        private readonly string ConnStrEmo;

        /// <summary>Konto spedytora wybrane w menu.</summary>
        public string Key { get; set; }
        /// <summary>Zapis zapytań i odpowiedzi spedytora w dzienniku.</summary>
        public bool EnableDebug { get; set; }

        /// <summary>Okno ustawień konta spedytora otwierane z menu (connStrEmo: baza programu).</summary>
        public spedytorzy_cs(string connStrEmo)
            : this()
        {
            // The chained this() runs first and builds the descriptor list and controls, so the
            // string is stored on a fully built form.
            ConnStrEmo = connStrEmo;
        }

        public spedytorzy_cs()
        {
            // Fields are shown on a page only when Parcel equals that page's Text exactly, so a
            // Parcel value matching no page title never appears.
            ParcelControls = new List<ParcelControl>()
            {
                new ParcelControl() { Parcel = "DPD", Name = "tbDPDLogin", Decription = "Nazwa użytkownika:" },
                new ParcelControl() { Parcel = "DPD", Name = "tbDPDPassword", Decription = "Hasło:", Maskuj = true },
                new ParcelControl() { Parcel = "DPD", Name = "tbDPDMasterFid", Decription = "Numer MasterFid:" },
                new ParcelControl() { Parcel = "DPD", Name = "menuOdbDPD", Decription = "Domyślny odbiorca:", Rodzaj = RodzajKontrolki.Combo },

                new ParcelControl() { Parcel = "DHL", Name = "tbDHLUser", Decription = "Nazwa użytkownika:" },
                new ParcelControl() { Parcel = "DHL", Name = "tbDHLPassword", Decription = "Hasło:", Maskuj = true },
                new ParcelControl() { Parcel = "DHL", Name = "tbDHLClientNumber", Decription = "Nr. umowy" },
                new ParcelControl() { Parcel = "DHL", Name = "menuOdbDHL", Decription = "Domyślny odbiorca:", Rodzaj = RodzajKontrolki.Combo },

                new ParcelControl() { Parcel = "InPost", Name = "rbPaczkomaty", Decription = "Paczkomaty Inpost:", Rodzaj = RodzajKontrolki.Radio },
                new ParcelControl() { Parcel = "InPost", Name = "tbInPost_enMobil_token", Decription = "EnMobil Token:" },
                new ParcelControl() { Parcel = "InPost", Name = "tbInPost_WebBox_user", Decription = "WebSMG User:", ToolTip = "Więcej informacji w dokumentacji InPost" },
                new ParcelControl() { Parcel = "InPost", Name = "menuOdbInPost", Decription = "Domyślny odbiorca:", Rodzaj = RodzajKontrolki.Combo },

                new ParcelControl() { Parcel = "Pocztex", Name = "tbPrzesylki2000_ws", Decription = "Nazwa stanowiska" },
                new ParcelControl() { Parcel = "Pocztex", Name = "tbPrzesylki2000_pass", Decription = "Hasło:", Maskuj = true },
                new ParcelControl() { Parcel = "Pocztex", Name = "tbPrzesylki2000_un", Decription = "Identyfikator PSP", ToolTip = "Identyfikator nadany przez Pocztę Polską" },
                new ParcelControl() { Parcel = "Pocztex", Name = "menuOdbPoczta", Decription = "Domyślny odbiorca:", Rodzaj = RodzajKontrolki.Combo },
            };

            // Called after the list is built, so handlers wired by the designer can already filter
            // ParcelControls.
            InitializeComponent();
        }

        /// <summary>
        /// The designer sets SelectedPage before wiring SelectedPageChanged, so the first page gets
        /// no event; Load builds its fields instead.
        /// </summary>
        private void spedytorzy_cs_Load(object sender, EventArgs e)
        {
            var selectPage = rNVSpedytorzy.SelectedPage;
            // Matching is exact, case-sensitive equality with the page title. For example, the
            // InPost page the designer selects first yields four entries: rbPaczkomaty, the token
            // box, the WebBox user box and menuOdbInPost.
            var currentParcel = ParcelControls.Where(v => v.Parcel == selectPage.Text).ToList();
            if (currentParcel.Count > 0)
            {
                // Uses the same arguments as the page-change handler, so a page is built the same
                // way whether it is shown at load or on switching.
                UniversalControl.MakeField(selectPage,
                                            currentParcel,
                                            but_Click,
                                            but_Click2,
                                            windows8Theme1.ThemeName,
                                            uDelivery,
                                            evLog,
                                            true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this branch is skipped;
            // base.Dispose still disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// radWaitingBar1 is placed on the DPD page here, but its AssociatedControl is set to the
        /// current page before each test.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(spedytorzy_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.rNVSpedytorzy = new Telerik.WinControls.UI.RadNavigationView();
            this.rPVPDPD = new Telerik.WinControls.UI.RadPageViewPage();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.rPVPDHL = new Telerik.WinControls.UI.RadPageViewPage();
            this.rPVInpost = new Telerik.WinControls.UI.RadPageViewPage();
            this.rPVPPoczta = new Telerik.WinControls.UI.RadPageViewPage();
            this.bwCheck = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.rNVSpedytorzy)).BeginInit();
            this.rNVSpedytorzy.SuspendLayout();
            this.rPVPDPD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rNVSpedytorzy
            // 
            this.rNVSpedytorzy.Controls.Add(this.rPVPDPD);
            this.rNVSpedytorzy.Controls.Add(this.rPVPDHL);
            this.rNVSpedytorzy.Controls.Add(this.rPVInpost);
            this.rNVSpedytorzy.Controls.Add(this.rPVPPoczta);
            this.rNVSpedytorzy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rNVSpedytorzy.HeaderHeight = 24;
            this.rNVSpedytorzy.Location = new System.Drawing.Point(0, 0);
            this.rNVSpedytorzy.Name = "rNVSpedytorzy";
            this.rNVSpedytorzy.SelectedPage = this.rPVInpost;
            this.rNVSpedytorzy.Size = new System.Drawing.Size(784, 465);
            this.rNVSpedytorzy.TabIndex = 0;
            this.rNVSpedytorzy.ThemeName = "Windows8";
            this.rNVSpedytorzy.SelectedPageChanged += new System.EventHandler(this.rNVSpedytorzy_SelectedPageChanged);
            // 
            // rPVPDPD
            // 
            this.rPVPDPD.Controls.Add(this.radWaitingBar1);
            this.rPVPDPD.Image = ((System.Drawing.Image)(resources.GetObject("rPVPDPD.Image")));
            this.rPVPDPD.ItemSize = new System.Drawing.SizeF(193F, 64F);
            this.rPVPDPD.Location = new System.Drawing.Point(281, 25);
            this.rPVPDPD.Name = "rPVPDPD";
            this.rPVPDPD.Size = new System.Drawing.Size(502, 439);
            this.rPVPDPD.Text = "DPD";
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(148, 130);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(113, 121);
            this.radWaitingBar1.TabIndex = 0;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.ThemeName = "Windows8";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // rPVPDHL
            // 
            this.rPVPDHL.Image = ((System.Drawing.Image)(resources.GetObject("rPVPDHL.Image")));
            this.rPVPDHL.ItemSize = new System.Drawing.SizeF(193F, 48F);
            this.rPVPDHL.Location = new System.Drawing.Point(281, 25);
            this.rPVPDHL.Name = "rPVPDHL";
            this.rPVPDHL.Size = new System.Drawing.Size(502, 439);
            this.rPVPDHL.Text = "DHL";
            // 
            // rPVInpost
            // 
            this.rPVInpost.Image = ((System.Drawing.Image)(resources.GetObject("rPVInpost.Image")));
            this.rPVInpost.ItemSize = new System.Drawing.SizeF(193F, 64F);
            this.rPVInpost.Location = new System.Drawing.Point(281, 25);
            this.rPVInpost.Name = "rPVInpost";
            this.rPVInpost.Size = new System.Drawing.Size(502, 439);
            this.rPVInpost.Text = "InPost";
            // 
            // rPVPPoczta
            // 
            this.rPVPPoczta.Image = ((System.Drawing.Image)(resources.GetObject("rPVPPoczta.Image")));
            this.rPVPPoczta.ItemSize = new System.Drawing.SizeF(193F, 64F);
            this.rPVPPoczta.Location = new System.Drawing.Point(0, 0);
            this.rPVPPoczta.Name = "rPVPPoczta";
            this.rPVPPoczta.Size = new System.Drawing.Size(200, 100);
            this.rPVPPoczta.Text = "Pocztex";
            // 
            // bwCheck
            // 
            this.bwCheck.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCheck_DoWork);
            this.bwCheck.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCheck_RunWorkerCompleted);
            // 
            // spedytorzy_cs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 465);
            this.Controls.Add(this.rNVSpedytorzy);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "spedytorzy_cs";
            this.Text = "Spedytorzy";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.spedytorzy_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rNVSpedytorzy)).EndInit();
            this.rNVSpedytorzy.ResumeLayout(false);
            this.rPVPDPD.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Runs on a worker thread, so it reads only prefixCurrier and uDelivery and must not touch
        /// controls.
        /// </summary>
        private void bwCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Maps the Currier value chosen from the page title to the IParcel implementation
                // that performs the check.
                IParcel cur = Fabryka.WybierzSpedytora(prefixCurrier.Currier);
                // Reads the values the test button has just written into uDelivery, not the text
                // boxes directly.
                var param = uDelivery.SetObject<AuthParcel>(prefixCurrier.Prefix);
                // Replaces the shared object rather than filling it in, so the completion handler
                // sees exactly what CheckConnection returned.
                result = cur.CheckConnection(param);
            }
            catch (Exception ex)
            {
                // The exception is caught here, so e.Error stays null and the completed handler
                // judges the outcome by result alone. The catch writes into whatever object result
                // holds at that moment.
                result.Result = false;
                // This text is appended under the failure line in the completion handler's message
                // box.
                result.Message = "Wystąpił błąd:" + ex.Message;
            }
        }

        /// <summary>
        /// Runs back on the UI thread, so message boxes and the waiting bar may be used here.
        /// </summary>
        private void bwCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Set before each box so the RadMessageBox matches the form's theme.
            RadMessageBox.SetThemeName(windows8Theme1.ThemeName);
            if (result.Result)
            {
                RadMessageBox.Show(this, "Test przebiegł poprawnie", "Test...", MessageBoxButtons.OK, RadMessageIcon.Info);
            }
            else
            {
                // For example, a thrown exception shows "Test zakończył się niepowodzeniem", a
                // line break, then "Wystąpił błąd:" followed by the exception text; e.Error is
                // never consulted.
                RadMessageBox.Show(this, "Test zakończył się niepowodzeniem" + Environment.NewLine + result.Message, "Test...", MessageBoxButtons.OK, RadMessageIcon.Error);
            }

            // Stops only after the user closes the modal message box.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Copies the selected page's fields into uDelivery.
        /// </summary>
        private void but_Click(object sender, EventArgs e)
        {
            // Reads the controls on the page currently shown, not on all pages. If UpdatePole
            // throws, the confirmation box is not reached.
            UniversalControl.UpdatePole(rNVSpedytorzy.SelectedPage, 
                                                uDelivery);
            MessageBox.Show(this, "Ustawienia zostały zapisane", "Zapisz ustawienia...", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Handler for the test button that MakeField places on each page; it uses only the page
        /// currently selected.
        /// </summary>
        private void but_Click2(object sender, EventArgs e)
        {
            if (bwCheck.IsBusy) return;
            // Writes the on-screen values first so the connection test uses what the user has just
            // typed.
            UniversalControl.UpdatePole(rNVSpedytorzy.SelectedPage, uDelivery);

            // Attaches the spinner to the page under test so it is drawn over that page while the
            // worker runs.
            radWaitingBar1.AssociatedControl = rNVSpedytorzy.SelectedPage;
            // Must be set before RunWorkerAsync, because DoWork reads this to pick the courier and
            // the settings prefix.
            prefixCurrier = Shipping.ChooseCurrier(rNVSpedytorzy.SelectedPage.Text);

            // Stopped only in RunWorkerCompleted, after the result box is closed.
            radWaitingBar1.StartWaiting();
            // A click while the previous test is still running is ignored at the top of this
            // method, because bwCheck is checked with IsBusy.
            bwCheck.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on every page switch, so a page's fields are rebuilt each time it is selected
        /// again.
        /// </summary>
        private void rNVSpedytorzy_SelectedPageChanged(object sender, EventArgs e)
        {
            // Only a navigation view sender carries the page to rebuild; anything else is ignored.
            var radPageView = sender as RadNavigationView;
            if (radPageView is null) return;

            var selectPage = radPageView.SelectedPage;
            // For example, selecting DHL yields four entries, while a page title that matches no
            // Parcel value yields an empty list and falls through to the notice branch.
            var currentParcel = ParcelControls.Where(v => v.Parcel == selectPage.Text).ToList();
            if (currentParcel.Count > 0)
            {
                UniversalControl.MakeField(selectPage,
                                            currentParcel,
                                            but_Click,
                                            but_Click2,
                                            windows8Theme1.ThemeName,
                                            uDelivery,
                                            evLog,
                                            true);
            }
            else
            {
                // Pages with no ParcelControls entries lose any existing controls and show a
                // read-only notice instead.
                selectPage.Controls.Clear();
                // Docked to fill the page, so the notice takes up the whole page area.
                var txt = new TextBox()
                {
                    Text = "Spedytor jeszcze nie zaimplementowany",
                    Multiline = true,
                    ReadOnly = true,
                    Dock = DockStyle.Fill
                };
                // Only this notice remains on the page, because the previous controls were cleared
                // just above.
                selectPage.Controls.Add(txt);
            }
        }
    }
}
