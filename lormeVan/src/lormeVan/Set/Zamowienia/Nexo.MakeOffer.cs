/*
 * Builds a sales document through the IOferty handler from an incoming Dane order and an optional
 * delivery address. It either creates a new document or updates an existing one, and reports the
 * outcome through a bool return, ErrMsg and EventID. First it resolves the configuration and
 * warehouse, then checks for deletion, completion or duplicates. Next it fills the header: payer,
 * people, country, currency, delivery, status, price level, VAT-based category and transaction.
 * After that it rebuilds the lines and variant, picks a payment form and custom fields, and saves.
 * On a successful save it writes results back into dane: shortage report, drop-shipping orders,
 * id, number and flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Mox.DataAccess.EntityFramework;
using Newtonsoft.Json;
using InsERT.Moria.ModelDanych;
using System.Data;
using System.Windows.Forms;
using InsERT.Moria.Sfera;
using InsERT.Moria.Klienci;
using InsERT.Moria.Waluty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Kasa;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Narzedzia.PolaWlasne2;
using System.Diagnostics;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using Dokument = InsERT.Moria.ModelDanych.Dokument;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Returns true on success and also on a detected duplicate (EventID 12), so callers must
        /// check EventID as well as the result. The other failure codes are 11 when the document
        /// was deleted, 13 when it was realized, 3 when saving failed and 15 when the flag failed.
        /// Every exception is caught and turned into ErrMsg with a false result.
        /// </summary>
        private bool MakeOffer(Dane dane, Kontrahent.Adres adrDostawy) 
        {
            // ErrMsg is cleared up front so a message left over from an earlier call is never
            // returned with this call's result.
            ErrMsg = string.Empty;
            bool ret = true;


            Konfiguracja konf = null;

            Magazyn magazyn = null;
            DokumentOE docOE = null;
            IOferty iOferty = null;
            IPodmioty iPodmioty = null;
            Podmiot plat = null;
            IStatusyDokumentow sd = null;
            try 
            {
                // Every business handler is obtained from Conn cast to Uchwyt, so Conn must hold a
                // live Uchwyt before this method runs.
                sd = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();

                IKonfiguracje konfig = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>();
                iOferty = ((Uchwyt)Conn).PodajObiektTypu<IOferty>();
                // The default customer-order configuration is used unless dane.UserDocument names
                // another one by GUID. A value of "0" or an empty value keeps the default. A
                // malformed GUID makes the Guid constructor throw, and the outer catch reports it.
                konf = konfig.DaneDomyslne.ZamowienieOdKlienta;
                if (!string.IsNullOrEmpty(dane.UserDocument) && dane.UserDocument != "0")
                {
                    Guid newIdConf = new Guid(dane.UserDocument);
                    Konfiguracja nconf = konfig.Dane.Wszystkie().Where(a => a.Id == newIdConf).FirstOrDefault();
                    // If no configuration has that GUID, the default stays in place, so an unknown
                    // id is not an error.
                    if (nconf != null)
                        konf = nconf;
                }
                // Warehouse choice runs in order: substitution through PodmienMagazyn when enabled
                // and a list is given, then the id in dane.Magazyn, then the first warehouse
                // returned. If the substituted id matches no warehouse, the fallback is the first
                // warehouse, not dane.Magazyn.
                if (dane.Ustawienia.PodmienMagazyn && !string.IsNullOrEmpty(dane.Ustawienia.jakieMagazyny))
                {
                    int nowyMagazyn = PodmienMagazyn(dane.Magazyn, dane.Linie, dane.Ustawienia.jakieMagazyny, dane.UstawieniaLinia);
                    magazyn = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(m => m.Id == nowyMagazyn).FirstOrDefault();
                    if (magazyn != null)
                    {
                        // The three warehouse fields in dane are kept in step, so later steps such
                        // as DodajLinie and the drop-shipping orders see the warehouse actually
                        // used.
                        dane.Magazyn = magazyn.Id;
                        dane.MagazynNazwa = magazyn.Nazwa;
                        dane.UstawieniaLinia.Magazyn = magazyn.Id;
                    }

                }
                else if (dane.Magazyn > 0)
                {
                    magazyn = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(m => m.Id == dane.Magazyn).FirstOrDefault();
                    if (magazyn != null)
                    {
                        dane.Magazyn = magazyn.Id;
                        dane.MagazynNazwa = magazyn.Nazwa;
                        dane.UstawieniaLinia.Magazyn = magazyn.Id;
                    }

                }

                // This is the last resort when neither branch found a warehouse, for example when
                // dane.Magazyn is 0 and substitution is off.
                if (magazyn == null)
                {
                    magazyn = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().FirstOrDefault();
                    if (magazyn != null) {
                        dane.Magazyn = magazyn.Id;
                        dane.MagazynNazwa = magazyn.Nazwa;
                        dane.UstawieniaLinia.Magazyn = magazyn.Id;
                    }
                }

                bool isEdit = false;
                // The update path runs only when the caller asked for an update and supplied a
                // positive document id; otherwise any existing document is found later by external
                // number.
                if (dane.CzyAktualizowac && dane.Id > 0)
                {
                    docOE = iOferty.Dane.Wszystkie()
                        .Where(p => p.Id == dane.Id)
                        .FirstOrDefault();

                    // A requested update whose document no longer exists is refused with EventID
                    // 11 rather than silently created anew.
                    if (docOE == null)
                    {
                        ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie zostało skasowane z bazy Subiekt. W celu zaimportowania dokumentu należy skasować informację o zamówienia z bazy programu s2s.", dane.NrPelnyOryg);
                        EventID = 11;
                        return false;

                    }

                    // A closed document cannot be updated (EventID 13). The docOE != null test is
                    // always true here because the null case returned above.
                    if (docOE != null && docOE.CzyZamkniety())
                    {
                        ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie *{1}* zostało zrealizowane.", dane.NrPelnyOryg, docOE.NumerWewnetrzny.PelnaSygnatura);
                        EventID = 13;
                        return false;
                    }
                    else if (((Dokument)docOE).DokumentyRealizujace.Count() > 0)
                    {
                        string ni = string.Empty;
                        foreach (Dokument test in ((Dokument)docOE).DokumentyRealizujace)
                        {
                            ni += string.Format("{0} ", test.NumerWewnetrzny.PelnaSygnatura);
                        }
                        ErrMsg = string.Format("Dokument o numerze *{0}* nie może zostać zaimportowany. Zamówienie *{1}* zostało zrealizowane na dokumencie {2}.", dane.NrPelnyOryg, docOE.NumerWewnetrzny.PelnaSygnatura, ni);
                        EventID = 13;
                        return false;
                    }

                    // isEdit marks an update found by id; it later controls whether payments and
                    // the flag are touched.
                    isEdit = true;
                }

                // For new imports with duplicate checking on, an existing document is looked up by
                // external number, but only among documents entered in the current calendar year.
                // The same number from an earlier year is therefore not treated as a duplicate.
                if (!dane.CzyAktualizowac && !dane.NoCheckOryginal)
                {
                    docOE = iOferty.Dane.Wszystkie()
                        .Where(p => p.NumerZewnetrzny == dane.NrPelnyOryg).Where(p => p.DataWprowadzenia.Year == DateTime.Now.Year)
                        .FirstOrDefault();
                }
                else if (dane.CzyAktualizowac && docOE == null)
                {
                    docOE = iOferty.Dane.Wszystkie()
                            .Where(p => p.NumerZewnetrzny == dane.NrPelnyOryg).Where(p => p.DataWprowadzenia.Year == DateTime.Now.Year)
                            .FirstOrDefault();
                }   

                // A duplicate is not an error: dane receives the existing document's id and
                // internal number and the method returns true with EventID 12. With
                // NoCheckOryginal set, no lookup happened, so a new document is always created.
                if (!dane.NoCheckOryginal && !dane.CzyAktualizowac && docOE != null)
                {

                    ErrMsg = string.Format("Dokument nie może zostać zaimportowany. W bazie danych znajduje się już dokument z numerem wewnętrzym *{0}*.", dane.NrPelnyOryg);
                    dane.Id = ((Dokument)docOE).Id;
                    dane.NrPelnyOryg = ((Dokument)docOE).NumerWewnetrzny.PelnaSygnatura;
                    EventID = 12;
                    return true;
                }


                bool czyEdycja = false;
                if (docOE != null) czyEdycja = true;
                // An existing document is opened for editing; otherwise a new one is created from
                // konf. The using block disposes the business object on every exit, including the
                // early return after DodajLinie fails.
                IOferta doc = docOE != null ? iOferty.Znajdz(docOE) : iOferty.Utworz(konf);
                using (doc)
                {

                    // A category is applied only when GetKategoria returns one; the VAT mapping
                    // further down may still replace it.
                    KategoriaDokumentu kat = GetKategoria(dane.Kategoria, dane.KategoriaId, false);
                    if (kat != null)
                        ((Dokument)doc.Dane).KategoriaDokumentu = kat;
                    // Automatic promotions are turned off so line prices stay as supplied in dane.
                    doc.Promocje.WylaczAutoPromocje = true;

                    // The payer is looked up by dane.PlatnikId and assigned even if the lookup
                    // returned null.
                    iPodmioty = ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>();
                    plat = iPodmioty.Dane.Wszystkie()
                                                .Where(p => p.Id == dane.PlatnikId)
                                                .FirstOrDefault();

                    ((Dokument)doc.Dane).Podmiot = plat;
                    ((Dokument)doc.Dane).DataWprowadzenia = dane.DataWyst;
                    ((Dokument)doc.Dane).TerminRealizacji = dane.TerminRealizacji;

                    ((Dokument)doc.Dane).Uwagi = dane.Uwaga;
                    ((Dokument)doc.Dane).Tytul = dane.Tytul;
                    AdresPodmiotu ap;
                    // The issuing person is set only on new documents, and only when WystawilId is
                    // positive and that subject has a person. Any exception from the assignment is
                    // swallowed so a failed issuer does not stop the import.
                    if (!czyEdycja)
                    {
                        if (dane.WystawilId != null && dane.WystawilId > 0)
                        {
                            Podmiot user = iPodmioty.Dane.Wszystkie()
                                .Where(p => p.Id == dane.WystawilId)
                                .FirstOrDefault();
                            if (user != null && user.Osoba != null)
                            {
                                try
                                {
                                    ((Dokument)doc.Dane).WystawilaOsoba = user.Osoba;
                                }
                                catch { }
                            }
                        }
                    }


                    bool isCompany = false;
                    Panstwo kraj = null;
                    // For an individual payer the recipient is the payer's own person; for a
                    // company it is the first representative that has a person. Both are set only
                    // on new documents. In each case the country comes from the payer's primary
                    // address when present.
                    if (plat.JestOsoba())
                    {
                        if (!czyEdycja)
                        {
                            ((Dokument)doc.Dane).OdebralaOsoba = plat.Osoba;
                        }
                        if (plat.AdresPodstawowy != null && plat.AdresPodstawowy.Panstwo != null)
                        {
                            kraj = plat.AdresPodstawowy.Panstwo;
                        }
                    }
                    else
                    {
                        // isCompany drives both the VAT mapping lookup and the VIES check below.
                        isCompany = true;

                        if (plat.AdresPodstawowy != null && plat.AdresPodstawowy.Panstwo != null)
                        {
                            kraj = plat.AdresPodstawowy.Panstwo;
                        }
                        if (!czyEdycja)
                        {
                            if (plat.Firma != null && plat.Firma.Przedstawiciele != null)
                            {
                                foreach (Przedstawiciel przedstawiciel in plat.Firma.Przedstawiciele)
                                {
                                    if (przedstawiciel.Osoba != null)
                                    {
                                        ((Dokument)doc.Dane).OdebralaOsoba = przedstawiciel.Osoba;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // A payer without a primary-address country defaults to the PL entry, so kraj
                    // is never null past this point.
                    if (kraj == null)
                    {
                        IPanstwa fm = ((Uchwyt)Conn).PodajObiektTypu<IPanstwa>();

                        kraj = fm.DaneDomyslne.PL;
                    }


                    ((Dokument)doc.Dane).NumerZewnetrzny = dane.NrPelnyOryg;

                    ((Dokument)doc.Dane).Magazyn = magazyn;

                    // When a branch id is given, the sales point is found by that id and the entry
                    // place is taken from its organizational unit.
                    if (dane.Oddzial > 0)
                    {
                        ((Dokument)doc.Dane).MiejsceSprzedazy = ((Uchwyt)Conn).PodajObiektTypu<IMiejscaSprzedazy>().Dane.Wszystkie()
                       .Where(a => a.Id == (int)dane.Oddzial).FirstOrDefault();

                        ((Dokument)doc.Dane).MiejsceWprowadzenia = ((Dokument)doc.Dane).MiejsceSprzedazy.JednostkaOrganizacyjna;
                    }
                    ((Dokument)doc.Dane).Waluta = getWaluta(dane.Waluta);
                    // For a foreign currency whose document rate is still 1, exchange rates are
                    // requested from NBP for the day before through the day after the entry date.
                    // Any message lands in komunikat1, which is not inspected.
                    if (dane.Waluta != "PLN" && ((Dokument)doc.Dane).KursWalutyDokumentu.Kurs == 1)
                    {
                        ITabeleKursowWalut ikursw = ((Uchwyt)Conn).PodajObiektTypu<ITabeleKursowWalut>();
                        string komunikat1 = string.Empty;
                        ikursw.PobierzKursyWalutNBP(((Dokument)doc.Dane).DataWprowadzenia.AddDays(-1), ((Dokument)doc.Dane).DataWprowadzenia.AddDays(1), ref komunikat1);
                    }

                    // The payer's first address of the default shipping type is the candidate
                    // delivery address.
                    ITypyAdresowDaneDomyslne typyAdresow = ((Uchwyt)Conn).PodajObiektTypu<ITypyAdresu>().DaneDomyslne;
                    ap = plat.Adresy.Where(a => a.TypAdresu_Id == typyAdresow.DoWysylki.Id).FirstOrDefault();
                    // With AdresDostawyzKontrahenta set and a shipping address present, delivery
                    // type 8 points at that address and kraj switches to its country. Otherwise
                    // type 64 is used and a custom address may be filled in below.
                    if (dane.AdresDostawyzKontrahenta && ap != null)
                    {

                        ((Dokument)doc.Dane).MiejsceDostawyTyp = (byte)8;
                        ((Dokument)doc.Dane).MiejsceDostawyZewnetrzne = ap.Aktualny;
                        kraj = ap.Panstwo;

                    }
                    else
                    {
                        ((Dokument)doc.Dane).MiejsceDostawyTyp = (byte)64;
                    }

                    // ReserviationType picks the status: 1 reserves stock, 3 reserves delivery, 2
                    // partly reserves delivery, and any other value, including 0, means no
                    // reservation.
                    switch (dane.ReserviationType)
                    {
                        case 1:
                            ((Dokument)doc.Dane).StatusDokumentu = sd.DaneDomyslne.ZamowienieOdKlienta_RezerwacjaStanu;
                            break;
                        case 3:
                            ((Dokument)doc.Dane).StatusDokumentu = sd.DaneDomyslne.ZamowienieOdKlienta_RezerwacjaDostawy;
                            break;
                        case 2:
                            ((Dokument)doc.Dane).StatusDokumentu = sd.DaneDomyslne.ZamowienieOdKlienta_CzesciowaRezerwacjaDostawy;
                            break;
                        default:
                            ((Dokument)doc.Dane).StatusDokumentu = sd.DaneDomyslne.ZamowienieOdKlienta_BezRezerwacji;
                            break;
                    }

                    // The delivery method is resolved from its text. A shipment number is copied
                    // only when that method shows shipment numbers (WidocznyNumerPrzesylki == 1)
                    // and a number was supplied.
                    SposobDostawy sp = getDostawa(dane.Ustawienia.DostawaTekst);
                    ((Dokument)doc.Dane).SposobDostawy = sp;
                    if (sp != null && sp.WidocznyNumerPrzesylki == 1 && !string.IsNullOrEmpty(dane.Ustawienia.NumerPrzesylki))
                    {
                        ((Dokument)doc.Dane).NumerPrzesylki = dane.Ustawienia.NumerPrzesylki;
                    }
                    // The settings string wins over dane.CenyPoziom whenever it is not empty. For
                    // example, "3" gives level 3, while a non-numeric string leaves 0 and no price
                    // level is set, even if dane.CenyPoziom is positive.
                    int poziomCeny = 0;
                    if (dane.Ustawienia.CenyPoziom != string.Empty)
                    {
                        int.TryParse(dane.Ustawienia.CenyPoziom, out poziomCeny);
                    }
                    else if (dane.CenyPoziom > 0)
                    {
                        poziomCeny = dane.CenyPoziom;
                    }

                    // The level is applied only if an entry with that id exists; an unknown id
                    // leaves the document's own price level.
                    if (poziomCeny > 0)
                    {
                        var ipoziomyCen = ((Uchwyt)Conn).PodajObiektTypu<IPoziomyCen>().Dane.Wszystkie();

                        if (ipoziomyCen != null)
                        {
                            PoziomCen cenLevel = ipoziomyCen.Where(a => a.Id == poziomCeny).FirstOrDefault();
                            if (cenLevel != null)
                            {
                                ((Dokument)doc.Dane).PoziomCen = cenLevel;
                            }
                        }
                    }

                    // A custom delivery address is built only when the payer's address is not
                    // used. The street line takes three forms: street "Main", house "5" and flat
                    // "" give "Main 5"; flat "2" gives "Main 5/2"; an empty house number gives
                    // just "Main", even if a flat is set.
                    if (adrDostawy != null && !dane.AdresDostawyzKontrahenta)
                    {
                        string adrtext = string.Empty;
                        if (adrDostawy.NrLokalu == string.Empty && adrDostawy.NrDomu != string.Empty)
                        {
                            adrtext = string.Format("{0} {1}", adrDostawy.Ulica, adrDostawy.NrDomu);
                        }
                        else if (adrDostawy.NrLokalu != string.Empty && adrDostawy.NrDomu != string.Empty)
                        {
                            adrtext = string.Format("{0} {1}/{2}", adrDostawy.Ulica, adrDostawy.NrDomu, adrDostawy.NrLokalu);
                        }
                        else
                        {
                            adrtext = adrDostawy.Ulica;
                        }
                        IPanstwa fm = ((Uchwyt)Conn).PodajObiektTypu<IPanstwa>();


                        // The country is matched case-insensitively by name or by EU code against
                        // adrDostawy.Kraj, falling back to PL. This overrides kraj for the VAT
                        // mapping and for the line handling as well.
                        kraj = fm.Dane.Wszystkie().Where(k => k.Nazwa.ToLower() == adrDostawy.Kraj.ToLower() || k.KodPanstwaUE.ToLower() == adrDostawy.Kraj.ToLower()).FirstOrDefault();
                        if (kraj == null)
                        {
                            kraj = fm.DaneDomyslne.PL;
                        }

                        ((Dokument)doc.Dane).MiejsceDostawy = new AdresHistoria();

                        ((Dokument)doc.Dane).MiejsceDostawy.Nazwa = adrDostawy.Nazwa;
                        ((Dokument)doc.Dane).MiejsceDostawy.Panstwo = kraj;
                        ((Dokument)doc.Dane).MiejsceDostawy.Linia1 = adrDostawy.Nazwa;
                        ((Dokument)doc.Dane).MiejsceDostawy.Linia2 = adrtext;
                        ((Dokument)doc.Dane).MiejsceDostawy.Linia3 = string.Format("{0} {1} {2}", adrDostawy.KodPocztowy, adrDostawy.Miasto, kraj.Nazwa);
                    }

                    // CenyTyp 0 makes positions compute from gross prices; every other value uses
                    // net.
                    if (dane.CenyTyp == 0)
                    {
                        ((Dokument)doc.Dane).OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Brutto_ID;
                    }
                    else
                    {
                        ((Dokument)doc.Dane).OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Netto_ID;
                    }

                    // The VAT mapping step is skipped for deliveries flagged as VIES to Poland.
                    ITransakcjeHandlowe transakcje = ((Uchwyt)Conn).PodajObiektTypu<ITransakcjeHandlowe>();
                    bool NegativeVerified = false;

                    if (transakcje != null && (dane.VIESDeliverytoPoland == false)) // not VIES to Poland
                    {
                        // Only a company that failed VIES verification counts as negatively
                        // verified; individuals never do.
                        if (isCompany && dane.VeriefiedVIES == false)
                        {
                            NegativeVerified = true;
                        }

                        // Candidate mappings must match the final country, the company flag and
                        // the verification flag. With no candidates, the category and transaction
                        // stay as set above.
                        List<VatMap> xVatMaps = dane.VatMaps.Where(a => a.Country == kraj.Id && a.IsCompany == isCompany && a.NegativeVerified == NegativeVerified).ToList();
                        if (xVatMaps != null && xVatMaps.Count >= 1)
                        {
                            List<decimal> grouping = dane.Linie.GroupBy(a => a.VatW).Select(a => a.Key).ToList();
                            VatMap checkTransaction = xVatMaps.FirstOrDefault();

                            // With several candidates and exactly one VAT rate across all lines,
                            // the mapping whose VAT text equals that rate's id is preferred. For
                            // example, if every line is at 23 the matching rate entry picks the
                            // map; mixed rates, or no match, keep the first candidate.
                            if (xVatMaps.Count > 1 && grouping != null && grouping.Count == 1)
                            {
                                decimal stawka = grouping.FirstOrDefault();
                                StawkaVat oldVat = getVAT(stawka, kraj, (Uchwyt)Conn, dane.UstawieniaLinia.IsInactiveVAT);
                                if (oldVat != null)
                                {
                                    VatMap _xChecktra = dane.VatMaps.Where(a => a.Country == kraj.Id && a.IsCompany == isCompany && a.NegativeVerified == NegativeVerified && a.VAT.ToLower() == oldVat.Id.ToString()).FirstOrDefault();
                                    if (_xChecktra != null)
                                    {
                                        checkTransaction = _xChecktra;
                                    }
                                }
                            }

                            // A mapped category id (when positive) replaces the earlier category;
                            // an empty name is passed so the lookup goes by id.
                            if (checkTransaction != null && checkTransaction.Category != null && checkTransaction.Category > 0)
                            {
                                string cats = string.Empty;
                                KategoriaDokumentu kd = GetKategoria(cats, checkTransaction.Category.Value, false);
                                if (kd != null)
                                {
                                    ((Dokument)doc.Dane).KategoriaDokumentu = kd;
                                }
                            }

                            // The mapping's transaction text is parsed as a GUID. A malformed
                            // value throws and ends in the outer catch, while an unknown GUID is
                            // simply ignored.
                            if (checkTransaction != null && !string.IsNullOrWhiteSpace(checkTransaction.Transakcja))
                            {
                                TransakcjaHandlowa transakcjaHandlowa = transakcje.Dane.Wszystkie()
                                    .Where(a => a.Id == new Guid(checkTransaction.Transakcja)).FirstOrDefault();
                                if (transakcjaHandlowa != null)
                                {
                                    ((Dokument)doc.Dane).TransakcjaHandlowa = transakcjaHandlowa;
                                }
                            }
                        }
                    }

                    Wartosci wartosci = new Wartosci();
                    bool ncomplete = false;
                    // Kompletacja starts false and is set again only after a successful save.
                    dane.Kompletacja = false;

                    bool updateOffer = false;

                    // When updating, existing positions and payments are cleared unless the
                    // matching "without" options say to keep them. Each collection is copied to a
                    // list first because removing items while enumerating the same collection
                    // would throw.
                    if (docOE != null)
                    {
                        updateOffer = true;
                        ICollection<PozycjaDokumentu> pozycje = doc.Dokument.Pozycje;
                        List<PozycjaDokumentu> dr = new List<PozycjaDokumentu>();
                        List<PlatnoscDokumentu> dr2 = new List<PlatnoscDokumentu>();
                        if (!dane.OrdersOnlyUpdateWithoutRemoveLines)
                        {
                            foreach (PozycjaDokumentu poz in pozycje)
                            {
                                dr.Add(poz);
                            }

                            foreach (PozycjaDokumentu poz in dr)
                            {
                                doc.Dokument.Pozycje.Remove(poz);
                            }
                        }

                        if (!dane.UpdateOrderWithoutPayments)
                        {
                            foreach (var xpoz in ((Dokument)doc.Dane).PlatnosciDokumentow)
                            {
                                dr2.Add(xpoz);
                            }

                            foreach (var spd in dr2)
                            {
                                ((Dokument)doc.Dane).PlatnosciDokumentow.Remove(spd);
                            }
                        }


                    }

                    // Lines go into the variant named "Wariant 1". A new document gets that
                    // variant created if missing, but an update only looks it up, so wariant may
                    // be null there.
                    AspektWariantu wariant;
                    if (updateOffer)
                    {
                        wariant = ((Dokument)doc.Dane).Warianty.Where(a => a.Nazwa == "Wariant 1").FirstOrDefault();
                    }
                    else
                    {
                        wariant = ((Dokument)doc.Dane).Warianty.Where(a => a.Nazwa == "Wariant 1").FirstOrDefault();
                        if (wariant == null)
                        {
                            wariant = doc.DodajNowyWariant("Wariant 1");
                        }
                    }
                    // DodajLinie adds the lines and returns their totals in wartosci. When it
                    // fails the method returns false immediately, the document is disposed unsaved
                    // and ErrMsg is not set here.
                    if (!DodajLinie(doc, dane.Linie, dane.UstawieniaLinia, dane.SklepId, out wartosci, dane.BruttoRabat, dane.Kompensata, dane.VatMaps, kraj.Id, updateOffer, dane.OrdersOnlyUpdateWithoutRemoveLines, dane.VeriefiedVIES, dane.VIESDeliverytoPoland, dane.IsCompany, dane.OrderMultiWarehouse,wariant))
                    {
                        ret = false;
                        return ret;
                    }

                    ((Dokument)doc.Dane).KwotaDoZaplaty = wartosci.Brutto;

                    FormaPlatnosci fp = null;
                    IFormyPlatnosci formyPlatnosci = ((Uchwyt)Conn).PodajObiektTypu<IFormyPlatnosci>();
                    // Payment form priority: the payer's deferred form, when settings allow it and
                    // the payer has merchant credit; then an active form by the shop's id; then an
                    // active form by name; finally an active form by the default id, which may
                    // leave fp null.
                    if (dane.Ustawienia.PlatnoscKontrahenta && plat.ZezwalajNaKredytKupiecki && plat.DomyslnaFormaOdroczona()?.FormaPlatnosci != null)
                    {
                        fp = plat.DomyslnaFormaOdroczona()?.FormaPlatnosci;
                    }
                    else if (formyPlatnosci.Dane.Wszystkie().Where(f => f.Id == dane.Ustawienia.FormaPlatnosciSklep && f.Aktywna == true).Count() > 0)
                        fp = formyPlatnosci.Dane.Wszystkie().Where(f => f.Id == dane.Ustawienia.FormaPlatnosciSklep && f.Aktywna == true).FirstOrDefault();
                    else if (formyPlatnosci.Dane.Wszystkie().Where(f => f.Nazwa == dane.Ustawienia.PlatnosciTekst && f.Aktywna == true).Count() > 0)
                        fp = formyPlatnosci.Dane.Wszystkie().Where(f => f.Nazwa == dane.Ustawienia.PlatnosciTekst && f.Aktywna == true).FirstOrDefault();
                    else
                        fp = formyPlatnosci.Dane.Wszystkie().Where(f => f.Id == dane.Ustawienia.FormaPlatnosci && f.Aktywna == true).FirstOrDefault();

                    var addPayment = dane.Ustawienia.AddPayment;
                    // A form that only generates settlement cancels AddPayment, so it cannot force
                    // a payment on its own.
                    if (addPayment == true && fp?.GenerujTylkoSplate == true)
                        addPayment = false;

                    // A payment is generated when payments are not disabled, or when AddPayment is
                    // on and the order carries no payments. On an edit found by id,
                    // UpdateOrderWithoutPayments suppresses it entirely.
                    if ((!dane.Ustawienia.bezPlatnosci) || (addPayment == true && dane.Payments.Count == 0))
                    {
                        if (!isEdit || !dane.UpdateOrderWithoutPayments)
                        {
                            if (fp != null)
                            {
                                // Przelicz runs first, then the totals from dane overwrite the
                                // computed ones, so the incoming amounts are what the payment is
                                // based on. This is why currency and totals are reassigned after
                                // recalculation.
                                doc.Przelicz();
                                ((Dokument)doc.Dane).Waluta = getWaluta(dane.Waluta);
                                ((Dokument)doc.Dane).KwotaDoZaplaty = dane.WartBrutto;
                                ((Dokument)doc.Dane).NettoPodlegajacePodzielonejPlatnosci = dane.WartNetto;
                                ((Dokument)doc.Dane).WartoscTowarowNetto = dane.NettoTW;
                                ((Dokument)doc.Dane).WartoscUslugNetto = dane.NettoUS;

                                ((Dokument)doc.Dane).PlatnosciOferty.Clear();
                                // The variant gets the same incoming totals so it agrees with the
                                // document header.
                                if (wariant != null)
                                {
                                    wariant.WartoscTowarowBrutto = dane.BruttoTW;
                                    wariant.KwotaDoZaplaty = dane.WartBrutto;
                                    wariant.WartoscTowarowNetto = dane.NettoTW;
                                    wariant.WartoscUslugNetto = dane.NettoUS;
                                    wariant.WartoscUslugBrutto = dane.BruttoUS;
                                }

                                // The supplied rate replaces the document rate only when the
                                // kurszSubiekta setting is off, the rate is positive and the
                                // currency is not PLN.
                                if (!dane.Ustawienia.kurszSubiekta && dane.WalutaKurs > 0 && dane.Waluta != "PLN")
                                {
                                    ((Dokument)doc.Dane).KursWalutyDokumentu.Kurs = dane.WalutaKurs;
                                }

                                // A deferred form uses its own term, or 7 days when it has none: a
                                // form with TerminPlatnosci 14 gives 14 days. Immediate forms add
                                // an immediate suggested payment instead.
                                if (fp.TypPlatnosci.Odroczony)
                                {
                                    int Days = 7;
                                    if (fp.TerminPlatnosci != null)
                                    {
                                        if (fp.TerminPlatnosci != null)
                                        {
                                            Days = fp.TerminPlatnosci.Value;
                                        }
                                    }
                                    doc.DodajSugerowanaPlatnoscOdroczona(fp, 1, Days);
                                }
                                else
                                {
                                    doc.DodajSugerowanaPlatnoscNatychmiastowa(fp, 1);
                                }

                            }
                        }
                    }

                    // Custom fields are applied only when the advanced field definitions for
                    // DokumentZK can be read.
                    if (dane.PolaWlasne != null && dane.PolaWlasne.Count > 0)
                    {
                        IEnumerable<IZaawansowanePoleWlasne> czaawansowanelist;
                        if (((Uchwyt)Conn).PodajObiektTypu<IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<DokumentZK>(out czaawansowanelist))
                        {
                            IZaawansowanePoleWlasne czaawansowane;
                            foreach (UwagiPolaWlasne pola in dane.PolaWlasne)
                            {
                                // Fields match by trimmed, case-insensitive name. A new accessor
                                // is created for each matched field.
                                czaawansowane = czaawansowanelist.Where(a => a.Nazwa.Trim().ToLower() == pola.Pole.Trim().ToLower()).FirstOrDefault();
                                if (czaawansowane != null)
                                {
                                    IPolaWlasneAdv2Accessor accessor = ((Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor((EntityDataObjectBase)((IObiektBiznesowy<DokumentOE>)doc).Dane, true);
                                    string word = string.Empty;
                                    switch (czaawansowane.Typ)
                                    {
                                        // Text is cut to 4000 characters and single-line text to
                                        // 255. Dates and numbers are parsed with the current
                                        // culture, and an unparseable value skips to the next
                                        // field via continue.
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.Tekst:
                                            word = pola.Wartosc;
                                            if (word != null && word.Length > 4000)
                                                word = pola.Wartosc.Substring(0, 4000);
                                            accessor.UstawWartoscTypuTekst(czaawansowane.Nazwa, word);
                                            break;
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.TekstJednowierszowy:
                                            word = pola.Wartosc;
                                            if (word != null && word.Length > 255)
                                                word = pola.Wartosc.Substring(0, 255);
                                            accessor.UstawWartoscTypuTekst(czaawansowane.Nazwa, word);
                                            break;
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                            DateTime dt;
                                            if (!DateTime.TryParse(pola.Wartosc, out dt))
                                                continue;
                                            accessor.UstawWartoscTypuData(czaawansowane.Nazwa, new DateTime?(dt));
                                            break;
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                            decimal dec = 0;
                                            if (!decimal.TryParse(pola.Wartosc, out dec))
                                                continue;
                                            accessor.UstawWartoscTypuLiczbaRzeczywista(czaawansowane.Nazwa, new decimal?(dec));
                                            break;
                                        case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                            int intVal = 0;
                                            if (!int.TryParse(pola.Wartosc, out intVal))
                                                continue;
                                            accessor.UstawWartoscTypuLiczbaCalkowita(czaawansowane.Nazwa, new int?(intVal));
                                            break;
                                    }
                                }
                                else if (pola.Pole.ToLower() == "tytuł")
                                {
                                    ((Dokument)doc.Dane).Tytul = pola.Wartosc;
                                }
                                else if (pola.Pole.ToLower() == "podtytuł")
                                {
                                    ((Dokument)doc.Dane).Podtytul = pola.Wartosc;
                                }
                            }
                        }

                    }

                    decimal ls = default(decimal);
                    // PZ always starts empty, so a failed save returns an empty drop-shipping list
                    // rather than stale entries.
                    dane.PZ = new List<DropShippingOrder>();


                    // On a failed save EventID is 3 and ErrMsg comes from GetDocumentError, with a
                    // fixed fallback when that returns nothing.
                    if (!doc.Zapisz())
                    {
                        ret = false;
                        EventID = 3;
                        ErrMsg = GetDocumentError((Uchwyt)Conn, doc);
                        if (ErrMsg == string.Empty)
                        {
                            ErrMsg = "API Nexo nie pozwoliło zapisać dokumentu jednak nie podało komunikatu o błędzie.";
                        }

                    }
                    else
                    {
                        string brakiZwrot = string.Empty;
                        ls = default(decimal);
                        dane.PZ = new List<DropShippingOrder>();
                        // A zero total quantity marks the order as completed (Kompletacja) and
                        // skips every per-line check below. It also blocks the alternative flag
                        // later.
                        if (wartosci.SumaIlosci == (decimal)0)
                        {
                            ncomplete = true;
                            dane.Kompletacja = true;
                        }
                        else
                        {
                            foreach (PozycjaDokumentu poz in ((Dokument)doc.Dane).Pozycje)
                            {
                                // With FlagazProduktow on, an incompletely stocked line whose
                                // product carries the configured shortage flag records that flag
                                // as the alternative order flag. If several lines match, the last
                                // one wins.
                                if (dane.UstawieniaLinia.FlagazProduktow)
                                {
                                    if (poz.Ilosc != poz.StanRealizacjiZamowienia.SkompletowanaIlosc)
                                    {
                                        if (poz.AsortymentAktualny.FlagaWlasna != null && dane.UstawieniaLinia.FlagaBrakiProdukty > 0 && dane.UstawieniaLinia.FlagaBrakiProdukty == poz.AsortymentAktualny.FlagaWlasna.Id)
                                        {
                                            dane.FlagIdInputAlternative = poz.AsortymentAktualny.FlagaWlasna.Id;
                                        }
                                    }

                                }

                                // For goods lines not fully completed, the shortage report names
                                // the item by the EAN of the input line with the same symbol and
                                // quantity. Failing that it uses the first barcode of the
                                // position's unit, and failing that the product symbol.
                                if (dane.BrakiZwrot == true && poz.RodzajAsortymentu.Nazwa == "Towar")
                                {
                                    if (poz.Ilosc != poz.StanRealizacjiZamowienia.SkompletowanaIlosc)
                                    {
                                        emo.SharedCode.webAPI.Order.Dokumenty.Linia linjja = dane.Linie.Where(a => a.Symbol == poz.AsortymentAktualny.Symbol && a.Ilosc == poz.Ilosc).FirstOrDefault();
                                        if (linjja != null && !string.IsNullOrEmpty(linjja.EAN))
                                        {
                                            brakiZwrot += string.Format("Brak:{0}", (!string.IsNullOrEmpty(linjja.EAN) ? linjja.EAN : linjja.Symbol));
                                        }
                                        else
                                        {
                                            JednostkaMiaryAsortymentu kk = poz.AsortymentAktualny.JednostkiMiar.Where(a => a.Id == poz.JednostkaMiaryAsId).FirstOrDefault();
                                            if (kk.KodyKreskowe.Count > 0)
                                            {
                                                KodKreskowy kodKreskowy = kk.KodyKreskowe.FirstOrDefault();
                                                if (kodKreskowy != null)
                                                    brakiZwrot += string.Format("Brak: {0}, ", kodKreskowy.Kod);
                                                else
                                                    brakiZwrot += string.Format("Brak: {0}, ", poz.AsortymentAktualny.Symbol);
                                            }
                                            else
                                            {
                                                brakiZwrot += string.Format("Brak: {0}, ", poz.AsortymentAktualny.Symbol);
                                            }
                                        }

                                        // complee records whether at least one supplier order was
                                        // listed for this item.
                                        bool complee = false;
                                        // For a missing item, this lists every supplier order (ZD)
                                        // with status "do realizacji" that holds it. Formatting
                                        // errors on any one of them are only logged, so the report
                                        // still completes. ",BRAK ZD;" marks items with no such
                                        // document.
                                        foreach (PozycjaDokumentu pozycjaZD in poz.AsortymentAktualny.PozycjeDokumentu.Where(a => a.Dokument.StatusDokumentu.Nazwa.ToLower() == "do realizacji" && a.Dokument.PodajTypDokumentu() == TypDokumentu.ZamowienieDoDostawcy))
                                        {

                                            try
                                            {
                                                complee = true;
                                                brakiZwrot += string.Format("Numer {0} {1}, {2}, {3}, flaga: {4};", pozycjaZD.Dokument.NumerWewnetrzny.SygnaturaPrzedNr, pozycjaZD.Dokument.NumerWewnetrzny.Numer, pozycjaZD.Ilosc.Formatuj(0), pozycjaZD.Termin != null ? pozycjaZD.Termin.Value.ToShortDateString() : "-", pozycjaZD.Dokument.FlagaWlasna != null ? pozycjaZD.Dokument.FlagaWlasna.Nazwa : "-");
                                            }
                                            catch (Exception ex)
                                            {
                                                Debug.WriteLine(ex);
                                            }
                                        }

                                        if (complee == false)
                                        {
                                            brakiZwrot += ",BRAK ZD;";
                                        }

                                        // Each reported item ends with a newline, so the report
                                        // holds one line per missing item.
                                        brakiZwrot += Environment.NewLine;

                                    }
                                }

                                // Drop-shipping orders are built only when a PZ warehouse is
                                // configured and only for goods lines whose ordered quantity
                                // exceeds the completed quantity. For example, Ilosc 5 with 2
                                // completed gives Qty 3.
                                if (dane.PZWarehouse > 0 && poz.RodzajAsortymentu.Nazwa == "Towar")
                                {
                                    if (poz.Ilosc != poz.StanRealizacjiZamowienia.SkompletowanaIlosc)
                                    {
                                        ls = poz.Ilosc;
                                        decimal? qty = poz.Ilosc - poz.StanRealizacjiZamowienia.SkompletowanaIlosc;

                                        // The matching NoweLinie entry must not be skipped and
                                        // must have the same symbol and quantity; without one, no
                                        // drop-shipping order is made.
                                        var xLine = NoweLinie.Where(a => a.Pomin == false && a.Symbol == poz.AsortymentAktualny.Symbol && a.Ilosc == poz.Ilosc).FirstOrDefault();
                                        if (xLine != null)
                                        {
                                            // When distributors are supplied, the line's
                                            // distributor must be found by name and have a tax id.
                                            // A zero purchase price on the line falls back to the
                                            // product's record price.
                                            if (dane.Distributors != null && dane.Distributors.Count > 0)
                                            {
                                                DistributorSearch dist = dane.Distributors.Where(a => a.Name == xLine.Dystrybutor).FirstOrDefault();
                                                if (qty > 0 && dist != null && !string.IsNullOrEmpty(dist.TaxID))
                                                {
                                                    decimal price = poz.AsortymentAktualny?.CenaEwidencyjna ?? 0;
                                                    dane.PZ.Add(new DropShippingOrder() 
                                                    {
                                                        ShopId = dane.SklepId, 
                                                        Distributor = dist.Name, 
                                                        DistributoraTaxID = dist.TaxID, 
                                                        PurchasePrice = xLine.CenaZakupu == 0 ? price : xLine.CenaZakupu, 
                                                        Item = poz.AsortymentAktualny.Id, 
                                                        OrderNumber = ((Dokument)doc.Dane).NumerZewnetrzny, 
                                                        OrderWarehouse = dane.Magazyn, 
                                                        SKU = poz.AsortymentAktualny.Symbol, 
                                                        Warehouse = dane.PZWarehouse, 
                                                        Qty = qty ?? 0 
                                                    });
                                                }
                                            }
                                            else if (!string.IsNullOrEmpty(poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.NazwaSkrocona))
                                            {
                                                // Without a distributor list, the product's primary
                                                // supplier is used if it has a short name and a
                                                // positive id. A declared price of 0 or less falls
                                                // back to the position's record price, and that
                                                // price applies only when the line's purchase price
                                                // is 0.
                                                if (poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.Id > 0)
                                                {
                                                    if (qty > 0)
                                                    {
                                                        decimal cenaDeklarowana = poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.CenaDeklarowana ?? 0;
                                                        if (cenaDeklarowana <= 0)
                                                        {
                                                            cenaDeklarowana = poz.CenaEwidencyjna;
                                                        }
                                                        dane.PZ.Add(new DropShippingOrder() 
                                                        {
                                                            ShopId = dane.SklepId, 
                                                            Distributor = poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.NazwaSkrocona, 
                                                            DistributoraTaxID = poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.NIP, 
                                                            DistributorId = (poz.AsortymentAktualny?.DaneAsortymentuDostawcyPodstawowego?.Podmiot?.Id ?? 0), 
                                                            PurchasePrice = xLine != null && xLine.CenaZakupu == 0 ? cenaDeklarowana : xLine.CenaZakupu, 
                                                            Item = poz.AsortymentAktualny.Id, 
                                                            OrderNumber = ((Dokument)doc.Dane).NumerZewnetrzny, 
                                                            OrderWarehouse = dane.Magazyn, 
                                                            SKU = poz.AsortymentAktualny.Symbol, 
                                                            Warehouse = dane.PZWarehouse, 
                                                            Qty = qty ?? 0
                                                        });
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }

                            }


                        }

                        // After a save, dane carries the saved document's id and internal number
                        // plus the shortage report for the caller.
                        dane.Id = ((Dokument)doc.Dane).Id;
                        dane.NrPelnyOryg = ((Dokument)doc.Dane).NumerWewnetrzny.PelnaSygnatura;
                        dane.MsgBrakiZwrot = brakiZwrot;
                    }
                    if (ret)
                    {
                        // The alternative flag replaces FlagIdInput unless the order was marked
                        // completed by a zero total quantity.
                        if (!ncomplete && dane.FlagIdInputAlternative > 0)
                            dane.FlagIdInput = dane.FlagIdInputAlternative;

                        // The flag is skipped on an edit found by id when FlagInputUpdateWithOut
                        // is set, and it requires FlagInput. A failed ZapiszFlage turns the result
                        // into failure with EventID 15 even though the document is already saved.
                        if (!isEdit || !dane.FlagInputUpdateWithOut)
                            if (ret && dane.FlagInput && !ZapiszFlage(doc, dane.StatusZamowienia, dane.Konfiguracja.IdUstawienia, dane.Ustawienia.PlatnosciTekst, dane.Ustawienia.DostawaTekst, dane.FlagIdInput))
                            {
                                ret = false;
                                EventID = 15;
                                ErrMsg = "Błąd przy dodawaniu flagi własnej";
                            }
                    }
                }
            } 
            catch (Exception ex) 
            {
                // Exceptions leave EventID at whatever value it already had; only the message and
                // a false result are set.
                ErrMsg = ex.Message;
                ret = false;
            }
            finally 
            {
                // The finally block drops references to the looked-up objects on every exit path,
                // including the early returns.
                konf = null;
                magazyn = null;
                docOE = null;
                iOferty = null;
                iPodmioty = null;
                plat = null;
            }

            // ret is true unless DodajLinie, saving, flag writing or an exception set it false.
            return ret;
        }
    }
}
