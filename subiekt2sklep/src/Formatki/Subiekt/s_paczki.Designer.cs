namespace subiekt2sklep.Formatki.Subiekt
{
    partial class s_paczki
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

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition2 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_paczki));
            this.tplMain = new System.Windows.Forms.TableLayoutPanel();
            this.dgListy = new Telerik.WinControls.UI.RadGridView();
            this.butPrzerwij = new Telerik.WinControls.UI.RadButton();
            this.panel1 = new Telerik.WinControls.UI.RadPanel();
            this.butExport = new Telerik.WinControls.UI.RadButton();
            this.chkRaport = new Telerik.WinControls.UI.RadCheckBox();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tplMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgListy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgListy.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwij)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRaport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tplMain
            // 
            this.tplMain.ColumnCount = 2;
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplMain.Controls.Add(this.dgListy, 0, 0);
            this.tplMain.Controls.Add(this.butPrzerwij, 1, 1);
            this.tplMain.Controls.Add(this.panel1, 0, 1);
            this.tplMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tplMain.Location = new System.Drawing.Point(0, 0);
            this.tplMain.Margin = new System.Windows.Forms.Padding(4);
            this.tplMain.Name = "tplMain";
            this.tplMain.RowCount = 2;
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tplMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tplMain.Size = new System.Drawing.Size(1423, 592);
            this.tplMain.TabIndex = 1;
            // 
            // dgListy
            // 
            this.tplMain.SetColumnSpan(this.dgListy, 2);
            this.dgListy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgListy.Location = new System.Drawing.Point(4, 4);
            this.dgListy.Margin = new System.Windows.Forms.Padding(4);
            // 
            // dgListy
            // 
            this.dgListy.MasterTemplate.AllowAddNewRow = false;
            this.dgListy.MasterTemplate.AllowCellContextMenu = false;
            this.dgListy.MasterTemplate.AllowColumnChooser = false;
            this.dgListy.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgListy.MasterTemplate.AllowDeleteRow = false;
            this.dgListy.MasterTemplate.AllowDragToGroup = false;
            this.dgListy.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgListy.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewCheckBoxColumn1.CheckFilteredRows = false;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.FieldName = "Eksport";
            gridViewCheckBoxColumn1.HeaderText = "Eksport";
            gridViewCheckBoxColumn1.Name = "Eksport";
            gridViewCheckBoxColumn1.Width = 95;
            gridViewDateTimeColumn2.FieldName = "Data";
            gridViewDateTimeColumn2.HeaderText = "Data wysyłki";
            gridViewDateTimeColumn2.Name = "Data";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 92;
            gridViewTextBoxColumn4.DataType = typeof(int);
            gridViewTextBoxColumn4.FieldName = "Dokument";
            gridViewTextBoxColumn4.HeaderText = "Dokument id";
            gridViewTextBoxColumn4.Name = "Dokument";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 157;
            gridViewTextBoxColumn2.FieldName = "DokNumer";
            gridViewTextBoxColumn2.HeaderText = "Numer dok.";
            gridViewTextBoxColumn2.Name = "DokNumer";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 157;
            gridViewTextBoxColumn3.FieldName = "List";
            gridViewTextBoxColumn3.HeaderText = "Nr paczki";
            gridViewTextBoxColumn3.Name = "List";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 186;
            gridViewTextBoxColumn7.FieldName = "Spedytor";
            gridViewTextBoxColumn7.HeaderText = "Spedytor";
            gridViewTextBoxColumn7.Name = "Spedytor";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 157;
            gridViewTextBoxColumn6.FieldName = "TypDokumentu";
            gridViewTextBoxColumn6.HeaderText = "Typ";
            gridViewTextBoxColumn6.Name = "TypDokumentu";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 186;
            gridViewTextBoxColumn5.FieldName = "DoDokumentu";
            gridViewTextBoxColumn5.HeaderText = "Ustawienie sklepu";
            gridViewTextBoxColumn5.Name = "Ustawienie";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 186;
            gridViewTextBoxColumn8.FieldName = "OuterID";
            gridViewTextBoxColumn8.HeaderText = "Sp. zew.";
            gridViewTextBoxColumn8.Name = "OuterID";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 167;
            gridViewTextBoxColumn10.FieldName = "GUID";
            gridViewTextBoxColumn10.HeaderText = "GUID";
            gridViewTextBoxColumn10.IsVisible = false;
            gridViewTextBoxColumn10.Multiline = true;
            gridViewTextBoxColumn10.Name = "GUID";
            gridViewTextBoxColumn10.Width = 100;
            gridViewTextBoxColumn9.FieldName = "MarketPlaceId";
            gridViewTextBoxColumn9.HeaderText = "MarketPlace";
            gridViewTextBoxColumn9.IsVisible = false;
            gridViewTextBoxColumn9.Name = "MarketPlaceId";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 100;
            gridViewComboBoxColumn1.FieldName = "MarketPlaceId";
            gridViewComboBoxColumn1.HeaderText = "Cel";
            gridViewComboBoxColumn1.Name = "MarketPlace";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 20;
            this.dgListy.MasterTemplate.Columns.Add(gridViewCheckBoxColumn1);
            this.dgListy.MasterTemplate.Columns.Add(gridViewDateTimeColumn2);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn7);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn8);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn10);
            this.dgListy.MasterTemplate.Columns.Add(gridViewTextBoxColumn9);
            this.dgListy.MasterTemplate.Columns.Add(gridViewComboBoxColumn1);
            this.dgListy.MasterTemplate.EnableFiltering = true;
            this.dgListy.MasterTemplate.EnableGrouping = false;
            this.dgListy.MasterTemplate.ViewDefinition = tableViewDefinition2;
            this.dgListy.Name = "dgListy";
            this.dgListy.Size = new System.Drawing.Size(1415, 527);
            this.dgListy.TabIndex = 0;
            this.dgListy.ThemeName = "Windows8";
            this.dgListy.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dgListy_RowsChanged);
            // 
            // butPrzerwij
            // 
            this.butPrzerwij.Image = ((System.Drawing.Image)(resources.GetObject("butPrzerwij.Image")));
            this.butPrzerwij.Location = new System.Drawing.Point(715, 539);
            this.butPrzerwij.Margin = new System.Windows.Forms.Padding(4);
            this.butPrzerwij.Name = "butPrzerwij";
            this.butPrzerwij.Size = new System.Drawing.Size(180, 48);
            this.butPrzerwij.TabIndex = 1;
            this.butPrzerwij.Text = "Przerwij";
            this.butPrzerwij.Click += new System.EventHandler(this.butPrzerwij_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.butExport);
            this.panel1.Controls.Add(this.chkRaport);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 539);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(703, 49);
            this.panel1.TabIndex = 2;
            // 
            // butExport
            // 
            this.butExport.Image = ((System.Drawing.Image)(resources.GetObject("butExport.Image")));
            this.butExport.Location = new System.Drawing.Point(4, 0);
            this.butExport.Margin = new System.Windows.Forms.Padding(4);
            this.butExport.Name = "butExport";
            this.butExport.Size = new System.Drawing.Size(180, 48);
            this.butExport.TabIndex = 2;
            this.butExport.Text = "Eksportuj";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // chkRaport
            // 
            this.chkRaport.Location = new System.Drawing.Point(192, 15);
            this.chkRaport.Margin = new System.Windows.Forms.Padding(4);
            this.chkRaport.Name = "chkRaport";
            this.chkRaport.Size = new System.Drawing.Size(84, 18);
            this.chkRaport.TabIndex = 0;
            this.chkRaport.Text = "Podraport";
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(197, 149);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.ThemeName = "Windows11Dark";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement2);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement2
            // 
            this.dotsSpinnerWaitingBarIndicatorElement2.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement2.Name = "dotsSpinnerWaitingBarIndicatorElement2";
            this.dotsSpinnerWaitingBarIndicatorElement2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement2.UseCompatibleTextRendering = false;
            // 
            // bWLoad
            // 
            this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
            this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
            // 
            // bWexport
            // 
            this.bWexport.WorkerReportsProgress = true;
            this.bWexport.WorkerSupportsCancellation = true;
            this.bWexport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWexport_DoWork);
            this.bWexport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWexport_ProgressChanged);
            this.bWexport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWexport_RunWorkerCompleted);
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tplMain);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1423, 592);
            this.panelMain.TabIndex = 0;
            // 
            // s_paczki
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1423, 592);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.radWaitingBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "s_paczki";
            this.Text = "Przesyłki pocztowe";
            this.ThemeName = "Windows8";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.s_paczki_FormClosing);
            this.Load += new System.EventHandler(this.s_paczki_Load);
            this.tplMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgListy.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgListy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butPrzerwij)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.butExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRaport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tplMain;
        private Telerik.WinControls.UI.RadGridView dgListy;
        private Telerik.WinControls.UI.RadButton butPrzerwij;
        private Telerik.WinControls.UI.RadPanel panel1;
        private Telerik.WinControls.UI.RadButton butExport;
        private Telerik.WinControls.UI.RadCheckBox chkRaport;
        private System.ComponentModel.BackgroundWorker bWLoad;
        public System.ComponentModel.BackgroundWorker bWexport;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement2;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private System.Windows.Forms.Panel panelMain;
    }
}
