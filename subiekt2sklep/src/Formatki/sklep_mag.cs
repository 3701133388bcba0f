/*
 * Lets a user view and edit the per-shop warehouse settings held in magazyny_kolejnosc, and writes
 * the chosen warehouse ids back to the product settings. On load, a background worker runs the
 * configured warehouse query against the main catalog and, when configured, against further
 * catalogs, and records which ids each catalog returned. It then passes those ids to
 * WarehouseRepository.Resolve, inserts rows for warehouses not yet stored, copies changed ERP
 * names into stored rows, and binds the shop's rows to the grid. When the grid raises RowsChanged,
 * the first new row's editable cells are written to the matching stored row through the shared
 * context. Saving and closing read the main-catalog rows back through WarehouseRepository and
 * store the ids as comma-separated lists in uProdukty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Linq;
using System.Windows.Forms;
using System.CodeDom;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.Entity;
using System.Data;
using subiekt2sklep.model;

using lormeVan.Get.Query;
using emoToolKit.ExtensionMethods;
using emoToolKit.Eksport.Interface.Status;

using lormeVan.Magazyny;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_mag : Telerik.WinControls.UI.RadForm
    {
        private string soft = "SubSklep";

        /// <summary>
        /// Shop-side warehouses supplied by the caller before the form loads; the hidden
        /// mag_ShopWarehouse combo column is shown and filled from this list only when it holds
        /// more than one entry.
        /// </summary>
        public List<emoToolKit.Eksport.Interface.Status.ShopStatus> ShopWarehouses = new List<emoToolKit.Eksport.Interface.Status.ShopStatus>();

        /// <summary>
        /// Stored rows for the current shop, reloaded at the end of each load and used as the
        /// grid's data source.
        /// </summary>
        private List<subiekt2sklep.model.magazyny_kolejnosc> lWareHouse = new List<magazyny_kolejnosc>();
        /// <summary>
        /// Warehouses returned by the configured query across all catalogs read in this load; it
        /// also feeds the checked drop-down editor of the exclusion column.
        /// </summary>
        private List<Magazyny> lMagazyny = new List<Magazyny>();

        private string magXml = string.Empty;
        /// <summary>
        /// Used to look up the configured cmdMagazyn query text.
        /// </summary>
        public int IdProgramu;
        /// <summary>
        /// Shop key that every read and write of magazyny_kolejnosc filters on, and the id passed
        /// to WarehouseRepository.
        /// </summary>
        public int IdUstawienia;

        /// <summary>
        /// Comma-separated warehouse id lists copied from uProdukty at load; sprMagazyn and
        /// sprReservation match against them to choose defaults for newly inserted rows.
        /// </summary>
        private string Magazyn = string.Empty;
        private string Reservation = string.Empty;
        private string errMsg = string.Empty;
        private bralaVik.Rejestry.Helpers.Produkty _uProdukty;
        private bralaVik.Helpers.EventLogHelper _evLog;

        public bralaVik.Helpers.EventLogHelper evLog
        {
            get { return _evLog; }
            set { _evLog = value; }
        }
        public bralaVik.Rejestry.Helpers.Produkty uProdukty
        {
            get { return _uProdukty; }
            set { _uProdukty = value; }
        }
        /// <summary>
        /// ConnStr points at the product database whose Initial Catalog counts as the main catalog;
        /// ConnStrEmo is used for the shared context and for WarehouseRepository.
        /// </summary>
        private readonly string ConnStr;
        private readonly string ConnStrEmo;
        /// <summary>
        /// One context lives for the whole form: load and row edits go through it, and FormClosed
        /// disposes it and sets it to null.
        /// </summary>
        private ralrotro context;
        /// <summary>
        /// Catalog name mapped to the warehouse ids its query returned in the current load; keys
        /// compare case-insensitively, so "Baza" and "BAZA" share one entry. Resolve reads this to
        /// tell confirmed stored rows from unconfirmed ones.
        /// </summary>
        private readonly Dictionary<string, HashSet<int>> _confirmedIds =
            new Dictionary<string, HashSet<int>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Set by KasowanieUsunietychMagazynow; its LeftUnresolved count drives the warning shown
        /// after loading.
        /// </summary>
        private WarehouseResolveReport _lastResolveReport;
        /// <summary>
        /// The load worker stores its exception here instead of letting it reach
        /// RunWorkerCompleted, so the grid is still bound and the waiting bar still stopped.
        /// </summary>
        private Exception _loadError;
        public sklep_mag(string ConnStr, string ConnStrEmo)
        {
            InitializeComponent();
            this.ConnStr = ConnStr;
            this.ConnStrEmo = ConnStrEmo;
            context = new ralrotro(ConnStrEmo);
            // Replaces the default editor of the exclusion column, so editors are chosen per cell
            // rather than per column type.
            dgvMagazyny.EditorRequired += new EditorRequiredEventHandler(DgvMagazyny_EditorRequired);

        }
       
        void DgvMagazyny_EditorRequired(object sender, EditorRequiredEventArgs e)
        {
            // Index 8 is the ninth column added in the designer, mag_ExcludeMM; it gets a checked
            // drop-down listing lMagazyny by name, with mag_Id as the value member.
            if (dgvMagazyny.CurrentColumn.Index == 8)
            {
                RadCheckedDropDownListElement ed = new GridViewCheckedDropDownListEditor();
                ed.DataSource = lMagazyny;
                ed.DisplayMember = "mag_Nazwa";
                ed.ValueMember = "mag_Id";
                e.Editor = (IValueEditor)ed;
            }
        }
        /// <summary>
        /// uProdukty must already be assigned, because its Stan and StanOnlyReservation are read
        /// here before the load worker starts; the waiting bar covers the grid until
        /// bwLoad_RunWorkerCompleted stops it.
        /// </summary>
        private void sklep_mag_Load(object sender, EventArgs e)
        {
            HelpProvider hp = new HelpProvider();
            hp.HelpNamespace = "produkty.chm";

            hp.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            hp.SetHelpKeyword(this, "produkty.htm");
            radWaitingBar1.AssociatedControl = dgvMagazyny;
            radWaitingBar1.StartWaiting();
            this.Magazyn = uProdukty.Stan;
            this.Reservation = uProdukty.StanOnlyReservation;
            
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Returns the Initial Catalog from ConnStr. It throws rather than return an empty name,
        /// because that name keys _confirmedIds and decides which rows count as main-catalog rows.
        /// </summary>
        private string MainCatalog()
        {
            string name = new SqlConnectionStringBuilder(ConnStr).InitialCatalog;
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new InvalidOperationException("Ciag polaczenia produktu musi zawierac nazwe bazy (Initial Catalog).");
            }
            return name;
        }

        private static bool IsMainCatalog(string typeName, string mainCatalog)
        {
            return string.Equals(typeName, mainCatalog, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rows for this shop with TypeId 1 whose TypeName matches the main catalog in any letter
        /// case; rows from other catalogs are excluded, so their settings never reach uProdukty.
        /// </summary>
        private List<WarehouseRow> MainCatalogWarehouseRows()
        {
            string main = MainCatalog();
            return new WarehouseRepository(ConnStrEmo).Read(IdUstawienia)
                .Where(x => x.TypeId==1 && IsMainCatalog(x.TypeName, main))
                .ToList();
        }

        [Obsolete("Warehouse identity is explicit since 2026-08-16 (mag_TypeId / mag_TypeName). Use emo.SharedCode.Magazyny.WarehouseIdentity and lormeVan.Magazyny.WarehouseRepository. Kept only so a copied call site fails the build loudly.")]
        public static int GetNumber(string dbName)
        {
            int number = 0;
            foreach (char c in dbName.ToCharArray())
            {
                number += Convert.ToInt32(c);
            }
            return number;
        }

        /// <summary>
        /// Fills lMagazyny and _confirmedIds by running the cmdMagazyn query with the catalog name
        /// as its only parameter. It clears _confirmedIds first, so Resolve sees only the catalogs
        /// read in this load.
        /// </summary>
        private void WczytajMagazyny()
        {
            string selProduct = string.Empty;
            string mainCatalog = MainCatalog();
            _confirmedIds.Clear();

            // The multi-catalog branch runs only when the flag is set and the list of extra
            // catalog names is non-empty; otherwise only the main catalog is read.
            if (uProdukty.CzyStanWieleBaz && !string.IsNullOrEmpty(uProdukty.StanWieleBaz))
            {
                this.lMagazyny = new List<Magazyny>();

                selProduct = ConfigurationManager.GetWartosc(IdProgramu, "cmdMagazyn");
                using (var Database = new ralrotro(this.ConnStr))
                {
                    object[] param = new object[]
                    {
                        mainCatalog
                    };
                    List<Magazyny> m = Database.Database.SqlQuery<Magazyny>(selProduct, param).ToList();
                    var got = new HashSet<int>();
                    foreach (var row in m)
                    {
                        got.Add(row.mag_Id);
                        // Main-catalog rows keep their ERP name unchanged and are tagged with the
                        // catalog name, which later joins them to stored rows.
                        row.TypeName = mainCatalog;
                    }
                    this.lMagazyny.AddRange(m);
                    _confirmedIds[mainCatalog] = got;
                }

                // Names are split on commas as written, with no trimming, and each one becomes the
                // Initial Catalog of a copy of ConnStr.
                string[] bazy = uProdukty.StanWieleBaz.Split(',');
                foreach (string baza in bazy)
                {
                    var cb = new SqlConnectionStringBuilder(this.ConnStr) { InitialCatalog = baza };
                    try
                    {
                        using (var Database = new ralrotro(cb.ConnectionString))
                        {
                            object[] param = new object[]
                            {
                     
                                baza
                            };
                            List<Magazyny> m = Database.Database.SqlQuery<Magazyny>(selProduct, param).ToList();
                            var got = new HashSet<int>();
                            foreach (var row in m)
                            {
                                got.Add(row.mag_Id);
                                // Side-catalog rows are copied with the catalog appended to the
                                // name, so warehouses with the same name from different catalogs
                                // can be told apart in the grid and the editor.
                                this.lMagazyny.Add(new Magazyny
                                {
                                    mag_Id = row.mag_Id,
                                    TypeName = baza,
                                    mag_Nazwa = ComposeSideCatalogName(row.mag_Nazwa, baza)
                                });
                            }
                            _confirmedIds[baza] = got;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (evLog != null) evLog.WriteEntry("b³¹d pobierania magazynów db: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);

                        // One failing catalog aborts the whole load: the exception reaches
                        // bwLoad_DoWork, so Resolve and the inserts do not run for any catalog.
                        throw new InvalidOperationException($"Bledny numer magazynu na {baza}", ex);
                    }

                }
            }
            else
            {
                selProduct = ConfigurationManager.GetWartosc(IdProgramu, "cmdMagazyn");
                using (var Database = new ralrotro(this.ConnStr))
                {
                    object[] param = new object[]
                    {
                 
                        mainCatalog
                    };
                    lMagazyny = Database.Database.SqlQuery<Magazyny>(selProduct, param).ToList();
                    var got = new HashSet<int>();
                    foreach (var row in lMagazyny)
                    {
                        got.Add(row.mag_Id);
                        row.TypeName = mainCatalog;
                    }
                    _confirmedIds[mainCatalog] = got;
                }
            }

        }

        /// <summary>
        /// Appends "(catalog) " and cuts the result to at most 50 characters by shortening the name
        /// first. For "Główny" and "B2" the suffix "(B2) " is 5 long, leaving room for 45, so the
        /// result is "Główny(B2) ". For a 48-character catalog the suffix is 51 long, room is -3,
        /// and only the first 50 characters of the suffix are returned.
        /// </summary>
        private static string ComposeSideCatalogName(string nazwa, string catalog)
        {
            string suffix = "(" + catalog + ") ";
            string n = nazwa ?? string.Empty;
            int room = 50 - suffix.Length;
            if (room <= 0) return suffix.Substring(0, 50);
            if (n.Length > room) n = n.Substring(0, room);
            return n + suffix;
        }

        //wczytywanie i uzupelnienie magaznow
        private void WczytajUzupelnijMagazynyKolejnosc()
        {
            // Order matters: Resolve must see the _confirmedIds that WczytajMagazyny just filled,
            // and new rows are inserted before names are compared, so new rows take part in the
            // refresh below.
            KasowanieUsunietychMagazynow(context);
            IEnumerable<magazyny_kolejnosc> magazinesToAdd = WczytajBrakujaceMagazynyKolejnosc(context);
            DodajMagazynyKolejnosc(context, magazinesToAdd);

            // Stored rows are loaded into memory and then joined to lMagazyny on type id,
            // upper-cased catalog name and warehouse id. The ERP side always takes type 1, so only
            // base-type rows can match, and only pairs whose names differ are kept, each carrying
            // the ERP name.
            var query1 = context.magazyny_kolejnosc
                          .Where(m => m.mag_SklepId == this.IdUstawienia)
                          .ToList()
                          .Join(this.lMagazyny, s => new
                          {
                              typeId = s.mag_TypeId,
                              typeName = (s.mag_TypeName ?? string.Empty).ToUpperInvariant(),
                              magazynId = s.mag_MagazynId
                          }, t => new
                          {
                              typeId = (byte)1,
                              typeName = (t.TypeName ?? string.Empty).ToUpperInvariant(),
                              magazynId = t.mag_Id
                          },
                          (s, t) => new
                          {
                              db = s,
                              erp = t
                          })
                          .Where(y => y.db.mag_NazwaMagazynu != y.erp.mag_Nazwa)
                          .Select(x => new subiekt2sklep.model.magazyny_kolejnosc
                          {
                              mag_Eskport = x.db.mag_Eskport,
                              mag_TypeId = x.db.mag_TypeId,
                              mag_TypeName = x.db.mag_TypeName,
                              mag_MagazynId = x.db.mag_MagazynId,
                              mag_NazwaMagazynu = x.erp.mag_Nazwa,
                              mag_Order = x.db.mag_Order,
                              mag_SklepId = x.db.mag_SklepId,
                              mag_Orders = x.db.mag_Orders,
                              mag_Reservation = x.db.mag_Reservation,
                              mag_MM = x.db.mag_MM,
                              mag_AlwaysMM = x.db.mag_AlwaysMM,
                              mag_ExcludeMM = x.db.mag_ExcludeMM,
                              mag_ShopWarehouse = x.db.mag_ShopWarehouse,
                              mag_Substract = x.db.mag_Substract,
                              mag_MultiWarehouse = x.db.mag_MultiWarehouse,
                              mag_MultiWarehouseSuffix = x.db.mag_MultiWarehouseSuffix
                          })
                          .ToList();

            // Each changed name is written to the tracked row found by the full key and saved
            // right away, one SaveChanges per row.
            if (query1.Count > 0)
            {
                foreach (var s in query1)
                {
                    //update all
                    var result = context.magazyny_kolejnosc.Where(
                        a => a.mag_SklepId == this.IdUstawienia &&
                        a.mag_TypeId == s.mag_TypeId &&
                        a.mag_TypeName == s.mag_TypeName &&
                        a.mag_MagazynId == s.mag_MagazynId).FirstOrDefault();

                    if (result != null)
                    {
                        result.mag_NazwaMagazynu = s.mag_NazwaMagazynu;
                        context.SaveChanges();
                    }
                }
            }

            // Re-read after the inserts and renames so the grid shows the current stored state,
            // including rows of other types that the joins above left out.
            this.lWareHouse = context.magazyny_kolejnosc
                          .Where(x => x.mag_SklepId == this.IdUstawienia)
                        .ToList<magazyny_kolejnosc>(); //list for datagridview

        }

        /// <summary>
        /// Runs WarehouseRepository.Resolve for this shop against the main catalog and the ids each
        /// catalog confirmed, logs its resolved, left-unresolved and conflict counts, and keeps the
        /// report for the warning after loading.
        /// </summary>
        private void KasowanieUsunietychMagazynow(ralrotro ralrotro)
        {
            WarehouseResolveReport report = new WarehouseRepository(ConnStrEmo).Resolve(IdUstawienia, MainCatalog(), _confirmedIds);
            if (evLog != null)
                evLog.WriteEntry(string.Format("WarehouseRepository.Resolve: shop={0} resolved={1} pozostawione={2} (niepewne/konflikt)={3}",
                    IdUstawienia, report.Resolved, report.LeftUnresolved, report.Conflicts),
                    bralaVik.Helpers.New.EventType.Information);
            _lastResolveReport = report;
        }

        //magazyny_kolejnosc do wstawienia
        private IEnumerable<magazyny_kolejnosc> WczytajBrakujaceMagazynyKolejnosc(ralrotro ralrotro)
        {
            string mainCatalog = MainCatalog();
            return this.lMagazyny.GroupJoin(ralrotro.magazyny_kolejnosc
                .Where(x => x.mag_SklepId == IdUstawienia &&
                x.mag_TypeId == 1),//baza
                  s => new
                  {
                      typeName = (s.TypeName ?? string.Empty).ToUpperInvariant(),
                      magId = s.mag_Id
                  }, t => new
                  {
                      typeName = (t.mag_TypeName ?? string.Empty).ToUpperInvariant(),
                      magId = t.mag_MagazynId
                  },
                      (s, t) => new
                      {
                          erp = s,
                          db = t.FirstOrDefault()
                      })
                .Where(x => x.db == null)
                .Select(x => new model.magazyny_kolejnosc
                {
                    mag_SklepId = this.IdUstawienia,
                    mag_TypeId = 1,
                    mag_TypeName = x.erp.TypeName,
                    mag_Eskport = IsMainCatalog(x.erp.TypeName, mainCatalog) && sprMagazyn(x.erp.mag_Id.ToString()),
                    mag_MagazynId = x.erp.mag_Id,
                    mag_NazwaMagazynu = x.erp.mag_Nazwa,
                    mag_Order = 0,
                    mag_Orders = true,
                    mag_Reservation = IsMainCatalog(x.erp.TypeName, mainCatalog) && sprReservation(x.erp.mag_Id.ToString()),
                mag_MM = false,
                    mag_AlwaysMM = false,
                    mag_Substract = false,
                    mag_ShopWarehouse = null,
                    mag_ExcludeMM = "",
                    mag_MultiWarehouse = false,
                    mag_MultiWarehouseSuffix = ""
                });
        }

        //dodaj nowe magazyny_kolejnosc
        private void DodajMagazynyKolejnosc(ralrotro ralrotro, System.Collections.Generic.IEnumerable<magazyny_kolejnosc> magazinesToAdd)
        {
            ralrotro.BulkInsert(magazinesToAdd);
            ralrotro.SaveChanges(); //save all
        }

        /// <summary>
        /// Exact string match against each comma-separated entry of Magazyn. With Magazyn "1,3",
        /// "3" is found; with "1, 3" the entry is " 3", so "3" is not found. An empty list never
        /// matches any id.
        /// </summary>
        private bool sprMagazyn(string _mag)
        {
            bool znaleziony = false;
            foreach (string s in Magazyn.Split(','))
            {
                if (s == _mag) { znaleziony = true; break; }
            }
            return znaleziony;
        }
        /// <summary>
        /// Same exact comma-list match as sprMagazyn, against the reservation list.
        /// </summary>
        private bool sprReservation(string _mag)
        {
            bool znaleziony = false;
            foreach (string s in Reservation.Split(','))
            {
                if (s == _mag) { znaleziony = true; break; }
            }
            return znaleziony;
        }
        /// <summary>
        /// Runs on a worker thread. It reads back what the row-edit handler stored, then replaces
        /// both id lists in uProdukty and saves them. For example, main-catalog rows 1 and 4 marked
        /// for export give Stan "1,4".
        /// </summary>
        private void bWeksport_DoWork(object sender, DoWorkEventArgs e)
        {
            var bazaMagazyny = MainCatalogWarehouseRows();
            var eksportIds = bazaMagazyny.Where(x => x.Eksport).Select(x => x.MagazynId).ToList();
            var rezerwacjaIds = bazaMagazyny.Where(x => x.Reservation).Select(x => x.MagazynId).ToList();

            this.uProdukty.Stan = string.Join(",", eksportIds);
            this.uProdukty.StanOnlyReservation = string.Join(",", rezerwacjaIds);
            this.uProdukty.Save();
        }

        private void bWeksport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed save is logged and reported, and the form stays open; on success the user
            // chooses whether to close.
            if (e.Error != null)
            {
                if (evLog != null) evLog.WriteEntry("bWeksport_DoWork - " + e.Error.Message, bralaVik.Helpers.New.EventType.Error);
                MessageBox.Show(this, "Eksport nie został wykonany.\n" + e.Error.Message, "Eksport", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show(this, "Eksport został prawidłowo wykonany!\n"
               + "Czy chcesz zamknąć formę eksportu?", "Informacja", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                this.Close();
            }

        }

        private void butExport_Click(object sender, EventArgs e)
        {
            // A second click while the worker runs is ignored, so the two lists are never written
            // twice at once.
            if (bWeksport.IsBusy) return;
            errMsg = string.Empty;
            bWeksport.RunWorkerAsync();
        }

        /// <summary>
        /// Both steps run in order inside one try, so a failure in WczytajMagazyny also skips
        /// reconciliation and leaves lWareHouse as it was before.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            _loadError = null;
            try
            {
                WczytajMagazyny();
                WczytajUzupelnijMagazynyKolejnosc();
            }
            catch (Exception ex)
            {
                _loadError = ex;
                if (evLog != null) evLog.WriteEntry("bwLoad_DoWork - " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The grid is bound before the error check, so after a failed load it shows whatever
            // lWareHouse held, which is an empty list on first load.
            dgvMagazyny.DataSource = lWareHouse;
            foreach (GridViewDataColumn column in this.dgvMagazyny.Columns)
            {
                if (column.Name == "mag_ShopWarehouse" && ShopWarehouses.Count > 1)
                {
                    column.IsVisible = true;
                    (column as GridViewComboBoxColumn).DataSource = ShopWarehouses;
                    (column as GridViewComboBoxColumn).DisplayMember = "Name";
                    (column as GridViewComboBoxColumn).ValueMember = "ID";
                }
            }
            dgvMagazyny.AutoSizeGridColumns(30, false);
            radWaitingBar1.StopWaiting();
            radWaitingBar1.ResetWaiting();

            if (_loadError != null)
            {
                MessageBox.Show(this,
                    "Nie mo¿na wczytaæ magazynów z bazy danych." + Environment.NewLine +
                    _loadError.Message + Environment.NewLine +
                    "Popraw konfiguracjê (b³¹d krytyczny), bez listy magazynów nie da siê bezpiecznie pokazaæ ani zapisaæ widoku.",
                    "Magazyny", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Shown only after a successful load; unresolved stored rows are only reported here,
            // and this method changes nothing in the database.
            if (_lastResolveReport != null && _lastResolveReport.LeftUnresolved > 0)
            {
                MessageBox.Show(this,
                    string.Format("Nie potwierdzono w tej bazie {0} magazynu/ów zapisanego w bazie, wpisy zostawiamy nieaktywne do wyjasnienia, bez kasowania. Sprawdz czas logow XSocketsProvider.", _lastResolveReport.LeftUnresolved),
                    "Magazyny",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Handles only the first new item, which must be a data row. Cell values are read with
        /// direct casts, so a null in a non-nullable cell throws and the empty catch ends the
        /// handler without writing anything.
        /// </summary>
        private void dgvMagazyny_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                if (e.NewItems.Count > 0)
                {
                    try
                    {
                        GridViewDataRowInfo info = e.NewItems[0] as GridViewDataRowInfo;
                        if (info != null)
                        {
                            int mag_Order = (int)info.Cells["mag_Order"].Value;
                            int magId = (int)info.Cells["mag_MagazynId"].Value;
                            bool mag_Eskport = (bool)info.Cells["mag_Eskport"].Value;
                            bool mag_Orders = (bool)info.Cells["mag_Orders"].Value;
                            bool mag_Reservation = (bool)info.Cells["mag_Reservation"].Value;
                            bool mag_MM = (bool)info.Cells["mag_MM"].Value;
                            bool mag_AlwaysMM = (bool)info.Cells["mag_AlwaysMM"].Value;
                            bool? mag_MultiWarehouse = (bool?)info.Cells["mag_MultiWarehouse"].Value;
                            string mag_MultiWarehouseSuffix = (info.Cells["mag_MultiWarehouseSuffix"].Value == null) ? "" : info.Cells["mag_MultiWarehouseSuffix"].Value.ToString();
                            string mag_ExcludeMM = (info.Cells["mag_ExcludeMM"].Value == null) ? "" : info.Cells["mag_ExcludeMM"].Value.ToString();
                            int? mag_WarehouseId = (info.Cells["mag_ShopWarehouse"].Value == null) ? (int?)null : (int?)info.Cells["mag_ShopWarehouse"].Value;
                            // A null type id becomes 0 and a null type name becomes empty, which
                            // then matches no stored row of type 1, so nothing is written for such
                            // a row.
                            byte TypeId = (info.Cells["mag_TypeId"].Value == null) ? (byte)0 : Convert.ToByte(info.Cells["mag_TypeId"].Value);
                            string TypeName = (info.Cells["mag_TypeName"].Value == null) ? string.Empty : info.Cells["mag_TypeName"].Value.ToString();
                            // The stored row is found by shop, type id, type name and warehouse
                            // id, the same key used when inserting and renaming.
                            var row = context.magazyny_kolejnosc.FirstOrDefault(x =>
                                x.mag_SklepId == IdUstawienia &&
                                x.mag_TypeId == (int)TypeId &&
                                x.mag_TypeName == TypeName &&
                                x.mag_MagazynId == magId);

                            if (row != null)
                            {
                                // Only the editable settings are copied; the name, type and
                                // warehouse id are left as stored.
                                row.mag_Orders = mag_Orders;
                                row.mag_Eskport = mag_Eskport;
                                row.mag_Order = mag_Order;
                                row.mag_Reservation = mag_Reservation;
                                row.mag_MM = mag_MM;
                                row.mag_AlwaysMM = mag_AlwaysMM;
                                row.mag_ExcludeMM = mag_ExcludeMM;
                                row.mag_ShopWarehouse = mag_WarehouseId;
                                row.mag_MultiWarehouse = mag_MultiWarehouse;
                                row.mag_MultiWarehouseSuffix = mag_MultiWarehouseSuffix;
                                context.SingleUpdate(row);

                            }
                        }
                    }
                    catch { }

                }

            }

        }

        /// <summary>
        /// Rewrites only Stan from the stored rows of the main catalog and leaves
        /// StanOnlyReservation as it was. The context is disposed last, because
        /// MainCatalogWarehouseRows uses its own repository rather than the context.
        /// </summary>
        private void sklep_mag_FormClosed(object sender, FormClosedEventArgs e)
        {
            var bazaMagazyny = MainCatalogWarehouseRows();
            var Ids = bazaMagazyny.Where(x => x.Eksport).Select(x => x.MagazynId).ToList();
            
            this.uProdukty.Stan = string.Join(",", Ids);
            this.uProdukty.Save();

            context?.Dispose();
            context = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Target type for the cmdMagazyn query: mag_Id and mag_Nazwa are filled from the result,
        /// while TypeName is always assigned by WczytajMagazyny after the query.
        /// </summary>
        public class Magazyny
        {
            int _mag_Id;
            public int mag_Id
            {
                get { return _mag_Id; }
                set { _mag_Id = value; }
            }
            string _mag_Nazwa;
            public string mag_Nazwa
            {
                get { return _mag_Nazwa; }
                set { _mag_Nazwa = value; }
            }

            string _TypeName;
            public string TypeName
            {
                get { return _TypeName; }
                set { _TypeName = value; }
            }

        }
        /// <summary>
        /// Editor for the exclusion column; its Value reads and writes the element's Text, so the
        /// cell holds text, and a null value becomes an empty string.
        /// </summary>
        public class GridViewCheckedDropDownListEditor : RadCheckedDropDownListElement
        {

            public override object Value
            {
                get
                {
                    return this.Text;
                }
                set
                {
                    this.Text = value == null ? string.Empty : value.ToString();
                }
            }
        }
    }
}
