namespace subiekt2sklep.Formatki
{
    partial class sklep_produkty2
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sklep_produkty2));
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn5 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn6 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.cMS = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zaznaczToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wszystkoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.wybraneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.odznaczToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wszystkoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wybraneToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.bWfiltr = new System.ComponentModel.BackgroundWorker();
            this.bwZaznaczRekordy = new System.ComponentModel.BackgroundWorker();
            this.bwZaznacz = new System.ComponentModel.BackgroundWorker();
            this.panel = new Telerik.WinControls.UI.RadPanel();
            this.tLPkategoria = new System.Windows.Forms.TableLayoutPanel();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.butPrzerwa = new Telerik.WinControls.UI.RadButton();
            this.dgProdukty = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.cMS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel)).BeginInit();
            this.panel.SuspendLayout();
            this.tLPkategoria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty.MasterTemplate)).BeginInit();
            this.dgProdukty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // cMS
            // 
            this.cMS.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cMS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zaznaczToolStripMenuItem,
            this.odznaczToolStripMenuItem});
            this.cMS.Name = "cMS";
            this.cMS.Size = new System.Drawing.Size(120, 48);
            // 
            // zaznaczToolStripMenuItem
            // 
            this.zaznaczToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wszystkoToolStripMenuItem1,
            this.wybraneToolStripMenuItem});
            this.zaznaczToolStripMenuItem.Name = "zaznaczToolStripMenuItem";
            this.zaznaczToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.zaznaczToolStripMenuItem.Text = "Zaznacz";
            // 
            // wszystkoToolStripMenuItem1
            // 
            this.wszystkoToolStripMenuItem1.Name = "wszystkoToolStripMenuItem1";
            this.wszystkoToolStripMenuItem1.Size = new System.Drawing.Size(123, 22);
            this.wszystkoToolStripMenuItem1.Text = "Wszystko";
            this.wszystkoToolStripMenuItem1.Click += new System.EventHandler(this.wszystkoToolStripMenuItem1_Click);
            // 
            // wybraneToolStripMenuItem
            // 
            this.wybraneToolStripMenuItem.Name = "wybraneToolStripMenuItem";
            this.wybraneToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.wybraneToolStripMenuItem.Text = "Wybrane";
            this.wybraneToolStripMenuItem.Click += new System.EventHandler(this.wybraneToolStripMenuItem_Click);
            // 
            // odznaczToolStripMenuItem
            // 
            this.odznaczToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wszystkoToolStripMenuItem,
            this.wybraneToolStripMenuItem1});
            this.odznaczToolStripMenuItem.Name = "odznaczToolStripMenuItem";
            this.odznaczToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.odznaczToolStripMenuItem.Text = "Odznacz";
            // 
            // wszystkoToolStripMenuItem
            // 
            this.wszystkoToolStripMenuItem.Name = "wszystkoToolStripMenuItem";
            this.wszystkoToolStripMenuItem.Size = new System.Drawing.Size(136, 22);
            this.wszystkoToolStripMenuItem.Text = "Wszystko";
            this.wszystkoToolStripMenuItem.Click += new System.EventHandler(this.wszystkoToolStripMenuItem_Click);
            // 
            // wybraneToolStripMenuItem1
            // 
            this.wybraneToolStripMenuItem1.Name = "wybraneToolStripMenuItem1";
            this.wybraneToolStripMenuItem1.Size = new System.Drawing.Size(136, 22);
            this.wybraneToolStripMenuItem1.Text = "Wybrane";
            this.wybraneToolStripMenuItem1.Click += new System.EventHandler(this.wybraneToolStripMenuItem1_Click);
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
            // bWfiltr
            // 
            this.bWfiltr.WorkerReportsProgress = true;
            this.bWfiltr.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWfiltr_DoWork);
            this.bWfiltr.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWfiltr_RunWorkerCompleted);
            // 
            // bwZaznaczRekordy
            // 
            this.bwZaznaczRekordy.WorkerReportsProgress = true;
            this.bwZaznaczRekordy.WorkerSupportsCancellation = true;
            this.bwZaznaczRekordy.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwZaznaczRekordy_DoWork);
            // 
            // bwZaznacz
            // 
            this.bwZaznacz.WorkerReportsProgress = true;
            this.bwZaznacz.WorkerSupportsCancellation = true;
            this.bwZaznacz.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwZaznacz_DoWork);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tLPkategoria);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Margin = new System.Windows.Forms.Padding(4);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1548, 641);
            this.panel.TabIndex = 4;
            // 
            // tLPkategoria
            // 
            this.tLPkategoria.ColumnCount = 2;
            this.tLPkategoria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPkategoria.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPkategoria.Controls.Add(this.butExport, 0, 1);
            this.tLPkategoria.Controls.Add(this.butPrzerwa, 1, 1);
            this.tLPkategoria.Controls.Add(this.dgProdukty, 0, 0);
            this.tLPkategoria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPkategoria.Location = new System.Drawing.Point(0, 0);
            this.tLPkategoria.Margin = new System.Windows.Forms.Padding(4);
            this.tLPkategoria.Name = "tLPkategoria";
            this.tLPkategoria.RowCount = 2;
            this.tLPkategoria.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPkategoria.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tLPkategoria.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tLPkategoria.Size = new System.Drawing.Size(1548, 641);
            this.tLPkategoria.TabIndex = 0;
            // 
            // butExport
            // 
            this.butExport.Enabled = false;
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(4, 588);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 48);
            this.butExport.TabIndex = 1;
            this.butExport.Text = "Export (eksport)";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butPrzerwa
            // 
            this.butPrzerwa.Enabled = false;
            this.butPrzerwa.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwa.Image")));
            this.butPrzerwa.Location = new System.Drawing.Point(778, 588);
            this.butPrzerwa.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwa.Name = "butPrzerwa";
            this.butPrzerwa.Size = new System.Drawing.Size(180, 48);
            this.butPrzerwa.TabIndex = 0;
            this.butPrzerwa.Text = "Przerwa";
            this.butPrzerwa.Click += new System.EventHandler(this.butPrzerwa_Click);
            // 
            // dgProdukty
            // 
            this.tLPkategoria.SetColumnSpan(this.dgProdukty, 2);
            this.dgProdukty.ContextMenuStrip = this.cMS;
            this.dgProdukty.Controls.Add(this.radWaitingBar1);
            this.dgProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgProdukty.EnableGestures = false;
            this.dgProdukty.Location = new System.Drawing.Point(4, 4);
            this.dgProdukty.Margin = new System.Windows.Forms.Padding(4);
            // 
            // dgProdukty
            // 
            this.dgProdukty.MasterTemplate.AllowAddNewRow = false;
            this.dgProdukty.MasterTemplate.AllowCellContextMenu = false;
            this.dgProdukty.MasterTemplate.AllowColumnChooser = false;
            this.dgProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgProdukty.MasterTemplate.AllowDeleteRow = false;
            this.dgProdukty.MasterTemplate.AllowDragToGroup = false;
            this.dgProdukty.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewCheckBoxColumn1.AllowResize = false;
            gridViewCheckBoxColumn1.CheckFilteredRows = false;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.FieldName = "wysylka";
            gridViewCheckBoxColumn1.HeaderText = "Wysyłka";
            gridViewCheckBoxColumn1.Name = "wysylka";
            gridViewCheckBoxColumn1.Width = 90;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(long);
            gridViewTextBoxColumn1.FieldName = "id";
            gridViewTextBoxColumn1.HeaderText = "ID";
            gridViewTextBoxColumn1.MaxWidth = 80;
            gridViewTextBoxColumn1.Name = "id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 80;
            gridViewCheckBoxColumn2.FieldName = "publikowane";
            gridViewCheckBoxColumn2.HeaderText = "Publikowane";
            gridViewCheckBoxColumn2.Name = "publikowane";
            gridViewTextBoxColumn2.Expression = "";
            gridViewTextBoxColumn2.FieldName = "shoper_id";
            gridViewTextBoxColumn2.HeaderText = "Shoper ID";
            gridViewTextBoxColumn2.Name = "shoper_id";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 120;
            gridViewTextBoxColumn3.FieldName = "shoper_time";
            gridViewTextBoxColumn3.HeaderText = "Shoper Time";
            gridViewTextBoxColumn3.Name = "shoper_time";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn4.FieldName = "shoper_editTime";
            gridViewTextBoxColumn4.HeaderText = "Shoper EditTime";
            gridViewTextBoxColumn4.Name = "shoper_editTime";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 150;
            gridViewTextBoxColumn5.FieldName = "stanProdukty";
            gridViewTextBoxColumn5.HeaderText = "Stan";
            gridViewTextBoxColumn5.Name = "stanProdukty";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 150;
            gridViewTextBoxColumn6.AllowResize = false;
            gridViewTextBoxColumn6.FieldName = "sync_date";
            gridViewTextBoxColumn6.HeaderText = "Ost. synch.";
            gridViewTextBoxColumn6.MaxWidth = 150;
            gridViewTextBoxColumn6.Name = "sync_date";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 100;
            gridViewDecimalColumn1.FieldName = "ilosc";
            gridViewDecimalColumn1.HeaderText = "Ilość";
            gridViewDecimalColumn1.MaxWidth = 120;
            gridViewDecimalColumn1.Name = "ilosc";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 100;
            gridViewDecimalColumn2.FieldName = "ilosc_maksymalna";
            gridViewDecimalColumn2.HeaderText = "Ilość maks.";
            gridViewDecimalColumn2.MaxWidth = 150;
            gridViewDecimalColumn2.Name = "ilosc_maksymalna";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 120;
            gridViewDecimalColumn3.FieldName = "kategoria";
            gridViewDecimalColumn3.HeaderText = "Kategoria";
            gridViewDecimalColumn3.MaxWidth = 150;
            gridViewDecimalColumn3.Name = "kategoria";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewDecimalColumn3.Width = 120;
            gridViewDecimalColumn4.FieldName = "cenaBazowa";
            gridViewDecimalColumn4.HeaderText = "Cena bazowa";
            gridViewDecimalColumn4.MaxWidth = 150;
            gridViewDecimalColumn4.Name = "cenaBazowa";
            gridViewDecimalColumn4.ReadOnly = true;
            gridViewDecimalColumn4.Width = 120;
            gridViewDecimalColumn5.AllowResize = false;
            gridViewDecimalColumn5.FieldName = "cena_przedAllegro";
            gridViewDecimalColumn5.HeaderText = "Przed Allegro";
            gridViewDecimalColumn5.MaxWidth = 100;
            gridViewDecimalColumn5.Name = "cena_przedAllegro";
            gridViewDecimalColumn5.ReadOnly = true;
            gridViewDecimalColumn5.Width = 80;
            gridViewDecimalColumn6.FieldName = "cena";
            gridViewDecimalColumn6.HeaderText = "Cena";
            gridViewDecimalColumn6.MaxWidth = 100;
            gridViewDecimalColumn6.Name = "cena";
            gridViewDecimalColumn6.ReadOnly = true;
            gridViewDecimalColumn6.Width = 100;
            gridViewTextBoxColumn7.FieldName = "vat";
            gridViewTextBoxColumn7.HeaderText = "Vat";
            gridViewTextBoxColumn7.Name = "vat";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 100;
            gridViewTextBoxColumn8.AllowResize = false;
            gridViewTextBoxColumn8.FieldName = "nazwa";
            gridViewTextBoxColumn8.HeaderText = "Nazwa";
            gridViewTextBoxColumn8.MaxWidth = 80;
            gridViewTextBoxColumn8.Name = "nazwa";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 80;
            gridViewTextBoxColumn9.FieldName = "kod";
            gridViewTextBoxColumn9.HeaderText = "Kod";
            gridViewTextBoxColumn9.Name = "kod";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 90;
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewCheckBoxColumn1);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewCheckBoxColumn2);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDecimalColumn1);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDecimalColumn2);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDecimalColumn3);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDecimalColumn4);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDecimalColumn5);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewDecimalColumn6);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.dgProdukty.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.dgProdukty.MasterTemplate.EnableFiltering = true;
            this.dgProdukty.MasterTemplate.EnableGrouping = false;
            this.dgProdukty.MasterTemplate.MultiSelect = true;
            this.dgProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgProdukty.Name = "dgProdukty";
            this.dgProdukty.ShowGroupPanel = false;
            this.dgProdukty.ShowGroupPanelScrollbars = false;
            this.dgProdukty.ShowNoDataText = false;
            this.dgProdukty.Size = new System.Drawing.Size(1540, 576);
            this.dgProdukty.TabIndex = 5;
            this.dgProdukty.ThemeName = "Windows11";
            this.dgProdukty.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgProdukty_CellDoubleClick);
            this.dgProdukty.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dgProdukty_Copying);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(564, 276);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(248, 175);
            this.radWaitingBar1.TabIndex = 5;
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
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
            // sklep_produkty2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1548, 641);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "sklep_produkty2";
            this.Text = "sklep parametry";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.sklep_produkty2_FormClosing);
            this.Load += new System.EventHandler(this.sklep_produkty2_Load);
            this.cMS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel)).EndInit();
            this.panel.ResumeLayout(false);
            this.tLPkategoria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgProdukty)).EndInit();
            this.dgProdukty.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
