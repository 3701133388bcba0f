/*
 * Shows store categories as a tree and, for the chosen category, a grid of ERP products whose
 * check boxes put a product into that category or into the online shop. On load, one background
 * worker fetches the category list and builds the tree off the UI thread. Clicking a node with a
 * positive id queues a Listing job, which resolves the matching ERP category id and runs a
 * configured SQL query for the product rows. Ticking a grid check box queues a Sklep or Kategoria
 * job that carries that ERP id. A second worker drains the shared concurrent queue and restarts
 * from its completion handler while jobs remain, and the form refuses to close while either worker
 * runs.
 */
using System;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;
using bralaVik.Helpers.New;
using System.Data;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using System.Linq;
using System.ComponentModel;
using System.Collections.Concurrent;

namespace subiekt2sklep.Formatki
{
        /// <summary>
        /// Callers must set uProdukty, uWebserwis, IdProgramu and IdUstawienia before the form is
        /// shown, because the Load handler starts a worker that reads uProdukty and builds the
        /// category loader from the other three at once.
        /// </summary>
        public class s_p2k : RadForm
        {
                /// <summary>
                /// Holds pending Listing, Sklep and Kategoria jobs; the UI thread adds to it and
                /// bWSzukaj's worker thread removes from it, so it is the only hand-off between the
                /// two.
                /// </summary>
                private readonly ConcurrentQueue<ProduktJob> _jobsQueue = new ConcurrentQueue<ProduktJob>();
                /// <summary>
                /// Copied into each job's connection input and from there onto every category or
                /// product object the job creates.
                /// </summary>
                public string UrlAPI { get; set; } = string.Empty;
                /// <summary>
                /// Replaced wholesale by zaladuj with the loader's result and then only read by
                /// rekurencja while it builds the tree.
                /// </summary>
                List<emoToolKit.Eksport.kategorie.Category> lCategories = new List<emoToolKit.Eksport.kategorie.Category>();
                /// <summary>
                /// Written on the worker thread by a Listing job and bound to the grid on the UI
                /// thread in bWSzukaj_RunWorkerCompleted; it keeps its last contents when a job
                /// fails.
                /// </summary>
                List<ProductCat> lProducts = new List<ProductCat>();
                /// <summary>
                /// Read for NowaKategoria at load and OnlyOneConnection per job, and passed to the
                /// category loader.
                /// </summary>
                public Produkty uProdukty { get; set; }
                public Webserwis uWebserwis { get; set; }
                string errMsg = string.Empty;
                /// <summary>
                /// Root of the tree built by the load worker; it stays detached until
                /// bWload_RunWorkerCompleted adds it to tVkat, and remains null if loading threw
                /// before it was created.
                /// </summary>
                private RadTreeNode nodkat;
                public bralaVik.Helpers.EventLogHelper evLog { get; set; }
                /// <summary>
                /// Store-side category id taken from the clicked node's Tag; every Listing, assign
                /// and remove request sends it as KategoriaSklepowa.
                /// </summary>
                private int kategoriaShopId;

                /// <summary>
                /// connStr feeds the data context that runs the product query, while connEmo is
                /// passed only to the category loader.
                /// </summary>
                public s_p2k(string connStr, string connEmo)
                {
                        InitializeComponent();
                        ConnStrEmo = connEmo;
                        ConnStr = connStr;
                }
                /// <summary>
                /// Passed through unchanged to the loader, every connection input and every
                /// category request.
                /// </summary>
                public int IdUstawienia;
                /// <summary>
                /// Selects which implementation the lormeVan factories return and which
                /// configuration entry the product query is read from.
                /// </summary>
                public int IdProgramu;
                private bool nowaKategoria;
                private readonly string ConnStr;
                private readonly string ConnStrEmo;
                /// <summary>
                /// ERP-side category id resolved by the last Listing job; CellValueChanged refuses
                /// edits while it is zero or negative, so a category with no ERP match cannot
                /// receive jobs.
                /// </summary>
                private int kategoriaErpId;

