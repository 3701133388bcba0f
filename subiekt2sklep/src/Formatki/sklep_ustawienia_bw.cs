/*
 * Runs one Windows-service management action for a WebAPI instance as a BackgroundWorker job:
 * installing the stored certificate and hosts entry, installing, reinstalling, removing, starting,
 * stopping, restarting or checking. The action field picks the branch, and webID picks the WebAPI
 * row; Install is the exception, since it creates the row and then takes webID from the
 * installer's result. Each branch works out the Windows service name from the app-name metadata,
 * adding webID when the app is MultiInstance, then calls the installer helpers. Each branch writes
 * its outcome into serviceCheck, a fresh ErrorService. After the switch, lAPIs is reloaded, so
 * both fields hold the job's results for the form to read.
 */
namespace subiekt2sklep.Formatki
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Linq;

    using bralaVik.Helpers.New;
    using emoToolKit.Helpers;
    using emoToolKit.objekty;
    using subiekt2sklep.Helpers;
    using subiekt2sklep.model;

    public partial class sklep_ustawienia
    {
        /// <summary>
        /// Leaves nothing in e.Result: all output goes into the serviceCheck and lAPIs fields. The
        /// only use of sender and e is to pass them on to InstallWebAPI in the Install and
        /// ReInstall branches.
        /// </summary>
        private void bwAPI_DoWork(object sender, DoWorkEventArgs e)
        {
            //prepare object to store any erros/messages from service installer
            serviceCheck = new ErrorService();
            // Any exception from the switch or from the final reload is caught below. It is logged
            // and turned into an error in serviceCheck, so the worker never finishes with an
            // unhandled exception.
            try
            {
                //create new api object
                WebAPI api = null;
                //get api sort port from form
                int apiPort = (int)nUDPortAPI.Value;
                //get ERP name / folder name
                ServiceAppName apiAppName = new ServiceAppName();
                //service name witch Id (sklep1)
                var serviceName = string.Empty;
                //service folder witch Id(sklep1)
                var serviceFolder = string.Empty;

                // One context serves the row lookups, the RalrotroWebApiStore handed to the
                // installers and the final list reload. It is disposed when the block ends.
                using (var ctx = new ralrotro(ConnStrEmo))
                {
                    // Each case reads the action and webID fields as they stood when the job
                    // started; Install is the only case that changes webID.
                    switch (action)
                    {
                        case ServiceAction.CerInstall:
                            // FirstOrDefault gives null when no row has this webID, and the else
                            // branch below reports that.
                            api = ctx.WebAPIs.FirstOrDefault(x => x.web_Id == webID);
                            if (api != null)
                            {
                                // 1. Ensure DB cert is installed locally from web_Cert blob
                                if (api.web_Cert != null && api.web_Cert.Length > 0)
                                {
                                    // The certificate bytes kept in web_Cert are installed as a
                                    // root CA. A null or empty blob skips this step and points the
                                    // user to a reinstall.
                                    CertificateProvisioning.InstallRootCaFromBytes(api.web_Cert);
                                    serviceCheck.IsError = false;
                                    serviceCheck.Msg = "Certyfikat zainstalowany!";
                                }
                                else
                                {
                                    // Msg is assigned here rather than appended, so the hosts step
                                    // below always adds its line after whichever certificate
                                    // message was written.
                                    serviceCheck.Msg = "Brak certyfikatu w bazie – użyj \"Zainstaluj ponownie\"";
                                }

                                // 2. Ensure hosts entry for the hostname
                                if (api.web_UseSSL && api.web_HostName != null && api.web_ServerIP != null)
                                {
                                    // Maps web_HostName to web_ServerIP in the hosts file. This
                                    // only happens when SSL is on and both values are present,
                                    // otherwise a skip note is appended.
                                    HostsHelper.EnsureHostsEntry(api.web_HostName, api.web_ServerIP);
                                    serviceCheck.IsError = false;
                                    serviceCheck.Msg += Environment.NewLine + $"Wpis w hosts ok: {api.web_URL}";
                                }
                                else
                                {
                                    serviceCheck.Msg += Environment.NewLine + "Brak hostname/IP – pomijam /etc/hosts";
                                }
                            }
                            else
                            {
                                serviceCheck.Msg = "Brak uslugi o nazwie: WebAPI";
                            }
                            break;
                        case ServiceAction.ReInstall:
                            // Reinstall takes every setting from the stored row rather than from
                            // the form controls.
                            api = ctx.WebAPIs.FirstOrDefault(x => x.web_Id == webID);

                            // Without a row nothing is stopped or installed: the error is recorded
                            // and the break leaves the switch.
                            if (api == null)
                            {
                                serviceCheck.IsError = true;
                                serviceCheck.ErrMsg = "Brak uslugi webapi!";
                                break;
                            }
                            //if api exist, create path to service folder
                            apiAppName = WebAPIInstaller.GetAppNameForErp(
                                api.web_App,
                                dbName: api.web_DBName,
                                erpVersionResolver: i => LicencjaHelpers.getVersionName(i, LicTypeName),
                                erpVersionValueResolver: i => LicencjaHelpers.getVersion(i, LicType, LicValue));
                            //name and folder depends of WebId
                            serviceName = string.Format("{0}{1}", apiAppName.Name, webID);
                            // A secondary instance needs web_App to be 2 or 4 and web_Setting to
                            // hold a value. For example, web_App 4 with web_Setting null is not
                            // secondary and gets the full install below.
                            bool isSecondary = (api.web_App == 2 || api.web_App == 4) && api.web_Setting.HasValue;
                            // Single-instance apps use the bare Name. A secondary instance keeps
                            // the webID suffix even when MultiInstance is false, so Name "Api"
                            // with webID 3 stays "Api3".
                            if (apiAppName.MultiInstance == false && !isSecondary)
                            {
                                serviceName = apiAppName.Name;
                            }

                            // Stop the service while it is being reinstalled; a failure here
                            // does not block the install.
                            WindowsServiceInstaller.Stop(serviceName, TimeSpan.FromSeconds(30));

                            int apiPortAPI = 0;
                            if (!string.IsNullOrEmpty(api.web_URL) && Uri.TryCreate(api.web_URL, UriKind.Absolute, out var uriAPI))
                                apiPortAPI = uriAPI.Port;

                            // Decrypt stored credentials.
                            string deployUser = null;
                            string deployPass = null;
                            // Each credential is decrypted only when stored. An empty column
                            // leaves null, which goes to InstallWebAPI as appUser or appPass.
                            if (!string.IsNullOrEmpty(api.web_User))
                                deployUser = CryptoHelper.Decrypt(api.web_User);
                            if (!string.IsNullOrEmpty(api.web_Pass))
                                deployPass = CryptoHelper.Decrypt(api.web_Pass);

                            // The secondary path gets neither the worker nor the port or
                            // credentials; the installer works from the row and the store alone.
                            if (isSecondary)
                            {
                                // Secondary instance: reuse existing DB without wiping RabbitMQ/EventLog
                                serviceCheck = WebAPIInstaller.InstallSecondaryInstance(
                                    new RalrotroWebApiStore(ctx),
                                    api,
                                    evLog,
                                    uProdukty.ErrorLogCmd);
                            }
                            else
                            {
                                // The result replaces serviceCheck entirely. Unlike Install, this
                                // passes the existing webID and null dbUser and dbPass, while the
                                // app credentials come from the row.
                                serviceCheck = WebAPIInstaller.InstallWebAPI(
                                    sender as BackgroundWorker,
                                    e,
                                    new RalrotroWebApiStore(ctx),
                                    ver => LicencjaHelpers.getVersionName(ver, LicTypeName),
                                    ver => LicencjaHelpers.getVersion(ver, LicType, LicValue),
                                    sklep_zam.GetDeploymentsPath,
                                    api.web_App, api.web_UseSSL, api.web_DBName, apiPortAPI, webID, uLicencja,
                                    evLog, uProdukty.ErrorLogCmd, ConnStrEmo,
                                    dbUser: null, dbPass: null, appUser: deployUser, appPass: deployPass);
                            }

                            //restart service to applay new changes
                            var res = WindowsServiceInstaller.Start(serviceName, TimeSpan.FromSeconds(30));
                            // Only the start result decides the final Msg, which overwrites
                            // whatever Msg the installer returned. The message uses
                            // apiAppName.Name, not the suffixed serviceName.
                            if (res.Success)
                            {
                                // Apps with a version endpoint get their version fetched over HTTP
                                // from web_URL; the others report the web.ver file.
                                if (apiAppName.HasVersionEndpoint)
                                    serviceCheck.Msg = $"Uslugi {apiAppName.Name} zainstalowana i uruchomiona! - Wersja: {WebAPIInstaller.GetAPIVersion(api.web_URL)}";
                                else
                                {
                                    // Apps without a version endpoint report the contents of
                                    // web.ver. The folder is Folder itself when WithOutWebId is
                                    // set, otherwise "web\" + Folder + webID.
                                    string verFile = System.IO.Path.Combine(WebAPIInstaller.GetPathEmo(), apiAppName.WithOutWebId ? apiAppName.Folder : string.Format("web\\{0}{1}", apiAppName.Folder, webID), "web.ver");
                                    // A missing web.ver gives an empty string, which picks the
                                    // message without a version.
                                    string verContent = System.IO.File.Exists(verFile) ? System.IO.File.ReadAllText(verFile).Trim() : "";
                                    serviceCheck.Msg = string.IsNullOrEmpty(verContent)
                                        ? $"Uslugi {apiAppName.Name} zainstalowana i uruchomiona!"
                                        : $"Uslugi {apiAppName.Name} zainstalowana i uruchomiona - Wersja: {verContent}";
                                }
                            }
                            else serviceCheck.Msg = $"Uslugi {apiAppName.Name} nie zainstalowana! - {res.Message}";
                            break;
                        case ServiceAction.Install:
                            // Fresh install: all settings come from the form controls and the
                            // credential fields, and webID 0 tells the installer to create a new
                            // row.
                            serviceCheck = WebAPIInstaller.InstallWebAPI(
                                (sender as BackgroundWorker),
                                e,
                                new RalrotroWebApiStore(ctx),
                                ver => LicencjaHelpers.getVersionName(ver, LicTypeName),
                                ver => LicencjaHelpers.getVersion(ver, LicType, LicValue),
                                sklep_zam.GetDeploymentsPath,
                                AppAPI, chkUseSSLAPI.Checked, txtDbNameAPI.Text, apiPort, webID: 0, uLicencja,
                                evLog, uProdukty.ErrorLogCmd, ConnStrEmo,
                                dbUser: RabbitUser, dbPass: RabbitPass, appUser: ServiceUser, appPass: ServicePass);

                            //web_Id assigned to the newly created WebAPI
                            webID = serviceCheck.AssignedId;
                            //get WebAPI name
                            apiAppName = WebAPIInstaller.GetAppName(AppAPI);
                            // The service name is built from serviceCheck.App as returned by the
                            // installer, not from apiAppName.Name. It gets the new webID added
                            // when MultiInstance, for example App "Api" with AssignedId 5 gives
                            // "Api5".
                            var resAPI = WindowsServiceInstaller.Start(apiAppName.MultiInstance ? string.Format("{0}{1}", serviceCheck.App, webID) : serviceCheck.App, TimeSpan.FromSeconds(30));
                            //find newly created web api
                            var atpApi = ctx.WebAPIs.FirstOrDefault(x => x.web_Id == webID);
                            // The row read just before the start is re-read after the install so
                            // its web_URL can be used for the version query.
                            if (resAPI.Success)
                            {
                                if (apiAppName.HasVersionEndpoint)
                                    serviceCheck.Msg = $"Uslugi {serviceCheck.App} zainstalowana i uruchomiona! - Wersja: {WebAPIInstaller.GetAPIVersion(atpApi.web_URL)}";
                                else
                                {
                                    // Same folder rule as in ReInstall: Folder alone when
                                    // WithOutWebId, otherwise "web\" + Folder + webID under
                                    // GetPathEmo().
                                    string verFile = System.IO.Path.Combine(WebAPIInstaller.GetPathEmo(), apiAppName.WithOutWebId ? apiAppName.Folder : string.Format("web\\{0}{1}", apiAppName.Folder, webID), "web.ver");
                                    string verContent = System.IO.File.Exists(verFile) ? System.IO.File.ReadAllText(verFile).Trim() : "";
                                    serviceCheck.Msg = string.IsNullOrEmpty(verContent)
                                        ? $"Uslugi {serviceCheck.App} zainstalowana i uruchomiona!"
                                        : $"Uslugi {serviceCheck.App} zainstalowana i uruchomiona - Wersja: {verContent}";
                                }
                            }
                            else serviceCheck.Msg = $"Uslugi {serviceCheck.App} nie zainstalowana! - {resAPI.Message}";
                            break;
                        case ServiceAction.Remove:
                            // Remove resolves the app through GetAppName from the stored web_App.
                            // GetAppNameForErp is not used here.
                            var webAPI = ctx.WebAPIs.FirstOrDefault(x => x.web_Id == webID);

                            apiAppName = WebAPIInstaller.GetAppName(webAPI.web_App);

                            //name and folder depends of WebId
                            serviceName   = $"{apiAppName.Name}{webID}";
                            // Here both the service name and the folder get the webID suffix, and
                            // both lose it when the app is not MultiInstance. There is no
                            // secondary-instance exception here, unlike ReInstall.
                            serviceFolder = $"{apiAppName.Folder}{webID}";
                            if (apiAppName.MultiInstance == false)
                            {
                                serviceName   = apiAppName.Name;
                                serviceFolder = apiAppName.Folder;
                            }

                            //stop service if exist
                            var resRemove = WindowsServiceInstaller.Uninstall(serviceName, TimeSpan.FromSeconds(30));

                            //delete webapi folder
                            string fullPath = WebAPIInstaller.GetPathEmo() + @"web\" + serviceFolder;
                            // The path is GetPathEmo() joined to "web\" and the folder by plain
                            // concatenation. Cleanup runs only if that directory exists.
                            if (System.IO.Directory.Exists(fullPath))
                            {
                                try
                                {
                                    // The app-specific uninstall runs before the folder is
                                    // deleted. A failure in either is only logged, and removal
                                    // carries on to the database row.
                                    apiAppName.Uninstall(evLog, uProdukty.ErrorLogCmd, fullPath);
                                    System.IO.Directory.Delete(fullPath, true);
                                }
                                catch (Exception ex)
                                {
                                    evLog.WriteEntry($"Nie udało sie usunąć folderu {fullPath}. {ex.Message}", EventType.Error);
                                }
                            }

                            //delete from api table
                            if (webAPI != null)
                            {
                                // The row is deleted whatever the outcome of the service uninstall
                                // and the folder cleanup.
                                ctx.SingleDelete(webAPI);
                            }

                            // The reported result reflects only the Windows service uninstall, not
                            // the folder or row removal.
                            if (resRemove.Success)
                            {
                                serviceCheck.Msg = "Usługa \"" + apiAppName.Name + "\" odinstalowana!";
                                serviceCheck.IsError = false;
                            }
                            else
                            {
                                serviceCheck.Msg = "Usługa \"" + apiAppName.Name + "\" nie odinstalowana! - " + resRemove.Message;
                                serviceCheck.IsError = true;
                            }
                            break; //Remove
                        case ServiceAction.Start:
                            // Start, Stop and Restart resolve the service name the same way: Name
                            // plus webID, or bare Name when not MultiInstance.
                            var apiS = ctx.WebAPIs.FirstOrDefault(x => x.web_Id == webID);
                            //get ERP name / folder name
                            apiAppName = WebAPIInstaller.GetAppName(apiS.web_App);
                            //name and folder depends of WebId
                            serviceName = string.Format("{0}{1}", apiAppName.Name, webID);
                            if (apiAppName.MultiInstance == false)
                            {
                                serviceName = apiAppName.Name;
                            }
                            // A plain start with a 30 second wait; Success and Message give the
                            // reported outcome.
                            var resStart = WindowsServiceInstaller.Start(serviceName, TimeSpan.FromSeconds(30));
                            if (resStart.Success)
                            {
                                serviceCheck.Msg = $"Usługa \"{apiAppName.Name}\" uruchomiona!";
                                serviceCheck.IsError = false;
                            }
                            else
                            {
                                serviceCheck.Msg = $"Usługa \"{apiAppName.Name}\" nie uruchomiona! - {resStart.Message}";
                                serviceCheck.IsError = true;
                            }
                            break; // Start
                        case ServiceAction.Stop:
                            // The row is also needed for web_URL, which the guarded stop receives
                            // together with ConnStrEmo.
                            var apiSp = ctx.WebAPIs.FirstOrDefault(x => x.web_Id == webID);
                            //get ERP name / folder name
                            apiAppName = WebAPIInstaller.GetAppName(apiSp.web_App);
                            //name and folder depends of WebId
                            serviceName = string.Format("{0}{1}", apiAppName.Name, webID);
                            if (apiAppName.MultiInstance == false)
                            {
                                serviceName = apiAppName.Name;
                            }

                            // Use the guarded stop so a running job gets a grace
                            // period before the service is stopped.
                            var resStop = WindowsServiceInstaller.StopWithGuard(
                                serviceName, apiSp.web_URL, ConnStrEmo, TimeSpan.FromSeconds(120), evLog);
                            // StopWithGuard is allowed up to 120 seconds, longer than the 30
                            // second waits used for plain start and stop.
                            if (resStop.Success)
                            {
                                serviceCheck.Msg = $"Usługa \"{apiAppName.Name}\" zatrzymana!";
                                serviceCheck.IsError = false;
                            }
                            else
                            {
                                serviceCheck.Msg = $"Usługa \"{apiAppName.Name}\" nie zatrzymana! - {resStop.Message}";
                                serviceCheck.IsError = true;
                            }
                            break; // Stop
                        case ServiceAction.Restart:
                            // Restart follows the same lookup and naming as Stop.
                            var apiRs = ctx.WebAPIs.FirstOrDefault(x => x.web_Id == webID);
                            //get ERP name / folder name
                            apiAppName = WebAPIInstaller.GetAppName(apiRs.web_App);
                            //name and folder depends of WebId
                            serviceName = string.Format("{0}{1}", apiAppName.Name, webID);
                            if (apiAppName.MultiInstance == false)
                            {
                                serviceName = apiAppName.Name;
                            }

                            // Guarded restart (same rationale as Stop above): gives a running job
                            // a grace period before the service is stopped.
                            var resRestart = WindowsServiceInstaller.RestartWithGuard(
                                serviceName, apiRs.web_URL, ConnStrEmo, TimeSpan.FromSeconds(180), evLog);
                            // The guarded restart is allowed up to 180 seconds, covering both the
                            // stop with its grace period and the start.
                            var resRestartR = resRestart;
                            if (resRestart.Success && resRestartR.Success)
                            {
                                serviceCheck.Msg = $"Usługa \"{apiAppName.Name}\" uruchomiona ponownie!";
                                serviceCheck.IsError = false;
                            }
                            else
                            {
                                // On failure the text starts with a newline and shows the result's
                                // Message.
                                serviceCheck.Msg = $"{Environment.NewLine}Usługa \"{apiAppName.Name}\" nie zatrzymana! - {resRestart.Message}{Environment.NewLine}{resRestartR.Message}";
                                serviceCheck.IsError = true;
                            }
                            break; // Restart
                        case ServiceAction.Check:
                            var apiCheck = ctx.WebAPIs
                                .FirstOrDefault(x => x.web_Id == webID);

                            // A missing row is reported through ErrMsg with IsError set, not
                            // through Msg.
                            if (apiCheck != null)
                            {
                                // Check resolves the app with the ERP version resolvers, like
                                // ReInstall, so HasVersionEndpoint and EmoID match the installed
                                // ERP.
                                apiAppName = WebAPIInstaller.GetAppNameForErp(
                                    apiCheck.web_App,
                                    dbName: apiCheck.web_DBName,
                                    erpVersionResolver: i => LicencjaHelpers.getVersionName(i, LicTypeName),
                                    erpVersionValueResolver: i => LicencjaHelpers.getVersion(i, LicType, LicValue));
                                // With a version endpoint, the check succeeds only if the HTTP
                                // call returns. Any exception, for example an unreachable URL,
                                // becomes an error in ErrMsg.
                                if (apiAppName.HasVersionEndpoint)
                                {
                                    try
                                    {
                                        // The async call is blocked on synchronously, which the
                                        // worker thread allows. GetAwaiter().GetResult() rethrows
                                        // the original exception rather than an
                                        // AggregateException, so ex.Message is the real cause.
                                        string ver = VersionClient.GetApiVersionAsync(apiCheck.web_URL).GetAwaiter().GetResult();
                                        string erpVersion = licencje.GetVersion(apiAppName.EmoID, uLicencja);

                                        serviceCheck.Msg = $"Usługi: {apiCheck.web_URL} uruchomiona!{Environment.NewLine}{ver}{Environment.NewLine}{erpVersion}";
                                        serviceCheck.IsError = false;
                                    }
                                    catch (Exception ex)
                                    {
                                        serviceCheck.IsError = true;
                                        serviceCheck.ErrMsg = $"Błąd połączenia {apiCheck.web_URL} : {ex.Message}";
                                    }
                                }
                                else
                                {
                                    // Without an endpoint, the only service test is whether a
                                    // service with the resolved name exists, using the same
                                    // MultiInstance suffix rule.
                                    bool serviceExist = WindowsServiceInstaller.ServiceExists(apiAppName.MultiInstance ? string.Format("{0}{1}", apiAppName.Name, webID) : apiAppName.Name);
                                    //read web.ver
                                    string fileVersion = System.IO.Path.Combine(WebAPIInstaller.GetPathEmo(), apiAppName.WithOutWebId ? apiAppName.Folder : string.Format("web\\{0}{1}", apiAppName.Folder, webID), "web.ver");
                                    // A missing web.ver puts an explanatory text in place of the
                                    // version, and the message is still built.
                                    string ver = System.IO.File.Exists(fileVersion) ? System.IO.File.ReadAllText(fileVersion).Trim() : "Plik web.ver nie istnieje lub niemożliwe do odczytania!";
                                    string erpVersion = licencje.GetVersion(apiAppName.EmoID, uLicencja);
                                    string serviceStatus = serviceExist ? "uruchomiona" : "nie uruchomiona lub uszkodzona";
                                    // IsError stays false here even when the service is absent, so
                                    // the status text is shown to the user as a message.
                                    serviceCheck.Msg = $"Usługa: {apiAppName.Name} {serviceStatus}!{Environment.NewLine}{ver}{Environment.NewLine}{erpVersion}";
                                    //set the flag to prevent message 
                                    serviceCheck.IsError = false;
                                }
                            }
                            else
                            {
                                // This branch is reached when no row matches webID.
                                serviceCheck.IsError = true;
                                serviceCheck.ErrMsg = "Na serwerze brak skonfigurowanych instancji uslug WebAPI!";
                            }
                            break;
                    }
                    //reload webApi list
                    lAPIs = ctx.WebAPIs.OrderBy(x => x.web_Id).ToList();
                }
            }
            catch (Exception ex)
            {
                // evLog is called through ?. so a null logger does not throw again inside the
                // handler. serviceCheck already exists from the start of the method, or was
                // replaced by an installer result.
                evLog?.WriteEntry("Exception in bw.DoWork:" + ex.Message, EventType.Error);
                serviceCheck.ErrMsg = "Exception in bw.DoWork:" + ex.Message;
                serviceCheck.IsError = true;
            }
        }
    }
}
