/*
 * Writes order-related data into an InsERT Subiekt GT database. It works through two channels:
 * direct SQL on the shared Conn/Trans pair, and the Sfera COM objects. The SQL helpers look up
 * categories, exchange rates and stock, and write custom fields and flags; they report failures
 * through ErrMsg and return 0, false or an empty result instead of throwing. AddPZ creates and
 * saves a goods receipt document through a COM session on its own thread. KompletacjaZamowienia is
 * static and uses the connection and transaction it is given: it compares ordered quantities with
 * free stock and lists a drop-shipping receipt for each shortfall. PodmienMagazyn first collects
 * product IDs, then parses the warehouse list, checks stock and searches the warehouses in order,
 * to pick a warehouse that holds every ordered product.
 */
using lormeVan.Get.Query;
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using emo.Context;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using InsERT;
using InsERT.Moria.Sfera;
using Newtonsoft.Json;
using subiekt_api;
using subiekt_api.dok;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Transactions;
using System.Xml.Serialization;

namespace lormeVan.Set.Zamowienia
{
    public partial class SubiektGT : IZamowienia, IDisposable
    {
        #region Dll comm

        public object UrlAPI { get; set; }
        public int EventID { get; set; }
        public List<Linia> NoweLinie { get; set; }
        /// <summary>
        /// Every SQL helper here casts Conn to SqlConnection and Trans to SqlTransaction, so both
        /// must be set to those types before any helper is called; all commands then run inside
        /// that one transaction.
        /// </summary>
        public object Conn { get; set; }
        public object Trans { get; set; }
        /// <summary>
        /// Holds the message of the last failure reported by a helper; it is overwritten, not
        /// appended, and a later successful call does not clear it.
        /// </summary>
        public string ErrMsg { get; set; }
        public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynow { get; set; }

