// Stands in for Telerik UI for WinForms (Telerik.WinControls.UI): grid columns. Each column owns a
// System.Windows.Forms.DataGridViewColumn of the matching kind, and its properties are read from and written to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;

namespace Telerik.WinControls.UI
{
    public enum PinnedColumnPosition { Left, Right }

    /// <summary>
    /// Telerik's BestFitColumnMode also has members such as HeaderCells and DisplayedDataCells,
    /// which this stub lacks.
    /// </summary>
    public enum BestFitColumnMode { None, AllCells, DisplayedCells }

    /// <summary>
    /// This enum has no Descending member, unlike Telerik's RadSortOrder, which has Ascending,
    /// Descending and None.
    /// </summary>
    public enum RadSortOrder { None, Ascending }

    public class GridViewColumn
    {
        private readonly DataGridViewColumn column;
        private int maxWidth;

        internal GridViewColumn(DataGridViewColumn column)
        {
            this.column = column;
            column.MinimumWidth = 5;
        }

        internal DataGridViewColumn Column
        {
            get { return column; }
        }

        /// <summary>The collection the column is in (of the master template or a child template).</summary>
        internal GridViewColumnCollection Owner { get; set; }

        public string Name
        {
            get { return column.Name; }
            set { column.Name = value; }
        }

        public string FieldName
        {
            get { return column.DataPropertyName; }
            set
            {
                column.DataPropertyName = value;
                if (string.IsNullOrEmpty(column.Name))
                    column.Name = value;
            }
        }

        public string HeaderText
        {
            get { return column.HeaderText; }
            set { column.HeaderText = value; }
        }

        public int Width
        {
            get { return column.Width; }
            set { column.Width = Math.Max(column.MinimumWidth, maxWidth > 0 ? Math.Min(value, maxWidth) : value); }
        }

        public int MinWidth
        {
            get { return column.MinimumWidth; }
            set { column.MinimumWidth = Math.Max(2, value); }
        }

        /// <summary>Largest width the column may be given; 0 for none.</summary>
        public int MaxWidth
        {
            get { return maxWidth; }
            set
            {
                maxWidth = value;
                if (value > 0 && column.Width > value)
                    column.Width = Math.Max(column.MinimumWidth, value);
            }
        }

        public bool IsVisible
        {
            get { return column.Visible; }
            set { column.Visible = value; }
        }

        public bool ReadOnly
        {
            get { return column.ReadOnly; }
            set { column.ReadOnly = value; }
        }

        public bool AllowResize
        {
            get { return column.Resizable != DataGridViewTriState.False; }
            set { column.Resizable = value ? DataGridViewTriState.True : DataGridViewTriState.False; }
        }

        /// <summary>
        /// AllowHide, AllowReorder and VisibleInColumnChooser are only stored, and nothing in this
        /// stub reads them. In Telerik they decide whether the user may hide or move the column and
        /// whether the column chooser lists it.
        /// </summary>
        public bool AllowHide { get; set; }

        public bool AllowReorder { get; set; }

        public bool VisibleInColumnChooser { get; set; }

        public bool IsPinned
        {
            get { return column.Frozen; }
            set
            {
                // a frozen grid column cannot take part in the grid's Fill sizing: it keeps its own width
                if (value && column.AutoSizeMode == DataGridViewAutoSizeColumnMode.NotSet)
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                column.Frozen = value;
            }
        }

        /// <summary>
        /// PinPosition is only stored. IsPinned freezes the DataGridView column, which always stays
        /// at the left, so Right has no effect here. Telerik pins such a column to the right edge.
        /// </summary>
        public PinnedColumnPosition PinPosition { get; set; }

        public ContentAlignment TextAlignment
        {
            get { return ToContent(column.DefaultCellStyle.Alignment); }
            set { column.DefaultCellStyle.Alignment = ToCell(value); }
        }

        public bool WrapText
        {
            get { return column.DefaultCellStyle.WrapMode == DataGridViewTriState.True; }
            set { column.DefaultCellStyle.WrapMode = value ? DataGridViewTriState.True : DataGridViewTriState.NotSet; }
        }

