/*
 * Shows Allegro categories as a tree and, for a clicked category, a grid of products with a
 * membership checkbox. On load, bwLoad reads categories through ConnStrEmo. If that table is empty
 * it downloads them through Kategorie, bulk-inserts them and reads them again, then builds a
 * detached root node with rekurencja that its completed handler adds to the tree on the UI thread.
 * Clicking a node stores its Tag in KategoriaId and starts bwProducts, which fills lProducts from
 * a configured SQL query, or through GetDodatkoweInformacjeA2C when IdProgramu is 4; the grid then
 * binds lProducts. Searching runs bWSearch, which keeps matching categories with their ancestors
 * and descendants, builds a separate root and swaps it into the tree. Worker threads write shared
 * fields (lCategories, lProducts, nodeCategories, nodeCategoriesSearch, ErrMsg) that the completed
 * handlers then put on screen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Drawing;
using System.IO;
using System.Linq;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using allegro_api.Models;
using allegro_api.obiekty.Allegro;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get;
using lormeVan.Get.Query;
using emoToolKit.Data.A2C;
using Z.BulkOperations;
using Z.EntityFramework.Extensions;
using lormeVan.Get.Produkty;
using emoToolKit.objekty;

namespace allegro_api.Formatki.Allegro
{
    public class a_kategorie_produkty : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Background colour of the first root node, captured in bwLoad_RunWorkerCompleted;
        /// FindRecursive and ClearRecursive paint non-matching nodes back to it. Until bwLoad
        /// completes it holds default(Color).
        /// </summary>
        private Color originalNodeColor;

        public int IdUstawienia { get; set; }
        /// <summary>
        /// Selects the query template read by ConfigurationManager.GetWartosc and the product
        /// source from Fabryka; the value 4 sends product loading through
        /// GetDodatkoweInformacjeA2C.
        /// </summary>
        public int IdProgramu { get; set; }
        public EventLogHelper evLog { get; set; }
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }
        /// <summary>
        /// Set by the workers when a load fails; nothing in this class resets it, so it keeps the
        /// last failure message.
        /// </summary>
        public string ErrMsg { get; private set; }

        /// <summary>
        /// ConnStr serves the product queries and the A2CModel lookups; ConnStrEmo serves the
        /// category reads, the bulk insert and the category writes made in dgvProdukty_RowsChanged.
        /// </summary>
        readonly string ConnStr;
        readonly string ConnStrEmo;
        /// <summary>
        /// Formatted into placeholder {0} of the configured product query.
        /// </summary>
        readonly string EmoBaza;
        readonly string AppName;
        public int FirmaId { get; set; }
        /// <summary>
        /// Formatted into placeholder {1} of the configured product query.
        /// </summary>
        public int MagazynId { get; set; }
        public int MapaId { get; set; }
        HelpProvider helpProvider;

        /// <summary>
        /// Root built off the UI thread by bwLoad_DoWork and attached to rTVCategories only in
        /// bwLoad_RunWorkerCompleted.
        /// </summary>
        RadTreeNode nodeCategories = new RadTreeNode();

        /// <summary>
        /// lCategories is the flat category list that both the initial tree and every search are
        /// built from; lProducts holds the rows of the current category and is rebound to the grid
        /// after each load.
        /// </summary>
        List<AllegroKategorieViewModel> lCategories = new List<AllegroKategorieViewModel>();
        List<AllegroProduktyKategorieViewModel> lProducts = new List<AllegroProduktyKategorieViewModel>();
        List<allegro_category> xKategorie = new List<allegro_category>();

        string KategoriaId = "0";

        /// <summary>
        /// Only stores the connection data. The caller sets IdUstawienia, IdProgramu, uAllegro,
        /// uProdukty and evLog before the form loads, because Load starts bwLoad at once and the
        /// workers read them.
        /// </summary>
        public a_kategorie_produkty(string connStr, string connStrEmo, string emoBaza, string appName)
        {
            InitializeComponent();
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            EmoBaza = emoBaza;
            AppName = appName;
        }

        /// <summary>
        /// Cancels closing while bwLoad is busy, so its completed handler does not run against a
        /// form that is already closing.
        /// </summary>
        private void a_kategorie_produkty_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bwLoad != null)
            {
                if (bwLoad.IsBusy)
                {
                    e.Cancel = true;
                    MessageBox.Show(this, "Proszę o chwilę cierpliwości. Program pracuje w tle.", "Proszę o chwilkę ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// The waiting bar is attached to rPanel, which fills the whole form, so the entire window
        /// shows as busy during the first load. F1 opens the given topic in help.chm.
        /// </summary>
        private void a_kategorie_produkty_Load(object sender, EventArgs e)
        {
            radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
            radWaitingBar1.AssociatedControl = rPanel;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();

            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "help.chm";
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "allegro_Produkty_w_kategoriach.htm");
        }

        private void s_p2k_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bwLoad.IsBusy)
            {
                MessageBox.Show(this, "Podczas pracy w tle nie można wyłączyć formatki!", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Builds the subtree under _node from the flat list by taking every item whose Parent
        /// equals _rodzic and recursing with that item's Id. For example, items {1, parent "0"} and
        /// {2, parent "1"} called with "0" give root → cat_1 → cat_2. Items whose parent chain
        /// never reaches _rodzic are not added. Each call scans the whole list, so the cost grows
        /// with list size times node count. An exception is logged and leaves whatever part of the
        /// tree was already built.
        /// </summary>
        public void rekurencja(string _rodzic, List<AllegroKategorieViewModel> lInput, RadTreeNode _node)
        {
            try
            {
                var qInput = lInput.Where(a => a.Parent == _rodzic).ToList();
                foreach (var item in qInput)
                {
                    // The Tag carries the category Id, which rTVCategories_NodeMouseClick copies
                    // into KategoriaId.
                    RadTreeNode _ToDodania = new RadTreeNode();
                    _ToDodania.Name = string.Format("cat_{0}", item.Id);
                    _ToDodania.Text = item.Name;
                    _ToDodania.Tag = item.Id;
                    var _idnow = item.Id;
                    // Children are attached to the new node before it is added to its parent, so
                    // the node is complete when it joins the tree.
                    rekurencja(_idnow, lInput, _ToDodania);
                    _node.Nodes.Add(_ToDodania);
                }
            }
            catch(Exception ex)
            {
                if(evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas ładowania kategorii. Opis: " + ex.Message, EventType.Error);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread, which is why attaching the node built in DoWork happens here. If
        /// DoWork failed before building a root, the node added is the previous value of
        /// nodeCategories.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            rTVCategories.Nodes.Add(nodeCategories);
            if (rTVCategories.Nodes.Count > 0)
            {
                originalNodeColor = rTVCategories.Nodes[0].BackColor;
            }
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Runs on a worker thread. It only reads the database and builds detached nodes, and it
        /// touches no control.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                try
                {
                    using (var dc = new AllegroContext(ConnStrEmo))
                    {
                        // The projection runs in SQL. Count keeps its default here; only the
                        // re-read below fills it.
                        lCategories = dc.allegro_categories
                            .Select(a => new AllegroKategorieViewModel { Id = a.Id, Name = a.Name, Parent = a.Parent, Path = string.Empty }).ToList();

                        // An empty category table triggers a one-time download through
                        // Kategorie.PobierzKategorie. Seven fields of each result are copied into
                        // new entities for the bulk insert.
                        if(lCategories.Count == 0)
                        {
                            Kategorie uKat = new Kategorie(ConnStrEmo, AppName, IdUstawienia);
                            uKat.uAllegro = uAllegro;
                            var xCatTemp = uKat.PobierzKategorie();

                            List<allegro_category> xInput = new List<allegro_category>();
                            foreach (allegro_category xTemp in xCatTemp)
                            {
                                xInput.Add(new allegro_category()
                                {
                                    Id = xTemp.Id,
                                    Name = xTemp.Name,
                                    Parent = xTemp.Parent,
                                    Leaf = xTemp.Leaf,
                                    Advertisement = xTemp.Advertisement,
                                    AdvertisementPriceOptional = xTemp.AdvertisementPriceOptional,
                                    VariantsByColorPatternAllowed = xTemp.VariantsByColorPatternAllowed
                                });
                            }

                            // Inserts in batches of 100 rows, so 250 categories go in as 100, 100
                            // and 50.
                            dc.BulkInsert(xInput, options => options.BatchSize = 100);

                            // Re-reads the categories just stored. Count is a correlated subquery
                            // in SQL counting the allegro_categories_map rows for this category
                            // and this shop.
                            lCategories = dc.allegro_categories
                            .Select(a => new AllegroKategorieViewModel { Id = a.Id, Name = a.Name, Parent = a.Parent,
                                Path = string.Empty, 
                                Count = dc.allegro_categories_map.Where(b => b.akm_Kategoria == a.Id && b.akm_Sklep == IdUstawienia).Count()
                            }).ToList();
                        }

                        nodeCategories = new RadTreeNode()
                        {
                            Name = "Kategorie",
                            Text = "Kategorie Allegro"
                        };
                        // "0" matches the Parent value that rekurencja starts from, so clicking
                        // the root loads products with KategoriaId "0".
                        nodeCategories.Tag = "0";

                        rekurencja("0", lCategories, nodeCategories);
                    }
                }
                catch(Exception ex)
                {
                    // The inner catch logs to evLog and keeps the message; the outer one only
                    // keeps the exception text.
                    this.ErrMsg = string.Format("Błąd podczas ładowania kategorii. Opis: {0}", ex.Message);
                    if (evLog != null)
                    {
                        evLog.WriteEntry(this.ErrMsg, EventType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ErrMsg = ex.Message;
            }
        }

        private void bwZaznacz_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void bwZaznacz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Sets zaznaczProdukty to true and starts bWSearch when it is idle. When it is busy a
        /// message is shown instead, because RunWorkerAsync throws on a busy worker.
        /// </summary>
        private void zaznaczWybraneDoKategoriiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bWSearch.IsBusy)
            {
                var qWynik = dgvProdukty.SelectedCells.Cast<DataGridViewCell>().Select(x => x.RowIndex).Distinct().Reverse();
                zaznaczProdukty = true;
                bWSearch.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Wątek zajęty, proszę czekać", "Wątek", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Records which menu command ran last: true after the marking command, false after the
        /// unmarking one.
        /// </summary>
        bool zaznaczProdukty = false;

        /// <summary>
        /// Same as the marking command but sets zaznaczProdukty to false.
        /// </summary>
        private void odznaczWybraneDoKategoriiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bWSearch.IsBusy)
            {
                var qWynik = dgvProdukty.SelectedCells.Cast<DataGridViewCell>().Select(x => x.RowIndex).Distinct().Reverse();
                zaznaczProdukty = false;
                bWSearch.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Wątek zajęty, proszę czekać", "Wątek", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Runs ZaladujProdukty on the worker thread; bwProducts_RunWorkerCompleted binds its
        /// result.
        /// </summary>
        private void bwProducts_DoWork(object sender, DoWorkEventArgs e)
        {
            ZaladujProdukty();
        }

        private void ZaladujProdukty()
        {
            string _query = string.Empty;
            try
            {
                using (var dc = new AllegroContext(ConnStr))
                {
                    // The template comes from configuration keyed by IdProgramu. EmoBaza fills {0}
                    // and MagazynId fills {1} before any parameter is bound.
                    _query = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "AllegroKategorieProdukty"), this.EmoBaza, this.MagazynId);
                    // SqlQuery with plain object parameters binds them by position as @p0, @p1.
                    // The named markers are renamed so "…kat = @kategoria AND sklep = @sklep" gets
                    // KategoriaId and IdUstawienia in that order.
                    _query = _query.Replace("@kategoria", "@p0").Replace("@sklep", "@p1");

                    // A new list is started on every load, so each category click fetches the
                    // products of that category.
                    lProducts = new List<AllegroProduktyKategorieViewModel>();
                    if (lProducts == null || lProducts.Count == 0)
                    {
                        // For any other program the query result is the final list. For program 4
                        // the list stays empty here and GetDodatkoweInformacjeA2C fills and
                        // filters it.
                        if (IdProgramu != 4)
                        {
                            lProducts = dc.Database.
                                    SqlQuery<AllegroProduktyKategorieViewModel>(_query, KategoriaId, IdUstawienia).
                                    ToList();
                        }
                    }

                    if (IdProgramu == 4)
                    {
                        if (lProducts == null || lProducts.Count == 0)
                        {
                            GetDodatkoweInformacjeA2C();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // A failure is only logged. lProducts keeps the empty list assigned above, so the
                // grid shows no rows.
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas pobierania produktów z kategorii. Opis: " + ex.Message, EventType.Error);
                }
            }
        }

        /// <summary>
        /// Filters the category's products against the product source for this program. It fetches
        /// items from Fabryka.GetProdukt and drops unwanted ones (distributor id 239 rules,
        /// purchase-price threshold). It rewrites each remaining item's Symbol, loads the category
        /// rows with the configured query, and keeps only rows whose Symbol equals a rewritten one.
        /// For example, prefix "X-" turns source symbol "100" into "X-100", so a row "X-100" stays
        /// and a row "100" is dropped.
        /// </summary>
        private void GetDodatkoweInformacjeA2C()
        {
            // When true, a non-blank EAN replaces the symbol before any distributor rule is looked
            // at.
            bool tPNJakoSymbol = uProdukty.ZamienSymbolNaKodKreskowy;
            try
            {
                IProdukty xGet = Fabryka.GetProdukt(this.IdProgramu);
                xGet.ConnStr = this.ConnStr;
                xGet.evLog = evLog;

                var parameters = new DaneAllegro()
                {
                    SKUs = new List<string>(),
                    SymbolProduktu = this.uAllegro.SymbolProduktu,
                    EmoStan = this.uProdukty.EmoStan,
                    AddNewProduct = this.uAllegro.AddNewProduct,
                    WybranaAukcja = 0,
                    KategoriaDoZaczytania = 0,
                    CzyKatAsortymentowa = false,
                    FirmaId = "0",
                    MagazynId = "0",
                    IdUstawienia = this.IdUstawienia,
                    TrybPracy = 0,
                    NazwaProduktu = this.uAllegro.NazwaProduktu,
                    ProduktSuffix = this.uAllegro.ProduktSuffix,
                    Stan = this.uProdukty.Stan,
                    CzyPromocje = this.uProdukty.PromocjaSubiekt
                };
                // A null or empty result skips all filtering, leaving lProducts as the empty list
                // from ZaladujProdukty.
                var qWynik = xGet.Allegro(parameters);

                if (qWynik != null && qWynik.Count > 0)
                {
                    
                    using (var dc = new A2CModel(ConnStr))
                    {
                        var qMarza = dc.marzas.Where(a => a.mar_Sklep == IdUstawienia).ToList();
                        var qKategoriaTemp = dc.kategories.Where(a => a.kat_Sklep == IdUstawienia && a.kat_Eksport == true).ToList();
                        var qKategoria = dc.kategorie_Marza.Where(a => a.kategorie.kat_Sklep == IdUstawienia && a.kategorie.kat_Eksport == true).ToList();
                        string _mIgnorowaneDostawy = "Vendor Sample\\Action2sklep\\Logowanie";
                        // Reads a comma-separated registry value. "A, B," splits into "A", " B"
                        // and "", which the filter below trims and prunes to {A, B}.
                        List<string> lIgnorowaneDostawy = rejestry.GetRejestry(this.IdUstawienia, _mIgnorowaneDostawy, "TimDostepnosc", true, ConnStr).Split(',').ToList();

                        if (lIgnorowaneDostawy.Count > 0)
                        {
                            try
                            {
                                // Availability descriptions allowed through the rule below; blanks
                                // are removed and the rest trimmed so they compare against trimmed
                                // source values.
                                var dozwoloneDostepnosci = lIgnorowaneDostawy
                                    .Where(x => !string.IsNullOrWhiteSpace(x))
                                    .Select(x => x.Trim())
                                    .ToHashSet();

                                // Drops items of distributor id 239 that have no auction and whose
                                // trimmed availability is not in the set. Items with an auction
                                // and all other distributors pass. A null description looks up
                                // null, which the set never holds, so such items are dropped.
                                qWynik = qWynik.Where(a => !(a.DystrybutorId == 239 && a.au_Aukcja is null && !dozwoloneDostepnosci.Contains(a.OpisDostepnosciDystrybutor?.Trim()
                                ))).ToList();
                            }
                            catch (Exception ex)
                            {
                                if (evLog != null)
                                {
                                    evLog.WriteEntry(string.Format("Błąd w metodzie GetDodatkoweInformacjeA2C - wykluczenie TIM. Opis: {0}", ex.Message), EventType.Error);
                                }
                            }
                        }

                        try
                        {
                            // ToDictionary throws on a repeated key. Two dystrybutor_sklep rows
                            // for one distributor in this shop send control to the catch below,
                            // which skips the symbol rewrite and price filter.
                            var qDystrybutor = dc.dystrybutor_sklep.Where(x => x.dysts_Sklep == IdUstawienia).ToDictionary(x => x.dysts_Dystrybutor);
                            var qDystrybutorSubiekt = dc.sl_dystrybutor.ToDictionary(x => x.dyst_Id);

                            // Keys producers by their shop name, or their base name when that is
                            // blank. GroupBy keeps the first producer per key, so duplicate names
                            // cannot make ToDictionary throw.
                            var producentMap = dc.producents
                                .Where(x => x.pro_Sklep == IdUstawienia)
                                .AsEnumerable() // materializuje zapytanie w pamięci
                                .Select(p => new
                                {
                                    Key = string.IsNullOrWhiteSpace(p.pro_NazwaSklep) ? p.pro_Nazwa : p.pro_NazwaSklep,
                                    Value = p
                                })
                                .Where(p => !string.IsNullOrWhiteSpace(p.Key)) // dodatkowy filtr po materializacji
                                .GroupBy(p => p.Key)
                                .ToDictionary(g => g.Key, g => g.First().Value);

                            List<produkty_Parametr> lParametry = new List<produkty_Parametr>();

                            // Applies a 180-second timeout to later commands on this context.
                            dc.Database.CommandTimeout = 180;

                            List<lormeVan.Get.Produkty.AllegroViewModel> xRemove = new List<AllegroViewModel>();

                            foreach (lormeVan.Get.Produkty.AllegroViewModel avVe in qWynik)
                            {
                                dystrybutor_sklep xD;
                                qDystrybutor.TryGetValue(avVe.DystrybutorId.Value, out xD);
                                sl_dystrybutor dBP;
                                qDystrybutorSubiekt.TryGetValue(avVe.DystrybutorId.Value, out dBP);
                                string symbolTemp = avVe.Symbol;

                                // Symbol precedence: the EAN when that setting is on and the EAN
                                // is non-blank, else PartNo when the distributor row has
                                // dysts_PNJakoSymbol 1, else the distributor prefix followed by
                                // the symbol when the prefix is non-blank.
                                if (tPNJakoSymbol && !string.IsNullOrWhiteSpace(avVe.EAN))
                                {
                                    avVe.Symbol = avVe.EAN;
                                }
                                else
                                {
                                    if (xD != null && xD.dysts_PNJakoSymbol == 1)
                                    {
                                        avVe.Symbol = avVe.PartNo;
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrWhiteSpace(dBP.dyst_Prefiks))
                                            avVe.Symbol = string.Format("{0}{1}", dBP.dyst_Prefiks, avVe.Symbol);
                                        else
                                            avVe.Symbol = avVe.Symbol;
                                    }
                                }

                                // The price filter applies only when a threshold above zero is
                                // set. With threshold 10, an item priced 10 with no auction (null
                                // or 0) is removed, while an item priced 10 with au_Aukcja 5 is
                                // kept.
                                if(xD != null && xD.dysts_CenaZakupuFiltr > 0)
                                {
                                    if(avVe.PurchasePrice <= xD.dysts_CenaZakupuFiltr && (!avVe.au_Aukcja.HasValue || avVe.au_Aukcja.Value == 0))
                                    {
                                        if (evLog != null)
                                        {
                                            evLog.WriteEntry(string.Format("Allegro - Produkty w Kategorii. Nastąpiło wykluczenie produktu o symbolu: {0} z powodu filtru ceny w Cennik --> Dystrybutorzy.", avVe.Symbol), EventType.Error);
                                        }
                                        // Items are only collected here, because removing them
                                        // from qWynik while foreach enumerates it would invalidate
                                        // the enumerator.
                                        xRemove.Add(avVe);
                                        continue;
                                    }
                                }

                            }
                            if (xRemove.Count > 0)
                            {
                                // Removes the collected items once enumeration has finished.
                                qWynik.RemoveAll(a => xRemove.Contains(a));
                                xRemove = new List<AllegroViewModel>();
                            }
                        }
                        catch(Exception ex)
                        {
                            if (evLog != null)
                            {
                                evLog.WriteEntry(string.Format("Błąd w metodzie GetDodatkoweInformacjeA2C w Produkty w Kategorii. Opis: {0}", ex.Message), EventType.Error);
                            }
                        }

                    }

                    // Loads the category rows with the same template and parameters as
                    // ZaladujProdukty, against ConnStr.
                    if (lProducts == null || lProducts.Count == 0)
                    {
                        using (var dc = new AllegroContext(ConnStr))
                        {
                            string _query = string.Empty;

                            _query = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "AllegroKategorieProdukty"), this.EmoBaza, this.MagazynId);
                            _query = _query.Replace("@kategoria", "@p0").Replace("@sklep", "@p1");

                            lProducts = dc.Database.
                                SqlQuery<AllegroProduktyKategorieViewModel>(_query, KategoriaId, IdUstawienia).
                                ToList();
                        }
                    }

                    // Built from the rewritten symbols. Matching uses the default string comparer,
                    // so it is exact and case-sensitive.
                    System.Collections.Generic.HashSet<string> kodSet = new HashSet<string>(qWynik.Select(a => a.Symbol));

                    lProducts.RemoveAll(x => !kodSet.Contains(x.Symbol));
                }
            }
            catch(Exception ex)
            {
                // A failure here is only stored in ErrMsg, not logged.
                this.ErrMsg = ex.Message;
            }
        }

        private void bwProducts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Binding the cached list replaces the grid rows. That raises RowsChanged, which
            // writes a category for the first added row when its checkbox is set.
            dgvProdukty.DataSource = lProducts;

            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Each node's Tag is either "0" (root) or a category Id, so the string taken from it
        /// serves directly as the query parameter.
        /// </summary>
        private void rTVCategories_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
            string _idKategoria = "0";

            if (!string.IsNullOrEmpty(e.Node.Tag.ToString()))
            {
                // RunWorkerAsync throws if the worker is still busy, so a second click before the
                // first load finishes is refused here.
                if (bwProducts.IsBusy)
                {
                    MessageBox.Show(this, "Wątek zajęty, proszę czekać", "Wątek", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // FullPath joins the node texts from the root down with the tree's path separator;
                // it becomes the panel caption.
                this.rPanel.Text = e.Node.FullPath;
                // KategoriaId takes _idKategoria, which this handler sets from the clicked node's Tag.
                _idKategoria = e.Node.Tag.ToString();
                KategoriaId = _idKategoria;
                // Moving the waiting bar onto rGridPanel marks only the product side as busy while
                // the tree stays usable.
                radWaitingBar1.AssociatedControl = rGridPanel;
                radWaitingBar1.StartWaiting();
                bwProducts.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Looks only at the first added row. When its Zaznacz cell is true, it finds the
        /// allegro_produkty row for this shop whose ap_Subiekt equals the row's Id and stores
        /// KategoriaId in it with SingleUpdate. A null cell value or a missing product throws, and
        /// the catch only logs it.
        /// </summary>
        private void dgvProdukty_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            int produktId;
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                GridViewDataRowInfo _insertedRow = e.NewItems[0] as GridViewDataRowInfo;

                if (_insertedRow != null)
                {
                    try
                    {
                        produktId = (int)_insertedRow.Cells["Id"].Value;
                        var _zaznaczony = (bool)_insertedRow.Cells["Zaznacz"].Value; 

                        if (_zaznaczony)
                        using (var dc = new AllegroContext(ConnStrEmo))
                        {
                            var _produkt = dc.allegro_produkty.Where(a => a.ap_Sklep == IdUstawienia && a.ap_Subiekt == produktId).FirstOrDefault();
                            _produkt.ap_Category = KategoriaId;
                            dc.SingleUpdate(_produkt);
                        }
                    }
                    catch(Exception ex)
                    {
                        if(evLog != null)
                        {
                            evLog.WriteEntry("Błąd przy przypisywnaiu produktów do kategorii. Opis: " + ex.Message, EventType.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets colour and collapses every descendant of treeNode depth-first; treeNode itself is
        /// left unchanged.
        /// </summary>
        public static void ClearRecursive(RadTreeNode treeNode, Color originalNodeColor)
        {
            foreach (RadTreeNode node in treeNode.Nodes)
            {
                node.BackColor = originalNodeColor;
                node.Collapse();
                ClearRecursive(node, originalNodeColor);
            }
        }

        /// <summary>
        /// Compares lower-cased texts, so "tel" matches "Telefony". A match is painted yellow and
        /// any other node is painted back to originalNodeColor. A node with children is expanded
        /// when it or any descendant matches and collapsed otherwise, and leaves keep their
        /// expanded state. The result is true when any descendant of treeNode matched; treeNode's
        /// own text is not tested.
        /// </summary>
        public static bool FindRecursive(RadTreeNode treeNode, Color originalNodeColor, string SearchText)
        {
            bool nodeVisible = false;
            bool childVisible = false;
            foreach (RadTreeNode node in treeNode.Nodes)
            {
                bool isVisible = false;
                if (node.Text.ToLower().Contains(SearchText.ToLower()))
                {
                    node.BackColor = Color.Yellow;
                    isVisible = true;
                    nodeVisible = true;
                }
                else
                {
                    node.BackColor = originalNodeColor;
                }

                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    childVisible = FindRecursive(node, originalNodeColor, SearchText);
                    if (isVisible || childVisible)
                    {
                        isVisible = true;
                        nodeVisible = true;
                        node.Expanded = true;
                    }
                    else
                    {
                        node.Expanded = false;
                    }
                }
            }

            return nodeVisible;
        }

        /// <summary>
        /// Entering the box clears it whether it holds the placeholder or typed text.
        /// </summary>
        private void txtSearchBox_Enter(object sender, EventArgs e)
        {
            txtSearchBox.Text = string.Empty;
        }

        /// <summary>
        /// An empty box gets the placeholder back, which butSearch_Click checks for.
        /// </summary>
        private void txtSearchBox_Leave(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.txtSearchBox.Text))
            {
                this.txtSearchBox.Text = "Wpisz szukaną kategorię";
            }
        }

        /// <summary>
        /// Collects into IdCats the Id of idCategory and of all its ancestors. For 5 (parent 3), 3
        /// (parent 1) and 1 (parent "0"), the walk reaches "0", then adds "1", then "3", and this
        /// method adds "5", giving [1, 3, 5]. RecursionCatPath only passes back "0", so the else
        /// branch is the one that adds the Id. A missing idCategory adds nothing, and any exception
        /// returns "0".
        /// </summary>
        public string GetCategoryPath(string idCategory, List<AllegroKategorieViewModel> xKat, ref List<string> IdCats)
        {
            try
            {
                string _result = "0";
                var xWynik = xKat.Where(a => a.Id == idCategory).FirstOrDefault();

                if (xWynik != null)
                {
                    _result = RecursionCatPath(xWynik.Parent, xKat, ref IdCats);

                    if (_result != "0")
                    {
                        if (IdCats.Where(a => a == _result).Count() == 0)
                        {
                            IdCats.Add(_result);
                        }
                    }
                    else
                    {
                        if (IdCats.Where(a => a == xWynik.Id).Count() == 0)
                        {
                            IdCats.Add(xWynik.Id);
                        }
                    }
                }

                return _result;
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Walks up through Parent until it finds an Id "0" or an Id that is not in the list,
        /// adding each ancestor it finds on the way back, top first. result starts as "0" and is
        /// only replaced by a recursive result, so the effect lies in what is added to IdCats. The
        /// guard tests whether "0" is already listed, so an Id reached from two matches can be
        /// added twice. bWSearch only tests membership, so repeats change nothing.
        /// </summary>
        public static string RecursionCatPath(string parentId, List<AllegroKategorieViewModel> categoriesXML, ref List<string> IdCats)
        {
            string result = "0";
            try
            {
                var xKatTemp = categoriesXML.Where(x => x.Id == parentId).FirstOrDefault();

                if (xKatTemp != null)
                {
                    if (xKatTemp.Id != "0")
                    {
                        result = RecursionCatPath(xKatTemp.Parent, categoriesXML, ref IdCats);

                        if (result != "0")
                        {
                            if (IdCats.Where(a => a == result).Count() == 0)
                            {
                                IdCats.Add(result);
                            }
                        }
                        else
                        {
                            if (IdCats.Where(a => a == result).Count() == 0)
                            {
                                IdCats.Add(xKatTemp.Id);
                            }
                        }
                    }
                }
            }
            catch
            {
                return "0";
            }
            return result;
        }

        /// <summary>
        /// Adds every descendant of slave in post-order. If 5 has child 7 and 7 has child 9, the
        /// call for 5 adds "9" and then "7". Its return value and duplicate guard behave as in
        /// RecursionCatPath.
        /// </summary>
        public static string RecursionCatPathDown(string slave, List<AllegroKategorieViewModel> categoriesXML, ref List<string> IdCats)
        {
            string result = "0";
            try
            {
                foreach (AllegroKategorieViewModel item in categoriesXML.Where(x => x.Parent == slave).ToList())
                {
                    result = RecursionCatPathDown(item.Id, categoriesXML, ref IdCats);

                    if (result != "0")
                    {
                        if (IdCats.Where(a => a == result).Count() == 0)
                        {
                            IdCats.Add(result);
                        }
                    }
                    else
                    {
                        if (IdCats.Where(a => a == result).Count() == 0)
                        {
                            IdCats.Add(item.Id);
                        }
                    }
                }
            }
            catch
            {
                return "0";
            }
            return result;
        }

        /// <summary>
        /// Runs on the worker thread. The search text keeps a match's ancestors, so rekurencja can
        /// reach it from "0", and its descendants, so its subtree stays visible. A match 7 under 3
        /// under 1 with child 9 keeps {1, 3, 7, 9}, giving root → 1 → 3 → 7 → 9 with 7 highlighted.
        /// An empty search rebuilds the full tree.
        /// </summary>
        private void bWSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<AllegroKategorieViewModel> nKategorie;
                if (string.IsNullOrEmpty(SearchBox))
                {
                    nKategorie = lCategories;
                }
                else
                {
                    
                    var _nKategorie = lCategories.Where(a => a.Name.ToLower().Contains(SearchBox.ToLower())).ToList();
                    var resultCats = new List<string>();
                    foreach (var item in _nKategorie)
                    {
                        GetCategoryPath(item.Id, lCategories, ref resultCats);
                        RecursionCatPathDown(item.Id, lCategories, ref resultCats);
                    }
                    nKategorie = lCategories.Where(a => resultCats.Contains(a.Id)).ToList();
                    
                }

                // A new root each time, so the search tree shares no nodes with the tree currently
                // on screen.
                nodeCategoriesSearch = new RadTreeNode();
                nodeCategoriesSearch.Name = "Categories";
                nodeCategoriesSearch.Text = "Kategorie Allegro";
                nodeCategoriesSearch.Tag = "0";

                // When no categories are loaded, the root is left without children.
                if (lCategories.Count > 0)
                {
                    rekurencja("0", nKategorie, nodeCategoriesSearch);
                }

                if (!String.IsNullOrEmpty(SearchBox))
                {
                    // Highlighting uses the colour captured by the first load; before that it is
                    // default(Color).
                    FindRecursive(nodeCategoriesSearch, originalNodeColor, SearchBox);
                    nodeCategoriesSearch.Expanded = true;
                }
            }
            catch(Exception ex)
            {
                if(evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas wyszukiwania kategorii allegro. Opis:" + ex.Message, EventType.Error);
                }
            }
        }

        /// <summary>
        /// Replaces the whole tree with the search result; only this handler swaps the search root
        /// in.
        /// </summary>
        private void bWSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            rTVCategories.Nodes.Clear();
            rTVCategories.Nodes.Add(nodeCategoriesSearch);
            radWaitingBar1.StopWaiting();
        }

        RadTreeNode nodeCategoriesSearch = new RadTreeNode();

        /// <summary>
        /// Searches only when the box holds real text; a click while bWSearch is busy does nothing.
        /// An empty box gets the placeholder back and the full tree is loaded again through bwLoad.
        /// Text that still contains the placeholder gets a dot appended instead of a search.
        /// </summary>
        private void butSearch_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtSearchBox.Text) && !this.txtSearchBox.Text.Contains("Wpisz szukaną kategorię"))
            {
                if (!bWSearch.IsBusy)
                {
                    SearchBox = this.txtSearchBox.Text;
                    nodeCategoriesSearch = null;
                    radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
                    radWaitingBar1.AssociatedControl = rTVCategories;
                    radWaitingBar1.StartWaiting();
                    bWSearch.RunWorkerAsync();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.txtSearchBox.Text))
                {
                    this.txtSearchBox.Text = "Wpisz szukaną kategorię";
                    radWaitingBar1.AssociatedControl = rPanel;
                    radWaitingBar1.StartWaiting();
                    bwLoad.RunWorkerAsync();
                }
                else
                {
                    this.txtSearchBox.Text += ".";
                }
            }

        }

        /// <summary>
        /// Copy of the search text taken on the UI thread, so bWSearch_DoWork never reads the text
        /// box from its worker thread.
        /// </summary>
        string SearchBox = string.Empty;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the container's components when disposing is true, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the category tree and search row take the left 40 percent, the
        /// product grid the right 60. It wires every event handler the form reacts to. The grid
        /// columns named Id and Zaznacz are read by name in dgvProdukty_RowsChanged, so renaming
        /// them breaks that handler.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_kategorie_produkty));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.rGridPanel = new Telerik.WinControls.UI.RadPanel();
            this.dgvProdukty = new Telerik.WinControls.UI.RadGridView();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.rTVCategories = new Telerik.WinControls.UI.RadTreeView();
            this.txtSearchBox = new Telerik.WinControls.UI.RadTextBox();
            this.butSearch = new Telerik.WinControls.UI.RadButton();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.bWSearch = new System.ComponentModel.BackgroundWorker();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.bwProducts = new System.ComponentModel.BackgroundWorker();
            this.rPanel = new Telerik.WinControls.UI.RadPanel();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rGridPanel)).BeginInit();
            this.rGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdukty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdukty.MasterTemplate)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTVCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPanel)).BeginInit();
            this.rPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel1.Controls.Add(this.rGridPanel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1412, 714);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // rGridPanel
            // 
            this.rGridPanel.Controls.Add(this.dgvProdukty);
            this.rGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rGridPanel.Location = new System.Drawing.Point(569, 5);
            this.rGridPanel.Margin = new System.Windows.Forms.Padding(5);
            this.rGridPanel.Name = "rGridPanel";
            this.rGridPanel.Size = new System.Drawing.Size(838, 704);
            this.rGridPanel.TabIndex = 9;
            this.rGridPanel.Text = "dupa";
            this.rGridPanel.ThemeName = "Windows11";
            // 
            // dgvProdukty
            // 
            this.dgvProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvProdukty.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.dgvProdukty.Location = new System.Drawing.Point(0, 0);
            this.dgvProdukty.Margin = new System.Windows.Forms.Padding(6);
            // 
            // 
            // 
            this.dgvProdukty.MasterTemplate.AllowAddNewRow = false;
            this.dgvProdukty.MasterTemplate.AllowCellContextMenu = false;
            this.dgvProdukty.MasterTemplate.AllowColumnChooser = false;
            this.dgvProdukty.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dgvProdukty.MasterTemplate.AllowColumnReorder = false;
            this.dgvProdukty.MasterTemplate.AllowDeleteRow = false;
            this.dgvProdukty.MasterTemplate.AllowDragToGroup = false;
            this.dgvProdukty.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 118;
            gridViewTextBoxColumn2.FieldName = "Nazwa";
            gridViewTextBoxColumn2.HeaderText = "Nazwa produktu";
            gridViewTextBoxColumn2.Name = "Nazwa";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 235;
            gridViewTextBoxColumn3.Expression = "";
            gridViewTextBoxColumn3.FieldName = "Symbol";
            gridViewTextBoxColumn3.HeaderText = "Symbol";
            gridViewTextBoxColumn3.Name = "Symbol";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 195;
            gridViewCheckBoxColumn1.FieldName = "Zaznacz";
            gridViewCheckBoxColumn1.HeaderText = "Należy do kategorii";
            gridViewCheckBoxColumn1.Name = "Zaznacz";
            gridViewCheckBoxColumn1.Width = 235;
            this.dgvProdukty.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewCheckBoxColumn1});
            this.dgvProdukty.MasterTemplate.EnableFiltering = true;
            this.dgvProdukty.MasterTemplate.EnableGrouping = false;
            this.dgvProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dgvProdukty.Name = "dgvProdukty";
            this.dgvProdukty.ShowGroupPanel = false;
            this.dgvProdukty.Size = new System.Drawing.Size(838, 704);
            this.dgvProdukty.TabIndex = 8;
            this.dgvProdukty.ThemeName = "Windows11";
            this.dgvProdukty.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dgvProdukty_RowsChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel2.Controls.Add(this.rTVCategories, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtSearchBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.butSearch, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(558, 708);
            this.tableLayoutPanel2.TabIndex = 10;
            // 
            // rTVCategories
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.rTVCategories, 2);
            this.rTVCategories.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rTVCategories.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.rTVCategories.ItemHeight = 62;
            this.rTVCategories.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.rTVCategories.LineStyle = Telerik.WinControls.UI.TreeLineStyle.Solid;
            this.rTVCategories.LineWidth = 1.5625F;
            this.rTVCategories.Location = new System.Drawing.Point(5, 30);
            this.rTVCategories.Margin = new System.Windows.Forms.Padding(5);
            this.rTVCategories.Name = "rTVCategories";
            this.rTVCategories.Size = new System.Drawing.Size(548, 673);
            this.rTVCategories.SpacingBetweenNodes = -1;
            this.rTVCategories.TabIndex = 3;
            this.rTVCategories.ThemeName = "Windows11";
            this.rTVCategories.TreeIndent = 31;
            this.rTVCategories.NodeMouseClick += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.rTVCategories_NodeMouseClick);
            // 
            // txtSearchBox
            // 
            this.txtSearchBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSearchBox.Location = new System.Drawing.Point(3, 3);
            this.txtSearchBox.Name = "txtSearchBox";
            this.txtSearchBox.Size = new System.Drawing.Size(452, 20);
            this.txtSearchBox.TabIndex = 7;
            this.txtSearchBox.Text = "Wpisz szukaną kategorię";
            this.txtSearchBox.ThemeName = "Windows8";
            this.txtSearchBox.Enter += new System.EventHandler(this.txtSearchBox_Enter);
            this.txtSearchBox.Leave += new System.EventHandler(this.txtSearchBox_Leave);
            // 
            // butSearch
            // 
            this.butSearch.Location = new System.Drawing.Point(461, 3);
            this.butSearch.Name = "butSearch";
            this.butSearch.Size = new System.Drawing.Size(94, 19);
            this.butSearch.TabIndex = 8;
            this.butSearch.Text = "Szukaj";
            this.butSearch.ThemeName = "Windows8";
            this.butSearch.Click += new System.EventHandler(this.butSearch_Click);
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // bWSearch
            // 
            this.bWSearch.WorkerReportsProgress = true;
            this.bWSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWSearch_DoWork);
            this.bWSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWSearch_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(434, 248);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(5);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(470, 148);
            this.radWaitingBar1.TabIndex = 3;
            this.radWaitingBar1.ThemeName = "Windows11";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(235, 156);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // bwProducts
            // 
            this.bwProducts.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwProducts_DoWork);
            this.bwProducts.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwProducts_RunWorkerCompleted);
            // 
            // rPanel
            // 
            this.rPanel.Controls.Add(this.radWaitingBar1);
            this.rPanel.Controls.Add(this.tableLayoutPanel1);
            this.rPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rPanel.Location = new System.Drawing.Point(0, 0);
            this.rPanel.Name = "rPanel";
            this.rPanel.Size = new System.Drawing.Size(1412, 714);
            this.rPanel.TabIndex = 4;
            // 
            // a_kategorie_produkty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1412, 714);
            this.Controls.Add(this.rPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "a_kategorie_produkty";
            this.Text = "Produkty w kategoriach allegro";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.a_kategorie_produkty_FormClosing);
            this.Load += new System.EventHandler(this.a_kategorie_produkty_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rGridPanel)).EndInit();
            this.rGridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdukty.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProdukty)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rTVCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSearchBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rPanel)).EndInit();
            this.rPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// The three workers each have their own completed handler, which is where results reach
        /// the controls.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.ComponentModel.BackgroundWorker bWSearch;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.UI.RadPanel rGridPanel;
        private Telerik.WinControls.UI.RadGridView dgvProdukty;
        /// <summary>
        /// A single waiting bar shared by all three workers. AssociatedControl moves it between
        /// rPanel, rTVCategories and rGridPanel, and whichever worker completes stops it.
        /// </summary>
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private System.ComponentModel.BackgroundWorker bwProducts;
        private Telerik.WinControls.UI.RadPanel rPanel;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Its root is replaced by bwLoad and bWSearch results; node Tags carry category Ids.
        /// </summary>
        private Telerik.WinControls.UI.RadTreeView rTVCategories;
        private Telerik.WinControls.UI.RadTextBox txtSearchBox;
        private Telerik.WinControls.UI.RadButton butSearch;
    }
}
