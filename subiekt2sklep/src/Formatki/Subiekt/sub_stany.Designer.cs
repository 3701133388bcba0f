namespace subiekt2sklep.Formatki.Subiekt
{
    partial class sub_stany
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
            this.tLPstany = new System.Windows.Forms.TableLayoutPanel();
            this.dgStany = new Telerik.WinControls.UI.RadGridView();
            this.butExport = new System.Windows.Forms.Button();
            this.butPrzerwij = new System.Windows.Forms.Button();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.tLPstany.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgStany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgStany.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tLPstany
            // 
            this.tLPstany.ColumnCount = 2;
            this.tLPstany.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPstany.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPstany.Controls.Add(this.dgStany, 0, 0);
            this.tLPstany.Controls.Add(this.butExport, 0, 1);
            this.tLPstany.Controls.Add(this.butPrzerwij, 1, 1);
            this.tLPstany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPstany.Name = "tLPstany";
            this.tLPstany.RowCount = 2;
            this.tLPstany.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPstany.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tLPstany.Size = new System.Drawing.Size(900, 560);
            this.tLPstany.TabIndex = 0;
            // 
            // dgStany
            // 
            this.tLPstany.SetColumnSpan(this.dgStany, 2);
            this.dgStany.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgStany.MasterTemplate.AllowAddNewRow = false;
            this.dgStany.MasterTemplate.AllowDeleteRow = false;
            this.dgStany.MasterTemplate.AllowEditRow = false;
            this.dgStany.MasterTemplate.AutoGenerateColumns = true;
            this.dgStany.MasterTemplate.EnableFiltering = true;
            this.dgStany.Name = "dgStany";
            this.dgStany.ReadOnly = true;
            this.dgStany.ShowGroupPanel = false;
            this.dgStany.TabIndex = 0;
            // 
            // butExport
            // 
            this.butExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butExport.Name = "butExport";
            this.butExport.TabIndex = 1;
            this.butExport.Text = "Eksportuj stany";
            this.butExport.Click += new System.EventHandler(this.butExport_Click);
            // 
            // butPrzerwij
            // 
            this.butPrzerwij.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butPrzerwij.Name = "butPrzerwij";
            this.butPrzerwij.TabIndex = 2;
            this.butPrzerwij.Text = "Przerwij operację";
            this.butPrzerwij.Click += new System.EventHandler(this.butPrzerwij_Click);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.Size = new System.Drawing.Size(130, 24);
            this.radWaitingBar1.TabIndex = 3;
            // 
            // bWload
            // 
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            this.bWload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
            // 
            // bWexport
            // 
            this.bWexport.WorkerReportsProgress = true;
            this.bWexport.WorkerSupportsCancellation = true;
            this.bWexport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWexport_DoWork);
            this.bWexport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWexport_ProgressChanged);
            this.bWexport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWexport_RunWorkerCompleted);
            // 
            // sub_stany
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.tLPstany);
            this.Name = "sub_stany";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stany magazynowe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.sub_stany_FormClosing);
            this.Load += new System.EventHandler(this.sub_stany_Load);
            this.tLPstany.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgStany.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgStany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tLPstany;
        private Telerik.WinControls.UI.RadGridView dgStany;
        private System.Windows.Forms.Button butExport;
        private System.Windows.Forms.Button butPrzerwij;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private System.ComponentModel.BackgroundWorker bWload;
        public System.ComponentModel.BackgroundWorker bWexport;
    }
}
