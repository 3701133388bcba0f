namespace subiekt2sklep.Formatki.Automat
{
    partial class f_automatic_actions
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
            this.components = new System.ComponentModel.Container();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(f_automatic_actions));
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dGVActions = new Telerik.WinControls.UI.RadGridView();
            this.cMSGrid = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dodajAutomatyzacjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.edytujAutomatyzacjęToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.panelMain = new Telerik.WinControls.UI.RadPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dGVActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVActions.MasterTemplate)).BeginInit();
            this.cMSGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVActions
            // 
            this.dGVActions.AutoScroll = true;
            this.dGVActions.ContextMenuStrip = this.cMSGrid;
            this.dGVActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVActions.EnableGestures = false;
            this.dGVActions.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dGVActions.Location = new System.Drawing.Point(0, 0);
            this.dGVActions.Margin = new System.Windows.Forms.Padding(4);
            // 
            // 
            // 
            this.dGVActions.MasterTemplate.AllowAddNewRow = false;
            this.dGVActions.MasterTemplate.AllowCellContextMenu = false;
            this.dGVActions.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVActions.MasterTemplate.AllowDragToGroup = false;
            this.dGVActions.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.DataType = typeof(uint);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 68;
            gridViewTextBoxColumn2.FieldName = "Name";
            gridViewTextBoxColumn2.HeaderText = "Nazwa";
            gridViewTextBoxColumn2.Multiline = true;
            gridViewTextBoxColumn2.Name = "Name";
            gridViewTextBoxColumn2.Width = 81;
            gridViewTextBoxColumn3.FieldName = "Description";
            gridViewTextBoxColumn3.HeaderText = "Opis";
            gridViewTextBoxColumn3.Name = "Description";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewCheckBoxColumn1.FieldName = "Enable";
            gridViewCheckBoxColumn1.HeaderText = "Aktywna";
            gridViewCheckBoxColumn1.Name = "Enable";
            gridViewCheckBoxColumn1.Width = 87;
            gridViewComboBoxColumn1.DataType = typeof(int);
            gridViewComboBoxColumn1.FieldName = "TaskEvent";
            gridViewComboBoxColumn1.HeaderText = "Zdarzenie";
            gridViewComboBoxColumn1.Name = "TaskEvent";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 68;
            gridViewComboBoxColumn2.FieldName = "TaskAction";
            gridViewComboBoxColumn2.HeaderText = "Akcja";
            gridViewComboBoxColumn2.Name = "TaskAction";
            gridViewComboBoxColumn2.ReadOnly = true;
            gridViewComboBoxColumn2.Width = 81;
            gridViewTextBoxColumn4.DataType = typeof(int);
            gridViewTextBoxColumn4.FieldName = "AutoOrder";
            gridViewTextBoxColumn4.HeaderText = "Kolejność";
            gridViewTextBoxColumn4.Name = "AutoOrder";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 68;
            this.dGVActions.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewCheckBoxColumn1,
            gridViewComboBoxColumn1,
            gridViewComboBoxColumn2,
            gridViewTextBoxColumn4});
            this.dGVActions.MasterTemplate.EnableFiltering = true;
            this.dGVActions.MasterTemplate.EnableGrouping = false;
            this.dGVActions.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVActions.Name = "dGVActions";
            this.dGVActions.ShowItemToolTips = false;
            this.dGVActions.Size = new System.Drawing.Size(1023, 470);
            this.dGVActions.TabIndex = 4;
            this.dGVActions.ThemeName = "Windows11";
            this.dGVActions.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVActions_RowsChanged);
            // 
            // cMSGrid
            // 
            this.cMSGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dodajAutomatyzacjiToolStripMenuItem,
            this.edytujAutomatyzacjęToolStripMenuItem});
            this.cMSGrid.Name = "cMSGrid";
            this.cMSGrid.Size = new System.Drawing.Size(188, 48);
            // 
            // dodajAutomatyzacjiToolStripMenuItem
            // 
            this.dodajAutomatyzacjiToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("dodajAutomatyzacjiToolStripMenuItem.Image")));
            this.dodajAutomatyzacjiToolStripMenuItem.Name = "dodajAutomatyzacjiToolStripMenuItem";
            this.dodajAutomatyzacjiToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.dodajAutomatyzacjiToolStripMenuItem.Text = "Dodaj automatyzację";
            this.dodajAutomatyzacjiToolStripMenuItem.Click += new System.EventHandler(this.dodajAutomatyzacjiToolStripMenuItem_Click);
            // 
            // edytujAutomatyzacjęToolStripMenuItem
            // 
            this.edytujAutomatyzacjęToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("edytujAutomatyzacjęToolStripMenuItem.Image")));
            this.edytujAutomatyzacjęToolStripMenuItem.Name = "edytujAutomatyzacjęToolStripMenuItem";
            this.edytujAutomatyzacjęToolStripMenuItem.Size = new System.Drawing.Size(187, 22);
            this.edytujAutomatyzacjęToolStripMenuItem.Text = "Edytuj automatyzację";
            this.edytujAutomatyzacjęToolStripMenuItem.Click += new System.EventHandler(this.edytujAutomatyzacjęToolStripMenuItem_Click);
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(467, 191);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(88, 88);
            this.radWaitingBar1.TabIndex = 5;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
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
            // panelMain
            // 
            this.panelMain.Controls.Add(this.dGVActions);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1023, 470);
            this.panelMain.TabIndex = 6;
            // 
            // f_automatic_actions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1023, 470);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.radWaitingBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "f_automatic_actions";
            this.Text = "Automatyzacje";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.f_automatic_actions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVActions.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVActions)).EndInit();
            this.cMSGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadGridView dGVActions;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadPanel panelMain;
        private System.Windows.Forms.ContextMenuStrip cMSGrid;
        private System.Windows.Forms.ToolStripMenuItem dodajAutomatyzacjiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem edytujAutomatyzacjęToolStripMenuItem;
    }
}
