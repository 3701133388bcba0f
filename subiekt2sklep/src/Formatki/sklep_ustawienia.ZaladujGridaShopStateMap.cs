/*
 * Fills the settings form's mapping grids and combo boxes from the database and from in-memory
 * lists. ZaladujGridaShopStateMap opens one context and loads statuses, payments and deliveries
 * for two sides: the current setting (IdUstawienia) and the source shop (uProdukty.Sklep_Source).
 * Each lookup list gets a trailing placeholder with id 0, which is bound to a grid's combo
 * columns. The grid then receives the ShopStateMaps rows of the matching ssm_Type.
 * ZaladujGridaKursow binds the currency-rate grid to lists already held by the form. Both methods
 * log failures to evLog instead of rethrowing.
 */
using Microsoft.Win32.TaskScheduler;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using System.Data.Entity;
using Telerik.WinControls.UI;
using System.Transactions;
using System.Web;
using lormeVan.Get;

namespace subiekt2sklep.Formatki
{
	public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
	{
		/// <summary>
		/// The three grids share one table, split by ssm_Type: 1 for order statuses, 2 for
		/// payments, 3 for deliveries.
		/// </summary>
		private void ZaladujGridaShopStateMap()
		{
			// Existing rows are cleared first, so a failed load leaves the grid empty rather than
			// stale.
			this.rGVShopStateMap.Rows.Clear();
			try
			{
				// Every query ends in ToList inside this block, so the bound lists are already
				// loaded when the context is disposed.
				using (model.ralrotro ralrotro2 = new model.ralrotro(this.ConnStrEmo))
				{
                    // The setting's own statuses; the same list feeds both the change-status combo
                    // and the skm_Status_Sk column.
                    List<statusy> list = ralrotro2.statusy.Where(m => m.st_Sklep == (int?)this.IdUstawienia).ToList();
                    list.Add(new statusy
                    {
                        st_Nazwa = "0. Has³o kupuj¹cego nie istnieje",
                        st_SklepId = 0
                    });
					this.cb2sklepChangeStatus.DataSource = list;
					this.cb2sklepChangeStatus.DisplayMember = "st_Nazwa";
					this.cb2sklepChangeStatus.ValueMember = "st_Id";
					this.cb2sklepChangeStatus.SelectedValue = uProdukty.Sklep_ChangeStatus;
                    // Statuses of the source shop feed the skm_Status_Emo column, so a mapping row
                    // pairs a source value with a shop value.
                    List<statusy> statusyZrodla = ralrotro2.statusy.Where(m => m.st_Sklep == (int?)uProdukty.Sklep_Source).ToList();
                    statusyZrodla.Add(new statusy
                    {
                        st_Nazwa = "0. Has³o kupuj¹cego nie istnieje",
                        st_SklepId = 0
                    });
					// A missing column or a non-combo column gives null here; the following member
					// access throws into the catch below.
					GridViewComboBoxColumn gridViewComboBoxColumn = (this.rGVShopStateMap.Columns["skm_Status_Sk"] as GridViewComboBoxColumn);
					gridViewComboBoxColumn.DataSource = list;
					gridViewComboBoxColumn.DisplayMember = "st_Nazwa";
					gridViewComboBoxColumn.ValueMember = "st_Id";
					GridViewComboBoxColumn gridViewComboBoxColumn2 = (this.rGVShopStateMap.Columns["skm_Status_Emo"] as GridViewComboBoxColumn);
					gridViewComboBoxColumn2.DataSource = statusyZrodla;
					gridViewComboBoxColumn2.DisplayMember = "st_Nazwa";
					gridViewComboBoxColumn2.ValueMember = "st_Id";
					this.rGVShopStateMap.DataSource = (from m in ralrotro2.ShopStateMaps
					where m.ssm_Setting == (int?)this.IdUstawienia && m.ssm_Type == 1
					 select m).ToList();
					// Payments follow the same pattern as statuses, with payment_Id 0 appended as
					// the placeholder on each side.
					List<Payment> platnosciSklepu = (from m in ralrotro2.Payments
					where m.payment_Setting == (int?)this.IdUstawienia
					 select m).ToList();
					platnosciSklepu.Add(new Payment
					{
						payment_Name = "Has³o kupuj¹cego nie istnieje",
						payment_Id = 0
					});
					List<Payment> platnosciZrodla = (from m in ralrotro2.Payments
					where m.payment_Setting == (int?)this.uProdukty.Sklep_Source
					 select m).ToList();
					platnosciZrodla.Add(new Payment
					{
						payment_Name = "Has³o kupuj¹cego nie istnieje",
						payment_Id = 0
					});
					GridViewComboBoxColumn gridViewComboBoxColumn3 = (this.rGVShopStateMap2.Columns["skm_Status_Sk"] as GridViewComboBoxColumn);
					gridViewComboBoxColumn3.DataSource = platnosciSklepu;
					gridViewComboBoxColumn3.DisplayMember = "payment_Name";
					gridViewComboBoxColumn3.ValueMember = "payment_Id";
					GridViewComboBoxColumn gridViewComboBoxColumn4 = (this.rGVShopStateMap2.Columns["skm_Status_Emo"] as GridViewComboBoxColumn);
					gridViewComboBoxColumn4.DataSource = platnosciZrodla;
					gridViewComboBoxColumn4.DisplayMember = "payment_Name";
					gridViewComboBoxColumn4.ValueMember = "payment_Id";
					this.rGVShopStateMap2.DataSource = (from m in ralrotro2.ShopStateMaps
					where m.ssm_Setting == (int?)this.IdUstawienia && m.ssm_Type == 2
					 select m).ToList();
					// Deliveries use the same pattern again, with delivery_Id 0 as the
					// placeholder.
					List<Delivery> dostawySklepu = (from m in ralrotro2.Deliveries
					where m.delivery_Setting == (int?)this.IdUstawienia
					 select m).ToList();
					dostawySklepu.Add(new Delivery
					{
						delivery_Name = "Has³o kupuj¹cego nie istnieje",
						delivery_Id = 0
					});
					List<Delivery> dostawyZrodla = (from m in ralrotro2.Deliveries
					where m.delivery_Setting == (int?)this.uProdukty.Sklep_Source
					 select m).ToList();
					dostawyZrodla.Add(new Delivery
					{
						delivery_Name = "Has³o kupuj¹cego nie istnieje",
						delivery_Id = 0
					});
					GridViewComboBoxColumn gridViewComboBoxColumn5 = (this.rGVShopStateMap3.Columns["skm_Status_Sk"] as GridViewComboBoxColumn);
					gridViewComboBoxColumn5.DataSource = dostawySklepu;
					gridViewComboBoxColumn5.DisplayMember = "delivery_Name";
					gridViewComboBoxColumn5.ValueMember = "delivery_Id";
					GridViewComboBoxColumn gridViewComboBoxColumn6 = (this.rGVShopStateMap3.Columns["skm_Status_Emo"] as GridViewComboBoxColumn);
					gridViewComboBoxColumn6.DataSource = dostawyZrodla;
					gridViewComboBoxColumn6.DisplayMember = "delivery_Name";
					gridViewComboBoxColumn6.ValueMember = "delivery_Id";
					// cb2SklepCOD shares the platnosciZrodla list with the payment grid's source
					// column, so it also offers the id 0 placeholder.
					this.cb2SklepCOD.DataSource = platnosciZrodla;
					this.cb2SklepCOD.DisplayMember = "payment_Name";
					this.cb2SklepCOD.ValueMember = "payment_Id";
					this.cb2SklepCOD.SelectedValue = this.uProdukty.Sklep_COD;
					this.rGVShopStateMap3.DataSource = (from m in ralrotro2.ShopStateMaps
					where m.ssm_Setting == (int?)this.IdUstawienia && m.ssm_Type == 3
					 select m).ToList();
				}
			}
			catch (Exception ex)
			{
				// When evLog is null the exception is swallowed without any trace, and the
				// bindings done before the failure stay in place.
				if (this.evLog != null)
				{
					this.evLog.WriteEntry("ZaladujGridaShopStateMap - " + ex.Message, EventLogEntryType.Error);
				}
			}
		}

		private void ZaladujGridaKursow()
		{
			this.rGVKurs.Rows.Clear();
			try
			{
				// The EmoWal lookup column is set up before the grid gets its rows, so each rate
				// row can show the rs_Nazwa for its rs_WalId.
				GridViewComboBoxColumn gridViewComboBoxColumn = (this.rGVKurs.Columns["EmoWal"] as GridViewComboBoxColumn);
				// Wrapping lCurrencies in a BindingSource gives the column a list-change aware
				// source; no database access happens in this method.
				gridViewComboBoxColumn.DataSource = new BindingSource(this.lCurrencies, null);
				gridViewComboBoxColumn.DisplayMember = "rs_Nazwa";
				gridViewComboBoxColumn.ValueMember = "rs_WalId";
				this.rGVKurs.DataSource = this.lCurrencyRates;
			}
			catch (Exception ex)
			{
				if (this.evLog != null)
				{
					this.evLog.WriteEntry("ZaladujGridaKursow - " + ex.Message, EventLogEntryType.Error);
				}
			}
		}
	}
}
