namespace subiekt2sklep.Formatki.Harmonogram
{
    partial class TaskScheduler_OpcjeAktualizacji
    {
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Czyszczenie wszystkich używanych zasobów.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskScheduler_OpcjeAktualizacji));
            this.bWload = new System.ComponentModel.BackgroundWorker();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.rGBOpcjeAktualizacji = new Telerik.WinControls.UI.RadGroupBox();
            this.rBZapisz = new Telerik.WinControls.UI.RadButton();
            this.gBMetodaDokladna = new Telerik.WinControls.UI.RadGroupBox();
            this.chkCzyWymiary = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyPriorytety = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyKrotkiOpis = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyCenaSRP = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyCzasDostepnosci = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyNazwa = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyDostepnosci = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyOpis = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyWidok = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzySEO = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyEAN = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyProducent = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyWaga = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyKategoria = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyStan = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyVAT = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyCena = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyJM = new Telerik.WinControls.UI.RadCheckBox();
            this.gBMetodaSzybka = new Telerik.WinControls.UI.RadGroupBox();
            this.chkCzyDodatkoweOpcjeProduktu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyPolecany = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzySRPSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyCzasSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyStatusSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyWidokSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyStanSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyVATSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyCenaSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            ((System.ComponentModel.ISupportInitialize)(this.rGBOpcjeAktualizacji)).BeginInit();
            this.rGBOpcjeAktualizacji.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rBZapisz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gBMetodaDokladna)).BeginInit();
            this.gBMetodaDokladna.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyWymiary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyPriorytety)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyKrotkiOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCenaSRP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCzasDostepnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyDostepnosci)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyOpis)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyWidok)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzySEO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyEAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyProducent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyWaga)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyKategoria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyStan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyVAT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCena)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyJM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gBMetodaSzybka)).BeginInit();
            this.gBMetodaSzybka.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyDodatkoweOpcjeProduktu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyPolecany)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzySRPSzybka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCzasSzybka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyStatusSzybka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyWidokSzybka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyStanSzybka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyVATSzybka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCenaSzybka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // bWload
            // 
            this.bWload.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWload_DoWork);
            // 
            // rGBOpcjeAktualizacji
            // 
            this.rGBOpcjeAktualizacji.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.rGBOpcjeAktualizacji.Controls.Add(this.rBZapisz);
            this.rGBOpcjeAktualizacji.Controls.Add(this.gBMetodaDokladna);
            this.rGBOpcjeAktualizacji.Controls.Add(this.gBMetodaSzybka);
            this.rGBOpcjeAktualizacji.HeaderText = "Opcje aktualizacji";
            this.rGBOpcjeAktualizacji.Location = new System.Drawing.Point(12, 12);
            this.rGBOpcjeAktualizacji.Name = "rGBOpcjeAktualizacji";
            this.rGBOpcjeAktualizacji.Size = new System.Drawing.Size(872, 316);
            this.rGBOpcjeAktualizacji.TabIndex = 0;
            this.rGBOpcjeAktualizacji.Text = "Opcje aktualizacji";
            // 
            // rBZapisz
            // 
            this.rBZapisz.Location = new System.Drawing.Point(603, 261);
            this.rBZapisz.Name = "rBZapisz";
            this.rBZapisz.Size = new System.Drawing.Size(195, 49);
            this.rBZapisz.TabIndex = 40;
            this.rBZapisz.Text = "Zastosuj ustawienia";
            this.rBZapisz.ThemeName = "Windows8";
            this.rBZapisz.Click += new System.EventHandler(this.rBZapisz_Click);
            // 
            // gBMetodaDokladna
            // 
            this.gBMetodaDokladna.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gBMetodaDokladna.Controls.Add(this.chkCzyWymiary);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyPriorytety);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyKrotkiOpis);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyCenaSRP);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyCzasDostepnosci);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyNazwa);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyDostepnosci);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyOpis);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyWidok);
            this.gBMetodaDokladna.Controls.Add(this.chkCzySEO);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyEAN);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyProducent);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyWaga);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyKategoria);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyStan);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyVAT);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyCena);
            this.gBMetodaDokladna.Controls.Add(this.chkCzyJM);
            this.gBMetodaDokladna.HeaderText = "Metoda Dokładna";
            this.gBMetodaDokladna.Location = new System.Drawing.Point(373, 20);
            this.gBMetodaDokladna.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gBMetodaDokladna.Name = "gBMetodaDokladna";
            this.gBMetodaDokladna.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gBMetodaDokladna.Size = new System.Drawing.Size(486, 236);
            this.gBMetodaDokladna.TabIndex = 39;
            this.gBMetodaDokladna.TabStop = false;
            this.gBMetodaDokladna.Text = "Metoda Dokładna";
            // 
            // chkCzyWymiary
            // 
            this.chkCzyWymiary.Location = new System.Drawing.Point(230, 212);
            this.chkCzyWymiary.Margin = new System.Windows.Forms.Padding(4);
            this.chkCzyWymiary.Name = "chkCzyWymiary";
            this.chkCzyWymiary.Size = new System.Drawing.Size(182, 18);
            this.chkCzyWymiary.TabIndex = 17;
            this.chkCzyWymiary.Text = "Aktualizuj wymiary";
            // 
            // chkCzyPriorytety
            // 
            this.chkCzyPriorytety.Location = new System.Drawing.Point(230, 189);
            this.chkCzyPriorytety.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyPriorytety.Name = "chkCzyPriorytety";
            this.chkCzyPriorytety.Size = new System.Drawing.Size(239, 18);
            this.chkCzyPriorytety.TabIndex = 16;
            this.chkCzyPriorytety.Text = "Aktualizuj priorytety Amazon (sprz. dodatkow)";
            // 
            // chkCzyKrotkiOpis
            // 
            this.chkCzyKrotkiOpis.Location = new System.Drawing.Point(54, 63);
            this.chkCzyKrotkiOpis.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyKrotkiOpis.Name = "chkCzyKrotkiOpis";
            this.chkCzyKrotkiOpis.Size = new System.Drawing.Size(160, 18);
            this.chkCzyKrotkiOpis.TabIndex = 15;
            this.chkCzyKrotkiOpis.Text = "Aktualizuj wstęp do opisu";
            // 
            // chkCzyCenaSRP
            // 
            this.chkCzyCenaSRP.Location = new System.Drawing.Point(230, 42);
            this.chkCzyCenaSRP.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyCenaSRP.Name = "chkCzyCenaSRP";
            this.chkCzyCenaSRP.Size = new System.Drawing.Size(128, 18);
            this.chkCzyCenaSRP.TabIndex = 14;
            this.chkCzyCenaSRP.Text = "Aktualizuj cenę SRP";
            // 
            // chkCzyCzasDostepnosci
            // 
            this.chkCzyCzasDostepnosci.Location = new System.Drawing.Point(230, 168);
            this.chkCzyCzasDostepnosci.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyCzasDostepnosci.Name = "chkCzyCzasDostepnosci";
            this.chkCzyCzasDostepnosci.Size = new System.Drawing.Size(156, 18);
            this.chkCzyCzasDostepnosci.TabIndex = 13;
            this.chkCzyCzasDostepnosci.Text = "Aktualizuj czas dostępności";
            // 
            // chkCzyNazwa
            // 
            this.chkCzyNazwa.Location = new System.Drawing.Point(54, 21);
            this.chkCzyNazwa.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyNazwa.Name = "chkCzyNazwa";
            this.chkCzyNazwa.Size = new System.Drawing.Size(113, 18);
            this.chkCzyNazwa.TabIndex = 0;
            this.chkCzyNazwa.Text = "Aktualizuj nazwę";
            // 
            // chkCzyDostepnosci
            // 
            this.chkCzyDostepnosci.Location = new System.Drawing.Point(230, 147);
            this.chkCzyDostepnosci.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyDostepnosci.Name = "chkCzyDostepnosci";
            this.chkCzyDostepnosci.Size = new System.Drawing.Size(182, 18);
            this.chkCzyDostepnosci.TabIndex = 12;
            this.chkCzyDostepnosci.Text = "Aktualizuj komunikaty dostępności";
            // 
            // chkCzyOpis
            // 
            this.chkCzyOpis.Location = new System.Drawing.Point(54, 42);
            this.chkCzyOpis.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyOpis.Name = "chkCzyOpis";
            this.chkCzyOpis.Size = new System.Drawing.Size(110, 18);
            this.chkCzyOpis.TabIndex = 1;
            this.chkCzyOpis.Text = "Aktualizuj opis";
            // 
            // chkCzyWidok
            // 
            this.chkCzyWidok.Location = new System.Drawing.Point(230, 126);
            this.chkCzyWidok.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyWidok.Name = "chkCzyWidok";
            this.chkCzyWidok.Size = new System.Drawing.Size(143, 18);
            this.chkCzyWidok.TabIndex = 11;
            this.chkCzyWidok.Text = "Aktualizuj widoczność on-line";
            // 
            // chkCzySEO
            // 
            this.chkCzySEO.Location = new System.Drawing.Point(54, 84);
            this.chkCzySEO.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzySEO.Name = "chkCzySEO";
            this.chkCzySEO.Size = new System.Drawing.Size(103, 18);
            this.chkCzySEO.TabIndex = 2;
            this.chkCzySEO.Text = "Aktualizuj SEO";
            // 
            // chkCzyEAN
            // 
            this.chkCzyEAN.Location = new System.Drawing.Point(230, 105);
            this.chkCzyEAN.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyEAN.Name = "chkCzyEAN";
            this.chkCzyEAN.Size = new System.Drawing.Size(132, 18);
            this.chkCzyEAN.TabIndex = 10;
            this.chkCzyEAN.Text = "Aktualizuj numer EAN";
            // 
            // chkCzyProducent
            // 
            this.chkCzyProducent.Location = new System.Drawing.Point(54, 105);
            this.chkCzyProducent.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyProducent.Name = "chkCzyProducent";
            this.chkCzyProducent.Size = new System.Drawing.Size(140, 18);
            this.chkCzyProducent.TabIndex = 3;
            this.chkCzyProducent.Text = "Aktualizuj producenta";
            // 
            // chkCzyWaga
            // 
            this.chkCzyWaga.Location = new System.Drawing.Point(230, 84);
            this.chkCzyWaga.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyWaga.Name = "chkCzyWaga";
            this.chkCzyWaga.Size = new System.Drawing.Size(106, 18);
            this.chkCzyWaga.TabIndex = 9;
            this.chkCzyWaga.Text = "Aktualizuj wagę";
            // 
            // chkCzyKategoria
            // 
            this.chkCzyKategoria.Location = new System.Drawing.Point(54, 126);
            this.chkCzyKategoria.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyKategoria.Name = "chkCzyKategoria";
            this.chkCzyKategoria.Size = new System.Drawing.Size(126, 18);
            this.chkCzyKategoria.TabIndex = 4;
            this.chkCzyKategoria.Text = "Aktualizuj kategorie";
            // 
            // chkCzyStan
            // 
            this.chkCzyStan.Location = new System.Drawing.Point(230, 63);
            this.chkCzyStan.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyStan.Name = "chkCzyStan";
            this.chkCzyStan.Size = new System.Drawing.Size(107, 18);
            this.chkCzyStan.TabIndex = 8;
            this.chkCzyStan.Text = "Aktualizuj stan mag.";
            // 
            // chkCzyVAT
            // 
            this.chkCzyVAT.Location = new System.Drawing.Point(54, 147);
            this.chkCzyVAT.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyVAT.Name = "chkCzyVAT";
            this.chkCzyVAT.Size = new System.Drawing.Size(137, 18);
            this.chkCzyVAT.TabIndex = 5;
            this.chkCzyVAT.Text = "Aktualizuj stawkę VAT";
            // 
            // chkCzyCena
            // 
            this.chkCzyCena.Location = new System.Drawing.Point(230, 21);
            this.chkCzyCena.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyCena.Name = "chkCzyCena";
            this.chkCzyCena.Size = new System.Drawing.Size(105, 18);
            this.chkCzyCena.TabIndex = 7;
            this.chkCzyCena.Text = "Aktualizuj cenę";
            // 
            // chkCzyJM
            // 
            this.chkCzyJM.Location = new System.Drawing.Point(54, 168);
            this.chkCzyJM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyJM.Name = "chkCzyJM";
            this.chkCzyJM.Size = new System.Drawing.Size(159, 18);
            this.chkCzyJM.TabIndex = 6;
            this.chkCzyJM.Text = "Aktualizuj jednostkę miary";
            // 
            // gBMetodaSzybka
            // 
            this.gBMetodaSzybka.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.gBMetodaSzybka.Controls.Add(this.chkCzyDodatkoweOpcjeProduktu);
            this.gBMetodaSzybka.Controls.Add(this.chkCzyPolecany);
            this.gBMetodaSzybka.Controls.Add(this.chkCzySRPSzybka);
            this.gBMetodaSzybka.Controls.Add(this.chkCzyCzasSzybka);
            this.gBMetodaSzybka.Controls.Add(this.chkCzyStatusSzybka);
            this.gBMetodaSzybka.Controls.Add(this.chkCzyWidokSzybka);
            this.gBMetodaSzybka.Controls.Add(this.chkCzyStanSzybka);
            this.gBMetodaSzybka.Controls.Add(this.chkCzyVATSzybka);
            this.gBMetodaSzybka.Controls.Add(this.chkCzyCenaSzybka);
            this.gBMetodaSzybka.HeaderText = "Metoda Szybka";
            this.gBMetodaSzybka.Location = new System.Drawing.Point(5, 20);
            this.gBMetodaSzybka.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gBMetodaSzybka.Name = "gBMetodaSzybka";
            this.gBMetodaSzybka.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.gBMetodaSzybka.Size = new System.Drawing.Size(362, 236);
            this.gBMetodaSzybka.TabIndex = 38;
            this.gBMetodaSzybka.TabStop = false;
            this.gBMetodaSzybka.Text = "Metoda Szybka";
            // 
            // chkCzyDodatkoweOpcjeProduktu
            // 
            this.chkCzyDodatkoweOpcjeProduktu.Location = new System.Drawing.Point(29, 192);
            this.chkCzyDodatkoweOpcjeProduktu.Name = "chkCzyDodatkoweOpcjeProduktu";
            this.chkCzyDodatkoweOpcjeProduktu.Size = new System.Drawing.Size(315, 18);
            this.chkCzyDodatkoweOpcjeProduktu.TabIndex = 16;
            this.chkCzyDodatkoweOpcjeProduktu.Text = "Aktualizuj profil podatkowy i cenę kartonu";
            // 
            // chkCzyPolecany
            // 
            this.chkCzyPolecany.Location = new System.Drawing.Point(29, 168);
            this.chkCzyPolecany.Margin = new System.Windows.Forms.Padding(4);
            this.chkCzyPolecany.Name = "chkCzyPolecany";
            this.chkCzyPolecany.Size = new System.Drawing.Size(226, 18);
            this.chkCzyPolecany.TabIndex = 15;
            this.chkCzyPolecany.Text = "Aktualizuj atrybut \"Produkt polecany\"";
            // 
            // chkCzySRPSzybka
            // 
            this.chkCzySRPSzybka.Location = new System.Drawing.Point(29, 61);
            this.chkCzySRPSzybka.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzySRPSzybka.Name = "chkCzySRPSzybka";
            this.chkCzySRPSzybka.Size = new System.Drawing.Size(128, 18);
            this.chkCzySRPSzybka.TabIndex = 14;
            this.chkCzySRPSzybka.Text = "Aktualizuj cenę SRP";
            // 
            // chkCzyCzasSzybka
            // 
            this.chkCzyCzasSzybka.Location = new System.Drawing.Point(29, 145);
            this.chkCzyCzasSzybka.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyCzasSzybka.Name = "chkCzyCzasSzybka";
            this.chkCzyCzasSzybka.Size = new System.Drawing.Size(156, 18);
            this.chkCzyCzasSzybka.TabIndex = 13;
            this.chkCzyCzasSzybka.Text = "Aktualizuj czas dostępności";
            // 
            // chkCzyStatusSzybka
            // 
            this.chkCzyStatusSzybka.Location = new System.Drawing.Point(29, 124);
            this.chkCzyStatusSzybka.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyStatusSzybka.Name = "chkCzyStatusSzybka";
            this.chkCzyStatusSzybka.Size = new System.Drawing.Size(182, 18);
            this.chkCzyStatusSzybka.TabIndex = 12;
            this.chkCzyStatusSzybka.Text = "Aktualizuj komunikaty dostępności";
            // 
            // chkCzyWidokSzybka
            // 
            this.chkCzyWidokSzybka.Location = new System.Drawing.Point(29, 103);
            this.chkCzyWidokSzybka.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyWidokSzybka.Name = "chkCzyWidokSzybka";
            this.chkCzyWidokSzybka.Size = new System.Drawing.Size(143, 18);
            this.chkCzyWidokSzybka.TabIndex = 11;
            this.chkCzyWidokSzybka.Text = "Aktualizuj widoczność on-line";
            // 
            // chkCzyStanSzybka
            // 
            this.chkCzyStanSzybka.Location = new System.Drawing.Point(29, 82);
            this.chkCzyStanSzybka.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyStanSzybka.Name = "chkCzyStanSzybka";
            this.chkCzyStanSzybka.Size = new System.Drawing.Size(107, 18);
            this.chkCzyStanSzybka.TabIndex = 8;
            this.chkCzyStanSzybka.Text = "Aktualizuj stan mag.";
            // 
            // chkCzyVATSzybka
            // 
            this.chkCzyVATSzybka.Location = new System.Drawing.Point(29, 19);
            this.chkCzyVATSzybka.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyVATSzybka.Name = "chkCzyVATSzybka";
            this.chkCzyVATSzybka.Size = new System.Drawing.Size(137, 18);
            this.chkCzyVATSzybka.TabIndex = 5;
            this.chkCzyVATSzybka.Text = "Aktualizuj stawkę VAT";
            // 
            // chkCzyCenaSzybka
            // 
            this.chkCzyCenaSzybka.Location = new System.Drawing.Point(29, 40);
            this.chkCzyCenaSzybka.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.chkCzyCenaSzybka.Name = "chkCzyCenaSzybka";
            this.chkCzyCenaSzybka.Size = new System.Drawing.Size(105, 18);
            this.chkCzyCenaSzybka.TabIndex = 7;
            this.chkCzyCenaSzybka.Text = "Aktualizuj cenę";
            // 
            // TaskScheduler_OpcjeAktualizacji
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(890, 335);
            this.Controls.Add(this.rGBOpcjeAktualizacji);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(898, 368);
            this.Name = "TaskScheduler_OpcjeAktualizacji";
            this.Text = "Ustawienia aktualizacji zaznaczonych produktów";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.HarmonogramZadan_Opcje_Load);
            ((System.ComponentModel.ISupportInitialize)(this.rGBOpcjeAktualizacji)).EndInit();
            this.rGBOpcjeAktualizacji.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rBZapisz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gBMetodaDokladna)).EndInit();
            this.gBMetodaDokladna.ResumeLayout(false);
            this.gBMetodaDokladna.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyWymiary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyPriorytety)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyKrotkiOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCenaSRP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCzasDostepnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyDostepnosci)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyOpis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyWidok)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzySEO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyEAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyProducent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyWaga)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyKategoria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyStan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyVAT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCena)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyJM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gBMetodaSzybka)).EndInit();
            this.gBMetodaSzybka.ResumeLayout(false);
            this.gBMetodaSzybka.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyDodatkoweOpcjeProduktu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyPolecany)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzySRPSzybka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCzasSzybka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyStatusSzybka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyWidokSzybka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyStanSzybka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyVATSzybka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyCenaSzybka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.BackgroundWorker bWload;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private Telerik.WinControls.UI.RadGroupBox rGBOpcjeAktualizacji;
        private Telerik.WinControls.UI.RadGroupBox gBMetodaSzybka;
        private Telerik.WinControls.UI.RadCheckBox chkCzyDodatkoweOpcjeProduktu;
        private Telerik.WinControls.UI.RadCheckBox chkCzyPolecany;
        private Telerik.WinControls.UI.RadCheckBox chkCzySRPSzybka;
        private Telerik.WinControls.UI.RadCheckBox chkCzyCzasSzybka;
        private Telerik.WinControls.UI.RadCheckBox chkCzyStatusSzybka;
        private Telerik.WinControls.UI.RadCheckBox chkCzyWidokSzybka;
        private Telerik.WinControls.UI.RadCheckBox chkCzyStanSzybka;
        private Telerik.WinControls.UI.RadCheckBox chkCzyVATSzybka;
        private Telerik.WinControls.UI.RadCheckBox chkCzyCenaSzybka;
        private Telerik.WinControls.UI.RadGroupBox gBMetodaDokladna;
        private Telerik.WinControls.UI.RadCheckBox chkCzyWymiary;
        private Telerik.WinControls.UI.RadCheckBox chkCzyPriorytety;
        private Telerik.WinControls.UI.RadCheckBox chkCzyKrotkiOpis;
        private Telerik.WinControls.UI.RadCheckBox chkCzyCenaSRP;
        private Telerik.WinControls.UI.RadCheckBox chkCzyCzasDostepnosci;
        private Telerik.WinControls.UI.RadCheckBox chkCzyNazwa;
        private Telerik.WinControls.UI.RadCheckBox chkCzyDostepnosci;
        private Telerik.WinControls.UI.RadCheckBox chkCzyOpis;
        private Telerik.WinControls.UI.RadCheckBox chkCzyWidok;
        private Telerik.WinControls.UI.RadCheckBox chkCzySEO;
        private Telerik.WinControls.UI.RadCheckBox chkCzyEAN;
        private Telerik.WinControls.UI.RadCheckBox chkCzyProducent;
        private Telerik.WinControls.UI.RadCheckBox chkCzyWaga;
        private Telerik.WinControls.UI.RadCheckBox chkCzyKategoria;
        private Telerik.WinControls.UI.RadCheckBox chkCzyStan;
        private Telerik.WinControls.UI.RadCheckBox chkCzyVAT;
        private Telerik.WinControls.UI.RadCheckBox chkCzyCena;
        private Telerik.WinControls.UI.RadCheckBox chkCzyJM;
        private Telerik.WinControls.UI.RadButton rBZapisz;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
    }
}
