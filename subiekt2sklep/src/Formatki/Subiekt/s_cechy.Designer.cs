namespace subiekt2sklep.Formatki.Subiekt
{
    partial class s_cechy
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_cechy));
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.butPrzerwij = new Telerik.WinControls.UI.RadButton();
            this.dGProdukty = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zaznaczWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odznaczWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczWybraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odznaczWybraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.tLPpro = new System.Windows.Forms.TableLayoutPanel();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.panel = new Telerik.WinControls.UI.RadPanel();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.bWZaznacz = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.bWZaznaczWybrane = new System.ComponentModel.BackgroundWorker();
            this.bWOdznaczWybrane = new System.ComponentModel.BackgroundWorker();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwij)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty.MasterTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tLPpro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // butPrzerwij
            // 
            this.butPrzerwij.Enabled = false;
            this.butPrzerwij.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwij.Image")));
            this.butPrzerwij.Location = new System.Drawing.Point(722, 393);
            this.butPrzerwij.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwij.Name = "butPrzerwij";
            this.butPrzerwij.Size = new System.Drawing.Size(180, 48);
            this.butPrzerwij.TabIndex = 0;
            this.butPrzerwij.Text = "Przerwij";
            this.butPrzerwij.Click += new System.EventHandler(this.butPrzerwij_Click);
            // 
            // dGProdukty
            // 
            this.dGProdukty.AutoScroll = true;
            this.tLPpro.SetColumnSpan(this.dGProdukty, 2);
            this.dGProdukty.ContextMenuStrip = this.contextMenuStrip1;
            this.dGProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGProdukty.EnableGestures = false;
            this.dGProdukty.EnableHotTracking = false;
            this.dGProdukty.Location = new System.Drawing.Point(4, 4);
            this.dGProdukty.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dGProdukty.MasterTemplate.AllowAddNewRow = false;
            this.dGProdukty.MasterTemplate.AllowCellContextMenu = false;
            this.dGProdukty.MasterTemplate.AllowColumnChooser = false;
            this.dGProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGProdukty.MasterTemplate.AllowColumnReorder = false;
            this.dGProdukty.MasterTemplate.AllowDeleteRow = false;
            this.dGProdukty.MasterTemplate.AllowDragToGroup = false;
            this.dGProdukty.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewCheckBoxColumn1.AllowResize = false;
            gridViewCheckBoxColumn1.FieldName = "Eksport";
            gridViewCheckBoxColumn1.HeaderText = "Eksport";
            gridViewCheckBoxColumn1.MaxWidth = 70;
            gridViewCheckBoxColumn1.MinWidth = 70;
            gridViewCheckBoxColumn1.Name = "Eksport";
            gridViewCheckBoxColumn1.Width = 70;
            gridViewTextBoxColumn1.FieldName = "Symbol";
            gridViewTextBoxColumn1.HeaderText = "Symbol";
            gridViewTextBoxColumn1.MaxWidth = 200;
            gridViewTextBoxColumn1.MinWidth = 200;
            gridViewTextBoxColumn1.Name = "Symbol";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 200;
            gridViewTextBoxColumn2.FieldName = "Name";
            gridViewTextBoxColumn2.HeaderText = "Nazwa";
            gridViewTextBoxColumn2.MaxWidth = 300;
            gridViewTextBoxColumn2.MinWidth = 300;
            gridViewTextBoxColumn2.Name = "Name";
            gridViewTextBoxColumn2.Width = 300;
            gridViewTextBoxColumn3.FieldName = "Value";
            gridViewTextBoxColumn3.HeaderText = "Wartość";
            gridViewTextBoxColumn3.MaxWidth = 200;
            gridViewTextBoxColumn3.MinWidth = 200;
            gridViewTextBoxColumn3.Name = "Value";
            gridViewTextBoxColumn3.Width = 200;
            gridViewTextBoxColumn4.AllowResize = false;
            gridViewTextBoxColumn4.DataType = typeof(int);
            gridViewTextBoxColumn4.FieldName = "Order";
            gridViewTextBoxColumn4.HeaderText = "Kolejność";
            gridViewTextBoxColumn4.MaxWidth = 80;
            gridViewTextBoxColumn4.MinWidth = 80;
            gridViewTextBoxColumn4.Name = "Order";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 80;
            gridViewTextBoxColumn5.FieldName = "GroupName";
            gridViewTextBoxColumn5.HeaderText = "Grupa";
            gridViewTextBoxColumn5.MaxWidth = 150;
            gridViewTextBoxColumn5.MinWidth = 150;
            gridViewTextBoxColumn5.Name = "GroupName";
            gridViewTextBoxColumn5.Width = 150;
            gridViewTextBoxColumn6.FieldName = "NazwaProduktu";
            gridViewTextBoxColumn6.HeaderText = "Nazwa produktu";
            gridViewTextBoxColumn6.MaxWidth = 200;
            gridViewTextBoxColumn6.MinWidth = 200;
            gridViewTextBoxColumn6.Name = "NazwaProduktu";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 200;
            gridViewTextBoxColumn7.FieldName = "GrupaSubiekt";
            gridViewTextBoxColumn7.HeaderText = "Grupa Subiekt";
            gridViewTextBoxColumn7.MaxWidth = 200;
            gridViewTextBoxColumn7.MinWidth = 200;
            gridViewTextBoxColumn7.Name = "GrupaSubiekt";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 200;
            this.dGProdukty.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7});
            this.dGProdukty.MasterTemplate.EnableFiltering = true;
            this.dGProdukty.MasterTemplate.EnableGrouping = false;
            this.dGProdukty.MasterTemplate.MultiSelect = true;
            this.dGProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGProdukty.Name = "dGProdukty";
            this.dGProdukty.Size = new System.Drawing.Size(1428, 381);
            this.dGProdukty.TabIndex = 2;
            this.dGProdukty.ThemeName = "Windows8";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zaznaczWszystkoToolStripMenuItem,
            this.odznaczWszystkoToolStripMenuItem,
            this.zaznaczWybraneToolStripMenuItem,
            this.odznaczWybraneToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(170, 92);
            // 
            // zaznaczWszystkoToolStripMenuItem
            // 
            this.zaznaczWszystkoToolStripMenuItem.Name = "zaznaczWszystkoToolStripMenuItem";
            this.zaznaczWszystkoToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.zaznaczWszystkoToolStripMenuItem.Text = "Zaznacz wszystko";
            this.zaznaczWszystkoToolStripMenuItem.Click += new System.EventHandler(this.zaznaczWszystkoToolStripMenuItem_Click);
            // 
            // odznaczWszystkoToolStripMenuItem
            // 
            this.odznaczWszystkoToolStripMenuItem.Name = "odznaczWszystkoToolStripMenuItem";
            this.odznaczWszystkoToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.odznaczWszystkoToolStripMenuItem.Text = "Odznacz wszystko";
            this.odznaczWszystkoToolStripMenuItem.Click += new System.EventHandler(this.odznaczWszystkoToolStripMenuItem_Click);
            // 
            // zaznaczWybraneToolStripMenuItem
            // 
            this.zaznaczWybraneToolStripMenuItem.Name = "zaznaczWybraneToolStripMenuItem";
            this.zaznaczWybraneToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.zaznaczWybraneToolStripMenuItem.Text = "Zaznacz wybrane";
            this.zaznaczWybraneToolStripMenuItem.Click += new System.EventHandler(this.zaznaczWybraneToolStripMenuItem_Click);
            // 
            // odznaczWybraneToolStripMenuItem
            // 
            this.odznaczWybraneToolStripMenuItem.Name = "odznaczWybraneToolStripMenuItem";
            this.odznaczWybraneToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.odznaczWybraneToolStripMenuItem.Text = "Odznacz wybrane";
            this.odznaczWybraneToolStripMenuItem.Click += new System.EventHandler(this.odznaczWybraneToolStripMenuItem_Click);
            // 
            // bWload
            // 
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // tLPpro
            // 
            this.tLPpro.ColumnCount = 2;
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPpro.Controls.Add(this.butExport, 0, 1);
            this.tLPpro.Controls.Add(this.butPrzerwij, 1, 1);
            this.tLPpro.Controls.Add(this.dGProdukty, 0, 0);
            this.tLPpro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPpro.Location = new System.Drawing.Point(0, 0);
            this.tLPpro.Margin = new System.Windows.Forms.Padding(4);
            this.tLPpro.Name = "tLPpro";
            this.tLPpro.RowCount = 2;
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tLPpro.Size = new System.Drawing.Size(1436, 446);
            this.tLPpro.TabIndex = 0;
            // 
            // butExport
            // 
            this.butExport.Enabled = false;
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(4, 393);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 48);
            this.butExport.TabIndex = 1;
            this.butExport.Text = "Eksport";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.radWaitingBar1);
            this.panel.Controls.Add(this.tLPpro);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(4);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1436, 446);
            this.panel.TabIndex = 3;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(361, 0);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(88, 88);
            this.radWaitingBar1.TabIndex = 4;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // bWexport
            // 
            this.bWexport.WorkerReportsProgress = true;
            this.bWexport.WorkerSupportsCancellation = true;
            this.bWexport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWexport_DoWork);
            this.bWexport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWexport_ProgressChanged);
            this.bWexport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWexport_RunWorkerCompleted);
            // 
            // bWZaznacz
            // 
            this.bWZaznacz.WorkerReportsProgress = true;
            this.bWZaznacz.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWZaznacz_DoWork);
            this.bWZaznacz.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWZaznacz_ProgressChanged);
            this.bWZaznacz.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWZaznacz_RunWorkerCompleted);
            // 
            // bWZaznaczWybrane
            // 
            this.bWZaznaczWybrane.WorkerReportsProgress = true;
            this.bWZaznaczWybrane.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWZaznaczWybrane_DoWork);
            this.bWZaznaczWybrane.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWZaznaczWybrane_ProgressChanged);
            this.bWZaznaczWybrane.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWZaznaczWybrane_RunWorkerCompleted);
            // 
            // bWOdznaczWybrane
            // 
            this.bWOdznaczWybrane.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWOdznaczWybrane_DoWork);
            this.bWOdznaczWybrane.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWOdznaczWybrane_ProgressChanged);
            this.bWOdznaczWybrane.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWOdznaczWybrane_RunWorkerCompleted);
            // 
            // s_cechy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1436, 446);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "s_cechy";
            this.Text = "Cechy produktów";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.s_parametry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwij)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tLPpro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public Telerik.WinControls.UI.RadButton butPrzerwij;
        private Telerik.WinControls.UI.RadGridView dGProdukty;
        private System.Windows.Forms.TableLayoutPanel tLPpro;
        public Telerik.WinControls.UI.RadButton butExport;
        public System.ComponentModel.BackgroundWorker bWload;
        private Telerik.WinControls.UI.RadPanel panel;
        public System.ComponentModel.BackgroundWorker bWexport;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem zaznaczWszystkoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odznaczWszystkoToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bWZaznacz;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.ComponentModel.BackgroundWorker bWZaznaczWybrane;
        private System.Windows.Forms.ToolStripMenuItem zaznaczWybraneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem odznaczWybraneToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bWOdznaczWybrane;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
    }
}
