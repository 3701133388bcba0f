using System;
using System.Collections.Generic;
using System.Linq;

namespace emoToolKit.objekty.Excel
{
    /// <summary>Stany minimalne produktów wczytane z pliku.</summary>
    public class StanMinimalny
    {
        public class Item
        {
            public string Symbol { get; set; }
            public string StanMinimalny { get; set; }
        }
    }

    public static class ImportCSV
    {
        /// <summary>
        /// Czyta plik (csv albo xlsx) z kolumnami: symbol, stan minimalny. Wiersz nagłówka
        /// (druga kolumna nie jest liczbą) jest pomijany, tak jak wiersze bez symbolu.
        /// Błąd odczytu pliku daje pustą listę i opis w errMsg.
        /// </summary>
        public static List<StanMinimalny.Item> PrzetworzStanMinimalny(string file, ref string errMsg)
        {
            var result = new List<StanMinimalny.Item>();
            try
            {
                List<string[]> rows = file.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase)
                    ? ReportHelper.ImportData(file).Select(r => r.RecordValue.Select(v => v.Value).ToArray()).ToList()
                    : CsvFile.ReadRows(file);
                for (int i = 0; i < rows.Count; i++)
                {
                    string[] row = rows[i];
                    if (row.Length < 2 || string.IsNullOrWhiteSpace(row[0]))
                        continue;
                    string stan = (row[1] ?? string.Empty).Trim();
                    if (i == 0 && !decimal.TryParse(stan.Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out _))
                        continue;
                    result.Add(new StanMinimalny.Item { Symbol = row[0].Trim(), StanMinimalny = stan.Replace(',', '.') });
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            return result;
        }
    }
}
