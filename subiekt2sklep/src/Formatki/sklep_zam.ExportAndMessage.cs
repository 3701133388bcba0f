/*
 * Holds the nested data-carrier types of the sklep_zam form: input and result bags for an export
 * run (ExportInput, ExportResult), a mapping container (SetWarehouse), an order-number record
 * (WhatNumber), and input and result bags for a message send (MessageInput, MessageResult, Msg).
 * Apart from the public field AlwaysSendStatus, every member is a get/set pair over a private
 * field with no validation, so whatever a caller assigns, null included, is stored and returned
 * unchanged. Only ExportInput and SetWarehouse have constructors, and both pre-create collections;
 * the other types hold language defaults until a caller fills them in.
 */
using valroDex;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using lormeVan;
using lormeVan.Magazyny;
using lormeVan.Set;
using lormeVan.Set.PZ;
using lormeVan.Set.Zamowienia;
using emoToolKit.AutomaticAction;
using emoToolKit.objekty.ERP;
using HtmlAgilityPack;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using subiekt2sklep.model;
using subiekt2sklep.Properties;
using emoToolKit;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;


/*Deklaracja przestrzeni nazw (Namespace) */
namespace subiekt2sklep.Formatki {
    public partial class sklep_zam : RadForm
    {
        public partial class ExportInput
        {
            /// <summary>
            /// Each field is read and written only through the matching public property below; no
            /// property checks or transforms its value, so a null connection string or list passes
            /// through unchanged to whatever reads it.
            /// </summary>
            private EventLogHelper _evLog;
            private SMS _uSMS;
            /// <summary>
            /// The setter stores the reference it is given, so the list is shared with the caller
            /// and later additions on either side are visible to both; the constructor does not
            /// create this list, so it stays null until assigned.
            /// </summary>
            private List<sklep_zam.Przydzial> _lPrzydzial;
            /// <summary>
            /// dur and dus back License_User and License_Pwd respectively; the field names do not
            /// match the property names, so search by property name when tracing where these values
            /// are set.
            /// </summary>
            private string dur;
            private string dus;
            /// <summary>
            /// OneOrder and OneOrderID are independent: setting one never changes the other,
            /// OneOrder starts false and OneOrderID starts null, so code reading them has to check
            /// both itself.
            /// </summary>
            private bool _oneOrder;
            private int? _oneOrderID;
            private bool _unlockBSW;
            private string _connStrEmo;
            private string _connStr;
            /// <summary>
            /// Both DateTime fields start as DateTime.MinValue until assigned, so a comparison
            /// against any real date treats an unset value as earlier.
            /// </summary>
            private DateTime _zamUpdateData;
            private DateTime _timeStart;

            public EventLogHelper evLog
            {
                get
                {
                    return _evLog;
                }
                set
                {
                    _evLog = value;
                }
            }

            /// <summary>
            /// Neither this setter nor MessageInput.uSMS copies, so if one SMS object is assigned
            /// to both, they refer to the same instance.
            /// </summary>
            public SMS uSMS
            {
                get
                {
                    return _uSMS;
                }
                set
                {
                    _uSMS = value;
                }
            }

            public List<sklep_zam.Przydzial> lPrzydzial
            {
                get
                {
                    return _lPrzydzial;
                }
                set
                {
                    _lPrzydzial = value;
                }
            }

            public string License_User
            {
                get
                {
                    return dur;
                }
                set
                {
                    dur = value;
                }
            }

            public string License_Pwd
            {
                get
                {
                    return dus;
                }
                set
                {
                    dus = value;
                }
            }

            public bool OneOrder
            {
                get
                {
                    return _oneOrder;
                }
                set
                {
                    _oneOrder = value;
                }
            }

            public int? OneOrderID
            {
                get
                {
                    return _oneOrderID;
                }
                set
                {
                    _oneOrderID = value;
                }
            }

            public bool UnlockBSW
            {
                get
                {
                    return _unlockBSW;
                }
                set
                {
                    _unlockBSW = value;
                }
            }

            public string ConnStrEmo
            {
                get
                {
                    return _connStrEmo;
                }
                set
                {
                    _connStrEmo = value;
                }
            }

            public string ConnStr
            {
                get
                {
                    return _connStr;
                }
                set
                {
                    _connStr = value;
                }
            }

            public DateTime ZamUpdateData
            {
                get
                {
                    return _zamUpdateData;
                }
                set
                {
                    _zamUpdateData = value;
                }
            }

            public DateTime TimeStart
            {
                get
                {
                    return _timeStart;
                }
                set
                {
                    _timeStart = value;
                }
            }

