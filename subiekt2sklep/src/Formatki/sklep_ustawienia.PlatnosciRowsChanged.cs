/*
 * Loads the print-template grid and its lookup columns, keeps related option checkboxes consistent
 * with each other, and saves edits made in the payment and payment-mapping grids. Each RowsChanged
 * handler takes the first changed row and looks up its record by the id held in the row's id cell,
 * using a ralrotro instance created from ConnStrEmo. It then deletes, updates or inserts that
 * record. New records are tied to IdUstawienia, and their new id is written back into the row's id
 * cell. Exceptions in the grid loader and in both row handlers are written to evLog when it is
 * set, and are otherwise dropped.
 */
#pragma warning disable CS8604 // Possible null reference argument.
#pragma warning disable CS8625 // Cannot convert null literal to non-nullable reference type.
#pragma warning disable CS8602 // Dereference of a possibly null reference.
#pragma warning disable CS8603 // Possible null reference return.

using bralaVik.Helpers;
using lormeVan.Get.Ustawienia;
using HtmlAgilityPack;
using System;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;
using subiekt2sklep.model;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        private void ZaladujGridaWzorcowWydrukow()
        {
            // Rows are cleared first so that a repeated load does not leave old rows in the grid
            // when it is bound again.
            dgvWzorceWydukow.Rows.Clear();
            try
            {
                using (var x = new subiekt2sklep.model.ralrotro(ConnStrEmo))
                {
                    var gv_cbo_SubiektGtrak = (dgvWzorceWydukow.Columns["Subiektgt_Faktura"] as GridViewComboBoxColumn);
                    // Sorting the table's DefaultView makes the combo list the document types
                    // alphabetically, because the BindingSource over the table reads through that
                    // view.
                    DSA.Tables["TypDokumentow"].DefaultView.Sort = "nazwa";
                    var bs = new BindingSource(DSA.Tables["TypDokumentow"], null);
                    gv_cbo_SubiektGtrak.DataSource = bs;
                    gv_cbo_SubiektGtrak.DisplayMember = "nazwa";
                    gv_cbo_SubiektGtrak.ValueMember = "idTyp";

                    var gv_cbo_Waluta = (dgvWzorceWydukow.Columns["wz_wd_wl_id"] as GridViewComboBoxColumn);
                    gv_cbo_Waluta.DataSource = new BindingSource(lCurrencies, null);
                    gv_cbo_Waluta.DisplayMember = "Symbol";
                    gv_cbo_Waluta.ValueMember = "Id";

                    var gv_cbo_DocType = (dgvWzorceWydukow.Columns["doc_type"] as GridViewComboBoxColumn);
                    // The export document types are ordered by Name, while the combo shows Opis
                    // and stores Wartosc.
                    gv_cbo_DocType.DataSource = SubiektGT.DokumentyEksport.OrderBy(x2 => x2.Name);
                    gv_cbo_DocType.DisplayMember = "Opis";
                    gv_cbo_DocType.ValueMember = "Wartosc";

                    var wzorce = (dgvWzorceWydukow.Columns["wz_wd_template"] as GridViewComboBoxColumn);
                    // The template column and the print column read the same view through separate
                    // BindingSource objects, so moving the current position in one does not move
                    // it in the other.
                    wzorce.DataSource = new BindingSource(DSA.Tables["wzorce_wydrukow"].DefaultView, null);
                    wzorce.DisplayMember = "Tytuł";
                    wzorce.ValueMember = "id";

                    var prnDoc = (dgvWzorceWydukow.Columns["wz_wd_print"] as GridViewComboBoxColumn);
                    prnDoc.DataSource = new BindingSource(DSA.Tables["wzorce_wydrukow"].DefaultView, null);
                    prnDoc.DisplayMember = "Tytuł";
                    prnDoc.ValueMember = "id";

                    // The grid is bound only after every combo column has its data source, so that
                    // the stored ids in lPrintTemplates can be shown as display text.
                    dgvWzorceWydukow.DataSource = lPrintTemplates;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; after a failure the grid can stay empty
                // because its rows were already cleared.
                if (evLog != null) evLog.WriteEntry("Blad: " + ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// These two MM options exclude each other. Unchecking the other box first runs its own
        /// handler, which only re-enables this box, so disabling the other box afterwards is the
        /// final state.
        /// </summary>
        private void chkMMzSkutkiemNaZrodl_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMMzSkutkiemNaZrodl.Checked)
            {
                chkMMzOdlozonymSkMag.Checked = false;
                chkMMzOdlozonymSkMag.Enabled = false;
            }
            else chkMMzOdlozonymSkMag.Enabled = true;
        }

        /// <summary>
        /// This handler mirrors the one above. Unticking a box re-enables its partner but does not
        /// tick the partner again.
        /// </summary>
        private void chkMMzOdlozonymSkMag_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMMzOdlozonymSkMag.Checked)
            {
                chkMMzSkutkiemNaZrodl.Checked = false;
                chkMMzSkutkiemNaZrodl.Enabled = false;
            }
            else chkMMzSkutkiemNaZrodl.Enabled = true;
        }

        /// <summary>
        /// While this box is ticked, the days-back count and the update option are disabled and the
        /// update tick is cleared. Unticking this box re-enables them but leaves the update option
        /// unticked.
        /// </summary>
        private void chkZamLastId_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                lbDaysZD.Enabled = false;
                nUpDoZamowieniaZPrzed.Enabled = false;
                chkZamUpdate.Enabled = false;
                chkZamUpdate.Checked = false;
            }
            else
            {
                lbDaysZD.Enabled = true;
                nUpDoZamowieniaZPrzed.Enabled = true;
                chkZamUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Ticking this box enables the forced customer symbol and its dependent options. Unticking
        /// it clears the symbol text and both dependent ticks. The main-address replace box is only
        /// disabled, and its tick is left as it was.
        /// </summary>
        private void chkWymusSymbolKontrahenta_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                txtWymusSymbolKontrahenta.Enabled = true;
                chkWymusNieAdresKontr.Enabled = true;
                chkWymusbezNipu.Enabled = true;
                chkReplaceMainAddress.Enabled = true;
            }
            else
            {
                chkReplaceMainAddress.Enabled = false;
                txtWymusSymbolKontrahenta.Text = string.Empty;
                txtWymusSymbolKontrahenta.Enabled = false;
                chkWymusNieAdresKontr.Checked = false;
                chkWymusNieAdresKontr.Enabled = false;
                chkWymusbezNipu.Enabled = false;
                chkWymusbezNipu.Checked = false;
            }
        }

        private void dgvPlatnosciSubiekta_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Only the first item of a non-empty change is handled, so a change that carries
            // several rows saves just one of them.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo row)
                    {
                        using (var x = new subiekt2sklep.model.ralrotro(ConnStrEmo))
                        {
                            // A row that has not been saved yet may have an empty id cell; it is
                            // read as 0, finds no mapping and is inserted below.
                            int id = (int)(row.Cells["pmap_Id"].Value ?? 0);

                            // An id of 0 matches no record, so the row falls through to the insert
                            // branch.
                            var map = x.PaymentMaps.FirstOrDefault(p => p.pmap_Id == id);

                            // A removed row is deleted from the database only when its mapping is
                            // already stored.
                            if (e.Action == NotifyCollectionChangedAction.Remove && map != null)
                            {
                                x.SingleDelete(map);
                            }
                            else if (map != null)
                            {
                                // An empty payment cell is stored as null, so the mapping then
                                // points to no payment.
                                map.pmap_Payment = row.Cells["pmap_Payment"].Value != null ? (int)row.Cells["pmap_Payment"].Value : (int?)null;

                                // The currency defaults to PLN when the cell is null or holds an
                                // empty string. For example, a cell holding "" is saved as PLN and
                                // a cell holding "EUR" is saved as EUR.
                                if (string.IsNullOrEmpty(row.Cells["pmap_Currency"].Value?.ToString()))
                                {
                                    map.pmap_Currency = "PLN";
                                }
                                else
                                {
                                    map.pmap_Currency = row.Cells["pmap_Currency"].Value?.ToString();
                                }

                                // An empty ERP id is saved as 0, an empty type as 1, an empty
                                // delivery as null and an empty bank account as 0.
                                map.pmap_ERPId = row.Cells["pmap_ERPId"].Value != null ? (int)row.Cells["pmap_ERPId"].Value : 0;

                                map.pmap_Type = row.Cells["pmap_Type"].Value != null ? (int)row.Cells["pmap_Type"].Value : 1;

                                map.pmap_Delivery = row.Cells["pmap_Delivery"].Value != null ? (int)row.Cells["pmap_Delivery"].Value : (int?)null;
                                map.pmap_BankAccount = row.Cells["pmap_BankAccount"].Value != null ? (int)row.Cells["pmap_BankAccount"].Value : 0;
                                // These two cells are cast directly. A null in either cell throws
                                // before SingleUpdate runs, the change is not saved, and the catch
                                // below logs it.
                                map.pmap_IsBankingOperation = (bool)row.Cells["pmap_IsBankingOperation"].Value;
                                map.pmap_AssignmentOfContract = (int)row.Cells["pmap_AssignmentOfContract"].Value;
                                x.SingleUpdate(map);
                            }
                            else
                            {
                                map = new subiekt2sklep.model.PaymentMap();
                                // The insert branch uses the same defaults as the update branch,
                                // and it also ties the new mapping to the current settings record.
                                map.pmap_Payment = row.Cells["pmap_Payment"].Value != null ? (int)row.Cells["pmap_Payment"].Value : (int?)null;

                                if (string.IsNullOrEmpty(row.Cells["pmap_Currency"].Value?.ToString()))
                                {
                                    map.pmap_Currency = "PLN";
                                }
                                else
                                {
                                    map.pmap_Currency = row.Cells["pmap_Currency"].Value?.ToString();
                                }

                                map.pmap_ERPId = row.Cells["pmap_ERPId"].Value != null ? (int)row.Cells["pmap_ERPId"].Value : 0;
                                map.pmap_Type = row.Cells["pmap_Type"].Value != null ? (int)row.Cells["pmap_Type"].Value : 1;
                                map.pmap_Delivery = row.Cells["pmap_Delivery"].Value != null ? (int)row.Cells["pmap_Delivery"].Value : (int?)null;
                                map.pmap_BankAccount = row.Cells["pmap_BankAccount"].Value != null ? (int)row.Cells["pmap_BankAccount"].Value : 0;
                                map.pmap_IsBankingOperation = (bool)row.Cells["pmap_IsBankingOperation"].Value;
                                map.pmap_AssignmentOfContract = (int)row.Cells["pmap_AssignmentOfContract"].Value;
                                map.pmap_Setting = IdUstawienia;
                                x.SingleInsert(map);

                                // The generated id is copied back into the row. The next change to
                                // this row then finds the stored mapping and updates it instead of
                                // inserting a second one.
                                row.Cells["pmap_Id"].Value = map.pmap_Id;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null) evLog.WriteEntry("Blad: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        private void RGVPayment_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo row)
                    {
                        using (var x = new subiekt2sklep.model.ralrotro(ConnStrEmo))
                        {
                            // A row not yet saved reads as id 0. No payment matches it, so it is
                            // inserted.
                            int id = (int)(row.Cells["payment_Id"].Value ?? 0);

                            var pay = x.Payments.FirstOrDefault(p => p.payment_Id == id);

                            if (e.Action == NotifyCollectionChangedAction.Remove && pay != null)
                            {
                                // Before a payment is deleted, every mapping that refers to its id
                                // is collected.
                                var lza = x.PaymentMaps.Where(a => a.pmap_Payment == id).ToList();

                                if (lza.Count > 0)
                                {
                                    // When mappings exist, the user must confirm. Answering No
                                    // returns before anything is deleted, so the database keeps
                                    // both the payment and its mappings.
                                    if (MessageBox.Show(this, $"Czy usunąć metodę płatności {pay.payment_Name}?{Environment.NewLine}Spowoduje to usunięcie wszystkich ustawień skojarzenia metody płatności!", "Usuń metodę platności", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // The mappings are deleted before the payment, so that no
                                        // mapping is left pointing at a payment that no longer
                                        // exists.
                                        x.PaymentMaps.BulkDelete(lza);
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }

                                // A payment with no mappings is deleted without asking.
                                x.Payments.SingleDelete(pay);
                            }
                            else
                            {
                                if (pay != null)
                                {
                                    // An empty name cell makes ToString throw, and the change is
                                    // logged instead of saved.
                                    pay.payment_Name = row.Cells["payment_Name"].Value.ToString();
                                    // An empty order type is stored as null, and an empty shop id
                                    // is stored as 0.
                                    pay.payment_OrderType = row.Cells["payment_OrderType"].Value != null ? (int?)row.Cells["payment_OrderType"].Value : null;
                                    pay.payment_ShopId = row.Cells["payment_ShopId"].Value != null ? (int?)row.Cells["payment_ShopId"].Value : 0;
                                    x.SingleUpdate(pay);
                                }
                                else
                                {
                                    // A new payment is tied to the current settings record and
                                    // gets the same defaults as an update.
                                    pay = new subiekt2sklep.model.Payment
                                    {
                                        payment_Setting = IdUstawienia,
                                        payment_Name = row.Cells["payment_Name"].Value.ToString(),
                                        payment_OrderType = row.Cells["payment_OrderType"].Value != null ? (int?)row.Cells["payment_OrderType"].Value : null,
                                        payment_ShopId = row.Cells["payment_ShopId"].Value != null ? (int?)row.Cells["payment_ShopId"].Value : 0
                                    };
                                    x.Payments.SingleInsert(pay);

                                    // Writing the new id back into the row lets later edits update
                                    // this payment rather than add it again.
                                    row.Cells["payment_Id"].Value = pay.payment_Id;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Both row handlers log a failure the same way. The grid still shows the edit
                    // even though the database does not have it.
                    if (evLog != null) evLog.WriteEntry("Blad: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }
    }
}
