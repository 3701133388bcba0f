/*
 * Creates a sales invoice in the warehouse ERP database and can later send a saved invoice on to
 * KSeF. AddFA works inside the caller's Conn and Trans. It fills in missing customer, bank
 * account, user, employee and cash register ids, then creates a trade document header and a WZ
 * warehouse document, plus an SU one when there are services. It attaches positions either from an
 * existing order through one SQL batch or from the invoice lines, then numbers, sums and approves
 * the document through stored procedures. MakeKSeF opens its own connection; it marks, buffers and
 * sends a saved document, then polls for its KSeF id. ErrMsg is shared: the helpers write to it
 * and AddFA reads it when building its failure message.
 */
using bralaVik;
using erp_api;
using System;
using System.Data.SqlClient;
using System.Linq;
using lormeVan.Set.Connection;

namespace lormeVan.Set.Faktury
{
    partial class WFMAG : IFaktura
    {
        public Message AddFA(Invoice doc, string sygnaturaFV)
        {
            // Cleared so that the failure branch near the end reports only messages written by
            // helpers during this call.
            ErrMsg = string.Empty;

            // Starts as a failure; every path that succeeds or returns early builds or replaces
            // this object.
            Message msg = new Message()
            {
                Result = false,
            };

            try
            {
                int producentId = doc.FirmaId;
                // A positive ErpID on the customer is used as is; otherwise the customer is looked
                // up by tax id, email and phone within the company.
                int customerId = doc.Customer.ErpID > 0
                    ? doc.Customer.ErpID
                    : GetKontrahent(doc.Customer.TAXID, doc.Customer.Email, doc.Customer.Phone, false, doc.FirmaId);

                int nrRachunku = doc.RachunekId;
                // Read before any document exists, so the country can also be returned on the path
                // that finds an already invoiced order.
                string countryISO = GetCountryISO(customerId, (SqlConnection)Conn, (SqlTransaction)Trans);

                // Bank account fallback: first an account for the company and invoice currency,
                // and only if that still gives 0, any account of the company.
                if (nrRachunku == 0)
                {
                    nrRachunku = GetRachunek(doc.FirmaId, doc.Currency, (SqlConnection)Conn, (SqlTransaction)Trans);
                }
                if (nrRachunku == 0)
                {
                    nrRachunku = GetRachunek(doc.FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans);
                }
                // The missing ids are written back into doc itself, so the caller's Invoice object
                // holds the resolved user, employee and cash register after the call.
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

                // Holds the id of the new trade document; stays 0 until DodajDokument fills it.
                decimal? returnIdFa;

                returnIdFa = 0;

                // The context uses the same connection and takes Trans below, so LINQ calls and
                // ExecuteCommand batches all run in the caller's transaction; nothing here commits
                // or rolls back.
                using (WaproDataContext WfMagContext = new WaproDataContext((SqlConnection)Conn))
                {
                    WfMagContext.Transaction = (SqlTransaction)Trans;
                    // Timeout in seconds for every command on this context, including the long
                    // order-attaching batch.
                    WfMagContext.CommandTimeout = 500;
                    int MagazynId = doc.Magazyn;
                    // A missing invoice date falls back to the current local time.
                    DateTime _docDate = doc.InvoiceDate ?? DateTime.Now;

                    string nazwaMagazynu = GetMagazynName(MagazynId);

                    AddLogMessage($"Wybór magazynu: {nazwaMagazynu} [{MagazynId}] ", evLog: Dane.evLog, consolelog: doc.ErrorLogCmd);

                    // Floor drops the time of day, so any moment on the same calendar day gives
                    // the same integer; the fixed offset 36161 is then added to form the integer
                    // date passed to the stored procedures.
                    int dataWystawienia = Convert.ToInt32(Math.Floor(_docDate.ToOADate())) + 36161;
                    // The sale date is always the same day as the issue date.
                    int dataSprzedazy = Convert.ToInt32(Math.Floor(_docDate.ToOADate())) + 36161;

                    // With an order id, the order is first checked for an existing trade document.
                    // If one exists, its id and number are returned with IsExist set and nothing
                    // new is created.
                    if (doc.ErpId != null && doc.ErpId > 0)
                    {
                        var ordernumber = ReceiptNumber(doc.ErpId.Value);
                        if (ordernumber.ID_DOKUMENTU_HANDLOWEGO > 0)
                        {
                            AddLogMessage("Zamówienia zrealizowano: " + doc.ErpId.ToString(), evLog: Dane.evLog, consolelog: doc.ErrorLogCmd);
                            Message mmsg2 = new Message()
                            {
                                Id = ordernumber.ID_DOKUMENTU_HANDLOWEGO,
                                Result = true,
                                Msg = ordernumber.Number,
                                StackTrace = string.Empty,
                                IsExist = true,
                                KrajISO = countryISO,
                            };
                            msg = mmsg2;
                            return mmsg2;
                        }

                        // A positive warehouse id taken from the order overrides doc.Magazyn for
                        // every document created below.
                        int mag = GetMagazynId(doc.ErpId.Value);
                        if (mag > 0)
                        {
                            MagazynId = mag;
                            nazwaMagazynu = GetMagazynName(mag);
                            AddLogMessage($"Wybór magazynu (zmiana z zamówienia): {nazwaMagazynu} [{MagazynId}] ", evLog: Dane.evLog, consolelog: doc.ErrorLogCmd);
                        }
                    }

                    // Any value other than false, including true, gives "Netto"; the string is
                    // passed to the procedures as the price basis.
                    string CenyNetto = doc.CenyNetto == false ? "Brutto" : "Netto";
                    // Payment terms supply Dni, Nazwa and GEN_AUTO_ROZLICZ. The due date uses the
                    // same integer encoding as the issue date, so with Dni = 14 it equals
                    // dataWystawienia + 14.
                    var dniNaleznosci = GetDniNaleznosci(doc.PaymentId, doc.Payment, (SqlConnection)Conn, (SqlTransaction)Trans);
                    var dataPlatnosci = Convert.ToInt32(Math.Floor(_docDate.AddDays(dniNaleznosci.Dni).ToOADate())) + 36161;
                    // For PLN the rate stays 1 and the rate date stays 0; both are only replaced
                    // for other currencies.
                    decimal kurs = 1;
                    int data_kursu = 0;
                    if (doc.Currency != "PLN")
                    {
                        data_kursu = lormeVan.Set.Zamowienia.WFMAG.GetDataKursu(_docDate);
                        kurs = GetKurs(doc.Currency, data_kursu, (SqlConnection)Conn, (SqlTransaction)Trans);

                        // A foreign-currency invoice not marked KrajowawWalucie switches from
                        // signature FV to FW, which changes the document type looked up next and
                        // later sets DOK_WAL_KRAJOWY to 0.
                        if (!doc.KrajowawWalucie && sygnaturaFV == "FV")
                        {
                            sygnaturaFV = "FW";
                        }
                    }

                    // typId.Value is used directly below; a null type id throws and ends in the
                    // catch block as a failed Message.
                    decimal? typId = GetTypeId(producentId, sygnaturaFV, (SqlConnection)Conn, (SqlTransaction)Trans);

                    // Creates the header first, because the WZ and SU documents and all positions
                    // are linked to returnIdFa.
                    returnIdFa = DodajDokument(WfMagContext, doc.UserId, doc.FirmaId, MagazynId, dataWystawienia, customerId, (int)typId.Value, doc.Miejscowosc, 0);

                    var wartoscBrutto = doc.Lines.Sum(a => a.Gross * a.Qty);

                    // Type ids for both warehouse document kinds are read up front, although SU is
                    // only used when services are found.
                    decimal? typIdWZ = GetTypeIdWZ(producentId, "WZ", (SqlConnection)Conn, (SqlTransaction)Trans);
                    decimal? typIdSU = GetTypeIdWZ(producentId, "SU", (SqlConnection)Conn, (SqlTransaction)Trans);

                    decimal? returnIdSU = 0M;
                    decimal? returnIdWZ = 0M;

                    // A WZ document is always created and linked to the new header; its id comes
                    // back through returnIdWZ.
                    WfMagContext.AP_DodajWTleDokMag_Server(doc.FirmaId, returnIdFa, MagazynId, dataWystawienia, typIdWZ, customerId, 0, 1, "WZ", 'S', CenyNetto, doc.UserId, ref returnIdWZ);
                    string svp = string.Empty;
                    var haveServices = false;

                    // With an order, services are detected by a positive count from checkServices2
                    // on that order; without one, by checkServices over the invoice lines in the
                    // chosen warehouse.
                    if (doc.ErpId != null && doc.ErpId > 0)
                    {
                        haveServices = checkServices2(doc.ErpId.Value, WfMagContext) > 0;
                    }
                    else
                    {
                        haveServices = checkServices(WfMagContext, doc.Lines, MagazynId);
                    }

                    // Only with services is an SU document created. svp then carries extra SQL
                    // that moves positions whose article RODZAJ starts with 'U' and that still
                    // lack a warehouse document onto SU through @p9.
                    if (haveServices)
                    {
                        WfMagContext.AP_DodajWTleDokMag_Server(doc.FirmaId, returnIdFa, MagazynId, dataWystawienia, typIdSU, customerId, 0, 1, "WZ", 'S', CenyNetto, doc.UserId, ref returnIdSU);

                        svp = @"update pozycja_dokumentu_magazynowego set id_dok_magazynowego=@p9 from pozycja_dokumentu_magazynowego P Inner JOIN ARTYKUL A ON (A.ID_ARTYKULU = P.ID_ARTYKULU) where id_dok_handlowego=@p1 and id_dok_magazynowego is null and Left(a.RODZAJ, 1) = 'U'; "; ;
                    }

                    // Pending context changes are submitted before the raw SQL batch that reads
                    // the new documents.
                    WfMagContext.SubmitChanges();
                    bool dodajnagłówek = false;

                    // OrderERP is set on msg here so that the failure branch at the end still
                    // reports the order id.
                    if (doc.ErpId != null && doc.ErpId > 0)
                    {
                        msg.OrderERP = doc.ErpId.Value;

                        // In order, the batch clears the selection (the order id is passed as @p5
                        // and used as the session id, with usage 201), runs FIFO auto-reservation
                        // and resets do_realizacji to ordered minus realized. It then selects
                        // every order line and calls RM_DodajPozycjeZamowieniaNaDok, clears the
                        // selection again, puts non-service positions on WZ (@p8), copies currency
                        // prices from the order lines and appends svp. A positive row count marks
                        // the header for completion.
                        if (WfMagContext.ExecuteCommand(@"DECLARE
	@return_value int, @info_msg varchar(255) " + Environment.NewLine +
                   "SELECT " + Environment.NewLine +
                   "	@info_msg = N''  " + Environment.NewLine +
                    @"exec JL_OdznaczAll @p5, 201 " + Environment.NewLine +
                                        "exec RM_AutoRezerwacja @p0, 'FIFO', 3 " + Environment.NewLine +
                                        "update pozycja_zamowienia set do_realizacji=zamowiono-zrealizowano where id_zamowienia=@p0 " + Environment.NewLine +
                                        "insert into zaznaczone (id_sesji, uzycie, id) " + Environment.NewLine +
                                        "select @p5, 201, id_pozycji_zamowienia from pozycja_zamowienia where id_zamowienia = @p0; " + Environment.NewLine +
                    @"EXEC	@return_value = [dbo].[RM_DodajPozycjeZamowieniaNaDok]
		@id_zamowienia = @p0,
		@id_dokumentu = @p1,
		@data = @p2,
		@tryb_R_P = @p3,
		@dokmag_dokhan = @p4,
		@id_sesji = @p5,
		@info_msg = @p6 OUTPUT,
		@tryb_cichy = @p7
SELECT	'Return Value' = @return_value; " + Environment.NewLine
                                        + "exec JL_OdznaczAll @p5, 201; " + Environment.NewLine
                                        + "update pozycja_dokumentu_magazynowego set id_dok_magazynowego=@p8 from pozycja_dokumentu_magazynowego P Inner JOIN ARTYKUL A ON (A.ID_ARTYKULU = P.ID_ARTYKULU) where id_dok_handlowego=@p1 and id_dok_magazynowego is null and Left(a.RODZAJ, 1) <> 'U'; "
                                        + "Update pozycja_dokumentu_magazynowego set CENA_NETTO_WAL = pz.CENA_NETTO_WAL, CENA_BRUTTO_WAL=pz.CENA_BRUTTO_WAL from POZYCJA_DOKUMENTU_MAGAZYNOWEGO pf INNER JOIN POZYCJA_ZAMOWIENIA pz on (pz.ID_POZYCJI_ZAMOWIENIA = pf.ID_POZ_ZAM and pz.ID_ZAMOWIENIA=@p0) Where ID_DOK_HANDLOWEGO = @p1 " + Environment.NewLine
                                        + svp
                    , doc.ErpId.Value, returnIdFa.Value, dataWystawienia, 1, 2, doc.ErpId.Value, "", 0, returnIdWZ, returnIdSU) > 0)
                        {
                            dodajnagłówek = true;
                        }

                        // A positive result from CheckDocuments is reported as positions left
                        // without a warehouse document; the method returns there and the created
                        // documents stay in the open transaction for the caller to handle.
                        if (CheckDocuments((int)returnIdFa, WfMagContext) > 0)
                        {
                            Message mmsg2 = new Message()
                            {
                                Id = 0,
                                Result = false,
                                Msg = "W dokumencie handlowym nie przypisano wszystkim produktom dokumentu magazynowego, być może program nie mógł znaleźć usługi kosztów dostawy.",
                                StackTrace = string.Empty,
                                IsExist = false,
                            };
                            msg = mmsg2;
                            return mmsg2;
                        }

                        // Optional check: the number of invoice positions must equal the number of
                        // order lines. For example, 5 against 6 returns failure with EventID 33.
                        if (doc.InvoiceCheckOrderLinesCount)
                        {
                            int countInv = CheckCountLinesInDocuments((int)returnIdFa, WfMagContext);
                            int countOrd = CheckLinesCount(doc.ErpId.Value, WfMagContext);
                            if (countInv != countOrd)
                            {
                                Message mmsg2 = new Message()
                                {
                                    EventID = 33,
                                    Id = 0,
                                    Result = false,
                                    Msg = "Na dokumencie handlowym ilość pozycji dokumentu jest różna od ilości pozycji na zamówieniu.",
                                    StackTrace = string.Empty,
                                    IsExist = false,
                                };
                                msg = mmsg2;
                                return mmsg2;
                            }

                        }

                    }
                    else
                    {
                        // Without an order, the invoice lines are written by DodajLinieZamowienia,
                        // whose result decides whether the header is completed.
                        dodajnagłówek = DodajLinieZamowienia(WfMagContext, returnIdFa, returnIdWZ, returnIdSU, MagazynId, doc.Lines, dataWystawienia, doc.SearchHandlowy, CenyNetto, doc.SearchEAN, doc.Currency, kurs);
                    }

                    if (dodajnagłówek)
                    {
                        string numer = string.Empty;
                        byte? NumTryb = (byte?)null;
                        byte? NumPrzyrost = (byte?)null;
                        byte? NumOdnowDokResets = (byte?)null;


                        // With automatic numbering, the numbering format comes from the procedure
                        // and numer holds that format string. With manual numbering, the shop
                        // number is used as is with NumTryb 1.
                        if (!doc.NumeracjaReczna)
                        {
                            WfMagContext.JL_PobierzFormatNumeracji_Server(doc.FirmaId, 4, (int?)typId, MagazynId, ref numer, ref NumTryb, ref NumPrzyrost, ref NumOdnowDokResets);
                            WfMagContext.SubmitChanges();
                        }
                        else
                        {
                            numer = doc.NumerSklepowyFaktury;
                            NumTryb = 1;
                        }

                        decimal? iloscTowaru = 0;
                        decimal? znak = 0;
                        decimal? wartoscWaluta = 0;
                        decimal? koszt = 0;

                        // The document is summed before approval. A null first or second output is
                        // treated as positions that were not attached, and the method returns
                        // failure.
                        WfMagContext.JL_SumujDokumentHandlowy_Server(returnIdFa, 's', CenyNetto, 1, ref iloscTowaru, ref znak, ref wartoscWaluta, ref koszt);
                        if (iloscTowaru == null || znak == null)
                        {
                            msg.Result = false;
                            msg.Msg = "Błąd podczas metody SumujDokumentHandlowy, prawdopodobnie nie załączono prawidłowo zamówienia do faktury. Numer: " + doc.Numer;
                            return msg;
                        }

                        // Resets these header fields to neutral values; for a foreign currency,
                        // the next statement overwrites them with currency data.
                        WfMagContext.ExecuteCommand(@"update DOKUMENT_HANDLOWY set WYROZNIK = '', DOK_WAL_KRAJOWY = 0, ID_BANKU = 0, WEWNETRZNY = 0, PRZELICZNIK_WAL_PZ = 0, DATA_KURS_WAL_PZ = 0, ID_WYSTAWCY_GRUPAVAT = 0 where ID_DOKUMENTU_HANDLOWEGO = @p0", returnIdFa);

                        decimal? wartoscWalkul = znak;
                        decimal wartoscWalObc = 0;
                        decimal wartoscWalPl = koszt.Value;

                        if (doc.Currency != "PLN")
                        {
                            // DOK_WAL_KRAJOWY becomes 1 only when the signature stayed FV, meaning
                            // KrajowawWalucie was set; an invoice switched to FW gets 0.
                            WfMagContext.ExecuteCommand(@"Update DOKUMENT_HANDLOWY set WYROZNIK='',DOK_WAL_KRAJOWY=@p1, ID_BANKU=0, WEWNETRZNY = 0, PRZELICZNIK_WAL_PZ=@p3, DATA_KURS_WAL=@p2, DATA_KURS_WAL_PZ=@p2, ID_WYSTAWCY_GRUPAVAT = 0   Where ID_DOKUMENTU_HANDLOWEGO=@p0 ", returnIdFa, (sygnaturaFV == "FV") ? 1 : 0, data_kursu, kurs);
                        }

                        // Arguments are positional from @p0 to @p54. The four sums map as follows:
                        // iloscTowaru goes to @wartosc_netto, znak to @wartosc_brutto,
                        // wartoscWaluta to @wartosc_netto_wal and koszt to @wartosc_brutto_wal.
                        // With automatic numbering @numer is "<auto>" and @num_format is the
                        // format read earlier. For PLN, current payment is the znak sum and
                        // @podlega_pp is 3; for other currencies they are koszt and 0.
                        int returnValue = WfMagContext.ExecuteCommand(@"DECLARE
	@return_value int
EXEC    @return_value = [dbo].[JL_ZatwierdzDokumentHandlowy_Server]
        @id_dok_handl = @p0,
        @id_typu = @p1,
        @numer = @p2,
        @num_format = @p3,
        @num_okresnumeracji = @p4,
        @num_auto = @p5,
        @num_niezalezna = @p6,
        @id_firmy = @p7,
        @id_mag = @p8,
        @forma_platnosci = @p9,
        @miejsce = @p10,
        @data_wplywu = @p11,
        @data_wystawienia =  @p12,
        @data_sprzedazy =  @p13,
        @id_kontrahenta =  @p14,
        @id_platnika =  @p15,
        @odebral =  @p16,
        @uwagi =  @p17,
        @rabat =  @p18,
        @znak =  @p19,
        @termin_plat =  @p20,
        @zaliczka = @p21,
        @wplata_biezaca = @p22,
        @wplata_biezaca_wal = @p23,
        @wartosc_netto = @p24,
        @znak_wn = @p25,
        @wartosc_brutto = @p26,
        @dok_wal = @p27,
        @sym_wal = @p28,
        @przelicznik_wal = @p29,
        @data_kursu_wal = @p30,
        @wartosc_netto_wal = @p31,
        @wartosc_brutto_wal = @p32,
        @rodzaj_dok = @p33,
        @brutto_netto = @p34,
        @fifo_lifo = @p35,
        @przeliczaj_ceny = @p36,
        @id_dok_korygowanego = @p37,
        @fiskalny_ok = @p38,
        @id_kasy = @p39,
        @id_uzytkownika = @p40,
        @id_pracownika = @p41,
        @tryb_rejestracji = @p42,
        @id_rachunku = @p43,
        @potwierdzony_ue = @p44,
        @trojstronny_ue = @p45,
        @id_fzal_org = @p46,
        @uproszczony = @p47,
        @zaliczka_odroczona = @p48,
        @data_otrzymania = @p49,
        @kraj_ewidencji_vat = @p50,
        @numer_zewnetrzny =  @p51,
        @podlega_pp =  @p52 ,
        @data_uzgodnienia_korekty =  @p53 ,
        @korekta_uzgodniona  =  @p54 
SELECT  'Return Value' = @return_value", returnIdFa, typId,
                                        (doc.NumeracjaReczna) ? numer : "<auto>",
                                        numer, NumTryb,
                                        (doc.NumeracjaReczna ? 2 : 1), //@num_auto
                                        (doc.IsIndependent ? 2 : 1),
                                        doc.FirmaId, MagazynId, dniNaleznosci.Nazwa,
                                        doc.Miejscowosc, dataWystawienia, dataWystawienia, dataWystawienia, customerId, customerId, "", doc.Uwaga, 0,
                                        (byte)2, dataPlatnosci, wartoscWalObc,
                                        (doc.Currency != "PLN") ? wartoscWalPl : wartoscWalkul, wartoscWalPl, iloscTowaru ?? 0,
                                        (byte)2, wartoscWalkul ?? 0, 
                                        (byte)((doc.Currency != "PLN") ? 1 : 0),
                                        (doc.Currency != "PLN") ? doc.Currency : "", (doc.Currency != "PLN") ? kurs : 1M, (doc.Currency != "PLN") ? data_kursu : 0,
                                        wartoscWaluta ?? 0,
                                        koszt ?? 0, //@wartosc_brutto_wal
                                        's', CenyNetto, "FIFO",
                                        (byte)0, 0, (byte)0, doc.FiscalDevice, doc.UserId,
                                        doc.PracownikId, (byte)0,
                                        nrRachunku, 1, 0, 0, 0, 0, dataSprzedazy,
                                        "PL", "",
                                        (doc.Currency != "PLN") ? (byte)0 : (byte)3, //@podlega_pp
                                        dataSprzedazy, 0);

                        // A settlement is generated only when the payment form enables it. The
                        // amount is znak for PLN and koszt with the currency symbol otherwise.
                        if (dniNaleznosci.GEN_AUTO_ROZLICZ > 0)
                        {
                            WfMagContext.ExecuteCommand("DECLARE\t@return_value int EXEC\t@return_value = [dbo].[AP_GenerujRozliczenieDokumentuHandlowego]         @id_firmy = @p0,        @id_mag = @p1,        @id_dok_handl = @p2,        @wplata_biezaca = @p3,        @sym_wal = @p4,        @zaliczka = @p5,                @id_kasy = @p6,        @id_rachunku = @p7,        @id_uzytkownika = @p8,        @id_pracownika = @p9,        @znak_wn = @p10 SELECT\t'Return Value' = @return_value ", doc.FirmaId, MagazynId, returnIdFa, (doc.Currency != "PLN") ? wartoscWalPl : znak, (doc.Currency != "PLN") ? doc.Currency : "", 0, doc.FiscalDevice, nrRachunku, doc.UserId, doc.PracownikId, 2);
                        }

                        // For each custom field, the name is checked against the trade document
                        // table. An empty checked name or an empty value skips the field, and the
                        // first failed update returns failure with the invoice id.
                        if (doc.PolaWlasne != null && doc.PolaWlasne.Count > 0)
                        {
                            foreach (var item in doc.PolaWlasne)
                            {
                                string pole = erp_api.wapro.sys.CheckCustomerField(item.Pole, "Dokument_handlowy", (SqlConnection)Conn,
                                                    (SqlTransaction)Trans);
                                if (!string.IsNullOrEmpty(pole) && !string.IsNullOrEmpty(item.Wartosc))
                                {
                                    if (!ZmienPoleWlasne(WfMagContext, (int)returnIdFa, pole, item.Wartosc))
                                    {
                                        ErrMsg = string.Format("Błąd dodawaniu pola własnego *{0}* dla Faktury  o wartości *{1}*", pole, item.Wartosc);
                                        return new Message
                                        {
                                            Id = (int)returnIdFa,
                                            Result = false,
                                            Msg = ErrMsg,
                                            StackTrace = string.Empty
                                        };
                                    }
                                }

                                // With AddFieldToWZ, the same field is also checked against the
                                // warehouse document table and written to the WZ; a failure there
                                // returns the WZ id instead.
                                if (doc.AddFieldToWZ)
                                {
                                    string poleWZ = erp_api.wapro.sys.CheckCustomerField(item.Pole, "Dokument_Magazynowy", (SqlConnection)Conn,
                                       (SqlTransaction)Trans);

                                    if (!string.IsNullOrEmpty(poleWZ) && !string.IsNullOrEmpty(item.Wartosc))
                                    {
                                        if (!ZmienPoleWlasneWZ(WfMagContext, (int)returnIdWZ, poleWZ, item.Wartosc))
                                        {
                                            ErrMsg = string.Format("Błąd dodawaniu pola własnego *{0}* dla WZ o wartości *{1}*", poleWZ, item.Wartosc);
                                            return new Message
                                            {
                                                Id = (int)returnIdWZ,
                                                Result = false,
                                                Msg = ErrMsg,
                                                StackTrace = string.Empty
                                            };
                                        }
                                    }
                                }
                            }
                        }

                        // A receipt number is assigned only to a retail invoice with no tax id, in
                        // PLN, for country PL.
                        if (doc.IsRetailInvoice && string.IsNullOrEmpty(doc.TAXID) && doc.Currency.ToUpper() == "PLN" && doc.Country.ToUpper() == "PL")
                        {
                            
                                WfMagContext.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[RM_NadajNumerParagonu]        @id_dok_handl = @p0 SELECT  'Return Value' = @return_value", returnIdFa);
                            
                        }

                        // The WZ number and all three ids go into the success message; OrderERP is
                        // 0 when there was no order.
                        string numerWZ = GetNumerWZ((int)returnIdWZ, (SqlConnection)Conn, (SqlTransaction)Trans);
                        Message mmsg2 = new Message()
                        {
                            Id = (int)returnIdFa,
                            Result = true,
                            Msg = numer,
                            StackTrace = string.Empty,
                            WZId = (int)returnIdWZ,
                            SUId = (int)returnIdSU,
                            KrajISO = countryISO,
                            NumerWZ = numerWZ,
                            OrderERP = doc.ErpId ?? default,
                        };
                        msg = mmsg2;
                    }
                    else
                    {
                        // ErrMsg carries whatever a helper wrote during this call, or stays empty.
                        msg.Result = false;
                        msg.Msg = ErrMsg;

                        msg.OrderERP = doc.ErpId ?? default;

                        // A message that contains the insufficient-stock phrase is tagged with
                        // EventID 34 so callers can tell it apart.
                        if (ErrMsg.Contains("Na magazynie nie ma wystarczającej ilości towaru"))
                        {
                            msg.EventID = 34;
                        }

                    }
                }

                // Only reached on paths that did not return early. On success, Msg is replaced
                // with the number stored for the document, so automatic numbering yields the real
                // number instead of a format.
                if (msg.Result)
                {
                    msg.Msg = GetNumer((int)returnIdFa, (SqlConnection)Conn, (SqlTransaction)Trans);
                }
            }
            catch (Exception exc)
            {
                // Any exception becomes a failed Message with its stack trace; nothing is
                // rethrown, and Trans is left for the caller.
                ErrMsg = exc.Message;
                msg = new Message()
                {
                    Result = false,
                    Msg = exc.Message,
                    StackTrace = exc.StackTrace,
                };
            }
            return msg;
        }

