/*
 * Builds the list of offers the form works on, kept in Auctions, and optionally Sets and
 * lSupplier. Zaladuj loads Allegro lookup lists and asks an ERP-specific product client for offer
 * rows. Then, under one database context, it creates product records for rows that lack one, drops
 * rows that still have no product id, and narrows the list according to TrybPracy, reopening
 * recently ended auctions in the resume modes. Next, rows that share one product id across several
 * auctions are split so each extra auction gets its own cloned product, and changed categories are
 * written back in bulk. Finally, when ERP price comparison is enabled, ERP prices are applied to
 * the rows; exceptions inside the main try block are only logged, and progress and cancellation go
 * through the bWexport and bWload workers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using System.Data.SqlClient;
using allegro_api.Models;
using Telerik.WinControls.Data;
using Telerik.WinControls;
using lormeVan.Get.Produkty;
using bralaVik.Helpers.New;
using Telerik.WinControls.Enumerations;
using allegro_api.obiekty.Allegro;

namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : RadForm
    {
        /// <summary>
        /// Returns nothing and works only through form state: it reads IdProgramu, ConnStr,
        /// ConnStrEmo, IdUstawienia, TrybPracy, uAllegro and uProdukty, so all of these must be set
        /// before the call. It overwrites Auctions at several stages, so callers see whatever list
        /// the last completed stage assigned.
        /// </summary>
        private void Zaladuj()
        {
            evLog.WriteEntry("Dane allegro", EventType.Information);
            // LoadAllegroLists runs before the try block, so an exception thrown there is not
            // caught or logged by this method and escapes to the caller.
            LoadAllegroLists();
            evLog.WriteEntry("Ładownie produktów allegro", EventType.Information);
            try
            {
                // The factory picks the product reader by IdProgramu. ConnStr and evLog are always
                // passed to it, while Wlasciwosci is passed only when it is not null, so the
                // client's own value is otherwise left as it was.
                var client = lormeVan.Get.Fabryka.GetProdukt(IdProgramu);
                client.ConnStr = ConnStr;
                if (Wlasciwosci != null)
                {
                    client.Wlasciwosci = Wlasciwosci;
                }
                client.evLog = evLog;
                // Both WybranaAukcja and KategoriaDoZaczytania are sent as 0, and SKUs carries the
                // form's SKU filter. The returned rows replace Auctions outright, so any earlier
                // contents are discarded.
                this.Auctions = client.Allegro(new DaneAllegro()
                {
                    SKUs = SKUs,
                    SymbolProduktu = uAllegro.SymbolProduktu,
                    EmoStan = uProdukty.EmoStan,
                    AddNewProduct = uAllegro.AddNewProduct,
                    WybranaAukcja = 0,
                    KategoriaDoZaczytania = 0,
                    CzyKatAsortymentowa = CzyKatAsortymentowa,
                    FirmaId = FirmaId,
                    MagazynId = MagazynId,
                    IdUstawienia = IdUstawienia,
                    TrybPracy = TrybPracy,
                    NazwaProduktu = uAllegro.NazwaProduktu,
                    ProduktSuffix = uAllegro.ProduktSuffix,
                    Stan = uProdukty.Stan,
                    CzyPromocje = uProdukty.PromocjaSubiekt,
                });

                // This step runs only for program id 4, and only after Auctions has been assigned
                // above.
                if (IdProgramu == 4)
                {
                    GetDodatkoweInformacjeA2C();
                }

                // Sets are fetched only when IsSets is on. The request matches the one above
                // except that SKUs and SymbolProduktu are not set.
                if (uAllegro.IsSets)
                {
                    Sets = client.Zestawy(new DaneAllegro()
                    {
                        EmoStan = uProdukty.EmoStan,
                        AddNewProduct = uAllegro.AddNewProduct,
                        WybranaAukcja = 0,
                        KategoriaDoZaczytania = 0,
                        CzyKatAsortymentowa = CzyKatAsortymentowa,
                        FirmaId = FirmaId,
                        MagazynId = MagazynId,
                        IdUstawienia = IdUstawienia,
                        TrybPracy = TrybPracy,
                        NazwaProduktu = uAllegro.NazwaProduktu,
                        ProduktSuffix = uAllegro.ProduktSuffix,
                        Stan = uProdukty.Stan,
                        CzyPromocje = uProdukty.PromocjaSubiekt,
                    });
                }

                evLog.WriteEntry("Przetwarzanie otrzymanych danych", EventType.Information);
                // One context serves product creation, auction reopening and supplier
                // registration. A CommandTimeout of 0 lets each SQL command wait without limit,
                // which matters for the large queries below.
                using (AllegroContext c = new AllegroContext(ConnStrEmo))
                {
                    c.Database.CommandTimeout = 0;
                    // A row with ap_Id 0 has no allegro_produkty record yet, so it cannot be
                    // listed until one is created.
                    List<AllegroViewModel> notInProduct = Auctions.Where(a => a.ap_Id == 0).ToList();
                    if (notInProduct.Count > 0)
                    {
                        // IsAdding starts as true here. Each check below only clears it and never
                        // returns early, so every missing default is logged in a single pass.
                        bool IsAdding = notInProduct.Count > 0;
                        if (uAllegro.AddNewProduct == true && IsAdding)
                        {                           
                            // Shipping time, template and delivery price list are numeric
                            // defaults, and a value of 0 counts as not set.
                            if (uAllegro.DefaultWysylkaWCiagu == 0)
                            {
                                IsAdding = false;
                                if (evLog != null)
                                {
                                    evLog.WriteEntry($"Brak ustawionej domyślnej wysyłki w ciągu. Nie można dodać nowych produktów.", EventType.Information);
                                }
                            }
                            if (uAllegro.DefaultTemplate == 0)
                            {
                                IsAdding = false;
                                if (evLog != null)
                                {
                                    evLog.WriteEntry($"Proszę ustawić domyślny szablon. Nie można dodać nowych produktów.", EventType.Information);
                                }
                            }
                            if (uAllegro.DefaultDeliveryPrice == 0)
                            {
                                IsAdding = false;
                                if (evLog != null)
                                {
                                    evLog.WriteEntry($"Proszę ustawić domyślną cenę dostawy. Nie można dodać nowych produktów.", EventType.Information);
                                }
                            }
                            // The three string defaults count as not set when they are null, empty
                            // or "0".
                            if (String.IsNullOrEmpty(uAllegro.DefaultCzasTrwania) || uAllegro.DefaultCzasTrwania == "0")
                            {
                                IsAdding = false;
                                if (evLog != null)
                                {
                                    evLog.WriteEntry($"Proszę ustawić domyślny czas trwania. Nie można dodać nowych produktów.", EventType.Information);
                                }
                            }
                            if (String.IsNullOrEmpty(uAllegro.DefaultKupTeraz) || uAllegro.DefaultKupTeraz == "0")
                            {
                                IsAdding = false;
                                if (evLog != null)
                                {
                                    evLog.WriteEntry($"Proszę ustawić domyślną cenę kup teraz. Nie można dodać nowych produktów.", EventType.Information);
                                }
                            }
                            if (String.IsNullOrEmpty(uAllegro.DefaultPoziomCenowy) || uAllegro.DefaultPoziomCenowy == "0")
                            {
                                IsAdding = false;
                                if (evLog != null)
                                {
                                    evLog.WriteEntry($"Proszę ustawić domyślny poziom cenowy. Nie można dodać nowych produktów.", EventType.Information);
                                }
                            }
                            // In these four modes no products are created, even when every default
                            // is set, and no log entry says so. Their rows without a product are
                            // later removed.
                            if (TrybPracy == (int)szablon.TrybPracy.AktualizacjaCalejOferty || TrybPracy == (int)szablon.TrybPracy.Wznawianie || TrybPracy == (int)szablon.TrybPracy.Porownywanie || TrybPracy == (int)szablon.TrybPracy.AktualizacjaCen)
                            {
                                IsAdding = false;
                            }
                            if (IsAdding)
                            {
                                int licznik = notInProduct.Count;
                                int i = 1;
                                // Groups rows by (ap_Subiekt, ap_Wirtualny) and keeps only keys
                                // that occur more than once, so that at most one product record is
                                // inserted per key.
                                var grupedItems = notInProduct
                                    .GroupBy(a => new { a.ap_Subiekt, a.ap_Wirtualny })
                                    .Where(a => a.Count() > 1)
                                    .ToList();
                                if (grupedItems.Count > 1)
                                {
                                    foreach (var items in grupedItems)
                                    {
                                        var toRemove = notInProduct.Where(a => a.ap_Subiekt == items.Key.ap_Subiekt
                                            && a.ap_Wirtualny == items.Key.ap_Wirtualny).ToList();

                                        // IsFirst is false while the first row of a key is
                                        // visited, so that row is kept, and it is true for every
                                        // later row, which gets removed. Example: three rows for
                                        // key (12, 0) leave one in notInProduct. The removed rows
                                        // still sit in Auctions with ap_Id 0 and are dropped
                                        // further down.
                                        bool IsFirst = false;
                                        foreach (var item in toRemove)
                                        {
                                            if (IsFirst)
                                            {
                                                notInProduct.Remove(item);
                                            }
                                            IsFirst = true;
                                        }
                                    }
                                }

                                foreach (var nItem in notInProduct)
                                {
                                    try
                                    {
                                        // The lookup is scoped to the current shop. When a record
                                        // already exists nothing is inserted and nItem keeps ap_Id
                                        // 0, so that row is also dropped further down.
                                        var checkExists = c.allegro_produkty.Where(a => a.ap_Sklep == IdUstawienia && a.ap_Subiekt == nItem.ap_Subiekt && a.ap_Wirtualny == nItem.ap_Wirtualny).FirstOrDefault();
                                        if (checkExists == null)
                                        {
                                            // The new record takes the template, duration,
                                            // delivery price list, shipping time and price levels
                                            // from the uAllegro defaults. It takes its category
                                            // from the row, and every other field is zero, false,
                                            // null, empty or "0". ap_Wystaw is false, so the
                                            // product is not flagged for listing.
                                            allegro_produkty bItem = new allegro_produkty
                                            {
                                                ap_Szablon = (int)uAllegro.DefaultTemplate,
                                                ap_CzasTrwania = uAllegro.DefaultCzasTrwania,
                                                ap_Ilosc = 0,
                                                ap_Gwarancja = "0",
                                                ap_IloscProcent = 100,
                                                ap_KupTeraz = (decimal)0.00,
                                                ap_KalkulacjaKosztu = 0,
                                                ap_Cennik = (int)uAllegro.DefaultDeliveryPrice,
                                                ap_Subiekt = nItem.ap_Subiekt,
                                                ap_WarunkiReklamacji = "0",
                                                ap_Wirtualny = nItem.ap_Wirtualny,
                                                ap_Sklep = IdUstawienia,
                                                ap_Wystaw = false,
                                                ap_KategoriaSklep = 0,
                                                ap_SklepAllegro = false,
                                                ap_NowyOpisAllegro = string.Empty,
                                                ap_WarunkiZwrotow = "0",
                                                ap_Opis = string.Empty,
                                                ap_WystawKupTeraz = false,
                                                ap_WysylkaWCiagu = uAllegro.DefaultWysylkaWCiagu,
                                                ap_WysylkaWCiagu2 = uAllegro.DefaultWysylkaWCiagu,
                                                ap_Time = 0,
                                                ap_Resume = false,
                                                ap_LvlKupTeraz = uAllegro.DefaultKupTeraz,
                                                ap_LvlPoziomCenowy = uAllegro.DefaultPoziomCenowy,
                                                ap_Compare = false,
                                                ap_VirtualStock = false,
                                                ap_CenaMin = null,
                                                ap_CenaMax = null,
                                                ap_MaxOffer = null,
                                                ap_BestOffer = null,
                                                ap_BestOfferID = null,
                                                ap_BestOfferDelivery = null,
                                                ap_CommissionFee = 0,
                                                ap_OnlyVirtualStock = false,
                                                ap_ComparedPromotedItems = false,
                                                ap_CompareDelivery = null,
                                                ap_Category = nItem.Kategoria,
                                                ap_MinMargin = 0
                                            };
                                            // The next line reads ap_Id back from bItem after the
                                            // insert. That generated key is what lets the row
                                            // survive the removal of rows with ap_Id 0.
                                            c.SingleInsert(bItem);
                                            nItem.ap_Id = bItem.ap_Id;
                                        }
                                    }
                                    catch (Exception err)
                                    {
                                        if (evLog != null)
                                        {
                                            // A failed insert is logged as a warning only. The
                                            // loop carries on, and progress is still reported for
                                            // that row.
                                            evLog.WriteEntry($"Błąd podczas dodawania nowego produktu do aukcji. Symbol: {nItem.Symbol}. Opis: {err.Message}", EventType.Warning);
                                        }
                                    }
                                    // licznik was counted before duplicates were removed. Example:
                                    // 5 rows with two duplicates report steps 1 to 3 of 5.
                                    bWexport.ReportProgress(i, $"Krok {i}/{licznik}");
                                    i = i + 1;
                                }
                            }
                        }
                    }
                    // This drops every row still without a product id, whether creation was off,
                    // the record already existed, the insert failed or the row was a duplicate.
                    foreach (var item in Auctions.Where(a => a.ap_Id == 0).ToList())
                    {
                        Auctions.Remove(item);
                    }

                    // Resume mode reads this shop's auctions that ended within the last 60 days,
                    // newest end first. Each product key is handled only once, so it is tied to
                    // its most recent ended auction.
                    if (TrybPracy == (int)szablon.TrybPracy.Wznawianie)
                    {
                        DateTime endDate = DateTime.Now;
                        DateTime dateEnd = endDate.AddDays(-60);

                        List<allegro_aukcje> aukcje = c.allegro_aukcje.Where(a => a.au_Sklep == IdUstawienia && a.au_Zakonczona == true && a.au_DataKoniec != null && a.au_DataKoniec.Value > dateEnd)
                           .OrderByDescending(a => a.au_DataKoniec)
                           .ToList();
                        List<AllegroViewModel> mod = new List<AllegroViewModel>();
                        foreach (var nItem in aukcje)
                        {
                            // The check against mod makes sure an older ended auction for a key
                            // that was already handled is skipped. It also means that auction
                            // stays marked as ended.
                            if (mod.Where(a => a.ap_Subiekt == nItem.au_Subiekt && a.ap_Wirtualny == nItem.au_Wirtualny).Count() <= 0)
                            {
                                var product = Auctions.Where(a => a.ap_Subiekt == nItem.au_Subiekt && a.ap_Wirtualny == nItem.au_Wirtualny).FirstOrDefault();
                                if (product != null)
                                {
                                    // The row takes the auction number and current price, date and
                                    // quantity from the ended auction. The database record is then
                                    // marked not ended, with its end date cleared, and saved at
                                    // once, before any listing takes place.
                                    product.au_Aukcja = nItem.au_Aukcja;
                                    product.au_AktCena = nItem.au_AktCena;
                                    product.au_AktData = nItem.au_AktData;
                                    product.au_AktIlosc = nItem.au_AktIlosc;
                                    nItem.au_Zakonczona = false;
                                    nItem.au_DataKoniec = null;
                                    c.SingleUpdate(nItem);
                                    mod.Add(product);
                                }
                            }
                        }
                        // After this only rows tied to a reopened auction remain, and rows with no
                        // matching ended auction are gone.
                        this.Auctions = mod;
                    }
                    else if (TrybPracy == (int)szablon.TrybPracy.AktualizacjaPrzyrostowa || TrybPracy == (int)szablon.TrybPracy.AktualizacjaStanow || TrybPracy == (int)szablon.TrybPracy.AktualizacjaPrzyrostowaBatch || TrybPracy == (int)szablon.TrybPracy.AktualizacjaCalejOferty || TrybPracy == (int)szablon.TrybPracy.ZakonczPrzedCzasem)
                    {
                        // Keeps rows flagged ap_Wystaw that have an auction number. A null
                        // au_Aukcja compares as false against 0, so those rows drop out, except in
                        // the batch mode, which keeps flagged rows even without an auction.
                        List<AllegroViewModel> grouped = Auctions.Where(a => a.ap_Wystaw == true && (a.au_Aukcja > 0 || TrybPracy == (int)szablon.TrybPracy.AktualizacjaPrzyrostowaBatch)).ToList();

                        if (TrybPracy == (int)szablon.TrybPracy.AktualizacjaStanow || 
                            TrybPracy == (int)szablon.TrybPracy.AktualizacjaPrzyrostowaBatch)
                        {
                            // Resume candidates are flagged rows with ap_Resume set and no
                            // auction, which also have either virtual stock or StanProgram above
                            // 0.
                            var AddToResume = Auctions.Where(a => a.ap_Wystaw == true && a.ap_Resume == true && a.au_Aukcja == null && (a.ap_VirtualStock == true || a.StanProgram > 0)).ToList();
                            if (AddToResume.Count > 0)
                            {
                                // Uses a 30-day window here, not the 60 days of the resume mode.
                                // Ties on end date are ordered by auction number.
                                DateTime endDate = DateTime.Now;
                                DateTime dateEnd = endDate.AddDays(-30);

                                var aukcje = c.allegro_aukcje.Where(a => a.au_Sklep == IdUstawienia && a.au_Zakonczona == true && a.au_DataKoniec != null && a.au_DataKoniec.Value > dateEnd)
                                   .OrderByDescending(a => a.au_DataKoniec).ThenBy(a=>a.au_Aukcja)
                                   .ToList();

                                foreach (var nItem in aukcje)
                                {
                                    // Skips keys that already have a row with an auction in
                                    // grouped. Because a reopened row is added to grouped with its
                                    // auction set, older ended auctions for the same key are
                                    // skipped afterwards.
                                    if (grouped.Where(a => a.ap_Subiekt == nItem.au_Subiekt && a.ap_Wirtualny == nItem.au_Wirtualny && a.au_Aukcja > 0).Count() <= 0)
                                    {
                                        var product = AddToResume.Where(a => a.ap_Subiekt == nItem.au_Subiekt && a.ap_Wirtualny == nItem.au_Wirtualny).FirstOrDefault();
                                        if (product != null)
                                        {
                                            // ap_Ilosc is read right after CountVirtualStock, so
                                            // the auction is reopened only when the quantity it
                                            // leaves is positive. Otherwise the database record
                                            // stays ended.
                                            CountVirtualStock(product);
                                            if (product.ap_Ilosc > 0)
                                            {
                                                // Sets IsResume on the row in addition to copying
                                                // the auction data, marking it as coming from a
                                                // reopened auction.
                                                product.IsResume = true;
                                                product.au_Aukcja = nItem.au_Aukcja;
                                                product.au_AktCena = nItem.au_AktCena;
                                                product.au_AktData = nItem.au_AktData;
                                                product.au_AktIlosc = nItem.au_AktIlosc;
                                                nItem.au_Zakonczona = false;
                                                nItem.au_DataKoniec = null;
                                                c.SingleUpdate(nItem);
                                                grouped.Add(product);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Modes not named in either branch keep Auctions as loaded, minus the rows
                        // that lack a product id.
                        this.Auctions = grouped;
                    }

                    // For programs 2 and 7, a supplier name is registered only when it appears on
                    // more than one virtual-stock row. The comparison ignores case and surrounding
                    // spaces, and a new supplier starts with sup_ShippingWithin 0.
                    if (IdProgramu == 2 || IdProgramu == 7)
                    {
                        foreach (var supplier in this.Auctions.Where(a => a.ap_VirtualStock == true && !String.IsNullOrEmpty(a.Supplier)).GroupBy(a => a.Supplier)
                            .Where(a => a.Count() > 1).Select(a => a.Key).ToList())
                        {
                            var check = c.allegro_suppliers.Where(a => a.sup_Name.ToLower().Trim() == supplier.ToLower().Trim() && a.sup_Setting == IdUstawienia).FirstOrDefault();
                            if (check == null)
                            {
                                c.SingleInsert(new allegro_supplier
                                {
                                    sup_Name = supplier,
                                    sup_Setting = IdUstawienia,
                                    sup_ShippingWithin = 0
                                });
                            }
                        }
                        // lSupplier gets every supplier of this shop, including ones that were
                        // registered earlier.
                        lSupplier = c.allegro_suppliers.Where(a => a.sup_Setting == IdUstawienia).ToList();
                    }
                }

                // Collects product ids shared by more than one row, that is, one product record
                // behind several auctions.
                var auctionGroup = this.Auctions.GroupBy(a => a.ap_Id).Where(a => a.Count() > 1).Select(a => a.Key).ToList();
                if (auctionGroup.Count > 0)
                {
                    using (AllegroContext c = new AllegroContext(ConnStrEmo))
                    {
                        // Loads this shop's products once. The snapshot is the source for clones
                        // and for category changes.
                        var TempProducts = c.allegro_produkty.Where(a => a.sklepy.s_Id == IdUstawienia).ToList();
                        var UpdateProduct = new List<allegro_produkty>();
                        foreach (var AucGr in auctionGroup)
                        {
                            // Cancelling returns from the whole method. Category changes gathered
                            // so far are not saved, and the ERP price step is skipped.
                            if (this.bWload.CancellationPending)
                            {
                                return;
                            }
                            var apGroup = Auctions.Where(a => a.ap_Id == AucGr).ToList();
                            var changedVirtualStock = new List<AllegroViewModel>();
                            // The first row of a group that is processed without error keeps the
                            // existing product. Each later row with a new auction number gets a
                            // cloned product, and any other later row is removed from Auctions.
                            // Example: product 7 on auctions 100, 200, 200 leaves 100 on product
                            // 7, gives 200 a clone, and removes the second 200.
                            var addedauctions = false;
                            foreach (var item in apGroup)
                            {
                                try
                                {
                                    if (addedauctions)
                                    {
                                        if (item.au_Aukcja != null && item.au_Aukcja > 0)
                                        {
                                            if (changedVirtualStock.Where(a => a.au_Aukcja == item.au_Aukcja).Count() == 0)
                                            {
                                                var clone = TempProducts.Where(a => a.ap_Id == item.ap_Id).FirstOrDefault();
                                                // Takes the lowest ap_Wirtualny this subiekt already
                                                // has in the shop, and the clone gets one below it.
                                                // Example: existing values 0 and -1 give the clone
                                                // -2, so keys never collide.
                                                var maxvs = c.allegro_produkty.Where(a => a.ap_Subiekt == item.ap_Subiekt && a.ap_Sklep == IdUstawienia).Min(a => a.ap_Wirtualny);
                                                if (clone != null)
                                                {
                                                    var newproduct = new allegro_produkty
                                                    {
                                                        ap_BestOffer = clone.ap_BestOffer,
                                                        ap_BestOfferDelivery = clone.ap_BestOfferDelivery,
                                                        ap_BestOfferID = clone.ap_BestOfferID,
                                                        ap_CenaMax = clone.ap_CenaMax,
                                                        ap_CenaMin = clone.ap_CenaMin,
                                                        ap_CommissionFee = clone.ap_CommissionFee,
                                                        ap_Compare = clone.ap_Compare,
                                                        ap_CzasTrwania = clone.ap_CzasTrwania,
                                                        ap_Gwarancja = clone.ap_Gwarancja,
                                                        ap_Ilosc = clone.ap_Ilosc,
                                                        ap_IloscProcent = clone.ap_IloscProcent,
                                                        ap_KalkulacjaKosztu = clone.ap_KalkulacjaKosztu,
                                                        ap_KategoriaSklep = clone.ap_KategoriaSklep,
                                                        ap_KupTeraz = clone.ap_KupTeraz,
                                                        ap_LvlKupTeraz = clone.ap_LvlKupTeraz,
                                                        ap_LvlPoziomCenowy = clone.ap_LvlPoziomCenowy,
                                                        ap_MaxOffer = clone.ap_MaxOffer,
                                                        ap_MinMargin = clone.ap_MinMargin,
                                                        ap_NowyOpisAllegro = clone.ap_NowyOpisAllegro,
                                                        ap_Opis = clone.ap_Opis,
                                                        ap_Sklep = clone.ap_Sklep,
                                                        ap_SklepAllegro = clone.ap_SklepAllegro,
                                                        ap_Szablon = clone.ap_Szablon,
                                                        ap_Subiekt = clone.ap_Subiekt,
                                                        ap_Time = clone.ap_Time,
                                                        ap_VirtualStock = clone.ap_VirtualStock,
                                                        ap_WarunkiReklamacji = clone.ap_WarunkiReklamacji,
                                                        ap_WarunkiZwrotow = clone.ap_WarunkiZwrotow,
                                                        ap_Wirtualny = maxvs - 1,
                                                        ap_Wystaw = clone.ap_Wystaw,
                                                        ap_WystawKupTeraz = clone.ap_WystawKupTeraz,
                                                        ap_WysylkaWCiagu = clone.ap_WysylkaWCiagu,
                                                        ap_WysylkaWCiagu2 = clone.ap_WysylkaWCiagu2,
                                                        ap_Category = clone.ap_Category,
                                                        ap_Resume = clone.ap_Resume,
                                                        ap_OnlyVirtualStock = clone.ap_OnlyVirtualStock,
                                                        ap_ComparedPromotedItems = clone.ap_ComparedPromotedItems,
                                                        ap_CompareDelivery = clone.ap_CompareDelivery,
                                                        ap_Cennik = clone.ap_Cennik
                                                    };
                                                    // The clone's new id goes to the row and to the
                                                    // matching auction record, found by auction number,
                                                    // subiekt and shop. That way the auction points at
                                                    // its own product.
                                                    c.SingleInsert(newproduct);
                                                    item.ap_Id = newproduct.ap_Id;
                                                    var allegr = c.allegro_aukcje.Where(a => a.au_Aukcja == item.au_Aukcja && a.au_Subiekt == item.ap_Subiekt && a.au_Sklep == IdUstawienia).FirstOrDefault();
                                                    if (allegr != null)
                                                    {
                                                        allegr.au_Produkt = newproduct.ap_Id;
                                                        c.SingleUpdate(allegr);
                                                    }
                                                }
                                                // A row is recorded even when no clone source was
                                                // found, in which case it keeps the shared product
                                                // id.
                                                changedVirtualStock.Add(item);
                                                continue;
                                            }
                                        }
                                        Auctions.Remove(item);
                                        continue;
                                    }

                                    // Only the row that keeps the original product reaches this
                                    // code. A non-empty category that differs from the stored one
                                    // is queued for saving. If an earlier row threw, addedauctions
                                    // is still false, so the next row takes this role.
                                    if (!String.IsNullOrEmpty(item.Kategoria))
                                    {
                                        var temp_produkt = TempProducts.Where(a => a.ap_Id == item.ap_Id).FirstOrDefault();
                                        if (temp_produkt != null && temp_produkt.ap_Category != item.Kategoria)
                                        {
                                            temp_produkt.ap_Category = item.Kategoria;
                                            UpdateProduct.Add(temp_produkt);
                                        }
                                    }

                                    changedVirtualStock.Add(item);
                                    addedauctions = true;
                                }
                                catch (Exception err)
                                {
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry($"Błąd podczas grupowanie produktów. Produkt:{item.ap_Subiekt}. Symbol: {item.Symbol}. Opis: {err.Message}", EventType.Error);
                                    }
                                }
                            }
                        }
                        if(UpdateProduct.Count > 0)
                        {
                            // The bulk update writes only the ap_Category column of the queued
                            // products.
                            c.BulkUpdate(UpdateProduct, options => options.ColumnInputExpression = x => new { x.ap_Category });
                        }
                    }
                }
                
                // The ERP price step runs on the final Auctions list in every mode.
                if (uAllegro.ChangePriceWithERP)
                {
                    if (uProdukty.ErrorLogCmd)
                    {
                        evLog.WriteEntry("Włączono aktualizację cen w ERP na podstawie porównywania z Allegro.", EventType.Information);
                    }
                    // Null prices, margins and flags become 0 or false. IsComparePrice is true
                    // whenever ap_LvlKupTeraz is not "0", including when it is null.
                    var products = Auctions.Select(a => new lormeVan.Set.Produkty.BulkProdukt()
                    {
                        BestOffer = a.ap_BestOffer.GetValueOrDefault(),
                        Margin = a.ap_MinMargin.GetValueOrDefault(),
                        Id = a.ap_Subiekt,
                        SKU = a.Symbol,
                        Nazwa = a.Nazwa,
                        Price = a.ap_CenaBrutto.GetValueOrDefault(),
                        PurchisePrice = a.PurchasePrice,
                        MyPriceisBest = a.ap_MyPriceisBest.GetValueOrDefault(),
                        LvlKupTeraz = a.ap_LvlKupTeraz,
                        IsComparePrice = a.ap_LvlKupTeraz != "0",
                    }).ToList();

                    // The connection comes from the factory for IdProgramu and is disposed when
                    // the using block ends. AppConfig serves as both configuration values.
                    using (var Conector = lormeVan.Set.Fabryka.GetConn(IdProgramu))
                    {
                        Conector.Dane = new lormeVan.Set.Connection.Wejcie
                        {
                            AppConfig = AppConfig,
                            DefaultConfig = AppConfig,
                            IdUstawienia = IdUstawienia,
                            UrlAPI = UrlAPI
                        };
                        // The writing client shares the connection and transaction from
                        // Conector.Dane, so Open must succeed first. When Open returns false the
                        // step ends silently.
                        if (Conector.Open())
                        {
                            var client2 = lormeVan.Set.Fabryka.GetProdukt(IdProgramu);
                            client2.Conn = Conector.Dane.Conn;
                            client2.Trans = Conector.Dane.Trans;
                            client2.UrlAPI = Conector.Dane.UrlAPI;
                            client2.Konfiguracja = new lormeVan.Set.Produkty.Ustawienia
                            {
                                PoziomCenyDetal = uAllegro.DefaultPoziomCenowy,
                                CompareERPMargin = uAllegro.MarginWithERP,
                                ComparePriceMin = uAllegro.CompareMinPrice,
                                CompareMarginMax = uAllegro.CompareMaxMargin,
                                CompareMarginMin = uAllegro.CompareMinMargin,
                                MarginFromField = uAllegro.MarginFromField,
                                FieldEqualPrice = uAllegro.FieldEqualPrice,
                                MarginMaxFromField = uAllegro.MarginMaxFromField,
                                AllowPriceIncrease = uAllegro.AllowPriceIncrease,
                                PriceWithProduct = uAllegro.PriceWithProduct
                                                       
                            };
                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog.WriteEntry("Sprawdzanie cen w ERP na podstawie porównywania z Allegro.", EventType.Information);
                            }
                            // ERP results are matched back by SKU and ap_Subiekt. Every matching
                            // row gets the ERP sale price as gross, buy-now and minimum price,
                            // along with the purchase price and margin, and price comparison is
                            // switched on.
                            var model = client2.GetPurchisePrice(products, uAllegro.MagazynZamowienia);
                            if (model.Count > 0)
                            {
                                foreach (var prod in model)
                                {
                                    var groups = Auctions.Where(a => a.Symbol == prod.SKU && a.ap_Subiekt == prod.Id).ToList();
                                    if (groups != null && groups.Count > 0)
                                    {
                                        foreach (var product in groups)
                                        {                                          
                                            product.ap_CenaBrutto = prod.ERP.SalePrice;
                                            product.ap_KupTeraz = prod.ERP.SalePrice;
                                            product.PurchasePrice = prod.ERP.PurchisePrice;
                                            product.ap_MinMargin = prod.ERP.Margin;
                                            product.ap_Compare = true;
                                            product.ap_CenaMin = prod.ERP.SalePrice;
                                            // The best-price flag is recomputed only when a best
                                            // offer above 0 exists. Example: a price of 49.99
                                            // against a best offer of 50 gives true, and 51 gives
                                            // false. Otherwise the previous flag value stays.
                                            if (product.ap_BestOffer != null)
                                            {
                                                if (product.ap_BestOffer > 0)
                                                {
                                                    if (product.ap_CenaBrutto <= product.ap_BestOffer)
                                                    {
                                                        product.ap_MyPriceisBest = true;
                                                    }
                                                    else
                                                    {
                                                        product.ap_MyPriceisBest = false;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When no prices come back, no row is changed and only an error
                                // entry is written.
                                evLog.WriteEntry($"Ceny w ERP nie zostały pobrane. Opis: {client.ErrMsg}", EventType.Error);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                if (evLog != null)
                {
                    // This catch covers loading, the database stages and the ERP step. It ends the
                    // method with a log entry, and Auctions keeps the list assigned by the last
                    // completed stage.
                    evLog.WriteEntry($"Błąd przy ładowaniu widoku Wystaw Aukcje. Opis: {err.Message}", System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }
    }
}
