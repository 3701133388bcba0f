/*
 * Keeps runtime-supplied database connection settings in memory behind the valroDex connection
 * configuration interface; values arrive through the constructor, and the setters can change them
 * later.
 */
namespace subiekt2sklep
{
    internal sealed class RuntimeDbConfigParameters : valroDex.Connection.Configuration.IDbConnectionConfigurationParameters
    {
        /// <summary>
        /// The last three parameters default to null, so shorter calls leave both app credentials
        /// and the second database name null.
        /// </summary>
        public RuntimeDbConfigParameters(string server, string databaseName, string userName, string password, bool isWindowsAuthentication, bool isNavireo, string appUserName = null, string appPassword = null, string secondDatabaseName = null)
        {
            Server = server;
            DatabaseName = databaseName;
            UserName = userName;
            Password = password;
            IsWindowsAuthentication = isWindowsAuthentication;
            IsNavireo = isNavireo;
            AppUserName = appUserName;
            AppPassword = appPassword;
            SecondDatabaseName = secondDatabaseName;
        }

        public string Server { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string AppUserName { get; set; }
        public string AppPassword { get; set; }
        public string SecondDatabaseName { get; set; }
        public bool IsWindowsAuthentication { get; set; }
        public bool IsNavireo { get; set; }

        #region Configuration.IDbConnectionConfigurationParameters Members
        /// <summary>
        /// The empty body means nothing is persisted, so the settings exist only in this instance.
        /// </summary>
        public void Save()
        {
        }

        #endregion
    }
}
