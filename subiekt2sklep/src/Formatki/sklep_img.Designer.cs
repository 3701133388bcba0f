namespace subiekt2sklep.Formatki
{
	partial class sklep_img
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sklep_img));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tPsklep = new System.Windows.Forms.TabPage();
			this.panel1 = new Telerik.WinControls.UI.RadPanel();
			this.tlp2Sklep = new System.Windows.Forms.TableLayoutPanel();
			this.chkAktualizuj = new Telerik.WinControls.UI.RadCheckBox();
			this.chkDelete = new Telerik.WinControls.UI.RadCheckBox();
			this.chkProstokat = new Telerik.WinControls.UI.RadCheckBox();
			this.chkMinVM = new Telerik.WinControls.UI.RadCheckBox();
			this.chkZbiezImgAtrybuty = new Telerik.WinControls.UI.RadCheckBox();
			this.chkWybraneZdjecia = new Telerik.WinControls.UI.RadCheckBox();
			this.label8 = new Telerik.WinControls.UI.RadLabel();
			this.txtLogoRozmiar = new Telerik.WinControls.UI.RadTextBox();
			this.nUDprzezroczystosc = new System.Windows.Forms.NumericUpDown();
			this.chkPrzezroczystosc = new Telerik.WinControls.UI.RadCheckBox();
			this.butUstaw = new Telerik.WinControls.UI.RadButton();
			this.txtLogo = new Telerik.WinControls.UI.RadTextBox();
			this.label2 = new Telerik.WinControls.UI.RadLabel();
			this.label10 = new Telerik.WinControls.UI.RadLabel();
			this.txtImage = new Telerik.WinControls.UI.RadTextBox();
			this.groupBox4 = new Telerik.WinControls.UI.RadGroupBox();
			this.radLabel3 = new Telerik.WinControls.UI.RadLabel();
			this.cbImgMin = new Telerik.WinControls.UI.RadDropDownList();
			this.label5 = new Telerik.WinControls.UI.RadLabel();
			this.txtRozmiarMin = new Telerik.WinControls.UI.RadTextBox();
			this.gbImgAvb = new Telerik.WinControls.UI.RadGroupBox();
			this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
			this.cbImgAvg = new Telerik.WinControls.UI.RadDropDownList();
			this.label4 = new Telerik.WinControls.UI.RadLabel();
			this.txtRozmiarAvg = new Telerik.WinControls.UI.RadTextBox();
			this.gbMax = new Telerik.WinControls.UI.RadGroupBox();
			this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
			this.cbImgMax = new Telerik.WinControls.UI.RadDropDownList();
			this.label3 = new Telerik.WinControls.UI.RadLabel();
			this.txtRozmiarMax = new Telerik.WinControls.UI.RadTextBox();
			this.chkDoNotRemovetImagesFromDescription = new Telerik.WinControls.UI.RadCheckBox();
			this.chkDoNotGetImagesFromDescription = new Telerik.WinControls.UI.RadCheckBox();
			this.chkUsunZbedneZdjeciaFTP = new Telerik.WinControls.UI.RadCheckBox();
			this.chkWyslijTylkoJednoZdjecieAtrybuty = new Telerik.WinControls.UI.RadCheckBox();
			this.tPsubiekt = new System.Windows.Forms.TabPage();
			this.lbRozmiar = new Telerik.WinControls.UI.RadLabel();
			this.txtRozmiar = new Telerik.WinControls.UI.RadTextBox();
			this.label1 = new Telerik.WinControls.UI.RadLabel();
			this.txtSciezka = new Telerik.WinControls.UI.RadTextBox();
			this.chkSubAktualizacja = new Telerik.WinControls.UI.RadCheckBox();
			this.tPInne = new System.Windows.Forms.TabPage();
			this.label7 = new Telerik.WinControls.UI.RadLabel();
			this.cbInne = new Telerik.WinControls.UI.RadDropDownList();
			this.butSciezkaInne = new Telerik.WinControls.UI.RadButton();
			this.txtSciezkaInne = new Telerik.WinControls.UI.RadTextBox();
			this.label6 = new Telerik.WinControls.UI.RadLabel();
			this.chkInne = new Telerik.WinControls.UI.RadCheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.butZapisz = new Telerik.WinControls.UI.RadButton();
			this.oFDLogo = new System.Windows.Forms.OpenFileDialog();
			this.fBDsciezka = new System.Windows.Forms.FolderBrowserDialog();
			this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
			this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
			this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
			this.chkRemoveAllPhotos = new Telerik.WinControls.UI.RadCheckBox();
			this.tabControl1.SuspendLayout();
			this.tPsklep.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			this.tlp2Sklep.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkAktualizuj)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDelete)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkProstokat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMinVM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkZbiezImgAtrybuty)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWybraneZdjecia)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogoRozmiar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nUDprzezroczystosc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPrzezroczystosc)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.butUstaw)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox4)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbImgMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRozmiarMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbImgAvb)).BeginInit();
			this.gbImgAvb.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbImgAvg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRozmiarAvg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbMax)).BeginInit();
			this.gbMax.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbImgMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRozmiarMax)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDoNotRemovetImagesFromDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDoNotGetImagesFromDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUsunZbedneZdjeciaFTP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWyslijTylkoJednoZdjecieAtrybuty)).BeginInit();
			this.tPsubiekt.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lbRozmiar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRozmiar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSciezka)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSubAktualizacja)).BeginInit();
			this.tPInne.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbInne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.butSciezkaInne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSciezkaInne)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.label6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkInne)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.butZapisz)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRemoveAllPhotos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tPsklep);
			this.tabControl1.Controls.Add(this.tPsubiekt);
			this.tabControl1.Controls.Add(this.tPInne);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(3, 3);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(719, 705);
			this.tabControl1.TabIndex = 5;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
			// 
			// tPsklep
			// 
			this.tPsklep.Controls.Add(this.panel1);
			this.tPsklep.Location = new System.Drawing.Point(4, 22);
			this.tPsklep.Name = "tPsklep";
			this.tPsklep.Padding = new System.Windows.Forms.Padding(3);
			this.tPsklep.Size = new System.Drawing.Size(711, 679);
			this.tPsklep.TabIndex = 0;
			this.tPsklep.Text = "Sklep";
			this.tPsklep.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.tlp2Sklep);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Margin = new System.Windows.Forms.Padding(2);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(705, 673);
			this.panel1.TabIndex = 36;
			// 
			// tlp2Sklep
			// 
			this.tlp2Sklep.AutoScroll = true;
			this.tlp2Sklep.ColumnCount = 3;
			this.tlp2Sklep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tlp2Sklep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45.24823F));
			this.tlp2Sklep.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.89362F));
			this.tlp2Sklep.Controls.Add(this.chkAktualizuj, 1, 0);
			this.tlp2Sklep.Controls.Add(this.chkDelete, 1, 1);
			this.tlp2Sklep.Controls.Add(this.chkProstokat, 1, 2);
			this.tlp2Sklep.Controls.Add(this.chkMinVM, 1, 3);
			this.tlp2Sklep.Controls.Add(this.chkZbiezImgAtrybuty, 1, 5);
			this.tlp2Sklep.Controls.Add(this.chkWybraneZdjecia, 1, 4);
			this.tlp2Sklep.Controls.Add(this.label8, 0, 16);
			this.tlp2Sklep.Controls.Add(this.txtLogoRozmiar, 1, 16);
			this.tlp2Sklep.Controls.Add(this.nUDprzezroczystosc, 2, 15);
			this.tlp2Sklep.Controls.Add(this.chkPrzezroczystosc, 1, 15);
			this.tlp2Sklep.Controls.Add(this.butUstaw, 2, 14);
			this.tlp2Sklep.Controls.Add(this.txtLogo, 1, 14);
			this.tlp2Sklep.Controls.Add(this.label2, 0, 14);
			this.tlp2Sklep.Controls.Add(this.label10, 0, 13);
			this.tlp2Sklep.Controls.Add(this.txtImage, 1, 13);
			this.tlp2Sklep.Controls.Add(this.groupBox4, 0, 12);
			this.tlp2Sklep.Controls.Add(this.gbImgAvb, 0, 11);
			this.tlp2Sklep.Controls.Add(this.gbMax, 0, 10);
			this.tlp2Sklep.Controls.Add(this.chkDoNotRemovetImagesFromDescription, 1, 9);
			this.tlp2Sklep.Controls.Add(this.chkDoNotGetImagesFromDescription, 1, 8);
			this.tlp2Sklep.Controls.Add(this.chkUsunZbedneZdjeciaFTP, 1, 7);
			this.tlp2Sklep.Controls.Add(this.chkWyslijTylkoJednoZdjecieAtrybuty, 1, 6);
			this.tlp2Sklep.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlp2Sklep.Location = new System.Drawing.Point(0, 0);
			this.tlp2Sklep.Name = "tlp2Sklep";
			this.tlp2Sklep.RowCount = 18;
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tlp2Sklep.Size = new System.Drawing.Size(705, 673);
			this.tlp2Sklep.TabIndex = 39;
			// 
			// chkAktualizuj
			// 
			this.chkAktualizuj.AccessibleDescription = "";
			this.chkAktualizuj.AccessibleName = "";
			this.chkAktualizuj.Location = new System.Drawing.Point(284, 3);
			this.chkAktualizuj.Name = "chkAktualizuj";
			this.chkAktualizuj.Size = new System.Drawing.Size(114, 18);
			this.chkAktualizuj.TabIndex = 8;
			this.chkAktualizuj.Text = "Aktualizuj zdjęcia";
			// 
			// chkDelete
			// 
			this.chkDelete.Location = new System.Drawing.Point(284, 33);
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.Size = new System.Drawing.Size(131, 18);
			this.chkDelete.TabIndex = 4;
			this.chkDelete.Text = "Usuwaj stare zdjęcia";
			// 
			// chkProstokat
			// 
			this.chkProstokat.Location = new System.Drawing.Point(284, 63);
			this.chkProstokat.Name = "chkProstokat";
			this.chkProstokat.Size = new System.Drawing.Size(192, 18);
			this.chkProstokat.TabIndex = 32;
			this.chkProstokat.Tag = "obrazki";
			this.chkProstokat.Text = "Dopasuj zdjęcie do prostokąta";
			// 
			// chkMinVM
			// 
			this.chkMinVM.Location = new System.Drawing.Point(284, 93);
			this.chkMinVM.Name = "chkMinVM";
			this.chkMinVM.Size = new System.Drawing.Size(109, 18);
			this.chkMinVM.TabIndex = 33;
			this.chkMinVM.Tag = "obrazki";
			this.chkMinVM.Text = "Miniatury VM";
			// 
			// chkZbiezImgAtrybuty
			// 
			this.chkZbiezImgAtrybuty.Location = new System.Drawing.Point(284, 153);
			this.chkZbiezImgAtrybuty.Name = "chkZbiezImgAtrybuty";
			this.chkZbiezImgAtrybuty.Size = new System.Drawing.Size(215, 18);
			this.chkZbiezImgAtrybuty.TabIndex = 35;
			this.chkZbiezImgAtrybuty.Tag = "obrazki";
			this.chkZbiezImgAtrybuty.Text = "Zbieżność zdjęć z atrybutami";
			this.chkZbiezImgAtrybuty.CheckStateChanged += new System.EventHandler(this.chkZbiezImgAtrybuty_CheckStateChanged);
			// 
			// chkWybraneZdjecia
			// 
			this.chkWybraneZdjecia.Location = new System.Drawing.Point(284, 123);
			this.chkWybraneZdjecia.Name = "chkWybraneZdjecia";
			this.chkWybraneZdjecia.Size = new System.Drawing.Size(150, 18);
			this.chkWybraneZdjecia.TabIndex = 34;
			this.chkWybraneZdjecia.Tag = "obrazki";
			this.chkWybraneZdjecia.Text = "Tylko wybrane zdjęcia";
			// 
			// label8
			// 
			this.label8.Dock = System.Windows.Forms.DockStyle.Right;
			this.label8.Location = new System.Drawing.Point(231, 573);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(47, 24);
			this.label8.TabIndex = 9;
			this.label8.Text = "Rozmiar:";
			// 
			// txtLogoRozmiar
			// 
			this.txtLogoRozmiar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLogoRozmiar.Location = new System.Drawing.Point(284, 573);
			this.txtLogoRozmiar.Name = "txtLogoRozmiar";
			this.txtLogoRozmiar.Size = new System.Drawing.Size(312, 24);
			this.txtLogoRozmiar.TabIndex = 8;
			this.txtLogoRozmiar.ThemeName = "Windows11";
			// 
			// nUDprzezroczystosc
			// 
			this.nUDprzezroczystosc.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nUDprzezroczystosc.Location = new System.Drawing.Point(602, 543);
			this.nUDprzezroczystosc.Name = "nUDprzezroczystosc";
			this.nUDprzezroczystosc.Size = new System.Drawing.Size(100, 20);
			this.nUDprzezroczystosc.TabIndex = 31;
			// 
			// chkPrzezroczystosc
			// 
			this.chkPrzezroczystosc.Location = new System.Drawing.Point(284, 543);
			this.chkPrzezroczystosc.Name = "chkPrzezroczystosc";
			this.chkPrzezroczystosc.Size = new System.Drawing.Size(124, 18);
			this.chkPrzezroczystosc.TabIndex = 30;
			this.chkPrzezroczystosc.Text = "Przezroczystość";
			// 
			// butUstaw
			// 
			this.butUstaw.Dock = System.Windows.Forms.DockStyle.Fill;
			this.butUstaw.Location = new System.Drawing.Point(602, 513);
			this.butUstaw.Name = "butUstaw";
			this.butUstaw.Size = new System.Drawing.Size(100, 24);
			this.butUstaw.TabIndex = 29;
			this.butUstaw.Text = "Ustaw";
			this.butUstaw.ThemeName = "Windows11";
			this.butUstaw.Click += new System.EventHandler(this.butUstaw_Click);
			// 
			// txtLogo
			// 
			this.txtLogo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLogo.Location = new System.Drawing.Point(284, 513);
			this.txtLogo.Name = "txtLogo";
			this.txtLogo.Size = new System.Drawing.Size(312, 24);
			this.txtLogo.TabIndex = 28;
			this.txtLogo.ThemeName = "Windows11";
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Right;
			this.label2.Location = new System.Drawing.Point(188, 513);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 24);
			this.label2.TabIndex = 27;
			this.label2.Text = "Logo:";
			// 
			// label10
			// 
			this.label10.Dock = System.Windows.Forms.DockStyle.Right;
			this.label10.Location = new System.Drawing.Point(188, 483);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(90, 24);
			this.label10.TabIndex = 26;
			this.label10.Text = "Tekst:";
			// 
			// txtImage
			// 
			this.txtImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtImage.Location = new System.Drawing.Point(284, 483);
			this.txtImage.Name = "txtImage";
			this.txtImage.Size = new System.Drawing.Size(312, 24);
			this.txtImage.TabIndex = 25;
			this.txtImage.ThemeName = "Windows11";
			// 
			// groupBox4
			// 
			this.groupBox4.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.tlp2Sklep.SetColumnSpan(this.groupBox4, 3);
			this.groupBox4.Controls.Add(this.radLabel3);
			this.groupBox4.Controls.Add(this.cbImgMin);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.txtRozmiarMin);
			this.groupBox4.Cursor = System.Windows.Forms.Cursors.Default;
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox4.HeaderText = "Zdjęcie małe";
			this.groupBox4.Location = new System.Drawing.Point(3, 423);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(699, 54);
			this.groupBox4.TabIndex = 7;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Zdjęcie małe";
			this.groupBox4.ThemeName = "Windows11";
			// 
			// radLabel3
			// 
			this.radLabel3.Location = new System.Drawing.Point(29, 19);
			this.radLabel3.Name = "radLabel3";
			this.radLabel3.Size = new System.Drawing.Size(42, 18);
			this.radLabel3.TabIndex = 43;
			this.radLabel3.Text = "Format:";
			// 
			// cbImgMin
			// 
			this.cbImgMin.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbImgMin.Location = new System.Drawing.Point(88, 19);
			this.cbImgMin.Name = "cbImgMin";
			this.cbImgMin.Size = new System.Drawing.Size(178, 20);
			this.cbImgMin.TabIndex = 41;
			this.cbImgMin.ThemeName = "Windows11";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(304, 20);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(47, 18);
			this.label5.TabIndex = 7;
			this.label5.Text = "Rozmiar:";
			// 
			// txtRozmiarMin
			// 
			this.txtRozmiarMin.Location = new System.Drawing.Point(383, 19);
			this.txtRozmiarMin.Name = "txtRozmiarMin";
			this.txtRozmiarMin.Size = new System.Drawing.Size(126, 20);
			this.txtRozmiarMin.TabIndex = 6;
			this.txtRozmiarMin.ThemeName = "Windows11";
			// 
			// gbImgAvb
			// 
			this.gbImgAvb.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.tlp2Sklep.SetColumnSpan(this.gbImgAvb, 3);
			this.gbImgAvb.Controls.Add(this.radLabel2);
			this.gbImgAvb.Controls.Add(this.cbImgAvg);
			this.gbImgAvb.Controls.Add(this.label4);
			this.gbImgAvb.Controls.Add(this.txtRozmiarAvg);
			this.gbImgAvb.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbImgAvb.HeaderText = "Zdjęcie średnie";
			this.gbImgAvb.Location = new System.Drawing.Point(3, 363);
			this.gbImgAvb.Name = "gbImgAvb";
			this.gbImgAvb.Size = new System.Drawing.Size(699, 54);
			this.gbImgAvb.TabIndex = 6;
			this.gbImgAvb.TabStop = false;
			this.gbImgAvb.Text = "Zdjęcie średnie";
			this.gbImgAvb.ThemeName = "Windows11";
			// 
			// radLabel2
			// 
			this.radLabel2.Location = new System.Drawing.Point(29, 21);
			this.radLabel2.Name = "radLabel2";
			this.radLabel2.Size = new System.Drawing.Size(42, 18);
			this.radLabel2.TabIndex = 42;
			this.radLabel2.Text = "Format:";
			// 
			// cbImgAvg
			// 
			this.cbImgAvg.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbImgAvg.Location = new System.Drawing.Point(88, 21);
			this.cbImgAvg.Name = "cbImgAvg";
			this.cbImgAvg.Size = new System.Drawing.Size(178, 20);
			this.cbImgAvg.TabIndex = 40;
			this.cbImgAvg.ThemeName = "Windows11";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(304, 21);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(47, 18);
			this.label4.TabIndex = 5;
			this.label4.Text = "Rozmiar:";
			// 
			// txtRozmiarAvg
			// 
			this.txtRozmiarAvg.Location = new System.Drawing.Point(383, 19);
			this.txtRozmiarAvg.Name = "txtRozmiarAvg";
			this.txtRozmiarAvg.Size = new System.Drawing.Size(126, 20);
			this.txtRozmiarAvg.TabIndex = 4;
			this.txtRozmiarAvg.ThemeName = "Windows11";
			// 
			// gbMax
			// 
			this.gbMax.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.tlp2Sklep.SetColumnSpan(this.gbMax, 3);
			this.gbMax.Controls.Add(this.radLabel1);
			this.gbMax.Controls.Add(this.cbImgMax);
			this.gbMax.Controls.Add(this.label3);
			this.gbMax.Controls.Add(this.txtRozmiarMax);
			this.gbMax.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbMax.HeaderText = "Zdjęcie duże";
			this.gbMax.Location = new System.Drawing.Point(3, 303);
			this.gbMax.Name = "gbMax";
			this.gbMax.Size = new System.Drawing.Size(699, 54);
			this.gbMax.TabIndex = 5;
			this.gbMax.TabStop = false;
			this.gbMax.Text = "Zdjęcie duże";
			this.gbMax.ThemeName = "Windows11";
			// 
			// radLabel1
			// 
			this.radLabel1.Location = new System.Drawing.Point(29, 19);
			this.radLabel1.Name = "radLabel1";
			this.radLabel1.Size = new System.Drawing.Size(42, 18);
			this.radLabel1.TabIndex = 41;
			this.radLabel1.Text = "Format:";
			// 
			// cbImgMax
			// 
			this.cbImgMax.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cbImgMax.Location = new System.Drawing.Point(88, 17);
			this.cbImgMax.Name = "cbImgMax";
			this.cbImgMax.Size = new System.Drawing.Size(178, 20);
			this.cbImgMax.TabIndex = 40;
			this.cbImgMax.ThemeName = "Windows11";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(304, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 18);
			this.label3.TabIndex = 5;
			this.label3.Text = "Rozmiar:";
			// 
			// txtRozmiarMax
			// 
			this.txtRozmiarMax.Location = new System.Drawing.Point(383, 19);
			this.txtRozmiarMax.Name = "txtRozmiarMax";
			this.txtRozmiarMax.Size = new System.Drawing.Size(126, 20);
			this.txtRozmiarMax.TabIndex = 4;
			this.txtRozmiarMax.ThemeName = "Windows11";
			// 
			// chkDoNotRemovetImagesFromDescription
			// 
			this.chkDoNotRemovetImagesFromDescription.Location = new System.Drawing.Point(284, 273);
			this.chkDoNotRemovetImagesFromDescription.Name = "chkDoNotRemovetImagesFromDescription";
			this.chkDoNotRemovetImagesFromDescription.Size = new System.Drawing.Size(189, 18);
			this.chkDoNotRemovetImagesFromDescription.TabIndex = 38;
			this.chkDoNotRemovetImagesFromDescription.Text = "Nie usuwaj zdjęć z opisu";
			this.chkDoNotRemovetImagesFromDescription.CheckStateChanged += new System.EventHandler(this.chkDoNotRemovetImagesFromDescription_CheckedChanged);
			// 
			// chkDoNotGetImagesFromDescription
			// 
			this.chkDoNotGetImagesFromDescription.Location = new System.Drawing.Point(284, 243);
			this.chkDoNotGetImagesFromDescription.Name = "chkDoNotGetImagesFromDescription";
			this.chkDoNotGetImagesFromDescription.Size = new System.Drawing.Size(196, 18);
			this.chkDoNotGetImagesFromDescription.TabIndex = 37;
			this.chkDoNotGetImagesFromDescription.Text = "Nie pobieraj zdjęć z opisu";
			this.chkDoNotGetImagesFromDescription.CheckStateChanged += new System.EventHandler(this.chkDoNotGetImagesFromDescription_CheckedChanged);
			// 
			// chkUsunZbedneZdjeciaFTP
			// 
			this.chkUsunZbedneZdjeciaFTP.Location = new System.Drawing.Point(284, 213);
			this.chkUsunZbedneZdjeciaFTP.Name = "chkUsunZbedneZdjeciaFTP";
			this.chkUsunZbedneZdjeciaFTP.Size = new System.Drawing.Size(312, 18);
			this.chkUsunZbedneZdjeciaFTP.TabIndex = 36;
			this.chkUsunZbedneZdjeciaFTP.Tag = "obrazki";
			this.chkUsunZbedneZdjeciaFTP.Text = "Usuwaj zbędne zdjęcia z serwera FTP";
			// 
			// chkWyslijTylkoJednoZdjecieAtrybuty
			// 
			this.chkWyslijTylkoJednoZdjecieAtrybuty.Location = new System.Drawing.Point(284, 183);
			this.chkWyslijTylkoJednoZdjecieAtrybuty.Name = "chkWyslijTylkoJednoZdjecieAtrybuty";
			this.chkWyslijTylkoJednoZdjecieAtrybuty.Size = new System.Drawing.Size(291, 18);
			this.chkWyslijTylkoJednoZdjecieAtrybuty.TabIndex = 39;
			this.chkWyslijTylkoJednoZdjecieAtrybuty.Tag = "obrazki";
			this.chkWyslijTylkoJednoZdjecieAtrybuty.Text = "Wyślij tylko jedno zdjęcie dla atrybutów";
			this.chkWyslijTylkoJednoZdjecieAtrybuty.CheckStateChanged += new System.EventHandler(this.chkWyslijTylkoJednoZdjecieAtrybuty_CheckStateChanged);
			// 
			// tPsubiekt
			// 
			this.tPsubiekt.Controls.Add(this.chkRemoveAllPhotos);
			this.tPsubiekt.Controls.Add(this.lbRozmiar);
			this.tPsubiekt.Controls.Add(this.txtRozmiar);
			this.tPsubiekt.Controls.Add(this.label1);
			this.tPsubiekt.Controls.Add(this.txtSciezka);
			this.tPsubiekt.Controls.Add(this.chkSubAktualizacja);
			this.tPsubiekt.Location = new System.Drawing.Point(4, 22);
			this.tPsubiekt.Name = "tPsubiekt";
			this.tPsubiekt.Padding = new System.Windows.Forms.Padding(3);
			this.tPsubiekt.Size = new System.Drawing.Size(711, 679);
			this.tPsubiekt.TabIndex = 1;
			this.tPsubiekt.Text = "Subiekt GT";
			this.tPsubiekt.UseVisualStyleBackColor = true;
			// 
			// lbRozmiar
			// 
			this.lbRozmiar.Location = new System.Drawing.Point(27, 72);
			this.lbRozmiar.Name = "lbRozmiar";
			this.lbRozmiar.Size = new System.Drawing.Size(76, 18);
			this.lbRozmiar.TabIndex = 4;
			this.lbRozmiar.Text = "Rozmiar:";
			// 
			// txtRozmiar
			// 
			this.txtRozmiar.AccessibleDescription = "";
			this.txtRozmiar.Location = new System.Drawing.Point(134, 69);
			this.txtRozmiar.Name = "txtRozmiar";
			this.txtRozmiar.Size = new System.Drawing.Size(220, 20);
			this.txtRozmiar.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(27, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "Ścieżka:";
			// 
			// txtSciezka
			// 
			this.txtSciezka.AccessibleDescription = "";
			this.txtSciezka.Location = new System.Drawing.Point(134, 45);
			this.txtSciezka.Name = "txtSciezka";
			this.txtSciezka.Size = new System.Drawing.Size(220, 20);
			this.txtSciezka.TabIndex = 1;
			// 
			// chkSubAktualizacja
			// 
			this.chkSubAktualizacja.Location = new System.Drawing.Point(134, 22);
			this.chkSubAktualizacja.Name = "chkSubAktualizacja";
			this.chkSubAktualizacja.Size = new System.Drawing.Size(110, 18);
			this.chkSubAktualizacja.TabIndex = 0;
			this.chkSubAktualizacja.Text = "Aktualizuj zdjęcia";
			// 
			// tPInne
			// 
			this.tPInne.Controls.Add(this.label7);
			this.tPInne.Controls.Add(this.cbInne);
			this.tPInne.Controls.Add(this.butSciezkaInne);
			this.tPInne.Controls.Add(this.txtSciezkaInne);
			this.tPInne.Controls.Add(this.label6);
			this.tPInne.Controls.Add(this.chkInne);
			this.tPInne.Location = new System.Drawing.Point(4, 22);
			this.tPInne.Name = "tPInne";
			this.tPInne.Padding = new System.Windows.Forms.Padding(3);
			this.tPInne.Size = new System.Drawing.Size(711, 679);
			this.tPInne.TabIndex = 2;
			this.tPInne.Text = "Inne";
			this.tPInne.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(18, 91);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(136, 18);
			this.label7.TabIndex = 34;
			this.label7.Text = "Pole z nazwą pliku:";
			// 
			// cbInne
			// 
			this.cbInne.Location = new System.Drawing.Point(152, 88);
			this.cbInne.Name = "cbInne";
			this.cbInne.Size = new System.Drawing.Size(178, 20);
			this.cbInne.TabIndex = 33;
			// 
			// butSciezkaInne
			// 
			this.butSciezkaInne.Location = new System.Drawing.Point(336, 60);
			this.butSciezkaInne.Name = "butSciezkaInne";
			this.butSciezkaInne.Size = new System.Drawing.Size(53, 23);
			this.butSciezkaInne.TabIndex = 32;
			this.butSciezkaInne.Text = "...";
			this.butSciezkaInne.Click += new System.EventHandler(this.butSciezkaInne_Click);
			// 
			// txtSciezkaInne
			// 
			this.txtSciezkaInne.Location = new System.Drawing.Point(152, 62);
			this.txtSciezkaInne.Name = "txtSciezkaInne";
			this.txtSciezkaInne.Size = new System.Drawing.Size(178, 20);
			this.txtSciezkaInne.TabIndex = 31;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(18, 65);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 18);
			this.label6.TabIndex = 30;
			this.label6.Text = "Ścieżka:";
			// 
			// chkInne
			// 
			this.chkInne.AccessibleDescription = "";
			this.chkInne.AccessibleName = "";
			this.chkInne.Location = new System.Drawing.Point(96, 30);
			this.chkInne.Name = "chkInne";
			this.chkInne.Size = new System.Drawing.Size(238, 18);
			this.chkInne.TabIndex = 9;
			this.chkInne.Text = "Pobieraj zdjęcia z innej lokalizacji";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.tabControl1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.butZapisz, 0, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 10);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(725, 746);
			this.tableLayoutPanel1.TabIndex = 6;
			// 
			// butZapisz
			// 
			this.butZapisz.Dock = System.Windows.Forms.DockStyle.Right;
			this.butZapisz.Image = ((System.Drawing.Image)(resources.GetObject("butZapisz.Image")));
			this.butZapisz.Location = new System.Drawing.Point(619, 714);
			this.butZapisz.Name = "butZapisz";
			this.butZapisz.Size = new System.Drawing.Size(103, 29);
			this.butZapisz.TabIndex = 4;
			this.butZapisz.Text = "Zapisz";
			this.butZapisz.ThemeName = "Windows11";
			this.butZapisz.Click += new System.EventHandler(this.butZapisz_Click);
			// 
			// oFDLogo
			// 
			this.oFDLogo.FileName = "logo";
			this.oFDLogo.Filter = "Obrazy|*.png;*.jpg;*.jpeg;*.gif;*.bmp|Wszystkie pliki|*.*";
			this.oFDLogo.Title = "Wybierz logo";
			// 
			// chkRemoveAllPhotos
			// 
			this.chkRemoveAllPhotos.Location = new System.Drawing.Point(134, 95);
			this.chkRemoveAllPhotos.Name = "chkRemoveAllPhotos";
			this.chkRemoveAllPhotos.Size = new System.Drawing.Size(131, 18);
			this.chkRemoveAllPhotos.TabIndex = 5;
			this.chkRemoveAllPhotos.Text = "Usuń wszystkie zdjęcia";
			// 
			// sklep_img
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(745, 766);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.Name = "sklep_img";
			this.Padding = new System.Windows.Forms.Padding(10);
			this.ShowInTaskbar = false;
			this.Text = "Ustawienia zdjęć";
			this.ThemeName = "Windows11";
			this.Load += new System.EventHandler(this.sklep_img_Load);
			this.tabControl1.ResumeLayout(false);
			this.tPsklep.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.tlp2Sklep.ResumeLayout(false);
			this.tlp2Sklep.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkAktualizuj)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDelete)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkProstokat)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkMinVM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkZbiezImgAtrybuty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWybraneZdjecia)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogoRozmiar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nUDprzezroczystosc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkPrzezroczystosc)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.butUstaw)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtLogo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label10)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox4)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbImgMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRozmiarMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbImgAvb)).EndInit();
			this.gbImgAvb.ResumeLayout(false);
			this.gbImgAvb.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbImgAvg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRozmiarAvg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbMax)).EndInit();
			this.gbMax.ResumeLayout(false);
			this.gbMax.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbImgMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRozmiarMax)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDoNotRemovetImagesFromDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDoNotGetImagesFromDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUsunZbedneZdjeciaFTP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkWyslijTylkoJednoZdjecieAtrybuty)).EndInit();
			this.tPsubiekt.ResumeLayout(false);
			this.tPsubiekt.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lbRozmiar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtRozmiar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSciezka)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSubAktualizacja)).EndInit();
			this.tPInne.ResumeLayout(false);
			this.tPInne.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbInne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.butSciezkaInne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtSciezkaInne)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.label6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkInne)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.butZapisz)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkRemoveAllPhotos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tPsklep;
		private Telerik.WinControls.UI.RadGroupBox groupBox4;
		private Telerik.WinControls.UI.RadGroupBox gbImgAvb;
		private Telerik.WinControls.UI.RadGroupBox gbMax;
		private Telerik.WinControls.UI.RadCheckBox chkDelete;
		private System.Windows.Forms.TabPage tPsubiekt;
		private Telerik.WinControls.UI.RadCheckBox chkAktualizuj;
		private Telerik.WinControls.UI.RadCheckBox chkSubAktualizacja;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Telerik.WinControls.UI.RadButton butZapisz;
		private Telerik.WinControls.UI.RadLabel label1;
		private Telerik.WinControls.UI.RadTextBox txtSciezka;
		private Telerik.WinControls.UI.RadLabel label10;
		private Telerik.WinControls.UI.RadTextBox txtImage;
		private Telerik.WinControls.UI.RadTextBox txtLogo;
		private Telerik.WinControls.UI.RadLabel label2;
		private Telerik.WinControls.UI.RadButton butUstaw;
		private System.Windows.Forms.OpenFileDialog oFDLogo;
		private System.Windows.Forms.NumericUpDown nUDprzezroczystosc;
		private Telerik.WinControls.UI.RadCheckBox chkPrzezroczystosc;
		private Telerik.WinControls.UI.RadLabel label5;
		private Telerik.WinControls.UI.RadTextBox txtRozmiarMin;
		private Telerik.WinControls.UI.RadLabel label4;
		private Telerik.WinControls.UI.RadTextBox txtRozmiarAvg;
		private Telerik.WinControls.UI.RadLabel label3;
		private Telerik.WinControls.UI.RadTextBox txtRozmiarMax;
		private Telerik.WinControls.UI.RadCheckBox chkProstokat;
		private System.Windows.Forms.TabPage tPInne;
		private Telerik.WinControls.UI.RadCheckBox chkInne;
		private Telerik.WinControls.UI.RadButton butSciezkaInne;
		private Telerik.WinControls.UI.RadTextBox txtSciezkaInne;
		private Telerik.WinControls.UI.RadLabel label6;
		private System.Windows.Forms.FolderBrowserDialog fBDsciezka;
		private Telerik.WinControls.UI.RadLabel label7;
		private Telerik.WinControls.UI.RadDropDownList cbInne;
		private Telerik.WinControls.UI.RadCheckBox chkMinVM;
		private Telerik.WinControls.UI.RadCheckBox chkWybraneZdjecia;
		private Telerik.WinControls.UI.RadLabel label8;
		private Telerik.WinControls.UI.RadTextBox txtLogoRozmiar;
		private Telerik.WinControls.UI.RadCheckBox chkZbiezImgAtrybuty;
		private Telerik.WinControls.UI.RadLabel lbRozmiar;
		private Telerik.WinControls.UI.RadTextBox txtRozmiar;
		private Telerik.WinControls.UI.RadPanel panel1;
		private Telerik.WinControls.UI.RadCheckBox chkUsunZbedneZdjeciaFTP;
		private Telerik.WinControls.UI.RadCheckBox chkDoNotGetImagesFromDescription;
		private Telerik.WinControls.UI.RadCheckBox chkDoNotRemovetImagesFromDescription;
		private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
		private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
		private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
		private System.Windows.Forms.TableLayoutPanel tlp2Sklep;
		private Telerik.WinControls.UI.RadDropDownList cbImgMax;
		private Telerik.WinControls.UI.RadDropDownList cbImgAvg;
		private Telerik.WinControls.UI.RadDropDownList cbImgMin;
		private Telerik.WinControls.UI.RadLabel radLabel1;
		private Telerik.WinControls.UI.RadLabel radLabel2;
		private Telerik.WinControls.UI.RadLabel radLabel3;
		private Telerik.WinControls.UI.RadCheckBox chkWyslijTylkoJednoZdjecieAtrybuty;
		private Telerik.WinControls.UI.RadCheckBox chkRemoveAllPhotos;
	}
}
