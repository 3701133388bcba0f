using emoToolKit.Eksport.Interface.Status;
using System;
using System.Collections.Generic;
using System.Linq;

namespace subiekt2sklep.Formatki
{
    partial class sklep_ustawienia
    {
        #region
        /// <summary>
        /// Only the first item of the change is handled. Rows with an empty UnitName or SKU are
        /// never inserted, removed or updated; they only get an error text. Any exception is
        /// swallowed and written to the event log when one is set.
        /// </summary>
        private void rGVUnits_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo rowInfo = e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;

                    if (rowInfo != null)
                    {

                        string UnitName = rowInfo.Cells["UnitName"].Value == null ? string.Empty : rowInfo.Cells["UnitName"].Value.ToString();
                        // The Id cell must hold a boxed int or null, or the cast throws. A row not
                        // yet saved reads as 0.
                        int id = rowInfo.Cells["Id"].Value == null ? 0 : (int)rowInfo.Cells["Id"].Value;
                        string sku = rowInfo.Cells["SKU"].Value == null ? string.Empty : rowInfo.Cells["SKU"].Value.ToString();

                        if (!string.IsNullOrEmpty(UnitName) && !string.IsNullOrEmpty(sku))
                        {
                            using (model.ralrotro db = new model.ralrotro(ConnStrEmo))
                            {
                                if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Add)
                                {
                                    // A unit must be unique per setting and SKU. The name is not
                                    // part of the check.
                                    if (db.Units.Where(u => u.Setting == IdUstawienia && u.SKU == sku).Count() == 0)
                                    {
                                        model.unit unit = new model.unit()
                                        {
                                            Setting = IdUstawienia,
                                            SKU = sku,
                                            UnitName = UnitName
                                        };
                                        db.SingleInsert(unit);
                                        // Write the new Id back into the grid, because the remove
                                        // and update branches find the record only by this Id.
                                        rowInfo.Cells["Id"].Value = unit.Id;
                                    }
                                    else
                                    {
                                        rowInfo.ErrorText = "Nie można dodać dwóch takich samych wpisów!";
                                    }
                                }
                                else if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                                {
                                    // Removal is limited to the current setting, so a matching Id
                                    // under another setting is left untouched.
                                    db.BulkDelete(db.Units.Where(u => u.Id == id && u.Setting == IdUstawienia));
                                }
                                else
                                {
                                    model.unit unit = db.Units.Where(u => u.Id == id).FirstOrDefault();
                                    if (unit != null)
                                    {
                                        unit.SKU = sku;
                                        unit.UnitName = UnitName;
                                        db.SingleUpdate(unit);
                                    }
                                }
                            }
                        }
                        else
                        {
                            rowInfo.ErrorText = "Prosze uzupełnić wszystkie dane!";
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry($"Wystąpił błąd: {ex.Message}", System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }

        #endregion
        private void chkInvoiceWithCorrecting_CheckStateChanged(object sender, EventArgs e)
        {
            var chk = (Telerik.WinControls.UI.RadCheckBox)sender;

            if (chk.Checked)
            {
                cbInvoiceCorrectingSeries.Enabled = true;
            }
            else
            {
                cbInvoiceCorrectingSeries.Enabled = false;
            }
        }
        private void txtInneSearch_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.TextBox txt = (System.Windows.Forms.TextBox)sender;
            // Every control in panelInne must be a RadCheckBox, or Cast throws. Sorting by text
            // gives an alphabetical layout.
            List<Telerik.WinControls.UI.RadCheckBox> rcb = panelInne.Controls.Cast<Telerik.WinControls.UI.RadCheckBox>()
                .ToList()
                .OrderBy(x => x.Text)
                .ToList();

            // Matches are laid out in 20 px rows across two columns. With a panel height of 100,
            // the tops are 20, 40, 60 and 80. After that, cTop becomes 100, which is more than 100
            // - 20, so the next item starts the right column at half the width.
            int cLeft = 10;
            int cTop = 20;
            foreach (Telerik.WinControls.UI.RadCheckBox item in rcb)
            {
                // The match is case-insensitive, and an empty filter shows every checkbox.
                if (string.IsNullOrEmpty(txt.Text) || item.Text.ToLower().Contains(txt.Text.ToLower()))
                {
                    item.Visible = true;
                    item.Left = cLeft;
                    item.Top = cTop;
                    item.Width = (panelInne.Width / 2) - 10;
                    cTop = cTop + 20;
                    if (panelInne.Height - 20 < cTop)
                    {
                        cLeft = panelInne.Width / 2;
                        cTop = 20;
                    }
                }
                else
                {
                    // Non-matching items are hidden and moved off the layout origin.
                    item.Left = -10;
                    item.Top = -10;
                    item.Visible = false;
                }
            }
        }

