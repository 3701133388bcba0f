/*
 * Loads the cache rows for one settings id from the database on a background worker, shows them in
 * a grid with a checkbox column, and deletes the checked rows in bulk. On load the waiting bar
 * starts and bwLoad fills lCache off the UI thread; its completion binds the Typ combo column and
 * the grid to lCache. Deletion keys start bwDel, which reads the Mark flags the grid wrote back
 * into lCache, and its completion reruns bwLoad so the grid matches the database again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;
using bralaVik.Helpers;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class ShopCache : RadForm
    {
        private string ConnStrEmo;
        /// <summary>
        /// Value matched against the Settings column, so only this configuration's cache rows are
        /// loaded and shown.
        /// </summary>
        private int IdUstawienia;
        private EventLogHelper _evLog;
        /// <summary>
        /// Shared by both workers and the grid: each load replaces it wholesale, and the grid's
        /// checkboxes set Mark on its items.
        /// </summary>
        private List<model.ViewodelCacheShop> lCache;

        public EventLogHelper evLog
        {
            get { return _evLog; }
            set { _evLog = value; }
        }

        /// <summary>
        /// The connection string and settings id are only stored here; all database work happens
        /// later in the workers.
        /// </summary>
        public ShopCache(string connStrEmo, int idUstawienia)
        {
            evLog = new EventLogHelper(Form1.appBD, "Application");
            lCache = new List<model.ViewodelCacheShop>();
            InitializeComponent();
            ConnStrEmo = connStrEmo;
            IdUstawienia = idUstawienia;
        }

        private void ShopCache_Load(object sender, EventArgs e)
        {
            // Binding the waiting bar to the grid makes it cover the grid while the load runs.
            radWaitingBar1.AssociatedControl = dGVrap;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (model.ralrotro db = new model.ralrotro(ConnStrEmo))
                {
                    // ToList runs the query before the context is disposed at the end of the using
                    // block. Every row starts with Mark false, so checks are cleared after each
                    // reload. If the query throws, the error is logged and lCache keeps its
                    // previous list, initially empty.
                    lCache = db.CacheShops.Where(x => x.Settings == IdUstawienia).Select(x => new model.ViewodelCacheShop
                    {
                        Mark = false,
                        AdditionalInformation = x.AdditionalInformation,
                        Id = x.Id,
                        Name = x.Name,
                        ParentId = x.ParentId,
                        ParentSKU = x.ParentSKU,
                        Settings = x.Settings,
                        ShopId = x.ShopId,
                        SKU = x.SKU,
                        Typ = x.Typ,
                        Updated = x.Updated
                    }).ToList();
                }
            }
            catch (Exception x)
            {
                evLog.WriteEntry("Błąd podczas pobierania cache" + x.Message, EventLogEntryType.Error);
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The combo column maps each stored Typ value, matched on "typ", to its "komunikat"
            // text from lTypes, so it is set up before the grid is bound.
            GridViewComboBoxColumn cmb = dGVrap.Columns["Typ"] as GridViewComboBoxColumn;

            cmb.DataSource = emoToolKit.Eksport.Interface.Produkt.DictionaryShop.lTypes;
            cmb.DisplayMember = "komunikat";
            cmb.ValueMember = "typ";

            dGVrap.DataSource = lCache;
            dGVrap.BestFitColumns();

            radWaitingBar1.StopWaiting();
        }

        private void ShopCache_KeyDown(object sender, KeyEventArgs e)
        {
            // F8 on the form starts deletion of the marked rows without the confirmation that the
            // grid's own handler asks for.
            if (e.KeyCode == Keys.F8)
            {
                // RunWorkerAsync throws on a worker that is already running, so a second key press
                // during a delete is ignored.
                if (!bwDel.IsBusy)
                {
                    radWaitingBar1.AssociatedControl = dGVrap;
                    radWaitingBar1.StartWaiting();
                    bwDel.RunWorkerAsync();
                }
            }
        }

        private void bwDel_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (model.ralrotro db = new model.ralrotro(ConnStrEmo))
                {
                    List<model.CacheShop> xRemove = new List<model.CacheShop>();

                    // Detached entities are built from the marked view rows with the same key
                    // values, so the delete can match rows without loading them first.
                    lCache.Where(x => x.Mark == true).ToList().ForEach(a => xRemove.Add(new model.CacheShop
                    {
                        AdditionalInformation = a.AdditionalInformation,
                        Id = a.Id,
                        Name = a.Name,
                        ParentId = a.ParentId,
                        ParentSKU = a.ParentSKU,
                        Settings = a.Settings,
                        ShopId = a.ShopId,
                        SKU = a.SKU,
                        Typ = a.Typ,
                        Updated = a.Updated
                    }));

                    // Deletes are sent in batches of up to 1000; for example 2500 marked rows go
                    // in three batches.
                    db.BulkDelete(xRemove, options => options.BatchSize = 1000);
                }
            }
            catch (Exception x)
            {
                evLog.WriteEntry("[bwDel_DoWork] : " + x.Message, EventLogEntryType.Error);
            }
        }

        private void dGVrap_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing 't' in the grid starts deletion the same way, with no confirmation or mark
            // check.
            if (e.KeyChar == 't')
            {
                if (!bwDel.IsBusy)
                {
                    radWaitingBar1.AssociatedControl = dGVrap;
                    radWaitingBar1.StartWaiting();
                    bwDel.RunWorkerAsync();
                }
            }
        }

        private void bwDel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Reloading after every delete, even a failed one, refreshes lCache and the grid from
            // the database.
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        private void dGVrap_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8 || e.KeyCode == Keys.Delete)
            {
                if (!bwDel.IsBusy)
                {
                    // A confirmation is shown only when at least one row is checked; otherwise a
                    // warning is shown and nothing runs.
                    if (lCache.Where(x => x.Mark == true).Count() > 0)
                    {
                        if (MessageBox.Show("Czy jesteś pewien, że chcesz usunąć biężące cache, dla wszystki produktów?", "Potwierdź", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            radWaitingBar1.AssociatedControl = dGVrap;
                            radWaitingBar1.StartWaiting();
                            bwDel.RunWorkerAsync();
                        }
                    }
                    else
                    {
                        MessageBox.Show("Nie zaznaczone wszystitego do usunięcia?", "Nie czego rozumeim", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                }
            }
        }
    }
}
