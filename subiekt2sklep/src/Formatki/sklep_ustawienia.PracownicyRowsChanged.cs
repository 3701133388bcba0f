/*
 * Event handlers for the settings form that write grid edits straight to the database. Each
 * RowsChanged handler takes only the first row in e.NewItems, reads its cells, and opens a
 * short-lived ralrotro context on ConnStrEmo to find, insert, update or delete the matching
 * record. The attribute and status handlers scope records to the shared IdUstawienia; the employee
 * handler takes the shop from the row itself. Failures are ignored or, when evLog is set, written
 * to the event log, so the grid is left as the user edited it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.model;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        private void chkKontrahentNIPmail_CheckedChanged(object sender, EventArgs e)
        {
            // Checking this box turns chkSearchPhone off and locks it, then shows the warning.
            // Unchecking only unlocks chkSearchPhone and leaves it unchecked, so the user must
            // tick it again.
            if (((RadCheckBox)sender).Checked)
            {
                chkSearchPhone.Enabled = false;
                chkSearchPhone.Checked = false;
                MessageBox.Show("Uwaga! Włączenie tego ustawienia spowoduje, że" + Environment.NewLine + Environment.NewLine + "sklep będzie szukał kontrahenta po numerze telefonu jeżeli wystąpi problem z imieniem i nazwiskiem." + Environment.NewLine + Environment.NewLine + "Aby ustawienie działało konieczne jest zaznaczenie pola NIP lub Email!", "Problemy z nazwiskiem klienta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            chkSearchPhone.Enabled = true;
        }

        private void dGVAtrybutyPola_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Events with no new items, such as a cleared collection, are ignored. Only the first
            // item is handled.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo row = e.NewItems[0] as GridViewDataRowInfo;
                    if (row != null)
                    {
                        int _id = 0;
                        bool _zaznaczone = false;
                        bool _wlasne = false;
                        // TryParse leaves 0 or false when a value does not parse. A null cell
                        // Value throws on ToString, and the empty catch below swallows it, so
                        // nothing is saved.
                        int.TryParse(row.Cells["id"].Value.ToString(), out _id);
                        bool.TryParse(row.Cells["selected"].Value.ToString(), out _zaznaczone);
                        bool.TryParse(row.Cells["wlasne"].Value.ToString(), out _wlasne);
                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {
                            // The record key is sub id, shop and the own-field flag. The same id
                            // can therefore have one record with wlasne true and one with it
                            // false.
                            atrybuty atrybuty = db.atrybuty.Where(x => x.atr_SubId == _id && x.atr_Sklep == IdUstawienia && x.atr_PoleWlasne == _wlasne).FirstOrDefault();
                            // The database follows the checkbox. For example, id 5 ticked with no
                            // record inserts {atr_SubId 5, atr_Sklep IdUstawienia}, and id 5
                            // unticked with a record deletes it. Any other combination changes
                            // nothing, so repeated events for the same state are harmless.
                            if (_zaznaczone && atrybuty == null)
                            {
                                atrybuty atrybuty2 = new atrybuty
                                {
                                    atr_PoleWlasne = _wlasne,
                                    atr_Sklep = IdUstawienia,
                                    atr_SubId = _id
                                };
                                db.SingleInsert(atrybuty2);
                            }
                            else if (!_zaznaczone && atrybuty != null)
                            {
                                db.SingleDelete(atrybuty);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void rGVPracownicy_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo row = e.NewItems[0] as GridViewDataRowInfo;
                    if (row != null)
                    {
                        int han_FlagaAlternative = 0;
                        int han_Status = 0;
                        int han_Flaga = 0;
                        int han_Orders = 0;
                        bool han_Enable = false;
                        int _id = 0;
                        // TryParse overwrites its out value, so a shop cell that does not parse
                        // gives 0, not this initial 1.
                        int _ustawienia = 1;
                        int.TryParse(row.Cells["id"].Value.ToString(), out _id);
                        int.TryParse(row.Cells["orders"].Value.ToString(), out han_Orders);
                        int.TryParse(row.Cells["ustawienia"].Value.ToString(), out _ustawienia);
                        int.TryParse(row.Cells["flaga"].Value.ToString(), out han_Flaga);
                        int.TryParse(row.Cells["flagaalternative"].Value.ToString(), out han_FlagaAlternative);
                        int.TryParse(row.Cells["status"].Value.ToString(), out han_Status);
                        bool.TryParse(row.Cells["status_enable"].Value.ToString(), out han_Enable);
                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {
                            // The shop comes from the row's "ustawienia" cell rather than
                            // IdUstawienia, so a row edited for another shop is still written to
                            // that shop.
                            handlowcy handlowcy = db.handlowcy.Where(x => x.han_Sklep == _ustawienia && x.han_Id == _id).FirstOrDefault();
                            // A removed row deletes its record. Other actions only update an
                            // existing record and never create one, and the shop and id are never
                            // changed.
                            if (e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                db.SingleDelete(handlowcy);
                            }
                            else if (handlowcy != null)
                            {
                                handlowcy.han_Enable = han_Enable;
                                handlowcy.han_Flaga = han_Flaga;
                                handlowcy.han_Status = han_Status;
                                handlowcy.han_Orders = han_Orders;
                                handlowcy.han_FlagaAlternative = han_FlagaAlternative;
                                db.SingleUpdate(handlowcy);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged only when an event log is set up. In every case the
                    // exception stops here and the edit stays in the grid only.
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd zapisu do tabeli handlowców: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }

        private void radGVMapaStatusow_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo row = e.NewItems[0] as GridViewDataRowInfo;
                    if (row != null)
                    {
                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {
                            // These direct casts need the cells to hold boxed ints, or a bool for
                            // st_AllowReprocess. A value of any other type throws
                            // InvalidCastException, which the catch logs.
                            int id = (int)row.Cells["id"].Value;
                            statusy statusy = db.statusy.Where(x => x.st_Id == id && x.st_Sklep == IdUstawienia).FirstOrDefault();
                            // Only mapping rows that already exist for the current shop are
                            // updated. A row with no match is not inserted.
                            if (statusy != null)
                            {
                                // An empty cell is stored as 0, or as false for st_AllowReprocess,
                                // so clearing a dropdown resets that mapping instead of keeping
                                // the old value.
                                statusy.st_StatusOut = (row.Cells["statusOut"].Value != null) ? (int)row.Cells["statusOut"].Value : 0;
                                statusy.st_StatusOutOfStock = (row.Cells["statusStockFalse"].Value != null) ? (int)row.Cells["statusStockFalse"].Value : 0;
                                statusy.st_Warehouse = (row.Cells["statusWarehouse"].Value != null) ? (int)row.Cells["statusWarehouse"].Value : 0;
                                statusy.st_Category = (row.Cells["cat_Id"].Value != null) ? (int)row.Cells["cat_Id"].Value : 0;
                                statusy.st_ReservationType = (row.Cells["res_Id"].Value != null) ? (int)row.Cells["res_Id"].Value : 0;
                                statusy.st_AllowReprocess = row.Cells["st_AllowReprocess"].Value != null && (bool)row.Cells["st_AllowReprocess"].Value;
                                db.SingleUpdate(statusy);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd zapisu do tabeli statusów: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }
    }
}
