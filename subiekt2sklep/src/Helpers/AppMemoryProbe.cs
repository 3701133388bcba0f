using System;
using System.Diagnostics;
using System.Linq;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Pamięć (working set, MB) usług API dla kolumny "pamiec" okna ustawień. Usługa podaje ją w swoich
    /// komunikatach (/logInMessages, pole MemoryUsageMiB); gdy jej nie poda, okno bierze pamięć procesu SKP.exe.
    /// </summary>
    public static class AppMemoryProbe
    {
        public class Result
        {
            public bool Success { get; set; }
            public decimal WorkingSetMB { get; set; }
            public string Detail { get; set; } = string.Empty;
        }

        /// <summary>
        /// Najnowsza pamięć, jaką usługa pod adresem url podała w komunikatach; komunikaty sesji sessionId mają
        /// pierwszeństwo przed komunikatami innych sesji. Success = false (z opisem w Detail), gdy usługa nie
        /// odpowiada albo nie podaje pamięci.
        /// </summary>
        public static Result TryMeasure(string url, Guid sessionId)
        {
            var result = new Result();
            try
            {
                var messages = VersionClient.LogInMessagesApi.GetLogInMessagesAsync(url).GetAwaiter().GetResult()
                    .Where(m => m.MemoryUsageMiB.HasValue && m.MemoryUsageMiB.Value > 0m)
                    .ToList();
                var own = messages.Where(m => string.Equals(m.SessionId, sessionId.ToString(), StringComparison.OrdinalIgnoreCase)).ToList();
                var last = (own.Count > 0 ? own : messages).OrderByDescending(m => m.AddDate).FirstOrDefault();
                if (last == null)
                {
                    result.Detail = "usługa nie podała pamięci";
                    return result;
                }
                result.WorkingSetMB = Math.Round(last.MemoryUsageMiB.Value, 2);
                result.Success = true;
                result.Detail = last.SessionId ?? string.Empty;
            }
            catch (Exception ex)
            {
                result.Detail = ex.Message;
            }
            return result;
        }

        /// <summary>Suma pamięci (working set, MB) uruchomionych procesów SKP; 0, gdy żaden nie działa.</summary>
        public static decimal TryGetSkpProcessWorkingSetMB()
        {
            long bytes = 0;
            foreach (Process p in Process.GetProcessesByName("SKP"))
            {
                using (p)
                {
                    try { bytes += p.WorkingSet64; } catch { }
                }
            }
            return Math.Round(bytes / 1024m / 1024m, 2);
        }
    }
}
