/*
 * Main window of the program, holding process-wide state in static fields (store id, current user,
 * BSW state and document type) and per-store settings helpers in instance fields. Connection
 * strings come from DbConfigParameters through BuildConnectionString, and every helper is created
 * with the same connection string, application name and SklepId. Switching stores goes through
 * SetUstawienieId, which rebuilds the helpers in OdpalUstawienia, then refreshes the web-service
 * token and rechecks the license. Methods such as evLog, checkWebConnection and CheckLicense read
 * these helper fields, so they depend on OdpalUstawienia having run for the current store.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using bralaVik.Rejestry.Helpers;
using emoToolKit.objekty;
using subiekt2sklep.model;
using subiekt2sklep.Properties;
using Telerik.WinControls.UI;

namespace subiekt2sklep
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Public flag that other code can set or read.
		/// </summary>
		public bool IsCheckFileBWS;

		/// <summary>
		/// Backing field for StateBSW; static, so one value is shared by all Form1 instances.
		/// </summary>
		private static string state;

		/// <summary>
		/// Backing field for TypeBSWDoc, also shared process-wide.
		/// </summary>
		private static int typeBSWDoc;

		/// <summary>
		/// Backing field for EmoUser.
		/// </summary>
		private static AppUser eu;

		/// <summary>
		/// Filled by SetUstawienieId from CheckLicense().IsLicense, so it reflects the store
		/// selected most recently.
		/// </summary>
		private bool IsLicense;

		/// <summary>
		/// Recomputed by OdpalUstawienia through CheckEnabledUser each time the helpers are
		/// rebuilt.
		/// </summary>
		public bool EnableUsers;

		private bool sqlCmd;

		private string wersja;

		private string MyVersion;

		private bool czyNowa;

		public static bool FirstRun;

		private string errMsg;

		private bool nowaInstalacja;

		private bool zgodaNaInstalacje;

		private string sciezkaInstalacji;

		/// <summary>
		/// Backing field for SklepId. Its value is passed as the store id to every settings helper,
		/// to the event log and to the license checks, so it must be set before OdpalUstawienia
		/// runs.
		/// </summary>
		private static int sklepId;

		public static string GUID;

		/// <summary>
		/// Read by the constructor: the install path is copied only when this is true.
		/// </summary>
		private static bool IsConnection;

		/// <summary>
		/// Per-store settings helpers. OdpalUstawienia replaces all of them together, so they
		/// always belong to the same SklepId once it has run.
		/// </summary>
		internal bralaVik.Rejestry.Helpers.SMTP uSMTP;

		internal bralaVik.Rejestry.Helpers.SMS uSMS;

		internal bralaVik.Rejestry.Helpers.DB uDB;

		internal bralaVik.Rejestry.Helpers.MySQL uMySQL;

		internal bralaVik.Rejestry.Helpers.Delivery uDelivery;

		internal bralaVik.Rejestry.Helpers.Obrazki uObrazki;

		internal bralaVik.Rejestry.Helpers.Produkty uProdukty;

		internal bralaVik.Rejestry.Helpers.Install uInstall;

		internal bralaVik.Rejestry.Helpers.Allegro uAllegro;

		internal bralaVik.Rejestry.Helpers.FTP uFTP;

		/// <summary>
		/// Display name of the selected store, looked up in SetUstawienieId and passed on to the
		/// command-line parameters.
		/// </summary>
		private string SklepKonfiguracja;

		/// <summary>
		/// Filled by OdpalUstawienia through SetMyPlaces for the current store; starts as an empty
		/// list so it is never null before the first load.
		/// </summary>
		private List<MarketPlace> MyPlaces;

		private List<Shipping> MyShippings;

		/// <summary>
		/// Used by GetTokenRefresh, checkWebConnection and CheckLicense. CheckLicense writes the
		/// downloaded service address into it and saves it.
		/// </summary>
		private bralaVik.Rejestry.Helpers.Webserwis uWebserwis;

		private bralaVik.Rejestry.Helpers.Licencja uLicencja;

		/// <summary>
		/// Created in the constructor with a 4000 ms interval (4 seconds) and a Tick handler. The
		/// constructor does not start it.
		/// </summary>
		private global::System.Windows.Forms.Timer hoverTimer;

		private bool hoverModeTriggered;

		private global::System.Windows.Forms.ToolStripMenuItem hoverItem;

		/// <summary>
		/// Starts as OpenDocument.Orders in the constructor.
		/// </summary>
		private Form1.OpenDocument _openDocument;

		private bool isDebugging;

		private global::System.ComponentModel.IContainer components;

		private global::System.Windows.Forms.MenuStrip mSmain;

		private global::System.Windows.Forms.ToolStripMenuItem sklepToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem połaczenieToolStripMenuItem1;

		private global::System.Windows.Forms.ToolStripMenuItem zamówieniaToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem klienciToolStripMenuItem1;

		private global::System.Windows.Forms.ToolStripMenuItem fTPToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem kategoriaToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem oProgramieToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem licencjaToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem wersjaToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem oFirmieToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem zdjęciaToolStripMenuItem;

		private global::System.Windows.Forms.NotifyIcon nIschowaj;

		private global::System.ComponentModel.BackgroundWorker bWersja;

		private global::System.Windows.Forms.ToolStripMenuItem UstawieniaToolStripMenuItem1;

		private global::System.Windows.Forms.ToolStripMenuItem instalacjaToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem webserwisToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem produktyToolStripMenuItem2;

		private global::System.Windows.Forms.ToolStripMenuItem subiektToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem połaczenieToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem produktyToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem statusyToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem klienciToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem stanMagazynowyToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem fakturyIZamówieniaToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem płatToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem produktyStanyMagazynoweToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem listyPrzewozoweToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem grupyVsKategorieToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem flagiWłasneStatusyToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIcechy;

		private global::System.Windows.Forms.ToolStripMenuItem błedyToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem parametryToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem gradacjaCenToolStripMenuItem;

		private global::System.ComponentModel.BackgroundWorker bWliniaPolecen;

		private global::System.Windows.Forms.ToolStripMenuItem aukcjeToolStripMenuItem;

		private global::System.ComponentModel.BackgroundWorker bWtemp;

		private global::System.Windows.Forms.ToolStripMenuItem zdjęciaToolStripMenuItem1;

		private global::System.Windows.Forms.ToolStripMenuItem archiwizacjaDanychToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem kopiaBazyDanychToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem odtworzenieBazyDanychToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem proWersjaTSMI;

		private global::System.Windows.Forms.ToolStripMenuItem kompaktowanieBazyDanychToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem WirtualneStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem zamówieniaDlaDostawcówToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem paczkiToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIShippingOrders;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIShippingTemplates;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIShippingSettings;

		private global::System.Windows.Forms.ToolStripMenuItem cecheSklepTSMI;

		private global::System.Windows.Forms.ToolStripMenuItem produktyDoKategoriiToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem pomocToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem powiazaneToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem grupujParametryToolStripMenuItem;

		public global::System.Windows.Forms.ToolStripMenuItem tStMIReceipts;

		public global::System.Windows.Forms.ToolStripMenuItem tStMIInvoice;

		private global::System.Windows.Forms.ToolStripMenuItem modułyToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem fakturyIParagonToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem allegroToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiConfig;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiMaps;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiPairing;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiProductsCategories;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiOrders;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiVirtualProducts;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiPairedAuctions;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiTransactions;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiDescriptions;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiAuctions;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiSendWithERP;

		private global::System.Windows.Forms.ToolStripMenuItem tSMITaskManager;

		private global::System.Windows.Forms.ToolStripMenuItem b2BToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem bWSToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIHistoryDoc;

		private global::System.Windows.Forms.ToolStripMenuItem historiaZamówieńToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIBlock;

		private global::System.Windows.Forms.ToolStripMenuItem spakujToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiSendWithAllegro;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIShippingList;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIShippingWaybills;

		private global::System.Windows.Forms.ToolStripMenuItem kolejkaToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem uruchomioneInstancjeToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem sesjeProgramuToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem statusyZamówieńToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem TSMIAukcjeCeny;

		private global::System.Windows.Forms.ToolStripMenuItem TSMIAukcjeStan;

		private global::System.Windows.Forms.ToolStripMenuItem TSMIAukcjeDokladna;

		private global::System.Windows.Forms.ToolStripMenuItem TSMIAukcjePrzyrostowa;

		private global::System.Windows.Forms.ToolStripMenuItem TSMIAukcjeSprawdz;

		private global::System.Windows.Forms.ToolStripMenuItem TSMIAukcjeWznow;

		private global::System.Windows.Forms.ToolStripMenuItem TSMIAukcjePorownaj;

		private global::System.Windows.Forms.ToolStripMenuItem TSMIAukcjeProduktyzacja;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiDocuments;

		private global::System.Windows.Forms.ToolStripMenuItem automatToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem autoToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem etykietyToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem sklepowyCacheToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem informacjaOProduktachWSklepirToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem sklepToolStripMenuItem1;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIMarketPlace;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIMarketPlaceAccount;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIMarketPlaceConnection;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIMarketPlaceOrder;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIMarketPlaceProducts;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIMarketPlaceConfig;

		private global::System.Windows.Forms.ToolStripMenuItem tSMITShippingAccount;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiWayBills;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIShippingWaybillStates;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIShippingFlags;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIMarketPlaceWayBills;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiMySettings;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiMyChangePwd;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiMyUser;

		private global::System.Windows.Forms.ToolStripMenuItem tsmiRemoveAddresses;

		private global::System.Windows.Forms.ToolStripMenuItem zapytaniaDoStronySklepuToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem tSMIMarketPlaceDocs;

		private global::System.Windows.Forms.ToolStripMenuItem narzędziaToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem poprawKontrahentówToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem odświeżDaneToolStripMenuItem;

		private global::System.Windows.Forms.ToolStripMenuItem usuńUstawieniaGridówToolStripMenuItem;

		private RadWaitingBar rWaitingBar;

		private DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;

		private global::System.Windows.Forms.ToolStripMenuItem wieleBazToolStripMenuItem;

		/// <summary>
		/// Static wrapper over state, readable from anywhere without a Form1 reference.
		/// </summary>
		public static string StateBSW
            {
			get
                {
				return Form1.state;
            }
			set
                {
				Form1.state = value;
            }
            }

		public static int TypeBSWDoc
            {
			get
                {
				return Form1.typeBSWDoc;
            }
			set
                {
				Form1.typeBSWDoc = value;
            }
            }

		public static AppUser EmoUser
            {
			get
                {
				return Form1.eu;
            }
			set
                {
				Form1.eu = value;
            }
            }

		/// <summary>
		/// Current store id. Setting it alone does not reload the helpers; SetUstawienieId does
		/// that.
		/// </summary>
		public static int SklepId
            {
			get
                {
				return Form1.sklepId;
            }
			set
                {
				Form1.sklepId = value;
            }
            }

		/// <summary>
		/// Builds a Licencja helper for the given rejestry value, using the current SklepId and a
		/// 10-second connect timeout.
		/// </summary>
		internal static Licencja uLicencjaModule(string rejestry)
            {
			return new Licencja(Form1.GetConnStr(ralrotroBD, 10), "LMMQMHKUHVSVONZZ", Form1.SklepId, rejestry);
            }

		/// <summary>
		/// Until OdpalUstawienia has created uProdukty, both logging flags passed to EventLogHelper
		/// are true. Afterwards they follow uProdukty.errSystem and uProdukty.errDB for the current
		/// store.
		/// </summary>
		internal bralaVik.Helpers.EventLogHelper evLog()
        {
			if(uProdukty != null)
                {
				return new bralaVik.Helpers.EventLogHelper(Form1.GetConnStr(ralrotroBD, 10), Form1.SklepId, "LMMQMHKUHVSVONZZ", uProdukty.errSystem, uProdukty.errDB);
            }
			return new bralaVik.Helpers.EventLogHelper(Form1.GetConnStr(ralrotroBD, 10), Form1.SklepId, "LMMQMHKUHVSVONZZ", true, true);
        }

		/// <summary>
		/// Unlike evLog, this needs no instance and passes true for both flags in every case.
		/// </summary>
		internal static bralaVik.Helpers.EventLogHelper evLogStatic()
        {
			return new bralaVik.Helpers.EventLogHelper(Form1.GetConnStr(ralrotroBD, 10), Form1.SklepId, "LMMQMHKUHVSVONZZ", true, true);
        }

		/// <summary>
		/// Program code 2 hides price gradation, clients, the pro-version item, payments and the
		/// second pictures item. Any other value makes them visible, together with the waybills
		/// item.
		/// </summary>
		private void SetMenu(int program)
        {
			if(program == 2)
			{
				this.gradacjaCenToolStripMenuItem.Visible = false;
				this.fakturyIZamówieniaToolStripMenuItem.Visible = true;
				this.flagiWłasneStatusyToolStripMenuItem.Visible = true;
				this.klienciToolStripMenuItem.Visible = false;
				this.proWersjaTSMI.Visible = false;
				this.płatToolStripMenuItem.Visible = false;
				this.zdjęciaToolStripMenuItem1.Visible = false;
			}
			else
			{
				this.gradacjaCenToolStripMenuItem.Visible = true;
				this.fakturyIZamówieniaToolStripMenuItem.Visible = true;
				this.flagiWłasneStatusyToolStripMenuItem.Visible = true;
				this.klienciToolStripMenuItem.Visible = true;
				this.listyPrzewozoweToolStripMenuItem.Visible = true;
				this.proWersjaTSMI.Visible = true;
				this.płatToolStripMenuItem.Visible = true;
				this.zdjęciaToolStripMenuItem1.Visible = true;
			}
        }

		/// <summary>
		/// Uses the default database choice of GetConnStr: the second database name if one is
		/// configured, otherwise the main one, with a 10-second timeout.
		/// </summary>
		public static int GetProgram()
        {
			return lormeVan.Get.Fabryka.GetProgram(Form1.GetConnStr(10));
        }

		/// <summary>
		/// Order matters here. SklepId is set first, because OdpalUstawienia creates every helper
		/// with it. GetTokenRefresh and CheckLicense come after OdpalUstawienia because they read
		/// uWebserwis and uLicencja.
		/// </summary>
		public void SetUstawienieId(int _sklepID)
        {
			Form1.SklepId = _sklepID;
			emoToolKit.objekty.rejestry.Reload = true;
			// For an id of zero or less, the name lookup and event-log id are skipped, but the
			// helpers are still rebuilt for that id.
			if(Form1.SklepId > 0)
			{
				emoToolKit.objekty.EventLog.IdUstawienia = _sklepID;
				this.SklepKonfiguracja = emoToolKit.ERP.baza.sklepy.GetName(Form1.SklepId, Form1.GetConnStr(ralrotroBD, 10));
				Form1.parametryLiniiPolecen.Ustawienie = this.SklepKonfiguracja;
            }
			this.OdpalUstawienia();
			this.GetTokenRefresh();
			this.IsLicense = this.CheckLicense().IsLicense;
        }

		/// <summary>
		/// Runs checkWebConnection only when the engine reports that a token refresh is needed for
		/// the configured web-service type. The bool it returns is not kept.
		/// </summary>
		public void GetTokenRefresh()
        {
			if(emoToolKit.Eksport.getEngine.GetTokenRefresh(this.uWebserwis.typWebserwisu))
			{
				this.checkWebConnection();
			}
		}

		/// <summary>
		/// Same database choice as BuildConnectionString with no explicit name: the second database
		/// if it is non-empty, otherwise the main one. Unlike BuildConnectionString, this can
		/// return an empty name.
		/// </summary>
		public static string GetERPDatabase()
        {
			string databaseName = string.Empty;
			DbConfigParameters dbConfigParameters = new DbConfigParameters();
			if(!string.IsNullOrEmpty(dbConfigParameters.SecondDatabaseName))
			{
				databaseName = dbConfigParameters.SecondDatabaseName;
            }
			else
			{
				databaseName = dbConfigParameters.DatabaseName;
            }
			return databaseName;
		}

		/// <summary>
		/// Needs uWebserwis, uLicencja and uProdukty, so OdpalUstawienia must run first. The event
		/// log comes from evLog, so it carries the current store's logging flags.
		/// </summary>
		public bool checkWebConnection()
		{
			return emoToolKit.objekty.checkPol2Web.Sprawdz(this.uWebserwis, this.uLicencja, Form1.SklepId, 2, true, "LMMQMHKUHVSVONZZ", this.uProdukty.CzasPostoju, this.evLog(), Form1.GetConnStr(ralrotroBD, 10), this.uProdukty.ErrorLogCmd);
		}

		/// <summary>
		/// Packs the application name, connection string, marketplace settings helper and store id
		/// into one input object and returns the library's check result.
		/// </summary>
		public bool checkAllegroConnection()
        {
			return allegro_api.Helpers.Connection.Check(new allegro_api.Helpers.Wejscie
			{
				AppName = "LMMQMHKUHVSVONZZ",
				ConnStrEmo = Form1.GetConnStr(ralrotroBD, 10),
				uAllegro = this.uAllegro,
				IdUstawienia = Form1.SklepId
			});
		}

		/// <summary>
		/// Returns an empty string whenever the main DatabaseName in the configuration is blank,
		/// even if a database name is passed in. Callers must treat an empty result as "not
		/// configured".
		/// </summary>
		public static string BuildConnectionString(int TimeOut, object DatabaseName = null)
        {
			DbConfigParameters dbConfigParameters = new DbConfigParameters();
			if(string.IsNullOrWhiteSpace(dbConfigParameters.DatabaseName))
			{
				return string.Empty;
            }
			System.Data.SqlClient.SqlConnectionStringBuilder sqlConnectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder();
			sqlConnectionStringBuilder.DataSource = dbConfigParameters.Server;
			// PersistSecurityInfo is true, so the password stays readable from the connection
			// string after the connection is opened.
			sqlConnectionStringBuilder.PersistSecurityInfo = true;
			// With no explicit name, the second database wins when set. For example, if
			// DatabaseName and SecondDatabaseName are both filled in, the catalog is the second
			// one.
			if(DatabaseName == null)
			{
				if(!string.IsNullOrEmpty(dbConfigParameters.SecondDatabaseName))
				{
					sqlConnectionStringBuilder.InitialCatalog = dbConfigParameters.SecondDatabaseName;
                }
				else
				{
					sqlConnectionStringBuilder.InitialCatalog = dbConfigParameters.DatabaseName;
                }
            }
			else
			{
				sqlConnectionStringBuilder.InitialCatalog = DatabaseName.ToString();
            }
			sqlConnectionStringBuilder.ApplicationName = "LMMQMHKUHVSVONZZ";
			// The timeout is in seconds. Callers use 10, and OdpalUstawienia uses 5.
			sqlConnectionStringBuilder.ConnectTimeout = TimeOut;
			if(dbConfigParameters.IsWindowsAuthentication)
			{
				sqlConnectionStringBuilder.IntegratedSecurity = true;
            }
			else
			{
				sqlConnectionStringBuilder.IntegratedSecurity = false;
				// The stored user name and password are kept encrypted and are decrypted here only
				// for SQL authentication. Windows authentication skips them.
				sqlConnectionStringBuilder.UserID = bralaVik.Cryptography.CryptoDES.Decrypt(dbConfigParameters.UserName);
				sqlConnectionStringBuilder.Password = bralaVik.Cryptography.CryptoDES.Decrypt(dbConfigParameters.Password);
            }
			return sqlConnectionStringBuilder.ToString();
		}

		public static string GetConnStr(int TimeOut = 10)
        {
			return Form1.BuildConnectionString(TimeOut, null);
		}

		/// <summary>
		/// The database argument is passed as an object, so a null string means the same as the
		/// overload without a database.
		/// </summary>
		public static string GetConnStr(string database, int TimeOut = 10)
        {
			return Form1.BuildConnectionString(TimeOut, database);
		}

		/// <summary>
		/// Rebuilds every per-store helper from one connection string with a 5-second timeout. Any
		/// cached helper from the previous store is replaced rather than updated.
		/// </summary>
		public void OdpalUstawienia()
        {
			string connStr = Form1.GetConnStr(ralrotroBD, 5);
			this.MyPlaces = this.SetMyPlaces(connStr, Form1.SklepId);
			this.MyShippings = this.SetMyShipping(connStr, Form1.SklepId);
			this.uWebserwis = new bralaVik.Rejestry.Helpers.Webserwis(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uLicencja = new bralaVik.Rejestry.Helpers.Licencja(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uProdukty = new bralaVik.Rejestry.Helpers.Produkty(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uAllegro = new bralaVik.Rejestry.Helpers.Allegro(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uDB = new bralaVik.Rejestry.Helpers.DB(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			// When multiple databases are enabled and a name is stored, that name is written to
			// the user settings and saved immediately, so later connection-string builds can pick
			// it up.
			if(this.uDB.dbMultiple && !string.IsNullOrEmpty(this.uDB.dbName))
			{
				Settings.Default.sqlBaza2 = this.uDB.dbName;
				Settings.Default.Save();
            }
			this.uDelivery = new bralaVik.Rejestry.Helpers.Delivery(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uInstall = new bralaVik.Rejestry.Helpers.Install(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uSMTP = new bralaVik.Rejestry.Helpers.SMTP(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uSMS = new bralaVik.Rejestry.Helpers.SMS(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uMySQL = new bralaVik.Rejestry.Helpers.MySQL(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uObrazki = new bralaVik.Rejestry.Helpers.Obrazki(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			this.uFTP = new bralaVik.Rejestry.Helpers.FTP(connStr, "LMMQMHKUHVSVONZZ", Form1.SklepId);
			// Done last, after all helpers exist, so the check runs against the freshly loaded
			// settings.
			this.EnableUsers = this.CheckEnabledUser();
		}

		public Form1()
		{
			// Strings and lists are set to empty values before InitializeComponent, so handlers
			// that fire during designer setup never see null.
			this.wersja = string.Empty;
			this.MyVersion = string.Empty;
			this.errMsg = string.Empty;
			this.sciezkaInstalacji = string.Empty;
			this.SklepKonfiguracja = string.Empty;
			this.MyPlaces = new List<MarketPlace>();
			this.MyShippings = new List<Shipping>();
			this._openDocument = OpenDocument.Orders;
			this.InitializeComponent();
			// Command-line arguments are handled before the install check below, since that check
			// reads IsConnection and uInstall.
			this.OdpalanieParametrow(Environment.GetCommandLineArgs());
			// An install path is copied only with a working connection, a loaded Install helper
			// and a non-empty stored path. In that case nowaInstalacja becomes true.
			if(Form1.IsConnection && this.uInstall != null && !string.IsNullOrEmpty(this.uInstall.Sciezka))
			{
				this.sciezkaInstalacji = this.uInstall.Sciezka;
				if(this.sciezkaInstalacji != string.Empty)
				{
					this.nowaInstalacja = true;
				}
				else
				{
					this.nowaInstalacja = false;
				}
			}
			this.hoverTimer = new global::System.Windows.Forms.Timer();
			this.hoverTimer.Interval = 4000;
			this.hoverTimer.Tick += new EventHandler(this.HoverTimer_Tick);
            }

		/// <summary>
		/// The exact formats are tried first with the invariant culture. Failing that, the current
		/// culture's general parsing is used. The first format, "dd-MM-yyyy HH:mm:ss", is the one
		/// CheckLicense and SprawdzLicencjeModule use when they save, so saved values parse on the
		/// first try.
		/// </summary>
		private static DateTime ParseLicencjaData(string s)
        {
			string[] array = new string[]
			{
				"dd-MM-yyyy HH:mm:ss",
				"dd-MM-yyyy",
				"yyyy-MM-dd HH:mm:ss.fff",
				"yyyy-MM-dd",
				"yyyy-MM-dd HH:mm:ss"
			};
			DateTime result;
			bool flag = DateTime.TryParseExact(s, array, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal, out result);
			if(flag)
			{
				return result;
			}
			bool flag2 = DateTime.TryParse(s, out result);
			if(flag2)
			{
				return result;
			}
			// The FormatException reaches the catch blocks of the two license methods, which turn
			// it into an unlicensed result.
			throw new FormatException("Nie rozpoznany format daty w licencji: " + s);
		}

		/// <summary>
		/// Uses the stored license date when it is recent enough. Otherwise it downloads a new one
		/// for soft code 2, saves it and compares again. Any exception anywhere yields IsLicense
		/// false.
		/// </summary>
		public Form1.ResultLicense CheckLicense()
        {
			Form1.ResultLicense result = new Form1.ResultLicense();
			try
			{
				bool flag = string.IsNullOrEmpty(this.uLicencja.Data);
				if(flag)
				{
					// An empty stored date becomes yesterday. Unless the required date from
					// GetDate is on or before that, the download path runs.
					this.uLicencja.Data = DateTime.Now.AddDays(-1.0).ToString("dd-MM-yyyy HH:mm:ss");
				}
				DateTime value = Form1.ParseLicencjaData(this.uLicencja.Data);
				DateTime date = emoToolKit.objekty.licencje.GetDate(2, this.uLicencja);
				// When the stored date is at or after the required one, no download happens and
				// the stored service address is returned.
				bool flag2 = value >= date;
				if(flag2)
				{
					result.IsLicense = true;
					result.Url = this.uLicencja.Webserwis;
				}
				else
				{
					emoToolKit.objekty.licencje licencje = new emoToolKit.objekty.licencje(this.uLicencja);
					licencje.User = this.uLicencja.User;
					licencje.Pwd = this.uLicencja.Pwd;
					licencje.Pobierz(2);
					// The download result is saved before the comparison, so the new date and
					// service address persist even when the license still fails.
					this.uLicencja.Data = licencje.Date.ToString("dd-MM-yyyy HH:mm:ss");
					this.uLicencja.Webserwis = licencje.WebSerwis;
					this.uWebserwis.Serwis = licencje.WebSerwis;
					this.uWebserwis.Save();
					this.uLicencja.Save();
					bool flag3 = licencje.Date >= date;
					if(flag3)
					{
						result.IsLicense = true;
						result.Url = licencje.WebSerwis;
					}
					else
					{
						result.IsLicense = false;
					}
				}
			}
			catch
			{
				result.IsLicense = false;
			}
			return result;
		}

		/// <summary>
		/// Same pattern as CheckLicense, but for a given rejestry value and soft code, with
		/// stricter year rules. It is static, so it works without a form instance.
		/// </summary>
		public static Form1.ResultLicense SprawdzLicencjeModule(string rejestry, int soft)
        {
			Form1.ResultLicense result = new Form1.ResultLicense();
			try
			{
				Licencja licencja = new Licencja(Form1.GetConnStr(ralrotroBD, 10), "LMMQMHKUHVSVONZZ", Form1.SklepId, rejestry);
				// Without a stored user or password, it returns false without trying a download.
				bool flag = string.IsNullOrEmpty(licencja.User) || string.IsNullOrEmpty(licencja.Pwd);
				if(flag)
				{
					result.IsLicense = false;
				}
				else
				{
					// A missing stored date counts as a week ago. An unparsable one throws and
					// ends in the catch.
					DateTime now = DateTime.Now.AddDays(-7.0);
					bool flag2 = !string.IsNullOrEmpty(licencja.Data);
					if(flag2)
					{
						now = Form1.ParseLicencjaData(licencja.Data);
					}
					DateTime date = emoToolKit.objekty.licencje.GetDate(soft, licencja);
					// Three conditions must all hold: stored date at or after the required date,
					// stored year at least the current year, and required date in the current
					// year. For example, if GetDate returns a date from last year, this fails, and
					// the check after the download fails too, so the result is false.
					bool flag3 = now >= date && now.Year >= DateTime.Now.Year && date.Year == DateTime.Now.Year;
					if(flag3)
					{
						result.IsLicense = true;
						result.Url = licencja.Webserwis;
					}
					else
					{
						emoToolKit.objekty.licencje licencje = new emoToolKit.objekty.licencje(licencja);
						licencje.User = licencja.User;
						licencje.Pwd = licencja.Pwd;
						licencje.Pobierz(soft);
						// Saves only the Licencja helper. Unlike CheckLicense, no web-service
						// helper is updated.
						licencja.Data = licencje.Date.ToString("dd-MM-yyyy HH:mm:ss");
						licencja.Webserwis = licencje.WebSerwis;
						licencja.Save();
						bool flag4 = licencje.Date >= date && licencje.Date.Year >= DateTime.Now.Year && date.Year == DateTime.Now.Year;
						if(flag4)
						{
							result.IsLicense = true;
							result.Url = licencje.WebSerwis;
						}
						else
						{
							result.IsLicense = false;
						}
					}
				}
			}
			catch
			{
				result.IsLicense = false;
			}
			// IsLicense is false unless one of the two comparisons succeeded, and Url is set only
			// in those cases.
			return result;
		}

		private global::System.Windows.Forms.ToolStripMenuItem zamówieniaUsunięteToolStripMenuItem;
	}
}
