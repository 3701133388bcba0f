/*
 * Runs the form's start-up and close sequence. On start it makes sure a database connection
 * exists, showing a connection dialog and a first-run setup if needed. It then picks the shop
 * settings id, syncs the main menu into a menu table keyed by hashed item names, and enables items
 * per user after a login. Helper methods open ralrotro contexts or SQL connections from
 * GetConnStr. They log failures to the event log and return fallback values instead of throwing.
 * On close, an installer path agreed to during load may be launched through the shell.
 */
using valroDex.Connection.Configuration;
using valroDex.Formatka;
using bralaVik.Helpers.New;
using emo.SharedCode.Helpers;
using subiekt2sklep.Formatki;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

namespace subiekt2sklep
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Starts the installer only when Form1_Load found a new installation and the user answered
		/// Yes. The path in uInstall is launched through the shell if the file exists. The stored
		/// path is cleared whether or not the file was found.
		/// </summary>
		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (nowaInstalacja && zgodaNaInstalacje)
			{
				sciezkaInstalacji = uInstall.Sciezka;
				if (File.Exists(sciezkaInstalacji))
				{
					Process.Start(new ProcessStartInfo
					{
						FileName = sciezkaInstalacji,
						Verb = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1696788732 ^ -1696787075),
						UseShellExecute = true
					});
				}
				uInstall.Sciezka = string.Empty;
			}
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Enables each main menu item and its drop-down items from the user's AppAccess rows,
		/// matched on the hash of the item's Name. A matching row decides through IsEnable. With no
		/// row, the item is enabled for admins and disabled for everyone else. The one excluded
		/// name in values is only made visible and is not checked. An exception is logged, and
		/// items not yet reached keep their current state.
		/// </summary>
		private void MakeMenuUser(AppUser appUser)
		{
			try
			{
				using ralrotro ralrotro = new ralrotro(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-47209503 ^ -47203721), 10));
				// Loads the user's rows into memory once, so the per-item lookups below run on the
				// list instead of querying again.
				List<AppAccess> accesses = (from x in ralrotro.AppAccesses
										where x.UserId == appUser.Id
										select x).ToList();
				string[] values = new string[1] { SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1031828811) };
				foreach (ToolStripItem menuItem in mSmain.Items)
				{
					if (!values.Contains(menuItem.Name))
					{
						string sK = emoToolKit.objekty.AB.plik.HashString(menuItem.Name);
						AppAccess appAccess = (from x in accesses
											   where x.MenuId == sK
											   select x).FirstOrDefault();
						menuItem.Enabled = appAccess != null ? appAccess.IsEnable : appUser.IsAdmin;
						// This cast requires every top-level item other than the excluded one to
						// be a ToolStripMenuItem.
						foreach (ToolStripItem dropDownItem in ((ToolStripMenuItem)menuItem).DropDownItems)
						{
							string sK2 = emoToolKit.objekty.AB.plik.HashString(dropDownItem.Name);
							AppAccess appAccess2 = (from x in accesses
													where x.MenuId == sK2
													select x).FirstOrDefault();
							dropDownItem.Enabled = appAccess2 != null ? appAccess2.IsEnable : appUser.IsAdmin;
						}
					}
					else
					{
						menuItem.Visible = true;
					}
				}
			}
			catch (Exception ex)
			{
				evLog().WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410337439), ex.Message), EventType.Error);
			}
		}

		/// <summary>
		/// Synchronises the menu table with the form's menu, identifying each item and drop-down
		/// child by the hash of its Name. Ids not yet stored are bulk-inserted with their Text as
		/// Name. Top-level items get a fixed Parent and children get their parent's hash. Stored
		/// ids get their Name refreshed from Text and are bulk-updated. Changing only an item's
		/// Text keeps its id and updates the row, while changing its Name yields a new hash and a
		/// new row.
		/// </summary>
		private void MakeMenu()
		{
			try
			{
				using ralrotro ralrotro = new ralrotro(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803486083), 10));
				List<AppMenu> newMenus = new List<AppMenu>();
				List<ViewModelAppMenuCheck> updatedMenus = new List<ViewModelAppMenuCheck>();
				// Each stored row starts with IsExist false, and the loop sets it true when a form
				// item still matches. Rows that never match are sent in neither batch.
				List<ViewModelAppMenuCheck> savedMenus = (from x in ralrotro.AppMenus
													 select new ViewModelAppMenuCheck
													 {
														 Id = x.Id,
														 IsExist = false,
														 Name = x.Name,
														 Parent = x.Parent
													 }).ToList();
				string[] values = new string[1] { SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1528168471 ^ 1528175259) };
				foreach (ToolStripItem item in mSmain.Items)
				{
					if (values.Contains(item.Name))
					{
						continue;
					}
					string sK = emoToolKit.objekty.AB.plik.HashString(item.Name);
					ViewModelAppMenuCheck viewModelAppMenuCheck = savedMenus.Where((ViewModelAppMenuCheck x) => x.Id == sK).FirstOrDefault();
					if (viewModelAppMenuCheck == null)
					{
						newMenus.Add(new AppMenu
						{
							Id = sK,
							Name = item.Text,
							Parent = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-307871380 - 617890515) ^ -925768593),
							IsNewMenu = false
						});
					}
					else
					{
						viewModelAppMenuCheck.IsExist = true;
						viewModelAppMenuCheck.Name = item.Text;
						updatedMenus.Add(viewModelAppMenuCheck);
					}
					foreach (ToolStripItem dropDownItem in ((ToolStripMenuItem)item).DropDownItems)
					{
						string sK2 = emoToolKit.objekty.AB.plik.HashString(dropDownItem.Name);
						ViewModelAppMenuCheck viewModelAppMenuCheck2 = savedMenus.Where((ViewModelAppMenuCheck x) => x.Id == sK2).FirstOrDefault();
						if (viewModelAppMenuCheck2 == null)
						{
							newMenus.Add(new AppMenu
							{
								Id = sK2,
								Name = dropDownItem.Text,
								Parent = sK,
								IsNewMenu = false
							});
						}
						else
						{
							viewModelAppMenuCheck2.IsExist = true;
							viewModelAppMenuCheck2.Name = dropDownItem.Text;
							updatedMenus.Add(viewModelAppMenuCheck2);
						}
					}
				}
				// The count checks skip the bulk calls when there is nothing to insert or update.
				if (newMenus.Count > 0)
				{
					ralrotro.BulkInsert(newMenus);
				}
				if (updatedMenus.Count > 0)
				{
					ralrotro.BulkUpdate(updatedMenus.Select((ViewModelAppMenuCheck x) => x));
				}
			}
			catch (Exception ex)
			{
				evLog().WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1203989195 ^ -1203990631), ex.Message), EventType.Error);
			}
		}

		/// <summary>
		/// Returns the first AppUser whose UserName and Pwd both equal the given values. It returns
		/// null when nothing matches or when the query throws, and the exception is logged.
		/// </summary>
		private AppUser GetLogin(string user, string pwd)
		{
			AppUser appUser = null;
			try
			{
				using ralrotro context = new ralrotro(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-319841380 ^ -319847926), 10));
				AppUser appUser2 = (from x in context.AppUsers
									where x.UserName == user && x.Pwd == pwd
									select x).FirstOrDefault();
				if (appUser2 != null)
				{
					appUser = appUser2;
				}
			}
			catch (Exception ex)
			{
				evLog().WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(589082374 ^ -861085241 ^ -273656771), ex.Message), EventType.Error);
			}
			return appUser;
		}

		/// <summary>
		/// Calls to this method are removed from builds without the DEBUG symbol, so only DEBUG
		/// builds set isDebugging here.
		/// </summary>
		[Conditional("DEBUG")]
		private void CheckIsDebug()
		{
			isDebugging = true;
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			IDbConnectionConfigurationParameters dbConnectionConfigurationParameters = new DbConfigParameters();
			bool connectionDialogShown = false;
			// In command-line Exit mode no dialog is shown, and a missing connection falls through
			// to the error branch below.
			if (!parametryLiniiPolecen.Exit)
			{
				// The dialog is needed when no connection is known, or when the configured
				// database name or server is empty. It is skipped when sqlCmd is set.
				if (!IsConnection || dbConnectionConfigurationParameters.DatabaseName == string.Empty || dbConnectionConfigurationParameters.Server == string.Empty)
				{
					if (!sqlCmd)
					{
						connectionDialogShown = true;
						ApplicationParameters @params = new ApplicationParameters
						{
							AppName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1765373311 ^ -1765371097),
							DB = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1058333374 ^ -1058339299),
							dbMultiple = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1581932733 ^ -1581939650),
							IdUstawienia = SklepId,
							BazaEmo = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1150225528 ^ -1150227938),
							DBName = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(938135383)) ^ -938136771)
						};
						IDbConnectionConfigurationParameters dbParams = new DbConfigParametersDefault();
						IDbConnectionConfiguration parameters = new DbConnectionConfiguration(dbConnectionConfigurationParameters, dbParams, @params);
						checkPolaczenie checkPolaczenie = new checkPolaczenie(GetConnStr(10), parameters, @params);
						checkPolaczenie.ShowDialog();
						IsConnection = !checkPolaczenie.Error;
						if (IsConnection)
						{
							try
							{
								// A failed save is swallowed, so the session continues on the
								// connection the dialog just tested.
								ProtectedConnStrFile.Save(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-790160264 ^ -790166050), GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(378753358 ^ 378751192), 10), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1328130414 ^ 1328132344));
							}
							catch
							{
							}
						}
						// If the database check fails after connecting, the FirstRun form runs and
						// FirstRun records whether the check still fails. Afterwards licencje is
						// queried and any SQL it returns is run through OdpalSQL. Errors in that
						// step are logged without stopping the load.
						if (IsConnection && !SprawdzanieBazy())
						{
							valroDex.Formatka.FirstRun f = new valroDex.Formatka.FirstRun(GetConnStr(ralrotroBD, 10), ConfigurationManager.AppSettings[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-901068634 ^ -901065982)].ToString());
							f.ShowDialog();
							FirstRun = !SprawdzanieBazy();
							try
							{
								emoToolKit.objekty.licencje licencje = new emoToolKit.objekty.licencje();
								licencje.Wersja = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243617751);
								licencje.GetWebserwis2(2, 10);
								if (licencje.SQL.Length != 0)
								{
									OdpalSQL(licencje.SQL);
								}
							}
							catch (Exception ex)
							{
								evLog().WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1080738299 ^ 1080744507) + ex.Message, EventType.Error);
							}
						}
					}
				}
			}
			if (IsConnection)
			{
				mSmain.Enabled = true;
				// The shop id is reloaded when none is set or when the connection was just
				// configured in the dialog.
				if (SklepId == 0 || connectionDialogShown)
				{
					SklepId = ZaladujUstawieniaDomyslne();
					SetUstawienieId(SklepId);
				}
				// The installation question is asked only in interactive runs. Yes sets
				// zgodaNaInstalacje and closes the form, which lets Form1_FormClosed start the
				// installer. Every other outcome clears uInstall.Sciezka.
				if (!parametryLiniiPolecen.Exit && nowaInstalacja && MessageBox.Show(this, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-927900915 ^ -927906045), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -84496965), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					zgodaNaInstalacje = true;
					Close();
					return;
				}
				else
				{
					uInstall.Sciezka = string.Empty;
				}
				// In Exit mode the work goes to bWliniaPolecen, and the menu sync, login and the
				// bWersja and bWtemp workers are skipped.
				if (parametryLiniiPolecen.Exit)
				{
					bWliniaPolecen.RunWorkerAsync();
				}
				else
				{
					MakeMenu();
					if (!string.IsNullOrEmpty(parametryLiniiPolecen.EmoPwd) && !string.IsNullOrEmpty(parametryLiniiPolecen.EmoUser))
					{
						EmoUser = GetLogin(parametryLiniiPolecen.EmoUser, parametryLiniiPolecen.EmoPwd);
					}
					// Login is enforced when EnableUsers is set, except in debug sessions that
					// have no user from the command line. Command-line credentials are tried
					// first, then the fLogin dialog. A login without a user or with an
					// IdUstawienia not above 0 closes the form.
					if (EnableUsers && (!isDebugging || EmoUser != null))
					{
						if (EmoUser != null)
						{
							MakeMenuUser(EmoUser);
						}
						else
						{
							fLogin fLogin = new fLogin();
							fLogin.evLog = evLog();
							fLogin.ShowDialog();
							if (fLogin.AppUser != null && fLogin.IdUstawienia > 0)
							{
								EmoUser = fLogin.AppUser;
								MakeMenuUser(EmoUser);
								SetUstawienieId(fLogin.IdUstawienia);
							}
							else
							{
								Close();
							}
						}
					}
					SetMenu(GetProgram());
					bWersja.RunWorkerAsync();
					bWtemp.RunWorkerAsync();
				}
				// The invoice and receipt items follow the webservice type in both interactive and
				// Exit mode.
				tStMIInvoice.Visible = emoToolKit.Eksport.zamowienia.IsInvoice(uWebserwis.typWebserwisu);
				tStMIReceipts.Visible = emoToolKit.Eksport.zamowienia.IsReceipts(uWebserwis.typWebserwisu);
			}
			else
			{
				// Without a connection the failure is logged and the form closes. Command-line
				// runs also get ExitCode 2.
				evLog().WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-126236073 ^ 126232742), EventLogEntryType.Error);
				if (parametryLiniiPolecen.Exit)
				{
					parametryLiniiPolecen.ExitCode = 2;
				}
				Close();
			}
		}

		/// <summary>
		/// Runs the command up to 2000 times with a batch size of 5000 and a cutoff three days
		/// before now. It stops as soon as a run affects fewer than 5000 rows. For example, 12,300
		/// matching rows take three runs of 5000, 5000 and 2300. Returns false only when an
		/// exception was logged.
		/// </summary>
		private bool DeleteEventLogs()
		{
			bool result = true;
			try
			{
				DateTime value = DateTime.Now.AddDays(-3.0);
				using SqlConnection sqlConnection = new SqlConnection(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-790160264 ^ -790166034), 10));
				sqlConnection.Open();
				for (int i = 0; i < 2000; i++)
				{
					using SqlCommand sqlCommand = new SqlCommand(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-2024478137 + -1860145172) ^ 410339199), sqlConnection);
					// A CommandTimeout of 0 means no time limit, so a slow batch is not aborted.
					sqlCommand.CommandTimeout = 0;
					sqlCommand.Parameters.AddWithValue(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1662317388 ^ -1662316196), 5000);
					sqlCommand.Parameters.AddWithValue(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(1404554194 + 1722664170) ^ -1167749820), value);
					if (sqlCommand.ExecuteNonQuery() < 5000)
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				evLog().WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(473096285 ^ -2070245686 ^ -1733791587), ex.Message), EventLogEntryType.Error);
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Runs the tool step at most once per calendar day unless debugging. An unparsable stored
		/// date leaves result at DateTime.MinValue, which never equals today, so the step runs.
		/// Without admin rights, program 1 or 6, or debugging, the tool is skipped. In that case
		/// only program 2 records today's date. A failed Wykonaj logs ErrMsg and leaves the date
		/// unchanged, so the next call retries.
		/// </summary>
		private void Trigery()
		{
			string checkTriggery = uProdukty.CheckTriggery;
			DateTime result = DateTime.Now;
			DateTime.TryParse(checkTriggery, out result);
			bool isAdministrator = new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
			// Dates are compared as short-date strings in the current culture.
			if (result.ToShortDateString() != DateTime.Now.ToShortDateString() || isDebugging)
			{
				int program = GetProgram();
				if (!(isAdministrator || program == 1 || program == 6 || isDebugging))
				{
					if (program == 2)
					{
						uProdukty.CheckTriggery = DateTime.Now.ToShortDateString();
						uProdukty.Save();
					}
				}
				else
				{
					lormeVan.Set.Narzedzia.iNarzedzia iNarzedzia = lormeVan.Set.Fabryka.GetNarzedzia(program);
					iNarzedzia.ConnStr = GetConnStr(10);
					iNarzedzia.CzyTrigery = uProdukty.WylaczTriggery;
					iNarzedzia.AppEmo = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-290642341 ^ -290635779);
					if (!iNarzedzia.Wykonaj(new lormeVan.Set.Narzedzia.Dane
					{
						IdUstawienia = SklepId
					}))
					{
						evLog().WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803486321) + iNarzedzia.ErrMsg, EventLogEntryType.Error);
					}
					else
					{
						uProdukty.CheckTriggery = DateTime.Now.ToShortDateString();
						uProdukty.Save();
					}
				}
			}
		}

		/// <summary>
		/// Returns true only when the first value of the parameterised scalar query is above 0. An
		/// empty result gives 0 through FirstOrDefault, and a failure is logged; both return false.
		/// </summary>
		private bool SprawdzanieBazy()
		{
			bool result = false;
			try
			{
				using ralrotro ralrotro = new ralrotro(GetConnStr(ralrotroBD, 10));
				if (ralrotro.Database.SqlQuery<int>(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-290642341 ^ -290637587), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-514442405 ^ -1983219735 ^ 1755075876)).FirstOrDefault() > 0)
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				evLog().WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-(-1803491861)) ^ 1803486517), ex.Message), EventType.Error);
			}
			return result;
		}

		/// <summary>
		/// Sets IsConnection before checking the database. If the check passes, it tries the
		/// default shop, then the first shop. If neither is found (both below 1), it adds a service
		/// with id 0 and an empty string and reads the first shop again. A failed check sets
		/// FirstRun and returns 0. An exception returns -1 and clears IsConnection.
		/// </summary>
		private int ZaladujUstawieniaDomyslne()
		{
			int result = 0;
			try
			{
				IsConnection = true;
				if (SprawdzanieBazy())
				{
					result = emoToolKit.ERP.baza.sklepy.GetDefault(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(47084210 ^ 47082276), 10));
					if (result < 1)
					{
						result = emoToolKit.ERP.baza.sklepy.GetFirst(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~1977600581 ^ -1977603028), 10));
					}
					if (result < 1)
					{
						emoToolKit.ERP.baza.sklepy.DodajSerwis(0, string.Empty, GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-408802824 << 6 ^ -393582698), 10));
						result = emoToolKit.ERP.baza.sklepy.GetFirst(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(665895765 ^ 665901763), 10));
					}
				}
				else
				{
					FirstRun = true;
				}
			}
			catch (Exception ex)
			{
				result = -1;
				IsConnection = false;
				evLog().WriteEntry(string.Format(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1765373311 ^ -1765370371), ex.Message), EventType.Error);
			}
			return result;
		}

		/// <summary>
		/// Returns true when AppUsers has at least one row. It returns false when the table is
		/// empty or the query fails.
		/// </summary>
		private bool CheckEnabledUser()
		{
			bool result = false;
			try
			{
				using ralrotro ralrotro = new ralrotro(GetConnStr(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-533091536 ^ -533089626), 10));
				if ((from x in ralrotro.AppUsers
					 select x).Count() > 0)
				{
					result = true;
				}
			}
			catch (Exception ex)
			{
				evLog().WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1284254207 ^ -1284257303) + ex.Message, EventType.Error);
			}
			return result;
		}
	}
}
