/*
 * Shows the Document_Processing rows whose proc_SklepId equals IdUstawienia in a grid, and lets
 * the user refresh or delete them. On load and on F5, bwLoad queries the rows on a worker thread,
 * and its completion handler binds the Status combo column and then the grid. F8 starts bwDel,
 * which deletes every row for the same id and then starts a reload. Both workers report failure
 * through the shared ErrMsg field, which each DoWork clears first and each completion handler
 * reads. When the grid raises a Remove change, RowsChanged also deletes the matching database row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.model;
using emoToolKit.Eksport.Interface.Status;

namespace subiekt2sklep.Formatki.Sklep {
    public partial class sklep_block_cs : Telerik.WinControls.UI.RadForm {
        /// <summary>
        /// Must be set before the form loads, because Load starts the query that filters on it;
        /// left unset it stays 0 and matches rows with proc_SklepId 0.
        /// </summary>
        public int IdUstawienia {get;set;}
        /// <summary>
        /// Replaced whole on each successful load; if a load fails, the list keeps its earlier
        /// contents.
        /// </summary>
        List<Document_Processing> lProcessing;
        /// <summary>
        /// Source for the Status combo column: Id matches the short stored in Platnosc, and Name is
        /// what the grid shows.
        /// </summary>
        List<ShopStatus> lTypeDoc;
        /// <summary>
        /// An empty string means the last worker run succeeded; any other value holds the exception
        /// message with a prefix.
        /// </summary>
        string ErrMsg;
        public sklep_block_cs() {
            lProcessing = new List<Document_Processing>();
            lTypeDoc = new List<ShopStatus> {
                new ShopStatus { Id = 2, Name = "Opłacone"},
                new ShopStatus { Id = 1, Name = "Nieopłacone"},
                new ShopStatus { Id = 0, Name = "Nierozpoczęte"},
            };
            ErrMsg = string.Empty;
            InitializeComponent();
        }

        private void sklep_block_cs_Load(object sender, EventArgs e) {
            // The completion handler always stops the waiting bar, whether the load failed or
            // succeeded.
            bwLoad.RunWorkerAsync();
            radWaitingBar1.AssociatedControl = dGVzam;
            radWaitingBar1.StartWaiting();
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e) {
            ErrMsg = string.Empty;
            try {
                Thread.Sleep(1500);
                using(ralrotro db = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10))) {
                    // Runs on the worker thread; the result is only bound to the grid later, in
                    // the completion handler on the UI thread.
                    lProcessing = db.Documents_Processing.Where(n => n.proc_SklepId == IdUstawienia).ToList();
                }
            } catch(Exception ex) {
                ErrMsg = "Wystąpił błąd: " + ex.Message;
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if(!string.IsNullOrEmpty(ErrMsg)) {
                MessageBox.Show("Sprawdź połączenie z bazą danych! \n" + ErrMsg, "Błąd połączenia!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } else {
                // The combo gets its data before the grid is bound, so stored Platnosc values such
                // as 2 already show as their names when the rows appear.
                Telerik.WinControls.UI.GridViewComboBoxColumn combo = dGVzam.Columns["Platnosc"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                combo.DataSource = lTypeDoc;
                combo.DisplayMember = "Name";
                combo.ValueMember = "Id";
                dGVzam.DataSource = lProcessing;
            }
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Only the first item in e.NewItems is looked at. Errors are shown in a message box, not
        /// rethrown.
        /// </summary>
        private void dGVzam_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e) {
            if(e.NewItems!=null && e.NewItems.Count>0) {
                try {
                    Telerik.WinControls.UI.GridViewDataRowInfo row = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if(row != null) {
                        using(ralrotro db = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10))) {
                            if(e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove) {
                                // The grid column declares long, so the value is converted rather
                                // than cast; a null id becomes 0, which matches no row. Runs
                                // only when the collection event reports a Remove of the first new
                                // item.
                                int id = row.Cells["proc_Id"].Value == null ? 0 : Convert.ToInt32(row.Cells["proc_Id"].Value);
                                var entityToDelete = db.Documents_Processing.Where(w => w.proc_Id == id);
                                // Deletes straight from the database, separately from bwDel, and
                                // the grid is not reloaded afterwards.
                                db.BulkDelete(entityToDelete );
                            }
                        }
                    }
                } catch(Exception ex) {
                    MessageBox.Show("Wystąpił błąd: " + ex.Message, "Błąd połączenia!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// F8 deletes all rows for this shop and F5 reloads them; each key is ignored while its own
        /// worker is busy.
        /// </summary>
        private void dGVzam_KeyDown(object sender, KeyEventArgs e) {
            if(e.KeyCode == Keys.F8) {
                if(!bwDel.IsBusy) {
                    radWaitingBar1.Text = "Usuwanie danych";
                    radWaitingBar1.StartWaiting();
                    bwDel.RunWorkerAsync();
                }
            } else if(e.KeyCode == Keys.F5) {
                if(!bwLoad.IsBusy) {
                    radWaitingBar1.Text = "Odświeżanie danych";
                    radWaitingBar1.StartWaiting();
                    bwLoad.RunWorkerAsync();
                }
            }
        }

        private void bwDel_DoWork(object sender, DoWorkEventArgs e) {
            ErrMsg = string.Empty;
            try {
                Thread.Sleep(1500);
                using(ralrotro db = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10))) {
                    // The rows are read into a list first, and that list is then passed to
                    // BulkDelete, even when it is empty.
                    var entityToDelete = db.Documents_Processing.Where(n => n.proc_SklepId == IdUstawienia).ToList();
                    db.BulkDelete(entityToDelete);
                }
            } catch(Exception ex) {
                ErrMsg = "Wystąpił błąd: " + ex.Message;
            }
        }   

        private void bwDel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            if(!string.IsNullOrEmpty(ErrMsg)) {
                MessageBox.Show("Wystąpił błąd: " + ErrMsg, "Błąd połączenia!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On error no reload starts, so the grid still shows the rows from before the
                // delete.
                return;
            } else {
                MessageBox.Show("Dane usunięto prawidłowo", "Ok", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The spinner is started again here because the reload's completion handler stops
                // it.
                if(!bwLoad.IsBusy) {
                    bwLoad.RunWorkerAsync();
                    radWaitingBar1.StartWaiting();
                }
            }
        }

        /// <summary>
        /// Cancels the grid's own copy and puts only the current cell's text on the clipboard.
        /// Copying several selected rows yields just the focused cell's value, and a null cell
        /// copies nothing.
        /// </summary>
        private void dGVzam_Copying(object sender, Telerik.WinControls.UI.GridViewClipboardEventArgs e) {
            e.Cancel = true;
            if(dGVzam.CurrentCell.Value != null) {
                e.DataObject.SetData(DataFormats.Text, false, dGVzam.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }
    }
}
