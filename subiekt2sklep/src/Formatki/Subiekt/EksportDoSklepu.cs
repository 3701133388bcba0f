/*
 * Loads rows from the ERP database into a DataTable and posts the selected ones to the shop web
 * service, either on two BackgroundWorkers driven by the form's buttons or by direct calls to
 * Zaladuj and Export. Subclasses supply only Wczytaj, usually through Zapytanie, and Wyslij. Both
 * paths share Dane and errMsg: Zaladuj replaces Dane, Export walks it, and Pokaz rebinds the grid
 * to it after either worker ends, so Zaladuj has to run before Export.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;

namespace subiekt2sklep.Formatki.Subiekt
{
    /// <summary>
    /// Wspólna część okien wysyłki danych z ERP do sklepu (klienci, płatności, zdjęcia): lista wczytana zapytaniem
    /// do bazy ERP (bWload) i wysyłka zaznaczonych wierszy do webserwisu sklepu (bWexport). W trybie wsadowym (wTle)
    /// Zaladuj i Export są wołane wprost, bez okna.
    /// </summary>
    public abstract class EksportDoSklepu : Form
    {
        public int IdUstawienia { get; set; }
        public int IdProgramu { get; set; }
        public Produkty uProdukty { get; set; }
        public Webserwis uWebserwis { get; set; }
        public EventLogHelper evLog { get; set; }
        public bool wTle { get; set; }
        /// <summary>
        /// ConnStr is read only by Zapytanie for ERP queries, while ConnStrEmo is passed only to
        /// the Sklep built in Export.
        /// </summary>
        public string ConnStr { get; set; }
        public string ConnStrEmo { get; set; }
        /// <summary>Opis ostatniego błędu; pusty, gdy wszystko się udało.</summary>
        public string errMsg { get; protected set; } = string.Empty;

        /// <summary>
        /// Uruchom checks both IsBusy flags, so a load and an export started from the buttons never
        /// overlap.
        /// </summary>
        public BackgroundWorker bWload = new BackgroundWorker { WorkerReportsProgress = true };
        public BackgroundWorker bWexport = new BackgroundWorker { WorkerReportsProgress = true };

        /// <summary>Wczytane wiersze; kolumna Eksport (jeśli jest) wskazuje wiersze do wysyłki.</summary>
        protected DataTable Dane = new DataTable();

        private readonly DataGridView grid;
        private readonly Button btWczytaj, btWyslij;
        private readonly Label lbStatus;

        protected EksportDoSklepu(string tytul)
        {
            Text = tytul;
            Size = new Size(900, 520);
            grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            // Swallowing DataError stops the grid from raising its default error dialog when a
            // cell value does not fit its column.
            grid.DataError += (s, e) => e.ThrowException = false;
            // The right-to-left flow puts btWyslij, the first one added, at the right edge, with
            // btWczytaj and then the status label to its left.
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            btWyslij = new Button { Text = "Wyślij do sklepu", AutoSize = true };
            btWczytaj = new Button { Text = "Wczytaj", AutoSize = true };
            lbStatus = new Label { AutoSize = true, Padding = new Padding(0, 8, 0, 0) };
            panel.Controls.AddRange(new Control[] { btWyslij, btWczytaj, lbStatus });
            Controls.Add(grid);
            Controls.Add(panel);

            btWczytaj.Click += (s, e) => Uruchom(bWload);
            btWyslij.Click += (s, e) => Uruchom(bWexport);
            bWload.DoWork += (s, e) => Zaladuj(bWload);
            // Both workers end in Pokaz, which touches controls and so relies on
            // RunWorkerCompleted coming back on the UI thread that started the worker.
            bWload.RunWorkerCompleted += (s, e) => Pokaz(e.Error);
            bWexport.DoWork += (s, e) => Export(bWexport);
            bWexport.RunWorkerCompleted += (s, e) => Pokaz(e.Error);
            bWexport.ProgressChanged += (s, e) => lbStatus.Text = Convert.ToString(e.UserState);
            // The first load starts when the form is shown; without a window, callers run Zaladuj
            // themselves.
            Load += (s, e) => Uruchom(bWload);
        }

        /// <summary>Wiersze do wysyłki, z bazy ERP (ConnStr).</summary>
        protected abstract DataTable Wczytaj();

        /// <summary>Wysyła jeden wiersz do sklepu; false przy błędzie (opis w errMsg).</summary>
        protected abstract bool Wyslij(DataRow wiersz, Sklep sklep);

        public void Zaladuj()
        {
            Zaladuj(null);
        }

        public void Zaladuj(BackgroundWorker bw)
        {
            // Cleared first so that a message from an earlier run is not shown after a successful
            // load.
            errMsg = string.Empty;
            try
            {
                Dane = Wczytaj();
            }
            catch (Exception ex)
            {
                // On failure Dane becomes an empty table, so a following Export sends nothing and
                // Pokaz shows errMsg instead of a row count.
                Dane = new DataTable();
                Blad("Błąd wczytywania danych: " + ex.Message);
            }
        }

        public void Export(BackgroundWorker bw)
        {
            errMsg = string.Empty;
            // One Sklep is shared by every Wyslij call in this run; the window title becomes its
            // name and also heads the summary log entry.
            var sklep = new Sklep(Text, IdUstawienia, uWebserwis, uProdukty, ConnStrEmo) { CzasPostoju = 0 };
            int wyslane = 0, bledy = 0, n = 0;
            foreach (DataRow wiersz in Dane.Rows)
            {
                n++;
                // Without an Eksport column every row is sent. With it, only cells holding boolean
                // true pass, and false or DBNull rows are skipped.
                if (Dane.Columns.Contains("Eksport") && !(wiersz["Eksport"] is bool b && b))
                    continue;
                if (Wyslij(wiersz, sklep))
                    wyslane++;
                else
                    bledy++;
                // n counts every row, skipped ones too, so the percentage is the position in the
                // table: the third of four rows gives 3*100/4 = 75. Skipped rows report nothing,
                // and bw is null on the direct-call path.
                bw?.ReportProgress(n * 100 / Dane.Rows.Count, string.Format("Wysłano {0}, błędy {1}", wyslane, bledy));
            }
            // One summary entry is written per run, and any failed row makes it a Warning.
            evLog?.WriteEntry(string.Format("{0}: wysłano {1}, błędy {2}.", Text, wyslane, bledy), bledy > 0 ? EventType.Warning : EventType.Information);
        }

        protected DataTable Zapytanie(string sql, params SqlParameter[] parametry)
        {
            var tabela = new DataTable();
            // A blank query throws and names IdProgramu; when this runs inside Wczytaj, the catch
            // in Zaladuj turns the exception into errMsg.
            if (string.IsNullOrWhiteSpace(sql))
                throw new InvalidOperationException("Brak zapytania dla programu " + IdProgramu);
            using (var con = new SqlConnection(ConnStr))
            using (var cmd = new SqlCommand(sql, con))
            {
                cmd.Parameters.AddRange(parametry);
                // Fill opens and closes the connection itself, and the using blocks dispose of the
                // command and connection even when Fill throws.
                new SqlDataAdapter(cmd).Fill(tabela);
            }
            return tabela;
        }

        protected void Blad(string tekst)
        {
            // Only the last message is kept here; earlier ones survive only in the event log.
            errMsg = tekst;
            evLog?.WriteEntry(tekst, EventType.Error);
        }

        private void Uruchom(BackgroundWorker bw)
        {
            // The click is ignored while either worker runs, because RunWorkerAsync on a busy
            // worker throws.
            if (bWload.IsBusy || bWexport.IsBusy)
                return;
            // Both buttons stay disabled until Pokaz enables them again.
            btWczytaj.Enabled = btWyslij.Enabled = false;
            lbStatus.Text = "Proszę czekać ...";
            bw.RunWorkerAsync();
        }

        private void Pokaz(Exception blad)
        {
            btWczytaj.Enabled = btWyslij.Enabled = true;
            grid.DataSource = Dane;
            // Binary columns are hidden from the grid but stay in Dane for Wyslij.
            foreach (DataColumn kolumna in Dane.Columns)
                if (kolumna.DataType == typeof(byte[]))
                    grid.Columns[kolumna.ColumnName].Visible = false;
            // The status shows the worker's exception first, then errMsg, and otherwise the row
            // count.
            lbStatus.Text = blad != null ? blad.Message : (string.IsNullOrEmpty(errMsg) ? string.Format("Wierszy: {0}", Dane.Rows.Count) : errMsg);
        }

        /// <summary>Połączenie z webserwisem sklepu z ustawień uWebserwis.</summary>
        protected class Sklep : emoToolKit.Eksport.Silnik
        {
            public Sklep(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr)
                : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, null)
            {
            }

            public bool Post(string metoda, object dane)
            {
                // The base engine's Wykonaj sends the data as a POST to the given method, and its
                // result is passed straight back.
                return Wykonaj(metoda, emoToolKit.Eksport.SendHelperREST.TypeREST.Post, dane);
            }
        }
    }
}
