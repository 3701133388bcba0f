/*
 * Checks a connection to the shop web service using explicitly supplied settings. Wyslij builds a
 * GET request for the warehouses method with login, optional OAuth-key and sandbox headers and
 * optional Basic credentials, sends it through the static SendHelperREST helper and deserialises
 * the JSON body into Magazyny. Every failure path sets ErrMsg and returns false, and results can
 * be written to an event log bound to the program database. The helper's timeout is shared static
 * state, so it is swapped for the call and then restored.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;

namespace emoToolKit.Eksport.Interface.Login
{
    /// <summary>Magazyn sklepu; Typ to rodzaj magazynu w sklepie.</summary>
    public class Warehouse
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Typ { get; set; }
    }

    /// <summary>
    /// Logowanie do webserwisu sklepu z podanymi danymi i pobranie jego magazynów. Pola są
    /// podawane jawnie (nie z zapisanych ustawień), np. do sprawdzenia połączenia.
    /// </summary>
    public class Conn2Webserwis
    {
        public int IdUstawienia { get; set; }
        public string App { get; set; } = string.Empty;
        /// <summary>Adres webserwisu.</summary>
        public string Webserwis { get; set; } = string.Empty;
        public string TypWebserwisu { get; set; } = string.Empty;
        public string User { get; set; } = string.Empty;
        public string Pwd { get; set; } = string.Empty;
        /// <summary>Uwierzytelnienie Basic (LoginBasic/PwdBasic).</summary>
        public bool AuthBasic { get; set; }
        public string LoginBasic { get; set; } = string.Empty;
        public string PwdBasic { get; set; } = string.Empty;
        /// <summary>Uwierzytelnienie OAuth kluczami aplikacji (ClientID/ClientSecret/KodAutoryzacji).</summary>
        public bool Auth { get; set; }
        public string ClientID { get; set; } = string.Empty;
        public string ClientSecret { get; set; } = string.Empty;
        public string KodAutoryzacji { get; set; } = string.Empty;
        public DateTime? TokenDate { get; set; }
        /// <summary>Adresy metod w postaci ścieżek (mod_rewrite) zamiast parametru "metoda".</summary>
        public bool ModRewrite { get; set; } = true;
        public bool Sandbox { get; set; }
        /// <summary>Czas oczekiwania na odpowiedź w sekundach.</summary>
        public int TimeOut { get; set; } = 30;

        public List<Warehouse> Magazyny { get; private set; } = new List<Warehouse>();
        public string ErrMsg { get; private set; } = string.Empty;

        /// <summary>
        /// Loguje się do webserwisu i pobiera listę magazynów sklepu. connStrEmo: baza programu,
        /// do której trafia wpis o błędzie; logujWszystko: wpis także o udanym połączeniu.
        /// </summary>
        public bool Wyslij(string connStrEmo, bool logujWszystko)
        {
            // Both outputs are reset first so a failed call never leaves warehouses or an error
            // from an earlier call.
            ErrMsg = string.Empty;
            Magazyny = new List<Warehouse>();
            if (string.IsNullOrWhiteSpace(Webserwis))
            {
                ErrMsg = "Brak adresu webserwisu.";
                Zapisz(connStrEmo, ErrMsg, true);
                return false;
            }
            // With ModRewrite on, the method is a path segment, otherwise a query string; for
            // example "shop/api/" becomes "shop/api/magazyny" or "shop/api/?metoda=magazyny", and
            // trimming the trailing slash keeps it from being doubled.
            string metoda = ModRewrite ? "magazyny" : "?metoda=magazyny";
            string url = Webserwis.TrimEnd('/') + "/" + metoda;
            var naglowki = new Dictionary<string, string>
            {
                { "X-Login", User ?? string.Empty },
                { "X-Password", Pwd ?? string.Empty },
                { "X-Source", App ?? string.Empty }
            };
            // OAuth headers are added only when Auth is on and a client id is present; a null
            // secret or code is sent as an empty header rather than dropped.
            if (Auth && !string.IsNullOrEmpty(ClientID))
            {
                naglowki["X-Client-Id"] = ClientID;
                naglowki["X-Client-Secret"] = ClientSecret ?? string.Empty;
                naglowki["X-Authorization-Code"] = KodAutoryzacji ?? string.Empty;
            }
            if (Sandbox)
                naglowki["X-Sandbox"] = "1";
            // Basic credentials are passed only when enabled and a login is given; null means no
            // Basic authentication.
            NetworkCredential basic = AuthBasic && !string.IsNullOrEmpty(LoginBasic) ? new NetworkCredential(LoginBasic, PwdBasic) : null;

            // The previous shared timeout is saved here, and the finally block puts it back
            // whether the call succeeds, fails or throws; a non-positive TimeOut leaves the
            // current value in use.
            int timeout = SendHelperREST.Timeout;
            try
            {
                if (TimeOut > 0)
                    SendHelperREST.Timeout = TimeOut;
                string body = SendHelperREST.Send(url, SendHelperREST.TypeREST.Get, null, naglowki, basic, false);
                // Any status outside 200–299 counts as failure. The helper's own message is used
                // when there is one; otherwise ErrMsg becomes the code and raw body, for example
                // "Kod odpowiedzi: 401. ...".
                if (SendHelperREST.LastStatusCode < 200 || SendHelperREST.LastStatusCode > 299)
                {
                    ErrMsg = string.IsNullOrEmpty(SendHelperREST.ErrMsg) ? string.Format("Kod odpowiedzi: {0}. {1}", SendHelperREST.LastStatusCode, body) : SendHelperREST.ErrMsg;
                    Zapisz(connStrEmo, ErrMsg, true);
                    return false;
                }
                // A JSON null body deserialises to null, which is replaced with an empty list so
                // Magazyny is never null after success.
                Magazyny = JsonConvert.DeserializeObject<List<Warehouse>>(body) ?? new List<Warehouse>();
                if (logujWszystko)
                    Zapisz(connStrEmo, string.Format("Połączono z webserwisem {0}; magazynów: {1}.", Webserwis, Magazyny.Count), false);
                return true;
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                Zapisz(connStrEmo, ErrMsg, true);
                return false;
            }
            finally
            {
                SendHelperREST.Timeout = timeout;
            }
        }

        /// <summary>
        /// Does nothing without a connection string; entries use App as their source.
        /// </summary>
        private void Zapisz(string connStrEmo, string tekst, bool blad)
        {
            if (string.IsNullOrEmpty(connStrEmo))
                return;
            new objekty.EventLog(connStrEmo) { Source = App }.WriteEntry(tekst, blad ? System.Diagnostics.EventLogEntryType.Error : System.Diagnostics.EventLogEntryType.Information);
        }
    }
}
