/*
 * Keeps a shop's distributor mapping records in step with edits made in a grid, and swallows
 * mouse-wheel input on controls wired to the wheel handler. Each grid row-change event opens its
 * own data context on ConnStrEmo and reads the first affected row. Depending on the action, it
 * inserts a mapping tied to the current shop IdUstawienia, deletes one, or updates one. The row's
 * dist_Id cell links the grid row to its stored record: it is filled after an insert and used to
 * find the record on later remove or edit events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;
using System.Data.Entity;
using bralaVik.Helpers;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        #region Distributor Method
        private void rGVDropDostawca_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Only the first item of the change is processed; any further rows in the same event
            // are ignored.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    int distId;
                    GridViewDataRowInfo dataRow = e.NewItems[0] as GridViewDataRowInfo;
                    if (dataRow != null)
                    {
                        using (ralrotro dc = new ralrotro(ConnStrEmo))
                        {
                            // A null id means the row has not been saved yet and is treated as 0.
                            distId = dataRow.Cells["dist_Id"].Value == null ? 0 : (int)dataRow.Cells["dist_Id"].Value;

                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {
                                string distName = dataRow.Cells["distName"].Value.ToString();
                                // Names must be unique per shop: the same name under a different
                                // IdUstawienia still counts as new.
                                if (dc.distributor_maps.Count(d => d.dist_Name == distName && d.dist_Shop == IdUstawienia) == 0)
                                {
                                    distributor_map new_d = new distributor_map()
                                    {
                                        dist_Name = dataRow.Cells["distName"].Value == null ? string.Empty : dataRow.Cells["distName"].Value.ToString(),
                                        dist_Shop = IdUstawienia,
                                        dist_TaxID = dataRow.Cells["dist_TaxID"].Value == null ? string.Empty : dataRow.Cells["dist_TaxID"].Value.ToString(),
                                        dist_Enable = dataRow.Cells["dist_Enable"].Value != null && (bool)dataRow.Cells["dist_Enable"].Value,
                                    };
                                    dc.SingleInsert(new_d);

                                    // Writing the new id back into the row lets later remove and
                                    // edit events look up this record.
                                    dataRow.Cells["dist_Id"].Value = new_d.dist_Id;
                                }
                                else
                                {
                                    // Nothing is saved for a duplicate; the row only shows this
                                    // error.
                                    dataRow.ErrorText = "Producent jest już na liście.";
                                }
                            }
                            else
                            {
                                var distrib = dc.distributor_maps.FirstOrDefault(d => d.dist_Id == distId);

                                if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    // Rows with id 0 were never stored, so removing them touches
                                    // no data.
                                    if (distId > 0)
                                    {
                                        dc.SingleDelete(distrib);
                                    }
                                }
                                else if (distrib != null)
                                {
                                    distrib.dist_Name = dataRow.Cells["distname"].Value == null ? string.Empty : dataRow.Cells["DistName"].Value.ToString();
                                    distrib.dist_TaxID = dataRow.Cells["dist_TaxID"].Value == null ? string.Empty : dataRow.Cells["dist_TaxID"].Value.ToString();
                                    distrib.dist_Enable = dataRow.Cells["dist_Enable"].Value != null && (bool)dataRow.Cells["dist_Enable"].Value;
                                    dc.SingleUpdate(distrib);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the steps above is swallowed here; it is logged only when
                    // evLog is set, so the grid and the stored records can end up different.
                    if (evLog != null)
                    {
                        evLog.WriteEntry("rGVDropDostawca_RowsChanged. " + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Marking the wheel event handled skips the control's default wheel processing.
        /// </summary>
        private void combobox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

    }
}
