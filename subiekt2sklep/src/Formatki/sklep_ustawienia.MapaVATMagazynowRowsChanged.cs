/*
 * Keeps the VAT-mapping and warehouse-mapping grids of the shop settings form in sync with the
 * database as rows are added, edited or removed. Each handler looks only at the first new item of
 * the change, opens a fresh ralrotro context on ConnStrEmo, and picks insert, delete or update
 * from e.Action. New records get their generated id written back into the row's id cell, and later
 * edit and remove events depend on that cell to find the record again. Any exception is written to
 * evLog when one is set, and the grid keeps the user's change either way.
 */
using Microsoft.Win32;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Inserts, deletes or updates a tax_map record for the changed grid row. Inserted records
        /// belong to the settings record identified by IdUstawienia.
        /// </summary>
        private void rGVMapaVAT_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {

            // An event with no new items does nothing, and if several rows arrive at once only the
            // first one is saved.
            if (e.NewItems != null && e.NewItems.Count > 0 )
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo row)
                    {

                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {

                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {
                                // Empty text cells are stored as "", an empty country as 0 and
                                // empty flags as false.
                                tax_map tax_MapNew = new tax_map
                                {
                                    tax_Sklep = IdUstawienia,
                                    tax_VatId = row.Cells["VatId"].Value == null ? "" : row.Cells["VatId"].Value.ToString(),
                                    tax_NewVatId = row.Cells["NewVatId"].Value == null ? "" : row.Cells["NewVatId"].Value.ToString(),
                                    tax_Kraj = row.Cells["tax_Country"].Value == null ? 0 : (int)row.Cells["tax_Country"].Value,
                                    tax_IsCompany = row.Cells["tax_IsCompany"].Value == null ? false : (bool)row.Cells["tax_IsCompany"].Value,
                                    tax_TypeTransaction = row.Cells["tax_TypeTransaction"].Value == null ? "" : row.Cells["tax_TypeTransaction"].Value.ToString(),
                                    tax_Category = (int?)(row.Cells["tax_Category"].Value ?? (int?)null),
                                    tax_CodeTransaction = (int?)(row.Cells["tax_CodeTransaction"].Value ?? (int?)null),
                                    tax_NegativeVerified = row.Cells["tax_NegativeVerified"].Value == null ? false : (bool)row.Cells["tax_NegativeVerified"].Value
                                };

                                // The id the record gets on insert is copied into the row's tax_Id
                                // cell, because the edit and remove branches look the record up by
                                // that cell.
                                db.SingleInsert(tax_MapNew);
                                row.Cells["tax_Id"].Value = tax_MapNew.tax_Id;
                            }
                            else
                            {
                                // This cast throws if tax_Id is empty. The exception is caught
                                // below and logged.
                                int id = (int)row.Cells["tax_Id"].Value;
                                tax_map tax_Map = db.tax_maps.Where(x => x.tax_Id == id).FirstOrDefault();

                                if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    db.SingleDelete(tax_Map);
                                }
                                else
                                {
                                    // If no record has this id, nothing is written.
                                    if (tax_Map != null)
                                    {
                                        // As on the insert path, an empty country is stored as 0
                                        // here instead of throwing.
                                        tax_Map.tax_Kraj = row.Cells["tax_Country"].Value == null ? 0 : (int)row.Cells["tax_Country"].Value;
                                        tax_Map.tax_VatId = row.Cells["VatId"].Value == null ? "" : row.Cells["VatId"].Value?.ToString();
                                        tax_Map.tax_NewVatId = row.Cells["NewVatId"].Value == null ? "" : row.Cells["NewVatId"].Value.ToString();
                                        tax_Map.tax_IsCompany = row.Cells["tax_IsCompany"].Value == null ? false : (bool)row.Cells["tax_IsCompany"].Value;
                                        tax_Map.tax_TypeTransaction = row.Cells["tax_TypeTransaction"].Value == null ? "" : row.Cells["tax_TypeTransaction"].Value.ToString();
                                        // Unlike the country, empty category and transaction-code
                                        // cells stay null. A boxed 3 becomes 3.
                                        tax_Map.tax_Category = (int?)(row.Cells["tax_Category"].Value ?? (int?)null);
                                        tax_Map.tax_CodeTransaction = (int?)(row.Cells["tax_CodeTransaction"].Value ?? (int?)null);
                                        tax_Map.tax_NegativeVerified = row.Cells["tax_NegativeVerified"].Value == null ? false : (bool)row.Cells["tax_NegativeVerified"].Value;
                                        db.SingleUpdate(tax_Map);
                                    }
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the exception message is logged, and nothing is shown on the row.
                    if (evLog != null) evLog.WriteEntry("rGVMapaVAT_RowsChanged -> " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Saves warehouse mappings. On add, a supplier may be mapped only once within the current
        /// settings record.
        /// </summary>
        private void rGVMapaMagazynow_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if (e.NewItems != null && e.NewItems.Count > 0)
            {

                try
                {

                    if (e.NewItems[0] is GridViewDataRowInfo row)
                    {

                        using (ralrotro db = new ralrotro(ConnStrEmo))
                        {


                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {

                                // An empty supplier cell becomes 0, which the checks below reject.
                                int deliveryId = row.Cells["Dostawca"].Value == null ? 0 : (int)row.Cells["Dostawca"].Value;
                                // Counts the existing mappings for this supplier whose delivery
                                // belongs to IdUstawienia. For example, if supplier 5 is already
                                // mapped, the count is 1, so nothing is inserted and the row gets
                                // the "already assigned" error.
                                if (db.magazyny_maps.Count(x => x.mm_Delivery == deliveryId && x.Delivery.delivery_Setting == IdUstawienia) == 0 && deliveryId > 0)
                                {
                                    magazyny_map magazyny_MapNew = new magazyny_map
                                    {
                                        mm_Delivery = deliveryId,
                                        mm_Warehouse = row.Cells["Magazyn"].Value == null ? 0 : (int)row.Cells["Magazyn"].Value
                                    };

                                    db.SingleInsert(magazyny_MapNew);

                                    // The generated mm_Id goes back into the row, and the edit and
                                    // remove branches read it from there. A rejected row keeps its
                                    // old mm_Id value.
                                    row.Cells["mm_Id"].Value = magazyny_MapNew.mm_Id;
                                }
                                else if (deliveryId == 0)
                                {
                                    // A supplier id of 0 gets its own message. Any other rejected
                                    // case, duplicate or negative, falls through to the message
                                    // below.
                                    row.ErrorText = "Dostawca nie może być pusty";
                                }
                                else
                                {
                                    row.ErrorText = "Dostawca jest już przypisany do innego magazynu";
                                }
                            }
                            else
                            {
                                // If the mm_Id cell is empty, this cast throws and the catch below
                                // logs it.
                                int id = (int)row.Cells["mm_Id"].Value;
                                magazyny_map magazyny_Map = db.magazyny_maps.Where(x => x.mm_Id == id).FirstOrDefault();

                                if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    // A row with id 0 or less never reached the database, so there
                                    // is nothing to delete.
                                    if (id > 0)
                                    {
                                        db.SingleDelete(magazyny_Map);
                                    }
                                }
                                else
                                {
                                    if (magazyny_Map != null)
                                    {
                                        // Edits skip the uniqueness check from the add branch and
                                        // write the supplier and warehouse as they are, with empty
                                        // cells stored as 0.
                                        magazyny_Map.mm_Delivery = row.Cells["Dostawca"].Value == null ? 0 : (int)row.Cells["Dostawca"].Value;
                                        magazyny_Map.mm_Warehouse = row.Cells["Magazyn"].Value == null ? 0 : (int)row.Cells["Magazyn"].Value; 
                                        db.SingleUpdate(magazyny_Map);
                                    }
                                }

                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Failed saves are only logged. The grid still shows the edited values.
                    if (evLog != null) evLog.WriteEntry("rGVMapaMagazynow_RowsChanged -> " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

    }
}
