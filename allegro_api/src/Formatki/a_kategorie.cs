/*
 * Maps Allegro categories to categories, groups or features from a second database and stores each
 * mapping in allegro_category_map with a default price list, template, price tier and Buy-Now
 * tier. The form's Load event starts bWLoad, which syncs shipping rates, loads lookup lists and
 * the Allegro category tree, and runs the queries for the other database. Its completion handler
 * then binds everything to the controls on the UI thread. Clicking a tree node fills the category
 * fields and reloads the grid. Adding, deleting and grid edits write to the database straight
 * away. bWSearch builds a filtered copy of the tree from the already loaded lCategories.
 */
using allegro_api.Formatki.Allegro;
using allegro_api.Models;
using allegro_api.Models.Helpers;
using allegro_api.obiekty.Allegro;
using bralaVik;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get.Query;
using emoToolKit.Eksport;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.IdNameScheme;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki
{
    public partial class a_kategorie : RadForm
    {
        /// <summary>
        /// Chooses between hierarchical categories (the AllegroGrupyTree query, KOD_TREE codes and
        /// the katERPTreeNode picker) and flat groups (the AllegroGrupy query and a plain combo
        /// list); bWLoad_DoWork, DodajMape, ZaladujMape and the Load handler all branch on it.
        /// </summary>
        public bool KatTree { get; set; }
        /// <summary>
        /// bWLoad_DoWork clears this at the start and sets it to a generic message when any of its
        /// three stages failed; the details go only to evLog. The node-click handler also sets it
        /// when it fails.
        /// </summary>
        public string ErrMsg { get; private set; }
        public int FirmaId { get; set; }
        public int IdUstawienia { get; set; }
        public int IdProgramu { get; set; }
        /// <summary>
        /// Formatted straight into the warehouse and group SQL text, so it must be set before the
        /// form loads.
        /// </summary>
        public int MagazynId { get; set; }
        /// <summary>
        /// Id of the category picked in the tree dialog, or 0 when the dialog returned "0".
        /// DodajMape uses it as akm_Mapa in the KatTree branch and the distributor branch.
        /// </summary>
        public int MapaId { get; set; }
        private int firmaId = 0;
        /// <summary>
        /// Set by btnLadowanie_Click and read by bWLoad_DoWork. When true, every allegro_categories
        /// row is bulk-deleted before the download; the worker resets it afterwards.
        /// </summary>
        private bool usunKategorie = false;
        /// <summary>
        /// Set by btnLadowanie_Click to force a fresh category download in bWLoad_DoWork without
        /// deleting the table first.
        /// </summary>
        private bool sprawdzKategorie = false;
        /// <summary>
        /// Captured from the root node after a load; FindRecursive paints every non-matching node
        /// with it.
        /// </summary>
        private Color originalNodeColor;
        private HelpProvider helpProvider;
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        public string ConnStrEmo { get; set; }
        /// <summary>
        /// Root of the full Allegro tree. bWLoad_DoWork builds it while it is still detached, and
        /// bWLoad_RunWorkerCompleted attaches it to rTVCategories on the UI thread.
        /// </summary>
        RadTreeNode katTreeNode = new RadTreeNode("Kategorie");
        /// <summary>
        /// Root of the filtered tree. bWSearch_DoWork builds it and bWSearch_RunWorkerCompleted
        /// attaches it to the control.
        /// </summary>
        RadTreeNode katTreeNodeSearch = new RadTreeNode("Kategorie");
        /// <summary>
        /// Root of the category tree from the other database, built in bWLoad_DoWork and handed to
        /// the a_kategorie_drzewko picker in cbGrupa_DropDown2.
        /// </summary>
        RadTreeNode katERPTreeNode = new RadTreeNode("Kategorie");
        /// <summary>
        /// Flat list of Allegro categories linked by Parent ids; top-level entries have Parent "0",
        /// which is where rekurencja starts.
        /// </summary>
        private List<AllegroKategorieViewModel> lCategories = new List<AllegroKategorieViewModel>();
        /// <summary>
        /// Rows currently bound to dGVmapa; ZaladujMape replaces the list and fills in each row's
        /// Path.
        /// </summary>
        private List<MapCategories> lMaps = new List<MapCategories>();
        /// <summary>
        /// All maps of the current shop (IdUstawienia); rekurencja counts them per category to add
        /// "(n)" to the node text.
        /// </summary>
        private List<allegro_category_map> lAllMaps = new List<allegro_category_map>();
        /// <summary>
        /// Its contents depend on AppName: flat groups, tree categories with KOD_TREE and POZIOM,
        /// or distributor categories with Rodzic and Dystrybutor. It feeds the combos and the tree
        /// builders.
        /// </summary>
        private List<Group> lERPCategories = new List<Group>();
        private List<allegro_szablony> lTempaltes = new List<allegro_szablony>();
        private List<allegro_cenniki> lPriceList = new List<allegro_cenniki>();
        private List<State2> lPriceTier = new List<State2>();
        /// <summary>
        /// Filled by the same query as lPriceTier but kept as a separate list. WinForms shares the
        /// current position between controls bound to one list on a form, so cBPoziomCenowy and
        /// cbKupTeraz would otherwise always show the same selection.
        /// </summary>
        private List<State2> lPriceTierNow = new List<State2>();
        private List<State> lAttributes = new List<State>();
        private List<State> lWarehouses = new List<State>();
        /// <summary>
        /// Copy of txtSearchBox.Text taken on the UI thread, so bWSearch_DoWork never reads the
        /// control from its worker thread.
        /// </summary>
        private string SearchBox = string.Empty;
        /// <summary>
        /// One mapping that DodajMape will insert: CategoryId becomes akm_Mapa and CechaId becomes
        /// akm_MapaCecha, where 0 means no feature (or, in the "s2s" feature-only case, no group).
        /// </summary>
        public class MapaCategory
        {
            public int CategoryId { get; set; }
            public int CechaId { get; set; }
        }
        /// <summary>
        /// Row shape for the SqlQuery&lt;Group&gt; calls, so the query column aliases must match
        /// these property names. Each AppName's query fills only some of the properties; the others
        /// stay null.
        /// </summary>
        public class Group
        {
            public int Id { get; set; }
            public string Nazwa { get; set; }
            public int? ID_KATEGORII_TREE { get; set; }
            public string KOD_TREE { get; set; }
            public int? POZIOM { get; set; }
            public int? Dystrybutor { get; set; }
            public int? Rodzic { get; set; }
            public bool? Eksport { get; set; } = false;
        }

        /// <summary>
        /// Tag of the node clicked last; "0" belongs to the root node.
        /// </summary>
        private string kategoriaId = "0";

        private readonly string ConnStr;
        private readonly string AppName;
        private readonly string EmoBaza;
        private readonly string ERPBaza;

        /// <summary>
        /// ConnStr reaches the database that also holds the other program's tables (ERP queries and
        /// ZaladujMape), while the allegro tables are reached through the ConnStrEmo property.
        /// ConnStrEmo, uAllegro, IdUstawienia, FirmaId, MagazynId, IdProgramu and KatTree must all
        /// be set before Show, because the Load handler starts bWLoad at once.
        /// </summary>
        public a_kategorie(string connStr, string appName, string emoBaza, string erpBaza)
        {
            InitializeComponent();
            ToolTip();

            ConnStr = connStr;
            AppName = appName;
            EmoBaza = emoBaza;
            ERPBaza = erpBaza;
        }

        /// <summary>
        /// Gives each label and its input the same hint text, so hovering either one explains the
        /// field.
        /// </summary>
        private void ToolTip()
        {
            toolTip.SetToolTip(label3, "Określa identyfikator kategorii Allegro");
            toolTip.SetToolTip(txtKatId, "Określa identyfikator kategorii Allegro");
            toolTip.SetToolTip(label1, "Określa nazwę kategorii Allegro");
            toolTip.SetToolTip(txtKat, "Określa nazwę kategorii Allegro");
            toolTip.SetToolTip(lbCennik, "Określa domyślny cennik dostaw jaki zostanie przypisany do mapowania");
            toolTip.SetToolTip(cbCennik, "Określa domyślny cennik dostaw jaki zostanie przypisany do mapowania");
            toolTip.SetToolTip(lbSzablon, "Określa domyślny szablon opisu jaki zostanie przypisany do mapowania");
            toolTip.SetToolTip(cbSzablon, "Określa domyślny szablon opisu jaki zostanie przypisany do mapowania");
            toolTip.SetToolTip(lbGrupa, "Określa grupę produktową dla której robimy mapowanie");
            toolTip.SetToolTip(cbGrupa, "Określa grupę produktową dla której robimy mapowanie");
            toolTip.SetToolTip(lbPoziomCenowy, "Określa jaki poziom cenowy zostanie domyślnie przypisany do mapowania");
            toolTip.SetToolTip(cBPoziomCenowy, "Określa jaki poziom cenowy zostanie domyślnie przypisany do mapowania");
            toolTip.SetToolTip(lbKupTeraz, "Określa jaki poziom cenowy zostanie przypisany dla opcji KupTeraz na Allegro do mapowania");
            toolTip.SetToolTip(cbKupTeraz, "Określa jaki poziom cenowy zostanie przypisany dla opcji KupTeraz na Allegro do mapowania");
            toolTip.SetToolTip(butDodaj, "Opcja dodaje mapowanie do bazy programu");
            toolTip.SetToolTip(btnLadowanie, "Opcja pobiera kategorie Allegro do bazy programu");
            toolTip.SetToolTip(butCheckMapowania, "Opcja sprawdza mapowanie. Uwaga: należy ją wykonać po każdym dodanym mapowaniu, gdzie następnie musimy pobrać wymagane parametry dla kategorii.");         
        }

        /// <summary>
        /// Cancels closing while either worker runs, because their completion handlers write into
        /// this form's controls.
        /// </summary>
        private void a_kategorie_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((bWKat != null && bWKat.IsBusy == true) || (bWLoad != null && bWLoad.IsBusy == true))
            {
                e.Cancel = true;
                MessageBox.Show(this, "Proszę o chwilę cierpliwości. Program pracuje w tle.", "Proszę o chwilkę ...", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens a_mapowanie as a non-modal MDI sibling that shares this form's connection strings
        /// and settings; it is the follow-up step after adding mappings.
        /// </summary>
        private void butCheckMapowania_Click(object sender, EventArgs e)
        {
            a_mapowanie okno = new a_mapowanie(ConnStr, AppName, EmoBaza, ERPBaza, ConnStrEmo);
            okno.uAllegro = uAllegro;
            okno.KatTree = KatTree;
            okno.IdUstawienia = IdUstawienia;
            okno.MagazynId = MagazynId;
            okno.FirmaId = FirmaId;
            okno.IdProgramu = IdProgramu;
            okno.MdiParent = this.MdiParent;
            okno.Show();
        }

        /// <summary>
        /// Attached to cbGrupa.DropDown only for tree-based selection. It opens the modal
        /// a_kategorie_drzewko over katERPTreeNode and shows the result as the combo's only item.
        /// When the dialog returns Id "0", the placeholder -1 is shown and MapaId becomes 0. For
        /// example, Id "125" sets MapaId to 125; an Id that does not parse also gives 0.
        /// </summary>
        private void cbGrupa_DropDown2(object sender, EventArgs e)
        {
            (sender as ComboBox).Height = 1;
            a_kategorie_drzewko okno = new a_kategorie_drzewko(katERPTreeNode);
            okno.AppEmo = this.AppName;
            okno.ShowDialog();
            if (okno.Id == "0")
            {
                cbGrupa.DataSource = new List<Group> { new Group { Id = -1, Nazwa = "Wybierz kategorię" } };
                cbGrupa.SelectedValue = -1;
                MapaId = 0;
            }
            else
            {
                int output = 0;
                int.TryParse(okno.Id, out output);
                MapaId = output;
                // Replacing the DataSource with a single entry makes the combo show the picked
                // name, and SelectedValue then equals MapaId.
                cbGrupa.DataSource = new List<Group> { new Group { Id = MapaId, Nazwa = okno.Nazwa } };
                cbGrupa.SelectedValue = MapaId;
            }
            okno = null;
        }

        /// <summary>
        /// Starts bWLoad first and then sets up help and each AppName's layout while the worker
        /// runs. The controls are bound later in bWLoad_RunWorkerCompleted.
        /// </summary>
        private void a_kategorie_Load(object sender, EventArgs e)
        {
            // The include-subcategories option is shown only for this AppName; DodajMape reads it
            // only in this AppName's KatTree branch.
            chkAddCategory.Visible = (AppName == "Wapro2sklep");

            radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            bWLoad.RunWorkerAsync();

            helpProvider = new HelpProvider();
            helpProvider.HelpNamespace = "help.chm";
            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            helpProvider.SetHelpKeyword(this, "allegro_mapowanie.htm");
            switch (AppName)
            {
                // For "s2s" a group combo is shown here; the feature combo cBCecha is made visible
                // later, in bWLoad_RunWorkerCompleted.
                case "s2s":
                    cbGrupa.Visible = true;
                    lbGrupa.Visible = true;
                    lbGrupa.Text = "Grupa produktowa";
                    cbGrupa2.Visible = false;
                    lbGrupa2.Visible = false;
                    cbMagazyny.Visible = false;
                    lbMagazyn.Visible = false;
                    break;
                // The KatTree-aware AppName: when KatTree is set, groups are picked through the
                // tree dialog (cbGrupa plus cbGrupa_DropDown2); otherwise they come from the flat
                // cbGrupa2 list.
                case "Wapro2sklep":
                    lbMagazyn.Text = "Magazyn";
                    lbMagazyn.Visible = true;
                    cBCecha.Visible = false;
                    lbCecha.Visible = false;
                    if (KatTree)
                    {
                        cbGrupa.Visible = true;
                        lbGrupa.Visible = true;
                        lbGrupa.Text = "Kategorie Wapro";
                        cbGrupa2.Visible = false;
                        lbGrupa2.Visible = false;
                        cbGrupa.DropDown += cbGrupa_DropDown2;
                    }
                    else
                    {
                        cbGrupa.Visible = false;
                        lbGrupa.Visible = false;
                        lbGrupa2.Text = "Kategorie asortymentowe";
                        cbGrupa2.Visible = true;
                        lbGrupa2.Visible = true;
                    }
                    break;
                // The distributor AppName always picks through the tree dialog, whose tree
                // rekurencjaA2C builds per distributor.
                case "Action2osCommerce":
                    lbMagazyn.Text = "Magazyn";
                    lbMagazyn.Visible = false;
                    cbMagazyny.Visible = false;
                    cBCecha.Visible = false;
                    lbCecha.Visible = false;
                    cbGrupa.Visible = true;
                    lbGrupa.Visible = true;
                    lbGrupa.Text = "Kategorie";
                    cbGrupa2.Visible = false;
                    lbGrupa2.Visible = false;
                    cbGrupa.DropDown += cbGrupa_DropDown2;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Answering Yes to the delete question skips the second question, so only one flag is set
        /// per click. The tree is cleared at once and refilled by bWLoad_RunWorkerCompleted.
        /// </summary>
        private void btnLadowanie_Click(object sender, EventArgs e)
        {
            rTVCategories.Nodes.Clear();
            sprawdzKategorie = false;
            usunKategorie = false;
            if (MessageBox.Show(this, "Czy chcesz usunąć obecne kategorie z bazy?", "Usuwanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                usunKategorie = true;
            }
            else if (MessageBox.Show(this, "Czy chcesz ponownie pobrać kategorie z allegro?", "Sprawdzanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                sprawdzKategorie = true;
            }

            // A second load is refused while one runs, because RunWorkerAsync on a busy
            // BackgroundWorker throws.
            if (!bWLoad.IsBusy)
            {
                radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
                radWaitingBar1.AssociatedControl = panel;
                radWaitingBar1.StartWaiting();
                bWLoad.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show(this, "Proszę czekać. Trwa pobieranie kategorii...", "Czekać", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void butDodaj_Click(object sender, EventArgs e)
        {
            DodajMape();
        }
        /// <summary>
        /// Runs every check before stopping, so the user may get several messages in a row; pass
        /// set to true blocks the insert. It then collects MapaCategory entries for the current
        /// AppName, inserts each one not already stored for this shop and Allegro category, and
        /// reloads the grid. Any exception, including a combo with no selection, ends up in the
        /// error box.
        /// </summary>
        private void DodajMape()
        {
            int mapa;
            string kat_Id;
            try
            {
                kat_Id = txtKatId.Text;
                mapa = 0;
                int cecha;
                List<MapaCategory> xMapaCategory = new List<MapaCategory>();
                int szablon = 0;
                int cennik = 0;
                // TryParse leaves 0 for text that does not parse. The placeholder entries added in
                // bWLoad_DoWork have id 0, so 0 means nothing was chosen.
                int.TryParse(cbCennik.SelectedValue.ToString(), out cennik);
                int.TryParse(cbSzablon.SelectedValue.ToString(), out szablon);
                bool pass = false;

                // "0" is the Tag of the root node, so clicking the root alone does not count as
                // picking a category.
                if (kat_Id == "0")
                {
                    MessageBox.Show(this, "Proszę wybrać kategorię z Allegro przed dodaniem.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    pass = true;
                }
                if (szablon == 0)
                {
                    MessageBox.Show(this, "Proszę wybrać szablon przed dodaniem.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    pass = true;
                }
                if (cennik == 0)
                {
                    MessageBox.Show(this, "Proszę wybrać cennik przed dodaniem.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    pass = true;
                }
                // Price-tier values are compared as strings, so only the value "0" counts as not
                // chosen.
                if (cBPoziomCenowy.SelectedValue.ToString() == "0")
                {
                    MessageBox.Show(this, "Proszę wybrać cenę w polu \"Poziom cenowy\" przed dodaniem.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    pass = true;
                }
                if (cbKupTeraz.SelectedValue.ToString() == "0")
                {
                    MessageBox.Show(this, "Proszę wybrać cenę w polu \"Kup Teraz\" przed dodaniem.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    pass = true;
                }
                string textMess = string.Empty;
                string textMessSubiekt = string.Empty;
                // For "s2s" the key is a group/feature pair. Group 5 with feature 8 gives {5, 8},
                // group 5 alone gives {5, 0}, and feature 8 alone gives {0, 8}.
                if (AppName == "s2s")
                {
                    if (cBCecha.SelectedValue != null && cbGrupa.SelectedValue != null)
                    {
                        int.TryParse(cBCecha.SelectedValue.ToString(), out cecha);
                        int.TryParse(cbGrupa.SelectedValue.ToString(), out mapa);
                        xMapaCategory.Add(new MapaCategory { CategoryId = mapa, CechaId = cecha });
                        textMessSubiekt = " / Cechę lub grupę z subiekta";
                    }
                    else if (cBCecha.SelectedValue == null && cbGrupa.SelectedValue != null)
                    {
                        cecha = 0;
                        int.TryParse(cbGrupa.SelectedValue.ToString(), out mapa);
                        xMapaCategory.Add(new MapaCategory { CategoryId = mapa, CechaId = 0 });
                        textMessSubiekt = " / Grupę z subiekta";
                    }
                    else
                    {
                        mapa = 0;
                        int.TryParse(cBCecha.SelectedValue.ToString(), out cecha);
                        xMapaCategory.Add(new MapaCategory { CategoryId = 0, CechaId = cecha });
                        textMessSubiekt = " / Cechę z subiekta";
                    }
                }
                else if (AppName == "Wapro2sklep")
                {
                    if (!KatTree)
                    {
                        int.TryParse(cbGrupa2.SelectedValue.ToString(), out mapa);
                        xMapaCategory.Add(new MapaCategory { CategoryId = mapa, CechaId = 0 });
                    }
                    else
                    {
                        mapa = MapaId;
                        xMapaCategory.Add(new MapaCategory { CategoryId = mapa, CechaId = 0 });

                        // Adds every descendant of the chosen category (found by KOD_TREE prefix)
                        // as a separate mapping with the same settings.
                        if (chkAddCategory.Checked)
                        {
                            //Now get all subdirectories
                            Group kategoriaERP = lERPCategories.Where(a => a.ID_KATEGORII_TREE == mapa).FirstOrDefault();
                            if (kategoriaERP != null)
                            {
                                rekurencjaERP(kategoriaERP.KOD_TREE.Trim(), kategoriaERP.ID_KATEGORII_TREE.Value, ref xMapaCategory);
                            }
                        }

                    }
                    textMess = "Kategorię Wapro";
                }
                else if (AppName == "Action2osCommerce")
                {
                    mapa = MapaId;
                    xMapaCategory.Add(new MapaCategory { CategoryId = MapaId, CechaId = 0 });
                    textMess = "Kategorię";
                }
                // The list stays empty only when AppName matches none of the branches above.
                if (xMapaCategory.Count == 0)
                {
                    MessageBox.Show(this, $"Proszę wybrać {textMess} {textMessSubiekt} przed dodaniem.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    pass = true;
                }
                if (!pass)
                {
                    if (xMapaCategory.Count > 0)
                    {
                        foreach (MapaCategory item in xMapaCategory)
                        {
                            using (AllegroContext dc = new AllegroContext(ConnStrEmo))
                            {
                                // The same combination of group, feature, shop and Allegro
                                // category is never inserted twice. A duplicate only shows a
                                // message, and the other items are still processed.
                                if (!dc.allegro_categories_map.Where(a => a.akm_Mapa == item.CategoryId && a.akm_MapaCecha == item.CechaId && a.akm_Sklep == IdUstawienia && a.akm_Kategoria == kat_Id).Any())
                                {
                                    allegro_category_map km = new allegro_category_map();
                                    km.akm_Mapa = item.CategoryId;
                                    km.akm_MapaCecha = item.CechaId;
                                    km.akm_Cennik = cennik;
                                    km.akm_Szablon = szablon;
                                    km.akm_PoziomCenowy = cBPoziomCenowy.SelectedValue.ToString();
                                    km.akm_KupTeraz = cbKupTeraz.SelectedValue.ToString();
                                    km.akm_Sklep = IdUstawienia;
                                    km.akm_Kategoria = kat_Id;
                                    dc.SingleInsert(km);
                                }
                                else
                                {
                                    MessageBox.Show(this, "Podana mapa już istnieje", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                    }                    
                    // Reloads the grid for the same Allegro category, so new rows appear at once.
                    ZaladujMape(kat_Id, IdUstawienia);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Opis: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }        
        }

        /// <summary>
        /// Deletes each selected row by category, shop and group through UsunMape, then reloads the
        /// grid using the Kategoria value of the last selected row ("0" if no row was selected).
        /// </summary>
        private void usuńMapowanieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Czy chcesz usunąć zaznaczone wiersze?", "Usuwanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string kat = "0";
                foreach (GridViewRowInfo item in dGVmapa.SelectedRows)
                {
                    kat = item.Cells["Kategoria"].Value.ToString();
                    // Feature is not part of the delete key, so every feature mapping for that
                    // group and category is removed together.
                    UsunMape(kat, IdUstawienia, (int)item.Cells["Group"].Value);
                }
                ZaladujMape(kat, IdUstawienia);
            }
        }

        /// <summary>
        /// Deletes all maps that match shop, group and category. Errors are only logged, and the
        /// caller still reloads the grid.
        /// </summary>
        private void UsunMape(string kategoria, int sklep, int mapa)
        {
            try
            {
                using (AllegroContext dc = new AllegroContext(this.ConnStrEmo))
                {
                    var del = dc.allegro_categories_map.Where(a => a.akm_Sklep == sklep && a.akm_Mapa == mapa && a.akm_Kategoria == kategoria).ToList();

                    dc.BulkDelete(del, options => { options.BatchSize = 100; });
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas usuwania mapy kategorii. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }

        }

        /// <summary>
        /// Reads the SQL template stored under "AllegroZaladujMape" for IdProgramu. {0} becomes the
        /// ERP database name, {1} the company id and {2} a join clause that picks the tree or flat
        /// category table against allegro_categories_map. The shop and category go in as positional
        /// parameters. The query names both databases, which is why it runs on ConnStr. Errors are
        /// logged and the grid keeps its old rows.
        /// </summary>
        private void ZaladujMape(string kategoria, int sklep)
        {
            try
            {
                using (AllegroContext dc = new AllegroContext(ConnStr))
                {
                    string query = string.Format(ConfigurationManager.GetWartosc(this.IdProgramu, "AllegroZaladujMape"), this.ERPBaza, this.FirmaId.ToString(), this.KatTree ? $" {this.ERPBaza}.dbo.KATEGORIA_ARTYKULU_TREE JOIN {this.EmoBaza}.dbo.allegro_categories_map akm on (ID_KATEGORII_TREE=akm.akm_Mapa) " : $" {this.ERPBaza}.dbo.KATEGORIA_ARTYKULU JOIN {this.EmoBaza}.dbo.allegro_categories_map akm on (ID_KATEGORII=akm.akm_Mapa) ");

                    lMaps = dc.Database.SqlQuery<MapCategories>(query, new object[] { sklep, kategoria }).ToList();

                    if (lMaps != null && lMaps.Count() > 0)
                    {
                        foreach (var item in lMaps)
                        {
                            // Path is not part of the query result; it is computed from the loaded
                            // lCategories.
                            item.Path = Formatki.Allegro.a_mapowanie.GetCategoryPath(item.Kategoria, lCategories);
                        }
                    }
                    dGVmapa.DataSource = lMaps;
                    dGVmapa.BestFitColumns(BestFitColumnMode.AllCells);

                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy metodzie ładującej mapę kategorii. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }

        }

        /// <summary>
        /// Depth-first: each category whose Parent equals _rodzic becomes a node under _node, and
        /// its children are added before the node itself is attached. An exception at one level is
        /// logged and stops the remaining siblings at that level, but the callers' loops continue.
        /// </summary>
        public void rekurencja(string _rodzic, List<AllegroKategorieViewModel> lInput, ref RadTreeNode _node)
        {
            try
            {
                foreach (var dr in lInput.Where(a => a.Parent == _rodzic))
                {
                    RadTreeNode rNode = new RadTreeNode();
                    rNode.Name = string.Format("cat_{0}", dr.Id);
                    rNode.Text = dr.Name;
                    rNode.Tag = dr.Id;

                    // A category with 3 stored maps for this shop shows as "Name (3)"; one with
                    // none shows only its name.
                    int countInMaps = lAllMaps.Where(a => a.akm_Kategoria == dr.Id).Count();
                    if (countInMaps > 0)
                    {
                        rNode.Text = string.Format("{0} ({1})", dr.Name, countInMaps);
                    }
                    else
                    {
                        rNode.Text = dr.Name;
                    }
                    rNode.Tag = dr.Id;

                    string subParent = dr.Id;
                    rekurencja(subParent, lInput, ref rNode);
                    _node.Nodes.Add(rNode);
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas ładowania kategorii do drzewka (rekurencja). Opis: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }

        }

        /// <summary>
        /// Builds the tree from fixed-width KOD_TREE codes. _ile is the length of the parent's code
        /// prefix and _subParent the POZIOM being filled. Each call goes one level deeper with _ile
        /// + 3. For example, a level-1 code "001" called with _ile 3 accepts "001004" at POZIOM 2,
        /// because its first 3 characters are "001".
        /// </summary>
        private void rekurencjaWAPRO(RadTreeNode _kat, string _rodzic, int _ile, int _subParent)
        {
            List<Group> cat = new List<Group>();
            if (_subParent == 1)
            {
                // Level 1 does not filter by _rodzic, so every POZIOM 1 row is a candidate here.
                cat = lERPCategories.Where(a => a.POZIOM == 1).ToList();
            }
            else
            {
                cat = lERPCategories.Where(a => a.POZIOM == _subParent && a.KOD_TREE.Length >= _ile && a.KOD_TREE.Substring(0, _ile).Trim() == _rodzic.Trim()).ToList();
            }

            try
            {
                foreach (var dr in cat.OrderBy(a => a.Nazwa).ToList())
                {
                    int poziom = Convert.ToInt32(dr.POZIOM);
                    // At level 1, _ile is 0, so both sides of the || need _rodzic to trim to an
                    // empty string before a node is added.
                    if (dr.KOD_TREE.Length > _ile && dr.KOD_TREE.ToString().Substring(0, _ile).Trim() == _rodzic.Trim() && _subParent == poziom || _rodzic.Trim() == string.Empty && _subParent == 1)
                    {
                        RadTreeNode radTreeNode = new RadTreeNode();
                        radTreeNode.Name = string.Format("cat_{0}", dr.ID_KATEGORII_TREE);
                        radTreeNode.Tag = dr.ID_KATEGORII_TREE.ToString();
                        radTreeNode.Text = dr.Nazwa;
                        rekurencjaWAPRO(radTreeNode, dr.KOD_TREE, (_ile + 3), (_subParent + 1));
                        _kat.Nodes.Add(radTreeNode);
                    }

                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry($"Błąd podczas ładowania kategorii do drzewka WAPRO. Drzewo: {_kat.Name}. Opis: {ex.Message}", bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        /// <summary>
        /// Adds to lista every category whose trimmed KOD_TREE is longer than _rodzic and starts
        /// with it, skipping _id itself. It then recurses from each one. Deeper descendants are
        /// therefore found more than once, and the Count check keeps each id out of lista a second
        /// time. For example, "001" collects "001002" and "001002003", and the recursion from
        /// "001002" finds "001002003" again, which is skipped.
        /// </summary>
        private void rekurencjaERP(string _rodzic, int _id, ref List<MapaCategory> lista)
        {
            try
            {
                foreach (var dr in lERPCategories.Where(a => a.ID_KATEGORII_TREE.Value != _id && a.KOD_TREE.Trim().Length > _rodzic.Length && a.KOD_TREE.Substring(0, _rodzic.Length) == _rodzic))
                {
                    int id = dr.ID_KATEGORII_TREE.Value;
                    if (lista.Where(a => a.CategoryId == id).Count() == 0)
                    {
                        lista.Add(new MapaCategory { CategoryId = id, CechaId = 0 });
                    }
                    rekurencjaERP(dr.KOD_TREE.Trim(), id, ref lista);
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry($"Błąd podczas ładowania kategorii do drzewka ERP. Rodzic: {_rodzic}. Opis: {ex.Message}", bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        /// <summary>
        /// Builds one distributor's subtree from the Rodzic links: rows with the given Rodzic and
        /// POZIOM become nodes, and the search continues with each row's Id as the new Rodzic one
        /// level deeper. The callers start at Rodzic 0 and level 1.
        /// </summary>
        private void rekurencjaA2C(int _dystrybutor, int _rodzic, int _subParent, RadTreeNode _node)
        {
            try
            {
                foreach (var dr in lERPCategories.Where(a => a.Dystrybutor == _dystrybutor && a.Rodzic == _rodzic && a.POZIOM == _subParent))
                {
                    RadTreeNode rNode = new RadTreeNode();
                    rNode.Name = string.Format("cat_{0}", dr.Id);
                    // Only for distributor id 17 does the node text include the category id in
                    // brackets; the Tag always holds the id.
                    if (_dystrybutor == 17)
                    {
                        rNode.Text = string.Format("{0} [{1}]", dr.Nazwa, dr.Id.ToString());
                    }
                    else
                    {
                        rNode.Text = dr.Nazwa;
                    }
                    rNode.Tag = dr.Id.ToString();
                    int subParent = dr.Id;
                    rekurencjaA2C(_dystrybutor, subParent, (_subParent + 1), rNode);
                    _node.Nodes.Add(rNode);
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry($"Błąd podczas ładowania kategorii do drzewka A2C. Drzewo: {_node.Name}. Opis: {ex.Message}", bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        /// <summary>
        /// Runs off the UI thread and only fills fields; the controls are bound in
        /// bWLoad_RunWorkerCompleted. Each of the three stages (shipping rates, allegro lists, ERP
        /// data) has its own try block, so a failure in one leaves the others running and sets
        /// blad, which turns into ErrMsg at the end.
        /// </summary>
        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            bool blad = false;
            this.ErrMsg = string.Empty;

            using (AllegroContext dc = new AllegroContext(this.ConnStrEmo))
            {
                try
                {
                    // GET on the Allegro REST "sale/shipping-rates" resource; each rate returned
                    // is added to or updated in allegro_cenniki for this shop.
                    ShippingRates shipList = new emoToolKit.Eksport.Shops.AllegroREST(ConnStrEmo, uAllegro, IdUstawienia, RESTApi.ApiKey, RESTApi.ClientID, RESTApi.ClientSecret, RESTApi.RedirectUri).DoRequest<ShippingRates>(IdUstawienia, "sale/shipping-rates", emoToolKit.Eksport.SendHelperREST.TypeREST.GET, null, true);
                    if (shipList != null)
                    {
                        foreach (var shipPrice in shipList.shippingRates)
                        {
                            // Rates are matched by GUID within the shop. new Guid throws for an id
                            // that is not in GUID format, and that ends the whole loop in the
                            // catch.
                            allegro_cenniki cennik = dc.allegro_cenniki.Where(a => a.cen_Sklep == IdUstawienia && a.cen_GUID == new Guid(shipPrice.id))
                                .FirstOrDefault();
                            if (cennik == null)
                            {
                                dc.SingleInsert(new allegro_cenniki
                                {
                                    cen_GUID = new Guid(shipPrice.id),
                                    cen_Nazwa = shipPrice.name,
                                    cen_Sklep = IdUstawienia
                                });
                            }
                            else
                            {
                                cennik.cen_Nazwa = shipPrice.name;
                                dc.SingleUpdate(cennik);
                            }                           
                        }
                    }
                }
                catch (Exception ex)
                {
                    blad = true;
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Ładowanie cenników allegro w kategoriach. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
                try
                {                    
                    // The id-0 placeholder comes first, so an unchanged combo reads as 0 in
                    // DodajMape's checks.
                    lTempaltes.Add(new allegro_szablony { sz_Id = 0, sz_Nazwa = " -bez wyboru- " });
                    lTempaltes.AddRange(dc.allegro_szablony.ToList());

                    lPriceList.Add(new allegro_cenniki { cen_Id = 0, cen_Nazwa = " -bez wyboru- " });
                    lPriceList.AddRange(dc.allegro_cenniki.Where(a => a.cen_Sklep == IdUstawienia).ToList());
                    lAllMaps = dc.allegro_categories_map.Where(a => a.akm_Sklep == IdUstawienia).ToList();
                    // Loads all categories into memory and GroupJoins them with this shop's maps
                    // to count mappings per category id.
                    lCategories = dc.allegro_categories.ToList().GroupJoin(dc.allegro_categories_map.Where(b => b.akm_Sklep == IdUstawienia), s => s.Id, t => t.akm_Kategoria,
                                    (s, t) => new { kat = s, countCats = t.Count() }).Select(a => new AllegroKategorieViewModel()
                                    {
                                        Id = a.kat.Id,
                                        Name = a.kat.Name,
                                        Count = a.countCats,
                                        Parent = a.kat.Parent,
                                        Path = string.Empty
                                    }).ToList();

                    // Categories are downloaded when the user asked for it or when the table is
                    // empty (first run).
                    if (usunKategorie || sprawdzKategorie || lCategories.Count == 0) //Aktualizacja czy pierwsze uruchomienie
                    {

                        if (usunKategorie)
                        {
                            // Deletes every allegro_categories row, not only this shop's, and
                            // resets the flag so later loads keep the table.
                            dc.BulkDelete(dc.allegro_categories, options => { options.BatchSize = 100; });
                            usunKategorie = false;
                        }

                        allegro_api.obiekty.Allegro.Kategorie xAkcja = new allegro_api.obiekty.Allegro.Kategorie(ConnStrEmo, AppName, IdUstawienia);
                        xAkcja.uAllegro = uAllegro;
                        List<allegro_api.Models.allegro_category> kat = xAkcja.PobierzKategorie();

                        // Keeps only the first entry for each Id, so every key appears once in the
                        // BulkMerge batch. For example, ids A, B, A become A, B.
                        foreach (var id in kat.GroupBy(a => a.Id).Where(a => a.Count() > 1).Select(a => a.Key).ToList())
                        {
                            var list = kat.Where(a => a.Id == id).ToList();
                            if (list.Count > 1)
                                for (int i = 0; i < list.Count; i++)
                                    if (i > 0)
                                        kat.Remove(list[i]);
                        }

                        if (kat.Count > 0)
                        {
                            dc.BulkMerge(kat, options => { options.BatchSize = 100; });
                        }

                        // Reread after the merge so lCategories matches the table; here the map
                        // counts come from a subquery per category.
                        lCategories = dc.allegro_categories.Select(a => new AllegroKategorieViewModel()
                        {
                            Id = a.Id,
                            Name = a.Name,
                            Count = dc.allegro_categories_map.Where(b => b.akm_Kategoria == a.Id && b.akm_Sklep == IdUstawienia).Count(),
                            Parent = a.Parent,
                            Path = string.Empty
                        }).ToList();


                    }
                }
                catch (Exception ex)
                {
                    blad = true;
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Ładowanie kategorii allegro. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
            }

            // The root's Tag "0" is what DodajMape rejects and what makes top-level categories
            // (Parent "0") its children.
            katTreeNode = new RadTreeNode();
            katTreeNode.Name = "Categories";
            katTreeNode.Text = "Kategorie Allegro";
            katTreeNode.Tag = "0";
            if (lCategories.Count > 0)
            {
                //Wyjściowa kategoria
                rekurencja("0", lCategories, ref katTreeNode);
                katTreeNode.Expanded = true;
            }

            using (AllegroContext dc = new AllegroContext(this.ConnStr))
            {
                try
                {
                    // Price-tier SQL comes from the "AllegroNazwyCen" template formatted with
                    // FirmaId; it runs twice to get two separate list instances.
                    string priceQuery = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "AllegroNazwyCen"), FirmaId);
                    lPriceTier = dc.Database.SqlQuery<State2>(priceQuery).ToList();
                    lPriceTierNow = dc.Database.SqlQuery<State2>(priceQuery).ToList();

                    // The distributor AppName loads its own categories further down, so the group
                    // queries are skipped for it.
                    if (AppName != "Action2osCommerce")
                    {
                        if (KatTree == false)
                        {
                            priceQuery = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "AllegroGrupy"), MagazynId);
                        }
                        else
                        {
                            priceQuery = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "AllegroGrupyTree"), FirmaId, MagazynId);
                        }
                        lERPCategories = dc.Database.SqlQuery<Group>(priceQuery).ToList();
                    }
                    if (AppName == "s2s")
                    {
                        // Features whose names begin with "ppwe:" are excluded. For IdProgramu 2
                        // or 7 they are read from a different table with the same column aliases.
                        priceQuery = "Select ctw_Id as [Id], ctw_Nazwa as [Name] from [sl_CechaTw] WHERE ctw_Nazwa NOT LIKE ('ppwe:%') order by ctw_Nazwa";
                        if (IdProgramu == 2 || IdProgramu == 7)
                        {
                            priceQuery = "Select Id as [Id], Nazwa as [Name] from ModelDanychContainer.CechyAsortymentu WHERE Nazwa NOT LIKE ('ppwe:%') order by Nazwa";
                        }
                        lAttributes.Add(new State { Id = 0, Name = "--brak wyboru--" });
                        lAttributes.AddRange(dc.Database.SqlQuery<State>(priceQuery).ToList());
                    }
                    else if (AppName == "Wapro2sklep")
                    {

                        // Each POZIOM 0 row becomes a top-level node with Tag 0, and
                        // rekurencjaWAPRO fills its subtree starting at prefix length 0 and level
                        // 1.
                        if (KatTree)
                        {
                            katERPTreeNode = new RadTreeNode();
                            katERPTreeNode.Name = "KategorieMain";
                            katERPTreeNode.Text = "Kategorie z programu";
                            katERPTreeNode.Tag = "0";
                            foreach (Group item in lERPCategories.Where(a => a.POZIOM == 0).ToList())
                            {
                                RadTreeNode dNode = new RadTreeNode();
                                dNode.Name = string.Format("cat_{0}", item.ID_KATEGORII_TREE);
                                dNode.Text = item.Nazwa;
                                dNode.Tag = 0;
                                rekurencjaWAPRO(dNode, item.KOD_TREE, 0, 1);
                                katERPTreeNode.Nodes.Add(dNode);
                            }
                        }
                    }
                    else if (AppName == "Action2osCommerce")
                    {
                        priceQuery = @"Select kat_Id as Id, kat_Nazwa as Nazwa, kat_Rodzic as Rodzic,kat_Poziom as POZIOM,kat_Dystrybutor as Dystrybutor,kat_Eksport as Eksport from kategorie Where kat_Sklep=@p0 Order by kat_Nazwa";
                        lERPCategories = dc.Database.SqlQuery<Group>(priceQuery, IdUstawienia).ToList();

                        // Only distributors that have categories in this shop become first-level
                        // nodes. A null distributor Id becomes 0.
                        priceQuery = "Select dyst_Id as Id, dyst_Nazwa as Name from kategorie Inner JOIN sl_dystrybutor on (dyst_Id=kat_Dystrybutor) Where kat_Sklep=@p0 Group by dyst_Id, dyst_Nazwa Order by dyst_Nazwa";
                        List<State> dystrybutor = dc.Database.SqlQuery<State>(priceQuery, IdUstawienia).ToList();
                        katERPTreeNode = new RadTreeNode();

                        katERPTreeNode.Text = "Kategorie";
                        katERPTreeNode.Tag = "0";

                        foreach (State item in dystrybutor)
                        {
                            RadTreeNode dNode = new RadTreeNode(item.Name);
                            dNode.Tag = 0;
                            int dyst = item.Id.GetValueOrDefault();
                            rekurencjaA2C(dyst, 0, 1, dNode);
                            katERPTreeNode.Nodes.Add(dNode);
                        }
                    }
                    if (AppName == "Wapro2sklep")
                    {
                        // Only the warehouses whose ids are listed in MagazynId are loaded for the
                        // selected company.
                        priceQuery = string.Format("Select cast(Id_Magazynu as int) as  [Id], Nazwa [Name]  from Magazyn where Id_Firmy={0} and Id_Magazynu in ({1}) Order by 1 ", FirmaId.ToString(), MagazynId.ToString());
                        lWarehouses = dc.Database.SqlQuery<State>(priceQuery).ToList();
                    }

                }
                catch (Exception ex)
                {
                    blad = true;
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Ładowanie danych z programu ERP. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
            }

            if (blad)
                ErrMsg = "Błąd poczas ładowania danych. Sprawdź w błędach";
        }

        /// <summary>
        /// Runs on the UI thread after bWLoad_DoWork. It swaps in the new tree, keeps the root's
        /// default colour for FindRecursive, and binds every combo and grid combo column to the
        /// lists the worker filled.
        /// </summary>
        private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            rTVCategories.Nodes.Clear();
            rTVCategories.Nodes.Add(katTreeNode);
            if (rTVCategories.Nodes.Count > 0)
            {
                originalNodeColor = rTVCategories.Nodes[0].BackColor;
            }
            // Without KatTree, flat groups go to cbGrupa for "s2s" and any other AppName, and to
            // cbGrupa2 for the KatTree-aware AppName. The distributor AppName gets a -1 prompt row
            // in front. With KatTree, only a placeholder is bound, because cbGrupa_DropDown2
            // supplies the real choice.
            if (!KatTree)
            {
                if (AppName != "Action2osCommerce" && AppName != "Wapro2sklep")
                {
                    cbGrupa.DataSource = lERPCategories;
                }
                else if (AppName == "Wapro2sklep")
                {
                    cbGrupa2.DataSource = lERPCategories;
                }
                else
                {
                    lERPCategories.Insert(0, new Group { Id = -1, Nazwa = "Wybierz kategorię końcową od Dystrybutora" });
                    cbGrupa.DataSource = lERPCategories;
                }
            }
            else
            {
                cbGrupa.DataSource = new List<Group> { new Group { Id = -1, Nazwa = "Wybierz kategorię" } };
            }
            cbGrupa.ValueMember = "Id";
            cbGrupa.DisplayMember = "Nazwa";

            cbGrupa2.ValueMember = "Id";
            cbGrupa2.DisplayMember = "Nazwa";

            cBPoziomCenowy.DataSource = lPriceTier;
            cBPoziomCenowy.ValueMember = "wartosc";
            cBPoziomCenowy.DisplayMember = "nazwa";

            cbKupTeraz.DataSource = lPriceTierNow;
            cbKupTeraz.ValueMember = "wartosc";
            cbKupTeraz.DisplayMember = "nazwa";

            // The feature combo is filled only for "s2s"; for the KatTree-aware AppName the
            // feature columns are hidden and the warehouse combo is bound.
            switch (AppName)
            {
                case "s2s":
                    cBCecha.Visible = true;
                    cBCecha.Enabled = true;
                    cBCecha.DataSource = lAttributes;
                    cBCecha.DisplayMember = "Name";
                    cBCecha.ValueMember = "Id";
                    break;
                case "Wapro2sklep":
                    dGVmapa.Columns["Feature"].IsVisible = false;
                    dGVmapa.Columns["FeatureName"].IsVisible = false;
                    dGVmapa.Columns["Group"].HeaderText = "Kategoria WAPRO";
                    dGVmapa.Columns["GroupName"].HeaderText = "Nazwa kategorii WAPRO";
                    cbMagazyny.DataSource = lWarehouses;
                    cbMagazyny.ValueMember = "Id";
                    cbMagazyny.DisplayMember = "Name";
                    break;
                default:
                    break;
            }

            cbCennik.DataSource = lPriceList;
            cbCennik.ValueMember = "cen_Id";
            cbCennik.DisplayMember = "cen_Nazwa";

            cbSzablon.DataSource = lTempaltes;
            cbSzablon.ValueMember = "sz_Id";
            cbSzablon.DisplayMember = "sz_Nazwa";

            // The grid combo columns turn stored ids and tier values into names using the same
            // lists as the form's combos. Their ValueMember types must match the cell values
            // written back in dGVmapa_RowsChanged.
            GridViewComboBoxColumn cennik = dGVmapa.Columns["Cennik"] as GridViewComboBoxColumn;
            cennik.DataSource = lPriceList;
            cennik.DisplayMember = "cen_Nazwa";
            cennik.ValueMember = "cen_Id";

            GridViewComboBoxColumn szablony = dGVmapa.Columns["Szablon"] as GridViewComboBoxColumn;
            szablony.DataSource = lTempaltes;
            szablony.DisplayMember = "sz_Nazwa";
            szablony.ValueMember = "sz_Id";

            GridViewComboBoxColumn kupTeraz = dGVmapa.Columns["KupTeraz"] as GridViewComboBoxColumn;
            kupTeraz.DataSource = lPriceTier;
            kupTeraz.DisplayMember = "nazwa";
            kupTeraz.ValueMember = "wartosc";

            GridViewComboBoxColumn poziomCenowy = dGVmapa.Columns["PoziomCenowy"] as GridViewComboBoxColumn;
            poziomCenowy.DataSource = lPriceTierNow;
            poziomCenowy.DisplayMember = "nazwa";
            poziomCenowy.ValueMember = "wartosc";

            dGVmapa.BestFitColumns(BestFitColumnMode.AllCells);
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Puts the node's Tag into txtKatId and its full tree path into txtKat, then reloads the
        /// grid for that category. Clicking the root gives "0", which DodajMape rejects.
        /// </summary>
        private void rTVCategories_NodeMouseClick(object sender, RadTreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Tag != null)
                {
                    kategoriaId = e.Node.Tag.ToString();
                    txtKatId.Text = kategoriaId.ToString();
                    txtKat.Text = e.Node.FullPath.ToString();
                    ZaladujMape(kategoriaId, IdUstawienia);
                }
            }
            catch (Exception ex)
            {

                ErrMsg = string.Format("Błąd podczas filtrowania pól dodatkowych. Opis: {0}", ex.Message);
                if (evLog != null)
                {
                    evLog.WriteEntry(ErrMsg, bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        /// <summary>
        /// F8 in the tree deletes, after one confirmation, every category map of the current shop.
        /// </summary>
        private void rTVCategories_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F8)
            {
                if (MessageBox.Show(this, "Czy chcesz usunać wszystkie mapowania ?", "Ostrzeżenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        using (AllegroContext dc = new AllegroContext(ConnStrEmo))
                        {
                            List<allegro_category_map> del = dc.allegro_categories_map.Where(a => a.akm_Sklep == IdUstawienia).ToList();
                            dc.BulkDelete(del, options => { options.BatchSize = 100; });
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Opis:  " + ex.Message, "Błąd usuwania mapowań.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        #region TreeView actions

        /// <summary>
        /// Resets the background colour and collapses every node below treeNode, depth-first;
        /// treeNode itself is left as it is.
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
        /// Case-insensitive substring match on node text, including the "(n)" suffix that
        /// rekurencja adds. Matches are painted yellow, and the rest get originalNodeColor. A node
        /// with children is expanded when it or any descendant matches, and collapsed otherwise.
        /// Returns true if anything in the subtree matched. For example, with "aud" a parent
        /// "Audio" and its child "Car audio" are both highlighted, and the parent is expanded.
        /// </summary>
        public static bool FindRecursive(RadTreeNode treeNode, Color originalNodeColor, string SearchText)
        {
            bool found = false;
            bool foundInChildren = false;
            foreach (RadTreeNode node in treeNode.Nodes)
            {
                bool nodeFound = false;
                if (node.Text.ToLower().Contains(SearchText.ToLower()))
                {
                    node.BackColor = Color.Yellow;
                    nodeFound = true;
                    found = true;
                }
                else
                {
                    node.BackColor = originalNodeColor;
                }
                if (node.Nodes != null && node.Nodes.Count > 0)
                {
                    foundInChildren = FindRecursive(node, originalNodeColor, SearchText);
                    if (nodeFound || foundInChildren)
                    {
                        nodeFound = true;
                        found = true;
                        node.Expanded = true;
                    }
                    else
                    {
                        node.Expanded = false;
                    }

                }

            }
            return found;
        }

        #endregion

        /// <summary>
        /// Clears the placeholder (or any earlier text) when the box gets focus.
        /// </summary>
        private void txtSearchBox_Enter(object sender, EventArgs e)
        {
            txtSearchBox.Text = string.Empty;
        }

        /// <summary>
        /// Puts the placeholder back when the box is left empty; butSearch_Click treats text
        /// containing it as no search.
        /// </summary>
        private void txtSearchBox_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSearchBox.Text))
            {
                txtSearchBox.Text = "Wpisz szukaną kategorię";
            }
        }

        /// <summary>
        /// Despite the name, it collects ids rather than building a path. RecursionCatPath returns
        /// "0" at every level, so result stays "0": IdCats receives every ancestor of idCategory
        /// followed by idCategory itself, and the method returns "0". An unknown id adds nothing.
        /// </summary>
        public static string GetCategoryPath(string idCategory, List<AllegroKategorieViewModel> xKat, ref List<string> IdCats)
        {
            try
            {
                string result = "0";
                AllegroKategorieViewModel xWynik = xKat.Where(a => a.Id == idCategory).FirstOrDefault();
                if (xWynik != null)
                {
                    result = RecursionCatPath(xWynik.Parent, xKat, ref IdCats);
                    if (result != "0")
                    {
                        if (IdCats.Where(a => a == result).Count() == 0)
                            IdCats.Add(result);
                    }
                    else if (IdCats.Where(a => a == xWynik.Id).Count() == 0)
                        IdCats.Add(xWynik.Id);
                }
                return result;
            }
            catch { return "0"; }
        }

        /// <summary>
        /// Walks up through Parent links until no row is found or the id is "0". Each level adds
        /// its own Id to IdCats on the way back. The base case returns "0" and each level passes
        /// that on, so the return value is always "0".
        /// </summary>
        public static string RecursionCatPath(string parentId, List<AllegroKategorieViewModel> categoriesXML, ref List<string> IdCats)
        {
            string result = "0";
            try
            {
                AllegroKategorieViewModel catRow = categoriesXML
                                    .Where(x => x.Id == parentId)
                                    .FirstOrDefault();
                if (catRow != null && catRow.Id != "0")
                {
                    result = RecursionCatPath(catRow.Parent, categoriesXML, ref IdCats);
                    if (result != "0")
                    {
                        if (IdCats.Where(a => a == result).Count() == 0)
                            IdCats.Add(result);
                    }
                    else if (IdCats.Where(a => a == result).Count() == 0)
                        IdCats.Add(catRow.Id);
                }
            }
            catch { return "0"; }
            return result;
        }

        /// <summary>
        /// Walks every branch below slave depth-first and adds each descendant's Id to IdCats;
        /// slave itself is not added. Leaves return "0", so the method returns "0".
        /// </summary>
        public static string RecursionCatPathDown(string slave, List<AllegroKategorieViewModel> categoriesXML, ref List<string> IdCats)
        {
            string result = "0";
            try
            {
                foreach (AllegroKategorieViewModel catRow in categoriesXML.Where(x => x.Parent == slave).ToList())
                {
                    result = RecursionCatPathDown(catRow.Id, categoriesXML, ref IdCats);
                    if (result != "0")
                    {
                        if (IdCats.Where(a => a == result).Count() == 0)
                            IdCats.Add(result);
                    }
                    else if (IdCats.Where(a => a == result).Count() == 0)
                        IdCats.Add(catRow.Id);
                }
            }
            catch { return "0"; }
            return result;
        }

        /// <summary>
        /// Builds the filtered tree from memory only, with no database access. Each name match
        /// brings in its ancestors, which rekurencja needs to reach it from the root "0", and its
        /// descendants, so its whole subtree stays visible. An empty SearchBox keeps the full list.
        /// </summary>
        private void bWSearch_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                List<AllegroKategorieViewModel> xCategories;
                if (string.IsNullOrEmpty(SearchBox))
                {
                    xCategories = lCategories;
                }
                else
                {
                    List<AllegroKategorieViewModel> xWynik;
                    xWynik = lCategories.Where(a => a.Name.ToLower().Contains(SearchBox.ToLower())).ToList();

                    List<string> resultCats = new List<string>();
                    foreach (AllegroKategorieViewModel item in xWynik)
                    {
                        GetCategoryPath(item.Id, lCategories, ref resultCats);
                        RecursionCatPathDown(item.Id, lCategories, ref resultCats);
                    }
                    xCategories = lCategories.Where(a => resultCats.Contains(a.Id)).ToList();
                }

                // The new root is not attached to rTVCategories until bWSearch_RunWorkerCompleted,
                // so the worker thread never touches nodes that are shown in the control.
                katTreeNodeSearch = new RadTreeNode();
                katTreeNodeSearch.Name = "Categories";
                katTreeNodeSearch.Text = "Kategorie Allegro";
                katTreeNodeSearch.Tag = "0";
                // This checks lCategories rather than xCategories; if nothing matches, the root is
                // returned without children.
                if (lCategories.Count > 0)
                {
                    //Wyjściowa kategoria
                    rekurencja("0", xCategories, ref katTreeNodeSearch);
                }

                if (!string.IsNullOrEmpty(SearchBox))
                {
                    FindRecursive(katTreeNodeSearch, originalNodeColor, SearchBox);
                    katTreeNodeSearch.Expanded = true;
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas wyszukiwania kategorii allegro. Opis:" + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }

        }

        /// <summary>
        /// Replaces the displayed tree with the search result on the UI thread.
        /// </summary>
        private void bWSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            rTVCategories.Nodes.Clear();
            rTVCategories.Nodes.Add(katTreeNodeSearch);
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Real text starts a search unless one is already running. An empty box restores the
        /// placeholder and reloads everything through bWLoad, which calls the shipping-rate API
        /// again. If the text still contains the placeholder, a dot is appended and no search runs.
        /// </summary>
        private void butSearch_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtSearchBox.Text) && !txtSearchBox.Text.Contains("Wpisz szukaną kategorię"))
            {
                if (!bWSearch.IsBusy)
                {
                    SearchBox = txtSearchBox.Text;
                    // Clears the previous result before the worker builds a new root.
                    katTreeNodeSearch = null;

                    radWaitingBar1.Text = "Trwa ładowanie danych. Proszę czekać ...";
                    radWaitingBar1.AssociatedControl = rTVCategories;
                    radWaitingBar1.StartWaiting();
                    bWSearch.RunWorkerAsync();
                }
            }
            else
            {
                if (string.IsNullOrEmpty(txtSearchBox.Text))
                {
                    txtSearchBox.Text = "Wpisz szukaną kategorię";
                    radWaitingBar1.AssociatedControl = panel;
                    radWaitingBar1.StartWaiting();
                    bWLoad.RunWorkerAsync();
                }
                else
                {
                    txtSearchBox.Text += ".";
                }
            }
        }

        /// <summary>
        /// Writes grid edits and removals back to the database for the first changed row only. The
        /// row is found by Allegro category, shop, group and feature. A Remove action deletes it,
        /// and any other action copies the price list, template, Buy-Now and price tier cells into
        /// it. Rows with no stored match are ignored, and errors are only logged.
        /// </summary>
        private void dGVmapa_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo dataRow = e.NewItems[0] as GridViewDataRowInfo;
                    if (dataRow != null)
                    {
                        using (AllegroContext dc = new AllegroContext(this.ConnStrEmo))
                        {
                            // A null cell becomes a neutral key part ("0" or 0), so the lookup
                            // returns nothing instead of failing on the cast.
                            string kategoria = dataRow.Cells["Kategoria"].Value == null ? "0" : (string)dataRow.Cells["Kategoria"].Value;
                            int grupa = dataRow.Cells["Group"].Value == null ? 0 : (int)dataRow.Cells["Group"].Value;
                            int cecha = dataRow.Cells["Feature"].Value == null ? 0 : (int)dataRow.Cells["Feature"].Value;

                            allegro_category_map km = dc.allegro_categories_map.Where(a => a.akm_Kategoria == kategoria && a.akm_Sklep == IdUstawienia && a.akm_Mapa == grupa && a.akm_MapaCecha == cecha).FirstOrDefault();
                            if (km != null) // usuwanie wiersza
                            {
                                if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    dc.SingleDelete(km);
                                }
                                else //aktualizacja wartości
                                {
                                    // The price-list and template cells are read as long, matching
                                    // the long DataType of those grid combo columns.
                                    long cennik = dataRow.Cells["Cennik"].Value == null ? 0 : (long)dataRow.Cells["Cennik"].Value;
                                    long szablon = dataRow.Cells["Szablon"].Value == null ? 0 : (long)dataRow.Cells["Szablon"].Value;
                                    string kupTeraz = dataRow.Cells["KupTeraz"].Value == null ? string.Empty : dataRow.Cells["KupTeraz"].Value.ToString();
                                    string cena = dataRow.Cells["PoziomCenowy"].Value == null ? string.Empty : dataRow.Cells["PoziomCenowy"].Value.ToString();

                                    km.akm_Cennik = cennik;
                                    km.akm_Szablon = szablon;
                                    km.akm_KupTeraz = kupTeraz;
                                    km.akm_PoziomCenowy = cena;

                                    dc.SingleUpdate(km);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd przy edycji mapowania w oknie kategorii. Opis: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
            }
        }
    }
}
