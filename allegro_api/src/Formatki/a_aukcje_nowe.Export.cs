/*
 * Runs one export pass over the auction grid for the current work mode (TrybPracy), reporting
 * progress through a BackgroundWorker. It first chooses the rows to process. Then, for each
 * product, it builds a fresh szablon and either checks the offer, compares prices, runs
 * productization, updates price or stock, resumes, lists a new offer or ends it. Every processed
 * product adds one RapProdukt to showRaport, and many branches also write the grid's view model
 * (drv) and the allegro_* tables through one AllegroContext that lives for the whole pass. Batched
 * incremental updates are buffered in tupleList and sent together after the loop, and the
 * asynchronous operation UUIDs gathered in lUUID are confirmed once, after a fixed wait. The pass
 * ends by optionally pushing compared prices back to the ERP and mailing the report.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using allegro_api.Models;
using allegro_api.obiekty;
using allegro_api.obiekty.Allegro;
using allegro_api.obiekty.Interfejs;
using bralaVik.Helpers.New;
using lormeVan.Get.Produkty;
using lormeVan.Set.Connection;
using lormeVan.Set.Produkty;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Parameters;
using emoToolKit.objekty;
using emoToolKit.objekty.Allegro;
using static emoToolKit.objekty.Allegro.PolaDodatkowe;
using Telerik.WinControls.UI;

#endregion

namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : RadForm
    {
        public void Export(BackgroundWorker bw)
        {
            // Holds the szablon for the product being processed; each loop pass replaces it with a
            // new instance, and the finally block at the end clears it.
            szablon _aukcje;

            // The report starts empty on each call. The batch flush, the UUID check and the SMTP
            // report later read or change these same RapProdukt objects, not copies.
            showRaport = new List<RapProdukt>();

            // The using statement's body is the whole try/catch/finally, so one context serves the
            // product loop, the batch flush and the UUID checks, and is disposed only after the
            // finally block has run.
            using (var connectKategorie = new AllegroContext(ConnStrEmo))
            try
            {
                // Loaded once per pass for the current setting, before any product is processed.
                allegro_api.obiekty.Allegro.RamkiDraw.Load(uAllegro, IdUstawienia);

                var _grafika = uAllegro.AllegroZdjeciaWybrane;
                var _grafika_prostokat = uAllegro.AllegroZdjeciaProstokat;
                var _bez_galeri = uAllegro.BezGaleriaAllegro;
                var filterCross = string.Empty;

                int crossFiltersCount = dGProdukty.FilterDescriptors.Count();

                // Ids of the rows visible in the grid view, in view order; the joins below keep
                // this order, so products are processed in the order the user sees them.
                List<int> selectedId = new List<int>();

                // ileProduktow is only the denominator of the progress text. With a view it counts
                // the visible rows, otherwise all of Auctions; the mode filters below can drop
                // rows, so the loop may finish before k reaches this value.
                ileProduktow = 0;

                // If the view exists but yields no rows, selectedId stays empty and the else
                // branches below process every row of Auctions rather than none.
                if (dataView != null)
                {
                    foreach (var item in dataView.Indexer.Items)
                    {
                        selectedId.Add((int)item.Cells["ap_Id"].Value);
                        ileProduktow += 1;
                    }
                }
                else
                {
                    ileProduktow = Auctions.Count();
                }

                // 1-based counter for ReportProgress; it advances once per processed product.
                int k = 1;

            
                // export_all marks the stock-update and price-update modes. It skips the category
                // parameter download below and becomes the fallback for Resume on rows whose
                // ap_Resume is null.
                bool export_all = false;

                // exportAuctions is the work list of the main loop; parameters holds category
                // parameter definitions, which only the listing branch reads.
                List<AllegroViewModel> exportAuctions = new List<AllegroViewModel>();
                List<AdditionalField> parameters = new List<AdditionalField>();

                if (selectedId.Count > 0)
                {
                    // Check, resume and productization modes take every selected row, whatever its
                    // ap_Wystaw flag.
                    if (TrybPracy == (int)szablon.TrybPracy.SprawdzAukcje || TrybPracy == (int)szablon.TrybPracy.Wznawianie || TrybPracy == (int)szablon.TrybPracy.Produktyzacja)
                    {
                        // A LINQ join keeps the order of the outer sequence (selectedId); a
                        // selected id with no row in Auctions is dropped, and the anonymous pair
                        // is projected back to the AllegroViewModel.
                        exportAuctions = (from a in selectedId
                                          join t in Auctions.ToList() on a equals t.ap_Id
                                          select new { a, t }).Select(a => a.t).ToList();
                    }
                    else if (TrybPracy == (int)szablon.TrybPracy.Porownywanie)
                    {
                        // Comparison needs an existing offer: rows must be flagged for export and
                        // carry an auction number above zero. A row with au_Aukcja null is
                        // excluded, because a lifted comparison null > 0 is false.
                        exportAuctions = (from a in selectedId
                                          join t in Auctions.ToList().Where(a => a.ap_Wystaw == true && a.au_Aukcja > 0) on a equals t.ap_Id
                                          select new { a, t }).Select(a => a.t).ToList();
                    }
                    else
                    {
                        // All remaining modes (listing and the various updates) take only rows
                        // with ap_Wystaw == true; null counts as not flagged.
                        exportAuctions = (from a in selectedId
                                          join t in Auctions.ToList().Where(a => a.ap_Wystaw == true) on a equals t.ap_Id
                                          select new { a, t }).Select(a => a.t).ToList();
                    }
                }
                else
                {
                    // Without a selection the same per-mode rules apply to the whole Auctions
                    // collection.
                    if (TrybPracy == (int)szablon.TrybPracy.SprawdzAukcje || TrybPracy == (int)szablon.TrybPracy.Wznawianie || TrybPracy == (int)szablon.TrybPracy.Produktyzacja)
                    {
                        exportAuctions = Auctions.ToList();
                    }
                    else if (TrybPracy == (int)szablon.TrybPracy.Porownywanie)
                    {
                        exportAuctions = Auctions.ToList().Where(a => a.ap_Wystaw == true && a.au_Aukcja > 0).ToList();
                        // Rows left out of comparison only get an information entry in the log;
                        // they never enter the loop, so they have no report row.
                        foreach (var item in Auctions.ToList().Where(a => a.ap_Wystaw == false || !a.au_Aukcja.HasValue))
                        {
                            evLog.WriteEntry($"Brak numeru aukcji. Ta aukcja nie zostanie porównana. Symbol:{item.Symbol}", EventType.Information);
                        }
                    }
                    else
                    {
                        exportAuctions = Auctions.ToList().Where(a => a.ap_Wystaw == true).ToList();
                    }
                }

                // Only these two modes set the flag; it first takes effect at the parameter
                // download check below.
                if (TrybPracy == (int)szablon.TrybPracy.AktualizacjaStanow || TrybPracy == (int)szablon.TrybPracy.AktualizacjaCen)
                {
                    export_all = true;
                }

                // chose is the program-specific category helper. It serves the parameter download
                // below and productization in mode 9, and it is given the same login, setting and
                // connection string as the form.
                var chose = Fabryka.WybierzKategorie(uAllegro.Program);

                chose.AppName = AppName;
                chose.Login = uAllegro.User;
                chose.IdUstawienia = IdUstawienia;
                chose.ConnStrEmo = ConnStrEmo;
                chose.uAllegro = uAllegro;

                // Parameter definitions are fetched only for modes that may list offers. Checking,
                // resuming, comparing, productization and the two export_all modes skip the
                // download and leave parameters empty.
                if (TrybPracy != (int)szablon.TrybPracy.SprawdzAukcje && TrybPracy != (int)szablon.TrybPracy.Wznawianie && TrybPracy != (int)szablon.TrybPracy.Porownywanie && TrybPracy != (int)szablon.TrybPracy.Produktyzacja && !export_all)
                {
                    // Distinct category ids of the work list, with null and empty ones removed.
                    // Rows without a category therefore get no definitions, and their
                    // required-field checklist during listing starts empty.
                    var source = exportAuctions.ToList().GroupBy(a => a.Kategoria).Select(a => a.Key).ToList();
                    var cater = new List<string>();
                    foreach (var item in source)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            cater.Add(item);
                        }
                    }

                    parameters = chose.PobierzPolaKat(cater, null);

                    // A null result becomes an empty list, so the LINQ queries in the listing
                    // branch can run without null checks.
                    if (parameters == null)
                        parameters = new List<AdditionalField>();

                }

                // Account settings are read once before the loop and copied into each product's
                // szablon.
                bool resume = uAllegro.OnConnecting;
                bool zamiennik = uAllegro.ReplacePN;

                var removeHtml = uAllegro.RemoveHTMLTags;

                var alwaysTemplate = uAllegro.AlwaysTemplate;

                var imagesOnlyDescription = uAllegro.ImagesAllegroOnlyDescription;

                var lUUID = new List<szablon.CheckAsync>();

                // Shipping price brackets for this setting, loaded once. The comparison branch
                // adds the amount of the first bracket whose adc_From..adc_To range contains the
                // computed minimum price.
                var delivery = connectKategorie.allegro_compare_deliveries.Where(a =>a.adc_Setting == IdUstawienia).ToList();

                // bulk collects comparison results, only in mode 8, and is later handed to the ERP
                // price update; in every other mode it stays empty.
                var bulk = new List<BulkProdukt>();

                // Each tuple pairs a buffered batch item with its grid row and its report row, so
                // the batch outcome can be written back to both after the loop.
                var tupleList = new List<Tuple<BulkItem, AllegroViewModel, RapProdukt>>();

                // One shared szablon sends the whole batch; its lUuids are read after the flush to
                // queue the confirmations.
                var _aukcjeBulk = new szablon(ConnStrEmo);

                foreach (var drv in exportAuctions)
                {
                    // Nullable grid values collapse to 0 or false. au_id 0 means the product has
                    // no offer yet, and the listing branch treats that as a new listing.
                    var au_id = drv.au_Aukcja ?? 0;
                    var ap_wir = (int)drv.ap_Wirtualny;
                    var ap_id = drv.ap_Id;
                    var prod = (int)drv.ap_Subiekt;
                    var distId = drv.DystrybutorId ?? 0;
                    var tax = drv.VAT ?? 0;
                    var wyst = drv.ap_Wystaw ?? false;

                    // Cancellation is checked before each product. Breaking out still runs the
                    // batch flush, the UUID checks, the ERP update and the mail report for the
                    // products already processed.
                    if (bw.CancellationPending)
                        break;

                    // w is this product's report row; it is added to showRaport after the
                    // try/catch, so even a product that throws gets one.
                    var w = new RapProdukt();
                    w.Nazwa = drv.Nazwa;
                    w.Symbol = drv.Symbol;

                    var ilosc = drv.ap_Ilosc ?? 0;

                    // The quantity goes through double on its way to decimal; where it has a
                    // fraction, the later (int)nowaIlosc casts truncate toward zero, e.g. 2.7
                    // becomes 2.
                    decimal nowaIlosc = (decimal)(double)ilosc;
                    var magazyn2Sub = drv.StanProgram ?? 0;

                    try
                    {
                        // aktCenaZp is the buy-now price that the price updates require to be
                        // positive. nowaCenaKupTeraz and nowaCenaStartowa are the two prices sent
                        // or stored below, and both are 0 when the grid value is null.
                        var aktCenaZp = drv.ap_KupTeraz ?? 0;
                        decimal nowaCenaKupTeraz = drv.ap_KupTeraz ?? 0;
                        decimal nowaCenaStartowa = drv.ap_CenaBrutto ?? 0;
                        var kupTeraz = true;

                        // The en-US number format fixes '.' as the decimal separator for Tax
                        // whatever the machine culture; e.g. a VAT of 23 formatted with "N" gives
                        // "23.00".
                        CultureInfo invC = new CultureInfo("en-US", false);
                        var nFormat = invC.NumberFormat;

                        // A new szablon per product keeps ErrMsg, lUuids, Ended, NotExists and the
                        // other result properties from carrying over between products.
                        _aukcje = new szablon(ConnStrEmo);
                        _aukcje.ImagesAllegroOnlyDescription = imagesOnlyDescription;
                        _aukcje.Id = drv.ap_Id;
                        _aukcje.PartNo = drv.PartNo;
                        _aukcje.ProgramId = IdProgramu;
                        _aukcje.Produkt = prod;
                        _aukcje.App = AppName;
                        _aukcje.DistributorId = distId;
                        _aukcje.ExcludeLogins = uAllegro.ExcludeLogins;
                        _aukcje.IsCompany = true;
                        _aukcje.Contact = uAllegro.Contact;
                        _aukcje.Document = uAllegro.Document;

                        _aukcje.AlwaysTemplate = alwaysTemplate;
                        _aukcje.OnConnecting = resume;
                        _aukcje.Tax = tax.ToString("N", nFormat);
                        _aukcje.CopyParameters = true;

                        _aukcje.Nazwa = drv.Nazwa;
                        _aukcje.Symbol = drv.Symbol;

                        // The set components of this product, matched on ap_Subiekt, are passed on
                        // with EAN, quantity and SKU; a product without set rows leaves Sets
                        // untouched.
                        var sety = Sets.Where(a => a.Product == drv.ap_Subiekt).ToList();

                        if (sety.Count > 0)
                        {
                            _aukcje.Sets = sety.Select(a => new allegro_api.obiekty.Allegro.szablon.AllegroSet() { EAN = a.EAN, Qty = (int)a.Qty, SKU = a.SKU }).ToList();
                        }

                        // Only a valid EAN is assigned, after trimming. An invalid one leaves
                        // _aukcje.EAN unset, which also turns off the EAN fallback parameter added
                        // during listing.
                        if (ean.IsValidEan(drv.EAN.Trim()))
                            _aukcje.EAN = drv.EAN.Trim();

                        _aukcje.Aukcja = au_id;

                        // The price list is matched by id in ListaCenniki and passed on as its
                        // GUID text; with no match Cennik stays unset.
                        var cennik = ListaCenniki.Where(a => a.cen_Id == drv.ap_Cennik).FirstOrDefault();

                        if (cennik != null)
                            _aukcje.Cennik = cennik.cen_GUID.ToString();

                        _aukcje.JM = drv.JM;
                        _aukcje.Wojewodztwo = uAllegro.WojewodztwoREST;
                        _aukcje.Miasto = uAllegro.Miasto;
                        _aukcje.KodPocztowy = uAllegro.KodPocztowy;
                        _aukcje.Kraj = uAllegro.KrajREST;
                        _aukcje.WarunkiReklamacji = drv.ap_WarunkiReklamacji;
                        _aukcje.WarunkiZwrotow = drv.ap_WarunkiZwrotow;
                        _aukcje.Kategoria = drv.Kategoria;
                        _aukcje.Gwarancja = drv.ap_Gwarancja;
                        _aukcje.CzasTrwania = drv.ap_CzasTrwania;

                        var time = DateTime.Now;
                        var hour = time.Hour;

                        // After the cut-off hour ap_Time, the alternative dispatch time
                        // ap_WysylkaWCiagu2 applies. Example: with ap_Time 14, at 15:10 the hour
                        // 15 > 14 selects the second value; at 14:59 the hour 14 is not greater,
                        // so the standard value stays.
                        if (drv.ap_WysylkaWCiagu2 > 0 && drv.ap_Time > 0 && hour > drv.ap_Time)
                        {
                            _aukcje.WysylkaWCiagu = drv.ap_WysylkaWCiagu2;
                        }
                        else
                        {
                            _aukcje.WysylkaWCiagu = drv.ap_WysylkaWCiagu ?? 0;
                        }

                        // The stored dispatch time lets the updates send shipingWithIn only when
                        // it changed; e.g. stored 1 and current 2 give isShipingWithIn true.
                        _aukcje.OldWysylkaWCiagu = drv.au_WysylkaWCiagu ?? 0;

                        // A row's own ap_Resume wins; when it is null, Resume falls back to
                        // export_all, which is true in the stock and price update modes.
                        _aukcje.Resume = drv.ap_Resume ?? export_all;
                        _aukcje.PermissionForCategory = uAllegro.PermissionForCategory;
                        _aukcje.PermissionForMPNSearch = uAllegro.PermissionForMPNSearch;

                        w.Kategoria = drv.Kategoria;

                        // Mode 6 checks an existing offer's state; rows without an auction number
                        // get a neutral "not applicable" result with Error 3.
                        if (6 == TrybPracy)
                        {
                            if (au_id > 0)
                            {
                                _aukcje.Qty = (int)nowaIlosc;

                                // CheckAuction returns whether the check itself succeeded; Ended,
                                // NotExists, Szkic, State and ErrMsg are read from _aukcje after
                                // the call.
                                var resultCheck = _aukcje.CheckAuction(IdUstawienia, uAllegro);

                                if (resultCheck)
                                {
                                    w.Numer = au_id.ToString();

                                    // An offer reported as ended while the grid quantity is zero
                                    // is closed in the database (last argument false); otherwise
                                    // the checker's message and draft flag go into the report.
                                    if (_aukcje.Ended && nowaIlosc == 0)
                                    {
                                        zakonczAukcjeBaza(_aukcje.Aukcja, ap_wir, connectKategorie, false);
                                        w.Komunikat = string.Format("Aukcja {0} została zakończona. Ilość zero.", _aukcje.Aukcja);
                                        w.Error = 3;
                                    }
                                    else
                                    {
                                        w.Error = 3;
                                        w.Komunikat = _aukcje.ErrMsg;
                                        w.Szkic = _aukcje.Szkic;
                                    }

                                    // Async operation UUIDs from the check are queued with the
                                    // product id and Wirtualny, so they can be confirmed after the
                                    // loop.
                                    _aukcje.lUuids.ForEach(a =>
                                    {
                                        lUUID.Add(new szablon.CheckAsync() { Uuid = a.Uuid, Action = a.Action, OfferId = a.OfferId, ProductId = drv.ap_Id, Wirtualny = drv.ap_Wirtualny });
                                    });
                                }
                                else
                                {
                                    w.Error = 1;
                                    w.Komunikat = _aukcje.ErrMsg;

                                    // When the offer no longer exists, the database record is
                                    // closed with the last argument true. The grid row then
                                    // forgets every offer field, so a later pass sees it as a
                                    // product without an offer.
                                    if (_aukcje.NotExists)
                                    {
                                        zakonczAukcjeBaza(_aukcje.Aukcja, ap_wir, connectKategorie, true);

                                        drv.au_Aukcja = null;
                                        drv.au_AktCena = null;
                                        drv.au_AktData = null;
                                        drv.au_AktIlosc = null;
                                        drv.au_CheckDate = null;
                                        drv.au_State = String.Empty;
                                        drv.au_Szkic = false;
                                        drv.au_WysylkaWCiagu = null;
                                    }
                                }

                                // State, draft flag and check date are stored whenever the offer
                                // exists, whether the check reported success or not.
                                if (!_aukcje.NotExists)
                                {
                                    setCheckAuction(_aukcje.Aukcja, ap_wir, _aukcje.Szkic, _aukcje.State, connectKategorie);

                                    drv.au_State = _aukcje.State;
                                    drv.au_CheckDate = DateTime.Now;
                                    drv.au_Szkic = _aukcje.Szkic;
                                }
                            }
                            else
                            {
                                w.Error = 3;
                                w.Komunikat = "Nie dotyczy.";
                            }
                        }
                        else if (8 == TrybPracy)
                        {
                            // Mode 8 compares the product's gross price with competing offers;
                            // BestOffer, MaxOffer, MyPriceisBest, PriceofCompetitors,
                            // CommissionFee and the related values are read back from _aukcje
                            // afterwards.
                            var item = _aukcje.GetBestOffer(IdUstawienia, drv.ap_CenaBrutto ?? 0, drv.ap_ComparedPromotedItems, _aukcje.EAN, uAllegro);

                            if (item)
                            {
                                // The ERP sale price is the product's own gross price when this
                                // offer is not the best. Otherwise it is the best offer, minus
                                // 0.01 when PriceofCompetitors is set; e.g. best 50.00 with
                                // PriceofCompetitors true gives 49.99. IsComparePrice is true for
                                // any ap_LvlKupTeraz other than "0", null included.
                                bulk.Add(new BulkProdukt
                                {
                                    Id = drv.ap_Subiekt,
                                    Nazwa = drv.Nazwa,
                                    MyPriceisBest = _aukcje.MyPriceisBest,
                                    PurchisePrice = drv.PurchasePrice,
                                    ERP = new lormeVan.Set.Produkty.ERPPrice
                                    {
                                        SalePrice = _aukcje.MyPriceisBest == false ? drv.ap_CenaBrutto ?? 0 : _aukcje.PriceofCompetitors ? _aukcje.BestOffer - (decimal)0.01 : _aukcje.BestOffer
                                    },
                                    BestOffer = _aukcje.BestOffer,
                                    Margin = drv.ap_MinMargin ?? 0,
                                    SKU = drv.Symbol,
                                    LvlKupTeraz = drv.ap_LvlKupTeraz,
                                    IsComparePrice = drv.ap_LvlKupTeraz != "0" ? true : false,
                                });
                                // The row is marked as a success before the database write below;
                                // an exception during that write moves it to Error 4 in the
                                // per-product catch.
                                w.Error = 3;
                                w.Komunikat = "Porównanie zakończone sukcesem.";
                                w.Numer = au_id.ToString();

                                // The tracked database row and the grid row drv are both refreshed
                                // below, with similar but not identical price calculations.
                                var checkProd = connectKategorie.allegro_produkty.Where(a => a.ap_Id == drv.ap_Id).FirstOrDefault();

                                if (checkProd != null)
                                {
                                    checkProd.ap_BestOffer = _aukcje.BestOffer;
                                    checkProd.ap_MaxOffer = _aukcje.MaxOffer;
                                    checkProd.ap_BestOfferDelivery = _aukcje.DeliveryMinPrice;
                                    checkProd.ap_BestOfferID = _aukcje.BestOfferID;
                                    checkProd.ap_MyPriceisBest = _aukcje.MyPriceisBest;
                                    checkProd.ap_IsAllegroPrices = _aukcje.IsAllegroPrices;

                                    decimal shippingCosts = 0;

                                    // The minimum price is recalculated only when a commission
                                    // came back and comparison is on for the row. Otherwise
                                    // shippingCosts stays 0, and that 0 is still written to
                                    // drv.ap_CompareDelivery.
                                    if (_aukcje.CommissionFee > 0)
                                    {
                                        checkProd.ap_CommissionFee = _aukcje.CommissionFee;

                                        // At this point drv.ap_CommissionFee and drv.ap_BestOffer
                                        // still hold the values from before this comparison; drv
                                        // is refreshed only after SingleUpdate.
                                        if (checkProd.ap_Compare.HasValue && drv.ap_Compare == true && drv.ap_CommissionFee > 0)
                                        {
                                            if (_aukcje.Cena > 0)
                                            {
                                                // Commission as a percentage of the compared price,
                                                // e.g. a fee of 12 on a price of 120 gives 10.00.
                                                // When Cena is 0 the row keeps its previous
                                                // CommissionPercent.
                                                drv.CommissionPercent = Math.Round((decimal)(drv.ap_CommissionFee / _aukcje.Cena) * 100, 2);
                                            }
                                            // The minimum price covering purchase price,
                                            // commission and margin is PurchasePrice / ((100 -
                                            // (commission% + margin%)) / 100). Example: purchase
                                            // 80, commission 10 and margin 10 give 80 / 0.8 =
                                            // 100.00. Percentages summing to exactly 100 make the
                                            // divisor zero, and the decimal division throws into
                                            // the per-product catch.
                                            checkProd.ap_CenaMin = Math.Round(drv.PurchasePrice / ((100 - (drv.CommissionPercent + drv.ap_MinMargin.Value)) / 100), 2);

                                            // The first bracket containing the minimum price
                                            // decides the shipping surcharge; e.g. 100.00 inside a
                                            // 50–150 bracket of 9.99 gives 109.99. When no bracket
                                            // matches, the surcharge stays 0.
                                            var shipping = delivery
                                                .Where(a => a.adc_From <= checkProd.ap_CenaMin
                                                    && a.adc_To >= checkProd.ap_CenaMin)
                                                .FirstOrDefault();

                                            if (shipping != null)
                                            {
                                                shippingCosts = shipping.adc_Amount ?? 0;
                                            }

                                            checkProd.ap_CenaMin = checkProd.ap_CenaMin + shippingCosts;
                                            drv.ap_CenaMin = checkProd.ap_CenaMin;

                                            // A negative result comes from commission plus margin
                                            // above 100 percent. For example, 15 + 90 gives a
                                            // divisor of -0.05. Such a result is stored as null on
                                            // both the database row and the grid row.
                                            if (checkProd.ap_CenaMin < 0)
                                            {
                                                checkProd.ap_CenaMin = null;
                                                drv.ap_CenaMin = null;
                                            }

                                            checkProd.ap_CompareDelivery = shippingCosts;

                                            // The offer undercuts the competitor by 0.01 when it
                                            // is not the best and the minimum still fits below the
                                            // best offer. Otherwise it falls back to the minimum
                                            // price itself. Neither branch runs when the minimum
                                            // is null or zero.
                                            if (_aukcje.MyPriceisBest == false && checkProd.ap_BestOffer != null && checkProd.ap_BestOffer > 0 && checkProd.ap_CenaMin < drv.ap_BestOffer)
                                            {
                                                checkProd.ap_KupTeraz = drv.ap_BestOffer.Value - (decimal)0.01;
                                            }
                                            else if (drv.ap_CenaMin != null && drv.ap_CenaMin > 0)
                                            {
                                                checkProd.ap_KupTeraz = drv.ap_CenaMin;
                                            }
                                        }
                                    }

                                    // Single write of the refreshed comparison data for this
                                    // product.
                                    connectKategorie.SingleUpdate(checkProd);

                                    // The grid row receives the fresh comparison values after the
                                    // database write.
                                    drv.ap_CompareDelivery = shippingCosts;
                                    drv.ap_MaxOffer = _aukcje.MaxOffer;
                                    drv.ap_IsAllegroPrices = _aukcje.IsAllegroPrices;
                                    drv.ap_BestOffer = _aukcje.BestOffer;
                                    drv.ap_BestOfferDelivery = _aukcje.DeliveryMinPrice;
                                    drv.ap_BestOfferID = _aukcje.BestOfferID;

                                    if (_aukcje.CommissionFee > 0)
                                    {
                                        drv.ap_CommissionFee = _aukcje.CommissionFee;
                                        
                                        if (drv.ap_Compare == true && drv.ap_CommissionFee > 0)
                                        {
                                            // Recomputed on the grid row without the shipping
                                            // surcharge, using the CommissionPercent set above.
                                            drv.ap_CenaMin = Math.Round(drv.PurchasePrice / ((100 - (drv.CommissionPercent + drv.ap_MinMargin.Value)) / 100), 2);

                                            if (drv.ap_BestOffer != null && drv.ap_BestOffer > 0 && drv.ap_CenaMin < drv.ap_BestOffer)
                                            {
                                                // The price is left alone only when this offer is
                                                // already the best and PriceofCompetitors is off.
                                                // Example: a best offer of 99.99 with a minimum of
                                                // 90 sets both the gross and the buy-now price to
                                                // 99.98.
                                                if (!(_aukcje.MyPriceisBest && !_aukcje.PriceofCompetitors))
                                                {
                                                    drv.ap_CenaBrutto = drv.ap_BestOffer.Value - (decimal)0.01;
                                                    drv.ap_KupTeraz = drv.ap_BestOffer.Value - (decimal)0.01;
                                                }
                                            }
                                            else
                                            {
                                                // When the minimum is at or above the best offer, or
                                                // there is no best offer, the minimum becomes both
                                                // the gross and the buy-now price.
                                                drv.ap_CenaBrutto = drv.ap_CenaMin;
                                                drv.ap_KupTeraz = drv.ap_CenaMin;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                w.Error = 1;
                                w.Komunikat = $"Porównanie: {_aukcje.ErrMsg}";
                                w.Numer = au_id.ToString();
                            }
                        }
                        else if (9 == TrybPracy)
                        {
                            // Mode 9 delegates to Produktyzacja with the category helper; an Error
                            // flag in its result maps to report code 1, otherwise 3.
                            var prd = Produktyzacja(drv, chose, connectKategorie);
                            w.Error = prd.Error ? 1 : 3;
                            w.Komunikat = prd.Message;
                            w.Numer = au_id.ToString();
                        }
                        else if (!wyst)
                        {
                            // From here the checks run in order, and the first failing one decides
                            // the report with Error 1. A row not flagged for export is skipped,
                            // then each required field is tested, so only one missing field is
                            // reported per product.
                            w.Error = 1;
                            w.Komunikat = "Produkt pominięto.";
                        }
                        else if (_aukcje.WysylkaWCiagu == 0)
                        {
                            w.Error = 1;
                            w.Komunikat = "Proszę ustawić pole wysyłka w ciągu.";
                        }
                        else if (drv.ap_Szablon == null)
                        {
                            w.Error = 1;
                            w.Komunikat = "Proszę ustawić pole Szablon.";
                        }
                        else if (drv.ap_Cennik == null)
                        {
                            w.Error = 1;
                            w.Komunikat = "Proszę ustawić pole Cennik.";
                        }
                        else if (string.IsNullOrEmpty(drv.ap_WarunkiReklamacji))
                        {
                            w.Error = 1;
                            w.Komunikat = "Proszę ustawić pole Warunki reklamacji.";
                        }
                        else if (string.IsNullOrEmpty(drv.ap_WarunkiZwrotow))
                        {
                            w.Error = 1;
                            w.Komunikat = "Proszę ustawić pole Warunki zwrotów.";
                        }
                        else if (string.IsNullOrEmpty(_aukcje.Nazwa))
                        {
                            w.Error = 1;
                            w.Komunikat = "Wartość pola 'Tytuł' nie może być pusta";
                        }
                        else if (string.IsNullOrEmpty(_aukcje.CzasTrwania) || _aukcje.CzasTrwania == "0")
                        {
                            // A duration of "0" is treated the same as an empty one.
                            w.Error = 1;
                            w.Komunikat = "Wartość pola 'Czas trwania aukcji' nie może być pusta";
                        }
                        else if (string.IsNullOrEmpty(_aukcje.Kraj))
                        {
                            w.Error = 1;
                            w.Komunikat = "Brak ustawionego kraju. Sprawdź ustawienia w oknie Aukcje->Allegro->Konfiguracja->Lokalizacja.";
                        }
                        else if (string.IsNullOrEmpty(_aukcje.Wojewodztwo))
                        {
                            w.Error = 1;
                            w.Komunikat = "Brak ustawionego województwa. Sprawdź ustawienia w oknie Aukcje->Allegro->Konfiguracja->Lokalizacja.";
                        }
                        else if (string.IsNullOrEmpty(_aukcje.Miasto))
                        {
                            w.Error = 1;
                            w.Komunikat = "Brak ustawionego miasta. Sprawdź ustawienia w oknie Aukcje->Allegro->Konfiguracja->Lokalizacja.";
                        }
                        else if (string.IsNullOrEmpty(_aukcje.KodPocztowy))
                        {
                            w.Error = 1;
                            w.Komunikat = "Brak ustawionego kodu pocztowego. Sprawdź ustawienia w oknie Aukcje->Allegro->Konfiguracja->Lokalizacja.";
                        }
                        else if (wyst)
                        {
                            // Mode 1 always reaches the action branches. Other modes need a
                            // positive quantity; a zero or negative one goes to the ending branch
                            // at the else below.
                            if (1 == TrybPracy || nowaIlosc > 0)
                            {
                                #region Aktualizacja cen

                                // Price update: drafts, and offers taking part in the lowest-price
                                // program, are refused with Error 1 and shown as drafts in the
                                // report.
                                if (TrybPracy == (int)szablon.TrybPracy.AktualizacjaCen)
                                {
                                    if (drv.au_Szkic ?? false)
                                    {
                                        // aukcja jest szkicemm i nie mozna zmieniac cen 
                                        w.Error = 1;
                                        w.Komunikat = $"Aukcja:{_aukcje.Aukcja}. Nie można aktualizować cen jeżeli aukcja jest szkicem. Sprawdź aukcje.";
                                        w.Numer = au_id.ToString();
                                        w.Szkic = true;
                                    }
                                    else if (drv.ap_IsAllegroPrices ?? false)
                                    {
                                        // aukcja jest w programie allegro cena najnizsza i nie wolno zmieniac 
                                        w.Error = 1;
                                        w.Komunikat = $"Aukcja:{_aukcje.Aukcja}. Nie można aktualizować cen jeżeli aukcja bierze udział w programie najlepsza cena.";
                                        w.Numer = au_id.ToString();
                                        w.Szkic = true;
                                    }
                                    else
                                    {
                                        // Prices are rounded to 2 places with Math.Round's default
                                        // midpoint-to-even rule, e.g. 19.999 becomes 20.00 and
                                        // 2.345 becomes 2.34. With more than one piece the start
                                        // price is sent as 0.
                                        var priceitem = default(PriceItem);
                                        priceitem.idOferty = au_id;

                                        if (nowaIlosc > 1)
                                        {
                                            priceitem.cenaStartowa = 0;
                                            priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                        }
                                        else if (kupTeraz)
                                        {
                                            priceitem.cenaStartowa = 0;
                                            priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                        }
                                        else
                                        {
                                            priceitem.cenaStartowa = Math.Round(nowaCenaStartowa, 2);
                                            priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                        }

                                        // The API call is made only for a positive buy-now price.
                                        // A zero or negative price leaves add false and leads to
                                        // the "price must be greater than 0" message.
                                        var add = aktCenaZp > 0 ? _aukcje.AktualizacjaCen(IdUstawienia, priceitem, uAllegro) : false;

                                        if (add)
                                        {
                                            w.Error = 3;
                                            w.Numer = au_id.ToString();

                                            // After success the local price record is updated, and
                                            // the grid row stores nowaCenaStartowa as the current
                                            // price, with the update time.
                                            AktualizacjaCeny(au_id, nowaCenaKupTeraz);

                                            drv.au_AktCena = nowaCenaStartowa;
                                            drv.au_AktData = DateTime.Now;
                                        }
                                        else if (aktCenaZp <= 0)
                                        {
                                            w.Error = 1;
                                            w.Komunikat = "Cena musi być większa niż 0.";
                                            w.Numer = au_id.ToString();
                                        }
                                        else
                                        {
                                            w.Error = 1;
                                            w.Komunikat = $"Ceny: {_aukcje.ErrMsg}";
                                            w.Numer = au_id.ToString();
                                        }
                                    }
                                }

                                #endregion

                                #region Wznowienie ofert

                                else if (TrybPracy == (int)szablon.TrybPracy.AktualizacjaStanow)
                                {
                                    // Stock update: rows marked IsResume are resumed with the new
                                    // quantity instead of having their stock set.
                                    if (drv.IsResume ?? false)
                                    {
                                        var result = _aukcje.WznowienieOferty(_aukcje.Aukcja, IdUstawienia, uAllegro, nowaIlosc);

                                        if (result)
                                        {
                                            w.Error = 3;
                                            w.Numer = au_id.ToString();
                                            drv.au_AktCena = nowaCenaStartowa;
                                            drv.au_AktData = DateTime.Now;
                                            drv.au_AktIlosc = drv.ap_Ilosc;
                                        }
                                        else
                                        {
                                            w.Error = 1;
                                            w.Komunikat = _aukcje.ErrMsg;
                                            w.Numer = au_id.ToString();
                                        }
                                    }
                                    else
                                    {
                                        // The dispatch time goes along with the quantity only when
                                        // it differs from the value stored on the offer.
                                        var query = new QuantityItem
                                        {
                                            idOferty = au_id,
                                            quantity = (int)nowaIlosc,
                                            isShipingWithIn = _aukcje.WysylkaWCiagu != _aukcje.OldWysylkaWCiagu,
                                            shipingWithIn = _aukcje.WysylkaWCiagu
                                        };

                                        // Drafts are refused after the query is built; nothing is
                                        // sent for them.
                                        if (drv.au_Szkic ?? false)
                                        {
                                            w.Error = 1;
                                            w.Komunikat = $"Aukcja:{_aukcje.Aukcja}. Nie można aktualizować stanów jeżeli aukcja jest szkicem. Sprawdź aukcje.";
                                            w.Numer = au_id.ToString();
                                            w.Szkic = true;
                                        }
                                        else
                                        {
                                            // A success with a non-empty ErrMsg is downgraded to
                                            // Error 2, so the report shows a warning. The change
                                            // itself is asynchronous and is confirmed through its
                                            // UUID after the loop.
                                            if (_aukcje.AktualizacjaStanow(IdUstawienia, query, uAllegro))
                                            {
                                                w.Error = 3;
                                                if (!string.IsNullOrEmpty(_aukcje.ErrMsg))
                                                {
                                                    w.Komunikat = string.Format(" Dostępności: {0}", _aukcje.ErrMsg);
                                                    w.Error = 2;
                                                }
                                                else
                                                {
                                                    w.Komunikat = "Wysłano. Działanie asynchroniczne wymaga potwierdzenia.";
                                                }
                                                w.Numer = au_id.ToString();
                                                AktualizacjaStan(au_id, (int)nowaIlosc);
                                                drv.au_AktData = DateTime.Now;
                                                drv.au_AktIlosc = drv.ap_Ilosc;
                                            }
                                            else
                                            {
                                                w.Error = 1;
                                                // Appends to w.Komunikat, which is still null here,
                                                // so the text starts with " Dostępności:".
                                                w.Komunikat += string.Format(" Dostępności: {0}", _aukcje.ErrMsg);
                                                w.Numer = au_id.ToString();
                                            }

                                            // UUIDs are queued whether the call succeeded or
                                            // failed, as long as the offer was not a draft.
                                            _aukcje.lUuids.ForEach(a =>
                                            {
                                                lUUID.Add(new szablon.CheckAsync() { Uuid = a.Uuid, Action = a.Action, OfferId = a.OfferId, ProductId = drv.ap_Id, Wirtualny = drv.ap_Wirtualny });
                                            });
                                        }
                                    }
                                }

                                #endregion

                                #region Przyrostowa aktualizacja cen i ilości

                                else if (TrybPracy == (int)szablon.TrybPracy.AktualizacjaPrzyrostowa && _aukcje.Aukcja > 0)
                                {
                                    // This branch requires an existing offer. An
                                    // incremental-update row with Aukcja 0 fails the condition and
                                    // falls through to the final else, where au_id 0 makes it list
                                    // a new offer.
                                    if (drv.au_Szkic ?? false)
                                    {
                                        // aukcja jest szkicemm i nie mozna zmieniac 
                                        w.Error = 1;
                                        w.Komunikat = $"Aukcja:{_aukcje.Aukcja}. Nie można aktualizować przyrostowo jeżeli aukcja jest szkicem. Sprawdź aukcje.";
                                        w.Numer = au_id.ToString();
                                        w.Szkic = true;
                                    }
                                    else if (drv.ap_IsAllegroPrices ?? false)
                                    {
                                        // aukcja jest w programie allegro cena najnizsza i nie wolno zmieniac 
                                        w.Error = 1;
                                        w.Komunikat = $"Aukcja:{_aukcje.Aukcja}. Nie można aktualizować cen i dostępności jeżeli aukcja bierze udział w programie najlepsza cena.";
                                        w.Numer = au_id.ToString();
                                        w.Szkic = true;
                                    }
                                    else
                                    {
                                        var priceitem = default(PriceItem);
                                        priceitem.idOferty = au_id;

                                        if (nowaIlosc > 1)
                                        {
                                            priceitem.cenaStartowa = 0;
                                            priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                        }
                                        else if (kupTeraz)
                                        {
                                            priceitem.cenaStartowa = 0;
                                            priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                        }
                                        else
                                        {
                                            priceitem.cenaStartowa = Math.Round(nowaCenaStartowa, 2);
                                            priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                        }

                                        // && skips the API call when the price is not positive.
                                        // Stock is sent only after the price update succeeded; a
                                        // failed stock step gives Error 1 while reporting the
                                        // price as OK.
                                        if (aktCenaZp > 0 && _aukcje.AktualizacjaCen(IdUstawienia, priceitem, uAllegro))
                                        {
                                            w.Error = 3;
                                            w.Numer = au_id.ToString();

                                            AktualizacjaCeny(au_id, nowaCenaKupTeraz);

                                            // Unlike the plain price update, this path stores the
                                            // buy-now price as au_AktCena.
                                            drv.au_AktCena = nowaCenaKupTeraz;
                                            drv.au_AktData = DateTime.Now;

                                            var query = new QuantityItem
                                            {
                                                idOferty = au_id,
                                                quantity = (int)nowaIlosc,
                                                isShipingWithIn = _aukcje.WysylkaWCiagu != _aukcje.OldWysylkaWCiagu,
                                                shipingWithIn = _aukcje.WysylkaWCiagu
                                            };

                                            if (_aukcje.AktualizacjaStanow(IdUstawienia, query, uAllegro))
                                            {
                                                w.Error = 3;
                                                w.Komunikat = "Cena: OK. Pamiętaj, odświeżenie stanów zajmuje Allegro kilka minut. ";
                                                w.Numer = au_id.ToString();
                                                AktualizacjaStan(au_id, (int)nowaIlosc);
                                                drv.au_AktData = DateTime.Now;
                                                drv.au_AktIlosc = drv.ap_Ilosc;
                                            }
                                            else
                                            {
                                                w.Error = 1;
                                                w.Komunikat = string.Format("Cena: OK. Dostępności: {0}", _aukcje.ErrMsg);
                                                w.Numer = au_id.ToString();
                                            }
                                        }
                                        else if (aktCenaZp <= 0)
                                        {
                                            w.Error = 1;
                                            w.Komunikat = "Cena musi być większa niż 0.";
                                            w.Numer = au_id.ToString();
                                        }
                                        else
                                        {
                                            w.Error = 1;
                                            w.Komunikat = string.Format("Ceny: {0}", _aukcje.ErrMsg);
                                            w.Numer = au_id.ToString();
                                        }
                                    }
                                }

                                #endregion

                                #region newFastMethod

                                else if (TrybPracy == (int)szablon.TrybPracy.AktualizacjaPrzyrostowaBatch)
                                {
                                    // Batch mode resumes IsResume rows right away instead of
                                    // buffering them.
                                    if (drv.IsResume ?? false)
                                    {
                                        var result = _aukcje.WznowienieOferty(_aukcje.Aukcja, IdUstawienia, uAllegro, nowaIlosc);

                                        if (result)
                                        {
                                            w.Error = 3;
                                            w.Numer = au_id.ToString();
                                            
                                            wznowAukcjeBaza(au_id, ap_wir, connectKategorie);
                                            drv.au_AktCena = nowaCenaStartowa;
                                            drv.au_AktData = DateTime.Now;
                                            drv.au_AktIlosc = drv.ap_Ilosc;
                                            drv.au_Aukcja = au_id;
                                        }
                                        else
                                        {
                                            w.Error = 1;
                                            w.Komunikat = _aukcje.ErrMsg;
                                            w.Numer = au_id.ToString();
                                        }
                                    }
                                    else if (drv.au_Szkic ?? false)
                                    {
                                        w.Error = 1;
                                        w.Komunikat = $"Aukcja:{_aukcje.Aukcja}. Nie można aktualizować jeżeli aukcja jest szkicem. Sprawdź aukcje.";
                                        w.Numer = au_id.ToString();
                                        w.Szkic = true;
                                    }
                                    else if (!WithoutPrice && (drv.ap_IsAllegroPrices ?? false))
                                    {
                                        // The lowest-price program check and the positive-price
                                        // check apply only when prices are sent; with WithoutPrice
                                        // the batch is later sent with that flag.
                                        w.Error = 1;
                                        w.Komunikat = $"Aukcja:{_aukcje.Aukcja}. Nie można aktualizować cen jeżeli aukcja bierze udział w programie najlepsza cena.";
                                        w.Numer = au_id.ToString();
                                        w.Szkic = true;
                                    }
                                    else if (!WithoutPrice && aktCenaZp <= 0)
                                    {
                                        w.Error = 1;
                                        w.Komunikat = "Cena musi być większa niż 0.";
                                        w.Numer = au_id.ToString();
                                    }
                                    else if (au_id <= 0)
                                    {
                                        // Offers without a number cannot be batched; this guard
                                        // comes last, after the draft and price checks.
                                        w.Error = 1;
                                        w.Komunikat = "Brak numeru aukcji - nie można zaktualizować przez NewFastMethod.";
                                        w.Numer = au_id.ToString();
                                    }
                                    else
                                    {
                                        // Buforuj do batcha zamiast wysyłać natychmiast
                                        tupleList.Add(Tuple.Create(new BulkItem
                                        {
                                            idOferty = au_id,
                                            kupTeraz = Math.Round(nowaCenaKupTeraz, 2),
                                            quantity = (int)nowaIlosc,
                                            isShipingWithIn = _aukcje.WysylkaWCiagu != _aukcje.OldWysylkaWCiagu,
                                            shipingWithIn = _aukcje.WysylkaWCiagu
                                        }, drv, w));
                                        // The report shows a provisional success; the batch flush
                                        // after the loop overwrites Error and Komunikat on this
                                        // same object.
                                        w.Numer = au_id.ToString();
                                        w.Error = 3;
                                        w.Komunikat = "Buforowane do batcha (NewFastMethod).";
                                    }
                                }

                                #endregion

                                else if (TrybPracy == (int)szablon.TrybPracy.Wznawianie)
                                {
                                    // Resume mode reopens the offer with the current quantity and
                                    // marks it resumed in the database and on the grid row.
                                    var result = _aukcje.WznowienieOferty(_aukcje.Aukcja, IdUstawienia, uAllegro, nowaIlosc);

                                    if (result)
                                    {
                                        w.Error = 3;
                                        w.Numer = au_id.ToString();
                                        wznowAukcjeBaza(au_id, ap_wir, connectKategorie);
                                        drv.au_AktCena = nowaCenaStartowa;
                                        drv.au_AktData = DateTime.Now;
                                        drv.au_AktIlosc = drv.ap_Ilosc;
                                        drv.au_Aukcja = au_id;
                                    }
                                    else
                                    {
                                        w.Error = 1;
                                        w.Komunikat = _aukcje.ErrMsg;
                                        w.Numer = au_id.ToString();
                                    }
                                }

                                #region Wystawianie aukcji

                                else
                                {
                                    //sprawdzanie czy opis jest z bazy czy trzeba go wyslac
                                    var _opis = PobierzOpisZBazy(prod, ap_wir, IdUstawienia);
                                    // The description source is chosen in this order: the
                                    // product's current stored description, then the one from
                                    // PobierzOpisZBazy, then the template selected by ap_Szablon.
                                    // PobierzOpisZBazy is called even when the current description
                                    // wins.
                                    var curentDescription = CurrentDescription(drv.ap_Id, ap_wir, connectKategorie, evLog);

                                    if (!string.IsNullOrEmpty(curentDescription))
                                    {
                                        _aukcje.WzorzecOpisu = curentDescription;
                                    }
                                    else if (!string.IsNullOrEmpty(_opis))
                                    {
                                        _aukcje.WzorzecOpisu = _opis;
                                    }
                                    else
                                    {
                                        _aukcje.WzorzecOpisu = ZaladujSzablon(drv.ap_Szablon, connectKategorie, evLog);
                                    }

                                    var _opisTowaru = string.Empty;

                                    // The product text comes from the grid row, except for program
                                    // 4, where GetOpis of the parameter helper replaces it.
                                    if (!string.IsNullOrWhiteSpace(drv.Opis))
                                    {
                                        _opisTowaru = drv.Opis;
                                    }

                                    // The parameter helper is chosen by AppName; for program 4 it
                                    // looks products up by the supplier's original code instead of
                                    // the symbol.
                                    var parametry = Fabryka.WybierzParametry(AppName);
                                    parametry.FirmaId = FirmaId;
                                    parametry.IdUstawienia = IdUstawienia;
                                    parametry.MagazynId = MagazynId;
                                    parametry.produkt = prod;
                                    parametry.symbol = IdProgramu == 4 ? drv.KodDostawcyOrig : drv.Symbol;
                                    parametry.uProdukty = uProdukty;
                                    parametry.BazaERP = ErpBaza;
                                    parametry.ConnStrEmo = ConnStrEmo;
                                    parametry.ConnStr = ConnStr;
                                    parametry.Dystrybutor = drv.DystrybutorId ?? 0;

                                    if (IdProgramu == 4)
                                    {
                                        _opisTowaru = parametry.GetOpis();
                                    }

                                    // HTML tags are stripped only as far as the account's
                                    // RemoveHTMLTags setting says. The program's parameter text is
                                    // HTML-decoded before it is stored.
                                    _aukcje.Opis = emoToolKit.objekty.Allegro.NowyOpis.RemoveHTMLTags(_opisTowaru, removeHtml);
                                    _aukcje.ParametryzProgramu = HttpUtility.HtmlDecode(parametry.GetParametry());
                                    _aukcje.Wyroznik = drv.Wyroznik;
                                    _aukcje.Qty = (int)nowaIlosc;

                                    if (kupTeraz)
                                    {
                                        _aukcje.KupTeraz = true;
                                        _aukcje.Cena = nowaCenaKupTeraz;
                                    }
                                    else
                                    {
                                        _aukcje.CenaMin = nowaCenaStartowa;
                                        _aukcje.Cena = nowaCenaKupTeraz;
                                        _aukcje.KupTeraz = false;
                                    }

                                    // idParameters collects candidate offer parameters from three
                                    // sources, in order: stored product values, then the PN,
                                    // producer and EAN fields, then the EAN fallback. A requiredIf
                                    // filter afterwards decides which candidates reach
                                    // _aukcje.Parameters.
                                    var idParameters = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Parameter>();
                                    var pFidy = new PolaDodatkowe(ConnStrEmo);

                                    // Active definitions of this category are grouped to remove
                                    // duplicates over the key fields, then turned into CheckFID
                                    // entries. PobierzDlaProduktu takes these and returns the
                                    // stored values as Fid, Typ and Wartosc.
                                    var parametryFidy = parameters.ToList()
                                        .Where(a => a.Kategoria == drv.Kategoria && a.Aktywne == true)
                                        .GroupBy(a => new { a.Allegro, a.Nazwa, a.Producer, a.PN, a.requiredForProduct, a.describesProduct, a.Wymagane })
                                        .Select(a => new CheckFID { FID = a.Key.Allegro, Name = a.Key.Nazwa, requiredForProduct = a.Key.requiredForProduct, describesProduct = a.Key.describesProduct, required = a.Key.Wymagane })
                                        .ToList();

                                    var fids = pFidy.PobierzDlaProduktu((int)drv.ap_Subiekt, IdUstawienia, parametryFidy);

                                    _aukcje.Parameters = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Parameter>();

                                    bool logChange = false;
                                    string logDescr = string.Empty;

                                    // allfids is a checklist of the category's required
                                    // parameters. Each one that gets a value is removed, and
                                    // whatever remains blocks the listing with a "missing required
                                    // fields" message.
                                    var allfids = parameters.ToList()
                                        .Where(a => a.Wymagane == true && a.Kategoria == drv.Kategoria)
                                        .GroupBy(a => new { a.Allegro, a.Nazwa, a.requiredForProduct, a.describesProduct, a.Wymagane, a.multipleChoices })
                                        .Select(a => new CheckFID { FID = a.Key.Allegro, Name = a.Key.Nazwa, requiredForProduct = a.Key.requiredForProduct, describesProduct = a.Key.describesProduct, required = a.Key.Wymagane, multipleChoices = a.Key.multipleChoices })
                                        .ToList();

                                    foreach (var fid in fids)
                                    {
                                        try
                                        {
                                            var id_parameter = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Parameter();
                                            id_parameter.id = fid.Fid;

                                            // allfids holds only required parameters, so splitting
                                            // into several value ids happens only for a required
                                            // multi-choice parameter still on the checklist. Any
                                            // other type 3 value is sent as a single value id, as
                                            // given.
                                            if (fid.Typ == 3) //wielki wybor
                                            {
                                                if (allfids.Where(a => a.FID == fid.Fid && a.multipleChoices == true).FirstOrDefault() != null)
                                                {
                                                    //Sprawdzam czy w allgroup nie występuje wartość wielokrotnego wyboru

                                                    var multiWybor = fid.Wartosc.Split(';');

                                                    var ids = new List<string>();

                                                    foreach (var item in multiWybor)
                                                    {
                                                        // Each ';'-separated name is matched
                                                        // case-insensitively to a stored dictionary value of
                                                        // this parameter and replaced by its pdw_ParamValues
                                                        // id. Names without a match are dropped, e.g.
                                                        // "Red;Unknown" keeps only Red's id.
                                                        var wart = connectKategorie.allegro_pola_dodatkowe_wartosci
                                                            .Where(a => a.allegro_pola_dodatkowe.pd_Allegro == fid.Fid && a.pdw_Nazwa.ToLower() == item.ToLower())
                                                            .FirstOrDefault();

                                                        if (wart != null)
                                                        {
                                                            ids.Add(wart.pdw_ParamValues);
                                                        }
                                                    }

                                                    id_parameter.valuesIds = ids;
                                                }
                                                else
                                                {
                                                    id_parameter.valuesIds = new List<string>() { fid.Wartosc };
                                                }
                                            }
                                            else if (fid.Typ == 4)
                                            {
                                                // A type 4 value that splits into exactly two parts
                                                // becomes a range, e.g. "10-20" gives from "10" to
                                                // "20". "5" (one part) or "-5-10" (three parts) is
                                                // sent as a plain value.
                                                var fidWart = fid.Wartosc.Split('-');

                                                if (fidWart.Length == 2)
                                                {
                                                    id_parameter.rangeValue = new RangeValue();
                                                    id_parameter.rangeValue.from = fidWart[0];
                                                    id_parameter.rangeValue.to = fidWart[1];
                                                }
                                                else
                                                {
                                                    id_parameter.values = new List<string>() { fid.Wartosc };
                                                }
                                            }
                                            else
                                            {
                                                id_parameter.values = new List<string>() { fid.Wartosc };
                                            }

                                            // A parameter is added only once, and only if the
                                            // category actually defines it; a second value for the
                                            // same id is ignored.
                                            var ilosc_fidow = idParameters.Where(a => a.id == fid.Fid).Count();
                                            var ilosc_fidow_products = parameters.Where(a => a.Allegro == fid.Fid && a.Kategoria == drv.Kategoria).Count();

                                            if (ilosc_fidow == 0 && ilosc_fidow_products > 0)
                                            {
                                                // Flags come first from the checklist entry, which
                                                // is then removed as satisfied. Without one, they
                                                // come from the shop-1 definition in
                                                // allegro_pola_dodatkowe; without that, all three
                                                // are false.
                                                var fidIsExists = allfids.Where(a => a.FID == fid.Fid).FirstOrDefault();

                                                if (fidIsExists != null)
                                                {
                                                    id_parameter.requiredForProduct = fidIsExists.requiredForProduct;
                                                    id_parameter.describesProduct = fidIsExists.describesProduct;
                                                    id_parameter.required = fidIsExists.required;

                                                    allfids.Remove(fidIsExists);
                                                }
                                                else
                                                {
                                                    var exists = connectKategorie.allegro_pola_dodatkowe
                                                        .Where(a => a.pd_Allegro == fid.Fid && a.pd_Sklep == 1)
                                                        .FirstOrDefault();

                                                    if (exists != null)
                                                    {
                                                        id_parameter.requiredForProduct = exists.pd_RequiredForProduct ?? false;
                                                        id_parameter.describesProduct = exists.pd_DescribesProduct ?? false;
                                                        id_parameter.required = exists.pd_Required ?? false;
                                                    }
                                                    else
                                                    {
                                                        id_parameter.requiredForProduct = false;
                                                        id_parameter.describesProduct = false;
                                                        id_parameter.required = false;
                                                    }
                                                }

                                                idParameters.Add(id_parameter);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failing parameter is skipped and logged; the
                                            // remaining ones are still processed.
                                            logChange = true;

                                            if (evLog != null)
                                            {
                                                evLog.WriteEntry($"Wystąpił błąd podczas nadawania wartości dla fid `{fid.Fid}`, proszę zweryfikować poprawność wprowadzonych danych.{Environment.NewLine}Typ fida `{fid.Typ}` (1 - tekst; 2 - liczby całkowite; 3 - liczby zmiennoprzecinkowe){Environment.NewLine}Oryginalny błąd: `{ex.Message}`{Environment.NewLine}", EventType.NewError);
                                            }
                                        }
                                    }

                                    // Part number, producer and EAN-named fields of this category
                                    // are filled from the grid row when the stored values did not
                                    // already supply them.
                                    var aFids = parameters.Where(a => a.PN == true || a.Producer == true || a.Nazwa.Contains("EAN"))
                                        .Where(a => a.Kategoria == drv.Kategoria && a.Aktywne == true);

                                    bool eanIsAdd = false;

                                    foreach (var fid in aFids)
                                    {
                                        if (idParameters.Where(a => a.id == fid.Allegro).FirstOrDefault() == null)
                                        {
                                            var allegroFID = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Parameter();
                                            allegroFID.id = fid.Allegro;

                                            if (fid.PN == true)
                                            {
                                                // With ReplacePN the symbol is sent in place of the
                                                // part number.
                                                if (zamiennik == true)
                                                {
                                                    allegroFID.values = new List<string>() { drv.Symbol };
                                                }
                                                else
                                                {
                                                    allegroFID.values = new List<string>() { drv.PartNo };
                                                }
                                            }
                                            else if (fid.Producer == true)
                                            {
                                                allegroFID.values = new List<string>() { drv.Producent };
                                            }
                                            else if (fid.Nazwa.Contains("EAN") && ean.IsValidEan(drv.EAN))
                                            {
                                                // An EAN field gets a value only when the grid EAN
                                                // is valid; eanIsAdd then keeps the fallback below
                                                // from adding it a second time.
                                                allegroFID.values = new List<string>() { drv.EAN };
                                                eanIsAdd = true;
                                            }

                                            allegroFID.describesProduct = fid.describesProduct;
                                            allegroFID.requiredForProduct = fid.requiredForProduct;

                                            // Only fields that received a value list are added.
                                            // For an invalid EAN, values stays null, nothing is
                                            // added and the checklist entry remains.
                                            if (allegroFID.values != null && allegroFID.values.Count > 0)
                                            {
                                                idParameters.Add(allegroFID);

                                                var removeFid = allfids.Where(a => a.FID == allegroFID.id).FirstOrDefault();
                                                if (removeFid != null)
                                                    allfids.Remove(removeFid);
                                            }
                                        }
                                    }

                                    // Fallback when no category EAN field was filled: the first
                                    // EAN-named definition in parameters, from any category, is
                                    // used if its id is not yet present.
                                    if (!eanIsAdd && !string.IsNullOrEmpty(_aukcje.EAN))
                                    {
                                        //Pole dodatkowe na ean 
                                        var addFid2 = parameters.Where(a => a.Nazwa.Contains("EAN")).FirstOrDefault();

                                        if (addFid2 != null)
                                        {
                                            //sprawdź czy już go nie dodane
                                            if (idParameters.Where(x => x.id.ToString() == addFid2.Allegro).Count() == 0)
                                            {
                                                var allegroFID = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.Offer.Parameter();
                                                allegroFID.id = addFid2.Allegro;
                                                allegroFID.values = new List<string>() { drv.EAN };
                                                idParameters.Add(allegroFID);
                                            }
                                        }
                                    }

                                    // requiredIf gate: a parameter whose definition has requiredIf
                                    // is kept only if every present condition parameter has all
                                    // its values, or value ids, in oneOfValueIds. Example: X
                                    // requires Y in {"a"}; Y sent with "b" drops X. A condition
                                    // parameter that is absent does not block.
                                    foreach (var ifParam in idParameters)
                                    {
                                        var isAutharized = true;

                                        var parametr = parameters.Where(a => a.Allegro == ifParam.id).FirstOrDefault();

                                        //Sprawdz czy chce go dodac czy nie
                                        if (parametr != null && parametr.AllegroField != null && parametr.AllegroField.requiredIf != null)
                                        {
                                            var ifParameters = parametr.AllegroField.requiredIf.parametersWithValue;

                                            foreach (var parIf in ifParameters)
                                            {
                                                var parameter = idParameters.Where(a => a.id == parIf.id).FirstOrDefault();

                                                if (parameter != null)
                                                {
                                                    if (parameter.values != null)
                                                    {
                                                        foreach (var item in parameter.values)
                                                        {
                                                            if (!parIf.oneOfValueIds.Contains(item))
                                                            {
                                                                isAutharized = false;
                                                            }
                                                        }
                                                    }
                                                    else if (parameter.valuesIds != null)
                                                    {
                                                        foreach (var item in parameter.valuesIds)
                                                        {
                                                            if (!parIf.oneOfValueIds.Contains(item))
                                                            {
                                                                isAutharized = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Every candidate is removed from the checklist here,
                                        // including those dropped by the requiredIf gate, so a
                                        // dropped parameter does not count as missing.
                                        var ifFid = allfids.Where(a => a.FID == ifParam.id).FirstOrDefault();

                                        if (ifFid != null)
                                        {
                                            allfids.Remove(ifFid);
                                        }

                                        if (isAutharized)
                                        {
                                            _aukcje.Parameters.Add(ifParam);
                                        }
                                    }

                                    if (logChange == true)
                                    {
                                        if (evLog != null)
                                        {
                                            evLog.WriteEntry(logDescr, EventLogEntryType.Error);
                                        }
                                    }

                                    // New offers (au_id 0) and mode 3 go through the full send.
                                    // Other modes reaching this point with an existing offer only
                                    // update price and stock below.
                                    if (au_id == 0 || 3 == TrybPracy)
                                    {
                                        // Missing required parameters stop the send. The row gets
                                        // Error 3 with the missing names joined by ", ", and the
                                        // same text is logged as an error.
                                        if (allfids.Count > 0)
                                        {
                                            w.Error = 3;
                                            w.Komunikat = "Błąd. Brak wymaganych pól dodatkowych: " + string.Join(", ", allfids.Select(a => a.Name).ToArray());
                                            evLog.WriteEntry($"Aukcja produktu o Symbolu: {_aukcje.Symbol}. Komunikat:{"Błąd. Brak wymaganych pól dodatkowych: " + string.Join(", ", allfids.Select(a => a.Name).ToArray())}", EventLogEntryType.Error);
                                        }
                                        else if (_aukcje.Wyslij(IdUstawienia, uAllegro, ConnStrEmo, ConnStr))
                                        {
                                            w.Error = 3;
                                            w.Szkic = false;

                                            // A send can succeed and still leave a draft. The
                                            // report then shows ErrMsg, or a generic draft
                                            // message, and marks the row as a draft.
                                            if (_aukcje.Szkic)
                                            {
                                                if (!string.IsNullOrEmpty(_aukcje.ErrMsg))
                                                {
                                                    w.Komunikat = _aukcje.ErrMsg;
                                                    w.Szkic = true;
                                                }
                                                else
                                                {
                                                    w.Komunikat = $"Aukcja {_aukcje.Aukcja} jest szkicem. Sprawdź dlaczego !";
                                                    w.Szkic = true;
                                                }
                                            }
                                            else
                                            {
                                                w.Komunikat = "OK";
                                            }

                                            w.Numer = _aukcje.Aukcja.ToString();

                                            // An offer reported as ended with zero quantity is
                                            // closed in the database instead of having its data
                                            // stored.
                                            if (_aukcje.Ended && nowaIlosc == 0)
                                            {
                                                zakonczAukcjeBaza(_aukcje.Aukcja, ap_wir, connectKategorie, false);
                                                w.Komunikat = string.Format("Aukcja {0} została zakończona", _aukcje.Aukcja);
                                            }
                                            else
                                            {
                                                var vat = (decimal)drv.VAT;
                                                var ap_wirtualny = (int)drv.ap_Wirtualny;

                                                // Offer statistics returned by the send are written
                                                // to the product row and mirrored on the grid row.
                                                var checkProd = connectKategorie.allegro_produkty.Where(a => a.ap_Id == drv.ap_Id).FirstOrDefault();
                                                if (checkProd != null)
                                                {
                                                    checkProd.ap_CommissionFee = _aukcje.CommissionFee;
                                                    checkProd.ap_BestOffer = _aukcje.BestOffer;
                                                    checkProd.ap_MaxOffer = _aukcje.MaxOffer;
                                                    checkProd.ap_BestOfferDelivery = _aukcje.DeliveryMinPrice;
                                                    checkProd.ap_BestOfferID = _aukcje.BestOfferID;

                                                    connectKategorie.SingleUpdate(checkProd);
                                                }

                                                drv.ap_BestOffer = _aukcje.BestOffer;
                                                drv.ap_MaxOffer = _aukcje.MaxOffer;
                                                drv.ap_BestOfferDelivery = _aukcje.DeliveryMinPrice;
                                                drv.ap_BestOfferID = _aukcje.BestOfferID;
                                                drv.ap_CommissionFee = _aukcje.CommissionFee;

                                                // Same minimum-price rule as in comparison, except
                                                // three points. The commission percent is measured
                                                // against nowaCenaStartowa; e.g. a fee of 5 on
                                                // 100.00 gives 5.00. No shipping surcharge is added.
                                                // The 0.01 undercut applies whenever the minimum is
                                                // below the best offer.
                                                if (drv.ap_Compare == true && drv.ap_CommissionFee > 0)
                                                {
                                                    if (nowaCenaStartowa > 0)
                                                    {
                                                        drv.CommissionPercent = Math.Round((decimal)(drv.ap_CommissionFee / nowaCenaStartowa) * 100, 2);
                                                    }
                                                    drv.ap_CenaMin = Math.Round(drv.PurchasePrice / ((100 - (drv.CommissionPercent + drv.ap_MinMargin.Value)) / 100), 2);

                                                    if (drv.ap_BestOffer != null && drv.ap_BestOffer > 0 && drv.ap_CenaMin < drv.ap_BestOffer)
                                                    {
                                                        drv.ap_CenaBrutto = drv.ap_BestOffer.Value - (decimal)0.01;
                                                        drv.ap_KupTeraz = drv.ap_BestOffer.Value - (decimal)0.01;
                                                    }
                                                    else
                                                    {
                                                        drv.ap_CenaBrutto = drv.ap_CenaMin;
                                                        drv.ap_KupTeraz = drv.ap_CenaMin;
                                                    }
                                                }

                                                // The grid row takes the sent price, quantity, offer
                                                // number, state and draft flag; its au_CheckDate is
                                                // then copied to the database record.
                                                drv.au_AktCena = nowaCenaStartowa;
                                                drv.au_AktData = DateTime.Now;
                                                drv.au_AktIlosc = (int)nowaIlosc;
                                                drv.au_Aukcja = _aukcje.Aukcja;
                                                drv.au_State = _aukcje.State;
                                                drv.au_Szkic = _aukcje.Szkic;
                                                drv.au_CheckDate = DateTime.Now;

                                                // An existing auction record for this number and
                                                // setting is updated; otherwise a new one is
                                                // inserted, with a sold count of 0 and an empty SK.
                                                var item = connectKategorie.allegro_aukcje.Where(a => a.au_Aukcja == _aukcje.Aukcja && a.au_Sklep == IdUstawienia).FirstOrDefault();

                                                if (item != null)
                                                {
                                                    item.au_Koszt = _aukcje.KosztWystawienia;
                                                    item.au_AktData = DateTime.Now;
                                                    item.au_AktCena = nowaCenaStartowa;
                                                    item.au_AktIlosc = (int)nowaIlosc;
                                                    item.au_WysylkaWCiagu = _aukcje.WysylkaWCiagu;
                                                    item.au_IloscSprzedanych = _aukcje.IloscSprzedanych;
                                                    item.au_SK = _aukcje.SK;
                                                    item.au_Szkic = _aukcje.Szkic;
                                                    item.au_State = _aukcje.State;
                                                    item.au_CheckDate = drv.au_CheckDate;

                                                    connectKategorie.SingleUpdate(item);
                                                }
                                                else
                                                {
                                                    var auc = new allegro_aukcje();

                                                    auc.au_Sklep = IdUstawienia;
                                                    auc.au_AktData = DateTime.Now;
                                                    auc.au_AktIlosc = (int)nowaIlosc;
                                                    auc.au_AktCena = nowaCenaStartowa;
                                                    auc.au_Aukcja = _aukcje.Aukcja;
                                                    auc.au_Cena = nowaCenaStartowa;
                                                    auc.au_Ilosc = (int)nowaIlosc;
                                                    auc.au_Koszt = _aukcje.KosztWystawienia;
                                                    auc.au_DataKoniec = null;
                                                    auc.au_JMs = drv.JM;
                                                    auc.au_Nazwa = drv.Nazwa;
                                                    auc.au_Sprzedaz = null;
                                                    auc.au_NrPanel = null;
                                                    auc.au_Subiekt = drv.ap_Subiekt;
                                                    auc.au_Symbol = drv.Symbol;
                                                    auc.au_VAT = vat;
                                                    auc.au_Wirtualny = ap_wirtualny;
                                                    auc.au_Zakonczona = false;
                                                    auc.au_WysylkaWCiagu = _aukcje.WysylkaWCiagu;
                                                    auc.au_IloscSprzedanych = 0;
                                                    auc.au_SK = string.Empty;
                                                    auc.au_CheckDate = drv.au_CheckDate;
                                                    auc.au_Szkic = _aukcje.Szkic;
                                                    auc.au_State = _aukcje.State;

                                                    connectKategorie.SingleInsert(auc);

                                                    // These reassign grid fields set above; au_AktIlosc
                                                    // now takes ap_Ilosc instead of the truncated
                                                    // nowaIlosc.
                                                    drv.au_AktCena = nowaCenaStartowa;
                                                    drv.au_AktData = DateTime.Now;
                                                    drv.au_AktIlosc = drv.ap_Ilosc;
                                                    drv.au_Aukcja = _aukcje.Aukcja;
                                                }
                                            }
                                        }
                                        else if (_aukcje.Ended && nowaIlosc == 0)
                                        {
                                            // A failed send for an offer reported as ended, with
                                            // zero quantity, still closes the local record and
                                            // clears the grid row's offer fields.
                                            zakonczAukcjeBaza(_aukcje.Aukcja, ap_wir, connectKategorie, false);
                                            w.Komunikat = string.Format("Aukcja {0} została zakończona", _aukcje.Aukcja);

                                            drv.au_Aukcja = null;
                                            drv.au_AktIlosc = null;
                                            drv.au_AktData = null;
                                            drv.au_AktCena = null;
                                        }
                                        else
                                        {
                                            // When _aukcje.NowaKategoria names a category present
                                            // in allegro_categories and ReplaceCategory is set,
                                            // the product's category is switched. The row then
                                            // gets Error 3 asking for a retry, and nothing is
                                            // listed on this pass.
                                            var _cat = connectKategorie.allegro_categories.Where(a => a.Id == _aukcje.NowaKategoria).FirstOrDefault();

                                            if (!string.IsNullOrEmpty(_aukcje.NowaKategoria) && _aukcje.ReplaceCategory == true && _cat != null)
                                            {
                                                var product = connectKategorie.allegro_produkty.Where(a => a.ap_Id == _aukcje.Produkt && a.ap_Sklep == IdUstawienia).FirstOrDefault();

                                                if (product != null)
                                                {
                                                    product.ap_Category = _aukcje.NowaKategoria;
                                                    connectKategorie.SingleUpdate(product);
                                                }

                                                w.Error = 3;
                                                w.Komunikat = "Kategoria została zmieniona ze względu na błędny przydział. Prosimy ponownie spróbować.";
                                            }
                                            else
                                            {
                                                w.Error = 1;
                                                w.Komunikat = "Błąd. Opis: " + _aukcje.ErrMsg;

                                                if (evLog != null)
                                                {
                                                    var error = string.Empty;

                                                    // The log text includes the offer number only when
                                                    // one exists.
                                                    if (_aukcje.Aukcja > 0)
                                                    {
                                                        error = string.Format("Aukcja *{2}* produktu o symbolu: {0}.{1}", new object[]{
                                                _aukcje.Symbol, _aukcje.ErrMsg
                                                , _aukcje.Aukcja});
                                                    }
                                                    else
                                                    {
                                                        error = string.Format("Aukcja produktu o symbolu: {0}.{1}", new object[]{
                                                _aukcje.Symbol, _aukcje.ErrMsg});
                                                    }

                                                    if (evLog != null)
                                                    {
                                                        evLog.WriteEntry(error, _aukcje.Symbol, EventType.Error);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (au_id > 0)
                                    {
                                        // Existing offer outside mode 3: mode 1 updates the price,
                                        // mode 2 the stock and mode 5 both. Other modes set no
                                        // result here.
                                        if (5 == TrybPracy || 1 == TrybPracy)
                                        {
                                            var priceitem = default(PriceItem);
                                            priceitem.idOferty = au_id;

                                            // Same price item rules and rounding as in the price
                                            // update branch above.
                                            if (nowaIlosc > 1)
                                            {
                                                priceitem.cenaStartowa = 0;
                                                priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                            }
                                            else if (kupTeraz)
                                            {
                                                priceitem.cenaStartowa = 0;
                                                priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                            }
                                            else
                                            {
                                                priceitem.cenaStartowa = Math.Round(nowaCenaStartowa, 2);
                                                priceitem.kupTeraz = Math.Round(nowaCenaKupTeraz, 2);
                                            }

                                            if (_aukcje.AktualizacjaCen(IdUstawienia, priceitem, uAllegro))
                                            {
                                                w.Error = 3;
                                                w.Numer = au_id.ToString();

                                                AktualizacjaCeny(au_id, nowaCenaKupTeraz);
                                            }
                                            else
                                            {
                                                w.Error = 1;
                                                w.Komunikat = string.Format("Ceny: {0}", _aukcje.ErrMsg);
                                                w.Numer = au_id.ToString();
                                            }
                                        }

                                        // In mode 5 the stock step runs even after a failed price
                                        // step. Its outcome replaces Error, and on failure its
                                        // text is appended to the price message.
                                        if (5 == TrybPracy || 2 == TrybPracy)
                                        {
                                            var query = new QuantityItem
                                            {
                                                idOferty = au_id,
                                                quantity = (int)nowaIlosc
                                            };

                                            if (_aukcje.AktualizacjaStanow(IdUstawienia, query, uAllegro))
                                            {
                                                w.Error = 3;
                                                w.Komunikat = "Pamiętaj, odświeżenie stanów zajmuje Allegro kilka minut. ";
                                                w.Numer = au_id.ToString();
                                                AktualizacjaStan(au_id, (int)nowaIlosc);
                                            }
                                            else
                                            {
                                                w.Error = 1;
                                                w.Komunikat += string.Format(" Dostępności: {0}", _aukcje.ErrMsg);
                                                w.Numer = au_id.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        w.Error = 3;
                                        w.Komunikat = "Aukcja tego przemiotu została pominięta.";
                                    }
                                }

                                #endregion
                            }
                            else
                            {
                                #region Zakonczenie aukcji

                                // Reached when the quantity is zero or negative outside mode 1. An
                                // existing offer is ended only when the account's CzyZakonczyc
                                // setting is on.
                                if (nowaIlosc <= 0 && _aukcje.Aukcja > 0)
                                {
                                    var czyZakonczyc = uAllegro.CzyZakonczyc;
                                    var numerAukcji = drv.au_Aukcja ?? 0;

                                    if (czyZakonczyc == true)
                                    {
                                        var result = _aukcje.ZakonczenieOferty(_aukcje.Aukcja, IdUstawienia, uAllegro);

                                        if (result)
                                        {
                                            w.Error = 3;
                                            w.Numer = numerAukcji.ToString();
                                            w.Komunikat = "Brak towaru na magazynie aukcja została zakończona.";

                                            // After the offer is ended, the local record is closed
                                            // and the grid row loses its offer fields.
                                            zakonczAukcjeBaza(_aukcje.Aukcja, ap_wir, connectKategorie, false);

                                            drv.au_Aukcja = null;
                                            drv.au_AktIlosc = null;
                                            drv.au_AktData = null;
                                            drv.au_AktCena = null;
                                        }
                                        else
                                        {
                                            w.Error = 1;
                                            w.Komunikat = _aukcje.ErrMsg;
                                            w.Numer = numerAukcji.ToString();
                                        }
                                    }
                                    else
                                    {
                                        w.Error = 1;
                                        w.Komunikat = "Aukcja tego przemiotu została pominięta ponieważ tryb zakańczania aukcji jest wyłączony. Ilość:" + nowaIlosc.ToString();
                                    }
                                }
                                else
                                {
                                    w.Error = 3;
                                    w.Komunikat = "Aukcja tego przedmiotu została pominięta.";
                                    // Only an exact zero adds the note; a negative quantity
                                    // without an offer is skipped without it.
                                    if (nowaIlosc == 0)
                                    {
                                        w.Komunikat += " Ilość jest równa zero";
                                    }
                                }

                                #endregion
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception for one product is reported as Error 4 with its message
                        // and logged; the loop goes on with the next product.
                        w.Error = 4;
                        w.Komunikat = ex.Message;

                        if (evLog != null)
                        {
                            evLog.WriteEntry(string.Format("Błąd przy wystawianiu przedmiotu {0} [{1}]. Opis: {2}"
                                , drv.Nazwa, drv.Symbol, ex.Message), drv.Symbol, EventType.NewError);
                        }
                    }

                    showRaport.Add(w);

                    // With ErrorLogCmd every report row is also logged, with the offer number when
                    // one is known, at a level that Errors.GetEvent derives from w.Error.
                    if (uProdukty.ErrorLogCmd && evLog != null)
                    {
                        if (!string.IsNullOrEmpty(w.Numer))
                        {
                            evLog.WriteEntry($"Aukcja: *{w.Numer}*. Opis: {w.Komunikat}", w.Symbol, Errors.GetEvent(w.Error));
                        }
                        else
                        {
                            evLog.WriteEntry(w.Komunikat, w.Symbol, Errors.GetEvent(w.Error));
                        }
                    }

                    // Progress goes through bWexport with the text "Krok k/ileProduktow".
                    bWexport.ReportProgress(k, string.Format("Krok {0}/{1}", k, ileProduktow));
                    k++;
                }

                // ─── Batch flush: wysyłka buforowanych NewFastMethod ───
                if (tupleList.Count > 0)
                {
                    // All buffered items go out in one AktualizacjaPrzyrostowaBatch call;
                    // WithoutPrice and WithoutQty tell it which parts to leave out.
                    var bulkItems = tupleList.Select(t => t.Item1).ToList();
                    var batchResult = _aukcjeBulk.AktualizacjaPrzyrostowaBatch(IdUstawienia, bulkItems, uAllegro, WithoutPrice, WithoutQty);

                    foreach (var tuple in tupleList)
                    {
                        var itemKey = tuple.Item1;
                        var drv = tuple.Item2;
                        var w = tuple.Item3;

                        // batchResult maps offer ids to error texts; an id with no entry, or with
                        // an empty text, counts as success.
                        batchResult.TryGetValue(itemKey.idOferty, out string err);

                        if (string.IsNullOrEmpty(err))
                        {
                            w.Error = 3;
                            w.Komunikat = "Wysłano (NewFastMethod). Działanie asynchroniczne wymaga potwierdzenia.";
                            // Local price and stock records are updated only for the parts that
                            // were actually sent.
                            if (!WithoutPrice)
                            {
                                AktualizacjaCeny(itemKey.idOferty, itemKey.kupTeraz);
                                drv.au_AktCena = itemKey.kupTeraz;
                            }
                            if (!WithoutQty)
                            {
                                AktualizacjaStan(itemKey.idOferty, (int)itemKey.quantity);
                                drv.au_AktIlosc = drv.ap_Ilosc;
                            }
                            drv.au_AktData = DateTime.Now;
                        }
                        else
                        {
                            w.Error = 1;
                            w.Komunikat = "NewFastMethod: " + err;
                        }
                    }

                    // Buforuj UUID do potwierdzenia za 5s
                    foreach (var ctk in _aukcjeBulk.lUuids)
                    {
                        // Batch UUIDs are matched back to a buffered item by offer id to recover
                        // the product. An OfferId that does not parse, or matches no item, gets
                        // ProductId 0 and Wirtualny 0.
                        long ofId = 0;
                        long.TryParse(ctk.OfferId, out ofId);
                        var matchPair = tupleList.FirstOrDefault(t => t.Item1.idOferty == ofId);
                        lUUID.Add(new szablon.CheckAsync
                        {
                            Uuid = ctk.Uuid,
                            Action = ctk.Action,
                            OfferId = ctk.OfferId,
                            ProductId = matchPair != null ? matchPair.Item2.ap_Id : 0,
                            Wirtualny = matchPair != null ? matchPair.Item2.ap_Wirtualny : 0
                        });
                    }
                }

                // ─── UUID status check (po zakończeniu wszystkich produktów) ───
                if (lUUID.Count > 0)
                {
                    // One fixed 5-second wait comes before the status checks of all queued
                    // operations, from every mode, because the changes complete asynchronously.
                    System.Threading.Thread.Sleep(5000);
                    foreach (var uuid in lUUID)
                    {
                        long ofId = 0;
                        long.TryParse(uuid.OfferId, out ofId);
                        var checkAu = new szablon(ConnStrEmo);
                        var uuidStatus = checkAu.CheckUUID(uuid, IdUstawienia, uAllegro);
                        // The report row is found by comparing Numer with the UUID's OfferId text,
                        // and only the first matching row is updated. A UUID with no matching row
                        // is still checked, but nothing is reported for it.
                        var rapItem = showRaport.FirstOrDefault(a => a.Numer == uuid.OfferId);
                        if (rapItem != null)
                        {
                            if (uuidStatus.HasValue && uuidStatus.Value)
                            {
                                // The confirmation is appended directly to the existing message.
                                rapItem.Komunikat += "Potwierdzony UUID";
                                evLog.WriteEntry($"Aukcja: *{rapItem.Numer}*. Potwierdzony UUID: {uuid.Uuid}", rapItem.Symbol, EventType.Information);
                            }
                            else
                            {
                                rapItem.Komunikat = $"{uuid.Action}. {checkAu.ErrMsg}";
                                // A "not found" answer closes the local auction record; any other
                                // failure only marks the row as Error 1 with the action and
                                // ErrMsg.
                                if (checkAu.ErrMsg.Contains("Nie znaleziono oferty"))
                                {
                                    zakonczAukcjeBaza(ofId, uuid.Wirtualny, connectKategorie, false);
                                }
                                rapItem.Error = 1;
                                evLog.WriteEntry($"Aukcja: *{rapItem.Numer}*. Opis: {rapItem.Komunikat}", rapItem.Symbol, EventType.Error);
                            }
                        }
                    }
                }

                // The ERP price update runs once after all products when enabled. Its input, bulk,
                // is filled only by the comparison mode, so other modes pass an empty list.
                if (uAllegro.ChangePriceWithERP)
                {
                    if (uProdukty.ErrorLogCmd)
                    {
                        evLog.WriteEntry("Włączono aktualizację cen w ERP na podstawie porównywania z Allegro.", EventType.Information);
                    }

                    using (iConnection conn = lormeVan.Set.Fabryka.GetConn(IdProgramu))
                    {
                        // Connection data must be set before Open; the product object then reuses
                        // the opened connection, transaction and API URL.
                        conn.Dane = new Wejcie
                        {
                            AppConfig = AppConfig,
                            DefaultConfig = AppConfig,
                            IdUstawienia = IdUstawienia,
                            UrlAPI = UrlAPI
                        };

                        if (conn.Open())
                        {
                            var pro = lormeVan.Set.Fabryka.GetProdukt(IdProgramu);
                            pro.Conn = conn.Dane.Conn;
                            pro.Trans = conn.Dane.Trans;
                            pro.UrlAPI = conn.Dane.UrlAPI;
                            // The comparison and margin settings of the account are passed to the
                            // product object as Ustawienia before GetPurchisePrice computes the
                            // ERP prices.
                            pro.Konfiguracja = new Ustawienia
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
                                PriceWithProduct = uAllegro.PriceWithProduct,
                            };

                            if (uProdukty.ErrorLogCmd)
                            {
                                evLog.WriteEntry("Sprawdzanie cen w ERP na podstawie porównywania z Allegro.", EventType.Information);
                            }

                            var bulkSetList = pro.GetPurchisePrice(bulk, uAllegro.MagazynZamowienia);
                            // Only entries flagged IsNewPrice go to ChangePrice; with ErrorLogCmd
                            // every entry and its logs are written to the log first.
                            var bulkSet = bulkSetList.Where(a => a.ERP.IsNewPrice).ToList();

                            if (uProdukty.ErrorLogCmd)
                            {
                                foreach (var i in bulkSetList)
                                {
                                    evLog.WriteEntry($"Produkt: {i.SKU} - Cena zakupu: {i.PurchisePrice}, Cena: {i.Price}, Nowa cena: {i.ERP.Price}, IsNewPrice: {(i.ERP.IsNewPrice ? "Tak" : "Nie")}", i.SKU, EventType.Information);

                                    if (i.Logs != null && i.Logs.Count > 0)
                                    {
                                        foreach (var l in i.Logs)
                                        {
                                            evLog.WriteEntry(l, EventType.Information);
                                        }
                                    }
                                }
                            }

                            if (bulkSet.Count > 0)
                            {
                                if (uProdukty.ErrorLogCmd)
                                {
                                    evLog.WriteEntry("Aktualizacja cen w ERP na podstawie porównywania z Allegro. Ilość: " + bulkSet.Count, EventType.Information);
                                }

                                if (pro.ChangePrice(bulkSet))
                                {
                                    if (uProdukty.ErrorLogCmd)
                                    {
                                        evLog.WriteEntry("Ceny w ERP zostały zaktualizowane.", EventType.Information);
                                    }
                                }
                                else
                                {
                                    evLog.WriteEntry($"Ceny w ERP nie zostały zaktualizowane. Opis: {pro.ErrMsg}", EventType.Error);
                                }
                            }
                            else
                            {
                                // Having nothing to change is still logged at error level, with
                                // the ERP's ErrMsg.
                                evLog.WriteEntry($"Ceny w ERP nie muszą być modyfikowane. Opis: {pro.ErrMsg}", EventType.Error);
                            }
                        }
                    }
                }

                chose = null;

                // The mailed product report needs both report flags, an SMTP configuration and a
                // non-blank recipient.
                if (uAllegro.RaportSMTP && uAllegro.RaportSMTPProdukty)
                {
                    if (uSMTP != null)
                    {
                        if (!string.IsNullOrWhiteSpace(uSMTP.To))
                        {
                            var opis = GetTrybPracyOpis(TrybPracy);

                            WyslijRaport(showRaport, true, opis);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the per-product try ends the whole pass. It is only logged,
                // and the steps after the failing one do not run.
                if (evLog != null)
                {
                    evLog.WriteEntry("Wyjątek w trakcie dodawania aukcji:" + ex.Message, EventType.NewError);
                }
            }
            finally
            {
                _aukcje = null;
            }
        }
    }
}
