/*
 * Reconciles documents listed by the BWS server with the shop database and records how each was
 * handled in the Queues table. CheckBSWDocs takes a BWS document list and keeps the ones present
 * in the shop's orders or documents for one setting and date window. It closes or creates ended
 * queue rows for them in bulk, confirms them to BWS in one batch, and returns the documents it did
 * not find. GetBSWDocs fetches such a list, SetQueue sends one document state to BWS, and
 * ConfirmQueue closes one document's open queue rows locally before confirming it remotely. Each
 * remote step first loads the BWS configuration for the setting id and uses its API key.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Configuration;
using System.Transactions;
using System.Data.Entity.Validation;
using System.Collections.Generic;
using System.Security.Policy;
using static emoToolKit.objekty.licencje;
using static emoToolKit.formatki.firma_licencja;

using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using valroDex;
using subiekt2sklep.model;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {

        #region BSWDoc register documents

        //potwierdza w bazie sklepu dokumenty które w TB_ERPQueue nie mają wpisu z dokumentem

        public static List<BSWDoc> CheckBSWDocs(List<BSWDoc> input, int IdUstawienia, int typeDoc, int days, EventLogHelper evLog, bool errLog)
        {
            //id ustawienia

            int IdUst = IdUstawienia;

            // Holds the input documents that matched a shop row. There is one entry per matching
            // row, so an id can appear more than once.
            List<BSWDoc> result_docs_os = new List<BSWDoc>();

            // Holds the documents returned to the caller: those from input that were not found in
            // the shop database.
            List<BSWDoc> resultBws = new List<BSWDoc>();
            // Existing open queue rows that are marked ended in memory and written later by one
            // BulkUpdate call.
            List<queue> queueDocsToConfirm = new List<queue>();
            // New queue rows, created already ended, for matched documents that had no open queue
            // row. They are written later by one BulkInsert call.
            List<queue> queueDocsToInsert = new List<queue>();
            List<BulkDocument> bulkDocs = new List<BulkDocument>();
            // Start of the date window. For example, days = 7 keeps only shop rows dated strictly
            // later than now minus seven days.
            DateTime rDate = (DateTime.Now.AddDays(-1 * days));



            // Any exception in this block makes the method return the whole input unchanged. Bulk
            // writes done before the failure are not undone here.
            try
            {
                // The connection string comes from GetConnStr, applied to decrypted text joined
                // with LicencjaModule. The context is disposed at the end of the block.
                using (subiekt2sklep.model.ralrotro context = new subiekt2sklep.model.ralrotro(GetConnStr(Access.DecryptText("Qmg5b09pxDBmcnjgJj+iw+66yHDei+iFVsM1mExPxz7hX90yW36ewyaHhAmk8AzvlNxlb92qtygT1al/sQ7vxzmGLDbnhLNO+r2wzsY2jpDHXMD6p/rVwiyYSPYuQKNZRzKFYIHabB0=" + LicencjaModule), 10)))
                {
                    //pobieranie dokumentów z bazy ze względu na ustawienie oraz datę

                    if (typeDoc == 1)
                    {
                        // The Where runs in the database, filtering by setting and date. The join
                        // itself runs in memory, comparing each BSW documentID with the order
                        // number converted to a string, and keeps only the BSW side of each pair.
                        result_docs_os = input.
                                            Join(context.zamowienia.Where(d => d.lz_Sklep == (int?)IdUst && d.lz_Data > (DateTime?)rDate),
                                                x => x.documentID,
                                                y => y.lz_Zamowienie.ToString(),
                                                (x, y) => new { bsw = x, zam = y }).
                                                Select(
                                                    v => v.bsw
                                                ).ToList();
                    }
                    else if (typeDoc == 2 || typeDoc == 3)
                    {
                        // Types 2 and 3 match against Documents by their Subiekt id. Any other
                        // typeDoc leaves result_docs_os empty, so every input document ends up
                        // returned as not added.
                        result_docs_os = input.
                                        Join(context.Documents.Where(d => d.doc_SklepId == (int?)IdUst && d.dok_Date > rDate),
                                            x => x.documentID,
                                            y => y.dok_SubiektId.ToString(),
                                            (x, y) => new { bsw = x, zam = y }).
                                            Select(
                                                v => v.bsw
                                            ).ToList();
                    }

                    // Stays empty when no configuration exists for the setting, and the bulk
                    // confirmation is then sent with an empty key.
                    string API = string.Empty;
                    //pobranie authtoken

                    BWSConfig bws_config = emoToolKit.formatki.firma_licencja.GetConfig(uLicencjaModule(LicencjaModule).User, IdUstawienia, GetConnStr(Access.DecryptText("Qmg5b09pxDBmcnjgJj+iw+66yHDei+iFVsM49de+cqPuo7f5TxqrmmiL" + LicencjaModule), 10));
                    if (bws_config != null)
                    {
                        API = bws_config.API;
                    }

                    foreach (BSWDoc bsw in result_docs_os)
                    {
                        bulkDocs.Add(new BulkDocument
                        {
                            ApiKey = API,
                            DocumentId = bsw.documentID,
                            TypeDoc = typeDoc
                        });

                        // If documentID is not numeric, TryParse leaves docId at 0. Both the queue
                        // lookup and any new queue row then use OrderID 0.
                        int docId = 0;
                        int.TryParse(bsw.documentID, out docId);

                        // Loads the document's queue rows of this type that are not yet ended,
                        // with null counted as not ended.
                        List<queue> queueDocs = context.Queues
                            .Where(q => q.OrderID == docId
                                && q.DocType == (int?)typeDoc
                                && (q.Ended == null || q.Ended == false)
                            ).ToList();

                        if (queueDocs.Count > 0)
                        {
                            // Sets the ended flag and time on the tracked rows. The database is
                            // changed only by the BulkUpdate after the loop.
                            queueDocs.ForEach(q => { q.Ended = true; q.EndedDate = DateTime.Now; });
                            queueDocsToConfirm.AddRange(queueDocs);
                        }
                        else
                        {
                            // When no open row exists, an already-ended row is added so the
                            // document still leaves a record for this setting and type.
                            queueDocsToInsert.Add(new queue
                            {
                                Block = false,
                                Date = DateTime.Now,
                                DocType = typeDoc,
                                Ended = true,
                                EndedDate = DateTime.Now,
                                OrderID = docId,
                                Setting = IdUstawienia,
                                State = string.Empty,
                                UnlockDate = null
                            });
                        }

                        if (errLog)
                        {
                            evLog.WriteEntry(string.Format("BWS<-S2S: dokument [{0}] zarejestrowany w kolejce", bsw.documentID), bsw.documentID, bralaVik.Helpers.New.EventType.Information);
                        }
                    }

                    // Both bulk writes run only after every matched document has been processed,
                    // and each is skipped when its list is empty.
                    if (queueDocsToConfirm.Count > 0)
                    {
                        context.BulkUpdate(queueDocsToConfirm);
                    }

                    if (queueDocsToInsert.Count > 0)
                    {
                        context.BulkInsert(queueDocsToInsert);
                    }

                    if (bulkDocs.Count > 0)
                    {
                        //potwierdzenie bartch
                        string err = string.Empty;
                        // Sends every matched document to BWS in one call. An empty err or the
                        // text "OK" counts as success; any other text is logged as an error.
                        List<ResultBulk> resultBulk = ConfirmBWS(bulkDocs, ref err);
                        if (!string.IsNullOrEmpty(err) && !(err == "OK"))
                        {
                            evLog.WriteEntry(string.Format("BWS<-S2S: błąd potwierdzenia transmisji masowej: {0}", err), bralaVik.Helpers.New.EventType.Error);
                        }
                        else if (errLog)
                        {
                            evLog.WriteEntry(string.Format("BWS<-S2S: transmisja masowa została potwierdzona.{0}doc=[], error=[{1}]", Environment.NewLine, string.Join(",", resultBulk.Select(b => b.DocumentId))), bralaVik.Helpers.New.EventType.Information);
                        }
                        if (resultBulk != null && resultBulk.Count > 0)
                        {
                            foreach (ResultBulk docConf in resultBulk)
                            {
                                if (errLog)
                                {
                                    // A result with Error set is logged as "brak"; otherwise it is
                                    // logged as "istnieje".
                                    evLog.WriteEntry(string.Format("BWS<-S2S: potwierdzenie transmisji dokumentu [{0}] za id w QUEUE=[{1}]", docConf.DocumentId, (docConf.Error ? "brak" : "istnieje")), docConf.DocumentId, bralaVik.Helpers.New.EventType.Information);
                                }
                            }
                        }
                    }

                    if (input.Count > 0)
                    {
                        //sprawdzenie które dokumenty z BSW zostały dodane do listy

                        foreach (BSWDoc i in input)
                        {
                            // Adds each input document that is absent from the matched list, once
                            // per id. For example, input A, B, B with only A matched returns just
                            // B.
                            if (result_docs_os.Where(r => r.documentID == i.documentID).Count() == 0
                                && resultBws.Where(r => r.documentID == i.documentID).Count() == 0)
                            {
                                if (errLog)
                                {
                                    evLog.WriteEntry(string.Format("BWS<-S2S: dokument [{0}] nie dodany do bazy sklepu", i.documentID), i.documentID, bralaVik.Helpers.New.EventType.Information);
                                }
                                resultBws.Add(i);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                evLog.WriteEntry("BWS<-S2S: błąd procedury CheckBSWDocs: " + err.Message, bralaVik.Helpers.New.EventType.Exception);
                // On failure the caller gets every input document back, as if none had been added
                // to the shop database.
                resultBws = input;
            }

            return resultBws;
        }

        //pobranie listy dokumentów z serwera bws
        public List<BSWDoc> GetBSWDocs(int ustawienieId, int typeDoc, int days)
        {
            // Stays empty when the setting has no BWS configuration.
            List<BSWDoc> result = new List<BSWDoc>();

            BWSConfig bws_config = emoToolKit.formatki.firma_licencja.GetConfig(uLicencjaModule(LicencjaModule).User, ustawienieId, GetConnStr(Access.DecryptText("Qmg5b09pxDBmcnjgJj+iw+66yHDei+iFQlHEFTz6V5S4t8CI42/9eVj7kHJiGLI/QMCab5BPYzoWpvXT8f2+p0b0ZEWZZi7TcIABEU14GKX/5a/VgaPsiaybUdMkPECA3YE6qwVjXsgv+Su9GUIl3qxMVMj6+V1ZngDdXY6s0T3V3etkPFr0Mw==" + LicencjaModule), 10));
            if (bws_config != null)
            {
                string err = string.Empty;

                // The error text filled by CheckDocsBWS is not used; the caller only sees the
                // list, which is empty unless CheckDocsBWS returns documents.
                result = CheckDocsBWS(bws_config.API, typeDoc, days, ref err);

            }

            return result;
        }

        //tworzy wpis w kolejce
        public static bool SetQueue(string path, string documentId, int ustawienieId, string state)
        {
            // Remains false when there is no configuration or when SetDocumentsBWS reports
            // failure. Both cases are written to the static event log.
            bool result = false;

            BWSConfig bws_config = emoToolKit.formatki.firma_licencja.GetConfig(uLicencjaModule(LicencjaModule).User, ustawienieId, GetConnStr(Access.DecryptText("Qmg5b09pxDBmcnjgJj+iw+66yHDei+iFQlHEFTz6V5S5UtUom8T/n0UA5Wug6zL232zjEWqmciz0EQqGU607Wjar9b8e8bJgagzZ+o4expKD7jqSDecR+zmxwJ+/4L6/CnHrQARxyfk=" + LicencjaModule), 10));
            if (bws_config != null)
            {
                string err = string.Empty;

                // Sends the document id and state to BWS under the given path, using the setting's
                // API key.
                result = SetDocumentsBWS(path, bws_config.API, documentId, state, ref err);
                if (!result)
                {
                    evLogStatic().WriteEntry(string.Format("BWS<-S2S: błąd odpowiedzi BWS dla nr zamówienia [{0}] documentId=[{1}], wyjątek = \"{2}\"",
                        documentId,
                        path,
                        (string.IsNullOrEmpty(err) ? "brak obsługi wyjątku" : err)),
                        bralaVik.Helpers.New.EventType.Error);
                }

            }
            else
            {
                evLogStatic().WriteEntry(string.Format("BWS<-S2S: błąd Ustawienie=[{0}] tworzenia kolejki BWS dla nr zamówienia [{1}] documentId=[{2}], Nie ma konfiguracji dla tego ustawienia",
                    ustawienieId,
                    documentId,
                    path),
                    bralaVik.Helpers.New.EventType.Error);
            }

            return result;
        }

        //potwierdza w kolejce zadań w BSW pobranie dokumentu okreslonego dokumentem documentId i typdem dok. typeDoc
        public static bool ConfirmQueue(string documentId, int typeDoc, int ustawienieId)
        {

            // A non-numeric documentId becomes 0, so only queue rows with OrderID 0 would be
            // closed.
            int docId = 0;
            int.TryParse(documentId, out docId);
            bool result = false;

            try
            {
                using (subiekt2sklep.model.ralrotro context = new subiekt2sklep.model.ralrotro(GetConnStr(Access.DecryptText("Qmg5b09pxDBmcnjgJj+iw+66yHDei+iFvY+KUTLmvIgScgmfbFvLRYInh6oOmAe08CrpSm1DaKkmUUJC4K7SaqgRkORrtzAm3qlia36YGUltKapMKWVmTbbRNT++UxqU8LCyPUfmpOY8aUwLsstc" + LicencjaModule), 10)))
                {
                    // Closes every open queue row of this document and type with one set-based
                    // update, without loading the rows first.
                    context.Queues
                        .Where(q => q.OrderID == docId
                            && q.DocType == (int?)typeDoc
                            && (q.Ended == null || q.Ended == false)
                        )
                        .UpdateFromQuery(q => new subiekt2sklep.model.queue { Ended = true, EndedDate = DateTime.Now });
                }
            }
            catch (Exception err)
            {
                // A local database failure is only logged. The remote confirmation below still
                // runs, and the return value does not reflect the failure.
                evLogStatic().WriteEntry(string.Format("BWS<-S2S: błąd potwierdzenia zamówienia nr=[{0}] typDoc=[{1}], wyjątek = \"{2}\"", documentId, typeDoc, err.Message), bralaVik.Helpers.New.EventType.Error);
            }

            // The configuration is loaded after the local update, so a missing configuration still
            // leaves the local queue rows closed.
            BWSConfig bws_config = emoToolKit.formatki.firma_licencja.GetConfig(uLicencjaModule(LicencjaModule).User, ustawienieId, GetConnStr(Access.DecryptText("Qmg5b09pxDBmcnjgJj+iw+66yHDei+iFvY+KUTLmvIhBzNQ0jQqSY7oSF5m0lqcBHy//5RKOKduURCD6ePh+3REZkSZtt1wjAIgRTXhgpf+Vr9WC" + LicencjaModule), 10));
            if (bws_config != null)
            {
                string err = string.Empty;

                // The method's result comes only from this BWS confirmation. It stays false when
                // no configuration exists.
                result = ConfirmBWS(bws_config.API, documentId, typeDoc, ref err);
                if (!result)
                {
                    evLogStatic().WriteEntry(string.Format("BWS<-S2S: błąd odpowiedzi BWS dla potwierdzenia nr zamówienia [{0}] typDoc=[{1}], wyjątek = \"{2}\"",
                        documentId,
                        typeDoc,
                        (string.IsNullOrEmpty(err) ? "brak obsługi wyjątku" : err)),
                        bralaVik.Helpers.New.EventType.Error);
                }

            }
            else
            {
                evLogStatic().WriteEntry(string.Format("BWS<-S2S: błąd Ustawienie=[{0}] potwierdzania BWS dla nr zamówienia [{1}] typDoc=[{2}], Nie ma konfiguracji dla tego ustawienia",
                    ustawienieId,
                    documentId,
                    typeDoc),
                    bralaVik.Helpers.New.EventType.Error);
            }

            return result;
        }

        #endregion
    }
}
