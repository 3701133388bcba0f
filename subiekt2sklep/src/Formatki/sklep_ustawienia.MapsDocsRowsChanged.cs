/*
 * Keeps the shop's document-mapping table in step with edits made in the rGVMapsDocs grid, and
 * makes related option checkboxes on the settings form exclude one another. When rows are added,
 * the handler reads the first row's cells and inserts a documents_map record through a ralrotro
 * context opened on ConnStrEmo. It then writes the new id back into the row, so that later
 * removals and edits can find the record by that id. Any database or cast error is only written to
 * evLog, so the grid keeps whatever the user entered.
 */
using bralaVik.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Only e.NewItems[0] is processed, and only when it is a GridViewDataRowInfo. Add inserts
        /// a record, Remove deletes one by id, and any other action updates the record matching the
        /// row's Id cell.
        /// </summary>
        private void rGVMapsDocs_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            int state = 0;
            int typeId = 0;
            int inputID = -1;
            if (e.NewItems != null)
            {
                if (e.NewItems.Count > 0)
                {
                    try
                    {
                        GridViewDataRowInfo newItem = e.NewItems[0] as GridViewDataRowInfo;
                        if (newItem != null)
                        {
                            // A null cell becomes 0. A cell holding a value that is not a boxed
                            // int makes the cast throw, and the catch below absorbs it.
                            state = newItem.Cells["docm_State"].Value == null ? 0 : (int)newItem.Cells["docm_State"].Value;
                            int status = newItem.Cells["docm_Status"].Value == null ? 0 : (int)newItem.Cells["docm_Status"].Value;
                            int type = newItem.Cells["docm_Type"].Value == null ? 0 : (int)newItem.Cells["docm_Type"].Value;
                            typeId = 0;
                            int typeDoc = newItem.Cells["docm_TypeDoc"].Value == null ? 0 : (int)newItem.Cells["docm_TypeDoc"].Value;
                            inputID = newItem.Cells["docm_Input"].Value == null ? 0 : (int)newItem.Cells["docm_Input"].Value;
                            int invEffect = newItem.Cells["docm_InventoryEffect"].Value == null ? 0 : (int)newItem.Cells["docm_InventoryEffect"].Value;
                            int whDest = newItem.Cells["docm_WarehouseDestination"].Value == null ? 0 : (int)newItem.Cells["docm_WarehouseDestination"].Value;
                            int ksef = newItem.Cells["docm_KSEF"].Value == null ? 0 : (int)newItem.Cells["docm_KSEF"].Value;
                            // Warehouse source and category fall back to -1 rather than 0 when the
                            // cell is empty.
                            int whSrc = newItem.Cells["docm_WarehouseSource"].Value == null ? -1 : (int)newItem.Cells["docm_WarehouseSource"].Value;
                            int category = newItem.Cells["docm_Category"].Value == null ? -1 : (int)newItem.Cells["docm_Category"].Value;

                            using (var emo_ = new ralrotro(ConnStrEmo))
                            {
                                if (e.Action == NotifyCollectionChangedAction.Add)
                                {
                                    // For inserts, the stored type comes from
                                    // uProdukty.InvoiceInERPOrder (2 when true, 1 otherwise), not
                                    // from the row's docm_Type cell read above.
                                    typeId = uProdukty.InvoiceInERPOrder ? 2 : 1;
                                    // A record is inserted only if state is positive and no record
                                    // already has the same shop, type, state and input. For
                                    // example, adding state 3 with input 0 a second time under the
                                    // same type inserts nothing.
                                    if (emo_.documents_maps.Where(x => x.docm_Sklep == IdUstawienia && x.docm_Type == typeId && x.docm_State == state && x.docm_Input == inputID).Count() == 0 && state > 0)
                                    {
                                        var newDocMap = new documents_map
                                        {
                                            docm_Sklep = IdUstawienia,
                                            docm_State = state,
                                            docm_Type = typeId,
                                            docm_TypeDoc = typeDoc,
                                            docm_Input = inputID,
                                            docm_Status = status,
                                            docm_InventoryEffect = invEffect,
                                            docm_KSEF = ksef,
                                            docm_WarehouseDestination = whDest,
                                            docm_WarehouseSource = whSrc,
                                            docm_Category = category
                                        };
                                        emo_.SingleInsert(newDocMap);
                                        // The database id is copied into the Id cell, and the type
                                        // into docm_Type, because the Remove and update branches
                                        // look the record up by that Id.
                                        newItem.Cells["Id"].Value = newDocMap.docm_Id;
                                        newItem.Cells["docm_Type"].Value = newDocMap.docm_Type;
                                    }
                                    else
                                    {
                                        // The state check comes first, so a row with no state gets
                                        // that message even when a matching record also exists.
                                        if (state <= 0) newItem.ErrorText = "Status nieustawiony";
                                        else newItem.ErrorText = "Status handlowy dla dokumentu już istnieje";
                                    }
                                }
                                else if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    // An empty Id cell gives 0, and the delete then targets
                                    // docm_Id 0.
                                    var Id = newItem.Cells["Id"].Value == null ? 0 : (int)newItem.Cells["Id"].Value;
                                    emo_.BulkDelete(emo_.documents_maps.Where(x => x.docm_Id == Id));
                                }
                                else
                                {
                                    var sId = newItem.Cells["Id"].Value == null ? 0 : (int)newItem.Cells["Id"].Value;
                                    // If no record has this id, for example because the earlier
                                    // insert was refused, the edit is not saved.
                                    documents_map _documents_Map = emo_.documents_maps.Where(x => x.docm_Id == sId).FirstOrDefault();
                                    if (_documents_Map != null)
                                    {
                                        // Only these eight fields are copied back, so docm_Sklep,
                                        // docm_Type and docm_Category keep their stored values.
                                        _documents_Map.docm_Input = inputID;
                                        _documents_Map.docm_TypeDoc = typeDoc;
                                        _documents_Map.docm_Status = status;
                                        _documents_Map.docm_State = state;
                                        _documents_Map.docm_InventoryEffect = invEffect;
                                        _documents_Map.docm_KSEF = ksef;
                                        _documents_Map.docm_WarehouseSource = whSrc;
                                        _documents_Map.docm_WarehouseDestination = whDest;
                                        emo_.SingleUpdate(_documents_Map);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        // The exception is swallowed; without evLog it leaves no trace, and the
                        // row is not marked with an error.
                        if (evLog != null)
                            evLog.WriteEntry("Zapisanie mapowania dokumentu: " + Ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
        /// <summary>
        /// The remove-line option can be used only while replace-line is checked, and it is cleared
        /// on every toggle.
        /// </summary>
        private void chkKompletReplaceLine_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                chkKompletRemoveLine.Checked = false;
                chkKompletRemoveLine.Enabled = true;
            }
            else
            {
                chkKompletRemoveLine.Checked = false;
                chkKompletRemoveLine.Enabled = false;
            }
        }
        /// <summary>
        /// Checking the price-level discount clears and locks the contractor discount, LEO discount
        /// and contractor level options. Unchecking re-enables them but leaves them unchecked.
        /// </summary>
        private void chkDiscountPriceLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                chkRabatKontrahenta.Enabled = false;
                chkRabatKontrahenta.Checked = false;
                chkRabatyLEO.Checked = false;
                chkRabatyLEO.Enabled = false;
                chkPoziomKontrahenta.Checked = false;
                chkPoziomKontrahenta.Enabled = false;
            }
            else
            {
                chkRabatKontrahenta.Enabled = true;
                chkRabatyLEO.Enabled = true;
                chkPoziomKontrahenta.Enabled = true;
            }
        }
        /// <summary>
        /// The substitute option and the without-lines option cannot both be set. without-lines is
        /// cleared on every toggle and is enabled only while the substitute option is off.
        /// </summary>
        private void chkPodmienZamiennik_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                chkWithoutLines.Enabled = false;
                chkWithoutLines.Checked = false;
            }
            else
            {
                chkWithoutLines.Enabled = true;
                chkWithoutLines.Checked = false;
            }
        }
    }
}
