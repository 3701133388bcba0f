/*
 * Lists the shop's waybills in a read-only grid and runs print, status check, cancel, remove and
 * save-to-PDF actions on the selected row. On load, bWLoad reads the waybills for IdUstawienia,
 * keeps one waybill per order, fills in ERP document numbers through a configured SQL query, and
 * binds the list when it completes. Each menu handler stores its choice in the shared fields
 * ActionId, ShipmentId, PrintName and FileName and then starts bwExport. bwExport_DoWork reads
 * those fields, does the work and leaves its outcome in error and errMsg, which
 * bwExport_RunWorkerCompleted shows. IdProgramu, uAllegro and evLog are properties set by the
 * caller after construction and read by both workers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace allegro_api.Formatki.Allegro
{
	/// <summary>
	/// Form listing the shop's waybills with actions from the grid's context menu. All database and
	/// marketplace work runs on two BackgroundWorkers, and their results are shown once each worker
	/// completes.
	/// </summary>
	public class WayBills : RadForm
	{
		/// <summary>
		/// Reset to false at the start of each bwExport run and set to true on every failure path,
		/// including any exception caught there.
		/// </summary>
		private bool error;
		/// <summary>
		/// Chosen action for the next bwExport run. Menu handlers write it on the UI thread before
		/// RunWorkerAsync, and the worker reads it both to pick the branch and to pick the error
		/// text in its catch block.
		/// </summary>
		private WayBills.Action ActionId = WayBills.Action.Print;
		/// <summary>
		/// Result text for bwExport_RunWorkerCompleted. Successes and failures both write here, and
		/// an empty value means no message box is shown.
		/// </summary>
		private string errMsg = string.Empty;
		/// <summary>
		/// Printer name picked in the print submenu. It names the printer to print on and is also
		/// the key for the Printers table lookup.
		/// </summary>
		private string PrintName = string.Empty;
		/// <summary>
		/// Target path from the save dialog. Only saveTSMI_Click sets it and only the Save action
		/// reads it.
		/// </summary>
		private string FileName = string.Empty;

		/// <summary>
		/// abill_Id of the waybill the next action applies to, taken from the first selected grid
		/// row.
		/// </summary>
		private long ShipmentId;

		/// <summary>
		/// Shop settings id. It filters waybills by au_Sklep and printer rows by Setting, and it is
		/// passed as the parameter of the ERP number query.
		/// </summary>
		private readonly int IdUstawienia;

		/// <summary>
		/// Connection string for every AllegroContext the workers create and for the zamowienia
		/// helper.
		/// </summary>
		private readonly string ConnStrEmo;

		/// <summary>
		/// Passed to the zamowienia constructor and used as the first argument of
		/// UniversalControl.PrintFile in the Save action.
		/// </summary>
		private readonly string ErpAppName;

		/// <summary>
		/// ERP database name inserted as {0} into the GetNumber query text.
		/// </summary>
		private readonly string ErpBaza;

		private global::System.ComponentModel.IContainer components;
		/// <summary>
		/// One-time load worker, started from WayBills_Load.
		/// </summary>
		private global::System.ComponentModel.BackgroundWorker bWLoad;
		private global::Telerik.WinControls.Themes.Windows11Theme windows11Theme1;
		private global::Telerik.WinControls.Themes.Windows11DarkTheme windows11DarkTheme1;
		private global::Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
		private global::System.Windows.Forms.Panel panel;
		private global::Telerik.WinControls.UI.RadWaitingBar radWaitingBar1;
		private global::Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
		private global::Telerik.WinControls.UI.RadGridView dGVWayBills;
		private global::System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private global::System.Windows.Forms.ToolStripMenuItem drukujTSMI;
		private global::System.Windows.Forms.ToolStripMenuItem sprawdToolStripMenuItem;
		private global::System.Windows.Forms.ToolStripMenuItem cancelTSMI;
		private global::System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
		private global::System.Windows.Forms.ToolStripMenuItem saveTSMI;
		private global::System.Windows.Forms.SaveFileDialog saveFileDialog1;
		/// <summary>
		/// Single worker shared by all row actions, so only one action can run at a time.
		/// </summary>
		private global::System.ComponentModel.BackgroundWorker bwExport;

		/// <summary>
		/// Selects the configuration the GetNumber query is read from and is copied to zamowienia.
		/// bWLoad reads it during Load, so it must be set before the form is shown.
		/// </summary>
		public int IdProgramu { get; set; }
		/// <summary>
		/// Shop settings that supply the default print format and size and the PathToLabels folder
		/// for downloaded labels.
		/// </summary>
		public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }


		public bralaVik.Rejestry.Helpers.Produkty uProdukty { get; set; }


		/// <summary>
		/// Event log writer passed on to zamowienia and PrintPDF. Null is allowed, and the load
		/// error handler checks for it.
		/// </summary>
		public bralaVik.Helpers.EventLogHelper evLog { get; set; }


		/// <summary>
		/// Grid data source. Only bWLoad_DoWork reassigns it. The empty initial list still lets the
		/// grid bind if the query throws before the assignment.
		/// </summary>
		private List<WayBills.WayBill> lWayBills { get; set; } = new List<WayBills.WayBill>();


		/// <summary>
		/// Only stores the connection and ERP settings. No data is read until the form's Load
		/// event.
		/// </summary>
		public WayBills(string connStrEmo, int idUstawienia, string appName, string erpBaza)
		{
			this.InitializeComponent();
			this.IdUstawienia = idUstawienia;
			this.ConnStrEmo = connStrEmo;
			this.ErpAppName = appName;
			this.ErpBaza = erpBaza;
		}


		private void WayBills_Load(object sender, EventArgs e)
		{
			// During the initial load the spinner covers the whole panel. The action handlers
			// attach it to the grid instead.
			this.radWaitingBar1.AssociatedControl = this.panel;
			this.radWaitingBar1.StartWaiting();
			// The database work runs off the UI thread, and the grid is filled in
			// bWLoad_RunWorkerCompleted.
			this.bWLoad.RunWorkerAsync();
		}


		private void bWLoad_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e)
		{
			try
			{
				using (allegro_api.Models.AllegroContext dbContext = new allegro_api.Models.AllegroContext(this.ConnStrEmo))
				{
					// Filters by the shop of the auction linked to each waybill's transaction and
					// projects straight into WayBill rows, so ErpNumber keeps its empty default
					// until it is matched below.
					this.lWayBills = dbContext.allegro_waybills.Where((allegro_api.Models.allegro_waybill a) => a.Transactions.allegro_aukcje.au_Sklep == this.IdUstawienia).Select((allegro_api.Models.allegro_waybill a) => new WayBills.WayBill
					{
						Date = a.Transactions.aut_Data,
						Email = a.Transactions.aut_Email,
						Id = a.abill_Id,
						Number = a.abill_Number,
						Transakcja = a.Transactions.aut_TransakcjaGuid,
						ErpId = a.Transactions.aut_IdProgramu
					}).ToList<WayBills.WayBill>();
					// Finds orders (Transakcja) that have more than one waybill. Only the first
					// waybill of each such order stays in the list. For example, three waybills
					// for one order leave one row and remove two.
					List<Guid> transakcje = (from a in this.lWayBills
					group a by a.Transakcja).Where(delegate (global::System.Linq.IGrouping<Guid, WayBills.WayBill> a)
					{
						return a.Count<WayBills.WayBill>() > 1;
					}).Select((global::System.Linq.IGrouping<Guid, WayBills.WayBill> a) => a.Key).ToList<Guid>();
					// Extras from every duplicated order are gathered first and removed in one
					// pass afterwards.
					List<WayBills.WayBill> doUsuniecia = new List<WayBills.WayBill>();
					foreach (Guid id in transakcje)
					{
						// Skip(1) keeps the first waybill found for the order, in the order the
						// query returned it.
						List<WayBills.WayBill> nadmiarowe = (from a in this.lWayBills
						where a.Transakcja == id
						select a).Skip(1).ToList<WayBills.WayBill>();
						if (nadmiarowe.Any<WayBills.WayBill>())
						{
							doUsuniecia.AddRange(nadmiarowe);
						}
					}
					if (doUsuniecia.Any<WayBills.WayBill>())
					{
						foreach (WayBills.WayBill item in doUsuniecia)
						{
							// Remove drops the first reference-equal item, and WayBill does not
							// override Equals, so each extra row object is removed once.
							this.lWayBills.Remove(item);
						}
					}
					// The query text comes from configuration under the key "GetNumber" for
					// IdProgramu. {0} becomes the ERP database name and {1} a comma list of ErpId
					// values. For ids 12, 15 and 20 this gives "12,15,20". The shop id is passed
					// as the first query parameter.
					string sql = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(this.IdProgramu, "GetNumber"), this.ErpBaza, string.Join(",", (from a in this.lWayBills
					where a.ErpId != null
					select a.ErpId).ToArray<int?>()));
					// SqlQuery maps result columns to ErpNumber properties by name. Id is matched
					// to WayBill.ErpId, and Number becomes the shown ERP number. If no row has an
					// ErpId, the id list part of the query text is empty.
					List<a_przesylki.ErpNumber> numeryErp = dbContext.Database.SqlQuery<a_przesylki.ErpNumber>(sql, new object[] { this.IdUstawienia }).ToList<a_przesylki.ErpNumber>();
					if (numeryErp.Any<a_przesylki.ErpNumber>())
					{
						foreach (a_przesylki.ErpNumber number in numeryErp)
						{
							// Only the first waybill with a matching ErpId receives the ERP
							// document number. The others keep the empty default.
							WayBills.WayBill wayBill = (from a in this.lWayBills
							where a.ErpId == number.Id
							select a).FirstOrDefault<WayBills.WayBill>();
							if (wayBill != null)
							{
								wayBill.ErpNumber = number.Number;
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// evLog is optional. Without it a load failure is silent and the grid shows
				// whatever lWayBills holds at that point.
				if (this.evLog != null)
				{
					this.evLog.WriteEntry(string.Format("Błąd podczas pobierania listy listów przewozowych. Opis: {0}", ex.Message), bralaVik.Helpers.New.EventType.Error);
				}
			}
		}


		private void bWLoad_RunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Runs on the UI thread, so binding the grid here is safe after the background load.
			this.dGVWayBills.DataSource = this.lWayBills;
			// Resizes the columns to fit the loaded values once the list is bound.
			this.dGVWayBills.BestFitColumns();
			this.radWaitingBar1.StopWaiting();
		}


		private void drukujTSMI_Click(object sender, EventArgs e)
		{
		}


		private void sprawdToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GridViewSelectedRowsCollection selectedRows = this.dGVWayBills.SelectedRows;
			// The row count is checked first, so a click with nothing selected shows the warning
			// instead of starting the worker.
			if (this.dGVWayBills.SelectedRows.Count > 0)
			{
				this.ActionId = WayBills.Action.Check;
				// Only the first selected row is used. The Id cell holds a long because that
				// column's DataType is long.
				this.ShipmentId = (long)selectedRows.FirstOrDefault<GridViewRowInfo>().Cells["Id"].Value;
				// From here the spinner covers the grid until bwExport_RunWorkerCompleted stops
				// it.
				this.radWaitingBar1.AssociatedControl = this.dGVWayBills;
				this.radWaitingBar1.StartWaiting();
				// bwExport is shared by every action. BackgroundWorker throws
				// InvalidOperationException if RunWorkerAsync is called while a previous action is
				// still running, so the menu does not open while one runs.
				this.bwExport.RunWorkerAsync();
				return;
			}
			MessageBox.Show("Proszę zaznaczyć jeden rekord do wydrukowania listu.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}


		private void cancelTSMI_Click(object sender, EventArgs e)
		{
			GridViewSelectedRowsCollection selectedRows = this.dGVWayBills.SelectedRows;

			if (this.dGVWayBills.SelectedRows.Count > 0)
			{
				// The worker withdraws the label at the marketplace and, only if that succeeds,
				// deletes the waybill record.
				this.ActionId = WayBills.Action.Cancel;
				this.ShipmentId = (long)selectedRows.FirstOrDefault<GridViewRowInfo>().Cells["Id"].Value;
				this.radWaitingBar1.AssociatedControl = this.dGVWayBills;
				this.radWaitingBar1.StartWaiting();
				this.bwExport.RunWorkerAsync();
				return;
			}

			MessageBox.Show("Proszę zaznaczyć jeden rekord do wycofania listu.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void removeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			GridViewSelectedRowsCollection selectedRows = this.dGVWayBills.SelectedRows;
			if (this.dGVWayBills.SelectedRows.Count > 0)
			{
				// The worker deletes only the database record for this action and makes no
				// marketplace call.
				this.ActionId = WayBills.Action.Remove;
				this.ShipmentId = (long)selectedRows.FirstOrDefault<GridViewRowInfo>().Cells["Id"].Value;
				this.radWaitingBar1.AssociatedControl = this.dGVWayBills;
				this.radWaitingBar1.StartWaiting();
				this.bwExport.RunWorkerAsync();
				return;
			}
			MessageBox.Show("Proszę zaznaczyć jeden rekord do wydrukowania listu.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private void saveTSMI_Click(object sender, EventArgs e)
		{
			GridViewSelectedRowsCollection selectedRows = this.dGVWayBills.SelectedRows;

			if (this.dGVWayBills.SelectedRows.Count > 0)
			{
				// Filter index 1 selects the PDF entry. If the dialog is not confirmed with OK,
				// nothing is stored and no worker starts.
				this.saveFileDialog1.Filter = "Plik PDF (*.pdf)|*.pdf|All Files (*.*)|*.*";
				this.saveFileDialog1.FilterIndex = 1;
				this.saveFileDialog1.RestoreDirectory = true;
				if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// The path is captured here on the UI thread, and the Save action writes to it
					// later from the worker thread.
					this.FileName = this.saveFileDialog1.FileName;
					this.ActionId = WayBills.Action.Save;
					this.ShipmentId = (long)selectedRows.FirstOrDefault<GridViewRowInfo>().Cells["Id"].Value;
					this.radWaitingBar1.AssociatedControl = this.dGVWayBills;
					this.radWaitingBar1.StartWaiting();
					this.bwExport.RunWorkerAsync();
					return;
				}

			}
			else
			{
				MessageBox.Show("Proszę zaznaczyć jeden rekord do eksprtu listu do pliku.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void contextMenuStrip1_Opening(object sender, global::System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the opening while bwExport runs keeps every menu action from reaching
			// RunWorkerAsync on a busy worker.
			if (this.bwExport.IsBusy)
			{
				e.Cancel = true;
				return;
			}
			// Clearing PrintName on every menu open means Check, Cancel, Remove and Save find no
			// printer row and use the default print format and size. It also means Print fails
			// unless a printer submenu item sets the name.
			this.PrintName = string.Empty;
			foreach (bralaVik.Helpers.Printer printer in bralaVik.Helpers.Printers.GetPrinters())
			{
				// Skips the "Bez wydruku" entry and printers already in the submenu, so reopening
				// the menu does not add duplicates. Items are never removed.
				if (!(printer.Name == "Bez wydruku") && this.drukujTSMI.DropDownItems.Cast<ToolStripItem>().Where(a => a.Text == printer.Name).FirstOrDefault<ToolStripItem>() == null)
				{
					// Each added item routes to Printer_Click, which reads the printer name back
					// from the item's text.
					this.drukujTSMI.DropDownItems.Add(printer.Name, null, this.Printer_Click);
				}
			}
		}


		private void Printer_Click(object sender, EventArgs e)
		{
			// The sender is one of the printer items added in contextMenuStrip1_Opening.
			ToolStripItem toolStripItem = (ToolStripItem)sender;
			GridViewSelectedRowsCollection selectedRows = this.dGVWayBills.SelectedRows;
			if (this.dGVWayBills.SelectedRows.Count > 0)
			{
				// The submenu item text is the printer name. It is also the key matched against
				// Printers.PrintId for this shop.
				this.PrintName = toolStripItem.Text;
				this.ActionId = WayBills.Action.Print;
				this.ShipmentId = (long)selectedRows.FirstOrDefault<GridViewRowInfo>().Cells["Id"].Value;
				this.radWaitingBar1.AssociatedControl = this.dGVWayBills;
				this.radWaitingBar1.StartWaiting();
				this.bwExport.RunWorkerAsync();
				return;
			}
			MessageBox.Show("Proszę zaznaczyć jeden rekord do wydrukowania listu.", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}


		private void bwExport_DoWork(object sender, global::System.ComponentModel.DoWorkEventArgs e)
		{
			// Clears the state of the previous run, because errMsg and error are shared between
			// actions.
			this.errMsg = string.Empty;
			this.error = false;
			try
			{
				// A new zamowienia helper is built for each run and given the form's settings
				// before any marketplace call.
				allegro_api.obiekty.Allegro.zamowienia zamowienia = new allegro_api.obiekty.Allegro.zamowienia(this.ConnStrEmo, ErpAppName);
				zamowienia.uAllegro = this.uAllegro;
				zamowienia.evLog = this.evLog;
				zamowienia.IdUstawienia = this.IdUstawienia;
				zamowienia.IdProgramu = this.IdProgramu;
				using (allegro_api.Models.AllegroContext dbContext = new allegro_api.Models.AllegroContext(this.ConnStrEmo))
				{
					// The waybill is read again by ShipmentId in this context. If it no longer
					// exists, no action runs and errMsg stays empty, so no message appears.
					allegro_api.Models.allegro_waybill xWaybill = dbContext.allegro_waybills.Where((allegro_api.Models.allegro_waybill a) => a.abill_Id == this.ShipmentId).FirstOrDefault<allegro_api.Models.allegro_waybill>();
					if (xWaybill != null)
					{
						// The shop defaults apply unless a printer row exists for this shop and
						// name with TypePrint of 0 or more. In that case its type and size replace
						// both defaults.
						int printFormat = this.uAllegro.DefaultPrintFormat;
						string printSize = this.uAllegro.DefaultPrintSize;
						allegro_api.Models.Printer printer = dbContext.Printers.Where((allegro_api.Models.Printer a) => a.Setting == this.IdUstawienia && a.PrintId == this.PrintName).FirstOrDefault<allegro_api.Models.Printer>();
						// Example: a printer row with TypePrint 2 and SizePrint "A6" replaces both
						// defaults, while a row with TypePrint -1, or no row at all, keeps the
						// shop defaults.
						if (printer != null && printer.TypePrint > -1)
						{
							printFormat = printer.TypePrint;
							printSize = printer.SizePrint;
						}
						switch (this.ActionId)
						{
							case WayBills.Action.Check:
								{
									string currierId = xWaybill.abill_CurrierId;
									if (string.IsNullOrEmpty(currierId))
									{
										// An empty courier id falls back to "ALLEGRO" when
										// querying statuses.
										currierId = "ALLEGRO";
									}
									// GetStatuses takes the waybill number and the courier id and
									// returns a Message whose IsError, Msg and Statusies fields
									// are read below.
									allegro_api.obiekty.Interfejs.Message statuses = zamowienia.GetStatuses(xWaybill.abill_Number, currierId);
									if (!statuses.IsError)
									{
										this.error = false;
										if (statuses.Statusies.Count > 0)
										{
											// The status with the latest Date becomes the current
											// one. Its Date is read with .Value below, so that
											// entry must carry a date.
											allegro_api.obiekty.Interfejs.LabelStatus ls = statuses.Statusies.OrderByDescending((allegro_api.obiekty.Interfejs.LabelStatus a) => a.Date).FirstOrDefault<allegro_api.obiekty.Interfejs.LabelStatus>();
											this.errMsg = string.Format("Status został sprawdzony. Data zmiany: {2}, Obecny status: {0}.  Opis:  {1}", ls.Code, ls.Description, ls.Date.Value.ToString("yyyy-MM-dd HH:mm:ss"));
											// The waybill row receives the code, description and
											// date of the newest status before the state history
											// is updated.
											xWaybill.abill_LastDesc = ls.Description;
											xWaybill.abill_LastState = ls.Code;
											xWaybill.abill_Updated = ls.Date;
											dbContext.SingleUpdate<allegro_api.Models.allegro_waybill>(xWaybill);
											// The stored states for this waybill are loaded once,
											// before the loop, and compared with the reply by code
											// only.
											List<allegro_api.Models.allegro_waybill_state> stateDb = (from a in dbContext.allegro_waybill_states
											where a.waystate_Waybill == (long?)xWaybill.abill_Id
											select a).ToList<allegro_api.Models.allegro_waybill_state>();
											// Only status codes not yet stored for this waybill
											// are inserted, so each code is kept at most once per
											// waybill even across repeated checks.
											foreach (allegro_api.obiekty.Interfejs.LabelStatus state in statuses.Statusies)
											{
												if ((from a in stateDb
												where a.waystate_Code == state.Code
												select a).FirstOrDefault<allegro_api.Models.allegro_waybill_state>() == null)
												{
													dbContext.SingleInsert<allegro_api.Models.allegro_waybill_state>(new allegro_api.Models.allegro_waybill_state
													{
														waystate_Code = state.Code,
														waystate_Date = state.Date,
														waystate_Desc = state.Description,
														waystate_Waybill = xWaybill.abill_Id
													});
												}
											}
										}
										else
										{
											this.error = true;
											this.errMsg = "Błąd podczas sprawdzania. Opis: Nie zwrócono statusów z allegro.";
										}
									}
									else
									{
										this.error = true;
										this.errMsg = "Błąd podczas sprawdzania. Opis: " + statuses.Msg;
									}
									break;
								}
							case WayBills.Action.Cancel:
								{
									// CancelLabel takes only the waybill number. The courier id is
									// not used here.
									allegro_api.obiekty.Interfejs.Message message = zamowienia.CancelLabel(xWaybill.abill_Number);
									if (!message.IsError)
									{
										this.error = false;
										this.errMsg = string.Format("Etykieta {0} została wycofana z Allegro.", xWaybill.abill_Number);
										dbContext.SingleDelete<allegro_api.Models.allegro_waybill>(xWaybill);
										allegro_api.Models.allegro_waybill entity = dbContext.allegro_waybills.Where((allegro_api.Models.allegro_waybill a) => a.abill_Id == xWaybill.abill_Id).FirstOrDefault<allegro_api.Models.allegro_waybill>();
										if (entity != null)
										{
											dbContext.SingleDelete<allegro_api.Models.allegro_waybill>(entity);
										}
									}
									else
									{
										this.error = true;
										this.errMsg = "Błąd podczas wycofania etykiety. Opis: " + message.Msg;
									}
									break;
								}
							case WayBills.Action.Print:
								{
									// An empty PrintName ends this action with a message before
									// any label lookup or download.
									if (string.IsNullOrEmpty(this.PrintName))
									{
										this.errMsg = "Proszę wybrać drukarkę.";
										this.error = true;
										break;
									}
									// The locally stored label is tried first. Only when it
									// returns null is the label downloaded from the marketplace,
									// saved under PathToLabels and then printed.
									byte[] bytes = emoToolKit.Parcel.Formatki.UniversalControl.PrintFile(string.Empty, xWaybill.abill_Number);
									if (bytes == null)
									{
										string[] etykieta = new string[] { xWaybill.abill_Number };
										// The size comes from the printer row or the shop default
										// chosen above.
										allegro_api.obiekty.Interfejs.Message labelMessage = zamowienia.GetLabel(etykieta, printSize, true);
										if (!labelMessage.IsError)
										{
											emoToolKit.Parcel.Formatki.UniversalControl.SaveFile(this.uAllegro.PathToLabels, labelMessage.Content, xWaybill.abill_Number, ".pdf");
											// The label is saved before printing. If saving
											// throws, nothing is printed and the catch block
											// reports a print error.
											emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(labelMessage.Content, this.PrintName, this.evLog, printFormat);
											this.error = false;
											this.errMsg = string.Format("Etykieta {0} została wydrukowana na drukarce {1}.", xWaybill.abill_Number, this.PrintName);
										}
										else
										{
											this.errMsg = "Błąd podczas drukowania etykiety. Opis: " + labelMessage.Msg;
											this.error = true;
										}
										break;
									}
									emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(bytes, this.PrintName, this.evLog, printFormat);

									break;
								}
							case WayBills.Action.Remove:
								// The label at the marketplace is not withdrawn. Only the local
								// record goes.
								dbContext.SingleDelete<allegro_api.Models.allegro_waybill>(xWaybill);
								break;
							case WayBills.Action.Save:
								{
									// The local lookup here passes ErpAppName, while the Print
									// action passes an empty first argument.
									byte[] bytes = emoToolKit.Parcel.Formatki.UniversalControl.PrintFile(ErpAppName, xWaybill.abill_Number);
									if (bytes != null)
									{
										// File.WriteAllBytes creates the file or overwrites an
										// existing one at FileName.
										File.WriteAllBytes(this.FileName, bytes);
										this.error = false;
										this.errMsg = string.Format("Etykieta {0} została zapisana w pliku: {1}.", xWaybill.abill_Number, this.FileName);
									}
									else
									{
										string[] etykieta = new string[] { xWaybill.abill_Number };
										// Labels exported to a file are always requested in A4,
										// whatever printer settings apply.
										allegro_api.obiekty.Interfejs.Message labelMessage = zamowienia.GetLabel(etykieta, "A4", true);
										if (!labelMessage.IsError)
										{
											// The downloaded label is kept under PathToLabels as
											// well as written to the chosen file, so a later save
											// or print can find it locally.
											emoToolKit.Parcel.Formatki.UniversalControl.SaveFile(this.uAllegro.PathToLabels, labelMessage.Content, xWaybill.abill_Number, ".pdf");
											File.WriteAllBytes(this.FileName, labelMessage.Content);
											this.error = false;
											this.errMsg = string.Format("Etykieta {0} została zapisana w pliku: {1}.", xWaybill.abill_Number, this.FileName);
										}
										else
										{
											this.errMsg = "Błąd podczas zapisywania. Opis: " + labelMessage.Msg;
											this.error = true;
										}
									}
									break;
								}
							default:
								break;
						}

					}
				}
				zamowienia = null;
			}
			catch (Exception ex)
			{
				// The message depends on the action that was running. The error flag is set for
				// every exception.
				switch (this.ActionId)
				{
					case WayBills.Action.Check:
						this.errMsg = "Błąd przy sprawdzaniu. Opis : " + ex.Message;
						break;
					case WayBills.Action.Cancel:
						this.errMsg = "Błąd przy wyfowywaniu. Opis : " + ex.Message;
						break;
					case WayBills.Action.Print:
						this.errMsg = "Błąd przy drukowaniu. Opis : " + ex.Message;
						break;
					case WayBills.Action.Save:
						this.errMsg = "Błąd przy zapisywaniu do pliku. Opis : " + ex.Message;
						break;
					case WayBills.Action.Remove:
						this.errMsg = "Błąd przy usuwaniu do pliku. Opis : " + ex.Message;
						break;
				}
				this.error = true;
			}
		}

		private void bwExport_RunWorkerCompleted(object sender, global::System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			// Refreshes the grid rows. lWayBills is not reloaded, so deleted or cancelled waybills
			// stay visible until the form is reopened.
			this.dGVWayBills.MasterTemplate.Refresh();
			this.dGVWayBills.Refresh();
			// A message box appears only when the action produced text. Remove and a print of a
			// local file leave errMsg empty.
			if (!string.IsNullOrWhiteSpace(this.errMsg))
			{
				// The same information icon is used for success and error text alike.
				MessageBox.Show(this.errMsg, "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			this.radWaitingBar1.StopWaiting();
		}

		/// <summary>
		/// contextMenuStrip1 was created with this.components, so disposing components also
		/// disposes the menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the grid's six read-only columns, each bound by FieldName to a WayBill property,
		/// the context menu with its five items, and the waiting bar. It also wires both workers'
		/// DoWork and RunWorkerCompleted handlers and the form's Load event.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			global::Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn = new global::Telerik.WinControls.UI.GridViewTextBoxColumn();
			global::Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new global::Telerik.WinControls.UI.GridViewTextBoxColumn();
			global::Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn3 = new global::Telerik.WinControls.UI.GridViewTextBoxColumn();
			global::Telerik.WinControls.UI.GridViewDateTimeColumn gridViewDateTimeColumn = new global::Telerik.WinControls.UI.GridViewDateTimeColumn();
			global::Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn4 = new global::Telerik.WinControls.UI.GridViewTextBoxColumn();
			global::Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn5 = new global::Telerik.WinControls.UI.GridViewTextBoxColumn();
			global::Telerik.WinControls.UI.TableViewDefinition tableViewDefinition = new global::Telerik.WinControls.UI.TableViewDefinition();
			global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(WayBills));
			this.bWLoad = new global::System.ComponentModel.BackgroundWorker();
			this.windows11Theme1 = new global::Telerik.WinControls.Themes.Windows11Theme();
			this.windows11DarkTheme1 = new global::Telerik.WinControls.Themes.Windows11DarkTheme();
			this.windows8Theme1 = new global::Telerik.WinControls.Themes.Windows8Theme();
			this.panel = new global::System.Windows.Forms.Panel();
			this.dGVWayBills = new global::Telerik.WinControls.UI.RadGridView();
			this.contextMenuStrip1 = new global::System.Windows.Forms.ContextMenuStrip(this.components);
			this.drukujTSMI = new global::System.Windows.Forms.ToolStripMenuItem();
			this.sprawdToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.cancelTSMI = new global::System.Windows.Forms.ToolStripMenuItem();
			this.removeToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
			this.saveTSMI = new global::System.Windows.Forms.ToolStripMenuItem();
			this.radWaitingBar1 = new global::Telerik.WinControls.UI.RadWaitingBar();
			this.dotsSpinnerWaitingBarIndicatorElement1 = new global::Telerik.WinControls.UI.DotsSpinnerWaitingBarIndicatorElement();
			this.saveFileDialog1 = new global::System.Windows.Forms.SaveFileDialog();
			this.bwExport = new global::System.ComponentModel.BackgroundWorker();

			this.panel.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.dGVWayBills).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this.dGVWayBills.MasterTemplate).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.radWaitingBar1).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)this).BeginInit();
			base.SuspendLayout();

			this.bWLoad.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.bWLoad_DoWork);
			this.bWLoad.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.bWLoad_RunWorkerCompleted);
			this.panel.Controls.Add(this.dGVWayBills);
			this.panel.Controls.Add(this.radWaitingBar1);
			this.panel.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new global::System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new global::System.Drawing.Size(1162, 448);
			this.panel.TabIndex = 4;
			this.dGVWayBills.AutoScroll = true;
			this.dGVWayBills.ContextMenuStrip = this.contextMenuStrip1;
			this.dGVWayBills.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.dGVWayBills.EnableGestures = false;
			this.dGVWayBills.Font = new global::System.Drawing.Font("Segoe UI", 9f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 238);
			this.dGVWayBills.Location = new global::System.Drawing.Point(0, 0);
			this.dGVWayBills.Margin = new global::System.Windows.Forms.Padding(4);
			this.dGVWayBills.MasterTemplate.AllowAddNewRow = false;
			this.dGVWayBills.MasterTemplate.AllowCellContextMenu = false;
			this.dGVWayBills.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.dGVWayBills.MasterTemplate.AllowDeleteRow = false;
			this.dGVWayBills.MasterTemplate.AllowDragToGroup = false;
			this.dGVWayBills.MasterTemplate.AllowRowHeaderContextMenu = false;
			gridViewTextBoxColumn.DataType = typeof(long);
			gridViewTextBoxColumn.FieldName = "Id";
			gridViewTextBoxColumn.HeaderText = "Id";
			gridViewTextBoxColumn.Name = "Id";
			gridViewTextBoxColumn.ReadOnly = true;
			gridViewTextBoxColumn.Width = 100;
			gridViewTextBoxColumn2.FieldName = "ErpNumber";
			gridViewTextBoxColumn2.HeaderText = "Numer z ERP";
			gridViewTextBoxColumn2.Name = "ErpNumber";
			gridViewTextBoxColumn2.ReadOnly = true;
			gridViewTextBoxColumn2.Width = 165;
			gridViewTextBoxColumn3.FieldName = "Transakcja";
			gridViewTextBoxColumn3.HeaderText = "Numer zamówienia";
			gridViewTextBoxColumn3.Name = "Transakcja";
			gridViewTextBoxColumn3.ReadOnly = true;
			gridViewTextBoxColumn3.Width = 250;
			gridViewDateTimeColumn.FieldName = "Date";
			gridViewDateTimeColumn.HeaderText = "Data";
			gridViewDateTimeColumn.Name = "Date";
			gridViewDateTimeColumn.ReadOnly = true;
			gridViewDateTimeColumn.Width = 150;
			gridViewTextBoxColumn4.FieldName = "Email";
			gridViewTextBoxColumn4.HeaderText = "Email";
			gridViewTextBoxColumn4.Name = "Email";
			gridViewTextBoxColumn4.ReadOnly = true;
			gridViewTextBoxColumn4.Width = 250;
			gridViewTextBoxColumn5.FieldName = "Number";
			gridViewTextBoxColumn5.HeaderText = "Numer listu";
			gridViewTextBoxColumn5.Name = "Number";
			gridViewTextBoxColumn5.ReadOnly = true;
			gridViewTextBoxColumn5.Width = 250;
			this.dGVWayBills.MasterTemplate.Columns.AddRange(new global::Telerik.WinControls.UI.GridViewDataColumn[] { gridViewTextBoxColumn, gridViewTextBoxColumn2, gridViewTextBoxColumn3, gridViewDateTimeColumn, gridViewTextBoxColumn4, gridViewTextBoxColumn5 });
			this.dGVWayBills.MasterTemplate.EnableFiltering = true;
			this.dGVWayBills.MasterTemplate.EnableGrouping = false;
			this.dGVWayBills.MasterTemplate.ViewDefinition = tableViewDefinition;
			this.dGVWayBills.Name = "dGVWayBills";
			this.dGVWayBills.ReadOnly = true;
			this.dGVWayBills.ShowItemToolTips = false;
			this.dGVWayBills.Size = new global::System.Drawing.Size(1162, 448);
			this.dGVWayBills.TabIndex = 3;
			this.dGVWayBills.ThemeName = "Windows11";

			this.contextMenuStrip1.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { this.drukujTSMI, this.sprawdToolStripMenuItem, this.cancelTSMI, this.removeToolStripMenuItem, this.saveTSMI });
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new global::System.Drawing.Size(158, 114);
			this.contextMenuStrip1.Opening += new global::System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			this.drukujTSMI.Image = (global::System.Drawing.Image)resources.GetObject("drukujTSMI.Image");
			this.drukujTSMI.Name = "drukujTSMI";
			this.drukujTSMI.Size = new global::System.Drawing.Size(157, 22);
			this.drukujTSMI.Text = "Drukuj";
			this.drukujTSMI.Click += new global::System.EventHandler(this.drukujTSMI_Click);
			this.sprawdToolStripMenuItem.Image = (global::System.Drawing.Image)resources.GetObject("sprawdToolStripMenuItem.Image");
			this.sprawdToolStripMenuItem.Name = "sprawdToolStripMenuItem";
			this.sprawdToolStripMenuItem.Size = new global::System.Drawing.Size(157, 22);
			this.sprawdToolStripMenuItem.Text = "Sprawdź";
			this.sprawdToolStripMenuItem.Click += new global::System.EventHandler(this.sprawdToolStripMenuItem_Click);
			this.cancelTSMI.Image = (global::System.Drawing.Image)resources.GetObject("cancelTSMI.Image");
			this.cancelTSMI.Name = "cancelTSMI";
			this.cancelTSMI.Size = new global::System.Drawing.Size(157, 22);
			this.cancelTSMI.Text = "Wycofaj";
			this.cancelTSMI.Click += new global::System.EventHandler(this.cancelTSMI_Click);
			this.removeToolStripMenuItem.Image = (global::System.Drawing.Image)resources.GetObject("removeToolStripMenuItem.Image");
			this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			this.removeToolStripMenuItem.Size = new global::System.Drawing.Size(157, 22);
			this.removeToolStripMenuItem.Text = "Usuń";
			this.removeToolStripMenuItem.Click += new global::System.EventHandler(this.removeToolStripMenuItem_Click);
			this.saveTSMI.Image = (global::System.Drawing.Image)resources.GetObject("saveTSMI.Image");
			this.saveTSMI.Name = "saveTSMI";
			this.saveTSMI.Size = new global::System.Drawing.Size(157, 22);
			this.saveTSMI.Text = "Zapisz na dysku";
			this.saveTSMI.Click += new global::System.EventHandler(this.saveTSMI_Click);
			this.radWaitingBar1.Location = new global::System.Drawing.Point(372, 178);
			this.radWaitingBar1.Name = "radWaitingBar1";
			this.radWaitingBar1.ShowText = true;
			this.radWaitingBar1.Size = new global::System.Drawing.Size(88, 88);
			this.radWaitingBar1.TabIndex = 2;
			this.radWaitingBar1.ThemeName = "Windows8";
			this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
			this.radWaitingBar1.WaitingSpeed = 100;
			this.radWaitingBar1.WaitingStyle = global::Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
			this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = global::System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
			this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = global::System.Drawing.Text.TextRenderingHint.SystemDefault;
			this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
			this.bwExport.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.bwExport_DoWork);
			this.bwExport.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExport_RunWorkerCompleted);
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new global::System.Drawing.Size(1162, 448);
			base.Controls.Add(this.panel);
			base.Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.Name = "WayBills";
			this.Text = "Listy przewozowe";
			base.ThemeName = "Windows8";
			base.Load += new global::System.EventHandler(this.WayBills_Load);
			this.panel.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.dGVWayBills.MasterTemplate).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this.dGVWayBills).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)this.radWaitingBar1).EndInit();
			((global::System.ComponentModel.ISupportInitialize)this).EndInit();
			base.ResumeLayout(false);
		}


		/// <summary>
		/// Row model bound to the grid. Property names must match the column FieldName values set
		/// in InitializeComponent.
		/// </summary>
		public class WayBill
		{
			/// <summary>
			/// Holds abill_Id. The grid's Id column is typed long, so the menu handlers can cast
			/// the cell value to long.
			/// </summary>
			public long Id { get; set; }

			/// <summary>
			/// Order guid used to group waybills and keep one per order during the load.
			/// </summary>
			public Guid Transakcja { get; set; }

			public DateTime? Date { get; set; }

			public string Email { get; set; }

			public string Number { get; set; }

			/// <summary>
			/// ERP id from the transaction. Null values are left out of the id list sent to the
			/// GetNumber query.
			/// </summary>
			public int? ErpId { get; set; }

			/// <summary>
			/// Starts empty so rows without a match in the ERP query show a blank cell.
			/// </summary>
			public string ErpNumber { get; set; } = string.Empty;
		}

		/// <summary>
		/// Print starts at 1, and it is also the initial value of ActionId.
		/// </summary>
		private enum Action
		{
			Print = 1,
			/// <summary>
			/// Cancel, Check, Remove and Save follow as 2, 3, 4 and 5.
			/// </summary>
			Cancel,
			Check,
			Remove,
			Save
		}
	}
}
