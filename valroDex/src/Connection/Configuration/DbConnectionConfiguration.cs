/*
 * Presents a stored set of connection parameters as a decoded configuration, with a second
 * parameter set as the fallback. Getters read from the stored set and, if that throws, return the
 * fallback's value; UserName differs and returns the stored text itself. Setters write into the
 * stored set and call Save, and any exception is swallowed, so callers cannot detect a failed
 * write. The four credential properties are DES-encrypted with a fixed key on write and decrypted
 * on read. DatabaseName prefers SecondDatabaseName when it is not empty, and setting it in that
 * case also updates the database-held setting through ConnectionStringHelper.SetDataBaseName.
 */
using System.Configuration;
using bralaVik.Cryptography;
using valroDex.Connection.Helpers;

namespace valroDex.Connection.Configuration
{
    /// <summary>
    /// View read by ConnectionStringHelper; as implemented by DbConnectionConfiguration, the
    /// credential properties return decrypted text and DatabaseName is the effective database a
    /// connection should open.
    /// </summary>
    public interface IDbConnectionConfiguration
    {
        string Server { get; set; }
        string DatabaseName { get; set; }
        string SecondDatabaseName { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        string AppUserName { get; set; }
        string AppPassword { get; set; }
        bool IsWindowsAuthentication { get; set; }
        bool IsNavireo { get; set; }
    }

    /// <summary>
    /// Raw storage behind DbConnectionConfiguration: the credential properties hold the encrypted
    /// text it writes, and Save persists whatever has been assigned.
    /// </summary>
    public interface IDbConnectionConfigurationParameters
    {
        string Server { get; set; }
        string DatabaseName { get; set; }
        string SecondDatabaseName { get; set; }
        string UserName { get; set; }
        string Password { get; set; }
        string AppUserName { get; set; }
        string AppPassword { get; set; }
        bool IsWindowsAuthentication { get; set; }
        bool IsNavireo { get; set; }
        void Save();
    }

