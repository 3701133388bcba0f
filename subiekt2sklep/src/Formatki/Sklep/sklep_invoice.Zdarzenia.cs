/*
 * Event handlers for a shop invoice form that runs the export on a background worker and shows
 * progress against the number of loaded invoices. When the export finishes, the form either opens
 * a report window or, in background mode, closes itself. makeOrderMsg sends one invoice with the
 * current FTP settings, and SendRaport mails an HTML summary when SMTP is fully configured.
 * Processing markers in the database are removed for the loaded invoices when the form closes, or
 * all at once from a menu. The refresh key, the marker-clearing menu and the file import each
 * reload the list through bWload with the waiting bar over the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_invoice : RadForm
    {
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker itself is passed on so that export can report progress through it.
            export((BackgroundWorker)sender);
        }

        /// <summary>
        /// Returns the result of SetInvoice, or false when any exception is thrown, so callers see
        /// a failed send and a crash the same way.
        /// </summary>
        public bool makeOrderMsg(emoToolKit.Eksport.Interface.Documents.InputInvoice input)
        {
            bool sent = false;
            try
            {
                // The FTP settings are read from uFTP on every call, so changes to uFTP apply to
                // the next invoice sent.
                sent = new emoToolKit.Eksport.zamowienia(Message.Strings.Get(0), IdUstawienia, uWebserwis, uProdukty, ConnStrEmo)
             .SetInvoice(input, new emoToolKit.Eksport.Interface.inputFTP()
             {
                 Host = uFTP.Host,
                 Pwd = uFTP.Pwd,
                 User = uFTP.User,
                 Type = uFTP.Type,
                 Port = uFTP.Port,
                 Passive = uFTP.Pasive,
             });
            }
            catch (Exception ex)
            {
                sent = false;
            }
            return sent;
        }

        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var bw = (BackgroundWorker)sender;

            decimal percent = new decimal();
            // ProgressPercentage is used as a count of processed invoices, not as a percentage: 15
            // of 60 invoices gives 15 / 60 * 100 = 25.00.
            int max = xInvoice.Count();

            // The guard avoids dividing by zero when no invoices are loaded; in that case the bar
            // text stays as it was.
            if (max > 0)
            {
                percent = Math.Round(((decimal)e.ProgressPercentage / (decimal)max) * 100, 2);
                radWaitingBar1.Text = string.Format(Message.Strings.Get(1), percent);
            }
        }

        private void SendRaport(List<Raport> report)
        {
            // Mail is sent only when every SMTP field is non-blank and the port is positive;
            // otherwise the report is dropped without any log entry.
            if (!string.IsNullOrWhiteSpace(uSMTP.Pwd) && !string.IsNullOrWhiteSpace(uSMTP.User) && !string.IsNullOrWhiteSpace(uSMTP.Mail) && !string.IsNullOrWhiteSpace(uSMTP.Host) && !string.IsNullOrWhiteSpace(uSMTP.To) && uSMTP.Port > 0)
            {
                emoToolKit.ERP.email em = new emoToolKit.ERP.email(uSMTP.Pwd, uSMTP.User, uSMTP.Mail, uSMTP.Host, uSMTP.To, uSMTP.SMTPSSL, uSMTP.SMTPTLS, uSMTP.Port);
                em.Subject = Message.Strings.Get(2);
                em.isHTML = true;

                string body = Message.Strings.Get(3);
                body += string.Format(Message.Strings.Get(4), Message.Strings.Get(5));

                foreach (Raport z in report)
                {
                    // Each report entry adds one formatted row, placed between the header built
                    // above and the footer added after the loop.
                    body += string.Format(Message.Strings.Get(6), z.Id, z.Faktura, z.Klient, z.Komunikat, Message.Strings.Get(19), z.Sklep);
                }

                body += Message.Strings.Get(7);

                em.HTML = body;
                // A failed send is logged, with the mailer's error text, only when an event log is
                // available.
                if (!em.Send(uSMTP.To))
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry(Message.Strings.Get(8) + em.ErrMsg, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }

        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Completion can arrive after the form has been disposed, and touching its controls at
            // that point would throw.
            if (IsDisposed || Disposing)
                return;

            // The report window opens and the grid is cleared only for a run that was neither
            // interrupted nor in background mode.
            if (!przerwij && !wTle)
            {
                var rap = new sklep_rap();
                rap.MdiParent = MdiParent;
                rap.xReport = xReport;
                rap.Show();

                this.dGVzam.DataSource = null;
                this.dGVzam.Rows.Clear();
            }

            this.butExport.Enabled = true;
            this.butPrzerwa.Enabled = false;

            this.radWaitingBar1.StopWaiting();
            this.radWaitingBar1.Visible = false;

            // In background mode the form closes itself, which also runs the marker cleanup in
            // FormClosed.
            if (wTle == true)
            {
                this.Close();
            }
        }

        private void zaznaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Viewer v in xViewer)
            {
                v.Import = true;
            }

            // Binding a new BindingSource makes the grid show the changed Import flags.
            var source = new BindingSource();
            source.DataSource = xViewer;

            this.dGVzam.DataSource = source;
        }

        private void odznaczWszystkieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Viewer v in xViewer)
            {
                v.Import = false;
            }

            var source = new BindingSource();
            source.DataSource = xViewer;
            this.dGVzam.DataSource = source;
        }

        private void dGVzam_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // The default grid copy is cancelled, so only the current cell's text reaches the
            // clipboard; an empty cell puts nothing there.
            e.Cancel = true;
            if (dGVzam.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, dGVzam.CurrentCell.Value.ToString());
                System.Windows.Forms.Clipboard.SetDataObject(e.DataObject);
            }
        }

        /// <summary>
        /// Looks up each invoice's marker by number, shop id, type and invoice id. The first match
        /// is deleted and saved before the next invoice is checked, so deletions already made stay
        /// in place if a later one fails.
        /// </summary>
        public static void RemoveCurrentProcessing(int IdUstawienia, int type, List<emoToolKit.Eksport.Interface.Documents.Invoice> remove, string ConnStrEmo)
        {
            using (var ctx = new model.ralrotro(ConnStrEmo))
            {
                foreach (emoToolKit.Eksport.Interface.Documents.Invoice zDok in remove)
                {
                    model.Document_Processing toremove = ctx.Documents_Processing.Where(c => c.proc_Number == zDok.number && c.proc_SklepId == IdUstawienia && c.proc_TypeId == type && c.proc_NumberId == zDok.invoice_id).ToList().FirstOrDefault();
                    if (toremove != null)
                    {
                        ctx.Documents_Processing.Remove(toremove);
                        ctx.SaveChanges();
                    }
                }
            }
        }

        private void sklep_invoice_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Errors are logged and not rethrown, so closing goes on even if the cleanup
                // fails.
                RemoveCurrentProcessing(IdUstawienia, 2, xInvoice, ConnStrEmo);
                GC.Collect();
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry(Message.Strings.Get(9) + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }

        private void tSMIRemoveProcessing_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show(Message.Strings.Get(10), Message.Strings.Get(11), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    using (var ctx = new model.ralrotro(ConnStrEmo))
                    {
                        // Selects the markers of every invoice for this shop, not only the loaded
                        // ones.
                        List<model.Document_Processing> markers = ctx.Documents_Processing.Where(c => c.proc_SklepId == (int?)IdUstawienia && c.proc_TypeId == (int)ProcessingType.Invoice).ToList();

                        ctx.Documents_Processing.RemoveRange(markers);

                        // The context is never saved here; the rows are deleted by BulkDelete.
                        ctx.BulkDelete(markers);
                    }
                    radWaitingBar1.Text = Message.Strings.Get(12);
                    radWaitingBar1.AssociatedControl = this.panel;
                    radWaitingBar1.StartWaiting();
                    bWload.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry(Message.Strings.Get(13) + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }

        private void dGVzam_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 is ignored while loading is in progress, because RunWorkerAsync throws on a busy
            // worker.
            if (e.KeyCode == Keys.F5 && !bWload.IsBusy)
            {
                radWaitingBar1.Text = Message.Strings.Get(12);
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
        }

        private void dodajPlikZFakturaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fd = new OpenFileDialog();
            fd.Filter = Message.Strings.Get(20);
            fd.FilterIndex = 1;
            fd.RestoreDirectory = true;

            if (fd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The target folder is under common application data and ends with the shop
                    // id. A file of the same name is overwritten, and the list is then reloaded so
                    // it can pick up the new file.
                    string path = Path.Combine(System.IO.Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Message.Strings.Get(15), Message.Strings.Get(16), Message.Strings.Get(17), Message.Strings.Get(21), IdUstawienia.ToString() }), fd.SafeFileName);
                    System.IO.File.Copy(fd.FileName, path, true);

                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.Dock = DockStyle.Fill;
                    radWaitingBar1.StartWaiting();

                    bWload.RunWorkerAsync();
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry(Message.Strings.Get(18) + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only during explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
