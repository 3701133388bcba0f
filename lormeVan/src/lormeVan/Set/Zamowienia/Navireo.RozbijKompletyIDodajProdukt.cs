/*
 * Turns order lines into records in the Subiekt database, working inside the shared Conn and
 * Trans, which the methods cast to SqlConnection and SqlTransaction. RozbijKomplety replaces each
 * qualifying kit line with component lines. It adjusts their gross prices so their total matches
 * the kit's price, and keeps the components on the kit line's ERPZestaw. DodajProdukt builds a
 * product symbol, optionally from registered attributes, and inserts the product. It then writes,
 * in order, its attributes through InsertRozmiary, its prices through InsertCeny and its zero
 * stock rows through InsertStan, stopping at the first failure. GetProducent finds or creates the
 * manufacturer contractor and its addresses for a new product, and failures are reported through
 * the shared ErrMsg field, which later failures overwrite.
 */
using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set.Zamowienia.Zestaw;
using subiekt_api;
using subiekt_api.kontr;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Atrybuty = emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty;

namespace lormeVan.Set.Zamowienia
{
    public partial class Navireo : IZamowienia, IDisposable
    { 
        /// <summary>
        /// rozbija zestaw na komponenty
        /// </summary>
        /// <param name="Linie">tylko podstawowe linie docelowe ( nie pod zestawy !! ) </param>
        /// <param name="Ustawienia"></param>
        /// <returns></returns>
        private List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> RozbijKomplety(List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> Linie, Opcje.Linia Ustawienia
            , DaneDoKursu jakiKursSubiekt
            , string waluta
            )
        {
            // Collects the output. Each line that is not split is added as it is, and each split
            // kit adds its component lines instead, so the result can be longer than Linie.
            List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> reslt = new List<Linia>();
            // Comma-separated exclusions, checked against the line name by
            // pomoc.CheckWyjatkiWykluczenia. The parts are not trimmed, so a space after a comma
            // stays in the entry.
            string[] wyjatki = Ustawienia.wykluczeniaRozbijania.Split(',');
            foreach (emo.SharedCode.webAPI.Order.Dokumenty.Linia l in Linie)
            {

                // Service and one-off service lines skip every kit check and go straight to the
                // result with CzyKomplet cleared.
                if (!l.CzyUslugaJednorazowa && !l.CzyUsluga)
                {
                    bool czyRodzajUslugaSklepu = false;
                    string logInfo = string.Empty;
                    // The product id found here is used both for the kind lookup and later by
                    // GetComponent. The service flag and log text returned through the out
                    // parameters are not used in this method.
                    int subIdProdukt = SzukajSymbolu(1, l, Ustawienia, out czyRodzajUslugaSklepu, out logInfo);
                    int subRodzajProduktu = subiekt_api.sys.znajdzRodzajTowaru(subIdProdukt, (SqlConnection)Conn, (SqlTransaction)Trans);

                    // By operator precedence, a line is split when KompletPlus is set and the line
                    // carries kit XML. It is also split when the product is of kind 8 or carries
                    // kit XML, and in that case it must also have an id above 0 and pass the
                    // exclusion check. With KompletPlus and XML, the id and exclusion tests are
                    // skipped.
                    if ((Ustawienia.KompletPlus && l.Zestaw.Count > 0)
                        || ((subRodzajProduktu == 8
                        || l.Zestaw.Count > 0)
                        && ((subIdProdukt > 0)
                        && (pomoc.CheckWyjatkiWykluczenia(l.Nazwa, wyjatki)))))
                    {

                        // The kit line itself is flagged and marked Pomin, and is never added to
                        // the result; only its components are.
                        l.CzyKomplet = true;
                        l.Pomin = true;

                        Zestaw.iZestaw zestaw = null;

                        //jak mamy XML w linii to nie szukamy komponentow w Magu
                        if (l.Zestaw != null && l.Zestaw.Count > 0)
                        {
                            // Only the first element of l.Zestaw is handed to the strategy; any
                            // further elements are ignored.
                            zestaw = Fabryka.GetZestaw(0);
                            zestaw.WithXML = l.Zestaw.FirstOrDefault();


                        }
                        else
                        { // nie mamy XML w linii 
                            // The same GetComponent call follows for both strategies, so only the
                            // factory key decides where components come from.
                            zestaw = Fabryka.GetZestaw(1);
                        }


                        // A missing or non-numeric PoziomCen leaves 0, and that 0 is what the
                        // strategy receives as Cennik.
                        int cenaBazowaZKonfiguracji = 0;
                        int.TryParse(Ustawienia.PoziomCen, out cenaBazowaZKonfiguracji);

                        // Everything the strategy uses is assigned before GetComponent, the call
                        // that reads it.
                        zestaw.Conn = Conn;
                        zestaw.Trans = Trans;
                        zestaw.Netto = l.CenaNetto;
                        zestaw.Brutto = l.CenaBrutto;
                        zestaw.BreakTheKitByPrice = Ustawienia.BreakTheKitByPrice;
                        zestaw.Cennik = cenaBazowaZKonfiguracji;

                        // Each returned item carries a per-kit quantity, catalog net and gross
                        // prices, a VAT percent, and naming data used below.
                        List<emo.SharedCode.webAPI.Order.ZestawProdukt> Produkty = zestaw.GetComponent(Ustawienia.poCzymSzykacProduktu, subIdProdukt);//"tw_Symbol" "tw_SWW"
                        // An empty component list aborts the whole call. ErrMsg and EventID are
                        // set and an empty list is returned, so lines already split or passed
                        // through are dropped too, and the caller must check ErrMsg.
                        if (Produkty.Count == 0)
                        {
                            ErrMsg = string.Format("Zapytanie dotyczące rozbijania składników nie zwróciło rekordów. Prosimy sprawdzić czy zestawa {0} jest dobrze zrobiony.", l.Symbol);
                            EventID = 20;
                            return new List<Linia>();
                        }


                        Linia lr;
                        int count = Produkty.Count;

                        // Two copies of the kit's total gross. zestawBrutto2b is the target
                        // checked after the component loop, and zestawBrutto3b becomes the gap
                        // still to spread over the components.
                        decimal zestawBrutto2b = l.CenaBrutto * l.Ilosc; // będzie pomniejszana o co objedzie dla komponentów
                        decimal zestawBrutto3b = l.CenaBrutto * l.Ilosc; // będzie pomniejszana o co objedzie dla komponentów
                        // A discount is folded into the kit price first, so that component prices
                        // sum to the discounted total. Net is rebuilt from gross; for example, a
                        // gross of 90.00 with VatW 0.23 gives a net of 73.17. Rabat is then zeroed
                        // so the discount is not applied again.
                        if (l.Rabat > 0)
                        {
                            l.CenaBrutto = Math.Round(l.CenaBrutto * (1 - (l.Rabat / 100)), 2);
                            zestawBrutto3b = l.CenaBrutto * l.Ilosc;
                            //bez względu na to co mam w l.CenaNetto  przeliczam sobie Netto
                            l.CenaNetto = Math.Round(l.CenaBrutto / (1 + l.VatW), 2);
                            l.Wartosc = zestawBrutto3b;
                            l.Rabat = 0;
                            zestawBrutto2b = l.CenaBrutto * l.Ilosc;
                        }

                        decimal sum = 0;
                        int i = 0;

                        // Holds one per-unit gross correction per component, in Produkty order.
                        decimal[] razemBrutto = new decimal[count];

                        // True only when every component has a positive net price. It chooses
                        // proportional rather than equal spreading below, although the weights
                        // themselves use gross prices.
                        var wszystkieZCenaNetto = Produkty.Select(a => a).Count() == Produkty.Select(a => a).Where(a => a.CenaNetto > 0).Count();

                        // First pass: subtracts each component's catalog gross for the whole order
                        // quantity, so zestawBrutto3b ends as the gap between the kit price and
                        // the components' total. For example, a kit of 2 × 100.00 = 200.00, with
                        // component A at 1 per kit for 60.00 and B at 2 per kit for 25.00, gives
                        // 120.00 + 100.00 and leaves -20.00.
                        foreach (emo.SharedCode.webAPI.Order.ZestawProdukt p in Produkty)
                        {
                            decimal ilosc = p.Ilosc * l.Ilosc;
                            decimal producentCeneNett = p.CenaNetto;
                            decimal producentCeneBrutto = p.CenaBrutto;

                            // Catalog prices are converted only for a currency other than PLN with
                            // a rate other than 1. PrzeliczNaWalute receives the rate and the
                            // currency's unit count.
                            if (waluta != "PLN" && jakiKursSubiekt.Kurs != 1)
                            {
                                producentCeneNett = PrzeliczNaWalute(p.CenaNetto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
                                producentCeneBrutto = PrzeliczNaWalute(p.CenaBrutto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
                            }


                            decimal vat = p.VAT;
                            // With VATzZestawu the kit's rate replaces the component's. VatW is a
                            // fraction, so it is scaled by 100 to match the percent held in p.VAT.
                            if (Ustawienia.VATzZestawu == true)
                            {
                                vat = l.VatW * 100;
                            }

                            // A missing gross is derived from net and the VAT percent; for
                            // example, 50.00 at 23 gives 61.50.
                            if (producentCeneBrutto == 0)
                            {
                                producentCeneBrutto = Math.Round(producentCeneNett * (1 + (vat / 100)), 2);
                            }

                            zestawBrutto3b -= Math.Round(producentCeneBrutto * (ilosc), 2);
                        }


                        // Second pass: razemBrutto[i] is the per-unit gross each component gains
                        // or loses to close the gap. In the example the weights are 60/110 for A
                        // and 50/110 for B, so A gets -20.00 / 2 × 0.545 = -5.45 and B gets -20.00
                        // / 4 × 0.455 = -2.27.
                        foreach (emo.SharedCode.webAPI.Order.ZestawProdukt p in Produkty)
                        {
                            decimal ilosc = p.Ilosc * l.Ilosc;
                            decimal percentPrice = 1;

                            if (wszystkieZCenaNetto)
                            {
                                // The weight base is the catalog gross of one kit (quantity per
                                // kit times gross, summed over all components), recomputed for
                                // each component.
                                decimal suma = Produkty.Sum(a => a.Ilosc * a.CenaBrutto);

                                if (waluta != "PLN" && jakiKursSubiekt.Kurs != 1)
                                {
                                    suma = Produkty.Sum(a => a.Ilosc * PrzeliczNaWalute(a.CenaBrutto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek));
                                    percentPrice = (PrzeliczNaWalute(p.CenaBrutto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek) * p.Ilosc) / suma;
                                }
                                else
                                {
                                    percentPrice = (p.CenaBrutto * p.Ilosc) / suma;
                                }
                                razemBrutto[i] = Math.Round(zestawBrutto3b / ilosc * percentPrice, 2);
                            }
                            else
                            {
                                // If not every component has a net price, the gap is split equally
                                // by component count and then per unit. For example, -20.00 over 2
                                // components and 2 units gives -5.00 each.
                                razemBrutto[i] = Math.Round((zestawBrutto3b / count) / ilosc, 2);
                            }
                            i++;
                        }



                        List<Linia> komponenty = new List<Linia>();

                        //wyliczenie istniejacych komponentow ktore trzeba zwiekszyc
                        i = 1;
                        // i restarts at 1, so razemBrutto[i - 1] matches the component's position.
                        // It is incremented even for skipped components, which keeps that match.
                        decimal sumaSprawdz = 0;
                        foreach (emo.SharedCode.webAPI.Order.ZestawProdukt komponent in Produkty)
                        {
                            decimal ceneNettoZKomponentu = 0;
                            decimal cenaBruttoZKomponentu = 0;

                            decimal ilosc = komponent.Ilosc;
                            // _ilosc is the ordered quantity: the per-kit quantity times the kit
                            // line's quantity. Components where this is zero or negative produce
                            // no line.
                            decimal _ilosc = ilosc * l.Ilosc;
                            decimal vat = komponent.VAT;
                            string VatS = komponent.VATNazwa;

                            if (Ustawienia.VATzZestawu == true)
                            {
                                vat = l.VatW * 100;
                                VatS = l.VatS;
                            }

                            if (_ilosc > 0)
                            {

                                // Each component line keeps the kit line's Id, Produkt and
                                // Dystrybutor, takes its name, symbol, unit and EAN from the
                                // component, and starts with no discount.
                                lr = new Linia();
                                lr.Id = l.Id;
                                lr.VatW = ((decimal)vat / 100);
                                lr.VatS = VatS;
                                lr.Produkt = l.Produkt;
                                lr.Dystrybutor = l.Dystrybutor;
                                lr.Nazwa = komponent.Nazwa;
                                lr.Symbol = komponent.Symbol;
                                lr.Rabat = 0;
                                if (l.Rabat > 0)
                                {
                                    lr.Rabat = 0;
                                }


                                decimal producentCeneNett = komponent.CenaNetto;
                                decimal producentCeneBrutto = komponent.CenaBrutto;

                                if (waluta != "PLN" && jakiKursSubiekt.Kurs != 1)
                                {
                                    producentCeneNett = PrzeliczNaWalute(komponent.CenaNetto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
                                    producentCeneBrutto = PrzeliczNaWalute(komponent.CenaBrutto, jakiKursSubiekt.Kurs, jakiKursSubiekt.WalutaLiczbaJednostek);
                                }

                                ceneNettoZKomponentu = producentCeneNett;
                                cenaBruttoZKomponentu = producentCeneBrutto;

                                if (cenaBruttoZKomponentu == 0)
                                {
                                    cenaBruttoZKomponentu = Math.Round(ceneNettoZKomponentu * (1 + ((decimal)vat / 100)), 2);
                                }

                                // The per-unit correction computed in the second pass for this
                                // position.
                                decimal doddania = razemBrutto[i - 1];

                                // Without VAT, net equals gross and no division is done. Otherwise
                                // net comes from the adjusted gross; for example, A at 60.00 -
                                // 5.45 = 54.55 gross gives a net of 44.35 at 0.23.
                                if (vat == 0)
                                {
                                    lr.CenaBrutto = Math.Round(cenaBruttoZKomponentu + doddania, 2);
                                    lr.CenaNetto = lr.CenaBrutto;
                                }
                                else
                                {
                                    lr.CenaBrutto = Math.Round(cenaBruttoZKomponentu + doddania, 2);
                                    lr.CenaNetto = Math.Round(lr.CenaBrutto / (1 + (decimal)(lr.VatW)), 2);
                                }

                                lr.CenaZakupu = l.CenaZakupu;
                                lr.Ilosc = _ilosc;

                                // Line value is net times quantity, kept to four decimals.
                                lr.Wartosc = Math.Round(lr.CenaNetto * _ilosc, 4);
                                lr.Vat = 0;

                                lr.JM = 0;
                                lr.JMs = komponent.JM;
                                lr.Opis = string.Empty;
                                lr.EAN = komponent.EAN;

                                zestawBrutto3b -= razemBrutto[i - 1];

                                // Running gross total of the lines built so far, each rounded to
                                // cents. In the example A adds 54.55 × 2 = 109.10 and B adds 22.73
                                // × 4 = 90.92, giving 200.02.
                                sum += Math.Round(lr.CenaBrutto * lr.Ilosc, 2);

                                // The last component takes up what rounding left between the kit
                                // total and sum. The gross difference per unit is spread over its
                                // quantity, and a net difference derived from it is added to net
                                // price and value. In the example the per-unit gross correction is
                                // -0.02 / 4 = -0.005, which Math.Round rounds to even as 0.00, so
                                // the total stays 200.02 for the check after the loop.
                                if (i == Produkty.Count)
                                {
                                    if ((l.CenaBrutto * l.Ilosc) > sum)
                                    {
                                        decimal dorzucBrutto = ((l.CenaBrutto * l.Ilosc) - sum) / _ilosc;
                                        decimal dorzucNetto = dorzucBrutto / (1 + (vat / 100));
                                        lr.CenaNetto = lr.CenaNetto + Math.Round(dorzucNetto, 3);
                                        lr.CenaBrutto = lr.CenaBrutto + Math.Round(dorzucBrutto, 2);
                                        lr.Wartosc = lr.Wartosc + (Math.Round(dorzucNetto, 3) * lr.Ilosc);
                                    }
                                    else
                                    {
                                        decimal dorzucBrutto = (-1 * (sum - (l.CenaBrutto * l.Ilosc))) / _ilosc;
                                        decimal dorzucNetto = (dorzucBrutto / _ilosc) / (1 + (vat / 100));
                                        //wyrownanie z iloscia (dorzucBrutto / _ilosc) w tej opcji jesli ilosc nie będzie przy kazdym podstaiwaniu percentPrice wychodzil blad
                                        lr.CenaNetto = lr.CenaNetto + Math.Round(dorzucNetto, 3);
                                        lr.CenaBrutto = lr.CenaBrutto + Math.Round(dorzucBrutto, 2);
                                        lr.Wartosc = lr.Wartosc + (Math.Round(dorzucNetto, 3) * lr.Ilosc);
                                    }
                                }

                                sumaSprawdz += lr.CenaBrutto * lr.Ilosc;
                                komponenty.Add(lr);
                            }
                            i++;
                        }

                        //w procedurze ponizej statK_CenaOddkupu musi = StaK_CenaZak czysli l.CenaBrutto dla liszki
                        if (zestawBrutto2b != Math.Round(sumaSprawdz, 2))
                        {
                            // Adding the difference to the unit price of a line with quantity 1
                            // changes the total by exactly that difference.
                            Linia zestawLinia = komponenty.Where(a => a.Ilosc == 1).FirstOrDefault();
                            if (zestawLinia != null)
                            {
                                zestawLinia.CenaBrutto = zestawLinia.CenaBrutto + (zestawBrutto2b - sumaSprawdz);
                                reslt.AddRange(komponenty);
                            }
                            else
                            {
                                // With no such line, one unit is split off the first component.
                                // Its quantity drops by one, and a copy with quantity 1 carries
                                // the difference. In the example A goes from 2 to 1 at 54.55, and
                                // the new line gets 54.55 - 0.02 = 54.53, so 54.55 + 54.53 + 90.92
                                // = 200.00.
                                Linia temp = komponenty.FirstOrDefault();

                                temp.Ilosc = temp.Ilosc - 1;
                                decimal cenaBruttoZRoznica = temp.CenaBrutto + (zestawBrutto2b - sumaSprawdz);

                                // The copy takes every field of temp except quantity, prices,
                                // discount and value, which are set for the single unit.
                                Linia newProdukt = new Linia();
                                newProdukt.EAN = temp.EAN;
                                newProdukt.Ilosc = 1;
                                newProdukt.Dystrybutor = temp.Dystrybutor;
                                newProdukt.CenaBrutto = cenaBruttoZRoznica;
                                newProdukt.Atrybut = temp.Atrybut;
                                newProdukt.AktualnyStanMagazynowy = temp.AktualnyStanMagazynowy;
                                newProdukt.Aukcja = temp.Aukcja;
                                newProdukt.CenaNetto = Math.Round(cenaBruttoZRoznica / (1 + temp.VatW), 2);
                                newProdukt.CenaZakupu = temp.CenaZakupu;
                                newProdukt.Company = temp.Company;
                                newProdukt.CzyUsluga = temp.CzyUsluga;
                                newProdukt.CzyUslugaJednorazowa = temp.CzyUslugaJednorazowa;
                                newProdukt.CzyWirtualny = temp.CzyWirtualny;
                                newProdukt.erpId = temp.erpId;
                                newProdukt.Id = temp.Id;
                                newProdukt.JM = temp.JM;
                                newProdukt.JMs = temp.JMs;
                                newProdukt.Nazwa = temp.Nazwa;
                                newProdukt.Opis = temp.Opis;
                                newProdukt.Order = temp.Order;
                                newProdukt.Pomin = temp.Pomin;
                                newProdukt.Produkt = temp.Produkt;
                                newProdukt.Rabat = 0;
                                newProdukt.ShortDescription = temp.ShortDescription;
                                newProdukt.Symbol = temp.Symbol;
                                newProdukt.Vat = temp.Vat;
                                newProdukt.VatS = temp.VatS;
                                newProdukt.VatW = temp.VatW;
                                newProdukt.Warehouse = temp.Warehouse;
                                newProdukt.Wartosc = cenaBruttoZRoznica;
                                newProdukt.WspolczynnikRotacji = temp.WspolczynnikRotacji;
                                newProdukt.Zestaw = temp.Zestaw;
                                komponenty.Add(newProdukt);
                                reslt.AddRange(komponenty);
                            }
                        }
                        else
                        {
                            reslt.AddRange(komponenty);
                        }

                        // The kit line keeps its component lines in ERPZestaw, including any
                        // split-off unit or adjusted price.
                        l.ERPZestaw = komponenty;
                    }
                    else
                    {
                        // Lines that fail the kit test pass through unchanged apart from
                        // CzyKomplet.
                        l.CzyKomplet = false;
                        reslt.Add(l);
                    }
                }
                else
                {
                    l.CzyKomplet = false;
                    reslt.Add(l);
                }
            }
            return reslt;
        }
        /// <summary>
        /// sprawdza czy dany symbol ( produktu ) jest typem usługa 
        /// </summary>
        /// <param name="_symbol"></param>
        /// <returns></returns>
        private bool CzyUsluga(string _symbol)
        {
            bool res = false;
            // Known delivery, shop and discount symbols are matched literally and
            // case-sensitively, so callers pass lowercase text, as DodajProdukt does. Any other
            // symbol is looked up in the database.
            switch (_symbol)
            {
                case "koszty dostawy":
                case "koszty dostawy 5":
                case "koszty dostawy 8":
                case "koszty dostawy 23":
                    res = true;
                    break;
                case "kosztydostawy":
                    res = true;
                    break;
                case "skleppobranie":
                    res = true;
                    break;
                case "skleponline":
                    res = true;
                    break;
                case "rabat":
                    res = true;
                    break;
                default:
                    int rodzajTw = subiekt_api.sys.znajdzRodzajTowaru(_symbol, (SqlConnection)Conn, (SqlTransaction)Trans);
                    // Kind 2, the same kind DodajProdukt assigns to services, counts as a service;
                    // any other returned kind does not.
                    if (rodzajTw == 2)
                    {
                        res = true;
                    }
                    else
                    {
                        res = false;
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns the contractor id for a manufacturer name, creating the contractor when the
        /// lookup finds none, and makes sure its addresses exist. DodajProdukt stores this id as
        /// the product's manufacturer. If creating the contractor fails, the lookup result below 1
        /// is returned.
        /// </summary>
        private int GetProducent(string Nazwa)
        {

            subiekt_api.kontr.Kontrahent kh = new subiekt_api.kontr.Kontrahent();
            kh.Trans = (SqlTransaction)Trans;
            kh.Conn = (SqlConnection)Conn;
            kh.Prepare();

            int result = (int)kh.KodKontrahentaPrepare(Nazwa);

            // A found contractor only gets the addresses it lacks. Types 2 and 11 are each checked
            // with znajdzAdresGl and added when the count is below 1.
            if (result > 0)
            {
                Adres adr;
                //nie ma głownego adresu rejestracji
                if (subiekt_api.sys.znajdzAdresGl(result, 2, (SqlConnection)Conn, (SqlTransaction)Trans) < 1)
                {
                    adr = new Adres();
                    adr.Conn = (SqlConnection)Conn;
                    adr.Trans = (SqlTransaction)Trans;
                    // Each address gets a fresh id from Identity just before its Dodaj call, one
                    // id per insert.
                    adr.Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                    adr.Adr_IdObiektu = result;
                    adr.Adr_Nazwa = kh.Kh_Symbol = Nazwa;
                    adr.Adr_NazwaPelna = adr.Adr_Nazwa;
                    adr.Adr_TypAdresu = 2;
                    if (!adr.Dodaj())
                    {
                        this.ErrMsg = adr.ErrMsg;
                    }
                    adr = null;
                }
                //nie ma głownego adresu korespondowania
                if (subiekt_api.sys.znajdzAdresGl(result, 11, (SqlConnection)Conn, (SqlTransaction)Trans) < 1)
                {
                    adr = new Adres();
                    adr.Conn = (SqlConnection)Conn;
                    adr.Trans = (SqlTransaction)Trans;
                    adr.Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                    adr.Adr_IdObiektu = result;
                    adr.Adr_Nazwa = kh.Kh_Symbol = Nazwa;
                    adr.Adr_NazwaPelna = adr.Adr_Nazwa;
                    adr.Adr_TypAdresu = 11;
                    if (!adr.Dodaj())
                    {
                        this.ErrMsg = adr.ErrMsg;
                    }
                    adr = null;
                }
            }
            else if (result < 1)
            {
                // A new contractor is inserted with the name as its symbol. It then receives three
                // addresses, of types 1, 2 and 11, all named after it and tied to kh.Kh_Id.
                kh.Kh_Symbol = Nazwa;
                kh.Kh_Rodzaj = 0; //firma
                kh.Kh_Id = subiekt_api.sys.Identity("kh__Kontrahent", (SqlConnection)Conn, (SqlTransaction)Trans);
                if (!kh.Dodaj())
                {
                    // Each failed insert in this method overwrites ErrMsg, so only the last
                    // failure's text is kept.
                    this.ErrMsg = kh.ErrMsg;
                }
                else
                {
                    result = kh.Kh_Id;
                }

                Adres adr;
                adr = new Adres();
                adr.Conn = (SqlConnection)Conn;
                adr.Trans = (SqlTransaction)Trans;
                adr.Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                adr.Adr_IdObiektu = kh.Kh_Id;
                adr.Adr_Nazwa = Nazwa;
                adr.Adr_NazwaPelna = adr.Adr_Nazwa;

                adr.Adr_TypAdresu = 1;

                if (!adr.Dodaj())
                {
                    this.ErrMsg = adr.ErrMsg;
                }
                adr = null;
                adr = new Adres();
                adr.Conn = (SqlConnection)Conn;
                adr.Trans = (SqlTransaction)Trans;
                adr.Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                adr.Adr_IdObiektu = kh.Kh_Id;
                adr.Adr_Nazwa = Nazwa;
                adr.Adr_NazwaPelna = adr.Adr_Nazwa;
                adr.Adr_TypAdresu = 2;
                if (!adr.Dodaj())
                {
                    this.ErrMsg = adr.ErrMsg;
                }
                adr = null;
                adr = new Adres();
                adr.Conn = (SqlConnection)Conn;
                adr.Trans = (SqlTransaction)Trans;
                adr.Adr_Id = subiekt_api.sys.Identity("adr__Ewid", (SqlConnection)Conn, (SqlTransaction)Trans);
                adr.Adr_IdObiektu = kh.Kh_Id;
                adr.Adr_Nazwa = Nazwa;
                adr.Adr_NazwaPelna = adr.Adr_Nazwa;
                adr.Adr_TypAdresu = 11;
                if (!adr.Dodaj())
                {
                    this.ErrMsg = adr.ErrMsg;
                }
                adr = null;
            }
            return result;
        }

        /// <summary>
        /// Creates one product for an order line and returns true only when the product and then
        /// its attributes, prices and stock rows were all written. towar receives the new id, -1
        /// when attribute registration fails, or 0 when the symbol exists already or the insert
        /// fails. Each inserted product is also added to remember with its id and symbol.
        /// </summary>
        private bool DodajProdukt(int LP, int VAT, bool czyCecha, string cechaSymbol, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Opcje.Linia Ustawienia, out int towar, List<RememberItem> remember)
        {
            this.ErrMsg = string.Empty;
            // The prefix is written back into itm.Symbol, so the caller's line is changed and
            // calling again on the same line adds it twice. Services keep their symbol.
            if (!itm.CzyUsluga && !string.IsNullOrEmpty(Ustawienia.PrefixProdukt))
            {
                itm.Symbol = string.Format("{0}{1}", Ustawienia.PrefixProdukt, itm.Symbol);
                cechaSymbol = string.Format("{0}{1}", Ustawienia.PrefixProdukt, cechaSymbol);
            }
            bool r = true;
            string symbol = string.Empty;
            string atry = string.Empty;
            // With attributes, a non-empty cechaSymbol is used as it is. Otherwise the symbol is
            // built from the base symbol and the ids gt.Dodaj returns for each Name:Value pair,
            // joined by separatorAtrybutu.
            if (czyCecha)
            {
                if (cechaSymbol != string.Empty)
                {
                    symbol = cechaSymbol;
                }
                else
                {
                    int rozm1 = 0, rozm2 = 0;
                    lormeVan.Set.Atrybut.SubiektGT gt = new lormeVan.Set.Atrybut.SubiektGT();
                    gt.Conn = (SqlConnection)Conn;
                    gt.Trans = (SqlTransaction)Trans;

                    if (itm.Atrybut.Wartosc != string.Empty && itm.Atrybut.Wartosc2 != string.Empty && Ustawienia.CzyAtrybuty)
                    {
                        if (gt.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa.Trim(), itm.Atrybut.Wartosc.Trim()), out rozm1)
                            && gt.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa2.Trim(), itm.Atrybut.Wartosc2.Trim()), out rozm2))
                        {
                            // For example, if pomoc.CheckSymbol returns ABC, the separator is '-'
                            // and the attribute ids are 12 and 40, the symbol is ABC-12-40. atry
                            // then holds both name and value pairs for the description.
                            symbol = string.Format("{0}{3}{1}{3}{2}", pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu), rozm1, rozm2, Ustawienia.separatorAtrybutu);
                            atry = string.Format("{0}: {1}, {2}: {3}", itm.Atrybut.Nazwa, itm.Atrybut.Wartosc, itm.Atrybut.Nazwa2, itm.Atrybut.Wartosc2);
                        }
                        else
                        {
                            // Only this branch copies gt.ErrMsg. The two single-attribute failure
                            // branches return false with ErrMsg still holding the empty string set
                            // at the start.
                            this.ErrMsg = gt.ErrMsg;
                            towar = -1;
                            return false;
                        }
                    }
                    else if (itm.Atrybut.Wartosc != string.Empty && itm.Atrybut.Wartosc2 == string.Empty && Ustawienia.CzyAtrybuty)
                    {
                        if (gt.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa.Trim(), itm.Atrybut.Wartosc.Trim()), out rozm1))
                        {
                            symbol = string.Format("{0}{2}{1}", pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu), rozm1, Ustawienia.separatorAtrybutu);
                            atry = string.Format("{0}: {1}", itm.Atrybut.Nazwa, itm.Atrybut.Wartosc);
                        }
                        else
                        {
                            towar = -1;
                            return false;
                        }
                    }
                    else
                    {
                        // Reached when the first value is empty or CzyAtrybuty is off. Only the
                        // second name and value are registered here.
                        if (gt.Dodaj(string.Format("{0}:{1}", itm.Atrybut.Nazwa2.Trim(), itm.Atrybut.Wartosc2.Trim()), out rozm2))
                        {
                            symbol = string.Format("{0}{2}{1}", pomoc.CheckSymbol(itm.Symbol, Ustawienia.separatorAtrybutu), rozm2, Ustawienia.separatorAtrybutu);
                            atry = string.Format("{0}: {1}", itm.Atrybut.Nazwa2, itm.Atrybut.Wartosc2);
                        }
                        else
                        {
                            towar = -1;
                            return false;
                        }
                    }
                    gt = null;
                }
            }
            else
            {
                symbol = itm.Symbol;
            }

