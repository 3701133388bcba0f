/*
 * Grid row-change handlers on this settings form write each edit straight to the database, using a
 * ralrotro context opened per event from ConnStrEmo. The notes handler saves the edited row's
 * flags, text and position for the current shop (IdUstawienia). If another note already held that
 * position, the two swap places, and the in-memory lUwagi list is kept in step. The shops handler
 * saves a shop's name and default flag and keeps only one shop marked default. The supplier-filter
 * handler adds or removes a type-2 filter row to match a checkbox, and every handler only logs
 * exceptions to evLog when evLog is set.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32.TaskScheduler;
using Telerik.WinControls.UI;
using subiekt2sklep.model;
using Task = Microsoft.Win32.TaskScheduler.Task;

namespace subiekt2sklep.Formatki;

public partial class sklep_ustawienia : RadForm
{
	private void dGVuwagi_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
	{
		// Set only when another note's position was swapped, so the grid is refreshed after the
		// try only in that case.
		bool zamieniono = false;
		if (e.NewItems != null && e.NewItems.Count > 0)
		{
			try
			{
				// Only the first new item is handled, and rows that are not data rows are ignored.
				if (e.NewItems[0] is GridViewDataRowInfo gridViewDataRowInfo)
				{
					using ralrotro ralrotro = new ralrotro(ConnStrEmo);
					int id = (int)gridViewDataRowInfo.Cells[Class1.info_grupa_id].Value;
					int order = (int)gridViewDataRowInfo.Cells[Class1.info_grupa_kolejnosc].Value;
					uwagi uwagi = ralrotro.uwagi.Where((uwagi z) => z.u_Id == id && z.u_Sklep == IdUstawienia).FirstOrDefault();
					// Finds a different note of the same shop that already sits at the target
					// position. Example: moving id 5 from position 3 to 1 while id 2 holds 1 puts
					// id 2 at position 3.
					uwagi oldOrder = ralrotro.uwagi.Where((uwagi z) => z.u_Kolejnosc == order && z.u_Id != id && z.u_Sklep == IdUstawienia).FirstOrDefault();
					if (uwagi != null)
					{
						if (oldOrder != null)
						{
							lUwagi.Where((uwagi z) => z.u_Id == oldOrder.u_Id && z.u_Sklep == IdUstawienia).FirstOrDefault().u_Kolejnosc = uwagi.u_Kolejnosc;
							oldOrder.u_Kolejnosc = uwagi.u_Kolejnosc;
							ralrotro.SingleUpdate(oldOrder);
							zamieniono = true;
						}
						lUwagi.Where((uwagi z) => z.u_Id == id && z.u_Sklep == IdUstawienia).FirstOrDefault().u_Kolejnosc = order;
						// Empty checkbox cells count as false, and empty text cells are stored as
						// an empty string.
						uwagi.u_All = (gridViewDataRowInfo.Cells[Class1.info_grupa_all].Value != null && (bool)gridViewDataRowInfo.Cells[Class1.info_grupa_all].Value);
						uwagi.u_BezPola = (gridViewDataRowInfo.Cells[Class1.info_grupa_bezPola].Value != null && (bool)gridViewDataRowInfo.Cells[Class1.info_grupa_bezPola].Value);
						uwagi.u_Paragon = (gridViewDataRowInfo.Cells[Class1.info_grupa_para].Value != null && (bool)gridViewDataRowInfo.Cells[Class1.info_grupa_para].Value);
						uwagi.u_Widok = (gridViewDataRowInfo.Cells[Class1.info_grupa_widok].Value != null && (bool)gridViewDataRowInfo.Cells[Class1.info_grupa_widok].Value);
						uwagi.u_Faktura = (gridViewDataRowInfo.Cells[Class1.info_grupa_faktura].Value != null && (bool)gridViewDataRowInfo.Cells[Class1.info_grupa_faktura].Value);
						uwagi.u_Tekst = ((gridViewDataRowInfo.Cells[Class1.info_grupa_tekst].Value == null) ? string.Empty : gridViewDataRowInfo.Cells[Class1.info_grupa_tekst].Value.ToString());
						uwagi.u_Kolejnosc = order;
						uwagi.u_PoleWlasne = ((gridViewDataRowInfo.Cells[Class1.info_grupa_pole].Value == null) ? string.Empty : gridViewDataRowInfo.Cells[Class1.info_grupa_pole].Value.ToString());
						ralrotro.SingleUpdate(uwagi);
						// The note whose dictionary name is ":PROD_HIS:" also sets
						// uProdukty.OrderPaymentsHistory from its view flag, with null read as
						// false.
						if (uwagi.sl_uwagi.us_Nazwa == ":PROD_HIS:")
						{
							uProdukty.OrderPaymentsHistory = uwagi.u_Widok.GetValueOrDefault();
						}
					}
				}
			}
			catch (Exception ex)
			{
				if (evLog != null)
				{
					evLog.WriteEntry(Class1.log_pre + ex.Message, EventLogEntryType.Error);
				}
			}
		}
		if (zamieniono)
		{
			dGVuwagi.Refresh();
			dGVuwagi.MasterTemplate.Refresh();
		}
	}

	private void bwZapisz_DoWork(object sender, DoWorkEventArgs e)
	{
	}

	/// <summary>
	/// Saving runs here on the UI thread once the worker ends. zamknij_formatke is true only while
	/// ZapiszWszystko runs. The user is then asked whether to close the form.
	/// </summary>
	private void bwZapisz_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
	{
		zamknij_formatke = true;
		ZapiszWszystko();
		zamknij_formatke = false;
		rWBMain.StopWaiting();
		rWBMain.Visible = false;
		if (MessageBox.Show(this, Class1.lang_q_exitWindow, Class1.lang_ac_globSettings, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			Close();
		}
	}

	private void dGVustawienia_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
	{
		bool nowyDomyslny = false;
		if (e.NewItems != null && e.NewItems.Count > 0)
		{
			// The edit is refused only when a user is known and is not an admin. With no EmoUser,
			// it goes ahead.
			if (Form1.EmoUser != null && !Form1.EmoUser.IsAdmin)
			{
				MessageBox.Show(this, Class1.lang_noAdmin, Class1.lang_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			try
			{
				if (e.NewItems[0] is GridViewDataRowInfo gridViewDataRowInfo)
				{
					using ralrotro ralrotro = new ralrotro(ConnStrEmo);
					int id = (int)gridViewDataRowInfo.Cells[Class1.info_s_id].Value;
					sklepy sklepy = ralrotro.sklepy.Where((sklepy x) => x.s_Id == id).FirstOrDefault();
					// A row with an empty name is never saved and gets the message below. A shop
					// id that is not found, but has a name, is skipped silently.
					if (sklepy != null && !string.IsNullOrEmpty(gridViewDataRowInfo.Cells[Class1.info_s_nazwa].Value?.ToString()))
					{
						sklepy.s_Nazwa = gridViewDataRowInfo.Cells[Class1.info_s_nazwa].Value.ToString();
						sklepy.s_Default = (gridViewDataRowInfo.Cells[Class1.info_s_default].Value != null && (bool)gridViewDataRowInfo.Cells[Class1.info_s_default].Value);
						if (sklepy.s_Default.GetValueOrDefault())
						{
							nowyDomyslny = true;
							// One query clears s_Default on every other shop before this shop is
							// saved, so at most one default remains.
							ralrotro.sklepy.Where((sklepy z) => z.s_Id != id).UpdateFromQuery((sklepy o) => new sklepy
							{
								s_Default = false
							});
						}
						ralrotro.SingleUpdate(sklepy);
						if (nowyDomyslny)
						{
							lShops = ralrotro.sklepy.ToList();
						}
					}
					else if (string.IsNullOrEmpty(gridViewDataRowInfo.Cells[Class1.info_s_nazwa].Value?.ToString()))
					{
						MessageBox.Show(Class1.lang_notShopName, Class1.lang_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			catch (Exception ex)
			{
				if (evLog != null)
				{
					evLog.WriteEntry(Class1.log_pre2 + ex.Message, EventLogEntryType.Error);
				}
			}
		}
		if (nowyDomyslny)
		{
			dGVustawienia.DataSource = lShops;
		}
	}

	private void dGVfiltrDostawcy_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
	{
		if (e.NewItems != null && e.NewItems.Count > 0)
		{
			try
			{
				if (e.NewItems[0] is GridViewDataRowInfo gridViewDataRowInfo)
				{
					using ralrotro ralrotro = new ralrotro(ConnStrEmo);
					int id = (int)gridViewDataRowInfo.Cells["SubiektId"].Value;
					bool flag = (bool)gridViewDataRowInfo.Cells[Class1.info_filterCustomers_cb].Value;
					filtr filtr = ralrotro.filtr.Where((filtr o) => o.filtr_SubiektId == id && o.filtr_Sklep == IdUstawienia && o.filtr_Typ == 2).FirstOrDefault();
					// The filter row follows the checkbox: checked and missing means insert,
					// unchecked and present means delete, and anything else leaves it alone.
					if (filtr != null && !flag)
					{
						ralrotro.SingleDelete(filtr);
					}
					else if (filtr == null && flag)
					{
						filtr = new filtr
						{
							filtr_Sklep = IdUstawienia,
							filtr_SubiektId = id,
							filtr_Typ = 2
						};
						ralrotro.SingleInsert(filtr);
						// The insert is saved before filtr_Id is read, and that id is then written
						// back into the row's id cell.
						ralrotro.SaveChanges();
						gridViewDataRowInfo.Cells[Class1.info_filterCustomers_id].Value = filtr.filtr_Id;
					}
				}
			}
			catch (Exception ex)
			{
				if (evLog != null)
				{
					evLog.WriteEntry(Class1.log_pre3 + ex.Message, EventLogEntryType.Error);
				}
			}
		}
	}
}
