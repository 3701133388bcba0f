using System.Data.SqlClient;
using System.IO;
using System.Net;
using bralaVik.Rejestry.Helpers;

namespace emoToolKit.objekty
{
    public static class a2c_zdjecia
    {
        /// <summary>
        /// Ścieżka pliku zdjęcia produktu w programie magazynowym (A2C). Nazwa pliku plik (gdy pusta:
        /// "id.jpg") jest łączona z katalogiem zdjęć z ustawień programu: wartość "Path" w rejestrze
        /// rejProdukty albo, gdy jej nie ma, w rejUstawienia (ustawienie appSetting w bazie baza).
        /// Ścieżka bezwzględna w plik jest zwracana bez zmian.
        /// </summary>
        public static string GetProduktFile(string id, string plik, int dostawca, string symbol, int appSetting, string partNo,
            string baza, string connStr, string programName, string rejProdukty, string rejUstawienia, string rejLogowanie)
        {
            string nazwa = string.IsNullOrWhiteSpace(plik) ? id + ".jpg" : plik.Trim();
            if (Path.IsPathRooted(nazwa))
                return nazwa;
            string katalog;
            using (var conn = new SqlConnection(connStr))
            {
                katalog = HelpersRejestry.Get(conn, baza, appSetting, rejProdukty, "Path", false);
                if (string.IsNullOrWhiteSpace(katalog))
                    katalog = HelpersRejestry.Get(conn, baza, appSetting, rejUstawienia, "Path", false);
            }
            return string.IsNullOrWhiteSpace(katalog) ? nazwa : Path.Combine(katalog, nazwa);
        }

        /// <summary>
        /// Pobiera zdjęcie spod adresu. Zwraca null, gdy nie udało się go pobrać.
        /// </summary>
        public static byte[] GetByteHTTP(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
                return null;
            try
            {
                using (var client = new WebClient())
                    return client.DownloadData(url);
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
