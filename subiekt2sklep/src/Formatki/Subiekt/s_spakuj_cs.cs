/*
 * Lists orders waiting to be packed in a Telerik grid, where each order row expands into its item
 * lines, and passes the chosen orders to the s_pakuj_item_cs packing dialog. The caller sets the
 * public properties and then shows the form. Load starts bWLoad: its DoWork reads shops, flags,
 * orders, waybills and items from two databases into the form's lists, and its completed handler
 * binds those lists to the grid. Packing can start from the button (ticked rows), a double-click
 * (one row) or the context menu item (all rows); each path builds the item query, opens the dialog
 * modally and reloads the list once it closes. A scanned or typed code runs bwSearch over the
 * cached items and filters the grid down to the matching orders; grid keys refresh, drop the
 * waybill filter, clear filters or reset the saved column layout.
 */
using emoToolKit.Parcel;
using emoToolKit.Parcel.Formatki;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki.Subiekt
{
	/// <summary>
	/// Public properties are read by the background load and by the packing dialogs, so they must
	/// be set before the form is shown; uDeliveryMain in particular is dereferenced without a null
	/// check.
	/// </summary>
	public class s_spakuj_cs : Telerik.WinControls.UI.RadForm
	{
		/// <summary>
		/// Only forwarded to the packing dialog.
		/// </summary>
		public string UrlAPI = String.Empty;
		/// <summary>
		/// Location source used by GetItemQuery; empty or "0" means no location, and its content
		/// selects which point_id column is added.
		/// </summary>
		public string Lokalizacja
		{
			get; set;
		}
		/// <summary>
		/// Supplies the ShowOnlyPacking, ShowImage, PackServices and NoSaveGrid switches read
		/// throughout the form.
		/// </summary>
		public bralaVik.Rejestry.Helpers.Delivery uDeliveryMain
		{
			get; set;
		}
		/// <summary>
		/// Forwarded to the packing dialog unchanged.
		/// </summary>
		public string QueryFlag
		{
			get; set;
		}
		/// <summary>
		/// When true, GetItemQuery adds the services part returned by AddShowServices.
		/// </summary>
		public bool ShowServices
		{
			get; set;
		}
		public bool DoNotPrintLabelWhenPacking
		{
			get; set;
		}
		/// <summary>
		/// Store ids whose orders are listed; the load fills an empty list with IdUstawienia, so
		/// after the first load it is never empty.
		/// </summary>
		public List<int> Settings
		{
			get; set;
		} = new List<int>();
		public string QueryDeliveryAddress
		{
			get; set;
		}
		public string ERPDB
		{
			get; set;
		}
		public int UserID
		{
			get; set;
		}
		public Guid? EmoUserID
		{
			get; set;
		}
		/// <summary>
		/// Current setting id; waybills are matched only for this setting, and it is the default
		/// store when Settings is empty.
		/// </summary>
		public int IdUstawienia
		{
			get; set;
		}
		/// <summary>
		/// Selects the program name and every configured query text (Pakowanie, FlagaAll,
		/// SposobyDostaw, PakowanieItem…).
		/// </summary>
		public int IdProgramu
		{
			get; set;
		}
		/// <summary>
		/// First parameter of the order query and the FlagaID given to the packing dialog.
		/// </summary>
		public int PackedFlagID
		{
			get; set;
		}
		public bralaVik.Helpers.EventLogHelper evLog
		{
			get; set;
		}
		public int UserFlagID
		{
			get; set;
		}
		/// <summary>
		/// Look-back period passed as the third query parameter; a load turns 0 into 7 and the
		/// property keeps 7 afterwards.
		/// </summary>
		public int Days
		{
			get; set;
		}


		/// <summary>
		/// Order ids written by bwSearch_DoWork on the worker thread and read by its completed
		/// handler on the UI thread.
		/// </summary>
		private List<int> SearchId = new List<int>();
		/// <summary>
		/// Set on the UI thread before bwSearch starts, then read by the worker.
		/// </summary>
		private string ScanCode = string.Empty;
		/// <summary>
		/// Set by F12 and cleared by F5 or Ctrl+F8; while true the ShowOnlyPacking waybill join is
		/// skipped.
		/// </summary>
		private bool isShowAll = false;
		/// <summary>
		/// Set by the layout-reset keys so FormClosed does not save the layout again.
		/// </summary>
		private bool notSaveSetting = false;
		public class ColumnVisible
		{
			public string Name { get; set; } = String.Empty;
			public bool IsVisible { get; set; }
		}
		/// <summary>
		/// Id/name pair bound as a combo data source, with Id as the value member and Name as the
		/// display member.
		/// </summary>
		public class Flag
		{
			public int Id { get; set; }
			public string Name { get; set; }
		}
		public class DescriptionOrder
		{
			public int Id { get; set; }
			public string DescriptionDocument { get; set; }
		}
		/// <summary>
		/// One order row as returned by the configured query; SqlQuery maps columns by property
		/// name, so a column named Id, DocumentId or LOrderId ends up in the same Id field.
		/// </summary>
		public class Packing
		{
			public int Id { get; set; }
			public int DocumentId { get => Id; set => Id = value; }
			public int LOrderId { get => Id; set => Id = value; }
			public bool Pack { get; set; }
			public string Number { get; set; }
			public string ExternalNumber { get; set; }
			public DateTime Date { get; set; }
			public string Email { get; set; }
			public string Phone { get; set; }
			public string DeliveryMethod { get; set; }
			public string PaymentName { get; set; }
			public string DescriptionDocument { get; set; }
			public int Flag { get; set; }
			public int Source { get; set; }
			public int? DeliveryAddressId { get; set; }
			public string DeliveryPoint { get; set; }
			public string Currency { get; set; }
			public string Customer { get; set; }
			public decimal Amount { get; set; }
			public string TaxID { get; set; }
			public int Setting { get; set; }
			/// <summary>
			/// Kept when no waybill or known carrier is found for the order.
			/// </summary>
			public string Carrier { get; set; } = "Nieznany";
			public int? CarrierId { get; set; }
		}

		private List<emoToolKit.formatki.FormVisibilityColumns.SortAndVisible> lVisibleColumns = new List<emoToolKit.formatki.FormVisibilityColumns.SortAndVisible>();
		/// <summary>
		/// Shops allowed by Settings, used as the Setting column's lookup.
		/// </summary>
		private List<subiekt2sklep.model.sklepy> lSettings = new List<subiekt2sklep.model.sklepy>();
		private List<Flag> lFlag = new List<Flag>();
		/// <summary>
		/// Grid data source; ticking Pakuj writes Pack back into these objects, which the pack
		/// actions then read.
		/// </summary>
		private List<Packing> lPacking = new List<Packing>();
		private List<Flag> lSource = new List<Flag>()
		{
			new Flag(){ Id = 0, Name = "WWW" },
			new Flag(){ Id = 1, Name = "Allegro" },
			new Flag(){ Id = 2, Name = "Rekompensaty" }
		};
		private string ConnStr = string.Empty;
		private string ConnStrEmo = string.Empty;
		/// <summary>
		/// Items of every listed order; serves the child template and the scan search.
		/// </summary>
		private List<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack> AllItems = new List<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack>();
		private string errMsg = string.Empty;
		private bool OnlyOneConnection = false;

		private System.ComponentModel.IContainer components = null;
		private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
		private System.Windows.Forms.Panel panel;
		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private Telerik.WinControls.UI.RadGridView dGVzam;
		private Telerik.WinControls.UI.RadButton butSpakuj;
		private System.ComponentModel.BackgroundWorker bWLoad;
		private Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
		private Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement dotsRingWaitingBarIndicatorElement1;
		private Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
		private Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
		private System.Windows.Forms.ContextMenuStrip cmsMain;
		private System.Windows.Forms.ToolStripMenuItem tsmiWithEan;
		private Telerik.WinControls.UI.RadLabel lbInputScan;
		private Telerik.WinControls.UI.RadTextBox txtInputScan;
		private System.ComponentModel.BackgroundWorker bwSearch;
		private Telerik.WinControls.UI.RadButton butSaveScan;

		/// <summary>
		/// ConnStr feeds the raw SQL queries (orders, flags, couriers, items), while ConnStrEmo
		/// feeds the shops, waybills and shippings sets.
		/// </summary>
		public s_spakuj_cs(string connStr, string connStrEmo, bool onlyOneConnection)
		{
			InitializeComponent();
			this.ConnStr = connStr;
			this.ConnStrEmo = connStrEmo;
			this.OnlyOneConnection = onlyOneConnection;
		}
		/// <summary>
		/// The waiting bar stays on the panel until bWLoad_RunWorkerCompleted stops it.
		/// </summary>
		private void s_spakuj_cs_Load(object sender, EventArgs e)
		{
			radWaitingBar1.AssociatedControl = panel;
			radWaitingBar1.StartWaiting();
			bWLoad.RunWorkerAsync();
		}
		/// <summary>
		/// Runs on the worker thread and only fills fields (lSettings, lFlag, lPacking, AllItems,
		/// Days, Settings); the grid is touched only in the completed handler.
		/// </summary>
		private void bWLoad_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				using (model.ralrotro em = new model.ralrotro(ConnStrEmo))
				{
					List<subiekt2sklep.model.sklepy> allSettings = new List<subiekt2sklep.model.sklepy>();
					// Name shown for Setting 0 orders.
					string programName = Przesylki.config_cs.GetProgramName(IdProgramu);
					// Id 0 stands for the program itself and is listed alongside the shops so
					// orders with Setting 0 still get a store name in the grid.
					allSettings.Add(new subiekt2sklep.model.sklepy() { s_Id = 0, s_Nazwa = programName });
					allSettings.AddRange(em.sklepy.ToList());
					// An empty Settings list means the form was opened for the current setting
					// only, so IdUstawienia becomes the single allowed store id.
					if (Settings.Count == 0)
					{
						Settings.Add(IdUstawienia);
					}
					// Example: Settings {3} keeps the program entry only if 0 were in the list, so
					// orders of setting 0 would then show no store name.
					lSettings = allSettings.Where(w => Settings.Contains(w.s_Id)).OrderBy(o => o.s_Nazwa).ToList();


					using (model.ralrotro d = new model.ralrotro(ConnStr))
					{
						// Both values are SQL text stored in configuration for this program.
						string init = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "Pakowanie");
						string initFlag = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "FlagaAll");
						// Zero is treated as unset; orders are then looked back over 7 days.
						if(Days == 0)
						{
							Days = 7;
						}
						lFlag = d.Database.SqlQuery<Flag>(initFlag).OrderBy(o => o.Name).ToList();
						// The configured query takes its parameters in this order: packed flag,
						// user flag, days.
						lPacking = new List<Packing>(d.Database.SqlQuery<Packing>(init, PackedFlagID, UserFlagID, Days));
						if (Settings.Count == 0)
						{
							Settings.Add(IdUstawienia);
						}
						// Orders from stores outside Settings are dropped even if the query
						// returns them.
						lPacking = lPacking.Where(w => Settings.Contains(w.Setting)).ToList();
						// With ShowOnlyPacking set, only orders that already have a waybill for
						// the current setting are listed; F12 sets isShowAll to bypass this until
						// the next F5 clears it.
						if (uDeliveryMain.ShowOnlyPacking && !isShowAll)
						{
							// The join yields one row per matching waybill, so an order with
							// several waybills appears several times here until the duplicate pass
							// below removes the extras.
							lPacking = lPacking.Join(
								em.Waybills.Where(w => w.Setting == IdUstawienia),
								p => p.Id,
								w => w.DocumentId ?? 0,
								(p, w) => p
							).ToList();
						}

						// An order can come back more than once from the query or the waybill
						// join; only the first row per Id is kept so the grid, the item query and
						// the double-click selection see each order once.
						foreach (var id in lPacking.GroupBy(g => g.Id).Where(g => g.Count() > 1).Select(g => g.Key).ToList())
						{
							var dup = lPacking.Where(w => w.Id == id).ToList();
							bool isfirst = true;
							foreach (var one in dup)
							{
								if (!isfirst)
								{
									// Packing does not override equality, so Remove drops this
									// exact object; the first row with the Id stays in place.
									lPacking.Remove(one);
								}
								isfirst = false;
							}
						}

						List<int> showedOrder = lPacking.Select(s => s.Id).ToList();
						// Only waybills of the current setting for the orders still listed;
						// Template ids are gathered so shippings can be fetched in one query.
						var waybills = em.Waybills.Where(w => w.Setting == IdUstawienia && showedOrder.Contains(w.DocumentId ?? 0)).ToList();
						List<int?> showedTemplate = waybills.Select(s => s.Template).ToList();

						var shippings = em.Shippings.Where(w => showedTemplate.Contains(w.Id)).ToList();

						// Carrier and delivery method are only filled in when at least one waybill
						// template was found; otherwise every order keeps the "Nieznany" carrier
						// default.
						if (shippings.Count > 0)
						{
							// Lookup of ERP delivery methods by id, used to rename DeliveryMethod.
							string queryCourier = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "SposobyDostaw");
							List<emoToolKit.Parcel.Formatki.MyShipping.DDL> couriers = d.Database.SqlQuery<emoToolKit.Parcel.Formatki.MyShipping.DDL>(queryCourier).ToList();
							// Carrier id-to-name list from the parcel library, used for the Kurier
							// column.
							var curriers = emoToolKit.Parcel.Shipping.GetCurriers();
							foreach (var o in lPacking)
							{
								// When an order has several waybills, the first one returned
								// decides its carrier and template.
								var waybill = waybills.Where(w => w.DocumentId == o.Id).FirstOrDefault();
								if (waybill != null)
								{
									var curier = curriers.Where(w => w.Id == waybill.Carrier).FirstOrDefault();
									o.Carrier = (curier != null) ? curier.Name : "Nieznany";
									o.CarrierId = waybill.Carrier;
									var template = shippings.Where(w => w.Id == waybill.Template).FirstOrDefault();
									// The ERP delivery method replaces the order's own one only
									// when the template maps to an ERP shipping with a non-empty
									// name.
									if (template != null && template.ShippingERP > 0)
									{
										var courier = couriers.Where(w => w.Id == template.ShippingERP).FirstOrDefault();
										if (courier != null)
										{
											if (!String.IsNullOrEmpty(courier.Name))
											{
												o.DeliveryMethod = courier.Name;
											}
										}
									}
								}
							}
						}

						// Items are fetched for every listed order at once so the scan search and
						// the child rows work without further queries.
						string query = GetItemQuery(lPacking);
						// Items for all orders come from one query, so AllItems stays consistent
						// with lPacking after every reload.
						AllItems = d.Database.SqlQuery<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack>(query).ToList();
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are only stored in errMsg; the completed handler still binds whatever
				// lists were filled before the error.
				errMsg = $"Błąd: {ex.Message}";
			}
		}
		/// <summary>
		/// Runs on the UI thread after each load; combo sources must be set before the grid is
		/// bound so Flag and Setting ids show as names.
		/// </summary>
		private void bWLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// The casts expect the designer's combo columns named Flag and Setting; the lookups
			// are set before DataSource so the ids render as names.
			Telerik.WinControls.UI.GridViewComboBoxColumn comboBoxColumn1 = dGVzam.Columns["Flag"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
			comboBoxColumn1.DataSource = lFlag;
			comboBoxColumn1.DisplayMember = "Name";
			comboBoxColumn1.ValueMember = "Id";

			Telerik.WinControls.UI.GridViewComboBoxColumn comboBoxColumn2 = dGVzam.Columns["Setting"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
			comboBoxColumn2.DataSource = lSettings;
			comboBoxColumn2.DisplayMember = "s_Nazwa";
			comboBoxColumn2.ValueMember = "s_Id";

			// The list is bound directly, so grid edits to Pack land in the same objects the pack
			// handlers filter.
			dGVzam.DataSource = lPacking;

			// Relations and templates are cleared first so each reload replaces the child level
			// instead of adding another one.
			dGVzam.Relations.Clear();
			dGVzam.MasterTemplate.Templates.Clear();
			Telerik.WinControls.UI.GridViewTemplate template1 = new Telerik.WinControls.UI.GridViewTemplate();
			template1.DataSource = AllItems;
			// The columns are generated from ItemPack properties when DataSource is set; only the
			// five named ones stay visible with Polish headers.
			foreach (Telerik.WinControls.UI.GridViewDataColumn column in template1.Columns)
			{
				if (column.Name == "quantity")
				{
					column.HeaderText = "Ilość";
				}
				else if (column.Name == "itemName")
				{
					column.HeaderText = "Nazwa";
				}
				else if (column.Name == "EAN")
				{
					column.HeaderText = "EAN";
				}
				else if (column.Name == "locations")
				{
					column.HeaderText = "Lokalizacja";
					column.Width = 75;
				}
				else if (column.Name == "unit")
				{
					column.HeaderText = "Jednostka";
					column.FormatString = "{0:C}";
				}
				else
				{
					column.IsVisible = false;
				}
			}
			template1.ReadOnly = true;
			template1.AllowAddNewRow = false;
			template1.AllowDeleteRow = false;
			template1.AllowEditRow = false;
			template1.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
			// Each order row expands into its item lines, matched by the order Id against the item
			// OrderID.
			dGVzam.Relations.AddSelfReference(template1, "Id", "OrderID");
			Telerik.WinControls.UI.GridViewRelation viewRelation = new Telerik.WinControls.UI.GridViewRelation(dGVzam.MasterTemplate, template1);
			viewRelation.ParentColumnNames.Add("Id");
			viewRelation.ChildColumnNames.Add("OrderID");
			dGVzam.Relations.Add(viewRelation);
			dGVzam.MasterTemplate.Templates.Add(template1);
			// Saved column layout is applied after all columns and the child template exist.
			emoToolKit.formatki.FormVisibilityColumns.LoadTableOrder("", "s_spakuj_cs", dGVzam, evLog);
			// Detaching before attaching keeps exactly one handler across repeated reloads.
			dGVzam.ContextMenuOpening -= emoToolKit.formatki.FormVisibilityColumns.ContextMenuOpening;
			dGVzam.ContextMenuOpening += emoToolKit.formatki.FormVisibilityColumns.ContextMenuOpening;
			dGVzam.MasterTemplate.Refresh();
			// Ends the wait started by Load, F5, F12 or a closed packing dialog.
			radWaitingBar1.StopWaiting();
		}
		/// <summary>
		/// Builds the item query for the given orders; the configured template receives, in order,
		/// the comma-separated order ids, an empty string, the services part, the image join, the
		/// image column, the location source and the extra location column. With orders 12 and
		/// 15 the first argument is "12,15".
		/// </summary>
		private string GetItemQuery(List<Packing> export)
		{

			string qpayment = String.Empty;
			if(ShowServices)
			{
				// The services part is empty unless ShowServices is set.
				qpayment = emoToolKit.Parcel.Formatki.UniversalControl.AddShowServices(IdProgramu);
			}
			// The join text is itself a format string, filled with an empty argument before it is
			// inserted.
			string showImage = (uDeliveryMain.ShowImage) ? string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "PakowanieItemJoin"), "") : string.Empty;
			// Without images the image column is NULL.
			string serch = (uDeliveryMain.ShowImage) ? lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "PakowanieItemField") : "NULL";
			string extraColumn = String.Empty;
			// The default is an SQL empty-string literal, so the location placeholder always gets
			// valid SQL.
			string namePoints = "''";
			// An empty location or "0" leaves the location empty and adds no extra column.
			if (!string.IsNullOrEmpty(Lokalizacja) && Lokalizacja != "0")
			{
				// For programs 2 and 7 the location source decides whether point_id holds the
				// point id or the point name; any other source string adds no extra column.
				if(IdProgramu == 2 || IdProgramu == 7)
				{
					if (Lokalizacja.Contains("id_towaru_do_punktow_"))
					{
						extraColumn = ", ISNULL(CONVERT(varchar(36),pp.pp_Id), '0') as point_id";
						namePoints = Lokalizacja;
					}
					else if (Lokalizacja.Contains("towary_do_punktow_"))
					{
						extraColumn = ", ISNULL(CONVERT(varchar(36),pp.pp_nazwaPunktu), '-') as point_id";
						namePoints = Lokalizacja;
					}
				}
				else if (Lokalizacja.Contains("[id_towaru]"))
				{
					namePoints = Lokalizacja;
					extraColumn = ", '-' as point_id";
				}
				else
				{
					namePoints = Lokalizacja;
				}
			}

			// The order ids come from the export list passed in, so the same template serves the
			// grid's items and the packing dialog's items.
			return String.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "PakowanieItem"), string.Join(",", export.Select(s => s.Id).ToList()), String.Empty, qpayment, showImage, serch, namePoints, extraColumn);
		}
		/// <summary>
		/// Packs only the ticked rows; ShowDialog blocks until the dialog closes, and only then
		/// does the reload start.
		/// </summary>
		private void butSpakuj_Click(object sender, EventArgs e)
		{
			// Only rows ticked in the Pakuj column are sent; at least one is required.
			List<Packing> export = lPacking.Where(w => w.Pack).ToList<Packing>();
			if (export.Count > 0)
			{
				string query = GetItemQuery(export);
				try
				{
					// The sixth argument is false here and true in tsmiWithEan_Click; the dialog
					// gets the ticked orders and the same item query.
					s_pakuj_item_cs f = new s_pakuj_item_cs(query, ConnStr, ConnStrEmo, QueryFlag, ERPDB, false, OnlyOneConnection)
					{
						IdProgramu = this.IdProgramu,
						UrlAPI = UrlAPI,
						uDeliveryMain = this.uDeliveryMain,
						PackServices = uDeliveryMain.PackServices,
						IdUstawienia = IdUstawienia,
						DoNotPrintLabelWhenPacking = DoNotPrintLabelWhenPacking,
						evLog = evLog,
						UserID = UserID,
						Orders = export,
						QueryDeliveryAddress = QueryDeliveryAddress,
						ERPDB = ERPDB,
						EmoUserID = EmoUserID,
						FlagaID = PackedFlagID
					};
					f.WindowState = FormWindowState.Maximized;
					f.ShowDialog();
					// After the packing dialog closes the list is reloaded, since packed orders
					// may no longer match the query.
					radWaitingBar1.AssociatedControl = panel;
					radWaitingBar1.StartWaiting();
					bWLoad.RunWorkerAsync();
				}
				catch (Exception ex)
				{
					// Errors from opening the dialog or restarting the load are only logged, and
					// only if evLog is set.
					if (evLog != null)
					{
						evLog.WriteEntry("Wystąpił błąd: " + ex.Message, EventLogEntryType.Error);
					}
				}
			}
			else
			{
				MessageBox.Show("Zaznacz przynajmniej 1 zamówienie", "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		/// <summary>
		/// Handles Ctrl+C in the grid.
		/// </summary>
		private void dGVzam_Copying(object sender, Telerik.WinControls.UI.GridViewClipboardEventArgs e)
		{
			// Default copying is cancelled so only the current cell's text goes to the clipboard,
			// not the whole row.
			e.Cancel = true;
			// An empty cell leaves the clipboard unchanged, since the default copy is already
			// cancelled.
			if (dGVzam.CurrentCell.Value != null)
			{
				e.DataObject.SetData(DataFormats.Text, false, dGVzam.CurrentCell.Value.ToString());
				Clipboard.SetDataObject(e.DataObject);
			}
		}
		/// <summary>
		/// Saves the column layout, honouring uDeliveryMain.NoSaveGrid, then empties and releases
		/// the lists.
		/// </summary>
		private void s_spakuj_cs_FormClosed(object sender, FormClosedEventArgs e)
		{
			// After an F8 layout reset the form closes without saving, otherwise the current
			// layout would be written back over the reset.
			if (!notSaveSetting)
			{
				emoToolKit.formatki.FormVisibilityColumns.SaveTableOrder("", "s_spakuj_cs", dGVzam, evLog, uDeliveryMain.NoSaveGrid);
				lPacking.Clear();
				AllItems.Clear();
				lSettings.Clear();
				lFlag.Clear();
				lSource.Clear();
				this.lPacking = null;
				this.lSettings = null;
				this.lSource = null;
				this.AllItems = null;
				this.lFlag = null;
			}
		}
		/// <summary>
		/// Form-level F5 reloads with the current isShowAll, unlike the grid's F5, which clears it
		/// first.
		/// </summary>
		private void s_spakuj_cs_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
			{
				// RunWorkerAsync would throw while a load is running, so a busy load only shows a
				// message.
				if (!bWLoad.IsBusy)
				{
					radWaitingBar1.AssociatedControl = panel;
					radWaitingBar1.StartWaiting();
					bWLoad.RunWorkerAsync();
				}
				else
				{
					MessageBox.Show("Poczekaj aż załadują się wszytskie dane", "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		/// <summary>
		/// Ctrl+F8 and Alt+F8 are tested before plain F8 because the plain F8 test would also match
		/// them.
		/// </summary>
		private void dGVzam_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5)
			{
				isShowAll = false;
				if (!bWLoad.IsBusy)
				{
					radWaitingBar1.AssociatedControl = panel;
					radWaitingBar1.StartWaiting();
					bWLoad.RunWorkerAsync();
				}
				else
				{
					MessageBox.Show("Poczekaj aż załadują się wszytskie dane", "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else if (e.Control && e.KeyCode == Keys.F8)
			{
				// Ctrl+F8 removes the saved layout for this grid and closes the form, so the
				// default layout is shown when it is next opened.
				emoToolKit.formatki.FormVisibilityColumns.RemoveTableOrder("", "s_spakuj_cs", dGVzam, evLog);
				isShowAll = false;
				notSaveSetting = true;
				MessageBox.Show("Zresetowano rozmieszczenie kolumn.");
				Close();
			}
			else if (e.Alt && e.KeyCode == Keys.F8)
			{
				// Alt+F8 removes every saved layout stored under this form's name.
				emoToolKit.formatki.FormVisibilityColumns.RemoveTableOrders("s_spakuj_cs", evLog);
				notSaveSetting = true;
				MessageBox.Show("Zresetowano rozmieszczenie dla wszytskich kolumn.");
				Close();
			}
			else if (e.KeyCode == Keys.F8)
			{
				// Plain F8 clears all grid filters, including those added by scan searches.
				dGVzam.MasterTemplate.FilterDescriptors.Clear();
			}
			else if (e.KeyCode == Keys.F12)
			{
				// F12 reloads without the ShowOnlyPacking waybill join until the next F5.
				isShowAll = true;
				if (!bWLoad.IsBusy)
				{
					radWaitingBar1.AssociatedControl = panel;
					radWaitingBar1.StartWaiting();
					bWLoad.RunWorkerAsync();
				}
				else
				{
					MessageBox.Show("Poczekaj aż załadują się wszytskie dane", "Uwaga!", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		private void dGVzam_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
		{
			// Double-click on the first two columns packs just that order: every other row is
			// unticked first so the selection holds exactly one order, and its carrier is passed
			// to the packing screen.
			if (e.Row.Index > -1)
			{
				if (e.ColumnIndex == 1 || e.ColumnIndex == 0)
				{
					int? carrierid = null;
					foreach (var packing in lPacking)
					{
						// The Id cell value is cast to int and compared with each order, so only
						// the clicked order stays ticked.
						if (packing.Id == (int)e.Row.Cells["Id"].Value)
						{
							packing.Pack = true;
							carrierid = packing.CarrierId;
						}
						else
						{
							packing.Pack = false;
						}
					}
					List<Packing> export = lPacking.Where(w => w.Pack).ToList<Packing>();
					if (export.Count > 0)
					{
						try
						{
							// Unlike the button path, the clicked order's CarrierId is also passed
							// to the dialog.
							s_pakuj_item_cs f = new s_pakuj_item_cs(GetItemQuery(export), ConnStr, ConnStrEmo, QueryFlag, ERPDB, false, OnlyOneConnection)
							{
								IdProgramu = this.IdProgramu,
								UrlAPI = UrlAPI,
								uDeliveryMain = this.uDeliveryMain,
								PackServices = uDeliveryMain.PackServices,
								IdUstawienia = IdUstawienia,
								DoNotPrintLabelWhenPacking = DoNotPrintLabelWhenPacking,
								evLog = evLog,
								CarrierId = carrierid,
								UserID = UserID,
								Orders = export,
								QueryDeliveryAddress = QueryDeliveryAddress,
								ERPDB = ERPDB,
								EmoUserID = EmoUserID,
								FlagaID = PackedFlagID
							};
							f.WindowState = FormWindowState.Maximized;
							f.ShowDialog();
							radWaitingBar1.AssociatedControl = panel;
							radWaitingBar1.StartWaiting();
							bWLoad.RunWorkerAsync();
						}
						catch (Exception ex)
						{
							if (evLog != null)
							{
								evLog.WriteEntry("Wystąpił błąd: " + ex.Message, EventLogEntryType.Error);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Sends all listed orders, ticked or not, to the packing screen in EAN mode.
		/// </summary>
		private void tsmiWithEan_Click(object sender, EventArgs e)
		{
			// A copy of all listed orders, whether or not Pack is ticked.
			List<Packing> export = lPacking.ToList<Packing>();
			if (export.Count > 0)
			{
				try
				{
					s_pakuj_item_cs f = new s_pakuj_item_cs(GetItemQuery(export), ConnStr, ConnStrEmo, QueryFlag, ERPDB, true, OnlyOneConnection)
					{
						IdProgramu = this.IdProgramu,
						UrlAPI = UrlAPI,
						uDeliveryMain = this.uDeliveryMain,
						PackServices = uDeliveryMain.PackServices,
						IdUstawienia = IdUstawienia,
						DoNotPrintLabelWhenPacking = DoNotPrintLabelWhenPacking,
						evLog = evLog,
						UserID = UserID,
						Orders = export,
						QueryDeliveryAddress = QueryDeliveryAddress,
						ERPDB = ERPDB,
						EmoUserID = EmoUserID,
						FlagaID = PackedFlagID
					};
					f.WindowState = FormWindowState.Maximized;
					f.ShowDialog();
					radWaitingBar1.AssociatedControl = panel;
					radWaitingBar1.StartWaiting();
					bWLoad.RunWorkerAsync();
				}
				catch (Exception ex)
				{
					if (evLog != null)
					{
						evLog.WriteEntry("Wystąpił błąd: " + ex.Message, EventLogEntryType.Error);
					}
				}
			}
		}

		/// <summary>
		/// Enter starts a search with the typed or scanned code; an empty box only shows a message.
		/// </summary>
		private void txtInputScan_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				Telerik.WinControls.UI.RadTextBox searchTB = (Telerik.WinControls.UI.RadTextBox)sender;
				if (!string.IsNullOrEmpty(searchTB.Text))
				{
					ScanCode = searchTB.Text;
					// The box is cleared at once so the next scan does not append to the previous
					// code.
					searchTB.Text = string.Empty;
					// The worker reads ScanCode, so it is set above before the worker starts.
					bwSearch.RunWorkerAsync();
					radWaitingBar1.AssociatedControl = dGVzam;
					radWaitingBar1.StartWaiting();
				}
				else
				{
					MessageBox.Show("Wpisz szukaną frazę", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Matches the code against AllItems cached by the last load; SearchId is reset first so an
		/// earlier search cannot leak into this one.
		/// </summary>
		private void bwSearch_DoWork(object sender, DoWorkEventArgs e)
		{
			SearchId = new List<int>();
			try
			{
				if (AllItems != null)
				{
					// A code matches on main EAN, SKU or any extra EAN; one order may match
					// through several items, so SearchId can hold repeated ids.
					var Index = AllItems.Where(w => w.EAN == ScanCode || w.SKU == ScanCode || w.ExtraEANs.Contains(ScanCode)).ToList();
					if (Index != null)
					{
						// Example: a code found in two items of order 15 yields {15, 15}; the OR
						// filter then shows that order once.
						SearchId = Index.Select(s => s.OrderID).ToList();
					}
				}
			}
			catch (Exception ex)
			{
				evLog?.WriteEntry("Błąd przeszukiwania: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
			}
		}

		/// <summary>
		/// Stops the wait started by the search; with no match it shows a message and leaves the
		/// filters as they are.
		/// </summary>
		private void bwSearch_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			radWaitingBar1.StopWaiting();
			if (SearchId.Count > 0)
			{
				if (dGVzam.Columns["Id"] != null)
				{
					try
					{
						// The box is cleared only on a match, which matters for the Szukaj button
						// path that does not clear it.
						txtInputScan.Text = String.Empty;
						// Matching orders are shown through an OR filter of Id equalities, added
						// on top of any existing filters; F8 clears them.
						Telerik.WinControls.Data.CompositeFilterDescriptor compDesc = new Telerik.WinControls.Data.CompositeFilterDescriptor();
						compDesc.LogicalOperator = Telerik.WinControls.Data.FilterLogicalOperator.Or;
						foreach (int codfav in SearchId)
						{
							compDesc.FilterDescriptors.Add(new Telerik.WinControls.Data.FilterDescriptor("Id", Telerik.WinControls.Data.FilterOperator.IsEqualTo, codfav));
						}
						// Each search adds another composite filter, so a new search narrows the
						// result against filters added earlier.
						dGVzam.FilterDescriptors.Add(compDesc);
						dGVzam.MasterTemplate.Refresh();
					}
					catch (Exception ex)
					{
						evLog.WriteEntry("Błąd zaznaczania wyników wyszukiwania: " + ex.Message, bralaVik.Helpers.New.EventType.Error);
					}
				}
			}
			else
			{
				MessageBox.Show("Brak wyników wyszukiwania", "Brak wyników", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same search as Enter in the box, but the text stays in the box until a match clears it.
		/// </summary>
		private void butSaveScan_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(txtInputScan.Text))
			{
				ScanCode = txtInputScan.Text;
				bwSearch.RunWorkerAsync();
				radWaitingBar1.AssociatedControl = dGVzam;
				radWaitingBar1.StartWaiting();
			}
			else
			{
				MessageBox.Show("Wpisz szukaną frazę", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Releases the designer's component container before the base form is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a three-row table: scan label, box and button on top, the order grid across all
		/// three columns, and the pack button at the bottom. The grid's column Names (Id, Pack,
		/// Flag, Setting) are the keys the code above uses to look up cells and combo columns.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn6 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn7 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn8 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn9 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn1 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
			Telerik.WinControls.UI.GridViewComboBoxColumn gridViewComboBoxColumn2 = new Telerik.WinControls.UI.GridViewComboBoxColumn();
			Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn10 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
			Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(s_spakuj_cs));
			this.dGVzam = new Telerik.WinControls.UI.RadGridView();
			this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
			this.panel = new System.Windows.Forms.Panel();
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.butSaveScan = new Telerik.WinControls.UI.RadButton();
			this.txtInputScan = new Telerik.WinControls.UI.RadTextBox();
			this.lbInputScan = new Telerik.WinControls.UI.RadLabel();
			this.butSpakuj = new Telerik.WinControls.UI.RadButton();
			this.cmsMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiWithEan = new System.Windows.Forms.ToolStripMenuItem();
			this.bWLoad = new System.ComponentModel.BackgroundWorker();
			this.radWaitingBar1 = new Telerik.WinControls.UI.RadWaitingBar();
			this.dotsRingWaitingBarIndicatorElement1 = new Telerik.WinControls.UI.DotsRingWaitingBarIndicatorElement();
			this.windows11Theme1 = new Telerik.WinControls.Themes.Windows11Theme();
			this.windows11DarkTheme1 = new Telerik.WinControls.Themes.Windows11DarkTheme();
			this.bwSearch = new System.ComponentModel.BackgroundWorker();
			((System.ComponentModel.ISupportInitialize)(this.dGVzam)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dGVzam.MasterTemplate)).BeginInit();
			this.panel.SuspendLayout();
			this.tlpMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.butSaveScan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInputScan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lbInputScan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.butSpakuj)).BeginInit();
			this.cmsMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// dGVzam
			// 
			this.dGVzam.AutoScroll = true;
			this.tlpMain.SetColumnSpan(this.dGVzam, 3);
			this.dGVzam.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dGVzam.Font = new System.Drawing.Font("Segoe UI", 13F);
			this.dGVzam.Location = new System.Drawing.Point(4, 39);
			this.dGVzam.Margin = new System.Windows.Forms.Padding(4);
			// 
			// 
			// 
			this.dGVzam.MasterTemplate.AllowAddNewRow = false;
			this.dGVzam.MasterTemplate.AllowCellContextMenu = false;
			this.dGVzam.MasterTemplate.AllowColumnReorder = false;
			this.dGVzam.MasterTemplate.AllowDeleteRow = false;
			this.dGVzam.MasterTemplate.AllowDragToGroup = false;
			this.dGVzam.MasterTemplate.AllowRowHeaderContextMenu = false;
			gridViewTextBoxColumn1.AllowResize = false;
			gridViewTextBoxColumn1.DataType = typeof(int);
			gridViewTextBoxColumn1.FieldName = "Id";
			gridViewTextBoxColumn1.HeaderText = "Id";
			gridViewTextBoxColumn1.Name = "Id";
			gridViewTextBoxColumn1.ReadOnly = true;
			gridViewTextBoxColumn1.Width = 80;
			gridViewCheckBoxColumn1.AllowResize = false;
			gridViewCheckBoxColumn1.CheckFilteredRows = false;
			gridViewCheckBoxColumn1.EnableHeaderCheckBox = true;
			gridViewCheckBoxColumn1.Expression = "";
			gridViewCheckBoxColumn1.FieldName = "Pack";
			gridViewCheckBoxColumn1.HeaderText = "Pakuj";
			gridViewCheckBoxColumn1.Name = "Pack";
			gridViewCheckBoxColumn1.Width = 110;
			gridViewTextBoxColumn2.FieldName = "Number";
			gridViewTextBoxColumn2.HeaderText = "Numer";
			gridViewTextBoxColumn2.Name = "Number";
			gridViewTextBoxColumn2.ReadOnly = true;
			gridViewTextBoxColumn2.Width = 130;
			gridViewTextBoxColumn3.FieldName = "ExternalNumber";
			gridViewTextBoxColumn3.HeaderText = "Numer zewnętrzny";
			gridViewTextBoxColumn3.Name = "ExternalNumber";
			gridViewTextBoxColumn3.ReadOnly = true;
			gridViewTextBoxColumn3.Width = 158;
			gridViewTextBoxColumn4.DataType = typeof(System.DateTime);
			gridViewTextBoxColumn4.FieldName = "Date";
			gridViewTextBoxColumn4.HeaderText = "Data";
			gridViewTextBoxColumn4.Name = "Date";
			gridViewTextBoxColumn4.ReadOnly = true;
			gridViewTextBoxColumn4.Width = 125;
			gridViewTextBoxColumn5.FieldName = "Customer";
			gridViewTextBoxColumn5.HeaderText = "Klient";
			gridViewTextBoxColumn5.Name = "Customer";
			gridViewTextBoxColumn5.ReadOnly = true;
			gridViewTextBoxColumn5.Width = 98;
			gridViewTextBoxColumn6.FieldName = "Email";
			gridViewTextBoxColumn6.HeaderText = "E-mail";
			gridViewTextBoxColumn6.Name = "Email";
			gridViewTextBoxColumn6.ReadOnly = true;
			gridViewTextBoxColumn6.Width = 110;
			gridViewTextBoxColumn7.FieldName = "Phone";
			gridViewTextBoxColumn7.HeaderText = "Telefon";
			gridViewTextBoxColumn7.Name = "Phone";
			gridViewTextBoxColumn7.ReadOnly = true;
			gridViewTextBoxColumn7.Width = 97;
			gridViewTextBoxColumn8.FieldName = "DeliveryMethod";
			gridViewTextBoxColumn8.HeaderText = "Sposób dostawy";
			gridViewTextBoxColumn8.Name = "DeliveryMethod";
			gridViewTextBoxColumn8.ReadOnly = true;
			gridViewTextBoxColumn8.Width = 139;
			gridViewTextBoxColumn9.FieldName = "Carrier";
			gridViewTextBoxColumn9.HeaderText = "Kurier";
			gridViewTextBoxColumn9.Name = "Carrier";
			gridViewTextBoxColumn9.Width = 125;
			gridViewComboBoxColumn1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			gridViewComboBoxColumn1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			gridViewComboBoxColumn1.FieldName = "Flag";
			gridViewComboBoxColumn1.HeaderText = "Flaga";
			gridViewComboBoxColumn1.Name = "Flag";
			gridViewComboBoxColumn1.ReadOnly = true;
			gridViewComboBoxColumn1.Width = 97;
			gridViewComboBoxColumn2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			gridViewComboBoxColumn2.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			gridViewComboBoxColumn2.FieldName = "Setting";
			gridViewComboBoxColumn2.HeaderText = "Sklep";
			gridViewComboBoxColumn2.Name = "Setting";
			gridViewComboBoxColumn2.ReadOnly = true;
			gridViewComboBoxColumn2.Width = 97;
			gridViewTextBoxColumn10.FieldName = "PaymentName";
			gridViewTextBoxColumn10.HeaderText = "Płatność";
			gridViewTextBoxColumn10.Name = "PaymentName";
			gridViewTextBoxColumn10.ReadOnly = true;
			gridViewTextBoxColumn10.Width = 97;
			this.dGVzam.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
			gridViewTextBoxColumn1,
			gridViewCheckBoxColumn1,
			gridViewTextBoxColumn2,
			gridViewTextBoxColumn3,
			gridViewTextBoxColumn4,
			gridViewTextBoxColumn5,
			gridViewTextBoxColumn6,
			gridViewTextBoxColumn7,
			gridViewTextBoxColumn8,
			gridViewTextBoxColumn9,
			gridViewComboBoxColumn1,
			gridViewComboBoxColumn2,
			gridViewTextBoxColumn10});
			this.dGVzam.MasterTemplate.EnableFiltering = true;
			this.dGVzam.MasterTemplate.EnableGrouping = false;
			this.dGVzam.MasterTemplate.ViewDefinition = tableViewDefinition1;
			this.dGVzam.Name = "dGVzam";
			this.dGVzam.ShowGroupPanel = false;
			this.dGVzam.Size = new System.Drawing.Size(1294, 355);
			this.dGVzam.TabIndex = 2;
			this.dGVzam.ThemeName = "Windows11";
			this.dGVzam.CellDoubleClick += new Telerik.WinControls.UI.GridViewCellEventHandler(this.dGVzam_CellDoubleClick);
			this.dGVzam.Copying += new Telerik.WinControls.UI.GridViewClipboardEventHandler(this.dGVzam_Copying);
			this.dGVzam.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dGVzam_KeyDown);
			// 
			// panel
			// 
			this.panel.Controls.Add(this.tlpMain);
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Margin = new System.Windows.Forms.Padding(4);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(1302, 498);
			this.panel.TabIndex = 4;
			// 
			// tlpMain
			// 
			this.tlpMain.ColumnCount = 3;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tlpMain.Controls.Add(this.butSaveScan, 2, 0);
			this.tlpMain.Controls.Add(this.txtInputScan, 1, 0);
			this.tlpMain.Controls.Add(this.lbInputScan, 0, 0);
			this.tlpMain.Controls.Add(this.dGVzam, 0, 1);
			this.tlpMain.Controls.Add(this.butSpakuj, 0, 2);
			this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 0);
			this.tlpMain.Margin = new System.Windows.Forms.Padding(4);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 3;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this.tlpMain.Size = new System.Drawing.Size(1302, 498);
			this.tlpMain.TabIndex = 0;
			// 
			// butSaveScan
			// 
			this.butSaveScan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.butSaveScan.Font = new System.Drawing.Font("Segoe UI", 13F);
			this.butSaveScan.Image = ((System.Drawing.Image)(resources.GetObject("butSaveScan.Image")));
			this.butSaveScan.Location = new System.Drawing.Point(871, 3);
			this.butSaveScan.Name = "butSaveScan";
			this.butSaveScan.Size = new System.Drawing.Size(428, 29);
			this.butSaveScan.TabIndex = 129;
			this.butSaveScan.Text = "Szukaj";
			this.butSaveScan.ThemeName = "Windows11";
			this.butSaveScan.Click += new System.EventHandler(this.butSaveScan_Click);
			// 
			// txtInputScan
			// 
			this.txtInputScan.AcceptsTab = true;
			this.txtInputScan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtInputScan.Font = new System.Drawing.Font("Segoe UI", 13F);
			this.txtInputScan.Location = new System.Drawing.Point(437, 3);
			this.txtInputScan.Name = "txtInputScan";
			this.txtInputScan.Size = new System.Drawing.Size(428, 29);
			this.txtInputScan.TabIndex = 4;
			this.txtInputScan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInputScan_KeyDown);
			// 
			// lbInputScan
			// 
			this.lbInputScan.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lbInputScan.Font = new System.Drawing.Font("Segoe UI", 13F);
			this.lbInputScan.Location = new System.Drawing.Point(200, 4);
			this.lbInputScan.Name = "lbInputScan";
			this.lbInputScan.Size = new System.Drawing.Size(231, 27);
			this.lbInputScan.TabIndex = 3;
			this.lbInputScan.Text = "Zeskanuj lub wpisz kod:";
			// 
			// butSpakuj
			// 
			this.tlpMain.SetColumnSpan(this.butSpakuj, 3);
			this.butSpakuj.Dock = System.Windows.Forms.DockStyle.Fill;
			this.butSpakuj.Font = new System.Drawing.Font("Segoe UI", 15F);
			this.butSpakuj.Image = ((System.Drawing.Image)(resources.GetObject("butSpakuj.Image")));
			this.butSpakuj.Location = new System.Drawing.Point(4, 402);
			this.butSpakuj.Margin = new System.Windows.Forms.Padding(4);
			this.butSpakuj.Name = "butSpakuj";
			this.butSpakuj.Size = new System.Drawing.Size(1294, 92);
			this.butSpakuj.TabIndex = 1;
			this.butSpakuj.Text = "Spakuj zaznaczone";
			this.butSpakuj.ThemeName = "Windows11";
			this.butSpakuj.Click += new System.EventHandler(this.butSpakuj_Click);
			// 
			// cmsMain
			// 
			this.cmsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiWithEan});
			this.cmsMain.Name = "cmsMain";
			this.cmsMain.Size = new System.Drawing.Size(227, 26);
			// 
			// tsmiWithEan
			// 
			this.tsmiWithEan.Image = ((System.Drawing.Image)(resources.GetObject("tsmiWithEan.Image")));
			this.tsmiWithEan.Name = "tsmiWithEan";
			this.tsmiWithEan.Size = new System.Drawing.Size(226, 22);
			this.tsmiWithEan.Text = "Pakuj wszystkie po EAN";
			this.tsmiWithEan.Click += new System.EventHandler(this.tsmiWithEan_Click);
			// 
			// bWLoad
			// 
			this.bWLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
			this.bWLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
			// 
			// radWaitingBar1
			// 
			this.radWaitingBar1.Location = new System.Drawing.Point(411, 157);
			this.radWaitingBar1.Name = "radWaitingBar1";
			this.radWaitingBar1.Size = new System.Drawing.Size(168, 118);
			this.radWaitingBar1.TabIndex = 5;
			this.radWaitingBar1.Text = "radWaitingBar1";
			this.radWaitingBar1.WaitingIndicators.Add(this.dotsRingWaitingBarIndicatorElement1);
			this.radWaitingBar1.WaitingSpeed = 50;
			this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsRing;
			// 
			// dotsRingWaitingBarIndicatorElement1
			// 
			this.dotsRingWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.dotsRingWaitingBarIndicatorElement1.Name = "dotsRingWaitingBarIndicatorElement1";
			this.dotsRingWaitingBarIndicatorElement1.Text = "Ładowanie";
			this.dotsRingWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.dotsRingWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
			// 
			// bwSearch
			// 
			this.bwSearch.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSearch_DoWork);
			this.bwSearch.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSearch_RunWorkerCompleted);
			// 
			// s_spakuj_cs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1302, 498);
			this.Controls.Add(this.radWaitingBar1);
			this.Controls.Add(this.panel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "s_spakuj_cs";
			this.Text = "Pakowanie zamówień";
			this.ThemeName = "Windows11";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.s_spakuj_cs_FormClosed);
			this.Load += new System.EventHandler(this.s_spakuj_cs_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.s_spakuj_cs_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dGVzam.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dGVzam)).EndInit();
			this.panel.ResumeLayout(false);
			this.tlpMain.ResumeLayout(false);
			this.tlpMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.butSaveScan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtInputScan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lbInputScan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.butSpakuj)).EndInit();
			this.cmsMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
