/*
 * Builds export-ready Invoice objects from two sources: an ERP database reached through raw SQL,
 * and import files read with JSON templates from a per-setting folder. GetERPInvoices runs three
 * queries in a fixed order. The first gets document headers. The second and third use the header
 * IDs to fetch line items and delivery addresses. It then joins them in memory by document ID.
 * GetStates reads the status rows for one setting from the same kind of database context. FromFile
 * does not touch the database; it fills each Invoice's properties by reflection from file records.
 * All three methods catch their exceptions and return whatever list they have built so far.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using bralaVik.Helpers;
using bralaVik.web;
using emoToolKit.Eksport.Interface.Documents;
using emoToolKit.objekty.Excel;
using emoToolKit.objekty.Import.File;
using subiekt2sklep.model;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_invoice : RadForm
    {
        /// <summary>
        /// Returns invoices from roughly the last `days` days, optionally narrowed by status codes
        /// and order IDs. ProgramId 2 or 7 switches every query to the
        /// vwDokumentyVat/knt_kontrahenci schema; any other value uses g2sDokumenty/Klienci. If
        /// anything throws, the exception is swallowed, so callers get an empty or partly filled
        /// list and never an error.
        /// </summary>
        internal static List<Invoice> GetERPInvoices(int days, List<string> InvoiceErpStatus, List<int> OrdersID, int ProgramId, bool witoutDiffrent, bool sendDocOnlyRelatedToOrders, int idUstawienia, string ConnStr)
        {
            // Created before the try so the return below always has a list, even when the
            // connection or a query fails.
            List<Invoice> InvoicesList = new List<Invoice>();
            try
            {
                using (ralrotro db = new ralrotro(ConnStr))
                {
                    // These three fragments are spliced into the header query's WHERE clause by
                    // position ({1} and {3}); an empty string simply drops that filter.
                    string strInvoices = string.Empty, InvoicesQuery = string.Empty, strOrders = string.Empty;
                    List<string> erpStateCodes = InvoiceErpStatus;
                    // Each status code is wrapped as an N'…' literal, and embedded quotes are
                    // doubled. For example, codes A and B'C become N'A',N'B''C', and the trailing
                    // comma is cut off by the Substring below. With no codes at all, no status
                    // filter is added.
                    if (erpStateCodes.Count > 0)
                    {
                        string strState = string.Empty;
                        foreach (string erpStateCode in erpStateCodes)
                            strState += string.Format("N'{0}',", (erpStateCode ?? string.Empty).Replace("'", "''"));

                        // The status column differs by schema: Status in the view used for
                        // programs 2 and 7, KodStanuDokumentu in g2sDokumenty.
                        if (ProgramId == 2 || ProgramId == 7)
                            strInvoices = string.Format(" AND f1.Status IN({0})", strState.Substring(0, strState.Length - 1));
                        else
                            strInvoices = string.Format(" AND f1.KodStanuDokumentu IN({0})", strState.Substring(0, strState.Length - 1));
                    }

                    // Asking for specific orders widens the date window to 100 days, whatever
                    // `days` was passed in. This lets older documents tied to those orders still
                    // match the DATEDIFF filter.
                    if (OrdersID.Count > 0)
                    {
                        days = 100;
                        string strIdZam = string.Empty;
                        foreach (int orderId in OrdersID)
                            strIdZam += string.Format("N'{0}',", orderId);
                        // Order IDs are matched against f1.Powiazanie in the view schema and
                        // against st.Identyfikator otherwise. Each integer is written as an N'…'
                        // literal, so SQL Server compares it after an implicit conversion.
                        if (ProgramId == 2 || ProgramId == 7)
                            strOrders = string.Format(" AND f1.Powiazanie IN({0})", strIdZam.Substring(0, strIdZam.Length - 1));
                        else
                            strOrders = string.Format(" AND st.Identyfikator IN({0})", strIdZam.Substring(0, strIdZam.Length - 1));
                    }

                    // Placeholders: {0} is the day window measured from g2sActuality, {1} is the
                    // status filter, {2} is the optional exclusion, and {3} is the order filter.
                    // When witoutDiffrent is true, view rows whose dok_RodzajDokumentu is 31 are
                    // dropped, and in the other schema identifiers containing /RW/ are dropped.
                    if (ProgramId == 2 || ProgramId == 7)
                        InvoicesQuery = string.Format(@"SELECT f1.*,
                                                       g2sAssignObjectId AS IdFAZal,
                                                       CAST(0 AS bit) AS IsFAZal,
                                                       NULL AS Przelicznik,
                                                       k.adr_NIP as NIP,
													   k.knt_NazwaSecured as ShopOrderId
                                                       FROM vwDokumentyVat f1
													   LEFT JOIN
                                                          knt_kontrahenci k WITH (NOLOCK) ON k.knt_GIDNumer = f1.khlacz
														  
                                                WHERE (DATEDIFF(DAY, g2sActuality, GETDATE()) <= {0} ) {1} {2} {3}", days, strInvoices, witoutDiffrent ? "AND (cast(f1.dok_RodzajDokumentu as int) <> 31)" : string.Empty, strOrders);
                    else
                        InvoicesQuery = string.Format(@"SELECT f1.ID,
                                                       f1.IdFAZal,
                                                       f1.IsFAZal,
                                                       f1.FlagID,
                                                       f1.Tryb,
                                                       f1.Identyfikator,
                                                       CAST(0 AS bit) AS IsRoutine,
                                                       f1.IdKlienta,
                                                       f1.WalutaId,
                                                       f1.DataWystawienia AS DATA,
                                                       DataWystawienia,
                                                       f1.Zaplacono,
                                                       f1.PodsumowanieEKW,
                                                       f1.Podsumowanie,
                                                       f1.Rabat,
                                                       f1.RazemDoZaplaty,
                                                       f1.VAT,
                                                       f1.RabatPLN,
                                                       f1.Pobrano,
                                                       f1.TerminPlatnosci,
                                                       f1.SposobDostawyID,
                                                       f1.FormaPlatnosci,
                                                       TerminZaplaty,
                                                       f1.Zaliczka ,
                                                       f1.Kaucja ,
                                                       f1.Bank ,
                                                       f1.TrybWystawienia ,
                                                       f1.MiejscePrzeznaczenia ,
                                                       f1.DodatkowaDostawa ,
                                                       f1.SymbolZlecenia ,
                                                       f1.PowodKorekty ,
                                                       f1.IloscTransport ,
                                                       f1.NazwaZlecenia ,
                                                       f1.ZamowienieOdbiorcy ,
                                                       f1.DataZamowieniaOdbiorcy ,
                                                       f1.ZaliczkaNaPoczetStatus ,
                                                       f1.NumerPoprzedniejFaktury ,
                                                       f1.Ileko ,
                                                       f1.Ilewo ,
                                                       f1.Kaucjario ,
                                                       f1.DataObowiazkuPodatkowego ,
                                                       f1.UwagiDlaRabatu ,              
                                                       f1.g2stermPlat,
                                                       f1.g2sinvPayDeadline,
                                                       NULL AS DeliveryPoint ,              
                                                       NULL AS DeliveryPayType ,            
                                                       NULL AS OrderLocale ,                
                                                       NULL AS OrderJS ,                    
                                                       NULL AS DocumentPageNumber ,         
                                                       NULL AS OverPayment ,                
                                                       NULL AS MarginPrMethod ,             
                                                       NULL AS ShippingDocumentNumber ,     
                                                       NULL AS NumberPrepaymentSettlement ,       
                                                       NULL AS MarginProcedureItem ,        
                                                       NULL AS SaleDate ,
													   k.Nip,				                         
													   g2sAssignObjectId as Associated,
													   k.NazwaSecured as ShopOrderId
                                                       FROM g2sDokumenty f1 WITH(NOLOCK)
													       LEFT JOIN
                                                          Klienci k WITH (NOLOCK) ON k.ID = f1.IdKlienta
                                                WHERE (DATEDIFF(DAY, g2sActuality, GETDATE()) <= {0}) {1} {2} {3}", days, strInvoices, witoutDiffrent ? "AND (f1.Identyfikator NOT LIKE '%/RW/%')" : string.Empty, strOrders);

                    // idUstawienia is passed as the positional parameter @p0. The header query
                    // text above contains no @p0 reference, so the value does not change which
                    // rows come back.
                    List<ErpOrder> erpOrders = db.Database.SqlQuery<ErpOrder>(InvoicesQuery, idUstawienia).ToList();
                    // With no headers, the method skips the item and delivery queries entirely and
                    // returns an empty list.
                    if (erpOrders != null && erpOrders.Count > 0)
                    {
                        // This filter runs before the ID lists for the next two queries are built,
                        // so dropped documents get no item or delivery rows fetched.
                        if (sendDocOnlyRelatedToOrders) erpOrders = erpOrders.Where(x => x.IsFAZal == false).ToList();
                        // The header IDs are inlined as a comma-separated IN list, and items link
                        // back to their header through IdPowiazane. In the view branch, @p0 only
                        // fills the IsMagazyn column; in the other branch, @p0 = 1 is a filter
                        // that always holds, because 1 is passed below.
                        if (ProgramId == 2 || ProgramId == 7)
                            InvoicesQuery = string.Format(@"SELECT ID, Netto, Brutto, RabatPrc, st.Identyfikator AS Powiazanie, Numer, Flaga, @p0 AS [IsMagazyn] , IdPowiazane AS zamowienieId
                                                        FROM vwPozycjeDokumentowVat, g2sStatusy AS st
                                                        WHERE IdPowiazane IN ({0}) AND StatusId = st.ID", string.Join(",", erpOrders.Select(x => x.ID)));
                        else
                            InvoicesQuery = string.Format(@"SELECT ID, Netto, Brutto, DocPozID AS RabatPrc, st.Identyfikator AS Powiazanie, '0' AS Flaga,IdPowiazane   AS zamowienieId
                                                        FROM g2sDokumentyPozycje, g2sStatusy AS st
                                                        WHERE g2sDokumentyPozycje.IdPowiazane IN ({0}) AND StatusId = st.ID AND @p0 = 1", string.Join(",", erpOrders.Select(x => x.ID)));

                        // The single argument 1 binds @p0 for whichever item query was built
                        // above.
                        List<Item> erpOrderItems = db.Database.SqlQuery<Item>(InvoicesQuery, 1).ToList();
                        // Delivery data comes from a different place in each schema. The view
                        // branch joins an external delivery-list table, plus Adresy and Kraje, to
                        // build street, city, postcode, country and phone. The other branch takes
                        // those fields straight from g2sDokumenty and groups by them to collapse
                        // duplicate item rows.
                        if (ProgramId == 2 || ProgramId == 7)
                            InvoicesQuery = string.Format(@"SELECT p.IdPowiazane as IdPowiazane, XL_ADR_Adres_ExId ,ISNULL(ADR_Ulica, '') + '' + ISNULL(ADR_NrLokalu, '') AS [ULICA_LOKAL],
                                                        ADR_Miejscowosc AS [MIEJSCOWOSC], ADR_Kod AS [KOD_POCZTOWY], ISNULL(adr_Pozycja, '') as [SYM_KRAJU],
                                                        CASE WHEN de.Telefon != NULL OR de.Telefon <> '' THEN  ISNULL(de.Telefon, '') ELSE  ISNULL(k.TELEFON_1, '') END AS [TEL], ISNULL(ODBIORCA,'') AS ODBIORCA, KOD_PUNKTU AS KOD_PUNKTU
                                                        FROM vwPozycjeDokumentowVat p
                                                        LEFT JOIN (SELECT [Uzytkownik],[WartoscDokument],''AS Adres,'' as ADR_Wojewodztwo,''AS ADR_Ulica,''AS ADR_Miejscowosc,* FROM _esklep10.dbo.[xs_eSklep10_Listy_Dostaw]) de on de.WartoscDokument = p.IdPowiazane
                                                        LEFT JOIN Adresy a WITH (NOLOCK) ON convert(int,p.XL_ADR_Adres_ExId) = a.ADR_Id
                                                        LEFT JOIN Kraje WITH (NOLOCK) ON adr_Kraj = kra_GIDNumer
                                                        WHERE IdPowiazane IN ({0})",
                                                        string.Join(",", erpOrders.Select(x => x.ID)));
                        else
                            InvoicesQuery = string.Format(@"SELECT g2sDokumentyPozycje.IdPowiazane AS IdPowiazane, NULL AS XL_ADR_Adres_ExId
                                                            , g2sDokumenty.MIEJSCOWOSC AS [MIEJSCOWOSC]
                                                            , g2sDokumenty.KOD_POCZTOWY AS [KOD_POCZTOWY]
                                                            , g2sDokumenty.SYM_KRAJU AS [SYM_KRAJU]
                                                            , g2sDokumenty.ULICA_LOKAL AS [ULICA_LOKAL]
                                                            , g2sDokumenty.TEL AS TEL
                                                            , g2sDokumenty.OdbiorcaNazwa AS ODBIORCA
                                                            , '' AS KOD_PUNKTU
                                                            FROM g2sDokumentyPozycje WITH (NOLOCK)
                                                            JOIN g2sDokumenty ON g2sDokumenty.Id = g2sDokumentyPozycje.IdNaglowka
                                                            WHERE g2sDokumenty.IdPowiazane IN ({0})
                                                            GROUP BY g2sDokumentyPozycje.IdPowiazane
                                                            , g2sDokumentyPozycje.Netto
                                                            , g2sDokumentyPozycje.Brutto
                                                            , g2sDokumentyPozycje.VAT
                                                            , g2sDokumentyPozycje.RabatPrc
                                                            , g2sDokumenty.MIEJSCOWOSC
                                                            , g2sDokumenty.KOD_POCZTOWY
                                                            , g2sDokumenty.SYM_KRAJU
                                                            , g2sDokumenty.ULICA_LOKAL
                                                            , g2sDokumenty.TEL
                                                            , g2sDokumenty.OdbiorcaNazwa",
                                                            string.Join(",", erpOrders.Select(x => x.ID)));
                        // This query is run with no parameters, since neither delivery query text
                        // uses @p0.
                        List<Dostawa> erpDeliverysOrders = db.Database.SqlQuery<Dostawa>(InvoicesQuery).ToList();

                        // One Invoice is produced per remaining header, in the order the header
                        // query returned them.
                        foreach (ErpOrder xDoc in erpOrders)
                        {
                            // Most header fields are copied as they are. date_add is the issue
                            // date turned into a Unix timestamp and cast to int, FlagID falls back
                            // to 0 when null, exchange_currency is fixed to PLN, and
                            // invoice_company is filled only when the NIP is non-empty. Items are
                            // the item rows whose zamowienieId equals this header's ID. Each gets
                            // quantity 1, and the tax rate is derived from its prices: Brutto 123
                            // with Netto 100 gives (1.23 − 1) × 100 = 23, and Netto 0 gives 0 to
                            // avoid dividing by zero.
                            var invoice = new Invoice
                            {
                                IdFAZal = xDoc.IdFAZal,
                                IsFAZal = xDoc.IsFAZal,
                                ErpId = xDoc.ID,
                                invoice_nip = xDoc.NIP,
                                FlagID = xDoc.FlagID ?? 0,
                                order_id = xDoc.ID,
                                date_add = (int)DateTimeHelper.DateTimeToUnixTimestamp(xDoc.DATA),
                                correcting_data = false,
                                correcting_items = false,
                                correcting_reason = string.Empty,
                                correcting_to_invoice_id = 0,
                                currency = xDoc.WALUTA,
                                date_pay_to = 0,
                                date_sell = 0,
                                exchange_currency = "PLN",
                                exchange_date = string.Empty,
                                exchange_rate = xDoc.Przelicznik,
                                external_id = null,
                                exchange_info = string.Empty,
                                external_invoice_number = string.Empty,
                                invoice_city = xDoc.MIEJSCOWOSC,
                                invoice_address = xDoc.ULICA,
                                invoice_company = string.IsNullOrEmpty(xDoc.NIP) ? string.Empty : xDoc.Kontrahent,
                                invoice_country = xDoc.KRAJ,
                                invoice_country_code = xDoc.KRAJ,
                                invoice_fullname = xDoc.Kontrahent,
                                invoice_id = xDoc.ID,
                                invoice_postcode = xDoc.KOD,
                                month = 0,
                                number = xDoc.NUMER,
                                OrderEmo = new dok
                                {
                                    KluczObcy = xDoc.ShopOrderId.ToString(),
                                    Id = xDoc.ID,
                                    Dok_DostawaTekst = string.Empty,
                                    F_Mail = xDoc.EMAIL,
                                    F_Telefon = xDoc.TELEFON_FIRMOWY,
                                    Uzytkownik = new usr { Id = 0, Imie = string.Empty, Nazwisko = string.Empty },
                                    Dok_NIPUE = "PL",
                                    F_NIP = xDoc.NIP,
                                },
                                items = erpOrderItems.Where(x => x.zamowienieId == xDoc.ID).Select(x => new emoToolKit.Eksport.Interface.Documents.Item
                                {
                                    quantity = 1,
                                    summary_header = string.Empty,
                                    price_brutto = x.Brutto,
                                    price_netto = x.Netto,
                                    tax_rate = x.Netto != 0 ? Math.Round((x.Brutto / x.Netto - 1) * 100) : 0,
                                    product_index = x.Powiazanie,
                                    discount_pr = x.RabatPrc,
                                }).ToArray(),
                                payment = xDoc.FORMA_PLATNOSCI,
                                postfix = string.Empty,
                                seller = string.Empty,
                                sub_id = 0,
                                total_price_brutto = xDoc.Brutto,
                                total_price_netto = xDoc.Netto,
                                type = string.Empty,
                                year = 0
                            };

                            // The A and K addresses are both built from the same header fields.
                            // Company is true when the NIP holds any non-whitespace text.
                            invoice.OrderEmo.Adresy.Add(new adres { Typ = "A", Id = xDoc.ID, Dokument = xDoc.ID.ToString(), Nazwa = xDoc.Kontrahent, Company = !string.IsNullOrWhiteSpace(xDoc.NIP), Kraj = xDoc.KRAJ, Ulica = xDoc.ULICA, Kod = xDoc.KOD, Miasto = xDoc.MIEJSCOWOSC, NIP = xDoc.NIP, Numer = string.Empty, Lokal = string.Empty, Imie = string.Empty, Nazwisko = string.Empty });
                            invoice.OrderEmo.Adresy.Add(new adres { Typ = "K", Id = xDoc.ID, Dokument = xDoc.ID.ToString(), Nazwa = xDoc.Kontrahent, Company = !string.IsNullOrWhiteSpace(xDoc.NIP), Kraj = xDoc.KRAJ, Ulica = xDoc.ULICA, Kod = xDoc.KOD, Miasto = xDoc.MIEJSCOWOSC, NIP = xDoc.NIP, Numer = string.Empty, Lokal = string.Empty, Imie = string.Empty, Nazwisko = string.Empty });
                            // Only the first delivery row with a matching IdPowiazane is used. The
                            // GROUP BY in the non-view query can return several rows per document,
                            // and any extra rows are ignored.
                            var erpDeliveryOrder = erpDeliverysOrders.Where(d => d.IdPowiazane == xDoc.ID).FirstOrDefault();
                            // A D address, which carries the delivery point code and phone, is
                            // added only when a delivery row exists. Invoices without one carry
                            // just the A and K addresses.
                            if (erpDeliveryOrder != null)
                            {
                                invoice.OrderEmo.Adresy.Add(new adres { Typ = "D", Id = xDoc.ID, Dokument = xDoc.ID.ToString(), Nazwa = erpDeliveryOrder.ODBIORCA, Company = !string.IsNullOrWhiteSpace(xDoc.NIP), Kraj = erpDeliveryOrder.SYM_KRAJU, Ulica = erpDeliveryOrder.ULICA_LOKAL, Kod = erpDeliveryOrder.KOD_POCZTOWY, Miasto = erpDeliveryOrder.MIEJSCOWOSC, NIP = xDoc.NIP, Numer = string.Empty, Lokal = string.Empty, Imie = string.Empty, Nazwisko = string.Empty, DeliveryPoint = erpDeliveryOrder.KOD_PUNKTU, Telefon = erpDeliveryOrder.TEL });
                            }
                            // Each invoice is added only after it is fully built. An exception
                            // while building one stops the loop and keeps the invoices added
                            // before it.
                            InvoicesList.Add(invoice);
                        }
                    }
                }
            }
            catch (Exception) { }

            // Also reached after a swallowed exception, so the result can be empty or partial.
            return InvoicesList;
        }

        /// <summary>
        /// Returns the statusy rows whose st_Sklep equals IdUstawienia. If the connection or query
        /// fails, the exception is swallowed and an empty list comes back.
        /// </summary>
        public static List<statusy> GetStates(int IdUstawienia, string ConnStrEmo)
        {
            List<statusy> Statusy = new List<statusy>();
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // The Where on the EF set is turned into SQL and runs in the database, and
                    // ToList finishes reading before the context is disposed.
                    Statusy = db.statusy.Where(x => x.st_Sklep == IdUstawienia).ToList();
                }
            }
            catch (Exception) { }
            return Statusy;
        }

        /// <summary>
        /// Builds invoices from import files, one invoice per record read. Which record field feeds
        /// which Invoice property is set by the setting's template.json. Errors stop the import,
        /// are written to evLog when it is not null, and leave the invoices already built in the
        /// returned list.
        /// </summary>
        public static List<Invoice> FromFile(EventLogHelper evLog, int idUstawienia)
        {
            List<Invoice> InvoicesList = new List<Invoice>();

            try
            {
                // Both paths are relative, so they resolve against the process's current working
                // directory.
                string pathDir = $@"import\{idUstawienia}\import";
                string templateConfig = $@"import\{idUstawienia}\config\template.json";

                // A missing import folder or a missing template gives an empty list, without any
                // log entry.
                if (!Directory.Exists(pathDir) || !File.Exists(templateConfig))
                    return InvoicesList;
                // Every template is applied in turn. A file whose name matches the filters of
                // several templates is imported once for each of them, which yields duplicate
                // invoices.
                List<Templates> readTemplate = ImportFile.ReadTemplates(File.ReadAllText(templateConfig));
                if (readTemplate != null && readTemplate.Count() > 0)
                {
                    foreach (Templates template in readTemplate)
                    {
                        // filter_dir is used as a Directory.GetFiles search pattern, such as a
                        // wildcard mask, inside the import folder.
                        foreach (string getfile in Directory.GetFiles(pathDir, template.filter_dir))
                        {
                            // ReportHelper.ImportData returns the file's records. Each record
                            // holds named values (RecordValue) that the template maps look up by
                            // name.
                            List<ReportHelper.Import> fileReadData = ReportHelper.ImportData(getfile);
                            if (fileReadData != null && fileReadData.Count > 0)
                            {
                                foreach (ReportHelper.Import _import in fileReadData)
                                {
                                    // The template defaults are set first. If a map also targets
                                    // payment, currency or UserTypeName, the mapped value
                                    // overwrites the default when that property is reached.
                                    Invoice _invoice = new Invoice();
                                    _invoice.WithOutOrderEmo = true;
                                    _invoice.payment = template.default_payment;
                                    _invoice.currency = template.default_currency;
                                    _invoice.UserTypeName = template.invoice_usertypename;
                                    // Every public property of Invoice is visited. A property is
                                    // set only when a map entry names it and the record has a
                                    // non-null value under that map's Mapping name.
                                    PropertyInfo[] InvoicePropertys = _invoice.GetType().GetProperties();
                                    for (int i = 0; i < InvoicePropertys.Length; i++)
                                    {
                                        var prop = InvoicePropertys[i];
                                        // The items property is filled specially: each record
                                        // yields exactly one Item, whose fields come from map
                                        // lines written as items(property name in lower case).
                                        if (prop.Name == "items")
                                        {
                                            List<emoToolKit.Eksport.Interface.Documents.Item> Items = new List<emoToolKit.Eksport.Interface.Documents.Item>();
                                            emoToolKit.Eksport.Interface.Documents.Item _item = new emoToolKit.Eksport.Interface.Documents.Item();
                                            // The Item's public properties are matched by
                                            // lower-cased name. For example, a map line
                                            // items(price_netto) fills price_netto.
                                            PropertyInfo[] ItemsPropertys = _item.GetType().GetProperties();
                                            foreach (PropertyInfo _Property in ItemsPropertys)
                                            {
                                                // Built in lower case because map lines for item
                                                // fields are compared in that form, unlike
                                                // invoice-level map lines, which must match the
                                                // property name exactly.
                                                string fieldLine = $"items({_Property.Name.ToLower()})";
                                                var fieldLineMap = template.maps.Where(m => m.line == fieldLine).FirstOrDefault();
                                                if (fieldLineMap != null)
                                                {
                                                    // The map's Mapping value is the record field name
                                                    // to read. A missing field, or a null value, leaves
                                                    // the Item property at its default.
                                                    var field = _import.RecordValue.Where(r => r.name == fieldLineMap.Mapping).FirstOrDefault();
                                                    if (field != null && field.Value != null)
                                                    {
                                                        // Nullable properties are unwrapped, so a decimal?
                                                        // is handled like a decimal. Types other than
                                                        // Decimal and String are never filled from the file.
                                                        string typeName = _Property.PropertyType.Name;
                                                        if (typeName.StartsWith("Nullable"))
                                                        {
                                                            typeName = _Property.PropertyType.GetGenericArguments()[0].Name;
                                                        }
                                                        switch (typeName)
                                                        {
                                                            case "Decimal":
                                                                decimal value = new decimal();
                                                                // decimal.TryParse uses the current culture, so
                                                                // whether "12,50" or "12.50" parses depends on the
                                                                // machine's settings. On failure, continue moves on
                                                                // to the next Item property and leaves this one
                                                                // unset.
                                                                if (!decimal.TryParse(field.Value, out value))
                                                                    continue;
                                                                _Property.SetValue(_item, value, null);
                                                                break;
                                                            case "String":
                                                                _Property.SetValue(_item, field.Value, null);
                                                                break;
                                                        }
                                                    }
                                                }
                                            }

                                            // Whichever price is missing is derived from the
                                            // other, with tax_rate treated as 0 when null, and
                                            // rounded to 2 places. Netto 100 with tax 23 gives
                                            // brutto 123.00, and brutto 123 with tax 23 gives
                                            // netto 100.00. If both prices are set, or both are 0,
                                            // nothing changes.
                                            if (_item.price_netto > 0 && _item.price_brutto == 0)
                                                _item.price_brutto = Math.Round(_item.price_netto * (1 + (_item.tax_rate ?? 0) / 100m), 2);
                                            else if (_item.price_netto == 0 && _item.price_brutto > 0)
                                                _item.price_netto = Math.Round(_item.price_brutto / (1 + (_item.tax_rate ?? 0) / 100m), 2);

                                            // The invoice totals are overwritten with this single
                                            // item's price times its quantity. If total_price
                                            // fields are also mapped, whether these values or the
                                            // mapped ones win depends on the order in which
                                            // reflection returns the properties.
                                            _invoice.total_price_brutto = _item.price_brutto * _item.quantity;
                                            _invoice.total_price_netto = _item.price_netto * _item.quantity;
                                            Items.Add(_item);
                                            prop.SetValue(_invoice, Items.ToArray(), null);
                                        }
                                        else
                                        {
                                            // Invoice-level map lines must equal the property name
                                            // exactly, case included.
                                            var fieldMap = template.maps.Where(m => m.line == prop.Name).FirstOrDefault();
                                            if (fieldMap != null)
                                            {
                                                var field = _import.RecordValue.Where(r => r.name == fieldMap.Mapping).FirstOrDefault();
                                                if (field != null && field.Value != null)
                                                {
                                                    // The switch uses the runtime type name. That name
                                                    // is "Nullable`1" for every nullable type, so any
                                                    // nullable property goes through the integer branch.
                                                    string typeName = prop.PropertyType.Name;
                                                    switch (typeName)
                                                    {

                                                        // A failed int.TryParse, or a failed date parse,
                                                        // uses continue to skip to the next invoice property
                                                        // and leaves this one at its current value.
                                                        case "Int32":
                                                        case "Nullable`1"://int?  
                                                            int value = 0;
                                                            // When convertTo is unixtimestamp, the text is
                                                            // parsed as a date with the map's format, or with
                                                            // yyyy-MM-dd HH:mm:ss when none is given, in the
                                                            // invariant culture. It is then stored as Unix
                                                            // seconds cast to int.
                                                            if (fieldMap.convertTo == "unixtimestamp")
                                                            {
                                                                try
                                                                {
                                                                    CultureInfo provider = CultureInfo.InvariantCulture;
                                                                    // ParseExact must match the whole string. For
                                                                    // example, a value with only a date part fails
                                                                    // against the default format, and the catch below
                                                                    // skips the property.
                                                                    string format = !string.IsNullOrEmpty(fieldMap.format) ? fieldMap.format : "yyyy-MM-dd HH:mm:ss";
                                                                    value = (int)DateTimeHelper.DateTimeToUnixTimestamp(DateTime.ParseExact(field.Value, format, provider));
                                                                    prop.SetValue(_invoice, value, null);
                                                                    continue;
                                                                }
                                                                catch (Exception)
                                                                {
                                                                    continue;
                                                                }
                                                            }
                                                            // This plain integer path is reached only when no
                                                            // timestamp conversion was requested.
                                                            if (!int.TryParse(field.Value, out value))
                                                                continue;
                                                            prop.SetValue(_invoice, value, null);
                                                            break;
                                                        case "Decimal":
                                                            decimal decimalvalue = new decimal();
                                                            // The same culture-dependent parsing applies as for
                                                            // item decimals. Text that does not parse is
                                                            // skipped, not turned into zero.
                                                            if (!decimal.TryParse(field.Value, out decimalvalue))
                                                                continue;
                                                            prop.SetValue(_invoice, decimalvalue, null);
                                                            break;
                                                        case "String":
                                                            prop.SetValue(_invoice, field.Value, null);
                                                            break;
                                                    }

                                                }
                                            }
                                        }
                                    }

                                    InvoicesList.Add(_invoice);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message goes to the event log. Records after the failing one,
                // and any remaining files and templates, are not processed.
                evLog?.WriteEntry($"Wystapil błąd. Ma on format { ex.Message}{Environment.NewLine}", bralaVik.Helpers.New.EventType.Error);
            }

            // Holds every invoice completed before an error, or all of them when the import
            // finished.
            return InvoicesList;
        }
    }
}
