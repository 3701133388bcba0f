// Designer part of sklep_ustawienia. The sources hold its control fields (sklep_ustawienia.Designer.cs) but no InitializeComponent;
// this one creates those controls, places them on the tabs and groups the code names (Uloz lines: a container, then its controls),
// adds the grid columns and menu items the code reads by name and wires the handlers the other pieces hold to the controls their names say.
// Generated from the field declarations and handler names; captions are made from the control names (the original texts are not in the sources).
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    partial class sklep_ustawienia
    {
        /// <summary>
        /// The three columns below are created with FieldName equal to Name and are added to
        /// rGVWebAPI further down.
        /// </summary>
        private Telerik.WinControls.UI.RadCheckBox chkUslugaJednorazowaZawsze;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colNr_Web;
        private Telerik.WinControls.UI.GridViewTextBoxColumn a_app_id;
        private Telerik.WinControls.UI.GridViewTextBoxColumn colNazwa;

        /// <summary>
        /// Creates every control, then names each unnamed one after its field by reflection before
        /// any Uloz call, because Uloz builds captions from names. Inner containers are filled
        /// before their parents, so their size is known when the parent stacks them. Grid columns,
        /// menus and handlers come next. ObsluzKolko runs last, because it walks the finished
        /// control tree.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbMetodaDokladna = new System.Windows.Forms.GroupBox();
            this.rBszybka = new System.Windows.Forms.RadioButton();
            this.rBdokladna = new System.Windows.Forms.RadioButton();
            this.butZapisz = new System.Windows.Forms.Button();
            this.tabUstawienia = new System.Windows.Forms.TabControl();
            this.tPsklep = new System.Windows.Forms.TabPage();
            this.tPsubiekt = new System.Windows.Forms.TabPage();
            this.tLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.rBprzyrost = new System.Windows.Forms.RadioButton();
            this.txtMiejsce = new System.Windows.Forms.TextBox();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.chkPrefix = new Telerik.WinControls.UI.RadCheckBox();
            this.txtPrefiks = new System.Windows.Forms.TextBox();
            this.label2 = new Telerik.WinControls.UI.RadLabel();
            this.label4 = new Telerik.WinControls.UI.RadLabel();
            this.cBStatusPrzyjecia = new Telerik.WinControls.UI.RadDropDownList();
            this.label5 = new Telerik.WinControls.UI.RadLabel();
            this.cBStatusZakonczenia = new Telerik.WinControls.UI.RadDropDownList();
            this.label7 = new Telerik.WinControls.UI.RadLabel();
            this.label8 = new Telerik.WinControls.UI.RadLabel();
            this.chkZamUpdate = new Telerik.WinControls.UI.RadCheckBox();
            this.tabSubSubiekt = new System.Windows.Forms.TabControl();
            this.tabOrders = new System.Windows.Forms.TabPage();
            this.tabSubStatus = new System.Windows.Forms.TabPage();
            this.tabUwagi = new System.Windows.Forms.TabPage();
            this.cBhandlowiec = new System.Windows.Forms.ComboBox();
            this.label9 = new Telerik.WinControls.UI.RadLabel();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.cbPlatnosc = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.dGVuwagi = new Telerik.WinControls.UI.RadGridView();
            this.butDown = new System.Windows.Forms.Button();
            this.butUp = new System.Windows.Forms.Button();
            this.cbMagazyn = new System.Windows.Forms.ComboBox();
            this.label11 = new Telerik.WinControls.UI.RadLabel();
            this.tPustawienia = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.dGVustawienia = new Telerik.WinControls.UI.RadGridView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zaladujUstawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tPwiele = new System.Windows.Forms.TabPage();
            this.label17 = new Telerik.WinControls.UI.RadLabel();
            this.txtSklepCecha = new System.Windows.Forms.TextBox();
            this.label14 = new Telerik.WinControls.UI.RadLabel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label16 = new Telerik.WinControls.UI.RadLabel();
            this.label15 = new Telerik.WinControls.UI.RadLabel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.chkWieleSklepow = new Telerik.WinControls.UI.RadCheckBox();
            this.aktualizujUstawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dodajNoweUstawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usunUstawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label12 = new Telerik.WinControls.UI.RadLabel();
            this.tabOwnFlag = new System.Windows.Forms.TabPage();
            this.dgvFlagi = new Telerik.WinControls.UI.RadGridView();
            this.tabSMTP = new System.Windows.Forms.TabPage();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.label20 = new Telerik.WinControls.UI.RadLabel();
            this.butSpr = new System.Windows.Forms.Button();
            this.txtPwd = new System.Windows.Forms.TextBox();
            this.label21 = new Telerik.WinControls.UI.RadLabel();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label22 = new Telerik.WinControls.UI.RadLabel();
            this.txtHost = new System.Windows.Forms.TextBox();
            this.label23 = new Telerik.WinControls.UI.RadLabel();
            this.label13 = new Telerik.WinControls.UI.RadLabel();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.chkMail = new Telerik.WinControls.UI.RadCheckBox();
            this.panelStatusy = new System.Windows.Forms.Panel();
            this.label24 = new Telerik.WinControls.UI.RadLabel();
            this.tabError = new System.Windows.Forms.TabPage();
            this.gBerror = new System.Windows.Forms.GroupBox();
            this.chkerrSystem = new Telerik.WinControls.UI.RadCheckBox();
            this.chkerrDB = new Telerik.WinControls.UI.RadCheckBox();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.label25 = new Telerik.WinControls.UI.RadLabel();
            this.tabInne = new System.Windows.Forms.TabPage();
            this.chkNewKategoria = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNowainstalacja = new Telerik.WinControls.UI.RadCheckBox();
            this.tabSubProdukt = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkCenaIF = new Telerik.WinControls.UI.RadCheckBox();
            this.chkProduktIF = new Telerik.WinControls.UI.RadCheckBox();
            this.chkZamBrutto = new Telerik.WinControls.UI.RadCheckBox();
            this.tabCechy = new System.Windows.Forms.TabPage();
            this.chkExpCech = new Telerik.WinControls.UI.RadCheckBox();
            this.chkExpPola = new Telerik.WinControls.UI.RadCheckBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dGVparametry = new Telerik.WinControls.UI.RadGridView();
            this.tabAtrybuty = new System.Windows.Forms.TabPage();
            this.label26 = new Telerik.WinControls.UI.RadLabel();
            this.txtSepAtrybutu = new System.Windows.Forms.TextBox();
            this.chkAtrybuty = new Telerik.WinControls.UI.RadCheckBox();
            this.bWLoad = new System.ComponentModel.BackgroundWorker();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tabSklep = new System.Windows.Forms.TabControl();
            this.tabProdukty = new System.Windows.Forms.TabPage();
            this.tabZamowienia = new System.Windows.Forms.TabPage();
            this.chkUpdateSoft = new Telerik.WinControls.UI.RadCheckBox();
            this.chkStatusUsun = new Telerik.WinControls.UI.RadCheckBox();
            this.chkExpNormal = new Telerik.WinControls.UI.RadCheckBox();
            this.tabDostepnosc = new System.Windows.Forms.TabPage();
            this.label31 = new Telerik.WinControls.UI.RadLabel();
            this.tabFiltr = new System.Windows.Forms.TabPage();
            this.tabFiltrProduktow = new System.Windows.Forms.TabControl();
            this.tabProducenci = new System.Windows.Forms.TabPage();
            this.tLPFiltrProducentow = new System.Windows.Forms.TableLayoutPanel();
            this.dGVfiltrProducentow = new Telerik.WinControls.UI.RadGridView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkFiltrProducentow = new Telerik.WinControls.UI.RadCheckBox();
            this.tabDostawca = new System.Windows.Forms.TabPage();
            this.tabGrupa = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.dGVfiltrDostawcy = new Telerik.WinControls.UI.RadGridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.chkFiltrDostawca = new Telerik.WinControls.UI.RadCheckBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.dGVfiltrGrupa = new Telerik.WinControls.UI.RadGridView();
            this.panel6 = new System.Windows.Forms.Panel();
            this.chkFiltrGrupa = new Telerik.WinControls.UI.RadCheckBox();
            this.chkProducentKategoria = new Telerik.WinControls.UI.RadCheckBox();
            this.butZaladujStatusy = new System.Windows.Forms.Button();
            this.bWStatus = new System.ComponentModel.BackgroundWorker();
            this.tabCeny = new System.Windows.Forms.TabPage();
            this.lblCN9 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaNetto9 = new System.Windows.Forms.ComboBox();
            this.lblCN8 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaNetto8 = new System.Windows.Forms.ComboBox();
            this.lblCN7 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaNetto7 = new System.Windows.Forms.ComboBox();
            this.lblCN6 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaNetto6 = new System.Windows.Forms.ComboBox();
            this.lblCN5 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaNetto5 = new System.Windows.Forms.ComboBox();
            this.lblCN4 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaNetto4 = new System.Windows.Forms.ComboBox();
            this.lblCN3 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaNetto3 = new System.Windows.Forms.ComboBox();
            this.tabWieleBaz = new System.Windows.Forms.TabPage();
            this.label32 = new Telerik.WinControls.UI.RadLabel();
            this.txtDBname = new System.Windows.Forms.TextBox();
            this.chkWieleBaz = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPoziomCenowy = new System.Windows.Forms.ComboBox();
            this.label33 = new Telerik.WinControls.UI.RadLabel();
            this.cbZamKat = new System.Windows.Forms.ComboBox();
            this.label34 = new Telerik.WinControls.UI.RadLabel();
            this.chkPoleKategoria = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOstatniaKategoria = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPowiazaneNavi = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPromocjaSubiekt = new Telerik.WinControls.UI.RadCheckBox();
            this.chkHandlowiec = new Telerik.WinControls.UI.RadCheckBox();
            this.tabUstawSMTP = new System.Windows.Forms.TabControl();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.dGVHandlowcy = new System.Windows.Forms.DataGridView();
            this.tabSMS = new System.Windows.Forms.TabPage();
            this.linkSMSAPI = new System.Windows.Forms.LinkLabel();
            this.label38 = new Telerik.WinControls.UI.RadLabel();
            this.txtSMSName = new System.Windows.Forms.TextBox();
            this.txtSMSlogin = new System.Windows.Forms.TextBox();
            this.label37 = new Telerik.WinControls.UI.RadLabel();
            this.chkSMSon = new Telerik.WinControls.UI.RadCheckBox();
            this.butSMScheck = new System.Windows.Forms.Button();
            this.label36 = new Telerik.WinControls.UI.RadLabel();
            this.txtSMSNumer = new System.Windows.Forms.TextBox();
            this.chkUsunFaktury = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNiedodawajProZam = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoObrazki = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoOpis = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoKategorie = new Telerik.WinControls.UI.RadCheckBox();
            this.tabSello = new System.Windows.Forms.TabPage();
            this.label42 = new Telerik.WinControls.UI.RadLabel();
            this.txtSelloDB = new System.Windows.Forms.TextBox();
            this.chkWlaczSello = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSymbolToId = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMM = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPolaFaktWlacz = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPolaZamWlacz = new Telerik.WinControls.UI.RadCheckBox();
            this.tabPolaWlasne = new System.Windows.Forms.TabPage();
            this.tabMapowanieSetow = new System.Windows.Forms.TabPage();
            this.rgvAttributeSets = new Telerik.WinControls.UI.RadGridView();
            this.label45 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwDostawa = new System.Windows.Forms.ComboBox();
            this.label46 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwZapowiedz = new System.Windows.Forms.ComboBox();
            this.label47 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwBestseller = new System.Windows.Forms.ComboBox();
            this.label48 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwStart = new System.Windows.Forms.ComboBox();
            this.label49 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwNowosc = new System.Windows.Forms.ComboBox();
            this.label50 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwPromocja = new System.Windows.Forms.ComboBox();
            this.label44 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwWyprzedaz = new System.Windows.Forms.ComboBox();
            this.label51 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwSpedytor = new System.Windows.Forms.ComboBox();
            this.chkSklepInternetowy = new Telerik.WinControls.UI.RadCheckBox();
            this.tabPaymentMap = new System.Windows.Forms.TabPage();
            this.dgvPlatnosciSubiekta = new Telerik.WinControls.UI.RadGridView();
            this.tCMain = new System.Windows.Forms.TabControl();
            this.tabSklepy = new System.Windows.Forms.TabPage();
            this.dGsklepy = new System.Windows.Forms.DataGridView();
            this.tabDane = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.bWpd = new System.ComponentModel.BackgroundWorker();
            this.bwKat = new System.ComponentModel.BackgroundWorker();
            this.chkTylkoZaktualizowane = new Telerik.WinControls.UI.RadCheckBox();
            this.tsmiZmienNazweUstawienia = new System.Windows.Forms.ToolStripMenuItem();
            this.gbCzasRalizacjiRC = new System.Windows.Forms.GroupBox();
            this.cbProdNieCzas = new System.Windows.Forms.ComboBox();
            this.cbProdDostCzas = new System.Windows.Forms.ComboBox();
            this.mTxtProdNieIle = new System.Windows.Forms.MaskedTextBox();
            this.label53 = new Telerik.WinControls.UI.RadLabel();
            this.mTxtProdDostIle = new System.Windows.Forms.MaskedTextBox();
            this.lblJest = new Telerik.WinControls.UI.RadLabel();
            this.butZaladujCzasRealizacji = new System.Windows.Forms.Button();
            this.bWCzasRealizacji = new System.ComponentModel.BackgroundWorker();
            this.bWUsunCzasRealizacji = new System.ComponentModel.BackgroundWorker();
            this.chkSMTPSSL = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBezStatusu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkKategoriaOff = new Telerik.WinControls.UI.RadCheckBox();
            this.chkGrupyOff = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoWage = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPW = new Telerik.WinControls.UI.RadCheckBox();
            this.tabJezyki = new System.Windows.Forms.TabPage();
            this.dGVJezyki = new System.Windows.Forms.DataGridView();
            this.chkBoxPromoHurt = new Telerik.WinControls.UI.RadCheckBox();
            this.chkZamZaliczka = new Telerik.WinControls.UI.RadCheckBox();
            this.butWyborBazy = new System.Windows.Forms.Button();
            this.label52 = new Telerik.WinControls.UI.RadLabel();
            this.txtWyroznik = new System.Windows.Forms.TextBox();
            this.chkSendStany = new Telerik.WinControls.UI.RadCheckBox();
            this.chkStanWieleBaz = new Telerik.WinControls.UI.RadCheckBox();
            this.lVStanyWieleBaz = new System.Windows.Forms.ListView();
            this.check = new System.Windows.Forms.ColumnHeader();
            this.Nazwa = new System.Windows.Forms.ColumnHeader();
            this.chkTrigger = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUsunGradacje = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAtrybutyPola = new Telerik.WinControls.UI.RadCheckBox();
            this.tabFlagiDalej = new System.Windows.Forms.TabControl();
            this.tabFlagStatus = new System.Windows.Forms.TabPage();
            this.tabFlagStart = new System.Windows.Forms.TabPage();
            this.dgFlagaWejscie = new Telerik.WinControls.UI.RadGridView();
            this.usunRekordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabOpcjeProdukty = new System.Windows.Forms.TabControl();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.chkUkryjProdukty = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNiezaktualizowane = new Telerik.WinControls.UI.RadCheckBox();
            this.chkStanBezRezerwacji = new Telerik.WinControls.UI.RadCheckBox();
            this.tabPage10 = new System.Windows.Forms.TabPage();
            this.chkEksportZdjecia = new Telerik.WinControls.UI.RadCheckBox();
            this.lbKrotkiOpis = new Telerik.WinControls.UI.RadLabel();
            this.cbNazwaProduktu = new System.Windows.Forms.ComboBox();
            this.cbKrotkiOpis = new System.Windows.Forms.ComboBox();
            this.cBcenaDetal = new System.Windows.Forms.ComboBox();
            this.lbSymbol = new Telerik.WinControls.UI.RadLabel();
            this.chkEksportBrutto = new Telerik.WinControls.UI.RadCheckBox();
            this.cbSymbol = new System.Windows.Forms.ComboBox();
            this.label27 = new Telerik.WinControls.UI.RadLabel();
            this.chkEksportTylkoStan = new Telerik.WinControls.UI.RadCheckBox();
            this.label28 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaHurt = new System.Windows.Forms.ComboBox();
            this.lblWagaPro = new Telerik.WinControls.UI.RadLabel();
            this.label29 = new Telerik.WinControls.UI.RadLabel();
            this.cBWagaProd = new System.Windows.Forms.ComboBox();
            this.cBcenaPromo = new System.Windows.Forms.ComboBox();
            this.lblCenaSRP = new Telerik.WinControls.UI.RadLabel();
            this.label30 = new Telerik.WinControls.UI.RadLabel();
            this.cBcenaSRP = new System.Windows.Forms.ComboBox();
            this.lblIleSzybka = new Telerik.WinControls.UI.RadLabel();
            this.chkProduktRoznica = new Telerik.WinControls.UI.RadCheckBox();
            this.nUDroznica = new System.Windows.Forms.NumericUpDown();
            this.label40 = new Telerik.WinControls.UI.RadLabel();
            this.cbRoznicaJednostka = new System.Windows.Forms.ComboBox();
            this.chkRozbijSkladniki = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoZeSklepuZam = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSzukajPoEAN = new Telerik.WinControls.UI.RadCheckBox();
            this.lbStatusZamPobrania = new Telerik.WinControls.UI.RadLabel();
            this.chkPromoBezGlownej = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNowyAlgorytmProdukty = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAtrybutyMagazyn = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUsunAtrybuty = new Telerik.WinControls.UI.RadCheckBox();
            this.lbUwaga = new Telerik.WinControls.UI.RadLabel();
            this.label43 = new Telerik.WinControls.UI.RadLabel();
            this.cbpwGabaryt = new System.Windows.Forms.ComboBox();
            this.chkAtrybutyWaga = new Telerik.WinControls.UI.RadCheckBox();
            this.chkProduktUsluga = new Telerik.WinControls.UI.RadCheckBox();
            this.label55 = new Telerik.WinControls.UI.RadLabel();
            this.lbProducent = new Telerik.WinControls.UI.RadLabel();
            this.cbNazwaProducenta = new System.Windows.Forms.ComboBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.dgvCzasDostepnosc = new Telerik.WinControls.UI.RadGridView();
            this.chkKursSubiekt = new Telerik.WinControls.UI.RadCheckBox();
            this.chkVATzSubiekt = new Telerik.WinControls.UI.RadCheckBox();
            this.panelDostepnosc = new System.Windows.Forms.Panel();
            this.panelZamowienia = new System.Windows.Forms.Panel();
            this.panelInne = new System.Windows.Forms.Panel();
            this.tLPDostepnoscProduktow = new System.Windows.Forms.TableLayoutPanel();
            this.panelMetodaAktualizacji = new System.Windows.Forms.Panel();
            this.panelOpcje = new System.Windows.Forms.Panel();
            this.chkProduktEAN = new Telerik.WinControls.UI.RadCheckBox();
            this.chkProduktEANFallbackSymbol = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBezZestawu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkJednostkaSubiekt = new Telerik.WinControls.UI.RadCheckBox();
            this.noweWyslijParametryCheckBox = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSymbolFK = new Telerik.WinControls.UI.RadCheckBox();
            this.cMSSklepy = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CMSDodajSklep = new System.Windows.Forms.ToolStripMenuItem();
            this.CMSusunSklep = new System.Windows.Forms.ToolStripMenuItem();
            this.CMSzaladujSklep = new System.Windows.Forms.ToolStripMenuItem();
            this.gbZnacznika = new System.Windows.Forms.GroupBox();
            this.rbPozycjaDoSprzedazyMobilnej = new System.Windows.Forms.RadioButton();
            this.rbPozycjaDoSklepuInternetowego = new System.Windows.Forms.RadioButton();
            this.txtWykluczeniaSkladnikow = new System.Windows.Forms.TextBox();
            this.lbSkladnikiWykluczenia = new Telerik.WinControls.UI.RadLabel();
            this.chkBezPromocji = new Telerik.WinControls.UI.RadCheckBox();
            this.label19 = new Telerik.WinControls.UI.RadLabel();
            this.cBpwNegocjacja = new System.Windows.Forms.ComboBox();
            this.chkBlokujProdukt = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPodmienMagazyn = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUslugaJednorazowa = new Telerik.WinControls.UI.RadCheckBox();
            this.chkZamBezPlatnosci = new Telerik.WinControls.UI.RadCheckBox();
            this.tabOpcjeAktualizacji = new System.Windows.Forms.TabPage();
            this.gBCzyDokladna = new System.Windows.Forms.GroupBox();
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
            this.chkPrzeliczMaseNaKg = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyKategoria = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyStan = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyVAT = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyCena = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyJM = new Telerik.WinControls.UI.RadCheckBox();
            this.chkStatusMagazyn = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDieta = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoNazwa = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyPriorytety = new Telerik.WinControls.UI.RadCheckBox();
            this.label58 = new Telerik.WinControls.UI.RadLabel();
            this.CBpwPole3 = new System.Windows.Forms.ComboBox();
            this.label57 = new Telerik.WinControls.UI.RadLabel();
            this.CBpwPole2 = new System.Windows.Forms.ComboBox();
            this.label56 = new Telerik.WinControls.UI.RadLabel();
            this.CBpwPole1 = new System.Windows.Forms.ComboBox();
            this.label61 = new Telerik.WinControls.UI.RadLabel();
            this.CBpwPole4 = new System.Windows.Forms.ComboBox();
            this.chkWyprzedazCecha = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPromocjaCecha = new Telerik.WinControls.UI.RadCheckBox();
            this.label62 = new Telerik.WinControls.UI.RadLabel();
            this.cbKategoriaDomyslna = new System.Windows.Forms.ComboBox();
            this.chkSMSeco = new Telerik.WinControls.UI.RadCheckBox();
            this.lbOptionWarnning = new Telerik.WinControls.UI.RadLabel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.tabWartosciDomyslne = new System.Windows.Forms.TabPage();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.radWidokNiewidoczny = new System.Windows.Forms.RadioButton();
            this.radWidokWidoczny = new System.Windows.Forms.RadioButton();
            this.radWidokWylacz = new System.Windows.Forms.RadioButton();
            this.chkExceededSymbol = new Telerik.WinControls.UI.RadCheckBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.radSEOERP = new System.Windows.Forms.RadioButton();
            this.radSEOPuste = new System.Windows.Forms.RadioButton();
            this.radSEOWylacz = new System.Windows.Forms.RadioButton();
            this.chkIAIOrderReservation = new Telerik.WinControls.UI.RadCheckBox();
            this.rbJednorazowaNazwa = new System.Windows.Forms.RadioButton();
            this.rbJednorazowaSymbol = new System.Windows.Forms.RadioButton();
            this.chkZestawJezeliNiema = new Telerik.WinControls.UI.RadCheckBox();
            this.txtPrefixProdukt = new System.Windows.Forms.TextBox();
            this.label35 = new Telerik.WinControls.UI.RadLabel();
            this.txtSymbolKosztowDstaw = new System.Windows.Forms.TextBox();
            this.label64 = new Telerik.WinControls.UI.RadLabel();
            this.chkCheckERPNumber = new Telerik.WinControls.UI.RadCheckBox();
            this.lbDaysZD = new Telerik.WinControls.UI.RadLabel();
            this.nUpDoZamowieniaZPrzed = new System.Windows.Forms.NumericUpDown();
            this.chkDostawaZero = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBlokujFaktZamBezPDF = new Telerik.WinControls.UI.RadCheckBox();
            this.butUsunCzasRealizacji = new System.Windows.Forms.Button();
            this.label66 = new Telerik.WinControls.UI.RadLabel();
            this.cbOddzial = new System.Windows.Forms.ComboBox();
            this.chkTranslacjaJednostek = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSMTPInnyPriorWysylkiEmail = new Telerik.WinControls.UI.RadCheckBox();
            this.chkKrajDoAmazonRedCart = new Telerik.WinControls.UI.RadCheckBox();
            this.label67 = new Telerik.WinControls.UI.RadLabel();
            this.cbOpis = new System.Windows.Forms.ComboBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.chkCzySRPSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyCzasSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyStatusSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyWidokSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyStanSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyVATSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyCenaSzybka = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSendQuantitySold = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSendPurchasePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMontazKompletow = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMMPrzezSfera = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMKompletowPodKonfig = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRozbicieRotacjaZam = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMKompletowSpozaZam = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWyslijOpcjeDoProduktowRedcart = new Telerik.WinControls.UI.RadCheckBox();
            this.tabRotacja = new System.Windows.Forms.TabPage();
            this.dgvRotacja = new Telerik.WinControls.UI.RadGridView();
            this.chkAtrybutWartoscSymbol = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNoPurchasePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.tabWzorceWydrukow = new System.Windows.Forms.TabPage();
            this.dgvWzorceWydukow = new Telerik.WinControls.UI.RadGridView();
            this.chkMMzOdlozonymSkMag = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUsunPDFDok = new Telerik.WinControls.UI.RadCheckBox();
            this.tabInvoice = new System.Windows.Forms.TabPage();
            this.tabReceipt = new System.Windows.Forms.TabPage();
            this.chkInvoiceNetto = new Telerik.WinControls.UI.RadCheckBox();
            this.lbInvoiceMagazyn = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoiceWarehouse = new System.Windows.Forms.ComboBox();
            this.lbInvoiceOddzial = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoiceDepartment = new System.Windows.Forms.ComboBox();
            this.lbParagonOddzial = new Telerik.WinControls.UI.RadLabel();
            this.cbReceiptWarehouse = new System.Windows.Forms.ComboBox();
            this.lbParagonMagazyn = new Telerik.WinControls.UI.RadLabel();
            this.cbReceiptDepartment = new System.Windows.Forms.ComboBox();
            this.chkSzukajPoKodzieKreskowym = new Telerik.WinControls.UI.RadCheckBox();
            this.CMSPowielflage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pInvoice = new System.Windows.Forms.Panel();
            this.pReceipt = new System.Windows.Forms.Panel();
            this.chkUwzglednijRezerwacjePrzyPodmianie = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBezSymbolu = new Telerik.WinControls.UI.RadCheckBox();
            this.lbInvoiceprzed = new Telerik.WinControls.UI.RadLabel();
            this.nUpDoInvoiceDownload = new System.Windows.Forms.NumericUpDown();
            this.chkRapUsun3Dni = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRapDokFakt = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRapZam = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyWymiary = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMMzSkutkiemNaZrodl = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyPolecany = new Telerik.WinControls.UI.RadCheckBox();
            this.chkZamLastId = new Telerik.WinControls.UI.RadCheckBox();
            this.tabKontrahent = new System.Windows.Forms.TabPage();
            this.panel7 = new System.Windows.Forms.Panel();
            this.chkWymusNieAdresKontr = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWymusSymbolKontrahenta = new Telerik.WinControls.UI.RadCheckBox();
            this.lbSymbolKontrahenta = new Telerik.WinControls.UI.RadLabel();
            this.txtWymusSymbolKontrahenta = new System.Windows.Forms.TextBox();
            this.lbPrefiksSymboluKontrahenta = new Telerik.WinControls.UI.RadLabel();
            this.txtPrefiksSymboluKontrahenta = new System.Windows.Forms.TextBox();
            this.chkSymboAutoSubiekt = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCompaanyShopId = new Telerik.WinControls.UI.RadCheckBox();
            this.cbGrupaKontrahenta = new System.Windows.Forms.ComboBox();
            this.cBCennikKontrahent = new System.Windows.Forms.ComboBox();
            this.chkRabatKontrahenta = new Telerik.WinControls.UI.RadCheckBox();
            this.label63 = new Telerik.WinControls.UI.RadLabel();
            this.chkDetal = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDostawcaOdbiorca = new Telerik.WinControls.UI.RadCheckBox();
            this.chkEdycjaKontr = new Telerik.WinControls.UI.RadCheckBox();
            this.cBebayNick = new System.Windows.Forms.ComboBox();
            this.label41 = new Telerik.WinControls.UI.RadLabel();
            this.label60 = new Telerik.WinControls.UI.RadLabel();
            this.chkPustyNipDetal = new Telerik.WinControls.UI.RadCheckBox();
            this.cBebayPochodzenie = new System.Windows.Forms.ComboBox();
            this.chkKontrahentNIPmail = new Telerik.WinControls.UI.RadCheckBox();
            this.label59 = new Telerik.WinControls.UI.RadLabel();
            this.chkPoziomKontrahenta = new Telerik.WinControls.UI.RadCheckBox();
            this.chkKontrahentFirmaImieNazwisko = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPlatnoscKontrahent = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAktualizacjaTelefonu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkKontrahentAdresGlowny = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRabatyLEO = new Telerik.WinControls.UI.RadCheckBox();
            this.chkJednorazowy = new Telerik.WinControls.UI.RadCheckBox();
            this.label18 = new Telerik.WinControls.UI.RadLabel();
            this.chkPaczkomatAdres = new Telerik.WinControls.UI.RadCheckBox();
            this.cBCennikLeo = new System.Windows.Forms.ComboBox();
            this.tabPayments = new System.Windows.Forms.TabPage();
            this.tabDeliveries = new System.Windows.Forms.TabPage();
            this.RGVPayment = new Telerik.WinControls.UI.RadGridView();
            this.RGVDeliveries = new Telerik.WinControls.UI.RadGridView();
            this.tabLoginAllegro = new System.Windows.Forms.TabPage();
            this.RGVLoginAllegro = new Telerik.WinControls.UI.RadGridView();
            this.tabKomunikaty = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.dgKomuniakty = new Telerik.WinControls.UI.RadGridView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabTekst = new System.Windows.Forms.TabPage();
            this.txtKomunikat = new System.Windows.Forms.TextBox();
            this.tabHTML = new System.Windows.Forms.TabPage();
            this.wFHEditor = new SpiceLogic.WinHTMLEditor.WinForm.WinFormHtmlEditor();
            this.tabPage12 = new System.Windows.Forms.TabPage();
            this.txtSMS = new System.Windows.Forms.TextBox();
            this.tabTemat = new System.Windows.Forms.TabPage();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.rButSaveMsg = new Telerik.WinControls.UI.RadButton();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.rWBStatus = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement2 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.rWBMain = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bwZapisz = new System.ComponentModel.BackgroundWorker();
            this.label6 = new Telerik.WinControls.UI.RadLabel();
            this.nUpDInvoicesFromBefore = new System.Windows.Forms.NumericUpDown();
            this.chkSprawdzRezerwacje = new Telerik.WinControls.UI.RadCheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cbReceiptType = new System.Windows.Forms.ComboBox();
            this.lbParagonTyp = new Telerik.WinControls.UI.RadLabel();
            this.cbReceiptUrzadzenieFiskalne = new System.Windows.Forms.ComboBox();
            this.lbParagonUrzadzenieFiskalne = new Telerik.WinControls.UI.RadLabel();
            this.lbReceiptDownload = new Telerik.WinControls.UI.RadLabel();
            this.nUpDoReceiptDownload = new System.Windows.Forms.NumericUpDown();
            this.lbReceiptPriceId = new Telerik.WinControls.UI.RadLabel();
            this.cbReceiptPriceId = new System.Windows.Forms.ComboBox();
            this.lbInvoicePriceId = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoicePriceId = new System.Windows.Forms.ComboBox();
            this.chkSearchParametr = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOnlyInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.lbInvoiceStatus = new Telerik.WinControls.UI.RadLabel();
            this.chkInvoiceOnlyPaid = new Telerik.WinControls.UI.RadCheckBox();
            this.lbReceiptStatus = new Telerik.WinControls.UI.RadLabel();
            this.chkReceiptOnlyPaid = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUpdateWithOutAttribute = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReceiptOnlyOrderExist = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInvoiceOnlyOrderExist = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoOpisSkrocony = new Telerik.WinControls.UI.RadCheckBox();
            this.chkZeroPrice = new Telerik.WinControls.UI.RadCheckBox();
            this.nUDmaxQty = new System.Windows.Forms.NumericUpDown();
            this.lbMaxQty = new Telerik.WinControls.UI.RadLabel();
            this.nUpDTimeStop = new System.Windows.Forms.NumericUpDown();
            this.nUpDMaxRequestsPerMinute = new System.Windows.Forms.NumericUpDown();
            this.lbMaxRequestsPerMinute = new Telerik.WinControls.UI.RadLabel();
            this.nUpDPackProduct = new System.Windows.Forms.NumericUpDown();
            this.nUpDReplaceMaxQty = new System.Windows.Forms.NumericUpDown();
            this.lbReplaceMaxQty = new Telerik.WinControls.UI.RadLabel();
            this.nUpDTimeReceipt = new System.Windows.Forms.NumericUpDown();
            this.lbTimeReceipt = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultInvoicePayment = new System.Windows.Forms.ComboBox();
            this.lbDefaultPayment = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoiceCategory = new System.Windows.Forms.ComboBox();
            this.lbInvoiceCategory = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultReceiptPayment = new System.Windows.Forms.ComboBox();
            this.label10 = new Telerik.WinControls.UI.RadLabel();
            this.cbCategoryReceipt = new System.Windows.Forms.ComboBox();
            this.label39 = new Telerik.WinControls.UI.RadLabel();
            this.chkGroupOrders = new Telerik.WinControls.UI.RadCheckBox();
            this.chkProductsWithoutEAN = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSendOrdersReport = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSendIvoiceReport = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSendReceiptReport = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSMTPTLS = new Telerik.WinControls.UI.RadCheckBox();
            this.nUpDProductReserve = new System.Windows.Forms.NumericUpDown();
            this.label68 = new Telerik.WinControls.UI.RadLabel();
            this.chkTylkoEAN = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAlwaysOrderId = new Telerik.WinControls.UI.RadCheckBox();
            this.chkValidateNIP = new Telerik.WinControls.UI.RadCheckBox();
            this.txtSelectedOrderSource = new System.Windows.Forms.TextBox();
            this.lbOrderSource = new Telerik.WinControls.UI.RadLabel();
            this.chkIsSendShopInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.cbInvoicePrintTypes = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.lbInvoicePrintTypes = new System.Windows.Forms.Label();
            this.chkFormOnlyInvoiceEmail = new Telerik.WinControls.UI.RadCheckBox();
            this.chkFormOnlyInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.lbPodpisSMTP = new Telerik.WinControls.UI.RadLabel();
            this.txtSignature = new System.Windows.Forms.TextBox();
            this.chkSendErrorReport = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAdresDostawydlaKontrahenta = new Telerik.WinControls.UI.RadCheckBox();
            this.chkGetOrderPaymentsHistory = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCompanyTaxNumber = new Telerik.WinControls.UI.RadCheckBox();
            this.cbReceiptPrinter = new System.Windows.Forms.ComboBox();
            this.label69 = new Telerik.WinControls.UI.RadLabel();
            this.label70 = new Telerik.WinControls.UI.RadLabel();
            this.cbReceiptChangeStatus = new System.Windows.Forms.ComboBox();
            this.cbInvoicePrinter = new System.Windows.Forms.ComboBox();
            this.lbPrintInvoice = new Telerik.WinControls.UI.RadLabel();
            this.lbInvoiceChangeStatus = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoiceChangeStatus = new System.Windows.Forms.ComboBox();
            this.chkGabarytParametr = new Telerik.WinControls.UI.RadCheckBox();
            this.chkStockParametr = new Telerik.WinControls.UI.RadCheckBox();
            this.label74 = new Telerik.WinControls.UI.RadLabel();
            this.nUDPackageLastDays = new System.Windows.Forms.NumericUpDown();
            this.chkKompletReplaceLine = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPackStatus = new System.Windows.Forms.ComboBox();
            this.lbPackStatus = new Telerik.WinControls.UI.RadLabel();
            this.chkRetailInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.lbSkutekMagazynowy = new Telerik.WinControls.UI.RadLabel();
            this.cbSkutekMagazynowy = new System.Windows.Forms.ComboBox();
            this.cbSkutekMagazynowyReceipt = new System.Windows.Forms.ComboBox();
            this.lbSkutekMagazynowyParagonow = new Telerik.WinControls.UI.RadLabel();
            this.lbPrintFiscal = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoiceDeviceFiscal = new System.Windows.Forms.ComboBox();
            this.chkParametrTextValue = new Telerik.WinControls.UI.RadCheckBox();
            this.cbChangeShopStatus = new System.Windows.Forms.ComboBox();
            this.label75 = new Telerik.WinControls.UI.RadLabel();
            this.chkCzyDodatkoweOpcjeProduktu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWymusbezNipu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNoCheckOryginal = new Telerik.WinControls.UI.RadCheckBox();
            this.lbStatusAktualizacji = new Telerik.WinControls.UI.RadLabel();
            this.chkDodajTylkoCene = new Telerik.WinControls.UI.RadCheckBox();
            this.tabPrzydzial = new System.Windows.Forms.TabPage();
            this.rGVPracownicy = new Telerik.WinControls.UI.RadGridView();
            this.cBDefaultReport = new System.Windows.Forms.ComboBox();
            this.lbDefaultReport = new Telerik.WinControls.UI.RadLabel();
            this.cBDefaultCurrency = new System.Windows.Forms.ComboBox();
            this.lbDefaultCurrency = new Telerik.WinControls.UI.RadLabel();
            this.chkOnlyCompany = new Telerik.WinControls.UI.RadCheckBox();
            this.chkGUS = new Telerik.WinControls.UI.RadCheckBox();
            this.chkVATzZestawu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNoCheckOryginals2s = new Telerik.WinControls.UI.RadCheckBox();
            this.lbStatusRemove = new Telerik.WinControls.UI.RadLabel();
            this.lbStatusRW = new Telerik.WinControls.UI.RadLabel();
            this.chkNumberZKField1 = new Telerik.WinControls.UI.RadCheckBox();
            this.chkFormOnlyReceipt = new Telerik.WinControls.UI.RadCheckBox();
            this.chkFormOnlyReceiptEmail = new Telerik.WinControls.UI.RadCheckBox();
            this.chkZamDateRealizacji = new Telerik.WinControls.UI.RadCheckBox();
            this.chkKompensata = new Telerik.WinControls.UI.RadCheckBox();
            this.tabMapaStatusow = new System.Windows.Forms.TabPage();
            this.radGVMapaStatusow = new Telerik.WinControls.UI.RadGridView();
            this.lbSeries = new Telerik.WinControls.UI.RadLabel();
            this.chkAddInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.cbInvoiceSeries = new System.Windows.Forms.ComboBox();
            this.chkFlagInputUpdatedWithout = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDostawaVAT = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRemoveDuplicateProduct = new Telerik.WinControls.UI.RadCheckBox();
            this.tabMapaVAT = new System.Windows.Forms.TabPage();
            this.rGVMapaVAT = new Telerik.WinControls.UI.RadGridView();
            this.chkStanMinimalny = new Telerik.WinControls.UI.RadCheckBox();
            this.tabMapaMagazynow = new System.Windows.Forms.TabPage();
            this.rGVMapaMagazynow = new Telerik.WinControls.UI.RadGridView();
            this.chkGetOrderPurchasePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.tabDropShipping = new System.Windows.Forms.TabPage();
            this.chkDropShippingPurchasePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.label78 = new Telerik.WinControls.UI.RadLabel();
            this.cbDropShippingMagazyn = new System.Windows.Forms.ComboBox();
            this.chkDropShippingEnable = new Telerik.WinControls.UI.RadCheckBox();
            this.tabMainDrop = new System.Windows.Forms.TabControl();
            this.tabDropPz = new System.Windows.Forms.TabPage();
            this.tabDostawcy = new System.Windows.Forms.TabPage();
            this.rGVDropDostawca = new Telerik.WinControls.UI.RadGridView();
            this.chkDropShippingOne2One = new Telerik.WinControls.UI.RadCheckBox();
            this.CMSWygenerujZaznaczoneUstawieniaSklep = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.CMSKopiujUstawieniaZPliku = new System.Windows.Forms.ToolStripMenuItem();
            this.chkBreakTheKitSetByPercentage = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDeleteParmsWhenUpdating = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAddOnlyNewProduct = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDisableModel = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBreakTheKitSetByPrice = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTaxVies = new Telerik.WinControls.UI.RadCheckBox();
            this.tabBraki = new System.Windows.Forms.TabPage();
            this.chkFlagazProduktu = new Telerik.WinControls.UI.RadCheckBox();
            this.cbFlagaBraki = new System.Windows.Forms.ComboBox();
            this.lbFlagaBraki = new Telerik.WinControls.UI.RadLabel();
            this.chkWithOutSortID = new Telerik.WinControls.UI.RadCheckBox();
            this.lbReservationControl = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoiceKontrolaRezerwacji = new System.Windows.Forms.ComboBox();
            this.chkInvoiceChangeField2 = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReceiptChangeField2 = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAttribut2Description = new Telerik.WinControls.UI.RadCheckBox();
            this.tabSource = new System.Windows.Forms.TabPage();
            this.rGVSource = new Telerik.WinControls.UI.RadGridView();
            this.chkDeliveryWithPayments = new Telerik.WinControls.UI.RadCheckBox();
            this.lbKontoAllegro = new Telerik.WinControls.UI.RadLabel();
            this.txtAllegroKonto = new System.Windows.Forms.TextBox();
            this.tabB2B = new System.Windows.Forms.TabPage();
            this.butB2Bdb = new System.Windows.Forms.Button();
            this.lbB2Bdb = new Telerik.WinControls.UI.RadLabel();
            this.txtB2Bdb = new System.Windows.Forms.TextBox();
            this.chkB2BEnable = new Telerik.WinControls.UI.RadCheckBox();
            this.chkB2Bone2one = new Telerik.WinControls.UI.RadCheckBox();
            this.label81 = new Telerik.WinControls.UI.RadLabel();
            this.chkB2BPurchasePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.cbMagazynB2B = new System.Windows.Forms.ComboBox();
            this.lbCennikB2B = new Telerik.WinControls.UI.RadLabel();
            this.cbCennikB2B = new System.Windows.Forms.ComboBox();
            this.lbB2bUser = new Telerik.WinControls.UI.RadLabel();
            this.lbB2BPassword = new Telerik.WinControls.UI.RadLabel();
            this.txtB2BUser = new System.Windows.Forms.TextBox();
            this.txtB2BPassword = new System.Windows.Forms.TextBox();
            this.label82 = new Telerik.WinControls.UI.RadLabel();
            this.label80 = new Telerik.WinControls.UI.RadLabel();
            this.txtB2BCustomer = new System.Windows.Forms.TextBox();
            this.txtB2BReseller = new System.Windows.Forms.TextBox();
            this.label83 = new Telerik.WinControls.UI.RadLabel();
            this.cbB2BPaymentCustomer = new System.Windows.Forms.ComboBox();
            this.lbB2BPaymentReseller = new Telerik.WinControls.UI.RadLabel();
            this.cbB2BPaymentReseller = new System.Windows.Forms.ComboBox();
            this.nUDReserveForComponents = new System.Windows.Forms.NumericUpDown();
            this.lbReserveForComponents = new Telerik.WinControls.UI.RadLabel();
            this.chkAllowChangeEmail = new Telerik.WinControls.UI.RadCheckBox();
            this.tLPPrzydzial = new System.Windows.Forms.TableLayoutPanel();
            this.rGVPracownicyGrupa = new Telerik.WinControls.UI.RadGridView();
            this.chkKompletRemoveLine = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOrderPurchisePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRedCartUpdateProductsSameSKU = new Telerik.WinControls.UI.RadCheckBox();
            this.lbLokalizacja = new Telerik.WinControls.UI.RadLabel();
            this.cbLokalizacja = new System.Windows.Forms.ComboBox();
            this.chkBrakiZwrot = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOrderSourceId = new Telerik.WinControls.UI.RadCheckBox();
            this.label87 = new Telerik.WinControls.UI.RadLabel();
            this.cbDepth = new System.Windows.Forms.ComboBox();
            this.lbWysokosc = new Telerik.WinControls.UI.RadLabel();
            this.cbHeight = new System.Windows.Forms.ComboBox();
            this.label85 = new Telerik.WinControls.UI.RadLabel();
            this.cbWidth = new System.Windows.Forms.ComboBox();
            this.chkWithoutLines = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUwagiWithoutNewLine = new Telerik.WinControls.UI.RadCheckBox();
            this.chkGetAllegroId = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDiscountPriceLevel = new Telerik.WinControls.UI.RadCheckBox();
            this.tabBSW = new System.Windows.Forms.TabPage();
            this.panelBSW = new System.Windows.Forms.Panel();
            this.chkBSWUpdateOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBSWDebug = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAllInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.chkQtyProductDecimal = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReplaceDostawaTekst = new Telerik.WinControls.UI.RadCheckBox();
            this.lbFiltrSerii = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoiceFiltrSeria = new System.Windows.Forms.ComboBox();
            this.label89 = new Telerik.WinControls.UI.RadLabel();
            this.cbEmoStan = new System.Windows.Forms.ComboBox();
            this.label90 = new Telerik.WinControls.UI.RadLabel();
            this.cbB2BOutputDoc = new System.Windows.Forms.ComboBox();
            this.chkDebugMode = new Telerik.WinControls.UI.RadCheckBox();
            this.cbTagUniewaznienia = new Telerik.WinControls.UI.RadDropDownList();
            this.cBTagPoczatkowy = new Telerik.WinControls.UI.RadDropDownList();
            this.cbTagZakonczenia = new Telerik.WinControls.UI.RadDropDownList();
            this.label91 = new Telerik.WinControls.UI.RadLabel();
            this.cBStatusUniewaznienia = new Telerik.WinControls.UI.RadDropDownList();
            this.chkMMOneToOne = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRemoveJS = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInvoiceSendEmail = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInvoicInERPOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInvoiceWithOutDiffrent = new Telerik.WinControls.UI.RadCheckBox();
            this.tabMapsDocs = new System.Windows.Forms.TabPage();
            this.rGVMapsDocs = new Telerik.WinControls.UI.RadGridView();
            this.chkReceiptWithOutDiffrent = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReceiptInERPOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSetOrderPurchasePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAdresNoChange = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUsunKategorie = new Telerik.WinControls.UI.RadCheckBox();
            this.chkEnableUrlEncode = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAdres2NoChange = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPodmienZamiennik = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUpdatedOnlyPaid = new Telerik.WinControls.UI.RadCheckBox();
            this.tabDocs = new System.Windows.Forms.TabPage();
            this.rGVDocsExport = new Telerik.WinControls.UI.RadGridView();
            this.chkDocsMultipleEmail = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInvoiceOrderCategory = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReplaceSKUfromID = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMultiWariant = new Telerik.WinControls.UI.RadCheckBox();
            this.tabAdditionalFields = new System.Windows.Forms.TabPage();
            this.rgvAdditionalFields = new Telerik.WinControls.UI.RadGridView();
            this.chkZamienWariantyJakoProste = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPobierzProduktyPodczasAktualizacjiDoSklepu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkKompletPlus = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSendReceipt2Invoice = new Telerik.WinControls.UI.RadCheckBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabKlientMain = new System.Windows.Forms.TabPage();
            this.tabKlientJednorazowy = new System.Windows.Forms.TabPage();
            this.rGVJednorazowy = new Telerik.WinControls.UI.RadGridView();
            this.tabEvents = new System.Windows.Forms.TabPage();
            this.rGVEvents = new Telerik.WinControls.UI.RadGridView();
            this.chkReplacePurchasePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.chkKompletMergeLines = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSyliusDefault = new Telerik.WinControls.UI.RadCheckBox();
            this.cBStatusDownload = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.radCheckedUpdateChangeStatus = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cbStatusRemove = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cbStatusRW = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cbReceiptOrderStatus = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cbReceiptStatus = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cbInvoiceOrderStatus = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.cbInvoiceStatus = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.lbSposobLiczeniaKompletow = new Telerik.WinControls.UI.RadLabel();
            this.cbSposobLiczenieKompletow = new System.Windows.Forms.ComboBox();
            this.chkBlockOrderOffStockWarehouse = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBaseLinkerQtySet = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReplaceItemToSet = new Telerik.WinControls.UI.RadCheckBox();
            this.wygenerujSkrotNaPulpicieDoZaznaczonegoUstawieniaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkAlwaysItem = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWithOutPhone = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUzyjMiejscaKontaktu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUpdatedOnlyStatus = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMultipliWarehouse = new Telerik.WinControls.UI.RadCheckBox();
            this.chkZamowieniaDodatkowePlatnosci = new Telerik.WinControls.UI.RadCheckBox();
            this.chkB2BDebug = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNotSentOrders = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRabatWcennikuPromocja = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReceiptToInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.label84 = new Telerik.WinControls.UI.RadLabel();
            this.cbReceiptFiltrSeria = new System.Windows.Forms.ComboBox();
            this.chkSendDocOnlyRelatedToOrders = new Telerik.WinControls.UI.RadCheckBox();
            this.ckkInvoiceNoPrinterReceipt = new Telerik.WinControls.UI.RadCheckBox();
            this.chkGroupByMail = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUpdateOrdersWitoutPayments = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOrderInsertPaid = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAddOrderPayment = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAddQuantityToAdditionalFields = new Telerik.WinControls.UI.RadCheckBox();
            this.lbOtherSKU = new Telerik.WinControls.UI.RadLabel();
            this.chkChangeSKU = new Telerik.WinControls.UI.RadCheckBox();
            this.cbOtherSKU = new System.Windows.Forms.ComboBox();
            this.chkDocOnlyCurrentWarehouse = new Telerik.WinControls.UI.RadCheckBox();
            this.lbOtherJM = new Telerik.WinControls.UI.RadLabel();
            this.chkChangeJM = new Telerik.WinControls.UI.RadCheckBox();
            this.cbOtherJM = new System.Windows.Forms.ComboBox();
            this.chkAddAlwaysDeliveryAddress = new Telerik.WinControls.UI.RadCheckBox();
            this.tabFlagPay = new System.Windows.Forms.TabPage();
            this.cbPayFlagChange = new System.Windows.Forms.ComboBox();
            this.label77 = new Telerik.WinControls.UI.RadLabel();
            this.cbPayFlagCurrent = new System.Windows.Forms.ComboBox();
            this.lbFlagCurrent = new Telerik.WinControls.UI.RadLabel();
            this.chkKompletPlusBlock = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSKUforSylius = new Telerik.WinControls.UI.RadCheckBox();
            this.chkRozbijaSKU = new Telerik.WinControls.UI.RadCheckBox();
            this.chkKompletZaZero = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWithOutDeliveryCost = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPaidOrdersOnly = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReplaceMainAddress = new Telerik.WinControls.UI.RadCheckBox();
            this.chkName2Description = new Telerik.WinControls.UI.RadCheckBox();
            this.cbFullPayFlagChange = new System.Windows.Forms.ComboBox();
            this.cbFullPayExcludedFlagChange = new System.Windows.Forms.ComboBox();
            this.lbFullPayExcludedFlag = new Telerik.WinControls.UI.RadLabel();
            this.cbFullPayExcludeDeliveries = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.lbFullPayExclude = new Telerik.WinControls.UI.RadLabel();
            this.lbFlagFullPay = new Telerik.WinControls.UI.RadLabel();
            this.tabKursWalut = new System.Windows.Forms.TabPage();
            this.rGVKurs = new Telerik.WinControls.UI.RadGridView();
            this.chkInvoiceSendState = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDoNotChangeFlagOrdersCompletely = new Telerik.WinControls.UI.RadCheckBox();
            this.chkDoNotChangeFlagIfItIsSet = new Telerik.WinControls.UI.RadCheckBox();
            this.chkErrorLogCmd = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWyszukajKontrahentaPoSymbolu = new Telerik.WinControls.UI.RadCheckBox();
            this.lbBSWBlockToCount = new Telerik.WinControls.UI.RadLabel();
            this.nUDBSWBlockToCount = new System.Windows.Forms.NumericUpDown();
            this.chkBSWBlokInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBSWBlockOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBSWBlockState = new Telerik.WinControls.UI.RadCheckBox();
            this.chkBSWBlockReceipt = new Telerik.WinControls.UI.RadCheckBox();
            this.cbFlagaPacked = new System.Windows.Forms.ComboBox();
            this.lbFlagaSpakowany = new Telerik.WinControls.UI.RadLabel();
            this.cbFCashOnDeliveryFlagChange = new System.Windows.Forms.ComboBox();
            this.lbFlagaPobranie = new Telerik.WinControls.UI.RadLabel();
            this.chkBezRabatu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOrderCurrencyPLN = new Telerik.WinControls.UI.RadCheckBox();
            this.label71 = new Telerik.WinControls.UI.RadLabel();
            this.nUDBSWUpdateQueue = new System.Windows.Forms.NumericUpDown();
            this.chkBSWUpdateQueue = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNoInfiniteRequest = new Telerik.WinControls.UI.RadCheckBox();
            this.chkIsSendShopReceipt = new Telerik.WinControls.UI.RadCheckBox();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.tLPStatus = new System.Windows.Forms.TableLayoutPanel();
            this.tLPInvoices = new System.Windows.Forms.TableLayoutPanel();
            this.lbInvoiceFlag = new Telerik.WinControls.UI.RadLabel();
            this.chkDownloadInvoicesFromOrders = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSetOrderOnlyInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMakeAlwaysInvoice = new Telerik.WinControls.UI.RadCheckBox();
            this.tabAvailbility = new System.Windows.Forms.TabPage();
            this.rGVAvailbility = new Telerik.WinControls.UI.RadGridView();
            this.chkBSWBlockOrderState = new Telerik.WinControls.UI.RadCheckBox();
            this.nUDPromoDays = new System.Windows.Forms.NumericUpDown();
            this.lbPromoDays = new Telerik.WinControls.UI.RadLabel();
            this.lbDostawcaZpola = new Telerik.WinControls.UI.RadLabel();
            this.cbDostawcazPola = new System.Windows.Forms.ComboBox();
            this.lbUseDefaultNotify = new Telerik.WinControls.UI.RadLabel();
            this.cbUseDefaultNotifyField = new System.Windows.Forms.ComboBox();
            this.tLPGridaCzasu = new System.Windows.Forms.TableLayoutPanel();
            this.cbTypeAvailibility = new Telerik.WinControls.UI.RadDropDownList();
            this.lbTypeAvailbility = new Telerik.WinControls.UI.RadLabel();
            this.chkVirtualField = new Telerik.WinControls.UI.RadCheckBox();
            this.lbVirtualField = new Telerik.WinControls.UI.RadLabel();
            this.cbVirtualField = new System.Windows.Forms.ComboBox();
            this.chkDownloadAllPackage = new Telerik.WinControls.UI.RadCheckBox();
            this.chkOrderMultiWarehouse = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPackageSpedytorOrder = new Telerik.WinControls.UI.RadDropDownList();
            this.cbPackageDateOrder = new Telerik.WinControls.UI.RadDropDownList();
            this.cbPackageNumberOrder = new Telerik.WinControls.UI.RadDropDownList();
            this.cbPackageNumberInvoice = new Telerik.WinControls.UI.RadDropDownList();
            this.cbPackagePaymentOrder = new Telerik.WinControls.UI.RadDropDownList();
            this.cbPackagePaymentInvoice = new Telerik.WinControls.UI.RadDropDownList();
            this.cbPackageSpedytorInvoice = new Telerik.WinControls.UI.RadDropDownList();
            this.cbPackageDateInvoice = new Telerik.WinControls.UI.RadDropDownList();
            this.lbFieldSeparator = new Telerik.WinControls.UI.RadLabel();
            this.txtFieldPackageSeparator = new Telerik.WinControls.UI.RadTextBox();
            this.chkReceiptsfromOrders = new Telerik.WinControls.UI.RadCheckBox();
            this.tLPReceipt = new System.Windows.Forms.TableLayoutPanel();
            this.pReceiptStatusFlag = new Telerik.WinControls.UI.RadPanel();
            this.chkChangeOrdersDataToEnglishChars = new Telerik.WinControls.UI.RadCheckBox();
            this.lbServiceTension = new Telerik.WinControls.UI.RadLabel();
            this.txtServiceTension = new System.Windows.Forms.TextBox();
            this.tLPOrders = new System.Windows.Forms.TableLayoutPanel();
            this.tLPUpdated = new System.Windows.Forms.TableLayoutPanel();
            this.tLPNoAddProduct = new System.Windows.Forms.TableLayoutPanel();
            this.tLPSkladniki = new System.Windows.Forms.TableLayoutPanel();
            this.tLPMM = new System.Windows.Forms.TableLayoutPanel();
            this.tLPNoExists = new System.Windows.Forms.TableLayoutPanel();
            this.tLPOrderNumbers = new System.Windows.Forms.TableLayoutPanel();
            this.cbMMFieldOrderID = new Telerik.WinControls.UI.RadDropDownList();
            this.tLPMetodyAktualiacji = new System.Windows.Forms.TableLayoutPanel();
            this.panelCzasRoznicy = new System.Windows.Forms.Panel();
            this.tLPDokladna = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tLPOpcjeProduktow = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.tLPCzySzybka = new System.Windows.Forms.TableLayoutPanel();
            this.tLPCzyDokladna = new System.Windows.Forms.TableLayoutPanel();
            this.tLPWartosciDomyslne = new System.Windows.Forms.TableLayoutPanel();
            this.tLPCzasRealizacji = new System.Windows.Forms.TableLayoutPanel();
            this.cBDostepnosc = new System.Windows.Forms.ComboBox();
            this.tLPCzasRoznicy = new System.Windows.Forms.TableLayoutPanel();
            this.tabSkepZamSzczegly = new System.Windows.Forms.TabControl();
            this.tabSklepZamOgolne = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tabSklepZamPaczki = new System.Windows.Forms.TabPage();
            this.tLPZamPaczki = new System.Windows.Forms.TableLayoutPanel();
            this.labTitleZamPaczki = new Telerik.WinControls.UI.RadLabel();
            this.labTitleInvPaczki = new Telerik.WinControls.UI.RadLabel();
            this.tLPPoziomCen = new System.Windows.Forms.TableLayoutPanel();
            this.tLPPolaWlasne = new System.Windows.Forms.TableLayoutPanel();
            this.tLPKontrahenci = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.chkKompletGrosz = new Telerik.WinControls.UI.RadCheckBox();
            this.tLPB2b = new System.Windows.Forms.TableLayoutPanel();
            this.tLPWieleSklepow = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.tLPFlagiPlatnosci = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.tLPSMTP = new System.Windows.Forms.TableLayoutPanel();
            this.tLPError = new System.Windows.Forms.TableLayoutPanel();
            this.tLPCechyProduktow = new System.Windows.Forms.TableLayoutPanel();
            this.tLPAtrybuty = new System.Windows.Forms.TableLayoutPanel();
            this.tLPWieleBaz = new System.Windows.Forms.TableLayoutPanel();
            this.tLPSMS = new System.Windows.Forms.TableLayoutPanel();
            this.tLPSello = new System.Windows.Forms.TableLayoutPanel();
            this.tLPBSW = new System.Windows.Forms.TableLayoutPanel();
            this.txtBSWDesc = new System.Windows.Forms.TextBox();
            this.dGVAtrybutyPola = new Telerik.WinControls.UI.RadGridView();
            this.chkPolaZamWlaczUwagi = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInvoiceOnlyFile = new Telerik.WinControls.UI.RadCheckBox();
            this.chkIsReplaceMail = new Telerik.WinControls.UI.RadCheckBox();
            this.txtReplaceEmail = new Telerik.WinControls.UI.RadTextBox();
            this.lbReplace = new Telerik.WinControls.UI.RadLabel();
            this.tabUnit = new System.Windows.Forms.TabPage();
            this.tlpUnits = new System.Windows.Forms.TableLayoutPanel();
            this.rGVUnits = new Telerik.WinControls.UI.RadGridView();
            this.chkEnableUnit = new Telerik.WinControls.UI.RadCheckBox();
            this.lbUserDocument = new Telerik.WinControls.UI.RadLabel();
            this.cbUserDocument = new Telerik.WinControls.UI.RadDropDownList();
            this.wId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wWersja = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.wWidok = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.wPole = new System.Windows.Forms.DataGridViewComboBoxColumn() { Name = "colLang" };
            this.chkPackageOnlySettings = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAddDeliveryCostToLine = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNowaMetodaCzasyDostepnosci = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSearchPhone = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSearchAll = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInvoiceWithCorrecting = new Telerik.WinControls.UI.RadCheckBox();
            this.cbInvoiceCorrectingSeries = new System.Windows.Forms.ComboBox();
            this.lbSeriesCorrecting = new Telerik.WinControls.UI.RadLabel();
            this.cbInvoiceCorrectingStatus = new System.Windows.Forms.ComboBox();
            this.lbStatusCorrecting = new Telerik.WinControls.UI.RadLabel();
            this.tlpInne = new System.Windows.Forms.TableLayoutPanel();
            this.chkNewShoperPromo = new Telerik.WinControls.UI.RadCheckBox();
            this.txtInneSearch = new System.Windows.Forms.TextBox();
            this.lbInneSzukaj = new System.Windows.Forms.Label();
            this.butAddUwaga = new System.Windows.Forms.Button();
            this.chkAddDeliveryCostToLineWDT = new Telerik.WinControls.UI.RadCheckBox();
            this.chkFastWithOutVariants = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCacheProduct = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCacheVariantProduct = new Telerik.WinControls.UI.RadCheckBox();
            this.lbPriceProductForShop = new Telerik.WinControls.UI.RadLabel();
            this.cbPriceProductForShop = new Telerik.WinControls.UI.RadDropDownList();
            this.chkReceiptCurrencyFromOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.chkInvoiceMargin = new Telerik.WinControls.UI.RadCheckBox();
            this.lbViesFlag = new Telerik.WinControls.UI.RadLabel();
            this.chkViesOffAndTrust = new Telerik.WinControls.UI.RadCheckBox();
            this.cbFlagVies = new Telerik.WinControls.UI.RadDropDownList();
            this.chkRemoveNotExistsProducts = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAddShipnameToPaymentIfISCod = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReplacePriceForNet = new Telerik.WinControls.UI.RadCheckBox();
            this.cbDefaultProductGroup = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultGroup = new Telerik.WinControls.UI.RadLabel();
            this.chkGroupByMailAndDeliveryTime = new Telerik.WinControls.UI.RadCheckBox();
            this.lbWiazanieKrzyzowe = new Telerik.WinControls.UI.RadLabel();
            this.cBpwWiazanieKrzyzowe = new System.Windows.Forms.ComboBox();
            this.chkWiazanieKrzyzowe = new Telerik.WinControls.UI.RadCheckBox();
            this.chkGetProductNameFromHTMLTitle = new Telerik.WinControls.UI.RadCheckBox();
            this.tabUser = new System.Windows.Forms.TabPage();
            this.tlpAppUsers = new System.Windows.Forms.TableLayoutPanel();
            this.chkEnableUsers = new Telerik.WinControls.UI.RadCheckBox();
            this.butNewUser = new System.Windows.Forms.Button();
            this.dgAppUsers = new Telerik.WinControls.UI.RadGridView();
            this.cmsUserEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tSMIUserEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUserDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tab2Sklep = new System.Windows.Forms.TabPage();
            this.tabC2sklep = new System.Windows.Forms.TabControl();
            this.tab2SklepConfig = new System.Windows.Forms.TabPage();
            this.tLP2sklep = new System.Windows.Forms.TableLayoutPanel();
            this.chk2sklepOnlyOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.lb2sklepSource = new Telerik.WinControls.UI.RadLabel();
            this.cb2SklepSource = new System.Windows.Forms.ComboBox();
            this.lb2sklepOrderSuffix = new Telerik.WinControls.UI.RadLabel();
            this.txt2sklepOrderSuffix = new System.Windows.Forms.TextBox();
            this.lb2sklepChangeStatus = new Telerik.WinControls.UI.RadLabel();
            this.cb2sklepChangeStatus = new System.Windows.Forms.ComboBox();
            this.chk2sklepPaymentAsPaymentWithDeliveryMethod = new Telerik.WinControls.UI.RadCheckBox();
            this.chk2sklepUpdateOrder = new Telerik.WinControls.UI.RadCheckBox();
            this.cb2SklepCOD = new System.Windows.Forms.ComboBox();
            this.lb2sklepCOD = new Telerik.WinControls.UI.RadLabel();
            this.tab2sklepStatusy = new System.Windows.Forms.TabPage();
            this.rGVShopStateMap = new Telerik.WinControls.UI.RadGridView();
            this.tab2sklepPayment = new System.Windows.Forms.TabPage();
            this.rGVShopStateMap2 = new Telerik.WinControls.UI.RadGridView();
            this.tab2sklepDelivery = new System.Windows.Forms.TabPage();
            this.rGVShopStateMap3 = new Telerik.WinControls.UI.RadGridView();
            this.chkAddDescDeliveryAndProducer = new Telerik.WinControls.UI.RadCheckBox();
            this.chkStanProduktuJakoLiczbaCalkowita = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSklep_OnlyCustomers = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSklep_OnlyCategories = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSklep_OnlyProducts = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWyslijOpisSkroconyBaseLinker = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSellyPersonalComment = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSellyStanDostawcyJakoNull = new Telerik.WinControls.UI.RadCheckBox();
            this.cbReservationType = new Telerik.WinControls.UI.RadDropDownList();
            this.lbTypRezerwacji = new Telerik.WinControls.UI.RadLabel();
            this.cbNotPaidFlagChange = new System.Windows.Forms.ComboBox();
            this.lbNotPaid = new Telerik.WinControls.UI.RadLabel();
            this.tLPAktualizacjaTelefon = new System.Windows.Forms.TableLayoutPanel();
            this.chkAktualizacjaTelefonuZawszeJakoPodstawowy = new Telerik.WinControls.UI.RadCheckBox();
            this.chkVirtualHit = new Telerik.WinControls.UI.RadCheckBox();
            this.chkChangeItemProducer = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWithOutTransfer = new Telerik.WinControls.UI.RadCheckBox();
            this.chkNieZaznaczajJakoDetalJesliNIPPusty = new Telerik.WinControls.UI.RadCheckBox();
            this.tabDeliveryMap = new System.Windows.Forms.TabPage();
            this.RGVDeliveryMap = new Telerik.WinControls.UI.RadGridView();
            this.chkOrderProductPurchasePrice = new Telerik.WinControls.UI.RadCheckBox();
            this.tabPriotyty = new System.Windows.Forms.TabPage();
            this.dgFlagPrioryty = new Telerik.WinControls.UI.RadGridView();
            this.chkCzyCenaSzybkaAtr = new Telerik.WinControls.UI.RadCheckBox();
            this.tabForeignKey = new System.Windows.Forms.TabPage();
            this.tlpForeignKey = new System.Windows.Forms.TableLayoutPanel();
            this.lbForeignKey = new Telerik.WinControls.UI.RadLabel();
            this.chkEnableForeignKey = new Telerik.WinControls.UI.RadCheckBox();
            this.cbForeignKey = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.chkSklep_WithOutState = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAllowChangeEmailAsDefaultContact = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAdres2NoChangeAddDelivery = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWieleBazMaster = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWieleBazOrders = new Telerik.WinControls.UI.RadCheckBox();
            this.tabLogVies = new System.Windows.Forms.TabPage();
            this.tlpViesLog = new System.Windows.Forms.TableLayoutPanel();
            this.lbViesIdentifier = new Telerik.WinControls.UI.RadLabel();
            this.linkVies = new System.Windows.Forms.LinkLabel();
            this.txtViesIdentifier = new System.Windows.Forms.TextBox();
            this.txtViesKey = new System.Windows.Forms.TextBox();
            this.lbViesKey = new Telerik.WinControls.UI.RadLabel();
            this.butSaveVies = new System.Windows.Forms.Button();
            this.chkOrderTransactionData = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAddressWithOutAPI = new Telerik.WinControls.UI.RadCheckBox();
            this.nUDFlagsBeforeDays = new System.Windows.Forms.NumericUpDown();
            this.lbFlagsBeforeDays = new Telerik.WinControls.UI.RadLabel();
            this.chkRozbijKompletNew = new Telerik.WinControls.UI.RadCheckBox();
            this.lblExportDomyslnyKanalSprzedazy = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultExportOrderChannel = new System.Windows.Forms.ComboBox();
            this.chkAddPlatnik = new Telerik.WinControls.UI.RadCheckBox();
            this.cbAddCustomerKSEF = new Telerik.WinControls.UI.RadDropDownList();
            this.tplMontazKompletow = new System.Windows.Forms.TableLayoutPanel();
            this.cbRWIssueMethod = new Telerik.WinControls.UI.RadDropDownList();
            this.chkIsInactiveVAT = new Telerik.WinControls.UI.RadCheckBox();
            this.rbPozycjaDoSprzedazyAukcji = new System.Windows.Forms.RadioButton();
            this.chkTylkoModel = new Telerik.WinControls.UI.RadCheckBox();
            this.chkWithOutReplaceNumber = new Telerik.WinControls.UI.RadCheckBox();
            this.nUDDaysZD = new System.Windows.Forms.NumericUpDown();
            this.chkSaveZD = new Telerik.WinControls.UI.RadCheckBox();
            this.lbZprzedDni = new Telerik.WinControls.UI.RadLabel();
            this.lbSymbolZD = new Telerik.WinControls.UI.RadLabel();
            this.txtSymbolZD = new System.Windows.Forms.TextBox();
            this.chkSendRaportAktualizacjaProduktow = new Telerik.WinControls.UI.RadCheckBox();
            this.chkMMDoNotExplodeBundle = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoURL = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoLokalizacja = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoIdProduktu = new Telerik.WinControls.UI.RadCheckBox();
            this.chkTylkoNumerAukcji = new Telerik.WinControls.UI.RadCheckBox();
            this.cbPoleIdProduktu = new System.Windows.Forms.ComboBox();
            this.cbPoleNumerAukcji = new System.Windows.Forms.ComboBox();
            this.tabWebAPI = new System.Windows.Forms.TabPage();
            this.tlpWebAPI = new System.Windows.Forms.TableLayoutPanel();
            this.nUDPortAPI = new System.Windows.Forms.NumericUpDown();
            this.lbPortAPI = new Telerik.WinControls.UI.RadLabel();
            this.butAddDBAPI = new System.Windows.Forms.Button();
            this.txtDbNameAPI = new System.Windows.Forms.TextBox();
            this.lbDBNameAPI = new Telerik.WinControls.UI.RadLabel();
            this.butAddWebAPI = new System.Windows.Forms.Button();
            this.rGVWebAPI = new Telerik.WinControls.UI.RadGridView();
            this.cmsAPI = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sprawdzToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usunToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bwAPI = new System.ComponentModel.BackgroundWorker();
            this.zainstalujPonownieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabReservedForGroup = new System.Windows.Forms.TabPage();
            this.rGVReserveForGroup = new Telerik.WinControls.UI.RadGridView();
            this.chkOnlyOneConnection = new Telerik.WinControls.UI.RadCheckBox();
            this.wygenerujUsługeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pokazLogUslugiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkQtyfromFieldIfSet = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAlwaysAddPerson = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUpdateVariantsPriceByMainProduct = new Telerik.WinControls.UI.RadCheckBox();
            this.lbKSEF = new Telerik.WinControls.UI.RadLabel();
            this.cbKSEF = new System.Windows.Forms.ComboBox();
            this.chkRecoveryOrders = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPresentmentCurrency = new Telerik.WinControls.UI.RadCheckBox();
            this.chkSendToKsef = new Telerik.WinControls.UI.RadCheckBox();
            this.maxSendAttemptsToKsef = new Telerik.WinControls.UI.RadLabel();
            this.nUDMaxSendAttempsToKsef = new System.Windows.Forms.NumericUpDown();
            this.lblSendToKsefPack = new System.Windows.Forms.Label();
            this.cmbSendToKsefPack = new System.Windows.Forms.ComboBox();
            this.chkUom2Option = new Telerik.WinControls.UI.RadCheckBox();
            this.chkReprocessIncompleteOrders = new Telerik.WinControls.UI.RadCheckBox();
            this.chkPromoAlways = new Telerik.WinControls.UI.RadCheckBox();
            this.chkIncludeKosztZPartii = new Telerik.WinControls.UI.RadCheckBox();
            this.chkCzyPorownanieCache = new Telerik.WinControls.UI.RadCheckBox();
            this.chkAdditionalFeesToOrderLines = new Telerik.WinControls.UI.RadCheckBox();
            this.cbAppAPI = new Telerik.WinControls.UI.RadDropDownList();
            this.lbAppName = new Telerik.WinControls.UI.RadLabel();
            this.chkUseSSLAPI = new Telerik.WinControls.UI.RadCheckBox();
            this.txtRabbitUser = new Telerik.WinControls.UI.RadTextBox();
            this.txtRabbitPass = new Telerik.WinControls.UI.RadTextBox();
            this.lbRabbitUser = new Telerik.WinControls.UI.RadLabel();
            this.lbRabbitPass = new Telerik.WinControls.UI.RadLabel();
            this.lbServiceUser = new Telerik.WinControls.UI.RadLabel();
            this.txtServiceUser = new Telerik.WinControls.UI.RadTextBox();
            this.lbServicePass = new Telerik.WinControls.UI.RadLabel();
            this.txtServicePass = new Telerik.WinControls.UI.RadTextBox();
            this.chkCurrentUser = new Telerik.WinControls.UI.RadCheckBox();
            this.zainstalujCertyfikatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkIsAnonymizer = new Telerik.WinControls.UI.RadCheckBox();
            this.tabSklepPlatnosci = new System.Windows.Forms.TabPage();
            this.txtSklepPlatnosciPobierzDokumentySprzedDni = new Telerik.WinControls.UI.RadLabel();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.chkSklepPlatnosciPobierzTylkoNiewyslane = new Telerik.WinControls.UI.RadCheckBox();
            this.nUPSklepPlatnosciPobierzDniWstecz = new System.Windows.Forms.NumericUpDown();
            this.lbKsefOrder = new Telerik.WinControls.UI.RadLabel();
            this.cbKSEFOrder = new Telerik.WinControls.UI.RadDropDownList();
            this.chkUstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = new Telerik.WinControls.UI.RadCheckBox();
            this.lbAddCustomerKsef = new Telerik.WinControls.UI.RadLabel();
            this.chkAttribute2Uwaga = new Telerik.WinControls.UI.RadCheckBox();
            this.chkUslugaJednorazowaZawsze = new Telerik.WinControls.UI.RadCheckBox();
            this.colNr_Web = new Telerik.WinControls.UI.GridViewTextBoxColumn("colNr_Web") { Name = "colNr_Web" };
            this.a_app_id = new Telerik.WinControls.UI.GridViewTextBoxColumn("a_app_id") { Name = "a_app_id" };
            this.colNazwa = new Telerik.WinControls.UI.GridViewTextBoxColumn("colNazwa") { Name = "colNazwa" };
            this.SuspendLayout();
            // each control is named for its field, as a designer names it (Uloz makes the captions from these names)
            foreach (System.Reflection.FieldInfo pole in typeof(sklep_ustawienia).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                if (pole.GetValue(this) is Control kontrolka && kontrolka.Name.Length == 0) kontrolka.Name = pole.Name;

            // where each control stands
            Uloz(this.gbMetodaDokladna, this.rBszybka, this.rBdokladna);
            Uloz(this.tabPage11, this.chkUkryjProdukty, this.chkNiezaktualizowane, this.chkStanBezRezerwacji);
            Uloz(this.groupBox9, this.dgvCzasDostepnosc, this.chkKursSubiekt, this.chkVATzSubiekt);
            Uloz(this.tabPage10, this.chkEksportZdjecia, this.lbKrotkiOpis, this.cbNazwaProduktu, this.cbKrotkiOpis, this.cBcenaDetal, this.lbSymbol,
                this.chkEksportBrutto, this.cbSymbol, this.label27, this.chkEksportTylkoStan, this.label28, this.cBcenaHurt, this.lblWagaPro, this.label29,
                this.cBWagaProd, this.cBcenaPromo, this.lblCenaSRP, this.label30, this.cBcenaSRP, this.lblIleSzybka, this.chkProduktRoznica, this.nUDroznica,
                this.label40, this.cbRoznicaJednostka, this.chkRozbijSkladniki, this.chkTylkoZeSklepuZam, this.chkSzukajPoEAN, this.lbStatusZamPobrania,
                this.chkPromoBezGlownej, this.chkNowyAlgorytmProdukty, this.chkAtrybutyMagazyn, this.chkUsunAtrybuty, this.lbUwaga, this.label43,
                this.cbpwGabaryt, this.chkAtrybutyWaga, this.chkProduktUsluga, this.label55, this.lbProducent, this.cbNazwaProducenta, this.groupBox9);
            Uloz(this.gBCzyDokladna, this.chkCzyKrotkiOpis, this.chkCzyCenaSRP, this.chkCzyCzasDostepnosci, this.chkCzyNazwa, this.chkCzyDostepnosci,
                this.chkCzyOpis, this.chkCzyWidok, this.chkCzySEO, this.chkCzyEAN, this.chkCzyProducent, this.chkCzyWaga, this.chkPrzeliczMaseNaKg,
                this.chkCzyKategoria, this.chkCzyStan, this.chkCzyVAT, this.chkCzyCena, this.chkCzyJM, this.chkStatusMagazyn, this.chkDieta, this.chkTylkoNazwa,
                this.chkCzyPriorytety, this.label58, this.CBpwPole3, this.label57, this.CBpwPole2, this.label56, this.CBpwPole1, this.label61, this.CBpwPole4,
                this.chkWyprzedazCecha, this.chkPromocjaCecha, this.label62, this.cbKategoriaDomyslna, this.chkSMSeco, this.lbOptionWarnning, this.panel8);
            Uloz(this.tabOpcjeAktualizacji, this.panelMetodaAktualizacji, this.gBCzyDokladna);
            Uloz(this.groupBox15, this.chkCzySRPSzybka, this.chkCzyCzasSzybka, this.chkCzyStatusSzybka, this.chkCzyWidokSzybka, this.chkCzyStanSzybka,
                this.chkCzyVATSzybka, this.chkCzyCenaSzybka, this.chkSendQuantitySold, this.chkSendPurchasePrice, this.chkMontazKompletow, this.chkMMPrzezSfera,
                this.chkMKompletowPodKonfig, this.chkRozbicieRotacjaZam, this.chkMKompletowSpozaZam, this.chkWyslijOpcjeDoProduktowRedcart);
            Uloz(this.groupBox14, this.radSEOERP, this.radSEOPuste, this.radSEOWylacz, this.chkIAIOrderReservation, this.rbJednorazowaNazwa,
                this.rbJednorazowaSymbol, this.chkZestawJezeliNiema, this.txtPrefixProdukt, this.label35, this.txtSymbolKosztowDstaw, this.label64,
                this.chkCheckERPNumber, this.lbDaysZD, this.nUpDoZamowieniaZPrzed, this.chkDostawaZero, this.chkBlokujFaktZamBezPDF, this.butUsunCzasRealizacji,
                this.label66, this.cbOddzial, this.chkTranslacjaJednostek, this.chkSMTPInnyPriorWysylkiEmail, this.chkKrajDoAmazonRedCart, this.label67,
                this.cbOpis, this.groupBox15);
            Uloz(this.groupBox13, this.radWidokNiewidoczny, this.radWidokWidoczny, this.radWidokWylacz, this.chkExceededSymbol, this.groupBox14);
            Uloz(this.tabWartosciDomyslne, this.groupBox13);
            Uloz(this.tabOpcjeProdukty, this.tabPage11, this.tabPage10, this.tabOpcjeAktualizacji, this.tabWartosciDomyslne);
            Uloz(this.tabProdukty, this.tabOpcjeProdukty);
            Uloz(this.tabSklepZamPaczki, this.labTitleZamPaczki, this.labTitleInvPaczki, this.chkKompletGrosz, this.txtBSWDesc, this.dGVAtrybutyPola,
                this.chkPolaZamWlaczUwagi, this.chkInvoiceOnlyFile, this.chkIsReplaceMail, this.txtReplaceEmail, this.lbReplace);
            Uloz(this.tabSkepZamSzczegly, this.tabSklepZamOgolne, this.tabSklepZamPaczki);
            Uloz(this.tabZamowienia, this.chkUpdateSoft, this.chkStatusUsun, this.chkExpNormal, this.panelZamowienia, this.tabSkepZamSzczegly);
            Uloz(this.tabDostepnosc, this.label31, this.panelDostepnosc);
            Uloz(this.panel4, this.chkFiltrProducentow);
            Uloz(this.tabProducenci, this.dGVfiltrProducentow, this.panel4);
            Uloz(this.panel6, this.chkFiltrGrupa, this.chkProducentKategoria, this.butZaladujStatusy);
            Uloz(this.panel5, this.chkFiltrDostawca, this.dGVfiltrGrupa, this.panel6);
            Uloz(this.tabGrupa, this.dGVfiltrDostawcy, this.panel5);
            Uloz(this.tabFiltrProduktow, this.tabProducenci, this.tabDostawca, this.tabGrupa);
            Uloz(this.tabFiltr, this.tabFiltrProduktow);
            Uloz(this.tabCeny, this.lblCN9, this.cBcenaNetto9, this.lblCN8, this.cBcenaNetto8, this.lblCN7, this.cBcenaNetto7, this.lblCN6, this.cBcenaNetto6,
                this.lblCN5, this.cBcenaNetto5, this.lblCN4, this.cBcenaNetto4, this.lblCN3, this.cBcenaNetto3);
            Uloz(this.tabJezyki, this.dGVJezyki, this.chkBoxPromoHurt, this.chkZamZaliczka, this.butWyborBazy, this.label52, this.txtWyroznik, this.chkSendStany,
                this.chkStanWieleBaz, this.lVStanyWieleBaz, this.chkTrigger, this.chkUsunGradacje, this.chkAtrybutyPola);
            Uloz(this.tabWzorceWydrukow, this.dgvWzorceWydukow, this.chkMMzOdlozonymSkMag, this.chkUsunPDFDok);
            Uloz(this.tabDocs, this.rGVDocsExport, this.chkDocsMultipleEmail, this.chkInvoiceOrderCategory, this.chkReplaceSKUfromID, this.chkMultiWariant);
            Uloz(this.tabSklepPlatnosci, this.txtSklepPlatnosciPobierzDokumentySprzedDni, this.chkSklepPlatnosciPobierzTylkoNiewyslane,
                this.nUPSklepPlatnosciPobierzDniWstecz, this.lbKsefOrder, this.cbKSEFOrder, this.chkUstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow,
                this.lbAddCustomerKsef, this.chkAttribute2Uwaga);
            Uloz(this.tabSklep, this.tabProdukty, this.tabZamowienia, this.tabDostepnosc, this.tabFiltr, this.tabCeny, this.tabJezyki, this.tabWzorceWydrukow,
                this.tabDocs, this.tabSklepPlatnosci);
            Uloz(this.tPsklep, this.tabSklep);
            Uloz(this.tabUwagi, this.cBhandlowiec, this.label9, this.label3, this.cbPlatnosc, this.dGVuwagi, this.butDown, this.butUp, this.cbMagazyn,
                this.label11);
            Uloz(this.tabFlagStart, this.dgFlagaWejscie);
            Uloz(this.tabFlagiDalej, this.tabFlagStatus, this.tabFlagStart);
            Uloz(this.tabOwnFlag, this.dgvFlagi, this.tabFlagiDalej);
            Uloz(this.groupBox4, this.chkCenaIF, this.chkProduktIF, this.chkZamBrutto);
            Uloz(this.tabSubProdukt, this.groupBox4);
            Uloz(this.tabAtrybuty, this.label26, this.txtSepAtrybutu, this.chkAtrybuty);
            Uloz(this.tabMapowanieSetow, this.rgvAttributeSets, this.label45, this.cBpwDostawa, this.label46, this.cBpwZapowiedz, this.label47,
                this.cBpwBestseller, this.label48, this.cBpwStart, this.label49, this.cBpwNowosc, this.label50, this.cBpwPromocja, this.label44,
                this.cBpwWyprzedaz, this.label51, this.cBpwSpedytor, this.chkSklepInternetowy);
            Uloz(this.tabPaymentMap, this.dgvPlatnosciSubiekta);
            Uloz(this.tabRotacja, this.dgvRotacja, this.chkAtrybutWartoscSymbol, this.chkNoPurchasePrice);
            Uloz(this.tabInvoice, this.pInvoice);
            Uloz(this.pReceipt, this.chkUwzglednijRezerwacjePrzyPodmianie, this.chkBezSymbolu, this.lbInvoiceprzed, this.nUpDoInvoiceDownload,
                this.chkRapUsun3Dni, this.chkRapDokFakt, this.chkRapZam, this.chkCzyWymiary, this.chkMMzSkutkiemNaZrodl, this.chkCzyPolecany, this.chkZamLastId);
            Uloz(this.tabReceipt, this.chkInvoiceNetto, this.lbInvoiceMagazyn, this.cbInvoiceWarehouse, this.lbInvoiceOddzial, this.cbInvoiceDepartment,
                this.lbParagonOddzial, this.cbReceiptWarehouse, this.lbParagonMagazyn, this.cbReceiptDepartment, this.chkSzukajPoKodzieKreskowym, this.pReceipt);
            Uloz(this.panel7, this.chkWymusNieAdresKontr, this.chkWymusSymbolKontrahenta, this.lbSymbolKontrahenta, this.txtWymusSymbolKontrahenta,
                this.lbPrefiksSymboluKontrahenta, this.txtPrefiksSymboluKontrahenta, this.chkSymboAutoSubiekt, this.chkCompaanyShopId, this.cbGrupaKontrahenta,
                this.cBCennikKontrahent, this.chkRabatKontrahenta, this.label63, this.chkDetal, this.chkDostawcaOdbiorca, this.chkEdycjaKontr, this.cBebayNick,
                this.label41, this.label60, this.chkPustyNipDetal, this.cBebayPochodzenie, this.chkKontrahentNIPmail, this.label59, this.chkPoziomKontrahenta,
                this.chkKontrahentFirmaImieNazwisko, this.chkPlatnoscKontrahent, this.chkAktualizacjaTelefonu, this.chkKontrahentAdresGlowny, this.chkRabatyLEO,
                this.chkJednorazowy, this.label18, this.chkPaczkomatAdres, this.cBCennikLeo);
            Uloz(this.tabKlientJednorazowy, this.rGVJednorazowy);
            Uloz(this.tabControl2, this.tabKlientMain, this.tabKlientJednorazowy);
            Uloz(this.tabKontrahent, this.panel7, this.tabControl2);
            Uloz(this.tabDeliveries, this.RGVPayment, this.RGVDeliveries);
            Uloz(this.tabLoginAllegro, this.RGVLoginAllegro);
            Uloz(this.tabTekst, this.txtKomunikat);
            Uloz(this.tabHTML, this.wFHEditor);
            Uloz(this.tabPage12, this.txtSMS);
            Uloz(this.tabTemat, this.txtSubject, this.rButSaveMsg, this.linkLabel1, this.rWBStatus, this.label6, this.nUpDInvoicesFromBefore,
                this.chkSprawdzRezerwacje, this.cbReceiptType, this.lbParagonTyp, this.cbReceiptUrzadzenieFiskalne, this.lbParagonUrzadzenieFiskalne,
                this.lbReceiptDownload, this.nUpDoReceiptDownload, this.lbReceiptPriceId, this.cbReceiptPriceId, this.lbInvoicePriceId, this.cbInvoicePriceId,
                this.chkSearchParametr, this.chkOnlyInvoice, this.lbInvoiceStatus, this.chkInvoiceOnlyPaid, this.lbReceiptStatus, this.chkReceiptOnlyPaid,
                this.chkUpdateWithOutAttribute, this.chkReceiptOnlyOrderExist, this.chkInvoiceOnlyOrderExist, this.chkTylkoOpisSkrocony, this.chkZeroPrice,
                this.nUDmaxQty, this.lbMaxQty, this.nUpDTimeStop, this.nUpDMaxRequestsPerMinute, this.lbMaxRequestsPerMinute, this.nUpDPackProduct,
                this.nUpDReplaceMaxQty, this.lbReplaceMaxQty, this.nUpDTimeReceipt, this.lbTimeReceipt, this.cbDefaultInvoicePayment, this.lbDefaultPayment,
                this.cbInvoiceCategory, this.lbInvoiceCategory, this.cbDefaultReceiptPayment, this.label10, this.cbCategoryReceipt, this.label39,
                this.chkGroupOrders, this.chkProductsWithoutEAN, this.chkSendOrdersReport, this.chkSendIvoiceReport, this.chkSendReceiptReport, this.chkSMTPTLS,
                this.nUpDProductReserve, this.label68, this.chkTylkoEAN, this.chkAlwaysOrderId, this.chkValidateNIP, this.txtSelectedOrderSource,
                this.lbOrderSource, this.chkIsSendShopInvoice, this.cbInvoicePrintTypes, this.lbInvoicePrintTypes, this.chkFormOnlyInvoiceEmail,
                this.chkFormOnlyInvoice, this.lbPodpisSMTP, this.txtSignature, this.chkSendErrorReport, this.chkAdresDostawydlaKontrahenta,
                this.chkGetOrderPaymentsHistory, this.chkCompanyTaxNumber, this.cbReceiptPrinter, this.label69, this.label70, this.cbReceiptChangeStatus,
                this.cbInvoicePrinter, this.lbPrintInvoice, this.lbInvoiceChangeStatus, this.cbInvoiceChangeStatus, this.chkGabarytParametr,
                this.chkStockParametr, this.label74, this.nUDPackageLastDays, this.chkKompletReplaceLine, this.cbPackStatus, this.lbPackStatus,
                this.chkRetailInvoice, this.lbSkutekMagazynowy, this.cbSkutekMagazynowy, this.cbSkutekMagazynowyReceipt, this.lbSkutekMagazynowyParagonow,
                this.lbPrintFiscal, this.cbInvoiceDeviceFiscal, this.chkParametrTextValue, this.cbChangeShopStatus, this.label75,
                this.chkCzyDodatkoweOpcjeProduktu, this.chkWymusbezNipu, this.chkNoCheckOryginal, this.lbStatusAktualizacji, this.chkDodajTylkoCene);
            Uloz(this.tabControl, this.tabTekst, this.tabHTML, this.tabPage12, this.tabTemat);
            Uloz(this.tabKomunikaty, this.dgKomuniakty, this.tabControl);
            Uloz(this.tabPrzydzial, this.rGVPracownicy, this.cBDefaultReport, this.lbDefaultReport, this.cBDefaultCurrency, this.lbDefaultCurrency,
                this.chkOnlyCompany, this.chkGUS, this.chkVATzZestawu, this.chkNoCheckOryginals2s, this.lbStatusRemove, this.lbStatusRW, this.chkNumberZKField1,
                this.chkFormOnlyReceipt, this.chkFormOnlyReceiptEmail, this.chkZamDateRealizacji, this.chkKompensata);
            Uloz(this.tabMapaStatusow, this.radGVMapaStatusow, this.lbSeries, this.chkAddInvoice, this.cbInvoiceSeries, this.chkFlagInputUpdatedWithout,
                this.chkDostawaVAT, this.chkRemoveDuplicateProduct);
            Uloz(this.tabMapaVAT, this.rGVMapaVAT, this.chkStanMinimalny);
            Uloz(this.tabMapaMagazynow, this.rGVMapaMagazynow, this.chkGetOrderPurchasePrice);
            Uloz(this.tabSource, this.rGVSource, this.chkDeliveryWithPayments, this.lbKontoAllegro, this.txtAllegroKonto);
            Uloz(this.tabB2B, this.butB2Bdb, this.lbB2Bdb, this.txtB2Bdb, this.chkB2BEnable, this.chkB2Bone2one, this.label81, this.chkB2BPurchasePrice,
                this.cbMagazynB2B, this.lbCennikB2B, this.cbCennikB2B, this.lbB2bUser, this.lbB2BPassword, this.txtB2BUser, this.txtB2BPassword, this.label82,
                this.label80, this.txtB2BCustomer, this.txtB2BReseller, this.label83, this.cbB2BPaymentCustomer, this.lbB2BPaymentReseller,
                this.cbB2BPaymentReseller, this.nUDReserveForComponents, this.lbReserveForComponents, this.chkAllowChangeEmail, this.rGVPracownicyGrupa,
                this.chkKompletRemoveLine, this.chkOrderPurchisePrice, this.chkRedCartUpdateProductsSameSKU, this.lbLokalizacja, this.cbLokalizacja,
                this.chkBrakiZwrot, this.chkOrderSourceId, this.label87, this.cbDepth, this.lbWysokosc, this.cbHeight, this.label85, this.cbWidth,
                this.chkWithoutLines, this.chkUwagiWithoutNewLine, this.chkGetAllegroId, this.chkDiscountPriceLevel);
            Uloz(this.tabMapsDocs, this.rGVMapsDocs, this.chkReceiptWithOutDiffrent, this.chkReceiptInERPOrder, this.chkSetOrderPurchasePrice,
                this.chkAdresNoChange, this.chkUsunKategorie, this.chkEnableUrlEncode, this.chkAdres2NoChange, this.chkPodmienZamiennik, this.chkUpdatedOnlyPaid);
            Uloz(this.tabAdditionalFields, this.rgvAdditionalFields, this.chkZamienWariantyJakoProste, this.chkPobierzProduktyPodczasAktualizacjiDoSklepu,
                this.chkKompletPlus, this.chkSendReceipt2Invoice);
            Uloz(this.tabEvents, this.rGVEvents, this.chkReplacePurchasePrice, this.chkKompletMergeLines, this.chkSyliusDefault, this.cBStatusDownload,
                this.radCheckedUpdateChangeStatus, this.cbStatusRemove, this.cbStatusRW, this.cbReceiptOrderStatus, this.cbReceiptStatus,
                this.cbInvoiceOrderStatus, this.cbInvoiceStatus, this.lbSposobLiczeniaKompletow, this.cbSposobLiczenieKompletow,
                this.chkBlockOrderOffStockWarehouse, this.chkBaseLinkerQtySet, this.chkReplaceItemToSet, this.chkAlwaysItem, this.chkWithOutPhone,
                this.chkUzyjMiejscaKontaktu, this.chkUpdatedOnlyStatus, this.chkMultipliWarehouse, this.chkZamowieniaDodatkowePlatnosci, this.chkB2BDebug,
                this.chkNotSentOrders, this.chkRabatWcennikuPromocja, this.chkReceiptToInvoice, this.label84, this.cbReceiptFiltrSeria,
                this.chkSendDocOnlyRelatedToOrders, this.ckkInvoiceNoPrinterReceipt, this.chkGroupByMail, this.chkUpdateOrdersWitoutPayments,
                this.chkOrderInsertPaid, this.chkAddOrderPayment, this.chkAddQuantityToAdditionalFields, this.lbOtherSKU, this.chkChangeSKU, this.cbOtherSKU,
                this.chkDocOnlyCurrentWarehouse, this.lbOtherJM, this.chkChangeJM, this.cbOtherJM, this.chkAddAlwaysDeliveryAddress);
            Uloz(this.tabFlagPay, this.cbPayFlagChange, this.label77, this.cbPayFlagCurrent, this.lbFlagCurrent, this.chkKompletPlusBlock, this.chkSKUforSylius,
                this.chkRozbijaSKU, this.chkKompletZaZero, this.chkWithOutDeliveryCost, this.chkPaidOrdersOnly, this.chkReplaceMainAddress,
                this.chkName2Description, this.cbFullPayFlagChange, this.cbFullPayExcludedFlagChange, this.lbFullPayExcludedFlag,
                this.cbFullPayExcludeDeliveries, this.lbFullPayExclude, this.lbFlagFullPay);
            Uloz(this.tabKursWalut, this.rGVKurs, this.chkInvoiceSendState, this.chkDoNotChangeFlagOrdersCompletely, this.chkDoNotChangeFlagIfItIsSet,
                this.chkErrorLogCmd, this.chkWyszukajKontrahentaPoSymbolu, this.lbBSWBlockToCount, this.nUDBSWBlockToCount, this.chkBSWBlokInvoice,
                this.chkBSWBlockOrder, this.chkBSWBlockState, this.chkBSWBlockReceipt, this.cbFlagaPacked, this.lbFlagaSpakowany,
                this.cbFCashOnDeliveryFlagChange, this.lbFlagaPobranie, this.chkBezRabatu, this.chkOrderCurrencyPLN, this.label71, this.nUDBSWUpdateQueue,
                this.chkBSWUpdateQueue, this.chkNoInfiniteRequest, this.chkIsSendShopReceipt, this.lbInvoiceFlag, this.chkDownloadInvoicesFromOrders,
                this.chkSetOrderOnlyInvoice, this.chkMakeAlwaysInvoice);
            Uloz(this.panelCzasRoznicy, this.cBDostepnosc);
            Uloz(this.pReceiptStatusFlag, this.chkChangeOrdersDataToEnglishChars, this.lbServiceTension, this.txtServiceTension, this.cbMMFieldOrderID,
                this.panelCzasRoznicy);
            Uloz(this.tabAvailbility, this.rGVAvailbility, this.chkBSWBlockOrderState, this.nUDPromoDays, this.lbPromoDays, this.lbDostawcaZpola,
                this.cbDostawcazPola, this.lbUseDefaultNotify, this.cbUseDefaultNotifyField, this.cbTypeAvailibility, this.lbTypeAvailbility,
                this.chkVirtualField, this.lbVirtualField, this.cbVirtualField, this.chkDownloadAllPackage, this.chkOrderMultiWarehouse,
                this.cbPackageSpedytorOrder, this.cbPackageDateOrder, this.cbPackageNumberOrder, this.cbPackageNumberInvoice, this.cbPackagePaymentOrder,
                this.cbPackagePaymentInvoice, this.cbPackageSpedytorInvoice, this.cbPackageDateInvoice, this.lbFieldSeparator, this.txtFieldPackageSeparator,
                this.chkReceiptsfromOrders, this.pReceiptStatusFlag);
            Uloz(this.tabUnit, this.rGVUnits, this.chkEnableUnit, this.lbUserDocument, this.cbUserDocument, this.chkPackageOnlySettings,
                this.chkAddDeliveryCostToLine, this.chkNowaMetodaCzasyDostepnosci, this.chkSearchPhone, this.chkSearchAll, this.chkInvoiceWithCorrecting,
                this.cbInvoiceCorrectingSeries, this.lbSeriesCorrecting, this.cbInvoiceCorrectingStatus, this.lbStatusCorrecting, this.chkNewShoperPromo,
                this.txtInneSearch, this.lbInneSzukaj, this.butAddUwaga, this.chkAddDeliveryCostToLineWDT, this.chkFastWithOutVariants, this.chkCacheProduct,
                this.chkCacheVariantProduct, this.lbPriceProductForShop, this.cbPriceProductForShop, this.chkReceiptCurrencyFromOrder, this.chkInvoiceMargin,
                this.lbViesFlag, this.chkViesOffAndTrust, this.cbFlagVies, this.chkRemoveNotExistsProducts, this.chkAddShipnameToPaymentIfISCod,
                this.chkReplacePriceForNet, this.cbDefaultProductGroup, this.lbDefaultGroup, this.chkGroupByMailAndDeliveryTime, this.lbWiazanieKrzyzowe,
                this.cBpwWiazanieKrzyzowe, this.chkWiazanieKrzyzowe, this.chkGetProductNameFromHTMLTitle);
            Uloz(this.tabPriotyty, this.dgFlagPrioryty, this.chkCzyCenaSzybkaAtr);
            Uloz(this.tabForeignKey, this.lbForeignKey, this.chkEnableForeignKey, this.cbForeignKey, this.chkSklep_WithOutState,
                this.chkAllowChangeEmailAsDefaultContact, this.chkAdres2NoChangeAddDelivery, this.chkWieleBazMaster, this.chkWieleBazOrders);
            Uloz(this.tabReservedForGroup, this.rGVReserveForGroup, this.chkOnlyOneConnection, this.chkQtyfromFieldIfSet, this.chkAlwaysAddPerson,
                this.chkUpdateVariantsPriceByMainProduct, this.lbKSEF, this.cbKSEF, this.chkRecoveryOrders, this.chkPresentmentCurrency, this.chkSendToKsef,
                this.maxSendAttemptsToKsef, this.nUDMaxSendAttempsToKsef, this.lblSendToKsefPack, this.cmbSendToKsefPack, this.chkUom2Option,
                this.chkReprocessIncompleteOrders, this.chkPromoAlways, this.chkIncludeKosztZPartii, this.chkCzyPorownanieCache,
                this.chkAdditionalFeesToOrderLines, this.cbAppAPI, this.lbAppName, this.chkUseSSLAPI, this.txtRabbitUser, this.txtRabbitPass, this.lbRabbitUser,
                this.lbRabbitPass, this.lbServiceUser, this.txtServiceUser, this.lbServicePass, this.txtServicePass, this.chkCurrentUser, this.chkIsAnonymizer);
            Uloz(this.tabSubSubiekt, this.tabOrders, this.tabSubStatus, this.tabUwagi, this.tabOwnFlag, this.tabSubProdukt, this.tabAtrybuty, this.tabPolaWlasne,
                this.tabMapowanieSetow, this.tabPaymentMap, this.tabRotacja, this.tabInvoice, this.tabReceipt, this.tabKontrahent, this.tabPayments,
                this.tabDeliveries, this.tabLoginAllegro, this.tabKomunikaty, this.tabPrzydzial, this.tabMapaStatusow, this.tabMapaVAT, this.tabMapaMagazynow,
                this.tabSource, this.tabB2B, this.tabMapsDocs, this.tabAdditionalFields, this.tabEvents, this.tabFlagPay, this.tabKursWalut, this.tabAvailbility,
                this.tabUnit, this.tabPriotyty, this.tabForeignKey, this.tabReservedForGroup);
            Uloz(this.tPsubiekt, this.rBprzyrost, this.txtMiejsce, this.label1, this.chkPrefix, this.txtPrefiks, this.label2, this.label4,
                this.cBStatusPrzyjecia, this.label5, this.cBStatusZakonczenia, this.label7, this.label8, this.chkZamUpdate, this.tabSubSubiekt);
            Uloz(this.tPustawienia, this.dGVustawienia);
            Uloz(this.tabSklepy, this.dGsklepy);
            Uloz(this.tCMain, this.tabSklepy, this.tabDane);
            Uloz(this.tPwiele, this.label17, this.txtSklepCecha, this.label14, this.textBox3, this.textBox1, this.label16, this.label15, this.textBox2,
                this.chkWieleSklepow, this.label12, this.tCMain);
            Uloz(this.panelStatusy, this.label24);
            Uloz(this.tabPage8, this.dGVHandlowcy);
            Uloz(this.tabUstawSMTP, this.tabPage7, this.tabPage8);
            Uloz(this.tabSMTP, this.txtMail, this.label20, this.butSpr, this.txtPwd, this.label21, this.txtUser, this.label22, this.txtHost, this.label23,
                this.label13, this.txtTo, this.chkMail, this.panelStatusy, this.tabUstawSMTP);
            Uloz(this.gBerror, this.chkerrSystem, this.chkerrDB, this.txtPort, this.label25);
            Uloz(this.gbCzasRalizacjiRC, this.cbProdNieCzas, this.cbProdDostCzas, this.mTxtProdNieIle, this.label53, this.mTxtProdDostIle, this.lblJest,
                this.butZaladujCzasRealizacji, this.chkSMTPSSL, this.chkBezStatusu, this.chkKategoriaOff, this.chkGrupyOff, this.chkTylkoWage, this.chkPW);
            Uloz(this.tabLog, this.chkTylkoZaktualizowane, this.gbCzasRalizacjiRC);
            Uloz(this.tabControl1, this.tabLog);
            Uloz(this.tabError, this.gBerror, this.tabControl1);
            Uloz(this.panelInne, this.chkProduktEAN, this.chkProduktEANFallbackSymbol, this.chkBezZestawu, this.chkJednostkaSubiekt,
                this.noweWyslijParametryCheckBox, this.chkSymbolFK, this.chkBezPromocji, this.chkBlokujProdukt, this.chkPodmienMagazyn,
                this.chkUslugaJednorazowa, this.chkZamBezPlatnosci, this.chkUslugaJednorazowaZawsze);
            Uloz(this.gbZnacznika, this.rbPozycjaDoSprzedazyMobilnej, this.rbPozycjaDoSklepuInternetowego, this.txtWykluczeniaSkladnikow,
                this.lbSkladnikiWykluczenia, this.label19, this.cBpwNegocjacja);
            Uloz(this.panelOpcje, this.gbZnacznika);
            Uloz(this.tabInne, this.chkNewKategoria, this.chkNowainstalacja, this.panelInne, this.panelOpcje);
            Uloz(this.panel2, this.dGVparametry);
            Uloz(this.tabCechy, this.chkExpCech, this.chkExpPola, this.panel2);
            Uloz(this.tabWieleBaz, this.label32, this.txtDBname, this.chkWieleBaz, this.cbPoziomCenowy, this.label33, this.cbZamKat, this.label34,
                this.chkPoleKategoria, this.chkOstatniaKategoria, this.chkPowiazaneNavi, this.chkPromocjaSubiekt, this.chkHandlowiec);
            Uloz(this.tabSMS, this.linkSMSAPI, this.label38, this.txtSMSName, this.txtSMSlogin, this.label37, this.chkSMSon, this.butSMScheck, this.label36,
                this.txtSMSNumer, this.chkUsunFaktury, this.chkNiedodawajProZam, this.chkTylkoObrazki, this.chkTylkoOpis, this.chkTylkoKategorie);
            Uloz(this.tabSello, this.label42, this.txtSelloDB, this.chkWlaczSello, this.chkSymbolToId, this.chkMM, this.chkPolaFaktWlacz, this.chkPolaZamWlacz);
            Uloz(this.tabDostawcy, this.rGVDropDostawca, this.chkDropShippingOne2One, this.chkBreakTheKitSetByPercentage, this.chkDeleteParmsWhenUpdating,
                this.chkAddOnlyNewProduct, this.chkDisableModel, this.chkBreakTheKitSetByPrice, this.chkTaxVies);
            Uloz(this.tabBraki, this.chkFlagazProduktu, this.cbFlagaBraki, this.lbFlagaBraki, this.chkWithOutSortID, this.lbReservationControl,
                this.cbInvoiceKontrolaRezerwacji, this.chkInvoiceChangeField2, this.chkReceiptChangeField2, this.chkAttribut2Description);
            Uloz(this.tabMainDrop, this.tabDropPz, this.tabDostawcy, this.tabBraki);
            Uloz(this.tabDropShipping, this.chkDropShippingPurchasePrice, this.label78, this.cbDropShippingMagazyn, this.chkDropShippingEnable, this.tabMainDrop);
            Uloz(this.panelBSW, this.chkBSWUpdateOrder, this.chkBSWDebug, this.chkAllInvoice, this.chkQtyProductDecimal, this.chkReplaceDostawaTekst,
                this.lbFiltrSerii, this.cbInvoiceFiltrSeria, this.label89, this.cbEmoStan, this.label90, this.cbB2BOutputDoc, this.chkDebugMode,
                this.cbTagUniewaznienia, this.cBTagPoczatkowy, this.cbTagZakonczenia, this.label91, this.cBStatusUniewaznienia, this.chkMMOneToOne,
                this.chkRemoveJS, this.chkInvoiceSendEmail, this.chkInvoicInERPOrder, this.chkInvoiceWithOutDiffrent);
            Uloz(this.tabBSW, this.panelBSW);
            Uloz(this.tabUser, this.chkEnableUsers, this.butNewUser, this.dgAppUsers);
            Uloz(this.tab2SklepConfig, this.chk2sklepOnlyOrder, this.lb2sklepSource, this.cb2SklepSource, this.lb2sklepOrderSuffix, this.txt2sklepOrderSuffix,
                this.lb2sklepChangeStatus, this.cb2sklepChangeStatus, this.chk2sklepPaymentAsPaymentWithDeliveryMethod, this.chk2sklepUpdateOrder,
                this.cb2SklepCOD, this.lb2sklepCOD);
            Uloz(this.tab2sklepStatusy, this.rGVShopStateMap);
            Uloz(this.tab2sklepPayment, this.rGVShopStateMap2);
            Uloz(this.tab2sklepDelivery, this.rGVShopStateMap3, this.chkAddDescDeliveryAndProducer, this.chkStanProduktuJakoLiczbaCalkowita,
                this.chkSklep_OnlyCustomers, this.chkSklep_OnlyCategories, this.chkSklep_OnlyProducts, this.chkWyslijOpisSkroconyBaseLinker,
                this.chkSellyPersonalComment, this.chkSellyStanDostawcyJakoNull, this.cbReservationType, this.lbTypRezerwacji, this.cbNotPaidFlagChange,
                this.lbNotPaid, this.chkAktualizacjaTelefonuZawszeJakoPodstawowy, this.chkVirtualHit, this.chkChangeItemProducer, this.chkWithOutTransfer,
                this.chkNieZaznaczajJakoDetalJesliNIPPusty);
            Uloz(this.tabC2sklep, this.tab2SklepConfig, this.tab2sklepStatusy, this.tab2sklepPayment, this.tab2sklepDelivery);
            Uloz(this.tab2Sklep, this.tabC2sklep);
            Uloz(this.tabDeliveryMap, this.RGVDeliveryMap, this.chkOrderProductPurchasePrice);
            Uloz(this.tabLogVies, this.lbViesIdentifier, this.linkVies, this.txtViesIdentifier, this.txtViesKey, this.lbViesKey, this.butSaveVies,
                this.chkOrderTransactionData, this.chkAddressWithOutAPI, this.nUDFlagsBeforeDays, this.lbFlagsBeforeDays, this.chkRozbijKompletNew,
                this.lblExportDomyslnyKanalSprzedazy, this.cbDefaultExportOrderChannel, this.chkAddPlatnik, this.cbAddCustomerKSEF, this.cbRWIssueMethod,
                this.chkIsInactiveVAT, this.rbPozycjaDoSprzedazyAukcji, this.chkTylkoModel, this.chkWithOutReplaceNumber, this.nUDDaysZD, this.chkSaveZD,
                this.lbZprzedDni, this.lbSymbolZD, this.txtSymbolZD, this.chkSendRaportAktualizacjaProduktow, this.chkMMDoNotExplodeBundle, this.chkTylkoURL,
                this.chkTylkoLokalizacja, this.chkTylkoIdProduktu, this.chkTylkoNumerAukcji, this.cbPoleIdProduktu, this.cbPoleNumerAukcji);
            Uloz(this.tabWebAPI, this.nUDPortAPI, this.lbPortAPI, this.butAddDBAPI, this.txtDbNameAPI, this.lbDBNameAPI, this.butAddWebAPI, this.rGVWebAPI);
            Uloz(this.tabUstawienia, this.tPsklep, this.tPsubiekt, this.tPustawienia, this.tPwiele, this.tabSMTP, this.tabError, this.tabInne, this.tabCechy,
                this.tabWieleBaz, this.tabSMS, this.tabSello, this.tabDropShipping, this.tabBSW, this.tabUser, this.tab2Sklep, this.tabDeliveryMap,
                this.tabLogVies, this.tabWebAPI);
            Uloz(this.panelMain, this.tabUstawienia, this.gbMetodaDokladna);
            Uloz(this, this.butZapisz, this.panelMain, this.rWBMain);
            this.panelMain.Dock = DockStyle.Fill;
            this.tabUstawienia.Dock = DockStyle.Fill;
            this.gbMetodaDokladna.Dock = DockStyle.Top;
            this.butZapisz.Dock = DockStyle.Bottom;
            this.rWBMain.Size = new System.Drawing.Size(120, 120);
            this.rWBMain.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.rWBStatus.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement2);
            this.rWBMain.Visible = false;

            // grid columns the code reads by name
            this.RGVDeliveryMap.Columns.Add(new GridViewComboBoxColumn("gridViewComboBoxColumn_PayType") { Name = "gridViewComboBoxColumn_PayType" });
            this.RGVDeliveryMap.Columns.Add(new GridViewComboBoxColumn("gridViewComboBoxColumn_DeliveryType") { Name = "gridViewComboBoxColumn_DeliveryType" });
            this.rGVShopStateMap.Columns.Add(new GridViewComboBoxColumn("shopStateId2") { Name = "shopStateId2" });
            this.rGVShopStateMap2.Columns.Add(new GridViewComboBoxColumn("shopStateId2") { Name = "shopStateId2" });
            this.rGVShopStateMap3.Columns.Add(new GridViewComboBoxColumn("shopStateId2") { Name = "shopStateId2" });
            this.rGVShopStateMap.Columns.Add(new GridViewComboBoxColumn("skm_Status_Sk") { Name = "skm_Status_Sk" });
            this.rGVShopStateMap.Columns.Add(new GridViewComboBoxColumn("skm_Status_Emo") { Name = "skm_Status_Emo" });
            this.rGVShopStateMap2.Columns.Add(new GridViewComboBoxColumn("skm_Status_Sk") { Name = "skm_Status_Sk" });
            this.rGVShopStateMap2.Columns.Add(new GridViewComboBoxColumn("skm_Status_Emo") { Name = "skm_Status_Emo" });
            this.rGVShopStateMap3.Columns.Add(new GridViewComboBoxColumn("skm_Status_Sk") { Name = "skm_Status_Sk" });
            this.rGVShopStateMap3.Columns.Add(new GridViewComboBoxColumn("skm_Status_Emo") { Name = "skm_Status_Emo" });
            this.rGVKurs.Columns.Add(new GridViewComboBoxColumn("EmoWal") { Name = "EmoWal" });
            this.rGVDocsExport.Columns.Add(new GridViewComboBoxColumn("typ_dokument") { Name = "typ_dokument" });
            this.rGVDocsExport.Columns.Add(new GridViewComboBoxColumn("flaga") { Name = "flaga" });
            this.rGVDocsExport.Columns.Add(new GridViewComboBoxColumn("status") { Name = "status" });
            this.rGVMapaVAT.Columns.Add(new GridViewComboBoxColumn("stawka_vat") { Name = "stawka_vat" });
            this.rGVMapaVAT.Columns.Add(new GridViewComboBoxColumn("kod_vat") { Name = "kod_vat" });
            this.rGVMapaVAT.Columns.Add(new GridViewComboBoxColumn("stawka_uslug_vat") { Name = "stawka_uslug_vat" });
            this.rGVMapaVAT.Columns.Add(new GridViewComboBoxColumn("kod_uslug_vat") { Name = "kod_uslug_vat" });
            this.rGVMapaVAT.Columns.Add(new GridViewComboBoxColumn("task_kod") { Name = "task_kod" });
            this.rGVMapaVAT.Columns.Add(new GridViewComboBoxColumn("taskOrder") { Name = "taskOrder" });
            this.rGVMapaMagazynow.Columns.Add(new GridViewComboBoxColumn("mag_Sklep") { Name = "mag_Sklep" });
            this.rGVMapaMagazynow.Columns.Add(new GridViewComboBoxColumn("mag_MagId") { Name = "mag_MagId" });
            this.rGVReserveForGroup.Columns.Add(new GridViewComboBoxColumn("NameGroup") { Name = "NameGroup" });
            this.rGVSource.Columns.Add(new GridViewComboBoxColumn("OrderTask") { Name = "OrderTask" });
            this.rGVSource.Columns.Add(new GridViewComboBoxColumn("OrderDoc") { Name = "OrderDoc" });
            this.rGVSource.Columns.Add(new GridViewComboBoxColumn("DocType") { Name = "DocType" });
            this.rGVSource.Columns.Add(new GridViewComboBoxColumn("MagSubName") { Name = "MagSubName" });
            this.rGVSource.Columns.Add(new GridViewComboBoxColumn("TaskReservation") { Name = "TaskReservation" });
            this.rGVSource.Columns.Add(new GridViewComboBoxColumn("TaskPrice") { Name = "TaskPrice" });
            this.rGVSource.Columns.Add(new GridViewComboBoxColumn("KSEFCat") { Name = "KSEFCat" });
            this.rGVSource.Columns.Add(new GridViewComboBoxColumn("md_ClientGroup") { Name = "md_ClientGroup" });
            this.rGVEvents.Columns.Add(new GridViewComboBoxColumn("user_Config_EventSrc") { Name = "user_Config_EventSrc" });
            this.rGVEvents.Columns.Add(new GridViewComboBoxColumn("user_Config_Shop") { Name = "user_Config_Shop" });
            this.dGVuwagi.Columns.Add(new GridViewTextBoxColumn("UwagaId") { Name = "UwagaId" });
            this.rGVPracownicyGrupa.Columns.Add(new GridViewComboBoxColumn("hg_GrupaId") { Name = "hg_GrupaId" });
            this.dgvWzorceWydukow.Columns.Add(new GridViewComboBoxColumn("Subiektgt_Faktura") { Name = "Subiektgt_Faktura" });
            this.dgvWzorceWydukow.Columns.Add(new GridViewComboBoxColumn("wz_wd_wl_id") { Name = "wz_wd_wl_id" });
            this.dgvWzorceWydukow.Columns.Add(new GridViewComboBoxColumn("doc_type") { Name = "doc_type" });
            this.dgvWzorceWydukow.Columns.Add(new GridViewComboBoxColumn("wz_wd_template") { Name = "wz_wd_template" });
            this.dgvWzorceWydukow.Columns.Add(new GridViewComboBoxColumn("wz_wd_print") { Name = "wz_wd_print" });
            this.dgKomuniakty.Columns.Add(new GridViewTextBoxColumn("name") { Name = "name" });
            this.dgvCzasDostepnosc.Columns.Add(new GridViewTextBoxColumn("Type") { Name = "Type" });
            this.dgvCzasDostepnosc.Columns.Add(new GridViewTextBoxColumn("AvailabilityG") { Name = "AvailabilityG" });
            this.dgvCzasDostepnosc.Columns.Add(new GridViewTextBoxColumn("AvailabilityG2") { Name = "AvailabilityG2" });
            this.dgvCzasDostepnosc.Columns.Add(new GridViewTextBoxColumn("AvailabilityG3") { Name = "AvailabilityG3" });
            this.dgvFlagi.Columns.Add(new GridViewTextBoxColumn("id_stan_zasobow") { Name = "id_stan_zasobow" });
            this.dgFlagaWejscie.Columns.Add(new GridViewTextBoxColumn("id_stan_zasobow_overwrite") { Name = "id_stan_zasobow_overwrite" });
            this.dgvFlagi.Columns.Add(new GridViewTextBoxColumn("id_flag") { Name = "id_flag" });
            this.dgFlagaWejscie.Columns.Add(new GridViewTextBoxColumn("id_flagi") { Name = "id_flagi" });
            this.radGVMapaStatusow.Columns.Add(new GridViewTextBoxColumn("id_stan_zasobow") { Name = "id_stan_zasobow" });
            this.radGVMapaStatusow.Columns.Add(new GridViewTextBoxColumn("id_status") { Name = "id_status" });
            this.radGVMapaStatusow.Columns.Add(new GridViewTextBoxColumn("magazyn_id") { Name = "magazyn_id" });
            this.radGVMapaStatusow.Columns.Add(new GridViewTextBoxColumn("category_order_id") { Name = "category_order_id" });
            this.radGVMapaStatusow.Columns.Add(new GridViewTextBoxColumn("advanced_option") { Name = "advanced_option" });
            this.dgFlagPrioryty.Columns.Add(new GridViewTextBoxColumn("id_flag") { Name = "id_flag" });
            this.rGVWebAPI.Columns.AddRange(this.colNr_Web, this.a_app_id, this.colNazwa);
            this.lVStanyWieleBaz.Columns.AddRange(new ColumnHeader[] { this.check, this.Nazwa });
            this.lVStanyWieleBaz.View = View.Details;
            this.lVStanyWieleBaz.CheckBoxes = true;
            this.dGVJezyki.Columns.AddRange(new DataGridViewColumn[] { this.wId, this.wWersja, this.wWidok, this.wPole });
            // the sales reps of LadowanieHandlowcowS2S under the names dGVHandlowcy_CellValidated reads (e-mail 4th, phone 5th from 0)
            this.dGVHandlowcy.AutoGenerateColumns = false;
            this.dGVHandlowcy.Columns.AddRange(new DataGridViewColumn[] {
                new DataGridViewTextBoxColumn { Name = "dgvI_han_Id", DataPropertyName = "Id", HeaderText = "Id" },
                new DataGridViewTextBoxColumn { Name = "dgvI_han_Sklep", DataPropertyName = "Sklep", HeaderText = "Sklep" },
                new DataGridViewTextBoxColumn { Name = "dgvI_han_Imie", DataPropertyName = "Imię", HeaderText = "Imię" },
                new DataGridViewTextBoxColumn { Name = "dgvI_han_Nazwisko", DataPropertyName = "Nazwisko", HeaderText = "Nazwisko" },
                new DataGridViewTextBoxColumn { Name = "dgvI_han_Email", DataPropertyName = "e-mail", HeaderText = "e-mail" },
                new DataGridViewTextBoxColumn { Name = "dgvI_han_Telefon", DataPropertyName = "Telefon", HeaderText = "Telefon" } });
            // the fields of LadowanieAtrybutow under the names dGVAtrybutyPola_RowsChanged reads
            this.dGVAtrybutyPola.Columns.Add(new GridViewTextBoxColumn("Id") { Name = "id" });
            this.dGVAtrybutyPola.Columns.Add(new GridViewCheckBoxColumn { Name = "selected", FieldName = "Atrybut", HeaderText = "Atrybut" });
            this.dGVAtrybutyPola.Columns.Add(new GridViewCheckBoxColumn { Name = "wlasne", FieldName = "Pole Własne", HeaderText = "Pole Własne" });

            // context menus
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.zaladujUstawieniaToolStripMenuItem, this.aktualizujUstawieniaToolStripMenuItem, this.dodajNoweUstawieniaToolStripMenuItem, this.usunUstawieniaToolStripMenuItem, this.tsmiZmienNazweUstawienia, this.wygenerujSkrotNaPulpicieDoZaznaczonegoUstawieniaToolStripMenuItem, this.CMSWygenerujZaznaczoneUstawieniaSklep, this.CMSKopiujUstawieniaZPliku, this.usunRekordToolStripMenuItem });
            this.cMSSklepy.Items.AddRange(new ToolStripItem[] { this.CMSDodajSklep, this.CMSusunSklep, this.CMSzaladujSklep });
            this.cmsUserEdit.Items.AddRange(new ToolStripItem[] { this.tSMIUserEdit, this.tsmiUserDelete });
            this.cmsAPI.Items.AddRange(new ToolStripItem[] { this.stopToolStripMenuItem, this.startToolStripMenuItem, this.restartToolStripMenuItem, this.sprawdzToolStripMenuItem, this.usunToolStripMenuItem, this.zainstalujPonownieToolStripMenuItem, this.wygenerujUsługeToolStripMenuItem, this.pokazLogUslugiToolStripMenuItem, this.zainstalujCertyfikatToolStripMenuItem });
            this.dGVustawienia.ContextMenuStrip = this.contextMenuStrip1;
            this.dGVJezyki.ContextMenuStrip = this.contextMenuStrip1;
            this.dGsklepy.ContextMenuStrip = this.cMSSklepy;
            this.dgAppUsers.ContextMenuStrip = this.cmsUserEdit;
            this.rGVWebAPI.ContextMenuStrip = this.cmsAPI;

            // handlers
            this.cBStatusDownload.VisualListItemFormatting += this.cBStatusDownload_VisualListItemFormatting;
            this.radCheckedUpdateChangeStatus.VisualListItemFormatting += this.radCheckedUpdateChangeStatus_VisualListItemFormatting;
            this.cbStatusRW.VisualListItemFormatting += this.cbStatusRW_VisualListItemFormatting;
            this.cbStatusRemove.VisualListItemFormatting += this.cbStatusRemove_VisualListItemFormatting;
            this.cbReceiptStatus.VisualListItemFormatting += this.cbReceiptStatus_VisualListItemFormatting;
            this.cbReceiptOrderStatus.VisualListItemFormatting += this.cbReceiptOrderStatus_VisualListItemFormatting;
            this.cbInvoiceStatus.VisualListItemFormatting += this.cbInvoiceStatus_VisualListItemFormatting;
            this.cbInvoiceOrderStatus.VisualListItemFormatting += this.cbInvoiceOrderStatus_VisualListItemFormatting;
            this.rGVKurs.RowsChanged += this.rGVKurs_RowsChanged;
            this.chkIsSendShopInvoice.CheckedChanged += this.chkIsSendShopInvoice_CheckedChanged;
            this.chkBSWUpdateQueue.CheckedChanged += this.chkBSWUpdateQueue_CheckedChanged;
            this.rGVAvailbility.RowsChanged += this.rGVAvailbility_RowsChanged;
            this.cbTypeAvailibility.SelectedIndexChanged += this.cbTypeAvailibility_SelectedValueChanged_1;
            this.rGVShopStateMap3.RowsChanged += this.rGVShopStateMap3_RowsChanged;
            this.chkAktualizacjaTelefonu.CheckStateChanged += this.chkAktualizacjaTelefonu_CheckStateChanged;
            this.RGVDeliveryMap.RowsChanged += this.RGVDeliveryMap_RowsChanged;
            this.dgFlagPrioryty.RowsChanged += this.dgFlagPrioryty_RowsChanged;
            this.chkAdres2NoChangeAddDelivery.ToggleStateChanged += this.chkAdres2NoChangeAddDelivery_ToggleStateChanged;
            this.butSaveVies.Click += this.butSaveVies_Click;
            this.linkVies.LinkClicked += this.linkVies_LinkClicked;
            this.chkSaveZD.ToggleStateChanged += this.chkSaveZD_ToggleStateChanged;
            this.chkCurrentUser.CheckStateChanged += this.chkCurrentUser_CheckStateChanged;
            this.nUDBSWBlockToCount.ValueChanged += this.nUDBSWBlockToCount_ValueChanged;
            this.chkTylkoURL.CheckStateChanged += this.chkTylkoURL_CheckStateChanged;
            this.chkTylkoLokalizacja.CheckStateChanged += this.chkTylkoLokalizacja_CheckStateChanged;
            this.chkTylkoIdProduktu.CheckStateChanged += this.chkTylkoIdProduktu_CheckStateChanged;
            this.chkTylkoNumerAukcji.CheckStateChanged += this.chkTylkoNumerAukcji_CheckStateChanged;
            this.cb2SklepSource.SelectedValueChanged += this.cb2SklepSource_SelectedValueChanged;
            this.rGVShopStateMap.RowsChanged += this.rGVShopStateMap_RowsChanged;
            this.rGVShopStateMap2.RowsChanged += this.rGVShopStateMap2_RowsChanged;
            this.bWLoad.RunWorkerCompleted += this.bWLoad_RunWorkerCompleted;
            this.chkKontrahentNIPmail.CheckedChanged += this.chkKontrahentNIPmail_CheckedChanged;
            this.dGVAtrybutyPola.RowsChanged += this.dGVAtrybutyPola_RowsChanged;
            this.rGVPracownicy.RowsChanged += this.rGVPracownicy_RowsChanged;
            this.radGVMapaStatusow.RowsChanged += this.radGVMapaStatusow_RowsChanged;
            this.bWLoad.DoWork += this.bWLoad_DoWork;
            this.CMSKopiujUstawieniaZPliku.Click += this.skopiujZaznaczoneUstawieniaZPlikuToolStripMenuItem_Click;
            this.bWStatus.DoWork += this.bWStatus_DoWork;
            this.RGVDeliveries.MouseClick += this.RGVDeliveries_MouseClick;
            this.bWStatus.RunWorkerCompleted += this.bWStatus_RunWorkerCompleted;
            this.dGVHandlowcy.CellValidated += this.dGVHandlowcy_CellValidated;
            this.butZaladujCzasRealizacji.Click += this.butZaladujCzasRealizacji_Click;
            this.rGVMapaVAT.RowsChanged += this.rGVMapaVAT_RowsChanged;
            this.rGVMapaMagazynow.RowsChanged += this.rGVMapaMagazynow_RowsChanged;
            this.radGVMapaStatusow.MouseClick += this.radGVMapaStatusow_MouseClick;
            this.rGVDropDostawca.RowsChanged += this.rGVDropDostawca_RowsChanged;
            this.chkWlaczSello.CheckedChanged += this.chkWlaczSello_CheckedChanged;
            this.usunRekordToolStripMenuItem.Click += this.usunRekordToolStripMenuItem_Click;
            this.butWyborBazy.Click += this.butWyborBazy_Click;
            this.butSpr.Click += this.butSpr_Click_1;
            this.butSMScheck.Click += this.butSMScheck_Click;
            this.txtSepAtrybutu.TextChanged += this.txtSepAtrybutu_TextChanged;
            this.linkSMSAPI.LinkClicked += this.linkSMSAPI_LinkClicked;
            this.zaladujUstawieniaToolStripMenuItem.Click += this.zaladujUstawieniaToolStripMenuItem_Click;
            this.aktualizujUstawieniaToolStripMenuItem.Click += this.aktualizujUstawieniaToolStripMenuItem_Click;
            this.dodajNoweUstawieniaToolStripMenuItem.Click += this.dodajNoweUstawieniaToolStripMenuItem_Click;
            this.dGVfiltrProducentow.RowsChanged += this.dGVfiltrProducentow_RowsChanged;
            this.dGVfiltrGrupa.RowsChanged += this.dGVfiltrGrupa_RowsChanged;
            this.dgvCzasDostepnosc.RowsChanged += this.dgvCzasDostepnosc_RowsChanged;
            this.dgvWzorceWydukow.RowsChanged += this.dgvWzorceWydukow_RowsChanged;
            this.usunUstawieniaToolStripMenuItem.Click += this.usunUstawieniaToolStripMenuItem_Click;
            this.CMSWygenerujZaznaczoneUstawieniaSklep.Click += this.wygenerujZaznaczoneUstawieniaDoPlikuToolStripMenuItem_Click;
            this.rGVSource.RowsChanged += this.rGVSource_RowsChanged;
            this.txtB2Bdb.TextChanged += this.txtB2Bdb_TextChanged;
            this.rGVWebAPI.CellFormatting += this.rGVWebAPI_CellFormatting;
            this.butZaladujStatusy.Click += this.butZaladujStatusy_Click;
            this.chkUslugaJednorazowaZawsze.CheckedChanged += this.chkUslugaJednorazowaZawsze_CheckedChanged;
            this.chkSymbolToId.CheckedChanged += this.chkSymbolToId_CheckedChanged;
            this.chkProduktEAN.CheckedChanged += this.chkProduktEAN_CheckedChanged;
            this.chkVATzSubiekt.CheckedChanged += this.chkVATzSubiekt_CheckedChanged;
            this.chkAtrybuty.CheckedChanged += this.chkAtrybuty_CheckedChanged;
            this.chkStanWieleBaz.CheckedChanged += this.chkStanWieleBaz_CheckedChanged;
            this.chkNiedodawajProZam.CheckedChanged += this.chkNiedodawajProZam_CheckedChanged;
            this.chkWieleBaz.CheckedChanged += this.chkWieleBaz_CheckedChanged;
            this.chkWieleSklepow.CheckedChanged += this.chkWieleSklepow_CheckedChanged;
            this.FormClosing += this.sklep_ustawienia_FormClosing;
            this.chkAllowChangeEmail.CheckStateChanged += this.chkAllowChangeEmail_CheckStateChanged;
            this.chkAllowChangeEmailAsDefaultContact.CheckStateChanged += this.chkAllowChangeEmailAsDefaultContact_CheckStateChanged;
            this.chkKompletPlus.CheckedChanged += this.chkKompletPlus_CheckedChanged;
            this.chkBreakTheKitSetByPercentage.CheckedChanged += this.chkBreakTheKitSetByPercentage_CheckedChanged;
            this.chkBreakTheKitSetByPrice.CheckedChanged += this.chkBreakTheKitSetByPrice_CheckedChanged;
            this.chkDropShippingEnable.CheckedChanged += this.chkDropShippingEnable_CheckedChanged;
            this.chkReceiptInERPOrder.CheckedChanged += this.chkReceiptInERPOrder_CheckedChanged;
            this.chkInvoicInERPOrder.CheckedChanged += this.chkInvoicInERPOrder_CheckedChanged;
            this.chkAlwaysOrderId.CheckedChanged += this.chkAlwaysOrderId_CheckedChanged;
            this.chkSMTPSSL.CheckedChanged += this.chkSMTPSSL_CheckedChanged;
            this.chkSMTPTLS.CheckedChanged += this.chkSMTPTLS_CheckedChanged;
            this.chkGroupOrders.CheckedChanged += this.chkGroupOrders_CheckedChanged;
            this.chkRozbicieRotacjaZam.CheckedChanged += this.chkRozbicieRotacjaZam_CheckedChanged;
            this.chkPodmienMagazyn.CheckedChanged += this.chkPodmienMagazyn_CheckedChanged;
            this.chkPromocjaCecha.CheckedChanged += this.chkPromocjaCecha_CheckedChanged;
            this.chkWyprzedazCecha.CheckedChanged += this.chkWyprzedazCecha_CheckedChanged;
            this.chkJednorazowy.CheckedChanged += this.chkJednorazowy_CheckedChanged;
            this.chkUslugaJednorazowa.CheckedChanged += this.chkUslugaJednorazowa_CheckedChanged;
            this.chkSMSeco.CheckedChanged += this.chkSMSeco_CheckedChanged;
            this.chkCompaanyShopId.CheckedChanged += this.chkCompaanyShopId_CheckedChanged;
            this.chkSymboAutoSubiekt.CheckedChanged += this.chkSymboAutoSubiekt_CheckedChanged;
            this.chkZestawJezeliNiema.CheckedChanged += this.chkZestawJezeliNiema_CheckedChanged;
            this.rGVUnits.RowsChanged += this.rGVUnits_RowsChanged;
            this.chkInvoiceWithCorrecting.CheckStateChanged += this.chkInvoiceWithCorrecting_CheckStateChanged;
            this.txtInneSearch.TextChanged += this.txtInneSearch_TextChanged;
            this.butAddUwaga.Click += this.butAddUwaga_Click;
            this.cbPriceProductForShop.SelectedValueChanged += this.cbPriceProductForShop_SelectedValueChanged;
            this.chkWiazanieKrzyzowe.CheckStateChanged += this.chkWiazanieKrzyzowe_CheckStateChanged;
            this.chkEnableUsers.CheckStateChanging += this.chkEnableUsers_CheckStateChanging;
            this.butNewUser.Click += this.butNewUser_Click;
            this.tSMIUserEdit.Click += this.tSMIUserEdit_Click;
            this.tsmiUserDelete.Click += this.tsmiUserDelete_Click;
            this.rGVPracownicy.SelectionChanged += this.rGVPracownicy_SelectionChanged;
            this.rGVPracownicyGrupa.RowsChanged += this.rGVPracownicyGrupa_RowsChanged;
            this.butZapisz.Click += this.butZapisz_Click;
            this.Load += this.sklep_produkty_Load;
            this.butUsunCzasRealizacji.Click += this.butUsunCzasRealizacji_Click_1;
            this.bWCzasRealizacji.DoWork += this.bWCzasRealizacji_DoWork;
            this.bWCzasRealizacji.RunWorkerCompleted += this.bWCzasRealizacji_RunWorkerCompleted;
            this.bWUsunCzasRealizacji.DoWork += this.bWUsunCzasRealizacji_DoWork;
            this.bWUsunCzasRealizacji.RunWorkerCompleted += this.bWUsunCzasRealizacji_RunWorkerCompleted;
            this.chkMM.CheckedChanged += this.chkMM_CheckedChanged;
            this.rGVMapsDocs.RowsChanged += this.rGVMapsDocs_RowsChanged;
            this.chkKompletReplaceLine.CheckedChanged += this.chkKompletReplaceLine_CheckedChanged;
            this.chkDiscountPriceLevel.CheckedChanged += this.chkDiscountPriceLevel_CheckedChanged;
            this.chkPodmienZamiennik.CheckedChanged += this.chkPodmienZamiennik_CheckedChanged;
            this.RGVDeliveries.RowsChanged += this.RGVDeliveries_RowsChanged;
            this.RGVLoginAllegro.RowsChanged += this.RGVLoginAllegro_RowsChanged;
            this.dgKomuniakty.RowsChanged += this.dgKomuniakty_RowsChanged;
            this.rButSaveMsg.Click += this.rButSaveMsg_Click;
            this.dgKomuniakty.SelectionChanged += this.dgKomuniakty_SelectionChanged;
            this.zainstalujCertyfikatToolStripMenuItem.Click += this.zainstalujCertyfikatToolStripMenuItem_Click;
            this.pokazLogUslugiToolStripMenuItem.Click += this.pokazLogUslugiToolStripMenuItem_Click;
            this.chkPromoAlways.CheckStateChanged += this.chkPromoAlways_CheckStateChanged;
            this.chkDebugMode.CheckStateChanged += this.chkDebugMode_CheckStateChanged;
            this.rGVMapaVAT.MouseClick += this.rGVMapaVAT_MouseClick;
            this.chkMMzSkutkiemNaZrodl.CheckedChanged += this.chkMMzSkutkiemNaZrodl_CheckedChanged;
            this.chkMMzOdlozonymSkMag.CheckedChanged += this.chkMMzOdlozonymSkMag_CheckedChanged;
            this.chkZamLastId.CheckedChanged += this.chkZamLastId_CheckedChanged;
            this.chkWymusSymbolKontrahenta.CheckedChanged += this.chkWymusSymbolKontrahenta_CheckedChanged;
            this.dgvPlatnosciSubiekta.RowsChanged += this.dgvPlatnosciSubiekta_RowsChanged;
            this.RGVPayment.RowsChanged += this.RGVPayment_RowsChanged;
            this.rGVJednorazowy.RowsChanged += this.rGVJednorazowy_RowsChanged;
            this.rGVEvents.RowsChanged += this.rGVEvents_RowsChanged;
            this.wygenerujSkrotNaPulpicieDoZaznaczonegoUstawieniaToolStripMenuItem.Click += this.wygenerujSkrotNaPulpicieDoZaznaczonegoUstawieniaToolStripMenuItem_Click;
            this.chkUzyjMiejscaKontaktu.CheckedChanged += this.chkUzyjMiejscaKontaktu_CheckedChanged;
            this.chkAddOrderPayment.CheckedChanged += this.chkAddOrderPayment_CheckedChanged;
            this.chkChangeSKU.CheckedChanged += this.chkChangeSKU_CheckedChanged;
            this.chkChangeJM.CheckedChanged += this.chkChangeJM_CheckedChanged;
            this.bwAPI.DoWork += this.bwAPI_DoWork;
            this.dgvRotacja.RowsChanged += this.dgvRotacja_RowsChanged;
            this.dgvFlagi.RowsChanged += this.dgvFlagi_RowsChanged;
            this.dgFlagaWejscie.RowsChanged += this.dgFlagaWejscie_RowsChanged;
            this.dGVparametry.RowsChanged += this.dGVparametry_RowsChanged;
            this.rGVDocsExport.RowsChanged += this.rGVDocsExport_RowsChanged;
            this.rgvAdditionalFields.RowsChanged += this.rgvAdditionalFields_RowsChanged;
            this.dgvPlatnosciSubiekta.MouseClick += this.dgvPlatnosciSubiekta_MouseClick;
            this.rGVWebAPI.RowsChanged += this.rGVWebAPI_RowsChanged;
            this.wygenerujUsługeToolStripMenuItem.Click += this.wygenerujUslugeToolStripMenuItem_Click;
            this.butAddDBAPI.Click += this.butAddDBAPI_Click;
            this.butAddWebAPI.Click += this.butAddWebAPI_Click;
            this.stopToolStripMenuItem.Click += this.stopToolStripMenuItem_Click;
            this.startToolStripMenuItem.Click += this.startToolStripMenuItem_Click;
            this.restartToolStripMenuItem.Click += this.restartToolStripMenuItem_Click;
            this.sprawdzToolStripMenuItem.Click += this.sprawdzToolStripMenuItem_Click;
            this.usunToolStripMenuItem.Click += this.usunToolStripMenuItem_Click;
            this.bwAPI.ProgressChanged += this.bwAPI_ProgressChanged;
            this.bwAPI.RunWorkerCompleted += this.bwAPI_RunWorkerCompleted;
            this.bwAPI.WorkerReportsProgress = true;
            this.dGVuwagi.RowsChanged += this.dGVuwagi_RowsChanged;
            this.bwZapisz.DoWork += this.bwZapisz_DoWork;
            this.bwZapisz.RunWorkerCompleted += this.bwZapisz_RunWorkerCompleted;
            this.dGVfiltrDostawcy.RowsChanged += this.dGVfiltrDostawcy_RowsChanged;
            this.butDown.Click += this.butDown_Click;
            this.butUp.Click += this.butUp_Click;
            ObsluzKolko(this);

            this.ClientSize = new System.Drawing.Size(1100, 720);
            this.Name = "sklep_ustawienia";
            this.Text = "Ustawienia";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places controls in a container in the order given. Tab pages go into their tab control; a lone tab control, grid or panel
        /// fills its container; other controls stand top to bottom in 290 px columns, and a group box or panel is sized to what it holds.
        /// Controls without a caption get one made from their name.
        /// </summary>
        private static void Uloz(Control rodzic, params Control[] dzieci)
        {
            // x and y are the next position; prawo and dol track the furthest right and bottom
            // edges reached, used to start new columns and to size the container.
            int x = 8, y = 8, prawo = 0, dol = 0;
            foreach (Control c in dzieci)
            {
                // A fallback name from the type, so Podpis always has text to work with.
                if (c.Name.Length == 0) c.Name = c.GetType().Name;
                // Only captioned kinds get generated text; text boxes and combo boxes stay empty.
                if (c.Text.Length == 0 && (c is Label || c is ButtonBase || c is GroupBox || c is TabPage)) c.Text = Podpis(c.Name);
                if (rodzic is TabControl)
                {
                    ((TabControl)rodzic).TabPages.Add((TabPage)c);
                    // Tab pages take no position of their own; the tab control lays them out.
                    continue;
                }
                rodzic.Controls.Add(c);
                bool duzy = c is TabControl || c is RadGridView || c is DataGridView || c is ListView || c is SpiceLogic.WinHTMLEditor.WinForm.WinFormHtmlEditor;
                // Fills the container only as its sole child; next to other controls it gets a
                // fixed size and joins the column flow.
                if (duzy && dzieci.Length == 1)
                {
                    c.Dock = DockStyle.Fill;
                    continue;
                }
                if (duzy) c.Size = c is TabControl ? new System.Drawing.Size(760, 420) : new System.Drawing.Size(560, 240);
                else if (c is RadCheckBox || c is RadioButton || c is Label || c is ButtonBase) c.Size = new System.Drawing.Size(280, 22);
                else if (!(c is Panel || c is GroupBox)) c.Width = 260;
                // Starts a new column 10 px right of the widest control so far when the next one
                // would pass 480 px, but never for the first control in a column or for large
                // ones. E.g. check boxes 22 px high sit every 26 px, so the 19th would start at y
                // 476 and moves to x 298 (8+280+10), y 8.
                if (y > 8 && y + c.Height > 480 && !duzy)
                {
                    x = prawo + 10;
                    y = 8;
                }
                c.Location = new System.Drawing.Point(x, y);
                y += c.Height + 4;
                prawo = System.Math.Max(prawo, c.Right);
                dol = System.Math.Max(dol, c.Bottom);
            }
            // Group boxes, and panels that are not docked and not directly on a tab page, shrink
            // to their content plus an 8 px margin.
            if (rodzic is GroupBox || (rodzic is Panel && rodzic.Dock == DockStyle.None && !(rodzic.Parent is TabPage)))
                rodzic.Size = new System.Drawing.Size(prawo + 8, dol + 8);
            // AutoScroll lets content that runs past the container's bounds still be reached.
            if (rodzic is ScrollableControl) ((ScrollableControl)rodzic).AutoScroll = true;
        }

        /// <summary>Caption from a control name: the type prefix goes, words are split at capitals (chkZamUpdate gives "Zam Update").</summary>
        private static string Podpis(string nazwa)
        {
            // Strips one leading type prefix only when a capital, digit or underscore follows it,
            // so "label1" becomes "1" but "tabela" stays whole.
            string s = System.Text.RegularExpressions.Regex.Replace(nazwa, "^(chk|cB|cb|CB|lbl|lb|label|txt|rB|rb|but|btn|rBut|tab|tP|gb|gB|groupBox|panel|link|tsmi|tSMI|CMS)(?=[A-Z0-9_])", "");
            // Adds a space before each capital that follows a lowercase letter or digit, so runs
            // of capitals stay together: "SMTPSSL" is unchanged.
            s = System.Text.RegularExpressions.Regex.Replace(s, "(?<=[a-z0-9])(?=[A-Z])", " ").Replace('_', ' ').Trim();
            // Falls back to the full name when nothing is left, e.g. "chk_" gives "chk_".
            return s.Length == 0 ? nazwa : s;
        }

        /// <summary>The mouse wheel does not change a combo box's choice (combobox_MouseWheel), on every combo box of the window.</summary>
        private void ObsluzKolko(Control rodzic)
        {
            // Recurses into every nested container, so it reaches combo boxes at any depth of the
            // finished tree.
            foreach (Control c in rodzic.Controls)
            {
                if (c is ComboBox) c.MouseWheel += this.combobox_MouseWheel;
                ObsluzKolko(c);
            }
        }
    }
}
