/*
 * Creates outgoing warehouse release documents (WZ) in the ERP database for an incoming invoice,
 * optionally with a companion service document (SU), and routes each invoice request by its type.
 * AddInvoice sends type 3 to AddWZ and the other types to their own builders. AddWZ fills in
 * missing customer, account, user, employee and till ids, creates each header through
 * DodajDokumentMag (a stored procedure call followed by a GetWZID read-back), then loads positions
 * either from an ERP order through a SQL batch or from the invoice lines, and finally sums,
 * numbers and approves each document. Every query runs on the instance's Conn and Trans, so later
 * reads see rows written earlier in the same call. CheckWZ lists numbered warehouse documents
 * already linked to an order and serves as a fallback result when summing fails.
 */
using lormeVan.Set.Zamowienia;
using erp_api;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace lormeVan.Set.Faktury
{
    partial class WFMAG : IFaktura
    {
        #region Pobranie WZ

        /// <summary>
        /// Returns one entry per numbered warehouse document that holds at least one position tied
        /// to the given order id; the GROUP BY collapses the many positions of one document into a
        /// single row. On any exception it returns an empty list instead of throwing, so callers
        /// only have to test Count.
        /// </summary>
        public static List<CheckDok> CheckWZ(int dokument, System.Data.SqlClient.SqlConnection Conn, System.Data.SqlClient.SqlTransaction Trans)
        {
            List<CheckDok> dok = new List<CheckDok>();
            try
            {
                // The context is bound to the caller's connection and transaction so it can see
                // warehouse documents written earlier in the same uncommitted transaction.
                using (WaproDataContext dc = new WaproDataContext(Conn))
                {
                    dc.Transaction = Trans;
                    var csel = dc.ExecuteQuery<CheckDok>("Select Cast(m.ID_DOK_MAGAZYNOWEGO as int) as [Id], m.NUMER as [Numer] from POZYCJA_DOKUMENTU_MAGAZYNOWEGO P INNER JOIN DOKUMENT_MAGAZYNOWY M on(M.ID_DOK_MAGAZYNOWEGO = P.ID_DOK_MAGAZYNOWEGO) INNER JOIN POZYCJA_ZAMOWIENIA PZ ON(P.ID_POZ_ZAM = PZ.ID_POZYCJI_ZAMOWIENIA) Where  PZ.ID_ZAMOWIENIA = @p0 and m.Numer is not null Group BY m.ID_DOK_MAGAZYNOWEGO, m.NUMER  ", dokument).ToList();
                    if (csel != null && csel.Count() > 0)
                    {
                        dok = csel.ToList();
                    }
                }
            }
            catch
            {
                // The exception is swallowed here, so a failing query and "no documents" look the
                // same to the caller.
                dok = new List<CheckDok>();
            }
            return dok;
        }

        public static int GetWZID(int id_Konrahenta, int id_Mag, int typId, int uzytkownikId, System.Data.SqlClient.SqlConnection Conn, System.Data.SqlClient.SqlTransaction Trans)
        {
            int id = 0;

            using (WaproDataContext dc = new WaproDataContext(Conn))
            {
                // Without sharing the transaction, the header inserted in the still-open
                // transaction would not be visible to this read.
                dc.Transaction = Trans;
                var cid = dc.ExecuteQuery<int>("Select TOP 1 CAST(ID_DOK_MAGAZYNOWEGO as INT) from [dbo].[DOKUMENT_MAGAZYNOWY] Where [ID_MAGAZYNU]=@p1 AND [ID_KONTRAHENTA]=@p0 and ID_UZYTKOWNIKA= @p2 and ID_TYPU= @p3 ORDER BY ID_DOK_MAGAZYNOWEGO DESC", id_Konrahenta, id_Mag, uzytkownikId, typId).ToList();
                if (cid != null)
                {
                    id = cid.FirstOrDefault();
                }
            }
            return id;
        }

        #endregion

        #region Obsługa DMUOT
        /// <summary>
        /// Creates a warehouse header with wycena "S", trybrejestracji and marzowy 0 and order id 0
        /// (idzam is not passed on), then returns its id by reading back the newest matching row. The przychod flag sets income to 1 and
        /// outgoing to the opposite.
        /// </summary>
        public static int DodajDokumentMag(erp_api.WaproDataContext WfMagContext, System.Data.SqlClient.SqlConnection Conn, System.Data.SqlClient.SqlTransaction Trans, int uzytkownikId, string typString, int magazynId, int dataWystawienia, int kontrahentId, int typId, bool przychod, string bruttoNetto, decimal? idzam)
        {
            // The caller's context is used directly rather than a new one, so the procedure call
            // joins whatever connection and transaction that context already carries.
            erp_api.WaproDataContext dc2 = WfMagContext;
            int? idmag = magazynId;
            int? iddata = dataWystawienia;
            int? idtypu = typId;
            int? idkontr = kontrahentId;
            int? idmagdoc = 0;
            // przychod true gives przychod1 = 1 and rozchod = 0; false (the WZ and SU case in
            // AddWZ) gives 0 and 1.
            byte? przychod1 = Convert.ToByte(przychod == true ? 1 : 0);
            byte? rozchod = Convert.ToByte(przychod == true ? 0 : 1);
            string rodzaj = typString;
            string wycena = "S";
            string brutto = bruttoNetto;
            int? uid = uzytkownikId;
            byte? trybrejestracji = 0;
            byte? marzowy = 0;
            dc2.JL_DodajDokumentMagazynowy(idmag, iddata, idtypu, idkontr, idmagdoc, przychod1, rozchod, rodzaj, wycena, brutto, uid, trybrejestracji, marzowy, 0);
            // The id comes from a second query rather than from the procedure, so two headers with
            // the same customer, warehouse, type and user created in between would make this
            // return the later one.
            return GetWZID(kontrahentId, magazynId, typId, uzytkownikId, Conn, Trans);
        }
        #endregion

        /// <summary>
        /// Builds a WZ for one invoice and returns a Message whose Result tells success. Order of
        /// work: resolve ids, short-circuit if the order already has a trade document, create the
        /// WZ header (and an SU header when services are present), add positions, then for each
        /// header sum, number and approve. Most early exits return a failure Message instead of
        /// throwing; the outer catch turns exceptions into a failure Message too.
        /// </summary>
        private Message AddWZ(Invoice doc)
        {
            int zmianaZnaku = -1;
            ErrMsg = string.Empty;
            // Starting with Result false means any path that leaves rm untouched reports failure.
            Message rm = new Message { Result = false };
            try
            {
                int firmaId = doc.FirmaId;
                // An ErpID of 0 or less triggers a lookup by tax id, email and phone within the
                // company.
                int kontrahenId = doc.Customer.ErpID > 0 ? doc.Customer.ErpID : GetKontrahent(doc.Customer.TAXID, doc.Customer.Email, doc.Customer.Phone, false, firmaId);
                int rachunekId = doc.RachunekId;
                string isoKraj = GetCountryISO(kontrahenId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                // Account lookup falls back in two steps: first by company and currency, then, if
                // that still yields 0, by company alone.
                if (rachunekId == 0)
                {
                    rachunekId = GetRachunek(doc.FirmaId, doc.Currency, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }
                if (rachunekId == 0)
                {
                    rachunekId = GetRachunek(doc.FirmaId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }

                // User, employee and fiscal till ids are filled in only when the invoice carries 0
                // or a negative value, and they are written back onto doc so later steps and the
                // approval call use them.
                if (doc.UserId <= 0)
                {
                    doc.UserId = GetUserId((System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }
                if (doc.PracownikId <= 0)
                {
                    doc.PracownikId = GetPracownkId(doc.FirmaId, doc.UserId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }
                if (doc.FiscalDevice <= 0)
                {
                    doc.FiscalDevice = GetKasaId(doc.FirmaId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }

                decimal? tnid = 0;
                using (erp_api.WaproDataContext dc = new erp_api.WaproDataContext((System.Data.SqlClient.SqlConnection)Conn))
                {
                    dc.Transaction = (System.Data.SqlClient.SqlTransaction)Trans;
                    // CommandTimeout is in seconds, so each command on this context may run for up
                    // to 500 seconds.
                    dc.CommandTimeout = 500;

                    // If the invoice is tied to an ERP order that already has a trade document,
                    // the existing document's id and number are returned with IsExist set, and no
                    // warehouse documents are created.
                    if (doc.ErpId != null && doc.ErpId > 0)
                    {
                        var kc = ReceiptNumber(doc.ErpId.Value);

                        if (kc.ID_DOKUMENTU_HANDLOWEGO > 0)
                        {
                            rm.Id = kc.ID_DOKUMENTU_HANDLOWEGO;
                            rm.Result = true;
                            rm.Msg = kc.Number;
                            rm.StackTrace = string.Empty;
                            rm.IsExist = true;
                            return rm;
                        }
                    }

                    // This "Netto" or "Brutto" string is passed unchanged to header creation,
                    // summing and approval, so all three use the same price basis.
                    string cenyNetto = doc.CenyNetto ? "Netto" : "Brutto";
                    DateTime r = doc.InvoiceDate ?? DateTime.Now;
                    // Day count taken from the OLE Automation date plus a fixed offset; for a date
                    // whose OADate is 45000.6 the floor is 45000 and the stored value is 81161.
                    // The same value is used for header, positions, approval and the VAT date.
                    int dataWystawienia1 = Convert.ToInt32(Math.Floor(r.ToOADate())) + 36161;
                    int datasprzedazy = Convert.ToInt32(Math.Floor(r.ToOADate()));
                    var dniNaleznosci = GetDniNaleznosci(doc.PaymentId, doc.Payment, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                    // Payment due date is the invoice date plus the day count returned for the
                    // payment method.
                    DateTime terminPlatnosci = r.AddDays(dniNaleznosci.Dni);
                    int terminPlatnosci1 = Convert.ToInt32(Math.Floor(terminPlatnosci.ToOADate()));

                    // q stays 1 for PLN; for any other code (the comparison is case-sensitive) the
                    // rate for the date from GetDataKursu is looked up and later passed to
                    // DodajLinieZamowienia.
                    decimal q = 1;
                    int data = 0;
                    if (doc.Currency != "PLN")
                    {
                        data = lormeVan.Set.Zamowienia.WFMAG.GetDataKursu(r);
                        q = GetKurs(doc.Currency, data, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                    }
                    // typWZ must be non-null here; its Value is cast to int for the header and for
                    // the numbering lookup.
                    decimal? typWZ = GetTypeIdWZ(firmaId, "WZ", (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);

                    // Created as outgoing (przychod false); tnid is the id read back by GetWZID,
                    // or 0 if none was found.
                    tnid = DodajDokumentMag(dc, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans, doc.UserId, "WZ", doc.Magazyn, dataWystawienia1, kontrahenId, (int)typWZ.Value, false, cenyNetto, doc.ErpId);

                    decimal sumnetto = doc.Lines.Sum(a => (a.Gross * a.Qty));
                    // nid and suid are the document type ids of WZ and SU; nid becomes @id_typu in
                    // the WZ approval and suid is used for the SU header, numbering and approval.
                    decimal nid = GetTypeIdWZ(firmaId, "WZ", (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                    decimal? suid = GetTypeIdWZ(firmaId, "SU", (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);

                    bool servicesExist = false;

                    decimal? sutId = null;
                    // An SU header is created only when AddSU2WZ is set and services exist: for an
                    // order-based invoice, checkServices2 counts them in the ERP order; otherwise
                    // checkServices inspects the invoice lines for the given warehouse.
                    if (doc.AddSU2WZ)
                    {
                        if (doc.ErpId != null && doc.ErpId > 0)
                        {
                            servicesExist = checkServices2(doc.ErpId.Value, dc) > 0;
                        }
                        else
                        {
                            servicesExist = checkServices(dc, doc.Lines, doc.Magazyn);
                        }
                        if (servicesExist == true)
                        {
                            sutId = DodajDokumentMag(dc, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans, doc.UserId, "SU", doc.Magazyn, dataWystawienia1, kontrahenId, (int)suid.Value, false, cenyNetto, doc.ErpId);
                        }
                    }
                    // Pending context changes are flushed before the raw SQL batch below, which
                    // works on the new header rows.
                    dc.SubmitChanges();
                    bool lines = false;
                    // Order-based path. The batch clears the session's selection, auto-reserves
                    // stock FIFO, resets do_realizacji to ordered minus realized, selects every
                    // non-service order line, and moves the selected lines onto the WZ. The order
                    // id doubles as the session id (@p5). A positive affected-row count is taken
                    // to mean positions were added.
                    if (doc.ErpId != null && doc.ErpId > 0)
                    {
                        if (dc.ExecuteCommand(@"
DECLARE	@return_value int, @info_msg varchar(255) 
SELECT	@info_msg = N''  
exec JL_OdznaczAll @p5, 201 " +
Environment.NewLine + @"exec RM_AutoRezerwacja @p0, 'FIFO', 3 " + Environment.NewLine + @"update pozycja_zamowienia set do_realizacji=zamowiono-zrealizowano where id_zamowienia=@p0 " +
Environment.NewLine + @"insert into zaznaczone (id_sesji, uzycie, id) " + Environment.NewLine + @"select @p5, 201, PZ.id_pozycji_zamowienia from pozycja_zamowienia PZ Inner JOIN ARTYKUL A ON (A.ID_ARTYKULU=PZ.ID_ARTYKULU AND A.RODZAJ<>'Usługa')where PZ.id_zamowienia = @p0; " + Environment.NewLine + 
@"EXEC	@return_value = [dbo].[RM_DodajPozycjeZamowieniaNaDok]
		@id_zamowienia = @p0,
		@id_dokumentu = @p1,
		@data = @p2,
		@tryb_R_P = @p3,
		@dokmag_dokhan = @p4,
		@id_sesji = @p5,
		@info_msg = @p6 OUTPUT,
		@tryb_cichy = @p7

SELECT	'Return Value' = @return_value; ", doc.ErpId, tnid, dataWystawienia1, 1, 1, doc.ErpId, string.Empty, 0, tnid) > 0) // Pobiera WZ
                        {
                            lines = true;
                        }
                        // Called with the new WZ id before the completeness check.
                        GetPozycje((int)tnid.Value, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                        // A nonzero count from CheckDocuments2 ends the call with a failure
                        // message before numbering and approval, so the WZ header stays
                        // unapproved.
                        if (CheckDocuments2((int)tnid.Value, dc) > 0)
                        {
                            rm = new Message { Id = 0, Result = false, Msg = "W dokumencie magazynowym nie przypisano wszystkim produktom dokumentu magazynowego, być może program nie mógł znaleźć usługi kosztów dostawy.", StackTrace = string.Empty, IsExist = false };
                            return rm;
                        }
                        // Same batch as above but selecting only service lines (RODZAJ =
                        // 'Usługa'), the exact complement of the WZ selection, and targeting the
                        // SU header. Its result is not examined, so lines reflects the WZ step
                        // alone.
                        if (sutId != null) // Pobiera SU
                        {
                            dc.ExecuteCommand(@"
DECLARE	@return_value int, @info_msg varchar(255) 
SELECT	@info_msg = N''  
exec JL_OdznaczAll @p5, 201 " +
Environment.NewLine + @"exec RM_AutoRezerwacja @p0, 'FIFO', 3 " + Environment.NewLine + @"update pozycja_zamowienia set do_realizacji=zamowiono-zrealizowano where id_zamowienia=@p0 " +
Environment.NewLine + @"insert into zaznaczone (id_sesji, uzycie, id) " + Environment.NewLine + @"select @p5, 201, PZ.id_pozycji_zamowienia from pozycja_zamowienia PZ Inner JOIN ARTYKUL A ON (A.ID_ARTYKULU=PZ.ID_ARTYKULU AND A.RODZAJ='Usługa')where PZ.id_zamowienia = @p0; " + Environment.NewLine +
@"EXEC	@return_value = [dbo].[RM_DodajPozycjeZamowieniaNaDok]
		@id_zamowienia = @p0,
		@id_dokumentu = @p1,
		@data = @p2,
		@tryb_R_P = @p3,
		@dokmag_dokhan = @p4,
		@id_sesji = @p5,
		@info_msg = @p6 OUTPUT,
		@tryb_cichy = @p7

SELECT	'Return Value' = @return_value; ", doc.ErpId, sutId, dataWystawienia1, 1, 1, doc.ErpId, string.Empty, 0, sutId);
                        }
                    }
                    else
                    {
                        // Bezpośrednie dodawanie produktów na dokument magazynowy.
                        lines = DodajLinieZamowienia(dc, 0, tnid, sutId, doc.Magazyn, doc.Lines, dataWystawienia1, doc.SearchHandlowy, cenyNetto, doc.SearchEAN, doc.Currency, q);
                    }

                    // Numbering, summing and approval run only when positions were added;
                    // otherwise the call fails with ErrMsg.
                    if (lines)
                    {
                        string numer = string.Empty;
                        byte? typdnumeracji = null;
                        byte? niezalezny = null;
                        byte? okresnumeracji = null;
                        // Automatic numbering asks the server for the format for this company, WZ
                        // type and warehouse; manual numbering uses the shop invoice number with
                        // typdnumeracji 1.
                        if (!doc.NumeracjaReczna)
                        {
                            dc.JL_PobierzFormatNumeracji_Server(doc.FirmaId, 1, (int)typWZ.Value, doc.Magazyn, ref numer, ref typdnumeracji, ref niezalezny, ref okresnumeracji);
                            dc.SubmitChanges();
                        }
                        else
                        {
                            numer = doc.NumerSklepowyFaktury;
                            typdnumeracji = 1;
                        }
                        decimal? sumNetto = 0;
                        decimal? sumBrutto = 0;
                        // Totals are returned through the ref arguments; a null total is treated
                        // as a sign that no positions reached the document.
                        dc.JL_SumujDokumentMagazynowy_Server((int)tnid.Value, "WZ", cenyNetto, 1, ref sumNetto, ref sumBrutto);
                        // Before reporting failure for an order-based invoice, CheckWZ is tried:
                        // if the order already has a numbered warehouse document, its id and
                        // number are returned as a success.
                        if (sumNetto == null || sumBrutto == null)
                        {
                            if (doc.ErpId != null && doc.ErpId > 0)
                            {
                                var cs = CheckWZ(doc.ErpId.Value, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                                if (cs != null && cs.Count > 0)
                                {
                                    rm = new Message
                                    {
                                        Id = cs.FirstOrDefault().ID,
                                        Result = true,
                                        Msg = cs.FirstOrDefault().Numer,
                                        StackTrace = string.Empty,
                                        WZId = cs.FirstOrDefault().ID,
                                        SUId = 0,
                                        KrajISO = isoKraj,
                                        NumerWZ = cs.FirstOrDefault().Numer
                                    };
                                    return rm;
                                }
                            }

                            rm.Result = false;
                            rm.Msg = "Błąd podczas metody SumujDokumentMaGAZYNOWY, prawdopodobnie nie załączono prawidłowo zamówienia do faktury. + Numer: " + doc.Numer;
                            return rm;
                        }
                        dc.SubmitChanges();
                        // Approves the WZ as outgoing (przychod 0, rozchod 1) with the computed
                        // totals, the format or manual number as @num_format, automatic numbering
                        // flag 1, and the resolved till, user and employee. The integer return
                        // value is not read back.
                        dc.ExecuteCommand(@"DECLARE	@return_value int
EXEC    @return_value = [dbo].[JL_ZatwierdzDokumentMagazynowy_Server]
        @id_dok_mag= @p0,
        @id_typu = @p1,
        @rodzaj_dok = @p2,
        @data = @p3,
        @id_kontr  = @p4,
        @id_mag_doc = @p5,
        @przychod = @p6,
        @rozchod  = @p7,
        @suma_netto = @p8,
        @suma_brutto  = @p9,
        @id_dok_handl = @p10,
        @numer = @p11,
        @num_format = @p12,
        @num_okresnumeracji = @p13,
        @num_auto =  @p14,
        @num_niezalezny =  @p15,
        @id_firmy  =  @p16,
        @id_mag =  @p17,
        @brutto_netto =  @p18,
        @dh_suma_netto =  @p19,
        @dh_suma_brutto =  @p20,
        @przeliczaj_ceny =  @p21,
        @dodaj_ceny_MM = @p22,
        @aktualizuj_ceny_sprz_MM = @p23,
        @id_kasy = @p24,
        @wplata_biezaca = @p25,
        @zaliczka  = @p26,
        @id_uzytkownika = @p27,
        @id_pracownika = @p28,
        @uwagi = @p29,
        @ro_id = @p30,
        @ro_forma = @p31,
        @ro_termin = @p32,
        @errmsg = @p33,
        @data_vat = @p34,
        @odlozony_mp = @p35,
        @podlega_pp = @p36 ;
SELECT  'Return Value' = @return_value", tnid, nid, "WZ", dataWystawienia1, kontrahenId, 0, 0, 1, sumNetto, sumBrutto, 0, string.Empty, numer, typdnumeracji, 1, string.Empty, firmaId, doc.Magazyn, cenyNetto, 0, 0, 0, 0, 0, doc.FiscalDevice, 0, 0, doc.UserId, doc.PracownikId, doc.Uwaga, 0, string.Empty, 0, string.Empty, dataWystawienia1, 0, 3
        );
                        // The SU document is processed the same way as the WZ, reusing the
                        // sumNetto, sumBrutto and numer variables.
                        if (sutId != null)
                        {

                            dc.JL_SumujDokumentMagazynowy_Server((int)sutId.Value, "SU", cenyNetto, 1, ref sumNetto, ref sumBrutto);
                            if (sumNetto == null || sumBrutto == null)
                            {
                                if (doc.ErpId != null && doc.ErpId > 0)
                                {
                                    var cs = CheckWZ(doc.ErpId.Value, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                                    if (cs != null && cs.Count > 0)
                                    {
                                        rm = new Message
                                        {
                                            Id = cs.FirstOrDefault().ID,
                                            Result = true,
                                            Msg = cs.FirstOrDefault().Numer,
                                            StackTrace = string.Empty,
                                            WZId = cs.FirstOrDefault().ID,
                                            SUId = 0,
                                            KrajISO = isoKraj,
                                            NumerWZ = cs.FirstOrDefault().Numer
                                        };
                                        return rm;
                                    }
                                }


                                rm.Result = false;
                                rm.Msg = "Błąd podczas metody SumujDokumentMaGAZYNOWY, prawdopodobnie nie załączono prawidłowo zamówienia do faktury. + Numer: " + doc.Numer;
                                return rm;
                            }
                            dc.SubmitChanges();
                            // zmianaZnaku is -1, so negative service note sums are turned positive before
                            // approval. Example: -120.50 becomes 120.50.
                            if (sumNetto < 0) sumNetto = sumNetto * (zmianaZnaku);
                            if (sumBrutto < 0) sumBrutto = sumBrutto * (zmianaZnaku);
                            // The SU number is requested with the SU type id, which overwrites
                            // numer from the WZ step.
                            if (!doc.NumeracjaReczna)
                            {
                                dc.JL_PobierzFormatNumeracji_Server(doc.FirmaId, 1, (int)suid.Value, doc.Magazyn, ref numer, ref typdnumeracji, ref niezalezny, ref okresnumeracji);
                                dc.SubmitChanges();
                            }
                            else
                            {
                                numer = doc.NumerSklepowyFaktury;
                                typdnumeracji = 1;
                            }
                            dc.ExecuteCommand(@"DECLARE	@return_value int
EXEC    @return_value = [dbo].[JL_ZatwierdzDokumentMagazynowy_Server]
        @id_dok_mag= @p0,
        @id_typu = @p1,
        @rodzaj_dok = @p2,
        @data = @p3,
        @id_kontr  = @p4,
        @id_mag_doc = @p5,
        @przychod = @p6,
        @rozchod  = @p7,
        @suma_netto = @p8,
        @suma_brutto  = @p9,
        @id_dok_handl = @p10,
        @numer = @p11,
        @num_format = @p12,
        @num_okresnumeracji = @p13,
        @num_auto =  @p14,
        @num_niezalezny =  @p15,
        @id_firmy  =  @p16,
        @id_mag =  @p17,
        @brutto_netto =  @p18,
        @dh_suma_netto =  @p19,
        @dh_suma_brutto =  @p20,
        @przeliczaj_ceny =  @p21,
        @dodaj_ceny_MM = @p22,
        @aktualizuj_ceny_sprz_MM = @p23,
        @id_kasy = @p24,
        @wplata_biezaca = @p25,
        @zaliczka  = @p26,
        @id_uzytkownika = @p27,
        @id_pracownika = @p28,
        @uwagi = @p29,
        @ro_id = @p30,
        @ro_forma = @p31,
        @ro_termin = @p32,
        @errmsg = @p33,
        @data_vat = @p34,
        @odlozony_mp = @p35,
        @podlega_pp = @p36 ;
SELECT  'Return Value' = @return_value", sutId, suid, "SU", dataWystawienia1, kontrahenId, 0, 0, 1, sumNetto, sumBrutto, 0, string.Empty, numer, typdnumeracji, 1, string.Empty, firmaId, doc.Magazyn, cenyNetto, 0, 0, 0, 0, 0, doc.FiscalDevice, 0, 0, doc.UserId, doc.PracownikId, doc.Uwaga, 0, string.Empty, 0, string.Empty, dataWystawienia1, 0, 3);
                        }
                        // The WZ number is read back from the database after approval and becomes
                        // the result's NumerWZ.
                        string nb = GetNumerWZ((int)tnid.Value, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                        // Msg is set to numer here, but the success branch after the using block
                        // replaces it with NumerWZ.
                        rm = new Message { Id = (int)tnid.Value, Result = true, Msg = numer, StackTrace = string.Empty, WZId = (int)tnid.Value, SUId = 0, KrajISO = isoKraj, NumerWZ = nb };
                    }
                    else
                    {
                        // ErrMsg was reset to empty at the start of this call, so Msg carries only
                        // text stored in ErrMsg during this call, possibly none.
                        rm.Result = false;
                        rm.Msg = ErrMsg;
                    }
                }
                // Early returns inside the using block skip this, so only the normal success path
                // reports the read-back WZ number in Msg.
                if (rm.Result == true)
                {
                    rm.Msg = rm.NumerWZ;
                }
            }
            catch (Exception ex)
            {
                // The exception text is also kept in ErrMsg for callers that read the instance
                // state.
                ErrMsg = ex.Message;
                rm = new Message { Result = false, Msg = ex.Message, StackTrace = ex.StackTrace };
            }
            return rm;
        }
        /// <summary>
        /// Entry point that selects the document kind from IsAdditionalType and returns the
        /// builder's Message.
        /// </summary>
        public Message AddInvoice(Invoice doc)
        {
            ErrMsg = string.Empty;
            var m = new Message
            {
                Id = 0,
                Result = false,
                Msg = string.Empty,
                ShopId = doc.InvoiceId,
                ShopTotal = doc.Total,
                ShopCurrency = doc.Currency,
                ShopOrderID = doc.OrderID ?? 0,
                ShopNumer = doc.Numer,
                IsAdditionalType = doc.IsAdditionalType,
                ShopCustomer = doc.Customer.FullName,
                InputPayment = doc.Payment,
                ContentFile = null,
                ContentWZ = null,
                DocumentDate = null,
                IsExist = false,
                Kraj = 0,
                KrajISO = string.Empty,
                NumerWZ = string.Empty,
                PaymentDate = null,
                StackTrace = string.Empty,
                SUId = 0,
                WZId = 0
            };
            // Mapping: 3 is a WZ, 4 an advance invoice unless one already exists, 7 a final
            // advance invoice, 10 a correction, 1000000 an FUE invoice, 1000001 FW for foreign
            // currency or FV for PLN, and anything else FV. Each case assigns a new Message to m.
            switch (doc.IsAdditionalType)
            {
                case 3:
                    m = AddWZ(doc);
                    break;
                case 4:
                    // doc.ErpId.Value is read here, so for type 4 the invoice must carry an ERP
                    // order id.
                    if (CzyJestZaliczkowa(doc.ErpId.Value) == true)
                    {
                        m = new Message
                        {
                            Id = 0,
                            Result = false,
                            Msg = "Faktura zaliczkowa już istnieje.",
                            StackTrace = string.Empty,
                            IsExist = true
                        };
                    }
                    else
                    {
                        m = AddZaliczkowa(doc);
                    }
                    break;
                case 7:
                    m = AddZaliczkowaKoncowa(doc);
                    break;
                case 10:
                    m = AddCorrecting(doc);
                    m.IsCorrectionDocument = true;
                    break;
                case 1000000:
                    m = AddFA(doc, "FUE");
                    m.IsFUE = true;
                    break;
                case 1000001:

                    if (doc.Currency != "PLN")
                    {
                        m = AddFA(doc, "FW");
                    }
                    else
                    {
                        m = AddFA(doc, "FV");
                    }
                    break;
                default:
                    m = AddFA(doc, "FV");
                    break;
            }
            // EventID is set to 34 or 35 when Msg contains one of these two texts; the second test
            // runs after the first, so if both match, 35 wins.
            if (m.Msg.Contains("Nieprawidłowa próba realizacji większej ilości towaru")) m.EventID = 34;
            if (m.Msg.Contains("Brak zaznaczonych pozycji zamówienia przy przenoszeniu na dokument handlowy")) m.EventID = 35;

            return m;
        }
    }
}
