namespace subiekt2sklep.Formatki.Subiekt
{
    partial class s_faktury
    {
        /// <summary>
        /// Okno eksportu dokumentów: lista dokumentów (dGVzam) z menu zaznaczania, przyciski
        /// eksportu i przerwania, raport po wysłaniu i wątki wczytywania, eksportu i zaznaczania.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel = new Telerik.WinControls.UI.RadPanel();
            this.dGVzam = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zaznaczDoEksportuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odznaczDoEksportuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.załadujLinieDokumentuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new Telerik.WinControls.UI.RadPanel();
            this.chkRaport = new Telerik.WinControls.UI.RadCheckBox();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.butPrzerwa = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.bwZmienEksport = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVzam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVzam.MasterTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRaport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1100, 600);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel
            // 
            this.panel.Controls.Add(this.dGVzam);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Name = "panel";
            this.panel.TabIndex = 0;
            // 
            // dGVzam
            // 
            this.dGVzam.ContextMenuStrip = this.contextMenuStrip1;
            this.dGVzam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVzam.MasterTemplate.AllowAddNewRow = false;
            this.dGVzam.MasterTemplate.AllowDeleteRow = false;
            this.dGVzam.MasterTemplate.AutoGenerateColumns = true;
            this.dGVzam.MasterTemplate.EnableFiltering = true;
            this.dGVzam.Name = "dGVzam";
            this.dGVzam.ShowGroupPanel = false;
            this.dGVzam.TabIndex = 0;
            this.dGVzam.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dGVzam_Copying);
            this.dGVzam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVzam_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zaznaczDoEksportuToolStripMenuItem,
            this.odznaczDoEksportuToolStripMenuItem,
            this.załadujLinieDokumentuToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // zaznaczDoEksportuToolStripMenuItem
            // 
            this.zaznaczDoEksportuToolStripMenuItem.Name = "zaznaczDoEksportuToolStripMenuItem";
            this.zaznaczDoEksportuToolStripMenuItem.Text = "Zaznacz do eksportu";
            this.zaznaczDoEksportuToolStripMenuItem.Click += new System.EventHandler(this.zaznaczDoEksportuToolStripMenuItem_Click);
            // 
            // odznaczDoEksportuToolStripMenuItem
            // 
            this.odznaczDoEksportuToolStripMenuItem.Name = "odznaczDoEksportuToolStripMenuItem";
            this.odznaczDoEksportuToolStripMenuItem.Text = "Odznacz do eksportu";
            this.odznaczDoEksportuToolStripMenuItem.Click += new System.EventHandler(this.odznaczDoEksportuToolStripMenuItem_Click);
            // 
            // załadujLinieDokumentuToolStripMenuItem
            // 
            this.załadujLinieDokumentuToolStripMenuItem.Name = "załadujLinieDokumentuToolStripMenuItem";
            this.załadujLinieDokumentuToolStripMenuItem.Text = "Załaduj ponownie";
            this.załadujLinieDokumentuToolStripMenuItem.Click += new System.EventHandler(this.załadujLinieDokumentuToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkRaport);
            this.panel1.Controls.Add(this.butPrzerwa);
            this.panel1.Controls.Add(this.butExport);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.TabIndex = 1;
            // 
            // chkRaport
            // 
            this.chkRaport.Location = new System.Drawing.Point(10, 12);
            this.chkRaport.Name = "chkRaport";
            this.chkRaport.Size = new System.Drawing.Size(200, 20);
            this.chkRaport.TabIndex = 0;
            this.chkRaport.Text = "Pokaż raport wysyłania";
            // 
            // butExport
            // 
            this.butExport.Location = new System.Drawing.Point(760, 6);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(160, 32);
            this.butExport.TabIndex = 1;
            this.butExport.Text = "Eksportuj dokumenty";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butPrzerwa
            // 
            this.butPrzerwa.Enabled = false;
            this.butPrzerwa.Location = new System.Drawing.Point(930, 6);
            this.butPrzerwa.Name = "butPrzerwa";
            this.butPrzerwa.Size = new System.Drawing.Size(160, 32);
            this.butPrzerwa.TabIndex = 2;
            this.butPrzerwa.Text = "Przerwij operację";
            this.butPrzerwa.Click += new System.EventHandler(this.butPrzerwa_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(130, 24);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            // 
            // bWload
            // 
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // bWexport
            // 
            this.bWexport.WorkerReportsProgress = true;
            this.bWexport.WorkerSupportsCancellation = true;
            this.bWexport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWexport_DoWork);
            this.bWexport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWexport_ProgressChanged);
            this.bWexport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWexport_RunWorkerCompleted);
            // 
            // bwZmienEksport
            // 
            this.bwZmienEksport.WorkerReportsProgress = true;
            this.bwZmienEksport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwZmienEksport_DoWork);
            this.bwZmienEksport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwZmienEksport_ProgressChanged);
            this.bwZmienEksport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwZmienEksport_RunWorkerCompleted);
            // 
            // s_faktury
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1100, 600);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "s_faktury";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Eksport dokumentów";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.s_faktury_FormClosed);
            this.Load += new System.EventHandler(this.s_faktury_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVzam.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVzam)).EndInit();
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRaport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
