/*
 * Shows a supplied list of bundles in a read-only grid window. The constructor keeps the list and
 * the symbol. The Load handler wired in InitializeComponent binds a copy of the list, hides or
 * relabels the generated columns by name, and sets the title from the symbol and the item count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using bralaVik.web.ProduktyPomoc;

namespace subiekt2sklep.Formatki.Sklep
{
    public class sklep_zestawy : Telerik.WinControls.UI.RadForm
    {
        private IContainer components;
        private Panel panel1;
        private DataGridView dGVAtrybuty;
        private List<Bundle> dt;
        private string symbol;

        public sklep_zestawy(List<Bundle> _dt, string _symbol)
        {
            j3AmrhgkCleVTGdEwA.TKW1L3mlUyvXmg29jA.NMHuE2wgS();
            dt = new List<Bundle>();
            symbol = string.Empty;
            InitializeComponent();
            dt = _dt;
            symbol = _symbol;
        }

        private void sklep_zestawy_Load(object sender, EventArgs e)
        {
            // The grid generates its columns from the bound items' public properties when
            // DataSource is set, so the loop below must run after this line to find them.
            dGVAtrybuty.DataSource = dt.ToList();
            // A column whose name matches none of the checks keeps its generated header, the
            // property name, and stays visible.
            foreach (DataGridViewColumn column in dGVAtrybuty.Columns)
            {
                string name = column.Name;
                if (name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-89649965 << 2 ^ -358537870)
                    || name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1985284773 ^ 1985747875))
                {
                    // The first two names are hidden outright, while the next three branches keep
                    // their columns visible and give them new headers.
                    column.Visible = false;
                }
                else if (name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-89649965 << 2 ^ -358014356))
                {
                    column.Visible = true;
                    column.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-551948499 + 1225660693) ^ 674171468);
                }
                else if (name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2033471087 ^ 2034065235))
                {
                    column.Visible = true;
                    column.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1713997955 ^ 1713412581);
                }
                else if (name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(738350692 ^ 738936620))
                {
                    column.Visible = true;
                    column.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1595347558 ^ 1595397848);
                }
            }
            // No product filter applies here, so the title count is that of the whole list passed
            // in.
            Text = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1047045516 ^ 1046590467), symbol, dt.Count);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(sklep_zestawy));
            panel1 = new Panel();
            dGVAtrybuty = new DataGridView();
            panel1.SuspendLayout();
            ((ISupportInitialize)dGVAtrybuty).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            panel1.Controls.Add(dGVAtrybuty);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(667917889 ^ 667785427);
            panel1.Size = new System.Drawing.Size(885, 324);
            panel1.TabIndex = 0;
            dGVAtrybuty.AllowUserToAddRows = false;
            dGVAtrybuty.AllowUserToDeleteRows = false;
            dGVAtrybuty.AllowUserToOrderColumns = true;
            dGVAtrybuty.BorderStyle = BorderStyle.None;
            dGVAtrybuty.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dGVAtrybuty.Dock = DockStyle.Fill;
            dGVAtrybuty.Location = new System.Drawing.Point(0, 0);
            dGVAtrybuty.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1906105330 ^ -1905641890);
            dGVAtrybuty.ReadOnly = true;
            dGVAtrybuty.RowTemplate.Height = 24;
            dGVAtrybuty.Size = new System.Drawing.Size(885, 324);
            dGVAtrybuty.TabIndex = 0;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ClientSize = new System.Drawing.Size(885, 324);
            Controls.Add(panel1);
            Icon = (System.Drawing.Icon)resources.GetObject(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(974508747 ^ 974505157));
            Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -83909851);
            Text = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2008260996 ^ 2008776942);
            Load += new EventHandler(sklep_zestawy_Load);
            panel1.ResumeLayout(false);
            ((ISupportInitialize)dGVAtrybuty).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }
}
