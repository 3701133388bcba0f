/*
 * Edits one Allegro integration setting, held in uAllegro, for the program chosen by IdProgramu.
 * On Load the form hides the tabs that program does not use and starts bwOdczyt. Its DoWork runs
 * ZaladujUniwerslane, which reads both databases and the Allegro REST API into private lists, and
 * its completion handler binds those lists and the stored values to the controls. Saving runs the
 * Zapisz methods, each copying one tab back into uAllegro, and then calls uAllegro.Save. The
 * supplier, printer, user-printer, delivery-map and cost-band grids skip that path and write each
 * row change straight to the database.
 */
using allegro_api.Formatki.Allegro;
using allegro_api.Models;
using allegro_api.Models.Helpers;
using allegro_api.obiekty;
using allegro_api.obiekty.Allegro;
using AllegroDescriptionEditor;
using bralaVik.Rejestry;
using bralaVik.Helpers;
using lormeVan.Get;
using lormeVan.Get.Ustawienia;
using emoToolKit.Eksport.Shops;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using s = emoToolKit.Eksport.Shops.Definitions.AllegroREST;
using EventType = bralaVik.Helpers.New.EventType;
using ConfigurationManager = lormeVan.Get.Query.ConfigurationManager;
using Printer = allegro_api.Models.Printer;

namespace allegro_api.Formatki
{
    using Helpers = allegro_api.Models.Helpers;

    public partial class a_konfiguracja : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Created in Load. HelpProvider then opens the given topic of help.chm when F1 is pressed
        /// on the form.
        /// </summary>
        private HelpProvider helpProvider;

        /// <summary>
        /// ConnStr reaches the program's own database, used for flags, warehouses, categories,
        /// price levels, staff, payment forms and product name sources. ConnStrEmo reaches the
        /// database of the allegro_ tables, printers, app users and delivery users.
        /// </summary>
        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        /// <summary>
        /// EmoBaza is only handed on to the REST API window. AppName goes to that window and to the
        /// login test in butLogin_Click.
        /// </summary>
        private readonly string EmoBaza;
        private readonly string AppName;
        private IContainer components;
        private TableLayoutPanel tLPMain;
        /// <summary>
        /// Loading worker. Load starts it once per opening, and FormClosing refuses to close while
        /// it is busy.
        /// </summary>
        private BackgroundWorker bwOdczyt;
        private BackgroundWorker bwZapis;
        private Telerik.WinControls.UI.RadButton butZapisz;
        private Telerik.WinControls.UI.RadPanel panelBG;
        private TabControl tabAllegroConfig;
        private TabPage tabAllegroLogowanie;
        private Telerik.WinControls.UI.RadLabel label54;
        private TextBox txtUserAlle;
        private TabPage tabAllegroLokalizacja;
        private Telerik.WinControls.UI.RadLabel label55;
        private Telerik.WinControls.UI.RadLabel label56;
        private Telerik.WinControls.UI.RadTextBox txtKodPocztowy;
        private Telerik.WinControls.UI.RadTextBox txtMiasto;
        private TabPage tabAllegroZamowienia;
        private Telerik.WinControls.UI.RadDropDownList cbAKategoriaZamowienia;
        private Telerik.WinControls.UI.RadLabel lbKategoria;
        private Telerik.WinControls.UI.RadDropDownList cbZamPoziomCenowy;
        private Telerik.WinControls.UI.RadLabel lbPoziom;
        private Telerik.WinControls.UI.RadDropDownList cbAMagazyn;
        private Telerik.WinControls.UI.RadLabel lbMagazyn;
        private Telerik.WinControls.UI.RadDropDownList cbAHandlowiec;
        private Telerik.WinControls.UI.RadLabel lbPlatnosc;
        private Telerik.WinControls.UI.RadLabel lbHandlowiec;
        private Telerik.WinControls.UI.RadDropDownList cbADomyslnaPlatnosc;
        private Telerik.WinControls.UI.RadTextBox txtAMiejsceWystawienia;
        private Telerik.WinControls.UI.RadLabel lbMiejsce;
        private Telerik.WinControls.UI.RadLabel lbSuffixProdukt;
        private Telerik.WinControls.UI.RadTextBox txtAPrefix;
        private TabPage tabAllegroProdukty;
        private Telerik.WinControls.UI.RadLabel lbNazwa;
        private Telerik.WinControls.UI.RadDropDownList cbNazwaProduktu;
        private Telerik.WinControls.UI.RadButton butLogin;
        private Telerik.WinControls.UI.RadLabel lbSuffix;
        private Telerik.WinControls.UI.RadTextBox txtProduktSuffix;
        private Telerik.WinControls.UI.RadButton butNoweAPI;
        private Telerik.WinControls.UI.RadLabel lbPobierz;
        private Telerik.WinControls.UI.RadLabel lbDokument;
        private Telerik.WinControls.UI.RadDropDownList cbDokument;
        private Telerik.WinControls.UI.RadLabel lbKontakt;
        private Telerik.WinControls.UI.RadDropDownList cbKontakt;
        private Telerik.WinControls.UI.RadLabel label8;
        private Telerik.WinControls.UI.RadDropDownList cbProvidence;
        private Telerik.WinControls.UI.RadLabel label7;
        private Telerik.WinControls.UI.RadDropDownList cbCountry;
        /// <summary>
        /// Days back for orders fetched for parcels. It is loaded from and saved to PackingDays,
        /// and it sits with the order options.
        /// </summary>
        private NumericUpDown nUpDoPaczkiZPrzed;
        private Telerik.WinControls.UI.RadLabel lbPobierzPaczka;
        private ToolTip toolTip1;
        private Telerik.WinControls.UI.RadLabel lbTagRemove;
        private Telerik.WinControls.UI.RadTextBox txtRemoveHTMLTags;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private TableLayoutPanel tLPZamowienia;
        /// <summary>
        /// Checked drop-down of Allegro order statuses. Every checked item is stored by its id in
        /// StatusPobrania when the orders tab is saved.
        /// </summary>
        private Telerik.WinControls.UI.RadCheckedDropDownList cBStatusDownload;
        private Telerik.WinControls.UI.RadLabel lbStatusZamPobrania;
        private TableLayoutPanel tLPProdukty;
        private TableLayoutPanel tLPLokalizacja;
        private TableLayoutPanel tLPLogowanie;
        private Telerik.WinControls.UI.RadLabel lbPromocje;
        private Telerik.WinControls.UI.RadLabel lbSzkic;
        private Telerik.WinControls.UI.RadToggleSwitch chkAlwaysTemplate;
        private Telerik.WinControls.UI.RadLabel lbCalvatoLokalizacja;
        private Telerik.WinControls.UI.RadLabel radLabel6;
        private Telerik.WinControls.UI.RadLabel lbPNSymbol;
        private Telerik.WinControls.UI.RadLabel lbProduktyzacja;
        private Telerik.WinControls.UI.RadLabel lbWybraneZdjecia;
        private Telerik.WinControls.UI.RadLabel lbUslugiJednorazowe;
        private Telerik.WinControls.UI.RadLabel lbPobierzNieprzypisane;
        private Telerik.WinControls.UI.RadToggleSwitch chkWybraneZdjecia;
        private Telerik.WinControls.UI.RadToggleSwitch chkUslugaJednorazowaJezeliNieMa;
        private Telerik.WinControls.UI.RadToggleSwitch chkAukcjeBezMapy;
        private Telerik.WinControls.UI.RadToggleSwitch chkZakonczAukcje;
        private Telerik.WinControls.UI.RadToggleSwitch chkPromo;
        private Telerik.WinControls.UI.RadLabel lbZakoncz;
        private Telerik.WinControls.UI.RadToggleSwitch chkReplacePN;
        private Telerik.WinControls.UI.RadToggleSwitch chkOnConnecting;
        private Telerik.WinControls.UI.RadToggleSwitch chkSandBox;
        private Telerik.WinControls.UI.RadLabel lbSandBox;
        private Telerik.WinControls.UI.RadLabel lbSuffixPrefix;
        private Telerik.WinControls.UI.RadLabel lbImportSuffix;
        private Telerik.WinControls.UI.RadLabel lbRezerwuj;
        private Telerik.WinControls.UI.RadLabel lbTelefonDostawa;
        private Telerik.WinControls.UI.RadLabel lbEAN;
        private Telerik.WinControls.UI.RadLabel lbStawka;
        private Telerik.WinControls.UI.RadLabel lbJednostka;
        private Telerik.WinControls.UI.RadLabel lbUpdateOrder;
        private Telerik.WinControls.UI.RadLabel lbSKU;
        private Telerik.WinControls.UI.RadLabel lbNumerAukcji;
        private Telerik.WinControls.UI.RadToggleSwitch chkGUIDNumber;
        private Telerik.WinControls.UI.RadToggleSwitch chkGetSKU;
        private Telerik.WinControls.UI.RadToggleSwitch chkZamUpdate;
        private Telerik.WinControls.UI.RadToggleSwitch chkCzyJednostkaSubiekta;
        private Telerik.WinControls.UI.RadToggleSwitch chkVATzSubiekt;
        private Telerik.WinControls.UI.RadToggleSwitch chkPobierzEANZamowienia;
        private Telerik.WinControls.UI.RadToggleSwitch chkTelefonDostawa;
        private Telerik.WinControls.UI.RadToggleSwitch chkABezPrefix;
        private Telerik.WinControls.UI.RadToggleSwitch chkSuffixPrefix;
        private Telerik.WinControls.UI.RadToggleSwitch chkCalvatoLokalizacja;
        /// <summary>
        /// Covers panelMain while the worker loads. Load starts it and the completion handler stops
        /// it as its last step.
        /// </summary>
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.UI.RadToggleSwitch chkDownloadImages;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadLabel lbImagesOnlyDescription;
        private Telerik.WinControls.UI.RadToggleSwitch chkImagesAllegroOnlyDescription;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultKupTeraz;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultPoziomCenowy;
        private Telerik.WinControls.UI.RadLabel lbDefaultKupTeraz;
        private Telerik.WinControls.UI.RadLabel lbDefaultPoziomCenowy;
        private Telerik.WinControls.UI.RadLabel lbDefaultDeliveryPrice;
        private Telerik.WinControls.UI.RadLabel lbDefaultTemplate;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultDeliveryPrice;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultTemplate;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultCzasTrwania;
        private Telerik.WinControls.UI.RadLabel lbDefaultCzasTrwania;
        private Telerik.WinControls.UI.RadLabel lbDefaultWysylkaWCiagu;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultWysylkaWCiagu;
        private Telerik.WinControls.UI.RadToggleSwitch chkAddNewProduct;
        private Telerik.WinControls.UI.RadLabel lbAddNewProduct;
        private Telerik.WinControls.UI.RadDropDownList cbStatusChange;
        private Telerik.WinControls.UI.RadLabel lbChangeStatus;
        private Telerik.WinControls.UI.RadToggleSwitch chkReturnCommission;
        private Telerik.WinControls.UI.RadLabel lbReturnCommistion;
        private Telerik.WinControls.UI.RadToggleSwitch chkPermissionForCategory;
        private Telerik.WinControls.UI.RadToggleSwitch chkPermissionForMPNSearch;
        private Telerik.WinControls.UI.RadLabel lbPermissionForMPNSearch;
        private Telerik.WinControls.UI.RadLabel lbPermissionForCategory;
        private Telerik.WinControls.UI.RadLabel lbAdres;
        private Telerik.WinControls.UI.RadLabel lbCompanyName;
        private Telerik.WinControls.UI.RadTextBox txtCompanyName;
        private Telerik.WinControls.UI.RadTextBox txtNrDomu;
        private Telerik.WinControls.UI.RadTextBox txtUlica;
        private Telerik.WinControls.UI.RadLabel lbNrDomu;
        private Telerik.WinControls.UI.RadTextBoxControl txtTelefon;
        private Telerik.WinControls.UI.RadLabel lbTelefon;
        private Telerik.WinControls.UI.RadLabel lbEmail;
        private Telerik.WinControls.UI.RadTextBoxControl txtEmail;
        private Telerik.WinControls.UI.RadLabel lbName;
        private Telerik.WinControls.UI.RadTextBox txtName;
        private TabPage tabPaczka;
        private TableLayoutPanel tableLayoutPanel1;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultPrintFormat;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultPrinter;
        private Telerik.WinControls.UI.RadToggleSwitch chkOnlyERPOrders;
        private Telerik.WinControls.UI.RadLabel lbOnlyERPOrders;
        private Telerik.WinControls.UI.RadLabel lbDefaultPrinter;
        private Telerik.WinControls.UI.RadLabel lbDefaultPrintFormat;
        private Telerik.WinControls.UI.RadToggleSwitch chkDownlowadDescription;
        private TabPage tabShippingWithin;
        /// <summary>
        /// Supplier rows of this setting with two shipping-time columns and a time column. Edits
        /// are written straight to allegro_suppliers by dGShippingWithtIn_RowsChanged, not through
        /// the Save button.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView dGShippingWithtIn;
        private Telerik.WinControls.UI.RadLabel lbIsSets;
        private Telerik.WinControls.UI.RadToggleSwitch chkIsSets;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultStan;
        private Telerik.WinControls.UI.RadLabel lbDefaultStan;
        private Telerik.WinControls.UI.RadDropDownList cbSymbol;
        private Telerik.WinControls.UI.RadLabel lbSymbol;
        private TabPage tabInvoice;
        private TableLayoutPanel tlpInvoice;
        private Telerik.WinControls.UI.RadLabel lbInvoiceDays;
        private Telerik.WinControls.UI.RadSpinEditor spinInvoiceDays;
        private Telerik.WinControls.UI.RadLabel lbPaczkomat;
        private Telerik.WinControls.UI.RadToggleSwitch chkWithOutDeliveryPoint;
        private Telerik.WinControls.UI.RadLabel lbExcludeLogins;
        private Telerik.WinControls.UI.RadTextBox txtExcludeLogins;
        private Telerik.WinControls.UI.RadToggleSwitch chkDownloadLastAuction;
        private Telerik.WinControls.UI.RadLabel lbDownloadLastAuction;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultWarranty;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultReclamation;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultReturn;
        private Telerik.WinControls.UI.RadLabel lbDefaultReclamation;
        private Telerik.WinControls.UI.RadLabel lbDefaultWarranty;
        private Telerik.WinControls.UI.RadLabel lbDefaultReturn;
        private Telerik.WinControls.UI.RadDropDownList cbReservationType;
        private Telerik.WinControls.UI.RadLabel lbFlagParcel;
        private Telerik.WinControls.UI.RadDropDownList cbFlagParcel;
        private Telerik.WinControls.UI.RadLabel lbSendDocument;
        private Telerik.WinControls.UI.RadDropDownList cbFlagSentDocument;
        private Telerik.WinControls.UI.RadDropDownList cbFlagSentReceipt;
        private Telerik.WinControls.UI.RadLabel lbSendReceipt;
        private Panel panelMain;
        private Telerik.WinControls.UI.RadLabel lbDefaultSize;
        private Telerik.WinControls.UI.RadDropDownList cbDefaultPrintSize;
        private TabPage tabPrinters;
        /// <summary>
        /// Printers of this setting. Each added, edited or removed row is written to the Printers
        /// table at once by dGVPrinters_RowsChanged.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView dGVPrinters;
        private TabPage tabUserPrinter;
        /// <summary>
        /// Per-user printers with no delivery attached. Row changes go straight to DeliveryUsers
        /// through dGVUsers_RowsChanged.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView dGVUsers;
        private Telerik.WinControls.UI.RadLabel lbPathToLabels;
        private TextBox txtPathToLabels;
        /// <summary>
        /// Folder picker opened by clicking txtPathToLabels. Its chosen path becomes PathToLabels
        /// on save.
        /// </summary>
        private FolderBrowserDialog fBDialog;
        private TabPage tabDeliveryMaps;
        /// <summary>
        /// Maps Allegro couriers to the program's delivery names. Rows are saved immediately by
        /// rgvDeliveryMaps_RowsChanged and shared by all settings.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView rgvDeliveryMaps;
        private Telerik.WinControls.UI.RadToggleSwitch chkOnlyInvoice;
        private Telerik.WinControls.UI.RadLabel lbOnlyInvoice;
        private TabPage tabCompare;
        private TabControl tabConCompare;
        private TabPage tabDeliveryCost;
        /// <summary>
        /// Delivery cost bands used by price comparison. Rows are saved immediately by
        /// rGVDeliveryCompare_RowsChanged.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView rGVDeliveryCompare;
        private Telerik.WinControls.UI.RadLabel lbChangeStatusAfterDocumentSent;
        private Telerik.WinControls.UI.RadDropDownList cbChangeStatusAfterDocumentSent;
        private TabPage tabAllegroRaport;
        private TableLayoutPanel tlpAllegroRaport;
        private Telerik.WinControls.UI.RadLabel lbAllegroRaportowanieWlacz;
        private Telerik.WinControls.UI.RadLabel lbAllegroRaportowanieProdukty;
        private Telerik.WinControls.UI.RadToggleSwitch chkAllegroRaportowanieProdukty;
        private Telerik.WinControls.UI.RadToggleSwitch chkAllegroRaportowanieWlacz;
        private TabPage tabCompareERP;
        private TableLayoutPanel tLPCompareERP;
        private Telerik.WinControls.UI.RadToggleSwitch chkChangePriceWithERP;
        private Telerik.WinControls.UI.RadLabel lbChangePriceWithERP;
        private Telerik.WinControls.UI.RadToggleSwitch chkMarginWithERP;
        private Telerik.WinControls.UI.RadLabel lbMarginWithERP;
        private Telerik.WinControls.UI.RadLabel lbCompareMaxMargin;
        private Telerik.WinControls.UI.RadLabel lbCompareMinPrice;
        private NumericUpDown nUDCompareMaxMargin;
        private NumericUpDown nUDCompareMinPrice;
        private Telerik.WinControls.UI.RadLabel lbCompareMinMargin;
        private NumericUpDown nUDCompareMinMargin;
        private Telerik.WinControls.UI.RadDropDownList cbMarginMinFromField;
        private Telerik.WinControls.UI.RadLabel lbMarginFromField;
        private Telerik.WinControls.UI.RadToggleSwitch chkAllowPriceIncrease;
        private Telerik.WinControls.UI.RadLabel lbAllowPriceIncrease;
        /// <summary>
        /// Days back for orders. For program 4 this is the one numeric input that ZaladujWidokA2C
        /// leaves visible and enabled.
        /// </summary>
        private NumericUpDown nUpDoZamowieniaZPrzed;
        private Telerik.WinControls.UI.RadDropDownList cbMarginMaxFromField;
        private Telerik.WinControls.UI.RadLabel lbMarginMaxFromField;
        private Telerik.WinControls.UI.RadToggleSwitch chkPriceWithProduct;
        private Telerik.WinControls.UI.RadLabel lbPriceWithProduct;
        private Telerik.WinControls.UI.RadDropDownList cbFieldEqualPrice;
        private Telerik.WinControls.UI.RadLabel radLabel2;