            /// <summary>
            /// Pre-creates these four members so a fresh ExportInput never holds null for them:
            /// WersjaNexo and ErpDB become empty strings, and showOrder and lOrders become empty
            /// lists that callers can add to directly; every other field keeps its default (null
            /// references, false, null for OneOrderID, MinValue for dates).
            /// </summary>
            public ExportInput()
            {
                WersjaNexo = string.Empty;
                ErpDB = string.Empty;
                showOrder = new List<bralaVik.web.OrderViewModel>();
                lOrders = new List<dok>();
            }
        }

        /// <summary>
        /// Has no constructor, so a new ExportResult has showReport null, przerwij false and errMsg
        /// null; code that adds to showReport must assign a list first or it gets a
        /// NullReferenceException.
        /// </summary>
        public class ExportResult
        {
            private List<ReportViewModel> showReportValue;
            private bool przerwijValue;
            private string errMsgValue;

            public List<ReportViewModel> showReport
            {
                get
                {
                    return showReportValue;
                }
                set
                {
                    showReportValue = value;
                }
            }

            public bool przerwij
            {
                get
                {
                    return przerwijValue;
                }
                set
                {
                    przerwijValue = value;
                }
            }

            public string errMsg
            {
                get
                {
                    return errMsgValue;
                }
                set
                {
                    errMsgValue = value;
                }
            }
        }

        public class SetWarehouse
        {
            private string deliveryName;
            private List<MapWarehouseViewModel> mapDelivery;
            /// <summary>
            /// State is a plain int with default 0; nothing here restricts its range or ties it to
            /// the mapping lists.
            /// </summary>
            private int state;
            private string source;
            private string sourceId;
            private List<statusy> mapStatus;
            private List<model.Source> mapSource;

            public string DeliveryName
            {
                get
                {
                    return deliveryName;
                }
                set
                {
                    deliveryName = value;
                }
            }

            public List<MapWarehouseViewModel> MapDelivery
            {
                get
                {
                    return mapDelivery;
                }
                set
                {
                    mapDelivery = value;
                }
            }

            public int State
            {
                get
                {
                    return state;
                }
                set
                {
                    state = value;
                }
            }

            public string Source
            {
                get
                {
                    return source;
                }
                set
                {
                    source = value;
                }
            }

            public string SourceId
            {
                get
                {
                    return sourceId;
                }
                set
                {
                    sourceId = value;
                }
            }

            public List<statusy> MapStatus
            {
                get
                {
                    return mapStatus;
                }
                set
                {
                    mapStatus = value;
                }
            }

            public List<model.Source> MapSource
            {
                get
                {
                    return mapSource;
                }
                set
                {
                    mapSource = value;
                }
            }

            /// <summary>
            /// Creates the three mapping lists up front, so MapDelivery, MapStatus and MapSource
            /// are never null on a new instance and can be iterated or added to right away;
            /// DeliveryName, Source and SourceId still start null, and State starts at 0.
            /// </summary>
            public SetWarehouse()
            {
                mapDelivery = new List<MapWarehouseViewModel>();
                mapStatus = new List<statusy>();
                mapSource = new List<model.Source>();
            }
        }

        /// <summary>
        /// No constructor: the four string properties start null and OrderId starts at 0, so an
        /// OrderId of 0 looks the same whether it was assigned or never set.
        /// </summary>
        public class WhatNumber
        {
            private string orderNumberReplace;
            private string orderNumber;
            private string guid;
            private string webserwis;
            /// <summary>
            /// OrderId is a long, so an int converts to it implicitly, but a consumer that needs an
            /// int must cast explicitly, and a value above Int32.MaxValue, such as 3000000000, does
            /// not fit.
            /// </summary>
            private long orderId;
            public string OrderNumberReplace
            {
                get
                {
                    return orderNumberReplace;
                }
                set
                {
                    orderNumberReplace = value;
                }
            }

            public string OrderNumber
            {
                get
                {
                    return orderNumber;
                }
                set
                {
                    orderNumber = value;
                }
            }

            public string GUID
            {
                get
                {
                    return guid;
                }
                set
                {
                    guid = value;
                }
            }

            public string Webserwis
            {
                get
                {
                    return webserwis;
                }
                set
                {
                    webserwis = value;
                }
            }

            public long OrderId
            {
                get
                {
                    return orderId;
                }
                set
                {
                    orderId = value;
                }
            }
        }

