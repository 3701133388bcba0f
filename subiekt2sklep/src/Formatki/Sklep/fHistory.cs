/*
 * Shows the log history of one shop order in a two-level Telerik grid, with each log entry above a
 * child row that holds its message. Loading always goes through the bwLoad worker: DoWork queries
 * the database into lHistories and lDetails off the UI thread, and RunWorkerCompleted rebuilds the
 * grid from those fields on the UI thread. The form load, F5 and a successful requeue are the
 * three places that start this load. A requeue leaves a restart note in logInsert, and the next
 * DoWork writes that note before it reads the lists.
 */
using bralaVik.Helpers;
using emoToolKit;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Transactions;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    /// <summary>
    /// Shows every log entry for one order (OrderID) in one shop configuration (IdUstawienia), with
    /// message details as child rows. Set the public properties before the form loads, because the
    /// first load reads them.
    /// </summary>
    public class fHistory : RadForm
    {
        /// <summary>
        /// Replaced by DoWork after each successful query and read by RunWorkerCompleted. The
        /// worker and the UI thread share this field without locking, and only the order of the two
        /// worker events keeps them apart.
        /// </summary>
        List<Orders> lHistories = null;
        List<Details> lDetails = null;
        /// <summary>
        /// Passed to a new ralrotro on every load, so no database object lives between loads.
        /// </summary>
        string ConnStrEmo;

        /// <summary>
        /// While this is false, AddRecord refuses to queue anything. It starts as false, so the
        /// caller must set it to allow requeueing.
        /// </summary>
        public bool IsCheckFileBWS { get; set; } = false;

        /// <summary>
        /// Filters both the log table and the order table, and is passed to Form1.SetQueue when an
        /// order is queued.
        /// </summary>
        public int IdUstawienia { get; set; } = 0;

        /// <summary>
        /// Optional. When it is null, load errors are swallowed without a trace.
        /// </summary>
        public EventLogHelper evLog { get; set; } = null;

        /// <summary>
        /// The document filter for both queries. It is also passed as text with each error written
        /// to evLog.
        /// </summary>
        public int OrderID { get; set; } = 0;

        public fHistory(string connStrEmo)
        {
            // The lists start empty and not null. If the first load fails, the grid is still bound
            // to empty lists.
            lHistories = new List<Orders>();
            lDetails = new List<Details>();
            InitializeComponent();
            ConnStrEmo = connStrEmo;
        }

        /// <summary>
        /// The wait bar covers panelMain until RunWorkerCompleted stops it.
        /// </summary>
        private void fHistory_Load(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// One master grid row. Its property names match the FieldName values of the designer
        /// columns. log_Id has no designer column, but it is the parent key of the relation and is
        /// read through DataBoundItem when queueing.
        /// </summary>
        public class Orders
        {
            public int log_Id { get; set; }
            public int? log_Typ { get; set; }
            public int OrderId { get; set; }
            public DateTime? log_Data { get; set; }
            public DateTime? log_ExecutionDate { get; set; }
            public bool? log_IsScheduled { get; set; }
            public string NumerERP { get; set; }
            public string ShopOrder { get; set; }
        }

        /// <summary>
        /// One child grid row. Id holds the log_Id of its parent entry.
        /// </summary>
        public class Details
        {
            public string Msg { get; set; }
            public string JSONAction { get; set; }
            public int Id { get; set; }
        }

        /// <summary>
        /// Restart note waiting to be written. The next background load inserts it into the
        /// database and then clears it.
        /// </summary>
        wyslane logInsert = null;

        /// <summary>
        /// Runs on a worker thread, so it touches only fields and never the controls. All of its
        /// results reach the UI through the two list fields.
        /// </summary>
        private void bwLoad_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // The note is written before the lists are read, so that the refreshed grid
                    // already shows the new entry.
                    if (logInsert != null)
                    {
                        // If no matching row is found, the note is not cleared. The next load, for
                        // example on F5, tries again.
                        wyslane wyslane = db.wyslane.Where(w => w.log_Id == logInsert.log_Id).FirstOrDefault();
                        if (wyslane != null)
                        {
                            // The new entry takes its document, type and shop from the existing
                            // row. It starts unscheduled, with no execution date and an empty JSON
                            // value. Only its date and message come from the pending note.
                            wyslane newItem = new wyslane() { log_Data = logInsert.log_Data, log_IsScheduled = false, log_ExecutionDate = null, log_Dokument = wyslane.log_Dokument, log_JSON = string.Empty, log_Msg = logInsert.log_Msg, log_Typ = wyslane.log_Typ, log_Sklep = wyslane.log_Sklep };
                            db.SingleInsert(newItem);
                            // Cleared only after the insert has run. If SingleInsert throws, the
                            // catch below runs and the note stays pending.
                            logInsert = null;
                        }
                    }
                    // GroupJoin with FirstOrDefault works as a left join. A log entry with no
                    // matching order row is still listed, but its ERP and shop numbers are empty.
                    // The newest entries come first.
                    lHistories = db.wyslane.Where(w => w.log_Sklep == IdUstawienia && w.log_Dokument == OrderID)
                        .GroupJoin(db.zamowienia.Where(w => w.lz_Sklep == IdUstawienia && w.lz_Zamowienie == OrderID),
                            d => (int?)d.log_Dokument,
                            z => z.lz_Zamowienie,
                            (d, z) =>
                                new {
                                    log = d,
                                    zam = z.FirstOrDefault()
                                })
                        .Select(s => new Orders
                        {
                            log_Id = s.log.log_Id,
                            log_Typ = s.log.log_Typ,
                            OrderId = s.log.log_Dokument,
                            log_Data = s.log.log_Data,
                            log_ExecutionDate = s.log.log_ExecutionDate,
                            log_IsScheduled = s.log.log_IsScheduled,
                            NumerERP = s.zam.lz_NumerERP,
                            ShopOrder = s.zam.lz_NumerSklepu
                        }).OrderByDescending(o => o.log_Data).ToList();

                    // Uses the same filter as the history list but keeps only the message and JSON
                    // for each log id. These rows feed the child template. Their order does not
                    // matter, because the grid relation places them.
                    lDetails = db.wyslane.Where(w => w.log_Sklep == IdUstawienia && w.log_Dokument == OrderID)
                        .GroupJoin(db.zamowienia.Where(w => w.lz_Sklep == IdUstawienia && w.lz_Zamowienie == OrderID),
                            d => (int?)d.log_Dokument,
                            z => z.lz_Zamowienie,
                            (d, z) => new { log = d, zam = z.FirstOrDefault() })
                        .Select(s => new Details
                        {
                            Id = s.log.log_Id,
                            Msg = s.log.log_Msg,
                            JSONAction = s.log.log_JSON
                        }
                        ).ToList();
                }
            }
            catch (Exception ex)
            {
                // On failure both lists keep their previous contents, and the grid shows those
                // contents again. Nothing is logged when evLog is null.
                evLog?.WriteEntry("Wystąpił błąd podczas odczytywania danych.\n" + ex.Message, OrderID.ToString(), bralaVik.Helpers.New.EventType.Error);
            }
        }

        /// <summary>
        /// Runs after every DoWork, whether or not it succeeded, because DoWork catches its own
        /// exceptions and never passes them on. The status lookup, the bindings, the child template
        /// and the relation are all built again from scratch each time.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted runs on the UI thread, so the grid is rebound here and not in
            // DoWork. The combo column turns the numeric log_Typ into a status name.
            GridViewComboBoxColumn colStatus = dgHistories.Columns["log_Typ"] as GridViewComboBoxColumn;
            // The status items are matched to log_Typ by their Id and shown by their Name.
            colStatus.DataSource = emoToolKit.typlogow.StateHelper.GetStatusType();
            colStatus.DisplayMember = "Name";
            colStatus.ValueMember = "Id";

            // DoWork assigns a new list on each successful load, so binding here picks up the new
            // data and not a list changed in place.
            dgHistories.DataSource = lHistories;
            dgHistories.AutoGenerateHierarchy = true;
            dgHistories.ReadOnly=true;
            // A new child template is created on every load. The old one is removed further down,
            // before this one is added.
            GridViewTemplate childTemplate = new GridViewTemplate();
            childTemplate.DataSource = lDetails;
            // Only the id and the message are shown in the child rows. The JSON column stays
            // hidden.
            foreach (GridViewDataColumn item in childTemplate.Columns)
            {
                if (item.Name == "Id")
                {
                    item.HeaderText = "Lp";
                }
                else if (item.Name == "Msg")
                {
                    item.HeaderText = "Szczegóły";
                }
                else
                    item.IsVisible = false;
            }
            childTemplate.ReadOnly = true;
            childTemplate.AllowAddNewRow = false;
            childTemplate.AllowDeleteRow = false;
            childTemplate.AllowEditRow = false;
            childTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            GridViewRelation relation = new GridViewRelation(dgHistories.MasterTemplate, childTemplate);
            // The child rows under a master row are those whose Id equals that row's log_Id. Both
            // lists are built from the same filtered log rows, one item for each row, so each
            // entry gets the message from its own row.
            relation.ParentColumnNames.Add("log_Id");
            relation.ChildColumnNames.Add("Id");
            // Relations and templates are cleared first. Without this, each reload (F5 or after
            // queueing) would add another child level.
            this.dgHistories.Relations.Clear();
            dgHistories.MasterTemplate.Templates.Clear();
            this.dgHistories.Relations.Add(relation);
            dgHistories.MasterTemplate.Templates.Add(childTemplate);
            dgHistories.MasterTemplate.Refresh();
            // The waiting bar stops only here, so it also stops after a failed load.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Only the expanded child row is resized. Other rows keep their height.
        /// </summary>
        private void dgHistories_ChildViewExpanded(object sender, ChildViewExpandedEventArgs e)
        {
            // Gives message text in the child view a fixed height of 200 pixels.
            e.ChildRow.Height = 200;
        }

        /// <summary>
        /// The queue name is fixed here. AddRecord takes it as a parameter.
        /// </summary>
        private void dodajDoKolejkiProcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("Emo2Shop_Ordered");
        }

        /// <summary>
        /// Queues the selected order again and then reloads the history. Each refusal reason is
        /// shown to the user, and nothing is queued in those cases.
        /// </summary>
        private void AddRecord(string queueName)
        {
            try
            {
                // Only the first selected row is used, even when several rows are selected.
                var row = dgHistories.SelectedRows.FirstOrDefault();
                if (row != null)
                {
                    // Queueing is refused while the web service check has not passed. Otherwise
                    // the document might not be processed again.
                    if (IsCheckFileBWS)
                    {
                        // A null document cell gives order id 0.
                        int orderId = (row.Cells["log_Dokument"].Value != null ? (int)row.Cells["log_Dokument"].Value : 0);
                        // Only rows whose AllowSchedule cell is true may be queued. A null value
                        // counts as false.
                        if (row.Cells["AllowSchedule"].Value != null && (bool)row.Cells["AllowSchedule"].Value)
                        {
                            // The note and the reload happen only when SetQueue returns true. When
                            // it returns false, the user sees an error and the grid is left as it
                            // is.
                            if (Form1.SetQueue(queueName, orderId.ToString(), IdUstawienia, "EMO2SYSTEM"))
                            {
                                MessageBox.Show(this, "Dokument dodany do kolejki procesów!", "Kolejka", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                // The note is stored here but written by the reload below, in the
                                // DoWork of bwLoad.
                                logInsert = new wyslane() { log_Id = ((Orders)row.DataBoundItem).log_Id, log_Data = DateTime.Now, log_Typ = (int)row.Cells["log_Typ"].Value, log_ShopStatus = null, log_Status = string.Empty, log_Msg = "Wznowienie procesu. Restart serwisu" };

                                radWaitingBar1.AssociatedControl = panelMain;
                                radWaitingBar1.StartWaiting();
                                bwLoad.RunWorkerAsync();
                            }
                            else
                            {
                                MessageBox.Show(this, "Wystąpił błąd podczas dodawania dokumentu do kolejki procesów", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                            MessageBox.Show(this, "Nie można dodać do kolejki procesów bez potwierdzenia zamówienia.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show(this, "Usługa internetowa nie została zweryfikowana.\nIstnieje ryzyko, że dokument może nie zostać ponownie obsłużony.\nPoproś Administratora o weryfikację Wordpressa.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    MessageBox.Show(this, "Nie wybrano rekordu, który ma być przetworzony!", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading cells, from casting or from SetQueue ends here as a
                // message box. Nothing is written to evLog.
                MessageBox.Show(this, "Wystąpił błąd.\n" + ex.Message, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The handler is attached to the grid, so F5 reloads only while the grid has focus.
        /// </summary>
        private void dgHistories_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // Ignored while a load is running, because RunWorkerAsync throws when the worker
                // is busy.
                if (!bwLoad.IsBusy)
                {
                    radWaitingBar1.AssociatedControl = panelMain;
                    radWaitingBar1.StartWaiting();
                    bwLoad.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Holds cmsMain, because it was created with this container. Dispose releases it through
        /// components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.UI.RadGridView dgHistories;
        private System.Windows.Forms.Panel panelMain;
        /// <summary>
        /// It is added to the form's Controls before panelMain, so it is drawn on top of the grid
        /// while it waits.
        /// </summary>
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiProcesToolStripMenuItem;

        /// <summary>
        /// Standard designer dispose. Controls in the form's Controls collection are released by
        /// base.Dispose.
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
        /// Designer setup. The column Names differ from the bound fields in two cases: log_Dokument
        /// shows OrderId, and AllowSchedule shows log_IsScheduled. AddRecord reads cells by these
        /// Names, so renaming either column breaks queueing. Paging shows 500 log entries on each
        /// page.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fHistory));
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.dgHistories = new Telerik.WinControls.UI.RadGridView();
            this.panelMain = new System.Windows.Forms.Panel();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dodajDoKolejkiProcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistories.MasterTemplate)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.cmsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // dgHistories
            // 
            this.dgHistories.AutoGenerateHierarchy = true;
            this.dgHistories.AutoScroll = true;
            this.dgHistories.ContextMenuStrip = this.cmsMain;
            this.dgHistories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgHistories.EnableGestures = false;
            this.dgHistories.EnableHotTracking = false;
            this.dgHistories.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.dgHistories.Location = new System.Drawing.Point(0, 0);
            this.dgHistories.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgHistories.MasterTemplate.AllowAddNewRow = false;
            this.dgHistories.MasterTemplate.AllowCellContextMenu = false;
            this.dgHistories.MasterTemplate.AllowColumnChooser = false;
            this.dgHistories.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgHistories.MasterTemplate.AllowDeleteRow = false;
            this.dgHistories.MasterTemplate.AllowDragToGroup = false;
            this.dgHistories.MasterTemplate.AllowEditRow = false;
            this.dgHistories.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgHistories.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewDecimalColumn1.DataType = typeof(int);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.FieldName = "OrderId";
            gridViewDecimalColumn1.HeaderText = "Dokument";
            gridViewDecimalColumn1.IsPinned = true;
            gridViewDecimalColumn1.Name = "log_Dokument";
            gridViewDecimalColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 154;
            gridViewTextBoxColumn1.FieldName = "NumerERP";
            gridViewTextBoxColumn1.HeaderText = "Numer ERP";
            gridViewTextBoxColumn1.Name = "NumerERP";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 148;
            gridViewTextBoxColumn2.FieldName = "ShopOrder";
            gridViewTextBoxColumn2.HeaderText = "Numer w sklepie";
            gridViewTextBoxColumn2.Name = "ShopOrder";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 148;
            gridViewComboBoxColumn1.FieldName = "log_Typ";
            gridViewComboBoxColumn1.HeaderText = "Status";
            gridViewComboBoxColumn1.Name = "log_Typ";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 398;
            gridViewDateTimeColumn1.FieldName = "log_Data";
            gridViewDateTimeColumn1.FormatString = "{0:yyyy-MM-dd HH:mm:ss}";
            gridViewDateTimeColumn1.HeaderText = "Data";
            gridViewDateTimeColumn1.Name = "log_Data";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 142;
            gridViewCheckBoxColumn1.FieldName = "log_IsScheduled";
            gridViewCheckBoxColumn1.HeaderText = "Harmonogram";
            gridViewCheckBoxColumn1.Name = "AllowSchedule";
            gridViewCheckBoxColumn1.ReadOnly = true;
            gridViewCheckBoxColumn1.Width = 142;
            gridViewDateTimeColumn2.FieldName = "log_ExecutionDate";
            gridViewDateTimeColumn2.FormatString = "{0:yyyy-MM-dd HH:mm:ss}";
            gridViewDateTimeColumn2.HeaderText = "Data wykonania";
            gridViewDateTimeColumn2.Name = "log_ExecutionDate";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 143;
            this.dgHistories.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDecimalColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewComboBoxColumn1,
            gridViewDateTimeColumn1,
            gridViewCheckBoxColumn1,
            gridViewDateTimeColumn2});
            this.dgHistories.MasterTemplate.EnableFiltering = true;
            this.dgHistories.MasterTemplate.EnableGrouping = false;
            this.dgHistories.MasterTemplate.EnablePaging = true;
            this.dgHistories.MasterTemplate.PageSize = 500;
            this.dgHistories.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgHistories.Name = "dgHistories";
            this.dgHistories.Size = new System.Drawing.Size(1290, 425);
            this.dgHistories.TabIndex = 5;
            this.dgHistories.ThemeName = "Windows11";
            this.dgHistories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgHistories_KeyDown);
            // 
            // panelMain
            // 
            this.panelMain.AutoScroll = true;
            this.panelMain.AutoSize = true;
            this.panelMain.Controls.Add(this.dgHistories);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1290, 425);
            this.panelMain.TabIndex = 6;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(464, 139);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(5);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(138, 138);
            this.radWaitingBar1.TabIndex = 7;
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
            // cmsMain
            // 
            this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dodajDoKolejkiProcesToolStripMenuItem});
            this.cmsMain.Name = "cmsMain";
            this.cmsMain.Size = new System.Drawing.Size(200, 26);
            // 
            // dodajDoKolejkiProcesToolStripMenuItem
            // 
            this.dodajDoKolejkiProcesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiProcesToolStripMenuItem.Image")));
            this.dodajDoKolejkiProcesToolStripMenuItem.Name = "dodajDoKolejkiProcesToolStripMenuItem";
            this.dodajDoKolejkiProcesToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.dodajDoKolejkiProcesToolStripMenuItem.Text = "Dodaj do kolejki procesów";
            this.dodajDoKolejkiProcesToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiProcesToolStripMenuItem_Click);
            // 
            // fHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1290, 425);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.panelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fHistory";
            this.Text = "Historia zamówienia";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.fHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgHistories.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistories)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.cmsMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