        /// <summary>
        /// Key of the edited setting. It scopes the printer, supplier, price-list and cost-band
        /// queries, is stamped on new rows of those tables, and is passed to every REST call.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Chooses which tabs and controls are shown and which query texts ConfigurationManager
        /// returns. The code branches on 1, 2, 3, 4 and 7, and any other value takes the default
        /// branches.
        /// </summary>
        public int IdProgramu { get; set; }

        /// <summary>
        /// Formatted into the warehouse, price-level, default-price and staff queries. It must be
        /// set before the form loads.
        /// </summary>
        public string FirmaId { get; set; }

        /// <summary>
        /// Formatted into the category query for the orders tab.
        /// </summary>
        public string MagId { get; set; }

        public string Kraj { get; set; }

        /// <summary>
        /// The after-sales lists are filled by REST calls on the worker. They are bound to the
        /// reclamation, return and warranty drop-downs, with Allegro's string id as the value.
        /// </summary>
        private List<s.Warranties.Warranty> ListaGwarancji { get; set; }

        private List<s.ImpliedWarranties.ImpliedWarranty> ListaWarunkowReklamacji { get; set; }

        private List<s.ReturnPolicies.ReturnPolicy> ListaWarunkowZwrotow { get; set; }

        /// <summary>
        /// The setting record. Every Zaladuj method reads it, every Zapisz method writes it, and
        /// Save persists it. It is also handed to the REST client, the login test and the API
        /// window.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }

        /// <summary>
        /// Most error handlers write to it only after a null check. FormClosing closes it and sets
        /// it to null.
        /// </summary>
        public EventLogHelper evLog { get; set; }

        /// <summary>
        /// Only handed on to the REST API window opened by butNoweAPI_Click.
        /// </summary>
        public string HashLicencji { get; set; }
        /// <summary>
        /// Reservation choices from the settings implementation. Their Id is stored in
        /// ReservationType.
        /// </summary>
        private List<Record> lReservationType = new List<Record>();
        /// <summary>
        /// Custom fields for price comparison. It is empty until the worker replaces it, and the
        /// three comparison combos each bind it through their own BindingSource.
        /// </summary>
        private List<Record> lFieldMargin = new List<Record>();
        /// <summary>
        /// User printers without a delivery, loaded on the worker for programs other than 4 and
        /// bound to dGVUsers.
        /// </summary>
        private List<DeliveryUser> lDeliveryUsers = new List<DeliveryUser>();
        /// <summary>
        /// All app users, not limited by setting. They fill the UserId column of dGVUsers, whose
        /// values are Guids.
        /// </summary>
        private List<AppUser> lUsers = new List<AppUser>();
        private List<allegro_deliverer_map> lDeliveryMaps = new List<allegro_deliverer_map>();
        private List<allegro_compare_delivery> lCompareDeliveries = new List<allegro_compare_delivery>();
        /// <summary>
        /// Every courier in allegro_deliverers, including the ones inserted from the carriers
        /// reply. Each courier's Name is both the shown text and the stored value in the
        /// delivery-map grid.
        /// </summary>
        private List<allegro_deliverer> lDeliveryID = new List<allegro_deliverer>();
        /// <summary>
        /// Suppliers of this setting, bound to dGShippingWithtIn.
        /// </summary>
        private List<allegro_supplier> lSupplier = new List<allegro_supplier>();
        private List<Helpers.Magazyny> lMagazyny = new List<Helpers.Magazyny>();
        private List<Helpers.Kategorie> lKategorie = new List<Helpers.Kategorie>();
        /// <summary>
        /// Printers of this setting, bound to dGVPrinters. It is left empty for program 4.
        /// </summary>
        private List<Printer> lPrinters = new List<Printer>();
        /// <summary>
        /// Three status lists built from the same FlagaGroup query with different group codes. They
        /// fill the parcel, document-sent and receipt-sent combos, and each Id is stored as an int.
        /// </summary>
        private List<Helpers.State> lFlags = new List<Helpers.State>();
        private List<Helpers.State> lFlagInvoice = new List<Helpers.State>();
        private List<Helpers.State> lFlagReceipt = new List<Helpers.State>();
        /// <summary>
        /// Price levels for orders. Their wartosc is text, and for some programs it carries a
        /// "CenaNetto" prefix.
        /// </summary>
        private List<Helpers.State2> lPoziomy = new List<Helpers.State2>();
        /// <summary>
        /// Default buy-now and price-level lists come from the same query. They are kept as
        /// separate lists so the two combos keep separate selections.
        /// </summary>
        private List<Helpers.State2> lDefaultKupTeraz = new List<Helpers.State2>();
        private List<Helpers.State2> lDefaultPoziomCenowy = new List<Helpers.State2>();
        /// <summary>
        /// Product name sources. The wartosc chosen is saved as NazwaProduktu.
        /// </summary>
        private List<Helpers.State2> lNazwyProduktu = new List<Helpers.State2>();
        /// <summary>
        /// Symbol sources for products. Program 4 gets a single fixed row from a query instead.
        /// </summary>
        private List<Record> lSymbolProduktu = new List<Record>();
        /// <summary>
        /// Fixed condition choices. The text shown is also the value stored in DefaultStan.
        /// </summary>
        private List<Helpers.State2> lDefaultStan = new List<Helpers.State2>()
        {
            new Helpers.State2(){ nazwa="Brak", wartosc="Brak"},
            new Helpers.State2(){ nazwa="Nowy", wartosc="Nowy"},
            new Helpers.State2(){ nazwa="Używany", wartosc="Używany"},
        };
        /// <summary>
        /// Label formats. The Id is what DefaultPrintFormat stores, so 0 means PDF and is also the
        /// value saved when nothing is selected.
        /// </summary>
        private List<Helpers.State> lDefaultFormat = new List<Helpers.State>()
        {
            new Helpers.State() {Id =0, Name = "PDF"},
            new Helpers.State() {Id =1, Name = "ZPL"},
        };
        /// <summary>
        /// Shared by the default size combo and the SizePrint column of the printer grid. A stored
        /// size and a grid cell therefore use the same "A4" or "A6" text.
        /// </summary>
        private List<Helpers.State2> lDefaultSize = new List<Helpers.State2>
        {
            new Helpers.State2 {nazwa = "A4", wartosc = "A4"},
            new Helpers.State2 {nazwa = "A6", wartosc = "A6"}
        };
        /// <summary>
        /// Staff list for the order creator combo. The uz_Id is stored and the display text is
        /// saved beside it.
        /// </summary>
        private List<Helpers.Pracownicy> lPracownicy = new List<Helpers.Pracownicy>();
        /// <summary>
        /// Payment forms. The fp_Id is stored as DomyslnaPlatnoscZamowienia.
        /// </summary>
        private List<Helpers.FormyPlatnosci> lFormyPlatnosci = new List<Helpers.FormyPlatnosci>();
        /// <summary>
        /// Offer contacts of the seller, filled from the REST reply and shown sorted by Name.
        /// </summary>
        private List<FieldCombo> lContacts = new List<FieldCombo>();
        /// <summary>
        /// The document, country and region lists are built by hand on the worker. Their Id is the
        /// text stored in uAllegro.
        /// </summary>
        private List<FieldCombo> lDocuments = new List<FieldCombo>();
        private List<FieldCombo> lCountry = new List<FieldCombo>();
        private List<FieldCombo> lProvidence = new List<FieldCombo>();
        /// <summary>
        /// Starts with the id-0 placeholder and then holds every template in the table, not only
        /// those of this setting. Items are added, not replaced, which works because the worker
        /// runs once per form.
        /// </summary>
        private List<allegro_szablony> lTempaltes = new List<allegro_szablony>();
        /// <summary>
        /// The id-0 placeholder comes first, followed by the shipping price lists of this setting,
        /// including rates just inserted from Allegro.
        /// </summary>
        private List<allegro_cenniki> lPriceList = new List<allegro_cenniki>();


        /// <summary>
        /// Only keeps the connection data. IdProgramu, IdUstawienia, uAllegro, evLog and the
        /// company ids are not parameters, so the caller sets them after construction and before
        /// the form is shown.
        /// </summary>
        public a_konfiguracja(string connStr, string connStrEmo, string emoBaza, string appName)
        {
            this.InitializeComponent();
            // Runs with IdProgramu still 0, so neither program branch in ToolTip gives the
            // selected-images switch its text here.
            this.ToolTip();

            this.ConnStr = connStr;
            this.ConnStrEmo = connStrEmo;
            this.EmoBaza = emoBaza;
            this.AppName = appName;

            this.butNoweAPI.Visible = true;
        }