        /// <summary>
        /// Carries the inputs for a single message send: the msg object, order lines, status, sum,
        /// settings id, marketplace and COD flags, plus the helper references uProdukty,
        /// uWebserwis, uSMS, uSMTP and evLog.
        /// </summary>
        public class MessageInput
        {
            /// <summary>
            /// AlwaysSendStatus is a public field, not a property like the other members, so it is
            /// read and written directly; it defaults to false.
            /// </summary>
            public bool AlwaysSendStatus;
            /// <summary>
            /// cod is a nullable bool, so COD has three states: null, true and false; it starts as
            /// null, and code reading it must handle null separately from false.
            /// </summary>
            private bool? cod;
            private int marketPlace;
            private bool isOrderEvent;
            private MakeOrderMsg msgValue;
            private string connStrEmo;
            /// <summary>
            /// lines, msg, ConnStrEmo and the helper references start null because the class has no
            /// constructor, so each must be assigned before anything dereferences it.
            /// </summary>
            private List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> linesValue;
            /// <summary>
            /// statusValue, sumaValue, marketPlace and idUstawienia all start at 0; suma is a
            /// decimal, so an amount such as 19.99 keeps its exact decimal digits instead of
            /// gaining binary rounding error.
            /// </summary>
            private int statusValue;
            private decimal sumaValue;
            private int idUstawienia;
            private bralaVik.Rejestry.Helpers.Produkty uProduktyValue;
            private Webserwis uWebserwisValue;
            private SMS uSMSValue;
            private SMTP uSMTPValue;
            private EventLogHelper evLogValue;

            public bool? COD
            {
                get
                {
                    return cod;
                }
                set
                {
                    cod = value;
                }
            }

            public int MarketPlace
            {
                get
                {
                    return marketPlace;
                }
                set
                {
                    marketPlace = value;
                }
            }

            public bool IsOrderEvent
            {
                get
                {
                    return isOrderEvent;
                }
                set
                {
                    isOrderEvent = value;
                }
            }

            public MakeOrderMsg msg
            {
                get
                {
                    return msgValue;
                }
                set
                {
                    msgValue = value;
                }
            }

            public string ConnStrEmo
            {
                get
                {
                    return connStrEmo;
                }
                set
                {
                    connStrEmo = value;
                }
            }

            public List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> lines
            {
                get
                {
                    return linesValue;
                }
                set
                {
                    linesValue = value;
                }
            }

            public int status
            {
                get
                {
                    return statusValue;
                }
                set
                {
                    statusValue = value;
                }
            }

            public decimal suma
            {
                get
                {
                    return sumaValue;
                }
                set
                {
                    sumaValue = value;
                }
            }

            public int IdUstawienia
            {
                get
                {
                    return idUstawienia;
                }
                set
                {
                    idUstawienia = value;
                }
            }

            public bralaVik.Rejestry.Helpers.Produkty uProdukty
            {
                get
                {
                    return uProduktyValue;
                }
                set
                {
                    uProduktyValue = value;
                }
            }

            public Webserwis uWebserwis
            {
                get
                {
                    return uWebserwisValue;
                }
                set
                {
                    uWebserwisValue = value;
                }
            }

            public SMS uSMS
            {
                get
                {
                    return uSMSValue;
                }
                set
                {
                    uSMSValue = value;
                }
            }

            public SMTP uSMTP
            {
                get
                {
                    return uSMTPValue;
                }
                set
                {
                    uSMTPValue = value;
                }
            }

            public EventLogHelper evLog
            {
                get
                {
                    return evLogValue;
                }
                set
                {
                    evLogValue = value;
                }
            }
        }

        /// <summary>
        /// Result starts false and errMsg null until the code producing the result sets them; both
        /// are plain storage with no link between them, so an error message can be set while Result
        /// is true.
        /// </summary>
        public class MessageResult
        {
            private bool result;
            private string errMsgValue;

            public bool Result
            {
                get
                {
                    return result;
                }
                set
                {
                    result = value;
                }
            }

            public string errMsg
            {
                get
                {
                    return errMsgValue;
                }
                set
                {
                    errMsgValue = value;
                }
            }
        }

        /// <summary>
        /// Same shape as MessageResult, with Error and Message; Error starts false and Message
        /// null, and setting one does not affect the other.
        /// </summary>
        public class Msg
        {
            private bool error;
            private string message;

            public bool Error
            {
                get
                {
                    return error;
                }
                set
                {
                    error = value;
                }
            }

            public string Message
            {
                get
                {
                    return message;
                }
                set
                {
                    message = value;
                }
            }
        }
    }
}
