/*
 * Shared helpers and data shapes for the shipping windows. Label files live in a print directory
 * under a per-folder path in common application data. SaveFile writes them by identifier and
 * PrintFile reads them back, with .btg as the default extension. AddShowServices supplies a
 * fragment for the pack-item query's kind list. The nested classes carry flags, items to pack,
 * packages and parcel numbers to record against documents.
 */
using System;
using System.IO;

namespace emoToolKit.Parcel.Formatki
{
    /// <summary>
    /// Wspólne elementy okien wysyłek: pliki etykiet, flagi, pozycje do spakowania, paczki i wiersze zamówień.
    /// </summary>
    public class UniversalControl
    {
        /// <summary>Katalog etykiet: %ProgramData%\emo\&lt;folder&gt;\print.</summary>
        private static string LabelFolder(string folder)
        {
            // A null folder adds an empty segment, which Path.Combine skips, giving
            // %ProgramData%\emo\print.
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "emo", folder ?? string.Empty, "print");
            // CreateDirectory does nothing if the directory already exists, so every read and
            // write can call this first.
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Odczytuje zapisaną etykietę "&lt;identyfikator&gt;.*"; null, gdy jej nie ma.</summary>
        public static byte[] PrintFile(string folder, long identyfikator)
        {
            // Converts the long to text, so 123 looks for 123.btg, the same file as the string
            // overload.
            return PrintFile(folder, identyfikator.ToString());
        }

        public static byte[] PrintFile(string folder, string identyfikator)
        {
            try
            {
                string dir = LabelFolder(folder);
                // .btg is checked first because SaveFile uses it when no extension is given.
                string file = Path.Combine(dir, identyfikator + ".btg");
                if (!File.Exists(file))
                {
                    // Falls back to any extension. If several files match, GetFiles does not
                    // guarantee which one comes first.
                    var other = Directory.GetFiles(dir, identyfikator + ".*");
                    file = other.Length > 0 ? other[0] : null;
                }
                // Returns null when no file matches.
                return file == null ? null : File.ReadAllBytes(file);
            }
            catch (Exception)
            {
                // Any IO failure, including a folder that cannot be created, is reported as null,
                // the same as a missing label.
                return null;
            }
        }

        /// <summary>Zapisuje etykietę jako "&lt;identyfikator&gt;.&lt;rozszerzenie&gt;" (domyślnie .btg).</summary>
        public static void SaveFile(string folder, byte[] content, long identyfikator, string extension = null)
        {
            SaveFile(folder, content, identyfikator.ToString(), extension);
        }

        public static void SaveFile(string folder, byte[] content, string identyfikator, string extension = null)
        {
            // The extension may be given with or without a leading dot, so ".pdf" and "pdf" both
            // give "<id>.pdf". A null or blank extension gives "btg".
            string ext = string.IsNullOrWhiteSpace(extension) ? "btg" : extension.TrimStart('.');
            // Overwrites an existing label of the same name, and null content writes an empty
            // file. Unlike PrintFile, exceptions here reach the caller.
            File.WriteAllBytes(Path.Combine(LabelFolder(folder), identyfikator + "." + ext), content ?? new byte[0]);
        }

        /// <summary>
        /// Rodzaj pozycji dokładany do listy rodzajów pakowania (Subiekt GT / Navireo: usługi, rodzaj 2),
        /// dopisywany po przecinku w "in (1,8{2})" zapytania PakowanieItem. Dla pozostałych programów pusty.
        /// </summary>
        public static string AddShowServices(int idProgramu)
        {
            // Program ids 1 and 6 get ",2", turning "in (1,8{2})" into "in (1,8,2)". Every other
            // id gives "in (1,8)".
            return idProgramu == 1 || idProgramu == 6 ? ",2" : string.Empty;
        }

        public class Flag
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>Pozycja zamówienia do spakowania (wynik zapytania pozycji).</summary>
        public class ItemPack
        {
            public int? Id { get; set; }
            public int OrderID { get; set; }
            public string Name { get; set; }
            public string SKU { get; set; }
            public string Code { get; set; }
            public string EAN { get; set; }
            public string ISBN { get; set; }
            public string MPN { get; set; }
            public string Ean128 { get; set; }
            /// <summary>Dodatkowe kody EAN rozdzielone średnikami.</summary>
            public string ExtraEANs { get; set; } = string.Empty;
            public decimal Qty { get; set; }
            public decimal QtyIn { get; set; }
            public bool CheckPack { get; set; }
            public bool Pack { get; set; }
            public int IsItemService { get; set; }
            public int IsLocation { get; set; }
            public string Location { get; set; }
            public decimal? Weight { get; set; }
            public decimal? Height { get; set; }
            public decimal? Width { get; set; }
            public decimal? Length { get; set; }
            public byte[] Image { get; set; }
            public System.Drawing.Image Thumbnail { get; set; }
            public System.Drawing.Image Icon { get; set; }
        }

        /// <summary>Paczka przesyłki zamówienia (rozmiar w cm, waga w kg).</summary>
        public class PackagePack
        {
            public int OrderID { get; set; }
            public int IdPackage { get; set; }
            public string TypePackage { get; set; }
            public string SKUPackage { get; set; }
            public decimal Amount { get; set; }
            public decimal Height { get; set; }
            public decimal Width { get; set; }
            public decimal Length { get; set; }
            public decimal Weight { get; set; }
        }

        /// <summary>Numer paczki do zapisania przy dokumencie ERP.</summary>
        public class SetPaczka
        {
            public int DokId { get; set; }
            public string NumerPaczki { get; set; }
            public int IdProgramu { get; set; }
            public string Dostawca { get; set; }
        }
    }
}
