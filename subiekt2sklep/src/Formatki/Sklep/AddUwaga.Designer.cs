namespace subiekt2sklep.Formatki.Sklep
{
    partial class AddUwaga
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
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddUwaga));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.dGVuwagi = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.tplUwaga = new System.Windows.Forms.TableLayoutPanel();
            this.butAdd = new System.Windows.Forms.Button();
            this.panelMain = new System.Windows.Forms.Panel();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.bwAdd = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dGVuwagi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVuwagi.MasterTemplate)).BeginInit();
            this.dGVuwagi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            this.tplUwaga.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVuwagi
            // 
            this.tplUwaga.SetColumnSpan(this.dGVuwagi, 2);
            this.dGVuwagi.Controls.Add(this.radWaitingBar1);
            this.dGVuwagi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVuwagi.EnableGestures = false;
            this.dGVuwagi.EnableHotTracking = false;
            this.dGVuwagi.Font = new System.Drawing.Font("Segoe UI", 10.2F);
            this.dGVuwagi.Location = new System.Drawing.Point(0, 0);
            this.dGVuwagi.Margin = new System.Windows.Forms.Padding(0);
            // 
            // 
            // 
            this.dGVuwagi.MasterTemplate.AllowAddNewRow = false;
            this.dGVuwagi.MasterTemplate.AllowCellContextMenu = false;
            this.dGVuwagi.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVuwagi.MasterTemplate.AllowDeleteRow = false;
            this.dGVuwagi.MasterTemplate.AllowDragToGroup = false;
            this.dGVuwagi.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewCheckBoxColumn1.FieldName = "IsAdd";
            gridViewCheckBoxColumn1.HeaderText = "Dodaj";
            gridViewCheckBoxColumn1.Name = "IsAdd";
            gridViewCheckBoxColumn1.Width = 100;
            gridViewComboBoxColumn1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            gridViewComboBoxColumn1.DataType = typeof(int);
            gridViewComboBoxColumn1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            gridViewComboBoxColumn1.FieldName = "Name";
            gridViewComboBoxColumn1.HeaderText = "Nazwa";
            gridViewComboBoxColumn1.MaxWidth = 300;
            gridViewComboBoxColumn1.MinWidth = 300;
            gridViewComboBoxColumn1.Name = "Name";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 300;
            this.dGVuwagi.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewCheckBoxColumn1,
            gridViewComboBoxColumn1});
            this.dGVuwagi.MasterTemplate.EnableFiltering = true;
            this.dGVuwagi.MasterTemplate.EnableGrouping = false;
            this.dGVuwagi.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVuwagi.Name = "dGVuwagi";
            this.dGVuwagi.Size = new System.Drawing.Size(690, 406);
            this.dGVuwagi.TabIndex = 1;
            this.dGVuwagi.ThemeName = "Windows11";
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(157, 144);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(4);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(376, 118);
            this.radWaitingBar1.TabIndex = 2;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(188, 125);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingIndicatorSize = new System.Drawing.Size(188, 125);
            ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingSpeed = 100;
            ((Telerik.WinControls.UI.WaitingBarContentElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0))).WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            ((Telerik.WinControls.UI.WaitingBarSeparatorElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0).GetChildAt(0))).Dash = false;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // tplUwaga
            // 
            this.tplUwaga.ColumnCount = 2;
            this.tplUwaga.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplUwaga.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tplUwaga.Controls.Add(this.dGVuwagi, 0, 0);
            this.tplUwaga.Controls.Add(this.butAdd, 1, 1);
            this.tplUwaga.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tplUwaga.Location = new System.Drawing.Point(0, 0);
            this.tplUwaga.Name = "tplUwaga";
            this.tplUwaga.RowCount = 2;
            this.tplUwaga.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplUwaga.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tplUwaga.Size = new System.Drawing.Size(690, 436);
            this.tplUwaga.TabIndex = 2;
            // 
            // butAdd
            // 
            this.butAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butAdd.Location = new System.Drawing.Point(348, 409);
            this.butAdd.Name = "butAdd";
            this.butAdd.Size = new System.Drawing.Size(339, 24);
            this.butAdd.TabIndex = 2;
            this.butAdd.Text = "Dodaj";
            this.butAdd.UseVisualStyleBackColor = true;
            this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.tplUwaga);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(690, 436);
            this.panelMain.TabIndex = 3;
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // bwAdd
            // 
            this.bwAdd.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAdd_DoWork);
            this.bwAdd.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwAdd_RunWorkerCompleted);
            // 
            // AddUwaga
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 436);
            this.Controls.Add(this.panelMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AddUwaga";
            this.Text = "Dodaj uwagi";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.AddUwaga_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVuwagi.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVuwagi)).EndInit();
            this.dGVuwagi.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            this.tplUwaga.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.UI.RadGridView dGVuwagi;
        private System.Windows.Forms.TableLayoutPanel tplUwaga;
        private System.Windows.Forms.Button butAdd;
        private System.Windows.Forms.Panel panelMain;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.ComponentModel.BackgroundWorker bwAdd;
    }
}
