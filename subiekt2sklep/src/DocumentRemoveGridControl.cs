/*
 * Shows the recorded document removals for one setting id in a read-only grid, loading them from
 * the database on a background worker. The constructor stores the connection string and id, builds
 * the grid and wires the worker. OnShown queues the first load, and F5 on the grid asks for
 * another. ReloadDataAsync starts the worker, or only sets a pending flag if a load is already
 * running. The completion handler rebinds the grid and then replays one pending reload. Worker
 * errors are logged, rethrown, and shown to the user as a message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using bralaVik.Helpers;
using subiekt2sklep.model;

namespace subiekt2sklep
{
    /// <summary>
    /// DocumentRemoveGridControl — Okno prezentacji RADGridView z usunięciami dokumentów.
    /// 
    /// Funkcjonalności:
    /// - RADGridView z 5 kolumnami (Id ukryte, ErpId, Type ComboBox, Number, RemoveDate)
    /// - Automatyczne ładowanie z DB przy otwarciu okna
    /// - Odświeżanie danych klawiszem F5
    /// </summary>
    public class DocumentRemoveGridControl : RadForm
    {
        #region Pola prywatne (Private Fields)

        private RadGroupBox _group;
        private RadGridView _grid;
        private RadWaitingBar _wait;
        /// <summary>
        /// Replaced by a new BindingList on every successful load and never updated in place.
        /// </summary>
        private BindingList<document_remove> _binding;
        private BackgroundWorker _bwLoad;

        #endregion

        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        /// <summary>
        /// Set when a reload is asked for while the worker is busy. Several requests during one
        /// load collapse into a single extra reload.
        /// </summary>
        private bool _reloadPending;


        private string _connStrEmo;
        /// <summary>
        /// Compared with document_remove.Setting in the query. It stays 0 if never assigned.
        /// </summary>
        private int _idUstawienia;
        /// <summary>
        /// May be null, because the worker writes to it only through a null-conditional call.
        /// </summary>
        private EventLogHelper _evLog;

        /// <summary>
        /// Connection string do bazy danych emo.
        /// </summary>
        public string ConnStrEmo
        {
            get => _connStrEmo;
            set => _connStrEmo = value;
        }

        /// <summary>
        /// ID ustawienia dla filtrowania danych (per klient).
        /// </summary>
        public int IdUstawienia
        {
            get => _idUstawienia;
            set => _idUstawienia = value;
        }

        /// <summary>
        /// Wewnętrzny logger zdarzeń dla diagnostyki GridControl.
        /// </summary>
        public EventLogHelper evLog
        {
            get => _evLog;
            set => _evLog = value;
        }

        /// <summary>
        /// Konstruktor DocumentRemoveGridControl.
        /// </summary>
        /// <param name="connStrEmo">Connection string do bazy danych emo</param>
        /// <param name="idUstawienia">ID ustawienia dla filtrowania (IUstawienia)</param>
        public DocumentRemoveGridControl(string connStrEmo, int idUstawienia)
        {
            // Sets the icon, theme and a 934x400 client size. The Width and Height set at the end
            // of the constructor override that size.
            InitializeComponent();

            ConnStrEmo = connStrEmo;
            IdUstawienia = idUstawienia;

            // Inicjalizuj UI przed załadowaniem danych
            InitializeUi();
            // The worker must exist before ReloadDataAsync runs, because that method calls
            // RunWorkerAsync on it.
            InitializeBackgroundLoader();

            // Ustaw rozmiary okna (standard: 1100x650)
            StartPosition = FormStartPosition.Manual;
            Width = 1100;
            Height = 650;
        }

        #region Metody publiczne (Public Methods)

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Dopiero teraz okno jest gotowe i ma native handle → Refresh jest bezpieczny
            if (!string.IsNullOrWhiteSpace(ConnStrEmo))
            {
                // BeginInvoke queues the load to run after the Shown handling has finished. A
                // blank connection string skips it here, so ReloadDataAsync is never reached and
                // does not throw on first show.
                BeginInvoke(new Action(ReloadDataAsync));
            }
        }

        #endregion

        #region Inicjalizacja UI

        /// <summary>
        /// Inicjalizuj komponenty i kolumny RADGridView.
        /// </summary>
        private void InitializeUi()
        {
            // === 1. GroupBox ===
            _group = new RadGroupBox
            {
                Dock = DockStyle.Fill,
                Text = "ODNOTOWANE USUNIĘCIA WYSTAWIONYCH DOSTAW"
            };

            // === 2. RADGridView ===
            _grid = new RadGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowAddNewRow = false,
                AllowDeleteRow = false,
                AllowEditRow = false,
                AllowCellContextMenu = false,
                AllowColumnHeaderContextMenu = false,
                AllowColumnChooser = false,
                MultiSelect = true,
                SelectionMode = GridViewSelectionMode.CellSelect,
                EnableFiltering = true,
                ShowGroupPanel = false
            };

            // === 3. Kolumny grid ===
            // Kolumna 1: Id (ukryta)
            _grid.Columns.Add(new GridViewDecimalColumn("Id")
            {
                HeaderText = "Id",
                IsVisible = false
            });

            // Kolumna 2: ErpId
            _grid.Columns.Add(new GridViewTextBoxColumn("ErpId")
            {
                HeaderText = "ERP ID",
                Width = 180
            });

            // Kolumna 3: Type (ComboBox)
            List<TranslateType.ModelTypDoc> modelTyp = TranslateType.ModelTyp;
            // Adds an entry with Id 0, so a row whose type value is 0 shows "(Nie ustawiono)"
            // instead of an empty cell.
            modelTyp.Add(new TranslateType.ModelTypDoc { Id = 0, Name = "(Nie ustawiono)" });

            // Binds to the ErpDocTypeModel field and uses the list to turn the stored Id into the
            // Name that is displayed.
            var colType = new GridViewComboBoxColumn("ErpDocTypeModel")
            {
                HeaderText = "ERP Type",
                Width = 160,
                DataSource = modelTyp,
                ValueMember = "Id",
                DisplayMember = "Name",
                DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList
            };
            // The grid already forbids editing, and this also locks the combo column.
            colType.ReadOnly = true;
            _grid.Columns.Add(colType);

            // Kolumna 4: Number
            _grid.Columns.Add(new GridViewTextBoxColumn("ErpDocNumber")
            {
                HeaderText = "ERP Number",
                Width = 220
            });

            // Kolumna 5: RemoveDate
            var colDate = new GridViewDateTimeColumn("RemoveDate")
            {
                HeaderText = "Data usunięcia",
                Width = 160,
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "dd-MM-yyyy HH:mm:ss"
            };
            _grid.Columns.Add(colDate);

            // F5 odświeża dane
            _grid.KeyDown += Grid_KeyDown;

            // === 5. Waiting bar ===
            _wait = new RadWaitingBar
            {
                Dock = DockStyle.Top,
                Height = 28,
                Visible = false
            };
            // Dock is reassigned just below to Fill, which overrides the Top value from the
            // initializer.
            _wait.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.SegmentedRing;
            // Ties the waiting bar to the group box so that it covers the group's area.
            _wait.AssociatedControl = _group;
            _wait.Dock = DockStyle.Fill;

            // === 6. Złóż kontrolki ===
            _group.Controls.Add(_wait);
            // The waiting bar is added before the grid, so SetLoadingState has to call
            // BringToFront to show it above the grid.
            _group.Controls.Add(_grid);

            Controls.Add(_group);
        }

        /// <summary>
        /// Inicjalizacja BackgroundWorker do asynchronicznego ładowania danych.
        /// </summary>
        private void InitializeBackgroundLoader()
        {
            // Cancellation is not supported, so a load that has started always runs to completion.
            _bwLoad = new BackgroundWorker { WorkerSupportsCancellation = false };
            _bwLoad.DoWork += BwLoad_DoWork;
            _bwLoad.RunWorkerCompleted += BwLoad_RunWorkerCompleted;
        }

        #endregion

        #region Ładowanie i odświeżanie danych

        /// <summary>
        /// Asynchronicznie ładuj dane z DB w tle używając BackgroundWorker.
        ///
        /// PRZEPŁYW:
        /// 1. W tle: BackgroundWorker.DoWork() → odpytaj DB
        /// 2. W foreground: BackgroundWorker.RunWorkerCompleted() → wypełnij RADGridView
        /// 3. Jeśli w trakcie ładowania zażądano odświeżenia, załaduj ponownie
        /// </summary>
        public void ReloadDataAsync()
        {
            // F5 reaches this check without the guard used in OnShown, so a blank connection
            // string throws here.
            if (string.IsNullOrWhiteSpace(ConnStrEmo))
            {
                throw new InvalidOperationException("DocumentRemoveGridControl.ConnStrEmo nie jest ustawione. Wywołaj konstruktor z ConnectionStrEmo przed inicjalizacją.");
            }

            // A busy worker would throw on RunWorkerAsync, so the request is recorded and picked
            // up later by the completion handler.
            if (_bwLoad != null && _bwLoad.IsBusy)
            {
                _reloadPending = true;
                return;
            }

            // The grid is disabled and the spinner is shown before the worker starts, so the user
            // cannot act on stale rows while the load runs.
            SetLoadingState(true);
            _bwLoad.RunWorkerAsync();
        }

        private void SetLoadingState(bool loading)
        {
            // One flag drives three effects together: the grid's enabled state, the wait cursor
            // and the spinner's visibility.
            _grid.Enabled = !loading;
            UseWaitCursor = loading;
            _wait.Visible = loading;

            if (loading)
            {
                _wait.BringToFront();
                _wait.StartWaiting();
            }
            else
            {
                _wait.StopWaiting();
            }
        }

        /// <summary>
        /// Odświeżenie danych klawiszem F5.
        /// </summary>
        private void Grid_KeyDown(object sender, KeyEventArgs e)
        {
            // Only F5 is handled. Marking it as handled stops the grid from processing the key any
            // further.
            if (e.KeyCode == Keys.F5)
            {
                ReloadDataAsync();
                e.Handled = true;
            }
        }

        private void RefreshGrid()
        {
            // Forces the master template to redraw after its DataSource has been replaced.
            _grid.MasterTemplate.Refresh();
        }

        #region Wymagane przez WinForms Designer

        /// <summary>
        /// Wymagana przez WinForms Designer — część inicjalizacji ikony i motywów.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentRemoveGridControl));
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // DocumentRemoveGridControl
            // 
            this.ClientSize = new System.Drawing.Size(934, 400);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DocumentRemoveGridControl";
            this.Text = "Odnotowane usunięcia wystawionych dostaw";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        #region BackgroundWorker — Async DB loading

        /// <summary>
        /// BackgroundWorker.DoWork handler — asynchroniczne pobieranie danych z DB.
        /// </summary>
        private void BwLoad_DoWork(object s, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, so this method reads only the string and int fields
            // and never touches controls.
            try
            {
                if (string.IsNullOrWhiteSpace(ConnStrEmo))
                {
                    throw new InvalidOperationException("DocumentRemoveGridControl.ConnStrEmo nie jest ustawione.");
                }

                using (ralrotro Db = new ralrotro(ConnStrEmo))
                {
                    // No-tracking is enough because the grid is read-only and the context is
                    // disposed right after the query.
                    DbQuery<document_remove> Query = Db.DocumentRemoves.AsNoTracking();
                    // The filter keeps only the rows for the current setting, and the sort puts
                    // the newest removal first.
                    List<document_remove> Lista = Query
                        .Where(x => x.Setting == IdUstawienia)
                        .OrderByDescending(x => x.RemoveDate)
                        .ToList();

                    // The result is handed to RunWorkerCompleted through e.Result.
                    e.Result = Lista;
                }
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("DocumentRemoveGridControl_Async: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                // Rethrowing lets BackgroundWorker capture the exception into e.Error, which the
                // completion handler then shows to the user.
                throw;
            }
        }

        /// <summary>
        /// BackgroundWorker.RunWorkerCompleted handler — wypełnij RADGridView wynikami.
        /// </summary>
        private void BwLoad_RunWorkerCompleted(object s, RunWorkerCompletedEventArgs e)
        {
            // The form may have closed during the load. Returning here avoids touching disposed
            // controls and drops any pending reload.
            if (IsDisposed || Disposing)
            {
                return;
            }

            // The loading state is cleared before the error check, so the grid is re-enabled even
            // when the load failed.
            SetLoadingState(false);

            if (e.Error != null)
            {
                RadMessageBox.Show(this, "Błąd podczas ładowania danych: " + e.Error.Message, "Błąd", System.Windows.Forms.MessageBoxButtons.OK, Telerik.WinControls.RadMessageIcon.Error);
                // Returning early skips the pending check, so a requested reload stays flagged
                // until the next successful load completes.
                return;
            }

            // Wypełnij RADGridView
            var lista = (e.Result as List<document_remove>) ?? new List<document_remove>();
            // e.Result is null only after a failure, and that case has already returned, so the
            // empty-list fallback is just a guard.
            _binding = new BindingList<document_remove>(lista);
            _grid.DataSource = _binding;
            RefreshGrid();

            // At most one extra load runs. Clearing the flag first lets a request that arrives
            // during that load set it again.
            if (_reloadPending)
            {
                _reloadPending = false;
                ReloadDataAsync();
            }
        }

        #endregion
    }
}
