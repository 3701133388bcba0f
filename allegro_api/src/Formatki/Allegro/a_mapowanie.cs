/*
 * Shows and edits a grid of stored mappings between marketplace categories and ERP item groups or
 * features for one shop (IdUstawienia). On load, bwLoad reads the mappings, price tiers,
 * templates, price lists and the category table on a worker thread into the list fields. It builds
 * each mapping's category path, and bwLoad_RunWorkerCompleted then binds those lists to the grid
 * and its combo columns. Edits made in the grid are written straight back to
 * allegro_categories_map through dGVmapa_RowsChanged. Context menu items delete mappings and
 * reload, open a parameters dialog per row, or fetch category parameters on bwPola. The form
 * refuses to close while either worker is running.
 */
using allegro_api.Models;
using allegro_api.Models.Helpers;
using allegro_api.obiekty;
using Telerik.WinControls.UI;
using bralaVik.Helpers;
using lormeVan.Get.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Z.EntityFramework.Extensions;
using System.ComponentModel;
using System.Diagnostics;

namespace allegro_api.Formatki.Allegro
{
    public class a_mapowanie : Telerik.WinControls.UI.RadForm
    {
        #region Pola
        /// <summary>
        /// Optional event log; every logging call checks it for null first, so the form works
        /// without it.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        /// <summary>
        /// Handed on unchanged to the parameters dialog and to the category parameter download.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        /// <summary>
        /// Chooses which ERP category table the map query joins: KATEGORIA_ARTYKULU_TREE when true,
        /// KATEGORIA_ARTYKULU otherwise.
        /// </summary>
        public bool KatTree { get; set; }
        public int IdProgramu { get; set; }
        /// <summary>
        /// Shop key: filters price lists (cen_Sklep), is the SQL parameter of the map query, and is
        /// matched against akm_Sklep on every delete or update.
        /// </summary>
        public int IdUstawienia { get; set; }
        /// <summary>
        /// Last error text from loading or parameter download; it is set on the worker thread and
        /// only logged, never shown here.
        /// </summary>
        public string ErrMsg { get; private set; }
        public int FirmaId { get; set; }
        public int MagazynId { get; set; }
        public int MapaId { get; set; }
        public string WebApiKey { get; set; }
        public int CountryCode { get; set; }
        /// <summary>
        /// Template choices for the Szablon column; after a load, entry 0 is always the " -bez
        /// wyboru- " placeholder with Id 0.
        /// </summary>
        private List<allegro_szablony> lTempaltes = new List<allegro_szablony>();
        private List<allegro_cenniki> lPriceList = new List<allegro_cenniki>();
        /// <summary>
        /// Both price tier lists hold the same query result, but as separate list instances, one
        /// for the KupTeraz column and one for the PoziomCenowy column.
        /// </summary>
        private List<State2> lPriceTier = new List<State2>();
        private List<State2> lPriceTierNow = new List<State2>();
        /// <summary>
        /// Every category row with an empty Path; used only as the lookup table for
        /// GetCategoryPath.
        /// </summary>
        private List<AllegroKategorieViewModel> lCategories = new List<AllegroKategorieViewModel>();
        /// <summary>
        /// Grid data source; filled by bwLoad_DoWork and bound in bwLoad_RunWorkerCompleted.
        /// </summary>
        private List<MapCategories> lMaps = new List<MapCategories>();
        /// <summary>
        /// ConnStr serves the ERP-side map and price tier queries, ConnStrEmo serves templates,
        /// price lists, categories and all mapping edits.
        /// </summary>
        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        private readonly string EmoBaza;
        private readonly string ErpBaza;
        private readonly string AppName;
        private int kategoriaId = 0;
        /// <summary>
        /// Category ids chosen for a parameter download; written on the UI thread just before
        /// bwPola starts and read by bwPola_DoWork.
        /// </summary>
        private List<string> _Lkategoria = new List<string>();
        #endregion

