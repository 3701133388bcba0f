/*
 * Finds the web API address for a database and keeps the matching local API Windows service
 * running, then opens the connection, product, payment and stock windows that depend on it. GetURL
 * does its work only when GetProgram returns 7. It waits for room in the shared session lease
 * table, registers a lease and picks a WebAPIs row. It starts that row's service if it is stopped,
 * and restarts it when the API's reported memory crosses configured limits. The connection and
 * product menu handlers call GetURL to fill the child window's UrlAPI and then save uProdukty; the
 * payment and stock handlers open their windows only with a license and a working web connection.
 */
using valroDex.Connection.Configuration;
using valroDex.Connection.Helpers;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Helpers;
using emoToolKit.objekty;
using Microsoft.Win32.TaskScheduler;
using subiekt2sklep.Formatki;
using subiekt2sklep.Formatki.Subiekt;
using subiekt2sklep.Helpers;
using EventLogHelper = bralaVik.Helpers.EventLogHelper;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Threading;
using System.Transactions;
using System.Web.SessionState;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reports whether the current Windows identity belongs to the built-in Administrators
        /// role; GetURL checks it before starting or restarting a service, and logs a request for
        /// manual action when it is false.
        /// </summary>
        private static bool IsAdmin()
        {
            var identity = WindowsIdentity.GetCurrent();
            var principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
        /// <summary>
        /// Returns the web_URL chosen from WebAPIs for dbName, or an empty string when GetProgram
        /// is not 7, no row matches, the lease wait runs out, or an exception occurs before a URL
        /// is chosen. Because url is assigned before the service and memory checks, an exception
        /// thrown during those checks still returns the URL already found.
        /// </summary>
        public static string GetURL(
    string dbName,
    string connStrEmo,
    bool cmgLog,
    EventLogHelper evLog,
    int? settingId = null,
    Produkty uProdukty = null,
    string wersjaNexoObecna = null)
        {
            string url = string.Empty;

            try
            {
                // Every other program value skips all database work and returns the empty initial
                // url.
                if (GetProgram() == 7)
                {

                    // Anonymous object holding the chosen WebAPIs id; the later assignments
                    // compile only because they repeat the same property name and type. The value
                    // 0 means no row was chosen, which skips the service check and leaves the
                    // default memory limits.
                    var obj = new { webID = 0 };

                    using (var db = new subiekt2sklep.model.ralrotro(connStrEmo))
                    {
                        // Zero disables the command timeout, so the lease count, the stored
                        // procedure and the WebAPIs query can block for as long as the server
                        // takes.
                        db.Database.CommandTimeout = 0;

                        // Used only to quote the call in the timeout warning below; the command
                        // that actually runs passes SqlParameter values instead of this
                        // interpolated text.
                        string addApiSessionLeaseSql =
                            $"exec dbo.AddApiSessionLease @dbName = {dbName}, @settingId = {settingId ?? 0}  ";

                        // czekamy aż session_leases spadnie poniżej 5000
                        int waited = 0;
                        // Each failing pass adds 5000 to waited but sleeps 500 ms, so the twelfth
                        // failing check reaches 60000 and returns. The counter goes 5000, 10000,
                        // …, 60000, which gives at most eleven sleeps, about 5.5 seconds of real
                        // waiting.
                        while (true)
                        {
                            // Counts unexpired leases whose slot_count exceeds 5000; NOLOCK reads
                            // without waiting for writers, so the count can include rows that are
                            // not yet committed.
                            int activeCount = db.Database.SqlQuery<int>(
                                @"SELECT COUNT(1)
                          FROM dbo.session_leases WITH (NOLOCK)
                          WHERE ExpiresAtUtc > SYSUTCDATETIME()
                          AND slot_count > @threshold",
                                new SqlParameter("@threshold", 5000)
                            ).Single();

                            // Any count below 5000 lets the lease be registered; a count of
                            // exactly 5000 keeps the loop waiting.
                            if (activeCount < 5000)
                                break;

                            waited += 5000;
                            if (waited >= 60000)
                            {
                                if (evLog != null)
                                {
                                    // The logged wait is the counter value at the limit, 60000,
                                    // not the elapsed clock time.
                                    evLog.WriteEntry(
                                        $"Pominięto EXEC {addApiSessionLeaseSql} " +
                                        $"z informacją: Brak wolnych slotów w @{waited}  ms. dbName={dbName}, settingId={settingId}",
                                        EventType.Warning
                                    );
                                }
                                // Returns before a lease is added or a URL chosen, so the caller
                                // receives an empty string.
                                return url;
                            }

                            Thread.Sleep(500);
                        }

                        // Registers a lease for this database and setting; a null settingId is
                        // sent as 0, the same as in the logged text.
                        db.Database.ExecuteSqlCommand(
                            "exec dbo.AddApiSessionLease @dbName = @dbName, @settingId = @settingId",
                            new SqlParameter("@dbName", dbName),
                            new SqlParameter("@settingId", settingId ?? 0));

                        // Only rows for this database with web_App equal to 1 are candidates. The
                        // list is loaded once and reused for the exact match, the fallback and the
                        // memory limits.
                        var apis = db.WebAPIs
                            .Where(x => x.web_DBName == dbName && x.web_App == 1)
                            .ToList();

                        // 1) Dokładny trop – jeśli jest settingId, weź URL dla tego setting_id
                        if (settingId != null)
                        {
                            // settingId is compared with web_Id, so here a setting id selects the
                            // WebAPIs row with the same id; for settingId 12 and rows with ids 7
                            // and 12, row 12 wins.
                            var exact = apis.FirstOrDefault(x => x.web_Id == settingId.Value);
                            if (exact != null)
                            {
                                // url and id come from the same row, so the service name and
                                // memory limits below belong to the URL returned.
                                url = exact.web_URL;
                                obj = new { webID = exact.web_Id };

                            }
                        }

                        // 2) Gdy brak dokładnego dopasowania – weź pierwszy dostępny URL dla dbName

                        if (string.IsNullOrEmpty(url) && apis.Count > 0)
                        {
                            // Also reached when the exact row exists but its web_URL is null or
                            // empty; the first row then replaces both url and id. No ordering is
                            // applied, so which row comes first depends on the database.
                            var first = apis.FirstOrDefault();
                            if (first != null)
                            {
                                url = first.web_URL;
                                obj = new { webID = first.web_Id };
                            }
                        }

                        if (obj.webID > 0)
                        {


                            // The service name is the fixed prefix plus the row id, so WebAPIs id
                            // 7 maps to emoWebApiService_7; the stop and restart below build the
                            // same name.
                            var toCheck = $"emoWebApiService_{obj.webID}";

                            if (WindowsServiceInstaller.ServiceExists(toCheck))
                            {
                                // Starts as true so that a failure to read the status is logged
                                // and leads to no start attempt.
                                bool wasAlreadyRunning = true;

                                try
                                {
                                    // The controller is disposed right after the single status
                                    // read.
                                    using (var sc = new System.ServiceProcess.ServiceController(toCheck))
                                    {
                                        wasAlreadyRunning =
                                            sc.Status == System.ServiceProcess.ServiceControllerStatus.Running;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    evLog?.WriteEntry(
                                        $"Błąd sprawdzania stanu usługi '{toCheck}': {ex.Message}. Nie wykonano akcji",
                                        EventType.Warning
                                    );
                                }

                                // Any state other than Running, including StartPending or Paused,
                                // leads to a start attempt when the process is an administrator.
                                if (!wasAlreadyRunning)
                                {
                                    if (IsAdmin())
                                    {
                                        evLog?.WriteEntry(
                                            $"Brak połączenia z API – występuje problem, próbuję wystartować usługę '{toCheck}'",
                                            EventType.Error
                                        );

                                        // Waits up to 30 seconds. Success and Message are only
                                        // logged, and the method goes on to the memory check
                                        // whatever the outcome.
                                        ServiceOpResult result = WindowsServiceInstaller.Start(
                                            toCheck,
                                            TimeSpan.FromSeconds(30)
                                        );

                                        evLog?.WriteEntry(
                                            $"Próba startu usługi '{toCheck}' zakończona. Success={result.Success}. Message={result.Message}",
                                            result.Success ? EventType.Information : EventType.Error
                                        );
                                    }
                                    else
                                    {
                                        evLog?.WriteEntry(
                                            $"Brak połączenia z API – występuje problem, wymagane uprawnienia administratora do uruchomienia usługi API",
                                            EventType.Error
                                        );
                                    }
                                }
                            }
                        }

                        // Megabyte limits for the API working set. Above the soft limit the memory
                        // is logged and the service may be restarted; above the hard limit a drain
                        // is requested first.
                        int memSoftMb = 3000;   // domyślny start
                        int memHardMb = 5000;   // domyślna granica


                        // Row matching the chosen id; with webID 0 no row matches and the defaults
                        // stay.
                        var cfg = apis
                            .FirstOrDefault(x => x.web_Id == obj.webID);


                        if (cfg != null)
                        {
                            // A null, zero or negative column keeps the default for that limit.
                            if (cfg.web_MemSoftMb.HasValue)
                            {
                                if (cfg.web_MemSoftMb.Value > 0)
                                {
                                    memSoftMb = cfg.web_MemSoftMb.Value;
                                }
                            }
                            if (cfg.web_MemHardMb.HasValue)
                            {
                                if (cfg.web_MemHardMb.Value > 0)
                                {
                                    memHardMb = cfg.web_MemHardMb.Value;
                                }
                            }

                            // An inverted or equal pair resets both limits, not only the bad one.
                            // Soft 6000 with hard 4000 becomes 3000 and 5000, while soft 4000 with
                            // no hard value stays 4000 and 5000.
                            if (memSoftMb >= memHardMb)
                            {

                                memSoftMb = 3000;   // domyślny start
                                memHardMb = 5000;   // domyślna granica
                            }
                        }


                        // Both diagnostic calls use the chosen url, which is still empty when no
                        // row matched; their results decide whether the service is drained or
                        // restarted.
                        var mem = ApiDiagnosticsClient.GetMemoryInfo(url);
                        var conn = ApiDiagnosticsClient.GetConnectionsInfo(url);

                        // Set in both restart cases below; it triggers the stop and start of the
                        // service, not the drain request itself.
                        bool shouldDrain = false;
                        // Nothing happens when memory info is missing or at or below the soft
                        // limit. With limits of 3000 and 5000, 2500 MB does nothing, 4000 MB
                        // restarts only with no active leases, and 5200 MB drains and then
                        // restarts.
                        if (mem != null && mem.WorkingSetMb > memSoftMb)
                        {
                            if (evLog != null)
                            {
                                evLog.WriteEntry(
                                    $"API @Program.cs url = {url} WorkingSet={mem.WorkingSetMb} MB, Managed={mem.ManagedMb} MB, ActiveConnections={conn.TotalConnections} Lease={conn.TotalActiveLeases}",
                                    EventType.Information
                                );
                            }

                            // Above the hard limit the restart follows whether or not a token was
                            // found or the drain succeeded.
                            if (mem.WorkingSetMb > memHardMb)
                            {
                                evLog?.WriteEntry(
                                    $"WorkingSet przekroczył {memHardMb} MB, kasuje grupę url={url} WorkingSet={mem.WorkingSetMb} MB, ActiveLeases={conn.TotalActiveLeases})",
                                    EventType.Error
                                );

                                // The admin token is read through the Emo connection; a null or
                                // empty token skips the drain and logs a warning.
                                string token = AdminTokenLoader.TryLoad(connStrEmo);
                                if (!string.IsNullOrEmpty(token))
                                {

                                    // The named arguments pass 10 and 20 minutes to the API drain
                                    // request; only a true result leads to waiting for the leases
                                    // to end.
                                    if (ApiDiagnosticsClient.RequestDrain(
                                        url,
                                        token,             
                                        deleteAfterMinutes: 10,     // DEF_DELETE_AFTER_MIN
                                        minAgeMinutes: 20))        // DEF_MIN_AGE_MIN
                                    {
                                        // Polls every 2 seconds for up to 180 seconds; the result
                                        // is only logged and does not stop the restart that
                                        // follows.
                                        bool drained = ApiDiagnosticsClient.WaitUntilLeasesZero(
    url,
    TimeSpan.FromSeconds(180),   // max czekania
    TimeSpan.FromSeconds(2));  // co ile pytać

                                        evLog?.WriteEntry(
                                            $"Drain w Program.cs url={url} ended. DrainedCompletely={drained}",
                                            EventType.Information
                                        );
                                    }
                                    else
                                    {
                                        evLog?.WriteEntry(
                                            $"Nie udało się wykonać drain @Program.cs url={url}. Sprawdź kod admina i endpoint /admin/api/sessions/drain.",
                                            EventType.Warning
                                        );
                                    }
                                }
                                else
                                {
                                    evLog?.WriteEntry(
                                        $"Nie znaleziono AdminTokenLoader w localization. Drain @Program.cs nie wykonany.",
                                        EventType.Warning
                                    );
                                }

                                shouldDrain = true;
                            }
                            else if (conn.TotalActiveLeases == 0)
                            {
                                // Between the two limits the restart happens only when no leases
                                // are active, so sessions in use are not cut; cmgLog only decides
                                // whether this case is logged.
                                if (cmgLog)
                                {
                                    evLog?.WriteEntry(
                                        $"api @Program.cs url = {url} WorkingSet={mem.WorkingSetMb}, ActiveConnections={conn.TotalConnections} Lease={conn.TotalActiveLeases}",
                                        EventType.Information
                                    );
                                }

                                shouldDrain = true;
                            }
                        }

                        if (shouldDrain)
                        {

                            // Without administrator rights nothing is stopped or started, and the
                            // warning asks for a manual restart.
                            if (IsAdmin())
                            {
                                evLog?.WriteEntry(
                                    $"Usuwanie usługi restart usługi port= {obj.webID}",
                                    EventType.Information
                                );

                                try
                                {
                                    // Stop and Start each have their own catch, so a failed stop
                                    // still leads to a start attempt, and neither failure reaches
                                    // the outer handler.
                                    WindowsServiceInstaller.Stop($"emoWebApiService_{obj.webID}", TimeSpan.FromSeconds(30));
                                }
                                catch (Exception ex)
                                {

                                }

                                try
                                {
                                    WindowsServiceInstaller.Start($"emoWebApiService_{obj.webID}", TimeSpan.FromSeconds(30));
                                }
                                catch (Exception ex)
                                {

                                }


                            }
                            else
                            {
                                evLog.WriteEntry(
                                    $"Brak uprawnień administratora do restartu usługi API. Proszę ręcznie zrestartować usługę 'emoWebApiService_{obj.webID}'.",
                                    EventType.Warning
                                );
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to an event log object built from the Emo connection string rather
                // than to evLog, so this path does not depend on evLog being set.
                new emoToolKit.objekty.EventLog(connStrEmo)
                {
                    Source = "Błąd"
                }.WriteEntry(
                    $"Błąd przy pobieraniu adresu URL z bazy danych: {ex.Message}",
                    System.Diagnostics.EventLogEntryType.Error);
            }

            // Holds whatever URL was chosen before any exception, or the empty initial value.
            return url;
        }
        /// <summary>
        /// Opens the connection settings dialog for the Emo database. If the dialog changes the Emo
        /// connection string, the handler either closes the main form because the new database
        /// cannot be reached or reloads the shop settings, menu and title for it.
        /// </summary>
        private void połaczenieToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int program = GetProgram();
            string m = "";
            // Both warnings only inform the user: neither stops the handler, and both apply only
            // when GetProgram returns 2.
            if (program == 2 && !IsUserAdministrator())
            {
                m = @"Program musi być uruchomiony w trybie Administratora" + Environment.NewLine + "Próbuje się uruchomić automatycznie";
                MessageBox.Show(this, m,
                                "Uruchomienie programu",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                evLog().WriteEntry(m, EventType.Warning);
            }
            // More than one process named subiekt2sklep, this one included, triggers the second
            // warning.
            List<Process> process = Process.GetProcessesByName("subiekt2sklep").ToList();
            if (program == 2 && process != null && process.Count > 1)
            {
                m = @"Program barak połączenia z SQL. Paczekaj i sprawdź czy w menu działania programu - baza jest aktywna.";
                MessageBox.Show(this, m,
                                "Uruchomienie programu",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                evLog().WriteEntry(m, EventType.Warning);
            }

            // Selects the Emo settings database and the current SklepId; the same object goes to
            // the configuration and to the dialog.
            valroDex.Connection.Configuration.ApplicationParameters appParameters = new valroDex.Connection.Configuration.ApplicationParameters
            {
                AppName = "subiekt2sklep",
                DB = Application.ProductName,
                dbMultiple = "dbMultiple",
                IdUstawienia = SklepId,
                BazaEmo = "emoDefaultSettings",
                DBName = "emoDefaultSettings"
            };
            valroDex.Connection.Configuration.IDbConnectionConfigurationParameters dbConfigParameters = new DbConfigParameters();
            valroDex.Connection.Configuration.IDbConnectionConfigurationParameters dbConfigParametersDef = new DbConfigParametersDefault();
            valroDex.Connection.Configuration.IDbConnectionConfiguration dbConfig = new valroDex.Connection.Configuration.DbConnectionConfiguration(dbConfigParameters, dbConfigParametersDef, appParameters);
            valroDex.Connection.Helpers.ConnectionStringHelper.GetDataBaseName(dbConfig, appParameters, (int)iTypSql.Emo);
            // Snapshot taken before the dialog, so the connection string after it closes can be
            // compared with this one.
            string connStr = GetConnStr(iTypSql.Emo);

            // Multiple-database mode is offered only when a database name is stored; an empty
            // uDB.dbName forces single mode.
            bool m_dbMultiple = uDB.dbMultiple;
            if (string.IsNullOrEmpty(uDB.dbName))
            {
                m_dbMultiple = false;
            }
            string wersjaNexoObecna = string.Empty;
            // For program 7 the Nexo version is prepared first and passed on to GetURL.
            if (program == 7)
            {
                wersjaNexoObecna = PrzygotujProgramPodWersjeNexo(evLog());
            }
            // GetURL runs synchronously while the dialog object is built, so the lease wait,
            // service start and any restart all happen before the dialog appears.
            var f = new valroDex.Formatka.dbConfig(dbConfig, appParameters, dbConfigParameters, uProdukty, dbMultiple: m_dbMultiple, addDBName: true)
            {
                UrlAPI = Form1.GetURL(dbConfig.DatabaseName, GetConnStr(iTypSql.Emo), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexoObecna)
            };
            // Saved after GetURL and before the dialog is shown.
            uProdukty.Save();

            f.OnlyOneConnection = uProdukty.OnlyOneConnection;
            // Modal, so the code below runs only after the dialog closes.
            f.ShowDialog();
            string connStrAfterDialog = GetConnStr(iTypSql.Emo);
            // A change to the Emo connection string takes the closing path only when the new
            // database cannot be opened.
            if (connStrAfterDialog != connStr)
            {
                // The failure text from CheckConnection is discarded; only the result is kept in
                // IsConnection.
                IsConnection = ConnectionHelper.CheckConnection(connStrAfterDialog, out _);
                if (IsConnection == false)
                {
                    mSmain.Enabled = false;
                    MessageBox.Show(this, "Brak połączenia", "Ostrzeżenie",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error
                                    );
                    // Returns at once after Close, so no settings are reloaded for the unreachable
                    // database.
                    Close();
                    return;
                }
                // The new SklepId is obtained first and passed to SetUstawienieId, then the menu
                // is rebuilt for the same program value and re-enabled.
                SklepId = ZaladujUstawieniaDomyslne();
                SetUstawienieId(SklepId);
                SetMenu(program);
                mSmain.Enabled = true;
                SetText();

                MessageBox.Show(this, "Połączenie zmienione prawidłowo!", "OK",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the product window when a license, a web connection and the name, symbol and
        /// retail price definitions are all present; otherwise it shows one message for the first
        /// missing item.
        /// </summary>
        private void produktyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Produkty p = uProdukty;

            string stan = p.Stan;
            // The literal nieskonfigurowano counts as an empty definition, so it fails the checks
            // below.
            string sklepNazwaProduktu = p.SklepNazwaProduktu == "nieskonfigurowano" ? string.Empty : p.SklepNazwaProduktu;
            string sklepSymbolProduktu = p.SklepSymbolProduktu == "nieskonfigurowano" ? string.Empty : p.SklepSymbolProduktu;
            string sklepCenaDetal = p.SklepCenaDetal == "nieskonfigurowano" ? string.Empty : p.SklepCenaDetal;
            valroDex.Connection.Configuration.IDbConnectionConfigurationParameters dbConfigParameters = new DbConfigParameters();
            // Checked once and reused, both in the condition and to pick the message.
            bool WebConnection = checkWebConnection();
            if (IsLicense
                && WebConnection
                && !string.IsNullOrWhiteSpace(sklepNazwaProduktu)
                && !string.IsNullOrWhiteSpace(sklepSymbolProduktu)
                && !string.IsNullOrWhiteSpace(sklepCenaDetal)
                )
            {
                int program = GetProgram();
                string wersjaNexoObecna = string.Empty;
                if (program == 7)
                {
                    wersjaNexoObecna = PrzygotujProgramPodWersjeNexo(evLog());
                }
                // UrlAPI comes from GetURL for the ERP database, with the same blocking lease wait
                // and service checks as the connection handler, before the window is shown.
                var f = new subiekt2sklep.Formatki.s_produkty(GetConnStr(0), GetConnStr(valroDex.Connection.Helpers.iTypSql.Emo))
                {
                    IdUstawienia = SklepId,
                    UrlAPI = Form1.GetURL(GetERPDatabase(), GetConnStr(iTypSql.Emo), uProdukty.ErrorLogCmd, evLog(), SklepId, uProdukty, wersjaNexoObecna)
                };
                // uProdukty is saved before its values are copied into the window.
                uProdukty.Save();
                f.SKUs = parametryLiniiPolecen.SKUs;

                f.IdProgramu = GetProgram();
                f.AddOnlyNewProduct = uProdukty.AddOnlyNewProduct;
                f.uFTP = uFTP;
                f.jakieMagazyny = uProdukty.Stan;
                f.uLicencja = uLicencja;
                f.uProdukty = uProdukty;
                f.uSMTP = uSMTP;
                f.uObrazki = uObrazki;
                f.uWebserwis = uWebserwis;
                f.SendStanyProduktow = uProdukty.StanyProdukty;
                f.evLog = evLog();
                // As an MDI child the window opens inside this form, and Show returns at once.
                f.MdiParent = this;
                f.AppConfig = dbConfigParameters;
                f.Show();
            }
            else
            {
                // Only the first failing item in this order gets a message. Stan is not part of
                // the opening condition, so its message appears only when another condition also
                // failed, and a missing license is reported last.
                if (string.IsNullOrWhiteSpace(stan))
                {
                    MessageBox.Show("Brak ustawionego magazynu sprzedawanego produktu", "Uwaga",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else
                if (string.IsNullOrWhiteSpace(sklepNazwaProduktu))
                {
                    MessageBox.Show("Brak ustawionej definicji nazwy produktu", "Ostrzeżenie",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else
                if (string.IsNullOrWhiteSpace(sklepSymbolProduktu))
                {
                    MessageBox.Show("Brak ustawionej definicji symbolu produktu", "Ostrzeżenie",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else
                if (string.IsNullOrWhiteSpace(sklepCenaDetal))
                {
                    MessageBox.Show("Brak ustawionej definicji ceny sprzedaży w PLN produktu", "Ostrzeżenie",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else
                if (!WebConnection)
                {
                    MessageBox.Show("Brak połączenia z serwerem Webserwisu.\r\nAplikacja\\Ustawienia menu\\Ustawienia webserwisu.", "Informacja",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Brak licencji", "Ostrzeżenie",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Opens the payments window with the shop's download options (only unsent, days back) and
        /// both the ERP and Emo connection strings. Without a license or web connection it shows a
        /// message instead, and the missing web connection is reported first.
        /// </summary>
        private void płatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool WebConnection = checkWebConnection();
            if (IsLicense
                && WebConnection
                )
            {
                var f = new subiekt2sklep.Formatki.Subiekt.s_platnosci
                {
                    IdUstawienia = SklepId,
                    uProdukty = uProdukty,
                    NotSent = uProdukty.SklepPlatnosciPobierzTylkoNiewyslane,
                    Days = uProdukty.SklepPlatnosciPobierzDniWstecz,
                    uWebserwis = uWebserwis,
                    ConnStrEmo = GetConnStr(iTypSql.Emo),
                    ConnStr = GetConnStr(iTypSql.ERP),
                    evLog = evLog(),
                    IdProgramu = GetProgram()
                };
                f.MdiParent = this;
                f.Show();
            }
            else
            if (!WebConnection)
            {
                MessageBox.Show("Brak połączenia z serwerem Webserwisu.\r\nAplikacja\\Ustawienia menu\\Ustawienia webserwisu.", "Informacja",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Brak licencji", "Ostrzeżenie",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Opens the stock levels window with the update difference setting from uProdukty, under
        /// the same license and web connection rule and the same messages as the payments window.
        /// </summary>
        private void produktyStanyMagazynoweToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool WebConnection = checkWebConnection();
            if (IsLicense && WebConnection)
            {
                var f = new subiekt2sklep.Formatki.Subiekt.sub_stany
                {
                    IdProgramu = GetProgram(),
                    uWebserwis = uWebserwis,
                    IdUstawienia = SklepId,
                    evLog = evLog(),
                    uProdukty = uProdukty,
                    uLicencja = uLicencja,
                    Roznica = uProdukty.ProduktyRoznicaAktualizacji
                };
                f.MdiParent = this;
                f.Show();
            }
            else
            if (!WebConnection)
            {
                MessageBox.Show("Brak połączenia z serwerem Webserwisu.\r\nAplikacja\\Ustawienia menu\\Ustawienia webserwisu.", "Informacja",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("Brak licencji", "Ostrzeżenie",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }
    }
}
