/*
 * Shows the status entries sent for one shop setting over a chosen number of past days, each
 * joined to its matching order. Loading starts the waiting bar and the background worker. DoWork
 * builds lOrders from a database query, and RunWorkerCompleted binds it to the grid and fills the
 * filter list. A new filter choice sets Days and runs the worker again. IdUstawienia, Days and
 * evLog are read on the worker thread, so callers set them before the form is shown.
 */
using emoToolKit.Eksport.Interface.Status;
using emoToolKit.typlogow;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using static subiekt2sklep.Formatki.Sklep.fSendStatus;

namespace subiekt2sklep.Formatki.Sklep
{
    public class fSendStatus : RadForm
    {
        /// <summary>
        /// DoWork replaces this with a new list on success, and RunWorkerCompleted binds it. The
        /// worker only raises the completed event after DoWork has returned, so the UI thread never
        /// reads a half-built list.
        /// </summary>
        private List<Orders> lOrders;
        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadDataLayout rDLmain;
        private Telerik.WinControls.UI.RadLabel lbFiltr;
        private Telerik.WinControls.UI.RadDropDownList cbFiltr;
        private string ConnStrEmo;
        private int m_IdUstawienia;
        private int m_Days;
        private bralaVik.Helpers.EventLogHelper m_evLog;

        /// <summary>
        /// IdUstawienia limits both the log rows and the orders to one shop setting. Set it before
        /// the form loads.
        /// </summary>
        public int IdUstawienia { get => m_IdUstawienia; set => m_IdUstawienia = value; }
        /// <summary>
        /// Read once at the start of each DoWork run to set both date windows. After the form
        /// loads, only a filter selection changes it.
        /// </summary>
        public int Days { get => m_Days; set => m_Days = value; }
        public bralaVik.Helpers.EventLogHelper evLog { get => m_evLog; set => m_evLog = value; }

        /// <summary>
        /// Each Id is a number of days and is copied straight into Days, so a new entry needs an Id
        /// that is the day count, from 1 up.
        /// </summary>
        private List<ShopStatus> lFilters = new List<ShopStatus>()
        {
            new ShopStatus() { Id = 1, Name = "Ostatnia doba" },
            new ShopStatus() { Id = 7, Name = "Ostatni tydzień" },
            new ShopStatus() { Id = 14, Name = "Ostatnie dwa tygodnie" },
            new ShopStatus() { Id = 31, Name = "Ostatni miesiąc" },
            new ShopStatus() { Id = 60, Name = "Ostatnie dwa miesiące" }
        };
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.LayoutControlItem layoutControlItem1;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadGridView dgProdukty;
        private Telerik.WinControls.UI.LayoutControlItem layoutControlItem3;
        private Telerik.WinControls.UI.LayoutControlItem layoutControlItem4;
        private Telerik.WinControls.UI.LayoutControlItem layoutControlItem5;
        private Telerik.WinControls.UI.LayoutControlItem layoutControlItem2;

        /// <summary>
        /// The connection string is only used when DoWork opens a context, so storing it after
        /// InitializeComponent is early enough.
        /// </summary>
        public fSendStatus(string connStrEmo)
        {

            lOrders = new List<Orders>();
            // The default of one day matches the first filter entry.
            Days = 1;
            InitializeComponent();
            ConnStrEmo = connStrEmo;
        }

