namespace allegro_api.Formatki.Allegro
{
    partial class a_parowanie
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
            this.bWExport = new System.ComponentModel.BackgroundWorker();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.dGParowanie = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.butParuj = new Telerik.WinControls.UI.RadButton();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGParowanie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butParuj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bWLoad
            // 
            this.bWLoad.WorkerReportsProgress = true;
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWLoad_ProgressChanged);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // bWExport
            // 
            this.bWExport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWExport_DoWork);
            this.bWExport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWExport_RunWorkerCompleted);
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.radWaitingBar1);
            this.radPanel1.Controls.Add(this.dGParowanie);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(0, 0);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(1000, 520);
            this.radPanel1.TabIndex = 0;
            // 
            // dGParowanie
            // 
            this.dGParowanie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGParowanie.Location = new System.Drawing.Point(0, 0);
            this.dGParowanie.MasterTemplate.AllowAddNewRow = false;
            this.dGParowanie.MasterTemplate.AllowDeleteRow = false;
            this.dGParowanie.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            this.dGParowanie.Name = "dGParowanie";
            this.dGParowanie.Size = new System.Drawing.Size(1000, 520);
            this.dGParowanie.TabIndex = 0;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radWaitingBar1.Location = new System.Drawing.Point(431, 191);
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
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.butParuj);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 520);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1000, 44);
            this.panelBottom.TabIndex = 1;
            // 
            // butParuj
            // 
            this.butParuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butParuj.Location = new System.Drawing.Point(858, 8);
            this.butParuj.Name = "butParuj";
            this.butParuj.Size = new System.Drawing.Size(130, 28);
            this.butParuj.TabIndex = 0;
            this.butParuj.Text = "Zapisz parowanie";
            this.butParuj.Click += new System.EventHandler(this.butParuj_Click);
            // 
            // a_parowanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 564);
            this.Controls.Add(this.radPanel1);
            this.Controls.Add(this.panelBottom);
            this.Name = "a_parowanie";
            this.Text = "Allegro - Parowanie";
            this.Load += new System.EventHandler(this.a_parowanie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGParowanie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butParuj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.BackgroundWorker bWLoad;
        private System.ComponentModel.BackgroundWorker bWExport;
        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadGridView dGParowanie;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.Windows.Forms.Panel panelBottom;
        private Telerik.WinControls.UI.RadButton butParuj;
    }
}
