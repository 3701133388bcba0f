/*
 * Connects the integration to the ERP through its COM automation object, implementing iConnection
 * on top of the shared Wejcie state held in Dane. Open builds a connection string from Dane's
 * configurations and checks it. It then opens a plain SqlConnection and looks up the application
 * user's id in pd_uzytkownik. Next it either reuses the static Wejcie.ConnStat or logs a new COM
 * object on in a separate STA thread, storing it in Dane.Conn and ConnStat. Failures come back as
 * false with ErrMsg set, and GetError turns HRESULT text into messages.
 */
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;
using emo.Context;
using InsERT;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace lormeVan.Set.Connection
{
    /// <summary>
    /// Metoda korzysta z zainstalowanego interfejsu Sfery GT - ROZBUDOWAŁEM (api konfigurator.dll)
    /// </summary>
    public class Navireo : iConnection, IDisposable
    {
        #region InterfejsiConnection
        public bool IsReconnect { get; set; }

        public string ErrMsg { get; set; }

        public string ConnStr { get; set; }

        /// <summary>
        /// Obiekt danych wejściowych dla połączenia
        /// </summary>
        public Wejcie Dane { get; set; }

        private InsERT.GT mp { get; set; }
        private InsERT.Navireo danePolaczenia { get; set; }
        #endregion

        #region InterfejsConnection

        /// <summary>
        /// No transaction is started here; Trans is only cleared, and Commit and Rollback do
        /// nothing, so every change goes through the COM object as it happens.
        /// </summary>
        public void BeginTransaction()
        {
            //Zmienna ma symbolizować nie rozpoczeta transakcje
            Dane.Trans = null;
        }

        /// <summary>
        /// This overload always fails with a fixed message; only the parameterless Open below
        /// connects.
        /// </summary>
        public bool Open(string ConnStr)
        {
            ErrMsg = "Nie zaimplementowano";
            return false;
        }

        public void ChangeDatabase(string dbName)
        {
            Dane.sqlConn.ChangeDatabase(dbName);
        }

        /// <summary>
        /// Metoda do zatwierdzania bez narzutu wydajności, zastosowana specyficzna dla napojenia
        /// </summary>
        public void Commit()
        {
        }

        /// <summary>
        /// Closes and drops the SQL connection and clears the COM references on this instance; the
        /// static Wejcie.ConnStat is left set, so a kept COM object stays available to later Open
        /// calls.
        /// </summary>
        public void Dispose()
        {
            if (Dane.sqlConn != null)
            {
                Dane.sqlConn.Close();
                Dane.sqlConn = null;
            }

            mp = null;
            danePolaczenia = null;

            Dane.Conn = null;
            Dane.Trans = null;
        }

        public System.Data.SqlClient.SqlConnection GetSQLConn()
        {
            return Dane.sqlConn;
        }

        /// <summary>
        /// Returns the same connection as GetSQLConn.
        /// </summary>
        public System.Data.SqlClient.SqlConnection GetSQLConnORG()
        {
            return Dane.sqlConn;
        }

        /// <summary>
        /// Task z wykorzystaniem metody GetUserId
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        [STAThread]
        public bool Open(object dbName = null)
        {
            bool zwrot = false;

            string AppConnStr = string.Empty;

            try
            {
                ApplicationParameters ap = new ApplicationParameters()
                {
                    AppName = "s2s",
                    BazaEmo = "ralrotro",
                    DB = @"e-mo.pl\s2s\DB",
                    dbMultiple = "dbMultiple",
                    DBName = "dbName",
                    IdUstawienia = Dane.IdUstawienia
                };

                var dbConfig = new DbConnectionConfiguration(Dane.AppConfig, Dane.DefaultConfig, ap);
                ConnectionStringHelper ConStrHelper = new ConnectionStringHelper(dbConfig, ap);

                // The default string goes to GetUserId, while the SqlConnection below is built for
                // the "ralrotro" database.
                ConnStr = ConStrHelper.BuildConnectionString();
                string error = string.Empty;
                // sqlConn is opened only if the check passes. Otherwise Open stops with the
                // check's error.
                if (ConnectionHelper.CheckConnection(ConStrHelper.BuildConnectionString("ralrotro"), out error))
                {
                    Dane.sqlConn = new System.Data.SqlClient.SqlConnection(ConStrHelper.BuildConnectionString("ralrotro"));
                    Dane.sqlConn.Open();
                }
                else
                {
                    ErrMsg = error;
                    return false;
                }

                // GetUserId returns 0 when no row matches, so zero or less means the configured
                // application user does not exist and Open stops before any COM login.
                int UserId = GetUserId(dbConfig.AppUserName, ConnStr);

                if (UserId <= 0)
                {
                    ErrMsg = $"Nie znaleziono użytkownika *{dbConfig.AppUserName}* w bazie danych.";
                    return false;
                }

                // With TrzymajPolaczenie set and a COM object already kept from an earlier
                // successful login, it is reused without logging on again.
                if (Dane.TrzymajPolaczenie && Wejcie.ConnStat != null)
                {
                    Dane.Conn = Wejcie.ConnStat;
                    zwrot = true;
                }
                else
                {
                    TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();

                    // The COM object is created and logged on in its own thread set to STA before
                    // Start; Join blocks the caller until the login has finished or failed.
                    Thread t = new Thread(() =>
                    {
                        try
                        {
                            Type objType = Type.GetTypeFromCLSID(new Guid("02A5FA83-938F-4AB2-87CE-BAB5A0B3DC57"));

                            InsERT.Navireo navireo = (InsERT.Navireo)Activator.CreateInstance(objType);

                            // Server authentication is Windows or mixed depending on the config,
                            // while the application login always uses mixed mode with the user id
                            // found above and the application password.
                            navireo.Zaloguj(dbConfig.Server, dbConfig.IsWindowsAuthentication ? InsERT.AutentykacjaEnum.gtaAutentykacjaWindows : InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana, dbConfig.UserName, dbConfig.Password, dbConfig.DatabaseName, string.Empty, string.Empty, InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana, UserId, dbConfig.AppPassword);

                            if (navireo != null)
                            {
                                string version = navireo.Wersja;

                                // Hides the object's window if it is shown, so no UI appears
                                // during the integration.
                                if (navireo.Okno.Widoczne)
                                    navireo.Okno.Widoczne = false;

                                string dbname = navireo.Baza.Nazwa;
                                // The result is set before the object is stored, so both Dane.Conn
                                // and the static ConnStat hold it once Join returns.
                                tcs.SetResult(true);
                                Dane.Conn = navireo;
                                Wejcie.ConnStat = navireo;

                                zwrot = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // On failure the ERP's own sessions are killed, the exception is
                            // passed to tcs, and ErrMsg gets the translated message.
                            RemoveLog(AppConnStr);
                            tcs.SetException(ex);
                            zwrot = false;
                            ErrMsg = Navireo.GetError(ex.Message);
                        }
                    });

                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                    t.Join();

                    // Result yields true after a successful login; after a failed one it rethrows
                    // the thread's exception wrapped in an AggregateException, which the catch
                    // below handles.
                    zwrot = (bool)tcs.Task.Result;
                }
            }
            catch (Exception ex)
            {
                zwrot = false;

                // An ErrMsg set inside the thread is kept; otherwise an inner exception with
                // HRESULT text is translated, and ex.Message is the last fallback.
                if (string.IsNullOrEmpty(ErrMsg))
                {
                    if (ex.InnerException != null && !String.IsNullOrEmpty(ex.InnerException.Message) && ex.InnerException.Message.Contains("Wyjątek od HRESULT:")) {
                        ErrMsg = Navireo.GetError(ex.InnerException.Message);
                    }
                    if (String.IsNullOrEmpty(ErrMsg)) {
                        ErrMsg = ex.Message;
                    }
                }
            }
            return zwrot;
        }
        /// <summary>
        /// Metoda wykonuje zapytanie SQl do tabeli pd_uzytkownik i zwraca id uzytkownika
        /// </summary>
        /// <param name="user"></param>
        /// <param name="ConnStr"></param>
        /// <returns></returns>
        private int GetUserId(string user, string ConnStr)
        {
            int id = 0;

            string sql = "Select uz_Id from pd_uzytkownik Where uz_Identyfikator= @p0";
            using (dcDataContext db = new dcDataContext(ConnStr))
            {
                // Takes the first uz_Id whose uz_Identyfikator equals the user name; an empty
                // result leaves id at 0.
                var l = db.ExecuteQuery<int>(sql, user).ToList();

                if (l != null && l.Count > 0) {
                    id = l.FirstOrDefault();
                }
            }

            return id;
        }

        public class HostSpid
        {
            public int spid { get; set; }
            public String Host { get; set; }
        }

        private void RemoveAllLog(string ConnStr)
        {
            string ret = string.Empty;
            try
            {
                int spid = 0;
                // Host is the text between '@' and '#' in hostname, so "a@PC1#b%c" gives "PC1";
                // only ERP sessions whose hostname holds '@', '#' and '%' in that shape are
                // listed.
                string sql = @"SELECT Cast(spid as int) as spid,   SUBSTRING(hostname,CHARINDEX('@',hostname)+1,CHARINDEX('#',hostname)-CHARINDEX('@',hostname)-1) AS [Host] FROM master..sysprocesses
                            WHERE program_name = 'InsERT GT' AND
                                CHARINDEX('@', hostname) <> 0 AND
                                CHARINDEX('#', hostname) <> 0 AND
                                CHARINDEX('%', hostname) <> 0 AND
                                CHARINDEX('@', hostname) < CHARINDEX('#', hostname) AND
                                CHARINDEX('#', hostname) <> CHARINDEX('%', hostname) ";

                using (dcDataContext db = new dcDataContext(ConnStr))
                {
                    var list = db.ExecuteQuery<HostSpid>(sql).ToList();
                    //min 5 pozycji hostname
                    foreach (String hostName in list.GroupBy(a => a.Host).Where(a => a.Count() > 5).Select(a => a.Key).ToList())
                    {
                        // For this machine's own host the highest spid is kept: sessions 51 to 56
                        // leave 56 running and kill 51 to 55.
                        if (System.Environment.MachineName == hostName)
                        {
                            spid = list.Where(a => a.Host == hostName).Max(a => a.spid);
                        }
                        foreach (var item in list.Where(a => a.Host == hostName))
                        {
                            if (item.spid != spid)
                            {
                                try { db.ExecuteCommand(string.Format("Kill {0}", item.spid)); }
                                catch (Exception ex)
                                {
                                    ret += "Błąd przy zabijaniu procesu. Opis: " + ex.Message;
                                }
                                // Each killed spid also has its pd_Sesja row deleted; errors from
                                // either step are appended to ret and the loop goes on.
                                try { db.ExecuteCommand(string.Format("Delete from pd_Sesja Where ss_spid={0}", item.spid)); }
                                catch (Exception ex)
                                {
                                    ret += "Błąd przy usuwaniu procesu. Opis: " + ex.Message;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ret += "Wyjątek przy usuwaniu procesów. Opis " + ex.Message;
            }
        }

        private void RemoveLog(string ConnStr)
        {
            string ret = string.Empty;
            try
            {
                // Lists the spids of ERP sessions whose hostname has the '@', '#' and '%' shape,
                // with '%' not the last character and "31" somewhere in it.
                string sql = @"SELECT Cast(spid as int) FROM master..sysprocesses
                            WHERE program_name = 'InsERT GT' AND
                                CHARINDEX('@', hostname) <> 0 AND
                                CHARINDEX('#', hostname) <> 0 AND
                                CHARINDEX('%', hostname) <> 0 AND
                                CHARINDEX('@', hostname) < CHARINDEX('#', hostname) AND
                                CHARINDEX('#', hostname) <> CHARINDEX('%', hostname) AND
                                CHARINDEX('%', hostname) <> LEN(hostname) and hostname like '%31%' ";
                using (dcDataContext db = new dcDataContext(ConnStr))
                {
                    var list = db.ExecuteQuery<int>(sql).ToList();
                    foreach (var item in list)
                    {
                        // Each kill runs on its own, so one failure is added to ret without
                        // stopping the others.
                        try { db.ExecuteCommand(@"Kill " + item); }
                        catch (Exception ex)
                        {
                            ret += "Błąd przy zabijaniu procesu. Opis: " + ex.Message;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ret += "Wyjątek przy usuwaniu procesów. Opis " + ex.Message;
            }
        }

        /// <summary>
        /// Turns an exception message holding HRESULT text into a readable message through
        /// Error.GetError; any other message is returned unchanged.
        /// </summary>
        public static String GetError(string message)
        {
            string retMsg = message;
            if (!String.IsNullOrEmpty(message) && message.Contains("Wyjątek od HRESULT:"))
            {
                if (Regex.IsMatch(message, @"HRESULT: ([0-9A-Za-z])+", RegexOptions.IgnoreCase))
                {
                    // For "Wyjątek od HRESULT: 0x80040154" the match is "HRESULT: 0x80040154",
                    // splitting on ':' gives "0x80040154", and that code is looked up.
                    retMsg = Error.GetError(Regex.Match(message, @"HRESULT: ([0-9A-Za-z])+", RegexOptions.IgnoreCase).Groups[0].Value.Split(':')[1].Trim());
                }
                else
                {
                    // Without a code match, the text after the first ':' is used as the code.
                    retMsg = Error.GetError(message.Split(':')[1].Trim());
                }
            }
            return retMsg;
        }

        /// <summary>
        /// Cofnięcie ostatniej transakcji
        /// </summary>
        public void Rollback()
        {
        }
        #endregion

    }
}
