/*
 * Shows a small window that installs the database model on a background worker and then checks for
 * a newer program release, downloading and unpacking its installer into a per-version update
 * folder when one exists. Load starts the worker. DoWork installs the model, stores the default
 * shop id on a fresh install, then runs NowaWersja. ProgressChanged shows status text.
 * RunWorkerCompleted reports errMsg or success and closes the form. uProdukty, uInstall and
 * uLicencja must be assigned before the form loads, because NowaWersja reads them.
 */
using valroDex;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;
using emoToolKit.objekty;
using subiekt2sklep.model;
using subiekt2sklep.Helpers;

namespace subiekt2sklep.Formatki
{
    public class f_bazaInstalacja2 : Form
    {
        /// <summary>
        /// Set only when the install reports a new installation; otherwise it stays 0 for the
        /// caller to read after the form closes.
        /// </summary>
        public int ChangeSklepId = 0;
        readonly int IdUstawienia;
        /// <summary>
        /// Written on the worker thread and read in RunWorkerCompleted after the worker ends; an
        /// empty value means success.
        /// </summary>
        string errMsg;
        /// <summary>
        /// Expected as dot-separated numbers with at least three parts, since NowaWersja indexes
        /// parts 0 to 2.
        /// </summary>
        string wersja;

        public bralaVik.Rejestry.Helpers.Produkty uProdukty;
        public bralaVik.Rejestry.Helpers.Install uInstall;
        public bralaVik.Rejestry.Helpers.Licencja uLicencja;
        string MyVersion;
        readonly string ConnStr, ConnStrEmo;
        public bool firstRun = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label;
        private System.ComponentModel.BackgroundWorker bWinstall;

        /// <summary>
        /// ConnStr serves the model install and the general error log; ConnStrEmo serves the SQL
        /// scripts, the default shop lookup and the script-failure log.
        /// </summary>
        public f_bazaInstalacja2(string connStr, string connStrEmo)
        {
            errMsg = string.Empty;
            wersja = string.Empty;
            MyVersion = string.Empty;


            InitializeComponent();

            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
        }

        /// <summary>
        /// Runs off the UI thread, so it changes the label only through ReportProgress, with the
        /// text as UserState; the percentage stays 1 because the bar is a marquee.
        /// </summary>
        private void bWinstall_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                data dd = new data(ConnStr, "IdoSell2Z", "bazaInstalacja2");

                bWinstall.ReportProgress(1, "datamodel_install1");

                // The 3 s and 5 s pauses leave each status text on screen before the next step
                // starts.
                System.Threading.Thread.Sleep(3000);
                bWinstall.ReportProgress(1, "datamodel_install2");
                dd.Path = Application.StartupPath;
                dd.Install("IdoSell2Z");

                // A non-empty ErrMsg stops the run before the defaults and the version check.
                if (dd.ErrMsg != string.Empty)
                {
                    errMsg = dd.ErrMsg;
                    return;
                }

                if (dd.NowaInstalacja) ZaladujUstawieniaDomyslne();

                System.Threading.Thread.Sleep(5000);
                bWinstall.ReportProgress(1, "updateVersion");
                NowaWersja(true);

