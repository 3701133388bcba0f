/*
 * Works through the queue of scheduled tasks kept in the wyslane table for one shop setting. It
 * loads either every task still marked as scheduled or only those whose document IDs were passed
 * in. It groups the tasks by the ActionId read from each task's JSON, in the order the actions
 * first appear. It runs each group once: changing a document's flag in the ERP (1), exporting paid
 * invoices or receipts (2), or sending waybill data to the ERP (3). Handled tasks are marked done
 * in memory, all loaded rows are written back in one bulk update, and rows collected in
 * wyslaneToOverWrite are bulk inserted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.model;
using emoToolKit.typlogow;
using emoToolKit.Parcel.Formatki;
using valroDex.Connection.Configuration;
using bralaVik.Helpers.New;
using valroDex;
using lormeVan.Set;
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using emoToolKit.Helpers;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using UniversalControl = subiekt2sklep.Formatki.Przesylki.UniversalControl;
using Orders_cs = subiekt2sklep.Formatki.Przesylki.Orders_cs;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Styles;
using Telerik.WinControls.UI.TreeView;
using Z.EntityFramework.Extensions;
using bralaVik;
using bralaVik.Cryptography;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Sklep;
using emoToolKit.Parcel.model;
using System.IO.Compression;
using HtmlAgilityPack;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Uses the static Form1 members ralrotroBD, SklepId and parametryLiniiPolecen alongside
        /// input, so their current values shape connections, URLs and receipt day ranges. Any
        /// exception anywhere is only logged by message, and then the final bulk update and insert
        /// do not run. Flag changes already saved by SingleUpdate in action 1 remain written.
        /// </summary>
        private static void Scheduler(InputScheduler input)
        {
            try
            {
                // Times the whole scan. The elapsed time is logged only when ErrorCmd is on and
                // the scan reaches its end, so the early return on an empty queue logs no
                // duration.
                Stopwatch sw = new Stopwatch();
                sw.Start();

                // Stays empty unless an action 3 group runs. That group fills it from the flag
                // query and passes it to AddToERP.
                List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> lFlags = new List<emoToolKit.Parcel.Formatki.UniversalControl.Flag>();
                // The context is shared by every step below, so the loaded wyslane rows are the
                // same objects that are changed in memory and finally written by BulkUpdate.
                using (ralrotro model = new ralrotro(input.connStrEmo))
                {
                    // wyslaneNew holds every loaded task and is the only list written back at the
                    // end. wyslaneToOverWrite collects rows handed to CheckAndConfirmBWS, which
                    // are inserted only when the list is not empty.
                    List<wyslane> wyslaneNew = new List<wyslane>(), wyslaneToOverWrite = new List<wyslane>();

                    // A non-empty OneOrderIDs limits the scan to those document IDs. An empty list
                    // means the whole queue of this shop setting.
                    if (input.OneOrderIDs.Count > 0)
                    {
                        //tylko gdy wybrano ręczne opcje z listy
                        if (input.ErrorCmd)
                            input.evLog.WriteEntry(string.Format("Tylko opcje, która jest zdefiniowana w ustawieniach serwisu (ID: {0})", string.Join(" | ", input.OneOrderIDs)), EventLogEntryType.Information);

                        // The outer sequence is the in-memory ID list, so the join runs in LINQ to
                        // Objects. The filtered query is read in full and then matched by
                        // log_Dokument. An ID listed twice yields its row twice, and IDs with no
                        // scheduled row yield nothing.
                        wyslaneNew =
                            (from w in input.OneOrderIDs
                             join s in model.wyslane.Where(el => el.log_Sklep == input.IdUstawienia && el.log_IsScheduled == true) on w equals s.log_Dokument
                             select s)
                            .ToList();
                    }
                    else
                    {
                        // The informational log lines in this method are written only with
                        // ErrorCmd on. Error entries are written regardless.
                        if (input.ErrorCmd)
                            input.evLog.WriteEntry("Wszystkie opcje, która jest zdefiniowana w ustawieniach serwisu", EventLogEntryType.Information);

                        // Takes every row of this shop setting whose log_IsScheduled is true. Rows
                        // already set to false in earlier runs are not loaded again.
                        wyslaneNew =
                            (from s in model.wyslane
                             where
                                s.log_Sklep == input.IdUstawienia
                                && s.log_IsScheduled == true
                             select s)
                            .ToList();
                    }

                    // QueryFlag is a format template whose {0} receives the ERP database name. The
                    // result is only run in action 3 to load the flag list.
                    string sql = string.Format(input.QueryFlag, input.ErpDB);

                    //
                    //Brak danych
                    //
                    if (wyslaneNew.Count == 0)
                    {
                        // With nothing loaded there is nothing to update, so the method returns
                        // before the bulk write and before the timing log.
                        if (input.ErrorCmd)
                            input.evLog.WriteEntry("Brak danych", EventLogEntryType.Information);

                        // The return leaves the using block, so the context is disposed here as
                        // well.
                        return;
                    }

                    string msgLog = string.Empty;

                    //
                    // Pogrupowanie
                    //
                    List<GroupAction> GroupScheduler = new List<GroupAction>();
                    // Builds one GroupAction per distinct ActionId, so each action case below runs
                    // at most once per scan. Example: tasks A (action 3), B (action 1), C (action
                    // 3) give the groups [3: A, C] and [1: B].
                    foreach (var log in wyslaneNew)
                    {
                        // The JSON is parsed here only to read ActionId. Each action case parses
                        // it again to read its own fields.
                        var parStr = StateHelper.FromString(log.log_JSON);
                        msgLog = string.Empty;
                        // A task whose JSON does not parse joins no group. Its row stays in
                        // wyslaneNew unchanged and scheduled, so the same error is logged again on
                        // every scan.
                        if (parStr == null)
                        {
                            msgLog = string.Format("Brak danych Dokumentu o ID: {0}", log.log_Dokument);
                            input.evLog.WriteEntry(msgLog, EventLogEntryType.Error);
                            continue;
                        }

                        // A linear search by ActionId. With few distinct actions the list stays
                        // short.
                        var group = GroupScheduler.Where(el => el.ActionId == parStr.ActionId).FirstOrDefault();
                        if(group == null)
                        {
                            group = new GroupAction()
                            {
                                ActionId = parStr.ActionId,
                                Scheduler = new List<wyslane>() { log }
                            };
                            GroupScheduler.Add(group);
                        }
                        else
                            group.Scheduler.Add(log);
                    }

                    // Program 1 - Nexo, 2 - Subiekt GT, 4 - Enova, 5 - Insert, 6 - API, 7 - Navireo
		            string WersjaNexo = string.Empty;
                    {
                        // The version string is prepared only for program id 7. For every other
                        // program it stays empty and is passed on as an empty string to GetURL,
                        // sklep_invoice and the receipt export.
                        if (input.IdProgramu == 7)
                        {
                            WersjaNexo = PrzygotujProgramPodWersjeNexo(input.evLog);
                        }
                     }

                    // Groups run in first-appearance order. Each case marks its tasks done only on
                    // the wyslaneNew rows, and nothing is saved until the bulk update after the
                    // loop, except SingleUpdate in action 1.
                    foreach (var Action in GroupScheduler)
                    {
                        // ActionId 1 changes a document flag, 2 exports paid sales documents, and
                        // 3 pushes waybills to the ERP. Any other id falls to default, so its
                        // tasks are left scheduled and untouched.
                        switch (Action.ActionId)
                        {
                            // Opens one ERP connection for the whole group and reuses it for every
                            // task's flag change.
                            case 1:
                                {
                                    // The connection is created with input.IdProgramu and is
                                    // disposed when the group is finished.
                                    using (var doc = lormeVan.Set.Fabryka.GetConn(input.IdProgramu))
                                    {
                                        // TrzymajPolaczenie is set to true so the opened
                                        // connection can be lent to each GetZamowienia instance
                                        // below. GUID gets a fresh value only when
                                        // OnlyOneConnection is on and is empty otherwise. The URL
                                        // is built with the static SklepId, not
                                        // input.IdUstawienia.
                                        var dok = new Wejcie
                                        {
                                            AppConfig = new DbConfigParameters(),
                                            DefaultConfig = new DbConfigParametersDefault(),
                                            IdUstawienia = input.IdUstawienia,
                                            EmoDB = ralrotroBD,
                                            TrzymajPolaczenie = true,
                                            ErrorLogCmd = input.ErrorCmd,
                                            UrlAPI = GetURL(GetERPDatabase(), GetConnStr(ralrotroBD, 10), input.uProdukty.ErrorLogCmd, input.evLog, SklepId, input.uProdukty, WersjaNexo),
                                            GUID = (input.uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty),
                                        };
                                        // Must be set before Open, which works from these
                                        // settings. After Open, doc.Dane.Conn and doc.Dane.UrlAPI
                                        // are read for each task.
                                        doc.Dane = dok;

                                        // This changes the program id only for the instances
                                        // created with GetZamowienia below. The
                                        // connection itself was already created with the earlier
                                        // value.
                                        var idProgramu = input.IdProgramu;
                                        if (input.appConf.IsNavireo)
                                        {
                                            idProgramu = 6;
                                        }
                                        // When Open fails, the else branch only logs, so the tasks
                                        // keep their scheduled state and are tried again on the
                                        // next scan.
                                        if (doc.Open())
                                        {
                                            // Each task's row is found again in wyslaneNew by
                                            // log_Dokument with FirstOrDefault. If two rows share
                                            // a document, the first one is the row that gets
                                            // marked.
                                            foreach (var log in Action.Scheduler)
                                            {
                                                msgLog = string.Empty;
                                                var parStr = StateHelper.FromString(log.log_JSON);

                                                // A flag id that is missing, zero or negative skips
                                                // the ERP call. The task is then closed in the else
                                                // branch with an error entry, so it is not retried.
                                                if (parStr.FlagID != null && parStr.FlagID.Value > 0)
                                                {
                                                    // A new order object per task, built with the
                                                    // possibly replaced idProgramu but sharing the
                                                    // group's open connection. Trans is set to null, so
                                                    // each flag change runs without a shared
                                                    // transaction.
                                                    using (var d = lormeVan.Set.Fabryka.GetZamowienia(idProgramu))
                                                    {
                                                        d.Conn = doc.Dane.Conn;
                                                        d.Trans = null;
                                                        d.UrlAPI = doc.Dane.UrlAPI;

                                                        // A fresh DbConfigParameters supplies the
                                                        // credentials, and user names and passwords are run
                                                        // through CryptoDES.Decrypt. SecondDatabaseName wins
                                                        // when it is not empty, otherwise DatabaseName is
                                                        // used.
                                                        var cb = new DbConfigParameters();
                                                        d.ConnectionInfo = new ConnectionInfo()
                                                        {
                                                            AppPassword = CryptoDES.Decrypt(cb.AppPassword),
                                                            AppUserName = CryptoDES.Decrypt(cb.AppUserName),
                                                            DatabaseName = string.IsNullOrEmpty(cb.SecondDatabaseName) ? cb.DatabaseName : cb.SecondDatabaseName,
                                                            IsWindowsAuthentication = cb.IsWindowsAuthentication,
                                                            Password = CryptoDES.Decrypt(cb.Password),
                                                            Server = cb.Server,
                                                            UserName = CryptoDES.Decrypt(cb.UserName),
                                                            Przekazano = true
                                                        };

                                                        // Has to be assigned before the call only because of
                                                        // how it is declared. ZmienFlage overwrites it
                                                        // through out.
                                                        string rozmiarBufora = string.Empty;

                                                        // The 0 and the two empty strings are passed as
                                                        // fixed values. rozmiarBufora is filled by
                                                        // ZmienFlage through out and is only logged, when
                                                        // ErrorCmd is on.
                                                        if (!d.ZmienFlage(log.log_Dokument, 0, input.IdUstawienia, input.UserID, string.Empty, string.Empty, parStr.FlagID.Value, (string.IsNullOrEmpty(parStr.Msg) ? string.Empty : parStr.Msg), out rozmiarBufora))
                                                        {
                                                            //błąd komunikatu w programie
                                                            bool IsProgramError = d.EventID == 9;
                                                            // On failure, EventID 9 is logged as a warning and
                                                            // the task is closed (log_IsScheduled becomes
                                                            // false). Any other EventID is logged as an error
                                                            // and the task stays scheduled, so it is retried
                                                            // next scan. In both cases the execution date is
                                                            // set.
                                                            msgLog = IsProgramError 
                                                                    ? string.Format("Błąd przy zmianie flagi dokumentu o ID: {0}, oraz nastąpiła próba zmiany statusu przy pomocy Globalnego EMO | msg: {1}", log.log_Dokument, d.ErrMsg)
                                                                    : string.Format("Błąd przy zmianie flagi dokumentu o ID: {0} | msg: {1}", log.log_Dokument, d.ErrMsg);

                                                            input.evLog.WriteEntry(msgLog, (IsProgramError ? EventLogEntryType.Warning : EventLogEntryType.Error));

                                                            var itemW = wyslaneNew.Where(el => el.log_Dokument == log.log_Dokument).FirstOrDefault();
                                                            itemW.log_ExecutionDate = DateTime.Now;
                                                            itemW.log_IsScheduled = !IsProgramError;
                                                        }
                                                        else
                                                        {
                                                            // On success the out text is written to the log,
                                                            // only with ErrorCmd on.
                                                            if (input.ErrorCmd)
                                                            {
                                                                msgLog = string.Format("Błąd przy zmianie flagi dokumentu o ID: {0} | msg: {1}", log.log_Dokument, rozmiarBufora);
                                                                input.evLog.WriteEntry(msgLog, EventLogEntryType.Error);
                                                            }

                                                            // Closes the task in memory, and SingleUpdate then
                                                            // saves it at once. So a successful flag change
                                                            // stays recorded even if a later step throws before
                                                            // the bulk update.
                                                            var item = wyslaneNew.Where(el => el.log_Dokument == log.log_Dokument).FirstOrDefault();
                                                            item.log_ExecutionDate = DateTime.Now;
                                                            item.log_IsScheduled = false;

                                                            // Saves log, the object from the group. When it is
                                                            // the same row found in wyslaneNew above, the new
                                                            // date and state are what get written.
                                                            model.SingleUpdate(log);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    msgLog = string.Format("Brak danych do wysłania do ERP dokumentu ({0}) - pominięcie akcji", log.log_Dokument);
                                                    input.evLog.WriteEntry(msgLog, EventLogEntryType.Error);

                                                    var item = wyslaneNew.Where(el => el.log_Dokument == log.log_Dokument).FirstOrDefault();
                                                    item.log_ExecutionDate = DateTime.Now;
                                                    item.log_IsScheduled = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Logs one identical error entry per task of the group
                                            // and changes no row.
                                            foreach (var log in Action.Scheduler)
                                            {
                                                msgLog = string.Format("Nieprawidłowa lub nieaktywna firma Sklep2Sub.");
                                                input.evLog.WriteEntry(msgLog, EventLogEntryType.Error);
                                            }
                                        }
                                    }
                                }
                                break;
                            // Looks up each task's document among the paid ERP documents, then
                            // exports them either as invoices (khc_PlatnikVAT 0) or as receipts
                            // (khc_PlatnikVAT 1).
                            case 2:
                                {
                                    // Collects only the documents found paid with the matching
                                    // type. Tasks whose document is not found are never closed
                                    // here and stay scheduled.
                                    var checkExists = new List<TypDokumentu>();
                                    string aSQL = "";
                                    // The database name is placed into the SQL as a bracketed
                                    // identifier. Doubling "]" keeps a name that contains it
                                    // inside the brackets. The order ID and the task's DocType are
                                    // passed as the parameters @p0 and @p1.
                                    string erpDbName = input.ErpDB == null ? null : input.ErpDB.Replace("]", "]]");

                                    // aSQL is rebuilt for every task. The text depends only on the
                                    // program id, while the document values go in as parameters.
                                    foreach (var log in Action.Scheduler)
                                    {
                                        var parStr = StateHelper.FromString(log.log_JSON);
                                        // Programs 2 and 7 read the paid state from
                                        // dok_DokumentZaplacono, and all others read it from
                                        // dok_Zaplacono. The rest of the query is the same.
                                        switch (input.IdProgramu)
                                        {
                                            case 2:
                                            case 7:
                                                {
                                                    aSQL = string.Format(@"SELECT dok_Id AS Id, dok_NrPelny AS Numer, dok_Symbol AS Symbol, dok_TypDokumentu AS DocType, khc_PlatnikVAT FROM [{0}].dbo.dokumenty where dok_DokumentZaplacono = 1 AND dok_Id = @p0 and dok_TypDokumentu = @p1", erpDbName);
                                                    break;
                                                }
                                            default:
                                                {
                                                    aSQL = string.Format(@"SELECT dok_Id AS Id, dok_NrPelny AS Numer, dok_Symbol AS Symbol, dok_TypDokumentu AS DocType, khc_PlatnikVAT FROM [{0}].dbo.dokumenty where dok_Zaplacono = 1 AND dok_Id = @p0 and dok_TypDokumentu = @p1", erpDbName);
                                                    break;
                                                }
                                        }

                                        // The two values after the SQL are passed by position, so
                                        // OrderID binds to @p0 and DocType to @p1. FirstOrDefault
                                        // gives null when no paid document of that id and type
                                        // exists.
                                        TypDokumentu k = model.Database.SqlQuery<TypDokumentu>(aSQL, parStr.OrderID, parStr.DocType).FirstOrDefault();
                                        if (k != null)
                                        {
                                            // Only the types "4" and "11" get a fixed Symbol text,
                                            // and every other type keeps the symbol read from the
                                            // ERP. The Symbol is later searched for in the tasks'
                                            // JSON on the receipt path.
                                            switch (parStr.DocType)
                                            {
                                                //FS (Faktura)
                                                case "4":
                                                    {
                                                        k.Symbol = "Sprzedaż VAT";
                                                        break;
                                                    }
                                                //FP (Faktura pro-forma)
                                                case "11":
                                                    {
                                                        k.Symbol = "FS";
                                                        break;
                                                    }
                                            }

                                            checkExists.Add(k);
                                        }
                                    }
                                    // The branches are exclusive. When the group holds documents
                                    // with both khc_PlatnikVAT values, only the value-0 ones are
                                    // exported in this scan, and the tasks of the others keep
                                    // their state until a later scan.
                                    if (checkExists.Where(el => el.khc_PlatnikVAT == 0).Count() > 0)
                                    {
                                        //Faktury bez NIP
                                        var si = new sklep_invoice(GetConnStr(10), GetConnStr(ralrotroBD, 10));
                                        // This branch uses the static SklepId and
                                        // parametryLiniiPolecen, and GetConnStr with and without
                                        // ralrotroBD, alongside the values from input.
                                        si.IdUstawienia = SklepId;
                                        si.IsCheckFileBWS = input.IsCheckFileBWS;
                                        si.uSMTP = input.uSMTP;
                                        si.WersjaNexo = WersjaNexo;
                                        si.uProdukty = input.uProdukty;
                                        si.uWebserwis = input.uWebserwis;
                                        si.uFTP = input.uFTP;
                                        si.wTle = true;
                                        si.evLog = input.evLog;
                                        si.IdProgramu = input.IdProgramu;
                                        si.CurrentStates = parametryLiniiPolecen.CurrentStates;
                                        si.Days = parametryLiniiPolecen.Days;
                                        si.IsErpOrder = true;
                                        // OneOrder and IsErpOrder, together with OneOrderIDs
                                        // below, limit the export to the listed document ids
                                        // instead of a date range.
                                        si.OneOrder = true;

                                        // Passes the ERP document ids (dok_Id) of the value-0
                                        // documents.
                                        si.OneOrderIDs = checkExists.Where(el => el.khc_PlatnikVAT == 0).Select(el => el.Id).ToList();
                                        // Loading must come before export, because export works
                                        // from what Zaladuj collected.
                                        si.Zaladuj(si.bWload);
                                        si.export(si.bWexport);
                                        // On an export error no task of this group is closed, so
                                        // all of them stay scheduled.
                                        if (!string.IsNullOrEmpty(si.errMsg))
                                        {
                                            input.evLog.WriteEntry(string.Concat("Problem w trakcie eksportowania WZ: ", si.errMsg), EventLogEntryType.Error);
                                        }
                                        else
                                        {
                                            string faktury = string.Empty;
                                            // Only report entries that reached the shop without
                                            // error close tasks. If there are none, the log line
                                            // still runs with an empty list.
                                            if (si.xReport.Where(el => el.SendShop && !el.Error).Count() > 0)
                                            {
                                                foreach (var raport in si.xReport.Where(el => el.SendShop && !el.Error))
                                                {
                                                    // The shop payload is JSON. An entry that
                                                    // deserializes to null is skipped and closes
                                                    // nothing.
                                                    var ordersShop = emoToolKit.Helpers.ConversionHelper.JsonSerializator.DeserializeObject<emoToolKit.Eksport.Interface.Documents.Invoice>(raport.Shop);
                                                    if (ordersShop != null)
                                                    {
                                                        // The task is found by a plain substring test of the
                                                        // invoice number against the raw JSON text, not by a
                                                        // field compare. The first task containing that text
                                                        // is taken.
                                                        var check = Action.Scheduler.Where(el => el.log_JSON.Contains(ordersShop.number)).FirstOrDefault();
                                                        if (check != null)
                                                        {
                                                            // The matched task is closed and then passed to
                                                            // CheckAndConfirmBWS, which can add rows to
                                                            // wyslaneToOverWrite for the insert after the loop.
                                                            var item = wyslaneNew.Where(el => el.log_Dokument == check.log_Dokument).FirstOrDefault();
                                                            item.log_ExecutionDate = DateTime.Now;
                                                            item.log_IsScheduled = false;

                                                            CheckAndConfirmBWS(input, check, wyslaneToOverWrite);
                                                        }
                                                    }
                                                }
                                                // Lists the Faktura values of the successful
                                                // entries, comma-separated, for one informational
                                                // entry.
                                                faktury = string.Join(", ", si.xReport.Where(el => el.SendShop && !el.Error).Select(el => el.Faktura));
                                            }

                                            input.evLog.WriteEntry(string.Format("Eksport faktur: {0}", faktury), EventLogEntryType.Information);
                                        }

                                        // Runs whether or not the export failed, so the invoices
                                        // in si.xInvoice are released for this shop setting in
                                        // every case.
                                        sklep_invoice.RemoveCurrentProcessing(SklepId, 2, si.xInvoice, GetConnStr(ralrotroBD, 10));
                                    }
                                    else if (checkExists.Where(el => el.khc_PlatnikVAT == 1).Count() > 0)
                                    {
                                        // Both are passed as fixed values: no report result and no
                                        // starting id.
                                        var ReportResult = false;
                                        int? lastID = null;

                                        List<int> Documents = new List<int>();
                                        Documents = checkExists.Where(el => el.khc_PlatnikVAT == 1).Select(el => el.Id).ToList();

                                        // The day range comes from parametryLiniiPolecen.Days when
                                        // it is above 0, otherwise from uProdukty.ReceiptDownload.
                                        // Documents limits loading to the value-1 ids.
                                        var result = sklep_receipt.ZaladujZamowienia(input.bw, GetConnStr(ralrotroBD, 10), GetConnStr(10),
                                                input.evLog, input.IdUstawienia, GetProgram(), input.uProdukty, input.uWebserwis,
                                                //znacznik opcji testowej
                                                parametryLiniiPolecen.Days > 0 ? parametryLiniiPolecen.Days : input.uProdukty.ReceiptDownload, Documents, parametryLiniiPolecen.Numbers, ReportResult, true, lastID, input.IsCheckFileBWS);

                                        // When nothing is loaded, nothing is exported and every
                                        // task of the group stays scheduled.
                                        if (result.Invoices.Count > 0)
                                        {
                                            // The tax-number test below does not depend on
                                            // shopTemp. So for a given load, either every document
                                            // in checkExists tries to close its task or none does.
                                            foreach(var shopTemp in checkExists)
                                            {
                                                // A task is marked done here only when no loaded
                                                // document carries the buyer's tax number. This happens before the
                                                // export below, so these tasks are closed even if
                                                // that export later reports an error.
                                                var invoice = result.Invoices.Where(el => !string.IsNullOrEmpty(el.invoice_nip)).FirstOrDefault();
                                                if (invoice == null)
                                                {
                                                    // Matches a task by the document's Symbol inside the
                                                    // raw JSON. For types 4 and 11 the Symbol is the
                                                    // fixed text set earlier, so every such document
                                                    // resolves to the first task whose JSON contains
                                                    // that text.
                                                    var check = Action.Scheduler.Where(el => el.log_JSON.Contains(shopTemp.Symbol)).FirstOrDefault();
                                                    if (check != null)
                                                    {
                                                        var item = wyslaneNew.Where(el => el.log_Dokument == check.log_Dokument).FirstOrDefault();
                                                        item.log_IsScheduled = false;
                                                        item.log_ExecutionDate = DateTime.Now;

                                                        CheckAndConfirmBWS(input, check, wyslaneToOverWrite);
                                                    }
                                                }
                                            }

                                            // Exports everything that was loaded, including loads
                                            // where some invoice has a tax number.
                                            var resultExport = sklep_receipt.export(input.bw, input.evLog, input.IdUstawienia, input.IdProgramu,
                                                input.uProdukty, input.uSMTP, result.Invoices, result.Viewers, input.uFTP, input.uWebserwis, ReportResult,
                                                GetConnStr(10), GetConnStr(ralrotroBD, 10), input.IsCheckFileBWS, WersjaNexo);

                                            // An error here leaves open only the tasks not already
                                            // closed in the loop above.
                                            if (!string.IsNullOrEmpty(resultExport.errMsg))
                                            {
                                                input.evLog.WriteEntry(string.Concat("Problem w trakcie eksportowania faktur sprzedaży: ", resultExport.errMsg), EventLogEntryType.Error);
                                            }
                                            else
                                            {
                                                string faktury = string.Empty;
                                                if (resultExport.Report.Where(el => el.SendShop && !el.Error).Count() > 0)
                                                {
                                                    // Here tasks are matched exactly, by r.OrderId
                                                    // against log_Dokument, and the row in wyslaneNew is
                                                    // then found by log_Id.
                                                    foreach (var r in resultExport.Report.Where(el => el.SendShop && !el.Error))
                                                    {
                                                        // Tasks of the documents in the export report are
                                                        // closed only if they belong to this group. Tasks
                                                        // already closed above are simply set done a second
                                                        // time.
                                                        var check = Action.Scheduler.Where(el => el.log_Dokument == r.OrderId).FirstOrDefault();
                                                        if (check != null)
                                                        {
                                                            var item = wyslaneNew.Where(el => el.log_Id == check.log_Id).FirstOrDefault();
                                                            item.log_ExecutionDate = DateTime.Now;
                                                            item.log_IsScheduled = false;

                                                            CheckAndConfirmBWS(input, check, wyslaneToOverWrite);
                                                        }
                                                    }

                                                    faktury = string.Join(", ", resultExport.Report.Where(el => el.SendShop && !el.Error).Select(el => el.Faktura));
                                                }

                                                input.evLog.WriteEntry(string.Format("Eksport faktur sprzedaży: {0}", faktury), EventLogEntryType.Information);
                                            }
                                        }
                                    }
                                    break;
                                }
                            // Sends the waybills stored for each task's document to the ERP, and
                            // closes the task once AddToERP reports the order as updated.
                            case 3:
                                {
                                    List<UniversalControl.Order> lorder = new List<UniversalControl.Order>();
                                    // Replaces lFlags with the flag list from the ERP query built
                                    // from QueryFlag. Because groups are unique by ActionId, this
                                    // runs at most once per scan.
                                    lFlags = model.Database.SqlQuery<emoToolKit.Parcel.Formatki.UniversalControl.Flag>(sql).ToList();

                                    // A task with no waybill for this shop setting adds no order,
                                    // so it gets no result and stays scheduled.
                                    foreach (var log in Action.Scheduler)
                                    {
                                        // Each waybill becomes one order. EventID carries the
                                        // task's log_Id so each result can be traced back to its
                                        // task.
                                        foreach (var o in model.Waybills.Where(el => el.Setting == input.IdUstawienia && el.DocumentId == log.log_Dokument).ToList())
                                        {
                                            string user = string.Empty;
                                            // The user name stays empty when no user id is set or
                                            // no matching user is found.
                                            if(o.AppUserId.HasValue)
                                            {
                                                var u = model.AppUsers.FirstOrDefault(el => el.Id == o.AppUserId.Value);
                                                if(u != null)
                                                {
                                                    user = u.UserName;
                                                }
                                            }
                                            // Missing document, flag and shipping ids become 0
                                            // through GetValueOrDefault, and every order is sent
                                            // with IsSent set to true.
                                            lorder.Add(
                                                new UniversalControl.Order()
                                                {
                                                    Id = o.DocumentId.GetValueOrDefault(),
                                                    Number = o.DocumentNumber,
                                                    TrackingNumber = o.TrackingNumber,
                                                    ChangeFlag = o.FlagId.GetValueOrDefault(),
                                                    ChangeShippingERP = o.ShippingERP.GetValueOrDefault(),
                                                    IsSent = true,
                                                    EventID = log.log_Id,
                                                    EmoUser = user
                                                }
                                            );
                                        }
                                    }

                                    {
                                        // The results are read as they are enumerated. Only those
                                        // with IsOrderUpdate close a task, and a task with several
                                        // waybills is closed when any of its orders reports an
                                        // update.
                                        foreach (var res in Orders_cs.AddToERP(new UniversalControl.InuputMakeShipping()
                                        {
                                            OnlyOneConnection = input.uProdukty.OnlyOneConnection,
                                            UrlAPI = input.UrlAPI,
                                            lFlags = lFlags,
                                            CollectDataAndSuggest = false,
                                            CreateManualWZ = false,
                                            uDeliveryMain = input.uDeliveryMain,
                                            AppConfig = new DbConfigParameters(),
                                            UserID = input.UserID,
                                            bw = null,
                                            evLog = input.evLog,
                                            lOrders = lorder,
                                            IdProgramu = input.IdProgramu,
                                            IdUstawienia = input.IdUstawienia,
                                            ERPDB = input.ErpDB,
                                            EmoProgramName = input.EmoProgramName,
                                            PolePaczki = input.PolePaczki,
                                            PoleSpedytor = input.PoleSpedytor,
                                            ErrorCmdLog = input.ErrorCmd

                                        }, input.connStrEmo))
                                        {
                                            if (res.IsOrderUpdate)
                                            {
                                                // Closes the loaded row, which is the one the bulk
                                                // update writes.
                                                var wyslaneItem = wyslaneNew.Where(el => el.log_Id == res.EventID).FirstOrDefault();
                                                wyslaneItem.log_ExecutionDate = DateTime.Now;
                                                wyslaneItem.log_IsScheduled = false;

                                                // Looks the row up again through the context, by
                                                // shop setting and log_Id. Here CheckAndConfirmBWS
                                                // runs before the state is set to done, while on the
                                                // other paths it runs after.
                                                var wyslaneAll = model.wyslane.Where(el => el.log_Sklep == input.IdUstawienia && el.log_Id == res.EventID).FirstOrDefault();
                                                if(wyslaneAll != null)
                                                {
                                                    CheckAndConfirmBWS(input, wyslaneAll, wyslaneToOverWrite);
                                                    wyslaneAll.log_ExecutionDate = DateTime.Now;
                                                    wyslaneAll.log_IsScheduled = false;
                                                }
                                            }
                                        }
                                    }

                                    break;
                                }
                            // Unknown actions are neither run nor logged, and their rows are
                            // written back unchanged.
                            default:
                                break;
                        }
                    }
                    // update Wysłane
                    model.BulkUpdate(wyslaneNew);
                    // Every loaded row is written back, including rows nothing changed. The insert
                    // runs only when CheckAndConfirmBWS collected rows.
                    if (wyslaneToOverWrite.Count > 0)
                    {
                        model.BulkInsert(wyslaneToOverWrite);
                    }
                }

                sw.Stop();
                // Seconds are logged as a fractional number, and only when ErrorCmd is on.
                if (input.ErrorCmd)
                {
                    input.evLog.WriteEntry(string.Format("Skan kolejki trwał: {0}", sw.Elapsed.TotalSeconds), EventType.Info);
                }
            }
            catch(Exception er)
            {
                // Only the message is logged, without inner exception or stack trace, and the
                // method returns normally to its caller.
                input.evLog.WriteEntry("Głowna funkcja przechwyciła wyjątek: " + er.Message, EventType.Error);
            }
        }
    }
}
