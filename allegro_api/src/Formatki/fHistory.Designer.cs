namespace allegro_api.Formatki
{
    partial class fHistory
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
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn1 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn2 = new Telerik.WinControls.UI.GridViewDateTimeColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fHistory));
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.dgHistories = new Telerik.WinControls.UI.RadGridView();
            this.panelMain = new System.Windows.Forms.Panel();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistories.MasterTemplate)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // dgHistories
            // 
            this.dgHistories.AutoGenerateHierarchy = true;
            this.dgHistories.AutoScroll = true;
            this.dgHistories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgHistories.EnableGestures = false;
            this.dgHistories.EnableHotTracking = false;
            this.dgHistories.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F);
            this.dgHistories.Location = new System.Drawing.Point(0, 0);
            this.dgHistories.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgHistories.MasterTemplate.AllowAddNewRow = false;
            this.dgHistories.MasterTemplate.AllowCellContextMenu = false;
            this.dgHistories.MasterTemplate.AllowColumnChooser = false;
            this.dgHistories.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgHistories.MasterTemplate.AllowDeleteRow = false;
            this.dgHistories.MasterTemplate.AllowDragToGroup = false;
            this.dgHistories.MasterTemplate.AllowEditRow = false;
            this.dgHistories.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dgHistories.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
            gridViewDecimalColumn1.DataType = typeof(int);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.FieldName = "log_Id";
            gridViewDecimalColumn1.HeaderText = "Id";
            gridViewDecimalColumn1.IsPinned = true;
            gridViewDecimalColumn1.Name = "log_Id";
            gridViewDecimalColumn1.PinPosition = Telerik.WinControls.UI.PinnedColumnPosition.Left;
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewDecimalColumn1.Width = 154;
            gridViewTextBoxColumn1.FieldName = "NumerERP";
            gridViewTextBoxColumn1.HeaderText = "Numer z ERP";
            gridViewTextBoxColumn1.Name = "NumerERP";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 148;
            gridViewTextBoxColumn2.FieldName = "ShopOrder";
            gridViewTextBoxColumn2.HeaderText = "Numer sklepu";
            gridViewTextBoxColumn2.Name = "ShopOrder";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 148;
            gridViewComboBoxColumn1.FieldName = "log_Typ";
            gridViewComboBoxColumn1.HeaderText = "Typ";
            gridViewComboBoxColumn1.Name = "log_Typ";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 398;
            gridViewDateTimeColumn1.FieldName = "log_Data";
            gridViewDateTimeColumn1.FormatString = "{0:yyyy-MM-dd HH:mm:ss}";
            gridViewDateTimeColumn1.HeaderText = "Data dodania";
            gridViewDateTimeColumn1.Name = "log_Data";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 142;
            gridViewCheckBoxColumn1.FieldName = "log_IsScheduled";
            gridViewCheckBoxColumn1.HeaderText = "Do wykonania";
            gridViewCheckBoxColumn1.Name = "log_IsScheduled";
            gridViewCheckBoxColumn1.ReadOnly = true;
            gridViewCheckBoxColumn1.Width = 142;
            gridViewDateTimeColumn2.FieldName = "log_ExecutionDate";
            gridViewDateTimeColumn2.FormatString = "{0:yyyy-MM-dd HH:mm:ss}";
            gridViewDateTimeColumn2.HeaderText = "Data wykonania";
            gridViewDateTimeColumn2.Name = "log_ExecutionDate";
            gridViewDateTimeColumn2.ReadOnly = true;
            gridViewDateTimeColumn2.Width = 143;
            this.dgHistories.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewDecimalColumn1,
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewComboBoxColumn1,
            gridViewDateTimeColumn1,
            gridViewCheckBoxColumn1,
            gridViewDateTimeColumn2});
            this.dgHistories.MasterTemplate.EnableFiltering = true;
            this.dgHistories.MasterTemplate.EnableGrouping = false;
            this.dgHistories.MasterTemplate.EnablePaging = true;
            this.dgHistories.MasterTemplate.PageSize = 500;
            this.dgHistories.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgHistories.Name = "dgHistories";
            this.dgHistories.Size = new System.Drawing.Size(1290, 425);
            this.dgHistories.TabIndex = 5;
            this.dgHistories.ThemeName = "Windows8";
            this.dgHistories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgHistories_KeyDown);
            // 
            // panelMain
            // 
            this.panelMain.AutoScroll = true;
            this.panelMain.AutoSize = true;
            this.panelMain.Controls.Add(this.dgHistories);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1290, 425);
            this.panelMain.TabIndex = 6;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(464, 139);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(5);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(138, 138);
            this.radWaitingBar1.TabIndex = 7;
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(78, 22);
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
            // fHistory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1290, 425);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.panelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fHistory";
            this.Text = "Historia zamówienia";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.fHistory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgHistories.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgHistories)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.UI.RadGridView dgHistories;
        private System.Windows.Forms.Panel panelMain;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
    }
}
