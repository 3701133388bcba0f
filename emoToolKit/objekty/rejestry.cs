using System.Collections.Concurrent;
using System.Data.SqlClient;
using bralaVik.Rejestry.Helpers;

namespace emoToolKit.objekty
{
    /// <summary>
    /// Odczyt pojedynczych ustawień z tabeli sklepy_ustawienia. Odczytane wartości są pamiętane;
    /// ustawienie Reload = true (np. przy zmianie sklepu) każe odczytać je ponownie z bazy.
    /// </summary>
    public static class rejestry
    {
        private static readonly ConcurrentDictionary<string, string> cache = new ConcurrentDictionary<string, string>();

        private static bool reload;

        public static bool Reload
        {
            get { return reload; }
            set
            {
                reload = value;
                if (value)
                    cache.Clear();
            }
        }

        /// <summary>
        /// Wartość ustawienia nazwa w ścieżce sciezka dla ustawienia sklepu idUstawienia
        /// (koduj: wartość zapisana szyfrem). Pusty tekst, gdy jej nie ma.
        /// </summary>
        public static string GetRejestry(int idUstawienia, string sciezka, string nazwa, bool koduj, string connStr)
        {
            if (reload)
            {
                cache.Clear();
                reload = false;
            }
            string key = string.Join("|", idUstawienia, sciezka, nazwa, koduj, connStr);
            if (cache.TryGetValue(key, out string value))
                return value;

            using (var conn = new SqlConnection(connStr))
            {
                value = HelpersRejestry.Get(conn, conn.Database, idUstawienia, sciezka, nazwa, koduj);
            }
            // Puste wartości (brak wpisu albo błąd odczytu) nie są pamiętane.
            if (!string.IsNullOrEmpty(value))
                cache[key] = value;
            return value;
        }
    }
}
