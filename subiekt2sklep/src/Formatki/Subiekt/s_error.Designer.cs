namespace subiekt2sklep.Formatki.Subiekt
{
    partial class s_error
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
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_error));
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.dgvEV = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wyśłijBladToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eksportDoPlikuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsRingWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Komunikat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bWdel = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEV.MasterTemplate)).BeginInit();
            this.dgvEV.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bWLoad
            // 
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // dgvEV
            // 
            this.dgvEV.AutoScroll = true;
            this.dgvEV.ContextMenuStrip = this.contextMenuStrip1;
            this.dgvEV.Controls.Add(this.radWaitingBar1);
            this.dgvEV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEV.EnableGestures = false;
            this.dgvEV.EnableHotTracking = false;
            this.dgvEV.Location = new System.Drawing.Point(0, 0);
            this.dgvEV.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgvEV.MasterTemplate.AllowAddNewRow = false;
            this.dgvEV.MasterTemplate.AllowCellContextMenu = false;
            this.dgvEV.MasterTemplate.AllowColumnChooser = false;
            this.dgvEV.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgvEV.MasterTemplate.AllowDeleteRow = false;
            this.dgvEV.MasterTemplate.AllowEditRow = false;
            this.dgvEV.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgvEV.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(long);
            gridViewTextBoxColumn1.FieldName = "ev_Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 86;
            gridViewDateTimeColumn1.AllowResize = false;
            gridViewDateTimeColumn1.FieldName = "ev_Data";
            gridViewDateTimeColumn1.HeaderText = "Data";
            gridViewDateTimeColumn1.Name = "Data";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 152;
            gridViewTextBoxColumn2.FieldName = "ev_Msg";
            gridViewTextBoxColumn2.HeaderText = "Komunikat";
            gridViewTextBoxColumn2.Name = "Komunikat";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 398;
            gridViewComboBoxColumn1.FieldName = "ev_Type";
            gridViewComboBoxColumn1.HeaderText = "Typ";
            gridViewComboBoxColumn1.MinWidth = 125;
            gridViewComboBoxColumn1.Name = "Type";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 144;
            gridViewTextBoxColumn3.FieldName = "ev_Obiekt";
            gridViewTextBoxColumn3.HeaderText = "Obiekt";
            gridViewTextBoxColumn3.MinWidth = 75;
            gridViewTextBoxColumn3.Name = "ev_Obiekt";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 75;
            gridViewTextBoxColumn4.FieldName = "ev_Ref";
            gridViewTextBoxColumn4.HeaderText = "Odnośnik";
            gridViewTextBoxColumn4.MinWidth = 100;
            gridViewTextBoxColumn4.Name = "ev_Ref";
            gridViewTextBoxColumn4.Width = 100;
            this.dgvEV.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn2,
            gridViewComboBoxColumn1,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4});
            this.dgvEV.MasterTemplate.EnableFiltering = true;
            this.dgvEV.MasterTemplate.EnableGrouping = false;
            this.dgvEV.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgvEV.Name = "dgvEV";
            this.dgvEV.ReadOnly = true;
            this.dgvEV.Size = new System.Drawing.Size(971, 544);
            this.dgvEV.TabIndex = 0;
            this.dgvEV.ThemeName = "Windows11";
            this.dgvEV.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgvEV_CellDoubleClick);
            this.dgvEV.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dgvEV_Copying);
            this.dgvEV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEV_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wyśłijBladToolStripMenuItem,
            this.eksportDoPlikuToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(164, 56);
            // 
            // wyśłijBladToolStripMenuItem
            // 
            this.wyśłijBladToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("wyśłijBladToolStripMenuItem.Image")));
            this.wyśłijBladToolStripMenuItem.Name = "wyśłijBladToolStripMenuItem";
            this.wyśłijBladToolStripMenuItem.Size = new System.Drawing.Size(163, 26);
            this.wyśłijBladToolStripMenuItem.Text = "Wyślij błąd";
            this.wyśłijBladToolStripMenuItem.Click += new System.EventHandler(this.wyśłijBladToolStripMenuItem_Click);
            // 
            // eksportDoPlikuToolStripMenuItem
            // 
            this.eksportDoPlikuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("eksportDoPlikuToolStripMenuItem.Image")));
            this.eksportDoPlikuToolStripMenuItem.Name = "eksportDoPlikuToolStripMenuItem";
            this.eksportDoPlikuToolStripMenuItem.Size = new System.Drawing.Size(163, 26);
            this.eksportDoPlikuToolStripMenuItem.Text = "Eksport do pliku";
            this.eksportDoPlikuToolStripMenuItem.Click += new System.EventHandler(this.eksportDoPlikuToolStripMenuItem_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(357, 278);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(168, 118);
            this.radWaitingBar1.TabIndex = 0;
            this.radWaitingBar1.Text = "Wczytuję dane";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 50;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsRing;
            // 
            // dotsRingWaitingBarIndicatorElement1
            // 
            this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
            this.dotsRingWaitingBarIndicatorElement1.Text = "";
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.MinimumWidth = 6;
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Width = 200;
            // 
            // Data
            // 
            this.Data.DataPropertyName = "Data";
            this.Data.HeaderText = "Data";
            this.Data.MinimumWidth = 6;
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Data.Width = 200;
            // 
            // Komunikat
            // 
            this.Komunikat.DataPropertyName = "Komunikat";
            this.Komunikat.HeaderText = "Komunikat";
            this.Komunikat.MinimumWidth = 6;
            this.Komunikat.Name = "Komunikat";
            this.Komunikat.ReadOnly = true;
            this.Komunikat.Width = 780;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dgvEV);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(971, 544);
            this.panel1.TabIndex = 3;
            // 
            // bWdel
            // 
            this.bWdel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWdel_DoWork);
            this.bWdel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWdel_RunWorkerCompleted);
            // 
            // s_error
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 544);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "s_error";
            this.Text = "Najnowsze błędy procesów";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.a2c_error_FormClosing);
            this.Load += new System.EventHandler(this.s_error_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvEV_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEV.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEV)).EndInit();
            this.dgvEV.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.BackgroundWorker bWLoad;
        private Telerik.WinControls.UI.RadGridView dgvEV;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.BackgroundWorker bWdel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Id;
        private System.Windows.Forms.DataGridViewTextBoxColumn Data;
        private System.Windows.Forms.DataGridViewTextBoxColumn Komunikat;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem wyśłijBladToolStripMenuItem;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.Windows.Forms.ToolStripMenuItem eksportDoPlikuToolStripMenuItem;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
    }
}
