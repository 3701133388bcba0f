/*
 * Opens a working session with the Subiekt NEXO ERP through the Sfera API, together with a plain
 * SQL connection to a helper database, and keeps both in the shared Wejcie object Dane, which must
 * be set before any call. Open builds the connection settings from Dane.AppConfig and
 * Dane.DefaultConfig and opens the SQL connection. It then reuses the static Wejcie.ConnStat
 * handle, stops early when WithOutConnection is set, or checks the operator password and logs in
 * for a new handle. SQL transactions are not used: Rollback deletes the order in Dane.OrderId
 * instead. Dispose closes the SQL connection but leaves ConnStat in place.
 */
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;
using bralaVik.Helpers;
using InsERT;
using InsERT.Mox.Product;
using System;
using System.Linq;

namespace lormeVan.Set.Connection
{
    /// <summary>
    /// Metoda korzysta z zainstalowanego interfejsu Sfery GT - ROZBUDOWAŁEM (api konfigurator.dll)
    /// </summary>
    public class Nexo : iConnection, IDisposable
    {
        #region InterfejsiConnection
        public bool IsReconnect { get; set; }

        public string ErrMsg { get; set; }

        public string ConnStr { get; set; }

        /// <summary>
        /// Obiekt danych wejściowych dla połączenia
        /// </summary>
        public Wejcie Dane { get; set; }

        /// <summary>
        /// Connection manager created for each fresh ERP session in Open and set to null by
        /// Dispose.
        /// </summary>
        private InsERT.Moria.Sfera.MenedzerPolaczen mp { get; set; }

        private InsERT.Moria.Sfera.DanePolaczenia danePolaczenia { get; set; }
        #endregion

        #region InterfejsConnection
        /// <summary>
        /// This overload always fails and leaves the connection untouched; callers must use
        /// Open(object).
        /// </summary>
        public bool Open(string ConnStr)
        {
            ErrMsg = "Nie zaimplementowano";
            return false;
        }

