/*
 * Declares the instance and static state of a Telerik RadForm partial class, with no methods in
 * this part: lookup lists, two caches, a counter, credential strings, feature flags and helper
 * objects. Most lists are private auto-properties with no initializer, so they are null until
 * something assigns them. A few fields carry explicit starting values such as empty strings, a
 * true flag and -1. The static members are shared by every instance of the form, so a value set
 * through one window is seen by the next.
 */
using lormeVan.Get.Ustawienia;
using emoToolKit.Eksport.Interface.Documents;
using emoToolKit.Eksport.Interface.Status;
using subiekt2sklep.model;
using System.Collections.Generic;
using System.Data;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Reference type with no initializer, so it is null until assigned.
        /// </summary>
        private subiekt2sklep.Helpers.ErrorService serviceCheck;
        /// <summary>
        /// Both caches start as null rather than as empty dictionaries, so code reading them has to
        /// allow for null before the first fill; each is keyed by an int.
        /// </summary>
        private Dictionary<int, string> _serviceStatusCache = null;
        private Dictionary<int, decimal> _serviceMemoryCache = null;
        /// <summary>
        /// A long counter that starts at 0; nothing in these declarations changes it.
        /// </summary>
        private long _memProbeSequence = 0L;
        /// <summary>
        /// Starts false, like every bool field here without an initializer except allegroEnabled.
        /// </summary>
        private bool _statusUiInitialized = false;

        /// <summary>
        /// Static and readonly: the set object is created once for the class and shared by all
        /// instances. Readonly fixes only the reference, so entries can still be added or removed.
        /// </summary>
        private static readonly HashSet<int> ManagedAppIds = new HashSet<int>();

        private ServiceAction action { get; set; }

        private int webID = 0;

        private int AppAPI = 0;

        /// <summary>
        /// These credential strings start as empty strings rather than null, unlike most reference
        /// fields in the class.
        /// </summary>
        private string RabbitUser = "";

        private string RabbitPass = "";
        
        private string ServiceUser = "";
        
        private string ServicePass = "";

        /// <summary>
        /// The only bool field given an explicit true; every other flag starts false.
        /// </summary>
        private bool allegroEnabled = true;
        private int marketPlaceId = 0;

        private string marketPlaceName = "";

        /// <summary>
        /// Auto-properties without initializers, so these lists are null until assigned.
        /// </summary>
        private List<ShopStatus> lShopPays { get; set; }

        private List<ShopStatus> lShopDeliveries { get; set; }

        private List<ShopStatus> lShopChannels { get; set; }

        /// <summary>
        /// Static and public, so the list outlives a single window and is shared by every instance;
        /// it holds the categories of the shop in lDefaultCategorySklep. It is null until something
        /// assigns it.
        /// </summary>
        public static List<emoToolKit.Eksport.kategorie.Category> lDefaultCategory;

        /// <summary>
        /// Static, so the shop id pairs with the shared lDefaultCategory list across all instances;
        /// it defaults to 0 until assigned.
        /// </summary>
        private static int lDefaultCategorySklep;

        private List<sklep_ustawienia.ErpOddzial> lOddzial { get; set; }

        private List<sklepy> lShops { get; set; }

        private List<sklepy> lAllShops { get; set; }

        private List<lormeVan.Get.Ustawienia.ProductParametr> lProductParametr { get; set; }

        private List<Record> lCategoryOrder { get; set; }

        private List<Record> lCategoryDoc { get; set; }

        private List<Record> lCurrencies { get; set; }

        private List<Record> lPriceList { get; set; }

        private List<Record> lPriceLevel { get; set; }

        private List<Record> lGrupaTw { get; set; }

        private List<Record> lCustomerGroup { get; set; }

        private List<Record> lWarehouses { get; set; }

        private List<ConfigureStatus> lConfigureShop { get; set; }
        
        private List<Record> lFieldDodatkowe { get; set; }
        
        private List<Record> lRWIssueMethod { get; set; }

        private List<Record> lChannels { get; set; }

        private List<Record> lFiskalne { get; set; }

        private List<Record> lBankAccounts { get; set; }

        private List<Record> lAssignmentOfContract { get; set; }

        private List<Record> lFieldPackageNumber { get; set; }

        private List<Record> lFlagaAll { get; set; }

        private List<Record> lFlaga { get; set; }

        private List<Record> lDostepne { get; set; }

        private List<Record> lFieldPackageDate { get; set; }

        private List<Record> lFieldPackageSpedytor { get; set; }

        private List<Record> lFieldPackagePayment { get; set; }

        private List<Record> lFieldPackagePaymentInv { get; set; }

        private List<Record> lFieldMM { get; set; }
        
        private List<Record> lUserDocuments { get; set; }
        
        private List<Record> lReservationType { get; set; }

        private List<Record> lFieldPackageNumberInv { get; set; }

        private List<Record> lFieldPackageDateInv { get; set; }

        private List<Record> lFieldPackageSpedytorInv { get; set; }

        private List<Flag> lFlags { get; set; }

        private List<WebAPI> lAPIs { get; set; }

        private System.Windows.Forms.Label lblAdminAPI;

        private List<jednorazowy> lOnceUse { get; set; }

        private List<status_msg> lEvents { get; set; }

        private List<wzorce_wydruku_mapa> lPrintTemplates { get; set; }

        private List<Source> lSources { get; set; }

        private List<rotacja_mapa> lRotMaps { get; set; }

        private List<documents_export> lDocsExports { get; set; }

        private List<tax_map> lTaxMaps { get; set; }

        private List<magazyny_map> lWarehouseMaps { get; set; }

        private List<currency_rate> lCurrencyRates { get; set; }

        private List<unit> lUnits { get; set; }

        private List<sl_czas_realizacji> lAvailability { get; set; }

        private List<sl_czas_realizacji> lAvailabilityCB { get; set; }

        private List<sl_czas_realizacji> lAvailabilityCB2 { get; set; }

        private List<sl_czas_realizacji> lAvailabilityG { get; set; }

        private List<sl_czas_realizacji> lAvailabilityG2 { get; set; }

        private List<sl_czas_realizacji> lAvailabilityG3 { get; set; }

        private List<additional_field> newFields { get; set; }

        private List<ERPPayment> PaymentsErp { get; set; }

        private List<czas_typ> lTyp { get; set; }
        
        private List<AppUser> lAppUsers { get; set; }
        
        /// <summary>
        /// The explicit null initializers on these four lists give the same value the runtime
        /// default would.
        /// </summary>
        private List<czas_realizacji> lCzasRealizacji = null;

        private List<statusy_flaga> lStatusyFlaga = null;

        private List<flaga_wejscie> lFlagaWejscie = null;

        private List<statusy> lStatusy = null;

        /// <summary>
        /// Readonly with no initializer, so only a constructor can give it a value; if none does,
        /// it stays 0.
        /// </summary>
        private readonly int IdUstawienia;

        /// <summary>
        /// Public and mutable, so code outside the form can read or set it directly.
        /// </summary>
        public int IdProgramu;

        /// <summary>
        /// Public static, so the list is shared across every instance and is null until assigned.
        /// </summary>
        public static List<Dostepnosc> ListaDostepnosci;

        DataSet DSA;
        /// <summary>
        /// Only fileUstawienia gets the empty-string initializer; plikUwagi, declared on the same
        /// line, stays null.
        /// </summary>
        string plikUwagi, fileUstawienia = "";

        private bool flagiStatusy = false;
        /// <summary>
        /// Starts false like the other flags.
        /// </summary>
        private bool zamknij_formatke = false;

        private List<ShopStatus> lOtherSKU { get; set; }
        private List<ShopStatus> lOtherJM { get; set; }

        /// <summary>
        /// Uses the fully qualified Series type from the Documents namespace.
        /// </summary>
        private List<emoToolKit.Eksport.Interface.Documents.Series> lSeries { get; set; }

        private List<ShopStatus> lShopStatus { get; set; }

        private List<Record> lKodyTransakcji { get; set; }

        private List<ShopStatus> lOrderType { get; set; }

        private List<ShopStatus> lAppAPI { get; set; }

        private List<ShopStatus> lAvailType { get; set; }

        private List<ShopStatus> lReservation { get; set; }

        private List<ShopStatus> lTypeMaps { get; set; }

        private List<ShopStatus> lInput { get; set; }

        private List<Record> lKSEF { get; set; }
        
        private List<Record> lKSEFOrder { get; set; }
        
        private List<Record> lAddCustomerKSEF { get; set; }
        
        private List<Record> lSendToKsefPack { get; set; }
        
        private List<ShopStatus> lReceiptType { get; set; }

        private List<ShopStatus> lOutPutDouments { get; set; }

        private List<ShopStatus> lTags { get; set; }

        private List<ShopStatus> lShopPrices { get; set; }

        private List<ShopStatus> lWarehouseEffect { get; set; }

        private List<PaymentMap> lMaps { get; set; }

        private List<Payment> lPayments { get; set; }

        private List<Delivery> lDeliveries { get; set; }

        private List<DeliveryMap> lDeliveryMaps { get; set; }

        private List<PaymentType> lPaymentType { get; set; }

        private List<LoginAllegro> lLogin { get; set; }

        private List<uwagi> lUwagi { get; set; }

        private List<sl_uwagi> lDicUwagi { get; set; }

        private List<Przydzial> lPrzydzial { get; set; }


        /// <summary>
        /// Private auto-property holding a list of ZaznaczoneOpcje; null until assigned.
        /// </summary>
        private List<ZaznaczoneOpcje> checkedOptions { get; set; }
        private string TypWebserwisu { get; set; }

        /// <summary>
        /// These helper objects have no initializers, so each is null until it is created or
        /// assigned.
        /// </summary>
        private bralaVik.Rejestry.Helpers.Licencja licencja;
        private bralaVik.Rejestry.Helpers.SMTP smtp;
        private bralaVik.Rejestry.Helpers.Produkty produkty;
        private bralaVik.Rejestry.Helpers.SMS sms;
        private bralaVik.Rejestry.Helpers.Webserwis webserwis;
        private bralaVik.Rejestry.Helpers.DB db;
        private bralaVik.Helpers.EventLogHelper eventLog;
        /// <summary>
        /// The three enable flags start false.
        /// </summary>
        private bool enableB2B;
        private bool enableModuleInvoice;
        private bool enableBSW;
        /// <summary>
        /// Readonly connection strings with no initializer: only a constructor can set them, and
        /// they stay null otherwise.
        /// </summary>
        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        /// <summary>
        /// The int fields from here down default to 0, except lastNode.
        /// </summary>
        private int changeSklepId;
        /// <summary>
        /// TreeNode reference, null until assigned.
        /// </summary>
        private System.Windows.Forms.TreeNode pro;
        private string errMsg;
        private int kategoriaId;
        /// <summary>
        /// zaznacz, odznacz, pytaj and przelduj all start false.
        /// </summary>
        private bool zaznacz;
        private bool odznacz;
        private bool pytaj;
        private bool przelduj;
        private string opis;
        private int zliczaj;
        /// <summary>
        /// Starts at -1 rather than the int default of 0.
        /// </summary>
        private int lastNode = -1;
        /// <summary>
        /// Null until assigned; there is no empty list to add to at construction.
        /// </summary>
        private List<int> kat;
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool usunKategorie;
    }
}
