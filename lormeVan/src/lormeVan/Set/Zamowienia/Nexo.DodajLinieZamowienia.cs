/*
 * Puts a shop order's lines onto an order document and adds up the net, VAT, gross and
 * goods-quantity totals of the positions it writes or updates. It first expands kits and assembles
 * kits, then, when an existing order is being updated, matches each current position to an
 * incoming line and updates or removes it. Every remaining line is checked against inactive
 * products, resolved to a product, given a VAT rate, created, swapped for a substitute and added
 * as a priced position. Finally it appends the skipped and substituted bookkeeping lines to the
 * shared NoweLinie list. A failure sets ErrMsg and usually EventID, and the method returns false.
 */
using System;
using InsERT.Moria.Narzedzia;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Sfera;
using InsERT.Moria.ModelDanych;
using System.Collections.Generic;
using InsERT.Moria.Dokumenty.Logistyka;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;
using InsERT.Moria.Klienci;
using System.Security.Cryptography;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using Newtonsoft.Json;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Returns true on success and fills wyjscie with totals. Prices are taken as gross when
        /// Ustawienia.CzyBrutto is set and as net otherwise. rezerwacja above zero turns on stock
        /// reservation. kraj is the delivery country id. veriefiedVIES, deliveryToPoland and
        /// isCompany choose the VAT rule. isUpdated together with withoutRemoveLines turns on
        /// matching against positions already on the document. orderMultiWarehouse allows a
        /// fallback warehouse.
        /// </summary>
        private bool DodajLinie(IZamowienieOdKlienta dok, List<Linia> Linie, Opcje.Linia Ustawienia, long dokumentSklepId, out Wartosci wyjscie, decimal totalWithRabat, bool kompensata, int rezerwacja, List<VatMap> VatMaps, int kraj, bool isUpdated, bool withoutRemoveLines, string guid, bool? veriefiedVIES, bool? deliveryToPoland, bool isCompany, bool orderMultiWarehouse)
        {
            // The outputs are reset first, so a call that returns early still leaves zero totals
            // and an empty message.
            wyjscie = new Wartosci();
            ErrMsg = string.Empty;
            // f stays true unless one of the two catch blocks clears it. Every early return gives
            // false directly and skips the post-processing at the end.
            var f = true;
            // iL is never changed, so every SzukajSymbolu and DodajProdukt call receives 1.
            var iL = 1;
            ErrMsg = string.Empty;
            // NoweLinie is a class field. Later steps and the final bookkeeping work on it, not on
            // the Linie parameter.
            NoweLinie = new List<Linia>();
            if (Ustawienia.rozbijKomplet)
            {
                // Kit expansion replaces the incoming list with component lines. RozbijKomplety
                // reports problems through ErrMsg rather than by throwing, which is why ErrMsg is
                // checked afterwards.
                NoweLinie = RozbijKomplety(Linie, Ustawienia);
                if (Ustawienia.KompletMergeLines)
                {
                    // Merging is optional and runs only on the expanded list.
                    NoweLinie = ImportDokumentu.MergeLinie(NoweLinie);
                }
                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    // EventID 24 marks a kit-expansion failure.
                    EventID = 24;
                    return false;
                }
            }
            else
            {
                // Without expansion NoweLinie is the very same list object as Linie, so flags set
                // on its lines are also seen through Linie.
                NoweLinie = Linie;
            }
            if (Ustawienia.MontazKompletow)
            {
                // Kit assembly is given the original Linie, not the expanded list. Like expansion,
                // it reports failure only through ErrMsg, here with EventID 23.
                MontazKompletow(Linie, Ustawienia, dokumentSklepId, guid);
                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    EventID = 23;
                    return false;
                }
            }

            // Lines are processed only while no message is pending. The else branch returns false
            // without setting an EventID.
            if (ErrMsg == string.Empty)
            {
                IAsortymenty asortymenty = null;
                try
                {
                    Asortyment item = null;

                    // This reconciliation runs only when an existing order is updated without
                    // wiping its positions. Positions are matched to incoming lines instead of
                    // being re-added.
                    if (isUpdated && withoutRemoveLines)
                    {
                        // The loop walks a snapshot of the positions, so positions can be removed
                        // inside the loop.
                        foreach (PozycjaDokumentu xLine in dok.Dokument.Pozycje.ToList())
                        {
                            // Candidates are lines matched through a positive
                            // LiniaDokumentuZrodlowegoId. Lines with Id 0 also match when they
                            // carry the position's product symbol, ignoring case and surrounding
                            // spaces, and when IlePozostalo still equals Ilosc.
                            var line = NoweLinie.Where(a => (a.Id == (xLine.Zrodlo.LiniaDokumentuZrodlowego != null && xLine.Zrodlo.LiniaDokumentuZrodlowego.Id > 0 && a.LiniaDokumentuZrodlowegoId == 0 ? xLine.Zrodlo.LiniaDokumentuZrodlowego.Id : a.LiniaDokumentuZrodlowegoId) && a.LiniaDokumentuZrodlowegoId > 0) || (a.Id == 0 && xLine.AsortymentAktualny.Symbol.ToLower().Trim() == a.Symbol.ToLower().Trim() && a.IlePozostalo == a.Ilosc)).ToList();
                            Linia findLine = null;
                            if (line.Count == 1)
                            {
                                // A single candidate is used only if no earlier position has
                                // already claimed it.
                                findLine = line.Where(a => a.IsUpdated == false).FirstOrDefault();
                            }
                            else
                            {
                                // With several candidates, a line with no source-line id whose Id
                                // equals the position's source line id is preferred. Otherwise the
                                // first unclaimed candidate is taken.
                                findLine = line.Where(a => (a.LiniaDokumentuZrodlowegoId == 0 && a.Id == ((xLine.Zrodlo.LiniaDokumentuZrodlowego != null && xLine.Zrodlo.LiniaDokumentuZrodlowego.Id > 0) ? xLine.Zrodlo.LiniaDokumentuZrodlowego.Id : a.LiniaDokumentuZrodlowegoId))).FirstOrDefault();
                                if (findLine == null)
                                {
                                    findLine = line.Where(a => a.IsUpdated == false).FirstOrDefault();
                                }
                            }
                            if (findLine != null)
                            {
                                // The matched line's quantity overwrites the position's quantity
                                // before the reservation is raised, so the reservation follows the
                                // new quantity.
                                xLine.Ilosc = findLine.Ilosc;

                                if (rezerwacja > 0)
                                    dok.ObslugaRezerwacji.ZwiekszRezerwacjeDoMaksimum(xLine);

                                decimal newprice = 0;
                                decimal newpriceb = 0;
                                decimal newsprice = 0;
                                decimal newspriceb = 0;

                                // In the update path the VAT rate is the product's current sales
                                // rate. The VAT mapping used for new lines is not applied here.
                                if (Ustawienia.CzyBrutto)
                                {
                                    // Gross mode: the gross price is rounded, then the net price
                                    // is derived from it. For example, 123.00 at a rate of 0.23
                                    // gives 123.00 / 1.23 = 100.00 net.
                                    newpriceb = Math.Round((findLine.CenaBrutto), 2);
                                    newprice = Math.Round((newpriceb / ((decimal)1 + xLine.AsortymentAktualny.StawkaVatSprzedaz.Stawka)), 2);
                                }
                                else
                                {
                                    newprice = Math.Round((findLine.CenaNetto), 2);
                                    // Net mode: the gross price is derived from the net price. For
                                    // example, 100.00 at 0.23 gives 123.00.
                                    newpriceb = Math.Round((newprice * (1 + xLine.AsortymentAktualny.StawkaVatSprzedaz.Stawka)), 2);
                                }

                                if (Ustawienia.RabatUst)
                                {
                                    // With RabatUst on, the customer's discount replaces the
                                    // line's own discount, and the line object is changed too.
                                    findLine.Rabat = GetRabatKontrahenata(Ustawienia.Kontrahent);
                                }

                                if (findLine.Rabat > 0)
                                {
                                    // Rabat is a percentage. With 10, net 100.00 becomes 90.00 and
                                    // gross 123.00 becomes 110.70, each rounded separately.
                                    newsprice = Math.Round((newprice - (newprice * (findLine.Rabat / 100))), 2);
                                    newspriceb = Math.Round((newpriceb - (newpriceb * (findLine.Rabat / 100))), 2);
                                }
                                else
                                {
                                    newsprice = newprice;
                                    newspriceb = newpriceb;
                                }

                                if (Ustawienia.CzyBrutto)
                                {
                                    // Prices are written only in the configured mode, and only
                                    // when either value differs, so positions whose prices are
                                    // unchanged are not touched.
                                    if ((newpriceb != xLine.Cena.BruttoPrzedRabatem) || (newspriceb != xLine.Cena.BruttoPoRabacie))
                                    {
                                        xLine.Cena.BruttoPrzedRabatem = newpriceb;
                                        xLine.Cena.BruttoPoRabacie = newspriceb;
                                    }
                                }
                                else
                                {
                                    if ((newprice != xLine.Cena.NettoPrzedRabatem) || (newsprice != xLine.Cena.NettoPoRabacie))
                                    {
                                        xLine.Cena.NettoPrzedRabatem = newprice;
                                        xLine.Cena.NettoPoRabacie = newsprice;
                                    }
                                }

                                // Totals are rounded per line. Net 90.00, gross 110.70 and
                                // quantity 2 add 41.40 VAT, 180.00 net and 221.40 gross.
                                wyjscie.Vat += Math.Round((newspriceb - newsprice) * xLine.Ilosc, 2);
                                wyjscie.Netto += Math.Round(newsprice * xLine.Ilosc, 2);
                                wyjscie.Brutto += Math.Round(newspriceb * xLine.Ilosc, 2);
                            }
                            else
                            {
                                // When no line matches, the reservation is released before the
                                // position is removed from the document.
                                dok.ObslugaRezerwacji.ZwolnijRezerwacje(xLine);
                                dok.Dokument.Pozycje.Remove(xLine);
                            }

                            // Only a goods position kept for a shop line adds its quantity to
                            // SumaIlosci; a removed one adds nothing.
                            if (findLine != null && !xLine.RodzajAsortymentu.CzyUsluga())
                            {
                                wyjscie.SumaIlosci += xLine.Ilosc;
                            }

                            // Marking the line as updated stops later positions from claiming it.
                            // It also makes the add loop below skip it, so it is not added twice.
                            if (findLine != null)
                                findLine.IsUpdated = true;

                        }
                    }

                    // The product service comes from the Conn handle and is used for searching,
                    // substitutes and the inactive list.
                    asortymenty = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();

                    // Only inactive products are loaded, once. A line whose symbol matches one of
                    // them is refused.
                    var wszystkie = asortymenty.Dane.Nieaktywne().ToList();

                    var panstwa = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Klienci.IPanstwa>();
                    var p = panstwa.Dane.Wszystkie().Where(a => a.Id == kraj).FirstOrDefault();
                    // An unknown country id falls back to Poland.
                    if (p == null) p = panstwa.DaneDomyslne.PL;

                    // vatFromSubiekt is declared once for the whole loop. A value set while
                    // handling one line stays for later lines until it is assigned again.
                    bool vatFromSubiekt = false;

                    // Lines flagged Pomin and lines already reconciled above are left out.
                    foreach (Linia itm in NoweLinie.Where(a => a.Pomin == false && !a.IsUpdated))
                    {
                        // A symbol not found among inactive products lets the line through.
                        // Otherwise the else branch refuses it with EventID 16.
                        if (wszystkie.Where(a => a.Symbol.ToLower().Trim() == itm.Symbol.ToLower().Trim()).FirstOrDefault() == null)
                        {
                            try
                            {
                                bool wynikSzukania = false;
                                string infoSzukania = string.Empty;
                                // SzukajSymbolu may return null. Its search flag and info text are
                                // passed on to DodajProdukt if the product has to be created.
                                item = SzukajSymbolu(iL, itm, asortymenty, Ustawienia, out wynikSzukania, out infoSzukania);

                                StawkaVat iVA = null;
                                bool doMaping = false;
                                // Delivery to Poland takes the product's own sales rate. doMaping
                                // then blocks the VAT-map lookup further down.
                                if(deliveryToPoland!=null && deliveryToPoland==true)
                                {
                                    //if delivery to Poland, set vat from product
                                    if(item!=null && item.StawkaVatSprzedaz != null)
                                    {
                                        iVA = item.StawkaVatSprzedaz;
                                        doMaping = true;
                                    }
                                }
                                else if (
                                (veriefiedVIES != null && veriefiedVIES == false) &&
                                isCompany
                                )
                                {
                                    // A company that failed VIES verification starts from the
                                    // product's rate. A mapped rate replaces it when one exists.
                                    if (iVA == null && item != null)
                                    {
                                        iVA = item.StawkaVatSprzedaz;
                                    }
                                    // A map entry matches on the line's VAT text, with "zw."
                                    // treated as "zw". Any "zw" variant matches a "zw" entry, "ue"
                                    // matches "ue", and an empty text matches " -1". Entries with
                                    // an empty NewVAT or "0" are ignored.
                                    VatMap _m = VatMaps.Where(a => (!string.IsNullOrEmpty(a.VAT) && !string.IsNullOrEmpty(a.NewVAT) && a.NewVAT != "0" && (a.VAT.ToLower().Replace("zw.", "zw") == itm.VatS.ToLower() || (a.VAT.ToLower().Replace("zw.", "zw") == "zw" && itm.VatS.ToLower().Contains("zw")) || (itm.VatS == "ue" && a.VAT == "ue") || (string.IsNullOrEmpty(itm.VatS) && a.VAT == " -1")))).FirstOrDefault();
                                    if (_m != null)
                                    {
                                        // new Guid throws on a NewVAT that is not a GUID. The
                                        // per-line catch below turns that into a product error.
                                        iVA = getVAT(new Guid(_m.NewVAT), (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                    }
                                    doMaping = true;
                                }
                                else
                                {
                                    bool vatZaladowany = false;
                                    // The product's rate is taken only for Polish delivery, when
                                    // the GT option is on or the line's numeric rate is 0, and
                                    // only if a product was found.
                                    if (panstwa.DaneDomyslne.PL.Id == p.Id)
                                    {
                                        if ((Ustawienia.VATzSubiektGT || itm.VatW == 0)) //Jeżeli kraj wysyłki jest Polską to sprawdzamy czy jest ustawiona opcja Subiekt GT lub stawka VAT jest równa 0 wówczas pobieramy stawkę VAT z Subiekta GT
                                        {
                                            if (item != null)
                                            {
                                                vatFromSubiekt = Ustawienia.VATzSubiektGT;
                                                iVA = item.StawkaVatSprzedaz;
                                                // Lines that are deliveries with "koszty" in their
                                                // symbol keep the product's rate.
                                                bool blockSubiektGTVATG = itm.IsDelivery && itm.Symbol.ToLower().Contains("koszty");
                                                if (!Ustawienia.VATzSubiektGT && !blockSubiektGTVATG)
                                                {
                                                    StawkaVat _v = null;
                                                    if (_v == null)
                                                    {
                                                        // With the GT option off, the rate is looked up by
                                                        // the line's VAT text. If the symbol returned
                                                        // differs from that text, the lookup is repeated by
                                                        // the numeric rate VatW.
                                                        _v = getVAT(itm.VatS.Replace("zw.", "zw"), (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                                        if (_v.Symbol.ToLower() != itm.VatS.Replace("zw.", "zw").ToLower())
                                                        {
                                                            _v = getVAT(itm.VatW, (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                                        }

                                                    }

                                                    // The looked-up rate replaces the product's rate
                                                    // only when its Id differs.
                                                    if (_v.Id != iVA.Id)
                                                        iVA = _v;
                                                }
                                                vatZaladowany = true;
                                            }
                                        }
                                    }

                                    // This fallback runs when no rate came from the product: the
                                    // delivery is not to Poland, the options did not apply, or no
                                    // product was found.
                                    if (!vatZaladowany)
                                    {
                                        // RodzajOperacjiVat 2 always uses the "ue" rate. Any other
                                        // positive value uses the line's VAT text.
                                        if (Ustawienia.RodzajOperacjiVat == 2) //reverse charge
                                        {
                                            iVA = getVAT("ue", (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                        }
                                        else if (Ustawienia.RodzajOperacjiVat > 0) //z wyłączeniem polski
                                        {
                                            iVA = getVAT(itm.VatS.Replace("zw.", "zw"), (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                        }
                                        else
                                        {
                                            // A numeric rate of 0 is looked up by its text, so an
                                            // exempt rate is not confused with a zero rate.
                                            if (itm.VatW == 0) //zw.
                                            {
                                                iVA = getVAT(itm.VatS.Replace("zw.", "zw"), (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                            }

                                            // For a foreign country the rate is looked up by
                                            // number within that country, overriding the text
                                            // lookup above.
                                            if (panstwa.DaneDomyslne.PL.Id != p.Id)
                                            {
                                                iVA = getVAT(itm.VatW, p, (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                            }

                                            // The last resort is a lookup by the numeric rate
                                            // alone.
                                            if (iVA == null)
                                            {
                                                iVA = getVAT(Convert.ToDecimal(itm.VatW), (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                            }
                                        }
                                    }
                                }

                                // The generic map applies only when neither special VAT rule ran
                                // and a rate was found.
                                if (!doMaping && VatMaps != null && VatMaps.Count > 0 && iVA != null)
                                {
                                    //Należy sprawdzić czy przypadkiem w mapie VATów nie ma konkretnego automatu powiązanego z nową stawką
                                    VatMap vm = VatMaps.Where(a => (a.VAT != null && a.NewVAT != null && a.NewVAT != "0" && a.VAT == Convert.ToInt32(iVA.Stawka * 100).ToString() && vatFromSubiekt == false)).FirstOrDefault();

                                    if (vm != null)
                                    {
                                        Guid gVat;
                                        // A NewVAT that is not a GUID stops the whole order with
                                        // EventID 17 and names the offending product.
                                        if (Guid.TryParse(vm.NewVAT, out gVat))
                                        {
                                            iVA = getVAT(new Guid(vm.NewVAT), (Uchwyt)Conn, Ustawienia.IsInactiveVAT);
                                        }
                                        else
                                        {
                                            this.ErrMsg = $"Błędnie ustawiona stawka VAT w mapie VATów dla produktu o symbolu: *{itm.Symbol}*, ustawiona stawka : *{vm.NewVAT}*";
                                            this.EventID = 17;
                                            return false;
                                        }
                                    }
                                }

                                // A missing product is created only when the line is not a one-off
                                // service and the one-off-service fallback is off.
                                if (item == null && !itm.CzyUslugaJednorazowa)
                                {
                                    if (!Ustawienia.UslugaJednorazowaJezeliNieMa)
                                    {
                                        if (item == null && !Ustawienia.niedodawajProZam)
                                        {
                                            // DodajProdukt sets item to the new product. Its
                                            // failure ends the method with whatever message it
                                            // left.
                                            if (!DodajProdukt(iL, iVA, wynikSzukania, infoSzukania, itm, Ustawienia, out item))
                                                return false;
                                        }
                                        else if (item == null && Ustawienia.blokujNowyProdukt)
                                        {
                                            // EventID 5 is raised only when adding products is
                                            // disabled and blocking on new products is also on.
                                            // With adding disabled and no block, item stays null
                                            // and the line is dealt with below.
                                            EventID = 5;
                                            this.ErrMsg = string.Format("Włączono blokadę niedodawania zamówień w przypadku nowego produktu. Symbol: {0}", itm.Symbol);
                                            return false;
                                        }
                                    }
                                }

                                if (Ustawienia.PobierzZamiennik && item != null)
                                {
                                    // A substitute is sought when the product has no stock row in
                                    // the configured warehouse or none available there.
                                    var stanMag = item.StanyMagazynowe.Where(a => a.Magazyn.Id == Ustawienia.Magazyn).FirstOrDefault();
                                    if (stanMag == null || (stanMag != null && stanMag.IloscDostepna <= 0))
                                    {
                                        //mamy szukać zamiennika
                                        var iZam = asortymenty.Dane.Wszystkie().Where(a => a.GrupaZamiennikow == item.GrupaZamiennikow && a.Id != item.Id).SelectMany(a => a.StanyMagazynowe).Where(a => a.IloscDostepna > 0 && a.Magazyn.Id == Ustawienia.Magazyn).OrderByDescending(a => a.IloscDostepna).ToList();
                                        if (iZam != null && iZam.Count > 0)
                                        {
                                            item = iZam.FirstOrDefault().Asortyment;
                                            // The line remembers that it was substituted, and
                                            // which symbol was used, for the swap at the end of
                                            // the method.
                                            itm.IsZamiennik = true;
                                            itm.SymbolZamiennik = item.Symbol;
                                            if (!string.IsNullOrWhiteSpace(Ustawienia.PoleLokalizacja))
                                            {
                                                // The option names one of the eight own fields as
                                                // the location source. Any other text clears the
                                                // location.
                                                switch (Ustawienia.PoleLokalizacja)
                                                {
                                                    case "p.PoleWlasne1":
                                                        itm.Lokalizacja = item.PolaWlasne.PoleWlasne1;
                                                        break;
                                                    case "p.PoleWlasne2":
                                                        itm.Lokalizacja = item.PolaWlasne.PoleWlasne2;
                                                        break;
                                                    case "p.PoleWlasne3":
                                                        itm.Lokalizacja = item.PolaWlasne.PoleWlasne3;
                                                        break;
                                                    case "p.PoleWlasne4":
                                                        itm.Lokalizacja = item.PolaWlasne.PoleWlasne4;
                                                        break;
                                                    case "p.PoleWlasne5":
                                                        itm.Lokalizacja = item.PolaWlasne.PoleWlasne5;
                                                        break;
                                                    case "p.PoleWlasne6":
                                                        itm.Lokalizacja = item.PolaWlasne.PoleWlasne6;
                                                        break;
                                                    case "p.PoleWlasne7":
                                                        itm.Lokalizacja = item.PolaWlasne.PoleWlasne7;
                                                        break;
                                                    case "p.PoleWlasne8":
                                                        itm.Lokalizacja = item.PolaWlasne.PoleWlasne8;
                                                        break;
                                                    default:
                                                        itm.Lokalizacja = string.Empty;
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }


                                //dodanie nowej usługi lub produktu
                                if (itm.CzyUslugaJednorazowa || (Ustawienia.UslugaJednorazowaJezeliNieMa && item == null || item != null))
                                {
                                    decimal newprice = 0;
                                    decimal newpriceb = 0;
                                    decimal newsprice = 0;
                                    decimal newspriceb = 0;

                                    if (Ustawienia.CzyBrutto)
                                    {
                                        newpriceb = Math.Round((itm.CenaBrutto), 2);
                                        // For new lines the gross-to-net split uses the rate
                                        // chosen above, not the product's rate. The arithmetic
                                        // matches the update path.
                                        newprice = Math.Round((newpriceb / ((decimal)1 + iVA.Stawka)), 2);
                                    }
                                    else
                                    {
                                        newprice = Math.Round((itm.CenaNetto), 2);
                                        newpriceb = Math.Round((newprice * (1 + iVA.Stawka)), 2);
                                    }

                                    if (Ustawienia.RabatUst)
                                    {
                                        itm.Rabat = this.GetRabatKontrahenata(Ustawienia.Kontrahent);
                                    }

                                    if (itm.Rabat > 0)
                                    {
                                        newsprice = Math.Round((newprice - (newprice * (itm.Rabat / 100))), 2);
                                        newspriceb = Math.Round((newpriceb - (newpriceb * (itm.Rabat / 100))), 2);
                                    }
                                    else
                                    {
                                        newsprice = newprice;
                                        newspriceb = newpriceb;
                                    }

                                    // Totals are accumulated before the position is created. A
                                    // later failure returns false with the totals already
                                    // increased.
                                    wyjscie.Vat += Math.Round((newspriceb - newsprice) * itm.Ilosc, 2);
                                    wyjscie.Netto += Math.Round(newsprice * itm.Ilosc, 2);
                                    wyjscie.Brutto += Math.Round(newspriceb * itm.Ilosc, 2);

                                    PozycjaDokumentu xLine = null;

                                    // One-off services are added by symbol and name with a unit
                                    // found from the line's unit text.
                                    if (itm.CzyUslugaJednorazowa || (Ustawienia.UslugaJednorazowaJezeliNieMa && item == null))
                                    {
                                        var u = lormeVan.Set.Produkty.Nexo.GetJM(itm.JMs, (Uchwyt)Conn);
                                        if (u == null)
                                        {
                                            ErrMsg = $"Nie znaleziono jednostki miary *{itm.JMs}* dla produktu o symbolu: *{itm.Symbol}*";
                                            EventID = 17;
                                            return false;
                                        }
                                        // An empty symbol is replaced with "Usługa" before the
                                        // position is added.
                                        if (string.IsNullOrEmpty(itm.Symbol))
                                            itm.Symbol = "Usługa";

                                        xLine = dok.Pozycje.Dodaj(itm.Symbol, itm.Nazwa, itm.Ilosc, u, 0, itm.Opis, null);
                                    }
                                    else
                                    {
                                        // Only goods, not services, count toward SumaIlosci.
                                        if (!item.Rodzaj.CzyUsluga())
                                        {
                                            wyjscie.SumaIlosci += itm.Ilosc;
                                        }

                                        // The line's own unit is honoured only when the option to
                                        // use the program's unit is off and the product's sales
                                        // unit symbol differs from it.
                                        if (!Ustawienia.CzyJednostkaSubiekta && item.JednostkaSprzedazy.JednostkaMiary.Symbol.ToLower().Trim() != itm.JMs.ToLower().Trim())
                                        {
                                            // The unit is matched by symbol, ignoring case and
                                            // surrounding spaces. The second search also requires
                                            // "u" in the unit's use flags.
                                            var jmk = item.JednostkiMiar.Where(a => a.JednostkaMiary.Symbol.ToLower().Trim() == itm.JMs.ToLower().Trim()).FirstOrDefault();
                                            if (jmk == null)
                                            {
                                                jmk = item.JednostkiMiar.Where(a => a.JednostkaMiary.Uzycie.Contains("u") && a.JednostkaMiary.Symbol.ToLower().Trim() == itm.JMs.ToLower().Trim()).FirstOrDefault();
                                            }

                                            if (jmk == null)
                                            {
                                                // The first unit the product has is read only to
                                                // name it in the error message. The line is still
                                                // refused with EventID 17.
                                                jmk = item.JednostkiMiar.FirstOrDefault();
                                                if (jmk?.JednostkaMiary != null) ErrMsg = $"Nie znaleziono jednostki miary *{itm.JMs}* dla produktu o symbolu: *{itm.Symbol}*. Dostępna jednostka dla tego produktu w NEXO to:  Symbol *{(jmk?.JednostkaMiary != null ? jmk.JednostkaMiary.Symbol : "-")}*, Nazwa *{(jmk?.JednostkaMiary != null ? jmk.JednostkaMiary.Nazwa : "-")}*";
                                                else ErrMsg = $"Nie znaleziono jednostki miary *{itm.JMs}* dla produktu o symbolu: *{itm.Symbol}*";
                                                EventID = 17;
                                                return false;
                                            }
                                            if (item.Rodzaj.CzyUsluga() && item.Materialy.Count() > 0)
                                            {
                                                // A service with materials is added together with
                                                // its linked positions, in the sales unit. The
                                                // position whose product symbol equals the service's
                                                // symbol is the one priced below.
                                                var _xLine = dok.Pozycje.DodajZPowiazanymi(item, itm.Ilosc, item.JednostkaSprzedazy);
                                                if (_xLine != null)
                                                    xLine = _xLine.Where(a => a.AsortymentAktualny.Symbol.ToLower().Trim() == item.Symbol.ToLower().Trim()).FirstOrDefault();
                                            }
                                            else
                                            {
                                                int addWarehouse = 0;
                                                // With multi-warehouse ordering on, a product that
                                                // has no stock row in the configured warehouse is
                                                // placed in the first warehouse by Order that has
                                                // one. Entries for the configured warehouse id are
                                                // skipped.
                                                if (orderMultiWarehouse && KolejnoscMagazynow != null && KolejnoscMagazynow.Count > 0 && item.StanyMagazynowe.Where(a => a.Magazyn.Id == Ustawienia.Magazyn).FirstOrDefault() == null)
                                                {
                                                    //Magazyn przypisany w opcjach nie istnieje w produkcie, należy spróbować dodać magazyn według kolejności z Opcji
                                                    foreach (var magOrder in KolejnoscMagazynow.Where(a => a.Magazyn != Ustawienia.Magazyn).OrderBy(a => a.Order))
                                                    {
                                                        if (item.StanyMagazynowe.Where(a => a.Magazyn.Id == magOrder.Magazyn).FirstOrDefault() != null)
                                                        {
                                                            addWarehouse = magOrder.Magazyn;
                                                            break;
                                                        }
                                                    }
                                                }

                                                // The position is added in the matched unit. The
                                                // warehouse is changed afterwards only if a fallback
                                                // warehouse was chosen.
                                                xLine = dok.Pozycje.Dodaj(item, itm.Ilosc, jmk);

                                                if (addWarehouse > 0)
                                                {
                                                    // The warehouse object is looked up by id. If it is
                                                    // not found, the position keeps its default
                                                    // warehouse.
                                                    var first = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane.Wszystkie().Where(m => m.Id == addWarehouse).FirstOrDefault();
                                                    if (first != null)
                                                    {
                                                        xLine.Magazyn = first;
                                                    }
                                                }
                                            }

                                            // The chosen rate is written unless the rate came from
                                            // the product through the GT option.
                                            if (!vatFromSubiekt)
                                                xLine.StawkaVat = iVA;
                                        }
                                        else
                                        {
                                            if (item.Rodzaj.CzyUsluga() && item.Materialy.Count() > 0)
                                            {
                                                var _xLine = dok.Pozycje.DodajZPowiazanymi(item, itm.Ilosc, item.JednostkaSprzedazy);
                                                if (_xLine != null)
                                                    xLine = _xLine.Where(a => a.AsortymentAktualny.Symbol.ToLower().Trim() == item.Symbol.ToLower().Trim()).FirstOrDefault();
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // Errors from adding in the sales unit are reported
                                                    // with the symbol, and EventID is left as it was.
                                                    xLine = dok.Pozycje.Dodaj(item, itm.Ilosc, item.JednostkaSprzedazy);
                                                }
                                                catch (Exception ex)
                                                {
                                                    ErrMsg = $"Błąd podczas dodawania produktu o symbolu: *{itm.Symbol}* do zamówienia. Opis: {ex.Message}.";
                                                    return false;
                                                }
                                            }

                                            if (!vatFromSubiekt)
                                                xLine.StawkaVat = iVA;
                                        }
                                    }

                                    if (item != null)
                                    {
                                        // The position's mass is the sales unit's mass times the
                                        // quantity. Waga keeps the per-unit mass, 0 when none is
                                        // set.
                                        xLine.Masa = item.JednostkaSprzedazy.Masa * itm.Ilosc;
                                        itm.Waga = item.JednostkaSprzedazy.Masa.GetValueOrDefault();
                                    }

                                    // A description is copied only for products, because one-off
                                    // services received it when they were added.
                                    if (!string.IsNullOrEmpty(itm.Opis) && item != null) xLine.Opis = itm.Opis;

                                    // Prices are written in the configured mode only, using the
                                    // values computed above.
                                    if (Ustawienia.CzyBrutto)
                                    {
                                        xLine.Cena.BruttoPrzedRabatem = newpriceb;
                                        xLine.Cena.BruttoPoRabacie = newspriceb;
                                    }
                                    else
                                    {
                                        xLine.Cena.NettoPrzedRabatem = newprice;
                                        xLine.Cena.NettoPoRabacie = newsprice;
                                    }

                                    // Reservations are made only for products, never for one-off
                                    // services.
                                    if (rezerwacja > 0 && item != null)
                                        dok.ObslugaRezerwacji.ZwiekszRezerwacjeDoMaksimum(xLine);
                                }
                                else if (!Ustawienia.niedodawajProZam)
                                {
                                    ErrMsg = string.Format("Nie znaleziono produktu. Symbol: *{0}*", itm.Symbol);
                                    EventID = 18;
                                    return false;
                                }
                            }
                            catch (Exception ex)
                            {
                                ErrMsg = $"Produkt o symbolu: *{itm.Symbol}* zwraca błąd. Opis: {ex.Message}.";
                                return false;
                            }
                        }
                        else
                        {
                            ErrMsg = $"Produkt o symbolu: *{itm.Symbol}* jest nieaktywny i nie można dodać go do zamówienia.";
                            EventID = 16;
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    f = false;
                    ErrMsg = ex.Message;
                }
                finally
                {
                    // Only the local reference to the product service is cleared.
                    asortymenty = null;
                }
            }
            else
            {
                // Reached when ErrMsg was already set before line processing began.
                return false;
            }

            // After expansion, every original kit line whose symbol no longer appears in NoweLinie
            // is appended with Pomin set, so it stays in the list without being added again.
            if (Ustawienia.rozbijKomplet)
            {
                foreach (Linia itm in Linie)
                {
                    // Symbols are compared exactly here, with case and spaces significant, unlike
                    // the matching above.
                    if (NoweLinie.Where(a => a.Symbol == itm.Symbol).Count() == 0)
                    {
                        itm.Pomin = true;
                        this.NoweLinie.Add(itm);
                    }
                }
            }

            // For each substituted line, a skipped copy of the original line is appended. The
            // substituted line then has its Symbol and SymbolZamiennik swapped, so Symbol names
            // the product actually used.
            if (Ustawienia.PobierzZamiennik)
            {
                try
                {
                    var symP = new List<string>();
                    foreach (Linia itm in Linie.ToList())
                    {
                        Linia _l = NoweLinie.Where(a => a.Symbol == itm.Symbol && a.IsZamiennik == true).FirstOrDefault();

                        if (_l != null)
                        {
                            // The clone keeps the original symbol and quantity and is flagged
                            // Pomin, so it is not processed again.
                            Linia _nl = Linia.Clone(itm);
                            _nl.Pomin = true;

                            NoweLinie.Add(_nl);
                            var symbVal = itm.Symbol;
                            _l.Symbol = _l.SymbolZamiennik;
                            _l.SymbolZamiennik = symbVal;
                            _l.Lokalizacja = _l.Lokalizacja;

                            symP.Add(_l.SymbolZamiennik);
                        }
                    }

                }
                catch (Exception exit)
                {
                    // A failure here keeps the positions already written but marks the result as
                    // failed.
                    this.ErrMsg = "Błąd przy zamiennikach. Opis: " + exit.Message;
                    f = false;
                }

            }
            // Reaching this point returns true unless one of the catch blocks cleared f.
            return f;
        }
    }
}
