namespace subiekt2sklep.Formatki.Sklep
{
    partial class ShopProducts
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
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn4 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn5 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn6 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopProducts));
            this.dGVrap = new Telerik.WinControls.UI.RadGridView();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.bwDel = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVrap
            // 
            this.dGVrap.AutoScroll = true;
            this.dGVrap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVrap.EnableGestures = false;
            this.dGVrap.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.dGVrap.Location = new System.Drawing.Point(0, 0);
            this.dGVrap.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dGVrap.MasterTemplate.AllowAddNewRow = false;
            this.dGVrap.MasterTemplate.AllowCellContextMenu = false;
            this.dGVrap.MasterTemplate.AllowColumnChooser = false;
            this.dGVrap.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVrap.MasterTemplate.AllowDeleteRow = false;
            this.dGVrap.MasterTemplate.AllowDragToGroup = false;
            gridViewCheckBoxColumn1.CheckFilteredRows = false;
            gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
            gridViewCheckBoxColumn1.FieldName = "Mark";
            gridViewCheckBoxColumn1.HeaderText = "";
            gridViewCheckBoxColumn1.Name = "Mark";
            gridViewCheckBoxColumn1.Width = 81;
            gridViewDecimalColumn1.DataType = typeof(long);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.Expression = "";
            gridViewDecimalColumn1.FieldName = "psk_Id";
            gridViewDecimalColumn1.HeaderText = "Id";
            gridViewDecimalColumn1.Name = "psk_Id";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 70;
            gridViewDecimalColumn2.DataType = typeof(long);
            gridViewDecimalColumn2.DecimalPlaces = 0;
            gridViewDecimalColumn2.FieldName = "psk_Produkt";
            gridViewDecimalColumn2.HeaderText = "Id produktu";
            gridViewDecimalColumn2.Name = "psk_Produkt";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 130;
            gridViewDecimalColumn3.DataType = typeof(long);
            gridViewDecimalColumn3.FieldName = "psk_IdSklepu";
            gridViewDecimalColumn3.HeaderText = "Id w sklepie";
            gridViewDecimalColumn3.Name = "psk_IdSklepu";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewDecimalColumn3.Width = 142;
            gridViewTextBoxColumn1.FieldName = "psk_Nazwa";
            gridViewTextBoxColumn1.HeaderText = "Nazwa";
            gridViewTextBoxColumn1.MinWidth = 350;
            gridViewTextBoxColumn1.Name = "psk_Nazwa";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 350;
            gridViewTextBoxColumn2.FieldName = "psk_Kod";
            gridViewTextBoxColumn2.HeaderText = "Kod";
            gridViewTextBoxColumn2.Name = "psk_Kod";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 82;
            gridViewTextBoxColumn3.FieldName = "psk_Paczka";
            gridViewTextBoxColumn3.HeaderText = "Paczka";
            gridViewTextBoxColumn3.Name = "psk_Paczka";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 128;
            gridViewDateTimeColumn1.Expression = "";
            gridViewDateTimeColumn1.FieldName = "psk_Modyfikacja";
            gridViewDateTimeColumn1.HeaderText = "Modyfikacja";
            gridViewDateTimeColumn1.Name = "psk_Modyfikacja";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 111;
            gridViewDecimalColumn4.FieldName = "psk_Cena";
            gridViewDecimalColumn4.HeaderText = "Cena";
            gridViewDecimalColumn4.Name = "psk_Cena";
            gridViewDecimalColumn4.ReadOnly = true;
            gridViewDecimalColumn4.Width = 138;
            gridViewDecimalColumn5.FieldName = "psk_Ilosc";
            gridViewDecimalColumn5.HeaderText = "Ilość";
            gridViewDecimalColumn5.Name = "psk_Ilosc";
            gridViewDecimalColumn5.ReadOnly = true;
            gridViewDecimalColumn5.Width = 141;
            gridViewDecimalColumn6.DataType = typeof(long);
            gridViewDecimalColumn6.FieldName = "psk_Atrybut";
            gridViewDecimalColumn6.HeaderText = "Atrybut";
            gridViewDecimalColumn6.Name = "psk_Atrybut";
            gridViewDecimalColumn6.ReadOnly = true;
            gridViewDecimalColumn6.Width = 144;
            gridViewComboBoxColumn1.FieldName = "Typ";
            gridViewComboBoxColumn1.HeaderText = "Typ";
            gridViewComboBoxColumn1.Name = "Typ";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 82;
            this.dGVrap.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewDecimalColumn1,
            gridViewDecimalColumn2,
            gridViewDecimalColumn3,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewDateTimeColumn1,
            gridViewDecimalColumn4,
            gridViewDecimalColumn5,
            gridViewDecimalColumn6,
            gridViewComboBoxColumn1});
            this.dGVrap.MasterTemplate.EnableFiltering = true;
            this.dGVrap.MasterTemplate.EnableGrouping = false;
            this.dGVrap.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVrap.Name = "dGVrap";
            this.dGVrap.ShowGroupPanel = false;
            this.dGVrap.Size = new System.Drawing.Size(1326, 482);
            this.dGVrap.TabIndex = 15;
            this.dGVrap.ThemeName = "Windows11";
            this.dGVrap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVrap_KeyDown);
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(126, 103);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 16;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // bwDel
            // 
            this.bwDel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDel_DoWork);
            this.bwDel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwDel_RunWorkerCompleted);
            // 
            // ShopProducts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1326, 482);
            this.Controls.Add(this.dGVrap);
            this.Controls.Add(this.radWaitingBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShopProducts";
            this.Text = "Produkty w sklepie";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.ShopProducts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.UI.RadGridView dGVrap;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private System.ComponentModel.BackgroundWorker bwDel;
    }
}
