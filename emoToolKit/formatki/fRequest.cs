/*
 * Lists the current shop setting's rows from the requests table through ModelERP, newest first,
 * and can delete the rows dated before today. IdUstawienia must be set before the form loads,
 * because the Load handler runs the first query. Each action creates and disposes its own context,
 * and a deletion reloads the grid afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using emoToolKit.DataNew;

namespace emoToolKit.formatki
{
    /// <summary>Zapytania wysłane do strony sklepu dla ustawienia (tabela requests): przegląd i usuwanie starszych niż dziś.</summary>
    public class fRequest : Form
    {
        private readonly string ConnStr;
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };

        public int IdUstawienia { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        public fRequest(string connStr)
        {
            ConnStr = connStr;
            Text = "Zapytania do strony sklepu";
            Width = 900;
            Height = 600;
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 36 };
            var odswiez = new Button { Text = "Odśwież", AutoSize = true };
            var usun = new Button { Text = "Usuń starsze niż dziś", AutoSize = true };
            odswiez.Click += (s, e) => Zaladuj();
            usun.Click += (s, e) => UsunStare();
            panel.Controls.Add(odswiez);
            panel.Controls.Add(usun);
            Controls.Add(grid);
            Controls.Add(panel);
            Load += (s, e) => Zaladuj();
        }

        private void Zaladuj()
        {
            try
            {
                using (var ctx = new ModelERP(ConnStr))
                {
                    int sklep = IdUstawienia;
                    // Only the 1000 newest rows by req_Date are shown; older rows still exist but
                    // are not listed until they are deleted.
                    grid.DataSource = ctx.requests.Where(r => r.req_Sklep == sklep).OrderByDescending(r => r.req_Date).Take(1000).ToList();
                }
            }
            catch (Exception ex)
            {
                Blad("Błąd przy ładowaniu zapytań: " + ex.Message);
            }
        }

        private void UsunStare()
        {
            try
            {
                using (var ctx = new ModelERP(ConnStr))
                {
                    int sklep = IdUstawienia;
                    // DateTime.Today is midnight, so every request from today, even one at 00:00,
                    // is kept, while one from 23:59 the day before is removed.
                    DateTime today = DateTime.Today;
                    // The matching rows are loaded into the context, marked for removal and
                    // deleted together by SaveChanges.
                    ctx.requests.RemoveRange(ctx.requests.Where(r => r.req_Sklep == sklep && r.req_Date < today));
                    ctx.SaveChanges();
                }
                // The grid is reloaded only after a successful save.
                Zaladuj();
            }
            catch (Exception ex)
            {
                Blad("Błąd przy usuwaniu zapytań: " + ex.Message);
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
