/*
 * Loads a table of rows from SQL Server into a DataSet on a background worker, binds it to a grid
 * in which only one column can be edited, and exports the marked rows one at a time through
 * emoToolKit's produkt.WyslijWersje on a second worker that reports progress and can be cancelled.
 * A third worker writes true or false into one column of every row. The workers share DS, errMsg,
 * przerwij, wTle and zaznaczProdukty with their completion handlers. Load starts the data load,
 * and only a successful load enables export.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_wersje : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Set in the constructor and used as the key that looks up the SQL text in zaladujDane.
        /// </summary>
        public int IdProgramu;
        /// <summary>
        /// Set by the stop button and reset on each export start, so the completion handler can
        /// tell a stop from a normal finish.
        /// </summary>
        private bool przerwij = false;
        /// <summary>
        /// When true, a successful load starts the export by itself, and the end of the load or
        /// export closes the form.
        /// </summary>
        private  bool wTle = false;
        /// <summary>
        /// Holds the one named table filled by zaladujDane. Every handler looks the table up by the
        /// same name, so the name must match in each place.
        /// </summary>
        private DataSet DS;
        public bralaVik.Rejestry.Helpers.Produkty uProdukty;
        public bralaVik.Rejestry.Helpers.Webserwis uWebserwis;
        /// <summary>
        /// Set by the context-menu handlers just before bwZaznacz starts, then copied into every
        /// row.
        /// </summary>
        private bool zaznaczProdukty = false;
        public int IdUstawienia;
        /// <summary>
        /// Shared by the DoWork methods and their completion handlers. Empty means success, and
        /// both the load and the export clear it first.
        /// </summary>
        private string errMsg = string.Empty;

        public s_wersje()
        {
            DS = new DataSet();
            InitializeComponent();
            // Needs connection string 10 to be reachable when the form is created.
            IdProgramu = lormeVan.Get.Fabryka.GetProgram(Form1.GetConnStr(10));
        }

        private void s_wersje_Load(object sender, EventArgs e)
        {
            HelpProvider hp = new HelpProvider();
            hp.HelpNamespace = "\x525\x516\x527/HA=F<";
            hp.SetHelpNavigator(this, HelpNavigator.Topic);
            hp.SetHelpKeyword(this, "a^aYVb`YN^Vg`Qbag");
            
            tSPBar.Style = ProgressBarStyle.Continuous;
            tSSLabel.Text = "84489";
            tSPBar.Style = ProgressBarStyle.Continuous;
            // bWload does not report progress, so the bar stays still while data loads. The grid
            // is bound only in bWload_RunWorkerCompleted.
            bWload.RunWorkerAsync();
        }
        private void butExport_Click(object sender, EventArgs e)
        {
                przerwij = false;
                tSPBar.Style = ProgressBarStyle.Continuous;
                tSSLabel.Text = "`deda";
                // The maximum is the number of rows that pass the Select filter, the same filter
                // the export loop uses. With 5 such rows the loop reports 0 to 4.
                tSPBar.Maximum = DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Select("8UQ").Length;

                // Disabling the button stops a second RunWorkerAsync on a busy worker, which would
                // throw InvalidOperationException.
                butExport.Enabled = false;
                butPrzerwij.Enabled = true;
                bWexport.RunWorkerAsync();
        }

        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            // The flag is set before CancelAsync because DoWork just returns and never sets
            // e.Cancel. The completion handler therefore uses przerwij to detect the stop.
            przerwij = true;
            bWexport.CancelAsync();
        }

        /// <summary>
        /// Builds one exporter and walks the filtered rows, checking for cancellation before each
        /// one. An exception stops the loop at that row and lands in errMsg, so e.Error in the
        /// completion handler stays null.
        /// </summary>
        private void bWexport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            emoToolKit.Eksport.produkt produkt = null;
            System.ComponentModel.BackgroundWorker bw = null;
            errMsg = string.Empty;
            try
            {
                bw = (System.ComponentModel.BackgroundWorker)sender;

                produkt = new emoToolKit.Eksport.produkt(
                     "-\x16255\x160"
                    , IdUstawienia
                    , null
                    , null
                    , null
                    , uWebserwis
                    , uProdukty
                    , Form1.GetConnStr("626(.4\n.$02",
                    10)
                    , null
                    , null
                    );

                int i = 0;
                foreach (DataRow row in DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Select("8UQ"))
                {
                    // Rows already sent before the stop stay sent.
                    if (bw.CancellationPending)
                    {
                        return;
                    }
                    // Rows with an empty value here are skipped but still counted in the progress.
                    if (row["&("].ToString() != string.Empty)
                    {
                        produkt.WyslijWersje(row["*,"].ToString()
                            , row["04"].ToString()
                            , row["<<"].ToString());
                    }
                    // The message shows the total of the whole table, not the filtered count used
                    // for the bar maximum.
                    bw.ReportProgress(i, string.Format("`\x11&ektvbg|\x11,ji`~k\x11{Zr\x12tbsy\x10j{z\x11.{j|\x10d`aj,\x11\x11DhzKp\\\x12", i.ToString(), DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Rows.Count.ToString()));

                    i++;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            finally
            {
                bw = null;
                produkt = null;
            }
        }

        private void bWexport_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
            tSPBar.Value = e.ProgressPercentage;
            tSSLabel.Text = string.Format("|\x12*&7,6||\x12?\x11!krmv?~:fqit{0^^|ax", e.UserState);
        }

        /// <summary>
        /// Precedence is stop, then error, then success. The bar is reset only on stop or error.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (przerwij)
            {
                tSSLabel.Text = "^{z~~cCp{<6";
                tSPBar.Value = 0;
            }
            else if (errMsg != string.Empty)
            {
                tSSLabel.Text = errMsg;
                tSPBar.Value = 0;
            }
            else
            {
                tSSLabel.Text = "2452";
            }
            butExport.Enabled = true;
            butPrzerwij.Enabled = false;

            if (wTle)
            {
                this.Close();
            }

        }

        /// <summary>
        /// Writes zaznaczProdukty into the column of every row and reports each step. The menu
        /// handlers unbind the grid before this runs, and the completion handler binds it again.
        /// </summary>
        private void bwZaznacz_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            int i = 0;
            int itemCount = DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Rows.Count;
            foreach (DataRow row in DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Rows)
            {
                row["&."] = zaznaczProdukty;
                // AcceptChanges leaves the row marked unchanged, so the flag is not held as a
                // pending edit.
                row.AcceptChanges();
                bwZaznacz.ReportProgress(i, string.Format("`\x11&ektvbg|\x11,ji`{G\x11{Zr\x12tbsy\x10j{z\x11.{j|\x10d`aj,\x11{\x11\x14\x11p,0\\\x12", i, itemCount));
                i++;
            }
        }

        private void bwZaznacz_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            tSPBar.Value = 0;
            tSSLabel.Text = "bd`bw{";
            PodlaczSiatke();
        }

        /// <summary>
        /// Binds the grid to the loaded table. Binding creates the columns anew, so their
        /// read-only state is set each time.
        /// </summary>
        private void PodlaczSiatke()
        {
            dGProdukty.DataSource = DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].DefaultView;
            foreach (DataGridViewColumn dc in dGProdukty.Columns)
            {
                // The name comparison is exact and case-sensitive. Every other column is
                // read-only.
                if (dc.Name == "&.y{")
                {
                    dc.ReadOnly = false;
                }
                else
                {
                    dc.ReadOnly = true;
                }
            }
        }

        private void bwZaznacz_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            tSPBar.Value = e.ProgressPercentage;
            // UserState is the text built in bwZaznacz_DoWork.
            tSSLabel.Text = e.UserState.ToString();
        }

        private void butSzukaj_Click(object sender, EventArgs e)
        {
            // Binds the default view without the read-only setup that PodlaczSiatke applies.
            dGProdukty.DataSource = DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].DefaultView;
        }

        private void bWload_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            errMsg = string.Empty;
            zaladujDane();
        }
        /// <summary>
        /// Reads the query text from configuration by IdProgramu, passes IdUstawienia as its one
        /// integer parameter, and fills the named table in DS. Any exception goes to errMsg for the
        /// completion handler.
        /// </summary>
        private void zaladujDane()
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(Form1.GetConnStr(10)))
                {
                    conn.Open();
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand(
                        lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "P\x16X\x16[\x16T\x16_\x16QU\x16[W`\x16`a\x16]\x16d\x16\\P\x16^}y\x16Ȁȑ\x16Ŋĵ\x16Ɛǻ\x16Ñȿ\x16Ҧº\x16ԑϗ\x16ԋϙ\x16ԫШ\x16Յѡ\x16Ռѫ\x16Ԅѱ\x16Ԅѽ\x16՘נ\x16Մѩ\x16Մѷ\x16՝Ѫ\x16Յѥ\x16Քչ\x16Քѷ\x16Յѷ\x16ԋѳ\x16Ԅѯ\x16Ԋѻ\x16ԏѾ\x16Յѫ\x16އ\x16Ԃѳ\x16Ԉѫ\x16Ԍڠ\x16Զѡ")
                            , conn))
                        {
                            // Given in seconds; the SqlCommand default is 30.
                            cmd.CommandTimeout = 500;
                            cmd.Parameters.Add("\x12\x128\x128\x12", SqlDbType.Int).Value = IdUstawienia;
                            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                            {
                                // Fill creates the table if it is missing and adds the result rows
                                // to it.
                                da.Fill(DS, "\x12fWw.\x128\x128\x12fjB7\x12e{4\x12");
                            }
                        }
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
        }
        private void bWload_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // On success the grid is bound and export enabled. In background mode the form then
            // either closes or starts the export itself.
            if (errMsg == string.Empty)
            {
                PodlaczSiatke();

                    butExport.Enabled = true;
                tSSLabel.Text = "\x12|mza|ls";

                if (wTle)
                {
                    // With no rows there is nothing to export, so the form closes.
                    if (DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Rows.Count == 0)
                    {
                        this.Close();
                    }
                    else
                    {
                        tSPBar.Minimum = 0;
                        tSPBar.Maximum = DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Rows.Count;
                        tSPBar.Style = ProgressBarStyle.Continuous;

                        tSSLabel.Text = "ϖҥҰԦ";

                            butExport.Enabled = false;
                        butPrzerwij.Enabled = true;
                        // Disables the whole form so nothing can be changed while the automatic
                        // export runs.
                        this.Enabled = false;
                        bWexport.ReportProgress(1, "\x12ȷűŲ");
                        bWexport.RunWorkerAsync();
                    }
                }
            }
            else
            {
                // On an interactive failure the user sees a message box. In background mode the
                // error goes to the event log instead, and both paths close the form.
                if (!wTle)
                {
                    MessageBox.Show(this, "#+tzm\x12niy|mvq\x12r|â΅Ǹϋŭ¯ë̯KSOVHJIZO~"
                        + Environment.NewLine + errMsg, "\x12srzj{t\x12",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    butExport.Enabled = false;
                    tSSLabel.Text = "\x17=.94";
                    this.Close();
                }
                else
                {
                    emoToolKit.objekty.EventLog el = new emoToolKit.objekty.EventLog(Form1.GetConnStr("62255", 10))
                    {
                        Source = "//4</"
                    };
                    el.WriteEntry("[V[X\x16^d\x16p\x12x|mvq\x12<pc&i<{!i|i#9"
                        + Environment.NewLine + errMsg, System.Diagnostics.EventLogEntryType.Error);
                    this.Close();
                }
            }
            panel.Visible = true;
        }

        /// <summary>
        /// Clears the flag on every row. The IsBusy guard keeps a second run from starting while
        /// one is active.
        /// </summary>
        private void odznaczDoEkspotruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bwZaznacz.IsBusy)
            {
                tSPBar.Maximum = DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Rows.Count;
                zaznaczProdukty = false;
                dGProdukty.DataSource = null;
                bwZaznacz.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Xi\x17k|qvj{s\x11jtv\x11jhdx",
                    "\x13068",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Sets the flag to true on every row, with the same guard and grid unbinding as the
        /// clearing handler.
        /// </summary>
        private void zaznaczDoEksportuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bwZaznacz.IsBusy)
            {
                tSPBar.Maximum = DS.Tables["\x12fWw.\x128\x128\x12fjB7\x12e{4\x12"].Rows.Count;
                zaznaczProdukty = true;
                dGProdukty.DataSource = null;
                bwZaznacz.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Uh\x16l{pwj|r\x11mqw\x11oi-d~qq|}~a90",
                    "\x13068",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Writes straight through the bound cells on the UI thread, with no worker. SelectedRows
        /// holds only whole-row selections, such as rows picked by their header, so rows with only
        /// some cells selected are not changed.
        /// </summary>
        private void TlMIzaznaczoneDoeksportu_Click(object sender, EventArgs e)
        {
            foreach (var wiersz in dGProdukty.SelectedRows)
            {
                ((DataGridViewRow)wiersz).Cells["&."].Value = true;
            }
        }
    }
}
