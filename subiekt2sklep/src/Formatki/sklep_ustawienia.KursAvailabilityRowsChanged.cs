/*
 * Saves edits from two settings grids to the database and keeps the form's dependent controls in
 * step. Each grid handler takes only the first row in the event and opens a fresh ralrotro context
 * on ConnStrEmo. It adds a record tied to IdUstawienia and writes the new id back into the hidden
 * IdRec cell. Remove and any later edit then look the record up by that cell. The checkbox
 * handlers enable or reset linked controls. The dropdown handler chooses which grid columns show
 * from TypWebserwisu and filters lCzasRealizacji by the chosen status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using bralaVik.Helpers;
using subiekt2sklep.model;
using subiekt2sklep.Properties;
using System.Data.Entity;
using System.Windows.Forms;
using emoToolKit.Eksport.Interface.Status;
using Microsoft.Win32.TaskScheduler;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Handles the currency rate grid. Only NewItems[0] is processed, so multi-row changes save
        /// just the first row. A row without Nazwa is rejected with error text and never reaches
        /// the database.
        /// </summary>
        private void rGVKurs_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo)
                    {
                        GridViewDataRowInfo grvdrNew = e.NewItems[0] as GridViewDataRowInfo;

                        string currencyName = grvdrNew.Cells["Nazwa"].Value == null ? string.Empty : (grvdrNew.Cells["Nazwa"].Value).ToString();
                        if (!string.IsNullOrEmpty(currencyName))
                        {
                            using (var db = new ralrotro(ConnStrEmo))
                            {
                                if (e.Action == NotifyCollectionChangedAction.Add)
                                {
                                    // A rate is inserted only when no record with this name exists
                                    // yet for the current settings id, so each setting holds one
                                    // rate per currency name.
                                    if (db.Currency_rates.Count(p => p.currency_Setting == IdUstawienia && p.currency_Name == currencyName) == 0)
                                    {
                                        // The Kurs cell is unboxed straight to decimal, so a value
                                        // stored as any other type throws InvalidCastException.
                                        // The catch below logs it, and no record is saved.
                                        currency_rate oRecord = new currency_rate
                                        {
                                            currency_Setting = IdUstawienia,
                                            currency_Name = grvdrNew.Cells["Nazwa"].Value == null ? string.Empty : (grvdrNew.Cells["Nazwa"].Value).ToString(),
                                            currency_ExchangeRate = grvdrNew.Cells["Kurs"].Value == null ? 0 : (decimal)grvdrNew.Cells["Kurs"].Value,
                                        };
                                        // After the insert, the key from oRecord is stored in the
                                        // row's IdRec cell. The remove and update branches find
                                        // the database record only through that cell.
                                        db.SingleInsert(oRecord);
                                        grvdrNew.Cells["IdRec"].Value = oRecord.currency_Id;
                                    }
                                    else if (db.Currency_rates.Count(p => p.currency_Setting == IdUstawienia && p.currency_Name == currencyName) < 0)
                                    {
                                        grvdrNew.ErrorText = "Nie jest to prawidłowa nazwa waluty";
                                    }
                                }
                                else if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    // A row that was never saved has no IdRec, so 0 is used as the
                                    // id in the delete filter.
                                    int currency_Id = grvdrNew.Cells["IdRec"].Value == null ? 0 : (int)grvdrNew.Cells["IdRec"].Value;
                                    db.BulkDelete(db.Currency_rates
                                        .Where(p => p.currency_Id == currency_Id));
                                }
                                else
                                {
                                    // Every action other than Add or Remove is treated as an edit.
                                    // Both rate and name are overwritten, and nothing happens if
                                    // no record matches IdRec.
                                    int Id = grvdrNew.Cells["IdRec"].Value == null ? 0 : (int)grvdrNew.Cells["IdRec"].Value;
                                    var oRecord = db.Currency_rates.FirstOrDefault(p => p.currency_Id == Id);
                                    if (oRecord != null)
                                    {
                                        oRecord.currency_ExchangeRate = grvdrNew.Cells["Kurs"].Value == null ? 0 : (decimal)grvdrNew.Cells["Kurs"].Value;
                                        oRecord.currency_Name = grvdrNew.Cells["Nazwa"].Value == null ? string.Empty : (grvdrNew.Cells["Nazwa"].Value).ToString();
                                        db.SingleUpdate(oRecord);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // An empty currency name leaves the row in the grid, showing only this
                            // message.
                            grvdrNew.ErrorText = "Klikij dwa razy w blok currency setting i wybierz walutę";
                        }
                    }



                }
                catch (Exception ex)
                {
                    // Exceptions are only logged, and only when evLog is set. The grid keeps the
                    // user's change even when the database step failed.
                    evLog?.WriteEntry("Błąd metody rGVKurs_RowsChanged: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Checking this box disables chkInvoiceSendState. Unchecking enables it again, and either
        /// way it ends up unchecked.
        /// </summary>
        private void chkIsSendShopInvoice_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                chkInvoiceSendState.Enabled = false;
                chkInvoiceSendState.Checked = false;
            } 
            else
            {
                chkInvoiceSendState.Enabled = true;
                chkInvoiceSendState.Checked = false;
            }
        }

        /// <summary>
        /// The queue number field is editable only while this checkbox is checked.
        /// </summary>
        private void chkBSWUpdateQueue_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                nUDBSWUpdateQueue.Enabled = true;
            }
            else
            {
                nUDBSWUpdateQueue.Enabled = false;
            }
        }
        /// <summary>
        /// Handles the availability grid in the same way, but records are unique per settings id
        /// and ShopStatus id rather than per name. A null Hour or ShopStatus cell becomes 0.
        /// </summary>
        private void rGVAvailbility_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo)
                    {
                        GridViewDataRowInfo grvdrNew = e.NewItems[0] as GridViewDataRowInfo;
                        string sName = grvdrNew.Cells["ERPStock"].Value == null ? string.Empty : (grvdrNew.Cells["ERPStock"].Value).ToString();
                        int idShop = grvdrNew.Cells["ShopStatus"].Value == null ? 0 : (int)grvdrNew.Cells["ShopStatus"].Value;
                        int hour = grvdrNew.Cells["Hour"].Value == null ? 0 : (int)grvdrNew.Cells["Hour"].Value;
                        // Saving needs an ERPStock name and a non-negative status id. A missing
                        // status is read as 0, which passes this check.
                        if (!string.IsNullOrEmpty(sName) && idShop >= 0)
                        {
                            using (var db = new ralrotro(ConnStrEmo))
                            {
                                if (e.Action == NotifyCollectionChangedAction.Add)
                                {
                                    // Counts existing records for this settings id and status id.
                                    // With none, the row is inserted; with one or more, the row
                                    // gets the duplicate message instead.
                                    if (db.sl_czas_realizacji.Count(p => p.scr_Sklep == IdUstawienia && p.scr_SklepId == idShop) == 0)
                                    {
                                        sl_czas_realizacji oRecord = new sl_czas_realizacji
                                        {
                                            scr_Sklep = IdUstawienia,
                                            scr_Nazwa = grvdrNew.Cells["ERPStock"].Value == null ? string.Empty : (grvdrNew.Cells["ERPStock"].Value).ToString(),
                                            scr_SklepId = (int?)grvdrNew.Cells["ShopStatus"].Value == null ? 0 : (int)grvdrNew.Cells["ShopStatus"].Value,
                                            scr_Hour = grvdrNew.Cells["Hour"].Value == null ? 0 : (int)grvdrNew.Cells["Hour"].Value
                                        };
                                        db.SingleInsert(oRecord);
                                        grvdrNew.Cells["IdRec"].Value = oRecord.scr_Id;
                                    }
                                    else if (db.sl_czas_realizacji.Count(p => p.scr_Sklep == IdUstawienia && p.scr_SklepId == idShop) > 0)
                                    {
                                        grvdrNew.ErrorText = "To powiązanie już zostało wprowadzone";
                                    }
                                }
                                else if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    int Id = grvdrNew.Cells["IdRec"].Value == null ? 0 : (int)grvdrNew.Cells["IdRec"].Value;
                                    db.BulkDelete(db.sl_czas_realizacji
                                        .Where(p => p.scr_Id == Id));
                                }
                                else
                                {
                                    // An edit updates only the name and hour. The status id chosen
                                    // when the row was added is never changed here.
                                    int sId = grvdrNew.Cells["IdRec"].Value == null ? 0 : (int)grvdrNew.Cells["IdRec"].Value;
                                    var oRecord = db.sl_czas_realizacji.FirstOrDefault(p => p.scr_Id == sId);
                                    if (oRecord != null)
                                    {
                                        oRecord.scr_Nazwa = grvdrNew.Cells["ERPStock"].Value == null ? string.Empty : (grvdrNew.Cells["ERPStock"].Value).ToString();
                                        oRecord.scr_Hour = hour;
                                        db.SingleUpdate(oRecord);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A negative status id gets the "status must be chosen" message.
                            // Otherwise the failing condition was an empty ERPStock name.
                            if (idShop < 0)
                            {
                                grvdrNew.ErrorText = "Musi być wybrany status do realizacji";
                            }
                            else
                            {
                                grvdrNew.ErrorText = "Ni jest prawidłowa nazwa statusu realizacji";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logged the same way as the currency handler, with the message text shown
                    // here.
                    evLog?.WriteEntry("Błąd metody cbTypeAvailibility_SelectedValueChanged: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Rebinds the availability grid when the status dropdown changes. The selected value may
        /// be a ShopStatus object, giving its Id, or a boxed int. Any other value, including null,
        /// leaves stockId at 0.
        /// </summary>
        private void cbTypeAvailibility_SelectedValueChanged_1(object sender, EventArgs e)
        {
            int stockId = 0;
            RadDropDownList selValue = (RadDropDownList)sender;
            if (selValue.SelectedValue is ShopStatus)
            {
                stockId = ((ShopStatus)selValue.SelectedValue).Id;
            } else if (selValue.SelectedValue is int)
            {
                stockId = selValue.SelectedValue == null ? 0 : (int)selValue.SelectedValue;
            }

            // Nazwa shows only when TypWebserwisu is "Sklep", and ERPStock only when it is
            // "Szablon". For any other value both columns are hidden.
            foreach (var vCol in dgvCzasDostepnosc.Columns)
            {
                switch (vCol.Name)
                {
                    case "Nazwa":
                        vCol.IsVisible = TypWebserwisu == "Sklep" ? true : false;
                        break;

                    case "ERPStock":
                        vCol.IsVisible = TypWebserwisu == "Szablon" ? true : false;
                        break;

                    default:
                        break;
                }
            }

            // Values 1 and 2 show fixed subsets of lCzasRealizacji picked by czasr_Id, and 3 shows
            // the full list. For example, a ShopStatus with Id 2 shows just the two ids in case 2.
            // Any other value, including 0, binds an empty list.
            switch (stockId)
            {
                case 1:
                    dgvCzasDostepnosc.DataSource = lCzasRealizacji.Where(p => p.czasr_Id == 1993118043 || p.czasr_Id == 1993118048 || p.czasr_Id == 1051220571 || p.czasr_Id == 995596898 );
                    break;
                case 2:
                    dgvCzasDostepnosc.DataSource = lCzasRealizacji.Where(p => p.czasr_Id == 260621770 || p.czasr_Id == 1620977096 );
                    break;
                case 3:
                    dgvCzasDostepnosc.DataSource = lCzasRealizacji;
                    break;
                default:
                    dgvCzasDostepnosc.DataSource = new List<czas_realizacji>();
                    break;
            }
        }
    }
}
