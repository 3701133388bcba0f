/*
 * Keeps the local database and the installed program in step with the versions the licence web
 * service reports, and reports document state changes back to that service. NowaWersja is the main
 * path: it compares the database schema version and the server version with this assembly's
 * version. It runs update SQL through OdpalSQL when the schema is behind, and downloads and
 * unpacks a newer installer when the server is ahead. The chosen installer path is kept in
 * uInstall and the result in czyNowa. The other methods are helpers around it: version comparison,
 * admin checks, config rewriting, host and version strings, confirming a state in the queue, and
 * purging old request rows.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Principal;
using System.Transactions;
using System.Windows.Forms;
using System.Xml;
using subiekt2sklep.model;
using emoToolKit;
using emoToolKit.DataNew;
using emoToolKit.formatki;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// A non-numeric documentId parses to 0, so only queue rows with OrderID 0 are matched.
        /// Local queue rows are closed first, and the remote service is called afterwards whether
        /// or not that update succeeded. The return value reflects only the remote confirmation,
        /// and it is false when no configuration exists for ustawienieId.
        /// </summary>
        public static bool ConfirmStateQueue(string documentId, int typeDoc, int ustawienieId, string state)
        {
            int docId = 0;
            int.TryParse(documentId, out docId);
            bool response = false;
            try
            {
                using (var ctx = new model.ralrotro(GetConnStr("ralrotro", 10)))
                {
                    // UpdateFromQuery sends one batch UPDATE to the database without loading
                    // entities. Only open rows (Ended null or false) with the same document, type
                    // and state are stamped with Ended and the current time.
                    var up = ctx.Queues.Where(p => p.OrderID == docId && p.DocType == typeDoc && p.State == state && (p.Ended == null || p.Ended == false)).UpdateFromQuery(p => new queue() { Ended = true, EndedDate = DateTime.Now });
                }
            }
            catch (Exception ex)
            {
                evLogStatic().WriteEntry(String.Format("Blad aktualizacji kolejki dla documentId [{0}] t [{1}] state [{2}]: {3}", documentId,
                                                        typeDoc, state, ex.Message), EventType.Warning);
            }
            
            // The configuration is looked up for the licence user and the given setting id, and
            // its API value is what ConfirmStateBWS is called with.
            var subiekt_konf = emoToolKit.formatki.firma_licencja.GetConfig(uLicencjaModule(LicencjaModule).User, ustawienieId, GetConnStr("ralrotro", 10));

            if(subiekt_konf != null)
            {
                string errMsgOutError = string.Empty;
                response = emoToolKit.objekty.licencje.ConfirmStateBWS(subiekt_konf.API, documentId,
                                                          typeDoc, state,
                                                          ref errMsgOutError);
                if (!response)
                {
                    evLogStatic().WriteEntry(String.Format("Blad confirmState dla documentId [{0}] t [{1}] state [{2}] - {3}", documentId,
                                                            typeDoc, state, String.IsNullOrEmpty(errMsgOutError) ? "brak opisu" : errMsgOutError), EventType.Warning);
                }
            }
            else
            {
                evLogStatic().WriteEntry(String.Format("Brak konfiguracji dla ustawienia [{0}] dla cofirmState dla documentId [{1}] t [{2}] state [{3}]", ustawienieId, documentId,
                                                        typeDoc, state), EventType.Warning);
            }

            return response;
        }

        #region M E T H O D S

        /// <summary>
        /// Returns the text between the first and second '-' in the input. For example, "x-abc-1"
        /// gives "abc". Input with no '-' throws IndexOutOfRangeException.
        /// </summary>
        static string GetParametr(string a)
        {
            return a.Split(Convert.ToChar("-"))[1];
        }

        string GetSQLversion()
        {
            var version = string.Empty;
            try
            {
                using (var ctx = new model.ralrotro(GetConnStr("ralrotro", 10)))
                {
                    // Takes the version from the most recently updated row. If the table is empty,
                    // FirstOrDefault returns null and the property access throws, which lands in
                    // the catch below.
                    version = ctx.wersja.OrderByDescending(w => w.w_DataAktualizacji).Take(1).FirstOrDefault().w_Wersja;
                }
            }
            catch
            {
                version = "DEFAULT_SQL_VERSION";
            }
            return version;
        }

        static bool PorownajWersje(FileVersionInfo clientFile, FileVersionInfo serverFile)
        {
            if (serverFile.FileMajorPart > clientFile.FileMajorPart) 
                return true;
            else if (serverFile.FileMajorPart < clientFile.FileMajorPart) 
                return false;

            if (serverFile.FileMinorPart > clientFile.FileMinorPart) 
                return true;
            else if (serverFile.FileMinorPart < clientFile.FileMinorPart) 
                return false;

            if (serverFile.FileBuildPart > clientFile.FileBuildPart) 
                return true;
            else if (serverFile.FileBuildPart < clientFile.FileBuildPart) 
                return false;

            if (serverFile.FilePrivatePart > clientFile.FilePrivatePart) 
                return true;
            else 
                return false;
        }

        /// <summary>
        /// Any exception, including access denial while reading the current identity, is logged and
        /// treated as not being an administrator.
        /// </summary>
        public bool IsUserAdministrator()
        {
            try
            {
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException ex)
            {
                evLog().WriteEntry("IsUserAdministrator: " + ex.Message, EventType.Error);
                return false;
            }
            catch (Exception ex)
            {
                evLog().WriteEntry("IsUserAdministrator: " + ex.Message, EventType.Error);
                return false;
            }
        }

        /// <summary>
        /// Loads the configuration file from the given folder and finds the node for the named
        /// assembly with a namespace-qualified XPath. The new version is written into the version
        /// attribute of the last child of that node's parent. The file is saved even when no node
        /// matched, and errors are only logged.
        /// </summary>
        void SetRuntimeBinding(string path, string assembly, string newVersion)
        {
            XmlNode node = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                string configPath = Path.Combine(path, "CONFIG_FILE_NAME");
                doc.Load(configPath);
                XmlNamespaceManager nsManager = new XmlNamespaceManager(doc.NameTable);
                nsManager.AddNamespace("NS_PREFIX", "NS_URI");
                node = doc.DocumentElement.SelectSingleNode(string.Format("ASSEMBLY_XPATH_{0}", assembly), nsManager);
                if (node != null)
                {
                    node.ParentNode.LastChild.Attributes["VERSION_ATTRIBUTE"].Value = newVersion;
                }
                doc.Save(configPath);
            }
            catch (Exception ex)
            {
                evLog().WriteEntry("SetRuntimeBinding: " + ex.Message, EventType.Error);
            }
        }

        void OdpalLokalneSQL()
        {
            string[] sql = new string[] { "LOCAL_SQL_1", "LOCAL_SQL_2" };
            OdpalSQL(sql);
        }

        /// <summary>
        /// All statements run inside one ReadCommitted transaction. If any statement throws,
        /// scope.Complete is skipped and every earlier statement in the array is rolled back too.
        /// Blank or whitespace-only entries are skipped.
        /// </summary>
        void OdpalSQL(string[] SQL)
        {
            string current = string.Empty;
            try
            {
                using (var ctx = new model.ralrotro(GetConnStr("ralrotro", 10)))
                {
                    var options = new TransactionOptions()
                    {
                        IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                        Timeout = TransactionManager.DefaultTimeout
                    };
                    using (var scope = new TransactionScope(TransactionScopeOption.Required, options, TransactionScopeAsyncFlowOption.Enabled))
                    {
                        // Each command may run for up to 180 seconds, which allows for long schema
                        // changes.
                        ctx.Database.CommandTimeout = 180;
                        foreach (string s in SQL)
                        {
                            if (!string.IsNullOrWhiteSpace(s))
                            {
                                // Remembers the statement being run so the catch block can log the
                                // exact SQL that failed.
                                current = s;
                                ctx.Database.ExecuteSqlCommand(current);
                            }
                        }
                        scope.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                // The first placeholder is a line break, so the message and the failing SQL appear
                // on a new line in the event log.
                evLog().WriteEntry(string.Format("Error:{0} - Info:{1} - SQL:{2}", Environment.NewLine, ex.Message, current), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Falls back to the machine name when DNS returns an empty host name.
        /// </summary>
        public static string HostName()
        {
            string host = Dns.GetHostName();
            if (!string.IsNullOrEmpty(host))
            {
                return host;
            }
            return Environment.MachineName;
        }

        public static string GetAppVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            return string.Format("{0}.{1}.{2}.{3}", version.Major.ToString(), version.Minor.ToString(), version.Build.ToString(), version.Revision.ToString());
        }

        /// <summary>
        /// Does nothing unless _checkdb is true and the service returns a non-empty version. The
        /// server version, the database version and the assembly version are all split on '.', and
        /// their first three numeric parts are compared.
        /// </summary>
        void NowaWersja(bool _checkdb)
        {
            if (_checkdb)
            {
                bool sfupdate = uProdukty.UpdateSoft;

                wersja = emoToolKit.objekty.licencje.GetVersion(2, uLicencja);

                if (!string.IsNullOrEmpty(wersja))
                {
                    var v = GetSQLversion();

                    Version myVersion = Assembly.GetExecutingAssembly().GetName().Version;
                    // Only major.minor.build is kept, so the revision number plays no part in the
                    // checks below.
                    MyVersion = string.Format("{0}.{1}.{2}", myVersion.Major, myVersion.Minor, myVersion.Build);
                    string[] v_wersja = wersja.Split(Convert.ToChar("."));

                    string[] v_moja = v.Split(Convert.ToChar("."));
                    DateTime mojadata;
                    DateTime.TryParse(uProdukty.UpdateSoftData, out mojadata);

                    // Update SQL runs when a forced update is flagged, or when the database
                    // version is behind the assembly. Minor is compared when the majors match, and
                    // build is compared when the minors match. For example, database "1.4.2"
                    // against assembly 1.4.5 matches on minor, and 2 < 5, so the update runs.
                    if (sfupdate || Convert.ToInt32(v_moja[0]) < myVersion.Major || (Convert.ToInt32(v_moja[1]) < myVersion.Minor && Convert.ToInt32(v_moja[0]) == myVersion.Major) || (Convert.ToInt32(v_moja[2]) < myVersion.Build && Convert.ToInt32(v_moja[1]) == myVersion.Minor))
                    {
                        // Records today's date as the last soft-update date before running any
                        // SQL.
                        uProdukty.UpdateSoftData = DateTime.Now.ToShortDateString();
                        try
                        {
                            OdpalSQL(new String[] { "UPDATE_SQL_BEGIN" });
                            emoToolKit.objekty.licencje l = new emoToolKit.objekty.licencje(uLicencja);
                            // A version string of ".." means all parts are empty, so a fixed
                            // default is sent to the service instead.
                            l.Wersja = v == ".." ? "DEFAULT_VERSION" : v;
                            // Asks the service for the update scripts for the current version. The
                            // fixed step and end statements are appended in both branches, so they
                            // always run after any downloaded SQL. Each OdpalSQL call is its own
                            // transaction.
                            l.GetWebserwis2(2, 10);
                            if (l.SQL != null && l.SQL.Length > 0)
                            {
                                var exec = l.SQL.ToList();
                                exec.Add("UPDATE_SQL_STEP");
                                exec.Add("UPDATE_SQL_END");
                                OdpalSQL(exec.ToArray());
                            }
                            else
                            {
                                List<string> sql = new List<string>();
                                sql.Add("UPDATE_SQL_STEP");
                                sql.Add("UPDATE_SQL_END");
                                OdpalSQL(sql.ToArray());
                            }
                        }
                        catch (Exception ex)
                        {
                            evLog().WriteEntry("Bład: " + ex.Message, EventType.Error);
                        }
                    }

                    // Checks whether the server version is ahead of this assembly, using the same
                    // part-by-part rules as the database check.
                    if ((Convert.ToInt32(v_wersja[0]) > myVersion.Major) || (Convert.ToInt32(v_wersja[1]) > myVersion.Minor && Convert.ToInt32(v_wersja[0]) == myVersion.Major) || (Convert.ToInt32(v_wersja[2]) > myVersion.Build && Convert.ToInt32(v_wersja[1]) == myVersion.Minor))
                    {
                        bool zr = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent()).IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
                        
                        Version minver = new Version(myVersion.Major, myVersion.Minor, myVersion.Build);
                        Version maxver = null;

                        // An install is only prepared when the process runs as administrator and
                        // the server string parses as a Version strictly greater than the local
                        // major.minor.build.
                        bool isnew = (zr && Version.TryParse(wersja, out maxver) && maxver > minver);

                        czyNowa = isnew;
                        emoToolKit.objekty.licencje l = new emoToolKit.objekty.licencje(uLicencja);
                        l.Wersja = wersja;
                        // Downloading happens only when no installer path has been recorded yet. A
                        // path already stored in uInstall means an earlier run has prepared this
                        // version.
                        if (isnew && uInstall.Sciezka == string.Empty)
                        {
                            var url = l.GetInstall(2);

                            string localtempplik = Path.GetTempFileName();

                            WebClient webClient = new WebClient();
                            webClient.DownloadFile(url, localtempplik);

                            // The ticks-based folder name gives each run a fresh extraction
                            // directory under the temp path.
                            string localtempdir = Path.GetTempPath() + DateTime.Now.Ticks.ToString() + @"\";

                            emoToolKit.objekty.rozpakuj.Rozpakuj(localtempdir, localtempplik);

                            string nfd = localtempdir;
                            // The first comma-separated token of the entry assembly's full name is
                            // its simple name, which becomes part of the install folder.
                            string[] an = Assembly.GetEntryAssembly().FullName.Split(Convert.ToChar(","));
                            string newinstall = string.Format(@"{0}\ERP-bridge\{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), an[0].Trim());

                            foreach (string fpath in Directory.GetFiles(nfd))
                            {
                                string installpath = newinstall + @"\" + wersja;
                                if (!Directory.Exists(installpath))
                                {
                                    Directory.CreateDirectory(installpath);
                                }

                                FileInfo fi = new FileInfo(fpath);
                                string plik = installpath + @"\" + fi.Name;
                                // The path of the .exe file is saved as the installer to launch
                                // later. If there are several .exe files, the last one copied
                                // wins.
                                if (fi.Extension == ".exe")
                                {
                                    uInstall.Sciezka = plik;
                                    uInstall.Save();
                                }
                                // Existing files are left in place, so a repeated run for the same
                                // version does not overwrite them.
                                if (!System.IO.File.Exists(plik))
                                {
                                    System.IO.File.Copy(fpath, plik);
                                }
                            }

                            // Returns right after preparing the files; the caller uses czyNowa and
                            // uInstall to act on them.
                            return;
                        }
                    }
                    else
                    {
                        // The server is not ahead, so any recorded installer path is cleared and
                        // no new version is flagged.
                        uInstall.Sciezka = string.Empty;
                        uInstall.Save();
                        czyNowa = false;
                    }
                }
            }
        }

        void bWersja_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Shows the progress state in the form's title bar.
            Text = String.Format("Nowa wersja {0}", e.UserState.ToString());
        }

        void DeleteRequest()
        {
            try
            {
                using (var ctx = new emoToolKit.DataNew.ModelERP(GetConnStr("ralrotro", 10)))
                {
                    // A value of 0 removes the command time limit, because purging a large table
                    // can take a long time.
                    ctx.Database.CommandTimeout = 0;
                    
                    var date = DateTime.Now;

                    // The cutoff is today's midnight, so every request from earlier days is
                    // removed and today's requests stay.
                    DateTime compareDate = new DateTime(date.Year, date.Month, date.Day);
                    
                    // The matching rows are loaded into memory first, then removed in a single
                    // bulk operation. The bulk call is skipped when nothing matched.
                    var del = ctx.requests.Where(r => r.req_Date < compareDate).ToList();

                    if (del.Count > 0)
                    {
                        ctx.BulkDelete(del, operation =>
                        {
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                evLog().WriteEntry(
                    string.Format("Error:{0} - Info:{1}", Environment.NewLine, ex.Message), EventType.Error
                );
            }
        }

        #endregion M E T H O D S
    }
}
