/*
 * Shows a shop's order-history records in a paged, filterable, read-only grid and offers row
 * actions from the context menu. Loading runs on the bwLoad worker: DoWork fills the lZamowienia
 * and lMarketPlaces fields and the errMsg field, and RunWorkerCompleted binds them to the grid on
 * the UI thread, so those three fields are the state shared between the two threads. The queue
 * actions take the first selected row, resolve a shop order id through sklep_zam.getOrderID and
 * pass it to Form1.SetQueue. Delete and unpack write to the database and then start bwLoad again
 * to refresh the grid.
 */
using bralaVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using subiekt2sklep.model;
using System.Data.Entity;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class OrderHistory : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Backs IsCheckFileBWS; while false, AddRecord refuses every queue action and shows a
        /// warning instead.
        /// </summary>
        bool isCheckFileBWS = false;

        /// <summary>
        /// Connection string used for every ralrotro context created in this form, and passed on to
        /// fHistory.
        /// </summary>
        string ConnStrEmo = null;
        int IdUstawienia;
        /// <summary>
        /// Empty means the last load succeeded; DoWork writes it and RunWorkerCompleted reads it to
        /// choose between binding the grid and showing the error.
        /// </summary>
        string errMsg;
        string webserwis;
        int Dni;

        /// <summary>
        /// Replaced on each successful load and then bound as the grid's DataSource.
        /// </summary>
        List<zamowienia> lZamowienia;
        /// <summary>
        /// Marketplaces for this setting plus one synthetic entry; they feed the lz_Marketplace
        /// combo column, which turns stored ids into names.
        /// </summary>
        List<subiekt2sklep.model.MarketPlace> lMarketPlaces;

        /// <summary>
        /// idUstawienia filters every query and write in this form to one shop setting.
        /// </summary>
        public OrderHistory(string connStrEmo, int idUstawienia, int dni)
        {
            errMsg = string.Empty;
            webserwis = string.Empty;
            lZamowienia = new List<zamowienia>();
            lMarketPlaces = new List<subiekt2sklep.model.MarketPlace>();

            // The fields are set before InitializeComponent, so the lists exist before any
            // designer-wired handler can run.
            InitializeComponent();

            ConnStrEmo = connStrEmo;
            IdUstawienia = idUstawienia;
            Dni = dni;
        }

        /// <summary>
        /// event load formy
        /// </summary>
        private void OrderHistory_Load(object sender, EventArgs e)
        {
            // The waiting bar fills panelMain and stays visible until bwLoad_RunWorkerCompleted
            // calls StopWaiting.
            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            radWaitingBar1.StartWaiting();

            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Set by the caller before the queue actions are used, and copied into fHistory when the
        /// history window opens.
        /// </summary>
        public bool IsCheckFileBWS
        {
            get { return isCheckFileBWS; }
            set { isCheckFileBWS = value; }
        }

        /// <summary>
        /// Passed into every WhatNumber sent to sklep_zam.getOrderID.
        /// </summary>
        public string Webserwis
        {
            get { return webserwis; }
            set { webserwis = value; }
        }

        /// <summary>
        /// Handed on unchanged to fHistory.
        /// </summary>
        public EventLogHelper evLog { get; set; }

        /// <summary>
        /// Runs on a worker thread, so it touches only fields and the database and never the
        /// controls; the controls are updated in bwLoad_RunWorkerCompleted.
        /// </summary>
        private void bwLoad_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Cleared first so that an error from an earlier run does not block binding after a
            // successful reload.
            errMsg = string.Empty;

            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // Sorted by lz_Id descending, so the newest records come first on page one of
                    // the 1000-row pages.
                    lZamowienia = db.zamowienia.Where(a => a.lz_Sklep == IdUstawienia).OrderByDescending(b => b.lz_Id).ToList();

                    lMarketPlaces = db.MarketPlaces.Where(a => a.Settings == IdUstawienia).ToList();

                    // The synthetic Id -1 entry lets rows whose lz_Marketplace is -1 show
                    // "Wszystko" in the combo column, since no database marketplace has that id.
                    lMarketPlaces.Add(new subiekt2sklep.model.MarketPlace()
                    {
                        Id = -1,
                        Name = "Wszystko",
                        Settings = IdUstawienia,
                        Active = true
                    });
                }
            }
            catch (Exception ex)
            {
                // If the second query fails after the first has succeeded, lZamowienia already
                // holds new data, but the error branch in RunWorkerCompleted binds nothing.
                errMsg = "Wystąpił błąd podczas pobierania danych. " + ex.Message;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork. On error the grid keeps whatever it showed before.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(errMsg))
            {
                // The combo column is bound before the grid, so marketplace ids already have names
                // to map to when the rows arrive.
                var cm = dgOrders.Columns["lz_Marketplace"] as GridViewComboBoxColumn;
                // Sorting by Name places "Wszystko" alphabetically among the others rather than
                // first. With ValueMember Id, a row holding lz_Marketplace 3 shows the Name of the
                // marketplace whose Id is 3.
                cm.DataSource = lMarketPlaces.OrderBy(a => a.Name);
                cm.DisplayMember = "Name";
                cm.ValueMember = "Id";

                dgOrders.DataSource = lZamowienia;
                dgOrders.BestFitColumns();
            }
            else
            {
                MessageBox.Show(this,
                                errMsg,
                                "Informacja",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

            // Runs in both branches, so the spinner stops after a failed load as well.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// dodaj do kolejki zamówienie
        /// </summary>
        private void dodajDoKolejkiZamówienieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("emo_objectid");
        }

        /// <summary>
        /// dodaj do kolejki 
        /// </summary>
        /// <param name="queueName"></param>
        private void AddRecord(string queueName)
        {
            // Any exception, including a failed cast or a failure inside getOrderID or SetQueue,
            // ends here as an error dialog.
            try
            {
                // Only the first selected row is used, even when several are selected.
                var el = dgOrders.SelectedRows.FirstOrDefault();

                if (el != null)
                {
                    // The queue name passed in picks the export queue; the menu handlers pass
                    // emo_objectid, emo_fs, emo_paragon or emo_status.
                    if (IsCheckFileBWS)
                    {
                        // The cast to long matches the long DataType of the lz_IdSklepu column; a
                        // null cell gives 0, and a null number or GUID gives an empty string.
                        var id = el.Cells["lz_IdSklepu"].Value != null ? (long)el.Cells["lz_IdSklepu"].Value : 0;
                        var numerSklepu = el.Cells["lz_NumerSklepu"].Value != null ? el.Cells["lz_NumerSklepu"].Value.ToString() : string.Empty;
                        var uuid = el.Cells["lz_GUID"].Value != null ? el.Cells["lz_GUID"].Value.ToString() : string.Empty;

                        var wn = new sklep_zam.WhatNumber()
                        {
                            OrderId = id,
                            OrderNumber = numerSklepu,
                            OrderNumberReplace = string.Empty,
                            GUID = uuid,
                            Webserwis = Webserwis,
                        };

                        // The shop order id comes from the id, number and GUID together with
                        // Webserwis, not from the grid's lz_Id.
                        var orderId = sklep_zam.getOrderID(wn);

                        // SetQueue reports success as a bool, and only true produces the
                        // confirmation dialog.
                        if (Form1.SetQueue(queueName, orderId, IdUstawienia, string.Empty))
                            MessageBox.Show(this,
                                            "Dodano rekord do kolejki eksportu.",
                                            "Informacji",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information);
                        else
                            MessageBox.Show(this,
                                            "Wystąpił błąd podczas dodawania do kolejki eksportu.",
                                            "Błąd",
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show(this,
                                        "Uruchom usługę BWS jeśli chcesz skorzystać z tej funkcji.",
                                        "Informacja",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show(this,
                                    "Zaznacz rekord podczas dodawania do kolejki.",
                                    "Informacja",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this,
                                "Wystąpił błąd podczas dodawania. " + ex.Message,
                                "Błąd",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// dodaj do kolejki faktura - emo_fs
        /// </summary>
        private void dodajDoKolejkiFakturęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("emo_fs");
        }

        /// <summary>
        /// dodaj do kolejki paragon - emo_paragon
        /// </summary>
        private void dodajDoKolejkiParagonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("emo_paragon");
        }

        /// <summary>
        /// dodaj do kolejki status - emo_status
        /// </summary>
        private void dodajDoKolejkiStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("emo_status");
        }

        /// <summary>
        /// usuwanie z historii i do kolejki usunięcia
        /// </summary>
        private void usuńRekordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the first selected row is deleted, and only after the user confirms.
            var el = dgOrders.SelectedRows.FirstOrDefault();

            if (el != null)
            {
                if (MessageBox.Show(this,
                                    "Czy na pewno chcesz usunąć wiadomość?",
                                    "Informacja",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // A null lz_Id cell falls back to 0, which the lookup then uses as the id.
                        var id = el.Cells["lz_Id"].Value != null ? (long)el.Cells["lz_Id"].Value : 0;

                        // All the deletes and inserts below share one transaction, so an exception
                        // before Commit discards all of them when tx is disposed.
                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        using (var tx = db.Database.BeginTransaction())
                        {
                            var remove = db.zamowienia.Where(z => z.lz_Sklep == IdUstawienia && z.lz_Id == id).FirstOrDefault();
                            // The entity is still usable in memory after the delete, and the steps
                            // below read its number, GUID and document fields.
                            db.SingleDelete(remove);

                            // Builds the shop order id the same way AddRecord does, so the
                            // document_remove row refers to the same order the queues use.
                            var OrderID = sklep_zam.getOrderID(new sklep_zam.WhatNumber()
                            {
                                OrderId = remove.lz_IdSklepu.GetValueOrDefault(0),
                                OrderNumber = remove.lz_NumerSklepu,
                                OrderNumberReplace = string.Empty,
                                GUID = remove.lz_GUID,
                                Webserwis = Webserwis
                            });

                            // Removes every sent-history entry for this setting whose log_Dokument
                            // matches the order's lz_Zamowienie.
                            var histories = db.wyslane.Where(z => z.log_Sklep == IdUstawienia
                                                            && z.log_Dokument == remove.lz_Zamowienie).ToList();
                            db.BulkDelete(histories);

                            var manyDB = db.ManyDBs.Where(m => m.OrderId == OrderID).ToList();

                            // Records the removal with TypeDoc 0, the shop order id and the ERP
                            // number.
                            document_remove dr = new document_remove()
                            {
                                ERPNumber = remove.lz_NumerERP,
                                ShopOrderId = OrderID,
                                RemoveDate = DateTime.Now,
                                TypeDoc = 0,
                                Setting = IdUstawienia
                            };

                            db.SingleInsert(dr);

                            // Writes a type 17 history entry carrying the ERP number as its
                            // message.
                            wyslane log = new wyslane
                            {
                                log_Data = DateTime.Now,
                                log_Dokument = remove.lz_Zamowienie.GetValueOrDefault(),
                                log_Sklep = IdUstawienia,
                                log_Typ = 17,
                                log_ShopStatus = 0,
                                log_Msg = remove.lz_NumerERP
                            };

                            db.SingleInsert(log);
                            // Nothing is saved until this Commit; the refresh below starts only
                            // after it returns.
                            tx.Commit();
                        }

                        // Here the spinner is attached to dgOrders, while the first load attaches
                        // it to panelMain.
                        radWaitingBar1.AssociatedControl = dgOrders;
                        radWaitingBar1.Dock = System.Windows.Forms.DockStyle.Fill;
                        radWaitingBar1.StartWaiting();

                        bwLoad.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this,
                                        "Wystąpił podczas usuwania błąd. " + ex.Message,
                                        "Błąd",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                }
                
            }
            else
                MessageBox.Show(this,
                                "Zaznacz rekord podczas usuwania.",
                                "Informacja",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
        }

        private void dgOrders_KeyDown(object sender,KeyEventArgs e)
        {
            // The IsBusy check matters because BackgroundWorker.RunWorkerAsync throws
            // InvalidOperationException while a run is still in progress.
            if (e.KeyCode == Keys.F5 && !bwLoad.IsBusy)
            {
                radWaitingBar1.AssociatedControl = dgOrders;
                radWaitingBar1.Dock = System.Windows.Forms.DockStyle.Fill;
                radWaitingBar1.StartWaiting();

                bwLoad.RunWorkerAsync();
            }
        }

        private void dgOrders_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // Cancelling the grid's own copy and setting the data by hand puts only the current
            // cell's value on the clipboard; a null value leaves the clipboard unchanged.
            e.Cancel = true;
            if (dgOrders.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, dgOrders.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }

        private void tsmiUnpack_Click(object sender, EventArgs e)
        {
            var el = dgOrders.SelectedRows.FirstOrDefault();

            if (el != null)
            {
                if (MessageBox.Show(this,
                                    "Czy usunąć spakowane ?",
                                    "Informacja",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // A null lz_Id falls back to 0 before the lookup.
                        var id = el.Cells["lz_Id"].Value != null ? (long)el.Cells["lz_Id"].Value : 0;

                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {

                            // Clearing lz_Spakowano and saving happen in one context with no
                            // explicit transaction, followed by a separate log insert.
                            var z = db.zamowienia.Where(x => x.lz_Sklep == IdUstawienia && x.lz_Id == id).FirstOrDefault();
                            z.lz_Spakowano = false;
                            db.SingleUpdate(z);

                            // Writes a type 22 history entry with the ERP number as its message.
                            wyslane log = new wyslane
                            {
                                log_Data = DateTime.Now,
                                log_Dokument = z.lz_Zamowienie.GetValueOrDefault(),
                                log_Sklep = IdUstawienia,
                                log_Typ = 22,
                                log_ShopStatus = 0,
                                log_Msg = z.lz_NumerERP
                            };

                            db.SingleInsert(log);
                        }

                        // The grid is refreshed only after both writes return without an
                        // exception.
                        radWaitingBar1.AssociatedControl = dgOrders;
                        radWaitingBar1.Dock = System.Windows.Forms.DockStyle.Fill;
                        radWaitingBar1.StartWaiting();

                        bwLoad.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this,
                                        "Wystąpił błąd podczas usuwania spakowanie. " + ex.Message,
                                        "Błąd",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                    }
                }
            }
            else
                MessageBox.Show(this,
                                "Zaznacz rekord",
                                "Informacja",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
        }

        private void tsmiShowHistory_Click(object sender, EventArgs e)
        {
            var el = dgOrders.SelectedRows.FirstOrDefault();

            if (el != null)
            {
                // Convert.ToInt32 narrows the long lz_Id and throws OverflowException for values
                // beyond the Int32 range.
                var id = el.Cells["lz_Id"].Value != null ? Convert.ToInt32(el.Cells["lz_Id"].Value) : 0;

                // The history window gets the same connection, setting, BWS flag and log helper as
                // this form.
                var fhistory = new fHistory(ConnStrEmo)
                {
                    OrderID = id,
                    IsCheckFileBWS = IsCheckFileBWS,
                    evLog = evLog,
                    IdUstawienia = IdUstawienia
                };

                // Opened modally, so this form waits until the history window closes.
                fhistory.ShowDialog();
            }
        }

    }
}
