/*
 * Plans warehouse-to-warehouse transfer (MM) lines for order items whose free stock in their main
 * warehouse is short, and fills the gap from other warehouses in the configured order, minus any
 * exclusions. The planned lines are then handed to obslugaRW to be written. DodajMMPrzezSfere
 * first collects the items with ZebranieDanych, then checks stock per item and finally calls
 * obslugaRW. The file also creates internal order documents from delivery positions, and has thin
 * helpers for document numbers, warehouse lookup and free stock. All of these share the instance's
 * Conn, Trans and ErrMsg, so they run inside the caller's open transaction.
 */
using System;
using static lormeVan.Set.Zamowienia.ImportDokumentu;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using InsERT.Moria.Sfera;
using static emo.SharedCode.webAPI.Order.Dokumenty;

namespace lormeVan.Set.Zamowienia
{
    public partial class Navireo: IZamowienia, IDisposable
    {
        /// <summary>
        /// Returns Result=false with no lines when no connection was passed, and Result=true with
        /// no lines when no transfer is needed. Otherwise it returns whatever obslugaRW reports for
        /// the planned lines.
        /// </summary>
        private ResultMM DodajMMPrzezSfere(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            ResultMM result = new ResultMM()
            {
                Result = false,
                Linias = new List<LiniaMM>()
            };

            // Cleared at the start so a message left by an earlier call is not reported for this
            // one.
            ErrMsg = string.Empty;

            //jeżeli nie przekazano połączenia
            if (!ConnectionInfo.Przekazano) return result;

            MM _przedmioty = new MM();
            // Copied into the collector before ZebranieDanych fills it from the orders.
            _przedmioty.OneToOne = Ustawienia.OneToOne;

            ZebranieDanych(zam, Ustawienia, _przedmioty);

            result.Linias = new List<LiniaMM>();

            foreach (string magazynGlownyS in _przedmioty.PobierzMagazynyGlowne())
            {
                int magazynGlowny = 0;
                // A main warehouse key that is not numeric leaves 0 here, so no stock row is
                // treated as the main warehouse.
                int.TryParse(magazynGlownyS, out magazynGlowny);

                // Items are matched to their main warehouse by the string key, and the ToList
                // snapshot fixes the set before pozostalo is changed below.
                foreach (mmItem item in _przedmioty.Pobierz().Where(a => a.Magazyn == magazynGlownyS).ToList())
                {
                    //pobranie stanów towaru na magazynach
                    List<MagazynyStan> magazynyStany = CheckStan(item.symbol, magazynGlowny, item.ilosc, (SqlConnection)Conn, (SqlTransaction)Trans, Ustawienia.poCzymSzykacProduktu);

                    bool MMwymagane = false;

                    // This is the configured entry for the main warehouse itself, and its
                    // Wykluczenia names warehouses this item must not be drawn from. It is null
                    // when the main warehouse has no entry.
                    WarehouseOrder KolejnoscMagazynowObiekt = Ustawienia.KolejnoscMagazynow.Where(a => a.Magazyn == magazynGlowny).FirstOrDefault();

                    // AlwaysMM forces a transfer even when stock is enough. If free stock there is
                    // below the quantity, the entry is dropped, so exclusions are ignored. Here
                    // pozostalo is not reduced by the stock already on hand.
                    if (item.AlwaysMM)
                    {
                        MMwymagane = true;

                        foreach (var stan in magazynyStany.Where(a => a.st_MagId == magazynGlowny))
                        {
                            decimal stanMag = stan.st_Stan.GetValueOrDefault();
                            decimal stanRez = stan.st_StanRez.GetValueOrDefault();

                            // Free stock is stock minus reservations, e.g. 7 on hand with 2
                            // reserved gives 5.
                            if (stanMag - stanRez < item.ilosc) KolejnoscMagazynowObiekt = null;
                        }
                    }
                    else
                    {
                        //jeżeli ilosc dostępna jest mniejsza od ilości wymaganej -> wymagane MM
                        foreach (var stan in magazynyStany.Where(a => a.st_MagId == magazynGlowny))
                        {
                            decimal stanMag = stan.st_Stan.GetValueOrDefault();
                            decimal stanRez = stan.st_StanRez.GetValueOrDefault();
                            decimal dostepny = stanMag - stanRez;

                            if (dostepny < item.ilosc)
                            {
                                MMwymagane = true;
                                // Only the shortfall is transferred. With 5 free, pozostalo drops
                                // by 5, and with 0 or negative free stock it is left unchanged.
                                if (dostepny > 0)
                                {
                                    item.pozostalo -= dostepny;
                                }
                            }
                        }
                    }

                    //warunek dodatni
                    if (MMwymagane)
                    {
                        // A copy is used so removing excluded warehouses does not change the
                        // shared Ustawienia.KolejnoscMagazynow.
                        List<WarehouseOrder> magazyny = new List<WarehouseOrder>();

                        foreach (WarehouseOrder a in Ustawienia.KolejnoscMagazynow)
                            magazyny.Add(a);

                        //wykluczenia
                        if (KolejnoscMagazynowObiekt != null && !string.IsNullOrEmpty(KolejnoscMagazynowObiekt.Wykluczenia))
                        {
                            // Names are matched exactly against Nazwa, with no trimming, so a
                            // stray space after ';' matches nothing.
                            string[] wyk = KolejnoscMagazynowObiekt.Wykluczenia.Split(';');

                            // A single name with no ';' is excluded too. A name with no match
                            // yields null and Remove(null) leaves the list unchanged.
                            if(wyk.Length > 0)
                            {
                                foreach(var z in wyk)
                                {
                                    WarehouseOrder obiektDoUsuniecia = magazyny.Where(a => a.Nazwa == z).FirstOrDefault();
                                    magazyny.Remove(obiektDoUsuniecia);
                                }
                            }
                        }

                        // Only other warehouses that are also in the configured list take part,
                        // and rows with mag_Typ 2 are skipped. Sources are tried in ascending
                        // order of warehouse id (Magazyn), so a lower id is drawn from first.
                        foreach (var o in magazynyStany.Where(a => a.st_MagId != magazynGlowny).Join(
                            magazyny,
                            STAN => STAN.st_MagId,
                            MAGAZYN => MAGAZYN.Magazyn,
                            (STAN, MAGAZYN) => new { erp = STAN, kolejnosc = MAGAZYN }).Where(a => a.erp.mag_Typ != 2).OrderBy(a => a.kolejnosc.Magazyn).ToList())
                        {
                            int magazynId = o.erp.st_MagId;
                            int towarId = o.erp.tw_Id;
                            int tw_IdVatSp = o.erp.tw_IdVatSp;
                            decimal stanMag = o.erp.st_Stan.GetValueOrDefault();
                            decimal stanRez = o.erp.st_StanRez.GetValueOrDefault();
                            decimal cena = o.erp.tc_CenaNetto0.GetValueOrDefault();
                            decimal vat = o.erp.vat_Stawka.GetValueOrDefault();
                            decimal stan = stanMag - stanRez;

                            // Warehouses with no free stock give no line, and the loop moves on to
                            // the next source.
                            if (stan > 0)
                            {
                                // Ilosc starts at 0 and is set in one of the branches below. Numer
                                // carries the order number only in one-to-one mode and "0"
                                // otherwise.
                                LiniaMM linia = new LiniaMM()
                                {
                                    Magazyn = magazynId,
                                    Towar = towarId,
                                    VAT = tw_IdVatSp,
                                    Cena = cena,
                                    Ilosc = 0,
                                    Numer = (Ustawienia.OneToOne) ? item.NumerZam : "0",
                                    MagazynGlowny = magazynGlowny
                                };

                                //całość w tym magazynie
                                if (stan >= item.pozostalo)
                                {
                                    // Worked example: pozostalo 8, source A with 5 free and source
                                    // B with 6 free. A takes 5 in the else branch, leaving 3, then
                                    // B takes 3 here and the break ends the search.
                                    linia.Ilosc = item.pozostalo;

                                    // Gross is net times (1 + VAT/100), e.g. price 10, quantity 3
                                    // and VAT 23 give net 30 and gross 36.9. Neither value is
                                    // rounded.
                                    mmMagazyn magazynL = new mmMagazyn()
                                    {
                                        netto = cena * item.pozostalo,
                                        brutto = cena * item.pozostalo * (1 + (vat / 100)),
                                        mag_Id = magazynId,
                                        mag_Nazwa = o.erp.mag_Nazwa
                                    };

                                    item.pozostalo = 0;

                                    result.Linias.Add(linia);

                                    _przedmioty.DodajMagazyn(magazynL, item.NumerZam, item.OrderId, item.Guid);
                                    // Stops further sources from being used once the item is fully
                                    // covered.
                                    break;
                                }  //tylko część w tym magazynie
                                else
                                {
                                    linia.Ilosc = stan;

                                    mmMagazyn magazynL = new mmMagazyn()
                                    {
                                        netto = cena * stan,
                                        brutto = cena * stan * (1 + (vat / 100)),
                                        mag_Id = magazynId,
                                        mag_Nazwa = o.erp.mag_Nazwa
                                    };

                                    // If every source runs dry first, pozostalo stays positive and
                                    // no error is raised; only the available part is planned.
                                    item.pozostalo -= stan;

                                    result.Linias.Add(linia);

                                    _przedmioty.DodajMagazyn(magazynL, item.NumerZam, item.OrderId, item.Guid);
                                }
                            }
                        }
                    } 
                }
            }

            //jeżeli obiekt nie jest 0 - ilość linii w obiekcie przedmioty, to odpalamy zamówienie wewnętrzne
            if (result.Linias.Count > 0)
            {
                // The planned lines are written as MM documents through the Navireo object
                // (obslugaRW), which returns when every document is saved or one has failed.
                _przedmioty.Linije = result.Linias;
                // The options are attached so obslugaRW writes the documents with the same
                // settings used for planning.
                _przedmioty.Opcje = Ustawienia;
                return obslugaRW(_przedmioty);
            }

            // A fresh object is returned here rather than result, so success with no lines is
            // reported as Result=true.
            return new ResultMM()
            {
                Result = true,
                Linias = new List<LiniaMM>()
            };
        }