        /// <summary>Position of the column in its collection.</summary>
        public int Index
        {
            get { return Owner == null ? -1 : Owner.IndexOf(this); }
        }

        internal void KeepMaxWidth()
        {
            if (maxWidth > 0 && column.Width > maxWidth)
                column.Width = Math.Max(column.MinimumWidth, maxWidth);
        }

        private static DataGridViewContentAlignment ToCell(ContentAlignment alignment)
        {
            switch (alignment)
            {
                case ContentAlignment.TopLeft: return DataGridViewContentAlignment.TopLeft;
                case ContentAlignment.TopCenter: return DataGridViewContentAlignment.TopCenter;
                case ContentAlignment.TopRight: return DataGridViewContentAlignment.TopRight;
                case ContentAlignment.MiddleCenter: return DataGridViewContentAlignment.MiddleCenter;
                case ContentAlignment.MiddleRight: return DataGridViewContentAlignment.MiddleRight;
                case ContentAlignment.BottomLeft: return DataGridViewContentAlignment.BottomLeft;
                case ContentAlignment.BottomCenter: return DataGridViewContentAlignment.BottomCenter;
                case ContentAlignment.BottomRight: return DataGridViewContentAlignment.BottomRight;
                default: return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        internal static ContentAlignment ToContent(DataGridViewContentAlignment alignment)
        {
            switch (alignment)
            {
                case DataGridViewContentAlignment.TopLeft: return ContentAlignment.TopLeft;
                case DataGridViewContentAlignment.TopCenter: return ContentAlignment.TopCenter;
                case DataGridViewContentAlignment.TopRight: return ContentAlignment.TopRight;
                case DataGridViewContentAlignment.MiddleCenter: return ContentAlignment.MiddleCenter;
                case DataGridViewContentAlignment.MiddleRight: return ContentAlignment.MiddleRight;
                case DataGridViewContentAlignment.BottomLeft: return ContentAlignment.BottomLeft;
                case DataGridViewContentAlignment.BottomCenter: return ContentAlignment.BottomCenter;
                case DataGridViewContentAlignment.BottomRight: return ContentAlignment.BottomRight;
                default: return ContentAlignment.MiddleLeft;
            }
        }

        internal static DataGridViewContentAlignment ToCellAlignment(ContentAlignment alignment)
        {
            return ToCell(alignment);
        }
    }

    /// <summary>A column showing a field of the rows (FieldName), with the display format of its values.</summary>
    public class GridViewDataColumn : GridViewColumn
    {
        private string formatString = string.Empty;

        internal GridViewDataColumn(DataGridViewColumn column)
            : base(column)
        {
        }

        public Type DataType
        {
            get { return Column.ValueType; }
            set { Column.ValueType = value; }
        }

        /// <summary>Composite format of the shown value, e.g. "{0:N2}"; applied when cells are drawn.</summary>
        public string FormatString
        {
            get { return formatString; }
            set { formatString = value ?? string.Empty; }
        }

        public IFormatProvider FormatInfo { get; set; }

        /// <summary>Expression computing the column's value; the grids here only leave it empty.</summary>
        public string Expression { get; set; }

        public bool EnableExpressionEditor { get; set; }

        public bool DisableHTMLRendering { get; set; }

        /// <summary>Delay before a typed filter value applies, in milliseconds.</summary>
        public int AutoFilterDelay { get; set; }

        public RadSortOrder SortOrder { get; set; }

        public BestFitColumnMode AutoSizeMode
        {
            get
            {
                switch (Column.AutoSizeMode)
                {
                    case DataGridViewAutoSizeColumnMode.AllCells: return BestFitColumnMode.AllCells;
                    case DataGridViewAutoSizeColumnMode.DisplayedCells: return BestFitColumnMode.DisplayedCells;
                    default: return BestFitColumnMode.None;
                }
            }
            set
            {
                switch (value)
                {
                    case BestFitColumnMode.AllCells: Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells; break;
                    case BestFitColumnMode.DisplayedCells: Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells; break;
                    default: Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet; break;
                }
            }
        }

        /// <summary>The text a value is shown with, by FormatString when one is set.</summary>
        internal virtual bool TryFormat(object value, out string text)
        {
            text = null;
            if (string.IsNullOrEmpty(formatString) || value == null || value == DBNull.Value)
                return false;
            try
            {
                text = string.Format(FormatInfo ?? CultureInfo.CurrentCulture, formatString, value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>Converts an edited value to the column's type; null when it does not convert.</summary>
        internal virtual object Parse(object edited)
        {
            Type type = Column.ValueType;
            if (edited == null || type == null || type.IsInstanceOfType(edited))
                return edited;
            string text = Convert.ToString(edited, CultureInfo.CurrentCulture);
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (string.IsNullOrEmpty(text))
                return target == type && target.IsValueType ? Activator.CreateInstance(target) : null;
            try
            {
                return Convert.ChangeType(text, target, FormatInfo ?? CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return edited;
            }
        }
    }

    public class GridViewTextBoxColumn : GridViewDataColumn
    {
        public GridViewTextBoxColumn()
            : base(new DataGridViewTextBoxColumn())
        {
        }

        public GridViewTextBoxColumn(string fieldName)
            : this()
        {
            Name = fieldName;
            FieldName = fieldName;
            HeaderText = fieldName;
        }

        public GridViewTextBoxColumn(string uniqueName, string fieldName)
            : this(fieldName)
        {
            Name = uniqueName;
        }

        internal GridViewTextBoxColumn(DataGridViewColumn column)
            : base(column)
        {
        }

        public bool Multiline
        {
            get { return WrapText; }
            set { WrapText = value; }
        }
    }

    /// <summary>Numeric column: shows DecimalPlaces digits and keeps edited values within Minimum and Maximum.</summary>
    public class GridViewDecimalColumn : GridViewDataColumn
    {
        private int decimalPlaces = 2;

        public GridViewDecimalColumn()
            : base(new DataGridViewTextBoxColumn())
        {
            Column.ValueType = typeof(decimal);
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
            Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            Column.DefaultCellStyle.Format = "N2";
        }

        public GridViewDecimalColumn(string fieldName)
            : this()
        {
            Name = fieldName;
            FieldName = fieldName;
            HeaderText = fieldName;
        }

        internal GridViewDecimalColumn(DataGridViewColumn column)
            : base(column)
        {
            Minimum = decimal.MinValue;
            Maximum = decimal.MaxValue;
        }

        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set
            {
                decimalPlaces = value;
                Column.DefaultCellStyle.Format = "N" + value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public decimal Minimum { get; set; }

        public decimal Maximum { get; set; }

        internal override object Parse(object edited)
        {
            object value = base.Parse(edited);
            if (value == null || value is string)
                return value;
            try
            {
                decimal number = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
                if (number < Minimum || number > Maximum)
                    return Convert.ChangeType(Math.Min(Maximum, Math.Max(Minimum, number)), Nullable.GetUnderlyingType(value.GetType()) ?? value.GetType(), CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is OverflowException)
            {
            }
            return value;
        }
    }

    /// <summary>Check box column; with EnableHeaderCheckBox its header holds a check box that sets every row.</summary>
    public class GridViewCheckBoxColumn : GridViewDataColumn
    {
        private bool enableHeaderCheckBox;
        private ToggleState isChecked;

        public GridViewCheckBoxColumn()
            : base(new DataGridViewCheckBoxColumn())
        {
            Column.ValueType = typeof(bool);
        }

        internal GridViewCheckBoxColumn(DataGridViewColumn column)
            : base(column)
        {
        }

        public bool ThreeState
        {
            get { return ((DataGridViewCheckBoxColumn)Column).ThreeState; }
            set { ((DataGridViewCheckBoxColumn)Column).ThreeState = value; }
        }

        public bool EnableHeaderCheckBox
        {
            get { return enableHeaderCheckBox; }
            set
            {
                enableHeaderCheckBox = value;
                if (Column.DataGridView != null)
                    Column.DataGridView.InvalidateColumn(Column.Index);
            }
        }

        /// <summary>With the header check box: whether it also sets rows a filter hides.</summary>
        public bool CheckFilteredRows { get; set; }

        /// <summary>State of the header check box.</summary>
        public ToggleState Checked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                if (Column.DataGridView != null)
                    Column.DataGridView.InvalidateColumn(Column.Index);
            }
        }
    }

    /// <summary>Column choosing its value from a list (DataSource, DisplayMember, ValueMember).</summary>
    public class GridViewComboBoxColumn : GridViewDataColumn
    {
        public GridViewComboBoxColumn()
            : base(new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat })
        {
        }

        public GridViewComboBoxColumn(string fieldName)
            : this()
        {
            Name = fieldName;
            FieldName = fieldName;
            HeaderText = fieldName;
        }

        private DataGridViewComboBoxColumn Combo
        {
            get { return (DataGridViewComboBoxColumn)Column; }
        }

        public object DataSource
        {
            get { return Combo.DataSource; }
            set { Combo.DataSource = value; }
        }

        public string DisplayMember
        {
            get { return Combo.DisplayMember; }
            set { Combo.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return Combo.ValueMember; }
            set { Combo.ValueMember = value; }
        }

        /// <summary>The cell editor lists the values only; a typed text is not kept.</summary>
        public RadDropDownStyle DropDownStyle { get; set; }

        public AutoCompleteMode AutoCompleteMode { get; set; }

        /// <summary>A value shows as the DisplayMember of the item whose ValueMember it is (blank when none is).</summary>
        internal override bool TryFormat(object value, out string text)
        {
            IList items = DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IList;
            var members = items == null ? null : ListBindingHelper.GetListItemProperties(items);
            var valueMember = members?.Find(ValueMember ?? string.Empty, true);
            var displayMember = members?.Find(DisplayMember ?? string.Empty, true);
            if (valueMember == null || displayMember == null || value == null)
                return base.TryFormat(value, out text);
            string key = Convert.ToString(value, CultureInfo.InvariantCulture);
            object item = items.Cast<object>().FirstOrDefault(i => Convert.ToString(valueMember.GetValue(i), CultureInfo.InvariantCulture) == key);
            text = item == null ? string.Empty : Convert.ToString(displayMember.GetValue(item), CultureInfo.CurrentCulture);
            return true;
        }
    }

    /// <summary>Date column shown in the Format (or CustomFormat) of a date picker.</summary>
    public class GridViewDateTimeColumn : GridViewDataColumn
    {
        private DateTimePickerFormat format = DateTimePickerFormat.Long;
        private string customFormat;

        public GridViewDateTimeColumn()
            : base(new DataGridViewTextBoxColumn())
        {
            Column.ValueType = typeof(DateTime);
            Column.DefaultCellStyle.Format = "D";
        }

        public GridViewDateTimeColumn(string fieldName)
            : this()
        {
            Name = fieldName;
            FieldName = fieldName;
            HeaderText = fieldName;
        }

        public DateTimePickerFormat Format
        {
            get { return format; }
            set
            {
                format = value;
                ShowFormat();
            }
        }

        public string CustomFormat
        {
            get { return customFormat; }
            set
            {
                customFormat = value;
                ShowFormat();
            }
        }

        private void ShowFormat()
        {
            switch (format)
            {
                case DateTimePickerFormat.Short: Column.DefaultCellStyle.Format = "d"; break;
                case DateTimePickerFormat.Time: Column.DefaultCellStyle.Format = "T"; break;
                case DateTimePickerFormat.Custom: Column.DefaultCellStyle.Format = customFormat; break;
                default: Column.DefaultCellStyle.Format = "D"; break;
            }
        }
    }

    /// <summary>Column of buttons; a click on one raises the grid's CellClick.</summary>
    public class GridViewCommandColumn : GridViewDataColumn
    {
        public GridViewCommandColumn()
            : base(new DataGridViewButtonColumn())
        {
        }
    }

    public class GridViewImageColumn : GridViewDataColumn
    {
        public GridViewImageColumn()
            : base(new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom })
        {
        }
    }

    /// <summary>
    /// Columns of a template. For a template shown by a grid the columns are that grid's columns: adding one adds
    /// its DataGridView column, and columns the grid makes for a data source are added here.
    /// </summary>
    public class GridViewColumnCollection : IEnumerable<GridViewDataColumn>
    {
        private readonly List<GridViewDataColumn> columns = new List<GridViewDataColumn>();
        private DataGridView grid;

        public int Count
        {
            get { return columns.Count; }
        }

        public GridViewDataColumn this[int index]
        {
            get { return columns[index]; }
        }

        /// <summary>The column of that name, or null.</summary>
        public GridViewDataColumn this[string name]
        {
            get { return columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Add(GridViewDataColumn column)
        {
            column.Owner = this;
            columns.Add(column);
            if (grid != null && column.Column.DataGridView == null)
                grid.Columns.Add(column.Column);
        }

        public void AddRange(params GridViewDataColumn[] items)
        {
            foreach (GridViewDataColumn column in items)
                Add(column);
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public bool Remove(GridViewDataColumn column)
        {
            if (!columns.Remove(column))
                return false;
            column.Owner = null;
            if (grid != null && column.Column.DataGridView == grid)
                grid.Columns.Remove(column.Column);
            return true;
        }

        public void Clear()
        {
            foreach (GridViewDataColumn column in columns.ToList())
                Remove(column);
        }

        /// <summary>Moves a column to another position, in the collection and on screen.</summary>
        public void Move(int oldIndex, int newIndex)
        {
            GridViewDataColumn column = columns[oldIndex];
            columns.RemoveAt(oldIndex);
            columns.Insert(newIndex, column);
            ShowOrder();
        }

        internal int IndexOf(GridViewColumn column)
        {
            return columns.IndexOf(column as GridViewDataColumn);
        }

        internal GridViewDataColumn Find(DataGridViewColumn column)
        {
            return columns.FirstOrDefault(c => c.Column == column);
        }

        /// <summary>Shows the columns in the given grid, or takes them out of the grid they were in.</summary>
        internal void Attach(DataGridView target)
        {
            if (grid != null)
                foreach (GridViewDataColumn column in columns)
                    if (column.Column.DataGridView == grid)
                        grid.Columns.Remove(column.Column);
            grid = target;
            if (grid != null)
            {
                foreach (GridViewDataColumn column in columns)
                    if (column.Column.DataGridView == null)
                        grid.Columns.Add(column.Column);
                ShowOrder();
            }
        }

        /// <summary>Wraps a column the grid made by itself (for the fields of a data source).</summary>
        internal void Adopt(DataGridViewColumn column)
        {
            if (Find(column) != null)
                return;
            GridViewDataColumn wrapper;
            Type type = Nullable.GetUnderlyingType(column.ValueType ?? typeof(string)) ?? column.ValueType;
            if (column is DataGridViewCheckBoxColumn)
                wrapper = new GridViewCheckBoxColumn(column);
            else if (type == typeof(decimal) || type == typeof(double) || type == typeof(float))
                wrapper = new GridViewDecimalColumn(column);
            else
                wrapper = new GridViewTextBoxColumn(column);
            wrapper.Owner = this;
            columns.Add(wrapper);
        }

        internal void Forget(DataGridViewColumn column)
        {
            GridViewDataColumn wrapper = Find(column);
            if (wrapper != null)
            {
                columns.Remove(wrapper);
                wrapper.Owner = null;
            }
        }

        private void ShowOrder()
        {
            if (grid == null)
                return;
            int display = 0;
            foreach (GridViewDataColumn column in columns)
                if (column.Column.DataGridView == grid)
                    column.Column.DisplayIndex = display++;
        }

        public IEnumerator<GridViewDataColumn> GetEnumerator()
        {
            return columns.ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
