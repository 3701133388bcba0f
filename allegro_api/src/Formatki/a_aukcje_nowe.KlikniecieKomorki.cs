/*
 * Handles clicks in the product grid of the auctions form and builds the Allegro category tree
 * that the category picker shows. A click is routed by column name. Kategoria opens the picker and
 * saves the chosen id. CalculatePrice, ap_BestOfferID and au_Aukcja open Allegro pages, using the
 * sandbox host when uAllegro.RESTSandbox is set, and au_Aukcja can also delete a stored auction.
 * AdditionalField opens a per-category dialog, and other read-only cells copy their value.
 * ZaladujKategorie fills lCategories and katTreeNode (via rekurencja), which the Kategoria branch
 * hands to the picker, so it has to run before that branch is useful. Errors are written to evLog
 * when it is set and otherwise dropped.
 */
using allegro_api.Models;
using allegro_api.Models.Helpers;
using allegro_api.obiekty.Allegro;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Produkty;
using lormeVan.Get.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI.Export;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using System.Windows.Forms;
using lormeVan.Get;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Data;
using System.Globalization;
using System.Linq;
using MessageBox = System.Windows.Forms.MessageBox;

namespace allegro_api.Formatki
{
    public partial class a_aukcje_nowe : RadForm
    {

        private void dGProdukty_CellClick(object sender, GridViewCellEventArgs e)
        {
            // Header and indicator cells report an index of -1, so only real data cells reach the
            // column dispatch below.
            if (e.RowIndex > -1 && e.ColumnIndex > -1)
            {
                try
                {
                    // Stored before any branch runs, so the field is updated even when the click
                    // ends up doing nothing.
                    currentRowIndex = e.RowIndex;
                    // The sender is expected to be a data cell; any other element makes the cast
                    // throw, and the outer catch logs it.
                    GridDataCellElement komorka = (GridDataCellElement)sender;
                    // Used only by the AdditionalField branch, where it receives the row's
                    // category id.
                    string _kategoria = "0";

                    if (e.Column.Name == "Kategoria")
                    {
                        // The picker gets the root node and flat list built by ZaladujKategorie;
                        // if that load failed, both may be missing.
                        a_kategorie_drzewko_allegro tree = new a_kategorie_drzewko_allegro(katTreeNode);
                        tree.lCategories = lCategories;
                        tree.ShowDialog();
                        // An empty id means the dialog closed without a choice, and "0" is the Tag
                        // of the root node, so picking the root changes nothing.
                        if (!string.IsNullOrEmpty(tree.Id))
                        {
                            if (tree.Id != "0")
                            {
                                // Becomes true only when the change is handed to the bwChanges
                                // worker; the grid cells are then not updated here.
                                bool czyAktualizowanoKlientem = false;

                                using (AllegroContext db = new AllegroContext(ConnStrEmo))
                                {
                                    try
                                    {
                                        // Column-wide mode: instead of saving one row, the form's
                                        // shared fields are set and the background worker is
                                        // started.
                                        if (chkAktualizujKolumne.Checked)
                                        {
                                            // dataView holds the grid's filtered view only while
                                            // filters exist; with no filter it is cleared to null.
                                            if (dGProdukty.FilterDescriptors.Count > 0)
                                            {
                                                this.dataView = dGProdukty.MasterTemplate.DataView as GridDataView;
                                            }
                                            else
                                            {
                                                this.dataView = null;
                                            }
                                            czyAktualizowanoKlientem = true;

                                            // All shared fields below are set before
                                            // RunWorkerAsync starts the worker, because they are
                                            // the worker's only input from this click.
                                            columnChange = "ap_Category";
                                            currentId = (int)e.Row.Cells["ap_Id"].Value;
                                            currentSubiekt = (int)e.Row.Cells["ap_Subiekt"].Value;
                                            currentWirtualny = (int)e.Row.Cells["ap_Wirtualny"].Value;
                                            // CurrentRecord is the in-memory Auctions entry with
                                            // the clicked ap_Id; its Kategoria takes the picked
                                            // id.
                                            CurrentRecord = Auctions.Where(a => a.ap_Id == currentId).FirstOrDefault();
                                            CurrentRecord.Kategoria = tree.Id;
                                            radWaitingBar1.Text = "Trwa zmiana danych. Proszę czekać ...";
                                            radWaitingBar1.AssociatedControl = panel;
                                            radWaitingBar1.StartWaiting();
                                            // RunWorkerAsync throws InvalidOperationException
                                            // while the worker is still busy; the inner catch logs
                                            // that case.
                                            bwChanges.RunWorkerAsync();
                                        }
                                        else
                                        {
                                            // UpdateFromQuery from Z.EntityFramework.Extensions
                                            // runs the UPDATE in the database for the one matching
                                            // ap_Id, without loading the entity.
                                            int apId = (int)e.Row.Cells["ap_Id"].Value;
                                            db.allegro_produkty.Where(a => a.ap_Id == apId).UpdateFromQuery(a => new allegro_api.Models.allegro_produkty(){ ap_Category = tree.Id });
                                        }
                                    }
                                    catch (Exception mm)
                                    {
                                        // With no event log set, a failed update leaves no trace.
                                        if (evLog != null)
                                        {
                                            evLog.WriteEntry(@"Błąd podczas aktualizacji kategorii. Opis: " + mm.Message, bralaVik.Helpers.New.EventType.Error);
                                        }

                                    }

                                }

                                // The flag stays false when the direct update ran or when an
                                // exception hit before the flag was set, so the grid is updated in
                                // both cases.
                                if (!czyAktualizowanoKlientem)
                                {
                                    // CurrentCategory keeps one entry per SKU: the picked id and
                                    // name are added only if absent. For example, picking the same
                                    // category twice adds it once.
                                    if (CurrentCategory.Where(a => a.SKU == tree.Id).Count() == 0)
                                    {
                                        CurrentCategory.Add(new State() { SKU = tree.Id, Name = tree.Nazwa });
                                    }

                                    // The readable path is rebuilt from xKategorie, so both the
                                    // path and the raw id cell show the new category.
                                    e.Row.Cells["KategoriaAllegroSciezka"].Value = GetCategoryPath(tree.Id, xKategorie);
                                    e.Row.Cells["Kategoria"].Value = tree.Id;
                                    GridViewColumn kolumnaKategoria = dGProdukty.Columns["Kategoria"];
                                    // Refreshes the template for the clicked column and the
                                    // Kategoria column so that the new values are drawn.
                                    this.dGProdukty.MasterTemplate.Refresh(e.Column, kolumnaKategoria);
                                    this.dGProdukty.Refresh();

                                 }
                            }
                        }
                    }
                    else if (e.Column.Name == "CalculatePrice")
                    {
                        // The fee calculator needs a category id, so a row without one only shows
                        // a notice.
                        if (e.Row.Cells["Kategoria"].Value == null)
                        {
                            MessageBox.Show(this, @"Brak kategorii dla tego produktu.", @"Brak kategorii", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // The price is formatted with "F2" in the invariant culture, so 12.5
                            // becomes "12.50" with a dot whatever the system locale is. A null or
                            // non-decimal price makes the cast throw, and the outer catch logs it.
                            var url = $@"https://allegro.pl/moje-allegro/sprzedaz/kalkulator-oplat?categoryId={e.Row.Cells["Kategoria"].Value}&offerPrice={((decimal)e.Row.Cells["ap_KupTeraz"].Value).ToString("F2", CultureInfo.InvariantCulture)}&marketplaceId=allegro-pl&selectedPromoOption=none";

                            // Sandbox mode swaps only the host; the query string is the same.
                            if (uAllegro.RESTSandbox)
                            {
                                url = $@"https://allegro.pl.allegrosandbox.pl/moje-allegro/sprzedaz/kalkulator-oplat?categoryId={e.Row.Cells["Kategoria"].Value}&offerPrice={((decimal)e.Row.Cells["ap_KupTeraz"].Value).ToString("F2", CultureInfo.InvariantCulture)}&marketplaceId=allegro-pl&selectedPromoOption=none";
                            }

                            // Process.Start with a URL relies on shell execution to open it in the
                            // default browser.
                            Process.Start(url);
                        }
                    }
                    else if (e.Column.Name == "AdditionalField")
                    {
                        if (e.Row.Cells["Kategoria"].Value == null)
                        {
                            MessageBox.Show(this, @"Brak kategorii dla tego produktu.", @"Brak kategorii", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            // The Kategoria cell holds the category id as a string; it filters
                            // Auctions and is passed on to the dialog.
                            _kategoria = (string)e.Row.Cells["Kategoria"].Value;
                            List<AllegroViewModel> itemsFiltered = new List<AllegroViewModel>();
                            bool filter = false;

                            // When the grid exposes a data view, its rows (as filtered) give the
                            // list of ap_Id values to pass on.
                            this.dataView = dGProdukty.MasterTemplate.DataView as GridDataView;
                            if (this.dataView != null)
                            {
                                filter = true;
                                var itemsIds = new List<int>();
                                foreach (GridViewRowInfo info in dataView.Indexer.Items)
                                {
                                    itemsIds.Add((int)info.Cells["ap_Id"].Value);
                                }

                                // The join keeps the grid's row order and only auctions of this
                                // category. For example, grid ids 5, 7 and 9 with category
                                // auctions 7, 9 and 11 give the entries for 7 and 9.
                                itemsFiltered = itemsIds.Join(Auctions.Where(a => a.Kategoria == _kategoria).ToList(), s => s, t => t.ap_Id, (s, t) => new { id = s, export = t }).Select(a => a.export).ToList();
                            }
                            else
                            {
                                // Without a view, an empty list and Filtered = false are passed,
                                // so the dialog receives no preselected auctions.
                                filter = false;
                            }

                            // The modal dialog gets this form's connections, settings and property
                            // data, plus the category to read; WybranaAukcja is 0.
                            new a_aukcje_po_kat(ConnStr, ConnStrEmo, EmoBaza, ErpBaza, AppName, itemsFiltered)
                            {
                                Filtered = filter,
                                IdProgramu = IdProgramu,
                                MagazynId = MagazynId,
                                FirmaId = FirmaId,
                                IdUstawienia = IdUstawienia,
                                uAllegro = uAllegro,
                                uProdukty = uProdukty,
                                evLog = this.evLog,
                                ApplicationStartupPath = Application.StartupPath,
                                WybranaAukcja = 0,
                                KategoriaDoZaczytania = _kategoria,
                                Wlasciwosci = this.Wlasciwosci,
                                CzyKatAsortymentowa = this.CzyKatAsortymentowa,
                            }.ShowDialog();
                        }
                    }
                    else if (e.Column.Name == "ap_BestOfferID")
                    {
                        // Empty offer cells are ignored.
                        if (komorka.Value != null)
                        {

                            long offerId = 0;
                            // TryParse avoids an exception on non-numeric text; in that case
                            // offerId stays 0.
                            long.TryParse(komorka.Value.ToString(), out offerId);
                            string adress = $@"https://allegro.pl/oferta/{offerId}";

                            if (uAllegro.RESTSandbox)
                            {
                                adress = $@"https://allegro.pl.allegrosandbox.pl/oferta/{offerId}";
                            }

                            Process.Start(adress);
                        }
                    }
                    else if (e.Column.Name == "au_Aukcja")
                    {
                        // Only a positive auction number leads to the prompts; empty or unparsable
                        // cells do nothing.
                        long aukcja = 0;
                        if (komorka.Value != null)
                        {
                            long.TryParse(komorka.Value.ToString(), out aukcja);
                            if (aukcja > 0)
                            {
                                // Answering No to the preview question leads straight to the
                                // delete question, so one click offers both actions.
                                DialogResult response = MessageBox.Show("Czy chcesz otworzyć stronę aukcji?", "Podgląd", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (response == DialogResult.Yes)
                                {
                                    string adress = $@"https://allegro.pl/oferta/{aukcja}";

                                    if (uAllegro.RESTSandbox)
                                    {
                                        adress = $@"https://allegro.pl.allegrosandbox.pl/oferta/{aukcja}";
                                    }

                                    Process.Start(adress);
                                }
                                else
                                {
                                    response = MessageBox.Show("Czy chcesz usunąć aukcje?", "Usuwanie aukcji", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                    if (response == DialogResult.Yes)
                                    {
                                        using (AllegroContext db = new AllegroContext(ConnStrEmo))
                                        {
                                            // The stored auction is matched by its number and by
                                            // the current shop (IdUstawienia).
                                            var rekord = db.allegro_aukcje.Where(a => a.au_Aukcja == aukcja && a.au_Sklep == IdUstawienia).FirstOrDefault();
                                            rekord.au_Zakonczona = true;
                                            rekord.au_DataKoniec = DateTime.Now;
                                            // SingleDelete removes the row right away, without a
                                            // separate SaveChanges; the flags set just before are
                                            // on the same entity.
                                            db.SingleDelete(rekord);

                                            // Clears the grid cell so that the row no longer shows
                                            // the deleted auction number.
                                            dGProdukty.Rows[e.RowIndex].Cells["au_Aukcja"].Value = null;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (e.Column.ReadOnly == true)
                    {
                        // Any other read-only column copies its cell value to the clipboard as
                        // text.
                        Clipboard.SetData(DataFormats.Text, komorka.Value);
                    }
                }
                catch (Exception g)
                {
                    if (evLog != null)
                    {
                        // Any failure in the branches above ends here, so a click that errors
                        // shows nothing to the user.
                        evLog.WriteEntry(@"Błąd na formatce a_aukcje przy zdarzeniu dGProdukty_CellClick. Opis: " + g.Message, EventLogEntryType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the tree depth-first. Each category whose Parent equals _rodzic becomes a node
        /// named cat_{Id} with Tag = Id, and its own children are added under it by recursion. For
        /// example, rows (10, parent 0) and (11, parent 10) give root &gt; 10 &gt; 11. An exception
        /// is logged and leaves the nodes added so far in place.
        /// </summary>
        public void rekurencja(string _rodzic, List<AllegroKategorieViewModel> lInput, ref RadTreeNode _node)
        {
            try
            {
                // The whole list is scanned for each node, so the work grows with node count times
                // list size.
                var rekordy = lInput.Where(a => a.Parent == _rodzic).ToList();

                if (rekordy.Count > 0)
                {
                    foreach (AllegroKategorieViewModel k in rekordy)
                    {
                        RadTreeNode wezel = new RadTreeNode()
                        {
                            Name = string.Format("cat_{0}", k.Id),
                            Text = k.Name,
                            Tag = k.Id
                        };

                        string _parent = k.Id;
                        // Children are attached to the new node before it is added to its parent.
                        rekurencja(_parent, lInput, ref wezel);
                        _node.Nodes.Add(wezel);
                    }
                }
            }
            catch (Exception f)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry(@"Błąd podczas ładowania kategorii do drzewka (rekurencja). Opis: " + f.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

       
        /// <summary>
        /// Fills lCategories and the katTreeNode root. When the local table is empty, categories
        /// are downloaded, cleaned of duplicates, merged into the database and read back.
        /// </summary>
        private void ZaladujKategorie()
        {
            try
            {
                using (AllegroContext db = new AllegroContext(ConnStrEmo))
                {
                    // On this first read, Count is set to 0 and Path to empty for every category.
                    lCategories = db.allegro_categories.Select(a => new AllegroKategorieViewModel()
                    {
                        Id = a.Id,
                        Name = a.Name,
                        Parent = a.Parent,
                        Count = 0,
                        Path = string.Empty
                    }).ToList();

                    // An empty table triggers a download through Kategorie.PobierzKategorie for
                    // the current shop settings.
                    if (lCategories.Count == 0)
                    {
                        allegro_api.obiekty.Allegro.Kategorie kategorie = new allegro_api.obiekty.Allegro.Kategorie(ConnStrEmo, AppName, IdUstawienia);
                        kategorie.uAllegro = uAllegro;
                        var allegroKategorie = kategorie.PobierzKategorie();

                        if (allegroKategorie.Count > 0)
                        {
                            // Identyfikacja duplikatów
                            var duplicateGroups = allegroKategorie
                            .GroupBy(a => a.Id)
                            .Where(g => g.Count() > 1)  // Tylko grupy z więcej niż jednym elementem to duplikaty
                            .ToList();

                            // Duplicates are grouped by Id; each group keeps its first item and
                            // loses the rest. For example, ids A, B, A leave A and B.
                            if (duplicateGroups.Count() > 0)
                            {
                                foreach (var group in duplicateGroups)
                                {
                                    // Wybór pierwszego elementu z grupy, bez zmiany id
                                    var firstToKeep = group.FirstOrDefault();
                                  

                                    // Tworzenie listy wszystkich elementów do usunięcia z grupy
                                    if (firstToKeep != null)
                                    {
                                        // Other items are found by reference, so the kept item
                                        // stays even if the others compare equal to it.
                                        var duplicatesToRemove = group.Where(a => !ReferenceEquals(a, firstToKeep)).ToList();

                                        if(duplicatesToRemove.Count() > 0)
                                        {
                                            // Usuwanie duplikatów z kolekcji w jednym kroku
                                            foreach (var remove in duplicatesToRemove)
                                            {
                                                allegroKategorie.Remove(remove);
                                            }
                                        }
                                    }
                                }
                            }

                         

                            // BulkMerge inserts or updates in batches of 100; the cleanup above
                            // ensures each Id is sent only once.
                            db.BulkMerge(allegroKategorie, options => {
                                options.BatchSize = 100;
                            });
                        }

                        // This reload fills Count with the number of category-map rows for this
                        // shop. When the table already had rows, the first read is kept and every
                        // Count stays 0.
                        lCategories = db.allegro_categories.Select(a => new AllegroKategorieViewModel()
                        {
                            Name = a.Name,
                            Id = a.Id,
                            Count = db.allegro_categories_map.Where(b => b.akm_Kategoria == a.Id && b.akm_Sklep == IdUstawienia).Count(),
                            Parent = a.Parent,
                            Path = string.Empty
                        }).ToList();
                    }
                }

                // The root's Tag is "0", matching the parent id that rekurencja starts from; the
                // picker's handling of "0" relies on this.
                katTreeNode = new RadTreeNode();
                katTreeNode.Name = "Categories";
                katTreeNode.Text = "Kategorie Allegro";
                katTreeNode.Tag = "0";

                // With no categories, the root stays empty and collapsed.
                if (lCategories.Count > 0)
                {
                    rekurencja("0", lCategories, ref katTreeNode);
                    katTreeNode.Expanded = true;
                }

            }
            catch(Exception vv)
            {
                 if (evLog != null)
                {
                    evLog.WriteEntry(@"Błąd poczas ładowania kategorii. Opis: " + vv.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
           
        }

        /// <summary>
        /// Loads ERP price tiers with a SQL text taken from the "AllegroNazwyCen" setting, where
        /// {0} is filled with FirmaId, using ConnStr rather than ConnStrEmo.
        /// </summary>
        private void ZaladujCennik()
        {
            try
            {
                using (AllegroContext db = new AllegroContext(ConnStr))
                {
                    try
                    {
                        string query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "AllegroNazwyCen"), FirmaId);
                        // The query runs twice, so lPriceTier and lPriceTierNow hold separate
                        // objects, and changing one list's items does not affect the other.
                        lPriceTier = db.Database.SqlQuery<allegro_api.Models.Helpers.State2>(query).ToList();

                        // kopia z wszystkimi danymi
                        lPriceTierNow = db.Database.SqlQuery<allegro_api.Models.Helpers.State2>(query).ToList();
                       
                    }
                    catch(Exception dv)
                    {
                         // Query errors are caught here, so the outer catch only sees failures
                         // from creating or disposing the context.
                         if (evLog != null)
                        {
                            evLog.WriteEntry(@"Błąd poczas ładowania cenników ERP. Opis: " + dv.Message, bralaVik.Helpers.New.EventType.Error);
                        }
                    }

                }
            }
            catch(Exception mm)
            {
                 if (evLog != null)
                {
                    evLog.WriteEntry(@"Błąd poczas ładowania cenników. Opis: " + mm.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
            
        }

        /// <summary>
        /// Runs on a thread-pool thread, passing the worker itself to ZaladujWTle; any UI access
        /// from there has to be marshalled to the UI thread.
        /// </summary>
        private void bWload_DoWork(object sender, DoWorkEventArgs e)
        {
            ZaladujWTle((BackgroundWorker)sender);
        }

    }
}