        #region DodawanieDokumentow

        /// <summary>
        /// Wybiera najlepszy numer dokumentu dla przekazanego id
        /// </summary>
        /// <param name="DokId">Id dokumentu</param>
        /// <returns>Zwraca najlepszy numer dokumentu należący do sekwencji</returns>
        public string GetNumber(int DokId)
        {
            return subiekt_api.sys.zzNumerPelny(DokId, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Wybiera najlepszy numer dokumentu dla przekazanego id Faktury VAT
        /// </summary>
        /// <param name="dokId">Id dokumentu</param>
        /// <returns>Zwraca najlepszy numer dokumentu należący do sekwencji</returns>
        public string GetNumberFa(int dokId)
        {
            return subiekt_api.sys.zzNumerPelnyFA(dokId, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Delegates to zzNumerPelnyZam for order documents, inside the current connection and
        /// transaction.
        /// </summary>
        public string GetNumberZam(int dokId)
        {
            return subiekt_api.sys.zzNumerPelnyZam(dokId, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Ignores dane and always reports success.
        /// </summary>
        public bool Zmien(Dane dane)
        {
            return true;
        }

        #endregion

        #region Import z ERP

        /// <summary>
        /// Adds one internal order (Dok_Typ 15) with a line for each matching delivery position,
        /// all in the current transaction. It returns false and sets ErrMsg on the first failed
        /// insert.
        /// </summary>
        public bool DodajDostawe(Opcje.Dostawa Konfiguracja, List<Dostawa> dtPozycje)
        {
            ErrMsg = string.Empty;
            bool result = true;

            #region Dodawanie z Serwisu

            //poniżej robimy dodanie nagłówka zam. wew.
            subiekt_api.dok.dokument dok = new subiekt_api.dok.dokument();
            dok.Conn = (SqlConnection)Conn;
            dok.Trans = (SqlTransaction)Trans;
            // The id is reserved before the insert and also written back to Konfiguracja.DokId so
            // the caller can find the new document.
            Konfiguracja.DokId = dok.Dok_Id = subiekt_api.sys.Identity("dok__Dokument", (SqlConnection)Conn, (SqlTransaction)Trans);
            dok.Dok_Typ = 15;    //zamówienie wewnętrzne
            dok.Dok_NrRoz = string.Empty;
            dok.Dok_NrPelny = string.Empty;
            // Gives "s2s", the symbol and then year/month/day without zero padding, e.g. month 3
            // and day 7 end in "/3/7".
            dok.Dok_NrPelnyOryg = string.Format("s2s {3} {0}/{1}/{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, Konfiguracja.SymbolID);
            dok.Dok_MscWyst = Konfiguracja.MiejsceWystawienia;
            dok.Dok_DataWyst = System.DateTime.Now;
            dok.Dok_DataMag = System.DateTime.Now;

            //znajdz kontrahenta
            int kon_id = subiekt_api.sys.znajdzKontrahenta(Konfiguracja.NIP, (SqlConnection)Conn, (SqlTransaction)Trans);
            // Takes address kind 1 of the contractor found by NIP, and the document stores the
            // history record derived from that address.
            int adres_id = subiekt_api.sys.znajdzAdres(kon_id, 1, (SqlConnection)Conn, (SqlTransaction)Trans);

            dok.Dok_PlatnikId = kon_id;
            dok.Dok_PlatnikAdreshId = subiekt_api.sys.znajdzAdresHistoria(adres_id, (SqlConnection)Conn, (SqlTransaction)Trans);

            // The recipient is always the payer, with the same address history.
            dok.Dok_OdbiorcaId = dok.Dok_PlatnikId;
            dok.Dok_OdbiorcaAdreshId = dok.Dok_PlatnikAdreshId;

            //---
            dok.Dok_PlatId = 1;
            dok.Dok_PlatTermin = System.DateTime.Now;
            // Pracownik 0 means no employee, so the issuer is "s2s" and the personnel id falls
            // back to 1.
            if (Konfiguracja.Pracownik != 0)
            {
                dok.Dok_Wystawil = Konfiguracja.PracownikName;
            }
            else
            {
                dok.Dok_Wystawil = "s2s";
            }

            dok.Dok_Odebral = string.Empty;
            dok.Dok_PersonelId = (Konfiguracja.Pracownik == 0) ? 1 : Konfiguracja.Pracownik;
            dok.Dok_CenyPoziom = -1;
            dok.Dok_CenyTyp = 1;
            dok.Dok_Waluta = "PLN";
            dok.Dok_WalutaKurs = 1;
            dok.Dok_WalutaRodzajKursu = 1;
            dok.Dok_CenyRodzajKursu = 1;
            dok.Dok_CenyKurs = 1;
            dok.Dok_CenyNarzut = 0;
            dok.Dok_RabatProc = 0;
            dok.Dok_WartUsNetto = 0;
            dok.Dok_WartUsBrutto = 0;
            dok.Dok_WartTwNetto = Konfiguracja.sumaNetto;
            dok.Dok_WartTwBrutto = Konfiguracja.sumaBrutto;
            // Only net and VAT are rounded to 2 places, while the gross sums are stored as passed
            // in.
            dok.Dok_WartNetto = Math.Round(Konfiguracja.sumaNetto, 2);
            dok.Dok_WartVat = Math.Round(Konfiguracja.sumaVat, 2);
            dok.Dok_WartBrutto = Konfiguracja.sumaBrutto;
            dok.Dok_KwWartosc = Konfiguracja.sumaBrutto;
            dok.Dok_KwGotowka = 0;
            dok.Dok_Status = 6;
            dok.Dok_JestRuchMag = false;
            dok.Dok_JestVatAuto = true;
            dok.Dok_TerminRealizacji = System.DateTime.Now;
            dok.Dok_MagId = Konfiguracja.Magazyn;     //magazyn dostawy;

            // result is still true at this point, so only the header insert decides which branch
            // runs.
            if (result && !dok.Dodaj())
            {
                result = false;
                ErrMsg = $"Dokument: {dok.ErrMsg}";
            }
            else
            {
                //Uzupełniam pozycje dokumentu o wymagane zapotrzebowania
                int Lp = 1;
                // Only positions marked for export, with a positive requirement and belonging to
                // this header's NIP, are added. Lp numbers them from 1 in that order.
                foreach (Dostawa pozycja in dtPozycje.Where(a => a.Eksport && a.Wymagane > 0 && a.NIP == Konfiguracja.NIP))
                {
                    int towId = pozycja.Id;
                    int towRodzaj = pozycja.Rodzaj;
                    int towVatId = pozycja.VAT;
                    decimal towCenaZakupu = pozycja.CenaZakupu;
                    decimal towVatProc = pozycja.VATStawka;
                    decimal il = pozycja.Ilosc;
                    decimal ilMag = pozycja.Stan;
                    decimal ilZam = pozycja.WyslaneZamowienia;
                    decimal ilWym = pozycja.Wymagane;

                    subiekt_api.dok.linie ob = new subiekt_api.dok.linie();
                    ob.Conn = (SqlConnection)Conn;
                    ob.Trans = (SqlTransaction)Trans;
                    ob.Ob_DokId = dok.Dok_Id;
                    ob.Ob_Id = subiekt_api.sys.Identity("dok_Pozycja", (SqlConnection)Conn, (SqlTransaction)Trans);
                    ob.Ob_Znak = 1;
                    ob.Ob_DokHanId = dok.Dok_Id;
                    ob.Ob_TowId = towId; //towar_id;
                    ob.Ob_TowRodzaj = towRodzaj;
                    ob.Ob_DokHanLp = Lp;
                    ob.Ob_DokMagLp = Lp;
                    // Both quantities use Wymagane (the requirement), not Ilosc.
                    ob.Ob_Ilosc = ilWym;
                    ob.Ob_IloscMag = ilWym;
                    ob.Ob_Jm = pozycja.JM.ToString(); //nazwa jednostki miary
                    ob.Ob_CenaNetto = towCenaZakupu;
                    // Worked example: price 12.34, quantity 3 and VAT 23 give net 37.02 and gross
                    // 45.5346, rounded to 45.53. VAT is then gross minus net, 8.51, so net plus
                    // VAT always equals the rounded gross.
                    ob.Ob_CenaBrutto = Math.Round(towCenaZakupu * (1 + towVatProc / 100), 2);
                    ob.Ob_WartNetto = towCenaZakupu * ilWym;
                    ob.Ob_WartBrutto = Math.Round(ob.Ob_WartNetto * (1 + towVatProc / 100), 2);
                    ob.Ob_WartVat = ob.Ob_WartBrutto - ob.Ob_WartNetto;
                    ob.Ob_VatId = towVatId;
                    ob.Ob_VatProc = towVatProc;
                    ob.Ob_MagId = dok.Dok_MagId;

                    // After the first failure, result is false, so the short-circuit skips Dodaj
                    // for every later position while Lp still advances.
                    if (result && !ob.Dodaj())
                    {
                        result = false;
                        ErrMsg = $"Dodawanie pozycji nr {Lp.ToString()} : {ob.ErrMsg}";
                    }
                    Lp++;
                }
            }

            #endregion

            return result;
        }

        #endregion

        /// <summary>
        /// Looks up a warehouse id by name through subiekt_api.sys.
        /// </summary>
        public int ZnajdzMagazyn(string nazwaMagazynu)
        {
            return subiekt_api.sys.znajdzMagazyn(nazwaMagazynu, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Same lookup in reverse: the overload taking an id returns the warehouse name as a
        /// string.
        /// </summary>
        public string ZnajdzMagazynId(int idMagazynu)
        {
            return subiekt_api.sys.znajdzMagazyn(idMagazynu, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Returns the summed free stock (stock minus reservations) of one product in one
        /// warehouse. ISNULL turns "no stock rows" into 0.
        /// </summary>
        public static decimal CheckStan(int towarId, int magazynId, SqlConnection _Conn, SqlTransaction _Trans)
        {
            decimal stan = 0;
            string sql = "Select ISNULL((SELECT SUM([st_Stan]-[st_StanRez]) FROM [dbo].[tw_Stan] Where[st_TowId] = @towarId and [st_MagId] = @magazynId), 0)";

            try
            {
                using (SqlCommand cmd = new SqlCommand(sql, _Conn, _Trans))
                {
                    cmd.Parameters.Add("@towarId", SqlDbType.Int).Value = towarId;
                    cmd.Parameters.Add("@magazynId", SqlDbType.Int).Value = magazynId;
                    decimal.TryParse(cmd.ExecuteScalar().ToString(), out stan);
                }
            }
            catch (Exception)
            {
                // Any failure is reported as 0, which cannot be told apart from having no free
                // stock.
                stan = 0;
            }

            return stan;
        }
    }

}
