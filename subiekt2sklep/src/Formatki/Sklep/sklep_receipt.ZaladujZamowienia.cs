/*
 * Loads shop receipts for one shop setting and turns the new ones into import rows. The method
 * calls RemoveProcessing first, builds a `zamowienia.Dane` option set from the settings, and gets
 * `Order` receipts either from the ERP side or from the shop exporter. Each receipt is then
 * checked against three local tables: the order link table, `Documents` and
 * `Documents_Processing`. A receipt is either skipped with a log entry, with optional queue
 * updates, or returned as a `Viewer` row and marked as being processed. Errors are reported
 * through `errMsg` in the returned `LoadResult` rather than thrown, except for calls made before
 * the `try` block.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Interface.Documents;
using subiekt2sklep.model;
using web = bralaVik.web;
using System.Diagnostics;
using Z.EntityFramework.Extensions;
using Telerik.WinControls;
using Newtonsoft.Json;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_receipt : RadForm
    {
        /// <summary>
        /// Which orders are fetched is chosen from `OneOrder`/`OneOrderID`, `OneOrderIDs`,
        /// `OrdersNumbers` or, if none of these apply, a date window built from `Days`. Both lists
        /// must be non-null because their `Count` is read. `IsErpOrder` forces the ERP path.
        /// `IsCheckFileBWS` turns on the queue updates made for skipped or missing orders.
        /// </summary>
        public static LoadResult ZaladujZamowienia(
            BackgroundWorker worker,
            string ConnStrEmo,
            string ConnStr,
            bralaVik.Helpers.EventLogHelper evLog,
            int IdUstawienia,
            int IdProgramu,
            bralaVik.Rejestry.Helpers.Produkty uProdukty,
            bralaVik.Rejestry.Helpers.Webserwis uWebserwis,
            int Days,
            List<int> OneOrderIDs,
            List<string> OrdersNumbers,
            bool OneOrder,
            bool IsErpOrder,
            int? OneOrderID = null,
            bool IsCheckFileBWS = false)
        {
            // The lists start empty, so every return path, including the refusal and exception
            // paths, gives usable non-null lists. `errMsg` stays empty unless loading is refused,
            // nothing is found or an exception is caught.
            LoadResult loadResult = new LoadResult
            {
                errMsg = string.Empty,
                Viewers = new List<sklep_invoice.Viewer>(),
                Invoices = new List<Order>()
            };

            // The stopwatch covers the whole call, including a refused one, and its time is
            // written only when `ErrorLogCmd` is on.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            // This call runs before the `InvoiceOnly` check, so it happens even when loading is
            // then refused.
            RemoveProcessing(IdUstawienia, ConnStrEmo);

            // Settings that allow only invoices stop the load here. Only the timing log still
            // runs.
            if (uProdukty.InvoiceOnly)
            {
                loadResult.errMsg = "Nie można pobierać paragonów w tym programie";
            }
            else
            {
                bool paymentHistory = false;
                // `paymentHistory` ends up true only when the setting is on and `GetPayments`
                // returns true. This call sits outside the `try`, so an exception from it leaves
                // the method instead of landing in `errMsg`.
                if (uProdukty.OrderPaymentsHistory)
                {
                    paymentHistory = sklep_invoice.GetPayments(IdUstawienia, ConnStrEmo);
                }

                try
                {
                    emoToolKit.Eksport.zamowienia zamowienia = new emoToolKit.Eksport.zamowienia("Zam", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo, null);

                    // `ZamowieniaZPrzed` maps `Days` 0 to a default of 3, so `Days` 0 gives 3 and
                    // `Days` 7 gives 7. `MultiWarianty` overrides the separator with "<" and
                    // forces `ExpAtrybuty` to true even when `ExpAtrybut` is off.
                    emoToolKit.Eksport.zamowienia.Dane dane = new emoToolKit.Eksport.zamowienia.Dane
                    {
                        PresentmentCurrency = uProdukty.PresentmentCurrency,
                        OrderAddShipnameToPaymentIfIsCOD = uProdukty.OrderAddShipnameToPaymentIfIsCOD,
                        ReceiptCurrencyFromOrder = uProdukty.ReceiptCurrencyFromOrder,
                        ReceiptsfromOrders = uProdukty.ReceiptsfromOrders,
                        Series = uProdukty.ReceiptFiltrSeries,
                        czySymbolFK = uProdukty.SklepSymbolFK,
                        Wyroznik = uProdukty.ZamWyroznik,
                        KrajDoAmazonPodWyroznikRedCart = uProdukty.KrajDoAmazonPodWyroznikRedCart,
                        Status = uProdukty.ReceiptStatus,
                        Data = "D",
                        SeparatorAtrybutu = (uProdukty.MultiWarianty ? "<" : uProdukty.SeparatorAtrybutu),
                        ExpAtrybuty = (uProdukty.ExpAtrybut || uProdukty.MultiWarianty),
                        SymbolToId = uProdukty.SymbolToId,
                        ZamowieniaZPrzed = (Days == 0 ? 3 : Days),
                        DostawaZero = uProdukty.DostawaZero,
                        TranslacjaJednostekMiar = uProdukty.TranslacjaJednostekMiar,
                        RozbijSkladniki = uProdukty.RozbijSkladniki,
                        SzukajPoEAN = uProdukty.szukajPoKodzieEAN,
                        OnlyPaid = uProdukty.ReceiptOnlyPaid,
                        OrderPaymentsHistory = paymentHistory,
                        OrderAdditionalPaymentFields = uProdukty.AdditionalPaymentFields,
                        OrderSourceId = uProdukty.OrderSourceId
                    };

                    // The selections are checked in priority order. A single positive id wins,
                    // then the id list, then the order numbers. When none is set, the exporter
                    // works from the date window alone.
                    if (OneOrder && (OneOrderID ?? 0) > 0)
                    {
                        dane.OneOrder = true;
                        dane.OneOrderID = OneOrderID;
                    }
                    else if (OneOrderIDs.Count > 0)
                    {
                        dane.OneOrderIDs = OneOrderIDs;
                    }
                    else if (OrdersNumbers.Count > 0)
                    {
                        dane.OrderNumbers = OrdersNumbers;
                    }

                    // The ERP database name, program id and prefix are passed only when ERP number
                    // checking is on.
                    if (uProdukty.CheckERPNumber)
                    {
                        dane.ErpDB = Form1.GetERPDatabase();
                        dane.ProgramId = IdProgramu;
                        dane.CheckERPNumber = uProdukty.CheckERPNumber;
                        dane.OrderPrefix = uProdukty.SubPrefixNazwa;
                    }

                    zamowienia.CzasPostoju = uProdukty.CzasPostoju;

                    // `|` evaluates both booleans, which gives the same result as `||` here. Of
                    // the selections above, only `dane.OneOrderIDs` is handed to `GetERPInvoices`.
                    if (uProdukty.ReceiptInERPOrder | IsErpOrder)
                    {
                        loadResult.Invoices = GetERPInvoices(uProdukty.ReceiptDownload, uProdukty.ReceiptErpStatus, dane.OneOrderIDs, IdProgramu, uProdukty.ReceiptWithOutDiffrent, ConnStr, evLog) ;
                    }
                    else
                    {
                        var erpOrders = new List<ERPOrders>();
                        if (uWebserwis != null && uWebserwis.typWebserwisu == "8")
                        {
                            // ERP orders are read from the longer of the requested range and the
                            // ZamowieniaZPrzed setting + 5 days back, so the window is wider than
                            // the shop query. For example, 3 days reads 8 days back.
                            erpOrders = GetErpOrders(DateTime.Now.AddDays((-1) * (Math.Max(dane.ZamowieniaZPrzed, uProdukty.ZamowieniaZPrzed) + 5)), IdUstawienia, evLog, ConnStrEmo);
                        }

                        // For webservice types other than "8`, `erpOrders` stays an empty list.
                        loadResult.Invoices = zamowienia.GetReceipt(dane, erpOrders);
                    }

                    // The per-receipt loop runs only when something was fetched. Otherwise control
                    // goes to the branch that reports `ErrMsg` and confirms queue items.
                    if (loadResult.Invoices.Count > 0)
                    {
                        // The count includes every fetched receipt, also the ones skipped below.
                        loadResult.iloscZamowien = loadResult.Invoices.Count;
                        List<Order> orders = new List<Order>();
                        var receiptOnlyOrderExist = uProdukty.ReceiptOnlyOrderExist;

                        // A single context serves all lookups and writes in the loop. It is
                        // disposed when the loop ends, and also when an exception leaves it.
                        using (subiekt2sklep.model.ralrotro ralrotro = new subiekt2sklep.model.ralrotro(ConnStrEmo))
                        {
                            // The ERP database name is placed into the raw SQL text used for order
                            // recovery. The shop order id itself goes in as a parameter.
                            var erpDatabase = Form1.GetERPDatabase();

                            foreach (Order inv in loadResult.Invoices)
                            {
                                // The amount is the sum of gross price times quantity. For
                                // example, 2 × 10.50 plus 1 × 5.00 gives 26.00, which becomes
                                // `Kwota`.
                                decimal num = inv.products.Sum<Product>(x => x.price_brutto * x.quantity);
                                // A receipt with no linked shop order cannot be matched against
                                // local tables, so it is logged as an error and skipped.
                                if (inv.OrderEmo == null)
                                {
                                    evLog.WriteEntry(string.Format("Faktura:{0} numer: {1} nie posiada zamowienia!", inv.receipt_id, inv.receipt_full_nr), EventLogEntryType.Error);
                                    continue;
                                }

                                // These are three lookups. The first is the link between this
                                // shop's order and an ERP order. The second is a type-1 document
                                // already stored for this receipt id. The third is a receipt
                                // processing marker left by an earlier load.
                                subiekt2sklep.model.zamowienia zamowienie = ralrotro.zamowienia.Where(o => o.lz_Sklep == IdUstawienia && o.lz_IdSklepu == inv.OrderEmo.Id).FirstOrDefault();
                                Document doc = ralrotro.Documents.Where(o => o.doc_SklepId == IdUstawienia && o.dok_NumberId == inv.receipt_id && o.doc_TypeId == 1).FirstOrDefault();
                                Document_Processing document_Processing = ralrotro.Documents_Processing.Where(o => o.proc_SklepId == IdUstawienia && o.proc_NumberId == inv.receipt_id && o.proc_TypeId == (int)ProcessingType.Receipt).FirstOrDefault();

                                if (inv.OrderEmo == null)
                                {
                                    evLog.WriteEntry(string.Format("Faktura:{0} numer: {1} nie posiada zamowienia!", inv.receipt_id, inv.receipt_full_nr), EventLogEntryType.Error);
                                    orders.Add(inv);
                                    continue;
                                }

                                // Recovery runs only when the setting is on and no link record
                                // exists. It looks the shop order id up directly in the ERP's own
                                // table of completed shop orders.
                                if (uProdukty.RecoveryOrders && inv.OrderEmo != null && zamowienie == null)
                                {
                                    int erpOrderId = 0;
                                    try
                                    {
                                        string sqlstr = $"SELECT lz_Zamowienie FROM [{erpDatabase}].[dbo].[zrealizowaneZamowieniaSklepy] WHERE lz_IdSklepu = @idSklepu";

                                        // Programs 2 and 7 use the snake_case table name. All
                                        // other programs use the camel-case one.
                                        if (IdProgramu == 2 || IdProgramu == 7)
                                        {
                                            sqlstr = $"SELECT lz_Zamowienie FROM [{erpDatabase}].[dbo].[zrealizowane_zamowienia_sklepy] WHERE lz_IdSklepu = @idSklepu";
                                        }

                                        // `FirstOrDefault` on `int` yields 0 when no row matches,
                                        // which is why only positive ids count as found.
                                        int foundOrderId = ralrotro.Database.SqlQuery<int>(sqlstr, new SqlParameter("@idSklepu", inv.OrderEmo.Id)).FirstOrDefault();
                                        if (foundOrderId > 0)
                                        {
                                            erpOrderId = foundOrderId;
                                        }

                                        if (uProdukty.ErrorLogCmd && evLog != null)
                                        {
                                            evLog.WriteEntry($"Wykonano szukanie zamowienia w bazie danych o Id Sklepu: {inv.OrderEmo.Id}", bralaVik.Helpers.New.EventType.Info);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed query is only logged. `erpOrderId` stays 0, no
                                        // link is created, and the receipt continues through the
                                        // checks below.
                                        evLog.WriteEntry($"Faktura: {inv.receipt_full_nr} - wykonano szukanie zamowienia w bazie danych o Id Sklepu: {inv.OrderEmo.Id} " +
                                            "Nie odnaleziono numeru w bazie danych! Szczegoly bledu: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                                    }

                                    if (erpOrderId > 0)
                                    {
                                        // Creating the link here makes `zamowienie` non-null. That
                                        // keeps the `ReceiptOnlyOrderExist` branch from skipping
                                        // this receipt, and it lets `ErpId` be filled later.
                                        zamowienie = new subiekt2sklep.model.zamowienia
                                        {
                                            lz_Zamowienie = erpOrderId,
                                            lz_Sklep = IdUstawienia,
                                            lz_IdSklepu = inv.OrderEmo.Id,
                                            lz_NumerSklepu = inv.OrderEmo.Numer,
                                            lz_Data = DateTime.Now,
                                            lz_CzyFaktura = false,
                                            lz_NumerFaktury = string.Empty
                                        };

                                        ralrotro.SingleInsert(zamowienie);
                                        // A log record of type 54 is written for the recovered ERP
                                        // order id alongside the new link.
                                        ralrotro.SingleInsert(new wyslane
                                        {
                                            log_Data = DateTime.Now,
                                            log_Dokument = erpOrderId,
                                            log_Sklep = IdUstawienia,
                                            log_Typ = 54,
                                            log_ShopStatus = 0,
                                            log_Msg = $"Pobranie faktury ze sklepu dla zamowienia w subiekcie Id: {erpOrderId}"
                                        });
                                    }
                                }

                                // This lookup is broader than the one for `doc`. It matches a
                                // type-1 document by either the shop order id or the receipt id,
                                // so a document stored for the same order under another receipt
                                // also blocks the import.
                                Document existingDoc = ralrotro.Documents.Where(o => o.doc_SklepId == IdUstawienia && o.doc_TypeId == 1 && (o.dok_ShopOrderID == inv.OrderEmo.Id || o.dok_NumberId == inv.receipt_id)).FirstOrDefault();

                                if (existingDoc != null)
                                {
                                    // `uWebserwis` must be non-null here because its type is read
                                    // without a check. The local order id is built from the shop
                                    // order id, the shop number and that type.
                                    string localOrderId = sklep_zam.getOrderID(new sklep_zam.WhatNumber
                                    {
                                        GUID = string.Empty,
                                        OrderId = inv.order_id,
                                        OrderNumber = inv.OrderEmo.Numer,
                                        Webserwis = uWebserwis.typWebserwisu
                                    });

                                    // For BWS file checks, the order's queue entry is confirmed
                                    // with status 2, since its document already exists.
                                    if (IsCheckFileBWS)
                                    {
                                        Form1.ConfirmQueue(localOrderId, 2, IdUstawienia);
                                    }

                                    orders.Add(inv);
                                    evLog.WriteEntry(string.Format("Faktura:{0} numer:{1} zamowienie:{2} pobranie ignorowane z powodu istnienia faktury w EMO ", inv.receipt_id, inv.receipt_full_nr, inv.OrderEmo.Id), EventLogEntryType.Error);
                                }
                                else if (receiptOnlyOrderExist && zamowienie == null && !IsErpOrder)
                                {
                                    string localOrderId = sklep_zam.getOrderID(new sklep_zam.WhatNumber
                                    {
                                        GUID = string.Empty,
                                        OrderId = inv.order_id,
                                        OrderNumber = inv.OrderEmo.Numer,
                                        Webserwis = uWebserwis.typWebserwisu
                                    });

                                    if (IsCheckFileBWS)
                                    {
                                        // Both payment queue entries are set, the B2B one first,
                                        // for the same local order id.
                                        Form1.SetQueue("B2B_PAY_ORDER", localOrderId, IdUstawienia, string.Empty);
                                        Form1.SetQueue("PAY_ORDER", localOrderId, IdUstawienia, string.Empty);
                                    }

                                    orders.Add(inv);
                                    evLog.WriteEntry(string.Format("Faktura:{0} numer:{1} zamowienie:{2} pobranie ignorowane z powodu ReceiptOnlyOrderExist ", inv.receipt_id, inv.receipt_full_nr, inv.OrderEmo.Id), EventLogEntryType.Error);
                                }
                                else if (document_Processing != null)
                                {
                                    // An existing marker means an earlier load already picked this
                                    // receipt. Skipping it avoids offering the same receipt twice.
                                    evLog.WriteEntry(string.Format("Faktura:{0} nr:{1} pobranie ignorowane z powodu rekordu w [dbo.Document_Processing]", inv.receipt_id, inv.receipt_full_nr), EventLogEntryType.Error);
                                    orders.Add(inv);
                                }
                                else if (doc == null)
                                {
                                    if (zamowienie != null)
                                    {
                                        // `ErpId` is set only when a link record exists, whether
                                        // it was found or recovered above.
                                        inv.ErpId = zamowienie.lz_Zamowienie;
                                    }

                                    // The currency defaults to PLN. With
                                    // `ReceiptCurrencyFromOrder`, the order's currency replaces
                                    // it, and a non-empty receipt currency replaces that in turn.
                                    // For example, order EUR with an empty receipt currency gives
                                    // EUR, while order EUR with receipt USD gives USD.
                                    string currencySybol = "PLN";
                                    if (uProdukty.ReceiptCurrencyFromOrder)
                                    {
                                        if (!string.IsNullOrEmpty(inv.OrderEmo?.Waluta))
                                        {
                                            currencySybol = inv.OrderEmo.Waluta;
                                        }
                                    }

                                    // New rows start ticked for import. The receipt id is cast to
                                    // `int`, and the Unix timestamp is turned into a date.
                                    sklep_invoice.Viewer item = new sklep_invoice.Viewer
                                    {
                                        Import = true,
                                        Id = (int)inv.receipt_id,
                                        Kwota = num,
                                        Numer = inv.receipt_full_nr,
                                        Payment = inv.payment_method,
                                        NIP = inv.nip,
                                        Waluta = currencySybol,
                                        Data = sklep_invoice.UnixTimeStampToDateTime(inv.date_add)
                                    };

                                    if (uProdukty.ReceiptCurrencyFromOrder && !string.IsNullOrEmpty(inv.currency))
                                    {
                                        item.Waluta = inv.currency;
                                    }

                                    var Entryies = new List<Document_Processing>
                                    {
                                        new Document_Processing
                                        {
                                            proc_Number = inv.receipt_full_nr,
                                            proc_SklepId = IdUstawienia,
                                            proc_TypeId = (int)ProcessingType.Receipt,
                                            proc_Date = DateTime.Now,
                                            proc_NumberId = inv.receipt_id
                                        }
                                    };

                                    // The merge is keyed on shop, type and receipt id, so running
                                    // it again for the same receipt updates the marker rather than
                                    // adding a second one. It is written before the row is
                                    // returned, so later loads find it at the marker lookup and
                                    // skip the receipt.
                                    ralrotro.BulkMerge(Entryies, options => options.ColumnPrimaryKeyExpression = m => new
                                    {
                                        m.proc_SklepId,
                                        m.proc_TypeId,
                                        m.proc_NumberId
                                    });
                                    loadResult.Viewers.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        // An empty result is reported with the exporter's own message.
                        loadResult.errMsg = zamowienia.ErrMsg;

                        // For BWS file checks, each requested order number and each requested id
                        // is confirmed with status 2 and logged as missing in the shop or ERP.
                        // This happens even when the empty result came from a fetch problem.
                        if (IsCheckFileBWS)
                        {
                            if (OrdersNumbers.Count > 0)
                            {
                                foreach (var OrdersNumber in OrdersNumbers)
                                {
                                    Form1.ConfirmQueue(OrdersNumber, 2, IdUstawienia);
                                    evLog.WriteEntry("Zamowienie nie istnieje w sklepie/ERP: " + OrdersNumber, bralaVik.Helpers.New.EventType.Info);
                                }
                            }

                            if (OneOrderIDs.Count > 0)
                            {
                                foreach (var dokID in OneOrderIDs)
                                {
                                    Form1.ConfirmQueue(dokID.ToString(), 2, IdUstawienia);
                                    evLog.WriteEntry("Zamowienie nie istnieje w sklepie/ERP: " + dokID, bralaVik.Helpers.New.EventType.Info);
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // On an exception, rows already added to `Viewers` and markers already merged
                    // stay in place. Only the message is replaced.
                    loadResult.errMsg = exception.Message;
                }
            }

            stopwatch.Stop();

            if (uProdukty.ErrorLogCmd && evLog != null)
            {
                evLog.WriteEntry("Zakończono pobieranie paragonów czas: " + stopwatch.Elapsed, bralaVik.Helpers.New.EventType.Info);
            }

            return loadResult;
        }
    }
}
