/*
 * Background loading for the new-auctions form: running the loaders in parallel, then processing
 * the records, plus progress display and data corrections. ZaladujWTle starts three loaders on
 * separate tasks and waits for all of them before RetrieveRecords receives the BackgroundWorker.
 * GetDodatkoweInformacjeA2C works on the shared Auctions list in place, using the A2C database. It
 * drops excluded items, then rewrites each remaining item's symbol, name and category paths and
 * sets its gross and buy-now prices. Errors are written to evLog where it is set, and are not
 * rethrown.
 */
using allegro_api.Models;
using bralaVik.Helpers.New;
using lormeVan.Get.Produkty;
using emoToolKit.Data.A2C;
using emoToolKit.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki {
    public partial class a_aukcje_nowe : RadForm {

        #region MENU
        /// <summary>
        /// Shows progress in the waiting bar's text. The percentage divides the reported
        /// ProgressPercentage by the number of auctions that have an EAN, then multiplies by 100
        /// and rounds to 2 places. For example, 50 with 200 such auctions shows 25.00%. With no EAN
        /// auctions the text is left unchanged, which also avoids dividing by zero.
        /// </summary>
        private void bWload_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Wyciagnij zmienna bw z nadawcy (sender)
            BackgroundWorker bw = (BackgroundWorker)sender;

            decimal TempPercent = 0;
            int IleRekordow = Auctions.Where(a => !string.IsNullOrEmpty(a.EAN)).Count();
            if (IleRekordow > 0)
            {
                TempPercent = Math.Round((decimal)e.ProgressPercentage / IleRekordow * 100, 2);
                radWaitingBar1.Text            = $"{TempPercent}%";
            }
        }
        #region Poprawki
        /// <summary>
        /// Sets ap_Wirtualny to 0 on every product of the current store (IdUstawienia) whose value
        /// is null, and writes them back in one BulkUpdate call. Nothing is sent when no rows
        /// match. Failures are only logged.
        /// </summary>
        public void PoprawkaNulleWirtualne(AllegroContext dc)
        {
            try
            {
                List<allegro_produkty> xProduktyDoZmiany = dc.allegro_produkty.Where(a =>
                    a.ap_Sklep == IdUstawienia
                    && a.ap_Wirtualny.HasValue == false
                ).ToList();

                if (xProduktyDoZmiany.Count > 0)
                {
                    xProduktyDoZmiany.ForEach(a =>
                    {
                        a.ap_Wirtualny = 0;
                    });

                    dc.BulkUpdate(xProduktyDoZmiany);
                }
            }
            catch (Exception ex)
            {
                // evLog may be null here, so the error is dropped silently in that case.
                if (evLog != null)
                {
                    evLog.WriteEntry($"Blad podczas PoprawkaNulleWirtualne. Opis: {ex.Message}.", EventType.Error);
                }
            }
        }
        #endregion

        #region ZaladujWTle

        
        /// <summary>
        /// In background mode (wTle) the time is always refreshed and the stored value is not read.
        /// Otherwise the stored time is parsed, and it is refreshed when it is empty or earlier
        /// than now. If TryParse fails, date becomes DateTime.MinValue, so an unparseable value
        /// also triggers a refresh.
        /// </summary>
        private void SprawdzaniePrzedLadowanie(AllegroContext dc)
        {
            if (wTle)
            {
                SetCzasPobieraniaAukcji(dc);
                return;
            }

            string CzasPobieraniaAukcji = uAllegro.CzasPobieraniaAukcji;
            DateTime date               = DateTime.Now;
            if (CzasPobieraniaAukcji != string.Empty)
            {
                DateTime.TryParse(CzasPobieraniaAukcji, out date);
            }

            if (CzasPobieraniaAukcji == string.Empty || date < DateTime.Now)
            {
                SetCzasPobieraniaAukcji(dc);
            }
        }
        public void ZaladujWTle(BackgroundWorker bw)
        {
            // A TrybPracy of 0 counts as unset and defaults to updating the whole offer.
            if (TrybPracy == 0)
            {
                TrybPracy = (int)obiekty.Allegro.szablon.TrybPracy.AktualizacjaCalejOferty;
            }

            evLog.WriteEntry($"Rozpoczęcie pracy w tle.", EventType.Information);

            // The three loaders run concurrently, so any state they share must tolerate parallel
            // access.
            var tasks = new[]
            {
                Task.Factory.StartNew(() =>
                {
                    this.ZaladujKategorie();
                }
                ),
                Task.Factory.StartNew(() =>
                {
                    this.Zaladuj();
                }
                ),
                 Task.Factory.StartNew(() =>
                {
                    this.ZaladujCennik();
                }
                )
            };

            // RetrieveRecords must not start until every loader has finished. WaitAll rethrows a
            // loader's exception as an AggregateException, so RetrieveRecords is skipped in that
            // case.
            Task.WaitAll(tasks);
            RetrieveRecords(bw);

            evLog.WriteEntry($"Zakończenie pracy w tle.", EventType.Information);
        }
        #endregion

        #endregion



        #region  AKTUALIZACJA BASE INFO (allegro_produkty)

        /// <summary>
        /// Does nothing when Auctions is empty. Margins, exported store categories and category
        /// margins are loaded once and reused for every item's price.
        /// </summary>
        private void GetDodatkoweInformacjeA2C()
        {
            bool zamienSymbolNaKod                        = uProdukty.ZamienSymbolNaKodKreskowy;
            if (Auctions.Count > 0)
            {
                using (A2CModel dcA2C = new A2CModel(ConnStr))
                {
                    List<marza> xMarze               = dcA2C.marzas.Where(a =>
                        a.mar_Sklep == IdUstawienia
                    ).ToList();

                    List<kategorie> xKategorieSklep  = dcA2C.kategories.Where(a =>
                        a.kat_Sklep == IdUstawienia
                        && a.kat_Eksport == true
                    ).ToList();

                    List<kategorie_Marza> xKategorieMarze = dcA2C.kategorie_Marza.Where(a =>
                        a.kategorie.kat_Sklep == IdUstawienia
                        && a.kategorie.kat_Eksport == true
                    ).ToList();

                    // TIM - ilosci dostepnosci wykluczenia
                    string grupa = @"Przyklad Soft Jan Nowak\Action2sklep\Logowanie";
                    // Reads a comma-separated registry value listing availability descriptions to
                    // exclude. Split always returns at least one element, so this check always
                    // passes.
                    List<string> xTIMDostepnosci = emoToolKit.objekty.rejestry.GetRejestry(IdUstawienia, grupa, "TimDostepnosc", true, ConnStr).Split(',').ToList();

                    if (xTIMDostepnosci.Count > 0)
                    {
                        try
                        {
                            // Blank entries are discarded and the rest trimmed. An empty registry
                            // value therefore gives an empty set, and nothing is excluded.
                            var zestawDozwolonychDostepnosci = xTIMDostepnosci.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim())
                                                                                       .ToHashSet();
                            Auctions = Auctions.Where(a =>
                            {
                                // Only items from distributor 239 that have no au_Aukcja value are
                                // tested. An item is removed when its trimmed
                                // OpisDostepnosciDystrybutor is in the set. All other items are
                                // kept.
                                if (a.DystrybutorId == 239 && !a.au_Aukcja.HasValue)
                                {
                                    var czyTimIdLubDozwolonaDostepnosc = a.OpisDostepnosciDystrybutor?.Trim();
                                    return !zestawDozwolonychDostepnosci.Contains(czyTimIdLubDozwolonaDostepnosc);
                                }
                                return true;
                            }).ToList();
                        }
                        catch (Exception ex)
                        {
                            if (evLog != null)
                            {
                                evLog.WriteEntry($"Błąd w metodzie GetDodatkoweInformacjeA2C - wykluczenie TIM. Opis: {ex.Message}", EventType.Error);
                            }
                        }
                    }

                    try
                    {
                        // ToDictionary throws on a duplicate key. That exception is caught below,
                        // so the whole symbol and pricing pass is skipped.
                        var dicDystrybutorSklep = dcA2C.dystrybutor_sklep.Where(x => x.dysts_Sklep == IdUstawienia).ToDictionary(x => x.dysts_Dystrybutor);
                        var dicSLProducenci     = dcA2C.sl_dystrybutor.ToDictionary(x => x.dyst_Id);
                        // Producers are keyed by their store name, falling back to the plain name.
                        // Blank keys are dropped, and for duplicate names the first producer wins.
                        var SLProducenciPrzedluzenieGwarancji = dcA2C.producents
                        .Where(x => x.pro_Sklep == IdUstawienia)
                        .AsEnumerable()
                        .Select(p => new
                        {
                            Key   = string.IsNullOrWhiteSpace(p.pro_NazwaSklep) ? p.pro_Nazwa : p.pro_NazwaSklep,
                            Value = p
                        })
                        .Where(p => !string.IsNullOrWhiteSpace(p.Key))
                        .GroupBy(p => p.Key)
                        .ToDictionary(g => g.Key, g => g.First().Value);


                        dcA2C.Database.CommandTimeout = 180;
                        var XRemove = new List<AllegroViewModel>();

                        // Items to exclude are collected in XRemove, because Auctions cannot be
                        // modified while the foreach runs.
                        foreach (var item in Auctions)
                        {
                            dicDystrybutorSklep.TryGetValue(item.DystrybutorId.Value, out var xdys);
                            dicSLProducenci.TryGetValue(item.DystrybutorId.Value, out var xDystrybutor);

                            // Symbol priority is: EAN when the setting is on and the EAN is not
                            // blank; else PartNo when the distributor-store row sets
                            // dysts_PNJakoSymbol to 1; else the distributor prefix plus the
                            // current symbol; else unchanged.
                            if (zamienSymbolNaKod && !string.IsNullOrWhiteSpace(item.EAN))
                            {
                                item.Symbol = item.EAN;
                            }
                            else if (xdys.dysts_PNJakoSymbol == 1)
                            {
                                item.Symbol = item.PartNo;
                            }
                            else if (!string.IsNullOrWhiteSpace(xDystrybutor.dyst_Prefiks))
                            {
                                item.Symbol = $"{xDystrybutor.dyst_Prefiks}{item.Symbol}";
                            }
                            else
                            {
                                item.Symbol = item.Symbol;
                            }


                            // Items that have no auction number (null or 0) are excluded when a
                            // price filter is set and the purchase price is at or below it. For
                            // example, with filter 10, a purchase price of 9.99 is excluded, while
                            // an item with auction number 5 is kept.
                            if ((xdys.dysts_CenaZakupuFiltr > 0 && item.PurchasePrice <= xdys.dysts_CenaZakupuFiltr) &&
                                (item.au_Aukcja == null || item.au_Aukcja == 0))
                            {
                                if (evLog != null)
                                {
                                    evLog.WriteEntry($"Allegro. Nastąpiło wykluczenie produktu o symbolu: {item.Symbol} z powodu filtru ceny w Cennik --> Dystrybutorzy.", EventType.Error);
                                }
                                XRemove.Add(item);
                                continue;
                            }

                            // A null dysts_NazwaDuzaLitera counts as false.
                            if (xdys.dysts_NazwaDuzaLitera.GetValueOrDefault())
                            {
                                item.Nazwa = item.Nazwa.FirstLetterUppercase();
                            }

                            if (!string.IsNullOrWhiteSpace(item.Kategoria))
                            {
                                item.KategoriaAllegroSciezka = !string.IsNullOrEmpty(item.Kategoria) ? GetCategoryPath(item.Kategoria != "0" ? item.Kategoria : "0", xKategorie) : "Bez kategorii";
                            }
                            // Grupa is cast directly here, while the pricing input below uses
                            // GetValueOrDefault.
                            item.KategoriaA2CSciezka = ProductExtensions.GetCategoryPath((int)item.Grupa, xKategorieSklep);


                            int producerId = 0;
                            // producerId stays 0 when no producer matches item.Producent.
                            if (SLProducenciPrzedluzenieGwarancji.TryGetValue(item.Producent, out var xProducent))
                            {
                                producerId = xProducent.pro_Id;
                            }

                            // The purchase price is the base for the gross price computed below.
                            var basePrice           = item.PurchasePrice;

                            // Margin, fee, fixed price, producer margin and delivery cost are all
                            // passed as zero. Store settings supply the rounding flags, VAT comes
                            // from the item, and margins come from the lists loaded above.
                            var input = new ProductExtensions.input
                            {
                                IsAllegro = true,
                                kategoria = item.Grupa.GetValueOrDefault(),
                                grosik       = uProdukty.Grosik,
                                grosiczek    = uProdukty.Grosiczek,
                                large        = false,
                                marza        = 0,
                                oplata       = 0,
                                round        = uProdukty.Zaokraglij,
                                sklep        = IdUstawienia,
                                ustalona     = 0,
                                vat          = item.VAT.Value,
                                xKategorie   = xKategorieSklep,
                                xKategorieMarze = xKategorieMarze,
                                xMarze       = xMarze,
                                marzaProducenta = 0,
                                withOutMargin = false,
                                deliveryCost = 0m,
                                producerId    = producerId
                            };

                            var WynikDlaProdaktu   = basePrice.GetPriceBrutto(input);



                            // The same computed value becomes both the gross price and the buy-now
                            // price.
                            item.ap_CenaBrutto     = WynikDlaProdaktu;
                            item.ap_KupTeraz       = WynikDlaProdaktu;
                        }

                        if (XRemove.Count > 0)
                        {
                            // RemoveAll uses Contains, so items are matched by reference unless
                            // AllegroViewModel overrides Equals.
                            Auctions.RemoveAll(a => XRemove.Contains(a));
                            XRemove = new List<AllegroViewModel>();
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        // A failure part way through leaves the items already processed modified
                        // and the rest unchanged, and no items are removed.
                        if (evLog != null)
                        {
                            evLog.WriteEntry($"Błąd w metodzie GetDodatkoweInformacjeA2C. Opis: {ex.Message}", EventType.Error);
                        }
                        return;
                    }
                }
            }
        }


        #endregion
    }

}
