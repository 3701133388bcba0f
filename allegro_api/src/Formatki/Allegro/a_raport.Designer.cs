namespace allegro_api.Formatki.Allegro
{
    partial class a_raport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dGRaport = new Telerik.WinControls.UI.RadGridView();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.lbIlosc = new Telerik.WinControls.UI.RadLabel();
            this.butZamknij = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.dGRaport)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGRaport
            // 
            this.dGRaport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGRaport.Location = new System.Drawing.Point(0, 0);
            this.dGRaport.MasterTemplate.AllowAddNewRow = false;
            this.dGRaport.MasterTemplate.AllowDeleteRow = false;
            this.dGRaport.MasterTemplate.AllowEditRow = false;
            this.dGRaport.Name = "dGRaport";
            this.dGRaport.ReadOnly = true;
            this.dGRaport.Size = new System.Drawing.Size(800, 410);
            this.dGRaport.TabIndex = 0;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.lbIlosc);
            this.panelBottom.Controls.Add(this.butZamknij);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 410);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(800, 40);
            this.panelBottom.TabIndex = 1;
            // 
            // lbIlosc
            // 
            this.lbIlosc.Location = new System.Drawing.Point(12, 10);
            this.lbIlosc.Name = "lbIlosc";
            this.lbIlosc.Size = new System.Drawing.Size(400, 18);
            this.lbIlosc.TabIndex = 0;
            // 
            // butZamknij
            // 
            this.butZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butZamknij.Location = new System.Drawing.Point(678, 6);
            this.butZamknij.Name = "butZamknij";
            this.butZamknij.Size = new System.Drawing.Size(110, 28);
            this.butZamknij.TabIndex = 1;
            this.butZamknij.Text = "Zamknij";
            this.butZamknij.Click += new System.EventHandler(this.butZamknij_Click);
            // 
            // a_raport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.dGRaport);
            this.Controls.Add(this.panelBottom);
            this.Name = "a_raport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Raport";
            this.Load += new System.EventHandler(this.a_raport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGRaport)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadGridView dGRaport;
        private System.Windows.Forms.Panel panelBottom;
        private Telerik.WinControls.UI.RadLabel lbIlosc;
        private Telerik.WinControls.UI.RadButton butZamknij;
    }
}
