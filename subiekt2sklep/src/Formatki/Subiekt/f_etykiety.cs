/*
 * Lists supplier orders from a chosen number of past days and prints a label for each item of the
 * orders the user ticks. On load, bwLoad fetches the orders, their items and the selectable fields
 * on a worker thread, and its completion handler binds them to the grid and the drop-down. Each
 * change to the day count is saved through uProdukty and triggers a reload. If a load is already
 * running, one more reload is queued instead. The print button starts bwPrint, which opens a
 * connection, builds a label printer and prints item by item. IdProgramu, IdUstawienia and
 * uProdukty must be set before the form loads, because the load worker reads them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get;
using lormeVan.Set.Label;
using emoToolKit;

namespace subiekt2sklep.Formatki.Subiekt
{
    public class f_etykiety : RadForm
    {
        private Produkty produkty;

        public int IdProgramu;
        public int IdUstawienia;
        public string UrlAPI = string.Empty;

        /// <summary>
        /// Supplies LabelDays, LabelField and OnlyOneConnection, and persists them through Save
        /// whenever the user changes the day count or the field.
        /// </summary>
        public Produkty uProdukty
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

        private EventLogHelper eventLog;

        /// <summary>
        /// Optional: every write is guarded by a null check, so when this is unset, worker errors
        /// are swallowed without a trace.
        /// </summary>
        public EventLogHelper evLog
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
        /// These three lists are replaced as a whole by bwLoad. Items in lOrdersItems link to their
        /// order through Document == SupplierOrder.Id.
        /// </summary>
        private List<lormeVan.Get.Ustawienia.Record> lFields = new List<lormeVan.Get.Ustawienia.Record>();
        private List<lormeVan.Get.Ustawienia.SupplierOrder> lOrders = new List<lormeVan.Get.Ustawienia.SupplierOrder>();
        private List<lormeVan.Get.Ustawienia.SupplierItemOrder> lOrdersItems = new List<lormeVan.Get.Ustawienia.SupplierItemOrder>();
        /// <summary>
        /// Set when the day count changes while bwLoad is busy. The completion handler then starts
        /// one more load instead of binding stale data.
        /// </summary>
        private bool reloadPending;

        private readonly string ConnStr;
        private readonly string ConnStrEmo;

        private IContainer components = null;
        private Windows11Theme windows11Theme1;
        private Windows8Theme windows8Theme1;
        private Windows11DarkTheme windows11DarkTheme1;
        private TableLayoutPanel tlpMain;
        private RadPanel panelMain;
        private RadLabel lbDays;
        private RadSpinEditor nUDDays;
        private RadLabel lbField;
        private RadDropDownList cbFields;
        private RadGridView dGVzam;
        private RadButton butPrint;
        private RadWaitingBar radWaitingBar1;
        private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private BackgroundWorker bwLoad;
        private BackgroundWorker bwPrint;

        public f_etykiety(string connStr, string connStrEmo)
        {
            InitializeComponent();
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
        }

        #region EVENTS

        private void f_etykiety_Load(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread and only assigns the list fields, which the completion handler
        /// binds. If a call throws, the lists assigned before it keep their new values and the rest
        /// keep the old ones.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                lormeVan.Get.Ustawienia.IUstawienia uUstawienia = lormeVan.Get.Fabryka.GetUstawienia(IdProgramu, ConnStr, ConnStrEmo);

                uUstawienia.IdUstawienia = IdUstawienia;

                lOrders = uUstawienia.Label4Orders(uProdukty.LabelDays);

                // Items are requested only for the ids of the orders just loaded, so the two lists
                // stay consistent with each other.
                lOrdersItems = uUstawienia.Label4ItemOrders(lOrders.Select(x => x.Id).ToList());

                lFields = uUstawienia.PolaWlasne("");

                uUstawienia = null;
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("ERROR: " + ex.Message, EventType.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread, so binding controls here is allowed.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A day count changed during loading makes the just-fetched data stale. It is
            // discarded and a fresh load uses the current LabelDays.
            if (reloadPending)
            {
                reloadPending = false;
                bwLoad.RunWorkerAsync();
                return;
            }

            dGVzam.DataSource = lOrders;

            // Handlers are detached so that setting the data source, the selected value and the
            // spinner value does not write back to uProdukty. Otherwise setting nUDDays.Value
            // would call Save and start another reload every time a load finishes.
            cbFields.SelectedValueChanged -= cbFields_SelectedValueChanged;
            nUDDays.ValueChanged -= nUDDays_ValueChanged;

            cbFields.DataSource = lFields;
            cbFields.DisplayMember = "Name";
            cbFields.ValueMember = "SKU";
            cbFields.SelectedValue = uProdukty.LabelField;
            nUDDays.Value = uProdukty.LabelDays;

            nUDDays.ValueChanged += nUDDays_ValueChanged;
            cbFields.SelectedValueChanged += cbFields_SelectedValueChanged;

            radWaitingBar1.StopWaiting();
            radWaitingBar1.Visible = false;
        }

        /// <summary>
        /// Saves on every spinner step. For example, clicking up three times saves three times, but
        /// at most one extra reload is queued.
        /// </summary>
        private void nUDDays_ValueChanged(object sender, EventArgs e)
        {
            uProdukty.LabelDays = (int)nUDDays.Value;
            uProdukty.Save();

            // BackgroundWorker refuses RunWorkerAsync while busy. Any number of changes during a
            // load therefore collapse into the single pending reload.
            if (!bwLoad.IsBusy)
            {
                radWaitingBar1.AssociatedControl = panelMain;
                radWaitingBar1.StartWaiting();
                bwLoad.RunWorkerAsync();
            }
            else
            {
                reloadPending = true;
            }
        }

        private void cbFields_SelectedValueChanged(object sender, EventArgs e)
        {
            // The type check skips null or non-string values, such as when nothing is selected
            // while the data source is rebinding.
            if (cbFields.SelectedValue is string)
            {
                uProdukty.LabelField = cbFields.SelectedValue.ToString();
                uProdukty.Save();
            }
        }

        private void bwPrint_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                DbConfigParameters uConf = new DbConfigParameters();

                // The override is written to the form field, so later loads also use the changed
                // IdProgramu.
                if (uConf.IsNavireo)
                {
                    IdProgramu = 6;
                }

                using (lormeVan.Set.Connection.iConnection uConn = lormeVan.Set.Fabryka.GetConn(IdProgramu))
                {
                    // When OnlyOneConnection is set, each print run gets a fresh GUID; otherwise
                    // the GUID is empty.
                    uConn.Dane = new lormeVan.Set.Connection.Wejcie {
                        AppConfig = new DbConfigParameters(),
                        DefaultConfig = new DbConfigParametersDefault(),
                        IdUstawienia = IdUstawienia,
                        EnableUI = true,
                        UrlAPI = UrlAPI,
                        GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                    };

                    // If Open fails, nothing is printed and only the connection's ErrMsg is logged
                    // as a warning.
                    if (uConn.Open())
                    {
                        lormeVan.Set.Label.ILabel uLabel = lormeVan.Set.Fabryka.GetLabel(IdProgramu);

                        // The label printer reuses the open connection and transaction rather than
                        // opening its own.
                        uLabel.Conn = uConn.Dane.Conn;
                        uLabel.Trans = uConn.Dane.Trans;
                        uLabel.Dane = new lormeVan.Set.Connection.Wejcie
                        {
                            AppConfig = new DbConfigParameters(),
                            DefaultConfig = new DbConfigParametersDefault(),
                            IdUstawienia = IdUstawienia,
                            EnableUI = true
                        };

                        DbConfigParameters uConf2 = new DbConfigParameters();
                        // SecondDatabaseName, when non-empty, takes precedence over DatabaseName.
                        uLabel.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo
                        {
                            AppPassword = bralaVik.Cryptography.CryptoDES.Decrypt(uConf2.AppPassword),
                            AppUserName = bralaVik.Cryptography.CryptoDES.Decrypt(uConf2.AppUserName),
                            DatabaseName = !string.IsNullOrEmpty(uConf2.SecondDatabaseName) ? uConf2.SecondDatabaseName : uConf2.DatabaseName,
                            IsWindowsAuthentication = uConf2.IsWindowsAuthentication,
                            Password = bralaVik.Cryptography.CryptoDES.Decrypt(uConf2.Password),
                            Server = uConf2.Server,
                            UserName = bralaVik.Cryptography.CryptoDES.Decrypt(uConf2.UserName),
                            Przekazano = true
                        };

                        // Prints once per item of each ticked order. For example, two ticked
                        // orders with 3 and 1 items produce 4 Print calls.
                        foreach (lormeVan.Get.Ustawienia.SupplierOrder uDoc in lOrders.Where(x => x.Print))
                        {
                            foreach (lormeVan.Get.Ustawienia.SupplierItemOrder uField in lOrdersItems.Where(x => x.Document == uDoc.Id))
                            {
                                InputLabel uInput = new InputLabel
                                {
                                    PrinterName = string.Empty,
                                    Template = "6_39x22",
                                    Field = uProdukty.LabelField,
                                    SKU = uField.SKU,
                                    Item = uField.Item
                                };

                                // Blocking on Result keeps the prints strictly sequential on the
                                // worker thread.
                                bool status = uLabel.Print(uInput).Result;
                            }
                        }
                    }
                    else if (evLog != null)
                    {
                        evLog.WriteEntry("ERROR: " + uConn.ErrMsg, EventType.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("ERROR: " + ex.Message, EventType.Error);
            }
        }

        /// <summary>
        /// Treats ProgressPercentage as a count of finished documents and divides it by the ticked
        /// count. For example, 3 of 4 gives 75.00 %. With no ticked rows the text is left
        /// unchanged, which avoids dividing by zero.
        /// </summary>
        private void bwPrint_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker bgWorker = (BackgroundWorker)sender;

            decimal percent = new decimal();

            int count = lOrders.Where(x => x.Print).Count();

            if (count > 0)
            {
                percent = Math.Round(((decimal)e.ProgressPercentage / ((decimal)count)) * 100, 2);

                radWaitingBar1.Text = $"Postęp drukowania: {percent} %";
            }
        }

        /// <summary>
        /// Only stops the spinner; unlike the load path, the bar stays visible.
        /// </summary>
        private void bwPrint_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Needs at least one ticked row; the ticks live in the bound SupplierOrder.Print values.
        /// </summary>
        private void butPrint_Click(object sender, EventArgs e)
        {
            if (lOrders.Where(x => x.Print).Count() == 0)
            {
                RadMessageBox.Show("Nie zaznaczono żadnych dokumentów", "UWAGA", MessageBoxButtons.OK, RadMessageIcon.Info);
                return;
            }

            // A second click during a print run is ignored rather than starting an overlapping
            // worker.
            if (bwPrint.IsBusy)
                return;

            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();
            bwPrint.RunWorkerAsync();
        }

        #endregion

        /// <summary>
        /// Disposes designer-created components before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a four-column, three-row table: the settings on top, the grid spanning all
        /// columns, and the button bottom-right. Only the Print check-box column is editable, and
        /// its header check box ticks every row. The waiting bar sits over panelMain as a separate
        /// control so it can cover the panel during work.
        /// </summary>
        private void InitializeComponent()
        {
            GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new GridViewCheckBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            GridViewDateTimeColumn gridViewDateTimeColumn1 = new GridViewDateTimeColumn();
            GridViewDecimalColumn gridViewDecimalColumn1 = new GridViewDecimalColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn4 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn5 = new GridViewTextBoxColumn();
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(f_etykiety));
            this.windows11Theme1 = new Windows11Theme();
            this.windows8Theme1 = new Windows8Theme();
            this.windows11DarkTheme1 = new Windows11DarkTheme();
            this.tlpMain = new TableLayoutPanel();
            this.dGVzam = new RadGridView();
            this.lbDays = new RadLabel();
            this.nUDDays = new RadSpinEditor();
            this.lbField = new RadLabel();
            this.cbFields = new RadDropDownList();
            this.butPrint = new RadButton();
            this.panelMain = new RadPanel();
            this.radWaitingBar1 = new RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new DotsSpinnerWaitingBarIndicatorElement();
            this.bwLoad = new BackgroundWorker();
            this.bwPrint = new BackgroundWorker();
            this.tlpMain.SuspendLayout();
            ((ISupportInitialize)(this.dGVzam)).BeginInit();
            ((ISupportInitialize)(this.dGVzam.MasterTemplate)).BeginInit();
            ((ISupportInitialize)(this.lbDays)).BeginInit();
            ((ISupportInitialize)(this.nUDDays)).BeginInit();
            ((ISupportInitialize)(this.lbField)).BeginInit();
            ((ISupportInitialize)(this.cbFields)).BeginInit();
            ((ISupportInitialize)(this.butPrint)).BeginInit();
            ((ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 4;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tlpMain.Controls.Add(this.dGVzam, 0, 1);
            this.tlpMain.Controls.Add(this.lbDays, 0, 0);
            this.tlpMain.Controls.Add(this.nUDDays, 1, 0);
            this.tlpMain.Controls.Add(this.lbField, 2, 0);
            this.tlpMain.Controls.Add(this.cbFields, 3, 0);
            this.tlpMain.Controls.Add(this.butPrint, 3, 2);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlpMain.Size = new Size(1068, 545);
            this.tlpMain.TabIndex = 0;
            // 
            // dGVzam
            // 
            this.dGVzam.AutoScroll = true;
            this.tlpMain.SetColumnSpan(this.dGVzam, 4);
            this.dGVzam.Dock = DockStyle.Fill;
            this.dGVzam.EnableGestures = false;
            this.dGVzam.Location = new Point(4, 34);
            this.dGVzam.Margin = new Padding(4);
            // 
            // 
            // 
            this.dGVzam.MasterTemplate.AllowAddNewRow = false;
            this.dGVzam.MasterTemplate.AllowCellContextMenu = false;
            this.dGVzam.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVzam.MasterTemplate.AllowDeleteRow = false;
            this.dGVzam.MasterTemplate.AllowDragToGroup = false;
            this.dGVzam.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewCheckBoxColumn1.AllowResize = false;
            gridViewCheckBoxColumn1.CheckFilteredRows = false;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.FieldName = "Print";
            gridViewCheckBoxColumn1.HeaderText = "column1";
            gridViewCheckBoxColumn1.MaxWidth = 80;
            gridViewCheckBoxColumn1.Name = "column1";
            gridViewCheckBoxColumn1.Width = 80;
            gridViewTextBoxColumn1.DataType = typeof(long);
            gridViewTextBoxColumn1.FieldName = "field2";
            gridViewTextBoxColumn1.HeaderText = "column2";
            gridViewTextBoxColumn1.Name = "column2";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 100;
            gridViewTextBoxColumn2.FieldName = "field3";
            gridViewTextBoxColumn2.HeaderText = "column3";
            gridViewTextBoxColumn2.Name = "column3";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 125;
            gridViewDateTimeColumn1.AllowResize = false;
            gridViewDateTimeColumn1.FieldName = "field4";
            gridViewDateTimeColumn1.HeaderText = "column4";
            gridViewDateTimeColumn1.MaxWidth = 125;
            gridViewDateTimeColumn1.Name = "column4";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 125;
            gridViewDecimalColumn1.FieldName = "field5";
            gridViewDecimalColumn1.HeaderText = "column5";
            gridViewDecimalColumn1.Name = "column5";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 125;
            gridViewTextBoxColumn3.AllowResize = false;
            gridViewTextBoxColumn3.FieldName = "field6";
            gridViewTextBoxColumn3.HeaderText = "column6";
            gridViewTextBoxColumn3.MaxWidth = 80;
            gridViewTextBoxColumn3.Name = "column6";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 80;
            gridViewTextBoxColumn4.FieldName = "field7";
            gridViewTextBoxColumn4.HeaderText = "column7";
            gridViewTextBoxColumn4.Name = "column7";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 130;
            gridViewTextBoxColumn5.FieldName = "field8";
            gridViewTextBoxColumn5.HeaderText = "column8";
            gridViewTextBoxColumn5.Name = "column8";
            gridViewTextBoxColumn5.ReadOnly = true;
            this.dGVzam.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewDateTimeColumn1,
            gridViewDecimalColumn1,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5});
            this.dGVzam.MasterTemplate.EnableFiltering = true;
            this.dGVzam.MasterTemplate.EnableGrouping = false;
            this.dGVzam.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVzam.Name = "dGVzam";
            this.dGVzam.Size = new Size(1060, 477);
            this.dGVzam.TabIndex = 4;
            this.dGVzam.ThemeName = "THEME_NAME";
            // 
            // lbDays
            // 
            this.lbDays.Dock = DockStyle.Right;
            this.lbDays.Location = new Point(180, 3);
            this.lbDays.Name = "lbDays";
            this.lbDays.Size = new Size(84, 24);
            this.lbDays.TabIndex = 0;
            this.lbDays.Text = "lbDays";
            this.lbDays.ThemeName = "THEME_NAME";
            // 
            // nUDDays
            // 
            this.nUDDays.Dock = DockStyle.Fill;
            this.nUDDays.Location = new Point(270, 3);
            this.nUDDays.Name = "nUDDays";
            this.nUDDays.Size = new Size(261, 24);
            this.nUDDays.TabIndex = 1;
            this.nUDDays.ThemeName = "THEME_NAME";
            this.nUDDays.ValueChanged += new EventHandler(this.nUDDays_ValueChanged);
            // 
            // lbField
            // 
            this.lbField.Dock = DockStyle.Right;
            this.lbField.Location = new Point(689, 3);
            this.lbField.Name = "lbField";
            this.lbField.Size = new Size(109, 24);
            this.lbField.TabIndex = 2;
            this.lbField.Text = "lbField";
            this.lbField.ThemeName = "THEME_NAME";
            // 
            // cbFields
            // 
            this.cbFields.Dock = DockStyle.Fill;
            this.cbFields.DropDownStyle = RadDropDownStyle.DropDownList;
            this.cbFields.Location = new Point(804, 3);
            this.cbFields.Name = "cbFields";
            this.cbFields.Size = new Size(261, 24);
            this.cbFields.TabIndex = 3;
            this.cbFields.ThemeName = "THEME_NAME";
            this.cbFields.SelectedValueChanged += new EventHandler(this.cbFields_SelectedValueChanged);
            // 
            // butPrint
            // 
            this.butPrint.Dock = DockStyle.Fill;
            this.butPrint.Location = new Point(804, 518);
            this.butPrint.Name = "butPrint";
            this.butPrint.Size = new Size(261, 24);
            this.butPrint.TabIndex = 5;
            this.butPrint.Text = "butPrint";
            this.butPrint.ThemeName = "THEME_NAME";
            this.butPrint.Click += new EventHandler(this.butPrint_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tlpMain);
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Location = new Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new Size(1068, 545);
            this.panelMain.TabIndex = 1;
            this.panelMain.ThemeName = "THEME_NAME";
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new Point(490, 228);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new Size(88, 88);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // bwPrint
            // 
            this.bwPrint.WorkerReportsProgress = true;
            this.bwPrint.WorkerSupportsCancellation = true;
            this.bwPrint.DoWork += new DoWorkEventHandler(this.bwPrint_DoWork);
            this.bwPrint.ProgressChanged += new ProgressChangedEventHandler(this.bwPrint_ProgressChanged);
            this.bwPrint.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwPrint_RunWorkerCompleted);
            // 
            // f_etykiety
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1068, 545);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.radWaitingBar1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "f_etykiety";
            this.Text = "f_etykiety";
            this.ThemeName = "THEME_NAME";
            this.Load += new EventHandler(this.f_etykiety_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((ISupportInitialize)(this.dGVzam.MasterTemplate)).EndInit();
            ((ISupportInitialize)(this.dGVzam)).EndInit();
            ((ISupportInitialize)(this.lbDays)).EndInit();
            ((ISupportInitialize)(this.nUDDays)).EndInit();
            ((ISupportInitialize)(this.lbField)).EndInit();
            ((ISupportInitialize)(this.cbFields)).EndInit();
            ((ISupportInitialize)(this.butPrint)).EndInit();
            ((ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
