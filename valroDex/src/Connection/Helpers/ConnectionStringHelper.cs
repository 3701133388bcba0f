/*
 * Builds SQL Server connection strings from an IDbConnectionConfiguration and
 * ApplicationParameters, either through an instance that holds both or through static overloads
 * that take them as arguments. Every BuildConnectionString overload returns an empty string when
 * configuration.DatabaseName is blank, including those given an explicit database name.
 * GetDataBaseName and SetDataBaseName open a connection with a built string, read the dbMultiple
 * flag from the settings store and, when it is "true", read or write the DBName setting.
 * GetDataBaseName also copies the result into configuration.SecondDatabaseName, which with
 * DbConnectionConfiguration redirects later DatabaseName reads and so every string built
 * afterwards.
 */
using System;
using System.Data.SqlClient;
using bralaVik.Rejestry.Helpers;
using valroDex.Connection.Configuration;

namespace valroDex.Connection.Helpers
{
    /// <summary>
    /// Holds no resources; IDisposable only lets callers wrap instances in using blocks.
    /// </summary>
    public class ConnectionStringHelper : IDisposable
    {
        /// <summary>
        /// The catalog comes from configuration.DatabaseName, which for DbConnectionConfiguration
        /// is SecondDatabaseName whenever that is set.
        /// </summary>
        public string BuildConnectionString(int TimeOut = 0)
        {
            // Callers get an empty string rather than an exception and must check for it before
            // opening a connection.
            if (string.IsNullOrWhiteSpace(configuration.DatabaseName))
                return string.Empty;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            builder.DataSource = configuration.Server;
            // Keeps the password in the connection's ConnectionString after it is opened, so the
            // string can be read back from an open connection.
            builder.PersistSecurityInfo = true;
            // Multiple active result sets are enabled only for these two exact, case-sensitive
            // application names.
            if (appParameters.AppName == "Action2osCommerce" || appParameters.AppName == "Action2sGT")
                builder.MultipleActiveResultSets = true;
            builder.InitialCatalog = configuration.DatabaseName;
            builder.ApplicationName = appParameters.AppName;
            // With the default TimeOut of 0, SqlClient waits indefinitely for a connection;
            // GetDataBaseName passes 10 to bound the wait.
            builder.ConnectTimeout = TimeOut;

            // Windows authentication sends no user or password; otherwise the decrypted UserName
            // and Password from the configuration are used.
            if (configuration.IsWindowsAuthentication)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.IntegratedSecurity = false;
                builder.UserID = configuration.UserName;
                builder.Password = configuration.Password;
            }

            return builder.ToString();
        }
        /// <summary>
        /// The guard still tests configuration.DatabaseName, not the argument, so an empty argument
        /// is passed through as an empty catalog.
        /// </summary>
        public string BuildConnectionString(string DatabaseName, int TimeOut = 0)
        {
            if (string.IsNullOrWhiteSpace(configuration.DatabaseName))
                return string.Empty;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            builder.DataSource = configuration.Server;
            builder.InitialCatalog = DatabaseName;
            builder.PersistSecurityInfo = true;
            if (appParameters.AppName == "Action2osCommerce" || appParameters.AppName == "Action2sGT")
                builder.MultipleActiveResultSets = true;
            builder.ApplicationName = appParameters.AppName;
            builder.ConnectTimeout = TimeOut;

            if (configuration.IsWindowsAuthentication)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.IntegratedSecurity = false;
                builder.UserID = configuration.UserName;
                builder.Password = configuration.Password;
            }

