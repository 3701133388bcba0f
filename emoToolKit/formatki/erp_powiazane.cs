using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;

namespace emoToolKit.formatki
{
    /// <summary>
    /// Produkty powiązane w ERP. Zapytania podaje program ERP (QueryShow, QuerySymbol, QueryInsert, QueryEksport);
    /// w tekst zapytań wstawiane są: {0} baza programu, {1} kolumna symbolu, {2} kolumna nazwy, {3} magazyn, {4} ustawienie.
    /// Wartości wybrane przez użytkownika idą jako parametry @p0, @p1.
    /// </summary>
    public class erp_powiazane : Form
    {
        private readonly string ConnStrEmo;
        private readonly string ConnStrErp;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
        private readonly TextBox txtSymbol = new TextBox { Width = 150 };
        private readonly TextBox txtPowiazany = new TextBox { Width = 150 };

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

        public erp_powiazane(string connStrEmo, string connStrErp)
        {
            ConnStrEmo = connStrEmo;
            ConnStrErp = connStrErp;
            Text = "Produkty powiązane";
            Width = 900;
            Height = 600;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            var dodaj = new Button { Text = "Dodaj powiązanie", AutoSize = true };
            var odswiez = new Button { Text = "Odśwież", AutoSize = true };
            dodaj.Click += (s, e) => Dodaj();
            odswiez.Click += (s, e) => Zaladuj();
            panel.Controls.AddRange(new Control[] { new Label { Text = "Symbol:", AutoSize = true, Margin = new Padding(3, 8, 3, 3) }, txtSymbol,
                new Label { Text = "Powiązany:", AutoSize = true, Margin = new Padding(3, 8, 3, 3) }, txtPowiazany, dodaj, odswiez });
            Controls.Add(grid);
            Controls.Add(panel);
            Load += (s, e) => Zaladuj();
        }

        private string Zapytanie(string query)
        {
            return string.Format(query ?? string.Empty, EmoBaza, KolumnaSymbol, KolumnaNazwa, MagazynId, SklepId);
        }

        private void Zaladuj()
        {
            try
            {
                var table = new DataTable();
                using (var con = new SqlConnection(ConnStrErp))
                using (var adapter = new SqlDataAdapter(Zapytanie(QueryShow), con))
                    adapter.Fill(table);
                grid.DataSource = table;
            }
            catch (Exception ex)
            {
                Blad("Błąd przy ładowaniu produktów powiązanych: " + ex.Message);
            }
        }

        private object IdProduktu(SqlConnection con, string symbol)
        {
            using (var cmd = new SqlCommand(Zapytanie(QuerySymbol), con))
            {
                cmd.Parameters.AddWithValue("@p0", symbol);
                return cmd.ExecuteScalar();
            }
        }

        private void Dodaj()
        {
            try
            {
                using (var con = new SqlConnection(ConnStrErp))
                {
                    con.Open();
                    object produkt = IdProduktu(con, txtSymbol.Text.Trim());
                    object powiazany = IdProduktu(con, txtPowiazany.Text.Trim());
                    if (produkt == null || powiazany == null)
                    {
                        MessageBox.Show(this, "Nie znaleziono produktu o podanym symbolu.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    using (var cmd = new SqlCommand(Zapytanie(QueryInsert), con))
                    {
                        cmd.Parameters.AddWithValue("@p0", produkt);
                        cmd.Parameters.AddWithValue("@p1", powiazany);
                        cmd.ExecuteNonQuery();
                    }
                }
                Zaladuj();
            }
            catch (Exception ex)
            {
                Blad("Błąd przy dodawaniu powiązania: " + ex.Message);
            }
        }

        private void Blad(string tekst)
        {
            if (evLog != null)
                evLog.WriteEntry(tekst, bralaVik.Helpers.New.EventType.Error);
            MessageBox.Show(this, tekst, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
