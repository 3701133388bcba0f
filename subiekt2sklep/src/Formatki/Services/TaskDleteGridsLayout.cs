using bralaVik.Helpers;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki.Services
{
    /// <summary>
    /// "Usuń ustawienia gridów": lists the saved column layouts of the program's grids (the XML files under
    /// %AppData%\emo that the grids write when closed) and deletes them, so every grid opens with its default columns.
    /// </summary>
    public class TaskDleteGridsLayout : Telerik.WinControls.UI.RadForm
    {
        private readonly EventLogHelper evLog;
        private ListBox lbPliki;
        private Label lblStan;
        private Button butUsun;

        /// <summary>Folder of the saved grid layouts.</summary>
        internal static string Folder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "emo"); }
        }

        /// <param name="evLog">Dziennik programu.</param>
        /// <param name="useWaitCursor">Kursor oczekiwania okna głównego w chwili otwarcia.</param>
        public TaskDleteGridsLayout(EventLogHelper evLog, bool useWaitCursor)
        {
            this.evLog = evLog;
            InitializeComponent();
            UseWaitCursor = useWaitCursor;
        }

        private void InitializeComponent()
        {
            lbPliki = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            lblStan = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            butUsun = new Button { Text = "Usuń ustawienia gridów", Dock = DockStyle.Top, Height = 28 };
            butUsun.Click += butUsun_Click;
            Controls.Add(lbPliki);
            Controls.Add(butUsun);
            Controls.Add(lblStan);
            Text = "Usuń ustawienia gridów";
            ClientSize = new System.Drawing.Size(520, 360);
            Load += (s, e) => Pokaz();
        }

        /// <summary>The saved layout files, or none when the folder does not exist.</summary>
        internal static List<string> Pliki()
        {
            return Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.xml", SearchOption.AllDirectories).ToList() : new List<string>();
        }

        /// <summary>Deletes the given layout files; returns how many were deleted. A file that cannot be deleted is logged and skipped.</summary>
        internal static int Usun(IEnumerable<string> pliki, EventLogHelper evLog)
        {
            int usuniete = 0;
            foreach (string plik in pliki)
            {
                try
                {
                    File.Delete(plik);
                    usuniete++;
                }
                catch (Exception ex)
                {
                    if (evLog != null) evLog.WriteEntry("TaskDleteGridsLayout: " + plik + ": " + ex.Message, EventLogEntryType.Warning);
                }
            }
            return usuniete;
        }

        private void Pokaz()
        {
            lbPliki.Items.Clear();
            foreach (string plik in Pliki())
                lbPliki.Items.Add(plik);
            butUsun.Enabled = lbPliki.Items.Count > 0;
            lblStan.Text = string.Format("Zapisanych ustawień gridów: {0}", lbPliki.Items.Count);
        }

        private void butUsun_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Usunąć zapisane ustawienia wszystkich gridów?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            int usuniete = Usun(lbPliki.Items.Cast<string>().ToList(), evLog);
            Pokaz();
            lblStan.Text = string.Format("Usunięto ustawień gridów: {0}", usuniete);
        }
    }
}
