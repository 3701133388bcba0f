using allegro_api.Models;
using allegro_api.obiekty.Allegro;
using allegro_api.Formatki.Allegro;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using lormeVan.Set.Zamowienia;
using emoToolKit.Helpers;
using emoToolKit.objekty;
using emoToolKit.objekty.ERP;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using emoToolKit.formatki;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using bralaVik.Cryptography;
using emoToolKit.DropShipping;
using emoToolKit.AutomaticAction;
using emoToolKit.Data.A2C;
using Z.EntityFramework.Extensions;
using System.Data.Entity;
using allegro_api.Properties;
using Telerik.WinControls;

namespace allegro_api.Formatki
{
    public partial class a_zamowienia : RadForm
    {
        /// <summary>
        /// Shared across all instances: zaladuj sets it to the number of processing-queue rows for
        /// the current setting, and the title bar subtracts the rows shown here to get the count
        /// held by other sessions.
        /// </summary>
        public static int IloscPrzetwarzanychZamowien = 0;
        /// <summary>
        /// Result of the last download. zaladuj replaces it, export walks its Dokumenty and clears
        /// them at the end, and butExport_Click starts an export only while Dokumenty is non-empty,
        /// so a second export needs a new load first.
        /// </summary>
        private bralaVik.web.zamowienia zam;
        /// <summary>
        /// Set by butPrzerwa_Click and reset to false near the end of export.
        /// bWexport_RunWorkerCompleted opens the report, or closes a background form, only while it
        /// is false.
        /// </summary>
        private bool przerwij;
        /// <summary>
        /// Background mode. When true, bWload_RunWorkerCompleted starts the export by itself and
        /// the form closes after the export, or at once when no order is listed. When false, the
        /// user starts the export and gets the report window.
        /// </summary>
        public bool wTle;
        /// <summary>
        /// Used as the event log source name and handed to the order downloader objects created in
        /// zaladuj and makeOrderMsg.
        /// </summary>
        private readonly string AppName;
        /// <summary>
        /// Passed unchanged into DaneInput.EmoBaza for the ERP import.
        /// </summary>
        private readonly string EmoBaza;
        /// <summary>
        /// Database name placed in front of table names in the CheckERPOrder queries and inserted
        /// as {0} into the flag query template, so those queries reach the ERP tables through the
        /// local context's connection.
        /// </summary>
        private readonly string ERPDB;
        /// <summary>
        /// In the shown code this connection string is used only for the A2C model in the program 4
        /// branch of export.
        /// </summary>
        private readonly string ConnStr;
        /// <summary>
        /// Connection string of the local database behind AllegroContext, which holds the
        /// processing queue, payments, payment maps, flags, auctions, transactions and the order
        /// log.
        /// </summary>
        private readonly string ConnStrEmo;
        private HelpProvider helpProvider;

        /// <summary>
        /// Copied into DaneW2S.FirmaId; a value above 0 also turns on CzyNazwaDoSkrotu in
        /// DaneInput.
        /// </summary>
        public int IdFirmy { get; set; }

        /// <summary>
        /// Selects the ERP variant: it picks the connection and order classes from the factories,
        /// the default product lookup field and the ERP duplicate query. Program 3 has no input
        /// flags. Program 4 skips flags and payment mapping and writes orders into the A2C tables.
        /// Programs 2 and 7 share their queries.
        /// </summary>
        public int IdProgramu { get; set; }

        /// <summary>
        /// Key of the shop setting. Queue rows, payments, payment maps, flags, stored orders,
        /// sources and automatic actions are filtered by it.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// Written into each order log row (lz_Version) and each assembly document row
        /// (doc_Version) created here.
        /// </summary>
        public string EmoAppVersion { get; set; } = string.Empty;

        /// <summary>
        /// Written as lz_HostName on the order log and doc_HostName on assembly document rows.
        /// </summary>
        public string HostName { get; set; } = string.Empty;

        /// <summary>
        /// Passed to the ERP connection input in export; the kit assembly step reads it back from
        /// dbsb.Dane.
        /// </summary>
        public string UrlAPI { get; set; } = string.Empty;
        public DateTime DataZakonczenia { get; set; }
        /// <summary>
        /// Handed to the downloader in zaladuj as its WybraneAukcje list before DownLoad is called.
        /// </summary>
        public List<string> WybraneAukcje { get; set; } = new List<string>();
        /// <summary>
        /// Connection parameters used as both AppConfig and DefaultConfig of the ERP connection.
        /// Its user names and passwords are decrypted with CryptoDES only when the kit assembly
        /// connection info is built.
        /// </summary>
        readonly valroDex.Connection.Configuration.IDbConnectionConfigurationParameters AppConfig;
        /// <summary>
        /// Marketplace settings read by export, zaladuj and makeOrderMsg. They include the price
        /// level, warehouse, employee, order prefix, status change values, update mode and the
        /// last-transaction download switch.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        /// <summary>
        /// Product and customer settings. They fill many DaneInput fields and drive the VIES check,
        /// kit assembly, order source and verbose logging.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }
        /// <summary>
        /// Handed to DaneInput. A non-empty list makes export run the VIES check even when TaxVIES
        /// is off, because the VAT mapping needs the VIES fields on the order.
        /// </summary>
        public List<VatMap> VatMaps = new List<VatMap>();
        /// <summary>
        /// Row of dbo.Payments for this setting. export matches payment_Name to the order's payment
        /// text, ignoring case and outer spaces.
        /// </summary>
        public class Payment
        {
            public int payment_Id { get; set; }
            public string payment_Name { get; set; }
            public int? payment_Setting { get; set; }
            public int? payment_Fiscal { get; set; }
            public int? payment_OrderType { get; set; }
            public int? payment_ShopId { get; set; }
        }
        /// <summary>
        /// Row of dbo.PaymentMaps. export takes the row whose pmap_Payment, pmap_Currency and
        /// pmap_Type 1 fit the order and copies its bank account, banking flag and contract
        /// assignment onto the order.
        /// </summary>
        public class PaymentMap
        {
            public int pmap_Id { get; set; }
            public int pmap_ERPId { get; set; }
            public string pmap_Currency { get; set; }
            public int? pmap_Payment { get; set; }
            public int? pmap_Delivery { get; set; }
            public int? pmap_Setting { get; set; }
            public int? pmap_Type { get; set; }
            public int? pmap_BankAccount { get; set; }
            public bool pmap_IsBankingOperation { get; set; }
            public int pmap_AssignmentOfContract { get; set; }
        }


        /// <summary>
        /// Cached per form: export reads each list from the database only while it is null or
        /// empty, so a failed or empty read is tried again on the next export.
        /// </summary>
        public List<Payment> xPayments = new List<Payment>();
        public List<PaymentMap> xMapPayments = new List<PaymentMap>();
        /// <summary>
        /// Error text shared by loading and exporting. A non-empty value after zaladuj makes
        /// bWload_RunWorkerCompleted show it and close the form. Inside export it carries the
        /// current order's message into its report row and is cleared after each order.
        /// </summary>
        private string ErrMsg = string.Empty;
        /// <summary>
        /// Orders listed in the grid. They are used to free their queue rows, as the progress
        /// denominator, and by the context menu to find an order by its auction number.
        /// </summary>
        public List<bralaVik.web.dok> lOrders = new List<bralaVik.web.dok>();
        /// <summary>
        /// ERP flags bound to the FlagID combo column. zaladuj fills the list, and it holds a
        /// single "Brak" entry when the flag query fails.
        /// </summary>
        private List<Flag> lERPFlags = new List<Flag>();
        /// <summary>
        /// Set to null after it is closed in a_zamowienia_FormClosing, so the null checks before
        /// WriteEntry matter once the form is closing.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        /// <summary>
        /// Grid rows. export reads the Import tick of each order by GUID, so unticking a row before
        /// the export skips that order.
        /// </summary>
        public List<OrderViewModel> showOrder = new List<OrderViewModel>();
        /// <summary>
        /// Report rows built by export for the orders it reaches. They are handed to a_raport when
        /// an interactive export completes.
        /// </summary>
        public List<AllegroReportViewModel> showReport = new List<AllegroReportViewModel>();
        public bool WymusREST { get; set; }

