using System.Collections.Generic;
using System.Net;
using bralaVik.Rejestry.Helpers;

namespace emoToolKit.Eksport
{
    /// <summary>
    /// Połączenie z webserwisem sklepu. Adres i klucze pochodzą z ustawień Webserwis:
    /// Serwis (adres), Login i Pwd (klucze webserwisu, nagłówki X-Login/X-Password), Source,
    /// StoreId, a przy BasicAuth także BasicLogin/BasicPwd (uwierzytelnienie Basic).
    /// Metody webserwisu to ścieżki względem adresu, dane idą w JSON.
    /// </summary>
    public class Polaczenie
    {
        public Webserwis Ustawienia { get; }

        public string ErrMsg { get; private set; } = string.Empty;

        public int LastStatusCode { get; private set; }

        public string LastResponseBody { get; private set; } = string.Empty;

        /// <summary>Nazwa procesu wysyłana w nagłówku X-Process (do dziennika webserwisu).</summary>
        public string Proces { get; set; } = string.Empty;

        public Polaczenie(Webserwis ustawienia, string proces = null)
        {
            Ustawienia = ustawienia;
            Proces = proces ?? string.Empty;
        }

        public string Url(string metoda)
        {
            return (Ustawienia?.Serwis ?? string.Empty).TrimEnd('/') + "/" + metoda.TrimStart('/');
        }

        public Dictionary<string, string> Naglowki()
        {
            var h = new Dictionary<string, string>();
            if (Ustawienia == null)
                return h;
            h["X-Login"] = Ustawienia.Login ?? string.Empty;
            h["X-Password"] = Ustawienia.Pwd ?? string.Empty;
            if (!string.IsNullOrEmpty(Ustawienia.Source))
                h["X-Source"] = Ustawienia.Source;
            if (Ustawienia.StoreId > 0)
                h["X-Store"] = Ustawienia.StoreId.ToString();
            if (!string.IsNullOrEmpty(Proces))
                h["X-Process"] = Proces;
            if (!string.IsNullOrEmpty(Ustawienia.ClientID) && !string.IsNullOrEmpty(Ustawienia.TokenDate))
                h["Authorization"] = "Bearer " + Ustawienia.TokenDate;
            return h;
        }

        public NetworkCredential Basic()
        {
            if (Ustawienia != null && Ustawienia.BasicAuth && !string.IsNullOrEmpty(Ustawienia.BasicLogin))
                return new NetworkCredential(Ustawienia.BasicLogin, Ustawienia.BasicPwd);
            return null;
        }

        /// <summary>
        /// Wywołuje metodę webserwisu. Zwraca odpowiedź jako T albo default(T) przy błędzie
        /// (opis w ErrMsg). Bez adresu webserwisu nic nie wysyła.
        /// </summary>
        public T Wyslij<T>(string metoda, SendHelperREST.TypeREST typ, object dane = null)
        {
            ErrMsg = string.Empty;
            LastStatusCode = 0;
            LastResponseBody = string.Empty;
            if (Ustawienia == null || string.IsNullOrWhiteSpace(Ustawienia.Serwis))
            {
                ErrMsg = "Brak adresu webserwisu sklepu w ustawieniach.";
                return default(T);
            }
            if (!OdswiezToken())
                return default(T);
            T wynik = SendHelperREST.DoRequest<T>(Url(metoda), typ, dane, Naglowki(), Basic());
            LastStatusCode = SendHelperREST.LastStatusCode;
            LastResponseBody = SendHelperREST.LastResponseBody;
            ErrMsg = SendHelperREST.ErrMsg ?? string.Empty;
            return wynik;
        }

        /// <summary>
        /// Webserwis z kluczami aplikacji (ClientID/ClientSecret): gdy nie ma tokenu albo minął jego
        /// termin (UpdateToken), pobiera nowy (metoda oauth/token, kod autoryzacji CodeAuth) i zapisuje
        /// go w ustawieniach (TokenDate, UpdateToken). Odświeżenie jest odnotowane dla getEngine.GetTokenRefresh.
        /// </summary>
        public bool OdswiezToken()
        {
            if (string.IsNullOrEmpty(Ustawienia.ClientID))
                return true;
            if (!string.IsNullOrEmpty(Ustawienia.TokenDate) && Ustawienia.UpdateToken.HasValue && Ustawienia.UpdateToken.Value > System.DateTime.Now)
                return true;
            var token = SendHelperREST.DoRequest<TokenOdpowiedz>(Url("oauth/token"), SendHelperREST.TypeREST.Post, new
            {
                grant_type = string.IsNullOrEmpty(Ustawienia.CodeAuth) ? "client_credentials" : "authorization_code",
                client_id = Ustawienia.ClientID,
                client_secret = Ustawienia.ClientSecret,
                code = Ustawienia.CodeAuth
            }, null, Basic());
            if (token == null || string.IsNullOrEmpty(token.access_token))
            {
                ErrMsg = "Nie udało się pobrać tokenu webserwisu: " + SendHelperREST.ErrMsg;
                LastStatusCode = SendHelperREST.LastStatusCode;
                return false;
            }
            Ustawienia.TokenDate = token.access_token;
            Ustawienia.UpdateToken = System.DateTime.Now.AddSeconds(token.expires_in > 60 ? token.expires_in - 60 : token.expires_in);
            Ustawienia.RefresTokenDate = System.DateTime.Now;
            try
            {
                Ustawienia.Save();
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Nie zapisano tokenu webserwisu: " + ex.Message);
            }
            getEngine.ZapiszOdswiezenie(Ustawienia.typWebserwisu);
            return true;
        }

        private class TokenOdpowiedz
        {
            public string access_token { get; set; }
            public int expires_in { get; set; }
        }

        /// <summary>true, gdy webserwis odpowiedział na metodę kodem 2xx.</summary>
        public bool Udane
        {
            get { return LastStatusCode >= 200 && LastStatusCode <= 299; }
        }
    }
}
