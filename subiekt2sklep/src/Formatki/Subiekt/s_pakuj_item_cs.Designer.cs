namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_pakuj_item_cs
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn1 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewImageColumn gridViewImageColumn2 = new Telerik.WinControls.UI.GridViewImageColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn5 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn6 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_pakuj_item_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dGVItem = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsRingWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
            this.tlpSkaner = new System.Windows.Forms.TableLayoutPanel();
            this.butSaveScan = new Telerik.WinControls.UI.RadButton();
            this.lvOutPutScna = new Telerik.WinControls.UI.RadListView();
            this.lbOutPutScan = new Telerik.WinControls.UI.RadLabel();
            this.txtInputScan = new Telerik.WinControls.UI.RadTextBox();
            this.lbInputScan = new Telerik.WinControls.UI.RadLabel();
            this.chkManual = new Telerik.WinControls.UI.RadCheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.butEnd = new Telerik.WinControls.UI.RadButton();
            this.radNotifyIcon1 = new Telerik.WinControls.UI.RadNotifyIcon();
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.bwClose = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
            this.radPanel1.SuspendLayout();
            this.tlpSkaner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butSaveScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvOutPutScna)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOutPutScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInputScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbInputScan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManual)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVItem
            // 
            this.dGVItem.AutoScroll = true;
            this.dGVItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVItem.Font = new System.Drawing.Font("Lato", 15F);
            this.dGVItem.Location = new System.Drawing.Point(4, 154);
            this.dGVItem.Margin = new System.Windows.Forms.Padding(4);
            // 
            // dGVItem
            // 
            this.dGVItem.MasterTemplate.AllowAddNewRow = false;
            this.dGVItem.MasterTemplate.AllowCellContextMenu = false;
            this.dGVItem.MasterTemplate.AllowDeleteRow = false;
            this.dGVItem.MasterTemplate.AllowDragToGroup = false;
            this.dGVItem.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Indeks";
            gridViewTextBoxColumn1.Name = "column7";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 80;
            gridViewImageColumn1.FieldName = "Zywa";
            gridViewImageColumn1.HeaderText = "Żywa";
            gridViewImageColumn1.Name = "Zywa";
            gridViewTextBoxColumn2.FieldName = "Symbol";
            gridViewTextBoxColumn2.HeaderText = "Symbol";
            gridViewTextBoxColumn2.Name = "column1";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 109;
            gridViewTextBoxColumn3.FieldName = "Platforma";
            gridViewTextBoxColumn3.HeaderText = "Platforma";
            gridViewTextBoxColumn3.Name = "column6";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 120;
            gridViewTextBoxColumn4.FieldName = "Producent";
            gridViewTextBoxColumn4.HeaderText = "Producent";
            gridViewTextBoxColumn4.Name = "column9";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 109;
            gridViewTextBoxColumn5.FieldName = "Nazwa";
            gridViewTextBoxColumn5.HeaderText = "Nazwa";
            gridViewTextBoxColumn5.Name = "column2";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 180;
            gridViewTextBoxColumn6.FieldName = "Ean";
            gridViewTextBoxColumn6.HeaderText = "Ean";
            gridViewTextBoxColumn6.Name = "column8";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 109;
            gridViewTextBoxColumn7.FieldName = "Opis";
            gridViewTextBoxColumn7.HeaderText = "Opis";
            gridViewTextBoxColumn7.Name = "column4";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 150;
            gridViewImageColumn2.FieldName = "Foto";
            gridViewImageColumn2.HeaderText = "Foto";
            gridViewImageColumn2.Name = "column10";
            gridViewImageColumn2.Width = 90;
            gridViewDecimalColumn1.FieldName = "WagaProduktu";
            gridViewDecimalColumn1.HeaderText = "Waga produktu";
            gridViewDecimalColumn1.Name = "column3";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 88;
            gridViewDecimalColumn2.FieldName = "Stan";
            gridViewDecimalColumn2.HeaderText = "Platforma";
            gridViewDecimalColumn2.Name = "column11";
            gridViewDecimalColumn2.Width = 149;
            gridViewCheckBoxColumn1.FieldName = "Uzupelnienie";
            gridViewCheckBoxColumn1.HeaderText = "Uzupełnienie";
            gridViewCheckBoxColumn1.Name = "column12";
            gridViewCheckBoxColumn1.Width = 133;
            gridViewDecimalColumn3.FieldName = "WagaKarton";
            gridViewDecimalColumn3.HeaderText = "Stan";
            gridViewDecimalColumn3.Name = "column14";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewDecimalColumn3.Width = 102;
            gridViewDecimalColumn4.FieldName = "WagaProdukty";
            gridViewDecimalColumn4.HeaderText = "Ilość na jednostkę";
            gridViewDecimalColumn4.Name = "column5";
            gridViewDecimalColumn4.ReadOnly = true;
            gridViewDecimalColumn4.Width = 102;
            gridViewDecimalColumn5.FieldName = "WartoscEan";
            gridViewDecimalColumn5.HeaderText = "Wartość EAN";
            gridViewDecimalColumn5.Name = "column13";
            gridViewDecimalColumn5.Width = 88;
            gridViewTextBoxColumn8.FieldName = "GTUCode";
            gridViewTextBoxColumn8.HeaderText = "GTU";
            gridViewTextBoxColumn8.Name = "GTUCode";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 129;
            gridViewDecimalColumn6.FieldName = "PKWiU";
            gridViewDecimalColumn6.HeaderText = "Platforma";
            gridViewDecimalColumn6.Name = "column16";
            gridViewDecimalColumn6.ReadOnly = true;
            gridViewDecimalColumn6.Width = 88;
            gridViewTextBoxColumn9.FieldName = "PKWiU";
            gridViewTextBoxColumn9.HeaderText = "PKWiU";
            gridViewTextBoxColumn9.Name = "column15";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 109;
            gridViewTextBoxColumn10.FieldName = "GtinEan";
            gridViewTextBoxColumn10.HeaderText = "GTIN";
            gridViewTextBoxColumn10.Name = "column17";
            gridViewTextBoxColumn10.Width = 120;
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewImageColumn1);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewImageColumn2);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn1);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn2);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewCheckBoxColumn1);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn3);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn4);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn5);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewDecimalColumn6);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.dGVItem.MasterTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.dGVItem.MasterTemplate.EnableFiltering = true;
            this.dGVItem.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVItem.Name = "dGVItem";
            this.dGVItem.ShowGroupPanel = false;
            this.dGVItem.Size = new System.Drawing.Size(1375, 389);
            this.dGVItem.TabIndex = 3;
            this.dGVItem.ThemeName = "Windows8";
            this.dGVItem.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dGVItem_Copying);
            this.dGVItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVItem_KeyDown);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(293, 129);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(168, 118);
            this.radWaitingBar1.TabIndex = 6;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 50;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Dash;
            ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingSpeed = 50;
            ((Telerik.WinControls.UI.WaitingBarContentElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0))).WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Dash;
            ((Telerik.WinControls.UI.WaitingBarSeparatorElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0).GetChildAt(0))).Dash = false;
            // 
            // dotsRingWaitingBarIndicatorElement1
            // 
            this.dotsRingWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
            this.dotsRingWaitingBarIndicatorElement1.Text = "dotsRingWaitingBarIndicatorElement1";
            this.dotsRingWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsRingWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 1;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Controls.Add(this.dGVItem, 0, 1);
            this.tlpMain.Controls.Add(this.radPanel1, 0, 0);
            this.tlpMain.Controls.Add(this.butEnd, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpMain.Size = new System.Drawing.Size(1383, 647);
            this.tlpMain.TabIndex = 7;
            // 
            // radPanel1
            // 
            this.radPanel1.Controls.Add(this.tlpSkaner);
            this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPanel1.Location = new System.Drawing.Point(3, 3);
            this.radPanel1.Name = "radPanel1";
            this.radPanel1.Size = new System.Drawing.Size(1377, 144);
            this.radPanel1.TabIndex = 4;
            this.radPanel1.ThemeName = "Windows8";
            // 
            // tlpSkaner
            // 
            this.tlpSkaner.AutoScroll = true;
            this.tlpSkaner.ColumnCount = 4;
            this.tlpSkaner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSkaner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSkaner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSkaner.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSkaner.Controls.Add(this.butSaveScan, 1, 1);
            this.tlpSkaner.Controls.Add(this.lvOutPutScna, 3, 0);
            this.tlpSkaner.Controls.Add(this.lbOutPutScan, 2, 0);
            this.tlpSkaner.Controls.Add(this.txtInputScan, 1, 0);
            this.tlpSkaner.Controls.Add(this.lbInputScan, 0, 0);
            this.tlpSkaner.Controls.Add(this.chkManual, 0, 1);
            this.tlpSkaner.Controls.Add(this.button1, 2, 2);
            this.tlpSkaner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpSkaner.Location = new System.Drawing.Point(0, 0);
            this.tlpSkaner.Margin = new System.Windows.Forms.Padding(0);
            this.tlpSkaner.Name = "tlpSkaner";
            this.tlpSkaner.RowCount = 4;
            this.tlpSkaner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpSkaner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpSkaner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpSkaner.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSkaner.Size = new System.Drawing.Size(1377, 144);
            this.tlpSkaner.TabIndex = 128;
            // 
            // butSaveScan
            // 
            this.butSaveScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butSaveScan.Enabled = false;
            this.butSaveScan.Font = new System.Drawing.Font("Segoe UI Symbol", 13F);
            this.butSaveScan.Image = ((System.Drawing.Image)(resources.GetObject("butSaveScan.Image")));
            this.butSaveScan.Location = new System.Drawing.Point(347, 43);
            this.butSaveScan.Name = "butSaveScan";
            this.tlpSkaner.SetRowSpan(this.butSaveScan, 2);
            this.butSaveScan.Size = new System.Drawing.Size(338, 74);
            this.butSaveScan.TabIndex = 128;
            this.butSaveScan.Text = "radButton1";
            this.butSaveScan.ThemeName = "Windows8";
            this.butSaveScan.Visible = false;
            this.butSaveScan.Click += new System.EventHandler(this.butSaveScan_Click);
            // 
            // lvOutPutScna
            // 
            this.lvOutPutScna.AllowColumnReorder = false;
            this.lvOutPutScna.AllowEdit = false;
            this.lvOutPutScna.AllowRemove = false;
            this.lvOutPutScna.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvOutPutScna.Location = new System.Drawing.Point(1035, 3);
            this.lvOutPutScna.Name = "lvOutPutScna";
            this.tlpSkaner.SetRowSpan(this.lvOutPutScna, 4);
            this.lvOutPutScna.Size = new System.Drawing.Size(339, 138);
            this.lvOutPutScna.TabIndex = 2;
            this.lvOutPutScna.ThemeName = "Windows8";
            // 
            // lbOutPutScan
            // 
            this.lbOutPutScan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbOutPutScan.Font = new System.Drawing.Font("Lato", 13F);
            this.lbOutPutScan.Location = new System.Drawing.Point(848, 6);
            this.lbOutPutScan.Name = "lbOutPutScan";
            this.lbOutPutScan.Size = new System.Drawing.Size(181, 27);
            this.lbOutPutScan.TabIndex = 2;
            this.lbOutPutScan.Text = "Produkt koszyka:";
            // 
            // txtInputScan
            // 
            this.txtInputScan.AcceptsTab = true;
            this.txtInputScan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInputScan.Font = new System.Drawing.Font("Lato", 13F);
            this.txtInputScan.Location = new System.Drawing.Point(347, 3);
            this.txtInputScan.Name = "txtInputScan";
            this.txtInputScan.Size = new System.Drawing.Size(338, 34);
            this.txtInputScan.TabIndex = 0;
            this.txtInputScan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInputScan_KeyDown);
            // 
            // lbInputScan
            // 
            this.lbInputScan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbInputScan.Font = new System.Drawing.Font("Lato", 13F);
            this.lbInputScan.Location = new System.Drawing.Point(110, 6);
            this.lbInputScan.Name = "lbInputScan";
            this.lbInputScan.Size = new System.Drawing.Size(231, 27);
            this.lbInputScan.TabIndex = 1;
            this.lbInputScan.Text = "Skanuj EAN:";
            // 
            // chkManual
            // 
            this.chkManual.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.chkManual.Font = new System.Drawing.Font("Lato", 13F);
            this.chkManual.Location = new System.Drawing.Point(35, 46);
            this.chkManual.Margin = new System.Windows.Forms.Padding(5);
            this.chkManual.Name = "chkManual";
            this.chkManual.Size = new System.Drawing.Size(304, 27);
            this.chkManual.TabIndex = 127;
            this.chkManual.Text = "Ręcznie";
            this.chkManual.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.chkManual_ToggleStateChanged);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Location = new System.Drawing.Point(691, 83);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(338, 34);
            this.button1.TabIndex = 129;
            this.button1.Text = "Wyślij wszystkie kody";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // butEnd
            // 
            this.butEnd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butEnd.Enabled = false;
            this.butEnd.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            this.butEnd.Image = ((System.Drawing.Image)(resources.GetObject("butEnd.Image")));
            this.butEnd.Location = new System.Drawing.Point(3, 550);
            this.butEnd.Name = "butEnd";
            this.butEnd.Size = new System.Drawing.Size(1377, 94);
            this.butEnd.TabIndex = 3;
            this.butEnd.Text = "Zakończ";
            this.butEnd.ThemeName = "ControlDefault";
            this.butEnd.Click += new System.EventHandler(this.butEnd_Click);
            // 
            // radNotifyIcon1
            // 
            this.radNotifyIcon1.BalloonIcon = ((System.Drawing.Icon)(resources.GetObject("radNotifyIcon1.BalloonIcon")));
            this.radNotifyIcon1.ThemeName = "ControlDefault";
            this.radNotifyIcon1.TrayIcon = ((System.Drawing.Icon)(resources.GetObject("radNotifyIcon1.TrayIcon")));
            // 
            // bWLoad
            // 
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // bwClose
            // 
            this.bwClose.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwClose_DoWork);
            this.bwClose.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwClose_RunWorkerCompleted);
            // 
            // s_pakuj_item_cs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1383, 647);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.radWaitingBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "s_pakuj_item_cs";
            this.Text = "Pakowanie przesyłki";
            this.ThemeName = "Windows8";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.s_pakuj_item_cs_FormClosed);
            this.Load += new System.EventHandler(this.s_pakuj_item_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
            this.radPanel1.ResumeLayout(false);
            this.tlpSkaner.ResumeLayout(false);
            this.tlpSkaner.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butSaveScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvOutPutScna)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOutPutScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtInputScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbInputScan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkManual)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadGridView dGVItem;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private Telerik.WinControls.UI.RadButton butEnd;

        private Telerik.WinControls.UI.RadPanel radPanel1;
        private Telerik.WinControls.UI.RadNotifyIcon radNotifyIcon1;
        private System.Windows.Forms.TableLayoutPanel tlpSkaner;
        private Telerik.WinControls.UI.RadButton butSaveScan;
        private Telerik.WinControls.UI.RadLabel lbInputScan;
        public Telerik.WinControls.UI.RadTextBox txtInputScan;
        private Telerik.WinControls.UI.RadListView lvOutPutScna;
        private Telerik.WinControls.UI.RadLabel lbOutPutScan;
        private Telerik.WinControls.UI.RadCheckBox chkManual;
        private System.ComponentModel.BackgroundWorker bWLoad;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private System.Windows.Forms.Button button1;
        private System.ComponentModel.BackgroundWorker bwClose;
    }
}
