/*
 * Keeps a grid of group assignments in sync with the employee selected in a second grid. Selecting
 * an employee loads that employee's group rows from the database into the assignment grid. Adding,
 * removing or changing rows in the assignment grid writes inserts, deletes and updates back to the
 * database. Adding a row depends on an employee row being selected, because the new record takes
 * that row's przydzialId. Any failure is logged to evLog when it is set, and is otherwise ignored.
 */
using bralaVik;
using bralaVik.Helpers;
using lormeVan.Get.Ustawienia;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity;
using Telerik.WinControls.UI;
using GridViewTextBoxColumn = Telerik.WinControls.UI.GridViewTextBoxColumn;
using GridViewComboBoxColumn = Telerik.WinControls.UI.GridViewComboBoxColumn;
using GridViewCollectionChangedEventArgs = Telerik.WinControls.UI.GridViewCollectionChangedEventArgs;
using Telerik.WinControls.Data;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        private void rGVPracownicy_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                var selectedRow = rGVPracownicy.SelectedRows.FirstOrDefault();
                int przydzialId = 0;
                // If the cell text is not a number, przydzialId stays 0, so the query below
                // returns only rows whose hg_HandlowiecId is 0.
                Int32.TryParse(selectedRow.Cells["przydzialId"].Value.ToString(), out przydzialId);

                var column = rGVPracownicyGrupa.Columns["hg_GrupaId"] as GridViewComboBoxColumn;
                // The column is rebound to lGrupaTw on every selection, so the cells store a group
                // Id and show its Name.
                column.DataSource =  new BindingSource(lGrupaTw, null);
                column.DisplayMember = "Name";
                column.ValueMember = "Id";

                using (var ctx = new ralrotro(ConnStrEmo))
                {
                    // ToList runs the query while the context is still open; the grid keeps the
                    // loaded list after the context is disposed.
                    rGVPracownicyGrupa.DataSource = ctx.handlowcy_grupies.Where(x => x.hg_HandlowiecId == przydzialId).ToList();
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("rGVPracownicy_SelectionChanged: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        private void rGVPracownicyGrupa_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Only the first item of a change event is handled, so a change covering several rows
            // writes just one of them.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    var selectedRow = e.NewItems[0] as GridViewDataRowInfo;

                    if (selectedRow != null)
                    {
                        using (var ctx = new ralrotro(ConnStrEmo))
                        {
                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {
                                var newItem = new
                                {
                                    grupaId = selectedRow.Cells["hg_GrupaId"].Value == null ? 0 : (int)selectedRow.Cells["hg_GrupaId"].Value
                                };

                                var selectedRowPr = rGVPracownicy.SelectedRows.FirstOrDefault();
                                int przydzialId = 0;

                                Int32.TryParse(selectedRowPr.Cells["przydzialId"].Value.ToString(), out przydzialId);

                                // The record is inserted only if a group is picked and this
                                // employee does not already have it. Example: if employee 5
                                // already has group 3, adding group 3 again gives a count of 1,
                                // and the row shows the error text instead.
                                if ((ctx.handlowcy_grupies.Where(x => x.hg_GrupaId == newItem.grupaId && x.hg_HandlowiecId == przydzialId).Count() == 0) && newItem.grupaId>0)
                                {
                                    var toAdd = new model.handlowcy_grupy
                                    {
                                        hg_HandlowiecId = przydzialId,
                                        hg_GrupaId = newItem.grupaId
                                    };

                                    ctx.SingleInsert(toAdd);
                                    // The record's hg_Id is copied into the row so that later
                                    // Remove and update events can find the record by Id.
                                    selectedRow.Cells["hg_Id"].Value = toAdd.hg_Id;
                                }
                                else
                                {
                                    selectedRow.ErrorText = "Została już przypisana grupa";
                                }
                            }
                            else if (e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                var dToDel = new
                                {
                                    Id = selectedRow.Cells["hg_Id"].Value == null ? 0 : (int)selectedRow.Cells["hg_Id"].Value
                                };

                                // Deletes by hg_Id; a row with no Id gives 0 and deletes only
                                // records with Id 0.
                                ctx.BulkDelete(ctx.handlowcy_grupies.Where(x => x.hg_Id == dToDel.Id));
                            }
                            else
                            {
                                // This branch handles every action other than Add and Remove, such
                                // as edits to a cell.
                                var dToUpd = new
                                {
                                    sId = selectedRow.Cells["hg_Id"].Value == null ? 0 : (int)selectedRow.Cells["hg_Id"].Value,
                                    grupa = selectedRow.Cells["hg_GrupaId"].Value == null ? 0 : (int)selectedRow.Cells["hg_GrupaId"].Value
                                };
                                var hg = ctx.handlowcy_grupies.Where(x => x.hg_Id == dToUpd.sId).FirstOrDefault();

                                // Nothing is written when no record has this hg_Id, for example
                                // when the Id is 0 because the insert was refused.
                                if (hg != null)
                                {
                                    hg.hg_GrupaId = dToUpd.grupa;
                                    ctx.SingleUpdate(hg);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("rGVPracownicyGrupa_RowsChanged: " + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
    }
}
