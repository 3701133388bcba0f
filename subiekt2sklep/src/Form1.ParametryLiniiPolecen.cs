/*
 * Holds the command-line run settings and small helper types for the main form, plus three startup
 * routines. The nested parametryLiniiPolecen class keeps every option as a public static field, so
 * the values are shared by the whole process, and code that reads them before they are set sees
 * the defaults initialised here. InputScheduler bundles connections, helpers and a
 * BackgroundWorker into one object that can be passed around. EmoTSMI and EmoShippingTSMI are menu
 * items that carry record identifiers next to their caption. letsGo runs pending installs and
 * shows their messages on the form's thread, while setFirstStart and letsGoChecked each delegate
 * to a single call.
 */
using valroDex.Connection;
using valroDex.Connection.Configuration;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Rejestry;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using lormeVan.Get;
using lormeVan.Get.Produkty;
using lormeVan.Set;
using lormeVan.Set.Zamowienia;
using emoToolKit.DataNew;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Login;
using emoToolKit.Eksport.Interface.Status;
using emoToolKit.formatki;
using static emoToolKit.formatki.firma_licencja;
using static emoToolKit.objekty.licencje;
using HtmlAgilityPack;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;
using Telerik.Windows.Documents.Core;
using Telerik.Windows.Documents.Fixed;
using Telerik.Windows.Documents.Fixed.FormatProviders.Html;
using Telerik.Windows.Documents.Fixed.FormatProviders.Pdf;
using Telerik.Windows.Documents.Fixed.Model;
using Z.EntityFramework.Extensions;

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using subiekt2sklep.model;


