namespace subiekt2sklep.Formatki.Sklep
{
    partial class OrderHistory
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderHistory));
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn3 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn4 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn11 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn12 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn13 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn14 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dodajDoKolejkiZamówienieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajDoKolejkiFakturęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajDoKolejkiParagonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajDoKolejkiStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usuńRekordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUnpack = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.dgOrders = new Telerik.WinControls.UI.RadGridView();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.panelMain = new Telerik.WinControls.UI.RadPanel();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dodajDoKolejkiZamówienieToolStripMenuItem,
            this.dodajDoKolejkiFakturęToolStripMenuItem,
            this.dodajDoKolejkiParagonToolStripMenuItem,
            this.dodajDoKolejkiStatusToolStripMenuItem,
            this.usuńRekordToolStripMenuItem,
            this.tsmiUnpack,
            this.tsmiShowHistory});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(229, 186);
            // 
            // dodajDoKolejkiZamówienieToolStripMenuItem
            // 
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiZamówienieToolStripMenuItem.Image")));
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Name = "dodajDoKolejkiZamówienieToolStripMenuItem";
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Text = "";
            this.dodajDoKolejkiZamówienieToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiZamówienieToolStripMenuItem_Click);
            // 
            // dodajDoKolejkiFakturęToolStripMenuItem
            // 
            this.dodajDoKolejkiFakturęToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiFakturęToolStripMenuItem.Image")));
            this.dodajDoKolejkiFakturęToolStripMenuItem.Name = "dodajDoKolejkiFakturęToolStripMenuItem";
            this.dodajDoKolejkiFakturęToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.dodajDoKolejkiFakturęToolStripMenuItem.Text = "";
            this.dodajDoKolejkiFakturęToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiFakturęToolStripMenuItem_Click);
            // 
            // dodajDoKolejkiParagonToolStripMenuItem
            // 
            this.dodajDoKolejkiParagonToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiParagonToolStripMenuItem.Image")));
            this.dodajDoKolejkiParagonToolStripMenuItem.Name = "dodajDoKolejkiParagonToolStripMenuItem";
            this.dodajDoKolejkiParagonToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.dodajDoKolejkiParagonToolStripMenuItem.Text = "";
            this.dodajDoKolejkiParagonToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiParagonToolStripMenuItem_Click);
            // 
            // dodajDoKolejkiStatusToolStripMenuItem
            // 
            this.dodajDoKolejkiStatusToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajDoKolejkiStatusToolStripMenuItem.Image")));
            this.dodajDoKolejkiStatusToolStripMenuItem.Name = "dodajDoKolejkiStatusToolStripMenuItem";
            this.dodajDoKolejkiStatusToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.dodajDoKolejkiStatusToolStripMenuItem.Text = "";
            this.dodajDoKolejkiStatusToolStripMenuItem.Click += new System.EventHandler(this.dodajDoKolejkiStatusToolStripMenuItem_Click);
            // 
            // usuńRekordToolStripMenuItem
            // 
            this.usuńRekordToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usuńRekordToolStripMenuItem.Image")));
            this.usuńRekordToolStripMenuItem.Name = "usuńRekordToolStripMenuItem";
            this.usuńRekordToolStripMenuItem.Size = new System.Drawing.Size(228, 26);
            this.usuńRekordToolStripMenuItem.Text = "";
            this.usuńRekordToolStripMenuItem.Click += new System.EventHandler(this.usuńRekordToolStripMenuItem_Click);
            // 
            // tsmiUnpack
            // 
            this.tsmiUnpack.Image = ((System.Drawing.Image)(resources.GetObject("tsmiUnpack.Image")));
            this.tsmiUnpack.Name = "tsmiUnpack";
            this.tsmiUnpack.Size = new System.Drawing.Size(228, 26);
            this.tsmiUnpack.Text = "";
            this.tsmiUnpack.Click += new System.EventHandler(this.tsmiUnpack_Click);
            // 
            // tsmiShowHistory
            // 
            this.tsmiShowHistory.Image = ((System.Drawing.Image)(resources.GetObject("tsmiShowHistory.Image")));
            this.tsmiShowHistory.Name = "tsmiShowHistory";
            this.tsmiShowHistory.Size = new System.Drawing.Size(228, 26);
            this.tsmiShowHistory.Text = "";
            this.tsmiShowHistory.Click += new System.EventHandler(this.tsmiShowHistory_Click);
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(696, 211);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(70, 70);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.Text = "";
            this.radWaitingBar1.ThemeName = "";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // dgOrders
            // 
            this.dgOrders.AutoScroll = true;
            this.dgOrders.ContextMenuStrip = this.contextMenuStrip1;
            this.dgOrders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgOrders.EnableGestures = false;
            this.dgOrders.EnableHotTracking = false;
            this.dgOrders.Font = new System.Drawing.Font("", 10.2F);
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
            gridViewDecimalColumn1.DataType = typeof(long);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.FieldName = "lz_Id";
            gridViewDecimalColumn1.HeaderText = "";
            gridViewDecimalColumn1.IsPinned = true;
            gridViewDecimalColumn1.Name = "";
            gridViewDecimalColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 95;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "";
            gridViewTextBoxColumn1.HeaderText = "";
            gridViewTextBoxColumn1.Name = "";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 105;
            gridViewTextBoxColumn2.FieldName = "";
            gridViewTextBoxColumn2.HeaderText = "";
            gridViewTextBoxColumn2.Name = "";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 150;
            gridViewTextBoxColumn3.FieldName = "lz_NumerSklepu";
            gridViewTextBoxColumn3.HeaderText = "";
            gridViewTextBoxColumn3.Name = "lz_NumerSklepu";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn4.DataType = typeof(long);
            gridViewTextBoxColumn4.FieldName = "lz_IdSklepu";
            gridViewTextBoxColumn4.HeaderText = "";
            gridViewTextBoxColumn4.Name = "lz_IdSklepu";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 125;
            gridViewDateTimeColumn1.FieldName = "";
            gridViewDateTimeColumn1.HeaderText = "";
            gridViewDateTimeColumn1.Name = "";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 125;
            gridViewTextBoxColumn5.FieldName = "";
            gridViewTextBoxColumn5.HeaderText = "";
            gridViewTextBoxColumn5.Name = "";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 125;
            gridViewTextBoxColumn6.FieldName = "";
            gridViewTextBoxColumn6.HeaderText = "";
            gridViewTextBoxColumn6.Name = "";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 125;
            gridViewTextBoxColumn7.FieldName = "";
            gridViewTextBoxColumn7.HeaderText = "";
            gridViewTextBoxColumn7.Name = "";
            gridViewTextBoxColumn7.ReadOnly = true;
            gridViewTextBoxColumn7.Width = 125;
            gridViewDecimalColumn2.FieldName = "";
            gridViewDecimalColumn2.HeaderText = "";
            gridViewDecimalColumn2.Name = "";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 100;
            gridViewCheckBoxColumn1.FieldName = "";
            gridViewCheckBoxColumn1.HeaderText = "";
            gridViewCheckBoxColumn1.Name = "";
            gridViewCheckBoxColumn1.ReadOnly = true;
            gridViewCheckBoxColumn1.Width = 95;
            gridViewCheckBoxColumn2.FieldName = "";
            gridViewCheckBoxColumn2.HeaderText = "";
            gridViewCheckBoxColumn2.Name = "";
            gridViewCheckBoxColumn2.ReadOnly = true;
            gridViewCheckBoxColumn2.Width = 95;
            gridViewComboBoxColumn1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            gridViewComboBoxColumn1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            gridViewComboBoxColumn1.FieldName = "lz_Marketplace";
            gridViewComboBoxColumn1.HeaderText = "";
            gridViewComboBoxColumn1.Name = "lz_Marketplace";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 150;
            gridViewCheckBoxColumn3.FieldName = "";
            gridViewCheckBoxColumn3.HeaderText = "";
            gridViewCheckBoxColumn3.Name = "";
            gridViewCheckBoxColumn3.ReadOnly = true;
            gridViewCheckBoxColumn3.Width = 95;
            gridViewCheckBoxColumn4.FieldName = "";
            gridViewCheckBoxColumn4.HeaderText = "";
            gridViewCheckBoxColumn4.Name = "";
            gridViewCheckBoxColumn4.ReadOnly = true;
            gridViewCheckBoxColumn4.Width = 95;
            gridViewTextBoxColumn8.FieldName = "";
            gridViewTextBoxColumn8.HeaderText = "";
            gridViewTextBoxColumn8.Name = "";
            gridViewTextBoxColumn8.ReadOnly = true;
            gridViewTextBoxColumn8.Width = 120;
            gridViewTextBoxColumn9.FieldName = "";
            gridViewTextBoxColumn9.HeaderText = "";
            gridViewTextBoxColumn9.Name = "";
            gridViewTextBoxColumn9.ReadOnly = true;
            gridViewTextBoxColumn9.Width = 120;
            gridViewTextBoxColumn10.FieldName = "";
            gridViewTextBoxColumn10.HeaderText = "";
            gridViewTextBoxColumn10.Name = "";
            gridViewTextBoxColumn10.ReadOnly = true;
            gridViewTextBoxColumn10.Width = 150;
            gridViewTextBoxColumn11.FieldName = "";
            gridViewTextBoxColumn11.HeaderText = "";
            gridViewTextBoxColumn11.Name = "";
            gridViewTextBoxColumn11.ReadOnly = true;
            gridViewTextBoxColumn11.Width = 150;
            gridViewTextBoxColumn12.FieldName = "";
            gridViewTextBoxColumn12.HeaderText = "";
            gridViewTextBoxColumn12.Name = "";
            gridViewTextBoxColumn12.ReadOnly = true;
            gridViewTextBoxColumn12.Width = 120;
            gridViewTextBoxColumn13.FieldName = "lz_GUID";
            gridViewTextBoxColumn13.HeaderText = "";
            gridViewTextBoxColumn13.Name = "lz_GUID";
            gridViewTextBoxColumn13.ReadOnly = true;
            gridViewTextBoxColumn13.Width = 150;
            gridViewTextBoxColumn14.FieldName = "";
            gridViewTextBoxColumn14.HeaderText = "";
            gridViewTextBoxColumn14.Name = "";
            this.dgOrders.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDecimalColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7,
            gridViewDecimalColumn2,
            gridViewCheckBoxColumn1,
            gridViewCheckBoxColumn2,
            gridViewComboBoxColumn1,
            gridViewCheckBoxColumn3,
            gridViewCheckBoxColumn4,
            gridViewTextBoxColumn8,
            gridViewTextBoxColumn9,
            gridViewTextBoxColumn10,
            gridViewTextBoxColumn11,
            gridViewTextBoxColumn12,
            gridViewTextBoxColumn13,
            gridViewTextBoxColumn14});
            this.dgOrders.MasterTemplate.EnableFiltering = true;
            this.dgOrders.MasterTemplate.EnableGrouping = false;
            this.dgOrders.MasterTemplate.EnablePaging = true;
            this.dgOrders.MasterTemplate.PageSize = 1000;
            this.dgOrders.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgOrders.Name = "dgOrders";
            this.dgOrders.ReadOnly = true;
            this.dgOrders.Size = new System.Drawing.Size(1528, 492);
            this.dgOrders.TabIndex = 3;
            this.dgOrders.ThemeName = "";
            this.dgOrders.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dgOrders_Copying);
            this.dgOrders.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgOrders_KeyDown);
            // 
            // panelMain
            // 
            this.panelMain.AutoSize = true;
            this.panelMain.Controls.Add(this.dgOrders);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1528, 492);
            this.panelMain.TabIndex = 4;
            // 
            // OrderHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1528, 492);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.radWaitingBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OrderHistory";
            this.Text = "";
            this.ThemeName = "";
            this.Load += new System.EventHandler(this.OrderHistory_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiZamówienieToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiFakturęToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiParagonToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dodajDoKolejkiStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usuńRekordToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadGridView dgOrders;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private System.Windows.Forms.ToolStripMenuItem tsmiUnpack;
        private Telerik.WinControls.UI.RadPanel panelMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiShowHistory;
    }
}
