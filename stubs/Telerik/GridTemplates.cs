// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): grid templates (the master template of a grid and
// child templates shown under a parent row), relations between them and the table view definition.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// Models the levels of a grid as templates whose editing, selection, sorting and sizing
    /// settings are copied onto a WinForms DataGridView once ShowIn has attached one and no
    /// BeginInit is still open; setting a flag reapplies them all. This stub renders through a
    /// WinForms DataGridView, unlike Telerik's RadGridView, which draws its rows with its own
    /// elements. The master template passes its data source, filtering, paging and sort or group
    /// changes to the RadGridView that owns it. The template and relation collections call back on
    /// every insert, removal or clear, so that child rows can be rebuilt.
    /// </summary>
    public enum GridViewAutoSizeColumnsMode { None, Fill }

    public class TableViewDefinition
    {
        public bool ShowHeaderCellButtons { get; set; }
    }

    /// <summary>
    /// Columns, data and editing rules of one level of a grid. The rules apply to the DataGridView that shows the
    /// template: the grid itself for the master template, the child view for a child template.
    /// </summary>
    public class GridViewTemplate : ISupportInitialize
    {
        private readonly GridViewColumnCollection columns = new GridViewColumnCollection();
        private readonly FilterDescriptorCollection filterDescriptors = new FilterDescriptorCollection();
        private readonly SortDescriptorCollection sortDescriptors = new SortDescriptorCollection();
        private readonly GroupDescriptorCollection groupDescriptors = new GroupDescriptorCollection();
        private readonly GridViewTemplateCollection templates;
        private object dataSource;
        private bool readOnly;
        private bool allowAddNewRow = true;
        private bool allowDeleteRow = true;
        private bool allowEditRow = true;
        private bool allowColumnReorder = true;
        private bool multiSelect;
        private bool showRowHeaderColumn = true;
        private bool enableSorting = true;
        private GridViewAutoSizeColumnsMode autoSizeColumnsMode;
        private int initLevel;

        public GridViewTemplate()
        {
            templates = new GridViewTemplateCollection(this);
            AutoGenerateColumns = true;
            EnableGrouping = true;
            AllowCellContextMenu = true;
            AllowColumnHeaderContextMenu = true;
            AllowRowHeaderContextMenu = true;
            AllowColumnChooser = true;
            AllowDragToGroup = true;
            sortDescriptors.CollectionChanged += (s, e) => OnViewChanged();
            groupDescriptors.CollectionChanged += (s, e) => OnViewChanged();
        }

        /// <summary>The DataGridView showing this template, or null.</summary>
        internal DataGridView View { get; private set; }

        public GridViewColumnCollection Columns
        {
            get { return columns; }
        }

        public GridViewTemplateCollection Templates
        {
            get { return templates; }
        }

        public FilterDescriptorCollection FilterDescriptors
        {
            get { return filterDescriptors; }
        }

        public SortDescriptorCollection SortDescriptors
        {
            get { return sortDescriptors; }
        }

        public GroupDescriptorCollection GroupDescriptors
        {
            get { return groupDescriptors; }
        }

        /// <summary>The rows' source. For a child template, setting it makes a column for each field when AutoGenerateColumns is set.</summary>
        public virtual object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                if (AutoGenerateColumns)
                    GenerateColumns(value);
                OnViewChanged();
            }
        }

        public bool AutoGenerateColumns { get; set; }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { Set(ref readOnly, value); }
        }

        public bool AllowAddNewRow
        {
            get { return allowAddNewRow; }
            set { Set(ref allowAddNewRow, value); }
        }

        public bool AllowDeleteRow
        {
            get { return allowDeleteRow; }
            set { Set(ref allowDeleteRow, value); }
        }

        public bool AllowEditRow
        {
            get { return allowEditRow; }
            set { Set(ref allowEditRow, value); }
        }

        public bool AllowColumnReorder
        {
            get { return allowColumnReorder; }
            set { Set(ref allowColumnReorder, value); }
        }

        public bool MultiSelect
        {
            get { return multiSelect; }
            set { Set(ref multiSelect, value); }
        }

        public bool ShowRowHeaderColumn
        {
            get { return showRowHeaderColumn; }
            set { Set(ref showRowHeaderColumn, value); }
        }

        public bool EnableSorting
        {
            get { return enableSorting; }
            set { Set(ref enableSorting, value); }
        }

        public GridViewAutoSizeColumnsMode AutoSizeColumnsMode
        {
            get { return autoSizeColumnsMode; }
            set
            {
                autoSizeColumnsMode = value;
                Apply();
            }
        }

        /// <summary>Shows a filter row above the rows (on the master template).</summary>
        public virtual bool EnableFiltering { get; set; }

        public bool EnableGrouping { get; set; }

        public bool AllowDragToGroup { get; set; }

        public bool AutoExpandGroups { get; set; }

        public bool AllowCellContextMenu { get; set; }

        public bool AllowColumnHeaderContextMenu { get; set; }

        public bool AllowRowHeaderContextMenu { get; set; }

        public bool AllowColumnChooser { get; set; }

        /// <summary>Shows the rows a page at a time, with a pager under them (on the master template).</summary>
        public virtual bool EnablePaging { get; set; }

        public virtual int PageSize { get; set; } = 20;

        public TableViewDefinition ViewDefinition { get; set; }

        private void Set(ref bool field, bool value)
        {
            field = value;
            Apply();
        }

        /// <summary>Shows the template in a DataGridView (or in none) and applies its rules there.</summary>
        internal void ShowIn(DataGridView view)
        {
            View = view;
            columns.Attach(view);
            Apply();
        }

        internal void Apply()
        {
            DataGridView view = View;
            if (view == null || initLevel > 0)
                return;
            view.ReadOnly = readOnly || !allowEditRow;
            view.AllowUserToAddRows = allowAddNewRow && !readOnly;
            view.AllowUserToDeleteRows = allowDeleteRow && !readOnly;
            view.AllowUserToOrderColumns = allowColumnReorder;
            view.MultiSelect = multiSelect;
            view.RowHeadersVisible = showRowHeaderColumn;
            view.AutoSizeColumnsMode = autoSizeColumnsMode == GridViewAutoSizeColumnsMode.Fill ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            foreach (DataGridViewColumn column in view.Columns)
            {
                if (column is DataGridViewButtonColumn || column is DataGridViewImageColumn)
                    continue;
                GridViewCheckBoxColumn check = columns.Find(column) as GridViewCheckBoxColumn;
                column.SortMode = enableSorting && (check == null || !check.EnableHeaderCheckBox) ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>Called when data, sorting or grouping change; the master template shows the change in its grid.</summary>
        internal virtual void OnViewChanged()
        {
        }

        internal virtual void OnTemplatesChanged()
        {
        }

        /// <summary>Makes a column for each field of the source's items that no column shows yet.</summary>
        private void GenerateColumns(object source)
        {
            PropertyDescriptorCollection properties = ItemProperties(source);
            if (properties == null)
                return;
            foreach (PropertyDescriptor property in properties)
            {
                if (columns.Any(c => string.Equals(c.FieldName, property.Name, StringComparison.OrdinalIgnoreCase)))
                    continue;
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                GridViewDataColumn column;
                if (type == typeof(bool))
                    column = new GridViewCheckBoxColumn();
                else if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                    column = new GridViewDecimalColumn();
                else if (type == typeof(DateTime))
                    column = new GridViewDateTimeColumn();
                else
                    column = new GridViewTextBoxColumn();
                column.Name = property.Name;
                column.FieldName = property.Name;
                column.HeaderText = property.DisplayName;
                column.DataType = property.PropertyType;
                columns.Add(column);
            }
        }

        internal static PropertyDescriptorCollection ItemProperties(object source)
        {
            IListSource listSource = source as IListSource;
            if (listSource != null)
                source = listSource.GetList();
            ITypedList typed = source as ITypedList;
            if (typed != null)
                return typed.GetItemProperties(null);
            IEnumerable items = source as IEnumerable;
            if (items == null || source is string)
                return null;
            Type itemType = source.GetType().GetInterfaces().Concat(new[] { source.GetType() })
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
            if (itemType != null && itemType != typeof(object))
                return TypeDescriptor.GetProperties(itemType);
            object first = items.Cast<object>().FirstOrDefault();
            return first == null ? null : TypeDescriptor.GetProperties(first);
        }

        public void BeginInit()
        {
            initLevel++;
        }

        public void EndInit()
        {
            if (initLevel > 0)
                initLevel--;
            Apply();
        }
    }

    /// <summary>The template of a grid's own rows; its data, filters, sorting and grouping show in the grid.</summary>
    public class MasterGridViewTemplate : GridViewTemplate
    {
        private readonly RadGridView owner;
        private bool enableFiltering;
        private bool enablePaging;
        private int pageSize = 20;

        internal MasterGridViewTemplate(RadGridView owner)
        {
            this.owner = owner;
            FilterDescriptors.CollectionChanged += (s, e) => owner.OnFilterChanged();
        }

        public override object DataSource
        {
            get { return owner.DataSourceValue; }
            set { owner.Bind(value); }
        }

        public override bool EnableFiltering
        {
            get { return enableFiltering; }
            set
            {
                enableFiltering = value;
                owner.ShowFilterRow(value);
            }
        }

        public override bool EnablePaging
        {
            get { return enablePaging; }
            set
            {
                enablePaging = value;
                owner.ShowPager(value);
            }
        }

        public override int PageSize
        {
            get { return pageSize; }
            set
            {
                pageSize = Math.Max(1, value);
                owner.ApplyView();
            }
        }

        /// <summary>The rows passing the filters, in their order.</summary>
        public GridDataView DataView
        {
            get { return new GridDataView(owner.FilteredRows().Select(r => owner.RowInfo(r)).ToList()); }
        }

        /// <summary>Reads the data source again and applies filters, sorting and grouping.</summary>
        public void Refresh()
        {
            owner.RefreshData();
        }

        /// <summary>Redraws the cells of the given columns.</summary>
        public void Refresh(params GridViewColumn[] columns)
        {
            foreach (GridViewColumn column in columns)
                if (column != null && column.Column.DataGridView != null)
                    column.Column.DataGridView.InvalidateColumn(column.Column.Index);
        }

        public void BestFitColumns()
        {
            owner.BestFitColumns();
        }

        public void BestFitColumns(BestFitColumnMode mode)
        {
            owner.BestFitColumns(mode);
        }

        /// <summary>Collapses every group; the stand-in shows grouped rows next to each other without group rows, so there is nothing to collapse.</summary>
        public void CollapseAllGroups()
        {
        }

        internal override void OnViewChanged()
        {
            owner.ApplySorting();
        }

        internal override void OnTemplatesChanged()
        {
            owner.ShowChildRows();
        }
    }

    public class GridViewTemplateCollection : Collection<GridViewTemplate>
    {
        private readonly GridViewTemplate owner;

        internal GridViewTemplateCollection(GridViewTemplate owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, GridViewTemplate item)
        {
            base.InsertItem(index, item);
            owner.OnTemplatesChanged();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.OnTemplatesChanged();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.OnTemplatesChanged();
        }
    }

    /// <summary>Links child rows to a parent row: the child's ChildColumnNames equal the parent's ParentColumnNames.</summary>
    public class GridViewRelation
    {
        private readonly List<string> parentColumnNames = new List<string>();
        private readonly List<string> childColumnNames = new List<string>();

        public GridViewRelation(GridViewTemplate parentTemplate, GridViewTemplate childTemplate)
        {
            ParentTemplate = parentTemplate;
            ChildTemplate = childTemplate;
        }

        internal GridViewTemplate ParentTemplate { get; private set; }

        internal GridViewTemplate ChildTemplate { get; private set; }

        public IList<string> ParentColumnNames
        {
            get { return parentColumnNames; }
        }

        public IList<string> ChildColumnNames
        {
            get { return childColumnNames; }
        }
    }

    public class GridViewRelationCollection : Collection<GridViewRelation>
    {
        private readonly Action changed;

        internal GridViewRelationCollection(Action changed)
        {
            this.changed = changed;
        }

        /// <summary>Relates a template's rows to rows of the same template (a tree within one list).</summary>
        public void AddSelfReference(GridViewTemplate template, string parentColumnName, string childColumnName)
        {
            GridViewRelation relation = new GridViewRelation(template, template);
            relation.ParentColumnNames.Add(parentColumnName);
            relation.ChildColumnNames.Add(childColumnName);
            Add(relation);
        }

        protected override void InsertItem(int index, GridViewRelation item)
        {
            base.InsertItem(index, item);
            changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            changed();
        }
    }
}
