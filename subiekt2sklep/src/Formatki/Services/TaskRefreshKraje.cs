using bralaVik.Helpers;
using lormeVan.Get;
using lormeVan.Get.Ustawienia;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki.Services
{
    /// <summary>
    /// "Odśwież dane": reads the countries of the connected ERP again (the list the VAT maps and order addresses
    /// point at) and shows them. It reads in the background when the window opens and on "Odśwież".
    /// </summary>
    public class TaskRefreshKraje : Telerik.WinControls.UI.RadForm
    {
        private readonly EventLogHelper evLog;
        private DataGridView dgvKraje;
        private Label lblStan;
        private Button butOdswiez;
        private BackgroundWorker bwKraje;

        /// <param name="evLog">Dziennik programu.</param>
        /// <param name="useWaitCursor">Kursor oczekiwania okna głównego w chwili otwarcia.</param>
        public TaskRefreshKraje(EventLogHelper evLog, bool useWaitCursor)
        {
            this.evLog = evLog;
            InitializeComponent();
            UseWaitCursor = useWaitCursor;
        }

        private void InitializeComponent()
        {
            dgvKraje = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            lblStan = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            butOdswiez = new Button { Text = "Odśwież", Dock = DockStyle.Top, Height = 28 };
            bwKraje = new BackgroundWorker();
            butOdswiez.Click += (s, e) => Odswiez();
            bwKraje.DoWork += bwKraje_DoWork;
            bwKraje.RunWorkerCompleted += bwKraje_RunWorkerCompleted;
            Controls.Add(dgvKraje);
            Controls.Add(butOdswiez);
            Controls.Add(lblStan);
            Text = "Odśwież dane - kraje";
            ClientSize = new System.Drawing.Size(480, 420);
            Shown += (s, e) => Odswiez();
        }

        private void Odswiez()
        {
            // RunWorkerAsync throws while the worker is running, and the Shown event and the
            // button can overlap.
            if (bwKraje.IsBusy) return;
            butOdswiez.Enabled = false;
            UseWaitCursor = true;
            lblStan.Text = "Odczyt krajów z ERP...";
            bwKraje.RunWorkerAsync();
        }

        private void bwKraje_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs off the UI thread. An exception here reaches RunWorkerCompleted as e.Error
            // instead of crashing the window.
            using (var conn = new SqlConnection(Form1.GetConnStr()))
            {
                conn.Open();
                IUstawienia ustawienia = Fabryka.GetUstawienia(Form1.GetProgram(), Form1.GetConnStr(), Form1.GetConnStr(Form1.ralrotroBD));
                // The countries must be read before the using block closes this connection.
                ustawienia.Conn = conn;
                e.Result = ustawienia.LadowaniePanstwa();
            }
        }

        private void bwKraje_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The button is re-enabled before the error check so a failed read can be retried.
            butOdswiez.Enabled = true;
            UseWaitCursor = false;
            if (e.Error != null)
            {
                lblStan.Text = "Nie odświeżono krajów: " + e.Error.Message;
                if (evLog != null) evLog.WriteEntry("TaskRefreshKraje: " + e.Error.Message, EventLogEntryType.Error);
                return;
            }
            var kraje = (DataTable)e.Result;
            dgvKraje.DataSource = kraje;
            // A null result shows a count of 0.
            lblStan.Text = string.Format("Odświeżono krajów: {0}", kraje == null ? 0 : kraje.Rows.Count);
        }
    }
}
