namespace subiekt2sklep.Formatki
{
    partial class sklep_kategoria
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
            this.tLPkategorie = new System.Windows.Forms.TableLayoutPanel();
            this.dgKategorie = new Telerik.WinControls.UI.RadGridView();
            this.butExport = new System.Windows.Forms.Button();
            this.butPrzerwij = new System.Windows.Forms.Button();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.bWexport = new System.ComponentModel.BackgroundWorker();
            this.tLPkategorie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgKategorie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKategorie.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tLPkategorie
            // 
            this.tLPkategorie.ColumnCount = 2;
            this.tLPkategorie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPkategorie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tLPkategorie.Controls.Add(this.dgKategorie, 0, 0);
            this.tLPkategorie.Controls.Add(this.butExport, 0, 1);
            this.tLPkategorie.Controls.Add(this.butPrzerwij, 1, 1);
            this.tLPkategorie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPkategorie.Name = "tLPkategorie";
            this.tLPkategorie.RowCount = 2;
            this.tLPkategorie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPkategorie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tLPkategorie.Size = new System.Drawing.Size(900, 560);
            this.tLPkategorie.TabIndex = 0;
            // 
            // dgKategorie
            // 
            this.tLPkategorie.SetColumnSpan(this.dgKategorie, 2);
            this.dgKategorie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgKategorie.MasterTemplate.AllowAddNewRow = false;
            this.dgKategorie.MasterTemplate.AllowDeleteRow = false;
            this.dgKategorie.MasterTemplate.AllowEditRow = false;
            this.dgKategorie.MasterTemplate.AutoGenerateColumns = true;
            this.dgKategorie.MasterTemplate.EnableFiltering = true;
            this.dgKategorie.Name = "dgKategorie";
            this.dgKategorie.ReadOnly = true;
            this.dgKategorie.ShowGroupPanel = false;
            this.dgKategorie.TabIndex = 0;
            // 
            // butExport
            // 
            this.butExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butExport.Name = "butExport";
            this.butExport.TabIndex = 1;
            this.butExport.Text = "Zapisz kategorie w ERP";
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
            // sklep_kategoria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.tLPkategorie);
            this.Name = "sklep_kategoria";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kategorie sklepu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.sklep_kategoria_FormClosing);
            this.Load += new System.EventHandler(this.sklep_kategoria_Load);
            this.tLPkategorie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgKategorie.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgKategorie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tLPkategorie;
        private Telerik.WinControls.UI.RadGridView dgKategorie;
        private System.Windows.Forms.Button butExport;
        private System.Windows.Forms.Button butPrzerwij;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private System.ComponentModel.BackgroundWorker bWload;
        private System.ComponentModel.BackgroundWorker bWexport;
    }
}
