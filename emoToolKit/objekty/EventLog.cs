using System;
using System.Diagnostics;
using bralaVik.model;

namespace emoToolKit.objekty
{
    /// <summary>
    /// Dziennik zdarzeń programu. Wpisy trafiają do tabeli EventLog bazy programu (connStr),
    /// przypisane do bieżącego ustawienia sklepu (IdUstawienia, gdy jest większe od zera).
    /// Źródło (Source) poprzedza treść wpisu.
    /// </summary>
    public class EventLog : IDisposable
    {
        /// <summary>Ustawienie sklepu, do którego przypisywane są nowe wpisy; ustawia je program przy zmianie sklepu.</summary>
        public static int IdUstawienia { get; set; }

        private readonly string ConnStr;

        public string Source { get; set; } = string.Empty;

        public EventLog(string connStr)
        {
            ConnStr = connStr;
        }

        /// <summary>
        /// Zapisuje wpis. Błąd zapisu (np. brak połączenia z bazą) nie przerywa wołającego,
        /// który zwykle loguje właśnie obsługę innego błędu; trafia wtedy do Trace.
        /// </summary>
        public void WriteEntry(string message, EventLogEntryType type)
        {
            string text = string.IsNullOrEmpty(Source) ? message : Source + ": " + message;
            try
            {
                using (var model = new modelRegistry(ConnStr))
                {
                    model.EventLogs.Add(new bralaVik.model.EventLog
                    {
                        ev_Msg = text,
                        ev_Data = DateTime.Now,
                        ev_Type = TypWpisu(type),
                        ev_Sklep = IdUstawienia > 0 ? IdUstawienia : (int?)null
                    });
                    model.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("EventLog: nie zapisano wpisu [{0}] {1} ({2})", type, text, ex.Message));
            }
        }

        /// <summary>Typ wpisu jak w bralaVik.Helpers.New.EventType: 1 błąd, 2 ostrzeżenie, 3 informacja.</summary>
        private static int TypWpisu(EventLogEntryType type)
        {
            switch (type)
            {
                case EventLogEntryType.Error:
                case EventLogEntryType.FailureAudit:
                    return 1;
                case EventLogEntryType.Warning:
                    return 2;
                default:
                    return 3;
            }
        }

        public void Dispose()
        {
        }
    }
}
