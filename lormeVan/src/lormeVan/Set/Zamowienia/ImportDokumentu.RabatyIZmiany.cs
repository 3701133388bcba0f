/*
 * Reconciles the line prices of an imported order document (bralaVik.web.dok) with its gross total
 * after discount, and gives the import some helpers: service detection, a check of 10-digit NIP
 * numbers, field lengths for product lookup, and a hashed order key. The discount logic first
 * spreads a percentage over non-service lines. It then runs a short correction loop, and if a gap
 * is still left it adjusts one line, adds a compensation line, or splits one unit off a line. The
 * public methods (flag, shipment number, ERP status, payment, print, completion check) each get a
 * program-specific handler from Fabryka by program id. They give it the connection, transaction,
 * API URL and ConnectionInfo from this instance before delegating. On failure they copy the
 * handler's ErrMsg into this.ErrMsg.
 */
using bralaVik.Helpers;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.Helpers.New;
using bralaVik.web;
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Text;
using lormeVan.Set.Produkty;
using lormeVan.Set.Zamowienia;


namespace lormeVan.Set.Zamowienia
{
    public partial class ImportDokumentu:IDisposable
    {
        #region rabaty
        /// <summary>
        /// Makes the line prices add up to zDok.WartoscPoRabacieBrutto, the gross total after
        /// discount. Service lines (see CzyUsluga) never take the percentage discount. With
        /// bezRabatu the discount is folded into the prices and Rabat ends as "0"; otherwise the
        /// percentage goes into Rabat. kompensata picks how a remaining gap is closed. Any
        /// exception is passed on to the caller, so the import fails instead of going on with a
        /// half-updated zDok.
        /// </summary>
        private void PrzeliczRabatBezUslug(ref bralaVik.web.dok zDok, bool kompensata,  bool bezRabatu)
        {
            // The target that every later step compares against; it already includes the service
            // lines, so the goods-only target is this minus _wartoscUslug.
            decimal _wartoscWCelu = zDok.WartoscPoRabacieBrutto;//po rabacie
            decimal _wartoscTemp = 0;
            decimal _rabatNadawczy = 0;
            decimal _wartoscUslug = 0;
            try
            {
                foreach (bralaVik.web.dok_line item in zDok.Linie)
                {
                    if (!this.CzyUsluga(item)) //nie jest usługa
                    {
                        // Each line is valued as price rounded to 2 places times quantity, rounded
                        // again, so sums match a per-line rounded invoice rather than an exact
                        // product.
                        _wartoscTemp += decimal.Round(decimal.Round(item.CenaBrutto, 2) * item.Ilosc, 2);
                    }
                    else
                    {
                        _wartoscUslug += decimal.Round(decimal.Round(item.CenaBrutto, 2) * item.Ilosc, 2);
                    }
                }
                // A rate is derived only when goods exceed their share of the target; if goods are
                // already at or below it the rate stays 0 and no markup is made.
                if (_wartoscTemp != _wartoscWCelu - _wartoscUslug && _wartoscTemp > _wartoscWCelu - _wartoscUslug)
                {
                    // Rate in percent, to 2 places. Example: goods 100, services 10, target 90
                    // gives 100 - 80/100*100 = 20.
                    _rabatNadawczy = decimal.Round(100 - (_wartoscWCelu - _wartoscUslug) / _wartoscTemp * 100, 2);
                }

                // Second pass applies the rate to goods lines only; service lines keep their price
                // and their Rabat untouched.
                foreach (bralaVik.web.dok_line item in zDok.Linie)
                {
                    if (!this.CzyUsluga(item)) //nie jest usługa
                    {
                        if (bezRabatu)
                        {
                            item.Rabat = "0";
                            // Folds the discount into the unit price, e.g. 100 at 20 % becomes
                            // 80.00. The net price is then derived from the new gross by VatW, a
                            // fraction: 80 / 1.23 = 65.04.
                            item.CenaBrutto = Math.Round((item.CenaBrutto) * (1 - ((this.CzyUsluga(item) ? 0 : _rabatNadawczy) / 100)), 2);
                            item.CenaNetto = Math.Round(item.CenaBrutto / (1 + item.VatW), 2);
                        }
                        else
                        {
                            // The rate is stored as text with a dot separator, whatever decimal
                            // separator the current culture would print.
                            item.Rabat = _rabatNadawczy.ToString().Replace(",", ".");
                        }
                    }
                }
                decimal bruttoSuma = 0;
                decimal bruttoPoRabacie = 0;
                foreach (bralaVik.web.dok_line item in zDok.Linie)
                {
                    bruttoSuma += Math.Round(item.CenaBrutto * item.Ilosc, 2);
                    // Recomputes the post-discount total the way the document will see it:
                    // discounted unit price rounded to 2 places, then times quantity. With
                    // bezRabatu the rate is 0 here because it is already inside CenaBrutto.
                    bruttoPoRabacie += Math.Round(item.CenaBrutto * (1 - ((this.CzyUsluga(item) | bezRabatu ? 0 : _rabatNadawczy) / 100)), 2) * item.Ilosc;
                }
                decimal _zlotuwkaRabatuNalPoza = 0;
                // The rate step parses "0.01" with the invariant culture, so it is 0.01 whatever
                // the current culture.
                decimal.TryParse("0.01", NumberStyles.Number, CultureInfo.InvariantCulture, out _zlotuwkaRabatuNalPoza);
                // licznik caps the correction loop: the flag is set once licznik passes 3, so the
                // body runs at most four times.
                var TakteWarPrzerwac = false;
                var licznik = 0;
                while (zDok.WartoscPoRabacieBrutto != bruttoPoRabacie && !TakteWarPrzerwac)
                {
                    // Positive when the lines fall short of the target, negative when they
                    // overshoot.
                    decimal _roznica = (zDok.WartoscPoRabacieBrutto - bruttoPoRabacie);
                    bruttoSuma = 0;
                    bruttoPoRabacie = 0;
                    if (bezRabatu)
                    {
                        foreach (bralaVik.web.dok_line item in zDok.Linie)
                        {
                            // Only the first line whose unit price exceeds the gap takes the whole
                            // correction; after that _roznica is 0 and the other lines are only
                            // summed.
                            if (_roznica != 0 && _roznica < item.CenaBrutto)
                            {
                                // The gap is spread over the line's quantity. Example: a gap of
                                // 0.03 on 3 units adds 0.01 to each unit. A gap that does not
                                // divide evenly leaves a rest for the next pass.
                                item.CenaBrutto = Math.Round(item.CenaBrutto + _roznica / item.Ilosc, 2);//wyrownuje do pełnych pozycji
                                item.CenaNetto = Math.Round(item.CenaBrutto / (1 + item.VatW), 2);
                                _roznica = 0;
                            }

                            bruttoSuma += Math.Round(item.CenaBrutto * item.Ilosc, 2);
                            bruttoPoRabacie += Math.Round(item.CenaBrutto, 2) * item.Ilosc;
                        }
                    }
                    else
                    {
                        // Each pass raises the rate by 0.01 percentage points on all goods lines,
                        // whatever the sign of the gap, and the totals are recomputed with the new
                        // rate.
                        _rabatNadawczy += _zlotuwkaRabatuNalPoza;
                        foreach (bralaVik.web.dok_line item in zDok.Linie)
                        {
                            if (!this.CzyUsluga(item)) //nie jest usługa
                            {
                                item.Rabat = _rabatNadawczy.ToString();
                            }                            
                            bruttoSuma += Math.Round(item.CenaBrutto * item.Ilosc, 2);
                            bruttoPoRabacie += Math.Round(item.CenaBrutto * (1 - ((this.CzyUsluga(item) ? 0 : _rabatNadawczy) / 100)), 2) * item.Ilosc;
                        }
                    }
                    
                    
                    licznik++;
                    if (licznik > 3)
                    {
                        TakteWarPrzerwac = true;
                    }
                }
                #region szukanie poza usługami
                // Reached when the loop could not hit the target exactly; from here on the gap is
                // closed on a single line or by adding a new one.
                if (zDok.WartoscPoRabacieBrutto != bruttoPoRabacie)//niewyrownane jest
                {
                    // The document's gross total is set to the target so both totals agree with
                    // the reconciled lines.
                    zDok.WartoscBrutto = zDok.WartoscPoRabacieBrutto;
                    decimal _raznicaWBruttto = zDok.WartoscPoRabacieBrutto - bruttoPoRabacie;
                    decimal r;
                    // First choice is a line with no discount and quantity 1. For a negative gap
                    // its price must be larger than the gap's magnitude, so the adjusted price
                    // stays positive.
                    dok_line produktKP = zDok.Linie.Cast<bralaVik.web.dok_line>().Where(a => (a.Rabat == "0" || string.IsNullOrEmpty(a.Rabat)) && (a.Ilosc == 1 && (_raznicaWBruttto > 0 || (a.CenaBrutto > _raznicaWBruttto * (-1))))).FirstOrDefault();
                    if (produktKP == null)//nie znalzło takiego wiec szukamy nw gdzie na ujemną różncie nastąpi przekręcenie cena/usługa
                    {
                        // Fallback drops the no-discount condition and takes any quantity-1 line
                        // meeting the same price condition.
                        produktKP = zDok.Linie.Cast<bralaVik.web.dok_line>().Where(a => a.Ilosc == 1 && (_raznicaWBruttto > 0 || (a.CenaBrutto > _raznicaWBruttto * (-1)))).FirstOrDefault();
                        if (produktKP != null && bezRabatu)//kompensujemy poprzez dane pozycje
                        {
                            r = 0;
                            // The comma is swapped for a dot and parsed with the invariant
                            // culture, so either separator in Rabat reads the same.
                            decimal.TryParse(produktKP.Rabat.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out r);
                            // Applies the line's own discount to its price, then adds the gap, so
                            // its discounted value moves by exactly the gap.
                            var nowaCena = Math.Round(produktKP.CenaBrutto * (1 - r / 100), 2);
                            nowaCena = nowaCena + _raznicaWBruttto;

                            produktKP.CenaBrutto = Math.Round(nowaCena, 2);
                            produktKP.CenaNetto = Math.Round(produktKP.CenaBrutto / (1 + produktKP.VatW), 4);
                            produktKP.Wartosc = produktKP.CenaNetto * produktKP.Ilosc;
                            produktKP.Rabat = "0";

                            // Every line that still has a discount gets it folded into its price
                            // and Rabat reset to "0". After this branch no line carries a
                            // percentage.
                            foreach (bralaVik.web.dok_line item in zDok.Linie.Cast<bralaVik.web.dok_line>().Where(x => x.Rabat != "0"))
                            {
                                r = 0;
                                decimal.TryParse(item.Rabat.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out r);
                                nowaCena = Math.Round(item.CenaBrutto * (1 - r / 100), 2);                                
                                item.CenaBrutto = Math.Round(nowaCena, 2);
                                item.CenaNetto = Math.Round(item.CenaBrutto / (1 + item.VatW), 4);
                                item.Wartosc = item.CenaNetto * item.Ilosc;
                                item.Rabat = "0";
                            }
                        }
                    }
                    else if (bezRabatu)
                    {
                        // A no-discount, quantity-1 line takes the gap directly in its price; net
                        // and value are rounded to 4 places.
                        produktKP.CenaBrutto = Math.Round(produktKP.CenaBrutto + _raznicaWBruttto, 2);
                        produktKP.CenaNetto = Math.Round(produktKP.CenaBrutto / (1 + produktKP.VatW), 4);
                        produktKP.Wartosc = produktKP.CenaNetto * produktKP.Ilosc;
                    }
                    if (produktKP != null)//kompensujemy poprzez dane pozycje
                    {
                        if (!bezRabatu)
                        {
                            r = 0;
                            decimal.TryParse(produktKP.Rabat.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out r);
                            // Without bezRabatu the line keeps its rate, so the wanted discounted
                            // price is divided back by (1 - r/100). Example: price 50, r 10, gap
                            // 0.90 gives 45 + 0.90 = 45.90, / 0.9 = 51.00.
                            var nowaCena = Math.Round(produktKP.CenaBrutto * (1 - r / 100), 2);
                            nowaCena = nowaCena + _raznicaWBruttto;
                            nowaCena = nowaCena / (1 - decimal.Divide(r, 100));
                            produktKP.CenaBrutto = Math.Round(nowaCena, 2);
                            produktKP.CenaNetto = Math.Round(produktKP.CenaBrutto / (1 + produktKP.VatW), 4);
                            produktKP.Wartosc = produktKP.CenaNetto * produktKP.Ilosc;
                        }
                    }
                    else //trzeba dodać extra pozycje żeby kompensować różnice rabatów
                    {
                        dok_line dodatkowa = null;
                        if (kompensata)
                        {
                            // The compensation line has a fixed 23 % VAT. bruttoJedn here holds
                            // the net amount: a gap of 1.23 gives net 1.00.
                            decimal procVat = new decimal(0.23);
                            decimal bruttoJedn = Math.Round(_raznicaWBruttto / (1 + procVat), 2);
                            // CzyUsluga is true, so later service checks keep this line out of any
                            // percentage discount.
                            dodatkowa = new dok_line()
                            {
                                Aukcja = string.Empty,
                                CenaBrutto = _raznicaWBruttto,
                                Ilosc = 1,
                                CenaNetto = bruttoJedn,
                                VatW = procVat,
                                CenaZakupu = 0,
                                CzyUsluga = true,
                                CzyUslugaJednorazowa = false,
                                Dokument = 0,
                                EAN = string.Empty,
                                Emo_source = 0,
                                ERP_ID = 0,
                                Id = 0,
                                JM = 0,
                                Jms = "szt.",
                                Nazwa = "Kompensata różnicy rabatów",
                                Opis = string.Empty,
                                Pomin = false,
                                Produkt = 0L,
                                Rabat = "0",
                                RabatKwotowy = 0,
                                ShortDescription = string.Empty,
                                Symbol = "Kompensata",
                                Vat = 0,
                                VatS = "23",
                                Wartosc = bruttoJedn//jezeli naliczenie to brutto brac 
                            };
                        }
                        else
                        {
                            // A line is split. One unit is taken off produktOdjac and re-added as
                            // a new line priced to close the gap. If no line qualifies,
                            // produktOdjac is null and the exception is passed on by the outer
                            // catch.
                            dok_line produktOdjac = zDok.Linie.Cast<bralaVik.web.dok_line>().Where(a => { return (_raznicaWBruttto > 0 || (a.CenaBrutto > _raznicaWBruttto * (-1))); }).FirstOrDefault();
                            // One unit is taken from the chosen line before the totals are summed,
                            // so RoznicaDoDodaniaDoRekordu excludes it.
                            produktOdjac.Ilosc = produktOdjac.Ilosc - 1;
                            decimal RoznicaDoDodaniaDoRekordu = 0;
                            foreach (dok_line item in zDok.Linie)
                            {
                                decimal _rabatTemp = 0;
                                if (item.Rabat.Contains(","))
                                {
                                    _rabatTemp = item.Rabat.ToDecimal(",");
                                }
                                else
                                {
                                    _rabatTemp = item.Rabat.ToDecimal(".");
                                }
                                // The discount text is read with whichever separator it contains,
                                // and each line's discounted unit price is rounded to 2 places
                                // before multiplying by quantity.
                                RoznicaDoDodaniaDoRekordu += item.Ilosc * (Math.Round(item.CenaBrutto * (1 - (_rabatTemp / 100)), 2));
                            }
                            r = 0;
                            decimal.TryParse(produktOdjac.Rabat, out r);
                            // The new line's gross price is whatever is left to the target.
                            // Example: a 10.00 line with 3 units and a target of 29.99 leaves
                            // 20.00 after the split, so the new unit costs 9.99.
                            decimal doOdjecia = zDok.WartoscPoRabacieBrutto - RoznicaDoDodaniaDoRekordu;
                            decimal bruttoJedn = Math.Round(doOdjecia / (1 + produktOdjac.VatW), 4);
                            decimal wartosc = bruttoJedn * 1;
                            // The new line copies the identity, VAT and product fields of the
                            // split line but carries no discount and has quantity 1.
                            dodatkowa = new dok_line()
                            {
                                Aukcja = produktOdjac.Aukcja,
                                CenaBrutto = doOdjecia,
                                Ilosc = 1,
                                CenaNetto = bruttoJedn,
                                VatW = produktOdjac.VatW,
                                CenaZakupu = produktOdjac.CenaZakupu,
                                CzyUsluga = produktOdjac.CzyUsluga,
                                CzyUslugaJednorazowa = produktOdjac.CzyUslugaJednorazowa,
                                Dokument = produktOdjac.Dokument,
                                EAN = produktOdjac.EAN,
                                Emo_source = produktOdjac.Emo_source,
                                ERP_ID = produktOdjac.ERP_ID,
                                Id = produktOdjac.Id,
                                JM = produktOdjac.JM,
                                Jms = produktOdjac.Jms,
                                Nazwa = produktOdjac.Nazwa,
                                Opis = produktOdjac.Opis,
                                Pomin = produktOdjac.Pomin,
                                Produkt = produktOdjac.Produkt,
                                Rabat = "0",
                                RabatKwotowy = produktOdjac.RabatKwotowy,
                                ShortDescription = produktOdjac.ShortDescription,
                                Symbol = produktOdjac.Symbol,
                                Vat = produktOdjac.Vat,
                                VatS = produktOdjac.VatS,
                                Wartosc = wartosc//jezeli naliczenie to brutto brac 
                            };
                            // Features of the split line are copied item by item into the new
                            // line's Cechy collection.
                            if (produktOdjac.Cechy.Count > 0)
                            {
                                foreach (object c in produktOdjac.Cechy)
                                {
                                    dodatkowa.Cechy.Add(c);
                                }
                            }
                            List<emo.SharedCode.webAPI.Order.Zestaw> Psety = new List<emo.SharedCode.webAPI.Order.Zestaw>();
                            // Only the first set (Zestaw) of the split line is carried over to the
                            // new line.
                            if (produktOdjac.Zestawy != null && produktOdjac.Zestawy.Count > 0)
                            {
                                emo.SharedCode.webAPI.Order.Zestaw temp = (emo.SharedCode.webAPI.Order.Zestaw)produktOdjac.Zestawy[0];
                                
                                    Psety.Add(temp);

                                foreach (emo.SharedCode.webAPI.Order.Zestaw item in Psety)
                                {
                                    dodatkowa.Zestawy.Add(item);
                                }
                            }
                        }

                        // The added line joins the end of zDok.Linie; zDok is passed by ref, so
                        // the caller sees all changes.
                        zDok.Linie.Add(dodatkowa);
                    }
                }
                #endregion szukanie poza usługami
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true when the service lines alone reach or exceed the discounted gross total,
        /// leaving nothing for goods. Example: target 15 with services worth 20 gives 15 - 20 &lt;=
        /// 0, so true.
        /// </summary>
        private bool CzyRabatPrzekroczy(bralaVik.web.dok zDok)
        {
            decimal _wartoscTemp = 0;
            foreach (bralaVik.web.dok_line item in zDok.Linie)
            {
                if (this.CzyUsluga(item))
                {
                    _wartoscTemp += decimal.Round(decimal.Round(item.CenaBrutto, 2) * item.Ilosc, 2);
                }
            }
            if (zDok.WartoscPoRabacieBrutto-_wartoscTemp > 0 )
            {
                return false;
            }
            else
            {
                return true;
            }
        }
         
        /// <summary>
        /// A line counts as a service if its CzyUsluga flag is set or its Symbol, compared in lower
        /// case, is one of five fixed symbols.
        /// </summary>
        private bool CzyUsluga(bralaVik.web.dok_line produkt)
        {
            var czyUsaluga = false;
            if (produkt.CzyUsluga)
            {
                czyUsaluga = true;
            }
            else
            {
                switch (produkt.Symbol.ToLower())
                {
                    case "koszty dostawy":
                        czyUsaluga = true; break;
                    case "kosztydostawy":
                        czyUsaluga = true; break;
                    case "skleppobranie":
                        czyUsaluga = true; break;
                    case "skleponline":
                        czyUsaluga = true; break;
                    case "rabat":
                        czyUsaluga = true; break;
                    default:
                        czyUsaluga = false; break;
                }
            }

            return czyUsaluga;
        }
        /// <summary>
        /// Asks the ERP-specific product handler from Fabryka whether the symbol is a service,
        /// searching by the given field in the given warehouse. The handler uses the passed
        /// connection, transaction and API URL.
        /// </summary>
        private bool CzyUsluga(bralaVik.web.dok_line produkt, string  poCzymSzukac,int magazyn, int program ,object Conn, object Trans, object UrlAPI)
        {
            iProdukty produkty = Fabryka.GetProdukt(program);
            produkty.Conn = Conn;
            produkty.Trans = Trans;
            produkty.UrlAPI = UrlAPI;
            return produkty.CzyUsluga(produkt.Symbol, poCzymSzukac, magazyn);
        }
        /// <summary>
        /// The result comes entirely from the handler's SzukajEAN call on the given warehouse.
        /// </summary>
        private SearchSKU SearchEAN(string EAN, int magazyn, int program, object Conn, object Trans, object UrlAPI)
        {
            SearchSKU produkt = new SearchSKU();
            produkt.Id = 0;
            produkt.Symbol = string.Empty;
            iProdukty produkty = Fabryka.GetProdukt(program);
            produkty.Conn = Conn;
            produkty.Trans = Trans;
            produkty.UrlAPI = UrlAPI;
            return produkty.SzukajEAN(EAN, magazyn);

        }
        #endregion rabaty

        /// <summary>
        /// Sums weight times digit over every character except the last, which is the check digit.
        /// A non-digit makes int.Parse throw.
        /// </summary>
        private static int CalculateControlSum(string input, int[] weights, int offset = 0)
        {
            var result = 0;
            for (var i = 0; i < input.Length - 1; i++)
            {
                result += weights[i + offset] * int.Parse(input[i].ToString());
            }

            return result;
        }

        // Opracowane dla NIP złożonego z 10 znaków (bez kresek itp.)
        public static bool IsValidNIP(string input)
        {
            // Any exception, including a non-digit character or a null input reaching
            // input.Length, ends in the catch and gives false.
            var result = false;
            try
            {
                // Ten identical digits are rejected before the checksum is tried.
                var notComp = input == "0000000000" || input == "1111111111" ||
                              input == "2222222222" || input == "3333333333" ||
                              input == "4444444444" || input == "5555555555" ||
                              input == "6666666666" || input == "7777777777" ||
                              input == "8888888888" || input == "9999999999";
                if (notComp) return false;
                // Weighted sum mod 11 must equal the last digit. Example: digits 1,2,3,4,5,6,3,2,1
                // give 6+10+21+8+15+24+15+12+7 = 118, and 118 % 11 = 8, so the tenth digit must be
                // 8.
                var weights = new[] { 6, 5, 7, 2, 3, 4, 5, 6, 7 };
                if (input.Length != 10) return result;
                var rest = CalculateControlSum(input, weights) % 11;
                // A remainder of 10 cannot equal a single check digit, so such numbers are always
                // invalid.
                if (rest == 10) return result;
                var control = int.Parse(input[input.Length - 1].ToString());
                result = rest == control;
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Matches the symbol case-sensitively. Unlike the dok_line overload, it also accepts the
        /// delivery-cost variants with a VAT suffix (5, 8, 23).
        /// </summary>
        private bool CzyUsluga(string _symbol)
        {
            var czyUsaluga = false;
           
                switch (_symbol)
                {
                    case "koszty dostawy": 
                    case "koszty dostawy 5":
                    case "koszty dostawy 8":
                    case "koszty dostawy 23":
                        czyUsaluga = true; break;
                    case "kosztydostawy":
                        czyUsaluga = true; break;
                    case "skleppobranie":
                        czyUsaluga = true; break;
                    case "skleponline":
                        czyUsaluga = true; break;
                    case "rabat":
                        czyUsaluga = true; break;
                    default:
                        czyUsaluga = false; break;
                }
      

            return czyUsaluga;
        }
         
        /// <summary>
        /// Returns the order's flag as read by the program-specific order handler for d.DokId.
        /// </summary>
        public int GetFlag(iConnection Conn, DaneInputFlag d)
        {
            IZamowienia zamowienia = Fabryka.GetZamowienia(d.IdProgramu);
            zamowienia.Conn = Conn.Dane.Conn;
            zamowienia.Trans = Conn.Dane.Trans;
            zamowienia.UrlAPI = Conn.Dane.UrlAPI;
            zamowienia.ConnectionInfo = ConnectionInfo;
            return zamowienia.GetFlag(d.DokId);
        }
        
        /// <summary>
        /// On success o gets the document id and the number the handler returns. On failure only
        /// ErrMsg is set and o stays a fresh DaneOut.
        /// </summary>
        public bool ZmienFlage(iConnection Conn, DaneInputFlag d, out DaneOut o)
        {
            o = new DaneOut();
            bool result = true;
            IZamowienia zamowienia = Fabryka.GetZamowienia(d.IdProgramu);
            zamowienia.Conn = Conn.Dane.Conn;
            zamowienia.Trans = Conn.Dane.Trans;
            zamowienia.UrlAPI = Conn.Dane.UrlAPI;
            zamowienia.ConnectionInfo = ConnectionInfo;
            string numer = string.Empty;
            if (zamowienia.ZmienFlage(d.DokId, d.Status,d.IdUstawienia,d.IdUzytkownika, d.Dostawa, d.Platnosc, d.Flaga,string.Empty, out numer))
            {
                result = true;
                o.Id = d.DokId;
                o.Numer = numer;
            }
            else
            {
                this.ErrMsg = zamowienia.ErrMsg;
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Prints through the program's invoice handler; the Message is returned as the handler
        /// produced it.
        /// </summary>
        public lormeVan.Set.Faktury.Message OrderPrint(iConnection Conn, int IdProgram, lormeVan.Set.Faktury.IvoicePrintInput input)
        {
            IFaktura faktura = Fabryka.GetInvoice(IdProgram);
            faktura.Conn = Conn.Dane.Conn;
            faktura.Trans = Conn.Dane.Trans;
            faktura.ConnectionInfo = ConnectionInfo;
            faktura.UrlAPI = Conn.Dane.UrlAPI;
           return faktura.PrintInvoice(input);
        }
        /// <summary>
        /// Same flow as ZmienFlage, but passes the whole SetPaczka to the handler to store a
        /// shipment number.
        /// </summary>
        public bool ZmienNumerPrzesylki(iConnection Conn, SetPaczka d, out DaneOut o)
        {
            o = new DaneOut();
            bool result = true;
            IZamowienia zamowienia = Fabryka.GetZamowienia(d.IdProgramu);
            zamowienia.Conn = Conn.Dane.Conn;
            zamowienia.Trans = Conn.Dane.Trans;
            zamowienia.UrlAPI = Conn.Dane.UrlAPI;
            zamowienia.ConnectionInfo = ConnectionInfo;
            string numer = string.Empty;
           if( zamowienia.ZmienNumerPrzesylki(d, out numer))
            {
                result = true;
                o.Id = d.DokId;
                o.Numer = numer;
            }
            else
            {
                this.ErrMsg = zamowienia.ErrMsg;
                result = false;
            }

            return result;
        }
        /// <summary>
        /// Only the result and, on failure, ErrMsg are produced; there is no output object.
        /// </summary>
        public bool ZmienStatusERP(iConnection Conn, DaneInputStatsERP d)
        {
            bool result = true;
            IZamowienia zamowienia = Fabryka.GetZamowienia(d.IdProgramu);
            zamowienia.Conn = Conn.Dane.Conn;
            zamowienia.Trans = Conn.Dane.Trans;
            zamowienia.UrlAPI = Conn.Dane.UrlAPI;
            zamowienia.ConnectionInfo = ConnectionInfo;
            if (zamowienia.ZmienStatusERP(d.DokId, d.Status))
            {
                result = true;
               
            }
            else
            {
                this.ErrMsg = zamowienia.ErrMsg;
                result = false;
            }

            return result;
        }
        /// <summary>
        /// The payment state and transaction id are written as custom fields (Uwagi) for the given
        /// settings. This needs a SqlConnection and a SqlTransaction, so Conn.Dane.Trans must be of
        /// that type.
        /// </summary>
        public bool ZmienPlatnosc(iConnection Conn, DaneInputPlatnosc d, out DaneOut o)
        {
            o = new DaneOut();
            bool result = true;
            IZamowienia zamowienia = Fabryka.GetZamowienia(d.IdProgramu);
            zamowienia.Conn = Conn.Dane.Conn;
            zamowienia.Trans = Conn.Dane.Trans;
            zamowienia.UrlAPI = Conn.Dane.UrlAPI;
            zamowienia.ConnectionInfo = ConnectionInfo;
            string numer = string.Empty;


            var uwagiWlasne = new Uwagi(Conn.GetSQLConnORG(), (SqlTransaction)Conn.Dane.Trans, d.IdUstawienia, Conn.Dane.EmoDB);
            uwagiWlasne.DodajElement("Zapłacono", d.Platnosc.ToString());
            uwagiWlasne.DodajElement("Transakcja płatności", d.PlatnoscTransakcja);
            uwagiWlasne.Stworz(d.IdUstawienia, false);
            // When no custom payment fields are configured, the handler is not called. The method
            // still returns true, with ErrMsg set to a message and o left empty.
            if (uwagiWlasne.UwagiPoleWlasne.Count > 0)
            {
                if (zamowienia.ZmienPlatnosc(d.DokId, uwagiWlasne.UwagiPoleWlasne, out numer))
                {
                    result = true;
                    o.Id = d.DokId;
                    o.Numer = numer;

                }
                else
                {
                    this.ErrMsg = zamowienia.ErrMsg;
                    result = false;
                }
            }
            else
            {
                this.ErrMsg = "Brak skonfigurowanych pół własnych dla płatności";
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Returns the maximum length of the field used for product lookup for each program. For
        /// Subiekt GT and Navireo it is read from the column definition of tw__Towar. If the query fails or the
        /// column is missing, the default is 20.
        /// </summary>
        private int GetSymbolLength(int program, string poczymSzukac, object _conn, object _trans)
        {
            // Nexo uses a fixed length of 64.
            if (program == bralaVik.Programy.ERP.Nexo)
            {
                return 64;
            }
            if (program == bralaVik.Programy.ERP.SubiektGT || program == bralaVik.Programy.ERP.Navireo)
            {
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = (SqlConnection)_conn;
                    if (_trans != null)
                    {
                        cmd.Transaction = (SqlTransaction)_trans;
                    }
                    // Reads max_length of the column named poczymSzukac in table tw__Towar through
                    // the given connection and transaction. A null column name is sent as DBNull.
                    cmd.CommandText = "Select c.max_length from sys.columns c Inner JOIN sys.objects o on(c.object_id = o.object_id) where c.name = @nazwaKolumny and o.name = 'tw__Towar' ";
                    cmd.Parameters.AddWithValue("@nazwaKolumny", (object)poczymSzukac ?? DBNull.Value);
                    var l =cmd.ExecuteScalar();
                    // A value that does not parse as int yields 0; no row yields 20, and any query
                    // error also yields 20.
                    if (l != null)
                    {int r = 0;
                        int.TryParse(l.ToString(), out r);
                    return r;
                    }
                    else
                    {
                        return 20;
                    }
                }
                catch
                {
                    return 20;
                }
                finally
                {
                }
            }
            // WFMAG has a special length of 230 only for the producer-index column; every other
            // case falls back to 20.
            if (program == bralaVik.Programy.ERP.WFMAG && poczymSzukac== "ARTYKUL.INDEKS_PRODUCENTA")
            {
                return 230;
            }
            return 20;
        }
       

        /// <summary>
        /// Only a positive foreign key is checked against the ERP; otherwise the order counts as
        /// not completed without calling the handler.
        /// </summary>
        public bool IsCompleted(bralaVik.web.dok zDok, iConnection Conn, DaneInput d)
        {
            int idOrder = IntHelper.ParseString(zDok.KluczObcy);
            if (idOrder  > 0)
            {
                IZamowienia zamowienia = Fabryka.GetZamowienia(d.IdProgramu);
                zamowienia.Conn = Conn.Dane.Conn;
                zamowienia.Trans = Conn.Dane.Trans;
                zamowienia.UrlAPI = Conn.Dane.UrlAPI;
                zamowienia.ConnectionInfo = ConnectionInfo;
                // With CzyPrefiks the number is used as is. Otherwise a non-blank SubPrefiksNazwa
                // is appended after a slash: number "ZK 12" with sub-prefix "A" gives "ZK 12/A".
                string sDoc = (d.CzyPrefiks) ? zDok.Numer : (!string.IsNullOrWhiteSpace(d.SubPrefiksNazwa) ? $"{zDok.Numer}/{d.SubPrefiksNazwa}" : zDok.Numer);

                if (zamowienia.IsCompleted(idOrder, sDoc))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {

                return false;
            }
        }

        #region log

        /// <summary>
        /// Writes only when logging is switched on and a log object exists; the entry type defaults
        /// to Error.
        /// </summary>
        private void AddLogMessage(string description, EventLogHelper evLog, bool saveLog, EventType type = EventType.Error)
        {
            if (saveLog && evLog != null)
            {
                evLog.WriteEntry(description, type);
            }
        }
        #endregion log
        /// <summary>
        /// Builds a stable key from the order id and the e-mail, trimmed and lower-cased, so
        /// e-mails differing only in case or surrounding spaces give the same key.
        /// </summary>
        private static string MakeKey(long orderId, string email)
        {
            var e = (email ?? "").Trim().ToLowerInvariant();
            var s = (orderId.ToString() + "|" + e);
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                var b = System.Text.Encoding.UTF8.GetBytes(s);
                var h = sha.ComputeHash(b);
                // SHA-256 yields 32 bytes, which is 44 Base64 characters with one "="; after
                // trimming, the URL-safe key is 43 characters.
                return Convert.ToBase64String(h).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }

    }
}
