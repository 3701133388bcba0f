/*
 * Sets the Online flag to 0 on rows of emo2 one Id at a time, on a BackgroundWorker started from
 * this form, beginning at a stored position or at a start the user types. The worker first counts
 * the rows and picks a start. For each Id it then checks that the row exists, updates it, times
 * the step and reports a log line. ProgressChanged turns that Id into a percentage and puts the
 * line at the top of the log. IsNotChanged is set by the start box's TextChanged and reset in
 * Load; it decides whether the typed start is used and whether the position is saved to uProdukty.
 * Pause and closing only request cancellation, which the loop checks once per record, and
 * RunWorkerCompleted restores the controls.
 */
namespace subiekt2sklep.Formatki.Services
{
    using bralaVik.Helpers;
    using bralaVik.Rejestry.Helpers;
    using subiekt2sklep.model;
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    /// <summary>
    /// Load reads uProdukty, and the worker uses both uProdukty and evLog, so the caller sets them
    /// before the form is shown.
    /// </summary>
    public class fRemoveAddresses : Telerik.WinControls.UI.RadForm
    {

        /// <summary>
        /// The connection string is kept and used to open a new ralrotro context for each run.
        /// </summary>
        public fRemoveAddresses(string connStr)
        {
            InitializeComponent();

            ConnStr = connStr;
        }

        /// <summary>
        /// True once the start box holds text that parses as an integer after Load; a run then
        /// starts from the typed value and does not save its position.
        /// </summary>
        public bool IsNotChanged { get; set; }

        /// <summary>
        /// Written by the worker just before each ReportProgress and read by ProgressChanged to
        /// decide whether to empty the log.
        /// </summary>
        public bool IsClean { get; set; }

        public EventLogHelper evLog { get; set; }

        /// <summary>
        /// Holds LastRemoveAddress, the position read at load and at the start of a run, and
        /// written and saved after each record.
        /// </summary>
        public Produkty uProdukty { get; set; }

        private readonly string ConnStr;

        /// <summary>
        /// Row count of emo2, read at the start of each run; it is the loop's upper bound for Id
        /// and the divisor for the percentage.
        /// </summary>
        private int Count;

        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = (BackgroundWorker)sender;

                using (ralrotro db = new ralrotro(ConnStr))
                {
                    // A timeout of 0 lets the count and the updates wait as long as they need.
                    db.Database.CommandTimeout = 0;

                    // With 1000 rows, Count is 1000 and the loop handles Ids from the start value
                    // up to 999.
                    var sql = "SELECT COUNT(*) AS value FROM \r\n                          [emo2] ";

                    Count = db.Database.SqlQuery<int>(sql).FirstOrDefault();


                    // The start is the typed value if the user edited the box, else the stored
                    // position if it is positive, else 0. TextChanged replaces any text that does
                    // not parse with "0", so int.Parse gets an integer.
                    int i = 0;
                    if (IsNotChanged)
                    {
                        i = int.Parse(txtStartFrom.Text);
                    }
                    else
                        if (uProdukty.LastRemoveAddress > 0)
                    {
                        i = uProdukty.LastRemoveAddress;
                    }


                    // The {0} here is filled from the SqlQuery parameter i, not by String.Format.
                    sql = "SELECT COUNT(*) AS value FROM dbo.[emo2] WHERE Id = {0}";

                    do
                    {
                        IsClean = false;

                        Stopwatch time = new Stopwatch();
                        time.Start();

                        // Cancellation is checked only here, once per record, so a pause or close
                        // waits for the current record to finish.
                        if (worker.CancellationPending)
                            return;


                        int? c = db.Database.SqlQuery<int>(sql, i).FirstOrDefault();
                        string progress = String.Empty;
                        // A missing row reads as 0 and is logged as having no product.
                        if (c != null && c > 0)
                        {
                            try
                            {
                                // ExecuteSqlCommand returns the number of rows changed, and a
                                // result of 0 is logged as a record that was not unmarked.
                                var toDelete = String.Format("UPDATE dbo.[emo2] SET Online = 0 WHERE Id = {0}", i);

                                if (db.Database.ExecuteSqlCommand(toDelete) == 0)
                                {
                                    progress = String.Format("Nie odznaczono {0}", i);
                                }

                                else
                                {
                                    progress = String.Format("Odnaczono {0}", i);
                                }

                            }
                            catch (Exception ex)
                            {
                                // A failure on one record is only written to the log, and the loop
                                // goes on to the next record.
                                progress = String.Format("Skasowano id sklep = {0}, ale wystąpił błąd {1} {2} {3}", i, ex.Message, Environment.NewLine, ex.StackTrace);
                            }
                        }
                        else
                        {
                            progress = String.Format("Brak produktu dla id sklep = {0}", i);
                        }


                        time.Stop();

                        // A step of 0.25 seconds is shown as "0.25s". The trailing newline keeps
                        // the prepended entries one per line.
                        progress += String.Format(", operacja zajęła {0}s{1}",
                                         time.Elapsed.TotalSeconds.ToString("0.###"), Environment.NewLine);

                        // On every tenth record ProgressChanged empties the log before adding the
                        // new entry, so it holds at most about ten entries.
                        if (i % 10 == 0)
                        {
                            IsClean = true;
                        }
                        else
                        {
                            IsClean = false;
                        }

                        // The record index goes out as the progress value; ProgressChanged divides
                        // it by Count to get a percentage.
                        worker.ReportProgress(i, progress);

                        // The position is stored only for runs from the stored position, and after
                        // each record. The record stored is the last one processed, so a resumed
                        // run handles it again.
                        if (!IsNotChanged)
                        {
                            uProdukty.LastRemoveAddress = i;
                            uProdukty.Save();
                        }

                        // A step that took under a second gets a 50 ms pause before the next
                        // record.
                        if (time.Elapsed.TotalSeconds < 1)
                            Thread.Sleep(50);

                        // After the last Id below Count the loop ends and RunWorkerCompleted runs;
                        // the stored position stays at that last Id.
                        i++;
                    } while
                    (i < Count);
                }

            }
            catch (Exception ex)
            {
                // Any other error ends the run, and RunWorkerCompleted still resets the buttons.
                evLog.WriteEntry(String.Format("Błąd {0} {1} {2}", ex.Message, Environment.NewLine, ex.StackTrace), bralaVik.Helpers.New.EventType.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread, so it can write to the controls that the worker does not touch.
        /// </summary>
        private void bwLoad_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            BackgroundWorker worker = (BackgroundWorker)sender;
            decimal percentage = new decimal(0);
            // With i = 250 and Count = 1000 this gives 25, shown as "25%".
            percentage = Math.Round((decimal)e.ProgressPercentage / (decimal)Count * 100, 4);

            radWaitingBar1.Text = String.Format("{0}%", percentage.ToString("0.####"));

            if (IsClean)
                txtLog.Text = String.Empty;

            // The newest entry goes at the top.
            txtLog.Text = e.UserState.ToString() + txtLog.Text;
        }

        /// <summary>
        /// Runs after a run that finished, was cancelled or failed, because DoWork catches its own
        /// errors; it also clears the log.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.butRemove.Enabled = true;
            this.butPause.Enabled = false;
            this.txtLog.Text = String.Empty;
            this.txtStartFrom.Enabled = true;
            this.radWaitingBar1.StopWaiting();
        }

