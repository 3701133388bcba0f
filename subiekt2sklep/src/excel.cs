/*
 * Exports product and delivery lists to .xlsx files with the Open XML SDK.
 * CreateSpreadsheetWorkbook builds a new workbook holding one empty named worksheet. Save and
 * SaveStany then reopen such a file for editing and write into the first worksheet's SheetData: a
 * header row at row 1, then one row per list item from row 2 onward. Save writes Dostawa records
 * in fourteen text columns, while SaveStany filters ProductViewModel records by stock and writes
 * ten columns, two of them numeric. Both writers open an existing file, so a workbook from
 * CreateSpreadsheetWorkbook, or an equivalent empty sheet, must exist first.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using lormeVan.Get.Produkty;
using lormeVan.Set.Zamowienia;
using emoToolKit.objekty;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;


namespace subiekt2sklep
{
    /// <summary>
    /// Holds only static methods; calls share no state except the file on disk.
    /// </summary>
    public class excel
    {
        /// <summary>
        /// Creates a workbook file at filepath with a single worksheet named arkusz and an empty
        /// SheetData, which is the element Save and SaveStany later append rows to.
        /// </summary>
        public static void CreateSpreadsheetWorkbook(string filepath, string arkusz, List<Dostawa> zamowienia)
        {
            SpreadsheetDocument spreadsheetDocument = SpreadsheetDocument.Create(filepath, SpreadsheetDocumentType.Workbook);
            WorkbookPart workbookPart = spreadsheetDocument.AddWorkbookPart();
            workbookPart.Workbook = new Workbook();

            WorksheetPart worksheetPart1 = workbookPart.AddNewPart<WorksheetPart>();
            // The empty SheetData is needed because both writers fetch it with
            // GetFirstChild<SheetData>() and append rows to it directly.
            worksheetPart1.Worksheet = new Worksheet(new SheetData());

            Sheets sheets = spreadsheetDocument.WorkbookPart.Workbook.AppendChild(new Sheets());
            // The Sheet entry links the tab name to the worksheet part through its relationship
            // id; SheetId 1 is the only sheet in the workbook.
            Sheet sheet1 = new Sheet() { Id = spreadsheetDocument.WorkbookPart.GetIdOfPart(worksheetPart1), SheetId = 1, Name = arkusz };

            sheets.Append(sheet1);

            // Saving writes the sheet list into the workbook part before Close finishes the
            // package.
            workbookPart.Workbook.Save();

            spreadsheetDocument.Close();
        }
        /// <summary>
        /// Appends the Dostawa list to the first worksheet of an existing file, keeping the list's
        /// order. Every cell, numeric fields included, is stored as a string with
        /// CellValues.String, and its text is passed through zleZnaki.XmlString.
        /// </summary>
        public static void Save(string filepath, List<Dostawa> products)
        {
            using (SpreadsheetDocument spreadSheet = SpreadsheetDocument.Open(filepath, true))
            {
                string message = String.Empty;
                // A failure while building rows is caught, and the worksheet is still saved below,
                // so rows appended before the failing item stay in the file.
                try
                {
                    Row row = new Row() { RowIndex = 1 };

                    // These labels fix the column order A to N that each data row below repeats;
                    // the trailing spaces in some labels end up in the cell text.
                    row.AppendChild(new Cell { CellReference = "A1", CellValue = new CellValue("Dostawca "), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "B1", CellValue = new CellValue("Rodzaj "), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "C1", CellValue = new CellValue("Symbol"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "D1", CellValue = new CellValue("Symbol dostawcy"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "E1", CellValue = new CellValue("EAN"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "F1", CellValue = new CellValue("Nazwa"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "G1", CellValue = new CellValue("JM"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "H1", CellValue = new CellValue("Cena zakupu"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "I1", CellValue = new CellValue("VAT ( % )"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "J1", CellValue = new CellValue("Ilość"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "K1", CellValue = new CellValue("Stan"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "L1", CellValue = new CellValue("Rezerwacja"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "M1", CellValue = new CellValue("Wysłane zamówienia"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "N1", CellValue = new CellValue("Wymagane"), DataType = new EnumValue<CellValues>(CellValues.String) });

                    // Takes the first worksheet part's SheetData; in the single-sheet workbook
                    // from CreateSpreadsheetWorkbook, that is the sheet named arkusz.
                    SheetData sheetData = spreadSheet.WorkbookPart.WorksheetParts.First().Worksheet.GetFirstChild<SheetData>();
                    sheetData.AppendChild(row);

                    // Row numbers and cell references share this counter, so the third item gets
                    // index 4 and cells A4 to N4.
                    UInt32 index = 2;

                    foreach (Dostawa item in products)
                    {
                        row = new Row() { RowIndex = index };

                        row.AppendChild(new Cell { CellReference = $"A{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Dostawca)), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"B{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Rodzaj.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"C{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Symbol)), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"D{index}", CellValue = new CellValue(zleZnaki.XmlString(item.SymbolDostawcy)), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"E{index}", CellValue = new CellValue(zleZnaki.XmlString(item.EAN)), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"F{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Nazwa)), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"G{index}", CellValue = new CellValue(zleZnaki.XmlString(item.JM.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                        // The purchase price is formatted with the current culture, and then every
                        // '.' becomes ','. A value formatted as "12.5" is written as "12,5", while
                        // a culture that already uses a comma leaves the text unchanged.
                        row.AppendChild(new Cell { CellReference = $"H{index}", CellValue = new CellValue(zleZnaki.XmlString(item.CenaZakupu.ToString().Replace('.', ','))), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"I{index}", CellValue = new CellValue(zleZnaki.XmlString(item.VATStawka.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"J{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Ilosc.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"K{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Stan.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"L{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Rezerwacja.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"M{index}", CellValue = new CellValue(zleZnaki.XmlString(item.WyslaneZamowienia.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                        row.AppendChild(new Cell { CellReference = $"N{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Wymagane.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });

                        sheetData.AppendChild(row);
                        index++;
                    }
                }
                catch (Exception ex)
                {
                    message = ex.Message;
                }

                // Runs whether or not the loop threw, writing the worksheet XML back into the
                // package before Close.
                spreadSheet.WorkbookPart.WorksheetParts.First().Worksheet.Save();
                spreadSheet.Close();
            }
        }

        /// <summary>
        /// Writes a stock list into the first worksheet of an existing file and chooses products by
        /// Stan: with dostepne true, only those with Stan above zero; otherwise, only those with
        /// Stan exactly zero. errMsg is empty on success. Otherwise it holds the message of the
        /// last exception caught, whether from opening the file, from the header or from a single
        /// product.
        /// </summary>
        public static void SaveStany(string filepath, List<ProductViewModel> products, bool dostepne, out string errMsg)
        {
            try
            {
                errMsg = string.Empty;
                using (SpreadsheetDocument spreadSheet = SpreadsheetDocument.Open(filepath, true))
                {
                    Row row = new Row() { RowIndex = 1 };

                    // Ten header cells fix columns A to J; column H is labelled Cena but receives
                    // CenaZakupu below.
                    row.AppendChild(new Cell { CellReference = "A1", CellValue = new CellValue("Nr dostawcy"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "B1", CellValue = new CellValue("Producent "), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "C1", CellValue = new CellValue("Symbol handlowy"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "D1", CellValue = new CellValue("Baner"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "E1", CellValue = new CellValue("Ilość"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "F1", CellValue = new CellValue("Opis"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "G1", CellValue = new CellValue("Cena netto"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "H1", CellValue = new CellValue("Cena"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "I1", CellValue = new CellValue("Symbol"), DataType = new EnumValue<CellValues>(CellValues.String) });
                    row.AppendChild(new Cell { CellReference = "J1", CellValue = new CellValue("Nazwa"), DataType = new EnumValue<CellValues>(CellValues.String) });

                    SheetData sheetData = spreadSheet.WorkbookPart.WorksheetParts.First().Worksheet.GetFirstChild<SheetData>();
                    sheetData.AppendChild(row);

                    List<ProductViewModel> dane = new List<ProductViewModel>();
                    UInt32 index = 2;
                    if (dostepne)
                    {
                        // A product with negative Stan passes neither filter. For Stan values 3, 0
                        // and -2, dostepne true keeps only 3, false keeps only 0, and -2 is never
                        // written.
                        dane = products.Where(x => x.Stan > 0).ToList();
                    }
                    else
                    {
                        dane = products.Where(x => x.Stan == 0).ToList();
                    }

                    foreach (ProductViewModel item in dane)
                    {
                        // Each product has its own try, so one failing product does not stop the
                        // rest. index is incremented only after the row is appended, so the next
                        // product reuses the number and the sheet has no gap.
                        try
                        {
                            row = new Row() { RowIndex = index };

                            row.AppendChild(new Cell { CellReference = $"A{index}", CellValue = new CellValue(zleZnaki.XmlString(item.NumerDostawcy == null ? String.Empty : item.NumerDostawcy.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                            row.AppendChild(new Cell { CellReference = $"B{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Producent == null ? String.Empty : item.Producent.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                            // Columns C and D are always written as empty text.
                            row.AppendChild(new Cell { CellReference = $"C{index}", CellValue = new CellValue(zleZnaki.XmlString(string.Empty)), DataType = new EnumValue<CellValues>(CellValues.String) });
                            row.AppendChild(new Cell { CellReference = $"D{index}", CellValue = new CellValue(zleZnaki.XmlString(string.Empty)), DataType = new EnumValue<CellValues>(CellValues.String) });
                            decimal ilosc = 0;
                            // Stan is converted to decimal by formatting it and parsing it back in
                            // the current culture; if parsing fails, ilosc stays 0.
                            decimal.TryParse(item.Stan.ToString(), out ilosc);
                            // Rounded to whole units with Math.Round's default to-even rule, so
                            // 4.6 gives 5 and 2.5 gives 2, and stored as a Number cell.
                            row.AppendChild(new Cell { CellReference = $"E{index}", CellValue = new CellValue(Math.Round(ilosc, 0).ToString()), DataType = new EnumValue<CellValues>(CellValues.Number) });
                            row.AppendChild(new Cell { CellReference = $"F{index}", CellValue = new CellValue(zleZnaki.XmlString(item.OpisDostepnosci == null ? String.Empty : item.OpisDostepnosci.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                            // Prices use the invariant culture so the cell text has a '.' decimal
                            // point, as a Number cell expects, unlike the comma written by Save; a
                            // missing value gives empty text.
                            row.AppendChild(new Cell { CellReference = $"G{index}", CellValue = new CellValue(zleZnaki.XmlString(!item.Netto.HasValue ? String.Empty : item.Netto.Value.ToString(CultureInfo.InvariantCulture))), DataType = new EnumValue<CellValues>(CellValues.Number) });
                            row.AppendChild(new Cell { CellReference = $"H{index}", CellValue = new CellValue(zleZnaki.XmlString(!item.CenaZakupu.HasValue ? String.Empty : item.CenaZakupu.Value.ToString(CultureInfo.InvariantCulture))), DataType = new EnumValue<CellValues>(CellValues.Number) });
                            // If Symbol.ToString() throws, the catch below records the message and
                            // this product gets no row.
                            row.AppendChild(new Cell { CellReference = $"I{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Symbol.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });
                            row.AppendChild(new Cell { CellReference = $"J{index}", CellValue = new CellValue(zleZnaki.XmlString(item.Nazwa == null ? String.Empty : item.Nazwa.ToString())), DataType = new EnumValue<CellValues>(CellValues.String) });

                            sheetData.AppendChild(row);
                            index++;
                        }
                        catch (Exception ex)
                        {
                            // Overwrites errMsg, so after several failing products only the last
                            // message remains.
                            errMsg = ex.Message;

                        }
                    }
                    // Saves the worksheet even when some products failed, so every appended row is
                    // kept.
                    spreadSheet.WorkbookPart.WorksheetParts.First().Worksheet.Save();
                    spreadSheet.Close();
                }
            }
            catch (Exception ex)
            {
                // Reached when opening the file, filtering the list, writing the header or saving
                // fails; errMsg then carries that message.
                errMsg = ex.Message;
            }
        }
    }
}
