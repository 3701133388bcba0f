/*
 * Loads the shop's invoices and receipts for one shop setting and returns them as a LoadResult
 * with rows for the import view. Candidate invoices come from the shop export (zamowienia), from
 * the ERP, or only from a file. Each one first passes through the shop's configured automatic
 * actions. Each invoice is then given a document type from the document map and the order's
 * status, and is dropped if it already has a document, has no linked order or already carries a
 * processing marker. Requested order ids that yield no importable invoice are confirmed in the
 * INVOICE queue so they stop waiting. Any exception ends the run and only its message is returned
 * in errMsg.
 */
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using emoToolKit.AutomaticAction;
using static emoToolKit.AutomaticAction.Automat;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface.Documents;
using emoToolKit.Eksport.Interface.GetDane;
using Microsoft.Win32;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using statusy = subiekt2sklep.model.statusy;

namespace subiekt2sklep.Formatki.Sklep
{
    using Automat = emoToolKit.AutomaticAction.Automat;

    public partial class sklep_invoice : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// The order selection has a fixed precedence: OneOrder with a positive OneOrderID beats
        /// OneOrderIDs, which beats OrderNumbers. With none of them, the export filters by status
        /// and date window only. CurrentStates holds status codes (st_SKU) that override the
        /// configured invoice statuses when at least one maps to a positive shop status id.
        /// IsErpOrder keeps invoices whose order is not imported when InvoiceOnlyOrderExist is on.
        /// </summary>
        public static LoadResult ZaladujZamowienia(BackgroundWorker worker, string ConnStrEmo, string ConnStr, EventLogHelper evLog, int IdUstawienia, int IdProgramu, 
            Produkty uProdukty, Webserwis uWebserwis, List<int> OneOrderIDs, List<string> OrderNumbers, List<string> CurrentStates, int days, bool OneOrder, bool IsErpOrder,
            int? OneOrderID = null)
        {
            // Both lists start empty rather than null, so a caller can iterate Viewers and
            // Invoices even when the method fails early and only errMsg is set.
            LoadResult lr = new LoadResult()
            {
                errMsg = string.Empty,
                Viewers = new List<Viewer>(),
                Invoices = new List<Invoice>()
            };

            // Every failure below lands in the catch. lr is still returned with whatever was
            // filled in before the throw, for example lr.Invoices once it has been assigned.
            try
            {
                // Set only in the file-queue (BWS) branch when a requested order is confirmed
                // there. It stops the end of the method from confirming the same requests a second
                // time when no invoice is left.
                bool AnyOrderToAdd = false;

                // The maps for payment and for return documents are merged into one list. Lookups
                // below match on shop and state only, so when both kinds map the same state, the
                // payment entry wins because it comes first.
                List<documents_map> docm = GetDocumentMap(IdUstawienia, (int)Input.Platnosc, uProdukty.InvoiceInERPOrder, ConnStrEmo);
                docm.AddRange(GetDocumentMap(IdUstawienia, (int)Input.Zwrot, uProdukty.InvoiceInERPOrder, ConnStrEmo));
                // Worked case: CurrentStates ["A","B"] where "A" maps to st_SklepId 3 and "B" to 0
                // gives stat [3]. If no code maps to a positive id, the configured InvoiceStatus
                // list stays in force.
                List<int> stat = uProdukty.InvoiceStatus;
                if (CurrentStates.Count() > 0)
                {
                    List<int> tmpstat = new List<int>();
                    List<statusy> sta = GetStates(IdUstawienia, ConnStrEmo);
                    foreach (string state in CurrentStates)
                    {
                        statusy stan = sta.Where(z => (z.st_SKU ?? string.Empty) == state).FirstOrDefault();
                        if (stan != null && stan.st_SklepId.HasValue)
                            if (stan.st_SklepId.Value > 0)
                                tmpstat.Add(stan.st_SklepId.Value);
                    }
                    if (tmpstat.Count() > 0)
                        stat = tmpstat;
                }

                bool Downloaded = false;

                // Downloaded stays false unless payment history is enabled. What GetPayments
                // returns is handed to the export as OrderPaymentsHistory, so a failed or empty
                // fetch switches that option off for this run.
                if (uProdukty.OrderPaymentsHistory)
                {
                    Downloaded = GetPayments(IdUstawienia, ConnStrEmo);
                }

                // The start date reaches five days past the longer of the configured order window
                // and the requested range, so invoices and advance invoices near the edge are
                // still found.
                DateTime fromDate = DateTime.Now.AddDays(-1 * (Math.Max(uProdukty.ZamowieniaZPrzed, days == 0 ? 3 : days) + 5));
                // Worked case: ZamowieniaZPrzed 7 and days 0 give max(7, 3) + 5 = 12, so fromDate
                // is 12 days back. The advance-invoice list only switches the export's Zaliczkowe
                // flag on when it is non-empty.
                List<long> Zaliczkowe = GetInvoicesZal(fromDate, IdUstawienia, ConnStrEmo);
                // The export object performs the shop download below. Its ErrMsg becomes the
                // result's errMsg when no invoice survives.
                emoToolKit.Eksport.zamowienia Zam = new emoToolKit.Eksport.zamowienia("Zam", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
                emoToolKit.Eksport.zamowienia.Dane dane = new emoToolKit.Eksport.zamowienia.Dane()
                {
                    PresentmentCurrency = uProdukty.PresentmentCurrency,
                    OrderAddShipnameToPaymentIfIsCOD = uProdukty.OrderAddShipnameToPaymentIfIsCOD,
                    SeriesCorrecting = uProdukty.InvoiceCorrectingSeries,
                    WithCorrecting = uProdukty.InvoiceWithCorrecting,
                    Zaliczkowe = Zaliczkowe.Count() > 0,
                    DownloadInvoicesFromOrders = uProdukty.DownloadInvoicesFromOrders,
                    AllInvoice = uProdukty.InvoiceAllInvoice,
                    OrderSourceId = uProdukty.OrderSourceId,
                    czySymbolFK = uProdukty.SklepSymbolFK,
                    Wyroznik = uProdukty.ZamWyroznik,
                    KrajDoAmazonPodWyroznikRedCart = uProdukty.KrajDoAmazonPodWyroznikRedCart,
                    Status = stat,
                    Data = "D"
                };
                // Multi-variant mode forces "<" as the attribute separator and turns attribute
                // export on, whatever the separate settings say.
                dane.SeparatorAtrybutu = uProdukty.MultiWarianty ? "<" : uProdukty.SeparatorAtrybutu;
                dane.ExpAtrybuty = uProdukty.ExpAtrybut || uProdukty.MultiWarianty;
                dane.SymbolToId = uProdukty.SymbolToId;
                // Unlike fromDate, the export's own window is just the requested days, with 0
                // meaning 3. Example: days 0 gives a 3-day window while fromDate may reach 12 days
                // back.
                dane.ZamowieniaZPrzed = Convert.ToInt32(days == 0 ? 3 : days);
                dane.DostawaZero = uProdukty.DostawaZero;
                dane.TranslacjaJednostekMiar = uProdukty.TranslacjaJednostekMiar;
                dane.RozbijSkladniki = uProdukty.RozbijSkladniki;
                dane.SzukajPoEAN = uProdukty.szukajPoKodzieEAN;
                dane.OnlyInvoice = uProdukty.InvoiceOnly;
                dane.OnlyPaid = uProdukty.InvoiceOnlyPaid;
                dane.OrderPaymentsHistory = Downloaded;
                dane.OrderAdditionalPaymentFields = uProdukty.AdditionalPaymentFields;
                dane.Series = uProdukty.InvoiceFiltrSeries;
                // A single order id is used only when OneOrder is set and the id is positive.
                // Otherwise the id list is preferred over order numbers, and only one of the two
                // is passed on.
                if(OneOrder && OneOrderID.HasValue && OneOrderID.Value > 0)
                {
                    dane.OneOrder = true;
                    dane.OneOrderID = OneOrderID;
                }
                else
                {
                    if (OneOrderIDs.Count > 0)
                        dane.OneOrderIDs = OneOrderIDs;
                    else if(OrderNumbers.Count > 0)
                        dane.OrderNumbers = OrderNumbers;
                }
                // The ERP database, program id and order prefix are handed to the export only when
                // ERP number checking is on; otherwise these fields keep their defaults.
                if(uProdukty.CheckERPNumber)
                {
                    dane.ErpDB = Form1.GetERPDatabase();
                    dane.ProgramId = IdProgramu;
                    dane.CheckERPNumber = uProdukty.CheckERPNumber;
                    dane.OrderPrefix = uProdukty.SubPrefixNazwa;
                }
                RemoveProcessing(IdUstawienia, ConnStrEmo);
                Zam.CzasPostoju = uProdukty.CzasPostoju;

                List<Invoice> invoices = new List<Invoice>();
                // In file-only mode nothing is downloaded, so invoices stays empty and only the
                // FromFile invoices appended later are processed.
                if (!uProdukty.InvoiceOnlyFile)
                {
                    // What GetInvoices returns for the same fromDate window is given to the export
                    // as dane.Downloaded.
                    dane.Downloaded = GetInvoices(fromDate, IdUstawienia, ConnStrEmo);
                    invoices = new List<Invoice>();

                    List<ERPOrders> erpOrders = new List<ERPOrders>();
                    // ERP mode, set by the setting or by the caller, takes invoices from the ERP
                    // instead of the shop. With corrections enabled, the export is additionally
                    // run in returns-only mode through GetReturns.
                    if (uProdukty.InvoiceInERPOrder || IsErpOrder)
                    {
                        invoices = GetERPInvoices(uProdukty.InvoiceDownload, uProdukty.InvoiceErpStatus, OneOrderIDs, IdProgramu, uProdukty.InvoiceWithOutDiffrent, uProdukty.SendDocOnlyRelatedToOrders, IdUstawienia, ConnStr);
                        if (uProdukty.InvoiceWithCorrecting)
                        {
                            dane.OnlyReturns = true;
                            // ERP orders are fetched only for webservice type "8"; for every other
                            // type an empty list is passed.
                            if (uWebserwis != null && uWebserwis.typWebserwisu == "8")
                                erpOrders = sklep_receipt.GetErpOrders(fromDate, IdUstawienia, evLog, ConnStrEmo);
                            Zam.GetReturns(dane, erpOrders);
                        }
                    }
                    else
                    {
                        if (uWebserwis != null && uWebserwis.typWebserwisu == "8")
                            erpOrders = sklep_receipt.GetErpOrders(fromDate, IdUstawienia, evLog, ConnStrEmo);
                        invoices = Zam.GetInvoice(dane, erpOrders);

                        // With the shop's file queue (BWS) in use, requested orders without an
                        // invoice are confirmed in the queue.
                        if (Form1.CheckFileBWS(IdUstawienia))
                        {
                            #region Confirm One order for Instalacja
                            // With an empty result, the single requested id or each id in the list
                            // is confirmed in the queue, and AnyOrderToAdd is set so the final
                            // block skips them.
                            if (invoices.Count == 0)
                            {
                                if(OneOrderID.HasValue && OneOrderID.Value > 0)
                                {
                                    AnyOrderToAdd = true;
                                    Form1.ConfirmQueue(OneOrderID.Value.ToString(), (int)Form1.tables.INVOICE, IdUstawienia);
                                }
                                else if(OneOrderIDs.Count > 0)
                                {
                                    foreach(int id in OneOrderIDs)
                                    {
                                        AnyOrderToAdd = true;
                                        Form1.ConfirmQueue(id.ToString(), (int)Form1.tables.INVOICE, IdUstawienia);
                                    }
                                }
                            }
                            else if(OneOrderIDs.Count > 0)
                            {
                                foreach (int id in OneOrderIDs)
                                {
                                    Invoice inv = invoices.Where(z => z.order_id == id).FirstOrDefault();
                                    if (inv == null)
                                    {
                                        AnyOrderToAdd = true;
                                        Form1.ConfirmQueue(id.ToString(), (int)Form1.tables.INVOICE, IdUstawienia);
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }

                // One context serves the automatic actions, source registration, the per-invoice
                // document checks and the marker writes, and it is disposed once the loop and the
                // removals are done.
                using(ralrotro ctx = new ralrotro(ConnStrEmo))
                {
                    #region SP
                    // The steps are the shop's enabled automatic actions that have a positive
                    // event and a positive action. Each one is paired with its event definition
                    // from Automat.Events and ordered by AutoOrder, which is the order they are
                    // run in.
                    List<ToDo> todo = new List<ToDo>();
                    var events = from d in Automat.Events
                                 join dace in ctx.AutomaticActions.Where(z => z.Setting == IdUstawienia && z.Enable == true &&
                                                                              z.AutoEvent.HasValue && z.AutoEvent.Value > 0 &&
                                                                              z.AutoAction.HasValue && z.AutoAction.Value > 0)
                                     on d.id equals dace.AutoEvent
                                 orderby dace.AutoOrder
                                 select new { dace, d };
                    todo = events.Select(z => new ToDo()
                    {
                        EventId = z.d,
                        Id = z.dace.Id,
                        Setting = z.dace.Setting ?? -1,
                        AutoEvent = z.dace.AutoEvent ?? 0,
                        AutoAction = z.dace.AutoAction ?? 0,
                        Description = z.dace.Name,
                        Enable = z.dace.Enable ?? false,
                                            }).ToList();
                    // For each step, the controls attached to its event and to its action are
                    // gathered from Automat's connection table by parent id and connection type.
                    foreach (ToDo to in todo)
                    {
                        List<emoToolKit.AutomaticAction.Control> eventControl = (from con in Automat.Connections
                                                                                 where con.TypeConnection == TypeConn.Event && con.Parent == to.AutoEvent
                                                                                 join c in Automat.Childrens
                                                                                     on con.Children equals c.Id
                                                                                 select c).ToList();

                        List<emoToolKit.AutomaticAction.Control> actionControl = (from con in Automat.Connections
                                                                                  where con.TypeConnection == TypeConn.Action && con.Parent == to.AutoAction
                                                                                  join c in Automat.Childrens
                                                                                      on con.Children equals c.Id
                                                                                  select c).ToList();

                        // Only controls with a value stored under their name for the matching property
                        // type (1 for event, 2 for action) are kept, carrying that value.
                        to.EventControl = (from g in eventControl
                                           join con in ctx.AutomaticActionsValues.Where(v => v.AutomaticAction == to.Id && v.PropType == 1)
                                               on g.ControlName equals con.Name
                                           select new { g, con.PropValue }).ToList().Select(z => { z.g.PropValue = z.PropValue; return z.g; }).ToList();

                        to.ActionControl = (from g in actionControl
                                            join con in ctx.AutomaticActionsValues.Where(v => v.AutomaticAction == to.Id && v.PropType == 2)
                                                on g.ControlName equals con.Name
                                            select new { g, con.PropValue }).ToList().Select(z => { z.g.PropValue = z.PropValue; return z.g; }).ToList();
                    }
                    // The automation receives and returns the whole invoice list. File invoices
                    // are appended only after it runs, so they do not go through the configured
                    // actions.
                    invoices = Automat.ShopInvoicesProcess(todo, invoices, evLog, uProdukty.ErrorLogCmd);
                    List<Invoice> custom = FromFile(evLog, IdUstawienia);
                    if (custom.Count > 0)
                        invoices.AddRange(custom);
                    // From here lr.Invoices and invoices refer to the same list, so the removals
                    // at the end also change the count tested before the viewer rows are built.
                    lr.Invoices = invoices;
                    #endregion

                    bool InvoiceOnlyOrderExist = uProdukty.InvoiceOnlyOrderExist;
                    List<Invoice> ToDel = new List<Invoice>();

                    // Each distinct ZrodloDokumentu of a linked order that has no source record
                    // for this shop yet is bulk-inserted with all three categories set to -1. A
                    // null source is compared as an empty name.
                    var temp = from z in lr.Invoices
                               where (z.OrderEmo != null)
                               select z.OrderEmo into c
                               group c by c.ZrodloDokumentu;
                    var q = from g in temp
                            join z in ctx.sources.Where(s => s.source_Sklep == IdUstawienia)
                                on (g.Key ?? string.Empty) equals z.source_Name into j1
                            select new { source = g.Key, z = j1.FirstOrDefault() };
                    List<Source> Zrodla = q.Where(z => z.z == null).Select(z => new Source()
                    {
                        source_Sklep = IdUstawienia,
                        source_Category = -1,
                        source_CategoryInv = -1,
                        source_CategoryRep = -1,
                        source_Name = z.source
                    }).ToList();
                    if (Zrodla.Count > 0)
                        ctx.BulkInsert(Zrodla);

                    // Every invoice's positive order id is recorded before any skip. So an order
                    // whose invoice is later dropped still counts as handled and is not confirmed
                    // again at the end.
                    List<int> waitlist = new List<int>();
                    List<VAT_Marza> Produkty_VAT_Marza = new List<VAT_Marza>();
                    // Margin-VAT products are looked up once for all SKUs of all invoices, and
                    // only when there is at least one SKU.
                    if (uProdukty.InvoiceMargin)
                    {
                        string[] symbole = lr.Invoices.SelectMany(a => a.items).Select(z => z.sku).Distinct().ToArray();
                        if(symbole.Length > 0)
                            Produkty_VAT_Marza = GetPodlegaObrotowiVATMarza(symbole, IdProgramu, ConnStr);
                    }

                    foreach (Invoice inv in lr.Invoices)
                    {
                        // The defaults are a receipt with payment input. A positive
                        // correcting_to_invoice_id turns the invoice into a correction with return
                        // input.
                        int TypeDocId = (int)Types.Receipt;

                        inv.TypeDocInput = (int)Input.Platnosc;
                        if (inv.correcting_to_invoice_id > 0)
                        {
                            TypeDocId = (int)Types.Correcting;
                            inv.TypeDocInput = (int)Input.Zwrot;
                        }

                        if (inv.order_id > 0)
                            waitlist.Add(inv.order_id);

                        #region Doc from source
                        documents_map dm = null;
                        // The state looked up is the ERP flag (FlagID) in ERP-invoice mode and the
                        // linked order's status otherwise, with -1 when absent. A map entry
                        // without a state is compared as -5. Example: order status 4 and an entry
                        // with docm_State 4 give that entry's type, end state and inventory
                        // effect.
                        if (docm.Count > 0)
                        {
                            int state;
                            if (uProdukty.InvoiceInERPOrder)
                                state = inv.FlagID > 0 ? inv.FlagID : -1;
                            else
                                state = inv.OrderEmo?.Status ?? -1;

                            dm = docm.Where(z => (z.docm_Sklep ?? 0) == IdUstawienia && (z.docm_State ?? -5) == state).FirstOrDefault();
                            if (dm != null && dm.docm_TypeDoc.HasValue)
                            {
                                TypeDocId = TranslateType.GetTypeDoc(dm.docm_TypeDoc.Value);
                                if (dm.docm_Status.HasValue)
                                    inv.EndState = dm.docm_Status.Value;
                                if (dm.docm_InventoryEffect > 0)
                                    inv.InventoryEffect = dm.docm_InventoryEffect;

                                // For an OrderOfferSales mapping, the first existing Invoice-type
                                // document for this invoice id supplies IdFAZal.
                                if (TypeDocId == (int)Types.OrderOfferSales)
                                {
                                    Document d = ctx.Documents.Where(z => z.doc_SklepId == IdUstawienia && z.dok_NumberId == inv.invoice_id && z.doc_TypeId == (int)Types.Invoice).FirstOrDefault();
                                    if(d != null)
                                        inv.IdFAZal = d.dok_SubiektId;
                                }
                            }
                            else
                            {
                                evLog.WriteEntry($"Zakceptowano zamowienie: {inv.invoice_id} ({inv.number})", EventLogEntryType.Information);
                                ToDel.Add(inv);
                                Form1.ConfirmQueue(sklep_zam.getOrderID(new sklep_zam.WhatNumber() { GUID = string.Empty, OrderId = inv.order_id, OrderNumber = inv.number, Webserwis = uWebserwis.typWebserwisu }), (int)Form1.tables.INVOICE, IdUstawienia);
                                continue;
                            }
                        }
                        #endregion
                        #region VAT Marza
                        // A receipt becomes a Warehouse-type document when any of its SKUs is
                        // among the margin-VAT products.
                        if (TypeDocId == (int)Types.Receipt && uProdukty.InvoiceMargin)
                        {
                            string[] skus = inv.items.Select(z => z.sku).ToArray();
                            var proms = Produkty_VAT_Marza.Where(z => skus.Contains(z.Symbol));
                            if (proms.Count() > 0)
                                TypeDocId = (int)Types.Warehouse; //Na paragon w module faktura
                        }
                        #endregion
                        #region FA z FAZAL
                        // The first existing document of the same type and invoice id counts as
                        // already installed, which later drops the invoice and confirms its order.
                        // Two cases clear that match so a document is still built: map type 7 with
                        // OrderOfferSales and no existing document, and map type 4 on an invoice
                        // flagged IsFAZal.
                        List<Document> Istniejace = ctx.Documents.Where(z => z.doc_SklepId == IdUstawienia && z.dok_NumberId == inv.invoice_id && z.doc_TypeId == TypeDocId).ToList();
                        Document ZainstalowanaFA = Istniejace.FirstOrDefault();
                        if (dm != null && (((dm.docm_TypeDoc ?? 0) == 7 && TypeDocId == (int)Types.OrderOfferSales && Istniejace.Count == 0) ||
                                           ((dm.docm_TypeDoc ?? 0) == 4 && (inv.IsFAZal ?? false))))
                        {
                            ZainstalowanaFA = null;
                        }
                        else if (dm != null && (dm.docm_TypeDoc ?? 0) == 9 && TypeDocId == (int)Types.FinalInvoice)
                        {
                            Document Koncowa = ctx.Documents.Where(z => z.doc_SklepId == IdUstawienia && z.dok_NumberId == inv.invoice_id && z.doc_TypeId == (int)Types.FinalInvoice).FirstOrDefault();
                            if (Koncowa == null)
                            {
                                Document Zaliczkowa = ctx.Documents.Where(z => z.doc_SklepId == IdUstawienia && z.dok_NumberId == inv.invoice_id && z.doc_TypeId == (int)Types.AdvanceInvoice).FirstOrDefault();
                                if (Zaliczkowa != null)
                                    inv.IdFAZal = Zaliczkowa.dok_SubiektId;

                                List<emoToolKit.Eksport.Interface.Documents.Item> pozycje = new List<emoToolKit.Eksport.Interface.Documents.Item>();
                                // The items are rebuilt from the linked order's lines; an invoice
                                // without a linked order (one read from a file) keeps its own.
                                foreach (dok_line linia in inv.OrderEmo?.Linie.Cast<dok_line>().ToList() ?? new List<dok_line>())
                                {
                                    emoToolKit.Eksport.Interface.Documents.Item pozycja = new emoToolKit.Eksport.Interface.Documents.Item()
                                    {
                                        ean = linia.EAN,
                                        name = linia.Nazwa,
                                        price_brutto = linia.CenaBrutto,
                                        price_netto = linia.CenaNetto,
                                        quantity = linia.Ilosc,
                                        sku = linia.Symbol,
                                        tax_rate = linia.VatW,
                                        unit = linia.Jms
                                    };
                                    pozycje.Add(pozycja);
                                }
                                if (inv.OrderEmo != null)
                                    inv.items = pozycje.ToArray();
                                ZainstalowanaFA = null;
                            }
                        }
                        // The type name and id are stored before the skip checks, so they are set
                        // even on invoices that are later removed.
                        inv.TypeDoc = TranslateType.GetName(TypeDocId);
                        inv.TypeDocId = TypeDocId;
                        #endregion
                        // The processing marker is looked up and written with the invoice
                        // processing type, whatever document type this invoice maps to.
                        Document_Processing dp = ctx.Documents_Processing.Where(
                            z => (z.proc_SklepId ?? 0) == IdUstawienia &&
                                 z.proc_NumberId == inv.invoice_id && z.proc_TypeId == (int)ProcessingType.Invoice).FirstOrDefault();

                        // An invoice with no linked order is kept only when it is flagged
                        // WithOutOrderEmo. Otherwise it is logged as an error and removed.
                        if (inv.OrderEmo == null) //Nie posiadamy podłączonego zamówienia, na podstawie którego dodajemy paragon/fakturę
                        {
                            if (!inv.WithOutOrderEmo)
                            {
                                evLog.WriteEntry($"Błąd typu zamówienia w emo.\nPomijam pobranie paragonu/faktury (Invoice ID: { inv.invoice_id} {inv.number})", EventLogEntryType.Error);
                                ToDel.Add(inv);
                                continue;
                            }
                        }

                        #region Order
                        // The imported order is found by the shop order id of the linked order. It
                        // is needed for the InvoiceOnlyOrderExist filter and for ErpId.
                        subiekt2sklep.model.zamowienia ExistOrder = null;
                        if (inv.OrderEmo != null && inv.OrderEmo.Id > 0)
                            ExistOrder = ctx.zamowienia.Where(z => 
                                                       (z.lz_Sklep ?? 0) == IdUstawienia && 
                                                       (z.lz_IdSklepu ?? 0) == inv.OrderEmo.Id
                                                       ).FirstOrDefault();
                        #endregion

                        // When import requires an existing order, an invoice whose order has not
                        // been imported is dropped silently, unless the call is in ERP order mode.
                        if(InvoiceOnlyOrderExist && ExistOrder == null && !IsErpOrder)
                        {
                            ToDel.Add(inv);
                            continue;
                        }

                        // An already installed document drops the invoice. Its order is confirmed
                        // in the queue, and the log names the ERP number and date of the existing
                        // document.
                        if (ZainstalowanaFA != null)
                        {
                            ToDel.Add(inv);
                            Form1.ConfirmQueue(sklep_zam.getOrderID(new sklep_zam.WhatNumber() { GUID = string.Empty, OrderId = inv.order_id, OrderNumber = inv.number, Webserwis = uWebserwis.typWebserwisu }), (int)Form1.tables.INVOICE, IdUstawienia);
                            evLog.WriteEntry($"Zakceptowano zamowienie: {inv.invoice_id} ({inv.number}) na podstawie zlecenia: {ZainstalowanaFA.dok_ERPNumber} ({ZainstalowanaFA.dok_Date.ToString("yyyy-MM-dd")}) ID_Sklep: {inv.order_id}", EventLogEntryType.Information);
                            continue;
                        }

                        if (inv.OrderEmo == null)
                        {
                            if (!inv.WithOutOrderEmo)
                            {
                                string PaymentID = sklep_zam.getOrderID(new sklep_zam.WhatNumber() { GUID = string.Empty, OrderId = inv.order_id, OrderNumber = inv.number, Webserwis = uWebserwis.typWebserwisu });
                                Form1.SetQueue(Form1.tables.INVOICE.ToString(), PaymentID, IdUstawienia, string.Empty);
                                evLog.WriteEntry($"Błąd typu zamówienia w emo.\nPomijam pobranie paragonu/faktury (Invoice ID: { inv.invoice_id} {inv.number})", EventLogEntryType.Error);
                                ToDel.Add(inv);
                                continue;
                            }
                        }

                        #region Dokument mapowany ale już obecny
                        // An existing processing marker for this invoice id means it was already
                        // taken, so it is logged and dropped.
                        if (dp != null)
                        {
                            //Dokument istnieje już w bazie dlatego nie tworzymy nowego
                            evLog.WriteEntry($"Dokument już istnieje w bazie danych.\nPomijam pobranie paragonu/faktury (Invoice ID: {inv.invoice_id} {inv.number})", EventLogEntryType.Error);
                            ToDel.Add(inv);
                        }
                        else if (ZainstalowanaFA == null)
                        {
                            // ErpId takes the imported order's ERP id, with 0 when that is null.
                            if (ExistOrder != null)
                                inv.ErpId = ExistOrder.lz_Zamowienie.GetValueOrDefault();

                            List<Document_Processing> list = new List<Document_Processing>()
                            {
                                new Document_Processing()
                                {
                                    proc_Number = inv.number,
                                    proc_SklepId = IdUstawienia,
                                    proc_TypeId = (int)ProcessingType.Invoice,
                                    proc_Date = DateTime.Now,
                                    proc_NumberId = inv.invoice_id,
                                }
                            };
                            // The marker is merged on number, shop and processing type, so a
                            // second invoice with the same number updates the same row. Because it
                            // is written inside the loop, a later invoice in this batch with the
                            // same invoice_id finds it through dp and is dropped.
                            ctx.BulkMerge(list, (u) => u.ColumnPrimaryKeyExpression = c => new
                            {
                                c.proc_Number,
                                c.proc_SklepId,
                                c.proc_TypeId,
                            });
                        }
                        #endregion
                    }

                    // Requested orders whose id never appeared among the invoices' order ids are
                    // confirmed so they stop waiting. Example: requested {10, 11} with invoices
                    // only for order 10 confirms 11. The single-id mode takes precedence over the
                    // list.
                    if (OneOrder && OneOrderID.HasValue && OneOrderID.Value > 0)
                    {
                        //Paragon docelowo nigdy nie zostanie utworzony (np. zly dokument mapujacy, wprowadzono dane, a utworzył sie dokument korygujący), stąd potrzeba potwierdzenia w kolejce pojedynczego zamowienia
                        if (!waitlist.Contains(OneOrderID.Value))
                        {
                            Form1.ConfirmQueue(OneOrderID.Value.ToString(), (int)Form1.tables.INVOICE, IdUstawienia);
                            evLog.WriteEntry($"Potwierdzam pobranie zamówienia/paragonu/faktury po ID_Sklep: {OneOrderID.Value}", EventLogEntryType.Information);
                        }
                    }
                    else if (OneOrderIDs.Count > 0)
                    {
                        foreach (int id in OneOrderIDs)
                        {
                            if (!waitlist.Contains(id))
                            {
                                Form1.ConfirmQueue(id.ToString(), (int)Form1.tables.INVOICE, IdUstawienia);
                                evLog.WriteEntry($"Potwierdzam pobranie zamówienia/paragonu/faktury po ID_Sklep: {id}", EventLogEntryType.Information);
                            }
                        }
                    }

                    // Removal happens after the loop because changing lr.Invoices while the
                    // foreach walks it would break the enumeration.
                    if (ToDel.Count > 0)
                    {
                        foreach (Invoice id in ToDel)
                            lr.Invoices.Remove(id);
                    }
                }

                #region wypych
                // This count is taken after the removals, because invoices is the list held in
                // lr.Invoices. iloscZamowien therefore counts only the invoices offered for
                // import.
                if (invoices.Count > 0)
                {
                    lr.iloscZamowien = lr.Invoices.Count;
                    foreach (Invoice inv in lr.Invoices)
                    {
                        // Every remaining invoice becomes a viewer row marked for import. The shop
                        // order number is empty when no order is linked, and the date is converted
                        // from a Unix timestamp.
                        Viewer vr = new Viewer()
                        {
                            Import = true,
                            Id = inv.invoice_id,
                            TypeDoc = inv.TypeDoc,
                            OrderId = inv.order_id.ToString(),
                            ShopOrderNumber = inv.OrderEmo != null ? inv.OrderEmo.Numer.ToString() : string.Empty,
                            Klient = inv.invoice_fullname,
                            Kwota = inv.total_price_brutto,
                            NIP = inv.invoice_nip,
                            Numer = inv.number,
                            Payment = inv.payment,
                            Waluta = inv.currency,
                            Data = UnixTimeStampToDateTime(inv.date_add)
                        };
                        lr.Viewers.Add(vr);
                    }
                }
                else
                {
                    // When nothing is left, the export's message is reported. In file-queue mode
                    // every requested number and id is confirmed, unless the earlier confirmation
                    // branch already did so.
                    lr.errMsg = Zam.ErrMsg;
                    if(!AnyOrderToAdd)
                    {
                        if(Form1.CheckFileBWS(IdUstawienia))
                        {
                            #region Confirm One order for Instalacja
                            if (OrderNumbers.Count > 0)
                            {
                                foreach(string num in OrderNumbers)
                                {
                                    Form1.ConfirmQueue(num, (int)Form1.tables.INVOICE, IdUstawienia);
                                    evLog.WriteEntry($"Potwierdzam pobranie zamówienia/paragonu/faktury po Numer: {num}", EventLogEntryType.Information);
                                }
                            }
                            if(OneOrderIDs.Count > 0)
                            {
                                foreach(int num in OneOrderIDs)
                                {
                                    Form1.ConfirmQueue(num.ToString(), (int)Form1.tables.INVOICE, IdUstawienia);
                                    evLog.WriteEntry($"Potwierdzam pobranie zamówienia/paragonu/faktury po ID_Sklep: {num.ToString()}", EventLogEntryType.Information);
                                }
                            }
                            #endregion
                        }
                    }
                }
                #endregion
            }
            catch(Exception ex)
            {
                // Only the message is kept, and the result goes back with errMsg set instead of
                // the exception being rethrown.
                lr.errMsg = ex.Message;
            }
            return lr;
        }
    }
}
