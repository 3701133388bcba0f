/*
 * Shows a small window with a marquee bar while a BackgroundWorker installs the database and then
 * checks for a newer program version. Load builds the settings helpers (unless firstRun is set)
 * and starts the worker. DoWork runs the data-file install, loads default settings for a new
 * install, and calls NowaWersja. NowaWersja runs SQL scripts from the licence service in one
 * transaction and may download and unpack an installer. Failures end up in errMsg, which
 * RunWorkerCompleted reports before closing the window, while FormClosing refuses to close as long
 * as the worker runs.
 */
using System;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;
using System.Data.SqlClient;
using emoToolKit.ERP.baza;
using System.Threading;
using System.Linq;

namespace subiekt2sklep.Formatki
{
    public class f_bazaInstalacja : Form
    {
        /// <summary>
        /// Passed to the Produkty, Install and Licencja constructors, so the caller must set it
        /// before the form loads.
        /// </summary>
        public int IdUstawienia;
        /// <summary>
        /// Written on the worker thread and read in RunWorkerCompleted, where an empty string means
        /// success.
        /// </summary>
        private string errMsg;
        /// <summary>
        /// Dot-separated version returned by the licence service; it is compared part by part with
        /// the assembly version and also names the Update subfolder.
        /// </summary>
        private string wersja;
        private string MyVersion;

        private Produkty uProdukty;
        private Install uInstall;
        private Licencja uLicencja;

        private readonly string ConnStr;
        private SqlConnection ConnEmo;

        /// <summary>
        /// When true, Load skips building the helpers, so they are created only in DoWork after
        /// sInstall.Install has run.
        /// </summary>
        public bool firstRun = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label;
        private System.ComponentModel.BackgroundWorker bWinstall;

        public f_bazaInstalacja(string connStr)
        {
            errMsg = string.Empty;
            wersja = string.Empty;
            MyVersion = string.Empty;

            InitializeComponent();

            ConnStr = connStr;

            //przydatne przy wejsciu pierwszy raz gdy nowa baza
            ConnEmo = new SqlConnection();
            ConnEmo.ConnectionString = connStr;
            // Opening here means an unreachable server throws from the constructor, before the
            // form is ever shown.
            ConnEmo.Open();
        }

        /// <summary>
        /// Runs on a pool thread, so UI changes go through ReportProgress. The percentage is always
        /// 1 because the bar is a marquee and only the message text is used.
        /// </summary>
        private void bWinstall_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                using (SqlConnection sConn = new SqlConnection(ConnStr))
                {
                    sConn.Open();
                    if (sConn.State == System.Data.ConnectionState.Open)
                    {
                        Helpers.data sInstall = new Helpers.data(ConnStr, @"otllt_dat\Kf_Win001.dat", @"otllt_dat\Kf_Win002.dat");
                        bWinstall.ReportProgress(1, "Rozpoczynam instalację");

                        System.Threading.Thread.Sleep(3000);
                        bWinstall.ReportProgress(1, "Kopiowanie parametrów startowych");
                        sInstall.Path = Application.StartupPath;
                        sInstall.Install(@"otllt_dat\Kf_Win011.dat");
                        // A non-empty ErrMsg stops the work before the helpers are created, and
                        // RunWorkerCompleted then shows the message.
                        if (sInstall.ErrMsg != string.Empty)
                        {
                            errMsg = sInstall.ErrMsg;
                            return;
                        }

                        // Built again after the install even when Load already built them,
                        // replacing those instances.
                        uProdukty = new Produkty(ConnStr, System.Windows.Forms.Application.ProductName, IdUstawienia);
                        uInstall = new Install(ConnStr, System.Windows.Forms.Application.ProductName, IdUstawienia);
                        uLicencja = new Licencja(ConnStr, System.Windows.Forms.Application.ProductName, IdUstawienia);

                        if (sInstall.NowaInstalacja)
                        {
                            ZaladujUstawieniaDomyslne();
                        }
                        System.Threading.Thread.Sleep(5000);

                        bWinstall.ReportProgress(1, "Sprawdzam czy nowa wersja");
                        NowaWersja(true);
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                // Only exceptions that escape to here are reported to the user. NowaWersja catches
                // and logs its own errors, so a failed version check still ends with the success
                // message.
                errMsg = ex.Message;
            }
        }

