/*
 * Lists the lines of one order in a read-only grid that fills the form.
 */
using System.Windows.Forms;
using bralaVik.web;

namespace emoToolKit.formatki
{
    /// <summary>Pozycje zamówienia (Order.Linie) do podglądu.</summary>
    public class sklep_zamowienia_produkty : Form
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };

        public dok Order { get; set; }

        public sklep_zamowienia_produkty()
        {
            Text = "Zamówione produkty";
            Width = 900;
            Height = 500;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(grid);
            // A null Order leaves the grid unbound instead of throwing; otherwise Order.Linie is
            // bound once, when the form loads.
            Load += (s, e) => grid.DataSource = Order != null ? Order.Linie : null;
        }
    }
}
