/*
 * Lists caller-supplied addresses of an order in a read-only grid that fills the form.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using bralaVik.web;

namespace emoToolKit.formatki
{
    /// <summary>Adresy zamówienia wybrane przez wywołującego (lAdresses) do podglądu.</summary>
    public class sklep_zamowienia_adresy : Form
    {
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };

        public dok Order { get; set; }

        /// <summary>
        /// Starts empty, so a list the caller never sets shows no rows.
        /// </summary>
        public List<adres> lAdresses { get; set; } = new List<adres>();

        public sklep_zamowienia_adresy()
        {
            Text = "Adresy z zamówienia";
            Width = 900;
            Height = 400;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(grid);
            // Bound once on Load, so fill the list before showing; a List<T> sends no change
            // notifications, so later additions do not appear.
            Load += (s, e) => grid.DataSource = lAdresses;
        }
    }
}
