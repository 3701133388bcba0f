/*
 * Turns order lines that stand for product kits into one line per kit component, priced so that
 * the component lines add up to the kit line's gross total. RozbijKomplety walks the lines and
 * resolves each one to an ERP product id, first by EAN and then through ZnajdzIdTowaru using the
 * attribute pairs from ZbierzCechy. It then asks the ERP whether the product is a kit. For a kit
 * it loads the components, converts their prices into the order currency, and spreads the gap
 * between the kit price and the component list prices over the components. Rounding remainders are
 * then put onto the last component and onto one chosen line. The ERP lookups run on the connection
 * and transaction passed in by the caller.
 */
using static emo.SharedCode.webAPI.Order.Dokumenty;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lormeVan.Set.Zamowienia
{
    public class Zestawy
    {
        /// <summary>
        /// One attribute name/value pair; both values are set only through the constructor.
        /// </summary>
        public class Cecha
        {
            public string Nazwa { get; private set; }
            public string Wartosc { get; private set; }
            public Cecha(string nazwa, string wartosc)
            {
                Nazwa = nazwa;
                Wartosc = wartosc;
            }

            public override string ToString()
            { 
                // The "name:value" text is the form passed to the ERP attribute lookup in
                // ZnajdzIdTowaru.
                return Nazwa + ":" + Wartosc;
            }
        }

        /// <summary>
        /// Search settings handed to the product lookups; poCzymSzykacProduktu and Magazyn go to
        /// the ERP calls as they stand, and separatorAtrybutu is appended to a line symbol before
        /// an attribute search.
        /// </summary>
        public class SearchItem
        {
            public string poCzymSzykacProduktu { get; set; }
            public int Magazyn { get; set; }
            public bool CzyAtrybuty { get; set; }
            public string separatorAtrybutu { get; set; }
        }
        /// <summary>
        /// Settings for RozbijKomplety: wykluczeniaRozbijania is a comma-separated list checked
        /// against the kit line name, QtyGreaterThanZero goes only to the plain symbol lookup, and
        /// szukajPoEAN enables the EAN lookup tried first.
        /// </summary>
        public class Dane
        {
            public SearchItem searchItem { get; set; }
            public string wykluczeniaRozbijania { get; set; }
            public bool QtyGreaterThanZero { get; set; }
            public bool szukajPoEAN { get; set; }
        }

        #region Cechy

        /// <summary>
        /// Returns zero, one or two pairs, in the order (Nazwa, Wartosc) then (Nazwa2, Wartosc2); a
        /// null attribute gives an empty list rather than null, so callers can test Count directly.
        /// </summary>
        public static List<Cecha> ZbierzCechy(Atrybuty atrybut)
        {
            List<Cecha> cechy = new List<Cecha>();
            if (atrybut != null)
            {
                DodajCecheJesliJestWypelniona(cechy, atrybut.Nazwa, atrybut.Wartosc);
                DodajCecheJesliJestWypelniona(cechy, atrybut.Nazwa2, atrybut.Wartosc2);
            }
            return cechy;
        }

        public static void DodajCecheJesliJestWypelniona(List<Cecha> cechy, string nazwa, string wartosc)
        {
            // A pair is kept only when both name and value are non-blank, so a half-filled
            // attribute is dropped instead of being passed with an empty value.
            if (!String.IsNullOrWhiteSpace(nazwa) && !String.IsNullOrWhiteSpace(wartosc))
            {
                cechy.Add(new Cecha(nazwa, wartosc));
            }
        }
        /// <summary>
        /// Uses the first lookup that applies, in this order: the line's attribute symbol, an
        /// attribute search with two pairs or with one, the id already on the line, and finally a
        /// search by the line symbol. The caller treats a result below 1 as not found.
        /// </summary>
        public static int ZnajdzIdTowaru(List<Cecha> cechy, Linia liniaZamowienia,  SearchItem dane, bool QtyGreaterThanZero, System.Data.SqlClient.SqlConnection sqlConn, System.Data.SqlClient.SqlTransaction sqlTrans)
        {
            var Id = 0;

            // An attribute symbol takes precedence over the pairs themselves; this call passes
            // false for the stock filter, not QtyGreaterThanZero.
            if (cechy.Count > 0 && liniaZamowienia.Atrybut != null && !String.IsNullOrWhiteSpace(liniaZamowienia.Atrybut.Symbol))
            {
                Id = erp_api.wapro.sys.znajdzTowar(dane.poCzymSzykacProduktu, liniaZamowienia.Atrybut.Symbol, dane.Magazyn, sqlConn, sqlTrans, false);
            }
            else if (cechy.Count == 2 && dane.CzyAtrybuty)
            {
                // The attribute search uses the line symbol followed by the separator, e.g. symbol
                // "ABC" with separator "-" gives "ABC-", plus each pair as "name:value". With more
                // than two pairs, or with CzyAtrybuty off, both attribute branches are skipped.
                var symbol = liniaZamowienia.Symbol + dane.separatorAtrybutu;
                Id = erp_api.wapro.sys.znajdzTowarCecha(dane.poCzymSzykacProduktu, symbol, cechy[0].ToString(), cechy[1].ToString(), dane.Magazyn, sqlConn, sqlTrans);
            }
            else if (cechy.Count == 1 && dane.CzyAtrybuty)
            {
                var symbol = liniaZamowienia.Symbol + dane.separatorAtrybutu;
                Id = erp_api.wapro.sys.znajdzTowarCecha(dane.poCzymSzykacProduktu, symbol, cechy[0].ToString(), dane.Magazyn, sqlConn, sqlTrans);
            }
            else if (liniaZamowienia.erpId > 0)
            {
                // An id the line already carries is used as it is, with no ERP call.
                Id = liniaZamowienia.erpId;
            }
            else
            {
                // Only this fallback passes QtyGreaterThanZero on to the lookup.
                Id = erp_api.wapro.sys.znajdzTowar(dane.poCzymSzykacProduktu, liniaZamowienia.Symbol, dane.Magazyn, sqlConn, sqlTrans, QtyGreaterThanZero);
            }
            return Id;
        }
        #endregion

        #region Zestawy


                #region Rozbij komplety
        /// <summary>
        /// Returns a new list in input order. Service lines and lines that are not split are added
        /// as the same objects. Each split kit line is replaced at its position by its component
        /// lines; it is flagged CzyKomplet and Pomin but is not itself added. A waluta other than
        /// "PLN" triggers price conversion at a rate for a date derived from dataWystawienia.
        /// </summary>
        public static List<Linia> RozbijKomplety(List<Linia> Linie, Dane dane, object Conn, object Trans, string waluta, DateTime dataWystawienia)
        {
            decimal kursWaluty = 1;

            List<Linia> result = new List<Linia>();

            string[] wyjatki = dane.wykluczeniaRozbijania.Split(',');


            foreach (var linia in Linie)
            {
                // Service lines skip every lookup and are forced to CzyKomplet false.
                if (linia.CzyUslugaJednorazowa || linia.CzyUsluga)
                {
                    linia.CzyKomplet = false;
                    result.Add(linia);
                    continue;
                }
                var cechy = ZbierzCechy(linia.Atrybut);

                int ToId = 0;

                // The EAN lookup runs first when enabled; a result below 1 counts as not found and
                // falls back to ZnajdzIdTowaru.
                if (dane.szukajPoEAN && !string.IsNullOrEmpty(linia.EAN))
                    ToId = erp_api.wapro.sys.znajdzTowarEAN(linia.EAN, dane.searchItem.Magazyn, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);

                if (ToId < 1)
                    ToId = ZnajdzIdTowaru(cechy, linia, dane.searchItem, dane.QtyGreaterThanZero, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);

                var rodzajTowaru = erp_api.wapro.sys.znajdzRodzajTowaru(ToId, dane.searchItem.Magazyn, (System.Data.SqlClient.SqlConnection)Conn, (System.Data.SqlClient.SqlTransaction)Trans);
                // A line counts as a kit when the ERP kind is "zestaw" in any letter case, or when
                // the line carries its own Zestaw entries.
                if (rodzajTowaru.ToLower() == "zestaw" || linia.Zestaw.Count > 0)
                {

                    // Splitting needs a resolved id and a true result from CheckWyjatkiWykluczenia
                    // for the line name; otherwise the line falls through and is added unchanged
                    // below.
                    if (ToId > 0 && pomoc.CheckWyjatkiWykluczenia(linia.Nazwa, wyjatki))
                    {
                        linia.CzyKomplet = true;
                        linia.Pomin = true;
                        Zestaw.iZestaw zestawAPI = null;

                        // A line with its own Zestaw entries passes the first one as XML to one
                        // factory variant; otherwise the other variant reads the components for
                        // the product id.
                        if (linia.Zestaw != null && linia.Zestaw.Count>0)
                        {
                            zestawAPI = Fabryka.GetZestaw(0);
                            zestawAPI.WithXML = linia.Zestaw.FirstOrDefault();
                        }
                        else
                            zestawAPI = Fabryka.GetZestaw(3);

                        // GetComponent works through these, so they are assigned before it is
                        // called.
                        zestawAPI.Conn = Conn;
                        zestawAPI.Trans = Trans;

                        var tpl = zestawAPI.GetComponent(dane.searchItem.poCzymSzykacProduktu, ToId);

                        Linia calosc;

                        // The rate stays 1 for PLN; for other currencies a rate of 0 or null also
                        // falls back to 1, which leaves prices unconverted.
                        decimal? kursy = kursWaluty;
                        if (waluta != "PLN")
                        {
                            kursy = WFMAG.GetKursy(((System.Data.SqlClient.SqlConnection)Conn).ConnectionString, waluta, WFMAG.GetDataKursu(dataWystawienia));
                            if (kursy == 0) kursy = kursWaluty; else if (kursy is null) kursy = kursWaluty;
                        }

                        var liczbaSkladnikow = tpl.Count;
                        // reszta starts as the kit line's gross total and ends as the amount left
                        // over once component list prices are taken out. It can be negative.
                        // Example: kit 100.00 × 1, components 2 × 30.00 and 1 × 20.00 gives 100 −
                        // 80 = 20.00.
                        var reszta = linia.CenaBrutto * linia.Ilosc;

                        var wartosc = 0.0m;
                        foreach (var item in tpl)
                        {
                            // Component prices are divided by the rate in place, so every later
                            // step sees prices in the order currency. Net keeps 4 decimals and
                            // gross keeps 2; a gross that rounds to 0 is raised to 0.01. Example:
                            // gross 10.00 at rate 4.00 gives 2.50.
                            if (kursy.HasValue && kursy.Value != 1)
                            {
                                item.CenaNetto = Math.Round(item.CenaNetto / kursy.Value, 4);
                                item.CenaBrutto = Math.Round(item.CenaBrutto / kursy.Value, 2);
                                if (item.CenaBrutto == 0) item.CenaBrutto = 0.01m;
                            }
                            var count = (item.Ilosc * linia.Ilosc);
                            var cenaN = item.CenaNetto;
                            var cenaB = item.CenaBrutto;
                            // A missing gross price is derived from net and VAT, e.g. net 10.00 at
                            // VAT 23 gives 12.30; the same rule is used again when the lines are
                            // built.
                            if (cenaB == 0) cenaB = Math.Round(cenaN * (1 + ((item.VAT / 100.0m))), 2);
                            reszta = reszta - (cenaB * count);

                        }
                        var x = 0;
                        decimal[] dopłata = new decimal[liczbaSkladnikow];
                        // True only when every component has a positive net price (also true with
                        // no components). It chooses a price-weighted share of reszta; otherwise
                        // reszta is split equally, e.g. 100.00 over 2 components where one has
                        // count 2 gives 100 / 2 / 2 = 25.00 per unit.
                        bool czySaCeny = tpl.Count() == tpl.Where(a => a.CenaNetto > 0).Count();
                        foreach (var item in tpl)
                        {
                            var count = (item.Ilosc * linia.Ilosc);
                            var obliczonaZadaptacja = 1.0m;
                            // A component with zero quantity gets no surcharge, which also avoids
                            // dividing by count.
                            if (count == 0)
                                dopłata[x] = 0;
                            else if (czySaCeny)
                            {
                                // Weighted share: each component's part of reszta follows its
                                // share of the summed gross list value, spread per unit. Example:
                                // reszta 20.00, A 2 × 30.00 and B 1 × 20.00, kit quantity 1: the
                                // sum is 80, A gets 20 / 2 × 0.75 = 7.50 per unit and B gets 20 /
                                // 1 × 0.25 = 5.00.
                                var sumCena = tpl.Sum(a => a.Ilosc * a.CenaBrutto);
                                obliczonaZadaptacja = (item.CenaBrutto * item.Ilosc) / sumCena;
                                dopłata[x] = Math.Round((reszta / count) * obliczonaZadaptacja, 2);
                            }
                            else
                                dopłata[x] = Math.Round((reszta / liczbaSkladnikow) / count, 2);
                            x++;
                        }

                        // x counts from 1 and indexes dopłata as x − 1. It also advances for
                        // skipped components, so it stays aligned with the template order. x ==
                        // tpl.Count() marks the last template component, and that branch is
                        // reached only when that component has a positive quantity.
                        x = 1;
                        decimal wartoscSkladnikow = 0.0m;
                        var result2 = new List<Linia>();

                        foreach (var skladnik in tpl)
                        {
                            var cenaRekalkulowana = 0.0m;
                            var roznicaBrutto = 0.0m;
                            decimal count = skladnik.Ilosc;
                            decimal countSum = 0.0m;
                            countSum = count * linia.Ilosc;
                            if (countSum > 0)
                            {
                                // Each component with a positive total quantity (component
                                // quantity × kit quantity) becomes a new line that keeps the kit
                                // line's Id and Produkt.
                                calosc = new Linia();
                                calosc.Id = linia.Id;
                                calosc.VatW = skladnik.VAT / 100.0m;

                                calosc.Produkt = linia.Produkt;
                                calosc.Nazwa = skladnik.Nazwa;
                                calosc.Symbol = skladnik.Symbol;
                                if (linia.Rabat != 0) calosc.Rabat = linia.Rabat;

                                var cenaN = skladnik.CenaNetto;
                                var cenaB = skladnik.CenaBrutto;
                                if (cenaB == 0) cenaB = Math.Round(cenaN * (1 + ((skladnik.VAT / 100.0m))), 2);
                                var doplata = dopłata[x - 1];

                                // The per-unit surcharge is added to gross. At zero VAT net equals
                                // gross; otherwise net is gross divided by 1 + rate, e.g. 36.90 at
                                // 23% gives 30.00.
                                if (skladnik.VAT == 0)
                                {
                                    calosc.CenaBrutto = cenaB + doplata;
                                    calosc.CenaNetto = calosc.CenaBrutto;
                                }
                                else
                                {
                                    calosc.CenaBrutto = cenaB + doplata;
                                    calosc.CenaNetto = Math.Round(calosc.CenaBrutto / (1 + calosc.VatW), 2);
                                }

                                // Purchase price takes the converted component net list price,
                                // which the last-line check below compares against.
                                calosc.CenaZakupu = skladnik.CenaNetto;
                                calosc.Ilosc = countSum;
                                calosc.Wartosc = Math.Round(calosc.CenaNetto * countSum, 4);
                                calosc.Vat = 0;
                                calosc.VatS = skladnik.VATNazwa;
                                calosc.VatW = calosc.VatW;
                                calosc.JM = 0;
                                calosc.JMs = skladnik.JM;
                                calosc.Rabat = linia.Rabat;
                                calosc.Opis = string.Empty;
                                calosc.EAN = skladnik.EAN;

                                reszta = reszta - doplata;

                                // Math.Round with no digits rounds to a whole number using the
                                // default banker's rounding, so wartosc is a running whole-number
                                // total of the component gross values.
                                wartosc += Math.Round(calosc.CenaBrutto * calosc.Ilosc);
                                if (x == tpl.Count())
                                {

                                    // On the last component, the gap between the kit gross total
                                    // and wartosc is spread per unit of that component. Both
                                    // branches give the same signed value, positive when the
                                    // components fall short; e.g. kit 100.00, wartosc 99 and
                                    // countSum 1 give +1.00.
                                    if ((linia.CenaBrutto * linia.Ilosc) > wartosc)
                                    {
                                        roznicaBrutto = ((linia.CenaBrutto * linia.Ilosc) - wartosc) / countSum;
                                        cenaRekalkulowana = (roznicaBrutto / (1 + skladnik.VAT / 100));
                                    }
                                    else
                                    {
                                        roznicaBrutto = -1 * (wartosc - (linia.CenaBrutto * linia.Ilosc)) / countSum;
                                        cenaRekalkulowana = (roznicaBrutto / (1 + skladnik.VAT / 100));
                                    }

                                    // The gap is applied only if it is smaller than the line's
                                    // gross price and the gross less the gap stays above the
                                    // purchase price. Otherwise the line keeps its price and the
                                    // gap is left for the final check.
                                    if ((Math.Abs(roznicaBrutto) < calosc.CenaBrutto) && (calosc.CenaZakupu < (calosc.CenaBrutto - Math.Abs(roznicaBrutto))))
                                    {
                                        // doliczam do ceny netto doplatę za ktora zabraklo produktow
                                        calosc.CenaNetto += Math.Round(cenaRekalkulowana, 2);
                                        // doliczam do ceny brutto doplatę za ktora zabraklo produktow
                                        calosc.CenaBrutto += Math.Round(roznicaBrutto, 2);

                                        calosc.Wartosc += Math.Round(cenaRekalkulowana, 3) * calosc.Ilosc;
                                    }
                                }
                                // Unlike wartosc, this total is not rounded and includes the
                                // last-line adjustment.
                                wartoscSkladnikow = wartoscSkladnikow + (calosc.CenaBrutto) * calosc.Ilosc;
                                result2.Add(calosc);
                            }
                            x++;
                        }

                        var wartoscLinii = linia.CenaBrutto * linia.Ilosc;

                        // Any remaining gap to the kit gross total, compared at 2 decimals, goes
                        // onto the gross price of one line only; that line's net and Wartosc stay
                        // as they are.
                        if (wartoscLinii != Math.Round(wartoscSkladnikow, 2))
                        {
                            // The preferred target is the single-unit line with the highest gross,
                            // so the whole gap lands on one unit.
                            var ind = result2.Where(a => a.Ilosc == 1).OrderByDescending(a => a.CenaBrutto).FirstOrDefault();

                            if (ind == null)
                            {

                                // With no single-unit line, the first line gives up one unit to a
                                // new single-unit copy that carries the gap, so the gross total
                                // still matches. For example, 3 × 10.00 with a gap of 0.05 becomes
                                // 2 × 10.00 plus 1 × 10.05.
                                var lastItem = result2.FirstOrDefault();

                                lastItem.Ilosc = lastItem.Ilosc - 1;
                                Linia komplet = new Linia()
                                {
                                    EAN = lastItem.EAN,
                                    Ilosc = 1,
                                    CenaBrutto = lastItem.CenaBrutto + (wartoscLinii - wartoscSkladnikow),
                                    Atrybut = lastItem.Atrybut,
                                    AktualnyStanMagazynowy = lastItem.AktualnyStanMagazynowy,
                                    Aukcja = lastItem.Aukcja,
                                    CenaNetto = lastItem.CenaNetto,
                                    CenaZakupu = lastItem.CenaZakupu,
                                    Company = lastItem.Company,
                                    CzyUsluga = lastItem.CzyUsluga,
                                    CzyUslugaJednorazowa = lastItem.CzyUslugaJednorazowa,
                                    CzyWirtualny = lastItem.CzyWirtualny,
                                    erpId = lastItem.erpId,
                                    Id = lastItem.Id,
                                    JM = lastItem.JM,
                                    JMs = lastItem.JMs,
                                    Nazwa = lastItem.Nazwa,
                                    Opis = lastItem.Opis,
                                    Order = lastItem.Order,
                                    Pomin = lastItem.Pomin,
                                    Produkt = lastItem.Produkt,
                                    Rabat = lastItem.Rabat,
                                    ShortDescription = lastItem.ShortDescription,
                                    Symbol = lastItem.Symbol,
                                    Vat = lastItem.Vat,
                                    VatS = lastItem.VatS,
                                    VatW = lastItem.VatW,
                                    Warehouse = lastItem.Warehouse,
                                    Wartosc = lastItem.CenaBrutto + (wartoscLinii - wartoscSkladnikow),
                                    WspolczynnikRotacji = lastItem.WspolczynnikRotacji,
                                    Zestaw = lastItem.Zestaw
                                };
                                result2.Add(komplet);
                                result.AddRange(result2);
                            }
                            else
                            {
                                ind.CenaBrutto = ind.CenaBrutto + (wartoscLinii - wartoscSkladnikow);
                                result.AddRange(result2);
                            }

                        }
                        else
                            result.AddRange(result2);

                    // The component lines have replaced the kit line, so it is not added again
                    // below.
                    continue;
                    }
                }

                // Reached by non-kit lines and by kits that were not split.
                result.Add(linia);
            }
            return result;
        }
    }
    #endregion
#endregion
}
