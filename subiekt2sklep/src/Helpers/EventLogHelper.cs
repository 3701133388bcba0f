/*
 * Registers a Windows event log source under the given log name, only when no source with that
 * name exists.
 */
using System.Diagnostics;

namespace subiekt2sklep.Helpers
{
    public static class EventLogHelper
    {
        public static void EnsureEventLog(string logName, string sourceName)
        {
            // An existing source is left unchanged, even if it is bound to another log.
            if (!EventLog.SourceExists(sourceName))
            {
                var eventLogCreationData = new EventSourceCreationData(sourceName, logName);
                EventLog.CreateEventSource(eventLogCreationData);
            }
        }
    }
}
