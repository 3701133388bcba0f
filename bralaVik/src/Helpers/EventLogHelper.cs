using System;
using System.Diagnostics;
using bralaVik.Helpers.New;
using bralaVik.model;

namespace bralaVik.Helpers
{
    /// <summary>
    /// The program's logger. Each entry goes to the system event log (errSystem, under the
    /// application name as source) and/or to the table EventLog of the program's database (errDB,
    /// with the shop id, the type and an optional SKU). A failing target is skipped, so logging
    /// never breaks the caller.
    /// </summary>
    public class EventLogHelper : IDisposable
    {
        private readonly string ConnStr;
        private readonly int? IdUstawienia;
        private readonly string AppName;
        private readonly string LogName = "Application";
        private readonly bool ErrSystem;
        private readonly bool ErrDB;
        private System.Diagnostics.EventLog systemLog;

        public EventLogHelper(string connStr, int idUstawienia, string appName, bool errSystem, bool errDB)
        {
            ConnStr = connStr;
            IdUstawienia = idUstawienia;
            AppName = appName;
            ErrSystem = errSystem;
            ErrDB = errDB;
        }

        /// <summary>
        /// Writes only to the system event log: the given source in the given log.
        /// </summary>
        public EventLogHelper(string source, string logName)
        {
            AppName = source;
            LogName = logName;
            ErrSystem = true;
        }

        public void WriteEntry(string message, EventType type)
        {
            WriteEntry(message, string.Empty, type);
        }

        public void WriteEntry(string message, EventLogEntryType type)
        {
            WriteEntry(message, string.Empty, type == EventLogEntryType.Error || type == EventLogEntryType.FailureAudit ? EventType.Error
                                             : type == EventLogEntryType.Warning ? EventType.Warning : EventType.Info);
        }

        /// <summary>
        /// As WriteEntry(message, type); sku (a product symbol, order or document id) is stored with
        /// the entry in the database.
        /// </summary>
        public void WriteEntry(string message, string sku, EventType type)
        {
            if (ErrSystem)
            {
                try
                {
                    if (systemLog == null)
                        systemLog = new System.Diagnostics.EventLog(LogName) { Source = AppName };
                    systemLog.WriteEntry(message, type == EventType.Error || type == EventType.Exception || type == EventType.ConnectionError ? EventLogEntryType.Error
                                                : type == EventType.Warning ? EventLogEntryType.Warning : EventLogEntryType.Information);
                }
                catch
                {
                }
            }

            if (ErrDB)
            {
                try
                {
                    using (modelRegistry model = new modelRegistry(ConnStr))
                    {
                        model.EventLogs.Add(new model.EventLog()
                        {
                            ev_Msg = message,
                            ev_Data = DateTime.Now,
                            ev_Type = (int)type,
                            ev_Sklep = IdUstawienia,
                            ev_SKU = sku ?? string.Empty
                        });
                        model.SaveChanges();
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Releases the system event log handle; a later WriteEntry opens it again.
        /// </summary>
        public void Close()
        {
            systemLog?.Close();
            systemLog = null;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
