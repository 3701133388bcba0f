// Stands in for Telerik UI for WinForms (Telerik.WinControls.Export): export of a grid to a spreadsheet. The grid's
// shown columns and filtered rows are written as an .xlsx workbook through DocumentFormat.OpenXml.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Telerik.WinControls.UI;

namespace Telerik.WinControls.Export
{
    /// <summary>Writes a table (a header row and rows of values) as a workbook with one sheet.</summary>
    public class SpreadExportRenderer
    {
        internal void Write(Stream stream, IList<string> headers, IEnumerable<object[]> rows)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Create(stream, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                workbookPart.Workbook = new Workbook();
                WorksheetPart worksheetPart = workbookPart.AddNewPart<WorksheetPart>();
                SheetData sheetData = new SheetData();
                worksheetPart.Worksheet = new Worksheet(sheetData);
                sheetData.AppendChild(MakeRow(headers.Cast<object>().ToArray()));
                foreach (object[] values in rows)
                    sheetData.AppendChild(MakeRow(values));
                Sheets sheets = workbookPart.Workbook.AppendChild(new Sheets());
                // The sheet is always named Sheet1 here, while Telerik's export takes the name
                // from its SheetName property.
                sheets.AppendChild(new Sheet { Id = workbookPart.GetIdOfPart(worksheetPart), SheetId = 1U, Name = "Sheet1" });
                workbookPart.Workbook.Save();
            }
        }

        private static Row MakeRow(object[] values)
        {
            Row row = new Row();
            foreach (object value in values)
            {
                Cell cell = new Cell();
                if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal)
                {
                    cell.DataType = CellValues.Number;
                    cell.CellValue = new CellValue(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
                else
                {
                    cell.DataType = CellValues.InlineString;
                    cell.InlineString = new InlineString(new Text(Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty) { Space = SpaceProcessingModeValues.Preserve });
                }
                row.AppendChild(cell);
            }
            return row;
        }
    }

    /// <summary>Exports the columns a grid shows and the rows passing its filters: numbers as numbers, the rest as shown text.</summary>
    public class GridViewSpreadExport
    {
        private readonly RadGridView grid;

        public GridViewSpreadExport(RadGridView grid)
        {
            this.grid = grid;
        }

        public void RunExport(Stream stream, SpreadExportRenderer renderer)
        {
            // Hidden columns are always left out here, while Telerik's export lets its
            // HiddenColumnOption property choose whether they are written.
            List<DataGridViewColumn> columns = grid.Grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            List<string> headers = columns.Select(c => c.HeaderText).ToList();
            List<object[]> rows = grid.FilteredRows().Select(r => columns.Select(c => Shown(r.Cells[c.Index].Value, c)).ToArray()).ToList();
            renderer.Write(stream, headers, rows);
        }

        public void RunExport(string fileName, SpreadExportRenderer renderer)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite))
                RunExport(stream, renderer);
        }

        /// <summary>A cell's value as exported: a number stays a number; a list value becomes its display text; others are formatted as the column shows them.</summary>
        private object Shown(object value, DataGridViewColumn column)
        {
            if (value == null || value == DBNull.Value)
                return string.Empty;
            DataGridViewComboBoxColumn combo = column as DataGridViewComboBoxColumn;
            if (combo != null)
                return DisplayText(combo, value);
            if (value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal)
                return value;
            GridViewDataColumn wrapper = grid.Columns.Find(column);
            string text;
            if (wrapper != null && wrapper.TryFormat(value, out text))
                return text;
            IFormattable formattable = value as IFormattable;
            string format = column.DefaultCellStyle.Format;
            if (formattable != null && !string.IsNullOrEmpty(format))
                return formattable.ToString(format, CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static object DisplayText(DataGridViewComboBoxColumn combo, object value)
        {
            IEnumerable items = combo.DataSource is IListSource ? ((IListSource)combo.DataSource).GetList() : combo.DataSource as IEnumerable;
            if (items == null || string.IsNullOrEmpty(combo.ValueMember))
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                PropertyDescriptor valueProperty = properties.Find(combo.ValueMember, true);
                if (valueProperty == null || !Equals(Convert.ToString(valueProperty.GetValue(item), CultureInfo.InvariantCulture), Convert.ToString(value, CultureInfo.InvariantCulture)))
                    continue;
                PropertyDescriptor displayProperty = string.IsNullOrEmpty(combo.DisplayMember) ? null : properties.Find(combo.DisplayMember, true);
                return Convert.ToString(displayProperty != null ? displayProperty.GetValue(item) : item, CultureInfo.CurrentCulture);
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
