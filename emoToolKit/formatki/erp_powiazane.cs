/*
 * Presents a window where the top grid lists ERP products from QuerySymbol, and selecting one, or
 * toggling Akcesoria, fills the lower grid from QueryShow. "Dodaj powiązanie" links the selected
 * product to the product whose symbol is typed, "Wstaw z ERP" runs QueryInsert, and "Wyślij do
 * sklepu" reads the QueryEksport rows and hands them to Wyslij. All query texts and settings
 * arrive through properties that must be set before Load, because Load fills the first grid.
 * Errors are logged and shown, not thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;

namespace emoToolKit.formatki
{
    /// <summary>
    /// Produkty powiązane w ERP. Zapytania podaje program ERP; w ich tekst wstawiane są, jak w zapytaniach Subiekta GT:
    /// QuerySymbol (produkty) - {0} kolumna nazwy, {1} kolumna symbolu, {2} ustawienie, {3} pole wiązania krzyżowego;
    /// QueryShow (powiązane wybranego produktu) - {0} kolumna nazwy, {1} kolumna symbolu, {2} id produktu, {3} ustawienie,
    /// {4} baza programu, {5} 1 akcesoria, 0 produkty powiązane;
    /// QueryEksport (powiązania do sklepu) - {0} kolumna symbolu, {1} ustawienie, {2} baza programu;
    /// QueryInsert (powiązania wstawiane z danych ERP, pusty gdy ERP ich nie ma) - {0} baza programu.
    /// Powiązanie dodane w oknie trafia do tabeli produkty_powiazane bazy programu, a do sklepu idzie silnikiem eksportu.
    /// </summary>
    public class erp_powiazane : Form
    {
        /// <summary>
        /// Every Pobierz query and QueryInsert run on ConnStrErp, while ConnStrEmo is used for the
        /// insert in Dodaj and is passed to the export engine.
        /// </summary>
        private readonly string ConnStrErp;
        private readonly string ConnStrEmo;
        private readonly DataGridView gridProdukty = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        private readonly DataGridView gridPowiazane = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        private readonly TextBox txtPowiazany = new TextBox { Width = 150 };
        private readonly CheckBox chkAkcesoria = new CheckBox { Text = "Akcesoria", AutoSize = true, Margin = new Padding(3, 6, 3, 3) };
        private readonly Button butWstaw = new Button { Text = "Wstaw z ERP", AutoSize = true };

        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        public string EmoBaza { get; set; }
        public string Webserwis { get; set; }
        public Webserwis uWebserwis { get; set; }
        public Produkty uProdukty { get; set; }
        public string App { get; set; }
        public int SklepId { get; set; }
        public string KolumnaNazwa { get; set; }
        public string KolumnaSymbol { get; set; }
        public int Program { get; set; }
        public string MagazynId { get; set; }
        public string QueryEksport { get; set; }
        public string QuerySymbol { get; set; }
        public string QueryShow { get; set; }
        public string QueryInsert { get; set; }

        public erp_powiazane(string connStrErp, string connStrEmo)
        {
            ConnStrErp = connStrErp;
            ConnStrEmo = connStrEmo;
            Text = "Produkty powiązane";
            Width = 900;
            Height = 600;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            var dodaj = new Button { Text = "Dodaj powiązanie", AutoSize = true };
            var wyslij = new Button { Text = "Wyślij do sklepu", AutoSize = true };
            var odswiez = new Button { Text = "Odśwież", AutoSize = true };
            dodaj.Click += (s, e) => Dodaj();
            butWstaw.Click += (s, e) => Wstaw();
            wyslij.Click += (s, e) => Eksportuj();
            odswiez.Click += (s, e) => Zaladuj();
            gridProdukty.SelectionChanged += (s, e) => PokazPowiazane();
            chkAkcesoria.CheckedChanged += (s, e) => PokazPowiazane();
            panel.Controls.AddRange(new Control[] { new Label { Text = "Powiązany (symbol):", AutoSize = true, Margin = new Padding(3, 8, 3, 3) }, txtPowiazany,
                chkAkcesoria, dodaj, butWstaw, wyslij, odswiez });
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(gridProdukty);
            split.Panel2.Controls.Add(gridPowiazane);
            Controls.Add(split);
            Controls.Add(panel);
            Load += (s, e) =>
            {
                // The button state is decided at Load because QueryInsert is only set after
                // construction.
                butWstaw.Enabled = !string.IsNullOrWhiteSpace(QueryInsert);
                Zaladuj();
            };
        }

        /// <summary>
        /// Fills a fresh DataTable over a new ERP connection that the adapter opens and closes for
        /// the single query.
        /// </summary>
        private DataTable Pobierz(string query)
        {
            var table = new DataTable();
            using (var con = new SqlConnection(ConnStrErp))
            using (var adapter = new SqlDataAdapter(query, con))
                adapter.Fill(table);
            return table;
        }

        /// <summary>Pole wiązania krzyżowego z ustawień albo pusty tekst SQL, gdy wyłączone.</summary>
        private string KolumnaKrzyzowa
        {
            get
            {
                string pole = uProdukty != null && uProdukty.CzyWiazanieKrzyzowe ? uProdukty.PwWiazanieKrzyzowe : null;
                // Returns the configured field only when cross-linking is on and the field is
                // neither empty nor "0". Otherwise it returns the SQL literal '', so the {3}
                // placeholder still produces valid SQL.
                return string.IsNullOrEmpty(pole) || pole == "0" ? "''" : pole;
            }
        }

        private object WybranyProdukt
        {
            // Returns the Id column of the current row's DataRowView, or null when there is no
            // current row or the grid is not bound to a DataTable.
            get { return (gridProdukty.CurrentRow?.DataBoundItem as DataRowView)?["Id"]; }
        }

        private void Zaladuj()
        {
            try
            {
                // A null QuerySymbol becomes an empty command text, which fails in Fill and is
                // reported through Blad. Rebinding moves the current row, and SelectionChanged
                // then refreshes the lower grid.
                gridProdukty.DataSource = Pobierz(string.Format(QuerySymbol ?? string.Empty, KolumnaNazwa, KolumnaSymbol, SklepId, KolumnaKrzyzowa));
            }
            catch (Exception ex)
            {
                Blad("Błąd przy ładowaniu produktów: " + ex.Message);
            }
        }

        private void PokazPowiazane()
        {
            object id = WybranyProdukt;
            if (id == null)
            {
                // With no product selected, the lower grid is cleared instead of being queried.
                gridPowiazane.DataSource = null;
                return;
            }
            try
            {
                // The selected Id and the Akcesoria flag, as 1 or 0, are placed into the query
                // text, so ticking the checkbox switches the lower grid between related products
                // and accessories.
                gridPowiazane.DataSource = Pobierz(string.Format(QueryShow ?? string.Empty, KolumnaNazwa, KolumnaSymbol, id, SklepId, EmoBaza, chkAkcesoria.Checked ? 1 : 0));
            }
            catch (Exception ex)
            {
                Blad("Błąd przy ładowaniu produktów powiązanych: " + ex.Message);
            }
        }

        /// <summary>Wybrany produkt dostaje za powiązany (albo akcesorium) produkt o symbolu z pola.</summary>
        private void Dodaj()
        {
            object produkt = WybranyProdukt;
            // The typed symbol is looked up only among the rows already loaded in the top grid,
            // after trimming and ignoring case, e.g. " abc-1 " matches ABC-1. This needs a Symbol
            // column in the QuerySymbol result.
            DataRow powiazany = (gridProdukty.DataSource as DataTable)?.Rows.Cast<DataRow>()
                .FirstOrDefault(r => string.Equals(r["Symbol"].ToString(), txtPowiazany.Text.Trim(), StringComparison.OrdinalIgnoreCase));
            if (produkt == null || powiazany == null)
            {
                MessageBox.Show(this, "Wybierz produkt i podaj symbol produktu powiązanego.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                using (var con = new SqlConnection(ConnStrEmo))
                using (var cmd = new SqlCommand("INSERT INTO [dbo].[produkty_powiazane] ([propod_Master],[propod_Slave],[propod_Akcesoria],[propod_Sklep]) VALUES (@p0, @p1, @p2, @p3)", con))
                {
                    // Master is the selected product's Id and Slave is the matched row's Id, and
                    // the checkbox decides whether the link is stored as an accessory.
                    cmd.Parameters.AddWithValue("@p0", produkt);
                    cmd.Parameters.AddWithValue("@p1", powiazany["Id"]);
                    cmd.Parameters.AddWithValue("@p2", chkAkcesoria.Checked);
                    cmd.Parameters.AddWithValue("@p3", SklepId);
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                // Refreshes the lower grid so the change can be seen.
                PokazPowiazane();
            }
            catch (Exception ex)
            {
                Blad("Błąd przy dodawaniu powiązania: " + ex.Message);
            }
        }

        private void Wstaw()
        {
            try
            {
                using (var con = new SqlConnection(ConnStrErp))
                using (var cmd = new SqlCommand(string.Format(QueryInsert, EmoBaza), con))
                {
                    con.Open();
                    cmd.ExecuteNonQuery();
                }
                PokazPowiazane();
            }
            catch (Exception ex)
            {
                Blad("Błąd przy wstawianiu powiązań z ERP: " + ex.Message);
            }
        }

        private void Eksportuj()
        {
            try
            {
                // A send that fails inside Wyslij is reported there, so only exceptions reach this
                // catch.
                Wyslij(Pobierz(string.Format(QueryEksport ?? string.Empty, KolumnaSymbol, SklepId, EmoBaza)));
            }
            catch (Exception ex)
            {
                Blad("Błąd przy eksporcie produktów powiązanych: " + ex.Message);
            }
        }

        /// <summary>Wysyła do sklepu powiązania (wiersze QueryEksport) silnikiem eksportu.</summary>
        private bool Wyslij(DataTable powiazania)
        {
            var eksport = new Eksport.powiazane(Webserwis, SklepId, uWebserwis, uProdukty, ConnStrEmo);
            // Each row needs the columns Id, Master, Slave, Akcesoria, MasterId, SlaveId and EAN.
            // Akcesoria counts as true only when it holds the bool true, so a bit column works but
            // an int 1 gives false. A DBNull MasterId or SlaveId becomes null.
            var lista = powiazania.Rows.Cast<DataRow>().Select(r => new Eksport.powiazane.Powiazanie
            {
                Id = Convert.ToInt32(r["Id"]),
                Master = r["Master"].ToString(),
                Slave = r["Slave"].ToString(),
                Akcesoria = r["Akcesoria"] is bool akcesoria && akcesoria,
                MasterId = r["MasterId"] == DBNull.Value ? (long?)null : Convert.ToInt64(r["MasterId"]),
                SlaveId = r["SlaveId"] == DBNull.Value ? (long?)null : Convert.ToInt64(r["SlaveId"]),
                EAN = r["EAN"].ToString()
            }).ToList();
            // On failure, the engine's ErrMsg is logged and shown, and the title is left as it
            // was.
            if (!eksport.Wyslij(lista))
            {
                Blad("Eksport produktów powiązanych: " + eksport.ErrMsg);
                return false;
            }
            // The title reports how many rows were sent, e.g. "Produkty powiązane, wysłano
            // powiązań: 12".
            Text = string.Format("Produkty powiązane, wysłano powiązań: {0}", lista.Count);
            return true;
        }

        private void Blad(string tekst)
        {
            if (evLog != null)
                evLog.WriteEntry(tekst, bralaVik.Helpers.New.EventType.Error);
            MessageBox.Show(this, tekst, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
