/*
 * Builds the product list that will be sent to the shop, then writes variant prices and a
 * promotion custom field back through a bulk product API. Zaladuj runs every stage in a fixed
 * order on the shared lProdukty list. It clears shop data, loads attributes, products, stock,
 * units, prices and sales, then adds availability times, warehouse multiplication and a quantity
 * filter. Several stages replace lProdukty with a new list, so later stages only see what earlier
 * ones kept. When the variant-price setting is on,
 * AktualizujCenyWariantowNaPodstawieCenPodstawowych uses BuildPriceUpdateList and
 * BuildPromoFlagUpdates to build bulk updates, and AktualizujPolaWlasne sends the custom-field
 * updates over its own connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using emoToolKit.ExtensionMethods;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        /// <summary>
        /// Runs the whole load as one chain of guarded steps: a failed set check, an empty
        /// warehouse list, a false zaladujDane or a null lProdukty ends it with no further work. A
        /// failed ZaladujStany sets errMsg instead. The bw argument is only passed on to the
        /// variant stages.
        /// </summary>
        public void Zaladuj(BackgroundWorker bw)
        {
            // The set check decides the outer branch; when it fails, its message becomes errMsg
            // and is logged.
            Zestaw zp = SprawdzZestawy();

            if (zp.Check)
            {
                // With no warehouses selected nothing is loaded and no error is set.
                if (jakieMagazyny != string.Empty)
                {
                    // Shop cleanup uses the pending removal mode once; resetting it to None stops
                    // the next run from removing again.
                    KasujSklep(kasujInfoOsklepie);
                    kasujInfoOsklepie = WhatRemove.None;

                    // Duplicates are only removed from the shop when updating several products
                    // with the same SKU is not allowed.
                    if (!uProdukty.SklepUpdateSameSKU)
                        KasujDuplikatySklep();

                    // Attributes are either loaded for variant export or deleted, so exactly one
                    // of the two runs each time.
                    if (exportAtrybutu)
                        ZaladujAtrybuty();
                    else
                        SkasujAtrybuty();

                    if (zaladujDane())
                    {
                        if (lProdukty != null)
                        {
                            if (ZaladujStany())
                            {
                                // Attributes come from Subiekt only when they are not exported as
                                // variants and the model is not disabled.
                                if (!exportAtrybutu && !uProdukty.DisableModel)
                                    SubiektAtrybuty();

                                ZaladujJednostki();

                                if (AddOnlyNewProduct == true)
                                {
                                    // Keeps a product in lf unless, for every listed flag, the
                                    // flag is false or the product is a variant. With plain bools
                                    // this selects non-variant products that have at least one of
                                    // these flags set; all such products are then removed from
                                    // lProdukty.
                                    List<lormeVan.Get.Produkty.ProductViewModel> lf = lProdukty.Where(w => !((w.JednoznacznySymbol == false || (w.JednoznacznySymbol == true && w.IsVariant == true)) && (w.IsUsluga == false || (w.IsUsluga == true && w.IsVariant == true)) && (w.UsunietyTowar == false || (w.UsunietyTowar == true && w.IsVariant == true)) && (w.Ukryty == false || (w.Ukryty == true && w.IsVariant == true)) && (w.IsObligoTowar == false || (w.IsObligoTowar == true && w.IsVariant == true)) && (w.IsKit == false || (w.IsKit == true && w.IsVariant == true)) && (w.IsUslugaKolejowa == false || (w.IsUslugaKolejowa == true && w.IsVariant == true)))).ToList();

                                    List<lormeVan.Get.Produkty.ProductViewModel> lEx = new List<lormeVan.Get.Produkty.ProductViewModel>();
                                    foreach (lormeVan.Get.Produkty.ProductViewModel atr in lf)
                                    {
                                        // Since lf was taken from lProdukty, every element
                                        // normally finds its Id here, so lEx holds the same
                                        // products as lf.
                                        if (lProdukty.Where(w => w.Id == atr.Id).FirstOrDefault() != null)
                                            lEx.Add(atr);
                                    }

                                    if (lEx.Count > 0)
                                    {
                                        foreach (lormeVan.Get.Produkty.ProductViewModel ex in lEx)
                                        {
                                            // Removal goes through a separate list because
                                            // lProdukty cannot be changed while it is being
                                            // enumerated.
                                            lProdukty.Remove(ex);
                                        }
                                    }
                                }

                                // The same SendPurchasePrice setting gates this call and the next
                                // one, so the two run together or not at all.
                                if (uProdukty.SendPurchasePrice)
                                    ZaladujCenySprzedazy();

                                if (uProdukty.SendPurchasePrice)
                                    ZaladujUsrednionaCeneZakupu();

                                if (uProdukty.SendQuantitySold)
                                    ZaladujSprzedano();


                                // New promotions are processed only when earlier steps queued any
                                // in lNowePromo.
                                if (lNowePromo.Count > 0)
                                    NowePromo();


                                // Variants are built only when attribute export is on and a
                                // separator is set. Duplicating the data must come before counting
                                // the main products.
                                if (exportAtrybutu && !string.IsNullOrEmpty(separatorAtrybutu))
                                {
                                    PowielDane(bw);
                                    PoliczIloscProduktowGlownych(bw);

                                    // Aktualizacja cen wariantów na podstawie cen aktualnych w produktach głównych
                                    if (uProdukty.UpdateVariantsPriceByMainProduct)
                                    {
                                        // The price update runs once: the setting is switched off
                                        // and saved right away, so later runs skip it until it is
                                        // enabled again.
                                        AktualizujCenyWariantowNaPodstawieCenPodstawowych(bw);
                                        uProdukty.UpdateVariantsPriceByMainProduct = false;
                                        uProdukty.Save();
                                    }
                                }
                                else if (exportAtrybutu && string.IsNullOrEmpty(separatorAtrybutu))
                                {
                                    // Loguj błąd, jeśli jest ustawiony export atrybutów, ale brak separatora.
                                    if (evLog != null)
                                    {
                                        // Without a separator the variant stage is skipped and
                                        // only an error entry is written; the rest of the load
                                        // goes on.
                                        evLog.WriteEntry("Błąd: Export wariantów jest włączony, ale nie podano separatora rozdzielającego. " +
                                                         "Proces tworzenia wariantów został pominięty.", EventLogEntryType.Error);
                                    }
                                }
                                

                                if (ProduktRoznica)
                                    AktualizacjaRoznicowa();

                                if (uProdukty.PodmienZamiennik)
                                    ZaladujZamienniki();

                                // Everything from the availability times to the quantity filter
                                // runs in one try. An exception anywhere here, including from the
                                // parallel tasks, skips the remaining steps and only logs a
                                // warning.
                                try
                                {
                                    // Availability is recalculated only when at least one
                                    // definition is not marked as generated.
                                    if (lCzasDostepnosc.Where(w => w.wygenerowany == false).Count() > 0)
                                    {
                                        // Collects the distinct availability types. With more than
                                        // one type the chunked join below is used; with a single
                                        // type, 1 and 2 each take their own path, and any other
                                        // value leaves lProdukty untouched.
                                        List<int?> typeDostepnosc = lCzasDostepnosc.GroupBy(gb => gb.czasr_Typ).Select(s => s.Key).ToList();

                                        if (typeDostepnosc.Count() > 1)
                                        {
                                            // Splits the products into chunks of 500 so the
                                            // availability join can run in parallel, one task per
                                            // chunk.
                                            var _chunkedProducts = lProdukty.ChunkBy(500);

                                            Task[] map = new Task[_chunkedProducts.Count];
                                            for (int i = 0; i < _chunkedProducts.Count; i++)
                                            {
                                                // The loop index is copied so each lambda captures
                                                // its own chunk number rather than the shared loop
                                                // variable.
                                                int currentIndex = i;
                                                map[currentIndex] = Task.Run(() =>
                                                {

                                                    // Joins products to availability rows by Symbol
                                                    // equal to Sku. The final ToList is only there to
                                                    // force the lazy Select, whose work is setting
                                                    // fields on the product objects themselves; the list
                                                    // it returns is discarded.
                                                    _chunkedProducts[currentIndex].GroupJoin(
                                                        lViewCzas,
                                                        produkt => produkt.Symbol,
                                                        czas => czas.Sku,
                                                        (produkt, czasyProduktu) => new { produkt, czasyProduktu })
                                                    .Select(x =>
                                                    {
                                                        // The first row with TypeDostepny 1 fills the
                                                        // in-stock time, its maximum days and its Id. With
                                                        // no such row the times become null and the Id 0.
                                                        var czasJest = x.czasyProduktu.FirstOrDefault(c => c.TypeDostepny == 1);
                                                        x.produkt.CzasDostepny = czasJest?.DeliveryTimeMin;
                                                        x.produkt.ValueCzasDostepny = czasJest?.MaxDeliveryTimeDays;
                                                        x.produkt.IdCzasJest = czasJest?.Id ?? 0;

                                                        // The first row with TypeDostepny 0 fills the
                                                        // out-of-stock fields the same way.
                                                        var czasNieMa = x.czasyProduktu.FirstOrDefault(c => c.TypeDostepny == 0);
                                                        x.produkt.CzasNiedostepny = czasNieMa?.DeliveryTimeMin;
                                                        x.produkt.ValueCzasNiedostepny = czasNieMa?.MaxDeliveryTimeDays;
                                                        x.produkt.IdCzasNieMa = czasNieMa?.Id ?? 0;

                                                        return x.produkt;
                                                    })
                                                    .ToList();
                                                });
                                            }

                                            // Blocks until every chunk is done; a failing task
                                            // makes WaitAll throw, and the catch below handles it.
                                            Task.WaitAll(map);
                                        }
                                        else
                                        {
                                            List<lormeVan.Get.Produkty.ProductViewModel> proStanyDostepnosci = new List<lormeVan.Get.Produkty.ProductViewModel>();
                                            if (typeDostepnosc.Contains(1))
                                            {
                                                // Same mapping as the parallel path, done in one
                                                // pass. GroupJoin keeps every product in its
                                                // original order, even ones with no matching row, so
                                                // lProdukty is replaced by a list of the same
                                                // objects.
                                                proStanyDostepnosci = lProdukty.GroupJoin(
                                                                            lViewCzas,
                                                                            produkt => produkt.Symbol,
                                                                            czas => czas.Sku,
                                                                            (produkt, czasyProduktu) => new { produkt, czasyProduktu })
                                                                        .Select(x =>
                                                                        {
                                                                            var czasJest = x.czasyProduktu.FirstOrDefault(c => c.TypeDostepny == 1);
                                                                            x.produkt.CzasDostepny = czasJest?.DeliveryTimeMin;
                                                                            x.produkt.ValueCzasDostepny = czasJest?.MaxDeliveryTimeDays;
                                                                            x.produkt.IdCzasJest = czasJest?.Id ?? 0;

                                                                            var czasNieMa = x.czasyProduktu.FirstOrDefault(c => c.TypeDostepny == 0);
                                                                            x.produkt.CzasNiedostepny = czasNieMa?.DeliveryTimeMin;
                                                                            x.produkt.ValueCzasNiedostepny = czasNieMa?.MaxDeliveryTimeDays;
                                                                            x.produkt.IdCzasNieMa = czasNieMa?.Id ?? 0;

                                                                            return x.produkt;
                                                                        })
                                                                        .ToList();

                                                lProdukty = proStanyDostepnosci;
                                            }
                                            else if (typeDostepnosc.Contains(2))
                                            {
                                                // For type 2 only variants with positive stock are
                                                // kept. Each is matched by Symbol to type-2 stock
                                                // rows with positive quantity; the first match sets
                                                // the in-stock time from czas_realizacji and the
                                                // value to 0. Variants with no match stay in the
                                                // list unchanged.
                                                proStanyDostepnosci = lProdukty.Where(w => w.IsVariant == true && w.StanMagazynowy > 0).GroupJoin(
                                                                                        lStanyCzas.Where(gw => gw.typ_stanu == 2 && gw.stan > 0),
                                                                                        product => product.Symbol,
                                                                                        czas => czas.sku,
                                                                                        (produkt, czasyProduktu) => new { produkt, czasyProduktu })
                                                                                                .Select(x =>
                                                                                                {
                                                                                                    var czas = x.czasyProduktu.FirstOrDefault();
                                                                                                    if (czas != null)
                                                                                                    {
                                                                                                        x.produkt.CzasDostepny = czas.czas_realizacji;
                                                                                                        x.produkt.ValueCzasDostepny = 0;
                                                                                                    }

                                                                                                    return x.produkt;
                                                                                                })
                                                                                .ToList();

                                                // Main products that are not hidden are added as
                                                // well. A missing time becomes "0" and a missing
                                                // value 0. For example, a main product with
                                                // CzasDostepny null ends with "0".
                                                List<lormeVan.Get.Produkty.ProductViewModel> NieznalezioneDostepnosci = lProdukty.Where(w => w.Ukryty == false && w.IsVariant == false)
                                                                                                            .Select(s =>
                                                                                                            {
                                                                                                                s.CzasDostepny = string.IsNullOrEmpty(s.CzasDostepny) ? "0" : s.CzasDostepny;
                                                                                                                s.ValueCzasDostepny = s.ValueCzasDostepny == null ? 0 : s.ValueCzasDostepny;

                                                                                                                return s;
                                                                                                            })
                                                                                                            .ToList();
                                                proStanyDostepnosci.AddRange(NieznalezioneDostepnosci);

                                                // Groups products by family key: the product's own
                                                // Id when ParentId is 0, otherwise ParentId. For
                                                // products whose family has no entry in the kept
                                                // list, ToList forces the Select that moves the
                                                // out-of-stock time, value and Id into the in-stock
                                                // fields.
                                                lProdukty.GroupJoin(
                                                                        proStanyDostepnosci,
                                                                        product => product.ParentId == 0 ? product.Id.ToString() : product.ParentId.ToString(),
                                                                        NieMaJest => NieMaJest.ParentId == 0 ? NieMaJest.Id.ToString() : NieMaJest.ParentId.ToString(),
                                                                        (produkt, czasyProduktu) => new { czasyProduktu, produkt })
                                                                .Where(w => w.czasyProduktu.Any() == false)
                                                                .Select(s =>
                                                                {
                                                                    s.produkt.CzasDostepny = string.IsNullOrEmpty(s.produkt.CzasNiedostepny) ? "0" : s.produkt.CzasNiedostepny;
                                                                    s.produkt.ValueCzasDostepny = s.produkt.ValueCzasNiedostepny == null ? 0 : s.produkt.ValueCzasNiedostepny;

                                                                    s.produkt.IdCzasJest = s.produkt.IdCzasNieMa;
                                                                    s.produkt.IdCzasNieMa = s.produkt.IdCzasNieMa;

                                                                    s.produkt.CzasDostepny = s.produkt.CzasNiedostepny;
                                                                    s.produkt.CzasNiedostepny = s.produkt.CzasNiedostepny;

                                                                    s.produkt.CzasWartoscDostepny = s.produkt.CzasWartoscNiedostepny;
                                                                    s.produkt.CzasWartoscNiedostepny = s.produkt.CzasWartoscNiedostepny;

                                                                    return s.produkt;
                                                                })
                                                                .ToList();

                                                // For each kept variant, copies the availability
                                                // fields from the first entry in the kept list with
                                                // the same Id.
                                                foreach (var p in proStanyDostepnosci.Where(w => w.IsVariant == true).ToList())
                                                {
                                                    var porownanie = proStanyDostepnosci.Where(w => w.Id == p.Id).FirstOrDefault();
                                                    if (porownanie != null)
                                                    {
                                                        p.IdCzasJest = porownanie.IdCzasJest;
                                                        p.IdCzasNieMa = porownanie.IdCzasNieMa;

                                                        p.CzasDostepny = porownanie.CzasDostepny;
                                                        p.CzasNiedostepny = porownanie.CzasNiedostepny;

                                                        p.CzasWartoscDostepny = porownanie.CzasWartoscDostepny;
                                                        p.CzasWartoscNiedostepny = porownanie.CzasWartoscNiedostepny;
                                                    }
                                                }

                                                // From here lProdukty holds only the kept variants
                                                // and main products. Hidden main products and
                                                // variants without stock are dropped from the rest
                                                // of the load.
                                                lProdukty = null;

                                                lProdukty = proStanyDostepnosci;
                                            }
                                        }
                                    }

                                    // Warehouse multiplication needs at least one warehouse
                                    // flagged for it. With none, an error entry is written and the
                                    // products are left unmultiplied.
                                    if (uProdukty.MultiplicationWarehouse)
                                    {
                                        List<subiekt2sklep.model.magazyny_kolejnosc> lMag = lMagazyny.Where(w => w.mag_MultiWarehouse == true).ToList();
                                        if (lMag.Count == 0)
                                        {
                                            evLog?.WriteEntry("Uwaga - mnożenie produktów jest włączone, ale nie znaleziono zdefiniowanych magazynów do synchronizacji", EventLogEntryType.Error);
                                        }
                                        else
                                        {
                                            EnableMultiWarehouse(lMag);
                                        }
                                    }

                                    // Filters on QtyMultiplication with inclusive bounds, and
                                    // either bound can be null. For example, IsQty 2 and IsQtyTo 5
                                    // keep values 2 to 5; only IsQty 2 keeps 2 and above.
                                    if (IsQty != null && IsQtyTo != null)
                                    {
                                        lProdukty = lProdukty.Where(w => (w.QtyMultiplication >= IsQty && w.QtyMultiplication <= IsQtyTo)).ToList();
                                    }
                                    else if (IsQty != null)
                                    {
                                        lProdukty = lProdukty.Where(w => w.QtyMultiplication >= IsQty).ToList();
                                    }
                                    else if (IsQtyTo != null)
                                    {
                                        lProdukty = lProdukty.Where(w => w.QtyMultiplication <= IsQtyTo).ToList();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Only the exception message is logged, as a warning, and the
                                    // method then returns normally.
                                    if (evLog != null)
                                        evLog.WriteEntry("Błąd przy wyliczeniu czasu dostępczości: " + ex.Message, bralaVik.Helpers.New.EventType.warning);
                                }
                            }
                            else
                                errMsg = "Producent & dostawca - błąd przy pobieraniu danych";
                        }
                    }
                }
            }
            else if (!zp.Check)
            {
                // The set check message goes to errMsg and to an event log built from ConnStrEmo,
                // not to evLog.
                errMsg = zp.Komunikat;
                new emoToolKit.objekty.EventLog(ConnStrEmo) { Source = "subiekt2sklep" }.WriteEntry(zp.Komunikat, EventLogEntryType.Error);
            }
            zp = null;
        }

        /// <summary>
        /// For each variant, finds a main product and builds one bulk entry carrying the main price
        /// as SalePrice and the variant's own price as Price. Variants with no main product are
        /// left out of the result.
        /// </summary>
        private List<lormeVan.Set.Produkty.BulkProdukt> BuildPriceUpdateList(
    List<lormeVan.Get.Produkty.ProductViewModel> warianty,
    List<lormeVan.Get.Produkty.ProductViewModel> glowne,
    Func<lormeVan.Get.Produkty.ProductViewModel, decimal?> priceMain,
    Func<lormeVan.Get.Produkty.ProductViewModel, decimal?> priceVariant)
        {
            var lista = new List<lormeVan.Set.Produkty.BulkProdukt>();

            foreach (var prodWariant in warianty)
            {
                // Picks the first main product whose Symbol is a case-sensitive substring of the
                // variant's Symbol, so the order of glowne decides ties. For example, main "ABC"
                // matches variant "ABC-RED".
                var prodGlowny = glowne.FirstOrDefault(g => prodWariant.Symbol.Contains(g.Symbol));

                if (prodGlowny != null)
                {
                    // A missing price on either side counts as 0 in both the stored values and the
                    // comparisons.
                    var priceFromProdGlowny = priceMain(prodGlowny) ?? 0;
                    var priceFromWariant = priceVariant(prodWariant) ?? 0;

                    // Both flags are set only when the prices differ. For example, main 100 and
                    // variant 90 give SalePrice 100, Price 90, and IsNewPrice and IsComparePrice
                    // true; 100 and 100 give both flags false.
                    var bp = new lormeVan.Set.Produkty.BulkProdukt
                    {
                        Id = prodWariant.Id,
                        ERP = new lormeVan.Set.Produkty.ERPPrice
                        {
                            SalePrice = priceFromProdGlowny,
                            IsNewPrice = priceFromWariant != priceFromProdGlowny
                        },
                        Price = priceFromWariant,
                        IsComparePrice = priceFromWariant != priceFromProdGlowny,
                        SKU = prodWariant.Symbol
                    };

                    lista.Add(bp);
                }
            }

            return lista;
        }

        /// <summary>
        /// Copies the main products' retail, wholesale and promotional prices onto their variants,
        /// one bulk list per price level. When a promotion field name is configured, it also sets
        /// the promotion custom field on each family.
        /// </summary>
        public void AktualizujCenyWariantowNaPodstawieCenPodstawowych(BackgroundWorker bw)
        {
            // An empty or missing product list skips the whole update, including the promotion
            // field.
            if (lProdukty == null || lProdukty.Count == 0)
                return;

            // Price level names are stored wrapped in "{_" and "_}"; the markers are stripped, so
            // "{_x_}" becomes "x" before being passed on.
            string sklepCenaDetal = uProdukty.SklepCenaDetal.Replace("{_", "").Replace("_}", "");
            string sklepCenaHurt = uProdukty.SklepCenaHurt.Replace("{_", "").Replace("_}", "");
            string sklepCenaPromo = uProdukty.SklepCenaPromo.Replace("{_", "").Replace("_}", "");

            // Main products and variants are told apart only by IsVariant; matching a variant to
            // its main product is done by symbol inside the builders.
            var produktyGlowne = lProdukty.Where(w => w.IsVariant == false).ToList();
            var warianty = lProdukty.Where(w => w.IsVariant == true).ToList();

            var floDetal = BuildPriceUpdateList(warianty, produktyGlowne, g => g.CenaDetalicznaBrutto, w => w.CenaDetalicznaBrutto);
            var floHurt = BuildPriceUpdateList(warianty, produktyGlowne, g => g.CenaHurtowaBrutto, w => w.CenaHurtowaBrutto);
            var floPromo = BuildPriceUpdateList(warianty, produktyGlowne, g => g.CenaPromocyjnaBrutto, w => w.CenaPromocyjnaBrutto);
            // Each price level is sent separately with its own list, shop price name and label.
            AktualizujPoziomCeny(floDetal, sklepCenaDetal, "detal");
            AktualizujPoziomCeny(floHurt, sklepCenaHurt, "hurt");
            AktualizujPoziomCeny(floPromo, sklepCenaPromo, "promo");
            
            // A blank promotion field name turns off the promotion-flag update.
            if (!string.IsNullOrWhiteSpace(uProdukty.PwPromocja))
            {
                var flagPromo = BuildPromoFlagUpdates(produktyGlowne, warianty, uProdukty.PwPromocja);
                if (flagPromo != null && flagPromo.Count() > 0)
                    AktualizujPolaWlasne(flagPromo);
            }
        }

        /// <summary>
        /// Przygotowuje info o promocji dla produktu głównego oraz wszystkich jego wariantów.
        /// </summary>
        private List<lormeVan.Set.Produkty.BulkProdukt> BuildPromoFlagUpdates(
            List<lormeVan.Get.Produkty.ProductViewModel> produktyGlowne,
            List<lormeVan.Get.Produkty.ProductViewModel> produktyWarianty,
            string nazwaPolaWlasnego)
        {
            // The result is never null: with either input missing it is an empty list.
            var lista = new List<lormeVan.Set.Produkty.BulkProdukt>();
            if (produktyGlowne == null || produktyWarianty == null)
                return lista;

            foreach (var main in produktyGlowne)
            {
                // Variants whose Symbol contains the main Symbol, ignoring case, belong to this
                // main product. A variant with a null Symbol gives null, which fails the >= 0
                // test, so it is skipped. A variant can match several main products and then gets
                // one entry per match.
                var warianty = produktyWarianty
                    .Where(v => v.Symbol?.IndexOf(main.Symbol, StringComparison.OrdinalIgnoreCase) >= 0)
                    .ToList();

                // Main products with no matching variants produce no entries, not even for
                // themselves.
                if (warianty.Count == 0)
                    continue;

                // The field gets "tak" when the main product is on promotion and "nie" otherwise.
                var valuePromo = main.Promocja ? "tak" : "nie";

                // UpdateCustomFields marks the entry as a custom-field update; only Id and the one
                // custom field are filled in.
                var bpMain = new lormeVan.Set.Produkty.BulkProdukt
                {
                    Id = main.Id,
                    ERP = new lormeVan.Set.Produkty.ERPPrice { UpdateCustomFields = true }
                };
                bpMain.CustomFields[nazwaPolaWlasnego] = valuePromo;
                lista.Add(bpMain);

                // Warianty — analogicznie tylko to pole
                foreach (var v in warianty)
                {
                    // Each variant gets the same value as its main product, not its own Promocja.
                    var bpVar = new lormeVan.Set.Produkty.BulkProdukt
                    {
                        Id = v.Id,
                        ERP = new lormeVan.Set.Produkty.ERPPrice { UpdateCustomFields = true }
                    };
                    bpVar.CustomFields[nazwaPolaWlasnego] = valuePromo;
                    lista.Add(bpVar);
                }
            }

            return lista;
        }

        /// <summary>
        /// Sends the custom-field updates over a separately opened connection and logs progress
        /// only when command logging is on. A connection that fails to open ends the method
        /// silently.
        /// </summary>
        private void AktualizujPolaWlasne(List<lormeVan.Set.Produkty.BulkProdukt> lista)
        {
            // An empty list is never sent.
            if (lista.Count == 0) return;

            // Used only in the log messages; the field names themselves are already inside the
            // entries' CustomFields.
            string poleWlasne = uProdukty.PwPromocja;

            // The connection is disposed when the block ends, whether the update succeeds or not.
            using (var conn = lormeVan.Set.Fabryka.GetConn(IdProgramu))
            {
                // The current settings are used both as the app configuration and as the default
                // configuration.
                conn.Dane = new lormeVan.Set.Connection.Wejcie
                {
                    AppConfig = this.AppConfig,
                    DefaultConfig = this.AppConfig,
                    IdUstawienia = this.IdUstawienia,
                    UrlAPI = this.UrlAPI
                };

                // If the connection cannot be opened, nothing is sent and nothing is logged.
                if (!conn.Open()) return;

                // The product setter takes its connection, transaction and API address from the
                // opened connection, so these assignments must come after Open.
                lormeVan.Set.Produkty.iProdukty p = lormeVan.Set.Fabryka.GetProdukt(IdProgramu);
                p.Conn = conn.Dane.Conn;
                p.Trans = conn.Dane.Trans;
                p.UrlAPI = conn.Dane.UrlAPI;

                if (uProdukty.ErrorLogCmd)
                    evLog.WriteEntry($"Aktualizacja pola {poleWlasne} dla {lista.Count} produktów", bralaVik.Helpers.New.EventType.debug);

                // The result of the update decides only which log entry is written; a failure
                // shows up in the log through p.ErrMsg and is not reported to the caller.
                bool ok = p.ChangeCustomFields(lista);

                if (uProdukty.ErrorLogCmd)
                    evLog.WriteEntry(ok
                        ? $"Zakończono aktualizację pola {poleWlasne}"
                        : $"Błąd aktualizacji pola {poleWlasne}: {p.ErrMsg}",
                        ok ? bralaVik.Helpers.New.EventType.debug : bralaVik.Helpers.New.EventType.error);
            }
        }
    }
}
