/*
 * Builds the list of documents to send, held in lDocuments, plus lookup lists used later: sellers,
 * delivery places, additional fields, print templates, delivery costs and warehouse ids.
 * zaladujFaktury loads export settings, builds a query from configuration and runs it on the
 * ConnStr database. It then prunes the rows in stages: requested order ids, program-specific
 * rules, flag filters, sent and lock state, and the send-only options. The survivors are enriched
 * from the ConnStrEmo database with shop order and invoice data, then filtered again by uProdukty
 * settings; any exception is only written to evLog.
 */
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using lormeVan.Get.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using subiekt2sklep.model;
using System.ComponentModel;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_faktury : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Fills form fields rather than returning a value; the BackgroundWorker argument is not
        /// used in the body. Fields assigned before an exception keep their new values, so after a
        /// failure lDocuments may be only partly filtered.
        /// </summary>
        private void zaladujFaktury(BackgroundWorker _bw)
        {
            try
            {
                // lDocExport must be loaded first, because nearly every filter below looks up
                // documents_export rows in it.
                lDocExport = GetDocuments();
                lShopState = GetStatus();

                // Default condition, placed into the main query as format argument 2; program 1
                // may replace it below.
                string warunek = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-408802824 << 6 ^ -394115248);

                // Only program 1 has these modes, and they are checked in order: OnlyMM wins over
                // EOrder, and EOrder wins over MarketPlace.
                if (IdProgramu == 1)
                {
                    if (OnlyMM)
                    {
                        // OnlyMM and EOrder clear all four send-only flags, so the prefix-based
                        // selection further down falls through to taking every remaining document,
                        // unless export settings exist.
                        SendOnlyEmail = false;
                        SendOnlyInvoice = false;
                        SendOnlyReceipt = false;
                        SendOnlyReceiptEmail = false;
                        warunek = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-951040804 ^ 950501977);
                    }
                    else if (EOrder)
                    {
                        SendOnlyEmail = false;
                        SendOnlyInvoice = false;
                        SendOnlyReceipt = false;
                        SendOnlyReceiptEmail = false;
                        warunek = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-290642341 ^ -291168301);
                    }
                    else if (MarketPlace)
                    {
                        // MarketPlace changes only the condition and leaves the send-only flags as
                        // they were.
                        warunek = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(199059569 << 1 ^ 397601150);
                    }
                }

                // The template is read from configuration for this program; IdUstawienia,
                // InvoicesFromBefore and the condition fill format slots 0, 1 and 2.
                string query = string.Format(ConfigurationManager.GetWartosc(IdProgramu, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1654867668 + -390412508) ^ -2044741152)), IdUstawienia, InvoicesFromBefore, warunek);

                if (MarketPlace)
                {
                    // For MarketPlace the finished query is inserted as argument 0 into a second
                    // format string, wrapping it in an outer statement.
                    query = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-927900915 ^ -927374635), query);
                }

                // Read now but run later, with 1 as its positional parameter, and only when
                // include-filter export settings exist.
                string FlagQuery = ConfigurationManager.GetWartosc(IdProgramu, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1969079618)) ^ 1969030600));

                // Captured before the main work so the multiple-email lookup further down follows
                // the setting as it was at the start of the load.
                bool lastMultipleEmail = uProdukty.DocsMultipleEmail;

                List<int> lWarehouses = new List<int>();

                using (ralrotro db = new ralrotro(ConnStr))
                {
                    // A timeout of 0 removes the command time limit, so long queries are not cut
                    // off.
                    db.Database.CommandTimeout = 0;

                    List<Documents> lDocs = db.Database.SqlQuery<Documents>(query).ToList();

                    // When specific orders were requested, only matching rows are kept. A row
                    // matches on dok_OrderID, with null read as 0, or on Numer. Example:
                    // OneOrderIDs {15} keeps a row with dok_OrderID null and Numer 15. Each kept
                    // row is forced to export.
                    if (OneOrderIDs.Count > 0)
                    {
                        lDocs = lDocs.Where(f => OneOrderIDs.Contains(f.dok_OrderID ?? 0) || OneOrderIDs.Contains(f.Numer)).ToList();

                        foreach (Documents d in lDocs)
                        {
                            d.Eksport = true;
                        }
                    }

                    // Rows are collected here and removed after the loop, because removing from
                    // lDocs while enumerating it would throw.
                    List<Documents> lRemove = new List<Documents>();
                    
                    if (IdProgramu == 1)
                    {
                        foreach (Documents d in lDocs)
                        {
                            if (EOrder)
                            {
                                // In eOrder mode a document survives only if its Uwagi text
                                // contains one of Numbers. When several match, eOrder keeps the
                                // last one in Numbers order.
                                bool noMatch = true;

                                foreach (string s in Numbers)
                                {
                                    if (d.Uwagi.Contains(s))
                                    {
                                        noMatch = false;

                                        d.eOrder = s;
                                    }
                                }

                                if (noMatch)
                                {
                                    lRemove.Add(d);
                                }
                            }
                            else
                            {
                                // Outside eOrder mode, a document not yet marked for export is
                                // switched to the SK from GetDocumentSK and marked, when that
                                // differs from its own non-empty SK.
                                string fak = d.SK;
                                string zam = GetDocumentSK(d);

                                if (!d.Eksport && zam != fak && fak != string.Empty)
                                {
                                    d.SK = zam;
                                    d.Eksport = true;
                                }
                            }

                            // For a document linked to another one, the row in lDocs whose
                            // dok_DoDokId points back at it is found. Shop state, link id and shop
                            // order id are copied only when an export setting names the link as
                            // parent; existing values are kept except a non-positive ShopState.
                            if (!string.IsNullOrEmpty(d.dok_DoDokNrPelny))
                            {
                                Documents fak = lDocs.Where(f => f.dok_DoDokId == d.dok_Id).FirstOrDefault();
                                
                                documents_export export = lDocExport.Where(f => f.doce_ParentDokNrPelny == d.dok_DoDokNrPelny).FirstOrDefault();

                                if (fak != null && export != null)
                                {                                    
                                    if (export.doce_ChangeShopState != null && export.doce_ChangeShopState > 0)
                                    {
                                        d.ShopState = export.doce_ChangeShopState;
                                    }

                                    if (d.dok_DoDokId == null)
                                    {
                                        d.dok_DoDokId = fak.dok_DoDokId;
                                    }

                                    if (d.ShopOrderId == null || d.ShopOrderId == 0)
                                    {
                                        d.ShopOrderId = fak.ShopOrderId;
                                    }
                                }
                            }

                            // Duplicate full numbers keep only the first row in list order; later
                            // rows are queued for removal. This scans the whole list for every
                            // document, so the cost grows with the square of the row count.
                            List<Documents> doc = lDocs.Where(f => f.dok_NrPelny == d.dok_NrPelny).ToList();

                            if (doc.Count > 1)
                            {
                                bool first = true;

                                foreach (Documents dd in doc)
                                {
                                    if (!first)
                                    {
                                        lRemove.Add(dd);
                                    }

                                    first = false;
                                }
                            }

                            // A document with no customer email is dropped and logged as an error
                            // when an export setting exists for its shop order and document type.
                            if (string.IsNullOrEmpty(d.kh_Email) && lDocExport.Where(f => f.doce_ShopOrderID == d.ShopOrderId && f.doce_Typ == d.MagTyp).Count() > 0)
                            {
                                lRemove.Add(d);

                                if (evLog != null)
                                {
                                    evLog.WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-923388974 ^ -922875650), d.dok_NrPelny), EventLogEntryType.Error);
                                }
                            }
                        }

                        if(lRemove.Count > 0)
                        {
                            foreach (Documents r in lRemove)
                            {
                                lDocs.Remove(r);
                            }
                        }

                        // In eOrder type 1, an empty result is logged together with the searched
                        // numbers and InvoicesFromBefore, so the log shows what was not found.
                        if (EOrder && EOrderType == 1 && lDocs.Count == 0)
                        {
                            if (evLog != null)
                            {
                                evLog.WriteEntry(unchecked(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-(-267271448) ^ 266733264), string.Join(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-128517176 - 580827904 ^ -709335562), Numbers), InvoicesFromBefore)), EventType.Error);
                            }
                        }

                        // Distinct MagNumer values, grouped to remove repeats, of rows with the
                        // shown type 570 and number 1. They feed the delivery-place query, which
                        // runs only if any exist.
                        List<int?> lWarehousesMPS = lDocs.Where(f => f.IdMagazynuMagTyp == 570 && f.IdMagazynuMagNumer == 1).GroupBy(f => f.MagNumer).Select(f => f.Key).ToList();

                        if (lWarehousesMPS.Count > 0)
                        {
                            string queryMPS = string.Format(ConfigurationManager.GetWartosc(IdProgramu, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2055969340 - 54681893) ^ 2000749927)), string.Join(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(199059569 << 1 ^ 398128604), lWarehousesMPS));

                            lMiejsceDostawy = db.Database.SqlQuery<MiejsceDostawy>(queryMPS).ToList();
                        }
                    }
                    else
                    {
                        foreach (Documents d in lDocs)
                        {
                            // Other programs only drop duplicate full numbers, keeping the first,
                            // as in the program 1 branch.
                            List<Documents> lOne = lDocs.Where(f => f.dok_NrPelny == d.dok_NrPelny).ToList();

                            if (lOne.Count > 1)
                            {
                                bool first = true;

                                foreach (Documents dd in lOne)
                                {
                                    if (!first)
                                    {
                                        lRemove.Add(dd);
                                    }

                                    first = false;
                                }
                            }
                        }

                        if (lRemove.Count > 0)
                        {
                            foreach (Documents r in lRemove)
                            {
                                lDocs.Remove(r);
                            }
                        }

                        // Documents with more than 50 positions get extra handling. Example:
                        // Pozycje 51 qualifies, 50 does not.
                        int iPozycje = 50;

                        List<Documents> lPozycje = lDocs.Where(d => d.Pozycje > iPozycje).ToList();

                        if (lPozycje.Count > 0)
                        {
                            try
                            {
                                // Field definitions for this setting describe which additional
                                // columns to read for the large documents.
                                string q = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(665895765 ^ 666435525), IdUstawienia);

                                List<Field> lFields = db.Database.SqlQuery<Field>(q).ToList();

                                q = string.Empty;
                                
                                foreach (Field f in lFields)
                                {
                                    if (!string.IsNullOrEmpty(f.Kolumna) && !string.IsNullOrEmpty(f.Prefiks))
                                    {
                                        // One query fragment is appended per field that has both a
                                        // column and a prefix, each listing the ids of all large
                                        // documents.
                                        q += string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1028414572 >> 1 ^ -514748348), f.FieldID, f.Prefiks, f.Kolumna, string.Join(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-273518104 ^ -273525546), lPozycje.Select(p => p.Id)));
                                    }
                                }

                                if (!string.IsNullOrEmpty(q))
                                {
                                    // The concatenated fragments run as one statement after the
                                    // last six characters are cut off. It is skipped when no field
                                    // qualified.
                                    q = q.Substring(0, q.Length - 6);

                                    polaDodatkowe = db.Database.SqlQuery<AdditionalField>(q).ToList();
                                }

                                // The delivery-place lookup here uses only the large documents,
                                // unlike the program 1 branch, which uses all rows.
                                string queryMPS = string.Format(ConfigurationManager.GetWartosc(IdProgramu, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1144847149 + -198773978) ^ -1344156791)), string.Join(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2139043742 - 543309741) ^ 1595724495), lPozycje.Where(f => f.IdMagazynuMagTyp == 570 && f.IdMagazynuMagNumer == 1).GroupBy(f => f.MagNumer).Select(f => f.Key)));

                                lMiejsceDostawy = db.Database.SqlQuery<MiejsceDostawy>(queryMPS).ToList();
                            }
                            catch(Exception ex) {
                                if (evLog != null)
                                {
                                    evLog.WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(2033471087 ^ 2033978671) + ex.Message, EventLogEntryType.Error);
                                }
                            }
                        }

                        // Large documents and requested orders are forced to export, matched on
                        // dok_OrderID or Numer as above.
                        foreach (Documents d in lDocs.Where(f => (f.Pozycje > iPozycje || OneOrderIDs.Contains(f.dok_OrderID ?? 0) || OneOrderIDs.Contains(f.Numer))).ToList())
                        {
                            d.Eksport = true;
                        }
                    }

                    // Include-filter settings restrict the export to documents carrying a matching
                    // flag; MarketPlace skips this step.
                    List<documents_export> lDocTylkoRegex = lDocExport.Where(f => f.doce_IncludeFilter).ToList();

                    if (lDocTylkoRegex.Count > 0 && !MarketPlace) //eksport dokumentów wykincznie wg flag/regexa
                    {                        
                        List<Flag> lFlags = db.Database.SqlQuery<Flag>(FlagQuery, 1).ToList();

                        foreach (documents_export filtr in lDocTylkoRegex)
                        {
                            List<int> idFlaga = new List<int>();

                            // doce_Flag holds prefixes separated by ';'; each prefix resolves to
                            // the first flag whose name starts with it. Example: "A;B" with flags
                            // named "Alpha" and "Beta" gives both ids.
                            string[] lReg = filtr.doce_Flag.Split(';');

                            if (lReg.Length > 0)
                            {
                                foreach (string s in lReg)
                                {
                                    string c = s;

                                    Flag f = lFlags.Where(ff => ff.Name.StartsWith(c)).FirstOrDefault();

                                    if (f != null && f.Id > 0)
                                    {
                                        idFlaga.Add(f.Id);
                                    }
                                }
                            }

                            if (idFlaga.Count > 0)
                            {
                                // Rows whose dok_Uwagi is 0 or not among the resolved ids are
                                // removed; a null dok_Uwagi passes both tests and stays. Filters
                                // apply one after another, so a row must pass each filter that
                                // resolved at least one id.
                                List<Documents> lDocToRemove = lDocs.Where(doc => doc.dok_Uwagi == 0 || (doc.dok_Uwagi > 0 && !idFlaga.Contains(doc.dok_Uwagi ?? 0))).ToList();

                                if (lDocToRemove.Count > 0)
                                {
                                    foreach (Documents d in lDocToRemove)
                                    {
                                        lDocs.Remove(d);
                                    }
                                }
                            }
                        }
                    }

                    if (NotSent)
                    {
                        // With NotSent, rows already marked as sent, Wyslane equal to 1, are
                        // discarded.
                        lDocs.RemoveAll(f => f.Wyslane == 1);
                    }

                    // A locked document is removed and logged only when an export setting names it
                    // as parent; other locked rows stay here. Every row with Blokada set is
                    // dropped at the very end.
                    List<Documents> lLocked = lDocs.Where(f=> f.EksportBlokada).ToList();

                    if (lLocked.Count > 0 && !MarketPlace)
                    {
                        foreach(Documents d in lLocked)
                        {
                            if(lDocExport.Where(f => f.doce_ParentDokNrPelny == d.dok_NrPelny).Count() > 0)
                            {
                                if(evLog != null)
                                {
                                    evLog.WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1080738299 ^ 1080197681), d.dok_NrPelny, d.dok_Id), EventLogEntryType.Error);
                                }

                                lDocs.Remove(d);
                            }
                        }
                    }

                    if (lDocExport.Count > 0)
                    {
                        // When any export settings exist, only documents whose ShopOrderId joins a
                        // non-filter setting are kept. A document matching two settings appears
                        // twice, since Join yields one row per match. The send-only flags are then
                        // cleared.
                        lDocuments = lDocs.Join(lDocExport.Where(f => !f.doce_IncludeFilter), d => d.ShopOrderId, docExp => docExp.doce_ShopOrderID, (d, docExp) => d).ToList();

                        SendOnlyInvoice = false;
                        SendOnlyEmail = false;
                        SendOnlyReceipt = false;
                        SendOnlyReceiptEmail = false;

                        if (lastMultipleEmail)
                        {
                            string query2 = string.Empty;
                            
                            // Programs 2 and 7 skip the multiple-email lookup; others query it
                            // with the distinct non-null order ids.
                            if (IdProgramu == 2 || IdProgramu == 7)
                            {
                                query2 = string.Empty;
                            }
                            else
                            {
                                query2 = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1614874753 ^ -161470050 ^ -1775671967), string.Join(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-995487063 ^ -995477609), lDocs.Where(f => f.dok_OrderID != null).GroupBy(f => f.dok_OrderID).Select(f => f.Key)));
                            }
                        
                            if (query2 != string.Empty)
                            {
                                multipleEmails = db.Database.SqlQuery<MultipleEmail>(query2).ToList();
                            }
                        }
                    }
                    else if (SendOnlyInvoice || SendOnlyEmail)
                    {
                        // Send-only options select by the prefix of the full number, checked in
                        // this order: SendOnlyEmail, then the receipt flags, then invoice-only.
                        if (SendOnlyEmail)
                        {
                            if (SendOnlyReceiptEmail)
                                lDocuments = lDocs.Where(d => !d.dok_NrPelny.StartsWith(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-78321071 ^ -77797191))).ToList();
                            else
                                lDocuments = lDocs.Where(d => !d.dok_NrPelny.StartsWith(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(175294176 >> 4 ^ 11183579))).ToList();
                        }
                        else if (SendOnlyReceipt || SendOnlyReceiptEmail)
                        {
                            lDocuments = lDocs.Where(d => d.dok_NrPelny.StartsWith(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1082178892 ^ 1082688922))).ToList();
                        }
                        else
                        {
                            lDocuments = lDocs.Where(d => !d.dok_NrPelny.StartsWith(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1890722693 ^ 1891242541))).ToList();
                        }                        
                    }
                    else if (SendOnlyReceipt || SendOnlyReceiptEmail)
                    {
                        if (SendOnlyReceiptEmail)
                        {
                            lDocuments = lDocs.Where(d => d.dok_NrPelny.StartsWith(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(175609456 << 1 ^ 351214223))).ToList();
                        }
                        else
                        {
                            lDocuments = lDocs.Where(d => d.dok_NrPelny.StartsWith(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1888152873 ^ -1889181386))).ToList();
                        }
                    }
                    else
                    {
                        // With no export settings and no send-only option, every remaining row is
                        // kept.
                        lDocuments = lDocs;
                    }

                    query = ConfigurationManager.GetWartosc(IdProgramu, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1150225528 ^ -1149716778));

                    // Sellers come from another configured query, run with 1 as its positional
                    // parameter.
                    lSellers = db.Database.SqlQuery<Seller>(query, 1).ToList();                
                }

                using (subiekt2sklep.model.ralrotro dbemo = new ralrotro(ConnStrEmo))
                {
                    // The second database supplies shop orders, invoice records, removal entries,
                    // templates, delivery costs and warehouses for this setting.
                    dbemo.Database.CommandTimeout = 0;

                    FlagQuery = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-409491343 >> 4 ^ -26132503), IdUstawienia);
                    // The result goes into the lRemove form field, not the local list used above.
                    lRemove = dbemo.Database.SqlQuery<RemoveDoc>(FlagQuery, 1).ToList();

                    // lDocuments is an in-memory list, so these joins run in memory. Each table is
                    // read from the database filtered only by this setting, then matched by shop
                    // order id and by document id.
                    List<zamowienia> orders = lDocuments.Join(dbemo.zamowienia.Where(z => z.lz_Sklep == this.IdUstawienia), d => d.dok_ShopOrderID, z => z.lz_IdSklepu, (d, z) => z).ToList();
                    List<model.Document> doc = lDocuments.Join(dbemo.Documents.Where(z => z.doc_SklepId == this.IdUstawienia), d => d.Id, z => z.dok_SubiektId, (d, z) => z).ToList();

                    foreach (Documents d in lDocuments)
                    {
                        // A missing ShopState is filled from an export setting whose parent number
                        // equals this document's full number, only if that value is positive.
                        if (d.ShopState == null)
                        {
                            documents_export stan = lDocExport.Where(f => f.doce_ParentDokNrPelny == d.dok_NrPelny).FirstOrDefault();

                            if (stan != null)
                            {
                                if (stan.doce_ChangeShopState != null && stan.doce_ChangeShopState > 0)
                                {
                                    d.ShopState = stan.doce_ChangeShopState;
                                }
                            }
                        }

                        // Order data is copied from the matching shop order; ShopOrderId is filled
                        // from it only when empty.
                        zamowienia zam = orders.Where(z => z.lz_IdSklepu == d.dok_ShopOrderID).FirstOrDefault();

                        if (zam != null)
                        {
                            d.ErpOrderId = zam.lz_Zamowienie;
                            d.ShopOrderNumber = zam.lz_NumerSklepu;
                            d.ShopOrderGUID = zam.lz_GUID;

                            if (d.ShopOrderId == null)
                            {
                                d.ShopOrderId = zam.lz_IdSklepu;
                            }
                        }

                        // A matching invoice record always overwrites ShopOrderId, even if it was
                        // set from the order just above.
                        model.Document faktura = doc.Where(z => z.dok_SubiektId == d.Id).FirstOrDefault();

                        if(faktura != null)
                        {
                            d.ShopOrderId = faktura.dok_ShopOrderID;
                            d.InvoiceId = faktura.dok_NumberId;
                        }
                    }

                    FlagQuery = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(479273570)) ^ -479815570), IdUstawienia);
                    lWzorce = dbemo.Database.SqlQuery<lormeVan.Set.Faktury.WzorzecWydruku>(FlagQuery, 1).ToList();

                    FlagQuery = string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-126236073 ^ 126775844), IdUstawienia);
                    lKosztyDostawy = dbemo.Database.SqlQuery<KosztyDostawy>(FlagQuery, 1).ToList();
                    
                    lormeVan.Magazyny.WarehouseRepository warehouseRepo = new lormeVan.Magazyny.WarehouseRepository(ConnStrEmo);
                    // Warehouse ids come from the repository when its source columns exist;
                    // otherwise a direct query for this setting is used.
                    if (warehouseRepo.SourceColumnsExist())
                    {
                        lWarehouses = warehouseRepo
                            .ReadOrderedForCatalog(IdUstawienia)
                            .Select(w => w.WarehouseId)
                            .ToList();
                    }
                    else
                    {
                        lWarehouses = dbemo.Database.SqlQuery<int>(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-3362705 ^ -3868445), IdUstawienia).ToList();
                    }
                }

                if (uProdukty.SendDocOnlyRelatedToOrders)
                {
                    // Rows with a null or non-positive ShopOrderId fail this comparison and are
                    // dropped.
                    lDocuments = lDocuments.Where(f => f.ShopOrderId > 0).ToList();
                }

                if (uProdukty.SendDocOnlyCurrentWarehouse)
                {
                    // The current submagazine is added so its own documents always pass the
                    // warehouse filter.
                    if (!lWarehouses.Contains(uProdukty.SubMagazyn))
                    {
                        lWarehouses.Add(uProdukty.SubMagazyn);
                    }

                    lDocuments = lDocuments.Where(f => lWarehouses.Contains(f.IdMagazynu)).ToList();
                }

                // The print-type filter applies only with the invoice module enabled and a
                // non-empty type list; otherwise all types pass.
                if (EnableModuleInvoice && uProdukty.InvoicePrintTypes != null && uProdukty.InvoicePrintTypes.Count > 0)
                {
                    lDocuments = lDocuments.Where(f => uProdukty.InvoicePrintTypes.Contains(f.lz_ParagonTyp)).ToList();
                }
                
                lDocuments = lDocuments.Where(f => !f.Blokada).ToList();
            }
            catch (Exception ex)
            {
                // Any earlier failure is only logged; nothing is rethrown to the caller.
                if (evLog != null) { evLog.WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -244129031), ex.Message), EventType.Exception); }
            }
        }
    }
}