        /// <summary>
        /// The first query uses whatever Days and IdUstawienia hold at this point.
        /// </summary>
        private void fSendStatus_Load(object sender, EventArgs e)
        {
            // The waiting bar is shown over the panel while the query runs in the background.
            this.radWaitingBar1.AssociatedControl = this.radPanel1;
            this.radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();

        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // Each run opens its own context and disposes it. ToList runs inside the using
                // block, so the query executes before disposal. A deferred query would be
                // enumerated later, after the context is gone.
                using (var ctx = new model.ralrotro(ConnStrEmo))
                {
                    // The comparison is strict. With Days = 1, only rows dated after exactly 24
                    // hours ago are kept.
                    var logiOd = DateTime.Now.AddDays(-1 * Days);
                    // Orders are looked for from a week further back than the log window, so an
                    // order placed shortly before its status was sent still matches. With Days =
                    // 7, logs after now−7 days are joined to orders after now−14 days.
                    var zamowieniaOd = DateTime.Now.AddDays(-1 * (Days + 7));

                    // The group join keeps every log row even when no order matches. An empty
                    // group leaves NumerERP and NumerZamowienia null, and the row still shows. The
                    // (int?) cast is there so both sides of the join have the same type. When
                    // several orders match, only the first is shown.
                    lOrders = ((from log in ctx.wyslane
                                where (log.log_Sklep == IdUstawienia)
                                where log.log_Data > logiOd
                                join zam in ctx.zamowienia.Where(r => r.lz_Sklep == IdUstawienia && r.lz_Data > zamowieniaOd)
                                    on (int?)log.log_Dokument equals zam.lz_Zamowienie into g
                                select new Orders
                                {
                                    log_Id = log.log_Id,
                                    log_Typ = log.log_Typ,
                                    log_Dokument = log.log_Dokument,
                                    log_Data = log.log_Data,
                                    NumerERP = g.FirstOrDefault().lz_NumerERP,
                                    NumerZamowienia = g.FirstOrDefault().lz_NumerSklepu
                                }).OrderByDescending(r => r.log_Data)
                              ).ToList();
                }
            }
            catch (Exception ex)
            {
                // On failure lOrders keeps its previous contents, so the grid shows the last good
                // result. The error is logged only when evLog has been set.
                if (evLog != null)
                    evLog.WriteEntry("Pobieranie wysłanych zleceń: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }

        /// <summary>
        /// This runs on the UI thread, so binding to the controls is allowed here and not in
        /// DoWork.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The combo column turns the numeric log_Typ into a status name taken from
            // StateHelper.
            GridViewComboBoxColumn itemColumn = this.dgProdukty.Columns["log_Typ"] as GridViewComboBoxColumn;
            // DisplayMember and ValueMember must name properties on the items GetStatusType
            // returns. A log_Typ with no matching Statusd value shows no status text. The source
            // is reassigned on every completed load.
            itemColumn.DataSource = StateHelper.GetStatusType();
            itemColumn.DisplayMember = "Statust";
            itemColumn.ValueMember = "Statusd";
            // DoWork builds a new list each time, so assigning it here makes the grid rebind
            // rather than keep the old rows.
            dgProdukty.DataSource = lOrders;
            // DoWork catches its own exceptions, so this handler still runs after a failed query
            // and the spinner still stops.
            this.radWaitingBar1.StopWaiting();
            // The filter list is bound only after the first load finishes, so its initial
            // selection does not start a second load while the first is running.
            if (cbFiltr.DataSource == null)
            {
                cbFiltr.DataSource = lFilters;
                cbFiltr.DisplayMember = "Name";
                cbFiltr.ValueMember = "Id";
            }
        }

        private void dgProdukty_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// SelectedValue is the Id of the chosen lFilters entry, which is a day count. For example,
        /// choosing Id 14 gives Days = 14. Logs are then taken from the last 14 days and orders
        /// from the last 21. A value that does not parse as an integer leaves Days and the grid
        /// unchanged.
        /// </summary>
        private void cbFiltr_SelectedValueChanged(object sender, EventArgs e)
        {
            int d = 0;
            if (cbFiltr.SelectedValue != null)
            {
                // RunWorkerAsync throws if the worker is still running. A selection made during a
                // load is therefore dropped, and Days keeps its old value.
                if (int.TryParse(cbFiltr.SelectedValue.ToString(), out d) && !bwLoad.IsBusy)
                {
                    Days = d;
                    this.radWaitingBar1.StartWaiting();
                    bwLoad.RunWorkerAsync();
                }
            }
        }

        #region interna klasa Orders
        /// <summary>
        /// One grid row. Property names must match the grid columns' FieldName values, or the cells
        /// stay empty.
        /// </summary>
        public class Orders
        {
            /// <summary>
            /// These backing fields only hold values copied from the query. The grid reads them
            /// through the public properties below.
            /// </summary>
            private int m_log_Id;
            private int? m_log_Typ;
            private int? m_log_Dokument;
            private DateTime? m_log_Data;
            private string m_NumerERP;
            private string m_NumerZamowienia;

            public int log_Id { get => m_log_Id; set => m_log_Id = value; }
            /// <summary>
            /// The grid's Status column compares this value with the combo column's ValueMember to
            /// choose the text it shows. Null shows no status.
            /// </summary>
            public int? log_Typ { get => m_log_Typ; set => m_log_Typ = value; }
            /// <summary>
            /// This is filled from log_Dokument, the field the join compares with the order's
            /// lz_Zamowienie.
            /// </summary>
            public int? log_Dokument { get => m_log_Dokument; set => m_log_Dokument = value; }
            public DateTime? log_Data { get => m_log_Data; set => m_log_Data = value; }
            /// <summary>
            /// Null when no order in the widened window matched the log row.
            /// </summary>
            public string NumerERP { get => m_NumerERP; set => m_NumerERP = value; }
            public string NumerZamowienia { get => m_NumerZamowienia; set => m_NumerZamowienia = value; }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Only components held in the components container are disposed here. The base call
        /// disposes the form and the controls it contains.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column FieldName values here are what tie the grid to the Orders properties. This method
        /// also wires every event handler the form uses: Load, the filter's SelectedValueChanged,
        /// and the worker's DoWork and RunWorkerCompleted. Renaming a handler or an Orders property
        /// means changing it here as well.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewDataColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewDataColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDataColumn3 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewDataColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewDataColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition gridViewTableDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fSendStatus));
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.rDLmain = new Telerik.WinControls.UI.RadDataLayout();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.lbFiltr = new Telerik.WinControls.UI.RadLabel();
            this.dgProdukty = new Telerik.WinControls.UI.RadGridView();
            this.cbFiltr = new Telerik.WinControls.UI.RadDropDownList();
            this.layoutControlItem3 = new Telerik.WinControls.UI.LayoutControlItem();
            this.layoutControlItem4 = new Telerik.WinControls.UI.LayoutControlItem();
            this.layoutControlItem5 = new Telerik.WinControls.UI.LayoutControlItem();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.layoutControlItem1 = new Telerik.WinControls.UI.LayoutControlItem();
            this.layoutControlItem2 = new Telerik.WinControls.UI.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.rDLmain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rDLmain.LayoutControl)).BeginInit();
            this.rDLmain.LayoutControl.SuspendLayout();
            this.rDLmain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFiltr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rDLmain
            // 
            this.rDLmain.Controls.Add(this.radPanel1);
            this.rDLmain.Controls.Add(this.radWaitingBar1);
            this.rDLmain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rDLmain.LayoutControl.Controls.Add(this.lbFiltr);
            this.rDLmain.LayoutControl.Controls.Add(this.dgProdukty);
            this.rDLmain.LayoutControl.Controls.Add(this.cbFiltr);
            this.rDLmain.LayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rDLmain.LayoutControl.DrawBorder = false;
            this.rDLmain.LayoutControl.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.rDLmain.LayoutControl.Location = new System.Drawing.Point(0, 0);
            this.rDLmain.LayoutControl.Margin = new System.Windows.Forms.Padding(4);
            this.rDLmain.LayoutControl.Name = "rDLmain.LayoutControl";
            this.rDLmain.LayoutControl.Size = new System.Drawing.Size(1328, 616);
            this.rDLmain.LayoutControl.TabIndex = 0;
            this.rDLmain.Location = new System.Drawing.Point(0, 0);
            this.rDLmain.Margin = new System.Windows.Forms.Padding(4);
            this.rDLmain.Name = "rDLmain";
            this.rDLmain.Size = new System.Drawing.Size(1330, 618);
            this.rDLmain.TabIndex = 0;
            // 
            // radPanel1
            // 
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(1328, 616);
            this.radPanel1.TabIndex = 3;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(730, 305);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(5);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(138, 138);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(78, 22);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // lbFiltr
            // 
            this.lbFiltr.Location = new System.Drawing.Point(3, 7);
            this.lbFiltr.Margin = new System.Windows.Forms.Padding(4);
            this.lbFiltr.Name = "lbFiltr";
            this.lbFiltr.Size = new System.Drawing.Size(94, 18);
            this.lbFiltr.TabIndex = 4;
            this.lbFiltr.Text = "Pokaż dane z:";
            this.lbFiltr.ThemeName = "Windows11";
            // 
            // dgProdukty
            // 
            this.dgProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgProdukty.EnableGestures = false;
            this.dgProdukty.Location = new System.Drawing.Point(3, 36);
            this.dgProdukty.Margin = new System.Windows.Forms.Padding(8);
            this.dgProdukty.MasterTemplate.AllowAddNewRow = false;
            this.dgProdukty.MasterTemplate.AllowCellContextMenu = false;
            this.dgProdukty.MasterTemplate.AllowColumnChooser = false;
            this.dgProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgProdukty.MasterTemplate.AllowDragToGroup = false;
            this.dgProdukty.MasterTemplate.AllowEditRow = false;
            this.dgProdukty.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgProdukty.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewDataColumn1.DataType = typeof(int);
            gridViewDataColumn1.FieldName = "log_Id";
            gridViewDataColumn1.HeaderText = "Nr wiersza";
            gridViewDataColumn1.Name = "log_Id";
            gridViewDataColumn1.ReadOnly = true;
            gridViewDataColumn1.Width = 244;
            gridViewDataColumn2.AllowResize = false;
            gridViewDataColumn2.DataType = typeof(int);
            gridViewDataColumn2.FieldName = "log_Dokument";
            gridViewDataColumn2.HeaderText = "Nr dokumentu ERP";
            gridViewDataColumn2.Name = "log_Dokument";
            gridViewDataColumn2.ReadOnly = true;
            gridViewDataColumn2.Width = 188;
            gridViewDataColumn3.FieldName = "log_Data";
            gridViewDataColumn3.HeaderText = "Data wysłania";
            gridViewDataColumn3.Name = "log_Data";
            gridViewDataColumn3.ReadOnly = true;
            gridViewDataColumn3.Width = 188;
            gridViewComboBoxColumn1.DataType = typeof(int);
            gridViewComboBoxColumn1.FieldName = "log_Typ";
            gridViewComboBoxColumn1.HeaderText = "Status";
            gridViewComboBoxColumn1.Name = "log_Typ";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 188;
            gridViewDataColumn4.FieldName = "NumerERP";
            gridViewDataColumn4.HeaderText = "Nr dokumentu ERP";
            gridViewDataColumn4.Name = "NumerERP";
            gridViewDataColumn4.ReadOnly = true;
            gridViewDataColumn4.Width = 176;
            gridViewDataColumn5.FieldName = "NumerZamowienia";
            gridViewDataColumn5.HeaderText = "Nr zamówienia";
            gridViewDataColumn5.Name = "NumerZamowienia";
            gridViewDataColumn5.Width = 322;
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDataColumn1);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDataColumn2);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDataColumn3);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewComboBoxColumn1);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDataColumn4);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDataColumn5);
            this.dgProdukty.MasterTemplate.EnableFiltering = true;
            this.dgProdukty.MasterTemplate.EnableGrouping = false;
            this.dgProdukty.MasterTemplate.ViewDefinition = gridViewTableDefinition1;
            this.dgProdukty.Name = "dgProdukty";
            this.dgProdukty.ReadOnly = true;
            this.dgProdukty.Size = new System.Drawing.Size(1322, 577);
            this.dgProdukty.TabIndex = 2;
            this.dgProdukty.ThemeName = "Windows11";
            this.dgProdukty.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dgProdukty_RowsChanged);
            this.cbFiltr.DropDownHeight = 133;
            this.cbFiltr.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbFiltr.ItemHeight = 23;
            this.cbFiltr.Location = new System.Drawing.Point(666, 6);
            this.cbFiltr.Margin = new System.Windows.Forms.Padding(4);
            this.cbFiltr.Name = "cbFiltr";
            this.cbFiltr.Size = new System.Drawing.Size(659, 20);
            this.cbFiltr.TabIndex = 5;
            this.cbFiltr.ThemeName = "Windows11";
            this.cbFiltr.SelectedValueChanged += new System.EventHandler(this.cbFiltr_SelectedValueChanged);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AssociatedControl = this.dgProdukty;
            this.layoutControlItem3.Bounds = new System.Drawing.Rectangle(0, 33, 1328, 583);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Text = "";
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.AssociatedControl = this.lbFiltr;
            this.layoutControlItem4.Bounds = new System.Drawing.Rectangle(0, 0, 663, 33);
            this.layoutControlItem4.ControlVerticalAlignment = Telerik.WinControls.UI.RadVerticalAlignment.Top;
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Text = "Pokaż dane z:";
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.AssociatedControl = this.cbFiltr;
            this.layoutControlItem5.Bounds = new System.Drawing.Rectangle(663, 0, 665, 33);
            this.layoutControlItem5.ControlVerticalAlignment = Telerik.WinControls.UI.RadVerticalAlignment.Top;
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Text = "";
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.AssociatedControl = this.dgProdukty;
            this.layoutControlItem1.Bounds = new System.Drawing.Rectangle(0, 33, 1029, 477);
            this.layoutControlItem1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Text = "";
            this.layoutControlItem1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.layoutControlItem1.UseCompatibleTextRendering = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.AssociatedControl = this.dgProdukty;
            this.layoutControlItem2.Bounds = new System.Drawing.Rectangle(0, 0, 1029, 510);
            this.layoutControlItem2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Text = "";
            this.layoutControlItem2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.layoutControlItem2.UseCompatibleTextRendering = false;
            // 
            // fSendStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1330, 618);
            this.Controls.Add(this.rDLmain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fSendStatus";
            this.Text = "Wysłane zlecenia";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.fSendStatus_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rDLmain.LayoutControl)).EndInit();
            this.rDLmain.LayoutControl.ResumeLayout(false);
            this.rDLmain.LayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rDLmain)).EndInit();
            this.rDLmain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFiltr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