                dd = null;
            }
            catch (Exception err)
            {
                // Every exception becomes errMsg, so RunWorkerCompleted learns of failures only
                // through that field.
                errMsg = err.Message;
            }
        }

        /// <summary>
        /// Does nothing when passed false; otherwise it runs at most once per day unless UpdateSoft
        /// is set.
        /// </summary>
        private void NowaWersja(bool _checkdb)
        {
            if (!_checkdb) return;
            
            bool aktualizuj = uProdukty.UpdateSoft;
            DateTime dataSprawdzenia = DateTime.Now;
            DateTime dzis = DateTime.Now;
            // An empty or unparsable stored date gives DateTime.MinValue, which is earlier than
            // today, so the check runs.
            DateTime.TryParse(uProdukty.UpdateSoftData, out dataSprawdzenia);
            if (aktualizuj || dataSprawdzenia.Date < dzis.Date)
            {
                // Today is recorded before any network call, so a later exception still leaves
                // today's date.
                uProdukty.UpdateSoftData = DateTime.Now.ToShortDateString();

                System.Version mojaWersja = null;
                emoToolKit.objekty.licencje lic = null;
                
                try
                {
                    wersja = emoToolKit.objekty.licencje.GetVersion(2, uLicencja);
                    var czesciWersji = wersja.Split(Convert.ToChar("."));

                    mojaWersja = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                    
                    MyVersion = string.Format("{0}.{1}.{2}", mojaWersja.Major.ToString(), mojaWersja.Minor.ToString(), mojaWersja.Build.ToString());
                    string wersjaZapytania = "";
                  
                    lic = new emoToolKit.objekty.licencje(uLicencja);
                    lic.Wersja = wersjaZapytania;
                    // Fills lic.SQL with the scripts to run against the ConnStrEmo database.
                    lic.GetWebserwis2(2, 10);
                    
                    if (lic.SQL.Length > 0)
                    {
                        using ralrotro ctx = new ralrotro(ConnStrEmo);
                        // All scripts share one ReadCommitted transaction and CommandTimeout 0
                        // removes the time limit. Complete is reached only if every script
                        // succeeds. A failing script is logged, not rethrown, so the version check
                        // below still runs.
                        var t = new System.Transactions.TransactionScope(
                            System.Transactions.TransactionScopeOption.Required,
                            new System.Transactions.TransactionOptions()
                            {
                                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted
                            });
                        try
                        {
                            ctx.Database.CommandTimeout = 0;
                            try
                            {
                                foreach (string qq in lic.SQL)
                                {
                                    ctx.Database.ExecuteSqlCommand(qq);
                                }

                                t.Complete();
                            }
                            catch (Exception err)
                            {
                                new emoToolKit.objekty.EventLog(ConnStrEmo)
                                { Source = "IdoSell2Z" }.WriteEntry($"Blad wewnetrzny.{Environment.NewLine}{err.Message}", System.Diagnostics.EventLogEntryType.Error);
                            }
                        }
                        finally
                        {
                            // Disposing without Complete rolls back every script in the batch.
                            t.Dispose();
                        }
                    }

                    // Example: remote 3.1.9 against local 3.2.0 fails here and clears Sciezka.
                    // Remote 4.0.0 against local 3.9.9 passes because of the greater major.
                    // Non-numeric parts or fewer than three parts throw, and the outer catch logs
                    // the exception.
                    if ((Convert.ToInt32(czesciWersji[0]) >= mojaWersja.Major) && ((Convert.ToInt32(czesciWersji[1]) >= mojaWersja.Minor) || Convert.ToInt32(czesciWersji[0]) > mojaWersja.Major))
                    {
                        // Equal versions, for example 3.2.5 and 3.2.5, fail every comparison and
                        // clear Sciezka; any greater part counts as newer.
                        if (Convert.ToInt32(czesciWersji[0]) > mojaWersja.Major || Convert.ToInt32(czesciWersji[1]) > mojaWersja.Minor || Convert.ToInt32(czesciWersji[2]) > mojaWersja.Build)
                        {
                            var licInstall = new emoToolKit.objekty.licencje(uLicencja);
                            licInstall.Wersja = wersja;
                            // An installer path already stored is kept, so nothing is downloaded
                            // again.
                            if (uInstall.Sciezka == string.Empty)
                            {
                                var adresInstalki = licInstall.GetInstall(2);
                                var plikTymczasowy = Path.GetTempFileName();
                                System.Net.WebClient client6 = new System.Net.WebClient();
                                client6.DownloadFile(adresInstalki, plikTymczasowy);

                                // The current tick count gives a distinct extraction folder for
                                // each run.
                                string katalogTymczasowy = Path.GetTempPath() + DateTime.Now.Ticks.ToString() + "\\";
                                rozpakuj.Rozpakuj(katalogTymczasowy, plikTymczasowy);
                                string katalogZrodlowy = katalogTymczasowy;
                                string[] nazwaAsemblera = System.Reflection.Assembly.GetEntryAssembly().FullName.Split(Convert.ToChar(","));
                                // The first comma-separated part of FullName is the simple
                                // assembly name, so files land in
                                // CommonApplicationData\sfera\Update\<name>\<wersja>.
                                string katalogUpdate = string.Format("{0}\\sfera\\Update\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), nazwaAsemblera[0].Trim());

                                foreach (string plik in Directory.GetFiles(katalogZrodlowy))
                                {
                                    string katalogWersji = katalogUpdate + "\\" + wersja;
                                    if (!Directory.Exists(katalogWersji)) Directory.CreateDirectory(katalogWersji);
                                    FileInfo info = new FileInfo(plik);
                                    var cel = katalogWersji + "\\" + info.Name;
                                    // The comparison is case-sensitive; if several .exe files
                                    // exist, the last one copied becomes Sciezka.
                                    if (info.Extension == ".exe") uInstall.Sciezka = cel;
                                    // Files already present in the version folder are not
                                    // overwritten.
                                    if (!File.Exists(cel)) File.Copy(plik, cel);
                                }
                            }
                        }
                        else uInstall.Sciezka = string.Empty;
                    }
                    else uInstall.Sciezka = string.Empty;
                }
                catch (Exception blad)
                {
                    // Any failure in the version check is only logged, through ConnStr, and never
                    // reaches errMsg.
                    var eventLog = new emoToolKit.objekty.EventLog(ConnStr);
                    eventLog.Source = Encoding.UTF8.GetString(Convert.FromBase64String("SWRvU2VsbDJaMg=="));
                    eventLog.WriteEntry("Błąd: " + blad.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                finally
                {
                    mojaWersja = null;
                    lic = null;
                }
            }
        }

        void ZaladujUstawieniaDomyslne()
        {
            ChangeSklepId = emoToolKit.ERP.baza.sklepy.GetDefault(ConnStrEmo);
        }

        private void bWinstall_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The label is AutoSize, so its width changes with the text, and it is re-centred on
            // every update.
            label.Text = e.UserState.ToString();
            label.Left = (this.Width / 2) - (label.Width / 2);
        }

        private void bWinstall_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread once DoWork has returned, so IsBusy is already false and Close
            // passes the FormClosing check.
            if (errMsg != string.Empty)
                MessageBox.Show(this, "Wystąpiły błędy podczas instalacji bazy danych:\r\n" + errMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
                MessageBox.Show(this, "datamodel_instalok", "productInstallokTytul", MessageBoxButtons.OK, MessageBoxIcon.Information);

            this.Close();
        }

        private void f_bazaInstalacja_Load(object sender, EventArgs e)
        {
            label.Left = (this.Width / 2) - (label.Width / 2);
            progressBar.Left = (this.Width / 2) - (progressBar.Width / 2);

            // The work starts as soon as the form loads.
            bWinstall.RunWorkerAsync();
        }

        private void f_bazaInstalacja_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels any close attempt while the worker is still running.
            if (bWinstall.IsBusy)
            {
                MessageBox.Show(this, "Poczekaj na zakończenie instalacji.", "Beep", MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Lays out the marquee bar and label and wires the worker's DoWork, ProgressChanged and
        /// RunWorkerCompleted handlers, plus the form's Load and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(f_bazaInstalacja2));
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
            // f_bazaInstalacja2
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
            this.Name = "f_bazaInstalacja2";
            this.Text = "Instalacja bazy danych";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.f_bazaInstalacja_FormClosing);
            this.Load += new System.EventHandler(this.f_bazaInstalacja_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
