namespace valroDex.Formatka
{
    partial class dbConfig
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.lbSerwer = new System.Windows.Forms.Label();
            this.tbSerwer = new System.Windows.Forms.TextBox();
            this.cbWindows = new System.Windows.Forms.CheckBox();
            this.lbUzytkownik = new System.Windows.Forms.Label();
            this.tbUzytkownik = new System.Windows.Forms.TextBox();
            this.lbHaslo = new System.Windows.Forms.Label();
            this.tbHaslo = new System.Windows.Forms.TextBox();
            this.lbBaza = new System.Windows.Forms.Label();
            this.tbBaza = new System.Windows.Forms.TextBox();
            this.butBaza = new System.Windows.Forms.Button();
            this.lbApi = new System.Windows.Forms.Label();
            this.tbApi = new System.Windows.Forms.TextBox();
            this.lbPomoc = new System.Windows.Forms.Label();
            this.butTest = new System.Windows.Forms.Button();
            this.butZapisz = new System.Windows.Forms.Button();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbSerwer
            // 
            this.lbSerwer.Location = new System.Drawing.Point(12, 18);
            this.lbSerwer.Name = "lbSerwer";
            this.lbSerwer.Size = new System.Drawing.Size(100, 20);
            this.lbSerwer.TabIndex = 0;
            this.lbSerwer.Text = "Serwer SQL:";
            // 
            // tbSerwer
            // 
            this.tbSerwer.Location = new System.Drawing.Point(120, 15);
            this.tbSerwer.Name = "tbSerwer";
            this.tbSerwer.Size = new System.Drawing.Size(250, 22);
            this.tbSerwer.TabIndex = 1;
            // 
            // cbWindows
            // 
            this.cbWindows.Location = new System.Drawing.Point(120, 45);
            this.cbWindows.Name = "cbWindows";
            this.cbWindows.Size = new System.Drawing.Size(250, 22);
            this.cbWindows.TabIndex = 2;
            this.cbWindows.Text = "Autentykacja Windows";
            this.cbWindows.UseVisualStyleBackColor = true;
            this.cbWindows.CheckedChanged += new System.EventHandler(this.cbWindows_CheckedChanged);
            // 
            // lbUzytkownik
            // 
            this.lbUzytkownik.Location = new System.Drawing.Point(12, 78);
            this.lbUzytkownik.Name = "lbUzytkownik";
            this.lbUzytkownik.Size = new System.Drawing.Size(100, 20);
            this.lbUzytkownik.TabIndex = 3;
            this.lbUzytkownik.Text = "Użytkownik:";
            // 
            // tbUzytkownik
            // 
            this.tbUzytkownik.Location = new System.Drawing.Point(120, 75);
            this.tbUzytkownik.Name = "tbUzytkownik";
            this.tbUzytkownik.Size = new System.Drawing.Size(250, 22);
            this.tbUzytkownik.TabIndex = 4;
            // 
            // lbHaslo
            // 
            this.lbHaslo.Location = new System.Drawing.Point(12, 108);
            this.lbHaslo.Name = "lbHaslo";
            this.lbHaslo.Size = new System.Drawing.Size(100, 20);
            this.lbHaslo.TabIndex = 5;
            this.lbHaslo.Text = "Hasło:";
            // 
            // tbHaslo
            // 
            this.tbHaslo.Location = new System.Drawing.Point(120, 105);
            this.tbHaslo.Name = "tbHaslo";
            this.tbHaslo.Size = new System.Drawing.Size(250, 22);
            this.tbHaslo.TabIndex = 6;
            this.tbHaslo.UseSystemPasswordChar = true;
            // 
            // lbBaza
            // 
            this.lbBaza.Location = new System.Drawing.Point(12, 138);
            this.lbBaza.Name = "lbBaza";
            this.lbBaza.Size = new System.Drawing.Size(100, 20);
            this.lbBaza.TabIndex = 7;
            this.lbBaza.Text = "Baza danych:";
            // 
            // tbBaza
            // 
            this.tbBaza.Location = new System.Drawing.Point(120, 135);
            this.tbBaza.Name = "tbBaza";
            this.tbBaza.Size = new System.Drawing.Size(215, 22);
            this.tbBaza.TabIndex = 8;
            // 
            // butBaza
            // 
            this.butBaza.Location = new System.Drawing.Point(340, 134);
            this.butBaza.Name = "butBaza";
            this.butBaza.Size = new System.Drawing.Size(30, 24);
            this.butBaza.TabIndex = 9;
            this.butBaza.Text = "...";
            this.butBaza.UseVisualStyleBackColor = true;
            this.butBaza.Click += new System.EventHandler(this.butBaza_Click);
            // 
            // lbApi
            // 
            this.lbApi.Location = new System.Drawing.Point(12, 168);
            this.lbApi.Name = "lbApi";
            this.lbApi.Size = new System.Drawing.Size(100, 20);
            this.lbApi.TabIndex = 10;
            this.lbApi.Text = "Adres API:";
            // 
            // tbApi
            // 
            this.tbApi.Location = new System.Drawing.Point(120, 165);
            this.tbApi.Name = "tbApi";
            this.tbApi.Size = new System.Drawing.Size(250, 22);
            this.tbApi.TabIndex = 11;
            this.tbApi.ReadOnly = true;
            // 
            // lbPomoc
            // 
            this.lbPomoc.Location = new System.Drawing.Point(12, 195);
            this.lbPomoc.Name = "lbPomoc";
            this.lbPomoc.Size = new System.Drawing.Size(358, 36);
            this.lbPomoc.TabIndex = 12;
            this.lbPomoc.Text = "Podaj serwer i dane logowania serwera SQL, na którym pracuje baza programu ERP.";
            // 
            // butTest
            // 
            this.butTest.Location = new System.Drawing.Point(12, 240);
            this.butTest.Name = "butTest";
            this.butTest.Size = new System.Drawing.Size(100, 28);
            this.butTest.TabIndex = 13;
            this.butTest.Text = "Test";
            this.butTest.UseVisualStyleBackColor = true;
            this.butTest.Click += new System.EventHandler(this.butTest_Click);
            // 
            // butZapisz
            // 
            this.butZapisz.Location = new System.Drawing.Point(164, 240);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(100, 28);
            this.butZapisz.TabIndex = 14;
            this.butZapisz.Text = "Zapisz";
            this.butZapisz.UseVisualStyleBackColor = true;
            this.butZapisz.Click += new System.EventHandler(this.butZapisz_Click);
            // 
            // butAnuluj
            // 
            this.butAnuluj.Location = new System.Drawing.Point(270, 240);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(100, 28);
            this.butAnuluj.TabIndex = 15;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
            // 
            // dbConfig
            // 
            this.AcceptButton = this.butZapisz;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new System.Drawing.Size(384, 280);
            this.Controls.Add(this.lbSerwer);
            this.Controls.Add(this.tbSerwer);
            this.Controls.Add(this.cbWindows);
            this.Controls.Add(this.lbUzytkownik);
            this.Controls.Add(this.tbUzytkownik);
            this.Controls.Add(this.lbHaslo);
            this.Controls.Add(this.tbHaslo);
            this.Controls.Add(this.lbBaza);
            this.Controls.Add(this.tbBaza);
            this.Controls.Add(this.butBaza);
            this.Controls.Add(this.lbApi);
            this.Controls.Add(this.tbApi);
            this.Controls.Add(this.lbPomoc);
            this.Controls.Add(this.butTest);
            this.Controls.Add(this.butZapisz);
            this.Controls.Add(this.butAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dbConfig";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Konfiguracja połączenia z bazą MS SQL";
            this.Load += new System.EventHandler(this.dbConfig_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbSerwer;
        private System.Windows.Forms.TextBox tbSerwer;
        private System.Windows.Forms.CheckBox cbWindows;
        private System.Windows.Forms.Label lbUzytkownik;
        private System.Windows.Forms.TextBox tbUzytkownik;
        private System.Windows.Forms.Label lbHaslo;
        private System.Windows.Forms.TextBox tbHaslo;
        private System.Windows.Forms.Label lbBaza;
        private System.Windows.Forms.TextBox tbBaza;
        private System.Windows.Forms.Button butBaza;
        private System.Windows.Forms.Label lbApi;
        private System.Windows.Forms.TextBox tbApi;
        private System.Windows.Forms.Label lbPomoc;
        private System.Windows.Forms.Button butTest;
        private System.Windows.Forms.Button butZapisz;
        private System.Windows.Forms.Button butAnuluj;
    }
}
