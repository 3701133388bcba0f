namespace subiekt2sklep.Formatki.Sklep
{
    partial class ShopCache
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.RadGridView dGVrap;
        private System.ComponentModel.BackgroundWorker bwDel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopCache));
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dGVrap = new Telerik.WinControls.UI.RadGridView();
            this.bwDel = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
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
            this.radWaitingBar1.Location = new System.Drawing.Point(261, 103);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 14;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = (Telerik.WinControls.Enumerations.WaitingBarStyles)4;
            // 
            // dGVrap
            // 
            this.dGVrap.AutoScroll = true;
            this.dGVrap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVrap.EnableGestures = false;
            this.dGVrap.Font = new System.Drawing.Font("Arial Narrow", 10.2F);
            this.dGVrap.Location = new System.Drawing.Point(0, 0);
            this.dGVrap.Margin = new System.Windows.Forms.Padding(4);
            // 
            // dGVrap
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
            gridViewCheckBoxColumn1.HeaderText = "Zaznacz";
            gridViewCheckBoxColumn1.Name = "Mark";
            gridViewCheckBoxColumn1.Width = 34;
            gridViewDecimalColumn1.DataType = typeof(long);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.Expression = "";
            gridViewDecimalColumn1.FieldName = "Id";
            gridViewDecimalColumn1.HeaderText = "Identyfikator";
            gridViewDecimalColumn1.Name = "Id";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 70;
            gridViewDecimalColumn2.DataType = typeof(long);
            gridViewDecimalColumn2.DecimalPlaces = 0;
            gridViewDecimalColumn2.FieldName = "ShopId";
            gridViewDecimalColumn2.HeaderText = "Identyfikator sklepu";
            gridViewDecimalColumn2.Name = "ShopId";
            gridViewDecimalColumn2.ReadOnly = true;
            gridViewDecimalColumn2.Width = 130;
            gridViewTextBoxColumn1.FieldName = "Name";
            gridViewTextBoxColumn1.HeaderText = "Nazwa";
            gridViewTextBoxColumn1.MinWidth = 350;
            gridViewTextBoxColumn1.Name = "Name";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 350;
            gridViewTextBoxColumn2.FieldName = "SKU";
            gridViewTextBoxColumn2.HeaderText = "SKU";
            gridViewTextBoxColumn2.Name = "SKU";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 82;
            gridViewTextBoxColumn3.FieldName = "ParentSKU";
            gridViewTextBoxColumn3.HeaderText = "Rodzic listingu";
            gridViewTextBoxColumn3.Name = "ParentSKU";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 148;
            gridViewDecimalColumn3.DataType = typeof(long);
            gridViewDecimalColumn3.FieldName = "ParentId";
            gridViewDecimalColumn3.HeaderText = "Id rodzica";
            gridViewDecimalColumn3.Name = "ParentId";
            gridViewDecimalColumn3.ReadOnly = true;
            gridViewDecimalColumn3.Width = 70;
            gridViewTextBoxColumn4.FieldName = "AdditionalInformation";
            gridViewTextBoxColumn4.HeaderText = "Informacje dodatkowe";
            gridViewTextBoxColumn4.Name = "AdditionalInformation";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 94;
            gridViewComboBoxColumn1.FieldName = "Typ";
            gridViewComboBoxColumn1.HeaderText = "Typ";
            gridViewComboBoxColumn1.Name = "Typ";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 82;
            gridViewDateTimeColumn1.Expression = "";
            gridViewDateTimeColumn1.FieldName = "Updated";
            gridViewDateTimeColumn1.HeaderText = "Aktualizacja";
            gridViewDateTimeColumn1.Name = "Updated";
            gridViewDateTimeColumn1.Width = 70;
            this.dGVrap.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewDecimalColumn1,
            gridViewDecimalColumn2,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewDecimalColumn3,
            gridViewTextBoxColumn4,
            gridViewComboBoxColumn1,
            gridViewDateTimeColumn1});
            this.dGVrap.MasterTemplate.EnableFiltering = true;
            this.dGVrap.MasterTemplate.EnableGrouping = false;
            tableViewDefinition1.ShowHeaderCellButtons = true;
            this.dGVrap.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVrap.Name = "dGVrap";
            // 
            // 
            // 
            this.dGVrap.RootElement.MaxSize = new System.Drawing.Size(0, 0);
            this.dGVrap.ShowGroupPanel = false;
            this.dGVrap.Size = new System.Drawing.Size(1224, 444);
            this.dGVrap.TabIndex = 13;
            this.dGVrap.ThemeName = "Windows8";
            this.dGVrap.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVrap_KeyDown);
            this.dGVrap.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dGVrap_KeyPress);
            // 
            // bwDel
            // 
            this.bwDel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwDel_DoWork);
            this.bwDel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwDel_RunWorkerCompleted);
            // 
            // ShopCache
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1224, 444);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.dGVrap);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ShopCache";
            this.Text = "Cache";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.ShopCache_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ShopCache_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
