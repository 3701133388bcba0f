/*
 * Exports the BSW configuration rows from the database into a JSON file, BSWconfig.BSW, in a
 * Subiekt2Sklep folder under the machine-wide application data directory. CheckFileBWS makes sure
 * the folder exists and removes any earlier file. It then reads every BSW_Configs row into
 * BWSConfig objects and writes them out. Each step is reported through the passed event log, and
 * the method returns whether a new file was written.
 */
using bralaVik.Helpers;
using System;
using System.Web.Services.Description;
using subiekt2sklep;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Data;
using System.IO;
using System.Data.Entity.Infrastructure.DependencyResolution;
using static emoToolKit.formatki.firma_licencja;
using emoToolKit.Helpers;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI.Localization;
using Newtonsoft.Json;

using subiekt2sklep.model;
using System.Linq.Expressions;
using System.Linq;
using System.ComponentModel.Design;
using System.Drawing.Design;





namespace subiekt2sklep
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true only when at least one configuration row was read and written to the file.
        /// In every other case, including exceptions, it returns false.
        /// </summary>
        public static bool CheckFileBWS(bralaVik.Helpers.EventLogHelper evLog)
        {
         

            var pathInBwsTemp = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Subiekt2Sklep");
            try
            {
                // Creating the folder first lets the later File.WriteAllText succeed on a machine
                // where the folder has never existed.
                if (!Directory.Exists(pathInBwsTemp))
                {
                    Directory.CreateDirectory(pathInBwsTemp);
                }

                using (var db = new subiekt2sklep.model.ralrotro(GetConnStr(ralrotroBD, 10)))
                {
                    string filepath = $@"{pathInBwsTemp}\BSWconfig.BSW";

                    // The old file is deleted before the database is read. If the table is empty
                    // or a later step throws, no file from an earlier run is left behind.
                    if (File.Exists(filepath) == true)
                    {
                        evLog.WriteEntry("======= DELETE EXISTING SETTING BSW IN BWS TEMP DATABASE. =======", bralaVik.Helpers.New.EventType.Warning);
                        File.Delete(filepath);
                    }
                    else
                    {
                        evLog.WriteEntry("======= NO EXISTING SETTING BSW IN BWS TEMP DATABASE. =======", bralaVik.Helpers.New.EventType.Warning);
                    }

                    // Nullable flags become false when null, and SettingId is converted to text,
                    // so every object has a value for each field.
                    var getDataSettings = db.BSW_Configs.Select(p => new BWSConfig
                    {
                        API = p.API,
                        ApplicationSource = p.ApplicationSource,
                        SettingId = p.SettingId.ToString(),
                        ApplicationPath = p.ApplicationPath,
                        ClientId = p.ClientId,
                        ClientSecret = p.ClientSecret,
                        CmdAppPwd = p.CmdAppPwd,
                        CmdAppUser = p.CmdAppUser,
                        CmdDatabase = p.CmdDatabase,
                        CmdIsAuth = p.CmdIsAuth ?? false,
                        CmdPwd = p.CmdPwd,
                        CmdServer = p.CmdServer,
                        CmdUser = p.CmdUser,
                        Debug = p.Debug ?? false,
                        Key = p.Key,
                        TaxID = p.TaxID,
                        UpdateOrders = p.UpdateOrders ?? false
                    }).ToList();


                    // With zero rows nothing is written, and the method reports failure while the
                    // file stays absent.
                    if (getDataSettings.Count > 0)
                    {
                        File.WriteAllText(filepath, JsonConvert.SerializeObject(getDataSettings));
                        evLog.WriteEntry("======= CHECK SETTING BSW IN BWS TEMP DATABASE WAS VALID.=======", bralaVik.Helpers.New.EventType.Warning);
                        return true;
                    }

                    return false;
                };

            }
            catch (Exception e)
            {
                // Failures from the directory, database, serialization or file steps are all
                // logged here as an error with the exception message.
                evLog.WriteEntry($"Issue validation setting in BWS ! {e.Message}", bralaVik.Helpers.New.EventType.Error);
                return false;
            }
        }
    }
}