                private System.ComponentModel.IContainer components = null;
                private RadPanel panel1;
                private System.Windows.Forms.GroupBox gBKategorie;
                private RadTreeView tVkat;
                private BackgroundWorker bWload;
                private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
                private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
                private BackgroundWorker bWSzukaj;
                private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
                private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
                private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
                private RadWaitingBar radWaitingBar1;
                private DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;
                private RadGridView dgvProdukty;

                /// <summary>
                /// The waiting bar is tied to panel1 so it covers the whole form while categories
                /// load; the tree stays empty until bWload_RunWorkerCompleted runs.
                /// </summary>
                private void s_p2k_Load(object sender, EventArgs e)
                {
                        HelpProvider hp = new HelpProvider
                        {
                                HelpNamespace = "https://pomoc.example/L43.asp"
                        };
                        hp.SetHelpNavigator(this, HelpNavigator.Topic);
                        hp.SetHelpKeyword(this, "_KTOSI_KATEGORIE_GORA");
                        radWaitingBar1.AssociatedControl = panel1;
                        radWaitingBar1.StartWaiting();
                        bWload.RunWorkerAsync();
                }

                private void bWload_DoWork(object sender, DoWorkEventArgs e)
                {
                        // The flag is read once per load, and every later category call in this
                        // window passes the same value as NowyAlgorytm.
                        nowaKategoria = uProdukty.NowaKategoria;
                        zaladuj();
                }

                private void bWload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
                {
                        // The tree is replaced on the UI thread because nodes can only be attached
                        // to the control there; the worker builds them detached in nodkat.
                        tVkat.Nodes.Clear();
                        if (nodkat != null)
                                tVkat.Nodes.Add(nodkat);
                        radWaitingBar1.StopWaiting();
                }

                /// <summary>
                /// Fetches the store's category list and builds a detached tree under a root node
                /// tagged "0". On failure the message is kept in errMsg and nodkat may stay null.
                /// </summary>
                private void zaladuj()
                {
                        emoToolKit.Eksport.kategorie klasa = null;
                        try
                        {
                                // The program id is passed as a string here, unlike the int used
                                // everywhere else.
                                klasa = new emoToolKit.Eksport.kategorie(IdProgramu.ToString(), IdUstawienia, uWebserwis, uProdukty, ConnStrEmo);
                                lCategories = klasa.PobierzXML();
                                nodkat = new RadTreeNode
                                {
                                        Name = "Root",
                                        Text = @"Wszystkie kategorie",
                                        Tag = @"0"
                                };
                                rekurencja(0, nodkat);
                        }
                        catch (Exception ex)
                        {
                                errMsg = @"Błąd funkcji głównej" + ex.Message;
                        }
                        // Runs on both the success and the failure path, since the catch does not
                        // return.
                        klasa = null;
                }

                /// <summary>
                /// Adds to node every category whose Rodzic equals slave, depth first, so top-level
                /// categories must have Rodzic 0. A category whose parent id is missing from the
                /// list never appears; a cycle in the data would recurse without end.
                /// </summary>
                public void rekurencja(long slave, RadTreeNode node)
                {
                        foreach (var cat in lCategories.Where(x => x.Rodzic == slave))
                        {
                                RadTreeNode newNode = new RadTreeNode
                                {
                                        Name = string.Format("C_{0}", cat.Id),
                                        Text = cat.Nazwa,
                                        Tag = cat.Id.ToString()
                                };
                                // Children are attached before the node itself is added to its
                                // parent, so each subtree is complete when it is hooked in.
                                rekurencja(cat.Id, newNode);
                                node.Nodes.Add(newNode);
                        }
                }

