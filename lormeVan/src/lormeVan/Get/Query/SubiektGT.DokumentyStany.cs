/*
 * Builds SQL Server query text for documents and their lines for export, the packing list of open
 * orders, finance documents, stock levels, List and Spedytor values taken from extra fields or
 * remarks, customers, and category mappings. Every method takes no arguments, keeps no state and
 * returns one string, so calls can come in any order. The queries read the accounting tables under
 * dbo and join tables of the ralrotro database that hold shop orders, export marks, sent logs,
 * product mapping and auction transactions. Most texts carry numbered placeholders such as {0}
 * that the caller must replace with values or whole SQL fragments before running. Pakowanie and
 * platnosci use @p parameters instead, and platnosci mixes both kinds.
 */
namespace lormeVan.Get.Query
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    partial class SubiektGT : IQuery
    {
        /// <summary>
        /// Returns documents whose source document (dok_DoDokId) is a program id in
        /// allegro_aukcje_trans and whose auction belongs to shop {0}, and skips those that already
        /// have an export row for that shop. {1} is the age limit in days, and {3} is a complete
        /// SQL condition placed first in the WHERE clause; {2} does not appear. Because "and"
        /// follows {3} directly, {3} cannot be left empty. Email uses the payer's address, else the
        /// address of the payer of the source document. A document yields one row for each matching
        /// transaction and flag row.
        /// </summary>
        public string documents_allegro()
        {
            // The export join must find nothing (eksz_Id is null), so returned rows always carry
            // Export '1' and ExportDate 1970-01-01. dok_TypEksport packs type and subtype: type 2
            // with subtype 1 gives 21, which stays unique per pair while Podtyp is 0 to 9.
            // PaymentId takes dok_PlatId when it is above 0, else -1 for a cash amount, else -2
            // for a transfer, else the card or credit form found by the join. PaymentName follows
            // the same branches, so no PlatId and 50 in cash gives -1 and 'Gotówka'. DATEDIFF
            // counts day boundaries: with {1} = 7, a document from seven calendar days back gives
            // 7 and is dropped.
            return
                "Select  " + Environment.NewLine +
                "ISNULL(eksz_Eksport, '1') as [Export], " + Environment.NewLine +
                "ISNULL(eksz_Data, '1970-01-01') as [ExportDate],  " + Environment.NewLine +
                "d.dok_Id as Id, " + Environment.NewLine +
                "d.dok_Typ as DocType, " + Environment.NewLine +
                "(d.dok_typ * 10) + d.dok_Podtyp as [dok_TypEksport], " + Environment.NewLine +
                "d.dok_NrPelny as [Number],  " + Environment.NewLine +
                "d.dok_WartBrutto as [Amount],  " + Environment.NewLine +
                "d.dok_DoDokId as [FromID],  " + Environment.NewLine +
                "d.dok_DataWyst as [Date], " + Environment.NewLine +
                "[aut_TransakcjaGuid] as [Auction], " + Environment.NewLine +
                "platnik.adrh_NazwaPelna as [Customer], " + Environment.NewLine +
                "platnik.adrh_NIP as [TaxNumber], " + Environment.NewLine +
                "case when kraj2.pa_KodPanstwaISO is not null then kraj2.pa_KodPanstwaISO " +
                "when kraj2.pa_KodPanstwaUE is not null then kraj2.pa_KodPanstwaUE    else 'PL' end [DeliveryCountry], " + Environment.NewLine +
                "case when kraj.pa_KodPanstwaISO is not null then kraj.pa_KodPanstwaISO " +
                "when kraj.pa_KodPanstwaUE is not null then kraj.pa_KodPanstwaUE    else 'PL' end [Country], " + Environment.NewLine +
                "case when ISNULL(d.dok_PlatId, 0) > 0 then d.dok_PlatId when d.dok_KwGotowka > 0 then - 1 when d.dok_KwPrzelew > 0 then - 2 else fp_Id end [PaymentId]," + Environment.NewLine +
                "case when ISNULL(d.dok_PlatId, 0) > 0 then fp_Nazwa when d.dok_KwGotowka > 0 then 'Gotówka' when d.dok_KwPrzelew > 0 then 'Przelew' else fp_Nazwa end [PaymentName], " + Environment.NewLine +
                "d.dok_Waluta as [Currency]," + Environment.NewLine +
                "case when d.dok_typ = 11 then 'WZ'" +
                "when d.dok_typ = 21 then 'Paragon imienny'" + Environment.NewLine +
                " when d.dok_typ = 2 and d.dok_Podtyp = 2 then 'Faktura zbiorcza' " + Environment.NewLine +
                "when d.dok_typ = 21 and d.dok_Podtyp = 2 then 'Paragon imienny' " + Environment.NewLine +
                "when d.dok_typ = 6 and d.dok_Podtyp = 0 then 'Korekta faktury VAT' " + Environment.NewLine +
                "when d.dok_typ = 2 and d.dok_Podtyp = 1 then 'Faktura detaliczna' " + Environment.NewLine +
                "when d.dok_typ = 2 and d.dok_Podtyp = 0 then 'Faktura' " + Environment.NewLine +
                "when d.dok_typ = 2 and d.dok_Podtyp = 3 then 'Faktura zaliczkowa' " + Environment.NewLine +
                "else 'Zamowienie' end as TypeName, " + Environment.NewLine +
                "d.dok_MagId as Warehouse, " +
                " ISNULL(flw_IdFlagi, 0) as FlagId, " + Environment.NewLine +
                "ISNULL(k.kh_EMail, kz.kh_EMail) as Email " + Environment.NewLine +
                "from dok__Dokument d " +
                " LEFT JOIN kh__Kontrahent k on(d.dok_PlatnikId= kh_Id) " + Environment.NewLine +
                "Left JOIN sl_FormaPlatnosci on(case when ISNULL(dok_PlatId, 0) > 0 then dok_PlatId " +
                " when dok_KwKarta > 0 then dok_KartaId when dok_kwkredyt > 0 then dok_KredytId else 0 end = fp_Id) " + Environment.NewLine +
                "Left JOIN dbo.adr_Historia platnik on(d.dok_PlatnikAdreshId = platnik.adrh_Id) " + Environment.NewLine +
                "Left JOIN dbo.sl_Panstwo kraj on(kraj.pa_Id = platnik.adrh_IdPanstwo) " + Environment.NewLine +
                "Left JOIN dbo.adr_Historia dostawa on(d.dok_AdresDostawyAdreshId = dostawa.adrh_Id) Left JOIN dbo.sl_Panstwo kraj2 " +
                "on(kraj2.pa_Id = dostawa.adrh_IdPanstwo) " + Environment.NewLine +
                "Left JOIN[dbo].[fl_Wartosc] on(flw_IdObiektu = d.dok_Id) LEFT JOIN dok__Dokument dd on(d.dok_DoDokId = dd.dok_Id) LEFT JOIN kh__Kontrahent kz " +
                "on(dd.dok_PlatnikId = kz.kh_Id) " + Environment.NewLine +
                "Inner JOIN ralrotro.[dbo].[allegro_aukcje_trans] on([aut_IdProgramu] = d.dok_DoDokId) " + Environment.NewLine +
                "INNER JOIN ralrotro.dbo.allegro_aukcje on (aut_Aukcja=[au_Id] and [au_Sklep] ={0}) " + Environment.NewLine +
                "Left JOIN ralrotro.dbo.eksport_faktur on(d.dok_Id= eksz_Id and eksz_Sklep = {0}) " + Environment.NewLine +
                "where {3} and DATEDIFF(day , d.dok_DataWyst, GETDATE()) < {1} and eksz_Id is null"

                ;
        }
        /// <summary>
        /// Invoices, receipts, corrections and orders of the last {1} days for shop {0}, with their
        /// export state; documents blocked for processing are left out.
        /// </summary>
        public string faktury_zamowienia()
        {
            // Subquery A keeps types 2, 6, 16 and 21 inside the {1}-day window. Type 16 falls
            // through to 'Zamowienie', and only type 16 with status 8 sets Zrealizowano. Exported
            // documents stay in the result; when no export row exists, Eksport is '1' and Data is
            // 1970-01-01. For type 16, ShopOrderId looks up the document's own id in zamowienia
            // for shop {0} and gives 0 when absent. Other types look up their source document and
            // yield NULL when absent. The blocking join compares NumerZewnetrzny, which is '' when
            // there is no external number, so a processing row with an empty number blocks all
            // such documents.
            return "Select ISNULL(eksz_Eksport, '1') as Eksport, " + Environment.NewLine +
                   "ISNULL(eksz_Data, '1970-01-01') as Data, " + Environment.NewLine +
                   "[dok_NumberId] as InvoiceId, " + Environment.NewLine +
                   "case when dok_Typ = 16 then IsNull((Select TOP 1 zam.lz_IdSklepu from ralrotro.dbo.[zamowienia] zam Where zam.lz_Zamowienie=A.dok_Id and zam.lz_Sklep={0}), 0) " + Environment.NewLine +
                   "else (Select TOP 1 zam2.lz_IdSklepu from ralrotro.dbo.[zamowienia] zam2 Where zam2.lz_Zamowienie=A.dok_DoDokId and zam2.lz_Sklep={0}) end as ShopOrderId, " + Environment.NewLine +
                   "ISNULL(eksz_SK, '') as SK, " + Environment.NewLine +
                   "* from ( " + Environment.NewLine +
                   "Select d.dok_Id, d.dok_Typ, (d.dok_Typ * 10) + d.dok_Podtyp as dok_TypEksport, d.dok_NrPelny, ISNULL(d.dok_DoDokId, 0) as dok_DoDokId, " + Environment.NewLine +
                   "d.dok_DataWyst, d.dok_PlatnikId, d.dok_PlatnikAdreshId, ISNULL(d.dok_OdbiorcaId, 0) as dok_OdbiorcaId, ISNULL(d.dok_OdbiorcaAdreshId, 0) as dok_OdbiorcaAdreshId, " + Environment.NewLine +
                   "d.dok_PlatTermin, d.dok_WartNetto, d.dok_WartVat, d.dok_WartBrutto, ISNULL(k.kh_Pole8, '') as kh_Pole8, d.dok_Uwagi as Uwagi, k.kh_Symbol, " + Environment.NewLine +
                   "platnik.adrh_NazwaPelna, platnik.adrh_Adres as adrh_Ulica, platnik.adrh_Kod, platnik.adrh_Miejscowosc, platnik.adrh_NIP, " + Environment.NewLine +
                   "case when ISNULL(d.dok_PlatId, 0) > 0 then d.dok_PlatId when d.dok_KwGotowka > 0 then -1 when d.dok_KwPrzelew > 0 then -2 else fp_Id end as PaymentId, " + Environment.NewLine +
                   "fp_Termin, fp_Nazwa, cast(NULL as datetime) as [LastUpdate], d.dok_Waluta, d.dok_CenyKurs, " + Environment.NewLine +
                   "case when d.dok_Typ = 21 then 'Paragon imienny' when d.dok_Typ = 2 and d.dok_Podtyp = 1 then 'Faktura detaliczna' when d.dok_Typ = 2 then 'Faktura' " + Environment.NewLine +
                   "when d.dok_Typ = 6 then 'Korekta faktury VAT' else 'Zamowienie' end as TypTekst, " + Environment.NewLine +
                   "d.dok_MagId, ISNULL(k.kh_EMail, '') as kh_EMail, ISNULL(dostawa.adrh_Telefon, ISNULL(platnik.adrh_Telefon, '')) as Telefon, " + Environment.NewLine +
                   "ISNULL(dostawa.adrh_NazwaPelna, '') as DostawaNazwa, ISNULL(flw_IdFlagi, 0) as FlagaId, ISNULL(d.dok_NrPelnyOryg, '') as NumerZewnetrzny, " + Environment.NewLine +
                   "cast(0 as int) as dok_FormaDokumentowania, '' as NumerKSeF, " + Environment.NewLine +
                   "cast(case when d.dok_Typ = 16 and d.dok_Status = 8 then 1 else 0 end as bit) as Zrealizowano " + Environment.NewLine +
                   "from dok__Dokument d " + Environment.NewLine +
                   "LEFT JOIN kh__Kontrahent k on (d.dok_PlatnikId = k.kh_Id) " + Environment.NewLine +
                   "Left JOIN sl_FormaPlatnosci on (case when ISNULL(d.dok_PlatId, 0) > 0 then d.dok_PlatId when d.dok_KwKarta > 0 then d.dok_KartaId when d.dok_KwKredyt > 0 then d.dok_KredytId else 0 end = fp_Id) " + Environment.NewLine +
                   "Left JOIN dbo.adr_Historia platnik on (d.dok_PlatnikAdreshId = platnik.adrh_Id) " + Environment.NewLine +
                   "Left JOIN dbo.adr_Historia dostawa on (d.dok_AdresDostawyAdreshId = dostawa.adrh_Id) " + Environment.NewLine +
                   "Left JOIN [dbo].[fl_Wartosc] on (flw_IdObiektu = d.dok_Id) " + Environment.NewLine +
                   "where d.dok_Typ in (2, 6, 16, 21) and DATEDIFF(day, d.dok_DataWyst, GETDATE()) < {1} ) A " + Environment.NewLine +
                   "Left JOIN ralrotro.dbo.eksport_faktur on (dok_Id = eksz_Id and eksz_Sklep = {0}) " + Environment.NewLine +
                   "Left JOIN ralrotro.dbo.[documents] doc on (dok_Id = doc.[dok_SubiektId] and doc.doc_SklepId = {0}) " + Environment.NewLine +
                   "Left JOIN ralrotro.dbo.documents_processing blk on (blk.proc_SklepId = {0} and A.NumerZewnetrzny = blk.proc_Number) " + Environment.NewLine +
                   "Where blk.proc_Id is null ";
        }

        /// <summary>
        /// Open orders not packed yet, issued fewer than @p2 days ago; @p0 leaves out orders with
        /// that flag (the packed flag), @p1 keeps only orders with that flag (0 = any).
        /// </summary>
        public string Pakowanie()
        {
            // Pack is always false, and Source is 1 only when a shop order row exists. Email
            // prefers the shop order, then the customer, else ''. Phone prefers the shop order,
            // then the delivery address, then the payer address, else ''. DeliveryMethod prefers
            // the shop order, then the auction transaction, else 'Brak', and Setting is the
            // order's shop or 0. Flags are compared as ISNULL(flw_IdFlagi, 0): with @p0 = 5 and
            // @p1 = 0, unflagged orders stay and flag 5 goes; with @p1 = 3, only flag 3 stays.
            // Status 8 is the state the other queries mark as Zrealizowano.
            return "Select d.dok_Id as Id, Cast(0 as bit) as Pack, d.dok_NrPelny as Number, d.dok_NrPelnyOryg as ExternalNumber, d.dok_DataWyst as [Date], " + Environment.NewLine +
                   "ISNULL(zam.lz_eMail, ISNULL(k.kh_EMail, '')) as [Email], " + Environment.NewLine +
                   "ISNULL(zam.lz_Telefon, ISNULL(dostawa.adrh_Telefon, ISNULL(platnik.adrh_Telefon, ''))) as [Phone], " + Environment.NewLine +
                   "ISNULL(zam.lz_Paczkomat, '') as [DeliveryPoint], " + Environment.NewLine +
                   "ISNULL(d.dok_AdresDostawyAdreshId, 0) as [DeliveryAddressId], " + Environment.NewLine +
                   "ISNULL(zam.lz_Dostawa, ISNULL(au.[aut_Delivery], 'Brak')) as [DeliveryMethod], " + Environment.NewLine +
                   "ISNULL(flw_IdFlagi, 0) as [Flag], " + Environment.NewLine +
                   "case when zam.lz_Zamowienie is not null then 1 else 0 end as [Source], " + Environment.NewLine +
                   "platnik.adrh_NIP as [TaxID], d.dok_WartBrutto as [Amount], d.dok_Waluta as [Currency], " + Environment.NewLine +
                   "case when ISNULL(d.dok_PlatId, 0) > 0 then fp_Nazwa when d.dok_KwGotowka > 0 then 'Gotówka' when d.dok_KwPrzelew > 0 then 'Przelew' else fp_Nazwa end [PaymentName], " + Environment.NewLine +
                   "IsNULL(zam.lz_Sklep, 0) as Setting, " + Environment.NewLine +
                   "platnik.adrh_Nazwa as Customer " + Environment.NewLine +
                   "from dbo.dok__Dokument d " + Environment.NewLine +
                   "LEFT JOIN dbo.kh__Kontrahent k on (d.dok_PlatnikId = k.kh_Id) " + Environment.NewLine +
                   "LEFT JOIN dbo.adr_Historia dostawa on (d.dok_AdresDostawyAdreshId = dostawa.adrh_Id) " + Environment.NewLine +
                   "LEFT JOIN dbo.adr_Historia platnik on (d.dok_PlatnikAdreshId = platnik.adrh_Id) " + Environment.NewLine +
                   "Left JOIN dbo.fl_Wartosc on (flw_IdObiektu = d.dok_Id) " + Environment.NewLine +
                   "Left JOIN dbo.sl_FormaPlatnosci on (case when ISNULL(d.dok_PlatId, 0) > 0 then d.dok_PlatId when d.dok_KwKarta > 0 then d.dok_KartaId when d.dok_KwKredyt > 0 then d.dok_KredytId else 0 end = fp_Id) " + Environment.NewLine +
                   "LEFT JOIN [ralrotro].dbo.[zamowienia] zam on (zam.lz_Zamowienie = d.dok_Id) " + Environment.NewLine +
                   "LEFT JOIN [ralrotro].[dbo].[allegro_aukcje_trans] au on (au.[aut_IdProgramu] = d.dok_Id) " + Environment.NewLine +
                   "Where d.dok_Typ = 16 and d.dok_Status <> 8 and ISNULL(zam.lz_Spakowano, 0) = 0 " + Environment.NewLine +
                   "and DATEDIFF(day, d.dok_DataWyst, GETDATE()) < @p2 " + Environment.NewLine +
                   "and (@p0 = 0 or ISNULL(flw_IdFlagi, 0) <> @p0) and (@p1 = 0 or ISNULL(flw_IdFlagi, 0) = @p1)";
        }

        /// <summary>
        /// Loads the single document {0} under the same column names as subquery A in
        /// faktury_zamowienia, but with fewer ISNULL guards, so dok_DoDokId, dok_OdbiorcaId,
        /// kh_Pole8 and kh_EMail can come back NULL.
        /// </summary>
        public string faktury_zamowieniaId()
        {
            // The payment form is joined on dok_PlatId alone, so a document paid by card or credit
            // without a PlatId gets NULL fp_Termin and fp_Nazwa. TypTekst only separates type 2
            // ('Faktura') from everything else, which is labelled 'Zamowienie', corrections and
            // receipts included. Zrealizowano is 1 only for type 16 with status 8.
            return "Select dok_Id, dok_Typ, dok_NrPelny, dok_DoDokId, dok_DataWyst, dok_PlatnikId, " + Environment.NewLine +
                   "dok_PlatnikAdreshId, dok_OdbiorcaId, dok_OdbiorcaAdreshId, dok_PlatTermin,  " + Environment.NewLine +
                   "dok_WartNetto, dok_WartVat, dok_WartBrutto, kh_Pole8, kh_Symbol,  " + Environment.NewLine +
                   "adrh_NazwaPelna, adrh_Adres as adrh_Ulica, adrh_Kod, adrh_Miejscowosc, adrh_NIP, " + Environment.NewLine +
                   "fp_Termin, fp_Nazwa, dok_Waluta, dok_CenyKurs, case when dok_typ = 2 then 'Faktura' else 'Zamowienie' end as TypTekst, dok_MagId, kh_EMail, " + Environment.NewLine +
                   "cast(case when dok_Typ=16 and dok_Status=8 then 1 else 0 end as bit) as Zrealizowano " + Environment.NewLine +
                   "from dok__Dokument  " + Environment.NewLine +
                   "LEFT JOIN kh__Kontrahent on (dok_PlatnikId=kh_Id) " + Environment.NewLine +
                   "Left JOIN sl_FormaPlatnosci on (dok_PlatId=fp_Id) " + Environment.NewLine +
                   "Left JOIN dbo.adr_Historia on (dok_PlatnikAdreshId=adrh_Id) " + Environment.NewLine +
                   "where dok_Id={0}";
        }

        /// <summary>
        /// Returns the lines of document {1}, joined to the export marks of shop {0}. Rows are
        /// ordered by document id and then by line position, because those are the first two
        /// columns that * expands from A. {2} is a column expression for Lokalizacja and can read
        /// the pw_Dane row joined with pwd_TypObiektu -14. The export join only adds eksz_ columns
        /// and removes no rows. A line whose product is linked to several models appears once per
        /// model.
        /// </summary>
        public string faktury_zamowienia_linie()
        {
            // Line a belongs to the document, and b is the line that a points to through ob_DoId.
            // Quantity, prices, VAT rate and unit take b's value when b exists, else a's. The
            // three amounts also take b's, except on type 2 documents where a's amount is
            // negative; there b and a are summed, so b.ob_WartNetto 100 and a.ob_WartNetto -20
            // give 80, while the same pair on a type 6 document gives 100. A line with no product
            // gets the symbol 'Jednorazowa-' plus its line id, for example 'Jednorazowa-345'. Its
            // name comes from ralrotro.dbo.fnSplit over the description with a line-feed
            // character.
            return "Select * from (   \r\n                          Select dok_Id,  a.[ob_DokHanLp],\r\n                      ISNULL(tw_Symbol, 'Jednorazowa-' + Cast(a.ob_Id as nvarchar(50))) as tw_Symbol,  \r\n                      ISNULL([mdt_Nazwa], '') as Model,     \r\n                      ISNULL({2}, '')  as Lokalizacja,\r\n                      case when b.ob_Ilosc is null then a.ob_Ilosc else b.ob_Ilosc end as ob_Ilosc,   \r\n                      case when b.ob_CenaMag is null then a.ob_CenaMag else b.ob_CenaMag end as ob_CenaMag,   \r\n                      case when b.ob_CenaNetto is null then a.ob_CenaNetto else b.ob_CenaNetto end as ob_CenaNetto,   \r\n                      case when b.ob_CenaBrutto is null then a.ob_CenaBrutto else b.ob_CenaBrutto end as ob_CenaBrutto,   \r\n                      case when b.ob_WartNetto is null then a.ob_WartNetto else CASE WHEN a.ob_WartNetto < 0 AND dok_Typ = 2 THEN (b.ob_WartNetto + a.ob_WartNetto) ELSE b.ob_WartNetto END end ob_WartNetto,   \r\n                      case when b.ob_WartBrutto is null then a.ob_WartBrutto else CASE WHEN a.ob_WartBrutto < 0 AND dok_Typ = 2  THEN (b.ob_WartBrutto + a.ob_WartBrutto) ELSE b.ob_WartBrutto END end ob_WartBrutto,  \r\n                      case when b.ob_WartVat is null then a.ob_WartVat else CASE WHEN a.ob_WartVat < 0 AND dok_Typ = 2  THEN (b.ob_WartVat + a.ob_WartVat) ELSE b.ob_WartVat END end ob_WartVat,  \r\n                      case when b.ob_VatProc is null then a.ob_VatProc else b.ob_VatProc end ob_VatProc,   \r\n                       a.ob_Rabat, a.ob_CenaWaluta, dok_CenyTyp,\r\n                      Isnull(tw_Nazwa, ralrotro.dbo.fnSplit(0, a.ob_Opis, Char(10)) ) as tw_Nazwa,   \r\n                      case when b.ob_Jm is null then a.ob_Jm else b.ob_Jm end ob_Jm,   \r\n                      ISNULL(tw_Pole8, '' ) as tw_Pole8,\r\n                      ISNULL( tw_Masa,0)  as Masa, \r\n                      ISNULL(tw_PodstKodKresk, '') as EAN, \r\n                      case when tw_Rodzaj = 1 then ISNULL(a.ob_Opis,'') else '' end as ob_Opis\r\n               from [dbo].dok_Pozycja a " + Environment.NewLine +
                   "Inner JOIN [dbo].dok__Dokument on (ob_DokHanId =dok_Id)  " + Environment.NewLine +
                   "Left JOIN [dbo].tw__Towar on (tw_Id=ob_TowId)  " + Environment.NewLine +
                   "LEFT JOIN [dbo].pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)" + Environment.NewLine +
                   "LEFT JOIN [dbo].[sl_ModelTowar] on ([mtw_IdTowar]=tw_Id)" + Environment.NewLine +
                   "Left JOIN [dbo].[sl_ModelTw] on([mdt_Id] =[mtw_IdModel]) " + Environment.NewLine +
                   "Left JOIN [dbo].dok_Pozycja b on (b.ob_Id=a.ob_DoId)  " + Environment.NewLine +
                   "Where dok_Id={1} ) A   " + Environment.NewLine +
                   "Left JOIN ralrotro.dbo.eksport_faktur on (dok_Id=eksz_Id and eksz_Sklep={0})  Order by 1,2";
        }

        /// <summary>
        /// A shorter line query for document {0}. Its inner join to tw__Towar drops lines without a
        /// product instead of giving them a 'Jednorazowa-' symbol. It has no model, location, EAN
        /// or export columns and no ORDER BY.
        /// </summary>
        public string faktury_zamowienia_linieId()
        {
            // The b-over-a merge and the type 2 summing of negative amounts match
            // faktury_zamowienia_linie, so both queries give the same quantities and amounts for
            // lines that have a product. tw_Nazwa and tw_Pole8 are not wrapped in ISNULL here.
            return "Select dok_Id,  \r\n" +
                "                    tw_Symbol,   \r\n" +
                "                    case when b.ob_Ilosc is null then a.ob_Ilosc else b.ob_Ilosc end as ob_Ilosc,   \r\n" +
                "                    case when b.ob_CenaMag is null then a.ob_CenaMag else b.ob_CenaMag end as ob_CenaMag,   \r\n" +
                "                    case when b.ob_CenaNetto is null then a.ob_CenaNetto else b.ob_CenaNetto end as ob_CenaNetto,   \r\n" +
                "                    case when b.ob_CenaBrutto is null then a.ob_CenaBrutto else b.ob_CenaBrutto end as ob_CenaBrutto,   \r\n" +
                "                    case when b.ob_WartNetto is null then a.ob_WartNetto else CASE WHEN a.ob_WartNetto < 0 AND dok_Typ = 2 THEN(b.ob_WartNetto + a.ob_WartNetto) ELSE b.ob_WartNetto END end ob_WartNetto,\r\n" +
                "                    case when b.ob_WartBrutto is null then a.ob_WartBrutto else CASE WHEN a.ob_WartBrutto < 0 AND dok_Typ = 2  THEN(b.ob_WartBrutto + a.ob_WartBrutto) ELSE b.ob_WartBrutto END end ob_WartBrutto,\r\n" +
                "                    case when b.ob_WartVat is null then a.ob_WartVat else CASE WHEN a.ob_WartVat < 0 AND dok_Typ = 2  THEN(b.ob_WartVat + a.ob_WartVat) ELSE b.ob_WartVat END end ob_WartVat,\r\n" +
                "                    case when b.ob_VatProc is null then a.ob_VatProc else b.ob_VatProc end ob_VatProc,   \r\n" +
                "                    a.ob_Rabat,  \r\n" +
                "                    tw_Nazwa,   \r\n" +
                "                    case when b.ob_Jm is null then a.ob_Jm else b.ob_Jm end ob_Jm,   \r\n" +
                "                    tw_Pole8,\r\n" +
                "                    ISNULL( tw_Masa,0) as Masa,\r\n" +
                "                    case when tw_Rodzaj = 1 then ISNULL(a.ob_Opis,'') else '' end as ob_Opis\r\n" +
                "                    from dbo.dok_Pozycja a\r\n" +
                "                    Inner JOIN dok__Dokument on(ob_DokHanId = dok_Id)\r\n" +
                "                    Inner JOIN tw__Towar on(tw_Id= ob_TowId)\r\n" +
                "                    Left JOIN dbo.dok_Pozycja b on(b.ob_Id = a.ob_DoId)\r\n" +
                "                    Where dok_Id = {0}";
        }
        public string platnosci()
        {
            // DATEADD subtracts whole days from the current moment, unlike the DATEDIFF
            // day-boundary tests in the other queries. With @p0 = 30 run at 14:00, only rows dated
            // after 14:00 thirty days earlier pass. Eksport is true when eksport_platnosci has no
            // matching row, and DataEksportu is then NULL. Name, NIP and email come from address
            // type 1 of nzf_IdObiektu; with no such address, all three are NULL.
            return "Select Cast(ISNULL(ekpl.ekpl_Eksport, 1) as bit) as Eksport, " + Environment.NewLine +
                   "nzf_Id as Id, " + Environment.NewLine +
                   "ekpl.ekpl_Data as DataEksportu, " + Environment.NewLine +
                   "nzf_Data as DataDokumentu, " + Environment.NewLine +
                   "nzf_TerminPlatnosci as Termin, " + Environment.NewLine +
                   "nzf_WartoscPierwotna as Wartosc, " + Environment.NewLine +
                   "adr.adr_Nazwa as Kontrahent, " + Environment.NewLine +
                   "adr.adr_NIP as NIP, " + Environment.NewLine +
                   "kh.kh_EMail as Email, " + Environment.NewLine +
                   "nzf_IdWaluty as Waluta, " + Environment.NewLine +
                   "nzf_NumerPelny as NumerPelny, " + Environment.NewLine +
                   "nzf_IdDokumentAuto as Dokument, " + Environment.NewLine +
                   "naleznosc as [Naleznosc] " + Environment.NewLine +
                   "from dbo.vwFinanseRozDokumentyWszystkie  " + Environment.NewLine +
                   "LEFT JOIN dbo.adr__Ewid adr on (adr.adr_IdObiektu = nzf_IdObiektu and adr.adr_TypAdresu = 1) " + Environment.NewLine +
                   "LEFT JOIN dbo.kh__Kontrahent kh on (adr.adr_IdObiektu = kh.kh_Id) " + Environment.NewLine +
                   "LEFT JOIN ralrotro.dbo.eksport_platnosci ekpl on (ekpl.ekpl_Id = nzf_IdDokumentAuto) " + Environment.NewLine +
                   "Where nzf_Typ=39 " + Environment.NewLine +
                   "and nzf_Data > DATEADD(DAY, -@p0, GETDATE()) " + Environment.NewLine +
                   "and nzf_IdDokumentAuto is not null" + Environment.NewLine +
                   "{0} ";
        }

        /// <summary>
        /// Available stock per product and warehouse for products mapped to shop {1}. {0} is the
        /// warehouse id list for IN, and {2} is the symbol expression, also matched against
        /// psk_SymbolSklepu. {3} is extra text inside the product join condition, {4} and {6} are
        /// extra WHERE text, {5} is the purchase price expression and {7} is the distributor.
        /// </summary>
        public string stany_magazynowe()
        {
            // Stan is stock minus reservation, floored at zero: 10 on hand and 3 reserved give 7,
            // 2 and 5 give 0, and a NULL in either gives 0 because the comparison fails. StanR and
            // Rezerwacja keep the raw figures. The WHERE test psk_IdSklepu > 0 drops rows where
            // the mapping join found nothing, so SklepId is never 0 here. {3}, {4} and {6} follow
            // other text directly, so each must be empty or start with "and". The inner join to
            // tw_Cena drops products that have no price row.
            return
               "select Cast(1 as bit) as Eksport," + Environment.NewLine +
               "tw_Id as Id, " + Environment.NewLine +
               "{2} as Symbol, " + Environment.NewLine +
               " tw_Nazwa as Nazwa, " + Environment.NewLine +
               " st_MagId as Magazyn, " + Environment.NewLine +
               " mag_Symbol as [SymbolMagazynu],  " + Environment.NewLine +
               " mag_Nazwa as [NazwaMagazynu]," + Environment.NewLine +
               " mag_Glowny as [MagazynGlowny], " + Environment.NewLine +
               "Cast(case when (st_Stan-St_StanRez) >=0 then (st_Stan-St_StanRez) else 0 end as decimal(15,2)) as Stan," + Environment.NewLine +
               "Cast(ISNULL(st_Stan, 0) as decimal(15,2)) as StanR," + Environment.NewLine +
               "Cast(ISNULL(St_StanRez, 0) as decimal(15,2)) as Rezerwacja," + Environment.NewLine +
               "Cast( ISNULL(tc_CenaNetto0,0) as decimal(15,2)) as Cena," + Environment.NewLine +
               " Cast({5} as decimal(15,2))  as [CenaZakupu]," + Environment.NewLine +
               " ISNULL(psk_IdSklepu,0) as SklepId, " + Environment.NewLine +
               " ISNULL(psk_Atrybut,0) as AtrybutId " + Environment.NewLine +
               " from dbo.tw_Stan " + Environment.NewLine +
               "Inner JOIN dbo.tw__Towar on (st_Towid=tw_Id {3}) "
               + Environment.NewLine +
               "LEFT JOIN pw_Dane pw on(tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu= -14) " + Environment.NewLine +
               "Inner JOIN dbo.sl_Magazyn on(sl_Magazyn.mag_Id=tw_Stan.st_MagId) " + Environment.NewLine +
               "Inner JOIN dbo.tw_Cena on (tc_IdTowar=tw_Id) " + Environment.NewLine +
               "Left JOIN ralrotro.dbo.produkty_sklep on (psk_Produkt=tw_Id and psk_Sklep={1} and psk_SymbolSklepu = {2} and psk_Dystrybutor={7}) " + Environment.NewLine +
               "where psk_IdSklepu > 0 and st_MagId in ({0}) {4} {6}"
            ;
        }

        /// <summary>
        /// Returns only stock rows whose available quantity differs from the value stored in
        /// update_warehouse for shop {1}, symbol {2} and warehouse, or that have no stored value
        /// yet. {0}, {3}, {4} and {5} play the same roles as in stany_magazynowe.
        /// </summary>
        public string stany_magazynowe_roznica()
        {
            // The comparison recomputes availability with > 0 while the Stan column uses >= 0;
            // both give 0 at zero. With 8 on hand and 2 reserved, availability is 6, so a stored
            // upd_Stan of 6 hides the row and a stored 5 returns it. Here the produkty_sklep join
            // has no symbol or distributor test, and Stan and Cena are neither cast nor guarded
            // with ISNULL.
            return
                "select Cast(1 as bit) " +
                " as Eksport,tw_Id as Id, " +
                "{2} as Symbol, " +
                " tw_Nazwa as Nazwa, " +
                " st_MagId as Magazyn, " +
                " mag_Symbol as [SymbolMagazynu],   " +
                "mag_Nazwa as [NazwaMagazynu], " +
                "mag_Glowny as [MagazynGlowny], " +
                "case when (st_Stan-St_StanRez) >=0 then (st_Stan-St_StanRez) else 0 end" +
                " as Stan, tc_CenaNetto0 as Cena, " +
                "Cast({5} as decimal(15,2))  as [CenaZakupu]," +
                " ISNULL(psk_IdSklepu,0) as SklepId, " +
                " ISNULL(psk_Atrybut,0) as AtrybutId " +
                " from dbo.tw_Stan " +
                "Inner JOIN dbo.tw__Towar on (st_Towid=tw_Id {3}) " +
                "Inner JOIN dbo.sl_Magazyn on(sl_Magazyn.mag_Id=tw_Stan.st_MagId) " +
                "Inner JOIN dbo.tw_Cena on (tc_IdTowar=tw_Id) " +
                "Left JOIN ralrotro.dbo.produkty_sklep on (psk_Produkt=tw_Id and psk_Sklep={1}) " +
                "Left JOIN ralrotro.dbo.[update_warehouse] on (upd_Sklep={1} and " +
                "[upd_SKU]={2} and" +
                "[upd_Magazyn] = st_MagId) where psk_IdSklepu > 0 and st_MagId in ({0}) and ([upd_Id] is null or" +
                " [upd_Stan] <> case when (st_Stan - St_StanRez) > 0 then (st_Stan - St_StanRez) else 0 end ) {4}"
                ;
        }

        /// <summary>
        /// Shows product {0} across all its warehouses, with mapping shop {1} and symbol expression
        /// {2}, under column names that contain spaces and Polish letters.
        /// </summary>
        public string stany_magazynowe_spr()
        {
            // Cena zakupu is the average mr_Cena of the product's movement rows with no mr_DoId,
            // or 0 when there are none. Dostępne floors stock minus reservation at zero, while
            // Stan stays raw. No column is taken from produkty_sklep, and no warehouse list is
            // applied.
            return
                "select tw_Id as Id, " +
                "{2} as Symbol, " +
                "Cast(mag_Glowny as bit) as [Magazyn główny], " +
                "case when (st_Stan-St_StanRez) >=0 then (st_Stan-St_StanRez) else 0 end as [Dostępne]," +
                "st_Stan as Stan," +
                "ISNULL((Select  AVG(mr_Cena) from [dbo].[dok_MagRuch] Where mr_TowId=tw_Id and mr_DoId is null), 0)  as [Cena zakupu]," +
                "St_StanRez as Rezerwacja," +
                "st_MagId as [Magazyn], " +
                "mag_Nazwa as [Nazwa magazynu] from dbo.tw_Stan " +
                "Inner JOIN dbo.tw__Towar on (st_Towid=tw_Id)" +
                "Inner JOIN sl_Magazyn on(sl_Magazyn.mag_Id=tw_Stan.st_MagId) " +
                "Left JOIN ralrotro.dbo.produkty_sklep on (psk_Produkt=tw_Id and psk_Sklep={1}) where tw_Id={0} "
                ;
        }

        /// <summary>
        /// {0} is the warehouse id list, {1} the symbol expression, and {2} a database name placed
        /// in brackets before each table, so the same text can read another database. There is no
        /// shop mapping or price join, unlike stany_magazynowe, so every product with a stock row
        /// in the listed warehouses appears. A NULL stock or reservation reads as 0.00.
        /// </summary>
        public string pobierz_stany_dla_baz()
        {
            // Rows per product and warehouse of database {2}, Stan the stock on hand beside Rezerwacja;
            // the caller sums them by symbol. {3} is another program's symbol filter and is not used here.
            return
                "select {1} as Symbol, " + Environment.NewLine +
                "Cast(ISNULL(st_Stan, 0) as decimal(15,2)) as Stan, " + Environment.NewLine +
                "Cast(ISNULL(St_StanRez, 0) as decimal(15,2)) as Rezerwacja, " + Environment.NewLine +
                "st_MagId as Magazyn, mag_Nazwa as [NazwaMagazynu] " + Environment.NewLine +
                "from [{2}].dbo.tw_Stan " + Environment.NewLine +
                "Inner JOIN [{2}].dbo.tw__Towar on (st_Towid=tw_Id) " + Environment.NewLine +
                "Inner JOIN [{2}].dbo.sl_Magazyn on (sl_Magazyn.mag_Id=tw_Stan.st_MagId) " + Environment.NewLine +
                "LEFT JOIN [{2}].dbo.pw_Dane pw on(tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu= -14) " + Environment.NewLine +
                "where st_MagId in ({0})";
        }

        /// <summary>
        /// Lists every component link of every set, with no filter. Komplet_Id is the set, SKU is
        /// the component symbol built by expression {0}, with the pw_Dane join supplying fields it
        /// can use, and Ilosc is the component count per set.
        /// </summary>
        public string pobierz_stany_komplety()
        {
            // Set components of database {1}; {2} is another program's symbol filter and is not
            // used here.
            return
                "select kpl_IdKomplet as Komplet_Id, {0} as SKU, kpl_Liczba as Ilosc " + Environment.NewLine +
                "from [{1}].dbo.tw_Komplet " + Environment.NewLine +
                "Inner JOIN [{1}].dbo.tw__Towar on (kpl_IdSkladnik=tw_Id) " + Environment.NewLine +
                "LEFT JOIN [{1}].dbo.pw_Dane pw on(tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu= -14)";
        }

        /// <summary>
        /// Uses {0} warehouses, {1} shop, {2} symbol, {3} product join text and {7} distributor as
        /// stany_magazynowe does. CenaZakupu is the average movement price cast to two decimals, or
        /// 0 without movements, as in stany_magazynowe_spr. The Eksport, StanR and Rezerwacja
        /// columns are left out, and tables are read from the current database rather than a
        /// bracketed name.
        /// </summary>
        public string pobierz_stany_dla_baz_NEW()
        {
            // stany_magazynowe in the order the products job formats it; {4}, {5}, {6} and {8} to
            // {10} belong to other programs' texts and are not used here.
            return
                "select tw_Id as Id, " + Environment.NewLine +
                "{2} as Symbol, " + Environment.NewLine +
                " st_MagId as Magazyn, " + Environment.NewLine +
                " mag_Symbol as [SymbolMagazynu], " + Environment.NewLine +
                " mag_Nazwa as [NazwaMagazynu], " + Environment.NewLine +
                " mag_Glowny as [MagazynGlowny], " + Environment.NewLine +
                "Cast(case when (st_Stan-St_StanRez) >=0 then (st_Stan-St_StanRez) else 0 end as decimal(15,2)) as Stan, " + Environment.NewLine +
                "Cast(ISNULL(tc_CenaNetto0,0) as decimal(15,2)) as Cena, " + Environment.NewLine +
                "Cast(ISNULL((Select AVG(mr_Cena) from [dbo].[dok_MagRuch] Where mr_TowId=tw_Id and mr_DoId is null), 0) as decimal(15,2)) as [CenaZakupu], " + Environment.NewLine +
                " ISNULL(psk_IdSklepu,0) as SklepId, " + Environment.NewLine +
                " ISNULL(psk_Atrybut,0) as AtrybutId " + Environment.NewLine +
                " from dbo.tw_Stan " + Environment.NewLine +
                "Inner JOIN dbo.tw__Towar on (st_Towid=tw_Id {3}) " + Environment.NewLine +
                "LEFT JOIN pw_Dane pw on(tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu= -14) " + Environment.NewLine +
                "Inner JOIN dbo.sl_Magazyn on(sl_Magazyn.mag_Id=tw_Stan.st_MagId) " + Environment.NewLine +
                "Inner JOIN dbo.tw_Cena on (tc_IdTowar=tw_Id) " + Environment.NewLine +
                "Left JOIN ralrotro.dbo.produkty_sklep on (psk_Produkt=tw_Id and psk_Sklep={1} and psk_SymbolSklepu = {2} and psk_Dystrybutor={7}) " + Environment.NewLine +
                "where psk_IdSklepu > 0 and st_MagId in ({0})";
        }

        /// <summary>
        /// Looks up which pw_Pole column holds the extra field named {0} for object type -8, the
        /// type that listyPrzewozowe filters pw_Dane on. The name is inserted between quotes.
        /// </summary>
        public string poleDodatkowe()
        {
            return "Select pwp_Pole from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-8";
        }
        /// <summary>
        /// Returns exactly the same text as poleDodatkowe.
        /// </summary>
        public string poleDodatkowe2()
        {
            return "Select pwp_Pole from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-8";
        }
        /// <summary>
        /// Same lookup as poleDodatkowe, also returning pwp_Select for the named field.
        /// </summary>
        public string poleDodatkowe3()
        {
            return "Select pwp_Pole, pwp_Select from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-8";
        }
        /// <summary>
        /// Same lookup for object type -2, the type that listyPrzewozoweFakt reads from pw_Dane.
        /// </summary>
        public string poleDodatkoweFakt()
        {
            return "Select pwp_Pole from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-2";
        }
        /// <summary>
        /// Returns exactly the same text as poleDodatkoweFakt.
        /// </summary>
        public string poleDodatkowe2Fakt()
        {
            return "Select pwp_Pole from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-2";
        }
        /// <summary>
        /// Same as poleDodatkowe3, for object type -2.
        /// </summary>
        public string poleDodatkowe3Fakt()
        {
            return "Select pwp_Pole, pwp_Select from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-2";
        }


        /// <summary>
        /// Reads the List value from pw_Dane of object type -8 for documents issued within {5}
        /// days. It skips documents already logged in wyslane with log_Typ 5 for shop {8}. {0}, {1}
        /// and {2} are column expressions for List, Data and Spedytor, {4} is the Eksport text cast
        /// to bit, and {7} is extra WHERE text starting with "and". {3} and {6} are join clauses
        /// placed before the DeliveryMaps join, and they must bring in the lz_ shop order columns
        /// that the select reads.
        /// </summary>
        public string listyPrzewozowe()
        {
            // LEN({0}) > 0 removes rows whose List value is empty or NULL, since LEN of NULL is
            // NULL. OuterID is the mapped dm_ShopSKU only when lz_Zamowienie is above 0, else ''.
            // MarketPlaceId defaults to 0 and the DeliveryMaps join uses the same default, so a
            // document with no marketplace matches the maps for marketplace 0. With {5} = 14, a
            // document from 14 calendar days back gives 14 and is dropped.
            return "Select" +
                " Cast('{4}' as bit) as Eksport," +
                " pwd_IdObiektu as Dokument, dok_NrPelny as DokNumer, [dok_NrPelnyOryg] as DokOryginal, " + Environment.NewLine +
                "Cast( ISNULL({0}, '') as nvarchar(255)) as List, " + Environment.NewLine +
                " ISNULL({1}, GETDATE()) as Data," + Environment.NewLine +
                " Cast({2} as nvarchar(255)) as Spedytor, " + Environment.NewLine +
                "case when lz_Zamowienie > 0 then dm_ShopSKU else '' end OuterID," + Environment.NewLine +
                "ISNULL(lz_MarketPlace,0) as MarketPlaceId, " + Environment.NewLine +
                "[lz_GUID] as GUID, " + Environment.NewLine +
                " cast ( 0 as int) as DoDokumentu," + Environment.NewLine +
                "'Zamówienie' as [TypDokumentu], " + Environment.NewLine +
                "dok_PlatnikId as [Kontrahent], " + Environment.NewLine +
                "dok_PlatnikAdreshId as [Adres] " +
                " from pw_Dane  INNER JOIN dok__Dokument on (pwd_IdObiektu=dok_Id) " + Environment.NewLine +
                "{3}  " + Environment.NewLine +
                "{6}  " + Environment.NewLine +
                "LEFT JOIN ralrotro.dbo.DeliveryMaps on (delivery_Id=dm_Delivery and dm_MarketPlaceId=ISNULL(lz_MarketPlace,0))  " +
                Environment.NewLine +
                "Where pwd_TypObiektu=-8 AND NOT EXISTS (" + Environment.NewLine +
                "     SELECT 1 " + Environment.NewLine +
                "     FROM ralrotro.dbo.wyslane w " + Environment.NewLine +
                "     WHERE w.log_Dokument = dok_Id AND w.log_Typ = 5 AND w.log_Sklep = {8})\t" + Environment.NewLine +
                "and LEN({0})>0 {7} and datediff (d, [dok_DataWyst], GETDATE()) < {5} "
                ;
        }

        /// <summary>
        /// Same placeholders and List, Data and Spedytor columns as listyPrzewozowe, without the
        /// shop order fields. Inner joins restrict it to documents with an auction transaction
        /// whose auction belongs to shop {8}.
        /// </summary>
        public string listyPrzewozoweAllegro()
        {
            // This text has no wyslane test and no {7}, so documents already logged are not
            // removed by it. A document with several transactions appears once per transaction.
            return "Select" +
                " Cast('{4}' as bit) as Eksport," +
                " pwd_IdObiektu as Dokument, dok_NrPelny as DokNumer, [dok_NrPelnyOryg] as DokOryginal, " + Environment.NewLine +
                "Cast( ISNULL({0}, '') as nvarchar(255)) as List, " + Environment.NewLine +
                " ISNULL({1}, GETDATE()) as Data," + Environment.NewLine +
                " Cast({2} as nvarchar(255)) as Spedytor," + Environment.NewLine +
                " cast ( 0 as int) as DoDokumentu," + Environment.NewLine +
                "'Zamówienie' as [TypDokumentu], " + Environment.NewLine +
                "dok_PlatnikId as [Kontrahent], " + Environment.NewLine +
                "dok_PlatnikAdreshId as [Adres] " +
                " from pw_Dane  " + Environment.NewLine +
                "INNER JOIN dok__Dokument on (pwd_IdObiektu=dok_Id) " + Environment.NewLine +
                "INNER JOIN ralrotro.dbo.allegro_aukcje_trans on ( aut_IdProgramu = dok_Id )   " + Environment.NewLine +
                "INNER JOIN ralrotro.dbo.allegro_aukcje on ([aut_Aukcja] = [au_Id] and [au_Sklep]={8}) " + Environment.NewLine +
                "{3}  " + Environment.NewLine +
                "{6}  " + Environment.NewLine +
                "Where pwd_TypObiektu=-8 and LEN({0})>0 and datediff (d, [dok_DataWyst], GETDATE()) < {5} ";
        }

        /// <summary>
        /// Takes the List value from the document remark (dok_Uwagi) for types 2, 16 and 21, each
        /// linked to a shop order through its own id or its source document. {1} is the Eksport
        /// text and {2} the age limit in days.
        /// </summary>
        public string listyPrzewozoweUwagi()
        {
            // The wyslane join is not limited to a shop, so one log_Typ 5 row for the document
            // hides it for every shop. The zamowienia join uses OR, so a document matching several
            // orders, or matching both ways, appears once per match. Spedytor repeats the remark,
            // and DoDokumentu is the source document id.
            return "Select" +
                " Cast('{1}' as bit) as Eksport," +
                " dok_Id as Dokument, dok_NrPelny as DokNumer,[dok_NrPelnyOryg] as DokOryginal, " +
                " dok_Uwagi as List,dok_DoDokId as DoDokumentu, [dok_DataWyst] as Data, " +
                " dok_Uwagi as Spedytor, " +
                "case when dok_Typ = 21 then 'Paragon' when dok_Typ = 2 then 'Faktura' else 'Zamówienie' end as [TypDokumentu], " +
                "dok_PlatnikId as [Kontrahent], " +
                "dok_PlatnikAdreshId as [Adres] " +
                "from dok__Dokument LEFT JOIN ralrotro.dbo.wyslane on(dok_Id= log_Dokument and log_Typ = 5) " +
                "INNER JOIN ralrotro.dbo.zamowienia on (lz_Zamowienie=dok_Id or lz_Zamowienie=dok_DoDokId) Where dok_Typ in (2, 16, 21) and " +
                "LEN(dok_Uwagi)> 0 and log_Id is null and datediff(d, [dok_DataWyst], GETDATE()) < {2} "
                ;
        }


        /// <summary>
        /// Reads List values stored in pw_Dane for object type -2. {0}, {1} and {2} are the List,
        /// Data and Spedytor expressions, {3} is extra join text, {4} the Eksport text and {5} the
        /// age limit. TypDokumentu is always 'Faktura', and DoDokumentu is the source document.
        /// </summary>
        public string listyPrzewozoweFakt()
        {
            // Age is measured from the {1} date expression, not from dok_DataWyst, so a NULL date
            // makes DATEDIFF NULL and drops the row. Unlike listyPrzewozowe, {0} and {1} have no
            // ISNULL guard here. Any wyslane row with log_Typ 5 for the document hides it,
            // whatever the shop.
            return
                "Select " +
                "Cast('{4}' as bit) as Eksport, " +
                "pwd_IdObiektu as Dokument, dok_NrPelny as DokNumer, [dok_NrPelnyOryg] as DokOryginal, {0} as List, {1} as Data, " +
                " cast ( dok_DoDokId as int) as DoDokumentu," +
                "{2} as Spedytor, " +
                "'Faktura' as [TypDokumentu], " +
                "dok_PlatnikId as [Kontrahent], " +
                "dok_PlatnikAdreshId as [Adres] " +
                "from pw_Dane INNER JOIN dok__Dokument on (pwd_IdObiektu=dok_Id) LEFT JOIN ralrotro.dbo.wyslane on (pwd_IdObiektu=log_Dokument and log_Typ=5) {3} " +
                " Where pwd_TypObiektu=-2 and LEN({0})>0 and log_Id is null and datediff (d, {1}, GETDATE()) < {5}"
                ;
        }

        /// <summary>
        /// Customers with kh_Rodzaj 0 or 2, kh_Zablokowany 0 and kh_KlientSklepuInternetowego 1,
        /// joined to their address of type 1. A customer without that address is dropped.
        /// </summary>
        public string kontrahenci()
        {
            // Telefon takes the primary phone number when it is non-empty, else the address phone.
            // PoziomCenowy defaults to 1, and Rabat defaults to 0 when no discount row joins. When
            // kh_PlatOdroczone is 0, the payment-form days and name become 0 and '', and
            // DefferPayment is false. Otherwise they come from the customer's payment form,
            // falling back to 0 and ''.
            return "select " + Environment.NewLine +
                   "Cast(1 as bit) as Eksport," + Environment.NewLine +
                   "kh_Id [Id], " +
                   Environment.NewLine +
                   "adr_NazwaPelna [Nazwa], " +
                   Environment.NewLine +
                   "kh_Regon [Regon], " +
                   Environment.NewLine +
                   "kh_Email [Email], " + Environment.NewLine +
                   "IsNULL(kh_Cena,1) [PoziomCenowy], " + Environment.NewLine +
                   "kh_MaxWartKred [Kredyt], " + Environment.NewLine +
                   "kh_MaxDniSP [PaymentDays], " + Environment.NewLine +
                   "adr_NIP [NIP]," + Environment.NewLine +
                   "case when tel_Numer is not null and LEN(tel_Numer) > 0 then tel_Numer else adr_Telefon end [Telefon], " +
                   Environment.NewLine +
                   "adr_Faks [Faks]," + Environment.NewLine +
                   "kh_Imie [Imie], " + Environment.NewLine +
                   "kh_Nazwisko [Nazwisko], " + Environment.NewLine +
                   "ISNULL(rt_Procent,0) as Rabat, " + Environment.NewLine +
                   "kh_OdbDet as Detalista, " + Environment.NewLine +
                   "case when kh_PlatOdroczone = 0 then 0 else ISNULL(fp_Termin,0) end as PaymentDays," +
                   Environment.NewLine +
                   "case when kh_PlatOdroczone = 0 then '' else ISNULL(fp_Nazwa, '') " +
                   " end  as PaymentName, " + Environment.NewLine +
                   "cast(ISNULL(kh_PlatOdroczone, 0) as bit) as DefferPayment " + Environment.NewLine +
                   "from kh__Kontrahent " + Environment.NewLine +
                   "Inner JOIN dbo.adr__Ewid on (adr_IdObiektu=kh_Id and adr_TypAdresu=1) " + Environment.NewLine +
                   "LEFT JOIN dbo.tel__Ewid on (tel_IdAdresu= adr_Id and tel_Podstawowy = 1 ) " + Environment.NewLine +
                   "Left JOIN dbo.sl_rabat on (kh_IdRabat=rt_Id) " + Environment.NewLine +
                   "LEFT JOIN dbo.sl_FormaPlatnosci on ( fp_Id = kh_IdFormaP) " + Environment.NewLine +
                   "where kh_Rodzaj in (0,2) and kh_Zablokowany=0 " + Environment.NewLine +
                   "and kh_KlientSklepuInternetowego = 1 ";
        }

        /// <summary>
        /// kh_Pracownik rows of customers with kh_KlientSklepuInternetowego 1; Firma is the
        /// customer id.
        /// </summary>
        public string kontrahenci_pracownicy()
        {
            return "Select pk_Id [Id], pk_IdKh [Firma], pk_Imie [Imie], pk_Nazwisko [Nazwisko], pk_Email [Email] from kh_Pracownik INNER JOIN kh__Kontrahent on (kh_Id=pk_IdKh and kh_KlientSklepuInternetowego = 1)";
        }

        /// <summary>
        /// Addresses of types 1, 2 and 11 for customers with kh_KlientSklepuInternetowego 1; Firma
        /// is the owning customer id.
        /// </summary>
        public string kontrahenci_adresy()
        {
            // Nazwa is adr_NazwaPelna when its LEN is above 0, else adr_Nazwa. A NULL full name
            // also falls back, because LEN of NULL is not above 0. ISO is NULL when the address
            // has no matching sl_Panstwo row.
            return "Select adr_Id [Id], " +
                "adr_IdObiektu [Firma]," +
                " adr_TypAdresu [Typ], " +
                "case when LEN(adr_NazwaPelna)> 0 then adr_NazwaPelna else adr_Nazwa end [Nazwa]," +
                " adr_Ulica [Ulica], " +
                "adr_NrDomu [Numer], " +
                "adr_NrLokalu [Lokal], " +
                "adr_Kod [Kod], " +
                "adr_Miejscowosc [Miasto], " +
                "adr_NIP [NIP]," +
                " pa_KodPanstwaUE [ISO] " +
                "from dbo.adr__Ewid " +
                "LEFT JOIN sl_Panstwo on (pa_Id=adr_IdPanstwo) " +
                "INNER JOIN kh__Kontrahent on (kh_Id=adr_IdObiektu and kh_KlientSklepuInternetowego = 1)" +
                "Where adr_TypAdresu in (1,2,11)";
        }


        /// <summary>
        /// Product groups for a pick list, headed by a fixed row with id 0.
        /// </summary>
        public string lista_grupy()
        {
            // UNION removes duplicate rows, and ORDER BY applies to the whole union. The leading
            // space in ' -bez wyboru- ' sorts that row ahead of names beginning with a letter or
            // digit.
            return "Select 0 as grt_Id, ' -bez wyboru- ' as  grt_Nazwa UNION Select grt_Id, grt_Nazwa from sl_GrupaTw Order by grt_Nazwa";
        }

        /// <summary>
        /// Same shape as lista_grupy, built from sl_CechaTw.
        /// </summary>
        public string lista_cechy()
        {
            return "Select 0 as ctw_Id, ' -bez wyboru- ' as ctw_Nazwa Union Select ctw_Id, ctw_Nazwa from [sl_CechaTw] Order by ctw_Nazwa";
        }

        /// <summary>
        /// Category mappings of shop {1}, limited to shop-side id {0} unless {0} is 0, with the
        /// mapped group and feature resolved against sl_GrupaTw and sl_CechaTw.
        /// </summary>
        public string lista_mapa()
        {
             // GroupId is -1 when kat_GrupaSubiekt is above 0 but has no sl_GrupaTw row, 0 when it
             // is 0, and otherwise the group id. GroupId2 keeps the raw mapped value. For example,
             // kat_GrupaSubiekt 12 with no matching group gives GroupId -1, the 'brak grupy' text
             // and GroupId2 12. FeatureName is 'bez cechy' when km_Cecha is 0 or no feature row
             // matches, and FeatureId is 0 whenever no feature row matches.
             return
                "Select kat_Id [Id], kat_SklepId [ShopId], kat_Nazwa [Nazwa],  " + 
                "case when b.kat_GrupaSubiekt > 0 and a.grt_Id is null then -1 " +
                "      when b.kat_GrupaSubiekt = 0 and a.grt_Id is null then  0 " +
                "     else b.kat_GrupaSubiekt end    [GroupId], " +
                " case when b.kat_GrupaSubiekt > 0 and a.grt_Id is null then 'brak grupy w Subiekt GT! (do usunięcia)' " +
                "     when b.kat_GrupaSubiekt = 0 and a.grt_Id is null then 'bez grupy' " +
                "      else grt_Nazwa end [GroupName], " +
                "case when b.km_Cecha=0 or d.ctw_Id is null then 'bez cechy' else d.ctw_Nazwa end [FeatureName], " +
                "ISNULL(d.ctw_Id, 0) as [FeatureId], " +
                "     b.kat_GrupaSubiekt as [GroupId2] " +
                "    from [ralrotro].dbo.kategorie c " +
                "                Inner JOIN [ralrotro].dbo.kategorie_mapa b on (c.kat_Id=b.km_Kategoria) " +
                "Left JOIN sl_GrupaTw a on (a.grt_Id=b.kat_GrupaSubiekt) " +
                " Left JOIN sl_CechaTw d on (d.ctw_Id=b.km_Cecha) " +
                " Where c.kat_Sklep={1} and ({0}=0 or c.kat_SklepId={0})";
        }
    }
}