        /// <summary>
        /// Does nothing unless _checkdb is true.
        /// </summary>
        private void NowaWersja(bool _checkdb)
        {
            if (_checkdb)
            {
                bool chk = uProdukty.UpdateSoft;
                DateTime dt = DateTime.Now;
                DateTime tdt = DateTime.Now;
                // If parsing fails, dt becomes DateTime.MinValue, so the date test below passes.
                // For example, a stored date from yesterday triggers the check, while today's date
                // triggers it only when UpdateSoft is set.
                DateTime.TryParse(uProdukty.UpdateSoftData, out dt);

                if (chk || dt.Date < tdt.Date)
                {
                    // The date is saved before the check runs. A check that then fails is not
                    // retried the same day unless UpdateSoft is set.
                    uProdukty.UpdateSoftData = DateTime.Now.ToShortDateString();

                    Version v;
                    emoToolKit.objekty.licencje clicencje;
                    try
                    {
                        wersja = emoToolKit.objekty.licencje.GetVersion((int)emoToolKit.objekty.tLicencje.Web, uLicencja);
                        // A version with fewer than three parts makes the comparison below throw
                        // IndexOutOfRangeException, which the catch only logs.
                        string[] tver = wersja.Split(Convert.ToChar("."));
                        v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                        MyVersion = String.Format("{0}.{1}.{2}", v.Major.ToString(), v.Minor.ToString(), v.Build.ToString());

                        // A fixed version used only to request the SQL scripts, separate from the
                        // remote version held in wersja.
                        string Wersja = "2.0";

                        clicencje = new emoToolKit.objekty.licencje(uLicencja);
                        clicencje.Wersja = Wersja;
                        clicencje.GetWebserwis2((int)emoToolKit.objekty.tLicencje.Web, 10);
                        if (clicencje.SQL.Length > 0)
                        {
                            using (SqlConnection ConnEMO2 = new SqlConnection(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                            {
                                ConnEMO2.Open();
                                if (ConnEMO2.State == System.Data.ConnectionState.Open)
                                {
                                    // All statements share one transaction, so one failure rolls
                                    // them all back and is logged. The version comparison still
                                    // runs afterwards.
                                    using (SqlTransaction transaction = ConnEMO2.BeginTransaction())
                                    {
                                        try
                                        {
                                            foreach (string sql in clicencje.SQL)
                                            {
                                                using (SqlCommand cmd = new SqlCommand(sql, ConnEMO2, transaction)) cmd.ExecuteNonQuery();
                                            }
                                            transaction.Commit();
                                        }
                                        catch (Exception ex)
                                        {
                                            transaction.Rollback();
                                            using (emoToolKit.objekty.EventLog el =
                                                    new emoToolKit.objekty.EventLog(ConnEMO2.ConnectionString) { Source = "emo.Launcher" })
                                            {
                                                el.WriteEntry(String.Format("SQL{0}{1}", Environment.NewLine,
                                                        ex.Message), System.Diagnostics.EventLogEntryType.Error);
                                            }
                                        }
                                    }
                                    ConnEMO2.Close();
                                }
                            }
                        }

                        // True only when the remote version is higher, compared major first, then
                        // minor, then build. For example, remote 2.3.0 against local 2.2.9 passes
                        // (3 > 2). Remote 2.2.9 against local 2.2.9 fails the third clause. Remote
                        // 2.2.5 against local 2.3.1 fails the second clause.
                        if (Convert.ToInt32(tver[0]) >= v.Major &&
                            (Convert.ToInt32(tver[1]) >= v.Minor || Convert.ToInt32(tver[0]) > v.Major) &&
                            (Convert.ToInt32(tver[0]) > v.Major || Convert.ToInt32(tver[1]) > v.Minor || Convert.ToInt32(tver[2]) > v.Build))
                        { 
                            clicencje = new emoToolKit.objekty.licencje(uLicencja);
                            clicencje.Wersja = wersja;
                            // An installer is downloaded only when no path is stored yet. If a
                            // path exists, the method returns and keeps it.
                            if (uInstall.Sciezka == string.Empty)
                            {
                                string file = clicencje.GetInstall((int)emoToolKit.objekty.tLicencje.Web);

                                // GetTempFileName creates an empty file, which DownloadFile then
                                // overwrites.
                                string fInstall = System.IO.Path.GetTempFileName();
                                System.Net.WebClient client = new System.Net.WebClient();
                                client.DownloadFile(file, fInstall);

                                // The tick count gives each run its own unpack folder.
                                string path = System.IO.Path.GetTempPath() + DateTime.Now.Ticks.ToString() + "\\";
                                emoToolKit.objekty.rozpakuj.Rozpakuj(path, fInstall);

                                string[] sFi = System.IO.Directory.GetFiles(path);
                                // The first comma-separated part of the entry assembly's full name
                                // is its simple name, used as the folder name.
                                string[] tfa = System.Reflection.Assembly.GetEntryAssembly().FullName.Split(Convert.ToChar(","));

                                string WersjePath = string.Format(@"{0}\{1}\wersje\", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), 
                                            tfa[0].Trim());

                                // Copies each top-level unpacked file into
                                // ...\wersje\Update\<wersja> and skips files that already exist
                                // there. Any .exe sets Sciezka, so if there are several, the last
                                // one found wins.
                                foreach (string f in sFi)
                                {
                                    string fWrite = WersjePath + @"Update\" + wersja;
                                    if (!System.IO.Directory.Exists(fWrite))
                                        System.IO.Directory.CreateDirectory(fWrite);

                                    System.IO.FileInfo nFile = new System.IO.FileInfo(f);
                                    string nPath = fWrite + @"\" + nFile.Name;
                                    if (nFile.Extension == @".exe")
                                        uInstall.Sciezka = nPath;
                                    if (!System.IO.File.Exists(nPath))
                                        System.IO.File.Copy(f, nPath);
                                }
                            }
                            return;
                        }
                        // Reached when the remote version is not newer, which clears any stored
                        // installer path.
                        uInstall.Sciezka = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        // Errors are only logged here, and DoWork still finishes normally.
                        new emoToolKit.objekty.EventLog(ConnStr) { Source = "emo.Launcher" }
                            .WriteEntry("NowaWersja: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                    finally
                    {
                        v = null;
                        clicencje = null;
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It passes the default settings id to the first open Form1, if
        /// there is one, and ignores ids of zero or below.
        /// </summary>
        private void ZaladujUstawieniaDomyslne()
        {
            int idUstawienie = sklepy.GetDefault(ConnStr, null);
            if (idUstawienie > 0)
                Application.OpenForms.OfType<Form1>().FirstOrDefault()?.SetUstawienieId(idUstawienie);
        }

        /// <summary>
        /// Runs on the UI thread. The label is AutoSize, so each new message changes its width, and
        /// the label is centred again.
        /// </summary>
        private void bWinstall_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            label.Text = e.UserState.ToString();
            label.Left = (this.Width / 2) - (label.Width / 2);
        }

        /// <summary>
        /// By the time this runs, IsBusy is false, so the Close call passes FormClosing.
        /// </summary>
        private void bWinstall_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (errMsg != string.Empty)
            {
                MessageBox.Show(this, @"Podczas procesu instalacji wystąpił błąd. " + errMsg, @"Uwaga",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(this, @"Proces Instalacji zakończony powodzeniem", @"Instalacja zakończona",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.Close();
        }

        private void f_bazaInstalacja_Load(object sender, EventArgs e)
        {
            // When firstRun is set, the helpers stay null until DoWork creates them.
            if (!firstRun)
            {
                uProdukty = new Produkty(ConnStr, System.Windows.Forms.Application.ProductName, IdUstawienia);
                uInstall = new Install(ConnStr, System.Windows.Forms.Application.ProductName, IdUstawienia);
                uLicencja = new Licencja(ConnStr, System.Windows.Forms.Application.ProductName, IdUstawienia);
            }
            label.Left = (this.Width / 2) - (label.Width / 2);
            progressBar.Left = (this.Width / 2) - (progressBar.Width / 2);

            // Starts the worker once per load; calling it again while the worker is busy would
            // throw InvalidOperationException.
            bWinstall.RunWorkerAsync();
        }

        /// <summary>
        /// Cancels every close attempt while the worker runs, including the user's close button.
        /// </summary>
        private void f_bazaInstalacja_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bWinstall.IsBusy)
            {
                MessageBox.Show(this, @"Proces instalacji nie zakończony. Nie można przerwać!", @"Uwaga",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides laying out the controls, this wires the worker's DoWork, ProgressChanged and
        /// RunWorkerCompleted handlers and the form's Load and FormClosing handlers. Those wirings
        /// connect the methods above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(f_bazaInstalacja));
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label = new System.Windows.Forms.Label();
            this.bWinstall = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(88, 41);
            this.progressBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(379, 28);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 0;
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(115, 85);
            this.label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(218, 17);
            this.label.TabIndex = 1;
            this.label.Text = "Trwa instalacja bazy danych...";
            // 
            // bWinstall
            // 
            this.bWinstall.WorkerReportsProgress = true;
            this.bWinstall.WorkerSupportsCancellation = true;
            this.bWinstall.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWinstall_DoWork);
            this.bWinstall.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWinstall_ProgressChanged);
            this.bWinstall.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWinstall_RunWorkerCompleted);
            // 
            // f_bazaInstalacja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(557, 136);
            this.Controls.Add(this.label);
            this.Controls.Add(this.progressBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "f_bazaInstalacja";
            this.Text = "Instalacja";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.f_bazaInstalacja_FormClosing);
            this.Load += new System.EventHandler(this.f_bazaInstalacja_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
