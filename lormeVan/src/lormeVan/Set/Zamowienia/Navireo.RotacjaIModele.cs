/*
 * Works out, for each order line, which of the configured transfer warehouses could supply the
 * whole ordered quantity and how fast the product turns over there. It then queues chosen results
 * and turns them into inter-warehouse transfer documents through the InsERT COM objects.
 * ObliczRotacjeWeryfikacja reads stock and reservations from SQL and sales and movement history
 * from stored procedures, and stores per-warehouse stock and rotation entries on each line.
 * Callers push chosen entries with DodajMMDoKolejki into a static queue. WykonajMMPoRotacji drains
 * that queue, groups entries by sending warehouse and saves one transfer document per group on a
 * dedicated STA thread. A few status and payment methods and plain data classes for query results
 * complete the file.
 */
using emo.Context;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using System.Dynamic;
using SuDokument = InsERT.SuDokument;
using System.Collections;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using System.Security.AccessControl;
using lormeVan.Set.Produkty;
using System.Data.Linq.SqlClient;
using bralaVik;
using static lormeVan.Set.Zamowienia.Navireo;


namespace lormeVan.Set.Zamowienia
{
    public partial class Navireo : IZamowienia, IDisposable
    {

        /// <summary>
        /// These queues are static, so every instance of the class in the process shares them.
        /// </summary>
        private static Queue<TowarDoRW> TowaryDoRW = new Queue<TowarDoRW>();
        private static Queue<TowarDoPW> TowaryDoPW = new Queue<TowarDoPW>();
        /// <summary>
        /// Holds rotation entries passed to DodajMMDoKolejki until WykonajMMPoRotacji empties it,
        /// so the queue must be filled before that call runs.
        /// </summary>
        private static Queue<emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji> RotacjaMM = new Queue<emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji>();

