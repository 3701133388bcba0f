using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Net.Http;
using System.ServiceProcess;
using System.Web.Caching;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Struktura informacji o postępie przetwarzania
    /// </summary>
    public sealed class ApiProgress
    {
        /// <summary>
        /// Every field except Section is nullable, so a report can carry only a percentage, only
        /// byte counts, or both. Total stays null when the full size is not known.
        /// </summary>
        public string Section { get; set; }
        public int? Percent { get; set; }
        public long? Received { get; set; }
        public long? Total { get; set; }
    }

    /// <summary>
    /// Struktura informacji o błędzie w usłudze/API
    /// </summary>
    public class ErrorService
    {
        public string App { get; set; }
        public bool IsError { get; set; }
        public string ErrMsg { get; set; }
        public string Section { get; set; }
        public string Msg { get; set; }
        public Int32 AssignedId { get; set; }

        /// <summary>
        /// The defaults describe an error: IsError is true and the text fields are empty strings
        /// rather than null, so callers can append to them without null checks. A success must set
        /// IsError to false explicitly. AssignedId keeps its default of 0.
        /// </summary>
        public ErrorService()
        {
            App = "hub2sklep";
            IsError = true;
            ErrMsg = string.Empty;
            Section = string.Empty;
            Msg = string.Empty;
        }
    } //end ErrorService



    /// <summary>
    /// właściwości odinstalowania usług api
    /// </summary>
    public class ServiceAppName
    {
        /// <summary>
        /// Szczegóły o błędach zapisywnych przez usługi w plikach logów
        /// </summary>
        public string ErrLog { get; set; } = "Taltevan.ErrLog";
        /// <summary>
        /// Nazwa usługi lub api aplikacji web.
        /// </summary>
        public string Name { get; set; } = "Taltevan.Service";
        /// <summary>
        /// Folde z plikami usługi lub api
        /// </summary>
        public string Folder { get; set; } = "Taltevan.Service";
        /// <summary>
        ///  Nazwa pliku wykonywalnego
        /// </summary>
        public string Exe { get; set; } = "Taltevan.Service.exe";
        /// <summary>
        /// Parametr wymagany do wywoałania funkcji xxxAPI.e2s_ApiEmoIDAuth
        //ustawiana w mapowniu programu dla uninstalle usługami
        /// </summary>
        public Int32 EmoID { get; set; } = 35; //domyslnie usluga Hub2Sklep

        /// <summary>
        /// Stwierdza czy służba ma parametr portu w tabeli dbo.webAPI
        /// </summary>
        public bool CheckPort { get; set; } = true;

        /// <summary>
        /// Ustawia służbę na sprawdzanie nazwy bazy danych dbo.webAPI
        /// </summary>
        public bool CheckDB { get; set; } = true;

        /// <summary>
        /// Ustawia służbę na sprawdzanie ściśle jednej nazwy bazy danych dbo.webAPI
        ///służy do usług i api Hub2Sklep i AllegroApi
        /// </summary>
        public bool OneDB { get; set; }

        /// <summary>
        /// Pomija sprawdzanie libraries i hubLibId
        /// służy do usług i api Categories, Producers, Personalization
        /// </summary>
        public bool WithOutLib { get; set; }

        /// <summary>
        /// Pomija sprawdzanie API-WebId
        /// służy do usług i api OrderSync
        /// </summary>
        public bool WithOutWebId { get; set; }

        /// <summary>
        /// Zezwala na instalowanie wielu instancji usługi/api
        /// </summary>
        public bool MultiInstance { get; set; } = false;

        /// <summary>
        /// Pomija sprawdzenie HasAPI, umozliwia deinstalację usługi/api
        /// do apiEmoManager: false
        /// </summary>
        public bool IsWebAPI { get; set; } = true;

        /// <summary>
        /// Preferuj protokół HTTPS nad HTTP
        /// do apiEmoManager: true
        /// </summary>
        public bool ShowSSL { get; set; } = true;

        /// <summary>
        /// Wymuś protokół HTTPS
        /// do apiEmoManager: false
        /// </summary>
        public bool ForceSSL { get; set; }

        /// <summary>
        /// Pokazuj port usługi/api
        /// do apiEmoManager: true
        /// </summary>
        public bool ShowPort { get; set; } = true;

        /// <summary>
        /// Pokazuj nazwę bazy danych
        /// do apiEmoManager: true
        /// </summary>
        public bool ShowDB { get; set; } = true;


        /// <summary>
        /// Pokazuj user i login autoryzacji do Rabbit
        /// </summary>
        public bool ShowRabbitCredentials { get; set; }

        /// <summary>
        /// Pokazuj autoryzacji do usług: server.exe.config
        /// </summary>
        public bool ShowServiceCredentials { get; set; }

        public bool HasVersionEndpoint { get; set; } = true;

        /// <summary>
        /// Wersja programu według licencji, dla której instaluje się usługę (WebAPIInstaller.GetAppNameForErp):
        /// nazwa do komunikatów i wartość, o którą instalator pyta usługę licencji; puste, gdy nie podano.
        /// </summary>
        public string ErpVersionName { get; set; } = string.Empty;
        public string ErpVersion { get; set; } = string.Empty;


        public List<AppInfo> Applications { get; set; } = new List<AppInfo>();


        /// <summary>
        /// Runs the uninstaller for each entry in Applications in list order; an empty list does
        /// nothing. A failure for one application is logged as a warning and the loop moves on to
        /// the next, so this method never throws for a single failed uninstall.
        /// </summary>
        public void Uninstall(bralaVik.Helpers.EventLogHelper evLog, bool ErrorLogCmd, string path)
        {
            foreach (var app in Applications)
            {
                try
                {
                    // A new InstallRabbit is created for every application, so the settings below
                    // never carry over from one application to the next.
                    var install = new InstallRabbit();
                    install.evLog = evLog;
                    install.ErrorLogCmd = ErrorLogCmd;

                    var uninst = string.Empty;
                    // Only the two names below pick search patterns; for any other name uninst
                    // stays empty and nothing is run for that application.
                    switch (app.Name)
                    {
                        case "Hub2Sklep.Rabbit":
                            // The patterns are handed to FindFirstFileByPatterns in this order; an
                            // empty result means no uninstaller was found under path.
                            uninst = install.FindFirstFileByPatterns(path, new[] { "uninstall", "Hub2Sklep.Uninstall.exe", "Hub2Sklep.UninstallRabbit.cmd" });
                            break;
                        case "APP_NAME":
                            uninst = install.FindFirstFileByPatterns(path, new[] { "uninstall", "uninstall.cmd" });
                            break;
                    }

                    // An uninstaller is launched only when one was found. It runs with the /quiet
                    // argument and a timeout of 1200000 ms, which is 1200000 / 1000 / 60 = 20
                    // minutes. An application that is not installed is skipped without any log
                    // entry.
                    if (!string.IsNullOrEmpty(uninst))
                        install.RunProcessOrThrow(uninst, "/quiet", string.Empty, 1200000, true);
                }
                catch (Exception ex) { evLog.WriteEntry("Deinstalacja: " + app.Name + ", nastąpił błąd " + ex.Message, bralaVik.Helpers.New.EventType.Warning); }
            }
        }


        /// <summary>
        /// Holds only the name of an application. Uninstall matches this Name exactly, including
        /// letter case.
        /// </summary>
        public class AppInfo
        {
            public string Name { get; set; }
        }

    } //end ServiceAppName

    /// <summary>
    /// Struktura wyniku ponownej instalacji usługi lub API lokalnego.
    /// </summary>
    public class ReInstallResult
    {
        /// <summary>
        /// Message starts as an empty string rather than null, so a result can be shown or logged
        /// even when nothing was written to it.
        /// </summary>
        public bool Success { get; set; }
        public string AppName { get; set; }
        public string Message { get; set; } = string.Empty;
    }

    /// <summary>
    /// Wynik sprawdzenia zgodności wersji sferaAPI z wymaganiami programu.
    /// </summary>
    public class SferaCheckResult
    {
        /// <summary>
        /// True gdy sferaAPI jest w wymaganej wersji.
        /// </summary>
        public bool IsCompatible { get; set; }

        /// <summary>
        /// True gdy wystąpił inny błąd, który nie jest brakiem zgodności wersji.
        /// </summary>
        public bool IsOtherError { get; set; }

        /// <summary>
        /// Wersja sferaAPI.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Szczegóły błędu gdy IsCompatible = false lub IsOtherError = true.
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