                private void tVkat_NodeMouseClick(object sender, RadTreeViewEventArgs e)
                {
                        const int intData = 0;
                        int nowyShopId = 0;
                        // Every node built by zaladuj has a string Tag, so only an unparsable
                        // value can leave nowyShopId at its initial 0.
                        int.TryParse(e.Node.Tag.ToString(), out nowyShopId);
                        // The caption and kategoriaShopId change only when the worker is idle,
                        // because queued Kategoria jobs read kategoriaShopId while they run;
                        // switching it mid-run would send the new store id with products from the
                        // old listing.
                        if (!bWSzukaj.IsBusy)
                        {
                                // FullPath lists the clicked node and its ancestors up to the
                                // root, so the group box caption shows where in the tree the user
                                // is.
                                gBKategorie.Text = e.Node.FullPath.ToString();
                                kategoriaShopId = nowyShopId;
                        }
                        // Only nodes whose tag parses to a positive number start a listing; the
                        // root node carries tag "0" and an unparsable tag leaves the id at 0, so
                        // both do nothing.
                        if (nowyShopId > intData)
                        {
                                // A listing is not queued while the worker is busy, so the user is
                                // told to wait instead of having a category switch mixed into
                                // pending product updates.
                                if (!bWSzukaj.IsBusy)
                                {
                                        // For example, clicking a node tagged "12" sets
                                        // kategoriaShopId to 12 and queues this job, which later
                                        // looks up the ERP category for 12 and loads its products
                                        // into the grid.
                                        var job = new ProduktJob { WhatAction = Action.Listing };
                                        _jobsQueue.Enqueue(job);
                                        // The waiting bar moves from the whole panel to the grid,
                                        // so the tree stays usable during the listing.
                                        radWaitingBar1.AssociatedControl = dgvProdukty;
                                        radWaitingBar1.StartWaiting();
                                        bWSzukaj.RunWorkerAsync();
                                }
                                else
                                {
                                        MessageBox.Show(this, @"Trwa aktualizacja produktów prosimy o cierpliwość", @"Ups!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                        }
                }

                private void s_p2k_FormClosing(object sender, FormClosingEventArgs e)
                {
                        // Closing is refused while either worker is still running, so queued
                        // changes are not lost and completion handlers do not touch disposed
                        // controls.
                        if (bWload.IsBusy || bWSzukaj.IsBusy)
                        {
                                MessageBox.Show(this, @"Trwa aktualizacja produktów prosimy o cierpliwość", @"Ups!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                        }
                }

                /// <summary>
                /// Inside this form the name Action refers to this enum, not to System.Action.
                /// Listing resolves the category and reloads products, Sklep writes the shop flag
                /// of one product, and Kategoria assigns a product to the category or removes it.
                /// </summary>
                private enum Action
                {
                        Listing,
                        Sklep,
                        Kategoria
                }

                /// <summary>
                /// One unit of work for the background queue; for Listing only WhatAction is used,
                /// while Sklep and Kategoria also carry the product id, the target category id and
                /// the check box states.
                /// </summary>
                private class ProduktJob
                {
                        public int ProduktErpId { get; set; }
                        public int KategoriaErpId { get; set; }
                        public bool IsShop { get; set; }
                        public bool IsCategory { get; set; }
                        public Action WhatAction { get; set; }
                }

                /// <summary>
                /// Runs on the worker thread. Opens a new ERP connection per job and performs the
                /// requested action; errors are written to the event log and not rethrown, so one
                /// failing job does not stop the rest of the queue.
                /// </summary>
                private void PrzetworzProdukt(ProduktJob job)
                {
                        try
                        {
                                string query;
                                // The connection is created and disposed per job, so no ERP
                                // connection outlives a single job even when many jobs are queued.
                                using (var dbConn = lormeVan.Set.Fabryka.GetConn(IdProgramu))
                                {
                                        // When OnlyOneConnection is set each job gets a fresh
                                        // GUID; otherwise the GUID is empty. AppConfig and
                                        // DefaultConfig are new instances for every job.
                                        dbConn.Dane = new lormeVan.Set.Connection.Wejcie
                                        {
                                                TrzymajPolaczenie = true,
                                                AppConfig = new DbConfigParameters(),
                                                DefaultConfig = new DbConfigParametersDefault(),
                                                IdUstawienia = IdUstawienia,
                                                UrlAPI = UrlAPI,
                                                GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                                        };
                                        // If Open fails the switch is skipped and the job does
                                        // nothing against ERP, but the product query below still
                                        // runs for a Listing job with the current kategoriaErpId.
                                        if (dbConn.Open())
                                        {
                                                switch (job.WhatAction)
                                                {
                                                        case Action.Listing:
                                                                // Each case asks the factory for a fresh object and
                                                                // gives it the open connection and API address
                                                                // before calling it, so none of these objects is
                                                                // shared between jobs.
                                                                var bSet = lormeVan.Set.Fabryka.GetKategoria(IdProgramu);
                                                                bSet.Conn = dbConn.Dane.Conn;
                                                                bSet.UrlAPI = dbConn.Dane.UrlAPI;
                                                                // The ERP category id found here is kept in a field
                                                                // and copied into every later Sklep or Kategoria
                                                                // job; until a Listing job has run for the chosen
                                                                // node it stays at its previous value, starting at
                                                                // 0.
                                                                kategoriaErpId = bSet.Check(new lormeVan.Set.Kategoria.Dane { Towar = 0, KategoriaSklepowa = kategoriaShopId, NowyAlgorytm = nowaKategoria, IdProgramu = IdProgramu, IdUstawienia = IdUstawienia, ConnString = dbConn.ConnStr });
                                                                bSet = null;
                                                                break;

                                                        case Action.Sklep:
                                                                // SetSklepInternet receives the new Sklep check box
                                                                // state, for example true after the user ticks the
                                                                // box for product 57.
                                                                var pSet = lormeVan.Set.Fabryka.GetProdukt(IdProgramu);
                                                                pSet.Conn = dbConn.Dane.Conn;
                                                                pSet.UrlAPI = dbConn.Dane.UrlAPI;
                                                                // A false result is logged at Information level, and
                                                                // the job is not retried.
                                                                if (!pSet.SetSklepInternet(job.ProduktErpId, job.IsShop))
                                                                {
                                                                        evLog?.WriteEntry($"Dodawanie / usuwanie ze sklepu (sklepinternet, ewflaga) produktu o id: {job.ProduktErpId}", EventType.Information);
                                                                }
                                                                break;

                                                        case Action.Kategoria:
                                                                // Both branches send the job's KategoriaErpId,
                                                                // captured when the edit was queued, together with
                                                                // the current kategoriaShopId read at run time.
                                                                var dSet = lormeVan.Set.Fabryka.GetKategoria(IdProgramu);
                                                                dSet.Conn = dbConn.Dane.Conn;
                                                                dSet.UrlAPI = dbConn.Dane.UrlAPI;
                                                                // The Kategoria check box decides the direction:
                                                                // ticked assigns the product to the category,
                                                                // cleared removes it.
                                                                if (job.IsCategory)
                                                                {
                                                                        if (!dSet.PrzypiszKategorieProdukt(new lormeVan.Set.Kategoria.Dane { ConnString = dbConn.ConnStr, Towar = job.ProduktErpId, Id = job.KategoriaErpId, KategoriaSklepowa = kategoriaShopId, NowyAlgorytm = nowaKategoria, IdProgramu = IdProgramu, IdUstawienia = IdUstawienia }))
                                                                        {
                                                                                evLog?.WriteEntry($"Błąd zapisu w bazie danych programu ERP do przypisania produktu o id: {job.ProduktErpId} do kategorii o id: {job.KategoriaErpId}", EventType.Information);
                                                                        }
                                                                }
                                                                else
                                                                {
                                                                        if (!dSet.UsunKategorieProdukt(new lormeVan.Set.Kategoria.Dane { ConnString = dbConn.ConnStr, Towar = job.ProduktErpId, Id = job.KategoriaErpId, KategoriaSklepowa = kategoriaShopId, NowyAlgorytm = nowaKategoria, IdProgramu = IdProgramu, IdUstawienia = IdUstawienia }))
                                                                        {
                                                                                evLog?.WriteEntry($"Błąd zapisu w bazie danych programu ERP do usunięcia produktu o id: {job.ProduktErpId} z kategorii o id: {job.KategoriaErpId}", EventType.Information);
                                                                        }
                                                                }
                                                                break;

                                                        default:
                                                                break;
                                                }
                                        }
                                        else
                                        {
                                                // The job is dropped rather than requeued; the user
                                                // sees no message, only this log entry.
                                                evLog?.WriteEntry("Nie udało się nawiązać połączenia z programem ERP.", EventType.Information);
                                        }
                                }
                                // The query text is read from configuration and must contain a {0}
                                // placeholder; only the Listing action fills it with
                                // kategoriaErpId, so for Sklep and Kategoria jobs the value is
                                // fetched and left unused.
                                query = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "pokazProduktywKategorii");
                                if (job.WhatAction == Action.Listing)
                                {
                                        query = string.Format(query, kategoriaErpId);
                                        // The product rows come from the database behind ConnStr
                                        // through a separate context, not through the ERP
                                        // connection used above.
                                        using (subiekt2sklep.model.ralrotro bDB = new subiekt2sklep.model.ralrotro(ConnStr))
                                        {
                                                // For example, with kategoriaErpId 34 the {0} in the
                                                // configured text becomes 34 and every row returned
                                                // becomes one grid row.
                                                lProducts = bDB.Database.SqlQuery<ProductCat>(query).ToList();
                                        }
                                }
                        }
                        catch (Exception ex)
                        {
                                // Exceptions are caught here, so the catch in bWSzukaj_DoWork only
                                // sees failures raised outside this method and the queue keeps
                                // draining after a failing job.
                                evLog?.WriteEntry(@"Błąd funkcji głównej; " + ex.Message, EventType.Error);
                        }
                }

                /// <summary>
                /// Runs on a thread-pool thread, so it must not touch controls; the grid is only
                /// rebound in the completion handler.
                /// </summary>
                private void bWSzukaj_DoWork(object sender, DoWorkEventArgs e)
                {
                        try
                        {
                                // The loop drains every queued job in one run, so jobs enqueued
                                // during the run are processed without a restart; an exception
                                // thrown out of PrzetworzProdukt ends the loop and is stored as
                                // the result.
                                while (_jobsQueue.TryDequeue(out var job))
                                {
                                        PrzetworzProdukt(job);
                                }
                        }
                        catch (Exception ex)
                        {
                                e.Result = ex;
                        }
                }

                /// <summary>
                /// Runs on the UI thread after every drained batch, whether it held listings, edits
                /// or both.
                /// </summary>
                private void bWSzukaj_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
                {
                        // lProducts is replaced by a fresh list only after a Listing job, so after
                        // Sklep or Kategoria jobs the grid is rebound to the same list it already
                        // showed.
                        dgvProdukty.DataSource = lProducts;
                        radWaitingBar1.StopWaiting();
                        //jeżeli kolejka nie jest pusta uruchom ponowia procesowanie
                        if (!_jobsQueue.IsEmpty)
                        {
                                radWaitingBar1.StartWaiting();
                                bWSzukaj.RunWorkerAsync();
                        }
                }

                /// <summary>
                /// Fires for each committed cell edit; only the two check box columns produce work,
                /// and each edit becomes its own job.
                /// </summary>
                private void dgvProdukty_CellValueChanged(object sender, GridViewCellEventArgs e)
                {
                        try
                        {
                                // System rows such as the filter row, which is enabled in the
                                // designer, are not GridViewDataRowInfo, so edits there are
                                // ignored.
                                if (e.Row != null && e.Row is GridViewDataRowInfo)
                                {
                                        // Without a resolved kategoriaErpId the user is told and
                                        // no job is queued.
                                        if (kategoriaErpId <= 0)
                                        {
                                                MessageBox.Show("Nie zamontowano kategorii na produkcie. Operację przerywa się.", "Ups !", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return;
                                        }
                                        // Columns are matched by their Name, not their bound
                                        // field; the Kategoria column is bound to the Zaznacz
                                        // property.
                                        string db = dgvProdukty.Columns[e.ColumnIndex].Name;
                                        if (db == "Sklep" || db == "Kategoria")
                                        {
                                                // The row values are read after the edit, so IsShop
                                                // and IsCategory hold the new state of both check
                                                // boxes, and the action chosen by the edited column
                                                // decides which of them is written.
                                                var intSymbol = Convert.ToInt32(e.Row.Cells["erpID"].Value);
                                                var bSklep = Convert.ToBoolean(e.Row.Cells["Sklep"].Value);
                                                var bKategoria = Convert.ToBoolean(e.Row.Cells["Kategoria"].Value);
                                                // Editing the Kategoria column queues
                                                // Action.Kategoria; editing Sklep queues
                                                // Action.Sklep. For example, ticking Sklep on row 57
                                                // while its Kategoria box is ticked queues Sklep
                                                // with ProduktErpId 57, IsShop true and IsCategory
                                                // true.
                                                var action = (db == "Kategoria") ? Action.Kategoria : Action.Sklep;
                                                var job = new ProduktJob
                                                {
                                                        KategoriaErpId = kategoriaErpId,
                                                        ProduktErpId = intSymbol,
                                                        IsShop = bSklep,
                                                        IsCategory = bKategoria,
                                                        WhatAction = action
                                                };
                                                // Jobs go into a concurrent queue because the UI
                                                // thread enqueues them while the background worker
                                                // dequeues them.
                                                _jobsQueue.Enqueue(job);
                                                // When the worker is already running, the job waits
                                                // in the queue and is taken either by the running
                                                // loop or by the restart in
                                                // bWSzukaj_RunWorkerCompleted.
                                                if (!bWSzukaj.IsBusy)
                                                {
                                                        radWaitingBar1.AssociatedControl = dgvProdukty;
                                                        radWaitingBar1.StartWaiting();
                                                        bWSzukaj.RunWorkerAsync();
                                                }
                                        }
                                }
                        }
                        catch (Exception ex)
                        {
                                // Covers conversion failures of the row values, which are logged
                                // and leave no job queued.
                                evLog?.WriteEntry("Błąd funkcji głównej; " + ex.Message, EventType.Error);
                        }
                }

                /// <summary>
                /// Disposes the designer component container when there is one, then lets the base
                /// form release its controls.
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
                /// The handlers depend on the column Names set here: erpID, Sklep and Kategoria are
                /// looked up by name, and each Name differs from its FieldName where noted.
                /// Renaming a column without updating those lookups breaks the edit handler.
                /// </summary>
                private void InitializeComponent()
                {
                        GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
                        GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
                        GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
                        GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new GridViewCheckBoxColumn();
                        GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new GridViewCheckBoxColumn();
                        TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
                        ComponentResourceManager resources = new ComponentResourceManager(typeof(s_p2k));
                        this.panel1 = new RadPanel();
                        this.radWaitingBar1 = new RadWaitingBar();
                        this.dotsRingWaitingBarIndicatorElement1 = new DotsRingWaitingBarIndicatorElement();
                        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
                        this.gBKategorie = new System.Windows.Forms.GroupBox();
                        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
                        this.dgvProdukty = new RadGridView();
                        this.tVkat = new RadTreeView();
                        this.bWload = new BackgroundWorker();
                        this.bWSzukaj = new BackgroundWorker();
                        this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
                        this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
                        this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
                        ((ISupportInitialize)(this.panel1)).BeginInit();
                        this.panel1.SuspendLayout();
                        ((ISupportInitialize)(this.radWaitingBar1)).BeginInit();
                        this.tableLayoutPanel1.SuspendLayout();
                        this.gBKategorie.SuspendLayout();
                        this.tableLayoutPanel2.SuspendLayout();
                        ((ISupportInitialize)(this.dgvProdukty)).BeginInit();
                        ((ISupportInitialize)(this.dgvProdukty.MasterTemplate)).BeginInit();
                        ((ISupportInitialize)(this.tVkat)).BeginInit();
                        ((ISupportInitialize)(this)).BeginInit();
                        this.SuspendLayout();
                        // 
                        // panel1
                        // 
                        this.panel1.Controls.Add(this.radWaitingBar1);
                        this.panel1.Controls.Add(this.tableLayoutPanel1);
                        this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.panel1.Location = new System.Drawing.Point(0, 0);
                        this.panel1.Margin = new System.Windows.Forms.Padding(4);
                        this.panel1.Name = "panel1";
                        this.panel1.Size = new System.Drawing.Size(1478, 697);
                        this.panel1.TabIndex = 1;
                        // 
                        // radWaitingBar1
                        // 
                        this.radWaitingBar1.Location = new System.Drawing.Point(598, 271);
                        this.radWaitingBar1.Name = "radWaitingBar1";
                        this.radWaitingBar1.Size = new System.Drawing.Size(168, 118);
                        this.radWaitingBar1.TabIndex = 5;
                        this.radWaitingBar1.Text = "radWaitingBar1";
                        this.radWaitingBar1.ThemeName = "Windows11";
                        this.radWaitingBar1.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
                        this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(100, 14);
                        this.radWaitingBar1.WaitingSpeed = 50;
                        this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsRing;
                        // 
                        // dotsRingWaitingBarIndicatorElement1
                        // 
                        this.dotsRingWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                        this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
                        this.dotsRingWaitingBarIndicatorElement1.Text = "dotsRingWaitingBarIndicatorElement1";
                        this.dotsRingWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
                        this.dotsRingWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
                        // 
                        // tableLayoutPanel1
                        // 
                        this.tableLayoutPanel1.ColumnCount = 1;
                        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
                        this.tableLayoutPanel1.Controls.Add(this.gBKategorie, 0, 0);
                        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
                        this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4);
                        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
                        this.tableLayoutPanel1.RowCount = 1;
                        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
                        this.tableLayoutPanel1.Size = new System.Drawing.Size(1478, 697);
                        this.tableLayoutPanel1.TabIndex = 2;
                        // 
                        // gBKategorie
                        // 
                        this.gBKategorie.Controls.Add(this.tableLayoutPanel2);
                        this.gBKategorie.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.gBKategorie.Location = new System.Drawing.Point(7, 6);
                        this.gBKategorie.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
                        this.gBKategorie.Name = "gBKategorie";
                        this.gBKategorie.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
                        this.gBKategorie.Size = new System.Drawing.Size(1464, 685);
                        this.gBKategorie.TabIndex = 1;
                        this.gBKategorie.TabStop = false;
                        this.gBKategorie.Text = "Kategorie";
                        // 
                        // tableLayoutPanel2
                        // 
                        this.tableLayoutPanel2.ColumnCount = 2;
                        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 37.5F));
                        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 62.5F));
                        this.tableLayoutPanel2.Controls.Add(this.dgvProdukty, 0, 0);
                        this.tableLayoutPanel2.Controls.Add(this.tVkat, 0, 0);
                        this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.tableLayoutPanel2.Location = new System.Drawing.Point(7, 21);
                        this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4);
                        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
                        this.tableLayoutPanel2.RowCount = 1;
                        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
                        this.tableLayoutPanel2.Size = new System.Drawing.Size(1450, 658);
                        this.tableLayoutPanel2.TabIndex = 1;
                        // 
                        // dgvProdukty
                        // 
                        this.dgvProdukty.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.dgvProdukty.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                        this.dgvProdukty.Location = new System.Drawing.Point(543, 0);
                        this.dgvProdukty.Margin = new System.Windows.Forms.Padding(0);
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
                        gridViewTextBoxColumn1.FieldName = "ID";
                        gridViewTextBoxColumn1.HeaderText = "ID";
                        gridViewTextBoxColumn1.Name = "erpID";
                        gridViewTextBoxColumn1.ReadOnly = true;
                        gridViewTextBoxColumn1.Width = 75;
                        gridViewTextBoxColumn2.FieldName = "Symbol";
                        gridViewTextBoxColumn2.HeaderText = "Symbol";
                        gridViewTextBoxColumn2.Name = "Symbol";
                        gridViewTextBoxColumn2.ReadOnly = true;
                        gridViewTextBoxColumn2.Width = 150;
                        gridViewTextBoxColumn3.FieldName = "Nazwa";
                        gridViewTextBoxColumn3.HeaderText = "Nazwa";
                        gridViewTextBoxColumn3.Name = "Nazwa";
                        gridViewTextBoxColumn3.ReadOnly = true;
                        gridViewTextBoxColumn3.Width = 250;
                        gridViewCheckBoxColumn1.CheckFilteredRows = false;
                        gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
                        gridViewCheckBoxColumn1.FieldName = "Zaznacz";
                        gridViewCheckBoxColumn1.HeaderText = "W kategorii";
                        gridViewCheckBoxColumn1.Name = "Kategoria";
                        gridViewCheckBoxColumn1.Width = 200;
                        gridViewCheckBoxColumn2.CheckFilteredRows = false;
                        gridViewCheckBoxColumn2.EnableHeaderCheckBox = true;
                        gridViewCheckBoxColumn2.FieldName = "Sklep";
                        gridViewCheckBoxColumn2.HeaderText = "W sklepie";
                        gridViewCheckBoxColumn2.Name = "Sklep";
                        gridViewCheckBoxColumn2.Width = 200;
                        this.dgvProdukty.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
                        gridViewTextBoxColumn1,
                        gridViewTextBoxColumn2,
                        gridViewTextBoxColumn3,
                        gridViewCheckBoxColumn1,
                        gridViewCheckBoxColumn2});
                        this.dgvProdukty.MasterTemplate.EnableFiltering = true;
                        this.dgvProdukty.MasterTemplate.EnableGrouping = false;
                        this.dgvProdukty.MasterTemplate.ViewDefinition = tableViewDefinition1;
                        this.dgvProdukty.Name = "dgvProdukty";
                        this.dgvProdukty.ShowGroupPanel = false;
                        this.dgvProdukty.Size = new System.Drawing.Size(907, 658);
                        this.dgvProdukty.TabIndex = 12;
                        this.dgvProdukty.ThemeName = "Windows11";
                        this.dgvProdukty.CellValueChanged += new GridViewCellEventHandler(this.dgvProdukty_CellValueChanged);
                        // 
                        // tVkat
                        // 
                        this.tVkat.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.tVkat.Location = new System.Drawing.Point(4, 4);
                        this.tVkat.Margin = new System.Windows.Forms.Padding(4);
                        this.tVkat.Name = "tVkat";
                        this.tVkat.Size = new System.Drawing.Size(535, 650);
                        this.tVkat.SpacingBetweenNodes = -1;
                        this.tVkat.TabIndex = 0;
                        this.tVkat.NodeMouseClick += new RadTreeView.TreeViewEventHandler(this.tVkat_NodeMouseClick);
                        // 
                        // bWload
                        // 
                        this.bWload.DoWork += new DoWorkEventHandler(this.bWload_DoWork);
                        this.bWload.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bWload_RunWorkerCompleted);
                        // 
                        // bWSzukaj
                        // 
                        this.bWSzukaj.DoWork += new DoWorkEventHandler(this.bWSzukaj_DoWork);
                        this.bWSzukaj.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bWSzukaj_RunWorkerCompleted);
                        // 
                        // s_p2k
                        // 
                        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                        this.ClientSize = new System.Drawing.Size(1478, 697);
                        this.Controls.Add(this.panel1);
                        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                        this.Margin = new System.Windows.Forms.Padding(4);
                        this.Name = "s_p2k";
                        this.Text = "Produkty w kategoriach";
                        this.ThemeName = "Windows8";
                        this.FormClosing += new FormClosingEventHandler(this.s_p2k_FormClosing);
                        this.Load += new EventHandler(this.s_p2k_Load);
                        ((ISupportInitialize)(this.panel1)).EndInit();
                        this.panel1.ResumeLayout(false);
                        ((ISupportInitialize)(this.radWaitingBar1)).EndInit();
                        this.tableLayoutPanel1.ResumeLayout(false);
                        this.gBKategorie.ResumeLayout(false);
                        this.tableLayoutPanel2.ResumeLayout(false);
                        ((ISupportInitialize)(this.dgvProdukty.MasterTemplate)).EndInit();
                        ((ISupportInitialize)(this.dgvProdukty)).EndInit();
                        ((ISupportInitialize)(this.tVkat)).EndInit();
                        ((ISupportInitialize)(this)).EndInit();
                        this.ResumeLayout(false);
                }

                /// <summary>
                /// Rows returned by the configured SQL query; Entity Framework maps result columns
                /// to these properties by name.
                /// </summary>
                public class ProductCat
                {
                        /// <summary>
                        /// Bound to the read-only erpID column and converted to the product id sent
                        /// with each Sklep or Kategoria job.
                        /// </summary>
                        public int ID { get; set; }
                        public string Nazwa { get; set; }
                        public string Symbol { get; set; }
                        /// <summary>
                        /// Bound to the Sklep check box; its value after an edit becomes the job's
                        /// IsShop.
                        /// </summary>
                        public bool Sklep { get; set; }
                        /// <summary>
                        /// Bound to the Kategoria check box; its value after an edit becomes
                        /// IsCategory and decides between assigning and removing.
                        /// </summary>
                        public bool Zaznacz { get; set; }
                }
        }
}
