/*
 * Sets up several Telerik grids on the shop-settings form and saves attribute-set mapping edits to
 * the database. Each loader first gives the combo-box columns their lookup lists (display
 * "Name"-style member, value "Id"-style member), then binds the grid to its row list.
 * Shop-specific rows are selected by IdUstawienia, and each database read or write opens its own
 * short-lived ralrotro context from ConnStrEmo. Any exception in a loader or in the row handler
 * stops that step and is written to evLog as an error, or dropped if evLog is null.
 */
using AllegroDescriptionEditor;
using allegro_api;
using lormeVan.Get.Ustawienia;
using emoToolKit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Net.Http.Headers;
using System.Windows.Forms;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {

        /// <summary>
        /// Runs on item changes, adds and removes in the attribute-set grid. It reads the group id
        /// and the set id from the affected row and looks up the stored mapping for this shop and
        /// group. Remove deletes that mapping, and the other actions update its set id or insert a
        /// new mapping. Example: a row with group 5 and set 12, where the stored mapping for group
        /// 5 has set 7, ends with set 12.
        /// </summary>
        void rgvAttributeSets_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            int grupaId;

            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.ItemChanged ||
                e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Add ||
                e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
            {
                try
                {
                    // If NewItems is empty or null, this throws, and the error is logged by the
                    // catch below.
                    GridViewRowInfo o = e.NewItems[0] as GridViewRowInfo;
                    // Rows whose group or set cell is still empty are skipped, so nothing is
                    // written until both values are present.
                    if (o == null || o.Cells["asm_GrupaId"].Value == null || o.Cells[0].Value == null)
                        return;

                    // A cell value that cannot be converted to an integer throws here, and the
                    // catch block logs it.
                    grupaId = Convert.ToInt32(o.Cells["asm_GrupaId"].Value);
                    int setId = Convert.ToInt32(o.Cells[0].Value);

                    using (ralrotro db = new ralrotro(ConnStrEmo))
                    {
                        // The lookup key is the shop plus the group only, so each group keeps a
                        // single set per shop and edits change that row rather than adding a
                        // second one.
                        var existingRecord = db.attribute_set_maps
                                               .FirstOrDefault(x => x.asm_Sklep == IdUstawienia && x.asm_GrupaId == grupaId);

                        if (existingRecord != null)
                        {
                            // Remove saves and returns at once, so it never reaches the update
                            // branch or the shared SaveChanges below.
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                            {
                                db.attribute_set_maps.Remove(existingRecord);
                                db.SaveChanges();
                                return;
                            }
                            else
                            {
                                // The record was loaded by this context and is tracked, so the
                                // SaveChanges at the end writes this change.
                                existingRecord.asm_SetId = setId;
                            }
                        }
                        else
                        {
                            var nowyRekord = new attribute_set_map
                            {
                                asm_Sklep = IdUstawienia,
                                asm_GrupaId = grupaId,
                                asm_SetId = setId
                            };
                            db.attribute_set_maps.Add(nowyRekord);
                        }

                        // One save covers both the update and the insert branches.
                        db.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    // With no event log attached, the failure is not reported anywhere.
                    if (evLog != null)
                        evLog.WriteEntry("Błąd: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Sets up the document-export grid: document types from SubiektGT.DokumentyEksport sorted
        /// by name, plus flag and status lookups. It also hooks the custom flag editor and finally
        /// binds lDocsExports.
        /// </summary>
        void ZaladujGridaExportDocs()
        {
            rGVDocsExport.Rows.Clear();

            try
            {
                // The as-cast gives null if the column is missing or is not a combo column. The
                // next line then throws, and the rest of the setup, including binding, is skipped.
                var typDokumentuColumn = rGVDocsExport.Columns["typ_dokument"] as GridViewComboBoxColumn;

                typDokumentuColumn.DataSource = SubiektGT.DokumentyEksport.OrderBy(x => x.Name);
                typDokumentuColumn.DisplayMember = "Name";
                typDokumentuColumn.ValueMember = "Id";

                var flagaColumn = rGVDocsExport.Columns["flaga"] as GridViewComboBoxColumn;

                flagaColumn.DataSource = new BindingSource(lFlagaAll, null);
                flagaColumn.DisplayMember = "Name";
                flagaColumn.ValueMember = "Id";


                var statusColumn = rGVDocsExport.Columns["status"] as GridViewComboBoxColumn;

                statusColumn.DataSource = new BindingSource(lStatusy, null);
                statusColumn.DisplayMember = "Name";
                statusColumn.ValueMember = "Id";

                // The subscription is added on each call to this loader.
                rGVDocsExport.EditorRequired += new EditorRequiredEventHandler(RGVDocsExport_EditorRequired);

                // Rows are bound only after every combo column has its lookup list.
                rGVDocsExport.DataSource = new BindingSource(lDocsExports, null);

            }
            catch (Exception e)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd: " + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Only when column index 4 is edited, the default editor is replaced by a checked
        /// drop-down list over the same flag list used by the flag column. The check is by
        /// position, so reordering the columns changes which column gets this editor.
        /// </summary>
        private void RGVDocsExport_EditorRequired(object sender, EditorRequiredEventArgs e)
        {
            if (this.rGVDocsExport.CurrentColumn.Index == 4)
            {
                RadCheckedDropDownListElement editor = new sklep_mag.GridViewCheckedDropDownListEditor();
                editor.DataSource = new BindingSource(lFlagaAll, null);
                editor.DisplayMember = "Name";
                editor.ValueMember = "Id";
                e.Editor = editor;
            }
        }

        /// <summary>
        /// Sets up the VAT-map grid. The goods rate and code columns both list the vat_grupy table
        /// from DSA, and the service rate and code columns both list map_taxc_tax. Transaction
        /// codes and order categories fill the remaining combos before lTaxMaps is bound.
        /// </summary>
        void ZaladujGridaMapaVAT()
        {
            rGVMapaVAT.Rows.Clear();

            try
            {
                var vatColumn = rGVMapaVAT.Columns["stawka_vat"] as GridViewComboBoxColumn;

                // If DSA has no table with this name, Tables returns null, DefaultView throws, and
                // the rest of the setup is skipped.
                vatColumn.DataSource = new BindingSource(DSA.Tables["vat_grupy"].DefaultView, null);
                vatColumn.DisplayMember = "vg_Nazwa";
                vatColumn.ValueMember = "vg_Identyfikator";

                var kodVatColumn = rGVMapaVAT.Columns["kod_vat"] as GridViewComboBoxColumn;

                // This column gets its own BindingSource over the same view rather than sharing
                // the one above.
                kodVatColumn.DataSource = new BindingSource(DSA.Tables["vat_grupy"].DefaultView, null);
                kodVatColumn.DisplayMember = "vg_Nazwa";
                kodVatColumn.ValueMember = "vg_Identyfikator";

                var uslugaVatColumn = rGVMapaVAT.Columns["stawka_uslug_vat"] as GridViewComboBoxColumn;

                uslugaVatColumn.DataSource = new BindingSource(DSA.Tables["map_taxc_tax"].DefaultView, null);
                uslugaVatColumn.DisplayMember = "name_tax";
                uslugaVatColumn.ValueMember = "id_tax";


                var uslugaVatKodColumn = rGVMapaVAT.Columns["kod_uslug_vat"] as GridViewComboBoxColumn;

                uslugaVatKodColumn.DataSource = new BindingSource(DSA.Tables["map_taxc_tax"].DefaultView, null);
                uslugaVatKodColumn.DisplayMember = "name_tax";
                uslugaVatKodColumn.ValueMember = "id_tax";


                var ktrKod = rGVMapaVAT.Columns["task_kod"] as GridViewComboBoxColumn;

                // The transaction-code list is assigned directly, not wrapped in a BindingSource
                // like most other lookups.
                ktrKod.DataSource = lKodyTransakcji;
                ktrKod.DisplayMember = "kod_ktr";
                ktrKod.ValueMember = "id_ktr";


                var catOrder = rGVMapaVAT.Columns["taskOrder"] as GridViewComboBoxColumn;

                catOrder.DataSource = new BindingSource(lCategoryOrder, null);
                catOrder.DisplayMember = "Name";
                catOrder.ValueMember = "Id";


                rGVMapaVAT.DataSource = lTaxMaps;
            }
            catch (Exception e)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd: " + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Sets up the warehouse-map grid: shop warehouses from lWarehouses, the mag_MagId column
        /// from lDeliveries, then binds lWarehouseMaps.
        /// </summary>
        void ZaladujGridaMapaMagazynow()
        {
            rGVMapaMagazynow.Rows.Clear();

            try
            {
                var sklepMagazynow = rGVMapaMagazynow.Columns["mag_Sklep"] as GridViewComboBoxColumn;

                sklepMagazynow.DataSource = new BindingSource(lWarehouses, null);
                sklepMagazynow.DisplayMember = "Name";
                sklepMagazynow.ValueMember = "Id";


                var magid = rGVMapaMagazynow.Columns["mag_MagId"] as GridViewComboBoxColumn;

                magid.DataSource = lDeliveries;
                magid.DisplayMember = "Name";
                magid.ValueMember = "Id";

                rGVMapaMagazynow.DataSource = lWarehouseMaps;
            }
            catch (Exception e)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd: " + e.Message, EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// Unlike the other loaders, this one does not clear the rows first. It fills the group
        /// combo from lGrupaTw and binds this shop's product-group reservations read from the
        /// database.
        /// </summary>
        void ZaladujGridaMapyRezerwy()
        {
            try
            {

                var cmbCulumn = rGVReserveForGroup.Columns["NameGroup"] as GridViewComboBoxColumn;

                cmbCulumn.DataSource = new BindingSource(lGrupaTw, null);
                cmbCulumn.DisplayMember = "grt_Nazwa";
                cmbCulumn.ValueMember = "grt_GrupaId";

                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // ToList runs the query before the context is disposed, so the grid holds a
                    // plain list that this context no longer tracks.
                    rGVReserveForGroup.DataSource = db.ProductGroupReservations.Where(x => x.Settings == IdUstawienia).ToList();

                }

            }
            catch (Exception e)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd: " + e.Message, EventLogEntryType.Error);
            }
        }


        /// <summary>
        /// Sets up the sources grid with order, document, warehouse, reservation, price, KSeF
        /// category and optional customer-group combos, then binds lSources.
        /// </summary>
        void ZaladujGridaSources()
        {
            rGVSource.Rows.Clear();

            try
            {
                var taskOrder = rGVSource.Columns["OrderTask"] as GridViewComboBoxColumn;

                taskOrder.DataSource = new BindingSource(lCategoryOrder, null);
                taskOrder.DisplayMember = "Name";
                taskOrder.ValueMember = "Id";

                var DocOrder = rGVSource.Columns["OrderDoc"] as GridViewComboBoxColumn;

                DocOrder.DataSource = new BindingSource(lCategoryDoc, null);
                DocOrder.DisplayMember = "Name";
                DocOrder.ValueMember = "Id";

                var DocType = rGVSource.Columns["DocType"] as GridViewComboBoxColumn;

                DocType.DataSource = new BindingSource(lCategoryDoc, null);
                DocType.DisplayMember = "Name";
                DocType.ValueMember = "Id";

                var sklepMagazynow = rGVSource.Columns["MagSubName"] as GridViewComboBoxColumn;

                sklepMagazynow.DataSource = new BindingSource(lWarehouses, null);
                sklepMagazynow.DisplayMember = "Name";
                sklepMagazynow.ValueMember = "Id";

                var taskReservation = rGVSource.Columns["TaskReservation"] as GridViewComboBoxColumn;

                taskReservation.DataSource = this.lReservation;
                taskReservation.DisplayMember = "Name";
                taskReservation.ValueMember = "Id";

                var taskConv = rGVSource.Columns["TaskPrice"] as GridViewComboBoxColumn;

                taskConv.DataSource = lShopPrices;
                taskConv.DisplayMember = "Name";
                taskConv.ValueMember = "Id";

                // The KSeF list is copied so that the extra entry added below changes only the
                // copy bound to this column.
                List<Record> utworz_Dokumenty = new List<Record>(lKSEFOrder);

                // Makes sure the combo offers the -1 option "Użyj ustawienia głównego". Example:
                // with Ids {1, 2}, a -1 entry is added, giving 1, 2, -1. With {-1, 3}, nothing is
                // added and only the first -1 entry is renamed.
                Record checkRecord = utworz_Dokumenty.Where(x => x.Id == -1).FirstOrDefault();

                if (checkRecord == null)
                {

                    utworz_Dokumenty.Add(new Record { Id = -1, Name = "Użyj ustawienia głównego" });
                }
                else
                {
                    checkRecord.Name = "Użyj ustawienia głównego";
                }

                var taskOrderKSEF = rGVSource.Columns["KSEFCat"] as GridViewComboBoxColumn;

                taskOrderKSEF.DataSource = utworz_Dokumenty;
                taskOrderKSEF.DisplayMember = "Name";
                taskOrderKSEF.ValueMember = "Id";

                // This column alone is null-checked, so a grid without it is still bound, while a
                // missing column above stops the setup.
                var clientOrder = rGVSource.Columns["md_ClientGroup"] as GridViewComboBoxColumn;
                if (clientOrder != null)
                {
                    clientOrder.DataSource = new BindingSource(lCustomerGroup, null);
                    clientOrder.DisplayMember = "Name";
                    clientOrder.ValueMember = "Id";
                }

                // The grid is bound last, once all combo columns have their lists.
                rGVSource.DataSource = lSources;
            }
            catch (Exception e)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd: " + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Clears the distributor grid and binds this shop's distributor mappings read from the
        /// database. No combo columns are set up here.
        /// </summary>
        void ZaladujGridaMapaDystrybutorow()
        {
            rGVDropDostawca.Rows.Clear();

            try
            {


                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // The list is materialised inside the using block, before the context is
                    // disposed.
                    rGVDropDostawca.DataSource = db.distributor_maps.Where(x => x.dist_Shop == this.IdUstawienia).ToList();

                }
            }
            catch (Exception e)
            {
                if (evLog != null)
                    evLog.WriteEntry("Błąd: " + e.Message, EventLogEntryType.Error);
            }
        }


    }


}
