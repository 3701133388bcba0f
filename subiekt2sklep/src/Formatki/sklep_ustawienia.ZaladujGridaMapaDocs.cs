/*
 * Fills the grids of the shop settings form and, for product fields, syncs the database with what
 * the shop service reports. The document-map grid gets lookup lists for its combo columns from
 * lists the form already holds, then loads rows from documents_maps for this settings id and for a
 * type that depends on uProdukty.InvoiceInERPOrder. The field loader and the set loader take an
 * open context from the caller and use a statusy object to ask the service for fields or attribute
 * sets. Every method catches its own exceptions and writes them only to evLog, so a failure leaves
 * a grid partly filled or empty.
 */
using emoToolKit.Eksport.Interface.GetDane;
using emoToolKit.Eksport.Interface.Status;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using emoToolKit.Eksport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Services;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using valroDex;
using Newtonsoft.Json;
using lormeVan.Get.Ustawienia;
using bralaVik.Helpers;
using System.Configuration.Provider;
using bralaVik.Rejestry.Helpers;
using System.Data.Common;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;
using Telerik.WinControls.UI.Interfaces;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        private void ZaladujGridaMapaDocs()
        {
            // The rows are cleared before rebinding, but the columns stay, and their combo sources
            // are assigned again on every call.
            rGVMapsDocs.Rows.Clear();
            try
            {
                using (ralrotro conn = new ralrotro(ConnStrEmo))
                {
                    // InvoiceInERPOrder being true gives 2, and any other value gives 1. For
                    // example, true gives 2, so the status column uses lFlaga and only maps with
                    // docm_Type 2 are loaded.
                    int typeId = this.uProdukty.InvoiceInERPOrder == true ? 2 : 1;

                    // Columns are looked up by name and cast. A missing or differently typed
                    // column throws, and the catch below logs it, so any later columns stay
                    // unbound.
                    GridViewComboBoxColumn cmbBForTable = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_TypeDoc"];
                    // Entries are shown sorted by Name, while the cell stores the SKU.
                    cmbBForTable.DataSource = TranslateType.ERPTyp.OrderBy(c => c.Name);
                    cmbBForTable.DisplayMember = "Name";
                    cmbBForTable.ValueMember = "SKU";

                    GridViewComboBoxColumn cmbBForTable1 = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_Type"];
                    cmbBForTable1.DataSource = this.lTypeMaps.OrderBy(c => c.Name);
                    cmbBForTable1.DisplayMember = "Name";
                    cmbBForTable1.ValueMember = "SKU";

                    GridViewComboBoxColumn cmbBForTable2 = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_Input"];
                    cmbBForTable2.DataSource = this.lInput.OrderBy(c => c.Name);
                    cmbBForTable2.DisplayMember = "Name";
                    cmbBForTable2.ValueMember = "SKU";

                    GridViewComboBoxColumn cmbBForTable3 = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_InventoryEffect"];
                    // The warehouse-effect list and the KSEF list are bound in their own order,
                    // and the KSEF, warehouse, category and status columns key on Id rather than
                    // SKU.
                    cmbBForTable3.DataSource = this.lWarehouseEffect;
                    cmbBForTable3.DisplayMember = "Name";
                    cmbBForTable3.ValueMember = "SKU";

                    GridViewComboBoxColumn cmbBForTableKSEF = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_KSEF"];
                    cmbBForTableKSEF.DataSource = this.lKSEF;
                    cmbBForTableKSEF.DisplayMember = "Name";
                    cmbBForTableKSEF.ValueMember = "Id";

                    GridViewComboBoxColumn cmbBForTable4 = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_WarehouseDestination"];
                    cmbBForTable4.DataSource = this.lWarehouses;
                    cmbBForTable4.DisplayMember = "Name";
                    cmbBForTable4.ValueMember = "Id";

                    // The source warehouse column gets a leading "[Brak]" entry with Id -1 so a
                    // map with no source has a value to show. It is built as a new list, so
                    // lWarehouses itself is not changed, and the destination column has no such
                    // entry.
                    List<Record> pom = new List<Record>();
                    pom.Add(new Record() { Id = -1, Name = "[Brak]" });
                    pom.AddRange(this.lWarehouses);
                    GridViewComboBoxColumn cmbBForTable5 = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_WarehouseSource"];
                    cmbBForTable5.DataSource = pom;
                    cmbBForTable5.DisplayMember = "Name";
                    cmbBForTable5.ValueMember = "Id";

                    // The same -1 "[Brak]" entry is put in front of the document categories.
                    List<Record> pom_1 = new List<Record>();
                    pom_1.Add(new Record() { Id = -1, Name = "[Brak]" });
                    pom_1.AddRange(this.lCategoryDoc);
                    GridViewComboBoxColumn cmbBForTable6 = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_Category"];
                    cmbBForTable6.DataSource = pom_1;
                    cmbBForTable6.DisplayMember = "Name";
                    cmbBForTable6.ValueMember = "Id";

                    GridViewComboBoxColumn cmbBForTable7 = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_Status"];
                    // The status choices follow typeId: flags when 2, and shop statuses from
                    // lConfigureShop when 1.
                    if (typeId == 2)
                    {
                        cmbBForTable7.DataSource = this.lFlaga;
                        cmbBForTable7.DisplayMember = "Name";
                        cmbBForTable7.ValueMember = "Id";
                    }
                    else
                    {
                        cmbBForTable7.DataSource = new BindingSource(this.lConfigureShop, null);
                        cmbBForTable7.DisplayMember = "StatusName";
                        cmbBForTable7.ValueMember = "StatusId";
                    }


                    GridViewComboBoxColumn cmbBForTable8 = (GridViewComboBoxColumn)this.rGVMapsDocs.Columns["docm_State"];
                    // A separate BindingSource over the same list gives this column its own
                    // currency position, apart from the status column.
                    cmbBForTable8.DataSource = new BindingSource(this.lConfigureShop, null);
                    cmbBForTable8.DisplayMember = "StatusName";
                    cmbBForTable8.ValueMember = "StatusId";

                    // ToList runs the query before the using block disposes the context, so the
                    // grid holds loaded entities and not a live query.
                    rGVMapsDocs.DataSource = conn.documents_maps.Where(c => c.docm_Sklep == IdUstawienia && c.docm_Type == typeId).ToList();

                }

            }
            catch (Exception ex)
            {
                // The exception is swallowed, and with no evLog set the error leaves no trace.
                if (this.evLog != null) this.evLog.WriteEntry("Błąd: " + ex.Message, EventLogEntryType.Error);
            }

        }

        private void ZaladujJednorazowych()
        {
            rGVJednorazowy.Rows.Clear();
            try
            { 
                // The grid is bound straight to the lOnceUse list the form holds.
                rGVJednorazowy.DataSource = this.lOnceUse;
            }
            catch (Exception ex)
            {
                if (this.evLog != null) this.evLog.WriteEntry("Błąd: " + ex.Message, EventLogEntryType.Error);
            }
        }

        private void ZaladujGridaFields(ralrotro dc)
        {
            try
            {
                // The service is asked in the "Product" context with this form's settings and
                // connection string.
                emoToolKit.Eksport.statusy ls = new emoToolKit.Eksport.statusy("Product", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo, null);
                List<ShopStatus> fields = ls.GetFields();

                //czyszczenie
                if (fields!=null && fields.Count>0)
                {
                    // newFields is replaced and the table changed only when the service returned
                    // at least one field; a null or empty result leaves both as they were.
                    this.newFields = new List<additional_field>();

                    DbSet<additional_field> result_fields = dc.additional_fields;
                    // Stored fields of this shop whose addf_ShopId is not among the returned SKUs
                    // are deleted. For example, with A, B and C stored and A and C returned, B is
                    // deleted.
                    List<additional_field> resultsAfters = result_fields.Where(c => c.addf_Sklep == IdUstawienia).ToList();
                    foreach (var item in resultsAfters)
                    {
                        if (fields.Where(c=>c.SKU== item.addf_ShopId).FirstOrDefault()==null)
                        {
                            dc.SingleDelete(item);
                        }
                    }

                    foreach (var field in fields)
                    {
                        DbSet<additional_field> result_field = dc.additional_fields;
                        // Each returned field is looked up with its own query, so one database
                        // call is made per field.
                        additional_field resultAfter = result_field.Where(c => c.addf_Sklep == IdUstawienia && c.addf_ShopId == field.SKU).FirstOrDefault();
                        if (resultAfter == null)
                        {
                            // A field not yet stored starts with export and notes off and an empty
                            // own-field name.
                            this.newFields.Add(new additional_field() { addf_Export = false, addf_Uwagi = false, addf_Name = field.Name, addf_PoleWlasne = string.Empty, addf_ShopId = field.SKU, addf_Sklep = IdUstawienia, addf_Type = field.TypeField });
                        }
                        else
                        {
                            // For an existing field only the name and type are refreshed from the
                            // service, so the user's export, notes and own-field settings are
                            // kept.
                            resultAfter.addf_Name = field.Name;
                            resultAfter.addf_Type = field.TypeField;
                            this.newFields.Add(resultAfter);
                        }
                    }

                    if (this.newFields.Count>0)
                    {
                        // New and updated fields are written together in one merge, and the same
                        // list stays on the form as newFields.
                        dc.BulkMerge(this.newFields);
                    }
                    
                }

            }
            catch (Exception ex)
            {
                if (this.evLog != null) this.evLog.WriteEntry("Błąd: " + ex.Message, EventLogEntryType.Error);
            }
        }

        private void ZaladujGridaSetow(ralrotro dc)
        {
            try
            {
                emoToolKit.Eksport.statusy ls = new emoToolKit.Eksport.statusy("Product", IdUstawienia, uWebserwis, uProdukty, ConnStrEmo, null);
                // sets may be null or empty, and then the set column gets no data source.
                List<ShopStatus> sets = ls.GetSets();

                DbSet<attribute_set_map> result_setA = dc.attribute_set_maps;
                List<attribute_set_map> setA = result_setA.Where(c => c.asm_Sklep == IdUstawienia).ToList();

                // The columns are rebuilt on every call, and with AutoGenerateColumns off only the
                // two defined below appear.
                this.rgvAttributeSets.Columns.Clear();
                this.rgvAttributeSets.AutoGenerateColumns = false;


                GridViewComboBoxColumn GroupId = new GridViewComboBoxColumn();
                GroupId.Name = "GroupId";
                GroupId.HeaderText = "Id grupy produktów";
                GroupId.FieldName = "asm_GrupaId";
             
                // The group combo is bound to the GEN_GRUPA table of DSA only when that table
                // exists; otherwise it has no list to choose from.
                if (ExistsTable("GEN_GRUPA"))
                {
                    GroupId.DataSource = DSA.Tables["GEN_GRUPA"];
                    GroupId.DisplayMember = "GG_NAZWA";
                    GroupId.ValueMember = "GG_ID";
                }

                this.rgvAttributeSets.Columns.Add(GroupId);

                GridViewComboBoxColumn SetId = new GridViewComboBoxColumn();
                SetId.Name = "SetId";
                SetId.HeaderText = "Id zestawu w serwisie";
                SetId.FieldName = "asm_SetId";

                if (sets != null && sets.Count > 0)
                {
                    SetId.DataSource = sets;
                    SetId.DisplayMember = "Name";
                    SetId.ValueMember = "SKU";
                }

                
                this.rgvAttributeSets.Columns.Add(SetId);
                this.rgvAttributeSets.Rows.Clear();

                // One row is added per stored map, and the code takes the last row as the one just
                // added.
                foreach (var item in setA)
                {
                    this.rgvAttributeSets.Rows.AddNew();
                    GridViewRowInfo currentRow = this.rgvAttributeSets.Rows[this.rgvAttributeSets.Rows.Count - 1];

                    currentRow.Cells["GroupId"].Value = item.asm_GrupaId;
                    currentRow.Cells["SetId"].Value = item.asm_SetId;
                    // The entity is kept in Tag so the row can be tied back to its
                    // attribute_set_map record.
                    currentRow.Tag = item;
                }

                // Removing the handler before adding it means repeated calls leave one
                // subscription and not several.
                this.rgvAttributeSets.RowsChanged -= new GridViewCollectionChangedEventHandler(this.rgvAttributeSets_RowsChanged);
                this.rgvAttributeSets.RowsChanged += new GridViewCollectionChangedEventHandler(this.rgvAttributeSets_RowsChanged);


            }
            catch (Exception ex)
            {
                if (this.evLog != null) this.evLog.WriteEntry("Błąd: " + ex.Message, EventLogEntryType.Error);
            }


        }
    }
}
