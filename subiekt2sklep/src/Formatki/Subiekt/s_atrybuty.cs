/*
 * Shows one shop's "cechy" rows in a Telerik grid and writes grid changes straight back to the
 * database. Loading starts the background worker, whose DoWork queries the rows filtered by
 * IdUstawienia. RunWorkerCompleted then binds the list to the grid and stops the spinner. Adding,
 * editing or removing a grid row raises RowsChanged, which inserts, updates or deletes the
 * matching row at once. The context menu deletes the selected rows and starts a reload. Every
 * database step opens its own ralrotro context on ConnStrEmo and disposes it, and failures are
 * reported in message boxes.
 */
using bralaVik.Helpers;
using lormeVan;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using subiekt2sklep.model;
using Z.EntityFramework.Extensions;


namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Window listing the "cechy" rows stored for the shop whose id is in IdUstawienia; set that
    /// field before the form loads, since every query and insert filters or stamps by it.
    /// </summary>
    public class s_atrybuty : Telerik.WinControls.UI.RadForm
    {
        public int IdUstawienia;
        string errMsg;
        HelpProvider helpProvider;
        /// <summary>
        /// Holds the last loaded rows: DoWork replaces it on the worker thread and
        /// RunWorkerCompleted binds it on the UI thread, so the grid never reads it while the query
        /// runs.
        /// </summary>
        List<model.cechy> lWarranty;
        private EventLogHelper _evLog;
        /// <summary>
        /// Readonly and set only in the constructor; every context this form opens uses this
        /// connection string.
        /// </summary>
        private readonly string ConnStrEmo;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadGridView dgVcecha;
        private System.ComponentModel.BackgroundWorker bWload;
        private System.Windows.Forms.ContextMenuStrip cMScechy;
        private System.Windows.Forms.ToolStripMenuItem usuńCechęToolStripMenuItem;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;

        /// <summary>
        /// Optional logger, read only by the RowsChanged error handler; when it is left null, save
        /// errors are shown but not logged.
        /// </summary>
        public EventLogHelper evLog

        {

            get
            {

                return _evLog;

            }

            set
            {

                _evLog = value;

            }

        }
        /// <summary>
        /// InitializeComponent runs before ConnStrEmo is set, which is harmless because nothing
        /// reads the connection string until Load starts the worker.
        /// </summary>
        public s_atrybuty(string connStrEmo)
        {
            errMsg = string.Empty;
            lWarranty = new List<model.cechy>();
            InitializeComponent();
            ConnStrEmo = connStrEmo;
        }

        /// <summary>
        /// With the HelpProvider set up, pressing F1 in the form opens the given topic of the help
        /// file.
        /// </summary>
        private void s_Cechy_Load(object sender, EventArgs e)
        {
            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "sek2skp.chm";
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "sklep_s-Cechy_(SEK)");
            
            // The spinner covers panel1 until RunWorkerCompleted stops it.
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();

            // This first query runs when the form loads, so IdUstawienia must already hold the
            // shop id by then.
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Deletes in the database only; the grid keeps the row until a reload rebinds the list.
        /// </summary>
        private void usuńCechęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgVcecha.SelectedRows.Count == 0)
            {
                MessageBox.Show(this, "Nie wybrano żadnego wiersza.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // One confirmation covers all selected rows; each row is then deleted in its own
            // context and try block, so one failure shows its message and the loop continues with
            // the next row.
            if (MessageBox.Show(this, "Czy na pewno usunąć wybrany wiersz ?", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                foreach (GridViewRowInfo item in dgVcecha.SelectedRows)
                {
                    try
                    {
                        ///usunięcie wiersza z bazy
                        long Id = 0;
                        // If the cell holds no number, Id stays 0 and the lookup below matches
                        // only a row with c_Id 0.
                        long.TryParse(item.Cells["c_Id"].Value.ToString(), out Id);

                        using (subiekt2sklep.model.ralrotro db = new model.ralrotro(ConnStrEmo))
                        {
                            // Matching on c_Sklep as well keeps a delete from touching another
                            // shop's row with the same id.
                            var line = db.cechy.Where(w => w.c_Id == Id && w.c_Sklep == IdUstawienia).FirstOrDefault();

                            if (line != null)
                            {
                                db.SingleDelete(line);
                            }
                        }
                        // A reload is only started when none is running; RunWorkerAsync on a busy
                        // worker throws InvalidOperationException.
                        if (!bWload.IsBusy)
                        {
                            bWload.RunWorkerAsync();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }


            }
        }

        /// <summary>
        /// Runs on the worker thread, so it touches no controls and only reads IdUstawienia and
        /// ConnStrEmo.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            // errMsg is cleared here but nothing in DoWork sets it, so a failing query reaches
            // RunWorkerCompleted through e.Error, not through errMsg.
            errMsg = string.Empty;

            // ToList runs the query before the context is disposed, so the list holds loaded
            // entities, not a deferred query.
            using (subiekt2sklep.model.ralrotro db = new model.ralrotro(ConnStrEmo))
            {
                // Only rows of the current shop are loaded; with IdUstawienia left at 0 the grid
                // shows only rows whose c_Sklep is 0.
                lWarranty = db.cechy.Where(w => w.c_Sklep == IdUstawienia).ToList();
            }
        }

        /// <summary>
        /// When the query failed, the grid keeps the rows it was bound to before.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (errMsg != string.Empty)
            {
                MessageBox.Show(this, errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                // Binding the fresh list replaces the grid contents, so a reload started after a
                // delete or insert shows what is now stored.
                dgVcecha.DataSource = lWarranty;
            }
            // Stopping the spinner sits outside the branches, so it stops after an error as well
            // as after a successful load.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// A worked case: removing the grid row with c_Id 5 deletes stored row 5 of this shop.
        /// Adding a row whose c_Id parses to an id not stored for this shop inserts it. Editing a
        /// stored row copies both text columns into it.
        /// </summary>
        private void dgVcecha_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Only the first changed row is written to the database; further rows in the same
            // event are not saved.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo row = e.NewItems[0] as GridViewDataRowInfo;

                    if (row != null)
                    {
                        using (subiekt2sklep.model.ralrotro db = new model.ralrotro(ConnStrEmo))
                        {
                            long id = 0;
                            long.TryParse(row.Cells["c_Id"].Value.ToString(), out id);

                            // Whether the row exists for this shop decides the action: remove
                            // deletes it, add inserts it when missing, and any other change
                            // updates it.
                            var line = db.cechy.Where(w => w.c_Id == id && w.c_Sklep == IdUstawienia).FirstOrDefault();

                            // A Remove for a row that is not stored matches none of the branches,
                            // so nothing is written.
                            if (line != null && e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                db.SingleDelete(line);
                            }
                            else if (line == null && e.Action == NotifyCollectionChangedAction.Add)
                            {
                                // c_Id is left unset so the database assigns it on insert.
                                line = new cechy
                                {
                                    c_Sklep = IdUstawienia,
                                    c_Nazwa = row.Cells["c_Nazwa"].Value?.ToString(),
                                    c_Grupa = row.Cells["c_Grupa"].Value?.ToString(),
                                };

                                // SingleInsert, SingleDelete and SingleUpdate from
                                // Z.EntityFramework.Extensions run against the database at once;
                                // no SaveChanges call follows them.
                                db.SingleInsert(line);
                                // The generated key is written back into the grid so later edits
                                // of this row update it instead of inserting a second one.
                                row.Cells["c_Id"].Value = line.c_Id;
                            }
                            else if (line != null)
                            {
                                // A cell with a null value is stored as null, not as an empty
                                // string.
                                line.c_Nazwa = row.Cells["c_Nazwa"].Value?.ToString();
                                line.c_Grupa = row.Cells["c_Grupa"].Value?.ToString();
                                db.SingleUpdate(line);
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Save errors are logged when evLog has been set, and always shown to the user.
                    if (evLog != null)
                    {
                        // The "Rows_Changed" prefix marks the handler the entry came from in the
                        // event log.
                        evLog.WriteEntry("Rows_Changed " + ex.Message, EventLogEntryType.Error);
                    }
                    MessageBox.Show(this, ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The components container owns the context menu created with it; the grid and other child
        /// controls are released by the base form through its Controls collection.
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
        /// The column Name values c_Id, c_Nazwa and c_Grupa are the keys the handlers pass to
        /// Cells, and FieldName binds each column to the cechy property of the same name, so
        /// renaming a column breaks both. This method also attaches every event handler the form
        /// uses.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_atrybuty));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgVcecha = new Telerik.WinControls.UI.RadGridView();
            this.cMScechy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.usuńCechęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgVcecha)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVcecha.MasterTemplate)).BeginInit();
            this.cMScechy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(749, 544);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgVcecha, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 544F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(749, 544);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // dgVcecha
            // 
            this.dgVcecha.AutoScroll = true;
            this.dgVcecha.ContextMenuStrip = this.cMScechy;
            this.dgVcecha.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgVcecha.EnableHotTracking = false;
            this.dgVcecha.Location = new System.Drawing.Point(4, 4);
            this.dgVcecha.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgVcecha.MasterTemplate.AllowCellContextMenu = false;
            this.dgVcecha.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgVcecha.MasterTemplate.AllowDragToGroup = false;
            this.dgVcecha.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgVcecha.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewDecimalColumn1.AllowResize = false;
            gridViewDecimalColumn1.DataType = typeof(int);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.FieldName = "c_Id";
            gridViewDecimalColumn1.HeaderText = "Id";
            gridViewDecimalColumn1.MinWidth = 100;
            gridViewDecimalColumn1.Name = "c_Id";
            gridViewDecimalColumn1.Width = 100;
            gridViewTextBoxColumn1.FieldName = "c_Nazwa";
            gridViewTextBoxColumn1.HeaderText = "Nazwa";
            gridViewTextBoxColumn1.Name = "c_Nazwa";
            gridViewTextBoxColumn1.Width = 311;
            gridViewTextBoxColumn2.FieldName = "c_Grupa";
            gridViewTextBoxColumn2.HeaderText = "Grupa";
            gridViewTextBoxColumn2.Name = "c_Grupa";
            gridViewTextBoxColumn2.Width = 311;
            this.dgVcecha.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDecimalColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2});
            this.dgVcecha.MasterTemplate.EnableFiltering = true;
            this.dgVcecha.MasterTemplate.EnableGrouping = false;
            this.dgVcecha.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgVcecha.Name = "dgVcecha";
            this.dgVcecha.Size = new System.Drawing.Size(741, 536);
            this.dgVcecha.TabIndex = 0;
            this.dgVcecha.ThemeName = "Windows11";
            this.dgVcecha.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dgVcecha_RowsChanged);
            // 
            // cMScechy
            // 
            this.cMScechy.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cMScechy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usuńCechęToolStripMenuItem});
            this.cMScechy.Name = "cMScechy";
            this.cMScechy.Size = new System.Drawing.Size(197, 30);
            // 
            // usuńCechęToolStripMenuItem
            // 
            this.usuńCechęToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usuńCechęToolStripMenuItem.Image")));
            this.usuńCechęToolStripMenuItem.Name = "usuńCechęToolStripMenuItem";
            this.usuńCechęToolStripMenuItem.Size = new System.Drawing.Size(196, 26);
            this.usuńCechęToolStripMenuItem.Text = "Usuń cechę";
            this.usuńCechęToolStripMenuItem.Click += new System.EventHandler(this.usuńCechęToolStripMenuItem_Click);
            // 
            // bWload
            // 
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(617, 0);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(88, 88);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // s_atrybuty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 544);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "s_atrybuty";
            this.Text = "Cechy";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.s_Cechy_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgVcecha.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgVcecha)).EndInit();
            this.cMScechy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }


}
