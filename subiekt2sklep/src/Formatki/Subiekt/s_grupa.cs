/*
 * Maps groups and features, read through ConnStr, onto shop categories kept through ConnStrEmo in
 * the kategorie and kategorie_mapa tables. On load, the dropdowns and the group-feature pairs are
 * filled on the UI thread. bWLoad then fetches the shop's category list, mirrors it into kategorie
 * and builds the tree, which is attached when the worker completes. Clicking a node fills the
 * mapping grid, and the add button and the grid's context menu insert or delete one mapping row.
 * Export runs on bWeksport, sending missing categories to the shop and recording their mappings,
 * and on success reruns bWLoad.
 */
using lormeVan.Get.Query;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Transactions;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki.Subiekt;

public class s_grupa : RadForm
{
    /// <summary>
    /// Shop categories fetched by zaladuj on the bWLoad thread and replaced on each load. The tree,
    /// the group export and the mapping check form read it. Each entry's Rodzic points at its
    /// parent's Id, and the tree treats Rodzic 0 as top level.
    /// </summary>
    private List<emoToolKit.Eksport.kategorie.Category> lCategories;
    /// <summary>
    /// Group and feature pairs from the query stored under the key lista_grupy_cechy; only
    /// ExportGrupyCechy walks them.
    /// </summary>
    List<MapaCecha> lGroupFeature;
    /// <summary>
    /// Features bound to cBCecha; the dropdown's value is ctw_Id.
    /// </summary>
    List<Feature> lFeatures;
    /// <summary>
    /// Groups bound to cbGrupa. ExportGrupy walks them, and bWeksport_ProgressChanged divides by
    /// their count.
    /// </summary>
    List<Group> lGroups;
    /// <summary>
    /// Passed to ConfigurationManager.GetWartosc to pick the SQL text for each list query, and to
    /// sklep_kategoria.CheckCategories.
    /// </summary>
    public int IdProgramu;
    /// <summary>
    /// Set by an export when it fails and cleared at the start of each export.
    /// bWeksport_RunWorkerCompleted shows it when it is not empty, and then skips the reload.
    /// </summary>
    private string errMsg;
    /// <summary>
    /// Tree root built on the bWLoad thread and attached to tVkat only in
    /// bWLoad_RunWorkerCompleted, since controls belong to the UI thread. If zaladuj fails before
    /// rebuilding it, the handler sees the previous root, or null on the first load.
    /// </summary>
    private RadTreeNode nodkat;
    private string typWebserwisu;
    /// <summary>
    /// Shop settings id. Load stops with an error when it is below 1, and each query on kategorie
    /// filters kat_Sklep by it.
    /// </summary>
    public int IdUstawienia;

    /// <summary>
    /// Both are handed to every emoToolKit.Eksport.kategorie instance this form creates.
    /// </summary>
    public bralaVik.Rejestry.Helpers.Produkty uProdukty;
    public bralaVik.Rejestry.Helpers.Webserwis uWebserwis;
        
    private EventLogHelper _evLog;

    /// <summary>
    /// Optional log. Every write is guarded by a null check, so leaving it unset silences logging
    /// without failing.
    /// </summary>
    public EventLogHelper evLog
    {
        get => _evLog;
        set => _evLog = value;
    }

    /// <summary>
    /// When true, the add button takes the group id from the hidden txtKatIdSubiekt and keeps the
    /// feature at 0. The first export choice then runs ExportKategorii instead of ExportGrupy.
    /// </summary>
    private bool _katNavi;
    /// <summary>
    /// Set by butExport_Click before bWeksport starts; true selects ExportGrupyCechy.
    /// </summary>
    private bool grupyCechy;
    /// <summary>
    /// ConnStr reaches the database the configured list queries run against; ConnStrEmo reaches the
    /// one holding kategorie and kategorie_mapa.
    /// </summary>
    readonly private string ConnStr;
    private string ConnStrEmo;
        
    /// <summary>
    /// Row shape for Database.SqlQuery, which fills properties whose names match the query's
    /// columns, so renaming them breaks the configured queries.
    /// </summary>
    public class Group
    {
        public int grt_Id { get; set; }
        public string grt_Nazwa { get; set; }
    }

    /// <summary>
    /// Same mapping rule as Group; bound to cBCecha.
    /// </summary>
    public class Feature
    {
        public int ctw_Id { get; set; }
        public string ctw_Nazwa { get; set; }
    }

    /// <summary>
    /// One group and feature pair. ExportGrupyCechy skips pairs where either id is 0 and uses both
    /// names as category names.
    /// </summary>
    public class MapaCecha
    {
        public int IdGrupy { get; set; }
        public string NazwaGrupy { get; set; }
        public int IdCechy { get; set; }
        public string NazwaCechy { get; set; }
    }
        
    /// <summary>
    /// Row of the mapping grid, filled by the query under lista_mapa. The delete handler reads the
    /// ID, GroupId and FeatureId cells by column name, so those columns must stay.
    /// </summary>
    public class CategoryMap
    {
        public int Id { get; set; }
        public long? ShopId { get; set; }
        public string Nazwa { get; set; }
        public string Path { get; set; } = string.Empty;
        public int GroupId { get; set; }
        public int GroupId2 { get; set; }
        public int FeatureId { get; set; }
        public string GroupName { get; set; }
        public string FeatureName { get; set; }
    }
        
    /// <summary>
    /// Background of the tree root, captured after each load; the search handlers reset nodes to it
    /// before highlighting.
    /// </summary>
    private Color originalNodeColor;

    private System.ComponentModel.IContainer components;
    private Telerik.WinControls.UI.RadPanel panel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private Telerik.WinControls.UI.RadTreeView tVkat;
    private Telerik.WinControls.UI.RadPanel panel2;
    private System.ComponentModel.BackgroundWorker bWLoad;
    private Telerik.WinControls.UI.RadLabel label3;
    private Telerik.WinControls.UI.RadLabel lbGrupa;
    private Telerik.WinControls.UI.RadDropDownList cbGrupa;
    private Telerik.WinControls.UI.RadTextBox txtKat;
    private Telerik.WinControls.UI.RadLabel lbKategoria;
    private Telerik.WinControls.UI.RadButton butDodaj;
    private Telerik.WinControls.UI.RadTextBox txKatId;
    private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
    private System.Windows.Forms.ToolStripMenuItem usuńMapowanieToolStripMenuItem;
    private Telerik.WinControls.UI.RadButton butExport;
    private System.ComponentModel.BackgroundWorker bWeksport;
    private Telerik.WinControls.UI.RadDropDownList cbKategoria;
    private Telerik.WinControls.UI.RadLabel lbKategoriaNavi;
    private Telerik.WinControls.UI.RadTextBox txtKatIdSubiekt;
    private Telerik.WinControls.UI.RadLabel lbCecha;
    private Telerik.WinControls.UI.RadDropDownList cBCecha;
    private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
    private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private Telerik.WinControls.UI.RadPanel radPanel1;
    private Telerik.WinControls.UI.RadGridView dGVmapa;
    private Telerik.WinControls.UI.RadLabel lbIdentyfikator;
    private Telerik.WinControls.UI.RadLayoutControl rLCTree;
    private Telerik.WinControls.UI.LayoutControlItem layoutControlItem1;
    private Telerik.WinControls.UI.RadButtonTextBox txtSearch;
    private Telerik.WinControls.UI.LayoutControlItem layoutControlItem2;
    private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
    private Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
    private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
    private Telerik.WinControls.UI.RadButton butCheckMapowania;

    /// <summary>
    /// Lists start empty, so handlers that run before the loads finish see no data instead of null.
    /// The connection strings are only stored here, and nothing is read until Load.
    /// </summary>
    public s_grupa(string connStr, string connStrEmo)
    {
        lCategories = new List<emoToolKit.Eksport.kategorie.Category>();
        lGroupFeature = new List<MapaCecha>();
        lFeatures = new List<Feature>();
        lGroups = new List<Group>();
        errMsg = string.Empty;
        typWebserwisu = string.Empty;
        InitializeComponent();
        ConnStr = connStr;
        ConnStrEmo = connStrEmo;
    }

