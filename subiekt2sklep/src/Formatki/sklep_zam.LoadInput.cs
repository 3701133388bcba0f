/*
 * Declares the data holders that the sklep_zam form passes around, plus a helper class that reads
 * configuration rows for one settings id. LoadInput and LoadResult are property bags for the
 * inputs and outputs of a load run, and their constructors fill in defaults. Przydzial, FlagInput,
 * InputManyWarehouses, TowRezerwacja and Rezerwacja each hold a single row or a bundle of request
 * values. LoadConfiguration creates two database instances in its constructor from the two
 * connection strings it is given, and its query methods read only from the first one. It releases
 * both in Dispose, so its owner has to dispose it. When a query fails inside its try block, the
 * error is written to evLog if one is attached, and the caller gets an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Transactions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using emoToolKit;
using emoToolKit.Eksport.Interface.Zamowienia;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using HtmlAgilityPack;
using Newtonsoft.Json;
using subiekt2sklep.model;
using subiekt2sklep.Properties;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_zam : RadForm
    {
        /// <summary>
        /// Holds one allocation row of int counters and ids plus a list of group ids. Ustawienia,
        /// FlagaAlternative and Id are not touched by the constructor, so they read as the int
        /// default of 0 until a caller assigns them.
        /// </summary>
        public class Przydzial
        {
            private int _Ustawienia;

            private int _Orders;

            private int _Flaga;

            private int _FlagaAlternative;

            private int _Status;

            private int _Id;

            /// <summary>
            /// The setter swaps the whole list reference. A caller still holding the previous list
            /// keeps seeing the old contents, not the new ones.
            /// </summary>
            private List<int> _Grupy;

            public int Ustawienia
            {
                get
                {
                    return _Ustawienia;
                }
                set
                {
                    _Ustawienia = value;
                }
            }

            public int Orders
            {
                get
                {
                    return _Orders;
                }
                set
                {
                    _Orders = value;
                }
            }

            public int Flaga
            {
                get
                {
                    return _Flaga;
                }
                set
                {
                    _Flaga = value;
                }
            }

            public int FlagaAlternative
            {
                get
                {
                    return _FlagaAlternative;
                }
                set
                {
                    _FlagaAlternative = value;
                }
            }

            public int Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public int Id
            {
                get
                {
                    return _Id;
                }
                set
                {
                    _Id = value;
                }
            }

            public List<int> Grupy
            {
                get
                {
                    return _Grupy;
                }
                set
                {
                    _Grupy = value;
                }
            }

            /// <summary>
            /// Setting Orders, Flaga and Status to 0 gives the same values the runtime already
            /// assigns to int fields. The effect that matters is that Grupy starts as an empty
            /// list, so callers can Add to it or iterate it without a null check.
            /// </summary>
            public Przydzial()
            {
                Orders = 0;
                Flaga = 0;
                Status = 0;
                Grupy = new List<int>();
            }
        }

        /// <summary>
        /// Parameter bag for one load run. The nullable members MarketPlace and OneOrderID use null
        /// for "not chosen". The collaborators worker, evLog, uProdukty, uWebserwis, uSMTP and uSMS
        /// stay null until the caller supplies them.
        /// </summary>
        public class LoadInput
        {
            /// <summary>
            /// Holds long ids, whereas OneOrderIDs holds int ids. The two lists are separate, so
            /// copying ids from this list into OneOrderIDs means narrowing each long to int.
            /// </summary>
            private List<long> _ReprocessOrderIDs;

            /// <summary>
            /// A null value means no marketplace was set, while 0 is a real stored value that
            /// differs from null.
            /// </summary>
            private int? _MarketPlace;

            /// <summary>
            /// The constructor sets this to 3. An object initializer that sets Days still wins,
            /// because initializers run after the constructor body.
            /// </summary>
            private int _Days;

            private int _IdProgramu;

            private int _IdUstawienia;

            /// <summary>
            /// Left null by the constructor, so any use of it needs a null check unless the caller
            /// assigned it.
            /// </summary>
            private BackgroundWorker _worker;

            private EventLogHelper _evLog;

            private Produkty _uProdukty;

            private Webserwis _uWebserwis;

            private SMTP _uSMTP;

            private SMS _uSMS;

            private string _ConnStrEmo;

            private string _ConnStr;

            private string _ErpDB;

            private bool _ZamUpdate;

            /// <summary>
            /// The constructor never sets this, so it reads as DateTime.MinValue until assigned.
            /// </summary>
            private DateTime _ZamUpdateData;

            private bool _OneOrder;

            /// <summary>
            /// This is a single nullable id, separate from the OneOrderIDs list. The constructor
            /// leaves this one null and creates the list empty, and nothing in this class keeps the
            /// two in step.
            /// </summary>
            private int? _OneOrderID;

            private List<string> _OrderNumbers;

            private List<int> _OneOrderIDs;

            private List<string> _CurrentStates;

            /// <summary>
            /// This and the other bool switches below are not set by the constructor. A fresh
            /// LoadInput therefore has every WithOut, ForceUpdate, UpdateOrderOnly and
            /// IsCheckFileBWS switch set to false.
            /// </summary>
            private bool _WithOutPaymentTransaction;

            private bool _WithOutProcessing;

            private bool _ForceUpdate;

            private bool _UpdateOrderOnlyFlag;

            private bool _UpdateOrderOnlyPayment;

            private bool _UpdateOrderOnlyPackage;

            private bool _IsCheckFileBWS;

            /// <summary>
            /// ERP_DB is a separate field from ErpDB. Both start as string.Empty, and assigning one
            /// leaves the other unchanged.
            /// </summary>
            private string _ERP_DB;

            private string _License_User;

            private string _License_Pwd;

            public List<long> ReprocessOrderIDs
            {
                get
                {
                    return _ReprocessOrderIDs;
                }
                set
                {
                    _ReprocessOrderIDs = value;
                }
            }

            public int? MarketPlace
            {
                get
                {
                    return _MarketPlace;
                }
                set
                {
                    _MarketPlace = value;
                }
            }

            public int Days
            {
                get
                {
                    return _Days;
                }
                set
                {
                    _Days = value;
                }
            }

            public int IdProgramu
            {
                get
                {
                    return _IdProgramu;
                }
                set
                {
                    _IdProgramu = value;
                }
            }

            public int IdUstawienia
            {
                get
                {
                    return _IdUstawienia;
                }
                set
                {
                    _IdUstawienia = value;
                }
            }

            public BackgroundWorker worker
            {
                get
                {
                    return _worker;
                }
                set
                {
                    _worker = value;
                }
            }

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

            public Produkty uProdukty
            {
                get
                {
                    return _uProdukty;
                }
                set
                {
                    _uProdukty = value;
                }
            }

            public Webserwis uWebserwis
            {
                get
                {
                    return _uWebserwis;
                }
                set
                {
                    _uWebserwis = value;
                }
            }

            public SMTP uSMTP
            {
                get
                {
                    return _uSMTP;
                }
                set
                {
                    _uSMTP = value;
                }
            }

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

            public string ConnStrEmo
            {
                get
                {
                    return _ConnStrEmo;
                }
                set
                {
                    _ConnStrEmo = value;
                }
            }

            public string ConnStr
            {
                get
                {
                    return _ConnStr;
                }
                set
                {
                    _ConnStr = value;
                }
            }

            public string ErpDB
            {
                get
                {
                    return _ErpDB;
                }
                set
                {
                    _ErpDB = value;
                }
            }

            public bool ZamUpdate
            {
                get
                {
                    return _ZamUpdate;
                }
                set
                {
                    _ZamUpdate = value;
                }
            }

            public DateTime ZamUpdateData
            {
                get
                {
                    return _ZamUpdateData;
                }
                set
                {
                    _ZamUpdateData = value;
                }
            }

            public bool OneOrder
            {
                get
                {
                    return _OneOrder;
                }
                set
                {
                    _OneOrder = value;
                }
            }

            public int? OneOrderID
            {
                get
                {
                    return _OneOrderID;
                }
                set
                {
                    _OneOrderID = value;
                }
            }

            public List<string> OrderNumbers
            {
                get
                {
                    return _OrderNumbers;
                }
                set
                {
                    _OrderNumbers = value;
                }
            }

            public List<int> OneOrderIDs
            {
                get
                {
                    return _OneOrderIDs;
                }
                set
                {
                    _OneOrderIDs = value;
                }
            }

            public List<string> CurrentStates
            {
                get
                {
                    return _CurrentStates;
                }
                set
                {
                    _CurrentStates = value;
                }
            }

            public bool WithOutPaymentTransaction
            {
                get
                {
                    return _WithOutPaymentTransaction;
                }
                set
                {
                    _WithOutPaymentTransaction = value;
                }
            }

            public bool WithOutProcessing
            {
                get
                {
                    return _WithOutProcessing;
                }
                set
                {
                    _WithOutProcessing = value;
                }
            }

            public bool ForceUpdate
            {
                get
                {
                    return _ForceUpdate;
                }
                set
                {
                    _ForceUpdate = value;
                }
            }

            public bool UpdateOrderOnlyFlag
            {
                get
                {
                    return _UpdateOrderOnlyFlag;
                }
                set
                {
                    _UpdateOrderOnlyFlag = value;
                }
            }

            public bool UpdateOrderOnlyPayment
            {
                get
                {
                    return _UpdateOrderOnlyPayment;
                }
                set
                {
                    _UpdateOrderOnlyPayment = value;
                }
            }

            public bool UpdateOrderOnlyPackage
            {
                get
                {
                    return _UpdateOrderOnlyPackage;
                }
                set
                {
                    _UpdateOrderOnlyPackage = value;
                }
            }

            public bool IsCheckFileBWS
            {
                get
                {
                    return _IsCheckFileBWS;
                }
                set
                {
                    _IsCheckFileBWS = value;
                }
            }

            public string ERP_DB
            {
                get
                {
                    return _ERP_DB;
                }
                set
                {
                    _ERP_DB = value;
                }
            }

            public string License_User
            {
                get
                {
                    return _License_User;
                }
                set
                {
                    _License_User = value;
                }
            }

            public string License_Pwd
            {
                get
                {
                    return _License_Pwd;
                }
                set
                {
                    _License_Pwd = value;
                }
            }

            /// <summary>
            /// Every list is created empty and every string is set to string.Empty, so a default
            /// LoadInput can be read without null checks on those members. Days starts at 3,
            /// OneOrderID and MarketPlace stay null, and ZamUpdateData stays at DateTime.MinValue.
            /// </summary>
            public LoadInput()
            {
                ReprocessOrderIDs = new List<long>();
                Days = 3;
                ErpDB = string.Empty;
                OrderNumbers = new List<string>();
                OneOrderIDs = new List<int>();
                CurrentStates = new List<string>();
                ERP_DB = string.Empty;
                License_User = string.Empty;
                License_Pwd = string.Empty;
            }
        }

        /// <summary>
        /// Carries what a load run produced back to its caller. iloscZamowien and checkFlag keep
        /// their defaults of 0 and false unless they are assigned.
        /// </summary>
        public class LoadResult
        {
            private int _iloscZamowien;

            private List<bralaVik.web.OrderViewModel> _showOrder;

            /// <summary>
            /// The element type is the Flag nested in UniversalControl, written out in full. It is
            /// a different type from subiekt2sklep.model.Flag, which LoadConfiguration.GetFlags
            /// returns, so lists of one cannot be assigned to the other.
            /// </summary>
            private List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> _lERPFlags;

            private bool _checkFlag;

            private List<dok> _lOrders;

            /// <summary>
            /// Starts as string.Empty, so a caller can test its length without checking for null
            /// first.
            /// </summary>
            private string _errMsg;

            private List<Przydzial> _lPrzydzial;

            public int iloscZamowien
            {
                get
                {
                    return _iloscZamowien;
                }
                set
                {
                    _iloscZamowien = value;
                }
            }

            public List<bralaVik.web.OrderViewModel> showOrder
            {
                get
                {
                    return _showOrder;
                }
                set
                {
                    _showOrder = value;
                }
            }

            public List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> lERPFlags
            {
                get
                {
                    return _lERPFlags;
                }
                set
                {
                    _lERPFlags = value;
                }
            }

            public bool checkFlag
            {
                get
                {
                    return _checkFlag;
                }
                set
                {
                    _checkFlag = value;
                }
            }

            public List<dok> lOrders
            {
                get
                {
                    return _lOrders;
                }
                set
                {
                    _lOrders = value;
                }
            }

            public string errMsg
            {
                get
                {
                    return _errMsg;
                }
                set
                {
                    _errMsg = value;
                }
            }

            public List<Przydzial> lPrzydzial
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

            /// <summary>
            /// Only lERPFlags and errMsg get values here. showOrder, lOrders and lPrzydzial stay
            /// null, so calling Add on one of them before assigning a list throws
            /// NullReferenceException.
            /// </summary>
            public LoadResult()
            {
                lERPFlags = new List<emoToolKit.Parcel.Formatki.UniversalControl.Flag>();
                errMsg = string.Empty;
            }
        }

        /// <summary>
        /// Bundles values for one request: a connection string, a master database name, a list of
        /// further database names, warehouse entries, SKU strings, and the current symbol,
        /// marketplace and marker choice.
        /// </summary>
        public class InputManyWarehouses
        {
            private int _IdProgramu;

            private string _ConnStr;

            private List<string> _wieleBaz;

            /// <summary>
            /// lMagazyny and SKUs are public fields rather than properties. Reflection that only
            /// enumerates properties, such as Type.GetProperties, will not see them, although it
            /// sees every other member here.
            /// </summary>
            public List<magazyny_kolejnosc> lMagazyny;

            private string _masterDB;

            public List<string> SKUs;

            private int _IdUstawienia;

            private string _aktSymbolProduktu;

            private int _MarketPlaceId;

            private string _WyborZnacznika;

            private string _EmoStan;

            private EventLogHelper _evLog;

            public int IdProgramu
            {
                get
                {
                    return _IdProgramu;
                }
                set
                {
                    _IdProgramu = value;
                }
            }

            public string ConnStr
            {
                get
                {
                    return _ConnStr;
                }
                set
                {
                    _ConnStr = value;
                }
            }

            public List<string> wieleBaz
            {
                get
                {
                    return _wieleBaz;
                }
                set
                {
                    _wieleBaz = value;
                }
            }

            public string masterDB
            {
                get
                {
                    return _masterDB;
                }
                set
                {
                    _masterDB = value;
                }
            }

            public int IdUstawienia
            {
                get
                {
                    return _IdUstawienia;
                }
                set
                {
                    _IdUstawienia = value;
                }
            }

            public string aktSymbolProduktu
            {
                get
                {
                    return _aktSymbolProduktu;
                }
                set
                {
                    _aktSymbolProduktu = value;
                }
            }

            public int MarketPlaceId
            {
                get
                {
                    return _MarketPlaceId;
                }
                set
                {
                    _MarketPlaceId = value;
                }
            }

            public string WyborZnacznika
            {
                get
                {
                    return _WyborZnacznika;
                }
                set
                {
                    _WyborZnacznika = value;
                }
            }

            public string EmoStan
            {
                get
                {
                    return _EmoStan;
                }
                set
                {
                    _EmoStan = value;
                }
            }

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
            /// The three collections start empty so callers can add to them directly. All strings
            /// and evLog stay null, and IdProgramu, IdUstawienia and MarketPlaceId stay 0.
            /// </summary>
            public InputManyWarehouses()
            {
                wieleBaz = new List<string>();
                lMagazyny = new List<magazyny_kolejnosc>();
                SKUs = new List<string>();
            }
        }

        /// <summary>
        /// Row holder with two int ids and a decimal. It has no constructor, so a new instance
        /// reads 0, 0 and 0m until it is filled, and an id that was never filled cannot be told
        /// apart from a real 0.
        /// </summary>
        public class TowRezerwacja
        {
            private int _st_TowId;

            private int _st_MagId;

            private decimal _st_StanRez;

            public int st_TowId
            {
                get
                {
                    return _st_TowId;
                }
                set
                {
                    _st_TowId = value;
                }
            }

            public int st_MagId
            {
                get
                {
                    return _st_MagId;
                }
                set
                {
                    _st_MagId = value;
                }
            }

            public decimal st_StanRez
            {
                get
                {
                    return _st_StanRez;
                }
                set
                {
                    _st_StanRez = value;
                }
            }
        }

        /// <summary>
        /// Row holder with a document id, two strings and two decimals. With no constructor,
        /// dok_NrPelny and kh_Symbol start null rather than empty, unlike the strings in FlagInput
        /// and LoadInput, which are preset to string.Empty.
        /// </summary>
        public class Rezerwacja
        {
            private int _dok_Id;

            private string _dok_NrPelny;

            private string _kh_Symbol;

            private decimal _Zarezerwowano;

            private decimal _Zamowiono;

            public int dok_Id
            {
                get
                {
                    return _dok_Id;
                }
                set
                {
                    _dok_Id = value;
                }
            }

            public string dok_NrPelny
            {
                get
                {
                    return _dok_NrPelny;
                }
                set
                {
                    _dok_NrPelny = value;
                }
            }

            public string kh_Symbol
            {
                get
                {
                    return _kh_Symbol;
                }
                set
                {
                    _kh_Symbol = value;
                }
            }

            public decimal Zarezerwowano
            {
                get
                {
                    return _Zarezerwowano;
                }
                set
                {
                    _Zarezerwowano = value;
                }
            }

            public decimal Zamowiono
            {
                get
                {
                    return _Zamowiono;
                }
                set
                {
                    _Zamowiono = value;
                }
            }
        }

        /// <summary>
        /// GetFlag fills this type from a raw SQL result. Entity Framework's SqlQuery matches
        /// result columns to these property names, so renaming a property without changing the
        /// query's column names breaks the mapping for that column.
        /// </summary>
        public class FlagInput
        {
            private int _Flaga;

            private int _Status;

            private string _Delivery;

            private string _Payment;

            private int _Priority;

            public int Flaga
            {
                get
                {
                    return _Flaga;
                }
                set
                {
                    _Flaga = value;
                }
            }

            public int Status
            {
                get
                {
                    return _Status;
                }
                set
                {
                    _Status = value;
                }
            }

            public string Delivery
            {
                get
                {
                    return _Delivery;
                }
                set
                {
                    _Delivery = value;
                }
            }

            public string Payment
            {
                get
                {
                    return _Payment;
                }
                set
                {
                    _Payment = value;
                }
            }

            public int Priority
            {
                get
                {
                    return _Priority;
                }
                set
                {
                    _Priority = value;
                }
            }

            /// <summary>
            /// Delivery and Payment start as string.Empty. When GetFlag materialises rows, the
            /// values read from the query replace these defaults.
            /// </summary>
            public FlagInput()
            {
                Delivery = string.Empty;
                Payment = string.Empty;
            }
        }

        public partial class LoadConfiguration : IDisposable
        {
            /// <summary>
            /// Built from connStrEmo, and used by all three query methods below.
            /// </summary>
            private ralrotro _db;

            /// <summary>
            /// Built from connStr, and disposed together with _db.
            /// </summary>
            private ralrotro _dbERP;

            private string ConnStrEmo;

            /// <summary>
            /// Fixed at construction, so one instance always queries for the same settings id. Each
            /// query method below passes it to the database in its own way.
            /// </summary>
            private int IdUstawienia;

            private string ConnStr;

            /// <summary>
            /// This may stay null. Every catch block below checks it before writing, so a missing
            /// logger does not cause a second exception.
            /// </summary>
            private EventLogHelper _evLog;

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
            /// Both database instances are created right away and stay alive until Dispose. Mind
            /// the mapping: connStr feeds _dbERP and connStrEmo feeds _db, the opposite of the
            /// parameter order.
            /// </summary>
            public LoadConfiguration(int idUstawienia, string connStr, string connStrEmo)
            {
                ConnStr = connStr;
                ConnStrEmo = connStrEmo;
                IdUstawienia = idUstawienia;
                _db = new ralrotro(ConnStrEmo);
                _dbERP = new ralrotro(ConnStr);
            }

            /// <summary>
            /// Releases both instances. A Get method called after this meets a disposed instance,
            /// which throws inside its try block, so that method logs the error and returns an
            /// empty list.
            /// </summary>
            public void Dispose()
            {
                _db?.Dispose();
                _dbERP?.Dispose();
            }

            /// <summary>
            /// Runs raw SQL with IdUstawienia as its positional parameter and maps each row onto
            /// FlagInput by column name. ToList sits inside the try, so both executing the query
            /// and reading its rows are covered by the catch.
            /// </summary>
            public List<FlagInput> GetFlag()
            {
                List<FlagInput> list = new List<FlagInput>();
                try
                {
                    string sql = ProtectedStrings.Get(1872441018 ^ 1871775696);
                    // SqlQuery binds IdUstawienia as a parameter instead of placing it in the
                    // text, so the command text is the same for every settings id. Without ToList
                    // the query would only run later, when enumerated, outside this try block.
                    return _db.Database.SqlQuery<FlagInput>(sql, IdUstawienia).ToList();
                }
                catch (Exception arg)
                {
                    // Without an attached evLog the exception is dropped. The caller then sees
                    // only an empty list, which looks the same as a settings id that has no rows.
                    if (evLog != null)
                    {
                        evLog.WriteEntry(ProtectedStrings.Get(-319841380 ^ -320491494) + arg.Message, EventLogEntryType.Error);
                    }
                }
                // Reached only after an exception. On success, the return inside the try has
                // already left the method with the query's own list.
                return list;
            }

            /// <summary>
            /// Follows the same pattern as GetFlag, but the settings id is put into the command
            /// text itself and SqlQuery receives no parameters. Rows map by column name onto
            /// WzorzecWydruku.
            /// </summary>
            public List<lormeVan.Set.Faktury.WzorzecWydruku> GetWzorce()
            {
                List<lormeVan.Set.Faktury.WzorzecWydruku> list = new List<lormeVan.Set.Faktury.WzorzecWydruku>();
                try
                {
                    // string.Format replaces the format items in the text with IdUstawienia; for
                    // example, an id of 7 becomes the character 7 inside the SQL. Any literal
                    // braces in the text would have to be doubled for Format to accept it, or it
                    // throws FormatException, which this catch then swallows.
                    string sql = string.Format(ProtectedStrings.Get(~-1047045516 ^ 1046646343), IdUstawienia);
                    return _db.Database.SqlQuery<lormeVan.Set.Faktury.WzorzecWydruku>(sql).ToList();
                }
                catch (Exception arg)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry(ProtectedStrings.Get(2030507795 ^ 2030910021) + arg.Message, EventLogEntryType.Error);
                    }
                }
                // An empty list from this line means the query failed. A successful query that
                // matches no rows returns its own empty list from inside the try.
                return list;
            }

            /// <summary>
            /// Uses LINQ to Entities instead of raw SQL. The Where on flag_Setting is translated
            /// into SQL and runs when ToList is called, so the filtering happens in the database.
            /// IdUstawienia is read from the field when the query is built.
            /// </summary>
            public List<subiekt2sklep.model.Flag> GetFlags()
            {
                List<subiekt2sklep.model.Flag> list = new List<subiekt2sklep.model.Flag>();
                try
                {
                    return _db.Flags.Where((subiekt2sklep.model.Flag fg) => fg.flag_Setting == IdUstawienia).ToList();
                }
                catch (Exception arg)
                {
                    // Reassigning list gives the same result as returning the list created above:
                    // either way the caller gets a new empty list.
                    list = new List<subiekt2sklep.model.Flag>();
                    if (evLog != null)
                    {
                        evLog.WriteEntry(ProtectedStrings.Get(-1765373311 ^ -1764972749) + arg.Message, EventLogEntryType.Error);
                    }
                }
                return list;
            }
        }
    }
}
