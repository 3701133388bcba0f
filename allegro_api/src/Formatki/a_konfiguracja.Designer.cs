namespace allegro_api.Formatki
{
    partial class a_konfiguracja
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tabAllegroConfig = new System.Windows.Forms.TabControl();
            this.panelBG = new Telerik.WinControls.UI.RadPanel();
            this.butZapisz = new Telerik.WinControls.UI.RadButton();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bwOdczyt = new System.ComponentModel.BackgroundWorker();
            this.bwZapis = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.fBDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.tabAllegroLogowanie = new System.Windows.Forms.TabPage();
            this.tLPLogowanie = new System.Windows.Forms.TableLayoutPanel();
            this.label54 = new Telerik.WinControls.UI.RadLabel();
            this.txtUserAlle = new System.Windows.Forms.TextBox();
            this.lbSandBox = new Telerik.WinControls.UI.RadLabel();
            this.chkSandBox = new Telerik.WinControls.UI.RadToggleSwitch();
            this.butLogin = new Telerik.WinControls.UI.RadButton();
            this.butNoweAPI = new Telerik.WinControls.UI.RadButton();
            this.tabAllegroLokalizacja = new System.Windows.Forms.TabPage();
            this.tLPLokalizacja = new System.Windows.Forms.TableLayoutPanel();
            this.lbName = new Telerik.WinControls.UI.RadLabel();
            this.txtName = new Telerik.WinControls.UI.RadTextBox();
            this.lbCompanyName = new Telerik.WinControls.UI.RadLabel();
            this.txtCompanyName = new Telerik.WinControls.UI.RadTextBox();
            this.lbAdres = new Telerik.WinControls.UI.RadLabel();
            this.txtUlica = new Telerik.WinControls.UI.RadTextBox();
            this.lbNrDomu = new Telerik.WinControls.UI.RadLabel();
            this.txtNrDomu = new Telerik.WinControls.UI.RadTextBox();
            this.label56 = new Telerik.WinControls.UI.RadLabel();
            this.txtMiasto = new Telerik.WinControls.UI.RadTextBox();
            this.label55 = new Telerik.WinControls.UI.RadLabel();
            this.txtKodPocztowy = new Telerik.WinControls.UI.RadTextBox();
            this.label8 = new Telerik.WinControls.UI.RadLabel();
            this.cbProvidence = new Telerik.WinControls.UI.RadDropDownList();
            this.label7 = new Telerik.WinControls.UI.RadLabel();
            this.cbCountry = new Telerik.WinControls.UI.RadDropDownList();
            this.lbEmail = new Telerik.WinControls.UI.RadLabel();
            this.txtEmail = new Telerik.WinControls.UI.RadTextBoxControl();
            this.lbTelefon = new Telerik.WinControls.UI.RadLabel();
            this.txtTelefon = new Telerik.WinControls.UI.RadTextBoxControl();
            this.tabAllegroZamowienia = new System.Windows.Forms.TabPage();
            this.tLPZamowienia = new System.Windows.Forms.TableLayoutPanel();
            this.lbMiejsce = new Telerik.WinControls.UI.RadLabel();
            this.txtAMiejsceWystawienia = new Telerik.WinControls.UI.RadTextBox();
            this.lbSuffixProdukt = new Telerik.WinControls.UI.RadLabel();
            this.txtAPrefix = new Telerik.WinControls.UI.RadTextBox();
            this.lbImportSuffix = new Telerik.WinControls.UI.RadLabel();
            this.chkABezPrefix = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbSuffixPrefix = new Telerik.WinControls.UI.RadLabel();
            this.chkSuffixPrefix = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbRezerwuj = new Telerik.WinControls.UI.RadLabel();
            this.cbReservationType = new Telerik.WinControls.UI.RadDropDownList();
            this.lbHandlowiec = new Telerik.WinControls.UI.RadLabel();
            this.cbAHandlowiec = new Telerik.WinControls.UI.RadDropDownList();
            this.lbPlatnosc = new Telerik.WinControls.UI.RadLabel();
            this.cbADomyslnaPlatnosc = new Telerik.WinControls.UI.RadDropDownList();
            this.lbMagazyn = new Telerik.WinControls.UI.RadLabel();
            this.cbAMagazyn = new Telerik.WinControls.UI.RadDropDownList();
            this.lbPoziom = new Telerik.WinControls.UI.RadLabel();
            this.cbZamPoziomCenowy = new Telerik.WinControls.UI.RadDropDownList();
            this.lbKategoria = new Telerik.WinControls.UI.RadLabel();
            this.cbAKategoriaZamowienia = new Telerik.WinControls.UI.RadDropDownList();
            this.lbPobierz = new Telerik.WinControls.UI.RadLabel();
            this.nUpDoZamowieniaZPrzed = new System.Windows.Forms.NumericUpDown();
            this.lbPobierzPaczka = new Telerik.WinControls.UI.RadLabel();
            this.nUpDoPaczkiZPrzed = new System.Windows.Forms.NumericUpDown();
            this.lbStatusZamPobrania = new Telerik.WinControls.UI.RadLabel();
            this.cBStatusDownload = new Telerik.WinControls.UI.RadCheckedDropDownList();
            this.lbChangeStatus = new Telerik.WinControls.UI.RadLabel();
            this.cbStatusChange = new Telerik.WinControls.UI.RadDropDownList();
            this.lbTelefonDostawa = new Telerik.WinControls.UI.RadLabel();
            this.chkTelefonDostawa = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbEAN = new Telerik.WinControls.UI.RadLabel();
            this.chkPobierzEANZamowienia = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbStawka = new Telerik.WinControls.UI.RadLabel();
            this.chkVATzSubiekt = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbJednostka = new Telerik.WinControls.UI.RadLabel();
            this.chkCzyJednostkaSubiekta = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbUpdateOrder = new Telerik.WinControls.UI.RadLabel();
            this.chkZamUpdate = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbSKU = new Telerik.WinControls.UI.RadLabel();
            this.chkGetSKU = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbNumerAukcji = new Telerik.WinControls.UI.RadLabel();
            this.chkGUIDNumber = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbReturnCommistion = new Telerik.WinControls.UI.RadLabel();
            this.chkReturnCommission = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbPaczkomat = new Telerik.WinControls.UI.RadLabel();
            this.chkWithOutDeliveryPoint = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbDownloadLastAuction = new Telerik.WinControls.UI.RadLabel();
            this.chkDownloadLastAuction = new Telerik.WinControls.UI.RadToggleSwitch();
            this.tabAllegroProdukty = new System.Windows.Forms.TabPage();
            this.tLPProdukty = new System.Windows.Forms.TableLayoutPanel();
            this.lbNazwa = new Telerik.WinControls.UI.RadLabel();
            this.cbNazwaProduktu = new Telerik.WinControls.UI.RadDropDownList();
            this.lbSymbol = new Telerik.WinControls.UI.RadLabel();
            this.cbSymbol = new Telerik.WinControls.UI.RadDropDownList();
            this.lbSuffix = new Telerik.WinControls.UI.RadLabel();
            this.txtProduktSuffix = new Telerik.WinControls.UI.RadTextBox();
            this.lbKontakt = new Telerik.WinControls.UI.RadLabel();
            this.cbKontakt = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDokument = new Telerik.WinControls.UI.RadLabel();
            this.cbDokument = new Telerik.WinControls.UI.RadDropDownList();
            this.lbTagRemove = new Telerik.WinControls.UI.RadLabel();
            this.txtRemoveHTMLTags = new Telerik.WinControls.UI.RadTextBox();
            this.lbExcludeLogins = new Telerik.WinControls.UI.RadLabel();
            this.txtExcludeLogins = new Telerik.WinControls.UI.RadTextBox();
            this.lbPromocje = new Telerik.WinControls.UI.RadLabel();
            this.chkPromo = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbZakoncz = new Telerik.WinControls.UI.RadLabel();
            this.chkZakonczAukcje = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbPobierzNieprzypisane = new Telerik.WinControls.UI.RadLabel();
            this.chkAukcjeBezMapy = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbUslugiJednorazowe = new Telerik.WinControls.UI.RadLabel();
            this.chkUslugaJednorazowaJezeliNieMa = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbWybraneZdjecia = new Telerik.WinControls.UI.RadLabel();
            this.chkWybraneZdjecia = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbPNSymbol = new Telerik.WinControls.UI.RadLabel();
            this.chkReplacePN = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbSzkic = new Telerik.WinControls.UI.RadLabel();
            this.chkAlwaysTemplate = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbProduktyzacja = new Telerik.WinControls.UI.RadLabel();
            this.chkOnConnecting = new Telerik.WinControls.UI.RadToggleSwitch();
            this.radLabel6 = new Telerik.WinControls.UI.RadLabel();
            this.chkDownlowadDescription = new Telerik.WinControls.UI.RadToggleSwitch();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.chkDownloadImages = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbImagesOnlyDescription = new Telerik.WinControls.UI.RadLabel();
            this.chkImagesAllegroOnlyDescription = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbCalvatoLokalizacja = new Telerik.WinControls.UI.RadLabel();
            this.chkCalvatoLokalizacja = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbIsSets = new Telerik.WinControls.UI.RadLabel();
            this.chkIsSets = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbPermissionForCategory = new Telerik.WinControls.UI.RadLabel();
            this.chkPermissionForCategory = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbPermissionForMPNSearch = new Telerik.WinControls.UI.RadLabel();
            this.chkPermissionForMPNSearch = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbAddNewProduct = new Telerik.WinControls.UI.RadLabel();
            this.chkAddNewProduct = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbDefaultStan = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultStan = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultKupTeraz = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultKupTeraz = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultPoziomCenowy = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultPoziomCenowy = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultDeliveryPrice = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultDeliveryPrice = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultTemplate = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultTemplate = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultCzasTrwania = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultCzasTrwania = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultWysylkaWCiagu = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultWysylkaWCiagu = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultWarranty = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultWarranty = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultReturn = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultReturn = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultReclamation = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultReclamation = new Telerik.WinControls.UI.RadDropDownList();
            this.tabPaczka = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbOnlyERPOrders = new Telerik.WinControls.UI.RadLabel();
            this.chkOnlyERPOrders = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbDefaultPrinter = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultPrinter = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultPrintFormat = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultPrintFormat = new Telerik.WinControls.UI.RadDropDownList();
            this.lbDefaultSize = new Telerik.WinControls.UI.RadLabel();
            this.cbDefaultPrintSize = new Telerik.WinControls.UI.RadDropDownList();
            this.lbFlagParcel = new Telerik.WinControls.UI.RadLabel();
            this.cbFlagParcel = new Telerik.WinControls.UI.RadDropDownList();
            this.lbPathToLabels = new Telerik.WinControls.UI.RadLabel();
            this.txtPathToLabels = new System.Windows.Forms.TextBox();
            this.tabShippingWithin = new System.Windows.Forms.TabPage();
            this.dGShippingWithtIn = new Telerik.WinControls.UI.RadGridView();
            this.tabInvoice = new System.Windows.Forms.TabPage();
            this.tlpInvoice = new System.Windows.Forms.TableLayoutPanel();
            this.lbInvoiceDays = new Telerik.WinControls.UI.RadLabel();
            this.spinInvoiceDays = new Telerik.WinControls.UI.RadSpinEditor();
            this.lbOnlyInvoice = new Telerik.WinControls.UI.RadLabel();
            this.chkOnlyInvoice = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbSendDocument = new Telerik.WinControls.UI.RadLabel();
            this.cbFlagSentDocument = new Telerik.WinControls.UI.RadDropDownList();
            this.lbSendReceipt = new Telerik.WinControls.UI.RadLabel();
            this.cbFlagSentReceipt = new Telerik.WinControls.UI.RadDropDownList();
            this.lbChangeStatusAfterDocumentSent = new Telerik.WinControls.UI.RadLabel();
            this.cbChangeStatusAfterDocumentSent = new Telerik.WinControls.UI.RadDropDownList();
            this.tabPrinters = new System.Windows.Forms.TabPage();
            this.dGVPrinters = new Telerik.WinControls.UI.RadGridView();
            this.tabUserPrinter = new System.Windows.Forms.TabPage();
            this.dGVUsers = new Telerik.WinControls.UI.RadGridView();
            this.tabDeliveryMaps = new System.Windows.Forms.TabPage();
            this.rgvDeliveryMaps = new Telerik.WinControls.UI.RadGridView();
            this.tabCompare = new System.Windows.Forms.TabPage();
            this.tabConCompare = new System.Windows.Forms.TabControl();
            this.tabDeliveryCost = new System.Windows.Forms.TabPage();
            this.rGVDeliveryCompare = new Telerik.WinControls.UI.RadGridView();
            this.tabCompareERP = new System.Windows.Forms.TabPage();
            this.tLPCompareERP = new System.Windows.Forms.TableLayoutPanel();
            this.lbCompareMinMargin = new Telerik.WinControls.UI.RadLabel();
            this.nUDCompareMinMargin = new System.Windows.Forms.NumericUpDown();
            this.lbCompareMaxMargin = new Telerik.WinControls.UI.RadLabel();
            this.nUDCompareMaxMargin = new System.Windows.Forms.NumericUpDown();
            this.lbCompareMinPrice = new Telerik.WinControls.UI.RadLabel();
            this.nUDCompareMinPrice = new System.Windows.Forms.NumericUpDown();
            this.lbMarginWithERP = new Telerik.WinControls.UI.RadLabel();
            this.chkMarginWithERP = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbChangePriceWithERP = new Telerik.WinControls.UI.RadLabel();
            this.chkChangePriceWithERP = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbAllowPriceIncrease = new Telerik.WinControls.UI.RadLabel();
            this.chkAllowPriceIncrease = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbPriceWithProduct = new Telerik.WinControls.UI.RadLabel();
            this.chkPriceWithProduct = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbMarginFromField = new Telerik.WinControls.UI.RadLabel();
            this.cbMarginMinFromField = new Telerik.WinControls.UI.RadDropDownList();
            this.lbMarginMaxFromField = new Telerik.WinControls.UI.RadLabel();
            this.cbMarginMaxFromField = new Telerik.WinControls.UI.RadDropDownList();
            this.radLabel2 = new Telerik.WinControls.UI.RadLabel();
            this.cbFieldEqualPrice = new Telerik.WinControls.UI.RadDropDownList();
            this.tabAllegroRaport = new System.Windows.Forms.TabPage();
            this.tlpAllegroRaport = new System.Windows.Forms.TableLayoutPanel();
            this.lbAllegroRaportowanieWlacz = new Telerik.WinControls.UI.RadLabel();
            this.chkAllegroRaportowanieWlacz = new Telerik.WinControls.UI.RadToggleSwitch();
            this.lbAllegroRaportowanieProdukty = new Telerik.WinControls.UI.RadLabel();
            this.chkAllegroRaportowanieProdukty = new Telerik.WinControls.UI.RadToggleSwitch();
            Telerik.WinControls.UI.GridViewComboBoxColumn dGShippingWithtIn_sup_ShippingWithin = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn dGShippingWithtIn_sup_ShippingWithin2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn dGVPrinters_PrintId = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn dGVPrinters_TypePrint = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn dGVPrinters_SizePrint = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn dGVUsers_UserId = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn dGVUsers_PrintId = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn rgvDeliveryMaps_DeliveryId = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.panelBG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butZapisz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label54)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSandBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSandBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butNoweAPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCompanyName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAdres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUlica)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbNrDomu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrDomu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label56)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMiasto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label55)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKodPocztowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProvidence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCountry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTelefon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMiejsce)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAMiejsceWystawienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSuffixProdukt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbImportSuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkABezPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSuffixPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuffixPrefix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbRezerwuj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbReservationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbHandlowiec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAHandlowiec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPlatnosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbADomyslnaPlatnosc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMagazyn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAMagazyn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPoziom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZamPoziomCenowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbKategoria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAKategoriaZamowienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPobierz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDoZamowieniaZPrzed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPobierzPaczka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDoPaczkiZPrzed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbStatusZamPobrania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBStatusDownload)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbChangeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStatusChange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTelefonDostawa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelefonDostawa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbEAN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPobierzEANZamowienia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbStawka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVATzSubiekt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbJednostka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyJednostkaSubiekta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUpdateOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZamUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSKU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGetSKU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbNumerAukcji)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGUIDNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbReturnCommistion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReturnCommission)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPaczkomat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWithOutDeliveryPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDownloadLastAuction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownloadLastAuction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbNazwa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNazwaProduktu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProduktSuffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbKontakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKontakt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDokument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDokument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTagRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemoveHTMLTags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbExcludeLogins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExcludeLogins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPromocje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPromo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbZakoncz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZakonczAukcje)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPobierzNieprzypisane)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAukcjeBezMapy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUslugiJednorazowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUslugaJednorazowaJezeliNieMa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbWybraneZdjecia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWybraneZdjecia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPNSymbol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReplacePN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSzkic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlwaysTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbProduktyzacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnConnecting)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownlowadDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownloadImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbImagesOnlyDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImagesAllegroOnlyDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCalvatoLokalizacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalvatoLokalizacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbIsSets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsSets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPermissionForCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPermissionForCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPermissionForMPNSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPermissionForMPNSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAddNewProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAddNewProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultStan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultStan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultKupTeraz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultKupTeraz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultPoziomCenowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultPoziomCenowy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultDeliveryPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultDeliveryPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultCzasTrwania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultCzasTrwania)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultWysylkaWCiagu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultWysylkaWCiagu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultWarranty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultWarranty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultReclamation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultReclamation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOnlyERPOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlyERPOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultPrinter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultPrintFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultPrintFormat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultPrintSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFlagParcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagParcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPathToLabels)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGShippingWithtIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbInvoiceDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInvoiceDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOnlyInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlyInvoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSendDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagSentDocument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSendReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagSentReceipt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbChangeStatusAfterDocumentSent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChangeStatusAfterDocumentSent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVPrinters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgvDeliveryMaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGVDeliveryCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCompareMinMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDCompareMinMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCompareMaxMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDCompareMaxMargin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCompareMinPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDCompareMinPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMarginWithERP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMarginWithERP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbChangePriceWithERP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChangePriceWithERP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAllowPriceIncrease)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowPriceIncrease)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPriceWithProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPriceWithProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMarginFromField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMarginMinFromField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMarginMaxFromField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMarginMaxFromField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFieldEqualPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAllegroRaportowanieWlacz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllegroRaportowanieWlacz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAllegroRaportowanieProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllegroRaportowanieProdukty)).BeginInit();
            this.tLPMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tabAllegroConfig.SuspendLayout();
            this.tabAllegroLogowanie.SuspendLayout();
            this.tLPLogowanie.SuspendLayout();
            this.tabAllegroLokalizacja.SuspendLayout();
            this.tLPLokalizacja.SuspendLayout();
            this.tabAllegroZamowienia.SuspendLayout();
            this.tLPZamowienia.SuspendLayout();
            this.tabAllegroProdukty.SuspendLayout();
            this.tLPProdukty.SuspendLayout();
            this.tabPaczka.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabShippingWithin.SuspendLayout();
            this.tabInvoice.SuspendLayout();
            this.tlpInvoice.SuspendLayout();
            this.tabPrinters.SuspendLayout();
            this.tabUserPrinter.SuspendLayout();
            this.tabDeliveryMaps.SuspendLayout();
            this.tabCompare.SuspendLayout();
            this.tabConCompare.SuspendLayout();
            this.tabDeliveryCost.SuspendLayout();
            this.tabCompareERP.SuspendLayout();
            this.tLPCompareERP.SuspendLayout();
            this.tabAllegroRaport.SuspendLayout();
            this.tlpAllegroRaport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tLPMain
            // 
            this.tLPMain.ColumnCount = 1;
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPMain.Controls.Add(this.panelMain, 0, 0);
            this.tLPMain.Controls.Add(this.panelBG, 0, 1);
            this.tLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPMain.Name = "tLPMain";
            this.tLPMain.RowCount = 2;
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tLPMain.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.radWaitingBar1);
            this.panelMain.Controls.Add(this.tabAllegroConfig);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(794, 586);
            // 
            // tabAllegroConfig
            // 
            this.tabAllegroConfig.Controls.Add(this.tabAllegroLogowanie);
            this.tabAllegroConfig.Controls.Add(this.tabAllegroLokalizacja);
            this.tabAllegroConfig.Controls.Add(this.tabAllegroZamowienia);
            this.tabAllegroConfig.Controls.Add(this.tabAllegroProdukty);
            this.tabAllegroConfig.Controls.Add(this.tabPaczka);
            this.tabAllegroConfig.Controls.Add(this.tabShippingWithin);
            this.tabAllegroConfig.Controls.Add(this.tabInvoice);
            this.tabAllegroConfig.Controls.Add(this.tabPrinters);
            this.tabAllegroConfig.Controls.Add(this.tabUserPrinter);
            this.tabAllegroConfig.Controls.Add(this.tabDeliveryMaps);
            this.tabAllegroConfig.Controls.Add(this.tabCompare);
            this.tabAllegroConfig.Controls.Add(this.tabAllegroRaport);
            this.tabAllegroConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAllegroConfig.Name = "tabAllegroConfig";
            this.tabAllegroConfig.SelectedIndex = 0;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.radWaitingBar1.Location = new System.Drawing.Point(330, 250);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(138, 138);
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            // 
            // panelBG
            // 
            this.panelBG.Controls.Add(this.butZapisz);
            this.panelBG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBG.Name = "panelBG";
            this.panelBG.Size = new System.Drawing.Size(794, 42);
            // 
            // butZapisz
            // 
            this.butZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butZapisz.Location = new System.Drawing.Point(668, 8);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(120, 30);
            this.butZapisz.Text = "Zapisz";
            this.butZapisz.Click += new System.EventHandler(this.butZapisz_Click);
            // 
            // bwOdczyt
            // 
            this.bwOdczyt.WorkerReportsProgress = true;
            this.bwOdczyt.WorkerSupportsCancellation = true;
            this.bwOdczyt.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwOdczyt_DoWork);
            this.bwOdczyt.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwOdczyt_RunWorkerCompleted);
            // 
            // fBDialog
            // 
            this.fBDialog.Description = "Katalog etykiet";
            // 
            // tabAllegroLogowanie
            // 
            this.tabAllegroLogowanie.Controls.Add(this.tLPLogowanie);
            this.tabAllegroLogowanie.Name = "tabAllegroLogowanie";
            this.tabAllegroLogowanie.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllegroLogowanie.Text = "Logowanie";
            this.tabAllegroLogowanie.UseVisualStyleBackColor = true;
            // 
            // tLPLogowanie
            // 
            this.tLPLogowanie.AutoScroll = true;
            this.tLPLogowanie.ColumnCount = 2;
            this.tLPLogowanie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tLPLogowanie.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPLogowanie.Controls.Add(this.label54, 0, 0);
            this.tLPLogowanie.Controls.Add(this.txtUserAlle, 1, 0);
            this.tLPLogowanie.Controls.Add(this.lbSandBox, 0, 1);
            this.tLPLogowanie.Controls.Add(this.chkSandBox, 1, 1);
            this.tLPLogowanie.Controls.Add(this.butLogin, 1, 2);
            this.tLPLogowanie.Controls.Add(this.butNoweAPI, 1, 3);
            this.tLPLogowanie.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPLogowanie.Name = "tLPLogowanie";
            this.tLPLogowanie.RowCount = 5;
            this.tLPLogowanie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLogowanie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLogowanie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLogowanie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLogowanie.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // label54
            // 
            this.label54.Name = "label54";
            this.label54.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label54.AutoSize = true;
            this.label54.Text = "Użytkownik Allegro";
            // 
            // txtUserAlle
            // 
            this.txtUserAlle.Name = "txtUserAlle";
            this.txtUserAlle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtUserAlle.Size = new System.Drawing.Size(300, 24);
            // 
            // lbSandBox
            // 
            this.lbSandBox.Name = "lbSandBox";
            this.lbSandBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSandBox.AutoSize = true;
            this.lbSandBox.Text = "Środowisko testowe (Sandbox)";
            // 
            // chkSandBox
            // 
            this.chkSandBox.Name = "chkSandBox";
            this.chkSandBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkSandBox.Size = new System.Drawing.Size(60, 24);
            // 
            // butLogin
            // 
            this.butLogin.Name = "butLogin";
            this.butLogin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.butLogin.Size = new System.Drawing.Size(240, 28);
            this.butLogin.Text = "Sprawdź połączenie";
            this.butLogin.Click += new System.EventHandler(this.butLogin_Click);
            // 
            // butNoweAPI
            // 
            this.butNoweAPI.Name = "butNoweAPI";
            this.butNoweAPI.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.butNoweAPI.Size = new System.Drawing.Size(240, 28);
            this.butNoweAPI.Text = "Połącz z Allegro (REST API)";
            this.butNoweAPI.Click += new System.EventHandler(this.butNoweAPI_Click);
            // 
            // tabAllegroLokalizacja
            // 
            this.tabAllegroLokalizacja.Controls.Add(this.tLPLokalizacja);
            this.tabAllegroLokalizacja.Name = "tabAllegroLokalizacja";
            this.tabAllegroLokalizacja.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllegroLokalizacja.Text = "Lokalizacja";
            this.tabAllegroLokalizacja.UseVisualStyleBackColor = true;
            // 
            // tLPLokalizacja
            // 
            this.tLPLokalizacja.AutoScroll = true;
            this.tLPLokalizacja.ColumnCount = 2;
            this.tLPLokalizacja.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tLPLokalizacja.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPLokalizacja.Controls.Add(this.lbName, 0, 0);
            this.tLPLokalizacja.Controls.Add(this.txtName, 1, 0);
            this.tLPLokalizacja.Controls.Add(this.lbCompanyName, 0, 1);
            this.tLPLokalizacja.Controls.Add(this.txtCompanyName, 1, 1);
            this.tLPLokalizacja.Controls.Add(this.lbAdres, 0, 2);
            this.tLPLokalizacja.Controls.Add(this.txtUlica, 1, 2);
            this.tLPLokalizacja.Controls.Add(this.lbNrDomu, 0, 3);
            this.tLPLokalizacja.Controls.Add(this.txtNrDomu, 1, 3);
            this.tLPLokalizacja.Controls.Add(this.label56, 0, 4);
            this.tLPLokalizacja.Controls.Add(this.txtMiasto, 1, 4);
            this.tLPLokalizacja.Controls.Add(this.label55, 0, 5);
            this.tLPLokalizacja.Controls.Add(this.txtKodPocztowy, 1, 5);
            this.tLPLokalizacja.Controls.Add(this.label8, 0, 6);
            this.tLPLokalizacja.Controls.Add(this.cbProvidence, 1, 6);
            this.tLPLokalizacja.Controls.Add(this.label7, 0, 7);
            this.tLPLokalizacja.Controls.Add(this.cbCountry, 1, 7);
            this.tLPLokalizacja.Controls.Add(this.lbEmail, 0, 8);
            this.tLPLokalizacja.Controls.Add(this.txtEmail, 1, 8);
            this.tLPLokalizacja.Controls.Add(this.lbTelefon, 0, 9);
            this.tLPLokalizacja.Controls.Add(this.txtTelefon, 1, 9);
            this.tLPLokalizacja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPLokalizacja.Name = "tLPLokalizacja";
            this.tLPLokalizacja.RowCount = 11;
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPLokalizacja.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lbName
            // 
            this.lbName.Name = "lbName";
            this.lbName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbName.AutoSize = true;
            this.lbName.Text = "Imię i nazwisko";
            // 
            // txtName
            // 
            this.txtName.Name = "txtName";
            this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtName.Size = new System.Drawing.Size(300, 24);
            // 
            // lbCompanyName
            // 
            this.lbCompanyName.Name = "lbCompanyName";
            this.lbCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCompanyName.AutoSize = true;
            this.lbCompanyName.Text = "Nazwa firmy";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtCompanyName.Size = new System.Drawing.Size(300, 24);
            // 
            // lbAdres
            // 
            this.lbAdres.Name = "lbAdres";
            this.lbAdres.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAdres.AutoSize = true;
            this.lbAdres.Text = "Ulica";
            // 
            // txtUlica
            // 
            this.txtUlica.Name = "txtUlica";
            this.txtUlica.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtUlica.Size = new System.Drawing.Size(300, 24);
            // 
            // lbNrDomu
            // 
            this.lbNrDomu.Name = "lbNrDomu";
            this.lbNrDomu.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbNrDomu.AutoSize = true;
            this.lbNrDomu.Text = "Numer domu";
            // 
            // txtNrDomu
            // 
            this.txtNrDomu.Name = "txtNrDomu";
            this.txtNrDomu.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtNrDomu.Size = new System.Drawing.Size(300, 24);
            // 
            // label56
            // 
            this.label56.Name = "label56";
            this.label56.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label56.AutoSize = true;
            this.label56.Text = "Miasto";
            // 
            // txtMiasto
            // 
            this.txtMiasto.Name = "txtMiasto";
            this.txtMiasto.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMiasto.Size = new System.Drawing.Size(300, 24);
            // 
            // label55
            // 
            this.label55.Name = "label55";
            this.label55.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label55.AutoSize = true;
            this.label55.Text = "Kod pocztowy";
            // 
            // txtKodPocztowy
            // 
            this.txtKodPocztowy.Name = "txtKodPocztowy";
            this.txtKodPocztowy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtKodPocztowy.Size = new System.Drawing.Size(300, 24);
            // 
            // label8
            // 
            this.label8.Name = "label8";
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Text = "Województwo";
            // 
            // cbProvidence
            // 
            this.cbProvidence.Name = "cbProvidence";
            this.cbProvidence.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbProvidence.Size = new System.Drawing.Size(300, 24);
            this.cbProvidence.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbProvidence.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // label7
            // 
            this.label7.Name = "label7";
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Text = "Kraj";
            // 
            // cbCountry
            // 
            this.cbCountry.Name = "cbCountry";
            this.cbCountry.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbCountry.Size = new System.Drawing.Size(300, 24);
            this.cbCountry.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbCountry.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbEmail
            // 
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbEmail.AutoSize = true;
            this.lbEmail.Text = "E-mail";
            // 
            // txtEmail
            // 
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtEmail.Size = new System.Drawing.Size(300, 24);
            // 
            // lbTelefon
            // 
            this.lbTelefon.Name = "lbTelefon";
            this.lbTelefon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbTelefon.AutoSize = true;
            this.lbTelefon.Text = "Telefon";
            // 
            // txtTelefon
            // 
            this.txtTelefon.Name = "txtTelefon";
            this.txtTelefon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtTelefon.Size = new System.Drawing.Size(300, 24);
            // 
            // tabAllegroZamowienia
            // 
            this.tabAllegroZamowienia.Controls.Add(this.tLPZamowienia);
            this.tabAllegroZamowienia.Name = "tabAllegroZamowienia";
            this.tabAllegroZamowienia.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllegroZamowienia.Text = "Zamówienia";
            this.tabAllegroZamowienia.UseVisualStyleBackColor = true;
            // 
            // tLPZamowienia
            // 
            this.tLPZamowienia.AutoScroll = true;
            this.tLPZamowienia.ColumnCount = 2;
            this.tLPZamowienia.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tLPZamowienia.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPZamowienia.Controls.Add(this.lbMiejsce, 0, 0);
            this.tLPZamowienia.Controls.Add(this.txtAMiejsceWystawienia, 1, 0);
            this.tLPZamowienia.Controls.Add(this.lbSuffixProdukt, 0, 1);
            this.tLPZamowienia.Controls.Add(this.txtAPrefix, 1, 1);
            this.tLPZamowienia.Controls.Add(this.lbImportSuffix, 0, 2);
            this.tLPZamowienia.Controls.Add(this.chkABezPrefix, 1, 2);
            this.tLPZamowienia.Controls.Add(this.lbSuffixPrefix, 0, 3);
            this.tLPZamowienia.Controls.Add(this.chkSuffixPrefix, 1, 3);
            this.tLPZamowienia.Controls.Add(this.lbRezerwuj, 0, 4);
            this.tLPZamowienia.Controls.Add(this.cbReservationType, 1, 4);
            this.tLPZamowienia.Controls.Add(this.lbHandlowiec, 0, 5);
            this.tLPZamowienia.Controls.Add(this.cbAHandlowiec, 1, 5);
            this.tLPZamowienia.Controls.Add(this.lbPlatnosc, 0, 6);
            this.tLPZamowienia.Controls.Add(this.cbADomyslnaPlatnosc, 1, 6);
            this.tLPZamowienia.Controls.Add(this.lbMagazyn, 0, 7);
            this.tLPZamowienia.Controls.Add(this.cbAMagazyn, 1, 7);
            this.tLPZamowienia.Controls.Add(this.lbPoziom, 0, 8);
            this.tLPZamowienia.Controls.Add(this.cbZamPoziomCenowy, 1, 8);
            this.tLPZamowienia.Controls.Add(this.lbKategoria, 0, 9);
            this.tLPZamowienia.Controls.Add(this.cbAKategoriaZamowienia, 1, 9);
            this.tLPZamowienia.Controls.Add(this.lbPobierz, 0, 10);
            this.tLPZamowienia.Controls.Add(this.nUpDoZamowieniaZPrzed, 1, 10);
            this.tLPZamowienia.Controls.Add(this.lbPobierzPaczka, 0, 11);
            this.tLPZamowienia.Controls.Add(this.nUpDoPaczkiZPrzed, 1, 11);
            this.tLPZamowienia.Controls.Add(this.lbStatusZamPobrania, 0, 12);
            this.tLPZamowienia.Controls.Add(this.cBStatusDownload, 1, 12);
            this.tLPZamowienia.Controls.Add(this.lbChangeStatus, 0, 13);
            this.tLPZamowienia.Controls.Add(this.cbStatusChange, 1, 13);
            this.tLPZamowienia.Controls.Add(this.lbTelefonDostawa, 0, 14);
            this.tLPZamowienia.Controls.Add(this.chkTelefonDostawa, 1, 14);
            this.tLPZamowienia.Controls.Add(this.lbEAN, 0, 15);
            this.tLPZamowienia.Controls.Add(this.chkPobierzEANZamowienia, 1, 15);
            this.tLPZamowienia.Controls.Add(this.lbStawka, 0, 16);
            this.tLPZamowienia.Controls.Add(this.chkVATzSubiekt, 1, 16);
            this.tLPZamowienia.Controls.Add(this.lbJednostka, 0, 17);
            this.tLPZamowienia.Controls.Add(this.chkCzyJednostkaSubiekta, 1, 17);
            this.tLPZamowienia.Controls.Add(this.lbUpdateOrder, 0, 18);
            this.tLPZamowienia.Controls.Add(this.chkZamUpdate, 1, 18);
            this.tLPZamowienia.Controls.Add(this.lbSKU, 0, 19);
            this.tLPZamowienia.Controls.Add(this.chkGetSKU, 1, 19);
            this.tLPZamowienia.Controls.Add(this.lbNumerAukcji, 0, 20);
            this.tLPZamowienia.Controls.Add(this.chkGUIDNumber, 1, 20);
            this.tLPZamowienia.Controls.Add(this.lbReturnCommistion, 0, 21);
            this.tLPZamowienia.Controls.Add(this.chkReturnCommission, 1, 21);
            this.tLPZamowienia.Controls.Add(this.lbPaczkomat, 0, 22);
            this.tLPZamowienia.Controls.Add(this.chkWithOutDeliveryPoint, 1, 22);
            this.tLPZamowienia.Controls.Add(this.lbDownloadLastAuction, 0, 23);
            this.tLPZamowienia.Controls.Add(this.chkDownloadLastAuction, 1, 23);
            this.tLPZamowienia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPZamowienia.Name = "tLPZamowienia";
            this.tLPZamowienia.RowCount = 25;
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPZamowienia.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lbMiejsce
            // 
            this.lbMiejsce.Name = "lbMiejsce";
            this.lbMiejsce.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMiejsce.AutoSize = true;
            this.lbMiejsce.Text = "Miejsce wystawienia";
            // 
            // txtAMiejsceWystawienia
            // 
            this.txtAMiejsceWystawienia.Name = "txtAMiejsceWystawienia";
            this.txtAMiejsceWystawienia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtAMiejsceWystawienia.Size = new System.Drawing.Size(300, 24);
            // 
            // lbSuffixProdukt
            // 
            this.lbSuffixProdukt.Name = "lbSuffixProdukt";
            this.lbSuffixProdukt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSuffixProdukt.AutoSize = true;
            this.lbSuffixProdukt.Text = "Prefiks zamówień";
            // 
            // txtAPrefix
            // 
            this.txtAPrefix.Name = "txtAPrefix";
            this.txtAPrefix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtAPrefix.Size = new System.Drawing.Size(300, 24);
            // 
            // lbImportSuffix
            // 
            this.lbImportSuffix.Name = "lbImportSuffix";
            this.lbImportSuffix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbImportSuffix.AutoSize = true;
            this.lbImportSuffix.Text = "Pomiń prefiks";
            // 
            // chkABezPrefix
            // 
            this.chkABezPrefix.Name = "chkABezPrefix";
            this.chkABezPrefix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkABezPrefix.Size = new System.Drawing.Size(60, 24);
            // 
            // lbSuffixPrefix
            // 
            this.lbSuffixPrefix.Name = "lbSuffixPrefix";
            this.lbSuffixPrefix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSuffixPrefix.AutoSize = true;
            this.lbSuffixPrefix.Text = "Sufiks jako prefiks";
            // 
            // chkSuffixPrefix
            // 
            this.chkSuffixPrefix.Name = "chkSuffixPrefix";
            this.chkSuffixPrefix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkSuffixPrefix.Size = new System.Drawing.Size(60, 24);
            // 
            // lbRezerwuj
            // 
            this.lbRezerwuj.Name = "lbRezerwuj";
            this.lbRezerwuj.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbRezerwuj.AutoSize = true;
            this.lbRezerwuj.Text = "Rezerwacja zamówienia";
            // 
            // cbReservationType
            // 
            this.cbReservationType.Name = "cbReservationType";
            this.cbReservationType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbReservationType.Size = new System.Drawing.Size(300, 24);
            this.cbReservationType.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbReservationType.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbHandlowiec
            // 
            this.lbHandlowiec.Name = "lbHandlowiec";
            this.lbHandlowiec.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbHandlowiec.AutoSize = true;
            this.lbHandlowiec.Text = "Handlowiec";
            // 
            // cbAHandlowiec
            // 
            this.cbAHandlowiec.Name = "cbAHandlowiec";
            this.cbAHandlowiec.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAHandlowiec.Size = new System.Drawing.Size(300, 24);
            this.cbAHandlowiec.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbAHandlowiec.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbPlatnosc
            // 
            this.lbPlatnosc.Name = "lbPlatnosc";
            this.lbPlatnosc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPlatnosc.AutoSize = true;
            this.lbPlatnosc.Text = "Domyślna płatność";
            // 
            // cbADomyslnaPlatnosc
            // 
            this.cbADomyslnaPlatnosc.Name = "cbADomyslnaPlatnosc";
            this.cbADomyslnaPlatnosc.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbADomyslnaPlatnosc.Size = new System.Drawing.Size(300, 24);
            this.cbADomyslnaPlatnosc.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbADomyslnaPlatnosc.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbMagazyn
            // 
            this.lbMagazyn.Name = "lbMagazyn";
            this.lbMagazyn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMagazyn.AutoSize = true;
            this.lbMagazyn.Text = "Magazyn";
            // 
            // cbAMagazyn
            // 
            this.cbAMagazyn.Name = "cbAMagazyn";
            this.cbAMagazyn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAMagazyn.Size = new System.Drawing.Size(300, 24);
            this.cbAMagazyn.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbAMagazyn.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbPoziom
            // 
            this.lbPoziom.Name = "lbPoziom";
            this.lbPoziom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPoziom.AutoSize = true;
            this.lbPoziom.Text = "Poziom cenowy";
            // 
            // cbZamPoziomCenowy
            // 
            this.cbZamPoziomCenowy.Name = "cbZamPoziomCenowy";
            this.cbZamPoziomCenowy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbZamPoziomCenowy.Size = new System.Drawing.Size(300, 24);
            this.cbZamPoziomCenowy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbZamPoziomCenowy.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbKategoria
            // 
            this.lbKategoria.Name = "lbKategoria";
            this.lbKategoria.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbKategoria.AutoSize = true;
            this.lbKategoria.Text = "Kategoria zamówienia";
            // 
            // cbAKategoriaZamowienia
            // 
            this.cbAKategoriaZamowienia.Name = "cbAKategoriaZamowienia";
            this.cbAKategoriaZamowienia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbAKategoriaZamowienia.Size = new System.Drawing.Size(300, 24);
            this.cbAKategoriaZamowienia.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbAKategoriaZamowienia.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbPobierz
            // 
            this.lbPobierz.Name = "lbPobierz";
            this.lbPobierz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPobierz.AutoSize = true;
            this.lbPobierz.Text = "Pobieraj zamówienia z ostatnich dni";
            // 
            // nUpDoZamowieniaZPrzed
            // 
            this.nUpDoZamowieniaZPrzed.Name = "nUpDoZamowieniaZPrzed";
            this.nUpDoZamowieniaZPrzed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nUpDoZamowieniaZPrzed.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nUpDoZamowieniaZPrzed.Size = new System.Drawing.Size(120, 24);
            // 
            // lbPobierzPaczka
            // 
            this.lbPobierzPaczka.Name = "lbPobierzPaczka";
            this.lbPobierzPaczka.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPobierzPaczka.AutoSize = true;
            this.lbPobierzPaczka.Text = "Pobieraj zamówienia do paczek z ostatnich dni";
            // 
            // nUpDoPaczkiZPrzed
            // 
            this.nUpDoPaczkiZPrzed.Name = "nUpDoPaczkiZPrzed";
            this.nUpDoPaczkiZPrzed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nUpDoPaczkiZPrzed.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nUpDoPaczkiZPrzed.Size = new System.Drawing.Size(120, 24);
            // 
            // lbStatusZamPobrania
            // 
            this.lbStatusZamPobrania.Name = "lbStatusZamPobrania";
            this.lbStatusZamPobrania.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbStatusZamPobrania.AutoSize = true;
            this.lbStatusZamPobrania.Text = "Pobieraj zamówienia o statusach";
            // 
            // cBStatusDownload
            // 
            this.cBStatusDownload.Name = "cBStatusDownload";
            this.cBStatusDownload.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cBStatusDownload.Size = new System.Drawing.Size(300, 24);
            this.cBStatusDownload.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbChangeStatus
            // 
            this.lbChangeStatus.Name = "lbChangeStatus";
            this.lbChangeStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbChangeStatus.AutoSize = true;
            this.lbChangeStatus.Text = "Po pobraniu zmień status na";
            // 
            // cbStatusChange
            // 
            this.cbStatusChange.Name = "cbStatusChange";
            this.cbStatusChange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbStatusChange.Size = new System.Drawing.Size(300, 24);
            this.cbStatusChange.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbStatusChange.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbTelefonDostawa
            // 
            this.lbTelefonDostawa.Name = "lbTelefonDostawa";
            this.lbTelefonDostawa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbTelefonDostawa.AutoSize = true;
            this.lbTelefonDostawa.Text = "Telefon z adresu dostawy";
            // 
            // chkTelefonDostawa
            // 
            this.chkTelefonDostawa.Name = "chkTelefonDostawa";
            this.chkTelefonDostawa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkTelefonDostawa.Size = new System.Drawing.Size(60, 24);
            // 
            // lbEAN
            // 
            this.lbEAN.Name = "lbEAN";
            this.lbEAN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbEAN.AutoSize = true;
            this.lbEAN.Text = "Pobieraj kody EAN";
            // 
            // chkPobierzEANZamowienia
            // 
            this.chkPobierzEANZamowienia.Name = "chkPobierzEANZamowienia";
            this.chkPobierzEANZamowienia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPobierzEANZamowienia.Size = new System.Drawing.Size(60, 24);
            // 
            // lbStawka
            // 
            this.lbStawka.Name = "lbStawka";
            this.lbStawka.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbStawka.AutoSize = true;
            this.lbStawka.Text = "Stawka VAT z programu";
            // 
            // chkVATzSubiekt
            // 
            this.chkVATzSubiekt.Name = "chkVATzSubiekt";
            this.chkVATzSubiekt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkVATzSubiekt.Size = new System.Drawing.Size(60, 24);
            // 
            // lbJednostka
            // 
            this.lbJednostka.Name = "lbJednostka";
            this.lbJednostka.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbJednostka.AutoSize = true;
            this.lbJednostka.Text = "Jednostka z programu";
            // 
            // chkCzyJednostkaSubiekta
            // 
            this.chkCzyJednostkaSubiekta.Name = "chkCzyJednostkaSubiekta";
            this.chkCzyJednostkaSubiekta.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkCzyJednostkaSubiekta.Size = new System.Drawing.Size(60, 24);
            // 
            // lbUpdateOrder
            // 
            this.lbUpdateOrder.Name = "lbUpdateOrder";
            this.lbUpdateOrder.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbUpdateOrder.AutoSize = true;
            this.lbUpdateOrder.Text = "Aktualizuj istniejące zamówienia";
            // 
            // chkZamUpdate
            // 
            this.chkZamUpdate.Name = "chkZamUpdate";
            this.chkZamUpdate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkZamUpdate.Size = new System.Drawing.Size(60, 24);
            // 
            // lbSKU
            // 
            this.lbSKU.Name = "lbSKU";
            this.lbSKU.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSKU.AutoSize = true;
            this.lbSKU.Text = "Symbol z pola External.Id";
            // 
            // chkGetSKU
            // 
            this.chkGetSKU.Name = "chkGetSKU";
            this.chkGetSKU.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkGetSKU.Size = new System.Drawing.Size(60, 24);
            // 
            // lbNumerAukcji
            // 
            this.lbNumerAukcji.Name = "lbNumerAukcji";
            this.lbNumerAukcji.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbNumerAukcji.AutoSize = true;
            this.lbNumerAukcji.Text = "Numer transakcji jako numer zamówienia";
            // 
            // chkGUIDNumber
            // 
            this.chkGUIDNumber.Name = "chkGUIDNumber";
            this.chkGUIDNumber.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkGUIDNumber.Size = new System.Drawing.Size(60, 24);
            // 
            // lbReturnCommistion
            // 
            this.lbReturnCommistion.Name = "lbReturnCommistion";
            this.lbReturnCommistion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbReturnCommistion.AutoSize = true;
            this.lbReturnCommistion.Text = "Zwrot prowizji";
            // 
            // chkReturnCommission
            // 
            this.chkReturnCommission.Name = "chkReturnCommission";
            this.chkReturnCommission.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkReturnCommission.Size = new System.Drawing.Size(60, 24);
            // 
            // lbPaczkomat
            // 
            this.lbPaczkomat.Name = "lbPaczkomat";
            this.lbPaczkomat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPaczkomat.AutoSize = true;
            this.lbPaczkomat.Text = "Bez punktu odbioru";
            // 
            // chkWithOutDeliveryPoint
            // 
            this.chkWithOutDeliveryPoint.Name = "chkWithOutDeliveryPoint";
            this.chkWithOutDeliveryPoint.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkWithOutDeliveryPoint.Size = new System.Drawing.Size(60, 24);
            // 
            // lbDownloadLastAuction
            // 
            this.lbDownloadLastAuction.Name = "lbDownloadLastAuction";
            this.lbDownloadLastAuction.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDownloadLastAuction.AutoSize = true;
            this.lbDownloadLastAuction.Text = "Pobieraj ostatnią aukcję";
            // 
            // chkDownloadLastAuction
            // 
            this.chkDownloadLastAuction.Name = "chkDownloadLastAuction";
            this.chkDownloadLastAuction.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkDownloadLastAuction.Size = new System.Drawing.Size(60, 24);
            // 
            // tabAllegroProdukty
            // 
            this.tabAllegroProdukty.Controls.Add(this.tLPProdukty);
            this.tabAllegroProdukty.Name = "tabAllegroProdukty";
            this.tabAllegroProdukty.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllegroProdukty.Text = "Produkty";
            this.tabAllegroProdukty.UseVisualStyleBackColor = true;
            // 
            // tLPProdukty
            // 
            this.tLPProdukty.AutoScroll = true;
            this.tLPProdukty.ColumnCount = 2;
            this.tLPProdukty.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tLPProdukty.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPProdukty.Controls.Add(this.lbNazwa, 0, 0);
            this.tLPProdukty.Controls.Add(this.cbNazwaProduktu, 1, 0);
            this.tLPProdukty.Controls.Add(this.lbSymbol, 0, 1);
            this.tLPProdukty.Controls.Add(this.cbSymbol, 1, 1);
            this.tLPProdukty.Controls.Add(this.lbSuffix, 0, 2);
            this.tLPProdukty.Controls.Add(this.txtProduktSuffix, 1, 2);
            this.tLPProdukty.Controls.Add(this.lbKontakt, 0, 3);
            this.tLPProdukty.Controls.Add(this.cbKontakt, 1, 3);
            this.tLPProdukty.Controls.Add(this.lbDokument, 0, 4);
            this.tLPProdukty.Controls.Add(this.cbDokument, 1, 4);
            this.tLPProdukty.Controls.Add(this.lbTagRemove, 0, 5);
            this.tLPProdukty.Controls.Add(this.txtRemoveHTMLTags, 1, 5);
            this.tLPProdukty.Controls.Add(this.lbExcludeLogins, 0, 6);
            this.tLPProdukty.Controls.Add(this.txtExcludeLogins, 1, 6);
            this.tLPProdukty.Controls.Add(this.lbPromocje, 0, 7);
            this.tLPProdukty.Controls.Add(this.chkPromo, 1, 7);
            this.tLPProdukty.Controls.Add(this.lbZakoncz, 0, 8);
            this.tLPProdukty.Controls.Add(this.chkZakonczAukcje, 1, 8);
            this.tLPProdukty.Controls.Add(this.lbPobierzNieprzypisane, 0, 9);
            this.tLPProdukty.Controls.Add(this.chkAukcjeBezMapy, 1, 9);
            this.tLPProdukty.Controls.Add(this.lbUslugiJednorazowe, 0, 10);
            this.tLPProdukty.Controls.Add(this.chkUslugaJednorazowaJezeliNieMa, 1, 10);
            this.tLPProdukty.Controls.Add(this.lbWybraneZdjecia, 0, 11);
            this.tLPProdukty.Controls.Add(this.chkWybraneZdjecia, 1, 11);
            this.tLPProdukty.Controls.Add(this.lbPNSymbol, 0, 12);
            this.tLPProdukty.Controls.Add(this.chkReplacePN, 1, 12);
            this.tLPProdukty.Controls.Add(this.lbSzkic, 0, 13);
            this.tLPProdukty.Controls.Add(this.chkAlwaysTemplate, 1, 13);
            this.tLPProdukty.Controls.Add(this.lbProduktyzacja, 0, 14);
            this.tLPProdukty.Controls.Add(this.chkOnConnecting, 1, 14);
            this.tLPProdukty.Controls.Add(this.radLabel6, 0, 15);
            this.tLPProdukty.Controls.Add(this.chkDownlowadDescription, 1, 15);
            this.tLPProdukty.Controls.Add(this.radLabel1, 0, 16);
            this.tLPProdukty.Controls.Add(this.chkDownloadImages, 1, 16);
            this.tLPProdukty.Controls.Add(this.lbImagesOnlyDescription, 0, 17);
            this.tLPProdukty.Controls.Add(this.chkImagesAllegroOnlyDescription, 1, 17);
            this.tLPProdukty.Controls.Add(this.lbCalvatoLokalizacja, 0, 18);
            this.tLPProdukty.Controls.Add(this.chkCalvatoLokalizacja, 1, 18);
            this.tLPProdukty.Controls.Add(this.lbIsSets, 0, 19);
            this.tLPProdukty.Controls.Add(this.chkIsSets, 1, 19);
            this.tLPProdukty.Controls.Add(this.lbPermissionForCategory, 0, 20);
            this.tLPProdukty.Controls.Add(this.chkPermissionForCategory, 1, 20);
            this.tLPProdukty.Controls.Add(this.lbPermissionForMPNSearch, 0, 21);
            this.tLPProdukty.Controls.Add(this.chkPermissionForMPNSearch, 1, 21);
            this.tLPProdukty.Controls.Add(this.lbAddNewProduct, 0, 22);
            this.tLPProdukty.Controls.Add(this.chkAddNewProduct, 1, 22);
            this.tLPProdukty.Controls.Add(this.lbDefaultStan, 0, 23);
            this.tLPProdukty.Controls.Add(this.cbDefaultStan, 1, 23);
            this.tLPProdukty.Controls.Add(this.lbDefaultKupTeraz, 0, 24);
            this.tLPProdukty.Controls.Add(this.cbDefaultKupTeraz, 1, 24);
            this.tLPProdukty.Controls.Add(this.lbDefaultPoziomCenowy, 0, 25);
            this.tLPProdukty.Controls.Add(this.cbDefaultPoziomCenowy, 1, 25);
            this.tLPProdukty.Controls.Add(this.lbDefaultDeliveryPrice, 0, 26);
            this.tLPProdukty.Controls.Add(this.cbDefaultDeliveryPrice, 1, 26);
            this.tLPProdukty.Controls.Add(this.lbDefaultTemplate, 0, 27);
            this.tLPProdukty.Controls.Add(this.cbDefaultTemplate, 1, 27);
            this.tLPProdukty.Controls.Add(this.lbDefaultCzasTrwania, 0, 28);
            this.tLPProdukty.Controls.Add(this.cbDefaultCzasTrwania, 1, 28);
            this.tLPProdukty.Controls.Add(this.lbDefaultWysylkaWCiagu, 0, 29);
            this.tLPProdukty.Controls.Add(this.cbDefaultWysylkaWCiagu, 1, 29);
            this.tLPProdukty.Controls.Add(this.lbDefaultWarranty, 0, 30);
            this.tLPProdukty.Controls.Add(this.cbDefaultWarranty, 1, 30);
            this.tLPProdukty.Controls.Add(this.lbDefaultReturn, 0, 31);
            this.tLPProdukty.Controls.Add(this.cbDefaultReturn, 1, 31);
            this.tLPProdukty.Controls.Add(this.lbDefaultReclamation, 0, 32);
            this.tLPProdukty.Controls.Add(this.cbDefaultReclamation, 1, 32);
            this.tLPProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPProdukty.Name = "tLPProdukty";
            this.tLPProdukty.RowCount = 34;
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPProdukty.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lbNazwa
            // 
            this.lbNazwa.Name = "lbNazwa";
            this.lbNazwa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbNazwa.AutoSize = true;
            this.lbNazwa.Text = "Nazwa produktu z pola";
            // 
            // cbNazwaProduktu
            // 
            this.cbNazwaProduktu.Name = "cbNazwaProduktu";
            this.cbNazwaProduktu.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbNazwaProduktu.Size = new System.Drawing.Size(300, 24);
            this.cbNazwaProduktu.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbNazwaProduktu.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbSymbol
            // 
            this.lbSymbol.Name = "lbSymbol";
            this.lbSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSymbol.AutoSize = true;
            this.lbSymbol.Text = "Symbol produktu z pola";
            // 
            // cbSymbol
            // 
            this.cbSymbol.Name = "cbSymbol";
            this.cbSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbSymbol.Size = new System.Drawing.Size(300, 24);
            this.cbSymbol.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbSymbol.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbSuffix
            // 
            this.lbSuffix.Name = "lbSuffix";
            this.lbSuffix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSuffix.AutoSize = true;
            this.lbSuffix.Text = "Przyrostek nazwy";
            // 
            // txtProduktSuffix
            // 
            this.txtProduktSuffix.Name = "txtProduktSuffix";
            this.txtProduktSuffix.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtProduktSuffix.Size = new System.Drawing.Size(300, 24);
            // 
            // lbKontakt
            // 
            this.lbKontakt.Name = "lbKontakt";
            this.lbKontakt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbKontakt.AutoSize = true;
            this.lbKontakt.Text = "Kontakt";
            // 
            // cbKontakt
            // 
            this.cbKontakt.Name = "cbKontakt";
            this.cbKontakt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbKontakt.Size = new System.Drawing.Size(300, 24);
            this.cbKontakt.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbKontakt.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDokument
            // 
            this.lbDokument.Name = "lbDokument";
            this.lbDokument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDokument.AutoSize = true;
            this.lbDokument.Text = "Dokument sprzedaży";
            // 
            // cbDokument
            // 
            this.cbDokument.Name = "cbDokument";
            this.cbDokument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDokument.Size = new System.Drawing.Size(300, 24);
            this.cbDokument.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDokument.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbTagRemove
            // 
            this.lbTagRemove.Name = "lbTagRemove";
            this.lbTagRemove.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbTagRemove.AutoSize = true;
            this.lbTagRemove.Text = "Usuwane znaczniki HTML";
            // 
            // txtRemoveHTMLTags
            // 
            this.txtRemoveHTMLTags.Name = "txtRemoveHTMLTags";
            this.txtRemoveHTMLTags.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtRemoveHTMLTags.Size = new System.Drawing.Size(300, 24);
            // 
            // lbExcludeLogins
            // 
            this.lbExcludeLogins.Name = "lbExcludeLogins";
            this.lbExcludeLogins.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbExcludeLogins.AutoSize = true;
            this.lbExcludeLogins.Text = "Pomijane loginy";
            // 
            // txtExcludeLogins
            // 
            this.txtExcludeLogins.Name = "txtExcludeLogins";
            this.txtExcludeLogins.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtExcludeLogins.Size = new System.Drawing.Size(300, 24);
            // 
            // lbPromocje
            // 
            this.lbPromocje.Name = "lbPromocje";
            this.lbPromocje.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPromocje.AutoSize = true;
            this.lbPromocje.Text = "Uwzględniaj promocje";
            // 
            // chkPromo
            // 
            this.chkPromo.Name = "chkPromo";
            this.chkPromo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPromo.Size = new System.Drawing.Size(60, 24);
            // 
            // lbZakoncz
            // 
            this.lbZakoncz.Name = "lbZakoncz";
            this.lbZakoncz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbZakoncz.AutoSize = true;
            this.lbZakoncz.Text = "Kończ aukcje przy stanie zerowym";
            // 
            // chkZakonczAukcje
            // 
            this.chkZakonczAukcje.Name = "chkZakonczAukcje";
            this.chkZakonczAukcje.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkZakonczAukcje.Size = new System.Drawing.Size(60, 24);
            // 
            // lbPobierzNieprzypisane
            // 
            this.lbPobierzNieprzypisane.Name = "lbPobierzNieprzypisane";
            this.lbPobierzNieprzypisane.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPobierzNieprzypisane.AutoSize = true;
            this.lbPobierzNieprzypisane.Text = "Pobierz nieprzypisane aukcje do produktów";
            // 
            // chkAukcjeBezMapy
            // 
            this.chkAukcjeBezMapy.Name = "chkAukcjeBezMapy";
            this.chkAukcjeBezMapy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAukcjeBezMapy.Size = new System.Drawing.Size(60, 24);
            this.chkAukcjeBezMapy.CheckedChanged += new System.EventHandler(this.chkAukcjeBezMapy_CheckedChanged);
            // 
            // lbUslugiJednorazowe
            // 
            this.lbUslugiJednorazowe.Name = "lbUslugiJednorazowe";
            this.lbUslugiJednorazowe.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbUslugiJednorazowe.AutoSize = true;
            this.lbUslugiJednorazowe.Text = "Nieprzypisane aukcje jako usługi jednorazowe";
            // 
            // chkUslugaJednorazowaJezeliNieMa
            // 
            this.chkUslugaJednorazowaJezeliNieMa.Name = "chkUslugaJednorazowaJezeliNieMa";
            this.chkUslugaJednorazowaJezeliNieMa.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkUslugaJednorazowaJezeliNieMa.Size = new System.Drawing.Size(60, 24);
            this.chkUslugaJednorazowaJezeliNieMa.CheckedChanged += new System.EventHandler(this.chkUslugaJednorazowa_CheckedChanged);
            // 
            // lbWybraneZdjecia
            // 
            this.lbWybraneZdjecia.Name = "lbWybraneZdjecia";
            this.lbWybraneZdjecia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbWybraneZdjecia.AutoSize = true;
            this.lbWybraneZdjecia.Text = "Tylko wybrane zdjęcia";
            // 
            // chkWybraneZdjecia
            // 
            this.chkWybraneZdjecia.Name = "chkWybraneZdjecia";
            this.chkWybraneZdjecia.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkWybraneZdjecia.Size = new System.Drawing.Size(60, 24);
            // 
            // lbPNSymbol
            // 
            this.lbPNSymbol.Name = "lbPNSymbol";
            this.lbPNSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPNSymbol.AutoSize = true;
            this.lbPNSymbol.Text = "Zamień PN na symbol";
            // 
            // chkReplacePN
            // 
            this.chkReplacePN.Name = "chkReplacePN";
            this.chkReplacePN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkReplacePN.Size = new System.Drawing.Size(60, 24);
            // 
            // lbSzkic
            // 
            this.lbSzkic.Name = "lbSzkic";
            this.lbSzkic.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSzkic.AutoSize = true;
            this.lbSzkic.Text = "Zawsze używaj szablonu";
            // 
            // chkAlwaysTemplate
            // 
            this.chkAlwaysTemplate.Name = "chkAlwaysTemplate";
            this.chkAlwaysTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAlwaysTemplate.Size = new System.Drawing.Size(60, 24);
            // 
            // lbProduktyzacja
            // 
            this.lbProduktyzacja.Name = "lbProduktyzacja";
            this.lbProduktyzacja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbProduktyzacja.AutoSize = true;
            this.lbProduktyzacja.Text = "Łącz z produktami Allegro";
            // 
            // chkOnConnecting
            // 
            this.chkOnConnecting.Name = "chkOnConnecting";
            this.chkOnConnecting.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkOnConnecting.Size = new System.Drawing.Size(60, 24);
            this.chkOnConnecting.CheckedChanged += new System.EventHandler(this.chkOnConnecting_CheckedChanged);
            // 
            // radLabel6
            // 
            this.radLabel6.Name = "radLabel6";
            this.radLabel6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel6.AutoSize = true;
            this.radLabel6.Text = "Pobieraj opis";
            // 
            // chkDownlowadDescription
            // 
            this.chkDownlowadDescription.Name = "chkDownlowadDescription";
            this.chkDownlowadDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkDownlowadDescription.Size = new System.Drawing.Size(60, 24);
            // 
            // radLabel1
            // 
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel1.AutoSize = true;
            this.radLabel1.Text = "Pobieraj zdjęcia";
            // 
            // chkDownloadImages
            // 
            this.chkDownloadImages.Name = "chkDownloadImages";
            this.chkDownloadImages.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkDownloadImages.Size = new System.Drawing.Size(60, 24);
            // 
            // lbImagesOnlyDescription
            // 
            this.lbImagesOnlyDescription.Name = "lbImagesOnlyDescription";
            this.lbImagesOnlyDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbImagesOnlyDescription.AutoSize = true;
            this.lbImagesOnlyDescription.Text = "Zdjęcia Allegro tylko w opisie";
            // 
            // chkImagesAllegroOnlyDescription
            // 
            this.chkImagesAllegroOnlyDescription.Name = "chkImagesAllegroOnlyDescription";
            this.chkImagesAllegroOnlyDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkImagesAllegroOnlyDescription.Size = new System.Drawing.Size(60, 24);
            // 
            // lbCalvatoLokalizacja
            // 
            this.lbCalvatoLokalizacja.Name = "lbCalvatoLokalizacja";
            this.lbCalvatoLokalizacja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCalvatoLokalizacja.AutoSize = true;
            this.lbCalvatoLokalizacja.Text = "Wysyłka w ciągu z lokalizacji";
            // 
            // chkCalvatoLokalizacja
            // 
            this.chkCalvatoLokalizacja.Name = "chkCalvatoLokalizacja";
            this.chkCalvatoLokalizacja.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkCalvatoLokalizacja.Size = new System.Drawing.Size(60, 24);
            // 
            // lbIsSets
            // 
            this.lbIsSets.Name = "lbIsSets";
            this.lbIsSets.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbIsSets.AutoSize = true;
            this.lbIsSets.Text = "Zestawy";
            // 
            // chkIsSets
            // 
            this.chkIsSets.Name = "chkIsSets";
            this.chkIsSets.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkIsSets.Size = new System.Drawing.Size(60, 24);
            // 
            // lbPermissionForCategory
            // 
            this.lbPermissionForCategory.Name = "lbPermissionForCategory";
            this.lbPermissionForCategory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPermissionForCategory.AutoSize = true;
            this.lbPermissionForCategory.Text = "Zgoda na zmianę kategorii";
            // 
            // chkPermissionForCategory
            // 
            this.chkPermissionForCategory.Name = "chkPermissionForCategory";
            this.chkPermissionForCategory.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPermissionForCategory.Size = new System.Drawing.Size(60, 24);
            // 
            // lbPermissionForMPNSearch
            // 
            this.lbPermissionForMPNSearch.Name = "lbPermissionForMPNSearch";
            this.lbPermissionForMPNSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPermissionForMPNSearch.AutoSize = true;
            this.lbPermissionForMPNSearch.Text = "Zgoda na wyszukiwanie po MPN";
            // 
            // chkPermissionForMPNSearch
            // 
            this.chkPermissionForMPNSearch.Name = "chkPermissionForMPNSearch";
            this.chkPermissionForMPNSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPermissionForMPNSearch.Size = new System.Drawing.Size(60, 24);
            // 
            // lbAddNewProduct
            // 
            this.lbAddNewProduct.Name = "lbAddNewProduct";
            this.lbAddNewProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAddNewProduct.AutoSize = true;
            this.lbAddNewProduct.Text = "Dodawaj nowe produkty";
            // 
            // chkAddNewProduct
            // 
            this.chkAddNewProduct.Name = "chkAddNewProduct";
            this.chkAddNewProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAddNewProduct.Size = new System.Drawing.Size(60, 24);
            this.chkAddNewProduct.ValueChanging += new Telerik.WinControls.UI.ValueChangingEventHandler(this.chkAddNewProduct_ValueChanging);
            // 
            // lbDefaultStan
            // 
            this.lbDefaultStan.Name = "lbDefaultStan";
            this.lbDefaultStan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultStan.AutoSize = true;
            this.lbDefaultStan.Text = "Domyślny stan";
            // 
            // cbDefaultStan
            // 
            this.cbDefaultStan.Name = "cbDefaultStan";
            this.cbDefaultStan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultStan.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultStan.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultStan.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultKupTeraz
            // 
            this.lbDefaultKupTeraz.Name = "lbDefaultKupTeraz";
            this.lbDefaultKupTeraz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultKupTeraz.AutoSize = true;
            this.lbDefaultKupTeraz.Text = "Domyślna cena kup teraz";
            // 
            // cbDefaultKupTeraz
            // 
            this.cbDefaultKupTeraz.Name = "cbDefaultKupTeraz";
            this.cbDefaultKupTeraz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultKupTeraz.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultKupTeraz.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultKupTeraz.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultPoziomCenowy
            // 
            this.lbDefaultPoziomCenowy.Name = "lbDefaultPoziomCenowy";
            this.lbDefaultPoziomCenowy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultPoziomCenowy.AutoSize = true;
            this.lbDefaultPoziomCenowy.Text = "Domyślny poziom cenowy";
            // 
            // cbDefaultPoziomCenowy
            // 
            this.cbDefaultPoziomCenowy.Name = "cbDefaultPoziomCenowy";
            this.cbDefaultPoziomCenowy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultPoziomCenowy.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultPoziomCenowy.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultPoziomCenowy.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultDeliveryPrice
            // 
            this.lbDefaultDeliveryPrice.Name = "lbDefaultDeliveryPrice";
            this.lbDefaultDeliveryPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultDeliveryPrice.AutoSize = true;
            this.lbDefaultDeliveryPrice.Text = "Domyślny cennik dostawy";
            // 
            // cbDefaultDeliveryPrice
            // 
            this.cbDefaultDeliveryPrice.Name = "cbDefaultDeliveryPrice";
            this.cbDefaultDeliveryPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultDeliveryPrice.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultDeliveryPrice.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultDeliveryPrice.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultTemplate
            // 
            this.lbDefaultTemplate.Name = "lbDefaultTemplate";
            this.lbDefaultTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultTemplate.AutoSize = true;
            this.lbDefaultTemplate.Text = "Domyślny szablon";
            // 
            // cbDefaultTemplate
            // 
            this.cbDefaultTemplate.Name = "cbDefaultTemplate";
            this.cbDefaultTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultTemplate.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultTemplate.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultTemplate.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultCzasTrwania
            // 
            this.lbDefaultCzasTrwania.Name = "lbDefaultCzasTrwania";
            this.lbDefaultCzasTrwania.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultCzasTrwania.AutoSize = true;
            this.lbDefaultCzasTrwania.Text = "Domyślny czas trwania";
            // 
            // cbDefaultCzasTrwania
            // 
            this.cbDefaultCzasTrwania.Name = "cbDefaultCzasTrwania";
            this.cbDefaultCzasTrwania.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultCzasTrwania.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultCzasTrwania.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultCzasTrwania.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultWysylkaWCiagu
            // 
            this.lbDefaultWysylkaWCiagu.Name = "lbDefaultWysylkaWCiagu";
            this.lbDefaultWysylkaWCiagu.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultWysylkaWCiagu.AutoSize = true;
            this.lbDefaultWysylkaWCiagu.Text = "Domyślna wysyłka w ciągu";
            // 
            // cbDefaultWysylkaWCiagu
            // 
            this.cbDefaultWysylkaWCiagu.Name = "cbDefaultWysylkaWCiagu";
            this.cbDefaultWysylkaWCiagu.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultWysylkaWCiagu.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultWysylkaWCiagu.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultWysylkaWCiagu.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultWarranty
            // 
            this.lbDefaultWarranty.Name = "lbDefaultWarranty";
            this.lbDefaultWarranty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultWarranty.AutoSize = true;
            this.lbDefaultWarranty.Text = "Domyślna gwarancja";
            // 
            // cbDefaultWarranty
            // 
            this.cbDefaultWarranty.Name = "cbDefaultWarranty";
            this.cbDefaultWarranty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultWarranty.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultWarranty.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultWarranty.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultReturn
            // 
            this.lbDefaultReturn.Name = "lbDefaultReturn";
            this.lbDefaultReturn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultReturn.AutoSize = true;
            this.lbDefaultReturn.Text = "Domyślne warunki zwrotów";
            // 
            // cbDefaultReturn
            // 
            this.cbDefaultReturn.Name = "cbDefaultReturn";
            this.cbDefaultReturn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultReturn.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultReturn.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultReturn.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultReclamation
            // 
            this.lbDefaultReclamation.Name = "lbDefaultReclamation";
            this.lbDefaultReclamation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultReclamation.AutoSize = true;
            this.lbDefaultReclamation.Text = "Domyślne warunki reklamacji";
            // 
            // cbDefaultReclamation
            // 
            this.cbDefaultReclamation.Name = "cbDefaultReclamation";
            this.cbDefaultReclamation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultReclamation.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultReclamation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultReclamation.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // tabPaczka
            // 
            this.tabPaczka.Controls.Add(this.tableLayoutPanel1);
            this.tabPaczka.Name = "tabPaczka";
            this.tabPaczka.Padding = new System.Windows.Forms.Padding(3);
            this.tabPaczka.Text = "Paczki";
            this.tabPaczka.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lbOnlyERPOrders, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkOnlyERPOrders, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbDefaultPrinter, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbDefaultPrinter, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbDefaultPrintFormat, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbDefaultPrintFormat, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbDefaultSize, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbDefaultPrintSize, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbFlagParcel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbFlagParcel, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbPathToLabels, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtPathToLabels, 1, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lbOnlyERPOrders
            // 
            this.lbOnlyERPOrders.Name = "lbOnlyERPOrders";
            this.lbOnlyERPOrders.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOnlyERPOrders.AutoSize = true;
            this.lbOnlyERPOrders.Text = "Tylko zamówienia z programu";
            // 
            // chkOnlyERPOrders
            // 
            this.chkOnlyERPOrders.Name = "chkOnlyERPOrders";
            this.chkOnlyERPOrders.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkOnlyERPOrders.Size = new System.Drawing.Size(60, 24);
            // 
            // lbDefaultPrinter
            // 
            this.lbDefaultPrinter.Name = "lbDefaultPrinter";
            this.lbDefaultPrinter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultPrinter.AutoSize = true;
            this.lbDefaultPrinter.Text = "Domyślna drukarka";
            // 
            // cbDefaultPrinter
            // 
            this.cbDefaultPrinter.Name = "cbDefaultPrinter";
            this.cbDefaultPrinter.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultPrinter.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultPrinter.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultPrinter.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultPrintFormat
            // 
            this.lbDefaultPrintFormat.Name = "lbDefaultPrintFormat";
            this.lbDefaultPrintFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultPrintFormat.AutoSize = true;
            this.lbDefaultPrintFormat.Text = "Format etykiety";
            // 
            // cbDefaultPrintFormat
            // 
            this.cbDefaultPrintFormat.Name = "cbDefaultPrintFormat";
            this.cbDefaultPrintFormat.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultPrintFormat.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultPrintFormat.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultPrintFormat.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbDefaultSize
            // 
            this.lbDefaultSize.Name = "lbDefaultSize";
            this.lbDefaultSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbDefaultSize.AutoSize = true;
            this.lbDefaultSize.Text = "Rozmiar etykiety";
            // 
            // cbDefaultPrintSize
            // 
            this.cbDefaultPrintSize.Name = "cbDefaultPrintSize";
            this.cbDefaultPrintSize.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbDefaultPrintSize.Size = new System.Drawing.Size(300, 24);
            this.cbDefaultPrintSize.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbDefaultPrintSize.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbFlagParcel
            // 
            this.lbFlagParcel.Name = "lbFlagParcel";
            this.lbFlagParcel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbFlagParcel.AutoSize = true;
            this.lbFlagParcel.Text = "Po nadaniu przesyłki ustaw flagę";
            // 
            // cbFlagParcel
            // 
            this.cbFlagParcel.Name = "cbFlagParcel";
            this.cbFlagParcel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbFlagParcel.Size = new System.Drawing.Size(300, 24);
            this.cbFlagParcel.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbFlagParcel.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbPathToLabels
            // 
            this.lbPathToLabels.Name = "lbPathToLabels";
            this.lbPathToLabels.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPathToLabels.AutoSize = true;
            this.lbPathToLabels.Text = "Katalog etykiet";
            // 
            // txtPathToLabels
            // 
            this.txtPathToLabels.Name = "txtPathToLabels";
            this.txtPathToLabels.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPathToLabels.Size = new System.Drawing.Size(300, 24);
            this.txtPathToLabels.ReadOnly = true;
            this.txtPathToLabels.Click += new System.EventHandler(this.txtPathToLabels_Click);
            // 
            // tabShippingWithin
            // 
            this.tabShippingWithin.Controls.Add(this.dGShippingWithtIn);
            this.tabShippingWithin.Name = "tabShippingWithin";
            this.tabShippingWithin.Padding = new System.Windows.Forms.Padding(3);
            this.tabShippingWithin.Text = "Wysyłka w ciągu";
            this.tabShippingWithin.UseVisualStyleBackColor = true;
            // 
            // dGShippingWithtIn
            // 
            dGShippingWithtIn_sup_ShippingWithin.FieldName = "sup_ShippingWithin";
            dGShippingWithtIn_sup_ShippingWithin.HeaderText = "Wysyłka w ciągu";
            dGShippingWithtIn_sup_ShippingWithin.Name = "sup_ShippingWithin";
            dGShippingWithtIn_sup_ShippingWithin2.FieldName = "sup_ShippingWithin2";
            dGShippingWithtIn_sup_ShippingWithin2.HeaderText = "Wysyłka w ciągu 2";
            dGShippingWithtIn_sup_ShippingWithin2.Name = "sup_ShippingWithin2";
            this.dGShippingWithtIn.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            dGShippingWithtIn_sup_ShippingWithin,
            dGShippingWithtIn_sup_ShippingWithin2});
            this.dGShippingWithtIn.MasterTemplate.AllowAddNewRow = true;
            this.dGShippingWithtIn.MasterTemplate.AllowDeleteRow = true;
            this.dGShippingWithtIn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGShippingWithtIn.Name = "dGShippingWithtIn";
            this.dGShippingWithtIn.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGShippingWithtIn_RowsChanged);
            // 
            // tabInvoice
            // 
            this.tabInvoice.Controls.Add(this.tlpInvoice);
            this.tabInvoice.Name = "tabInvoice";
            this.tabInvoice.Padding = new System.Windows.Forms.Padding(3);
            this.tabInvoice.Text = "Faktury";
            this.tabInvoice.UseVisualStyleBackColor = true;
            // 
            // tlpInvoice
            // 
            this.tlpInvoice.AutoScroll = true;
            this.tlpInvoice.ColumnCount = 2;
            this.tlpInvoice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tlpInvoice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpInvoice.Controls.Add(this.lbInvoiceDays, 0, 0);
            this.tlpInvoice.Controls.Add(this.spinInvoiceDays, 1, 0);
            this.tlpInvoice.Controls.Add(this.lbOnlyInvoice, 0, 1);
            this.tlpInvoice.Controls.Add(this.chkOnlyInvoice, 1, 1);
            this.tlpInvoice.Controls.Add(this.lbSendDocument, 0, 2);
            this.tlpInvoice.Controls.Add(this.cbFlagSentDocument, 1, 2);
            this.tlpInvoice.Controls.Add(this.lbSendReceipt, 0, 3);
            this.tlpInvoice.Controls.Add(this.cbFlagSentReceipt, 1, 3);
            this.tlpInvoice.Controls.Add(this.lbChangeStatusAfterDocumentSent, 0, 4);
            this.tlpInvoice.Controls.Add(this.cbChangeStatusAfterDocumentSent, 1, 4);
            this.tlpInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpInvoice.Name = "tlpInvoice";
            this.tlpInvoice.RowCount = 6;
            this.tlpInvoice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpInvoice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpInvoice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpInvoice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpInvoice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpInvoice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lbInvoiceDays
            // 
            this.lbInvoiceDays.Name = "lbInvoiceDays";
            this.lbInvoiceDays.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbInvoiceDays.AutoSize = true;
            this.lbInvoiceDays.Text = "Dokumenty z ostatnich dni";
            // 
            // spinInvoiceDays
            // 
            this.spinInvoiceDays.Name = "spinInvoiceDays";
            this.spinInvoiceDays.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.spinInvoiceDays.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.spinInvoiceDays.Size = new System.Drawing.Size(120, 24);
            // 
            // lbOnlyInvoice
            // 
            this.lbOnlyInvoice.Name = "lbOnlyInvoice";
            this.lbOnlyInvoice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbOnlyInvoice.AutoSize = true;
            this.lbOnlyInvoice.Text = "Tylko faktury";
            // 
            // chkOnlyInvoice
            // 
            this.chkOnlyInvoice.Name = "chkOnlyInvoice";
            this.chkOnlyInvoice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkOnlyInvoice.Size = new System.Drawing.Size(60, 24);
            // 
            // lbSendDocument
            // 
            this.lbSendDocument.Name = "lbSendDocument";
            this.lbSendDocument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSendDocument.AutoSize = true;
            this.lbSendDocument.Text = "Po wysłaniu faktury ustaw flagę";
            // 
            // cbFlagSentDocument
            // 
            this.cbFlagSentDocument.Name = "cbFlagSentDocument";
            this.cbFlagSentDocument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbFlagSentDocument.Size = new System.Drawing.Size(300, 24);
            this.cbFlagSentDocument.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbFlagSentDocument.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbSendReceipt
            // 
            this.lbSendReceipt.Name = "lbSendReceipt";
            this.lbSendReceipt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSendReceipt.AutoSize = true;
            this.lbSendReceipt.Text = "Po wysłaniu paragonu ustaw flagę";
            // 
            // cbFlagSentReceipt
            // 
            this.cbFlagSentReceipt.Name = "cbFlagSentReceipt";
            this.cbFlagSentReceipt.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbFlagSentReceipt.Size = new System.Drawing.Size(300, 24);
            this.cbFlagSentReceipt.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbFlagSentReceipt.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbChangeStatusAfterDocumentSent
            // 
            this.lbChangeStatusAfterDocumentSent.Name = "lbChangeStatusAfterDocumentSent";
            this.lbChangeStatusAfterDocumentSent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbChangeStatusAfterDocumentSent.AutoSize = true;
            this.lbChangeStatusAfterDocumentSent.Text = "Po wysłaniu dokumentu zmień status na";
            // 
            // cbChangeStatusAfterDocumentSent
            // 
            this.cbChangeStatusAfterDocumentSent.Name = "cbChangeStatusAfterDocumentSent";
            this.cbChangeStatusAfterDocumentSent.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbChangeStatusAfterDocumentSent.Size = new System.Drawing.Size(300, 24);
            this.cbChangeStatusAfterDocumentSent.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbChangeStatusAfterDocumentSent.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // tabPrinters
            // 
            this.tabPrinters.Controls.Add(this.dGVPrinters);
            this.tabPrinters.Name = "tabPrinters";
            this.tabPrinters.Padding = new System.Windows.Forms.Padding(3);
            this.tabPrinters.Text = "Drukarki";
            this.tabPrinters.UseVisualStyleBackColor = true;
            // 
            // dGVPrinters
            // 
            dGVPrinters_PrintId.FieldName = "PrintId";
            dGVPrinters_PrintId.HeaderText = "Drukarka";
            dGVPrinters_PrintId.Name = "PrintId";
            dGVPrinters_TypePrint.FieldName = "TypePrint";
            dGVPrinters_TypePrint.HeaderText = "Typ wydruku";
            dGVPrinters_TypePrint.Name = "TypePrint";
            dGVPrinters_SizePrint.FieldName = "SizePrint";
            dGVPrinters_SizePrint.HeaderText = "Rozmiar";
            dGVPrinters_SizePrint.Name = "SizePrint";
            this.dGVPrinters.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            dGVPrinters_PrintId,
            dGVPrinters_TypePrint,
            dGVPrinters_SizePrint});
            this.dGVPrinters.MasterTemplate.AllowAddNewRow = true;
            this.dGVPrinters.MasterTemplate.AllowDeleteRow = true;
            this.dGVPrinters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVPrinters.Name = "dGVPrinters";
            this.dGVPrinters.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVPrinters_RowsChanged);
            // 
            // tabUserPrinter
            // 
            this.tabUserPrinter.Controls.Add(this.dGVUsers);
            this.tabUserPrinter.Name = "tabUserPrinter";
            this.tabUserPrinter.Padding = new System.Windows.Forms.Padding(3);
            this.tabUserPrinter.Text = "Drukarki użytkowników";
            this.tabUserPrinter.UseVisualStyleBackColor = true;
            // 
            // dGVUsers
            // 
            dGVUsers_UserId.FieldName = "UserId";
            dGVUsers_UserId.HeaderText = "Użytkownik";
            dGVUsers_UserId.Name = "UserId";
            dGVUsers_PrintId.FieldName = "PrintId";
            dGVUsers_PrintId.HeaderText = "Drukarka";
            dGVUsers_PrintId.Name = "PrintId";
            this.dGVUsers.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            dGVUsers_UserId,
            dGVUsers_PrintId});
            this.dGVUsers.MasterTemplate.AllowAddNewRow = true;
            this.dGVUsers.MasterTemplate.AllowDeleteRow = true;
            this.dGVUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVUsers.Name = "dGVUsers";
            this.dGVUsers.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVUsers_RowsChanged);
            // 
            // tabDeliveryMaps
            // 
            this.tabDeliveryMaps.Controls.Add(this.rgvDeliveryMaps);
            this.tabDeliveryMaps.Name = "tabDeliveryMaps";
            this.tabDeliveryMaps.Padding = new System.Windows.Forms.Padding(3);
            this.tabDeliveryMaps.Text = "Mapowanie dostaw";
            this.tabDeliveryMaps.UseVisualStyleBackColor = true;
            // 
            // rgvDeliveryMaps
            // 
            rgvDeliveryMaps_DeliveryId.FieldName = "DeliveryId";
            rgvDeliveryMaps_DeliveryId.HeaderText = "Dostawa Allegro";
            rgvDeliveryMaps_DeliveryId.Name = "DeliveryId";
            this.rgvDeliveryMaps.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            rgvDeliveryMaps_DeliveryId});
            this.rgvDeliveryMaps.MasterTemplate.AllowAddNewRow = true;
            this.rgvDeliveryMaps.MasterTemplate.AllowDeleteRow = true;
            this.rgvDeliveryMaps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rgvDeliveryMaps.Name = "rgvDeliveryMaps";
            this.rgvDeliveryMaps.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.rgvDeliveryMaps_RowsChanged);
            // 
            // tabCompare
            // 
            this.tabCompare.Controls.Add(this.tabConCompare);
            this.tabCompare.Name = "tabCompare";
            this.tabCompare.Padding = new System.Windows.Forms.Padding(3);
            this.tabCompare.Text = "Porównywanie";
            this.tabCompare.UseVisualStyleBackColor = true;
            // 
            // tabConCompare
            // 
            this.tabConCompare.Controls.Add(this.tabDeliveryCost);
            this.tabConCompare.Controls.Add(this.tabCompareERP);
            this.tabConCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConCompare.Name = "tabConCompare";
            this.tabConCompare.SelectedIndex = 0;
            // 
            // tabDeliveryCost
            // 
            this.tabDeliveryCost.Controls.Add(this.rGVDeliveryCompare);
            this.tabDeliveryCost.Name = "tabDeliveryCost";
            this.tabDeliveryCost.Padding = new System.Windows.Forms.Padding(3);
            this.tabDeliveryCost.Text = "Koszty dostawy";
            this.tabDeliveryCost.UseVisualStyleBackColor = true;
            // 
            // rGVDeliveryCompare
            // 
            this.rGVDeliveryCompare.MasterTemplate.AllowAddNewRow = true;
            this.rGVDeliveryCompare.MasterTemplate.AllowDeleteRow = true;
            this.rGVDeliveryCompare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rGVDeliveryCompare.Name = "rGVDeliveryCompare";
            this.rGVDeliveryCompare.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.rGVDeliveryCompare_RowsChanged);
            // 
            // tabCompareERP
            // 
            this.tabCompareERP.Controls.Add(this.tLPCompareERP);
            this.tabCompareERP.Name = "tabCompareERP";
            this.tabCompareERP.Padding = new System.Windows.Forms.Padding(3);
            this.tabCompareERP.Text = "Ceny z programu";
            this.tabCompareERP.UseVisualStyleBackColor = true;
            // 
            // tLPCompareERP
            // 
            this.tLPCompareERP.AutoScroll = true;
            this.tLPCompareERP.ColumnCount = 2;
            this.tLPCompareERP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tLPCompareERP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tLPCompareERP.Controls.Add(this.lbCompareMinMargin, 0, 0);
            this.tLPCompareERP.Controls.Add(this.nUDCompareMinMargin, 1, 0);
            this.tLPCompareERP.Controls.Add(this.lbCompareMaxMargin, 0, 1);
            this.tLPCompareERP.Controls.Add(this.nUDCompareMaxMargin, 1, 1);
            this.tLPCompareERP.Controls.Add(this.lbCompareMinPrice, 0, 2);
            this.tLPCompareERP.Controls.Add(this.nUDCompareMinPrice, 1, 2);
            this.tLPCompareERP.Controls.Add(this.lbMarginWithERP, 0, 3);
            this.tLPCompareERP.Controls.Add(this.chkMarginWithERP, 1, 3);
            this.tLPCompareERP.Controls.Add(this.lbChangePriceWithERP, 0, 4);
            this.tLPCompareERP.Controls.Add(this.chkChangePriceWithERP, 1, 4);
            this.tLPCompareERP.Controls.Add(this.lbAllowPriceIncrease, 0, 5);
            this.tLPCompareERP.Controls.Add(this.chkAllowPriceIncrease, 1, 5);
            this.tLPCompareERP.Controls.Add(this.lbPriceWithProduct, 0, 6);
            this.tLPCompareERP.Controls.Add(this.chkPriceWithProduct, 1, 6);
            this.tLPCompareERP.Controls.Add(this.lbMarginFromField, 0, 7);
            this.tLPCompareERP.Controls.Add(this.cbMarginMinFromField, 1, 7);
            this.tLPCompareERP.Controls.Add(this.lbMarginMaxFromField, 0, 8);
            this.tLPCompareERP.Controls.Add(this.cbMarginMaxFromField, 1, 8);
            this.tLPCompareERP.Controls.Add(this.radLabel2, 0, 9);
            this.tLPCompareERP.Controls.Add(this.cbFieldEqualPrice, 1, 9);
            this.tLPCompareERP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPCompareERP.Name = "tLPCompareERP";
            this.tLPCompareERP.RowCount = 11;
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tLPCompareERP.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lbCompareMinMargin
            // 
            this.lbCompareMinMargin.Name = "lbCompareMinMargin";
            this.lbCompareMinMargin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCompareMinMargin.AutoSize = true;
            this.lbCompareMinMargin.Text = "Minimalna marża";
            // 
            // nUDCompareMinMargin
            // 
            this.nUDCompareMinMargin.Name = "nUDCompareMinMargin";
            this.nUDCompareMinMargin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nUDCompareMinMargin.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nUDCompareMinMargin.DecimalPlaces = 2;
            this.nUDCompareMinMargin.Size = new System.Drawing.Size(120, 24);
            // 
            // lbCompareMaxMargin
            // 
            this.lbCompareMaxMargin.Name = "lbCompareMaxMargin";
            this.lbCompareMaxMargin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCompareMaxMargin.AutoSize = true;
            this.lbCompareMaxMargin.Text = "Maksymalna marża";
            // 
            // nUDCompareMaxMargin
            // 
            this.nUDCompareMaxMargin.Name = "nUDCompareMaxMargin";
            this.nUDCompareMaxMargin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nUDCompareMaxMargin.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nUDCompareMaxMargin.DecimalPlaces = 2;
            this.nUDCompareMaxMargin.Size = new System.Drawing.Size(120, 24);
            // 
            // lbCompareMinPrice
            // 
            this.lbCompareMinPrice.Name = "lbCompareMinPrice";
            this.lbCompareMinPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbCompareMinPrice.AutoSize = true;
            this.lbCompareMinPrice.Text = "Minimalna cena";
            // 
            // nUDCompareMinPrice
            // 
            this.nUDCompareMinPrice.Name = "nUDCompareMinPrice";
            this.nUDCompareMinPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nUDCompareMinPrice.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nUDCompareMinPrice.DecimalPlaces = 2;
            this.nUDCompareMinPrice.Size = new System.Drawing.Size(120, 24);
            // 
            // lbMarginWithERP
            // 
            this.lbMarginWithERP.Name = "lbMarginWithERP";
            this.lbMarginWithERP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMarginWithERP.AutoSize = true;
            this.lbMarginWithERP.Text = "Marża względem programu";
            // 
            // chkMarginWithERP
            // 
            this.chkMarginWithERP.Name = "chkMarginWithERP";
            this.chkMarginWithERP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkMarginWithERP.Size = new System.Drawing.Size(60, 24);
            // 
            // lbChangePriceWithERP
            // 
            this.lbChangePriceWithERP.Name = "lbChangePriceWithERP";
            this.lbChangePriceWithERP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbChangePriceWithERP.AutoSize = true;
            this.lbChangePriceWithERP.Text = "Zmieniaj cenę w programie";
            // 
            // chkChangePriceWithERP
            // 
            this.chkChangePriceWithERP.Name = "chkChangePriceWithERP";
            this.chkChangePriceWithERP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkChangePriceWithERP.Size = new System.Drawing.Size(60, 24);
            // 
            // lbAllowPriceIncrease
            // 
            this.lbAllowPriceIncrease.Name = "lbAllowPriceIncrease";
            this.lbAllowPriceIncrease.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAllowPriceIncrease.AutoSize = true;
            this.lbAllowPriceIncrease.Text = "Pozwól na podwyżkę ceny";
            // 
            // chkAllowPriceIncrease
            // 
            this.chkAllowPriceIncrease.Name = "chkAllowPriceIncrease";
            this.chkAllowPriceIncrease.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAllowPriceIncrease.Size = new System.Drawing.Size(60, 24);
            // 
            // lbPriceWithProduct
            // 
            this.lbPriceWithProduct.Name = "lbPriceWithProduct";
            this.lbPriceWithProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbPriceWithProduct.AutoSize = true;
            this.lbPriceWithProduct.Text = "Cena z kosztem dostawy";
            // 
            // chkPriceWithProduct
            // 
            this.chkPriceWithProduct.Name = "chkPriceWithProduct";
            this.chkPriceWithProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkPriceWithProduct.Size = new System.Drawing.Size(60, 24);
            // 
            // lbMarginFromField
            // 
            this.lbMarginFromField.Name = "lbMarginFromField";
            this.lbMarginFromField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMarginFromField.AutoSize = true;
            this.lbMarginFromField.Text = "Minimalna marża z pola";
            // 
            // cbMarginMinFromField
            // 
            this.cbMarginMinFromField.Name = "cbMarginMinFromField";
            this.cbMarginMinFromField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbMarginMinFromField.Size = new System.Drawing.Size(300, 24);
            this.cbMarginMinFromField.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbMarginMinFromField.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // lbMarginMaxFromField
            // 
            this.lbMarginMaxFromField.Name = "lbMarginMaxFromField";
            this.lbMarginMaxFromField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbMarginMaxFromField.AutoSize = true;
            this.lbMarginMaxFromField.Text = "Maksymalna marża z pola";
            // 
            // cbMarginMaxFromField
            // 
            this.cbMarginMaxFromField.Name = "cbMarginMaxFromField";
            this.cbMarginMaxFromField.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbMarginMaxFromField.Size = new System.Drawing.Size(300, 24);
            this.cbMarginMaxFromField.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbMarginMaxFromField.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // radLabel2
            // 
            this.radLabel2.Name = "radLabel2";
            this.radLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radLabel2.AutoSize = true;
            this.radLabel2.Text = "Cena równa polu";
            // 
            // cbFieldEqualPrice
            // 
            this.cbFieldEqualPrice.Name = "cbFieldEqualPrice";
            this.cbFieldEqualPrice.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cbFieldEqualPrice.Size = new System.Drawing.Size(300, 24);
            this.cbFieldEqualPrice.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cbFieldEqualPrice.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.combobox_MouseWheel);
            // 
            // tabAllegroRaport
            // 
            this.tabAllegroRaport.Controls.Add(this.tlpAllegroRaport);
            this.tabAllegroRaport.Name = "tabAllegroRaport";
            this.tabAllegroRaport.Padding = new System.Windows.Forms.Padding(3);
            this.tabAllegroRaport.Text = "Raportowanie";
            this.tabAllegroRaport.UseVisualStyleBackColor = true;
            // 
            // tlpAllegroRaport
            // 
            this.tlpAllegroRaport.AutoScroll = true;
            this.tlpAllegroRaport.ColumnCount = 2;
            this.tlpAllegroRaport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 330F));
            this.tlpAllegroRaport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpAllegroRaport.Controls.Add(this.lbAllegroRaportowanieWlacz, 0, 0);
            this.tlpAllegroRaport.Controls.Add(this.chkAllegroRaportowanieWlacz, 1, 0);
            this.tlpAllegroRaport.Controls.Add(this.lbAllegroRaportowanieProdukty, 0, 1);
            this.tlpAllegroRaport.Controls.Add(this.chkAllegroRaportowanieProdukty, 1, 1);
            this.tlpAllegroRaport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpAllegroRaport.Name = "tlpAllegroRaport";
            this.tlpAllegroRaport.RowCount = 3;
            this.tlpAllegroRaport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpAllegroRaport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tlpAllegroRaport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // lbAllegroRaportowanieWlacz
            // 
            this.lbAllegroRaportowanieWlacz.Name = "lbAllegroRaportowanieWlacz";
            this.lbAllegroRaportowanieWlacz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAllegroRaportowanieWlacz.AutoSize = true;
            this.lbAllegroRaportowanieWlacz.Text = "Wysyłaj raport e-mail";
            // 
            // chkAllegroRaportowanieWlacz
            // 
            this.chkAllegroRaportowanieWlacz.Name = "chkAllegroRaportowanieWlacz";
            this.chkAllegroRaportowanieWlacz.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAllegroRaportowanieWlacz.Size = new System.Drawing.Size(60, 24);
            this.chkAllegroRaportowanieWlacz.ValueChanged += new System.EventHandler(this.chkAllegroRaportowanieWlacz_ValueChanged);
            // 
            // lbAllegroRaportowanieProdukty
            // 
            this.lbAllegroRaportowanieProdukty.Name = "lbAllegroRaportowanieProdukty";
            this.lbAllegroRaportowanieProdukty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbAllegroRaportowanieProdukty.AutoSize = true;
            this.lbAllegroRaportowanieProdukty.Text = "Raport aktualizacji produktów";
            // 
            // chkAllegroRaportowanieProdukty
            // 
            this.chkAllegroRaportowanieProdukty.Name = "chkAllegroRaportowanieProdukty";
            this.chkAllegroRaportowanieProdukty.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkAllegroRaportowanieProdukty.Size = new System.Drawing.Size(60, 24);
            // 
            // a_konfiguracja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 640);
            this.Controls.Add(this.tLPMain);
            this.Name = "a_konfiguracja";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Allegro - Konfiguracja";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.a_konfiguracja_FormClosing);
            this.Load += new System.EventHandler(this.a_konfiguracja_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelBG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butZapisz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label54)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSandBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSandBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butNoweAPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCompanyName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAdres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUlica)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbNrDomu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNrDomu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label56)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMiasto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label55)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtKodPocztowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbProvidence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCountry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTelefon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMiejsce)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAMiejsceWystawienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSuffixProdukt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbImportSuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkABezPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSuffixPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSuffixPrefix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbRezerwuj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbReservationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbHandlowiec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAHandlowiec)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPlatnosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbADomyslnaPlatnosc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMagazyn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAMagazyn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPoziom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbZamPoziomCenowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbKategoria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbAKategoriaZamowienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPobierz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDoZamowieniaZPrzed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPobierzPaczka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUpDoPaczkiZPrzed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbStatusZamPobrania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cBStatusDownload)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbChangeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbStatusChange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTelefonDostawa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTelefonDostawa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbEAN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPobierzEANZamowienia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbStawka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkVATzSubiekt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbJednostka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCzyJednostkaSubiekta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUpdateOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZamUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSKU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGetSKU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbNumerAukcji)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkGUIDNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbReturnCommistion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReturnCommission)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPaczkomat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWithOutDeliveryPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDownloadLastAuction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownloadLastAuction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbNazwa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbNazwaProduktu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProduktSuffix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbKontakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKontakt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDokument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDokument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbTagRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemoveHTMLTags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbExcludeLogins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExcludeLogins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPromocje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPromo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbZakoncz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkZakonczAukcje)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPobierzNieprzypisane)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAukcjeBezMapy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbUslugiJednorazowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUslugaJednorazowaJezeliNieMa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbWybraneZdjecia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWybraneZdjecia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPNSymbol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkReplacePN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSzkic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlwaysTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbProduktyzacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnConnecting)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownlowadDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownloadImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbImagesOnlyDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkImagesAllegroOnlyDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCalvatoLokalizacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCalvatoLokalizacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbIsSets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsSets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPermissionForCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPermissionForCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPermissionForMPNSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPermissionForMPNSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAddNewProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAddNewProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultStan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultStan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultKupTeraz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultKupTeraz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultPoziomCenowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultPoziomCenowy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultDeliveryPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultDeliveryPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultCzasTrwania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultCzasTrwania)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultWysylkaWCiagu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultWysylkaWCiagu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultWarranty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultWarranty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultReclamation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultReclamation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOnlyERPOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlyERPOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultPrinter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultPrinter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultPrintFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultPrintFormat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbDefaultSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDefaultPrintSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbFlagParcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagParcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPathToLabels)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGShippingWithtIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbInvoiceDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInvoiceDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOnlyInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOnlyInvoice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSendDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagSentDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSendReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFlagSentReceipt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbChangeStatusAfterDocumentSent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbChangeStatusAfterDocumentSent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVPrinters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgvDeliveryMaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rGVDeliveryCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCompareMinMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDCompareMinMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCompareMaxMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDCompareMaxMargin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbCompareMinPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nUDCompareMinPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMarginWithERP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMarginWithERP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbChangePriceWithERP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChangePriceWithERP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAllowPriceIncrease)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowPriceIncrease)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbPriceWithProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkPriceWithProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMarginFromField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMarginMinFromField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbMarginMaxFromField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMarginMaxFromField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbFieldEqualPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAllegroRaportowanieWlacz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllegroRaportowanieWlacz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbAllegroRaportowanieProdukty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllegroRaportowanieProdukty)).EndInit();
            this.tlpAllegroRaport.ResumeLayout(false);
            this.tabAllegroRaport.ResumeLayout(false);
            this.tLPCompareERP.ResumeLayout(false);
            this.tabCompareERP.ResumeLayout(false);
            this.tabDeliveryCost.ResumeLayout(false);
            this.tabConCompare.ResumeLayout(false);
            this.tabCompare.ResumeLayout(false);
            this.tabDeliveryMaps.ResumeLayout(false);
            this.tabUserPrinter.ResumeLayout(false);
            this.tabPrinters.ResumeLayout(false);
            this.tlpInvoice.ResumeLayout(false);
            this.tabInvoice.ResumeLayout(false);
            this.tabShippingWithin.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabPaczka.ResumeLayout(false);
            this.tLPProdukty.ResumeLayout(false);
            this.tabAllegroProdukty.ResumeLayout(false);
            this.tLPZamowienia.ResumeLayout(false);
            this.tabAllegroZamowienia.ResumeLayout(false);
            this.tLPLokalizacja.ResumeLayout(false);
            this.tabAllegroLokalizacja.ResumeLayout(false);
            this.tLPLogowanie.ResumeLayout(false);
            this.tabAllegroLogowanie.ResumeLayout(false);
            this.tabAllegroConfig.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.tLPMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