    /// <summary>
    /// Without a valid IdUstawienia nothing is loaded and the form stays empty. Otherwise the three
    /// synchronous loads run first on the UI thread, because they bind controls, and then bWLoad
    /// fetches categories in the background.
    /// </summary>
    private void s_grupa_Load(object sender, EventArgs e)
    {
        if (IdUstawienia < 1)
        {
            MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_sklep_bad_settings_id, subiekt2sklep.Language.Tekst.s_sklep_error_info, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            ZaladujGrupy();
            ZaladujCechy();
            ZaladujGrupyCechy();

            // The group and feature controls start hidden and are shown only once a valid settings
            // id has allowed loading.
            lbGrupa.Visible = true;
            cbGrupa.Visible = true;
            lbCecha.Visible = true;
            cBCecha.Visible = true;

            // The waiting bar covers panel1 until bWLoad_RunWorkerCompleted stops it.
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            bWLoad.RunWorkerAsync();
        }

        // Registered in both branches, so F1 opens the Grupy topic of pomoc.chm even when the
        // settings id was rejected.
        HelpProvider hp = new HelpProvider();
        hp.HelpNamespace = "pomoc.chm";
        hp.SetHelpNavigator(this, HelpNavigator.Topic);
        hp.SetHelpKeyword(this, "Grupy");
    }

    #region Obsluga kategorii

    /// <summary>
    /// Builds the full name path of a category, parents first, joined by " &gt; ". Example with {Id
    /// 1 "A" Rodzic 0} and {Id 5 "B" Rodzic 1}: id 5 gives "A &gt; B". An unknown id, or any
    /// exception, gives an empty string.
    /// </summary>
    public static string GetCategoryPath(long idCategory, List<emoToolKit.Eksport.kategorie.Category> xKat)
    {
        try
        {
            string catKat = string.Empty;
            emoToolKit.Eksport.kategorie.Category cat = xKat.Where(a => a.Id == idCategory).FirstOrDefault();
            if (cat != null)
            {
                // RecursionCatPath returns empty when the parent is missing or is 0, and then the
                // category's own name is the whole path.
                string parentKat = RecursionCatPath(cat.Rodzic, xKat);
                if (!string.IsNullOrWhiteSpace(parentKat))
                {
                    catKat = $"{parentKat} > {cat.Nazwa}";
                }
                else
                {
                    catKat = cat.Nazwa;
                }
            }
            return catKat;
        }
        catch (Exception ex)
        {
            return string.Empty;
        }
    }
        
    /// <summary>
    /// Walks up from parentId and returns the path down to and including that category. It stops at
    /// an id with no entry or at Id 0, and a null parentId matches no entry, so it yields empty.
    /// Each level rescans the whole list.
    /// </summary>
    public static string RecursionCatPath(int? parentId, List<emoToolKit.Eksport.kategorie.Category> categoriesXML)
    {
        string catKat = string.Empty;
        try
        {
            emoToolKit.Eksport.kategorie.Category cat = categoriesXML.Where(x => x.Id == (long?)parentId).FirstOrDefault();
            if (cat != null && cat.Id > 0)
            {
                string parentKat = RecursionCatPath(cat.Rodzic, categoriesXML);
                if (!string.IsNullOrWhiteSpace(parentKat))
                {
                    catKat = $"{parentKat} > {cat.Nazwa}";
                }
                else
                {
                    catKat = cat.Nazwa;
                }
            }
        }
        catch (Exception ex)
        {
            return string.Empty;
        }
        return catKat;
    }
        
    #endregion

    #region Zaladuj grupy i cechy

