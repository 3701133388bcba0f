namespace subiekt2sklep.Formatki.Subiekt
{
    partial class f_raport
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(f_raport));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dgProdukty = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ekspotujDoPlikuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.bwExport = new System.ComponentModel.BackgroundWorker();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty.MasterTemplate)).BeginInit();
            this.dgProdukty.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dgProdukty
            // 
            this.dgProdukty.ContextMenuStrip = this.contextMenuStrip1;
            this.dgProdukty.Controls.Add(this.radWaitingBar1);
            this.dgProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgProdukty.EnableGestures = false;
            this.dgProdukty.Location = new System.Drawing.Point(0, 0);
            this.dgProdukty.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgProdukty.MasterTemplate.AllowAddNewRow = false;
            this.dgProdukty.MasterTemplate.AllowCellContextMenu = false;
            this.dgProdukty.MasterTemplate.AllowColumnChooser = false;
            this.dgProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgProdukty.MasterTemplate.AllowDeleteRow = false;
            this.dgProdukty.MasterTemplate.AllowDragToGroup = false;
            this.dgProdukty.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(long);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.MaxWidth = 80;
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 80;
            gridViewTextBoxColumn2.FieldName = "Nazwa";
            gridViewTextBoxColumn2.HeaderText = "Nazwa";
            gridViewTextBoxColumn2.Name = "Nazwa";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 250;
            gridViewTextBoxColumn3.Expression = "";
            gridViewTextBoxColumn3.FieldName = "Symbol";
            gridViewTextBoxColumn3.HeaderText = "Symbol";
            gridViewTextBoxColumn3.Name = "Symbol";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 120;
            gridViewTextBoxColumn4.FieldName = "EAN";
            gridViewTextBoxColumn4.HeaderText = "EAN";
            gridViewTextBoxColumn4.Name = "EAN";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 150;
            gridViewCheckBoxColumn1.FieldName = "IsAuction";
            gridViewCheckBoxColumn1.HeaderText = "Aukcja";
            gridViewCheckBoxColumn1.Name = "Aukcja";
            gridViewCheckBoxColumn1.Width = 125;
            gridViewTextBoxColumn5.FieldName = "Auction";
            gridViewTextBoxColumn5.HeaderText = "Id Aukcji";
            gridViewTextBoxColumn5.Name = "Id Aukcji";
            gridViewTextBoxColumn5.Width = 150;
            this.dgProdukty.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn5});
            this.dgProdukty.MasterTemplate.EnableFiltering = true;
            this.dgProdukty.MasterTemplate.EnableGrouping = false;
            this.dgProdukty.MasterTemplate.MultiSelect = true;
            this.dgProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgProdukty.Name = "dgProdukty";
            this.dgProdukty.ReadOnly = true;
            this.dgProdukty.ShowGroupPanel = false;
            this.dgProdukty.ShowGroupPanelScrollbars = false;
            this.dgProdukty.ShowNoDataText = false;
            this.dgProdukty.Size = new System.Drawing.Size(1383, 610);
            this.dgProdukty.TabIndex = 6;
            this.dgProdukty.ThemeName = "Windows11";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ekspotujDoPlikuToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(166, 26);
            // 
            // ekspotujDoPlikuToolStripMenuItem
            // 
            this.ekspotujDoPlikuToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("ekspotujDoPlikuToolStripMenuItem.Image")));
            this.ekspotujDoPlikuToolStripMenuItem.Name = "ekspotujDoPlikuToolStripMenuItem";
            this.ekspotujDoPlikuToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.ekspotujDoPlikuToolStripMenuItem.Text = "Eksportuj do pliku...";
            this.ekspotujDoPlikuToolStripMenuItem.Click += new System.EventHandler(this.ekspotujDoPlikuToolStripMenuItem_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(554, 289);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(70, 70);
            this.radWaitingBar1.TabIndex = 0;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.ThemeName = "Windows11";
            ((System.Collections.ObjectModel.Collection<Telerik.WinControls.UI.BaseWaitingBarIndicatorElement>)(this.radWaitingBar1.WaitingIndicators)).Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Dots;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // bwExport
            // 
            this.bwExport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.bwExport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExport_RunWorkerCompleted);
            // 
            // f_raport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1383, 610);
            this.Controls.Add(this.dgProdukty);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "f_raport";
            this.Text = "f_raportRemoved";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.f_raport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty)).EndInit();
            this.dgProdukty.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadGridView dgProdukty;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ekspotujDoPlikuToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bwExport;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
    }
}
