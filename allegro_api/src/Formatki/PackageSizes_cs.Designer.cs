namespace allegro_api.Formatki
{
    partial class PackageSizes_cs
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
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn6 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn7 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn8 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn9 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn10 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackageSizes_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.rPPackages = new Telerik.WinControls.UI.RadPanel();
            this.tlpManual = new System.Windows.Forms.TableLayoutPanel();
            this.chkCOD = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInsurance = new Telerik.WinControls.UI.RadCheckBox();
            this.txtCOD = new Telerik.WinControls.UI.RadTextBox();
            this.txtInsurance = new Telerik.WinControls.UI.RadTextBox();
            this.lbCurrency = new Telerik.WinControls.UI.RadLabel();
            this.txtCurrency = new Telerik.WinControls.UI.RadTextBox();
            this.lbUwagiOryginal = new Telerik.WinControls.UI.RadLabel();
            this.txtUwagiOryginal = new Telerik.WinControls.UI.RadTextBox();
            this.butAddLine = new System.Windows.Forms.Button();
            this.butRemove = new System.Windows.Forms.Button();
            this.rGVPackages = new Telerik.WinControls.UI.RadGridView();
            this.butEnd = new System.Windows.Forms.Button();
            this.tLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.rPScaner = new Telerik.WinControls.UI.RadPanel();
            this.rTBScaner = new Telerik.WinControls.UI.RadTextBox();
            this.lbScaner = new Telerik.WinControls.UI.RadLabel();
            this.rPGridItem = new Telerik.WinControls.UI.RadPanel();
            this.dGVItem = new Telerik.WinControls.UI.RadGridView();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.panelTypePack = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.rPPackages)).BeginInit();
            this.rPPackages.SuspendLayout();
            this.tlpManual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCOD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsurance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCOD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsurance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUwagiOryginal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUwagiOryginal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGVPackages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGVPackages.MasterTemplate)).BeginInit();
            this.tLPMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rPScaner)).BeginInit();
            this.rPScaner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTBScaner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbScaner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPGridItem)).BeginInit();
            this.rPGridItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // rPPackages
            // 
            this.rPPackages.Controls.Add(this.tlpManual);
            this.rPPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rPPackages.Location = new System.Drawing.Point(3, 267);
            this.rPPackages.Name = "rPPackages";
            this.rPPackages.Size = new System.Drawing.Size(1196, 410);
            this.rPPackages.TabIndex = 0;
            this.rPPackages.ThemeName = "Windows8";
            // 
            // tlpManual
            // 
            this.tlpManual.ColumnCount = 4;
            this.tlpManual.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpManual.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpManual.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpManual.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tlpManual.Controls.Add(this.chkCOD, 0, 0);
            this.tlpManual.Controls.Add(this.chkInsurance, 0, 2);
            this.tlpManual.Controls.Add(this.txtCOD, 0, 1);
            this.tlpManual.Controls.Add(this.txtInsurance, 0, 3);
            this.tlpManual.Controls.Add(this.lbCurrency, 0, 4);
            this.tlpManual.Controls.Add(this.txtCurrency, 0, 5);
            this.tlpManual.Controls.Add(this.butAddLine, 1, 0);
            this.tlpManual.Controls.Add(this.butRemove, 2, 0);
            this.tlpManual.Controls.Add(this.rGVPackages, 1, 1);
            this.tlpManual.Controls.Add(this.butEnd, 0, 10);
            this.tlpManual.Controls.Add(this.lbUwagiOryginal, 0, 6);
            this.tlpManual.Controls.Add(this.txtUwagiOryginal, 0, 7);
            this.tlpManual.Controls.Add(this.panelTypePack, 3, 0);
            this.tlpManual.Location = new System.Drawing.Point(88, 29);
            this.tlpManual.Name = "tlpManual";
            this.tlpManual.RowCount = 11;
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpManual.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tlpManual.Size = new System.Drawing.Size(1041, 354);
            this.tlpManual.TabIndex = 0;
            // 
            // chkCOD
            // 
            this.chkCOD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkCOD.Location = new System.Drawing.Point(5, 5);
            this.chkCOD.Margin = new System.Windows.Forms.Padding(5);
            this.chkCOD.Name = "chkCOD";
            this.chkCOD.Size = new System.Drawing.Size(65, 15);
            this.chkCOD.TabIndex = 86;
            this.chkCOD.Text = "Pobranie";
            // 
            // chkInsurance
            // 
            this.chkInsurance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.chkInsurance.Location = new System.Drawing.Point(5, 55);
            this.chkInsurance.Margin = new System.Windows.Forms.Padding(5);
            this.chkInsurance.Name = "chkInsurance";
            this.chkInsurance.Size = new System.Drawing.Size(92, 15);
            this.chkInsurance.TabIndex = 86;
            this.chkInsurance.Text = "Ubezpieczenie";
            // 
            // txtCOD
            // 
            this.txtCOD.Location = new System.Drawing.Point(3, 28);
            this.txtCOD.Name = "txtCOD";
            this.txtCOD.Size = new System.Drawing.Size(249, 19);
            this.txtCOD.TabIndex = 92;
            // 
            // txtInsurance
            // 
            this.txtInsurance.Location = new System.Drawing.Point(3, 78);
            this.txtInsurance.Name = "txtInsurance";
            this.txtInsurance.Size = new System.Drawing.Size(249, 19);
            this.txtInsurance.TabIndex = 93;
            // 
            // lbCurrency
            // 
            this.lbCurrency.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbCurrency.Location = new System.Drawing.Point(5, 100);
            this.lbCurrency.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lbCurrency.Name = "lbCurrency";
            this.lbCurrency.Size = new System.Drawing.Size(41, 25);
            this.lbCurrency.TabIndex = 96;
            this.lbCurrency.Text = "Waluta";
            // 
            // txtCurrency
            // 
            this.txtCurrency.Enabled = false;
            this.txtCurrency.Location = new System.Drawing.Point(3, 128);
            this.txtCurrency.Name = "txtCurrency";
            this.txtCurrency.Size = new System.Drawing.Size(249, 19);
            this.txtCurrency.TabIndex = 94;
            // 
            // lbUwagiOryginal
            // 
            this.lbUwagiOryginal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lbUwagiOryginal.Location = new System.Drawing.Point(5, 150);
            this.lbUwagiOryginal.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.lbUwagiOryginal.Name = "lbUwagiOryginal";
            this.lbUwagiOryginal.Size = new System.Drawing.Size(106, 18);
            this.lbUwagiOryginal.TabIndex = 98;
            this.lbUwagiOryginal.Text = "Uwagi z dokumentu";
            // 
            // txtUwagiOryginal
            // 
            this.txtUwagiOryginal.AutoScroll = true;
            this.txtUwagiOryginal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUwagiOryginal.Location = new System.Drawing.Point(3, 178);
            this.txtUwagiOryginal.Multiline = true;
            this.txtUwagiOryginal.Name = "txtUwagiOryginal";
            this.txtUwagiOryginal.ReadOnly = true;
            this.tlpManual.SetRowSpan(this.txtUwagiOryginal, 3);
            // 
            // 
            // 
            this.txtUwagiOryginal.RootElement.StretchVertically = true;
            this.txtUwagiOryginal.Size = new System.Drawing.Size(254, 127);
            this.txtUwagiOryginal.TabIndex = 95;
            // 
            // butAddLine
            // 
            this.butAddLine.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butAddLine.Location = new System.Drawing.Point(260, 0);
            this.butAddLine.Margin = new System.Windows.Forms.Padding(0);
            this.butAddLine.Name = "butAddLine";
            this.butAddLine.Size = new System.Drawing.Size(207, 25);
            this.butAddLine.TabIndex = 90;
            this.butAddLine.Text = "Dodaj następną przesyłkę";
            this.butAddLine.UseVisualStyleBackColor = true;
            this.butAddLine.Click += new System.EventHandler(this.butAddLine_Click);
            // 
            // butRemove
            // 
            this.butRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butRemove.Location = new System.Drawing.Point(468, 0);
            this.butRemove.Margin = new System.Windows.Forms.Padding(0);
            this.butRemove.Name = "butRemove";
            this.butRemove.Size = new System.Drawing.Size(207, 25);
            this.butRemove.TabIndex = 95;
            this.butRemove.Text = "Usuń ostatnią przesyłkę";
            this.butRemove.UseVisualStyleBackColor = true;
            this.butRemove.Click += new System.EventHandler(this.butRemove_Click);
            // 
            // rGVPackages
            // 
            this.rGVPackages.AutoScroll = true;
            this.tlpManual.SetColumnSpan(this.rGVPackages, 2);
            this.rGVPackages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rGVPackages.Location = new System.Drawing.Point(264, 29);
            this.rGVPackages.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.rGVPackages.MasterTemplate.AllowCellContextMenu = false;
            this.rGVPackages.MasterTemplate.AllowColumnChooser = false;
            this.rGVPackages.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.rGVPackages.MasterTemplate.AllowDragToGroup = false;
            this.rGVPackages.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewDecimalColumn1.DecimalPlaces = 1;
            gridViewDecimalColumn1.FieldName = "Weight";
            gridViewDecimalColumn1.FormatString = "{0:F3}";
            gridViewDecimalColumn1.HeaderText = "Waga [kg]";
            gridViewDecimalColumn1.Name = "Weight";
            gridViewDecimalColumn1.Width = 97;
            gridViewDecimalColumn2.DecimalPlaces = 1;
            gridViewDecimalColumn2.FieldName = "Length";
            gridViewDecimalColumn2.FormatString = "{0:F1}";
            gridViewDecimalColumn2.HeaderText = "Długość [cm]";
            gridViewDecimalColumn2.Name = "Length";
            gridViewDecimalColumn2.Width = 97;
            gridViewDecimalColumn3.DecimalPlaces = 1;
            gridViewDecimalColumn3.FieldName = "Width";
            gridViewDecimalColumn3.FormatString = "{0:F1}";
            gridViewDecimalColumn3.HeaderText = "Szerokość [cm]";
            gridViewDecimalColumn3.Name = "Width";
            gridViewDecimalColumn3.Width = 97;
            gridViewDecimalColumn4.DecimalPlaces = 1;
            gridViewDecimalColumn4.FieldName = "Height";
            gridViewDecimalColumn4.FormatString = "{0:F1}";
            gridViewDecimalColumn4.HeaderText = "Wysokość [cm]";
            gridViewDecimalColumn4.Name = "Height";
            gridViewDecimalColumn4.Width = 201;
            this.rGVPackages.MasterTemplate.Columns.Add(gridViewDecimalColumn1);
            this.rGVPackages.MasterTemplate.Columns.Add(gridViewDecimalColumn2);
            this.rGVPackages.MasterTemplate.Columns.Add(gridViewDecimalColumn3);
            this.rGVPackages.MasterTemplate.Columns.Add(gridViewDecimalColumn4);
            this.rGVPackages.MasterTemplate.EnableFiltering = true;
            this.rGVPackages.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.rGVPackages.Name = "rGVPackages";
            this.tlpManual.SetRowSpan(this.rGVPackages, 9);
            this.rGVPackages.ShowGroupPanel = false;
            this.rGVPackages.Size = new System.Drawing.Size(408, 275);
            this.rGVPackages.TabIndex = 5;
            this.rGVPackages.ThemeName = "Windows8";
            // 
            // butEnd
            // 
            this.tlpManual.SetColumnSpan(this.butEnd, 4);
            this.butEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butEnd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butEnd.Location = new System.Drawing.Point(0, 308);
            this.butEnd.Margin = new System.Windows.Forms.Padding(0);
            this.butEnd.Name = "butEnd";
            this.butEnd.Size = new System.Drawing.Size(1041, 46);
            this.butEnd.TabIndex = 97;
            this.butEnd.Text = "Zakończ";
            this.butEnd.UseVisualStyleBackColor = true;
            this.butEnd.Click += new System.EventHandler(this.butEnd_Click);
            // 
            // tLPMain
            // 
            this.tLPMain.ColumnCount = 1;
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPMain.Controls.Add(this.rPScaner, 0, 0);
            this.tLPMain.Controls.Add(this.rPPackages, 0, 2);
            this.tLPMain.Controls.Add(this.rPGridItem, 0, 1);
            this.tLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPMain.Location = new System.Drawing.Point(0, 0);
            this.tLPMain.Name = "tLPMain";
            this.tLPMain.RowCount = 3;
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tLPMain.Size = new System.Drawing.Size(1202, 680);
            this.tLPMain.TabIndex = 1;
            // 
            // rPScaner
            // 
            this.rPScaner.Controls.Add(this.rTBScaner);
            this.rPScaner.Controls.Add(this.lbScaner);
            this.rPScaner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rPScaner.Location = new System.Drawing.Point(3, 3);
            this.rPScaner.Name = "rPScaner";
            this.rPScaner.Size = new System.Drawing.Size(1196, 34);
            this.rPScaner.TabIndex = 1;
            this.rPScaner.ThemeName = "Windows8";
            // 
            // rTBScaner
            // 
            this.rTBScaner.Location = new System.Drawing.Point(154, 7);
            this.rTBScaner.Name = "rTBScaner";
            this.rTBScaner.Size = new System.Drawing.Size(369, 20);
            this.rTBScaner.TabIndex = 1;
            this.rTBScaner.TextChanged += new System.EventHandler(this.rTBScaner_TextChanged);
            // 
            // lbScaner
            // 
            this.lbScaner.Location = new System.Drawing.Point(63, 10);
            this.lbScaner.Name = "lbScaner";
            this.lbScaner.Size = new System.Drawing.Size(70, 18);
            this.lbScaner.TabIndex = 0;
            this.lbScaner.Text = "Skanuj kod : ";
            // 
            // rPGridItem
            // 
            this.rPGridItem.Controls.Add(this.dGVItem);
            this.rPGridItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rPGridItem.Location = new System.Drawing.Point(3, 43);
            this.rPGridItem.Name = "rPGridItem";
            this.rPGridItem.Size = new System.Drawing.Size(1196, 218);
            this.rPGridItem.TabIndex = 2;
            // 
            // dGVItem
            // 
            this.dGVItem.AutoScroll = true;
            this.dGVItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVItem.Location = new System.Drawing.Point(0, 0);
            this.dGVItem.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dGVItem.MasterTemplate.AllowAddNewRow = false;
            this.dGVItem.MasterTemplate.AllowCellContextMenu = false;
            this.dGVItem.MasterTemplate.AllowColumnReorder = false;
            this.dGVItem.MasterTemplate.AllowDeleteRow = false;
            this.dGVItem.MasterTemplate.AllowDragToGroup = false;
            this.dGVItem.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "OrderID";
            gridViewTextBoxColumn1.HeaderText = "Zamówienie";
            gridViewTextBoxColumn1.MinWidth = 125;
            gridViewTextBoxColumn1.Name = "OrderID";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 125;
            gridViewTextBoxColumn2.AllowResize = false;
            gridViewTextBoxColumn2.FieldName = "Name";
            gridViewTextBoxColumn2.HeaderText = "Nazwa";
            gridViewTextBoxColumn2.MinWidth = 250;
            gridViewTextBoxColumn2.Name = "Name";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 250;
            gridViewTextBoxColumn3.FieldName = "SKU";
            gridViewTextBoxColumn3.HeaderText = "Symbol";
            gridViewTextBoxColumn3.MinWidth = 150;
            gridViewTextBoxColumn3.Name = "SKU";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn4.FieldName = "EAN";
            gridViewTextBoxColumn4.HeaderText = "EAN";
            gridViewTextBoxColumn4.MinWidth = 150;
            gridViewTextBoxColumn4.Name = "EAN";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 150;
            gridViewDecimalColumn6.FieldName = "Qty";
            gridViewDecimalColumn6.FormatString = "{0:F3}";
            gridViewDecimalColumn6.HeaderText = "Ilość";
            gridViewDecimalColumn6.MinWidth = 65;
            gridViewDecimalColumn6.Name = "Qty";
            gridViewDecimalColumn6.ReadOnly = true;
            gridViewDecimalColumn6.Width = 65;
            gridViewDecimalColumn7.FieldName = "Length";
            gridViewDecimalColumn7.FormatString = "{0:F1}";
            gridViewDecimalColumn7.HeaderText = "Długość";
            gridViewDecimalColumn7.MinWidth = 75;
            gridViewDecimalColumn7.Name = "Length";
            gridViewDecimalColumn7.Width = 75;
            gridViewDecimalColumn8.FieldName = "Width";
            gridViewDecimalColumn8.FormatString = "{0:F1}";
            gridViewDecimalColumn8.HeaderText = "Szerokość";
            gridViewDecimalColumn8.MinWidth = 75;
            gridViewDecimalColumn8.Name = "Width";
            gridViewDecimalColumn8.ReadOnly = true;
            gridViewDecimalColumn8.Width = 75;
            gridViewDecimalColumn9.FieldName = "Height";
            gridViewDecimalColumn9.FormatString = "{0:F1}";
            gridViewDecimalColumn9.HeaderText = "Wysokość";
            gridViewDecimalColumn9.MinWidth = 75;
            gridViewDecimalColumn9.Name = "Height";
            gridViewDecimalColumn9.ReadOnly = true;
            gridViewDecimalColumn9.Width = 75;
            gridViewTextBoxColumn5.FieldName = "JmRozmiar";
            gridViewTextBoxColumn5.HeaderText = "j.m. rozmiaru";
            gridViewTextBoxColumn5.MinWidth = 75;
            gridViewTextBoxColumn5.Name = "JmRozmiar";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 75;
            gridViewDecimalColumn10.FieldName = "Weight";
            gridViewDecimalColumn10.FormatString = "{0:F3}";
            gridViewDecimalColumn10.HeaderText = "Waga";
            gridViewDecimalColumn10.MinWidth = 75;
            gridViewDecimalColumn10.Name = "Weight";
            gridViewDecimalColumn10.ReadOnly = true;
            gridViewDecimalColumn10.Width = 75;
            gridViewTextBoxColumn6.FieldName = "JmMasa";
            gridViewTextBoxColumn6.HeaderText = "j.m. wagi";
            gridViewTextBoxColumn6.MinWidth = 75;
            gridViewTextBoxColumn6.Name = "JmMasa";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 75;
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn6);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn7);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn8);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn9);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn10);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dGVItem.MasterTemplate.EnableFiltering = true;
            this.dGVItem.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.dGVItem.Name = "dGVItem";
            this.dGVItem.ShowGroupPanel = false;
            this.dGVItem.Size = new System.Drawing.Size(1196, 218);
            this.dGVItem.TabIndex = 4;
            this.dGVItem.ThemeName = "Windows8";
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(545, 280);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(113, 121);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.ThemeName = "Windows8";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingSpeed = 100;
            ((Telerik.WinControls.UI.WaitingBarContentElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0))).WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            ((Telerik.WinControls.UI.WaitingBarSeparatorElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0).GetChildAt(0))).Dash = false;
            // 
            // 
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // panelTypePack
            // 
            this.panelTypePack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTypePack.Location = new System.Drawing.Point(679, 3);
            this.panelTypePack.Name = "panelTypePack";
            this.tlpManual.SetRowSpan(this.panelTypePack, 10);
            this.panelTypePack.Size = new System.Drawing.Size(359, 302);
            this.panelTypePack.TabIndex = 99;
            // 
            // PackageSizes_cs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1202, 680);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.tLPMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PackageSizes_cs";
            this.Text = "Wybierz rozmiar paczki";
            this.ThemeName = "Windows8";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PackageSizes_cs_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PackageSizes_cs_FormClosed);
            this.Load += new System.EventHandler(this.PackageSizes_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rPPackages)).EndInit();
            this.rPPackages.ResumeLayout(false);
            this.tlpManual.ResumeLayout(false);
            this.tlpManual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCOD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkInsurance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCOD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInsurance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUwagiOryginal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUwagiOryginal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGVPackages.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGVPackages)).EndInit();
            this.tLPMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rPScaner)).EndInit();
            this.rPScaner.ResumeLayout(false);
            this.rPScaner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTBScaner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbScaner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPGridItem)).EndInit();
            this.rPGridItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadPanel rPPackages;
        private System.Windows.Forms.TableLayoutPanel tLPMain;
        private Telerik.WinControls.UI.RadPanel rPScaner;
        private Telerik.WinControls.UI.RadTextBox rTBScaner;
        private Telerik.WinControls.UI.RadLabel lbScaner;
        private Telerik.WinControls.UI.RadPanel rPGridItem;
        private Telerik.WinControls.UI.RadGridView dGVItem;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private System.Windows.Forms.TableLayoutPanel tlpManual;
        private Telerik.WinControls.UI.RadGridView rGVPackages;
        private Telerik.WinControls.UI.RadCheckBox chkInsurance;
        private Telerik.WinControls.UI.RadCheckBox chkCOD;
        private System.Windows.Forms.Button butAddLine;
        private Telerik.WinControls.UI.RadTextBox txtInsurance;
        private Telerik.WinControls.UI.RadTextBox txtCOD;
        private System.Windows.Forms.Button butRemove;
        private Telerik.WinControls.UI.RadTextBox txtCurrency;
        private Telerik.WinControls.UI.RadLabel lbCurrency;
        private Telerik.WinControls.UI.RadLabel lbUwagiOryginal;
        private Telerik.WinControls.UI.RadTextBox txtUwagiOryginal;
        private System.Windows.Forms.Button butEnd;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.Windows.Forms.Panel panelTypePack;
    }
}