using Document = subiekt2sklep.model.Document;
using DateTime = System.DateTime;
using Guid = System.Guid;
using Int32 = System.Int32;
using Int64 = System.Int64;
using String = System.String;
using System.IO.Compression;
using subiekt2sklep.Helpers;
using EventLogHelper = bralaVik.Helpers.EventLogHelper;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static fields are initialised once, on first use of the class, and are shared by all
        /// code in the process. Nothing in this class resets them, so values set in one run remain
        /// for any later run in the same process.
        /// </summary>
        public class parametryLiniiPolecen
        {
            /// <summary>
            /// The default command is Produkty and the default Allegro command is
            /// AktualizacjaAllegro. Both stay in effect unless something assigns another Polecenia
            /// value.
            /// </summary>
            public static Polecenia Polecenie = Polecenia.Produkty;
            public static Polecenia PolecenieAllegro = Polecenia.AktualizacjaAllegro;

            /// <summary>
            /// Dokładna (value 1) is set explicitly because default(Metody) would be 0, which names
            /// no member.
            /// </summary>
            public static Metody Metoda = Metody.Dokładna;
            public static allegro_api.obiekty.Allegro.szablon.TrybPracy TrybPracyAllegro = allegro_api.obiekty.Allegro.szablon.TrybPracy.Importuj;
            public static bool ProduktyRoznica = false;
            public static bool ReprocessIncompleteOrders = false;
            public static int ProduktyRoznicaCzas = 0;
            public static int Days = 0;
            public static int HowManyOrders = 0;

            public static String ProduktyRoznicaJednostka = String.Empty;
            public static bool UkryjNiedostepne = false;
            public static bool AddOnlyNewProduct = false;
            public static bool UkryjNiezaktualizowane = false;
            public static bool BezZdjec = false;
            public static bool UsunZdjecia = false;
            public static bool Update = false;
            public static bool EOrder = false;
            public static Int32 EOrderType = 0;
            public static bool ForceUpdate = false;
            public static bool UnlockBSW = false;
            public static bool WithOutLockBSW = false;
            public static bool AddToQueue = false;
            public static bool OnlyDifference = false;
            public static bool OnlyNotExists = false;
            public static bool UpdateOrderShopStatus = false;

            public static bool UpdateOrderOnlyFlag = false;
            public static bool UpdateOrderOnlyPayment = false;
            public static bool UpdateOrderOnlyPackage = false;

            public static bool WithOutPaymentTransaction = false;
            public static bool Exit = false;
            public static bool WithOutDebug = false;
            public static bool IsNumber = false;
            public static bool Close = false;
            public static int ExitCode = 0;
            public static bool WymusAtrybuty = false;
            /// <summary>
            /// The pair starts as 0 and 10000000, and code comparing against them sees that span
            /// until either field is changed.
            /// </summary>
            public static int IsQty = 0;
            public static int IsQtyTo = 10000000;
            /// <summary>
            /// DateTime.Now is read when the class is first touched, not when a command runs. A
            /// long-lived process therefore keeps that earlier time until UpdateData is reassigned.
            /// </summary>
            public static DateTime UpdateData = DateTime.Now;
            public static Int32 Sklep = 0;
            /// <summary>
            /// These are shared mutable lists. Entries added by one caller stay visible to every
            /// later reader, and List&lt;T&gt; does no locking for concurrent writers.
            /// </summary>
            public static List<Int32> MarketPlaceIDs = new List<Int32>();
            public static bool AllMarketPlaces = false;
            public static String errMsg = String.Empty;
            public static String Ustawienie = String.Empty;
            public static bool TylkoAktualizacja = false;
            public static bool AllegroSprawdz = false;
            public static bool OnlyInvoiceEmail = false;
            public static bool NotSent = false;
            public static bool OnlyInvoice = false;
            public static bool OnlyMM = false;
            public static bool OnlyEAN = false;
            public static bool OnlyReceipt = false;
            public static bool OnlyReceiptEmail = false;

            /// <summary>
            /// Null leaves these unset, which callers can tell apart from 0 through HasValue.
            /// </summary>
            public static int? OneOrderID = null;
            public static int? Limit = null;
            public static List<int> OneOrderIDs = new List<int>();
            public static List<string> Numbers = new List<string>();
            public static List<string> SKUs = new List<string>();

            public static bool SearchByOnlyEAN = false;

            public static List<string> CurrentStates = new List<string>();
            public static bool OneOrder = false;

            public static String CoAktualizowac = String.Empty;
            public static String EmoUser = String.Empty;
            public static String EmoPwd = String.Empty;

            public static bool WorkerOrderOnlyFlag = false;
            public static bool WorkerOrderOnlyPackage = false;
            public static String WorkerStateId = String.Empty;
            /// <summary>
            /// Baza, w której proces zapisuje swój identyfikator (tabela processes): własna baza programu.
            /// </summary>
            public static String XLModeDB = bralaVik.Programy.bazy.ralrotro;

            /// <summary>
            /// Values are explicit and run from 1 to 33 without gaps, so casting an int in that
            /// range gives a named command. 0, the enum default, names none.
            /// </summary>
            public enum Polecenia
            {
                Produkty = 1,
                Stany = 2,
                Zamówienia = 3,
                Statusy = 4,
                Flagi = 5,
                Help = 6,
                Cechy = 7,
                Gradacja = 8,
                Listy = 9,
                Faktury = 10,
                FakturyImport = 11,
                ParagonyImport = 12,
                Platnosci = 13,
                AllegroZamowienia = 14,
                TylkoZdjecia = 15,
                AktualizacjaAllegro = 16,
                Serwis = 17,
                KlienciImport = 18,
                ProduktyImport = 19,
                KlienciEksport = 20,
                KopiaBazyDanych = 21,
                PaczkadoAllegro = 22,
                CreatePackAllegro = 23,
                DocumentsAllegro = 24,
                WaybillState = 25,
                Kategorie = 26,
                AllegroListyPrzewozowe = 27,
                Raport = 28,
                SendShipingInfoToERP = 29,
                Scheduler = 30,
                LicenseForBSW = 31,
                AllegroParowanie = 32,
                ZamowieniaImport = 33,
            }

            /// <summary>
            /// Members are declared out of numeric order, but the values decide the mapping: 1 is
            /// Dokładna, 2 is Szybka and 3 is Przyrostowa.
            /// </summary>
            public enum Metody
            {
                Szybka = 2,
                Przyrostowa = 3,
                Dokładna = 1,
            }
        }
        /// <summary>
        /// Both properties read and write private fields, so a new instance reports IsLicense false
        /// and an empty Url until they are set.
        /// </summary>
        public class ResultLicense
        {
            private bool Value = false;
            private string F_Url = string.Empty;
            public bool IsLicense { get => Value; set => Value = value; }
            public string Url { get => F_Url; set => F_Url = value; }
        }
        /// <summary>
        /// String properties start as empty strings, except EmoProgramName and connStrEmo, which
        /// start null. OneOrderIDs is a fresh list for each instance, and the object references
        /// (uDeliveryMain, appConf, evLog, uProdukty, uWebserwis, uFTP, uSMTP, bw) stay null until
        /// assigned.
        /// </summary>
        public class InputScheduler
        {
            public String UrlAPI { get; set; } = String.Empty;
            public bralaVik.Rejestry.Helpers.Delivery uDeliveryMain { get; set; }
            public String EmoProgramName { get; set; } 
            public String PoleSpedytor { get; set; } = String.Empty;
            public String PolePaczki { get; set; }  = String.Empty;
            public String UserBSW { get; set; }  = String.Empty;
            public String QueryFlag { get; set; }  = String.Empty;
            public List<int> OneOrderIDs { get; set; } = new List<int>();
            public String connStrEmo { get; set; }
            public IDbConnectionConfigurationParameters appConf { get; set; }
            public int IdProgramu { get; set; }
            public int IdUstawienia { get; set; }
            public int UserID { get; set; }
            public EventLogHelper evLog { get; set; }
            public bool ErrorCmd { get; set; }
            public String ErpDB { get; set; } = string.Empty;
            public bool IsCheckFileBWS { get; set; }
            public bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }
            public Webserwis uWebserwis { get; set; }
            public FTP uFTP { get; set; }
            public SMTP uSMTP { get; set; }
            public BackgroundWorker bw { get; set; }
        }
        /// <summary>
        /// DocType is nullable, so a missing type stays null instead of 0. The other properties
        /// start as null or 0.
        /// </summary>
        public class TypDokumentu
        {
            public String Symbol { get; set; }
            public String Numer { get; set; }
            public Int32 Id { get; set; }
            public int? DocType  { get; set; }
            /// <summary>
            /// Znacznik płatnika VAT nabywcy dokumentu (kolumna khc_PlatnikVAT).
            /// </summary>
            public int khc_PlatnikVAT { get; set; }
        }
        /// <summary>
        /// Pairs an action id with its list of wyslane entries. Scheduler is null until assigned.
        /// </summary>
        public class GroupAction
        {
            public Int32 ActionId { get; set; }
            public List<wyslane> Scheduler { get; set; }
        }
        /// <summary>
        /// The text goes straight to the ToolStripMenuItem caption. The marketplace fields default
        /// to 0 and empty strings, so a handler reading the clicked item never gets null from them.
        /// </summary>
        public class EmoTSMI : ToolStripMenuItem
        {
            public EmoTSMI(String text) : base(text)
            {
 
            }
            public int MarketPlaceId { get; set; } = 0;
            public String MarketPlace { get; set; } = String.Empty;
            public String MarketPlaceUrl { get; set; } = String.Empty;
            public String SandboxUrl { get; set; } = String.Empty;
            public int RecordId { get; set; } = 0;
        }
        /// <summary>
        /// Works like EmoTSMI but carries only RecordId and Key, both 0 until set.
        /// </summary>
        public class EmoShippingTSMI : ToolStripMenuItem
        {
            public EmoShippingTSMI(String text) : base(text)
            {

            }
            public int RecordId { get; set; } = 0;
            public int Key { get; set; } = 0;
        }
   
        /// <summary>
        /// Runs pending installs for secondary B2B instances against the connection string from
        /// GetConnStr, reporting through evLog and uProdukty.ErrorLogCmd. It gets back a collection
        /// of messages that is shown one entry per line.
        /// </summary>
        void letsGo()
        {
            var results = B2bSecondaryInstanceExecutor.RunPendingInstalls(
                GetConnStr(ralrotroBD, 10),
                evLog(),
                uProdukty.ErrorLogCmd);

            // An empty result shows nothing, so a run with no pending installs stays silent.
            if (results.Count > 0)
            {
                try
                {
                    // Invoke runs the box on the thread that owns the form and blocks the caller
                    // until the user closes it. The catch discards any exception from this step,
                    // so letsGo still returns normally.
                    this.Invoke((MethodInvoker)(() => MessageBox.Show(this, string.Join(System.Environment.NewLine, results), "B2B")));
                }
                catch { }
            }
        }
        /// <summary>
        /// Opens the settings step through OdpalUstawienia and does nothing else.
        /// </summary>
        void setFirstStart()
        {
            OdpalUstawienia();
        }


        /// <summary>
        /// The table name comes from nameof, so renaming s_produkty in Formatki also changes the
        /// string passed here.
        /// </summary>
        void letsGoChecked()
        {
            emoToolKit.formatki.FormVisibilityColumns.RemoveTableOrders(nameof(Formatki.s_produkty), evLog());
        }
    }
}