            subiekt_api.pro.Produkt pro = new subiekt_api.pro.Produkt();
            pro.Conn = (SqlConnection)Conn;
            pro.Transaction = (SqlTransaction)Trans;
            // The id is reserved before anything is inserted, so it is ready for remember, prices
            // and stock.
            pro.Tw_id = subiekt_api.sys.Identity("tw__Towar", (SqlConnection)Conn, (SqlTransaction)Trans);
            // Tw_symbol gets the symbol in every case, and the switch also copies it into the
            // configured search column. The duplicate check on Tw_symbol below therefore applies
            // whichever column is configured.
            pro.Tw_symbol = symbol;

            switch (Ustawienia.poCzymSzykacProduktu)
            {
                case "tw_Symbol":
                    pro.Tw_symbol = symbol;
                    break;
                case "tw_SWW":
                    pro.Tw_sww = symbol;
                    break;
                case "tw_DostSymbol":
                    pro.Tw_dostsymbol = symbol;
                    break;
                case "tw_Pole1":
                    pro.Tw_pole1 = symbol;
                    break;
                case "tw_Pole2":
                    pro.Tw_pole2 = symbol;
                    break;
                case "tw_Pole3":
                    pro.Tw_pole3 = symbol;
                    break;
                case "tw_Pole4":
                    pro.Tw_pole4 = symbol;
                    break;
                case "tw_Pole5":
                    pro.Tw_pole5 = symbol;
                    break;
                case "tw_Pole6":
                    pro.Tw_pole6 = symbol;
                    break;
                case "tw_Pole7":
                    pro.Tw_pole7 = symbol;
                    break;
                case "tw_Pole8":
                    pro.Tw_pole8 = symbol;
                    break;
                default:
                    pro.Tw_symbol = symbol;
                    break;
            }
            // The product's online-shop flag is the inverse of zamSklepInternetowy.
            pro.Tw_sklepinternet = (!Ustawienia.zamSklepInternetowy);
            pro.Tw_cenaotwarta = false;
            pro.Tw_idvatsp = VAT;
            pro.Tw_idvatzak = VAT;
            pro.Tw_jednmiary = itm.JMs;
            pro.Tw_jednmiarysprz = itm.JMs;
            pro.Tw_jednmiaryzak = itm.JMs;
            // Tw_kodtowaru takes the prefixed line symbol, not the attribute-built one.
            pro.Tw_kodtowaru = itm.Symbol;
            pro.Tw_nazwa = itm.Nazwa;