    public class DbConnectionConfiguration : IDbConnectionConfiguration
    {
        private readonly IDbConnectionConfigurationParameters parameters;
        /// <summary>
        /// Fallback set, read only when reading from parameters throws; nothing in this class
        /// writes to it.
        /// </summary>
        private readonly IDbConnectionConfigurationParameters defaultParemeters;
        private readonly ApplicationParameters appParameters;
        public DbConnectionConfiguration(IDbConnectionConfigurationParameters parameters,
                                         IDbConnectionConfigurationParameters defaultParemeters,
                                         ApplicationParameters appParameters)
        {
            this.parameters = parameters;
            this.defaultParemeters = defaultParemeters;
            this.appParameters = appParameters;
        }
        public string Server
        {
            get
            {
                try
                {
                    return this.parameters.Server;
                }
                catch
                {
                    return this.defaultParemeters.Server;
                }
            }
            // Assign then Save; if either throws, the exception is dropped, so the new value may
            // not be persisted and the caller is not told.
            set
            {
                try
                {
                    this.parameters.Server = value;
                    this.parameters.Save();
                }
                catch
                {
                }
            }
        }
        public string DatabaseName
        {
            get
            {
                try
                {
                    // A non-empty SecondDatabaseName overrides DatabaseName: with DatabaseName "A"
                    // and SecondDatabaseName "B" the result is "B", and with SecondDatabaseName ""
                    // it is "A". Only string.Empty counts as unset, so a null SecondDatabaseName
                    // is returned as null.
                    if (this.parameters.SecondDatabaseName != string.Empty)
                        return this.parameters.SecondDatabaseName;
                    else
                        return this.parameters.DatabaseName;
                }
                catch
                {
                    return this.defaultParemeters.DatabaseName;
                }
            }
            set
            {
                try
                {
                    // SetDataBaseName runs before SecondDatabaseName changes, so the fresh
                    // configuration it receives still resolves DatabaseName to the current working
                    // database while the new name is written into the stored setting.
                    if (this.parameters.SecondDatabaseName != string.Empty)
                    {
                        Helpers.ConnectionStringHelper.SetDataBaseName(
                          new DbConnectionConfiguration(this.parameters, this.defaultParemeters, appParameters), appParameters, value);
                        // This branch changes SecondDatabaseName without calling Save, unlike the
                        // else branch below.
                        this.parameters.SecondDatabaseName = value;
                    }
                    else
                    {
                        this.parameters.DatabaseName = value;
                        this.parameters.Save();
                    }
                }
                catch
                {
                }
            }
        }
        public string SecondDatabaseName
        {
            get
            {
                try
                {
                    return this.parameters.SecondDatabaseName;
                }
                catch
                {
                    return this.defaultParemeters.SecondDatabaseName;
                }
            }
            set
            {
                try
                {
                    this.parameters.SecondDatabaseName = value;
                    this.parameters.Save();
                }
                catch
                {
                }
            }
        }
        public string UserName
        {
            get
            {
                try
                {
                    return CryptoDES.Decrypt(this.parameters.UserName, "CHANGEME");
                }
                catch
                {
                    // Unlike the other credentials, a value that fails to decrypt is returned
                    // exactly as stored rather than replaced by the default.
                    return this.parameters.UserName;
                }
            }
            set
            {
                try
                {
                    // The key must match the one the getter decrypts with; changing only one side
                    // would make the stored credentials undecryptable.
                    string encryptedValue = CryptoDES.Encrypt(value, "CHANGEME");
                    this.parameters.UserName = encryptedValue;
                    this.parameters.Save();
                }
                catch
                {
                }
            }
        }
        public string Password
        {
            get
            {
                try
                {
                    return CryptoDES.Decrypt(this.parameters.Password, "CHANGEME");
                }
                catch
                {
                    // A stored password that cannot be decrypted yields the default password
                    // instead.
                    return this.defaultParemeters.Password;
                }
            }
            set
            {
                try
                {
                    string encryptedValue = CryptoDES.Encrypt(value, "CHANGEME");
                    this.parameters.Password = encryptedValue;
                    this.parameters.Save();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Same encrypted round trip as Password, with the default returned when decryption fails.
        /// </summary>
        public string AppUserName
        {
            get
            {
                try
                {
                    return CryptoDES.Decrypt(this.parameters.AppUserName, "CHANGEME");
                }
                catch
                {
                    return this.defaultParemeters.AppUserName;
                }
            }
            set
            {
                try
                {
                    string encryptedValue = CryptoDES.Encrypt(value, "CHANGEME");
                    this.parameters.AppUserName = encryptedValue;
                    this.parameters.Save();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Same encrypted round trip and default fallback as AppUserName.
        /// </summary>
        public string AppPassword
        {
            get
            {
                try
                {
                    return CryptoDES.Decrypt(this.parameters.AppPassword, "CHANGEME");
                }
                catch
                {
                    return this.defaultParemeters.AppPassword;
                }
            }
            set
            {
                try
                {
                    string encryptedValue = CryptoDES.Encrypt(value, "CHANGEME");
                    this.parameters.AppPassword = encryptedValue;
                    this.parameters.Save();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// When true, ConnectionStringHelper uses integrated security and ignores UserName and
        /// Password.
        /// </summary>
        public bool IsWindowsAuthentication
        {
            get
            {
                try
                {
                    return this.parameters.IsWindowsAuthentication;
                }
                catch
                {
                    return this.defaultParemeters.IsWindowsAuthentication;
                }
            }
            set
            {
                try
                {
                    this.parameters.IsWindowsAuthentication = value;
                    this.parameters.Save();
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Read with fallback to the defaults and written with Save, like IsWindowsAuthentication.
        /// </summary>
        public bool IsNavireo
        {
            get
            {
                try
                {
                    return this.parameters.IsNavireo;
                }
                catch
                {
                    return this.defaultParemeters.IsNavireo;
                }
            }
            set
            {
                try
                {
                    this.parameters.IsNavireo = value;
                    this.parameters.Save();
                }
                catch
                {
                }
            }
        }
    }
}
