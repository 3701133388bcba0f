using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;

namespace emoToolKit.ExtensionMethods
{
    /// <summary>Metody rozszerzające używane przez formatki programu.</summary>
    public static class ExtensionMethods
    {
        /// <summary>Dzieli listę na kolejne części po najwyżej chunkSize elementów.</summary>
        public static List<List<T>> ChunkBy<T>(this List<T> source, int chunkSize)
        {
            var result = new List<List<T>>();
            for (int i = 0; i < source.Count; i += chunkSize)
                result.Add(source.GetRange(i, Math.Min(chunkSize, source.Count - i)));
            return result;
        }

        /// <summary>Czas w milisekundach jako tekst "hh:mm:ss.fff" (z dniami, gdy przekracza dobę).</summary>
        public static string GetTime(this long milliseconds)
        {
            var ts = TimeSpan.FromMilliseconds(milliseconds);
            return ts.Days > 0 ? ts.ToString(@"d\.hh\:mm\:ss\.fff") : ts.ToString(@"hh\:mm\:ss\.fff");
        }

        /// <summary>Pierwsza litera wielka, reszta bez zmian.</summary>
        public static string FirstLetterUppercase(this string value)
        {
            if (string.IsNullOrEmpty(value))
                return value;
            return char.ToUpper(value[0]) + value.Substring(1);
        }

        /// <summary>Skrót SHA1 tekstu (UTF-8) zapisany szesnastkowo małymi literami.</summary>
        public static string SHA1(this string value)
        {
            using (var sha = System.Security.Cryptography.SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }
    }

    /// <summary>Odczyty informacji o bazach danych.</summary>
    public static class DatabaseQueryExtensions
    {
        /// <summary>Rozmiar plików danych bazy o tej nazwie, np. "12.25 MB"; pusty tekst, gdy odczyt się nie uda.</summary>
        public static string GetDatabaseSize(this string database, string connString)
        {
            try
            {
                using (var con = new SqlConnection(connString))
                using (var cmd = new SqlCommand("SELECT SUM(CAST(size AS bigint)) * 8.0 / 1024 FROM sys.master_files WHERE database_id = DB_ID(@db) AND type = 0", con))
                {
                    cmd.Parameters.AddWithValue("@db", database ?? string.Empty);
                    con.Open();
                    var value = cmd.ExecuteScalar();
                    if (value == null || value == DBNull.Value)
                        return string.Empty;
                    return Convert.ToDecimal(value).ToString("0.00", CultureInfo.InvariantCulture) + " MB";
                }
            }
            catch
            {
                return string.Empty;
            }
        }
    
        /// <summary>
        /// Wersja programu ERP zapisana w jego bazie. Żadna część projektu nie wskazuje, gdzie programy ERP
        /// trzymają swoją wersję, więc wynik jest pusty (pole w oknie "Wersja" zostaje puste).
        /// </summary>
        public static string GetERPVersion(this string database, string connString, int idProgramu)
        {
            return string.Empty;
        }
    }
}
