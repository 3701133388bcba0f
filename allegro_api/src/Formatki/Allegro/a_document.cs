/*
 * Lists sales documents for one shop setting and sends the checked ones to Allegro, running both
 * loading and export on BackgroundWorkers so the form stays responsive. Zaladuj picks
 * document-type filters and flag groups from IdProgramu, runs the configured queries, keeps one
 * row per document Id and reads the print-template map, and the load-completed handler binds the
 * result to the grid. Eksport opens one program connection and, for each checked row, prints the
 * document through an IFaktura, uploads the file, then sets a flag, optionally changes the order
 * status and writes log rows. It depends on lDocuments, lWzorce and both flag lists filled by
 * Zaladuj. Progress, cancellation and the per-document report flow back through the worker events;
 * afterwards the form either shows a report and reloads, or closes when wTle is set.
 */
using allegro_api.obiekty;
using allegro_api.obiekty.Interfejs;
using valroDex.Connection.Configuration;
using bralaVik.Cryptography;
using bralaVik.Helpers.New;
using bralaVik.web;
using lormeVan.Set.Faktury;
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Windows.Forms;
using allegro_api.Models;
using allegro_api.Models.Helpers;
using Telerik.WinControls;
using bralaVik.Rejestry.Helpers;
using bralaVik.Helpers;
using lormeVan.Set;
using lormeVan.Set.Zamowienia;
using lormeVan.Set.Connection;
using lormeVan.Get.Query;
using Fabryka = lormeVan.Set.Fabryka;
using Produkty = bralaVik.Rejestry.Helpers.Produkty;

namespace allegro_api.Formatki.Allegro
{
    public partial class a_document : Telerik.WinControls.UI.RadForm
    {
        #region [ Properties ]
        /// <summary>
        /// Passed into the documents query and into the print request sent for each document.
        /// </summary>
        public int IdFirmy { get; set; }
        /// <summary>
        /// Selects the program-specific SQL templates, the document-type filter, the flag groups
        /// and the factory-created connection and invoice objects.
        /// </summary>
        public int IdProgramu { get; set; }
        /// <summary>
        /// Shop setting id, used in the document and template queries, in the connection input and
        /// in every log row.
        /// </summary>
        public int IdUstawienia { get; set; }
        /// <summary>
        /// Supplies OnlyInvoice for loading, plus the sent-flag ids and the order status used after
        /// a successful upload.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public Produkty uProdukty { get; set; }
        public EventLogHelper evLog { get; set; }
        /// <summary>
        /// When true, the form closes after export instead of opening the report and reloading the
        /// list.
        /// </summary>
        public bool wTle;
        /// <summary>
        /// Copied into the connection input, and from there onto each invoice object.
        /// </summary>
        public string UrlAPI { get; set; } = string.Empty;
        #endregion
        #region [ Variables ]
        /// <summary>
        /// Collects one result per processed document; it is rebuilt at the start of each export
        /// and handed to the report form afterwards.
        /// </summary>
        List<AllegroDownloadViewModel> lReport = new List<AllegroDownloadViewModel>();
        /// <summary>
        /// Set by the stop button; cancellation is actually detected through the worker's
        /// CancellationPending.
        /// </summary>
        private bool przerwij = false;
        /// <summary>
        /// Number passed as the second argument of the documents query template; never 0, see the
        /// constructor.
        /// </summary>
        private readonly int InvoicesFromBefore;
        private readonly string ConnStr;
        private readonly string AppName;
        /// <summary>
        /// Connection string for the database that receives the export and log rows, and for the
        /// order API object.
        /// </summary>
        private readonly string ConnStrEmo;
        private readonly IDbConnectionConfigurationParameters AppConfig;
        /// <summary>
        /// Print-template map for the current setting, filled by Zaladuj and filtered per document
        /// during export.
        /// </summary>
        private List<WzorzecWydruku> lWzorce = new List<WzorzecWydruku>();
        /// <summary>
        /// Flags of the invoice group GroupFA, used to find the flag set after an invoice is sent.
        /// </summary>
        private List<State> lFlagInvoice = new List<State>();
        /// <summary>
        /// Flags of the receipt group GroupPA, used the same way for receipts.
        /// </summary>
        private List<State> lFlagReceipt = new List<State>();
        #endregion
        /// <summary>
        /// Only stores configuration; no data is read until the form's Load event starts the load
        /// worker.
        /// </summary>
        public a_document(IDbConnectionConfigurationParameters appConfig, string connStr, string connStrEmo, string appName, int invoicesFromBefore)
        {
            InitializeComponent();

            AppName = appName;
            AppConfig = appConfig;
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;

            lWzorce = new List<WzorzecWydruku>();
            InvoicesFromBefore = invoicesFromBefore;
            // A value of 0 is replaced by 1, so the query template always receives at least 1.
            if (invoicesFromBefore == 0)
            {
                InvoicesFromBefore = 1;
            }
        }
        #region [ Private Properties ]

