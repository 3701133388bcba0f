namespace allegro_api.Formatki.Allegro
{
    partial class a_polaDodatkowe2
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn3 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn4 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn5 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn6 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources= new System.ComponentModel.ComponentResourceManager(typeof(a_polaDodatkowe2));
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgPolaDod = new Telerik.WinControls.UI.RadGridView();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme2 = new Telerik.WinControls.Themes.Windows8Theme();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPolaDod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPolaDod.MasterTemplate)).BeginInit();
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
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.dgPolaDod);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1012, 479);
            this.panel1.TabIndex = 5;
            // 
            // dgPolaDod
            // 
            this.dgPolaDod.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPolaDod.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgPolaDod.Location = new System.Drawing.Point(0, 0);
            this.dgPolaDod.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dgPolaDod.MasterTemplate.AllowAddNewRow = false;
            this.dgPolaDod.MasterTemplate.AllowCellContextMenu = false;
            this.dgPolaDod.MasterTemplate.AllowColumnChooser = false;
            this.dgPolaDod.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgPolaDod.MasterTemplate.AllowColumnReorder = false;
            this.dgPolaDod.MasterTemplate.AllowDeleteRow = false;
            this.dgPolaDod.MasterTemplate.AllowDragToGroup = false;
            this.dgPolaDod.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 75;
            gridViewTextBoxColumn2.FieldName = "Nazwa";
            gridViewTextBoxColumn2.HeaderText = "Nazwa";
            gridViewTextBoxColumn2.Name = "Nazwa";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 150;
            gridViewTextBoxColumn3.FieldName = "Allegro";
            gridViewTextBoxColumn3.HeaderText = "FID";
            gridViewTextBoxColumn3.Name = "Allegro";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 90;
            gridViewCheckBoxColumn1.FieldName = "Aktywne";
            gridViewCheckBoxColumn1.HeaderText = "Aktywne";
            gridViewCheckBoxColumn1.Name = "Aktywne";
            gridViewCheckBoxColumn1.Width = 90;
            gridViewCheckBoxColumn2.FieldName = "Wymagane";
            gridViewCheckBoxColumn2.HeaderText = "Wymagane";
            gridViewCheckBoxColumn2.Name = "Wymagane";
            gridViewCheckBoxColumn2.ReadOnly = true;
            gridViewCheckBoxColumn2.Width = 90;
            gridViewCheckBoxColumn3.FieldName = "PN";
            gridViewCheckBoxColumn3.HeaderText = "Pole PN";
            gridViewCheckBoxColumn3.Name = "PN";
            gridViewCheckBoxColumn3.Width = 90;
            gridViewCheckBoxColumn4.FieldName = "Producer";
            gridViewCheckBoxColumn4.HeaderText = "Pole producenta";
            gridViewCheckBoxColumn4.Name = "Producer";
            gridViewCheckBoxColumn4.Width = 110;
            gridViewCheckBoxColumn5.FieldName = "requiredForProduct";
            gridViewCheckBoxColumn5.HeaderText = "Wymagane dla produktu";
            gridViewCheckBoxColumn5.Name = "requiredForProduct";
            gridViewCheckBoxColumn5.ReadOnly = true;
            gridViewCheckBoxColumn5.Width = 150;
            gridViewCheckBoxColumn6.FieldName = "describesProduct";
            gridViewCheckBoxColumn6.HeaderText = "Opis produktu";
            gridViewCheckBoxColumn6.Name = "describesProduct";
            gridViewCheckBoxColumn6.ReadOnly = true;
            gridViewCheckBoxColumn6.Width = 125;
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewCheckBoxColumn1);
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewCheckBoxColumn2);
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewCheckBoxColumn3);
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewCheckBoxColumn4);
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewCheckBoxColumn5);
            this.dgPolaDod.MasterTemplate.Columns.Add(gridViewCheckBoxColumn6);
            this.dgPolaDod.MasterTemplate.EnableFiltering = true;
            this.dgPolaDod.MasterTemplate.EnableGrouping = false;
            this.dgPolaDod.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgPolaDod.Name = "dgPolaDod";
            this.dgPolaDod.ShowGroupPanel = false;
            this.dgPolaDod.Size = new System.Drawing.Size(1012, 479);
            this.dgPolaDod.TabIndex = 5;
            this.dgPolaDod.ThemeName = "Windows11";
            this.dgPolaDod.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dgPolaDod_RowsChanged);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(248, 113);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(148, 146);
            this.radWaitingBar1.TabIndex = 6;
            this.radWaitingBar1.ThemeName = "Windows8";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.Custom;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // a_polaDodatkowe2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1012, 479);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "a_polaDodatkowe2";
            this.Text = "Pola dodatkowe";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.a_polaDodatkowe2_FormClosing);
            this.Load += new System.EventHandler(this.a_polaDodatkowe2_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPolaDod.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPolaDod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.Windows.Forms.Panel panel1;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadGridView dgPolaDod;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme2;
    }
}