        /// <summary>
        /// Nothing is released here; the only effect is that finalization is suppressed for this
        /// instance.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the ID of the first category whose name matches exactly, or 0 when there is no
        /// match or the query fails; on failure ErrMsg is set.
        /// </summary>
        private int GetKategoria(string Kategoria)
        {
            var rtn = 0;

            try
            {
                // ISNULL turns a missing row into 0, so ExecuteScalar always yields a number
                // rather than null when the query runs.
                using (var cmd = new SqlCommand("Select ISNULL((SELECT TOP 1 kat_ID FROM sl_Kategoria Where kat_Nazwa=@nazwa), 0)", (SqlConnection)Conn))
                {
                    cmd.Transaction = (SqlTransaction)Trans;
                    cmd.Parameters.Add("@nazwa", SqlDbType.NVarChar, 50).Value = Kategoria;
                    var wynik = 0;
                    // A result that does not parse, or is 0 or less, leaves the return value at 0.
                    int.TryParse(cmd.ExecuteScalar().ToString(), out wynik);
                    if (wynik > 0)
                        rtn = wynik;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
            return rtn;
        }

        /// <summary>
        /// Writes the parcel number and carrier name into custom fields of document DokId and
        /// returns the result of DodajPola; the out value numer is always left as an empty string.
        /// </summary>
        public bool ZmienNumerPrzesylki(SetPaczka dane, out string numer)
        {
            numer = string.Empty;

            subiekt_api.dok.dokument DaneW = new subiekt_api.dok.dokument();
            DaneW.Conn = (SqlConnection)Conn;
            DaneW.Trans = (SqlTransaction)Trans;

            DaneW.PolaDodatkowe = new List<PolaWlasne>();
            // A field is added only when both its field name and its value are non-empty, so a
            // call with no usable pair sends an empty list to DodajPola.
            if (!string.IsNullOrEmpty(dane.PolePaczki) && !string.IsNullOrEmpty(dane.NumerPaczki))
            {
                DaneW.PolaDodatkowe.Add(new PolaWlasne()
                {
                    Name = dane.PolePaczki,
                    Value = dane.NumerPaczki,
                    Field = dane.PolePaczki,
                });
            }

            if (!string.IsNullOrEmpty(dane.PoleSpedytor) && !string.IsNullOrEmpty(dane.Dostawca))
            {
                DaneW.PolaDodatkowe.Add(new PolaWlasne()
                {
                    Name = dane.PoleSpedytor,
                    Value = dane.Dostawca,
                    Field = dane.PoleSpedytor,
                });
            }

            // Object type -8 is the same value ZapisPlatnosc uses for documents; the boolean
            // result of DodajPola is passed straight back to the caller.
            return DaneW.DodajPola(dane.DokId, -8, true);
        }

        /// <summary>
        /// Confirms that a category ID exists: returns the ID itself when a row with it is found,
        /// otherwise 0, and sets ErrMsg on failure.
        /// </summary>
        private int GetKategoriaId(int KategoriaId)
        {
            var rtn = 0;

            try
            {
                using (var cmd = new SqlCommand("Select ISNULL((SELECT TOP 1 kat_ID FROM sl_Kategoria Where kat_Id=@id), 0)", (SqlConnection)Conn))
                {
                    cmd.Transaction = (SqlTransaction)Trans;
                    cmd.Parameters.Add("@id", SqlDbType.Int).Value = KategoriaId;
                    var wynik = 0;
                    int.TryParse(cmd.ExecuteScalar().ToString(), out wynik);
                    if (wynik > 0)
                        rtn = wynik;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
            return rtn;
        }

        /// <summary>
        /// Finds an exchange rate for Waluta on the given date. The SQL text comes from two
        /// configuration entries for program IdProgramu, with the currency symbol formatted into
        /// each. The result carries the rate, rate date, bank ID and currency unit count; Kurs
        /// stays 0 when nothing usable is found.
        /// </summary>
        DaneDoKursu GetKurs(string Waluta, DateTime data, int IdProgramu)
        {
            DaneDoKursu DaneWyjsciowe = new DaneDoKursu();
            Decimal WaluataKurs;
            WaluataKurs = 0;
            int IdBanku = 0;
            int WalutaLiczbaJednostek = 1;

            try
            {
                // The entries are tried in order: first the check query, then the latest-rate
                // query as a fallback.
                string[] Zapytania =
                                {
                                string.Format(ConfigurationManager.GetWartosc(IdProgramu, "tabelaKursowCheck"), Waluta),
                                string.Format(ConfigurationManager.GetWartosc(IdProgramu, "tabelaKursowOstatni"), Waluta)
                                };

                DateTime dataKursu;

                foreach (string zap in Zapytania)
                {
                    // Once the first query has produced a positive rate, Kurs is non-zero and the
                    // second query is skipped.
                    if (DaneWyjsciowe.Kurs == 0)
                    {
                        using (SqlCommand cmd = new SqlCommand(zap, (SqlConnection)Conn))
                        {
                            // Both configured queries are expected to use the @dataZam parameter;
                            // it is bound to the date only, without the time part.
                            cmd.Parameters.Add("@dataZam", SqlDbType.Date).Value = data;
                            cmd.Transaction = (SqlTransaction)Trans;
                            using (DataTable dt = new DataTable())
                            {
                                using (SqlDataAdapter ada = new SqlDataAdapter(cmd))
                                {
                                    ada.Fill(dt);

                                    // Every row is read, so when several rows carry a positive
                                    // rate, the last one wins.
                                    foreach (DataRow dr in dt.Rows)
                                    {
                                        Decimal.TryParse(dr["wk_Sredni"].ToString(), out WaluataKurs);
                                        DateTime.TryParse(dr["wtk_Data"].ToString(), out dataKursu);
                                        int.TryParse(dr["wtk_IdBanku"].ToString(), out IdBanku);
                                        int.TryParse(dr["wl_LiczbaJednostek"].ToString(), out WalutaLiczbaJednostek);

                                        // Rows whose rate is 0 or does not parse are ignored and
                                        // do not overwrite an earlier hit.
                                        if (WaluataKurs > 0)
                                        {
                                            DaneWyjsciowe.Kurs = WaluataKurs;
                                            DaneWyjsciowe.Data = dataKursu;
                                            DaneWyjsciowe.IdBanku = IdBanku;
                                            DaneWyjsciowe.WalutaLiczbaJednostek = WalutaLiczbaJednostek;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On any exception the rate is forced to 0 and the message is returned in errMsg
                // rather than in ErrMsg.
                DaneWyjsciowe.Kurs = 0;
                DaneWyjsciowe.errMsg = ex.Message;
            }

            return DaneWyjsciowe;
        }

        /// <summary>
        /// Writes a payment description into custom field pole of document dokId. Returns true when
        /// the write succeeds or when no field is configured; returns false and sets ErrMsg when
        /// Dodaj fails.
        /// </summary>
        private bool ZapisPlatnosc(int dokId, string pole, string platnoscTekst)
        {
            var rtn = true;
            // An empty field name or the value "0" means no field is configured, so nothing is
            // written and the result stays true.
            if (!string.IsNullOrEmpty(pole) && pole != "0")
            {
                subiekt_api.Pola.pw_Dane DaneWe = new subiekt_api.Pola.pw_Dane();
                DaneWe.Conn = (SqlConnection)Conn;
                DaneWe.Trans = (SqlTransaction)Trans;

                DaneWe.TypObiektu = -8;
                DaneWe.IdObiektu = dokId;

                DaneWe.Wartosc = platnoscTekst;
                DaneWe.PoleDodatkowe = pole;

                if (!DaneWe.Dodaj())
                {
                    rtn = false;
                    ErrMsg = "Dodawanie płatności pola dodatkowego.  Opis : " + DaneWe.ErrMsg;
                }
            }

            return rtn;
        }

      
        #endregion

        /// <summary>
        /// Creates and saves a PZ goods receipt in warehouse warehousePZ through a Sfera COM
        /// session. It returns a Message with the new document ID and full number on success, or
        /// Result false with a readable error. The calling thread blocks until the work thread
        /// finishes.
        /// </summary>
        public Set.Faktury.Message AddPZ(int warehousePZ, bool obliczNetto, int cenaId, string waluta)
        {
            var tcs = new TaskCompletionSource<Set.Faktury.Message>();
            // The COM work runs on a dedicated thread set to STA below; the result is handed back
            // through the TaskCompletionSource once Join returns.
            var t = new Thread(() =>
            {
                Set.Faktury.Message RESULT = new Set.Faktury.Message
                {
                    Msg = "OK",
                    Result = true,
                    Id = 0,
                    StackTrace = string.Empty
                };
                InsERT.Subiekt gt = null;
                try
                {
                    gt = SetConnection();
                    if (gt != null)
                    {
                        gt.MagazynId = warehousePZ;
                        InsERT.SuDokument NAG = null;
                        // Any currency other than "PLN" creates the currency variant of the
                        // document; the same check later decides whether the rate is fetched or
                        // set to 1.
                        if (waluta != "PLN")
                        {
                            NAG = gt.SuDokumentyManager.DodajPZv();
                        }
                        else
                        {
                            NAG = gt.SuDokumentyManager.DodajPZ();
                        }
                        try
                        {
                            NAG.Tytul = "PZ - s2s";
                            NAG.Uwagi = string.Empty;
                            NAG.PoziomCenyId = cenaId;
                            // Exactly one of the net or gross flags is set, so line prices are
                            // taken as net when obliczNetto is true and as gross otherwise.
                            if (obliczNetto)
                            {
                                NAG.LiczonyOdCenNetto = true;
                                NAG.LiczonyOdCenBrutto = false;
                            }
                            else
                            {
                                NAG.LiczonyOdCenNetto = false;
                                NAG.LiczonyOdCenBrutto = true;
                            }

                            NAG.DataWystawienia = DateTime.Now;
                            NAG.DataMagazynowa = DateTime.Now;
                            NAG.DataOtrzymania = DateTime.Now;
                            NAG.WalutaSymbol = waluta;

                            if (NAG.WalutaSymbol != "PLN") NAG.PobierzKursWalutyWgParametrow();
                            else NAG.WalutaKurs = 1;

                            NAG.TerminRealizacji = DateTime.Now;

                            // The contractor is simply the first one the collection yields; no
                            // search criteria are applied.
                            InsERT.KontrahenciKolekcja ListaKontrahentów = gt.KontrahenciManager.OtworzKolekcje();
                            InsERT.Kontrahent kontr = null;
                            if (ListaKontrahentów != null && ListaKontrahentów.Liczba > 0)
                            {
                                foreach (InsERT.Kontrahent k in ListaKontrahentów)
                                {
                                    kontr = k;
                                    break;
                                }
                            }
                            NAG.KontrahentId = kontr.Identyfikator;
                            NAG.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;

                            // RESULT.Result is still true at this point, so recalculation, saving
                            // and reading back the identifiers always run unless an exception was
                            // thrown earlier.
                            if (RESULT.Result)
                                NAG.Przelicz();

                            if (RESULT.Result)
                            {
                                // Identifyfikator and NumerPelny are read only after Zapisz; the
                                // document is closed right after the dates are copied.
                                NAG.Zapisz();
                                RESULT.Id = NAG.Identyfikator;
                                RESULT.Msg = NAG.NumerPelny;
                                RESULT.DocumentDate = NAG.DataWystawienia;
                                RESULT.PaymentDate = NAG.DataWystawienia; NAG.Zamknij();
                                RESULT.Result = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            RESULT.Result = false;

                            // An "already fulfilled" error that names an FS invoice is treated as
                            // success when that invoice can be loaded. The token after "Dokument"
                            // must be "FS", and the token after that is taken as the invoice
                            // number; for tokens "Dokument", "FS", "5/A" the code loads "FS 5/A"
                            // and returns its ID.
                            if (ex.Message.Contains("zostało już zrealizowane") && ex.Message.Contains("Dokument FS"))
                            {
                                string[] msgParts = ex.Message.Split(' ');
                                int x = 0;
                                foreach (string val in msgParts)
                                {
                                    // msgParts[x + 1] is read for every token containing
                                    // "Dokument", including the last token.
                                    if (val.Contains("Dokument") && msgParts[x + 1] == "FS")
                                    {
                                        RESULT.Msg = msgParts[x + 2];
                                        InsERT.SuDokument faktura = gt.SuDokumentyManager.Wczytaj($"FS {RESULT.Msg}");
                                        if (faktura != null)
                                        {
                                            RESULT.Result = true;
                                            RESULT.Id = faktura.Identyfikator;
                                        }
                                        else
                                        {
                                            RESULT.Result = false;
                                            RESULT.Msg = ex.Message;
                                        }
                                    }
                                    x++;
                                }
                            }
                            else if (ex.Message.Contains("0x"))
                            {
                                // For messages containing "0x", the text after the first colon is
                                // looked up with Error.GetError; an empty lookup falls back to the
                                // raw exception message.
                                string msg = Error.GetError(ex.Message.Split(':')[1].Trim());
                                if (string.IsNullOrEmpty(msg))
                                {
                                    RESULT.Msg = ex.Message;

                                }
                                else
                                {
                                    RESULT.Msg = msg;
                                }
                            }
                            else
                            {
                                RESULT.Msg = ex.Message;
                            }
                            RESULT.StackTrace = ex.StackTrace;
                        }
                        // Zakoncz ends the Sfera session whether or not the document was saved,
                        // because the inner catch absorbs document errors.
                        gt.Zakoncz();
                    }
                    else
                    {
                        RESULT.Result = false;
                        RESULT.Msg = "Brak połączenia ze Sferą Subiekt GT.";
                    }
                }
                catch (Exception ex)
                {
                    RESULT.Result = false;
                    // Errors from opening the session, or from Zakoncz, are translated the same
                    // way as document errors.
                    if (ex.Message.Contains("0x"))
                    {
                        string msg = Error.GetError(ex.Message.Split(':')[1].Trim());
                        if (string.IsNullOrEmpty(msg))
                        {
                            RESULT.Msg = ex.Message;
                        }
                        else
                        {
                            RESULT.Msg = msg;
                        }
                    }
                    else
                    {
                        RESULT.Msg = ex.Message;
                    }
                    RESULT.StackTrace = ex.StackTrace;
                }
                // The COM reference is released on every path where a session object was obtained,
                // before the result is published.
                if (gt != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(gt);
                tcs.SetResult(RESULT);

            });
            // Sfera COM objects are used from a single-threaded apartment; Join makes AddPZ
            // synchronous for its caller.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            return tcs.Task.Result;
        }

        /// <summary>
        /// Compares each item's ordered quantity with free stock in the order's warehouse. Complete
        /// is set to false when any item falls short. For a shortfall on a line that matches a
        /// known distributor, a DropShippingOrder for the missing quantity is added to
        /// WarehouseReceipt. Any exception yields Complete false with an empty receipt list.
        /// </summary>
        public static CompleteOrder KompletacjaZamowienia(int zamowienieId, bool rezerwacja, bool receiptOne2One, int receiptWarehouse, string orderNumber, int orderWareHouse, List<CheckTowar> towary, 
            SqlConnection Conn, SqlTransaction Trans, string waluta, List<Linia> linie = null, List<DistributorSearch> distributors = null, long? SklepId = null)
        {
            CompleteOrder c = new CompleteOrder();
            try
            {
                // With a real order ID the items and quantities come from that order's lines; with
                // zamowienieId 0 they come from towary, and a separate query is built.
                bool isCheckStanMagazyn = true;
                string sql = "SELECT ob_TowId as Item , tw_Symbol as SKU, dok_MagId as Warehouse, ob_IloscMag as Qty, st_StanRez as Reservation,  isnull(sum( mr_pozostalo), 0) as CurrentQty, " +
                                "case when isnull(AVG(mr_Cena),0) =0 then tc_CenaNetto0 else isnull(AVG(mr_Cena),0) end  as PurchasePrice " +
                                "FROM [dbo].[dok_Pozycja] " +
                                "INNER JOIN dok__Dokument on (dok_Id = ob_DokHanId) " +
                                "Inner JOIN tw__Towar on (tw_Id=ob_TowId) " +
                                "Inner JOIN tw_Cena on (tc_IdTowar=tw_Id) " +
                                "INNER JOIN tw_Stan on(st_MagId = dok_MagId and st_TowId = ob_TowId) " +
                                "LEFT JOIN dok_magruch on (mr_MagId= dok_MagId and mr_TowId = ob_TowId and mr_pozostalo> 0 and mr_Data<= @p1) " +
                                "WHERE ob_DokHanId = @p0 and ob_TowRodzaj <> 2 " +
                                "Group by ob_TowId, dok_MagId, dok_DataWyst,  ob_IloscMag, st_StanRez, tw_Symbol, tc_CenaNetto0";
                // Used only for the towary query: @p0 is the warehouse, @p1 today's date, and each
                // item adds two more parameters.
                var parametry = new List<object> { orderWareHouse, System.DateTime.Now.ToShortDateString() };

                // The per-item SQL is numbered from the current parameter count: the first item
                // uses @p2 for the product ID and @p3 for the quantity, the second uses @p4 and
                // @p5, and so on. Each SELECT is joined with UNION.
                if (zamowienieId == 0)
                {
                    isCheckStanMagazyn = false;
                    sql = string.Empty;
                    foreach (CheckTowar towar in towary)
                    {
                        if (!string.IsNullOrEmpty(sql))
                        {
                            sql += " UNION ";
                        }
                        // {0} becomes the index where the product ID is about to be added and {1}
                        // the index of its quantity, so the text and the list stay in step only if
                        // both Adds follow each Format.
                        sql += string.Format("SELECT tw_Id as Item, tw_Symbol as SKU, ISNULL(mr_MagId, @p0) as Warehouse, cast (@p{1} as decimal(15,2)) as Qty, st_StanRez as Reservation,  " +
                                        "isnull(sum( mr_pozostalo), 0) as CurrentQty, case when isnull(AVG(mr_Cena),0) =0 then tc_CenaNetto0 else isnull(AVG(mr_Cena),0) end  as PurchasePrice " +
                                        "FROM [dbo].[tw__Towar] Inner JOIN tw_Cena on (tc_IdTowar=tw_Id) INNER JOIN tw_Stan on (st_MagId = @p0 and st_TowId = tw_Id) " +
                                        "LEFT JOIN dok_magruch on (mr_MagId= @p0 and mr_TowId = tw_Id and mr_pozostalo> 0 and mr_Data <= @p1 ) WHERE tw_Id=@p{0} and tw_Rodzaj <> 2 " +
                                        "Group by tw_Id, st_StanRez, mr_MagId, tw_Symbol, tc_CenaNetto0", parametry.Count, parametry.Count + 1);
                        parametry.Add(towar.Towar);
                        parametry.Add(towar.Qty);
                    }
                }
                using (dcDataContext context = new dcDataContext(Conn))
                {
                    context.Transaction = Trans;
                    var stany = new List<Stany>();

                    // ExecuteQuery binds its arguments by position to the @pN names, so the order
                    // query gets the order ID as @p0 and the date as @p1.
                    if (isCheckStanMagazyn)
                    {
                        stany = context.ExecuteQuery<Stany>(sql, zamowienieId, System.DateTime.Now.ToShortDateString()).ToList();
                    }
                    else
                    {
                        stany = context.ExecuteQuery<Stany>(sql, parametry.ToArray()).ToList();
                    }

                    foreach (var w in stany)
                    {
                        Linia xLine = null;
                        DistributorSearch xDistributor = null;

                        if (linie != null && linie.Count > 0)
                        {
                            // A stock row is matched to an order line by symbol and exact
                            // quantity, and the first such line is used; without a matching line
                            // and distributor, no receipt is created for that row.
                            xLine = linie.Where(a => a.Symbol == w.SKU && a.Ilosc == w.Qty).FirstOrDefault();
                            if (xLine != null && distributors != null && distributors.Count > 0)
                            {
                                xDistributor = distributors.Where(a=>a.Name == xLine.Dystrybutor).FirstOrDefault();
                            }
                        }

                        // When rezerwacja is true, this order's own quantity is assumed to be
                        // inside the reservation and is subtracted from it. Example: Reservation
                        // 5, Qty 3, CurrentQty 4 gives reserved 2 and free stock 2, which is short
                        // by 1.
                        var zarezerwowane = rezerwacja ? w.Reservation - w.Qty : w.Reservation;
                        var stan = w.CurrentQty - zarezerwowane;
                        if (stan < 0) stan = 0;

                        // Free stock of 0, or below the ordered quantity, marks the whole order as
                        // incomplete; a later row never sets it back to true.
                        if (stan == 0 || stan < w.Qty)
                        {
                            if (c.Complete)
                                c.Complete = false;
                        }

                        if (stan < w.Qty)
                        {
                            // The receipt quantity is the shortfall; in the example above, |2 - 3|
                            // = 1.
                            var diff = Math.Abs(stan - w.Qty);
                            if( xLine != null && xDistributor != null)
                            {
                                if(!string.IsNullOrEmpty(xLine.PurchaseCurrencyCode))
                                {
                                    // A line's purchase currency replaces waluta, and the new
                                    // value carries over to later rows that have no currency of
                                    // their own.
                                    waluta = xLine.PurchaseCurrencyCode;
                                }
                                
                                // A purchase price of 0 on the line falls back to the stock
                                // average or list price. OrderNumber is the given order number
                                // when receiptOne2One is true, otherwise the line's Origin when it
                                // has one.
                                c.WarehouseReceipt.Add(new DropShippingOrder() {
                                    ShopId = SklepId ?? 0,
                                    Distributor = xDistributor.Name,
                                    DistributoraTaxID = xDistributor.TaxID,
                                    PurchasePrice = xLine.CenaZakupu == 0 ? w.PurchasePrice : xLine.CenaZakupu,
                                    Item = w.Item,
                                    OrderNumber = !receiptOne2One ? ((!xLine.Origin.HasValue) ? orderNumber : xLine.Origin.ToString()) : orderNumber,
                                    OrderWarehouse = orderWareHouse,
                                    SKU = w.SKU,
                                    Warehouse = receiptWarehouse,
                                    Qty = diff,
                                    Waluta = waluta,
                                    TaxID = xLine.PurchaseTaxID ?? null
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception )
            {
                // Any failure, including a query error, discards receipts already collected and
                // reports the order as incomplete.
                c = new CompleteOrder
                {
                    Complete = false,
                    WarehouseReceipt = new List<DropShippingOrder>()
                };
            }
         
            return c;
        }


        /// <summary>
        /// Sets flag flaga on document dokId for user personelId through the spFlaguj stored
        /// procedure. Returns true when flaga is 0 or less, since no flag is wanted, or when the
        /// procedure succeeds. Returns false with ErrMsg when no user is given or the call fails.
        /// </summary>
        private bool ZapiszFlage(int dokId, int personelId, int flaga, string komentarz)
        {
            var rtn = true;
            try
            {
                if (flaga > 0)
                {
                    // A flag needs a user ID, so a missing default salesperson is reported as an
                    // error instead of being written.
                    if (personelId == 0)
                    {
                        rtn = false;
                        ErrMsg = "W przypadku korzystania z flag należy ustawić pole \"Domyślny handlowiec\" w zakładce Sklep->Ustawienia->do Subiekt->Zamówienia.";
                    }
                    else
                    {
                        using (var cmd = new SqlCommand("spFlaguj", (SqlConnection)Conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            cmd.Transaction = (SqlTransaction)Trans;

                            // The flag group is fixed at 8, and the comment sent to the procedure
                            // is a fixed text.
                            cmd.Parameters.Add("@IdGrupyFlag", SqlDbType.Int).Value = 8;
                            cmd.Parameters.Add("@IdUzytkownika", SqlDbType.Int).Value = personelId;
                            cmd.Parameters.Add("@IdObiektu", SqlDbType.Int).Value = dokId;
                            cmd.Parameters.Add("@IdFlagi", SqlDbType.Int).Value = flaga;
                            cmd.Parameters.Add("@Komentarz", SqlDbType.NVarChar, 50).Value = "Dodanie nowego zamówienia przez s2s";
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    rtn = true;
                }
            }
            catch (Exception ex)
            {
                rtn = false;
                ErrMsg = ex.Message;
            }
            return rtn;
        }
        /// <summary>
        /// Chooses the warehouse for an order. Magazyn is returned unchanged when the current
        /// warehouse has stock for every product. Otherwise the first warehouse from JakieMagazyny
        /// that has every product is returned, or Magazyn when none has.
        /// </summary>
        private int PodmienMagazyn(int Magazyn, List<Linia> linie, string JakieMagazyny, Opcje.Linia Ustawienia, int MagazynAktualny)
        {
            var rtn = Magazyn;

            //wyczytanie id towarów z zamówienia
            var IDs = WczytajIdTowarow(linie, Ustawienia);
            //wczytanie magazynów aktywnych
            var ListaMagazynow = WczytajAktywneMagazyny(JakieMagazyny);
            //Lista magazynów, w których szukać produktów. Sprawdzić stan produktu we wszystkich magazynach
            List<subiekt_api.sys.Stany> StanySprawdzenie = subiekt_api.sys.CheckStanMagazyn(IDs, ListaMagazynow, (SqlConnection)Conn, (SqlTransaction)Trans, Ustawienia.UwzglednijRezerwacjePrzyPodmianie);

            //Wyszukaj odpowiedni magazyn
            //Sprawdzam czy mamy produkty w aktualnym magazynie
            if (Magazyn != MagazynAktualny)
            {
                // Both branches check MagazynAktualny, because in the else branch it equals
                // Magazyn; only when that check fails does the search start.
                if (!CzyProduktySaDostepneNaMagazynie(StanySprawdzenie, MagazynAktualny, IDs))
                {
                    rtn = WyszukajMagazynZDostepnymiProduktami(ListaMagazynow, IDs, Magazyn, StanySprawdzenie);
                }
            }
            else
            {
                if (!CzyProduktySaDostepneNaMagazynie(StanySprawdzenie, Magazyn, IDs))
                {
                    rtn = WyszukajMagazynZDostepnymiProduktami(ListaMagazynow, IDs, Magazyn, StanySprawdzenie);
                }
            }

            return rtn;
        }
        /// <summary>
        /// Parses a comma-separated list of warehouse IDs, skipping entries that are not numbers or
        /// are 0 or less; "3,x,0,5" gives [3, 5].
        /// </summary>
        private List<int> WczytajAktywneMagazyny(string listaMagazynowStr)
        {
            List<int> listaMagazynow = new List<int>();
            string[] magazynyIDs = listaMagazynowStr.Split(',');
            foreach (var id in magazynyIDs)
            {
                int.TryParse(id, out int i);
                if (i > 0)
                    listaMagazynow.Add(i);
            }

            return listaMagazynow;
        }

        //wczytanie id towarów z listy linii zamówienia
        private List<int> WczytajIdTowarow(IEnumerable<Linia> linieZamowienia, Opcje.Linia ustawienia)
        {
            // Only products found with a positive ID that are not services are kept, so service
            // lines never affect warehouse choice.
            var Ids = new List<int>();
            foreach (var linia in linieZamowienia)
            {
                var id = SzukajSymbolu(1, linia, ustawienia, out bool isBarcode, out string barcode);
                if (id > 0)
                {
                    var symbol = subiekt_api.sys.znajdzSymbolTowarupoId(ustawienia.poCzymSzykacProduktu, id, (SqlConnection)Conn, (SqlTransaction)Trans);
                    //nie wyszukuję usług
                    if (!CzyUsluga(symbol))
                    {
                        Ids.Add(id);
                    }
                }
            }

            return Ids;
        }
        /// <summary>
        /// Treats a warehouse as suitable when its count of stock rows with positive quantity
        /// equals the number of product IDs. This assumes one stock row per product per warehouse
        /// and no repeated IDs. Example: IDs [10, 11] with stock 4 and 0 gives 1 of 2, so false; an
        /// empty ID list with no rows gives 0 == 0, so true.
        /// </summary>
        private bool CzyProduktySaDostepneNaMagazynie(IEnumerable<subiekt_api.sys.Stany> stany, int magazynId, IEnumerable<int> idTowarow)
        {
            var wlasciweMagazyny = stany.Where(st => st.Magazyn == magazynId);
            var zChoByjednymProduktem = wlasciweMagazyny.Where(st => st.Stan > 0);
            return zChoByjednymProduktem.Count() == idTowarow.Count();

        }
        /// <summary>
        /// Returns the first warehouse, in the order PrzygotujMagazynyKolejnosc gives, that holds
        /// every product, or domyslnyMagazyn when none does.
        /// </summary>
        private int WyszukajMagazynZDostepnymiProduktami(IEnumerable<int> magazynyId, IEnumerable<int> towaryId, int domyslnyMagazyn, IEnumerable<subiekt_api.sys.Stany> stanyMagazynowe)
        {
            var idMagazynuZDostepnymiProdukatmi = domyslnyMagazyn;
            var posortowaneMagazyny = PrzygotujMagazynyKolejnosc(magazynyId, domyslnyMagazyn);
            foreach (var magazynId in posortowaneMagazyny)
            {
                // The search stops at the first match, so the order of the prepared list decides
                // which of several suitable warehouses is chosen.
                if (CzyProduktySaDostepneNaMagazynie(stanyMagazynowe, magazynId, towaryId))
                {
                    idMagazynuZDostepnymiProdukatmi = magazynId;
                    break;
                }
            }
            return idMagazynuZDostepnymiProdukatmi;
        }
    }
}