        private void butAddUwaga_Click(object sender, EventArgs e)
        {
            var frm = new Formatki.Sklep.AddUwaga(ConnStrEmo)
            {
                evLog = evLog,
            };
            frm.ShowDialog();

            // The dialog may have added a note, so reload the list and rebind the combo column's
            // lookup after it closes.
            ZaladujUwagi();
            dGVuwagi.DataSource = lUwagi;
            var vUwagi = (Telerik.WinControls.UI.GridViewComboBoxColumn)dGVuwagi.Columns["UwagaId"];
            vUwagi.DataSource = lDicUwagi;
            vUwagi.DisplayMember = "Uwaga";
            vUwagi.ValueMember = "UwagaId";
        }
        private void chkAddDeliveryCostToLineWDT_CheckStateChanged(object sender, EventArgs e)
        {
            var chk = (Telerik.WinControls.UI.RadCheckBox)sender;
            // Detach the partner handler first: unchecking chkAddDeliveryCostToLine would
            // otherwise run its handler, which in turn edits this checkbox. The two options are
            // kept mutually exclusive, and checking one disables and clears the other.
            chkAddDeliveryCostToLine.CheckStateChanged -= chkAddDeliveryCostToLine_CheckStateChanged;
            if (chk.Checked)
            {
                chkAddDeliveryCostToLine.Enabled = false;
                chkAddDeliveryCostToLine.Checked = false;
            }
            else
            {
                chkAddDeliveryCostToLine.Enabled = true;
            }
            chkAddDeliveryCostToLine.CheckStateChanged += chkAddDeliveryCostToLine_CheckStateChanged;
        }
        private void chkAddDeliveryCostToLine_CheckStateChanged(object sender, EventArgs e)
        {
            // Same guard as in the WDT handler. Without the unsubscribe, the two handlers would
            // call each other each time one clears the other.
            chkAddDeliveryCostToLineWDT.CheckStateChanged -= chkAddDeliveryCostToLineWDT_CheckStateChanged;
            if (((Telerik.WinControls.UI.RadCheckBox)sender).Checked)
            {
                chkAddDeliveryCostToLineWDT.Enabled = false;
                chkAddDeliveryCostToLineWDT.Checked = false;
            }
            else
            {
                chkAddDeliveryCostToLineWDT.Enabled = true;
            }
            chkAddDeliveryCostToLineWDT.CheckStateChanged += chkAddDeliveryCostToLineWDT_CheckStateChanged;
        }
        private void cbPriceProductForShop_SelectedValueChanged(object sender, EventArgs e)
        {
            var cb = (Telerik.WinControls.UI.RadDropDownList)sender;
            bool enabled = false;

            // SelectedValue can be either a ShopStatus or a boxed int. Any other type makes the
            // int cast throw. A null value counts as 0.
            if(cb.SelectedValue is ShopStatus)
            {
                if (((ShopStatus)cb.SelectedValue).Id > 0)
                {
                    enabled = true;
                }
                else
                {
                    enabled = false;
                }
            }
            else
            {
                if ((cb.SelectedValue == null ? 0 : (int)cb.SelectedValue) > 0)
                {
                    enabled = true;
                }
                else
                {
                    enabled = false;
                }
            }



            if (enabled)
            {
                chkReplacePriceForNet.Enabled = true;
            }
            else
            {
                // Clear the option as well, so it can't stay checked while disabled.
                chkReplacePriceForNet.Enabled = false;
                chkReplacePriceForNet.Checked = false;
            }

        }
        private void chkWiazanieKrzyzowe_CheckStateChanged(object sender, EventArgs e)
        {
            var chk = (Telerik.WinControls.UI.RadCheckBox)sender;

            if (chk.Checked)
            {
                cBpwWiazanieKrzyzowe.Enabled = true;
            }
            else
            {
                cBpwWiazanieKrzyzowe.Enabled = false;
                // Reset the selection to the "0" value when cross-binding is switched off.
                cBpwWiazanieKrzyzowe.SelectedValue = "0";
            }
        }

