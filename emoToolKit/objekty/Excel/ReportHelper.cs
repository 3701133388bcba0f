/*
 * Turns xlsx and delimited text files into rows of strings and writes lists of objects back out as
 * xlsx or semicolon-separated text. ImportData picks XlsxRows or CsvFile.ReadRows by extension and
 * pairs each value with its header from the first row. SaveRaport builds a header row from
 * property names and one string row per item, then writes through WriteXlsx or CsvFile.Quote.
 * Split and Quote share the doubled-quote convention, so a value containing a semicolon or quote
 * reads back intact.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace emoToolKit.objekty.Excel
{
    /// <summary>Odczyt plików z danymi (xlsx, csv) i zapis raportów do plików.</summary>
    public static class ReportHelper
    {
        /// <summary>Jeden wiersz pliku: wartości kolumn nazwane nagłówkami z pierwszego wiersza.</summary>
        public class Import
        {
            public List<Record> RecordValue { get; set; } = new List<Record>();
        }

        public class Record
        {
            public string name { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Czyta plik xlsx (pierwszy arkusz) albo tekstowy (csv, separator ; , lub tabulator).
        /// Pierwszy wiersz to nagłówki; każdy dalszy wiersz daje jeden Import.
        /// </summary>
        public static List<Import> ImportData(string path)
        {
            List<string[]> rows = string.Equals(Path.GetExtension(path), ".xlsx", StringComparison.OrdinalIgnoreCase)
                ? XlsxRows(path)
                : CsvFile.ReadRows(path);
            var result = new List<Import>();
            if (rows.Count == 0)
                return result;
            string[] headers = rows[0];
            foreach (string[] row in rows.Skip(1))
            {
                // Rows where every cell is blank are skipped, so trailing empty lines in a csv
                // produce no records.
                if (row.All(string.IsNullOrWhiteSpace))
                    continue;
                var import = new Import();
                // Column count is fixed by the header row: a shorter row gets null for missing
                // columns and a longer row's extra values are dropped.
                for (int i = 0; i < headers.Length; i++)
                    import.RecordValue.Add(new Record { name = headers[i], Value = i < row.Length ? row[i] : null });
                result.Add(import);
            }
            return result;
        }

        /// <summary>
        /// Zapisuje dane do pliku path: xlsx (arkusz o nazwie title) albo csv (inne rozszerzenia).
        /// Kolumny to publiczne właściwości typu el, w ich kolejności.
        /// </summary>
        public static void SaveRaport<T>(string path, string title, List<T> data, Type el)
        {
            // A null el falls back to T; passing a base type or interface of T limits the columns
            // to its properties.
            PropertyInfo[] props = (el ?? typeof(T)).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            var rows = new List<string[]> { props.Select(p => p.Name).ToArray() };
            foreach (T item in data ?? new List<T>())
                rows.Add(props.Select(p => Convert.ToString(p.GetValue(item), System.Globalization.CultureInfo.CurrentCulture) ?? string.Empty).ToArray());

            if (string.Equals(Path.GetExtension(path), ".xlsx", StringComparison.OrdinalIgnoreCase))
                WriteXlsx(path, title, rows);
            else
                File.WriteAllLines(path, rows.Select(r => string.Join(";", r.Select(CsvFile.Quote))), Encoding.UTF8);
        }

        private static List<string[]> XlsxRows(string path)
        {
            var result = new List<string[]>();
            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(path, false))
            {
                WorkbookPart wb = doc.WorkbookPart;
                // Only the first sheet in workbook order is read; a workbook without sheets gives
                // no rows.
                Sheet sheet = wb.Workbook.Descendants<Sheet>().FirstOrDefault();
                if (sheet == null)
                    return result;
                var ws = (WorksheetPart)wb.GetPartById(sheet.Id);
                SharedStringTable shared = wb.SharedStringTablePart?.SharedStringTable;
                foreach (Row row in ws.Worksheet.Descendants<Row>())
                {
                    var cells = new List<string>();
                    foreach (Cell cell in row.Elements<Cell>())
                    {
                        int col = ColumnIndex(cell.CellReference?.Value);
                        // Empty cells are omitted from the sheet XML, so gaps are filled from the
                        // reference: cells B1 and D1 give ["", B, "", D]. A cell without a
                        // reference (col -1) is appended at the end.
                        while (col >= 0 && cells.Count < col)
                            cells.Add(string.Empty);
                        cells.Add(CellText(cell, shared));
                    }
                    result.Add(cells.ToArray());
                }
            }
            return result;
        }

        private static string CellText(Cell cell, SharedStringTable shared)
        {
            // For shared strings the stored value is an index into the shared table; other cell
            // types come back as their raw stored text.
            string value = cell.CellValue?.Text ?? cell.InnerText;
            if (cell.DataType != null && cell.DataType.Value == CellValues.SharedString && shared != null && int.TryParse(value, out int idx))
                return shared.ElementAt(idx).InnerText;
            return value;
        }

        /// <summary>Indeks kolumny (od 0) z adresu komórki, np. "C5" daje 2; -1 bez adresu.</summary>
        private static int ColumnIndex(string reference)
        {
            if (string.IsNullOrEmpty(reference))
                return -1;
            int index = 0;
            // Letters are read as base-26 with A=1: "AB12" gives 1*26+2 = 28, returned as 27.
            foreach (char c in reference.TakeWhile(char.IsLetter))
                index = index * 26 + (char.ToUpperInvariant(c) - 'A' + 1);
            return index - 1;
        }

        private static void WriteXlsx(string path, string title, List<string[]> rows)
        {
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(path, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook();
                WorksheetPart ws = wb.AddNewPart<WorksheetPart>();
                var sheetData = new SheetData();
                ws.Worksheet = new Worksheet(sheetData);
                foreach (string[] r in rows)
                {
                    var row = new Row();
                    foreach (string v in r)
                        row.Append(new Cell { DataType = CellValues.InlineString, InlineString = new InlineString(new Text(v ?? string.Empty)) });
                    sheetData.Append(row);
                }
                string name = string.IsNullOrWhiteSpace(title) ? "Raport" : title;
                // Excel limits sheet names to 31 characters; a longer title is cut to its first
                // 31.
                if (name.Length > 31)
                    name = name.Substring(0, 31);
                wb.Workbook.AppendChild(new Sheets(new Sheet { Id = wb.GetIdOfPart(ws), SheetId = 1, Name = name }));
                wb.Workbook.Save();
            }
        }
    }

    /// <summary>Odczyt plików tekstowych z kolumnami (csv).</summary>
    internal static class CsvFile
    {
        /// <summary>Wiersze pliku; separator (; , albo tabulator) wybierany z pierwszego wiersza; obsługuje cudzysłowy.</summary>
        public static List<string[]> ReadRows(string path)
        {
            // The whole file is read as UTF-8 and split into lines first, so a quoted value cannot
            // span lines.
            string[] lines = File.ReadAllLines(path, Encoding.UTF8);
            var result = new List<string[]>();
            if (lines.Length == 0)
                return result;
            // The separator is whichever of ';', tab and ',' occurs most in the first line; the
            // stable sort breaks ties in that order, so "a,b;c" and a line with none both use ';'.
            char sep = new[] { ';', '\t', ',' }.OrderByDescending(c => lines[0].Count(x => x == c)).First();
            foreach (string line in lines)
                result.Add(Split(line, sep));
            return result;
        }

        public static string[] Split(string line, char sep)
        {
            var fields = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    // Inside quotes a doubled quote is one literal quote; a single quote ends the
                    // quoted part.
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else sb.Append(c);
                }
                else if (c == '"') quoted = true;
                else if (c == sep) { fields.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(c);
            }
            // The last field is added after the loop, so an empty line gives one empty field and a
            // trailing separator adds a final empty one.
            fields.Add(sb.ToString());
            return fields.ToArray();
        }

        public static string Quote(string value)
        {
            value = value ?? string.Empty;
            // Only ';', quotes and line breaks force quoting, matching the ';' separator
            // SaveRaport writes; commas stay unquoted.
            return value.IndexOfAny(new[] { ';', '"', '\n', '\r' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
    }
}
