using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace emoToolKit.Eksport
{
    /// <summary>
    /// Zapytania REST (JSON) do usług sieciowych: sklepu, Allegro i innych. Zapamiętuje kod i treść
    /// ostatniej odpowiedzi (LastStatusCode, LastResponseBody), które wołający sprawdzają po zapytaniu.
    /// </summary>
    public static class SendHelperREST
    {
        /// <summary>
        /// Metoda HTTP. Wołający piszą ją różnie (Get, GET, get), stąd nazwy o tej samej wartości.
        /// UploadImage wysyła surowe bajty obrazka metodą POST.
        /// </summary>
        public enum TypeREST
        {
            Get,
            Post,
            Put,
            Patch,
            Delete,
            UploadImage,
            GET = Get,
            get = Get,
            POST = Post,
            PUT = Put,
            PATCH = Patch,
            DELETE = Delete
        }

        /// <summary>Kod HTTP ostatniej odpowiedzi; 0, gdy odpowiedź nie nadeszła.</summary>
        public static int LastStatusCode { get; set; }

        /// <summary>Treść ostatniej odpowiedzi (także odpowiedzi z błędem).</summary>
        public static string LastResponseBody { get; set; }

        /// <summary>Opis błędu ostatniego zapytania; pusty po udanym.</summary>
        public static string ErrMsg { get; set; } = string.Empty;

        /// <summary>Czas oczekiwania na odpowiedź w sekundach.</summary>
        public static int Timeout { get; set; } = 100;

        public static string MethodOf(TypeREST type)
        {
            switch (type)
            {
                case TypeREST.Post:
                case TypeREST.UploadImage:
                    return "POST";
                case TypeREST.Put:
                    return "PUT";
                case TypeREST.Patch:
                    return "PATCH";
                case TypeREST.Delete:
                    return "DELETE";
                default:
                    return "GET";
            }
        }

        /// <summary>
        /// Pobiera adres metodą GET. binary: treść zwracana jako base64 (np. obrazek).
        /// Wynik sprawdza się przez LastStatusCode.
        /// </summary>
        public static string GET(string url, bool binary)
        {
            return Send(url, TypeREST.Get, null, null, null, binary);
        }

        /// <summary>
        /// Wysyła zapytanie i odczytuje odpowiedź JSON jako T. data: obiekt wysyłany jako JSON
        /// (przy UploadImage tablica bajtów). headers: dodatkowe nagłówki (np. klucze sklepu).
        /// Gdy odpowiedź nie ma kodu 2xx albo nie da się jej odczytać, zwraca default(T) i ustawia ErrMsg.
        /// </summary>
        public static T DoRequest<T>(string url, TypeREST type, object data = null, Dictionary<string, string> headers = null, NetworkCredential credentials = null)
        {
            string body = Send(url, type, data, headers, credentials, false);
            if (LastStatusCode < 200 || LastStatusCode > 299)
            {
                if (string.IsNullOrEmpty(ErrMsg))
                    ErrMsg = string.Format("Kod odpowiedzi: {0}. Odpowiedź: {1}", LastStatusCode, body);
                return default(T);
            }
            if (typeof(T) == typeof(string))
                return (T)(object)body;
            if (string.IsNullOrWhiteSpace(body))
                return default(T);
            try
            {
                return JsonConvert.DeserializeObject<T>(body);
            }
            catch (Exception ex)
            {
                ErrMsg = "Nieprawidłowa odpowiedź: " + ex.Message;
                return default(T);
            }
        }

        /// <summary>
        /// Buduje i wysyła zapytanie. Zwraca treść odpowiedzi (także przy kodach błędu); przy braku
        /// połączenia zwraca pusty tekst, LastStatusCode = 0 i opis w ErrMsg.
        /// </summary>
        public static string Send(string url, TypeREST type, object data, Dictionary<string, string> headers, NetworkCredential credentials, bool binary)
        {
            LastStatusCode = 0;
            LastResponseBody = string.Empty;
            ErrMsg = string.Empty;
            try
            {
                HttpWebRequest request = BuildRequest(url, type, data, headers, credentials, out byte[] payload);
                if (payload != null)
                {
                    request.ContentLength = payload.Length;
                    using (Stream s = request.GetRequestStream())
                        s.Write(payload, 0, payload.Length);
                }
                else if (request.Method != "GET")
                    request.ContentLength = 0;
                HttpWebResponse response;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException wex) when (wex.Response is HttpWebResponse)
                {
                    response = (HttpWebResponse)wex.Response;
                }
                using (response)
                {
                    LastStatusCode = (int)response.StatusCode;
                    byte[] bytes = ReadAll(response.GetResponseStream());
                    LastResponseBody = binary ? Convert.ToBase64String(bytes) : Encoding.UTF8.GetString(bytes);
                }
            }
            catch (Exception ex)
            {
                ErrMsg = string.Format("Błąd połączenia z {0}: {1}", url, ex.Message);
            }
            return LastResponseBody;
        }

        /// <summary>
        /// Tworzy zapytanie: metoda, nagłówki, uwierzytelnienie Basic (credentials) i treść.
        /// Przy GET treść nie jest wysyłana.
        /// </summary>
        public static HttpWebRequest BuildRequest(string url, TypeREST type, object data, Dictionary<string, string> headers, NetworkCredential credentials, out byte[] payload)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = MethodOf(type);
            request.Accept = "application/json";
            request.Timeout = Timeout * 1000;
            if (credentials != null && !string.IsNullOrEmpty(credentials.UserName))
            {
                string basic = Convert.ToBase64String(Encoding.UTF8.GetBytes(credentials.UserName + ":" + credentials.Password));
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + basic;
            }
            if (headers != null)
            {
                foreach (var h in headers)
                {
                    if (string.Equals(h.Key, "Content-Type", StringComparison.OrdinalIgnoreCase))
                        request.ContentType = h.Value;
                    else if (string.Equals(h.Key, "Accept", StringComparison.OrdinalIgnoreCase))
                        request.Accept = h.Value;
                    else
                        request.Headers[h.Key] = h.Value;
                }
            }
            payload = null;
            if (type == TypeREST.UploadImage)
            {
                payload = data as byte[] ?? new byte[0];
                if (request.ContentType == null)
                    request.ContentType = "application/octet-stream";
            }
            else if (data != null && request.Method != "GET")
            {
                payload = Encoding.UTF8.GetBytes(data as string ?? JsonConvert.SerializeObject(data));
                if (request.ContentType == null)
                    request.ContentType = "application/json; charset=utf-8";
            }
            return request;
        }

        private static byte[] ReadAll(Stream stream)
        {
            if (stream == null)
                return new byte[0];
            using (stream)
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
