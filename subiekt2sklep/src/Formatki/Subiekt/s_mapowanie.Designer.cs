namespace subiekt2sklep.Formatki.Subiekt
{
    partial class s_mapowanie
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
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_mapowanie));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.dGVmapa = new Telerik.WinControls.UI.RadGridView();
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVmapa
            // 
            this.dGVmapa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVmapa.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dGVmapa.Location = new System.Drawing.Point(0, 0);
            this.dGVmapa.Margin = new System.Windows.Forms.Padding(30);
            // 
            // 
            // 
            this.dGVmapa.MasterTemplate.AllowAddNewRow = false;
            this.dGVmapa.MasterTemplate.AllowCellContextMenu = false;
            this.dGVmapa.MasterTemplate.AllowColumnChooser = false;
            this.dGVmapa.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVmapa.MasterTemplate.AllowColumnReorder = false;
            this.dGVmapa.MasterTemplate.AllowDragToGroup = false;
            this.dGVmapa.MasterTemplate.AllowEditRow = false;
            this.dGVmapa.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "idKategorii";
            gridViewTextBoxColumn1.HeaderText = "Id kategorii";
            gridViewTextBoxColumn1.Name = "colIdKategorii";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 95;
            gridViewTextBoxColumn2.FieldName = "nazwaKategorii";
            gridViewTextBoxColumn2.HeaderText = "Kategoria";
            gridViewTextBoxColumn2.Name = "colNazwaKategorii";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 150;
            gridViewTextBoxColumn3.Expression = "";
            gridViewTextBoxColumn3.FieldName = "Path";
            gridViewTextBoxColumn3.HeaderText = "Ścieżka w sklepie";
            gridViewTextBoxColumn3.Name = "Path";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.VisibleInColumnChooser = false;
            gridViewTextBoxColumn3.Width = 250;
            gridViewTextBoxColumn4.FieldName = "ShopId";
            gridViewTextBoxColumn4.HeaderText = "Id w sklepie";
            gridViewTextBoxColumn4.Name = "colShopId";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn5.DataType = typeof(int);
            gridViewTextBoxColumn5.FieldName = "featureId";
            gridViewTextBoxColumn5.HeaderText = "Id cechy";
            gridViewTextBoxColumn5.Name = "colFeatureId";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.VisibleInColumnChooser = false;
            gridViewTextBoxColumn5.Width = 95;
            gridViewTextBoxColumn6.FieldName = "grupa";
            gridViewTextBoxColumn6.HeaderText = "Grupa";
            gridViewTextBoxColumn6.Name = "grupa";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 150;
            gridViewTextBoxColumn7.FieldName = "cecha";
            gridViewTextBoxColumn7.HeaderText = "Cecha";
            gridViewTextBoxColumn7.Name = "cecha";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 150;
            this.dGVmapa.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7});
            this.dGVmapa.MasterTemplate.EnableFiltering = true;
            this.dGVmapa.MasterTemplate.EnableGrouping = false;
            this.dGVmapa.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVmapa.Name = "dGVmapa";
            this.dGVmapa.ShowGroupPanel = false;
            this.dGVmapa.Size = new System.Drawing.Size(1065, 421);
            this.dGVmapa.TabIndex = 12;
            this.dGVmapa.ThemeName = "Windows8";
            this.dGVmapa.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVmapa_RowsChanged);
            this.dGVmapa.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.dGVmapa_ToolTipTextNeeded);
            this.dGVmapa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVmapa_KeyDown);
            // 
            // bWLoad
            // 
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(382, 163);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 13;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingSpeed = 100;
            ((Telerik.WinControls.UI.WaitingBarContentElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0))).WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            ((Telerik.WinControls.UI.WaitingBarSeparatorElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0).GetChildAt(0))).Dash = false;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // s_mapowanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1065, 421);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.dGVmapa);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "s_mapowanie";
            this.Text = "Mapowanie kategorii";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.s_mapowanie_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.UI.RadGridView dGVmapa;
        private System.ComponentModel.BackgroundWorker bWLoad;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
    }
}
