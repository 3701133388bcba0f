namespace allegro_api.Formatki
{
    partial class a_aukcje_po_kat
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
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_aukcje_po_kat));
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.panel = new System.Windows.Forms.Panel();
            this.tLPpro = new System.Windows.Forms.TableLayoutPanel();
            this.dGProdukty = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.uzupełnijPolaDodatkoweToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uzupełnijBrakiWPolachDodatkowychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkAktualizujKolumne = new System.Windows.Forms.CheckBox();
            this.bWUpdate = new System.ComponentModel.BackgroundWorker();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.bwProduktyzacja = new System.ComponentModel.BackgroundWorker();
            this.panel.SuspendLayout();
            this.tLPpro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty.MasterTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bWload
            // 
            this.bWload.WorkerReportsProgress = true;
            this.bWload.WorkerSupportsCancellation = true;
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tLPpro);
            this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel.Location = new System.Drawing.Point(0, 0);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(1549, 639);
            this.panel.TabIndex = 3;
            // 
            // tLPpro
            // 
            this.tLPpro.ColumnCount = 1;
            this.tLPpro.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPpro.Controls.Add(this.dGProdukty, 0, 1);
            this.tLPpro.Controls.Add(this.panel1, 0, 0);
            this.tLPpro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPpro.Location = new System.Drawing.Point(0, 0);
            this.tLPpro.Name = "tLPpro";
            this.tLPpro.RowCount = 2;
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tLPpro.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPpro.Size = new System.Drawing.Size(1549, 639);
            this.tLPpro.TabIndex = 0;
            // 
            // dGProdukty
            // 
            this.dGProdukty.ContextMenuStrip = this.contextMenuStrip1;
            this.dGProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGProdukty.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dGProdukty.Location = new System.Drawing.Point(4, 44);
            this.dGProdukty.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dGProdukty.MasterTemplate.AllowAddNewRow = false;
            this.dGProdukty.MasterTemplate.AllowCellContextMenu = false;
            this.dGProdukty.MasterTemplate.AllowColumnChooser = false;
            this.dGProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGProdukty.MasterTemplate.AllowColumnReorder = false;
            this.dGProdukty.MasterTemplate.AllowDeleteRow = false;
            this.dGProdukty.MasterTemplate.AllowDragToGroup = false;
            this.dGProdukty.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 75;
            gridViewTextBoxColumn2.DataType = typeof(int);
            gridViewTextBoxColumn2.FieldName = "Produkt";
            gridViewTextBoxColumn2.HeaderText = "Produkt";
            gridViewTextBoxColumn2.Name = "Produkt";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 75;
            gridViewTextBoxColumn3.DataType = typeof(long);
            gridViewTextBoxColumn3.Expression = "";
            gridViewTextBoxColumn3.FieldName = "Wirtualne";
            gridViewTextBoxColumn3.HeaderText = "Wirtualne";
            gridViewTextBoxColumn3.Name = "Wirtualne";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 75;
            gridViewTextBoxColumn4.DataType = typeof(long);
            gridViewTextBoxColumn4.FieldName = "Aukcja";
            gridViewTextBoxColumn4.HeaderText = "Aukcja";
            gridViewTextBoxColumn4.Name = "Aukcja";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 100;
            gridViewTextBoxColumn5.FieldName = "Symbol";
            gridViewTextBoxColumn5.HeaderText = "Symbol";
            gridViewTextBoxColumn5.Name = "Symbol";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 125;
            gridViewTextBoxColumn6.DataType = typeof(int);
            gridViewTextBoxColumn6.FieldName = "Kategoria";
            gridViewTextBoxColumn6.HeaderText = "Kategoria";
            gridViewTextBoxColumn6.Name = "Kategoria";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 150;
            gridViewTextBoxColumn7.FieldName = "KategoriaAllegroSciezka";
            gridViewTextBoxColumn7.HeaderText = "Kategoria Allegro Ścieżka";
            gridViewTextBoxColumn7.MaxWidth = 600;
            gridViewTextBoxColumn7.MinWidth = 400;
            gridViewTextBoxColumn7.Name = "KategoriaAllegroSciezka";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 400;
            gridViewTextBoxColumn8.FieldName = "EAN";
            gridViewTextBoxColumn8.HeaderText = "EAN";
            gridViewTextBoxColumn8.Name = "EAN";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 125;
            gridViewTextBoxColumn9.FieldName = "Nazwa";
            gridViewTextBoxColumn9.HeaderText = "Nazwa";
            gridViewTextBoxColumn9.Name = "Nazwa";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 150;
            gridViewTextBoxColumn10.FieldName = "Producent";
            gridViewTextBoxColumn10.HeaderText = "Producent";
            gridViewTextBoxColumn10.Name = "Producent";
            gridViewTextBoxColumn10.ReadOnly = true;
            gridViewTextBoxColumn10.Width = 125;
            gridViewTextBoxColumn11.FieldName = "PartNo";
            gridViewTextBoxColumn11.HeaderText = "PN";
            gridViewTextBoxColumn11.Name = "PartNo";
            gridViewTextBoxColumn11.ReadOnly = true;
            gridViewTextBoxColumn11.Width = 125;
            this.dGProdukty.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewTextBoxColumn8,
            gridViewTextBoxColumn9,
            gridViewTextBoxColumn10,
            gridViewTextBoxColumn11});
            this.dGProdukty.MasterTemplate.EnableFiltering = true;
            this.dGProdukty.MasterTemplate.EnableGrouping = false;
            this.dGProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGProdukty.Name = "dGProdukty";
            this.dGProdukty.ShowGroupPanel = false;
            this.dGProdukty.Size = new System.Drawing.Size(1541, 591);
            this.dGProdukty.TabIndex = 4;
            this.dGProdukty.ThemeName = "Windows11";
            this.dGProdukty.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGProdukty_RowsChanged);
            this.dGProdukty.CellClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dGProdukty_CellClick);
            this.dGProdukty.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dGProdukty_Copying);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uzupełnijPolaDodatkoweToolStripMenuItem,
            this.uzupełnijBrakiWPolachDodatkowychToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(279, 48);
            // 
            // uzupełnijPolaDodatkoweToolStripMenuItem
            // 
            this.uzupełnijPolaDodatkoweToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uzupełnijPolaDodatkoweToolStripMenuItem.Image")));
            this.uzupełnijPolaDodatkoweToolStripMenuItem.Name = "uzupełnijPolaDodatkoweToolStripMenuItem";
            this.uzupełnijPolaDodatkoweToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.uzupełnijPolaDodatkoweToolStripMenuItem.Text = "Uzupełnij wszystkie pola dodatkowe";
            this.uzupełnijPolaDodatkoweToolStripMenuItem.Click += new System.EventHandler(this.uzupełnijPolaDodatkoweToolStripMenuItem_Click);
            // 
            // uzupełnijBrakiWPolachDodatkowychToolStripMenuItem
            // 
            this.uzupełnijBrakiWPolachDodatkowychToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uzupełnijBrakiWPolachDodatkowychToolStripMenuItem.Image")));
            this.uzupełnijBrakiWPolachDodatkowychToolStripMenuItem.Name = "uzupełnijBrakiWPolachDodatkowychToolStripMenuItem";
            this.uzupełnijBrakiWPolachDodatkowychToolStripMenuItem.Size = new System.Drawing.Size(278, 22);
            this.uzupełnijBrakiWPolachDodatkowychToolStripMenuItem.Text = "Uzupełnij braki w polach dodatkowych";
            this.uzupełnijBrakiWPolachDodatkowychToolStripMenuItem.Click += new System.EventHandler(this.uzupełnijBrakiWPolachDodatkowychToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkAktualizujKolumne);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1543, 34);
            this.panel1.TabIndex = 3;
            // 
            // chkAktualizujKolumne
            // 
            this.chkAktualizujKolumne.AutoSize = true;
            this.chkAktualizujKolumne.Location = new System.Drawing.Point(21, 8);
            this.chkAktualizujKolumne.Margin = new System.Windows.Forms.Padding(2);
            this.chkAktualizujKolumne.Name = "chkAktualizujKolumne";
            this.chkAktualizujKolumne.Size = new System.Drawing.Size(491, 23);
            this.chkAktualizujKolumne.TabIndex = 6;
            this.chkAktualizujKolumne.Text = "aktualizuj wszystkie widoczne rekordy przy zmianie wartości dla jednej aukcji";
            this.chkAktualizujKolumne.UseVisualStyleBackColor = true;
            // 
            // bWUpdate
            // 
            this.bWUpdate.WorkerReportsProgress = true;
            this.bWUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWUpdate_DoWork);
            this.bWUpdate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWUpdate_ProgressChanged);
            this.bWUpdate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWUpdate_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(406, 246);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(148, 146);
            this.radWaitingBar1.TabIndex = 4;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(100, 14);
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
            // bwProduktyzacja
            // 
            this.bwProduktyzacja.WorkerReportsProgress = true;
            this.bwProduktyzacja.WorkerSupportsCancellation = true;
            this.bwProduktyzacja.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwProduktyzacja_DoWork);
            this.bwProduktyzacja.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwProduktyzacja_ProgressChanged);
            this.bwProduktyzacja.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwProduktyzacja_RunWorkerCompleted);
            // 
            // a_aukcje_po_kat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1549, 639);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "a_aukcje_po_kat";
            this.Text = " Pola dla aukcji";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.a_aukcje_FormClosing);
            this.Load += new System.EventHandler(this.a_produkty_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.a_aukcje_KeyDown);
            this.panel.ResumeLayout(false);
            this.tLPpro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGProdukty)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tLPpro;
        public System.ComponentModel.BackgroundWorker bWload;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkAktualizujKolumne;
        private Telerik.WinControls.UI.RadGridView dGProdukty;
        private System.ComponentModel.BackgroundWorker bWUpdate;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.ComponentModel.BackgroundWorker bwProduktyzacja;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem uzupełnijPolaDodatkoweToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uzupełnijBrakiWPolachDodatkowychToolStripMenuItem;
    }
}
