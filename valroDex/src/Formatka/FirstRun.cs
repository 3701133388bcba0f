using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace valroDex.Formatka
{
    /// <summary>
    /// First start on an empty database: runs the installation script that prepares the tables
    /// the program needs, and reports the result. The script is the setting given by the program:
    /// commands separated by '#', a literal \n for a new line, {0} and {1} for the folders of the
    /// database's data and log files.
    /// </summary>
    public partial class FirstRun : Form
    {
        private readonly string ConnStr;
        private readonly string Setting;

        public bool Error { get; private set; }
        public string Msg { get; private set; }

        public FirstRun(string connStr, string setting)
        {
            InitializeComponent();
            ConnStr = connStr;
            Setting = setting;
        }

        private void FirstRun_Shown(object sender, EventArgs e)
        {
            pBbaza.Style = ProgressBarStyle.Marquee;
            bWInstall.RunWorkerAsync();
        }

        /// <summary>
        /// Folder of the database's main data file, as the server names it.
        /// </summary>
        private static string GetPath(SqlConnection conn)
        {
            using (SqlCommand cmd = new SqlCommand("SELECT TOP 1 physical_name FROM sys.database_files WHERE type = 0", conn))
            {
                string file = cmd.ExecuteScalar() as string ?? string.Empty;
                int end = file.LastIndexOfAny(new[] { '\\', '/' });
                return end > 0 ? file.Substring(0, end) : string.Empty;
            }
        }

        /// <summary>
        /// Runs the script's commands in order on one connection; the first failing command stops
        /// the installation with its message.
        /// </summary>
        private static void Install(string connStr, string setting)
        {
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                string path = GetPath(conn);
                string[] commands = string.Format(setting, path, path).Replace("\\n", "\n").Split('#');
                foreach (string command in commands.Where(c => !string.IsNullOrWhiteSpace(c)))
                {
                    using (SqlCommand cmd = new SqlCommand(command, conn))
                    {
                        cmd.CommandTimeout = 0;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        private void bWInstall_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                Install(ConnStr, Setting);
                Error = false;
                Msg = "Baza danych została przygotowana.";
            }
            catch (Exception ex)
            {
                Error = true;
                Msg = "Błąd przygotowania bazy danych. Opis: " + ex.Message;
            }
        }

        private void bWInstall_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            pBbaza.Style = ProgressBarStyle.Blocks;
            lbText.Text = Msg;
            MessageBox.Show(this, Msg, "Pierwsze uruchomienie", MessageBoxButtons.OK, Error ? MessageBoxIcon.Error : MessageBoxIcon.Information);
            butZamknij.Enabled = true;
            if (!Error)
                Close();
        }

        private void butZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
