/*
 * Shows ManyDB records in a read-only, filterable grid on a form, loads them newest first by
 * UpdDate on a background worker, and deletes selected records from the database on Delete after a
 * confirmation. The constructor builds the grid and stores the connection string. The Load event
 * then creates the worker and starts the first load. OnShown queues another load, and if that
 * request arrives while the first load is running it is deferred through a pending flag and run
 * when the first load completes. F5 uses the same reload path, and each load replaces the binding
 * list and rebinds the grid.
 */
using bralaVik.Helpers.New;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;

public class ManyDBGridControl : RadForm
{
    private RadGroupBox _group;
    private RadGridView _grid;
    private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
    private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
    private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;

    private bralaVik.Helpers.EventLogHelper _evLog;
    public bralaVik.Helpers.EventLogHelper evLog { get => _evLog; set => _evLog = value; }
    /// <summary>
    /// Rows currently shown by the grid; replaced on each load and trimmed in place after a delete.
    /// </summary>
    private BindingList<ManyDB> _binding;
    private BackgroundWorker _bwLoad;
    private RadWaitingBar _wait;
    /// <summary>
    /// Set when a reload is requested while the worker is busy; the completion handler clears it
    /// and starts one more load, so several requests made during one load collapse into a single
    /// follow-up.
    /// </summary>
    private bool _reloadPending;
    private string _connStrEmo;

