namespace subiekt2sklep.Formatki
{
    partial class sklep_mag
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sklep_mag));
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn3 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn4 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn5 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn6 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.bWeksport = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new Telerik.WinControls.UI.RadPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.butZapisz = new Telerik.WinControls.UI.RadButton();
            this.dgvMagazyny = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butZapisz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMagazyny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMagazyny.MasterTemplate)).BeginInit();
            this.dgvMagazyny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bWeksport
            // 
            this.bWeksport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWeksport_DoWork);
            this.bWeksport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWeksport_RunWorkerCompleted);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(994, 458);
            this.panel1.TabIndex = 7;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.butZapisz, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.dgvMagazyny, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(994, 458);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // butZapisz
            // 
            this.butZapisz.Image = ((System.Drawing.Image)(resources.GetObject("butZapisz.Image")));
            this.butZapisz.Location = new System.Drawing.Point(4, 404);
            this.butZapisz.Margin = new System.Windows.Forms.Padding(4);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(169, 50);
            this.butZapisz.TabIndex = 6;
            this.butZapisz.Text = "Zapisz";
            this.butZapisz.Click += new System.EventHandler(this.butExport_Click);
            // 
            // dgvMagazyny
            // 
            this.dgvMagazyny.Controls.Add(this.radWaitingBar1);
            this.dgvMagazyny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMagazyny.EnableGestures = false;
            this.dgvMagazyny.EnableHotTracking = false;
            this.dgvMagazyny.EnableTheming = false;
            this.dgvMagazyny.Location = new System.Drawing.Point(6, 6);
            this.dgvMagazyny.Margin = new System.Windows.Forms.Padding(6);
            // 
            // 
            // 
            this.dgvMagazyny.MasterTemplate.AllowAddNewRow = false;
            this.dgvMagazyny.MasterTemplate.AllowCellContextMenu = false;
            this.dgvMagazyny.MasterTemplate.AllowColumnChooser = false;
            this.dgvMagazyny.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgvMagazyny.MasterTemplate.AllowDeleteRow = false;
            this.dgvMagazyny.MasterTemplate.AllowDragToGroup = false;
            this.dgvMagazyny.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgvMagazyny.MasterTemplate.AutoGenerateColumns = false;
            gridViewCheckBoxColumn1.FieldName = "mag_Eskport";
            gridViewCheckBoxColumn1.HeaderText = "Eksport";
            gridViewCheckBoxColumn1.Name = "mag_Eskport";
            gridViewCheckBoxColumn1.Width = 156;
            gridViewTextBoxColumn1.FieldName = "mag_MagazynId";
            gridViewTextBoxColumn1.HeaderText = "Id magazynu";
            gridViewTextBoxColumn1.Name = "mag_MagazynId";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 156;
            gridViewTextBoxColumn2.FieldName = "mag_NazwaMagazynu";
            gridViewTextBoxColumn2.HeaderText = "Nazwa magazynu";
            gridViewTextBoxColumn2.Name = "mag_NazwaMagazynu";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 390;
            gridViewDecimalColumn1.DataType = typeof(int);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.FieldName = "mag_Order";
            gridViewDecimalColumn1.HeaderText = "Kolejność";
            gridViewDecimalColumn1.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            gridViewDecimalColumn1.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            gridViewDecimalColumn1.Name = "mag_Order";
            gridViewDecimalColumn1.Width = 235;
            gridViewCheckBoxColumn2.FieldName = "mag_Orders";
            gridViewCheckBoxColumn2.HeaderText = "Zamówienia";
            gridViewCheckBoxColumn2.Name = "mag_Orders";
            gridViewCheckBoxColumn2.Width = 235;
            gridViewCheckBoxColumn3.FieldName = "mag_Reservation";
            gridViewCheckBoxColumn3.HeaderText = "Rezerwacje";
            gridViewCheckBoxColumn3.Name = "mag_Reservation";
            gridViewCheckBoxColumn3.Width = 390;
            gridViewCheckBoxColumn4.FieldName = "mag_MM";
            gridViewCheckBoxColumn4.HeaderText = "MM";
            gridViewCheckBoxColumn4.Name = "mag_MM";
            gridViewCheckBoxColumn4.Width = 195;
            gridViewCheckBoxColumn5.FieldName = "mag_AlwaysMM";
            gridViewCheckBoxColumn5.HeaderText = "Zawsze MM";
            gridViewCheckBoxColumn5.Name = "mag_AlwaysMM";
            gridViewCheckBoxColumn5.Width = 274;
            gridViewTextBoxColumn3.FieldName = "mag_ExcludeMM";
            gridViewTextBoxColumn3.HeaderText = "Wyklucz z MM";
            gridViewTextBoxColumn3.Name = "mag_ExcludeMM";
            gridViewTextBoxColumn3.Width = 390;
            gridViewComboBoxColumn1.FieldName = "mag_ShopWarehouse";
            gridViewComboBoxColumn1.HeaderText = "Magazyn w sklepie";
            gridViewComboBoxColumn1.IsVisible = false;
            gridViewComboBoxColumn1.Name = "mag_ShopWarehouse";
            gridViewComboBoxColumn1.Width = 219;
            gridViewCheckBoxColumn6.FieldName = "mag_MultiWarehouse";
            gridViewCheckBoxColumn6.HeaderText = "Wielomagazynowość";
            gridViewCheckBoxColumn6.Name = "mag_MultiWarehouse";
            gridViewCheckBoxColumn6.Width = 150;
            gridViewTextBoxColumn4.FieldName = "mag_MultiWarehouseSuffix";
            gridViewTextBoxColumn4.HeaderText = "Sufiks";
            gridViewTextBoxColumn4.Name = "mag_MultiWarehouseSuffix";
            gridViewTextBoxColumn4.Width = 150;
            gridViewTextBoxColumn5.FieldName = "mag_TypeName";
            gridViewTextBoxColumn5.HeaderText = "Baza";
            gridViewTextBoxColumn5.Name = "mag_TypeName";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 200;
            gridViewTextBoxColumn6.FieldName = "mag_TypeId";
            gridViewTextBoxColumn6.HeaderText = "Typ";
            gridViewTextBoxColumn6.IsVisible = false;
            gridViewTextBoxColumn6.Name = "mag_TypeId";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 60;
            this.dgvMagazyny.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewDecimalColumn1,
            gridViewCheckBoxColumn2,
            gridViewCheckBoxColumn3,
            gridViewCheckBoxColumn4,
            gridViewCheckBoxColumn5,
            gridViewTextBoxColumn3,
            gridViewComboBoxColumn1,
            gridViewCheckBoxColumn6,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6});
            this.dgvMagazyny.MasterTemplate.EnableFiltering = true;
            this.dgvMagazyny.MasterTemplate.EnableGrouping = false;
            this.dgvMagazyny.MasterTemplate.EnableSorting = false;
            this.dgvMagazyny.MasterTemplate.ShowRowHeaderColumn = false;
            this.dgvMagazyny.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgvMagazyny.Name = "dgvMagazyny";
            this.dgvMagazyny.ShowGroupPanel = false;
            this.dgvMagazyny.ShowGroupPanelScrollbars = false;
            this.dgvMagazyny.ShowItemToolTips = false;
            this.dgvMagazyny.Size = new System.Drawing.Size(982, 388);
            this.dgvMagazyny.TabIndex = 5;
            this.dgvMagazyny.ThemeName = "Windows11";
            this.dgvMagazyny.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dgvMagazyny_RowsChanged);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(1124, 260);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(5);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(138, 138);
            this.radWaitingBar1.TabIndex = 1;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(78, 22);
            this.radWaitingBar1.WaitingSpeed = 99;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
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
            // sklep_mag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 458);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "sklep_mag";
            this.Text = "Magazyny";
            this.ThemeName = "Windows11";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.sklep_mag_FormClosed);
            this.Load += new System.EventHandler(this.sklep_mag_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butZapisz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMagazyny.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMagazyny)).EndInit();
            this.dgvMagazyny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.BackgroundWorker bWeksport;
        private Telerik.WinControls.UI.RadPanel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadButton butZapisz;
        private Telerik.WinControls.UI.RadGridView dgvMagazyny;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
    }
}
