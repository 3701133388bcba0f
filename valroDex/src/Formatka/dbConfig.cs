using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;

namespace valroDex.Formatka
{
    /// <summary>
    /// Edits the SQL Server connection (server, database, credentials, Windows authentication)
    /// through IDbConnectionConfiguration, tests it and reports the result. Opened by
    /// checkPolaczenie ("Konfiguruj") and by the program's connection menu.
    /// </summary>
    public partial class dbConfig : Form
    {
        private readonly IDbConnectionConfiguration appConfig;
        private readonly ApplicationParameters appParameters;
        private readonly bool addDBName;

        /// <summary>True once the saved settings opened a connection.</summary>
        public bool IsConnectionCorrect { get; private set; }

        /// <summary>Shows the hint that the values are those of the ERP's SQL server.</summary>
        public bool HelpSubiekt { get; set; }

        /// <summary>Address of the ERP web API for this database; shown when set.</summary>
        public string UrlAPI { get; set; }

        /// <summary>Set by the caller from the product settings; the dialog edits one connection either way.</summary>
        public bool OnlyOneConnection { get; set; }

        public dbConfig(IDbConnectionConfiguration appConfig, ApplicationParameters appParameters)
            : this(appConfig, appParameters, null, null, false, true)
        {
        }

        /// <summary>
        /// The parameters, product settings and multi-database flag come with the program's call;
        /// the values are edited through dbConfig, which saves them itself. addDBName offers the
        /// list of databases on the server.
        /// </summary>
        public dbConfig(IDbConnectionConfiguration dbConfig, ApplicationParameters appParameters,
                        IDbConnectionConfigurationParameters dbConfigParameters, bralaVik.Rejestry.Helpers.Produkty uProdukty,
                        bool dbMultiple = false, bool addDBName = false)
        {
            InitializeComponent();
            this.appConfig = dbConfig;
            this.appParameters = appParameters;
            this.addDBName = addDBName;
        }

        private void dbConfig_Load(object sender, EventArgs e)
        {
            tbSerwer.Text = appConfig.Server;
            cbWindows.Checked = appConfig.IsWindowsAuthentication;
            tbUzytkownik.Text = appConfig.UserName;
            tbHaslo.Text = appConfig.Password;
            tbBaza.Text = appConfig.DatabaseName;
            butBaza.Visible = addDBName;
            lbPomoc.Visible = HelpSubiekt;
            lbApi.Visible = tbApi.Visible = !string.IsNullOrEmpty(UrlAPI);
            tbApi.Text = UrlAPI;
            cbWindows_CheckedChanged(sender, e);
        }

        private void cbWindows_CheckedChanged(object sender, EventArgs e)
        {
            tbUzytkownik.Enabled = tbHaslo.Enabled = !cbWindows.Checked;
        }

        /// <summary>
        /// Connection string of the values typed in the form (not yet saved).
        /// </summary>
        private string ConnStrZFormatki(string database)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = tbSerwer.Text.Trim();
            if (!string.IsNullOrWhiteSpace(database))
                builder.InitialCatalog = database.Trim();
            builder.ApplicationName = appParameters?.AppName ?? string.Empty;
            builder.ConnectTimeout = 10;
            if (cbWindows.Checked)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.IntegratedSecurity = false;
                builder.UserID = tbUzytkownik.Text;
                builder.Password = tbHaslo.Text;
            }
            return builder.ToString();
        }

        private void butBaza_Click(object sender, EventArgs e)
        {
            baza_lista lista = new baza_lista(ConnStrZFormatki(null), appParameters?.AppName);
            lista.ShowDialog(this);
            if (!string.IsNullOrEmpty(lista.dbName))
                tbBaza.Text = lista.dbName;
        }

        private void butTest_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            string msg;
            bool ok = ConnectionHelper.CheckConnection(ConnStrZFormatki(tbBaza.Text), out msg);
            Cursor = Cursors.Default;
            if (ok)
                MessageBox.Show(this, "Połączenie prawidłowe.", "Test połączenia", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, "Brak połączenia z bazą MS SQL. Opis: " + msg, "Test połączenia", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void butZapisz_Click(object sender, EventArgs e)
        {
            appConfig.Server = tbSerwer.Text.Trim();
            appConfig.IsWindowsAuthentication = cbWindows.Checked;
            appConfig.UserName = tbUzytkownik.Text;
            appConfig.Password = tbHaslo.Text;
            appConfig.DatabaseName = tbBaza.Text.Trim();

            string msg;
            IsConnectionCorrect = ConnectionHelper.CheckConnection(ConnectionStringHelper.BuildConnectionString(appConfig, appParameters, 10), out msg);
            if (IsConnectionCorrect)
            {
                MessageBox.Show(this, "Ustawienia połączenia zapisano. Połączenie prawidłowe.", "Konfiguracja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(this, "Ustawienia zapisano, ale brak połączenia z bazą MS SQL. Opis: " + msg, "Konfiguracja", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void butAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