        private void fRemoveAddresses_Load(object sender, EventArgs e)
        {
            // The stored position is shown as the default start.
            this.txtStartFrom.Text = uProdukty.LastRemoveAddress.ToString();
            // Setting the text at 173 fires TextChanged, which sets IsNotChanged to true;
            // resetting it here makes a run use and update the stored position until the user
            // edits the field.
            IsNotChanged = false;
        }

        /// <summary>
        /// The start button and the box are disabled while the worker runs, so a second
        /// RunWorkerAsync cannot start on a busy worker and the start cannot change mid-run.
        /// </summary>
        private void butRemove_Click(object sender, EventArgs e)
        {
            this.butRemove.Enabled = false;
            this.butPause.Enabled = true;
            this.txtStartFrom.Enabled = false;
            this.radWaitingBar1.StartWaiting();
            this.txtLog.Text = String.Empty;
            this.bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Only requests cancellation; the loop stops before its next record. A run from the stored
        /// position then resumes at the last saved Id.
        /// </summary>
        private void butPause_Click(object sender, EventArgs e)
        {
            bwLoad.CancelAsync();
        }

        /// <summary>
        /// Any text that parses, typed or set by code, marks the start as chosen by the user.
        /// </summary>
        private void txtStartFrom_TextChanged(object sender, EventArgs e)
        {
            int i;
            if (!int.TryParse(txtStartFrom.Text, out i))
            {
                IsNotChanged = false;
                // This assignment fires TextChanged again, and "0" parses, so an invalid entry
                // ends as a start of 0 with IsNotChanged true.
                txtStartFrom.Text = "0";
                return;
            }
            else
            {
                IsNotChanged = true;
                return;
            }
        }

        /// <summary>
        /// A close while no run is active goes ahead unchanged.
        /// </summary>
        private void fRemoveAddresses_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bwLoad.IsBusy)
            {
                bwLoad.CancelAsync();
                // The form stays open while the worker is busy, so the user has to close it again
                // after the current record.
                e.Cancel = true;
                MessageBox.Show("Program próbuje bezpiecznie wyłączyć proces usuwania adresów. Poczekaj chwilke i spróbuj ponownie zamknąć program.", "Ostrożnie !", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private System.Windows.Forms.Label lbWaiting;
        private System.Windows.Forms.Button butRemove;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Button butPause;
        private Telerik.WinControls.UI.RadTextBox txtLog;
        private System.Windows.Forms.Label lbStartFrom;
        private System.Windows.Forms.TextBox txtStartFrom;

        /// <summary>
        /// Disposes the designer's component container together with the form.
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
        /// Turns on progress reporting and cancellation, which ReportProgress and CancelAsync
        /// require. It also wires the worker's three events and the form's Load, FormClosing and
        /// TextChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fRemoveAddresses));
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.lbWaiting = new System.Windows.Forms.Label();
            this.butRemove = new System.Windows.Forms.Button();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbStartFrom = new System.Windows.Forms.Label();
            this.butPause = new System.Windows.Forms.Button();
            this.txtLog = new Telerik.WinControls.UI.RadTextBox();
            this.txtStartFrom = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwLoad_ProgressChanged);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // lbWaiting
            // 
            this.lbWaiting.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.lbWaiting, 2);
            this.lbWaiting.Location = new System.Drawing.Point(3, 80);
            this.lbWaiting.Name = "lbWaiting";
            this.lbWaiting.Size = new System.Drawing.Size(208, 13);
            this.lbWaiting.TabIndex = 9;
            this.lbWaiting.Text = "Proszę czekać...";
            this.lbWaiting.Visible = false;
            // 
            // butRemove
            // 
            this.butRemove.AccessibleDescription = "";
            this.tlpMain.SetColumnSpan(this.butRemove, 2);
            this.butRemove.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butRemove.Location = new System.Drawing.Point(3, 33);
            this.butRemove.Name = "butRemove";
            this.butRemove.Size = new System.Drawing.Size(656, 44);
            this.butRemove.TabIndex = 8;
            this.butRemove.Text = "Usuń adresy";
            this.butRemove.UseVisualStyleBackColor = true;
            this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
            // 
            // radWaitingBar1
            // 
            this.tlpMain.SetColumnSpan(this.radWaitingBar1, 2);
            this.radWaitingBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radWaitingBar1.Location = new System.Drawing.Point(3, 189);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(656, 64);
            this.radWaitingBar1.TabIndex = 10;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.lbStartFrom, 0, 0);
            this.tlpMain.Controls.Add(this.butPause, 0, 5);
            this.tlpMain.Controls.Add(this.butRemove, 0, 1);
            this.tlpMain.Controls.Add(this.radWaitingBar1, 0, 3);
            this.tlpMain.Controls.Add(this.lbWaiting, 0, 2);
            this.tlpMain.Controls.Add(this.txtLog, 0, 4);
            this.tlpMain.Controls.Add(this.txtStartFrom, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 6;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.55705F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 22.14765F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.2953F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpMain.Size = new System.Drawing.Size(662, 448);
            this.tlpMain.TabIndex = 11;
            // 
            // lbStartFrom
            // 
            this.lbStartFrom.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbStartFrom.AutoSize = true;
            this.lbStartFrom.Location = new System.Drawing.Point(225, 8);
            this.lbStartFrom.Name = "lbStartFrom";
            this.lbStartFrom.Size = new System.Drawing.Size(103, 13);
            this.lbStartFrom.TabIndex = 13;
            this.lbStartFrom.Text = "Rozpocznij od:";
            // 
            // butPause
            // 
            this.butPause.AccessibleDescription = "";
            this.tlpMain.SetColumnSpan(this.butPause, 2);
            this.butPause.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butPause.Enabled = false;
            this.butPause.Location = new System.Drawing.Point(3, 399);
            this.butPause.Name = "butPause";
            this.butPause.Size = new System.Drawing.Size(656, 46);
            this.butPause.TabIndex = 11;
            this.butPause.Text = "Zatrzymaj";
            this.butPause.UseVisualStyleBackColor = true;
            this.butPause.Click += new System.EventHandler(this.butPause_Click);
            // 
            // txtLog
            // 
            this.txtLog.AutoScroll = true;
            this.tlpMain.SetColumnSpan(this.txtLog, 2);
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Location = new System.Drawing.Point(3, 259);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.RootElement.StretchVertically = true;
            this.txtLog.Size = new System.Drawing.Size(656, 134);
            this.txtLog.TabIndex = 12;
            // 
            // txtStartFrom
            // 
            this.txtStartFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStartFrom.Location = new System.Drawing.Point(334, 3);
            this.txtStartFrom.Name = "txtStartFrom";
            this.txtStartFrom.Size = new System.Drawing.Size(325, 20);
            this.txtStartFrom.TabIndex = 14;
            this.txtStartFrom.TextChanged += new System.EventHandler(this.txtStartFrom_TextChanged);
            // 
            // fRemoveAddresses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(662, 448);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fRemoveAddresses";
            this.Text = "Usuwanie adresów";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fRemoveAddresses_FormClosing);
            this.Load += new System.EventHandler(this.fRemoveAddresses_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
