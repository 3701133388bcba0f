/*
 * Shows the automatic actions of one setting in a grid and keeps the database in step with it. A
 * background worker loads the records, and the completion handler binds them to the grid, with
 * lookup lists for the event and action columns. The context menu opens f_add_action for a new
 * record (id 0) or the selected one, then reloads the grid. Row changes in the grid delete the
 * matching record or save its Enable flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using System.Diagnostics;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki.Automat
{
    public partial class f_automatic_actions : Telerik.WinControls.UI.RadForm
    {
        #region Variables
        /// <summary>
        /// Replaced as a whole by each load. If a load fails, the previous list stays, which is
        /// empty on the first load.
        /// </summary>
        List<AutomaticAction> lActions;
        #endregion
        #region Properties

        public int IdProgramu { get; set; }

        /// <summary>
        /// Read by every query here, so it must be set before the form loads. Only records whose
        /// Setting equals it are shown or changed.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Optional. When null, load and save errors are dropped without any trace.
        /// </summary>
        public EventLogHelper evLog { get; set; }

        #endregion

        readonly string ConnStrEmo;
        readonly string ConnStr;


        /// <summary>
        /// connStrEmo opens every database context in this form. connStr is only passed on to
        /// f_add_action.
        /// </summary>
        public f_automatic_actions(string connStrEmo, string connStr)
        {
            lActions = new List<AutomaticAction>();

            InitializeComponent();

            ConnStrEmo = connStrEmo;
            ConnStr = connStr;
        }

        private void f_automatic_actions_Load(object sender, EventArgs e)
        {
            // The spinner covers the panel until bwLoad_RunWorkerCompleted stops it.
            this.radWaitingBar1.AssociatedControl = this.panelMain;
            this.radWaitingBar1.StartWaiting();
            this.bwLoad.RunWorkerAsync();
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (ralrotro context = new ralrotro(ConnStrEmo))
                {
                    // Sorting by AutoOrder gives the grid rows in run order before any user
                    // sorting.
                    lActions = context.AutomaticActions.Where(t => t.Setting == IdUstawienia).OrderBy(t=> t.AutoOrder).ToList();
                }

            }
            catch (Exception ex)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd podczas pobierania automatyzacji: " + ex.Message, EventType.Error);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork, even when DoWork logged an error. The combo columns
        /// turn the stored int Id into its Name from the Automat lists.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            GridViewComboBoxColumn events = this.dGVActions.Columns["TaskEvent"] as GridViewComboBoxColumn;
            events.DataSource = emoToolKit.AutomaticAction.Automat.Events;
            events.DisplayMember = "Name";
            events.ValueMember = "Id";

            GridViewComboBoxColumn action = this.dGVActions.Columns["TaskAction"] as GridViewComboBoxColumn;
            action.DataSource = emoToolKit.AutomaticAction.Automat.Actions;
            action.DisplayMember = "Name";
            action.ValueMember = "Id";

            this.dGVActions.DataSource = this.lActions;
            this.dGVActions.BestFitColumns();

            this.radWaitingBar1.StopWaiting();
        }

        private void dodajAutomatyzacjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var action = new f_add_action(ConnStrEmo, ConnStr, 0)
            {
                IdUstawienia = this.IdUstawienia,
                IdProgramu = this.IdProgramu,
                evLog = this.evLog
            };
            // ShowDialog blocks, so the reload below starts only after the dialog closes, whether
            // or not anything was saved.
            action.ShowDialog();

            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        private void edytujAutomatyzacjęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridViewSelectedRowsCollection rows = dGVActions.SelectedRows;

            if (rows != null && rows.Count > 0)
            {
                int id = 0;

                // With several rows selected, id ends up as the last row's Id, so only that record
                // is edited.
                foreach (GridViewRowInfo row in rows)
                {
                    id = (int)row.Cells["Id"].Value;
                }

                var actions = new f_add_action(ConnStrEmo, ConnStr, id)
                {
                    IdUstawienia = this.IdUstawienia,
                    IdProgramu = this.IdProgramu,
                    evLog = this.evLog
                };
                actions.ShowDialog();

                radWaitingBar1.AssociatedControl = panelMain;
                radWaitingBar1.StartWaiting();
                bwLoad.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Zaznacz pozycję do edycji", "Edycja automatyzacji", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dGVActions_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo row)
                    {
                        // A null Id becomes 0, which no query match is expected for, so task stays
                        // null.
                        int Id = row.Cells["Id"].Value == null ? 0 : (int)row.Cells["Id"].Value;

                        using (ralrotro context = new ralrotro(ConnStrEmo))
                        {
                            // The Setting filter keeps this handler from touching records of other
                            // settings, even if the Id matches.
                            var task = context.AutomaticActions.Where(t => t.Setting == IdUstawienia && t.Id == Id).FirstOrDefault();
                            //usuwanie pozycji
                            if (e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                context.SingleDelete(task);
                            }
                            else if (task != null)
                            {
                                // Only the Enable flag is copied from the row. Other cell values
                                // are not written here, and a null cell counts as false.
                                task.Enable = row.Cells["Enable"].Value == null ? false : (bool)row.Cells["Enable"].Value;


                                context.SingleUpdate(task);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (this.evLog != null)
                    {
                        // Only the exception message is logged, not its stack trace.
                        this.evLog.WriteEntry($"Błąd podczas zmiany aktywności automatyzacji: " + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
    }
}
