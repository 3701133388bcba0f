/*
 * Shows, in a read-only grid, the images of one product taken from a list passed in, matching the
 * product symbol without regard to case, and puts the symbol and the image count in the window
 * title. The constructor only stores the inputs; filtering and binding happen in the Load handler
 * that InitializeComponent wires up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using bralaVik.web.ProduktyPomoc;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Zdjęcia jednego produktu pobrane ze sklepu (tylko do odczytu); w tytule symbol i liczba
    /// zdjęć. Odpowiednik sklep_zestawy dla zdjęć.
    /// </summary>
    public class sklep_zdjecia : Telerik.WinControls.UI.RadForm
    {
        private IContainer components;
        private DataGridView dGVZdjecia;
        /// <summary>
        /// Never null after construction, so Load can filter without a null check.
        /// </summary>
        private readonly List<Images> dt;
        private readonly string symbol;
        private readonly int idUstawienia;

        public sklep_zdjecia(List<Images> _dt, string _symbol, int _idUstawienia)
        {
            InitializeComponent();
            // A null list becomes an empty one, so the window opens with no rows and "(0)" in the
            // title instead of failing.
            dt = _dt ?? new List<Images>();
            symbol = _symbol ?? string.Empty;
            idUstawienia = _idUstawienia;
        }

        private void sklep_zdjecia_Load(object sender, EventArgs e)
        {
            // The rows keep only four columns, and a path equal to the marker "_BASE64_" shows a
            // caption instead of the embedded image. For example, three images whose symbol is
            // "ABC" or "abc" give the title "Zdjęcia produktu ABC (3)".
            var zdjecia = dt.Where(z => string.Equals(z.Symbol, symbol, StringComparison.OrdinalIgnoreCase))
                .Select(z => new { z.Symbol, Adres = z.Sciezka == "_BASE64_" ? "(obraz w Base64)" : z.Sciezka, z.Domyslne, z.EAN })
                .ToList();
            dGVZdjecia.DataSource = zdjecia;
            Text = string.Format("Zdjęcia produktu {0} ({1})", symbol, zdjecia.Count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dGVZdjecia = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dGVZdjecia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.dGVZdjecia.AllowUserToAddRows = false;
            this.dGVZdjecia.AllowUserToDeleteRows = false;
            this.dGVZdjecia.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dGVZdjecia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVZdjecia.Name = "dGVZdjecia";
            this.dGVZdjecia.ReadOnly = true;
            this.dGVZdjecia.TabIndex = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 360);
            this.Controls.Add(this.dGVZdjecia);
            this.Name = "sklep_zdjecia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zdjęcia produktu";
            this.Load += new System.EventHandler(this.sklep_zdjecia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVZdjecia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
