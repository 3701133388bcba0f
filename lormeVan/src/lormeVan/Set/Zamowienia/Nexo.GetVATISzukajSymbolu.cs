/*
 * Looks up nexo dictionary and catalog records for order import: a unit of measure by symbol, a
 * VAT rate by symbol, id, rate value or rate value plus country, and the product (Asortyment) for
 * an order line. Each lookup gets a service object from the Sfera handle with PodajObiektTypu,
 * casts it to the business-object data interface, filters Wszystkie() with LINQ and takes the
 * first hit. The static VAT lookups fall back to the basic rate when nothing qualifies. Their
 * empty catch blocks turn any exception into a null result. SzukajSymbolu tries EAN first, then
 * attribute-based or custom-field searches, and reports an empty line through ErrMsg and EventID.
 */
using static emo.SharedCode.webAPI.Order.Dokumenty;
using erp_api;
using InsERT.Moria.ModelDanych;
using subiekt_api;
using System;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Security.AccessControl;

namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Nexo obiektowa implementacja Subiekt4
    /// </summary>
    public partial class Nexo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Jednostka miary
        /// </summary>
        /// <param name="symbol">symbol</param>
        /// <param name="Conn">conn</param>
        /// <returns>JednostkaMiary</returns>
        public static JednostkaMiary getJednostkaRozmiaru(string symbol, InsERT.Moria.Sfera.Uchwyt Conn)
        {
            // Only the fallback assigns ret, so any exception thrown inside the try ends in the
            // empty catch and the method returns null.
            JednostkaMiary ret = null;

            try
            {
                var jedn = Conn.PodajObiektTypu<InsERT.Moria.Asortymenty.IJednostkiMiar>();

                // The Znajdz result is cast to the business-object interface to read Dane. A
                // failed cast or a null result throws here, lands in the catch and yields null
                // rather than the default unit.
                var jednostka = ((InsERT.Mox.ObiektyBiznesowe.IObiektBiznesowy<JednostkaMiary>)jedn.Znajdz(symbol)).Dane;
               
                
                // If the found object carries no Dane, the dictionary's default unit Metr is
                // returned instead of null.
                if (jednostka != null)
                {
                    return jednostka;
                }
                else if (ret == null)
                {
                 ret = jedn.DaneDomyslne.Metr;
                }
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// VAT
        /// </summary>
        /// <param name="symbol">symbol</param>
        /// <param name="Conn">conn</param>
        /// <param name="IsInactiveVAT">czyStawkaNieaktywna</param>
        /// <returns>StawkaVat</returns>
        public static StawkaVat getVAT(string symbol, InsERT.Moria.Sfera.Uchwyt Conn, bool IsInactiveVAT)
        {
            // The finally block clears this reference even when the loop returns early.
            InsERT.Moria.Slowniki.IStawkiVat stawki = null;
            StawkaVat ret = null;

            try
            {
                stawki = Conn.PodajObiektTypu<InsERT.Moria.Slowniki.IStawkiVat>();
                // Both sides are lowered before comparing, so the match ignores case: "ZW", "Zw"
                // and "zw" all find the same rate.
                var upper = symbol.ToLower();
                // Every rate is loaded and filtered in memory. Ascending KolejnoscDlaSprzedazy
                // puts the rate with the lowest sales order first, so it wins among several rates
                // with the same symbol.
                var VATys = ((stawki as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.StawkaVat, InsERT.Moria.Slowniki.IStawkiVatDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<StawkaVat>).Wszystkie().Where(v => v.Symbol.ToLower() == upper).OrderBy(a => a.KolejnoscDlaSprzedazy);

                foreach (var VAT in VATys)
                {
                    // IsInactiveVAT lets inactive rates qualify. Example: matches ordered
                    // [inactive, active] with IsInactiveVAT false skip the first and return the
                    // second.
                    if (IsInactiveVAT || VAT.JestAktywna())
                    {
                        return VAT;
                    }
                }

                // Reached when no rate qualifies, so an unknown symbol or an all-inactive match
                // yields the basic rate, not null.
                if (ret == null)
                {
                    ret = stawki.Podstawowa;
                }
            }
            catch
            {
            }
            finally
                {
                stawki = null;
            }

            return ret;
        }

        /// <summary>
        /// VAT
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="Conn">conn</param>
        /// <param name="IsInactiveVAT">czyVATNieaktywny</param>
        /// <returns>StawkaVat</returns>
        public static StawkaVat getVAT(Guid id, InsERT.Moria.Sfera.Uchwyt Conn, bool IsInactiveVAT)
        {
            InsERT.Moria.Slowniki.IStawkiVat stawki = null;
            StawkaVat ret = null;

            try
            {
                stawki = Conn.PodajObiektTypu<InsERT.Moria.Slowniki.IStawkiVat>();
                // Same flow as the symbol overload but matched on Id. An inactive rate with this
                // id still falls back to Podstawowa unless IsInactiveVAT is true.
                var VATys = ((stawki as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.StawkaVat, InsERT.Moria.Slowniki.IStawkiVatDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<StawkaVat>).Wszystkie().Where(v => v.Id == id).OrderBy(a => a.KolejnoscDlaSprzedazy);

                foreach (var VAT in VATys)
                {
                    if (IsInactiveVAT || VAT.JestAktywna())
                    {
                        return VAT;
                    }
                }

                // A missing id gives the basic rate, so callers cannot tell a hit from the
                // fallback by null alone.
                if (ret == null)
                {
                    ret = stawki.Podstawowa;
                }
            }
            catch
            {
            }
            finally
            {
                stawki = null;
            }

            return ret;
        }

        /// <summary>
        /// VAT
        /// </summary>
        /// <param name="stawka">Stawka VAT</param>
        /// <param name="Conn">conn</param>
        /// <param name="IsInactiveVAT">czyVATNieaktywny</param>
        /// <returns>StawkaVat</returns>
        public static StawkaVat getVAT(decimal stawka, InsERT.Moria.Sfera.Uchwyt Conn, bool IsInactiveVAT)
        {
            InsERT.Moria.Slowniki.IStawkiVat stawki = null;
            StawkaVat ret = null;

            try
            {
                stawki = Conn.PodajObiektTypu<InsERT.Moria.Slowniki.IStawkiVat>();
                // Decimal equality ignores scale, so 23m matches a stored 23.00. ToList
                // materialises the ordered matches before the loop.
                var VATys = ((stawki as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.StawkaVat, InsERT.Moria.Slowniki.IStawkiVatDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<StawkaVat>).Wszystkie().Where(v => v.Stawka == stawka).OrderBy(a => a.KolejnoscDlaSprzedazy).ToList();

                foreach (var VAT in VATys)
                {
                    if (IsInactiveVAT || VAT.JestAktywna())
                    {
                        return VAT;
                    }
                }

                if (ret == null)
                {
                    // No rate with this exact value passed the activity test, so the basic rate is
                    // returned whatever stawka was asked for.
                    ret = stawki.Podstawowa;
                }
            }
            catch
            {
            }
            finally
            {
                stawki = null;
            }

            return ret;
        }

        /// <summary>
        /// VAT
        /// </summary>
        /// <param name="stawka">Stawka VAT</param>
        /// <param name="CountryId">Panstwo</param>
        /// <param name="Conn">conn</param>
        /// <param name="IsInactiveVAT">czyVATNieaktywny</param>
        /// <returns>StawkaVat</returns>
        public static StawkaVat getVAT(decimal stawka, Panstwo CountryId, InsERT.Moria.Sfera.Uchwyt Conn, bool IsInactiveVAT)
        {
            InsERT.Moria.Slowniki.IStawkiVat stawki = null;
            StawkaVat ret = null;

            try
            {
                stawki = Conn.PodajObiektTypu<InsERT.Moria.Slowniki.IStawkiVat>();
                var VATys = ((stawki as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.StawkaVat, InsERT.Moria.Slowniki.IStawkiVatDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<StawkaVat>).Wszystkie().Where(v => v.Stawka == stawka).OrderBy(a => a.KolejnoscDlaSprzedazy).ToList();

                foreach (var VAT in VATys)
                {
                    // A rate qualifies only if at least one DanePanstw entry has KrajPelnejStawki
                    // equal (==) to CountryId. Active rates of the right value but without such an
                    // entry are skipped.
                    if (VAT.DanePanstw.Where(d => d.KrajPelnejStawki == CountryId).Count() > 0)
                    {
                        if (IsInactiveVAT || VAT.JestAktywna())
                        {
                            return VAT;
                        }
                    }
                }

                if (ret == null)
                {
                    // The fallback ignores CountryId, so an unmatched country still returns the
                    // basic rate.
                    ret = stawki.Podstawowa;
                }
            }
            catch
            {
            }
            finally
            {
                stawki = null;
            }

            return ret;
        }


        /// <summary>
        /// Returns the first product found by the strategy the settings select, or null. The out
        /// values tell the caller whether the line carried attributes and which symbol they gave.
        /// </summary>
        private Asortyment SzukajSymbolu(int LP, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, InsERT.Moria.Asortymenty.IAsortymenty menedzerAsortymentow, Opcje.Linia Ustawienia, out bool czyCecha, out string cechaSymbol)
        {
            cechaSymbol = string.Empty;
            czyCecha = false;
            Asortyment asortyment = null;

            // Symbol is trimmed but EAN is not, so a whitespace-only EAN passes this check. On
            // rejection the caller reads the message and event id 22 from the instance fields.
            if (itm.Symbol.Trim() == string.Empty && itm.EAN == string.Empty)
            {
                this.ErrMsg = "Linia zamówienia. Pozycja:" + LP.ToString() + ", Nazwa :" + itm.Nazwa + ", Opis: symbol nie może być pustą wartością.";
                this.EventID = 22;
                return null;
            }

            // cecha and cecha2 hold "Nazwa:Wartosc" pairs, _symbolAtrybut holds the base symbol
            // with the separator, and liczbaParAtrybutow counts the filled pairs.
            var cecha = string.Empty;
            var cecha2 = string.Empty;
            var _symbolAtrybut = string.Empty;
            var IdSubiekta = 0;
            var liczbaParAtrybutow = 0;

            // The EAN search only checks barcodes of each product's base unit of measure. A hit
            // returns at once, so czyCecha and cechaSymbol keep their defaults of false and empty.
            if (Ustawienia.szukajPoEAN && itm.EAN != string.Empty)
            {
                asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where<InsERT.Moria.ModelDanych.Asortyment>(a => a.PodstawowaJednostkaMiaryAsortymentu.KodyKreskowe.Any<InsERT.Moria.ModelDanych.KodKreskowy>(b => b.Kod == itm.EAN))).FirstOrDefault<InsERT.Moria.ModelDanych.Asortyment>();
                if (asortyment != null)
                    return asortyment;
            }

            // CzyAtrybuty takes precedence: with both flags set, the model branch below is not
            // used.
            if (Ustawienia.CzyAtrybuty && itm.Atrybut != null)
            {
                var atrybut = itm.Atrybut;

                czyCecha = true;

                if (atrybut.Symbol != string.Empty)
                {
                    cechaSymbol = atrybut.Symbol;
                }
                else
                {
                    // An empty separator makes Contains true for any symbol, so the whole item
                    // symbol becomes cechaSymbol.
                    if(itm.Symbol.Contains(Ustawienia.separatorAtrybutu))
                    {
                        cechaSymbol = itm.Symbol;
                    }
                }

                // A SubiektId is only read in this branch, and a positive one later overrides
                // every other search.
                if (atrybut.SubiektId > 0)
                {
                    IdSubiekta = atrybut.SubiektId;
                }

                if (atrybut.Nazwa != string.Empty && atrybut.Wartosc != string.Empty)
                {
                    // Example: Nazwa "Kolor" and Wartosc "Czerwony" give cecha "Kolor:Czerwony".
                    cecha = string.Format("{0}:{1}", atrybut.Nazwa, atrybut.Wartosc);
                    liczbaParAtrybutow = 1;
                }
                // liczbaParAtrybutow ends at 2 whenever the second pair is filled, even if the first pair was
                // empty. In that case cecha stays empty while cecha2 is set.
                if (atrybut.Nazwa2 != string.Empty && atrybut.Wartosc2 != string.Empty)
                {
                    cecha2 = string.Format("{0}:{1}", atrybut.Nazwa2, atrybut.Wartosc2);
                    liczbaParAtrybutow = 2;
                }
            }
            else if (Ustawienia.CzyAtrybutyModel && itm.Atrybut != null)
            {
                var atrybut = itm.Atrybut;
                czyCecha = true;

                // The model mode reads only the attribute symbol. Pairs and SubiektId are ignored,
                // so liczbaParAtrybutow stays 0.
                if (atrybut.Symbol != string.Empty)
                {
                    cechaSymbol = atrybut.Symbol;
                }
            }

            // Builds the base symbol. With separator "-", "ABC-RED" gives "ABC-" and "ABC" also
            // gives "ABC-". An empty separator leaves _symbolAtrybut empty.
            if (Ustawienia.separatorAtrybutu != string.Empty && itm.Symbol.Contains(Ustawienia.separatorAtrybutu))
            {
                var smb = itm.Symbol.Split(new[] { Ustawienia.separatorAtrybutu }, StringSplitOptions.None);
                _symbolAtrybut = string.Format("{0}{1}", smb[0], Ustawienia.separatorAtrybutu);
            }
            else if (Ustawienia.separatorAtrybutu != string.Empty)
            {
                _symbolAtrybut = string.Format("{0}{1}", itm.Symbol, Ustawienia.separatorAtrybutu);
            }

            // Order of precedence: Subiekt id, model symbol, attribute searches, then custom field
            // or plain symbol.
            if (IdSubiekta > 0)
            {
                asortyment = ((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(a => a.Id == IdSubiekta).FirstOrDefault();
            }
            else if (Ustawienia.CzyAtrybutyModel && !string.IsNullOrWhiteSpace(cechaSymbol))
            {
                // cechaSymbol is an out parameter and C# lambdas cannot capture out parameters, so
                // the query uses a local copy.
                string tmpCechaSymbol = cechaSymbol;
                asortyment = ((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(a => a.Symbol == tmpCechaSymbol).FirstOrDefault();
            }
            else if (Ustawienia.CzyAtrybuty)
            {
                // An exact match on the attribute symbol is tried first. The combined-symbol
                // searches below run only if it finds nothing.
                if (cechaSymbol != string.Empty)
                {
                    string tmpCechaSymbol = cechaSymbol;
                    asortyment = ((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(a => a.Symbol == tmpCechaSymbol).FirstOrDefault();
                }

                if (asortyment == null)
                {
                    // With CzyAtrybuty set but no Atrybut on the line, czyCecha is false and
                    // control drops to the plain symbol search.
                    if (czyCecha == true && liczbaParAtrybutow == 2)
                    {
                        // When attributes come from a custom field, this branch does not search at
                        // all and leaves asortyment null.
                        if (Ustawienia.CzyAtrybutyzPolaWlasnego)
                        {
                            asortyment = null;
                        }
                        else
                        {
                            // A product must have Symbol equal to the base symbol with separator
                            // and Cechy entries named exactly cecha and cecha2, e.g. "ABC-"
                            // carrying "Kolor:Czerwony" and "Rozmiar:M".
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(a => a.Symbol == _symbolAtrybut && a.Cechy.Contains(a.Cechy.Where(c => c.Nazwa == cecha).FirstOrDefault()) && a.Cechy.Contains(a.Cechy.Where(c => c.Nazwa == cecha2).FirstOrDefault()))).FirstOrDefault();
                        }
                    }
                    else if (czyCecha == true && liczbaParAtrybutow == 1)
                    {
                        // Same custom-field rule as the two-pair case: the single-pair search is
                        // skipped and the result stays null.
                        if (Ustawienia.CzyAtrybutyzPolaWlasnego)
                        {
                            asortyment = null;
                        }
                        else
                        {
                            // One pair: base symbol plus a single Cechy entry named like cecha.
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(a => a.Symbol == _symbolAtrybut && a.Cechy.Contains(a.Cechy.Where(c => c.Nazwa == cecha).FirstOrDefault()))).FirstOrDefault();
                        }
                    }
                    else
                    {

                        // No usable pairs, so the item symbol is matched exactly as given, without
                        // the separator logic.
                        asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(a => a.Symbol == itm.Symbol)).FirstOrDefault();
                    }
                }
            }
            else
            {
                // "a.Symbol", "0" and "d.Symbol" all mean a plain symbol search. A null setting is
                // none of them, enters this branch, leaves poleWlasne empty and ends with null.
                if (Ustawienia.poCzymSzykacProduktu != "a.Symbol" && Ustawienia.poCzymSzykacProduktu != "0" && Ustawienia.poCzymSzykacProduktu != "d.Symbol")
                {
                    
                    
                    string poleWlasne = string.Empty;
                    if (Ustawienia.poCzymSzykacProduktu != null)
                        if (Ustawienia.poCzymSzykacProduktu.Contains("PoleWlasne"))
                    {
                        // Example: "p.PoleWlasne3" becomes "PoleWlasne3". Values without
                        // "PoleWlasne" keep poleWlasne empty.
                        poleWlasne = Ustawienia.poCzymSzykacProduktu.Replace("p.", string.Empty);
                    }

                    // The switch is exact and case-sensitive. Only PoleWlasne1 to PoleWlasne8
                    // search, and anything else such as "PoleWlasne9" yields null.
                    switch (poleWlasne)
                    {
                        case "PoleWlasne1":
                            // The custom field is compared with the item symbol, not its EAN, and
                            // the first match wins.
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(x => x.PolaWlasne.PoleWlasne1 == itm.Symbol)).FirstOrDefault();
                            break;
                        case "PoleWlasne2":
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(x => x.PolaWlasne.PoleWlasne2 == itm.Symbol)).FirstOrDefault();
                            break;
                        case "PoleWlasne3":
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(x => x.PolaWlasne.PoleWlasne3 == itm.Symbol)).FirstOrDefault();
                            break;
                        case "PoleWlasne4":
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(x => x.PolaWlasne.PoleWlasne4 == itm.Symbol)).FirstOrDefault();
                            break;
                        case "PoleWlasne5":
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(x => x.PolaWlasne.PoleWlasne5 == itm.Symbol)).FirstOrDefault();
                            break;
                        case "PoleWlasne6":
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(x => x.PolaWlasne.PoleWlasne6 == itm.Symbol)).FirstOrDefault();
                            break;
                        case "PoleWlasne7":
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(x => x.PolaWlasne.PoleWlasne7 == itm.Symbol)).FirstOrDefault();
                            break;
                        case "PoleWlasne8":
                            asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(x => x.PolaWlasne.PoleWlasne8 == itm.Symbol)).FirstOrDefault();
                            break;
                        default:
                            asortyment = null;
                            break;
                    }
                 
                }
                else
                {
                    // The EAN path already ran before this, so this exact symbol match is the last
                    // strategy, with the first match kept.
                    asortyment = (((menedzerAsortymentow as InsERT.Mox.ObiektyBiznesowe.IObiektyBiznesowe<InsERT.Moria.ModelDanych.Asortyment, InsERT.Moria.Asortymenty.IAsortymentyDane>).Dane as InsERT.Mox.ObiektyBiznesowe.IDane<InsERT.Moria.ModelDanych.Asortyment>).Wszystkie().Where(a => a.Symbol == itm.Symbol)).FirstOrDefault();
                }
            }
            // A null here means no product was found. Unlike the empty-symbol case, ErrMsg and
            // EventID are not set, so the caller must handle it.
            return asortyment;
        }
    }
}