        //klasa pomocnicza do pobierania danych do tabeli kurs walut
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
                Kurs = 0M;
                Data = DateTime.Now;
                IdBanku = 0;
                errMsg = String.Empty;
                WalutaRodzajKursu = 1;
                WalutaLiczbaJednostek = 1;
            }
        }


        /// <summary>
        /// Returns false with ErrMsg set as soon as the MM warehouse list is empty or any line
        /// fails. Otherwise it fills AktualnyStanMagazynowy and appends to WspolczynnikRotacji on
        /// each line and returns true.
        /// </summary>
        public bool ObliczRotacjeWeryfikacja(List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> linie, Opcje.Linia ustawienia, Opcje.Dokument ustawieniaDokument)
        {
            bool _ret = true;


            // Without at least one configured transfer warehouse, no stock could be kept, so the
            // method stops before touching the database.
            if (ustawieniaDokument.KolejnoscMagazynowMM.Count == 0)
            {
                ErrMsg = "Nie zaznaczono magazynów dla MM w zakładce s2s->Subiekt->Magazyny";
                return false;
            }

            foreach (var pozycja in linie)
            {
                // Reset on every call, so stock from an earlier run never mixes with the current
                // figures.
                pozycja.AktualnyStanMagazynowy = new List<emo.SharedCode.webAPI.Order.Dokumenty.AktualnyStanMagazyn>();
                try
                {
                    var _enable = false;
                    var _title = "";
                    // The id returned here drives all later queries for this line and is stored as
                    // TowarId on each rotation entry.
                    var _productId = SzukajSymbolu(1, pozycja, ustawienia, out _enable, out _title);

                    // This query runs through a new LINQ to SQL context built from the connection
                    // string, so it uses its own connection and is not part of Trans.
                    using (dcDataContext db = new dcDataContext(((SqlConnection)Conn).ConnectionString))
                    {



                        // Sums the remaining quantity of receipt movements per warehouse for the
                        // product and adds that warehouse's reserved stock, or 0 when there is no
                        // stock row. Movements without a warehouse are skipped. ExecuteQuery maps
                        // the Stan, Magazyn and Rezerwacja aliases onto ProductRotation by name.
                        var sql = "Select SUM(a.mr_Pozostalo) as Stan, a.mr_MagId as Magazyn, \r\n                                        ISNULL((Select SUM(s.st_StanRez) from dbo.tw_Stan s Where s.st_MagId =a.mr_MagId and s.st_TowId=a.mr_TowId) , 0 ) as Rezerwacja \r\n                                        from [dbo].[dok_MagRuch] a \r\n                                        Where a.mr_TowId= @p0\r\n                                        AND a.mr_MagId IS NOT NULL\r\n                                        GROUP BY a.mr_MagId, a.mr_TowId";


                        foreach (var item in db.ExecuteQuery<ProductRotation>(sql, _productId).ToList())
                        {
                            // Only warehouses that CheckMagazyn accepts against the configured MM
                            // warehouse ids are kept. The id is passed as a string.
                            if (CheckMagazyn(ustawieniaDokument.KolejnoscMagazynowMM.Select(a => a.Magazyn).ToList(), item.Magazyn.ToString()))
                            {
                                var myStanMagazynu = new emo.SharedCode.webAPI.Order.Dokumenty.AktualnyStanMagazyn();
                                myStanMagazynu.Magazyn = item.Magazyn;
                                // Available stock is remaining minus reserved, floored at zero.
                                // For example, 5 remaining with 8 reserved gives 0, not -3.
                                if (item.Stan - item.Rezerwacja < 0m)
                                {
                                    myStanMagazynu.Stan = 0m;
                                }
                                else
                                {
                                    myStanMagazynu.Stan = item.Stan - item.Rezerwacja;
                                }
                                pozycja.AktualnyStanMagazynowy.Add(myStanMagazynu);
                            }

                        }


                    }

                    //Sprawdz dostępność na magazynach wskazanych w kolejności wybranych magazynów dla MM.
                    //Czy na danym magazynie jest tyle towaru ile potrzebujemy ? 
                    foreach (var magazyn in pozycja.AktualnyStanMagazynowy.Select(a => a.Magazyn).Distinct())
                    {
                        // A warehouse qualifies only if it alone covers the full ordered quantity.
                        // With 4 ordered, a warehouse with 6 available qualifies and one with 3
                        // does not. Each warehouse appears once in the list because the SQL groups
                        // by warehouse for a single product.
                        if (CheckMagazyn(ustawieniaDokument.KolejnoscMagazynowMM.Select(a => a.Magazyn).ToList(), magazyn.ToString())
                            && pozycja.AktualnyStanMagazynowy.Where(a => a.Magazyn == magazyn).FirstOrDefault().Stan >= pozycja.Ilosc)
                        {
                            var _sprzedazList = new List<TwSprzedaz>();
                            // Reads the product's sales in this warehouse over the last 90 days.
                            // Both dates are passed as yyyyMMdd strings.
                            string sql = "exec spSub_InfTwSprzedaz @p0, @p1, @p2, @p3";
                            using (SqlCommand cmdS = new SqlCommand(sql, (SqlConnection)Conn))
                            {
                                // Unlike the stock query, this command joins the current
                                // transaction on Conn.
                                cmdS.Transaction = (SqlTransaction)Trans;
                                cmdS.Parameters.AddWithValue("@p0", _productId);
                                cmdS.Parameters.AddWithValue("@p1", magazyn);
                                cmdS.Parameters.AddWithValue("@p2", DateTime.Now.AddDays(-90).ToString("yyyyMMdd"));
                                cmdS.Parameters.AddWithValue("@p3", DateTime.Now.ToString("yyyyMMdd"));
                                using (DataTable s = new DataTable())
                                {
                                    using (SqlDataAdapter da = new SqlDataAdapter(cmdS))
                                    {
                                        da.Fill(s);

                                        foreach (DataRow reader in s.Rows)
                                        {
                                            var _sprzedaz = new TwSprzedaz();
                                            _sprzedaz.adrh_Nazwa = reader.Field<string>("adrh_Nazwa");
                                            // Cena and CenaNetto come back as nullable doubles and
                                            // are converted to decimal, with null becoming 0.
                                            _sprzedaz.Cena = (decimal)(reader.Field<double?>("Cena") ?? 0);
                                            _sprzedaz.CenaNetto = (decimal)(reader.Field<double?>("CenaNetto") ?? 0);
                                            // These non-nullable Field reads raise an exception on
                                            // a database null. The outer catch turns that into a
                                            // false result with ErrMsg set.
                                            _sprzedaz.CenaNettoPrzedRabatem = reader.Field<decimal>("CenaNettoPrzedRabatem");
                                            _sprzedaz.CenaPrzedRabatem = reader.Field<decimal>("CenaPrzedRabatem");
                                            _sprzedaz.dok_DataWyst = reader.Field<DateTime>("dok_DataWyst");
                                            _sprzedaz.dok_Id = reader.Field<int>("dok_Id");
                                            _sprzedaz.dok_IloscMag = reader.Field<decimal>("dok_IloscMag");
                                            _sprzedaz.dok_NrPelny = reader.Field<string>("dok_NrPelny");
                                            _sprzedaz.kat_Nazwa = reader.Field<string>("kat_Nazwa");
                                            _sprzedaz.Nazwa = reader.Field<string>("Nazwa");
                                            _sprzedaz.NrPelnyFSd = reader.Field<string>("NrPelnyFSd");
                                            _sprzedaz.Rabat = reader.Field<decimal?>("Rabat") ?? 0;
                                            _sprzedaz.Wartosc = reader.Field<decimal?>("Wartosc") ?? 0;
                                            _sprzedaz.WartoscBruttoPrzedRabatem = reader.Field<decimal?>("WartoscBruttoPrzedRabatem") ?? 0;
                                            _sprzedaz.WartoscNetto = reader.Field<decimal?>("WartoscNetto") ?? 0;
                                            _sprzedaz.WartoscNettoPrzedRabatem = reader.Field<decimal?>("WartoscNettoPrzedRabatem") ?? 0;

                                            _sprzedazList.Add(_sprzedaz);
                                        }
                                    }
                                }
                            }

                            // Reads the product's movement history in this warehouse. Only its
                            // receipts are used below, to date the last delivery.
                            sql = "EXEC spSub_InfTwRuch @p0, @p1";
                            using (SqlCommand cmd4 = new SqlCommand(sql, (SqlConnection)Conn))
                            {
                                cmd4.Transaction = (SqlTransaction)Trans;
                                cmd4.Parameters.AddWithValue("@p0", _productId);
                                cmd4.Parameters.AddWithValue("@p1", magazyn);
                                using (DataTable s = new DataTable())
                                {
                                    using (SqlDataAdapter da = new SqlDataAdapter(cmd4))
                                    {
                                        da.Fill(s);

                                        var _rotation = new List<TwRuch>();
                                        foreach (DataRow reader in s.Rows)
                                        {
                                            var _ruch = new TwRuch();
                                            _ruch.adrh_nazwa = reader.Field<string>("adrh_nazwa");
                                            _ruch.dok_han = reader.Field<string>("dok_han");
                                            _ruch.dok_id = reader.Field<int>("dok_id");
                                            _ruch.dok_nrpelny = reader.Field<string>("dok_nrpelny");
                                            _ruch.mr_data = reader.Field<DateTime>("mr_data");
                                            _ruch.mr_id = reader.Field<int>("mr_id");
                                            _ruch.Narastajaco = reader.Field<decimal?>("Narastajaco") ?? 0;
                                            _ruch.ob_CenaBrutto = reader.Field<decimal?>("ob_CenaBrutto") ?? 0;
                                            _ruch.ob_CenaMag = reader.Field<decimal?>("ob_CenaMag") ?? 0;
                                            _ruch.ob_CenaNetto = reader.Field<decimal?>("ob_CenaNetto") ?? 0;
                                            _ruch.ob_NumerSeryjny = reader.Field<string>("ob_NumerSeryjny");
                                            _ruch.ob_Opis = reader.Field<string>("ob_Opis");
                                            _ruch.ob_WartMag = reader.Field<decimal?>("ob_WartMag") ?? 0;
                                            _ruch.przychod = reader.Field<decimal?>("przychod") ?? 0;
                                            _ruch.rozchod = reader.Field<decimal?>("rozchod") ?? 0;

                                            _rotation.Add(_ruch);
                                        }

                                        // The list is created only when missing, so entries from
                                        // earlier calls on the same line are kept and new ones are
                                        // appended.
                                        pozycja.WspolczynnikRotacji = pozycja.WspolczynnikRotacji ?? new List<emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji>();

                                        //pobierz aktualny wspolczynnik rotacji
                                        decimal tmp_wsp = Math.Round(decimal.MaxValue, 0);
                                        DateTime tmp_data = DateTime.Now;

                                        // With no sales, or sales summing to zero, the coefficient
                                        // stays at decimal.MaxValue, which marks the warehouse as
                                        // not rotating.
                                        if (_sprzedazList.Count > 0)
                                        {
                                            if (_sprzedazList.Sum(a => a.dok_IloscMag) > 0)
                                            {
                                                decimal? _magStan = pozycja.AktualnyStanMagazynowy.Where(a => a.Magazyn == magazyn).Select(a => a.Stan).FirstOrDefault();
                                                if (_magStan != null)
                                                {
                                                    // The coefficient is available stock divided by
                                                    // 90-day sales, scaled to a percentage. For example,
                                                    // 30 available and 120 sold gives 0.25, stored as
                                                    // 25.
                                                    tmp_wsp = (decimal)(_magStan / _sprzedazList.Sum(a => a.dok_IloscMag));
                                                    tmp_wsp = Math.Round(tmp_wsp * 100, 0);
                                                }
                                                else
                                                {
                                                    tmp_wsp = 0;
                                                }
                                            }
                                        }

                                        //pobierz date ostatniego przyjecia
                                        var rotationData = _rotation.Where(a => a.przychod > 0).OrderByDescending(a => a.mr_data).FirstOrDefault();
                                        // DataRuchu is the date of the latest movement with a
                                        // positive receipt, or the current time when there is
                                        // none.
                                        if (rotationData != null)
                                            tmp_data = rotationData.mr_data;

                                        emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji rotacja = new emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji();
                                        rotacja.Magazyn = magazyn;
                                        rotacja.Wspolczynnik = tmp_wsp;
                                        rotacja.TowarId = _productId;
                                        rotacja.Ilosc = pozycja.Ilosc;
                                        rotacja.DataRuchu = tmp_data;
                                        pozycja.WspolczynnikRotacji.Add(rotacja);
                                    }
                                }
                            }
                        }
                    }
                } catch (Exception ex)

                {
                    // The first failing line aborts the whole check, and the remaining lines are
                    // not processed.
                    ErrMsg = string.Format("Rotacja, Produt:{0}, komunikat: {1}", pozycja.Symbol, ex.Message);
                    return false;
                }
            }

            return _ret;
        }

        /// <summary>
        /// Only enqueues. Nothing is written until WykonajMMPoRotacji runs.
        /// </summary>
        public void DodajMMDoKolejki(emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji rotacja)
        {
            RotacjaMM.Enqueue(rotacja);

        }

        [STAThread]
        public bool WykonajMMPoRotacji(Opcje.MM Ustawienia, string numerZamowienia)
        {
            if (!ConnectionInfo.Przekazano)
                return false;

            if (Ustawienia.KolejnoscMagazynow.Count == 0)
            {
                ErrMsg = "Nie zaznaczono magazynów dla MM w zakładce s2s->Subiekt->Magazyny";
                return false;
            }

            bool _check = true;

            List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM> tmp_linie = new List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM>();

            Dictionary<int, List<emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji>> _magazyny = new Dictionary<int, List<emo.SharedCode.webAPI.Order.Dokumenty.WspolczynnikRotacji>>();
            List<WspolczynnikRotacji> RMM = new List<WspolczynnikRotacji>();
            // Draining the queue first means each queued entry is used by at most one call.
            while (RotacjaMM.Count > 0)
            {
                RMM.Add(RotacjaMM.Dequeue());
            }
            // Groups entries by sending warehouse. For example, entries for warehouses 1, 1 and 3
            // produce two documents: one for warehouse 1 with two positions, and one for warehouse
            // 3.
            foreach (var _mag in RMM.Select(a => a.Magazyn).Distinct())
            {

                var _mmObject = RMM.Where(a => a.Magazyn == _mag).ToList();
                if (_mmObject.Count > 0)
                {
                    _magazyny.Add(_mag, _mmObject);
                }
            }
            var clientSettingsProvider = new TaskCompletionSource<object>();


            // The COM objects are created, used and released inside this thread, which is started
            // in the STA apartment below.
            Thread thread = new Thread(() =>

            {

                InsERT.GT gt = null;
                InsERT.Navireo subNavireo = null;
                try
                {
                // The COM class is resolved from its CLSID and instantiated, then set up with the
                // product and credentials before it is launched.
                Type gtType = Marshal.GetTypeFromCLSID(new Guid("F8605331-7454-4A45-98DB-A69EBB3D2947"));
                gt = (InsERT.GT)Activator.CreateInstance(gtType);
                gt.Produkt = InsERT.ProduktEnum.gtaProduktSubiekt;
                // Without Windows authentication, the database user name and password from
                // ConnectionInfo are passed with mixed authentication. With it, no database
                // credentials are set.
                if (!this.ConnectionInfo.IsWindowsAuthentication)
                {
                    gt.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
                    gt.Uzytkownik = this.ConnectionInfo.UserName;
                    gt.UzytkownikHaslo = this.ConnectionInfo.Password;
                }
                else
                {
                    gt.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaWindows;
                }
                gt.Serwer = this.ConnectionInfo.Server;
                gt.Baza = this.ConnectionInfo.DatabaseName;
                gt.Operator = this.ConnectionInfo.AppUserName;
                gt.OperatorHaslo = this.ConnectionInfo.AppPassword;
                int typProgramu = 6;
                // Only the object returned by Uruchom is used to create documents, through its
                // SuDokumentyManager.
                subNavireo = (InsERT.Navireo)gt.Uruchom(2, typProgramu);

                    foreach (var _doc in _magazyny)
                    {
                        // Each sending warehouse gets its own transfer document, and one save per
                        // group means an exception stops the remaining groups.
                        InsERT.SuDokument pDok = subNavireo.SuDokumentyManager.DodajMM() as InsERT.SuDokument;



                        pDok.MagazynNadawczyId = _doc.Key;
                        // The recipient and receiving warehouse are taken from the first entry in
                        // the group, so the entries of one group are expected to share a receiving
                        // warehouse.
                        pDok.OdbiorcaId = _doc.Value.FirstOrDefault().MagazynOdbiorczy;
                        pDok.MagazynOdbiorczyId = _doc.Value.FirstOrDefault().MagazynOdbiorczy;
                        pDok.Tytul = "s2s - sklep rotacja";
                        pDok.Podtytul = "MM - automat rotacja";
                        pDok.Uwagi = String.Format("Zamówienie - {0} - Braki na magazynie odbiorczym", numerZamowienia);
                        pDok.KategoriaId = 10;
                        pDok.DataWystawienia = DateTime.Now;
                        pDok.DataMagazynowa = DateTime.Now;
                        pDok.DataOtrzymania = DateTime.Now;
                        pDok.WalutaSymbol = "PLN";
                        pDok.WalutaKurs = 1;
                        pDok.TerminRealizacji = DateTime.Now;
                        // The deferred-effect setting takes priority. The source-warehouse variant
                        // is used only when deferred effect is off, and the plain issued status is
                        // used when both are off.
                        if (Ustawienia.MMOdlozonySkutekMagazynowy)
                        {
                            pDok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusOdlozony;
                        }
                        else if (Ustawienia.MMZeSkutkiemNaZrodlowym)
                        {
                            pDok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolanyNa;
                        }
                        else
                        {
                            pDok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
                        }

                        foreach (var wsp in _doc.Value)
                        {
                            InsERT.SuPozycja pozycja = pDok.Pozycje.Dodaj(wsp.TowarId);
                            // The position quantity comes from StanPrzeliczonyPodMM on the queued
                            // entry, not from the ordered quantity.
                            pozycja.IloscJm = wsp.StanPrzeliczonyPodMM;
                        }
                        pDok.Zapisz();
                    }

                }

                catch (Exception ex)
                {
                    // Written from the worker thread. The caller reads _check only after Join, so
                    // it sees this value.
                    _check = false;
                    ErrMsg = ex.Message;
                }

                // Runs after the try and catch whether or not an exception occurred. Zakoncz is
                // called before the COM reference is released.
                if (subNavireo != null)
                {
                    subNavireo.Zakoncz();
                    Marshal.ReleaseComObject(subNavireo);
                }
                if (gt != null)
                    Marshal.ReleaseComObject(gt);
            });
            // The thread starts only when there is at least one group. Join blocks the caller
            // until the documents are saved or the work fails.
            if (_magazyny.Count > 0)
            {
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = false;
                thread.Start();
                thread.Join();
            }

            return _check;


        }

        public int GetFlag(int dokId)
        {
            return -1;
        }

        public bool ZmienFlage(int dokId, int status, int idUstawienia, int UzytkownikId, string Dostawa, string Platnosc, int FlagaId, string opis, out string numer)
        {
            // The full document number is read within the current transaction before the flag is
            // written.
            numer = subiekt_api.sys.zzNumerPelny(dokId, (SqlConnection)Conn, (SqlTransaction)Trans);

            // When opis is null or empty, a default status-change note is saved instead.
            return ZapiszFlage(dokId, status, idUstawienia, UzytkownikId, Platnosc, Dostawa, 0, String.IsNullOrEmpty(opis) ? "Zmiana statusu w sklepie" : opis);
        }

        /// <summary>
        /// Uses only the first custom field, its Pole as the client key and its Wartosc as the
        /// order number. An empty list makes First throw. numer is always returned empty.
        /// </summary>
        public bool ZmienPlatnosc(int dokId, List<UwagiPolaWlasne> pola, out string numer)
        {
            var kluczKlienta = pola.First().Pole;
            var numerZamowienia = pola.First().Wartosc;

            bool _check = ZapisPlatnosc(dokId, kluczKlienta, numerZamowienia);

            numer = String.Empty;


            return _check;
        }

        public bool ZmienStatusERP(int dokId, string status)
        {
            ErrMsg = "Obsługa nie została zaimplementowana";
            return false;
        }
        /// <summary>
        /// Supplies the server, database, authentication mode and credentials used to start the COM
        /// session. Przekazano gates WykonajMMPoRotacji.
        /// </summary>
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
        /// <summary>
        /// Carries one product's stock figures for one warehouse, with reservation and current
        /// quantity kept apart.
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
        /// Starts as complete with an empty list of drop-shipping receipts.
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

        private class RememberItem
        {
            public int Id { get; set; }
            public string Symbol { get; set; }
        }


        /// <summary>
        /// Nullable stock, reservation, price and VAT values let rows without stock or a price
        /// record map without errors.
        /// </summary>
        public class MagazynyStan { 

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
            public int mag_Typ { get; set; }
        }



        /// <summary>
        /// TowarDoPW inherits these fields unchanged, so both queues carry the same product,
        /// quantity and shop id shape.
        /// </summary>
        public class TowarDoRW
        {
            public long Towar { get; set; }
            public decimal Ilosc { get; set; }
            public long SklepId { get; set; }
        }
        public class TowarDoPW : TowarDoRW
        {

        }

        private class KompletLinia
        {
            public long Produkt { get; set; }
            public decimal Ilosc { get; set; }
        }


        /// <summary>
        /// Holds one row from spSub_InfTwRuch. Only przychod and mr_data are used when dating the
        /// last receipt.
        /// </summary>
        public class TwRuch
        {
            public int dok_id { get; set; }
            public DateTime mr_data { get; set; }
            public string dok_nrpelny { get; set; }
            public string dok_han { get; set; }
            public string adrh_nazwa { get; set; }
            public decimal przychod { get; set; }
            public decimal rozchod { get; set; }
            public decimal Narastajaco { get; set; }
            public decimal ob_CenaNetto { get; set; }
            public decimal ob_CenaBrutto { get; set; }
            public decimal ob_CenaMag { get; set; }
            public decimal ob_WartMag { get; set; }
            public int mr_id { get; set; }
            public string ob_NumerSeryjny { get; set; }
            public string ob_Opis { get; set; }
        }
        /// <summary>
        /// Holds one row from spSub_InfTwSprzedaz. dok_IloscMag is the quantity summed as 90-day
        /// sales in the rotation coefficient.
        /// </summary>
        public class TwSprzedaz
        {
            public int dok_Id { get; set; }
            public DateTime dok_DataWyst { get; set; }
            public string dok_NrPelny { get; set; }
            public string Nazwa { get; set; }
            public decimal dok_IloscMag { get; set; }
            public decimal CenaNetto { get; set; }
            public decimal Cena { get; set; }
            public decimal WartoscNetto { get; set; }
            public decimal Wartosc { get; set; }
            public string kat_Nazwa { get; set; }
            public string adrh_Nazwa { get; set; }
            public string NrPelnyFSd { get; set; }
            public decimal Rabat { get; set; }
            public decimal CenaNettoPrzedRabatem { get; set; }
            public decimal CenaPrzedRabatem { get; set; }
            public decimal WartoscNettoPrzedRabatem { get; set; }
            public decimal WartoscBruttoPrzedRabatem { get; set; }


        }

        /// <summary>
        /// Target of the stock query. Its property names must match the SQL aliases Magazyn, Stan
        /// and Rezerwacja for the mapping to fill them.
        /// </summary>
        public class ProductRotation
        {
            public int Magazyn { get; set; }
            public decimal Stan { get; set; }
            public decimal Rezerwacja { get; set; }

        }
    }
}
