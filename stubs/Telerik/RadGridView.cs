// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI.RadGridView): a grid control over a
// System.Windows.Forms.DataGridView, with a filter row, a pager and a child view for related rows. Its events are
// raised from what the DataGridView does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.Localization;
using Telerik.WinControls.UI.Localization;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Gives Telerik's grid API over one WinForms DataGridView and follows that grid's behavior.
    /// Cell and row elements are made anew on each request. Grouping only orders the rows,
    /// filtering and paging hide rows, and related child rows appear in a second grid under the
    /// first. Telerik's grid instead paints its own reused visual elements, group header rows, and
    /// child rows opened under each parent row.
    /// </summary>
    public enum GridViewSelectionMode { FullRowSelect, CellSelect }

    /// <summary>The DataGridView inside a grid; Ctrl+C goes through the grid's Copying event.</summary>
    internal class GridHost : DataGridView
    {
        internal Action CopyHandler;

        public GridHost()
        {
            DoubleBuffered = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (CopyHandler != null && (keyData == (Keys.Control | Keys.C) || keyData == (Keys.Control | Keys.Insert)) && !IsCurrentCellInEditMode)
            {
                CopyHandler();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>A list that sorts its items in place, so a grid bound to a plain list can sort by a column.</summary>
    internal class SortableList<T> : BindingList<T>
    {
        private bool sorted;
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public SortableList(List<T> items)
            : base(items)
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return sorted; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = (List<T>)Items;
            Comparison<T> comparison = (a, b) => Comparer.Default.Compare(Key(prop, a), Key(prop, b));
            List<T> ordered = direction == ListSortDirection.Ascending ? items.OrderBy(i => i, Comparer<T>.Create(comparison)).ToList()
                : items.OrderByDescending(i => i, Comparer<T>.Create(comparison)).ToList();
            items.Clear();
            items.AddRange(ordered);
            sorted = true;
            sortProperty = prop;
            sortDirection = direction;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        private static object Key(PropertyDescriptor prop, T item)
        {
            object value = item == null ? null : prop.GetValue(item);
            return value is IComparable ? value : value == null ? null : value.ToString();
        }

        protected override void RemoveSortCore()
        {
            sorted = false;
            sortProperty = null;
        }

        internal static object Wrap(object source)
        {
            if (source == null || source is IBindingList || source.GetType().IsArray)
                return source;
            Type type = source.GetType();
            Type item = source is IList || source is IListSource || source is string ? null : type.GetInterfaces()
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)).Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
            if (item != null)
            {
                // A query result (IEnumerable) is shown as the list of its items.
                IList items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                foreach (object o in (IEnumerable)source)
                    items.Add(o);
                source = items;
                type = items.GetType();
            }
            if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(List<>))
                return source;
            Type listType = typeof(SortableList<>).MakeGenericType(type.GetGenericArguments());
            return Activator.CreateInstance(listType, source);
        }
    }

    /// <summary>
    /// Grid over a DataGridView. Columns, rows and cells are those of the DataGridView; RowsChanged tells of rows
    /// added, removed and edited (by the user or by code), CellValueChanged of values the user edited. Mouse and
    /// key input of the inner grid is raised on this control, in its coordinates.
    /// </summary>
    public class RadGridView : Control, ISupportInitialize
    {
        private readonly GridHost grid = new GridHost();
        private readonly MasterGridViewTemplate master;
        private readonly GridViewRowCollection rows;
        private readonly GridViewRelationCollection relations;
        private readonly ToolTip toolTip = new ToolTip();
        private readonly RadElementTree elementTree;
        private RootRadElement rootElement;
        private object dataSource;
        private bool binding;
        private int updateLevel;
        private DataGridViewCell editingCell;
        private DataGridViewRow pendingNewRow;
        private List<GridViewRowInfo> deletedRows = new List<GridViewRowInfo>();
        private DataGridView filterRow;
        private readonly Dictionary<string, FilterDescriptor> rowFilters = new Dictionary<string, FilterDescriptor>();
        private Panel pager;
        private Label pagerLabel;
        private int pageIndex;
        private GridHost childGrid;
        private Splitter childSplitter;
        private GridViewTemplate shownChild;
        private bool showItemToolTips = true;
        private bool showNoDataText = true;

        public RadGridView()
        {
            master = new MasterGridViewTemplate(this);
            rows = new GridViewRowCollection(this);
            relations = new GridViewRelationCollection(ShowChildRows);
            elementTree = new RadElementTree(HitTest, toolTip);
            grid.Dock = DockStyle.Fill;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AllowUserToResizeRows = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.ShowCellToolTips = false;
            grid.RowHeadersWidth = 24;
            grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grid.CopyHandler = Copy;
            Controls.Add(grid);
            master.ShowIn(grid);
            Wire();
        }

        internal DataGridView Grid
        {
            get { return grid; }
        }

        protected override Size DefaultSize
        {
            get { return new Size(240, 150); }
        }

        internal object DataSourceValue
        {
            get { return dataSource; }
        }

        /// <summary>
        /// The name is only stored, and this stub draws with the system look; in Telerik's grid the
        /// name picks the theme the grid is painted with.
        /// </summary>
        public string ThemeName { get; set; }

        public MasterGridViewTemplate MasterTemplate
        {
            get { return master; }
        }

        public GridViewColumnCollection Columns
        {
            get { return master.Columns; }
        }

        public GridViewRowCollection Rows
        {
            get { return rows; }
        }

        public int RowCount
        {
            get { return rows.Count; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { Bind(value); }
        }

        public GridViewRelationCollection Relations
        {
            get { return relations; }
        }

        public FilterDescriptorCollection FilterDescriptors
        {
            get { return master.FilterDescriptors; }
        }

        public GroupDescriptorCollection GroupDescriptors
        {
            get { return master.GroupDescriptors; }
        }

        public bool ReadOnly
        {
            get { return master.ReadOnly; }
            set { master.ReadOnly = value; }
        }

        public bool AllowAddNewRow
        {
            get { return master.AllowAddNewRow; }
            set { master.AllowAddNewRow = value; }
        }

        public bool AllowDeleteRow
        {
            get { return master.AllowDeleteRow; }
            set { master.AllowDeleteRow = value; }
        }

        public bool AllowEditRow
        {
            get { return master.AllowEditRow; }
            set { master.AllowEditRow = value; }
        }

        public bool MultiSelect
        {
            get { return master.MultiSelect; }
            set { master.MultiSelect = value; }
        }

        public bool EnableFiltering
        {
            get { return master.EnableFiltering; }
            set { master.EnableFiltering = value; }
        }

        public bool AllowCellContextMenu
        {
            get { return master.AllowCellContextMenu; }
            set { master.AllowCellContextMenu = value; }
        }

        public bool AllowColumnHeaderContextMenu
        {
            get { return master.AllowColumnHeaderContextMenu; }
            set { master.AllowColumnHeaderContextMenu = value; }
        }

        public bool AllowColumnChooser
        {
            get { return master.AllowColumnChooser; }
            set { master.AllowColumnChooser = value; }
        }

        public bool AutoGenerateColumns
        {
            get { return master.AutoGenerateColumns; }
            set
            {
                master.AutoGenerateColumns = value;
                grid.AutoGenerateColumns = value;
            }
        }

        /// <summary>
        /// The setting is only stored in this stub; in Telerik's grid it builds child templates and
        /// relations from the data source, such as the relations of a DataSet.
        /// </summary>
        public bool AutoGenerateHierarchy { get; set; }

        public GridViewSelectionMode SelectionMode
        {
            get { return grid.SelectionMode == DataGridViewSelectionMode.CellSelect ? GridViewSelectionMode.CellSelect : GridViewSelectionMode.FullRowSelect; }
            set { grid.SelectionMode = value == GridViewSelectionMode.CellSelect ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect; }
        }

        /// <summary>Rows grow to show all of their text.</summary>
        public bool AutoSizeRows
        {
            get { return grid.AutoSizeRowsMode == DataGridViewAutoSizeRowsMode.AllCells; }
            set { grid.AutoSizeRowsMode = value ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None; }
        }

        /// <summary>Shows a tool tip over cells (a row's error text, or what ToolTipTextNeeded gives).</summary>
        public bool ShowItemToolTips
        {
            get { return showItemToolTips; }
            set { showItemToolTips = value; }
        }

        /// <summary>Shows the localized "no data" text over an empty grid.</summary>
        public bool ShowNoDataText
        {
            get { return showNoDataText; }
            set
            {
                showNoDataText = value;
                grid.Invalidate();
            }
        }

        /// <summary>The group panel above the grid, where columns are dragged to group by; the stand-in keeps the setting.</summary>
        public bool ShowGroupPanel { get; set; }

        public bool ShowGroupPanelScrollbars { get; set; }

        /// <summary>
        /// Only stored here; no touch gestures are handled, whatever the value, where Telerik's
        /// grid turns its gesture handling on or off with it.
        /// </summary>
        public bool EnableGestures { get; set; }

        /// <summary>
        /// Only stored here; no row is highlighted under the mouse, unlike Telerik's grid, which
        /// hot-tracks rows when this is set.
        /// </summary>
        public bool EnableHotTracking { get; set; }

        /// <summary>
        /// Only stored here; this stub paints with the system look whatever the value.
        /// </summary>
        public bool EnableTheming { get; set; }

        /// <summary>The inner grid scrolls its rows itself; the setting is kept.</summary>
        public bool AutoScroll { get; set; }

        public RootRadElement RootElement
        {
            get { return rootElement ?? (rootElement = new RootRadElement()); }
        }

        public RadElementTree ElementTree
        {
            get { return elementTree; }
        }

        public GridTableElement TableElement
        {
            get { return new GridTableElement(grid); }
        }

        public bool IsInEditMode
        {
            get { return grid.IsCurrentCellInEditMode; }
        }

        /// <summary>
        /// Gives the DataGridView's editing control (a WinForms control such as a text box), not a
        /// Telerik editor such as RadTextBoxEditor as Telerik's grid does; outside editing it is
        /// null.
        /// </summary>
        public object ActiveEditor
        {
            get { return grid.EditingControl; }
        }

        public GridViewRowInfo CurrentRow
        {
            get { return grid.CurrentRow == null ? null : RowInfo(grid.CurrentRow); }
            set
            {
                if (value == null || value.Row.DataGridView != grid)
                {
                    grid.CurrentCell = null;
                    return;
                }
                DataGridViewColumn column = grid.CurrentCell != null && grid.CurrentCell.OwningColumn.Visible ? grid.CurrentCell.OwningColumn
                    : grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (column == null || !value.Row.Visible)
                    return;
                try
                {
                    grid.CurrentCell = value.Row.Cells[column.Index];
                }
                catch (ArgumentOutOfRangeException)
                {
                    // Mono's grid cannot move the current cell before it has been laid out with a size.
                }
            }
        }

        public GridDataCellElement CurrentCell
        {
            get
            {
                DataGridViewCell cell = grid.CurrentCell;
                return cell == null ? null : new GridDataCellElement(RowInfo(cell.OwningRow), master.Columns.Find(cell.OwningColumn), cell.OwningColumn);
            }
        }

        public GridViewColumn CurrentColumn
        {
            get { return grid.CurrentCell == null ? null : master.Columns.Find(grid.CurrentCell.OwningColumn); }
        }

        public GridViewSelectedRowsCollection SelectedRows
        {
            get
            {
                IEnumerable<DataGridViewRow> selected = grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect
                    ? grid.SelectedRows.Cast<DataGridViewRow>()
                    : grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.OwningRow).Distinct();
                return new GridViewSelectedRowsCollection(selected.Where(r => !r.IsNewRow).OrderBy(r => r.Index).Select(r => RowInfo(r)).ToList());
            }
        }

        /// <summary>
        /// Gives the DataGridView's own selected cells, where Telerik's grid gives its own
        /// collection of cell infos.
        /// </summary>
        public DataGridViewSelectedCellCollection SelectedCells
        {
            get { return grid.SelectedCells; }
        }

        /// <summary>The rows the view shows after filtering.</summary>
        public GridViewChildRowCollection ChildRows
        {
            get { return new GridViewChildRowCollection(FilteredRows().Select(r => RowInfo(r)).ToList()); }
        }

        public event GridViewCellEventHandler CellClick;

        public event GridViewCellEventHandler CellDoubleClick;

        public event GridViewCellEventHandler CellValueChanged;

        public event GridViewCellEventHandler CellEndEdit;

        public event GridViewCellCancelEventHandler CellBeginEdit;

        public event CellValidatingEventHandler CellValidating;

        public event CellFormattingEventHandler CellFormatting;

        public event RowFormattingEventHandler RowFormatting;

        public event GridViewCollectionChangedEventHandler RowsChanged;

        public event GridViewCollectionChangingEventHandler RowsChanging;

        public event GridViewCollectionChangedEventHandler FilterChanged;

        public event GridViewClipboardEventHandler Copying;

        public event EditorRequiredEventHandler EditorRequired;

        public event ContextMenuOpeningEventHandler ContextMenuOpening;

        public event ToolTipTextNeededEventHandler ToolTipTextNeeded;

        /// <summary>Raised when the selected rows change.</summary>
        public event EventHandler SelectionChanged;

        /// <summary>Raised when the user expands or collapses a group; the stand-in shows no group rows, so it is not raised.</summary>
        public event GroupExpandedEventHandler GroupExpanded;


        public void ClearSelection()
        {
            grid.ClearSelection();
        }

        public void BestFitColumns()
        {
            grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public void BestFitColumns(BestFitColumnMode mode)
        {
            grid.AutoResizeColumns(mode == BestFitColumnMode.DisplayedCells ? DataGridViewAutoSizeColumnsMode.DisplayedCells : DataGridViewAutoSizeColumnsMode.AllCells);
        }

        public void BeginUpdate()
        {
            updateLevel++;
            grid.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateLevel > 0)
                updateLevel--;
            grid.ResumeLayout();
            if (updateLevel == 0)
                ApplyView();
        }

        void ISupportInitialize.BeginInit()
        {
            updateLevel++;
        }

        void ISupportInitialize.EndInit()
        {
            if (updateLevel > 0)
                updateLevel--;
            master.Apply();
        }

        // ---- rows -------------------------------------------------------------------------------------------

        internal GridViewRowInfo RowInfo(DataGridViewRow row)
        {
            return GridViewRowInfo.Of(row, master);
        }

        /// <summary>The grid's data rows, without the row for new entries.</summary>
        internal IEnumerable<DataGridViewRow> DataRows()
        {
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                DataGridViewRow row = grid.Rows[i];
                if (!row.IsNewRow)
                    yield return row;
            }
        }

        internal GridViewRowInfo AddRow(object[] values)
        {
            int index = grid.Rows.Add(values);
            GridViewRowInfo info = RowInfo(grid.Rows[index]);
            RaiseRowsChanged(NotifyCollectionChangedAction.Add, info, null);
            ApplyView();
            return info;
        }

        /// <summary>Adds an empty row (to the data source when bound) and makes it current.</summary>
        internal GridViewRowInfo AddNewRow()
        {
            DataGridViewRow row;
            if (grid.DataSource != null)
            {
                BindingContext context = BindingContext ?? new BindingContext();
                CurrencyManager manager = (CurrencyManager)context[grid.DataSource, grid.DataMember];
                manager.AddNew();
                manager.EndCurrentEdit();
                row = grid.Rows[Math.Min(manager.Position, grid.Rows.Count - 1)];
            }
            else
            {
                row = grid.Rows[grid.Rows.Add()];
            }
            GridViewRowInfo info = RowInfo(row);
            CurrentRow = info;
            RaiseRowsChanged(NotifyCollectionChangedAction.Add, info, null);
            return info;
        }

        internal bool RemoveRow(GridViewRowInfo info)
        {
            if (info == null || info.Row.DataGridView != grid || info.Row.IsNewRow)
                return false;
            if (!RaiseRowsChanging(NotifyCollectionChangedAction.Remove, info))
                return false;
            info.Detach();
            if (grid.DataSource == null || (grid.DataSource is IBindingList && ((IBindingList)grid.DataSource).AllowRemove))
            {
                grid.Rows.Remove(info.Row);
            }
            else
            {
                IList list = grid.DataSource as IList ?? (grid.DataSource is IListSource ? ((IListSource)grid.DataSource).GetList() : null);
                if (list == null || list.IsFixedSize || list.IsReadOnly)
                    throw new InvalidOperationException("Rows of this data source cannot be removed.");
                list.Remove(info.DataBoundItem);
                RefreshData();
            }
            RaiseRowsChanged(NotifyCollectionChangedAction.Remove, info, null);
            return true;
        }

        internal void ClearRows()
        {
            if (grid.DataSource != null)
                Bind(null);
            else
                grid.Rows.Clear();
            RaiseRowsChanged(NotifyCollectionChangedAction.Reset, null, null);
        }

        private void RaiseRowsChanged(NotifyCollectionChangedAction action, GridViewRowInfo row, string propertyName)
        {
            GridViewCollectionChangedEventHandler handler = RowsChanged;
            if (handler != null)
                handler(this, new GridViewCollectionChangedEventArgs(action, row == null ? null : new ArrayList { row }, propertyName));
        }

        private bool RaiseRowsChanging(NotifyCollectionChangedAction action, GridViewRowInfo row)
        {
            GridViewCollectionChangingEventHandler handler = RowsChanging;
            if (handler == null)
                return true;
            GridViewCollectionChangingEventArgs args = new GridViewCollectionChangingEventArgs(action, new ArrayList { row });
            handler(this, args);
            return !args.Cancel;
        }

        // ---- data -------------------------------------------------------------------------------------------

        /// <summary>Binds the grid to a data source; a plain list is bound through a list that can sort it.</summary>
        internal void Bind(object value)
        {
            dataSource = value;
            binding = true;
            try
            {
                grid.AutoGenerateColumns = master.AutoGenerateColumns;
                grid.DataSource = SortableList<object>.Wrap(value);
            }
            finally
            {
                binding = false;
            }
            PropertyDescriptorCollection properties = value == null ? null : GridViewTemplate.ItemProperties(value);
            AddImageColumns(properties);
            AdoptColumns();
            TakeFieldTypes(properties);
            master.Apply();
            ApplySorting();
            RaiseRowsChanged(NotifyCollectionChangedAction.Reset, null, null);
            ShowChildRows();
        }

        internal void RefreshData()
        {
            IBindingList list = grid.DataSource as IBindingList;
            CurrencyManager manager = grid.DataSource == null || BindingContext == null ? null : (CurrencyManager)BindingContext[grid.DataSource, grid.DataMember];
            binding = true;
            try
            {
                if (manager != null)
                    manager.Refresh();
                else if (list == null && grid.DataSource != null)
                    grid.DataSource = SortableList<object>.Wrap(dataSource);
            }
            finally
            {
                binding = false;
            }
            ApplySorting();
            grid.Invalidate();
        }

        /// <summary>Gives each bound column the type of its field, so edited values are parsed to what the field holds.</summary>
        private void TakeFieldTypes(PropertyDescriptorCollection properties)
        {
            if (properties == null)
                return;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                PropertyDescriptor property = string.IsNullOrEmpty(column.DataPropertyName) ? null : properties.Find(column.DataPropertyName, true);
                if (property != null && !(column is DataGridViewCheckBoxColumn) && !(column is DataGridViewImageColumn))
                    column.ValueType = property.PropertyType;
            }
        }

        /// <summary>A byte[] field gets an image column, as in the grid this stands for; Mono's DataGridView makes none for it.</summary>
        private void AddImageColumns(PropertyDescriptorCollection properties)
        {
            if (properties == null || !grid.AutoGenerateColumns)
                return;
            foreach (PropertyDescriptor property in properties)
                if (property.PropertyType == typeof(byte[]) && !grid.Columns.Cast<DataGridViewColumn>().Any(c => string.Equals(c.DataPropertyName, property.Name, StringComparison.OrdinalIgnoreCase)))
                    grid.Columns.Add(new DataGridViewImageColumn { Name = property.Name, DataPropertyName = property.Name, HeaderText = property.Name, CellTemplate = new BytesImageCell() });
        }

        /// <summary>An image cell that shows nothing for an empty field, where Mono's cell fails to convert it.</summary>
        private class BytesImageCell : DataGridViewImageCell
        {
            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return value == null ? null : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
        }

        private void AdoptColumns()
        {
            foreach (DataGridViewColumn column in grid.Columns)
                master.Columns.Adopt(column);
        }

        /// <summary>Sorts by the group descriptors (so a group's rows stand together), then by the sort descriptors.</summary>
        internal void ApplySorting()
        {
            // Only one key is used here: the first group name when grouping, else the first sort
            // descriptor that has a name. Telerik's grid sorts by every descriptor in turn and
            // shows a header row for each group.
            SortDescriptor first = master.EnableGrouping ? master.GroupDescriptors.SelectMany(g => g.GroupNames).FirstOrDefault() : null;
            if (first == null)
                first = master.SortDescriptors.FirstOrDefault(s => !string.IsNullOrEmpty(s.PropertyName));
            if (first != null)
            {
                DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => string.Equals(c.Name, first.PropertyName, StringComparison.OrdinalIgnoreCase))
                    ?? grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => string.Equals(c.DataPropertyName, first.PropertyName, StringComparison.OrdinalIgnoreCase));
                IBindingList list = grid.DataSource as IBindingList;
                if (column != null && (grid.DataSource == null || (list != null && list.SupportsSorting)))
                {
                    try
                    {
                        grid.Sort(column, first.Direction);
                    }
                    catch (Exception ex) when (ex is InvalidOperationException || ex is ArgumentException)
                    {
                    }
                }
            }
            ApplyView();
        }

        /// <summary>The row's value of a property: a column's (by name or field), else the bound item's.</summary>
        private object ValueOf(DataGridViewRow row, string name)
        {
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => string.Equals(c.DataPropertyName, name, StringComparison.OrdinalIgnoreCase));
            if (column != null)
            {
                object value = row.Cells[column.Index].Value;
                return value == DBNull.Value ? null : value;
            }
            object item = row.DataBoundItem;
            PropertyDescriptor property = item == null ? null : TypeDescriptor.GetProperties(item).Find(name, true);
            if (property == null)
                throw new ArgumentException("No column or field " + name, "name");
            return property.GetValue(item);
        }

        internal IEnumerable<DataGridViewRow> FilteredRows()
        {
            return DataRows().Where(r => master.FilterDescriptors.Matches(name => ValueOf(r, name))).ToList();
        }

        /// <summary>Shows the rows passing the filters, and of those only the current page when paging.</summary>
        internal void ApplyView()
        {
            if (updateLevel > 0)
                return;
            List<DataGridViewRow> passing = FilteredRows().ToList();
            HashSet<DataGridViewRow> shown = new HashSet<DataGridViewRow>(passing);
            if (master.EnablePaging)
            {
                int pages = Math.Max(1, (passing.Count + master.PageSize - 1) / master.PageSize);
                pageIndex = Math.Min(pageIndex, pages - 1);
                shown = new HashSet<DataGridViewRow>(passing.Skip(pageIndex * master.PageSize).Take(master.PageSize));
                if (pagerLabel != null)
                    pagerLabel.Text = string.Format(CultureInfo.CurrentCulture, "{0} / {1}", pageIndex + 1, pages);
            }
            List<DataGridViewRow> changing = DataRows().Where(r => r.Visible != shown.Contains(r)).ToList();
            if (changing.Count == 0)
                return;
            // The current row cannot be hidden, so the current cell first moves to the first row that stays shown.
            if (grid.CurrentCell != null && !shown.Contains(grid.CurrentCell.OwningRow) && !grid.CurrentCell.OwningRow.IsNewRow)
            {
                DataGridViewRow stays = passing.FirstOrDefault(r => shown.Contains(r));
                DataGridViewColumn column = grid.CurrentCell.OwningColumn;
                try
                {
                    grid.CurrentCell = stays != null && column.Visible ? stays.Cells[column.Index] : null;
                }
                catch (InvalidOperationException)
                {
                }
            }
            foreach (DataGridViewRow row in changing)
            {
                try
                {
                    row.Visible = shown.Contains(row);
                }
                catch (InvalidOperationException)
                {
                }
            }
            grid.Invalidate();
        }

        internal void OnFilterChanged()
        {
            ApplyView();
            GridViewCollectionChangedEventHandler handler = FilterChanged;
            if (handler != null)
                handler(this, new GridViewCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset, null, null));
        }

        // ---- filter row and pager --------------------------------------------------------------------------

        /// <summary>Shows or hides a row of filter cells above the columns; typing in one filters its column.</summary>
        internal void ShowFilterRow(bool show)
        {
            if (!show)
            {
                if (filterRow != null)
                    filterRow.Visible = false;
                return;
            }
            if (filterRow == null)
            {
                filterRow = new DataGridView
                {
                    Dock = DockStyle.Top,
                    ColumnHeadersVisible = false,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    AllowUserToResizeRows = false,
                    ScrollBars = ScrollBars.None,
                    BackgroundColor = SystemColors.Window,
                    RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing
                };
                filterRow.CellValueChanged += FilterCellChanged;
                Controls.Add(filterRow);
                grid.ColumnAdded += (s, e) => SyncFilterRow();
                grid.ColumnRemoved += (s, e) => SyncFilterRow();
                grid.ColumnStateChanged += (s, e) => SyncFilterRow();
                grid.ColumnDisplayIndexChanged += (s, e) => SyncFilterRow();
                grid.ColumnWidthChanged += (s, e) => SyncFilterRow();
                grid.RowHeadersWidthChanged += (s, e) => SyncFilterRow();
                grid.Scroll += (s, e) =>
                {
                    if (filterRow.Columns.Count > 0)
                        filterRow.HorizontalScrollingOffset = grid.HorizontalScrollingOffset;
                };
            }
            filterRow.Visible = true;
            SyncFilterRow();
        }

        private void SyncFilterRow()
        {
            if (filterRow == null || !filterRow.Visible)
                return;
            List<DataGridViewColumn> visible = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            bool same = filterRow.Columns.Count == visible.Count;
            for (int i = 0; same && i < visible.Count; i++)
                same = filterRow.Columns[i].Name == visible[i].Name;
            if (!same)
            {
                filterRow.Columns.Clear();
                foreach (DataGridViewColumn column in visible)
                    filterRow.Columns.Add(new DataGridViewTextBoxColumn { Name = column.Name, SortMode = DataGridViewColumnSortMode.NotSortable });
                if (filterRow.Columns.Count > 0)
                    filterRow.Rows.Add();
                foreach (DataGridViewColumn column in filterRow.Columns)
                {
                    FilterDescriptor descriptor;
                    if (rowFilters.TryGetValue(column.Name, out descriptor))
                        filterRow.Rows[0].Cells[column.Index].Value = descriptor.Value;
                }
            }
            filterRow.RowHeadersVisible = grid.RowHeadersVisible;
            filterRow.RowHeadersWidth = grid.RowHeadersWidth;
            for (int i = 0; i < visible.Count; i++)
                filterRow.Columns[i].Width = visible[i].Width;
            filterRow.Height = filterRow.Rows.Count > 0 ? filterRow.Rows[0].Height + 3 : 24;
        }

        private void FilterCellChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            string name = filterRow.Columns[e.ColumnIndex].Name;
            string text = Convert.ToString(filterRow.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, CultureInfo.CurrentCulture);
            FilterDescriptor old;
            if (rowFilters.TryGetValue(name, out old))
            {
                rowFilters.Remove(name);
                master.FilterDescriptors.Remove(old);
            }
            if (!string.IsNullOrEmpty(text))
            {
                // Every filter cell filters with Contains on the typed text; Telerik's filter row
                // lets the user pick the operator of each column from the filter cell.
                FilterDescriptor descriptor = new FilterDescriptor(name, FilterOperator.Contains, text);
                rowFilters[name] = descriptor;
                master.FilterDescriptors.Add(descriptor);
            }
        }

        /// <summary>Shows or hides the pager under the rows: previous page, page number of pages, next page.</summary>
        internal void ShowPager(bool show)
        {
            if (pager == null && show)
            {
                // The pager has only previous and next buttons and a page label, where Telerik's
                // pager also offers first, last and numbered page buttons.
                pager = new Panel { Dock = DockStyle.Bottom, Height = 28 };
                Button previous = new Button { Text = "<", Width = 32, Dock = DockStyle.Left };
                Button next = new Button { Text = ">", Width = 32, Dock = DockStyle.Right };
                pagerLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
                previous.Click += (s, e) =>
                {
                    if (pageIndex > 0)
                    {
                        pageIndex--;
                        ApplyView();
                    }
                };
                next.Click += (s, e) =>
                {
                    pageIndex++;
                    ApplyView();
                };
                pager.Controls.Add(pagerLabel);
                pager.Controls.Add(previous);
                pager.Controls.Add(next);
                Controls.Add(pager);
            }
            if (pager != null)
                pager.Visible = show;
            pageIndex = 0;
            ApplyView();
        }

        // ---- child rows --------------------------------------------------------------------------------------

        /// <summary>Shows, under the rows, the child template's rows related to the current row.</summary>
        internal void ShowChildRows()
        {
            // Only the first child template and its relation to the master are shown, in a second
            // grid under the rows that follows the current row. Telerik's grid shows each parent
            // row's child rows under that row, opened by an expander.
            GridViewTemplate child = master.Templates.FirstOrDefault();
            GridViewRelation relation = child == null ? null : relations.FirstOrDefault(r => r.ChildTemplate == child && r.ParentTemplate == master);
            if (child == null || relation == null)
            {
                if (childGrid != null)
                {
                    childGrid.Visible = false;
                    childSplitter.Visible = false;
                }
                if (shownChild != null)
                {
                    shownChild.ShowIn(null);
                    shownChild = null;
                }
                return;
            }
            if (childGrid == null)
            {
                childGrid = new GridHost { Dock = DockStyle.Bottom, Height = Math.Max(80, Height / 3), AutoGenerateColumns = false, BackgroundColor = SystemColors.Window };
                childGrid.DataError += (s, e) => e.ThrowException = false;
                childSplitter = new Splitter { Dock = DockStyle.Bottom };
                Controls.Add(childSplitter);
                Controls.Add(childGrid);
                grid.BringToFront();
            }
            if (shownChild != child)
            {
                if (shownChild != null)
                    shownChild.ShowIn(null);
                child.ShowIn(childGrid);
                shownChild = child;
            }
            childGrid.Visible = true;
            childSplitter.Visible = true;
            childGrid.Rows.Clear();
            DataGridViewRow parent = grid.CurrentRow;
            if (parent == null || parent.IsNewRow)
                return;
            object[] keys = relation.ParentColumnNames.Select(n => ValueOf(parent, n)).ToArray();
            IEnumerable items = child.DataSource is IListSource ? ((IListSource)child.DataSource).GetList() : child.DataSource as IEnumerable;
            if (items == null)
                return;
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                bool related = true;
                for (int i = 0; related && i < relation.ChildColumnNames.Count && i < keys.Length; i++)
                {
                    PropertyDescriptor property = properties.Find(relation.ChildColumnNames[i], true);
                    related = property != null && Equals(Convert.ToString(property.GetValue(item), CultureInfo.InvariantCulture), Convert.ToString(keys[i], CultureInfo.InvariantCulture));
                }
                if (!related)
                    continue;
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(childGrid);
                foreach (DataGridViewColumn column in childGrid.Columns)
                {
                    PropertyDescriptor property = string.IsNullOrEmpty(column.DataPropertyName) ? null : properties.Find(column.DataPropertyName, true);
                    if (property != null)
                        row.Cells[column.Index].Value = property.GetValue(item);
                }
                childGrid.Rows.Add(row);
            }
        }

        // ---- hit testing, copy, context menu -------------------------------------------------------------

        private RadElement HitTest(Point point)
        {
            DataGridView.HitTestInfo hit = grid.HitTest(point.X - grid.Left, point.Y - grid.Top);
            if (hit.RowIndex < 0 || hit.RowIndex >= grid.Rows.Count)
                return null;
            GridViewRowInfo row = RowInfo(grid.Rows[hit.RowIndex]);
            GridDataRowElement rowElement = new GridDataRowElement(row, MakeCells);
            if (hit.ColumnIndex < 0)
                return rowElement;
            DataGridViewColumn column = grid.Columns[hit.ColumnIndex];
            GridDataCellElement cell = new GridDataCellElement(row, master.Columns.Find(column), column);
            rowElement.Children.Add(cell);
            return cell;
        }

        private IList<GridCellElement> MakeCells(GridDataRowElement rowElement)
        {
            List<GridCellElement> cells = new List<GridCellElement>();
            foreach (DataGridViewColumn column in grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex))
                cells.Add(new GridDataCellElement(rowElement.RowInfo, master.Columns.Find(column), column));
            return cells;
        }

        private void Copy()
        {
            DataObject data = grid.GetCellCount(DataGridViewElementStates.Selected) > 0 ? grid.GetClipboardContent() : null;
            GridViewClipboardEventArgs args = new GridViewClipboardEventArgs(data ?? new DataObject());
            GridViewClipboardEventHandler handler = Copying;
            if (handler != null)
                handler(this, args);
            if (!args.Cancel && data != null)
                Clipboard.SetDataObject(args.DataObject, true);
        }

        private void OpenContextMenu(MouseEventArgs e)
        {
            if (grid.ContextMenuStrip != null)
                return;
            DataGridView.HitTestInfo hit = grid.HitTest(e.X, e.Y);
            bool header = hit.Type == DataGridViewHitTestType.ColumnHeader;
            bool cell = hit.Type == DataGridViewHitTestType.Cell;
            if (!(header && master.AllowColumnHeaderContextMenu) && !(cell && master.AllowCellContextMenu))
                return;
            // The menu starts empty, so a menu shows only when a ContextMenuOpening handler adds
            // items; Telerik's grid fills it with its default items, such as copy and paste,
            // before raising the event.
            RadDropDownMenu menu = new RadDropDownMenu();
            ContextMenuOpeningEventArgs args = new ContextMenuOpeningEventArgs(HitTest(new Point(e.X + grid.Left, e.Y + grid.Top)), menu);
            ContextMenuOpeningEventHandler handler = ContextMenuOpening;
            if (handler != null)
                handler(this, args);
            if (args.Cancel || menu.Items.Count == 0)
                return;
            RadContextMenu shown = new RadContextMenu();
            foreach (RadItem item in menu.Items)
                shown.Items.Add(item);
            shown.Show(grid, e.Location);
        }

        private void PaintNoData(object sender, PaintEventArgs e)
        {
            if (!showNoDataText || DataRows().Any(r => r.Visible))
                return;
            RadGridLocalizationProvider provider = LocalizationProvider<RadGridLocalizationProvider>.CurrentProvider;
            string text = provider.GetLocalizedString(RadGridStringId.NoDataText);
            int top = grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0;
            TextRenderer.DrawText(e.Graphics, text, grid.Font, new Rectangle(0, top, grid.ClientSize.Width, grid.ClientSize.Height - top), SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        // ---- header check boxes ----------------------------------------------------------------------------

        private static Rectangle HeaderCheckBounds(Rectangle cellBounds)
        {
            return new Rectangle(cellBounds.X + 4, cellBounds.Y + (cellBounds.Height - 13) / 2, 13, 13);
        }

        private void PaintHeaderCheck(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0)
                return;
            GridViewCheckBoxColumn column = master.Columns.Find(grid.Columns[e.ColumnIndex]) as GridViewCheckBoxColumn;
            if (column == null || !column.EnableHeaderCheckBox)
                return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
            Rectangle box = HeaderCheckBounds(e.CellBounds);
            ControlPaint.DrawCheckBox(e.Graphics, box, column.Checked == Enumerations.ToggleState.On ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            e.Handled = true;
        }

        private void ToggleHeaderCheck(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left)
                return;
            GridViewCheckBoxColumn column = master.Columns.Find(grid.Columns[e.ColumnIndex]) as GridViewCheckBoxColumn;
            if (column == null || !column.EnableHeaderCheckBox)
                return;
            Rectangle cell = grid.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
            if (!HeaderCheckBounds(new Rectangle(0, 0, cell.Width, cell.Height)).Contains(e.Location))
                return;
            grid.EndEdit();
            bool value = column.Checked != Enumerations.ToggleState.On;
            column.Checked = value ? Enumerations.ToggleState.On : Enumerations.ToggleState.Off;
            foreach (DataGridViewRow row in DataRows().ToList())
                if (row.Visible || column.CheckFilteredRows)
                    row.Cells[e.ColumnIndex].Value = value;
        }

        // ---- events of the inner grid ---------------------------------------------------------------------

        private GridViewCellEventArgs CellArgs(int rowIndex, int columnIndex)
        {
            DataGridViewColumn column = grid.Columns[columnIndex];
            GridViewDataColumn wrapper = master.Columns.Find(column);
            return new GridViewCellEventArgs(RowInfo(grid.Rows[rowIndex]), wrapper, rowIndex, wrapper != null ? wrapper.Index : columnIndex);
        }

        private MouseEventArgs Outer(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + grid.Left, e.Y + grid.Top, e.Delta);
        }

        private void Wire()
        {
            grid.KeyDown += (s, e) => OnKeyDown(e);
            grid.KeyUp += (s, e) => OnKeyUp(e);
            grid.KeyPress += (s, e) => OnKeyPress(e);
            grid.MouseDown += (s, e) => OnMouseDown(Outer(e));
            grid.MouseMove += (s, e) => OnMouseMove(Outer(e));
            grid.MouseClick += (s, e) => OnMouseClick(Outer(e));
            grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(Outer(e));
            grid.Click += (s, e) => OnClick(e);
            grid.DoubleClick += (s, e) => OnDoubleClick(e);
            grid.MouseUp += (s, e) =>
            {
                OnMouseUp(Outer(e));
                if (e.Button == MouseButtons.Right)
                    OpenContextMenu(e);
            };
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.Paint += PaintNoData;
            grid.CellPainting += PaintHeaderCheck;
            grid.CellMouseClick += ToggleHeaderCheck;
            grid.ColumnAdded += (s, e) =>
            {
                master.Columns.Adopt(e.Column);
                master.Apply();
            };
            grid.ColumnRemoved += (s, e) => master.Columns.Forget(e.Column);
            grid.ColumnWidthChanged += (s, e) =>
            {
                GridViewDataColumn column = master.Columns.Find(e.Column);
                if (column != null)
                    column.KeepMaxWidth();
            };
            grid.DataBindingComplete += (s, e) =>
            {
                AdoptColumns();
                ApplyView();
            };
            grid.CurrentCellChanged += (s, e) =>
            {
                if (shownChild != null)
                    ShowChildRows();
            };
            grid.SelectionChanged += (s, e) => { if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty); };
            grid.CellClick += (s, e) =>
            {
                // Only data cells raise CellClick here; Telerik's grid also raises it for header
                // cells, with a header row as the row.
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && CellClick != null)
                    CellClick(this, CellArgs(e.RowIndex, e.ColumnIndex));
            };
            grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && CellDoubleClick != null)
                    CellDoubleClick(this, CellArgs(e.RowIndex, e.ColumnIndex));
            };
            grid.CellBeginEdit += OnCellBeginEdit;
            grid.CellEndEdit += (s, e) =>
            {
                editingCell = null;
                if (CellEndEdit != null && e.RowIndex >= 0 && e.ColumnIndex >= 0)
                    CellEndEdit(this, CellArgs(e.RowIndex, e.ColumnIndex));
            };
            grid.CurrentCellDirtyStateChanged += (s, e) =>
            {
                DataGridViewCell cell = grid.CurrentCell;
                if (grid.IsCurrentCellDirty && (cell is DataGridViewCheckBoxCell || cell is DataGridViewComboBoxCell))
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            grid.CellParsing += (s, e) =>
            {
                GridViewDataColumn column = master.Columns.Find(grid.Columns[e.ColumnIndex]);
                if (column == null)
                    return;
                object value = column.Parse(e.Value);
                if (value != null && e.DesiredType != null && e.DesiredType.IsInstanceOfType(value))
                {
                    e.Value = value;
                    e.ParsingApplied = true;
                }
            };
            grid.CellValidating += (s, e) =>
            {
                if (CellValidating == null || e.RowIndex < 0 || e.ColumnIndex < 0 || !grid.IsCurrentCellInEditMode)
                    return;
                DataGridViewColumn gridColumn = grid.Columns[e.ColumnIndex];
                GridViewDataColumn column = master.Columns.Find(gridColumn);
                GridViewRowInfo row = RowInfo(grid.Rows[e.RowIndex]);
                object value = column != null ? column.Parse(e.FormattedValue) : e.FormattedValue;
                CellValidatingEventArgs args = new CellValidatingEventArgs(row, column, e.RowIndex, column != null ? column.Index : e.ColumnIndex, value, row.GetValue(gridColumn));
                CellValidating(this, args);
                if (args.Cancel)
                    e.Cancel = true;
            };
            grid.CellValueChanged += (s, e) =>
            {
                if (binding || e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                DataGridViewRow row = grid.Rows[e.RowIndex];
                bool byUser = editingCell != null && editingCell.RowIndex == e.RowIndex && editingCell.ColumnIndex == e.ColumnIndex;
                if (byUser && CellValueChanged != null)
                    CellValueChanged(this, CellArgs(e.RowIndex, e.ColumnIndex));
                if (!row.IsNewRow && row != pendingNewRow)
                    RaiseRowsChanged(NotifyCollectionChangedAction.ItemChanged, RowInfo(row), grid.Columns[e.ColumnIndex].Name);
            };
            grid.UserAddedRow += (s, e) =>
            {
                if (e.Row.Index > 0)
                    pendingNewRow = grid.Rows[e.Row.Index - 1];
            };
            grid.RowValidated += (s, e) =>
            {
                if (pendingNewRow == null || pendingNewRow.Index != e.RowIndex)
                    return;
                DataGridViewRow added = pendingNewRow;
                pendingNewRow = null;
                RaiseRowsChanged(NotifyCollectionChangedAction.Add, RowInfo(added), null);
            };
            grid.UserDeletingRow += (s, e) =>
            {
                if (e.Row.IsNewRow)
                    return;
                GridViewRowInfo info = RowInfo(e.Row);
                if (!RaiseRowsChanging(NotifyCollectionChangedAction.Remove, info))
                {
                    e.Cancel = true;
                    return;
                }
                info.Detach();
                deletedRows.Add(info);
                if (e.Row == pendingNewRow)
                    pendingNewRow = null;
            };
            grid.UserDeletedRow += (s, e) =>
            {
                List<GridViewRowInfo> removed = deletedRows;
                deletedRows = new List<GridViewRowInfo>();
                foreach (GridViewRowInfo info in removed)
                    RaiseRowsChanged(NotifyCollectionChangedAction.Remove, info, null);
            };
            grid.CellFormatting += OnCellFormatting;
            grid.CellMouseEnter += (s, e) =>
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                    return;
                GridViewRowInfo row = RowInfo(grid.Rows[e.RowIndex]);
                ToolTipTextNeededEventArgs args = new ToolTipTextNeededEventArgs(toolTip, row.ErrorText);
                ToolTipTextNeededEventHandler handler = ToolTipTextNeeded;
                if (handler != null)
                {
                    DataGridViewColumn column = grid.Columns[e.ColumnIndex];
                    handler(new GridDataCellElement(row, master.Columns.Find(column), column), args);
                }
                toolTip.SetToolTip(grid, showItemToolTips && !string.IsNullOrEmpty(args.ToolTipText) ? args.ToolTipText : null);
            };
            grid.CellMouseLeave += (s, e) => toolTip.SetToolTip(grid, null);
        }

        private void OnCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridViewColumn gridColumn = grid.Columns[e.ColumnIndex];
            GridViewDataColumn column = master.Columns.Find(gridColumn);
            GridViewRowInfo row = RowInfo(grid.Rows[e.RowIndex]);
            if (CellBeginEdit != null)
            {
                GridViewCellCancelEventArgs args = new GridViewCellCancelEventArgs(row, column);
                CellBeginEdit(this, args);
                if (args.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            editingCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (EditorRequired == null)
                return;
            EditorRequiredEventArgs required = new EditorRequiredEventArgs();
            EditorRequired(this, required);
            // Only a RadCheckedDropDownListElement editor is taken, and it is shown as a popup of
            // check boxes. Any other editor given is ignored and the DataGridView's own editor is
            // used, whereas Telerik's grid edits with the editor the handler gives.
            RadCheckedDropDownListElement editor = required.Editor as RadCheckedDropDownListElement;
            if (editor == null)
                return;
            e.Cancel = true;
            editingCell = null;
            editor.Value = row.GetValue(gridColumn);
            List<RadCheckedListDataItem> items = editor.CreateItems();
            Rectangle bounds = grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            CheckedPopup popup = new CheckedPopup(items, Math.Max(bounds.Width, editor.DropDownWidth), 200, grid.Font);
            int rowIndex = e.RowIndex;
            int columnIndex = e.ColumnIndex;
            popup.Closed += (s, args) =>
            {
                editor.TakeChecked(items);
                editingCell = grid.Rows[rowIndex].Cells[columnIndex];
                try
                {
                    row.SetValue(gridColumn, editor.Value);
                }
                finally
                {
                    editingCell = null;
                }
            };
            popup.Show(grid, new Point(bounds.Left, bounds.Bottom));
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= grid.Rows.Count)
                return;
            DataGridViewColumn gridColumn = grid.Columns[e.ColumnIndex];
            GridViewDataColumn column = master.Columns.Find(gridColumn);
            string text;
            if (column != null && column.TryFormat(e.Value, out text))
            {
                e.Value = text;
                e.FormattingApplied = true;
            }
            if (RowFormatting == null && CellFormatting == null)
                return;
            GridViewRowInfo row = RowInfo(grid.Rows[e.RowIndex]);
            // RowFormatting is raised here once for each cell that is formatted, on a new row
            // element each time, while Telerik's grid raises it once per row element it shows.
            if (RowFormatting != null)
            {
                GridDataRowElement rowElement = new GridDataRowElement(row, MakeCells);
                RowFormatting(this, new RowFormattingEventArgs(rowElement));
                rowElement.ApplyTo(e.CellStyle);
                GridCellElement own = rowElement.CellFor(gridColumn);
                if (own != null)
                    own.ApplyTo(e.CellStyle);
            }
            if (CellFormatting != null)
            {
                // The cell element is new on each call, and its settings reach only this cell's
                // style for this paint, so nothing carries over to other cells. Telerik's grid
                // reuses its cell elements, so a style set in CellFormatting stays until it is
                // reset.
                GridDataCellElement cell = new GridDataCellElement(row, column, gridColumn);
                bool textCell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValueType == typeof(string);
                string shown = textCell ? Convert.ToString(e.Value, CultureInfo.CurrentCulture) : null;
                if (textCell)
                    cell.Text = shown;
                CellFormatting(this, new CellFormattingEventArgs(cell));
                cell.ApplyTo(e.CellStyle);
                if (textCell && cell.Text != shown)
                {
                    e.Value = cell.Text;
                    e.FormattingApplied = true;
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            grid.Focus();
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            grid.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
