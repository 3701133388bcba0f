/*
 * Prepares the form's loaded offer list before it is shown or sent on. RetrieveRecords first
 * rounds gross and buy-now prices, and only for the Wapro2sklep application. It then walks every
 * offer in Auctions to fill missing shipping, warranty, complaint, return and duration values from
 * the uAllegro defaults, derive quantity from program stock, recompute prices from commission and
 * margin, and call CountVirtualStock for offers flagged for virtual stock. Offers whose defaults
 * were filled are written back in one bulk update, and offers queued in delAuctions are then
 * dropped from Auctions. WznowAukcje separately reopens the newest auction for a product that
 * ended within the last 60 days.
 */
using allegro_api.Models;
using allegro_api.Models.Helpers;
using AllegroDescriptionEditor;
using valroDex;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Produkty;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;

namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : RadForm
    {
        /// <summary>
        /// Runs only for offers that still have a positive quantity. It finds the most recently
        /// ended auction for the same shop (IdUstawienia) and Subiekt product and copies its
        /// auction id, current price, date and quantity into check. It then marks that database row
        /// as not ended. If nothing matches, check is left untouched.
        /// </summary>
        private void WznowAukcje(AllegroViewModel check)
        {
            //Sprawdzenie czy aukcja zakończona
            if (check.ap_Ilosc > 0)
            {
                // Any database error is logged with the offer symbol and not rethrown, so the
                // caller cannot tell a failed resume from a missing auction.
                try
                {
                    // Uses local time. The query keeps only auctions whose end date is strictly
                    // later than this cutoff.
                    var dateEnd = DateTime.Now.AddDays(-60);
                    using (var db = new Models.AllegroContext(ConnStrEmo))
                    {
                        // Ordering by end date descending and taking the first row picks the
                        // newest of several ended auctions for the same product.
                        var analiza = db.allegro_aukcje.Where(a => a.au_Sklep == IdUstawienia && a.au_Subiekt == check.ap_Subiekt && a.au_Zakonczona == true && a.au_DataKoniec != null && a.au_DataKoniec.Value > dateEnd)
                             .OrderByDescending(a => a.au_DataKoniec)
                            .FirstOrDefault();
                        if (analiza != null)
                        {
                            check.au_Aukcja = analiza.au_Aukcja;
                            check.au_AktCena = analiza.au_AktCena;
                            check.au_AktData = analiza.au_AktData;
                            check.au_AktIlosc = analiza.au_AktIlosc;
                            // Clearing both the ended flag and the end date keeps the row from
                            // matching this query again, so a second call reopens an older auction
                            // instead, if one exists.
                            analiza.au_Zakonczona = false;
                            analiza.au_DataKoniec = null;
                            db.SingleUpdate(analiza);
                        }
                    }
                }
                catch (Exception ex)
                {
                    evLog?.WriteEntry($"Błąd podczas wznowienia aukcji. Symbol: {check.Symbol}. Opis: {ex.Message}.", bralaVik.Helpers.New.EventType.Error);
                }
            }
        }
        /// <summary>
        /// Cancellation is read from the bWload field, while progress goes through bw. Returning on
        /// cancellation skips the bulk update and the removal at the end, so Auctions keeps
        /// whatever partial changes were already made to its items.
        /// </summary>
        private void RetrieveRecords(BackgroundWorker bw)
        {
            // Price rounding applies only for this application name. Every other application goes
            // straight to the checking loop.
            if (AppName == "Wapro2sklep")
            {
                evLog.WriteEntry("Zaokrąglanie", bralaVik.Helpers.New.EventType.Info);
                foreach (AllegroViewModel check in Auctions)
                {
                    try
                    {
                        if (bWload.CancellationPending)
                        {
                            return;
                        }
                        // A null price becomes 0 here, but the condition below requires both
                        // prices to be positive, so offers missing either price are never rounded.
                        decimal cenaBrutto = check.ap_CenaBrutto ?? 0, cenaKupTeraz = check.ap_KupTeraz ?? 0;
                        if (check.Zaokraglenie != null && check.ap_CenaBrutto != null && check.ap_CenaBrutto > 0 && check.ap_KupTeraz != null && check.ap_KupTeraz > 0)
                        {
                            // Math.Round on decimal rounds half to even. For example, 12.345 with
                            // Zaokraglenie 2 becomes 12.34, and 12.35 with Zaokraglenie 1 becomes
                            // 12.4. Any other Zaokraglenie value leaves both prices unchanged.
                            switch (check.Zaokraglenie)
                            {
                                case 2:
                                    cenaBrutto = Math.Round(cenaBrutto, 2);
                                    cenaKupTeraz = Math.Round(cenaKupTeraz, 2);
                                    break;
                                case 1:
                                    cenaBrutto = Math.Round(cenaBrutto, 1);
                                    cenaKupTeraz = Math.Round(cenaKupTeraz, 1);
                                    break;
                                case 0:
                                    cenaBrutto = Math.Round(cenaBrutto, 0);
                                    cenaKupTeraz = Math.Round(cenaKupTeraz, 0);
                                    break;
                                case -1:
                                    // The cast truncates toward zero before IntHelper.RoundOff is
                                    // called, so 129.99 is passed as 129.
                                    cenaBrutto = IntHelper.RoundOff((int)cenaBrutto, 10);
                                    cenaKupTeraz = IntHelper.RoundOff((int)cenaKupTeraz, 10);
                                    break;
                            }
                            check.ap_CenaBrutto = cenaBrutto;
                            check.ap_KupTeraz = cenaKupTeraz;
                        }
                    }
                    catch (Exception ex)
                    {
                        evLog?.WriteEntry($"Błąd podczas przetwarzania aukcji. Symbol: {check.Symbol}. Opis: {ex.Message}.", bralaVik.Helpers.New.EventType.Error);
                    }
                }
            }
            evLog.WriteEntry("Sprawdzanie aukcji", bralaVik.Helpers.New.EventType.Info);
            var delAuctions = new List<AllegroViewModel>();
            var toUpdate = new List<allegro_produkty>();
            var sw = Stopwatch.StartNew();
            int i = 0;
            // Each offer is checked in its own try block, so one failure is logged and the loop
            // moves on to the next offer.
            foreach (AllegroViewModel auction in Auctions)
            {
                if (bWload.CancellationPending)
                {
                    return;
                }
                try
                {
                    bool dodanoDoUsuniecia = false;
                    // first marks that this offer's stored defaults should be written back to
                    // allegro_produkty after the loop.
                    bool first = false;
                    //Wyciągnięcie danych o wysyłce
                    if (auction.ap_WysylkaWCiagu == 0)
                    {
                        if (uAllegro.DefaultWysylkaWCiagu > 0)
                        {
                            first = true;
                            auction.ap_WysylkaWCiagu = uAllegro.DefaultWysylkaWCiagu;
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionej domyślnej wysyłki w ciągu. Wstawiono wartość domyślną z konfiguracji.", bralaVik.Helpers.New.EventType.Info);
                        }
                        else
                        {
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionej domyślnej wysyłki w ciągu.", bralaVik.Helpers.New.EventType.Warn);
                            // The dodanoDoUsuniecia flag keeps an offer from being queued for removal more than
                            // once. The warranty branch does not check it, so an offer can still
                            // be added twice. delAuctions is also replaced when OnlyDifference is
                            // set.
                            if (wTle && !dodanoDoUsuniecia)
                            {
                                dodanoDoUsuniecia = true;
                                delAuctions.Add(auction);
                                evLog.WriteEntry($"Symbol: {auction.Symbol}. Linia poleceń usunięto symbol z aktualizacji ze względu na braki.", bralaVik.Helpers.New.EventType.Warn);
                            }
                        }
                    }
                    //Sprawdzanie danych aukcji
                    if (string.IsNullOrEmpty(auction.ap_LvlPoziomCenowy))
                    {
                        // Price-level and buy-now-level defaults are filled on the item but are
                        // not among the columns written by the bulk update below.
                        first = true;
                        auction.ap_LvlPoziomCenowy = uAllegro.DefaultPoziomCenowy;
                    }
                    if (string.IsNullOrEmpty(auction.ap_LvlKupTeraz))
                    {
                        first = true;
                        auction.ap_LvlKupTeraz = uAllegro.DefaultKupTeraz;
                    }
                    if (auction.ap_Gwarancja == "0" || string.IsNullOrEmpty(auction.ap_Gwarancja))
                    {
                        if (!string.IsNullOrEmpty(uAllegro.DefaultWarranty) && uAllegro.DefaultWarranty != "0")
                        {
                            first = true;
                            auction.ap_Gwarancja = uAllegro.DefaultWarranty;
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionej domyślnej gwarancji. Wstawiono wartość domyślną z konfiguracji.", bralaVik.Helpers.New.EventType.Info);
                        }
                        else
                        {
                            // first is set even though no default was found, so the offer's
                            // current, still empty warranty is written back along with any other
                            // filled fields.
                            first = true;
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionej domyślnej gwarancji.", bralaVik.Helpers.New.EventType.Warn);
                            if (wTle)
                            {
                                dodanoDoUsuniecia = true;
                                delAuctions.Add(auction);
                                evLog.WriteEntry($"Symbol: {auction.Symbol}. Linia poleceń usunięto symbol z aktualizacji ze względu na braki.", bralaVik.Helpers.New.EventType.Warn);
                            }
                        }
                    }
                    // A value of "0" counts as missing, which matters because the normalisation
                    // step further down turns empty strings into "0".
                    if (auction.ap_WarunkiReklamacji == "0" || string.IsNullOrEmpty(auction.ap_WarunkiReklamacji))
                    {
                        if (!string.IsNullOrEmpty(uAllegro.DefaultReclamation) && uAllegro.DefaultReclamation != "0")
                        {
                            first = true;
                            auction.ap_WarunkiReklamacji = uAllegro.DefaultReclamation;
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionej domyślnej warunków reklamacji. Wstawiono wartość domyślną z konfiguracji.", bralaVik.Helpers.New.EventType.Info);
                        }
                        else
                        {
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionych warunków reklamacji.", bralaVik.Helpers.New.EventType.Warn);
                            if (wTle && !dodanoDoUsuniecia)
                            {
                                dodanoDoUsuniecia = true;
                                delAuctions.Add(auction);
                                evLog.WriteEntry($"Symbol: {auction.Symbol}. Linia poleceń usunięto symbol z aktualizacji ze względu na braki.", bralaVik.Helpers.New.EventType.Warn);
                            }
                        }
                    }
                    if (auction.ap_WarunkiZwrotow == "0" || string.IsNullOrEmpty(auction.ap_WarunkiZwrotow))
                    {
                        if (!string.IsNullOrEmpty(uAllegro.DefaultReturn) && uAllegro.DefaultReturn != "0")
                        {
                            first = true;
                            auction.ap_WarunkiZwrotow = uAllegro.DefaultReturn;
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionej warunków zwrotów. Wstawiono wartość domyślną z konfiguracji.", bralaVik.Helpers.New.EventType.Info);
                        }
                        else
                        {
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionych warunków zwrotów.", bralaVik.Helpers.New.EventType.Warn);
                            if (wTle && !dodanoDoUsuniecia)
                            {
                                dodanoDoUsuniecia = true;
                                delAuctions.Add(auction);
                                evLog.WriteEntry($"Symbol: {auction.Symbol}. Linia poleceń usunięto symbol z aktualizacji ze względu na braki.", bralaVik.Helpers.New.EventType.Warn);
                            }
                        }
                    }
                    if (auction.ap_CzasTrwania == "0" || string.IsNullOrEmpty(auction.ap_CzasTrwania))
                    {
                        if (!string.IsNullOrEmpty(uAllegro.DefaultCzasTrwania) && uAllegro.DefaultCzasTrwania != "0")
                        {
                            first = true;
                            auction.ap_CzasTrwania = uAllegro.DefaultCzasTrwania;
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionej wartości Czasu trwania. Wstawiono wartość domyślną z konfiguracji.", bralaVik.Helpers.New.EventType.Info);
                        }
                        else
                        {
                            evLog.WriteEntry($"Symbol: {auction.Symbol}. Brak uzupełnionych wartości Czasu trwania.", bralaVik.Helpers.New.EventType.Warn);
                            if (wTle && !dodanoDoUsuniecia)
                            {
                                dodanoDoUsuniecia = true;
                                delAuctions.Add(auction);
                                evLog.WriteEntry($"Symbol: {auction.Symbol}. Linia poleceń usunięto symbol z aktualizacji ze względu na braki.", bralaVik.Helpers.New.EventType.Warn);
                            }
                        }
                    }
                    //Sprawdzanie ilości
                    if (auction.StanProgram == null || auction.StanProgram <= 0)
                    {
                        auction.StanProgram = 0;
                        auction.ap_Ilosc = 0;
                    }
                    else if (auction.ap_IloscProcent != null && auction.ap_IloscProcent > 0)
                    {
                        auction.ap_Ilosc = (int?)Decimal.ToInt32(Math.Floor((decimal)auction.StanProgram * (int)auction.ap_IloscProcent / 100));
                    }
                    // Repricing runs only when comparison is switched on for the offer and the
                    // configuration does not take prices from the ERP.
                    if (auction.ap_Compare.HasValue)
                    {
                        if (auction.ap_Compare.Value && !uAllegro.ChangePriceWithERP)
                        {
                            if (auction.ap_CommissionFee != null && auction.ap_CommissionFee > 0)
                            {
                                // The current auction price is preferred over the buy-now price.
                                // If both are null, the cast throws, and the per-offer catch logs
                                // the error.
                                decimal PercentToCount = auction.au_AktCena != null ? (decimal)auction.au_AktCena : (decimal)auction.ap_KupTeraz;
                                if (PercentToCount > 0)
                                {
                                    // The commission is turned into a percentage of the price. For
                                    // example, a fee of 12 on a price of 100 gives 12.00.
                                    auction.CommissionPercent = Math.Round((decimal)auction.ap_CommissionFee / PercentToCount * 100, 2);
                                }
                                else
                                {
                                    auction.CommissionPercent = 0;
                                }
                                if (auction.CommissionPercent > 0 && auction.ap_MinMargin > 0)
                                {
                                    // Grosses up the purchase price so commission and margin fit
                                    // inside the sale price. For example, purchase 78 with 12
                                    // percent commission and 10 percent margin gives 78 / 0.78 =
                                    // 100.00. If commission plus margin equals 100, the decimal
                                    // division throws and the error is logged for the offer.
                                    auction.ap_CenaMin = Math.Round(auction.PurchasePrice / ((100 - (auction.CommissionPercent + (decimal)auction.ap_MinMargin)) / 100), 2);
                                    // When a best competing offer exists and is above the minimum,
                                    // both prices undercut it by one grosz. For example, a minimum
                                    // of 100 and a best offer of 120 gives 119.99. Otherwise both
                                    // prices sit at the minimum.
                                    if (auction.ap_BestOffer != null && auction.ap_BestOffer > 0 && auction.ap_CenaMin < auction.ap_BestOffer)
                                    {
                                        auction.ap_CenaBrutto = (decimal)auction.ap_BestOffer - 0.01m;
                                        auction.ap_KupTeraz = (decimal)auction.ap_BestOffer - 0.01m;
                                    }
                                    else
                                    {
                                        auction.ap_CenaBrutto = auction.ap_CenaMin;
                                        auction.ap_KupTeraz = auction.ap_CenaMin;
                                    }
                                }
                            }
                        }
                    }
                    //Atrybuty gwarancj warunków
                    if (string.IsNullOrEmpty(auction.ap_Gwarancja))
                    {
                        auction.ap_Gwarancja = "0";
                    }
                    if (string.IsNullOrEmpty(auction.ap_WarunkiReklamacji))
                    {
                        auction.ap_WarunkiReklamacji = "0";
                    }
                    if (string.IsNullOrEmpty(auction.ap_WarunkiZwrotow))
                    {
                        auction.ap_WarunkiZwrotow = "0";
                    }
                    if (!auction.ap_WysylkaWCiagu.HasValue)
                    {
                        auction.ap_WysylkaWCiagu = 0;
                    }
                    if (!auction.ap_Cennik.HasValue)
                    {
                        auction.ap_Cennik = 0;
                    }
                    if (!auction.ap_Szablon.HasValue)
                    {
                        auction.ap_Szablon = 0;
                    }
                    // A null or empty category is shown as "Bez kategorii". Any other value,
                    // including "0", is resolved through GetCategoryPath against xKategorie.
                    auction.KategoriaAllegroSciezka = !string.IsNullOrEmpty(auction.Kategoria) ? GetCategoryPath(auction.Kategoria != "0" ? auction.Kategoria : "0", xKategorie) : "Bez kategorii";
                    // Builds the list of distinct categories in use. A category id is added only
                    // once, and only if lCategories knows its name.
                    if (auction.Kategoria != null && CurrentCategory.Where(a => a.SKU == auction.Kategoria).Count() == 0)
                    {
                        var CategoryAllegro = lCategories.Where(a => a.Id == auction.Kategoria).FirstOrDefault();
                        if (CategoryAllegro != null)
                        {
                            CurrentCategory.Add(new State { SKU = auction.Kategoria, Name = CategoryAllegro.Name });
                        }
                    }
                    // CountVirtualStock runs after the quantity step above and may overwrite the
                    // quantity and shipping values set there.
                    if (auction.ap_VirtualStock.HasValue)
                    {
                        if (auction.ap_VirtualStock.Value)
                        {
                            CountVirtualStock(auction);
                        }
                    }
                    if (first)
                    {
                        // Only the id and the five fields below are copied, so the bulk update
                        // works from a minimal object rather than the whole view model.
                        allegro_produkty toup = new allegro_produkty
                        {
                            ap_Id = auction.ap_Id,
                            ap_WysylkaWCiagu = auction.ap_WysylkaWCiagu,
                            ap_Gwarancja = auction.ap_Gwarancja,
                            ap_WarunkiReklamacji = auction.ap_WarunkiReklamacji,
                            ap_WarunkiZwrotow = auction.ap_WarunkiZwrotow,
                            ap_CzasTrwania = auction.ap_CzasTrwania
                        };
                        toUpdate.Add(toup);
                    }
                }
                catch (Exception ex)
                {
                    evLog?.WriteEntry($"Błąd podczas przetwarzania aukcji. Symbol: {auction.Symbol}. Opis: {ex.Message}.", bralaVik.Helpers.New.EventType.Error);
                }
                // Progress is reported for failed offers too. The counter starts at 0, so the last
                // message reads Count-1 of Count.
                bw.ReportProgress(i, $"Sprawdzanie aukcji.Krok {i}/{Auctions.Count}");
                i++;
            }
            sw.Stop();
            evLog.WriteEntry($"Sprawdzanie aukcji. Czas ładowania: {sw.Elapsed.TotalSeconds}s", bralaVik.Helpers.New.EventType.Info);
            if (toUpdate.Count > 0)
            {
                using (var db = new Models.AllegroContext(ConnStrEmo))
                {
                    // ColumnInputExpression limits the write to these five columns in batches of
                    // 100, so the unset properties of the partial objects are not sent.
                    db.BulkUpdate(toUpdate, options => { options.BatchSize = 100; options.ColumnInputExpression = c => new { c.ap_WysylkaWCiagu, c.ap_Gwarancja, c.ap_WarunkiReklamacji, c.ap_WarunkiZwrotow, c.ap_CzasTrwania }; });
                }

            }
            // In difference-only mode, the list built from missing data is replaced. In
            // stock-update mode, offers whose quantity already equals the current auction quantity
            // are dropped. In price-update mode, offers whose buy-now price already equals the
            // current price are dropped. In other modes, the list is kept as built.
            if (OnlyDifference)
            {
                evLog.WriteEntry($"Procedura tylko róźnica", bralaVik.Helpers.New.EventType.Info);
                //2 - ilość 1- cena
                if (TrybPracy == (int)obiekty.Allegro.szablon.TrybPracy.AktualizacjaStanow)
                {
                    delAuctions = Auctions.Where(a => a.ap_Ilosc == a.au_AktIlosc).ToList();
                }
                else if (TrybPracy == (int)obiekty.Allegro.szablon.TrybPracy.AktualizacjaCen)
                {
                    delAuctions = Auctions.Where(a => a.ap_KupTeraz == a.au_AktCena).ToList();
                }
            }
            // Removal happens after the loop because changing Auctions during its foreach would
            // break the enumeration.
            foreach (var delitem in delAuctions)
            {
                Auctions.Remove(delitem);
            }
        }
        /// <summary>
        /// Adds virtual stock to an offer. It first recomputes quantity with half-to-even rounding
        /// instead of rounding down, so stock 7 at 50 percent becomes 4 here, where the main loop
        /// gave 3. It then applies either the localisation rules or the program-specific rules.
        /// </summary>
        private void CountVirtualStock(AllegroViewModel auction)
        {
            // The fixed amount of virtual stock used by the localisation branch below.
            int WirtualneStany = 10;
            if (auction.StanProgram == null || auction.StanProgram <= 0)
            {
                auction.StanProgram = 0;
                auction.ap_Ilosc = 0;
            }
            else if (auction.ap_IloscProcent != null && auction.ap_IloscProcent > 0)
            {
                auction.ap_Ilosc = (int?)Decimal.ToInt32(Math.Round((decimal)auction.StanProgram * (int)auction.ap_IloscProcent / 100, 0));
            }
            // Applies only to Wapro2sklep with location-based shipping turned on and a non-empty
            // location. Both paths return, so the program-specific rules below are skipped.
            if (AppName == "Wapro2sklep" && uAllegro.TomiLokalizacja && !string.IsNullOrEmpty(auction.CalvatoLokalizacja))
            {
                // Offers with no real stock, or set to virtual stock only, get exactly 10 units
                // and shipping chosen from their location.
                if (auction.StanProgram.GetValueOrDefault() == 0 || auction.ap_OnlyVirtualStock == true)
                {
                    auction.ap_Ilosc = 10;
                    auction.StanWirtualny = WirtualneStany;
                    if (string.IsNullOrEmpty(auction.CalvatoLokalizacja))
                    {
                        // This branch is entered only when CalvatoLokalizacja is non-empty, so
                        // this fallback cannot run here. If it did run, FirstOrDefault on an empty
                        // ListaWysylkaWCiagu would throw on .Helper.
                        auction.CalvatoLokalizacja = ListaWysylkaWCiagu.OrderByDescending(a => a.Helper).FirstOrDefault().Helper.ToString();
                    }
                    int wysylka;
                    // A location that does not parse as a number becomes 0, which then matches
                    // only an entry whose Helper is 0.
                    int.TryParse(auction.CalvatoLokalizacja, out wysylka);
                    var tomiconfig = ListaWysylkaWCiagu.Where(a => a.Helper == wysylka).FirstOrDefault();
                    if (tomiconfig == null)
                    {
                        // With no matching entry, the entry with the largest Helper is used. If
                        // ListaWysylkaWCiagu is empty, the shipping time stays unchanged.
                        tomiconfig = ListaWysylkaWCiagu.OrderByDescending(a => a.Helper).FirstOrDefault();
                    }
                    if (tomiconfig != null)
                    {
                        auction.ap_WysylkaWCiagu = tomiconfig.Id;
                    }
                    return;
                }
                else
                {
                    // With real stock, 10 units are added to both quantity and stock, and shipping
                    // is set to 1. A null quantity stays null.
                    auction.ap_Ilosc += 10;
                    auction.StanProgram += WirtualneStany;
                    auction.ap_WysylkaWCiagu = 1;
                    return;
                }

            }
            // For program 2 this branch runs even when real stock exists. For program 7 it runs
            // only with zero stock or virtual-only stock. Supplier names are compared trimmed and
            // case-insensitively, and a null Supplier matches no supplier.
            if (IdProgramu == 2 || (IdProgramu == 7 && (auction.StanProgram.GetValueOrDefault() == 0 || auction.ap_OnlyVirtualStock == true)))
            {
                // A supplier's shipping settings are applied only when its ShippingWithin is
                // positive. Otherwise the offer keeps its current shipping values.
                var exist = auction.Supplier == null ? null : lSupplier.Where(a => a.sup_Name.ToLower().Trim() == auction.Supplier.ToLower().Trim()).FirstOrDefault();
                if (exist != null)
                {
                    if ((exist.sup_ShippingWithin ?? 0) > 0)
                    {
                        auction.ap_Time = exist.sup_Time;
                        auction.ap_WysylkaWCiagu = exist.sup_ShippingWithin;
                        auction.ap_WysylkaWCiagu2 = exist.sup_ShippingWithin2;
                    }
                }
                // Quantity comes from StanWirtualny instead of program stock. For example, 15 at
                // 50 percent gives 7.5, which rounds to 8. A null or non-positive StanWirtualny
                // sets the quantity to 0.
                if (auction.ap_IloscProcent != null && auction.ap_IloscProcent > 0)
                {
                    decimal tomnumber = 0;
                    if (auction.StanWirtualny != null && auction.StanWirtualny > 0)
                    {
                        tomnumber = Math.Round((decimal)auction.StanWirtualny * (int)auction.ap_IloscProcent / 100, 0);
                    }
                    auction.ap_Ilosc = Decimal.ToInt32(tomnumber);
                }
            }
            else if ((IdProgramu == 1 || IdProgramu == 3) && (auction.StanProgram.GetValueOrDefault() == 0 || auction.ap_OnlyVirtualStock == true))
            {
                if (auction.ap_IloscProcent != null && auction.ap_IloscProcent > 0)
                {
                    decimal tomnumber = 0;
                    if (auction.StanWirtualny != null && auction.StanWirtualny > 0)
                    {
                        tomnumber = Math.Round((decimal)auction.StanWirtualny * (int)auction.ap_IloscProcent / 100, 0);
                    }
                    auction.ap_Ilosc = Decimal.ToInt32(tomnumber);
                }
            }
        }
    }
}
