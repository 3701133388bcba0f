using System;
using System.IO;
using System.Xml.Linq;

namespace subiekt2sklep
{
    /// <summary>
    /// Sprawdza plik .config (np. kopię .default ustawień użytkownika), zanim zostanie użyty.
    /// </summary>
    internal static class CheckConfig
    {
        /// <summary>
        /// true, gdy plik istnieje i jest poprawnym XML z elementem głównym configuration.
        /// </summary>
        public static bool checkFile(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return false;
            try
            {
                XDocument doc = XDocument.Load(path);
                return doc.Root != null && doc.Root.Name.LocalName == "configuration";
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
