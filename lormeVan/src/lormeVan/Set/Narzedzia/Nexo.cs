/*
 * Installs a set of external library files next to the running executable and then recreates two
 * SQL table functions. Wykonaj refuses to run unless the user is an administrator and no more than
 * one process with the mapped name is running. It then gets the deployment folder name from the
 * database through GetNexoPath and resolves the binaries folder from the registry or the local
 * application-data folder. Next it copies selected subfolders and top-level files, writes a
 * per-file log through SaveLog and finally calls AddPromo. ConnStr must be set first; ErrMsg
 * carries failure text and the return value the overall outcome.
 */
using lormeVan.Set.Narzedzia;
using lormeVan.Set.Zamowienia;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using bralaVik.model;
using System.Transactions;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security.Principal;
using System.Reflection;
using System.Security.Policy;

namespace lormeVan.Set.Narzedzia
{
    public class Nexo : iNarzedzia
    {
        public object UrlAPI { get; set; }
        public string ErrMsg { get; set; }
        public string ConnStr { get; set; }
        public bool CzyTrigery { get; set; }
        public string AppEmo { get; set; }

        public Nexo() { }

        /// <summary>
        /// Exact file names that are never copied, even when they pass the extension filter in
        /// Wykonaj. Matching uses the default string equality, so it is exact and case-sensitive.
        /// </summary>
        private List<string> fileException = new List<string>()
        {
            "Microsoft.Win32.TaskScheduler.dll",
            "e_sqlite3.dll",
            "HtmlAgilityPack.dll",
            "Microsoft.Bcl.HashCode.dll",
            "EntityFramework.dll",
            "DocumentFormat.OpenXml.dll",
            "System.Security.Cryptography.Algorithms.dll",
            "System.Security.Cryptography.Encoding.dll",
            "System.Security.Cryptography.Primitives.dll",
            "System.Security.Cryptography.X509Certificates.dll",
            "Telerik.Windows.Zip.dll",
        };

