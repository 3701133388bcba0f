/*
 * Builds, updates and deletes order documents. Inserts and updates go through the
 * subiekt_api.dok.dokument SQL wrapper, and deletion goes through the COM API in the InsERT
 * namespace. MakeOrder fills one dokument object from the incoming Dane: warehouse, number and id,
 * category, payer and recipient, VAT kind, price level, currency, payments and custom fields. It
 * then inserts the header with Dodaj, or for an update rewrites it with Zmien and removes old
 * lines with UsunPozycje. After that, DodawaniePozycjiDoZamowienia adds the lines and writes the
 * totals they produce back into the header. Every SQL step runs on the shared Conn and Trans, and
 * failures the code detects are reported through the shared ErrMsg and EventID fields together
 * with a false return.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set.Kontrahent;
using subiekt_api.dok;
using InsERT;

namespace lormeVan.Set.Zamowienia
{
    public partial class Navireo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Deletes the document with id dane.Id through a COM session and returns false, with
        /// ErrMsg set, when no session could be opened, the document could not be loaded or
        /// deleted, or any exception was thrown.
        /// </summary>
        private bool RemoveOrder(Dane dane, Adres adrDostawy)
        {
            // ErrMsg is cleared first. The no-connection message below embeds whatever ErrMsg
            // holds after SetConnection, so a leftover message from an earlier call would
            // otherwise appear in it.
            ErrMsg = string.Empty;
            bool zwrot = true;

            // The delegate writes the captured zwrot and ErrMsg. Because the thread is joined
            // before zwrot is returned, those writes are visible to the caller.
            Thread thread = new Thread(delegate ()
            {
                InsERT.Navireo moria = null;
                try
                {
                    moria = SetConnection();
                    if (moria != null)
                    {
                        // MagazynId is assigned an object, so the warehouse id is boxed before
                        // being set on the session, and this happens before any document is
                        // loaded.
                        object oMagazyn = dane.Magazyn;
                        moria.MagazynId = oMagazyn;

                        InsERT.SuDokument dokument = null;

                        dokument = moria.SuDokumentyManager.Wczytaj(dane.Id);
                        if (dokument == null)
                        {
                            zwrot = false;
                            ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}*. Opis:  Nie znaleziono zamówienia do usunięcia.", dane.NrPelnyOryg);
                        }

                        if (dane.Id > 0)
                        {
                            dokument = moria.SuDokumentyManager.Wczytaj(dane.Id);
                        }

                        if (dane.Id > 0 && dokument != null)
                        {
                            dokument.Usun(false);
                        }
                        else
                        {
                            zwrot = false;
                            ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}* z bazy Navireo. Opis: Prawdopodobnie zamówienie zostało usunięte z bazy danych.", dane.Id);
                        }

                        // Zakoncz is reached only on the path without an exception. The catch
                        // below records the message and falls through to the COM release.
                        moria.Zakoncz();
                    }
                    else
                    {
                        zwrot = false;
                        ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}* z bazy Navireo. Opis brak połączenia ze Sferą. Opis: {1}", dane.Id, ErrMsg);
                    }
                }
                catch (Exception ex)
                {
                    ErrMsg = string.Format("Błąd przy usuwaniu zamówienia *{0}*. Opis: {1}.", dane.NrPelnyOryg, ex.Message);
                    zwrot = false;
                }

                // This runs after the try/catch whether or not an exception occurred, because the
                // catch swallows it, so the session's COM reference is released in both cases.
                if (moria != null)
                {
                    Marshal.ReleaseComObject(moria);
                }
            });

            // The apartment state must be set before Start; calling SetApartmentState on a started
            // thread throws. Join then blocks the caller until the COM work finishes.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            return zwrot;
        }

        private bool AddRW(int Id, string numer)
        {
            ErrMsg = "Funckjonalność nie została zaimplemetowana";
            return false;
        }

        /// <summary>
        /// Sprawdzanie czy aktualizacja może wystąpić
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="Numer"></param>
        /// <returns></returns>
        public bool IsCompleted(int ID, string Numer)
        {
            // Returns true when the document may not be updated, and false when it may. For
            // example, status 6 or 7 with SprawdzStatusEx equal to 0 gives false, while status 3
            // gives true, ErrMsg set and EventID 1.
            var zwrot = false;
            // The wrapper is bound to the shared connection and transaction, so its status queries
            // see rows written earlier in the same transaction.
            var sql = new subiekt_api.dok.dokument()
            {
                Conn = (SqlConnection)Conn,
                Trans = (SqlTransaction)Trans,
            };
            int a = sql.SprawdzStatus(ID);
            int b = sql.SprawdzStatusEx(ID);
            if ((a != 6 && a != 7) || sql.SprawdzStatusEx(ID) > 0)
            {
                zwrot = true;
                ErrMsg = "Aktualizacja dokumentu: Status dokumentu nie pozwala na aktualizację. Dokument: " + Numer;
                EventID = 1;
            }

            return zwrot;
        }

        /// <summary>
        /// Tworzenie zamówienia
        /// </summary>
        /// <param name="dane"></param>
        /// <returns></returns>
        private bool MakeOrder(Dane dane, Adres adrDostawy)
        {
            // ErrMsg starts empty because several later steps append sql.ErrMsg or the current
            // ErrMsg to their own prefix.
            ErrMsg = string.Empty;
            bool success = true;
            // Stays null for PLN orders and is passed that way into the line-adding step.
            DaneDoKursu jakiKursSubiekt = null;

            var sql = new subiekt_api.dok.dokument()
            {
                Conn = (SqlConnection)Conn,
                Trans = (SqlTransaction)Trans,
            };

            // With the diet setting on, the subtitle takes only the first four characters of
            // dane.Dieta, so "ABCDEF" gives "ABCD". A shorter value leaves the subtitle unset.
            // With the setting off, the whole value is used, but only when TranslacjaJednostkiMiar
            // is set.
            if (dane.Ustawienia.Dieta == true)
            {
                if (dane.Dieta.Length >= 4)
                {
                    sql.Dok_Podtytul = dane.Dieta.Substring(0, 4);
                }
            }
            else
            {
                if (dane.Ustawienia.TranslacjaJednostkiMiar)
                    sql.Dok_Podtytul = dane.Dieta;
            }
            sql.Dok_Typ = dane.Typ;
            sql.Dok_Podtyp = dane.PodTyp;
            sql.Dok_NrRoz = dane.NrRoz;
            sql.Dok_NrPelny = dane.NrPelny;
            sql.Dok_NrPelnyOryg = dane.NrPelnyOryg;
            sql.Dok_MscWyst = dane.MiejsceWystawienia;
            sql.Dok_DataWyst = dane.DataWyst;
            sql.Dok_DataMag = dane.DataMag;
            sql.Dok_Wystawil = dane.Wystawil;
            sql.Dok_Odebral = dane.Odebral;
            sql.Dok_PersonelId = dane.PersonelId;

            // The price type is stored as a flag: 1 for net prices and 0 for anything else.
            sql.Dok_CenyTyp = dane.CenyTyp == TypCen.netto ? 1 : 0;

            sql.Dok_Uwagi = dane.Uwaga;

            // When substitution is enabled and a warehouse list is configured, PodmienMagazyn
            // picks the warehouse from the lines. The choice is copied back into dane.Magazyn and
            // dane.UstawieniaLinia so that the line handling later uses the same warehouse as the
            // header.
            if (dane.Ustawienia.PodmienMagazyn && !string.IsNullOrEmpty(dane.Ustawienia.jakieMagazyny))
            {
                sql.Dok_MagId = PodmienMagazyn(dane.Magazyn, dane.Linie, dane.Ustawienia.jakieMagazyny, dane.UstawieniaLinia, sql.Dok_MagId);
                dane.Magazyn = sql.Dok_MagId;
                dane.MagazynNazwa = subiekt_api.sys.znajdzMagazyn(sql.Dok_MagId, (SqlConnection)Conn, (SqlTransaction)Trans);
                dane.UstawieniaLinia.Magazyn = sql.Dok_MagId;
            }
            else
            {
                sql.Dok_MagId = dane.Magazyn;
                dane.MagazynNazwa = subiekt_api.sys.znajdzMagazyn(sql.Dok_MagId, (SqlConnection)Conn, (SqlTransaction)Trans);
                dane.UstawieniaLinia.Magazyn = sql.Dok_MagId;
            }

            // An empty name means the warehouse lookup found nothing. The method stops here,
            // before any database write.
            if (string.IsNullOrEmpty(dane.MagazynNazwa))
            {
                ErrMsg = string.Format("Magazyn o identyfikatorze *{0}* nie został znaleziony", sql.Dok_MagId);
                return false;
            }

            // spr_numer is the id of an existing document with the same original number. It is 0
            // when there is none, or when NoCheckOryginal skips the lookup.
            int spr_numer = 0;
            if (dane.NoCheckOryginal == false)
            {
                spr_numer = sql.SprawdzNumer(dane.NrPelnyOryg);
            }

            // The id is chosen as follows. For an update whose dane.Id still exists, the id found
            // by number wins, otherwise dane.Id is kept. If dane.Id no longer exists but the
            // number matches, the matched id is used. If neither holds, the import stops with
            // EventID 11. For example, Id 50 missing and number found as 72 gives Dok_Id 72.
            if (dane.CzyAktualizowac && dane.Id > 0)
            {
                var checkid = sql.Sprawdz(dane.Id);
                if (checkid > 0)
                {
                    if (spr_numer > 0)
                    {
                        sql.Dok_Id = spr_numer;
                    }
                    else
                    {
                        sql.Dok_Id = dane.Id;
                    }
                }
                else if (spr_numer > 0)
                {
                    sql.Dok_Id = spr_numer;
                }
                else
                {
                    ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie zostało skasowane z bazy Subiekt. W celu zaimportowania dokumentu należy skasować informację o zamówienia z bazy programu s2s.", dane.NrPelnyOryg);
                    EventID = 11;
                    return false;
                }
            }
            else
            {
                // For a new document, a number that already exists stops the import with EventID
                // 12. Otherwise a fresh id is taken from the identity of dok__Dokument.
                if (spr_numer > 0)
                {
                    ErrMsg = string.Format("Dokument nie może zostać zaimportowany. W bazie danych znajduje się już dokument z numerem wewnętrzym *{0}*.", dane.NrPelnyOryg);
                    EventID = 12;
                    return false;
                }
                // Forcing the flag to false sends the later step to the insert branch, including
                // the case where updating was requested but dane.Id was not positive.
                dane.CzyAktualizowac = false;
                sql.Dok_Id = subiekt_api.sys.Identity("dok__Dokument", (SqlConnection)Conn, (SqlTransaction)Trans);
            }

            // A named category is looked up first, and a positive KategoriaId replaces that
            // result. The title is written only when no category resolved. The VAT map below may
            // still replace Dok_KatId.
            int spr_kategoria = string.IsNullOrWhiteSpace(dane.Kategoria) ? 0 : GetKategoria(dane.Kategoria);

            if (dane.KategoriaId > 0)
            {
                spr_kategoria = GetKategoriaId(dane.KategoriaId);
            }

            if (spr_kategoria > 0)
            {
                sql.Dok_KatId = spr_kategoria;
            }
            else
            {
                sql.Dok_Tytul = dane.Tytul;
            }
            //1,3 platnik
            sql.Dok_PlatnikId = dane.PlatnikId;
            // The payer's address history id comes from the address in the settings, and the
            // recipient then copies both the payer id and this address.
            sql.Dok_PlatnikAdreshId = subiekt_api.sys.znajdzAdresHistoria(dane.Ustawienia.Adres, (SqlConnection)Conn, (SqlTransaction)Trans);
            //1,3 odbiorca
            sql.Dok_OdbiorcaId = sql.Dok_PlatnikId;
            sql.Dok_OdbiorcaAdreshId = sql.Dok_PlatnikAdreshId;

            var adrDostawyId = 0;
            var adrDostawyAdreshId = 0;
            if (adrDostawy != null)
            {
                // CheckAdres returns the delivery address history id through the out parameter.
                // The address record of type 11 for the payer is looked up afterwards. Both ids
                // are stored on the document only when both are positive and TylkoAdresGlowny is
                // off.
                subiekt_api.kontr.Adres.CheckAdres(out adrDostawyAdreshId, (SqlConnection)Conn, (SqlTransaction)Trans, new subiekt_api.kontr.Adres.AdresCheck()
                {
                    IdObiektu = dane.PlatnikId,
                    TypAdresu = 11,
                    Kod = adrDostawy.KodPocztowy,
                    Miejscowosc = adrDostawy.Miasto,
                    Nazwa = adrDostawy.Nazwa,
                    NazwaPelna = adrDostawy.Nazwa,
                    NIP = adrDostawy.NIP,
                    NrDomu = adrDostawy.NrDomu,
                    NrLokalu = adrDostawy.NrLokalu,
                    Ulica = adrDostawy.Ulica,
                    Telefon = adrDostawy.Telefon
                }, dane.Adres2NoChangeAddNewDelivery);
                adrDostawyId = subiekt_api.sys.znajdzAdres2(dane.PlatnikId, 11, (SqlConnection)Conn, (SqlTransaction)Trans);
                if (!dane.Ustawienia.TylkoAdresGlowny && adrDostawyId > 0 && adrDostawyAdreshId > 0)
                {
                    sql.dok_AdresDostawyAdreshId = adrDostawyAdreshId;
                    sql.dok_AdresDostawyId = adrDostawyId;
                }
            }

            // The contractor's country and company flag are used for VAT map matching, and also as
            // the country passed to the line-adding step whenever the country is positive.
            var getDane = subiekt_api.kontr.Kontrahent.GetTransaction(dane.PlatnikId, (SqlConnection)Conn, (SqlTransaction)Trans);
            // An explicit VAT kind on the order takes precedence. Otherwise the first VAT map
            // entry matching the country and company flag decides it. A contractor without a
            // country is matched using the order's country and company flag instead.
            if (dane.RodzajOperacjiVat > 0)
            {
                sql.Dok_RodzajOperacjiVat = dane.RodzajOperacjiVat;
                if (dane.RodzajOperacjiVat == 23 || dane.RodzajOperacjiVat == 22) //23 - sprzedaż vat moss, 22 - Import UE (VAT naliczany), komórki do uzupełnienia
                {
                    sql.dok_IdPanstwaKonsumenta = dane.Kraj;
                    sql.dok_IdPanstwaRozpoczeciaWysylki = 1;
                }
            }
            else
            {
                if (getDane.Country == 0)
                {
                    getDane.Country = dane.Kraj;
                    getDane.IsCompany = dane.IsCompany;
                }

                // The first matching map entry wins. With no match, the VAT kind is set to 0.
                var vatmap = dane.VatMaps.Where(a => a.Country == getDane.Country && a.IsCompany == getDane.IsCompany).FirstOrDefault();
                if (vatmap != null)
                {
                    if (vatmap.Category != null && vatmap.Category > 0)
                    {
                        spr_kategoria = GetKategoriaId(vatmap.Category.Value);
                        if (spr_kategoria > 0)
                        {
                            sql.Dok_KatId = spr_kategoria;
                        }
                    }

                    var rodzajVat = 0;
                    // A Transakcja value that does not parse as an integer leaves rodzajVat at 0,
                    // because TryParse sets its out argument to 0 on failure.
                    int.TryParse(vatmap.Transakcja, out rodzajVat);
                    sql.Dok_RodzajOperacjiVat = rodzajVat;
                    if (rodzajVat == 23 || rodzajVat == 22) //23 - sprzedaż vat moss, 22 - Import UE (VAT naliczany), komórki do uzupełnienia
                    {
                        sql.dok_IdPanstwaKonsumenta = dane.Kraj;
                        sql.dok_IdPanstwaRozpoczeciaWysylki = 1;
                    }
                    
                }
                else
                {
                    sql.Dok_RodzajOperacjiVat = 0;
                }
            }

            // The header price level is chosen in this order: the contractor's level when
            // PoziomKontrahenta is on and positive, then the named level from the settings, then
            // dane.CenyPoziom. cenyPoziom, which feeds the discount lookup and the lines, is never
            // set to the contractor's level.
            int cenyPoziom = 0;
            int Poziom = 0;
            if (dane.Ustawienia.PoziomKontrahenta)
            {
                Poziom = subiekt_api.kontr.Kontrahent.GetPoziom(dane.PlatnikId, (SqlConnection)Conn, (SqlTransaction)Trans);
            }

            if (dane.Ustawienia.CenyPoziom != String.Empty)
            {
                cenyPoziom = subiekt_api.sys.znajdzPoziomCenowy(dane.Ustawienia.CenyPoziom, (SqlConnection)Conn, (SqlTransaction)Trans);
            }

            if (Poziom > 0)
            {
                sql.Dok_CenyPoziom = Poziom;
            }
            else if (cenyPoziom > 0)
            {
                sql.Dok_CenyPoziom = cenyPoziom;
            }
            else
            {
                sql.Dok_CenyPoziom = dane.CenyPoziom;
                cenyPoziom = dane.CenyPoziom;
            }

            // Each line is searched by its 1-based position lp. When a product is found, the
            // line's prices are replaced by the price level and promotion prices, and dane.Waluta
            // is overwritten. The currency of the last line that was found therefore decides the
            // document currency below.
            if (dane.UstawieniaLinia.DiscountPriceLevel && cenyPoziom > 0)
            {
                int lp = 1;
                foreach (var item in dane.Linie)
                {
                    var discount = false;
                    string message = string.Empty;
                    var searchTowarId = SzukajSymbolu(lp, item, dane.UstawieniaLinia, out discount, out message);
                    if (searchTowarId > 0)
                    {
                        var info = subiekt_api.pro.Ceny.GetPriceLevelPromoDiscount(searchTowarId, dane.PlatnikId, cenyPoziom, true, true, (SqlConnection)Conn, (SqlTransaction)Trans);
                        item.CenaBrutto = info.Gross;
                        item.CenaNetto = info.Net;
                        dane.Waluta = info.Waluta;
                    }
                    lp++;
                }
            }

            // For a foreign currency the rate comes from GetKurs. When kurszSubiekta is on and
            // that rate is positive, all of its rate data is used. Otherwise dane.WalutaKurs is
            // used with a unit count of 1, while the bank and the date still come from GetKurs.
            if (dane.Waluta != "PLN")
            {
                jakiKursSubiekt = GetKurs(dane.Waluta, dane.DataWyst, dane.Ustawienia.IdProgramu);

                if (dane.Ustawienia.kurszSubiekta && jakiKursSubiekt.Kurs > 0)
                {
                    sql.Dok_Waluta = dane.Waluta;
                    sql.Dok_WalutaKurs = jakiKursSubiekt.Kurs;
                    sql.Dok_WalutaRodzajKursu = jakiKursSubiekt.WalutaRodzajKursu;
                    sql.dok_WalutaIdBanku = jakiKursSubiekt.IdBanku;
                    sql.dok_WalutaDataKursu = jakiKursSubiekt.Data;
                    sql.dok_WalutaLiczbaJednostek = jakiKursSubiekt.WalutaLiczbaJednostek;
                }
                else
                {
                    jakiKursSubiekt.Kurs = dane.WalutaKurs;
                    jakiKursSubiekt.WalutaLiczbaJednostek = 1;
                    sql.Dok_Waluta = dane.Waluta;
                    sql.Dok_WalutaKurs = dane.WalutaKurs;
                    sql.dok_WalutaIdBanku = jakiKursSubiekt.IdBanku;
                    sql.dok_WalutaDataKursu = jakiKursSubiekt.Data;
                    sql.dok_WalutaLiczbaJednostek = 1;
                }
            }
            else
            {
                sql.Dok_Waluta = "PLN";
                sql.Dok_WalutaKurs = 1;
                sql.dok_WalutaLiczbaJednostek = 1;
            }

            // This replaces the rate kind set from jakiKursSubiekt in the first currency branch
            // above.
            sql.Dok_WalutaRodzajKursu = dane.WalutaRodzajKursu;
            sql.Dok_CenyRodzajKursu = dane.CenyRodzajKursu;
            sql.Dok_CenyKurs = (decimal)dane.CenyKurs;
            sql.Dok_CenyNarzut = dane.CenyNarzut;
            sql.Dok_RabatProc = dane.RabatProc;

            // These are multiplied by the rate per unit. For example, 100.00 at rate 4.30 per 1
            // unit gives 430.00. Both values are assigned again further down from NettoUS and
            // BruttoUS.
            sql.Dok_WartUsNetto = PrzeliczNaKurs(dane.WartUsNetto, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);
            sql.Dok_WartUsBrutto = PrzeliczNaKurs(dane.WartUsBrutto, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);

            //Vat
            sql.Dok_JestVatAuto = dane.JestVatAuto;

            sql.Dok_Status = dane.Status;

            sql.Dok_JestRuchMag = dane.JestRuchMag;
            // Comparing the short date strings ignores the time of day, so a completion date on
            // the same day as issue falls back to DataWyst.
            if (dane.TerminRealizacji.ToShortDateString() != dane.DataWyst.ToShortDateString())
            {
                sql.Dok_TerminRealizacji = dane.TerminRealizacji;
            }
            else
            {
                sql.Dok_TerminRealizacji = dane.DataWyst;
            }

            //Platnosci
            int Typ = 0;
            // The payment form is chosen in this order: the contractor's own form (when enabled
            // and there is a payer), then the shop form when PlatnosciTekst is non-empty, then the
            // default form. The type and term come from the last Platnosci entry with that id, or
            // stay 0 when none matches.
            int Termin = 0;
            var dbPlatnosc = new FormaPlatnosci();
            var PlatnoscKontrahentaId = new KontrahentPlatnosc();
            if (dane.Ustawienia.PlatnoscKontrahenta && dane.PlatnikId > 0)
            {
                PlatnoscKontrahentaId = subiekt_api.kontr.Kontrahent.GetIdFormaP(dane.PlatnikId, (SqlConnection)Conn, (SqlTransaction)Trans);
            }

            //PlatnoscKontrahentaId
            if (PlatnoscKontrahentaId.kh_IdFormaP > 0)
            {
                foreach (var item in dane.Ustawienia.Platnosci.Where(a => a.fp_Id == PlatnoscKontrahentaId.kh_IdFormaP).ToList())
                {
                    Typ = item.fp_Typ;
                    Termin = item.fp_Termin;
                }

                dbPlatnosc.setPlatnosc(Typ, PlatnoscKontrahentaId.kh_IdFormaP, dane.WartBrutto, Termin);

                // Each amount computed by setPlatnosc is scaled by the contractor's percentage
                // share for that payment kind, divided by 100.
                dbPlatnosc.dok_KwGotowka = dbPlatnosc.dok_KwGotowka * (PlatnoscKontrahentaId.kh_ProcGotowka / 100);
                dbPlatnosc.dok_KwKarta = dbPlatnosc.dok_KwKarta * (PlatnoscKontrahentaId.kh_ProcKarta / 100);
                dbPlatnosc.dok_KwKredyt = dbPlatnosc.dok_KwKredyt * (PlatnoscKontrahentaId.kh_ProcKredyt / 100);
                dbPlatnosc.dok_KwPrzelew = dbPlatnosc.dok_KwPrzelew * (PlatnoscKontrahentaId.kh_ProcPrzelew / 100);
                dbPlatnosc.dok_KwDoZaplaty = dbPlatnosc.dok_KwDoZaplaty * (PlatnoscKontrahentaId.kh_ProcPozostalo / 100);


            }
            else if (dane.Ustawienia.PlatnosciTekst != String.Empty && dane.Ustawienia.Platnosci != null)
            {
                foreach (var item in dane.Ustawienia.Platnosci.Where(a => a.fp_Id == dane.Ustawienia.FormaPlatnosciSklep).ToList())
                {
                    Typ = item.fp_Typ;
                    Termin = item.fp_Termin;
                }

                dbPlatnosc.setPlatnosc(Typ, dane.Ustawienia.FormaPlatnosciSklep, dane.WartBrutto, Termin);
            }
            else if (dane.Ustawienia.Platnosci != null)
            {
                foreach (var item in dane.Ustawienia.Platnosci.Where(a => a.fp_Id == dane.Ustawienia.FormaPlatnosci).ToList())
                {
                    Typ = item.fp_Typ;
                    Termin = item.fp_Termin;
                }

                dbPlatnosc.setPlatnosc(Typ, dane.Ustawienia.FormaPlatnosci, dane.WartBrutto, Termin);
            }

            sql.Dok_PlatId = dbPlatnosc.dok_PlatId;
            sql.Dok_KartaId = dbPlatnosc.dok_KartaId;
            sql.Dok_KredytId = dbPlatnosc.dok_KredytId;

            sql.Dok_KwGotowka = dbPlatnosc.dok_KwGotowka;
            sql.Dok_KwKarta = dbPlatnosc.dok_KwKarta;
            sql.Dok_KwKredyt = dbPlatnosc.dok_KwKredyt;
            sql.Dok_KwPrzelew = dbPlatnosc.dok_KwPrzelew;
            sql.Dok_KwDoZaplaty = dbPlatnosc.dok_KwDoZaplaty;
            // This converted value is replaced a few steps later by the conversion of
            // dane.KwWartosc.
            sql.Dok_KwWartosc = PrzeliczNaKurs(dbPlatnosc.dok_KwWartosc, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);

            // The payment due date is the issue date plus the term in days from the chosen payment
            // form, so a term of 14 on 1 March gives 15 March.
            sql.Dok_PlatTermin = dane.DataWyst.AddDays(dbPlatnosc.TerminDni);

            // These header totals come from the order data. After lines are added,
            // DodawaniePozycjiDoZamowienia overwrites them with totals computed from the lines.
            sql.Dok_WartTwNetto = PrzeliczNaKurs(dane.NettoTW, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);
            sql.Dok_WartUsNetto = PrzeliczNaKurs(dane.NettoUS, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);
            sql.Dok_WartTwBrutto = PrzeliczNaKurs(dane.BruttoTW, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);
            sql.Dok_WartUsBrutto = PrzeliczNaKurs(dane.BruttoUS, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);
            sql.Dok_WartNetto = PrzeliczNaKurs(dane.WartNetto, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);
            sql.Dok_WartVat = PrzeliczNaKurs(dane.WartVat, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);
            sql.Dok_WartBrutto = PrzeliczNaKurs(dane.WartBrutto, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);
            sql.Dok_KwWartosc = PrzeliczNaKurs(dane.KwWartosc, sql.Dok_WalutaKurs, sql.dok_WalutaLiczbaJednostek);

            //Pola wlasne
            if (dane.PolaWlasne != null && dane.PolaWlasne.Count > 0)
            {
                // Custom fields are copied by name and value only when at least one is present.
                // Otherwise PolaDodatkowe is left as the wrapper initialised it.
                sql.PolaDodatkowe =
                    dane.PolaWlasne.Select(a => new subiekt_api.dok.PolaWlasne
                    {
                        Name = a.Pole,
                        Value = a.Wartosc
                    }).ToList()
                    ;
            }

            // The update path repeats the status rule of IsCompleted. Only status 6 or 7, with
            // SprawdzStatusEx equal to 0, lets the header be rewritten.
            if (dane.CzyAktualizowac && sql.Dok_Id > 0)
            {
                var spr_status = sql.SprawdzStatus(sql.Dok_Id);
                int status_ex = sql.SprawdzStatusEx(sql.Dok_Id);

                if ((spr_status != 6 && spr_status != 7) || (sql.SprawdzStatusEx(sql.Dok_Id) > 0))
                {
                    success = false;
                    EventID = 1;
                    ErrMsg = "Aktualizacja dokumentu: Status dokumentu nie pozwala na aktualizację. Dokument: " + dane.NrPelnyOryg;
                }
                else
                {

                    if (sql.Zmien())
                    {
                        // The removal list is built from the incoming lines and passed by ref to
                        // UsunPozycje, which may change it. The resulting list goes on to the
                        // line-adding step with update mode set.
                        var removeitems = dane.Linie.Select(a => new subiekt_api.dok.dokument.RemoveItem()
                        {
                            Order = a.Order,
                            EAN = a.EAN,
                            Qty = a.Ilosc,
                            SKU = a.Symbol
                        }).ToList();
                        if (!sql.UsunPozycje(sql.Dok_Id, dane.ReserviationType, dane.UstawieniaLinia.poCzymSzykacProduktu, ref removeitems))
                        {
                            success = false;
                            ErrMsg = "Aktualizacja dokumentu (usuwanie): " + sql.ErrMsg;
                        }
                        else
                        {
                            success = DodawaniePozycjiDoZamowienia(sql, cenyPoziom, dane, jakiKursSubiekt,
                                getDane.Country > 0 ? getDane.Country : dane.Kraj, dane.OrderPurchisePrice, true,
                                dane.SklepId, dane.BruttoRabat, dane.Kompensata, true, removeitems);
                        }
                    }
                    else
                    {
                        success = false;
                        ErrMsg = "Aktualizacja dokumentu: " + sql.ErrMsg;
                       
                        // A failure saving the custom fields gets its own EventID 21. Any other
                        // header update failure gets EventID 3.
                        if (sql.ErrMsg.Contains("Błąd przy dodawaniu pól rozszerzonych do zamówienia"))
                            EventID = 21;
                        else
                            EventID = 3;
                    }
                }
            }
            else
            {

                // On the insert path, a header failure gets EventID 21 for custom fields or 14
                // otherwise. Lines are added only after the header exists.
                if (!sql.Dodaj())
                {
                    success = false;
                    ErrMsg = "Błąd przy dodawaniu dokumentów: " + sql.ErrMsg;
                    if (sql.ErrMsg.Contains("Błąd przy dodawaniu pól rozszerzonych do zamówienia"))
                        EventID = 21;
                    else
                        EventID = 14;
                }
                else
                {
                    success = DodawaniePozycjiDoZamowienia(sql, cenyPoziom, dane, jakiKursSubiekt, 
                        getDane.Country > 0 ? getDane.Country : dane.Kraj, dane.OrderPurchisePrice,
                        false, dane.SklepId, dane.BruttoRabat, dane.Kompensata, false);
                }
            }

            if (success)
            {
                // Completion runs only after a successful save, with the final document id and
                // warehouse. Its completion flag and any goods receipt documents are handed back
                // to the caller through dane.
                var CompleteInfo = KompletacjaZamowienia(sql.Dok_Id, dane.Status == 7, dane.PZOne2One, dane.PZWarehouse, dane.NrPelnyOryg, sql.Dok_MagId, new List<CheckTowar>(), (SqlConnection)Conn, (SqlTransaction)Trans, dane.Linie, dane.Distributors, dane.SklepId);
                dane.Kompletacja = CompleteInfo.Complete;
                dane.PZ.AddRange(CompleteInfo.WarehouseReceipt);

                if (dane.Ustawienia.polePlatnosci != String.Empty)
                {
                    // This result replaces success, so a failure writing the payment field makes
                    // the method return false even though the document and lines were saved.
                    success = ZapisPlatnosc(sql.Dok_Id, dane.Ustawienia.polePlatnosci, dane.Ustawienia.PlatnosciTekst);
                }

                // Flags are written only while success still holds and FlagInput is set, and a
                // failure prefixes the current ErrMsg.
                if (success && dane.FlagInput && !ZapiszFlage(sql.Dok_Id, dane.StatusZamowienia, dane.Konfiguracja.IdUstawienia, sql.Dok_PersonelId,
                       dane.Ustawienia.PlatnosciTekst, dane.Ustawienia.DostawaTekst, dane.FlagIdInput, "Dodanie nowego zamówienia przez s2s"))
                {
                    success = false;
                    ErrMsg = "Błąd przy dodawaniu flag: " + ErrMsg;
                }
                // dane.Id and the number are refreshed from the saved document even when the
                // payment field or flags failed, because the document already exists at this
                // point.
                dane.Id = sql.Dok_Id;
                dane.NrPelnyOryg = GetNumber(sql.Dok_Id);
            }
            else
            {
                // Zeroing the id tells the caller that no document was saved.
                dane.Id = 0;
            }
            sql = null;
            return success;
        }


        private bool DodawaniePozycjiDoZamowienia(subiekt_api.dok.dokument dok, int poziomCeny, Dane dane, DaneDoKursu jakiKursSubiekt,
            int kraj, bool orderPurchisePrice, bool zmien = false, long dokumentSklepId = 0L, decimal totalWithRabat = 0m, bool kompensata = true, bool isUpdated = false, List<subiekt_api.dok.dokument.RemoveItem> removeItems = null)
        {
            // Adds the lines through DodajLinie, which also returns the computed totals. It then
            // writes those totals into the header with ZmienKwoty, while keeping the payment
            // amounts already held in dok. KwWartosc is set to the gross total.
            var success = true;

            Wartosci Wartosci = new Wartosci();

            if (!DodajLinie(dok, poziomCeny, dane.Linie, dane.UstawieniaLinia, out Wartosci, dane.VatMaps, kraj, orderPurchisePrice, jakiKursSubiekt,
                dokumentSklepId, totalWithRabat, kompensata, isUpdated, removeItems))
            {
                success = false;
                // DodajLinie's own message is kept and prefixed. A later failure of ZmienKwoty
                // returns false without changing ErrMsg.
                ErrMsg = "Błąd przy dodawaniu linii dokumentu: " + ErrMsg;
            }
            else
            {
                if (subiekt_api.dok.dokument.ZmienKwoty(dok.Dok_Id, new subiekt_api.dok.dokument.Wartosci()
                {
                    dok_KwDoZaplaty = dok.Dok_KwDoZaplaty,
                    dok_KwGotowka = dok.Dok_KwGotowka,
                    dok_KwKarta = dok.Dok_KwKarta,
                    dok_KwKredyt = dok.Dok_KwKredyt,
                    dok_KwPrzelew = dok.Dok_KwPrzelew,

                    dok_KwWartosc = Wartosci.Brutto,
                    dok_WartBrutto = Wartosci.Brutto,
                    dok_WartNetto = Wartosci.Netto,
                    dok_WartVat = Wartosci.Vat,
                    dok_WartTwBrutto = Wartosci.BruttoTW,
                    dok_WartTwNetto = Wartosci.NettoTW,
                    dok_WartUsBrutto = Wartosci.BruttoUS,
                    dok_WartUsNetto = Wartosci.NettoUS,
                }, (SqlConnection)Conn, (SqlTransaction)Trans))
                {
                    success = false;
                }
            }

            return success;
        }


        private decimal PrzeliczNaKurs(decimal cena, decimal kurs, int jednostka)
        {
            // Converts an amount by the rate per unit and rounds to 2 places using the default
            // to-even rounding of decimal. For example, 100 at rate 15.50 per 100 units gives
            // 15.50. A unit count of 0 throws DivideByZeroException.
            return Math.Round(cena * (kurs / jednostka), 2);
        }

        private decimal PrzeliczNaWalute(decimal cena, decimal kurs, int jednostka)
        {
            // The inverse of PrzeliczNaKurs: 430.00 at rate 4.30 per 1 unit gives 100.00. A rate
            // of 0 throws DivideByZeroException.
            return Math.Round(cena / (kurs / jednostka), 2);
        }

    }

}
