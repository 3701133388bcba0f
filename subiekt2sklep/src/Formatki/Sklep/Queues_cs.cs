/*
 * Shows the queue rows for one setting id in a Telerik grid and, on each load, marks open queue
 * entries as ended when a matching order or document from the last 14 days exists. The Load
 * handler and the F5/F8 keys start a BackgroundWorker. Its DoWork reads and updates the database
 * through a fresh context and leaves its results in the shared fields lQueues and errMsg.
 * RunWorkerCompleted then binds those results to the grid or shows the error on the UI thread. F8
 * raises a flag so the next run first bulk-deletes every queue row of the setting, and removing a
 * grid row deletes its database row.
 */
using bralaVik.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki.Sklep
{
    public class Queues_cs : RadForm
    {
        /// <summary>
        /// Filter key used three ways in DoWork: queue Setting, order lz_Sklep and document
        /// doc_SklepId; stays 0 unless the caller sets it.
        /// </summary>
        private int _IdUstawienia = 0;
        public int IdUstawienia { get => _IdUstawienia; set => _IdUstawienia = value; }

        /// <summary>
        /// Set by the F8 handler, then read and cleared by DoWork on the worker thread, so it
        /// affects only one run.
        /// </summary>
        bool _IsDelete = false;
        private bool IsDelete { get => _IsDelete; set => _IsDelete = value; }
        /// <summary>
        /// Defaults to true; together with an empty queue list it turns a successful run into the
        /// demo message.
        /// </summary>
        bool _IsDemo = true;
        public bool IsDemo { get => _IsDemo; set => _IsDemo = value; }

        /// <summary>
        /// Empty means the run succeeded. DoWork writes it and RunWorkerCompleted reads it to
        /// choose between binding the grid and showing a message box.
        /// </summary>
        private string errMsg = string.Empty;
        /// <summary>
        /// Filled on the worker thread and bound to the grid only after the worker completes.
        /// </summary>
        private List<model.queue> lQueues = new List<model.queue>();
        /// <summary>
        /// Id/Name pairs for the DocType combo column. DoWork treats code 1 as orders and every
        /// other code as documents.
        /// </summary>
        private List<DocType> lDocTypes = new List<DocType>
        {
            new DocType { Id = 1, Name = "Zamówienie"},
            new DocType { Id = 2, Name = "Rachunek"},
            new DocType { Id = 3, Name = "Faktura"},
            new DocType { Id = 4, Name = "Paragon"}
        };


        public EventLogHelper evLog { get => _evLog; set => _evLog = value; }
        private EventLogHelper _evLog;

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private RadGridView dGVQueue;
        private BackgroundWorker bWload;
        private RadWaitingBar radWaitingBar1;
        private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;

        public Queues_cs()
        {
            InitializeComponent();
        }

        private void Queues_cs_Load(object sender, EventArgs e)
        {
            // Ties the spinner to the grid so it shows over the grid while the first load runs.
            radWaitingBar1.AssociatedControl = dGVQueue;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls; all output goes to lQueues and
        /// errMsg.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            errMsg = string.Empty;
            // Every run waits 1.5 seconds before it opens the database.
            System.Threading.Thread.Sleep(1500);
            try
            {
                using (model.ralrotro ctx = new model.ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 0)))
                {
                    // A timeout of 0 lets the bulk operations and joins run with no time limit.
                    ctx.Database.CommandTimeout = 0;
                    lQueues = ctx.Queues.Where(x => x.Setting == this.IdUstawienia).ToList();
                    if (IsDelete)
                    {
                        // Deletes all fetched rows in batches of 300. It then clears the flag and
                        // empties lQueues, so the grid binds an empty list and, in demo mode, the
                        // demo message appears.
                        ctx.BulkDelete(lQueues, options => options.BatchSize = 300);
                        IsDelete = false;
                        lQueues = new List<model.queue>();
                    }

                    // Cutoff for both joins. Run at 10:00 on 20 March, only orders and documents
                    // dated after 10:00 on 6 March match.
                    DateTime rDate = DateTime.Now.AddDays(-14);

                    // Open order entries: Ended is false or null, so entries never marked count as
                    // open too.
                    var Queue_List = ctx.Queues.Where(x => x.Setting == this.IdUstawienia && (x.DocType == 1) && ((x.Ended == false) || (x.Ended == null)));

                    var Zam =
                        from sc in ctx.zamowienia
                        where sc.lz_Sklep == this.IdUstawienia && sc.lz_Data > rDate
                        select sc;

                    // Matches queue OrderID, widened to long?, against the order's shop id and
                    // materializes queue–order pairs.
                    var Q_Zam = (
                        from q in Queue_List
                        join sc in Zam on (long?)q.OrderID equals sc.lz_IdSklepu
                        select new { queue = q, order = sc }).ToList();

                    // Entries of every other type are matched against documents by dok_ShopOrderID
                    // under the same cutoff.
                    var Queue_Doc = ctx.Queues.Where(x => x.Setting == this.IdUstawienia && (x.DocType != 1) && ((x.Ended == false) || (x.Ended == null)));
                    var doc = (from d in ctx.Documents
                               where d.doc_SklepId == this.IdUstawienia && d.dok_Date > rDate
                               select d);
                    var Q_Doc = (
                        from q in Queue_Doc
                        join d in doc on (long?)q.OrderID equals d.dok_ShopOrderID
                        select new { queue = q, order = d }).ToList();

                    // Each matched entry gets Ended = true and the current time, and both lists
                    // are saved in one bulk update each.
                    if (Q_Zam.Count > 0)
                    {
                        List<model.queue> lq = new List<model.queue>();
                        foreach (var item in Q_Zam)
                        {
                            item.queue.Ended = true;
                            item.queue.EndedDate = DateTime.Now;
                            lq.Add(item.queue);
                        }

                        ctx.BulkUpdate(lq);
                    }

                    if (Q_Doc.Count > 0)
                    {
                        List<model.queue> l = new List<model.queue>();
                        foreach (var item in Q_Doc)
                        {
                            item.queue.Ended = true;
                            item.queue.EndedDate = DateTime.Now;
                            l.Add(item.queue);
                        }
                        ctx.BulkUpdate(l);
                    }

                    // When no queue rows are left in demo mode, the run reports this text instead
                    // of binding the grid.
                    if (lQueues.Count == 0 && IsDemo)
                    {
                        errMsg = "Wersja DEMO! Kolejka działa poprawnie ale nie wykonuje sie ze względu na wersje programu.";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure becomes errMsg; it is written to the event log only when evLog was
                // supplied.
                errMsg = "Wykonanie kolejki zostało przerwane. Spróbuj ponownie lub skontaktuj się z nami. - " + ex.Message;
                if (evLog != null)
                    evLog.WriteEntry(errMsg, EventLogEntryType.Error);
            }
        }

        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The combo source is assigned before the data source, so DocType codes display as
            // names.
            if (errMsg == string.Empty)
            {
                GridViewComboBoxColumn col = dGVQueue.Columns["DocType"] as GridViewComboBoxColumn;
                col.DataSource = lDocTypes;
                col.DisplayMember = "Name";
                col.ValueMember = "Id";
                dGVQueue.DataSource = lQueues;
            }
            else
            {
                MessageBox.Show(errMsg, "Zdarzenie", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The spinner stops on both paths.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Replaces the grid's default copy: only the current cell's text is placed on the
        /// clipboard, and an empty cell copies nothing.
        /// </summary>
        private void dGVQueue_Copying(object sender, GridViewClipboardEventArgs e)
        {
            e.Cancel = true;
            if (dGVQueue.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, dGVQueue.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }

        private void dGVQueue_KeyDown(object sender, KeyEventArgs e)
        {
            // Both keys are ignored while the worker is busy, because RunWorkerAsync on a busy
            // BackgroundWorker throws.
            if ((e.KeyCode == Keys.F5) && (!bWload.IsBusy))
            {
                this.radWaitingBar1.Text = "Trwa pobieranie danych...";
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
            else if ((e.KeyCode == Keys.F8) && (!bWload.IsBusy))
            {
                this.IsDelete = true;
                this.radWaitingBar1.Text = "Trwa usuwanie danych...";
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }

        }

        /// <summary>
        /// Reacts only when the action is Remove and the first affected item is a data row. A null
        /// Id becomes 0, and the matching queue row is then deleted by id.
        /// </summary>
        private void dGVQueue_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo row)
                    {
                        using (model.ralrotro ctx = new model.ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 0)))
                        {
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                int Id = row.Cells["Id"].Value == null ? 0 : (int)row.Cells["Id"].Value;
                                var uQueue = ctx.Queues.Where(x => x.Id == Id).FirstOrDefault();
                                ctx.SingleDelete(uQueue);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                        evLog.WriteEntry("Queues_cs - dGVQueue_RowsChanged: " + ex.Message, EventLogEntryType.Error);
                }

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds nine grid columns whose FieldName values bind to queue properties, the spinner
        /// and the themes. It also wires the grid, worker and Load event handlers.
        /// </summary>
        private void InitializeComponent()
        {
            GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            GridViewComboBoxColumn gridViewComboBoxColumn1 = new GridViewComboBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
            GridViewDateTimeColumn gridViewDateTimeColumn1 = new GridViewDateTimeColumn();
            GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new GridViewCheckBoxColumn();
            GridViewDateTimeColumn gridViewDateTimeColumn2 = new GridViewDateTimeColumn();
            GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new GridViewCheckBoxColumn();
            GridViewDateTimeColumn gridViewDateTimeColumn3 = new GridViewDateTimeColumn();
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Queues_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dGVQueue = new RadGridView();
            this.bWload = new BackgroundWorker();
            this.radWaitingBar1 = new RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new DotsSpinnerWaitingBarIndicatorElement();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            ((System.ComponentModel.ISupportInitialize)(this.dGVQueue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVQueue.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVQueue
            // 
            this.dGVQueue.Dock = DockStyle.Fill;
            this.dGVQueue.Location = new Point(0, 0);
            this.dGVQueue.Margin = new Padding(4);
            // 
            // 
            // 
            this.dGVQueue.MasterTemplate.AllowAddNewRow = false;
            this.dGVQueue.MasterTemplate.AllowCellContextMenu = false;
            this.dGVQueue.MasterTemplate.AllowColumnChooser = false;
            this.dGVQueue.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVQueue.MasterTemplate.AllowColumnReorder = false;
            this.dGVQueue.MasterTemplate.AllowDragToGroup = false;
            this.dGVQueue.MasterTemplate.AllowEditRow = false;
            this.dGVQueue.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dGVQueue.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.MaxWidth = 80;
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 80;
            gridViewComboBoxColumn1.FieldName = "DocType";
            gridViewComboBoxColumn1.HeaderText = "DocType";
            gridViewComboBoxColumn1.MaxWidth = 150;
            gridViewComboBoxColumn1.MinWidth = 150;
            gridViewComboBoxColumn1.Name = "DocType";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 150;
            gridViewTextBoxColumn2.DataType = typeof(int);
            gridViewTextBoxColumn2.FieldName = "column3";
            gridViewTextBoxColumn2.HeaderText = "column3";
            gridViewTextBoxColumn2.MaxWidth = 150;
            gridViewTextBoxColumn2.MinWidth = 150;
            gridViewTextBoxColumn2.Name = "column3";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 150;
            gridViewTextBoxColumn3.FieldName = "column4";
            gridViewTextBoxColumn3.HeaderText = "column4";
            gridViewTextBoxColumn3.MaxWidth = 125;
            gridViewTextBoxColumn3.MinWidth = 125;
            gridViewTextBoxColumn3.Name = "column4";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 125;
            gridViewDateTimeColumn1.FieldName = "column5";
            gridViewDateTimeColumn1.HeaderText = "column5";
            gridViewDateTimeColumn1.MaxWidth = 125;
            gridViewDateTimeColumn1.MinWidth = 125;
            gridViewDateTimeColumn1.Name = "column5";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 125;
            gridViewCheckBoxColumn1.FieldName = "column6";
            gridViewCheckBoxColumn1.HeaderText = "column6";
            gridViewCheckBoxColumn1.MaxWidth = 125;
            gridViewCheckBoxColumn1.MinWidth = 125;
            gridViewCheckBoxColumn1.Name = "column6";
            gridViewCheckBoxColumn1.ReadOnly = true;
            gridViewCheckBoxColumn1.Width = 125;
            gridViewDateTimeColumn2.FieldName = "column7";
            gridViewDateTimeColumn2.HeaderText = "column7";
            gridViewDateTimeColumn2.MaxWidth = 125;
            gridViewDateTimeColumn2.MinWidth = 125;
            gridViewDateTimeColumn2.Name = "column7";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 125;
            gridViewCheckBoxColumn2.FieldName = "column8";
            gridViewCheckBoxColumn2.HeaderText = "column8";
            gridViewCheckBoxColumn2.MinWidth = 80;
            gridViewCheckBoxColumn2.Name = "column8";
            gridViewCheckBoxColumn2.Width = 83;
            gridViewDateTimeColumn3.FieldName = "column9";
            gridViewDateTimeColumn3.HeaderText = "column9";
            gridViewDateTimeColumn3.MinWidth = 125;
            gridViewDateTimeColumn3.Name = "column9";
            gridViewDateTimeColumn3.Width = 158;
            this.dGVQueue.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewComboBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewDateTimeColumn1,
            gridViewCheckBoxColumn1,
            gridViewDateTimeColumn2,
            gridViewCheckBoxColumn2,
            gridViewDateTimeColumn3});
            this.dGVQueue.MasterTemplate.EnableFiltering = true;
            this.dGVQueue.MasterTemplate.EnableGrouping = false;
            this.dGVQueue.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVQueue.Name = "dGVQueue";
            this.dGVQueue.ShowGroupPanel = false;
            this.dGVQueue.Size = new Size(1134, 604);
            this.dGVQueue.TabIndex = 5;
            this.dGVQueue.ThemeName = "Windows11";
            this.dGVQueue.RowsChanged += new GridViewCollectionChangedEventHandler(this.dGVQueue_RowsChanged);
            this.dGVQueue.Copying += new GridViewClipboardEventHandler(this.dGVQueue_Copying);
            this.dGVQueue.KeyDown += new KeyEventHandler(this.dGVQueue_KeyDown);
            // 
            // bWload
            // 
            this.bWload.DoWork += new DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new Point(266, 82);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new Size(301, 94);
            this.radWaitingBar1.TabIndex = 7;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new Size(150, 100);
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
            // Queues_cs
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1134, 604);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.dGVQueue);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Queues_cs";
            this.Text = "Queues";
            this.ThemeName = "Windows11";
            this.Load += new EventHandler(this.Queues_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVQueue.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVQueue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Item type for lDocTypes; its Id and Name properties serve as the combo column's
        /// ValueMember and DisplayMember.
        /// </summary>
        public class DocType
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }
    }
}
