/*
 * Handles the export marking of the invoice list for the chosen shop setting, driving three
 * BackgroundWorkers that share the waiting bar and the document list lDocuments. bwZmienEksport
 * marks every loaded document as hidden or shown and stores each mark in the eksport_faktur table;
 * its completion, like F5 or the load menu item, restarts bWload. bWexport only reports progress
 * here, and when it completes it either shows the report and reloads or closes the form. The ukryj
 * flag must be set before bwZmienEksport starts, because its DoWork reads it.
 */
using subiekt2sklep.Formatki.Sklep;
using bralaVik;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_faktury : RadForm
    {

        /// <summary>
        /// Mapuje wartość flagi dokumentu z Subiekta GT na numer typu dokumentu.
        /// </summary>
        public int SubiektFlagMap(int typ)
        {
            switch (typ)
            {
                case 2:
                    return 4;
                case 11:
                    return 12;
                case 21:
                    return 6;
                case 16:
                    return 8;
                default:
                    return 0; // nieznany typ
            }
        }

        private void bWexport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the form has closed, and touching disposed controls
            // would throw.
            if (this.IsDisposed || this.Disposing)
                return;
            radWaitingBar1.StopWaiting();
            butExport.Enabled = true;
            butPrzerwa.Enabled = false;
            // When wTle is set the form closes without showing the report or reloading the list.
            if (!wTle)
            {
                if (chkRaport.Checked)
                {
                    Sklep.sklep_raport raport = new sklep_raport
                    {
                        Path = string.Empty,
                        Report = report
                    };

                    raport.ShowDialog();
                }
                // The IsBusy guard skips the reload if a load is already running, because
                // RunWorkerAsync throws on a busy worker.
                if (!bWload.IsBusy)
                {
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bWload.RunWorkerAsync();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void bWexport_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            decimal procent = 0;
            // ProgressPercentage is treated as a count of processed documents, not a percentage,
            // and is scaled against documents whose Eksport flag is false. For example, 5 of 20
            // such documents shows "25.00%".
            int countPozycjiWszystkich = lDocuments.Where(a => !a.Eksport).Count();
            // An empty set would divide by zero, so the text is left unchanged.
            if (countPozycjiWszystkich > 0)
            {
                procent = Math.Round((decimal)e.ProgressPercentage / (decimal)countPozycjiWszystkich * 100, 2);
                radWaitingBar1.Text = string.Format("{0}%", procent);
            }
        }

        private void odznaczDoEksportuToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Zmienić oznaczenia wszystkich faktur do eksportu na otwarte?" +
                Environment.NewLine + "Zmiana faktur z eksportu i ich widoczności w raportach zostanie usunięta!",
                "Uwaga!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                // A click while the worker is running is ignored with no message.
                if (!bwZmienEksport.IsBusy)
                {
                    // ukryj is read in bwZmienEksport_DoWork and decides the mark written, so it
                    // has to be set before RunWorkerAsync.
                    ukryj = false;
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bwZmienEksport.RunWorkerAsync();
                }

            }
        }

        private void zaznaczDoEksportuToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Zmienić oznaczenia wszystkich faktur do eksportu na ukryte?",
                "Uwaga!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                if (!bwZmienEksport.IsBusy)
                {
                    ukryj = true;
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bwZmienEksport.RunWorkerAsync();
                }

            }
        }

        private string GetDocumentSK(Documents dr)
        {
           // Null strings and null ids become empty strings and 0, so a null field and an empty
           // field give the hashing helper the same input.
           return emoToolKit.objekty.JsonSerializeObject.CalculateMD5Hash(new DocumentsSK
            {
                adrh_Kod = !string.IsNullOrEmpty(dr.adrh_Kod) ? dr.adrh_Kod : string.Empty,
                adrh_Kraj = !string.IsNullOrEmpty(dr.adrh_Kraj) ? dr.adrh_Kraj : string.Empty,
                dok_PlatnikId = dr.dok_PlatnikId ?? 0,
                adrh_Miejscowosc = !string.IsNullOrEmpty(dr.adrh_Miejscowosc) ? dr.adrh_Miejscowosc : string.Empty,
                adrh_NazwaPelna = !string.IsNullOrEmpty(dr.adrh_NazwaPelna) ? dr.adrh_NazwaPelna : string.Empty,
                adrh_NIP = !string.IsNullOrEmpty(dr.adrh_NIP) ? dr.adrh_NIP : string.Empty,
                adrh_Ulica = !string.IsNullOrEmpty(dr.adrh_Ulica) ? dr.adrh_Ulica : string.Empty,
                dok_CenyKurs = dr.dok_CenyKurs,
                dok_DataWyst = dr.dok_DataWyst,
                dok_DoDokId = dr.dok_DoDokId ?? 0,
                dok_DoDokNrPelny = !string.IsNullOrEmpty(dr.dok_DoDokNrPelny) ? dr.dok_DoDokNrPelny : string.Empty,
                dok_Id = dr.dok_Id,
                dok_NrPelny = !string.IsNullOrEmpty(dr.dok_NrPelny) ? dr.dok_NrPelny : string.Empty,
                dok_OdbiorcaAdreshId = dr.dok_OdbiorcaAdreshId ?? 0,
                dok_OdbiorcaId = dr.dok_OdbiorcaId ?? 0,
                dok_PlatnikAdreshId = dr.dok_PlatnikAdreshId ?? 0,
                dok_PlatTermin = dr.dok_PlatTermin,
                dok_Typ = dr.dok_Typ,
                dok_TypEksport = dr.dok_TypEksport ?? 0,
                dok_Waluta = dr.dok_Waluta,
                dok_WartBrutto = dr.dok_WartBrutto,
                dok_WartNetto = dr.dok_WartNetto,
                dok_WartVat = dr.dok_WartVat,
                DostawaKod = !string.IsNullOrEmpty(dr.DostawaKod) ? dr.DostawaKod : string.Empty,
                DostawaKraj = !string.IsNullOrEmpty(dr.DostawaKraj) ? dr.DostawaKraj : string.Empty,
                DostawaMiejscowosc = !string.IsNullOrEmpty(dr.DostawaMiejscowosc) ? dr.DostawaMiejscowosc : string.Empty,
                DostawaNazwa = !string.IsNullOrEmpty(dr.DostawaNazwa) ? dr.DostawaNazwa : string.Empty,
                DostawaNIP = !string.IsNullOrEmpty(dr.DostawaNIP) ? dr.DostawaNIP : string.Empty,
                DostawaUlica = !string.IsNullOrEmpty(dr.DostawaUlica) ? dr.DostawaUlica : string.Empty,
                fp_Nazwa = !string.IsNullOrEmpty(dr.fp_Nazwa) ? dr.fp_Nazwa : string.Empty,
                fp_Termin = dr.fp_Termin ?? 0,
                kh_Email = !string.IsNullOrEmpty(dr.kh_Email) ? dr.kh_Email : string.Empty,
                Telefon = !string.IsNullOrEmpty(dr.Telefon) ? dr.Telefon : string.Empty,
            });
        }

        private void OdkryjUkryj(string _tekst, bool _eksport)
        {
            try
            {
                int i = 0;
                int maxv = lDocuments.Count;

                // Every document in memory is flagged before any database write, so the grid data
                // changes even if a later write fails.
                foreach (var d in lDocuments)
                {
                    d.Eksport = _eksport;
                    d.SK = string.Empty;
                }
                using (var context = new model.ralrotro(ConnStrEmo))
                {
                    // Each document gets one SingleMerge call in one shared context, keyed by
                    // document id and the current IdUstawienia.
                    foreach (var dr in lDocuments)
                    {
                        var sk = GetDocumentSK(dr);
                        context.SingleMerge(
                            new model.eksport_faktur
                            {
                                eksz_Data = DateTime.Now,
                                eksz_Eksport = _eksport,
                                eksz_Id = dr.dok_Id,
                                eksz_SK = dr.SK,
                                eksz_Sklep = IdUstawienia
                            });
                        // i is reported before it is incremented, so progress runs from 0 to
                        // maxv-1 of maxv.
                        bwZmienEksport.ReportProgress(i, string.Format("{0}/{1}-{2}", i, maxv, _tekst));
                        i = i + 1;
                    }
                }
            }
            catch (Exception Exp)
            {
                if (evLog != null)
                    evLog.WriteEntry(string.Format("Błąd:{0}", Exp.Message), EventLogEntryType.Error);
            }
        }

        private void dGVzam_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid;
            try
            {
                grid = (DataGridView)sender;
                // Only edits to the Eksport column are saved, and each one is written at once for
                // that single document.
                if (grid.Columns[e.ColumnIndex].Name == "Eksport")
                {
                    bool status = false;
                    int idzam = 0;

                    // A value that fails to parse leaves status false or idzam 0. A null cell
                    // value throws on ToString and is reported in the message box.
                    bool.TryParse(grid.Rows[e.RowIndex].Cells["Eksport"].Value.ToString(), out status);
                    int.TryParse(grid.Rows[e.RowIndex].Cells["dok_Id"].Value.ToString(), out idzam);

                    subiekt2sklep.model.Method2Model.ZmienEksport(idzam, status, IdUstawienia, Form1.GetConnStr(Form1.ralrotroBD, 10), null);

                }
            }
            catch (Exception Exp)
            {
                System.Windows.Forms.MessageBox.Show(this, Exp.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

            }
            finally
            {
                grid = null;
            }

        }

        private void bwZmienEksport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The flag is passed as the _eksport value, so hiding writes Eksport true and showing
            // writes false.
            if (ukryj)
            {
                OdkryjUkryj("Ukrywanie - ", ukryj);
            }
            else
            {
                OdkryjUkryj("Pokazywanie - ", ukryj);
            }
        }

        private void bwZmienEksport_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            decimal procent = 0;
            // Unlike the export progress, this one divides by every loaded document. For example,
            // 10 of 40 shows "25.00%".
            int countPozycjiWszystkich = lDocuments.Count();
            if (countPozycjiWszystkich > 0)
            {
                procent = Math.Round((decimal)e.ProgressPercentage / (decimal)countPozycjiWszystkich * 100, 2);
                radWaitingBar1.Text = string.Format("{0}%", procent);
            }
        }

        private void bwZmienEksport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // After marks change, the list is reloaded so the grid reflects the stored state,
            // unless a load is already running.
            if (!bWload.IsBusy)
            {
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
        }

        private void załadujLinieDokumentuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bWload.IsBusy)
            {
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Any exception from the forced collection is swallowed so closing the form cannot fail
        /// here.
        /// </summary>
        private void s_faktury_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                GC.Collect();
            }
            catch (Exception)
            {
            }
        }

        private void dGVzam_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // The default grid copy is cancelled and replaced with the current cell's text only.
            // If that cell is empty, nothing reaches the clipboard.
            e.Cancel = true;
            if (dGVzam.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, dGVzam.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }

        private void dGVzam_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 in the grid starts the same reload as the menu item, guarded against a busy
            // worker.
            if (e.KeyCode == Keys.F5)
            {
                if (!bWload.IsBusy)
                {
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bWload.RunWorkerAsync();
                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components and is disposed only on an explicit
            // Dispose, not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
