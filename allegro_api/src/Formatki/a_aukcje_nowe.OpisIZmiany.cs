/*
 * Event handlers and helpers of a Telerik grid form for Allegro auction products, working against
 * the database through short-lived AllegroContext instances built from ConnStrEmo. Descriptions
 * are edited one selected row at a time in a modal editor window and written back to either an
 * allegro_wirtualne or an allegro_produkty row. A bulk change copies the single column named by
 * columnChange from CurrentRecord into every auction in the current view, both in memory
 * (Auctions) and in the database. This runs on the bwChanges worker, whose progress and completion
 * handlers drive radWaitingBar1 and refresh the grid, so columnChange and CurrentRecord must be
 * set before that worker starts. Category paths are built by walking parent links, and finished
 * paths are cached in lPathCategories.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using bralaVik.Helpers;
using System.IO;
using lormeVan.Get.Produkty;
using allegro_api.Models;
using valroDex;
using bralaVik.Helpers.New;
using AllegroDescriptionEditor.Views;
using System.Windows.Forms.Integration;

namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : RadForm
    {
        /// <summary>
        /// Opens the description editor once for each selected row and saves what the editor holds
        /// when it closes. A row with a positive ap_Wirtualny value updates that allegro_wirtualne
        /// record; any other row updates the allegro_produkty record matched on ap_Subiekt alone,
        /// without a store filter. With no rows selected, only a message is shown.
        /// </summary>
        private void edytujOpisToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dGProdukty.SelectedRows.Count > 0)
            {
                foreach (var item in dGProdukty.SelectedRows)
                {
                    int _id = 0;
                    int _wirtualne = 0;
                    // TryParse leaves the id at 0 when the cell text is not a number, so an
                    // unparsable ap_Wirtualny sends the row down the product branch.
                    int.TryParse(item.Cells["ap_Subiekt"].Value.ToString(), out _id);
                    int.TryParse(item.Cells["ap_Wirtualny"].Value.ToString(), out _wirtualne);
                    // Errors are caught per row and logged, so a failure on one row does not stop
                    // the rows after it.
                    try
                    {
                        using (AllegroContext context = new AllegroContext(ConnStrEmo))
                        {
                            MainWindowView MainView = new MainWindowView();
                            // Lets the editor window receive keyboard input while it is hosted
                            // from a Windows Forms message loop.
                            ElementHost.EnableModelessKeyboardInterop(MainView);
                            string opis = CurrentDescription(_id, _wirtualne, context, evLog);
                            MainView.Descriptions = new List<AllegroDescriptionEditor.Definitions.DescriptionDefinition>();
                            // The editor gets exactly one description, with Id 1, and that Id is
                            // how the edited text is found again after the dialog closes.
                            MainView.Descriptions.Add(new AllegroDescriptionEditor.Definitions.DescriptionDefinition
                            {
                                Description = opis,
                                Id = 1,
                                Name = string.Format("Opis dla produktu [{0}]", item.Cells["Symbol"].Value.ToString())
                            });
                            // Set before ShowDialog so the editor opens with this flag already
                            // applied.
                            MainView.LockAddLoadResources = true;
                            // Blocks until the editor closes. The result is read back below
                            // regardless of how the dialog was closed, so the text is saved even
                            // when nothing changed.
                            MainView.ShowDialog();
                            var opis2 = MainView.Descriptions.Where(a => a.Id == 1).FirstOrDefault();
                            if (opis2 != null)
                            {
                                if (_wirtualne > 0)
                                {
                                    var wirtualny = context.allegro_wirtualne.Where(a => a.aw_Id == _wirtualne).FirstOrDefault();
                                    if (wirtualny != null)
                                    {
                                        wirtualny.aw_NowyOpisAllegro = opis2.Description;
                                    }
                                    context.SingleUpdate(wirtualny);
                                }
                                else
                                {
                                    var produkt = context.allegro_produkty.Where(a => a.ap_Subiekt == _id).FirstOrDefault();
                                    if (produkt != null)
                                    {
                                        produkt.ap_NowyOpisAllegro = opis2.Description;
                                    }
                                    context.SingleUpdate(produkt);
                                }               
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (evLog != null)
                        {
                            evLog.WriteEntry("Błąd przy aktualziacji opisów allegro. Opis:" + ex.Message, EventType.Error);
                        }
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Proszę zaznaczyć produkt", "Błąd", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns the stored description for a virtual record when idWirtualny is positive.
        /// Otherwise it returns the description of the product matched on both its id and store
        /// (idUstawienia). It returns string.Empty when no record matches or the query throws, and
        /// returns whatever the column holds, null included, when a record is found.
        /// </summary>
        private string PobierzOpisZBazy(int idSubiekt, int idWirtualny, int idUstawienia)
        {
            string Opis = string.Empty;
            try
            {
                using (AllegroContext context = new AllegroContext(ConnStrEmo))
                {
                    if (idWirtualny > 0)
                    {
                        var wirtualny = context.allegro_wirtualne.Where(a => a.aw_Id == idWirtualny).FirstOrDefault();
                        if (wirtualny != null)
                        {
                            Opis = wirtualny.aw_NowyOpisAllegro;
                        }
                    }
                    else
                    {
                        var produkt = context.allegro_produkty.Where(a => a.ap_Subiekt == idSubiekt && a.ap_Sklep == idUstawienia).FirstOrDefault();
                        if (produkt != null)
                        {
                            Opis = produkt.ap_NowyOpisAllegro;
                        }
                    }   
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy pobieraniu opisu allegro. Opis:" + ex.Message, EventType.Error);
                }
            }

            return Opis;
        }
        /// <summary>
        /// Starts the bwZaznacz worker behind the waiting bar, but only when the worker is idle;
        /// otherwise the user is told to wait.
        /// </summary>
        private void pobierzPolaDodatkoweToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bwZaznacz.IsBusy)
            {
                try
                {
                    var listKategorieBezId = dGProdukty.Rows.Cast<GridViewDataRowInfo>().GroupBy(a => a.Cells["Kategoria"].Value.ToString()).Select(a => a.Key).ToList();

                    // The bar is tied to the panel before StartWaiting, so the waiting indicator
                    // covers that panel while the worker runs.
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bwZaznacz.RunWorkerAsync();
                }
                catch(Exception ex)
                {

                }
                
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "Wątek zajęty, proszę czekać", "Wątek", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Switches the form into the check-auctions mode and loads data with bWload only when
        /// Auctions is still empty. An already loaded list is reused as is under the new mode.
        /// </summary>
        private void sprawdźAukcjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Text = "Wystaw aukcje - [Sprawdzanie aukcji]";
            TrybPracy = (int)obiekty.Allegro.szablon.TrybPracy.SprawdzAukcje;
            if (Auctions.Count == 0)
            {
                radWaitingBar1.Text = "Trwa ładowanie danych...";
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bWload.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Returns the full "A &gt; B &gt; C" path for a category id and caches it in
        /// lPathCategories. Example: if C's parent is B, B's parent is A, and A's parent is "0",
        /// RecursionCatPath(B) yields "A &gt; B" and the result is "A &gt; B &gt; C". An id not
        /// found in xKat returns an empty string and is not cached, so later calls search again.
        /// Only the requested category's path is cached, not the paths of its ancestors.
        /// </summary>
        public static string GetCategoryPath(string idCategory, List<allegro_api.Models.allegro_category> xKat)
        {
            try
            {
                string path = string.Empty;
                // The cache is checked first, so a path computed once is never rebuilt from xKat,
                // even when a different list is passed in later.
                var elem = lPathCategories.Where(a => a.Id == idCategory).FirstOrDefault();
                if (elem != null)
                {
                    path = elem.Path;
                }
                else
                {
                    var currentCat = xKat.Where(a => a.Id == idCategory).FirstOrDefault();

                    if (currentCat != null)
                    {
                        var parentCat = RecursionCatPath(currentCat.Parent, xKat);
                        // A category with no usable parent gets its own name as the whole path.
                        if (!string.IsNullOrWhiteSpace(parentCat))
                        {
                            path = string.Format("{0} > {1}", parentCat, currentCat.Name);
                            lPathCategories.Add(new PathCategory
                            {
                                Id = currentCat.Id,
                                Path = path
                            });
                        }
                        else
                        {
                            path = currentCat.Name;
                            lPathCategories.Add(new PathCategory
                            {
                                Id = currentCat.Id,
                                Path = path
                            });
                        }
                    }
                }
                return path;

            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the path of ancestors ending at parentId, root first, by recursing on each
        /// category's Parent. The walk stops when the id is not in the list, is empty, or is "0",
        /// and that level contributes an empty string. Any exception yields an empty string for the
        /// whole call.
        /// </summary>
        public static string RecursionCatPath(string parentId, List<allegro_api.Models.allegro_category> categoriesXML)
        {
            string p = string.Empty;
            try
            {
                var parentCategory = categoriesXML.Where(x => x.Id == parentId).FirstOrDefault();
                if (parentCategory != null && !string.IsNullOrEmpty(parentCategory.Id) && parentCategory.Id != "0")
                {
                    var category = RecursionCatPath(parentCategory.Parent, categoriesXML);
                    if (!string.IsNullOrWhiteSpace(category))
                    {
                        p = string.Format("{0} > {1}", category, parentCategory.Name);
                    }
                    else
                    {
                        p = parentCategory.Name;
                    }
                }

            }
            catch (Exception)
            {
                return string.Empty;
            }
            return p;
        }
        /// <summary>
        /// Switches the form into the resume mode and always reloads data with bWload, without
        /// checking whether Auctions is already filled.
        /// </summary>
        private void wznówAukcjeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Text = "Wystaw aukcje - [Wznawianie aukcji]";
            TrybPracy = (int)obiekty.Allegro.szablon.TrybPracy.Wznawianie;
            radWaitingBar1.Text = "Trwa ładowanie danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWload.RunWorkerAsync();
        }

        /// <summary>
        /// Replaces the grid's own copy behaviour: only the current cell's text goes to the
        /// clipboard. When that cell has no value, the clipboard is left unchanged.
        /// </summary>
        private void dGProdukty_Copying(object sender, GridViewClipboardEventArgs e)
        {
            e.Cancel = true;
            if (dGProdukty.CurrentCell.Value != null)
            {
                Clipboard.SetData(DataFormats.Text, dGProdukty.CurrentCell.Value.ToString());
            }
        }

        /// <summary>
        /// Applies the column named by columnChange, taking its value from CurrentRecord, to every
        /// auction in scope. Each in-memory Auctions entry and its allegro_produkty row for store
        /// IdUstawienia are both changed, and all changed rows are written with one BulkUpdate at
        /// the end. Progress is reported as a running count of auctions processed. Any exception,
        /// including one thrown midway through the loop, is logged and skips the database write.
        /// Entries already changed in memory stay changed.
        /// </summary>
        private void bwChanges_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            List<allegro_api.Models.allegro_produkty> listInsert = new List<allegro_api.Models.allegro_produkty>();
            List<allegro_api.Models.allegro_produkty> listUpdate = new List<allegro_api.Models.allegro_produkty>();
            try
            {
                int licznik = 0;
                using (AllegroContext contextAlleProd = new AllegroContext(ConnStrEmo))
                {
                    List<int> id = new List<int>();
                    // When a grid view exists, scope is limited to the rows it currently shows.
                    if (dataView != null)
                    {
                        foreach (var item in dataView.Indexer.Items)
                        {
                            id.Add((int)item.Cells["ap_Id"].Value);
                        }
                    }

                    var auction = new List<AllegroViewModel>();
                    if (id.Count > 0)
                    {
                        // Joining the view ids against Auctions keeps the view's row order and
                        // drops ids that are not in Auctions.
                        auction = id.Join(Auctions, s => s, t => t.ap_Id, (s, t) => new { id = s, export = t }).Select(a => a.export).ToList();
                    }
                    else
                    {
                        auction = Auctions;
                    }
                    // The outer sequence is an in-memory list, so Enumerable.Join is used. All of
                    // the store's allegro_produkty rows are read and matched by ap_Id in memory.
                    var prod = auction.Join(contextAlleProd.allegro_produkty.Where(a => a.ap_Sklep == IdUstawienia), s => s.ap_Id, t => t.ap_Id, (s, t) => new { auction = s, Product = t }).Select(a => a.Product).ToList();

                    foreach (var x2 in auction)
                    {
                        if (worker.CancellationPending)
                        {
                            // Cancellation returns before BulkUpdate, so nothing from this run is
                            // saved. Auctions entries changed before the cancel keep their new
                            // values.
                            return;
                        }
                        var Product = prod.Where(a => a.ap_Id == x2.ap_Id).FirstOrDefault();
                        var export = Auctions.Where(a => a.ap_Id == x2.ap_Id).FirstOrDefault();
                        if (Product != null)
                        {
                            // An unknown column name changes no field, but the product is still
                            // added to the update list.
                            switch (columnChange)
                            {
                                case "ap_Category":
                                    Product.ap_Category = CurrentRecord.Kategoria;
                                    export.Kategoria = CurrentRecord.Kategoria;
                                    export.KategoriaAllegroSciezka = GetCategoryPath(CurrentRecord.Kategoria, xKategorie);
                                    break;
                                case "ap_Szablon":
                                    Product.ap_Szablon = (int)CurrentRecord.ap_Szablon.Value;
                                    export.ap_Szablon = (int)CurrentRecord.ap_Szablon.Value;
                                    break;
                                // Besides the margin, recomputes the minimum price as
                                // PurchasePrice / ((100 - (CommissionPercent + margin)) / 100),
                                // rounded to 2 places. Example: purchase 80, commission 10, margin
                                // 10 gives 80 / 0.8 = 100.00. If commission plus margin equals
                                // 100, the division throws and the outer catch ends the whole run.
                                case "ap_MinMargin":
                                    Product.ap_MinMargin = CurrentRecord.ap_MinMargin;
                                    export.ap_MinMargin = CurrentRecord.ap_MinMargin;
                                    decimal minPrice = 0.0M;
                                    minPrice = Math.Round(CurrentRecord.PurchasePrice / ((100 - (CurrentRecord.CommissionPercent + CurrentRecord.ap_MinMargin.Value)) / 100), 2);
                                    CurrentRecord.ap_CenaMin = minPrice;
                                    Product.ap_CenaMin = minPrice;
                                    export.ap_CenaMin = minPrice;
                                    // CurrentRecord's price is set one cent below a positive best
                                    // offer when the minimum price is lower than that offer, and
                                    // to the minimum price otherwise. Example: minimum 100.00 with
                                    // best offer 120 gives 119.99; with best offer 90 it gives
                                    // 100.00. Only CurrentRecord gets this price, not Product or
                                    // export.
                                    if (CurrentRecord.ap_BestOffer != null)
                                    {
                                        if (CurrentRecord.ap_BestOffer > 0)
                                        {
                                            if (minPrice < CurrentRecord.ap_BestOffer)
                                            {
                                                CurrentRecord.ap_KupTeraz = CurrentRecord.ap_CenaBrutto = CurrentRecord.ap_BestOffer - 0.01M;
                                                break;
                                            }
                                        }
                                    }
                                    CurrentRecord.ap_KupTeraz = CurrentRecord.ap_CenaBrutto = minPrice;
                                    break;
                                case "ap_CzasTrwania":
                                    Product.ap_CzasTrwania = CurrentRecord.ap_CzasTrwania;
                                    export.ap_CzasTrwania = CurrentRecord.ap_CzasTrwania;
                                    break;
                                case "ap_Gwarancja":
                                    Product.ap_Gwarancja = CurrentRecord.ap_Gwarancja;
                                    export.ap_Gwarancja = CurrentRecord.ap_Gwarancja;
                                    break;
                                case "ap_Cennik":
                                    Product.ap_Cennik = (int)CurrentRecord.ap_Cennik.Value;
                                    export.ap_Cennik = (int)CurrentRecord.ap_Cennik.Value;
                                    break;
                                case "ap_Ilosc":
                                    Product.ap_Ilosc = CurrentRecord.ap_Ilosc;
                                    export.ap_Ilosc = CurrentRecord.ap_Ilosc;
                                    break;
                                // The listed quantity is re-derived from the stock as StanProgram
                                // × percent / 100. Decimal Math.Round rounds halves to even, so
                                // stock 25 at 50% gives 12.5, which becomes 12.
                                case "ap_IloscProcent":
                                    Product.ap_IloscProcent = CurrentRecord.ap_IloscProcent;
                                    export.ap_IloscProcent = CurrentRecord.ap_IloscProcent;
                                    export.ap_Ilosc = (int)Math.Round(export.StanProgram.Value * (decimal)export.ap_IloscProcent.Value / 100);
                                    break;
                                case "ap_KupTeraz":
                                    Product.ap_KupTeraz = CurrentRecord.ap_KupTeraz;
                                    export.ap_KupTeraz = CurrentRecord.ap_KupTeraz;
                                    break;
                                case "ap_WarunkiReklamacji":
                                    Product.ap_WarunkiReklamacji = CurrentRecord.ap_WarunkiReklamacji;
                                    export.ap_WarunkiReklamacji = CurrentRecord.ap_WarunkiReklamacji;
                                    break;
                                case "ap_WarunkiZwrotow":
                                    Product.ap_WarunkiZwrotow = CurrentRecord.ap_WarunkiZwrotow;
                                    export.ap_WarunkiZwrotow = CurrentRecord.ap_WarunkiZwrotow;
                                    break;
                                // This setting turns both flags on or off together, in the
                                // database row and in the grid model.
                                case "ap_Wystaw":
                                    Product.ap_Wystaw = CurrentRecord.ap_Wystaw;
                                    Product.ap_WystawKupTeraz = CurrentRecord.ap_Wystaw;
                                    export.ap_Wystaw = CurrentRecord.ap_Wystaw;
                                    export.ap_WystawKupTeraz = CurrentRecord.ap_Wystaw;
                                    break;
                                case "ap_WystawKupTeraz":
                                    Product.ap_WystawKupTeraz = CurrentRecord.ap_WystawKupTeraz;
                                    export.ap_WystawKupTeraz = CurrentRecord.ap_WystawKupTeraz;
                                    break;
                                case "ap_WysylkaWCiagu":
                                    Product.ap_WysylkaWCiagu = CurrentRecord.ap_WysylkaWCiagu;
                                    export.ap_WysylkaWCiagu = CurrentRecord.ap_WysylkaWCiagu;
                                    break;
                                case "ap_WysylkaWCiagu2":
                                    Product.ap_WysylkaWCiagu2 = CurrentRecord.ap_WysylkaWCiagu2;
                                    export.ap_WysylkaWCiagu2 = CurrentRecord.ap_WysylkaWCiagu2;
                                    break;
                                case "ap_Time":
                                    Product.ap_Time = CurrentRecord.ap_Time;
                                    export.ap_Time = CurrentRecord.ap_Time;
                                    break;
                                case "ap_SklepAllegro":
                                    Product.ap_SklepAllegro = CurrentRecord.ap_SklepAllegro;
                                    export.ap_SklepAllegro = CurrentRecord.ap_SklepAllegro;
                                    break;
                                case "ap_Resume":
                                    Product.ap_Resume = CurrentRecord.ap_Resume;
                                    export.ap_Resume = CurrentRecord.ap_Resume;
                                    break;
                                case "ap_VirtualStock":
                                    Product.ap_VirtualStock = CurrentRecord.ap_VirtualStock;
                                    export.ap_VirtualStock = CurrentRecord.ap_VirtualStock;
                                    break;
                                case "ap_LvlKupTeraz":
                                    Product.ap_LvlKupTeraz = CurrentRecord.ap_LvlKupTeraz;
                                    export.ap_LvlKupTeraz = CurrentRecord.ap_LvlKupTeraz;
                                    break;
                                case "ap_LvlPoziomCenowy":
                                    Product.ap_LvlPoziomCenowy = CurrentRecord.ap_LvlPoziomCenowy;
                                    export.ap_LvlPoziomCenowy = CurrentRecord.ap_LvlPoziomCenowy;
                                    break;
                                case "ap_CenaMin":
                                    Product.ap_CenaMin = CurrentRecord.ap_CenaMin;
                                    export.ap_CenaMin = CurrentRecord.ap_CenaMin;
                                    break;
                                case "ap_CenaMax":
                                    Product.ap_CenaMax = CurrentRecord.ap_CenaMax;
                                    export.ap_CenaMax = CurrentRecord.ap_CenaMax;
                                    break;
                                case "ap_Compare":
                                    Product.ap_Compare = CurrentRecord.ap_Compare;
                                    export.ap_Compare = CurrentRecord.ap_Compare;
                                    break;
                                case "ap_OnlyVirtualStock":
                                    Product.ap_OnlyVirtualStock = CurrentRecord.ap_OnlyVirtualStock;
                                    export.ap_OnlyVirtualStock = CurrentRecord.ap_OnlyVirtualStock;
                                    break;
                                case "ap_CompareDelivery":
                                    Product.ap_CompareDelivery = CurrentRecord.ap_CompareDelivery;
                                    export.ap_CompareDelivery = CurrentRecord.ap_CompareDelivery;
                                    break;
                                case "ap_ComparedPromotedItems":
                                    Product.ap_ComparedPromotedItems = CurrentRecord.ap_ComparedPromotedItems;
                                    export.ap_ComparedPromotedItems = CurrentRecord.ap_ComparedPromotedItems;
                                    break;
                                default:
                                    break;
                            }
                            listUpdate.Add(Product);
                        }
                        else
                        {
                            // A missing product is only logged; the counter still advances, so
                            // reported progress still reaches the full count.
                            evLog.WriteEntry(string.Format("Nie znaleziono produktu  o Symbolu *{0}* przy próbie masowej aktualizacji aukcji.", x2.ap_Subiekt), EventType.Warning);
                        }
                        licznik++;
                        worker.ReportProgress(licznik);
                    }
                    if (listInsert.Count > 0)
                        contextAlleProd.BulkInsert(listInsert);
                    if (listUpdate.Count > 0)
                         contextAlleProd.BulkUpdate(listUpdate);
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy aktualizacji masowej aukcji. Opis:" + ex.Message, EventType.Error);
                }
            }

        }

        /// <summary>
        /// Converts the count sent by ReportProgress into a percentage of the rows in scope.
        /// Example: 37 of 200 shows "18.50%". The divisor is the view's item count whenever
        /// dataView exists; if that view is empty, the size is 0 and the label is left unchanged.
        /// </summary>
        private void bwChanges_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            decimal progress = 0.0M;
            int size = Auctions.Count();
            if (dataView != null)
            {
                size = dataView.Indexer.Items.Count;
            }
            if (size > 0)
            {
                progress = Math.Round(((decimal)e.ProgressPercentage / size) * 100, 2);
                radWaitingBar1.Text = string.Format("{0}%", progress);
            }
        }

        /// <summary>
        /// Stops the waiting bar and refreshes the grid so the values changed in Auctions are
        /// shown. This runs after a normal finish, a cancel or a logged error alike.
        /// </summary>
        private void bwChanges_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
            this.dGProdukty.MasterTemplate.Refresh();
            this.dGProdukty.Refresh();
        }

        /// <summary>
        /// groupExpands records which groups are collapsed, by header text. Collapsing adds a group
        /// if it is not already listed, and expanding removes it. Because entries are added only on
        /// collapse, their Expand value is always false.
        /// </summary>
        private void dGProdukty_GroupExpanded(object sender, GroupExpandedEventArgs e)
        {
            var _group = groupExpands.Where(a => a.Name == e.DataGroup.Header).FirstOrDefault();
            if (e.IsExpanded)
            {
                if (_group != null)
                {
                    groupExpands.Remove(_group);
                }
            }
            else
            {
                if (_group == null)
                {
                    groupExpands.Add(new GroupExpand() { Name = e.DataGroup.Header.ToString(), Expand = e.IsExpanded });
                }
            }
        }

        private void zwinWszystkoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Automatic expansion is switched off first, so groups created later start collapsed,
            // and then every current group is collapsed.
            this.dGProdukty.MasterTemplate.AutoExpandGroups = false;
            this.dGProdukty.MasterTemplate.CollapseAllGroups();
        }
    }
    
}
