namespace allegro_api.Formatki.Allegro
{
    partial class a_zmapowane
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
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.dGVAukcje = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVAukcje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bWLoad
            // 
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.radWaitingBar1);
            this.radPanel1.Controls.Add(this.dGVAukcje);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(900, 500);
            this.radPanel1.TabIndex = 0;
            // 
            // dGVAukcje
            // 
            this.dGVAukcje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVAukcje.Location = new System.Drawing.Point(0, 0);
            this.dGVAukcje.MasterTemplate.AllowAddNewRow = false;
            this.dGVAukcje.MasterTemplate.AllowDeleteRow = false;
            this.dGVAukcje.MasterTemplate.AllowEditRow = false;
            this.dGVAukcje.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.dGVAukcje.Name = "dGVAukcje";
            this.dGVAukcje.ReadOnly = true;
            this.dGVAukcje.Size = new System.Drawing.Size(900, 500);
            this.dGVAukcje.TabIndex = 0;
            this.dGVAukcje.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVAukcje_KeyDown);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radWaitingBar1.Location = new System.Drawing.Point(381, 181);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(138, 138);
            this.radWaitingBar1.TabIndex = 1;
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // a_zmapowane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.radPanel1);
            this.Name = "a_zmapowane";
            this.Text = "Allegro - Aukcje sparowane";
            this.Load += new System.EventHandler(this.a_zmapowane_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVAukcje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.BackgroundWorker bWLoad;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadGridView dGVAukcje;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
    }
}
