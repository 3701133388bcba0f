/*
 * Keeps per-shop database rows in step with two grid controls on the shop settings form by
 * handling each grid's row collection changes. Each handler reads only the first changed row,
 * opens a fresh context on ConnStrEmo and branches on the change action. The document-export grid
 * inserts, deletes or updates documents_exports rows. The additional-fields grid never inserts or
 * deletes; removal only resets the matching additional_fields row. Both handlers share the
 * IdUstawienia shop id. Database exceptions are swallowed and logged only when evLog is set, so
 * the grid may show changes that were never saved.
 */
using valroDex;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using subiekt2sklep.model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.Windows.Forms;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Syncs one document-export row with documents_exports. On add it inserts a row, removing
        /// a row deletes by Id, and any other action updates by Id.
        /// </summary>
        private void rGVDocsExport_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // Events with no new items, such as a reset, are ignored. When several rows arrive
            // together, only the first is persisted.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo newItem)
                    {
                        // An empty document type cell counts as type 0, so it is both stored as 0
                        // and duplicate-checked against other type-0 rows.
                        int typeDoc = newItem.Cells["typeDoc"].Value == null ? 0 : (int)newItem.Cells["typeDoc"].Value;
                        using (var db = new ralrotro(ConnStrEmo))
                        {
                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {
                                // Uniqueness is per shop and document type. For example, adding
                                // type 5 when shop IdUstawienia already has a type-5 row gives
                                // count 1 and skips the insert.
                                int count = db.documents_exports.Where(i => i.doce_Sklep == IdUstawienia && i.doce_Document == typeDoc).Count();
                                if (count == 0)
                                {
                                    // Empty cells get defaults: false for Eksport and Email, 0 for
                                    // ZmianaFlag and StanSklepu, and the string "0" for Flaga.
                                    var wartoscDodaj = new documents_export
                                    {
                                        doce_Sklep = IdUstawienia,
                                        doce_Export = (bool?)(newItem.Cells["Eksport"].Value == null ? false : (bool)newItem.Cells["Eksport"].Value),
                                        doce_Email = (bool?)(newItem.Cells["Email"].Value == null ? false : (bool)newItem.Cells["Email"].Value),
                                        doce_Document = typeDoc,
                                        doce_ChangeFlag = newItem.Cells["ZmianaFlag"].Value == null ? 0 : (int)newItem.Cells["ZmianaFlag"].Value,
                                        doce_Flag = newItem.Cells["Flaga"].Value == null ? "0" : newItem.Cells["Flaga"].Value.ToString(),
                                        doce_ChangeShopState = newItem.Cells["StanSklepu"].Value == null ? 0 : (int)newItem.Cells["StanSklepu"].Value
                                    };
                                    db.SingleInsert(wartoscDodaj);
                                    // Writes the generated key back into the Id cell. Later edit
                                    // and remove events find the database row through this cell.
                                    newItem.Cells["Id"].Value = wartoscDodaj.doce_Id;
                                }
                                else if (count > 0)
                                {
                                    // The duplicate row stays in the grid with an error marker but
                                    // is never saved. Its Id cell stays unset.
                                    newItem.ErrorText = "Podany dokument jest już na liście !";
                                }
                            }
                            else if (e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                // An empty Id cell becomes 0, so the delete only matches a row
                                // whose doce_Id is 0.
                                int Id = newItem.Cells["Id"].Value == null ? 0 : (int)newItem.Cells["Id"].Value;
                                db.BulkDelete(db.documents_exports.Where(i => i.doce_Id == Id));
                            }
                            else
                            {
                                // Any action other than Add or Remove is treated as an edit of an
                                // existing row, looked up by primary key alone.
                                int sId = newItem.Cells["Id"].Value == null ? 0 : (int)newItem.Cells["Id"].Value;
                                var wartoscModyfikuj = db.documents_exports.Where(i => i.doce_Id == sId).FirstOrDefault();
                                // A row with no saved record, such as a rejected duplicate, is
                                // skipped silently.
                                if (wartoscModyfikuj != null)
                                {
                                    wartoscModyfikuj.doce_ChangeShopState = newItem.Cells["StanSklepu"].Value == null ? 0 : (int)newItem.Cells["StanSklepu"].Value;
                                    wartoscModyfikuj.doce_Export = (bool?)(newItem.Cells["Eksport"].Value == null ? false : (bool)newItem.Cells["Eksport"].Value);
                                    wartoscModyfikuj.doce_Email = (bool?)(newItem.Cells["Email"].Value == null ? false : (bool)newItem.Cells["Email"].Value);
                                    wartoscModyfikuj.doce_ChangeFlag = newItem.Cells["ZmianaFlag"].Value == null ? 0 : (int)newItem.Cells["ZmianaFlag"].Value;
                                    wartoscModyfikuj.doce_Flag = newItem.Cells["Flaga"].Value == null ? "0" : newItem.Cells["Flaga"].Value.ToString();

                                    db.SingleUpdate(wartoscModyfikuj);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is not shown to the user and not rethrown. Without an event log,
                    // nothing records it.
                    if(evLog != null)
                    {
                        evLog.WriteEntry("Wystąpił błąd bazy danych podczas: " + ex.Message, EventLogEntryType.Error);
                    }
                }

            }
        }




        /// <summary>
        /// Updates the current shop's additional_fields record that matches the grid row's Id. Rows
        /// are never inserted or deleted here.
        /// </summary>
        private void rgvAdditionalFields_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo newItem)
                    {
                        using (var db = new ralrotro(ConnStrEmo))
                        {
                            int sId = newItem.Cells["Id"].Value == null ? 0 : (int)newItem.Cells["Id"].Value;
                            // The lookup also filters by shop, so an Id belonging to another shop
                            // yields null and no update.
                            var wartoscModyfikuj = db.additional_fields.Where(i => i.addf_Id == sId && i.addf_Sklep == IdUstawienia).FirstOrDefault();
                            // Removing a grid row keeps the database record but turns off export
                            // and remarks and clears the custom field name.
                            if (e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                wartoscModyfikuj.addf_Export = false;
                                wartoscModyfikuj.addf_Uwagi = false;
                                wartoscModyfikuj.addf_PoleWlasne = string.Empty;

                                db.SingleUpdate(wartoscModyfikuj);
                            }
                            else if(wartoscModyfikuj != null)
                            {
                                wartoscModyfikuj.addf_Export = (bool?)(newItem.Cells["Eksport"].Value == null ? false : (bool)newItem.Cells["Eksport"].Value);
                                wartoscModyfikuj.addf_Uwagi = (bool?)(newItem.Cells["Uwagi"].Value == null ? false : (bool)newItem.Cells["Uwagi"].Value);
                                // An empty PoleWlasne cell is stored as an empty string, which
                                // matches the value that a removal writes.
                                wartoscModyfikuj.addf_PoleWlasne = newItem.Cells["PoleWlasne"].Value == null ? string.Empty : newItem.Cells["PoleWlasne"].Value.ToString();

                                db.SingleUpdate(wartoscModyfikuj);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // As in the document-export handler, errors are logged only when evLog exists,
                    // and the grid edit stands.
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Wystąpił błąd bazy danych podczas: " + ex.Message, EventLogEntryType.Error);
                    }
                }

            }
        }


    }
}
