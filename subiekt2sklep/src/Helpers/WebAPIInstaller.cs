/*
 * Turns a service type number into its service features and installs it. InstallWebAPI gets a
 * package address from the licence service, downloads and unpacks the package, saves the webAPI
 * row through IWebApiStore and registers the Windows service with a firewall rule.
 * InstallSecondaryInstance reuses the files of the primary instance. Both catch step failures and
 * return ErrorService. ChangeServiceAccount switches a service to a Windows account and grants the
 * logon right through the advapi32 LSA functions. EnsureRabbitUser works through the RabbitMQ
 * management HTTP API. Network calls block with GetAwaiter().GetResult().
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Web.Script.Serialization;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using emoToolKit.objekty;
using subiekt2sklep.model;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Instalacja usług API programu (wiersze tabeli webAPI) jako usług Windows: nazwy i cechy usług według
    /// web_App, instalacja z paczki, którą podaje usługa licencji, dodatkowe instancje, konta usług i użytkownicy
    /// RabbitMQ. Usługa nazywa się Name (albo Name + web_Id dla usług wieloinstancyjnych i instancji
    /// dodatkowych) i leży w folderze web\Folder(+web_Id) obok programu.
    /// </summary>
    public static class WebAPIInstaller
    {
        /// <summary>Wynik zmiany poświadczeń; przy powodzeniu ErrorMessage może nieść dodatkową informację.</summary>
        public class CredentialChangeResult
        {
            public bool Success { get; set; }
            /// <summary>
            /// Starts empty, so callers can show or append to it without a null check.
            /// </summary>
            public string ErrorMessage { get; set; } = string.Empty;
        }

        /// <summary>
        /// Cechy usługi typu app (lista typów okna ustawień: 1-5 i 7); null dla innego numeru.
        /// </summary>
        public static ServiceAppName GetAppName(int app)
        {
            // Type 6 and every number not listed return null, which GetAppNameForErp,
            // InstallWebAPI and InstallSecondaryInstance turn into an unknown-type result.
            switch (app)
            {
                // Only type 1 sets MultiInstance here, so its folder and service name get web_Id
                // appended even for the first install. It is also the only type not passed through
                // Nazwane, so Name, Folder and Exe stay as ServiceAppName leaves them.
                case 1:
                    // usługa API bazy ERP: po jednej na bazę, wiele baz
                    return new ServiceAppName { MultiInstance = true, OneDB = true };
                case 2:
                    // B2B: instancja główna i dodatkowe (web_Setting)
                    return Nazwane("Taltevan.B2B", new ServiceAppName { CheckDB = false });
                case 3:
                    return Nazwane("apiEmoManager", new ServiceAppName { IsWebAPI = false, CheckDB = false, WithOutLib = true });
                case 4:
                    // usługa z własnym kontem Windows (zmiana konta: emoMonitors)
                    return Nazwane("emoMonitors", new ServiceAppName { CheckDB = false, ShowDB = false, ShowSSL = false, ShowServiceCredentials = true });
                case 5:
                    // Type 5 is the only type that adds an entry to Applications; the entry is the
                    // service's own name.
                    var rabbit = Nazwane("Hub2Sklep.Rabbit", new ServiceAppName { CheckDB = false, ShowDB = false, ShowSSL = false, ShowRabbitCredentials = true });
                    rabbit.Applications.Add(new ServiceAppName.AppInfo { Name = "Hub2Sklep.Rabbit" });
                    return rabbit;
                case 7:
                    return Nazwane("OrderSync", new ServiceAppName { WithOutWebId = true, HasVersionEndpoint = false, CheckDB = false });
                default:
                    return null;
            }
        }

        /// <summary>
        /// Derives all four names from one string and returns the same object it was given. For
        /// example, "emoMonitors" gives the folder emoMonitors, the exe emoMonitors.exe and the
        /// error log emoMonitors.ErrLog.
        /// </summary>
        private static ServiceAppName Nazwane(string name, ServiceAppName app)
        {
            app.Name = name;
            app.Folder = name;
            app.Exe = name + ".exe";
            app.ErrLog = name + ".ErrLog";
            return app;
        }

        /// <summary>
        /// Cechy usługi typu app razem z wersją, na którą ją instalować: resolvery dostają numer programu usługi
        /// w usłudze licencji (EmoID). Nazwy usługi i folderu są te same co z GetAppName, bo start, stop
        /// i usuwanie biorą GetAppName. dbName: baza instancji (dla komunikatów).
        /// </summary>
        public static ServiceAppName GetAppNameForErp(int app, string dbName = null, Func<int, string> erpVersionResolver = null, Func<int, string> erpVersionValueResolver = null)
        {
            // GetAppName builds a new object on each call, so the version fields set below affect
            // only this caller.
            ServiceAppName appName = GetAppName(app);
            if (appName == null)
                return null;
            // Both resolvers are optional: a missing resolver or a null result leaves an empty
            // string.
            appName.ErpVersionName = erpVersionResolver?.Invoke(appName.EmoID) ?? string.Empty;
            // The database name is appended for messages. For example, "Web (35)" and "Firma" give
            // "Web (35) Firma", and an empty version name leaves just "Firma" after Trim.
            if (!string.IsNullOrEmpty(dbName))
                appName.ErpVersionName = (appName.ErpVersionName + " " + dbName).Trim();
            // ErpVersion later becomes the Wersja of the licence request in InstallWebAPI.
            appName.ErpVersion = erpVersionValueResolver?.Invoke(appName.EmoID) ?? string.Empty;
            return appName;
        }

        /// <summary>Folder programu (z separatorem na końcu); usługi leżą w jego podfolderze web.</summary>
        public static string GetPathEmo()
        {
            // Uses the AppDomain base directory rather than the current directory, so the web
            // folder does not depend on where the program was started from.
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>Wersja usługi pod adresem url (/version); pusty tekst, gdy usługa nie odpowiada.</summary>
        public static string GetAPIVersion(string url)
        {
            // Any failure, including a network error, becomes an empty string, so callers must
            // treat empty as "no answer".
            try
            {
                return VersionClient.GetApiVersionAsync(url).GetAwaiter().GetResult();
            }
            catch
            {
                return string.Empty;
            }
        }

        private static string InstanceFolder(ServiceAppName appName, int webId, bool secondary)
        {
            // With Folder "Taltevan.B2B" and webId 12, a secondary instance gets
            // web\Taltevan.B2B12 and the primary gets web\Taltevan.B2B. A MultiInstance type
            // always gets the id appended.
            return Path.Combine(GetPathEmo(), "web", appName.MultiInstance || secondary ? appName.Folder + webId : appName.Folder);
        }

        /// <summary>
        /// Instaluje (webID = 0: nowy wiersz webAPI) albo instaluje ponownie (webID istniejącego wiersza) usługę
        /// typu app: pobiera od usługi licencji adres instalatora wersji z erpVersionValueResolver, pobiera
        /// i rozpakowuje paczkę, zapisuje wiersz (adres, certyfikat przy SSL, zaszyfrowane konta: dbUser/dbPass
        /// RabbitMQ, appUser/appPass konto usługi) i rejestruje usługę Windows. Zwraca App = nazwa usługi,
        /// AssignedId = web_Id; IsError i ErrMsg, gdy licencja odmówi albo któryś krok się nie uda.
        /// </summary>
        public static ErrorService InstallWebAPI(BackgroundWorker bw, DoWorkEventArgs e, IWebApiStore store,
            Func<int, string> erpVersionResolver, Func<int, string> erpVersionValueResolver,
            Func<string, string, int, string> deploymentsPath,
            int app, bool ssl, string dbName, int port, int webID, Licencja licencja,
            bralaVik.Helpers.EventLogHelper evLog, bool errorLogCmd, string connStrEmo,
            string dbUser = null, string dbPass = null, string appUser = null, string appPass = null)
        {
            var result = new ErrorService();
            ServiceAppName appName = GetAppNameForErp(app, dbName, erpVersionResolver, erpVersionValueResolver);
            if (appName == null)
            {
                result.ErrMsg = "Nieznany typ usługi API: " + app;
                return result;
            }
            result.App = appName.Name;
            // A fresh GUID in the temporary archive name keeps concurrent installs of the same
            // type from writing one file; the finally block deletes it whatever the outcome.
            string archive = Path.Combine(Path.GetTempPath(), appName.Folder + "_" + Guid.NewGuid().ToString("N") + ".zip");
            try
            {
                // instalator daje usługa licencji; jej odmowa kończy instalację, zanim cokolwiek się zmieni
                result.Section = "Licencja";
                Report(bw, new ApiProgress { Section = "Licencja " + appName.ErpVersionName });
                // GetInstall gives the download address used next, for the version taken from
                // erpVersionValueResolver.
                string url = new licencje(licencja) { Wersja = appName.ErpVersion }.GetInstall(appName.EmoID);

                result.Section = "Pobieranie";
                // Pobierz returns early on cancellation and leaves a partial archive. The check
                // below stops before any row or file is touched, and finally removes the partial
                // file.
                Pobierz(bw, url, archive);
                if (bw != null && bw.CancellationPending)
                {
                    if (e != null) e.Cancel = true;
                    result.ErrMsg = "Instalacja przerwana.";
                    return result;
                }

                result.Section = "webAPI";
                // A webID of 0 and an id the store cannot find both lead to a new row with web_App
                // = app, so an id without a row acts like a fresh install.
                WebAPI row = webID > 0 ? store.FindById(webID) : null;
                bool nowy = row == null;
                if (nowy)
                    row = new WebAPI { web_App = app };
                string host = Environment.MachineName;
                row.web_DBName = dbName;
                row.web_UseSSL = ssl;
                row.web_HostName = host;
                row.web_ServerIP = AdresIPv4(host);
                row.web_URL = string.Format("{0}://{1}:{2}/", ssl ? "https" : "http", host, port);
                row.web_NeedsRegistration = false;
                // Empty credentials leave the encrypted values already in the row unchanged on a
                // reinstall; they are replaced only when new ones are given.
                if (!string.IsNullOrEmpty(appUser)) row.web_User = CryptoHelper.Encrypt(appUser);
                if (!string.IsNullOrEmpty(appPass)) row.web_Pass = CryptoHelper.Encrypt(appPass);
                if (!string.IsNullOrEmpty(dbUser)) row.web_RabbitUser = CryptoHelper.Encrypt(dbUser);
                if (!string.IsNullOrEmpty(dbPass)) row.web_RabbitPass = CryptoHelper.Encrypt(dbPass);
                // Without SSL the certificate fields are not touched, so a reinstall without SSL
                // keeps any earlier thumbprint and certificate.
                if (ssl)
                {
                    result.Section = "Certyfikat";
                    row.web_CertThumbprint = CertificateProvisioning.EnsureServerCertificate(host).thumbprint;
                    row.web_Cert = CertificateProvisioning.GetRootCaPublicCerBytes();
                }
                // The row is saved before the files are placed because web_Id names the folder
                // and, for MultiInstance types, the service, and it is also passed as a service
                // argument.
                if (nowy)
                    row.web_Id = store.Insert(row);
                else
                    store.Update(row);

                result.Section = "Pliki";
                Report(bw, new ApiProgress { Section = "Rozpakowanie" });
                string folder = InstanceFolder(appName, row.web_Id, false);
                string serviceName = appName.MultiInstance ? appName.Name + row.web_Id : appName.Name;
                // The service is stopped first so its exe releases its files. The folder is then
                // deleted, because ExtractToDirectory throws when a file it would write already
                // exists.
                WindowsServiceInstaller.Stop(serviceName, TimeSpan.FromSeconds(30));
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                ZipFile.ExtractToDirectory(archive, folder);

                result.Section = "Usługa";
                // A deployment folder is computed only for OneDB types, and only when the callback
                // is given; otherwise the service gets no fourth argument.
                string wdrozenia = appName.OneDB && deploymentsPath != null ? deploymentsPath(dbName, connStrEmo, bralaVik.Programy.ERP.WebAPI) : string.Empty;
                ZarejestrujUsluge(appName, serviceName, folder, port, row, appUser, appPass, wdrozenia, evLog);

                result.AssignedId = row.web_Id;
                result.IsError = false;
                result.Msg = string.Format("Usługa {0} zainstalowana: {1}", serviceName, row.web_URL);
                if (errorLogCmd)
                    evLog?.WriteEntry("InstallWebAPI: " + result.Msg, EventType.Information);
            }
            catch (Exception ex)
            {
                result.IsError = true;
                // Section holds the last step reached, so a failed download reads "Instalacja
                // usługi X (Pobieranie): ...".
                result.ErrMsg = string.Format("Instalacja usługi {0} ({1}): {2}", appName.Name, result.Section, ex.Message);
                evLog?.WriteEntry("InstallWebAPI: " + result.ErrMsg, EventType.Error);
            }
            finally
            {
                // Errors while deleting the archive are swallowed so they cannot replace the
                // install result.
                try { if (File.Exists(archive)) File.Delete(archive); } catch { }
            }
            return result;
        }

        /// <summary>
        /// Rejestruje dodatkową instancję usługi (wiersz api, np. kolejne ustawienie B2B) na plikach instancji
        /// głównej tego typu: kopiuje jej folder do Folder + web_Id i zakłada usługę Name + web_Id z adresem
        /// wiersza. Baza, RabbitMQ i dziennik zdarzeń zostają, jak są. Po sukcesie web_NeedsRegistration = false.
        /// </summary>
        public static ErrorService InstallSecondaryInstance(IWebApiStore store, WebAPI api, bralaVik.Helpers.EventLogHelper evLog, bool errorLogCmd)
        {
            var result = new ErrorService();
            // A null row and an unknown type both return before the try block with only ErrMsg
            // set.
            ServiceAppName appName = api == null ? null : GetAppName(api.web_App);
            if (appName == null)
            {
                result.ErrMsg = api == null ? "Brak wiersza usługi API." : "Nieznany typ usługi API: " + api.web_App;
                return result;
            }
            result.App = appName.Name;
            try
            {
                // FindByApp's row counts as the primary. When it is the same row as api, there is
                // no other instance to copy files from.
                WebAPI primary = store.FindByApp(api.web_App);
                if (primary == null || primary.web_Id == api.web_Id)
                {
                    result.ErrMsg = "Brak zainstalowanej głównej instancji usługi " + appName.Name + ".";
                    return result;
                }
                string source = InstanceFolder(appName, primary.web_Id, false);
                if (!Directory.Exists(source))
                {
                    result.ErrMsg = "Brak folderu głównej instancji: " + source;
                    return result;
                }
                if (!Uri.TryCreate(api.web_URL, UriKind.Absolute, out Uri uri))
                {
                    result.ErrMsg = "Instancja " + api.web_Id + " nie ma adresu (web_URL).";
                    return result;
                }
                // secondary = true always appends web_Id, even for types that are not
                // MultiInstance, so the copy never lands in the primary's folder.
                string folder = InstanceFolder(appName, api.web_Id, true);
                string serviceName = appName.Name + api.web_Id;
                FolderCopyHelper.CopyDirectory(source, folder, true);
                // Stored credentials are decrypted for the service configuration; an empty field
                // leaves the account null.
                string user = string.IsNullOrEmpty(api.web_User) ? null : CryptoHelper.Decrypt(api.web_User);
                string pass = string.IsNullOrEmpty(api.web_Pass) ? null : CryptoHelper.Decrypt(api.web_Pass);
                // An empty deployment folder means a secondary instance gets only port, web_Id and
                // name as arguments.
                ZarejestrujUsluge(appName, serviceName, folder, uri.Port, api, user, pass, string.Empty, evLog);

                // The flag is cleared and saved only after registration succeeds, so a failure
                // leaves the row still marked for registration.
                api.web_NeedsRegistration = false;
                store.Update(api);
                result.AssignedId = api.web_Id;
                result.IsError = false;
                result.Msg = string.Format("Instancja {0} zarejestrowana: {1}", serviceName, api.web_URL);
                if (errorLogCmd)
                    evLog?.WriteEntry("InstallSecondaryInstance: " + result.Msg, EventType.Information);
            }
            catch (Exception ex)
            {
                result.IsError = true;
                result.ErrMsg = ex.Message;
                evLog?.WriteEntry("InstallSecondaryInstance " + appName.Name + api.web_Id + ": " + ex.Message, EventType.Error);
            }
            return result;
        }

        /// <summary>
        /// Usługa Windows serviceName na pliku Exe w folderze; argumenty jak w usługach powiadomień: port, web_Id,
        /// nazwa usługi (i folder wdrożeń nexo, gdy jest). Reguła zapory na port; jej błąd tylko do dziennika.
        /// </summary>
        private static void ZarejestrujUsluge(ServiceAppName appName, string serviceName, string folder, int port, WebAPI row,
            string account, string password, string wdrozenia, bralaVik.Helpers.EventLogHelper evLog)
        {
            // Arguments are port, web_Id and name. For example, 8080, 5 and "Taltevan.B2B" give
            // "8080 5 Taltevan.B2B"; a deployment folder is appended in quotes so a path with
            // spaces stays one argument.
            string args = string.Format("{0} {1} {2}", port, row.web_Id, appName.Name);
            if (!string.IsNullOrEmpty(wdrozenia))
                args += " \"" + wdrozenia + "\"";
            var cfg = new ServiceConfig
            {
                ServiceName = serviceName,
                ExePath = Path.Combine(folder, appName.Exe),
                ExeArgs = args,
                Description = appName.Name + " " + row.web_URL,
                Account = string.IsNullOrEmpty(account) ? null : account,
                Password = password,
                Recovery = new RecoveryOptions { ResetPeriod = TimeSpan.FromDays(1) }
            };
            cfg.Recovery.Actions.Add(new RecoveryAction { Delay = TimeSpan.FromMinutes(1) });
            // A failure here throws to the caller, which turns it into an error result; the
            // firewall rule below is best effort and only logs its failure.
            WindowsServiceInstaller.InstallOrUpdate(cfg);
            try
            {
                FirewallHelper.AddInboundPortRule(serviceName, port, appName.Name);
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Reguła zapory " + serviceName + ": " + ex.Message, EventType.Warning);
            }
        }

        private static void Report(BackgroundWorker bw, ApiProgress progress)
        {
            // Reports only when the worker allows it, since ReportProgress throws otherwise; a
            // null Percent is sent as 0.
            if (bw != null && bw.WorkerReportsProgress)
                bw.ReportProgress(progress.Percent ?? 0, progress);
        }

        private static void Pobierz(BackgroundWorker bw, string url, string file)
        {
            // A 30-minute timeout suits large packages. ResponseHeadersRead lets the body stream
            // to disk in chunks instead of being buffered whole in memory.
            using (var http = new HttpClient { Timeout = TimeSpan.FromMinutes(30) })
            using (var resp = http.GetAsync(url, HttpCompletionOption.ResponseHeadersRead).GetAwaiter().GetResult())
            {
                resp.EnsureSuccessStatusCode();
                long? total = resp.Content.Headers.ContentLength;
                using (var src = resp.Content.ReadAsStreamAsync().GetAwaiter().GetResult())
                using (var dst = File.Create(file))
                {
                    // 81920 bytes is the chunk size Stream.CopyTo uses by default.
                    var buffer = new byte[81920];
                    long received = 0;
                    int read;
                    while ((read = src.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        dst.Write(buffer, 0, read);
                        received += read;
                        Report(bw, new ApiProgress
                        {
                            Section = "Pobieranie",
                            Received = received,
                            Total = total,
                            Percent = total > 0 ? (int?)(received * 100 / total.Value) : null
                        });
                        // Cancellation is checked after every chunk. Returning leaves the file
                        // partial, and InstallWebAPI checks CancellationPending right after.
                        if (bw != null && bw.CancellationPending)
                            return;
                    }
                }
            }
        }

        private static string AdresIPv4(string host)
        {
            try
            {
                // Takes the first IPv4 address that is not loopback; null when there is none or
                // DNS fails, so web_ServerIP may be null.
                var ip = Dns.GetHostAddresses(host).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
                return ip?.ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>Zmienia konto, na którym działa usługa serviceName (sc config obj= password=), i nadaje mu prawo logowania jako usługa.</summary>
        public static CredentialChangeResult ChangeServiceAccount(string serviceName, string user, string password)
        {
            var result = new CredentialChangeResult();
            try
            {
                // Checking first turns a missing service into a clear message instead of an sc.exe
                // error.
                if (!WindowsServiceInstaller.ServiceExists(serviceName))
                {
                    result.ErrorMessage = "Usługa nie istnieje: " + serviceName;
                    return result;
                }
                // sc.exe requires a space after obj= and password=, which the format keeps; the
                // values are quoted so names with spaces stay whole.
                WindowsServiceInstaller.RunSc(string.Format("config \"{0}\" obj= \"{1}\" password= \"{2}\"", serviceName, user, password));
                // The account change counts as success even when granting the right fails; that
                // failure only appears in ErrorMessage.
                CredentialChangeResult prawo = GrantServiceLogonRight(user);
                result.Success = true;
                if (!prawo.Success)
                    result.ErrorMessage = "Nie nadano prawa logowania jako usługa: " + prawo.ErrorMessage;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        #region LSA: prawo "Logowanie w trybie usługi"

        /// <summary>
        /// Unicode marshalling with an LPWStr buffer matches the wide strings LsaAddAccountRights
        /// expects; Length and MaximumLength count bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct LSA_UNICODE_STRING
        {
            public ushort Length;
            public ushort MaximumLength;
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Buffer;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct LSA_OBJECT_ATTRIBUTES
        {
            public int Length;
            public IntPtr RootDirectory;
            public IntPtr ObjectName;
            public int Attributes;
            public IntPtr SecurityDescriptor;
            public IntPtr SecurityQualityOfService;
        }

        [DllImport("advapi32.dll", PreserveSig = true)]
        private static extern uint LsaOpenPolicy(IntPtr systemName, ref LSA_OBJECT_ATTRIBUTES objectAttributes, int desiredAccess, out IntPtr policyHandle);

        [DllImport("advapi32.dll", PreserveSig = true)]
        private static extern uint LsaAddAccountRights(IntPtr policyHandle, byte[] accountSid, LSA_UNICODE_STRING[] userRights, int countOfRights);

        [DllImport("advapi32.dll")]
        private static extern uint LsaClose(IntPtr policyHandle);

        [DllImport("advapi32.dll")]
        private static extern int LsaNtStatusToWinError(uint status);

        /// <summary>
        /// The two access masks are combined for LsaOpenPolicy: lookup for the SID and
        /// create-account for an account that has no rights entry yet.
        /// </summary>
        private const int POLICY_CREATE_ACCOUNT = 0x10;
        private const int POLICY_LOOKUP_NAMES = 0x800;

        #endregion

        /// <summary>Nadaje kontu prawo SeServiceLogonRight w lokalnych zasadach zabezpieczeń.</summary>
        public static CredentialChangeResult GrantServiceLogonRight(string account)
        {
            var result = new CredentialChangeResult();
            IntPtr policy = IntPtr.Zero;
            try
            {
                // An unknown account name makes Translate throw, and the catch below turns that
                // into ErrorMessage.
                var sid = (SecurityIdentifier)new NTAccount(account).Translate(typeof(SecurityIdentifier));
                var sidBytes = new byte[sid.BinaryLength];
                sid.GetBinaryForm(sidBytes, 0);

                // Only Length is set; every other field stays zero as the default struct leaves
                // it.
                var attributes = new LSA_OBJECT_ATTRIBUTES { Length = Marshal.SizeOf(typeof(LSA_OBJECT_ATTRIBUTES)) };
                // IntPtr.Zero as the system name opens the local machine's policy.
                uint status = LsaOpenPolicy(IntPtr.Zero, ref attributes, POLICY_CREATE_ACCOUNT | POLICY_LOOKUP_NAMES, out policy);
                // The NTSTATUS is converted to a Win32 error so the exception carries a readable
                // message.
                if (status != 0)
                    throw new Win32Exception(LsaNtStatusToWinError(status));

                const string right = "SeServiceLogonRight";
                // Lengths are in bytes and exclude the terminator: the 19 characters of the
                // right's name give Length 38 and MaximumLength 40.
                var rights = new[] { new LSA_UNICODE_STRING { Buffer = right, Length = (ushort)(right.Length * 2), MaximumLength = (ushort)((right.Length + 1) * 2) } };
                status = LsaAddAccountRights(policy, sidBytes, rights, 1);
                if (status != 0)
                    throw new Win32Exception(LsaNtStatusToWinError(status));
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = ex.Message;
            }
            finally
            {
                // The policy handle is closed even when adding the right fails.
                if (policy != IntPtr.Zero)
                    LsaClose(policy);
            }
            return result;
        }

        /// <summary>
        /// Przez API zarządzania RabbitMQ (ustawienie aplikacji RabbitMQManagementUrl) zakłada vhost, użytkownika
        /// newUser z hasłem newPass i pełne uprawnienia w vhost; usuwa oldUserToDelete, gdy podany i inny niż newUser.
        /// Przy powodzeniu ErrorMessage opisuje nadane uprawnienia.
        /// </summary>
        public static CredentialChangeResult EnsureRabbitUser(string vhostName, string mgmtUser, string mgmtPass, string newUser, string newPass, string oldUserToDelete)
        {
            var result = new CredentialChangeResult();
            try
            {
                string baseUrl = (ConfigurationManager.AppSettings["RabbitMQManagementUrl"] ?? string.Empty).Trim();
                if (string.IsNullOrEmpty(baseUrl))
                {
                    result.ErrorMessage = "Brak adresu API zarządzania RabbitMQ (ustawienie RabbitMQManagementUrl).";
                    return result;
                }
                baseUrl = baseUrl.TrimEnd('/') + "/api/";
                // Escaping turns a slash in the vhost name into %2F, so the name stays one path
                // segment.
                string vhost = Uri.EscapeDataString(vhostName);
                var json = new JavaScriptSerializer();
                using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                {
                    http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                        Convert.ToBase64String(Encoding.UTF8.GetBytes(mgmtUser + ":" + mgmtPass)));

                    // The vhost is created before the permissions that refer to it. PUT creates or
                    // replaces, so a repeat run updates the password instead of failing.
                    Wyslij(http, HttpMethod.Put, baseUrl + "vhosts/" + vhost, "{}");
                    Wyslij(http, HttpMethod.Put, baseUrl + "users/" + Uri.EscapeDataString(newUser), json.Serialize(new { password = newPass, tags = "" }));
                    Wyslij(http, HttpMethod.Put, baseUrl + "permissions/" + vhost + "/" + Uri.EscapeDataString(newUser),
                        json.Serialize(new { configure = ".*", write = ".*", read = ".*" }));
                    // On success ErrorMessage serves as an information text, not an error.
                    result.ErrorMessage = string.Format("Uprawnienia {0} w {1}: configure, write, read \".*\".", newUser, vhostName);

                    if (!string.IsNullOrEmpty(oldUserToDelete) && oldUserToDelete != newUser)
                    {
                        using (var resp = http.DeleteAsync(baseUrl + "users/" + Uri.EscapeDataString(oldUserToDelete)).GetAwaiter().GetResult())
                        {
                            // A 404 counts as already deleted. Any other failure throws after the
                            // vhost and new user were created, so Success stays false while those
                            // changes remain.
                            if (resp.StatusCode != HttpStatusCode.NotFound)
                                resp.EnsureSuccessStatusCode();
                        }
                        result.ErrorMessage += " Usunięto użytkownika " + oldUserToDelete + ".";
                    }
                }
                result.Success = true;
            }
            catch (Exception ex)
            {
                result.ErrorMessage = ex.Message;
            }
            return result;
        }

        private static void Wyslij(HttpClient http, HttpMethod method, string url, string body)
        {
            // Every request sends a JSON body, including the "{}" used for the vhost.
            using (var req = new HttpRequestMessage(method, url) { Content = new StringContent(body, Encoding.UTF8, "application/json") })
            using (var resp = http.SendAsync(req).GetAwaiter().GetResult())
            {
                // A failed request throws with the method, URL, status code and response body;
                // EnsureRabbitUser catches it, and earlier requests are not undone.
                if (!resp.IsSuccessStatusCode)
                    throw new InvalidOperationException(string.Format("RabbitMQ {0} {1}: {2} {3}", method, url, (int)resp.StatusCode,
                        resp.Content.ReadAsStringAsync().GetAwaiter().GetResult()));
            }
        }
    }
}
