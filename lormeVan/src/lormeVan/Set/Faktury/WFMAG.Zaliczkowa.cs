/*
 * Records advance-payment invoices and their follow-up warehouse issues in the ERP database
 * through stored procedures, all on the shared Conn and Trans, with no commit or rollback of its
 * own. AddZaliczkowa needs an existing order: it books a payment document for the order's gross
 * value and creates and fills a trade document. It then links the order lines to it, numbers and
 * approves it, and settles the payment against it. AddZaliczkowaKoncowa runs once per advance
 * invoice: it creates the matching warehouse document only if none points to that invoice yet.
 * Both methods clear ErrMsg on entry, set it again on failure, and report through a Message
 * instead of throwing.
 */
using bralaVik.Helpers;
using erp_api;
using erp_api.wapro;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Net.Http;
using System.Transactions;
using DbType = System.Data.DbType;
using Transaction = System.Data.SqlClient.SqlTransaction;
using System.Windows.Forms;
using emo.Context;
using InsERT.Moria.Sfera;
using InsERT.Moria.Narzedzia;

namespace lormeVan.Set.Faktury
{
    partial class WFMAG : IFaktura
    {
        /// <summary>
        /// Result and Msg are set on every path; on success Id is the advance invoice id and Msg
        /// and NumerWZ hold the new warehouse document's number.
        /// </summary>
        public Message AddZaliczkowaKoncowa(Invoice doc)
        {
            // Clearing ErrMsg first means the field only describes a failure from this call.
            ErrMsg = string.Empty;
            var msg = new Message() { Result = false, Msg = "OK" };
            try
            {
                // A positive ErpID on the customer is used as is; otherwise the contractor is
                // looked up by tax id, email and phone for the given firm.
                int Connector = doc.Customer.ErpID > 0 ? doc.Customer.ErpID : GetKontrahent(doc.Customer.TAXID, doc.Customer.Email, doc.Customer.Phone, false, doc.FirmaId);
                var RachunekId = doc.RachunekId;
                if (doc.UserId <= 0) { doc.UserId = GetUserId((SqlConnection)Conn, (SqlTransaction)Trans); }

                // The data context is bound to the shared connection and transaction, so its
                // commands join the caller's transaction; the command timeout is 500 seconds.
                using (var db = new WaproDataContext((SqlConnection)Conn) { Transaction = (SqlTransaction)Trans, CommandTimeout = 500 })
                {
                    var date = doc.InvoiceDate ?? DateTime.Now;
                    // The day number is the whole-day part of the OLE Automation date plus a fixed
                    // offset; the time of day is dropped, e.g. an OADate of 45000.75 gives 45000 +
                    // 36161 = 81161.
                    int data = Convert.ToInt32(Math.Floor(date.ToOADate())) + 36161;

                    if ((doc.ErpId ?? 0) > 0)
                    {
                        // FirstOrDefault yields 0 when no warehouse document has id_fzal_org equal
                        // to the invoice id, which is the only case that creates one.
                        if (db.ExecuteQuery<int>("select TOP 1 Cast(id_fzal_org as int) from dokument_magazynowy where id_fzal_org=@p0", doc.ErpId).FirstOrDefault() == 0)
                        {
                            // The invoice's own number is passed to the procedure as @numer_fzal.
                            var NrDok = db.ExecuteQuery<string>("Select TOP 1 Numer from DOKUMENT_HANDLOWY Where ID_DOKUMENTU_HANDLOWEGO = @p0", doc.ErpId).FirstOrDefault();
                            // Currency arguments are an empty symbol and zeros, so the document is
                            // created without a foreign currency.
                            db.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[RM_UtworzWZdoFzal]          @id_firmy = @p0,         @id_kontrahenta = @p1,         @id_fzal_org = @p2,         @data = @p3,          @id_uzytkownika = @p4,          @numer_fzal = @p5,         @sym_wal =@p6 ,         @przelicznik_wal = @p7,         @data_kurs_wal = @p8 select @return_value ",
                                doc.FirmaId, Connector, doc.ErpId, data, doc.UserId, NrDok, "", 0, 0);

                            msg.Result = true;
                            // The number is read back through the same id_fzal_org link the
                            // procedure is expected to set, so it is null if no row was written.
                            string nrdokument = db.ExecuteQuery<string>("select TOP 1 Numer from dokument_magazynowy where id_fzal_org=@p0", doc.ErpId).FirstOrDefault();
                            msg = new Message() { Id = (int)doc.ErpId, Result = true, Msg = nrdokument, StackTrace = string.Empty, WZId = 0, SUId = 0, KrajISO = string.Empty, NumerWZ = nrdokument };
                        }
                        else
                        {
                            // A second call for the same advance invoice is refused with a message
                            // saying warehouse documents already exist for it.
                            msg = new Message() { Result = false, Msg = "Do faktury zaliczkowej zostały wystawione już dokumenty magazynowe.", StackTrace = string.Empty };
                        }
                    }
                    else
                    {
                        // A missing or non-positive ErpId has no invoice to work from, so nothing
                        // is queried or created.
                        msg = new Message() { Result = false, Msg = "Należy podać identyfikator faktury zaliczkowej.", StackTrace = string.Empty };
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception becomes a failed Message carrying its text and stack trace; ErrMsg
                // keeps the text as well.
                ErrMsg = e.Message;
                msg = new Message() { Result = false, Msg = "Wyjątek przy fakturze zaliczkowej końcowej. Opis :" + e.Message, StackTrace = e.StackTrace };
            }
            return msg;
        }

        /// <summary>
        /// Returns true when at least one line of order nrZam is tied, through a warehouse
        /// position's ID_POZ_ZAM_ZAL, to a trade document; the inner joins leave out lines without
        /// both links.
        /// </summary>
        private bool CzyJestZaliczkowa(int nrZam)
        {
            using (var db = new WaproDataContext((SqlConnection)Conn) { Transaction = (SqlTransaction)Trans, CommandTimeout = 500 })
            {
                return (db.ExecuteQuery<int>("Select count(1) from POZYCJA_ZAMOWIENIA POZ INNER JOIN POZYCJA_DOKUMENTU_MAGAZYNOWEGO m on (m.ID_POZ_ZAM_ZAL=poz.ID_POZYCJI_ZAMOWIENIA) INNER JOIN dokument_handlowy dh on (dh.ID_DOKUMENTU_HANDLOWEGO=m.ID_DOK_HANDLOWEGO) Where POz.ID_ZAMOWIENIA=@p0", nrZam).FirstOrDefault() != 0);
            }
        }

        /// <summary>
        /// Id holds the new trade document id and Msg its number as stored in the database; a
        /// previously recorded invoice is returned with IsExist set instead.
        /// </summary>
        public Message AddZaliczkowa(Invoice doc)
        {
            ErrMsg = string.Empty;
            Message msg = new Message() { Result = false };
            try
            {
                int FirmaId = doc.FirmaId;
                int Connector = doc.Customer.ErpID > 0 ? doc.Customer.ErpID : GetKontrahent(doc.Customer.TAXID, doc.Customer.Email, doc.Customer.Phone, false, doc.FirmaId);
                var RachunekId = doc.RachunekId;
                // The contractor's country code is returned to the caller in KrajISO of the
                // success message.
                var kraj = GetCountryISO(Connector, (SqlConnection)Conn, (SqlTransaction)Trans);
                // The account fallback has two steps: first an account in the document currency,
                // then any account of the firm; if both return 0, RachunekId stays 0.
                if (RachunekId == 0) { RachunekId = GetRachunek(doc.FirmaId, doc.Currency, (SqlConnection)Conn, (SqlTransaction)Trans); }
                if (RachunekId == 0) { RachunekId = GetRachunek(doc.FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans); }
                if (doc.UserId <= 0) { doc.UserId = GetUserId((SqlConnection)Conn, (SqlTransaction)Trans); }
                // The employee and cash register lookups run after UserId is settled on the
                // previous line, because the employee lookup uses it.
                if (doc.PracownikId <= 0) { doc.PracownikId = GetPracownkId(doc.FirmaId, doc.UserId, (SqlConnection)Conn, (SqlTransaction)Trans); }
                if (doc.FiscalDevice <= 0) { doc.FiscalDevice = GetKasaId(doc.FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans); }

                decimal? kw = 0;
                int decKw = 0;
                int decKwWal = 0;
                using (var db = new WaproDataContext((SqlConnection)Conn) { Transaction = (SqlTransaction)Trans, CommandTimeout = 500 })
                {
                    var date = doc.InvoiceDate ?? DateTime.Now;
                    int data = Convert.ToInt32(Math.Floor(date.ToOADate())) + 36161;
                    int data2 = Convert.ToInt32(Math.Floor(date.ToOADate())) + 36161;

                    string paymentForm = "Brutto";

                    if ((doc.ErpId ?? 0) > 0)
                    {
                        // If a receipt number already exists for this ErpId, the existing document
                        // is returned, so a repeated call does not create a second one.
                        var nrZaliOrg = ReceiptNumber((int)doc.ErpId);

                        if (nrZaliOrg.ID_DOKUMENTU_HANDLOWEGO > 0)
                        {
                            var msg2 = new Message() { Id = nrZaliOrg.ID_DOKUMENTU_HANDLOWEGO, Result = true, Msg = nrZaliOrg.Number, StackTrace = string.Empty, IsExist = true };
                            msg = msg2;
                            return msg2;
                        }
                    }

                    // The payment method gives both the number of days to the due date and the
                    // payment-form name written into the header and the approval call.
                    var dniNal = GetDniNaleznosci(doc.PaymentId, doc.Payment, (SqlConnection)Conn, (SqlTransaction)Trans);
                    var ter = date.AddDays(dniNal.Dni);
                    // The due date uses the same day-number rule as data, e.g. an invoice on
                    // OADate 45000 with 14 payment days gives 45014 + 36161 = 81175.
                    int termin = Convert.ToInt32(Math.Floor(ter.ToOADate())) + 36161;
                    var typShort = "FV";
                    var przelicznikWal = 1M;
                    var parytetWal = 0;

                    // Because of this return, every later doc.Currency != "PLN" test is false, so
                    // the approval calls always get an empty currency symbol, rate 1 and a zero
                    // rate date.
                    if (doc.Currency != "PLN")
                    {
                        msg.Result = false;
                        msg.Msg = "Brak obsługi faktu zaliczkowych walutowych.";
                        return msg;
                    }

                    // ErpId is the order id here, which the order query, realization and advance
                    // link below all need.
                    if ((doc.ErpId ?? 0) == 0)
                    {
                        msg.Result = false;
                        msg.Msg = "Brak obsługi faktur zaliczkowych jeżeli zamówienie nie zostało dodane do WAPRO przez program w2s.";
                        return msg;
                    }

                    int KlientKasId = 0;
                    var symKlientKasId = "KP";
                    // Cash payments ("Gotówka") use the KP finance document type; any other
                    // payment method uses IW.
                    if (doc.Payment != "Gotówka")
                    {
                        symKlientKasId = "IW";
                    }

                    var poz = string.Empty;
                    byte? numTypeId = null;
                    byte? numYearId = null;
                    byte? numPeriodId = null;

                    // The type id is looked up by that signature for the firm; FirstOrDefault
                    // gives 0 when the type does not exist.
                    KlientKasId = db.ExecuteQuery<int>("select TOP 1 Cast(id_typu as int) from typ_dokumentu_finansowego  with (nolock) where sygnatura=@p1 and id_firmy=@p0", doc.FirmaId, symKlientKasId).FirstOrDefault();
                    var opisPoz = string.Format("Dotyczy:{0}", doc.NumerSklepowyFaktury);

                    // The order's gross value, not the sum of doc.Lines, becomes the amount of the
                    // payment and of the advance.
                    var danezam = db.ExecuteQuery<DaneZam>("select TOP 1 NUMER as Numer, WARTOSC_BRUTTO as Brutto,WARTOSC_NETTO as Netto from ZAMOWIENIE  where id_firmy=@p0 and ID_ZAMOWIENIA=@p1", doc.FirmaId, doc.ErpId).FirstOrDefault();

                    // Creates a draft finance document for the contractor with payer type 'k' and
                    // reads its new id back through the OUTPUT parameter; decKw stays 0 if none is
                    // returned.
                    decKw = db.ExecuteQuery<int>("DECLARE\t@return_value int EXEC    @return_value = [dbo].[AP_DodajDokumentFinansowy_Server]        @idfir = @p0,         @idt = @p1,         @id_plat = @p2,         @typ_plat=@p3,         @iduzyt = @p4,         @id_dok_fin = @p5 OUTPUT ;  Select @p5 ", doc.FirmaId, KlientKasId, Connector, 'k', doc.UserId, 0).FirstOrDefault();

                    var wartosc = danezam.Brutto;

                    // Adds one line to the finance document for the order's gross amount,
                    // direction 'W', described with the shop invoice number.
                    db.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[AP_DodajPozycjeDlaDokFin]         @idf = @p0,         @kw = @p1,         @kw_wal = @p2,         @wal_bazowa =@p3,         @opis = @p4,        @czy_r  = @p5,        @kier  = @p6,        @rodzaj  = @p7 ;  Select @return_value ", decKw, wartosc, decKwWal, 0, "Dotyczy: " + doc.NumerSklepowyFaktury, 1, 'W', "");

                    // Numbering kind 3 is looked up for the finance document type; the values
                    // filled by ref are passed straight into the approval call below.
                    db.JL_PobierzFormatNumeracji_Server(doc.FirmaId, (byte)3, KlientKasId, 0, ref poz, ref numTypeId, ref numYearId, ref numPeriodId);
                    // Approving the finance document fixes its date, payer, amount, account and
                    // employee, with a title and a remark that mention the shop invoice and order
                    // numbers.
                    db.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[AP_ZatwierdzDokFin]         @num_auto=@p0,         @num_niezalezny=@p1,         @id_dok_fin=@p2,          @id_typu=@p3,          @data=@p4,          @id_plat=@p5,         @typ_plat=@p6,          @kw=@p7,          @id_firmy=@p8,         @id_rach_kas=@p9,          @numeracja=@p10,          @maska=@p11,         @nr_rach_plat=@p12,          @nr_dok_fin=@p13,          @nr_wyc=@p14,         @tyt=@p15,          @id_prac=@p16,         @uwagi=@p17,         @sym_wal=@p18,          @kw_wal=@p19,          @przelicznik_wal=@p20,          @kod_operacji=@p21,          @poz_wal_bazowe=@p22,          @id_Magazynu=@p23,          @data_kurs_wal=@p24,          @pp=@p25,          @pp_NIP=@p26,          @pp_nr_faktury=@p27,          @pp_kwota_vat_k =@p28,          @pp_kwota_vat_r =@p29      Select @return_value  ",
                        numYearId, numPeriodId, decKw, KlientKasId, data, Connector, 'k', wartosc, doc.FirmaId, RachunekId, numTypeId, poz, "", "", "", opisPoz, doc.PracownikId, "Wpłata w2s.  Dotyczy: Faktura sklepowa *" + doc.NumerSklepowyFaktury + "*, zamówienie sklepowe: *" + doc.NumerSklepowyZamowienia + "*", "", wartosc, 1, "", 0, doc.Magazyn, 0, 0, "", "", 0, 0);

                    // The trade document type is looked up by the "FV" short name; a null result
                    // makes the int cast below throw, which ends in the catch block.
                    decimal? doctype = GetTypeId(FirmaId, typShort, (SqlConnection)Conn, (SqlTransaction)Trans);

                    // DodajDokument creates the trade document and returns its id, kw, which every
                    // later step refers to.
                    kw = DodajDokument(db, doc.UserId, doc.FirmaId, doc.Magazyn, data, Connector, (int)doctype, doc.Miejscowosc, 3);

                    var cnt2 = doc.Lines.Sum(a => a.Gross * a.Qty); //Brutto

                    // The header is rewritten to a document of type 's' with gross-based pricing;
                    // ID_FZAL_ORG and ID_FZAL_OST point to the document itself, and the receipt,
                    // sale, due and arrival dates all take the issue day.
                    db.ExecuteCommand("update dokument_handlowy set typ_dokumentu='s',MP=0,DATA_OTRZYMANIA=@p1,METODA_KASOWA=0,POTWIERDZONY_UE=1,TROJSTRONNY_UE=0,dok_korekty=null,numer='',obliczanie_wg_cen='Brutto',dok_wal=0,id_platnika=@p2,data_sprzedazy=@p1,forma_platnosci= @p3,termin_plat=@p1,odebral='',id_rachunku=@p5,data_wplywu=@p1, trybrejestracji=3,DATA_KURS_WAL=0, SYM_WAL='', PRZELICZNIK_WAL=0,DOK_WAL_KRAJOWY=0,NARZUT_RABAT=0,ID_PRACOWNIKA=@p4,ID_FZAL_ORG=@p0,ID_FZAL_OST=@p0,UWAGI='',NUMER_PARAGONU='',PRZELICZNIK_WAL_PZ=0,DATA_KURS_WAL_PZ=0,WYROZNIK='',GRUPUJ_POZYCJE=0,WEWNETRZNY=0,UPROSZCZONY=1,ODWROTNY=0,MARZOWY=0,MARZOWY_OPIS='',KRAJ_EWIDENCJI_VAT='',ID_BANKU=0 where id_dokumentu_handlowego=@p0",
                        kw, data, Connector, dniNal.Nazwa, doc.PracownikId, RachunekId);

                    // Update zamówienia
                    db.ExecuteCommand("Update ZAMOWIENIE set flaga_stanu=5,semafor=@p1 where flaga_stanu=0 and id_zamowienia=@p0", doc.ErpId, doc.UserId);

                    // Selection rows for use 201 are keyed by the user id as session id; old ones
                    // are removed so the realization below sees only this order's lines.
                    db.ExecuteCommand("delete from zaznaczone where uzycie = 201 and id_sesji = @p1", doc.ErpId, doc.UserId);
                    // Only order lines with an unblocked article and a positive remaining quantity
                    // (ordered minus realized) are selected.
                    db.ExecuteCommand("insert into zaznaczone (uzycie,id,id2,id_sesji) select 201,p.id_pozycji_zamowienia,p.id_pozycji_zamowienia, @p1 from pozycja_zamowienia p inner join artykul a on (a.id_artykulu=p.id_artykulu and a.zablokowany=0)" + "where p.id_zamowienia=@p0 and p.ZAMOWIONO-p.ZREALIZOWANO>0", doc.ErpId, doc.UserId);

                    // The realization takes the selected lines into trade document kw for the
                    // order, contractor, firm and warehouse; its output message is read into err.
                    var err = db.ExecuteQuery<string>("exec JL_RealizacjaZamowien @p0, @p1,'s',@p3,@p4,'Brutto',@p4,@p5,3000001, @p6 output;Select @p6", kw, doc.ErpId, data, Connector, doc.FirmaId, doc.Magazyn, "").FirstOrDefault();

                    var NrDok = string.Empty;
                    byte? typ = null;
                    byte? mp = null;
                    byte? rok = null;

                    // Automatic numbering fetches format kind 4 for the document type and
                    // warehouse; manual numbering uses the shop invoice number with format type 1.
                    if (!doc.NumeracjaReczna)
                    {
                        db.JL_PobierzFormatNumeracji_Server(doc.FirmaId, (byte)4, (int)doctype, doc.Magazyn, ref NrDok, ref typ, ref mp, ref rok);
                        db.SubmitChanges();
                    }
                    else
                    {
                        NrDok = doc.NumerSklepowyFaktury;
                        typ = 1;
                    }

                    // The advance is linked only when a finance document id was returned.
                    if (decKw > 0)
                    {
                        // Only generated settlement entries that are not yet settled
                        // (ID_ROZRACHUNKU is null) are candidates for the advance.
                        var sql = "select Cast (ifr.id_rozrachunku_gen as int) id_poz, df.numer as numer, ifr.OPISPOZYCJI as opis, Cast(ifr.kwota as decimal(15,2)) as kwota from dokument_finansowy df inner join inter_fin_rozrach ifr on (df.ID_DOKUMENTU_FINANSOWEGO = ifr.ID_DOKUMENTU_FINANSOWEGO) where df.id_dokumentu_finansowego=@p0 and ifr.ID_ROZRACHUNKU_GEN is not null and ifr.ID_ROZRACHUNKU is null";
                        List<Zaliczki> zaliczki = db.ExecuteQuery<Zaliczki>(sql, decKw).ToList();
                        int Zal_Id = 0;
                        // When several rows match, the last one read wins; with none, Zal_Id stays
                        // 0.
                        foreach (var wpl in zaliczki) { Zal_Id = wpl.id_poz; }

                        // Without a payment entry the advance cannot be linked, so the call fails
                        // here with work already done inside the caller's transaction.
                        if (Zal_Id == 0)
                        {
                            msg = new Message() { Result = false, Msg = "Przy dodawaniu faktury zaliczkowej nie znaleziono wpłaty.", StackTrace = string.Empty };
                            return msg;
                        }
                        // Links the payment entry to trade document kw as an advance of the
                        // order's gross amount.
                        db.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[AP_PodlaczZaliczkeDo]         @id_dok_han_zam = @p0,         @kw = @p1,         @id_rozrach_zal  = @p2,         @dokument =@p3,        @iduzyt  = @p4 ;  Select @return_value ", kw, wartosc, Zal_Id, 1, doc.UserId);
                    }

                    decimal? wartoscBrutto = 0;
                    decimal? wartoscNetto = 0;
                    decimal? NettoDW = 0;
                    decimal? BruttoDW = 0;
                    var typek_dok = 's';

                    // Totals are computed in gross mode into the ref variables; a null net or
                    // gross total means the document has no lines to sum.
                    db.JL_SumujDokumentHandlowy_Server(kw, typek_dok, paymentForm, 1, ref wartoscNetto, ref wartoscBrutto, ref NettoDW, ref BruttoDW);

                    if (wartoscBrutto == null || wartoscNetto == null)
                    {
                        msg.Result = false;
                        msg.Msg = "Błąd podczas metody SumujDokumentHandlowy, prawdopodobnie nie załączono prawidłowo zamówienia do faktury. + Numer: " + doc.Numer;
                        return msg;
                    }

                    // Nothing is paid at issue (wk is 0) and the whole order gross counts as the
                    // advance already settled.
                    decimal wk = 0;
                    decimal rozliczone = wartosc;
                    decimal Brutto = (decimal)BruttoDW;

                    // Approval sends "<auto>" as the number with num_auto 1 for automatic
                    // numbering, or the shop number with num_auto 2 for manual; the document is
                    // its own advance origin through @id_fzal_org.
                    db.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[JL_ZatwierdzDokumentHandlowy_Server]        @id_dok_handl = @p0,        @id_typu = @p1,        @numer = @p2,        @num_format = @p3,        @num_okresnumeracji = @p4,        @num_auto = @p5,        @num_niezalezna = @p6,        @id_firmy = @p7,        @id_mag = @p8,        @forma_platnosci = @p9,        @miejsce = @p10,        @data_wplywu = @p11,        @data_wystawienia =  @p12,        @data_sprzedazy =  @p13,        @id_kontrahenta =  @p14,        @id_platnika =  @p15,        @odebral =  @p16,        @uwagi =  @p17,        @rabat =  @p18,        @znak =  @p19,        @termin_plat =  @p20,        @zaliczka = @p21,        @wplata_biezaca = @p22,        @wplata_biezaca_wal = @p23,        @wartosc_netto = @p24,        @znak_wn = @p25,        @wartosc_brutto = @p26,        @dok_wal = @p27,        @sym_wal = @p28,        @przelicznik_wal = @p29,        @data_kursu_wal = @p30,        @wartosc_netto_wal = @p31,        @wartosc_brutto_wal = @p32,        @rodzaj_dok = @p33,        @brutto_netto = @p34,        @fifo_lifo = @p35,        @przeliczaj_ceny = @p36,        @id_dok_korygowanego = @p37,        @fiskalny_ok = @p38,        @id_kasy = @p39,        @id_uzytkownika = @p40,        @id_pracownika = @p41,        @tryb_rejestracji = @p42,        @id_rachunku = @p43,        @potwierdzony_ue = @p44,        @trojstronny_ue = @p45,        @id_fzal_org = @p46,        @bez_errmsg = @p47,        @uproszczony = @p48,        @zaliczka_odroczona = @p49,        @data_otrzymania = @p50,        @kraj_ewidencji_vat = @p51,        @numer_zewnetrzny =  @p52,        @podlega_pp =  @p53 ,         @data_uzgodnienia_korekty =  @p54 ,         @korekta_uzgodniona  =  @p55  SELECT  'Return Value' = @return_value",
                        kw, doctype, doc.NumeracjaReczna ? NrDok : "<auto>", NrDok, typ, (byte)(doc.NumeracjaReczna ? 2 : 1), (byte)(doc.IsIndependent ? 2 : 1), doc.FirmaId, doc.Magazyn, dniNal.Nazwa, doc.Miejscowosc, data, data, data, Connector, Connector, "", doc.Uwaga,
                        0, (byte)2, termin, rozliczone, wk, Brutto, wartoscNetto ?? 0, (byte)2, wartoscBrutto ?? 0, (byte)(doc.Currency != "PLN" ? 1 : 0), doc.Currency != "PLN" ? doc.Currency : "", doc.Currency != "PLN" ? przelicznikWal : 1M, doc.Currency != "PLN" ? parytetWal : 0, NettoDW ?? 0, BruttoDW ?? 0, 's', paymentForm, "FIFO", (byte)0, 0, (byte)0, doc.FiscalDevice, doc.UserId, doc.PracownikId, 3, RachunekId, (byte)1, (byte)0, kw, (byte)0, (byte)0, 0, data2, "PL", "", (byte)0, data2, (byte)0);
                    db.SubmitChanges();

                    // Settlement is generated with a zero current payment and the advance amount,
                    // using the same register, account, user and employee as the approval.
                    db.ExecuteCommand("DECLARE\t@return_value int EXEC\t@return_value = [dbo].[AP_GenerujRozliczenieDokumentuHandlowego]         @id_firmy = @p0,        @id_mag = @p1,        @id_dok_handl = @p2,        @wplata_biezaca = @p3,        @sym_wal = @p4,        @zaliczka = @p5,                @id_kasy = @p6,        @id_rachunku = @p7,        @id_uzytkownika = @p8,        @id_pracownika = @p9,        @znak_wn = @p10 SELECT\t'Return Value' = @return_value ",
                       doc.FirmaId, doc.Magazyn, kw, wk, doc.Currency != "PLN" ? doc.Currency : "", rozliczone, doc.FiscalDevice, RachunekId, doc.UserId, doc.PracownikId, 2);
                    db.SubmitChanges();

                    // Pola własne - muszą być dodawane po zapisie dokumentu
                    if (doc.PolaWlasne != null && doc.PolaWlasne.Count > 0)
                    {
                        // Each field name is resolved for the Dokument_handlowy table; entries
                        // whose name does not resolve or whose value is empty are skipped, and the
                        // first failed write ends the call.
                        foreach (var item in doc.PolaWlasne)
                        {
                            var pole = erp_api.wapro.sys.CheckCustomerField(item.Pole, "Dokument_handlowy", (SqlConnection)Conn, (SqlTransaction)Trans);
                            if (string.IsNullOrEmpty(pole) == false && string.IsNullOrEmpty(item.Wartosc) == false)
                            {
                                var resp = ZmienPoleWlasne(db, (int)kw, pole, item.Wartosc);
                                if (resp == false)
                                {
                                    ErrMsg = string.Format("Błąd dodawaniu pola własnego *{0}* o wartości *{1}*", pole, item.Wartosc);
                                    msg = new Message() { Id = (int)kw, Result = false, Msg = ErrMsg, StackTrace = string.Empty };
                                    return msg;
                                }
                            }
                        }
                    }
                    // NrDok here is the number or format used at approval, not yet the stored
                    // number.
                    msg = new Message() { Id = (int)kw, Result = true, Msg = NrDok, StackTrace = string.Empty, WZId = 0, SUId = 0, KrajISO = kraj, NumerWZ = string.Empty };
                }
                if (msg.Result == true)
                {
                    // The number is read back from the database after the context closes, so the
                    // caller gets the number actually assigned to kw.
                    msg.Msg = GetNumer((int)kw, (SqlConnection)Conn, (SqlTransaction)Trans);
                }
            }
            catch (Exception e)
            {
                // Any exception becomes a failed Message with its text and stack trace, and ErrMsg
                // keeps the text; rolling back is left to whoever owns Trans.
                ErrMsg = e.Message;
                msg = new Message() { Result = false, Msg = "Wyjątek przy fakturze zaliczkowej. Opis :" + e.Message, StackTrace = e.StackTrace };
            }
            return msg;
        }

        /// <summary>
        /// Writes an error entry only when consolelog is set and a log helper is given; otherwise
        /// nothing happens.
        /// </summary>
        private void AddLogMessage(string description, EventLogHelper evLog, bool consolelog)
        {
            if (consolelog && evLog != null)
                evLog.WriteEntry(description, bralaVik.Helpers.New.EventType.Error);
        }
    }
}