            if (string.IsNullOrEmpty(itm.ShortDescription))
            {
                // Without a short description, the description is the name plus the attribute
                // text, which is empty when no attributes were built.
                pro.Tw_opis = string.Format("{0} {1}", itm.Nazwa, atry);
            }
            else
            {
                pro.Tw_opis = itm.ShortDescription;
            }

            // ZestawJezeliNieMa makes every non-service product kind 8, the kind RozbijKomplety
            // treats as a kit. Otherwise services, by flag or known symbol, get kind 2 and the
            // rest get kind 1.
            if ((Ustawienia.ZestawJezeliNieMa && !itm.CzyUsluga))
            {
                pro.Tw_rodzaj = 8;
            }
            else
            {
                if (itm.CzyUsluga || this.CzyUsluga(itm.Symbol.ToLower()))
                {
                    pro.Tw_rodzaj = 2;
                }
                else
                {
                    pro.Tw_rodzaj = 1;
                }
            }
            if (!String.IsNullOrEmpty(itm.EAN))
            {
                pro.Tw_podstkodkresk = itm.EAN;
            }
            pro.Tw_idpodstdostawca = 0;
            pro.Tw_urznazwa = itm.Nazwa;
            if (!string.IsNullOrEmpty(itm.Producent))
            {
                // This may insert a contractor and its addresses as a side effect, before the
                // product itself is inserted.
                pro.Tw_idproducenta = this.GetProducent(itm.Producent);
            }

