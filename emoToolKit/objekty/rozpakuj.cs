using System.IO;
using System.IO.Compression;

namespace emoToolKit.objekty
{
    public static class rozpakuj
    {
        /// <summary>
        /// Rozpakowuje archiwum ZIP plik do katalogu katalog (tworzy go, gdy go nie ma).
        /// Istniejące pliki o tych samych nazwach są zastępowane.
        /// </summary>
        public static void Rozpakuj(string katalog, string plik)
        {
            Directory.CreateDirectory(katalog);
            string root = Path.GetFullPath(katalog);
            using (ZipArchive archive = ZipFile.OpenRead(plik))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.GetFullPath(Path.Combine(root, entry.FullName));
                    if (!target.StartsWith(root))
                        continue;
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
