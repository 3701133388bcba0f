/*
 * Event handlers for the orders grid `dGVzam`. One handler copies the grid's Import checkbox into
 * the matching view models in `showOrder`, and another handles single-cell copy. F5 reloads the
 * grid through the `bWload` background worker. The remaining handlers open dialogs for the
 * selected order. Each of those reads an id from the current or clicked row, looks up the `dok`
 * with that Id in `lOrders` via FirstOrDefault, and passes it to a dialog. Exceptions are caught
 * and written to `evLog`, but only when `evLog` has been set.
 */
using valroDex;
using bralaVik;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using emoToolKit;
using emoToolKit.formatki;
using emoToolKit.Helpers;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Export;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Export;

namespace subiekt2sklep.Formatki
{
	public partial class sklep_zam : RadForm
	{
		private void dGVzam_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
		{
			// Only the first of the new items is handled. A change that brings no new items does
			// nothing.
			if ((e as Telerik.WinControls.Data.NotifyCollectionChangedEventArgs).NewItems != null && (e as Telerik.WinControls.Data.NotifyCollectionChangedEventArgs).NewItems.Count > 0)
			{
				try
				{
					GridViewDataRowInfo gridViewDataRowInfo = (e as Telerik.WinControls.Data.NotifyCollectionChangedEventArgs).NewItems[0] as GridViewDataRowInfo;
					if (gridViewDataRowInfo != null)
					{
						int id = 0;
						// If the cell text does not parse, id stays 0. A null cell value throws at
						// ToString and is logged by the catch below.
						int.TryParse(gridViewDataRowInfo.Cells["id"].Value.ToString(), out id);
						// The unboxing cast throws if the Import cell does not hold a bool, for
						// example when it is null. That exception also ends up in the log.
						bool importanter = (bool)gridViewDataRowInfo.Cells["Import"].Value;
						IEnumerable<bralaVik.web.OrderViewModel> source = showOrder;
						Func<bralaVik.web.OrderViewModel, bool> predicate = (bralaVik.web.OrderViewModel o) => o.Id == id;
						// Every view model in `showOrder` whose Id matches gets the flag. If none
						// match, nothing changes.
						foreach (bralaVik.web.OrderViewModel item in source.Where(predicate))
						{
							item.Import = importanter;
						}
					}
				}
				catch (Exception ex)
				{
					if (evLog != null)
					{
						evLog.WriteEntry("Błąd przypisania wartości hurtowej:" + ex.Message, EventLogEntryType.Error);
					}
				}
			}
		}

		private void dGVzam_Copying(object sender, GridViewClipboardEventArgs e)
		{
			// The grid's own copy is cancelled, so the clipboard receives only the current cell's
			// text and nothing at all when that value is null or empty.
			e.Cancel = true;
			if (!string.IsNullOrEmpty(((GridCellElement)dGVzam.CurrentCell)?.Value?.ToString()))
			{
				System.Windows.Forms.Clipboard.SetText(dGVzam.CurrentCell.Value.ToString());
			}
		}

