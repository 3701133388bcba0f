namespace subiekt2sklep.Formatki.Subiekt
{
	public partial class Stany
	{
		private void InitializeComponent()
		{
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
			Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn2 = new Telerik.WinControls.UI.GridViewDecimalColumn();
			Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn3 = new Telerik.WinControls.UI.GridViewDecimalColumn();
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Stany));
			this.panel1 = new System.Windows.Forms.Panel();
			this.dgProdukty = new Telerik.WinControls.UI.RadGridView();
			this.bwLoad = new System.ComponentModel.BackgroundWorker();
			this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
			this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
			this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgProdukty)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgProdukty.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			this.panel1.Controls.Add(this.dgProdukty);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Margin = new System.Windows.Forms.Padding(2);
			this.panel1.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1595347558 ^ 1595217140);
			this.panel1.Size = new System.Drawing.Size(989, 288);
			this.panel1.TabIndex = 0;
			this.dgProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgProdukty.EnableGestures = false;
			this.dgProdukty.Location = new System.Drawing.Point(0, 0);
			this.dgProdukty.Margin = new System.Windows.Forms.Padding(4);
			this.dgProdukty.MasterTemplate.AllowAddNewRow = false;
			this.dgProdukty.MasterTemplate.AllowCellContextMenu = false;
			this.dgProdukty.MasterTemplate.AllowColumnChooser = false;
			this.dgProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.dgProdukty.MasterTemplate.AllowDeleteRow = false;
			this.dgProdukty.MasterTemplate.AllowDragToGroup = false;
			this.dgProdukty.MasterTemplate.AllowEditRow = false;
			this.dgProdukty.MasterTemplate.AllowRowHeaderContextMenu = false;
			this.dgProdukty.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			gridViewTextBoxColumn1.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-89649965 << 2 ^ -358083990));
			gridViewTextBoxColumn1.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581309337);
			gridViewTextBoxColumn1.MaxWidth = 250;
			gridViewTextBoxColumn1.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410876693);
			gridViewTextBoxColumn1.Width = 250;
			gridViewTextBoxColumn2.AllowResize = false;
			gridViewTextBoxColumn2.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2030507795 ^ 2030420853);
			gridViewTextBoxColumn2.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-533091536 ^ -532971690);
			gridViewTextBoxColumn2.MaxWidth = 150;
			gridViewTextBoxColumn2.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1149916922 ^ 1149797020);
			gridViewTextBoxColumn2.ReadOnly = true;
			gridViewTextBoxColumn2.Width = 150;
			gridViewTextBoxColumn3.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371333287 ^ 371866001);
			gridViewTextBoxColumn3.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-923388974 ^ -923529038);
			gridViewTextBoxColumn3.MaxWidth = 175;
			gridViewTextBoxColumn3.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1284254207 ^ -1283721417);
			gridViewTextBoxColumn3.ReadOnly = true;
			gridViewTextBoxColumn3.Width = 175;
			gridViewTextBoxColumn4.AllowResize = false;
			gridViewTextBoxColumn4.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410361485);
			gridViewTextBoxColumn4.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(667917889 ^ 667900671);
			gridViewTextBoxColumn4.MaxWidth = 150;
			gridViewTextBoxColumn4.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1707421300 ^ 1707469514);
			gridViewTextBoxColumn4.ReadOnly = true;
			gridViewTextBoxColumn4.Width = 150;
			gridViewDecimalColumn1.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-(-267271448) ^ 266887064);
			gridViewDecimalColumn1.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371107984 ^ 370723344);
			gridViewDecimalColumn1.MaxWidth = 90;
			gridViewDecimalColumn1.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925393895);
			gridViewDecimalColumn1.ReadOnly = true;
			gridViewDecimalColumn1.Width = 90;
			gridViewDecimalColumn2.AllowResize = false;
			gridViewDecimalColumn2.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(786017094 + 1356311119) ^ 2142533253);
			gridViewDecimalColumn2.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-1497657066 << 5 ^ -680066608));
			gridViewDecimalColumn2.MaxWidth = 90;
			gridViewDecimalColumn2.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 668795451);
			gridViewDecimalColumn2.ReadOnly = true;
			gridViewDecimalColumn2.Width = 90;
			gridViewDecimalColumn3.FieldName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((199059569 << 1 ^ 397603254));
			gridViewDecimalColumn3.HeaderText = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1111395264 ^ 1110878890);
			gridViewDecimalColumn3.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371107984 ^ 370575812);
			gridViewDecimalColumn3.ReadOnly = true;
			gridViewDecimalColumn3.Width = 69;
			this.dgProdukty.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[]
			{
				gridViewTextBoxColumn1,
				gridViewTextBoxColumn2,
				gridViewTextBoxColumn3,
				gridViewTextBoxColumn4,
				gridViewDecimalColumn1,
				gridViewDecimalColumn2,
				gridViewDecimalColumn3
			});
			this.dgProdukty.MasterTemplate.EnableFiltering = true;
			this.dgProdukty.MasterTemplate.EnableGrouping = false;
			this.dgProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
			this.dgProdukty.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-979295373 ^ -979165249));
			this.dgProdukty.ReadOnly = true;
			this.dgProdukty.Size = new System.Drawing.Size(989, 288);
			this.dgProdukty.TabIndex = 1;
			this.dgProdukty.ThemeName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB((-1647623254 >> 5 ^ -51491733));
			this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
			this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(989, 288);
			this.Controls.Add(this.panel1);
			this.Icon = (System.Drawing.Icon)resources.GetObject(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-581087143 ^ -581089705));
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(19939790 ^ 20471886);
			this.Text = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(494219764 + 174255927) ^ 667943083);
			this.ThemeName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2008260996 ^ 2008266738);
			this.Load += new System.EventHandler(this.Stany_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgProdukty.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgProdukty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		private Telerik.WinControls.UI.RadGridView dgProdukty;

		private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;

		private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;

		private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;

		private System.Windows.Forms.Panel panel1;
	}
}
