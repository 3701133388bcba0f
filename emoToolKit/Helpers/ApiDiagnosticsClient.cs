/*
 * Reads memory use and connection and lease counts from a local Web API service over HTTP, and
 * asks it to drain sessions, so a caller can request a drain and then poll WaitUntilLeasesZero.
 * Every call goes through TimeoutWebClient with the shared TimeoutSeconds, and failures become
 * null or false rather than exceptions.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace emoToolKit.Helpers
{
    /// <summary>
    /// Diagnostyka lokalnej usługi Web API: pamięć, połączenia i dzierżawy sesji oraz żądanie "drain"
    /// (POST /admin/api/sessions/drain) przed zatrzymaniem usługi.
    /// </summary>
    public static class ApiDiagnosticsClient
    {
        public class MemoryInfo
        {
            public decimal WorkingSetMb { get; set; }
            public decimal ManagedMb { get; set; }
        }

        public class ConnectionsInfo
        {
            public int TotalConnections { get; set; }
            public int TotalActiveLeases { get; set; }
        }

        /// <summary>
        /// Shared by all requests of this class and read when each client is created; 10 gives a
        /// 10000 ms request timeout.
        /// </summary>
        public static int TimeoutSeconds { get; set; } = 10;

        private static string Url(string baseUrl, string path)
        {
            return (baseUrl ?? string.Empty).TrimEnd('/') + path;
        }

        private static T Get<T>(string url) where T : class
        {
            try
            {
                using (var client = new TimeoutWebClient(TimeoutSeconds))
                {
                    client.Encoding = Encoding.UTF8;
                    // Network errors, timeouts, HTTP error statuses and unparsable JSON all end in
                    // the catch, so a null result does not say which one happened.
                    return JsonConvert.DeserializeObject<T>(client.DownloadString(url));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Zużycie pamięci usługi (GET /admin/api/diagnostics/memory); null bez odpowiedzi.</summary>
        public static MemoryInfo GetMemoryInfo(string baseUrl)
        {
            return Get<MemoryInfo>(Url(baseUrl, "/admin/api/diagnostics/memory"));
        }

        /// <summary>Połączenia i aktywne dzierżawy (GET /admin/api/diagnostics/connections); null bez odpowiedzi.</summary>
        public static ConnectionsInfo GetConnectionsInfo(string baseUrl)
        {
            return Get<ConnectionsInfo>(Url(baseUrl, "/admin/api/diagnostics/connections"));
        }

        /// <summary>Prosi usługę o wygaszenie sesji; true, gdy usługa przyjęła żądanie (kod 2xx).</summary>
        public static bool RequestDrain(string baseUrl, string token, string reason = null, string requester = null, int deleteAfterMinutes = 10, int minAgeMinutes = 20)
        {
            try
            {
                using (var client = new TimeoutWebClient(TimeoutSeconds))
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.Headers[HttpRequestHeader.Authorization] = "Bearer " + token;
                    // The anonymous object's property names become the JSON field names, with the
                    // defaults
                    // {"reason":null,"requester":null,"deleteAfterMinutes":10,"minAgeMinutes":20}.
                    string body = JsonConvert.SerializeObject(new { reason, requester, deleteAfterMinutes, minAgeMinutes });
                    client.UploadString(Url(baseUrl, "/admin/api/sessions/drain"), "POST", body);
                    // WebClient throws on an error status, so reaching this line means the service
                    // accepted the request.
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Czeka, aż liczba aktywnych dzierżaw spadnie do zera; false po upływie maxWait.</summary>
        public static bool WaitUntilLeasesZero(string baseUrl, TimeSpan maxWait, TimeSpan interval)
        {
            DateTime end = DateTime.Now + maxWait;
            do
            {
                var info = GetConnectionsInfo(baseUrl);
                // A failed poll returns null and counts as not yet drained, so an unreachable
                // service keeps the loop waiting until maxWait runs out.
                if (info != null && info.TotalActiveLeases == 0)
                    return true;
                // Stops rather than sleeping past the deadline: with maxWait 30 s and interval 10
                // s the polls fall near 0, 10, 20 and 30 s, plus the time each request takes.
                if (DateTime.Now + interval > end)
                    break;
                Thread.Sleep(interval);
            }
            while (DateTime.Now < end);
            return false;
        }

        private class TimeoutWebClient : WebClient
        {
            private readonly int seconds;

            public TimeoutWebClient(int seconds)
            {
                this.seconds = seconds;
            }

            protected override WebRequest GetWebRequest(Uri address)
            {
                var request = base.GetWebRequest(address);
                // WebRequest.Timeout is in milliseconds.
                request.Timeout = seconds * 1000;
                return request;
            }
        }
    }
}
