using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport;

namespace emoToolKit.objekty
{
    /// <summary>
    /// Klient usługi licencji producenta: data ważności licencji, adres webserwisu sklepu, wersje
    /// programu, skrypty aktualizacji bazy i instalatory, potwierdzenia BWS, zgłoszenia błędów.
    /// Adres usługi daje ustawienie aplikacji "LicencjeSerwis". Gdy go nie ma albo usługa nie
    /// odpowiada poprawnie, sprawdzenie licencji kończy się odmową (wyjątek LicencjaException);
    /// żadna zapisana data ani klucz tego nie zastępują.
    /// </summary>
    public class licencje
    {
        public class LicencjaException : Exception
        {
            public LicencjaException(string message) : base(message) { }
        }

        /// <summary>Dokument BWS do potwierdzenia w partii.</summary>
        public class BulkDocument
        {
            public string ApiKey { get; set; }
            public string DocumentId { get; set; }
            public int TypeDoc { get; set; }
        }

        /// <summary>Wynik potwierdzenia jednego dokumentu partii; Error: usługa nie zna dokumentu.</summary>
        public class ResultBulk
        {
            public string DocumentId { get; set; }
            public bool Error { get; set; }
        }

        /// <summary>Dokument przekazany z BWS: id dokumentu i jego stan w BWS.</summary>
        public class BSWDoc
        {
            public string documentID { get; set; }
            public string state { get; set; }
        }

        private class OdpowiedzLicencji
        {
            public string Data { get; set; }
            public string WebSerwis { get; set; }
            public string Wersja { get; set; }
            public string Url { get; set; }
            public string[] SQL { get; set; }
            public bool Error { get; set; }
            public string Message { get; set; }
        }

        private class OdpowiedzBWS
        {
            public bool Error { get; set; }
            public string Message { get; set; }
            public List<ResultBulk> Documents { get; set; }
        }

        public string User { get; set; } = string.Empty;
        public string Pwd { get; set; } = string.Empty;
        public string UserKey { get; set; } = string.Empty;

        /// <summary>Wersja programu lub bazy, dla której pobiera się skrypty albo instalator.</summary>
        public string Wersja { get; set; } = string.Empty;

        /// <summary>Data ważności licencji pobrana z usługi.</summary>
        public DateTime Date { get; private set; } = DateTime.MinValue;

        /// <summary>Adres webserwisu sklepu przypisany do licencji.</summary>
        public string WebSerwis { get; private set; } = string.Empty;

        /// <summary>Skrypty aktualizacji bazy dla Wersja (pusta tablica, gdy ich nie ma).</summary>
        public string[] SQL { get; private set; } = new string[0];

        public string ErrMsg { get; private set; } = string.Empty;

        public licencje()
        {
        }

        public licencje(Licencja licencja)
        {
            if (licencja != null)
            {
                User = licencja.User ?? string.Empty;
                Pwd = licencja.Pwd ?? string.Empty;
            }
        }

        /// <summary>Adres usługi licencji z ustawień aplikacji; pusty, gdy nie ustawiono.</summary>
        public static string Serwis
        {
            get { return (ConfigurationManager.AppSettings["LicencjeSerwis"] ?? string.Empty).Trim(); }
        }

        /// <summary>
        /// Pobiera licencję programu soft: Date i WebSerwis. Gdy usługa odmówi albo nie odpowie,
        /// rzuca LicencjaException i nie zmienia Date.
        /// </summary>
        public void Pobierz(int soft)
        {
            var odp = Zapytaj("licencja", new { User, Pwd, UserKey, Soft = soft });
            Date = ParseData(odp.Data);
            WebSerwis = odp.WebSerwis ?? string.Empty;
        }

        /// <summary>Data, od której licencja programu soft musi być ważna (podaje ją usługa).</summary>
        public static DateTime GetDate(int soft, Licencja licencja)
        {
            var odp = Zapytaj("licencja/data", new { licencja?.User, licencja?.Pwd, Soft = soft });
            return ParseData(odp.Data);
        }

