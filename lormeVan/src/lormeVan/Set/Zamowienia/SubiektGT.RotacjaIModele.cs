/*
 * Works out, for each order line, how much free stock every configured transfer (MM) warehouse
 * holds and a rotation coefficient from recent sales, then turns queued rotations into MM
 * documents through the InsERT GT COM automation. ObliczRotacjeWeryfikacja reads stock, sales and
 * movements over the shared Conn and Trans, and fills each Linia's AktualnyStanMagazynowy and
 * WspolczynnikRotacji lists. Rotations passed to DodajMMDoKolejki wait in a static queue until
 * WykonajMMPoRotacji drains it, groups the rotations by source warehouse and saves one MM per
 * group on a dedicated STA thread. The remaining methods set flags and payment fields on a
 * document, and read a document's flag and full number within the same transaction.
 */
using emo.Context;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using InsERT;
using Newtonsoft.Json;
using subiekt_api;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace lormeVan.Set.Zamowienia
{
    public partial class SubiektGT : IZamowienia, IDisposable
    {
        public SubiektGT() { }

        /// <summary>
        /// Starts empty; WykonajMMPoRotacji reads Przekazano, the server, database, SQL login and
        /// operator credentials from it, so these must be filled before that call.
        /// </summary>
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();

        /// <summary>
        /// These queues are static, so they live for the whole process and every SubiektGT instance
        /// shares them.
        /// </summary>
        private static Queue<TowarDoRW> TowaryDoRW = new Queue<TowarDoRW>();
        private static Queue<TowarDoPW> TowaryDoPW = new Queue<TowarDoPW>();
        /// <summary>
        /// Rotations queued by any instance are all drained by the next WykonajMMPoRotacji call on
        /// any instance.
        /// </summary>
        private static Queue<WspolczynnikRotacji> RotacjaMM = new Queue<WspolczynnikRotacji>();

        #region Klasy dodatkowe
        /// <summary>
        /// Holds exchange rate data; a new instance has rate 0, the current time, bank 0, an empty
        /// error and 1 for both rate kind and unit count.
        /// </summary>
        private class DaneDoKursu
        {
            public decimal Kurs { get; set; }
            public DateTime Data { get; set; }
            public int IdBanku { get; set; }
            public string errMsg { get; set; }
            public int WalutaRodzajKursu { get; set; }
            public int WalutaLiczbaJednostek { get; set; }
            public DaneDoKursu()
            {
                Kurs = 0;
                Data = DateTime.Now;
                IdBanku = 0;
                errMsg = String.Empty;
                WalutaRodzajKursu = 1;
                WalutaLiczbaJednostek = 1;
            }
        }

        /// <summary>
        /// One stock row for an item in a warehouse, with its reservation, current quantity and
        /// purchase price.
        /// </summary>
        public class Stany
        {
            public int Item { get; set; }
            public int Warehouse { get; set; }
            public decimal Qty { get; set; }
            public decimal Reservation { get; set; }
            public decimal CurrentQty { get; set; }
            public string SKU { get; set; }
            public decimal PurchasePrice { get; set; }
        }

        /// <summary>
        /// Complete starts true and the receipt list starts empty, so callers only add receipts and
        /// switch the flag off on failure.
        /// </summary>
        public class CompleteOrder
        {
            public bool Complete { get; set; }
            public List<DropShippingOrder> WarehouseReceipt { get; set; }
            public CompleteOrder()
            {
                Complete = true;
                WarehouseReceipt = new List<DropShippingOrder>();
            }
        }

        public class CheckTowar
        {
            public int Towar { get; set; }
            public decimal Qty { get; set; }
        }

        /// <summary>
        /// Payment data for one bank operation, including the currency rate, rate kind and rate
        /// date that go with the amount.
        /// </summary>
        public class BankOperation
        {
            public int BankAccount { get; set; }
            public string ShopNumber { get; set; }
            public string OrderNumber { get; set; }
            public string TransactionId { get; set; }
            public decimal Amount { get; set; }
            public int Cesja { get; set; }
            public string Currency { get; set; }
            public DateTime Date { get; set; }
            public decimal WalutaKurs { get; set; }
            public int WalutaRodzajKursu { get; set; }
            public DateTime WalutaDataKursu { get; set; }
        }

        /// <summary>
        /// A new price input defaults to a new product, PLN for the purchase and first price,
        /// CenaNetto0 as the first price level, and no second level or currency.
        /// </summary>
        public class InputPrice
        {
            public decimal Net1 { get; set; }
            public decimal Gross1 { get; set; }
            public decimal Net2 { get; set; }
            public decimal Gross2 { get; set; }
            public decimal NetPurchase { get; set; }
            public decimal Vat { get; set; }
            public int ItemId { get; set; }
            public bool IsNewProduct { get; set; } = true;
            public string CurrencyPurchase { get; set; } = "PLN";
            public string Currency1 { get; set; } = "PLN";
            public string Currency2 { get; set; } = string.Empty;
            public string Level1 = "CenaNetto0";
            public string Level2 = string.Empty;
            public string SKU { get; set; } = string.Empty;
        }

        private class RememberItem
        {
            public int Id { get; set; }
            public string Symbol { get; set; }
        }

        /// <summary>
        /// Stock and price columns are nullable, because the rows can carry items that have no
        /// stock or price record in a warehouse.
        /// </summary>
        public class MagazynyStan
        {
            public int tw_Id { get; set; }
            public decimal? st_Stan { get; set; }
            public decimal? st_StanRez { get; set; }
            public int st_MagId { get; set; }
            public string mag_Nazwa { get; set; }
            public int tw_IdVatSp { get; set; }
            public string tw_JednMiary { get; set; }
            public string tw_Symbol { get; set; }
            public decimal? tc_CenaNetto0 { get; set; }
            public decimal? vat_Stawka { get; set; }
            public int SortOrder { get; set; }
        }

        public partial class TowarDoRW
        {
            public long Towar { get; set; }
            public decimal Ilosc { get; set; }
            public long SklepId { get; set; }
            public string Guid { get; set; }
        }

        #endregion

        #region Metody dla IZamowienia

        //sprawdz sprzedaz dla weryfikacji
        public bool ObliczRotacjeWeryfikacja(List<Linia> linie, Opcje.Linia ustawienia, Opcje.Dokument ustawieniaDokument)
        {
            // For each line this collects free stock per MM warehouse, and a coefficient for each
            // warehouse that can cover the whole line quantity. Any exception on a line sets
            // ErrMsg and returns false at once. Lines processed before it keep what they filled.
            bool _check = true;
            // An empty warehouse order returns false before any line is touched.
            if (ustawieniaDokument.KolejnoscMagazynowMM.Count == 0)
            {
                ErrMsg = "Nie zaznaczono magazynów dla MM w zakładce s2s->Subiekt->Magazyny";
                return false;
            }
            foreach (Linia l in linie)
            {
                // Replaced on every call, so stock rows from an earlier call do not pile up.
                l.AktualnyStanMagazynowy = new List<AktualnyStanMagazyn>();
                try
                {
                    bool dokSonLocal;
                    string symbol;
                    // Resolves the line to an item id, which every query below uses. The out
                    // values are not read here.
                    int id = SzukajSymbolu(1, l, ustawienia, out dokSonLocal, out symbol);
                    using (dcDataContext context = new dcDataContext(((SqlConnection)Conn).ConnectionString))
                    {
                        // Stock is the sum of mr_Pozostalo over the item's movements, one row per
                        // warehouse. Reservation is the warehouse's summed st_StanRez, or 0 when
                        // tw_Stan has no row for it.
                        var query = @"Select SUM(a.mr_Pozostalo) as Stan, a.mr_MagId as Magazyn, 
                                        ISNULL((Select SUM(s.st_StanRez) from dbo.tw_Stan s Where s.st_MagId =a.mr_MagId and s.st_TowId=a.mr_TowId) , 0 ) as Rezerwacja 
                                        from [dbo].[dok_MagRuch] a 
                                        Where a.mr_TowId= @p0
                                        AND a.mr_MagId IS NOT NULL
                                        GROUP BY a.mr_MagId, a.mr_TowId";
                        // ExecuteQuery sends id as the @p0 parameter instead of pasting it into
                        // the SQL text.
                        foreach (var stan in context.ExecuteQuery<ProductRotation>(query, id).ToList())
                        {
                            // Only warehouses listed in KolejnoscMagazynowMM are kept;
                            // CheckMagazyn compares them as strings.
                            if (CheckMagazyn(ustawieniaDokument.KolejnoscMagazynowMM.Select(a => a.Magazyn).ToList(), stan.Magazyn.ToString()))
                            {
                                var aktualnyStan = new AktualnyStanMagazyn();
                                aktualnyStan.Magazyn = stan.Magazyn;
                                // Free stock is clamped at zero. For example, stock 5 with
                                // reservation 8 gives 0, not -3.
                                if (stan.Stan - stan.Rezerwacja < 0)
                                {
                                    aktualnyStan.Stan = 0;
                                }
                                else
                                {
                                    aktualnyStan.Stan = stan.Stan - stan.Rezerwacja;
                                }

                                l.AktualnyStanMagazynowy.Add(aktualnyStan);
                            }
                        }
                    }
                    foreach (int _magazyn in l.AktualnyStanMagazynowy.Select(a => a.Magazyn).Distinct())
                    {
                        if (CheckMagazyn(ustawieniaDokument.KolejnoscMagazynowMM.Select(a => a.Magazyn).ToList(), _magazyn.ToString()))
                        {
                            // A warehouse gets a coefficient only if its free stock covers the
                            // whole line. With free stock 4 and Ilosc 5 it is skipped and adds no
                            // WspolczynnikRotacji entry. FirstOrDefault cannot be null, because
                            // _magazyn comes from this same list.
                            if (l.AktualnyStanMagazynowy.Where(a => a.Magazyn == _magazyn).FirstOrDefault().Stan >= l.Ilosc)
                            {
                                List<TwSprzedaz> liniaZakupy = new List<TwSprzedaz>();
                                // Sales for the item in this warehouse over the last 90 days, with
                                // both dates passed as yyyyMMdd strings.
                                var query = "exec spSub_InfTwSprzedaz @towar, @magazyn, @od, @do";
                                using (SqlCommand command = new SqlCommand(query, (SqlConnection)Conn))
                                {
                                    // The command joins the shared transaction. It then sees
                                    // uncommitted work and does not fail while a local transaction
                                    // is open on Conn.
                                    command.Transaction = (SqlTransaction)Trans;
                                    command.Parameters.AddWithValue("@towar", id);
                                    command.Parameters.AddWithValue("@magazyn", _magazyn);
                                    command.Parameters.AddWithValue("@od", DateTime.Now.AddDays(-90).ToString("yyyyMMdd"));
                                    command.Parameters.AddWithValue("@do", DateTime.Now.ToString("yyyyMMdd"));
                                    using (DataTable dt1 = new DataTable())
                                    {
                                        using (SqlDataAdapter sda = new SqlDataAdapter(command))
                                        {
                                            sda.Fill(dt1);
                                            foreach (DataRow dr in dt1.Rows)
                                            {
                                                // Cena and CenaNetto come back as double and are
                                                // converted. The non-nullable Field reads throw on
                                                // DBNull, and the outer catch turns that into a
                                                // false result for the whole call.
                                                TwSprzedaz item = new TwSprzedaz
                                                {
                                                    adrh_Nazwa = dr.Field<string>("adrh_Nazwa"),
                                                    Cena = (decimal)(dr.Field<double?>("Cena") ?? 0),
                                                    CenaNetto = (decimal)(dr.Field<double?>("CenaNetto") ?? 0),
                                                    CenaNettoPrzedRabatem = dr.Field<decimal>("CenaNettoPrzedRabatem"),
                                                    CenaPrzedRabatem = dr.Field<decimal>("CenaPrzedRabatem"),
                                                    dok_DataWyst = dr.Field<DateTime>("dok_DataWyst"),
                                                    dok_Id = dr.Field<int>("dok_Id"),
                                                    dok_IloscMag = dr.Field<decimal>("dok_IloscMag"),
                                                    dok_NrPelny = dr.Field<string>("dok_NrPelny"),
                                                    kat_Nazwa = dr.Field<string>("kat_Nazwa"),
                                                    Nazwa = dr.Field<string>("Nazwa"),
                                                    NrPelnyFSd = dr.Field<string>("NrPelnyFSd"),
                                                    Rabat = dr.Field<decimal?>("Rabat") ?? 0,
                                                    Wartosc = dr.Field<decimal?>("Wartosc") ?? 0,
                                                    WartoscBruttoPrzedRabatem = dr.Field<decimal?>("WartoscBruttoPrzedRabatem") ?? 0,
                                                    WartoscNetto = dr.Field<decimal?>("WartoscNetto") ?? 0,
                                                    WartoscNettoPrzedRabatem = dr.Field<decimal?>("WartoscNettoPrzedRabatem") ?? 0
                                                };
                                                liniaZakupy.Add(item);
                                            }
                                        }
                                    }
                                }


                                // The item's movement history in this warehouse; below, only its
                                // latest receipt date is used.
                                query = "EXEC spSub_InfTwRuch @towar, @magazyn";
                                using (SqlCommand command = new SqlCommand(query, (SqlConnection)Conn))
                                {
                                    command.Transaction = (SqlTransaction)Trans;
                                    command.Parameters.AddWithValue("@towar", id);
                                    command.Parameters.AddWithValue("@magazyn", _magazyn);
                                    using (DataTable dt1 = new DataTable())
                                    {
                                        using (SqlDataAdapter sda = new SqlDataAdapter(command))
                                        {
                                            sda.Fill(dt1);
                                            List<TwRuch> lista = new List<TwRuch>();
                                            foreach (DataRow dr in dt1.Rows)
                                            {
                                                TwRuch item = new TwRuch
                                                {
                                                    adrh_nazwa = dr.Field<string>("adrh_nazwa"),
                                                    dok_han = dr.Field<string>("dok_han"),
                                                    dok_id = dr.Field<int>("dok_id"),
                                                    dok_nrpelny = dr.Field<string>("dok_nrpelny"),
                                                    mr_data = dr.Field<DateTime>("mr_data"),
                                                    mr_id = dr.Field<int>("mr_id"),
                                                    Narastajaco = dr.Field<decimal?>("Narastajaco") ?? 0,
                                                    ob_CenaBrutto = dr.Field<decimal?>("ob_CenaBrutto") ?? 0,
                                                    ob_CenaMag = dr.Field<decimal?>("ob_CenaMag") ?? 0,
                                                    ob_CenaNetto = dr.Field<decimal?>("ob_CenaNetto") ?? 0,
                                                    ob_NumerSeryjny = dr.Field<string>("ob_NumerSeryjny"),
                                                    ob_Opis = dr.Field<string>("ob_Opis"),
                                                    ob_WartMag = dr.Field<decimal?>("ob_WartMag") ?? 0,
                                                    przychod = dr.Field<decimal?>("przychod") ?? 0,
                                                    rozchod = dr.Field<decimal?>("rozchod") ?? 0
                                                };
                                                lista.Add(item);
                                            }
                                            // This list is created only when missing and is never
                                            // cleared, so each call appends another entry per
                                            // warehouse.
                                            l.WspolczynnikRotacji = l.WspolczynnikRotacji ?? new List<WspolczynnikRotacji>();


                                            // With no sales, or a zero sales total, the
                                            // coefficient stays at decimal.MaxValue.
                                            decimal wsp = Math.Round(decimal.MaxValue, 0);
                                            DateTime fDate = DateTime.Now;
                                            if (liniaZakupy.Count > 0)
                                            {
                                                //jezeli jest sprzedaz sprawdz stany na poszczgolnych magazynach
                                                var sumaSprzedazy = liniaZakupy.Sum(a => a.dok_IloscMag);
                                                if (sumaSprzedazy > 0)
                                                {
                                                    var stan = l.AktualnyStanMagazynowy.Where(a => a.Magazyn == _magazyn).Select(a => a.Stan).FirstOrDefault();
                                                    if (stan != null)
                                                    {
                                                        // Free stock as a percentage of 90-day sales,
                                                        // rounded to a whole number. For example, free stock
                                                        // 30 and sales 60 give 50.
                                                        wsp = Math.Round((stan / sumaSprzedazy) * 100, 0);
                                                    }
                                                }
                                            }
                                            // Takes the date of the most recent movement with a
                                            // positive receipt; with none, the current time stays.
                                            TwRuch fChange = lista.Where(a => a.przychod > 0).OrderByDescending(a => a.mr_data).FirstOrDefault();
                                            if (fChange != null)
                                            {
                                                fDate = fChange.mr_data;
                                            }

                                            // MagazynOdbiorczy and StanPrzeliczonyPodMM are not
                                            // set here, yet WykonajMMPoRotacji reads both, so they
                                            // must be filled before the rotation is queued.
                                            WspolczynnikRotacji _newRotacja = new WspolczynnikRotacji();
                                            _newRotacja.Magazyn = _magazyn;
                                            _newRotacja.Wspolczynnik = wsp;
                                            _newRotacja.TowarId = id;
                                            _newRotacja.Ilosc = l.Ilosc;
                                            _newRotacja.DataRuchu = fDate;
                                            l.WspolczynnikRotacji.Add(_newRotacja);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Processing stops at the first failing line, and the message names that
                    // line's symbol.
                    ErrMsg = $"Rotacja, Produt:{l.Symbol}, komunikat: {ex.Message}";
                    return false;
                }
            }
            return _check;
        }

        public void DodajMMDoKolejki(WspolczynnikRotacji rotacja)
        {
            // Nothing is written to Subiekt here; the rotation only waits for WykonajMMPoRotacji.
            RotacjaMM.Enqueue(rotacja);
        }

        [STAThread]
        public bool WykonajMMPoRotacji(Opcje.MM Ustawienia, string numerZamowienia)
        {
            // Drains the shared queue, groups rotations by source warehouse and saves one MM per
            // group on a new STA thread. The caller waits for that thread, and _check and ErrMsg
            // are set inside it and read after Join.
            bool _check = true;
            // If the connection was not handed over, this returns false without setting ErrMsg and
            // leaves the queue untouched.
            if (!ConnectionInfo.Przekazano)
            {
                return false;
            }
            // An empty warehouse order also returns before the queue is drained.
            if (Ustawienia.KolejnoscMagazynow.Count == 0)
            {
                ErrMsg = "Nie zaznaczono magazynów dla MM w zakładce s2s->Subiekt->Magazyny";
                return false;
            }

            Dictionary<int, List<WspolczynnikRotacji>> _magazyny = new Dictionary<int, List<WspolczynnikRotacji>>();
            List<WspolczynnikRotacji> t = new List<WspolczynnikRotacji>();
            // The queue is emptied before any COM work, so rotations are not put back if MM
            // creation fails later.
            while (RotacjaMM.Count > 0)
            {
                t.Add(RotacjaMM.Dequeue());
            }
            // Groups by source warehouse. For example, rotations A (warehouse 1), B (2) and C (1)
            // give {1: [A, C], 2: [B]}.
            foreach (int _mag in t.Select(a => a.Magazyn).Distinct())
            {
                var _line = t.Where(a => a.Magazyn == _mag).ToList();
                if (_line.Count > 0)
                {
                    _magazyny.Add(_mag, _line);
                }
            }

            // The GT automation objects run on their own thread set to STA below. The thread is
            // started only when there is at least one group.
            Thread staThread = new Thread(() =>
            {
                InsERT.GT gt = new InsERT.GT();
                gt.Produkt = InsERT.ProduktEnum.gtaProduktSubiekt;

                // Mixed authentication logs in with the SQL login and password; Windows
                // authentication uses the process identity.
                if (!ConnectionInfo.IsWindowsAuthentication)
                {
                    gt.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
                    gt.Uzytkownik = ConnectionInfo.UserName;
                    gt.UzytkownikHaslo = ConnectionInfo.Password;
                }
                else
                {
                    gt.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaWindows;
                }
                gt.Serwer = ConnectionInfo.Server;
                gt.Baza = ConnectionInfo.DatabaseName;
                gt.Operator = ConnectionInfo.AppUserName;
                gt.OperatorHaslo = ConnectionInfo.AppPassword;

                // The two start flags are combined bitwise into one int for Uruchom.
                int en = (int)(InsERT.UruchomEnum.gtaUruchomNieZablokowany | InsERT.UruchomEnum.gtaUruchomWTle);
                InsERT.Subiekt subiekt;
                try
                {
                    // If Subiekt fails to start, the thread records the error, releases gt and
                    // returns, and no MM is made.
                    subiekt = (InsERT.Subiekt)gt.Uruchom(2, en);
                }
                catch (Exception ex)
                {
                    _check = false;
                    ErrMsg = ex.Message;
                    Marshal.ReleaseComObject(gt);
                    return;
                }
                try
                {
                    foreach (var magazyn in _magazyny)
                    {
                        // The receiving warehouse and the recipient come from the group's first
                        // rotation. A group whose rotations name different MagazynOdbiorczy values
                        // uses only the first.
                        InsERT.SuDokument test = subiekt.SuDokumentyManager.DodajMM();
                        test.MagazynNadawczyId = magazyn.Key;
                        test.OdbiorcaId = magazyn.Value.FirstOrDefault().MagazynOdbiorczy;
                        test.MagazynOdbiorczyId = magazyn.Value.FirstOrDefault().MagazynOdbiorczy;
                        test.Tytul = $"s2s - sklep rotacja";
                        test.Podtytul = "MM - automat rotacja";
                        test.Uwagi = $"Zamówienie - {numerZamowienia} - Braki na magazynie odbiorczym";

                        test.KategoriaId = 10;
                        test.DataWystawienia = DateTime.Now;
                        test.DataMagazynowa = DateTime.Now;
                        test.DataOtrzymania = DateTime.Now;
                        test.WalutaSymbol = "PLN";
                        test.WalutaKurs = 1;
                        test.TerminRealizacji = DateTime.Now;
                        // Deferred stock effect takes precedence over effect on the source
                        // warehouse; if neither option is set, the plain status is used.
                        if (Ustawienia.MMOdlozonySkutekMagazynowy)
                        {
                            test.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusOdlozony;
                        }
                        else if (Ustawienia.MMZeSkutkiemNaZrodlowym)
                        {
                            test.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolanyNa;
                        }
                        else
                        {
                            test.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
                        }

                        // Each rotation in the group becomes one position for its item, with
                        // StanPrzeliczonyPodMM as the quantity.
                        foreach (WspolczynnikRotacji line in magazyn.Value)
                        {
                            ((InsERT.SuPozycja)test.Pozycje.Dodaj(line.TowarId)).IloscJm = line.StanPrzeliczonyPodMM;
                        }

                        // Each group is saved separately. An exception stops the remaining groups,
                        // but MMs saved before it stay.
                        test.Zapisz();
                    }
                }
                catch (Exception ex)
                {
                    _check = false;
                    ErrMsg = ex.Message;
                }

                // Runs after both success and a caught failure, so the Subiekt instance is closed
                // and the COM objects are released.
                subiekt.Zakoncz();
                Marshal.ReleaseComObject(subiekt);
                Marshal.ReleaseComObject(gt);
            });

            // With no groups the thread never starts, and the method returns true.
            if (_magazyny.Count > 0)
            {
                staThread.SetApartmentState(ApartmentState.STA);
                // A foreground thread, and Join blocks the caller until every MM is saved or has
                // failed.
                staThread.IsBackground = false;
                staThread.Start();
                staThread.Join();
            }
            return _check;
        }

        public bool ZmienFlage(int dokId, int status, int idUstawienia, int UzytkownikId, string Dostawa, string Platnosc, int FlagaId, string opis, out string numer)
        {
            // The full number is read before the flag is written. The write uses only dokId,
            // UzytkownikId, FlagaId and opis, and a null or empty opis is replaced by a fixed
            // status-change text.
            numer = subiekt_api.sys.zzNumerPelny(dokId, (SqlConnection)Conn, (SqlTransaction)Trans);
            return ZapiszFlage(dokId, UzytkownikId, FlagaId, String.IsNullOrEmpty(opis) ? "Zmiana statusu w sklepie" : opis);
        }

        public bool ZmienPlatnosc(int dokId, List<UwagiPolaWlasne> pola, out string numer)
        {
            bool _check = true;
            // Any failed field leaves _check false, even if later fields succeed. An empty
            // list returns true.
            foreach (var row in pola)
            {
                string pole = row.Pole;
                string wartosc = row.Wartosc;
                _check &= ZapisPlatnosc(dokId, pole, wartosc);
            }
            // The number is read after all fields, whether or not any write failed.
            numer = subiekt_api.sys.zzNumerPelny(dokId, (SqlConnection)Conn, (SqlTransaction)Trans);
            return _check;
        }

        public bool ZmienStatusERP(int dokId, string status)
        {
            // Always returns false with this message, and the document is not changed.
            ErrMsg = "Obsługa nie została zaimplementowana";
            return false;
        }

        public int GetFlag(int dokId)
        {
            // The SELECT assigns @flaga. If dok_Id matches no row, the assignment never runs and
            // the preset 0 comes back. The left join also gives 0 when the document has no flag
            // row.
            var query = @"Select @flaga= ISNULL(flw_IdFlagi,0) from dok__Dokument d  Left JOIN [dbo].[fl_Wartosc]  on (flw_IdObiektu=d.dok_Id) Where d.dok_Id=@id";
            try
            {
                using (SqlCommand command = new SqlCommand(query, (SqlConnection)Conn))
                {
                    command.Transaction = (SqlTransaction)Trans;
                    command.Parameters.Add("@id", System.Data.SqlDbType.Int).Value = dokId;
                    command.Parameters.Add("@flaga", System.Data.SqlDbType.Int);
                    command.Parameters["@flaga"].Direction = System.Data.ParameterDirection.InputOutput;
                    command.Parameters["@flaga"].Value = 0;
                    command.ExecuteNonQuery();
                    int flaga = 0;
                    // A DBNull value turns into an empty string, which TryParse leaves as 0.
                    int.TryParse(command.Parameters["@flaga"].Value.ToString(), out flaga);
                    return flaga;
                }
            }
            catch (Exception)
            {
                // Any failure returns -1, which callers can tell apart from 0, meaning no flag.
                return -1;
            }
        }
        #endregion
    }
}