        /// <summary>
        /// Wysyłka dokumentu handlowego do KSeF (Wapro Mag 9.10.6+).
        /// </summary>
        public Message MakeKSeF(KSeFInput input)
        {
            // Result starts and stays true on every path, including skipped sends and caught
            // exceptions, which are only logged; NumberKsef and MsgKsef carry the outcome.
            Message msg = new Message() { Result = true };

            try
            {
                // A document without a tax id is skipped unless SendDetalToKsef asks for retail
                // documents to be sent too.
                if (string.IsNullOrWhiteSpace(input.TAXID) && !input.SendDetalToKsef)
                {
                    return msg;
                }

                // Without a positive invoice kind and SendToKsef, nothing is sent and MsgKsef is
                // set to "Brak".
                if (input.RodzajFakturyKsef > 0 && input.SendToKsef)
                {
                    // A separate connection built from the same connection string is not enlisted
                    // in Trans, so these statements do not take part in the caller's transaction.
                    using (SqlConnection conn = new SqlConnection(((SqlConnection)Conn).ConnectionString))
                    {
                        conn.Open();
                        using (WaproDataContext db = new WaproDataContext(conn))
                        {
                            db.CommandTimeout = 500;

                            // Sprawdzenie wersji Wapro Mag
                            string wapromagver = db.ExecuteQuery<string>(
                                "SELECT TOP 1 PRGWER FROM [WAPRODBSTATE] WHERE PRGNAZWA LIKE '%wapro mag%'")
                                .FirstOrDefault();

                            Version version;
                            if (string.IsNullOrEmpty(wapromagver) || !Version.TryParse(wapromagver, out version) || version < new Version(9, 10, 6))
                            {
                                return msg;
                            }

                            // Oznaczenie dokumentu jako KSeF
                            db.ExecuteCommand("UPDATE DOKUMENT_HANDLOWY SET DOK_KSEF = 1, DATA_BLOKADY_WIERSZA = GETDATE() WHERE ID_DOKUMENTU_HANDLOWEGO = @p0", input.DokumentId);

                            // Buforowanie dokumentu
                            var bufResult = db.ExecuteQuery<BuforowanieDoBufora>(
                                "DECLARE @bufId bigint, @errMsg varchar(max); " +
                                "EXEC BUF_EksportujDokumentDoBufora 'DH', @p0, @p1, @errMsg OUTPUT, @bufId OUTPUT, 0, 0; " +
                                "SELECT ISNULL(@bufId, 0) AS BufId, ISNULL(@errMsg, '') AS ErrMsg",
                                input.DokumentId, input.UserId).FirstOrDefault();

                            // A missing row or a BufId of 0 or less is only logged; the method
                            // returns without sending.
                            if (bufResult == null || bufResult.BufId <= 0)
                            {
                                string errMsg = bufResult?.ErrMsg ?? "Brak ID bufora";
                                AddLogMessage($"Nie dodano dokumentu do bufora KSeF: {errMsg}", evLog: Dane.evLog, consolelog: input.ErrorLogCmd);
                                return msg;
                            }
                            else
                            {
                                AddLogMessage("Dodano dokument do bufora KSeF.", evLog: Dane.evLog, consolelog: input.ErrorLogCmd);
                            }

                            long bufId = bufResult.BufId;

                            // Wysyłka dokumentu
                            int blId = db.ExecuteQuery<int>(
                                "EXEC BL_DokumentWyslij @p0, @p1, @p2, 1, 0",
                                input.FirmaId, bufId, input.UserId).FirstOrDefault();

                            AddLogMessage($"BL_DokumentWyslij wykonana, BL ID: {blId}", evLog: Dane.evLog, consolelog: input.ErrorLogCmd);

                            // Oczekiwanie na odpowiedź KSeF
                            for (int attempt = 0; attempt <= input.MaxSendAttemptstoKsef; attempt++)
                            {
                                if (attempt > 0) System.Threading.Thread.Sleep(5000);

                                string ksefId = db.ExecuteQuery<string>("SELECT TOP 1 ISNULL(KSEF_ID, '') FROM DOKUMENT_HANDLOWY_KSEF WHERE ID_DOKUMENTU_HANDLOWEGO = @p0", input.DokumentId).FirstOrDefault();
                                if (!string.IsNullOrEmpty(ksefId))
                                {
                                    msg.NumberKsef = ksefId;
                                    AddLogMessage($"Numer KSeF: {ksefId} (próba {attempt + 1})", evLog: Dane.evLog, consolelog: input.ErrorLogCmd);
                                    break;
                                }
                            }
                        }
                    }
                }
                else {
                    msg.MsgKsef = "Brak";
                }
            }
            catch (Exception exc)
            {
                AddLogMessage($"Błąd wysyłki dokumentu do KSeF: {exc.Message}", evLog: Dane.evLog, consolelog: input.ErrorLogCmd);
            }

            return msg;
        }

