namespace allegro_api.Formatki
{
    partial class a_kategorie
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_kategorie));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn3 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn4 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.panel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbCecha = new System.Windows.Forms.Label();
            this.cBCecha = new System.Windows.Forms.ComboBox();
            this.chkAddCategory = new System.Windows.Forms.CheckBox();
            this.cbKupTeraz = new System.Windows.Forms.ComboBox();
            this.lbKupTeraz = new System.Windows.Forms.Label();
            this.cBPoziomCenowy = new System.Windows.Forms.ComboBox();
            this.lbPoziomCenowy = new System.Windows.Forms.Label();
            this.lbSzablon = new System.Windows.Forms.Label();
            this.lbCennik = new System.Windows.Forms.Label();
            this.cbSzablon = new System.Windows.Forms.ComboBox();
            this.cbCennik = new System.Windows.Forms.ComboBox();
            this.lbGrupa2 = new System.Windows.Forms.Label();
            this.cbGrupa2 = new System.Windows.Forms.ComboBox();
            this.cbMagazyny = new System.Windows.Forms.ComboBox();
            this.lbMagazyn = new System.Windows.Forms.Label();
            this.txtKatIdSubiekt = new System.Windows.Forms.TextBox();
            this.txtKatId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lbGrupa = new System.Windows.Forms.Label();
            this.cbGrupa = new System.Windows.Forms.ComboBox();
            this.txtKat = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.butDodaj = new System.Windows.Forms.Button();
            this.btnLadowanie = new System.Windows.Forms.Button();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.dGVmapa = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.usuńMapowanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.butCheckMapowania = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.rTVCategories = new Telerik.WinControls.UI.RadTreeView();
            this.txtSearchBox = new Telerik.WinControls.UI.RadTextBox();
            this.butSearch = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.bWSearch = new System.ComponentModel.BackgroundWorker();
            this.panel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa.MasterTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTVCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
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
            this.panel.Size = new System.Drawing.Size(1553, 870);
            this.panel.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.71773F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.28227F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnLadowanie, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panelGrid, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.butCheckMapowania, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 425F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1553, 870);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbCecha);
            this.panel2.Controls.Add(this.cBCecha);
            this.panel2.Controls.Add(this.chkAddCategory);
            this.panel2.Controls.Add(this.cbKupTeraz);
            this.panel2.Controls.Add(this.lbKupTeraz);
            this.panel2.Controls.Add(this.cBPoziomCenowy);
            this.panel2.Controls.Add(this.lbPoziomCenowy);
            this.panel2.Controls.Add(this.lbSzablon);
            this.panel2.Controls.Add(this.lbCennik);
            this.panel2.Controls.Add(this.cbSzablon);
            this.panel2.Controls.Add(this.cbCennik);
            this.panel2.Controls.Add(this.lbGrupa2);
            this.panel2.Controls.Add(this.cbGrupa2);
            this.panel2.Controls.Add(this.cbMagazyny);
            this.panel2.Controls.Add(this.lbMagazyn);
            this.panel2.Controls.Add(this.txtKatIdSubiekt);
            this.panel2.Controls.Add(this.txtKatId);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.lbGrupa);
            this.panel2.Controls.Add(this.cbGrupa);
            this.panel2.Controls.Add(this.txtKat);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.butDodaj);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(682, 4);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(867, 417);
            this.panel2.TabIndex = 1;
            // 
            // lbCecha
            // 
            this.lbCecha.AutoSize = true;
            this.lbCecha.Location = new System.Drawing.Point(27, 241);
            this.lbCecha.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCecha.Name = "lbCecha";
            this.lbCecha.Size = new System.Drawing.Size(46, 19);
            this.lbCecha.TabIndex = 24;
            this.lbCecha.Text = "Cecha";
            // 
            // cBCecha
            // 
            this.cBCecha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cBCecha.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cBCecha.FormattingEnabled = true;
            this.cBCecha.Location = new System.Drawing.Point(201, 241);
            this.cBCecha.Margin = new System.Windows.Forms.Padding(4);
            this.cBCecha.Name = "cBCecha";
            this.cBCecha.Size = new System.Drawing.Size(615, 21);
            this.cBCecha.TabIndex = 23;
            this.cBCecha.Visible = false;
            // 
            // chkAddCategory
            // 
            this.chkAddCategory.AutoSize = true;
            this.chkAddCategory.Location = new System.Drawing.Point(200, 351);
            this.chkAddCategory.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkAddCategory.Name = "chkAddCategory";
            this.chkAddCategory.Size = new System.Drawing.Size(147, 23);
            this.chkAddCategory.TabIndex = 22;
            this.chkAddCategory.Text = "dodaj podkategorie";
            this.chkAddCategory.UseVisualStyleBackColor = true;
            this.chkAddCategory.Visible = false;
            // 
            // cbKupTeraz
            // 
            this.cbKupTeraz.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbKupTeraz.FormattingEnabled = true;
            this.cbKupTeraz.Location = new System.Drawing.Point(201, 308);
            this.cbKupTeraz.Margin = new System.Windows.Forms.Padding(4);
            this.cbKupTeraz.Name = "cbKupTeraz";
            this.cbKupTeraz.Size = new System.Drawing.Size(612, 21);
            this.cbKupTeraz.TabIndex = 21;
            // 
            // lbKupTeraz
            // 
            this.lbKupTeraz.AutoSize = true;
            this.lbKupTeraz.Location = new System.Drawing.Point(24, 311);
            this.lbKupTeraz.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbKupTeraz.Name = "lbKupTeraz";
            this.lbKupTeraz.Size = new System.Drawing.Size(68, 19);
            this.lbKupTeraz.TabIndex = 20;
            this.lbKupTeraz.Text = "Kup Teraz";
            // 
            // cBPoziomCenowy
            // 
            this.cBPoziomCenowy.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cBPoziomCenowy.FormattingEnabled = true;
            this.cBPoziomCenowy.Location = new System.Drawing.Point(201, 274);
            this.cBPoziomCenowy.Margin = new System.Windows.Forms.Padding(4);
            this.cBPoziomCenowy.Name = "cBPoziomCenowy";
            this.cBPoziomCenowy.Size = new System.Drawing.Size(612, 21);
            this.cBPoziomCenowy.TabIndex = 19;
            // 
            // lbPoziomCenowy
            // 
            this.lbPoziomCenowy.AutoSize = true;
            this.lbPoziomCenowy.Location = new System.Drawing.Point(24, 278);
            this.lbPoziomCenowy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbPoziomCenowy.Name = "lbPoziomCenowy";
            this.lbPoziomCenowy.Size = new System.Drawing.Size(103, 19);
            this.lbPoziomCenowy.TabIndex = 18;
            this.lbPoziomCenowy.Text = "Poziom cenowy";
            // 
            // lbSzablon
            // 
            this.lbSzablon.AutoSize = true;
            this.lbSzablon.Location = new System.Drawing.Point(27, 142);
            this.lbSzablon.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbSzablon.Name = "lbSzablon";
            this.lbSzablon.Size = new System.Drawing.Size(56, 19);
            this.lbSzablon.TabIndex = 17;
            this.lbSzablon.Text = "Szablon";
            // 
            // lbCennik
            // 
            this.lbCennik.AutoSize = true;
            this.lbCennik.Location = new System.Drawing.Point(27, 108);
            this.lbCennik.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbCennik.Name = "lbCennik";
            this.lbCennik.Size = new System.Drawing.Size(51, 19);
            this.lbCennik.TabIndex = 16;
            this.lbCennik.Text = "Cennik";
            // 
            // cbSzablon
            // 
            this.cbSzablon.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbSzablon.FormattingEnabled = true;
            this.cbSzablon.Location = new System.Drawing.Point(201, 138);
            this.cbSzablon.Margin = new System.Windows.Forms.Padding(4);
            this.cbSzablon.Name = "cbSzablon";
            this.cbSzablon.Size = new System.Drawing.Size(612, 21);
            this.cbSzablon.TabIndex = 15;
            // 
            // cbCennik
            // 
            this.cbCennik.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbCennik.FormattingEnabled = true;
            this.cbCennik.Location = new System.Drawing.Point(201, 105);
            this.cbCennik.Margin = new System.Windows.Forms.Padding(4);
            this.cbCennik.Name = "cbCennik";
            this.cbCennik.Size = new System.Drawing.Size(612, 21);
            this.cbCennik.TabIndex = 14;
            // 
            // lbGrupa2
            // 
            this.lbGrupa2.AutoSize = true;
            this.lbGrupa2.Location = new System.Drawing.Point(27, 208);
            this.lbGrupa2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGrupa2.Name = "lbGrupa2";
            this.lbGrupa2.Size = new System.Drawing.Size(55, 19);
            this.lbGrupa2.TabIndex = 13;
            this.lbGrupa2.Text = "Grupa2";
            this.lbGrupa2.Visible = false;
            // 
            // cbGrupa2
            // 
            this.cbGrupa2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbGrupa2.FormattingEnabled = true;
            this.cbGrupa2.Location = new System.Drawing.Point(201, 204);
            this.cbGrupa2.Margin = new System.Windows.Forms.Padding(4);
            this.cbGrupa2.Name = "cbGrupa2";
            this.cbGrupa2.Size = new System.Drawing.Size(612, 21);
            this.cbGrupa2.TabIndex = 12;
            this.cbGrupa2.Visible = false;
            // 
            // cbMagazyny
            // 
            this.cbMagazyny.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbMagazyny.Enabled = false;
            this.cbMagazyny.FormattingEnabled = true;
            this.cbMagazyny.Location = new System.Drawing.Point(201, 7);
            this.cbMagazyny.Margin = new System.Windows.Forms.Padding(4);
            this.cbMagazyny.Name = "cbMagazyny";
            this.cbMagazyny.Size = new System.Drawing.Size(612, 21);
            this.cbMagazyny.TabIndex = 11;
            // 
            // lbMagazyn
            // 
            this.lbMagazyn.AutoSize = true;
            this.lbMagazyn.Location = new System.Drawing.Point(27, 11);
            this.lbMagazyn.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbMagazyn.Name = "lbMagazyn";
            this.lbMagazyn.Size = new System.Drawing.Size(65, 19);
            this.lbMagazyn.TabIndex = 10;
            this.lbMagazyn.Text = "Magazyn";
            // 
            // txtKatIdSubiekt
            // 
            this.txtKatIdSubiekt.Location = new System.Drawing.Point(28, 348);
            this.txtKatIdSubiekt.Margin = new System.Windows.Forms.Padding(4);
            this.txtKatIdSubiekt.Name = "txtKatIdSubiekt";
            this.txtKatIdSubiekt.ReadOnly = true;
            this.txtKatIdSubiekt.Size = new System.Drawing.Size(109, 20);
            this.txtKatIdSubiekt.TabIndex = 9;
            this.txtKatIdSubiekt.Text = "0";
            this.txtKatIdSubiekt.Visible = false;
            // 
            // txtKatId
            // 
            this.txtKatId.Location = new System.Drawing.Point(201, 41);
            this.txtKatId.Margin = new System.Windows.Forms.Padding(4);
            this.txtKatId.Name = "txtKatId";
            this.txtKatId.ReadOnly = true;
            this.txtKatId.Size = new System.Drawing.Size(612, 20);
            this.txtKatId.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 44);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 19);
            this.label3.TabIndex = 5;
            this.label3.Text = "Identyfikator kategorii";
            // 
            // lbGrupa
            // 
            this.lbGrupa.AutoSize = true;
            this.lbGrupa.Location = new System.Drawing.Point(27, 175);
            this.lbGrupa.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbGrupa.Name = "lbGrupa";
            this.lbGrupa.Size = new System.Drawing.Size(47, 19);
            this.lbGrupa.TabIndex = 4;
            this.lbGrupa.Text = "Grupa";
            this.lbGrupa.Visible = false;
            // 
            // cbGrupa
            // 
            this.cbGrupa.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cbGrupa.FormattingEnabled = true;
            this.cbGrupa.Location = new System.Drawing.Point(201, 171);
            this.cbGrupa.Margin = new System.Windows.Forms.Padding(4);
            this.cbGrupa.Name = "cbGrupa";
            this.cbGrupa.Size = new System.Drawing.Size(612, 21);
            this.cbGrupa.TabIndex = 3;
            this.cbGrupa.Visible = false;
            // 
            // txtKat
            // 
            this.txtKat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtKat.Location = new System.Drawing.Point(201, 73);
            this.txtKat.Margin = new System.Windows.Forms.Padding(4);
            this.txtKat.Name = "txtKat";
            this.txtKat.ReadOnly = true;
            this.txtKat.Size = new System.Drawing.Size(615, 20);
            this.txtKat.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(27, 76);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 19);
            this.label1.TabIndex = 1;
            this.label1.Text = "Kategoria";
            // 
            // butDodaj
            // 
            this.butDodaj.Location = new System.Drawing.Point(363, 345);
            this.butDodaj.Margin = new System.Windows.Forms.Padding(4);
            this.butDodaj.Name = "butDodaj";
            this.butDodaj.Size = new System.Drawing.Size(100, 28);
            this.butDodaj.TabIndex = 0;
            this.butDodaj.Text = "Dodaj";
            this.butDodaj.UseVisualStyleBackColor = true;
            this.butDodaj.Click += new System.EventHandler(this.butDodaj_Click);
            // 
            // btnLadowanie
            // 
            this.btnLadowanie.Image = ((System.Drawing.Image)(resources.GetObject("btnLadowanie.Image")));
            this.btnLadowanie.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLadowanie.Location = new System.Drawing.Point(4, 819);
            this.btnLadowanie.Margin = new System.Windows.Forms.Padding(4);
            this.btnLadowanie.Name = "btnLadowanie";
            this.btnLadowanie.Size = new System.Drawing.Size(245, 47);
            this.btnLadowanie.TabIndex = 3;
            this.btnLadowanie.Text = "Załaduj kategorie";
            this.btnLadowanie.UseVisualStyleBackColor = true;
            this.btnLadowanie.Click += new System.EventHandler(this.btnLadowanie_Click);
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.dGVmapa);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Location = new System.Drawing.Point(681, 428);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(869, 384);
            this.panelGrid.TabIndex = 6;
            // 
            // dGVmapa
            // 
            this.dGVmapa.ContextMenuStrip = this.contextMenuStrip1;
            this.dGVmapa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVmapa.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dGVmapa.Location = new System.Drawing.Point(0, 0);
            this.dGVmapa.Margin = new System.Windows.Forms.Padding(19);
            // 
            // 
            // 
            this.dGVmapa.MasterTemplate.AllowAddNewRow = false;
            this.dGVmapa.MasterTemplate.AllowCellContextMenu = false;
            this.dGVmapa.MasterTemplate.AllowColumnChooser = false;
            this.dGVmapa.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVmapa.MasterTemplate.AllowColumnReorder = false;
            this.dGVmapa.MasterTemplate.AllowDeleteRow = false;
            this.dGVmapa.MasterTemplate.AllowDragToGroup = false;
            this.dGVmapa.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Kategoria";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Kategoria";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 148;
            gridViewTextBoxColumn2.FieldName = "Nazwa";
            gridViewTextBoxColumn2.HeaderText = "Kategoria";
            gridViewTextBoxColumn2.Name = "Nazwa";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 294;
            gridViewTextBoxColumn3.Expression = "";
            gridViewTextBoxColumn3.FieldName = "Path";
            gridViewTextBoxColumn3.HeaderText = "Ścieżka";
            gridViewTextBoxColumn3.Name = "Path";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.VisibleInColumnChooser = false;
            gridViewTextBoxColumn3.Width = 488;
            gridViewDecimalColumn1.DataType = typeof(int);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.FieldName = "Group";
            gridViewDecimalColumn1.HeaderText = "Grupa";
            gridViewDecimalColumn1.Name = "Group";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewTextBoxColumn4.DataType = typeof(int);
            gridViewTextBoxColumn4.FieldName = "Feature";
            gridViewTextBoxColumn4.HeaderText = "Feature";
            gridViewTextBoxColumn4.Name = "Feature";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.VisibleInColumnChooser = false;
            gridViewTextBoxColumn4.Width = 118;
            gridViewTextBoxColumn5.FieldName = "GroupName";
            gridViewTextBoxColumn5.HeaderText = "Nazwa grupy";
            gridViewTextBoxColumn5.Name = "GroupName";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 195;
            gridViewTextBoxColumn6.FieldName = "FeatureName";
            gridViewTextBoxColumn6.HeaderText = "Nazwa cechy";
            gridViewTextBoxColumn6.Name = "FeatureName";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 195;
            gridViewComboBoxColumn1.DataType = typeof(long);
            gridViewComboBoxColumn1.FieldName = "Cennik";
            gridViewComboBoxColumn1.HeaderText = "Cennik";
            gridViewComboBoxColumn1.Name = "Cennik";
            gridViewComboBoxColumn2.DataType = typeof(long);
            gridViewComboBoxColumn2.FieldName = "Szablon";
            gridViewComboBoxColumn2.HeaderText = "Szablon";
            gridViewComboBoxColumn2.Name = "Szablon";
            gridViewComboBoxColumn3.FieldName = "KupTeraz";
            gridViewComboBoxColumn3.HeaderText = "Kup Teraz";
            gridViewComboBoxColumn3.Name = "KupTeraz";
            gridViewComboBoxColumn4.FieldName = "PoziomCenowy";
            gridViewComboBoxColumn4.HeaderText = "Poziom Cenowy";
            gridViewComboBoxColumn4.Name = "PoziomCenowy";
            this.dGVmapa.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewDecimalColumn1,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewComboBoxColumn1,
            gridViewComboBoxColumn2,
            gridViewComboBoxColumn3,
            gridViewComboBoxColumn4});
            this.dGVmapa.MasterTemplate.EnableFiltering = true;
            this.dGVmapa.MasterTemplate.EnableGrouping = false;
            this.dGVmapa.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVmapa.Name = "dGVmapa";
            this.dGVmapa.ShowGroupPanel = false;
            this.dGVmapa.Size = new System.Drawing.Size(869, 384);
            this.dGVmapa.TabIndex = 10;
            this.dGVmapa.ThemeName = "Windows11";
            this.dGVmapa.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVmapa_RowsChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usuńMapowanieToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(171, 30);
            // 
            // usuńMapowanieToolStripMenuItem
            // 
            this.usuńMapowanieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usuńMapowanieToolStripMenuItem.Image")));
            this.usuńMapowanieToolStripMenuItem.Name = "usuńMapowanieToolStripMenuItem";
            this.usuńMapowanieToolStripMenuItem.Size = new System.Drawing.Size(170, 26);
            this.usuńMapowanieToolStripMenuItem.Text = "Usuń mapowanie";
            this.usuńMapowanieToolStripMenuItem.Click += new System.EventHandler(this.usuńMapowanieToolStripMenuItem_Click);
            // 
            // butCheckMapowania
            // 
            this.butCheckMapowania.Image = ((System.Drawing.Image)(resources.GetObject("butCheckMapowania.Image")));
            this.butCheckMapowania.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butCheckMapowania.Location = new System.Drawing.Point(682, 819);
            this.butCheckMapowania.Margin = new System.Windows.Forms.Padding(4);
            this.butCheckMapowania.Name = "butCheckMapowania";
            this.butCheckMapowania.Size = new System.Drawing.Size(245, 47);
            this.butCheckMapowania.TabIndex = 4;
            this.butCheckMapowania.Text = "Sprawdź mapowania";
            this.butCheckMapowania.UseVisualStyleBackColor = true;
            this.butCheckMapowania.Click += new System.EventHandler(this.butCheckMapowania_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.Controls.Add(this.rTVCategories, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtSearchBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.butSearch, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(672, 809);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // rTVCategories
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.rTVCategories, 2);
            this.rTVCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rTVCategories.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rTVCategories.ItemHeight = 50;
            this.rTVCategories.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.rTVCategories.LineStyle = Telerik.WinControls.UI.TreeLineStyle.Solid;
            this.rTVCategories.LineWidth = 1.25F;
            this.rTVCategories.Location = new System.Drawing.Point(4, 29);
            this.rTVCategories.Margin = new System.Windows.Forms.Padding(4);
            this.rTVCategories.Name = "rTVCategories";
            this.rTVCategories.Size = new System.Drawing.Size(664, 776);
            this.rTVCategories.TabIndex = 5;
            this.rTVCategories.ThemeName = "Windows11";
            this.rTVCategories.TreeIndent = 25;
            this.rTVCategories.NodeMouseClick += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.rTVCategories_NodeMouseClick);
            this.rTVCategories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rTVCategories_KeyDown);
            // 
            // txtSearchBox
            // 
            this.txtSearchBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearchBox.Location = new System.Drawing.Point(3, 3);
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.Size = new System.Drawing.Size(566, 19);
            this.txtSearchBox.TabIndex = 6;
            this.txtSearchBox.Text = "Wpisz szukaną kategorię";
            this.txtSearchBox.ThemeName = "Windows8";
            this.txtSearchBox.Enter += new System.EventHandler(this.txtSearchBox_Enter);
            this.txtSearchBox.Leave += new System.EventHandler(this.txtSearchBox_Leave);
            // 
            // butSearch
            // 
            this.butSearch.Location = new System.Drawing.Point(575, 3);
            this.butSearch.Name = "butSearch";
            this.butSearch.Size = new System.Drawing.Size(94, 19);
            this.butSearch.TabIndex = 7;
            this.butSearch.Text = "Szukaj";
            this.butSearch.ThemeName = "Windows8";
            this.butSearch.Click += new System.EventHandler(this.butSearch_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(674, 451);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(6);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(588, 185);
            this.radWaitingBar1.TabIndex = 6;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(294, 195);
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
            // bWLoad
            // 
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // bWSearch
            // 
            this.bWSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWSearch_DoWork);
            this.bWSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWSearch_RunWorkerCompleted);
            // 
            // a_kategorie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1553, 870);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "a_kategorie";
            this.Text = "Mapowanie kategorii";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.a_kategorie_FormClosing);
            this.Load += new System.EventHandler(this.a_kategorie_Load);
            this.panel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTVCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.Button btnLadowanie;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbGrupa2;
        private System.Windows.Forms.ComboBox cbGrupa2;
        private System.Windows.Forms.ComboBox cbMagazyny;
        private System.Windows.Forms.Label lbMagazyn;
        private System.Windows.Forms.TextBox txtKatIdSubiekt;
        private System.Windows.Forms.TextBox txtKatId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lbGrupa;
        private System.Windows.Forms.ComboBox cbGrupa;
        private System.Windows.Forms.TextBox txtKat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butDodaj;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem usuńMapowanieToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bWLoad;
        private System.ComponentModel.BackgroundWorker bWKat;
        private System.Windows.Forms.Label lbSzablon;
        private System.Windows.Forms.Label lbCennik;
        private System.Windows.Forms.ComboBox cbSzablon;
        private System.Windows.Forms.ComboBox cbCennik;
        private System.Windows.Forms.ComboBox cBPoziomCenowy;
        private System.Windows.Forms.Label lbPoziomCenowy;
        private System.Windows.Forms.ComboBox cbKupTeraz;
        private System.Windows.Forms.Label lbKupTeraz;
        public System.Windows.Forms.Button butCheckMapowania;
        private System.Windows.Forms.CheckBox chkAddCategory;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lbCecha;
        private System.Windows.Forms.ComboBox cBCecha;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadTreeView rTVCategories;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private System.Windows.Forms.Panel panelGrid;
        private Telerik.WinControls.UI.RadGridView dGVmapa;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Telerik.WinControls.UI.RadTextBox txtSearchBox;
        private System.ComponentModel.BackgroundWorker bWSearch;
        private Telerik.WinControls.UI.RadButton butSearch;
    }
}