        /// <summary>
        /// dbName only picks the database for the helper SQL connection, while the ERP database
        /// comes from the configuration. Returns true only when an ERP handle is ready or
        /// WithOutConnection is set; exceptions are caught and reported through ErrMsg and false.
        /// </summary>
        public bool Open(object dbName = null)
        {
            bool zwrot = false;

            try
            {
                InsERT.Moria.Sfera.DanePolaczenia danePolaczenia;

                // Only IdUstawienia comes from the caller; the other parameters are fixed and feed
                // both the configuration and the connection string helper.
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

                // ConnStr is built without a database name, unlike the SQL connection string
                // below, which uses dbName.
                ConnStr = ConStrHelper.BuildConnectionString();
                var errors = string.Empty;

                // With no name given, the SQL connection goes to ralrotro. That name is later stored
                // as EmoDB.
                dbName = dbName != null ? dbName.ToString() : "ralrotro";
                if (Dane.ErrorLogCmd && Dane.evLog != null)
                    Dane.evLog.WriteEntry("Otwieranie połączeia SQL.", bralaVik.Helpers.New.EventType.Info);
                // The pre-check reports its failure text through errors, which becomes ErrMsg, so
                // Open returns false before any ERP work starts.
                if (ConnectionHelper.CheckConnection(ConStrHelper.BuildConnectionString((String)dbName), out errors))
                {
                    // This SQL connection stays open after Open returns, even if the ERP login
                    // below fails; only Dispose closes it.
                    Dane.sqlConn = new System.Data.SqlClient.SqlConnection(ConStrHelper.BuildConnectionString((String)dbName));
                    Dane.sqlConn.Open();
                }
                else
                {
                    ErrMsg = errors;
                    if (Dane.evLog != null)
                        Dane.evLog.WriteEntry(ErrMsg, bralaVik.Helpers.New.EventType.Error);
                    return false;
                }

                // Reuses a session opened earlier, which may be a Navireo session, without
                // checking the operator again.
                if (Dane.TrzymajPolaczenie && Wejcie.ConnStat != null)
                {
                    if (Dane.ErrorLogCmd && Dane.evLog != null)
                        Dane.evLog.WriteEntry("Skorzystanie z otwartego połączenia z ERP.", bralaVik.Helpers.New.EventType.Info);
                    Dane.Conn = Wejcie.ConnStat;
                    zwrot = true;
                }
                else
                {
                    if (Dane.ErrorLogCmd && Dane.evLog != null)
                        Dane.evLog.WriteEntry("Otwieranie połączenia z ERP.", bralaVik.Helpers.New.EventType.Info);

                    #region Nowata metoda leniefujemy
                    // Windows authentication passes no credentials; otherwise the SQL user name
                    // and password from the configuration are used.
                    if (dbConfig.IsWindowsAuthentication)
                    {
                        danePolaczenia = InsERT.Moria.Sfera.DanePolaczenia.Jawne(dbConfig.Server, dbConfig.DatabaseName, true);
                    }
                    else
                    {
                        danePolaczenia = InsERT.Moria.Sfera.DanePolaczenia.Jawne(dbConfig.Server, dbConfig.DatabaseName, false, dbConfig.UserName, dbConfig.Password);
                    }
                    mp = new InsERT.Moria.Sfera.MenedzerPolaczen();
                    // Turns on ERP dialogs only when the caller enables the UI.
                    mp.DostepDoUI = Dane.EnableUI ? true : false;
                    var dostepDoUI = mp.DostepDoUI;
                    
                    // Prepares only the connection data and the SQL connection. Conn and the
                    // shared ConnStat are cleared, so the next Open logs in again.
                    if (Dane.WithOutConnection)
                    {
                        zwrot = true;
                        Dane.EmoDB = (string)dbName;
                        Dane.ErpDB = dbConfig.DatabaseName;
                        Dane.Conn = null;
                        Wejcie.ConnStat = null;

                        return zwrot;
                    }
                    #endregion
                    
                    // Set by Polacz below; if it throws, the outer catch reports the failure.
                    InsERT.Moria.Sfera.Uchwyt uchwyt;


                    try
                    {
                        if (Dane.ErrorLogCmd && Dane.evLog != null)
                            Dane.evLog.WriteEntry("Sprawdzanie użytkownika w ERP.", bralaVik.Helpers.New.EventType.Info);

                        // A wrong password stops Open before Polacz, so no ERP license is taken.
                        if (!mp.SprawdzHaslo(danePolaczenia, dbConfig.AppUserName, dbConfig.AppPassword))
                        {
                            ErrMsg = string.Format("Podałeś błędne hasło dla operatora {0}",dbConfig.AppUserName);
                            if (Dane.evLog != null)
                                Dane.evLog.WriteEntry(ErrMsg, bralaVik.Helpers.New.EventType.Error);
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                         // An exception from SprawdzHaslo does not stop Open: it is logged at Info
                         // level, even without ErrorLogCmd, and Polacz and the login below still
                         // run.
                         if (Dane.evLog != null)
                            Dane.evLog.WriteEntry($"Wyjątek podczas sprawdzania. Opis: {e.Message}", bralaVik.Helpers.New.EventType.Info);
                    }

                    // Opens a Subiekt session. ZalogujOperatora can still fail, for example when
                    // too few licenses are free.
                    uchwyt = mp.Polacz(danePolaczenia, ProductId.Subiekt);


                    // The operator logs in with the same application user name and password that
                    // were checked above.
                    if (uchwyt.ZalogujOperatora(dbConfig.AppUserName, dbConfig.AppPassword))
                    {
                        Dane.EmoDB = (string)dbName;
                        Dane.ErpDB = dbConfig.DatabaseName;
                        // The handle is also stored in ConnStat so later calls with
                        // TrzymajPolaczenie can reuse it.
                        Dane.Conn = uchwyt;
                        Wejcie.ConnStat = uchwyt;

                        zwrot = true;
                    }
                    else
                    {
                        zwrot = false;
                        // A failed login leaves Dane.Conn and ConnStat as they were, so a handle
                        // from an earlier Open is still shared.
                        ErrMsg = string.Format("Błędne logowanie operatora *{0}* do programu Subiekt NEXO. Baza danych: *{1}*, użytkownik bazy: *{2}*, Jeżeli jesteś pewien, że poprawnie wpisałeś hasło to brak logowania może być spowodowany za małą liczbą licencji dla NEXO.", dbConfig.AppUserName, dbConfig.DatabaseName, dbConfig.UserName);
                        if (Dane.evLog != null)
                            Dane.evLog.WriteEntry(ErrMsg, bralaVik.Helpers.New.EventType.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from opening the SQL connection, ends here with
                // false; Dane.sqlConn may already be open at that point.
                zwrot = false;
                ErrMsg = string.Format("Błędne logowanie do programu Subiekt NEXO. Opis: {0}",ex.Message);
                if (Dane.evLog != null)
                    Dane.evLog.WriteEntry(ErrMsg, bralaVik.Helpers.New.EventType.Error);
            }

            return zwrot;
        }

        /// <summary>
        /// Metoda do rozpoczęcia nowej transakcji
        /// </summary>
        public void BeginTransaction()
        {
            //Zmienna ma symbolizować nie rozpoczeta transakcje
            Dane.Trans = null;
        }

        /// <summary>
        /// Metoda do zatwierdzania bez narzutu wydajności, zastosowana specyficzna dla napojenia
        /// </summary>
        public void Commit()
        {
        }

        /// <summary>
        /// Cofnięcie ostatniej transakcji
        /// </summary>
        public void Rollback()
        {
            // No transaction is undone here; the order is deleted through the ERP handle instead.
            // With OrderId 0 nothing happens. With OrderId 15 and Dane.Conn null, for example
            // after a WithOutConnection open, the cast gives null, the call throws and the catch
            // stores the message.
            if (Dane.OrderId > 0) {
                try
                {
                    var zamowienie = ((InsERT.Moria.Sfera.Uchwyt)Dane.Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IZamowieniaOdKlientow>();
                    // Gives null when no order has this id. Znajdz then gets null.
                    var idZamowienia = zamowienie.Dane.Wszystkie().Where(p => p.Id == Dane.OrderId).FirstOrDefault();
                    zamowienie.Znajdz(idZamowienia).Usun();
                }
                catch(Exception e) {
                    // The error is not thrown again, so callers must read ErrMsg to learn that the
                    // deletion failed.
                    ErrMsg = e.Message;
                }
            }
        }

        /// <summary>
        /// Zwalnianie zasobów połączenia
        /// </summary>
        public void Dispose()
        {
            // Closing the SQL connection first lets a later Open create a new one. Wejcie.ConnStat
            // is not cleared, so another Open with TrzymajPolaczenie still gets the old ERP
            // handle.
            if (Dane.sqlConn != null)
            {
                Dane.sqlConn.Close();
                Dane.sqlConn.Dispose();
                Dane.sqlConn = null;
            }

            #region Zastąpione
            mp = null;
            danePolaczenia = null;

            Dane.Conn = null;
            Dane.Trans = null;
            #endregion
            
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both getters return the helper SQL connection, which is null before a successful Open
        /// and after Dispose.
        /// </summary>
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
            // Switches only the helper SQL connection and throws if it is null; the ERP session
            // and Dane.EmoDB are not changed.
            Dane.sqlConn.ChangeDatabase(dbName);
        }
        #endregion

    }
}