    /// <summary>
    /// Runs the SQL stored under lista_grupy and binds the result to cbGrupa, which shows grt_Nazwa
    /// and returns grt_Id. On failure the message is shown and lGroups keeps its previous list.
    /// </summary>
    private void ZaladujGrupy()
    {
        try
        {
            using (ralrotro db = new ralrotro(ConnStr))
            {
                // The scope only sets read-uncommitted isolation for the query. Nothing is
                // written, so disposing it without Complete loses nothing.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required,
                           new TransactionOptions {IsolationLevel = IsolationLevel.ReadUncommitted}))
                {
                    string gt = ConfigurationManager.GetWartosc(IdProgramu, "lista_grupy");
                    lGroups = db.Database.SqlQuery<Group>(gt).ToList();
                    cbGrupa.DataSource = lGroups;
                    cbGrupa.DisplayMember = "grt_Nazwa";
                    cbGrupa.ValueMember = "grt_Id";
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, subiekt2sklep.Language.Tekst.s_sklep_error_info, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Same pattern as ZaladujGrupy, for features, using lista_cechy and cBCecha.
    /// </summary>
    private void ZaladujCechy()
    {
        try
        {
            using (ralrotro db = new ralrotro(ConnStr))
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required,
                           new TransactionOptions {IsolationLevel = IsolationLevel.ReadUncommitted}))
                {
                    string ce = ConfigurationManager.GetWartosc(IdProgramu, "lista_cechy");
                    lFeatures = db.Database.SqlQuery<Feature>(ce).ToList();
                    cBCecha.DataSource = lFeatures;
                    cBCecha.DisplayMember = "ctw_Nazwa";
                    cBCecha.ValueMember = "ctw_Id";
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, subiekt2sklep.Language.Tekst.s_sklep_error_info, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Loads the pairs under lista_grupy_cechy into lGroupFeature without binding any control.
    /// </summary>
    private void ZaladujGrupyCechy()
    {
        try
        {
            string gc = ConfigurationManager.GetWartosc(IdProgramu, "lista_grupy_cechy");
            using (ralrotro db = new ralrotro(ConnStr))
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required,
                           new TransactionOptions {IsolationLevel = IsolationLevel.ReadUncommitted}))
                {
                    lGroupFeature = db.Database.SqlQuery<MapaCecha>(gc).ToList();
                }
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, subiekt2sklep.Language.Tekst.s_sklep_error_info, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    #endregion

    #region BackgroundWorker

    /// <summary>
    /// Runs on the worker thread. It refreshes lCategories and kategorie, then, when the list is
    /// not empty, passes it to sklep_kategoria.CheckCategories and logs the returned message if
    /// that call reports an error.
    /// </summary>
    private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
    {
        zaladuj();
            
        if (lCategories.Count > 0)
        {
            var ret = sklep_kategoria.CheckCategories(ConnStrEmo, IdProgramu, IdUstawienia, lCategories);
            if (evLog != null && ret.Error)
            {
                evLog.WriteEntry(ret.Msg, System.Diagnostics.EventLogEntryType.Error);
            }
        }
    }

    /// <summary>
    /// Fetches the shop's categories through PobierzXML and mirrors them into kategorie for this
    /// shop. A row matched by shop id and settings id gets the new name and timestamp, a new id
    /// gets a row with kat_Istnieje true, and rows whose shop id is no longer in the list are bulk
    /// deleted. It then rebuilds nodkat from lCategories. An exception before the tree step is
    /// logged and leaves nodkat as it was.
    /// </summary>
    private void zaladuj()
    {
        emoToolKit.Eksport.kategorie KOP = new emoToolKit.Eksport.kategorie("050e7409-56e6-4345-b5f2-3eec2c42eaf0", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
        try
        {
            lCategories = KOP.PobierzXML();
            using (ralrotro db = new ralrotro(ConnStrEmo))
            {
                // One timestamp for the whole run, so every row touched in it carries the same
                // kat_Updated.
                DateTime now = DateTime.Now;
                foreach (var cat in lCategories)
                {
                    var dr = db.kategorie.Where(x => x.kat_SklepId == (long?)cat.Id && x.kat_Sklep == IdUstawienia)
                        .FirstOrDefault();
                    if (dr != null)
                    {
                        // Existing rows get only the name and timestamp; kat_Rodzic keeps the
                        // value it had when inserted.
                        dr.kat_Nazwa = cat.Nazwa;
                        dr.kat_Updated = now;
                        db.SingleUpdate(dr);
                    }
                    else
                    {
                        dr = new kategorie
                        {
                            kat_Istnieje = true,
                            kat_Updated = now,
                            kat_Nazwa = cat.Nazwa,
                            kat_Sklep = IdUstawienia,
                            kat_SklepId = cat.Id,
                            kat_Rodzic = cat.Rodzic
                        };
                        db.SingleInsert(dr);
                    }
                }

                // Reread after the inserts, so rows inserted above are checked too and kept, since
                // their ids are in the list. Example: stored ids {3, 4, 9} and fetched ids {3, 4}
                // delete the row for 9.
                var dane = db.kategorie.Where(x => x.kat_Sklep == IdUstawienia).ToList();
                List<kategorie> katDodane = new List<kategorie>();
                foreach (kategorie dr in dane)
                {
                    if (lCategories.Where(x => x.Id == dr.kat_SklepId).FirstOrDefault() == null)
                    {
                        katDodane.Add(dr);
                    }
                }
                db.BulkDelete(katDodane);
            }

            // Root of the tree with Tag "0", so the top-level categories are those with Rodzic 0.
            // Clicking it later gives id 0, which the add button rejects.
            nodkat = new RadTreeNode();
            nodkat.Text = "KATEGORIE";
            nodkat.Name = "KATEGORIE";
            nodkat.Tag = "0";
            rekurencja(0, nodkat);
        }
        catch (Exception ex)
        {
            if (evLog != null)
            {
                evLog.WriteEntry("bWLoad_DoWork " + ex.Message, EventType.Error);
            }
        }
        finally
        {
            KOP = null;
        }
    }

    /// <summary>
    /// Runs on the UI thread. The tree is cleared even if no root exists, and the waiting bar is
    /// stopped in every case.
    /// </summary>
    private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        tVkat.Nodes.Clear();
        if (nodkat != null)
        {
            tVkat.Nodes.Add(nodkat);
            tVkat.CollapseAll();
            // Captured from the fresh root so the search can restore this color.
            originalNodeColor = tVkat.Nodes[0].BackColor;
        }
        radWaitingBar1.StopWaiting();
    }

    #endregion

    #region Ladowanie drzewka

    /// <summary>
    /// Depth-first builder naming nodes P_{id}; each child's subtree is built before the child is
    /// attached to node.
    /// </summary>
    public void rekurencja(long slave, RadTreeNode node, int poziom)
    {
        foreach (var dr in lCategories.Where(a => a.Rodzic == slave))
        {
            RadTreeNode nodekat = new RadTreeNode();
            nodekat.Text = dr.Nazwa;
            nodekat.Name = string.Format("P_{0}", dr.Id);
            nodekat.Tag = dr.Id.ToString();
            rekurencja(dr.Id, nodekat, poziom + 1);
            node.Nodes.Add(nodekat);
        }
    }

    /// <summary>
    /// Adds under node one child for each category whose Rodzic equals slave, named K_{id} with the
    /// id text as Tag, and recurses into each. A null Rodzic never equals slave, so such categories
    /// never appear. Each level scans the whole list.
    /// </summary>
    public void rekurencja(long slave, RadTreeNode node)
    {
        foreach (var dr in lCategories.Where(a => a.Rodzic == slave))
        {
            RadTreeNode nodekat = new RadTreeNode();
            nodekat.Text = dr.Nazwa;
            nodekat.Name = string.Format("K_{0}", dr.Id);
            nodekat.Tag = dr.Id.ToString();
            rekurencja(dr.Id, nodekat);
            node.Nodes.Add(nodekat);
        }
    }

    /// <summary>
    /// Appends names while walking up from category slave to the top, child first. With A(1, Rodzic
    /// 0) and B(5, Rodzic 1), slave 5 adds "B" then "A". A null Rodzic counts as 0, and the walk
    /// ends at an id with no entry.
    /// </summary>
    public void rekurencja2(int slave, ref ArrayList _nazwa, int poziom)
    {
        foreach (var dr in lCategories.Where(a => a.Id == slave))
        {
            _nazwa.Add(dr.Nazwa);
            rekurencja2(dr.Rodzic.GetValueOrDefault(), ref _nazwa, poziom - 1);
        }
    }

    #endregion

    #region TreeView

    /// <summary>
    /// Resets both dropdowns to their first item and puts the node's id in txKatId, which the add
    /// and delete handlers read later. It puts the node's FullPath in txtKat, then shows that
    /// category's mappings.
    /// </summary>
    private void tVkat_NodeMouseClick(object sender, RadTreeViewEventArgs e)
    {
        cbGrupa.SelectedIndex = 0;
        cBCecha.SelectedIndex = 0;
            
        txKatId.Text = e.Node.Tag.ToString();
        txtKat.Text = e.Node.FullPath;

        string katId = e.Node.Tag.ToString();
        ZaladujMapowanie(katId);
    }
        
    /// <summary>
    /// Fills the grid from the SQL stored under lista_mapa, run through ConnStr with {0} replaced
    /// by the category id and {1} by IdUstawienia. Example: katId "12" and settings 3 format as 12
    /// and "3". A non-numeric katId becomes 0. On failure the grid keeps its previous rows.
    /// </summary>
    private void ZaladujMapowanie(string katId)
    {
        try
        {
            using (ralrotro db = new ralrotro(ConnStr))
            {
                string cm = ConfigurationManager.GetWartosc(IdProgramu, "lista_mapa");
                long.TryParse(katId, out long idKat);
                cm = string.Format(cm, idKat, IdUstawienia.ToString());
                List<CategoryMap> lData = db.Database.SqlQuery<CategoryMap>(cm).ToList();
                dGVmapa.DataSource = lData;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(this, ex.Message, subiekt2sklep.Language.Tekst.s_sklep_error_info, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
        

    #endregion

    #region Dodaj mapowanie

    /// <summary>
    /// Adds one mapping from the selected category to a group and feature, then refreshes the grid.
    /// The category id in txKatId must be a positive number, so the root's 0 or an empty box shows
    /// the wrong-category message. The local kategorie row is looked up by shop id and settings id,
    /// and its kat_Id is what the mapping stores.
    /// </summary>
    private void butDodaj_Click(object sender, EventArgs e)
    {
        string idKategoriiSklepowej = txKatId.Text;
        int idKategorii = 0;
        int.TryParse(idKategoriiSklepowej, out idKategorii);
        if (idKategorii > 0)
        {
            using (ralrotro db = new ralrotro(ConnStrEmo))
            {
                var kat = db.kategorie.Where(x => x.kat_SklepId == (long)idKategorii && x.kat_Sklep == IdUstawienia).FirstOrDefault();
                int grupaS = 0;
                int cechaS = 0;

                // With _katNavi the group comes from txtKatIdSubiekt and the feature stays 0.
                // Otherwise both come from the dropdown values, each 0 when nothing is selected or
                // the value is not a number.
                if (_katNavi)
                {
                    int.TryParse(txtKatIdSubiekt.Text, out grupaS);
                }
                else
                {
                    if (cbGrupa.SelectedValue != null)
                    {
                        int.TryParse(cbGrupa.SelectedValue.ToString(), out grupaS);
                    }

                    if (cBCecha.SelectedValue != null)
                    {
                        int.TryParse(cBCecha.SelectedValue.ToString(), out cechaS);
                    }
                }

                // Example: group 7 with feature 0 passes without _katNavi and is stored with
                // km_Cecha 0. Group 0 with feature 0 shows the check-section message.
                if ((_katNavi && grupaS > 0) || (!_katNavi && (grupaS > 0 || cechaS > 0)))
                {
                    // The same category, group and feature triple is never inserted twice.
                    // Repeated clicks only refresh the grid. A null feature, as the group export
                    // stores it, counts as feature 0.
                    var mapa = db.kategorie_mapas.Where(x => x.km_Kategoria == kat.kat_Id &&
                                                             x.kat_GrupaSubiekt == grupaS &&
                                                             (x.km_Cecha ?? 0) == cechaS).FirstOrDefault();

                    if (mapa == null)
                    {
                        kategorie_mapa doMapy = new kategorie_mapa
                        {
                            kat_GrupaSubiekt = grupaS,
                            km_Kategoria = kat.kat_Id,
                            km_Cecha = cechaS
                        };
                        db.SingleInsert(doMapy);
                    }

                    ZaladujMapowanie(idKategoriiSklepowej);
                }
                else
                {
                    // Two messages: one for a missing group id in _katNavi mode, the other when
                    // neither a group nor a feature was chosen.
                    if (_katNavi && grupaS <= 0)
                    {
                        MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_grupa_mapping_bad_section_id, subiekt2sklep.Language.Tekst.s_grupa_mapping_bad_section, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_grupa_mapping_check_section, subiekt2sklep.Language.Tekst.s_grupa_mapping_bad_section, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }
        else
        {
            MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_grupa_wrong_cat, subiekt2sklep.Language.Tekst.s_sklep_error_info, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    #endregion

    #region Usuń mapowanie

    /// <summary>
    /// Deletes the mapping of the first selected grid row and reloads the grid for the category in
    /// txKatId. A null or non-numeric cell makes int.Parse throw, which is caught and shown. With
    /// no row selected, only a notice appears.
    /// </summary>
    private void usuńMapowanieToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (dGVmapa.SelectedRows.Count > 0)
        {
            try
            {
                GridViewRowInfo row = dGVmapa.SelectedRows[0];
                // The ID cell value is compared with km_Kategoria in the lookup below.
                int idKategorii = int.Parse(row.Cells["ID"].Value.ToString());
                int idGroup = int.Parse(row.Cells["GroupId"].Value.ToString());
                int idFeature = int.Parse(row.Cells["FeatureId"].Value.ToString());
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // The row is found by the same category, group and feature triple used when
                    // adding. The grid shows a missing feature as 0, and the group export stores
                    // it as null, so feature 0 also finds a null one.
                    var mapc = db.kategorie_mapas.Where(x => x.km_Kategoria == idKategorii && x.kat_GrupaSubiekt == idGroup &&
                                                             (x.km_Cecha ?? 0) == idFeature).FirstOrDefault();
                    db.SingleDelete(mapc);
                    ZaladujMapowanie(txKatId.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, subiekt2sklep.Language.Tekst.s_sklep_error_info, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        else
        {
            MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_grupa_item_no_select, subiekt2sklep.Language.Tekst.s_sklep_warning_info, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    #endregion

    #region Eksportuj

    /// <summary>
    /// Asks two questions in turn. Yes to the first runs the group export, or the category export
    /// when _katNavi is set. No and then Yes to the second runs the group and feature export, and
    /// No to both does nothing. grupyCechy is set before the worker starts because bWeksport_DoWork
    /// reads it on the worker thread.
    /// </summary>
    private void butExport_Click(object sender, EventArgs e)
    {
        errMsg = string.Empty;
        grupyCechy = false;
        
        if (MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_grupa_exp_sec_list, subiekt2sklep.Language.Tekst.s_sklep_question_info, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            // A BackgroundWorker runs one job at a time, so RunWorkerAsync throws if an earlier
            // export is still busy.
            bWeksport.RunWorkerAsync();
        }
        else if (MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_grupa_exp_sec_feat, subiekt2sklep.Language.Tekst.s_sklep_question_info, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            grupyCechy = true;
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            bWeksport.RunWorkerAsync();
        }
    }

    /// <summary>
    /// The sender is the worker itself, passed on so the exports can report progress.
    /// </summary>
    private void bWeksport_DoWork(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker bw = (BackgroundWorker) sender;
        if (grupyCechy)
        {
            ExportGrupyCechy(bw);
        }
        else
        {
            if (_katNavi)
            {
                ExportKategorii(bw);
            }
            else
            {
                ExportGrupy(bw);
            }
        }
    }
        
    /// <summary>
    /// Handles each pair with both ids nonzero and no mapping yet for this shop. It makes sure a
    /// top-level shop category named after the group exists, sending it through WyslijKategorie
    /// under key G_{group} when absent. It does the same for a child named after the feature under
    /// key G_{group}_C_{feature}, and records the feature category in kategorie and kategorie_mapa.
    /// Any exception ends the loop and goes into errMsg, which blocks the reload.
    /// </summary>
    private void ExportGrupyCechy(BackgroundWorker bw)
    {
        int licznik = 0;
        int iloscRekordow = lGroupFeature.Count;
        emoToolKit.Eksport.kategorie kat = new emoToolKit.Eksport.kategorie("47c03eb9-48cb-4ff9-a38f-42a0d993890f", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
        kat.NewWay = true;
        try
        {
            using (ralrotro db = new ralrotro(ConnStrEmo))
            {
                foreach (var dr in lGroupFeature)
                {
                    int grupaId = dr.IdGrupy;
                    int cechaId = dr.IdCechy;
                    if (grupaId != 0 && cechaId != 0)
                    {
                        // A mapping for this group, feature and shop whose category has a positive
                        // shop id means the pair is done, and it is only logged.
                        long? kategoriaMapy = db.kategorie_mapas.Where(x => x.kat_GrupaSubiekt == grupaId &&
                                                                     x.kategorie.kat_Sklep == IdUstawienia &&
                                                                     x.km_Cecha == cechaId)
                            .Select(x => x.kategorie.kat_SklepId).FirstOrDefault();
                        if (kategoriaMapy.GetValueOrDefault() > 0)
                        {
                            if (evLog != null)
                            {
                                evLog.WriteEntry($"Istnieje mapowanie na: NazwaGrupy: {dr.NazwaGrupy} NazwaCechy: {dr.NazwaCechy}", EventType.Information);
                            }
                        }
                        else
                        {
                            long kategoriaSklepu = 0;
                            long rodzicSklepu = 0;
                            kat.IdKategoriiSklepowej = "0";
                            kat.IdRodzicaSklepowego = 0;
                            kategoriaSklepu = 0;
                            rodzicSklepu = 0;
                            // Top-level local rows named after the group; if several match, the
                            // last one's ids are used.
                            var katRodzic = db.kategorie.Where(x => x.kat_Sklep == IdUstawienia &&  x.kat_Rodzic == 0 &&
                                                                    x.kat_Nazwa == dr.NazwaGrupy).ToList();
                            if (katRodzic != null)
                            {
                                foreach (var c in katRodzic)
                                {
                                    kategoriaSklepu = c.kat_SklepId.GetValueOrDefault();
                                    rodzicSklepu = c.kat_Rodzic.GetValueOrDefault();
                                    kat.IdKategoriiSklepowej = kategoriaSklepu.ToString();
                                    kat.RodzicKategorii = rodzicSklepu.ToString();
                                }
                            }

                            // No local group row was found, so the group is sent. A success also
                            // stores a kategorie row for the group, but no mapping; only the
                            // feature category gets one.
                            if (kategoriaSklepu == 0)
                            {
                                if (kat.WyslijKategorie(dr.NazwaGrupy, $"G_{dr.IdGrupy}", string.Empty, null))
                                {
                                    int idGrupy = dr.IdGrupy;
                                    long.TryParse(kat.IdKategoriiSklepowej, out kategoriaSklepu);
                                    long.TryParse(kat.RodzicKategorii, out rodzicSklepu);
                                    if (idGrupy > 0 && kategoriaSklepu > 0)
                                    {
                                        kategorie kGrupa = new kategorie
                                        {
                                            kat_Istnieje = true,
                                            kat_Nazwa = dr.NazwaGrupy,
                                            kat_Rodzic = rodzicSklepu,
                                            kat_Sklep = IdUstawienia,
                                            kat_SklepId = kategoriaSklepu
                                        };
                                        db.SingleInsert(kGrupa);
                                    }
                                }
                                else
                                {
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry($@"{kat.ErrMsg}: {dr.NazwaGrupy}", EventType.Failure);
                                    }
                                }
                            }

                            // The group's shop id becomes the parent for the feature lookup and
                            // send. Example: group shop id 40 means the feature is sought among
                            // rows with kat_Rodzic 40. If the group was neither found nor sent,
                            // this is 0 and the search runs among top-level rows.
                            kat.IdKategoriiSklepowej = "0";
                            kat.IdRodzicaSklepowego = kategoriaSklepu;
                            rodzicSklepu = kategoriaSklepu;
                            kategoriaSklepu = 0;
                            var katPodrzedne = db.kategorie.Where(x => x.kat_Sklep == IdUstawienia && x.kat_Rodzic == rodzicSklepu &&
                                                                       x.kat_Nazwa == dr.NazwaCechy).ToList();

                            foreach (var c in katPodrzedne)
                            {
                                kategoriaSklepu = c.kat_SklepId.GetValueOrDefault();
                                rodzicSklepu = c.kat_Rodzic.GetValueOrDefault();
                                kat.IdKategoriiSklepowej = kategoriaSklepu.ToString();
                                kat.RodzicKategorii = rodzicSklepu.ToString();
                            }

                            // The feature category is already known locally, so only its mapping
                            // is added when missing.
                            if (kategoriaSklepu > 0)
                            {
                                var newKat = db.kategorie.Where(x => x.kat_SklepId == kategoriaSklepu && x.kat_Sklep == IdUstawienia)
                                    .FirstOrDefault();
                                if (newKat == null)
                                {
                                    newKat = new kategorie
                                    {
                                        kat_Istnieje = true,
                                        kat_Nazwa = dr.NazwaCechy,
                                        kat_Rodzic = rodzicSklepu,
                                        kat_Sklep = IdUstawienia,
                                        kat_SklepId = kategoriaSklepu
                                    };
                                    db.SingleInsert(newKat);
                                }

                                var mapa = db.kategorie_mapas.Where(x => x.km_Kategoria == newKat.kat_Id &&
                                                                         x.kat_GrupaSubiekt == dr.IdGrupy &&
                                                                         x.km_Cecha == dr.IdCechy).FirstOrDefault();

                                if (mapa == null)
                                {
                                    kategorie_mapa doMapy = new kategorie_mapa
                                    {
                                        kat_GrupaSubiekt = dr.IdGrupy,
                                        km_Cecha = dr.IdCechy,
                                        km_Kategoria = newKat.kat_Id
                                    };
                                    db.SingleInsert(doMapy);
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry($@"Dodanie mapa {dr.NazwaCechy}", EventType.Information);
                                    }
                                }
                            }
                            else
                            {
                                // Sends the feature with the group key as its parent key. On
                                // success it stores the new category and its mapping together.
                                if (kat.WyslijKategorie(dr.NazwaCechy, $"G_{dr.IdGrupy}_C_{dr.IdCechy}", $"G_{dr.IdGrupy}", null))
                                {
                                    int idGrupy = dr.IdGrupy;
                                    int idCechy = dr.IdCechy;
                                    long.TryParse(kat.IdKategoriiSklepowej, out kategoriaSklepu);

                                    if (idGrupy > 0 && kategoriaSklepu > 0)
                                    {
                                        kategorie kCecha = new kategorie
                                        {
                                            kat_Istnieje = true,
                                            kat_Nazwa = dr.NazwaCechy,
                                            kat_Rodzic = rodzicSklepu,
                                            kat_Sklep = IdUstawienia,
                                            kat_SklepId = kategoriaSklepu
                                        };
                                        db.SingleInsert(kCecha);

                                        kategorie_mapa doMapy = new kategorie_mapa
                                        {
                                            kat_GrupaSubiekt = idGrupy,
                                            km_Cecha = idCechy,
                                            km_Kategoria = kCecha.kat_Id
                                        };
                                        db.SingleInsert(doMapy);
                                    }
                                }
                                else
                                {
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry($@"{kat.ErrMsg}: {dr.NazwaGrupy} {dr.NazwaCechy}", EventType.Failure);
                                    }
                                }
                            }
                        }

                        // Progress counts only the pairs that passed the id check, starting at 0;
                        // the handler turns it into a percentage of lGroups.Count.
                        bw.ReportProgress(licznik, string.Format("{0} z {1}", licznik.ToString(), iloscRekordow.ToString()));
                        licznik += 1;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            errMsg = ex.Message;
        }
        finally
        {
            kat = null;
        }
    }

    /// <summary>
    /// Handles each group with a nonzero id and no mapping yet. It looks in lCategories for a
    /// top-level shop category named after the group. If one is found, it ensures a local kategorie
    /// row and a mapping with a null feature; otherwise it sends a new category under key G_{group}
    /// and stores both. Exceptions are only logged, so errMsg stays empty and the reload still
    /// runs.
    /// </summary>
    private void ExportGrupy(BackgroundWorker bw)
    {
        int licznik = 0;
        int iloscRekordow = lCategories.Count;
        emoToolKit.Eksport.kategorie kat;
        try
        {
            kat = new emoToolKit.Eksport.kategorie("4cfa899c-71b6-4a83-8e78-4751a60668d5", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
            using (ralrotro db = new ralrotro(ConnStrEmo))
            {
                    foreach (var dr in lGroups)
                    {
                        int grupaId = dr.grt_Id;
                        if (grupaId != 0)
                        {
                            int kategoria = 0;
                            // Any mapping row for this group with a positive category counts as
                            // already mapped, whatever its feature.
                            var km = db.kategorie_mapas.Where(x => x.kat_GrupaSubiekt == dr.grt_Id)
                                .FirstOrDefault();

                            if (km != null)
                            {
                                if (km.km_Kategoria != null)
                                {
                                    kategoria = (int) km.km_Kategoria;
                                }
                            }

                            if (kategoria > 0)
                            {
                                if (evLog != null)
                                {
                                    evLog.WriteEntry($@"Istnieje mapowanie na: NazwaGrupy: {dr.grt_Nazwa}", EventType.Information);
                                }
                            }
                            else
                            {
                                long kategoriaSklepu = 0;
                                kat.IdKategoriiSklepowej = "0";
                                kategoriaSklepu = 0;
                                long rodzicSklepu = 0;
                                // Matched against lCategories from the last load, not the
                                // database; with several matches the last one wins.
                                var katRodzic = lCategories.Where(a => a.Rodzic == 0 && a.Nazwa == dr.grt_Nazwa.Replace("'", "''"));
                                foreach (var c in katRodzic.ToList())
                                {
                                    kategoriaSklepu = c.Id;
                                    rodzicSklepu = c.Rodzic.GetValueOrDefault();
                                    kat.IdKategoriiSklepowej = kategoriaSklepu.ToString();
                                    kat.RodzicKategorii = rodzicSklepu.ToString();
                                }

                                if (kategoriaSklepu > 0)
                                {
                                    var newKat = db.kategorie.Where(x => x.kat_SklepId == kategoriaSklepu && x.kat_Sklep == IdUstawienia)
                                        .FirstOrDefault();
                                    if (newKat == null)
                                    {
                                        newKat = new kategorie
                                        {
                                            kat_Istnieje = true,
                                            kat_Nazwa = dr.grt_Nazwa,
                                            kat_Rodzic = rodzicSklepu,
                                            kat_Sklep = IdUstawienia,
                                            kat_SklepId = kategoriaSklepu
                                        };
                                        db.SingleInsert(newKat);
                                    }

                                    // A null feature is read as 0 here, matching how these rows
                                    // are stored with km_Cecha null.
                                    var mapa = db.kategorie_mapas.Where(x => x.km_Kategoria == newKat.kat_Id &&
                                                                             x.kat_GrupaSubiekt == dr.grt_Id &&
                                                                             (x.km_Cecha ?? 0) == 0).FirstOrDefault();
                                    if (mapa == null)
                                    {
                                        kategorie_mapa doMapy = new kategorie_mapa
                                        {
                                            kat_GrupaSubiekt = dr.grt_Id,
                                            km_Cecha = null,
                                            km_Kategoria = newKat.kat_Id
                                        };
                                        db.SingleInsert(doMapy);

                                        if (evLog != null)
                                        {
                                            evLog.WriteEntry($@"Dodanie mapy {dr.grt_Nazwa}", EventType.Information);
                                        }
                                    }
                                }
                                else
                                {
                                    // Sends the group under key G_{id}; the new shop id and parent
                                    // are read back as text from kat's properties.
                                    if (kat.WyslijKategorie(dr.grt_Nazwa, $"G_{dr.grt_Id}"))
                                    {
                                        int idGrupy = dr.grt_Id;
                                        long.TryParse(kat.IdKategoriiSklepowej, out kategoriaSklepu);
                                        long.TryParse(kat.RodzicKategorii, out rodzicSklepu);
                                        if (idGrupy > 0 && kategoriaSklepu > 0)
                                        {
                                            kategorie kGrupa = new kategorie
                                            {
                                                kat_Istnieje = true,
                                                kat_Nazwa = dr.grt_Nazwa,
                                                kat_Rodzic = rodzicSklepu,
                                                kat_Sklep = IdUstawienia,
                                                kat_SklepId = kategoriaSklepu
                                            };
                                            db.SingleInsert(kGrupa);

                                            kategorie_mapa doMapy = new kategorie_mapa
                                            {
                                                kat_GrupaSubiekt = dr.grt_Id,
                                                km_Cecha = null,
                                                km_Kategoria = kGrupa.kat_Id
                                            };
                                            db.SingleInsert(doMapy);
                                        }
                                    }
                                    else
                                    {
                                        if (evLog != null)
                                        {
                                            evLog.WriteEntry($@"{kat.ErrMsg}: {dr.grt_Nazwa}", EventType.Failure);
                                        }
                                    }
                                }
                            }

                            bw.ReportProgress(licznik, string.Format("{0} z {1}", licznik.ToString(), iloscRekordow.ToString()));
                            licznik += 1;
                        }
                    }
            }
        }
        catch (Exception ex)
        {
            if (evLog != null)
            {
                evLog.WriteEntry($@"{ex.Message}", EventType.Error);
            }
        }
        finally
        {
            kat = null;
        }
    }

    private void ExportKategorii(BackgroundWorker bw)
    {
        int licznik = 0;
        int iloscRekordow = lGroups.Count;
        emoToolKit.Eksport.kategorie kat;
        try
        {
            kat = new emoToolKit.Eksport.kategorie("4091b31f-f51a-46a1-9830-d981b4c8b73c", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
            using (ralrotro db = new ralrotro(ConnStrEmo))
            {
                foreach (var dr in lCategories)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry($@"Sprawdzanie kategorii [{dr.Nazwa}]", EventType.Debug);
                    }
                    // Reports the raw counter; the handler computes the percentage against
                    // lGroups.Count.
                    bw.ReportProgress(licznik, string.Format("{0} z {1}", licznik.ToString(), iloscRekordow.ToString()));
                    licznik += 1;
                }
            }
        }
        catch (Exception ex)
        {
            errMsg = ex.Message;
        }
    }

    /// <summary>
    /// Runs on the UI thread. ProgressPercentage carries a counter, not a percent: it is divided by
    /// lGroups.Count and scaled to two decimals. Example: counter 15 with 60 groups shows 25.00 %.
    /// With no groups the text is left unchanged.
    /// </summary>
    private void bWeksport_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        BackgroundWorker bw = (BackgroundWorker) sender;
        decimal postep = 0;
        int ilosc = lGroups.Count();
        if (ilosc > 0)
        {
            postep = Math.Round((e.ProgressPercentage / ((decimal) ilosc)) * 100, 2);
            radWaitingBar1.Text = string.Format("Wysyłanie Struktury {0} %", postep);
        }
    }

    /// <summary>
    /// On failure errMsg is shown. Otherwise bWLoad starts again so that kategorie and the tree
    /// pick up the categories the export created.
    /// </summary>
    private void bWeksport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (!string.IsNullOrEmpty(errMsg))
        {
            MessageBox.Show(this, errMsg, subiekt2sklep.Language.Tekst.s_grupa_exp_sec_list_error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else
        {
            radWaitingBar1.AssociatedControl = panel1;
            radWaitingBar1.StartWaiting();
            bWLoad.RunWorkerAsync();
        }
    }

    #endregion

    #region Drzewo kategorie

    /// <summary>
    /// Tree shortcuts: Ctrl+R expands and Ctrl+Z collapses the selected node, and Shift+Z collapses
    /// and Shift+R expands the whole tree. The Ctrl tests come first, so Ctrl+Shift+R acts on the
    /// selected node only. F8 asks for confirmation, then bulk deletes every mapping whose category
    /// belongs to this shop.
    /// </summary>
    private void tVkat_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control && e.KeyCode == Keys.R)
        {
            if (tVkat.SelectedNode != null)
            {
                tVkat.SelectedNode.ExpandAll();
            }
        }
        else if (e.Control && e.KeyCode == Keys.Z)
        {
            if (tVkat.SelectedNode != null)
            {
                tVkat.SelectedNode.Collapse();
            }
        }
        else if (e.Shift && e.KeyCode == Keys.Z)
        {
            tVkat.CollapseAll();
        }
        else if (e.Shift && e.KeyCode == Keys.R)
        {
            tVkat.ExpandAll();
        }
        else if (e.KeyCode == Keys.F8)
        {
            if (MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_grupa_delete_all_mapping, subiekt2sklep.Language.Tekst.s_sklep_question_info, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    using (ralrotro db = new ralrotro(ConnStrEmo))
                    {
                        var doUsuniecia = db.kategorie_mapas.Where(x => x.kategorie.kat_Sklep == IdUstawienia)
                            .ToList();
                        db.BulkDelete(doUsuniecia);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, subiekt2sklep.Language.Tekst.s_grupa_delete_mapping+ex.Message, subiekt2sklep.Language.Tekst.s_sklep_critical_error_info, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }

    #endregion

    #region Szukaj

    /// <summary>
    /// Clears the placeholder text Szukaj: set in InitializeComponent, but only while the box still
    /// holds exactly that text, so a typed search survives focus.
    /// </summary>
    private void txtSearch_Enter(object sender, EventArgs e)
    {
        if (txtSearch.Text == "Szukaj:")
        {
            txtSearch.Text = String.Empty;
        }
    }

    /// <summary>
    /// Same check for a mouse click, which may arrive without a new focus event.
    /// </summary>
    private void txtSearch_MouseClick(object sender, MouseEventArgs e)
    {
        if (txtSearch.Text == "Szukaj:")
        {
            txtSearch.Text = String.Empty;
        }
    }

    /// <summary>
    /// Runs on every text change. First every node is uncolored and collapsed. Then, for a
    /// non-empty text, matches are highlighted and each top-level node is expanded when
    /// FindRecursive found a match beneath it. Top-level nodes are compared with case-sensitive
    /// Contains, while FindRecursive ignores case.
    /// </summary>
    private void txtSearch_TextChanged(object sender, EventArgs e)
    {
        var tn = tVkat.Nodes;
        foreach (RadTreeNode node in tn)
        {
            node.BackColor = originalNodeColor;
            node.Collapse();
            ClearRecursive(node);
        }

        if (!string.IsNullOrEmpty(txtSearch.Text))
        {
            foreach (RadTreeNode node in tn)
            {
                if (node.Text.Contains(txtSearch.Text))
                {
                    node.BackColor = Color.Yellow;
                }
                // Expansion depends only on matches below, not on the top-level node's own match.
                node.Expanded = FindRecursive(node);
            }
        }
    }

    /// <summary>
    /// Marks every descendant whose text contains the search text, ignoring case. It returns true
    /// when any descendant matched. Branches holding a match at any depth below are expanded,
    /// and others are collapsed.
    /// </summary>
    private bool FindRecursive(RadTreeNode treeNode)
    {
        bool success = false;
        bool successor = false;

        foreach (RadTreeNode node in treeNode.Nodes)
        {
            bool found = false;

            if (node.Text.ToLower().Contains(txtSearch.Text.ToLower()))
            {
                node.BackColor = Color.Yellow;
                found = true;
                success = true;
            }
            else
            {
                node.BackColor = originalNodeColor;
            }

            // Example: "Shoes" under "Men" matching "sho" expands Men. A node that matches itself
            // is also expanded when it has children, even if none of them match. Leaves keep the
            // state set by the reset.
            if (node.Nodes != null && node.Nodes.Count > 0)
            {
                successor = FindRecursive(node);
                if (found || successor)
                {
                    found = true;
                    success = true;
                    node.Expanded = true;
                }
                else
                {
                    node.Expanded = false;
                }
            }
        }
        return success;
    }

    /// <summary>
    /// Depth-first reset of color and collapse for every descendant of treeNode; the caller handles
    /// the node itself.
    /// </summary>
    private void ClearRecursive(RadTreeNode treeNode)
    {
        foreach (RadTreeNode node in treeNode.Nodes)
        {
            node.BackColor = originalNodeColor;
            node.Collapse();
            ClearRecursive(node);
        }
    }

    #endregion

    /// <summary>
    /// Opens s_mapowanie modally with the same connection strings, ids and log. It hands over the
    /// current lCategories list instance, not a copy.
    /// </summary>
    private void butCheckMapowania_Click(object sender, EventArgs e)
    {
        s_mapowanie mapowanie = new s_mapowanie(ConnStr, ConnStrEmo);
        mapowanie.lCategories = lCategories;
        mapowanie.evLog = evLog;
        mapowanie.IdProgramu = IdProgramu;
        mapowanie.IdUstawienia = IdUstawienia;
        mapowanie.ShowDialog(this);
    }

    /// <summary>
    /// components holds the context menu, so disposing it before the base form releases that menu.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Creates the controls and wires the handlers. Other code relies on several settings here: the
    /// grid columns named ID, GroupId and FeatureId read by the delete handler, and
    /// WorkerReportsProgress on bWeksport, which ReportProgress requires. The group, feature and
    /// category controls start hidden, as does txtKatIdSubiekt with text 0. txtSearch starts with
    /// the placeholder the search handlers compare against.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
        this.panel1 = new Telerik.WinControls.UI.RadPanel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.rLCTree = new Telerik.WinControls.UI.RadLayoutControl();
        this.tVkat = new Telerik.WinControls.UI.RadTreeView();
        this.txtSearch = new Telerik.WinControls.UI.RadButtonTextBox();
        this.layoutControlItem1 = new Telerik.WinControls.UI.LayoutControlItem();
        this.layoutControlItem2 = new Telerik.WinControls.UI.LayoutControlItem();
        this.butCheckMapowania = new Telerik.WinControls.UI.RadButton();
        this.butExport = new Telerik.WinControls.UI.RadButton();
        this.panel2 = new Telerik.WinControls.UI.RadPanel();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.txKatId = new Telerik.WinControls.UI.RadTextBox();
        this.txtKatIdSubiekt = new Telerik.WinControls.UI.RadTextBox();
        this.cBCecha = new Telerik.WinControls.UI.RadDropDownList();
        this.lbCecha = new Telerik.WinControls.UI.RadLabel();
        this.lbKategoria = new Telerik.WinControls.UI.RadLabel();
        this.txtKat = new Telerik.WinControls.UI.RadTextBox();
        this.lbGrupa = new Telerik.WinControls.UI.RadLabel();
        this.cbKategoria = new Telerik.WinControls.UI.RadDropDownList();
        this.lbKategoriaNavi = new Telerik.WinControls.UI.RadLabel();
        this.cbGrupa = new Telerik.WinControls.UI.RadDropDownList();
        this.butDodaj = new Telerik.WinControls.UI.RadButton();
        this.lbIdentyfikator = new Telerik.WinControls.UI.RadLabel();
        this.label3 = new Telerik.WinControls.UI.RadLabel();
        this.radPanel1 = new Telerik.WinControls.UI.RadPanel();
        this.dGVmapa = new Telerik.WinControls.UI.RadGridView();
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.usuńMapowanieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.bWLoad = new System.ComponentModel.BackgroundWorker();
        this.bWeksport = new System.ComponentModel.BackgroundWorker();
        this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
        this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
        this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
        this.dotsSpinnerWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
        this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
        ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
        this.panel1.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.rLCTree)).BeginInit();
        this.rLCTree.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tVkat)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.butCheckMapowania)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.butExport)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
        this.panel2.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txKatId)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtKatIdSubiekt)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cBCecha)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbCecha)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbKategoria)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtKat)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbGrupa)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbKategoria)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbKategoriaNavi)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbGrupa)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.butDodaj)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbIdentyfikator)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).BeginInit();
        this.radPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dGVmapa)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dGVmapa.MasterTemplate)).BeginInit();
        this.contextMenuStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Controls.Add(this.tableLayoutPanel1);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Margin = new System.Windows.Forms.Padding(5);
        this.panel1.Size = new System.Drawing.Size(1163, 546);
        this.panel1.TabIndex = 0;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 2;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel1.Controls.Add(this.rLCTree, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.butCheckMapowania, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this.butExport, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.radPanel1, 1, 1);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(5);
        this.tableLayoutPanel1.RowCount = 3;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 305F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(1163, 546);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // rLCTree
        // 
        this.rLCTree.Controls.Add(this.tVkat);
        this.rLCTree.Controls.Add(this.txtSearch);
        this.rLCTree.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rLCTree.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
        this.rLCTree.Location = new System.Drawing.Point(5, 5);
        this.rLCTree.Margin = new System.Windows.Forms.Padding(5);
        this.tableLayoutPanel1.SetRowSpan(this.rLCTree, 2);
        this.rLCTree.Size = new System.Drawing.Size(571, 466);
        this.rLCTree.TabIndex = 5;
        // 
        // tVkat
        // 
        this.tVkat.ItemHeight = 31;
        this.tVkat.LineWidth = 1.5625F;
        this.tVkat.Location = new System.Drawing.Point(3, 38);
        this.tVkat.Margin = new System.Windows.Forms.Padding(5);
        this.tVkat.Size = new System.Drawing.Size(565, 425);
        this.tVkat.SpacingBetweenNodes = -1;
        this.tVkat.TabIndex = 0;
        this.tVkat.TreeIndent = 31;
        this.tVkat.NodeMouseClick += new Telerik.WinControls.UI.RadTreeView.TreeViewEventHandler(this.tVkat_NodeMouseClick);
        this.tVkat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tVkat_KeyDown);
        // 
        // txtSearch
        // 
        this.txtSearch.Location = new System.Drawing.Point(3, 2);
        this.txtSearch.Margin = new System.Windows.Forms.Padding(5);
        this.txtSearch.Size = new System.Drawing.Size(565, 32);
        this.txtSearch.TabIndex = 3;
        this.txtSearch.Text = "Szukaj:";
        this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
        this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
        this.txtSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearch_MouseClick);
        // 
        // layoutControlItem1
        // 
        this.layoutControlItem1.AssociatedControl = this.tVkat;
        this.layoutControlItem1.Bounds = new System.Drawing.Rectangle(0, 35, 571, 431);
        this.layoutControlItem1.Text = "";
        // 
        // layoutControlItem2
        // 
        this.layoutControlItem2.AssociatedControl = this.txtSearch;
        this.layoutControlItem2.Bounds = new System.Drawing.Rectangle(0, 0, 571, 35);
        this.layoutControlItem2.ControlVerticalAlignment = Telerik.WinControls.UI.RadVerticalAlignment.Top;
        // 
        // butCheckMapowania
        // 
        this.butCheckMapowania.Location = new System.Drawing.Point(585, 480);
        this.butCheckMapowania.Margin = new System.Windows.Forms.Padding(4);
        this.butCheckMapowania.Size = new System.Drawing.Size(245, 60);
        this.butCheckMapowania.TabIndex = 6;
        this.butCheckMapowania.Click += new System.EventHandler(this.butCheckMapowania_Click);
        // 
        // butExport
        // 
        this.butExport.Location = new System.Drawing.Point(5, 481);
        this.butExport.Margin = new System.Windows.Forms.Padding(5);
        this.butExport.Size = new System.Drawing.Size(211, 60);
        this.butExport.TabIndex = 3;
        this.butExport.Click += new System.EventHandler(this.butExport_Click);
        // 
        // panel2
        // 
        this.panel2.Controls.Add(this.tableLayoutPanel2);
        this.panel2.Controls.Add(this.label3);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panel2.Location = new System.Drawing.Point(586, 5);
        this.panel2.Margin = new System.Windows.Forms.Padding(5);
        this.panel2.Size = new System.Drawing.Size(572, 295);
        this.panel2.TabIndex = 1;
        // 
        // tableLayoutPanel2
        // 
        this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanel2.ColumnCount = 2;
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 24.47552F));
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75.52448F));
        this.tableLayoutPanel2.Controls.Add(this.txKatId, 1, 0);
        this.tableLayoutPanel2.Controls.Add(this.txtKatIdSubiekt, 0, 5);
        this.tableLayoutPanel2.Controls.Add(this.cBCecha, 1, 4);
        this.tableLayoutPanel2.Controls.Add(this.lbCecha, 0, 4);
        this.tableLayoutPanel2.Controls.Add(this.lbKategoria, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this.txtKat, 1, 1);
        this.tableLayoutPanel2.Controls.Add(this.lbGrupa, 0, 2);
        this.tableLayoutPanel2.Controls.Add(this.cbKategoria, 1, 3);
        this.tableLayoutPanel2.Controls.Add(this.lbKategoriaNavi, 0, 3);
        this.tableLayoutPanel2.Controls.Add(this.cbGrupa, 1, 2);
        this.tableLayoutPanel2.Controls.Add(this.butDodaj, 1, 5);
        this.tableLayoutPanel2.Controls.Add(this.lbIdentyfikator, 0, 0);
        this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(8);
        this.tableLayoutPanel2.RowCount = 6;
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
        this.tableLayoutPanel2.Size = new System.Drawing.Size(572, 295);
        this.tableLayoutPanel2.TabIndex = 12;
        // 
        // txKatId
        // 
        this.txKatId.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txKatId.Location = new System.Drawing.Point(145, 5);
        this.txKatId.Margin = new System.Windows.Forms.Padding(5);
        this.txKatId.ReadOnly = true;
        this.txKatId.Size = new System.Drawing.Size(422, 28);
        this.txKatId.TabIndex = 6;
        // 
        // txtKatIdSubiekt
        // 
        this.txtKatIdSubiekt.Location = new System.Drawing.Point(5, 250);
        this.txtKatIdSubiekt.Margin = new System.Windows.Forms.Padding(5);
        this.txtKatIdSubiekt.ReadOnly = true;
        this.txtKatIdSubiekt.Size = new System.Drawing.Size(130, 35);
        this.txtKatIdSubiekt.TabIndex = 9;
        this.txtKatIdSubiekt.Text = "0";
        this.txtKatIdSubiekt.Visible = false;
        // 
        // cBCecha
        // 
        this.cBCecha.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cBCecha.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cBCecha.DropDownHeight = 250;
        this.cBCecha.EnableMouseWheel = false;
        this.cBCecha.ItemHeight = 25;
        this.cBCecha.Location = new System.Drawing.Point(145, 201);
        this.cBCecha.Margin = new System.Windows.Forms.Padding(5);
        this.cBCecha.Size = new System.Drawing.Size(422, 32);
        this.cBCecha.TabIndex = 10;
        this.cBCecha.Visible = false;
        // 
        // lbCecha
        // 
        this.lbCecha.Location = new System.Drawing.Point(5, 201);
        this.lbCecha.Margin = new System.Windows.Forms.Padding(5);
        this.lbCecha.Size = new System.Drawing.Size(37, 18);
        this.lbCecha.TabIndex = 11;
        this.lbCecha.Visible = false;
        // 
        // lbKategoria
        // 
        this.lbKategoria.Location = new System.Drawing.Point(5, 54);
        this.lbKategoria.Margin = new System.Windows.Forms.Padding(5);
        this.lbKategoria.Size = new System.Drawing.Size(67, 22);
        this.lbKategoria.TabIndex = 1;
        // 
        // txtKat
        // 
        this.txtKat.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtKat.Location = new System.Drawing.Point(145, 54);
        this.txtKat.Margin = new System.Windows.Forms.Padding(5);
        this.txtKat.ReadOnly = true;
        this.txtKat.Size = new System.Drawing.Size(422, 28);
        this.txtKat.TabIndex = 2;
        // 
        // lbGrupa
        // 
        this.lbGrupa.Location = new System.Drawing.Point(5, 103);
        this.lbGrupa.Margin = new System.Windows.Forms.Padding(5);
        this.lbGrupa.Size = new System.Drawing.Size(49, 22);
        this.lbGrupa.TabIndex = 4;
        this.lbGrupa.Visible = false;
        // 
        // cbKategoria
        // 
        this.cbKategoria.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cbKategoria.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cbKategoria.DropDownHeight = 250;
        this.cbKategoria.ItemHeight = 25;
        this.cbKategoria.Location = new System.Drawing.Point(145, 152);
        this.cbKategoria.Margin = new System.Windows.Forms.Padding(5);
        this.cbKategoria.Size = new System.Drawing.Size(422, 32);
        this.cbKategoria.TabIndex = 8;
        this.cbKategoria.Visible = false;
        // 
        // lbKategoriaNavi
        // 
        this.lbKategoriaNavi.Location = new System.Drawing.Point(5, 152);
        this.lbKategoriaNavi.Margin = new System.Windows.Forms.Padding(5);
        this.lbKategoriaNavi.Size = new System.Drawing.Size(67, 22);
        this.lbKategoriaNavi.TabIndex = 7;
        this.lbKategoriaNavi.Visible = false;
        // 
        // cbGrupa
        // 
        this.cbGrupa.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.cbGrupa.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cbGrupa.DropDownHeight = 250;
        this.cbGrupa.ItemHeight = 25;
        this.cbGrupa.Location = new System.Drawing.Point(145, 103);
        this.cbGrupa.Margin = new System.Windows.Forms.Padding(5);
        this.cbGrupa.MaxDropDownItems = 8;
        this.cbGrupa.Size = new System.Drawing.Size(422, 32);
        this.cbGrupa.TabIndex = 3;
        this.cbGrupa.Visible = false;
        // 
        // butDodaj
        // 
        this.butDodaj.Location = new System.Drawing.Point(145, 250);
        this.butDodaj.Margin = new System.Windows.Forms.Padding(5);
        this.butDodaj.Size = new System.Drawing.Size(118, 40);
        this.butDodaj.TabIndex = 0;
        this.butDodaj.Click += new System.EventHandler(this.butDodaj_Click);
        // 
        // lbIdentyfikator
        // 
        this.lbIdentyfikator.Location = new System.Drawing.Point(5, 5);
        this.lbIdentyfikator.Margin = new System.Windows.Forms.Padding(5);
        this.lbIdentyfikator.Size = new System.Drawing.Size(70, 18);
        this.lbIdentyfikator.TabIndex = 12;
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(356, 56);
        this.label3.Margin = new System.Windows.Forms.Padding(5);
        this.label3.Size = new System.Drawing.Size(117, 18);
        this.label3.TabIndex = 5;
        // 
        // radPanel1
        // 
        this.radPanel1.Controls.Add(this.dGVmapa);
        this.radPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.radPanel1.Location = new System.Drawing.Point(586, 310);
        this.radPanel1.Margin = new System.Windows.Forms.Padding(5);
        this.radPanel1.Size = new System.Drawing.Size(572, 161);
        this.radPanel1.TabIndex = 4;
        // 
        // dGVmapa
        // 
        this.dGVmapa.ContextMenuStrip = this.contextMenuStrip1;
        this.dGVmapa.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dGVmapa.Location = new System.Drawing.Point(0, 0);
        this.dGVmapa.Margin = new System.Windows.Forms.Padding(30);
        this.dGVmapa.MasterTemplate.AllowAddNewRow = false;
        this.dGVmapa.MasterTemplate.AllowCellContextMenu = false;
        this.dGVmapa.MasterTemplate.AllowColumnChooser = false;
        this.dGVmapa.MasterTemplate.AllowColumnHeaderContextMenu = false;
        this.dGVmapa.MasterTemplate.AllowColumnReorder = false;
        this.dGVmapa.MasterTemplate.AllowDeleteRow = false;
        this.dGVmapa.MasterTemplate.AllowDragToGroup = false;
        this.dGVmapa.MasterTemplate.AllowRowHeaderContextMenu = false;
        gridViewTextBoxColumn1.DataType = typeof(int);
        gridViewTextBoxColumn1.FieldName = "ID";
        gridViewTextBoxColumn1.Name = "ID";
        gridViewTextBoxColumn1.ReadOnly = true;
        gridViewTextBoxColumn1.Width = 95;
        gridViewTextBoxColumn2.ReadOnly = true;
        gridViewTextBoxColumn2.Width = 150;
        gridViewTextBoxColumn3.Expression = "";
        gridViewTextBoxColumn3.IsVisible = false;
        gridViewTextBoxColumn3.ReadOnly = true;
        gridViewTextBoxColumn3.VisibleInColumnChooser = false;
        gridViewTextBoxColumn3.Width = 250;
        gridViewTextBoxColumn4.FieldName = "GroupId";
        gridViewTextBoxColumn4.Name = "GroupId";
        gridViewTextBoxColumn4.ReadOnly = true;
        gridViewTextBoxColumn4.Width = 95;
        gridViewTextBoxColumn5.DataType = typeof(int);
        gridViewTextBoxColumn5.FieldName = "FeatureId";
        gridViewTextBoxColumn5.Name = "FeatureId";
        gridViewTextBoxColumn5.ReadOnly = true;
        gridViewTextBoxColumn5.VisibleInColumnChooser = false;
        gridViewTextBoxColumn5.Width = 95;
        gridViewTextBoxColumn6.ReadOnly = true;
        gridViewTextBoxColumn6.Width = 150;
        gridViewTextBoxColumn7.ReadOnly = true;
        gridViewTextBoxColumn7.Width = 150;
        this.dGVmapa.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewTextBoxColumn4,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6,
            gridViewTextBoxColumn7});
        this.dGVmapa.MasterTemplate.EnableFiltering = true;
        this.dGVmapa.MasterTemplate.EnableGrouping = false;
        this.dGVmapa.MasterTemplate.ViewDefinition = tableViewDefinition1;
        this.dGVmapa.ShowGroupPanel = false;
        this.dGVmapa.Size = new System.Drawing.Size(572, 161);
        this.dGVmapa.TabIndex = 11;
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
        this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usuńMapowanieToolStripMenuItem});
        this.contextMenuStrip1.Size = new System.Drawing.Size(167, 26);
        // 
        // usuńMapowanieToolStripMenuItem
        // 
        this.usuńMapowanieToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
        this.usuńMapowanieToolStripMenuItem.Click += new System.EventHandler(this.usuńMapowanieToolStripMenuItem_Click);
        // 
        // bWLoad
        // 
        this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
        this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
        // 
        // bWeksport
        // 
        this.bWeksport.WorkerReportsProgress = true;
        this.bWeksport.WorkerSupportsCancellation = true;
        this.bWeksport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWeksport_DoWork);
        this.bWeksport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bWeksport_ProgressChanged);
        this.bWeksport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWeksport_RunWorkerCompleted);
        // 
        // radWaitingBar1
        // 
        this.radWaitingBar1.Location = new System.Drawing.Point(431, 226);
        this.radWaitingBar1.ShowText = true;
        this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
        this.radWaitingBar1.TabIndex = 2;
        this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
        this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
        this.radWaitingBar1.WaitingSpeed = 100;
        ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingIndicatorSize = new System.Drawing.Size(150, 100);
        ((Telerik.WinControls.UI.RadWaitingBarElement)(this.radWaitingBar1.GetChildAt(0))).WaitingSpeed = 100;
        ((Telerik.WinControls.UI.WaitingBarSeparatorElement)(this.radWaitingBar1.GetChildAt(0).GetChildAt(0).GetChildAt(0))).Dash = false;
        // 
        // dotsSpinnerWaitingBarIndicatorElement1
        // 
        this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
        this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
        // 
        // s_grupa
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1163, 546);
        this.Controls.Add(this.radWaitingBar1);
        this.Controls.Add(this.panel1);
        this.Load += new System.EventHandler(this.s_grupa_Load);
        ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
        this.panel1.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.rLCTree)).EndInit();
        this.rLCTree.ResumeLayout(false);
        this.rLCTree.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tVkat)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtSearch)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.butCheckMapowania)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.butExport)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txKatId)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtKatIdSubiekt)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cBCecha)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbCecha)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbKategoria)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtKat)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbGrupa)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbKategoria)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbKategoriaNavi)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbGrupa)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.butDodaj)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.lbIdentyfikator)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.radPanel1)).EndInit();
        this.radPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dGVmapa.MasterTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dGVmapa)).EndInit();
        this.contextMenuStrip1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
    }

    #endregion
}
