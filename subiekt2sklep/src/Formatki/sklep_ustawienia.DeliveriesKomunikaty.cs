/*
 * Persists edits from grids on a settings form through the `ralrotro` context and keeps three
 * export checkboxes mutually exclusive. Each grid handler opens its own context per event, finds
 * the entity by the row's id cell, and then deletes, updates or inserts it. Status message texts
 * are loaded into the editors when the status grid selection changes, and a button writes them
 * back to every selected status. Exceptions are written to `evLog` when it is set and are
 * otherwise swallowed, so the grid can show a change that was never stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.Common;

using Telerik;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;


using System.Diagnostics;
using HtmlAgilityPack;
using SpiceLogic.WinHTMLEditor;
using SpiceLogic.WinHTMLEditor.WinForm;
using System.Net.Mail;
using System.Data.Entity;
using bralaVik.Helpers;
using Telerik.WinControls;
using Telerik.WinControls.UI.UI_Theme_Designer;

using Telerik.WinControls.Primitives;
using System.IO.Compression;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Only the first entry of `NewItems` is processed, so a change that carries several rows
        /// stores just one of them.
        /// </summary>
        private void RGVDeliveries_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {   
            // A change with no new items does nothing.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo rowInfo = e.NewItems[0] as GridViewDataRowInfo;
                    if (rowInfo != null)
                    {
                        // A fresh context per event, disposed at the end of the block, so nothing
                        // loaded here is reused by a later event.
                        using (ralrotro ec = new ralrotro(ConnStrEmo))
                        {
                            // An empty id cell becomes 0, which normally matches no stored
                            // delivery. For example, a newly added row with a blank `delivery_Id`
                            // gives `deliveryId` 0, `tObject` stays null, and the row goes to the
                            // insert branch.
                            int deliveryId = (int)(rowInfo.Cells["delivery_Id"].Value ?? 0);
                            Delivery tObject = ec.Deliveries.Where(x => x.delivery_Id == deliveryId).FirstOrDefault();
                            if (e.Action == NotifyCollectionChangedAction.Remove && tObject != null)
                            {
                                // Payment maps are linked to a delivery through `pmap_Delivery`.
                                List<PaymentMap> pMaps = ec.PaymentMaps.Where(x => x.pmap_Delivery == deliveryId).ToList();
                                bool delete = true;
                                // The user is asked only when linked maps exist. Answering No
                                // leaves both the maps and the delivery stored. Answering Yes
                                // deletes the maps before the delivery they point to.
                                if (pMaps.Count>0)
                                {
                                    if (MessageBox.Show(this, String.Format("Czy usunąć powiązane metody płatności dla wysyłki {0} ? ", tObject.delivery_Name), "Uwaga !", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        ec.SingleDelete(pMaps);
                                    }
                                    else delete = false;
                                }
                                if (delete) ec.SingleDelete(tObject);
                            }
                            else if (tObject != null)
                            {
                                // Any action other than a remove, on a delivery that is found,
                                // copies the five editable text columns. An empty cell stores
                                // null, not an empty string.
                                tObject.delivery_Name = rowInfo.Cells["delivery_Name"].Value?.ToString();
                                tObject.delivery_SKU = rowInfo.Cells["delivery_SKU"].Value?.ToString();
                                tObject.delivery_TAX = rowInfo.Cells["delivery_TAX"].Value?.ToString();
                                tObject.delivery_ShopCode = rowInfo.Cells["delivery_ShopCode"].Value?.ToString();
                                tObject.delivery_Payment = rowInfo.Cells["delivery_Payment"].Value?.ToString();
                                ec.SingleUpdate(tObject);
                            }
                            else
                            {
                                // No stored match, so a new delivery is created and tied to the
                                // current settings record `IdUstawienia`.
                                Delivery nDelivery = new Delivery();
                                nDelivery.delivery_Setting = IdUstawienia;
                                nDelivery.delivery_SKU = rowInfo.Cells["delivery_SKU"].Value?.ToString();
                                nDelivery.delivery_Name = rowInfo.Cells["delivery_Name"].Value?.ToString();
                                nDelivery.delivery_TAX = rowInfo.Cells["delivery_TAX"].Value?.ToString();
                                nDelivery.delivery_ShopCode = rowInfo.Cells["delivery_ShopCode"].Value?.ToString();
                                nDelivery.delivery_Payment = rowInfo.Cells["delivery_Payment"].Value?.ToString();
                                ec.SingleInsert(nDelivery);
                                // The id assigned on insert is written back into the row, so later
                                // edits of the same row find this entity instead of inserting a
                                // duplicate.
                                rowInfo.Cells["delivery_Id"].Value = nDelivery.delivery_Id;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Without `evLog`, the exception is dropped silently.
                    if (evLog != null)
                    {
                        evLog.WriteEntry("RGVDeliveries_RowsChanged:" + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
        
        /// <summary>
        /// Follows the same find, then delete, update or insert pattern as the deliveries grid, but
        /// keyed by a long `login_Id`.
        /// </summary>
        private void RGVLoginAllegro_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo rowInfo = e.NewItems[0] as GridViewDataRowInfo;
                    if (rowInfo != null)
                    {
                        using (ralrotro ec = new ralrotro(ConnStrEmo))
                        {
                            // The unboxing cast needs the cell to hold a boxed long. A boxed int
                            // would throw `InvalidCastException`, which ends in the catch below.
                            long loginId = (long)(rowInfo.Cells["login_Id"].Value ?? (long)0);
                            LoginAllegro tObject = ec.LoginAllegro.Where(x => x.login_Id == loginId).FirstOrDefault();
                            if (e.Action == NotifyCollectionChangedAction.Remove && tObject != null)
                            {
                                ec.SingleDelete(tObject);
                            }else if (tObject != null)
                            {
                                tObject.login_Name = rowInfo.Cells["login_Name"].Value?.ToString();
                                ec.SingleUpdate(tObject);
                            }
                            else
                            {
                                // Unlike deliveries, the new record takes its key from the
                                // `login_Id` cell, so the id comes from the row and is not
                                // generated.
                                ec.SingleInsert(new LoginAllegro()
                                {
                                    login_Id = (long)rowInfo.Cells["login_Id"].Value,
                                    login_Name = rowInfo.Cells["login_Name"].Value?.ToString()
                                });
                                ec.SaveChanges();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("RGVLoginAllegro_RowsChanged:" + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }

        #region Dane logowania

        /// <summary>
        /// Status rows are only updated, never inserted or deleted. The lookup is also limited to
        /// statuses of the current shop `IdUstawienia`.
        /// </summary>
        private void dgKomuniakty_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo rowInfo = e.NewItems[0] as GridViewDataRowInfo;
                    if (rowInfo != null)
                    {
                        using (ralrotro ec = new ralrotro(ConnStrEmo))
                        {
                            // There is no null fallback here, so a row with an empty `st_Id`
                            // throws and is only logged.
                            int statusId = (int)(rowInfo.Cells["st_Id"].Value);
                            statusy tObject = ec.statusy.Where(x => x.st_Id == statusId && x.st_Sklep == IdUstawienia).FirstOrDefault();
                            if (tObject != null)
                            {
                                // For the checkbox cells, a null value reads as false.
                                tObject.st_SMS = rowInfo.Cells["st_SMS"].Value != null && (bool)rowInfo.Cells["st_SMS"].Value;
                                tObject.st_Termin = rowInfo.Cells["st_Termin"].Value != null && (bool)rowInfo.Cells["st_Termin"].Value;
                                // A null day count is stored as 0 and a null email as an empty
                                // string.
                                tObject.st_TerminDni = rowInfo.Cells["st_TerminDni"].Value == null ?  0 : (int)rowInfo.Cells["st_TerminDni"].Value;
                                tObject.st_Email = rowInfo.Cells["st_Email"].Value == null ? string.Empty : rowInfo.Cells["st_Email"].Value?.ToString();
                                tObject.st_Paczki = rowInfo.Cells["st_Paczki"].Value != null && (bool)rowInfo.Cells["st_Paczki"].Value;
                                // The branch is overwritten only when the cell has a value, so an
                                // empty cell keeps the stored `st_Oddzial`.
                                if (rowInfo.Cells["st_Oddzial"].Value != null){
                                    tObject.st_Oddzial = (int)rowInfo.Cells["st_Oddzial"].Value;
                                }
                            
                                ec.SingleUpdate(tObject);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("dgKomuniakty_RowsChanged:" + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the four editor values into every selected status, so one message can be applied
        /// to several statuses at once. Each row has its own context and try block, so a failure on
        /// one row does not stop the rest.
        /// </summary>
        private void rButSaveMsg_Click(object sender, EventArgs e)
        {
            foreach (var item in dgKomuniakty.SelectedRows)
            {
                try
                {
                    // This handler builds its connection string with `Form1.GetConnStr` instead of
                    // `ConnStrEmo`. Its lookup matches on `st_Id` alone, without the shop filter
                    // used in `dgKomuniakty_RowsChanged`.
                    using (ralrotro ec = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                    {
                        int statusId = (int)(item.Cells["st_Id"].Value);
                        statusy tObject = ec.statusy.Where(x => x.st_Id == statusId).FirstOrDefault();
                        if (tObject != null)
                        {
                            tObject.st_Komunikat = txtKomunikat.Text;
                            tObject.st_HTML = wFHEditor.BodyHtml;
                            tObject.st_msgSMS = txtSMS.Text;
                            tObject.st_Subject = txtSubject.Text;
                            ec.SingleUpdate(tObject);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("rButSaveMsg_Click:" + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the stored message of each selected status into the editors. When several rows are
        /// selected, each one overwrites the previous, so the editors show the last row in
        /// `SelectedRows`. An empty selection leaves the editors unchanged.
        /// </summary>
        private void dgKomuniakty_SelectionChanged(object sender, EventArgs e)
        {
            foreach (var item in dgKomuniakty.SelectedRows)
            {
                // There is no try block here, so a database or cast error propagates to the caller
                // of the event.
                using (ralrotro ec = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 10)))
                {
                    int statusId = (int)(item.Cells["st_Id"].Value);
                    statusy tObject = ec.statusy.Where(x => x.st_Id == statusId).FirstOrDefault();
                    if (tObject != null)
                    {
                        txtKomunikat.Text = tObject.st_Komunikat;
                        wFHEditor.BodyHtml = tObject.st_HTML;
                        txtSMS.Text = tObject.st_msgSMS;
                        txtSubject.Text = tObject.st_Subject;

                    }
                }
            }
        }
        #endregion
        
        #region eksportData

        /// <summary>
        /// Checking one of `chkExpPola`, `chkExpCech` and `chkExpNormal` disables and unchecks the
        /// other two, and unchecking it enables them again. The siblings' handlers are detached
        /// first because setting their `Checked` to false would run them. For example, checking
        /// `chkExpPola` unchecks `chkExpCech`, whose handler would take its else branch and
        /// re-enable `chkExpPola` and `chkExpNormal`, undoing the disable just made.
        /// </summary>
        private void chkExpPola_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox rCBsende = (RadCheckBox)sender;
            // Removing a handler that is not attached is a no-op, so this is harmless when the
            // handler is already detached.
            chkExpCech.CheckStateChanged -= chkExpCech_CheckedChanged;
            chkExpNormal.CheckStateChanged -= chkExpNormal_CheckedChanged;
            if (rCBsende.Checked)
            {
                chkExpCech.Enabled = false;
                chkExpNormal.Enabled = false;

                // Unchecking happens while the handlers are detached, so this change raises no
                // sibling logic.
                chkExpCech.Checked = false;
                chkExpNormal.Checked = false;
            }
            else
            {
                chkExpCech.Enabled = true;
                chkExpNormal.Enabled = true;
            }
            // The handlers are reattached after the state is settled, each once, so the next user
            // click on a sibling is handled normally.
            chkExpCech.CheckStateChanged += chkExpCech_CheckedChanged;
            chkExpNormal.CheckStateChanged += chkExpNormal_CheckedChanged;
        }

        /// <summary>
        /// Mirrors `chkExpPola_CheckedChanged`, with `chkExpCech` as the option that excludes the
        /// other two.
        /// </summary>
        private void chkExpCech_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox rCBsende = (RadCheckBox)sender;
            chkExpPola.CheckStateChanged -= chkExpPola_CheckedChanged;
            chkExpNormal.CheckStateChanged -= chkExpNormal_CheckedChanged;
            if (rCBsende.Checked)
            {
                chkExpPola.Enabled = false;
                chkExpNormal.Enabled = false;

                chkExpPola.Checked = false;
                chkExpNormal.Checked = false;
            }
            else
            {
                chkExpPola.Enabled = true;
                chkExpNormal.Enabled = true;
            }
            chkExpPola.CheckStateChanged += chkExpPola_CheckedChanged;
            chkExpNormal.CheckStateChanged += chkExpNormal_CheckedChanged;
        }

        
        /// <summary>
        /// Mirrors the other two handlers for `chkExpNormal`, detaching and reattaching the
        /// `chkExpCech` and `chkExpPola` handlers around the change.
        /// </summary>
        private void chkExpNormal_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox rCBsende = (RadCheckBox)sender;
            chkExpCech.CheckStateChanged -= chkExpCech_CheckedChanged;
            chkExpPola.CheckStateChanged -= chkExpPola_CheckedChanged;

            if (rCBsende.Checked)
            {
                chkExpCech.Enabled = false;
                chkExpPola.Enabled = false;
                chkExpCech.Checked = false;
                chkExpPola.Checked = false;
            }
            else
            {
                chkExpCech.Enabled = true;
                chkExpPola.Enabled = true;
            }
            chkExpCech.CheckStateChanged += chkExpCech_CheckedChanged;
            chkExpPola.CheckStateChanged += chkExpPola_CheckedChanged;
        }
        #endregion
    }
}