        /// <summary>
        /// Drops and recreates two table-valued functions inside one ReadCommitted
        /// TransactionScope. Complete is called only after every statement succeeds, so a failed
        /// create rolls back the drops as well and the previous functions remain. On any failure it
        /// sets ErrMsg and returns false.
        /// </summary>
        private bool AddPromo()
        {
            bool Result = true;
            try
            {
                using (modelRegistry db = new modelRegistry(ConnStr))
                {
                    TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted });
                    using (transaction)
                    {
                        // Zero removes the command timeout, so long-running statements are not cut
                        // off.
                        db.Database.CommandTimeout = 0;

                        List<string> prepareSql = new List<string>();
                        // The drops run first because CREATE FUNCTION fails when a function with
                        // that name already exists.
                        prepareSql.Add("IF  OBJECT_ID (N'funkcjaemo_PromoSubiekt') IS NOT NULL Begin DROP FUNCTION dbo.funkcjaemo_PromoSubiekt; End");
                        prepareSql.Add("IF  OBJECT_ID (N'funkcjaemo_PromoSubiektHurt') IS NOT NULL Begin DROP FUNCTION dbo.funkcjaemo_PromoSubiektHurt; End");

                        List<string> sql = new List<string>();
                        // Returns at most one row: the highest discount among promotions with
                        // status 1 and the flag column set, valid today, for price level @poziom,
                        // that target either item group @grupa or item @produkt. A missing end
                        // date is reported as one year from now. Style 126 cut to ten characters
                        // yields the yyyy-mm-dd date part, so the window is compared against
                        // today's date.
                        sql.Add(@"create FUNCTION [dbo].[funkcjaemo_PromoSubiektHurt] ( @produkt int, @grupa int, @poziom int, @cena decimal(15,2)) RETURNS TABLE AS RETURN 
 ( Select TOP 1 * from 
 ( 
 Select r.Wartosc as RabatH, pc.PoziomyCen_Id as PoziomH,  
 ISNULL(po.HarmonogramWaznosci_DataKoncowa, DATEADD(year, 1, GETDATE())) as 'Data promocji hurt', 
 '' as FlagaPromoH, 
 '' as PromoFlagaWartoscH  
 from ModelDanychContainer.Promocje p 
 INNER JOIN[ModelDanychContainer].[ParametryKryteriumOkresuObowiazywania] po on(po.Id = p.Id)
 INNER JOIN[ModelDanychContainer].[ParametrKryteriumPoziomuCenPoziomCen] pc on(pc.ParametryKryteriumPoziomuCen_Id = p.Id and pc.PoziomyCen_Id=@poziom)
 INNER JOIN[ModelDanychContainer].[ParametrKryteriumWyboruAsortymentuGrupaAsortymentu] g on(g.ParametryKryteriumWyboruAsortymentu_Id = p.Id and g.Grupy_Id = @grupa)
 INNER JOIN[ModelDanychContainer].[WartosciRabatProcentowy] r on(r.WartoscPromocji_Id = p.Id)
 Where p.[Status] = 1 and p.[PromocjaDlaVendero] = 1 
 and (po.HarmonogramWaznosci_DataPoczatkowa is null or po.HarmonogramWaznosci_DataPoczatkowa <= CONVERT(char(10), GetDate(), 126))
 and (po.HarmonogramWaznosci_DataKoncowa is null or po.HarmonogramWaznosci_DataKoncowa >= CONVERT(char(10), GetDate(), 126))	 
 
 UNION 

 Select r.Wartosc as RabatH, pc.PoziomyCen_Id as PoziomH,  
 ISNULL(po.HarmonogramWaznosci_DataKoncowa, DATEADD(year, 1, GETDATE())) as 'Data promocji hurt', 
 '' as FlagaPromoH, 
 '' as PromoFlagaWartoscH  
 from ModelDanychContainer.Promocje p 
 INNER JOIN[ModelDanychContainer].[ParametryKryteriumOkresuObowiazywania] po on (po.Id = p.Id)
 INNER JOIN[ModelDanychContainer].[ParametrKryteriumPoziomuCenPoziomCen] pc on (pc.ParametryKryteriumPoziomuCen_Id = p.Id and pc.PoziomyCen_Id=@poziom)
 INNER JOIN[ModelDanychContainer].[ParametrKryteriumWyboruAsortymentuAsortyment] t on (t.ParametryKryteriumWyboruAsortymentu_Id = p.Id and t.Asortymenty_Id = @produkt)
 INNER JOIN[ModelDanychContainer].[WartosciRabatProcentowy] r on(r.WartoscPromocji_Id = p.Id)
 Where p.[Status] = 1 and p.[PromocjaDlaVendero] = 1 
 and (po.HarmonogramWaznosci_DataPoczatkowa is null or po.HarmonogramWaznosci_DataPoczatkowa <= CONVERT(char(10), GetDate(), 126))
 and (po.HarmonogramWaznosci_DataKoncowa is null or po.HarmonogramWaznosci_DataKoncowa >= CONVERT(char(10), GetDate(), 126))
) A
Order by RabatH desc)");

                        // Same selection as the ...Hurt function, but its columns are named
                        // without the H suffix.
                        sql.Add(@"create FUNCTION [dbo].[funkcjaemo_PromoSubiekt] ( @produkt int, @grupa int, @poziom int, @cena decimal(15,2)) RETURNS TABLE AS RETURN 
 ( Select TOP 1 * from 
 ( 
 Select r.Wartosc as Rabat, pc.PoziomyCen_Id as Poziom, 
 ISNULL(po.HarmonogramWaznosci_DataKoncowa, DATEADD(year, 1, GETDATE())) as 'Data promocji', '' as FlagaPromo, '' as PromoFlagaWartosc 
 from ModelDanychContainer.Promocje p
 INNER JOIN[ModelDanychContainer].[ParametryKryteriumOkresuObowiazywania] po on (po.Id = p.Id)
 INNER JOIN[ModelDanychContainer].[ParametrKryteriumPoziomuCenPoziomCen] pc on (pc.ParametryKryteriumPoziomuCen_Id = p.Id and pc.PoziomyCen_Id=@poziom)
 INNER JOIN[ModelDanychContainer].[ParametrKryteriumWyboruAsortymentuGrupaAsortymentu] g on (g.ParametryKryteriumWyboruAsortymentu_Id = p.Id and g.Grupy_Id = @grupa)
 INNER JOIN[ModelDanychContainer].[WartosciRabatProcentowy] r on(r.WartoscPromocji_Id = p.Id)
 Where p.[Status] = 1 and p.[PromocjaDlaVendero] = 1 
 and (po.HarmonogramWaznosci_DataPoczatkowa is null or po.HarmonogramWaznosci_DataPoczatkowa <= CONVERT(char(10), GetDate(), 126))
 and (po.HarmonogramWaznosci_DataKoncowa is null or po.HarmonogramWaznosci_DataKoncowa >= CONVERT(char(10), GetDate(), 126))

 UNION 

 Select r.Wartosc as Rabat, pc.PoziomyCen_Id as Poziom, 
 ISNULL(po.HarmonogramWaznosci_DataKoncowa, DATEADD(year, 1, GETDATE())) as 'Data promocji', '' as FlagaPromo, '' as PromoFlagaWartosc 
 from ModelDanychContainer.Promocje p 
 INNER JOIN[ModelDanychContainer].[ParametryKryteriumOkresuObowiazywania] po on (po.Id = p.Id)
 INNER JOIN[ModelDanychContainer].[ParametrKryteriumPoziomuCenPoziomCen] pc on (pc.ParametryKryteriumPoziomuCen_Id = p.Id and pc.PoziomyCen_Id=@poziom)
 INNER JOIN[ModelDanychContainer].[ParametrKryteriumWyboruAsortymentuAsortyment] t on(t.ParametryKryteriumWyboruAsortymentu_Id = p.Id and t.Asortymenty_Id = @produkt)
 INNER JOIN[ModelDanychContainer].[WartosciRabatProcentowy] r on(r.WartoscPromocji_Id = p.Id)
 Where p.[Status] = 1 and p.[PromocjaDlaVendero] = 1 
 and (po.HarmonogramWaznosci_DataPoczatkowa is null or po.HarmonogramWaznosci_DataPoczatkowa <= CONVERT(char(10), GetDate(), 126))
 and (po.HarmonogramWaznosci_DataKoncowa is null or po.HarmonogramWaznosci_DataKoncowa >= CONVERT(char(10), GetDate(), 126))
) A
Order by Rabat desc)");

                        try
                        {
                            foreach (string p in prepareSql)
                            {
                                db.Database.ExecuteSqlCommand(p);
                            }
                            foreach (string s in sql)
                            {
                                // Statements containing "CREATE TRIGGER" are skipped when
                                // CzyTrigery is true; the check is case-sensitive.
                                if (CzyTrigery && s.Contains("CREATE TRIGGER"))
                                    continue;

                                db.Database.ExecuteSqlCommand(s);
                            }
                            // If Complete is not reached, disposing the scope rolls back
                            // everything executed inside it.
                            transaction.Complete();
                        }
                        catch (Exception e1)
                        {
                            // The scope is disposed without Complete, so the drops executed before
                            // the failure are undone.
                            ErrMsg = $"Błąd przy wykonywaniu zapytań w procedure INarzędzia. Opis: {e1.Message}";
                            Result = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches failures from creating the context or the transaction scope, which lie
                // outside the inner try.
                ErrMsg = $"Błąd przy wykonywaniu zapytań w procedure INarzędzia. Opis: {e.Message}";
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Checks whether the current Windows user is in the Administrator role.
        /// </summary>
        /// <returns>true if the user is an administrator, otherwise, false.</returns>
        private bool IsUserAdministrator()
        {
            try
            {
                var wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                return wp.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException ex)
            {
                // Any failure to read the identity counts as not being an administrator, which
                // makes Wykonaj stop.
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Maps AppEmo to the process name that Wykonaj counts. Any other value, null included,
        /// falls back to the same name as "s2s".
        /// </summary>
        private string GetAppNameProcess(string appEmo)
        {
            switch (appEmo)
            {
                case "s2s":
                    return "subiekt2sklep";
                case "Action2sGT":
                    return "a2sGT";
                default:
                    return "subiekt2sklep";
            }
        }

        /// <summary>
        /// Calls to this method are compiled only when the DEBUG symbol is defined, so in other
        /// builds isDebugging stays false through this path.
        /// </summary>
        [Conditional("DEBUG")] // https://learn.microsoft.com/en-us/dotnet/api/system.diagnostics.conditionalattribute?view=net-8.0
        private void CheckIsDebug()
        {
            isDebugging = true;
        }

        /// <summary>
        /// When true, Wykonaj skips both the administrator check and the single-instance check.
        /// </summary>
        private bool isDebugging = false;

        public bool Wykonaj(Dane d)
        {
            // ErrMsg is reset so that text from an earlier run does not carry over.
            ErrMsg = string.Empty;
            bool Result = true;
            try
            {
                string zalKopiowanie = string.Empty;
                string nexoInstalationFolder = string.Empty;

                bool isAdmin = IsUserAdministrator();
                // More than one running process with the mapped name makes Wykonaj return false
                // with a message asking to close the instances. The administrator check is tested
                // first.
                var lstPro = Process.GetProcessesByName(GetAppNameProcess(AppEmo)).ToList();
                if (!isAdmin && !isDebugging)
                {
                    ErrMsg = $"Aplikacja została uruchomiona bez uprawnień Administratora. Nie jest możliwe zaktualizowanie bibliotek Nexo!{Environment.NewLine}Proszę uruchomić program z uprawnieniami Administratora.";
                    Result = false;
                    return Result;
                }
                else if(lstPro != null && lstPro.Count > 1 && !isDebugging)
                {
                    ErrMsg = $"Aplikacja została uruchomiona kilkukrotnie w związku z tym nie będzie możliwe zaktualizowanie bibliotek Nexo!{Environment.NewLine}Prosimy o zamknięcie wszystkich wystąpień aplikacji.";
                    Result = false;
                    return Result;
                }

                // Without a deployment folder name from the database, nothing is copied and
                // AddPromo is not called.
                if (GetNexoPath(out nexoInstalationFolder, ConnStr))
                {
                    string nexoFolder = string.Empty;                    
                    string registryPath64Client = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\InsERT\Insert nexo";
                    string registryPath32Server = @"HKEY_LOCAL_MACHINE\SOFTWARE\InsERT\Insert nexo";
                    string nazwaWartosci = "DeploymentsDirectory";
                    string defaultValue = string.Empty;

                    // The key without WOW6432Node is read first, then the WOW6432Node key.
                    // Registry.GetValue returns null for a missing key and the empty default for a
                    // missing value, and IsNullOrEmpty treats both as absent.
                    string localInsertConfigurationDirectory = (string)Registry.GetValue(registryPath32Server, nazwaWartosci, defaultValue);
                    if (string.IsNullOrEmpty(localInsertConfigurationDirectory))
                    {
                        localInsertConfigurationDirectory = (string)Registry.GetValue(registryPath64Client, nazwaWartosci, defaultValue);
                    }

                    if (!string.IsNullOrEmpty(localInsertConfigurationDirectory))
                    {
                        nexoFolder = $"{localInsertConfigurationDirectory}\\Nexo\\{nexoInstalationFolder}\\Binaries";
                    }
                    else
                    {
                        nexoFolder = $"{Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)}\\InsERT\\Deployments\\Nexo\\{nexoInstalationFolder}\\Binaries";
                    }

                    // Files are copied into the folder that holds the running assembly.
                    string nexoEndUsserFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    DirectoryInfo di_nexoFolder = new DirectoryInfo(nexoFolder);
                    DirectoryInfo di_nexoEUFolder = new DirectoryInfo(nexoEndUsserFolder);

                    //kopiowanie folderów XAMLFiles i XSDFiles
                    var dirList = di_nexoFolder.GetDirectories().Where(a => a.Name.Contains("x86") || a.Name.Contains("x64") || a.Name.Contains("XAMLFiles") || a.Name.Contains("XSDFiles"));
                    // Folder names are matched by substring, and x86 and x64 folders are also
                    // taken. Only files directly inside each matched folder are copied, not deeper
                    // levels. An error in this loop is not caught per file, so it ends Wykonaj
                    // through the outer catch.
                    foreach (var dir in dirList)
                    {
                        // Paths are mapped by replacing the source prefix. With source
                        // C:\Src\Binaries and target C:\App, C:\Src\Binaries\x64\a.dll becomes
                        // C:\App\x64\a.dll.
                        string nexoEUChildFolder = dir.FullName.Replace(nexoFolder, nexoEndUsserFolder);
                        if(!Directory.Exists(nexoEUChildFolder))
                        {
                            Directory.CreateDirectory(nexoEUChildFolder);
                        }

                        var files = dir.GetFiles();
                        foreach (var cfile in files)
                        {
                            string nexoEndUserFile = cfile.FullName.Replace(nexoFolder, nexoEndUsserFolder);

                            if(File.Exists(nexoEndUserFile))
                            {
                                // The read-only flag is cleared first, because deleting a
                                // read-only file throws.
                                var outFile = new FileInfo(nexoEndUserFile) { IsReadOnly = false };
                                outFile.Delete();
                            }

                            cfile.CopyTo(nexoEndUserFile);
                        }
                    }

                    // The filter uses substrings, so a name such as a.dll.config passes. Names
                    // listed in fileException, or containing the fixed excluded substring, are
                    // skipped.
                    var fileList = di_nexoFolder.GetFiles().Where(a => (a.Name.Contains(".dll") || a.Name.Contains(".snk") || a.Name.Contains(".config") || a.Name.Contains(".pak") || a.Name.Contains("InsERT.Mox.DataModeling.EndUser.exe")) && !fileException.Contains(a.Name) && !a.Name.Contains("Telerik"));
                    foreach (var fi in fileList)
                    {
                        try
                        {
                            // sprawdzenie w Nexo End User
                            if (di_nexoEUFolder.GetFiles().Where(a => a.Name == fi.Name).Count() == 1)
                            {
                                var file = di_nexoEUFolder.GetFiles().Where(a => a.Name == fi.Name).Single();
                                file.IsReadOnly = false;
                                file.Delete();
                            }

                            string pathToCopy = $"{di_nexoEUFolder.FullName}\\{fi.Name}";
                            if (!File.Exists(pathToCopy))
                                File.Copy(fi.FullName, pathToCopy);

                            // Each file is logged as OK or NOK with its message. A failure appends
                            // to ErrMsg but leaves Result unchanged, so Wykonaj can return true
                            // with a non-empty ErrMsg.
                            zalKopiowanie += $"{fi.Name} OK {Environment.NewLine}";
                        }
                        catch (Exception e)
                        {
                            ErrMsg += $"Błąd przy kopiowaniu pliku *{fi.Name}*.";
                            zalKopiowanie += $"{fi.Name} NOK - {e.Message} {Environment.NewLine}";
                        }

                    }

                    // The log is saved before AddPromo runs, so it exists whatever the SQL step
                    // returns.
                    SaveLog(zalKopiowanie);

                    // AddPromo assigns ErrMsg on failure, which replaces any copy errors collected
                    // above.
                    if (!AddPromo())
                    {
                        Result = false;
                    }
                }
                else
                {
                    ErrMsg = "Program nie mógł pobrać indywidualnej ścieżki do bibliotek NEXO.";
                    Result = false;
                }
            }
            catch (Exception e)
            {
                // Any uncaught failure above, including one during folder copying, ends here with
                // false.
                ErrMsg = $"Błąd przy dodawaniu blibliotek. Proszę ponownie uruchomić program jako administrator. Opis błędu : {e.Message}";
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Replaces the previous log file under the common application-data folder on every call.
        /// Any I/O error is swallowed, so logging never changes Wykonaj's result.
        /// </summary>
        private void SaveLog(string content)
        {
            try
            {
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "sample-vendor.example");
                if(!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                path = $"{path}\\dll-NEXO.txt";
                if (File.Exists(path))
                    File.Delete(path);

                File.WriteAllText(path, content);
            }
            catch
            { }
        }

        /// <summary>
        /// Static, so it needs only a connection string. It returns true only for a non-empty
        /// folder name, and any exception yields false with an empty Path, without passing on the
        /// error text.
        /// </summary>
        public static bool GetNexoPath(out string Path, string ConnStr)
        {
            bool Result = false;
            Path = string.Empty;
            try
            {
                using (modelRegistry context = new modelRegistry(ConnStr))
                {
                    // FirstOrDefault gives null when there are no rows, which leads to false. With
                    // several rows and no ORDER BY, the server's row order decides which name is
                    // used.
                    string folder = context.Database.SqlQuery<string>("select DeploymentName from [InsLauncher].[InstalledProducts]").FirstOrDefault();

                    if (!string.IsNullOrEmpty(folder))
                    {
                        Result = true;
                        Path = folder;
                    }
                }
            }
            catch (Exception e)
            {
                _ = $"Błąd przy pobieraniu ścieżki Nexo. Opis: {e.Message}";
            }
            return Result;
        }
    }
}
