/*
 * Sends a text message through an HTTP gateway as a form-encoded POST with a bearer token, and
 * separately looks up a document buyer's phone number in SQL Server. Send first checks the number,
 * the text and the token. It then builds the form fields, posts them through SendHelperREST, and
 * reads both the HTTP status and any error object in the JSON reply. Every failure in Send puts
 * its reason in ErrMsg and returns false. The phone lookup is static and does not use the gateway
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using emoToolKit.Eksport;
using Newtonsoft.Json.Linq;

namespace emoToolKit.ERP
{
    /// <summary>
    /// Wysyłka SMS przez bramkę HTTP (protokół SMSAPI: token w Login, nadawca w Name, Eco: SMS
    /// bez nazwy nadawcy). Adres bramki: ustawienie aplikacji "SMSApiUrl".
    /// </summary>
    public class SMS
    {
        /// <summary>
        /// Login is sent as the bearer token, Name as the sender, and Eco selects the Eco sender;
        /// if this is null, every Send fails before any request is made.
        /// </summary>
        private readonly bralaVik.Rejestry.Helpers.SMS Ustawienia;
        private readonly int IdUstawienia;

        public string ErrMsg { get; private set; } = string.Empty;

        public SMS(bralaVik.Rejestry.Helpers.SMS ustawienia, int idUstawienia)
        {
            Ustawienia = ustawienia;
            IdUstawienia = idUstawienia;
        }

        public static string AdresBramki
        {
            get
            {
                string url = ConfigurationManager.AppSettings["SMSApiUrl"];
                // An empty or whitespace setting falls back to the built-in gateway address; a
                // configured value is trimmed first.
                return string.IsNullOrWhiteSpace(url) ? "https://api.smsapi.pl/sms.do" : url.Trim();
            }
        }

        /// <summary>
        /// Wysyła wiadomość na numer telefon. bezPolskichZnakow: zamiana polskich liter na łacińskie
        /// (krótsza wiadomość). Zwraca false i opis w ErrMsg, gdy bramka nie przyjęła SMS.
        /// </summary>
        public bool Send(string telefon, string tresc, bool bezPolskichZnakow = false)
        {
            // Cleared at the start so that a message left by an earlier call does not survive a
            // successful one.
            ErrMsg = string.Empty;
            // Keeps only digits and plus signs, so "+48 600-100-200" becomes "+48600100200". The
            // length check counts the plus, so "+12345678" (9 characters) passes.
            string numer = new string((telefon ?? string.Empty).Where(c => char.IsDigit(c) || c == '+').ToArray());
            if (numer.Length < 9)
            {
                ErrMsg = "Nieprawidłowy numer telefonu: " + telefon;
                return false;
            }
            if (string.IsNullOrWhiteSpace(tresc))
            {
                ErrMsg = "Pusta treść wiadomości.";
                return false;
            }
            if (Ustawienia == null || string.IsNullOrWhiteSpace(Ustawienia.Login))
            {
                ErrMsg = "Brak klucza bramki SMS w ustawieniach.";
                return false;
            }

            // The leading plus is dropped from the number sent, the text is optionally stripped of
            // diacritics, and the reply is requested as JSON.
            var pola = new Dictionary<string, string>
            {
                { "to", numer.TrimStart('+') },
                { "message", bezPolskichZnakow ? BezOgonkow(tresc) : tresc },
                { "format", "json" },
                { "encoding", "utf-8" }
            };
            // Eco takes precedence over Name: when Eco is set the sender is "Eco" whatever Name
            // holds, and when neither is set no from field is sent.
            if (Ustawienia.Eco)
                pola["from"] = "Eco";
            else if (!string.IsNullOrWhiteSpace(Ustawienia.Name))
                pola["from"] = Ustawienia.Name;

            // Each key and value is percent-encoded separately and the pairs are joined with &,
            // which matches the form content type declared below.
            string body = string.Join("&", pola.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
            var naglowki = new Dictionary<string, string>
            {
                { "Authorization", "Bearer " + Ustawienia.Login },
                { "Content-Type", "application/x-www-form-urlencoded" }
            };
            // The outcome is judged from SendHelperREST.LastStatusCode and its ErrMsg, which are
            // read right after this call, rather than from the returned body alone.
            string odp = SendHelperREST.Send(AdresBramki, SendHelperREST.TypeREST.Post, body, naglowki, null, false);
            // Any status outside 200–299 counts as a failure. The helper's own error text is
            // preferred; if it is empty, the raw reply body is shown.
            if (SendHelperREST.LastStatusCode < 200 || SendHelperREST.LastStatusCode > 299)
            {
                ErrMsg = string.IsNullOrEmpty(SendHelperREST.ErrMsg) ? "Bramka SMS: " + odp : SendHelperREST.ErrMsg;
                return false;
            }
            try
            {
                // A 2xx reply can still carry an error object; in that case its error code and
                // message go to ErrMsg.
                JObject json = JObject.Parse(odp);
                if (json["error"] != null)
                {
                    ErrMsg = string.Format("Bramka SMS: {0} {1}", json["error"], json["message"]);
                    return false;
                }
            }
            catch (Exception)
            {
                // Odpowiedź 2xx bez JSON traktowana jako przyjęta.
            }
            return true;
        }

        /// <summary>
        /// Telefon nabywcy dokumentu ERP o id dokument, z bazy connStr; pusty, gdy brak. W bazie
        /// Subiekta GT: podstawowy telefon płatnika dokumentu; w bazie programu: telefon zapisany
        /// przy zamówieniu przeniesionym do tego dokumentu.
        /// </summary>
        public static string GetSubiektMail(int dokument, string connStr)
        {
            // Non-positive ids return empty without opening a connection.
            if (dokument <= 0)
                return string.Empty;
            // The batch chooses its query by which table exists. If dok__Dokument exists, it takes
            // the payer's phone through the address and phone tables, primary number first.
            // Otherwise, if zamowienia exists, it takes the phone from the newest order row. If
            // neither exists, no result set comes back.
            const string sql = @"IF OBJECT_ID('dbo.dok__Dokument') IS NOT NULL
    SELECT TOP 1 t.tel_Numer
    FROM dbo.dok__Dokument d
    JOIN dbo.adr__Ewid a ON a.adr_IdObiektu = d.dok_PlatnikId
    JOIN dbo.tel__Ewid t ON t.tel_IdAdresu = a.adr_Id
    WHERE d.dok_Id = @dok AND ISNULL(t.tel_Numer, '') <> ''
    ORDER BY t.tel_Podstawowy DESC
ELSE IF OBJECT_ID('dbo.zamowienia') IS NOT NULL
    SELECT TOP 1 lz_Telefon FROM dbo.zamowienia WHERE lz_Zamowienie = @dok AND ISNULL(lz_Telefon, '') <> '' ORDER BY lz_Id DESC";
            try
            {
                using (var conn = new SqlConnection(connStr))
                using (var cmd = new SqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@dok", dokument);
                    conn.Open();
                    // Convert.ToString turns a null or DBNull scalar into an empty string, so a
                    // missing row also gives empty.
                    return (Convert.ToString(cmd.ExecuteScalar()) ?? string.Empty).Trim();
                }
            }
            catch (Exception)
            {
                // Connection and query errors are swallowed here, so the caller gets the same
                // empty string as when no phone exists.
                return string.Empty;
            }
        }

        private static string BezOgonkow(string tekst)
        {
            // ł and Ł have no decomposed form, so they are replaced first. FormD then splits the
            // other letters into a base letter plus a combining mark, for example "ą" into "a" and
            // an ogonek.
            string normalized = tekst.Replace('ł', 'l').Replace('Ł', 'L').Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder();
            // Combining marks are dropped and the rest is recomposed with FormC, so "Zażółć"
            // becomes "Zazolc".
            foreach (char c in normalized)
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
