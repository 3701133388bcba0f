/*
 * Shows the fields of one order header in a property grid that fills the form.
 */
using System.Windows.Forms;
using bralaVik.web;

namespace emoToolKit.formatki
{
    /// <summary>Dane zamówienia (nagłówek dokumentu dok) do podglądu.</summary>
    public class sklep_zamowienia : Form
    {
        private readonly PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, HelpVisible = false, ToolbarVisible = false };

        public dok Order { get; set; }

        public sklep_zamowienia()
        {
            Text = "Dane z zamówienia";
            Width = 700;
            Height = 700;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(grid);
            // Order is bound only on Load, so set it before showing the form; assigning it later
            // changes nothing on screen.
            Load += (s, e) => grid.SelectedObject = Order;
        }
    }
}