        #region SubiektUsers

        private void chkEnableUsers_CheckStateChanging(object sender, Telerik.WinControls.UI.CheckStateChangingEventArgs args)
        {
            // When MarketPlaceId is above 0, the change goes through without asking, since Cancel
            // is left as it is.
            if (MarketPlaceId > 0)
            {
                return;

            }
            // Checked still holds the state before the change, so false here means the user is
            // activating.
            if (!((Telerik.WinControls.UI.RadCheckBox)sender).Checked)
            {
                if (System.Windows.Forms.MessageBox.Show("Czy chcesz aktywować rejestrowanie użytkowników?", "Informacja", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    args.Cancel = false;
                }
                else
                {
                    args.Cancel = true;
                }
            }
            else
            {
                if (System.Windows.Forms.MessageBox.Show("Czy chcesz deaktywować rejestrowanie użytkowników?", "Informacja", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    args.Cancel = false;
                }
                else
                {
                    args.Cancel = true;
                }
            }
        }
        private void butNewUser_Click(object sender, EventArgs e)
        {
            var frm = new Formatki.Sklep.fUser()
            {
                evLog = evLog
            };
            frm.ShowDialog();

            // Reload the list after the dialog closes, whatever its result.
            using (var dbs = new model.ralrotro(ConnStrEmo))
            {
                dgAppUsers.DataSource = dbs.AppUsers.ToList();
            }
        }
        private void tSMIUserEdit_Click(object sender, EventArgs e)
        {
            var selRow = dgAppUsers.SelectedRows;

            if (selRow.Count > 0)
            {
                // DataBoundItem may not be an AppUser, in which case null is passed to the form.
                model.AppUser selAppUser = selRow.FirstOrDefault().DataBoundItem as model.AppUser;

                var frm = new Formatki.Sklep.fUser()
                {
                    evLog = evLog,
                    AppUser = selAppUser

                };
                frm.ShowDialog();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Prosze zazanaczyć użytkownika do edycji!", "Informacja", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        private void tsmiUserDelete_Click(object sender, EventArgs e)
        {
            var selRow = dgAppUsers.SelectedRows;

            if (selRow.Count > 0)
            {
                if (System.Windows.Forms.MessageBox.Show("Czy na pewno chcesz usunąć wybranego użytkownika?", "Pytanie", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    using (var dbs = new model.ralrotro(ConnStrEmo))
                    {
                        // All selected users are deleted through one context, and the list is
                        // reloaded once afterwards. Rows that are not bound to an AppUser are
                        // skipped.
                        foreach (Telerik.WinControls.UI.GridViewRowInfo rowInfo in selRow)
                        {
                            model.AppUser selAppUser = rowInfo.DataBoundItem as model.AppUser;

                            if (selAppUser != null)
                            {
                                dbs.SingleDelete(selAppUser);
                            }
                        }
                        dgAppUsers.DataSource = dbs.AppUsers.ToList();
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Prosze zazanaczyć użytkownika do usunięcia!", "Informacja", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        #endregion
    }
}