        /// <summary>
        /// Sets the hover help. The selected-images text differs between programs 3 and 1 and must
        /// be set after IdProgramu is assigned; when called from the constructor, IdProgramu is
        /// still 0.
        /// </summary>
        private void ToolTip()
        {
            // Each label and its input get the same text, so hovering over either one shows the
            // same help.
            toolTip1.SetToolTip(txtUserAlle, "Pole określa użytkownika Allegro do integracji.");
            toolTip1.SetToolTip(label54, "Pole określa użytkownika Allegro do integracji.");
            toolTip1.SetToolTip(butLogin, "Przycisk sprawdzający połączenie z Allegro.");
            toolTip1.SetToolTip(butNoweAPI, "Przycisk sprawdzający połączenie z RestAPI Allegro.");
            toolTip1.SetToolTip(label7, "Opcja służy do określenia kraju zamieszkania wystawiającego aukcje.");
            toolTip1.SetToolTip(cbCountry, "Opcja służy do określenia kraju zamieszkania wystawiającego aukcje.");
            toolTip1.SetToolTip(label8, "Opcja służy do okreśenia województwa zamieszkania wystawiającego aukcje.");
            toolTip1.SetToolTip(cbProvidence, "Opcja służy do okreśenia województwa zamieszkania wystawiającego aukcje.");
            toolTip1.SetToolTip(label56, "Opcja służy do określenia miasta zamieszkania wystawiającego aukcje.");
            toolTip1.SetToolTip(txtMiasto, "Opcja służy do określenia miasta zamieszkania wystawiającego aukcje.");
            toolTip1.SetToolTip(label55, "Opcja służy do określenia kodu pocztowego zamieszkania wystawiajacego aukcje.");
            toolTip1.SetToolTip(txtKodPocztowy, "Opcja służy do określenia kodu pocztowego zamieszkania wystawiajacego aukcje.");
            toolTip1.SetToolTip(lbNazwa, "Pozwala na wybranie z jakiego pola program ma pobierać nazwę prouktu aukcji.");
            toolTip1.SetToolTip(cbNazwaProduktu, "Pozwala na wybranie z jakiego pola program ma pobierać nazwę prouktu aukcji.");
            toolTip1.SetToolTip(lbSuffix, "Pozwala na wyróżnienie produktów poprzez dodanie przyrostka do jego nazwy.");
            toolTip1.SetToolTip(txtProduktSuffix, "Pozwala na wyróżnienie produktów poprzez dodanie przyrostka do jego nazwy.");
            toolTip1.SetToolTip(lbKontakt, "Pozwala ustawiać jaki kontakt ma być dodany na ofercie, kontakt pobierany jest z allegro.");
            toolTip1.SetToolTip(cbKontakt, "Pozwala ustawiać jaki kontakt ma być dodany na ofercie, kontakt pobierany jest z allegro.");
            toolTip1.SetToolTip(lbDokument, "Pozwala ustawić jaki dokument wystawia sprzedający.");
            toolTip1.SetToolTip(cbDokument, "Pozwala ustawić jaki dokument wystawia sprzedający.");
            toolTip1.SetToolTip(chkPromo, "Opcja służy do uwzględniania promocji.");

            toolTip1.SetToolTip(chkZakonczAukcje, "Jeśli produkt posiada stan zerowy aukcja zostanie zakończona.");

            toolTip1.SetToolTip(chkAukcjeBezMapy, "Opcja służy do pobierania nieprzypisanych aukcji jako towary, gdzie symbolem towaru jest numer aukcji.");

            toolTip1.SetToolTip(chkUslugaJednorazowaJezeliNieMa, "Opcja służy do pobierania niesparowanych aukcji jako usługi jednorazowe." + Environment.NewLine + "Uwaga: Opcja ta jest dostępna po zaznaczeniu opcji ''pobierz nieprzypisane aukcje do produktów.''");

            if (this.IdProgramu == 3)
            {
                toolTip1.SetToolTip(this.chkWybraneZdjecia,
                    "Opcja służy do pobrania tylko wybanych zdjęć. Zdjecia muszą mieć zaznaczony znacznik do Allegro w zakładce WAPRO->Zdjęcia.");
            }
            else if (this.IdProgramu == 1)
            {
                toolTip1.SetToolTip(this.chkWybraneZdjecia,
                    "Opcja służy do pobrania tylko wybanych zdjęć. Zdjecia muszą mieć zaznaczony znacznik do Allegro w zakładce Subiekt>Zdjęcia.");
            }

            toolTip1.SetToolTip(lbMiejsce, "Wpisujemy miejscowość w której prowadzimy działalność.");
            toolTip1.SetToolTip(txtAMiejsceWystawienia, "Wpisujemy miejscowość w której prowadzimy działalność.");

            toolTip1.SetToolTip(lbSuffixProdukt, "Wpisujemy prefisk, który odróżni zamówienia z allegro od innych np. Allegro.");
            toolTip1.SetToolTip(txtAPrefix, "Wpisujemy prefisk, który odróżni zamówienia z allegro od innych np. Allegro.");
            toolTip1.SetToolTip(chkABezPrefix, "Pomija prefiks przy dodawaniu zamówień do programu Subiekt / WAPRO.");
            toolTip1.SetToolTip(chkSuffixPrefix, "suffiks staje się prefiksem.");
            toolTip1.SetToolTip(cbReservationType, "Wybór sposobu rezerwacji zamówienia.");

            toolTip1.SetToolTip(chkTelefonDostawa, "Opcja służy do pobierania telefonu z adresu dostawy.");

            toolTip1.SetToolTip(chkPobierzEANZamowienia, "Opcja służy do pobierania kodów kreskowych." + Environment.NewLine + "Umożliwia wyszukiwanie produktów po kodach EAN. W przypadku jego braku program może dodać towar jako usługę jednorazową. Patrz ustawienia konfiguracji Produktów.");

            toolTip1.SetToolTip(chkVATzSubiekt, "Opcja pobiera stawkę VAT produktu z Subiekta.");

            toolTip1.SetToolTip(chkCzyJednostkaSubiekta, "Opcja pobiera domyślną jednostkę sprzedaży produktu z Subiekta.");

            toolTip1.SetToolTip(chkZamUpdate, "Opcja pozwala pobierać zamówienia do Subiekta lub je aktualizować nawet jeśli takie zamówienie już istnieje w Subiekcie");

            toolTip1.SetToolTip(chkGetSKU, "Opcja pobiera Symbol towaru z pola External.Id z aukcji, ustalając po stronie allegro to pole jako symbol z programu nie trzeba mapować produktów, na podstawie tego pola będą się same mapować.");

            toolTip1.SetToolTip(chkGUIDNumber,
                "Opcja pozwana aby numer zamówienia był numerem transakcji a nie numerem aukcji. Opcja nie jest polecana dla Subiket GT, ponieważ numer transakcji jest większy niż pole przeznaczone do przechowywania takiego numeru w Subiekt / WAPRO.");

            toolTip1.SetToolTip(lbHandlowiec, "Determinuje handlowca jaki zastanie dodany jako ''twórca'' zamówienia.");
            toolTip1.SetToolTip(cbAHandlowiec, "Determinuje handlowca jaki zastanie dodany jako ''twórca'' zamówienia.");

            toolTip1.SetToolTip(lbPlatnosc, "Determinuje domyślną płatność jaka zostanie dodana do zamówienia." + Environment.NewLine + "Uwaga: w przypadku braku mapowania płatności program dodaje domyślną wybraną");
            toolTip1.SetToolTip(cbADomyslnaPlatnosc, "Determinuje domyślną płatność jaka zostanie dodana do zamówienia." + Environment.NewLine + "Uwaga: w przypadku braku mapowania płatności program dodaje domyślną wybraną");

            toolTip1.SetToolTip(lbMagazyn, "Opcja spowoduje dodanie zamówienia do wybranego magazynu.");
            toolTip1.SetToolTip(cbAMagazyn, "Opcja spowoduje dodanie zamówienia do wybranego magazynu.");

            toolTip1.SetToolTip(lbPoziom, "Opcja spowoduje dodanie zamówienia z wybranych poziomem cenowym.");
            toolTip1.SetToolTip(cbZamPoziomCenowy, "Opcja spowoduje dodanie zamówienia z wybranych poziomem cenowym.");

            toolTip1.SetToolTip(lbKategoria, "Opcja przypisze zamówienia do wybranej kategorii w Subiekcie.");
            toolTip1.SetToolTip(cbAKategoriaZamowienia, "Opcja przypisze zamówienia do wybranej kategorii.");

            toolTip1.SetToolTip(lbPobierz, "Opcja ta pozwala pobrać zamówienia sprzed określonej ilości dni, którą użytkownik wpisze np.5");
            toolTip1.SetToolTip(nUpDoZamowieniaZPrzed, "Opcja ta pozwala pobrać zamówienia sprzed określonej ilości dni, którą użytkownik wpisze np.5");
            toolTip1.SetToolTip(lbPobierzPaczka, "Opcaj ta pozwala pobrać zamówienia do paczek sprzed określonej ilości dni, którą użytkownik wpisze np.5");
            toolTip1.SetToolTip(nUpDoPaczkiZPrzed, "Opcaj ta pozwala pobrać zamówienia do paczek sprzed określonej ilości dni, którą użytkownik wpisze np.5");

        }

        /// <summary>
        /// Tabs and controls not used by the current program are removed or hidden before loading
        /// starts. The shipping-within tab is kept only for programs 2 and 7.
        /// </summary>
        private void a_konfiguracja_Load(object sender, EventArgs e)
        {
            // Program 4 loses the parcel, shipping-time, invoice, printer, user-printer and
            // delivery-map tabs and the ERP comparison sub-tab. Removing a TabPage from Controls
            // only drops it from the tab strip, so the later Zaladuj and Zapisz methods can still
            // read and set its controls.
            if (this.IdProgramu == 4)
            {
                this.tabAllegroConfig.Controls.Remove(tabPaczka);
                this.tabAllegroConfig.Controls.Remove(tabShippingWithin);
                this.tabAllegroConfig.Controls.Remove(tabInvoice);
                this.tabAllegroConfig.Controls.Remove(tabPrinters);
                this.tabAllegroConfig.Controls.Remove(tabUserPrinter);
                this.tabAllegroConfig.Controls.Remove(tabDeliveryMaps);
                this.tabConCompare.Controls.Remove(tabCompareERP);
            }
          
            // Every program except 2 and 7 loses this tab. Program 4 reaches this step too, after
            // the tab was already removed above.
            if ((!(this.IdProgramu == 2 || this.IdProgramu == 7)))
            {
                this.tabAllegroConfig.Controls.Remove(tabShippingWithin);
            }

            // Programs 3 and 1 show the selected-images switch, and 2 and 7 hide it but keep its
            // label. Program 4 hides the switch, its label and the listed product, contact,
            // location, promotion and set options. Other ids keep the visibility the controls
            // already had.
            if (this.IdProgramu == 3 || this.IdProgramu == 1)
            {
                this.chkWybraneZdjecia.Visible = true;
            }
            else if (this.IdProgramu == 2 || this.IdProgramu == 7)
            {
                this.chkWybraneZdjecia.Visible = false;
            }
            else if (this.IdProgramu == 4)
            {
                this.lbWybraneZdjecia.Visible = false;
                this.chkWybraneZdjecia.Visible = false;
                this.txtProduktSuffix.Visible = false;
                this.lbSuffix.Visible = false;
                this.cbKontakt.Visible = false;
                this.lbKontakt.Visible = false;
                this.lbPobierzNieprzypisane.Visible = false;
                this.chkAukcjeBezMapy.Visible = false;
                this.chkUslugaJednorazowaJezeliNieMa.Visible = false;
                this.lbUslugiJednorazowe.Visible = false;
                this.lbCalvatoLokalizacja.Visible = false;
                this.chkCalvatoLokalizacja.Visible = false;
                this.chkPromo.Visible = false;
                this.lbPromocje.Visible = false;
                this.chkIsSets.Visible = false;
                this.lbIsSets.Visible = false;
            }

            // Only program 3 rewords the three status labels. The combos behind them work the same
            // for every program.
            if (this.IdProgramu == 3)
            {
                this.lbFlagParcel.Text = "Po nadaniu przesyłki zmień status na";
                this.lbSendDocument.Text = "Po wysłaniu faktury zmień status na";
                this.lbSendReceipt.Text = "Po wysłaniu paragonu zmień status na";
            }

            // F1 on this form opens the login topic of help.chm.
            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "help.chm";
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "allegro_cong_logowanie.htm");

            // The bar is tied to panelMain, so the main panel shows the waiting state until the
            // completion handler stops it.
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();