            return builder.ToString();
        }
        /// <summary>
        /// Same result as the instance builder above, for callers that have no
        /// ConnectionStringHelper instance.
        /// </summary>
        public static string BuildConnectionString(IDbConnectionConfiguration configuration, ApplicationParameters appParameters, int TimeOut = 0)
        {
            if (string.IsNullOrWhiteSpace(configuration.DatabaseName))
                return string.Empty;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            builder.DataSource = configuration.Server;
            builder.PersistSecurityInfo = true;
            if (appParameters.AppName == "Action2osCommerce" || appParameters.AppName == "Action2sGT")
                builder.MultipleActiveResultSets = true;
            builder.InitialCatalog = configuration.DatabaseName;
            builder.ApplicationName = appParameters.AppName;
            builder.ConnectTimeout = TimeOut;

            if (configuration.IsWindowsAuthentication)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.IntegratedSecurity = false;
                builder.UserID = configuration.UserName;
                builder.Password = configuration.Password;
            }

            return builder.ToString();
        }
        /// <summary>
        /// Static form of the explicit-database builder, with the same guard on
        /// configuration.DatabaseName.
        /// </summary>
        public static string BuildConnectionString(IDbConnectionConfiguration configuration, ApplicationParameters appParameters, string DatabaseName, int TimeOut = 0)
        {
            if (string.IsNullOrWhiteSpace(configuration.DatabaseName))
                return string.Empty;

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();

            builder.DataSource = configuration.Server;
            builder.PersistSecurityInfo = true;
            if (appParameters.AppName == "Action2osCommerce" || appParameters.AppName == "Action2sGT")
                builder.MultipleActiveResultSets = true;
            builder.InitialCatalog = DatabaseName;
            builder.ApplicationName = appParameters.AppName;
            builder.ConnectTimeout = TimeOut;

            if (configuration.IsWindowsAuthentication)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.IntegratedSecurity = false;
                builder.UserID = configuration.UserName;
                builder.Password = configuration.Password;
            }

            return builder.ToString();
        }
        /// <summary>
        /// Returns the stored working-database name, or an empty string when the flag is not
        /// "true", the connection check fails or anything throws. Example: dbMultiple "true" and
        /// DBName "X" gives "X" and SecondDatabaseName "X"; dbMultiple "false" clears
        /// SecondDatabaseName and returns "".
        /// </summary>
        public static string GetDataBaseName(IDbConnectionConfiguration configuration, ApplicationParameters appParameters, int TimeOut = 10)
        {
            string szWynik = string.Empty;
            try
            {
                using (ConnectionStringHelper ConnectionString =
                  new ConnectionStringHelper(configuration, appParameters))
                {
                    string error;
                    // The error text is not used; a failed check leaves SecondDatabaseName
                    // unchanged and returns "".
                    if (ConnectionHelper.CheckConnection(ConnectionString.BuildConnectionString(TimeOut), out error))
                    {
                        using (SqlConnection con = new SqlConnection(ConnectionString.BuildConnectionString(TimeOut)))
                        {
                            con.Open();
                            // The flag must equal the lowercase string "true" exactly; any other
                            // value, including "True", counts as off.
                            if (GetWartosc(con, appParameters.BazaCalbetro, appParameters.IdUstawienia,
                              appParameters.DB, appParameters.dbMultiple, false) == "true")
                            {
                                szWynik = GetWartosc(con, appParameters.BazaCalbetro, appParameters.IdUstawienia,
                                  appParameters.DB, appParameters.DBName, false);
                                // Through DbConnectionConfiguration this assignment saves the
                                // name, so later DatabaseName reads return it unless it is empty.
                                configuration.SecondDatabaseName = szWynik;
                            }
                            else
                                configuration.SecondDatabaseName = string.Empty;
                        }
                    }
                }
            }
            catch { }
            // Reached with "" on every failure path, since the catch above discards exceptions.
            return szWynik;
        }
        /// <summary>
        /// Builds with TimeOut 0, so unlike GetDataBaseName the connection attempt is not bounded.
        /// When the flag is off, an empty value is written to DBName instead of DataBaseName; any
        /// exception is discarded.
        /// </summary>
        public static void SetDataBaseName(IDbConnectionConfiguration configuration, 
                                    ApplicationParameters appParameters, string DataBaseName)
        {
            try
            {
                using (ConnectionStringHelper ConnectionString =
                  new ConnectionStringHelper(configuration, appParameters))
                {
                    string error;
                    if (ConnectionHelper.CheckConnection(ConnectionString.BuildConnectionString(), out error))
                    {
                        using (SqlConnection con = new SqlConnection(ConnectionString.BuildConnectionString()))
                        {
                            con.Open();
                            if (GetWartosc(con, appParameters.BazaCalbetro, appParameters.IdUstawienia,
                              appParameters.DB, appParameters.dbMultiple, false) == "true")
                                SetWartosc(con, appParameters.BazaCalbetro, appParameters.IdUstawienia,
                                  appParameters.DB, appParameters.DBName, false, DataBaseName);
                            else
                                SetWartosc(con, appParameters.BazaCalbetro, appParameters.IdUstawienia,
                                  appParameters.DB, appParameters.DBName, false, string.Empty);
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Reads one stored setting through HelpersRejestry, always passing false as its final
        /// argument.
        /// </summary>
        public static string GetWartosc(SqlConnection Conn, string baza, int IdUstawienia, string Rejestry, string Nazwa, bool koduj)
        {
            return HelpersRejestry.Get(Conn, baza, IdUstawienia, Rejestry, Nazwa, koduj, false);
        }
        /// <summary>
        /// Writes one stored setting through HelpersRejestry with the same addressing arguments as
        /// GetWartosc.
        /// </summary>
        public static void SetWartosc(SqlConnection Conn, string baza, int IdUstawienia, string Rejestry, string Nazwa, bool koduj, string wartosc)
        {
            HelpersRejestry.Set(Conn, baza, IdUstawienia, Rejestry, Nazwa, koduj, wartosc);
        }
        /// <summary>
        /// Used only by the instance builders; the static members take their own arguments.
        /// </summary>
        private readonly IDbConnectionConfiguration configuration;
        private readonly ApplicationParameters appParameters;
        #region Konstruktory
        public ConnectionStringHelper(IDbConnectionConfiguration configuration, ApplicationParameters appParameters)
        {
            this.configuration = configuration;
            this.appParameters = appParameters;
        }
        #endregion

        #region Obsługa IDisposable
        /// <summary>
        /// Empty because the helper owns no connections or other resources.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
