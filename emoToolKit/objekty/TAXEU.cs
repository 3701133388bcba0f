/*
 * Checks EU VAT numbers against VIES through an HTTP service and reports the outcome as a
 * TAXResult instead of throwing. KodKraju turns a country code or a Polish or English country name
 * into an EU code, and isEU and CheckVAT both rely on it. CheckVAT joins that code with the
 * cleaned number, builds the request address from the "ViesApiUrl" setting or a built-in default,
 * and signs the request with Autoryzacja. The JSON reply, from either a success or an error
 * status, is reduced to Result, Exception, Message and ID.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json.Linq;

namespace emoToolKit.objekty
{
    /// <summary>
    /// Sprawdzanie numerów VAT UE w VIES przez usługę VIES API (identyfikator i klucz z ustawień
    /// programu). Adres usługi: ustawienie aplikacji "ViesApiUrl".
    /// </summary>
    public static class TAXEU
    {
        /// <summary>
        /// Result is meaningful only when Exception is false, because every failure path leaves
        /// Result false.
        /// </summary>
        public class TAXResult
        {
            /// <summary>Numer jest czynny w VIES.</summary>
            public bool Result { get; set; }

            /// <summary>Sprawdzenie się nie udało (brak połączenia, błąd usługi, złe klucze).</summary>
            public bool Exception { get; set; }

            public string Message { get; set; } = string.Empty;

            /// <summary>Sprawdzony numer z kodem kraju, np. DE123456789.</summary>
            public string VAT { get; set; } = string.Empty;

            /// <summary>Identyfikator zapytania nadany przez VIES.</summary>
            public string ID { get; set; } = string.Empty;
        }

        /// <summary>
        /// Two-letter codes accepted by KodKraju; both GR and EL are listed, and KodKraju returns
        /// EL for either.
        /// </summary>
        private static readonly string[] KodyUE = { "AT", "BE", "BG", "CY", "CZ", "DE", "DK", "EE", "EL", "GR", "ES", "FI", "FR", "HR", "HU", "IE", "IT", "LT", "LU", "LV", "MT", "NL", "PL", "PT", "RO", "SE", "SI", "SK", "XI" };

        /// <summary>
        /// Case-insensitive, so "NIEMCY" and "niemcy" both give "DE"; names not listed here give
        /// null.
        /// </summary>
        private static readonly Dictionary<string, string> NazwyUE = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "austria", "AT" }, { "belgia", "BE" }, { "belgium", "BE" }, { "bułgaria", "BG" }, { "bulgaria", "BG" },
            { "cypr", "CY" }, { "cyprus", "CY" }, { "czechy", "CZ" }, { "czech republic", "CZ" }, { "czechia", "CZ" },
            { "niemcy", "DE" }, { "germany", "DE" }, { "dania", "DK" }, { "denmark", "DK" }, { "estonia", "EE" },
            { "grecja", "EL" }, { "greece", "EL" }, { "hiszpania", "ES" }, { "spain", "ES" }, { "finlandia", "FI" },
            { "finland", "FI" }, { "francja", "FR" }, { "france", "FR" }, { "chorwacja", "HR" }, { "croatia", "HR" },
            { "węgry", "HU" }, { "hungary", "HU" }, { "irlandia", "IE" }, { "ireland", "IE" }, { "włochy", "IT" },
            { "italy", "IT" }, { "litwa", "LT" }, { "lithuania", "LT" }, { "luksemburg", "LU" }, { "luxembourg", "LU" },
            { "łotwa", "LV" }, { "latvia", "LV" }, { "malta", "MT" }, { "holandia", "NL" }, { "niderlandy", "NL" },
            { "netherlands", "NL" }, { "polska", "PL" }, { "poland", "PL" }, { "portugalia", "PT" }, { "portugal", "PT" },
            { "rumunia", "RO" }, { "romania", "RO" }, { "szwecja", "SE" }, { "sweden", "SE" }, { "słowenia", "SI" },
            { "slovenia", "SI" }, { "słowacja", "SK" }, { "slovakia", "SK" }
        };

        /// <summary>Kod kraju UE dla kodu albo nazwy kraju; null, gdy kraj nie należy do UE.</summary>
        public static string KodKraju(string kraj)
        {
            if (string.IsNullOrWhiteSpace(kraj))
                return null;
            // Trimming first lets " de " count as a two-letter code.
            kraj = kraj.Trim();
            // Example: " gr " is trimmed to "gr", found as "GR" and returned as "EL". "US" fails
            // here and also fails the name lookup, so the result is null.
            if (kraj.Length == 2 && Array.IndexOf(KodyUE, kraj.ToUpperInvariant()) >= 0)
                return kraj.ToUpperInvariant() == "GR" ? "EL" : kraj.ToUpperInvariant();
            // Reached for longer input and for two-letter input outside KodyUE.
            return NazwyUE.TryGetValue(kraj, out string kod) ? kod : null;
        }

        public static bool isEU(string kraj)
        {
            return KodKraju(kraj) != null;
        }

        /// <summary>
        /// Sprawdza numer VAT nip kraju kraj w VIES. identyfikator i klucz: dostęp do VIES API.
        /// </summary>
        public static TAXResult CheckVAT(string kraj, string nip, string identyfikator, string klucz)
        {
            var result = new TAXResult();
            string kod = KodKraju(kraj);
            if (kod == null)
            {
                result.Exception = true;
                result.Message = "Kraj spoza UE: " + kraj;
                return result;
            }
            // Example: kraj "Niemcy" and nip "123-456 789" give VAT "DE123456789". A null nip
            // leaves only the country code.
            string numer = (nip ?? string.Empty).Replace("-", string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
            // VAT is set before the credential check, so the caller gets it even when the check is
            // refused.
            result.VAT = kod + numer;

            if (string.IsNullOrWhiteSpace(identyfikator) || string.IsNullOrWhiteSpace(klucz))
            {
                result.Exception = true;
                result.Message = "Brak identyfikatora lub klucza VIES.";
                return result;
            }

            // The trailing slash is trimmed on the next line, so a configured ".../api/" does not
            // produce a double slash.
            string baseUrl = ConfigurationManager.AppSettings["ViesApiUrl"];
            if (string.IsNullOrWhiteSpace(baseUrl))
                baseUrl = "https://viesapi.eu/api";
            // The number is escaped because it comes from caller input and forms part of the path.
            var uri = new Uri(baseUrl.TrimEnd('/') + "/get/vies/euvat/" + Uri.EscapeDataString(result.VAT));

            try
            {
                var request = (HttpWebRequest)WebRequest.Create(uri);
                request.Method = "GET";
                request.Accept = "application/json";
                request.Headers[HttpRequestHeader.Authorization] = Autoryzacja(uri, "GET", identyfikator, klucz);
                string body;
                int status;
                try
                {
                    using (var response = (HttpWebResponse)request.GetResponse())
                    using (var reader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        status = (int)response.StatusCode;
                        body = reader.ReadToEnd();
                    }
                }
                catch (WebException wex) when (wex.Response is HttpWebResponse)
                {
                    using (var response = (HttpWebResponse)wex.Response)
                    using (var reader = new System.IO.StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    {
                        status = (int)response.StatusCode;
                        body = reader.ReadToEnd();
                    }
                }

                // An empty body becomes an empty object. A body that is not JSON makes Parse
                // throw, which the outer catch records as Exception.
                JObject json = string.IsNullOrWhiteSpace(body) ? new JObject() : JObject.Parse(body);
                // The validity fields are read from a nested "vies" object when present, otherwise
                // from the top level.
                JToken vies = json["vies"] ?? json;
                if (status != 200 || json["error"] != null)
                {
                    result.Exception = true;
                    // Without an error token the message falls back to the status, for example
                    // "Kod odpowiedzi: 503".
                    result.Message = (string)(json["error"]?["description"] ?? json["error"]) ?? ("Kod odpowiedzi: " + status);
                    return result;
                }
                // A missing or null "valid" counts as inactive, not as a failure.
                result.Result = (bool?)vies["valid"] ?? false;
                result.ID = (string)vies["uid"] ?? string.Empty;
                result.Message = result.Result ? "Numer czynny w VIES." : "Numer nieczynny w VIES.";
            }
            catch (Exception ex)
            {
                result.Exception = true;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>Nagłówek MAC zapytania: HMAC-SHA256 kluczem z ts, nonce, metody, ścieżki, hosta i portu.</summary>
        private static string Autoryzacja(Uri uri, string metoda, string identyfikator, string klucz)
        {
            // Whole seconds since the Unix epoch, taken in UTC so the local time zone does not
            // shift the value.
            string ts = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString(CultureInfo.InvariantCulture);
            // The first 16 hex characters of a new GUID, so each request gets a fresh nonce.
            string nonce = Guid.NewGuid().ToString("N").Substring(0, 16);
            // Fields are joined by newlines and end with an empty line. Any change to their order,
            // separators or values changes the MAC. For an https address without a port, uri.Port
            // is 443.
            string tekst = ts + "\n" + nonce + "\n" + metoda + "\n" + uri.AbsolutePath + "\n" + uri.Host + "\n" + uri.Port + "\n\n";
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(klucz)))
            {
                string mac = Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(tekst)));
                // The identifier travels in clear text. The key is used only as the HMAC secret
                // and is never sent.
                return string.Format("MAC id=\"{0}\", ts=\"{1}\", nonce=\"{2}\", mac=\"{3}\"", identyfikator, ts, nonce, mac);
            }
        }
    }
}
