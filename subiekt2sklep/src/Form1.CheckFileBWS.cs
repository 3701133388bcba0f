/*
 * Reports whether a BWS configuration exists for the given setting id. A JSON file in the
 * machine-wide application-data folder acts as a cache in front of the BSW_Configs table. When the
 * file holds entries, it is searched first and the table only on a miss; neither path rewrites the
 * file. When the file is missing, empty or deserializes to null, every table row is copied into
 * it, and the result is true if any row exists, whatever its setting id. Any exception from disk,
 * JSON or database yields false.
 */
using valroDex;
using static emoToolKit.formatki.firma_licencja;
using Newtonsoft.Json;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.RichTextEditor.UI;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
		public static bool CheckFileBWS(int Ustawienie)
		{
			// CommonApplicationData is shared by all users, so every account on the machine reads
			// and writes the same cache file.
			var localAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			var folderPath = Path.Combine(localAppDataPath, "emo/subiek2shop");
			try
			{
				if (!Directory.Exists(folderPath))
				{
					Directory.CreateDirectory(folderPath);
				}

				using (var s2s = new ralrotro(GetConnStr(ralrotroBD)))
				{
					var filePath = string.Concat(folderPath, @"/bwsconfigs.ralrotro");

					if (File.Exists(filePath))
					{
						var fileData = File.ReadAllText(filePath);
						var list = JsonConvert.DeserializeObject<List<emoToolKit.formatki.firma_licencja.BWSConfig>>(fileData);

						if (list != null && list.Count > 0)
						{
							// The file stores SettingId as text, so the int is compared through
							// ToString: 5 matches "5" but not "05".
							if (list.Where(p => p.SettingId == Ustawienie.ToString()).FirstOrDefault() != null)
							{
								return true;
							}
							else
							{
								// The table lookup compares ints directly, and a row found here is
								// not added to the file.
								if (s2s.BSW_Configs.Where(p => p.SettingId == Ustawienie).FirstOrDefault() != null)
								{
									return true;
								}
								else
								{
									return false;
								}
							}
						}
						else
						{
							// Null Debug, CmdIsAuth and UpdateOrders values become false in the
							// cached copy, and ToList runs the query once.
							var configsFromDb = s2s.BSW_Configs.Select(s => new emoToolKit.formatki.firma_licencja.BWSConfig
							{
								API = s.API,
								ApplicationSource = s.ApplicationSource,
								SettingId = s.SettingId.ToString(),
								ApplicationPath = s.ApplicationPath,
								ClientId = s.ClientId,
								ClientSecret = s.ClientSecret,
								CmdAppPwd = s.CmdAppPwd,
								CmdAppUser = s.CmdAppUser,
								CmdDatabase = s.CmdDatabase,
								CmdIsAuth = s.CmdIsAuth ?? false,
								CmdPwd = s.CmdPwd,
								CmdServer = s.CmdServer,
								CmdUser = s.CmdUser,
								Debug = s.Debug ?? false,
								Key = s.Key,
								TaxID = s.TaxID,
								UpdateOrders = s.UpdateOrders ?? false
							}).ToList();

							// When the table is empty, nothing is written, so the next call
							// queries the database again.
							if(configsFromDb.Count > 0)
							{
								File.WriteAllText(filePath, JsonConvert.SerializeObject(configsFromDb));
								return true;
							}
							else
							{
								return false;
							}
						}
					}
					else
					{
						// Same projection as above, used when no cache file exists yet.
						var list = s2s.BSW_Configs.Select(s => new emoToolKit.formatki.firma_licencja.BWSConfig
						{
							API = s.API,
							ApplicationSource = s.ApplicationSource,
							SettingId = s.SettingId.ToString(),
							ApplicationPath = s.ApplicationPath,
							ClientId = s.ClientId,
							ClientSecret = s.ClientSecret,
							CmdAppPwd = s.CmdAppPwd,
							CmdAppUser = s.CmdAppUser,
							CmdDatabase = s.CmdDatabase,
							CmdIsAuth = s.CmdIsAuth ?? false,
							CmdPwd = s.CmdPwd,
							CmdServer = s.CmdServer,
							CmdUser = s.CmdUser,
							Debug = s.Debug ?? false,
							Key = s.Key,
							TaxID = s.TaxID,
							UpdateOrders = s.UpdateOrders ?? false
						}).ToList();

						if (list.Count > 0)
						{
							File.WriteAllText(filePath, JsonConvert.SerializeObject(list));
							return true;
						}
						else
						{
							return false;
						}
					}
				}
			}
			catch (Exception)
			{
				// The caller cannot tell a failure from an absent configuration.
				return false;
			}
		}
    }
}
