/*
 * Loads shop orders into a Telerik window through a background worker, gathers them into lists for
 * display and export, and records timing entries. On load the form sets up help, starts a waiting
 * bar over the panel and runs bWload, whose DoWork calls Zaladuj. Zaladuj first clears processing
 * markers for the current setting. It then either runs one load with the form's own settings when
 * MyPlaces is empty, or runs one load per marketplace and merges the results into the shared
 * fields errMsg, checkFlag, iloscZamowien, lOrders, showOrder, lPrzydzial and lERPFlags. Helper
 * methods read SKU statuses and ERP orders from the database, logging failures to evLog and
 * returning empty lists, and ChangeOfLines compares shop order lines with stored ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using bralaVik;
using bralaVik.web;
using lormeVan.Get.Query;
using lormeVan.Set.Zamowienia;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using emoToolKit.Eksport.Interface.Documents;
using Microsoft.Win32.TaskScheduler;
using System.Linq.Expressions;
using emoToolKit.Eksport.Interface.Zamowienia;
using Telerik.WinControls.Data;
using Telerik.WinControls.Primitives;
using System.Data.Entity;

namespace subiekt2sklep.Formatki;

public partial class sklep_zam : RadForm
{
	/// <summary>
	/// When this list is empty, Zaladuj runs a single load with no marketplace. Otherwise it runs
	/// one load per entry, each with Produkty and Webserwis settings built from that entry's Id.
	/// </summary>
	public List<MarketPlace> MyPlaces = new List<MarketPlace>();

	public bool IsCheckFileBWS
	{
		get;
		set;
	}

	public bool EnableModule2sklep
	{
		get;
		set;
	}

	public bool UnlockBSW
	{
		get;
		set;
	}

	public string WersjaNexo
	{
		get;
		set;
	} = string.Empty;

	/// <summary>
	/// When null, Zaladuj falls back to uProdukty.ZamowieniaZPrzed for every load.
	/// </summary>
	public int? Days;

	public bool OneOrder;

	/// <summary>
	/// A value here, or any entry in OneOrderIDs, makes Zaladuj pass ForceUpdate as true.
	/// </summary>
	public int? OneOrderID;

	public List<long> ReprocessOrderIDs = new List<long>();

	public List<int> OneOrderIDs = new List<int>();

	public List<string> OrderNumbers = new List<string>();

	public bool ZamUpdate
	{
		get;
		set;
	}

	public bool ForceUpdate
	{
		get;
		set;
	}

	public bool UpdateOrderShopStatus
	{
		get;
		set;
	}

	public bool UpdateOrderOnlyFlag
	{
		get;
		set;
	}

	public bool UpdateOrderOnlyPayment
	{
		get;
		set;
	}

	public bool UpdateOrderOnlyPackage
	{
		get;
		set;
	}

	public bool WithOutPaymentTransaction
	{
		get;
		set;
	}

	/// <summary>
	/// The constructor sets this to a fixed early default and clears ZamUpdate.
	/// </summary>
	public DateTime ZamUpdateData
	{
		get;
		set;
	}

	private List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> lERPFlags = new List<emoToolKit.Parcel.Formatki.UniversalControl.Flag>();

	public int IdProgramu;

	public int IdUstawienia;

	public static int IloscPrzetwarzanychZamowien;

	private int MaxOrders;

	public bool wTle;

	public bralaVik.Rejestry.Helpers.Produkty uProdukty
	{
		get;
		set;
	}

	public Webserwis uWebserwis
	{
		get;
		set;
	}

	public Allegro uAllegro
	{
		get;
		set;
	}

	public SMTP uSMTP
	{
		get;
		set;
	}

	public SMS uSMS
	{
		get;
		set;
	}

	public EventLogHelper evLog
	{
		get;
		set;
	}

	public bool EnableB2B;

	private readonly string ConnStrEmo;

	private readonly string ConnStr;

	public List<bralaVik.web.OrderViewModel> showOrder = new List<bralaVik.web.OrderViewModel>();

	public List<ReportViewModel> showReport = new List<ReportViewModel>();

	/// <summary>
	/// Static, so the list is shared by every instance of the form.
	/// </summary>
	public static List<SKUStatus> skuStatuses = new List<SKUStatus>();

	private string License_User = string.Empty;

	private string License_Pwd = string.Empty;

	private List<Przydzial> lPrzydzial = new List<Przydzial>();

	public List<dok> lOrders = new List<dok>();

	private string errMsg = string.Empty;

	private bool przerwij;

	private bool checkFlag;

	private string typSklepu = string.Empty;

	private int iloscZamowien;

	/// <summary>
	/// Static and appended to by AddDebug, so entries from all instances pile up in one list.
	/// </summary>
	public static List<TimeDebug> Debugs
	{
		get;
		set;
	} = new List<TimeDebug>();


	/// <summary>
	/// Running sum of the rounded seconds of each debug entry.
	/// </summary>
	private static double TotalTime;

	/// <summary>
	/// Start time against which Zaladuj's closing debug entry is measured.
	/// </summary>
	private static DateTime dtStart;

	public List<string> CurrentStates = new List<string>();

	private string zamWyroznik = string.Empty;

	private IContainer components;

	private RadPanel panel;

	private TableLayoutPanel tableLayoutPanel1;

	private RadButton butPrzerwa;

	private RadButton butExport;

	private RadGridView dGVzam;

	private ContextMenuStrip contextMenuStrip1;

	private ToolStripMenuItem zaznaczWszystkieToolStripMenuItem;

	private ToolStripMenuItem odznaczWszystkieToolStripMenuItem;

	public BackgroundWorker bWload;

	public BackgroundWorker bWexport;

	private ToolStripMenuItem sprawdźCzyZamówienieZostałoJużPobraneToolStripMenuItem;

	private DataGridViewCheckBoxColumn Import;

	private DataGridViewTextBoxColumn Id;

	private DataGridViewTextBoxColumn Numer;

	private DataGridViewTextBoxColumn Kwota;

	private DataGridViewTextBoxColumn Waluta;

	private DataGridViewTextBoxColumn Płatność;

	private DataGridViewTextBoxColumn Dostawa;

	private DataGridViewTextBoxColumn Data;

	private DataGridViewTextBoxColumn DataZamowienia;

	private DataGridViewTextBoxColumn Klient;

	private DataGridViewTextBoxColumn NIP;

	private DataGridViewTextBoxColumn Email;

	private DataGridViewCheckBoxColumn Usuń;

	private DataGridViewCheckBoxColumn Pobrano;

	private DataGridViewTextBoxColumn DataPobrania;

	private Windows8Theme windows8Theme1;

	private RadWaitingBar radWaitingBar1;

	private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;

	private ToolStripMenuItem tSMIRemoveProcessing;

	private Windows11Theme windows11Theme1;

	private Windows11DarkTheme windows11DarkTheme1;

	private ToolStripMenuItem pokażLinieZamówieniaToolStripMenuItem;

	private ToolStripMenuItem pokażAdresyZZamówieniaToolStripMenuItem;

	private ToolStripMenuItem tsmiOrderContent;

	private ToolStripMenuItem akcjeAutomatyczneToolStripMenuItem;

	/// <summary>
	/// Rounds the elapsed time to two decimals before adding it to TotalTime, so Total always
	/// equals the sum of the listed Time values. For example, with a start 1.234 s ago and a
	/// previous total of 5.00, the entry gets Time 1.23 and Total 6.23.
	/// </summary>
	public static void AddDebug(InputDebug input)
	{
		TimeSpan timeSpan = DateTime.Now - input.Start;
		double sekundy = Math.Round(timeSpan.TotalSeconds, 2);
		TotalTime += sekundy;
		Debugs.Add(new TimeDebug
		{
			Time = sekundy,
			Total = TotalTime,
			Description = input.Description
		});
	}

	/// <summary>
	/// InitializeComponent runs first so the designer controls exist before the fields are set. The
	/// user and password are kept for the license fields of each load.
	/// </summary>
	public sklep_zam(string connStr, string connStrEmo, string user, string pwd)
	{
		InitializeComponent();
		ConnStrEmo = connStrEmo;
		ConnStr = connStr;
		ZamUpdateData = new DateTime(1900, 1, 1);
		ZamUpdate = false;
		ForceUpdate = false;
		License_User = user;
		License_Pwd = pwd;
	}

	private void sklep_zam_Load(object sender, EventArgs e)
	{
		HelpProvider helpProvider = new HelpProvider
		{
			HelpNamespace = "help.chm"
		};
		helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
		helpProvider.SetHelpKeyword(this, "sklep_zam");
		// The waiting bar covers the panel and starts before the worker, so it spins for the whole
		// background load.
		radWaitingBar1.AssociatedControl = panel;
		radWaitingBar1.StartWaiting();
		bWload.RunWorkerAsync();
	}

	/// <summary>
	/// In background mode (wTle) no UI is touched: the error is only logged, and only when evLog is
	/// set. In window mode a message box is shown, export is disabled and the panel is made
	/// visible.
	/// </summary>
	private void BrakStatusu()
	{
		if (wTle)
		{
			if (evLog != null)
			{
				evLog.WriteEntry(new EventMessage("2si_skypwa", "ASPEKT").GetEventMessage(27), EventLogEntryType.Error);
			}
			return;
		}
		MessageBox.Show(this, new EventMessage("2si_skypwa", "ASPEKT").GetMessage(2), new EventMessage("2si_skypwa", "ASPEKT").GetMessageShort(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		butExport.Enabled = false;
		panel.Visible = true;
	}

	private void bWload_DoWork(object sender, DoWorkEventArgs e)
	{
		// Runs on the worker thread and hands the worker itself on, so Zaladuj can place it into
		// each load input.
		Zaladuj((BackgroundWorker)sender);
	}

	public void Zaladuj(BackgroundWorker bw)
	{
		// Processing markers for this setting are cleared before any order is loaded.
		RemoveProcessing(IdUstawienia, ConnStrEmo);
		// Loads that only update packages or only update flags skip the processing step.
		bool withOutProcessing = UpdateOrderOnlyPackage || UpdateOrderOnlyFlag;
		// The load is forced when the ForceUpdate property is set or specific order IDs are
		// requested.
		bool forceUpdate = ForceUpdate || OneOrderID.HasValue || OneOrderIDs.Count > 0;
		if (MyPlaces.Count == 0)
		{
			// Single load. The Days fallback uses the form's uProdukty, and every result field
			// replaces the previous contents outright.
			LoadResult loadResult = ZaladujZamowienia(new LoadInput
			{
				ReprocessOrderIDs = ReprocessOrderIDs,
				ERP_DB = Form1.GetERPDatabase(),
				IsCheckFileBWS = IsCheckFileBWS,
				MarketPlace = default(int?),
				Days = (Days ?? uProdukty.ZamowieniaZPrzed),
				UpdateOrderOnlyFlag = UpdateOrderOnlyFlag,
				UpdateOrderOnlyPackage = UpdateOrderOnlyPackage,
				UpdateOrderOnlyPayment = UpdateOrderOnlyPayment,
				CurrentStates = CurrentStates,
				WithOutPaymentTransaction = WithOutPaymentTransaction,
				WithOutProcessing = withOutProcessing,
				worker = bw,
				ConnStrEmo = ConnStrEmo,
				ConnStr = ConnStr,
				ErpDB = Form1.GetERPDatabase(),
				uSMS = uSMS,
				uSMTP = uSMTP,
				ForceUpdate = forceUpdate,
				IdProgramu = IdProgramu,
				IdUstawienia = IdUstawienia,
				OneOrder = OneOrder,
				OneOrderID = OneOrderID,
				OneOrderIDs = OneOrderIDs,
				OrderNumbers = OrderNumbers,
				uProdukty = uProdukty,
				uWebserwis = uWebserwis,
				ZamUpdate = ZamUpdate,
				ZamUpdateData = ZamUpdateData,
				evLog = evLog,
				License_User = License_User,
				License_Pwd = License_Pwd
			});
			errMsg = loadResult.errMsg;
			checkFlag = loadResult.checkFlag;
			iloscZamowien = loadResult.iloscZamowien;
			lOrders = loadResult.lOrders;
			showOrder = loadResult.showOrder;
			lPrzydzial = loadResult.lPrzydzial;
			lERPFlags = loadResult.lERPFlags;
		}
		else
		{
			// The accumulators are reset here because the loop below only appends to them or ORs
			// into them.
			errMsg = string.Empty;
			checkFlag = false;
			iloscZamowien = 0;
			lOrders = new List<dok>();
			showOrder = new List<bralaVik.web.OrderViewModel>();
			lPrzydzial = new List<Przydzial>();
			foreach (MarketPlace myPlace in MyPlaces)
			{
				// Each marketplace gets fresh Produkty and Webserwis objects keyed by myPlace.Id,
				// while the Days fallback still reads the form's own uProdukty.
				LoadResult placeResult = ZaladujZamowienia(new LoadInput
				{
					ReprocessOrderIDs = ReprocessOrderIDs,
					ERP_DB = Form1.GetERPDatabase(),
					MarketPlace = myPlace.Id,
					Days = (Days ?? uProdukty.ZamowieniaZPrzed),
					UpdateOrderOnlyFlag = UpdateOrderOnlyFlag,
					UpdateOrderOnlyPackage = UpdateOrderOnlyPackage,
					UpdateOrderOnlyPayment = UpdateOrderOnlyPayment,
					CurrentStates = CurrentStates,
					WithOutPaymentTransaction = WithOutPaymentTransaction,
					WithOutProcessing = withOutProcessing,
					worker = bw,
					ErpDB = Form1.GetERPDatabase(),
					ConnStrEmo = ConnStrEmo,
					ConnStr = ConnStr,
					uSMS = uSMS,
					uSMTP = uSMTP,
					ForceUpdate = forceUpdate,
					IdProgramu = IdProgramu,
					IdUstawienia = IdUstawienia,
					OneOrder = OneOrder,
					OneOrderID = OneOrderID,
					OneOrderIDs = OneOrderIDs,
					OrderNumbers = OrderNumbers,
					uProdukty = new bralaVik.Rejestry.Helpers.Produkty(Form1.GetConnStr(Form1.ralrotroBD, 10), "Produkty", IdUstawienia, myPlace.Id),
					uWebserwis = new Webserwis(Form1.GetConnStr(Form1.ralrotroBD, 10), "Webserwis", IdUstawienia, myPlace.Id),
					ZamUpdate = ZamUpdate,
					ZamUpdateData = ZamUpdateData,
					evLog = evLog,
					License_User = License_User,
					License_Pwd = License_Pwd
				});
				// Error texts are joined with no separator. checkFlag stays true once any
				// marketplace sets it.
				errMsg += placeResult.errMsg;
				if (placeResult.checkFlag)
				{
					checkFlag = true;
				}
				iloscZamowien += placeResult.iloscZamowien;
				lOrders.AddRange(placeResult.lOrders);
				showOrder.AddRange(placeResult.showOrder);
				lPrzydzial.AddRange(placeResult.lPrzydzial);
				// This is overwritten on every pass, so after the loop it holds the flags of the
				// last marketplace only.
				lERPFlags = placeResult.lERPFlags;
				// A marketplace error is logged as information, together with the marketplace
				// name, and does not stop the loop.
				if (!string.IsNullOrEmpty(placeResult.errMsg))
				{
					if (evLog != null)
					{
						evLog.WriteEntry(string.Format(new EventMessage("2si_skypwa", "ASPEKT").GetEventMessage(28), myPlace.Name, placeResult.errMsg), EventType.Informacja);
					}
				}
			}
		}
		// Elapsed time is taken from dtStart, so the entry covers everything since that start and
		// not just this method.
		AddDebug(new InputDebug
		{
			Description = "Zakończona operacja ładowania zamówień",
			Start = dtStart
		});
	}

	/// <summary>
	/// Returns the stored SKU statuses for the given shop setting, mapping a null shop id to 0. If
	/// the query throws, the error is logged and the empty list is returned, because result is only
	/// replaced after ToList succeeds.
	/// </summary>
	private List<SKUStatus> GetSKUStatus(int IdUstawienia)
	{
		List<SKUStatus> result = new List<SKUStatus>();
		try
		{
			using (subiekt2sklep.model.ralrotro ctx = new subiekt2sklep.model.ralrotro(ConnStrEmo))
			{
				result = (from x in ctx.statusy
					where x.st_Sklep == IdUstawienia
					select new SKUStatus
					{
						Id = x.st_SklepId ?? 0,
						SKU = x.st_SKU
					}).ToList();
			}
		}
		catch (Exception ex)
		{
			if (evLog != null)
			{
				evLog.WriteEntry(new EventMessage("2si_skypwa", "ASPEKT").GetEventMessage(29) + ex.Message, EventLogEntryType.Error);
			}
		}
		return result;
	}

	/// <summary>
	/// The SQL text comes from configuration under the key "GetErpOrders" for the program, and the
	/// date is its single parameter. Reading the configuration sits outside the try, so failures
	/// there propagate, while query failures are logged and give an empty list.
	/// </summary>
	public static List<ERPOrders> GetErpOrders(DateTime date, int IdProgramu, EventLogHelper evLog, string ConnStr)
	{
		List<ERPOrders> orders = new List<ERPOrders>();
		string sql = ConfigurationManager.GetWartosc(IdProgramu, "GetErpOrders");
		try
		{
			using (subiekt2sklep.model.ralrotro ctx = new subiekt2sklep.model.ralrotro(ConnStr))
			{
				orders = ctx.Database.SqlQuery<ERPOrders>(sql, date).ToList();
			}
		}
		catch (Exception ex)
		{
			if (evLog != null)
			{
				evLog.WriteEntry(new EventMessage("2si_skypwa", "ASPEKT").GetEventMessage(30) + ex.Message, EventLogEntryType.Error);
			}
		}
		return orders;
	}

	/// <summary>
	/// Returns true as soon as a shop line has no stored counterpart or differs from it in gross
	/// price or quantity. It returns false when every line matches or the list is empty. Stored
	/// lines absent from the shop list are not detected. For example, shop SKU A with quantity 2
	/// against a stored quantity of 1 gives true.
	/// </summary>
	public static bool ChangeOfLines(long id, ArrayList line, List<zamowienia_lines> docLines, string dostawa, List<subiekt2sklep.model.Delivery> SKUDostawa, string symbolDostawy = null)
	{
		bool result = false;
		foreach (dok_line item in line)
		{
			// The first stored line with exactly the same SKU is used.
			zamowienia_lines docLine = docLines.Where((zamowienia_lines x) => x.lzl_SKU == item.Symbol).FirstOrDefault();
			// A delivery line may be stored under a different SKU than the shop sends. When it has
			// no direct match and is a service whose symbol contains the delivery name, or equals
			// the delivery symbol from the settings (symbolDostawy), look up that delivery form's SKU and match on that instead.
			if (docLine == null && ((item.Symbol.Contains(dostawa) && item.CzyUsluga) || (!string.IsNullOrEmpty(symbolDostawy) && item.Symbol.ToLower() == symbolDostawy.ToLower())))
			{
				// The delivery form is matched by its exact name. If it is missing or has no SKU,
				// docLine stays null and the method reports a change.
				subiekt2sklep.model.Delivery kosztyDostawy = SKUDostawa.Where((subiekt2sklep.model.Delivery x) => x.delivery_Name == dostawa).FirstOrDefault();
				if (kosztyDostawy != null && !string.IsNullOrEmpty(kosztyDostawy.delivery_SKU))
				{
					docLine = docLines.Where((zamowienia_lines x) => x.lzl_SKU == kosztyDostawy.delivery_SKU).FirstOrDefault();
				}
			}
			if (docLine == null)
			{
				return true;
			}
			// Price and quantity are compared exactly, so any rounding difference counts as a
			// change.
			if (docLine.lzl_Price != item.CenaBrutto || docLine.lzl_Qty != item.Ilosc)
			{
				return true;
			}
			result = false;
		}
		return result;
	}
}
