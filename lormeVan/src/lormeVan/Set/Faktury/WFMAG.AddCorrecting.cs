/*
 * Creates a sales-invoice correction in the WAPRO warehouse database for an already issued invoice
 * (doc.IdFAZal), on the connection and transaction held in Conn and Trans. It first resolves the
 * customer, bank account, user, employee and cash-register ids, then creates the correction header
 * with a stored procedure. For each line it changes the copied item's quantity. It then sums the
 * header, negates the totals, numbers and approves the document, and optionally settles it, writes
 * custom fields and assigns a receipt number. Every outcome, including a caught exception, is
 * reported through the returned Message.
 */
using lormeVan.Set.Zamowienia;
using erp_api;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace lormeVan.Set.Faktury
{
    partial class WFMAG : IFaktura
    {
        public Message AddCorrecting(Invoice doc)
        {
            // Sign factor for the totals returned by JL_SumujDokumentHandlowy_Server: with -1, a
            // summed gross of 123.45 is stored as -123.45.
            var c = -1;
            ErrMsg = string.Empty;
            Message result = new Message() { Result = false,IsCorrectionDocument=true };
            try
            {
                int firma = doc.FirmaId;
                // An ErpID above zero is used directly; otherwise the customer is looked up by tax
                // id, email and phone within the company.
                int kontrahent = doc.Customer.ErpID > 0 ? doc.Customer.ErpID : GetKontrahent(doc.Customer.TAXID, doc.Customer.Email, doc.Customer.Phone, false, doc.FirmaId);
                int rachunek = doc.RachunekId;
                // The contractor's country code is read once here and copied into the success
                // message and the missing-line message.
                string kraj = GetCountryISO(kontrahent, (SqlConnection)Conn, (SqlTransaction)Trans);
                // The account falls back twice: first the company account for the invoice
                // currency, then, if that still gives 0, the company's account without a currency
                // filter.
                if (rachunek == 0)
                {
                    rachunek = GetRachunek(doc.FirmaId, doc.Currency, (SqlConnection)Conn, (SqlTransaction)Trans);
                }

                if (rachunek == 0)
                {
                    rachunek = GetRachunek(doc.FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans);
                }

                // Missing user, employee and cash-register ids are written back onto doc, so the
                // caller's Invoice object is changed by this call.
                if (doc.UserId <= 0)
                {
                    doc.UserId = GetUserId((SqlConnection)Conn, (SqlTransaction)Trans);
                }

                if (doc.PracownikId <= 0)
                {
                    doc.PracownikId = GetPracownkId(doc.FirmaId, doc.UserId, (SqlConnection)Conn, (SqlTransaction)Trans);
                }

                if (doc.FiscalDevice <= 0)
                {
                    doc.FiscalDevice = GetKasaId(doc.FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans);
                }

                decimal? dokumentId = 0;
                // The data context reuses the shared connection and is given the same transaction,
                // so its queries and procedure calls run in the transaction that the helper
                // lookups also use.
                using (WaproDataContext wmdc = new WaproDataContext((SqlConnection)Conn))
                {
                    wmdc.Transaction = (SqlTransaction)Trans;
                    wmdc.CommandTimeout = 500;
                    int mag = doc.Magazyn;
                    // With no InvoiceDate the current time is used, and the same value feeds the
                    // issue date, sale date and payment term.
                    DateTime DocumentDate = doc.InvoiceDate ?? DateTime.Now;
                    string magazyn = GetMagazynName(mag);
                    AddLogMessage(string.Format("Wybór magazynu: {0} [{1}] ", magazyn, mag), Dane.evLog, doc.ErrorLogCmd);

                    // The ERP date is the whole-day part of the OLE Automation date plus 36161; an
                    // OA date of 45000.6 becomes 45000 + 36161 = 81161. Issue and sale dates are
                    // always equal here.
                    int dataWystawienia = Convert.ToInt32(Math.Floor(DocumentDate.ToOADate())) + 36161;
                    int dataSprzedazy = Convert.ToInt32(Math.Floor(DocumentDate.ToOADate())) + 36161;
                    string brutto = doc.CenyNetto ? "Netto" : "Brutto";
                    // The payment lookup supplies the number of days to the due date (Dni), the
                    // payment form name passed to approval (Nazwa) and the flag that triggers
                    // automatic settlement (GEN_AUTO_ROZLICZ).
                    PaymentViewModel dataPlatnosci = GetDniNaleznosci(doc.PaymentId, doc.Payment, (SqlConnection)Conn, (SqlTransaction)Trans);
                    DateTime terminD = DocumentDate.AddDays(dataPlatnosci.Dni);
                    int termin = Convert.ToInt32(Math.Floor(terminD.ToOADate())) + 36161;
                    // The document type id is looked up by this symbol. Because the symbol is
                    // never "FV", the foreign-currency update at the later check always passes 0
                    // for DOK_WAL_KRAJOWY.
                    string symbol = "FVk";
                    decimal kurs = 1;
                    int dataKursu = 0;
                    decimal? typ = GetTypeId(firma, symbol, (SqlConnection)Conn, (SqlTransaction)Trans);
                    var dokVal = (from el in doc.Lines select el.Gross * el.Qty).Sum();
                    decimal? idDok = null;
                    int? bank = null;
                    string error = string.Empty;
                    // Creates the correction header for the original invoice and returns its id;
                    // the new id can also come back in the idDok out parameter.
                    dokumentId = wmdc.JL_DodajDokumentKorekty_Server(doc.IdFAZal, doc.IdFAZal, dataWystawienia, kontrahent, kontrahent, firma, mag, typ, doc.UserId, dataWystawienia, (byte)0, 0, (byte)0, ref idDok, ref bank, ref error);
                    // If the return value is not positive but idDok was filled, that value becomes
                    // the correction id.
                    if (dokumentId <= 0 && idDok.HasValue)
                    {
                        dokumentId = (int)idDok.Value;
                    }

                    decimal? netto = 0;
                    decimal? brutto2 = 0;
                    decimal? nettoWal = 0;
                    decimal? bruttoWal = 0;
                    // Stock document linked to the original invoice. Its id is passed to every
                    // line change below, so if no such row exists, the first line throws and the
                    // call ends in the catch block.
                    WaproDataContext.DOKUMENT_MAGAZYNOWY dokument = wmdc.DOKUMENT_MAGAZYNOWYs.FirstOrDefault((WaproDataContext.DOKUMENT_MAGAZYNOWY a) => a.ID_DOKUMENTU_HANDLOWEGO == (decimal?)doc.IdFAZal);
                    foreach (Lines linia in doc.Lines)
                    {
                        // Products are matched within the invoice's warehouse in a fixed order:
                        // catalogue index, then trade index if SearchHandlowy is set, then barcode
                        // if SearchEAN is set and the line's EAN is not empty.
                        ARTYKUL8 prod = wmdc.ARTYKUL8s.FirstOrDefault((ARTYKUL8 a) => (decimal?)a.ID_MAGAZYNU == new decimal?((decimal)doc.Magazyn) && a.INDEKS_KATALOGOWY == linia.SKU);
                        if (prod == null && doc.SearchHandlowy)
                        {
                            prod = wmdc.ARTYKUL8s.FirstOrDefault((ARTYKUL8 a) => (decimal?)a.ID_MAGAZYNU == new decimal?((decimal)doc.Magazyn) && a.INDEKS_HANDLOWY == linia.SKU);
                        }

                        if (prod == null && doc.SearchEAN)
                        {
                            prod = wmdc.ARTYKUL8s.FirstOrDefault((ARTYKUL8 a) => (decimal?)a.ID_MAGAZYNU == new decimal?((decimal)doc.Magazyn) && (a.KOD_KRESKOWY == linia.EAN && linia.EAN != string.Empty));
                        }
                        // Line of the original invoice for the same article, which gives the unit,
                        // VAT code, prices, discount and old quantity. If no product was found,
                        // prod is null here and the exception is caught below.
                        var adr = wmdc.POZYCJA_DOKUMENTU_MAGAZYNOWEGOs.FirstOrDefault((WaproDataContext.POZYCJA_DOKUMENTU_MAGAZYNOWEGO a) => (decimal?)a.ID_DOK_HANDLOWEGO == new decimal?((decimal)doc.IdFAZal) && (decimal?)a.ID_ARTYKULU == (decimal?)prod.ID_ARTYKULU);
                        // This takes the line id on the new correction for the same article.
                        var idDokNew = wmdc.POZYCJA_DOKUMENTU_MAGAZYNOWEGOs.Where(a => a.ID_DOK_HANDLOWEGO == dokumentId && (decimal?)a.ID_ARTYKULU == (decimal?)prod.ID_ARTYKULU).Select(a => a.ID_POZ_DOK_MAG).FirstOrDefault();
                        // A missing original line stops processing. The correction header already
                        // created is reported by its id with a failure result.
                        if (adr == null)
                        {
                            return new Message()
                            {                                
                                Id = (int)dokumentId.Value,
                                Result = false,
                                Msg = "Prawdopodobnie wystąpił błąd konfiguracji – nie odnaleziono pozycji oryginalnej w korekcie.",
                                StackTrace = string.Empty,
                                KrajISO = kraj,
                                OrderERP = doc.ErpId.GetValueOrDefault()
                            };
                        }

                        // Records the change for this article on the correction. The new quantity
                        // comes from the incoming line, and the old quantity and all prices come
                        // from the original line, so only quantities change. id_poz_korygowanej
                        // ties the change to the original line.
                        wmdc.JL_ZatwierdzZmianePozycji(new WaproDataContext.JLZmienPozParams()
                        {
                            id_dok_mag = dokument.ID_DOK_MAGAZYNOWEGO,
                            id_dok_handl = dokumentId.Value,
                            id_poz_dok = idDokNew, 
                            id_art = prod.ID_ARTYKULU,
                            rodzaj_poz = 'R',
                            rodzaj_art = prod.RODZAJ.ToCharArray().FirstOrDefault<char>(),
                            data = dataWystawienia,
                            jednostka = adr.JEDNOSTKA,
                            przelicznik = adr.PRZELICZNIK ?? decimal.One,
                            kodVAT = adr.KOD_VAT,
                            cena_netto = adr.CENA_NETTO ?? decimal.Zero,
                            cena_brutto = adr.CENA_BRUTTO ?? decimal.Zero,
                            cena_netto_wal = adr.CENA_NETTO_WAL ?? decimal.Zero,
                            cena_brutto_wal = adr.CENA_BRUTTO_WAL ?? decimal.Zero,
                            rabat = adr.RABAT ?? decimal.Zero,
                            znak = (byte)((adr.RABAT ?? decimal.Zero) > decimal.Zero ? 2 : 0),
                            op_wydano = decimal.Zero,
                            op_przyjeto = decimal.Zero,
                            ilosc_new = linia.Qty,
                            ilosc_old = adr.ILOSC,
                            fifo_lifo = "FIFO",
                            wycena = ' ',
                            akcja = "Upd",
                            id_poz_korygowanej = adr.ID_POZ_DOK_MAG,
                            nr_paczki = "",
                            tryb_rejestracji = (byte)0,
                            zn_ceny = 'k',
                            czb_marza = decimal.Zero,
                            nr_serii_we = "",
                            data_waznosci_we = 0,
                            TYP_TRANSKACJI_TRANSGRANICZNEJ = "nie dotyczy",
                            podlega_for = (byte)0,
                            pomin_zmiany_cen = (byte)0
                        }, ref error);
                    }

                    // Pending changes are submitted before summing, so the procedure sees all
                    // updated lines. It returns the net and gross totals in PLN and in the
                    // currency through the ref parameters.
                    wmdc.SubmitChanges();
                    wmdc.JL_SumujDokumentHandlowy_Server(dokumentId, 's', brutto, (byte)4, ref netto, ref brutto2, ref nettoWal, ref bruttoWal);
                    // All four totals are multiplied by c, so every amount passed on to approval
                    // and settlement has the opposite sign to the summed value.
                    netto = netto * c;
                    brutto2 = brutto2 * c;
                    nettoWal = nettoWal * c;
                    bruttoWal = bruttoWal * c;
                    string numer = string.Empty;
                    byte? format = null;
                    byte? okres = null;
                    byte? auto = null;
                    // Automatic numbering asks the database for the number format of this type and
                    // warehouse. Manual numbering uses the shop invoice number with format 1.
                    if (!doc.NumeracjaReczna)
                    {
                        wmdc.JL_PobierzFormatNumeracji_Server(doc.FirmaId, (byte)4, (int)typ.Value, mag, ref numer, ref format, ref okres, ref auto);
                        wmdc.SubmitChanges();
                    }
                    else
                    {
                        numer = doc.NumerSklepowyFaktury;
                        format = (byte)1;
                    }

                     // Resets these header fields for every correction, whatever the currency.
                     wmdc.ExecuteCommand("update DOKUMENT_HANDLOWY set WYROZNIK = '', DOK_WAL_KRAJOWY = 0, ID_BANKU = 0, WEWNETRZNY = 0, PRZELICZNIK_WAL_PZ = 0, DATA_KURS_WAL_PZ = 0, ID_WYSTAWCY_GRUPAVAT = 0 where ID_DOKUMENTU_HANDLOWEGO = @p0", dokumentId);

                    // wplataBiezaca and wplataBiezacaWal are the negated gross totals in PLN and in the
                    // currency. zaliczka is the advance payment and is always zero.
                    decimal wplataBiezaca = brutto2.Value;
                    decimal zaliczka = 0;
                    decimal wplataBiezacaWal = bruttoWal.Value;
                    // For a non-PLN invoice the header also gets the exchange rate and rate date.
                    // Here these are the fixed values 1 and 0, so the stored rate is always 1.
                    if (doc.Currency != "PLN")
                    {
                        wmdc.ExecuteCommand("Update DOKUMENT_HANDLOWY set WYROZNIK='',DOK_WAL_KRAJOWY=@p1, ID_BANKU=0, WEWNETRZNY = 0, PRZELICZNIK_WAL_PZ=@p3, DATA_KURS_WAL=@p2, DATA_KURS_WAL_PZ=@p2, ID_WYSTAWCY_GRUPAVAT = 0   Where ID_DOKUMENTU_HANDLOWEGO=@p0 ", dokumentId, symbol == "FV" ? 1 : 0, dataKursu, kurs);
                    }
                    // Approves and numbers the correction. The number is "<auto>" unless numbering
                    // is manual. The numbering and independence flags are 2 or 1. The current
                    // payment is the currency gross for non-PLN invoices and the PLN gross
                    // otherwise. The corrected document is IdFAZal, the VAT country is always
                    // "PL", and podlega_pp is 0 for foreign currency and 3 for PLN.
                    wmdc.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[JL_ZatwierdzDokumentHandlowy_Server]        @id_dok_handl = @p0,        @id_typu = @p1,        @numer = @p2,        @num_format = @p3,        @num_okresnumeracji = @p4,        @num_auto = @p5,        @num_niezalezna = @p6,        @id_firmy = @p7,        @id_mag = @p8,        @forma_platnosci = @p9,        @miejsce = @p10,        @data_wplywu = @p11,        @data_wystawienia =  @p12,        @data_sprzedazy =  @p13,        @id_kontrahenta =  @p14,        @id_platnika =  @p15,        @odebral =  @p16,        @uwagi =  @p17,        @rabat =  @p18,        @znak =  @p19,        @termin_plat =  @p20,        @zaliczka = @p21,        @wplata_biezaca = @p22,        @wplata_biezaca_wal = @p23,        @wartosc_netto = @p24,        @znak_wn = @p25,        @wartosc_brutto = @p26,        @dok_wal = @p27,        @sym_wal = @p28,        @przelicznik_wal = @p29,        @data_kursu_wal = @p30,        @wartosc_netto_wal = @p31,        @wartosc_brutto_wal = @p32,        @rodzaj_dok = @p33,        @brutto_netto = @p34,        @fifo_lifo = @p35,        @przeliczaj_ceny = @p36,        @id_dok_korygowanego = @p37,        @fiskalny_ok = @p38,        @id_kasy = @p39,        @id_uzytkownika = @p40,        @id_pracownika = @p41,        @tryb_rejestracji = @p42,        @id_rachunku = @p43,        @potwierdzony_ue = @p44,        @trojstronny_ue = @p45,        @id_fzal_org = @p46,        @uproszczony = @p47,        @zaliczka_odroczona = @p48,        @data_otrzymania = @p49,        @kraj_ewidencji_vat = @p50,        @numer_zewnetrzny =  @p51,        @podlega_pp =  @p52 ,         @data_uzgodnienia_korekty =  @p53 ,         @korekta_uzgodniona  =  @p54  SELECT  'Return Value' = @return_value", new object[]
                    {
                            dokumentId,
                            typ,
                            doc.NumeracjaReczna ? numer : "<auto>",
                            numer,
                            format,
                            doc.NumeracjaReczna ? (byte)2 : (byte)1,
                            doc.IsIndependent ? (byte)2 : (byte)1,
                            doc.FirmaId,
                            mag,
                            dataPlatnosci.Nazwa,
                            doc.Miejscowosc,
                            dataWystawienia,
                            dataWystawienia,
                            dataWystawienia,
                            kontrahent, //id_kontrahenta
                            kontrahent, //id_platnika
                            "", //odebrał
                            doc.Uwaga, //uwagi
                            0,
                            (byte)2,
                            termin,
                            zaliczka,
                            doc.Currency != "PLN" ? wplataBiezacaWal : wplataBiezaca,
                            wplataBiezacaWal,
                            netto.GetValueOrDefault(),
                            (byte)2,
                            brutto2.GetValueOrDefault(),
                            doc.Currency != "PLN" ? (byte)1 : (byte)0,
                            doc.Currency != "PLN" ? doc.Currency : "",
                            doc.Currency != "PLN" ? kurs : decimal.One,
                            doc.Currency != "PLN" ? dataKursu : 0,
                            nettoWal.GetValueOrDefault(),
                            bruttoWal.GetValueOrDefault(),
                            's',
                            brutto,
                            "FIFO",
                            (byte)0,
                            doc.IdFAZal,
                            (byte)0,
                            doc.FiscalDevice,
                            doc.UserId,
                            doc.PracownikId,
                            (byte)0,
                            rachunek,
                            (byte)1,
                            (byte)0,
                            0,
                            (byte)0,
                            0,
                            dataSprzedazy,
                            "PL",
                            "",
                            doc.Currency != "PLN" ? (byte)0 : (byte)3,
                            dataSprzedazy,
                            (byte)0
                    });
                    // Settlement is generated only when the payment form asks for it. It uses the
                    // negated gross in the invoice currency or in PLN, with no advance.
                    if (dataPlatnosci.GEN_AUTO_ROZLICZ > 0)
                    {
                        wmdc.ExecuteCommand("DECLARE\t@return_value int EXEC\t@return_value = [dbo].[AP_GenerujRozliczenieDokumentuHandlowego]         @id_firmy = @p0,        @id_mag = @p1,        @id_dok_handl = @p2,        @wplata_biezaca = @p3,        @sym_wal = @p4,        @zaliczka = @p5,                @id_kasy = @p6,        @id_rachunku = @p7,        @id_uzytkownika = @p8,        @id_pracownika = @p9,        @znak_wn = @p10 SELECT\t'Return Value' = @return_value ", doc.FirmaId, mag, dokumentId, doc.Currency != "PLN" ? (decimal?)wplataBiezacaWal : brutto2, doc.Currency != "PLN" ? doc.Currency : "", 0, doc.FiscalDevice, rachunek, doc.UserId, doc.PracownikId, 2);
                    }

                    // Each custom field name is first checked against the trade-document table.
                    // Fields that do not resolve, or that have an empty value, are skipped
                    // silently.
                    if (doc.PolaWlasne != null && doc.PolaWlasne.Count > 0)
                    {
                        foreach (UwagiPolaWlasne pole in doc.PolaWlasne)
                        {
                            string pole_prod = erp_api.wapro.sys.CheckCustomerField(pole.Pole, "Dokument_handlowy", (SqlConnection)Conn, (SqlTransaction)Trans);
                            // A failed write stops processing and sets ErrMsg. The returned
                            // message carries the correction id but not the country or order id.
                            if (!string.IsNullOrEmpty(pole_prod) && !string.IsNullOrEmpty(pole.Wartosc) && !ZmienPoleWlasne(wmdc, (int)dokumentId.Value, pole_prod, pole.Wartosc))
                            {
                                ErrMsg = string.Format("Błąd dodawaniu pola własnego *{0}* dla Faktury  o wartości *{1}*", pole_prod, pole.Wartosc);
                                return new Message()
                                {
                                    Id = (int)dokumentId.Value,
                                    Result = false,
                                    Msg = ErrMsg,
                                    StackTrace = string.Empty
                                };
                            }
                        }
                    }

                    // A receipt number is assigned only to a retail invoice with no tax id, in
                    // PLN, for Poland. The comparisons call ToUpper, so Currency and Country must
                    // not be null.
                    if (doc.IsRetailInvoice && string.IsNullOrEmpty(doc.TAXID) && doc.Currency.ToUpper() == "PLN" && doc.Country.ToUpper() == "PL")
                    {
                        wmdc.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[RM_NadajNumerParagonu]        @id_dok_handl = @p0 SELECT  'Return Value' = @return_value", dokumentId);
                    }
                    // Msg holds the number from the numbering step here. The final number is read
                    // back after the data context is disposed.
                    result = new Message()
                    {
                        Id = (int)dokumentId.Value,
                        Result = true,
                        Msg = numer,
                        StackTrace = string.Empty,
                        KrajISO = kraj,
                        OrderERP = doc.ErpId.GetValueOrDefault()
                    };
                }

                if (result.Result)
                {
                    // Replaces Msg with the document number read from the database for the new
                    // correction, which also covers automatic numbering, where numer is not the
                    // final number.
                    result.Msg = GetNumerID((int)dokumentId.Value, (SqlConnection)Conn, (SqlTransaction)Trans);
                    result.IsCorrectionDocument = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception is returned as a failure with its message and stack trace. The
                // message has no document id and does not set IsCorrectionDocument, and ErrMsg is
                // set for callers that read it.
                ErrMsg = ex.Message;
                result = new Message()
                {
                    Result = false,
                    Msg = ex.Message,
                    StackTrace = ex.StackTrace
                };
            }

            return result;
        }

    }
}
