/*
 * Creates a receipt trade document in the ERP database, prints receipts on a fiscal device, and
 * provides helpers for Crystal Reports templates. AddReceipt works inside the shared Conn and
 * Trans. It resolves the account, contractor, user, employee and fiscal device, then creates the
 * trade document and its goods (WZ) and services (SU) warehouse documents. Lines are attached
 * either from an existing order through stored procedures or through DodajLinieZamowienia, then
 * the document is numbered, summed and approved. PrintReceipt reads device settings from the ECR
 * table, sends the lines to the device driver and marks the document as fiscalised. The report
 * helpers map report ids to template files, match parameter names and qualify table locations.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Linq;
using erp_api;
using lormeVan.Set.Zamowienia;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using emo.Context;
using lormeVan.Fiscalization.Interface;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Collections;

namespace lormeVan.Set.Faktury
{
    internal partial class WFMAG : IFaktura
    {
        /// <summary>
        /// On success the result's Msg is the final document number, read back after approval. Any
        /// exception yields Result false with the message and stack trace. If ErpId points to an
        /// order that already has a receipt, that receipt is returned with IsExist true and nothing
        /// is written.
        /// </summary>
        public Message AddReceipt(Invoice doc) {
            // Reset so a message left by an earlier call is not reported; the failed-lines branch
            // near the end returns whatever ErrMsg holds.
            ErrMsg = string.Empty;
            var mess = new Message() {
                Result = false
            };
            try {
                var id_firmy = doc.FirmaId;
                var id_waluty = 0;
                var id_rachunku = doc.RachunekId;

                // Two-step fallback: first an account matching the document currency, then any
                // account of the company. If both return 0, the value 0 is passed to approval as
                // @id_rachunku.
                if (id_rachunku == 0) {
                    id_rachunku = GetRachunek(doc.FirmaId, doc.Currency, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }
                if (id_rachunku == 0) {
                    id_rachunku = GetRachunek(doc.FirmaId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }


                // Despite its name, id_waluty holds the contractor id; it is later passed as both
                // contractor and payer. Type 1 uses the forced symbol, else the customer's ErpID
                // if positive, else a lookup by tax id, email and phone. Other types look a
                // contractor up by name: the forced symbol, or "Sprzedaż detaliczna".
                if (doc.ReceiptType == 1) {
                    if (!string.IsNullOrEmpty(doc.SymbolWymuszonegoKontrahenta))
                        id_waluty = erp_api.wapro.sys.ZnajdzKontrahentaSymbol(doc.SymbolWymuszonegoKontrahenta, doc.FirmaId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                    else
                        id_waluty = doc.Customer.ErpID > 0 ? doc.Customer.ErpID : GetKontrahent(doc.Customer.TAXID, doc.Customer.Email, doc.Customer.Phone, false, doc.FirmaId);
                }
                else {
                    if (!string.IsNullOrEmpty(doc.SymbolWymuszonegoKontrahenta))
                        id_waluty = erp_api.wapro.sys.ZnajdzKontrahentaNazwa(string.Empty, doc.SymbolWymuszonegoKontrahenta, doc.FirmaId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                    else
                        id_waluty = erp_api.wapro.sys.ZnajdzKontrahentaNazwa(string.Empty, "Sprzedaż detaliczna", doc.FirmaId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }


                // Defaults are written back into doc, so the caller's object changes. UserId must
                // be filled first because the employee lookup needs it.
                if (doc.UserId <= 0) {
                    doc.UserId = GetUserId((System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }

                if (doc.PracownikId <= 0) {
                    doc.PracownikId = GetPracownkId(doc.FirmaId, doc.UserId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }

                if (doc.FiscalDevice <= 0) {
                    doc.FiscalDevice = GetKasaId(doc.FirmaId, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }




                // Nullable because the stored-procedure wrappers return these ids through ref
                // parameters.
                decimal? id_dok_handl = 0;
                decimal? steerMatId = 0;
                decimal? steerServId = 0;


                // The context reuses the caller's connection and transaction, so every write below
                // commits or rolls back with Trans; CommandTimeout is in seconds.
                using (var db = new erp_api.WaproDataContext((System.Data.SqlClient.SqlConnection)Conn)) {
                    db.Transaction = (System.Data.SqlClient.SqlTransaction)Trans;
                    db.CommandTimeout = 500;
                    // An existing receipt for the order makes repeated calls return the same
                    // document instead of creating a duplicate.
                    if (doc.ErpId > 0) {
                        var rec = ReceiptNumber(doc.ErpId.Value);
                        if (rec.ID_DOKUMENTU_HANDLOWEGO > 0) {
                            var mm = new Message() {
                                Id = rec.ID_DOKUMENTU_HANDLOWEGO,
                                Result = true,
                                Msg = rec.Number,
                                StackTrace = string.Empty,
                                IsExist = true
                            };
                            mess = mm;
                            return mm;
                        }

                    }

                    // The same Netto/Brutto mode is passed to warehouse creation, line adding,
                    // summing and approval, so all of them price the document the same way.
                    string typp = doc.CenyNetto ? "Netto" : "Brutto";


                    DateTime now = DateTime.Now;
                    // Dates are stored as an integer day count: the OLE Automation date is floored
                    // and 36161 is added. For example, 45000.6 becomes 45000 and then 81161. The
                    // receipt, issue and sale dates all get this same value.
                    var data_wplywu = Convert.ToInt32(Math.Floor(now.ToOADate())) + 36161;
                    var data_wystawienia = Convert.ToInt32(Math.Floor(now.ToOADate())) + 36161;
                    var payment = GetDniNaleznosci(doc.PaymentId, doc.Payment, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                    // The payment days are added before flooring, so the due date is today's count
                    // plus payment.Dni.
                    var termin_plat = Convert.ToInt32(Math.Floor(now.AddDays(payment.Dni).ToOADate())) + 36161;
                    decimal typ_dok = (decimal)GetTypeId(id_firmy, "PR", (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);


                    // Creates the trade document header; its id links the warehouse documents,
                    // lines, approval, settlement and custom fields below.
                    id_dok_handl = DodajDokument(db, doc.UserId, doc.FirmaId, doc.Magazyn, data_wplywu, id_waluty, (int)typ_dok, doc.Miejscowosc, 0);


                    var totalReceipt = doc.Lines.Sum(a => a.Gross * a.Qty);
                    var typ_dok_mag_wz = (decimal)GetTypeIdWZ(id_firmy, "WZ", (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                    var typ_dok_mag_su = (decimal)GetTypeIdWZ(id_firmy, "SU", (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);

                    // Zeroed before each call because AP_DodajWTleDokMag_Server returns the new
                    // warehouse document id through ref; steerMatId holds the WZ document for
                    // goods.
                    steerMatId = 0;
                    steerServId = 0;
                    db.AP_DodajWTleDokMag_Server(id_firmy, id_dok_handl, doc.Magazyn, data_wplywu, typ_dok_mag_wz, id_waluty, 0, 1, "WZ", Convert.ToChar("S"), typp, doc.UserId, ref steerMatId);

                    // Stays empty unless services are present. When set, it is appended to the
                    // order SQL so that unassigned service positions (RODZAJ starting with 'U') go
                    // to the SU document via @p9.
                    var isUslSpedycja = string.Empty;
                    var hasKosztWysylki = false;
                    // With an order, checkServices2 counts services on that order; otherwise
                    // checkServices inspects the supplied lines for the given warehouse.
                    if (doc.ErpId > 0)
                        hasKosztWysylki = checkServices2(doc.ErpId.Value, db) > 0;
                    else
                        hasKosztWysylki = checkServices(db, doc.Lines, doc.Magazyn);

                    // Only in this case is a second, SU-type warehouse document created; its id
                    // goes to steerServId.
                    if (hasKosztWysylki) {
                        db.AP_DodajWTleDokMag_Server(id_firmy, id_dok_handl, doc.Magazyn, data_wplywu, typ_dok_mag_su, id_waluty, 0, 1, "WZ", Convert.ToChar("S"), typp, doc.UserId, ref steerServId);
                        isUslSpedycja = "update pozycja_dokumentu_magazynowego set id_dok_magazynowego=@p9 from pozycja_dokumentu_magazynowego P "
                                                    + "Inner JOIN ARTYKUL A ON (A.ID_ARTYKULU = P.ID_ARTYKULU) " +
                                                    "where id_dok_handlowego=@p1 and id_dok_magazynowego is null and Left(a.RODZAJ, 1) = 'U'; ";
                    }



                    // Pending context changes are flushed before the raw SQL batches, which read
                    // the rows just created.
                    db.SubmitChanges();

                    bool step = false;

                    // Order path. The batch clears the selection for session ErpId and use 201,
                    // runs FIFO auto-reservation and sets do_realizacji to ordered minus realised.
                    // It then selects every order position, copies them onto the trade document,
                    // clears the selection again and assigns unassigned non-service positions to
                    // steerMatId. Parameters: @p0 order, @p1 trade document, @p2 date, @p3 1, @p4
                    // 2, @p5 session, @p6 empty, @p7 0, @p8 goods document, @p9 services document.
                    // step is set only when ExecuteCommand reports a positive count.
                    if (doc.ErpId != null && doc.ErpId > 0) {
                        mess.OrderERP = doc.ErpId.Value;
                        if (db.ExecuteCommand(@"DECLARE	@return_value int, @info_msg varchar(255) 
SELECT	@info_msg = N'' 
exec JL_OdznaczAll @p5, 201 
exec RM_AutoRezerwacja @p0, 'FIFO', 3 
update pozycja_zamowienia set do_realizacji=zamowiono-zrealizowano where id_zamowienia=@p0 
insert into zaznaczone (id_sesji, uzycie, id) 
select @p5, 201, id_pozycji_zamowienia from pozycja_zamowienia where id_zamowienia = @p0; 
EXEC	@return_value = [dbo].[RM_DodajPozycjeZamowieniaNaDok]
        @id_zamowienia = @p0,
		@id_dokumentu = @p1,
		@data = @p2,
		@tryb_R_P = @p3,
		@dokmag_dokhan = @p4,
		@id_sesji = @p5,
		@info_msg = @p6 OUTPUT,
		@tryb_cichy = @p7

SELECT  'Return Value' = @return_value; 

exec JL_OdznaczAll @p5, 201; 
update pozycja_dokumentu_magazynowego set id_dok_magazynowego=@p8 from pozycja_dokumentu_magazynowego P 
Inner JOIN ARTYKUL A ON (A.ID_ARTYKULU = P.ID_ARTYKULU) where id_dok_handlowego=@p1 and id_dok_magazynowego is null and Left(a.RODZAJ, 1) <> 'U'; 
" + isUslSpedycja, doc.ErpId, id_dok_handl, data_wplywu, (byte)1, 2, doc.ErpId, String.Empty, (byte)0, steerMatId, steerServId) > 0) {
                            step = true;
                        }
                        // A positive count means some positions still lack a warehouse document.
                        // The method then returns a failure before numbering, so the document is
                        // not approved.
                        if (CheckDocuments((int)id_dok_handl.Value, db) > 0) {
                            var mm = new Message() {
                                Id = 0,
                                Result = false,
                                Msg = "W dokumencie handlowym nie przypisano wszystkim produktom dokumentu magazynowego, być może program nie mógł znaleźć usługi kosztów dostawy.",
                                StackTrace = string.Empty,
                                IsExist = false
                            };
                            mess = mm;
                            return mm;
                        }
                    }
                    else {
                        // Without an order, the supplied lines are added to the trade document and
                        // both warehouse documents; the boolean result decides whether approval
                        // runs.
                        step = DodajLinieZamowienia(db, id_dok_handl, steerMatId, steerServId, doc.Magazyn, doc.Lines, data_wplywu, doc.SearchHandlowy, typp, doc.SearchEAN, doc.Currency, 1);
                    }



                    if (step) {

                        String num = string.Empty;
                        byte? format = null;
                        byte? num_okres = null;
                        byte? num_niezal = null;
                        // Automatic numbering fetches the format and period settings into num,
                        // format, num_okres and num_niezal. Manual numbering uses the shop's own
                        // number. On approval @numer gets "<auto>" or the manual number, @num_auto
                        // gets 1 or 2, and @num_niezalezna gets 2 when IsIndependent.
                        if (!doc.NumeracjaReczna) {
                            db.JL_PobierzFormatNumeracji_Server(id_firmy, 4, (int)typ_dok, doc.Magazyn, ref num, ref format, ref num_okres, ref num_niezal);
                        }
                        else
                            num = doc.NumerSklepowyFaktury;


                        db.SubmitChanges();
                        decimal? wartosc_netto = 0;
                        decimal? wartosc_brutto = 0;
                        decimal? wartosc_netto_wal = 0;
                        decimal? wartosc_brutto_wal = 0;
                        // Totals are computed with kind 's' and the same price mode. The net,
                        // gross and currency values feed the approval call, and the gross value
                        // feeds the settlement.
                        db.JL_SumujDokumentHandlowy_Server(id_dok_handl, 's', typp, 1, ref wartosc_netto, ref wartosc_brutto, ref wartosc_netto_wal, ref wartosc_brutto_wal);
                        db.SubmitChanges();

                        // Approval uses positional arguments @p0 to @p53, so the argument list
                        // below must keep exactly this order. For example, id_waluty sits at @p14
                        // and @p15, and doc.FiscalDevice at @p39.
                        db.ExecuteCommand(@"DECLARE	@return_value int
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
        @bez_errmsg = @p47,
        @uproszczony = @p48,
        @zaliczka_odroczona = @p49,
        @data_otrzymania = @p50,
        @kraj_ewidencji_vat = @p51,
        @numer_zewnetrzny =  @p52,
        @podlega_pp =  @p53

SELECT  'Return Value' = @return_value", id_dok_handl, typ_dok, doc.NumeracjaReczna ? num : "<auto>", num, format, doc.NumeracjaReczna ? 2 : 1, doc.IsIndependent ? 2 : 1, doc.FirmaId, doc.Magazyn, payment.Nazwa, doc.Miejscowosc, data_wplywu, data_wplywu, data_wplywu, id_waluty, id_waluty, "", doc.Uwaga, 0, 0, termin_plat, 0, 0, 0, wartosc_netto, 2, wartosc_brutto, 0, "", 1, 0, wartosc_netto_wal, wartosc_brutto_wal, 's', typp, "FIFO", 0, 0, 0, doc.FiscalDevice, doc.UserId, doc.PracownikId, 0, id_rachunku, 1, 0, 0, 0, 0, 0, data_wystawienia, "", "", 3);
                        db.SubmitChanges();
                        // A settlement is generated only when the payment form has
                        // GEN_AUTO_ROZLICZ set. The gross total is used as the current payment and
                        // the fiscal device as the cash register id, with account 0.
                        if (payment.GEN_AUTO_ROZLICZ > 0) {
                            db.ExecuteCommand(@"DECLARE	@return_value int 
EXEC	@return_value = [dbo].[AP_GenerujRozliczenieDokumentuHandlowego] 
        @id_firmy = @p0,
        @id_mag = @p1,
        @id_dok_handl = @p2,
        @wplata_biezaca = @p3,
        @sym_wal = @p4,
        @zaliczka = @p5,        
        @id_kasy = @p6,
        @id_rachunku = @p7,
        @id_uzytkownika = @p8,
        @id_pracownika = @p9,
        @znak_wn = @p10
SELECT	'Return Value' = @return_value ", doc.FirmaId, doc.Magazyn, id_dok_handl, wartosc_brutto, "", 0, doc.FiscalDevice, 0, doc.UserId, doc.PracownikId, 2);
                            db.SubmitChanges();
                        }
                        // Each field name is first checked against Dokument_handlowy. Unknown
                        // names or empty values are skipped. The first write that fails returns
                        // Result false, although the document has already been approved.
                        if (doc.PolaWlasne != null && doc.PolaWlasne.Count > 0) {
                            foreach (var pv in doc.PolaWlasne) {
                                string pole_wl = erp_api.wapro.sys.CheckCustomerField(pv.Pole, "Dokument_handlowy", (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                                if (!string.IsNullOrEmpty(pole_wl) && !string.IsNullOrEmpty(pv.Wartosc)) {
                                    if (!ZmienPoleWlasne(db, (int)id_dok_handl.Value, pole_wl, pv.Wartosc)) {
                                        ErrMsg = string.Format("Błąd dodawaniu pola własnego *{0}* o wartości *{1}*", pole_wl, pv.Wartosc);
                                        return new Message() {
                                            Id = (int)id_dok_handl,
                                            Result = false,
                                            Msg = ErrMsg,
                                            StackTrace = string.Empty
                                        };
                                    }
                                }

                            }
                        }

                        // Msg is provisional. On the automatic path num holds the numbering format
                        // passed as @num_format, so the final number is read at the end.
                        mess = new Message() {
                            Id = (int)id_dok_handl,
                            Result = true,
                            Msg = num,
                            StackTrace = string.Empty
                        };

                    } else {
                        mess.Result = false;
                        mess.Msg = ErrMsg;
                    }
                }

                // Runs after the context is disposed, using the same Conn and Trans, so the
                // approved number is visible.
                if (mess.Result) {
                    mess.Msg = GetNumer((int)id_dok_handl, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                }

            } catch (Exception ex) {
                ErrMsg = ex.Message;
                mess = new Message() {
                    Result = false,
                    Msg = ex.Message,
                    StackTrace = ex.StackTrace
                };
                // This specific message from the order-transfer procedure is tagged with EventID
                // 35 so callers can tell it apart from other failures.
                if (mess.Msg.Contains("Brak zaznaczonych pozycji zamówienia przy przenoszeniu na dokument handlowy")) {

                    mess.EventID = 35;
                }
            }
            return mess;

        }

        /// <summary>
        /// Only runs when Printer is positive; otherwise it returns "OK" without printing. It
        /// always waits input.Time milliseconds before returning, on failure too.
        /// </summary>
        public Message PrintReceipt(ReceiptPrintInput input) {

            var mess = new Message() {
                Msg = "OK",
                Result = true
            };

            try {
                if (input.Printer > 0) {
                    using (emo.Context.dcDataContext db = new emo.Context.dcDataContext((SqlConnection)Conn)) {
                        db.Transaction = (System.Data.SqlClient.SqlTransaction)Trans;

                        // Reads the port number, IP, dynamic host, channel and baud rate for the
                        // chosen device id.
                        var sqlRaw = @"SELECT Cast(COM as int) as COM, ADRES_IP as Adres_IP, DYN_IP_HOST,Cast(CHANNEL as int) as  Channel, Cast(BAUD as int) as Speed   FROM dbo.ECR    Where ID_ECR= @p0";
                        var items = db.ExecuteQuery<FiscalDevice>(sqlRaw, input.Printer).ToList();
                        if (items.Count > 0) {
                            var item = items.FirstOrDefault();
                            IKasa kasa = lormeVan.Fiscalization.Interface.Fabryka.MakeReceipt(input.BrandDevice);
                            var portCOM = "COM" + item.COM.ToString();
                            Fiscalization.Interface.Connection typ = Fiscalization.Interface.Connection.RS232;


                            // Address selection: a non-blank DYN_IP_HOST means network mode with
                            // the host, or host:channel when Channel is positive. A negative COM
                            // means network mode with an IP derived by getIP. Otherwise serial
                            // mode is used, e.g. COM 3 gives "COM3".
                            if (!string.IsNullOrWhiteSpace(item.DYN_IP_HOST)) {
                                typ = Fiscalization.Interface.Connection.NETWORK;
                                portCOM = item.DYN_IP_HOST;
                                if (item.Channel > 0) {
                                    portCOM = string.Format("{0}:{1}", item.DYN_IP_HOST, item.Channel);
                                }
                            }
                            else if (item.COM < 0) {
                                typ = Fiscalization.Interface.Connection.NETWORK;
                                portCOM = FiscalDevice.getIP(item.COM);
                                if (item.Channel > 0) {
                                    portCOM = string.Format("{0}:{1}", FiscalDevice.getIP(item.COM), item.Channel);
                                }
                            }


                            // Names and VAT symbols are trimmed before being sent to the device.
                            var lines = input.Lines.Select(a => new Fiscalization.Interface.Line() {
                                Name = a.Name.Trim(),
                                Price = a.Price,
                                Qty = a.Qty,
                                SKU = a.SKU,
                                VAT = a.VAT.Trim(),
                                JM = a.JM
                            }).ToList();

                            Fiscalization.Interface.Message mkasa = kasa.AddReceipt(new Fiscalization.Interface.Parametr() {
                                Name = portCOM,
                                Speed = item.Speed,
                                TypeConnection = typ,
                                PaymentId = input.PaymentFiscalId,
                                PaymentName = input.PaymentFiscalName,
                                NIP = input.NIP,
                                Number = input.NumberReceipt
                            }, lines);

                            // If the device reports Error, the database is not updated. Otherwise
                            // the document is marked fiscal: an invoice-detail print sets
                            // transaction kind 'FP', and a plain receipt copies NUMER into
                            // NUMER_PARAGONU.
                            if (mkasa.Error) {
                                mess.Msg = mkasa.Msg;
                                mess.Result = false;
                            }
                            else {
                                if (input.IsDetailInvoice) {
                                    db.ExecuteCommand("Update DOKUMENT_HANDLOWY set FISKALNY_OK='1', RODZAJ_TRANSAKCJI_HANDLOWEJ = 'FP' Where ID_DOKUMENTU_HANDLOWEGO = @p0", input.DokId);
                                }
                                else {
                                    db.ExecuteCommand("Update DOKUMENT_HANDLOWY set FISKALNY_OK='1', NUMER_PARAGONU=NUMER Where ID_DOKUMENTU_HANDLOWEGO = @p0 ", input.DokId);
                                }

                                // With PrintError the result stays true with the device message,
                                // and the serial, payment and line details are not filled.
                                if (mkasa.PrintError == true) {
                                    mess.Msg = mkasa.Msg;
                                    mess.Result = true;
                                }
                                else {
                                    mess.DeviceSerial = mkasa.DeviceSerial;
                                    mess.FiskalNumerDoc = input.NumberReceipt;
                                    mess.DevicePay = mkasa.PaymentName;
                                    mess.Lines = lines;
                                    mess.Msg = "OK";
                                    mess.Result = true;
                                }

                            }
                        }
                        else {
                            mess.Msg = "Nie znaleziono urządzenie fisklanego";
                            mess.Result = false;
                        }
                    }

                }
            } catch (Exception ex) {
                mess.Msg = ex.Message;
                mess.Result = false;
            }
            System.Threading.Thread.Sleep(input.Time);
            return mess;

        }
        /// <summary>
        /// Opens a separate connection built from ConnectionInfo, so it works outside Trans. It
        /// returns the newest log message for the report, company, warehouse and session
        /// (IdUzytkownika is used as the session), or an empty string when there is none or
        /// anything fails.
        /// </summary>
        private string GetError(IvoicePrintInput input) {
            var mess = string.Empty;
            try {
                SqlConnectionStringBuilder cnn = new SqlConnectionStringBuilder();
                cnn.DataSource = ConnectionInfo.Server;
                cnn.PersistSecurityInfo = true;
                cnn.InitialCatalog = ConnectionInfo.DatabaseName;
                cnn.ApplicationName = "wapro2sklep";
                cnn.ConnectTimeout = 0;
                if (ConnectionInfo.IsWindowsAuthentication) {
                    cnn.IntegratedSecurity = true;
                }
                else {
                    cnn.IntegratedSecurity = false;
                    cnn.UserID = ConnectionInfo.UserName;
                    cnn.Password = ConnectionInfo.Password;
                }

                using (dcDataContext db = new dcDataContext(cnn.ToString())) {
                    var msg = db.ExecuteQuery<string>("Select TOP 10 Komunikat from  [dbo].[MAG_CRYSTALREPORT_LOG] Where ID_RAPORTU=@p0 and ID_FIRMY=@p1 and ID_MAGAZYNU=@p2 and ID_SESJI=@p3 Order by DataZapisu Desc", input.IdRaportu, input.IdFirmy, input.IdMagazynu, input.IdUzytkownika).FirstOrDefault();
                    if (!string.IsNullOrEmpty(msg))
                        mess = msg;
                }
            } catch (Exception) {

            }
            return mess;
        }
        #region Crystal Reports  
        /// <summary>
        /// Type 1 and type 2 override the report id. Otherwise negative ids pick a template, and
        /// unknown ids fall back to Faktura-PL.rpt; for example, type 0 with id -6 gives
        /// Paragon-PL.rpt.
        /// </summary>
        private string GetFileReport(int idRaportu, int type) {
            if (type == 1)
                return "Korekta.rpt";
            if (type == 2)
                return "DostawaUE.rpt";

            switch (idRaportu) {
                case -1:
                    return "Faktura-PL.rpt";
                case -2:
                    return "Faktura-EN.rpt";
                case -3:
                    return "WZ.rpt";
                case -4:
                    return "Faktura-RO.rpt";
                case -5:
                    return "Faktura-HU.rpt";
                case -6:
                    return "Paragon-PL.rpt";
                case -7:
                    return "Proforma-PL-EN.rpt";
                default:
                    return "Faktura-PL.rpt";
            }
        }

        /// <summary>
        /// For example, "Pm-Sub.Nazwa" becomes "Sub.Nazwa" and then "Nazwa". A trailing dot is
        /// kept, so "a." stays "a.". Null or empty input is returned as is.
        /// </summary>
        private static string NormalizeParamName(string raw) {
            if (string.IsNullOrEmpty(raw)) {
                return raw;
            }
            // Strip the "Pm-" prefix and any dotted qualifier.
            if (raw.StartsWith("Pm-", StringComparison.OrdinalIgnoreCase)) {
                raw = raw.Substring(3);
            }
            int dot = raw.LastIndexOf('.');
            if (dot >= 0 && dot < raw.Length - 1) {
                raw = raw.Substring(dot + 1);
            }
            return raw;
        }

        /// <summary>
        /// Linear scan that accepts a key equal to either the normalised or the raw name, ignoring
        /// case; the first match in enumeration order wins.
        /// </summary>
        private static bool TryGetValueCaseInsensitive(IDictionary<string, object> map, string key, out object value) {
            value = null;
            if (map == null) {
                return false;
            }
            string probe = NormalizeParamName(key);
            foreach (var kv in map) {
                if (string.Equals(kv.Key, probe, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(kv.Key, key, StringComparison.OrdinalIgnoreCase)) {
                    value = kv.Value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parameters named "Pm-" and linked parameters are skipped; an IsLinked failure counts as
        /// not linked. Values come from the map first, then from fallback, and a null from fallback
        /// counts as missing. Missing parameters are recorded with their subreport name, or
        /// "(główny)" for the main report. An exception on one parameter is recorded with its
        /// message and the loop continues.
        /// </summary>
        private static void ApplyForParameterCollection(ReportDocument rpt, string reportName, ParameterFieldDefinitions paramDefs, IDictionary<string, object> map, Func<string, object> fallback, List<(string Template, string Param, string Error)> missingParams) {
            foreach (ParameterFieldDefinition def in paramDefs) {
                try {
                    string pname = def.Name;
                    if (pname.StartsWith("Pm-", StringComparison.OrdinalIgnoreCase)) {
                        continue;
                    }
                    bool isLinked = false;
                    try { isLinked = def.IsLinked(); } catch { }
                    if (isLinked) {
                        continue;
                    }
                    object pval = null;
                    bool found = TryGetValueCaseInsensitive(map, pname, out pval);
                    if (!found && fallback != null) {
                        pval = fallback(pname);
                        found = pval != null;
                    }
                    if (!found) {
                        if (missingParams != null) {
                            missingParams.Add((string.IsNullOrEmpty(def.ReportName) ? "(główny)" : def.ReportName, pname, string.Empty));
                        }
                        continue;
                    }
                    // Subreport parameters must be set with their report name, otherwise the main
                    // report's parameter of the same name would be targeted.
                    if (string.IsNullOrEmpty(def.ReportName)) {
                        rpt.SetParameterValue(pname, pval);
                    }
                    else {
                        rpt.SetParameterValue(pname, pval, def.ReportName);
                    }
                }
                catch (Exception ex) {
                    if (missingParams != null) {
                        missingParams.Add((string.IsNullOrEmpty(def.ReportName) ? "(główny)" : def.ReportName, def.Name, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Wraps a raw value as a single discrete Crystal parameter value.
        /// </summary>
        private static ParameterDiscreteValue ToDiscreteValue(object value) {
            return new ParameterDiscreteValue() {
                Value = value
            };
        }

        /// <summary>
        /// Fully qualifies a table location. For example, "Table1" becomes "dbo.Table1" and then
        /// "&lt;database&gt;.dbo.Table1", while a three-part name is left unchanged.
        /// </summary>
        private void FixLocation(Table tbl) {
            string loc = tbl.Location;
            if (string.IsNullOrEmpty(loc)) return;
            if (!loc.Contains(".")) loc = "dbo." + loc;                         // dbo.Table1
            if (loc.Split('.').Length == 2) loc = ConnectionInfo.DatabaseName + "." + loc; // Baza.dbo.Table1
            tbl.Location = loc;
        }
        #endregion
    }
}
