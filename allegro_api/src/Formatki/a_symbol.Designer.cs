namespace allegro_api.Formatki
{
    partial class a_symbol
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_symbol));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.dgvSymbole = new Telerik.WinControls.UI.RadGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.butWiele = new System.Windows.Forms.Button();
            this.chkZaznaczWiele = new System.Windows.Forms.CheckBox();
            this.chkNazwa = new System.Windows.Forms.CheckBox();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbole.MasterTemplate)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.dgvSymbole, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(916, 414);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // dgvSymbole
            // 
            this.dgvSymbole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSymbole.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgvSymbole.Location = new System.Drawing.Point(4, 85);
            this.dgvSymbole.Margin = new System.Windows.Forms.Padding(4);
            // 
            // dgvSymbole
            // 
            this.dgvSymbole.MasterTemplate.AllowAddNewRow = false;
            this.dgvSymbole.MasterTemplate.AllowCellContextMenu = false;
            this.dgvSymbole.MasterTemplate.AllowColumnChooser = false;
            this.dgvSymbole.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgvSymbole.MasterTemplate.AllowColumnReorder = false;
            this.dgvSymbole.MasterTemplate.AllowDeleteRow = false;
            this.dgvSymbole.MasterTemplate.AllowDragToGroup = false;
            this.dgvSymbole.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn4.DataType = typeof(int);
            gridViewTextBoxColumn4.FieldName = "tw_Id";
            gridViewTextBoxColumn4.HeaderText = "Id";
            gridViewTextBoxColumn4.Name = "tw_Id";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 75;
            gridViewTextBoxColumn2.DataType = typeof(int);
            gridViewTextBoxColumn2.FieldName = "tw_Rodzaj";
            gridViewTextBoxColumn2.HeaderText = "Rodzaj";
            gridViewTextBoxColumn2.Name = "tw_Rodzaj";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 75;
            gridViewTextBoxColumn1.FieldName = "tw_Symbol";
            gridViewTextBoxColumn1.HeaderText = "Symbol";
            gridViewTextBoxColumn1.Name = "tw_Symbol";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 125;
            gridViewTextBoxColumn3.DataType = typeof(string);
            gridViewTextBoxColumn3.FieldName = "tw_Nazwa";
            gridViewTextBoxColumn3.HeaderText = "Nazwa";
            gridViewTextBoxColumn3.Name = "tw_Nazwa";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 150;
            gridViewTextBoxColumn5.FieldName = "tw_Opis";
            gridViewTextBoxColumn5.HeaderText = "Opis";
            gridViewTextBoxColumn5.MaxWidth = 600;
            gridViewTextBoxColumn5.MinWidth = 400;
            gridViewTextBoxColumn5.Name = "tw_Opis";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 400;
            gridViewTextBoxColumn6.DataType = typeof(short);
            gridViewTextBoxColumn6.FieldName = "Ilosc";
            gridViewTextBoxColumn6.HeaderText = "Ilość wirtualnych";
            gridViewTextBoxColumn6.Name = "Ilosc";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 125;
            this.dgvSymbole.MasterTemplate.Columns.Add(gridViewTextBoxColumn4);
            this.dgvSymbole.MasterTemplate.Columns.Add(gridViewTextBoxColumn2);
            this.dgvSymbole.MasterTemplate.Columns.Add(gridViewTextBoxColumn1);
            this.dgvSymbole.MasterTemplate.Columns.Add(gridViewTextBoxColumn3);
            this.dgvSymbole.MasterTemplate.Columns.Add(gridViewTextBoxColumn5);
            this.dgvSymbole.MasterTemplate.Columns.Add(gridViewTextBoxColumn6);
            this.dgvSymbole.MasterTemplate.EnableFiltering = true;
            this.dgvSymbole.MasterTemplate.EnableGrouping = false;
            this.dgvSymbole.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgvSymbole.Name = "dgvSymbole";
            this.dgvSymbole.ShowGroupPanel = false;
            this.dgvSymbole.Size = new System.Drawing.Size(908, 325);
            this.dgvSymbole.TabIndex = 5;
            this.dgvSymbole.ThemeName = "Windows11";
            this.dgvSymbole.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dgvSymbole_CellDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.butWiele);
            this.panel1.Controls.Add(this.chkZaznaczWiele);
            this.panel1.Controls.Add(this.chkNazwa);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(910, 75);
            this.panel1.TabIndex = 4;
            // 
            // butWiele
            // 
            this.butWiele.Location = new System.Drawing.Point(344, 7);
            this.butWiele.Margin = new System.Windows.Forms.Padding(2);
            this.butWiele.Name = "butWiele";
            this.butWiele.Size = new System.Drawing.Size(107, 23);
            this.butWiele.TabIndex = 7;
            this.butWiele.Text = "Dodaj wiele";
            this.butWiele.UseVisualStyleBackColor = true;
            this.butWiele.Visible = false;
            this.butWiele.Click += new System.EventHandler(this.button1_Click);
            // 
            // chkZaznaczWiele
            // 
            this.chkZaznaczWiele.AutoSize = true;
            this.chkZaznaczWiele.Location = new System.Drawing.Point(54, 8);
            this.chkZaznaczWiele.Margin = new System.Windows.Forms.Padding(2);
            this.chkZaznaczWiele.Name = "chkZaznaczWiele";
            this.chkZaznaczWiele.Size = new System.Drawing.Size(172, 23);
            this.chkZaznaczWiele.TabIndex = 6;
            this.chkZaznaczWiele.Text = "Zaznacz wiele rekordów";
            this.chkZaznaczWiele.UseVisualStyleBackColor = true;
            this.chkZaznaczWiele.CheckedChanged += new System.EventHandler(this.chkZaznaczWiele_CheckedChanged);
            // 
            // chkNazwa
            // 
            this.chkNazwa.AutoSize = true;
            this.chkNazwa.Location = new System.Drawing.Point(54, 35);
            this.chkNazwa.Margin = new System.Windows.Forms.Padding(2);
            this.chkNazwa.Name = "chkNazwa";
            this.chkNazwa.Size = new System.Drawing.Size(270, 23);
            this.chkNazwa.TabIndex = 5;
            this.chkNazwa.Text = "skopiuj nazwę do produktu wirtualnego";
            this.chkNazwa.UseVisualStyleBackColor = true;
            // 
            // a_symbol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(916, 414);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "a_symbol";
            this.Text = "Znajdź produkt";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.a_symbol_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbole.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbole)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkNazwa;
        private System.Windows.Forms.CheckBox chkZaznaczWiele;
        private System.Windows.Forms.Button butWiele;
        private Telerik.WinControls.UI.RadGridView dgvSymbole;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
    }
}
