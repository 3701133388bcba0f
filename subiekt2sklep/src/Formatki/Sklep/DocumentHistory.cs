/*
 * Lists the stored documents for one shop setting in a Telerik grid and lets the user queue or
 * remove them. On load and on F5, a BackgroundWorker reads the rows off the UI thread into
 * lZamowienia, and its completion handler binds them to the grid on the UI thread. The two
 * handlers share errMsg: the worker only records a failure, and the completion handler decides
 * whether to bind or show it. Removing a row runs a database transaction and then starts the same
 * reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Windows.Forms;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.ComponentModel;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class DocumentHistory : RadForm
    {
        private string ConnStrEmo = "";
        private int IdUstawienia = 0;
        private int Dni = 0;
        /// <summary>
        /// Written by bwLoad_DoWork and read by bwLoad_RunWorkerCompleted; empty means the last
        /// load succeeded.
        /// </summary>
        private string errMsg = string.Empty;
        List<model.Document> lZamowienia = new List<model.Document>();
        /// <summary>
        /// Must be set to true by whoever opens the form, otherwise AddRecord refuses to queue
        /// anything and only shows a warning.
        /// </summary>
        private bool isCheckFileBWS = false;

        public bool IsCheckFileBWS
        {
            get { return isCheckFileBWS; }
            set { isCheckFileBWS = value; }
        }

        public DocumentHistory(string connStrEmo, int idUstawienia, int dni)
        {
            InitializeComponent();
            ConnStrEmo = connStrEmo;
            IdUstawienia = idUstawienia;
            Dni = dni;
        }

        /// <summary>
        /// Loading is started here rather than in the constructor, so the form and its spinner are
        /// visible while the query runs.
        /// </summary>
        private void DocumentHistory_Load(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = dgOrders;
            radWaitingBar1.Dock = DockStyle.Fill;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared on every run so an error from an earlier load does not hide a later
            // successful one.
            errMsg = string.Empty;
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // Only rows whose doc_SklepId matches the setting passed to the constructor
                    // are loaded, newest doc_Id first; the list is replaced, not appended to.
                    lZamowienia = db.Documents.Where(x => x.doc_SklepId == IdUstawienia).OrderByDescending(y => y.doc_Id).ToList();
                }
            }
            catch (Exception ex)
            {
                errMsg = "Bład ładowania danych:\r\n" + ex.Message;
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the user has closed the form, and touching disposed
            // controls would throw.
            if (IsDisposed || Disposing)
                return;

            if (string.IsNullOrWhiteSpace(errMsg))
            {
                var colType = dgOrders.Columns["doc_TypeId"] as GridViewComboBoxColumn;
                // The combo column shows the Name of the TranslateType.ModelTyp entry whose Id
                // equals doc_TypeId, so the grid displays a type name instead of the raw number.
                colType.DataSource = TranslateType.ModelTyp;
                colType.DisplayMember = "Name";
                colType.ValueMember = "Id";

                dgOrders.DataSource = lZamowienia;

                // Type 1 and type 2 rows are counted separately for the window title, alongside
                // the total row count.
                var cZam = lZamowienia.Where(x => x.doc_TypeId == 1).Count();
                var cFak = lZamowienia.Where(x => x.doc_TypeId == 2).Count();

                Text = string.Format("Historia (orders: \"{0}\" / invoices: \"{1}\" / showed: \"{2}\")", lZamowienia.Count, cFak, cZam);
            }
            else
            {
                MessageBox.Show(this, errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs on both branches so the spinner stops even when loading failed.
            radWaitingBar1.StopWaiting();
        }

        private void dodajDoKolejkiZamówienieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("zamowienie");
        }

        /// <summary>
        /// Shared by the four queue menu items (which the designer sets Visible = false); queueName
        /// selects the target queue. The value comes from the "Sfera#Id" cell of the first selected
        /// row, or 0 when that cell is null, and is passed as a string to Form1.SetQueue with this
        /// setting's id. Any exception, including a failed cast of the cell value, ends in an error
        /// box.
        /// </summary>
        private void AddRecord(string queueName)
        {
            
            try
            {
                var sr = dgOrders.SelectedRows.FirstOrDefault();
                if (sr != null)
                {
                    if (IsCheckFileBWS)
                    {
                        long value = sr.Cells["Sfera#Id"].Value != null ? (long)sr.Cells["Sfera#Id"].Value : 0;
                        if (Form1.SetQueue(queueName, value.ToString(), IdUstawienia, string.Empty))
                            MessageBox.Show(this, "Pomyślnie dodano do kolejki.", "Powodzenie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                            MessageBox.Show(this, "Wystąpił błąd dodawania do kolejki.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show(this, "Proszę sprawdzić poprawność ustawień BWS.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                    MessageBox.Show(this, "Proszę zaznaczyć rekord do dodania.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Błąd dodawania do kolejki:\r\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dodajDoKolejkiFakturęToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("faktura");
        }

        private void dodajDoKolejkiParagonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("paragon");
        }

        private void dodajDoKolejkiStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddRecord("status");
        }

        private void usuńRekordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var sr = dgOrders.SelectedRows.FirstOrDefault();
            if (sr != null)
            {
                if (MessageBox.Show(this, "Czy na pewno chcesz usunąć dokument?\n\nSpowoduje to jego wysunięcie z listy i umożliwi ponowny eksport.", "Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // A null doc_Id cell becomes 0.
                        var id = sr.Cells["doc_Id"].Value != null ? (int)sr.Cells["doc_Id"].Value : 0;

                        // The delete and both inserts share one transaction, so the document is
                        // removed only if the log entry and the removal record are also written.
                        using (var db = new ralrotro(ConnStrEmo))
                        using (var tx = db.Database.BeginTransaction())
                        {
                            // The lookup also filters on doc_SklepId, so only a document that
                            // belongs to this setting can match.
                            var doc = db.Documents.Where(x => x.doc_SklepId == IdUstawienia && x.doc_Id == id).FirstOrDefault();
                            db.SingleDelete(doc);

                            var w = new wyslane();
                            w.log_Data = DateTime.Now;
                            w.log_Dokument = doc.dok_SubiektId;
                            w.log_Sklep = IdUstawienia;
                            // The entry is a wyslane log row with log_Typ 18 and log_ShopStatus 0;
                            // its message records the ERP and document numbers of the removed
                            // document.
                            w.log_Typ = 18;
                            w.log_ShopStatus = 0;
                            w.log_Msg = string.Format("Dokument wysunięty z listy:\r\n- ERPNumber: \"{0}\"\r\n- DocumentNumber: \"{1}\"", doc.dok_ERPNumber, doc.doc_Number);
                            db.SingleInsert(w);

                            // A document_remove row keeps the ERP number, shop order id, type and
                            // setting of the removed document.
                            var rem = new document_remove();
                            rem.ERPNumber = doc.dok_ERPNumber;
                            rem.RemoveDate = DateTime.Now;
                            rem.ShopOrderId = doc.dok_ShopOrderID.ToString();
                            rem.TypeDoc = doc.doc_TypeId;
                            rem.Setting = IdUstawienia;
                            db.SingleInsert(rem);
                            tx.Commit();
                        }

                        // The grid is refreshed only after a successful commit; if anything fails,
                        // the handler shows the error and the list stays as it was.
                        radWaitingBar1.AssociatedControl = dgOrders;
                        radWaitingBar1.Dock = DockStyle.Fill;
                        radWaitingBar1.StartWaiting();
                        bwLoad.RunWorkerAsync();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Bład usuwania rekordu:\r\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
                MessageBox.Show(this, "Proszę zaznaczyć rekord do usunięcia.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void dgOrders_KeyDown(object sender, KeyEventArgs e)
        {
            // The IsBusy check matters because RunWorkerAsync throws if the worker is still
            // running.
            if (e.KeyCode == Keys.F5 && !bwLoad.IsBusy)
            {
                radWaitingBar1.AssociatedControl = dgOrders;
                radWaitingBar1.Dock = DockStyle.Fill;
                radWaitingBar1.StartWaiting();
                bwLoad.RunWorkerAsync();
            }
        }

        private void dgOrders_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // The grid's own copy is cancelled; only the current cell's value is put on the
            // clipboard as plain text, and nothing is copied when that value is null.
            e.Cancel = true;
            if (dgOrders.CurrentCell.Value != null)
            {
                e.DataObject.SetData(System.Windows.Forms.DataFormats.Text, false, dgOrders.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }
    }
}
