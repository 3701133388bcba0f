/*
 * Adds a shop order's lines as positions on an InsERT Moria sales document and totals their net,
 * VAT and gross values. Optionally, sets are first split into their components. When an existing
 * document is being updated, its current positions are matched to shop lines: matched positions
 * are repriced, unmatched ones are removed, and each consumed line is marked so that it is not
 * added again. Every remaining line gets a product lookup, a VAT rate chosen from several
 * settings, an optional product creation and an optional in-stock substitute, then a price with
 * discount and a unit before it is added to the variant. The fields NoweLinie, ErrMsg, EventID and
 * BlokujNowyProdukt carry the working line list and the outcome to the caller.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Transactions;
using System.Windows.Forms;
using emo;
using valroDex;
using emo.Context;
using bralaVik;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using InsERT;
using InsERT.Mox.Devices;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Narzedzia;
using InsERT.Moria.Sfera;
using Newtonsoft.Json;
using lormeVan;
using lormeVan.Set;
using lormeVan.Set.Produkty;
using lormeVan.Set.Zamowienia;
using erp_api;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        /// <summary>Set when a shop line names a product that is inactive in nexo.</summary>
        private bool BlokujNowyProdukt;

        /// <summary>Position part of a full component id ("document/position"); 0 when it is not a number.</summary>
        private long PelnyIDSkladnikaSplit(string pelnyId)
        {
            long id = 0;
            // Null becomes an empty string, so Split yields one empty element and the parse fails
            // to 0. Example: "1200/7" splits into "1200" and "7", giving 7; "1200/x" gives 0.
            long.TryParse((pelnyId ?? string.Empty).Split('/').Last(), out id);
            return id;
        }

        /// <summary>A symbol with the given ending (e.g. "_H") may repeat the symbol of an inactive product.</summary>
        private bool Symbol(string symbol, string koncowka)
        {
            // A null symbol never matches, and the comparison ignores case, so "abc_h" matches the
            // ending "_H".
            return symbol != null && symbol.EndsWith(koncowka, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A discount read from a text field as a price cut (e.g. -10) is the discount 10.</summary>
        private decimal Obnizka(decimal rabat)
        {
            // Example: -10 becomes 10, and 10 stays 10, so either way of writing the discount
            // gives the same positive percentage.
            return Math.Abs(rabat);
        }

        /// <summary>
        /// Adds the order lines to the sales document and accumulates their net, VAT and gross
        /// totals in wyjscie. It returns false when it stops early, and ErrMsg and sometimes
        /// EventID then say why. An outer exception leaves wynik false, but the trailing set and
        /// substitute steps still run.
        /// </summary>
        private bool DodajLinie(IOferta dok, List<Linia> Linie, Opcje.Linia Ustawienia, long dokumentSklepId, out Wartosci wyjscie, decimal totalWithRabat, bool kompensata, List<VatMap> VatMaps, int kraj, bool isUpdated, bool withoutRemoveLines, bool? veriefiedVIES, bool? deliveryToPoland, bool isCompany, bool orderMultiWarehouse, AspektWariantu aspekt)
        {
            // The cast runs before any try block, so a connection of another type throws straight
            // to the caller instead of setting ErrMsg.
            Uchwyt Conn = (Uchwyt)this.Conn;
            wyjscie = new Wartosci();
            ErrMsg = string.Empty;
            bool wynik = true;
            int lp = 1;
            ErrMsg = string.Empty;
            // NoweLinie is a field, reset on each call so that lines from an earlier document do
            // not carry over into this one.
            NoweLinie = new List<Linia>();
            // RozbijKomplety reports its problems through ErrMsg, so a non-empty ErrMsg after
            // splitting (and the optional merge) stops the call with EventID 24 before the
            // document is touched.
            if (Ustawienia.rozbijKomplet)
            {
                NoweLinie = RozbijKomplety(Linie, Ustawienia);
                if (Ustawienia.KompletMergeLines)
                    NoweLinie = ImportDokumentu.MergeLinie(NoweLinie);

                if (!string.IsNullOrEmpty(ErrMsg))
                {
                    EventID = 24;
                    return false;
                }
            }
            else
            {
                // Without splitting, NoweLinie is the very same list object as Linie, so anything
                // later added to NoweLinie also appears in Linie.
                NoweLinie = Linie;
            }
            Asortyment item = null;
            if (ErrMsg == string.Empty)
            {
                IAsortymenty asortymenty = null;
                try
                {
                    // When updating an existing document without clearing it, each current
                    // position is paired with at most one shop line. A paired position gets the
                    // shop quantity and prices, while an unpaired one is deleted.
                    if (isUpdated && withoutRemoveLines)
                    {
                        foreach (var xLine in dok.Dokument.Pozycje.ToList())
                        {
                            // Candidates must match the symbol, the original quantity, the full
                            // component id and the gross price after discount, and must not
                            // already be consumed by an earlier position.
                            List<Linia> list = NoweLinie.Where(a => a.Symbol == xLine.AsortymentAktualny.Symbol && a.IloscOryginalna == xLine.Ilosc && a.ID_Dokumentu == xLine.PelnyIDSkladnika && xLine.Cena.BruttoPoRabacie == a.CenaBrutto && !a.IsUpdated).ToList();
                            // A single candidate is taken as is. With several candidates, the one
                            // whose ID equals the position part of the component id wins, and
                            // failing that the first whose Cena equals the position's gross price
                            // after discount. Example: candidates with ID 5 and 7 and component id
                            // "300/7" give the line with ID 7. With no candidates the result is
                            // null.
                            var znalezionaLinia = (list.Count == 1 ? list.FirstOrDefault() : list.Where(a => a.ID == PelnyIDSkladnikaSplit(xLine.PelnyIDSkladnika)).FirstOrDefault()) ?? list.Where(a => a.Cena == xLine.Cena.BruttoPoRabacie).FirstOrDefault();
                            if (znalezionaLinia != null)
                            {
                                // Matching used IloscOryginalna, but the position receives the
                                // line's current Ilosc.
                                xLine.Ilosc = znalezionaLinia.Ilosc;
                                decimal cenaBrutto;
                                decimal cenaNetto;
                                decimal cenaNettoPoRabacie;
                                decimal cenaBruttoPoRabacie;
                                // For shop ids 1, 7 and 12 the net price is the base and gross is
                                // derived with the product's sales rate; for other ids gross is
                                // the base. Example: net 100 at rate 0.23 gives gross 123.00, and
                                // gross 123 gives net 100.00.
                                if (dokumentSklepId == 1 || dokumentSklepId == 7 || dokumentSklepId == 12)
                                {
                                    cenaNetto = znalezionaLinia.CenaNetto;
                                    cenaBrutto = Math.Round(cenaNetto * (1 + xLine.AsortymentAktualny.StawkaVatSprzedaz.Stawka), 2);
                                }
                                else
                                {
                                    cenaBrutto = znalezionaLinia.CenaBrutto;
                                    cenaNetto = Math.Round(cenaBrutto / (1 + xLine.AsortymentAktualny.StawkaVatSprzedaz.Stawka), 2);
                                }
                                // With the customer-discount setting on, the contractor's discount
                                // replaces the line's own. In text-field mode, a negative value is
                                // turned positive.
                                if (Ustawienia.RabatUst)
                                {
                                    znalezionaLinia.Rabat = GetRabatKontrahenata(Ustawienia.Kontrahent);
                                    if (Ustawienia.CzyPoleTresc)
                                        znalezionaLinia.Rabat = Obnizka(znalezionaLinia.Rabat);
                                }
                                // Example: net 100 with a discount of 10 becomes 100 - 10 = 90.00,
                                // and gross 123 becomes 110.70. A zero or negative discount leaves
                                // both prices unchanged.
                                if (znalezionaLinia.Rabat > 0)
                                {
                                    cenaNettoPoRabacie = Math.Round(cenaNetto - cenaNetto * znalezionaLinia.Rabat / 100m, 2);
                                    cenaBruttoPoRabacie = Math.Round(cenaBrutto - cenaBrutto * znalezionaLinia.Rabat / 100m, 2);
                                }
                                else
                                {
                                    cenaNettoPoRabacie = cenaNetto;
                                    cenaBruttoPoRabacie = cenaBrutto;
                                }
                                // Unless prices are frozen, only the side that was the base (net
                                // or gross) is written, and only when something differs. With
                                // CzyCenaOryginalna the shop's original price replaces the
                                // computed price before discount.
                                if (!Ustawienia.niePrzeliczajCen)
                                {
                                    if (dokumentSklepId == 1 || dokumentSklepId == 7 || dokumentSklepId == 12)
                                    {
                                        if (cenaNetto != xLine.Cena.NettoPrzedRabatem || cenaNettoPoRabacie != xLine.Cena.NettoPoRabacie || znalezionaLinia.CenaOryginalna != xLine.Cena.NettoPrzedRabatem)
                                        {
                                            xLine.Cena.NettoPrzedRabatem = Ustawienia.CzyCenaOryginalna ? znalezionaLinia.CenaOryginalna : cenaNetto;
                                            xLine.Cena.NettoPoRabacie = cenaNettoPoRabacie;
                                        }
                                    }
                                    else if (cenaBrutto != xLine.Cena.BruttoPrzedRabatem || cenaBruttoPoRabacie != xLine.Cena.BruttoPoRabacie || znalezionaLinia.CenaOryginalna != xLine.Cena.BruttoPrzedRabatem)
                                    {
                                        xLine.Cena.BruttoPrzedRabatem = Ustawienia.CzyCenaOryginalna ? znalezionaLinia.CenaOryginalna : cenaBrutto;
                                        xLine.Cena.BruttoPoRabacie = cenaBruttoPoRabacie;
                                    }
                                }
                                // The purchase price is read back from the position, so with
                                // frozen prices it takes the document's existing net price after
                                // discount.
                                if (Ustawienia.sredniaCenaZakupu)
                                {
                                    xLine.Cena.CenaZakupu = xLine.Cena.NettoPoRabacie;
                                }
                                // Totals use the computed prices even when niePrzeliczajCen left
                                // the document unchanged, and each product is rounded to 2 places
                                // before it is added. Example: net 90, gross 110.70, quantity 3
                                // give Vat 62.10, Netto 270.00 and Brutto 332.10.
                                wyjscie.Vat += Math.Round((cenaBruttoPoRabacie - cenaNettoPoRabacie) * xLine.Ilosc, 2);
                                wyjscie.Netto += Math.Round(cenaNettoPoRabacie * xLine.Ilosc, 2);
                                wyjscie.Brutto += Math.Round(cenaBruttoPoRabacie * xLine.Ilosc, 2);
                            }
                            else
                            {
                                // Removing is possible inside the loop because it walks a ToList
                                // copy of the positions.
                                dok.Dokument.Pozycje.Remove(xLine);
                            }
                            // Only a goods position kept for a shop line counts toward
                            // SumaIlosci; a removed one adds nothing.
                            if (znalezionaLinia != null && !RodzajeAsortymentowExtensions.CzyUsluga(xLine.RodzajAsortymentu))
                            {
                                wyjscie.SumaIlosci += xLine.Ilosc;
                            }

                            // Marking the line as consumed stops a later position from pairing
                            // with it, and makes the new-line loop below skip it.
                            if (znalezionaLinia != null)
                                znalezionaLinia.IsUpdated = true;
                        }
                    }
                    // The inactive products are loaded once per call. The country is found by the
                    // kraj id and falls back to Poland when no country has that id.
                    asortymenty = Conn.PodajObiektTypu<IAsortymenty>();
                    List<Asortyment> nieaktywne = ((IDane<Asortyment>)asortymenty.Dane).Nieaktywne().ToList();
                    IPanstwa panstwa = Conn.PodajObiektTypu<IPanstwa>();
                    Panstwo panstwo = ((IDane<Panstwo>)panstwa.Dane).Wszystkie().Where(a => a.Id == kraj).FirstOrDefault();
                    if (panstwo == null)
                        panstwo = panstwa.DaneDomyslne.PL;

                    // Declared outside the loop, so a value set for one line carries over to the
                    // lines after it.
                    bool VATzSupiekt = false;
                    foreach (Linia itm in NoweLinie.Where(a => !a.Pomin && !a.IsUpdated))
                    {
                        // A line whose symbol belongs to an inactive product adds no position and
                        // no totals, and it only raises BlokujNowyProdukt; symbols ending in "_H"
                        // are exempt.
                        if (nieaktywne.Where(a => a.Symbol == itm.Symbol && !Symbol(itm.Symbol, "_H")).FirstOrDefault() != null)
                        {
                            BlokujNowyProdukt = true;
                            continue;
                        }

                        try
                        {
                            // SzukajSymbolu gives the catalogue product or null. It also gives
                            // zpum and a corrected symbol, which are used only if the product has
                            // to be created.
                            var itemSymbol = SzukajSymbolu(lp, itm, asortymenty, Ustawienia, out bool zpum, out string skorygowanySymbol);
                            item = itemSymbol;
                            StawkaVat iStawkaVat = null;
                            bool stawkaUstalona = false;
                            // This is a company buyer whose VIES check explicitly failed, with
                            // delivery not marked as Poland. It keeps the product's own sales
                            // rate, remapped through VatMaps for the office country code when a
                            // mapping exists. stawkaUstalona stops the second VatMaps pass below.
                            // A product not yet in the catalogue has no rate of its own: it takes
                            // the rate of the shop's values below and is created with it.
                            if (deliveryToPoland != true && veriefiedVIES == false && isCompany && item != null)
                            {
                                if (iStawkaVat == null)
                                    iStawkaVat = item.StawkaVatSprzedaz;
                                var vatMap = VatMaps.Where(a => a.VAT.ToLower() == item.StawkaVatSprzedaz.Symbol.ToLower() && a.CountryISO == Ustawienia.KodKraju).FirstOrDefault();
                                if (vatMap != null)
                                    iStawkaVat = getVAT(new Guid(vatMap.NewVAT), Conn, Ustawienia.IsInactiveVAT);
                                stawkaUstalona = true;
                            }
                            else if(deliveryToPoland == true && item != null)
                            {
                                iStawkaVat = item.StawkaVatSprzedaz;
                                VATzSupiekt = true;
                                stawkaUstalona = true;
                            }
                            else
                            {
                                // For a Polish destination, when VATzSubiektGT is on or the line's
                                // numeric rate is 0, the product's rate is the starting point, and
                                // it may then be replaced by the shop's rate.
                                if (panstwa.DaneDomyslne.PL.Id == panstwo.Id)
                                {
                                    if (Ustawienia.VATzSubiektGT || itm.VatW == 0.0M)
                                    {
                                        if (item != null)
                                        {
                                            VATzSupiekt = Ustawienia.VATzSubiektGT;
                                            iStawkaVat = item.StawkaVatSprzedaz;
                                            bool isDelivery = itm.IsDelivery;
                                            bool flag4 = itm.Symbol.ToLower().Contains("koszty");
                                            bool flag5;
                                            if (Ustawienia.CzyCenaOryginalna)
                                                flag5 = true;
                                            else
                                                flag5 = isDelivery && flag4;

                                            // The shop's rate replaces the product's unless
                                            // VATzSubiektGT is off and flag5 holds. Example: with
                                            // VATzSubiektGT off, a delivery line with the symbol
                                            // "Koszty dostawy" gives flag5 true, so the product's
                                            // rate is kept.
                                            if (!(!Ustawienia.VATzSubiektGT & flag5))
                                            {
                                                StawkaVat vat = null;
                                                if (vat == null)
                                                {
                                                    // The lookup is by the text symbol, with "zw."
                                                    // normalised to "zw". If the rate found has a
                                                    // different symbol (case ignored), the numeric VatW
                                                    // lookup is used instead.
                                                    vat = getVAT(itm.VatS.Replace("zw.", "zw"), Conn, Ustawienia.IsInactiveVAT);
                                                    if (vat.Symbol.ToLower() != itm.VatS.Replace("zw.", "zw").ToLower())
                                                        vat = getVAT(itm.VatW, Conn, Ustawienia.IsInactiveVAT);
                                                }

                                                if (vat.Id != iStawkaVat.Id)
                                                    iStawkaVat = vat;
                                            }
                                        }
                                    }
                                }
                                // This runs after the Polish block and can override its result.
                                // Type 2 forces the "ue" rate, and any other positive type uses
                                // the text symbol. Type 0 or a negative type uses the text symbol
                                // for a numeric rate of 0, uses a country-specific numeric lookup
                                // abroad, and uses a plain numeric lookup when nothing was found.
                                if (Ustawienia.RodzajOperacjiVat == 2)
                                    iStawkaVat = getVAT("ue", Conn, Ustawienia.IsInactiveVAT);
                                else if (Ustawienia.RodzajOperacjiVat > 0)
                                    iStawkaVat = getVAT(itm.VatS.Replace("zw.", "zw"), Conn, Ustawienia.IsInactiveVAT);
                                else
                                {
                                    if (itm.VatW == 0.0M)
                                        iStawkaVat = getVAT(itm.VatS.Replace("zw.", "zw"), Conn, Ustawienia.IsInactiveVAT);
                                    if (panstwa.DaneDomyslne.PL.Id != panstwo.Id)
                                        iStawkaVat = getVAT(itm.VatW, panstwo, Conn, Ustawienia.IsInactiveVAT);
                                    if (iStawkaVat == null)
                                        iStawkaVat = getVAT(Convert.ToDecimal(itm.VatW), Conn, Ustawienia.IsInactiveVAT);
                                }
                            }
                            // The second remapping turns the shop's text symbol into a configured
                            // rate for the office country code. Lines whose rate was fixed above
                            // skip it, and a null or empty map list is ignored.
                            if (!stawkaUstalona && VatMaps != null && VatMaps.Count > 0)
                            {
                                var vatMap = VatMaps.Where(a => a.VAT.ToLower() == itm.VatS.ToLower() && a.CountryISO == Ustawienia.KodKraju).FirstOrDefault();
                                if (vatMap != null)
                                    iStawkaVat = getVAT(new Guid(vatMap.NewVAT), Conn, Ustawienia.IsInactiveVAT);
                            }
                            // A missing product that is not a one-off service is created with the
                            // chosen rate unless niedodawajProZam is set. A creation failure ends
                            // the whole call. With UslugaJednorazowaJezeliNieMa nothing is
                            // created, and the line is added below as a one-off service.
                            if (item == null && !itm.CzyUslugaJednorazowa)
                            {
                                if (!Ustawienia.UslugaJednorazowaJezeliNieMa || item != null)
                                {
                                    if (item == null && !Ustawienia.niedodawajProZam)
                                    {
                                        if (!DodajProdukt(lp, iStawkaVat, zpum, skorygowanySymbol, itm, Ustawienia, out item))
                                            return false;
                                    }
                                    else if (item == null && Ustawienia.blokujNowyProdukt)
                                    {
                                        EventID = 5;
                                        ErrMsg = $"Włączono blokadę niedodawania zamówień w przypadku nowego produktu. Symbol: {itm.Symbol}";
                                        return false;
                                    }
                                }
                            }
                            // A product with no stock record in the configured warehouse, or with
                            // nothing available there, is swapped for another product in the same
                            // non-empty substitute group. The swap takes the product with the most
                            // available stock. Example: stocks A 0, B 3, C 8 select C. Each such
                            // line scans every catalogue product.
                            if (Ustawienia.PobierzZamiennik && item != null)
                            {
                                StanMagazynowy stan = item.StanyMagazynowe.Where(a => a.Magazyn.Id == Ustawienia.Magazyn).FirstOrDefault();
                                if (stan == null || (stan != null && stan.IloscDostepna <= 0M))
                                {
                                    var zamiennik = ((IDane<Asortyment>)asortymenty.Dane).Wszystkie().Where(a => a.GrupaZamiennikow == item.GrupaZamiennikow && item.GrupaZamiennikow != Guid.Empty && a.Id != item.Id).SelectMany(a => a.StanyMagazynowe).Where(a => a.IloscDostepna > 0M && a.Magazyn.Id == Ustawienia.Magazyn).OrderByDescending(a => a.IloscDostepna).ToList();
                                    if (zamiennik != null && zamiennik.Count > 0)
                                    {
                                        // IsZamiennik and SymbolZamiennik drive the symbol swap
                                        // after the loop, so the original shop symbol is still on
                                        // the line at this point.
                                        item = zamiennik.FirstOrDefault().Asortyment;
                                        itm.IsZamiennik = true;
                                        itm.SymbolZamiennik = item.Symbol;
                                        if (!string.IsNullOrWhiteSpace(Ustawienia.PoleLokalizacja))
                                        {
                                            // The location comes from the custom field named by
                                            // PoleLokalizacja, and any other name gives an empty
                                            // string.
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
                            // A position is added for one-off service lines, for missing products
                            // when the one-off fallback is on, and for any found product.
                            // Otherwise the line is an error, unless niedodawajProZam is set, in
                            // which case it is skipped silently.
                            if (itm.CzyUslugaJednorazowa || Ustawienia.UslugaJednorazowaJezeliNieMa && item == null || item != null)
                            {
                                decimal cenaNetto = 0;
                                decimal cenaBrutto = 0;
                                decimal cenaNettoPoRabacie = 0;
                                decimal cenaBruttoPoRabacie;
                                // The gross price is the base with CzyBrutto, or for a one-off
                                // service line when the fallback is off. Example: gross 24.60 at
                                // rate 0.23 gives net 20.00. A null rate here throws, and the
                                // per-line catch turns that into an error message.
                                if (Ustawienia.CzyBrutto || (!Ustawienia.UslugaJednorazowaJezeliNieMa && item == null))
                                {
                                    cenaBrutto = Math.Round(itm.CenaBrutto, 2);
                                    cenaNetto = Math.Round(cenaBrutto / (1 + iStawkaVat.Stawka), 2);
                                }
                                else
                                {
                                    cenaNetto = Math.Round(itm.CenaNetto, 2);
                                    cenaBrutto = Math.Round(cenaNetto * (1 + iStawkaVat.Stawka), 2);
                                }
                                // Same discount rule as in the update pass: the contractor's
                                // discount may replace the line's own, made positive in text-field
                                // mode.
                                if (Ustawienia.RabatUst)
                                {
                                    itm.Rabat = GetRabatKontrahenata(Ustawienia.Kontrahent);
                                    if (Ustawienia.CzyPoleTresc)
                                        itm.Rabat = Obnizka(itm.Rabat);
                                }
                                if (itm.Rabat > 0)
                                {
                                    cenaNettoPoRabacie = Math.Round(cenaNetto - cenaNetto * itm.Rabat / 100m, 2);
                                    cenaBruttoPoRabacie = Math.Round(cenaBrutto - cenaBrutto * itm.Rabat / 100m, 2);
                                }
                                else
                                {
                                    cenaNettoPoRabacie = cenaNetto;
                                    cenaBruttoPoRabacie = cenaBrutto;
                                }
                                // Totals grow before the position is created, so if this line then
                                // fails, the call returns false with the line already counted.
                                wyjscie.Vat += Math.Round((cenaBruttoPoRabacie - cenaNettoPoRabacie) * itm.Ilosc, 2);
                                wyjscie.Netto += Math.Round(cenaNettoPoRabacie * itm.Ilosc, 2);
                                wyjscie.Brutto += Math.Round(cenaBruttoPoRabacie * itm.Ilosc, 2);
                                PozycjaDokumentu item2 = null;
                                // A one-off service is added by symbol, name and unit with a price
                                // of 0, and the price is set further down. An unknown unit stops
                                // the call with EventID 17, and an empty symbol becomes "Usługa".
                                if (itm.CzyUslugaJednorazowa || (Ustawienia.UslugaJednorazowaJezeliNieMa && item == null))
                                {
                                    JednostkaMiary jednostkaMiary = lormeVan.Set.Produkty.Nexo.GetJM(itm.JMs, Conn);
                                    if (jednostkaMiary == null)
                                    {
                                        ErrMsg = string.Format("Nie znaleziono jednostki miary *{1}* dla produktu o symbolu: *{0}*", itm.Symbol, itm.JMs);
                                        EventID = 17;
                                        return false;
                                    }
                                    if (string.IsNullOrEmpty(itm.Symbol))
                                    {
                                        itm.Symbol = "Usługa";
                                    }
                                    item2 = dok.Pozycje.Dodaj(itm.Symbol, itm.Nazwa, itm.Ilosc, jednostkaMiary, 0, itm.Opis);
                                }
                                else
                                {
                                    // Only goods add to SumaIlosci, and services do not.
                                    if (!RodzajeAsortymentowExtensions.CzyUsluga(item.Rodzaj))
                                    {
                                        wyjscie.SumaIlosci += itm.Ilosc;
                                    }
                                    // When the shop unit differs from the product's sales unit
                                    // (trimmed, case ignored) and CzyJednostkaSubiekta is off, the
                                    // product's units are searched first by symbol and then by
                                    // name. If neither matches, the call fails with EventID 17,
                                    // and the message names the first unit the product has, if
                                    // any.
                                    if (!Ustawienia.CzyJednostkaSubiekta && item.JednostkaSprzedazy.JednostkaMiary.Symbol.ToLower().Trim() != itm.JMs.ToLower().Trim())
                                    {
                                        JednostkaMiaryAsortymentu jednostkaMiaryAsortymentu = item.JednostkiMiar.FirstOrDefault(m => m.JednostkaMiary.Symbol.ToLower().Trim() == itm.JMs.ToLower().Trim());
                                        if (jednostkaMiaryAsortymentu == null)
                                        {
                                            jednostkaMiaryAsortymentu = item.JednostkiMiar.FirstOrDefault(p => p.JednostkaMiary.Nazwa.ToLower().Trim() == itm.JMs.ToLower().Trim());
                                        }
                                        if (jednostkaMiaryAsortymentu == null)
                                        {
                                            jednostkaMiaryAsortymentu = item.JednostkiMiar.FirstOrDefault();
                                            if (jednostkaMiaryAsortymentu?.JednostkaMiary != null)
                                            {
                                                ErrMsg = $"Nie znaleziono jednostki miary *{itm.JMs}* dla produktu o symbolu: *{itm.Symbol}*. Dostępna jednostka dla tego produktu w NEXO to:  Symbol *{jednostkaMiaryAsortymentu?.JednostkaMiary?.Symbol ?? "-"}*, Nazwa *{jednostkaMiaryAsortymentu?.JednostkaMiary?.Nazwa ?? "-"}*";
                                            }
                                            else
                                            {
                                                ErrMsg = $"Nie znaleziono jednostki miary *{itm.JMs}* dla produktu o symbolu: *{itm.Symbol}*";
                                            }
                                            EventID = 17;
                                            return false;
                                        }
                                        // A service with materials is added together with its
                                        // linked positions. The first goods position then carries
                                        // price and VAT. If there is none, the service's own
                                        // position does.
                                        if (RodzajeAsortymentowExtensions.CzyUsluga(item.Rodzaj) && item.Materialy.Count() > 0)
                                        {
                                            IEnumerable<PozycjaDokumentu> enumerable = dok.Pozycje.DodajZPowiazanymi(item, itm.Ilosc, item.JednostkaSprzedazy);
                                            if (enumerable != null)
                                            {
                                                item2 = enumerable.Where(l => l.AsortymentAktualny.Rodzaj == RodzajAsortymentu.Towar).FirstOrDefault() ?? enumerable.Where(l => l.AsortymentAktualny.Id == item.Id).FirstOrDefault();
                                            }
                                        }
                                        else
                                        {
                                            item2 = dok.Pozycje.Dodaj(item, itm.Ilosc, jednostkaMiaryAsortymentu);
                                        }
                                        // When VATzSupiekt is set, the product's own sales rate
                                        // wins over the rate computed above.
                                        if (!VATzSupiekt)
                                        {
                                            item2.StawkaVat = iStawkaVat;
                                        }
                                        else
                                        {
                                            item2.StawkaVat = item.StawkaVatSprzedaz;
                                        }
                                        
                                    }
                                    else
                                    {
                                        // Here the units already match, or CzyJednostkaSubiekta is
                                        // on, so the product's sales unit is used.
                                        if (RodzajeAsortymentowExtensions.CzyUsluga(item.Rodzaj) && item.Materialy.Count() > 0)
                                        {
                                            IEnumerable<PozycjaDokumentu> enumerable = dok.Pozycje.DodajZPowiazanymi(item, itm.Ilosc, item.JednostkaSprzedazy);
                                            if (enumerable != null)
                                            {
                                                item2 = enumerable.Where(l => l.AsortymentAktualny.Rodzaj == RodzajAsortymentu.Towar).FirstOrDefault() ?? enumerable.Where(l => l.AsortymentAktualny.Id == item.Id).FirstOrDefault();
                                            }
                                        }
                                        else
                                        {
                                            item2 = dok.Pozycje.Dodaj(item, itm.Ilosc, item.JednostkaSprzedazy);
                                        }
                                        if (!VATzSupiekt)
                                        {
                                            item2.StawkaVat = iStawkaVat;
                                        }
                                        else
                                        {
                                            item2.StawkaVat = item.StawkaVatSprzedaz;
                                        }
                                    }
                                }

                                if (item != null)
                                {
                                    // The position's mass is the unit mass times the quantity. The
                                    // line keeps the per-unit mass, or 0 when the unit has no
                                    // mass.
                                    item2.Masa = item.JednostkaSprzedazy.Masa * itm.Ilosc;
                                    itm.Waga = item.JednostkaSprzedazy.Masa ?? 0m;
                                }
                                if (!string.IsNullOrEmpty(itm.Opis) && item != null)
                                    item2.Opis = itm.Opis;
                                
                                if (Ustawienia.CzyBrutto)
                                {
                                    // When CzyNoweCeny is off, the nested assignment also
                                    // overwrites cenaBrutto with the shop's original price if
                                    // CzyCenaOryginalna is set. The price after discount stays the
                                    // computed one. Example: computed 123 and original 150 with no
                                    // discount give 150 before and 123 after.
                                    item2.Cena.BruttoPrzedRabatem = Ustawienia.CzyNoweCeny ? cenaBrutto : cenaBrutto = Ustawienia.CzyCenaOryginalna ? Math.Round(itm.CenaOryginalnaBrutto, 2) : cenaBrutto ;
                                    item2.Cena.BruttoPoRabacie = cenaBruttoPoRabacie;
                                }
                                else
                                {
                                    // Net counterpart of the gross rule above, using
                                    // CenaOryginalnaNetto.
                                    item2.Cena.NettoPrzedRabatem = Ustawienia.CzyNoweCeny ? cenaNetto : cenaNetto = Ustawienia.CzyCenaOryginalna ? Math.Round(itm.CenaOryginalnaNetto, 2) : cenaNetto;
                                    item2.Cena.NettoPoRabacie = cenaNettoPoRabacie;
                                }

                                if(Ustawienia.sredniaCenaZakupu)
                                {
                                    // The purchase price copies the net price after discount that
                                    // was just written to the position.
                                    item2.Cena.CenaZakupu = item2.Cena.NettoPoRabacie;
                                }
                                ((IWariantyDokumentu)dok).DodajPozycjeDoWariantu(aspekt, item2);
                            }
                            else if (!Ustawienia.niedodawajProZam)
                            {
                                ErrMsg = $"Nie znaleziono produktu. Symbol: *{itm.Symbol}*";
                                EventID = 18;
                                return false;
                            }
                        }
                        catch (Exception ex3)
                        {
                            // A line failure ends the call without an EventID. Positions added for
                            // earlier lines stay on the document, and the trailing steps below do
                            // not run.
                            ErrMsg = $"Produkt o symbolu: *{itm.Symbol}* zwraca błąd. Opis: {ex3.Message}.";
                            return false;
                        }
                    }
                }
                catch (Exception ex4)
                {
                    // This catches failures outside a line's own try, such as loading products or
                    // countries. It leaves wynik false but lets the set and substitute steps run.
                    wynik = false;
                    ErrMsg = ex4.Message;
                }
                finally
                {
                    asortymenty = null;
                    item = null;
                }
            }
            // Each original line whose symbol no longer appears in NoweLinie, such as a set
            // replaced by its components, is appended with Pomin set. Pomin is the flag the line
            // loop above uses to skip lines.
            if (Ustawienia.rozbijKomplet)
            {
                foreach (var line in Linie)
                    if(NoweLinie.Where(a => a.Symbol == line.Symbol).Count() == 0)
                    {
                        line.Pomin = true;
                        NoweLinie.Add(line);
                    }
            }
            if (Ustawienia.PobierzZamiennik)
            {
                try
                {
                    List<string> strings = new List<string>();
                    // The loop walks a copy of Linie because, without set splitting, NoweLinie is
                    // Linie itself and clones are added to it here.
                    foreach (var linia in Linie.ToList())
                    {
                        // Matching uses the symbol before the swap. A swapped line carries the
                        // substitute's symbol afterwards, so it no longer matches its original.
                        var noweLinie = NoweLinie.FirstOrDefault(a => a.Symbol == linia.Symbol && a.IsZamiennik);
                        if (noweLinie != null)
                        {
                            // Example: ordered "A1" with substitute "B2" leaves a skipped clone
                            // "A1", and the working line becomes Symbol "B2" with SymbolZamiennik
                            // "A1".
                            var clone = Linia.Clone(linia);
                            clone.Pomin = true;
                            NoweLinie.Add(clone);
                            var sym = linia.Symbol;
                            noweLinie.Symbol = noweLinie.SymbolZamiennik;
                            noweLinie.SymbolZamiennik = sym;
                            noweLinie.Lokalizacja = noweLinie.Lokalizacja;
                            strings.Add(noweLinie.SymbolZamiennik);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure here returns false even if the lines were added, and ErrMsg
                    // replaces any earlier message.
                    ErrMsg = "Błąd przy zamiennikach. Opis: " + ex.Message;
                    return false;
                }
            }
            // True unless the outer catch fired, because every other failure has already returned
            // false.
            return wynik;
        }
    }
}
