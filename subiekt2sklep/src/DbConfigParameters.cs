using valroDex.Connection.Configuration;
using bralaVik.Cryptography;
using System;
using System.Configuration;
using emoToolKit.objekty;

namespace subiekt2sklep
{
    /// <summary>
    /// Klasa udostępniająca ustawienia połączenia z bazą danych
    /// </summary>
    internal sealed class DbConfigParameters : IDbConnectionConfigurationParameters
    {
        #region Variables
        /// <summary>
        /// Dane konfiguracyjne połączenia, jeśli nie są puste (null)
        /// pobierane są z tych właściwości, nie z Properties.Settings (startowe z linii poleceń)
        /// </summary>
        public static string cmdServer { get; set; }
        public static string cmdUser { get; set; }
        public static string cmdPwd { get; set; }
        public static string cmdDatabase { get; set; }
        public static string cmdAppUser { get; set; }
        public static string cmdAppPwd { get; set; }
        public static bool? cmdIsAuth { get; set; }
        public static bool? cmdIsNavireo { get; set; }
        #endregion

        /// <summary>
        /// Konstruktor
        /// </summary>
        public DbConfigParameters()
        {

            // On the first run after the settings version changes, values from the previous
            // version are copied forward. The flag is then cleared and saved, so this copy happens
            // only once.
            if (Properties.Settings.Default.UpdateConfig)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpdateConfig = false;
                Properties.Settings.Default.Save();
            }

            // An empty server name is treated as "no settings yet" and all connection fields are
            // given starting values. These values are not saved here; they are saved only if Save
            // is called.
            if (String.IsNullOrEmpty(Properties.Settings.Default.sqlServer))
            {
                Properties.Settings.Default.sqlServer = "localhost";
                Properties.Settings.Default.sqlBaza = "emo";
                Properties.Settings.Default.sqlUser = "emo2";
                Properties.Settings.Default.sqlPwd = String.Empty;
                Properties.Settings.Default.sqlNT = false;
            }
        }

        #region Publick properties / Właściwośći publiczne
        /// <summary>
        /// Server name (nazwa serwera)
        /// </summary>
        public string Server
        {
            // A value given on the command line takes priority over saved settings. Both null and
            // empty mean "not given". The setter always writes to the saved settings, never to the
            // override.
            get =>
                (String.IsNullOrEmpty(cmdServer)) ? Properties.Settings.Default.sqlServer : cmdServer;
            set =>
                Properties.Settings.Default.sqlServer = value;
        }

        /// <summary>
        /// For navireo 
        /// </summary>
        public string SecondDatabaseName
        {
            get => Properties.Settings.Default.sqlBaza2;
            set => Properties.Settings.Default.sqlBaza2 = value;
        }

        /// <summary>
        /// Database name (nazwa bazy danych)
        /// </summary>
        public string DatabaseName
        {
            get => 
                (String.IsNullOrEmpty(cmdDatabase)) ? Properties.Settings.Default.sqlBaza : cmdDatabase;
            set => 
                Properties.Settings.Default.sqlBaza = value;
        }

        /// <summary>
        /// User name (nazwa uzytkownika - SQL SERVER)
        /// </summary>
        public string UserName
        {
            // The override is passed through CryptoDES.Encrypt, while the saved setting is
            // returned as stored. Both paths therefore return the same stored form, which callers
            // are expected to decrypt.
            get => 
                (String.IsNullOrEmpty(cmdUser)) ? Properties.Settings.Default.sqlUser : CryptoDES.Encrypt(cmdUser);
            set => 
                Properties.Settings.Default.sqlUser = value;
        }

        /// <summary>
        /// Application user name (nazwa uzytkownika aplikacji)
        /// </summary>
        public string AppUserName
        {
            // The same rule as UserName applies: the command-line value is encrypted so it matches
            // the form of the saved setting.
            get => 
                (String.IsNullOrEmpty(cmdAppUser)) ? Properties.Settings.Default.NexoUID : CryptoDES.Encrypt(cmdAppUser);
            set => 
                Properties.Settings.Default.NexoUID = value;
        }

        /// <summary>
        /// User password (Hasło uzytkownika - SQL SERVER)
        /// </summary>
        public string Password
        {
            // An override of the SQL password is returned encrypted, the same as the stored
            // sqlPwd.
            get => 
                (String.IsNullOrEmpty(cmdPwd))  ? Properties.Settings.Default.sqlPwd : CryptoDES.Encrypt(cmdPwd);
            set => 
                Properties.Settings.Default.sqlPwd = value;
        }
        
        /// <summary>
        /// Application user password (Hasło uzytkownika aplikacji)
        /// </summary>
        public string AppPassword
        {
            // The same rule applies to the application password override.
            get => 
                (String.IsNullOrEmpty(cmdAppPwd)) ? Properties.Settings.Default.NexoPwd : CryptoDES.Encrypt(cmdAppPwd);
            set => 
                Properties.Settings.Default.NexoPwd = value;
        }

