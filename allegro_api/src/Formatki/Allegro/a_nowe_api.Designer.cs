namespace allegro_api.Formatki.Allegro
{
    partial class a_nowe_api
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_nowe_api));
            this.linkLabel_Integruj = new System.Windows.Forms.LinkLabel();
            this.CheckStatusOfOperation = new System.ComponentModel.BackgroundWorker();
            this.label_StatusIntegracji = new System.Windows.Forms.Label();
            this.label_WaznoscTokenu = new System.Windows.Forms.Label();
            this.label_WaznoscOdnawialnegoTokenu = new System.Windows.Forms.Label();
            this.progressBar_Integracja = new System.Windows.Forms.ProgressBar();
            this.label_ProgressBar = new System.Windows.Forms.Label();
            this.UsunDaneAutoryzacyjneButton = new System.Windows.Forms.Button();
            this.butCheck = new System.Windows.Forms.Button();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // linkLabel_Integruj
            // 
            this.linkLabel_Integruj.AutoSize = true;
            this.linkLabel_Integruj.Location = new System.Drawing.Point(21, 54);
            this.linkLabel_Integruj.Name = "linkLabel_Integruj";
            this.linkLabel_Integruj.Size = new System.Drawing.Size(177, 19);
            this.linkLabel_Integruj.TabIndex = 0;
            this.linkLabel_Integruj.TabStop = true;
            this.linkLabel_Integruj.Text = "Integracja z kontem Allegro";
            this.linkLabel_Integruj.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Integruj_LinkClicked);
            // 
            // CheckStatusOfOperation
            // 
            this.CheckStatusOfOperation.WorkerReportsProgress = true;
            this.CheckStatusOfOperation.WorkerSupportsCancellation = true;
            this.CheckStatusOfOperation.DoWork += new System.ComponentModel.DoWorkEventHandler(this.CheckStatusOfOperation_DoWork);
            this.CheckStatusOfOperation.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.CheckStatusOfOperation_RunWorkerCompleted);
            // 
            // label_StatusIntegracji
            // 
            this.label_StatusIntegracji.AutoSize = true;
            this.label_StatusIntegracji.Location = new System.Drawing.Point(24, 103);
            this.label_StatusIntegracji.Name = "label_StatusIntegracji";
            this.label_StatusIntegracji.Size = new System.Drawing.Size(113, 19);
            this.label_StatusIntegracji.TabIndex = 1;
            this.label_StatusIntegracji.Text = "Status integracji: ";
            // 
            // label_WaznoscTokenu
            // 
            this.label_WaznoscTokenu.AutoSize = true;
            this.label_WaznoscTokenu.Location = new System.Drawing.Point(24, 131);
            this.label_WaznoscTokenu.Name = "label_WaznoscTokenu";
            this.label_WaznoscTokenu.Size = new System.Drawing.Size(120, 19);
            this.label_WaznoscTokenu.TabIndex = 2;
            this.label_WaznoscTokenu.Text = "Ważność tokenu:  ";
            // 
            // label_WaznoscOdnawialnegoTokenu
            // 
            this.label_WaznoscOdnawialnegoTokenu.AutoSize = true;
            this.label_WaznoscOdnawialnegoTokenu.Location = new System.Drawing.Point(24, 158);
            this.label_WaznoscOdnawialnegoTokenu.Name = "label_WaznoscOdnawialnegoTokenu";
            this.label_WaznoscOdnawialnegoTokenu.Size = new System.Drawing.Size(282, 19);
            this.label_WaznoscOdnawialnegoTokenu.TabIndex = 3;
            this.label_WaznoscOdnawialnegoTokenu.Text = "Ważność tokenu do odnawiania autoryzacji:  ";
            // 
            // progressBar_Integracja
            // 
            this.progressBar_Integracja.Location = new System.Drawing.Point(12, 324);
            this.progressBar_Integracja.Name = "progressBar_Integracja";
            this.progressBar_Integracja.Size = new System.Drawing.Size(137, 17);
            this.progressBar_Integracja.TabIndex = 4;
            // 
            // label_ProgressBar
            // 
            this.label_ProgressBar.AutoSize = true;
            this.label_ProgressBar.Location = new System.Drawing.Point(155, 324);
            this.label_ProgressBar.Name = "label_ProgressBar";
            this.label_ProgressBar.Size = new System.Drawing.Size(0, 19);
            this.label_ProgressBar.TabIndex = 5;
            // 
            // UsunDaneAutoryzacyjneButton
            // 
            this.UsunDaneAutoryzacyjneButton.Location = new System.Drawing.Point(565, 45);
            this.UsunDaneAutoryzacyjneButton.Name = "UsunDaneAutoryzacyjneButton";
            this.UsunDaneAutoryzacyjneButton.Size = new System.Drawing.Size(195, 34);
            this.UsunDaneAutoryzacyjneButton.TabIndex = 7;
            this.UsunDaneAutoryzacyjneButton.Text = "Usuń dane autoryzacyjne";
            this.UsunDaneAutoryzacyjneButton.UseVisualStyleBackColor = true;
            this.UsunDaneAutoryzacyjneButton.Click += new System.EventHandler(this.UsunDaneAutoryzacyjneButton_Click);
            // 
            // butCheck
            // 
            this.butCheck.Location = new System.Drawing.Point(565, 94);
            this.butCheck.Name = "butCheck";
            this.butCheck.Size = new System.Drawing.Size(195, 34);
            this.butCheck.TabIndex = 8;
            this.butCheck.Text = "Odśwież token";
            this.butCheck.UseVisualStyleBackColor = true;
            this.butCheck.Click += new System.EventHandler(this.button1_Click);
            // 
            // a_nowe_api
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 409);
            this.Controls.Add(this.butCheck);
            this.Controls.Add(this.UsunDaneAutoryzacyjneButton);
            this.Controls.Add(this.label_ProgressBar);
            this.Controls.Add(this.progressBar_Integracja);
            this.Controls.Add(this.label_WaznoscOdnawialnegoTokenu);
            this.Controls.Add(this.label_WaznoscTokenu);
            this.Controls.Add(this.label_StatusIntegracji);
            this.Controls.Add(this.linkLabel_Integruj);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "a_nowe_api";
            this.Text = "Integracja z nowym API Allegro (REST)";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.a_nowe_api_FormClosing);
            this.Load += new System.EventHandler(this.a_nowe_api_Load);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.LinkLabel linkLabel_Integruj;
        private System.ComponentModel.BackgroundWorker CheckStatusOfOperation;
        private System.Windows.Forms.Label label_StatusIntegracji;
        private System.Windows.Forms.Label label_WaznoscTokenu;
        private System.Windows.Forms.Label label_WaznoscOdnawialnegoTokenu;
        private System.Windows.Forms.ProgressBar progressBar_Integracja;
        private System.Windows.Forms.Label label_ProgressBar;
        private System.Windows.Forms.Button UsunDaneAutoryzacyjneButton;
        private System.Windows.Forms.Button butCheck;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
    }
}
