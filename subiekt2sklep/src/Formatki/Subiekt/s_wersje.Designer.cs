namespace subiekt2sklep.Formatki.Subiekt
{
    partial class s_wersje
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_wersje));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tSPBar = new System.Windows.Forms.ToolStripProgressBar();
            this.tSSLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.TlMIzaznaczoneDoeksportu = new System.Windows.Forms.ToolStripMenuItem();
            this.panel = new Telerik.WinControls.UI.RadPanel();
            this.tLPpro = new System.Windows.Forms.TableLayoutPanel();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.butPrzerwij = new Telerik.WinControls.UI.RadButton();
            this.dGProdukty = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.odznaczDoEkspotruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczDoEksportuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bwZaznacz = new System.ComponentModel.BackgroundWorker();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.statusStrip1.SuspendLayout();
            this.panel.SuspendLayout();
            this.tLPpro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSPBar,
            this.tSSLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 419);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(994, 26);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tSPBar
            // 
            this.tSPBar.Name = "tSPBar";
            this.tSPBar.Size = new System.Drawing.Size(133, 20);
            // 
            // tSSLabel
            // 
            this.tSSLabel.Name = "tSSLabel";
            this.tSSLabel.Size = new System.Drawing.Size(23, 21);
            this.tSSLabel.Text = "";
            // 
            // bWexport
            // 
            this.bWexport.WorkerReportsProgress = true;
            this.bWexport.WorkerSupportsCancellation = true;
            this.bWexport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWexport_DoWork);
            this.bWexport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWexport_ProgressChanged);
            this.bWexport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWexport_RunWorkerCompleted);
            // 
            // bWload
            // 
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // TlMIzaznaczoneDoeksportu
            // 
            this.TlMIzaznaczoneDoeksportu.Image = ((System.Drawing.Image)(resources.GetObject("TlMIzaznaczoneDoeksportu.Image")));
            this.TlMIzaznaczoneDoeksportu.Name = "TlMIzaznaczoneDoeksportu";
            this.TlMIzaznaczoneDoeksportu.Size = new System.Drawing.Size(246, 22);
            this.TlMIzaznaczoneDoeksportu.Text = "";
            this.TlMIzaznaczoneDoeksportu.Click += new System.EventHandler(this.TlMIzaznaczoneDoeksportu_Click);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tLPpro);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(4);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(994, 419);
            this.panel.TabIndex = 3;
            // 
            // tLPpro
            // 
            this.tLPpro.ColumnCount = 2;
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPpro.Controls.Add(this.butExport, 0, 2);
            this.tLPpro.Controls.Add(this.butPrzerwij, 1, 2);
            this.tLPpro.Controls.Add(this.dGProdukty, 0, 0);
            this.tLPpro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPpro.Location = new System.Drawing.Point(0, 0);
            this.tLPpro.Margin = new System.Windows.Forms.Padding(4);
            this.tLPpro.Name = "tLPpro";
            this.tLPpro.RowCount = 3;
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 74F));
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tLPpro.Size = new System.Drawing.Size(994, 419);
            this.tLPpro.TabIndex = 0;
            // 
            // butExport
            // 
            this.butExport.Enabled = false;
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(4, 366);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 48);
            this.butExport.TabIndex = 1;
            this.butExport.Text = "";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butPrzerwij
            // 
            this.butPrzerwij.Enabled = false;
            this.butPrzerwij.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwij.Image")));
            this.butPrzerwij.Location = new System.Drawing.Point(501, 366);
            this.butPrzerwij.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwij.Name = "butPrzerwij";
            this.butPrzerwij.Size = new System.Drawing.Size(180, 48);
            this.butPrzerwij.TabIndex = 0;
            this.butPrzerwij.Text = "";
            this.butPrzerwij.Click += new System.EventHandler(this.butPrzerwij_Click);
            // 
            // dGProdukty
            // 
            this.dGProdukty.AllowUserToAddRows = false;
            this.dGProdukty.AllowUserToDeleteRows = false;
            this.dGProdukty.AllowUserToOrderColumns = true;
            this.dGProdukty.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dGProdukty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tLPpro.SetColumnSpan(this.dGProdukty, 2);
            this.dGProdukty.ContextMenuStrip = this.contextMenuStrip1;
            this.dGProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGProdukty.Location = new System.Drawing.Point(4, 4);
            this.dGProdukty.Margin = new System.Windows.Forms.Padding(4);
            this.dGProdukty.Name = "dGProdukty";
            this.tLPpro.SetRowSpan(this.dGProdukty, 2);
            this.dGProdukty.Size = new System.Drawing.Size(986, 354);
            this.dGProdukty.TabIndex = 2;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.odznaczDoEkspotruToolStripMenuItem,
            this.zaznaczDoEksportuToolStripMenuItem,
            this.TlMIzaznaczoneDoeksportu});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(247, 70);
            // 
            // odznaczDoEkspotruToolStripMenuItem
            // 
            this.odznaczDoEkspotruToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("odznaczDoEkspotruToolStripMenuItem.Image")));
            this.odznaczDoEkspotruToolStripMenuItem.Name = "odznaczDoEkspotruToolStripMenuItem";
            this.odznaczDoEkspotruToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.odznaczDoEkspotruToolStripMenuItem.Text = "";
            this.odznaczDoEkspotruToolStripMenuItem.Click += new System.EventHandler(this.odznaczDoEkspotruToolStripMenuItem_Click);
            // 
            // zaznaczDoEksportuToolStripMenuItem
            // 
            this.zaznaczDoEksportuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zaznaczDoEksportuToolStripMenuItem.Image")));
            this.zaznaczDoEksportuToolStripMenuItem.Name = "zaznaczDoEksportuToolStripMenuItem";
            this.zaznaczDoEksportuToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.zaznaczDoEksportuToolStripMenuItem.Text = "";
            this.zaznaczDoEksportuToolStripMenuItem.Click += new System.EventHandler(this.zaznaczDoEksportuToolStripMenuItem_Click);
            // 
            // bwZaznacz
            // 
            this.bwZaznacz.WorkerReportsProgress = true;
            this.bwZaznacz.WorkerSupportsCancellation = true;
            this.bwZaznacz.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwZaznacz_DoWork);
            this.bwZaznacz.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwZaznacz_ProgressChanged);
            this.bwZaznacz.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwZaznacz_RunWorkerCompleted);
            // 
            // s_wersje
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 445);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "s_wersje";
            this.Text = "";
            this.ThemeName = "";
            this.Load += new System.EventHandler(this.s_wersje_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel.ResumeLayout(false);
            this.tLPpro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        public System.Windows.Forms.ToolStripProgressBar tSPBar;
        public System.Windows.Forms.ToolStripStatusLabel tSSLabel;
        public System.ComponentModel.BackgroundWorker bWexport;
        public System.ComponentModel.BackgroundWorker bWload;
        private System.Windows.Forms.TableLayoutPanel tLPpro;
        public Telerik.WinControls.UI.RadButton butExport;
        public Telerik.WinControls.UI.RadButton butPrzerwij;
        private System.Windows.Forms.DataGridView dGProdukty;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem odznaczDoEkspotruToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zaznaczDoEksportuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TlMIzaznaczoneDoeksportu;
        private Telerik.WinControls.UI.RadPanel panel;
        private System.ComponentModel.BackgroundWorker bwZaznacz;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
    }
}
