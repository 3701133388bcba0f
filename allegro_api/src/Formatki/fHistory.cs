/*
 * Loads the log entries for one order in one shop setting on a background worker, then shows them
 * in a paged, read-only grid where each row expands into a child grid holding that entry's message
 * and JSON. Loading starts when the form loads, and again on F5 if the worker is idle. DoWork
 * fills the two lists away from the UI thread, and RunWorkerCompleted binds them and rebuilds the
 * child template and relation on every load. The caller has to set IdUstawienia and OrderID before
 * the form loads, because both queries filter on them; NumerERP and evLog are optional.
 */
using allegro_api.Models;
using allegro_api.Models.Helpers;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using emoToolKit;
using emoToolKit.typlogow;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki
{
    public partial class fHistory : Telerik.WinControls.UI.RadForm
    {
        private string ConnStrEmo;
        public int IdUstawienia { get; set; }
        public EventLogHelper evLog { get; set; }
        public int OrderID { get; set; }
        public string NumerERP { get; set; } = string.Empty;
        wyslane logInsert;
        /// <summary>
        /// Filled on the worker thread and read in RunWorkerCompleted on the UI thread, which runs
        /// only after DoWork has finished. If DoWork throws, both lists keep whatever they held
        /// before, and the grid binds those.
        /// </summary>
        private List<Orders> lHistories = new List<Orders>();
        private List<Details> lDetails = new List<Details>();

        public fHistory(string connStrEmo)
        {
            InitializeComponent();
            this.ConnStrEmo = connStrEmo;
        }

        private void fHistory_Load(object sender, EventArgs e)
        {
            // Tying the waiting bar to the panel makes the spinner sit over the grid area until
            // RunWorkerCompleted stops it.
            this.radWaitingBar1.AssociatedControl = panelMain;
            this.radWaitingBar1.StartWaiting();
            this.bwLoad.RunWorkerAsync();
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (AllegroContext db = new AllegroContext(ConnStrEmo))
                {
                    if (logInsert != null)
                    {
                        wyslane log_old = db.Wyslanes.Where(a => a.log_Id == logInsert.log_Id).FirstOrDefault();
                        if (log_old != null)
                        {
                            wyslane log = new wyslane()
                            {
                                log_Data = logInsert.log_Data,
                                log_IsScheduled = false,
                                log_ExecutionDate = null,
                                log_Dokument = log_old.log_Dokument,
                                log_JSON = string.Empty,
                                log_Msg = logInsert.log_Msg,
                                log_Typ = log_old.log_Typ,
                                log_Sklep = log_old.log_Sklep,
                            };

                            db.SingleInsert(log);
                            logInsert = null;
                        }
                    }

                    // Each log row for this shop and order is paired with the first matching
                    // transaction row, and ShopOrder is taken from that transaction. NumerERP is
                    // not read from the database; the form's own value is copied into every row.
                    // Rows are sorted newest first by log_Data.
                    lHistories = db.Wyslanes.Where(a => a.log_Sklep == IdUstawienia && a.log_Dokument == OrderID)
                        .GroupJoin(db.allegro_aukcje_trans.Where(a => a.allegro_aukcje.au_Sklep == IdUstawienia && a.aut_IdProgramu == OrderID), s => s.log_Dokument, t => t.aut_IdProgramu, (log, zam) => new { log, zam = zam.FirstOrDefault() })
                        .Select(a => new Orders() {
                            log_Id = a.log.log_Id,
                            log_Typ = a.log.log_Typ,
                            OrderId = a.log.log_Dokument,
                            log_Data = a.log.log_Data,
                            log_ExecutionDate = a.log.log_ExecutionDate,
                            log_IsScheduled = a.log.log_IsScheduled,
                            NumerERP = this.NumerERP,
                            ShopOrder = a.zam.aut_Transakcja.ToString()
                        })
                        .OrderByDescending(a => a.log_Data)
                        .ToList();

                    // Builds one Details per log row, using the same shop and order filter, and
                    // keeps log_Id as Id so the grid relation can match children to their parent
                    // row.
                    lDetails = db.Wyslanes.Where(a => a.log_Sklep == IdUstawienia && a.log_Dokument == OrderID)
                        .GroupJoin(db.allegro_aukcje_trans.Where(a => a.allegro_aukcje.au_Sklep == IdUstawienia && a.aut_IdProgramu == OrderID), s => s.log_Dokument, t => t.aut_IdProgramu, (log, zam) => new { log, zam = zam.FirstOrDefault() })
                        .Select(a=> new Details { 
                           Id = a.log.log_Id,
                           Msg = a.log.log_Msg,
                           JSONAction = a.log.log_JSON
                        })
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the event log only when evLog is set; otherwise they are
                // swallowed, and the completed handler still runs.
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu historii zamówień. Opis:" + ex.Message, OrderID.ToString(), EventType.SqlQuery);
                }
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The log_Typ combo column shows status names by matching each row's numeric type to
            // the Id of an entry from StateHelper.GetStatusType.
            GridViewComboBoxColumn gvCb = dgHistories.Columns["log_Typ"] as GridViewComboBoxColumn;
            gvCb.DataSource = StateHelper.GetStatusType();
            gvCb.DisplayMember = "Name";
            gvCb.ValueMember = "Id";

            dgHistories.DataSource = lHistories;
            dgHistories.AutoGenerateHierarchy = true;
            dgHistories.ReadOnly = true;

            // A fresh child template is created on each load, and its columns are generated from
            // the Details properties. Only Msg and JSONAction stay visible; Id is hidden but is
            // still needed for the relation.
            GridViewTemplate details = new GridViewTemplate() { DataSource = lDetails };

            foreach (GridViewDataColumn item in details.Columns)
            {
                if (item.Name == "JSONAction")
                {
                    item.HeaderText = "Akcja";
                }
                else if (item.Name == "Msg")
                {
                    item.HeaderText = "Komunikat";
                }
                else item.IsVisible = false;
            }
            details.ReadOnly = true;
            details.AllowAddNewRow = false;
            details.AllowDeleteRow = false;
            details.AllowEditRow = false;
            details.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;

            // Clearing the old relation and template before adding new ones stops repeated F5
            // reloads from stacking duplicate child levels.
            this.dgHistories.Relations.Clear();
            this.dgHistories.MasterTemplate.Templates.Clear();

            // Links the parent log_Id to the child Id, so expanding a row with log_Id 7 shows the
            // Details entry whose Id is 7.
            GridViewRelation relation = new GridViewRelation(this.dgHistories.MasterTemplate, details);
            relation.ParentColumnNames.Add("log_Id");
            relation.ChildColumnNames.Add("Id");
            this.dgHistories.Relations.Add(relation);
            this.dgHistories.MasterTemplate.Templates.Add(details);
            this.dgHistories.MasterTemplate.Refresh();

            this.radWaitingBar1.StopWaiting();
        }

        private void dgHistories_KeyDown(object sender, KeyEventArgs e)
        {
            // The IsBusy check skips F5 while a load is still running, because a second
            // RunWorkerAsync call on a busy worker throws.
            if(e.KeyCode == Keys.F5 && !bwLoad.IsBusy)
            {
                this.radWaitingBar1.AssociatedControl = panelMain;
                this.radWaitingBar1.StartWaiting();
                this.bwLoad.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Row shape for the master grid; its property names match the FieldName values of the
        /// designer columns, so binding fills those columns.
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
        /// Row shape for the child grid, joined to its parent Orders row through Id.
        /// </summary>
        public class Details
        {
            public string Msg { get; set; }
            public string JSONAction { get; set; }
            public int Id { get; set; }
        }

    }
}