        /// <summary>
        /// Written by the load worker and read on the UI thread by the grid, the progress handler
        /// and the export worker; rows whose Export box is checked in the grid are the ones sent.
        /// </summary>
        private List<allegro_api.Formatki.Allegro.a_document.Document> lDocuments = new List<allegro_api.Formatki.Allegro.a_document.Document>();
        /// <summary>
        /// Flag group numbers used both to load flags and to tag added flags; they default to 7 and
        /// change to 4 and 6 only for program 1.
        /// </summary>
        int GroupFA = 7;
        int GroupPA = 7;

        /// <summary>
        /// Row shape for the documents query: SqlQuery fills properties by column name, and the
        /// grid binds its columns by the same names. DocType, PaymentId, TypeName, FlagId and
        /// Country have no grid column but drive template, flag and print choices during export.
        /// </summary>
        public class Document
        {
            public bool Export { get; set; }
            public DateTime? ExportDate { get; set; }
            public int Id { get; set; }
            public string Number { get; set; }
            public decimal Amount { get; set; }
            public string Currency { get; set; }
            public DateTime? Date { get; set; }
            public int DocType { get; set; }
            public string Customer { get; set; }
            public string Email { get; set; }
            public string TaxNumber { get; set; }
            public int? PaymentId { get; set; }
            public string PaymentName { get; set; }
            public string TypeName { get; set; }
            public Guid? Auction { get; set; }
            public int? FlagId { get; set; }
            public string Country { get; set; }
        }
        #endregion
        #region [ Form Events ]

        /// <summary>
        /// Covers the panel with the spinner and starts the background load; the load-completed
        /// handler stops the spinner.
        /// </summary>
        private void a_document_Load(object sender, EventArgs e)
        {
            // Show Wating Bar
            radWaitingBar1.AssociatedControl = panelMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }
        /// <summary>
        /// Disabling the export button keeps a second RunWorkerAsync from being called while the
        /// worker is busy, which BackgroundWorker rejects with an exception; the completed handler
        /// enables it again.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = dGVDocuments;
            radWaitingBar1.StartWaiting();
            butExport.Enabled = false;
            butPrzerwa.Enabled = true;
            przerwij = true;
            bwExport.RunWorkerAsync();
        }
        /// <summary>
        /// Cancellation is cooperative: Eksport checks CancellationPending only before each
        /// document, so the document in progress still finishes.
        /// </summary>
        private void butPrzerwa_Click(object sender, EventArgs e)
        {
            przerwij = true;
            bwExport.WorkerSupportsCancellation = true;
            bwExport.CancelAsync();
            butPrzerwa.Enabled = false;
        }
        #endregion

        #region [ Invoices ]

