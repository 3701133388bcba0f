/*
 * Fills the shop settings form's dropdowns and grids and saves salesperson contact edits back to
 * the database. LoadTags gets tags and shop price lists from an emoToolKit statusy helper built
 * from the form's current settings, binds them to four dropdowns and selects the saved values from
 * uProdukty. bWStatus_RunWorkerCompleted filters the status, flag and event lists to the current
 * shop (IdUstawienia) for the grids, binds lShopStatus to the status controls and restores the
 * saved selections, then hides the wait indicator. dGVHandlowcy_CellValidated stores an edited
 * email or phone for one salesperson row, and butZaladujCzasRealizacji_Click starts another
 * background worker.
 */
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Interface;
using emoToolKit.Eksport.Interface.Status;
using subiekt2sklep.model;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Mail;
using System.Net.Security;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;


namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Klasa odpowiadająca za obsługę okna i funkcji ustawień sklepu
    /// </summary>
    public partial class sklep_ustawienia : RadForm
    {
        private void LoadTags()
        {
            // One helper instance supplies both lists, and they are kept in the lTags and
            // lShopPrices fields.
            var statusyTMP = new emoToolKit.Eksport.statusy("", this.IdUstawienia, this.uWebserwis, this.uProdukty, ConnStrEmo, null);
            lTags = statusyTMP.GETTags();
            lShopPrices = statusyTMP.GETPrices();
            // Each dropdown gets its own BindingSource over the shared lTags list, because a
            // BindingSource keeps one current position and shared use would tie the controls'
            // positions together.
            this.cbTagZakonczenia.DataSource = new BindingSource(lTags, null);
            this.cbTagZakonczenia.DisplayMember = "Name";
            this.cbTagZakonczenia.ValueMember = "Id";
            // SelectedValue is set only after ValueMember, so the saved tag Id is matched against
            // each item's Id property.
            this.cbTagZakonczenia.SelectedValue = this.uProdukty.TagZakonczenia;


            this.cbTagUniewaznienia.DataSource = new BindingSource(lTags, null);
            this.cbTagUniewaznienia.DisplayMember = "Name";
            this.cbTagUniewaznienia.ValueMember = "Id";
            this.cbTagUniewaznienia.SelectedValue = this.uProdukty.TagUniewaznienia;

            this.cBTagPoczatkowy.DataSource = new BindingSource(lTags, null);
            this.cBTagPoczatkowy.DisplayMember = "Name";
            this.cBTagPoczatkowy.ValueMember = "Id";
            this.cBTagPoczatkowy.SelectedValue = this.uProdukty.TagPrzyjecia;

            this.cbPriceProductForShop.DataSource = new BindingSource(lShopPrices, null);
            this.cbPriceProductForShop.DisplayMember = "Name";
            this.cbPriceProductForShop.ValueMember = "Id";
            this.cbPriceProductForShop.SelectedValue = this.uProdukty.PriceProductForShop;
        }
        /// <summary>
        /// Odbswiez status zmiany statusów
        /// </summary>
        private void bWStatus_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Each grid gets a ToList snapshot of only the rows whose shop key equals
            // IdUstawienia.
            dgvFlagi.DataSource = lStatusyFlaga.Where(x => x.sf_UstawieniaId == IdUstawienia).ToList();
            dgFlagaWejscie.DataSource = lFlagaWejscie.Where(x => x.flagw_Sklep == IdUstawienia).ToList();
            radGVMapaStatusow.DataSource = lStatusy.Where(x => x.st_Sklep == IdUstawienia).ToList();
            rGVEvents.DataSource = lEvents.Where(x => x.msgs_Sklep == IdUstawienia).ToList();
            butZaladujStatusy.Enabled = true;
            // lShopStatus feeds every status control below, mostly through a separate
            // BindingSource for each.
            this.cBStatusPrzyjecia.DataSource = new BindingSource(this.lShopStatus, null);
            this.cBStatusPrzyjecia.DisplayMember = "Name";
            this.cBStatusPrzyjecia.ValueMember = "Id";

            this.cBStatusZakonczenia.DataSource = new BindingSource(this.lShopStatus, null);
            this.cBStatusZakonczenia.DisplayMember = "Name";
            this.cBStatusZakonczenia.ValueMember = "Id";

            ((RadDropDownList)cbStatusRemove).DataSource = new BindingSource(this.lShopStatus, null);
            ((RadDropDownList)cbStatusRemove).DisplayMember = "Name";
            ((RadDropDownList)cbStatusRemove).ValueMember = "Id";

            ((RadDropDownList)cbStatusRW).DataSource = new BindingSource(this.lShopStatus, null);
            ((RadDropDownList)cbStatusRW).DisplayMember = "Name";
            ((RadDropDownList)cbStatusRW).ValueMember = "Id";

            this.cBStatusUniewaznienia.DataSource = new BindingSource(this.lShopStatus, null);
            this.cBStatusUniewaznienia.DisplayMember = "Name";
            this.cBStatusUniewaznienia.ValueMember = "Id";

            ((RadDropDownList)cBStatusDownload).DataSource = this.lShopStatus;
            ((RadDropDownList)cBStatusDownload).DisplayMember = "Name";
            ((RadDropDownList)cBStatusDownload).ValueMember = "Id";

            ((RadDropDownList)radCheckedUpdateChangeStatus).DataSource = this.lShopStatus;
            ((RadDropDownList)radCheckedUpdateChangeStatus).DisplayMember = "Name";
            ((RadDropDownList)radCheckedUpdateChangeStatus).ValueMember = "Id";





            // A checkbox item is checked only when its parsed Id occurs exactly once in the saved
            // collection. For example, saved {3, 5} checks items 3 and 5, while saved {3, 3} gives
            // a count of 2 and leaves item 3 unchecked. Items are only ever set to checked here,
            // never cleared.
            if (this.uProdukty.StatusPobrania != null)
            {
                var statusy = this.uProdukty.StatusPobrania;
                foreach (var item in cBStatusDownload.Items)
                {
                    int s = 0;
                    // If parsing fails, s stays 0, so an item whose value is not numeric matches a
                    // saved 0.
                    int.TryParse(item.Value.ToString(), out s);
                    if (statusy.Where(x => x.Equals(s)).Count() == 1)
                    {
                        item.Checked = true;
                    }
                }
            }

            // Update statuses follow the same exactly-once rule as the download statuses.
            if (this.uProdukty.StatusAktualizacji != null)
            {
                var statusy = this.uProdukty.StatusAktualizacji;
                foreach (var item in radCheckedUpdateChangeStatus.Items)
                {
                    int s = 0;
                    int.TryParse(item.Value.ToString(), out s);
                    if (statusy.Where(x => x.Equals(s)).Count() == 1)
                    {
                        item.Checked = true;
                    }
                }
            }
            // A saved value of zero or less becomes 0, so -1 selects the item whose Id is 0, if
            // one exists.
            this.cBStatusPrzyjecia.SelectedValue = this.uProdukty.StatusPrzyjecia <= 0 ? 0 : this.uProdukty.StatusPrzyjecia;
            this.cBStatusZakonczenia.SelectedValue = this.uProdukty.StatusZakonczenia <= 0 ? 0 : this.uProdukty.StatusZakonczenia;
            this.cBStatusUniewaznienia.SelectedValue = this.uProdukty.StatusUniewaznienia <= 0 ? 0 : this.uProdukty.StatusUniewaznienia;

            // Remove statuses follow the same exactly-once rule.
            if (this.uProdukty.StatusRemove != null)
            {
                var statusy = this.uProdukty.StatusRemove;
                foreach (var item in cbStatusRemove.Items)
                {
                    int s = 0;
                    int.TryParse(item.Value.ToString(), out s);
                    if (statusy.Where(x => x.Equals(s)).Count() == 1)
                    {
                        item.Checked = true;
                    }
                }

            }

            // RW statuses follow the same exactly-once rule.
            if (this.uProdukty.StatusRW != null)
            {
                var statusy = this.uProdukty.StatusRW;
                foreach (var item in cbStatusRW.Items)
                {
                    int s = 0;
                    int.TryParse(item.Value.ToString(), out s);
                    if (statusy.Where(x => x.Equals(s)).Count() == 1)
                    {
                        item.Checked = true;
                    }
                }
            }


            // The wait indicator is stopped, reset and hidden only after all binding and selection
            // are done.
            rWBStatus.StopWaiting();
            rWBStatus.ResetWaiting();
            rWBStatus.Visible = false;
        }



        /// <summary>
        /// Only column indexes 4 (email) and 5 (phone) save anything, and other columns are
        /// ignored. These are positions, so reordering the grid's columns changes which edit is
        /// saved.
        /// </summary>
        private void dGVHandlowcy_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4)
            {
                try
                {
                    int _id = 0;
                    int _sklep = 0;
                    // A failed parse leaves the id or shop at 0, so the lookup below is unlikely
                    // to match and nothing is written. A null cell value throws at ToString, and
                    // the catch block reports it.
                    int.TryParse(dGVHandlowcy.Rows[e.RowIndex].Cells["dgvI_han_Id"].Value.ToString(), out _id);
                    int.TryParse(dGVHandlowcy.Rows[e.RowIndex].Cells["dgvI_han_Sklep"].Value.ToString(), out _sklep);
                    var email = dGVHandlowcy.Rows[e.RowIndex].Cells["dgvI_han_Email"].Value.ToString();
                    // Each edit opens and disposes its own ralrotro context. The record is matched
                    // on both shop and id, and no match means no update.
                    using (ralrotro _businessLogic = new ralrotro(ConnStrEmo))
                    {
                        var hanA = _businessLogic.handlowcy.Where(x => x.han_Sklep == _sklep && x.han_Id == _id).FirstOrDefault();
                        if (hanA != null)
                        {
                            hanA.han_Email = email;
                            // SingleUpdate writes just this one salesperson entity with the new
                            // email.
                            _businessLogic.SingleUpdate(hanA);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure the grid keeps the edited value even though the database was not
                    // updated.
                    MessageBox.Show("Error " + ex.Message, "E.H.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (e.ColumnIndex == 5)
            {
                try
                {
                    int _id = 0;
                    int _sklep = 0;
                    int.TryParse(dGVHandlowcy.Rows[e.RowIndex].Cells["dgvI_han_Id"].Value.ToString(), out _id);
                    int.TryParse(dGVHandlowcy.Rows[e.RowIndex].Cells["dgvI_han_Sklep"].Value.ToString(), out _sklep);
                    // Same flow as the email branch, but the phone number is stored in
                    // han_Telefon.
                    var tel = dGVHandlowcy.Rows[e.RowIndex].Cells["dgvI_han_Telefon"].Value.ToString();
                    using (ralrotro _businessLogic = new ralrotro(ConnStrEmo))
                    {
                        var hanA = _businessLogic.handlowcy.Where(x => x.han_Sklep == _sklep && x.han_Id == _id).FirstOrDefault();
                        if (hanA != null)
                        {
                            hanA.han_Telefon = tel;
                            _businessLogic.SingleUpdate(hanA);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error " + ex.Message, "E.H.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void butZaladujCzasRealizacji_Click(object sender, EventArgs e)
        {
            // The button is disabled first because BackgroundWorker throws
            // InvalidOperationException if RunWorkerAsync is called while it is still busy.
            butZaladujCzasRealizacji.Enabled = false;
            bWCzasRealizacji.RunWorkerAsync();
        }
    }
}