            // Hands the rest of loading to bwOdczyt_DoWork and bwOdczyt_RunWorkerCompleted. Load
            // fires once per form, so the worker starts only once.
            bwOdczyt.RunWorkerAsync();
        }

        /// <summary>
        /// Zero or negative stored limits are shown as defaults: minimum margin 25, maximum margin
        /// 100, minimum price 5.
        /// </summary>
        private void ZaladujPorownywanie()
        {
            try
            {
                // NumericUpDown throws when a value falls outside its Minimum and Maximum. A
                // stored margin beyond that range would end this method here and leave the later
                // options on the comparison tab unloaded.
                this.nUDCompareMinMargin.Value = this.uAllegro.CompareMinMargin > 0 ? this.uAllegro.CompareMinMargin : 25;
                this.nUDCompareMaxMargin.Value = this.uAllegro.CompareMaxMargin > 0 ? this.uAllegro.CompareMaxMargin : 100;
                this.nUDCompareMinPrice.Value = this.uAllegro.CompareMinPrice > 0 ? this.uAllegro.CompareMinPrice : 5;
                this.chkMarginWithERP.Value = this.uAllegro.MarginWithERP;
                this.chkChangePriceWithERP.Value = this.uAllegro.ChangePriceWithERP;
                this.chkAllowPriceIncrease.Value = this.uAllegro.AllowPriceIncrease;
                this.chkPriceWithProduct.Value = this.uAllegro.PriceWithProduct;
                // Each combo gets its own BindingSource over the same list. With a shared source,
                // moving one combo would move the other two as well.
                this.cbMarginMinFromField.DataSource = new BindingSource(this.lFieldMargin, null);
                this.cbMarginMinFromField.ValueMember = "SKU";
                this.cbMarginMinFromField.DisplayMember = "Name";
                // SelectedValue is compared with each record's SKU, the ValueMember set just
                // above. The minimum-margin, maximum-margin and equal-price fields each select
                // independently in the same field list.
                this.cbMarginMinFromField.SelectedValue = this.uAllegro.MarginFromField;
                this.cbMarginMaxFromField.DataSource = new BindingSource(this.lFieldMargin, null);
                this.cbMarginMaxFromField.ValueMember = "SKU";
                this.cbMarginMaxFromField.DisplayMember = "Name";
                this.cbMarginMaxFromField.SelectedValue = this.uAllegro.MarginMaxFromField;
                this.cbFieldEqualPrice.DataSource = new BindingSource(this.lFieldMargin, null);
                this.cbFieldEqualPrice.ValueMember = "SKU";
                this.cbFieldEqualPrice.DisplayMember = "Name";
                this.cbFieldEqualPrice.SelectedValue = this.uAllegro.FieldEqualPrice;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie ładowanie porównywanie. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Copies the product options from uAllegro into the product tab. It binds the symbol,
        /// name, document, contact, country and region combos and selects the stored values.
        /// </summary>
        private void ZaladujAllegroProdukty()
        {
            try
            {
                chkAllegroRaportowanieWlacz.Value = this.uAllegro.RaportSMTP;
                chkAllegroRaportowanieProdukty.Value = this.uAllegro.RaportSMTPProdukty;
                this.chkIsSets.Value = this.uAllegro.IsSets;
                this.chkPermissionForCategory.Value = this.uAllegro.PermissionForCategory;
                this.chkPermissionForMPNSearch.Value = this.uAllegro.PermissionForMPNSearch;
                this.chkAddNewProduct.Value = this.uAllegro.AddNewProduct;
                this.chkImagesAllegroOnlyDescription.Value = this.uAllegro.ImagesAllegroOnlyDescription;
                this.chkDownloadImages.Value = this.uAllegro.DownloadImages;
                this.chkOnConnecting.Value = this.uAllegro.OnConnecting;
                this.chkAlwaysTemplate.Value = this.uAllegro.AlwaysTemplate;
                this.chkReplacePN.Value = this.uAllegro.ReplacePN;
                this.chkPromo.Value = this.uAllegro.CzyPromocje;
                this.chkZakonczAukcje.Value = this.uAllegro.CzyZakonczyc;
                this.chkDownlowadDescription.Value = this.uAllegro.DownloadDescription;
                this.chkCalvatoLokalizacja.Value = this.uAllegro.TomiLokalizacja;
                // The option is disabled for this program, but its stored value is still loaded
                // and saved.
                if (this.IdProgramu == 4)
                {
                    this.chkAukcjeBezMapy.Enabled = false;
                }
                this.chkAukcjeBezMapy.Value = this.uAllegro.CzyAukcjeBezMapy;
                this.chkUslugaJednorazowaJezeliNieMa.Value = this.uAllegro.CzyUslugaJednorazowaJezeliNieMa;
                this.chkWybraneZdjecia.Value = this.uAllegro.AllegroZdjeciaWybrane;

                this.txtProduktSuffix.Text = this.uAllegro.ProduktSuffix;
                this.txtRemoveHTMLTags.Text = this.uAllegro.RemoveHTMLTags;
                this.txtExcludeLogins.Text = this.uAllegro.ExcludeLogins;
                var nazwaProduktu = this.uAllegro.NazwaProduktu;
                // DataSource is set before ValueMember and SelectedValue, so the stored value is
                // looked up among items that already exist. Every binding in this form follows the
                // same order.
                this.cbNazwaProduktu.DataSource = this.lNazwyProduktu;
                this.cbNazwaProduktu.ValueMember = "wartosc";
                this.cbNazwaProduktu.DisplayMember = "nazwa";
                this.cbNazwaProduktu.SelectedValue = nazwaProduktu;

                // Program 4 gets only the fixed "pc_KodDostawcy" row, so its stored symbol source
                // selects that row or nothing.
                this.cbSymbol.DataSource = this.lSymbolProduktu;
                this.cbSymbol.ValueMember = "SKU";
                this.cbSymbol.DisplayMember = "Name";
                this.cbSymbol.SelectedValue = this.uAllegro.SymbolProduktu;

                // OrderBy followed by ToList makes a new sorted list, so the combos get sorted
                // copies while lDocuments, lContacts, lCountry and lProvidence keep their
                // insertion order.
                this.cbDokument.DataSource = this.lDocuments.OrderBy(a => a.Name).ToList();
                this.cbDokument.ValueMember = "Id";
                this.cbDokument.DisplayMember = "Name";
                this.cbDokument.SelectedValue = this.uAllegro.Document;

                this.cbKontakt.DataSource = this.lContacts.OrderBy(a => a.Name).ToList();
                this.cbKontakt.ValueMember = "Id";
                this.cbKontakt.DisplayMember = "Name";
                // If the contact request failed, the list is empty and the stored contact has
                // nothing to select. Saving then writes an empty string to Contact.
                this.cbKontakt.SelectedValue = this.uAllegro.Contact;

                this.cbCountry.DataSource = this.lCountry.OrderBy(a => a.Name).ToList();
                this.cbCountry.ValueMember = "Id";
                this.cbCountry.DisplayMember = "Name";
                // The country list holds only "PL", so that is the only country that can be shown
                // or saved.
                this.cbCountry.SelectedValue = this.uAllegro.KrajREST;

                this.cbProvidence.DataSource = this.lProvidence.OrderBy(a=>a.Name).ToList();
                this.cbProvidence.ValueMember = "Id";
                this.cbProvidence.DisplayMember = "Name";
                this.cbProvidence.SelectedValue = this.uAllegro.WojewodztwoREST;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie ładowania produktów. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Copies the parcel tab into uAllegro without saving. ZapiszWszystko calls Save after it.
        /// </summary>
        private void ZapiszPaczki()
        {
            try
            {
                this.uAllegro.OnlyERPOrders = this.chkOnlyERPOrders.Value;
                // When nothing is selected, the printer is stored as "0", the size as "A4", and
                // the format and flag as 0. ZaladujPaczki uses the same values as defaults.
                this.uAllegro.DefaultPrinter = this.cbDefaultPrinter.SelectedValue != null ? this.cbDefaultPrinter.SelectedValue.ToString() : "0";
                // The selected value is unboxed straight to int. An invalid cast is caught below,
                // and the parcel fields after it, flag, size and label path, are then not copied.
                this.uAllegro.DefaultPrintFormat = this.cbDefaultPrintFormat.SelectedValue != null ? (int)this.cbDefaultPrintFormat.SelectedValue : 0;
                this.uAllegro.FlagParcel = this.cbFlagParcel.SelectedValue != null ? (int)this.cbFlagParcel.SelectedValue : 0;
                this.uAllegro.DefaultPrintSize = this.cbDefaultPrintSize.SelectedValue != null ? this.cbDefaultPrintSize.SelectedValue.ToString() : "A4";
                this.uAllegro.PathToLabels = this.txtPathToLabels.Text;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie zapisywania paczek. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Fills the parcel tab. It runs for program 4 as well, whose parcel tab was removed in
        /// Load, so those stored values are still shown in hidden controls and written back
        /// unchanged by ZapiszPaczki.
        /// </summary>
        private void ZaladujPaczki()
        {
            try
            {
                this.chkOnlyERPOrders.Value = this.uAllegro.OnlyERPOrders;
                this.txtPathToLabels.Text = this.uAllegro.PathToLabels;
                this.cbDefaultPrinter.DataSource = Printers.GetPrinters();
                this.cbDefaultPrinter.DisplayMember = "Name";
                this.cbDefaultPrinter.ValueMember = "SKU";
                // An empty stored printer selects the "0" entry. An empty size selects A4.
                this.cbDefaultPrinter.SelectedValue = string.IsNullOrEmpty(this.uAllegro.DefaultPrinter) ? "0" : this.uAllegro.DefaultPrinter;
                this.cbDefaultPrintFormat.DataSource = this.lDefaultFormat;
                this.cbDefaultPrintFormat.DisplayMember = "Name";
                this.cbDefaultPrintFormat.ValueMember = "Id";
                this.cbDefaultPrintFormat.SelectedValue = this.uAllegro.DefaultPrintFormat;
                this.cbDefaultPrintSize.DataSource = this.lDefaultSize;
                this.cbDefaultPrintSize.DisplayMember = "nazwa";
                this.cbDefaultPrintSize.ValueMember = "wartosc";
                this.cbDefaultPrintSize.SelectedValue = string.IsNullOrEmpty(this.uAllegro.DefaultPrintSize) ? "A4" : this.uAllegro.DefaultPrintSize;
                this.cbFlagParcel.DataSource = this.lFlags;
                this.cbFlagParcel.DisplayMember = "Name";
                this.cbFlagParcel.ValueMember = "Id";
                this.cbFlagParcel.SelectedValue = this.uAllegro.FlagParcel;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie ładowania paczek. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Copies the orders tab from uAllegro. It binds the two document flag lists, Allegro's
        /// status list for the checked and single-choice combos, and the reservation list.
        /// </summary>
        private void ZaladujAllegroZamowienia()
        {
            try
            {
                this.cbFlagSentDocument.DataSource = this.lFlagInvoice;
                this.cbFlagSentDocument.DisplayMember = "Name";
                this.cbFlagSentDocument.ValueMember = "Id";
                this.cbFlagSentDocument.SelectedValue = this.uAllegro.FlagSentDocument;
                this.cbFlagSentReceipt.DataSource = this.lFlagReceipt;
                this.cbFlagSentReceipt.DisplayMember = "Name";
                this.cbFlagSentReceipt.ValueMember = "Id";
                this.cbFlagSentReceipt.SelectedValue = this.uAllegro.FlagSentReceipt;
                this.chkOnlyInvoice.Value = this.uAllegro.OnlyInvoice;
                // The invoice-days spinner never shows less than 1. A stored 0 or negative value
                // is shown as 1, and saving keeps that same rule.
                this.spinInvoiceDays.Value = uAllegro.InvoiceDays <= 0 ? 1m : uAllegro.InvoiceDays;

                this.txtAMiejsceWystawienia.Text = this.uAllegro.MiejsceWystawieniaZamowienia;
                this.chkABezPrefix.Value = this.uAllegro.CzyDodawacPrefiksZamowienia;
                this.chkSuffixPrefix.Value = this.uAllegro.SuffixPrefix;
                this.txtAPrefix.Text = this.uAllegro.PrefixZamowienia;

                this.chkTelefonDostawa.Value = this.uAllegro.PobierzTelefonAdresDostawa;

                // NumericUpDown throws for a stored day count outside its range. The catch then
                // skips every order option after this point, including the status lists and the
                // reservation type.
                this.nUpDoZamowieniaZPrzed.Value = this.uAllegro.ZamowieniaZPrzed;
                this.nUpDoPaczkiZPrzed.Value = this.uAllegro.PackingDays;

                this.chkPobierzEANZamowienia.Value = this.uAllegro.PobierzEANPrzyZamowieniach;
                this.chkVATzSubiekt.Value = this.uAllegro.VATzSubiekt;
                this.chkCzyJednostkaSubiekta.Value = this.uAllegro.JMzSubiekt;
                this.chkZamUpdate.Value = this.uAllegro.ZamUpdate;
                this.chkGetSKU.Value = this.uAllegro.GetExternalId;
                this.chkGUIDNumber.Value = this.uAllegro.GUIDNumber;
                this.chkReturnCommission.Value = this.uAllegro.ReturnCommission;
                this.chkWithOutDeliveryPoint.Value = this.uAllegro.WithOutDeliveryPoint;
                this.chkDownloadLastAuction.Value = this.uAllegro.DownloadLastTransaction;

                // The checked list uses each status's "id" as its value, while the two
                // single-choice combos below use "code". StatusPobrania therefore holds ids, and
                // StatusChange and ChangeStatusAfterDocumentSent hold codes.
                this.cBStatusDownload.DataSource = Statusy.AllegroStatus();
                this.cBStatusDownload.ValueMember = "id";
                this.cBStatusDownload.DisplayMember = "name";
                if (this.uAllegro.StatusPobrania != null)
                {
                    var lista = this.uAllegro.StatusPobrania;
                    foreach (Telerik.WinControls.UI.RadCheckedListDataItem item in this.cBStatusDownload.Items)
                    {
                        // For example, a stored list [2, 5] checks the items whose id parses to 2
                        // and 5, while a stored [2, 2] leaves item 2 unchecked. An item whose id
                        // does not parse is checked only if 0 is stored exactly once.
                        int value = 0;
                        int.TryParse(item.Value.ToString(), out value);
                        // A status is checked only when its code appears exactly once in the
                        // stored list. Codes that do not parse become 0.
                        if (lista.Where(a => a == value).Count() == 1)
                        {
                            item.Checked = true;
                        }
                    }
                }

                this.cbStatusChange.DataSource = Statusy.AllegroStatus();
                this.cbStatusChange.ValueMember = "code";
                this.cbStatusChange.DisplayMember = "name";
                this.cbStatusChange.SelectedValue = this.uAllegro.StatusChange;

                this.cbChangeStatusAfterDocumentSent.DataSource = Statusy.AllegroStatus();
                this.cbChangeStatusAfterDocumentSent.ValueMember = "code";
                this.cbChangeStatusAfterDocumentSent.DisplayMember = "name";
                this.cbChangeStatusAfterDocumentSent.SelectedValue = this.uAllegro.ChangeStatusAfterDocumentSent;

                this.cbReservationType.DataSource = this.lReservationType;
                this.cbReservationType.ValueMember = "Id";
                this.cbReservationType.DisplayMember = "Name";
                this.cbReservationType.SelectedValue = this.uAllegro.ReservationType;

            }
            catch (Exception e)
            {
                this.evLog.WriteEntry("Błąd w metodzie ZaladujAllegroZamowienia: " + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Loads only the Allegro user name and the sandbox switch.
        /// </summary>
        private void ZaladujAllegroDane()
        {
            try
            {
                this.txtUserAlle.Text = this.uAllegro.User;
                // The handler is detached while the stored value is loaded, so filling the form
                // does not trigger chkSandBox_ValueChanged, which writes User and RESTSandbox and
                // calls Save.
                this.chkSandBox.ValueChanged -= this.chkSandBox_ValueChanged;
                this.chkSandBox.Value = this.uAllegro.RESTSandbox;
                // The handler is attached again at once, so from here on only a user toggle saves
                // the sandbox choice.
                this.chkSandBox.ValueChanged += this.chkSandBox_ValueChanged;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie ładowanie danych allegro. Opis: {e.Message}{Environment.NewLine}{e.StackTrace}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Copies company, contact person and address text into the location tab.
        /// ZapiszAllegroLokal writes the same fields back.
        /// </summary>
        private void ZaladujAllegroLokalizacjeRej()
        {
            try
            {
                this.txtCompanyName.Text = this.uAllegro.CompanyName;
                this.txtName.Text = this.uAllegro.Name;
                this.txtNrDomu.Text = this.uAllegro.NrDomu;
                this.txtUlica.Text = this.uAllegro.Ulica;
                this.txtCompanyName.Text = this.uAllegro.CompanyName;
                this.txtEmail.Text = this.uAllegro.Email;
                this.txtTelefon.Text = this.uAllegro.Telefon;
                this.txtMiasto.Text = this.uAllegro.Miasto;
                this.txtKodPocztowy.Text = this.uAllegro.KodPocztowy;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie ładowania lokalizacji. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Does all database and REST loading on the worker thread. It fills the lists only, and
        /// the controls are bound later. Any exception is logged and loading stops at that point,
        /// so lists filled after the failing step stay empty.
        /// </summary>
        private void ZaladujUniwerslane()
        {
            try
            {
                // Fabryka returns the settings implementation for this program. IdUstawienia is
                // set on it before the field, symbol and reservation lookups that depend on it.
                IUstawienia Baza = Fabryka.GetUstawienia(this.IdProgramu, this.ConnStr, this.ConnStrEmo);
                Baza.IdUstawienia = this.IdUstawienia;
                // Custom fields offered for the price-comparison margin and price sources. This
                // replaces the list that ZaladujPorownywanie binds later.
                this.lFieldMargin = Baza.LadowaniePolWlasnych(TypeField.PorownywanieCen);
                // Program 4 skips the settings symbol list. Its single symbol row is built from a
                // query in the next block.
                if (this.IdProgramu != 4)
                {
                    this.lSymbolProduktu = Baza.SymbolProduktu(true);
                }
                this.lReservationType = Baza.Rezerwacja();

                // This first context uses ConnStrEmo. The printers, users, couriers, maps, cost
                // bands, shipping rates, templates and suppliers all come from it, and so do the
                // inserts made while loading.
                using (var aContext = new AllegroContext(this.ConnStrEmo))
                {
                    // For this program the symbol source is a single fixed choice built by a query
                    // instead of the ERP settings list.
                    if (this.IdProgramu == 4)
                    {
                        var query = "Select 'pc_KodDostawcy' as SKU, 'Symbol' as Name, 1 as Id";
                        this.lSymbolProduktu = aContext.Database.SqlQuery<Record>(query).ToList();
                    }

                    if (this.IdProgramu != 4)
                    {
                        // Only printers of this setting are loaded, matching the Setting value
                        // stamped on rows added in dGVPrinters_RowsChanged.
                        this.lPrinters = aContext.Printers.Where(a => a.Setting == this.IdUstawienia).ToList();

                        lUsers = aContext.AppUsers.ToList();

                        // Only printer assignments with no delivery are loaded. This matches the
                        // filter used when those rows are saved.
                        lDeliveryUsers = aContext.DeliveryUsers.Where(a => a.Delivery == null).ToList();
                    }

                    // REST client for this setting, built from the static RESTApi credentials and
                    // uAllegro, which carries the access token. It serves the shipping-rate,
                    // after-sales and carrier calls below.
                    AllegroREST allApi = new AllegroREST(this.ConnStrEmo, uAllegro ,this.IdUstawienia,
                        allegro_api.obiekty.Allegro.RESTApi.ApiKey,
                        allegro_api.obiekty.Allegro.RESTApi.ClientID,
                        allegro_api.obiekty.Allegro.RESTApi.ClientSecret,
                        allegro_api.obiekty.Allegro.RESTApi.RedirectUri);

                    // The shipping-rates reply is kept in rate and only used further down, after
                    // the after-sales lists and the courier table have been handled.
                    var rate = allApi.DoRequest<s.IdNameScheme.ShippingRates>(this.IdUstawienia, "sale/shipping-rates",
                        emoToolKit.Eksport.SendHelperREST.TypeREST.get);

                    this.ListaGwarancji = allApi.DoListRequest<s.Warranties.Warranties, s.Warranties.Warranty>(
                        this.IdUstawienia,
                        "after-sales-service-conditions/warranties", "warranties");
                    this.ListaWarunkowReklamacji = allApi.DoListRequest<s.ImpliedWarranties.ImpliedWarranties, s.ImpliedWarranties.ImpliedWarranty>(this.IdUstawienia,
                        "after-sales-service-conditions/implied-warranties", "impliedWarranties");
                    this.ListaWarunkowZwrotow = allApi.DoListRequest<s.ReturnPolicies.ReturnPolicies, s.ReturnPolicies.ReturnPolicy>(this.IdUstawienia,
                        "after-sales-service-conditions/return-policies", "returnPolicies");

                    // LastStatusCode is read right after this call, so no other request on allApi
                    // may be placed between the two.
                    s.Order.Curriers.Body? courierBody = allApi.DoRequest<s.Order.Curriers.Body>(this.IdUstawienia, "order/carriers", emoToolKit.Eksport.SendHelperREST.TypeREST.get);
                    // Couriers are added only after a 200 response. Any other status leaves the
                    // deliverer table as it was.
                    if (allApi.LastStatusCode == 200)
                    {
                        foreach (var item in courierBody.carriers)
                        {
                            // Inserts only couriers whose id is not stored yet, so repeated
                            // openings do not create duplicates.
                            if (aContext.allegro_deliverers.Where(a => a.Name == item.id).FirstOrDefault() == null)
                            {
                                DbContextExtensions.SingleInsert(aContext, new allegro_deliverer()
                                {
                                    Name = item.id
                                });
                            }
                        }
                    }

                    // Read after the inserts above, so couriers that were just added already show
                    // in the DeliveryId column.
                    lDeliveryID = aContext.allegro_deliverers.ToList();

                    this.lDeliveryMaps = aContext.allegro_deliverer_maps.ToList();
                    // Only cost bands of this setting are loaded, matching the adc_Setting stamped
                    // on new bands in rGVDeliveryCompare_RowsChanged.
                    this.lCompareDeliveries = aContext.allegro_compare_deliveries.Where(a => a.adc_Setting == this.IdUstawienia).ToList();
                    // Each after-sales list gets a "Wybierz" entry with id "0" in first place. The
                    // save code stores "0" when nothing is selected, so both paths point to this
                    // entry.
                    this.ListaGwarancji.Insert(0, new s.Warranties.Warranty() { name = "Wybierz", id = "0" });
                    this.ListaWarunkowReklamacji.Insert(0, new s.ImpliedWarranties.ImpliedWarranty() { name = "Wybierz", id = "0" });
                    this.ListaWarunkowZwrotow.Insert(0, new s.ReturnPolicies.ReturnPolicy() { name = "Wybierz", id = "0" });

                    // A null reply, or one without shippingRates, skips the refresh. The price
                    // list then holds only what the table already had.
                    if (rate is not null && rate.shippingRates != null)
                    {
                        foreach (var shipPrice in rate.shippingRates)
                        {
                            // Shipping rates are matched by GUID within this setting. A known rate
                            // gets its name refreshed, and a new one is inserted. new Guid throws
                            // on an id that is not a GUID, and that ends the whole load.
                            var pr = aContext.allegro_cenniki.Where(a => a.cen_Sklep == this.IdUstawienia && a.cen_GUID == new Guid(shipPrice.id)).FirstOrDefault();
                            if (pr == null)
                            {
                                DbContextExtensions.SingleInsert(aContext, new allegro_cenniki
                                {
                                    cen_GUID = new Guid(shipPrice.id),
                                    cen_Nazwa = shipPrice.name,
                                    cen_Sklep = this.IdUstawienia
                                });
                            }
                            else
                            {
                                // The existing row keeps its id and GUID, so a
                                // DefaultDeliveryPrice that points to it stays valid after a
                                // rename.
                                pr.cen_Nazwa = shipPrice.name;
                                DbContextExtensions.SingleUpdate(aContext, pr);
                            }
                        }
                    }

                    // Makes sure at least one template in the new-description format exists. It
                    // has a single text section with the {OPIS} placeholder, so the default
                    // template list is never empty of that kind.
                    if (aContext.allegro_szablony.Where(a=>a.sz_NowyOpis == true).FirstOrDefault() == null)
                    {
                        DbContextExtensions.SingleInsert(aContext, new allegro_szablony()
                        {
                            sz_Nazwa ="Domyślny", 
                            sz_Produkty = false, 
                            sz_Rzedy = 0, 
                            sz_Szerokosc = 0, 
                            sz_Wartosc ="{\"sections\":[{\"items\":[{\"type\":\"TEXT\",\"content\":\"{OPIS}\"}]}]}",
                             sz_NowyOpis = true
                        });
                    }

                    // Only suppliers of this setting are loaded. dGShippingWithtIn_RowsChanged
                    // uses the same filter when it saves a row.
                    this.lSupplier = aContext.allegro_suppliers.Where(a => a.sup_Setting == this.IdUstawienia).ToList();
                    // The id-0 placeholder goes first so that an unset DefaultTemplate (0) selects
                    // it. The add-product check treats 0 as "not chosen".
                    this.lTempaltes.Add(new allegro_szablony() { sz_Id = 0, sz_Nazwa = " -bez wyboru- " });
                    this.lTempaltes.AddRange(aContext.allegro_szablony.ToList());
                    // The same id-0 placeholder heads the delivery prices, so a stored
                    // DefaultDeliveryPrice of 0 selects " -bez wyboru- ". It is filled after the
                    // rate refresh, so newly inserted rates are included.
                    this.lPriceList.Add(new allegro_cenniki() { cen_Id = 0, cen_Nazwa = " -bez wyboru- " });
                    this.lPriceList.AddRange(aContext.allegro_cenniki.Where(a => a.cen_Sklep == this.IdUstawienia).ToList());
                }

                // This second context uses ConnStr, the program's own database. Every query text
                // in this block comes from ConfigurationManager for IdProgramu, except the fixed
                // price-level query.
                using (var eContext = new AllegroContext(this.ConnStr))
                {
                    // Flag group codes passed to the "FlagaGroup" query. They differ per program,
                    // and each of the three flag lists below uses one of them.
                    string query = "7";
                    string kupTeraz = "7";
                    string statusy = "62";
                    string subquery = string.Empty;
                    // Programs 1 and 3 use their own group codes, and every other program keeps
                    // the defaults above.
                    if (this.IdProgramu == 1)
                    {
                        query = "4";
                        kupTeraz = "6";
                        statusy = "8";
                    }
                    else if (this.IdProgramu == 3)
                    {
                        query = "M";
                        kupTeraz = "M";
                        statusy = "Z";
                    }
                    // The same query template is run three times with different codes. The results
                    // fill the parcel, invoice and receipt status lists.
                    subquery = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "FlagaGroup"), statusy);
                    this.lFlags = eContext.Database.SqlQuery<Helpers.State>(subquery).ToList();
                    subquery = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "FlagaGroup"), query);
                    this.lFlagInvoice = eContext.Database.SqlQuery<Helpers.State>(subquery).ToList();
                    subquery = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "FlagaGroup"), kupTeraz);
                    this.lFlagReceipt = eContext.Database.SqlQuery<Helpers.State>(subquery).ToList();
                    // Warehouses are queried by FirmaId and categories by MagId, so both must be
                    // set before the form loads.
                    subquery = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "cmdMagazyn"), this.FirmaId);
                    this.lMagazyny = eContext.Database.SqlQuery<Helpers.Magazyny>(subquery).ToList();
                    subquery = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "sl_kategoria"), this.MagId);
                    this.lKategorie = eContext.Database.SqlQuery<Helpers.Kategorie>(subquery).ToList();

                    // The nazwyCen template is formatted first, and programs 2 and 7 then replace
                    // it with the fixed query below.
                    subquery = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "nazwyCen"), this.FirmaId);
                    // For these programs the price levels come from a fixed query whose first row
                    // is "0 / Brak ustawienia". The ERP setting is not used for them.
                    if (this.IdProgramu == 2 || this.IdProgramu == 7)
                    {
                        subquery = "Select  Cast(0 as nvarchar(10)) as wartosc, 'Brak ustawienia' as nazwa UNION Select Cast([Id] as nvarchar(10)) as wartosc, [Nazwa] as nazwa from [ModelDanychContainer].[PoziomyCen] Order by 2";
                    }
                    // wartosc is text for every program. For 2 and 7 it is the level Id cast to
                    // nvarchar, with "0" meaning no setting, which ZaladujUniwerslanetWidok parses
                    // back to a number.
                    this.lPoziomy = eContext.Database.SqlQuery<Helpers.State2>(subquery).ToList();

                    subquery = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "AllegroNazwyCen"), this.FirmaId);
                    this.lDefaultKupTeraz = eContext.Database.SqlQuery<Helpers.State2>(subquery).ToList();
                    // Both default price lists come from the same query, but they are separate
                    // lists, so the two drop-downs do not share a selection.
                    this.lDefaultPoziomCenowy = eContext.Database.SqlQuery<Helpers.State2>(subquery).ToList();

                    subquery = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "pracownicy"), FirmaId);
                    this.lPracownicy = eContext.Database.SqlQuery<Helpers.Pracownicy>(subquery).ToList();

                    // Payment forms need no parameter, so the template is used as it is.
                    subquery = ConfigurationManager.GetWartosc(this.IdProgramu, "forma_platnosci");
                    this.lFormyPlatnosci = eContext.Database.SqlQuery<Helpers.FormyPlatnosci>(subquery).ToList();

                    subquery = lormeVan.Get.Query.ConfigurationManager.GetWartosc(this.IdProgramu, "nazwaProduktu");
                    this.lNazwyProduktu = eContext.Database.SqlQuery<State2>(subquery).ToList();

                    this.lCountry.Add(new FieldCombo() { Id = "PL", Name = "Polska" });

                    // Ids are upper-case codes without diacritics and are stored in
                    // WojewodztwoREST. Names are the text shown in the combo.
                    this.lProvidence.Add(new FieldCombo() { Id = "ZACHODNIOPOMORSKIE", Name = "ZACHODNIOPOMORSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "WIELKOPOLSKIE", Name = "WIELKOPOLSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "WARMINSKO_MAZURSKIE", Name = "WARMIŃSKO-MAZURSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "SWIETOKRZYSKIE", Name = "ŚWIETOKRZYSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "SLASKIE", Name = "ŚLĄSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "POMORSKIE", Name = "POMORSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "PODLASKIE", Name = "PODLASKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "PODKARPACKIE", Name = "PODKARPACKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "OPOLSKIE", Name = "OPOLSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "MAZOWIECKIE", Name = "MAZOWIECKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "MALOPOLSKIE", Name = "MAŁOPOLSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "DOLNOSLASKIE", Name = "DOLNOŚLĄSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "KUJAWSKO_POMORSKIE", Name = "KUJAWSKO-POMORSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "LUBELSKIE", Name = "LUBELSKIE" });
                    this.lProvidence.Add(new FieldCombo() { Id = "LODZKIE", Name = "ŁÓDZKIE" });


                    // The document ids and names are the same text, and the id is what Document
                    // stores.
                    this.lDocuments.Add(new FieldCombo() { Id = "VAT", Name = "VAT" });
                    this.lDocuments.Add(new FieldCombo() { Id = "VAT_MARGIN", Name = "VAT_MARGIN" });
                    this.lDocuments.Add(new FieldCombo() { Id = "WITHOUT_VAT", Name = "WITHOUT_VAT" });
                    this.lDocuments.Add(new FieldCombo() { Id = "NO_INVOICE", Name = "NO_INVOICE" });

                    // The seller id is read from the saved access token and used to ask for that
                    // seller's offer contacts.
                    var idUser = AllegroREST.GetSellerId(uAllegro.RESTAccessToken);

                    // The contact request is always sent with the sandbox flag off, whatever the
                    // switch shows.
                    allegro_api.obiekty.Allegro.RESTApi.Sandbox = allegro_api.obiekty.Allegro.RESTApi.Sandbox = false;
                    s.Sale.Contact.Info? contactLists = new AllegroREST(this.ConnStrEmo, uAllegro, this.IdUstawienia,
                                    allegro_api.obiekty.Allegro.RESTApi.ApiKey,
                                    allegro_api.obiekty.Allegro.RESTApi.ClientID,
                                    allegro_api.obiekty.Allegro.RESTApi.ClientSecret,
                                    allegro_api.obiekty.Allegro.RESTApi.RedirectUri).DoRequest<s.Sale.Contact.Info>(this.IdUstawienia, "/sale/offer-contacts?seller.id=" + idUser,
                        emoToolKit.Eksport.SendHelperREST.TypeREST.get);

                    // No contacts or a failed request leaves the contact list empty without an
                    // error.
                    if (contactLists is not null && contactLists.contacts != null)
                    {
                        foreach (var item in contactLists.contacts)
                        {
                            this.lContacts.Add(new FieldCombo() { Id = item.id, Name = item.name });
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie ładowaniu danych w ustawieniach allegro: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Binds the worker-built lists to the warehouse, category, price, template, after-sales,
        /// duration, shipping-time, staff and payment combos and to the supplier grid. The
        /// completion handler calls it after the tab loaders.
        /// </summary>
        private void ZaladujUniwerslanetWidok()
        {
            try
            {
                this.cbDefaultStan.DataSource = this.lDefaultStan;
                this.cbDefaultStan.ValueMember = "wartosc";
                this.cbDefaultStan.DisplayMember = "nazwa";
                this.cbDefaultStan.SelectedValue = this.uAllegro.DefaultStan;

                this.cbAMagazyn.DataSource = this.lMagazyny;
                this.cbAMagazyn.DisplayMember = "mag_Nazwa";
                this.cbAMagazyn.ValueMember = "mag_Id";
                // Selection is set only for positive ids, so a stored 0 keeps the list's first
                // item.
                if (this.uAllegro.MagazynZamowienia > 0) this.cbAMagazyn.SelectedValue = this.uAllegro.MagazynZamowienia;

                this.cbAKategoriaZamowienia.DataSource = this.lKategorie;
                this.cbAKategoriaZamowienia.ValueMember = "kat_ID";
                this.cbAKategoriaZamowienia.DisplayMember = "kat_Nazwa";
                // The category follows the same positive-id rule as the warehouse.
                if (this.uAllegro.KategoriaZamowienia > 0) this.cbAKategoriaZamowienia.SelectedValue = this.uAllegro.KategoriaZamowienia;

                // The three price combos are bound first and selected further down, once all of
                // them have their data.
                this.cbZamPoziomCenowy.DataSource = this.lPoziomy;
                this.cbZamPoziomCenowy.ValueMember = "wartosc";
                this.cbZamPoziomCenowy.DisplayMember = "nazwa";

                this.cbDefaultKupTeraz.DataSource = this.lDefaultKupTeraz;
                this.cbDefaultKupTeraz.ValueMember = "wartosc";
                this.cbDefaultKupTeraz.DisplayMember = "nazwa";

                this.cbDefaultPoziomCenowy.DataSource = this.lDefaultPoziomCenowy;
                this.cbDefaultPoziomCenowy.ValueMember = "wartosc";
                this.cbDefaultPoziomCenowy.DisplayMember = "nazwa";

                int tempX = 0;
                // The stored price level may carry a "CenaNetto" prefix. For example, "CenaNetto3"
                // gives 3 and is selected, while an empty or non-numeric value gives 0 and leaves
                // the default choice.
                int.TryParse(this.uAllegro.PoziomCenowyZamowienia.Replace("CenaNetto", string.Empty), out tempX);
                // The stored value is selected as it is, prefix included. For programs 2 and 7,
                // whose values are bare ids, a stored "3" parses to 3 and selects that row, while
                // "0" is never selected here.
                if (tempX > 0) this.cbZamPoziomCenowy.SelectedValue = this.uAllegro.PoziomCenowyZamowienia.ToString();
                // Unlike the order price level, these two defaults are selected even when they
                // hold "0".
                this.cbDefaultKupTeraz.SelectedValue = this.uAllegro.DefaultKupTeraz.ToString();
                this.cbDefaultPoziomCenowy.SelectedValue = this.uAllegro.DefaultPoziomCenowy.ToString();

                this.cbDefaultDeliveryPrice.DataSource = this.lPriceList;
                this.cbDefaultDeliveryPrice.ValueMember = "cen_Id";
                this.cbDefaultDeliveryPrice.DisplayMember = "cen_Nazwa";
                this.cbDefaultDeliveryPrice.SelectedValue = this.uAllegro.DefaultDeliveryPrice;

                this.cbDefaultTemplate.DataSource = this.lTempaltes;
                this.cbDefaultTemplate.ValueMember = "sz_Id";
                this.cbDefaultTemplate.DisplayMember = "sz_Nazwa";
                this.cbDefaultTemplate.SelectedValue = this.uAllegro.DefaultTemplate;

                this.cbDefaultReclamation.DataSource = this.ListaWarunkowReklamacji;
                this.cbDefaultReclamation.ValueMember = "id";
                this.cbDefaultReclamation.DisplayMember = "name";
                this.cbDefaultReclamation.SelectedValue = this.uAllegro.DefaultReclamation;

                this.cbDefaultReturn.DataSource = this.ListaWarunkowZwrotow;
                this.cbDefaultReturn.ValueMember = "id";
                this.cbDefaultReturn.DisplayMember = "name";
                this.cbDefaultReturn.SelectedValue = this.uAllegro.DefaultReturn;

                this.cbDefaultWarranty.DataSource = ListaGwarancji;
                this.cbDefaultWarranty.ValueMember = "id";
                this.cbDefaultWarranty.DisplayMember = "name";
                this.cbDefaultWarranty.SelectedValue = this.uAllegro.DefaultWarranty;

                // The durations and shipping-time choices come from static lists on the new-offer
                // form, so the defaults stored here use the same ids that form uses.
                this.cbDefaultCzasTrwania.DataSource = a_aukcje_nowe.Durations;
                this.cbDefaultCzasTrwania.ValueMember = "SKU";
                this.cbDefaultCzasTrwania.DisplayMember = "Name";
                this.cbDefaultCzasTrwania.SelectedValue = uAllegro.DefaultCzasTrwania;

                this.cbDefaultWysylkaWCiagu.DataSource = a_aukcje_nowe.ListaWysylkaWCiagu;
                this.cbDefaultWysylkaWCiagu.ValueMember = "Id";
                this.cbDefaultWysylkaWCiagu.DisplayMember = "Name";
                this.cbDefaultWysylkaWCiagu.SelectedValue = uAllegro.DefaultWysylkaWCiagu;

                this.cbAHandlowiec.DataSource = this.lPracownicy;
                this.cbAHandlowiec.DisplayMember = "Pracownik";
                this.cbAHandlowiec.ValueMember = "uz_Id";
                this.cbADomyslnaPlatnosc.DataSource = this.lFormyPlatnosci;
                this.cbADomyslnaPlatnosc.DisplayMember = "fp_Nazwa";
                this.cbADomyslnaPlatnosc.ValueMember = "fp_Id";

                // Staff and payment follow the same positive-id rule as the warehouse.
                if (this.uAllegro.PracownikIdZamowienia > 0) this.cbAHandlowiec.SelectedValue = this.uAllegro.PracownikIdZamowienia;
                if (this.uAllegro.DomyslnaPlatnoscZamowienia > 0) this.cbADomyslnaPlatnosc.SelectedValue = this.uAllegro.DomyslnaPlatnoscZamowienia;

                // Both shipping-time columns share the same source as the default shipping-time
                // list, so their ids mean the same thing.
                Telerik.WinControls.UI.GridViewComboBoxColumn column = dGShippingWithtIn.Columns["sup_ShippingWithin"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                column.DataSource = a_aukcje_nowe.ListaWysylkaWCiagu;
                column.DisplayMember = "Name";
                column.ValueMember = "Id";

                Telerik.WinControls.UI.GridViewComboBoxColumn column1 = dGShippingWithtIn.Columns["sup_ShippingWithin2"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                column1.DataSource = a_aukcje_nowe.ListaWysylkaWCiagu;
                column1.DisplayMember = "Name";
                column1.ValueMember = "Id";

                // Bound last, after both combo columns have their source, so the shipping-time
                // cells show names instead of ids.
                this.dGShippingWithtIn.DataSource = this.lSupplier;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry(string.Format("Błąd w metodzie ZaladujUniwersalnetWidok. Opis: {0}. {1} {2}",
                        e.Message, Environment.NewLine, e.StackTrace), EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Copies the comparison tab into uAllegro. An unselected field combo stores "0".
        /// </summary>
        private void ZapiszPorownywanie()
        {
            try
            {
                // Values are stored as shown, including the 25, 100 and 5 defaults that
                // ZaladujPorownywanie puts in for unset values. The first save therefore turns
                // those defaults into stored settings.
                this.uAllegro.CompareMinMargin = this.nUDCompareMinMargin.Value;
                this.uAllegro.CompareMaxMargin = this.nUDCompareMaxMargin.Value;
                this.uAllegro.CompareMinPrice = this.nUDCompareMinPrice.Value;
                this.uAllegro.MarginWithERP = this.chkMarginWithERP.Value;
                this.uAllegro.ChangePriceWithERP = this.chkChangePriceWithERP.Value;
                this.uAllegro.AllowPriceIncrease = this.chkAllowPriceIncrease.Value;
                this.uAllegro.PriceWithProduct = this.chkPriceWithProduct.Value;
                this.uAllegro.MarginFromField = this.cbMarginMinFromField.SelectedValue != null ? this.cbMarginMinFromField.SelectedValue.ToString() : "0";
                this.uAllegro.MarginMaxFromField = this.cbMarginMaxFromField.SelectedValue != null ? this.cbMarginMaxFromField.SelectedValue.ToString() : "0";
                this.uAllegro.FieldEqualPrice = this.cbFieldEqualPrice.SelectedValue != null ? this.cbFieldEqualPrice.SelectedValue.ToString() : "0";
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie zapisywania porównywania. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Copies the product tab and the shared default combos into uAllegro. An unselected
        /// condition, price level, buy-now price, shipping time or duration keeps its old stored
        /// value, while unselected ids and text choices are reset to 0, "0" or an empty string.
        /// </summary>
        private void ZapiszAllegroProdukty()
        {
            try
            {
                this.uAllegro.PermissionForCategory = this.chkPermissionForCategory.Value;
                this.uAllegro.IsSets = this.chkIsSets.Value;
                this.uAllegro.PermissionForMPNSearch = this.chkPermissionForMPNSearch.Value;
                this.uAllegro.AddNewProduct = this.chkAddNewProduct.Value;
                this.uAllegro.ImagesAllegroOnlyDescription = this.chkImagesAllegroOnlyDescription.Value;
                this.uAllegro.DownloadImages = this.chkDownloadImages.Value;
                this.uAllegro.DownloadDescription = this.chkDownlowadDescription.Value;
                this.uAllegro.TomiLokalizacja = this.chkCalvatoLokalizacja.Value;
                this.uAllegro.CzyPromocje = this.chkPromo.Value;
                this.uAllegro.CzyZakonczyc = this.chkZakonczAukcje.Value;

                this.uAllegro.CzyAukcjeBezMapy = this.chkAukcjeBezMapy.Value;
                this.uAllegro.CzyUslugaJednorazowaJezeliNieMa = this.chkUslugaJednorazowaJezeliNieMa.Value;
                // The selected-images option is saved only for programs where the switch is shown.
                // All other programs always store false.
                if (this.IdProgramu == 3 || this.IdProgramu == 1)
                {
                    this.uAllegro.AllegroZdjeciaWybrane = this.chkWybraneZdjecia.Value;
                }
                else
                {
                    this.uAllegro.AllegroZdjeciaWybrane = false;
                }

                if (this.cbDefaultStan.SelectedValue != null)
                {
                    this.uAllegro.DefaultStan = this.cbDefaultStan.SelectedValue.ToString();
                }
                if (this.cbDefaultPoziomCenowy.SelectedValue != null)
                {
                    this.uAllegro.DefaultPoziomCenowy = this.cbDefaultPoziomCenowy.SelectedValue.ToString();
                }
                if (this.cbDefaultKupTeraz.SelectedValue != null)
                {
                    this.uAllegro.DefaultKupTeraz = this.cbDefaultKupTeraz.SelectedValue.ToString();
                }
                if (this.cbDefaultWysylkaWCiagu.SelectedValue != null)
                {
                    // The value is unboxed straight to int. An invalid cast is caught below and
                    // skips every field after it, including the text boxes and the two final
                    // switches.
                    this.uAllegro.DefaultWysylkaWCiagu = (int)this.cbDefaultWysylkaWCiagu.SelectedValue;
                }
                if (this.cbDefaultCzasTrwania.SelectedValue != null)
                {
                     this.uAllegro.DefaultCzasTrwania = this.cbDefaultCzasTrwania.SelectedValue.ToString();
                }

                // Template and delivery price ids are cast to long. The placeholder entries use 0,
                // which stands for "none".
                this.uAllegro.DefaultDeliveryPrice = this.cbDefaultDeliveryPrice.SelectedValue != null ? (long)this.cbDefaultDeliveryPrice.SelectedValue : 0;
                this.uAllegro.DefaultTemplate = this.cbDefaultTemplate.SelectedValue != null ? (long)this.cbDefaultTemplate.SelectedValue : 0;
                this.uAllegro.DefaultWarranty = this.cbDefaultWarranty.SelectedValue != null ? this.cbDefaultWarranty.SelectedValue.ToString() : "0";
                this.uAllegro.DefaultReturn = this.cbDefaultReturn.SelectedValue != null ? this.cbDefaultReturn.SelectedValue.ToString() : "0";
                this.uAllegro.DefaultReclamation = this.cbDefaultReclamation.SelectedValue != null ? this.cbDefaultReclamation.SelectedValue.ToString() : "0";
                
                this.uAllegro.RemoveHTMLTags = this.txtRemoveHTMLTags.Text;
                this.uAllegro.ExcludeLogins = this.txtExcludeLogins.Text;
                this.uAllegro.ProduktSuffix = this.txtProduktSuffix.Text;
                this.uAllegro.NazwaProduktu = this.cbNazwaProduktu.SelectedValue != null ? this.cbNazwaProduktu.SelectedValue.ToString() : string.Empty;
                this.uAllegro.SymbolProduktu = this.cbSymbol.SelectedValue != null ? this.cbSymbol.SelectedValue.ToString() : string.Empty;
                this.uAllegro.Contact = this.cbKontakt.SelectedValue != null ? this.cbKontakt.SelectedValue.ToString() : string.Empty;
                this.uAllegro.Document = this.cbDokument.SelectedValue != null ? this.cbDokument.SelectedValue.ToString() : string.Empty;
                this.uAllegro.KrajREST = this.cbCountry.SelectedValue != null ? this.cbCountry.SelectedValue.ToString() : string.Empty;
                this.uAllegro.WojewodztwoREST = this.cbProvidence.SelectedValue != null ? this.cbProvidence.SelectedValue.ToString() : string.Empty;
                this.uAllegro.OnConnecting = this.chkOnConnecting.Value;
                this.uAllegro.ReplacePN = this.chkReplacePN.Value;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie zapisywania produtków. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Copies the orders tab into uAllegro. The staff, payment, warehouse and category ids are
        /// read through int.TryParse, so a combo with no selection or a value that is not a number
        /// stores 0.
        /// </summary>
        private void ZapiszAllegroZamowienia()
        {
            try
            {
                this.uAllegro.MiejsceWystawieniaZamowienia = this.txtAMiejsceWystawienia.Text;
                this.uAllegro.CzyDodawacPrefiksZamowienia = this.chkABezPrefix.Value;
                this.uAllegro.SuffixPrefix = this.chkSuffixPrefix.Value;
                // Combo values that cannot be read as numbers give 0, which the load code treats
                // as "not set".
                this.uAllegro.ReservationType = this.cbReservationType.SelectedValue != null ? (int)this.cbReservationType.SelectedValue : 0;
                this.uAllegro.PrefixZamowienia = this.txtAPrefix.Text;
                // Each temp starts at 0, so a combo with no selection stores 0, which the load
                // code treats as unset.
                int tempX = 0;
                int tempP = 0;
                int tempM = 0;
                int tempK = 0;
                if (this.cbAHandlowiec.SelectedValue != null)
                {
                    int.TryParse(this.cbAHandlowiec.SelectedValue.ToString(), out tempX);
                }
                this.uAllegro.PracownikIdZamowienia = tempX;

                if (this.cbADomyslnaPlatnosc.SelectedValue != null)
                {
                    int.TryParse(this.cbADomyslnaPlatnosc.SelectedValue.ToString(), out tempP);
                }
                this.uAllegro.DomyslnaPlatnoscZamowienia = tempP;

                // The staff member's shown text is saved next to the id in PracownikIdZamowienia.
                if (this.cbAHandlowiec.Text != null)
                {
                    this.uAllegro.PracownikZamowienia = this.cbAHandlowiec.Text.ToString();
                }
                if (this.cbAMagazyn.SelectedValue != null)
                {
                    int.TryParse(this.cbAMagazyn.SelectedValue.ToString(), out tempM);
                }
                this.uAllegro.MagazynZamowienia = tempM;
                if (this.cbAKategoriaZamowienia.SelectedValue != null)
                {
                    int.TryParse(this.cbAKategoriaZamowienia.SelectedValue.ToString(), out tempK);
                }
                this.uAllegro.KategoriaZamowienia = tempK;

                // With no selection the old price level is kept, not cleared.
                if (this.cbZamPoziomCenowy.SelectedValue != null)
                {
                    this.uAllegro.PoziomCenowyZamowienia = this.cbZamPoziomCenowy.SelectedValue.ToString();
                }
                this.uAllegro.PobierzTelefonAdresDostawa = this.chkTelefonDostawa.Value;


                this.uAllegro.ZamowieniaZPrzed = (int)this.nUpDoZamowieniaZPrzed.Value;
                // Keeps at least one day, matching the load code.
                this.uAllegro.InvoiceDays = this.spinInvoiceDays.Value == 0 ? 1 : (int)this.spinInvoiceDays.Value;
                this.uAllegro.OnlyInvoice = this.chkOnlyInvoice.Value;
                this.uAllegro.FlagSentDocument = this.cbFlagSentDocument.SelectedValue != null ? (int)this.cbFlagSentDocument.SelectedValue : 0;
                this.uAllegro.FlagSentReceipt = this.cbFlagSentReceipt.SelectedValue != null ? (int)this.cbFlagSentReceipt.SelectedValue : 0;
                this.uAllegro.PackingDays = (int)this.nUpDoPaczkiZPrzed.Value;

                this.uAllegro.PobierzEANPrzyZamowieniach = this.chkPobierzEANZamowienia.Value;
                this.uAllegro.VATzSubiekt = this.chkVATzSubiekt.Value;
                this.uAllegro.JMzSubiekt = this.chkCzyJednostkaSubiekta.Value;
                this.uAllegro.ZamUpdate = this.chkZamUpdate.Value;
                this.uAllegro.GetExternalId = this.chkGetSKU.Value;
                this.uAllegro.GUIDNumber = this.chkGUIDNumber.Value;

                // Only checked items with a value are stored. A value that does not parse is saved
                // as 0.
                var status = new List<int>();

                foreach (var item in this.cBStatusDownload.CheckedItems)
                {
                    int statusId = 0;
                    if (item.Value != null)
                    {
                        int.TryParse(item.Value.ToString(), out statusId);
                        status.Add(statusId);
                    }
                }
                // The stored list is replaced as a whole. Unchecking every item stores an empty
                // list, and the next load then checks nothing.
                this.uAllegro.StatusPobrania = status;

                // Status codes are saved as text, and an empty string is saved when nothing is
                // selected.
                this.uAllegro.StatusChange = this.cbStatusChange.SelectedValue != null ? this.cbStatusChange.SelectedValue.ToString() : string.Empty;

                this.uAllegro.ChangeStatusAfterDocumentSent = this.cbChangeStatusAfterDocumentSent.SelectedValue != null ? this.cbChangeStatusAfterDocumentSent.SelectedValue.ToString() : string.Empty;

                this.uAllegro.ReturnCommission = this.chkReturnCommission.Value;
                this.uAllegro.WithOutDeliveryPoint = this.chkWithOutDeliveryPoint.Value;
                this.uAllegro.DownloadLastTransaction = this.chkDownloadLastAuction.Value;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie zapisywania zamówień. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Writes the user and sandbox choice and saves at once. A null user text leaves the stored
        /// user unchanged.
        /// </summary>
        private void ZapiszAllegroDane()
        {
            try
            {
                if (this.txtUserAlle.Text != null)
                {
                    this.uAllegro.User = this.txtUserAlle.Text;
                }

                this.uAllegro.RESTSandbox = this.chkSandBox.Value;

                // Saves right away, so the login test in butLogin_Click sees the current user and
                // sandbox choice.
                this.uAllegro.Save();
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie zapisywania danych allegro. Opis: {e.Message}", EventType.Error);
                }
            }
        }
      
        /// <summary>
        /// Copies the location tab back into uAllegro without saving.
        /// </summary>
        private void ZapiszAllegroLokal()
        {
            try
            {
                this.uAllegro.CompanyName = this.txtCompanyName.Text;
                this.uAllegro.Name = this.txtName.Text;
                this.uAllegro.Email = this.txtEmail.Text;
                this.uAllegro.Telefon = this.txtTelefon.Text;
                this.uAllegro.Ulica = this.txtUlica.Text;
                this.uAllegro.NrDomu = this.txtNrDomu.Text;
                this.uAllegro.Miasto = this.txtMiasto.Text;
                this.uAllegro.KodPocztowy = this.txtKodPocztowy.Text;
            }
            catch (Exception e)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie zapisywania lokalizacji. Opis: {e.Message}", EventType.Error);
                }
            }
        }

        /// <summary>
        /// Copies the two reporting switches into uAllegro. The Save at the end of ZapiszWszystko
        /// persists them.
        /// </summary>
        private void ZapiszAllegroSMTP()
        {
          this.uAllegro.RaportSMTP = chkAllegroRaportowanieWlacz.Value;
          this.uAllegro.RaportSMTPProdukty = chkAllegroRaportowanieProdukty.Value;
        }

        /// <summary>
        /// Copies every tab into uAllegro and then saves once more at the end. ZapiszAllegroDane
        /// saves in the middle of this sequence, so the final Save is what stores the later tabs.
        /// </summary>
        private void ZapiszWszystko()
        {
            // Each step catches and logs its own errors, so a failure in one tab still lets the
            // later tabs copy and the final Save run.
            this.ZapiszPorownywanie();
            this.ZapiszAllegroLokal();
            this.ZapiszAllegroDane();
            this.ZapiszAllegroZamowienia();
            this.ZapiszAllegroProdukty();
            this.ZapiszPaczki();
            this.ZapiszAllegroSMTP();
            this.uAllegro.Save();
        }

        /// <summary>
        /// Saves on the UI thread and then asks whether to close. Answering No keeps the form open
        /// with the values already saved.
        /// </summary>
        private void butZapisz_Click(object sender, EventArgs e)
        {
            this.ZapiszWszystko();
            if (MessageBox.Show(this, "Zmiany zostały zapisane. Czy chcesz wyjść z okna ustawień ?", "Zapisywanie",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Runs on the worker thread. It only fills the lists and fields of this form and touches
        /// no controls; every control is filled later in bwOdczyt_RunWorkerCompleted on the UI
        /// thread.
        /// </summary>
        private void bwOdczyt_DoWork(object sender, DoWorkEventArgs e)
        {
            // ZaladujUniwerslane catches its own exceptions, so the completion handler always gets
            // a null e.Error and goes on binding whatever lists were filled.
            this.ZaladujUniwerslane();
        }

        /// <summary>
        /// Runs on the UI thread once ZaladujUniwerslane has finished. Each Zaladuj step catches
        /// and logs its own errors, so a failure in one tab does not stop the others from loading.
        /// ZaladujPorownywanie must come after the worker, because lFieldMargin is replaced there.
        /// </summary>
        private void bwOdczyt_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.ZaladujPorownywanie();
            this.ZaladujAllegroZamowienia();
            this.ZaladujAllegroDane();
            this.ZaladujAllegroLokalizacjeRej();
            this.ZaladujAllegroProdukty();
            this.ZaladujPaczki();
            // This binds the lists built by the worker, such as lMagazyny, lPoziomy, lTempaltes
            // and the warranty lists, so it relies on ZaladujUniwerslane having filled them.
            this.ZaladujUniwerslanetWidok();

            try
            {

                // Any exception in this block skips everything after it, including the sandbox
                // lock and program 4's layout. The waiting bar is still stopped below.
                Telerik.WinControls.UI.GridViewComboBoxColumn tprint = this.dGVPrinters.Columns["TypePrint"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                tprint.DataSource = emoToolKit.Parcel.model.PrinterHelper.TypePrinters;
                tprint.DisplayMember = "Name";
                tprint.ValueMember = "Id";

                Telerik.WinControls.UI.GridViewComboBoxColumn printId = this.dGVPrinters.Columns["PrintId"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                printId.DataSource = bralaVik.Helpers.Printers.GetPrinters();
                printId.DisplayMember = "Name";
                printId.ValueMember = "SKU";

                Telerik.WinControls.UI.GridViewComboBoxColumn sizeprint = this.dGVPrinters.Columns["SizePrint"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                sizeprint.DataSource = this.lDefaultSize;
                sizeprint.DisplayMember = "nazwa";
                sizeprint.ValueMember = "wartosc";

                this.dGVPrinters.DataSource = this.lPrinters;
                this.dGVPrinters.BestFitColumns();

                // The UserId column is keyed by the app user's Id. dGVUsers_RowsChanged casts that
                // cell to Guid? when it saves.
                Telerik.WinControls.UI.GridViewComboBoxColumn user = this.dGVUsers.Columns["UserId"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                user.DataSource = this.lUsers;
                user.DisplayMember = "UserName";
                user.ValueMember = "Id";

                Telerik.WinControls.UI.GridViewComboBoxColumn printUser = this.dGVUsers.Columns["PrintId"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                printUser.DataSource = bralaVik.Helpers.Printers.GetPrinters();
                printUser.DisplayMember = "Name";
                printUser.ValueMember = "SKU";

                this.dGVUsers.DataSource = this.lDeliveryUsers;
                this.dGVUsers.BestFitColumns();

                // Once a token that has not expired exists for a filled-in user, the sandbox
                // switch is locked, so the environment cannot be switched under a live login.
                if (this.uAllegro.RESTAccessTokenExpires.HasValue)
                {
                    if (this.uAllegro.RESTAccessTokenExpires.Value > DateTime.Now && !string.IsNullOrEmpty(this.txtUserAlle.Text))
                    {
                        this.chkSandBox.Enabled = false;
                    }
                }

                // Couriers are shown and stored by Name, which holds the Allegro carrier id
                // inserted on the worker.
                Telerik.WinControls.UI.GridViewComboBoxColumn deliveryId = this.rgvDeliveryMaps.Columns["DeliveryId"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                deliveryId.DataSource = lDeliveryID;
                deliveryId.DisplayMember = "Name";
                deliveryId.ValueMember = "Name";

      
                this.rgvDeliveryMaps.DataSource = lDeliveryMaps;

                this.rGVDeliveryCompare.DataSource = lCompareDeliveries;

                // For this program the whole orders tab is first hidden and cleared by
                // ZaladujWidokA2C. The listed controls are then shown again one by one, and they
                // stay as the only visible order options.
                if (this.IdProgramu == 4)
                {
                    TabPage ab = tabAllegroZamowienia;
                    // ZaladujWidokA2C clears the hidden inputs on this tab, so a later save writes
                    // their empty-selection fallbacks, such as 0 for flag combos or an empty
                    // string for status codes.
                    ZaladujWidokA2C(ab);

                    nUpDoZamowieniaZPrzed.Visible = true;
                    nUpDoZamowieniaZPrzed.Enabled = true;
                    nUpDoZamowieniaZPrzed.ReadOnly = false;
                    tLPZamowienia.Visible = true;
                    lbTelefonDostawa.Visible = true;
                    chkTelefonDostawa.Visible = true;
                    lbStawka.Visible = true;
                    chkVATzSubiekt.Visible = true;
                    lbJednostka.Visible = true;
                    chkCzyJednostkaSubiekta.Visible = true;
                    lbSKU.Visible = true;
                    chkGetSKU.Visible = true;
                    lbPobierz.Visible = true;
                    lbStatusZamPobrania.Visible = true;
                    cBStatusDownload.Visible = true;
                    lbChangeStatus.Visible = true;
                    cbStatusChange.Visible = true;
                    // Selected again because ZaladujWidokA2C reset every RadDropDownList on the
                    // tab to no selection.
                    cbStatusChange.SelectedValue = this.uAllegro.StatusChange;
                    lbPaczkomat.Visible = true;
                    chkWithOutDeliveryPoint.Visible = true;
                    lbDownloadLastAuction.Visible = true;
                    chkDownloadLastAuction.Visible = true;
                }
            }
            catch (Exception ex)
            {
                if (this.evLog != null)
                {
                    this.evLog.WriteEntry($"Błąd w metodzie ładowania list rozwijalnych do konfiguracji. Opis: {ex.Message}", EventType.Error);
                }
            }

            // Runs after the try block, so the waiting bar stops even when filling the grids
            // fails.
            this.radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Walks the control tree recursively. It hides every control except nUpDoZamowieniaZPrzed
        /// and resets standard WinForms inputs and RadDropDownList to an empty state. Telerik
        /// toggle switches and text boxes are hidden here but their values are not reset.
        /// </summary>
        private void ZaladujWidokA2C(Control parent)
        {
            foreach (Control item in parent.Controls)
            {
                if (item.Name != nUpDoZamowieniaZPrzed.Name)
                {
                    item.Visible = false;
                }
                else {
                    item.Visible = true;
                }
                if (item is CheckBox box)
                {
                    box.Checked = false;
                }
                else if (item is RadioButton button)
                {
                    button.Checked = false;
                }
                else if (item is TextBox textBox)
                {
                    textBox.Clear();
                }
                else if (item is ComboBox comboBox)
                {
                    comboBox.SelectedIndex = -1;
                }
                else if (item is ListBox listBox)
                {
                    listBox.ClearSelected();
                }
                else if (item is Telerik.WinControls.UI.RadDropDownList drop)
                {
                    drop.SelectedIndex = -1;
                }
                else if (item is NumericUpDown num)
                {
                    // Every NumericUpDown except nUpDoZamowieniaZPrzed is disabled. The days-back
                    // field is the only numeric input left editable.
                    num.Enabled = num.Name == nUpDoZamowieniaZPrzed.Name ? true : false;
                }

                // The recursion skips nUpDoZamowieniaZPrzed, so its own inner controls keep their
                // state.
                if (item.HasChildren && item != nUpDoZamowieniaZPrzed)
                {
                    this.ZaladujWidokA2C(item);
                }
            }
        }

        /// <summary>
        /// The user and sandbox settings are saved first. The login test runs only when both a user
        /// name and a REST access token exist, and otherwise the message tells which one is
        /// missing.
        /// </summary>
        private void butLogin_Click(object sender, EventArgs e)
        {
            this.ZapiszAllegroDane();
            if (!string.IsNullOrEmpty(this.txtUserAlle.Text) && !string.IsNullOrEmpty(this.uAllegro.RESTAccessToken))
            {

                Logowanie logN = new Logowanie(this.AppName, this.ConnStrEmo, 0);
                // The user comes from the text box. After ZapiszAllegroDane above, uAllegro.User
                // holds the same text.
                logN.Auth_user = this.txtUserAlle.Text;
                logN.uAllegro = this.uAllegro;
                logN.IdUstawienia = this.IdUstawienia;
                // Loguj returns false both for a failed login and for an account already linked
                // elsewhere, and Duplikat tells the two apart.
                if (logN.Loguj())
                {
                    MessageBox.Show("Dane są poprawne.", "Sukces", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Duplikat means this account is already linked to another setting. One
                    // account may be assigned to only one setting.
                    if (logN.Duplikat)
                    {
                        MessageBox.Show("Błąd. Nie można przypisać  tego samego konta allegro do kilku ustawień.", "Błąd licencji.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(logN.ErrMsg, "Błąd logowania.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.txtUserAlle.Text))
                {
                    MessageBox.Show(this, "Proszę uzupełnić pole użytkownik", "Uzupełnij dane", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show(this, "Proszę połączyć program z REST  API.", "Brak połączenie z REST API", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// While either background worker is busy, closing is refused. This keeps the worker from
        /// filling lists of a form that is closing.
        /// </summary>
        private void a_konfiguracja_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((this.bwOdczyt != null && this.bwOdczyt.IsBusy) ||
                (this.bwZapis != null && this.bwZapis.IsBusy))
            {
                // Cancel keeps the form open. The user can close it again once the worker has
                // finished.
                e.Cancel = true;
                MessageBox.Show(this, "Proszę o chwilę cierpliwości. Program pracuje w tle.", "Proszę o chwilkę ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // evLog is closed and cleared only on a real close. Later error handlers that
                // check it for null then skip logging.
                this.evLog.Close();
                this.evLog = null;

            }

        }

        /// <summary>
        /// Turning off the import of unmapped offers also switches off and locks the one-off
        /// service option, because that option depends on it.
        /// </summary>
        private void chkAukcjeBezMapy_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                this.chkUslugaJednorazowaJezeliNieMa.Enabled = true;
            }
            else
            {
                // The value is cleared before the option is locked, so the dependent option is
                // stored as off when the unmapped import is off.
                this.chkUslugaJednorazowaJezeliNieMa.Value = false;
                this.chkUslugaJednorazowaJezeliNieMa.Enabled = false;
            }
        }

        /// <summary>
        /// When this box is checked, the one-off service option is forced on and locked.
        /// </summary>
        private void chkUslugaJednorazowa_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                this.chkUslugaJednorazowaJezeliNieMa.Value = true;
                this.chkUslugaJednorazowaJezeliNieMa.Enabled = false;
            }
            else
            {
                this.chkUslugaJednorazowaJezeliNieMa.Enabled = true;
            }
        }

        /// <summary>
        /// The sandbox choice is written to the static RESTApi flag and saved before the API window
        /// opens. That window then works against the same environment as the switch.
        /// </summary>
        private void butNoweAPI_Click(object sender, EventArgs e)
        {
            a_nowe_api api = new a_nowe_api(this.ConnStr, this.ConnStrEmo, this.EmoBaza, this.AppName, this.HashLicencji, uAllegro)
            {
                IdProgramu = IdProgramu,
                
            };

            allegro_api.obiekty.Allegro.RESTApi.Sandbox = this.chkSandBox.Value;
            this.uAllegro.RESTSandbox = this.chkSandBox.Value;
            this.uAllegro.Save();
            api.IdUstawienia = this.IdUstawienia;
            // Show opens the API window without blocking, so this form stays usable while that
            // window is open.
            api.Show();
        }

        /// <summary>
        /// Description download depends on this option. Turning it off clears and locks the
        /// description switch, and turning it on only unlocks it.
        /// </summary>
        private void chkOnConnecting_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                chkDownlowadDescription.Enabled = true;
            }
            else
            {
                chkDownlowadDescription.Enabled = false;
                chkDownlowadDescription.Value = false;
            }
        }

        /// <summary>
        /// Marks the wheel event as handled, so scrolling the form over a drop-down does not change
        /// its selection.
        /// </summary>
        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        /// <summary>
        /// The product auto-add switch can only be turned on when every default it relies on is
        /// set. A value of 0 or "0" counts as "not chosen", matching the " -bez wyboru- " entries
        /// with id 0. Each missing default shows its own message, and turning the switch off is
        /// never blocked.
        /// </summary>
        private void chkAddNewProduct_ValueChanging(object sender, Telerik.WinControls.UI.ValueChangingEventArgs e)
        {
            bool Cancel = false;
            Telerik.WinControls.UI.RadToggleSwitchElement toggleSwitchElement = (Telerik.WinControls.UI.RadToggleSwitchElement)sender;

            try
            {
                switch ((bool)e.NewValue)
                {
                    case true:
                        // All six checks run even after one fails. For example, with both the
                        // template and the delivery price at 0, two messages appear and the switch
                        // stays off.
                        if ((this.cbDefaultWysylkaWCiagu.SelectedValue == null) || (int)this.cbDefaultWysylkaWCiagu.SelectedValue == 0)
                        {
                            Cancel = true;
                            MessageBox.Show("Proszę ustawić domyślną wysyłkę w ciągu", "Ustaw domyślną wysyłkę", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if ((this.cbDefaultTemplate.SelectedValue == null) || (long)this.cbDefaultTemplate.SelectedValue == 0)
                        {
                            Cancel = true;
                            MessageBox.Show("Proszę ustawić domyślny szablon", "Ustaw domyślny szablon", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if ((this.cbDefaultDeliveryPrice.SelectedValue == null) || (long)this.cbDefaultDeliveryPrice.SelectedValue == 0)
                        {
                            Cancel = true;
                            MessageBox.Show("Proszę ustawić domyślną cenę dostawy", "Ustaw domyślną cenę dostawy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Duration, buy-now and price-level values are strings, so their "not
                        // chosen" value is "0" rather than the number 0.
                        if ((this.cbDefaultCzasTrwania.SelectedValue == null) || (string)this.cbDefaultCzasTrwania.SelectedValue == "0")
                        {
                            Cancel = true;
                            MessageBox.Show("Proszę ustawić domyślny czas trwania", "Ustaw domyślny czas trwania", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if ((this.cbDefaultKupTeraz.SelectedValue == null) || (string)this.cbDefaultKupTeraz.SelectedValue == "0")
                        {
                            Cancel = true;
                            MessageBox.Show("Proszę ustawić domyślną cenę kup teraz", "Ustaw domyślną cenę kup teraz", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        if ((this.cbDefaultPoziomCenowy.SelectedValue == null) || (string)this.cbDefaultPoziomCenowy.SelectedValue == "0")
                        {
                            Cancel = true;
                            MessageBox.Show("Proszę ustawić domyślny poziom cenowy", "Ustaw domyślny poziom cenowy", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Błąd w metodzie. Opis: {ex.Message}", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // A cast error in the checks is only reported and leaves Cancel as it stood, so the
            // change goes through unless an earlier check had already set it.
            e.Cancel = Cancel;
        }

        /// <summary>
        /// Only existing supplier rows of this setting are updated here. A row whose sup_Id has no
        /// match in the database is ignored, not inserted.
        /// </summary>
        private void dGShippingWithtIn_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    // Only the first changed row of the event is handled. The other grid handlers
                    // in this form follow the same rule.
                    Telerik.WinControls.UI.GridViewDataRowInfo? x = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (x is not null)
                    {
                        // Empty cells are stored as 0 for both shipping times and for the time.
                        int sWithIn = x.Cells["sup_ShippingWithin"].Value == null ? 0 : (int)x.Cells["sup_ShippingWithin"].Value;
                        int sWithIn2 = x.Cells["sup_ShippingWithin2"].Value == null ? 0 : (int)x.Cells["sup_ShippingWithin2"].Value;
                        int sTime = x.Cells["sup_Time"].Value == null ? 0 : (int)x.Cells["sup_Time"].Value;
                        using (AllegroContext aContext = new AllegroContext(this.ConnStrEmo))
                        {
                            int sId = (x.Cells["sup_Id"].Value == null) ? 0 : (int)x.Cells["sup_Id"].Value;
                            allegro_supplier? sup = aContext.allegro_suppliers.Where(a => a.sup_Id == sId && a.sup_Setting == this.IdUstawienia).FirstOrDefault();
                            if (sup is not null)
                            {
                                sup.sup_ShippingWithin = sWithIn;
                                sup.sup_ShippingWithin2 = sWithIn2;
                                sup.sup_Time = sTime;
                                DbContextExtensions.SingleUpdate(aContext, sup);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry($"Błąd przy zmianie rozdzielanie zamówienia. Opis: {ex.Message}", EventLogEntryType.Error);
                    }


                }
            }
        }

        /// <summary>
        /// Saves immediately, outside the Save button, so the chosen environment is stored before
        /// any login test or API window uses it. An empty user field is stored as an empty string.
        /// </summary>
        private void chkSandBox_ValueChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtUserAlle.Text))
            {
                this.uAllegro.User = this.txtUserAlle.Text;
            }
            else
            {
                this.uAllegro.User = string.Empty;
            }

            this.uAllegro.RESTSandbox = this.chkSandBox.Value;
            this.uAllegro.Save();
        }

        /// <summary>
        /// Each grid edit is written straight to the database. On Add the generated Id is copied
        /// back into the row, so later edits and removals of that row can find the record by Id.
        /// Lookups are limited to the current setting.
        /// </summary>
        private void dGVPrinters_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            // Id is read from the row before the action is checked. For a new row it stays 0 until
            // the insert writes the real value back.
            int Id = 0; 
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo? x = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (x is not null)
                    {
                         Id = (x.Cells["Id"].Value == null) ? 0 : (int)x.Cells["Id"].Value;
                        using (AllegroContext aContext = new AllegroContext(this.ConnStrEmo))
                        {
                            // Add inserts, Remove deletes by Id within this setting, and any other
                            // action, such as a cell edit, updates the matching record.
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Add)
                            {
                                Printer printer = new Printer()
                                {
                                    PrintId = x.Cells["PrintId"].Value == null ? string.Empty : (string)x.Cells["PrintId"].Value,
                                    TypePrint = x.Cells["TypePrint"].Value == null ? 0 : (int)x.Cells["TypePrint"].Value,
                                    ComputerId = x.Cells["ComputerId"].Value == null ? string.Empty : (string)x.Cells["ComputerId"].Value,
                                    SizePrint = x.Cells["SizePrint"].Value == null ? string.Empty : (string)x.Cells["SizePrint"].Value,
                                    Setting = IdUstawienia,
                                };
                                DbContextExtensions.SingleInsert(aContext, printer);
                                // Without this write-back the row keeps Id 0, and later updates
                                // would find no record.
                                x.Cells["Id"].Value = printer.Id;

                            }
                            else if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                Printer? printer = aContext.Printers.Where(a => a.Setting == this.IdUstawienia && a.Id == Id).FirstOrDefault();

                                DbContextExtensions.SingleDelete(aContext, printer);
                            }
                            else
                            {

                                Printer? printer = aContext.Printers.Where(a => a.Setting == this.IdUstawienia && a.Id == Id).FirstOrDefault();

                                if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                                {
                                    DbContextExtensions.SingleDelete(aContext, printer);
                                }
                                else if (printer is not null)
                                {
                                    // Updates only a record found within this setting. A row whose
                                    // Id does not match is left alone.
                                    printer.TypePrint = x.Cells["TypePrint"].Value == null ? 0 : (int)x.Cells["TypePrint"].Value;
                                    printer.PrintId = x.Cells["PrintId"].Value == null ? string.Empty : (string)x.Cells["PrintId"].Value;
                                    printer.ComputerId = x.Cells["ComputerId"].Value == null ? string.Empty : (string)x.Cells["ComputerId"].Value;
                                    printer.SizePrint = x.Cells["SizePrint"].Value == null ? string.Empty : (string)x.Cells["SizePrint"].Value;
                                    DbContextExtensions.SingleUpdate(aContext, printer);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry($"Błąd przy zmianie drukarek dla sposobów dostawy dla modułu Paczka. Opis: {ex.Message}", EventType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// These rows are the per-user printers that have no delivery assigned (DeliveryId null).
        /// Lookups keep to that filter, so rows tied to a delivery are never touched from this
        /// grid.
        /// </summary>
        private void dGVUsers_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo? x = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (x is not null)
                    {
                        int Id = (x.Cells["Id"].Value == null) ? 0 : (int)x.Cells["Id"].Value;
                        using (AllegroContext aContext = new AllegroContext(this.ConnStrEmo))
                        {
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Add)
                            {
                                DeliveryUser deliveryUser = new DeliveryUser()
                                {
                                    UserId = x.Cells["UserId"].Value == null ? null : (Guid?)x.Cells["UserId"].Value,
                                    PrintId = x.Cells["PrintId"].Value == null ? string.Empty : (string)x.Cells["PrintId"].Value,
                                    DeliveryId = null,
                                    ComputerId = x.Cells["ComputerId"].Value == null ? string.Empty : (string)x.Cells["ComputerId"].Value,
                                };
                                DbContextExtensions.SingleInsert(aContext, deliveryUser);
                                // The new Id is copied back to the row for the same reason as in
                                // the printer grid.
                                x.Cells["Id"].Value = deliveryUser.Id;

                            }
                            else if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                DeliveryUser? deliveryUser = aContext.DeliveryUsers.Where(a => a.DeliveryId == null && a.Id == Id).FirstOrDefault();

                                DbContextExtensions.SingleDelete(aContext, deliveryUser);
                            }
                            else
                            {

                                DeliveryUser? deliveryUser = aContext.DeliveryUsers.Where(a => a.DeliveryId == null && a.Id == Id).FirstOrDefault();
                                if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                                {
                                    DbContextExtensions.SingleDelete(aContext, deliveryUser);
                                }
                                else if (deliveryUser is not null)
                                {
                                    deliveryUser.UserId = x.Cells["UserId"].Value == null ? null : (Guid?)x.Cells["UserId"].Value;
                                    deliveryUser.PrintId = x.Cells["PrintId"].Value == null ? string.Empty : (string)x.Cells["PrintId"].Value;
                                    deliveryUser.ComputerId = x.Cells["ComputerId"].Value == null ? string.Empty : (string)x.Cells["ComputerId"].Value;
                                    DbContextExtensions.SingleUpdate(aContext, deliveryUser);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry($"Błąd przy zmianie drukarek dla sposobów dostawy dla modułu Paczka. Opis: {ex.Message}", EventType.Error);
                    }
                }
            }
        }

        private void txtPathToLabels_Click(object sender, EventArgs e)
        {
            if (this.fBDialog.ShowDialog() == DialogResult.OK)
            {
                if (!string.IsNullOrWhiteSpace(this.fBDialog.SelectedPath))
                {
                    this.txtPathToLabels.Text = this.fBDialog.SelectedPath;
                }
            }
        }


        /// <summary>
        /// Delivery maps are not limited to a setting. Ids are global to the allegro_deliverer_maps
        /// table.
        /// </summary>
        private void rgvDeliveryMaps_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo? x = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (x is not null)
                    {
                        int Id = (x.Cells["Id"].Value == null) ? 0 : (int)x.Cells["Id"].Value;
                        using (AllegroContext aContext = new AllegroContext(this.ConnStrEmo))
                        {
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Add)
                            {
                                allegro_deliverer_map deliveryUser = new allegro_deliverer_map()
                                {
                                    DeliveryId = x.Cells["DeliveryId"].Value == null ? null : (string)x.Cells["DeliveryId"].Value,
                                    DeliveryERP = x.Cells["DeliveryERP"].Value == null ? string.Empty : (string)x.Cells["DeliveryERP"].Value
                                };
                                DbContextExtensions.SingleInsert(aContext, deliveryUser);
                                // The inserted Id is copied back into the row so that later edits
                                // of that row find it.
                                x.Cells["Id"].Value = deliveryUser.Id;

                            }
                            else if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                allegro_deliverer_map? deliveryUser = aContext.allegro_deliverer_maps.Where(a => a.Id == Id).FirstOrDefault();

                                DbContextExtensions.SingleDelete(aContext, deliveryUser);
                            }
                            else
                            {

                                    allegro_deliverer_map? deliveryUser = aContext.allegro_deliverer_maps.Where(a => a.Id == Id).FirstOrDefault();

                                    deliveryUser.DeliveryId = x.Cells["DeliveryId"].Value == null ? null : (string)x.Cells["DeliveryId"].Value;
                                    deliveryUser.DeliveryERP = x.Cells["DeliveryERP"].Value == null ? string.Empty : (string)x.Cells["DeliveryERP"].Value;
                                    DbContextExtensions.SingleUpdate(aContext, deliveryUser);
                                
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry($"Błąd przy mapowaniu sposobów dostawy. Opis: {ex.Message}", EventType.Error);
                    }
                }
            }

        }

        /// <summary>
        /// Price-comparison delivery cost bands for this setting. adc_From, adc_To and adc_Amount
        /// are kept nullable, and an empty cell is stored as null, not 0.
        /// </summary>
        private void rGVDeliveryCompare_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo? x = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (x is not null)
                    {
                        int Id = (x.Cells["adc_Id"].Value == null) ? 0 : (int)x.Cells["adc_Id"].Value;
                        using (AllegroContext aContext = new AllegroContext(this.ConnStrEmo))
                        {
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Add)
                            {
                                allegro_compare_delivery deliveryCom = new allegro_compare_delivery()
                                {
                                    adc_Amount = x.Cells["adc_Amount"].Value == null ? null : (decimal?)x.Cells["adc_Amount"].Value,
                                    adc_From = x.Cells["adc_From"].Value == null ? null : (decimal?)x.Cells["adc_From"].Value,
                                    adc_To = x.Cells["adc_To"].Value == null ? null : (decimal?)x.Cells["adc_To"].Value,
                                    adc_Setting = IdUstawienia,
                                };
                                DbContextExtensions.SingleInsert(aContext, deliveryCom);
                                // The inserted adc_Id is copied back so that later edits of that
                                // row update it instead of adding a new one.
                                x.Cells["adc_Id"].Value = deliveryCom.adc_Id;

                            }
                            else if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                // Removal and update look up a band by adc_Id alone.
                                allegro_compare_delivery? deliveryCom = aContext.allegro_compare_deliveries.Where(a => a.adc_Id == Id).FirstOrDefault();

                                DbContextExtensions.SingleDelete(aContext, deliveryCom);
                            }
                            else
                            {

                                allegro_compare_delivery? deliveryCom = aContext.allegro_compare_deliveries.Where(a => a.adc_Id == Id).FirstOrDefault();
                                if (deliveryCom is not null)
                                {
                                    deliveryCom.adc_Amount = x.Cells["adc_Amount"].Value == null ? null : (decimal?)x.Cells["adc_Amount"].Value;
                                    deliveryCom.adc_From = x.Cells["adc_From"].Value == null ? null : (decimal?)x.Cells["adc_From"].Value;
                                    deliveryCom.adc_To = x.Cells["adc_To"].Value == null ? null : (decimal?)x.Cells["adc_To"].Value;
                                    DbContextExtensions.SingleUpdate(aContext, deliveryCom);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {

                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry($"Błąd przy zmianie kosztów dostaw dla porównywania. Opis: {ex.Message}", EventType.Error);
                    }
                }
            }
        }
        /// <summary>
        /// Turning off reporting also turns off and locks the product report, since that report is
        /// part of the reporting option.
        /// </summary>
        private void chkAllegroRaportowanieWlacz_ValueChanged(object sender, EventArgs e)
        {
            if(chkAllegroRaportowanieWlacz.Value == true)
            {
               chkAllegroRaportowanieProdukty.Enabled = true;
               return;
            }

            chkAllegroRaportowanieWlacz.Value = false;
            chkAllegroRaportowanieProdukty.Value = false;
            chkAllegroRaportowanieProdukty.Enabled = false;
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose. The base form then
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// An id and display-name pair used as a drop-down item for countries, regions, documents
        /// and contacts.
        /// </summary>
        public class FieldCombo
        {
            /// <summary>
            /// Id is the value saved in uAllegro, and Name is the text the combo shows.
            /// </summary>
            public string Id { get; set; }

            public string Name { get; set; }
        }
    }
}
