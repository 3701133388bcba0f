using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace subiekt2sklep
{
    /// <summary>
    /// Plik z parametrem połączenia chronionym dla bieżącego użytkownika (ProtectedData, klucz jako dodatkowa entropia)
    /// w katalogu danych programu (CommonApplicationData\calmeRel), zapisywany po pierwszym udanym połączeniu.
    /// </summary>
    internal static class ProtectedConnStrFile
    {
        private static string Sciezka(string nazwa)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "calmeRel", nazwa);
        }

        public static bool Exists(string nazwa)
        {
            return File.Exists(Sciezka(nazwa));
        }

        /// <summary>Zapisuje connStr chroniony kluczem klucz; istniejący plik zastępuje.</summary>
        public static void Save(string nazwa, string connStr, string klucz)
        {
            string plik = Sciezka(nazwa);
            Directory.CreateDirectory(Path.GetDirectoryName(plik));
            byte[] dane = ProtectedData.Protect(Encoding.UTF8.GetBytes(connStr ?? string.Empty), Encoding.UTF8.GetBytes(klucz ?? string.Empty), DataProtectionScope.CurrentUser);
            File.WriteAllBytes(plik, dane);
        }
    }
}
