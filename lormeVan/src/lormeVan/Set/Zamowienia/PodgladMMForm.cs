using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static emo.SharedCode.webAPI.Order.Dokumenty;

namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Preview of the transfers (MM) planned by SubiektGT.DodajMMPrzezSfere: one row per line,
    /// source warehouse, target warehouse, product, quantity and price. With a delay above zero
    /// the window closes by itself after that many seconds, so an unattended run goes on.
    /// </summary>
    public class PodgladMMForm : Form
    {
        private readonly Timer zamknij = new Timer();

        public PodgladMMForm(ResultMM wynik, int opoznienie, MM przedmioty, SubiektGT zamowienia, bool polaRozszerzone, string poleOrderId, List<string> kolejnoscMagazynow)
        {
            Text = "Podgląd MM";
            Width = 800;
            Height = 500;
            StartPosition = FormStartPosition.CenterScreen;

            var siatka = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                DataSource = (wynik?.Linias ?? new List<LiniaMM>())
                    .Select(l => new { l.Numer, Z = l.Magazyn, Do = l.MagazynGlowny, l.Towar, l.Ilosc, l.Cena }).ToList()
            };
            var kolejnosc = new System.Windows.Forms.Label
            {
                Dock = DockStyle.Top,
                Text = "Kolejność magazynów: " + string.Join(", ", kolejnoscMagazynow ?? new List<string>())
            };
            var ok = new Button { Dock = DockStyle.Bottom, Text = "OK", DialogResult = DialogResult.OK };
            Controls.Add(siatka);
            Controls.Add(kolejnosc);
            Controls.Add(ok);
            AcceptButton = ok;

            if (opoznienie > 0)
            {
                zamknij.Interval = opoznienie * 1000;
                zamknij.Tick += (s, e) => { zamknij.Stop(); Close(); };
                Shown += (s, e) => zamknij.Start();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                zamknij.Dispose();
            base.Dispose(disposing);
        }
    }
}