        /// <summary>
        /// Runs on a worker thread; results reach the UI only through the fields read in
        /// bwLoad_RunWorkerCompleted.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            Zaladuj();
        }
        /// <summary>
        /// Can also be called directly; any exception is logged and swallowed, so lDocuments keeps
        /// its previous content if the failure happens before the documents query returns.
        /// </summary>
        public void Zaladuj()
        {
            try
            {
                using (var db = new AllegroContext(ConnStr))
                {
                    string sSelect = string.Empty;
                    // Builds a type filter for the document query; with OnlyInvoice set, each
                    // branch drops the receipt type. For any other IdProgramu the filter stays
                    // empty.
                    switch (IdProgramu)
                    {
                        // Program 1 filters on dok_typ and is the only case that changes the flag
                        // groups, to 4 for invoices and 6 for receipts.
                        case 1:
                            GroupFA = 4;
                            GroupPA = 6;
                            sSelect = $" d.dok_typ in (2, 21) ";
                            if (uAllegro.OnlyInvoice)
                            {
                                sSelect = $" d.dok_typ in (2) ";
                            }
                            break;
                        case 3:
                            sSelect = $" d.ID_TYPU in (1,6) ";
                            if (uAllegro.OnlyInvoice)
                            {
                                sSelect = $" d.ID_TYPU in (1) ";
                            }
                            break;
                        case 2:
                        case 7:
                            // For programs 2 and 7 the fragment holds only the in-list, with no
                            // column name in front.
                            sSelect = $" in ('FS', 'PI') ";
                            if (uAllegro.OnlyInvoice)
                            {
                                sSelect = $" in ('FS') ";
                            }
                            break;
                    }
                    // The same FlagaGroup template is formatted twice, once per group, to load
                    // invoice and receipt flags separately.
                    string flagInvoice = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "FlagaGroup"), GroupFA);
                    lFlagInvoice = db.Database.SqlQuery<State>(flagInvoice).ToList();
                    string flagReceipt = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "FlagaGroup"), GroupPA);
                    lFlagReceipt = db.Database.SqlQuery<State>(flagReceipt).ToList();
                    // Template arguments in order: setting id, InvoicesFromBefore, company id and
                    // the type filter built above.
                    string query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "documents_allegro"), IdUstawienia, InvoicesFromBefore, IdFirmy, sSelect);
                    string databaseNameSecondDatabaseName = string.Empty;
                    // Chooses the database holding the template map: emow2s for program 3,
                    // ralrotro for every other program.
                    switch (IdProgramu)
                    {
                        case 3:
                            databaseNameSecondDatabaseName = "emow2s";
                            break;
                        case 1:
                            databaseNameSecondDatabaseName = "ralrotro";
                            break;
                        default:
                            databaseNameSecondDatabaseName = "ralrotro";
                            break;
                    }
                    lDocuments = db.Database.SqlQuery<Document>(query).ToList();
                    // Every Id group has at least one row, so this lists every distinct Id; the
                    // loop below then marks all but the first row of each Id.
                    var lDocumentIds = lDocuments
                        .GroupBy(l => l.Id)
                        .Where(a => a.Count() > 0)
                        .Select(a => a.Key).ToList();
                    var lDocumentDuplicates = new List<Document>();
                    foreach (var id in lDocumentIds)
                    {
                        var dr = lDocuments.Where(a => a.Id == id).ToList();
                        bool getFirst = true;
                        // Example: rows with Ids 5, 5, 8 give groups 5 and 8; the second row with
                        // Id 5 is marked and the first is kept.
                        foreach (Document r in dr)
                        {
                            if (!getFirst) { lDocumentDuplicates.Add(r); }
                            getFirst = false;
                        }
                    }
                    if (lDocumentDuplicates.Count > 0)
                    {
                        foreach (var dr in lDocumentDuplicates)
                        {
                            // Document does not override Equals, so Remove deletes exactly the
                            // marked instance, not its earlier twin.
                            lDocuments.Remove(dr);
                        }
                    }
                    // The country column is aliased Kraj for ralrotro and KrajISO for emow2s, so
                    // only one of those WzorzecWydruku properties is filled for a given program.
                    query = string.Format($"Select [wwm_TypDokumentu] as TypDokumentu, [wwm_WzorzecWydruku] as Wzorzec, wwm_Waluta as Waluta, wwm_Country as {(databaseNameSecondDatabaseName == "ralrotro" ? "Kraj" : "KrajISO")} , wwm_Pay as Pay from [{databaseNameSecondDatabaseName}].[dbo].[wzorce_wydruku_mapa] Where [wwm_Ustawienie]='{IdUstawienia}'");
                    lWzorce = db.Database.SqlQuery<WzorzecWydruku>(query).ToList();
                }
            }
            catch (Exception ex)
            {
                evLog.WriteEntry("Błąd podczas ładowania dokumentów allegro. Opis: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }
        /// <summary>
        /// Runs on the UI thread after Zaladuj, including after a logged failure, so the grid shows
        /// whatever lDocuments holds.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            int ile = 0;

            ile = lDocuments.Count();
            Text = string.Format("Allegro - Dokumenty [Ilość dokumentów: {0}]", ile);

            dGVDocuments.DataSource = lDocuments;
            dGVDocuments.BestFitColumns();

            // Zatrzymaj Wating Bar
            radWaitingBar1.StopWaiting();
        }
        #endregion

        #region [ ExportInvoices ]

        /// <summary>
        /// Resets the report before each run; Eksport receives the worker so it can report progress
        /// and watch for cancellation.
        /// </summary>
        private void bwExport_DoWork(object sender, DoWorkEventArgs e)
        {
            lReport = new List<AllegroDownloadViewModel>();
            var worker = sender as BackgroundWorker;
            Eksport(worker);
        }

        /// <summary>
        /// Without a worker it runs with no progress reports and no cancellation checks. Any
        /// exception escaping the per-document steps ends the whole run and is logged here.
        /// </summary>
        public void Eksport(BackgroundWorker bw = null)
        {
            try
            {
                using (var conn = Fabryka.GetConn(IdProgramu))
                {


                    // A new GUID is attached only when OnlyOneConnection is set; otherwise the
                    // GUID is empty.
                    conn.Dane = new Wejcie
                    {
                        AppConfig = AppConfig,
                        DefaultConfig = AppConfig,
                        IdUstawienia = IdUstawienia,
                        UrlAPI = UrlAPI,
                        GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                    };

                    var currentInvoice = 1;

                    // Snapshot of the rows checked in the grid when the export starts; later
                    // changes to the checkboxes do not affect this run.
                    var documents = lDocuments.Where(a => a.Export).ToList();
                    int documentsQt = documents.Count;
                    // If the connection cannot be opened, nothing is printed or uploaded and every
                    // checked document is reported as failed in the else branch.
                    if (conn.Open())
                    {
                        using (var db = new AllegroContext(ConnStrEmo))
                        {
                            foreach (var doc in documents)
                            {
                                if (bw != null)
                                {
                                    // Returning here leaves the using blocks, so both connections
                                    // are disposed. lReport keeps only the documents already
                                    // processed, and the failure logging after the loop is
                                    // skipped.
                                    if (bw.CancellationPending)
                                    {
                                        return;
                                    }
                                }

                                // A fresh invoice object for each document, sharing the open
                                // connection and transaction of conn.
                                IFaktura iFaktura = Fabryka.GetInvoice(IdProgramu);
                                iFaktura.Conn = conn.Dane.Conn;
                                iFaktura.Trans = conn.Dane.Trans;
                                iFaktura.UrlAPI = conn.Dane.UrlAPI;
                                iFaktura.Dane = new Wejcie
                                {
                                    AppConfig = AppConfig,
                                    DefaultConfig = AppConfig,
                                    IdUstawienia = IdUstawienia,
                                };
                                // Stored credentials are decrypted here; the second database name
                                // wins whenever it is non-empty.
                                iFaktura.ConnectionInfo = new ConnectionInfo
                                {
                                    AppPassword = CryptoDES.Decrypt(AppConfig.AppPassword),
                                    AppUserName = CryptoDES.Decrypt(AppConfig.AppUserName),
                                    DatabaseName = !string.IsNullOrEmpty(AppConfig.SecondDatabaseName) ? AppConfig.SecondDatabaseName : AppConfig.DatabaseName,
                                    IsWindowsAuthentication = AppConfig.IsWindowsAuthentication,
                                    Password = CryptoDES.Decrypt(AppConfig.Password),
                                    Server = AppConfig.Server,
                                    UserName = CryptoDES.Decrypt(AppConfig.UserName),
                                    Przekazano = true
                                };

                                // Eksport dokumentu
                                int payment = doc.PaymentId.GetValueOrDefault();
                                // A document without a payment id matches templates with Pay 0.
                                // The whole matching list is passed on as WybranyWzorzec.
                                var wzorce = lWzorce.Where(a => a.TypDokumentu == doc.DocType
                                     && a.Waluta == doc.Currency
                                     && a.Pay == payment
                                 ).ToList();
                                int tIdRaportu = 0;
                                // A single template id is chosen only for the Wapro2sklep app;
                                // otherwise IdRaportu stays 0.
                                if (wzorce.Count > 0 && AppName == "Wapro2sklep")
                                {
                                    var wzorzec = wzorce
                                         .Where(a => a.KrajISO == doc.Country)
                                         .ToList()
                                         .FirstOrDefault();
                                    // Prefers a template for the document's country with a
                                    // positive value; otherwise takes the first match, or 0 if it
                                    // has none. Example: matches for DE and PL with a PL document
                                    // use the PL template.
                                    if (wzorzec != null && wzorzec.Wzorzec.HasValue && wzorzec.Wzorzec.Value > 0)
                                        tIdRaportu = wzorzec.Wzorzec.Value;
                                    else
                                        tIdRaportu = wzorce.FirstOrDefault().Wzorzec.GetValueOrDefault();
                                }

                                // Paragon in the type name marks the print as retail (2), and
                                // Zamowienie marks it as an order.
                                lormeVan.Set.Faktury.Message msg = iFaktura.PrintInvoice(new lormeVan.Set.Faktury.IvoicePrintInput
                                {
                                    IdDokumentu = doc.Id,
                                    WybranyWzorzec = wzorce,
                                    InvoiceNumber = doc.Number,
                                    IsDetal = doc.TypeName.Contains("Paragon") ? 2 : 0,
                                    IsOrder = doc.TypeName.Contains("Zamowienie") ? true : false,
                                    IdFirmy = IdFirmy,
                                    IdRaportu = tIdRaportu,
                                    IdUzytkownika = uProdukty.UzytkownikId,
                                    DebugPrint = uProdukty.DebugPrintInvoice,
                                    WindowsUserName = Environment.UserName
                                });

                                // Umieszczenie w raporcie
                                AllegroDownloadViewModel vm = new AllegroDownloadViewModel();
                                vm.Auction = doc.Auction.ToString(); ;
                                vm.Number = doc.Number;

                                // A failed print skips upload, flag, status and logs, and records
                                // the print message in the report.
                                if (msg.Result)
                                {
                                    // Zapis w bazie
                                    var api = new obiekty.Allegro.zamowienia(ConnStrEmo, AppName) { uAllegro = uAllegro, evLog = evLog, IdUstawienia = IdUstawienia, IdProgramu = IdProgramu };
                                    // The printed content is sent as Faktura.pdf under the auction
                                    // GUID. A row without Date makes .Value throw, which the outer
                                    // catch turns into the end of the whole run.
                                    if (api.DownloadInvoices(new InvoiceDate
                                    {
                                        Number = doc.Number,
                                        Content = msg.ContentFile,
                                        FileName = "Faktura.pdf",
                                        GUID = doc.Auction.ToString(),
                                        Date = doc.Date.Value.ToString()
                                    }))
                                    {

                                        vm.Komunikat = "OK";
                                        vm.Result = true;

                                        // Flaga dokumentu
                                        string flagName = string.Empty;
                                        int flaId = 0;
                                        int flagGroupId = GroupFA;
                                        // Receipts look up FlagSentReceipt in the receipt group
                                        // and everything else looks up FlagSentDocument in the
                                        // invoice group. If no flag matches, flaId stays 0 and no
                                        // flag is added.
                                        if (doc.TypeName.Contains("Paragon"))
                                        {
                                            var flag = lFlagReceipt.Where(a => a.Id == uAllegro.FlagSentReceipt).FirstOrDefault();
                                            if (flag != null)
                                            {
                                                flagName = flag.Name;
                                                flaId = flag.Id.GetValueOrDefault();
                                                flagGroupId = GroupPA;
                                            }
                                        }
                                        else 
                                        {
                                            var flag = lFlagInvoice.Where(a => a.Id == uAllegro.FlagSentDocument).FirstOrDefault();
                                            if (flag != null)
                                            {
                                                flagName = flag.Name;
                                                flaId = flag.Id.GetValueOrDefault();
                                                flagGroupId = GroupFA;
                                            }
                                        }

                                        if (flaId > 0)
                                        {
                                            // The group matches the list the flag came from; the
                                            // description stamps the current local time.
                                            FlagInput f = new FlagInput
                                            {
                                                DocumentId = doc.Id,
                                                FlagID = doc.FlagId.GetValueOrDefault(),
                                                FlagName = flagName,
                                                FlagDescription = $"Dokument został wysłany do Allegro. Data: {DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")}",
                                                FlagGroup = flagGroupId
                                            };
                                            // A failed flag only writes a warning; the document is
                                            // still reported as OK.
                                            lormeVan.Set.Faktury.Message msgflag = iFaktura.AddFlag(f);
                                            if (!msgflag.Result)
                                            {
                                                if (evLog != null)
                                                {
                                                    evLog.WriteEntry($"Błąd podczas dodawania flagi do dokumentu: {doc.Number}. Opis: {msgflag.Msg}", bralaVik.Helpers.New.EventType.Warning);
                                                }
                                            }
                                        }

                                        // Status zamówienia
                                        var statusChanged = false;
                                        // Status change runs only when a target status is
                                        // configured, and its success decides whether a status log
                                        // row is added.
                                        if (!String.IsNullOrEmpty(uAllegro.ChangeStatusAfterDocumentSent))
                                        {
                                            if (!api.ChangeStatus(doc.Auction.ToString(), uAllegro.ChangeStatusAfterDocumentSent))
                                            {
                                                if (evLog != null)
                                                {
                                                    evLog.WriteEntry($"Błąd podczas zmiany statusu zamówienia w Allegro. Zamówienie: {doc.Auction.ToString()}", bralaVik.Helpers.New.EventType.Warning);
                                                }
                                            }
                                            else
                                            {
                                                statusChanged = true;
                                            }

                                        }

                                        #region [ Logi ]
                                        // Log writes have their own catch, so a database error
                                        // here is logged and the loop moves on to the next
                                        // document, with the report still showing OK.
                                        try
                                        {
                                            eksport_faktur ef = new eksport_faktur()
                                            {
                                                eksz_Data = DateTime.Now,
                                                eksz_Eksport = true,
                                                eksz_Id = doc.Id,
                                                eksz_SK = doc.Auction.ToString(),
                                                eksz_Sklep = IdUstawienia
                                            };
                                            // Records the document as exported for this shop
                                            // setting, keyed by document id and auction GUID.
                                            db.SingleInsert(ef);

                                            // log
                                            wyslane newVysl = new wyslane()
                                            {
                                                log_Data = DateTime.Now,
                                                log_Dokument = doc.Id,
                                                log_Sklep = IdUstawienia,
                                                log_Typ = 14,
                                                log_ShopStatus = 0,
                                                log_Status = string.Empty,
                                                log_Msg = string.Format("Dokument : {0}", doc.Number)
                                            };
                                            db.SingleInsert(newVysl);

                                            // The logged text uses the status name from
                                            // AllegroStatus when the code is known, otherwise the
                                            // raw configured code.
                                            if (statusChanged)
                                            {
                                                string nameStatus = string.Empty;
                                                var allstatuses = obiekty.Statusy.AllegroStatus();
                                                var allstatus = allstatuses.Where(a => a.code == uAllegro.ChangeStatusAfterDocumentSent).FirstOrDefault();
                                                nameStatus = allstatus != null ? allstatus.name : uAllegro.ChangeStatusAfterDocumentSent;

                                                newVysl = new wyslane()
                                                {
                                                    log_Data = DateTime.Now,
                                                    log_Dokument = doc.Id,
                                                    log_Sklep = IdUstawienia,
                                                    log_Typ = 45,
                                                    log_ShopStatus = 0,
                                                    log_Status = string.Empty,
                                                    log_Msg = string.Format("Status : {0}", nameStatus)
                                                };
                                                db.SingleInsert(newVysl);
                                            }
                                        }
                                        catch (Exception e)
                                        {
                                            if (evLog != null)
                                            {
                                                evLog.WriteEntry(string.Format("Faktura {0}. Błąd podcza zapisu logów. Opis :{1}", doc.Number, e.Message), bralaVik.Helpers.New.EventType.Error);
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // Upload failure: the report carries the error message
                                        // from the order API.
                                        vm.Result = false;
                                        vm.Komunikat = "Błąd: " + api.ErrMsg;
                                    }
                                }
                                else
                                {
                                    vm.Result = false;
                                    vm.Komunikat = "Błąd: " + msg.Msg;
                                }

                                lReport.Add(vm);
                                if (bw != null)
                                {
                                    // The document count, not a percentage, is passed as progress;
                                    // the ProgressChanged handler turns it into a percentage.
                                    bw.ReportProgress(currentInvoice, string.Format("{0}/{1}", currentInvoice.ToString(), documentsQt.ToString()));
                                }
                                currentInvoice += 1;
                            }
                        }

                    }
                    else
                    {
                        // Connection failed: each checked document still gets a failed report
                        // entry and a progress step, so the report lists all of them.
                        foreach (var doc in documents)
                        {
                            // Umieszczenie w raporcie
                            AllegroDownloadViewModel vm = new AllegroDownloadViewModel();
                            vm.Auction = doc.Auction.ToString();
                            vm.Number = doc.Number;
                            vm.Result = false;
                            vm.Komunikat = "Brak połączenie z programem.";
                            lReport.Add(vm);
                            if (bw != null)
                            {
                                bw.ReportProgress(currentInvoice, string.Format("{0}/{1}", currentInvoice.ToString(), documentsQt.ToString()));
                            }
                            currentInvoice = currentInvoice + 1;
                        }
                    }
                }

                // Writes an error entry for every failed report row once processing ends normally.
                foreach (var l in lReport.Where(a => !a.Result))
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry($"Document {l.Number}. Zamówienie: {l.Auction}. {l.Komunikat}", bralaVik.Helpers.New.EventType.Error);
                    }
                };
            }
            catch (Exception ex)
            {
                evLog.WriteEntry("Błąd podczas eksportowania dokumentów allegro. Opis: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }

        }

        /// <summary>
        /// Runs on the UI thread and recounts the checked rows to turn the count into a percentage.
        /// Example: the 3rd of 12 checked documents shows 25.00%.
        /// </summary>
        private void bwExport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal value = 0;
            int ilosc = lDocuments.Where(a => a.Export).Count();
            if (ilosc > 0)
            {
                value = Math.Round((decimal)e.ProgressPercentage / (decimal)ilosc * 100, 2);
                radWaitingBar1.Text = $"{value}%";
            }
        }
        /// <summary>
        /// Runs on the UI thread after every export, including a cancelled or failed one, so the
        /// buttons and spinner are always reset.
        /// </summary>
        private void bwExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Zatrzymaj Wating Bar
            radWaitingBar1.StopWaiting();

            butExport.Enabled = true;
            butPrzerwa.Enabled = false;
            if (!wTle)
            {
                // The report form shares this form's MDI parent and receives the results list
                // built during the export.
                allegro_api.Formatki.Allegro.a_raport frm = new a_raport
                {

                    MdiParent = MdiParent,
                    xDownloads = lReport
                };
                frm.Show();

                // Reloads the documents only if no load is already running, since a busy worker
                // cannot be started again.
                if (!bwLoad.IsBusy)
                {
                    // Show Wating Bar
                    radWaitingBar1.AssociatedControl = tlpMain;
                    radWaitingBar1.StartWaiting();
                    bwLoad.RunWorkerAsync();
                }
            }
            else
            {
                Close();
            }
        }


        #endregion
    }
}
