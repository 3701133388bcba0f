/*
 * Shows the mapping of local categories, groups and features to shop categories in a read-only
 * grid, loaded by a background worker when the form opens. On F8 the same worker first
 * bulk-deletes every mapping whose category belongs to the current shop setting, then reloads.
 * Each loaded row gets a shop path built from lCategories, so callers fill that list before
 * showing the form. Removing a grid row deletes the single matching mapping record. Errors are
 * only logged, and only when evLog is set.
 */
using bralaVik.Helpers.New;
using static emoToolKit.Eksport.kategorie;
using Newtonsoft.Json;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Subiekt
{
    public partial class s_mapowanie : RadForm
    {
        /// <summary>
        /// Shop category tree read on the worker thread to build each row's Path.
        /// </summary>
        public List<Category> lCategories = new List<Category>();
        private int _programId;
        private int _ustawienieId;
        private bralaVik.Helpers.EventLogHelper _eventLog;
        /// <summary>
        /// Switched to Delete by F8 and back to Load after the bulk delete, so later runs only
        /// reload.
        /// </summary>
        private TypAction action = TypAction.Load;
        /// <summary>
        /// Replaced on the worker thread and bound to the grid only in RunWorkerCompleted, on the
        /// UI thread.
        /// </summary>
        private List<s_grupa.CategoryMap> lMaps = new List<s_grupa.CategoryMap>();
        public string ConnStrEmo;
        public string ConnStr;

        public int IdProgramu
        {
            get => _programId;
            set => _programId = value;
        }

        public int IdUstawienia
        {
            get => _ustawienieId;
            set => _ustawienieId = value;
        }

        public bralaVik.Helpers.EventLogHelper evLog { get => _eventLog; set => _eventLog = value; }

        /// <summary>
        /// connStr is used to read the map list, connStrEmo to delete mappings.
        /// </summary>
        public s_mapowanie(string connStr, string connStrEmo)
        {
            InitializeComponent();
            this.ConnStrEmo = connStrEmo;
            this.ConnStr = connStr;
        }

        private void s_mapowanie_Load(object sender, EventArgs e)
        {
            // The spinner overlays the grid until RunWorkerCompleted stops it.
            radWaitingBar1.AssociatedControl = dGVmapa; radWaitingBar1.StartWaiting();
            bWLoad.RunWorkerAsync();
        }

        private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (action == TypAction.Delete)
                {
                    using (ralrotro model = new ralrotro(ConnStrEmo))
                    {
                        model.Database.CommandTimeout = 0;
                        // Selects mappings through the category's kat_Sklep, so only those of the
                        // current setting go.
                        var mposrds = model.kategorie_mapas.Where(x => x.kategorie.kat_Sklep == (int?)IdUstawienia).ToList();
                        model.BulkDelete(mposrds);
                        action = TypAction.Load;
                    }
                }
                using (ralrotro model = new ralrotro(ConnStr))
                {
                    model.Database.CommandTimeout = 0;
                    // The query text comes from the "lista_mapa" configuration entry for this
                    // program; {0} becomes 0 and {1} the setting id, e.g. "5" for IdUstawienia 5.
                    string sql = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(_programId, "lista_mapa"),
                        0, IdUstawienia.ToString());
                    this.lMaps = model.Database.SqlQuery<s_grupa.CategoryMap>(sql).ToList();

                    foreach (var item in this.lMaps)
                    {
                        // Rows not yet mapped to a shop category get an empty path instead of a
                        // lookup.
                        if (item.ShopId.HasValue)
                        {
                            item.Path = s_grupa.GetCategoryPath(item.ShopId.Value, this.lCategories);
                        }
                        else
                        {
                            item.Path = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure lMaps keeps its previous list, and RunWorkerCompleted binds that
                // again.
                if (evLog != null)
                {
                    evLog.WriteEntry("s_mapowanie zapis mapy: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Set here rather than in DoWork because grid controls must be touched on the UI
            // thread.
            this.dGVmapa.DataSource = this.lMaps;
            radWaitingBar1.StopWaiting();
        }

        private void dGVmapa_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo row = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    // Only a removal deletes anything. The removed row arrives in NewItems and is
                    // matched on all three keys: category, group and feature. Feature 0 also
                    // matches a null feature, as the group export stores it.
                    if (row != null && e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                    {
                        // Every key is parsed from its cell text, so an empty or missing cell
                        // throws and ends in the log.
                        var ul = new { idKategorii = int.Parse(row.Cells["idKategorii"].Value.ToString()), idGroup = int.Parse(row.Cells["sklepGrupaId"].Value.ToString()), idFeature = int.Parse(row.Cells["featureId"].Value.ToString()) };
                        using (var _model = new ralrotro(ConnStrEmo))
                        {
                            var mp = _model.kategorie_mapas.Where(x => x.km_Kategoria == ul.idKategorii && x.kat_GrupaSubiekt == ul.idGroup && (x.km_Cecha ?? 0) == ul.idFeature).FirstOrDefault();
                            _model.SingleDelete(mp);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("s_mapowanie  kasowanie wiersza: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
            }
        }

        private void dGVmapa_ToolTipTextNeeded(object sender, Telerik.WinControls.ToolTipTextNeededEventArgs e)
        {
            // Balloon tip that hides after 2000 ms; every cell shows the same help text.
            ToolTip _tTip = ((Telerik.WinControls.ComponentBehavior)dGVmapa.ElementTree.ComponentTreeHandler.Behavior).ToolTip;
            _tTip.IsBalloon = true;
            _tTip.AutoPopDelay = 2000;

            e.ToolTipText = String.Format("Wciśnij F8 aby usunąć mapowanie skategoryzowane !{0}Wciśnij [DEL] aby usunąć wpis", Environment.NewLine);
        }

        private void dGVmapa_KeyDown(object sender, KeyEventArgs e)
        {
            // F8 is ignored while the worker runs, since RunWorkerAsync throws on a busy worker.
            if (e.KeyCode == Keys.F8 && !bWLoad.IsBusy)
            {
                action = TypAction.Delete;
                radWaitingBar1.AssociatedControl = dGVmapa; radWaitingBar1.StartWaiting();
                bWLoad.RunWorkerAsync();
            }
        }

        private enum TypAction
        {
            Load = 1, Delete = 2
        }
    }
}
