using System.Collections.Generic;
using Newtonsoft.Json;

namespace emoToolKit.objekty.Import.File
{
    /// <summary>
    /// Szablon importu dokumentów z plików: które pliki (filter_dir), wartości domyślne dokumentu
    /// i mapowanie kolumn pliku na pola dokumentu (maps).
    /// </summary>
    public class Templates
    {
        public string filter_dir { get; set; }
        public string default_payment { get; set; }
        public string default_currency { get; set; }
        public string invoice_usertypename { get; set; }
        public List<Map> maps { get; set; } = new List<Map>();
    }

    /// <summary>
    /// Mapowanie: line to nazwa pola dokumentu (albo items(pole) dla pozycji), Mapping to nazwa
    /// kolumny pliku; convertTo/format opisują zamianę wartości (np. "unixtimestamp").
    /// </summary>
    public class Map
    {
        public string line { get; set; }
        public string Mapping { get; set; }
        public string convertTo { get; set; }
        public string format { get; set; }
    }

    public static class ImportFile
    {
        /// <summary>Odczytuje listę szablonów z tekstu JSON (plik template.json).</summary>
        public static List<Templates> ReadTemplates(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return new List<Templates>();
            return JsonConvert.DeserializeObject<List<Templates>>(json) ?? new List<Templates>();
        }
    }
}