    public string ConnStrEmo { get => _connStrEmo; set => _connStrEmo = value; }
    public ManyDBGridControl(string connStrEmo)
    {
        InitializeComponent();

        // Stored before InitializeUi and before Load fires, so the checks in Load and OnShown see
        // the value.
        ConnStrEmo = connStrEmo;
        InitializeUi();

        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        WindowState = System.Windows.Forms.FormWindowState.Normal;
    }
    private void ManyDBGridControl_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrWhiteSpace(ConnStrEmo))
        {
            // The worker is created only here, so only a form with a non-blank connection string
            // gets one.
            InitializeBackgroundLoader();
            ReloadDataAsync();
        }
    }
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        if (!string.IsNullOrWhiteSpace(ConnStrEmo))
        {
            // BeginInvoke defers the reload until the current message has been handled; if the
            // load started in Load is still running, this call only sets _reloadPending and a
            // second load follows the first.
            BeginInvoke((Action)(() => ReloadDataAsync()));
        }
    }
    private void InitializeUi()
    {
        _group = new RadGroupBox
        {
            Dock = System.Windows.Forms.DockStyle.Fill,
            Text = "ManyDB"
        };

        _grid = new RadGridView
        {
            Dock = System.Windows.Forms.DockStyle.Fill,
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

        // With column generation off, only these seven columns appear; each binds to the ManyDB
        // property of the same name, and Id stays hidden.
        _grid.Columns.Add(new GridViewDecimalColumn("Id") { HeaderText = "ID", IsVisible = false });
        _grid.Columns.Add(new GridViewTextBoxColumn("MainName") { HeaderText = "Produkt", Width = 170 });
        _grid.Columns.Add(new GridViewTextBoxColumn("Name") { HeaderText = "Wariant", Width = 140 });
        _grid.Columns.Add(new GridViewDecimalColumn("Quantity") { HeaderText = "Ilość", DecimalPlaces = 0, Width = 90 });
        _grid.Columns.Add(new GridViewDecimalColumn("Price") { HeaderText = "Cena", DecimalPlaces = 2, Width = 90 });
        _grid.Columns.Add(new GridViewTextBoxColumn("Sku") { HeaderText = "SKU", Width = 160 });
        _grid.Columns.Add(new GridViewDateTimeColumn("UpdDate")
        {
            HeaderText = "Data aktualizacji",
            Width = 150,
            Format = System.Windows.Forms.DateTimePickerFormat.Custom,
            CustomFormat = "yyyy-MM-dd HH:mm"
        });

        _grid.KeyDown += Grid_KeyDown;

        _wait = new RadWaitingBar
        {
            Dock = System.Windows.Forms.DockStyle.Top,
            Height = 28,
            Visible = false
        };
        _wait.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.LinearProgress;
        _wait.AssociatedControl = _group;
        // Overrides the Top dock set above, so the bar fills the group box instead of a 28-pixel
        // strip.
        _wait.Dock = System.Windows.Forms.DockStyle.Fill;
        _group.Controls.Add(_wait);


        _group.Controls.Add(_grid);
        Controls.Add(_group);
    }
    private void SetLoadingState(bool loading)
    {
        if (loading)
        {
            // Raises the bar above the grid, which is added to the group after it.
            _wait.BringToFront();
        }

        _grid.Enabled = !loading;
        // Only the grid is disabled; the group box holding the waiting bar stays enabled.
        _group.Enabled = true;
        UseWaitCursor = loading;
        _wait.Visible = loading;

        if (loading)
            _wait.StartWaiting();
        else
            _wait.StopWaiting();
    }
    public void ReloadDataAsync()
    {
        if (string.IsNullOrWhiteSpace(ConnStrEmo))
            throw new InvalidOperationException("Brak parametrów połączenia z bazą danych.");

        // A request made during a running load is flagged rather than started.
        if (_bwLoad != null && _bwLoad.IsBusy)
        {
            _reloadPending = true;
            return;
        }

        SetLoadingState(true);
        _bwLoad.RunWorkerAsync();
    }
    private void InitializeBackgroundLoader()
    {
        _bwLoad = new System.ComponentModel.BackgroundWorker
        {
            WorkerSupportsCancellation = false
        };

        _bwLoad.DoWork += (s, e) =>
        {
            try
            {
                if (string.IsNullOrWhiteSpace(ConnStrEmo))
                    throw new InvalidOperationException("Brak parametrów połączenia z bazą danych.");

                // Runs on the worker thread with its own short-lived context; AsNoTracking suits
                // display-only entities, and ToList materializes the rows before the context is
                // disposed.
                using (var ctx = new ralrotro(ConnStrEmo))
                {
                    e.Result = ctx.ManyDBs
                        .AsNoTracking()
                        .OrderByDescending(r => r.UpdDate)
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                // Logs and then rethrows, so the exception reaches RunWorkerCompleted as e.Error.
                evLog?.WriteEntry("Błąd ładowania danych ManyDB: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                throw;
            }
        };

        _bwLoad.RunWorkerCompleted += (s, e) =>
        {
            SetLoadingState(false);

            if (IsDisposed)
                return;

            if (e.Error != null)
            {
                RadMessageBox.Show(
                    this,
                    "Błąd ładowania danych: " + e.Error.Message,
                    "Błąd",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    RadMessageIcon.Error);
            }
            else
            {
                // A null or unexpected Result yields an empty list, leaving the grid bound but
                // empty.
                var items = e.Result as List<ManyDB> ?? new List<ManyDB>();
                _binding = new BindingList<ManyDB>(items);
                _grid.DataSource = _binding;
                RefreshGrid();
            }

            // The deferred reload starts after this one finishes, whether this load succeeded or
            // failed.
            if (_reloadPending)
            {
                _reloadPending = false;
                ReloadDataAsync();
            }
        };
    }
    /// <summary>
    /// Synchronous variant that queries and rebinds on the calling thread, with no waiting bar and
    /// no use of _reloadPending.
    /// </summary>
    public void ReloadData()
    {
        if (string.IsNullOrWhiteSpace(ConnStrEmo))
            throw new InvalidOperationException("Brak parametrów połączenia z bazą danych.");

        using (var ctx = new ralrotro(ConnStrEmo))
        {
            var items = ctx.ManyDBs
                .AsNoTracking()
                .OrderByDescending(r => r.UpdDate)
                .ToList();

            _binding = new BindingList<ManyDB>(items);
            _grid.DataSource = _binding;
            RefreshGrid();
        }
    }
    private void Grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.KeyCode == System.Windows.Forms.Keys.F5)
        {
            if (!string.IsNullOrWhiteSpace(ConnStrEmo))
                ReloadDataAsync();
            e.Handled = true;
            return;
        }

        if (e.KeyCode != System.Windows.Forms.Keys.Delete)
            return;

        // Delete is ignored while a cell is being edited.
        if (_grid.ActiveEditor != null || _grid.IsInEditMode)
            return;

        var selected = GetSelectedItems();
        if (selected.Count == 0)
            return;

        // For example, three selected records produce "Czy na pewno usunąć zaznaczone rekordy
        // (3)?".
        string msg = selected.Count == 1
            ? "Czy na pewno usunąć zaznaczony rekord?"
            : string.Format("Czy na pewno usunąć zaznaczone rekordy ({0})?", selected.Count);

        var res = RadMessageBox.Show(
            this,
            msg,
            "Potwierdzenie",
            System.Windows.Forms.MessageBoxButtons.YesNo,
            RadMessageIcon.Question);

        if (res != System.Windows.Forms.DialogResult.Yes)
        {
            e.Handled = true;
            return;
        }

        try
        {
            // The database delete runs first; if it throws, the items stay in the list, the error
            // box is shown, and e.Handled is left unset.
            DeleteFromDb(selected);

            // usuń z bieżącego bindingu (lista w grid-cie)
            foreach (var it in selected)
                _binding.Remove(it);

            RefreshGrid();
            e.Handled = true;
        }
        catch (Exception ex)
        {
            RadMessageBox.Show(
                this,
                "Błąd usuwania: " + ex.Message,
            "Błąd",
                System.Windows.Forms.MessageBoxButtons.OK,
                RadMessageIcon.Error);
        }
    }
    /// <summary>
    /// Collects the ManyDB items behind the selected rows and falls back to the current row when
    /// none are selected. Rows without a ManyDB item are skipped, and Distinct drops repeated
    /// references to the same item.
    /// </summary>
    private List<ManyDB> GetSelectedItems()
    {
        var rows = _grid.SelectedRows
            .OfType<GridViewDataRowInfo>()
            .ToList();

        if (rows.Count == 0)
        {
            var cur = _grid.CurrentRow as GridViewDataRowInfo;
            if (cur != null) rows.Add(cur);
        }

        return rows
            .Select(r => r.DataBoundItem as ManyDB)
            .Where(x => x != null)
            .Distinct()
            .ToList();
    }
    /// <summary>
    /// Deletes by key without loading the rows. Each item becomes a stub carrying only its Id,
    /// which is attached in the Deleted state, and a single SaveChanges sends all the deletes
    /// together.
    /// </summary>
    private void DeleteFromDb(List<ManyDB> items)
    {
        using (var ctx = new ralrotro(ConnStrEmo))
        {
            foreach (var it in items)
            {
                // Attach (po kluczu) i usuń
                var entity = new ManyDB { Id = it.Id };
                ctx.Entry(entity).State = EntityState.Deleted;
            }
            ctx.SaveChanges();
        }
    }
    private void RefreshGrid()
    {
        // Redraws the grid from its current data source after a rebind or removal.
        _grid.MasterTemplate.Refresh();
    }
    /// <summary>
    /// Designer-style setup of the form's themes, size, icon and title; it also wires the Load
    /// handler that starts the first data load.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ManyDBGridControl));
        windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
        windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
        windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        ClientSize = new System.Drawing.Size(934, 400);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "ManyDBGridControl";
        Text = "ManyDB";
        ThemeName = "Windows11";
        Load += new System.EventHandler(ManyDBGridControl_Load);
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
    }
}
