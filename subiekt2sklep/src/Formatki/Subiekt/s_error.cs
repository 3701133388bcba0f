/*
 * Shows the EventLog rows of one shop (ev_Sklep equal to IdUstawienia) in a read-only grid and
 * lets the user prune, reload, export and report them. Loading and deleting run on two
 * BackgroundWorkers, bWLoad and bWdel, which share the Errors list and the errMsg text; each
 * worker's DoWork clears errMsg first, and its RunWorkerCompleted handler reads it on the UI
 * thread. A successful delete always ends by starting bWLoad again, so the grid is rebound to
 * fresh data. Keyboard handling, form closing and the waiting bar all check IsBusy on both workers
 * so that neither is started twice.
 */
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using emoToolKit.objekty;
using subiekt2sklep.Helpers;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_error : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Shop identifier used to filter the EventLog rows in both the load query and the batched
        /// delete query.
        /// </summary>
        public int IdUstawienia = 0;
        private int _IdProgramu;
        public int IdProgramu
        {
            get { return _IdProgramu; }
            set { _IdProgramu = value; }
        }
        /// <summary>
        /// Connection string used only by the load worker; the delete worker gets its own through
        /// Form1.GetConnStr.
        /// </summary>
        private string _ConnStrEmo;
        public string ConnStrEmo
        {
            get { return _ConnStrEmo; }
            set { _ConnStrEmo = value; }
        }

        HelpProvider helpProvider;

        Licencja _uLicense;

        public Licencja uLicense
        {
            get { return _uLicense; }
            set { _uLicense = value; }
        }
        Webserwis _uWebserwis;
        public Webserwis uWebserwis
        {
            get { return _uWebserwis; }
            set { _uWebserwis = value; }
        }
        /// <summary>
        /// Version, CompLevel and the other descriptive strings below are read only when an error
        /// report is built, to add technical details to the message.
        /// </summary>
        string _Version;
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }
        string _VersionERP;
        public string VersionERP
        {
            get { return _VersionERP; }
            set { _VersionERP = value; }
        }
        string _CompLevel;
        public string CompLevel
        {
            get { return _CompLevel; }
            set { _CompLevel = value; }
        }
        string _CompLevelERP;
        public string CompLevelERP
        {
            get { return _CompLevelERP; }
            set { _CompLevelERP = value; }
        }
        string _emoDBSize;
        public string emoDBSize
        {
            get { return _emoDBSize; }
            set { _emoDBSize = value; }
        }
        string _ERPDBSize;
        public string ERPDBSize
        {
            get { return _ERPDBSize; }
            set { _ERPDBSize = value; }
        }
        string _SQLVersion;
        public string SQLVersion
        {
            get { return _SQLVersion; }
            set { _SQLVersion = value; }
        }

        /// <summary>
        /// errMsg and Errors are set before InitializeComponent, so the completed handlers never
        /// see a null message or list.
        /// </summary>
        public s_error()
        {
            errMsg = string.Empty;
            Errors = new List<model.EventLog>();
            InitializeComponent();
        }

        private void s_error_Load(object sender, EventArgs e)
        {
            // The load starts before the help provider and waiting bar are set up;
            // bWLoad_RunWorkerCompleted runs on the UI thread, so it cannot run before this
            // handler returns.
            bWLoad.RunWorkerAsync();
            helpProvider = new System.Windows.Forms.HelpProvider();
            helpProvider.HelpNamespace = "pomoc.chm";
            helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "ged-errors.html");
            // The bar is placed over panel1, so it covers the grid while either worker runs.
            radWaitingBar1.AssociatedControl = this.panel1;
            radWaitingBar1.StartWaiting();
        }

        private void dgvEV_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key is ignored while a delete is running; the user only gets a message.
            if (!bWdel.IsBusy)
            {
                // Ctrl+F8 empties the whole EventLog table, not only this shop's rows; plain F8
                // removes this shop's rows except type 12. The truncate field carries this choice
                // into bWdel_DoWork.
                if (e.KeyCode == Keys.F8 && e.Control)
                {
                    if (bWdel.IsBusy)
                    {
                        MessageBox.Show(this, "Poczekaj na synchronizację ALLEGRO", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        radWaitingBar1.Text = "Czyszczę historię";
                        radWaitingBar1.StartWaiting();
                        truncate = true;
                        bWdel.RunWorkerAsync();
                    }
                }
                else if (e.KeyCode == Keys.F8)
                {
                    if (bWdel.IsBusy)
                    {
                        MessageBox.Show(this, "Poczekaj na synchronizację ALLEGRO", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        radWaitingBar1.Text = "Czyszczę historię";
                        radWaitingBar1.StartWaiting();
                        truncate = false;
                        bWdel.RunWorkerAsync();
                    }
                }
                else if (e.KeyCode == Keys.F5)
                {
                    if (bWLoad.IsBusy)
                    {
                        MessageBox.Show(this, "Poczekaj na załadowanie danych", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else
                    {
                        radWaitingBar1.Text = "Wczytuję dane";
                        radWaitingBar1.StartWaiting();
                        bWLoad.RunWorkerAsync();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "Poczekaj na wczytanie danych", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void a2c_error_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is refused while either worker runs, because their completed handlers would
            // then touch controls of a closed form.
            if (bWLoad.IsBusy || bWdel.IsBusy)
            {
                MessageBox.Show(this, "Poczekaj na wczytanie danych", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
            }
            GC.Collect();

        }
        private void dgvEV_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index 2 is the Komunikat column, the third one added to the grid, so only a
            // message cell opens the detail dialog.
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                s_errorOpis eOpis = new s_errorOpis("boxError");
                eOpis.ErrMsg = dgvEV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eOpis.ShowDialog();
            }
        }
        string errMsg;

        List<model.EventLog> Errors;
        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cutoff for pruning: a row logged eight days ago is removed, one logged six days ago
            // is kept, and rows with ev_Type 12 are kept at any age.
            DateTime czas = DateTime.Now.AddDays(-7);
            errMsg = string.Empty;
            try
            {
                using (ralrotro context = new ralrotro(ConnStrEmo))
                {
                    // A timeout of 0 lets the bulk delete and the full load run as long as they
                    // need.
                    context.Database.CommandTimeout = 0;
                    // The old rows are removed in batches of 1000 before the remaining rows are
                    // read, so the list shown never contains pruned entries.
                    context.BulkDelete(context.EventLog.Where(x => x.ev_Sklep == IdUstawienia && x.ev_Data < czas && x.ev_Type != 12), options => { options.BatchSize = 1000; });

                    // Errors is replaced only when the query succeeds; on an exception it keeps
                    // its earlier contents and errMsg holds the message.
                    Errors = context.EventLog.Where(x => x.ev_Sklep == IdUstawienia).ToList();
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }

        private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the grid keeps its earlier binding and the title is not updated.
            if (errMsg != string.Empty)
            {
                radWaitingBar1.StopWaiting();
                MessageBox.Show(this, "Wystąpił błąd podczas wczytywania danych" + errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The combo column maps each numeric ev_Type to the Text of the matching entry in
            // Errors.Types, so the Typ column shows a label instead of a number.
            GridViewComboBoxColumn cm = dgvEV.Columns["Type"] as GridViewComboBoxColumn;
            cm.DataSource = bralaVik.Helpers.New.Errors.Types;
            cm.DisplayMember = "Text";
            cm.ValueMember = "Value";
            dgvEV.DataSource = Errors;
            // The title shows the number of rows loaded, for example "Najnowsze błędy procesów -
            // 42".
            Text = string.Format("Najnowsze błędy procesów - {0}", Errors.Count);
            // The filter delay is set after binding, and waits one second of no typing before a
            // filter is applied.
            TimeAutoFilterDelay(dgvEV, 1000);
            radWaitingBar1.StopWaiting();
        }

        public static void TimeAutoFilterDelay(RadGridView grid, int delay)
        {
            // A null grid, missing columns or an empty column list leaves the grid untouched.
            if (grid != null && grid.Columns != null && grid.Columns.Count > 0)
                foreach (GridViewDataColumn c in grid.Columns)
                    c.AutoFilterDelay = delay;
        }
        /// <summary>
        /// Set by the key handler just before bWdel starts; true chooses TRUNCATE, false chooses
        /// batched deletion.
        /// </summary>
        bool truncate = false;
        private void bWdel_DoWork(object sender, DoWorkEventArgs e)
        {
            errMsg = string.Empty;
            bool doUsuniecia = false;
            try
            {
                // The loop opens a new context for each pass and repeats while the last pass found
                // rows to delete; a TRUNCATE pass always ends the loop.
                do
                {
                    using (ralrotro context = new ralrotro(Form1.GetConnStr("ralrotro", 10)))
                    {
                        context.Database.CommandTimeout = 0;
                        if (truncate)
                        {
                            doUsuniecia = false;
                            context.Database.ExecuteSqlCommand("TRUNCATE TABLE [EventLog]");
                        }
                        else
                        {
                            doUsuniecia = false;
                            // Each pass takes at most 10000 of this shop's rows other than type
                            // 12; with 25000 such rows, passes delete 10000, 10000 and 5000, and a
                            // fourth pass finds none and stops. Errors ends as that last empty
                            // batch until the reload replaces it.
                            Errors = context.EventLog.Where(x => x.ev_Sklep == IdUstawienia && x.ev_Type != 12).Take(10000).ToList();
                            var tmp = Errors;
                            if (tmp.Count() > 0)
                            {
                                doUsuniecia = true;
                                context.BulkDelete(tmp);
                            }
                        }
                    }
                } while (doUsuniecia);
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }

        private void bWdel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (errMsg != string.Empty)
            {
                MessageBox.Show(this, "Wystąpił błąd podczas usuwania błędów" + errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!bWLoad.IsBusy)
            {
                bWLoad.RunWorkerAsync();
            }
            radWaitingBar1.StopWaiting();
        }

        private void wyśłijBladToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dgvEV.SelectedRows.Count > 0)
            {
                string tech = string.Empty;
                // Each technical line is added only if all its values are non-blank; for example a
                // VersionERP with an empty CompLevelERP leaves the ERP line out.
                if (!string.IsNullOrWhiteSpace(VersionERP) && !string.IsNullOrWhiteSpace(CompLevelERP))
                {
                    tech += "\r\nV. ERP:\t" + VersionERP + " KP:" + CompLevelERP + "\r\n";
                }
                if (!string.IsNullOrWhiteSpace(Version) && !string.IsNullOrWhiteSpace(CompLevel))
                {
                    tech += "V. ISA:\t" + Version + " KP:" + CompLevel + "\r\n";
                }
                if (!string.IsNullOrWhiteSpace(ERPDBSize))
                {
                    tech += "BD ERP:\t" + ERPDBSize + "mb\r\n";
                }
                if (!string.IsNullOrWhiteSpace(emoDBSize))
                {
                    tech += "BD EMO:\t" + emoDBSize + "mb\r\n";
                }
                if (!string.IsNullOrWhiteSpace(SQLVersion))
                {
                    tech += "SQL :\t" + SQLVersion + "\r\n";
                }
                // One request is sent per selected row, each carrying that row's message followed
                // by the same technical block, and each result gets its own message box.
                foreach (GridViewRowInfo r in dgvEV.SelectedRows)
                {
                    // The request counts as accepted when its Error flag is false.
                    if (!licencje.SetError(new API.Request.Error()
                    {
                        Software = 2,
                        Engine = uWebserwis.typWebserwisu,
                        ErrorMessage = r.Cells["Komunikat"].Value.ToString() + "\r\n" + tech,
                        Key = uLicense.User,
                        License = uLicense.Pwd,
                        Version = Version,
                    }).Error)
                        MessageBox.Show(this, "Poprawnie doadno bład do wyslania.\r\nOddnalimy się na jego zgłoszenie najszybciej jak to będzie możliwe.", "Sukces", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    else
                        MessageBox.Show(this, "Błąd dodania błędu do wyslania.\r\nSkontaktuj się z działem technicznym EMO.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show(this, "Nie zaznaczono błedu do wysyłki.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void dgvEV_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Same check as the other double-click handler: only cells in the Komunikat column,
            // never header rows, open the dialog.
            if (e.RowIndex >= 0 && e.ColumnIndex == 2)
            {
                s_errorOpis eOpis = new s_errorOpis("boxError");
                eOpis.ErrMsg = dgvEV.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
                eOpis.ShowDialog();
            }
        }

        private void eksportDoPlikuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel Files(*.xls)|*.xls";
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string file = sfd.FileName;
                    // The grid is rendered into memory first and written to disk only if that
                    // succeeds, so a failed export does not create or overwrite the file.
                    using (var ms = new MemoryStream())
                    {
                        GridViewSpreadExport spreadExport = new GridViewSpreadExport(dgvEV);
                        SpreadExportRenderer renderer = new SpreadExportRenderer();
                        spreadExport.RunExport(ms, renderer);
                        // FileMode.Create replaces an existing file of the same name.
                        using (FileStream writer = new FileStream(file, FileMode.Create, FileAccess.Write))
                        {
                            ms.WriteTo(writer);
                        }
                    }
                    MessageBox.Show(this, "Eksport pliku do Excel zakończony pomyślnie.", "Zapis do Excela", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Błąd zapisu do pliku " + ex.Message, "Zapis do Excela", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void dgvEV_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // The grid's own copy is always cancelled, so Ctrl+C copies only the current cell's
            // value as plain text; when that value is null the clipboard is left unchanged.
            e.Cancel = true;
            if (this.dgvEV.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, this.dgvEV.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }
    }
}
