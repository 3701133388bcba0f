/*
 * Event handlers on the sklep_ustawienia form copy grid row changes into the database through a
 * model.ralrotro context, opened from ConnStrEmo for each event. Every handler acts only on the
 * first entry of NewItems. It does nothing when that list is null or empty or when the entry is
 * not a GridViewDataRowInfo. Two handlers keep filtr records of type 1 or type 3 for the current
 * IdUstawienia in line with the row's "Wybrany" cell. A third copies edited cells onto an existing
 * czas_realizacji record, and the last inserts, deletes or updates wzorce_wydruku_mapa records
 * depending on the change action. When a handler inserts a record, it writes the new key back into
 * the row, and any exception is logged to evLog when evLog is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using bralaVik.Helpers;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia
    {
        /// <summary>
        /// Syncs one row with its filtr record of type 1 for this IdUstawienia and the row's
        /// SubiektId. A checked row with no record gets a new one, and an unchecked row that has a
        /// record loses it. A checked row that already has a record, or an unchecked row with none,
        /// leaves the database untouched.
        /// </summary>
        private void dGVfiltrProducentow_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            int id = 0;
            // Only the first new item is handled, so if several rows arrive in one event, the rest
            // are ignored here.
            if(((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems != null && ((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo row = ((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (row != null)
                    {
                        // A fresh context is created for each event and disposed when the using
                        // block ends.
                        using (model.ralrotro conn = new model.ralrotro(ConnStrEmo))
                        {
                            // Both cells are unboxed directly. A null SubiektId or Wybrany, or a
                            // value of another type, throws, and the catch below only logs it.
                            id = (int)row.Cells["SubiektId"].Value;
                            bool check = (bool)row.Cells["Wybrany"].Value;
                            // The match uses SubiektId, settings id and type together. If
                            // duplicates exist, FirstOrDefault picks one and only that one is
                            // deleted.
                            var data = conn.filtr.Where(w => w.filtr_SubiektId == id && w.filtr_Sklep == this.IdUstawienia && w.filtr_Typ == 1).FirstOrDefault();
                            if(data != null && check == false)
                            {
                                conn.SingleDelete(data);
                            }
                            else if(data == null && check)
                            {
                                data = new model.filtr()
                                {
                                    filtr_Sklep = this.IdUstawienia,
                                    filtr_SubiektId = id,
                                    filtr_Typ = 1
                                };
                                // SaveChanges runs before filtr_Id is read, and that value is then
                                // stored in the row's filtr_Id cell.
                                conn.SingleInsert(data);
                                conn.SaveChanges();
                                row.Cells["filtr_Id"].Value = (int)data.filtr_Id;
                            }
                        }
                    }
                }catch(Exception ex)
                {
                    // Without an event log, the exception is swallowed and the grid keeps the
                    // user's change even though the database may not reflect it.
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("dGVfiltrProducentow_RowsChanged: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Same add-or-remove logic as dGVfiltrProducentow_RowsChanged, but for filtr records of
        /// type 3. The two types share the table and are told apart only by filtr_Typ.
        /// </summary>
        private void dGVfiltrGrupa_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            int id = 0;
            if (((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems != null && ((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo row = ((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (row != null)
                    {
                        using (model.ralrotro conn = new model.ralrotro(ConnStrEmo))
                        {
                            id = (int)row.Cells["SubiektId"].Value;
                            bool check = (bool)row.Cells["Wybrany"].Value;
                            // Filtering on filtr_Typ == 3 keeps type 1 records with the same
                            // SubiektId untouched.
                            var data = conn.filtr.Where(w => w.filtr_SubiektId == id && w.filtr_Sklep == this.IdUstawienia && w.filtr_Typ == 3).FirstOrDefault();
                            if (data != null && check == false)
                            {
                                conn.SingleDelete(data);
                            }
                            else if (data == null && check)
                            {
                                data = new model.filtr()
                                {
                                    filtr_Sklep = this.IdUstawienia,
                                    filtr_SubiektId = id,
                                    filtr_Typ = 3
                                };
                                conn.SingleInsert(data);
                                conn.SaveChanges();
                                row.Cells["filtr_Id"].Value = (int)data.filtr_Id;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("dGVfiltrGrupa_RowsChanged: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }   
        }

        /// <summary>
        /// Updates only an existing czas_realizacji record matched by czasr_Id and this
        /// IdUstawienia. A row whose id has no such record is silently skipped, and nothing is
        /// inserted.
        /// </summary>
        private void dgvCzasDostepnosc_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            int id = 0;
            if (((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems != null && ((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo row = ((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (row != null)
                    {
                        using (model.ralrotro conn = new model.ralrotro(ConnStrEmo))
                        {
                            id = (int)row.Cells["czasr_Id"].Value;
                            var data = conn.czas_realizacji.Where(w => w.czasr_Id == id && w.czasr_Sklep == this.IdUstawienia).FirstOrDefault();
                            if (data != null)
                            {
                                // Empty cells become 0, false or an empty string. A non-null cell
                                // of another type, such as a boxed long, makes its cast throw,
                                // which aborts the whole update before SingleUpdate.
                                data.czasr_Jest = row.Cells["czasr_Jest"].Value == null ? 0 : (int)row.Cells["czasr_Jest"].Value;
                                data.czasr_Jest2 = row.Cells["czasr_Jest2"].Value == null ? 0 : (int)row.Cells["czasr_Jest2"].Value;
                                data.czasr_Time = row.Cells["czasr_Time"].Value == null ? 0 : (int)row.Cells["czasr_Time"].Value;
                                data.czasr_Enable = row.Cells["czasr_Enable"].Value == null ? false : (bool)row.Cells["czasr_Enable"].Value;
                                data.czasr_Niema = row.Cells["czasr_Niema"].Value == null ? 0 : (int)row.Cells["czasr_Niema"].Value;
                                data.czasr_Kolejnosc = row.Cells["czasr_Kolejnosc"].Value == null ? 0 : (int)row.Cells["czasr_Kolejnosc"].Value;
                                data.czasr_WartoscJest = row.Cells["czasr_WartoscJest"].Value == null ? string.Empty : row.Cells["czasr_WartoscJest"].Value.ToString();
                                data.czasr_WartoscNieMa = row.Cells["czasr_WartoscNieMa"].Value == null ? string.Empty : row.Cells["czasr_WartoscNieMa"].Value.ToString();
                                // All fields are assigned first, so a record is written either
                                // with every value from the row or not at all.
                                conn.SingleUpdate(data);
                            }
                        }
                    }
                }catch(Exception ex)
                {
                    if (this.evLog != null)
                    {
                        this.evLog.WriteEntry("dgvCzasDostepnosc_RowsChanged: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses insert, delete or update of a wzorce_wydruku_mapa record from the event's
        /// Action. New rows are inserted, Remove deletes the record matching the row's wwm_Id, and
        /// any other action updates it.
        /// </summary>
        private void dgvWzorceWydukow_RowsChanged(object sender, Telerik.WinControls.UI.GridViewCollectionChangedEventArgs e)
        {
            if (((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems != null && ((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems.Count > 0)
            {
                try
                {
                    Telerik.WinControls.UI.GridViewDataRowInfo row = ((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).NewItems[0] as Telerik.WinControls.UI.GridViewDataRowInfo;
                    if (row != null)
                    {
                        using (model.ralrotro conn = new model.ralrotro(ConnStrEmo))
                        {
                            int wzorId = 0;
                            int typId = 0;
                            int countryId = 0;
                            int payId = 0;
                            if (((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Add)
                            {
                                // A missing currency defaults to "PLN" here and in the update
                                // branch.
                                string wal = row.Cells["wwm_Waluta"].Value == null ? "PLN" : row.Cells["wwm_Waluta"].Value.ToString();
                                // TryParse sets the out value to 0 when the text is null or not a
                                // number. For example, "12" gives 12, while an empty cell or "abc"
                                // gives 0.
                                int.TryParse(row.Cells["wwm_WartoscTyp"].Value?.ToString(), out typId);
                                int.TryParse(row.Cells["wwm_WartoscWzor"].Value?.ToString(), out wzorId);
                                int.TryParse(row.Cells["wwm_Country"].Value?.ToString(), out countryId);
                                int.TryParse(row.Cells["wwm_Pay"].Value?.ToString(), out payId);
                                var data = new model.wzorce_wydruku_mapa()
                                {
                                    wwm_TypDokumentu = typId,
                                    wwm_WzorzecWydruku = wzorId,
                                    wwm_Ustawienie = this.IdUstawienia,
                                    wwm_Waluta = wal,
                                    wwm_Country = countryId,
                                    wwm_Pay = payId
                                };
                                // The record is saved before wwm_Id is copied into the row, so
                                // later Remove or update events for this row can find it by that
                                // id.
                                conn.SingleInsert(data);
                                conn.SaveChanges();
                                row.Cells["wwm_Id"].Value = data.wwm_Id;
                            }
                            else
                            {
                                // Every non-Add action needs wwm_Id in the row. A null value
                                // throws on unboxing and is only logged.
                                int id = (int)row.Cells["wwm_Id"].Value;
                                // The lookup uses wwm_Id alone, without restricting it to this
                                // IdUstawienia.
                                var data = conn.wzorce_wydruku_mapas.Where(w => w.wwm_Id == id).FirstOrDefault();
                                if (((Telerik.WinControls.Data.NotifyCollectionChangedEventArgs)(object)e).Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                                {
                                    // The delete is followed by SaveChanges, the same as after the
                                    // insert.
                                    conn.SingleDelete(data);
                                    conn.SaveChanges();
                                }
                                else
                                {
                                    // When no record carries this id, the update is skipped and
                                    // nothing is inserted.
                                    if (data != null)
                                    {
                                        int.TryParse(row.Cells["wwm_WartoscTyp"].Value?.ToString(), out typId);
                                        int.TryParse(row.Cells["wwm_WartoscWzor"].Value?.ToString(), out wzorId);
                                        // Fields change only when the parsed template id is
                                        // positive. For example, an empty wwm_WartoscWzor parses
                                        // to 0 and the record keeps all its old values.
                                        if (wzorId > 0)
                                        {
                                            data.wwm_TypDokumentu = typId;
                                            data.wwm_WzorzecWydruku = wzorId;
                                            data.wwm_Waluta = row.Cells["wwm_Waluta"].Value == null ? "PLN" : row.Cells["wwm_Waluta"].Value.ToString();
                                            // Unlike the Add branch, which parses text,
                                            // wwm_Country and wwm_Pay are unboxed as int here. A
                                            // value of any other type throws before SaveChanges.
                                            data.wwm_Country = row.Cells["wwm_Country"].Value == null ? 0 : (int)row.Cells["wwm_Country"].Value;
                                            data.wwm_Pay = row.Cells["wwm_Pay"].Value == null ? 0 : (int)row.Cells["wwm_Pay"].Value;
                                        }

                                        // SaveChanges runs even when the wzorId guard skipped
                                        // every assignment.
                                        conn.SaveChanges();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (this.evLog != null)
                    {
                        // The message names this handler, so log entries from the four grids can
                        // be told apart.
                        this.evLog.WriteEntry("dgvWzorceWydukow_RowsChanged: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                    }
                }
            }
        }
        
    }
}
