namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// za pomocą edytora kodu.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_aukcje_nowe));
            Telerik.WinControls.UI.GridViewCommandColumn gridViewCommandColumn1 = new Telerik.WinControls.UI.GridViewCommandColumn();
            Telerik.WinControls.UI.GridViewCommandColumn gridViewCommandColumn2 = new Telerik.WinControls.UI.GridViewCommandColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn3 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn3 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn4 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn5 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn6 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn7 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn8 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn9 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn10 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn11 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn4 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn5 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn19 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn20 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn5 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn6 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn6 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn7 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn8 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn8 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn9 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCommandColumn gridViewCommandColumn3 = new Telerik.WinControls.UI.GridViewCommandColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn10 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn11 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn12 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn13 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn9 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn14 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn15 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn16 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn12 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn13 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn17 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn14 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn15 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn16 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn17 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn18 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn19 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn20 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn18 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn21 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn22 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn23 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn24 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn25 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn10 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn11 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn3 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn26 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn27 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            panel1 = new System.Windows.Forms.Panel();
            butClearFilter = new Telerik.WinControls.UI.RadButton();
            chkAktualizujKolumne = new System.Windows.Forms.CheckBox();
            bWexport = new System.ComponentModel.BackgroundWorker();
            bWload = new System.ComponentModel.BackgroundWorker();
            panel = new System.Windows.Forms.Panel();
            tLPpro = new System.Windows.Forms.TableLayoutPanel();
            butExport = new System.Windows.Forms.Button();
            butPrzerwij = new System.Windows.Forms.Button();
            dGProdukty = new Telerik.WinControls.UI.RadGridView();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            odznaczDoEkspotruToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zaznaczDoEksportuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aktualizacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ilośćPrzedmiotówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            calaOfertaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            przyrostowaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            przyrostowaBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            stanyBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            cenyBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            sprawdźAukcjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            wznówAukcjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            porownajCenyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            produktyzacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            edytujOpisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            pobierzPolaDodatkoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            zwinWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rozwinWszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            filtrKategoriiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            bwZaznacz = new System.ComponentModel.BackgroundWorker();
            windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            bwChanges = new System.ComponentModel.BackgroundWorker();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)butClearFilter).BeginInit();
            panel.SuspendLayout();
            tLPpro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dGProdukty).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dGProdukty.MasterTemplate).BeginInit();
            contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)radWaitingBar1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // panel1
            // 
            tLPpro.SetColumnSpan(panel1, 2);
            panel1.Controls.Add(butClearFilter);
            panel1.Controls.Add(chkAktualizujKolumne);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(3, 3);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(1820, 34);
            panel1.TabIndex = 3;
            // 
            // butClearFilter
            // 
            butClearFilter.Location = new System.Drawing.Point(782, 5);
            butClearFilter.Name = "butClearFilter";
            butClearFilter.Size = new System.Drawing.Size(393, 24);
            butClearFilter.TabIndex = 7;
            butClearFilter.Text = "Wyczyść wszystkie filtry";
            butClearFilter.ThemeName = "Windows8";
            butClearFilter.Click += butClearFilter_Click;
            // 
            // chkAktualizujKolumne
            // 
            chkAktualizujKolumne.AutoSize = true;
            chkAktualizujKolumne.Location = new System.Drawing.Point(8, 8);
            chkAktualizujKolumne.Margin = new System.Windows.Forms.Padding(2);
            chkAktualizujKolumne.Name = "chkAktualizujKolumne";
            chkAktualizujKolumne.Size = new System.Drawing.Size(491, 23);
            chkAktualizujKolumne.TabIndex = 6;
            chkAktualizujKolumne.Text = "aktualizuj wszystkie widoczne rekordy przy zmianie wartości dla jednej aukcji";
            chkAktualizujKolumne.UseVisualStyleBackColor = true;
            // 
            // bWexport
            // 
            bWexport.WorkerReportsProgress = true;
            bWexport.WorkerSupportsCancellation = true;
            bWexport.DoWork += bWexport_DoWork;
            bWexport.ProgressChanged += bWexport_ProgressChanged;
            bWexport.RunWorkerCompleted += bWexport_RunWorkerCompleted;
            // 
            // bWload
            // 
            bWload.WorkerReportsProgress = true;
            bWload.WorkerSupportsCancellation = true;
            bWload.DoWork += bWload_DoWork;
            bWload.ProgressChanged += bWload_ProgressChanged;
            bWload.RunWorkerCompleted += bWload_RunWorkerCompleted;
            // 
            // panel
            // 
            panel.Controls.Add(tLPpro);
            panel.Dock = System.Windows.Forms.DockStyle.Fill;
            panel.Location = new System.Drawing.Point(0, 0);
            panel.Name = "panel";
            panel.Size = new System.Drawing.Size(1826, 730);
            panel.TabIndex = 3;
            // 
            // tLPpro
            // 
            tLPpro.ColumnCount = 2;
            tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tLPpro.Controls.Add(butExport, 0, 2);
            tLPpro.Controls.Add(butPrzerwij, 1, 2);
            tLPpro.Controls.Add(panel1, 0, 0);
            tLPpro.Controls.Add(dGProdukty, 0, 1);
            tLPpro.Dock = System.Windows.Forms.DockStyle.Fill;
            tLPpro.Location = new System.Drawing.Point(0, 0);
            tLPpro.Name = "tLPpro";
            tLPpro.RowCount = 3;
            tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            tLPpro.Size = new System.Drawing.Size(1826, 730);
            tLPpro.TabIndex = 0;
            // 
            // butExport
            // 
            butExport.Enabled = false;
            butExport.Image = (System.Drawing.Image)resources.GetObject("butExport.Image");
            butExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            butExport.Location = new System.Drawing.Point(3, 687);
            butExport.Name = "butExport";
            butExport.Size = new System.Drawing.Size(135, 39);
            butExport.TabIndex = 1;
            butExport.Text = "Eksport";
            butExport.UseVisualStyleBackColor = true;
            butExport.Click += butExport_Click;
            // 
            // butPrzerwij
            // 
            butPrzerwij.Enabled = false;
            butPrzerwij.Image = (System.Drawing.Image)resources.GetObject("butPrzerwij.Image");
            butPrzerwij.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            butPrzerwij.Location = new System.Drawing.Point(916, 687);
            butPrzerwij.Name = "butPrzerwij";
            butPrzerwij.Size = new System.Drawing.Size(135, 39);
            butPrzerwij.TabIndex = 0;
            butPrzerwij.Text = "Przerwij";
            butPrzerwij.UseVisualStyleBackColor = true;
            butPrzerwij.Click += butPrzerwij_Click;
            // 
            // dGProdukty
            // 
            tLPpro.SetColumnSpan(dGProdukty, 2);
            dGProdukty.ContextMenuStrip = contextMenuStrip1;
            dGProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            dGProdukty.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            dGProdukty.Location = new System.Drawing.Point(8, 48);
            dGProdukty.Margin = new System.Windows.Forms.Padding(8);
            // 
            // dGProdukty
            // 
            dGProdukty.MasterTemplate.AllowAddNewRow = false;
            dGProdukty.MasterTemplate.AllowCellContextMenu = false;
            dGProdukty.MasterTemplate.AllowColumnChooser = false;
            dGProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
            dGProdukty.MasterTemplate.AllowColumnReorder = false;
            dGProdukty.MasterTemplate.AllowDeleteRow = false;
            dGProdukty.MasterTemplate.AllowDragToGroup = false;
            dGProdukty.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewCommandColumn1.FieldName = "AdditionalField";
            gridViewCommandColumn1.HeaderText = "Pola dodatkowe";
            gridViewCommandColumn1.IsPinned = true;
            gridViewCommandColumn1.Name = "AdditionalField";
            gridViewCommandColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewCommandColumn1.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            gridViewCommandColumn1.Width = 100;
            gridViewCommandColumn2.FieldName = "Kategoria";
            gridViewCommandColumn2.HeaderText = "Zmień kategorię";
            gridViewCommandColumn2.IsPinned = true;
            gridViewCommandColumn2.Name = "Kategoria";
            gridViewCommandColumn2.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewCommandColumn2.Width = 100;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "ap_Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.IsPinned = true;
            gridViewTextBoxColumn1.MinWidth = 0;
            gridViewTextBoxColumn1.Name = "ap_Id";
            gridViewTextBoxColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 90;
            gridViewTextBoxColumn2.DataType = typeof(int);
            gridViewTextBoxColumn2.FieldName = "ap_Subiekt";
            gridViewTextBoxColumn2.HeaderText = "Produkt";
            gridViewTextBoxColumn2.MinWidth = 0;
            gridViewTextBoxColumn2.Name = "ap_Subiekt";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 80;
            gridViewTextBoxColumn3.DataType = typeof(int);
            gridViewTextBoxColumn3.Expression = "";
            gridViewTextBoxColumn3.FieldName = "ap_Wirtualny";
            gridViewTextBoxColumn3.HeaderText = "Wirtualne";
            gridViewTextBoxColumn3.IsPinned = true;
            gridViewTextBoxColumn3.MinWidth = 0;
            gridViewTextBoxColumn3.Name = "ap_Wirtualny";
            gridViewTextBoxColumn3.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 80;
            gridViewTextBoxColumn5.FieldName = "Nazwa";
            gridViewTextBoxColumn5.HeaderText = "Nazwa";
            gridViewTextBoxColumn5.IsPinned = true;
            gridViewTextBoxColumn5.MinWidth = 0;
            gridViewTextBoxColumn5.Name = "Nazwa";
            gridViewTextBoxColumn5.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 250;
            gridViewTextBoxColumn6.FieldName = "EAN";
            gridViewTextBoxColumn6.HeaderText = "EAN";
            gridViewTextBoxColumn6.MinWidth = 0;
            gridViewTextBoxColumn6.Name = "EAN";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 80;
            gridViewTextBoxColumn7.FieldName = "Symbol";
            gridViewTextBoxColumn7.HeaderText = "Symbol";
            gridViewTextBoxColumn7.IsPinned = true;
            gridViewTextBoxColumn7.MinWidth = 0;
            gridViewTextBoxColumn7.Name = "Symbol";
            gridViewTextBoxColumn7.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 125;
            gridViewTextBoxColumn8.DataType = typeof(long);
            gridViewTextBoxColumn8.FieldName = "au_Aukcja";
            gridViewTextBoxColumn8.HeaderText = "Aukcja";
            gridViewTextBoxColumn8.IsPinned = true;
            gridViewTextBoxColumn8.MinWidth = 0;
            gridViewTextBoxColumn8.Name = "au_Aukcja";
            gridViewTextBoxColumn8.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 125;
            gridViewCheckBoxColumn1.FieldName = "ap_Wystaw";
            gridViewCheckBoxColumn1.HeaderText = "Wystaw";
            gridViewCheckBoxColumn1.MinWidth = 0;
            gridViewCheckBoxColumn1.Name = "ap_Wystaw";
            gridViewCheckBoxColumn1.Width = 125;
            gridViewCheckBoxColumn2.FieldName = "ap_Resume";
            gridViewCheckBoxColumn2.HeaderText = "Wznów";
            gridViewCheckBoxColumn2.Name = "ap_Resume";
            gridViewCheckBoxColumn3.FieldName = "ap_WystawKupTeraz";
            gridViewCheckBoxColumn3.HeaderText = "Kup Teraz";
            gridViewCheckBoxColumn3.IsVisible = false;
            gridViewCheckBoxColumn3.MinWidth = 0;
            gridViewCheckBoxColumn3.Name = "ap_WystawKupTeraz";
            gridViewCheckBoxColumn3.ReadOnly = true;
            gridViewCheckBoxColumn3.VisibleInColumnChooser = false;
            gridViewDateTimeColumn1.FieldName = " DataWystawienia";
            gridViewDateTimeColumn1.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDateTimeColumn1.FormatString = "{0:yyyy-MM-dd HH:mm:ss}";
            gridViewDateTimeColumn1.HeaderText = "Data wystawienia";
            gridViewDateTimeColumn1.MinWidth = 0;
            gridViewDateTimeColumn1.Name = " DataWystawienia";
            gridViewDateTimeColumn1.Width = 125;
            gridViewComboBoxColumn1.DataType = typeof(int);
            gridViewComboBoxColumn1.FieldName = "ap_CzasTrwania";
            gridViewComboBoxColumn1.HeaderText = "Cza trwania";
            gridViewComboBoxColumn1.MinWidth = 0;
            gridViewComboBoxColumn1.Name = "ap_CzasTrwania";
            gridViewComboBoxColumn1.Width = 125;
            gridViewComboBoxColumn2.FieldName = "ap_WysylkaWCiagu";
            gridViewComboBoxColumn2.HeaderText = "Wysyłka w ciągu";
            gridViewComboBoxColumn2.MinWidth = 0;
            gridViewComboBoxColumn2.Name = "ap_WysylkaWCiagu";
            gridViewComboBoxColumn2.Width = 125;
            gridViewDecimalColumn1.FieldName = "ap_Time";
            gridViewDecimalColumn1.HeaderText = "Godzina wysyłki";
            gridViewDecimalColumn1.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            gridViewDecimalColumn1.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            gridViewDecimalColumn1.Name = "ap_Time";
            gridViewDecimalColumn1.Width = 100;
            gridViewComboBoxColumn3.FieldName = "ap_WysylkaWCiagu2";
            gridViewComboBoxColumn3.HeaderText = "Wysyłka w ciagu (po godzinie wysyłki)";
            gridViewComboBoxColumn3.Name = "ap_WysylkaWCiagu2";
            gridViewComboBoxColumn3.Width = 215;
            gridViewComboBoxColumn4.FieldName = "au_WysylkaWCiagu";
            gridViewComboBoxColumn4.HeaderText = "Ostatnia wysyłka w ciągu";
            gridViewComboBoxColumn4.Name = "au_WysylkaWCiagu";
            gridViewComboBoxColumn4.ReadOnly = true;
            gridViewComboBoxColumn5.FieldName = "ap_WarunkiReklamacji";
            gridViewComboBoxColumn5.HeaderText = "Warunki reklamacji";
            gridViewComboBoxColumn5.MinWidth = 0;
            gridViewComboBoxColumn5.Name = "ap_WarunkiReklamacji";
            gridViewComboBoxColumn5.Width = 125;
            gridViewComboBoxColumn6.FieldName = "ap_Cennik";
            gridViewComboBoxColumn6.HeaderText = "Cennik";
            gridViewComboBoxColumn6.MinWidth = 0;
            gridViewComboBoxColumn6.Name = "ap_Cennik";
            gridViewComboBoxColumn6.Width = 125;
            gridViewComboBoxColumn7.FieldName = "ap_Szablon";
            gridViewComboBoxColumn7.HeaderText = "Szablon";
            gridViewComboBoxColumn7.MinWidth = 0;
            gridViewComboBoxColumn7.Name = "ap_Szablon";
            gridViewComboBoxColumn7.Width = 125;
            gridViewComboBoxColumn8.FieldName = "ap_WarunkiZwrotow";
            gridViewComboBoxColumn8.HeaderText = "Warunki zwrotów";
            gridViewComboBoxColumn8.Name = "ap_WarunkiZwrotow";
            gridViewComboBoxColumn8.Width = 125;
            gridViewComboBoxColumn9.FieldName = "ap_Gwarancja";
            gridViewComboBoxColumn9.HeaderText = "Gwarancja";
            gridViewComboBoxColumn9.MinWidth = 0;
            gridViewComboBoxColumn9.Name = "ap_Gwarancja";
            gridViewComboBoxColumn9.Width = 125;
            gridViewComboBoxColumn10.FieldName = "ap_LvlKupTeraz";
            gridViewComboBoxColumn10.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewComboBoxColumn10.FormatString = "{0:N2}";
            gridViewComboBoxColumn10.HeaderText = "Kup teraz (Cennik dla produktu)";
            gridViewComboBoxColumn10.Name = "ap_LvlKupTeraz";
            gridViewComboBoxColumn11.FieldName = "ap_LvlPoziomCenowy";
            gridViewComboBoxColumn11.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewComboBoxColumn11.FormatString = "{0:N2}";
            gridViewComboBoxColumn11.HeaderText = "Poziom cenowy (Cennik dla produktu)";
            gridViewComboBoxColumn11.IsVisible = false;
            gridViewComboBoxColumn11.Name = "ap_LvlPoziomCenowy";
            gridViewDecimalColumn2.FieldName = "ap_KupTeraz";
            gridViewDecimalColumn2.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDecimalColumn2.FormatString = "{0:N2}";
            gridViewDecimalColumn2.HeaderText = "Cena brutto";
            gridViewDecimalColumn2.Name = "ap_KupTeraz";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 90;
            gridViewDecimalColumn3.DataType = typeof(long);
            gridViewDecimalColumn3.DecimalPlaces = 0;
            gridViewDecimalColumn3.FieldName = "ap_BestOfferID";
            gridViewDecimalColumn3.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDecimalColumn3.HeaderText = "Najlepsza oferta";
            gridViewDecimalColumn3.Name = "ap_BestOfferID";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewCheckBoxColumn4.FieldName = "ap_VirtualStock";
            gridViewCheckBoxColumn4.HeaderText = "Uwzględnij stany wirtualne";
            gridViewCheckBoxColumn4.Name = "ap_VirtualStock";
            gridViewCheckBoxColumn5.FieldName = "ap_OnlyVirtualStock";
            gridViewCheckBoxColumn5.HeaderText = "Tylko stany wirtualne";
            gridViewCheckBoxColumn5.Name = "ap_OnlyVirtualStock";
            gridViewCheckBoxColumn5.Width = 125;
            gridViewDecimalColumn19.FieldName = "StanProgram";
            gridViewDecimalColumn19.HeaderText = "Stan w magazynie";
            gridViewDecimalColumn19.MinWidth = 0;
            gridViewDecimalColumn19.Name = "StanProgram";
            gridViewDecimalColumn19.ReadOnly = true;
            gridViewDecimalColumn19.Width = 125;
            gridViewDecimalColumn20.FieldName = "StanWirtualny";
            gridViewDecimalColumn20.HeaderText = "Stan w magazynie wirtualnym";
            gridViewDecimalColumn20.Name = "StanWirtualny";
            gridViewDecimalColumn20.ReadOnly = true;
            gridViewDecimalColumn20.Width = 125;
            gridViewDecimalColumn4.DataType = typeof(int);
            gridViewDecimalColumn4.FieldName = "ap_IloscProcent";
            gridViewDecimalColumn4.HeaderText = "Eksport procentowy stanów [%";
            gridViewDecimalColumn4.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            gridViewDecimalColumn4.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            gridViewDecimalColumn4.MinWidth = 0;
            gridViewDecimalColumn4.Name = "ap_IloscProcent";
            gridViewDecimalColumn4.Width = 125;
            gridViewDecimalColumn5.DataType = typeof(int);
            gridViewDecimalColumn5.FieldName = "ap_Ilosc";
            gridViewDecimalColumn5.HeaderText = "Ilość wystawiana";
            gridViewDecimalColumn5.Name = "ap_Ilosc";
            gridViewDecimalColumn5.Width = 90;
            gridViewDecimalColumn6.FieldName = "au_IloscSprzedanych";
            gridViewDecimalColumn6.HeaderText = "Ilość sprzedanych";
            gridViewDecimalColumn6.Name = "au_IloscSprzedanych";
            gridViewDecimalColumn6.ReadOnly = true;
            gridViewDateTimeColumn2.FieldName = "au_AktData";
            gridViewDateTimeColumn2.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDateTimeColumn2.FormatString = "{0:yyyy-MM-dd HH:mm:ss}";
            gridViewDateTimeColumn2.HeaderText = "Data aktualizacji";
            gridViewDateTimeColumn2.MinWidth = 0;
            gridViewDateTimeColumn2.Name = "au_AktData";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 125;
            gridViewTextBoxColumn10.DataType = typeof(decimal);
            gridViewTextBoxColumn10.FieldName = "au_AktIlosc";
            gridViewTextBoxColumn10.HeaderText = "Ilość aktualizacji";
            gridViewTextBoxColumn10.MinWidth = 0;
            gridViewTextBoxColumn10.Name = "au_AktIlosc";
            gridViewTextBoxColumn10.ReadOnly = true;
            gridViewTextBoxColumn10.Width = 125;
            gridViewTextBoxColumn11.DataType = typeof(decimal);
            gridViewTextBoxColumn11.FieldName = "au_AktCena";
            gridViewTextBoxColumn11.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewTextBoxColumn11.FormatString = "{0:N2}";
            gridViewTextBoxColumn11.HeaderText = "Cena aktualizacji";
            gridViewTextBoxColumn11.MinWidth = 0;
            gridViewTextBoxColumn11.Name = "au_AktCena";
            gridViewTextBoxColumn11.ReadOnly = true;
            gridViewTextBoxColumn11.Width = 95;
            gridViewCheckBoxColumn6.FieldName = "ap_Compare";
            gridViewCheckBoxColumn6.HeaderText = "Porównywanie cen";
            gridViewCheckBoxColumn6.Name = "ap_Compare";
            gridViewCheckBoxColumn7.FieldName = "ap_MyPriceisBest";
            gridViewCheckBoxColumn7.HeaderText = "Moja oferta najlepsza";
            gridViewCheckBoxColumn7.Name = "ap_MyPriceisBest";
            gridViewCheckBoxColumn7.ReadOnly = true;
            gridViewCheckBoxColumn7.ThreeState = true;
            gridViewCheckBoxColumn7.Width = 150;
            gridViewCheckBoxColumn8.Expression = "";
            gridViewCheckBoxColumn8.FieldName = "ap_IsAllegroPrices";
            gridViewCheckBoxColumn8.HeaderText = "Allegro ceny";
            gridViewCheckBoxColumn8.Name = "ap_IsAllegroPrices";
            gridViewCheckBoxColumn8.ReadOnly = true;
            gridViewCheckBoxColumn8.Width = 75;
            gridViewDecimalColumn8.FieldName = "PurchasePrice";
            gridViewDecimalColumn8.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDecimalColumn8.FormatString = "{0:N2}";
            gridViewDecimalColumn8.HeaderText = "Cena zakupu brutto";
            gridViewDecimalColumn8.Name = "PurchasePrice";
            gridViewDecimalColumn8.ReadOnly = true;
            gridViewDecimalColumn8.Width = 125;
            gridViewDecimalColumn9.FieldName = "ap_MinMargin";
            gridViewDecimalColumn9.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDecimalColumn9.FormatString = "{0:N2}";
            gridViewDecimalColumn9.HeaderText = "Minimalna marża";
            gridViewDecimalColumn9.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            gridViewDecimalColumn9.Name = "ap_MinMargin";
            gridViewDecimalColumn9.Width = 125;
            gridViewCommandColumn3.FieldName = "CalculatePrice";
            gridViewCommandColumn3.HeaderText = "Kalkulator opłat";
            gridViewCommandColumn3.Name = "CalculatePrice";
            gridViewDecimalColumn10.FieldName = "ap_CenaMin";
            gridViewDecimalColumn10.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDecimalColumn10.FormatString = "{0:N2}";
            gridViewDecimalColumn10.HeaderText = "Cena minimalna";
            gridViewDecimalColumn10.Name = "ap_CenaMin";
            gridViewDecimalColumn11.FieldName = "ap_CenaMax";
            gridViewDecimalColumn11.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDecimalColumn11.FormatString = "{0:N2}";
            gridViewDecimalColumn11.HeaderText = "Cena maksymalna";
            gridViewDecimalColumn11.Name = "ap_CenaMax";
            gridViewDecimalColumn12.FieldName = "ap_CommissionFee";
            gridViewDecimalColumn12.HeaderText = "Prowizja allegro";
            gridViewDecimalColumn12.Name = "ap_CommissionFee";
            gridViewDecimalColumn12.ReadOnly = true;
            gridViewDecimalColumn12.Width = 125;
            gridViewDecimalColumn13.FieldName = "CommissionPercent";
            gridViewDecimalColumn13.HeaderText = "Prowizja allegro [%]";
            gridViewDecimalColumn13.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            gridViewDecimalColumn13.Name = "CommissionPercent";
            gridViewDecimalColumn13.ReadOnly = true;
            gridViewCheckBoxColumn9.FieldName = "ap_ComparedPromotedItems";
            gridViewCheckBoxColumn9.HeaderText = "Uwzględnij promowane";
            gridViewCheckBoxColumn9.Name = "ap_ComparedPromotedItems";
            gridViewDecimalColumn14.FieldName = "ap_CompareDelivery";
            gridViewDecimalColumn14.HeaderText = "Uśredniona dostawa";
            gridViewDecimalColumn14.Name = "ap_CompareDelivery";
            gridViewDecimalColumn14.ReadOnly = true;
            gridViewDecimalColumn14.Width = 100;
            gridViewDecimalColumn15.FieldName = "ap_BestOffer";
            gridViewDecimalColumn15.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDecimalColumn15.FormatString = "{0:N2}";
            gridViewDecimalColumn15.HeaderText = "Najlepsza cena";
            gridViewDecimalColumn15.Name = "ap_BestOffer";
            gridViewDecimalColumn15.ReadOnly = true;
            gridViewDecimalColumn16.FieldName = "ap_MaxOffer";
            gridViewDecimalColumn16.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDecimalColumn16.FormatString = "{0:N2}";
            gridViewDecimalColumn16.HeaderText = "Najgorsza cena";
            gridViewDecimalColumn16.Name = "ap_MaxOffer";
            gridViewDecimalColumn16.ReadOnly = true;
            gridViewTextBoxColumn12.FieldName = "Producent";
            gridViewTextBoxColumn12.HeaderText = "Producent";
            gridViewTextBoxColumn12.Name = "Producent";
            gridViewTextBoxColumn12.ReadOnly = true;
            gridViewTextBoxColumn12.Width = 125;
            gridViewTextBoxColumn13.FieldName = "PartNo";
            gridViewTextBoxColumn13.HeaderText = "Numer producenta";
            gridViewTextBoxColumn13.Name = "PartNo";
            gridViewTextBoxColumn13.ReadOnly = true;
            gridViewTextBoxColumn13.Width = 90;
            gridViewDecimalColumn17.FieldName = "ap_BestOfferDelivery";
            gridViewDecimalColumn17.HeaderText = "Dostawa najlepszej oferty";
            gridViewDecimalColumn17.Name = "ap_BestOfferDelivery";
            gridViewDecimalColumn17.ReadOnly = true;
            gridViewTextBoxColumn14.FieldName = "Supplier";
            gridViewTextBoxColumn14.HeaderText = "Dostawca";
            gridViewTextBoxColumn14.IsVisible = false;
            gridViewTextBoxColumn14.Name = "Supplier";
            gridViewTextBoxColumn14.ReadOnly = true;
            gridViewTextBoxColumn14.Width = 125;
            gridViewTextBoxColumn15.FieldName = "JM";
            gridViewTextBoxColumn15.HeaderText = "j.m.";
            gridViewTextBoxColumn15.Name = "JM";
            gridViewTextBoxColumn15.ReadOnly = true;
            gridViewTextBoxColumn15.Width = 90;
            gridViewTextBoxColumn16.FieldName = "KategoriaAllegroSciezka";
            gridViewTextBoxColumn16.HeaderText = "Ścieżka kategoria Allegro";
            gridViewTextBoxColumn16.Name = "KategoriaAllegroSciezka";
            gridViewTextBoxColumn16.ReadOnly = true;
            gridViewTextBoxColumn16.Width = 200;
            gridViewTextBoxColumn17.FieldName = "KategoriaA2CSciezka";
            gridViewTextBoxColumn17.HeaderText = "Ścieżka kategoria A2C";
            gridViewTextBoxColumn17.IsVisible = false;
            gridViewTextBoxColumn17.Name = "KategoriaA2CSciezka";
            gridViewTextBoxColumn17.ReadOnly = true;
            gridViewTextBoxColumn17.Width = 250;
            gridViewTextBoxColumn18.FieldName = "KrotkiOpis";
            gridViewTextBoxColumn18.HeaderText = "Krótki opis";
            gridViewTextBoxColumn18.IsVisible = false;
            gridViewTextBoxColumn18.Name = "KrotkiOpis";
            gridViewTextBoxColumn18.ReadOnly = true;
            gridViewTextBoxColumn18.Width = 125;
            gridViewTextBoxColumn19.FieldName = "Opis";
            gridViewTextBoxColumn19.HeaderText = "Opis";
            gridViewTextBoxColumn19.IsVisible = false;
            gridViewTextBoxColumn19.Name = "Opis";
            gridViewTextBoxColumn19.ReadOnly = true;
            gridViewTextBoxColumn19.Width = 125;
            gridViewTextBoxColumn20.FieldName = "OpisAllegro";
            gridViewTextBoxColumn20.HeaderText = "Opis Allegro";
            gridViewTextBoxColumn20.IsVisible = false;
            gridViewTextBoxColumn20.Name = "OpisAllegro";
            gridViewTextBoxColumn20.ReadOnly = true;
            gridViewTextBoxColumn20.Width = 125;
            gridViewDecimalColumn18.FieldName = "Waga";
            gridViewDecimalColumn18.HeaderText = "Waga";
            gridViewDecimalColumn18.Name = "Waga";
            gridViewDecimalColumn18.ReadOnly = true;
            gridViewDecimalColumn18.Width = 90;
            gridViewTextBoxColumn21.FieldName = "VAT";
            gridViewTextBoxColumn21.HeaderText = "Stawka VAT [%]";
            gridViewTextBoxColumn21.Name = "VAT";
            gridViewTextBoxColumn21.ReadOnly = true;
            gridViewTextBoxColumn21.Width = 90;
            gridViewTextBoxColumn22.DataType = typeof(int);
            gridViewTextBoxColumn22.FieldName = "DystrybutorId";
            gridViewTextBoxColumn22.HeaderText = "Dystrybutor ID";
            gridViewTextBoxColumn22.Name = "DystrybutorId";
            gridViewTextBoxColumn22.ReadOnly = true;
            gridViewTextBoxColumn22.Width = 90;
            gridViewTextBoxColumn23.FieldName = "Skrocony";
            gridViewTextBoxColumn23.HeaderText = "Skrócony";
            gridViewTextBoxColumn23.Name = "Skrocony";
            gridViewTextBoxColumn23.ReadOnly = true;
            gridViewTextBoxColumn23.VisibleInColumnChooser = false;
            gridViewTextBoxColumn23.Width = 98;
            gridViewTextBoxColumn24.AllowReorder = false;
            gridViewTextBoxColumn24.FieldName = "Uwagi";
            gridViewTextBoxColumn24.HeaderText = "Uwagi";
            gridViewTextBoxColumn24.Name = "Uwagi";
            gridViewTextBoxColumn24.ReadOnly = true;
            gridViewTextBoxColumn24.Width = 98;
            gridViewTextBoxColumn25.FieldName = "Wyroznik";
            gridViewTextBoxColumn25.HeaderText = "Wyróżnik";
            gridViewTextBoxColumn25.Name = "Wyroznik";
            gridViewTextBoxColumn25.ReadOnly = true;
            gridViewTextBoxColumn25.VisibleInColumnChooser = false;
            gridViewTextBoxColumn25.Width = 244;
            gridViewCheckBoxColumn10.FieldName = "IsResume";
            gridViewCheckBoxColumn10.HeaderText = "Do wznowienia";
            gridViewCheckBoxColumn10.Name = "IsResume";
            gridViewCheckBoxColumn10.ReadOnly = true;
            gridViewCheckBoxColumn11.FieldName = "au_Szkic";
            gridViewCheckBoxColumn11.HeaderText = "Szkic";
            gridViewCheckBoxColumn11.Name = "au_Szkic";
            gridViewCheckBoxColumn11.ReadOnly = true;
            gridViewCheckBoxColumn11.Width = 75;
            gridViewDateTimeColumn3.FieldName = "au_CheckDate";
            gridViewDateTimeColumn3.FormatInfo = new System.Globalization.CultureInfo("pl-PL");
            gridViewDateTimeColumn3.FormatString = "{0:yyyy-MM-dd HH:mm:ss}";
            gridViewDateTimeColumn3.HeaderText = "Sprawdzono";
            gridViewDateTimeColumn3.Name = "au_CheckDate";
            gridViewDateTimeColumn3.ReadOnly = true;
            gridViewDateTimeColumn3.Width = 125;
            gridViewTextBoxColumn26.FieldName = "au_State";
            gridViewTextBoxColumn26.HeaderText = "Status";
            gridViewTextBoxColumn26.Name = "au_State";
            gridViewTextBoxColumn26.ReadOnly = true;
            gridViewTextBoxColumn26.Width = 95;
            gridViewTextBoxColumn27.FieldName = "KodDostawcyOrig";
            gridViewTextBoxColumn27.HeaderText = "KodDostawcyOrig";
            gridViewTextBoxColumn27.IsVisible = false;
            gridViewTextBoxColumn27.Name = "KodDostawcyOrig";
            gridViewTextBoxColumn27.Width = 90;
            dGProdukty.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] { gridViewCommandColumn1, gridViewCommandColumn2, gridViewTextBoxColumn1, gridViewTextBoxColumn2, gridViewTextBoxColumn3, gridViewTextBoxColumn5, gridViewTextBoxColumn6, gridViewTextBoxColumn7, gridViewTextBoxColumn8, gridViewCheckBoxColumn1, gridViewCheckBoxColumn2, gridViewCheckBoxColumn3, gridViewDateTimeColumn1, gridViewComboBoxColumn1, gridViewComboBoxColumn2, gridViewDecimalColumn1, gridViewComboBoxColumn3, gridViewComboBoxColumn4, gridViewComboBoxColumn5, gridViewComboBoxColumn6, gridViewComboBoxColumn7, gridViewComboBoxColumn8, gridViewComboBoxColumn9, gridViewComboBoxColumn10, gridViewComboBoxColumn11, gridViewDecimalColumn2, gridViewDecimalColumn3, gridViewCheckBoxColumn4, gridViewCheckBoxColumn5, gridViewDecimalColumn19, gridViewDecimalColumn20, gridViewDecimalColumn4, gridViewDecimalColumn5, gridViewDecimalColumn6, gridViewDateTimeColumn2, gridViewTextBoxColumn10, gridViewTextBoxColumn11, gridViewCheckBoxColumn6, gridViewCheckBoxColumn7, gridViewCheckBoxColumn8, gridViewDecimalColumn8, gridViewDecimalColumn9, gridViewCommandColumn3, gridViewDecimalColumn10, gridViewDecimalColumn11, gridViewDecimalColumn12, gridViewDecimalColumn13, gridViewCheckBoxColumn9, gridViewDecimalColumn14, gridViewDecimalColumn15, gridViewDecimalColumn16, gridViewTextBoxColumn12, gridViewTextBoxColumn13, gridViewDecimalColumn17, gridViewTextBoxColumn14, gridViewTextBoxColumn15, gridViewTextBoxColumn16, gridViewTextBoxColumn17, gridViewTextBoxColumn18, gridViewTextBoxColumn19, gridViewTextBoxColumn20, gridViewDecimalColumn18, gridViewTextBoxColumn21, gridViewTextBoxColumn22, gridViewTextBoxColumn23, gridViewTextBoxColumn24, gridViewTextBoxColumn25, gridViewCheckBoxColumn10, gridViewCheckBoxColumn11, gridViewDateTimeColumn3, gridViewTextBoxColumn26, gridViewTextBoxColumn27 });
            dGProdukty.MasterTemplate.EnableFiltering = true;
            dGProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
            dGProdukty.Name = "dGProdukty";
            dGProdukty.ShowGroupPanel = false;
            dGProdukty.Size = new System.Drawing.Size(1810, 628);
            dGProdukty.TabIndex = 8;
            dGProdukty.ThemeName = "Windows11";
            dGProdukty.RowFormatting += DGProdukty_RowFormatting;
            dGProdukty.CellValidating += dGProdukty_CellValidating;
            dGProdukty.GroupExpanded += dGProdukty_GroupExpanded;
            dGProdukty.CellClick += dGProdukty_CellClick;
            dGProdukty.CellValueChanged += dGProdukty_CellValueChanged;
            dGProdukty.Copying += dGProdukty_Copying;
            dGProdukty.KeyDown += dGProdukty_KeyDown_1;
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { odznaczDoEkspotruToolStripMenuItem, zaznaczDoEksportuToolStripMenuItem, aktualizacjaToolStripMenuItem, edytujOpisToolStripMenuItem, pobierzPolaDodatkoweToolStripMenuItem, zwinWszystkoToolStripMenuItem, rozwinWszystkoToolStripMenuItem, filtrKategoriiToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(270, 212);
            // 
            // odznaczDoEkspotruToolStripMenuItem
            // 
            odznaczDoEkspotruToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("odznaczDoEkspotruToolStripMenuItem.Image");
            odznaczDoEkspotruToolStripMenuItem.Name = "odznaczDoEkspotruToolStripMenuItem";
            odznaczDoEkspotruToolStripMenuItem.Size = new System.Drawing.Size(269, 26);
            odznaczDoEkspotruToolStripMenuItem.Text = "Odznacz do ekspotru";
            odznaczDoEkspotruToolStripMenuItem.Click += odznaczDoEkspotruToolStripMenuItem_Click;
            // 
            // zaznaczDoEksportuToolStripMenuItem
            // 
            zaznaczDoEksportuToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("zaznaczDoEksportuToolStripMenuItem.Image");
            zaznaczDoEksportuToolStripMenuItem.Name = "zaznaczDoEksportuToolStripMenuItem";
            zaznaczDoEksportuToolStripMenuItem.Size = new System.Drawing.Size(269, 26);
            zaznaczDoEksportuToolStripMenuItem.Text = "Zaznacz do eksportu";
            zaznaczDoEksportuToolStripMenuItem.Click += zaznaczDoEksportuToolStripMenuItem_Click;
            // 
            // aktualizacjaToolStripMenuItem
            // 
            aktualizacjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { cenToolStripMenuItem, ilośćPrzedmiotówToolStripMenuItem, calaOfertaToolStripMenuItem, przyrostowaToolStripMenuItem, przyrostowaBatchToolStripMenuItem, stanyBatchToolStripMenuItem, cenyBatchToolStripMenuItem, sprawdźAukcjeToolStripMenuItem, wznówAukcjeToolStripMenuItem, porownajCenyToolStripMenuItem, produktyzacjaToolStripMenuItem });
            aktualizacjaToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("aktualizacjaToolStripMenuItem.Image");
            aktualizacjaToolStripMenuItem.Name = "aktualizacjaToolStripMenuItem";
            aktualizacjaToolStripMenuItem.Size = new System.Drawing.Size(269, 26);
            aktualizacjaToolStripMenuItem.Text = "Aktualizacja";
            // 
            // cenToolStripMenuItem
            // 
            cenToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("cenToolStripMenuItem.Image");
            cenToolStripMenuItem.Name = "cenToolStripMenuItem";
            cenToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            cenToolStripMenuItem.Text = "Ceny";
            cenToolStripMenuItem.Click += cenToolStripMenuItem_Click;
            // 
            // ilośćPrzedmiotówToolStripMenuItem
            // 
            ilośćPrzedmiotówToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("ilośćPrzedmiotówToolStripMenuItem.Image");
            ilośćPrzedmiotówToolStripMenuItem.Name = "ilośćPrzedmiotówToolStripMenuItem";
            ilośćPrzedmiotówToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            ilośćPrzedmiotówToolStripMenuItem.Text = "Ilość przedmiotów";
            ilośćPrzedmiotówToolStripMenuItem.Click += ilośćPrzedmiotówToolStripMenuItem_Click;
            // 
            // calaOfertaToolStripMenuItem
            // 
            calaOfertaToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("calaOfertaToolStripMenuItem.Image");
            calaOfertaToolStripMenuItem.Name = "calaOfertaToolStripMenuItem";
            calaOfertaToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            calaOfertaToolStripMenuItem.Text = "Aktualizacja dokładna";
            calaOfertaToolStripMenuItem.Click += calaOfertaToolStripMenuItem_Click;
            // 
            // przyrostowaToolStripMenuItem
            // 
            przyrostowaToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("przyrostowaToolStripMenuItem.Image");
            przyrostowaToolStripMenuItem.Name = "przyrostowaToolStripMenuItem";
            przyrostowaToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            przyrostowaToolStripMenuItem.Text = "Aktualizacja przyrostowa";
            przyrostowaToolStripMenuItem.Click += przyrostowaToolStripMenuItem_Click;
            // 
            // przyrostowaBatchToolStripMenuItem
            // 
            przyrostowaBatchToolStripMenuItem.Name = "przyrostowaBatchToolStripMenuItem";
            przyrostowaBatchToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            przyrostowaBatchToolStripMenuItem.Text = "Cena + ilość (NewFast batch)";
            przyrostowaBatchToolStripMenuItem.Click += przyrostowaBatchToolStripMenuItem_Click;
            // 
            // stanyBatchToolStripMenuItem
            // 
            stanyBatchToolStripMenuItem.Name = "stanyBatchToolStripMenuItem";
            stanyBatchToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            stanyBatchToolStripMenuItem.Text = "Ilość przedmiotów (NewFast batch)";
            stanyBatchToolStripMenuItem.Click += stanyBatchToolStripMenuItem_Click;
            // 
            // cenyBatchToolStripMenuItem
            // 
            cenyBatchToolStripMenuItem.Name = "cenyBatchToolStripMenuItem";
            cenyBatchToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            cenyBatchToolStripMenuItem.Text = "Ceny (NewFast batch)";
            cenyBatchToolStripMenuItem.Click += cenyBatchToolStripMenuItem_Click;
            // 
            // sprawdźAukcjeToolStripMenuItem
            // 
            sprawdźAukcjeToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("sprawdźAukcjeToolStripMenuItem.Image");
            sprawdźAukcjeToolStripMenuItem.Name = "sprawdźAukcjeToolStripMenuItem";
            sprawdźAukcjeToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            sprawdźAukcjeToolStripMenuItem.Text = "Sprawdź aukcje";
            sprawdźAukcjeToolStripMenuItem.Click += sprawdźAukcjeToolStripMenuItem_Click;
            // 
            // wznówAukcjeToolStripMenuItem
            // 
            wznówAukcjeToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("wznówAukcjeToolStripMenuItem.Image");
            wznówAukcjeToolStripMenuItem.Name = "wznówAukcjeToolStripMenuItem";
            wznówAukcjeToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            wznówAukcjeToolStripMenuItem.Text = "Wznów aukcje";
            wznówAukcjeToolStripMenuItem.Click += wznówAukcjeToolStripMenuItem_Click;
            // 
            // porownajCenyToolStripMenuItem
            // 
            porownajCenyToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("porownajCenyToolStripMenuItem.Image");
            porownajCenyToolStripMenuItem.Name = "porownajCenyToolStripMenuItem";
            porownajCenyToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            porownajCenyToolStripMenuItem.Text = "Porównaj ceny";
            porownajCenyToolStripMenuItem.Click += porownajCenyToolStripMenuItem_Click;
            // 
            // produktyzacjaToolStripMenuItem
            // 
            produktyzacjaToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("produktyzacjaToolStripMenuItem.Image");
            produktyzacjaToolStripMenuItem.Name = "produktyzacjaToolStripMenuItem";
            produktyzacjaToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            produktyzacjaToolStripMenuItem.Text = "Produktyzacja";
            produktyzacjaToolStripMenuItem.Click += produktyzacjaToolStripMenuItem_Click;
            // 
            // edytujOpisToolStripMenuItem
            // 
            edytujOpisToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("edytujOpisToolStripMenuItem.Image");
            edytujOpisToolStripMenuItem.Name = "edytujOpisToolStripMenuItem";
            edytujOpisToolStripMenuItem.Size = new System.Drawing.Size(269, 26);
            edytujOpisToolStripMenuItem.Text = "Edytuj opis dla wybranego produktu";
            edytujOpisToolStripMenuItem.Click += edytujOpisToolStripMenuItem_Click;
            // 
            // pobierzPolaDodatkoweToolStripMenuItem
            // 
            pobierzPolaDodatkoweToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("pobierzPolaDodatkoweToolStripMenuItem.Image");
            pobierzPolaDodatkoweToolStripMenuItem.Name = "pobierzPolaDodatkoweToolStripMenuItem";
            pobierzPolaDodatkoweToolStripMenuItem.Size = new System.Drawing.Size(269, 26);
            pobierzPolaDodatkoweToolStripMenuItem.Text = "Pobierz pola dodatkowe";
            pobierzPolaDodatkoweToolStripMenuItem.Click += pobierzPolaDodatkoweToolStripMenuItem_Click;
            // 
            // zwinWszystkoToolStripMenuItem
            // 
            zwinWszystkoToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("zwinWszystkoToolStripMenuItem.Image");
            zwinWszystkoToolStripMenuItem.Name = "zwinWszystkoToolStripMenuItem";
            zwinWszystkoToolStripMenuItem.Size = new System.Drawing.Size(269, 26);
            zwinWszystkoToolStripMenuItem.Text = "Zwiń wszystko";
            zwinWszystkoToolStripMenuItem.Click += zwinWszystkoToolStripMenuItem_Click;
            // 
            // rozwinWszystkoToolStripMenuItem
            // 
            rozwinWszystkoToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("rozwinWszystkoToolStripMenuItem.Image");
            rozwinWszystkoToolStripMenuItem.Name = "rozwinWszystkoToolStripMenuItem";
            rozwinWszystkoToolStripMenuItem.Size = new System.Drawing.Size(269, 26);
            rozwinWszystkoToolStripMenuItem.Text = "Rozwiń wszystko";
            rozwinWszystkoToolStripMenuItem.Click += rozwinWszystkoToolStripMenuItem_Click;
            // 
            // filtrKategoriiToolStripMenuItem
            // 
            filtrKategoriiToolStripMenuItem.Image = (System.Drawing.Image)resources.GetObject("filtrKategoriiToolStripMenuItem.Image");
            filtrKategoriiToolStripMenuItem.Name = "filtrKategoriiToolStripMenuItem";
            filtrKategoriiToolStripMenuItem.Size = new System.Drawing.Size(269, 26);
            filtrKategoriiToolStripMenuItem.Text = "Filtr kategorii";
            filtrKategoriiToolStripMenuItem.Click += filtrKategoriiToolStripMenuItem_Click;
            // 
            // radWaitingBar1
            // 
            radWaitingBar1.Location = new System.Drawing.Point(689, 472);
            radWaitingBar1.Margin = new System.Windows.Forms.Padding(6);
            radWaitingBar1.Name = "radWaitingBar1";
            radWaitingBar1.ShowText = true;
            radWaitingBar1.Size = new System.Drawing.Size(588, 185);
            radWaitingBar1.TabIndex = 2;
            radWaitingBar1.ThemeName = "Windows11";
            // 
            // 
            // 
            radWaitingBar1.WaitingIndicators.Add(dotsSpinnerWaitingBarIndicatorElement1);
            radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(294, 195);
            radWaitingBar1.WaitingSpeed = 100;
            radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // bwZaznacz
            // 
            bwZaznacz.WorkerReportsProgress = true;
            bwZaznacz.WorkerSupportsCancellation = true;
            bwZaznacz.DoWork += bwZaznacz_DoWork;
            bwZaznacz.ProgressChanged += bwZaznacz_ProgressChanged;
            bwZaznacz.RunWorkerCompleted += bwZaznacz_RunWorkerCompleted;
            // 
            // bwChanges
            // 
            bwChanges.WorkerReportsProgress = true;
            bwChanges.WorkerSupportsCancellation = true;
            bwChanges.DoWork += bwChanges_DoWork;
            bwChanges.ProgressChanged += bwChanges_ProgressChanged;
            bwChanges.RunWorkerCompleted += bwChanges_RunWorkerCompleted;
            // 
            // a_aukcje_nowe
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1826, 730);
            Controls.Add(radWaitingBar1);
            Controls.Add(panel);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "a_aukcje_nowe";
            Text = "Wystaw aukcje";
            ThemeName = "Windows11";
            FormClosing += a_aukcje_FormClosing;
            Load += new System.EventHandler(a_aukcje_nowe_Load);
            KeyDown += a_aukcje_KeyDown;
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)butClearFilter).EndInit();
            panel.ResumeLayout(false);
            tLPpro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dGProdukty.MasterTemplate).EndInit();
            ((System.ComponentModel.ISupportInitialize)dGProdukty).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)radWaitingBar1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this).EndInit();
            ResumeLayout(false);
        }
    }
}
