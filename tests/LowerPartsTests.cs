/*
 * Tests connection settings, connection strings, the connection check, the event logger, settings
 * persistence and the shop document's lines. The Parameters class keeps settings in memory, so
 * each test can read what the configuration wrote to it. The connection tests target loopback port
 * 1 with a short timeout, so they fail quickly when no SQL Server is running. The settings tests
 * read and call members by name through the TestHelpers methods, in the same order Save and Open
 * use.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;
using Xunit;
using static Tests.TestHelpers;

namespace Tests
{
    /// <summary>
    /// 004 valroDex and 005 bralaVik: connection settings, connection string, connection check,
    /// the logger and the shop document lines.
    /// </summary>
    public class LowerPartsTests
    {
        /// <summary>Settings store as the program keeps them (plain values, Save counted).</summary>
        private class Parameters : IDbConnectionConfigurationParameters
        {
            /// <summary>
            /// Every text setting starts as an empty string rather than null, so a test that sets
            /// only some values reads empty strings for the rest.
            /// </summary>
            public string Server { get; set; } = string.Empty;
            public string DatabaseName { get; set; } = string.Empty;
            public string SecondDatabaseName { get; set; } = string.Empty;
            public string UserName { get; set; } = string.Empty;
            public string Password { get; set; } = string.Empty;
            public string AppUserName { get; set; } = string.Empty;
            public string AppPassword { get; set; } = string.Empty;
            public bool IsWindowsAuthentication { get; set; }
            public bool IsNavireo { get; set; }
            /// <summary>
            /// Counts Save calls; the credentials test makes three assignments and expects 3, which
            /// shows that each setter saves once.
            /// </summary>
            public int Saved { get; private set; }
            public void Save() => Saved++;
        }

        /// <summary>
        /// AppName is what the connection string test expects to see as the SQL ApplicationName.
        /// </summary>
        private static ApplicationParameters App() => new ApplicationParameters { AppName = "subiekt2sklep", BazaEmo = "ralrotro" };

        [Fact]
        public void Configuration_StoresCredentialsEncrypted_AndReadsThemBack()
        {
            var stored = new Parameters();
            // The first Parameters is the store that is read back; the test writes through config
            // and then inspects stored to see that the values there are not plain text.
            var config = new DbConnectionConfiguration(stored, new Parameters(), App());

            config.UserName = "sa";
            config.Password = "tajne hasło";
            config.AppPassword = "app";

            Assert.NotEqual("sa", stored.UserName);
            Assert.NotEqual("tajne hasło", stored.Password);
            Assert.Equal("sa", config.UserName);
            Assert.Equal("tajne hasło", config.Password);
            Assert.Equal("app", config.AppPassword);
            // Three assignments (UserName, Password, AppPassword) lead to three saves, so a setter
            // writes to the store at once rather than batching.
            Assert.Equal(3, stored.Saved);
            // a fresh configuration over the same store decrypts the same values
            Assert.Equal("tajne hasło", new DbConnectionConfiguration(stored, new Parameters(), App()).Password);
        }

        [Fact]
        public void Configuration_DatabaseName_PrefersSecondDatabase()
        {
            var stored = new Parameters { DatabaseName = "main" };
            var config = new DbConnectionConfiguration(stored, new Parameters(), App());
            Assert.Equal("main", config.DatabaseName);

            stored.SecondDatabaseName = "second";
            // The same config object now returns the second name, so DatabaseName reads the store
            // on every call instead of caching it.
            Assert.Equal("second", config.DatabaseName);
        }

        [Fact]
        public void ConnectionString_BuiltFromConfiguration()
        {
            var stored = new Parameters { Server = "srv\\SQL", DatabaseName = "ralrotro" };
            var config = new DbConnectionConfiguration(stored, new Parameters(), App());
            config.UserName = "sa";
            config.Password = "pwd";

            // The static overload's third argument, 10 here, becomes ConnectTimeout;
            // SqlConnectionStringBuilder splits the result so each key can be checked on its own.
            var sql = new SqlConnectionStringBuilder(ConnectionStringHelper.BuildConnectionString(config, App(), 10));
            Assert.Equal("srv\\SQL", sql.DataSource);
            Assert.Equal("ralrotro", sql.InitialCatalog);
            Assert.False(sql.IntegratedSecurity);
            Assert.Equal("sa", sql.UserID);
            Assert.Equal("pwd", sql.Password);
            Assert.Equal("subiekt2sklep", sql.ApplicationName);
            Assert.Equal(10, sql.ConnectTimeout);

            config.IsWindowsAuthentication = true;
            // The instance method takes the catalog name as an argument, so "other" replaces the
            // configured database.
            var windows = new SqlConnectionStringBuilder(new ConnectionStringHelper(config, App()).BuildConnectionString("other"));
            Assert.True(windows.IntegratedSecurity);
            Assert.Equal("other", windows.InitialCatalog);
            // With Windows authentication, no user ID goes into the string even though UserName is
            // still "sa".
            Assert.Equal(string.Empty, windows.UserID);

            stored.DatabaseName = string.Empty;
            // With no database name the helper returns an empty string rather than a partial
            // connection string.
            Assert.Equal(string.Empty, ConnectionStringHelper.BuildConnectionString(config, App()));
        }

        [Fact]
        public void CheckConnection_NoServer_ReturnsFalseWithMessage()
        {
            string error;
            // Port 1 on loopback has no listener, and the 2-second timeout keeps the failure fast;
            // the check reports false and fills error instead of throwing.
            Assert.False(ConnectionHelper.CheckConnection("Data Source=127.0.0.1,1;Initial Catalog=ralrotro;Connect Timeout=2", out error));
            Assert.False(string.IsNullOrEmpty(error));

            // An empty connection string also gives false with a message rather than an exception.
            Assert.False(ConnectionHelper.CheckConnection(string.Empty, out error));
            Assert.False(string.IsNullOrEmpty(error));
        }

        [Fact]
        public void Logger_WritesToSystemLog_AndDatabaseFailureDoesNotThrow()
        {
            // Mono keeps the event log in files; point it at a private folder.
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + Path.Combine(Path.GetTempPath(), "evlog" + Guid.NewGuid().ToString("N")));
            // A random eight-character log name keeps entries from earlier runs out of the
            // read-back.
            string logName = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);

            using (var evLog = new EventLogHelper("LowerPartsTests", logName))
            {
                // The first call passes the program's EventType.Warn, which must be stored as
                // EventLogEntryType.Warning; the second passes the system enum directly.
                evLog.WriteEntry("ostrzeżenie", EventType.Warn);
                evLog.WriteEntry("błąd", EventLogEntryType.Error);
            }

            // The log is read back through a new EventLog object after the helper has been
            // disposed.
            var entries = new EventLog(logName).Entries.Cast<EventLogEntry>().ToList();
            Assert.Contains(entries, e => e.Message == "ostrzeżenie" && e.EntryType == EventLogEntryType.Warning && e.Source == "LowerPartsTests");
            Assert.Contains(entries, e => e.Message == "błąd" && e.EntryType == EventLogEntryType.Error);

            // the table target without a server: the entry is lost, the caller goes on
            var dbLog = new EventLogHelper("Data Source=127.0.0.1,1;Initial Catalog=ralrotro;Connect Timeout=2", 1, "LowerPartsTests", false, true);
            // The test has no assertion here: it passes as long as this write does not throw while
            // the database is unreachable.
            dbLog.WriteEntry("bez bazy", "SKU1", EventType.Error);
        }

        // Save stores each mapped setting as HelpersRejestry.Encode gives it for its map; Open sets it back through
        // Decode and HelperBase.SetValue. A text setting of each settings class comes back as it was saved.
        [Fact]
        public void Settings_TextSettingsSurviveSaveAndLoad()
        {
            Przetrwa<Webserwis>("Serwis", "https://sklep.example/");
            Przetrwa<SMTP>("Host", "smtp.example");
            Przetrwa<SMS>("Login", "login");
            Przetrwa<Ustawienia>("KatalogZam", "zamowienia");
        }

        /// <summary>
        /// Sets the property on one object, runs the value through Encode and then Decode using the
        /// options of that property's map, and applies the result to a second object through
        /// SetValue. The value can reach the second object only through that round trip.
        /// </summary>
        private static void Przetrwa<T>(string nazwa, string tekst)
        {
            T zapisane = ZMapami<T>(), wczytane = ZMapami<T>();
            PropertyInfo wlasciwosc = typeof(T).GetProperty(nazwa);
            wlasciwosc.SetValue(zapisane, tekst);
            // Single requires exactly one map named after the property; a missing or duplicated
            // map fails the test.
            object map = Pole<IEnumerable>(zapisane, "Maps").Cast<object>().Single(m => (string)Cecha(m, "Name") == nazwa);

            object zapis = Wywolaj(new HelpersRejestry(), "Encode", tekst, Cecha(map, "Koduj"), Cecha(map, "WithOutTrim"), Cecha(map, "TypeValue"));
            object odczyt = Wywolaj(new HelpersRejestry(), "Decode", zapis, Cecha(map, "Koduj"), Cecha(map, "WithOutTrim"));
            Wywolaj(new HelperBase(), "SetValue", map, wlasciwosc, odczyt, wczytane);
            Assert.Equal(tekst, wlasciwosc.GetValue(wczytane));
        }

        /// <summary>
        /// Reads a public property by name; an unknown name makes GetProperty return null, and the
        /// call then throws.
        /// </summary>
        private static object Cecha(object o, string nazwa) => o.GetType().GetProperty(nazwa).GetValue(o);

        /// <summary>Settings with their maps: the constructor sets them, then stops at Open's empty connection.</summary>
        private static T ZMapami<T>()
        {
            T o = Ustawienia<T>();
            // Invoke on an existing instance runs the constructor body on o itself, so the maps it
            // sets before the exception stay on o.
            Assert.Throws<TargetInvocationException>(() => typeof(T).GetConstructor(new[] { typeof(string), typeof(string), typeof(int) }).Invoke(o, new object[] { string.Empty, "s2s", 1 }));
            return o;
        }

        [Fact]
        public void ShopDocument_LinesSurviveXmlAndClone()
        {
            var source = new dok();
            var line = new dok_line { Symbol = "SKU1", Ilosc = 2m, CenaBrutto = 12.30m, Rabat = "0", VatW = 0.23m };
            line.Cechy.Add(new dok_cecha { Nazwa = "Kolor", Wartosc = "czerwony" });
            source.Linie.Add(line);
            source.Uzytkownik = new usr { Id = 5, Imie = "Jan", Nazwisko = "Kowalski" };

            var serializer = new XmlSerializer(typeof(dok));
            var text = new StringWriter();
            serializer.Serialize(text, source);
            var read = (dok)serializer.Deserialize(new StringReader(text.ToString()));

            // Linie holds untyped items, so each one is cast to object and its type checked after
            // deserializing.
            var readLine = Assert.IsType<dok_line>(Assert.Single(read.Linie.Cast<object>()));
            Assert.Equal("SKU1", readLine.Symbol);
            Assert.Equal(12.30m, readLine.CenaBrutto);
            Assert.Equal("czerwony", Assert.IsType<dok_cecha>(Assert.Single(readLine.Cechy.Cast<object>())).Wartosc);
            Assert.Equal("Kowalski", read.Uzytkownik.Nazwisko);

            var copy = dok.Clone(source);
            Assert.Equal(2m, ((dok_line)copy.Linie[0]).Ilosc);
            // The cloned line is a different object that holds the same quantity, so Clone copies
            // the lines instead of sharing them.
            Assert.NotSame(source.Linie[0], copy.Linie[0]);
        }

        // Open resets a mapped setting without a stored row from an empty string: a date comes out unset, not as the minimum date.
        [Fact]
        public void Settings_DateWithoutStoredRowStaysUnset()
        {
            var webserwis = ZMapami<Webserwis>();
            // A current date is set first, so a null afterwards proves that SetValue cleared it.
            webserwis.UpdateToken = DateTime.Now;
            object map = Pole<IEnumerable>(webserwis, "Maps").Cast<object>().Single(m => (string)Cecha(m, "Name") == "UpdateToken");
            Wywolaj(new HelperBase(), "SetValue", map, typeof(Webserwis).GetProperty("UpdateToken"), string.Empty, webserwis);
            Assert.Null(webserwis.UpdateToken);
        }
    }
}
