/*
 * Books drop-shipping lines as a pair of stock documents through WaproDataContext: an issue
 * document (WZ) in the destination database and a receipt document (PZ) in the source database.
 * B2BPZ groups the incoming lines, calls AddWZ, and only on success calls AddPZ with the same line
 * objects. Each booking method switches the shared connection to its database, opens a transaction
 * kept in Trans, creates a document header, adds the lines via DodajLinieZamowienia, sums and
 * numbers the document, and confirms it through stored procedures. GetKontrahent and the line
 * helper work inside that same Conn/Trans pair. Errors collect in ErrMsg and come back as Message
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Linq;
using erp_api;
using erp_api.wapro;
using System.Drawing.Printing;
using System.Data.SqlClient;
using lormeVan.Set.Faktury;
using lormeVan.Set.Zamowienia;

namespace lormeVan.Set.PZ
{
    /// <summary>
    /// Implements IPZ. Every booking method casts the object-typed Conn and Trans to SqlConnection
    /// and SqlTransaction, so Conn must hold an open SqlConnection before any call.
    /// </summary>
    class WFMAG : IPZ
    {
        public bool ErrorLogCmd { get; set; }
        public int IdUstawienia { get; set; }
        public object UrlAPI { get; set; }
        /// <summary>
        /// Its DatabaseName is the database AddPZ books into, and the one both booking methods
        /// switch the connection back to when they finish.
        /// </summary>
        public ConnectionInfo SourceConnectionInfo { get; set; }
        /// <summary>
        /// Its DatabaseName is the database AddWZ switches to before it opens its transaction.
        /// </summary>
        public ConnectionInfo DestinationConnectionInfo { get; set; }
        /// <summary>
        /// Cleared at the start of AddPZ, AddWZ and GetKontrahent. DodajLinieZamowienia appends to
        /// it, and the booking methods copy it into the failure Message when line insertion fails.
        /// </summary>
        public string ErrMsg { get; set; }
        public object Conn { get; set; }
        /// <summary>
        /// Replaced by each AddPZ or AddWZ call with a new transaction on Conn. The helpers read
        /// it, so they must run only while that transaction is open.
        /// </summary>
        public object Trans { get; set; }
        public Connection.Wejcie Dane { get; set; }

        /// <summary>
        /// Interface entry point. It returns a one-item list holding a failed Message whatever the
        /// lines and flag are. Booking goes through B2BPZ.
        /// </summary>
        public List<Message> AddPZ(List<DropShippingOrder> lines, bool one2one)
        {
            return new List<Message>()
            {
                new Message()
                {
                    Result = false,
                    Msg = "Nie zaimplementowano"
                }
            };
        }

        /// <summary>
        /// Returns a Message with Result false and no text for any input. B2BPZ calls it in place
        /// of AddPZ when TypeDoc is not 2.
        /// </summary>
        private Message AddPurchaseInvoice(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane, string numerOryginalny)
        {
            return new Message()
            {
                Result = false
            };
        }

        /// <summary>
        /// Creates and confirms a receipt (PZ) in the source database for one group of lines. It
        /// returns the booked document's id and number, or a failed Message after a rollback.
        /// shopId and numerIn are copied into the success message. numerWewnetrzny becomes the
        /// note.
        /// </summary>
        private Message AddPZ(List<DropShippingOrder> lines, string numerIn, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane, string numerOryginalny)
        {
            // Cleared first so that the failure text returned when line insertion fails holds only
            // this call's line errors.
            ErrMsg = string.Empty;
            // Default result. It is replaced by a new Message on success and overwritten on each
            // failure path. DocumentType 3 marks a receipt here, against 7 for the issue in AddWZ.
            var msg = new Message()
            {
                Msg = "OK",
                Result = true,
                Id = 0,
                StackTrace = string.Empty,
                DocumentType = 3
            };
            ((SqlConnection)Conn).ChangeDatabase(SourceConnectionInfo.DatabaseName);
            // The transaction is opened after the database switch, so every later command runs
            // against the source database. Both steps sit outside the try, so a failure here
            // reaches the caller as an exception and no rollback is attempted.
            Trans = ((SqlConnection)Conn).BeginTransaction();
            try
            {
                // Stored on the confirmed document as the @uwagi argument of the confirmation
                // procedure.
                var Note = "Zamówienie nr " + numerWewnetrzny;
                int idFirmy = dane.SourceCompanyId;
                // The receipt's contractor is found by the destination side's tax ID in the source
                // company. An empty tax ID gives 0 without a lookup.
                int KontrahentId = GetKontrahent(dane.DestinationTaxID, idFirmy);
                int RachunkId = 0;
                Faktury.WFMAG.GetCountryISO(KontrahentId, (SqlConnection)Conn, (SqlTransaction)Trans);
                if (RachunkId == 0)
                    RachunkId = Faktury.WFMAG.GetRachunek(idFirmy, waluta, (SqlConnection)Conn, (SqlTransaction)Trans);
                if (RachunkId == 0)
                    RachunkId = Faktury.WFMAG.GetRachunek(idFirmy, (SqlConnection)Conn, (SqlTransaction)Trans);
                // The user, employee and cash-desk ids are only passed on to the confirmation
                // procedure as @id_uzytkownika, @id_pracownika and @id_kasy.
                int uzytkownikId = Faktury.WFMAG.GetUserId((SqlConnection)Conn, (SqlTransaction)Trans);
                int pracownikId = Faktury.WFMAG.GetPracownkId(idFirmy, uzytkownikId, (SqlConnection)Conn, (SqlTransaction)Trans);
                int kasaId = Faktury.WFMAG.GetKasaId(idFirmy, (SqlConnection)Conn, (SqlTransaction)Trans);
                decimal? ID_DOKUMENTU_Z_BAZY = 0;
                // The context wraps the same connection. It needs the Transaction assignment
                // below, because commands on a connection with an open local transaction must
                // carry that transaction or SqlClient throws.
                using (WaproDataContext WfMagContext = new WaproDataContext((SqlConnection)Conn))
                {
                    WfMagContext.Transaction = (SqlTransaction)Trans;
                    // The value is in seconds. It covers the stored-procedure calls below, which
                    // may run long on large documents.
                    WfMagContext.CommandTimeout = 500;
                    var Netto = "Netto";
                    var Data = DateTime.Now;
                    // Worked number: if ToOADate gives 45000.6, the floor is 45000 and dateInteger
                    // is 81161. This value is the document date for the header, every line and the
                    // confirmation.
                    int dateInteger = Convert.ToInt32(Math.Floor(Data.ToOADate())) + 36161; //Dodana liczba dni by 1.01.1900 było jedynką
                    int dateInteger2 = Convert.ToInt32(Math.Floor(Data.ToOADate()));
                    Faktury.WFMAG.PaymentViewModel Termin = Faktury.WFMAG.GetDniNaleznosci(dane.SourcePaymentId, string.Empty, (SqlConnection)Conn, (SqlTransaction)Trans);
                    int Termin_to = Convert.ToInt32(Math.Floor(Data.AddDays(Termin.Dni).ToOADate()));
                    decimal kurs = 1M;
                    int DataKursu = 0;
                    // For PLN the rate stays 1 and no rate date is looked up. Any other code gets
                    // the rate that Faktury.WFMAG.GetKurs returns for the date GetDataKursu
                    // derives from now.
                    if (waluta != "PLN")
                    {
                        DataKursu = Zamowienia.WFMAG.GetDataKursu(Data);
                        kurs = Faktury.WFMAG.GetKurs(waluta, DataKursu, (SqlConnection)Conn, (SqlTransaction)Trans);
                    }
                    // Id of the company's PZ document type. The (int) casts below throw
                    // InvalidOperationException if it comes back null, and the catch then rolls
                    // back.
                    decimal? dokument = Faktury.WFMAG.GetTypeIdWZ(idFirmy, "PZ", (SqlConnection)Conn, (SqlTransaction)Trans);
                    // Creates the document header and returns its id. The lines, the summing and
                    // the confirmation all refer to this id.
                    ID_DOKUMENTU_Z_BAZY = Faktury.WFMAG.DodajDokumentMag(WfMagContext, (SqlConnection)Conn, (SqlTransaction)Trans, uzytkownikId, "PZ",
                        magazyn, dateInteger, KontrahentId, (int)dokument, false, Netto, (decimal?)0);
                    var typId2 = Faktury.WFMAG.GetTypeIdWZ(idFirmy, "PZ", (SqlConnection)Conn, (SqlTransaction)Trans);
                    decimal? SU_ID_DOKUMENTU_Z_BAZY = null;
                    // Flushes pending context changes before the line procedure runs, so the
                    // header state is written in the transaction first.
                    WfMagContext.SubmitChanges();
                    // The cennikId argument is replaced by the parsed dane.PriceList. If that text
                    // is not an integer, TryParse leaves 0, and the lines then find no price-list
                    // entry unless one has id 0.
                    int.TryParse(dane.PriceList, out cennikId);

                    // sprzedaz false makes this a receipt: a line's price-list entry is
                    // overwritten with the line's purchase prices, and positions go in as 'P'/'Z'.
                    // The leading 0 is the trade-document id, and the null SU id routes any
                    // service line to a null document.
                    var wynik = DodajLinieZamowienia(WfMagContext, 0,
                        ID_DOKUMENTU_Z_BAZY, SU_ID_DOKUMENTU_Z_BAZY, magazyn, lines, dateInteger, searchHandlowy: false, obliczWedlugCen: Netto, searchEAN: false, waluta, kurs, cennikId, sprzedaz: false);

                    // A false result means at least one SKU was missing or a position was
                    // rejected. The else branch returns ErrMsg and the transaction is rolled back
                    // further down.
                    if (wynik == true)
                    {
                        var NUM_NR_DOKUMENTU = string.Empty;
                        byte? NUM_OKRESNUMERACJI = null, NUM_AUTO = null, NUM_NIEZALEZNY = null;
                        // Fetches the numbering format and its flags for this company, type and
                        // warehouse. NUM_NR_DOKUMENTU and NUM_OKRESNUMERACJI feed @num_format and
                        // @num_okresnumeracji of the confirmation.
                        WfMagContext.JL_PobierzFormatNumeracji_Server(idFirmy, 1, (int)dokument, magazyn, ref NUM_NR_DOKUMENTU, ref NUM_OKRESNUMERACJI, ref NUM_AUTO, ref NUM_NIEZALEZNY);
                        WfMagContext.SubmitChanges();
                        decimal? SumaNetto = 0;
                        decimal? SumaBrutto = 0;
                        // A null total from the summing procedure aborts, and the transaction is
                        // rolled back before the return.
                        WfMagContext.JL_SumujDokumentMagazynowy_Server((int)ID_DOKUMENTU_Z_BAZY, "PZ", Netto, 1, ref SumaNetto, ref SumaBrutto);
                        if (SumaNetto == null || SumaBrutto == null)
                        {
                            ((SqlTransaction)Trans).Rollback();
                            msg.Result = false;
                            msg.Msg = ("Błąd podczas metody SumujDokumentMaGAZYNOWY, prawdopodobnie nie załączono prawidłowo zamówienia do faktury. + Numer: " + NUM_NR_DOKUMENTU);
                            return msg;
                        }
                        WfMagContext.SubmitChanges();

                        // Confirms the receipt. The values bind by position to @p0..@p36, so
                        // argument order must match the parameter list exactly. Here @przychod is
                        // 1 and @rozchod 0, which marks an inflow, and @id_mag_doc is 0. The
                        // summed totals go to @suma_netto/@suma_brutto, Note to @uwagi, and
                        // dateInteger serves as both @data and @data_vat.
                        WfMagContext.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[JL_ZatwierdzDokumentMagazynowy_Server]        @id_dok_mag= @p0,        @id_typu = @p1,        @rodzaj_dok = @p2,        @data = @p3,        @id_kontr  = @p4,        @id_mag_doc = @p5,        @przychod = @p6,        @rozchod  = @p7,        @suma_netto = @p8,        @suma_brutto  = @p9,        @id_dok_handl = @p10,        @numer = @p11,        @num_format = @p12,        @num_okresnumeracji = @p13,        @num_auto =  @p14,        @num_niezalezny =  @p15,        @id_firmy  =  @p16,        @id_mag =  @p17,        @brutto_netto =  @p18,        @dh_suma_netto =  @p19,        @dh_suma_brutto =  @p20,        @przeliczaj_ceny =  @p21,        @dodaj_ceny_MM = @p22,        @aktualizuj_ceny_sprz_MM = @p23,        @id_kasy = @p24,        @wplata_biezaca = @p25,        @zaliczka  = @p26,        @id_uzytkownika = @p27,        @id_pracownika = @p28,        @uwagi = @p29,        @ro_id = @p30,        @ro_forma = @p31,        @ro_termin = @p32,        @errmsg = @p33,        @data_vat = @p34,        @odlozony_mp = @p35,        @podlega_pp = @p36 ; SELECT  'Return Value' = @return_value", ID_DOKUMENTU_Z_BAZY, dokument, "PZ", dateInteger, KontrahentId, 0, 1, 0, SumaNetto, SumaBrutto, 0,
                        string.Empty, NUM_NR_DOKUMENTU, NUM_OKRESNUMERACJI, 1, string.Empty, idFirmy, magazyn, Netto, 0, 0, 0, 0, 0, kasaId, 0, 0, uzytkownikId, pracownikId, Note, 0, string.Empty, 0, string.Empty, dateInteger, 0, 3);
                        // The number is read back within the same transaction after confirmation
                        // and returned as Msg. B2BPZ shows this number to its callers.
                        string numerFaktury = Faktury.WFMAG.GetNumerWZ((int)ID_DOKUMENTU_Z_BAZY, (SqlConnection)Conn, (SqlTransaction)Trans);
                        // The whole default message is replaced, so ShopId and OrderNumber are set
                        // only on success.
                        msg = new Message()
                        {
                            Id = (int)ID_DOKUMENTU_Z_BAZY,
                            Result = true,
                            Msg = numerFaktury,
                            StackTrace = string.Empty,
                            DocumentType = 3,
                            ShopId = shopId,
                            OrderNumber = numerIn
                        };
                    }
                    else
                    {
                        // Carries the accumulated line errors, for example one "Nie znaleziono
                        // produktu" entry per missing SKU.
                        msg.Result = false;
                        msg.Msg = ErrMsg;
                    }
                }

                if (msg.Result == true)
                {
                    msg.Msg = msg.Msg;
                }
                ((SqlConnection)Conn).ChangeDatabase(SourceConnectionInfo.DatabaseName);
                // Commit happens only when every step succeeded. Any failed result rolls back the
                // header and all inserted positions together.
                if (msg.Result == true)
                    ((SqlTransaction)Trans).Commit();
                else
                    ((SqlTransaction)Trans).Rollback();
            }
            catch (Exception ex)
            {
                ((SqlTransaction)Trans).Rollback();
                // Any exception inside the try ends here after the rollback. The returned Message
                // has no Id or DocumentType, and its text is also kept in ErrMsg.
                ErrMsg = ex.Message;
                msg = new Message()
                {
                    Result = false,
                    Msg = ex.Message,
                    StackTrace = ex.StackTrace
                };
            }
            return msg;
        }

        /// <summary>
        /// Looks up a contractor id by tax number within company FirmaId, using the current
        /// connection and transaction. It returns 0 when nip is empty.
        /// </summary>
        private int GetKontrahent(string nip, int FirmaId = 0)
        {
            ErrMsg = string.Empty;
            int zwroc = 0;
            // Only the empty string skips the lookup. A null nip is passed on to
            // ZnajdzKontrahenta.
            if (nip != string.Empty)
            {
                zwroc = erp_api.wapro.sys.ZnajdzKontrahenta(nip, string.Empty, FirmaId, (SqlConnection)Conn, (SqlTransaction)Trans);
            }
            return zwroc;
        }

        /// <summary>
        /// Adds each line as a position of the given document through JL_ZatwierdzPozycje_Server
        /// and returns true only if every line was added. sprzedaz selects issue (true) or receipt
        /// (false) behaviour for prices, direction flags and the price used. It changes the line
        /// objects and tracked price entries, and the caller's SubmitChanges persists those changes
        /// inside its transaction.
        /// </summary>
        private bool DodajLinieZamowienia(WaproDataContext WfMagContext, decimal? idDokumentu, decimal? idDokumentyMag, decimal? idDokumentuSU, int magazyn, List<DropShippingOrder> lines, int data, bool searchHandlowy, string obliczWedlugCen, bool searchEAN, string waluta, decimal kurs, int cennik, bool sprzedaz)
        {
            // przelicznik is passed as a constant 1 on every line, and i is counted but never read.
            int przelicznik = 1;
            // Becomes false on a missing product or a rejected position. The caller then rolls
            // back, so positions already inserted for earlier lines do not survive.
            var wszystko = true;

            #region insert lines
            int i = 1;
            foreach (var linia in lines)
            {
                // Looks for the SKU as the catalogue index within the given warehouse only, so the
                // same SKU in another warehouse is not matched.
                var prod = WfMagContext.ARTYKUL8s.FirstOrDefault(a => a.ID_MAGAZYNU == (decimal)magazyn && a.INDEKS_KATALOGOWY == linia.SKU);

                if (prod == null)
                {
                    if (searchHandlowy)
                    {
                        // This fallback runs only with searchHandlowy set, and both callers pass
                        // false.
                        prod = WfMagContext.ARTYKUL8s.FirstOrDefault(a => a.ID_MAGAZYNU == (decimal)magazyn && a.INDEKS_HANDLOWY == linia.SKU);
                    }
                }

                if (prod == null)
                {
                    // No separator is added, so messages for several missing SKUs run together in
                    // ErrMsg.
                    ErrMsg += string.Format("Nie znaleziono produktu: {0}", linia.SKU);
                    wszystko = false;
                    // continue rather than break lets one call report every missing SKU at once.
                    continue;
                }
                else
                {
                    // Looks up the article's entry in price list cennik. A null result leaves the
                    // prices to the fallback rule below.
                    var cenaProduktu = WfMagContext.CENA_ARTYKULUs.FirstOrDefault(a => a.ID_ARTYKULU == prod.ID_ARTYKULU && a.ID_CENY == (decimal)cennik);
                    if (sprzedaz && cenaProduktu != null)
                    {
                        // On an issue, the price-list prices are written onto the line object
                        // itself. B2BPZ passes the same objects to AddPZ next, so the receipt gets
                        // these prices as its purchase prices.
                        linia.PurchasePrice = cenaProduktu.CENA_NETTO ?? 0;
                        linia.PurchasePriceB = cenaProduktu.CENA_BRUTTO ?? 0;
                    }
                    else if (!sprzedaz && cenaProduktu != null)
                    {
                        // On a receipt, the tracked price entry takes the line's prices. The
                        // change is saved at the caller's next SubmitChanges, and cenaNetto below
                        // then reads these same values.
                        cenaProduktu.CENA_NETTO = linia.PurchasePrice;
                        cenaProduktu.CENA_BRUTTO = linia.PurchasePriceB;
                    }

                    decimal? blad1 = 0;
                    decimal? blad2 = 0;
                    decimal? blad3 = 0;
                    // The quantity goes by ref to the position procedure, which may write back a
                    // changed value. Only this local copy changes, not linia.Qty.
                    decimal? zatw = linia.Qty;
                    var komunikatBledu = string.Empty;
                    bool czyUsluga = false;
                    // The first character of RODZAJ decides the service case. An empty RODZAJ
                    // makes Substring throw, and the caller's catch rolls back the whole document.
                    if (prod.RODZAJ.Substring(0, 1) == "U") { czyUsluga = true; }

                    // A line with no entry in the price list goes on a receipt at its own purchase
                    // prices, and on an issue at 0.
                    decimal cenaNetto = cenaProduktu != null ? cenaProduktu.CENA_NETTO ?? 0 : (sprzedaz ? 0M : linia.PurchasePrice);
                    decimal cenaBrutto = cenaProduktu != null ? cenaProduktu.CENA_BRUTTO ?? 0 : (sprzedaz ? 0M : linia.PurchasePriceB);

                    // Service lines go to the SU document id and all others to the stock document.
                    // 'R' or 'P' and 'S' or 'Z' follow sprzedaz. The unit is the product's "szt."
                    // only when the line says "szt", else the line's own unit. For a foreign
                    // currency, the prices are converted, for example net 10.00 at rate 4.3 gives
                    // 43.00 and gross 12.30 gives 52.89, and the unconverted prices follow as
                    // currency prices. For PLN those are 0.
                    WfMagContext.JL_ZatwierdzPozycje_Server((czyUsluga ? idDokumentuSU : idDokumentyMag), idDokumentu,
                        prod.ID_ARTYKULU, sprzedaz ? 'R' : 'P',
                            prod.RODZAJ.Substring(0, 1).ToCharArray().FirstOrDefault(), prod.JEDNOSTKA_PROD == "szt." && linia.Unit == "szt" ? prod.JEDNOSTKA_PROD : linia.Unit,
                            przelicznik, ref zatw, prod.VAT_SPRZEDAZY,
                        (waluta != "PLN") ? Math.Round(cenaNetto, 4) * kurs : cenaNetto,
                        (waluta != "PLN") ? Math.Round(cenaBrutto * kurs, 2) : cenaBrutto,
                        (waluta != "PLN") ? cenaNetto : 0M,
                        (waluta != "PLN") ? cenaBrutto : 0M,
                        0, 0, 0, 0, "FIFO", 1, data,
                        sprzedaz ? 'S' : 'Z', 0, 0, 0, "", 1, 0, 0, ref blad1, ref blad2, ref blad3, 1, ref komunikatBledu,
                        'm', 0, "", 0);
                    i++;
                    // A non-empty message from the procedure rejects the position. The loop stops
                    // at the first rejection, so later lines are neither tried nor reported.
                    if (!string.IsNullOrEmpty(komunikatBledu))
                    {
                        ErrMsg += string.Format("Błąd: {1}. Produkt: *{0}*", linia.SKU, komunikatBledu);
                        wszystko = false;
                        break;
                    }
                }
            }
            #endregion

            return wszystko;
        }

        /// <summary>
        /// Creates and confirms an issue (WZ) in the destination database, mirroring AddPZ. The
        /// contractor comes from the source tax ID, lines are added with sale pricing, and the
        /// connection switches back to the source database on success, on a failed result and on
        /// the null-sum path.
        /// </summary>
        private Message AddWZ(List<DropShippingOrder> lines, string numerIn, long shopId, string numerWewnetrzny, string taxID, int distributor, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane)
        {
            // Sign flip for the SU totals: any negative sum is multiplied by it to make it
            // positive.
            var mnoznik = -1;
            ErrMsg = string.Empty;
            var msg = new Message()
            {
                Msg = "OK",
                Result = true,
                Id = 0,
                StackTrace = string.Empty,
                DocumentType = 7
            };
            ((SqlConnection)Conn).ChangeDatabase(DestinationConnectionInfo.DatabaseName);
            // The transaction belongs to the destination database. Trans is overwritten here, so
            // AddPZ later opens its own transaction rather than reusing this one.
            Trans = ((SqlConnection)Conn).BeginTransaction();
            try
            {
                var Note = "Zamówienie nr " + numerWewnetrzny;
                int idFirmy = dane.SourceCompanyId;
                // Uses the source side's tax ID, the reverse of AddPZ, which looks up by the
                // destination's.
                int KontrahentId = GetKontrahent(dane.SourceTaxID, idFirmy);
                int RachunkId = 0;
                Faktury.WFMAG.GetCountryISO(KontrahentId, (SqlConnection)Conn, (SqlTransaction)Trans);
                if (RachunkId == 0)
                    RachunkId = Faktury.WFMAG.GetRachunek(idFirmy, waluta, (SqlConnection)Conn, (SqlTransaction)Trans);
                if (RachunkId == 0)
                    RachunkId = Faktury.WFMAG.GetRachunek(idFirmy, (SqlConnection)Conn, (SqlTransaction)Trans);
                int uzytkownikId = Faktury.WFMAG.GetUserId((SqlConnection)Conn, (SqlTransaction)Trans);
                int pracownikId = Faktury.WFMAG.GetPracownkId(idFirmy, uzytkownikId, (SqlConnection)Conn, (SqlTransaction)Trans);
                int kasaId = Faktury.WFMAG.GetKasaId(idFirmy, (SqlConnection)Conn, (SqlTransaction)Trans);
                decimal? ID_DOKUMENTU_Z_BAZY = 0;
                using (WaproDataContext WfMagContext = new WaproDataContext((SqlConnection)Conn))
                {
                    WfMagContext.Transaction = (SqlTransaction)Trans;
                    WfMagContext.CommandTimeout = 500;
                    var Netto = "Netto";
                    var Data = DateTime.Now;
                    int dateInteger = Convert.ToInt32(Math.Floor(Data.ToOADate())) + 36161; //Dodana liczba dni by 1.01.1900 było jedynką
                    int dateInteger2 = Convert.ToInt32(Math.Floor(Data.ToOADate()));
                    Faktury.WFMAG.PaymentViewModel Termin = Faktury.WFMAG.GetDniNaleznosci(dane.SourcePaymentId, string.Empty, (SqlConnection)Conn, (SqlTransaction)Trans);
                    int Termin_to = Convert.ToInt32(Math.Floor(Data.AddDays(Termin.Dni).ToOADate()));
                    decimal kurs = 1M;
                    int DataKursu = 0;
                    if (waluta != "PLN")
                    {
                        DataKursu = Zamowienia.WFMAG.GetDataKursu(Data);
                        kurs = Faktury.WFMAG.GetKurs(waluta, DataKursu, (SqlConnection)Conn, (SqlTransaction)Trans);
                    }
                    // The issue uses the company's WZ type id, and a null result makes the (int)
                    // cast below throw into the catch.
                    decimal? dokument = Faktury.WFMAG.GetTypeIdWZ(idFirmy, "WZ", (SqlConnection)Conn, (SqlTransaction)Trans);
                    ID_DOKUMENTU_Z_BAZY = Faktury.WFMAG.DodajDokumentMag(WfMagContext, (SqlConnection)Conn, (SqlTransaction)Trans, uzytkownikId, "WZ",
                        magazyn, dateInteger, KontrahentId, (int)dokument, false, Netto, (decimal?)0);
                    var typId2 = Faktury.WFMAG.GetTypeIdWZ(idFirmy, "WZ", (SqlConnection)Conn, (SqlTransaction)Trans);
                    // Type id for SU documents, used for numbering and confirming the SU document
                    // when one is present.
                    decimal? typIdSU = Faktury.WFMAG.GetTypeIdWZ(idFirmy, "SU", (SqlConnection)Conn, (SqlTransaction)Trans);
                    decimal? SU_ID_DOKUMENTU_Z_BAZY = null;
                    WfMagContext.SubmitChanges();
                    int.TryParse(dane.PriceList, out cennikId);

                    // sprzedaz true: prices come from the destination price list into each line, 0
                    // when the article has no entry. Positions go in as 'R'/'S'.
                    var wynik = DodajLinieZamowienia(WfMagContext, 0,
                        ID_DOKUMENTU_Z_BAZY, SU_ID_DOKUMENTU_Z_BAZY, magazyn, lines, dateInteger, searchHandlowy: false, obliczWedlugCen: Netto, searchEAN: false, waluta, kurs, cennikId, sprzedaz: true);

                    if (wynik == true)
                    {
                        var NUM_NR_DOKUMENTU = string.Empty;
                        byte? NUM_OKRESNUMERACJI = null, NUM_AUTO = null, NUM_NIEZALEZNY = null;
                        WfMagContext.JL_PobierzFormatNumeracji_Server(idFirmy, 1, (int)dokument, magazyn, ref NUM_NR_DOKUMENTU, ref NUM_OKRESNUMERACJI, ref NUM_AUTO, ref NUM_NIEZALEZNY);
                        WfMagContext.SubmitChanges();
                        decimal? SumaNetto = 0;
                        decimal? SumaBrutto = 0;
                        WfMagContext.JL_SumujDokumentMagazynowy_Server((int)ID_DOKUMENTU_Z_BAZY, "WZ", Netto, 1, ref SumaNetto, ref SumaBrutto);
                        // Unlike AddPZ, this path also switches back to the source database before
                        // returning, because this transaction ran in the destination database.
                        if (SumaNetto == null || SumaBrutto == null)
                        {
                            ((SqlTransaction)Trans).Rollback();
                            ((SqlConnection)Conn).ChangeDatabase(SourceConnectionInfo.DatabaseName);
                            msg.Result = false;
                            msg.Msg = ("Błąd podczas metody SumujDokumentMaGAZYNOWY, prawdopodobnie nie załączono prawidłowo zamówienia do faktury. + Numer: " + NUM_NR_DOKUMENTU);
                            return msg;
                        }
                        WfMagContext.SubmitChanges();

                        // Same positional confirmation as AddPZ, but with @przychod 0 and @rozchod
                        // 1 to mark an outflow, and type WZ.
                        WfMagContext.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[JL_ZatwierdzDokumentMagazynowy_Server]        @id_dok_mag= @p0,        @id_typu = @p1,        @rodzaj_dok = @p2,        @data = @p3,        @id_kontr  = @p4,        @id_mag_doc = @p5,        @przychod = @p6,        @rozchod  = @p7,        @suma_netto = @p8,        @suma_brutto  = @p9,        @id_dok_handl = @p10,        @numer = @p11,        @num_format = @p12,        @num_okresnumeracji = @p13,        @num_auto =  @p14,        @num_niezalezny =  @p15,        @id_firmy  =  @p16,        @id_mag =  @p17,        @brutto_netto =  @p18,        @dh_suma_netto =  @p19,        @dh_suma_brutto =  @p20,        @przeliczaj_ceny =  @p21,        @dodaj_ceny_MM = @p22,        @aktualizuj_ceny_sprz_MM = @p23,        @id_kasy = @p24,        @wplata_biezaca = @p25,        @zaliczka  = @p26,        @id_uzytkownika = @p27,        @id_pracownika = @p28,        @uwagi = @p29,        @ro_id = @p30,        @ro_forma = @p31,        @ro_termin = @p32,        @errmsg = @p33,        @data_vat = @p34,        @odlozony_mp = @p35,        @podlega_pp = @p36 ; SELECT  'Return Value' = @return_value", ID_DOKUMENTU_Z_BAZY, dokument, "WZ", dateInteger, KontrahentId, 0, 0, 1, SumaNetto, SumaBrutto, 0,
                        string.Empty, NUM_NR_DOKUMENTU, NUM_OKRESNUMERACJI, 1, string.Empty, idFirmy, magazyn, Netto, 0, 0, 0, 0, 0, kasaId, 0, 0, uzytkownikId, pracownikId, Note, 0, string.Empty, 0, string.Empty, dateInteger, 0, 3);

                        // Sums, numbers and confirms the SU document when its id is set, inside
                        // the same transaction as the WZ.
                        if (SU_ID_DOKUMENTU_Z_BAZY != null)
                        {
                            SumaNetto = 0;
                            SumaBrutto = 0;
                            WfMagContext.JL_SumujDokumentMagazynowy_Server((int)SU_ID_DOKUMENTU_Z_BAZY, "SU", Netto, 1, ref SumaNetto, ref SumaBrutto);
                            if (SumaNetto == null || SumaBrutto == null)
                            {
                                msg.Result = false;
                                msg.Msg = ("Błąd podczas metody SumujDokumentMaGAZYNOWY, prawdopodobnie nie załączono prawidłowo zamówienia do faktury. + Numer: " + numerIn);
                                return msg;
                            }
                            WfMagContext.SubmitChanges();

                            // Worked number: a net sum of -150.00 becomes 150.00, and a positive
                            // sum is left as it is.
                            if (SumaNetto < 0)
                            {
                                SumaNetto = SumaNetto * mnoznik;
                            }

                            if (SumaBrutto < 0)
                            {
                                SumaBrutto = SumaBrutto * mnoznik;
                            }

                            // Renumbers with the SU type, reusing and overwriting the WZ numbering
                            // variables.
                            WfMagContext.JL_PobierzFormatNumeracji_Server(idFirmy, 1, (int)typIdSU, magazyn, ref NUM_NR_DOKUMENTU, ref NUM_OKRESNUMERACJI, ref NUM_AUTO, ref NUM_NIEZALEZNY);
                            WfMagContext.SubmitChanges();

                            WfMagContext.ExecuteCommand("DECLARE\t@return_value int EXEC    @return_value = [dbo].[JL_ZatwierdzDokumentMagazynowy_Server]        @id_dok_mag= @p0,        @id_typu = @p1,        @rodzaj_dok = @p2,        @data = @p3,        @id_kontr  = @p4,        @id_mag_doc = @p5,        @przychod = @p6,        @rozchod  = @p7,        @suma_netto = @p8,        @suma_brutto  = @p9,        @id_dok_handl = @p10,        @numer = @p11,        @num_format = @p12,        @num_okresnumeracji = @p13,        @num_auto =  @p14,        @num_niezalezny =  @p15,        @id_firmy  =  @p16,        @id_mag =  @p17,        @brutto_netto =  @p18,        @dh_suma_netto =  @p19,        @dh_suma_brutto =  @p20,        @przeliczaj_ceny =  @p21,        @dodaj_ceny_MM = @p22,        @aktualizuj_ceny_sprz_MM = @p23,        @id_kasy = @p24,        @wplata_biezaca = @p25,        @zaliczka  = @p26,        @id_uzytkownika = @p27,        @id_pracownika = @p28,        @uwagi = @p29,        @ro_id = @p30,        @ro_forma = @p31,        @ro_termin = @p32,        @errmsg = @p33,        @data_vat = @p34,        @odlozony_mp = @p35,        @podlega_pp = @p36 ; SELECT  'Return Value' = @return_value", SU_ID_DOKUMENTU_Z_BAZY, typIdSU, "SU", dateInteger, KontrahentId, 0, 0, 1, SumaNetto, SumaBrutto, 0,
                            string.Empty, NUM_NR_DOKUMENTU, NUM_OKRESNUMERACJI, 1, string.Empty, idFirmy, magazyn, Netto, 0, 0, 0, 0, 0, kasaId, 0, 0, uzytkownikId, pracownikId, Note, 0, string.Empty, 0, string.Empty, dateInteger, 0, 3);
                        }
                        // The WZ number is read back before commit. B2BPZ passes it to AddPZ as
                        // the last argument.
                        string numerFaktury = Faktury.WFMAG.GetNumerWZ((int)ID_DOKUMENTU_Z_BAZY, (SqlConnection)Conn, (SqlTransaction)Trans);

                        msg = new Message()
                        {
                            Id = (int)ID_DOKUMENTU_Z_BAZY,
                            Result = true,
                            DocumentType = 7,
                            ShopId = shopId,
                            Msg = numerFaktury,
                            StackTrace = string.Empty,
                            OrderNumber = numerIn
                        };
                    }
                    else
                    {
                        msg.Result = false;
                        msg.Msg = ErrMsg;

                    }
                }
                if (msg.Result == true)
                {
                    msg.Msg = msg.Msg;
                }
                // The commit comes before the switch back, so the transaction ends in the database
                // where it began.
                if (msg.Result == true)
                    ((SqlTransaction)Trans).Commit();
                else
                    ((SqlTransaction)Trans).Rollback();
                ((SqlConnection)Conn).ChangeDatabase(SourceConnectionInfo.DatabaseName);
            }
            catch (Exception ex)
            {
                ((SqlTransaction)Trans).Rollback();
                ErrMsg = ex.Message;
                msg = new Message()
                {
                    Result = false,
                    Msg = ex.Message,
                    StackTrace = ex.StackTrace
                };
            }
            return msg;
        }

        /// <summary>
        /// Clears ErrMsg and returns a failed Message with Id 0 and an empty text whatever the
        /// input. B2BPZ uses it in place of AddWZ when TypeDoc is not 2, and because Result is
        /// false no second document follows.
        /// </summary>
        public Message AddInvoice(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane)
        {
            ErrMsg = string.Empty;
            return new Message()
            {
                Id = 0,
                Result = false,
                Msg = string.Empty
            };
        }

        /// <summary>
        /// Groups the lines, books one issue and one receipt per group, and returns one Message per
        /// document and shop or order. dane.One2One picks per-order documents or documents merged
        /// across orders. An exception escaping a booking method stops all remaining groups and
        /// adds one failed Message.
        /// </summary>
        public List<Message> B2BPZ(List<DropShippingOrder> lines, Dane dane)
        {
            var msgs = new List<Message>();
            try
            {
                // One2One keeps each order separate: its key includes OrderNumber and ShopId, so
                // every order number gets its own document pair.
                if (dane.One2One)
                {
                    // The anonymous-type key compares all listed properties by value. Lines that
                    // differ in any of them, such as currency or warehouse, fall into different
                    // groups.
                    var orders =
                        lines.GroupBy(
                            a =>
                                new
                                {
                                    a.OrderNumber,
                                    a.ShopId,
                                    a.Distributor,
                                    a.DistributoraTaxID,
                                    a.DistributorId,
                                    a.Warehouse,
                                    a.SkutekMagazynowy,
                                    a.Cennik,
                                    a.CenyNetto,
                                    a.Waluta
                                }).ToList();

                    foreach (var g in orders)
                    {
                        var k = g.Key;
                        // The lines are the members of the group, so each line goes to exactly one
                        // document pair.
                        var polecamLinie = g.ToList();
                        Message wz;
                        // TypeDoc 2 selects stock documents (WZ then PZ). Any other value selects
                        // the invoice pair.
                        if (dane.TypeDoc == 2)
                        {
                            // The internal number is "order/distributor", for example "A1/Dist".
                            // It appears in each document's note as "Zamówienie nr A1/Dist".
                            wz = AddWZ(polecamLinie, k.OrderNumber, k.ShopId, k.OrderNumber + "/" + k.Distributor, dane.SourceTaxID,
                                        k.DistributorId, k.Warehouse, k.CenyNetto, k.Cennik, k.SkutekMagazynowy, k.Waluta, dane);
                        }
                        else
                        {
                            wz = AddInvoice(polecamLinie, k.OrderNumber, k.ShopId, k.OrderNumber + "/" + k.Distributor, dane.SourceTaxID,
                                        k.DistributorId, k.Warehouse, k.CenyNetto, k.Cennik, k.SkutekMagazynowy, k.Waluta, dane);
                        }

                        // The receipt is attempted only after the issue succeeded, so a failed
                        // issue yields just its own failure message.
                        if (wz.Result == true)
                        {
                            Message pz;
                            if (dane.TypeDoc == 2)
                            {
                                // The receipt is looked up by the distributor's tax ID from the
                                // key, and it receives the lines as AddWZ left them, with the
                                // destination's prices.
                                pz = AddPZ(polecamLinie, k.OrderNumber, k.ShopId, k.OrderNumber + "/" + k.Distributor, k.DistributoraTaxID,
                                            k.DistributorId, k.Warehouse, k.CenyNetto, k.Cennik, k.SkutekMagazynowy, k.Waluta, dane, wz.Msg);
                            }
                            else
                            {
                                pz = AddPurchaseInvoice(polecamLinie, k.OrderNumber, k.ShopId, k.OrderNumber + "/" + k.Distributor, k.DistributoraTaxID,
                                            k.DistributorId, k.Warehouse, k.CenyNetto, k.Cennik, k.SkutekMagazynowy, k.Waluta, dane, wz.Msg);
                            }
                            // The receipt message is added before the issue message of the same
                            // group.
                            msgs.Add(pz);
                        }
                        msgs.Add(wz);
                    }
                }
                else
                {
                    // Without One2One, the key omits OrderNumber and ShopId, so orders from many
                    // shops for one distributor, warehouse, price list and currency share a single
                    // document pair.
                    var orders =
                        lines.GroupBy(
                            a =>
                                new
                                {
                                    a.Distributor,
                                    a.DistributoraTaxID,
                                    a.DistributorId,
                                    a.Warehouse,
                                    a.SkutekMagazynowy,
                                    a.Cennik,
                                    a.CenyNetto,
                                    a.Waluta
                                }).ToList();

                    foreach (var g in orders)
                    {
                        var k = g.Key;
                        var polecamLinie = g.ToList();
                        var ilosciPierwotne = polecamLinie.Select(a => new { Linia = a, a.Qty }).ToList();
                        var newOneOrderLines = new List<DropShippingOrder>();
                        foreach (var line in polecamLinie)
                        {
                            // Lines are merged by SKU by adding Qty onto the first line object.
                            // The caller's list item is changed until both documents are booked,
                            // and a later line's price and unit are ignored.
                            var noweZam = newOneOrderLines.FirstOrDefault(a => a.SKU == line.SKU);
                            if (noweZam == null)
                            {
                                newOneOrderLines.Add(line);
                            }
                            else
                            {
                                noweZam.Qty += line.Qty;
                            }
                        }

                        // Distinct order numbers joined by commas, for example lines of A1, A1 and
                        // B2 give "A1,B2" and the internal number "A1,B2/Dist".
                        var orderNo = string.Join(",", polecamLinie.GroupBy(a => a.OrderNumber).Select(a => a.Key));
                        Message wz;
                        if (dane.TypeDoc == 2)
                        {
                            // The merged documents carry dane.ShopId, not a per-line shop id.
                            // Per-shop attribution happens in the messages below.
                            wz = AddWZ(newOneOrderLines, orderNo, dane.ShopId, orderNo + "/" + k.Distributor, dane.SourceTaxID,
                                k.DistributorId, k.Warehouse, k.CenyNetto, k.Cennik, k.SkutekMagazynowy, k.Waluta, dane);
                        }
                        else
                        {
                            wz = AddInvoice(newOneOrderLines, orderNo, dane.ShopId, orderNo + "/" + k.Distributor, dane.SourceTaxID,
                                k.DistributorId, k.Warehouse, k.CenyNetto, k.Cennik, k.SkutekMagazynowy, k.Waluta, dane);
                        }
                        if (wz.Result == true)
                        {
                            Message pz;
                            if (dane.TypeDoc == 2)
                            {
                                pz = AddPZ(newOneOrderLines, orderNo, dane.ShopId, orderNo + "/" + k.Distributor, k.DistributoraTaxID,
                                k.DistributorId, k.Warehouse, k.CenyNetto, k.Cennik, k.SkutekMagazynowy, k.Waluta, dane, wz.Msg);
                            }
                            else
                            {
                                pz = AddPurchaseInvoice(newOneOrderLines, orderNo, dane.ShopId, orderNo + "/" + k.Distributor, k.DistributoraTaxID,
                                k.DistributorId, k.Warehouse, k.CenyNetto, k.Cennik, k.SkutekMagazynowy, k.Waluta, dane, wz.Msg);
                            }
                            // Copies the one receipt result into a message for each shop in the
                            // group. Every copy has the same Id and number, but its own ShopId.
                            var grupy = polecamLinie.GroupBy(a => a.ShopId);
                            foreach (var grupa in grupy)
                            {
                                msgs.Add(new Message()
                                {
                                    DocumentType = pz.DocumentType,
                                    Id = pz.Id,
                                    Lines = pz.Lines,
                                    Msg = pz.Msg,
                                    OrderNumber = pz.OrderNumber,
                                    Result = pz.Result,
                                    ShopId = grupa.Key,
                                    StackTrace = pz.StackTrace
                                });
                            }
                        }
                        // Restores each original Qty, so after the call the caller's lines hold
                        // their input quantities again.
                        foreach (var p in ilosciPierwotne) p.Linia.Qty = p.Qty;
                        // One issue message goes out per shop and order pair. For example, A1 from
                        // shop 5 and B2 and C3 from shop 7 give two receipt messages and three
                        // issue messages, all pointing to the same documents.
                        var grupyShopa = polecamLinie.GroupBy(a => new { a.ShopId, a.OrderNumber });
                        foreach (var grupa in grupyShopa)
                        {
                            msgs.Add(new Message()
                            {
                                DocumentType = wz.DocumentType,
                                Id = wz.Id,
                                Lines = wz.Lines,
                                Msg = wz.Msg,
                                OrderNumber = grupa.Key.OrderNumber,
                                Result = wz.Result,
                                ShopId = grupa.Key.ShopId,
                                StackTrace = wz.StackTrace
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Results added before the exception stay in the list. This failure entry has no
                // ShopId or OrderNumber.
                msgs.Add(new Message()
                {
                    Id = 0,
                    Result = false,
                    Msg = ex.Message,
                    StackTrace = ex.StackTrace
                });
            }
            return msgs;
        }
    }
}
