namespace subiekt2sklep.Formatki.Przesylki
{
    partial class Orders_cs
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn3 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Orders_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dGVOrders = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.bwMake = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rButMake = new Telerik.WinControls.UI.RadButton();
            this.rPMain = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dGVOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVOrders.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rButMake)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPMain)).BeginInit();
            this.rPMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVOrders
            // 
            this.dGVOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVOrders.Location = new System.Drawing.Point(4, 4);
            this.dGVOrders.Margin = new System.Windows.Forms.Padding(4);
            this.dGVOrders.MasterTemplate.AllowAddNewRow = false;
            this.dGVOrders.MasterTemplate.AllowCellContextMenu = false;
            this.dGVOrders.MasterTemplate.AllowColumnChooser = false;
            this.dGVOrders.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVOrders.MasterTemplate.AllowColumnReorder = false;
            this.dGVOrders.MasterTemplate.AllowDeleteRow = false;
            this.dGVOrders.MasterTemplate.AllowDragToGroup = false;
            this.dGVOrders.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dGVOrders.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewCheckBoxColumn1.CheckFilteredRows = false;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.FieldName = "Make";
            gridViewCheckBoxColumn1.HeaderText = "Zlecenie wygenerowania przesyłki";
            gridViewCheckBoxColumn1.MinWidth = 125;
            gridViewCheckBoxColumn1.Name = "Make";
            gridViewCheckBoxColumn1.Width = 125;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.MaxWidth = 80;
            gridViewTextBoxColumn1.MinWidth = 100;
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 80;
            gridViewTextBoxColumn2.FieldName = "Number";
            gridViewTextBoxColumn2.HeaderText = "Numer dokumentu";
            gridViewTextBoxColumn2.MinWidth = 125;
            gridViewTextBoxColumn2.Name = "Number";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 125;
            gridViewTextBoxColumn3.FieldName = "DateTime";
            gridViewTextBoxColumn3.HeaderText = "Data dokumentu";
            gridViewTextBoxColumn3.MinWidth = 125;
            gridViewTextBoxColumn3.Name = "DateTime";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 125;
            gridViewTextBoxColumn4.FieldName = "BuyerName";
            gridViewTextBoxColumn4.HeaderText = "Nazwa odbiorcy";
            gridViewTextBoxColumn4.MinWidth = 250;
            gridViewTextBoxColumn4.Name = "BuyerName";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 250;
            gridViewTextBoxColumn5.FieldName = "BuyerPostalCode";
            gridViewTextBoxColumn5.HeaderText = "Kod pocztowy";
            gridViewTextBoxColumn5.MinWidth = 75;
            gridViewTextBoxColumn5.Name = "BuyerPostalCode";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 75;
            gridViewTextBoxColumn6.FieldName = "BuyerCity";
            gridViewTextBoxColumn6.HeaderText = "Miejscowość";
            gridViewTextBoxColumn6.MinWidth = 75;
            gridViewTextBoxColumn6.Name = "BuyerCity";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 75;
            gridViewDateTimeColumn1.FieldName = "Created";
            gridViewDateTimeColumn1.HeaderText = "Data utworzenia";
            gridViewDateTimeColumn1.MinWidth = 90;
            gridViewDateTimeColumn1.Name = "Created";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 90;
            gridViewTextBoxColumn7.FieldName = "DeliveryMethod";
            gridViewTextBoxColumn7.HeaderText = "Forma dostawy";
            gridViewTextBoxColumn7.MinWidth = 125;
            gridViewTextBoxColumn7.Name = "DeliveryMethod";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 125;
            gridViewComboBoxColumn1.FieldName = "Carrier";
            gridViewComboBoxColumn1.HeaderText = "Spedytor";
            gridViewComboBoxColumn1.IsVisible = false;
            gridViewComboBoxColumn1.MinWidth = 125;
            gridViewComboBoxColumn1.Name = "Carrier";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.VisibleInColumnChooser = false;
            gridViewComboBoxColumn1.Width = 125;
            gridViewComboBoxColumn2.FieldName = "Shipment";
            gridViewComboBoxColumn2.HeaderText = "Forma dostawy";
            gridViewComboBoxColumn2.MinWidth = 250;
            gridViewComboBoxColumn2.Name = "Shipment";
            gridViewComboBoxColumn2.ReadOnly = true;
            gridViewComboBoxColumn2.Width = 250;
            gridViewComboBoxColumn3.FieldName = "Template";
            gridViewComboBoxColumn3.HeaderText = "Gotowa forma przesyłki";
            gridViewComboBoxColumn3.IsVisible = false;
            gridViewComboBoxColumn3.MinWidth = 150;
            gridViewComboBoxColumn3.Name = "Template";
            gridViewComboBoxColumn3.ReadOnly = true;
            gridViewComboBoxColumn3.VisibleInColumnChooser = false;
            gridViewComboBoxColumn3.Width = 150;
            gridViewTextBoxColumn8.FieldName = "TrackingNumber";
            gridViewTextBoxColumn8.HeaderText = "Numer śledzenia";
            gridViewTextBoxColumn8.MinWidth = 125;
            gridViewTextBoxColumn8.Name = "TrackingNumber";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 125;
            gridViewTextBoxColumn9.FieldName = "PackageSize";
            gridViewTextBoxColumn9.HeaderText = "Rozmiar paczki";
            gridViewTextBoxColumn9.MinWidth = 80;
            gridViewTextBoxColumn9.Name = "PackageSize";
            gridViewTextBoxColumn9.Width = 80;
            gridViewTextBoxColumn10.FieldName = "PackageSizeId";
            gridViewTextBoxColumn10.HeaderText = "Paczka Id";
            gridViewTextBoxColumn10.IsVisible = false;
            gridViewTextBoxColumn10.Name = "PackageSizeId";
            gridViewTextBoxColumn10.VisibleInColumnChooser = false;
            gridViewTextBoxColumn10.Width = 48;
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewCheckBoxColumn1);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewDateTimeColumn1);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewComboBoxColumn1);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewComboBoxColumn2);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewComboBoxColumn3);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.dGVOrders.MasterTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.dGVOrders.MasterTemplate.EnableFiltering = true;
            this.dGVOrders.MasterTemplate.EnableGrouping = false;
            this.dGVOrders.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVOrders.Name = "dGVOrders";
            this.dGVOrders.ShowGroupPanel = false;
            this.dGVOrders.Size = new System.Drawing.Size(1380, 459);
            this.dGVOrders.TabIndex = 5;
            this.dGVOrders.ThemeName = "Windows8";
            this.dGVOrders.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dGVOrders_CellClick);
            this.dGVOrders.ToolTipTextNeeded += new Telerik.WinControls.ToolTipTextNeededEventHandler(this.dGVOrders_ToolTipTextNeeded);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(294, 168);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 7;
            this.radWaitingBar1.ThemeName = "Windows8";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinningCircle;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // bwMake
            // 
            this.bwMake.WorkerReportsProgress = true;
            this.bwMake.WorkerSupportsCancellation = true;
            this.bwMake.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwMake_DoWork);
            this.bwMake.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwMake_ProgressChanged);
            this.bwMake.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwMake_RunWorkerCompleted);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dGVOrders, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rButMake, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1388, 507);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // rButMake
            // 
            this.rButMake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rButMake.Location = new System.Drawing.Point(3, 470);
            this.rButMake.Name = "rButMake";
            this.rButMake.Size = new System.Drawing.Size(1382, 34);
            this.rButMake.TabIndex = 6;
            this.rButMake.Text = "Wykonaj";
            this.rButMake.ThemeName = "Windows8";
            this.rButMake.Click += new System.EventHandler(this.rButMake_Click);
            // 
            // rPMain
            // 
            this.rPMain.Controls.Add(this.tableLayoutPanel1);
            this.rPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rPMain.Location = new System.Drawing.Point(0, 0);
            this.rPMain.Name = "rPMain";
            this.rPMain.Size = new System.Drawing.Size(1388, 507);
            this.rPMain.TabIndex = 9;
            // 
            // Orders_cs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1388, 507);
            this.Controls.Add(this.rPMain);
            this.Controls.Add(this.radWaitingBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Orders_cs";
            this.Text = "Tworzenie przesyłek";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.Orders_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVOrders.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rButMake)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPMain)).EndInit();
            this.rPMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadGridView dGVOrders;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.ComponentModel.BackgroundWorker bwMake;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadButton rButMake;
        private Telerik.WinControls.UI.RadPanel rPMain;
    }
}
