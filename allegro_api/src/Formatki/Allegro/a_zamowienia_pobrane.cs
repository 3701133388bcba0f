/*
 * Loads the orders returned by a configurable SQL query for one settings id and a day range, on a
 * background worker, and shows them newest first in a paged, filterable grid. The list lOrders is
 * shared state: the load worker replaces it, the grid is bound to it, and the delete paths and
 * progress text read its IsRemove flags. The delete menu item walks every ticked order, removes
 * the allegro_aukcje_trans row whose aut_Id equals the order Id, and then reloads. Removing a row
 * through the grid deletes that one order's transaction after a confirmation. The history item
 * opens fHistory for the selected row.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using allegro_api.Models;
using allegro_api.Models.Helpers;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using lormeVan.Get.Query;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki.Allegro
{
    /// <summary>
    /// Window listing orders already downloaded over the last ileDni days. The user ticks rows to
    /// delete their allegro_aukcje_trans records so those orders can be fetched again, and can open
    /// an order's history.
    /// </summary>
    public class a_zamowienia_pobrane : RadForm
    {
        /// <summary>
        /// Connection used only to load the list.
        /// </summary>
        private readonly string ConnStr;

        /// <summary>
        /// Connection used for every delete and for the history window, so list and deletes may
        /// reach different databases.
        /// </summary>
        private readonly string ConnStrEmo;

        private readonly string EmoBaza;

        private HelpProvider helpProvider;

        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker bWLoad;
        private ContextMenuStrip cmsUsun;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private RadGridView dGVAukcje;
        private RadWaitingBar radWaitingBar1;
        private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private RadPanel radPanel1;
        private System.ComponentModel.BackgroundWorker bWremove;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private TableLayoutPanel tblMain;
        private RadLabel lbIleDni;
        private NumericUpDown nUpDoZamowieniaZPrzed;
        private ToolStripMenuItem tsmiShowHistory;
        private ToolStripMenuItem usuńRekordToolStripMenuItem;

        /// <summary>
        /// Fills placeholder {0} of the configured query and is handed on to fHistory. It must be
        /// set before the form loads, because Load starts the query at once.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Selects which stored query text is read under the key AllegroZamowieniaPobrane.
        /// </summary>
        public int IdProgramu { get; set; }

        public string KolumnaNazwa { get; set; }

        public string KolumnaSymbol { get; set; }

        public string MagazynId { get; set; }

        /// <summary>
        /// Carries the load result from DoWork to RunWorkerCompleted. An empty string means
        /// success.
        /// </summary>
        public string ErrMsg { get; set; }

        /// <summary>
        /// May stay null. Every write goes through ?., so logging is then skipped without an error.
        /// </summary>
        public EventLogHelper evLog { get; set; }

        /// <summary>
        /// Bound as the grid's DataSource, so ticking a checkbox writes IsRemove straight into
        /// these objects.
        /// </summary>
        private List<AllegroOrder> lOrders = new List<AllegroOrder>();

        /// <summary>
        /// Starts at 14 to match the spinner's initial value. The spinner's ValueChanged handler is
        /// attached after its Value is set, so no reload fires during InitializeComponent.
        /// </summary>
        private int ileDni { get; set; } = 14;
        /// <summary>
        /// Only stores the connection strings. Loading starts later, in the Load event.
        /// </summary>
        public a_zamowienia_pobrane(string connStr, string connStrEmo, string emoBaza)
        {
            InitializeComponent();
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            EmoBaza = emoBaza;
        }

        /// <summary>
        /// The waiting bar is attached to radPanel1 so it sits over the panel while the first load
        /// runs. The grid stays empty until bWLoad completes.
        /// </summary>
        private void a_zamowienia_pobrane_Load(object sender, EventArgs e)
        {
            radWaitingBar1.Text = "Proszę czekać ...";
            radWaitingBar1.AssociatedControl = radPanel1;
            radWaitingBar1.StartWaiting();
            bWLoad.RunWorkerAsync();

            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "help.chm";

            ///ustawienie Help
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            // With the Topic navigator, pressing F1 on the form opens this page of help.chm.
            helpProvider.SetHelpKeyword(this, "allegro_Aukcje_pobrane_jako_zamówienia_.htm");
        }

        private void bWLoad_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // ErrMsg is reset before each load because RunWorkerCompleted treats any non-empty
            // value as a failure and then keeps the previous grid contents.
            ErrMsg = string.Empty;
            try
            {
                using (AllegroContext dbAllegro = new AllegroContext(ConnStr))
                {
                    // A CommandTimeout of zero means no timeout, so a query over a long range of
                    // days, up to 750, is not cut off.
                    dbAllegro.Database.CommandTimeout = 0;

                    // The configured SQL text is a format string. {0} receives IdUstawienia and
                    // {1} receives ileDni, so it must use exactly these two placeholders in this
                    // order.
                    string query = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "AllegroZamowieniaPobrane"), IdUstawienia, ileDni);
                    // This replaces lOrders with a new list. Ticks made on the old list are lost,
                    // which is why a reload after deleting starts with nothing ticked.
                    lOrders = dbAllegro.Database.SqlQuery<AllegroOrder>(query).OrderByDescending(a => a.Data).ToList();

                }
            }
            catch (Exception ex)
            {
                // Only the exception message is kept. It is both logged and, later, shown on the
                // UI thread.
                ErrMsg = string.Format("Nieudane ładowanie danych w zamówieniach pobranych. Opis: {0}", ex.Message);
                evLog?.WriteEntry(ErrMsg, EventType.Error);
            }
        }

        private void bWLoad_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// e.Error is not consulted. DoWork catches every exception itself and reports through
        /// ErrMsg.
        /// </summary>
        private void bWLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // This runs on the UI thread, so the grid is rebound here and not in DoWork.
            if(ErrMsg != string.Empty)
            {
                MessageBox.Show(ErrMsg);
            }
            else
            {
                dGVAukcje.DataSource = lOrders;
            }

            // The bar is stopped on both paths, so a failed load does not leave the spinner
            // running.
            radWaitingBar1.StopWaiting();
        }

        private void usuńToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void a_zamowienia_pobrane_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void bWremove_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // This local hides the field of the same name and refers to the worker that raised the
            // event.
            System.ComponentModel.BackgroundWorker bWremove = sender as System.ComponentModel.BackgroundWorker;
            try
            {
                // Uses one context for the whole pass, opened on ConnStrEmo.
                using (AllegroContext dbAllegro = new AllegroContext(ConnStrEmo))
                {
                    // Rows are picked by the IsRemove flag that the grid's checkbox column writes
                    // back into lOrders. A null flag counts as not selected.
                    foreach (AllegroOrder rem in lOrders.Where(a => a.IsRemove ?? false))
                    {
                        // Cancellation is checked between rows. Rows already deleted stay deleted,
                        // because each SingleDelete commits on its own.
                        if (bWremove.CancellationPending)
                        {
                            return;
                        }

                        {
                            // If no transaction row matches, the order is skipped without an
                            // error. Running the delete twice on the same order does nothing the
                            // second time.
                            allegro_aukcje_trans transakcja = dbAllegro.allegro_aukcje_trans.Where(a => a.aut_Id == rem.Id).FirstOrDefault();
                            if (transakcja != null)
                            {
                                dbAllegro.SingleDelete(transakcja);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One exception ends the whole pass at the failing row. Earlier rows stay deleted
                // and later ones are not tried. This differs from the menu loop, which carries on
                // per row.
                evLog?.WriteEntry(string.Format("Błąd przy usuwaniu zamówienia pobranego z Allegro. Opis: {0}", ex.Message), EventType.Error);
            }
        }

        /// <summary>
        /// After a delete pass the list is reloaded, so removed orders disappear from the grid.
        /// </summary>
        private void bWremove_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // No IsBusy check and no StartWaiting call here. The bar only has its text and panel
            // reset before the reload.
            radWaitingBar1.Text = "Proszę czekać ...";
            radWaitingBar1.AssociatedControl = radPanel1;
            bWLoad.RunWorkerAsync();
        }

        private void bWremove_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            decimal ile = 0;

            // Counts the ticked rows again on each progress event, from the current flags.
            int max = lOrders.Where(a => a.IsRemove ?? false).Count();

            if (max > 0)
            {
                // ProgressPercentage is treated as the count of processed rows and turned into a
                // percentage of the ticked rows. For example, 3 of 8 gives 37.5%. If nothing is
                // ticked, max is 0 and the text is left unchanged to avoid dividing by zero.
                ile = Math.Round(e.ProgressPercentage / (decimal)max * 100, 2);
                radWaitingBar1.Text = string.Format("{0}%", ile);
            }
        }

        /// <summary>
        /// Fires only while the grid has keyboard focus.
        /// </summary>
        private void dGVAukcje_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape only asks bWremove to stop. The worker sees the request at its next row.
            if (e.KeyCode == Keys.Escape)
            {
                bWremove.CancelAsync();
            }
        }

        /// <summary>
        /// The grid raises this for many collection changes. Only a Remove action leads to a
        /// delete, and other actions just open and close a context.
        /// </summary>
        private void dGVAukcje_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Only the first affected row is handled, even when several rows change at once.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    // Rows of other kinds, such as group or summary rows, cast to null and are
                    // ignored.
                    GridViewDataRowInfo rowInfo = e.NewItems[0] as GridViewDataRowInfo;
                    if (rowInfo != null)
                    {
                        // A context is opened for every change that has a data row, even when no
                        // delete follows.
                        using (AllegroContext dbAllegro = new AllegroContext(ConnStrEmo))
                        {
                            // An Id cell that is null becomes 0, and no transaction is expected to
                            // have that aut_Id.
                            long sId = rowInfo.Cells["Id"].Value == null ? 0 : (long)rowInfo.Cells["Id"].Value;

                            // Deleting through the grid asks for confirmation for each row.
                            // Answering No does not bring the row back into the grid.
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                if (MessageBox.Show("Czy chcesz skasować zaznaczone zamówienie ? ", "Potwierdzenie",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                                {
                                    // Matches on the Id read from the grid cell, not on any ticked
                                    // flag, so only this one row's transaction is removed.
                                    allegro_aukcje_trans transakcja = dbAllegro.allegro_aukcje_trans.Where(a => a.aut_Id == sId).FirstOrDefault();
                                    if (transakcja != null)
                                    {
                                        dbAllegro.SingleDelete(transakcja);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing delete is only logged here. The user sees no message.
                    evLog?.WriteEntry("Błąd przy usuwaniu aukcji zmapowanych. Opis: " + ex.Message, EventType.Error);
                }
            }
        }

        /// <summary>
        /// Every change of the number of days reloads the list. While a load is still running, the
        /// change is not applied to the grid, but ileDni already holds the new value for the next
        /// load.
        /// </summary>
        private void nUpDoZamowieniaZPrzed_ValueChanged(object sender, EventArgs e)
        {
            // The spinner is limited to 1 to 750, so this decimal to int cast always fits.
            ileDni = (int)nUpDoZamowieniaZPrzed.Value;
            if (!bWLoad.IsBusy)
            {
                radWaitingBar1.Text = "Proszę czekać ...";
                radWaitingBar1.AssociatedControl = radPanel1;
                radWaitingBar1.StartWaiting();
                bWLoad.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Proszę czekać na zakończenie poprzedniego procesu.", "Komunikat",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void usuńRekordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The delete command works on all ticked rows in lOrders, not on the selected grid
            // row.
            int sel = lOrders.Where(a => a.IsRemove ?? false).Count();

            if (sel > 0)
            {
                // Two confirmations are required. The second one mentions ESC, but this loop runs
                // on the UI thread and does not check for cancellation.
                if (MessageBox.Show("Czy chcesz skasować zaznaczone zamówienia ? ", "Potwierdzenie",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes
                    && MessageBox.Show("W każdej chwili możesz się wycofać przyciskiem ESC ! Czy dalej chcesz kasować zamówienia ? ", "Potwierdzenie",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
                {
                    radWaitingBar1.Text = "Proszę czekać ...";
                    radWaitingBar1.AssociatedControl = radPanel1;

                    using (AllegroContext dbAllegro = new AllegroContext(ConnStrEmo))
                    {
                        // Re-evaluates the same filter used for the count above, so any row ticked
                        // in between is also included.
                        foreach (AllegroOrder drv in lOrders.Where(a => a.IsRemove ?? false))
                        {
                            // Each row has its own try block, so one failing delete shows a
                            // message and the loop goes on to the next row.
                            try
                            {
                                allegro_aukcje_trans transakcja = dbAllegro.allegro_aukcje_trans.Where(a => a.aut_Id == drv.Id).FirstOrDefault();
                                if (transakcja != null)
                                {
                                    dbAllegro.SingleDelete(transakcja);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Overwrites ErrMsg, but the next load clears it first, so this
                                // message does not make the reload look failed.
                                ErrMsg = string.Format("Błąd przy usuwaniu zamówienia pobranego z Allegro. Opis: {0}", ex.Message);
                                MessageBox.Show(this, ErrMsg, "Błąd",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                                evLog?.WriteEntry(ErrMsg, System.Diagnostics.EventLogEntryType.Error);
                            }
                        }
                    }

                    // The reload is skipped if a load is already running. In that case the grid
                    // may still show rows that were deleted.
                    if (!bWLoad.IsBusy)
                    {
                        // If bWLoad is already busy, lOrders keeps the deleted orders with their
                        // ticks still set until a later load.
                        bWLoad.RunWorkerAsync();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Proszę zaznaczyć rekord przed skasowaniem.", "Komunikat",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Acts on the first selected row, regardless of which rows are ticked.
        /// </summary>
        private void tsmiShowHistory_Click(object sender, EventArgs e)
        {
            GridViewRowInfo rowInfo = dGVAukcje.SelectedRows.FirstOrDefault();
            if (rowInfo != null)
            {
                // A null ProgramId becomes 0, and a null Zamowienie becomes an empty string,
                // before they are passed to fHistory.
                int id = rowInfo.Cells["ProgramId"].Value != null ? (int)rowInfo.Cells["ProgramId"].Value : 0;
                string nr = rowInfo.Cells["Zamowienie"].Value != null ? rowInfo.Cells["Zamowienie"].Value.ToString() : string.Empty;

                // The history window uses the ERP connection, ConnStrEmo, while the list itself is
                // loaded through ConnStr.
                fHistory fhistory = new fHistory(ConnStrEmo) 
                { 
                    OrderID = id,
                    NumerERP = nr,
                    evLog = evLog,
                    IdUstawienia = IdUstawienia
                };

                // Opened modally, so this window waits until the history is closed.
                fhistory.ShowDialog();
            }
        }

        /// <summary>
        /// The context menu was created inside components, so it is disposed here together with the
        /// other container items.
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
        /// Builds the controls and binds each grid column by FieldName to an AllegroOrder property.
        /// IsRemove is a checkbox with a header checkbox, Id is declared long, and ProgramId is
        /// declared int; the casts in the row handlers depend on these types. The grid shows 50
        /// rows per page, and the day spinner runs from 1 to 750 starting at 14. Both background
        /// workers are wired to their handlers and accept cancellation requests.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_zamowienia_pobrane));
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.cmsUsun = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.usuńRekordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.dGVAukcje = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.nUpDoZamowieniaZPrzed = new System.Windows.Forms.NumericUpDown();
            this.lbIleDni = new Telerik.WinControls.UI.RadLabel();
            this.bWremove = new System.ComponentModel.BackgroundWorker();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.cmsUsun.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVAukcje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVAukcje.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            this.tblMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDoZamowieniaZPrzed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbIleDni)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cmsUsun
            // 
            this.cmsUsun.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsUsun.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usuńRekordToolStripMenuItem,
            this.tsmiShowHistory});
            this.cmsUsun.Name = "cmsUsun";
            this.cmsUsun.Size = new System.Drawing.Size(185, 78);
            // 
            // usuńRekordToolStripMenuItem
            // 
            this.usuńRekordToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usuńRekordToolStripMenuItem.Image")));
            this.usuńRekordToolStripMenuItem.Name = "usuńRekordToolStripMenuItem";
            this.usuńRekordToolStripMenuItem.Size = new System.Drawing.Size(184, 26);
            this.usuńRekordToolStripMenuItem.Text = "usuń rekord";
            this.usuńRekordToolStripMenuItem.Click += new System.EventHandler(this.usuńRekordToolStripMenuItem_Click);
            // 
            // tsmiShowHistory
            // 
            this.tsmiShowHistory.Image = ((System.Drawing.Image)(resources.GetObject("tsmiShowHistory.Image")));
            this.tsmiShowHistory.Name = "tsmiShowHistory";
            this.tsmiShowHistory.Size = new System.Drawing.Size(184, 26);
            this.tsmiShowHistory.Text = "Pokaż historie";
            this.tsmiShowHistory.Click += new System.EventHandler(this.tsmiShowHistory_Click);
            // 
            // bWLoad
            // 
            this.bWLoad.WorkerReportsProgress = true;
            this.bWLoad.WorkerSupportsCancellation = true;
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWLoad_ProgressChanged);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // dGVAukcje
            // 
            this.dGVAukcje.AutoScroll = true;
            this.tblMain.SetColumnSpan(this.dGVAukcje, 2);
            this.dGVAukcje.ContextMenuStrip = this.cmsUsun;
            this.dGVAukcje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVAukcje.EnableGestures = false;
            this.dGVAukcje.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dGVAukcje.Location = new System.Drawing.Point(4, 34);
            this.dGVAukcje.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dGVAukcje.MasterTemplate.AllowAddNewRow = false;
            this.dGVAukcje.MasterTemplate.AllowCellContextMenu = false;
            this.dGVAukcje.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVAukcje.MasterTemplate.AllowDragToGroup = false;
            this.dGVAukcje.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewCheckBoxColumn1.Checked = Telerik.WinControls.Enumerations.ToggleState.On;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.FieldName = "IsRemove";
            gridViewCheckBoxColumn1.HeaderText = "Usuń";
            gridViewCheckBoxColumn1.Name = "IsRemove";
            gridViewCheckBoxColumn1.Width = 100;
            gridViewTextBoxColumn1.DataType = typeof(long);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 100;
            gridViewDateTimeColumn1.FieldName = "au_Date";
            gridViewDateTimeColumn1.HeaderText = "Data pobrania";
            gridViewDateTimeColumn1.Name = "au_Date";
            gridViewDateTimeColumn1.Width = 150;
            gridViewDateTimeColumn2.FieldName = "Data";
            gridViewDateTimeColumn2.FormatString = "{0:yyyy-MM-dd}";
            gridViewDateTimeColumn2.HeaderText = "Data";
            gridViewDateTimeColumn2.Name = "Data";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 110;
            gridViewTextBoxColumn2.FieldName = "Zamowienie";
            gridViewTextBoxColumn2.HeaderText = "Zamówienie";
            gridViewTextBoxColumn2.Name = "Zamowienie";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 150;
            gridViewTextBoxColumn3.FieldName = "Oryginal";
            gridViewTextBoxColumn3.HeaderText = "Numer zewnętrzny";
            gridViewTextBoxColumn3.Name = "Oryginal";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn4.DataType = typeof(long);
            gridViewTextBoxColumn4.FieldName = "Aukcja";
            gridViewTextBoxColumn4.HeaderText = "Aukcja";
            gridViewTextBoxColumn4.Name = "Aukcja";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 125;
            gridViewTextBoxColumn5.DataType = typeof(int);
            gridViewTextBoxColumn5.FieldName = "ProgramId";
            gridViewTextBoxColumn5.HeaderText = "Subiekt Id";
            gridViewTextBoxColumn5.Name = "ProgramId";
            gridViewTextBoxColumn5.Width = 125;
            gridViewTextBoxColumn6.FieldName = "Symbol";
            gridViewTextBoxColumn6.HeaderText = "Symbol towaru";
            gridViewTextBoxColumn6.Name = "Symbol";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 115;
            gridViewTextBoxColumn7.FieldName = "Email";
            gridViewTextBoxColumn7.HeaderText = "Email";
            gridViewTextBoxColumn7.Name = "Email";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 125;
            gridViewTextBoxColumn8.FieldName = "Transakcja";
            gridViewTextBoxColumn8.HeaderText = "Transakcja";
            gridViewTextBoxColumn8.Name = "Transakcja";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 250;
            this.dGVAukcje.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewDateTimeColumn1,
            gridViewDateTimeColumn2,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewTextBoxColumn8});
            this.dGVAukcje.MasterTemplate.EnableFiltering = true;
            this.dGVAukcje.MasterTemplate.EnableGrouping = false;
            this.dGVAukcje.MasterTemplate.EnablePaging = true;
            this.dGVAukcje.MasterTemplate.PageSize = 50;
            this.dGVAukcje.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVAukcje.Name = "dGVAukcje";
            this.dGVAukcje.ShowItemToolTips = false;
            this.dGVAukcje.Size = new System.Drawing.Size(1535, 559);
            this.dGVAukcje.TabIndex = 4;
            this.dGVAukcje.ThemeName = "Windows11";
            this.dGVAukcje.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVAukcje_RowsChanged);
            this.dGVAukcje.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVAukcje_KeyDown);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(278, 176);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(148, 146);
            this.radWaitingBar1.TabIndex = 6;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(100, 14);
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
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.tblMain);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(1543, 597);
            this.radPanel1.TabIndex = 7;
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 2;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMain.Controls.Add(this.nUpDoZamowieniaZPrzed, 1, 0);
            this.tblMain.Controls.Add(this.dGVAukcje, 0, 1);
            this.tblMain.Controls.Add(this.lbIleDni, 0, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(1543, 597);
            this.tblMain.TabIndex = 5;
            // 
            // nUpDoZamowieniaZPrzed
            // 
            this.nUpDoZamowieniaZPrzed.Dock = System.Windows.Forms.DockStyle.Left;
            this.nUpDoZamowieniaZPrzed.Location = new System.Drawing.Point(775, 2);
            this.nUpDoZamowieniaZPrzed.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            this.nUpDoZamowieniaZPrzed.Maximum = new decimal(new int[] {
            750,
            0,
            0,
            0});
            this.nUpDoZamowieniaZPrzed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nUpDoZamowieniaZPrzed.Name = "nUpDoZamowieniaZPrzed";
            this.nUpDoZamowieniaZPrzed.Size = new System.Drawing.Size(81, 20);
            this.nUpDoZamowieniaZPrzed.TabIndex = 63;
            this.nUpDoZamowieniaZPrzed.Value = new decimal(new int[] {
            14,
            0,
            0,
            0});
            this.nUpDoZamowieniaZPrzed.ValueChanged += new System.EventHandler(this.nUpDoZamowieniaZPrzed_ValueChanged);
            // 
            // lbIleDni
            // 
            this.lbIleDni.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbIleDni.Location = new System.Drawing.Point(683, 4);
            this.lbIleDni.Margin = new System.Windows.Forms.Padding(4);
            this.lbIleDni.Name = "lbIleDni";
            this.lbIleDni.Size = new System.Drawing.Size(84, 22);
            this.lbIleDni.TabIndex = 9;
            this.lbIleDni.Text = "Ilość dni wstecz";
            this.lbIleDni.ThemeName = "Windows8";
            // 
            // bWremove
            // 
            this.bWremove.WorkerReportsProgress = true;
            this.bWremove.WorkerSupportsCancellation = true;
            this.bWremove.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWremove_DoWork);
            this.bWremove.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWremove_ProgressChanged);
            this.bWremove.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWremove_RunWorkerCompleted);
            // 
            // a_zamowienia_pobrane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1543, 597);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.radPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "a_zamowienia_pobrane";
            this.Text = "Aukcje pobrane jako zamówienia";
            this.ThemeName = "Windows11";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.a_zamowienia_pobrane_FormClosed);
            this.Load += new System.EventHandler(this.a_zamowienia_pobrane_Load);
            this.cmsUsun.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVAukcje.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVAukcje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDoZamowieniaZPrzed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbIleDni)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