		private void dGVzam_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F5 && !bWload.IsBusy)
			{
				radWaitingBar1.Text = "Odświeżanie..";
				radWaitingBar1.AssociatedControl = panel;
				radWaitingBar1.StartWaiting();
				// RunWorkerAsync throws if the worker is still busy, so F5 is ignored during a
				// refresh.
				bWload.RunWorkerAsync();
			}
		}

		private void dGVzam_CellDoubleClick(object sender, GridViewCellEventArgs e)
		{
			try
			{
                // Header and other non-data cells report an index of -1, so they are excluded.
                // Only the column titled "Produkty" reacts to a double click.
                if (e.ColumnIndex > -1 && e.RowIndex > -1 && dGVzam.Columns[e.ColumnIndex].HeaderText == "Produkty")
                {
                    long id = 0L;
                    // If "id2" does not parse, the lookup runs with 0. When no order matches,
                    // Order is null and the dialog receives null.
                    long.TryParse(dGVzam.Rows[e.RowIndex].Cells["id2"].Value.ToString(), out id);
                    dok Order = (from l in lOrders
                                 where l.Id == id
                                 select l).FirstOrDefault();
                    // The products dialog opens only after the user confirms with Yes.
                    if (MessageBox.Show("Czy na pewno chcesz sprawdzić produkty w zamówieniu o ID:" + id + " ?", "System Integrator", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                    {
                        new sklep_zamowienia_produkty
                        {
                            Order = Order
                        }.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
			{
				if (evLog != null)
				{
					evLog.WriteEntry("Nie udało się przygotować adresów:" + ex.Message, EventLogEntryType.Error);
				}
			}
		}

		private void pokażLinieZamówieniaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (dGVzam.CurrentRow != null)
				{
					long id = 0L;
					// A null "id2" value means nothing happens and no message is shown. The other
					// handlers call ToString directly, which throws in that case and the exception
					// gets logged.
					if (dGVzam.CurrentRow.Cells["id2"].Value != null)
					{
						long.TryParse(dGVzam.CurrentRow.Cells["id2"].Value.ToString(), out id);
						dok Order = (from l in lOrders
									 where l.Id == id
									 select l).FirstOrDefault();
						new sklep_zamowienia_produkty
						{
							Order = Order
						}.ShowDialog();
					}
				}
				else
				{
					MessageBox.Show("Nie nie wybrano zamówienia", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				if (evLog != null)
				{
					evLog.WriteEntry("Błąd przygotowania zawartości zamówienia:" + ex.Message, EventType.Error);
				}
			}
		}

		private void pokażAdresyZZamówieniaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (dGVzam.CurrentRow != null)
				{
					long id = 0L;
					long.TryParse(dGVzam.CurrentRow.Cells["id2"].Value.ToString(), out id);
					dok Order = (from l in lOrders
								 where l.Id == id
								 select l).FirstOrDefault();
					sklep_zamowienia_adresy sklep_zamowienia_Adresy = new sklep_zamowienia_adresy();
                    // Addresses whose street reads "paczkomat" in any letter case are left out;
                    // null entries are skipped. A null Order throws here and is logged.
                    var lAdresses = Order.Adresy.Cast<adres>()
                    .Where(x => x != null && (x.Ulica == null || !x.Ulica.ToLower().Equals("paczkomat"))).ToList();
                    // When the AddPlatnik option is on and the payer has a non-empty NIP, the
                    // payer is appended as one more address. Typ is set on the order's own payer
                    // object, so that value stays on the order after the dialog closes.
                    if (uProdukty.AddPlatnik && Order.Platnik != null && !string.IsNullOrEmpty(Order.Platnik.NIP))
                    {
                        Order.Platnik.Typ = "FD";
                        lAdresses.Add(Order.Platnik);
                    }
                    sklep_zamowienia_Adresy.lAdresses = lAdresses;
					sklep_zamowienia_Adresy.Order = Order;
					sklep_zamowienia_Adresy.ShowDialog();
				}
				else
				{
					MessageBox.Show("Nie nie wybrano zamówienia", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				if (evLog != null)
				{
					evLog.WriteEntry("Nie udało się przygotować adresów:" + ex.Message, EventType.Error);
				}
			}
		}

		private void tsmiOrderContent_Click(object sender, EventArgs e)
		{
			try
			{
				if (dGVzam.CurrentRow != null)
				{
					long id = 0L;
					long.TryParse(dGVzam.CurrentRow.Cells["id2"].Value.ToString(), out id);
					dok Order = (from l in lOrders
                                 where l.Id == id
                                 select l).FirstOrDefault();
                    // This opens `sklep_zamowienia` for the whole order, not the products or
                    // addresses dialog. A null Order is passed through as it is.
                    new sklep_zamowienia
                    {
						Order = Order
					}.ShowDialog();
				}
				else
				{
					MessageBox.Show("Nie nie wybrano zamówienia", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				if (evLog != null)
				{
					evLog.WriteEntry("Błąd przygotowania wartości zamówienia" + ex.Message, EventType.Error);
				}
			}
		}

		private void dGVzam_FilterChanged(object sender, GridViewCollectionChangedEventArgs e)
		{
			// After filtering, the first visible row becomes current, so the menu actions act on a
			// row the user can see. If the filter leaves no rows, the current row is left
			// unchanged.
			if (dGVzam.ChildRows.Count > 0)
			{
				dGVzam.CurrentRow = dGVzam.ChildRows[0];
			}
		}

		private void akcjeAutomatyczneToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				if (dGVzam.CurrentRow != null)
				{
					long id = 0L;
					// This handler takes the id from the "id" column, while the other handlers use
					// "id2".
					long.TryParse(dGVzam.CurrentRow.Cells["id"].Value.ToString(), out id);
					dok dok = (from l in lOrders
							   where l.Id == id
							   select l).FirstOrDefault();
					// If no order matches, `dok` is null and this line throws. The exception is
					// logged.
					if (dok.IsAutomatAction)
					{
						// The dialog gets the AutomaticActions resource together with this order's
						// own AutomatActions.
						AutomatActionsForm automatActionsForm = new AutomatActionsForm(Properties.Resources.AutomaticActions, dok.AutomatActions);
						automatActionsForm.ShowDialog();
					}
					else
					{
						MessageBox.Show("Zamówienie nie ma akcji automatycznych", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				else
				{
					MessageBox.Show("Nie nie wybrano zamówienia", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				if (evLog != null)
				{
					evLog.WriteEntry("Błąd przygotowania akcji automatycznych:" + ex.Message, EventType.Error);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// `components` holds the designer-created components. It is disposed only on an
			// explicit Dispose, and the base form is disposed in both cases.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