        /// <summary>
        /// Use WinNT autehentication [true] or SQL Server authentication [false]
        /// (Uwierzytelnianie Windows NT [true] lub uwierzytelnianie SQL Server [false])
        /// </summary>
        public bool IsWindowsAuthentication
        {
            // Nullable, so that an explicit false on the command line can override a saved true.
            // Only null falls back to the saved setting.
            get => (cmdIsAuth == null) ? Properties.Settings.Default.sqlNT : (bool)cmdIsAuth;
            set => Properties.Settings.Default.sqlNT = value;
        }

        /// <summary>
        /// Use by Nexo - Baza systemu Navireo 
        /// </summary>
        public bool IsNavireo
        {
            // Nullable for the same reason as cmdIsAuth: a given false must win over a saved
            // value.
            get => (cmdIsNavireo == null) ? Properties.Settings.Default.isNavireo : (bool)cmdIsNavireo;
            set => Properties.Settings.Default.isNavireo = value;
        }
        #endregion

        #region Metody publiczne / Public methods
        /// <summary>
        /// Save settings to .config file
        /// (Zapisuje ustawienia do pliku .config)
        /// </summary>
        public void Save()
        {
            Properties.Settings.Default.Save();
            // The per-user config file is resolved after saving, so the copy made below contains
            // the values that were just written.
            var userconfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            // A backup copy with the .default suffix is written only when the check on the user
            // config file passes. Full mode writes every setting, including those left at their
            // default values.
            if (CheckConfig.checkFile(userconfig.FilePath))
            {
                string path = userconfig.FilePath + ".default";
                userconfig.SaveAs(path, ConfigurationSaveMode.Full, true);
            }
        }
        #endregion
    }

    /// <summary>
    /// Default config parameters 
    /// (Domyślna klasa udostępniająca ustawienia bazy danych)
    /// </summary>
    internal sealed class DbConfigParametersDefault : IDbConnectionConfigurationParameters
    {
        #region Publick properties / Właściwośći publiczne
        /// <summary>
        /// Server name (nazwa serwera)
        /// </summary>
        public string Server
        {
            // Getters return fixed values no matter what was set. Setters still write to the saved
            // settings, so saving through another instance keeps those values.
            get =>
                "localhost";
            set =>
                Properties.Settings.Default.sqlServer = value;
        }

        /// <summary>
        /// Database name (nazwa bazy danych)
        /// </summary>
        public string DatabaseName
        {
            get =>
                String.Empty;
            set =>
                Properties.Settings.Default.sqlBaza = value;
        }

        /// <summary>
        /// Second database name (nazwa drugiej bazy danych)
        /// </summary>
        public string SecondDatabaseName
        {
            get =>
                String.Empty;
            set =>
                Properties.Settings.Default.sqlBaza2 = value;

        }

        /// <summary>
        /// User name (nazwa uzytkownika - SQL SERVER)
        /// </summary>
        public string UserName
        {
            get =>
                "emo2";
            set =>
                Properties.Settings.Default.sqlUser = value;
        }

        /// <summary>
        /// Application user name (nazwa uzytkownika aplikacji)
        /// </summary>
        public string AppUserName
        {
            get =>
                String.Empty;
            set =>
                Properties.Settings.Default.NexoUID = value;
        }

        /// <summary>
        /// User password (Hasło uzytkownika - SQL SERVER)
        /// </summary>
        public string Password
        {
            get =>
                String.Empty;
            set =>
                Properties.Settings.Default.sqlPwd = value;
        }

        /// <summary>
        /// Application user password (Hasło uzytkownika aplikacji)
        /// </summary>
        public string AppPassword
        {
            get =>
                String.Empty;
            set =>
                Properties.Settings.Default.NexoPwd = value;
        }

        /// <summary>
        /// Use WinNT autehentication [true] or SQL Server authentication [false]
        /// (Uwierzytelnianie Windows NT [true] lub uwierzytelnianie SQL Server [false])
        /// </summary>
        public bool IsWindowsAuthentication
        {
            get => false;
            set => Properties.Settings.Default.sqlNT = value;
        }
        

        /// <summary>
        /// Use by Nexo - baza Navireo
        /// </summary>
        public bool IsNavireo
        {
            get => false;
            set => Properties.Settings.Default.isNavireo = value;
        }
        #endregion

        #region Metody publiczne / Public methods
        /// <summary>
        /// Save settings to .config file
        /// (Zapisuje ustawienia do pliku .config)
        /// </summary>
        public void Save()
        {
            //Do nothing
        }
        #endregion
    }
}
