/*
 * Plans inter-warehouse transfers (MM) for order items that their main warehouse cannot cover from
 * free stock, and saves them through the InsERT Moria/Sfera API. It also offers small lookups of
 * order, fulfilling-document and warehouse numbers, and a delivery header written through direct
 * SQL. DodajMM lets ZebranieDanych fill an MM helper from the orders, then walks each main
 * warehouse's items. It draws each shortfall from other warehouses in the configured priority
 * order and records every draw both as a LiniaMM in the result and in the helper through
 * DodajMagazyn. It then groups the lines and saves one one-step transfer document per group,
 * stamping saved lines with that document's number and id. ErrMsg is the shared error channel:
 * methods clear or set it, and callers read it after a false result.
 */
using valroDex;
using emo.Context;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using Newtonsoft.Json;
using subiekt_api;
using System;
using static lormeVan.Set.Zamowienia.ImportDokumentu;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;
using Path = System.IO.Path;
using StanMagazynowy = InsERT.Moria.ModelDanych.StanMagazynowy;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Returns a ResultMM whose Linias holds one line per draw from a source warehouse. Result
        /// is true when nothing needed moving or every transfer document saved, and false after a
        /// failed save or any exception. With Ustawienia.OneToOne each line carries its order
        /// number as Numer, so documents split per order; otherwise Numer is "0".
        /// </summary>
        public ResultMM DodajMM(List<emo.SharedCode.webAPI.Order.Dokumenty.Dokument> zam, Opcje.MM Ustawienia)
        {
            ErrMsg = String.Empty;
            // result is filled in place and is also what the catch path returns, so lines added
            // before a failure still reach the caller.
            ResultMM result = new ResultMM() { Linias = new List<LiniaMM>(), Result = false };
            InsERT.Moria.Asortymenty.IAsortymenty asortymenty = null;
            InsERT.Moria.ModelDanych.Asortyment asortyment = null;
            MM mm = null;

            try
            {
                // Conn must hold a Sfera handle here; a failed cast throws and ends in the catch
                // below.
                asortymenty = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu < InsERT.Moria.Asortymenty.IAsortymenty>();
                asortyment = null;
                mm = new MM();
                mm.OneToOne = Ustawienia.OneToOne;
                // ZebranieDanych fills mm from the orders and options; every later step reads mm,
                // so it must run first.
                ZebranieDanych(zam, Ustawienia, mm);
                result.Linias = new List<LiniaMM>();

                // Each main warehouse is handled on its own, here and in the document step, and
                // every line keeps MagazynGlowny to tie it back to its group.
                foreach (var magazynGlownyS in mm.PobierzMagazynyGlowne())
                {
                    int magazynGlowny = 0;
                    // A key that is not a number leaves magazynGlowny at 0, and the key is then
                    // matched by id 0.
                    int.TryParse(magazynGlownyS, out magazynGlowny);
                    // Items are picked by comparing their warehouse key as text with the current
                    // key.
                    List<mmItem> clp = mm.Pobierz().Where(a => a.Magazyn == magazynGlownyS).ToList();
                    // The priority entry of the main warehouse supplies its exclusion list; it is
                    // null when the main warehouse is not listed in KolejnoscMagazynow.
                    WarehouseOrder itmMGlowny = Ustawienia.KolejnoscMagazynow.Where(a => a.Magazyn == magazynGlowny)
                        .FirstOrDefault();

                    foreach (mmItem itmMM in clp)
                    {
                        itmMGlowny = Ustawienia.KolejnoscMagazynow.Where(a => a.Magazyn == magazynGlowny)
                            .FirstOrDefault();
                        // If no article has this symbol, asortyment is null and reading its stock
                        // throws, which lands in the catch below.
                        asortyment = asortymenty.Dane.Wszystkie().Where(a => a.Symbol == itmMM.symbol).FirstOrDefault();
                        List<InsERT.Moria.ModelDanych.StanMagazynowy> stanyAll = asortyment.StanyMagazynowe.ToList();
                        // cycle decides whether other warehouses are searched for this item.
                        Boolean cycle = false;
                        List<InsERT.Moria.ModelDanych.StanMagazynowy> stanyGlowne = stanyAll.Where(a => a.Magazyn.Id == magazynGlowny).ToList();

                        // With no stock row in the main warehouse the whole amount is sought
                        // elsewhere, and AlwaysMM forces that search even when the main warehouse
                        // has stock. pozostalo is not changed in this branch.
                        if (stanyGlowne.Count == 0 || itmMM.AlwaysMM)
                        {
                            cycle = true;
                            foreach (var stan in stanyGlowne)
                            {
                                if (itmMM.AlwaysMM)
                                {
                                    // With AlwaysMM, a main warehouse that cannot cover the
                                    // quantity after reservations drops the priority entry. Its
                                    // exclusion list is then ignored for this item only, because
                                    // itmMGlowny is fetched again for each item.
                                    if (stan.IloscDostepna - stan.IloscZarezerwowanaIlosciowo < itmMM.ilosc)
                                    {
                                        itmMGlowny = null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (var itm in stanyGlowne)
                            {
                                // Free stock is available minus quantity-reserved. Example:
                                // available 10, reserved 4 and ilosc 8 give dostepne 6, which is
                                // below 8, so cycle is set and pozostalo drops by 6; if it started
                                // at 8, the remaining 2 are sought elsewhere.
                                decimal dostepne = itm.IloscDostepna - itm.IloscZarezerwowanaIlosciowo;

                                if (dostepne < itmMM.ilosc)
                                {
                                    cycle = true;

                                    // A zero or negative free balance leaves pozostalo unchanged,
                                    // so the full amount is sought elsewhere. Each main-warehouse
                                    // row that falls short subtracts its own free stock.
                                    if (dostepne > 0)
                                    {
                                        itmMM.pozostalo = itmMM.pozostalo - dostepne;
                                    }
                                }
                            }
                        }


                        if (cycle)
                        {
                            // Works on a copy so that exclusions can be removed without touching
                            // Ustawienia.KolejnoscMagazynow, which later items still read.
                            var stanyPozostale = new List<WarehouseOrder>();

                            foreach (var itm in Ustawienia.KolejnoscMagazynow)
                            {
                                stanyPozostale.Add(itm);
                            }

                            // When itmMGlowny is null, because the main warehouse is not listed or
                            // AlwaysMM dropped it, no warehouse is excluded.
                            if (itmMGlowny != null)
                            {
                                if (!string.IsNullOrEmpty(itmMGlowny.Wykluczenia))
                                {
                                    String[] wykluczenia = itmMGlowny.Wykluczenia.Split(';');
                                    // Every part of the list is excluded, including a single
                                    // warehouse with no ';'.
                                    // Remove with a null from FirstOrDefault leaves the list
                                    // unchanged.
                                    if (wykluczenia.Length > 0)
                                    {
                                        foreach (var w in wykluczenia)
                                        {
                                            // Each part is compared exactly with the warehouse
                                            // number as text, so "5" matches warehouse 5.
                                            var tmpDel = stanyPozostale.Where(a => a.Magazyn.ToString() == w)
                                                .FirstOrDefault();
                                            stanyPozostale.Remove(tmpDel);
                                        }
                                    }
                                }
                            }

                            // The main warehouse itself is never a source.
                            var stanMagazyny = stanyAll.Where(a => a.Magazyn.Id != magazynGlowny).ToList();

                            // The join keeps only stock rows whose warehouse is still in the
                            // priority list, so a warehouse missing from KolejnoscMagazynow or
                            // excluded is never drawn from.
                            var worker = from s in stanMagazyny
                                join t in stanyPozostale
                                    on s.Magazyn.Id equals t.Magazyn
                                select new { erp = s, ord = t };

                            // This filter checks free stock, available minus reserved, so only
                            // warehouses with a positive free balance are used as sources.
                            foreach (var itm in worker.Where(a => a.erp.IloscDostepna - a.erp.IloscZarezerwowanaIlosciowo > 0).OrderBy(a => a.ord.Order)
                                         .ToList())
                            {
                                // Sources are taken in ascending Order, and each gives either the
                                // whole remainder or all of its free stock.
                                int magId = itm.erp.Magazyn.Id;
                                int towarId = (int)itmMM.Id;
                                decimal dostepne = itm.erp.IloscDostepna;
                                decimal zarezerwowane = itm.erp.IloscZarezerwowanaIlosciowo;
                                decimal cena = asortyment.CenaEwidencyjna;
                                decimal vat = asortyment.StawkaVatSprzedaz.Stawka;
                                // Every line gets the order number in OrderNumer, but in Numer
                                // only in OneToOne mode. Numer, MagazynGlowny and Magazyn later
                                // decide which document a line belongs to.
                                LiniaMM lmm = new LiniaMM()
                                {
                                    Magazyn = magId,
                                    Towar = towarId,
                                    SKU = asortyment.Symbol,
                                    Cena = cena,
                                    Ilosc = 0,
                                    VATStawka = vat,
                                    VATSymbol = asortyment.StawkaVatSprzedaz.Symbol,
                                    Numer = Ustawienia.OneToOne ? itmMM.NumerZam : "0",
                                    MagazynGlowny = magazynGlowny,
                                    OrderId = itmMM.OrderId,
                                    OrderNumer = itmMM.NumerZam
                                };

                                // Example: pozostalo 10, source A (Order 1, free 4) and source B
                                // (Order 2, free 8). A gives a line of 4 and leaves 6; B then
                                // covers 6, pozostalo becomes 0 and the loop stops. If the sources
                                // run out first, pozostalo stays above 0 and no line records the
                                // shortfall.
                                if (dostepne - zarezerwowane >= itmMM.pozostalo)
                                {
                                    lmm.Ilosc = itmMM.pozostalo;
                                    // brutto adds VAT as a percentage: cena 10, quantity 6 and
                                    // stawka 23 give netto 60 and brutto 73.8. Nothing is rounded
                                    // here.
                                    var mmMag = new mmMagazyn()
                                    {
                                        netto = cena * itmMM.pozostalo,
                                        brutto = cena * itmMM.pozostalo * (1 + vat / 100),
                                        mag_Id = magId,
                                        mag_Nazwa = itm.erp.Magazyn.Nazwa
                                    };

                                    itmMM.pozostalo = 0;
                                    result.Linias.Add(lmm);
                                    // The same draw is registered in mm, whose PobierzMagazyny the
                                    // document step walks to find the groups to save.
                                    mm.DodajMagazyn(mmMag, itmMM.NumerZam, itmMM.OrderId, itmMM.Guid);
                                    // break ends the search once the item is covered, so
                                    // lower-priority warehouses are left untouched.
                                    break;
                                }
                                else
                                {
                                    // Takes all free stock of this warehouse and carries the rest
                                    // on to the next one.
                                    lmm.Ilosc = dostepne - zarezerwowane;
                                    var mmMag = new mmMagazyn()
                                    {
                                        netto = cena * (dostepne - zarezerwowane),
                                        brutto = cena * (dostepne - zarezerwowane) * (1 + vat / 100),
                                        mag_Id = magId,
                                        mag_Nazwa = itm.erp.Magazyn.Nazwa
                                    };

                                    itmMM.pozostalo = itmMM.pozostalo - (dostepne - zarezerwowane);
                                    result.Linias.Add(lmm);
                                    mm.DodajMagazyn(mmMag, itmMM.NumerZam, itmMM.OrderId, itmMM.Guid);
                                }
                            }
                        }
                    }
                }

                // Documents are made only when at least one draw was planned.
                if (result.Linias.Count > 0)
                {
                    // Set before saving so that the first failed save can clear it.
                    result.Result = true;

                    foreach (var mgGlS in mm.PobierzMagazynyGlowne())
                    {
                        int magazynGlowny = 0;
                        int.TryParse(mgGlS, out magazynGlowny);
                        InsERT.Moria.ModelDanych.Magazyn mgGl = ((InsERT.Moria.Sfera.Uchwyt)this.Conn)
                            .PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>()
                            .Dane.Wszystkie().Where(m => m.Id == magazynGlowny).FirstOrDefault();

                        foreach (var mag in mm.PobierzMagazyny(magazynGlowny))
                        {
                            // Lines join this group by main warehouse, source warehouse and Numer.
                            // Without OneToOne every line has Numer "0", so a group then collects
                            // lines only when mag.NumerZam is "0" too.
                            var linie = result.Linias
                                .Where(a => a.MagazynGlowny == magazynGlowny && a.Magazyn == mag.mag_Id && a.Numer == mag.NumerZam)
                                .ToList();

                            // A group with no matching lines makes no document.
                            if (linie.Count > 0)
                            {
                                InsERT.Moria.ModelDanych.Magazyn mag_docelowy = ((InsERT.Moria.Sfera.Uchwyt)this.Conn)
                                    .PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>()
                                    .Dane.Wszystkie().Where(m => m.Id == mag.mag_Id).FirstOrDefault();

                                // The document is created from the default inter-warehouse receipt
                                // configuration.
                                InsERT.Moria.ModelDanych.Konfiguracja cng = ((InsERT.Moria.Sfera.Uchwyt) Conn)
                                    .PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>().DaneDomyslne
                                    .PrzyjecieMiedzymagazynowe;

                                using (InsERT.Moria.Dokumenty.Logistyka.IPrzyjecieMiedzymagazynowe cnn =
                                       ((InsERT.Moria.Sfera.Uchwyt) Conn)
                                       .PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IPrzyjeciaMiedzymagazynowe>()
                                       .Utworz(cng))
                                {
                                    // One-step transfer: the issuing side (DokumentMMW) gets the
                                    // source warehouse of the lines and the receipt side gets the
                                    // main warehouse, so stock moves from the source into the main
                                    // warehouse.
                                    cnn.UtworzJakoPrzesuniecieJednokrokowe();
                                    cnn.Dane.DokumentMMW.Magazyn = mag_docelowy;
                                    cnn.Dane.Magazyn = mgGl;
                                    cnn.Dane.Uwagi = "s2s. Przesunięcie MM do zamówień.";
                                    if (Ustawienia.OneToOne)
                                    {
                                        // The order number is appended straight after the note
                                        // text, with no space.
                                        cnn.Dane.Uwagi = cnn.Dane.Uwagi + "Numer:" + mag.NumerZam;
                                    }

                                    foreach (LiniaMM lmm in linie)
                                    {
                                        asortyment = asortymenty.Dane.Wszystkie()
                                            .Where(t => t.Symbol == lmm.SKU).FirstOrDefault();

                                        // Service articles get no item on the document.
                                        if (!asortyment.Rodzaj.CzyUsluga())
                                        {
                                            var pozycja = cnn.Pozycje.Dodaj(asortyment, lmm.Ilosc,
                                                asortyment.JednostkaSprzedazy);
                                            // The pre-discount net price is set to the item's
                                            // record price.
                                            pozycja.Cena.NettoPrzedRabatem = pozycja.CenaEwidencyjna;
                                        }
                                    }

                                    // After one failed save Result stays false, so later groups
                                    // are built and disposed without being saved.
                                    if (result.Result)
                                    {
                                        if (!cnn.Zapisz())
                                        {
                                            result.Result = false;
                                            ErrMsg = "Błąd podczas tworzenia MM w Subiekt Nexo.";
                                            // Errors are appended to ErrMsg one after another,
                                            // with no separator between them.
                                            foreach (var itm in Rozszerzenia.PodajBledy((InsERT.Moria.Sfera.Uchwyt)this.Conn, cnn))
                                            {
                                                if (!string.IsNullOrEmpty(itm.Symbol))
                                                {
                                                    ErrMsg = ErrMsg + string.Format(
                                                        "Symbol: {2}, Ważność: {0}, Informacja: {1}",
                                                        itm.Waznosc.ToString(), itm.Tresc, itm.Symbol);
                                                }
                                                else
                                                {
                                                    ErrMsg = ErrMsg +
                                                             string.Format("Ważność: {0}, Informacja: {1}",
                                                                 itm.Waznosc.ToString(), itm.Tresc);
                                                }
                                            }

                                            if (ErrMsg == String.Empty)
                                            {
                                                ErrMsg =
                                                    "API Nexo nie pozwoliło zapisać dokumentu jednak nie podało komunikatu o błędzie.";
                                            }
                                        }
                                        else
                                        {
                                            // Only lines of a saved document are marked IsMM and
                                            // get its full number and id.
                                            foreach (LiniaMM lmm in linie)
                                            {
                                                lmm.IsMM = true;
                                                lmm.NumerSubiekt = cnn.Dane.NumerWewnetrzny.PelnaSygnatura;
                                                lmm.IdSubiekt = cnn.Dane.Id;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    return result;
                }
                else
                {
                    // No draws means nothing needed moving, which counts as success with an empty
                    // list.
                    return new ResultMM() { Linias = new List<LiniaMM>(), Result = true };
                }
            }
            catch (Exception ex)
            {
                // On any exception ErrMsg gets the message. The method still returns the partly
                // filled result, with its Result set to false, not result1.
                var result1 = new ResultMM();
                result1.Linias = new List<LiniaMM>();
                result1.Result = false;
                ErrMsg = "Błąd przy dodawaniu MM. Opis: " + ex.Message;
                result.Result = false;
            }
            finally
            {
                // Locals are cleared on every path; the return below is reached only after the
                // catch.
                asortymenty = null;
                asortyment = null;
                mm = null;
            }

            return result;
        }

        /// <summary>
        /// Returns the full number of the customer order (ZK) with this id. An unknown id gives
        /// null through the ?. chain, while any exception gives an empty string.
        /// </summary>
        public string GetNumber(int DokId)
        {
            try
            {
                InsERT.Moria.ModelDanych.DokumentZK dokumentzk = ((InsERT.Moria.Sfera.Uchwyt)this.Conn)
                    .PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow>()
                    .Dane.Wszystkie().Where(p => p.Id == DokId).FirstOrDefault();

                return dokumentzk?.NumerWewnetrzny?.PelnaSygnatura;

            }
            catch (Exception ex)
            {

            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the full number of the first document that fulfils the order, or an empty string
        /// when there is none. An unknown order id makes the property read throw, and the catch
        /// then returns an empty string as well.
        /// </summary>
        public string GetNumberFa(int dokId)
        {
            try
            {
                InsERT.Moria.ModelDanych.DokumentZK dokumentzk = ((InsERT.Moria.Sfera.Uchwyt)this.Conn)
                    .PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow>()
                    .Dane.Wszystkie().Where(p => p.Id == dokId).FirstOrDefault();

                InsERT.Moria.ModelDanych.Dokument cdokumentrealizujacy =
                    ((InsERT.Moria.ModelDanych.Dokument) dokumentzk).DokumentyRealizujace
                    .FirstOrDefault();

                if (cdokumentrealizujacy != null)
                {
                    return cdokumentrealizujacy.NumerWewnetrzny.PelnaSygnatura;
                }

                return string.Empty;

            }
            catch (Exception ex)
            {

            }
            return string.Empty;
        }

        /// <summary>
        /// Same lookup as GetNumber, but an unknown id and an exception both give an empty string
        /// instead of null.
        /// </summary>
        public string GetNumberZam(int dokId)
        {
            try
            {
                InsERT.Moria.ModelDanych.DokumentZK dokumentzk = ((InsERT.Moria.Sfera.Uchwyt)this.Conn)
                    .PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow>()
                    .Dane.Wszystkie().Where(p => p.Id == dokId).FirstOrDefault();
                if (dokumentzk != null)
                {
                    return ((InsERT.Moria.ModelDanych.Dokument) dokumentzk).NumerWewnetrzny.PelnaSygnatura;
                }

                return string.Empty;

            }
            catch (Exception ex)
            {

            }
            return string.Empty;
        }

        /// <summary>
        /// Always reports success, without reading dane or changing anything.
        /// </summary>
        public Boolean Zmien(Dane dane)
        {
            return true;
        }

        /// <summary>
        /// Writes one document header straight into the SQL tables through subiekt_api, inside
        /// this.Trans, and returns false with ErrMsg set when Dodaj fails. Conn and Trans must hold
        /// a SqlConnection and SqlTransaction here, and an invalid cast is not caught.
        /// </summary>
        public Boolean DodajDostawe(Opcje.Dostawa Konfiguracja, List<Dostawa> dtPozycje)
        {
            ErrMsg = string.Empty;
            Boolean result = true;

            var dostawa = new subiekt_api.dok.dokument();
            dostawa.Conn = (SqlConnection)this.Conn;
            dostawa.Trans = (SqlTransaction)this.Trans;

            // The new id is also written back to Konfiguracja.DokId, so the caller sees it even
            // when Dodaj later fails.
            Konfiguracja.DokId = dostawa.Dok_Id = subiekt_api.sys.Identity("dok__Dokument",
                (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);

            dostawa.Dok_Typ = 15;
            dostawa.Dok_NrRoz = string.Empty;
            dostawa.Dok_NrPelny = string.Empty;
            // The original number reads "s2s", the symbol, then year/month/day from the clock;
            // month and day have no leading zeros.
            dostawa.Dok_NrPelnyOryg = string.Format("s2s {3} {0}/{1}/{2}",
                DateTime.Now.Year,
                DateTime.Now.Month,
                DateTime.Now.Day, Konfiguracja.SymbolID);
            dostawa.Dok_MscWyst = Konfiguracja.MiejsceWystawienia;
            dostawa.Dok_DataWyst = DateTime.Now;
            dostawa.Dok_DataMag = DateTime.Now;
            // The payer is found by NIP, then that payer's address of kind 1, then its history
            // record; the recipient reuses both.
            int platnik = subiekt_api.sys.znajdzKontrahenta(Konfiguracja.NIP,
                (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
            int adres = subiekt_api.sys.znajdzAdres(platnik, 1, (System.Data.SqlClient.SqlConnection)this.Conn,
                (System.Data.SqlClient.SqlTransaction)this.Trans);
            dostawa.Dok_PlatnikId = platnik;
            dostawa.Dok_PlatnikAdreshId = subiekt_api.sys.znajdzAdresHistoria(adres,
                (System.Data.SqlClient.SqlConnection)this.Conn, (System.Data.SqlClient.SqlTransaction)this.Trans);
            dostawa.Dok_OdbiorcaId = dostawa.Dok_PlatnikId;
            dostawa.Dok_OdbiorcaAdreshId = dostawa.Dok_PlatnikAdreshId;
            dostawa.Dok_PlatId = 1;
            dostawa.Dok_PlatTermin = DateTime.Now;

            // Without a worker id the issuer text is "s2s" and the personnel id falls back to 1.
            if (Konfiguracja.Pracownik != 0)
            {
                dostawa.Dok_Wystawil = Konfiguracja.PracownikName;
            }
            else
            {
                dostawa.Dok_Wystawil = "s2s";
            }

            dostawa.Dok_Odebral = string.Empty;
            dostawa.Dok_PersonelId = Konfiguracja.Pracownik == 0 ? 1 : Konfiguracja.Pracownik;

            dostawa.Dok_CenyPoziom = -1;
            dostawa.Dok_CenyTyp = 1;
            dostawa.Dok_Waluta = "PLN";
            dostawa.Dok_WalutaKurs = 1;
            dostawa.Dok_WalutaRodzajKursu = 1;
            dostawa.Dok_CenyRodzajKursu = 1;
            dostawa.Dok_CenyKurs = 1;
            dostawa.Dok_CenyNarzut = 0;
            dostawa.Dok_RabatProc = 0;

            //wartosci waluty w Nexo sa zawsze zerowane
            dostawa.Dok_WartUsNetto = 0;
            dostawa.Dok_WartUsBrutto = 0;
            dostawa.Dok_WartTwNetto = Konfiguracja.sumaNetto;
            dostawa.Dok_WartTwBrutto = Konfiguracja.sumaBrutto; 

            // Net and VAT totals are rounded to two places, while the gross and goods totals are
            // stored as given.
            dostawa.Dok_WartNetto = Math.Round(Konfiguracja.sumaNetto,2);
            dostawa.Dok_WartVat = Math.Round(Konfiguracja.sumaVat,2);
            dostawa.Dok_WartBrutto = Konfiguracja.sumaBrutto;
            dostawa.Dok_KwWartosc = Konfiguracja.sumaBrutto; ;
            dostawa.Dok_KwGotowka = 0;

            dostawa.Dok_Status = 6;
            dostawa.Dok_JestRuchMag = false;
            dostawa.Dok_JestVatAuto = true;
            dostawa.Dok_TerminRealizacji = DateTime.Now;
            dostawa.Dok_MagId = Konfiguracja.Magazyn;
            
            if (result)
            {
                // On failure the document's own message is kept behind a "Dokument: " prefix.
                if (!dostawa.Dodaj())
                {
                    result = false;
                    this.ErrMsg = "Dokument: " + dostawa.ErrMsg;
                }
                else
                {
                    int iterator = 1;


                    foreach (var itm in dtPozycje.Where(a =>
                                 a.Eksport == true && a.Wymagane > 0 && a.NIP == Konfiguracja.NIP))
                    {
                        iterator++;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the id of the first warehouse whose name matches exactly, or -1 when none
        /// matches or the query throws.
        /// </summary>
        public Int32 ZnajdzMagazyn(string nazwaMagazynu)
        {
            try
            {
                InsERT.Moria.ModelDanych.Magazyn mag = ((InsERT.Moria.Sfera.Uchwyt)this.Conn)
                    .PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>()
                    .Dane.Wszystkie().Where(m => m.Nazwa == nazwaMagazynu).FirstOrDefault();
                if (mag != null)
                {
                    return mag.Id;
                }

                return -1;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Reverse lookup: returns the name of the warehouse with this id, or an empty string when
        /// it is not found or on any error.
        /// </summary>
        public string ZnajdzMagazynId(Int32 idMagazynu)
        {
            try
            {
                InsERT.Moria.ModelDanych.Magazyn mag = ((InsERT.Moria.Sfera.Uchwyt)this.Conn)
                    .PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>()
                    .Dane.Wszystkie().Where(m => m.Id == idMagazynu).FirstOrDefault();

                if (mag != null)
                {
                    return mag.Nazwa;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
