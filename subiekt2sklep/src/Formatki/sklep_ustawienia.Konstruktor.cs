/*
 * Sets up the settings form for a single shop. The constructor takes two connection strings and a
 * shop id, creates every lookup list, cache and dataset as an empty container, and fills the fixed
 * option lists with Id/name pairs whose display names come from StringTable. Only then does it
 * build the controls, add tooltips and progress UI, and store the connection strings. Three option
 * lists are created empty first and refilled after the controls exist. The public properties give
 * callers read and write access to the shop flags, the settings helpers, the event log and the
 * error message.
 */
using valroDex;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Ustawienia;
using emoToolKit.Eksport.Interface.Status;
using emoToolKit.Helpers;
using HtmlAgilityPack;
using Newtonsoft.Json;
using Protection;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace subiekt2sklep.Formatki
{
  public partial class sklep_ustawienia : RadForm
  {
    /// <summary>
    /// Not assigned by the constructor, so it keeps the field's default unless a caller sets it.
    /// </summary>
    public bool AllegroEnabled
    {
      get
      {
        return this.allegroEnabled;
      }
      set
      {
        this.allegroEnabled = value;
      }
    }

    public int MarketPlaceId
    {
      get
      {
        return this.marketPlaceId;
      }
      set
      {
        this.marketPlaceId = value;
      }
    }

    /// <summary>
    /// The constructor starts this as an empty string rather than null, so reads before any
    /// assignment are safe for string operations.
    /// </summary>
    public string MarketPlaceName
    {
      get
      {
        return this.marketPlaceName;
      }
      set
      {
        this.marketPlaceName = value;
      }
    }

    /// <summary>
    /// The constructor does not assign this or the other settings helper properties below, so each
    /// one stays at its field default until a caller assigns it.
    /// </summary>
    public bralaVik.Rejestry.Helpers.Licencja uLicencja
    {
      get
      {
        return this.licencja;
      }
      set
      {
        this.licencja = value;
      }
    }

    public bralaVik.Rejestry.Helpers.SMTP uSMTP
    {
      get
      {
        return this.smtp;
      }
      set
      {
        this.smtp = value;
      }
    }

    public bralaVik.Rejestry.Helpers.Produkty uProdukty
    {
      get
      {
        return this.produkty;
      }
      set
      {
        this.produkty = value;
      }
    }

    public bralaVik.Rejestry.Helpers.SMS uSMS
    {
      get
      {
        return this.sms;
      }
      set
      {
        this.sms = value;
      }
    }

    public bralaVik.Rejestry.Helpers.Webserwis uWebserwis
    {
      get
      {
        return this.webserwis;
      }
      set
      {
        this.webserwis = value;
      }
    }

    public bralaVik.Rejestry.Helpers.DB uDB
    {
      get
      {
        return this.db;
      }
      set
      {
        this.db = value;
      }
    }

    /// <summary>
    /// Like the settings helpers, the event log is not created here and must be supplied by the
    /// caller.
    /// </summary>
    public EventLogHelper evLog
    {
      get
      {
        return this.eventLog;
      }
      set
      {
        this.eventLog = value;
      }
    }

    /// <summary>
    /// The constructor explicitly sets this to false; EnableModuleInvoice and EnableBSW are not
    /// assigned there.
    /// </summary>
    public bool EnableB2B
    {
      get
      {
        return this.enableB2B;
      }
      set
      {
        this.enableB2B = value;
      }
    }

    public bool EnableModuleInvoice
    {
      get
      {
        return this.enableModuleInvoice;
      }
      set
      {
        this.enableModuleInvoice = value;
      }
    }

    public bool EnableBSW
    {
      get
      {
        return this.enableBSW;
      }
      set
      {
        this.enableBSW = value;
      }
    }

    /// <summary>
    /// Starts equal to the sklepId passed to the constructor, the same value stored in
    /// IdUstawienia, so the two differ only if one is changed later.
    /// </summary>
    public int ChangeSklepId
    {
      get
      {
        return this.changeSklepId;
      }
      set
      {
        this.changeSklepId = value;
      }
    }

    /// <summary>
    /// Backed by errMsg, which the constructor sets to an empty string, so an unchanged form
    /// reports "" rather than null.
    /// </summary>
    public string ErrMsg
    {
      get
      {
        return this.errMsg;
      }
      set
      {
        this.errMsg = value;
      }
    }

    /// <summary>
    /// connStr and connStrEmo are only stored, after InitializeComponent; the constructor opens no
    /// connection itself. sklepId seeds both IdUstawienia and ChangeSklepId.
    /// </summary>
    public sklep_ustawienia(string connStr, string connStrEmo, int sklepId)
    {
      // Runs before any field or control is set up, so it comes ahead of everything else in the
      // constructor.
      RuntimeGuard.Initialize();
      this.serviceCheck = new Helpers.ErrorService();
      // Both caches are keyed by an int and start empty; one maps to a status string and the other
      // to a decimal.
      this._serviceStatusCache = new Dictionary<int, string>();
      this._serviceMemoryCache = new Dictionary<int, decimal>();
      // The pending service action starts as Check.
      this.action = sklep_ustawienia.ServiceAction.Check;
      // The value 1 is also the Id of the first entry placed in lAppAPI below.
      this.AppAPI = 1;
      this.RabbitUser = string.Empty;
      this.RabbitPass = string.Empty;
      this.marketPlaceName = string.Empty;
      // Every list from here on is created empty, so code that enumerates them before they are
      // loaded sees zero items rather than null.
      this.lShopPays = new List<ShopStatus>();
      this.lShopDeliveries = new List<ShopStatus>();
      this.lShopChannels = new List<ShopStatus>();
      this.lOddzial = new List<ErpOddzial>();
      this.lShops = new List<sklepy>();
      // lShops and lAllShops are two separate list instances, so adding to one does not change the
      // other.
      this.lAllShops = new List<sklepy>();
      this.lProductParametr = new List<ProductParametr>();
      this.lCategoryOrder = new List<Record>();
      this.lCategoryDoc = new List<Record>();
      this.lCurrencies = new List<Record>();
      this.lPriceList = new List<Record>();
      this.lPriceLevel = new List<Record>();
      this.lGrupaTw = new List<Record>();
      this.lCustomerGroup = new List<Record>();
      this.lWarehouses = new List<Record>();
      this.lConfigureShop = new List<ConfigureStatus>();
      this.lFieldDodatkowe = new List<Record>();
      this.lRWIssueMethod = new List<Record>();
      this.lChannels = new List<Record>();
      this.lFiskalne = new List<Record>();
      this.lBankAccounts = new List<Record>();
      this.lAssignmentOfContract = new List<Record>();
      this.lFieldPackageNumber = new List<Record>();
      this.lFlagaAll = new List<Record>();
      this.lFlaga = new List<Record>();
      this.lDostepne = new List<Record>();
      this.lFieldPackageDate = new List<Record>();
      this.lFieldPackageSpedytor = new List<Record>();
      this.lFieldPackagePayment = new List<Record>();
      this.lFieldPackagePaymentInv = new List<Record>();
      this.lFieldMM = new List<Record>();
      this.lUserDocuments = new List<Record>();
      this.lReservationType = new List<Record>();
      this.lFieldPackageNumberInv = new List<Record>();
      this.lFieldPackageDateInv = new List<Record>();
      this.lFieldPackageSpedytorInv = new List<Record>();
      this.lFlags = new List<Flag>();
      this.lAPIs = new List<WebAPI>();
      this.lOnceUse = new List<jednorazowy>();
      this.lEvents = new List<status_msg>();
      this.lPrintTemplates = new List<wzorce_wydruku_mapa>();
      this.lSources = new List<Source>();
      this.lRotMaps = new List<rotacja_mapa>();
      this.lDocsExports = new List<documents_export>();
      this.lTaxMaps = new List<tax_map>();
      this.lWarehouseMaps = new List<magazyny_map>();
      this.lCurrencyRates = new List<currency_rate>();
      this.lUnits = new List<unit>();
      this.lAvailability = new List<sl_czas_realizacji>();
      this.lAvailabilityCB = new List<sl_czas_realizacji>();
      this.lAvailabilityCB2 = new List<sl_czas_realizacji>();
      this.lAvailabilityG = new List<sl_czas_realizacji>();
      this.lAvailabilityG2 = new List<sl_czas_realizacji>();
      this.lAvailabilityG3 = new List<sl_czas_realizacji>();
      this.newFields = new List<additional_field>();
      this.PaymentsErp = new List<ERPPayment>();
      this.lTyp = new List<czas_typ>();
      this.lAppUsers = new List<AppUser>();
      this.lCzasRealizacji = new List<czas_realizacji>();
      this.lStatusyFlaga = new List<statusy_flaga>();
      this.lFlagaWejscie = new List<flaga_wejscie>();
      this.lStatusy = new List<statusy>();
      // The DataSet starts with no tables.
      this.DSA = new DataSet();
      this.plikUwagi = string.Empty;
      this.fileUstawienia = string.Empty;
      this.lOtherSKU = new List<ShopStatus>();
      this.lOtherJM = new List<ShopStatus>();
      this.lSeries = new List<emoToolKit.Eksport.Interface.Documents.Series>();
      this.lShopStatus = new List<ShopStatus>();
      this.lKodyTransakcji = new List<Record>();
      // The fixed option lists below share one pattern: each entry pairs a numeric Id with a
      // display name taken from StringTable. The Ids are the values the code works with, and the
      // names are only what is shown. This one has Ids 1 and 2.
      this.lOrderType = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(-964981894 ^ -964977498)
        },
        new ShopStatus()
        {
          Id = 2,
          Name = StringTable.Get(1110435163 >> 1 ^ 555033087)
        }
      };
      // The Ids run 1 to 5 and then 7; there is no entry with Id 6.
      this.lAppAPI = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(2030507795 ^ 2030421139)
        },
        new ShopStatus()
        {
          Id = 2,
          Name = StringTable.Get(-522037702 + -1150407497 ^ -1672326823)
        },
        new ShopStatus()
        {
          Id = 3,
          Name = StringTable.Get(-(-1200021013) ^ 1199836639)
        },
        new ShopStatus()
        {
          Id = 4,
          Name = StringTable.Get(-1662317388 ^ -1662394548)
        },
        new ShopStatus()
        {
          Id = 5,
          Name = StringTable.Get(-128517176 - 580827904 ^ -709192482)
        },
        new ShopStatus()
        {
          Id = 7,
          Name = StringTable.Get(-927900915 ^ -927756505)
        }
      };
      // The Ids start at 0 here, unlike most lists that start at 1.
      this.lAvailType = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = 0,
          Name = StringTable.Get(-540666522 ^ -540753630)
        },
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(-1654867668 + -390412508 ^ -2045396722)
        },
        new ShopStatus()
        {
          Id = 2,
          Name = StringTable.Get(-540666522 ^ -540753664)
        },
        new ShopStatus()
        {
          Id = 3,
          Name = StringTable.Get(-927900915 ^ -927756427)
        }
      };
      // Three choices with Ids -1, 0 and 1.
      this.lReservation = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = -1,
          Name = StringTable.Get(-1884538447 ^ -1884361465)
        },
        new ShopStatus()
        {
          Id = 0,
          Name = StringTable.Get(1007504707 ^ 1007655325)
        },
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(-540666522 ^ -540753512)
        }
      };
      // Two map types with Ids 1 and 2.
      this.lTypeMaps = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(-2057204463 ^ -2057091611)
        },
        new ShopStatus()
        {
          Id = 2,
          Name = StringTable.Get(1080738299 ^ 1080562905)
        }
      };
      // Three input choices with Ids 1 to 3.
      this.lInput = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(-409491343 >> 4 ^ -25633597)
        },
        new ShopStatus()
        {
          Id = 2,
          Name = StringTable.Get(667917889 ^ 667827009)
        },
        new ShopStatus()
        {
          Id = 3,
          Name = StringTable.Get(-1587929863 + -342989866 ^ -1930799617)
        }
      };
      // Record takes its Id as int?, so each value is wrapped with new int?(...). The Ids run from
      // -1 to 3.
      this.lKSEF = new List<Record>()
      {
        new Record() { Id = new int?(-1), Name = StringTable.Get(-979295373 ^ -979136621) },
        new Record() { Id = new int?(0), Name = StringTable.Get(-923388974 ^ -923474288) },
        new Record() { Id = new int?(1), Name = StringTable.Get(-(-1200021013) ^ 1199836031) },
        new Record() { Id = new int?(2), Name = StringTable.Get(19939790 ^ 20091944) },
        new Record()
        {
          Id = new int?(3),
          Name = StringTable.Get(unchecked(2033425370 - -2017923009) ^ -243761985)
        }
      };
      // Unlike lKSEF, this list has Ids -1, 0, 1 and 3 and no entry with Id 2.
      this.lKSEFOrder = new List<Record>()
      {
        new Record() { Id = new int?(-1), Name = StringTable.Get(19939790 ^ 20114734) },
        new Record()
        {
          Id = new int?(0),
          Name = StringTable.Get(~1696788732 ^ -1696605631)
        },
        new Record() { Id = new int?(1), Name = StringTable.Get(974508747 ^ 974588557) },
        new Record() { Id = new int?(3), Name = StringTable.Get(1595347558 ^ 1595263516) }
      };
      // Four choices with Ids -1 through 2.
      this.lAddCustomerKSEF = new List<Record>()
      {
        new Record()
        {
          Id = new int?(-1),
          Name = StringTable.Get(~1977600581 ^ -1977444006)
        },
        new Record() { Id = new int?(0), Name = StringTable.Get(-(-1200021013) ^ 1199835991) },
        new Record()
        {
          Id = new int?(1),
          Name = StringTable.Get(-34411985 ^ -34590055)
        },
        new Record()
        {
          Id = new int?(2),
          Name = StringTable.Get(753739237 << 3 ^ 1735129026)
        }
      };
      // The Ids are not consecutive: 0, 1, 10, 20, 30 and 50.
      this.lSendToKsefPack = new List<Record>()
      {
        new Record()
        {
          Id = new int?(0),
          Name = StringTable.Get(-290642341 ^ -290455681)
        },
        new Record()
        {
          Id = new int?(1),
          Name = StringTable.Get(-(-1969079618) ^ 1969221720)
        },
        new Record()
        {
          Id = new int?(10),
          Name = StringTable.Get(-416782171 << 4 ^ 1921274734)
        },
        new Record()
        {
          Id = new int?(20),
          Name = StringTable.Get(unchecked(-1639282212 + -1865681284) ^ 789862686)
        },
        new Record()
        {
          Id = new int?(30),
          Name = StringTable.Get(2139043742 - 543309741 ^ 1595813567)
        },
        new Record()
        {
          Id = new int?(50),
          Name = StringTable.Get(753739237 << 3 ^ 1735128702)
        }
      };
      // These three lists are created empty here and then replaced with filled lists after
      // InitializeComponent; the others in this block stay empty.
      this.lReceiptType = new List<ShopStatus>();
      this.lOutPutDouments = new List<ShopStatus>();
      this.lTags = new List<ShopStatus>();
      this.lShopPrices = new List<ShopStatus>();
      this.lWarehouseEffect = new List<ShopStatus>();
      this.lMaps = new List<PaymentMap>();
      this.lPayments = new List<Payment>();
      this.lDeliveries = new List<subiekt2sklep.model.Delivery>();
      this.lDeliveryMaps = new List<DeliveryMap>();
      this.lPaymentType = new List<PaymentType>();
      this.lLogin = new List<LoginAllegro>();
      this.lUwagi = new List<uwagi>();
      this.lDicUwagi = new List<sl_uwagi>();
      this.lPrzydzial = new List<Przydzial>();
      this.checkedOptions = new List<ZaznaczoneOpcje>();
      this.TypWebserwisu = string.Empty;
      // A detached TreeNode with no children, not attached to any tree control at this point.
      this.pro = new TreeNode();
      this.errMsg = string.Empty;
      // Starts true; nothing else in this constructor changes it.
      this.pytaj = true;
      this.opis = string.Empty;
      this.kat = new List<int>();
      // The same shop id is stored in two places, and from here on they can be changed
      // independently.
      this.IdUstawienia = sklepId;
      this.ChangeSklepId = sklepId;
      this.EnableB2B = false;
      // All list and field setup above runs before the controls are created, so at this point the
      // lists exist and are empty. ConnStr and ConnStrEmo are not yet assigned.
      this.InitializeComponent();
      this.ToolTip();
      // Runs after InitializeComponent, because it works on the form once its controls exist.
      this.EnsureProgressUi();
      // The connection strings are stored only after the controls are built, so anything that runs
      // during InitializeComponent sees them unset.
      this.ConnStr = connStr;
      this.ConnStrEmo = connStrEmo;
      // Removes cbTypeAvailibility_SelectedValueChanged_1 from the combo box's
      // SelectedIndexChanged event, so later changes to its position do not run that handler
      // unless it is added again. If the handler was never subscribed, the C# -= on an event
      // leaves it unchanged.
      this.cbTypeAvailibility.SelectedIndexChanged -= new PositionChangedEventHandler(this.cbTypeAvailibility_SelectedValueChanged_1);
      // Replaces the empty list created earlier with a new instance holding two receipt types, Ids
      // 1 and 2.
      this.lReceiptType = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(974508747 ^ 974419477)
        },
        new ShopStatus()
        {
          Id = 2,
          Name = StringTable.Get(-2035247926 ^ -2035207734)
        }
      };
      // Like lReceiptType, this gets a new list instance with Ids 1 and 2.
      this.lOutPutDouments = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(-409491343 >> 4 ^ -25451559)
        },
        new ShopStatus()
        {
          Id = 2,
          Name = StringTable.Get(unchecked(-1639282212 + -1865681284) ^ 789862910)
        }
      };
      // Six warehouse effect options with Ids 0 through 5.
      this.lWarehouseEffect = new List<ShopStatus>()
      {
        new ShopStatus()
        {
          Id = 0,
          Name = StringTable.Get(-(-1200021013) ^ 1199835053)
        },
        new ShopStatus()
        {
          Id = 1,
          Name = StringTable.Get(-(-267271448) ^ 267183306)
        },
        new ShopStatus()
        {
          Id = 2,
          Name = StringTable.Get(-89649965 << 2 ^ -358422204)
        },
        new ShopStatus()
        {
          Id = 3,
          Name = StringTable.Get(1707421300 ^ 1707602996)
        },
        new ShopStatus()
        {
          Id = 4,
          Name = StringTable.Get(-405565599 ^ -405711597)
        },
        new ShopStatus()
        {
          Id = 5,
          Name = StringTable.Get(2036327462 >> 6 ^ 31958398)
        }
      };
      // The description is built from eight StringTable entries joined with Environment.NewLine.
      // After the fifth entry there are two line breaks in a row, which leaves one blank line
      // between the first five lines and the last three.
      this.txtBSWDesc.Text = StringTable.Get(-(-1435070091) ^ 1435219407) + Environment.NewLine + StringTable.Get(-1014335870 >> 4 ^ -63275858) + Environment.NewLine + StringTable.Get(-1659222003 ^ -1659333607) + Environment.NewLine + StringTable.Get(1080738299 ^ 1080565153) + Environment.NewLine + StringTable.Get(371333287 ^ 371246133) + Environment.NewLine + Environment.NewLine + StringTable.Get(296782995 - 122234325 ^ 174439032) + Environment.NewLine + StringTable.Get(-514442405 ^ -1983219735 ^ 1755222466) + Environment.NewLine + StringTable.Get(-34411985 ^ -34588685);
    }
  }
}
