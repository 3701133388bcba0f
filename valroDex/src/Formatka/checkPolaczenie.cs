/*
 * Tests the configured database connection on a background worker while a marquee progress bar
 * runs, and lets the user open the dbConfig dialog to fix a failure. Load starts the worker, and
 * DoWork sets Error and Msg. RunWorkerCompleted, back on the UI thread, reports the result and
 * closes the form on success. After a failed reconfiguration, pPrzejscie marks later checks as
 * retries, so a success message is shown before closing.
 */
using System;
using System.Windows.Forms;
using valroDex.Connection.Configuration;

namespace valroDex.Formatka
{
    public partial class checkPolaczenie : Form
    {
        /// <summary>
        /// Set when a reconfiguration attempt fails and never cleared, so every later successful
        /// check shows the confirmation message.
        /// </summary>
        private bool pPrzejscie = false;

        private readonly IDbConnectionConfiguration appConfig;
        private readonly ApplicationParameters appParameters;
        private readonly string ConnStr;

        public bool Polaczenie { get; set; }
        public string Msg { get; set; }
        public bool Error { get; set; }

        public bool HelpSubiekt { get; set; }

        public checkPolaczenie(string ConnStr, IDbConnectionConfiguration appConfig, ApplicationParameters appParameters)
        {
            InitializeComponent();
            this.ConnStr = ConnStr;
            this.appConfig = appConfig;
            this.appParameters = appParameters;
        }

        private void checkPolaczenie_Load(object sender, EventArgs e)
        {
            pBbaza.Style = ProgressBarStyle.Marquee;
            bWCheck.RunWorkerAsync();
        }

        /// <summary>
        /// The button is disabled from the start and re-enabled only when a check finishes, so
        /// RunWorkerAsync is never called on a busy worker.
        /// </summary>
        private void butKonf_Click(object sender, EventArgs e)
        {
            dbConfig dbConfig = new dbConfig(appConfig, appParameters) { HelpSubiekt = this.HelpSubiekt };
            dbConfig.ShowDialog();

            // If the dialog reports a working connection, the form closes at once without
            // rechecking; otherwise the check is repeated with whatever settings the dialog left.
            if (dbConfig.IsConnectionCorrect)
            {
                Error = false;
                Close();
            }
            else
            {
                pPrzejscie = true;
                bWCheck.RunWorkerAsync();
                butKonf.Enabled = false;
                lbText.Text = "Trwa sprawdzanie. Proszę czekać ...";
            }
        }

        private void bWCheck_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string checkConnStr = Connection.Helpers.ConnectionStringHelper.BuildConnectionString(this.appConfig, this.appParameters, 10);
            string msg = string.Empty;

            // sprawdzenie połączenia z bazą korzystając z parametrów połączenia
            if (!Connection.Helpers.ConnectionHelper.CheckConnection(checkConnStr, out msg) || this.appConfig.DatabaseName == string.Empty)
            {
                // A failed connection and an empty DatabaseName are treated the same way: both
                // require configuration.
                Msg = "Brak połączenia z bazą MS SQL. Połączenie należy skonfigurować. Pierwsze uruchomienie programu należy wykonać na komputerze na którym zainstalowana jest baza danych MS SQL.";
                Error = true;
                return;
            }
            else
            {
                Error = false;
                Msg = string.Empty;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork, so it can touch controls and read the Error and Msg
        /// values that DoWork set.
        /// </summary>
        private void bWCheck_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            butKonf.Enabled = true;
            pBbaza.Style = ProgressBarStyle.Blocks;

            if (Error)
            {
                MessageBox.Show(this, Msg, "Brak połączenia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lbText.Text = "Błąd połączenia. Proszę skonfigurować.";
            }
            else
            {
                if (!Error && pPrzejscie)
                {

                    MessageBox.Show(this, "Połączenie skonfigurowano poprawnie", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                }
                else
                {
                    if (!Error)
                    { Close(); }
                }
            }
        }

        private void checkPolaczenie_Resize(object sender, EventArgs e)
        {
            // Any resize, including one the user starts, resets the outer size to 308 by 175
            // pixels, which keeps the window fixed.
            this.Size = new System.Drawing.Size(308, 175);
        }

    }
}
