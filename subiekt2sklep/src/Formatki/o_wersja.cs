/*
 * Reads version, size and compatibility data for the program's database, the ERP database and the
 * SQL Server, and shows it in a Telerik form when the form loads. Each reader opens its own
 * short-lived ralrotro context from a connection string that Form1 builds. Most of the readers
 * shown here turn failures into fixed texts or empty results instead of exceptions. Load fills the
 * labels, then reads the server edition into SQLProductEdition before two size checks that may
 * show warnings. Two buttons compare a database's compatibility level with one derived from the
 * server's ProductVersion and run ALTER DATABASE when they differ.
 */
#define TRACE
using System;
using System.Data.SqlClient;
using System.Data.Entity;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;
using emoToolKit.ExtensionMethods;
using Telerik.WinControls;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// About window that shows the program, database and SQL Server versions, the web-service
    /// install date, database sizes and compatibility levels. It can also raise a database's
    /// compatibility level to the one matching the server.
    /// </summary>
    public class o_wersja : Telerik.WinControls.UI.RadForm
    {
        
        /// <summary>
        /// GetWebserviceDateInstallation reads this to pick the shop row, so it must be set before
        /// the form loads. Left at 0, it matches rows whose su_Sklep is 0.
        /// </summary>
        private int _idUstawienia;
        /// <summary>
        /// Load passes this to GetERPVersion, so like IdUstawienia it needs a value before the form
        /// is shown.
        /// </summary>
        private int _idProgramu;
        public int IdUstawienia { get { return _idUstawienia; } set { _idUstawienia = value; } }
        public int IdProgramu { get { return _idProgramu; } set { _idProgramu = value; } }
        /// <summary>
        /// Shared by every instance. GetSQLVersion overwrites it only on success, so a failed query
        /// leaves the previous database's rows in place.
        /// </summary>
        public  static List<SQLVersion> result = new List<SQLVersion>();
        /// <summary>
        /// Stays null until GetSQLProductEdition runs. SprawdzLimitSqlExpressDlaBazy receives it as
        /// its sqlEdition argument.
        /// </summary>
        public string SQLProductEdition { get => sQLProductEdition; set => sQLProductEdition = value; }
        private string sQLProductEdition;


        /// <summary>
        /// Only builds the controls. No database is touched until the Load event fires.
        /// </summary>
        public o_wersja()
        {
            InitializeComponent();
        }

        private void o_wersja_Load(object sender, EventArgs e)
        {
            // The ERP database name is read once here and reused below for its compatibility
            // label, size and version.
            string db = Form1.GetERPDatabase();

            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            // All four assembly version parts are shown, e.g. 2.5.0.17.
            lbWersja.Text = string.Format("{0}.{1}.{2}.{3}", version.Major.ToString(), version.Minor.ToString(), version.Build.ToString(), version.Revision.ToString());
            // Both static readers catch their own errors and return text, so these two assignments
            // do not stop Load on a database error.
            lbWersjaSQL.Text = GetSQLversion();

            txtMsSQL.Text = GetMsSQLversion();
            
            lblDataWebserwisInstalacja.Text = GetWebserviceDateInstallation();
            // On failure GetSQLVersion returns an empty list, so FirstOrDefault() is null and
            // reading Name throws out of this handler, leaving every later label at its designer
            // text.
            lblCompLevelTextS2S.Text = GetSQLVersion(Form1.ralrotroBD).FirstOrDefault().Name;
            lblCompLevelTextERP.Text = GetSQLVersion(db).FirstOrDefault().Name;
            // Only the first 40 characters of the label text act as the link. LinkData carries the
            // address that the click handler opens.
            linkLabel1.Links.Add(0, 40, "https://www.vendor.example/UmowaLicencyjna/s2sgroup");

            // The single-argument GetConnStr overload gives one connection string for all three
            // extension calls below. The database each call measures or reads is the string the
            // method is called on.
            string connString = Form1.GetConnStr(10);

            // The returned size text is both shown and later handed to ParseSize in the Express
            // limit check, so its format decides whether that check sees a number.
            txtRozmiarBazyEMO.Text = Form1.ralrotroBD.GetDatabaseSize(connString);
            txtRozmiarBazySubiekta.Text = db.GetDatabaseSize(connString);
            txtWersjaProgramuERP.Text = db.GetERPVersion(connString, IdProgramu);

            // Must run before the size checks because they read SQLProductEdition.
            GetSQLProductEdition();
            // Both size checks read the static result list, which holds whatever the most recent
            // GetSQLVersion call stored. At this point that call is the ERP database one above, so
            // both checks use the ERP database's compatibility level. Its Value is passed on as
            // the "sqlVersion" string.
            SprawdzLimitSqlExpressDlaBazy(SQLProductEdition, result.FirstOrDefault().Value.ToString(), Form1.ralrotroBD, txtRozmiarBazyEMO.Text, true);
            // Passing false leaves the contact suffix out of any warning about the ERP database.
            SprawdzLimitSqlExpressDlaBazy(SQLProductEdition, result.FirstOrDefault().Value.ToString(), Form1.GetERPDatabase(), txtRozmiarBazySubiekta.Text, false);


            // F1 on this form opens SystemHelp.chm, looked up relative to the process's current
            // directory, at the topic keyword set below.
            HelpProvider HelpProviderMain = new HelpProvider { HelpNamespace = "./SystemHelp.chm" };
            HelpProviderMain.SetHelpNavigator(this, HelpNavigator.Topic);
            HelpProviderMain.SetHelpKeyword(this, @"Otwarte Okna\Wersja programu");
        }


        /// <summary>
        /// Asks the server through the program's database connection. It returns an empty string
        /// when the query yields no row, and a fixed Polish message when any exception occurs.
        /// </summary>
        public static string GetMsSQLversion()
        {
            var result = string.Empty;
            try
            {
                // @@version describes the whole server, so opening the program's database here
                // gives the same text the ERP database would.
                using (var ctx = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                {
                    // @@version returns one multi-line string, which is why txtMsSQL is multiline.
                    var res = ctx.Database.SqlQuery<string>("SELECT @@version").ToList();
                    if (res != null && res.Count > 0)
                    {
                        result = res.FirstOrDefault();
                    }
                }
            }
            catch
            {
                result = "Nie można odczytać wersji.";
            }
            return result;
        }
        /// <summary>
        /// Differs from GetSQLVersion only by the case of one letter. This one returns the
        /// program's stored version string, while the other returns compatibility-level rows.
        /// </summary>
        public static string GetSQLversion()
        {
            var result = string.Empty;
            try
            {
                using (var ctx = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                {
                    // Shows the version from the newest row by w_DataAktualizacji. It stays empty
                    // when the table has no rows.
                    var query = ctx.wersja.OrderByDescending(w => w.w_DataAktualizacji).Take(1).FirstOrDefault();
                    if (query != null)
                    {
                        result = query.w_Wersja;
                    }
                }
            }
            catch
            {
                // Any exception while connecting or querying gives this fixed text, so Load never
                // sees an error from here.
                result = "Nie można odczytać wersji.";
            }
            return result;
        }
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData is the string attached in Load and is passed to the shell as is.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Returns su_Value unchanged, with no date parsing, so the label shows whatever text the
        /// setting holds.
        /// </summary>
        private string GetWebserviceDateInstallation()
        {
            string webserviceValue = "";
            try
            {
                using (var ctx = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                {
                    // The date_install setting is read per shop row, matched by IdUstawienia.
                    // "---" means no such row and an empty string means the query failed, so the
                    // two cases differ on screen.
                    var query = ctx.sklepy_ustawienia.Where(su => su.su_Name == "date_install" && su.su_Sklep == (int?)IdUstawienia).FirstOrDefault();
                    if (query != null)
                    {
                        webserviceValue = query.su_Value;
                    }
                    else
                        webserviceValue = "---";
                }
            }
            catch
            {
                webserviceValue = "";
            }
            return webserviceValue;
        }

        /// <summary>
        /// Nothing happens unless the user answers Yes. All later steps share one try with an empty
        /// catch. A failure in GetMaxCompatibilityLevel, which has no try of its own, or a null
        /// first row therefore ends the handler without any message.
        /// </summary>
        private void butChangeCompLevelS2S_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Czy na pewno chcesz zmienić wersję kompatybilności poziomu bazy tego programu? \n\nContoso Systems nie ponosi odpowiedzialności za ewentualne błędy po zmianie w/w poziomu.\n\nZakładamy że **wiesz co robisz.**", "Potwierdzenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    List<SQLVersion> aktualoneVersion = new List<SQLVersion>();
                    aktualoneVersion = GetSQLVersion(Form1.ralrotroBD);

                    // Example: on a server whose ProductVersion starts with "15." this is 150, and
                    // a database at 140 then takes the ALTER path below with 150.
                    int desiredCompatibilityLevel = GetMaxCompatibilityLevel();

                    // Comparing against the current level skips an ALTER that would change
                    // nothing. An empty list from GetSQLVersion makes FirstOrDefault() null, and
                    // the exception this throws is swallowed below.
                    if (aktualoneVersion.FirstOrDefault().Value == desiredCompatibilityLevel)
                    {
                        // Returning here skips the ALTER and leaves the label as it was.
                        MessageBox.Show(this, "Baza tego programu ma już wymagany poziom kompatybilności.", "Nic do zrobienia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // A false result means ExecuteSqlCommand threw and
                    // SetDatabaseCompatibilityLevel caught it, so the error box below is shown
                    // instead.
                    if (SetDatabaseCompatibilityLevel(Form1.ralrotroBD, desiredCompatibilityLevel))
                    {
                        MessageBox.Show(this, "Kompatybilność bazy tego programu została zmieniona. \n\nZalecane jest ponowne uruchomienie programu, aby zmiany zaczęły działać.", "Powodzenie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The label is re-read from the server so it shows the level actually
                        // stored, not the requested one.
                        aktualoneVersion = GetSQLVersion(Form1.ralrotroBD);

                        lblCompLevelTextS2S.Text = aktualoneVersion.FirstOrDefault().Name;
                    }
                    else
                    {
                        MessageBox.Show(this, "Wystąpił problem podczas zmiany kompatybilności poziomu bazy. \n\nProszę spróbować ponownie lub skontaktować się z Contoso Systems.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// On success the returned list and the static result field refer to the same list object.
        /// Changes made through one show in the other until the next successful call replaces the
        /// field.
        /// </summary>
        public static List<SQLVersion> GetSQLVersion(string databaseName)
        {
            // The function lives in the program's database (installation script) and reports the level
            // of the database the connection opens, databaseName. The name is bracket-quoted with any
            // ']' doubled, so "a]b" becomes "[a]]b]". The level itself is an int, so the ALTER
            // statement below needs no quoting for it.
            string query = string.Format(@"SELECT {0}.dbo.MSdb_version('[CompatibilityLevel]', 1) AS Name, {0}.dbo.MSdb_version('[CompatibilityLevel]', 0) AS Value", QuoteDatabaseName(Form1.ralrotroBD));
            try
            {
                using (var ctx = new ralrotro(Form1.GetConnStr(databaseName, 10)))
                {
                    // The query's Name and Value aliases must match the SQLVersion property names,
                    // or the materialised rows come back without those values.
                    result = ctx.Database.SqlQuery<SQLVersion>(query, 1).ToList();
                }
            }
            catch (Exception)
            {

                // On failure the caller gets an empty list, so FirstOrDefault() on it yields null.
                return new List<SQLVersion>() { };
            }
            return result;
        }

        /// <summary>
        /// A null name stays null and is formatted into the query as an empty string.
        /// </summary>
        private static string QuoteDatabaseName(string databaseName)
        {
            if (databaseName == null)
            {
                return null;
            }
            // Brackets make the name a single identifier in the SELECT and ALTER statements, even
            // when it holds spaces or dots.
            return "[" + databaseName.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Turns a size text into a number. "12,25 MB" becomes 12.25. Blank or unparsable text
        /// gives 0, and a 0 size makes the limit check return without a warning.
        /// </summary>
        private double ParseSize(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return 0;
            }
            // Only "MB" is stripped, so a text ending in another unit such as "GB" does not parse
            // and gives 0. A text with both separators, such as "1,024.50 MB", becomes "1.024.50",
            // which also fails and gives 0.
            text = text.Replace("MB", "").Replace(",", ".").Trim();
            double size;
            // The TryParse return value is not checked. On failure TryParse sets size to 0, and
            // that is what makes bad text count as no size.
            double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out size);
            return size;
        }

        /// <summary>
        /// Warns once when an Express-edition database reaches 8.5 GB or more. The thresholds are
        /// checked from highest to lowest, so only the most severe message is shown. Any exception,
        /// including a null edition or a non-numeric level, is caught and no message appears.
        /// </summary>
        public void SprawdzLimitSqlExpressDlaBazy(string sqlEdition, string sqlVersion, string nazwaProgramu, string rozmiarBazyText, bool czyBazaProgramu)
        {

            try
            {
                // 1. Parsujemy rozmiar (np. "12.25 MB" -> 12.25)
                double rozmiarMb = ParseSize(rozmiarBazyText);

                // Jeśli rozmiar jest za mały lub błędny, nie robimy nic
                if (rozmiarMb <= 0) return;
                // 2. Sprawdzamy czy to w ogóle SQL Express
                // Jeśli SqlEdition to "Standard", "Enterprise", "Web" - funkcja kończy działanie.
                if (!sqlEdition.ToLower().Contains("express"))
                {
                    return;
                }

                // 3. Sprawdzamy poziom kompatybilności (od 170 wzwyż limit jest wyższy)
                if (int.Parse(sqlVersion.Split('.')[0]) >= 170)
                {
                    return;
                }

                // Obliczenia procentowe
                double procentWykorzystania = (rozmiarMb / 10240) * 100;

                // The percentage is of the 10 GB limit, 10240 MB, so 9728 MB (9.5 GB) gives 95.0,
                // which falls in the 9.2 GB branch.
                string komunikat = "";
                string tytul = "";
                MessageBoxIcon ikona = MessageBoxIcon.Information;
                string program = "";
                // The contact suffix is added only for this program's own database. The 8.5 branch
                // always includes its contact text.
                if (czyBazaProgramu)
                {
                    program = " Proszę uzyskać kontakt z Contoso Systems";
                }
                // -----------------------------------------------------------------------
                // LOGIKA OSTRZEŻEŃ DLA SQL EXPRESS
                // -----------------------------------------------------------------------

                if (rozmiarMb >= 9.7 * 1024) // 97% - SZCZEGÓLNOŚĆ KRYTYCZNA
                {
                    tytul = "[STOP] Baza został " + nazwaProgramu;
                    ikona = MessageBoxIcon.Error;
                    komunikat = $"[OSTRZEŻENIE KRYTYCZNE]\n\n" +
                                $"Zarejestrowana baza '{nazwaProgramu}' została ustawiona jako Brak woli na składowanie na dysku.\n" +
                                $"Aktualny rozmiar: {rozmiarMb} MB ({procentWykorzystania:F1}% limitu 10 GB).\n\n" +
                                $"Ze względu na ograniczenie do 10 GB, nie będzie ono super wydajne, jednakże program nadal będzie działać.\n" +
                                $" W być rozwiązać to problem należy" + program + ".";
                }
                else if (rozmiarMb >= 9.2 * 1024) // 90% - BARDZO POWAŻNE
                {
                    tytul = "Nie Wystarczająca ilość pamięci [" + nazwaProgramu + "]";
                    ikona = MessageBoxIcon.Warning;
                    komunikat = $"[OSTRZEŻENIE WAŻNE]\n\n" +
                                $"Zarejestrowana baza '{nazwaProgramu}' ma teraz {rozmiarMb} MB.\n" +
                                $"({procentWykorzystania:F1}% limitu 10 GB)\n\n" +
                                $"Nie wystarczająca ilość pamęci może spowodować zwolnienie i dluższe ładowanie bazy." +
                                $" W być rozwiązać to problem należy" + program + ".";
                }
                else if (rozmiarMb >= 8.5 * 1024) // 85% - OSTRZEŻENIE
                {
                    // ikona is not set in this branch, so this box keeps the Information icon it
                    // started with.
                    tytul = $"Wykryto Nie Wystarczająca ilość pamięci [" + nazwaProgramu + "]";
                    komunikat = $"Zarejestrowana baza '{nazwaProgramu}' ma teraz {rozmiarMb} MB ({procentWykorzystania:F1}% limitu).\n" +
                                $"Nie wystarczającą ilość pamięci może spowodować zwolnienie i dluższe ładowanie bazy." +
                                $" W być rozwiązać to problem należy Proszę uzyskać kontakt z Contoso Systems.";
                }

                // Pokaż ostrzeżenie, jeśli treść nie jest pusta
                if (!string.IsNullOrEmpty(komunikat))
                {
                    // Shown without an owner window, unlike the confirmation boxes in the button
                    // handlers, which pass this.
                    MessageBox.Show(komunikat, tytul, MessageBoxButtons.OK, ikona);
                }

            }
            catch
            {
                // Cicha obsługa błędów w sprawdzaniu wersji

            }
        }

        /// <summary>
        /// Sets SQLProductEdition from SERVERPROPERTY('Edition'), for example "Express Edition
        /// (64-bit)". Its lowered form contains "express" and so enables the limit check. If no row
        /// comes back the property is null, the later ToLower call throws into the check's catch,
        /// and no warning appears.
        /// </summary>
        public void GetSQLProductEdition()
        {
            // Unlike the other readers this has no try/catch, so a connection error here
            // propagates out of the Load handler.
            using (var ctx = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
            {
                SQLProductEdition = ctx.Database.SqlQuery<string>("SELECT SERVERPROPERTY('Edition') as SqlEdition").FirstOrDefault();
            }
        }

        /// <summary>
        /// Returns true only when ExecuteSqlCommand completes without throwing. Example: ("shop
        /// db", 150) sends "ALTER DATABASE [shop db] SET COMPATIBILITY_LEVEL = 150".
        /// </summary>
        private bool SetDatabaseCompatibilityLevel(string databaseName, int compatibilityLevel)
        {
            bool result = false;
            string query = string.Format(@"ALTER DATABASE {0} SET COMPATIBILITY_LEVEL = {1}", QuoteDatabaseName(databaseName), compatibilityLevel);
            try
            {
                // The connection opens on the database being altered.
                using (var ctx = new ralrotro(Form1.GetConnStr(databaseName, 10)))
                {
                    ctx.Database.ExecuteSqlCommand(query);
                    result = true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Mirrors butChangeCompLevelS2S_Click with the ERP database name from Form1: confirmation,
        /// level comparison, ALTER, then a refresh of lblCompLevelTextERP.
        /// </summary>
        private void butChangeCompLevelERP_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Czy na pewno chcesz zmienić wersję kompatybilności poziomu bazy ERP? \n\nContoso Systems nie ponosi odpowiedzialności za ewentualne błędy po zmianie w/w poziomu.\n\nZakładamy że **wiesz co robisz**.", "Potwierdzenie", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                try
                {
                    List<SQLVersion> aktualoneVersion = new List<SQLVersion>();

                    string db = Form1.GetERPDatabase();

                    aktualoneVersion = GetSQLVersion(db);


                    int desiredCompatibilityLevel = GetMaxCompatibilityLevel();

                    // Same check as for this program's database, applied to the ERP database name
                    // read again from Form1.
                    if (aktualoneVersion.FirstOrDefault().Value == desiredCompatibilityLevel)
                    {
                        MessageBox.Show(this, "Baza danych ERP ma już wymagany poziom kompatybilności.", "Nic do zrobienia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (SetDatabaseCompatibilityLevel(db, desiredCompatibilityLevel))
                    {
                        MessageBox.Show(this, "Kompatybilność bazy ERP została zmieniona. \n\nZalecane jest ponowne uruchomienie ERP, aby zmiany zaczęły działać.", "Powodzenie", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Besides refreshing the label, this re-read replaces the static result
                        // list with the ERP rows.
                        aktualoneVersion = GetSQLVersion(db);

                        lblCompLevelTextERP.Text = aktualoneVersion.FirstOrDefault().Name;
                    }
                    else
                    {
                        MessageBox.Show(this, "Wystąpił problem podczas zmiany kompatybilności poziomu bazy ERP. \n\nProszę spróbować ponownie lub skontaktować się z Contoso Systems.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// The target level follows the server's ProductVersion, not the database's current level.
        /// </summary>
        public int GetMaxCompatibilityLevel()
        {
            // No try here, so a connection or query failure propagates to the caller. Both button
            // handlers catch it without a message.
            string productVersion;
            // ProductVersion belongs to the server, so querying through the program's database
            // gives the same target level for either database.
            using (var ctx = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
            {
                // CONVERT turns the sql_variant that SERVERPROPERTY returns into varchar, so it
                // maps to string.
                productVersion = ctx.Database.SqlQuery<string>("SELECT CONVERT(varchar, SERVERPROPERTY('ProductVersion')) as ProductVersion").FirstOrDefault();
            }
            return DetermineCompatibilityLevel(productVersion);
        }

        /// <summary>
        /// Maps the server's major version to its compatibility level. "16.0.1000.6" gives 160. An
        /// unknown major version or an empty string gives 0. A non-numeric first part makes
        /// int.Parse throw.
        /// </summary>
        private int DetermineCompatibilityLevel(string productVersion)
        {
            if (!string.IsNullOrWhiteSpace(productVersion))
            {
                // Only the part before the first dot counts. Minor, build and revision numbers do
                // not change the result.
                var versionNumber = int.Parse(productVersion.Split('.')[0]);

                switch (versionNumber)
                {
                    case 17:
                        return 170;
                    case 16:
                        return 160;
                    case 15:
                        return 150;
                    case 14:
                        return 140;
                    case 13:
                        return 130;
                    case 12:
                        return 120;
                    case 11:
                        return 110;
                    case 10:
                        if (productVersion.StartsWith("10.0."))
                        {
                            return 100;
                        }
                        return 100;
                    case 9:
                        return 90;
                    // Major versions above 17 or below 9 fall here and give 0, the same as a blank
                    // version.
                    default:
                        return 0;
                }
            }
            return 0;
        }
        /// <summary>
        /// Row shape for the compatibility query: Name is the display text and Value the numeric
        /// level.
        /// </summary>
        public class SQLVersion
        {
            private string name;
            private int value;
            public string Name { get => name; set => name = value; }
            public int Value { get => value; set => this.value = value; }
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, places them in the three-column, thirteen-row tLPMain table, and
        /// wires the Load, Click and LinkClicked handlers. Placeholder texts set here, such as "0"
        /// and "lblDataInstalacji", stay on screen for any label that Load does not reach.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(o_wersja));
            this.butChangeCompLevelERP = new Telerik.WinControls.UI.RadButton();
            this.butChangeCompLevelS2S = new Telerik.WinControls.UI.RadButton();
            this.lblCompLevelTextERP = new Telerik.WinControls.UI.RadLabel();
            this.lblCompLevelERP = new Telerik.WinControls.UI.RadLabel();
            this.lblCompLevelTextS2S = new Telerik.WinControls.UI.RadLabel();
            this.lblCompLevelS2S = new Telerik.WinControls.UI.RadLabel();
            this.lblDataWebserwisInstalacja = new Telerik.WinControls.UI.RadLabel();
            this.lblDataInstalcjiWebserwisu = new Telerik.WinControls.UI.RadLabel();
            this.txtMsSQL = new Telerik.WinControls.UI.RadTextBox();
            this.lbWersjaSQL = new Telerik.WinControls.UI.RadLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lbWersja = new Telerik.WinControls.UI.RadLabel();
            this.label5 = new Telerik.WinControls.UI.RadLabel();
            this.label4 = new Telerik.WinControls.UI.RadLabel();
            this.label3 = new Telerik.WinControls.UI.RadLabel();
            this.label1 = new Telerik.WinControls.UI.RadLabel();
            this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
            this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.tLPMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbRozmiarBazyERP = new System.Windows.Forms.Label();
            this.lbRozmiarBazyEMO = new System.Windows.Forms.Label();
            this.txtRozmiarBazyEMO = new Telerik.WinControls.UI.RadLabel();
            this.txtRozmiarBazySubiekta = new Telerik.WinControls.UI.RadLabel();
            this.lblWersjaProgramuERP = new System.Windows.Forms.Label();
            this.txtWersjaProgramuERP = new Telerik.WinControls.UI.RadLabel();
            ((System.ComponentModel.ISupportInitialize)(this.butChangeCompLevelERP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.butChangeCompLevelS2S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompLevelTextERP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompLevelERP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompLevelTextS2S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompLevelS2S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataWebserwisInstalacja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataInstalcjiWebserwisu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbWersjaSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbWersja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).BeginInit();
            this.tLPMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRozmiarBazyEMO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRozmiarBazySubiekta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWersjaProgramuERP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // butChangeCompLevelERP
            // 
            this.butChangeCompLevelERP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butChangeCompLevelERP.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.butChangeCompLevelERP.Image = ((System.Drawing.Image)(resources.GetObject("butChangeCompLevelERP.Image")));
            this.butChangeCompLevelERP.Location = new System.Drawing.Point(564, 376);
            this.butChangeCompLevelERP.Margin = new System.Windows.Forms.Padding(6);
            this.butChangeCompLevelERP.Name = "butChangeCompLevelERP";
            this.butChangeCompLevelERP.Size = new System.Drawing.Size(268, 38);
            this.butChangeCompLevelERP.TabIndex = 18;
            this.butChangeCompLevelERP.Text = "Zmień poziom kompatybilności na zalecany";
            this.butChangeCompLevelERP.ThemeName = "Windows8";
            this.butChangeCompLevelERP.Click += new System.EventHandler(this.butChangeCompLevelERP_Click);
            // 
            // butChangeCompLevelS2S
            // 
            this.butChangeCompLevelS2S.Dock = System.Windows.Forms.DockStyle.Fill;
            this.butChangeCompLevelS2S.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.butChangeCompLevelS2S.Image = ((System.Drawing.Image)(resources.GetObject("butChangeCompLevelS2S.Image")));
            this.butChangeCompLevelS2S.Location = new System.Drawing.Point(564, 326);
            this.butChangeCompLevelS2S.Margin = new System.Windows.Forms.Padding(6);
            this.butChangeCompLevelS2S.Name = "butChangeCompLevelS2S";
            this.butChangeCompLevelS2S.Size = new System.Drawing.Size(268, 38);
            this.butChangeCompLevelS2S.TabIndex = 17;
            this.butChangeCompLevelS2S.Text = "Zmień poziom kompatybilności na zalecany";
            this.butChangeCompLevelS2S.ThemeName = "Windows8";
            this.butChangeCompLevelS2S.Click += new System.EventHandler(this.butChangeCompLevelS2S_Click);
            // 
            // lblCompLevelTextERP
            // 
            this.lblCompLevelTextERP.Location = new System.Drawing.Point(284, 375);
            this.lblCompLevelTextERP.Margin = new System.Windows.Forms.Padding(5);
            this.lblCompLevelTextERP.Name = "lblCompLevelTextERP";
            this.lblCompLevelTextERP.Size = new System.Drawing.Size(88, 18);
            this.lblCompLevelTextERP.TabIndex = 16;
            this.lblCompLevelTextERP.Text = "lblCompLevelTextERP";
            // 
            // lblCompLevelERP
            // 
            this.lblCompLevelERP.Location = new System.Drawing.Point(5, 375);
            this.lblCompLevelERP.Margin = new System.Windows.Forms.Padding(5);
            this.lblCompLevelERP.Name = "lblCompLevelERP";
            this.lblCompLevelERP.Size = new System.Drawing.Size(180, 18);
            this.lblCompLevelERP.TabIndex = 15;
            this.lblCompLevelERP.Text = "Poziom kompatybilności bazy ERP:";
            // 
            // lblCompLevelTextS2S
            // 
            this.lblCompLevelTextS2S.Location = new System.Drawing.Point(284, 325);
            this.lblCompLevelTextS2S.Margin = new System.Windows.Forms.Padding(5);
            this.lblCompLevelTextS2S.Name = "lblCompLevelTextS2S";
            this.lblCompLevelTextS2S.Size = new System.Drawing.Size(109, 22);
            this.lblCompLevelTextS2S.TabIndex = 14;
            this.lblCompLevelTextS2S.Text = "lblCompLevelSQLText";
            // 
            // lblCompLevelS2S
            // 
            this.lblCompLevelS2S.Location = new System.Drawing.Point(5, 325);
            this.lblCompLevelS2S.Margin = new System.Windows.Forms.Padding(5);
            this.lblCompLevelS2S.Name = "lblCompLevelS2S";
            this.lblCompLevelS2S.Size = new System.Drawing.Size(153, 18);
            this.lblCompLevelS2S.TabIndex = 13;
            this.lblCompLevelS2S.Text = "Poziom kompatybilności bazy programu:";
            // 
            // lblDataWebserwisInstalacja
            // 
            this.lblDataWebserwisInstalacja.Location = new System.Drawing.Point(284, 295);
            this.lblDataWebserwisInstalacja.Margin = new System.Windows.Forms.Padding(5);
            this.lblDataWebserwisInstalacja.Name = "lblDataWebserwisInstalacja";
            this.lblDataWebserwisInstalacja.Size = new System.Drawing.Size(79, 20);
            this.lblDataWebserwisInstalacja.TabIndex = 12;
            this.lblDataWebserwisInstalacja.Text = "lblDataInstalacji";
            // 
            // lblDataInstalcjiWebserwisu
            // 
            this.lblDataInstalcjiWebserwisu.Location = new System.Drawing.Point(5, 295);
            this.lblDataInstalcjiWebserwisu.Margin = new System.Windows.Forms.Padding(5);
            this.lblDataInstalcjiWebserwisu.Name = "lblDataInstalcjiWebserwisu";
            this.lblDataInstalcjiWebserwisu.Size = new System.Drawing.Size(173, 20);
            this.lblDataInstalcjiWebserwisu.TabIndex = 11;
            this.lblDataInstalcjiWebserwisu.Text = "Data instalacji usług webowych:";
            // 
            // txtMsSQL
            // 
            this.txtMsSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsSQL.Location = new System.Drawing.Point(281, 92);
            this.txtMsSQL.Margin = new System.Windows.Forms.Padding(2);
            this.txtMsSQL.Multiline = true;
            this.txtMsSQL.Name = "txtMsSQL";
            this.txtMsSQL.ReadOnly = true;
            this.txtMsSQL.RootElement.StretchVertically = true;
            this.txtMsSQL.Size = new System.Drawing.Size(275, 196);
            this.txtMsSQL.TabIndex = 10;
            this.txtMsSQL.ThemeName = "Windows8";
            // 
            // lbWersjaSQL
            // 
            this.lbWersjaSQL.Location = new System.Drawing.Point(284, 65);
            this.lbWersjaSQL.Margin = new System.Windows.Forms.Padding(5);
            this.lbWersjaSQL.Name = "lbWersjaSQL";
            this.lbWersjaSQL.Size = new System.Drawing.Size(36, 20);
            this.lbWersjaSQL.TabIndex = 8;
            this.lbWersjaSQL.Text = "wersjaS2S";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(283, 0);
            this.linkLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(23, 13);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Link";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // lbWersja
            // 
            this.lbWersja.Location = new System.Drawing.Point(284, 35);
            this.lbWersja.Margin = new System.Windows.Forms.Padding(5);
            this.lbWersja.Name = "lbWersja";
            this.lbWersja.Size = new System.Drawing.Size(36, 20);
            this.lbWersja.TabIndex = 2;
            this.lbWersja.Text = "0";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 95);
            this.label5.Margin = new System.Windows.Forms.Padding(5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(109, 22);
            this.label5.TabIndex = 9;
            this.label5.Text = "Wersja MS SQL";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 65);
            this.label4.Margin = new System.Windows.Forms.Padding(5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 20);
            this.label4.TabIndex = 7;
            this.label4.Text = "Wersja S2S SQL";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "System";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 35);
            this.label1.Margin = new System.Windows.Forms.Padding(5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Wersja S2S";
            // 
            // tLPMain
            // 
            this.tLPMain.ColumnCount = 3;
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tLPMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tLPMain.Controls.Add(this.label5, 0, 3);
            this.tLPMain.Controls.Add(this.label3, 0, 0);
            this.tLPMain.Controls.Add(this.linkLabel1, 1, 0);
            this.tLPMain.Controls.Add(this.lblCompLevelTextERP, 1, 6);
            this.tLPMain.Controls.Add(this.label1, 0, 1);
            this.tLPMain.Controls.Add(this.lblCompLevelERP, 0, 6);
            this.tLPMain.Controls.Add(this.lbWersja, 1, 1);
            this.tLPMain.Controls.Add(this.lblCompLevelTextS2S, 1, 5);
            this.tLPMain.Controls.Add(this.label4, 0, 2);
            this.tLPMain.Controls.Add(this.lbWersjaSQL, 1, 2);
            this.tLPMain.Controls.Add(this.lblDataWebserwisInstalacja, 1, 4);
            this.tLPMain.Controls.Add(this.txtMsSQL, 1, 3);
            this.tLPMain.Controls.Add(this.lblCompLevelS2S, 0, 5);
            this.tLPMain.Controls.Add(this.lblDataInstalcjiWebserwisu, 0, 4);
            this.tLPMain.Controls.Add(this.butChangeCompLevelS2S, 2, 5);
            this.tLPMain.Controls.Add(this.butChangeCompLevelERP, 2, 6);
            this.tLPMain.Controls.Add(this.lbRozmiarBazyERP, 0, 8);
            this.tLPMain.Controls.Add(this.lbRozmiarBazyEMO, 0, 7);
            this.tLPMain.Controls.Add(this.txtRozmiarBazyEMO, 1, 7);
            this.tLPMain.Controls.Add(this.txtRozmiarBazySubiekta, 1, 8);
            this.tLPMain.Controls.Add(this.lblWersjaProgramuERP, 0, 9);
            this.tLPMain.Controls.Add(this.txtWersjaProgramuERP, 1, 9);
            this.tLPMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tLPMain.Location = new System.Drawing.Point(0, 0);
            this.tLPMain.Name = "tLPMain";
            this.tLPMain.RowCount = 13;
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tLPMain.Size = new System.Drawing.Size(838, 532);
            this.tLPMain.TabIndex = 2;
            // 
            // lbRozmiarBazyERP
            // 
            this.lbRozmiarBazyERP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbRozmiarBazyERP.AutoSize = true;
            this.lbRozmiarBazyERP.Location = new System.Drawing.Point(151, 458);
            this.lbRozmiarBazyERP.Name = "lbRozmiarBazyERP";
            this.lbRozmiarBazyERP.Size = new System.Drawing.Size(125, 13);
            this.lbRozmiarBazyERP.TabIndex = 28;
            this.lbRozmiarBazyERP.Text = "Rozmiar bazy \"ERP\":";
            // 
            // lbRozmiarBazyEMO
            // 
            this.lbRozmiarBazyEMO.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbRozmiarBazyEMO.AutoSize = true;
            this.lbRozmiarBazyEMO.Location = new System.Drawing.Point(178, 428);
            this.lbRozmiarBazyEMO.Name = "lbRozmiarBazyEMO";
            this.lbRozmiarBazyEMO.Size = new System.Drawing.Size(98, 13);
            this.lbRozmiarBazyEMO.TabIndex = 27;
            this.lbRozmiarBazyEMO.Text = "asdfasdfasdfasdf";
            // 
            // txtRozmiarBazyEMO
            // 
            this.txtRozmiarBazyEMO.Location = new System.Drawing.Point(284, 425);
            this.txtRozmiarBazyEMO.Margin = new System.Windows.Forms.Padding(5);
            this.txtRozmiarBazyEMO.Name = "txtRozmiarBazyEMO";
            this.txtRozmiarBazyEMO.Size = new System.Drawing.Size(88, 18);
            this.txtRozmiarBazyEMO.TabIndex = 29;
            this.txtRozmiarBazyEMO.Text = "0";
            // 
            // txtRozmiarBazySubiekta
            // 
            this.txtRozmiarBazySubiekta.Location = new System.Drawing.Point(284, 455);
            this.txtRozmiarBazySubiekta.Margin = new System.Windows.Forms.Padding(5);
            this.txtRozmiarBazySubiekta.Name = "txtRozmiarBazySubiekta";
            this.txtRozmiarBazySubiekta.Size = new System.Drawing.Size(88, 18);
            this.txtRozmiarBazySubiekta.TabIndex = 30;
            this.txtRozmiarBazySubiekta.Text = "0";
            // 
            // lblWersjaProgramuERP
            // 
            this.lblWersjaProgramuERP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblWersjaProgramuERP.AutoSize = true;
            this.lblWersjaProgramuERP.Location = new System.Drawing.Point(183, 488);
            this.lblWersjaProgramuERP.Name = "lblWersjaProgramuERP";
            this.lblWersjaProgramuERP.Size = new System.Drawing.Size(93, 13);
            this.lblWersjaProgramuERP.TabIndex = 31;
            this.lblWersjaProgramuERP.Text = "Wersja programu:";
            // 
            // txtWersjaProgramuERP
            // 
            this.txtWersjaProgramuERP.Location = new System.Drawing.Point(284, 485);
            this.txtWersjaProgramuERP.Margin = new System.Windows.Forms.Padding(5);
            this.txtWersjaProgramuERP.Name = "txtWersjaProgramuERP";
            this.txtWersjaProgramuERP.Size = new System.Drawing.Size(44, 18);
            this.txtWersjaProgramuERP.TabIndex = 32;
            this.txtWersjaProgramuERP.Text = "24.2.3.5";
            // 
            // o_wersja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(838, 532);
            this.Controls.Add(this.tLPMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "o_wersja";
            this.Text = "Wersja";
            this.ThemeName = "Windows8";
            this.Load += new System.EventHandler(this.o_wersja_Load);
            ((System.ComponentModel.ISupportInitialize)(this.butChangeCompLevelERP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.butChangeCompLevelS2S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompLevelTextERP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompLevelERP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompLevelTextS2S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCompLevelS2S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataWebserwisInstalacja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDataInstalcjiWebserwisu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbWersjaSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbWersja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.label1)).EndInit();
            this.tLPMain.ResumeLayout(false);
            this.tLPMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRozmiarBazyEMO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRozmiarBazySubiekta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtWersjaProgramuERP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.UI.RadLabel lbWersja;
        private Telerik.WinControls.UI.RadLabel label1;
        private Telerik.WinControls.UI.RadLabel label3;
        private Telerik.WinControls.UI.RadLabel lbWersjaSQL;
        private Telerik.WinControls.UI.RadLabel label4;
        private Telerik.WinControls.UI.RadLabel label5;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private Telerik.WinControls.UI.RadTextBox txtMsSQL;
        private Telerik.WinControls.UI.RadLabel lblDataInstalcjiWebserwisu;
        private Telerik.WinControls.UI.RadLabel lblDataWebserwisInstalacja;
        private Telerik.WinControls.UI.RadLabel lblCompLevelS2S;
        private Telerik.WinControls.UI.RadLabel lblCompLevelTextS2S;
        private Telerik.WinControls.UI.RadLabel lblCompLevelTextERP;
        private Telerik.WinControls.UI.RadLabel lblCompLevelERP;
        private Telerik.WinControls.UI.RadButton butChangeCompLevelS2S;
        private Telerik.WinControls.UI.RadButton butChangeCompLevelERP;
        /// <summary>
        /// The three theme objects are only created and stored. The form, the buttons and the text
        /// box select "Windows8" through ThemeName.
        /// </summary>
        private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
        private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private System.Windows.Forms.TableLayoutPanel tLPMain;
        private System.Windows.Forms.Label lbRozmiarBazyERP;
        private System.Windows.Forms.Label lbRozmiarBazyEMO;
        private Telerik.WinControls.UI.RadLabel txtRozmiarBazyEMO;
        private Telerik.WinControls.UI.RadLabel txtRozmiarBazySubiekta;
        private System.Windows.Forms.Label lblWersjaProgramuERP;
        private Telerik.WinControls.UI.RadLabel txtWersjaProgramuERP;
    }
}
