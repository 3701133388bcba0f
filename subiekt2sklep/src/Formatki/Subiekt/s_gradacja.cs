/*
 * Loads quantity-price tiers for products from SQL Server through a configured query, shows them
 * in a read-only grid, and sends them to a shop web service. On Load, bWload runs ZaladujGradacje
 * on a worker thread to build the "Gradacja" table in ds. Its completion handler binds the grid
 * and, when wTle is set, starts bWexport at once. The export uses ExportSzybki or ExportDokladny
 * depending on MetodaAktualizacji and reports a one-based row counter, which
 * bWexport_ProgressChanged turns into a percentage. Both workers pass errors to the UI thread
 * through errMsg, and the context-menu items run transactional bulk deletes on the same database.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Callers set the public fields before the load worker completes, because wTle and
    /// MetodaAktualizacji are first read in bWload_RunWorkerCompleted. The export reads
    /// IdUstawienia, uWebserwis and uProdukty.
    /// </summary>
    public class s_gradacja : RadForm
    {
        public int IdProgramu;
        /// <summary>
        /// When true, the export starts by itself after a successful load and the export button
        /// stays disabled. Errors go to evLog instead of a message box, and the form closes when
        /// the export ends.
        /// </summary>
        public bool wTle;
        /// <summary>
        /// A value of 2 selects the batched ExportSzybki; any other value selects ExportDokladny.
        /// The constructor sets 1.
        /// </summary>
        public int MetodaAktualizacji;
        public int IdUstawienia;
        /// <summary>
        /// Holds two tables: "GradacjaZrodlo", the raw query result, and "Gradacja", the parsed
        /// Symbol/Przedzial/Cena rows. The grid, both exports and the progress handler read
        /// "Gradacja".
        /// </summary>
        public DataSet ds;
        /// <summary>
        /// Empty means no error. The worker threads set it, and the completion handlers on the UI
        /// thread read it. ZaladujGradacje and butExport_Click reset it before each run.
        /// </summary>
        string errMsg;
        bool przerwij;
        /// <summary>
        /// Fills the {0} placeholder of the configured "gradacjaCen" query.
        /// </summary>
        readonly string SklepSymbolProduktu;
        public bralaVik.Rejestry.Helpers.Produkty uProdukty;

        private System.ComponentModel.IContainer components;
        private Telerik.WinControls.UI.RadPanel panel;
        private System.Windows.Forms.TableLayoutPanel tLPpro;
        public Telerik.WinControls.UI.RadButton butPrzerwij;
        private System.Windows.Forms.DataGridView dGProdukty;
        public Telerik.WinControls.UI.RadButton butExport;
        /// <summary>
        /// Reports progress and supports cancellation. Its DoWork calls Eksport with itself as the
        /// worker.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bWexport;
        /// <summary>
        /// Runs only the load. Its completion handler decides whether the grid is bound and whether
        /// the export follows.
        /// </summary>
        public System.ComponentModel.BackgroundWorker bWload;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem usunGradacjeZProduktówToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usunGradacjaZCechToolStripMenuItem;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;

        public bralaVik.Rejestry.Helpers.Webserwis uWebserwis { get; set; }

        /// <summary>
        /// Optional. Every log write in this class checks it for null first, so without it per-row
        /// errors and background-mode errors are dropped.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        public s_gradacja(string sklepSymbolProduktu)
        {
            // Defaults to the per-row export unless the caller changes it before loading.
            MetodaAktualizacji = 1;
            errMsg = string.Empty;
            this.InitializeComponent();
            // IdProgramu selects the configuration entries, such as the load query, and the delete
            // implementation.
            this.IdProgramu = lormeVan.Get.Fabryka.GetProgram(Form1.GetConnStr(10));
            this.SklepSymbolProduktu = sklepSymbolProduktu;
        }

        /// <summary>
        /// Sets up help, keeps export disabled until the data is loaded, and starts the load on
        /// bWload so the form stays responsive.
        /// </summary>
        private void s_gradacja_Load(object sender, EventArgs e)
        {
            HelpProvider uHelpProvider = new HelpProvider();
            uHelpProvider.HelpNamespace = "Gradacja.chm";
            uHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            uHelpProvider.SetHelpKeyword(this, "Eksportuj/importuj ceny wg. grup klienta.");
            // Only bWload_RunWorkerCompleted enables this again, and only after a load without
            // error.
            this.butExport.Enabled = false;

            // During the load the waiting bar covers the whole panel. During a manual export it
            // covers only the grid.
            this.radWaitingBar1.AssociatedControl = this.panel;
            this.radWaitingBar1.StartWaiting();
            this.bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Starts a manual export of the rows already loaded into ds.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            this.przerwij = false;
            this.errMsg = string.Empty;
            this.radWaitingBar1.AssociatedControl = this.dGProdukty;
            this.radWaitingBar1.StartWaiting();
            this.butExport.Enabled = false;
            // The stop button is enabled only while an export runs. bWexport_RunWorkerCompleted
            // disables it again.
            this.butPrzerwij.Enabled = true;

            // The guard stops a second run from starting while an export is still busy.
            if (!this.bWexport.IsBusy)
            {
                this.bWexport.RunWorkerAsync();
            }
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. The export loops check it before each row and
        /// return, and the completion handler still runs afterwards.
        /// </summary>
        private void butPrzerwij_Click(object sender, EventArgs e)
        {
            this.przerwij = true;
            this.bWexport.CancelAsync();
        }

        /// <summary>
        /// Rebuilds ds from scratch on every call. It runs on the load worker and touches no
        /// controls.
        /// </summary>
        void ZaladujGradacje()
        {
            this.errMsg = string.Empty;
            try
            {
                // A new DataSet per call keeps the table names "Gradacja" and "GradacjaZrodlo"
                // from clashing with an earlier load.
                this.ds = new DataSet();
                using (SqlConnection uConn = new SqlConnection(Form1.GetConnStr(10)))
                {
                    uConn.Open();
                    if (uConn.State == ConnectionState.Open)
                    {
                        string strSql = string.Empty;

                        // All three columns are strings. Cena keeps the source text with its
                        // decimal comma, and the comma is turned into a dot only at export.
                        DataTable uTable = new DataTable("Gradacja");
                        DataColumn uColumn = new DataColumn("Symbol", typeof(string));
                        uColumn.AllowDBNull = true;
                        uTable.Columns.Add(uColumn);

                        uColumn = new DataColumn("Przedzial", typeof(string));
                        uColumn.AllowDBNull = true;
                        uTable.Columns.Add(uColumn);

                        uColumn = new DataColumn("Cena", typeof(string));
                        uColumn.AllowDBNull = true;
                        uTable.Columns.Add(uColumn);
                        this.ds.Tables.Add(uTable);

                        // The query text comes from configuration and takes the shop product
                        // symbol as {0}. Single quotes are doubled so the symbol stays inside a
                        // SQL string literal.
                        strSql = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(this.IdProgramu, "gradacjaCen"), this.SklepSymbolProduktu?.Replace("'", "''"));
                        SqlCommand uCommand = new SqlCommand(strSql, uConn);
                        uCommand.CommandType = CommandType.Text;

                        SqlDataAdapter uAdapter = new SqlDataAdapter(uCommand);
                        // Fill creates "GradacjaZrodlo" with the query's own columns. The loop
                        // below requires that it returns tw_Symbol and ctw_Nazwa.
                        uAdapter.Fill(this.ds, "GradacjaZrodlo");

                        foreach (DataRow uRow in this.ds.Tables["GradacjaZrodlo"].Rows)
                        {
                            try
                            {
                                // Each source row gives at most one "Gradacja" row. Rows are added
                                // only after both split parts have been read.
                                DataRow nRow = this.ds.Tables["Gradacja"].NewRow();
                                nRow["Symbol"] = uRow["tw_Symbol"].ToString();
                                // The feature name ctw_Nazwa is split on '-' and parts 1 and 2
                                // are taken, so it must hold at least three dash-separated parts,
                                // e.g. "x - 10 - 4,50" gives Przedzial "10" and Cena "4,50". Rows
                                // with fewer parts throw, are logged and skipped, so the grid can
                                // hold fewer rows than the source.
                                string[] wPrzedzial = uRow["ctw_Nazwa"].ToString().Split(Convert.ToChar("-"));
                                nRow["Przedzial"] = wPrzedzial[1].Trim();
                                nRow["Cena"] = wPrzedzial[2].Trim();
                                this.ds.Tables["Gradacja"].Rows.Add(nRow);
                            }
                            catch (Exception ex)
                            {
                                if (this.evLog != null)
                                {
                                    this.evLog.WriteEntry(string.Format("Symbol:{0}, przedział:{1}, błąd:{2}",
                                        uRow["tw_Symbol"].ToString(), uRow["ctw_Nazwa"].ToString(), ex.Message), bralaVik.Helpers.New.EventType.Error);
                                }
                            }
                        }

                        // AcceptChanges marks the built rows as unchanged, so the grid starts with
                        // no pending edits.
                        this.ds.Tables["Gradacja"].AcceptChanges();
                        uConn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Loading errors are kept in errMsg, not thrown, and the completion handler shows
                // or logs them. With an error the grid is never bound and the background export does not
                // start.
                this.errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. The result reaches the UI only through ds and errMsg in
        /// bWload_RunWorkerCompleted.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Zaladuj();
        }

        /// <summary>
        /// Loads synchronously on the caller's thread. It does not bind the grid or start the
        /// export.
        /// </summary>
        public void Zaladuj()
        {
            this.ZaladujGradacje();
        }

        /// <summary>
        /// Runs on the UI thread after the load, with or without an error.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // MetodaAktualizacji 2 selects the batch export; any other value uses the per-row
            // export.
            if (this.MetodaAktualizacji == 2)
            {
                // Marks the title when batch mode is active, because in that mode one failing
                // batch ends the whole export.
                this.Text += "(szybki - bez tolerancji błędów)";
            }
            if (this.errMsg != string.Empty)
            {
                this.radWaitingBar1.StopWaiting();
                this.ZglosBlad("Gradacja");
            }
            else
            {
                // Binding happens only here, so after a load error the grid stays empty.
                this.dGProdukty.DataSource = this.ds.Tables["Gradacja"].DefaultView;
                this.butExport.Enabled = !this.wTle;

                if (this.wTle)
                {
                    this.przerwij = false;
                    this.radWaitingBar1.AssociatedControl = this.panel;
                    this.radWaitingBar1.StartWaiting();
                    // ReportProgress is called before RunWorkerAsync, so the worker is not yet
                    // running when this progress is reported.
                    bWexport.ReportProgress(1, "Trwa eksport gradacji do sklepu...");
                    this.bWexport.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// The sender is bWexport itself, which Eksport uses for cancellation checks and progress.
        /// </summary>
        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Eksport(((BackgroundWorker)sender));
        }

        /// <summary>
        /// Can also be called directly. The worker passed in must have WorkerReportsProgress set,
        /// because both exports call ReportProgress for each row.
        /// </summary>
        public void Eksport(BackgroundWorker sender)
        {
            if (this.MetodaAktualizacji == 2)
            {
                this.ExportSzybki(sender);
            }
            else
            {
                this.ExportDokladny(sender);
            }
        }

        /// <summary>
        /// Sends tiers one call at a time through a single gradacja object whose Symbol, KQS, Cena
        /// and Przedzial fields carry state from row to row.
        /// </summary>
        void ExportDokladny(object sender)
        {
            BackgroundWorker uWorker = (BackgroundWorker)sender;
            // A new gradacja object is created per run, so no symbol or KQS state carries over
            // from an earlier export.
            emoToolKit.Eksport.gradacja uGradacja = new emoToolKit.Eksport.gradacja("Gradacja", this.IdUstawienia, this.uWebserwis, this.uProdukty, null);
            // SK is a hash of the current tick count, so each export run gets a different value.
            uGradacja.SK = emoToolKit.objekty.AB.plik.HashString(DateTime.Now.Ticks.ToString());
            try
            {
                // Used only for the "Przetwarzam:n/total" progress text.
                int records = this.ds.Tables["Gradacja"].Rows.Count;
                int counter = 1;


                // Web2Api sends one call per symbol with all its tiers; other service types send
                // one call per row.
                if (uGradacja.TypWebserwisu == "Web2Api")
                {
                    int i = 1;
                    // Select with an empty filter returns all rows as an array sorted by Symbol.
                    // Changes to the table do not affect this iteration.
                    foreach (DataRow row in this.ds.Tables["Gradacja"].Select("", "Symbol"))
                    {
                        if (uWorker.CancellationPending)
                        {
                            // Returning here leaves any KQS collected since the last send unsent.
                            return;
                        }
                        if (uGradacja.Symbol == row["Symbol"].ToString())
                        {
                            // Consecutive rows of the same symbol accumulate into one KQS string
                            // of "[qty,price]" pairs, e.g. two tiers give "[10,4.50][20,4.00]".
                            // The decimal comma is replaced with a dot for the web service.
                            uGradacja.KQS += $"[{row["Przedzial"].ToString()},{row["Cena"].ToString().Replace(Convert.ToChar(","), Convert.ToChar("."))}]";
                        }
                        else
                        {
                            // A new symbol resets KQS, so everything collected for the previous
                            // symbol must already have been sent by the check below.
                            uGradacja.Symbol = row["Symbol"].ToString();
                            uGradacja.KQS = $"[{row["Przedzial"].ToString()},{row["Cena"].ToString().Replace(Convert.ToChar(","), Convert.ToChar("."))}]";
                        }
                        // Sending is triggered when the next row in Rows order has a different
                        // symbol, while iteration follows Select sorted by Symbol. The two orders
                        // only match if the table is already sorted by symbol; otherwise a
                        // symbol's tiers can be sent in several partial calls. Rows[i] is the next
                        // row because i is one-based.
                        if ((i == this.ds.Tables["Gradacja"].Rows.Count) || (row["Symbol"].ToString() != this.ds.Tables["Gradacja"].Rows[i]["Symbol"].ToString()))
                        {
                            // Example with rows A, A, B in both orders: at i=1 the next row is A,
                            // so nothing is sent. At i=2 the next row is B, so A is sent with two
                            // pairs. At i=3 the count is reached, so B is sent.
                            uGradacja.Wyslij();
                        }
                        i++;
                        // This branch has no per-row try. A failing Wyslij goes to the outer catch
                        // and ends the whole export.
                        uWorker.ReportProgress(counter, string.Format("Przetwarzam:{0}/{1}", counter.ToString(), records.ToString()));
                        counter++;
                    }
                }
                else
                {
                    // Other service types send one call per row in table order. A failure is
                    // logged and the loop moves on to the next row.
                    foreach (DataRow row in this.ds.Tables["Gradacja"].Rows)
                    {
                        if (uWorker.CancellationPending)
                        {
                            return;
                        }
                        try
                        {
                            // The same object is reused, so each row overwrites the previous row's
                            // Symbol, Cena and Przedzial before Wyslij.
                            uGradacja.Symbol = row["Symbol"].ToString();
                            uGradacja.Cena = row["Cena"].ToString();
                            // Przedzial is the tier's quantity from the feature name; the name gives
                            // no range end, so PrzedzialDo stays empty.
                            uGradacja.Przedzial = row["Przedzial"].ToString();

                            uGradacja.Wyslij();

                        }
                        catch (Exception ex)
                        {
                            if (this.evLog != null)
                            {
                                evLog.WriteEntry(
                                        string.Format("Symbol:{0}, Przedział:{1}, Błąd:{2}", row["Symbol"].ToString(), row["Przedzial"].ToString(), ex.Message),
                                    System.Diagnostics.EventLogEntryType.Error);
                            }
                        }

                        // Progress is reported even for failed rows, so the counter reaches the
                        // row count.
                        uWorker.ReportProgress(counter, string.Format("Przetwarzam:{0}/{1}", counter.ToString(), records.ToString()));
                        counter++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-row try end the export and reach
                // bWexport_RunWorkerCompleted through errMsg.
                this.errMsg = ex.Message;
            }
            finally
            {
                uGradacja = null;
            }
        }

        /// <summary>
        /// Builds one text buffer of entries and sends it through WyslijFast in batches of 300
        /// rows, with no per-batch error handling.
        /// </summary>
        void ExportSzybki(object sender)
        {
            BackgroundWorker uWorker = (BackgroundWorker)sender;
            emoToolKit.Eksport.gradacja uGradacja = new emoToolKit.Eksport.gradacja("Gradacja", this.IdUstawienia, this.uWebserwis, this.uProdukty, null);
            // Each run gets its own SK from the current tick count, as in ExportDokladny.
            uGradacja.SK = emoToolKit.objekty.AB.plik.HashString(DateTime.Now.Ticks.ToString());
            try
            {
                int records = this.ds.Tables["Gradacja"].Rows.Count;
                int counter = 1;
                string msg = string.Empty;
                // The fourth placeholder always gets string.Empty. For example, symbol A, tier 10
                // and price 4,50 give "[A,10,4.50,];".
                string fmt = "[{0},{1},{2},{3}];";
                foreach (DataRow row in this.ds.Tables["Gradacja"].Rows)
                {
                    // Cancelling returns before the trailing flush, so rows buffered since the
                    // last multiple of 300 are never sent.
                    if (uWorker.CancellationPending)
                    {
                        return;
                    }
                    try
                    {
                        // Przedzial is the tier's quantity; the feature name gives no range end.
                        msg += string.Format(fmt, row["Symbol"].ToString(), row["Przedzial"].ToString(), row["Cena"].ToString().Replace(Convert.ToChar(","), Convert.ToChar(".")), string.Empty);
                    }
                    catch (Exception ex)
                    {
                        if (this.evLog != null)
                        {
                            evLog.WriteEntry(string.Format("Symbol:{0}, Przedział:{1}, Błąd:{2}", row["Symbol"].ToString(), row["Przedzial"].ToString(), ex.Message),
                                System.Diagnostics.EventLogEntryType.Error);
                        }
                    }

                    // Every 300 processed rows the accumulated "[symbol,from,price,to];" entries
                    // are sent in one call and the buffer is cleared. Rows 1 to 300 go in the
                    // first call, 301 to 600 in the next, and so on. The remainder is sent after
                    // the loop.
                    if ((counter) % 300 == 0)
                    {
                        uGradacja.WyslijFast(msg);
                        msg = string.Empty;
                    }

                    // The progress value equals the one-based row number, which
                    // bWexport_ProgressChanged divides by the row count.
                    uWorker.ReportProgress(counter, string.Format("Przetwarzam:{0}/{1}", counter.ToString(), records.ToString()));
                    counter++;
                }

                // An exception from WyslijFast is not caught per batch. It ends the whole export
                // through the outer catch, so batches already sent stay sent.
                if (msg != string.Empty)
                {
                    uGradacja.WyslijFast(msg);
                }
            }
            catch (Exception ex)
            {
                this.errMsg = ex.Message;
            }
            finally
            {
                uGradacja = null;
            }
        }

        /// <summary>
        /// Shows errMsg under the given title, or in background mode writes it to the event log
        /// and closes the form.
        /// </summary>
        private void ZglosBlad(string tytul)
        {
            if (!this.wTle)
            {
                // Shown modally with the form as owner, so the user sees it before the buttons are
                // re-enabled.
                MessageBox.Show(this, this.errMsg, tytul, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (this.evLog != null)
                {
                    evLog.WriteEntry(tytul + Environment.NewLine + this.errMsg, System.Diagnostics.EventLogEntryType.Error);
                }
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread after either export method returns, whether it completed, was
        /// cancelled or stopped on an error.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // In background mode an error is written to the event log instead of being shown, and
            // the form then closes.
            if (this.errMsg != string.Empty)
            {
                this.ZglosBlad("Eksport cen / gradacji");
            }
            // Re-enabled even after a failed export, so the user can retry the same loaded rows.
            this.butExport.Enabled = true;
            this.butPrzerwij.Enabled = false;
            this.radWaitingBar1.StopWaiting();
            // In background mode the form always closes after the export, whether it succeeded or
            // failed.
            if (this.wTle)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread for each ReportProgress call. Only the percentage is shown; the
        /// message text in e.UserState is not used.
        /// </summary>
        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker uWorker = (BackgroundWorker)sender;
            decimal uProcentProdukty;
            uProcentProdukty = 0;
            // With zero rows the division is skipped and the waiting bar text stays unchanged.
            int records = this.ds.Tables["Gradacja"].Rows.Count;
            if (records > 0)
            {
                // The progress value is the one-based row counter, so the percentage is counter /
                // rows * 100 rounded to 2 places, e.g. 150 of 600 rows gives 25.00%.
                uProcentProdukty = Math.Round(((decimal)e.ProgressPercentage / (decimal)records) * 100, 2);
                radWaitingBar1.Text = $"{uProcentProdukty}%";
            }
        }

        /// <summary>
        /// Bulk delete of product-level tiers. It runs synchronously on the UI thread after a
        /// Yes/No confirmation.
        /// </summary>
        private void usunGradacjeZProduktówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any answer other than Yes does nothing: no connection is opened.
            if (MessageBox.Show(this, "Usunąć wszelkie gradację cen dla produktów w eSklepie?", "eSklep", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                using (SqlConnection uConn = new SqlConnection(Form1.GetConnStr(10)))
                {
                    uConn.Open();
                    if (uConn.State == ConnectionState.Open)
                    {
                        using (SqlTransaction uTran = uConn.BeginTransaction())
                        {
                            // The bulk delete runs on this connection inside a transaction, and
                            // the result of UsunMasowoProdukty decides whether it is committed or
                            // rolled back.
                            lormeVan.Set.Gradacja.iGradacja uGradacja = lormeVan.Set.Fabryka.GetGradacja(this.IdProgramu);
                            // The connection and transaction are both assigned before the delete
                            // call, so the delete runs inside this transaction.
                            uGradacja.Conn = uConn;
                            uGradacja.Trans = uTran;
                            // Commits only when the call returns true. A false result rolls back.
                            // An exception leaves the using block, and disposing the transaction
                            // without a commit discards its work.
                            if (uGradacja.UsunMasowoProdukty("Subiekt2Sklep"))
                            {
                                uTran.Commit();
                            }
                            else
                            {
                                uTran.Rollback();
                            }
                            uGradacja = null;
                        }
                        uConn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Variant-level counterpart of the product delete, with the same confirmation and
        /// transaction handling.
        /// </summary>
        private void usunGradacjaZCechToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Usunąć wszelkie gradację cen dla cech produktów w eSklepie?", "eSklep", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                using (SqlConnection uConn = new SqlConnection(Form1.GetConnStr(10)))
                {
                    uConn.Open();
                    if (uConn.State == ConnectionState.Open)
                    {
                        using (SqlTransaction uTran = uConn.BeginTransaction())
                        {
                            // Same as the product delete, but for variant tiers through
                            // UsunMasowoCechy.
                            lormeVan.Set.Gradacja.iGradacja uGradacja = lormeVan.Set.Fabryka.GetGradacja(this.IdProgramu);
                            uGradacja.Conn = uConn;
                            uGradacja.Trans = uTran;
                            // Takes the same "Subiekt2Sklep" argument as the product delete.
                            if (uGradacja.UsunMasowoCechy("Subiekt2Sklep"))
                            {
                                uTran.Commit();
                            }
                            else
                            {
                                uTran.Rollback();
                            }
                            uGradacja = null;
                        }
                        uConn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container, which owns contextMenuStrip1, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the grid across both columns of the top row and the two buttons in a fixed
        /// 57-pixel bottom row. It also wires the worker events and the context menu. bWload has no
        /// ProgressChanged handler, so its load shows no percentage.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_gradacja));
            this.panel = new Telerik.WinControls.UI.RadPanel();
            this.tLPpro = new System.Windows.Forms.TableLayoutPanel();
            this.butPrzerwij = new Telerik.WinControls.UI.RadButton();
            this.dGProdukty = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.usunGradacjeZProduktówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usunGradacjaZCechToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsRingWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            this.tLPpro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwij)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.radWaitingBar1);
            this.panel.Controls.Add(this.tLPpro);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(4);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(749, 520);
            this.panel.TabIndex = 5;
            // 
            // tLPpro
            // 
            this.tLPpro.ColumnCount = 2;
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPpro.Controls.Add(this.butPrzerwij, 1, 1);
            this.tLPpro.Controls.Add(this.dGProdukty, 0, 0);
            this.tLPpro.Controls.Add(this.butExport, 0, 1);
            this.tLPpro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPpro.Location = new System.Drawing.Point(0, 0);
            this.tLPpro.Margin = new System.Windows.Forms.Padding(4);
            this.tLPpro.Name = "tLPpro";
            this.tLPpro.RowCount = 2;
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tLPpro.Size = new System.Drawing.Size(749, 520);
            this.tLPpro.TabIndex = 0;
            // 
            // butPrzerwij
            // 
            this.butPrzerwij.Enabled = false;
            this.butPrzerwij.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwij.Image")));
            this.butPrzerwij.Location = new System.Drawing.Point(378, 467);
            this.butPrzerwij.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwij.Name = "butPrzerwij";
            this.butPrzerwij.Size = new System.Drawing.Size(180, 48);
            this.butPrzerwij.TabIndex = 0;
            this.butPrzerwij.Text = "Przerwij";
            this.butPrzerwij.ThemeName = "Windows11";
            this.butPrzerwij.Click += new System.EventHandler(this.butPrzerwij_Click);
            // 
            // dGProdukty
            // 
            this.dGProdukty.AllowUserToAddRows = false;
            this.dGProdukty.AllowUserToDeleteRows = false;
            this.dGProdukty.AllowUserToOrderColumns = true;
            this.dGProdukty.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGProdukty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tLPpro.SetColumnSpan(this.dGProdukty, 2);
            this.dGProdukty.ContextMenuStrip = this.contextMenuStrip1;
            this.dGProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGProdukty.Location = new System.Drawing.Point(4, 4);
            this.dGProdukty.Margin = new System.Windows.Forms.Padding(4);
            this.dGProdukty.Name = "dGProdukty";
            this.dGProdukty.ReadOnly = true;
            this.dGProdukty.Size = new System.Drawing.Size(741, 455);
            this.dGProdukty.TabIndex = 2;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usunGradacjeZProduktówToolStripMenuItem,
            this.usunGradacjaZCechToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(290, 48);
            // 
            // usunGradacjeZProduktówToolStripMenuItem
            // 
            this.usunGradacjeZProduktówToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usunGradacjeZProduktówToolStripMenuItem.Image")));
            this.usunGradacjeZProduktówToolStripMenuItem.Name = "usunGradacjeZProduktówToolStripMenuItem";
            this.usunGradacjeZProduktówToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.usunGradacjeZProduktówToolStripMenuItem.Text = "Usuń gradację cen z produktów w eSklepie";
            this.usunGradacjeZProduktówToolStripMenuItem.Click += new System.EventHandler(this.usunGradacjeZProduktówToolStripMenuItem_Click);
            // 
            // usunGradacjaZCechToolStripMenuItem
            // 
            this.usunGradacjaZCechToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usunGradacjaZCechToolStripMenuItem.Image")));
            this.usunGradacjaZCechToolStripMenuItem.Name = "usunGradacjaZCechToolStripMenuItem";
            this.usunGradacjaZCechToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.usunGradacjaZCechToolStripMenuItem.Text = "Usuń gradację cen z cech w eSklepie";
            this.usunGradacjaZCechToolStripMenuItem.Click += new System.EventHandler(this.usunGradacjaZCechToolStripMenuItem_Click);
            // 
            // butExport
            // 
            this.butExport.Enabled = false;
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(4, 467);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 48);
            this.butExport.TabIndex = 1;
            this.butExport.Text = "Eksportuj";
            this.butExport.ThemeName = "Windows11";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // bWexport
            // 
            this.bWexport.WorkerReportsProgress = true;
            this.bWexport.WorkerSupportsCancellation = true;
            this.bWexport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWexport_DoWork);
            this.bWexport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWexport_ProgressChanged);
            this.bWexport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWexport_RunWorkerCompleted);
            // 
            // bWload
            // 
            this.bWload.WorkerReportsProgress = true;
            this.bWload.WorkerSupportsCancellation = true;
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(290, 201);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(168, 118);
            this.radWaitingBar1.TabIndex = 5;
            this.radWaitingBar1.Text = "";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 50;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsRing;
            // 
            // dotsRingWaitingBarIndicatorElement1
            // 
            this.dotsRingWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
            this.dotsRingWaitingBarIndicatorElement1.Text = "";
            this.dotsRingWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsRingWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // s_gradacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 520);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "s_gradacja";
            this.Text = "Gradacja cen";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.s_gradacja_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            this.tLPpro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwij)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
