/*
 * Narrows the product list lProdukty to the entries whose stock or price still need sending, and
 * can also extend or rebuild that list using helper objects. AktualizacjaRoznicowa compares each
 * API entry's stock, price and update time against a cutoff built from the uProdukty settings, and
 * drops the entries that already match. PowielDane pairs master and non-master entries that share
 * a SifrA, hands the pairs to PowielanieDanych in parallel, and appends the products it collects.
 * PoliczIloscProduktowGlownych replaces lProdukty with whatever LiczenieProduktow collects.
 * bWload_DoWork can create the uProdukty and uWebserwis settings objects that
 * AktualizacjaRoznicowa reads, and then calls Zaladuj with the worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using bralaVik;
namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
    {
        /// <summary>
        /// Decides for each API entry whether it and its sibling entries stay in lProdukty.
        /// dodajRobote true means keep; false means the entry and all its siblings are queued for
        /// removal. Entries are only removed here, never added, and the Roznica flag may be changed
        /// on entries that are kept.
        /// </summary>
        public void AktualizacjaRoznicowa()
        {
            try
            {


                // Removal queue. lProdukty itself changes only after the loop, so every sibling
                // lookup inside the loop sees the full list.
                var doUsuniecia = new System.Collections.Concurrent.BlockingCollection<lormeVan.Get.Produkty.ProductViewModel>();
                List<lormeVan.Get.Produkty.ProductViewModel> lAPI = this.lProdukty.Where(x => x.Produkt_IDUstawienia != null).ToList();
                bool exportAtt = this.uProdukty.ExpAtrybut;
                bool sklepTylkoStan = this.uProdukty.SklepTylkoStan;
                bool czyStan = this.uProdukty.CzyStan;
                bool czyStanIndyw = this.uProdukty.CzyStanSzybka;
                bool czyCenaIndyw = this.uProdukty.CzyCenaSzybka;
                bool czyCena = this.uProdukty.CzyCena;
                int maxIlosc = this.uProdukty.MaxQty;
                bool isGross = this.uProdukty.SklepEksportBrutto;
                // Cutoff time is now minus ProduktyRoznicaCzas in the configured unit. For
                // example, 30 with "minut(y)" gives now minus 30 minutes; any unrecognised unit
                // text is treated as hours.
                DateTime podkladDaty = DateTime.Now;

                switch (this.uProdukty.ProduktyRoznicaJednostka)
                {
                    case "godzin(y)":
                        podkladDaty = podkladDaty.AddHours(-1 * this.uProdukty.ProduktyRoznicaCzas);
                        break;
                    case "minut(y)":
                        podkladDaty = podkladDaty.AddMinutes(-1 * this.uProdukty.ProduktyRoznicaCzas);
                        break;
                    case "sekund(y)":
                        podkladDaty = podkladDaty.AddSeconds(-1 * this.uProdukty.ProduktyRoznicaCzas);
                        break;

                    default:
                        podkladDaty = podkladDaty.AddHours(-1 * this.uProdukty.ProduktyRoznicaCzas); //czas
                        break;
                }



                // Attribute handling is switched on anyway when any entry in lProdukty has
                // Produkt_IDAtrybut above zero, even if ExpAtrybut is off.
                if (!exportAtt)
                { 
                    int ilAtrybut = this.lProdukty.Where(x => x.Produkt_IDAtrybut > 0).Count();
                    if (ilAtrybut > 0) exportAtt = true;
                }

                var dremowany = lAPI.ToList();
                foreach (var REsult in dremowany)
                {

                    var elemAPI = REsult; // model produktu z Api

                    // Siblings are entries with the same SifrA for the current settings and
                    // marketplace. Because lAPI is taken from lProdukty, elemAPI itself is
                    // included whenever its own IDs match.
                    List<lormeVan.Get.Produkty.ProductViewModel> LProdukty = this.lProdukty.Where(x => x.SifrA == elemAPI.SifrA && x.Produkt_IDUstawienia == this.IdUstawienia && x.Produkt_IDMarketPlace == this.MarketPlaceId).ToList();
                    bool dodajRobote = false;

                    // Attribute branch: every path ends at jump1, where dodajRobote decides
                    // whether elemAPI and all its siblings are removed together.
                    if (exportAtt && LProdukty.Count > 0)
                    {
                        dodajRobote = false;

                        if (this.metodaAktualizacji == 2)
                        {
                            // && binds tighter than ||, so this condition means stock-only mode:
                            // sklepTylkoStan, or czyStanIndyw without czyCenaIndyw.
                            if ((sklepTylkoStan) || (czyStanIndyw) && !(czyCenaIndyw))
                            {
                                // Keeps the entry only if the requested quantity is non-zero,
                                // differs from the siblings' summed qtyReal, and differs from
                                // maxIlosc when a max is set. For example, IloscAktualizacji 5
                                // with a sum of 3 and maxIlosc 0 is kept, while IloscAktualizacji
                                // 10 with maxIlosc 10 is removed.
                                decimal? iloscproduktow = LProdukty.Sum(x => x.qtyReal);
                                // Wymagana aktualizacja jest większa od zera ale różna od ustawionego maksa i różna od ilości obecnej 
                                dodajRobote = elemAPI.IloscAktualizacji != 0 && elemAPI.IloscAktualizacji != iloscproduktow && (maxIlosc <= 0 ? true : elemAPI.IloscAktualizacji != (decimal)maxIlosc);
                                goto jump1;
                            }
                            // A lifted comparison with a null Aktualizacja is false, so inside
                            // this block Aktualizacja has a value and the .Value calls below are
                            // safe to reach.
                            if (elemAPI.Aktualizacja < podkladDaty)
                            {
                                // Price-only mode, where the requested price equals the gross or
                                // net price, chosen by SklepEksportBrutto.
                                if (!sklepTylkoStan && !czyStanIndyw && (czyCenaIndyw))
                                {
                                    if (elemAPI.CenaAktualizacji == (isGross ? elemAPI.Brutto : elemAPI.Netto))
                                    {
                                        // When no sibling has WRobocie equal to false, the entry
                                        // is kept only if the earliest sibling DataWygenerowania
                                        // falls on a different day than Aktualizacja; in that case
                                        // Roznica is cleared.
                                        if (LProdukty.Where(x => x.WRobocie == false).Count() == 0)
                                        {
                                            var dataprod = LProdukty.Min(x => x.DataWygenerowania);
                                            if (dataprod != null)
                                                if(dataprod.Value.Date != elemAPI.Aktualizacja.Value.Date) { dodajRobote = true; elemAPI.Roznica = false; goto jump1; } 
                                            dodajRobote = false;                                    
                                            goto jump1;
                                        }

                                        // At least one sibling has WRobocie false, so the entry is
                                        // kept.
                                        dodajRobote = true; goto jump1;
                                    }
                                } 
                            }
                        }
                        // Reached when the method-2 checks made no decision, and for every other
                        // update method.
                        if (elemAPI.Aktualizacja < podkladDaty)
                        {
                            // Again && is evaluated before ||: the quantity equals the configured
                            // max, or Stan already equals the requested quantity.
                            if (maxIlosc > 0 && elemAPI.IloscAktualizacji == (decimal)maxIlosc || elemAPI.Stan == elemAPI.IloscAktualizacji)
                            {
                                if (elemAPI.CenaAktualizacji == (isGross ? elemAPI.Brutto : elemAPI.Netto))
                                {
                                    // Same day-based check as above, but it also requires the
                                    // requested quantity to equal the siblings' summed qtyReal.
                                    // Otherwise a request of zero removes the entry and any other
                                    // request keeps it.
                                    var dataprod = LProdukty.Count(x => x.WRobocie == false);
                                    var iloscproduktow = LProdukty.Sum(x => x.qtyReal);
                                    if (dataprod == 0 && elemAPI.IloscAktualizacji == iloscproduktow)
                                    {
                                        var dataprodukt = LProdukty.Min(x => x.DataWygenerowania);
                                        if (dataprodukt != null)
                                            if (dataprodukt.Value.Date != elemAPI.Aktualizacja.Value.Date)
                                            { dodajRobote = true; elemAPI.Roznica = false; goto jump1; }
                                        dodajRobote = false;
                                        goto jump1;
                                    }

                                    if (elemAPI.IloscAktualizacji == 0)
                                    {
                                        dodajRobote = false;
                                        goto jump1;
                                    }

                                    dodajRobote = true;
                                    goto jump1;

                                }
                            }
                        }

                        // Fallback: the entry is kept when the generation day and update day
                        // differ. If they match, it is kept, with Roznica set on all siblings and
                        // elemAPI, only when some sibling has WRobocie true. A null Aktualizacja
                        // skips this block, leaving dodajRobote false so the group is removed.
                        if (elemAPI.Aktualizacja != null) {
                            var dataprod = LProdukty.Min(x => x.DataWygenerowania); 
                            if (dataprod != null)
                                if (dataprod.Value.Date != elemAPI.Aktualizacja.Value.Date) { dodajRobote = true; elemAPI.Roznica = false; goto jump1; }
                            //Sprawdza czy są produkty w robocie jeśli są to dodajRobote = true; Bo tylko nie wszystkie produkty zostały wyslane do robota.
                            if (LProdukty.Where(x => x.WRobocie == true).Count() > 0)
                            {
                                LProdukty.ForEach(m => m.Roznica = true);
                                elemAPI.Roznica = true;
                                dodajRobote = true;
                            }
                        }

                    jump1:
                        if (!dodajRobote)
                        {
                            // Siblings and elemAPI are queued together, so elemAPI can be queued
                            // twice when it is also one of its own siblings.
                            LProdukty.ForEach(x => doUsuniecia.Add(x));
                            doUsuniecia.Add(elemAPI);
                        }
                    }
                    else
                    {
                        // Non-attribute branch handles elemAPI on its own. Negative stock is
                        // clamped to 0 before the comparisons, so a Stan of -2 against a request
                        // of 0 counts as equal.
                        if (elemAPI.Stan < 0) { elemAPI.Stan = 0; }
                        // With method 2, entries that are not in the shop (WSklepie false) are
                        // always removed.
                        if (this.metodaAktualizacji == 2 && !elemAPI.WSklepie)
                        {
                            doUsuniecia.Add(elemAPI);
                        }
                        else
                        {

                            // Unlike the attribute branch, these checks remove entries updated
                            // after the cutoff. Stock-only mode removes the entry when Stan equals
                            // the request or the request equals maxIlosc.
                            if (elemAPI.Aktualizacja > podkladDaty && this.metodaAktualizacji == 2)
                            {
                                if ((sklepTylkoStan) || (czyStanIndyw) && !(czyCenaIndyw))
                                {
                                    if (elemAPI.Stan == elemAPI.IloscAktualizacji) { doUsuniecia.Add(elemAPI); continue; }
                                    else if (maxIlosc > 0 && elemAPI.IloscAktualizacji == (decimal)maxIlosc) { doUsuniecia.Add(elemAPI); continue; }

                                }
                            }

                            if (elemAPI.Aktualizacja > podkladDaty && this.metodaAktualizacji == 2)
                            {
                                // Price-only mode removes the entry when the requested price
                                // matches the regular price or, for promoted products, the promo
                                // price (CenaPromoB for gross, CenaPromo for net).
                                if (!(sklepTylkoStan) && !(czyStanIndyw) && (czyCenaIndyw))
                                {
                                    if (elemAPI.CenaAktualizacji == (isGross ? elemAPI.Brutto : elemAPI.Netto)) { doUsuniecia.Add(elemAPI); continue; }
                                    else if (elemAPI.Promocja) { if (elemAPI.CenaAktualizacji == (isGross ? elemAPI.CenaPromoB : elemAPI.CenaPromo)) { doUsuniecia.Add(elemAPI); continue; } }

                                }
                            }
                            // Applies to every method: removes the entry when both stock (or the
                            // max) and price (regular or promo) match. Anything not matched here
                            // stays in lProdukty.
                            if (elemAPI.Aktualizacja > podkladDaty)
                            {
                                if (elemAPI.Stan == elemAPI.IloscAktualizacji || maxIlosc > 0 && elemAPI.IloscAktualizacji == (decimal)maxIlosc)
                                {
                                    if (elemAPI.CenaAktualizacji == (isGross ? elemAPI.Brutto : elemAPI.Netto)) { doUsuniecia.Add(elemAPI); continue; }
                                    else if (elemAPI.Promocja) { if (elemAPI.CenaAktualizacji == (isGross ? elemAPI.CenaPromoB : elemAPI.CenaPromo)) { doUsuniecia.Add(elemAPI); continue; } }
                                }

                            }
                        }
                    }
                }

                // Each queued item removes one matching occurrence from lProdukty.
                foreach (var elem in doUsuniecia) lProdukty.Remove(elem);
            }
            catch (Exception ex)
            {
                // Errors are logged only when evLog exists and are otherwise swallowed. A failure
                // before the removal loop leaves lProdukty unchanged.
                if (evLog != null)
                    evLog.WriteEntry("Aktualizacja Roznicowa " + ex.Message, System.Diagnostics.EventLogEntryType.Error);

            }
        }

        /// <summary>
        /// Pairs each master entry (NadrzednaAktualizacja) with a non-master entry of the same
        /// SifrA, and lets PowielanieDanych process each pair in parallel.
        /// </summary>
        public void PowielDane(System.ComponentModel.BackgroundWorker bw)
        {
            var powilam = new PowielanieDanych() { f_produkty = this };
            try {
                // For each SifrA, the master with the lowest Stan supplies the source IDwAPI,
                // because OrderBy is stable and GroupBy keeps the order. The first non-master with
                // that SifrA supplies the target, and pairs with no target or with equal IDs are
                // dropped. For example, master "10" and non-master "20" for one SifrA give
                // Tuple("20", "10").
                List<Tuple<string, string>> tupleProdukty = lProdukty.Where(x => x.NadrzednaAktualizacja).OrderBy(x => x.Stan).GroupBy(x => x.SifrA).Select(x => new Tuple<string, string>(x.Key, x.FirstOrDefault().IDwAPI)).ToList().GroupJoin(lProdukty.Where(x => !x.NadrzednaAktualizacja), e => e.Item1, x => x.SifrA, (e, x) => new { e = e, x = x.FirstOrDefault() }).Where(x => x.x != null && x.x.IDwAPI != x.e.Item2).Select(x => new Tuple<string, string>(x.x.IDwAPI, x.e.Item2)).ToList();
                // BlockingCollection accepts concurrent adds from the parallel workers.
                powilam.lNewProducts = new System.Collections.Concurrent.BlockingCollection<lormeVan.Get.Produkty.ProductViewModel>();
                System.Threading.Tasks.Parallel.ForEach(tupleProdukty, powilam.PowielRownolegle);
                // Only new products for the current settings and marketplace are appended.
                if (powilam.lNewProducts.Count() > 0) lProdukty.AddRange(powilam.lNewProducts.Where(x => x.Produkt_IDUstawienia == this.IdUstawienia && x.Produkt_IDMarketPlace == this.MarketPlaceId));
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry("Powielam dane " + ex.Message, bralaVik.Helpers.New.EventType.Error);

            }
        }

        /// <summary>
        /// Rebuilds lProdukty from what LiczenieProduktow collects: after this call the list holds
        /// exactly the contents of lNewProducts.
        /// </summary>
        public void PoliczIloscProduktowGlownych(System.ComponentModel.BackgroundWorker bw)
        {
            var PoliczIloscProduktow = new LiczenieProduktow() { f_produkty = this };
            PoliczIloscProduktow.lNewProducts = new System.Collections.Concurrent.BlockingCollection<lormeVan.Get.Produkty.ProductViewModel>();
            // sprawdzProdukt runs one entry at a time over every entry before the grouping below
            // is built, so the grouping sees any changes it makes.
            lProdukty.ForEach(PoliczIloscProduktow.sprawdzProdukt);
            // Only entries with Produkt_StanPublikacji equal to 2 are grouped by SifrA for the
            // parallel pass.
            var aproductgroup = lProdukty.Where(x => x.Produkt_StanPublikacji == 2).GroupBy(x => x.SifrA).ToList();

            // Set before the query so iteruj receives an empty list rather than null if the
            // database read fails. The failure is stored in errMsg and processing continues.
            PoliczIloscProduktow.lShopsProducts = new List<model.produkty_sklep>();
            try { using (var ctx = new model.ralrotro(ConnStrEmo)) { PoliczIloscProduktow.lShopsProducts = ctx.produkty_sklep.Where(x => x.psk_Sklep == this.IdUstawienia).ToList(); } }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                if (evLog != null)
                    evLog.WriteEntry("Powielam dane " + ex.Message, System.Diagnostics.EventLogEntryType.Error);

            }



            // Each SifrA group is handed to iteruj concurrently, and lNewProducts takes their adds
            // from several threads.
            System.Threading.Tasks.Parallel.ForEach(aproductgroup, PoliczIloscProduktow.iteruj);
            this.lProdukty = PoliczIloscProduktow.lNewProducts.ToList();

        }

        /// <summary>
        /// Progress reports from the loader are ignored.
        /// </summary>
        private void bWload_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e) { }

        private void bWload_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Settings are reloaded from the database only for a run tied to a marketplace that is
            // not in the background. Otherwise the existing uProdukty is used by the check after
            // Zaladuj.
            if (MarketPlaceId > 0 && wTle == false)
            {
                this.uWebserwis = new bralaVik.Rejestry.Helpers.Webserwis(Form1.GetConnStr(Form1.ralrotroBD, 10), Application.ProductName, IdUstawienia, MarketPlaceId);
                this.uProdukty = new bralaVik.Rejestry.Helpers.Produkty(Form1.GetConnStr(Form1.ralrotroBD, 10), Application.ProductName, IdUstawienia, MarketPlaceId);
                AddOnlyNewProduct = this.uProdukty.AddOnlyNewProduct;
                SendStanyProduktow = this.uProdukty.StanyProdukty;
            }
            // SetStartParametr runs before Loading is set, and Zaladuj receives the worker so it
            // can report through it.
            SetStartParametr();
            Loading = true;
            Zaladuj((System.ComponentModel.BackgroundWorker)sender);
            // The warning dialog is shown only for interactive runs when
            // uProdukty.Niezaktualizowane is set.
            if (this.uProdukty.Niezaktualizowane && !wTle) MessageBox.Show("Status dodaj i aktualizj jest pusta, ale istniejeje w tabeli s_samo_tak" + Environment.NewLine + Environment.NewLine + "!!!Uwaga!!!" + Environment.NewLine + "Trzeba to wyjaśnić," + Environment.NewLine + "może Podmiana.", "Wystąpił problem", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

    }
}
