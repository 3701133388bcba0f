// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): grid rows, cells, the visual elements handed to
// formatting and hit testing, and the grid's event arguments. Rows and cells read and write the rows of a
// System.Windows.Forms.DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Telerik.WinControls.Data;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// A row of a grid over a DataGridViewRow. A removed row keeps a copy of its values, so handlers told of the
    /// removal can still read its cells.
    /// </summary>
    public class GridViewRowInfo
    {
        private static readonly ConditionalWeakTable<DataGridViewRow, GridViewRowInfo> Wrappers = new ConditionalWeakTable<DataGridViewRow, GridViewRowInfo>();

        private readonly DataGridViewRow row;
        private readonly GridViewTemplate template;
        private Dictionary<DataGridViewColumn, object> detachedValues;
        private object detachedItem;
        private object tag;

        internal GridViewRowInfo(DataGridViewRow row, GridViewTemplate template)
        {
            this.row = row;
            this.template = template;
        }

        /// <summary>The one row info of a DataGridView row, so the same row always gives the same object.</summary>
        internal static GridViewRowInfo Of(DataGridViewRow row, GridViewTemplate template)
        {
            if (row == null)
                return null;
            return Wrappers.GetValue(row, r => new GridViewDataRowInfo(r, template));
        }

        internal DataGridViewRow Row
        {
            get { return row; }
        }

        internal GridViewTemplate ViewTemplate
        {
            get { return template; }
        }

        public GridViewCellInfoCollection Cells
        {
            get { return new GridViewCellInfoCollection(this); }
        }

        public object DataBoundItem
        {
            get { return detachedValues != null ? detachedItem : row.DataBoundItem; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string ErrorText
        {
            get { return row.ErrorText; }
            set { row.ErrorText = value; }
        }

        public bool IsSelected
        {
            get { return row.Selected || (row.DataGridView != null && row.Cells.Cast<DataGridViewCell>().Any(c => c.Selected)); }
            set
            {
                if (row.DataGridView == null)
                    return;
                if (row.DataGridView.SelectionMode == DataGridViewSelectionMode.FullRowSelect || row.DataGridView.SelectionMode == DataGridViewSelectionMode.RowHeaderSelect)
                    row.Selected = value;
                else
                    foreach (DataGridViewCell cell in row.Cells)
                        cell.Selected = value;
            }
        }

        public int Index
        {
            get { return row.Index; }
        }

        public bool IsVisible
        {
            get { return row.Visible; }
            set { row.Visible = value; }
        }

        public int Height
        {
            get { return row.Height; }
            set { row.Height = value; }
        }

        internal DataGridViewColumn ColumnByName(string name)
        {
            DataGridView grid = row.DataGridView;
            IEnumerable<DataGridViewColumn> columns = grid != null
                ? grid.Columns.Cast<DataGridViewColumn>()
                : detachedValues != null ? detachedValues.Keys : Enumerable.Empty<DataGridViewColumn>();
            return columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase))
                ?? columns.FirstOrDefault(c => string.Equals(c.DataPropertyName, name, StringComparison.OrdinalIgnoreCase));
        }

        internal DataGridViewColumn ColumnAt(int index)
        {
            if (template != null && index >= 0 && index < template.Columns.Count)
                return template.Columns[index].Column;
            DataGridView grid = row.DataGridView;
            return grid != null && index >= 0 && index < grid.Columns.Count ? grid.Columns[index] : null;
        }

        internal object GetValue(DataGridViewColumn column)
        {
            if (detachedValues != null)
            {
                object value;
                return detachedValues.TryGetValue(column, out value) ? value : null;
            }
            object cellValue = row.Cells[column.Index].Value;
            return cellValue == DBNull.Value ? null : cellValue;
        }

        internal void SetValue(DataGridViewColumn column, object value)
        {
            if (detachedValues != null)
            {
                detachedValues[column] = value;
                return;
            }
            row.Cells[column.Index].Value = value;
        }

        /// <summary>Keeps the row's values before it leaves its grid.</summary>
        internal void Detach()
        {
            if (detachedValues != null || row.DataGridView == null || row.Index < 0)
                return;
            Dictionary<DataGridViewColumn, object> values = new Dictionary<DataGridViewColumn, object>();
            foreach (DataGridViewColumn column in row.DataGridView.Columns)
                values[column] = GetValue(column);
            detachedItem = row.DataBoundItem;
            detachedValues = values;
        }
    }

    public class GridViewDataRowInfo : GridViewRowInfo
    {
        internal GridViewDataRowInfo(DataGridViewRow row, GridViewTemplate template)
            : base(row, template)
        {
        }
    }

    /// <summary>The row shown under a parent row with its child rows; Height is the height of that view.</summary>
    public class GridViewDetailsRowInfo
    {
        private readonly Control view;

        internal GridViewDetailsRowInfo(Control view)
        {
            this.view = view;
        }

        public int Height
        {
            get { return view.Height; }
            set { view.Height = value; }
        }
    }

    public class GridViewCellInfo
    {
        private readonly GridViewRowInfo row;
        private readonly DataGridViewColumn column;

        internal GridViewCellInfo(GridViewRowInfo row, DataGridViewColumn column)
        {
            this.row = row;
            this.column = column;
        }

        public object Value
        {
            get { return row.GetValue(column); }
            set { row.SetValue(column, value); }
        }

        public GridViewRowInfo RowInfo
        {
            get { return row; }
        }

        public GridViewColumn ColumnInfo
        {
            get { return row.ViewTemplate == null ? null : row.ViewTemplate.Columns.Find(column); }
        }
    }

    /// <summary>The cells of a row, by column name or by column position; a name no column has gives null.</summary>
    public class GridViewCellInfoCollection : IEnumerable<GridViewCellInfo>
    {
        private readonly GridViewRowInfo row;

        internal GridViewCellInfoCollection(GridViewRowInfo row)
        {
            this.row = row;
        }

        public GridViewCellInfo this[string name]
        {
            get
            {
                DataGridViewColumn column = row.ColumnByName(name);
                return column == null ? null : new GridViewCellInfo(row, column);
            }
        }

        public GridViewCellInfo this[int index]
        {
            get
            {
                DataGridViewColumn column = row.ColumnAt(index);
                if (column == null)
                    throw new ArgumentOutOfRangeException("index");
                return new GridViewCellInfo(row, column);
            }
        }

        public int Count
        {
            get { return row.ViewTemplate != null ? row.ViewTemplate.Columns.Count : row.Row.Cells.Count; }
        }

        public IEnumerator<GridViewCellInfo> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>The rows of a grid's data. Adding and removing rows here raises the grid's RowsChanged.</summary>
    public class GridViewRowCollection : IEnumerable<GridViewRowInfo>
    {
        private readonly RadGridView owner;

        internal GridViewRowCollection(RadGridView owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.DataRows().Count(); }
        }

        public GridViewRowInfo this[int index]
        {
            get { return owner.RowInfo(owner.Grid.Rows[index]); }
        }

        public GridViewRowInfo Add(params object[] values)
        {
            return owner.AddRow(values);
        }

        public GridViewRowInfo AddNew()
        {
            return owner.AddNewRow();
        }

        public bool Remove(GridViewRowInfo row)
        {
            return owner.RemoveRow(row);
        }

        public void Clear()
        {
            owner.ClearRows();
        }

        public IEnumerator<GridViewRowInfo> GetEnumerator()
        {
            return owner.DataRows().Select(r => owner.RowInfo(r)).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GridViewSelectedRowsCollection : ReadOnlyCollection<GridViewRowInfo>
    {
        internal GridViewSelectedRowsCollection(IList<GridViewRowInfo> rows)
            : base(rows)
        {
        }
    }

    public class GridViewChildRowCollection : ReadOnlyCollection<GridViewRowInfo>
    {
        internal GridViewChildRowCollection(IList<GridViewRowInfo> rows)
            : base(rows)
        {
        }
    }

    /// <summary>The rows the view shows after filtering, in their order.</summary>
    public class GridDataView : IEnumerable<GridViewRowInfo>
    {
        private readonly GridDataViewIndexer indexer;

        internal GridDataView(IList<GridViewRowInfo> rows)
        {
            indexer = new GridDataViewIndexer(rows);
        }

        public GridDataViewIndexer Indexer
        {
            get { return indexer; }
        }

        public IEnumerator<GridViewRowInfo> GetEnumerator()
        {
            return indexer.Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GridDataViewIndexer
    {
        internal GridDataViewIndexer(IList<GridViewRowInfo> items)
        {
            Items = new ReadOnlyCollection<GridViewRowInfo>(items);
        }

        public IList<GridViewRowInfo> Items { get; private set; }
    }

    /// <summary>Element with the fill and text values a cell or row is drawn with.</summary>
    public class LightVisualElement : VisualElement
    {
        public static readonly RadProperty DrawFillProperty = new RadProperty("DrawFill", false);
        /// <summary>
        /// ApplyTo never reads GradientStyle, so the fill is always the plain BackColor. In
        /// Telerik, a style other than Solid blends BackColor with the further back colours, which
        /// is why formatting handlers there set Solid.
        /// </summary>
        public static readonly RadProperty GradientStyleProperty = new RadProperty("GradientStyle", GradientStyles.Linear);
        internal static readonly RadProperty TextAlignmentProperty = new RadProperty("TextAlignment", ContentAlignment.MiddleLeft);

        public bool DrawFill
        {
            get { return (bool)GetValue(DrawFillProperty); }
            set { SetValue(DrawFillProperty, value); }
        }

        public GradientStyles GradientStyle
        {
            get { return (GradientStyles)GetValue(GradientStyleProperty); }
            set { SetValue(GradientStyleProperty, value); }
        }

        public ContentAlignment TextAlignment
        {
            get { return (ContentAlignment)GetValue(TextAlignmentProperty); }
            set { SetValue(TextAlignmentProperty, value); }
        }

        /// <summary>Applies the values set on this element to a cell's style; the fill only when DrawFill is set.</summary>
        internal void ApplyTo(DataGridViewCellStyle style)
        {
            // A locally set BackColor fills the cell here even when DrawFill was never set. In
            // Telerik the fill shows only once DrawFill is true.
            if (HasLocalValue(BackColorProperty) && !BackColor.IsEmpty && (!HasLocalValue(DrawFillProperty) || DrawFill))
            {
                style.BackColor = BackColor;
                style.SelectionBackColor = ControlPaint.Dark(BackColor, 0.1f);
            }
            if (HasLocalValue(ForeColorProperty) && !ForeColor.IsEmpty)
            {
                style.ForeColor = ForeColor;
                style.SelectionForeColor = ForeColor;
            }
            if (HasLocalValue(FontProperty) && Font != null)
                style.Font = Font;
            if (HasLocalValue(TextAlignmentProperty))
                style.Alignment = GridViewColumn.ToCellAlignment(TextAlignment);
        }
    }

    /// <summary>A cell as drawn: its row, its column and its value.</summary>
    public class GridCellElement : LightVisualElement
    {
        private readonly GridViewRowInfo row;
        private readonly GridViewColumn column;
        private readonly DataGridViewColumn gridColumn;

        internal GridCellElement(GridViewRowInfo row, GridViewColumn column, DataGridViewColumn gridColumn)
        {
            this.row = row;
            this.column = column;
            this.gridColumn = gridColumn;
        }

        public GridViewRowInfo RowInfo
        {
            get { return row; }
        }

        public GridViewColumn ColumnInfo
        {
            get { return column; }
        }

        internal DataGridViewColumn GridColumn
        {
            get { return gridColumn; }
        }

        public object Value
        {
            get { return row == null || gridColumn == null ? null : row.GetValue(gridColumn); }
            set
            {
                if (row != null && gridColumn != null)
                    row.SetValue(gridColumn, value);
            }
        }
    }

    public class GridDataCellElement : GridCellElement
    {
        internal GridDataCellElement(GridViewRowInfo row, GridViewColumn column, DataGridViewColumn gridColumn)
            : base(row, column, gridColumn)
        {
        }
    }

    /// <summary>A data row as drawn; CellElements are its cells, which the row's formatting may colour one by one.</summary>
    public class GridDataRowElement : LightVisualElement
    {
        private readonly GridViewRowInfo row;
        private readonly Func<GridDataRowElement, IList<GridCellElement>> makeCells;
        private IList<GridCellElement> cellElements;

        internal GridDataRowElement(GridViewRowInfo row, Func<GridDataRowElement, IList<GridCellElement>> makeCells)
        {
            this.row = row;
            this.makeCells = makeCells;
        }

        public GridViewRowInfo RowInfo
        {
            get { return row; }
        }

        public GridViewRowInfo Data
        {
            get { return row; }
        }

        public IList<GridCellElement> CellElements
        {
            get { return cellElements ?? (cellElements = makeCells(this)); }
        }

        internal GridCellElement CellFor(DataGridViewColumn column)
        {
            return cellElements == null ? null : cellElements.FirstOrDefault(c => c.GridColumn == column);
        }
    }

    /// <summary>The grid's table: TextWrap lets cell texts wrap onto more lines.</summary>
    public class GridTableElement : VisualElement
    {
        private readonly DataGridView grid;

        internal GridTableElement(DataGridView grid)
        {
            this.grid = grid;
        }

        public bool TextWrap
        {
            get { return grid.DefaultCellStyle.WrapMode == DataGridViewTriState.True; }
            set { grid.DefaultCellStyle.WrapMode = value ? DataGridViewTriState.True : DataGridViewTriState.False; }
        }
    }

    public class GridViewCellEventArgs : EventArgs
    {
        internal GridViewCellEventArgs(GridViewRowInfo row, GridViewColumn column, int rowIndex, int columnIndex)
        {
            Row = row;
            Column = column;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
        }

        public GridViewRowInfo Row { get; private set; }

        public GridViewColumn Column { get; private set; }

        public int RowIndex { get; private set; }

        public int ColumnIndex { get; private set; }
    }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    public class GridViewCellCancelEventArgs : CancelEventArgs
    {
        internal GridViewCellCancelEventArgs(GridViewRowInfo row, GridViewColumn column)
        {
            Row = row;
            Column = column;
        }

        public GridViewRowInfo Row { get; private set; }

        public GridViewColumn Column { get; private set; }
    }

    public delegate void GridViewCellCancelEventHandler(object sender, GridViewCellCancelEventArgs e);

    public class CellValidatingEventArgs : CancelEventArgs
    {
        internal CellValidatingEventArgs(GridViewRowInfo row, GridViewColumn column, int rowIndex, int columnIndex, object value, object oldValue)
        {
            Row = row;
            Column = column;
            RowIndex = rowIndex;
            ColumnIndex = columnIndex;
            Value = value;
            OldValue = oldValue;
        }

        public GridViewRowInfo Row { get; private set; }

        public GridViewColumn Column { get; private set; }

        public int RowIndex { get; private set; }

        public int ColumnIndex { get; private set; }

        public object Value { get; private set; }

        public object OldValue { get; private set; }
    }

    public delegate void CellValidatingEventHandler(object sender, CellValidatingEventArgs e);

    public class GridViewCollectionChangedEventArgs : NotifyCollectionChangedEventArgs
    {
        internal GridViewCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList newItems, string propertyName)
            : base(action, newItems)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }
    }

    public delegate void GridViewCollectionChangedEventHandler(object sender, GridViewCollectionChangedEventArgs e);

    public class GridViewCollectionChangingEventArgs : CancelEventArgs
    {
        internal GridViewCollectionChangingEventArgs(NotifyCollectionChangedAction action, IList newItems)
        {
            Action = action;
            NewItems = newItems;
        }

        public NotifyCollectionChangedAction Action { get; private set; }

        public IList NewItems { get; private set; }
    }

    public delegate void GridViewCollectionChangingEventHandler(object sender, GridViewCollectionChangingEventArgs e);

    public class GridViewClipboardEventArgs : CancelEventArgs
    {
        internal GridViewClipboardEventArgs(DataObject dataObject)
        {
            DataObject = dataObject;
        }

        public DataObject DataObject { get; private set; }
    }

    public delegate void GridViewClipboardEventHandler(object sender, GridViewClipboardEventArgs e);

    public class CellFormattingEventArgs : EventArgs
    {
        internal CellFormattingEventArgs(GridCellElement cellElement)
        {
            CellElement = cellElement;
        }

        public GridCellElement CellElement { get; private set; }

        public GridViewRowInfo Row
        {
            get { return CellElement.RowInfo; }
        }

        public GridViewColumn Column
        {
            get { return CellElement.ColumnInfo; }
        }
    }

    public delegate void CellFormattingEventHandler(object sender, CellFormattingEventArgs e);

    public class RowFormattingEventArgs : EventArgs
    {
        internal RowFormattingEventArgs(GridDataRowElement rowElement)
        {
            RowElement = rowElement;
        }

        public GridDataRowElement RowElement { get; private set; }
    }

    public delegate void RowFormattingEventHandler(object sender, RowFormattingEventArgs e);

    public class EditorRequiredEventArgs : EventArgs
    {
        public IValueEditor Editor { get; set; }
    }

    public delegate void EditorRequiredEventHandler(object sender, EditorRequiredEventArgs e);

    /// <summary>A group of rows with the same value of the grouped property; Header is that value.</summary>
    public class DataGroup
    {
        internal DataGroup(object header)
        {
            Header = header;
        }

        public object Header { get; private set; }
    }

    public class GroupExpandedEventArgs : EventArgs
    {
        internal GroupExpandedEventArgs(DataGroup dataGroup, bool isExpanded)
        {
            DataGroup = dataGroup;
            IsExpanded = isExpanded;
        }

        public DataGroup DataGroup { get; private set; }

        public bool IsExpanded { get; private set; }
    }

    public delegate void GroupExpandedEventHandler(object sender, GroupExpandedEventArgs e);

    public class ChildViewExpandedEventArgs : EventArgs
    {
        internal ChildViewExpandedEventArgs(GridViewDetailsRowInfo childRow)
        {
            ChildRow = childRow;
        }

        public GridViewDetailsRowInfo ChildRow { get; private set; }
    }

    /// <summary>Menu the grid opens on a right click; handlers of ContextMenuOpening may fill or cancel it.</summary>
    public class RadDropDownMenu
    {
        private readonly RadItemCollection items = new RadItemCollection();

        public RadItemCollection Items
        {
            get { return items; }
        }
    }

    public class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        internal ContextMenuOpeningEventArgs(RadElement provider, RadDropDownMenu menu)
        {
            ContextMenuProvider = provider;
            ContextMenu = menu;
        }

        public RadElement ContextMenuProvider { get; private set; }

        public RadDropDownMenu ContextMenu { get; private set; }
    }

    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);
}
