namespace subiekt2sklep.Formatki.Sklep
{
    partial class DocumentHistory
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
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentHistory));
            this.dgOrders = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dodajDoKolejkiZamówienieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajDoKolejkiFakturęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajDoKolejkiParagonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajDoKolejkiStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usuńRekordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders.MasterTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dgOrders
            // 
            this.dgOrders.AutoScroll = true;
            this.dgOrders.ContextMenuStrip = this.contextMenuStrip1;
            this.dgOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgOrders.EnableGestures = false;
            this.dgOrders.EnableHotTracking = false;
            this.dgOrders.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.dgOrders.Location = new System.Drawing.Point(0, 0);
            this.dgOrders.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgOrders.MasterTemplate.AllowAddNewRow = false;
            this.dgOrders.MasterTemplate.AllowCellContextMenu = false;
            this.dgOrders.MasterTemplate.AllowColumnChooser = false;
            this.dgOrders.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgOrders.MasterTemplate.AllowDragToGroup = false;
            this.dgOrders.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgOrders.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewDecimalColumn1.DataType = typeof(long);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.FieldName = "doc_Id";
            gridViewDecimalColumn1.HeaderText = "Id";
            gridViewDecimalColumn1.IsPinned = true;
            gridViewDecimalColumn1.Name = "doc_Id";
            gridViewDecimalColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 100;
            gridViewComboBoxColumn1.FieldName = "doc_TypeId";
            gridViewComboBoxColumn1.HeaderText = "Typ";
            gridViewComboBoxColumn1.Name = "doc_TypeId";
            gridViewComboBoxColumn1.Width = 250;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "dok_SubiektId";
            gridViewTextBoxColumn1.HeaderText = "Id Subiekt";
            gridViewTextBoxColumn1.Name = "dok_SubiektId";
            gridViewTextBoxColumn1.Width = 120;
            gridViewTextBoxColumn2.FieldName = "doc_Number";
            gridViewTextBoxColumn2.HeaderText = "Numer";
            gridViewTextBoxColumn2.Name = "doc_Number";
            gridViewTextBoxColumn2.Width = 175;
            gridViewTextBoxColumn3.FieldName = "dok_ERPNumber";
            gridViewTextBoxColumn3.HeaderText = "Numer ERP";
            gridViewTextBoxColumn3.Name = "dok_ERPNumber";
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn4.DataType = typeof(long);
            gridViewTextBoxColumn4.FieldName = "dok_ShopOrderID";
            gridViewTextBoxColumn4.HeaderText = "Id zamówienia sklepu";
            gridViewTextBoxColumn4.Name = "dok_ShopOrderID";
            gridViewTextBoxColumn4.Width = 150;
            gridViewTextBoxColumn5.FieldName = "doc_Status";
            gridViewTextBoxColumn5.HeaderText = "Status";
            gridViewTextBoxColumn5.Name = "doc_Status";
            gridViewTextBoxColumn5.Width = 150;
            gridViewDateTimeColumn1.FieldName = "doc_Date";
            gridViewDateTimeColumn1.HeaderText = "Data";
            gridViewDateTimeColumn1.Name = "doc_Date";
            gridViewDateTimeColumn1.Width = 150;
            gridViewTextBoxColumn6.FieldName = "doc_Info";
            gridViewTextBoxColumn6.HeaderText = "Informacje";
            gridViewTextBoxColumn6.Name = "doc_Info";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 113;
            gridViewTextBoxColumn7.FieldName = "doc_Msg";
            gridViewTextBoxColumn7.HeaderText = "Komunikat";
            gridViewTextBoxColumn7.Name = "doc_Msg";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 113;
            this.dgOrders.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDecimalColumn1,
            gridViewComboBoxColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7});
            this.dgOrders.MasterTemplate.EnableFiltering = true;
            this.dgOrders.MasterTemplate.EnableGrouping = false;
            this.dgOrders.MasterTemplate.EnablePaging = true;
            this.dgOrders.MasterTemplate.PageSize = 500;
            this.dgOrders.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgOrders.Name = "dgOrders";
            this.dgOrders.ReadOnly = true;
            this.dgOrders.Size = new System.Drawing.Size(1483, 519);
            this.dgOrders.TabIndex = 4;
            this.dgOrders.ThemeName = "Windows11";
            this.dgOrders.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dgOrders_Copying);
            this.dgOrders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgOrders_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dodajDoKolejkiZamówienieToolStripMenuItem,
            this.dodajDoKolejkiFakturęToolStripMenuItem,
            this.dodajDoKolejkiParagonToolStripMenuItem,
            this.dodajDoKolejkiStatusToolStripMenuItem,
            this.usuńRekordToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(229, 134);
            // 
            // dodajDoKolejkiZamówienieToolStripMenuItem
            // 
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiZamówienieToolStripMenuItem.Image")));
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Name = "dodajDoKolejkiZamówienieToolStripMenuItem";
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Text = "Dodaj do kolejki zamówienie";
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Visible = false;
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiZamówienieToolStripMenuItem_Click);
            // 
            // dodajDoKolejkiFakturęToolStripMenuItem
            // 
            this.dodajDoKolejkiFakturęToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiFakturęToolStripMenuItem.Image")));
            this.dodajDoKolejkiFakturęToolStripMenuItem.Name = "dodajDoKolejkiFakturęToolStripMenuItem";
            this.dodajDoKolejkiFakturęToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.dodajDoKolejkiFakturęToolStripMenuItem.Text = "Dodaj do kolejki fakturę";
            this.dodajDoKolejkiFakturęToolStripMenuItem.Visible = false;
            this.dodajDoKolejkiFakturęToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiFakturęToolStripMenuItem_Click);
            // 
            // dodajDoKolejkiParagonToolStripMenuItem
            // 
            this.dodajDoKolejkiParagonToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiParagonToolStripMenuItem.Image")));
            this.dodajDoKolejkiParagonToolStripMenuItem.Name = "dodajDoKolejkiParagonToolStripMenuItem";
            this.dodajDoKolejkiParagonToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.dodajDoKolejkiParagonToolStripMenuItem.Text = "Dodaj do kolejki paragon";
            this.dodajDoKolejkiParagonToolStripMenuItem.Visible = false;
            this.dodajDoKolejkiParagonToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiParagonToolStripMenuItem_Click);
            // 
            // dodajDoKolejkiStatusToolStripMenuItem
            // 
            this.dodajDoKolejkiStatusToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiStatusToolStripMenuItem.Image")));
            this.dodajDoKolejkiStatusToolStripMenuItem.Name = "dodajDoKolejkiStatusToolStripMenuItem";
            this.dodajDoKolejkiStatusToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.dodajDoKolejkiStatusToolStripMenuItem.Text = "Dodaj do kolejki status";
            this.dodajDoKolejkiStatusToolStripMenuItem.Visible = false;
            this.dodajDoKolejkiStatusToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiStatusToolStripMenuItem_Click);
            // 
            // usuńRekordToolStripMenuItem
            // 
            this.usuńRekordToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usuńRekordToolStripMenuItem.Image")));
            this.usuńRekordToolStripMenuItem.Name = "usuńRekordToolStripMenuItem";
            this.usuńRekordToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.usuńRekordToolStripMenuItem.Text = "Usuń rekord";
            this.usuńRekordToolStripMenuItem.Click += new System.EventHandler(this.usuńRekordToolStripMenuItem_Click);
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(319, 123);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(70, 70);
            this.radWaitingBar1.TabIndex = 3;
            this.radWaitingBar1.Text = "radWaitingBar1";
            this.radWaitingBar1.ThemeName = "Windows11";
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
            // DocumentHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1483, 519);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.dgOrders);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DocumentHistory";
            this.Text = "Historia";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.DocumentHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private Telerik.WinControls.UI.RadGridView dgOrders;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiZamówienieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiFakturęToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiParagonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usuńRekordToolStripMenuItem;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
    }
}