        #region Konstruktor
        /// <summary>
        /// Only stores the connection data; nothing is read until the Load event starts bwLoad.
        /// </summary>
        public a_mapowanie(string connStr, string appName, string emoBaza, string erpBaza, string connStrEmo)
        {
            InitializeComponent();
            this.ConnStr = connStr;
            this.AppName = appName;
            this.EmoBaza = emoBaza;
            this.ErpBaza = erpBaza;
            this.ConnStrEmo = connStrEmo;
        }
        #endregion

        /// <summary>
        /// Covers panel1 with the spinner and hands all data loading to bwLoad, whose completion
        /// handler stops the spinner.
        /// </summary>
        private void a_mapowanie_Load(object sender, EventArgs e)
        {
            this.radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
            this.radWaitingBar1.AssociatedControl = this.panel1;
            this.radWaitingBar1.StartWaiting();
            this.bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Metoda zwracająca ścieżkę kategorii
        /// </summary>
        /// <param name="idCategory">Id kategorii szukającej</param>
        /// <param name="xKat">Biblioteka z danymi kategorii</param>
        /// <returns>Zwraca pełną ścieżkę kategorii</returns>
        public static string GetCategoryPath(string idCategory,
            List<AllegroKategorieViewModel> xKat)
        {
            // Any exception, for example a null list, yields an empty path rather than an error.
            try
            {
                string path = string.Empty;
                AllegroKategorieViewModel category = xKat.Where(a => a.Id == idCategory).FirstOrDefault();

                if (category != null)
                {
                    // The category's own name is appended after its ancestors. For example, Id "5"
                    // with Parent "2", where "2" has Parent "0", gives "NameOf2 > NameOf5".
                    string pathTemp = RecursionCatPath(category.Parent, xKat);

                    if (!string.IsNullOrWhiteSpace(pathTemp))
                        path = string.Format("{0} > {1}", pathTemp, category.Name);
                    else path = category.Name;
                }

                // An unknown idCategory gives an empty string.
                return path;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Metoda rekurencyjna pobierająca parenty do kategorii
        /// </summary>
        /// <param name="parentId">Id Kategorii</param>
        /// <param name="categoriesXML">Lista wszystkich kategorii </param>
        /// <returns>Zwraca ścieżkę bez dodania kategorii do wyszukania</returns>
        public static string RecursionCatPath(string parentId, List<AllegroKategorieViewModel> categoriesXML)
        {
            // Builds the ancestor chain from the top down. Recursion stops when parentId matches
            // no row or matches the row with Id "0", and that level contributes nothing.
            string path = string.Empty;
            try
            {
                AllegroKategorieViewModel category = categoriesXML.Where(x => x.Id == parentId).FirstOrDefault();
                if (category != null && category.Id != "0")
                {
                    string pathTemp = RecursionCatPath(category.Parent, categoriesXML);

                    if (!string.IsNullOrWhiteSpace(pathTemp))
                        path = string.Format("{0} > {1}", pathTemp, category.Name);
                    else path = category.Name;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            return path;
        }

        /// <summary>
        /// Metoda kasująca zaznaczone mapowania
        /// </summary>
        private void usuńMapowanieToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Each selected row removes every stored mapping with its category, this shop and its
            // group, whatever its feature. The grid is then reloaded from the database, not edited
            // in place.
            if (MessageBox.Show(this, "Czy chcesz usunąć zaznaczone wiersze?", "Usuwanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string kategoria = "0";
                foreach (var item in this.dGVmapa.SelectedRows)
                {
                    kategoria = (string)item.Cells["Kategoria"].Value;
                    UsunMape(kategoria, IdUstawienia, (int)item.Cells["Group"].Value);
                }
                // If a load is already running, no new one starts, so the grid can still show rows
                // that were just deleted.
                if (!this.bwLoad.IsBusy)
                    this.bwLoad.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Metoda usuwająca mapowanie w bazie
        /// </summary>
        /// <param name="kategoria">Kategoria Allegro</param>
        /// <param name="sklep">Sklep</param>
        /// <param name="mapa">Kategoria WAPRO</param>
        private void UsunMape(string kategoria, int sklep, int mapa)
        {
            try
            {
                // Errors are reported in a message box instead of the log, since this runs on the
                // UI thread.
                using (AllegroContext dc = new AllegroContext(ConnStrEmo))
                {
                    var l = dc.allegro_categories_map.Where(a => a.akm_Kategoria == kategoria && a.akm_Sklep == sklep && a.akm_Mapa == mapa).ToList();
                    // Deletes the matched rows directly in the database in batches of 100 without
                    // loading them into the context's change tracking.
                    dc.BulkDelete(l, options => options.BatchSize = 100);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Opis: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Metoda pobierająca pola dodatkowce
        /// </summary>
        private void poleDodatkowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dGVmapa.SelectedRows.Count > 0)
            {
                // Opens one modal dialog per selected row, one after another; the next opens only
                // after the previous one closes.
                foreach (var item in this.dGVmapa.SelectedRows)
                {
                    new a_polaDodatkowe2(IdUstawienia, ConnStrEmo, AppName)
                    {
                        uAllegro = uAllegro,
                        Kategoria = item.Cells["Kategoria"].Value.ToString()
                    }.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("Proszę zaznaczyć wiersz", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Metoda dodająca pola dodatkowe do kategorii
        /// </summary>
        private void pobierzParametryDlaKategoriiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.dGVmapa.SelectedRows.Count > 0)
            {
                // Takes the value of the first grid column (Kategoria) from each selected row;
                // nothing happens when no row is selected.
                this._Lkategoria = new List<string>();
                foreach (var item in this.dGVmapa.SelectedRows)
                {
                    this._Lkategoria.Add(item.Cells[0].Value.ToString());
                }
                // Only one download may run at a time; a second click while bwPola is busy only
                // shows a notice.
                if (!this.bwPola.IsBusy)
                {
                    this.radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
                    this.radWaitingBar1.AssociatedControl = this.panel1;
                    this.radWaitingBar1.StartWaiting();
                    this.bwPola.RunWorkerAsync();
                }
                else
                {
                    MessageBox.Show("Wątek jest zajęty proszę czekać...", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Metoda, która pobiera pola dodatkowe z allegro
        /// </summary>
        /// <param name="kategoria">Kategoria Allegro</param>
        private void DodajPolaDod(List<string> kategoria, BackgroundWorker _bw)
        {
            // Runs on bwPola's worker thread. Failures are logged, never shown, and the worker is
            // passed on to PobierzPolaKat.
            allegro_api.obiekty.Allegro.Kategorie ka = null;
            try
            {
                ka = new allegro_api.obiekty.Allegro.Kategorie(ConnStrEmo, AppName, IdUstawienia);
                ka.uAllegro = uAllegro;

                // A null result from PobierzPolaKat counts as failure, and the error text is taken
                // from the downloader's own ErrMsg.
                if (ka.PobierzPolaKat(kategoria, _bw) == null)
                {
                    this.ErrMsg = string.Format("Błąd podczas wywołania metody dodającej pola dodatkowe w kategorii. Opis: {0}", ka.ErrMsg);
                    if (this.evLog != null)
                        this.evLog.WriteEntry(this.ErrMsg, EventLogEntryType.Error);
                }
            }
            catch (Exception ex)
            {
                this.ErrMsg = string.Format("Błąd podczas wywołania metody dodającej pola dodatkowe w kategorii. Opis: {0}", ex.Message);
                if (this.evLog != null)
                    this.evLog.WriteEntry(this.ErrMsg, EventLogEntryType.Error);
            }
            finally
            {
                ka = null;
            }
        }

        /// <summary>
        /// Runs on the worker thread and only fills the list fields; binding to controls is left to
        /// bwLoad_RunWorkerCompleted on the UI thread. On an exception the lists keep whatever was
        /// assigned before it, and the error is logged.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (var dr = new AllegroContext(ConnStr))
                {
                    //ładowanie mapy
                    string query = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "AllegroZaladujMape2"),
                        ErpBaza, FirmaId.ToString(), (KatTree ? string.Format(" {1}.dbo.KATEGORIA_ARTYKULU_TREE JOIN {0}.dbo.allegro_categories_map akm on (ID_KATEGORII_TREE=akm.akm_Mapa) ", EmoBaza, ErpBaza) : string.Format("  {1}.dbo.KATEGORIA_ARTYKULU JOIN {0}.dbo.allegro_categories_map akm on (ID_KATEGORII=akm.akm_Mapa) ", EmoBaza, ErpBaza)));
                    // The configured query is formatted with {0} ERP database, {1} company id, {2}
                    // the join clause. In the join clause {0} is the EMO database holding
                    // allegro_categories_map and {1} the ERP database. IdUstawienia is passed as
                    // the query's SQL parameter.
                    lMaps = dr.Database.SqlQuery<MapCategories>(query, IdUstawienia).ToList();

                    query = string.Format(ConfigurationManager.GetWartosc(IdProgramu,
                        "AllegroNazwyCen"), FirmaId);
                    lPriceTier =
                        dr.Database.SqlQuery<State2>(query).ToList();
                    lPriceTierNow =
                        dr.Database.SqlQuery<State2>(query).ToList();
                }

                //ładowanie szablonów
                using (var dr = new AllegroContext(ConnStrEmo))
                {
                    // The Id 0 placeholders give the combo columns a "none" entry that matches the
                    // 0 written by dGVmapa_RowsChanged for an empty cell.
                    lTempaltes = new List<allegro_szablony>();
                    lTempaltes.Add(new allegro_szablony { sz_Id = 0, sz_Nazwa = " -bez wyboru- " });
                    lTempaltes.AddRange(dr.allegro_szablony.ToList());
                    lPriceList = new List<allegro_cenniki>();
                    lPriceList.Add(new allegro_cenniki { cen_Id = 0, cen_Nazwa = " -bez wyboru- " });

                    lPriceList.AddRange(dr.allegro_cenniki.Where(a => a.cen_Sklep == this.IdUstawienia).ToList());
                    lCategories = dr.allegro_categories.Select(a => new AllegroKategorieViewModel
                    {
                        Name = a.Name,
                        Parent = a.Parent,
                        Count = 0,
                        Id = a.Id,
                        Path = string.Empty
                    }).ToList();

                    // Must run after lCategories is filled, since paths are looked up in it; a
                    // category not found there gets an empty path.
                    foreach (var item in this.lMaps)
                    {
                        item.Path = GetCategoryPath(item.Kategoria, lCategories);
                    }
                }
            }
            catch (Exception ex)
            {
                this.ErrMsg = "Błąd przy metodzie: ZaladujMape. Opis: " + ex.Message;
                if (this.evLog != null)
                    this.evLog.WriteEntry(this.ErrMsg, bralaVik.Helpers.New.EventType.Error);
            }
        }

        /// <summary>
        /// Binds on the UI thread after loading. Combo sources are set before the grid's DataSource
        /// so the mapping rows show names for their stored ids.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // For this application name the feature columns are hidden and the group columns are
            // renamed for ERP categories.
            if (AppName == "Wapro2sklep")
            {
                this.dGVmapa.Columns["Feature"].IsVisible = false;
                this.dGVmapa.Columns["FeatureName"].IsVisible = false;
                this.dGVmapa.Columns["Group"].HeaderText = "Kategoria WAPRO";
                this.dGVmapa.Columns["GroupName"].HeaderText = "Nazwa kategorii WAPRO";
            }

            GridViewComboBoxColumn comboBoxColumn = (this.dGVmapa.Columns["Cennik"] as GridViewComboBoxColumn);
            comboBoxColumn.DataSource = lPriceList;
            comboBoxColumn.DisplayMember = "cen_Nazwa";
            comboBoxColumn.ValueMember = "cen_Id";

            GridViewComboBoxColumn comboBoxColumn1 = (this.dGVmapa.Columns["Szablon"] as GridViewComboBoxColumn);
            comboBoxColumn1.DataSource = lTempaltes;
            comboBoxColumn1.DisplayMember = "sz_Nazwa";
            comboBoxColumn1.ValueMember = "sz_Id";

            GridViewComboBoxColumn comboBoxColumn2 = (this.dGVmapa.Columns["KupTeraz"] as GridViewComboBoxColumn);
            comboBoxColumn2.DataSource = lPriceTier;
            comboBoxColumn2.DisplayMember = "nazwa";
            comboBoxColumn2.ValueMember = "wartosc";

            GridViewComboBoxColumn comboBoxColumn3 = (this.dGVmapa.Columns["PoziomCenowy"] as GridViewComboBoxColumn);
            comboBoxColumn3.DataSource = lPriceTierNow;
            comboBoxColumn3.DisplayMember = "nazwa";
            comboBoxColumn3.ValueMember = "wartosc";

            this.dGVmapa.DataSource = this.lMaps;
            this.dGVmapa.BestFitColumns(BestFitColumnMode.AllCells);
            this.radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// The category list comes from the _Lkategoria field instead of the worker argument.
        /// </summary>
        private void bwPola_DoWork(object sender, DoWorkEventArgs e)
        {
            this.DodajPolaDod(this._Lkategoria, (BackgroundWorker)sender);
        }

        private void bwPola_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.radWaitingBar1.StopWaiting();
        }

        private void a_mapowanie_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled while either worker is running, so their completion handlers
            // never run on a closed form.
            if ((this.bwLoad != null && this.bwLoad.IsBusy) || (this.bwPola != null && this.bwPola.IsBusy))
            {
                e.Cancel = true;
                MessageBox.Show(this, "Proszę o chwilę cierpliwości. Program pracuje w tle.", "Proszę o chwilkę ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Keeps the database in step with grid edits, but only for the first changed row, and only
        /// when a mapping with the same category, shop, group and feature already exists; otherwise
        /// nothing is written. Null key cells become "0" or 0 before the lookup.
        /// </summary>
        private void dGVmapa_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo row)
                    {
                        using (var dc = new AllegroContext(ConnStrEmo))
                        {
                            string kategoria = row.Cells["Kategoria"].Value == null ? "0" : (string)row.Cells["Kategoria"].Value;
                            int grupa = row.Cells["Group"].Value == null ? 0 : (int)row.Cells["Group"].Value;
                            int cecha = row.Cells["Feature"].Value == null ? 0 : (int)row.Cells["Feature"].Value;
                            var m = dc.allegro_categories_map.Where(a => a.akm_Kategoria == kategoria && a.akm_Sklep == IdUstawienia && a.akm_Mapa == grupa && a.akm_MapaCecha == cecha).FirstOrDefault();

                            if (m != null)
                            {
                                // A Remove action deletes the stored mapping; any other action
                                // overwrites its price list, template and both price tier values.
                                if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                                {
                                    dc.SingleDelete(m);
                                }
                                else
                                {
                                    // Empty cells are stored as 0 for ids and as an empty string
                                    // for price tiers, matching the placeholder entries with Id 0.
                                    long cennik = row.Cells["Cennik"].Value == null ? 0 : (long)row.Cells["Cennik"].Value;
                                    long szablon = row.Cells["Szablon"].Value == null ? 0 : (long)row.Cells["Szablon"].Value;
                                    string kupTeraz = row.Cells["KupTeraz"].Value == null ? string.Empty : row.Cells["KupTeraz"].Value.ToString();
                                    string poziomCenowy = row.Cells["PoziomCenowy"].Value == null ? string.Empty : row.Cells["PoziomCenowy"].Value.ToString();
                                    m.akm_Cennik = cennik;
                                    m.akm_Szablon = szablon;
                                    m.akm_KupTeraz = kupTeraz;
                                    m.akm_PoziomCenowy = poziomCenowy;
                                    dc.SingleUpdate(m);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are only logged, so a failed save leaves the grid showing a value
                    // that was not stored.
                    if (this.evLog != null)
                        this.evLog.WriteEntry("Błąd przy edycji mapowania. Opis: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        #region Projektant
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem poleDodatkowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem usuńMapowanieToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.BackgroundWorker bwLoad;
        private System.ComponentModel.BackgroundWorker bwPola;
        private System.Windows.Forms.ToolStripMenuItem tsmiPobierz;
        private Telerik.WinControls.UI.RadGridView dGVmapa;
        private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
        private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;

        /// <summary>
        /// Disposes the designer container, which holds the context menu, before the base form
        /// cleanup.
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
        /// Designer layout: the grid columns' FieldName values must match the MapCategories
        /// property names. The context menu items, grid RowsChanged, both workers and the form's
        /// Load and FormClosing events are wired here to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(a_mapowanie));
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewDecimalColumn gridViewDecimalColumn1 = new Telerik.WinControls.UI.GridViewDecimalColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn3 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn4 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.usuńMapowanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.poleDodatkowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPobierz = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
            this.dGVmapa = new Telerik.WinControls.UI.RadGridView();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.bwPola = new System.ComponentModel.BackgroundWorker();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usuńMapowanieToolStripMenuItem,
            this.poleDodatkowToolStripMenuItem,
            this.tsmiPobierz});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(243, 82);
            // 
            // usuńMapowanieToolStripMenuItem
            // 
            this.usuńMapowanieToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("usuńMapowanieToolStripMenuItem.Image")));
            this.usuńMapowanieToolStripMenuItem.Name = "usuńMapowanieToolStripMenuItem";
            this.usuńMapowanieToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.usuńMapowanieToolStripMenuItem.Text = "Usuń mapowanie";
            this.usuńMapowanieToolStripMenuItem.Click += new System.EventHandler(this.usuńMapowanieToolStripMenuItem_Click_1);
            // 
            // poleDodatkowToolStripMenuItem
            // 
            this.poleDodatkowToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("poleDodatkowToolStripMenuItem.Image")));
            this.poleDodatkowToolStripMenuItem.Name = "poleDodatkowToolStripMenuItem";
            this.poleDodatkowToolStripMenuItem.Size = new System.Drawing.Size(242, 26);
            this.poleDodatkowToolStripMenuItem.Text = "Pokaż parametry dla kategorii";
            this.poleDodatkowToolStripMenuItem.Click += new System.EventHandler(this.poleDodatkowToolStripMenuItem_Click);
            // 
            // tsmiPobierz
            // 
            this.tsmiPobierz.Image = ((System.Drawing.Image)(resources.GetObject("tsmiPobierz.Image")));
            this.tsmiPobierz.Name = "tsmiPobierz";
            this.tsmiPobierz.Size = new System.Drawing.Size(242, 26);
            this.tsmiPobierz.Text = "Pobierz parametry dla kategorii";
            this.tsmiPobierz.Click += new System.EventHandler(this.pobierzParametryDlaKategoriiToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radWaitingBar1);
            this.panel1.Controls.Add(this.dGVmapa);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1692, 615);
            this.panel1.TabIndex = 3;
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(186, 142);
            this.radWaitingBar1.Margin = new System.Windows.Forms.Padding(10);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(919, 289);
            this.radWaitingBar1.TabIndex = 7;
            this.radWaitingBar1.ThemeName = "Windows8";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(460, 305);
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
            // dGVmapa
            // 
            this.dGVmapa.ContextMenuStrip = this.contextMenuStrip1;
            this.dGVmapa.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dGVmapa.Location = new System.Drawing.Point(0, 0);
            this.dGVmapa.Margin = new System.Windows.Forms.Padding(12);
            // 
            // 
            // 
            this.dGVmapa.MasterTemplate.AllowAddNewRow = false;
            this.dGVmapa.MasterTemplate.AllowCellContextMenu = false;
            this.dGVmapa.MasterTemplate.AllowColumnChooser = false;
            this.dGVmapa.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVmapa.MasterTemplate.AllowColumnReorder = false;
            this.dGVmapa.MasterTemplate.AllowDragToGroup = false;
            this.dGVmapa.MasterTemplate.AllowRowHeaderContextMenu = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Kategoria";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.Name = "Kategoria";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 94;
            gridViewTextBoxColumn2.FieldName = "Nazwa";
            gridViewTextBoxColumn2.HeaderText = "Kategoria";
            gridViewTextBoxColumn2.Name = "Nazwa";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 188;
            gridViewTextBoxColumn3.Expression = "";
            gridViewTextBoxColumn3.FieldName = "Path";
            gridViewTextBoxColumn3.HeaderText = "Ścieżka";
            gridViewTextBoxColumn3.Name = "Path";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 312;
            gridViewTextBoxColumn4.DataType = typeof(int);
            gridViewTextBoxColumn4.FieldName = "Feature";
            gridViewTextBoxColumn4.HeaderText = "Feature";
            gridViewTextBoxColumn4.Name = "Feature";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.VisibleInColumnChooser = false;
            gridViewTextBoxColumn4.Width = 75;
            gridViewDecimalColumn1.DataType = typeof(int);
            gridViewDecimalColumn1.DecimalPlaces = 0;
            gridViewDecimalColumn1.FieldName = "Group";
            gridViewDecimalColumn1.HeaderText = "Grupa";
            gridViewDecimalColumn1.Name = "Group";
            gridViewDecimalColumn1.ReadOnly = true;
            gridViewTextBoxColumn5.FieldName = "GroupName";
            gridViewTextBoxColumn5.HeaderText = "Nazwa grupy";
            gridViewTextBoxColumn5.Name = "GroupName";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 125;
            gridViewTextBoxColumn6.FieldName = "FeatureName";
            gridViewTextBoxColumn6.HeaderText = "Nazwa cechy";
            gridViewTextBoxColumn6.Name = "FeatureName";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 125;
            gridViewComboBoxColumn1.FieldName = "Szablon";
            gridViewComboBoxColumn1.HeaderText = "Szablon";
            gridViewComboBoxColumn1.Name = "Szablon";
            gridViewComboBoxColumn2.FieldName = "Cennik";
            gridViewComboBoxColumn2.HeaderText = "Cennik";
            gridViewComboBoxColumn2.Name = "Cennik";
            gridViewComboBoxColumn3.FieldName = "KupTeraz";
            gridViewComboBoxColumn3.HeaderText = "Kup Teraz";
            gridViewComboBoxColumn3.Name = "KupTeraz";
            gridViewComboBoxColumn4.FieldName = "PoziomCenowy";
            gridViewComboBoxColumn4.HeaderText = "Poziom Cenowy";
            gridViewComboBoxColumn4.Name = "PoziomCenowy";
            this.dGVmapa.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewDecimalColumn1,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewComboBoxColumn1,
            gridViewComboBoxColumn2,
            gridViewComboBoxColumn3,
            gridViewComboBoxColumn4});
            this.dGVmapa.MasterTemplate.EnableFiltering = true;
            this.dGVmapa.MasterTemplate.EnableGrouping = false;
            this.dGVmapa.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVmapa.Name = "dGVmapa";
            this.dGVmapa.ShowGroupPanel = false;
            this.dGVmapa.Size = new System.Drawing.Size(1692, 615);
            this.dGVmapa.TabIndex = 9;
            this.dGVmapa.ThemeName = "Windows11";
            this.dGVmapa.RowsChanged += new Telerik.WinControls.UI.GridViewCollectionChangedEventHandler(this.dGVmapa_RowsChanged);
            // 
            // bwLoad
            // 
            this.bwLoad.WorkerReportsProgress = true;
            this.bwLoad.WorkerSupportsCancellation = true;
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // bwPola
            // 
            this.bwPola.WorkerReportsProgress = true;
            this.bwPola.WorkerSupportsCancellation = true;
            this.bwPola.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPola_DoWork);
            this.bwPola.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPola_RunWorkerCompleted);
            // 
            // a_mapowanie
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1692, 615);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "a_mapowanie";
            this.Text = "Mapowania";
            this.ThemeName = "Windows11";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.a_mapowanie_FormClosing);
            this.Load += new System.EventHandler(this.a_mapowanie_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVmapa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
