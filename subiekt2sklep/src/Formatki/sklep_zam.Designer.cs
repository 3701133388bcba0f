namespace subiekt2sklep.Formatki
{
    partial class sklep_zam
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sklep_zam));
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn12 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn3 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn4 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn5 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn6 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn7 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn13 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn14 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn8 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn15 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn3 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn4 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn16 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn17 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel = new Telerik.WinControls.UI.RadPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.butPrzerwa = new Telerik.WinControls.UI.RadButton();
            this.dGVzam = new Telerik.WinControls.UI.RadGridView();
            this.Import = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Numer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Kwota = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Waluta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Płatność = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dostawa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Data = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataZamowienia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Klient = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Usuń = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Pobrano = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.DataPobrania = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.akcjeAutomatyczneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.tsmiOrderContent = new System.Windows.Forms.ToolStripMenuItem();
            this.odznaczWszystkieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pokażAdresyZZamówieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pokażLinieZamówieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMIRemoveProcessing = new System.Windows.Forms.ToolStripMenuItem();
            this.sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zaznaczWszystkieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVzam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVzam.MasterTemplate)).BeginInit();
            this.dGVzam.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tableLayoutPanel1);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(4);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1548, 550);
            this.panel.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.butPrzerwa, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.dGVzam, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.butExport, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1548, 550);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // butPrzerwa
            // 
            this.butPrzerwa.Enabled = false;
            this.butPrzerwa.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwa.Image")));
            this.butPrzerwa.Location = new System.Drawing.Point(778, 495);
            this.butPrzerwa.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwa.Name = "butPrzerwa";
            this.butPrzerwa.Size = new System.Drawing.Size(180, 48);
            this.butPrzerwa.TabIndex = 0;
            this.butPrzerwa.Text = "Przerwij";
            this.butPrzerwa.Click += new System.EventHandler(this.butPrzerwa_Click);
            // 
            // dGVzam
            // 
            this.dGVzam.AutoScroll = true;
            this.tableLayoutPanel1.SetColumnSpan(this.dGVzam, 2);
            this.dGVzam.ContextMenuStrip = this.contextMenuStrip1;
            this.dGVzam.Controls.Add(this.radWaitingBar1);
            this.dGVzam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVzam.EnableGestures = false;
            this.dGVzam.Location = new System.Drawing.Point(4, 4);
            this.dGVzam.Margin = new System.Windows.Forms.Padding(4);
            // 
            // dGVzam.MasterTemplate
            // 
            this.dGVzam.MasterTemplate.AllowAddNewRow = false;
            this.dGVzam.MasterTemplate.AllowCellContextMenu = false;
            this.dGVzam.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVzam.MasterTemplate.AllowDeleteRow = false;
            this.dGVzam.MasterTemplate.AllowDragToGroup = false;
            this.dGVzam.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewCheckBoxColumn1.AllowResize = false;
            gridViewCheckBoxColumn1.CheckFilteredRows = false;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.FieldName = "Import";
            gridViewCheckBoxColumn1.HeaderText = "Import";
            gridViewCheckBoxColumn1.MaxWidth = 80;
            gridViewCheckBoxColumn1.Name = "Import";
            gridViewCheckBoxColumn1.Width = 80;
            gridViewTextBoxColumn1.DataType = typeof(long);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 100;
            gridViewTextBoxColumn2.FieldName = "Number";
            gridViewTextBoxColumn2.HeaderText = "Numer";
            gridViewTextBoxColumn2.Name = "Numer";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 125;
            gridViewDecimalColumn1.FieldName = "Total";
            gridViewDecimalColumn1.FormatString = "{0:N2}";
            gridViewDecimalColumn1.HeaderText = "Kwota";
            gridViewDecimalColumn1.Name = "Kwota";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 125;
            gridViewDecimalColumn2.FieldName = "KwotaDostawy";
            gridViewDecimalColumn2.FormatString = "{0:N2}";
            gridViewDecimalColumn2.HeaderText = "Koszt dostawy";
            gridViewDecimalColumn2.Name = "KwotaDostawy";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 150;
            gridViewTextBoxColumn3.AllowResize = false;
            gridViewTextBoxColumn3.FieldName = "Currency";
            gridViewTextBoxColumn3.HeaderText = "Waluta";
            gridViewTextBoxColumn3.MaxWidth = 80;
            gridViewTextBoxColumn3.Name = "Waluta";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 80;
            gridViewTextBoxColumn4.FieldName = "Adres";
            gridViewTextBoxColumn4.HeaderText = "Adres";
            gridViewTextBoxColumn4.Name = "Adres";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 130;
            gridViewTextBoxColumn5.FieldName = "Payment";
            gridViewTextBoxColumn5.HeaderText = "Płatność";
            gridViewTextBoxColumn5.Name = "Płatność";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 130;
            gridViewDecimalColumn3.FieldName = "Zaplacono";
            gridViewDecimalColumn3.HeaderText = "Zapłacono";
            gridViewDecimalColumn3.Name = "Zaplacono";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewDecimalColumn3.Width = 100;
            gridViewCheckBoxColumn2.FieldName = "Oplacone";
            gridViewCheckBoxColumn2.HeaderText = "Opłacone";
            gridViewCheckBoxColumn2.Name = "Oplacone";
            gridViewCheckBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn6.FieldName = "Delivery";
            gridViewTextBoxColumn6.HeaderText = "Dostawa";
            gridViewTextBoxColumn6.Name = "Dostawa";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 130;
            gridViewDateTimeColumn1.AllowResize = false;
            gridViewDateTimeColumn1.FieldName = "Date";
            gridViewDateTimeColumn1.HeaderText = "Data";
            gridViewDateTimeColumn1.MaxWidth = 125;
            gridViewDateTimeColumn1.Name = "Data";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 125;
            gridViewTextBoxColumn7.FieldName = "Customer";
            gridViewTextBoxColumn7.HeaderText = "Klient";
            gridViewTextBoxColumn7.Name = "Klient";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 150;
            gridViewTextBoxColumn8.AllowResize = false;
            gridViewTextBoxColumn8.FieldName = "Kod";
            gridViewTextBoxColumn8.HeaderText = "Kod";
            gridViewTextBoxColumn8.MaxWidth = 80;
            gridViewTextBoxColumn8.Name = "Kod";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 80;
            gridViewTextBoxColumn9.AllowResize = false;
            gridViewTextBoxColumn9.FieldName = "Kraj";
            gridViewTextBoxColumn9.HeaderText = "Kraj";
            gridViewTextBoxColumn9.MaxWidth = 80;
            gridViewTextBoxColumn9.Name = "Kraj";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 80;
            gridViewTextBoxColumn10.FieldName = "TaxNumber";
            gridViewTextBoxColumn10.HeaderText = "NIP";
            gridViewTextBoxColumn10.Name = "NIP";
            gridViewTextBoxColumn10.ReadOnly = true;
            gridViewTextBoxColumn10.Width = 100;
            gridViewTextBoxColumn11.FieldName = "Email";
            gridViewTextBoxColumn11.HeaderText = "Email";
            gridViewTextBoxColumn11.Name = "Email";
            gridViewTextBoxColumn11.ReadOnly = true;
            gridViewTextBoxColumn11.Width = 125;
            gridViewTextBoxColumn12.FieldName = "Miasto";
            gridViewTextBoxColumn12.HeaderText = "Miasto";
            gridViewTextBoxColumn12.Name = "Miasto";
            gridViewTextBoxColumn12.ReadOnly = true;
            gridViewTextBoxColumn12.Width = 125;
            gridViewCheckBoxColumn3.AllowResize = false;
            gridViewCheckBoxColumn3.FieldName = "Usuń";
            gridViewCheckBoxColumn3.HeaderText = "Usuń";
            gridViewCheckBoxColumn3.MaxWidth = 80;
            gridViewCheckBoxColumn3.Name = "Usuń";
            gridViewCheckBoxColumn3.Width = 80;
            gridViewCheckBoxColumn4.AllowResize = false;
            gridViewCheckBoxColumn4.FieldName = "Pobrano";
            gridViewCheckBoxColumn4.HeaderText = "Pobrano";
            gridViewCheckBoxColumn4.MaxWidth = 80;
            gridViewCheckBoxColumn4.Name = "Pobrano";
            gridViewCheckBoxColumn4.ReadOnly = true;
            gridViewCheckBoxColumn4.Width = 80;
            gridViewDateTimeColumn2.FieldName = "DataPobrania";
            gridViewDateTimeColumn2.HeaderText = "Data pobrania";
            gridViewDateTimeColumn2.Name = "DataPobrania";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 150;
            gridViewCheckBoxColumn5.FieldName = "RachunekF";
            gridViewCheckBoxColumn5.HeaderText = "RachunekF";
            gridViewCheckBoxColumn5.Name = "RachunekF";
            gridViewCheckBoxColumn5.ReadOnly = true;
            gridViewCheckBoxColumn5.Width = 100;
            gridViewCheckBoxColumn6.FieldName = "PobranoWersja";
            gridViewCheckBoxColumn6.HeaderText = "PobranoWersja";
            gridViewCheckBoxColumn6.Name = "PobranoWersja";
            gridViewCheckBoxColumn6.ReadOnly = true;
            gridViewCheckBoxColumn6.Width = 100;
            gridViewCheckBoxColumn7.FieldName = "Ukryty";
            gridViewCheckBoxColumn7.HeaderText = "Ukryty";
            gridViewCheckBoxColumn7.Name = "Ukryty";
            gridViewCheckBoxColumn7.ReadOnly = true;
            gridViewCheckBoxColumn7.Width = 100;
            gridViewTextBoxColumn13.FieldName = "Imię_nazwisko_dostawa";
            gridViewTextBoxColumn13.HeaderText = "Odbiorca przesyłki";
            gridViewTextBoxColumn13.Name = "Imię_nazwisko_dostawa";
            gridViewTextBoxColumn13.ReadOnly = true;
            gridViewTextBoxColumn13.Width = 150;
            gridViewComboBoxColumn1.FieldName = "Client_Comp_Name";
            gridViewComboBoxColumn1.HeaderText = "Client_Comp_Name";
            gridViewComboBoxColumn1.Name = "Client_Comp_Name";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 150;
            gridViewTextBoxColumn14.FieldName = "OrderKolejka";
            gridViewTextBoxColumn14.HeaderText = "OrderKolejka";
            gridViewTextBoxColumn14.Name = "OrderKolejka";
            gridViewTextBoxColumn14.ReadOnly = true;
            gridViewTextBoxColumn14.Width = 150;
            gridViewComboBoxColumn2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            gridViewComboBoxColumn2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            gridViewComboBoxColumn2.FieldName = "product_type";
            gridViewComboBoxColumn2.HeaderText = "product_type";
            gridViewComboBoxColumn2.Name = "product_type";
            gridViewComboBoxColumn2.ReadOnly = true;
            gridViewComboBoxColumn2.Width = 150;
            gridViewCheckBoxColumn8.FieldName = "AutoNotUpdateStatus";
            gridViewCheckBoxColumn8.HeaderText = "AutoNotUpdateStatus";
            gridViewCheckBoxColumn8.Name = "AutoNotUpdateStatus";
            gridViewCheckBoxColumn8.ReadOnly = true;
            gridViewCheckBoxColumn8.Width = 125;
            gridViewTextBoxColumn15.FieldName = "OrderNoAllegro";
            gridViewTextBoxColumn15.HeaderText = "Nr Allegro";
            gridViewTextBoxColumn15.Name = "allegroNr";
            gridViewTextBoxColumn15.ReadOnly = true;
            gridViewTextBoxColumn15.Width = 125;
            gridViewComboBoxColumn3.FieldName = "MarketPlaceId";
            gridViewComboBoxColumn3.HeaderText = "Miejsce";
            gridViewComboBoxColumn3.Name = "myPlaces";
            gridViewComboBoxColumn3.ReadOnly = true;
            gridViewComboBoxColumn3.Width = 150;
            gridViewComboBoxColumn4.FieldName = "FlagID";
            gridViewComboBoxColumn4.HeaderText = "Flaga";
            gridViewComboBoxColumn4.Name = "ColFlag";
            gridViewComboBoxColumn4.ReadOnly = true;
            gridViewComboBoxColumn4.Width = 150;
            gridViewTextBoxColumn16.FieldName = "Id";
            gridViewTextBoxColumn16.HeaderText = "id2";
            gridViewTextBoxColumn16.IsVisible = false;
            gridViewTextBoxColumn16.Name = "id2";
            gridViewTextBoxColumn17.FieldName = "Id";
            gridViewTextBoxColumn17.HeaderText = "shopId";
            gridViewTextBoxColumn17.IsVisible = false;
            gridViewTextBoxColumn17.Name = "shopId";
            this.dGVzam.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewDecimalColumn1,
            gridViewDecimalColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewDecimalColumn3,
            gridViewCheckBoxColumn2,
            gridViewTextBoxColumn6,
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn7,
            gridViewTextBoxColumn8,
            gridViewTextBoxColumn9,
            gridViewTextBoxColumn10,
            gridViewTextBoxColumn11,
            gridViewTextBoxColumn12,
            gridViewCheckBoxColumn3,
            gridViewCheckBoxColumn4,
            gridViewDateTimeColumn2,
            gridViewCheckBoxColumn5,
            gridViewCheckBoxColumn6,
            gridViewCheckBoxColumn7,
            gridViewTextBoxColumn13,
            gridViewComboBoxColumn1,
            gridViewTextBoxColumn14,
            gridViewComboBoxColumn2,
            gridViewCheckBoxColumn8,
            gridViewTextBoxColumn15,
            gridViewComboBoxColumn3,
            gridViewComboBoxColumn4,
            gridViewTextBoxColumn16,
            gridViewTextBoxColumn17});
            this.dGVzam.MasterTemplate.EnableFiltering = true;
            this.dGVzam.MasterTemplate.EnableGrouping = false;
            this.dGVzam.MasterTemplate.ViewDefinition = new Telerik.WinControls.UI.TableViewDefinition();
            this.dGVzam.Name = "dGVzam";
            this.dGVzam.Size = new System.Drawing.Size(1540, 483);
            this.dGVzam.TabIndex = 2;
            this.dGVzam.ThemeName = "Windows11";
            this.dGVzam.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVzam_RowsChanged);
            this.dGVzam.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dGVzam_CellDoubleClick);
            this.dGVzam.FilterChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVzam_FilterChanged);
            this.dGVzam.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dGVzam_Copying);
            this.dGVzam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVzam_KeyDown);
            // 
            // Import
            // 
            this.Import.DataPropertyName = "Import";
            this.Import.HeaderText = "Import";
            this.Import.MinimumWidth = 6;
            this.Import.Name = "Import";
            this.Import.Width = 125;
            // 
            // Id
            // 
            this.Id.DataPropertyName = "Id";
            this.Id.HeaderText = "Id";
            this.Id.MinimumWidth = 6;
            this.Id.Name = "Id";
            this.Id.ReadOnly = true;
            this.Id.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Id.Width = 125;
            // 
            // Numer
            // 
            this.Numer.DataPropertyName = "Numer";
            this.Numer.HeaderText = "Numer";
            this.Numer.MinimumWidth = 6;
            this.Numer.Name = "Numer";
            this.Numer.ReadOnly = true;
            this.Numer.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Numer.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Numer.Width = 125;
            // 
            // Kwota
            // 
            this.Kwota.DataPropertyName = "Kwota";
            dataGridViewCellStyle1.Format = "C2";
            dataGridViewCellStyle1.NullValue = null;
            this.Kwota.DefaultCellStyle = dataGridViewCellStyle1;
            this.Kwota.HeaderText = "Kwota";
            this.Kwota.MinimumWidth = 6;
            this.Kwota.Name = "Kwota";
            this.Kwota.ReadOnly = true;
            this.Kwota.Width = 125;
            // 
            // Waluta
            // 
            this.Waluta.DataPropertyName = "Waluta";
            this.Waluta.HeaderText = "Waluta";
            this.Waluta.MinimumWidth = 6;
            this.Waluta.Name = "Waluta";
            this.Waluta.ReadOnly = true;
            this.Waluta.Width = 125;
            // 
            // Płatność
            // 
            this.Płatność.DataPropertyName = "Płatność";
            this.Płatność.HeaderText = "Płatność";
            this.Płatność.MinimumWidth = 6;
            this.Płatność.Name = "Płatność";
            this.Płatność.ReadOnly = true;
            this.Płatność.Width = 125;
            // 
            // Dostawa
            // 
            this.Dostawa.DataPropertyName = "Dostawa";
            this.Dostawa.HeaderText = "Dostawa";
            this.Dostawa.MinimumWidth = 6;
            this.Dostawa.Name = "Dostawa";
            this.Dostawa.ReadOnly = true;
            this.Dostawa.Width = 125;
            // 
            // Data
            // 
            this.Data.DataPropertyName = "Data";
            dataGridViewCellStyle2.Format = "d";
            dataGridViewCellStyle2.NullValue = null;
            this.Data.DefaultCellStyle = dataGridViewCellStyle2;
            this.Data.HeaderText = "Data";
            this.Data.MinimumWidth = 6;
            this.Data.Name = "Data";
            this.Data.ReadOnly = true;
            this.Data.Width = 125;
            // 
            // DataZamowienia
            // 
            this.DataZamowienia.DataPropertyName = "DataZamowienia";
            dataGridViewCellStyle3.Format = "d";
            dataGridViewCellStyle3.NullValue = null;
            this.DataZamowienia.DefaultCellStyle = dataGridViewCellStyle3;
            this.DataZamowienia.HeaderText = "Data zamówienia";
            this.DataZamowienia.MinimumWidth = 6;
            this.DataZamowienia.Name = "DataZamowienia";
            this.DataZamowienia.ReadOnly = true;
            this.DataZamowienia.Width = 125;
            // 
            // Klient
            // 
            this.Klient.DataPropertyName = "Klient";
            this.Klient.HeaderText = "Klient";
            this.Klient.MinimumWidth = 6;
            this.Klient.Name = "Klient";
            this.Klient.ReadOnly = true;
            this.Klient.Width = 125;
            // 
            // NIP
            // 
            this.NIP.DataPropertyName = "NIP";
            this.NIP.HeaderText = "NIP";
            this.NIP.MinimumWidth = 6;
            this.NIP.Name = "NIP";
            this.NIP.ReadOnly = true;
            this.NIP.Width = 125;
            // 
            // Email
            // 
            this.Email.DataPropertyName = "Email";
            this.Email.HeaderText = "Email";
            this.Email.MinimumWidth = 6;
            this.Email.Name = "Email";
            this.Email.ReadOnly = true;
            this.Email.Width = 125;
            // 
            // Usuń
            // 
            this.Usuń.DataPropertyName = "Usuń";
            this.Usuń.HeaderText = "Usuń";
            this.Usuń.MinimumWidth = 6;
            this.Usuń.Name = "Usuń";
            this.Usuń.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Usuń.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Usuń.Width = 125;
            // 
            // Pobrano
            // 
            this.Pobrano.DataPropertyName = "Pobrano";
            this.Pobrano.HeaderText = "Pobrano";
            this.Pobrano.MinimumWidth = 6;
            this.Pobrano.Name = "Pobrano";
            this.Pobrano.ReadOnly = true;
            this.Pobrano.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Pobrano.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Pobrano.Width = 125;
            // 
            // DataPobrania
            // 
            this.DataPobrania.DataPropertyName = "DataPobrania";
            dataGridViewCellStyle4.Format = "d";
            dataGridViewCellStyle4.NullValue = null;
            this.DataPobrania.DefaultCellStyle = dataGridViewCellStyle4;
            this.DataPobrania.HeaderText = "Data pobrania";
            this.DataPobrania.MinimumWidth = 6;
            this.DataPobrania.Name = "DataPobrania";
            this.DataPobrania.ReadOnly = true;
            this.DataPobrania.Width = 125;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.akcjeAutomatyczneToolStripMenuItem,
            this.tsmiOrderContent,
            this.odznaczWszystkieToolStripMenuItem,
            this.pokażAdresyZZamówieniaToolStripMenuItem,
            this.pokażLinieZamówieniaToolStripMenuItem,
            this.tSMIRemoveProcessing,
            this.sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem,
            this.zaznaczWszystkieToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(345, 212);
            // 
            // akcjeAutomatyczneToolStripMenuItem
            // 
            this.akcjeAutomatyczneToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("akcjeAutomatyczneToolStripMenuItem.Image")));
            this.akcjeAutomatyczneToolStripMenuItem.Name = "akcjeAutomatyczneToolStripMenuItem";
            this.akcjeAutomatyczneToolStripMenuItem.Size = new System.Drawing.Size(344, 26);
            this.akcjeAutomatyczneToolStripMenuItem.Text = "Akcje automatyczne";
            this.akcjeAutomatyczneToolStripMenuItem.Click += new System.EventHandler(this.akcjeAutomatyczneToolStripMenuItem_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(435, 105);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(88, 88);
            this.radWaitingBar1.TabIndex = 1;
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // tsmiOrderContent
            // 
            this.tsmiOrderContent.Image = ((System.Drawing.Image)(resources.GetObject("tsmiOrderContent.Image")));
            this.tsmiOrderContent.Name = "tsmiOrderContent";
            this.tsmiOrderContent.Size = new System.Drawing.Size(344, 26);
            this.tsmiOrderContent.Text = "Składniki zamówienia";
            this.tsmiOrderContent.Click += new System.EventHandler(this.tsmiOrderContent_Click);
            // 
            // odznaczWszystkieToolStripMenuItem
            // 
            this.odznaczWszystkieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("odznaczWszystkieToolStripMenuItem.Image")));
            this.odznaczWszystkieToolStripMenuItem.Name = "odznaczWszystkieToolStripMenuItem";
            this.odznaczWszystkieToolStripMenuItem.Size = new System.Drawing.Size(344, 26);
            this.odznaczWszystkieToolStripMenuItem.Text = "Odznacz wszystkie";
            this.odznaczWszystkieToolStripMenuItem.Click += new System.EventHandler(this.odznaczWszystkieToolStripMenuItem_Click);
            // 
            // pokażAdresyZZamówieniaToolStripMenuItem
            // 
            this.pokażAdresyZZamówieniaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pokażAdresyZZamówieniaToolStripMenuItem.Image")));
            this.pokażAdresyZZamówieniaToolStripMenuItem.Name = "pokażAdresyZZamówieniaToolStripMenuItem";
            this.pokażAdresyZZamówieniaToolStripMenuItem.Size = new System.Drawing.Size(344, 26);
            this.pokażAdresyZZamówieniaToolStripMenuItem.Text = "Pokaż adresy z zamówieniami";
            this.pokażAdresyZZamówieniaToolStripMenuItem.Click += new System.EventHandler(this.pokażAdresyZZamówieniaToolStripMenuItem_Click);
            // 
            // pokażLinieZamówieniaToolStripMenuItem
            // 
            this.pokażLinieZamówieniaToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pokażLinieZamówieniaToolStripMenuItem.Image")));
            this.pokażLinieZamówieniaToolStripMenuItem.Name = "pokażLinieZamówieniaToolStripMenuItem";
            this.pokażLinieZamówieniaToolStripMenuItem.Size = new System.Drawing.Size(344, 26);
            this.pokażLinieZamówieniaToolStripMenuItem.Text = "Pokaż linie zamówienia";
            this.pokażLinieZamówieniaToolStripMenuItem.Click += new System.EventHandler(this.pokażLinieZamówieniaToolStripMenuItem_Click);
            // 
            // tSMIRemoveProcessing
            // 
            this.tSMIRemoveProcessing.Image = ((System.Drawing.Image)(resources.GetObject("tSMIRemoveProcessing.Image")));
            this.tSMIRemoveProcessing.Name = "tSMIRemoveProcessing";
            this.tSMIRemoveProcessing.Size = new System.Drawing.Size(344, 26);
            this.tSMIRemoveProcessing.Text = "Usuń status \"Pobrane\"";
            this.tSMIRemoveProcessing.Click += new System.EventHandler(this.tSMIRemoveProcessing_Click);
            // 
            // sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem
            // 
            this.sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem.Image")));
            this.sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem.Name = "sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem";
            this.sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem.Size = new System.Drawing.Size(344, 26);
            this.sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem.Text = "Sprawdź czy zamówienie zostało już pobrane";
            this.sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem.Click += new System.EventHandler(this.sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem_Click);
            // 
            // zaznaczWszystkieToolStripMenuItem
            // 
            this.zaznaczWszystkieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("zaznaczWszystkieToolStripMenuItem.Image")));
            this.zaznaczWszystkieToolStripMenuItem.Name = "zaznaczWszystkieToolStripMenuItem";
            this.zaznaczWszystkieToolStripMenuItem.Size = new System.Drawing.Size(344, 26);
            this.zaznaczWszystkieToolStripMenuItem.Text = "Zaznacz wszystkie ";
            this.zaznaczWszystkieToolStripMenuItem.Click += new System.EventHandler(this.zaznaczWszystkieToolStripMenuItem_Click);
            // 
            // butExport
            // 
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(4, 495);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 48);
            this.butExport.TabIndex = 1;
            this.butExport.Text = "Pobierz";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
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
            // sklep_zam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1548, 550);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "sklep_zam";
            this.Text = "Zamówienia";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.sklep_zam_FormClosing);
            this.Load += new System.EventHandler(this.sklep_zam_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVzam.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVzam)).EndInit();
            this.dGVzam.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
