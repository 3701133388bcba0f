namespace subiekt2sklep.Formatki.Subiekt
{
    partial class s_cechy_grupuj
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
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_cechy_grupuj));
            this.dGProdukty = new Telerik.WinControls.UI.RadGridView();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGProdukty
            // 
            this.dGProdukty.AutoScroll = true;
            this.dGProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGProdukty.EnableGestures = false;
            this.dGProdukty.EnableHotTracking = false;
            this.dGProdukty.Location = new System.Drawing.Point(0, 0);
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
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.FieldName = "cg_Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.MaxWidth = 100;
            gridViewTextBoxColumn1.Name = "cg_Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 100;
            gridViewTextBoxColumn2.FieldName = "cg_NazwaGrupy";
            gridViewTextBoxColumn2.HeaderText = "Nazwa grupy";
            gridViewTextBoxColumn2.Name = "cg_NazwaGrupy";
            gridViewTextBoxColumn2.Width = 384;
            gridViewTextBoxColumn3.FieldName = "cg_NazwaCechy";
            gridViewTextBoxColumn3.HeaderText = "Nazwa cechy";
            gridViewTextBoxColumn3.Name = "cg_NazwaCechy";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 385;
            this.dGProdukty.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3});
            this.dGProdukty.MasterTemplate.EnableFiltering = true;
            this.dGProdukty.MasterTemplate.EnableGrouping = false;
            this.dGProdukty.MasterTemplate.MultiSelect = true;
            this.dGProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGProdukty.Name = "dGProdukty";
            this.dGProdukty.Size = new System.Drawing.Size(888, 507);
            this.dGProdukty.TabIndex = 3;
            this.dGProdukty.ThemeName = "Windows11";
            this.dGProdukty.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGProdukty_RowsChanged);
            // 
            // bWload
            // 
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(400, 209);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(88, 88);
            this.radWaitingBar1.TabIndex = 5;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // s_cechy_grupuj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(888, 507);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.dGProdukty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "s_cechy_grupuj";
            this.Text = "Grupowanie cech";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.s_parametry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.UI.RadGridView dGProdukty;
        public System.ComponentModel.BackgroundWorker bWload;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
    }
}