        /// <summary>Najnowsza wersja programu soft; pusty tekst, gdy usługa nie odpowiada.</summary>
        public static string GetVersion(int soft, Licencja licencja)
        {
            try
            {
                return Zapytaj("wersja", new { licencja?.User, licencja?.Pwd, Soft = soft }).Wersja ?? string.Empty;
            }
            catch (LicencjaException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Pobiera skrypty aktualizacji bazy programu soft od wersji Wersja do SQL.
        /// limit: największa liczba skryptów w jednej odpowiedzi. Bez odpowiedzi SQL jest puste.
        /// </summary>
        public void GetWebserwis2(int soft, int limit)
        {
            SQL = new string[0];
            try
            {
                var odp = Zapytaj("aktualizacja", new { User, Pwd, Soft = soft, Wersja, Limit = limit });
                SQL = odp.SQL ?? new string[0];
                if (!string.IsNullOrEmpty(odp.WebSerwis))
                    WebSerwis = odp.WebSerwis;
            }
            catch (LicencjaException ex)
            {
                ErrMsg = ex.Message;
            }
        }

        /// <summary>Adres instalatora wersji Wersja programu soft; bez odpowiedzi rzuca LicencjaException.</summary>
        public string GetInstall(int soft)
        {
            var odp = Zapytaj("instalator", new { User, Pwd, Soft = soft, Wersja });
            if (string.IsNullOrWhiteSpace(odp.Url))
                throw new LicencjaException("Usługa licencji nie podała adresu instalatora.");
            return odp.Url;
        }

        /// <summary>Wysyła zgłoszenie błędu; Error w odpowiedzi, gdy nie zostało przyjęte.</summary>
        public static API.Response SetError(API.Request.Error error)
        {
            try
            {
                var odp = Zapytaj("blad", error);
                return new API.Response { Error = odp.Error, Message = odp.Message ?? string.Empty };
            }
            catch (LicencjaException ex)
            {
                return new API.Response { Error = true, Message = ex.Message };
            }
        }

        /// <summary>Potwierdza w BWS (adres api) przyjęcie dokumentu documentId typu typeDoc.</summary>
        public static bool ConfirmBWS(string api, string documentId, int typeDoc, ref string err)
        {
            return WyslijBWS(api, "api/document/confirm", new { DocumentId = documentId, TypeDoc = typeDoc }, ref err) != null;
        }

        /// <summary>
        /// Potwierdza partię dokumentów; każdy trafia do BWS swojego klucza (ApiKey: adres BWS).
        /// Zwraca wyniki dokumentów; opis błędu w err.
        /// </summary>
        public static List<ResultBulk> ConfirmBWS(List<BulkDocument> documents, ref string err)
        {
            var result = new List<ResultBulk>();
            foreach (var grupa in documents.GroupBy(d => d.ApiKey))
            {
                string e = string.Empty;
                var odp = WyslijBWS(grupa.Key, "api/document/confirm-bulk", grupa.Select(d => new { d.DocumentId, d.TypeDoc }).ToList(), ref e);
                if (odp == null)
                {
                    err = string.IsNullOrEmpty(err) ? e : err + "; " + e;
                    result.AddRange(grupa.Select(d => new ResultBulk { DocumentId = d.DocumentId, Error = true }));
                }
                else if (odp.Documents != null)
                {
                    result.AddRange(odp.Documents);
                }
            }
            return result;
        }

        /// <summary>Przekazuje do BWS stan state dokumentu documentId.</summary>
        public static bool ConfirmStateBWS(string api, string documentId, int typeDoc, string state, ref string err)
        {
            return WyslijBWS(api, "api/document/state", new { DocumentId = documentId, TypeDoc = typeDoc, State = state }, ref err) != null;
        }

        /// <summary>
        /// Dokumenty typu typeDoc z ostatnich days dni oczekujące w BWS (adres api). Przy błędzie
        /// pusta lista i opis w err.
        /// </summary>
        public static List<BSWDoc> CheckDocsBWS(string api, int typeDoc, int days, ref string err)
        {
            if (string.IsNullOrWhiteSpace(api))
            {
                err = "Brak adresu BWS.";
                return new List<BSWDoc>();
            }
            var lista = SendHelperREST.DoRequest<List<BSWDoc>>(string.Format("{0}/api/documents?typeDoc={1}&days={2}", api.TrimEnd('/'), typeDoc, days), SendHelperREST.TypeREST.Get);
            if (lista == null)
            {
                err = SendHelperREST.ErrMsg;
                return new List<BSWDoc>();
            }
            return lista;
        }

        /// <summary>Zapisuje w kolejce BWS dokument documentId (ścieżka path) ze stanem state.</summary>
        public static bool SetDocumentsBWS(string path, string api, string documentId, string state, ref string err)
        {
            return WyslijBWS(api, "api/document/queue", new { Path = path, DocumentId = documentId, State = state }, ref err) != null;
        }

        private static OdpowiedzBWS WyslijBWS(string api, string metoda, object dane, ref string err)
        {
            if (string.IsNullOrWhiteSpace(api))
            {
                err = "Brak adresu BWS.";
                return null;
            }
            var odp = SendHelperREST.DoRequest<OdpowiedzBWS>(api.TrimEnd('/') + "/" + metoda, SendHelperREST.TypeREST.Post, dane);
            if (odp == null)
            {
                err = SendHelperREST.ErrMsg;
                return null;
            }
            if (odp.Error)
            {
                err = odp.Message ?? "BWS odrzucił potwierdzenie.";
                return null;
            }
            err = odp.Message ?? string.Empty;
            return odp;
        }

        private static OdpowiedzLicencji Zapytaj(string metoda, object dane)
        {
            string serwis = Serwis;
            if (string.IsNullOrEmpty(serwis))
                throw new LicencjaException("Brak adresu usługi licencji (ustawienie LicencjeSerwis).");
            var odp = SendHelperREST.DoRequest<OdpowiedzLicencji>(serwis.TrimEnd('/') + "/" + metoda, SendHelperREST.TypeREST.Post, dane);
            if (odp == null)
                throw new LicencjaException("Usługa licencji nie odpowiedziała: " + SendHelperREST.ErrMsg);
            if (odp.Error)
                throw new LicencjaException(string.IsNullOrEmpty(odp.Message) ? "Usługa licencji odmówiła." : odp.Message);
            return odp;
        }

        private static DateTime ParseData(string data)
        {
            if (DateTime.TryParseExact(data, new[] { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-ddTHH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d))
                return d;
            throw new LicencjaException("Usługa licencji podała nieprawidłową datę: " + data);
        }
    }
}
