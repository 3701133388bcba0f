namespace subiekt2sklep.Formatki
{
    partial class sklep_rap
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
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(sklep_rap));
            this.panel1 = new System.Windows.Forms.Panel();
            this.dGVrap = new Telerik.WinControls.UI.RadGridView();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.dGVrap);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1292, 588);
            this.panel1.TabIndex = 0;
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
            this.dGVrap.MasterTemplate.AllowEditRow = false;
            this.dGVrap.MasterTemplate.EnableFiltering = true;
            this.dGVrap.MasterTemplate.EnableGrouping = false;
            this.dGVrap.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVrap.Name = "dGVrap";
            this.dGVrap.ReadOnly = true;
            this.dGVrap.ShowGroupPanel = false;
            this.dGVrap.Size = new System.Drawing.Size(1292, 588);
            this.dGVrap.TabIndex = 0;
            this.dGVrap.ThemeName = "Windows11";
            this.dGVrap.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dGVrap_CellDoubleClick);
            this.dGVrap.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dGVrap_Copying);
            // 
            // sklep_rap
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(1292, 588);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "sklep_rap";
            this.Text = "Raport";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.sklep_rap_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVrap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private Telerik.WinControls.UI.RadGridView dGVrap;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
    }
}