            // Existence is checked by Tw_symbol only, before the insert. Dodaj() runs last in the
            // condition, so no insert happens when a duplicate is found.
            int result = subiekt_api.sys.znajdzTowar(pro.Tw_symbol, (SqlConnection)Conn, (SqlTransaction)Trans);
            if (result < 1 && result != pro.Tw_id && pro.Dodaj())
            {
                towar = pro.Tw_id;
                remember.Add(new RememberItem { Id = towar, Symbol = pro.Tw_symbol });

                // Each follow-up step runs only while r is still true, so the first failure skips
                // the rest and leaves its message in ErrMsg. towar already holds the new id at
                // that point.
                if (czyCecha)
                {
                    if (!this.InsertRozmiary(LP, czyCecha, towar, itm.Atrybut, Ustawienia, itm))
                    {
                        r = false;
                    }
                }
                // The purchase gross passed to InsertCeny is CenaZakupu times (1 + itm.Vat),
                // rounded to cents; sale prices are taken from the line as they are.
                if ((r) && (!this.InsertCeny(LP, pro.Tw_id, Ustawienia.Waluta, itm.CenaNetto, itm.CenaBrutto, itm.CenaZakupu, Math.Round(itm.CenaZakupu * (decimal)(1 + itm.Vat), 2))))
                {
                    r = false;
                }
                if ((r) && (!this.InsertStan(LP, towar, Ustawienia.Magazyn)))
                {
                    r = false;
                }
            }
            else if (result > 0)
            {
                // A found symbol leaves towar at 0, with a message naming the duplicate symbol.
                towar = 0;
                r = false;
                this.ErrMsg = "Błąd przy dodawanu produktu do bazy. W bazie znajduje się już produkt o symbolu: " + pro.Tw_symbol;
            }
            else
            {
                // Reached when pro.Dodaj failed. Its own ErrMsg is reported together with the
                // position number LP.
                towar = 0;
                r = false;
                this.ErrMsg = "Towar pozycja dodawanie produktu. Pozycja:" + LP.ToString() + " : " + pro.ErrMsg;
            }
            return r;
        }

        /// <summary>
        /// Attaches a new product's one or two attributes, either as custom-field values or as
        /// attribute links. Returns false if any attach failed, with the last failure in ErrMsg.
        /// Does nothing and returns true when czyCecha is false.
        /// </summary>
        private bool InsertRozmiary(int LP, bool czyCecha, int towar, Atrybuty atr, Opcje.Linia Ustawienia, Linia itm)
        {
            this.ErrMsg = string.Empty;
            bool r = true;
            if (czyCecha)
            {
                string reszta = string.Format("{0}:{1}", atr.Nazwa, atr.Wartosc);
                string rozmiar2 = string.Empty;
                int rozm1 = 0, rozm2 = 0;
                lormeVan.Set.Atrybut.SubiektGT gt = new lormeVan.Set.Atrybut.SubiektGT();
                gt.Conn = (SqlConnection)Conn;
                gt.Trans = (SqlTransaction)Trans;
                // The Name:Value pairs are registered again only to get their ids, and the results
                // of these Dodaj calls are not checked. The second pair is registered only when
                // both its name and value are non-empty.
                gt.Dodaj(reszta, out rozm1);
                if (atr.Nazwa2 != string.Empty && atr.Wartosc2 != string.Empty)
                {
                    rozmiar2 = string.Format("{0}:{1}", atr.Nazwa2, atr.Wartosc2);
                    gt.Dodaj(rozmiar2, out rozm2);
                }

                if (atr.Wartosc != string.Empty)
                {
                    // With CzyAtrybutyzPolaWlasnego, the attribute name selects a custom field
                    // through znajdzPoleWlasne and the value is written there. Otherwise the
                    // product is linked to the registered attribute id.
                    if (Ustawienia.CzyAtrybutyzPolaWlasnego)
                    {
                        string pole_wlasne = subiekt_api.sys.znajdzPoleWlasne(atr.Nazwa, (SqlConnection)Conn, (SqlTransaction)Trans);
                        if (!subiekt_api.sys.ustawPoleWlasneProduktu(towar, pole_wlasne, atr.Wartosc, (SqlConnection)Conn, (SqlTransaction)Trans))
                        {
                            r = false;
                            this.ErrMsg = string.Format("Błąd przy dodawaniu cech do produktów. Produkt: {0}. Kod: {1}. Cecha: {2}. IdCecha:{3}", itm.Nazwa, itm.Symbol, reszta, 0);
                        }
                    }
                    else if (!gt.DodajAtrybut(towar, rozm1))
                    {
                        r = false;
                        this.ErrMsg = gt.ErrMsg;
                    }
                }
                // The second attribute is handled the same way and independently, so a failure on
                // the first does not stop it.
                if (atr.Wartosc2 != string.Empty)
                {
                    if (Ustawienia.CzyAtrybutyzPolaWlasnego)
                    {
                        string pole_wlasne2 = subiekt_api.sys.znajdzPoleWlasne(atr.Nazwa2, (SqlConnection)Conn, (SqlTransaction)Trans);
                        if (!subiekt_api.sys.ustawPoleWlasneProduktu(towar, pole_wlasne2, atr.Wartosc2, (SqlConnection)Conn, (SqlTransaction)Trans))
                        {
                            r = false;
                            this.ErrMsg = string.Format("Błąd przy dodawaniu cech do produktów. Produkt: {0}. Kod: {1}. Cecha: {2}. IdCecha:{0}", itm.Nazwa, itm.Symbol, reszta, 0);
                        }
                    }
                    else if (!gt.DodajAtrybut(towar, rozm2))
                    {
                        r = false;
                        this.ErrMsg = gt.ErrMsg;
                    }
                }
                gt = null;
            }
            return r;
        }

        /// <summary>
        /// funkcja przypisuje produkt do magazynu i zerowy stan
        /// </summary>
        /// <param name="LP"></param>
        /// <param name="Towar"></param>
        /// <param name="Magazyn"></param>
        /// <returns></returns>
        private bool InsertStan(int LP, int Towar, int Magazyn)
        {
            this.ErrMsg = string.Empty;
            bool r = true;
            // One Stan object is reused for every warehouse. Only its product and warehouse ids
            // change between iterations, and all quantities stay 0.
            subiekt_api.pro.Stan stan = new subiekt_api.pro.Stan();
            stan.Conn = (SqlConnection)Conn;
            stan.Transaction = (SqlTransaction)Trans;
            stan.St_stan = 0;
            stan.St_stanmax = 0;
            stan.St_stanmin = 0;
            stan.St_stanrez = 0;

            // Rows are written for each warehouse GetMagazyny returns; a null list inserts nothing
            // and returns true.
            List<int> magazyny = subiekt_api.pro.Stan.GetMagazyny((SqlConnection)Conn, (SqlTransaction)Trans);
            if (magazyny != null)
            {
                foreach (int w in magazyny)
                {
                    stan.St_towid = Towar;
                    stan.St_magid = w;
                    // A row is inserted only when Sprawdz returns 0; other values leave that
                    // warehouse untouched. The first failed insert stops the loop, with its
                    // message in ErrMsg.
                    if (stan.Sprawdz() == 0)
                    {
                        if (!stan.Dodaj())
                        {
                            this.ErrMsg = stan.ErrMsg;
                            r = false;
                            break;
                        }
                    }
                }
            }
            return r;
        }
    }
}
