/*
 * Wraps HTTP calls to a service's /version, /connection and /logInMessages endpoints under a
 * caller-supplied base URL, turning loosely shaped JSON replies into plain strings or LogInMessage
 * objects, and can delete the log list. The version and connection lookups share the outer client,
 * which skips any proxy and times out after 10 seconds. The nested LogInMessagesApi keeps a
 * separate client with gzip/deflate decompression and a 30 second timeout for reading and clearing
 * logs. Log parsing runs from GetLogInMessagesAsync through MapToList to MapOneFromAnon, which
 * pulls each field with helpers that try several key spellings in order.
 */
using System;
using System.Collections;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace subiekt2sklep.Helpers
{
    public static class VersionClient
    {
        /// <summary>
        /// Built once in the static constructor and reused for the process lifetime by
        /// GetApiVersionAsync and GetConnectionAsync; the nested class does not see it because its
        /// own same-named field shadows it.
        /// </summary>
        private static readonly HttpClient _http;

        static VersionClient()
        {
            _http = new HttpClient(new HttpClientHandler
            {
                UseProxy = false,
                Proxy = null
            });
            // A request that runs past 10 seconds is cancelled and surfaces to the caller as a
            // cancellation exception, not as an empty result.
            _http.Timeout = TimeSpan.FromSeconds(10);
        }

        /// <summary>
        /// Type holds the text chosen by GetMapType rather than the raw code, and MemoryUsageMiB's
        /// 0 default is replaced by GetDecimal's result, which may be null, whenever MapOneFromAnon
        /// builds an item.
        /// </summary>
        public class LogInMessage
        {
            public string SessionId { get; set; }
            public string Type { get; set; }
            public string Message { get; set; }
            public DateTime AddDate { get; set; }
            public decimal? MemoryUsageMiB { get; set; } = 0m;
        }

        // Pobiera { "apiVersion": "..." } i zwraca wartość "apiVersion"
        public static async Task<string> GetApiVersionAsync(string baseUrl, CancellationToken ct = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(baseUrl)) throw new ArgumentException("baseUrl empty");
            // Trimming trailing slashes means a base URL given with or without a final slash
            // produces the same request path.
            var url = baseUrl.TrimEnd('/') + "/version";

            using (var resp = await _http.GetAsync(url, ct).ConfigureAwait(false))
            {
                // A non-success status throws here, so callers never receive an error page's body
                // as a version string.
                resp.EnsureSuccessStatusCode();
                var body = (await resp.Content.ReadAsStringAsync().ConfigureAwait(false)).Trim();

                // Only bodies that look like JSON are parsed; a plain-text reply falls straight
                // through to being returned trimmed.
                if (body.StartsWith("{") || body.StartsWith("["))
                {
                    try
                    {
                        var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                        // An object parses to a dictionary, but a top-level array parses to an
                        // object array, so the cast gives null and the raw body is returned.
                        var dict = ser.DeserializeObject(body) as Dictionary<string, object>;
                        if (dict != null)
                        {
                            // "apiVersion" wins when both keys are present; a key holding null is
                            // skipped in favour of the next one.
                            if (dict.TryGetValue("apiVersion", out var v) && v != null) return v.ToString();
                            if (dict.TryGetValue("version", out var v2) && v2 != null) return v2.ToString();
                        }
                    }
                    catch
                    {
                    }
                }

                // Reached when the body is not JSON, fails to parse, or has neither key, so the
                // caller always gets some text back.
                return body;
            }
        }

        /// <summary>
        /// Same flow as GetApiVersionAsync against /connection, preferring the lowercase
        /// "connection" key over "Connection".
        /// </summary>
        public static async Task<string> GetConnectionAsync(string baseUrl, CancellationToken ct = default(CancellationToken))
        {
            if (string.IsNullOrWhiteSpace(baseUrl)) throw new ArgumentException("baseUrl empty");
            var url = baseUrl.TrimEnd('/') + "/connection";

            using (var resp = await _http.GetAsync(url, ct).ConfigureAwait(false))
            {
                resp.EnsureSuccessStatusCode();
                var body = (await resp.Content.ReadAsStringAsync().ConfigureAwait(false)).Trim();
                if (body.StartsWith("{") || body.StartsWith("["))
                {
                    try
                    {
                        var ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                        var dict = ser.DeserializeObject(body) as Dictionary<string, object>;
                        if (dict != null)
                        {
                            if (dict.TryGetValue("connection", out var v) && v != null) return v.ToString();
                            if (dict.TryGetValue("Connection", out var v2) && v2 != null) return v2.ToString();
                        }
                    }
                    catch
                    {
                    }
                }

                return body;
            }
        }

        public static class LogInMessagesApi
        {
            static LogInMessagesApi()
            {
                // This assigns the nested class's own field; the proxy settings stay at handler
                // defaults, unlike the outer client.
                _http = new HttpClient(new HttpClientHandler
                {
                    AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
                });
                _http.Timeout = TimeSpan.FromSeconds(30);
            }

            private static readonly HttpClient _http;

            /// <summary>
            /// Empty, non-JSON or unparseable bodies all yield an empty list, while HTTP errors and
            /// timeouts still throw.
            /// </summary>
            public static async Task<List<LogInMessage>> GetLogInMessagesAsync(string baseUrl, CancellationToken ct = default(CancellationToken))
            {
                if (string.IsNullOrWhiteSpace(baseUrl)) throw new ArgumentException("BaseUrl empty", nameof(baseUrl));
                var url = baseUrl.TrimEnd('/') + "/logInMessages";

                using (var resp = await _http.GetAsync(url, ct).ConfigureAwait(false))
                {
                    resp.EnsureSuccessStatusCode();
                    var body = (await resp.Content.ReadAsStringAsync().ConfigureAwait(false)).Trim();
                    if (string.IsNullOrEmpty(body)) return new List<LogInMessage>();

                    if (!(body[0] == '{' || body[0] == '['))
                        return new List<LogInMessage>();

                    var ser = new JavaScriptSerializer();
                    object parsed;
                    try
                    {
                        parsed = ser.DeserializeObject(body);
                    }
                    catch
                    {
                        return new List<LogInMessage>();
                    }

                    return MapToList(parsed);
                }
            }

            /// <summary>
            /// Accepts a bare array of messages, an object wrapping the array under one of several
            /// keys, or a single message object.
            /// </summary>
            private static List<LogInMessage> MapToList(object parsed)
            {
                if (parsed is object[] arr)
                {
                    return arr
                        .Select(MapOneFromAnon)
                        .Where(x => x != null)
                        .ToList();
                }

                if (parsed is IDictionary<string, object> map)
                {
                    // Wrapper keys are checked in this order; a key that exists but holds no array
                    // is passed over. For example, a reply whose "Data" key holds two objects
                    // returns two items.
                    foreach (var key in new[] { "LogInMessages", "Logs", "Messages", "Data", "Items", "Result" })
                    {
                        if (map.TryGetValue(key, out var listObj) &&
                            listObj is object[] listArr)
                        {
                            return listArr
                                .Select(MapOneFromAnon)
                                .Where(x => x != null)
                                .ToList();
                        }
                    }

                    // MapOneFromAnon only returns null for non-dictionaries, so an object with no
                    // matching wrapper key always becomes one item, even if every field is
                    // missing.
                    var single = MapOneFromAnon(map);
                    if (single != null) return new List<LogInMessage> { single };
                }

                return new List<LogInMessage>();
            }

            /// <summary>
            /// Codes arrive as strings, so a missing MessageTypeId (null) or any code outside "1"
            /// to "13" falls to the default text.
            /// </summary>
            private static string GetMapType(string input)
            {
                switch (input)
                {
                    case "1":
                        return "Wyłączono API";

                    case "2":
                        return "Zamykam API";

                    case "3":
                        return "Nazwa bazy! Formatka nie pasuje do bazy dla której API działa.";

                    case "4":
                        return "Sprawdzam połączenie";

                    case "5":
                        return "Uruchamiam API";

                    case "6":
                        return "Włączam API";

                    case "7":
                        return "Zainicjowano API";

                    case "8":
                        return "Usługa zostanie uruchomiona";

                    case "9":
                        return "Poprawny typ bazy danych";

                    case "10":
                        return "Nieprawidłowy typ bazy danych";

                    case "11":
                        return "Zainicjowano połączenie z Subiektem";

                    case "12":
                        return "Nie można połączyć z Subiektem";

                    case "13":
                        return "OK";

                    default:
                        return "Inny komunikat, nieznany";
                }
            }

            // Wyciąga pierwszą niepustą wartość spośród kilku kluczy
            private static decimal? GetDecimal(IDictionary<string, object> d, params string[] keys)
            {
                // Keys are tried in the order given, and the first one that yields a number ends
                // the search.
                foreach (var k in keys)
                {
                    if (!d.TryGetValue(k, out var v) || v == null) continue;

                    // Już decimal
                    if (v is decimal dec) return dec;

                    // Typy całkowite -> na decimal
                    if (v is byte || v is sbyte || v is short || v is ushort ||
                        v is int || v is uint || v is long || v is ulong)
                    {
                        try { return Convert.ToDecimal(v, CultureInfo.InvariantCulture); }
                        catch { /* fallback do parsowania stringa poniżej */ }
                    }

                    // Liczby zmiennoprzecinkowe -> uważaj na NaN/Infinity i na kropek/przecinki
                    if (v is float f)
                    {
                        // NaN and infinite values are not converted here and drop through to the
                        // string handling below.
                        if (!float.IsNaN(f) && !float.IsInfinity(f)) return (decimal)f;
                    }
                    else if (v is double db)
                    {
                        if (!double.IsNaN(db) && !double.IsInfinity(db)) return (decimal)db;
                    }

                    // Fallback: string (z kulturą bieżącą, potem invariant)
                    var s = v as string ?? v.ToString();
                    // A blank string moves on to the next candidate key instead of returning.
                    if (string.IsNullOrWhiteSpace(s)) continue;

                    if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.CurrentCulture, out var pd))
                        return pd;

                    if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var id))
                        return id;

                    // Ostatnia deska ratunku: przecinek -> kropka
                    if (decimal.TryParse(s.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var swapped))
                        return swapped;
                }

                // Null, not zero, when no key yields a number, so callers can tell a missing value
                // from 0.
                return null;
            }

            // Mapowanie obiektu dynamicznego (Dictionary<string, object>) na LogInMessage
            private static LogInMessage MapOneFromAnon(object anon)
            {
                // Rzutowanie bezpośrednio
                if (!(anon is IDictionary<string, object> d)) return null;

                // Message falls back to the raw MessageTypeId when no "Message" key exists, so an
                // entry may show the bare code as its text.
                var item = new LogInMessage
                {
                    SessionId = GetString(d, "SessionId", "sessionId", "sessionID"),
                    Type = GetMapType(GetString(d, "MessageTypeId", "messageTypeId")),
                    Message = GetString(d, "Message", "MessageTypeId"),
                    AddDate = GetDate(d, "AddDate", "addDate", "date")
                };

                // MemoryUsageMiB -> przyjmij kilka nazw i typów (string/double/decimal)
                item.MemoryUsageMiB = GetDecimal(
                    d,
                    "MemoryUsageMiB",   // główna nazwa
                    "memoryUsageMiB",
                    "MemoryUsageMib"
                );

                return item;
            }

            // Pobranie string z wielu kandydatów kluczy
            private static string GetString(IDictionary<string, object> d, params string[] keys)
            {
                // The first key present with a non-null value wins, whatever its type, via
                // ToString.
                foreach (var k in keys)
                {
                    if (d.TryGetValue(k, out var v) && v != null)
                        return v.ToString();
                }

                return null;
            }

            // Pobranie DateTime z różnych formatów klucza
            private static DateTime GetDate(IDictionary<string, object> d, params string[] keys)
            {
                foreach (var k in keys)
                {
                    if (!d.TryGetValue(k, out var v) || v == null)
                        continue;

                    // A value with Unspecified kind is relabeled as UTC without shifting its clock
                    // time; Local and Utc values keep their kind.
                    if (v is DateTime dt)
                        return DateTime.SpecifyKind(dt, dt.Kind == DateTimeKind.Unspecified ? DateTimeKind.Utc : dt.Kind);

                    if (v is string ds && !string.IsNullOrWhiteSpace(ds))
                    {
                        // Strings carrying an offset are converted to UTC; a value that fails to
                        // parse moves on to the next key.
                        if (DateTimeOffset.TryParse(ds, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var dto))
                            return dto.UtcDateTime;
                    }

                    if (v is long ms)
                        return FromEpoch(ms);

                    if (v is int s)
                        return FromEpoch(s);

                    if (v is double dbl)
                        return FromEpoch((long)Math.Round(dbl, MidpointRounding.AwayFromZero));
                }

                // With no usable key the result is DateTime.MinValue, which callers may need to
                // treat as "no date".
                return default;
            }

            // Parsowanie epok (sekundy lub milisekundy)
            private static DateTime FromEpoch(long value)
            {
                // Values of 1_000_000_000_000 and above are read as milliseconds, smaller ones as
                // seconds, so 1_700_000_000 and 1_700_000_000_000 map to the same instant.
                // Negative values are always taken as seconds.
                var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                return value >= 1_000_000_000_000L
                    ? epoch.AddMilliseconds(value)
                    : epoch.AddSeconds(value);
            }

            /// <summary>
            /// Sends DELETE to the same path GetLogInMessagesAsync reads from and ignores the
            /// response body; only a non-success status is reported, as an exception.
            /// </summary>
            public static async Task ClearLogsAsync(string baseUrl, CancellationToken ct = default(CancellationToken))
            {
                if (string.IsNullOrWhiteSpace(baseUrl)) throw new ArgumentException("BaseUrl empty", nameof(baseUrl));
                var url = baseUrl.TrimEnd('/') + "/logInMessages";

                using (var req = new HttpRequestMessage(HttpMethod.Delete, url))
                {
                    req.Headers.Accept.ParseAdd("application/json");

                    using (var resp = await _http.SendAsync(req, ct).ConfigureAwait(false))
                        resp.EnsureSuccessStatusCode();
                }
            }
        }
    }
}
