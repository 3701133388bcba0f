/*
 * Lets the user give a group name to each distinct product feature name for one settings entry,
 * IdUstawienia. Loading the form starts bWload, whose Zaladuj runs off the UI thread. It loads the
 * features through s_cechy.ZaladujCechy, reduces them to distinct names, inserts the names not yet
 * stored and reads every stored row back into lGrupy. bWload_RunWorkerCompleted then binds lGrupy
 * to the grid or shows errMsg, the only state the two share. After that, edits and removals in the
 * grid are written straight to the database, one row per event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using bralaVik;
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using bralaVik.Helpers;
using subiekt2sklep.model;
using Telerik.WinControls;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_cechy_grupuj : Telerik.WinControls.UI.RadForm
    {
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
        public int IdProgramu;
        public bool wTle;
        public int MetodaAktualizacji = 1;
        public int IdUstawienia;
        public DataSet ds;

        /// <summary>
        /// Set by the worker and read by the completion handler; an empty value means the load
        /// succeeded.
        /// </summary>
        string errMsg = string.Empty;

        /// <summary>
        /// Filled on the worker thread and bound only after the worker completes; each successful
        /// load replaces it with a fresh list.
        /// </summary>
        internal List<subiekt2sklep.model.cechy_grupowanie> lGrupy = new List<cechy_grupowanie>();
        EventLogHelper _evLog;
        public Produkty uProdukty;
        /// <summary>
        /// Assigned only in the constructor; every database call opens its own short-lived ralrotro
        /// context with it.
        /// </summary>
        readonly string ConnStr = string.Empty;
        public s_cechy_grupuj(string connStr)
        {
            InitializeComponent();
            ConnStr = connStr;
        }
        /// <summary>
        /// Metoda wykonuje się podczas załadowania formatki
        /// </summary>
        private void s_parametry_Load(object sender, EventArgs e)
        {
            //help
            HelpProvider hlpProvider = new HelpProvider();
            hlpProvider.HelpNamespace = "help.chm";
            hlpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            hlpProvider.SetHelpKeyword(this, "subiekt_cechy.htm");
            //help            

            radWaitingBar1.AssociatedControl = dGProdukty;
            // The spinner is stopped in bWload_RunWorkerCompleted on both the success and the
            // error path.
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        public void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            Zaladuj();
        }

        public void Zaladuj()
        {
            // Cleared first, so an earlier failure does not stop the binding when the load runs
            // again.
            errMsg = string.Empty;
            try
            {
                var res = s_cechy.ZaladujCechy(new s_cechy.LoadInput()
                {
                    evLog = evLog,
                    IdProgramu = IdProgramu,
                    IdUstawienia = IdUstawienia,
                    uProdukty = uProdukty
                });

                if (string.IsNullOrEmpty(res.errMsg))
                {
                    using (ralrotro MyDB = new ralrotro(ConnStr))
                    {
                        // Products with the features Kolor, Kolor and Rozmiar give two rows, each
                        // with an empty group name.
                        var _cechy = res.Products.GroupBy(s => s.Name).Select(a =>
                            new cechy_grupowanie
                            {
                                cg_IdUstawienia = IdUstawienia,
                                cg_NazwaCechy = a.Key,
                                cg_NazwaGrupy = string.Empty
                            });

                        var _cechyInTable = MyDB.cechy_grupowanies.Where(c => c.cg_IdUstawienia == IdUstawienia);

                        // Keeps only names that have no stored row for this setting, so a reload
                        // never duplicates entries or clears group names already set.
                        var cechyInsert = _cechy.GroupJoin(
                            _cechyInTable,
                            s => s.cg_NazwaCechy,
                            t => t.cg_NazwaCechy,
                            (s, t) => new { nInsert = s, old = t.FirstOrDefault() }).
                            Where(a => a.old == null).
                            Select(a => a.nInsert).ToList();
                        // Skips the bulk call when every name is already stored.
                        if (cechyInsert.Count > 0)
                        {
                            MyDB.BulkInsert(cechyInsert);
                        }

                        // Read back after the insert, so the list holds the new rows with the
                        // cg_Id values that dGProdukty_RowsChanged uses to find the stored row.
                        lGrupy = MyDB.cechy_grupowanies.Where(c => c.cg_IdUstawienia == IdUstawienia).ToList();

                    }
                }
                else
                {
                    errMsg = res.errMsg;
                }
            }
            catch (Exception ex)
            {
                // The exception becomes a message instead of being rethrown, so the completion
                // handler gets the text to show.
                errMsg = @"Nie udało się pobrać wszystkich cech z produktów.
Błąd: " + ex.Message;
            }
        }

        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (string.IsNullOrEmpty(errMsg))
            {
                // The completion handler runs on the UI thread, so binding the grid here is
                // allowed.
                dGProdukty.DataSource = lGrupy;
            }
            else
            {
                MessageBox.Show(this, errMsg, "Błąd", MessageBoxButtons.OK);

            }
            radWaitingBar1.StopWaiting();
        }

        private void dGProdukty_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {

                try
                {
                    // Only the first item of the event is processed.
                    var row = e.NewItems[0] as GridViewDataRowInfo;
                    if (row != null)
                    {
                        using (ralrotro MyDB = new ralrotro(ConnStr))
                        {
                            // A missing id becomes 0, which matches no stored row, so conf is null
                            // and no update runs.
                            long cgId = row.Cells["cg_Id"].Value == null ? 0 : (long)row.Cells["cg_Id"].Value;

                            var conf = MyDB.cechy_grupowanies.Where(c => c.cg_Id == cgId).FirstOrDefault();

                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                // A removed row is deleted only when it carries a positive id.
                                if (cgId > 0)
                                {
                                    MyDB.SingleDelete(conf);
                                }
                            }
                            else if (conf != null)
                            {
                                // Only the group name is copied back, and an empty cell is stored
                                // as an empty string.
                                conf.cg_NazwaGrupy = row.Cells["cg_NazwaGrupy"].Value == null ? string.Empty : row.Cells["cg_NazwaGrupy"].Value.ToString();
                                MyDB.SingleUpdate(conf);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is written only when a log is attached, and the grid keeps the
                    // edit either way.
                    if (evLog != null)
                        evLog.WriteEntry("s_cechy_grupuj.dGProdukty_RowsChanged : " + ex.Message, EventLogEntryType.Error);
                }
            }
        }
    }
}
