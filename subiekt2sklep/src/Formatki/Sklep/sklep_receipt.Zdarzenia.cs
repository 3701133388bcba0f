/*
 * Drives the receipt export form through two background workers. The load worker's completion
 * binds the loaded orders to the grid. In background mode (wTle) it then starts the export worker
 * at once. Otherwise it waits for the grid's auto-filter and starts the export only when wTle2 is
 * set. The export worker stores its interrupt flag, error text and report in form fields, which
 * its completion handler reads on the UI thread to open a report form or close this one. Rows of
 * type Receipt in Documents_Processing are deleted on close, by a confirmed menu action, or by age
 * through a static helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using emoToolKit.ERP;
using emoToolKit.Eksport.Interface.Documents;
using subiekt2sklep.model;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_receipt : RadForm
    {
        #region raport

        /// <summary>
        /// Sends nothing, silently, unless password, user, sender, host and recipient are all
        /// non-blank and the port is positive. An empty report still sends a table with only the
        /// header row. A failed send is written to the event log only when evLog is non-null.
        /// </summary>
        private static void SendRaport(List<RaportReceipt> report, SMTP uSMTP, bralaVik.Helpers.EventLogHelper evLog)
        {
            if (!String.IsNullOrWhiteSpace(uSMTP.Pwd) && !String.IsNullOrWhiteSpace(uSMTP.User) && !String.IsNullOrWhiteSpace(uSMTP.Mail) && !string.IsNullOrWhiteSpace(uSMTP.Host) && !string.IsNullOrWhiteSpace(uSMTP.To) && uSMTP.Port > 0)
            {
                email xMail = new email(uSMTP.Pwd, uSMTP.User, uSMTP.Mail, uSMTP.Host, uSMTP.To, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);
                
                xMail.Subject = @"Raport eksportu do Nexo PRO";
                xMail.isHTML = true;
                string strBody = "";
                strBody += "<table style=\"border-collapse: collapse;\">";
                strBody += string.Format("<tr style=\"background-color: {0};\"><td style='width: 50px;'><b>Id</b></td><td style='width: 140px;'><b>Faktura</b></td><td style='width: 220px'><b>Klient</b></td><td style='width: 400px;'><b>Komunikat</b></td><td style='width: 150px;'><b>Kurier</b></td><td style='width: 200px;'><b>Sklep</b></td></tr>", @"#c4c4c4");

                foreach (RaportReceipt r in report)
                {
                    // The courier column is always left blank, and every data row gets the same
                    // fixed background colour through placeholder {4}.
                    strBody += string.Format("<tr style=\"background-color: {4};\"><td style='width: 50px;'>{0}</td><td style='width: 140px;'>{1}</td><td style='width: 220px'>{2}</td><td style='width: 400px;'>{3}</td><td style='width: 150px;'></td><td style='width: 200px;'>{5}</td></tr>", r.Id, r.Faktura, r.Klient, r.Komunikat, "#999", r.Sklep);
                }
                strBody += "</table>";
                xMail.HTML = strBody;
                if (!xMail.Send(uSMTP.To, null) && evLog != null)
                {
                    evLog.WriteEntry(@"Błąd wysyłki wiadomości: " + xMail.ErrMsg, EventLogEntryType.Error);
                };
            };
        }
        #endregion
        #region zdarzenie

        /// <summary>
        /// Runs on the UI thread after the load worker finishes, so the controls below can be
        /// touched directly.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker can finish after the form has been closed, and touching controls of a
            // disposed form would throw.
            if (this.IsDisposed || this.Disposing)
                return;

            radWaitingBar1.StopWaiting();
            radWaitingBar1.Visible = false;

            // Only an exactly empty errMsg counts as success; a null errMsg also takes the error
            // branch.
            if (errMsg == string.Empty)
            {
                try
                {
                    dGVzam.DataSource = xViewer;
                    panel.Visible = true;

                    this.Text = string.Format(@"Przetwarzanie [{0}]", @iloscZamowien);

                    // Background mode needs no user: the form is disabled, progress 1 is reported,
                    // and the export starts straight away.
                    if (wTle)
                    {
                        butPrzerwa.Enabled = true; //zezwolenie na przerwanie
                        butExport.Enabled = false; //zablokowanie przycisku exportu
                        bWexport.ReportProgress(1, @"Przetwarzanie w tle");
                        this.Enabled = false;
                        bWexport.RunWorkerAsync();
                    }
                    else
                    {
                        // The export starts only after this delay, and only when wTle2 is set;
                        // otherwise the user starts it with the export button.
                        s_produkty.TimeAutoFilterDelay(dGVzam, 1000); //dodatkowe czekanie na spokoj
                        if (wTle2)
                        {
                            radWaitingBar1.Visible = true;
                            butPrzerwa.Enabled = true; //zezwolenie na przerwanie
                            butExport.Enabled = false; //zablokowanie przycisku exportu
                            radWaitingBar1.Text = @"Export";
                            radWaitingBar1.AssociatedControl = panel;
                            radWaitingBar1.StartWaiting();

                            bWexport.RunWorkerAsync();
                        }
                    }
                }
                catch (Exception) 
                {
                    panel.Visible = true;
                    butExport.Enabled = false; //zablokowanie przycisku exportu
                    this.Close();
                }
            }
            else
            {
                // Interactive mode shows the error in a dialog; background mode only logs it (when
                // evLog exists) and closes.
                if (!wTle) { MessageBox.Show(this, @"Błąd procedury" + Environment.NewLine + errMsg, @"Export", MessageBoxButtons.OK, MessageBoxIcon.Error); butExport.Enabled = false; this.Close(); } //zablokowanie przycisku exportu
                else
                {
                    if (evLog != null) evLog.WriteEntry(@"Błąd w przetwarzaniu automatycznym" + Environment.NewLine + errMsg, EventLogEntryType.Error);
                    this.Close();
                }
            }
        }

        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            // The single-order flag passed to export is true when OneOrderIDs has entries or
            // OneOrder is set. The results are assigned here on the worker thread and read only in
            // bWexport_RunWorkerCompleted, after the worker has ended.
            ExportResult xExportResult = export((BackgroundWorker)sender, this.evLog, this.IdUstawienia, this.IdProgramu, this.uProdukty, this.uSMTP, this.xInvoice, this.xViewer, this.uFTP, this.uWebserwis, @OneOrderIDs.Count > 0 || OneOrder, this.ConnStr, this.ConnStrEmo, this.IsCheckFileBWS, this.WersjaNexo);
            przerwij = xExportResult.przerwij;
            errMsg = xExportResult.errMsg;
            xReport = xExportResult.Report;
        }
        #endregion
        #region zdarzenie

        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal precent=0;

            int ilosc = xInvoice.Count();
            if (ilosc > 0)
            {
                // ProgressPercentage is used as a count of processed invoices, not a percentage.
                // For example, 50 processed out of 200 in xInvoice gives 50/200*100 = 25.00 %.
                // When xInvoice is empty the label is left unchanged, which avoids dividing by
                // zero.
                precent = Math.Round((decimal)e.ProgressPercentage / ilosc * 100, 2);

                radWaitingBar1.Text = string.Format(@"Exportowanie {0} %", @precent);
            }
        }
        #endregion

        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.IsDisposed || this.Disposing)
                return;

            radWaitingBar1.StopWaiting();
            radWaitingBar1.Visible = false;

            // The report form opens only for an interactive run that was not interrupted, and the
            // grid is then emptied. In background mode the form closes itself, which runs the
            // FormClosed cleanup.
            if (!przerwij && !wTle)
            {
                var rap = new sklep_rap();
                rap.MdiParent = MdiParent;
                rap.xReportReceipt = xReport;
                rap.Show();
                dGVzam.DataSource = null;
                dGVzam.Rows.Clear();
            }
            butExport.Enabled = true;
            butPrzerwa.Enabled = false;
            if (wTle) this.Close();
        }

        private void dGVzam_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // Cancelling the grid's own copy and setting the data object puts only the current
            // cell's text on the clipboard. A null cell value leaves the clipboard data unset.
            e.Cancel = true;
            if (dGVzam.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, dGVzam.CurrentCell.Value.ToString());
            }
        }

        /// <summary>
        /// Deletes this shop's Receipt processing rows dated 30 minutes ago or earlier, by local
        /// time. At 12:00, for example, rows up to and including 11:30 are removed. Any exception
        /// is swallowed, so a failure leaves the rows in place without a log entry.
        /// </summary>
        private static void RemoveProcessing(int IdUstawienia,string ConnStrEmo)
        {
            DateTime TerazOd1godzin30 = DateTime.Now.AddMinutes(-30);
            try
            {
                using (ralrotro ralrotro = new ralrotro(ConnStrEmo))
                {
                    List<Document_Processing> proc = ralrotro.Documents_Processing.Where(w => w.proc_TypeId == (int)ProcessingType.Receipt && w.proc_SklepId == IdUstawienia && w.proc_Date <= TerazOd1godzin30).ToList();
                    if (proc.Count > 0)
                    {
                        ralrotro.BulkDelete(proc);
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Removes only the processing rows that match one of this form's orders on number, id,
        /// shop and type. Rows for other orders or shops stay. Errors are logged, not rethrown, so
        /// closing always completes.
        /// </summary>
        private void sklep_receipt_FormClosed(object sender, FormClosedEventArgs e)
        {
            //usun zaimportowane
            try
            {
                using (ralrotro ralrotro = new ralrotro(ConnStrEmo))
                {
                    foreach (Order zDok in xInvoice)
                    {
                        List<Document_Processing> proc = ralrotro.Documents_Processing.Where(w => w.proc_Number == zDok.receipt_full_nr && w.proc_SklepId == IdUstawienia && w.proc_TypeId == (int)ProcessingType.Receipt && w.proc_NumberId == zDok.receipt_id).ToList();
                        // BulkDelete is called for every order, even when its query found no rows.
                        ralrotro.BulkDelete(proc);
                    }
                }
                // Forces a collection after the context has been disposed.
                GC.Collect();
            }
            catch (Exception ex)
            {
                if (evLog != null) evLog.WriteEntry(@"Błąd usunięcia procesu: " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// After confirmation, deletes every Receipt processing row for this shop whatever its date
        /// or order, then reloads the orders. Any exception, including one from the delete or from
        /// starting the loader, is logged rather than shown.
        /// </summary>
        private void tSMIRemoveProcessing_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(@"Czy na pewno chcesz anulować wszystkie dokumenty", @"Anulowanie of line", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    using (ralrotro ralrotro = new ralrotro(ConnStrEmo))
                    {
                        List<Document_Processing> proc = ralrotro.Documents_Processing
                            .Where(w => w.proc_SklepId == IdUstawienia && w.proc_TypeId == (int)ProcessingType.Receipt).ToList();
                        ralrotro.BulkDelete(proc);
                    }
                    radWaitingBar1.Text = @"Pobieram zamówienia";
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bWload.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null) evLog.WriteEntry(@"Błąd w procesie anulowania of line: " + ex.Message, EventLogEntryType.Error);
            }
        }

        private void dGVzam_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 reloads only when the load worker is idle, because RunWorkerAsync throws
            // InvalidOperationException on a busy BackgroundWorker.
            if (e.KeyCode == Keys.F5 && !bWload.IsBusy)
            {
                radWaitingBar1.Text = @"Pobieram zamówienia";
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components before the base form disposes its own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
