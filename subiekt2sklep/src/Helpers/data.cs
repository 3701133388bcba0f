/*
 * Creates a SQL Server database by running a script taken from app settings, with its files placed
 * beside the current database's data file. GetPath reads a data-file path from sys.database_files.
 * Install turns that path's folder into PathDane and PathLog, fills them into SkryptInstalacji as
 * {0} and {1}, splits the result on '#', and runs each piece in order. Failures are kept out of
 * the caller's way through ErrMsg or the event log, and NowaInstalacja becomes true only after
 * every command has run.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace subiekt2sklep.Helpers
{
    internal class data
    {
        private readonly string ConnStr;
        private string rejestry;
        private string app;

        public string PathDane { get; set; }

        public string PathLog { get; set; }

        public string Path { get; set; }

        public string ErrMsg { get; private set; }

        public bool NowaInstalacja { get; private set; }

        public data(string connStr, string app, string rejestry)
        {
            this.app = app;
            this.rejestry = rejestry;
            ConnStr = connStr;
        }

        public string GetPath()
        {
            // type = 0 picks data (ROWS) files and leaves out log files. With no ORDER BY, TOP 1
            // returns any one of them when there are several.
            string query = "SELECT TOP 1 physical_name FROM sys.database_files WHERE type = 0";
            string result = string.Empty;
            try
            {
                using (var db = new subiekt2sklep.model.ralrotro(ConnStr))
                {
                    string value = db.Database.SqlQuery<string>(query).FirstOrDefault();
                    if (!string.IsNullOrEmpty(value))
                        result = value;
                }
            }
            catch (Exception ex)
            {
                // On failure the empty string is returned. In Install, new FileInfo("") then
                // throws into the inner catch, so PathDane and PathLog keep their earlier values,
                // and null formats as empty.
                ErrMsg = ex.Message;
            }
            return result;
        }

        public void Install(string dbName)
        {
            ErrMsg = string.Empty;
            // When this returns true, Install exits at once with NowaInstalacja false and ErrMsg
            // empty.
            if (emoToolKit.objekty.baza.data.SprawdzenieBazy(ConnStr, dbName))
                return;

            try
            {
                string filePath = GetPath();
                try
                {
                    PathDane = PathLog = new FileInfo(filePath).Directory.ToString();
                }
                catch (Exception ex)
                {
                    ErrMsg = ex.Message;
                }

                // The setting stores line breaks as a literal backslash-n, which is turned into
                // real newlines here. A missing setting throws on ToString into the outer catch. A
                // trailing '#' yields an empty piece that is still executed.
                string[] commands = string.Format(ConfigurationManager.AppSettings["SkryptInstalacji"].ToString(), PathDane, PathLog)
                    .Replace("\\n", "\n")
                    .Split('#');

                using (var db = new subiekt2sklep.model.ralrotro(ConnStr))
                {
                    // A failing command stops the loop, and earlier commands stay applied because
                    // nothing here wraps them in a transaction.
                    foreach (string command in commands)
                        db.Database.ExecuteSqlCommand(command);
                }
                NowaInstalacja = true;
            }
            catch (Exception ex)
            {
                try
                {
                    // The install error is written to the event log under source app. ErrMsg is
                    // set only if writing that entry fails, and it then holds the logging error's
                    // message.
                    new EventLog { Source = app }.WriteEntry(
                        string.Format("Błąd instalacji bazy {0}: {1}", dbName, ex.Message),
                        EventLogEntryType.Error);
                }
                catch (Exception logEx)
                {
                    ErrMsg = string.Format("Błąd instalacji bazy {0}: {1}", dbName, logEx.Message);
                }
            }
        }
    }
}
