/*
 * Shows the variants of one product in a read-only grid. The constructor keeps the list, the
 * product number and the symbol, and the Load handler filters the list by product, binds it and
 * sets the title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using bralaVik.web.ProduktyPomoc;

namespace subiekt2sklep.Formatki.Sklep
{
    public class sklep_atrybuty : Telerik.WinControls.UI.RadForm
    {
        private IContainer components;
        private Panel panel1;
        private DataGridView dGVAtrybuty;
        private List<Wariant> dt;
        private int produkt;
        private string symbol;

        public sklep_atrybuty(List<Wariant> _dt, string _produkt, string _symbol)
        {
            j3AmrhgkCleVTGdEwA.TKW1L3mlUyvXmg29jA.NMHuE2wgS();
            dt = new List<Wariant>();
            symbol = string.Empty;
            InitializeComponent();
            dt = _dt;
            // A non-numeric _produkt, such as "abc", leaves produkt at 0, so only variants with
            // Produkt 0 are shown.
            int.TryParse(_produkt, out produkt);
            symbol = _symbol;
        }

        private void sklep_atrybuty_Load(object sender, EventArgs e)
        {
            List<Wariant> source = dt.Where(a => a.Produkt == produkt).ToList();
            dGVAtrybuty.DataSource = source;
            // The title count comes from the filtered list, so it matches the rows in the grid.
            Text = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1830681483 ^ -1830086915), symbol, source.Count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(sklep_atrybuty));
            panel1 = new Panel();
            dGVAtrybuty = new DataGridView();
            panel1.SuspendLayout();
            ((ISupportInitialize)dGVAtrybuty).BeginInit();
            SuspendLayout();
            panel1.Controls.Add(dGVAtrybuty);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755204128);
            panel1.Size = new System.Drawing.Size(885, 324);
            panel1.TabIndex = 0;
            dGVAtrybuty.AllowUserToAddRows = false;
            dGVAtrybuty.AllowUserToDeleteRows = false;
            dGVAtrybuty.AllowUserToOrderColumns = true;
            dGVAtrybuty.BorderStyle = BorderStyle.None;
            dGVAtrybuty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dGVAtrybuty.Dock = DockStyle.Fill;
            dGVAtrybuty.Location = new System.Drawing.Point(0, 0);
            dGVAtrybuty.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1047045516 ^ 1046591451);
            dGVAtrybuty.ReadOnly = true;
            dGVAtrybuty.RowTemplate.Height = 24;
            dGVAtrybuty.Size = new System.Drawing.Size(885, 324);
            dGVAtrybuty.TabIndex = 0;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(885, 324);
            Controls.Add(panel1);
            Icon = (System.Drawing.Icon)resources.GetObject(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -84498623));
            Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1284254207 ^ -1283799731);
            Text = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1047045516 ^ 1046591207);
            Load += new EventHandler(sklep_atrybuty_Load);
            panel1.ResumeLayout(false);
            ((ISupportInitialize)dGVAtrybuty).EndInit();
            ResumeLayout(false);
        }
    }
}
