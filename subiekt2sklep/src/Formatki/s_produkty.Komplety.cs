/*
 * Builds stock-bearing product view models for sets and works out how many complete sets the
 * component stock allows. makeKomp copies a source product field by field into a new model and
 * computes Stan, StanDefault and StanKomplet through GetQty, using one shared group of form-level
 * quantity settings. countKomp takes such a model and matches its components from nKomplety
 * against stock records in nStany by symbol. From that it derives the number of buildable sets,
 * capped by maxQty. The count is stored in StanSkladniki and, depending on the counting mode,
 * replaces Stan, leaves it as it is or is added to it; for some components the count is also
 * written back into the shared stock records.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Collections.Generic;
using lormeVan;
using lormeVan.Get.Produkty;
using System.Data;
using System.Diagnostics;
using Telerik.WinControls.UI;
using Force.DeepCloner;
using Telerik.WinControls;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using Newtonsoft.Json;
using subiekt2sklep.model;
using lormeVan.Get;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {

        /// <summary>
        /// Returns a new model built from prod. qty drives the stock calculation, qtyRez goes
        /// straight into Rezerwacja, and qtyWitOutRez is passed on to GetQty together with the
        /// form's limits and flags.
        /// </summary>
        internal lormeVan.Get.Produkty.ProductViewModel makeKomp(lormeVan.Get.Produkty.ProductViewModel prod, decimal qty, decimal qtyRez, decimal qtyWitOutRez)
        {
            // Most fields are copied as they are. CzasDostepny and CzasNiedostepny become empty,
            // and IdCzasJest, IdCzasNieMa, StanSkladniki and StanZamiennik start at 0. Stan and
            // StanDefault are built from identical inputs. StanKomplet uses the same inputs only
            // for types K, Z and D and is 0 for any other type. The reservation group is the first
            // entry for this product in its courier warehouse, or null if there is none. StanPole
            // counts only when the product has VirtualField set or QtyfromFieldIfSet is on, and a
            // missing Przelicznik is taken as 1.
            lormeVan.Get.Produkty.ProductViewModel komp = new lormeVan.Get.Produkty.ProductViewModel
            {
                VirtualField = prod.VirtualField, UseDefaultNotifyQty = prod.UseDefaultNotifyQty, ERPType = prod.ERPType, Symbol = prod.Symbol, Aktualizacja = prod.Aktualizacja, Atrybut = prod.Atrybut, Atrybut10 = prod.Atrybut10, Atrybut11 = prod.Atrybut11, Atrybut12 = prod.Atrybut12, Atrybut2 = prod.Atrybut2, Atrybut3 = prod.Atrybut3, Atrybut4 = prod.Atrybut4, Atrybut5 = prod.Atrybut5, Atrybut6 = prod.Atrybut6, Atrybut7 = prod.Atrybut7, Atrybut8 = prod.Atrybut8, Atrybut9 = prod.Atrybut9, AtrybutId = prod.AtrybutId, BestSeller = prod.BestSeller, Brutto = prod.Brutto, Brutto2 = prod.Brutto2, Brutto3 = prod.Brutto3, Brutto4 = prod.Brutto4, Brutto5 = prod.Brutto5, Brutto6 = prod.Brutto6, Brutto7 = prod.Brutto7, Brutto8 = prod.Brutto8, Brutto9 = prod.Brutto9, ProducentCode = prod.ProducentCode, ProducerName = prod.ProducerName, Cechy = prod.Cechy, CenaAktualizacji = prod.CenaAktualizacji, CenaJednostkowa = prod.CenaJednostkowa, CenaPromo = prod.CenaPromo, CenaPromoB = prod.CenaPromoB, CenaPromoHurt = prod.CenaPromoHurt, CenaPromoHurtB = prod.CenaPromoHurtB, CenaSRP = prod.CenaSRP, CenaSRPB = prod.CenaSRPB, CenaZakupu = prod.CenaZakupu, CodeCN = prod.CodeCN, CountryOfOrigin = prod.CountryOfOrigin, CzasDostepny = string.Empty, CzasNiedostepny = string.Empty, CzasWartoscDostepny = prod.CzasWartoscDostepny, CzasWartoscNiedostepny = prod.CzasWartoscNiedostepny, DataPromocji = prod.DataPromocji, DataPromocjiHurt = prod.DataPromocjiHurt, Dostawa = prod.Dostawa, DostawaGratis = prod.DostawaGratis, Dostawca = prod.Dostawca, Eksport = prod.Eksport, Flaga = prod.Flaga, FlagaWartosc = prod.FlagaWartosc, Gabaryt = prod.Gabaryt, Glebokosc = prod.Glebokosc, Grupa = prod.Grupa, Id = prod.Id, IdCzasJest = 0, IdCzasNieMa = 0, IdP = prod.IdP, IloscAktualizacji = prod.IloscAktualizacji, InneZdjecie = prod.InneZdjecie, JM = prod.JM, KodKreskowy = prod.KodKreskowy, Lokalizacja = prod.Lokalizacja, LP = prod.LP, MetaDescription = prod.MetaDescription, MetaKeywords = prod.MetaKeywords, MetaTitle = prod.MetaTitle, MiaraCenyJednostkowej = prod.MiaraCenyJednostkowej, MinimalnaIlosc = prod.MinimalnaIlosc, Nazwa = prod.Nazwa, NazwaGrupy = prod.NazwaGrupy, Negocjacja = prod.Negocjacja, NegocjacjaCeny = prod.NegocjacjaCeny, Netto = prod.Netto, Netto2 = prod.Netto2, Netto3 = prod.Netto3, Netto4 = prod.Netto4, Netto5 = prod.Netto5, Netto6 = prod.Netto6, Netto7 = prod.Netto7, Netto8 = prod.Netto8, Netto9 = prod.Netto9, Nowosc = prod.Nowosc, NumerDostawcy = prod.NumerDostawcy, Opis = prod.Opis, OpisDostepnosci = prod.OpisDostepnosci, OtherSKU = prod.OtherSKU, Parent = prod.Parent, PKWIU = prod.PKWIU, PoleDodatkowe1 = prod.PoleDodatkowe1, PoleDodatkowe2 = prod.PoleDodatkowe2, PoleDodatkowe3 = prod.PoleDodatkowe3, PoleDodatkowe4 = prod.PoleDodatkowe4, Producent = prod.Producent, ProducentId = prod.ProducentId, Promocja = prod.Promocja, PromocjaHurt = prod.PromocjaHurt, PrzelicznikCenyJednostkowej = prod.PrzelicznikCenyJednostkowej, Przelicznik = prod.Przelicznik, pskId = prod.pskId, Rezerwacja = qtyRez, Roznica = prod.Roznica, SklepId = prod.SklepId, Skrot = prod.Skrot, SposobLiczeniaKompletow = prod.SposobLiczeniaKompletow
                ,
                Stan = qty.GetQty(
                    new ExtensionMethods.InputQty
                    {
                        QtyfromFieldIfSet = uProdukty.QtyfromFieldIfSet,
                        ProductGroupReservationID = lReservationGroups.Where(p => p.ProductID == prod.Id && p.WarehouseId == prod.MagazynKurier).FirstOrDefault(),
                        qty = qty,
                        MaxQty = maxQty,
                        RelaceMaxQty = replaceMaxQty,
                        rezerwaProduktu = rezerwaProduktu,
                        qtyWitOutRez = qtyWitOutRez,
                        withOutRez = withOutRez,
                        Disabled = prod.Disabled,
                        ERPType = prod.ERPType,
                        isStanMin = isStanMin,
                        qtyMin = prod.StanMinimalny ?? 0,
                        qtyPole = prod.VirtualField || uProdukty.QtyfromFieldIfSet ? prod.StanPole ?? 0 : 0,
                        qtyWirtualny = prod.StanWirtualny ?? 0,
                        Typ = prod.Typ,
                        WithoutEnd = prod.WithoutEnd,
                        Przelicznik = prod.Przelicznik ?? 1,
                        StanLiczbaCalkowita = isStanLiczbaCalkowita
                    }),
                StanDefault = qty.GetQty(
                    new ExtensionMethods.InputQty
                    {
                        QtyfromFieldIfSet = uProdukty.QtyfromFieldIfSet,
                        ProductGroupReservationID = lReservationGroups.Where(p => p.ProductID == prod.Id && p.WarehouseId == prod.MagazynKurier).FirstOrDefault(),
                        MaxQty = maxQty,
                        RelaceMaxQty = replaceMaxQty,
                        rezerwaProduktu = rezerwaProduktu,
                        qty = qty,
                        qtyWitOutRez = qtyWitOutRez,
                        withOutRez = withOutRez,
                        Disabled = prod.Disabled,
                        ERPType = prod.ERPType,
                        isStanMin = isStanMin,
                        qtyMin = prod.StanMinimalny ?? 0,
                        qtyPole = prod.VirtualField || uProdukty.QtyfromFieldIfSet ? prod.StanPole ?? 0 : 0,
                        qtyWirtualny = prod.StanWirtualny ?? 0,
                        Typ = prod.Typ,
                        WithoutEnd = prod.WithoutEnd,
                        Przelicznik = prod.Przelicznik ?? 1,
                        StanLiczbaCalkowita = isStanLiczbaCalkowita
                    }),
                StanKomplet = (prod.Typ == "K" || prod.Typ == "Z" || prod.Typ == "D") ? qty.GetQty(
                    new ExtensionMethods.InputQty
                    {
                        QtyfromFieldIfSet = uProdukty.QtyfromFieldIfSet,
                        ProductGroupReservationID = lReservationGroups.Where(p => p.ProductID == prod.Id && p.WarehouseId == prod.MagazynKurier).FirstOrDefault(),
                        MaxQty = maxQty,
                        RelaceMaxQty = replaceMaxQty,
                        rezerwaProduktu = rezerwaProduktu,
                        qty = qty,
                        qtyWitOutRez = qtyWitOutRez,
                        withOutRez = withOutRez,
                        Disabled = prod.Disabled,
                        ERPType = prod.ERPType,
                        isStanMin = isStanMin,
                        qtyMin = prod.StanMinimalny ?? 0,
                        qtyPole = prod.VirtualField || uProdukty.QtyfromFieldIfSet ? prod.StanPole ?? 0 : 0,
                        qtyWirtualny = prod.StanWirtualny ?? 0,
                        Typ = prod.Typ,
                        WithoutEnd = prod.WithoutEnd,
                        Przelicznik = prod.Przelicznik ?? 1,
                        StanLiczbaCalkowita = isStanLiczbaCalkowita
                    }) : 0
            ,
                StanPole = prod.StanPole, StanSkladniki = 0, StanZamiennik = 0, Start = prod.Start, StawkaVAT = prod.StawkaVAT, StawkaVATZakupu = prod.StawkaVATZakupu, SymbolVAT = prod.SymbolVAT, SymbolVATZakupu = prod.SymbolVATZakupu, Szerokosc = prod.Szerokosc, Tag = prod.Tag, Typ = prod.Typ, Ukryty = prod.Ukryty, Url = prod.Url, Uwagi = prod.Uwagi, Waga = prod.Waga, Waluta = prod.Waluta, Waluta2 = prod.Waluta2, Waluta3 = prod.Waluta3, Waluta4 = prod.Waluta4, Waluta5 = prod.Waluta5, Waluta6 = prod.Waluta6, Waluta7 = prod.Waluta7, Waluta8 = prod.Waluta8, Waluta9 = prod.Waluta9, Wartosc = prod.Wartosc, Wartosc10 = prod.Wartosc10, Wartosc11 = prod.Wartosc11, Wartosc12 = prod.Wartosc12, Wartosc2 = prod.Wartosc2, Wartosc3 = prod.Wartosc3, Wartosc4 = prod.Wartosc4, Wartosc5 = prod.Wartosc5, Wartosc6 = prod.Wartosc6, Wartosc7 = prod.Wartosc7, Wartosc8 = prod.Wartosc8, Wartosc9 = prod.Wartosc9, Wirtualny = prod.Wirtualny, WSklepie = prod.WSklepie, WyborSpedytora = prod.WyborSpedytora, Wyprzedaz = prod.Wyprzedaz, Wysokosc = prod.Wysokosc, Zapowiedz = prod.Zapowiedz
            };

            return komp;
        }

        /// <summary>
        /// Computes how many sets can be built from component stock and folds that number into
        /// komp.Stan, so komp must already carry its own Stan. Components are found by KompletId
        /// equal to komp.IdP. Each component's capacity is floor((Qty - QtyRez) / per-set qty); a
        /// per-set qty of zero makes the decimal division throw.
        /// </summary>
        internal void countKomp(lormeVan.Get.Produkty.ProductViewModel komp)
        {
            // Only component rows with a non-negative counting mode take part in the name check
            // below.
            var tempKomp = nKomplety.Where(x => x.KompletId == komp.IdP).ToList().Where(p => p.SposobLiczeniaKompletow >= 0);

            // A component whose symbol has no record in nStany makes the set definition unusable.
            var getWrongNames = tempKomp.Where(p => !nStany.Any(xd => xd.Symbol == p.SymbolProduktu)).ToList();

            decimal qtyKomp = 0;

            // The logged entry lists every missing component symbol, joined with " ; ".
            if (getWrongNames.Count > 0)
            {
                // Logging is skipped when no event log is set, but the early return below happens
                // either way.
                if (evLog != null)
                {
                    evLog.WriteEntry(string.Format("Brak składnika kompletu dla produktu o indeksie [{0}], Dostępne indeksy: [{1}]", komp.Symbol, string.Join(" ; ", getWrongNames.Select(xd => xd.SymbolProduktu))), EventLogEntryType.Error);
                }
                // On this path komp keeps the values it arrived with: StanSkladniki, StanKomplet,
                // StanDefault and Stan are all left untouched.
                return;
            }

            // Type Z sets count only components that also appear in xWirtualneZestawy with Stan
            // true. The match is on both symbol and set id, and a missing Produkt is matched as 0.
            if (komp.Typ == "Z")
            {
                // The result is deep-cloned, so this list holds copies of the component rows
                // rather than the rows stored in nKomplety.
                var skladniki = nKomplety.Where(x => x.KompletId == komp.IdP).Where(p => p.SposobLiczeniaKompletow >= 0).Join(xWirtualneZestawy.Where(p => p.Stan == true), p => new { p.SymbolProduktu, p.KompletId }, p => new { SymbolProduktu = p.Symbol, KompletId = p.Produkt ?? 0 }, (separate, filled) => new { Distinct = filled, X = separate }).Select(p => p.X).DeepClone().ToList();
                // Example: a component with Qty 10, QtyRez 2 and 3 per set gives floor(8 / 3) = 2;
                // another with Qty 5, QtyRez 0 and 1 per set gives 5.
                var getQty = nStany.Join(skladniki, p => p.Symbol, p => p.SymbolProduktu, (stan, komponent) => new { komponent, stan }).Select(xx => new { maxQty = (decimal)Math.Floor((xx.stan.Qty - xx.stan.QtyRez) / (decimal)xx.komponent.qty), put = xx.komponent.NazwaProduktu + "|" + xx.stan.Qty + "/" + xx.komponent.qty, sumaMagazynow = xx.stan.Wirtualny + xx.stan.Qty + xx.stan.Pole, SymbolProduktu = xx.komponent.SymbolProduktu }).ToList();
                if (getQty.Count > 0)
                {
                    // The scarcest component decides, so with the values above qtyKomp is 2. When
                    // no components match, qtyKomp stays 0.
                    qtyKomp = Math.Floor(getQty.Min(p => p.maxQty));

                    // Cap example: with maxQty 50 and 80 buildable sets, the result is
                    // replaceMaxQty when that is positive, otherwise 50. A maxQty of 0 or less
                    // means there is no cap.
                    if (maxQty > 0 && qtyKomp > maxQty)
                    {
                        if (replaceMaxQty > 0)
                            qtyKomp = replaceMaxQty;
                        else
                            qtyKomp = maxQty;
                    }
                    // Reservations larger than Qty can make the count negative, so it is raised to
                    // 0.
                    if (qtyKomp < 0)
                        qtyKomp = 0;
                }
                // StanKomplet and StanDefault take Stan as it stands now, before the counting mode
                // below changes it.
                komp.StanKomplet = komp.Stan;
                komp.StanDefault = komp.Stan;
            }
            else
            {
                // Other types use every component of the set, without the counting-mode filter or
                // the virtual-set match. Each component is joined to its stock records by symbol,
                // so a symbol with several stock records contributes several capacities.
                var getQtyJ = nKomplety.Where(x => x.KompletId == komp.IdP).Join(nStany, p => p.SymbolProduktu, p => p.Symbol, (komponent, stan) => new { komponent, stan }).Select(p => (decimal)Math.Floor((p.stan.Qty - p.stan.QtyRez) / (decimal)p.komponent.qty)).ToList();
                if (getQtyJ.Count > 0)
                {
                    // In modes 1 and 3, whether the mode is set on the product or form-wide,
                    // components with negative free stock get a per-component figure written back
                    // to the shared stock list.
                    if (komp.SposobLiczeniaKompletow == 1 || komp.SposobLiczeniaKompletow == 3 || sposobLiczenia == 1 || sposobLiczenia == 3)
                    {
                        // Only stock records whose Qty is below QtyRez are picked here.
                        var joinQty = nKomplety.Where(x => x.KompletId == komp.IdP).Join(nStany.Where(p => p.Qty - p.QtyRez < 0), p => p.SymbolProduktu, p => p.Symbol, (komponent, stan) => new { komponent, stan }).Select(p => p.stan).ToList();
                        foreach (var wQty in joinQty)
                        {
                            // A one-element list lets the same join shape compute the figure for
                            // this single stock record.
                            List<StanyN> ks = new List<StanyN>();
                            ks.Add(wQty);
                            // Deep-cloning the components keeps this per-record calculation from
                            // touching the rows stored in nKomplety.
                            var skladnikiKopia = nKomplety.Where(x => x.KompletId == komp.IdP).DeepClone().ToList();
                            // Example: Qty 1, QtyRez 3 and 2 per set give floor(-2 / 2) = -1. The
                            // value written back is therefore negative, because it is neither
                            // clamped nor capped here.
                            var getQty2 = ks.Join(skladnikiKopia, p => p.Symbol, p => p.SymbolProduktu, (stan, komponent) => new { komponent, stan }).Select(xx => new { maxQty = (decimal)Math.Floor((xx.stan.Qty - xx.stan.QtyRez) / (decimal)xx.komponent.qty), put = xx.komponent.NazwaProduktu + "|" + xx.stan.Qty + "/" + xx.komponent.qty, sumaMagazynow = xx.stan.Wirtualny + xx.stan.Qty + xx.stan.Pole, SymbolProduktu = xx.komponent.SymbolProduktu }).ToList();

                            if (getQty2 != null)
                            {
                                qtyKomp = Math.Floor(getQty2.Min(p => p.maxQty));
                            }
                            // The write goes to the first record with this symbol in nStany, a
                            // list shared with the rest of the form.
                            var tc = nStany.Where(p => p.Symbol == wQty.Symbol).FirstOrDefault();
                            if (tc != null)
                            {
                                tc.Skladniki = qtyKomp;
                            }
                        }
                    }
                    // The loop's qtyKomp is overwritten here. The set count is the minimum over
                    // all components; for example, capacities 4, 7 and 2 give 2.
                    qtyKomp = Math.Floor(getQtyJ.Min(p => p));

                    // Same cap as for type Z: a count above a positive maxQty becomes
                    // replaceMaxQty if that is positive, otherwise maxQty.
                    if (maxQty > 0 && qtyKomp > maxQty)
                    {
                        if (replaceMaxQty > 0)
                            qtyKomp = replaceMaxQty;
                        else
                            qtyKomp = maxQty;
                    }
                    // A negative minimum, caused by a component whose reservations exceed its
                    // stock, is raised to 0.
                    if (qtyKomp < 0)
                        qtyKomp = 0;
                }
            }
            // StanSkladniki receives the computed figure whatever mode follows. For a type Z set
            // with no matching components, that figure is 0.
            komp.StanSkladniki = qtyKomp;
            // A positive per-product mode wins; otherwise the form-wide sposobLiczenia applies.
            // Mode 1 replaces Stan with the set count, mode 2 keeps Stan, and mode 3 adds the two,
            // so Stan 4 with 2 buildable sets gives 6. Any other value leaves Stan unchanged.
            if (komp.SposobLiczeniaKompletow > 0)
            {
                switch (komp.SposobLiczeniaKompletow)
                {
                    case 1: komp.Stan = qtyKomp; break;
                    case 2: komp.Stan = komp.Stan; break;
                    case 3: komp.Stan = komp.Stan + qtyKomp; break;
                }
            }
            else
            {
                // The form-wide mode uses the same three meanings as the per-product mode above.
                switch (sposobLiczenia)
                {
                    case 1: komp.Stan = qtyKomp; break;
                    case 2: komp.Stan = komp.Stan; break;
                    case 3: komp.Stan = komp.Stan + qtyKomp; break;
                }
            }
        }
    }
}
