namespace allegro_api.Formatki
{
    partial class a_kategorie_drzewko
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button butZapisz;
        private System.Windows.Forms.GroupBox gBKat;
        private Telerik.WinControls.UI.RadTreeView rTVCategories;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.Windows.Forms.TableLayoutPanel tLPMain;
        private Telerik.WinControls.UI.RadTextBox txtSearchBox;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_kategorie_drzewko));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.butZapisz = new System.Windows.Forms.Button();
            this.gBKat = new System.Windows.Forms.GroupBox();
            this.rTVCategories = new Telerik.WinControls.UI.RadTreeView();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.tLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.txtSearchBox = new Telerik.WinControls.UI.RadTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.gBKat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTVCategories)).BeginInit();
            this.tLPMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.butZapisz, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.gBKat, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(539, 585);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // butZapisz
            // 
            this.butZapisz.Location = new System.Drawing.Point(4, 552);
            this.butZapisz.Margin = new System.Windows.Forms.Padding(4);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(100, 28);
            this.butZapisz.TabIndex = 1;
            this.butZapisz.Text = "Powrót";
            this.butZapisz.UseVisualStyleBackColor = true;
            this.butZapisz.Click += new System.EventHandler(this.butZapisz_Click);
            // 
            // gBKat
            // 
            this.gBKat.Controls.Add(this.tLPMain);
            this.gBKat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gBKat.Location = new System.Drawing.Point(4, 4);
            this.gBKat.Margin = new System.Windows.Forms.Padding(4);
            this.gBKat.Name = "gBKat";
            this.gBKat.Padding = new System.Windows.Forms.Padding(4);
            this.gBKat.Size = new System.Drawing.Size(531, 540);
            this.gBKat.TabIndex = 2;
            this.gBKat.TabStop = false;
            this.gBKat.Text = "Wybór kategorii";
            // 
            // rTVCategories
            // 
            this.rTVCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rTVCategories.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rTVCategories.ItemHeight = 40;
            this.rTVCategories.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.rTVCategories.LineStyle = Telerik.WinControls.UI.TreeLineStyle.Solid;
            this.rTVCategories.Location = new System.Drawing.Point(3, 28);
            this.rTVCategories.Name = "rTVCategories";
            this.rTVCategories.Size = new System.Drawing.Size(517, 482);
            this.rTVCategories.TabIndex = 0;
            this.rTVCategories.ThemeName = "Windows8";
            this.rTVCategories.NodeMouseClick += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.rTVCategories_NodeMouseClick);
            // 
            // tLPMain
            // 
            this.tLPMain.ColumnCount = 1;
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPMain.Controls.Add(this.rTVCategories, 0, 1);
            this.tLPMain.Controls.Add(this.txtSearchBox, 0, 0);
            this.tLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPMain.Location = new System.Drawing.Point(4, 23);
            this.tLPMain.Name = "tLPMain";
            this.tLPMain.RowCount = 2;
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPMain.Size = new System.Drawing.Size(523, 513);
            this.tLPMain.TabIndex = 1;
            // 
            // txtSearchBox
            // 
            this.txtSearchBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearchBox.Location = new System.Drawing.Point(3, 3);
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.Size = new System.Drawing.Size(517, 20);
            this.txtSearchBox.TabIndex = 1;
            this.txtSearchBox.Text = "Wpisz szukaną kategorię";
            this.txtSearchBox.ThemeName = "Windows8";
            this.txtSearchBox.TextChanged += new System.EventHandler(this.txtSearchBox_TextChanged);
            this.txtSearchBox.Enter += new System.EventHandler(this.txtSearchBox_Enter);
            // 
            // a_kategorie_drzewko
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 585);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "a_kategorie_drzewko";
            this.Text = "Kategorie";
            this.ThemeName = "Windows11";
            this.Load += new System.EventHandler(this.a_kategorie_drzewko_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.gBKat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rTVCategories)).EndInit();
            this.tLPMain.ResumeLayout(false);
            this.tLPMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
