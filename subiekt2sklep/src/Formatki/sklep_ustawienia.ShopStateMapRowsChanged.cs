/*
 * Keeps the order-status and payment mapping grids of the shop settings form in step with the
 * ShopStateMap table, and fills their choice lists. When a shop is picked, its statuses, payments
 * and deliveries are loaded and each list gets a "-- nie wybrano --" entry. These lists then feed
 * the target combo column of three grids and two single combo boxes. The two RowsChanged handlers
 * write the first row of each grid change straight to ShopStateMap through a short-lived ralrotro
 * context, storing ssm_Type 1 for the status grid and 2 for the payment grid. Errors go to evLog
 * when it exists and are otherwise dropped.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Linq;
using System.Data.Entity.Migrations;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using System.Windows.Forms;
using System.Security.Policy;
using bralaVik.Rejestry;
using bralaVik;
using Telerik.WinControls.UI.Localization;
using System.ServiceProcess;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
    private void cb2SklepSource_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Zero means no shop. SelectedValue is read either as a whole sklepy item or as a
                // boxed int id. A null value keeps 0, so the method returns without rebinding
                // anything. Any other type makes the int cast throw, which ends in the catch.
                int shopId = 0;
                var shop = (ComboBox)sender;
                if (shop.SelectedValue is sklepy)
                {
                    shopId = (shop.SelectedValue as sklepy).s_Id;
                }
                else if (shop.SelectedValue != null)
                {
                    shopId = (int)shop.SelectedValue;
                }

                if (shopId == 0)
                    return;

                using (ralrotro cn = new ralrotro(ConnStrEmo))
                {
                    // Each query is materialized with ToList before the context is disposed. The
                    // placeholder is then appended at the end of each list, so every combo offers
                    // an explicit "not chosen" entry.
                    var statuses = cn.statusy.Where(s => s.st_Sklep == shopId).ToList();
                    statuses.Add(new subiekt2sklep.model.statusy() { st_Nazwa = "-- nie wybrano --", st_SklepId = 0 });
                    var deliveryCosts = cn.Deliveries.Where(d => d.delivery_Setting == shopId).ToList();
                    deliveryCosts.Add(new subiekt2sklep.model.Delivery() { delivery_Name = "-- nie wybrano --", delivery_Id = 0 });
                    var payments = cn.Payments.Where(p => p.payment_Setting == shopId).ToList();
                    payments.Add(new subiekt2sklep.model.Payment() { payment_Name = "-- nie wybrano --", payment_Id = 0 });
                    // All three grids use a column named shopStateId2 as their target column and
                    // differ only in its source: statuses here, payments for rGVShopStateMap2 and
                    // deliveries for rGVShopStateMap3. The value kept in each cell is the matching
                    // IdAllegro member, not the local id.
                    var shopStateComboBoxColumn = rGVShopStateMap.Columns["shopStateId2"] as GridViewComboBoxColumn;
                    shopStateComboBoxColumn.DataSource = statuses;
                    shopStateComboBoxColumn.DisplayMember = "st_Nazwa";
                    shopStateComboBoxColumn.ValueMember = "st_IdAllegro";
                    var sklepPaymentCOmboBoxColumn = rGVShopStateMap2.Columns["shopStateId2"] as GridViewComboBoxColumn;
                    sklepPaymentCOmboBoxColumn.DataSource = payments;
                    sklepPaymentCOmboBoxColumn.DisplayMember = "payment_Name";
                    sklepPaymentCOmboBoxColumn.ValueMember = "payment_IdAllegro";
                    var sklepDeliveryCOmboBoxColumn = rGVShopStateMap3.Columns["shopStateId2"] as GridViewComboBoxColumn;
                    sklepDeliveryCOmboBoxColumn.DataSource = deliveryCosts;
                    sklepDeliveryCOmboBoxColumn.DisplayMember = "delivery_Name";
                    sklepDeliveryCOmboBoxColumn.ValueMember = "delivery_IdAllegro";
                    // This combo is bound to the same statuses list instance as the grid column.
                    // The saved choice from uProdukty.Sklep_ChangeStatus is set only after
                    // binding, so it is looked up in the new list.
                    cb2sklepChangeStatus.DataSource = statuses;
                    cb2sklepChangeStatus.DisplayMember = "st_Nazwa";
                    cb2sklepChangeStatus.ValueMember = "st_IdAllegro";
                    cb2sklepChangeStatus.SelectedValue = uProdukty.Sklep_ChangeStatus;
                    cb2SklepCOD.DataSource = payments;
                    cb2SklepCOD.DisplayMember = "payment_Name";
                    cb2SklepCOD.ValueMember = "payment_IdAllegro";
                    cb2SklepCOD.SelectedValue = uProdukty.Sklep_COD;
                }
            }

            catch (Exception ex)
            {
                // A failure is logged only when evLog is set. Otherwise it is swallowed, and any
                // bindings made before the error stay as they are.
                if(evLog != null)
                evLog.WriteEntry("cb2SklepSource_SelectedValueChanged: " + ex.Message, EventLogEntryType.Error);
            }
        }

        private void rGVShopStateMap_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {

            // Only events that carry new items are handled, and only the first of those items. The
            // delete branch is therefore reached only when the event lists the removed row in
            // NewItems.
            if(e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    var v = e.NewItems[0] as GridViewDataRowInfo;
                    if (v != null)
                    { 
                    // A null Id cell means the row has never been saved, so it maps to 0. This
                    // cast and the ones below throw if a cell holds anything but a boxed int,
                    // which ends in the catch.
                    var Id = v.Cells["Id"].Value == null ? 0 : (int)v.Cells["Id"].Value;
                    using (ralrotro cn = new ralrotro(ConnStrEmo))
                    {
                        if (e.Action == NotifyCollectionChangedAction.Add)
                        {
                            // For example, a new row with shopStateId 5 and an empty shopStateId2
                            // is stored as StateIn 5 and StateOut 0, under the current
                            // IdUstawienia, with ssm_Type 1.
                            ShopStateMap shopState = new ShopStateMap() { ssm_Setting = this.IdUstawienia, ssm_StateIn = (int)(v.Cells["shopStateId"].Value == null ? 0 : v.Cells["shopStateId"].Value), 
                                ssm_StateOut = (int)(v.Cells["shopStateId2"].Value == null ? 0 : v.Cells["shopStateId2"].Value), ssm_Type = 1
                            };
                            cn.SingleInsert(shopState);
                            // The generated key is written back into the row's Id cell so that
                            // later edit and remove events for this row can find the record.
                            v.Cells["Id"].Value = shopState.ssm_Id;
                        }
                        else
                        {
                            // The lookup is scoped by setting and by type as well as by id. An id
                            // belonging to another settings record or to the payment grid
                            // therefore never matches here.
                            var uShopState = cn.ShopStateMaps.Where(ss => ss.ssm_Setting == this.IdUstawienia && ss.ssm_Id == Id && ss.ssm_Type == 1).FirstOrDefault();
                            if(e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                cn.SingleDelete(uShopState);
                            }
                            else
                            {
                                // Any action other than Add or Remove is treated as an edit. If no
                                // record is found, for example for an unsaved row with Id 0, the
                                // change is not written.
                                if(uShopState != null)
                                {
                                    uShopState.ssm_StateIn = (int)(v.Cells["shopStateId"].Value == null ? 0 : v.Cells["shopStateId"].Value);
                                    uShopState.ssm_StateOut = (int)(v.Cells["shopStateId2"].Value == null ? 0 : v.Cells["shopStateId2"].Value);
                                    cn.SingleUpdate(uShopState);
                                }
                            }
                        }
                    }
                    }
                }

                catch (Exception ex)
                {
                    if (evLog != null)
                        evLog.WriteEntry("rGVShopStateMap_RowsChanged: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Follows the same steps as the status-grid handler, but for the payment grid; the only
        /// difference is that ssm_Type 2 is stored and matched.
        /// </summary>
        private void rGVShopStateMap2_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {

            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    var v = e.NewItems[0] as GridViewDataRowInfo;
                    if (v != null)
                    {
                        var Id = v.Cells["Id"].Value == null ? 0 : (int)v.Cells["Id"].Value;
                        using (ralrotro cn = new ralrotro(ConnStrEmo))
                        {
                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {
                                // Payment mappings share the ShopStateMap table with status
                                // mappings and are told apart only by ssm_Type 2.
                                ShopStateMap shopState = new ShopStateMap()
                                {
                                    ssm_Setting = this.IdUstawienia,
                                    ssm_StateIn = (int)(v.Cells["shopStateId"].Value == null ? 0 : v.Cells["shopStateId"].Value),
                                    ssm_StateOut = (int)(v.Cells["shopStateId2"].Value == null ? 0 : v.Cells["shopStateId2"].Value),
                                    ssm_Type = 2
                                };
                                cn.SingleInsert(shopState);
                                // The new key is written back to the row, as in the status grid,
                                // so later edits and removals of this row can find it.
                                v.Cells["Id"].Value = shopState.ssm_Id;
                            }
                            else
                            {
                                // The type-2 filter keeps a payment row from ever updating or
                                // deleting a status mapping that has the same id.
                                var uShopState = cn.ShopStateMaps.Where(ss => ss.ssm_Setting == this.IdUstawienia && ss.ssm_Id == Id && ss.ssm_Type == 2).FirstOrDefault();
                                if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    cn.SingleDelete(uShopState);
                                }
                                else
                                {
                                    // Edits to a payment row that was never saved find no record
                                    // and are skipped.
                                    if (uShopState != null)
                                    {
                                        uShopState.ssm_StateIn = (int)(v.Cells["shopStateId"].Value == null ? 0 : v.Cells["shopStateId"].Value);
                                        uShopState.ssm_StateOut = (int)(v.Cells["shopStateId2"].Value == null ? 0 : v.Cells["shopStateId2"].Value);
                                        cn.SingleUpdate(uShopState);
                                    }
                                }
                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    if (evLog != null)
                        evLog.WriteEntry("rGVShopStateMap_RowsChanged: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }
    }
}