        /// <summary>
        /// The column name pole is placed into the SQL text, while the value and document id go as
        /// parameters. Any exception returns false with ErrMsg set, and an update that touches no
        /// rows still counts as success.
        /// </summary>
        private bool ZmienPoleWlasne(WaproDataContext db, int idDokumentu, string pole, string wartosc)
        {
            bool returnValue = false;

            try
            {
                int value = db.ExecuteCommand(string.Format(@"Update [dbo].[DOKUMENT_HANDLOWY] set {0}=@p0 Where [ID_DOKUMENTU_HANDLOWEGO]=@p1", pole), wartosc, idDokumentu);

                returnValue = true;
            }
            catch (Exception exc)
            {
                ErrMsg = "Błąd przy dodawaniu pola do dokumentu handlowego do zamówienia. Opis: " + exc.Message;
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Works like ZmienPoleWlasne but updates DOKUMENT_MAGAZYNOWY by ID_DOK_MAGAZYNOWEGO.
        /// </summary>
        private bool ZmienPoleWlasneWZ(WaproDataContext db, int idDokumentu, string pole, string wartosc)
        {
            bool returnValue = false;

            try
            {
                int value = db.ExecuteCommand(string.Format(@"Update [dbo].[DOKUMENT_MAGAZYNOWY] set {0}=@p0 Where [ID_DOK_MAGAZYNOWEGO]=@p1", pole), wartosc, idDokumentu);

                returnValue = true;
            }
            catch (Exception exc)
            {
                ErrMsg = "Błąd przy dodawaniu pola do dokumentu handlowego do zamówienia. Opis: " + exc.Message;
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Writes the given number into the Numer column of the trade document; exceptions return
        /// false with ErrMsg set, and the affected row count is not checked.
        /// </summary>
        private bool ZmienNumerNaReczny(WaproDataContext db, int idDokumentu, string numer)
        {
            bool returnValue = false;

            try
            {
                int value = db.ExecuteCommand(@"Update [dbo].[DOKUMENT_HANDLOWY] set Numer=@p0 Where [ID_DOKUMENTU_HANDLOWEGO]=@p1", numer, idDokumentu);

                returnValue = true;
            }
            catch (Exception exc)
            {
                ErrMsg = "Błąd przy dodawaniu pola do dokumentu handlowego do zamówienia. Opis: " + exc.Message;
                returnValue = false;
            }
            return returnValue;
        }

        /// <summary>
        /// Creates the trade document header through JL_DodajParagonServer_Pre and submits the
        /// context. The id comes back through the ref argument, so 0 is returned if the procedure
        /// leaves it unchanged.
        /// </summary>
        private decimal? DodajDokument(WaproDataContext WfMagContext, int uzytkownikId, int firmaId, int magazynId, int dataWystawienia, int kontrahentId, int typId, string miejsce,
                                       byte trybrejestracji)
        {
            decimal? returnId;

            returnId = 0M;
            WfMagContext.JL_DodajParagonServer_Pre(uzytkownikId, magazynId, firmaId, dataWystawienia, kontrahentId, typId, miejsce, ref returnId, trybrejestracji);
            WfMagContext.SubmitChanges();

            return returnId;
        }
    }
}
