/*
 * Writes edits made in four grids of the settings form to the database, using a new ralrotro
 * context for each change. Each handler takes the affected row from e.NewItems and looks up the
 * matching record by an id kept in a cell of that row. It then deletes, updates or inserts,
 * depending on e.Action and on whether a record was found. New records get IdUstawienia as their
 * owner, and after an insert the record's id is written back into the row so later edits of that
 * row reach the same record. Exceptions, including failed casts of cell values, are caught in each
 * handler and only written to evLog when it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.model;
using bralaVik.Helpers;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Obsługa zmian w tabeli rotacji
        /// </summary>
        private void dgvRotacja_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            // Handles every item of NewItems in turn, so all rows in the same change
            // notification are written to the database.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                foreach (var item in e.NewItems)
                {
                // The try sits inside the loop, so a failure on one row is logged and the
                // remaining rows of the same notification are still processed.
                try
                {
                    // Items that are not GridViewDataRowInfo are skipped with continue, so they do
                    // not stop the other rows.
                    var row = (item as Telerik.WinControls.UI.GridViewDataRowInfo);
                    if (row is null) continue;
                    // A fresh context is opened per row and disposed at the end of the using
                    // block, so nothing tracked for one row carries over to the next.
                    using (var ctx = new ralrotro(ConnStrEmo))
                    {
                        // IdTemp must already hold an int; a null or non-int value throws here and
                        // that row's change is only logged, never saved.
                        var tempId = (int)row.Cells["IdTemp"].Value;
                        // The lookup is by rotm_Id alone, without the IdUstawienia filter that the
                        // flaga_wejscie and parametry lookups add.
                        var flaga = ctx.rotacja_mapas
                            .FirstOrDefault(f => f.rotm_Id == tempId);
                        
                        // Decision table: found and Remove deletes; found with any other action
                        // updates from the row; not found and Add inserts; not found with any
                        // other action does nothing.
                        if (flaga != null && e.Action == NotifyCollectionChangedAction.Remove)
                        {
                            // Usuń z bazy
                            ctx.SingleDelete(flaga);
                        }
                        else if (flaga != null)
                        {
                            // Aktualizuj edytowany rekord
                            flaga.rotm_Aktywny = row.Cells["Aktywny"].Value is null ? false : (bool)row.Cells["Aktywny"].Value;
                            // Empty cells map to defaults, so null Aktywny becomes false and null
                            // NazwaDostawa becomes an empty string rather than null.
                            flaga.rotm_NazwaDostawa = row.Cells["NazwaDostawa"].Value is null ? String.Empty : row.Cells["NazwaDostawa"].Value.ToString();
                            // SubiektMagazynId and Typ are overwritten only when the cell has a
                            // value, so clearing the cell keeps the value already stored.
                            if (row.Cells["SubiektMagazynId"].Value != null)
                                flaga.rotm_SubiektMagazynId = (int)row.Cells["SubiektMagazynId"].Value;
                            // The cast unboxes, so the cell must hold a boxed byte; a boxed int
                            // such as 2 throws InvalidCastException, and the whole update of this
                            // row is skipped and only logged.
                            if (row.Cells["Typ"].Value != null)
                                flaga.rotm_Typ = (byte)row.Cells["Typ"].Value;
                            ctx.SingleUpdate(flaga);
                        }
                        else if ((flaga == null) && e.Action == NotifyCollectionChangedAction.Add)
                        {
                            // Dodaj nowy rekord
                            flaga = new rotacja_mapa
                            {
                                rotm_Ustawienie = IdUstawienia,
                                rotm_NazwaDostawa = row.Cells["NazwaDostawa"].Value is null ? String.Empty : row.Cells["NazwaDostawa"].Value.ToString(),
                                rotm_Aktywny = row.Cells["Aktywny"].Value is null ? false : (bool)row.Cells["Aktywny"].Value
                            };
                            // When SubiektMagazynId or Typ is empty, the new record keeps the
                            // property's initial value.
                            if (row.Cells["SubiektMagazynId"].Value != null)
                                flaga.rotm_SubiektMagazynId = (int)row.Cells["SubiektMagazynId"].Value;
                            if (row.Cells["Typ"].Value != null)
                                flaga.rotm_Typ = (byte)row.Cells["Typ"].Value;
                            ctx.SingleInsert(flaga);
                            // Writing flaga.rotm_Id back into IdTemp lets the next change of this
                            // row find the record through the lookup instead of taking the insert
                            // path again.
                            row.Cells["IdTemp"].Value = flaga.rotm_Id;
                        }
                    }                    
                }
                catch (Exception ex)
                {
                    // When evLog is null the exception is dropped without any trace.
                    if (evLog != null) evLog.WriteEntry("sklep_ustawienia::dgvRotacja_RowsChanged: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
                }
            }
        }

        /// <summary>
        /// Obsługa zmian w tabeli statusów flag
        /// </summary>
        private void dgvFlagi_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            // Unlike the rotation handler, this one writes only NewItems[0]; further items in the
            // same notification are not written.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    var row = (e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo);
                    if (row is null) return;
                    using (var ctx = new ralrotro(ConnStrEmo))
                    {
                        // IdTemp must hold a boxed int; anything else makes the cast throw, and
                        // the change is only logged.
                        var tempId = (int)row.Cells["IdTemp"].Value;
                        var flaga = ctx.Statusy_Flagas
                            .FirstOrDefault(f => f.sf_Id == tempId);
                        
                        // This handler has no insert branch, so an Add for a row with no matching
                        // record stores nothing.
                        if (e.Action == NotifyCollectionChangedAction.Remove)
                        {
                            // Usuń z bazy
                            ctx.SingleDelete(flaga);
                        }
                        else if (flaga != null &&
                                row.Cells["Status"].Value != null && (int)row.Cells["Status"].Value > 0)
                        {
                            // Aktualizuj edytowany rekord
                            flaga.sf_Status = (int)row.Cells["Status"].Value;
                            // The update runs only when the record exists and Status is a positive
                            // int; a Status of 0, -1 or an empty cell leaves sf_Status as it was.
                            ctx.SingleUpdate(flaga);
                        }
                    }                    
                }
                catch (Exception ex)
                {
                    if (evLog != null) evLog.WriteEntry("sklep_ustawienia::dgvFlagi_RowsChanged: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Obsługa zmian w tabeli flag wejściowych
        /// </summary>
        private void dgFlagaWejscie_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    // Only the first item of the notification is handled, so return ends the
                    // handler for a non-data row.
                    var row = (e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo);
                    if (row is null) return;
                    using (var ctx = new ralrotro(ConnStrEmo))
                    {
                        // Here the row keeps the database id in the Id cell, which is filled after
                        // an insert.
                        var Id = (int)row.Cells["Id"].Value;
                        // The extra flagw_Sklep == IdUstawienia filter means an Id that belongs to
                        // another setting counts as not found, so it is neither updated nor
                        // deleted.
                        var flaga = ctx.flaga_wejscie
                            .FirstOrDefault(f => f.flagw_Id == Id && f.flagw_Sklep == IdUstawienia);
                        
                        if (flaga != null && e.Action == NotifyCollectionChangedAction.Remove)
                        {
                            // Usuń z bazy
                            ctx.SingleDelete(flaga);
                        }
                        else if (flaga != null)
                        {
                            // Aktualizuj edytowany rekord
                            flaga.flagw_Blokuj = row.Cells["Blokuj"].Value is null ? false : (bool)row.Cells["Blokuj"].Value;
                            flaga.flagw_Aktywna = row.Cells["Aktywna"].Value is null ? false : (bool)row.Cells["Aktywna"].Value;
                            flaga.flagw_Dostawa = row.Cells["Dostawa"].Value is null ? String.Empty : row.Cells["Dostawa"].Value.ToString();
                            flaga.flagw_Platnosc = row.Cells["Platnosc"].Value is null ? String.Empty : row.Cells["Platnosc"].Value.ToString();
                            // An empty Priorytet is stored as 0, and the cell must hold a boxed
                            // int, otherwise the cast throws.
                            flaga.flagw_Priorytet = row.Cells["Priorytet"].Value is null ? 0 : (int)row.Cells["Priorytet"].Value;
                            // FlagaSrc is stored in flagw_Status and Flaga in flagw_Flaga; both
                            // keep their stored values when the cell is empty.
                            if (row.Cells["FlagaSrc"].Value != null)
                                flaga.flagw_Status = (int)row.Cells["FlagaSrc"].Value;
                            if (row.Cells["Flaga"].Value != null)
                                flaga.flagw_Flaga = (int)row.Cells["Flaga"].Value;
                            ctx.SingleUpdate(flaga);
                        }
                        else if ((flaga == null) && e.Action == NotifyCollectionChangedAction.Add)
                        {
                            // Dodaj nowy rekord
                            flaga = new subiekt2sklep.model.flaga_wejscie
                            {
                                flagw_Sklep = IdUstawienia,
                                flagw_Dostawa = row.Cells["Dostawa"].Value is null ? String.Empty : row.Cells["Dostawa"].Value.ToString(),
                                flagw_Platnosc = row.Cells["Platnosc"].Value is null ? String.Empty : row.Cells["Platnosc"].Value.ToString(),
                                flagw_Aktywna = row.Cells["Aktywna"].Value is null ? false : (bool)row.Cells["Aktywna"].Value,
                                flagw_Blokuj = row.Cells["Blokuj"].Value is null ? false : (bool)row.Cells["Blokuj"].Value,
                                flagw_Priorytet = row.Cells["Priorytet"].Value is null ? 0 : (int)row.Cells["Priorytet"].Value
                            };
                            if (row.Cells["FlagaSrc"].Value != null)
                                flaga.flagw_Status = (int)row.Cells["FlagaSrc"].Value;
                            if (row.Cells["Flaga"].Value != null)
                                flaga.flagw_Flaga = (int)row.Cells["Flaga"].Value;
                            ctx.SingleInsert(flaga);
                            // Copying flagw_Id back into the Id cell makes later edits of this row
                            // match the record just inserted.
                            row.Cells["Id"].Value = flaga.flagw_Id;
                        }
                    }                    
                }
                catch (Exception ex)
                {
                    // When evLog is null the exception is dropped without any trace.
                    if (evLog != null) evLog.WriteEntry("sklep_ustawienia::dgFlagaWejscie_RowsChanged: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Obsługa zmian w tabeli parametrów
        /// </summary>
        private void dGVparametry_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    // As in the two handlers above, only NewItems[0] is read.
                    var row = (e.NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo);
                    if (row is null) return;
                    using (var ctx = new ralrotro(ConnStrEmo))
                    {
                        var Id = (int)row.Cells["Id"].Value;
                        var flaga = ctx.parametry
                            .FirstOrDefault(f => f.par_Id == Id && f.par_Sklep == IdUstawienia);
                        
                        // Only an update path exists. Whenever a record is found, Kolejność and
                        // Eksport are copied from the row whatever e.Action is, and rows with no
                        // record are ignored.
                        if (flaga != null)
                        {
                            // Aktualizuj edytowany rekord
                            flaga.par_Order = row.Cells["Kolejność"].Value is null ? 0 : (int)row.Cells["Kolejność"].Value;
                            flaga.par_Eksport = row.Cells["Eksport"].Value is null ? false : (bool)row.Cells["Eksport"].Value;
                            // This handler saves through SaveChanges on the record loaded by this
                            // context, where the other handlers call SingleUpdate.
                            ctx.SaveChanges();
                        }
                    }                    
                }
                catch (Exception ex)
                {
                    // When evLog is null the exception is dropped without any trace.
                    if (evLog != null) evLog.WriteEntry("sklep_ustawienia::dGVparametry_RowsChanged: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }
    }
}