        /// <summary>
        /// Sets the UI thread's culture to Polish before InitializeComponent, so the designer-built
        /// controls format numbers and dates that way. It then only stores the connection data; no
        /// database is touched until the form loads.
        /// </summary>
        public a_zamowienia(valroDex.Connection.Configuration.IDbConnectionConfigurationParameters appConfig, String connStr, String connStrEmo, string EmoBaza, string erpDB, string AppName)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("pl-PL");
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
            InitializeComponent();
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            this.EmoBaza = EmoBaza;
            ERPDB = erpDB;
            this.AppName = AppName;
            AppConfig = appConfig;
        }
        /// <summary>
        /// Deletes the order-type (proc_TypeId 0) queue rows of this setting whose proc_NumberId
        /// equals the Id of a listed order, with one query per order. It is static and takes its
        /// inputs as arguments. Errors are logged when a log is given and are not rethrown, so
        /// closing or reloading goes on.
        /// </summary>
        public static void RemoveCurrentOrders(List<bralaVik.web.dok> lOrders, int IdUstawienia, bralaVik.Helpers.EventLogHelper evLog, string connStr)
        {
            try
            {
                using (var ctx = new AllegroContext(connStr))
                {
                    foreach (var zDok in lOrders)
                    {
                        List<Document_Processing> zd = ctx.Documents_Processing
                            .Where(a => a.proc_SklepId == IdUstawienia && a.proc_TypeId == 0 && a.proc_NumberId == zDok.Id).ToList();
                        if (zd != null && zd.Count > 0)
                        {
                            // BulkDelete from the EF extensions library removes the rows in the
                            // database directly, without SaveChanges on the context.
                            ctx.BulkDelete(zd);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null) evLog.WriteEntry("Błąd przy usuwaniu obecnych zamówień. Opis" + ex.Message, EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// Runs on every close attempt, including the Close calls made by the worker completion
        /// handlers once their worker has finished.
        /// </summary>
        private void a_zamowienia_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Closing is blocked while either worker runs, because the queue and the ERP
            // transaction are still in use.
            if (bWload != null && bWload.IsBusy || (bWexport != null && bWexport.IsBusy))
            {
                e.Cancel = true;
                MessageBox.Show(this, "Proszę o chwilę cierpliwości. Program pracuje w tle.", "Proszę o chwilkę ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Releases the queue entries of the listed orders so later sessions can download
                // them again.
                RemoveCurrentOrders(lOrders, IdUstawienia, evLog, ConnStrEmo);
                // Once closed, the log is set to null so later null checks skip writing to it.
                if (evLog != null)
                {
                    evLog.Close();
                    evLog = null;
                }
            }
        }

        /// <summary>
        /// Also called by the F5 handlers to reload. It attaches the waiting bar to the panel and
        /// starts bWload; the grid is filled later in bWload_RunWorkerCompleted on the UI thread.
        /// </summary>
        private void a_zamowienia_Load(object sender, EventArgs e)
        {
            // A new HelpProvider is made on each load; F1 on the form opens the
            // "allegro_zamowienia.htm" topic of help.chm.
            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "help.chm";
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "allegro_zamowienia.htm");
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Static cleanup that zaladuj calls before downloading. Errors are swallowed, so a failed
        /// cleanup does not stop the load.
        /// </summary>
        public static void RemoveProcessing(int IdUstawienia, string emoConnStr)
        {
            // Queue entries are removed only when they are at least 30 minutes old, leaving those
            // of a session that is still working.
            DateTime dateRemove = DateTime.Now.AddMinutes(-30);
            try
            {
                using (var ctx = new AllegroContext(emoConnStr))
                {
                    // Type 0 marks order entries, the same type zaladuj writes with proc_Date set
                    // when the order is listed. For example, a row listed at 10:00 is removed by a
                    // load started at 10:30 or later, but not by one at 10:20.
                    var lProcess = ctx.Documents_Processing.Where(a => a.proc_TypeId == 0 && a.proc_SklepId == IdUstawienia && a.proc_Date <= dateRemove).ToList();
                    if (lProcess.Count > 0)
                    {
                        ctx.BulkDelete(lProcess);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives the lower bound for the download when DownloadLastTransaction is on. Any error
        /// gives null, and zaladuj then passes null on to the downloader.
        /// </summary>
        public static DateTime? LastDate(int IdUstawienia, string emoConnStr)
        {
            DateTime? date = null;
            try
            {
                using (var ctx = new AllegroContext(emoConnStr))
                {
                    // The later of the newest auction transaction date and the newest undeleted
                    // marketplace order date for this setting; null when neither exists or the
                    // query fails.
                    DateTime? date1 = (from a in ctx.allegro_aukcje_trans
                                       where a.allegro_aukcje.au_Sklep == IdUstawienia
                                       select a.aut_Data).Max();
                    if (date1.HasValue)
                        date = date1;
                    DateTime? date2 = (from a in ctx.zamowienias
                                       where a.lz_Sklep == IdUstawienia && a.lz_Usunieto==false && a.lz_MarketPlace == -1
                                       select a.lz_Data).Max();
                    if (date2.HasValue)
                    {
                        if (date2 > date)
                            date = date2;
                    }
                }
            }
            catch (Exception)
            {
                date = null;
            }
            return date;
        }
        /// <summary>
        /// Starts the export only when the worker is idle and the last load left documents to
        /// import. A click while the export runs only shows a message.
        /// </summary>
        private void butExport_Click(object sender, System.EventArgs e)
        {
            if (!bWexport.IsBusy)
            {
                if (zam.Dokumenty.Count > 0)
                {
                    // Export is disabled and pause enabled for the run;
                    // bWexport_RunWorkerCompleted switches them back. The waiting bar moves from
                    // the panel to the grid for the run.
                    butExport.Enabled = false;
                    butPrzerwa.Enabled = true;
                    radWaitingBar1.AssociatedControl = dGVzam;
                    radWaitingBar1.StartWaiting();
                    bWexport.RunWorkerAsync();

                }
            }
            else
            {
                MessageBox.Show(this, "Eksport już trwa!", "Wątek jest zajęty.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Sets przerwij and disables itself. The export loop checks worker.CancellationPending,
        /// not this flag; the flag is read in bWexport_RunWorkerCompleted.
        /// </summary>
        private void butPrzerwa_Click(object sender, EventArgs e)
        {
            przerwij = true;
            butPrzerwa.Enabled = false;
        }

        /// <summary>
        /// Tells whether this setting has at least one active input flag; export puts the answer
        /// into DaneInput.FlagInput once per run. An error is logged and counts as no flags.
        /// </summary>
        private bool CheckFlag()
        {
            bool saAktywneFlagi = false;
            try
            {
                // Program 3 never uses input flags.
                if (IdProgramu != 3)
                {
                    using (var ctx = new AllegroContext(ConnStrEmo))
                    {
                        int aktywneFlagi = (from a in ctx.flaga_wejscies
                                  where a.flagw_Aktywna == true && a.flagw_Sklep == IdUstawienia
                                  select a).Count();
                        if (aktywneFlagi > 0)
                            saAktywneFlagi = true;
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd przy sprawdzaniu flag przy allegro:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
            return saAktywneFlagi;
        }

        public class FlagInput
        {
            public int Flaga { get; set; }
            public int Status { get; set; }
        }

        /// <summary>
        /// Reads the active input flags with the shop-side status id (st_SklepId from statusy) as
        /// Status, so export can pick the flag whose Status equals the order's status. Programs 3
        /// and 4 get an empty list. The ConnStr parameter hides the field of that name; export
        /// passes ConnStrEmo.
        /// </summary>
        private List<FlagInput> GetFlag(string ConnStr)
        {
            List<FlagInput> lPayment = new List<FlagInput>();
            if (IdProgramu == 3 || IdProgramu == 4)
                return lPayment;
            try
            {
                string query = @"SELECT st_SklepId as [Status], flagw_Flaga as [Flaga] FROM [dbo].[flaga_wejscie] Inner JOIN [dbo].[statusy] on([flagw_Status] = st_Id) " +
                    "Where flagw_Aktywna=1 and flagw_Sklep = @p0";
                using (var ctx = new AllegroContext(ConnStr))
                {
                    // SqlQuery fills @p0 from the first extra argument, here IdUstawienia, and
                    // maps the result columns to FlagInput properties by name.
                    lPayment = ctx.Database.SqlQuery<FlagInput>(query, IdUstawienia).ToList();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd przy ładowaniu flag . Opis: " + ex.Message, EventLogEntryType.Error);
            }
            return lPayment;
        }

        /// <summary>
        /// Payment definitions of this setting. An error is logged and gives an empty list, which
        /// export treats as not loaded yet.
        /// </summary>
        private List<Payment> GetPayments()
        {
            List<Payment> lPayment = new List<Payment>();
            try
            {
                string query = "SELECT payment_Id, payment_Name, payment_Setting, payment_Fiscal, payment_OrderType, payment_ShopId " +
                    "from dbo.Payments where payment_Setting = @p0";
                using (var ctx = new AllegroContext(ConnStrEmo))
                {
                    lPayment = ctx.Database.SqlQuery<Payment>(query, IdUstawienia).ToList();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry($"Błąd w Allegro w metodzie GetPayments. Opis: {ex.Message}.", EventType.Error);
            }
            return lPayment;
        }

        /// <summary>
        /// Payment maps of this setting; as in GetPayments, an error is logged and gives an empty
        /// list.
        /// </summary>
        private List<PaymentMap> GetPaymentsMap()
        {
            List<PaymentMap> lPaymentMap = new List<PaymentMap>();
            try
            {
                string query = "SELECT pmap_Id, pmap_ERPId, pmap_Currency, pmap_Payment, pmap_Delivery, pmap_Setting,pmap_Type, pmap_BankAccount,pmap_IsBankingOperation,pmap_AssignmentOfContract " +
                    "from dbo.PaymentMaps where pmap_Setting = @p0";
                using (var ctx = new AllegroContext(ConnStrEmo))
                {
                    lPaymentMap = ctx.Database.SqlQuery<PaymentMap>(query, IdUstawienia).ToList();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry($"Błąd w Allegro w metodzie GetPaymentsMap. Opis: {ex.Message}.", EventType.Error);
            }
            return lPaymentMap;
        }

        /// <summary>
        /// Runs on bWexport. It builds one DaneInput for the whole run, opens the ERP connection
        /// and imports each order of zam.Dokumenty in its own transaction, adding a report row for
        /// the orders it reaches. After the loop it may assemble kits on the same connection, then
        /// it deletes the queue rows of the listed orders. An error of one order is caught inside
        /// the loop; an error outside the loop is logged and ends the run.
        /// </summary>
        private void export(BackgroundWorker worker)
        {
            try
            {
                // Computed once per run, so a flag switched on during an export counts only from
                // the next one.
                bool flagInput = CheckFlag();
                showReport = new List<AllegroReportViewModel>();
                lormeVan.Set.Zamowienia.DaneInput dane = null;
                int poziomCeny = 0;
                int poziomCen = 0;
                int cennikKontrahenta = 0;
                // The price level is the number after the "CenaNetto" prefix, for example
                // "CenaNetto2" gives 2; text that does not parse leaves 0.
                int.TryParse(uAllegro.PoziomCenowyZamowienia.Replace("CenaNetto", string.Empty), out poziomCeny);
                int.TryParse(uProdukty.CennikLEO.Replace("CenaNetto", string.Empty), out poziomCen);
                int.TryParse(uProdukty.CennikKontrahenta.Replace("CenaNetto", string.Empty), out cennikKontrahenta);

                //Pobranie definicji płatności
                if (IdProgramu != 4)
                {
                    if (xPayments == null || xPayments.Count == 0)
                        xPayments = GetPayments();
                    if (xMapPayments == null || xMapPayments.Count == 0)
                        xMapPayments = GetPaymentsMap();
                }
                // Name of the field the ERP import searches products by; "0" counts as unset, like
                // an empty value.
                string symbolProduktu = uAllegro.SymbolProduktu;
                // When no lookup field is set, each program searches products by its own default
                // field.
                if (string.IsNullOrEmpty(symbolProduktu) || symbolProduktu == "0")
                {
                    switch (IdProgramu)
                    {
                        case 3:
                            symbolProduktu = "INDEKS_KATALOGOWY";
                            break;
                        case 2:
                        case 7:
                            symbolProduktu = "A.Symbol";
                            break;
                        case 4:
                            symbolProduktu = "pc_KodDostawcy";
                            break;
                        default:
                            symbolProduktu = "tw_Symbol";
                            break;

                    }
                }
                // One DaneInput is shared by all orders of the run, and many of its values copy
                // settings as they are. A few are derived: BezSymbolu takes uProdukty.BezSymbolu
                // when true and otherwise CzyUslugaJednorazowaJezeliNieMa, and
                // CzyWymusicSymbolKontrahenta is false whenever ReplaceMainAddress is on.
                // SeparatorAtrybutu is empty unless ExpAtrybut is on, and CzyNazwaDoSkrotu is true
                // for IdFirmy above 0. Others are fixed, such as CzyBrutto true and the B2B,
                // grouping and PZ options off.
                dane = new lormeVan.Set.Zamowienia.DaneInput()
                {
                    AddCustomerKSEF = uProdukty.AddCustomerKSEF,
                    RodzajZamowieniaKsef = uProdukty.RodzajZamowieniaKsef,
                    ChangeEmailAsDefualtToContact = uProdukty.AllowChangeEmailAsDefaultContact,
                    ChangeEmail = uProdukty.AllowChangeEmail,
                    BreakTheKitByPrice = uProdukty.BreakTheKitByPrice,
                    BreakTheKitByPercentage = uProdukty.BreakTheKitByPercentage,
                    CennikKontrahenta = cennikKontrahenta,
                    StatusRW = new List<int>(),
                    StatusRemove = new List<int>(),
                    FlagInput = flagInput,
                    FlagInputUpdateWithOut = uProdukty.FlagInputUpdateWithOut,
                    NoCheckOryginal = uProdukty.NoCheckOryginal,
                    UslugaJednorazowaJezeliNieMa = uAllegro.CzyUslugaJednorazowaJezeliNieMa,
                    ZamZaliczka = uProdukty.ZamZaliczka,
                    VATzSubiektGT = uAllegro.VATzSubiekt,
                    WithOutVATzSubiektGT = uAllegro.WithOutVATzSubiektGT,
                    AktualizujTelefon = uProdukty.AktualizujTelefon,
                    AktualizujTelefonZawszeJakoPodstawowy = uProdukty.AktualizujTelefonZawszeJakoPodstawowy,
                    BlokujZamProdukt = uProdukty.BlokujZamProdukt,
                    PoziomKontrahenta = uProdukty.KontrahentPoziom,
                    PaczkomatAdres = uProdukty.PaczkomatAdres,
                    ExpAtrybuty = uProdukty.ExpAtrybut,
                    ExpAtrybutyPola = uProdukty.ExpAtrybutPola,
                    SeparatorAtrybutu = uProdukty.ExpAtrybut ? uProdukty.SeparatorAtrybutu : string.Empty,
                    PoCzymSzykacProduktu = symbolProduktu,
                    SaveMM = uProdukty.MM,
                    ZamSklepInternetowy = uProdukty.ZamSklepInternetowy,
                    MagazynGlowny = uAllegro.MagazynZamowienia,
                    MiejsceMM = uProdukty.SubMiejsce,
                    Pracownik = uAllegro.PracownikIdZamowienia,
                    CzyNIPemail = false,
                    PracownikName = uAllegro.PracownikZamowienia,
                    NowyDetal = uProdukty.NowyDetal,
                    PustyNipDetal = uProdukty.PustyNipDetal,
                    NieZaznaczajJakoDetalJesliNIPPusty = uProdukty.NieZaznaczajJakoDetalJesliNIPPusty,
                    EdytujKontr = uProdukty.EdycjaKontr,
                    NiedodawajProZam = uProdukty.NiedodawajProZam,
                    KategoriaZam = uAllegro.KategoriaZamowienia,
                    PoziomCeny = poziomCeny,
                    TylkoAdresGlowny = uProdukty.TylkoAdresGlowny,
                    FormaPlatnosci = uAllegro.DomyslnaPlatnoscZamowienia,
                    GrupaKontrahenta = uProdukty.GrupaKontrahenta,
                    CzyPrefiks = uAllegro.CzyDodawacPrefiksZamowienia,
                    SubPrefiksNazwa = uAllegro.PrefixZamowienia,
                    WykluczeniaSkladnikow = uProdukty.WykluczeniaSkladnikow,
                    Miejsce = uAllegro.Miasto,
                    KurszSubiekta = uProdukty.KursSubiekt,
                    PlatnoscKontrahenta = uProdukty.KontrahentPlatnosc,
                    ReservationType = uAllegro.ReservationType,
                    CzyAtrybutMagazyn = uProdukty.ExpAtrybutMagazyn,
                    PolePlatnosci = uProdukty.PolePlatnosc,
                    RozbijKomplet = uProdukty.RozbijSkladniki,
                    SzukajPoEAN = uAllegro.PobierzEANPrzyZamowieniach,
                    GetExternalId = uAllegro.GetExternalId,
                    CzyJednostkaSubiekta = uAllegro.JMzSubiekt,
                    RabatUst = uProdukty.SubRabatKlienta,
                    StatusZam = uProdukty.StatusPrzyjecia,
                    CzyRabatLEO = uProdukty.RabatyLEO,
                    PodmienMagazyn = uProdukty.PodmienMagazyn,
                    CennikLEO = poziomCen,
                    CzyBrutto = true,
                    CzyNIPUE = false,
                    EmoBaza = EmoBaza,
                    IdProgramu = IdProgramu,
                    IdUstawienia = IdUstawienia,
                    SymbolToId = false,
                    ZamUpdate = uAllegro.ZamUpdate,
                    ZamBezPlatnosci = uProdukty.ZamBezPlatnosci,
                    DaneW2S = new lormeVan.Set.Zamowienia.DaneW2S() { FirmaId = IdFirmy },
                    CzyNazwaDoSkrotu = IdFirmy > 0,
                    BezSymbolu = uProdukty.BezSymbolu ? uProdukty.BezSymbolu : uAllegro.CzyUslugaJednorazowaJezeliNieMa,
                    Oddzial = uProdukty.SubOddzial,
                    ExceededSymbol = uProdukty.ExceededSymbol,
                    CzyAtrybutyModel = !uProdukty.DisableModel,
                    KontrahentJednorazowy = uProdukty.KontrahentJednorazowy,
                    KontrahentFirmaImieNazwisko = uProdukty.KontrahentFirmaImieNazwisko,
                    AdresDostawyZKontrahenta = uProdukty.AdresDostawyzKontrahenta,
                    CzyNIPName = uProdukty.KontrahentNIPName,
                    CzyNieZmieniacAdresuDlaWymuszonegoKontr = uProdukty.CzyNieZmieniacAdresuDlaWymuszonegoKontr,
                    CzyWymusicSymbolKontrahenta = uProdukty.ReplaceMainAddress ? false : uProdukty.CzyWymusicSymbolKontrahenta,
                    CzyZamienicAdresPodstawowyKontrahenta = uProdukty.ReplaceMainAddress,
                    CzyWymusicSymbolBezNip = uProdukty.CzyWymusicSymbolBezNip,
                    SymbolWymuszonegoKontrahenta = uProdukty.SymbolWymuszonegoKontrahenta,
                    FakturaCzyParagonJesliBrakNIPU = uProdukty.InvoiceOrRecieptIfTaxNumberCompanyEmpty,
                    FlagazProduktow = uProdukty.FlagazProduktu,
                    FlagaBrakiProdukty = uProdukty.FlagaBraki,
                    WithoutStockOnWarehouse = uProdukty.NieWysylajZamowieniaJesliBrakTowaruNaMagazynie,
                    BezRabatu = uProdukty.BezRabatu,
                    AddOrderPayment = uProdukty.AddOrderPayment,
                    Adres2NoChange = uProdukty.Adres2NoChange,
                    AdresNoChange = uProdukty.AdresNoChange,
                    AlwaysAddNewDeliveryAddress = uProdukty.AlwaysAddNewDeliveryAddress,
                    B2BTaxID = string.Empty,
                    EnableB2B = false,
                    CompanyShopId = uProdukty.CompanyShopId,
                    BrakiZwrot = uProdukty.BrakiZwrot,
                    CzyKodKreskowy = false,
                    CustomerField = uProdukty.CustomerField,
                    CzyRabatZawyzajacyCene = uProdukty.CzyRabatZawyzajacyCene,
                    DefaultCurrency = uProdukty.DefualtCurrency,
                    DefaultReport = uProdukty.DefaultReport,
                    DeliveryWithPayments = uProdukty.DeliveryWithPayments,
                    Dieta = uProdukty.Dieta,
                    DiscountPriceLevel = uProdukty.DiscountPriceLevel,
                    Distributors = new List<DistributorSearch>(),
                    DomyslnaJednostka = uProdukty.DomyslnaJednostka,
                    DostawcaOdbiorca = uProdukty.DostawcaOdbiorca,
                    ebayNick = string.Empty,
                    ebayPochodzenie = string.Empty,
                    ErrorLogCmd = uProdukty.ErrorLogCmd,
                    evLog = evLog,
                    FirstName = false,
                    GroupOrders = false,
                    IsMultiplicationWarehouse = false,
                    JednorazowaSymboldoOpisu = uProdukty.JednorazowaSymboldoOpisu,
                    Kompensata = uProdukty.Kompensata,
                    KompletacjaZawsze = uProdukty.KompletacjaZawsze,
                    KompletMergeLines = uProdukty.KompletMergeLines,
                    KompletPlus = uProdukty.KompletPlus,
                    KompletPlusBlock = uProdukty.KompletPlusBlock,
                    MakeTheProductionOrder = uProdukty.MakeTheProductionOrder,
                    MontazKompletow = uProdukty.MontazKompletow,
                    MontazKompletowPodKonfig = uProdukty.MontazKompletowPodKonfig,
                    MultiplicationWarehouse = new List<int>(),
                    NumeracjaNaMagazyn = uProdukty.NumeracjaNaMagazyn,
                    OnlyCompany = uProdukty.OnlyCompany,
                    OrderInsertPaid = uProdukty.OrderInsertPaid,
                    OrderMultiWarehouse = uProdukty.OrderMultiWarehouse,
                    OrderPurchisePrice = uProdukty.OrderPurchisePrice,
                    OrdersOnlyUpdatePackage = uProdukty.OrdersOnlyUpdatePackage,
                    OrderUpdatePurchasePrice = uProdukty.OrderUpdatePurchasePrice,
                    PodmienZamiennik = uProdukty.PodmienZamiennik,
                    PoleLokalizacja = uProdukty.ProduktyLokalizacja,
                    PoziomCenyText = uProdukty.PoziomCenowyText,
                    PZOne2One = false,
                    PrefixProdukt = uProdukty.PrefixProdukt,
                    PZPurchasePrice = false,
                    PZWarehouse = 0,
                    ZestawJezeliNieMa = uProdukty.ZestawJezeliNieMa,
                    QtyGreaterThanZero = uProdukty.QtyGreaterThanZero,
                    ReplaceCompanyName = uProdukty.ReplaceCompanyName,
                    RozbijKosztyTransportu = uProdukty.RozbijKosztyTransportu,
                    RozbijSKU = uProdukty.RozbijaSKU,
                    RozbijZamNaPodstawieZaawansRotacji = uProdukty.RozbijZamNaPodstawieZaawansRotacji,
                    StatusAktualizacjiProgram = uProdukty.StatusAktualizacjiProgram,
                    SymbolAutoSubiekt = uProdukty.SymbolAutoSubiekt,
                    SymbolKosztowDostawy = uProdukty.SymbolKosztowDostawy,
                    TranslacjaJednostkiMiar = uProdukty.TranslacjaJednostekMiar,
                    UpdateOrderWithoutPayments = uProdukty.UpdateOrderWithoutPayments,
                    UwagiWithoutNewLine = uProdukty.UwagiWithoutNewLine,
                    UwzglednijRezerwacjePrzyPodmianie = uProdukty.UwzglednijRezerwacjePrzyPodmianie,
                    UzyjMiejsceUzyciaKontakt = uProdukty.UzyjMiejscaKontaktu,
                    ValidateTAXNumber = uProdukty.ValidateTAXNumber,
                    VatMaps = VatMaps,
                    VATzZestawu = uProdukty.VATzZestawu,
                    WithOutEmployee = uProdukty.WithOutEmployee,
                    WithOutPhone = uProdukty.WithOutPhone,
                    WyszukajPoSymboluKontrahenta = uProdukty.WyszukajPoSymboluKontrahenta,
                    ZamUpdateWithOutRemoveLines = uProdukty.ZamUpdateWithOutRemoveLines,
                    SearchAll = uProdukty.SearchAll
                };
                //Pobieranie flag do ustawienia
                List<FlagInput> lFlag = GetFlag(ConnStrEmo);

                // Running order number sent to ReportProgress. It is advanced after the report
                // rows of imported, failed, duplicate and unticked orders, and
                // bWexport_ProgressChanged divides it by lOrders.Count.
                int nr = 1;
                bool TaxVies = uProdukty.TaxVIES;
                // The factory returns the ERP connection object for this program; the using block
                // disposes it after the order loop and the kit step.
                using (var dbsb = lormeVan.Set.Fabryka.GetConn(IdProgramu))
                {
                    // With OnlyOneConnection a fresh GUID is sent with the connection input on
                    // each run; otherwise the GUID is an empty string.
                    dbsb.Dane = new lormeVan.Set.Connection.Wejcie()
                    {
                        AppConfig = AppConfig,
                        DefaultConfig = AppConfig,
                        IdUstawienia = IdUstawienia,
                        UrlAPI = UrlAPI,
                        GUID = uProdukty.OnlyOneConnection ? System.Guid.NewGuid().ToString() :
                        System.String.Empty
                    };
                    // When the ERP connection cannot be opened, its error goes to ErrMsg and no
                    // order is imported, but the queue rows are still deleted below.
                    if (dbsb.Open())
                    {
                        emoToolKit.objekty.EventLog logg = new emoToolKit.objekty.EventLog(dbsb.GetSQLConn().ConnectionString) { Source = AppName };
                        // Orders whose ERP import and local log were both committed; this list is
                        // the input of the kit assembly.
                        List<lormeVan.Set.Zamowienia.Order> lOrd = new List<lormeVan.Set.Zamowienia.Order>();

                        #region Kolejka zamówienia
                        foreach (bralaVik.web.dok zDok in zam.Dokumenty)
                        {
                            bool import = false;
                            bool transakcja = true;
                            // Cleared before each order so a message from the previous order
                            // cannot reach this order's report row.
                            ErrMsg = String.Empty;
                            AllegroReportViewModel allegroReport = new AllegroReportViewModel();
                            // Only rows still checked in the grid are imported; the rest get a
                            // "skipped" report row.
                            if (showOrder.FirstOrDefault(a => a.GUID == zDok.GUID) is var cur && cur != null && cur.Import)
                                import = cur.Import;

                            if (import)
                            {
                                // The transaction is begun before the cancel check, which is why
                                // cancelling has to roll it back before returning.
                                dbsb.BeginTransaction();
                                // Cancelling rolls back the transaction just opened and ends the
                                // export with no report for the remaining orders.
                                if (worker.CancellationPending)
                                {
                                    dbsb.Rollback();
                                    return;
                                }
                                try
                                {
                                    #region Pętla dodawania pojedyńczego zamówienia
                                    bool error = false;
                                    lormeVan.Set.Zamowienia.DaneOut dane3 = new DaneOut();
                                    lormeVan.Set.Zamowienia.ImportDokumentu importDokumentu = new lormeVan.Set.Zamowienia.ImportDokumentu();
                                    // Reset so a value set on an earlier run does not reach the
                                    // import; the VIES branch below sets it again when it runs.
                                    zDok.VIESDeliverytoPoland = null;
                                    // The VIES check runs when it is switched on or when VAT maps
                                    // exist, because both need VerifiedVIES and
                                    // VIESDeliverytoPoland set on the document.
                                    if (TaxVies || dane.VatMaps.Count > 0)
                                    {
                                        // xInvoice is the first invoice address (type "2") in an
                                        // EU country by TAXEU.isEU. xDelivery is the first
                                        // delivery address (type "3") whose country reads
                                        // "polska", "poland" or "pl" in any letter case.
                                        bralaVik.web.adres xInvoice = zDok.Adresy.Cast<bralaVik.web.adres>().Where(a => a.Typ == "2" && TAXEU.isEU(a.Kraj.Trim())).FirstOrDefault();
                                        bralaVik.web.adres xDelivery = zDok.Adresy.Cast<bralaVik.web.adres>().Where(a => a.Typ == "3" && (a.Kraj.Trim().ToLower() == "polska" || a.Kraj.Trim().ToLower() == "poland" || a.Kraj.Trim().ToLower() == "pl")).FirstOrDefault();
                                        // A tax number made only of hyphens counts as empty; for
                                        // example "--" becomes "" after the replace and trim.
                                        if (!String.IsNullOrEmpty(zDok.F_NIP) && !String.IsNullOrEmpty(zDok.F_NIP.Replace("-", String.Empty).Trim()))
                                        {
                                            if (uProdukty.ErrorLogCmd)
                                                evLog.WriteEntry($"Początek sprawdzania w VIES dla Allegro. Zamówienie: {zDok.Id}.", EventType.Verbose);
                                            if (xInvoice != null)
                                            {
                                                // Starts as false and becomes true below only when
                                                // VIES confirms the number and the delivery goes to
                                                // Poland.
                                                zDok.VIESDeliverytoPoland = false;
                                                // TrimStart removes any leading characters that
                                                // appear in the country code, not the code as a
                                                // prefix; for "DE" a number "DE123" becomes "123",
                                                // and a number starting with "E" loses that "E" as
                                                // well.
                                                string tax = zDok.F_NIP.Replace("-", String.Empty).Trim().ToUpper().TrimStart(xInvoice.Kraj.ToUpper().ToCharArray());
                                                // The VIES credentials come from uProdukty.
                                                // result.Exception means the check itself failed,
                                                // while result.Result tells whether the number was
                                                // found valid.
                                                TAXEU.TAXResult result = TAXEU.CheckVAT(xInvoice.Kraj, tax, uProdukty.ViesIdentifier, uProdukty.ViesKey);
                                                // With VIESFlag 0 a VIES failure skips the order and
                                                // writes a report row, and the transaction opened
                                                // above is rolled back before continue.
                                                if (uProdukty.VIESFlag == 0 && result.Exception)
                                                {
                                                    evLog.WriteEntry($"Błąd przy sprawdzaniu VIES. Zamówienie: {zDok.Id}.{System.Environment.NewLine} Opis: {result.Message}", EventType.Verbose);
                                                    AllegroReportViewModel allegroReport1 = new AllegroReportViewModel();
                                                    allegroReport1.GUID = zDok.GUID;
                                                    allegroReport1.Klient = zDok.F_Nazwa;
                                                    allegroReport1.Zamowienie = dane3.Numer;
                                                    allegroReport1.Dostawa = string.Empty;
                                                    allegroReport1.Ilosc = zDok.Linie.Count;
                                                    allegroReport1.Kwota = zDok.Suma;
                                                    allegroReport1.Transakcja = !error & transakcja;
                                                    allegroReport1.Subiekt = !error;
                                                    allegroReport1.WebAPI = transakcja;
                                                    allegroReport1.Aktualizacja = dane.ZamUpdate;
                                                    allegroReport1.Komunikat = ErrMsg == String.Empty ? "OK" : ErrMsg;
                                                    showReport.Add(allegroReport1);
                                                    dbsb.Rollback();
                                                    continue;
                                                }
                                                else if (uProdukty.VIESFlag > 0 && result.Exception)
                                                {
                                                    evLog.WriteEntry($"Błąd przy sprawdzaniu VIES. Ustawiona flaga. Zamówienie: {zDok.Id}.{System.Environment.NewLine} Opis: {result.Message}", EventType.Verbose);
                                                    zDok.FlagaWejscie = uProdukty.VIESFlag;
                                                }
                                                // Invalid number: VATVIES is cleared and
                                                // VerifiedVIES set false. Valid number with a Polish
                                                // delivery address: the VIES identifier is also
                                                // stored and VIESDeliverytoPoland set true. Valid
                                                // number otherwise: VerifiedVIES is true and
                                                // VIESDeliverytoPoland stays false.
                                                if (!result.Result)
                                                {
                                                    zDok.VATVIES = string.Empty;
                                                    zDok.VerifiedVIES = false;
                                                }
                                                else if (xDelivery != null)
                                                {
                                                    zDok.VATVIES = result.VAT;
                                                    zDok.VerifiedVIES = true;
                                                    zDok.VIESDeliverytoPoland = true;
                                                    zDok.VIESIdentifier = result.ID;
                                                }
                                                else
                                                {
                                                    zDok.VATVIES = result.VAT;
                                                    zDok.VerifiedVIES = true;
                                                }
                                            }
                                            else
                                            {
                                                // A tax number without an EU invoice address leaves
                                                // the verification unknown (null) rather than
                                                // failed.
                                                zDok.VerifiedVIES = null;
                                                zDok.VIESDeliverytoPoland = false;
                                            }
                                        }
                                        else if (xInvoice != null)
                                        {
                                            // An EU invoice address without a tax number counts as
                                            // not verified.
                                            zDok.VerifiedVIES = false;
                                            zDok.VIESDeliverytoPoland = false;
                                        }
                                        else
                                        {
                                            // With neither a tax number nor an EU invoice address
                                            // the verification is unknown.
                                            zDok.VerifiedVIES = null;
                                            zDok.VIESDeliverytoPoland = false;
                                        }
                                        if (uProdukty.ErrorLogCmd)
                                            evLog.WriteEntry($"Koniec sprawdzania w VIES dla Allegro. Zamówienie: {zDok.Id}.", EventType.Verbose);
                                    }
                                    else
                                    {
                                        // With VIES off and no VAT maps the verification stays
                                        // unknown.
                                        zDok.VerifiedVIES = null;
                                    }
                                    // The input flag matched by status overrides any flag set
                                    // above from a VIES failure.
                                    FlagInput flaga = lFlag.Where(z => z.Status == zDok.Status).FirstOrDefault();
                                    if (flaga != null)
                                        zDok.FlagaWejscie = flaga.Flaga;
                                    // The payment is matched by its name ignoring case and
                                    // surrounding spaces, then mapped by payment id, currency and
                                    // pmap_Type 1; orders already paid in the ERP keep their own
                                    // bank settings.
                                    Payment payCheck = xPayments.Where(a => a.payment_Name.ToLower().Trim() == zDok.PlatnoscTekst.ToLower().Trim()).FirstOrDefault();
                                    if (payCheck != null)
                                    {
                                        var pm = xMapPayments.Where(a => a.pmap_Payment == payCheck.payment_Id && a.pmap_Currency == zDok.Waluta && a.pmap_Type == 1).FirstOrDefault();
                                        // Orders marked IsERPPayment keep their own bank settings;
                                        // a missing pmap_BankAccount is stored as 0.
                                        if (pm != null && !zDok.IsERPPayment)
                                        {
                                            zDok.BankAccount = pm.pmap_BankAccount ?? 0;
                                            zDok.IsBankingOperation = pm.pmap_IsBankingOperation;
                                            zDok.AssignmentOfContract = pm.pmap_AssignmentOfContract;
                                        }
                                    }
                                    // Receives the A2C order id in program 4 and fills the
                                    // report's order column; the other programs report dane3.Numer
                                    // instead.
                                    string id = string.Empty;
                                    // Program 4 writes into the dropshipping database through A2C
                                    // tables instead of calling the ERP import.
                                    if (IdProgramu == 4)
                                    {
                                        // The A2C writes go through this context and its own
                                        // connection, outside the dbsb transaction, so the
                                        // dbsb.Rollback calls below do not remove rows written
                                        // here.
                                        using (var ctxA2C = new emoToolKit.Data.A2C.A2CModel(ConnStr))
                                        {
                                            long zamId = 0;
                                            //Sprawdzenie, czy zamówienie istnieje
                                            try
                                            {
                                                // This local zam shadows the form's zam field inside
                                                // this block. The existing order is looked up by the
                                                // order GUID stored in lz_NumerSklepu.
                                                emoToolKit.Data.A2C.zamowienia zam = ctxA2C.zamowienia.Where(a => a.lz_Sklep == IdUstawienia && a.lz_NumerSklepu == zDok.GUID).FirstOrDefault();
                                                // An order whose GUID is already stored for this
                                                // setting is reported and skipped, so running the
                                                // import again does not add it twice.
                                                if (zam != null)
                                                {
                                                    if (evLog != null)
                                                        evLog.WriteEntry($"Zamówienie z GUID: {zDok.GUID} już istnieje w bazie A2C. Id: {zam.lz_Id}.", EventType.Verbose);
                                                    allegroReport = new AllegroReportViewModel();
                                                    allegroReport.GUID = zDok.GUID;
                                                    allegroReport.Klient = zDok.F_Nazwa;
                                                    allegroReport.Zamowienie = zam.lz_Id.ToString();
                                                    allegroReport.Dostawa = zDok.Dok_DostawaTekst;
                                                    allegroReport.Ilosc = zDok.Linie.Count;
                                                    allegroReport.Kwota = zDok.Suma;
                                                    allegroReport.Transakcja = !error & transakcja;
                                                    allegroReport.Subiekt = !error;
                                                    allegroReport.WebAPI = transakcja;
                                                    allegroReport.Aktualizacja = false;
                                                    allegroReport.Komunikat = "Zamówienie istnieje w bazie A2C";
                                                    ErrMsg = String.Empty;
                                                    // The duplicate is counted in the progress like an
                                                    // imported order, and the ERP transaction opened for
                                                    // it is rolled back unused.
                                                    bWexport.ReportProgress(nr);
                                                    showReport.Add(allegroReport);
                                                    nr++;
                                                    dbsb.Rollback();
                                                    continue;
                                                }

                                                List<emoToolKit.Data.A2C.zamowienia_lines> lzamLine = new List<emoToolKit.Data.A2C.zamowienia_lines>();
                                                List<emoToolKit.Data.A2C.zamowienia_adres> zamAdr = new List<emoToolKit.Data.A2C.zamowienia_adres>();
                                                emoToolKit.Data.A2C.zamowienia zamowienie = new emoToolKit.Data.A2C.zamowienia();

                                                //Uzupełnianie indentyfikatora sklepu
                                                if (String.IsNullOrEmpty(zDok.ZrodloDokumentu) && uProdukty.AddOrderSource)
                                                {
                                                    // When no source is given, the buyer mail domain
                                                    // decides between the Allegro and Shop sources.
                                                    if (zDok.F_Mail.Contains("@allegromail.pl"))
                                                        zDok.ZrodloDokumentu = "Allegro";
                                                    else
                                                        zDok.ZrodloDokumentu = "Shop";
                                                }
                                                // The source is matched by setting and name; when
                                                // none exists, lz_Source is left unset.
                                                emoToolKit.Data.A2C.Source source = ctxA2C.Sources.Where(a => a.source_Sklep == IdUstawienia && a.source_Name == zDok.ZrodloDokumentu).FirstOrDefault();

                                                if (zam == null)
                                                {
                                                    // lz_Suma takes the first positive of the discounted
                                                    // gross value, the gross value and Suma. For example
                                                    // 0, 120.50 and 100 give 120.50, and 0, 0 and 100
                                                    // give 100. lz_Zamowienie becomes 0 because zam is
                                                    // null here.
                                                    zamowienie = new emoToolKit.Data.A2C.zamowienia()
                                                    {
                                                        lz_Data = bralaVik.Helpers.DateTimeHelper.ParseString(zDok.Data),
                                                        lz_Dostawa = zDok.Dok_DostawaTekst,
                                                        lz_eMail = zDok.F_Mail,
                                                        lz_IdSklepu = zDok.Id,
                                                        lz_NumerSklepu = zDok.GUID,
                                                        lz_Paczkomat = zDok.Dok_Paczkomat,
                                                        lz_Platnosc = zDok.PlatnoscTekst,
                                                        lz_Sklep = IdUstawienia,
                                                        lz_Status = zDok.Status,
                                                        lz_Suma = zDok.WartoscPoRabacieBrutto > 0 ? zDok.WartoscPoRabacieBrutto : zDok.WartoscBrutto > 0 ? zDok.WartoscBrutto : zDok.Suma,
                                                        lz_Zamowienie = zam?.lz_Zamowienie ?? 0,
                                                        lz_Zaplacono = zDok.Dok_Zaplacono,
                                                        lz_Uwagi = zDok.Uwaga
                                                    };
                                                    if (source != null)
                                                        zamowienie.lz_Source = source.source_Id;
                                                    ctxA2C.SingleInsert(zamowienie);
                                                    // zamId is read from the entity right after
                                                    // SingleInsert, which relies on the insert filling
                                                    // in the generated key.
                                                    zamId = zamowienie.lz_Id;
                                                }
                                                else
                                                {
                                                    zamowienie.lz_Id = zam.lz_Id;
                                                    zamId = zamowienie.lz_Id;
                                                    zamowienie.lz_Zamowienie = zam?.lz_Zamowienie ?? 0;
                                                }
                                                id = zamId.ToString();

                                                ctxA2C.SaveChanges();
                                                // Addresses and lines are written only when the
                                                // order got a positive id.
                                                if (zamowienie.lz_Id > 0)
                                                {
                                                    bralaVik.web.adres dostawa = null;
                                                    bralaVik.web.adres faktura = null;

                                                    // These checks only set ErrMsg; reading Adresy[1]
                                                    // below still throws when there are fewer than two
                                                    // addresses, and the outer catch then logs the
                                                    // order.
                                                    if (zDok.Adresy.Count == 0)
                                                        ErrMsg = $@"W pliku XML z zamówieniami brakuje adresów. Zamówienie nr: {zDok.Numer}";
                                                    else if (zDok.Adresy.Count == 1)
                                                        ErrMsg = $@"W pliku XML z zamówieniami brakuje adresów. Jest tylko jeden rekord, wymgane są co najmniej dwa rekordy. Zamówienie nr: {zDok.Numer}";
                                                    if (zDok.Linie.Count == 0)
                                                        ErrMsg = $@"W pliku XML z zamówieniami brakuje produktów w zamówieniu. Zamówienie nr: {zDok.Numer}";
                                                    // The second entry of Adresy is taken as the invoice
                                                    // address by its position, not by its type.
                                                    faktura = (bralaVik.web.adres)zDok.Adresy[1];
                                                    dostawa = null;
                                                    // For parcel-locker orders the delivery address is
                                                    // taken from the third position only; otherwise the
                                                    // type "3" address is preferred and the third
                                                    // position is the fallback.
                                                    if (!String.IsNullOrWhiteSpace(zDok.Dok_Paczkomat.Trim()))
                                                    {
                                                        if (zDok.Adresy.Count == 3)
                                                        {
                                                            dostawa = (bralaVik.web.adres)zDok.Adresy[2];
                                                        }
                                                        else
                                                        {
                                                            dostawa = null;
                                                        }
                                                    }
                                                    else if (zDok.Adresy.Count == 3)
                                                    {
                                                        dostawa = zDok.Adresy.Cast<bralaVik.web.adres>().Where(a => a.Typ == "3").FirstOrDefault();
                                                        if (dostawa == null)
                                                            dostawa = (bralaVik.web.adres)zDok.Adresy[2];
                                                    }
                                                    if (faktura != null)
                                                    {
                                                        // An invoice address (type 2) or delivery address
                                                        // (type 3) is added only if none of that type
                                                        // already exists for this order.
                                                        if (ctxA2C.zamowienia_adreses.Where(a => a.lza_Dokument == zamowienie.lz_Id && a.lza_Typ == 2).FirstOrDefault() == null)
                                                        {
                                                            string packName = string.Empty;
                                                            // The label is the company name when the invoice has
                                                            // a tax number, otherwise first and last name when
                                                            // both are present, otherwise Nazwa. For example, no
                                                            // NIP with Imie "A" and Nazwisko "B" gives "A B".
                                                            packName = !String.IsNullOrWhiteSpace(faktura.NIP) ? faktura.Nazwa : (!String.IsNullOrWhiteSpace(faktura.Imie) && !String.IsNullOrWhiteSpace(faktura.Nazwisko) ? $@"{faktura.Imie} {faktura.Nazwisko}" : faktura.Nazwa);
                                                            emoToolKit.Data.A2C.zamowienia_adres adresWys = new emoToolKit.Data.A2C.zamowienia_adres()
                                                            {
                                                                lza_Dokument = zamowienie.lz_Id,
                                                                lza_Email = zDok.F_Mail,
                                                                lza_Imie = faktura.Imie,
                                                                lza_Kod = faktura.Kod,
                                                                lza_Kraj = faktura.Kraj,
                                                                lza_Miasto = faktura.Miasto,
                                                                lza_Nazwa = packName,
                                                                lza_Nazwisko = faktura.Nazwisko,
                                                                lza_NIP = faktura.NIP,
                                                                lza_Typ = 2,
                                                                lza_Ulica = faktura.Ulica,
                                                                lza_Telefon = !String.IsNullOrWhiteSpace(faktura.Telefon) ? faktura.Telefon : zDok.F_Telefon,
                                                            };
                                                            // Missing first or last names are filled from the
                                                            // order's user record when that record has them.
                                                            if (String.IsNullOrEmpty(adresWys.lza_Nazwisko) && zDok.Uzytkownik != null && !String.IsNullOrEmpty(zDok.Uzytkownik.Nazwisko))
                                                                adresWys.lza_Nazwisko = zDok.Uzytkownik.Nazwisko;

                                                            if (String.IsNullOrEmpty(adresWys.lza_Imie) && zDok.Uzytkownik != null && !String.IsNullOrEmpty(zDok.Uzytkownik.Imie))
                                                                adresWys.lza_Imie = zDok.Uzytkownik.Imie;
                                                            zamAdr.Add(adresWys);
                                                        }
                                                    }
                                                    if (dostawa != null)
                                                    {
                                                        // The delivery phone falls back from F_Telefon2 to
                                                        // F_Telefon, and the delivery address's own phone
                                                        // wins over both.
                                                        string phone = zDok.F_Telefon2;
                                                        if (string.IsNullOrWhiteSpace(phone))
                                                            phone = zDok.F_Telefon;
                                                        if (ctxA2C.zamowienia_adreses.Where(a => a.lza_Dokument == zamowienie.lz_Id && a.lza_Typ == 3).FirstOrDefault() == null)
                                                        {
                                                            string osoba = string.Empty;
                                                            // The delivery label follows the invoice's tax
                                                            // number, not the delivery address's: with an
                                                            // invoice NIP the delivery Nazwa is used even when
                                                            // first and last names are present.
                                                            osoba = !String.IsNullOrWhiteSpace(faktura.NIP) ? dostawa.Nazwa : (!String.IsNullOrWhiteSpace(dostawa.Imie) && !String.IsNullOrWhiteSpace(dostawa.Nazwisko) ? $@"{dostawa.Imie} {dostawa.Nazwisko}" : dostawa.Nazwa);
                                                            emoToolKit.Data.A2C.zamowienia_adres adresWys = new emoToolKit.Data.A2C.zamowienia_adres()
                                                            {
                                                                lza_Dokument = zamowienie.lz_Id,
                                                                lza_Email = zDok.F_Mail,
                                                                lza_Imie = dostawa.Imie,
                                                                lza_Kod = dostawa.Kod,
                                                                lza_Kraj = dostawa.Kraj,
                                                                lza_Miasto = dostawa.Miasto,
                                                                lza_Nazwa = osoba,
                                                                lza_Nazwisko = dostawa.Nazwisko,
                                                                lza_NIP = dostawa.NIP,
                                                                lza_Typ = 3,
                                                                lza_Ulica = dostawa.Ulica,
                                                                lza_Telefon = !String.IsNullOrWhiteSpace(dostawa.Telefon) ? dostawa.Telefon : phone,
                                                            };
                                                            if (String.IsNullOrEmpty(adresWys.lza_Nazwisko) && zDok.Uzytkownik != null && !String.IsNullOrEmpty(zDok.Uzytkownik.Nazwisko))
                                                                adresWys.lza_Nazwisko = zDok.Uzytkownik.Nazwisko;

                                                            if (String.IsNullOrEmpty(adresWys.lza_Imie) && zDok.Uzytkownik != null && !String.IsNullOrEmpty(zDok.Uzytkownik.Imie))
                                                                adresWys.lza_Imie = zDok.Uzytkownik.Imie;
                                                            zamAdr.Add(adresWys);
                                                        }
                                                    }
                                                    // Both addresses go to the database in one bulk
                                                    // insert, before the lines are built.
                                                    if (zamAdr.Count > 0)
                                                    {
                                                        ctxA2C.BulkInsert(zamAdr);
                                                    }

                                                    int pos = 1;
                                                    foreach (bralaVik.web.dok_line itm in zDok.Linie.Cast<bralaVik.web.dok_line>())
                                                    {
                                                        // Delivery-cost lines are not product lines and are
                                                        // left out of the A2C order lines.
                                                        if (!itm.Symbol.ToLower().Contains("koszty dostawy") && !itm.Symbol.ToLower().Contains("kosztydostawy"))
                                                        {
                                                            int dystrybutorId = 0;

                                                            string prefiks = string.Empty;

                                                            // dystrybutorId ends up equal to itm.DystrybutorId.
                                                            // A positive value also loads that distributor's
                                                            // prefix, which is cut off the symbol in the exact
                                                            // match below.
                                                            dystrybutorId = itm.DystrybutorId != 0 ? itm.DystrybutorId : 0;

                                                            if (itm.DystrybutorId > 0)
                                                            {
                                                                dystrybutorId = itm.DystrybutorId;
                                                                var pre = ctxA2C.sl_dystrybutor.Where(x => x.dyst_Id == dystrybutorId).Select(x => x.dyst_Prefiks).FirstOrDefault();
                                                                if (pre != null)
                                                                {
                                                                    prefiks = pre.ToString();
                                                                }
                                                            }
                                                            // Matches the symbol either as the bare supplier
                                                            // code, for distributors without a prefix, or as
                                                            // prefix plus supplier code.
                                                            List<emoToolKit.Data.A2C.produkty_Ceny> listPC = ctxA2C.produkty_Ceny.Where(x => x.produkty.p_Sklep == IdUstawienia && (((x.sl_dystrybutor.dyst_Prefiks == string.Empty || x.sl_dystrybutor.dyst_Prefiks == null)) && itm.Symbol == x.pc_KodDostawcy || ((x.sl_dystrybutor.dyst_Prefiks != string.Empty) && (itm.Symbol == x.sl_dystrybutor.dyst_Prefiks + x.pc_KodDostawcy)))).ToList();


                                                            // Exact match: the symbol without the distributor
                                                            // prefix must equal a supplier code of the same
                                                            // distributor in this setting. For example, prefix
                                                            // "AB" and symbol "AB123" look for code "123".
                                                            List<emoToolKit.Data.A2C.produkty_Ceny> list = ctxA2C.produkty_Ceny.Where(x => x.pc_KodDostawcy == itm.Symbol.Substring(prefiks.Length) && x.produkty.p_Sklep == IdUstawienia && x.pc_Dystrybutor == itm.DystrybutorId).ToList();



                                                            emoToolKit.Data.A2C.produkty_Ceny pc = null;
                                                            // Exact supplier-code and distributor matches are
                                                            // tried first, then prefix matches, and only
                                                            // distributors with an implemented integration are
                                                            // picked; the first prefix match is the last resort.
                                                            if (list != null && list.Count() > 0)
                                                            {
                                                                foreach (emoToolKit.Data.A2C.produkty_Ceny p in list)
                                                                {
                                                                    if (emoToolKit.DropShipping.Fabryka.Wybierz(p.pc_Dystrybutor.Value).IsImplemented())
                                                                    {
                                                                        pc = p;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                foreach (emoToolKit.Data.A2C.produkty_Ceny p in listPC)
                                                                {
                                                                    if (emoToolKit.DropShipping.Fabryka.Wybierz(p.pc_Dystrybutor.Value).IsImplemented())
                                                                    {
                                                                        pc = p;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            if (pc == null)
                                                                pc = listPC.FirstOrDefault();

                                                            // An EAN lookup is tried only when no price row was
                                                            // found; a row found this way is turned into an
                                                            // order line like any other.
                                                            if (pc == null && !String.IsNullOrEmpty(itm.EAN))
                                                            {
                                                                // This EAN lookup is not filtered by setting. A row
                                                                // whose distributor has no implemented integration
                                                                // is dropped again.
                                                                pc = ctxA2C.produkty_Ceny.Where(a => a.produkty.p_Ean == itm.EAN).FirstOrDefault();
                                                                if (pc != null)
                                                                {
                                                                    if (emoToolKit.DropShipping.Fabryka.Wybierz(pc.pc_Dystrybutor.Value).IsImplemented())
                                                                        pc = pc;
                                                                    else
                                                                        pc = null;
                                                                }
                                                            }
                                                            {
                                                                // A line with no matching price row gets no A2C line
                                                                // and no message of its own.
                                                                if (pc != null)
                                                                {

                                                                    string SKU = itm.Symbol;
                                                                    string unit = itm.Jms;
                                                                    // Distributor 474 is ordered by supplier number, 498
                                                                    // also by the product's own unit, and the rest by
                                                                    // supplier code.
                                                                    switch (pc.pc_Dystrybutor ?? 0)
                                                                    {
                                                                        case 474:
                                                                            SKU = pc.pc_NumerDostawcy.ToString();
                                                                            break;
                                                                        case 498:
                                                                            SKU = pc.pc_KodDostawcy;
                                                                            unit = pc.produkty.sl_jednostki.jed_Nazwa;
                                                                            break;
                                                                        default:
                                                                            SKU = pc.pc_KodDostawcy;
                                                                            break;
                                                                    }
                                                                    // Price and quantity come from the order line;
                                                                    // lzl_Product is 0 when the price row has no
                                                                    // product.
                                                                    emoToolKit.Data.A2C.zamowienia_lines zamLine = new emoToolKit.Data.A2C.zamowienia_lines()
                                                                    {
                                                                        lzl_Document = zamowienie.lz_Id,
                                                                        lzl_Product = pc.pc_Produkt ?? 0,
                                                                        lzl_Price = itm.CenaBrutto,
                                                                        lzl_Qty = itm.Ilosc,
                                                                        lzl_Remove = false,
                                                                        lzl_SKU = SKU,
                                                                        lzl_Distributor = pc.pc_Dystrybutor,
                                                                        lzl_Unit = unit
                                                                    };
                                                                    lzamLine.Add(zamLine);
                                                                }

                                                                pos++;
                                                            }
                                                        }
                                                    }
                                                    // The lines are written in one bulk insert after the
                                                    // loop, even when the list is empty.
                                                    ctxA2C.zamowienia_linies.BulkInsert(lzamLine);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                if (evLog != null)
                                                    evLog.WriteEntry($"Błąd przy dodawaniu zamówienia z allegro. Transakcja:{zDok.GUID} Opis:{ex.Message}", zDok.GUID, EventType.Error);
                                                // error makes the report show the ERP column as
                                                // failed. A message set earlier, such as a
                                                // missing-address note, is kept instead of the
                                                // exception text.
                                                error = true;
                                                if (String.IsNullOrEmpty(ErrMsg))
                                                    ErrMsg = ex.Message;
                                            }
                                        }
                                    }
                                    else if (importDokumentu.Make(zDok, dbsb, dane, out dane3))
                                    {
                                        string GroupNumber = string.Empty;
                                        MakeOrderMsg MOM = new MakeOrderMsg()
                                        {
                                            id = zDok.Nr_aukcji,
                                            extId = dane3.Id,
                                            SelectedState = dane.StatusZam,
                                            extNr = dane3.Numer,
                                            numer = zDok.Numer,
                                            Dostawa = zDok.Dok_DostawaTekst,
                                            Platnosc = zDok.PlatnoscTekst,
                                            Paczkomat = zDok.Dok_Paczkomat,
                                            Zaplacono = zDok.Dok_Zaplacono
                                        };
                                        // An unparsable DataRz gives DateTime.MinValue, which then
                                        // becomes the transaction and order log date.
                                        DateTime.TryParse(zDok.DataRz, out DateTime dateRz);
                                        // The ERP transaction is committed only after the local
                                        // order log is written, so an order never stays in the ERP
                                        // without its log; on failure both are undone.
                                        if (makeOrderMsg(dane3.Kompletacja, dateRz, zDok, zDok.GUID, dane3.Id, 0, zDok.F_Mail, dane3.Numer, zDok.Dok_DostawaTekst, zDok.F_Telefon, out GroupNumber))
                                        {
                                            transakcja = true;
                                            // Only orders added here, after a successful local
                                            // log, reach the kit assembly.
                                            lOrd.Add(new lormeVan.Set.Zamowienia.Order() { ID = zDok.Id, GUID = zDok.GUID });
                                            dbsb.Commit();
                                        }
                                        else
                                        {
                                            transakcja = false;
                                            dbsb.Rollback();
                                            // makeOrderMsg writes through its own local context,
                                            // so the ERP rollback does not undo it. usunOrderMsg
                                            // removes the transaction row it may have written.
                                            usunOrderMsg(zDok.GUID);
                                            if (evLog != null)
                                                evLog.WriteEntry($"Błąd przy dodawaniu zamówienia z allegro. Transakcja:{zDok.GUID} Opis:{importDokumentu.ErrMsg}", zDok.GUID, EventType.Warning);
                                        }

                                    }
                                    else
                                    {
                                        dbsb.Rollback();
                                        ErrMsg = importDokumentu.ErrMsg;
                                        if (evLog != null)
                                            evLog.WriteEntry($"Błąd przy aukcji allegro. Opis:{importDokumentu.ErrMsg}", zDok.GUID, EventType.Warning);
                                        error = true;
                                    }
                                    #endregion
                                    // Subiekt is !error, WebAPI is transakcja, and Transakcja
                                    // needs both. A failed import gives false, false, true for
                                    // Transakcja, Subiekt, WebAPI; a failed local log gives false,
                                    // true, false.
                                    allegroReport = new AllegroReportViewModel();
                                    allegroReport.GUID = zDok.GUID;
                                    allegroReport.Klient = zDok.F_Nazwa;
                                    allegroReport.Zamowienie = IdProgramu == 4 ? id : dane3.Numer;
                                    allegroReport.Dostawa = string.Empty;
                                    allegroReport.Ilosc = zDok.Linie.Count;
                                    allegroReport.Kwota = zDok.Suma;
                                    allegroReport.Transakcja = !error & transakcja;
                                    allegroReport.Subiekt = !error;
                                    allegroReport.WebAPI = transakcja;
                                    allegroReport.Aktualizacja = dane.ZamUpdate;
                                    // "OK" is shown when no message was collected for the order.
                                    allegroReport.Komunikat = ErrMsg == String.Empty ? "OK" : ErrMsg;
                                    ErrMsg = String.Empty;
                                    // For program 4 the status change and local log happen only
                                    // when a status change other than NEW is configured.
                                    if (IdProgramu == 4)
                                    {
                                        if (!String.IsNullOrWhiteSpace(uAllegro.StatusChange))
                                        {
                                            if (uAllegro.StatusChange != "NEW")
                                            {
                                                string GroupNumber = string.Empty;
                                                MakeOrderMsg MOM = new MakeOrderMsg()
                                                {
                                                    id = zDok.Nr_aukcji,
                                                    extId = dane3.Id,
                                                    SelectedState = dane.StatusZam,
                                                    extNr = dane3.Numer,
                                                    numer = zDok.Numer,
                                                    Dostawa = zDok.Dok_DostawaTekst,
                                                    Platnosc = zDok.PlatnoscTekst,
                                                    Paczkomat = zDok.Dok_Paczkomat,
                                                    Zaplacono = zDok.Dok_Zaplacono
                                                };
                                                DateTime.TryParse(zDok.DataRz, out DateTime dateRz);
                                                // In this branch dane3 is still the DaneOut made at
                                                // the start of the order, because
                                                // importDokumentu.Make does not run for program 4.
                                                if (makeOrderMsg(dane3.Kompletacja, dateRz, zDok, zDok.GUID, dane3.Id, 0, zDok.F_Mail, dane3.Numer, zDok.Dok_DostawaTekst, zDok.F_Telefon, out GroupNumber))
                                                {
                                                    transakcja = true;
                                                    lOrd.Add(new lormeVan.Set.Zamowienia.Order() { ID = zDok.Id, GUID = zDok.GUID });
                                                    dbsb.Commit();
                                                }
                                                else
                                                {
                                                    transakcja = false;
                                                    dbsb.Rollback();
                                                    usunOrderMsg(zDok.GUID);
                                                    if (evLog != null)
                                                        evLog.WriteEntry($"Błąd przy dodawaniu zamówienia z allegro. Transakcja:{zDok.GUID} Opis:{importDokumentu.ErrMsg}", zDok.GUID, EventType.Warning);
                                                }
                                            }
                                            else
                                                dbsb.Commit();
                                        }
                                        else
                                            dbsb.Commit();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The message joins ErrMsg as collected so far with the
                                    // exception text, and the same text becomes the report
                                    // message.
                                    string msg = $"Wystąpił błąd podczas importu zamówień ze sklepu. Id dokumentu {zDok.GUID.ToString()}{System.Environment.NewLine}Błąd: {ErrMsg}{System.Environment.NewLine}Treść wyjątku: {ex.Message}";
                                    if (evLog != null)
                                        evLog.WriteEntry(msg, EventType.Error);
                                    // Any exception rolls back the ERP transaction for this order
                                    // only; the loop goes on with the next one.
                                    dbsb.Rollback();
                                    allegroReport = new AllegroReportViewModel();
                                    allegroReport.GUID = zDok.GUID;
                                    allegroReport.Klient = zDok.F_Nazwa;
                                    allegroReport.Zamowienie = string.Empty;
                                    allegroReport.Dostawa = string.Empty;
                                    allegroReport.Ilosc = zDok.Linie.Count;
                                    allegroReport.Kwota = zDok.Suma;
                                    allegroReport.Transakcja = false;
                                    allegroReport.Subiekt = false;
                                    allegroReport.WebAPI = false;
                                    allegroReport.Aktualizacja = false;
                                    allegroReport.Komunikat = msg;

                                }
                                // Imported and failed orders both advance the progress and add
                                // their row here.
                                bWexport.ReportProgress(nr);
                                showReport.Add(allegroReport);
                                nr++;
                            }
                            else
                            {
                                // Unticked orders get a row marked as skipped, and no transaction
                                // is opened for them.
                                allegroReport = new AllegroReportViewModel();
                                allegroReport.GUID = zDok.GUID;
                                allegroReport.Klient = zDok.F_Nazwa;
                                allegroReport.Zamowienie = "Nie dotyczy";
                                allegroReport.Dostawa = string.Empty;
                                allegroReport.Ilosc = zDok.Linie.Count;
                                allegroReport.Kwota = zDok.Suma;
                                allegroReport.Transakcja = false;
                                allegroReport.Subiekt = false;
                                allegroReport.WebAPI = false;
                                allegroReport.Aktualizacja = false;
                                allegroReport.Komunikat = "Dokument pominięto.";
                                bWexport.ReportProgress(nr);
                                showReport.Add(allegroReport);
                                nr++;
                            }
                        }
                        #endregion
                        #region Montaż kompletów do zamówień
                        // Kits are assembled after all orders, on the same connection and
                        // transaction, only for orders committed above.
                        if (uProdukty.MontazKompletow)
                        {
                            // The order class for this program receives dbsb's connection,
                            // transaction and API address below instead of opening its own.
                            using (lormeVan.Set.Zamowienia.IZamowienia dbo = lormeVan.Set.Fabryka.GetZamowienia(dane.IdProgramu))
                            {
                                // The login data in AppConfig is decrypted here with CryptoDES;
                                // Przekazano is set to true together with the handed-over
                                // connection.
                                dbo.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo()
                                {
                                    AppPassword = CryptoDES.Decrypt(AppConfig.AppPassword)
                                    ,
                                    AppUserName = CryptoDES.Decrypt(AppConfig.AppUserName)
                                    ,
                                    DatabaseName = AppConfig.DatabaseName
                                    ,
                                    IsWindowsAuthentication = AppConfig.IsWindowsAuthentication
                                    ,
                                    Password = CryptoDES.Decrypt(AppConfig.Password)
                                    ,
                                    Server = AppConfig.Server
                                    ,
                                    UserName = CryptoDES.Decrypt(AppConfig.UserName)
                                    ,
                                    Przekazano = true
                                };
                                dbo.Conn = dbsb.Dane.Conn;
                                dbo.Trans = dbsb.Dane.Trans;
                                dbo.UrlAPI = dbsb.Dane.UrlAPI;
                                // Assembles kits for the committed orders in lOrd from the order
                                // warehouse, using the configured RW issue method. A failed result
                                // is only logged.
                                lormeVan.Set.Faktury.Message msg = dbo.ZmontujKomplety(lOrd, uAllegro.MagazynZamowienia, uProdukty.RWIssueMethod);
                                if (!msg.Result)
                                {
                                    if (evLog != null)
                                        evLog.WriteEntry($@"Błąd przy montowaniu kompletów do zamówień. Opis: {msg.Msg}", EventLogEntryType.Error);
                                }
                                else
                                {
                                    // For each document the assembly created, the local orders are
                                    // found by GUID and by shop id. A log row and a Document row
                                    // are written for each order unless a Document with the same
                                    // number id, setting and type already exists.
                                    if (msg.AddDocuments.Count > 0)
                                    {
                                        using (var ctxE = new AllegroContext(ConnStrEmo))
                                        {
                                            foreach (lormeVan.Set.Faktury.AddDocument doc in msg.AddDocuments)
                                            {
                                                List<allegro_api.Models.zamowienia> lX = new List<allegro_api.Models.zamowienia>();
                                                foreach (var ordG in doc.OrdersNumbers)
                                                {
                                                    var zam = ctxE.zamowienias.Where(a => a.lz_GUID == ordG).FirstOrDefault();
                                                    if (zam != null)
                                                        lX.Add(zam);
                                                }
                                                // An order found both by GUID and by shop id is
                                                // listed twice. Since SingleInsert writes at once,
                                                // the second copy finds the Document written for the
                                                // first and is skipped.
                                                foreach (var ord in doc.OrdersIDs)
                                                {
                                                    var zam = ctxE.zamowienias.Where(a => a.lz_IdSklepu == ord).FirstOrDefault();
                                                    if (zam != null)
                                                        lX.Add(zam);
                                                }

                                                foreach (allegro_api.Models.zamowienia zam in lX)
                                                {
                                                    // Orders without a shop id use the assembled
                                                    // document id as the key for the duplicate check.
                                                    long numberId = (zam.lz_IdSklepu ?? doc.Id);
                                                    if (ctxE.Documents.Where(a => a.dok_NumberId == numberId && a.doc_SklepId == IdUstawienia && a.doc_TypeId == doc.TypDokumentu).FirstOrDefault() == null)
                                                    {
                                                        wyslane logWyslane = new wyslane()
                                                        {
                                                            log_Data = DateTime.Now,
                                                            log_Dokument = zam.lz_Zamowienie ?? 0,
                                                            log_Sklep = IdUstawienia,
                                                            log_Typ = doc.TypDokumentu == 6 ? 55 : 56,
                                                            log_ShopStatus = null,
                                                            log_Msg = $@"Montaż kompletu. Numer dokumentu: {doc.Number}"
                                                        };
                                                        ctxE.SingleInsert(logWyslane);
                                                        // doc_TypeId is the assembly's document type as
                                                        // translated by TranslateType.GetTypeDoc.
                                                        // dok_SubiektId and dok_ERPNumber hold the assembled
                                                        // document's id and number.
                                                        ctxE.SingleInsert(new Document()
                                                        {
                                                            doc_Number = zam.lz_NumerFaktury,
                                                            doc_SklepId = IdUstawienia,
                                                            doc_TypeId = TranslateType.GetTypeDoc(doc.TypDokumentu),
                                                            dok_Date = DateTime.Now,
                                                            dok_NumberId = numberId,
                                                            dok_SubiektId = doc.Id,
                                                            dok_ERPNumber = doc.Number,
                                                            dok_ShopOrderID = zam.lz_IdSklepu,
                                                            doc_HostName = HostName,
                                                            doc_Version = EmoAppVersion
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (uProdukty.ErrorLogCmd)
                                evLog.WriteEntry("Montaż kompletów.", bralaVik.Helpers.New.EventType.Verbose);


                        }
                        #endregion
                    }
                    else
                    {
                        // The queue cleanup below still runs after a failed connection.
                        ErrMsg = dbsb.ErrMsg;
                    }
                }
                // The download queue entries for the listed orders are removed after the export so
                // they can be downloaded again.
                zam.Dokumenty.Clear();
                // Reset here, before bWexport_RunWorkerCompleted reads it on the UI thread.
                przerwij = false;
                using (var ctx = new AllegroContext(ConnStrEmo))
                {
                    foreach (bralaVik.web.dok zDok in lOrders)
                    {
                        // These rows are matched by GUID, while RemoveCurrentOrders matches by the
                        // numeric Id; there is one query and one bulk delete per listed order.
                        var zd = ctx.Documents_Processing.Where(a => a.proc_Number == zDok.GUID && a.proc_SklepId == IdUstawienia && a.proc_TypeId == 0).ToList();
                        ctx.BulkDelete(zd);
                    }
                }

            }
            catch (Exception ex)
            {
                evLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }
        }


        /// <summary>
        /// Writes the local records of one imported order and returns true when they were saved. It
        /// may first change the order's marketplace status. Then, for each non-service line, it
        /// makes sure the auction exists, adds the transaction row for this GUID or updates its
        /// delivery text, and creates or updates the order log with its lines. It uses its own
        /// AllegroContext, outside the caller's ERP transaction; callers pass the ERP document id
        /// as _IdProgramu. An exception is logged and gives false, with a message in _ErrMsg.
        /// </summary>
        public bool makeOrderMsg(
            bool kompletacja,
            DateTime date,
            bralaVik.web.dok zDok,
            string _transakcja,
            int _IdProgramu,
            int _status,
            string _email,
            string _NumerProgramu,
            string _delivery,
            string _phone,
            out string _ErrMsg)
        {
            bool value = false;
            _ErrMsg = string.Empty;
            try
            {
                // st keeps "-" unless the status change fails; then the attempted status goes into
                // the status log row written below.
                string st = "-";
                bool wroc = false;
                // A failed status change in Allegro does not stop the local log; it is recorded as
                // type 47 once the transaction row is new.
                if (!string.IsNullOrEmpty(uAllegro.StatusChange))
                {
                    // A separate downloader object, given this form's settings, log and ids,
                    // carries out the status change.
                    allegro_api.obiekty.Allegro.zamowienia z = new allegro_api.obiekty.Allegro.zamowienia(ConnStrEmo, AppName);
                    z.uAllegro = uAllegro;
                    z.evLog = evLog;
                    z.IdUstawienia = IdUstawienia;
                    z.IdProgramu = IdProgramu;
                    string statusAllegro = uAllegro.StatusChange;
                    // StatusChangeComplete wins when set; for example, StatusChange "A" with
                    // StatusChangeComplete "B" sends "B".
                    if (!String.IsNullOrEmpty(uAllegro.StatusChangeComplete))
                        statusAllegro = uAllegro.StatusChangeComplete;
                    // ChangeStatus is called with the order GUID. A false result only records the
                    // failure and does not stop the method.
                    if (!z.ChangeStatus(_transakcja, statusAllegro))
                    {
                        st = statusAllegro;
                        wroc = true;
                        if (evLog != null)
                            evLog.WriteEntry("Błąd podczas zmiany statusu zamówienia w Allegro.", _transakcja, EventType.Warning);
                    }
                }
                using (var ctx = new AllegroContext(ConnStrEmo))
                {
                    foreach (dok_line lin in zDok.Linie.Cast<dok_line>())
                    {
                        // Service lines have no auction and are skipped; if every line is a
                        // service the method returns false.
                        if (!lin.CzyUsluga)
                        {
                            long auctionID = 0;
                            // A non-numeric Aukcja leaves auctionID at 0, so both the lookup and a
                            // possible new auction use 0.
                            long.TryParse(lin.Aukcja, out auctionID);
                            // The auction is looked up by its number alone, not by setting.
                            allegro_aukcje xAuction = (from a in ctx.allegro_aukcje
                                                       where a.au_Aukcja == auctionID
                                                       select a).FirstOrDefault();
                            // An auction missing from the local database is created from the order
                            // line so the transaction can point at it.
                            if (xAuction == null)
                            {
                                // A new auction row starts with the line's gross price, unit
                                // "szt.", zero stock and sales, and is not ended. A log row of
                                // type 46 records it.
                                xAuction = new allegro_aukcje()
                                {
                                    au_AktCena = null,
                                    au_AktData = null,
                                    au_AktIlosc = 0,
                                    au_Aukcja = auctionID,
                                    au_Ilosc = 0,
                                    au_Cena = lin.CenaBrutto,
                                    au_JMs = "szt.",
                                    au_Koszt = 0,
                                    au_DataKoniec = null,
                                    au_Nazwa = lin.Nazwa,
                                    au_Sklep = IdUstawienia,
                                    au_Sprzedaz = 0,
                                    au_Subiekt = lin.ERP_ID,
                                    au_Symbol = lin.Symbol,
                                    au_VAT = lin.VatW,
                                    au_Wirtualny = 0,
                                    au_Zakonczona = false,
                                    au_NrPanel = null,
                                };
                                ctx.SingleInsert(xAuction);
                                string info = $"Dodano aukcję do bazy emo. Aukcja: {xAuction.au_Aukcja}, Cena: {xAuction.au_Cena}, Ilość: {xAuction.au_Ilosc}, Nazwa: {xAuction.au_Nazwa}, Symbol: {xAuction.au_Symbol}";
                                wyslane w = new wyslane()
                                {
                                    log_Data = DateTime.Now,
                                    log_Dokument = _IdProgramu,
                                    log_Sklep = IdUstawienia,
                                    log_Typ = 46,
                                    log_ShopStatus = 0,
                                    log_Msg = info,
                                    log_Status = string.Empty
                                };
                                ctx.SingleInsert(w);
                            }
                            if (xAuction != null)
                            {
                                // The transaction row is keyed by auction and GUID text, so an
                                // order with lines from two auctions gets two rows.
                                allegro_aukcje_trans atran = (from a in ctx.allegro_aukcje_trans
                                                              where a.aut_Aukcja == xAuction.au_Id
                                                                   && a.aut_TransakcjaGuid.ToString() == _transakcja
                                                              select a).FirstOrDefault();
                                if (atran == null)
                                {
                                    // new Guid throws for text that is not a GUID; the catch below
                                    // then returns false.
                                    ctx.allegro_aukcje_trans.SingleInsert(new allegro_aukcje_trans()
                                    {
                                        aut_Aukcja = xAuction.au_Id,
                                        aut_Transakcja = 0,
                                        aut_TransakcjaGuid = new Guid(_transakcja),
                                        aut_IdProgramu = _IdProgramu,
                                        aut_Email = _email,
                                        aut_Data = date,
                                        aut_Delivery = _delivery,
                                        aut_Phone = _phone
                                    });
                                    ctx.SingleInsert(new wyslane()
                                    {
                                        log_Data = DateTime.Now,
                                        log_Dokument = _IdProgramu,
                                        log_Sklep = IdUstawienia,
                                        log_Typ = 16,
                                        log_ShopStatus = 0,
                                        log_Status = string.Empty,
                                        log_IsScheduled = false,
                                        log_Msg = $"Dodano zamówienie do bazy emo. Transakcja: {_transakcja}, Email: {_email}, Numer: {_NumerProgramu}, Dostawa: {_delivery}."
                                    });
                                    if (wroc)
                                        ctx.SingleInsert(new wyslane()
                                        {
                                            log_Data = DateTime.Now,
                                            log_Dokument = _IdProgramu,
                                            log_Sklep = IdUstawienia,
                                            log_Typ = 47,
                                            log_ShopStatus = 0,
                                            log_Status = string.Empty,
                                            log_IsScheduled = false,
                                            log_Msg = $"Zmiana statusu allegro: {st}"
                                        });
                                }
                                else
                                {
                                    // Running the import again keeps the existing transaction row
                                    // and only refreshes its delivery text.
                                    atran.aut_Delivery = _delivery;
                                    ctx.SingleUpdate(atran);
                                }
                                // The order log block sits inside the line loop. The first
                                // non-service line creates the log with all order lines, and each
                                // later one finds the log here and updates it again.
                                allegro_api.Models.zamowienia zamLog = (from a in ctx.zamowienias
                                                     where a.lz_Sklep == IdUstawienia && a.lz_GUID == zDok.GUID && a.lz_MarketPlace == -1
                                                     select a).FirstOrDefault();
                                if (zamLog == null)
                                {
                                    // lz_CzyFaktura is true for document "Faktura", and
                                    // lz_Paczkomat falls back from the parcel locker to the pickup
                                    // point to empty. lz_COD is true only when CzyDostawaPobranie
                                    // equals "TAK" in any letter case, and a null payment amount
                                    // is stored as 0.
                                    allegro_api.Models.zamowienia newOrder = new allegro_api.Models.zamowienia()
                                    {
                                        lz_CzyFaktura = zDok.Dok_Dokument == "Faktura" ? true : false,
                                        lz_Data = date,
                                        lz_NumerERP = _NumerProgramu,
                                        lz_eMail = zDok.F_Mail,
                                        lz_NumerFaktury = string.Empty,
                                        lz_GUID = zDok.GUID,
                                        lz_Hash = string.Empty,
                                        lz_NumerListu = zDok.Dok_NumerPrzesylki,
                                        lz_Paczkomat = !String.IsNullOrEmpty(zDok.Dok_Paczkomat) ? zDok.Dok_Paczkomat : (!String.IsNullOrEmpty(zDok.Dok_PunktOdbioru) ? zDok.Dok_PunktOdbioru : string.Empty),
                                        lz_NumerSklepu = zDok.Numer,
                                        lz_Dostawa = zDok.Dok_DostawaTekst,
                                        lz_IdSklepu = _IdProgramu,
                                        lz_Number2sklep = string.Empty,
                                        lz_Suma = zDok.Suma,
                                        lz_Zrealizowano = false,
                                        lz_Status = zDok.Status,
                                        lz_Platnosc = zDok.PlatnoscTekst,
                                        lz_Sklep = IdUstawienia,
                                        lz_Spakowano = false,
                                        lz_Telefon = zDok.F_Telefon,
                                        lz_Usunieto = false,
                                        lz_Zamowienie = _IdProgramu,
                                        lz_Wyslano = false,
                                        lz_Zaplacono = zDok.Dok_Zaplacono ?? 0,
                                        lz_HostName = HostName,
                                        lz_MarketPlace = -1,
                                        lz_Version = EmoAppVersion,
                                        lz_COD = (string.IsNullOrEmpty(zDok.CzyDostawaPobranie) || zDok.CzyDostawaPobranie.ToUpper() != "TAK") ? false : true,
                                        lz_ViesIdentifier = zDok.VIESIdentifier,
                                        lz_CanBeFulfilled = kompletacja

                                    };
                                    ctx.SingleInsert(newOrder);
                                    // The projection is enumerated by BulkInsert after
                                    // SingleInsert, so each line gets the new lz_Id.
                                    ctx.BulkInsert(zDok.Linie.Cast<dok_line>().Select(a => new zamowienia_line()
                                    {
                                        lzl_Price = a.CenaBrutto,
                                        lzl_Product = a.Produkt,
                                        lzl_Qty = a.Ilosc,
                                        lzl_SKU = a.Symbol,
                                        lzl_Document = newOrder.lz_Id,
                                        lzl_Remove = false
                                    }));
                                }
                                else
                                {
                                    // The update writes the same values as a new log and also
                                    // clears the packed, shipped and completed flags.
                                    zamLog.lz_CzyFaktura = zDok.Dok_Dokument == "Faktura" ? true : false;
                                    zamLog.lz_Data = date;
                                    zamLog.lz_NumerERP = _NumerProgramu;
                                    zamLog.lz_eMail = zDok.F_Mail;
                                    zamLog.lz_NumerFaktury = string.Empty;
                                    zamLog.lz_GUID = zDok.GUID;
                                    zamLog.lz_Hash = string.Empty;
                                    zamLog.lz_NumerListu = zDok.Dok_NumerPrzesylki;
                                    zamLog.lz_Paczkomat = !String.IsNullOrEmpty(zDok.Dok_Paczkomat) ? zDok.Dok_Paczkomat : (!String.IsNullOrEmpty(zDok.Dok_PunktOdbioru) ? zDok.Dok_PunktOdbioru : string.Empty);
                                    zamLog.lz_NumerSklepu = zDok.Numer;
                                    zamLog.lz_Dostawa = zDok.Dok_DostawaTekst;
                                    zamLog.lz_IdSklepu = _IdProgramu;
                                    zamLog.lz_Number2sklep = string.Empty;
                                    zamLog.lz_Suma = zDok.Suma;
                                    zamLog.lz_Zrealizowano = false;
                                    zamLog.lz_Status = zDok.Status;
                                    zamLog.lz_Platnosc = zDok.PlatnoscTekst;
                                    zamLog.lz_Sklep = IdUstawienia;
                                    zamLog.lz_Spakowano = false;
                                    zamLog.lz_Telefon = zDok.F_Telefon;
                                    zamLog.lz_Usunieto = false;
                                    zamLog.lz_Zamowienie = _IdProgramu;
                                    zamLog.lz_Wyslano = false;
                                    zamLog.lz_Zaplacono = zDok.Dok_Zaplacono ?? 0;
                                    zamLog.lz_HostName = HostName;
                                    zamLog.lz_MarketPlace = -1;
                                    zamLog.lz_Version = EmoAppVersion;
                                    zamLog.lz_COD = (string.IsNullOrEmpty(zDok.CzyDostawaPobranie) || zDok.CzyDostawaPobranie.ToUpper() != "TAK") ? false : true;
                                    zamLog.lz_ViesIdentifier = zDok.VIESIdentifier;
                                    zamLog.lz_CanBeFulfilled = kompletacja;
                                    ctx.SingleUpdate(zamLog);

                                    // Existing lines are all marked removed, then lines still in
                                    // the order (matched by product and SKU) are revived and
                                    // updated, and BulkMerge saves the result.
                                    var lzamLine = ctx.zamowienia_lines.Where(a => a.lzl_Document == zamLog.lz_Id).ToList();
                                    foreach (var zm in lzamLine)
                                        zm.lzl_Remove = true;

                                    foreach (dok_line l in zDok.Linie.Cast<dok_line>())
                                    {
                                        // Lines match on product and SKU together. For example, an
                                        // old line with product 5 and SKU "X" is revived only by
                                        // an order line with the same pair; an order line with SKU
                                        // "Y" is added as new, and the old line stays marked
                                        // removed.
                                        var found = lzamLine.Where(a => a.lzl_Product == l.Produkt && a.lzl_SKU == l.Symbol).FirstOrDefault();
                                        if (found != null)
                                        {
                                            found.lzl_Qty = l.Ilosc;
                                            found.lzl_Price = l.CenaBrutto;
                                            found.lzl_Remove = false;
                                        }
                                        else
                                        {
                                            zamowienia_line newLine = new zamowienia_line()
                                            {
                                                lzl_Document = zamLog.lz_Id,
                                                lzl_Price = l.CenaBrutto,
                                                lzl_Product = l.Produkt,
                                                lzl_Qty = l.Ilosc,
                                                lzl_SKU = l.Symbol,
                                                lzl_Remove = false
                                            };
                                            lzamLine.Add(newLine);
                                        }
                                    }
                                    // BulkMerge updates the existing rows and inserts the new
                                    // ones; removed lines stay in the table with lzl_Remove set.
                                    ctx.BulkMerge(lzamLine);
                                }
                                value = true;
                            }
                            else
                            {
                                value = false;
                                if (evLog != null)
                                    evLog.WriteEntry("Nie znaleziono aukcji o id: " + auctionID.ToString(), _transakcja, EventType.Warning);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows saved by earlier SingleInsert calls stay in place when a later step throws,
                // because each of them is written at once.
                value = false;
                _ErrMsg = "Błąd podczas dodawania aukcji do bazy emo: " + ex.Message;
                if (evLog != null)
                    evLog.WriteEntry($@"Błąd podczas dodawania aukcji do bazy emo. Transakcja: *{_transakcja}*{Environment.NewLine}Email: *{_email}*{Environment.NewLine}.Opis:{ex.Message}", _transakcja, EventType.Error);
            }
            return value;
        }

        /// <summary>
        /// Deletes the first transaction row whose GUID text matches, whichever auction it belongs
        /// to. It returns false with a warning when there is none. export calls it after a failed
        /// makeOrderMsg.
        /// </summary>
        public bool usunOrderMsg(string _transakcja)
        {
            bool value = false;
            try
            {
                using (var ctx = new AllegroContext(ConnStrEmo))
                {
                    allegro_aukcje_trans atran = (from a in ctx.allegro_aukcje_trans
                                                  where a.aut_TransakcjaGuid.ToString() == _transakcja
                                                  select a).FirstOrDefault();
                    if (atran != null)
                    {
                        ctx.SingleDelete(atran);
                        value = true;
                    }
                    else
                    {
                        value = false;
                        if (evLog != null)
                            evLog.WriteEntry($@"Błąd podczas kasowania transakcji: " + _transakcja.ToString(), _transakcja, EventType.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                value = false;
                if (evLog != null)
                    evLog.WriteEntry($@"Błąd podczas kasowania transakcji z bazy emo. Transakcja: *{_transakcja}*{Environment.NewLine}Opis:{ex.Message}", _transakcja, EventType.Error);
            }
            return value;
        }



        private void bWexport_DoWork(object sender, DoWorkEventArgs e)
        {
            Eksport((BackgroundWorker)sender);
        }

        /// <summary>
        /// Public entry to the export; the worker passed in is the one checked for cancellation.
        /// </summary>
        public void Eksport(BackgroundWorker sender)
        {
            export(sender);
        }

        /// <summary>
        /// Runs on the UI thread, so it can set the waiting bar text. With no listed orders the
        /// text is left unchanged.
        /// </summary>
        private void bWexport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal procent = 0;
            int iloscZamowien = lOrders.Count();
            if (iloscZamowien > 0)
            {
                // ProgressPercentage carries the running order number nr, not a percentage, so it
                // is scaled against lOrders.Count; for example nr 3 of 12 orders shows 25%.
                procent = Math.Round(Convert.ToDecimal(e.ProgressPercentage) / Convert.ToDecimal(iloscZamowien) * 100, 2);
                radWaitingBar1.Text = $"{procent}%";
            }
        }

        /// <summary>
        /// When not paused, an interactive run opens the report as a child of the same MDI parent
        /// with showReport and empties the grid, and a background run closes the form. The buttons
        /// are reset in both modes; a background form is then closed, and an interactive one stops
        /// the waiting bar.
        /// </summary>
        private void bWexport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!przerwij)
            {
                if (!wTle)
                {
                    a_raport r = new a_raport();
                    r.MdiParent = this.MdiParent;
                    r.xOrders = showReport;
                    r.Show();
                    dGVzam.DataSource = null;
                    dGVzam.Rows.Clear();
                }
                else
                {
                    this.Close();
                }
            }
            butExport.Enabled = true;
            butPrzerwa.Enabled = false;
            if (wTle)
            {
                this.Close();
            }
            else
            {
                radWaitingBar1.StopWaiting();
            }
        }

        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            zaladuj((BackgroundWorker)sender);
        }

        /// <summary>
        /// Returns the ERP order id already linked to this GUID, or null when the program has no
        /// query or the lookup fails; FirstOrDefault gives 0 when no row matches.
        /// </summary>
        public int? CheckERPOrder(String guid, AllegroContext dataModel)
        {
            int? nr = null;
            try
            {
                string query = string.Empty;
                // Programs 3, 2 and 7 have a query, and the others get null. The queries run
                // through the local context with ERPDB as the database name, and the GUID is
                // passed as @p0.
                if (IdProgramu == 3)
                {
                    query = $@"select  CAST(ID_ZAMOWIENIA as Int) from {ERPDB}.dbo.ZAMOWIENIE where ZAMOWIENIE_INTERNETOWE = 2 AND ZAMOWIENIE_INTERNETOWE_ID = @p0";
                }
                else if (IdProgramu == 2 || IdProgramu == 7)
                {
                    query = $@"select CAST([Id] as Int) from {ERPDB}.[ModelDanychContainer].[Dokumenty] where Symbol='ZK' AND NumerZewnetrzny = @p0";

                }
                if (!string.IsNullOrEmpty(query))
                {
                    nr = dataModel.Database.SqlQuery<int>(query, guid).FirstOrDefault();
                }
            }
            catch (Exception)
            {
            }
            return nr ?? null;
        }

        /// <summary>
        /// Runs the program's flag query on the local context. On failure the list holds a single
        /// "Brak" entry with Id 0, so the combo column still has a value to show.
        /// </summary>
        public List<Flag> GetErpFlags(string queryFlag, AllegroContext dataModel)
        {
            List<Flag> lERPFlags = new List<Flag>();
            try
            {
                lERPFlags = dataModel.Database.SqlQuery<Flag>(queryFlag).ToList();

            }
            catch (Exception ex)
            {
                lERPFlags = new List<Flag>();
                lERPFlags.Add(new Flag() { Id = 0, Name = "Brak" });
                if (evLog != null)
                    evLog.WriteEntry("Błąd przy ładowaniu flag. Opis: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
            return lERPFlags;
        }
        /// <summary>
        /// Runs on bWload. It frees the queue rows of the previous list, resets lOrders and
        /// showOrder, downloads the orders, and loads and runs the configured automatic actions. It
        /// then lists and queues each order that is neither already in the ERP (unless updating is
        /// on) nor already queued. Errors are stored in ErrMsg for bWload_RunWorkerCompleted.
        /// </summary>
        public void zaladuj(System.ComponentModel.BackgroundWorker worker)
        {
            ErrMsg = string.Empty;
            RemoveCurrentOrders(lOrders, IdUstawienia, evLog, ConnStrEmo);
            lOrders = new List<bralaVik.web.dok>();
            showOrder = new List<OrderViewModel>();
            try
            {
                // Queue entries older than 30 minutes are cleared first so orders left by a closed
                // session become available again.
                RemoveProcessing(IdUstawienia, ConnStrEmo);

                // The program's flag query template comes from configuration, with ERPDB inserted
                // as {0}.
                string queryFlag = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "FlagaParcel"), ERPDB);

                // The downloader works on the local database with the same settings, log and
                // program ids as this form.
                allegro_api.obiekty.Allegro.zamowienia allegroOrders = new allegro_api.obiekty.Allegro.zamowienia(ConnStrEmo, AppName) { uAllegro = uAllegro, evLog = evLog, IdUstawienia = IdUstawienia, IdProgramu = IdProgramu, DownloadLastTransaction = uAllegro.DownloadLastTransaction };
                // With DownloadLastTransaction only orders after the newest stored transaction or
                // order date are downloaded.
                allegroOrders.LastDate = uAllegro.DownloadLastTransaction ? LastDate(IdUstawienia, ConnStrEmo) : (DateTime?)null; //pobierz wszystko po LastDate
                allegroOrders.WybraneAukcje = WybraneAukcje;
                // The downloaded orders are kept in zam, which the export walks later.
                zam = allegroOrders.DownLoad(null, true);
                using (var ctx = new AllegroContext(ConnStrEmo))
                {
                    // Flags are read on the same context used for the queue checks below.
                    lERPFlags = GetErpFlags(queryFlag, ctx);
                    List<Automat.ToDo> _whatToDo = new List<Automat.ToDo>();
                    // Only enabled "Before" actions for orders in this setting are used, ordered
                    // by AutoOrder, so they run in the configured sequence.
                    _whatToDo = (from a in Automat.Events //Pobieram listę zdarzeń
                                 where a.Group == "Zamówienia" && a.When == "Before" //zdarzenia dla zamówień
                                 join b in ctx.AutomaticActions //Łączę z akcjami
                                 .Where(x => x.Setting == IdUstawienia && x.Enable == true && x.AutoEvent > 0 //Dostaję powiązane akcje
                                 && x.AutoAction > 0) on (int?)a.Id equals b.AutoEvent
                                 orderby b.AutoOrder
                                 select new Automat.ToDo()
                                 {
                                     Action = b.AutoAction.Value,
                                     Event = b.AutoEvent.Value,
                                     Id = b.Id
                                 }).ToList();
                    // For each action, the controls of its event (JestUstawieniem connections,
                    // values with PropType 1) and of its action (DziedziczyPoRodzicu connections,
                    // PropType 2) are collected with their stored values. The text "null" stands
                    // for no value.
                    foreach (var what in _whatToDo) //dla każdego z zdarzeń
                    {
                        var triggerControlParents = (from d in emoToolKit.AutomaticAction.Automat.Connections
                                                     where d.TypeConnection == emoToolKit.AutomaticAction.TypeConn.JestUstawieniem && d.Parent == what.Event
                                                     join e in emoToolKit.AutomaticAction.Automat.Childrens on d.Children equals e.Id
                                                     select e).ToList();
                        var triggerControlChildren = (from d in emoToolKit.AutomaticAction.Automat.Connections
                                                      where d.TypeConnection == emoToolKit.AutomaticAction.TypeConn.DziedziczyPoRodzicu && d.Parent == what.Action
                                                      join e in emoToolKit.AutomaticAction.Automat.Childrens on d.Children equals e.Id
                                                      select e).ToList();
                        what.EventControl = (from e in triggerControlParents
                                             join d in ctx.AutomaticActionsValues //Pobieram zaznaczone właściwości
                                             .Where(a => a.AutomaticAction == what.Id && a.PropType == 1) on e.ControlName equals d.Name //dodaję powiązane kontrolki
                                             select new emoToolKit.AutomaticAction.Control()
                                             {
                                                 ControlName = e.ControlName,
                                                 Controls = e.Controls,
                                                 Id = e.Id,
                                                 Method = e.Method,
                                                 Name = e.Name,
                                                 PropValue = d.PropValue == "null" ? null : d.PropValue,
                                                 ToolTip = e.ToolTip,
                                                 Type = e.Type,
                                                 Field = e.Field,
                                                 Related = e.Related,
                                                 ReplaceProp = e.ReplaceProp
                                             }).ToList();
                        what.ActionControl = (from e in triggerControlChildren
                                              join d in ctx.AutomaticActionsValues //Pobieram zaznaczone właściwości
                                              .Where(a => a.AutomaticAction == what.Id && a.PropType == 2) on e.ControlName equals d.Name //dodaję powiązane kontrolki
                                              select new emoToolKit.AutomaticAction.Control()
                                              {
                                                  ControlName = e.ControlName,
                                                  Controls = e.Controls,
                                                  Id = e.Id,
                                                  Method = e.Method,
                                                  Name = e.Name,
                                                  PropValue = d.PropValue == "null" ? null : d.PropValue,
                                                  ToolTip = e.ToolTip,
                                                  Type = e.Type,
                                                  Field = e.Field,
                                                  Related = e.Related,
                                                  ReplaceProp = e.ReplaceProp
                                              }).ToList();

                    }
                    // ShopOrderProcess applies the prepared actions to the downloaded orders and
                    // returns the list that is checked and shown below.
                    var lD = Automat.ShopOrderProcess(_whatToDo, zam.Dokumenty.Cast<bralaVik.web.dok>().ToList(), evLog, uProdukty.ErrorLogCmd);
                    foreach (bralaVik.web.dok zd in lD)
                    {
                        // Duplicates within one download are dropped by GUID, compared ignoring
                        // case.
                        if (lOrders.Where(a => a.GUID.ToLower() == zd.GUID.ToLower()).FirstOrDefault() == null)
                        {
                            try
                            {
                                // A queue row for this GUID means the order is already queued and
                                // is not listed again.
                                var zpr = ctx.Documents_Processing.Where(a => a.proc_SklepId == IdUstawienia && a.proc_Number == zd.GUID && a.proc_TypeId == 0).FirstOrDefault();
                                int? c = CheckERPOrder(zd.GUID, ctx);
                                // Orders already in the ERP are hidden unless updating is on;
                                // orders queued by another session are hidden too.
                                if (c != null && c > 0)
                                {
                                    // KluczObcy keeps the ERP id of the existing order on the
                                    // downloaded document.
                                    zd.KluczObcy = c.ToString();
                                }
                                if (c != null && c > 0 && !uAllegro.ZamUpdate)
                                {
                                    evLog.WriteEntry($"Zamówienie *{zd.GUID}* o numerze *{zd.Numer}* zostału już dodane do programu ERP.", EventLogEntryType.Error);
                                }
                                else if (zpr != null)
                                {
                                    evLog.WriteEntry($"Zamówienie *{zd.GUID}* o numerze *{zd.Numer}* jest obecnie przetwarzane.", EventLogEntryType.Error);
                                }
                                else
                                {
                                    DateTime date;
                                    DateTime.TryParse(zd.DataRz, out date);
                                    // Number joins the order number and its prefix, and Status is
                                    // the id from Statusy.GetStatusId. An unparsable DataRz shows
                                    // as DateTime.MinValue.
                                    OrderViewModel w = new OrderViewModel()
                                    {
                                        GUID = zd.GUID,
                                        Import = true,
                                        Id = zd.Nr_aukcji,
                                        Number = zd.Numer + zd.Prefix,
                                        Total = zd.Suma,
                                        Currency = zd.Waluta,
                                        Payment = zd.PlatnoscTekst,
                                        Delivery = zd.Dok_DostawaTekst,
                                        DeliveryPoint = string.Empty,
                                        Date = date,
                                        Status = allegro_api.obiekty.Statusy.GetStatusId(zd.Status),
                                        Customer = zd.F_Nazwa,
                                        TaxNumber = zd.F_NIP,
                                        FlagID = zd.FlagaWejscie,
                                        IsAutomatAction = zd.IsAutomatAction

                                    };
                                    // The first non-blank of parcel locker, One Box, pickup point
                                    // and One Punkt becomes the delivery point.
                                    if (!String.IsNullOrWhiteSpace(zd.Dok_Paczkomat))
                                        w.DeliveryPoint = zd.Dok_Paczkomat;
                                    else if (!String.IsNullOrWhiteSpace(zd.Dok_AllegroOneBox))
                                        w.DeliveryPoint = zd.Dok_AllegroOneBox;
                                    else if (!String.IsNullOrWhiteSpace(zd.Dok_PunktOdbioru))
                                        w.DeliveryPoint = zd.Dok_PunktOdbioru;
                                    else if (!String.IsNullOrWhiteSpace(zd.Dok_AllegroOnePunkt))
                                        w.DeliveryPoint = zd.Dok_AllegroOnePunkt;

                                    // An order with neither tax number nor mail gets a generated
                                    // address built from its id so the column is not empty.
                                    if (zd.F_NIP == string.Empty && zd.F_Mail == string.Empty)
                                        w.Email = $@"{zd.Id}@zabraklo.maila.pl";
                                    else
                                        w.Email = zd.F_Mail;

                                    lOrders.Add(zd);
                                    showOrder.Add(w);
                                    // Each listed order is put into the processing queue so other
                                    // sessions skip it while this form is open.
                                    Document_Processing doc = new Document_Processing()
                                    {
                                        proc_Date = DateTime.Now,
                                        proc_NumberId = zd.Id,
                                        proc_Number = zd.GUID,
                                        proc_SklepId = IdUstawienia,
                                        proc_TypeId = 0
                                    };
                                    // Saved per order, so a failure on one row leaves earlier rows
                                    // queued. The catch sets ErrMsg, which
                                    // bWload_RunWorkerCompleted treats as a failed load.
                                    ctx.Documents_Processing.Add(doc);
                                    ctx.SaveChanges();
                                }
                            }
                            catch (Exception ex)
                            {
                                string msg = ex.InnerException != null && !string.IsNullOrWhiteSpace(ex.InnerException.Message) ? ex.InnerException.Message : ex.Message;
                                ErrMsg = "Błąd podczas ładowania wiersza zamówienia w allegro. Opis " + msg;
                                if (evLog != null)
                                    evLog.WriteEntry(ErrMsg, bralaVik.Helpers.New.EventType.Error);
                            }
                        }
                    }
                    // Counts every order-type queue row of the setting, including the rows just
                    // added by this load, which the title bar subtracts again.
                    IloscPrzetwarzanychZamowien = ctx.Documents_Processing.Where(a => a.proc_SklepId == IdUstawienia && a.proc_TypeId == 0).ToList().Count();
                }
            }
            catch (Exception ex)
            {
                string msg = ex.InnerException != null && !string.IsNullOrWhiteSpace(ex.InnerException.Message) ? ex.InnerException.Message : ex.Message;
                ErrMsg = "Błąd podczas ładowania zamówień w allegro. Opis:" + msg;
                if (evLog != null)
                    evLog.WriteEntry(ErrMsg, bralaVik.Helpers.New.EventType.Error);
            }
        }

        /// <summary>
        /// On success it binds lERPFlags to the FlagID combo column, with Name shown and Id stored,
        /// and binds showOrder to the grid.
        /// </summary>
        private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (ErrMsg == string.Empty)
            {
                try
                {
                    GridViewComboBoxColumn gc = (GridViewComboBoxColumn)dGVzam.Columns["FlagID"];
                    gc.DataSource = lERPFlags;
                    gc.DisplayMember = "Name";
                    gc.ValueMember = "Id";
                    dGVzam.DataSource = showOrder;
                    panel.Visible = true;

                    // In background mode the export starts at once and the form closes itself
                    // afterwards, or right away when there is nothing to import.
                    if (wTle)
                    {
                        if (showOrder.Count > 0)
                        {
                            butExport.Enabled = false;
                            butPrzerwa.Enabled = true;
                            bWexport.RunWorkerAsync();
                        }
                        else
                        {
                            this.Close();
                            GC.Collect();
                        }
                    }
                    else
                    {

                        // The blocked count is the queue total minus the rows shown here, floored
                        // at 0; for example, 10 queued and 7 shown gives 3.
                        this.Text = $"Allegro - Zamówienia [Ilość zamówień: {showOrder.Count}] [Ilość zamówień przyblokowanych: {(((IloscPrzetwarzanychZamowien - showOrder.Count) < 0) ? 0 : (IloscPrzetwarzanychZamowien - showOrder.Count))}]";
                    }
                    GC.Collect();
                }
                catch (Exception)
                {
                    // A binding failure disables export and closes the form.
                    panel.Visible = true;
                    butExport.Enabled = false;
                    this.Close();
                }
            }
            else
            {
                // A load error is shown in a message box, and then the form closes.
                MessageBox.Show(this, "Opis:" + System.Environment.NewLine + ErrMsg, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                butExport.Enabled = false;
                this.Close();
            }
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Sets Import to false on the row objects and refreshes the grid so the ticks are redrawn.
        /// </summary>
        private void odznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var zamowienie in showOrder)
            {
                zamowienie.Import = false; //odznaczenie wszystkich wierszy
            }
            dGVzam.MasterTemplate.Refresh(); //Odświeżenie DGV
            dGVzam.Refresh(); //Odświeżenie DGV
        }

        /// <summary>
        /// Sets Import to true on every row object and refreshes the grid so the ticks are redrawn.
        /// </summary>
        private void zaznaczWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (var zamowienie in showOrder)
            {
                zamowienie.Import = true;  //zaznaczenie wszystkich wierszy
            }
            dGVzam.MasterTemplate.Refresh(); //Odświeżenie DGV
            dGVzam.Refresh(); //Odświeżenie DGV
        }

        private void dGVzam_Copying(object sender, GridViewClipboardEventArgs e)
        {
            // Only the current cell's text is copied instead of the whole row.
            e.Cancel = true;
            // Nothing is copied when the current cell is empty.
            if (dGVzam.CurrentCell.Value != null)
            {
                e.DataObject.SetData(DataFormats.Text, false, dGVzam.CurrentCell.Value.ToString());
                Clipboard.SetDataObject(e.DataObject);
            }
        }

        /// <summary>
        /// After confirmation, deletes every order-type queue row of this setting, including rows
        /// of other sessions and of this list, then reloads. If a load is already running,
        /// RunWorkerAsync throws and the catch logs it.
        /// </summary>
        private void tSMIRemoveProcessing_Click(object sender, EventArgs e)
        {
            try
            {
                if (System.Windows.Forms.MessageBox.Show("Czy usunąć zamówienia z kolejki zamówień przetwarzanych ?", "Usuwanie zamówień przetwarzanych", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Information) == System.Windows.Forms.DialogResult.Yes)
                {
                    using (var ctx = new AllegroContext(ConnStrEmo))
                    {
                        List<Document_Processing> lP = ctx.Documents_Processing.Where(a => a.proc_SklepId == IdUstawienia && a.proc_TypeId == 0).ToList();
                        ctx.BulkDelete(lP);
                    }
                    radWaitingBar1.Text = " Trwa ładowanie. Proszę czekać ...";
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bWload.RunWorkerAsync();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd przy usuwaniu formatki zamówień. Opis" + ex.Message, EventLogEntryType.Error);
            }
        }

        private void a_zamowienia_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 reloads the list unless a load is already running.
            if (e.KeyCode == Keys.F5 && !bWload.IsBusy)
                a_zamowienia_Load(this, e);
        }

        /// <summary>
        /// Same F5 reload as the form handler, for when the grid has the focus.
        /// </summary>
        private void dGVzam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 && !bWload.IsBusy)
                a_zamowienia_Load(this, e);
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The order is found by the auction number in the Id cell. An empty cell throws and is
        /// logged, and an unmatched number opens the window with no order.
        /// </summary>
        private void tsmiOrderContent_Click(object sender, EventArgs e)
        {
            try
            {
                if (dGVzam.CurrentRow != null)
                {
                    long IdOrder = 0;
                    long.TryParse(dGVzam.CurrentRow.Cells["Id"].Value.ToString(), out IdOrder);
                    dok dok = lOrders.Where(a => a.Nr_aukcji == IdOrder).FirstOrDefault();
                    sklep_zamowienia f = new sklep_zamowienia();
                    f.Order = dok;
                    f.ShowDialog();
                }
                else
                    System.Windows.Forms.MessageBox.Show("Proszę zaznaczyć rekord.", "Dane z zamówienia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Wystąpił problem z prezentacją pozycji zamówienia. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }

        private void pokazAdresyZZamowieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dGVzam.CurrentRow != null)
                {
                    long IdOrder = 0;
                    long.TryParse(dGVzam.CurrentRow.Cells["Id"].Value.ToString(), out IdOrder);

                    dok dok = lOrders.Where(a => a.Nr_aukcji == IdOrder).FirstOrDefault();
                    sklep_zamowienia_adresy f = new sklep_zamowienia_adresy();
                    f.Order = dok;
                    // Type "1" addresses are left out of the address window.
                    f.lAdresses = dok.Adresy.Cast<adres>().Where(a => a.Typ != "1").ToList();
                    f.ShowDialog();
                }
                else
                    System.Windows.Forms.MessageBox.Show("Proszę zaznaczyć rekord.", "Adresy z zamówienia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Wystąpił problem z prezentacją adresów zamówienia. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }

        private void pokazLinieZamowieniaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dGVzam.CurrentRow != null)
                {
                    long IdOrder = 0;
                    // Here an empty Id cell does nothing.
                    if (dGVzam.CurrentRow.Cells["Id"].Value != null)
                    {
                        long.TryParse(dGVzam.CurrentRow.Cells["Id"].Value.ToString(), out IdOrder);

                        dok dok = lOrders.Where(a => a.Nr_aukcji == IdOrder).FirstOrDefault();
                        sklep_zamowienia_produkty f = new sklep_zamowienia_produkty();
                        f.Order = dok;
                        f.ShowDialog();
                    }
                }
                else
                    System.Windows.Forms.MessageBox.Show("Proszę zaznaczyć rekord.", "Zamówione produkty", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Wystąpił problem z prezentacją zamówienia . Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }

        private void akcjeAutomatyczneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (dGVzam.CurrentRow != null)
                {
                    string numer = dGVzam.CurrentRow.Cells["Number"].Value.ToString();
                    // The grid's Number is Numer plus Prefix, so with a prefix, for example Numer
                    // "100" and Prefix "A" shown as "100A", no order matches.
                    dok dok = lOrders.Where(a => a.Numer == numer).FirstOrDefault();
                    // Orders are found by number here, so a number that matches no order throws
                    // and is logged by the catch.
                    if (dok.IsAutomatAction)
                    {
                        // Shows the order's automatic actions together with the AutomaticActions
                        // resource.
                        emoToolKit.Helpers.AutomatActionsForm f = new emoToolKit.Helpers.AutomatActionsForm(Resources.AutomaticActions, dok.AutomatActions);
                        f.ShowDialog();
                    }
                    else
                        System.Windows.Forms.MessageBox.Show("Zamówienie nie posiada akcji automatycznych.", "Akcje automatyczne", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                else
                    System.Windows.Forms.MessageBox.Show("Proszę zaznaczyć rekord.", "Dane z zamówienia", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Wystąpił problem z prezentacją akcji automatycznych. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }
    }
}
