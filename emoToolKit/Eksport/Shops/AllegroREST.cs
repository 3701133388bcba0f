/*
 * Wraps the Allegro REST API around tokens held in uAllegro and addresses read from the shop's
 * settings table. The constructor picks the API and OAuth addresses once; after that, callers go
 * through DoRequest or DoListRequest. DoRequest first calls CheckAutorize, which may refresh the
 * access token and save it back into uAllegro. It then builds an HttpWebRequest, sends it through
 * the private Send, and turns the body into T. DoListRequest repeats DoRequest over offset/limit
 * pages and pulls items out of each page by reflection. LastStatusCode, LastResponseBody and
 * ErrMsg are shared by these calls and describe the most recent request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace emoToolKit.Eksport.Shops
{
    /// <summary>
    /// Klient REST API Allegro. Adres API i adres autoryzacji to publiczne adresy Allegro (w trybie piaskownicy
    /// adresy piaskownicy); ustawienia sklepu (tabela sklepy_ustawienia: RESTUrl / RESTAuthUrl, w trybie piaskownicy
    /// RESTUrlSandbox / RESTAuthUrlSandbox), gdy niepuste, je zastępują. Tokeny z ustawień Allegro (uAllegro).
    /// Błędy nie rzucają wyjątków: wynik jest null (lista pusta),
    /// opis trafia do ErrMsg, kod odpowiedzi do LastStatusCode.
    /// </summary>
    public class AllegroREST
    {
        /// <summary>
        /// Sandbox mode looks up these names with "Sandbox" appended, so it reads RESTUrlSandbox
        /// instead of RESTUrl.
        /// </summary>
        public const string UrlSetting = "RESTUrl";
        public const string AuthUrlSetting = "RESTAuthUrl";
        public const string DefaultUrl = "https://api.allegro.pl";
        public const string DefaultAuthUrl = "https://allegro.pl/auth/oauth";
        public const string DefaultUrlSandbox = "https://api.allegro.pl.allegrosandbox.pl";
        public const string DefaultAuthUrlSandbox = "https://allegro.pl.allegrosandbox.pl/auth/oauth";

        /// <summary>
        /// Used only by ReadSetting; when it is empty, the constructor skips the database and takes
        /// the default addresses.
        /// </summary>
        private readonly string ConnStr;
        /// <summary>
        /// Holds the access and refresh tokens and their expiry times. CheckAutorize overwrites
        /// them and persists them with Save.
        /// </summary>
        private readonly bralaVik.Rejestry.Helpers.Allegro uAllegro;
        /// <summary>
        /// Key in the settings table (matched against su_Sklep) when ReadSetting looks up the
        /// address settings.
        /// </summary>
        private readonly int IdUstawienia;

        public string ApiKey { get; private set; }
        public string ClientID { get; private set; }
        public string ClientSecret { get; private set; }
        public string RedirectUri { get; private set; }

        /// <summary>Adres API (z ustawienia RESTUrl, gdy puste - publiczny adres Allegro).</summary>
        public string BaseUrl { get; set; }

        /// <summary>Adres serwera autoryzacji OAuth (z ustawienia RESTAuthUrl, gdy puste - serwer OAuth Allegro).</summary>
        public string AuthUrl { get; set; }

        /// <summary>Identyfikator konta sprzedawcy połączonego tokenem.</summary>
        public long UserId { get { return GetSellerId(uAllegro?.RESTAccessToken); } }

        /// <summary>
        /// Set by the private Send from the HTTP response and reset to 0 at the start of each
        /// DoRequest. It stays 0 when the request never got an HTTP response.
        /// </summary>
        public int LastStatusCode { get; private set; }
        public string LastResponseBody { get; private set; }
        /// <summary>
        /// Every failure path writes here instead of throwing. It is not cleared on success, so
        /// read it only after a call has returned null or false.
        /// </summary>
        public string ErrMsg { get; set; } = string.Empty;

        public AllegroREST(string connStr, bralaVik.Rejestry.Helpers.Allegro uAllegro, int idUstawienia, string apiKey, string clientID, string clientSecret, string redirectUri)
        {
            this.ConnStr = connStr;
            this.uAllegro = uAllegro;
            this.IdUstawienia = idUstawienia;
            this.ApiKey = apiKey;
            this.ClientID = clientID;
            this.ClientSecret = clientSecret;
            this.RedirectUri = redirectUri;

            // A null uAllegro counts as non-sandbox, so the production defaults are used.
            bool sandbox = uAllegro != null && uAllegro.RESTSandbox;
            // A missing, blank or unreadable setting comes back as null from ReadSetting, so ??
            // falls through to the built-in default for the current mode.
            this.BaseUrl = ReadSetting(sandbox ? UrlSetting + "Sandbox" : UrlSetting) ?? (sandbox ? DefaultUrlSandbox : DefaultUrl);
            this.AuthUrl = ReadSetting(sandbox ? AuthUrlSetting + "Sandbox" : AuthUrlSetting) ?? (sandbox ? DefaultAuthUrlSandbox : DefaultAuthUrl);
        }

        /// <summary>
        /// Returns the su_Value of the row for this shop and setting name. Returns null when there
        /// is no connection string, no row, only whitespace, or a database error.
        /// </summary>
        private string ReadSetting(string name)
        {
            if (string.IsNullOrWhiteSpace(ConnStr))
                return null;
            try
            {
                using (var db = new bralaVik.model.modelRegistry(ConnStr))
                {
                    int id = IdUstawienia;
                    var row = db.sklepy_ustawienias.Where(a => a.su_Sklep == id && a.su_Name == name).FirstOrDefault();
                    // Whitespace-only values count as unset, so a blank setting cannot replace the
                    // default address with an empty one.
                    return string.IsNullOrWhiteSpace(row?.su_Value) ? null : row.su_Value;
                }
            }
            catch (Exception ex)
            {
                // The error is recorded but not thrown. The caller gets null and the constructor
                // silently uses the default address.
                ErrMsg = "Błąd podczas odczytu ustawienia " + name + ": " + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Odczytuje identyfikator sprzedawcy z tokenu dostępowego (JWT, pole user_name). 0 gdy token go nie zawiera.
        /// </summary>
        public static long GetSellerId(string accessToken)
        {
            try
            {
                // A JWT is three dot-separated parts; only the second part, the payload, is read
                // here. Null or a token without a dot gives 0.
                var parts = (accessToken ?? string.Empty).Split('.');
                if (parts.Length < 2)
                    return 0;
                // JWT segments use base64url, which Convert.FromBase64String rejects. Swapping '-'
                // and '_' back to '+' and '/' makes the alphabet standard.
                string payload = parts[1].Replace('-', '+').Replace('_', '/');
                // Pads to a multiple of 4 because base64url drops the trailing '='. For length 10:
                // (4 - 10 % 4) % 4 = 2, so two '=' are added. For length 12 the result is 0 and
                // nothing is added.
                payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                var json = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
                long id;
                // user_name must hold a numeric string. A missing field, a non-numeric value, or
                // bad base64/JSON (caught below) all give 0.
                return long.TryParse((string)json["user_name"], out id) ? id : 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>Zamienia obiekt na JSON w postaci wysyłanej do API (bez pustych pól).</summary>
        public static string SerializeRequest(object data)
        {
            // Null properties are left out of the body, so optional fields the caller did not set
            // never reach the API.
            return JsonConvert.SerializeObject(data, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
        }

        /// <summary>Odczytuje obiekt z treści JSON; null gdy treść jest pusta lub nie pasuje.</summary>
        public T Serialize<T>(string json)
        {
            // Empty input gives default(T) without touching ErrMsg. Only a parse failure records a
            // message.
            if (string.IsNullOrWhiteSpace(json))
                return default(T);
            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                return default(T);
            }
        }

        /// <summary>
        /// Sprawdza autoryzację: token ważny jeszcze w chwili date i teraz zostaje, inaczej jest odświeżany
        /// tokenem odświeżającym (OAuth, dane klienta z konstruktora) i zapisywany w ustawieniach.
        /// </summary>
        public bool CheckAutorize(int idUstawienia, DateTime date)
        {
            // Without uAllegro there are no tokens to check or refresh, so every API call fails
            // here.
            if (uAllegro == null)
            {
                ErrMsg = "Brak ustawień Allegro.";
                return false;
            }

            // The later of date and now is used. A token that expires before the given future date
            // is refreshed now rather than kept.
            DateTime moment = date > DateTime.Now ? date : DateTime.Now;
            if (!string.IsNullOrEmpty(uAllegro.RESTAccessToken) && uAllegro.RESTAccessTokenExpires.HasValue && uAllegro.RESTAccessTokenExpires.Value > moment)
                return true;

            // A refresh is attempted only with a refresh token that is present and not yet
            // expired; an unknown expiry counts as still valid. Otherwise the user has to link the
            // account again.
            if (string.IsNullOrEmpty(uAllegro.RESTRefreshToken) || (uAllegro.RESTRefreshTokenExpires.HasValue && uAllegro.RESTRefreshTokenExpires.Value <= DateTime.Now))
            {
                ErrMsg = "Brak ważnego tokenu odświeżającego. Połącz ponownie konto Allegro z aplikacją.";
                return false;
            }

            if (string.IsNullOrWhiteSpace(AuthUrl))
            {
                ErrMsg = "Brak adresu autoryzacji Allegro w ustawieniach (" + AuthUrlSetting + ").";
                return false;
            }

            try
            {
                // The refresh_token grant goes in the query string, with each value escaped. A
                // null RedirectUri is sent as an empty value.
                string url = string.Format("{0}/token?grant_type=refresh_token&refresh_token={1}&redirect_uri={2}", AuthUrl.TrimEnd('/'),
                    Uri.EscapeDataString(uAllegro.RESTRefreshToken), Uri.EscapeDataString(RedirectUri ?? string.Empty));
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentLength = 0;
                request.Accept = "application/json";
                // The client authenticates with Basic auth built from ClientID:ClientSecret, so
                // both must come from the constructor.
                request.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(ClientID + ":" + ClientSecret));

                // The refresh uses the same Send as API calls, so LastStatusCode and
                // LastResponseBody here describe the token response.
                string body = Send(request, null, false);
                // Only exactly 200 is accepted here, while DoRequest accepts any 2xx. ErrorText
                // picks up OAuth error_description bodies.
                if (LastStatusCode != 200)
                {
                    ErrMsg = "Nie udało się odświeżyć tokenu Allegro. Kod: " + LastStatusCode + " " + ErrorText(body);
                    return false;
                }

                var json = JObject.Parse(body);
                uAllegro.RESTAccessToken = (string)json["access_token"];
                // The old refresh token is kept when the response does not return a new one.
                if (json["refresh_token"] != null)
                    uAllegro.RESTRefreshToken = (string)json["refresh_token"];
                int expiresIn;
                // The stored expiry is one hour earlier than the server's. For example, expires_in
                // 43200 (12 h) is stored as now + 11 h. If expires_in cannot be parsed, the token
                // is treated as valid for one hour.
                uAllegro.RESTAccessTokenExpires = int.TryParse((string)json["expires_in"], out expiresIn)
                    ? DateTime.Now.AddSeconds(expiresIn).AddHours(-1)
                    : DateTime.Now.AddHours(1);
                // Saves the new tokens so other instances and later runs reuse them instead of
                // refreshing again.
                uAllegro.Save();
                return !string.IsNullOrEmpty(uAllegro.RESTAccessToken);
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd podczas odświeżania tokenu Allegro: " + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Wysyła zapytanie do API. data: obiekt wysyłany jako JSON (przy UploadImage bajty obrazka);
        /// beta: nagłówki beta.v1; content/contentType: surowa treść zamiast JSON (np. PDF faktury);
        /// binary: odpowiedź binarna podawana jako base64Content; version: wersja nagłówka (np. "beta.v1").
        /// </summary>
        public T DoRequest<T>(int idUstawienia, string url, SendHelperREST.TypeREST type = SendHelperREST.TypeREST.Get, object data = null, bool beta = false,
            byte[] content = null, string contentType = null, bool binary = false, string version = null)
        {
            // Cleared first so that an early return (no address, failed authorization) does not
            // leave the previous call's values behind.
            LastStatusCode = 0;
            LastResponseBody = string.Empty;

            if (string.IsNullOrWhiteSpace(BaseUrl))
            {
                ErrMsg = "Brak adresu API Allegro w ustawieniach (" + UrlSetting + ").";
                return default(T);
            }

            if (!CheckAutorize(idUstawienia, DateTime.Now))
                return default(T);

            try
            {
                string method = SendHelperREST.MethodOf(type);
                // version takes precedence over beta. With neither, the media type is
                // application/vnd.allegro.public.v1+json. It is sent as Accept and as the
                // Content-Type for JSON bodies.
                string mediaType = "application/vnd.allegro." + (!string.IsNullOrEmpty(version) ? version : (beta ? "beta.v1" : "public.v1")) + "+json";

                var request = (HttpWebRequest)WebRequest.Create(BuildUrl(url));
                request.Method = method;
                // Binary downloads ask for octet-stream, so the JSON media type is not used for
                // them.
                request.Accept = binary ? "application/octet-stream" : mediaType;
                request.Headers[HttpRequestHeader.Authorization] = "Bearer " + uAllegro.RESTAccessToken;
                request.Headers[HttpRequestHeader.AcceptLanguage] = "pl-PL";

                byte[] payload = null;
                // The body is chosen in this order: raw content, then image bytes for UploadImage,
                // then JSON of data. GET never carries a JSON body.
                if (content != null)
                {
                    payload = content;
                    request.ContentType = contentType ?? "application/octet-stream";
                }
                else if (type == SendHelperREST.TypeREST.UploadImage)
                {
                    payload = data as byte[];
                    // The Content-Type comes from the first bytes. PNG and GIF signatures are
                    // recognised, and anything else, including null, is sent as image/jpeg.
                    request.ContentType = ImageType(payload);
                }
                else if (data != null && method != "GET")
                {
                    payload = Encoding.UTF8.GetBytes(SerializeRequest(data));
                    request.ContentType = mediaType;
                }

                string body = Send(request, payload, binary);
                // Copies the result into the SendHelperREST statics so code that checks those
                // after a call also sees Allegro responses. This happens only once a response has
                // arrived.
                SendHelperREST.LastResponseBody = body;
                SendHelperREST.LastStatusCode = LastStatusCode;

                if (LastStatusCode < 200 || LastStatusCode > 299)
                {
                    ErrMsg = string.Format("Błąd API Allegro ({0} {1}). Kod: {2}. {3}", method, url, LastStatusCode, ErrorText(body));
                    return default(T);
                }

                // For T = string the raw body is returned unparsed, including the base64Content
                // wrapper for binary responses.
                if (typeof(T) == typeof(string))
                    return (T)(object)body;
                if (string.IsNullOrWhiteSpace(body))
                    return default(T);
                return JsonConvert.DeserializeObject<T>(body);
            }
            catch (Exception ex)
            {
                // Network errors, serialization errors and JSON that does not match T all end here
                // as default(T) with a message.
                ErrMsg = string.Format("Błąd podczas zapytania do API Allegro ({0}). Opis: {1}", url, ex.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Pobiera listę stronami (offset/limit) i zbiera elementy z pola listName każdej strony.
        /// Kończy, gdy strona ma mniej elementów niż limit albo zebrano totalCount. Przy błędzie zwraca to, co zebrano.
        /// </summary>
        public List<TItem> DoListRequest<TList, TItem>(int idUstawienia, string url, string listName, SendHelperREST.TypeREST type = SendHelperREST.TypeREST.Get,
            Dictionary<string, string> parameters = null, bool beta = false, int limit = 50)
        {
            var result = new List<TItem>();
            int offset = 0;
            while (true)
            {
                // Built again for each page. Caller parameters are copied first, so an offset or
                // limit among them is overridden.
                var query = new Dictionary<string, string>();
                if (parameters != null)
                    foreach (var p in parameters)
                        query[p.Key] = p.Value;
                query["offset"] = offset.ToString();
                query["limit"] = limit.ToString();

                // Appends with '&' when the url already has a query, so callers may pass their own
                // filters inline.
                string sep = url.Contains("?") ? "&" : "?";
                string pageUrl = url + sep + string.Join("&", query.Select(a => Uri.EscapeDataString(a.Key) + "=" + Uri.EscapeDataString(a.Value ?? string.Empty)));

                TList page = DoRequest<TList>(idUstawienia, pageUrl, type, null, beta);
                // A failed page (non-2xx, exception, empty body) stops the loop. Items from
                // earlier pages are still returned and ErrMsg holds the cause.
                if (page == null)
                    break;

                var items = ListOf<TItem>(page, listName);
                result.AddRange(items);

                int? total = TotalCount(page);
                // offset moves by the number of items actually received, not by limit.
                offset += items.Count;
                // With limit 50 and pages of 50, 50 and 20 items, the requests use offsets 0, 50
                // and 100. The loop stops after the third page because 20 < 50, returning 120
                // items. A totalCount reached earlier also stops it, which avoids an extra empty
                // request.
                if (items.Count == 0 || items.Count < limit || (total.HasValue && result.Count >= total.Value))
                    break;
            }
            return result;
        }

        /// <summary>
        /// Finds the list property by its JsonProperty name or its CLR name, ignoring case, and
        /// uses the first property that matches. An unknown name or a null value gives an empty
        /// list.
        /// </summary>
        private static List<TItem> ListOf<TItem>(object page, string listName)
        {
            foreach (var prop in page.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var attr = prop.GetCustomAttribute<JsonPropertyAttribute>();
                string jsonName = attr != null && attr.PropertyName != null ? attr.PropertyName : prop.Name;
                if (string.Equals(jsonName, listName, StringComparison.OrdinalIgnoreCase) || string.Equals(prop.Name, listName, StringComparison.OrdinalIgnoreCase))
                {
                    var value = prop.GetValue(page) as IEnumerable;
                    return value == null ? new List<TItem>() : value.Cast<TItem>().ToList();
                }
            }
            return new List<TItem>();
        }

        /// <summary>
        /// Looks for a public property named totalCount in any letter case. When it is absent or
        /// null, paging relies only on page size.
        /// </summary>
        private static int? TotalCount(object page)
        {
            var prop = page.GetType().GetProperty("totalCount", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (prop == null)
                return null;
            var value = prop.GetValue(page);
            return value == null ? (int?)null : Convert.ToInt32(value);
        }

        private string BuildUrl(string url)
        {
            // Absolute addresses, such as links returned by the API, are used unchanged.
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return url;
            return BaseUrl.TrimEnd('/') + "/" + url.TrimStart('/');
        }

        private static string ImageType(byte[] image)
        {
            if (image != null && image.Length > 3 && image[0] == 0x89 && image[1] == 0x50 && image[2] == 0x4E && image[3] == 0x47)
                return "image/png";
            if (image != null && image.Length > 2 && image[0] == 0x47 && image[1] == 0x49 && image[2] == 0x46)
                return "image/gif";
            return "image/jpeg";
        }

        /// <summary>Treść komunikatu błędu Allegro (errors[].userMessage / message) albo surowa treść.</summary>
        private static string ErrorText(string body)
        {
            // Builds the readable part of ErrMsg. Order: errors[] messages joined by "; "
            // (userMessage, else message, else code), then OAuth error_description, else the raw
            // body.
            if (string.IsNullOrWhiteSpace(body))
                return string.Empty;
            try
            {
                var json = JObject.Parse(body);
                var errors = json["errors"] as JArray;
                if (errors != null && errors.Count > 0)
                    return string.Join("; ", errors.Select(e => (string)e["userMessage"] ?? (string)e["message"] ?? (string)e["code"]));
                if (json["error_description"] != null)
                    return (string)json["error_description"];
            }
            catch
            {
            }
            // Bodies that are not JSON, or JSON with neither field, are returned as they are.
            return body;
        }

        /// <summary>Wysyła zapytanie i zwraca treść odpowiedzi (także przy kodach błędów); ustawia LastStatusCode.</summary>
        private string Send(HttpWebRequest request, byte[] payload, bool binary)
        {
            // The length is set before the stream is opened; a POST or PUT without a body still
            // sends Content-Length 0.
            if (payload != null)
            {
                request.ContentLength = payload.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(payload, 0, payload.Length);
            }
            else if (request.Method != "GET")
            {
                request.ContentLength = 0;
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse)
            {
                response = (HttpWebResponse)ex.Response;
                // Error bodies are read as text even for binary requests, so ErrorText can parse
                // Allegro's JSON error.
                binary = false;
            }

            using (response)
            using (var stream = response.GetResponseStream())
            using (var memory = new MemoryStream())
            {
                LastStatusCode = (int)response.StatusCode;
                stream.CopyTo(memory);
                var bytes = memory.ToArray();
                // Binary content is wrapped as {"base64Content": ...} so DoRequest<T> can still
                // deserialize it into a type with that property.
                LastResponseBody = binary
                    ? JsonConvert.SerializeObject(new { base64Content = Convert.ToBase64String(bytes) })
                    : Encoding.UTF8.GetString(bytes);
                return LastResponseBody;
            }
        }
    }
}
