/*
 * Opens a Subiekt GT session through the Sfera COM object and, beside it, a SQL connection built
 * from the program's configuration. Open builds the connection strings and opens Dane.sqlConn when
 * its check passes. It then either reuses the session kept in the static Wejcie.ConnStat or starts
 * a new one on a separate STA thread, storing it in Dane.Conn and Wejcie.ConnStat. Dispose closes
 * the SQL connection and ends the Subiekt session unless TrzymajPolaczenie keeps it. Open catches
 * every exception, returns false and leaves the text in ErrMsg.
 */
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;
using InsERT;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace lormeVan.Set.Connection
{
    /// <summary>
    /// Subiekt GT driven through Sfera GT (COM): Dane.Conn is the started InsERT.Subiekt and
    /// Dane.sqlConn the connection to the program's own database. As with Navireo, a kept session
    /// (TrzymajPolaczenie) is shared through Wejcie.ConnStat.
    /// </summary>
    public class SferaGT : iConnection, IDisposable
    {
        public bool IsReconnect { get; set; }

        public string ErrMsg { get; set; }

        public string ConnStr { get; set; }

        public Wejcie Dane { get; set; }

        public bool Open(string ConnStr)
        {
            // Always fails with this fixed message, so callers have to use the other overload.
            ErrMsg = "Nie zaimplementowano";
            return false;
        }

        public bool Open(object dbName = null)
        {
            bool zwrot = false;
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

                // ConnStr keeps the default string, while Dane.sqlConn uses the one built with
                // "ralrotro". When CheckConnection fails, sqlConn is left as it was and error is
                // dropped. Open still goes on to Sfera, so its result depends only on the Sfera
                // session.
                ConnStr = ConStrHelper.BuildConnectionString();
                string error = string.Empty;
                if (ConnectionHelper.CheckConnection(ConStrHelper.BuildConnectionString("ralrotro"), out error))
                {
                    Dane.sqlConn = new System.Data.SqlClient.SqlConnection(ConStrHelper.BuildConnectionString("ralrotro"));
                    Dane.sqlConn.Open();
                }

                // A kept session is reused only when the static slot already holds a Subiekt;
                // nothing new is started then.
                if (Dane.TrzymajPolaczenie && Wejcie.ConnStat is Subiekt)
                {
                    Dane.Conn = Wejcie.ConnStat;
                    zwrot = true;
                }
                else
                {
                    // Sfera GT is started on its own STA thread; Join waits for the start to end.
                    TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();
                    // SetApartmentState must be called before Start. Join blocks until the thread
                    // ends, so the result is already set when tcs.Task.Result is read.
                    Thread t = new Thread(() =>
                    {
                        try
                        {
                            GT oGT = new GT();
                            oGT.Produkt = ProduktEnum.gtaProduktSubiekt;
                            // Windows authentication sends no SQL login, while mixed mode takes
                            // the user and password from dbConfig; the operator login is set in
                            // both cases.
                            if (dbConfig.IsWindowsAuthentication)
                            {
                                oGT.Autentykacja = AutentykacjaEnum.gtaAutentykacjaWindows;
                            }
                            else
                            {
                                oGT.Autentykacja = AutentykacjaEnum.gtaAutentykacjaMieszana;
                                oGT.Uzytkownik = dbConfig.UserName;
                                oGT.UzytkownikHaslo = dbConfig.Password;
                            }
                            oGT.Serwer = dbConfig.Server;
                            oGT.Baza = dbConfig.DatabaseName;
                            oGT.Operator = dbConfig.AppUserName;
                            oGT.OperatorHaslo = dbConfig.AppPassword;

                            Subiekt oSub = (Subiekt)oGT.Uruchom(2, (int)(UruchomEnum.gtaUruchomNieZablokowany | UruchomEnum.gtaUruchomWTle));
                            if (oSub != null && oSub.Okno.Widoczne)
                                oSub.Okno.Widoczne = false;

                            Dane.Conn = oSub;
                            // The slot is filled even when TrzymajPolaczenie is false; Dispose
                            // then clears it again.
                            Wejcie.ConnStat = oSub;
                            tcs.SetResult(oSub != null);
                        }
                        catch (Exception ex)
                        {
                            // An exception on this thread is caught here, so the caller gets false
                            // and the mapped message instead of an unhandled thread exception.
                            ErrMsg = GetError(ex.Message);
                            tcs.SetResult(false);
                        }
                    });
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                    t.Join();

                    zwrot = tcs.Task.Result;
                    // A failure without a message, such as Uruchom returning null, gets this
                    // generic one.
                    if (!zwrot && string.IsNullOrEmpty(ErrMsg))
                        ErrMsg = "Brak połączenia ze Sferą Subiekt GT.";
                }
            }
            catch (Exception ex)
            {
                zwrot = false;
                ErrMsg = GetError(ex.Message);
            }
            return zwrot;
        }

        /// <summary>
        /// Sfera has no transaction of its own; the variable stays empty.
        /// </summary>
        public void BeginTransaction()
        {
            Dane.Trans = null;
        }

        public void Commit()
        {
        }

        public void Rollback()
        {
        }

        public void Dispose()
        {
            if (Dane.sqlConn != null)
            {
                Dane.sqlConn.Close();
                Dane.sqlConn = null;
            }
            // A kept session stays open for the next caller.
            if (!Dane.TrzymajPolaczenie && Dane.Conn is Subiekt)
            {
                // A failed end is kept in ErrMsg and not thrown, so the fields below are still
                // cleared.
                try { ((Subiekt)Dane.Conn).Zakoncz(); }
                catch (Exception ex) { ErrMsg = ex.Message; }
                // The slot is cleared only when it holds this very session, so another instance's
                // session stays.
                if (ReferenceEquals(Wejcie.ConnStat, Dane.Conn))
                    Wejcie.ConnStat = null;
            }
            // Conn is cleared even for a kept session, which then lives on only in
            // Wejcie.ConnStat.
            Dane.Conn = null;
            Dane.Trans = null;
        }

        public System.Data.SqlClient.SqlConnection GetSQLConn()
        {
            return Dane.sqlConn;
        }

        public System.Data.SqlClient.SqlConnection GetSQLConnORG()
        {
            return Dane.sqlConn;
        }

        public void ChangeDatabase(string dbName)
        {
            // Throws when Dane.sqlConn is null, for example after Open skipped opening it.
            Dane.sqlConn.ChangeDatabase(dbName);
        }

        /// <summary>
        /// Maps a Sfera "HRESULT" message to the description of its code, as for Navireo; a code
        /// without a description keeps the message.
        /// </summary>
        public static string GetError(string message)
        {
            // When Navireo.GetError returns null or empty, the original message comes back
            // unchanged.
            string opis = Navireo.GetError(message);
            return string.IsNullOrEmpty(opis) ? message : opis;
        }
    }
}
