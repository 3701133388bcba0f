/*
 * Keeps the grid of order sources for the current store (IdUstawienia) in step with the sources
 * table, and fills the B2B settings controls from the database typed into a text box.
 * rGVSource_RowsChanged handles each grid collection change. An added row is inserted and its id
 * is written back into saId, a removed row is deleted by that id, and any other change overwrites
 * the stored record with the row's cells. txtB2Bdb_TextChanged enables the B2B controls, opens a
 * connection built from the typed text, and loads warehouses, price levels and payment forms. It
 * then replaces the payment table in DSA and binds the controls to their data. Both handlers catch
 * their exceptions and write them to evLog when it is set, so the user is not interrupted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static lormeVan.Set.Fabryka;
using Telerik.WinControls;
using subiekt2sklep.model;
using System.Data.SqlClient;
using Telerik.WinControls.UI;
using System.Data;
using System.Diagnostics;
using valroDex;
using bralaVik.Rejestry.Helpers;
using bralaVik.Helpers;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Only the first item of e.NewItems is handled, so any further rows in the same change are
        /// ignored. A new ralrotro context is opened on ConnStrEmo for each event and disposed when
        /// the event has been handled.
        /// </summary>
        private void rGVSource_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            if(e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    var row = e.NewItems[0] as GridViewDataRowInfo;
                    if(row != null)
                    {
                        using (var modelRalroTro = new model.ralrotro(ConnStrEmo))
                        {
                            if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Add)
                            {
                                var id = row.Cells["saId"].Value == null ? 0 : (int)row.Cells["saId"].Value;
                                // A row is inserted only when no source with the same name exists
                                // for this store. A row with a duplicate name gets an error text
                                // instead. A null saName throws here, before its null default below
                                // is ever reached.
                                if (modelRalroTro.sources.Where(x => x.source_Name == row.Cells["saName"].Value.ToString() && x.source_Sklep == IdUstawienia).Count() == 0)
                                {
                                    // Empty cells get fixed defaults. A null reservation or KSEF
                                    // becomes -1, other null numbers become 0, null flags become
                                    // false and null texts become empty. The (int) and (bool)
                                    // casts need the cell to hold exactly that type, so a long or
                                    // string value throws InvalidCastException, which the catch
                                    // below logs.
                                    var newRow = new Source()
                                        {
                                            source_Reservation = row.Cells["saWarehouseResId"].Value == null ? -1 : (int)row.Cells["saWarehouseResId"].Value,
                                            source_Name = row.Cells["saName"].Value == null ? string.Empty : row.Cells["saName"].Value.ToString(),
                                            source_Sklep = IdUstawienia,
                                            source_Category = row.Cells["saCategory"].Value == null ? 0 : (int)row.Cells["saCategory"].Value,
                                            source_CategoryInv = row.Cells["saCategoryInv"].Value == null ? 0 : (int)row.Cells["saCategoryInv"].Value,
                                            source_Exclude = row.Cells["saExclude"].Value != null && (bool)row.Cells["saExclude"].Value,
                                            source_Symbol = row.Cells["saSymbol"].Value == null ? string.Empty : row.Cells["saSymbol"].Value.ToString(),
                                            source_CategoryRep = row.Cells["saCategoryRep"].Value == null ? 0 : (int)row.Cells["saCategoryRep"].Value,
                                            source_Merge = row.Cells["saMergeId"].Value != null && (bool)row.Cells["saMergeId"].Value,
                                            source_Warehouse = row.Cells["saWarehouseId"].Value == null ? 0 : (int)row.Cells["saWarehouseId"].Value,
                                            source_LevelPrice = row.Cells["saLevelPrice"].Value == null ? 0 : (int)row.Cells["saLevelPrice"].Value,
                                            source_KSEF = row.Cells["saKSEF"].Value == null ? -1 : (int)row.Cells["saKSEF"].Value,
                                            source_CustomerGroup = row.Cells["saCustomerGroup"].Value == null ? 0 : (int)row.Cells["saCustomerGroup"].Value
                                        };

                                        modelRalroTro.SingleInsert(newRow);
                                        // The value written back is the source_Id that newRow
                                        // holds after SingleInsert. Later edits or removals of
                                        // this row look up the record by saId, so without it they
                                        // would not find the saved source.
                                        row.Cells["saId"].Value = newRow.source_Id;
                                }
                                else
                                {
                                    // The row stays in the grid but is not saved. ErrorText only
                                    // marks it for the user, and a later edit of the same row
                                    // takes the update branch, not this insert branch.
                                    row.ErrorText = "Wpisz inna nazwę lub id Sklepu, żeby dodać wiersz";
                                }
                            }
                            else
                            {
                                // A row whose saId is empty is looked up with id 0. The same
                                // lookup result src serves both the delete and the update branch
                                // below.
                                var sId = row.Cells["saId"].Value == null ? 0 : (int)row.Cells["saId"].Value;
                                var src = modelRalroTro.sources.FirstOrDefault(x => x.source_Id == sId);
                                // A removed row is deleted from the table only when it carries a
                                // positive id. A row that was never saved leaves the grid without
                                // any database call.
                                if (e.Action == Telerik.WinControls.Data.NotifyCollectionChangedAction.Remove)
                                {
                                    if (sId > 0)
                                    {
                                        modelRalroTro.SingleDelete(src);
                                    }
                                }
                                else if (src != null)
                                {
                                    // Any action other than Add or Remove, such as a cell edit,
                                    // copies every cell back onto the stored record using the same
                                    // defaults as the insert. Unlike the insert, it does not check
                                    // whether the name is already used by another source of this
                                    // store. If no record has this id, nothing is written.
                                    src.source_Reservation = row.Cells["saWarehouseResId"].Value == null ? -1 : (int)row.Cells["saWarehouseResId"].Value;
                                    src.source_Merge = row.Cells["saMergeId"].Value != null && (bool)row.Cells["saMergeId"].Value;
                                    src.source_CategoryRep = row.Cells["saCategoryRep"].Value == null ? 0 : (int)row.Cells["saCategoryRep"].Value;
                                    src.source_Name = row.Cells["saName"].Value == null ? string.Empty : row.Cells["saName"].Value.ToString();
                                    src.source_Category = row.Cells["saCategory"].Value == null ? 0 : (int)row.Cells["saCategory"].Value;
                                    src.source_Exclude = row.Cells["saExclude"].Value != null && (bool)row.Cells["saExclude"].Value;
                                    src.source_CategoryInv = row.Cells["saCategoryInv"].Value == null ? 0 : (int)row.Cells["saCategoryInv"].Value;
                                    src.source_Symbol = row.Cells["saSymbol"].Value == null ? string.Empty : row.Cells["saSymbol"].Value.ToString();
                                    src.source_Warehouse = row.Cells["saWarehouseId"].Value == null ? 0 : (int)row.Cells["saWarehouseId"].Value;
                                    src.source_LevelPrice = row.Cells["saLevelPrice"].Value == null ? 0 : (int)row.Cells["saLevelPrice"].Value;
                                    src.source_KSEF = row.Cells["saKSEF"].Value == null ? -1 : (int)row.Cells["saKSEF"].Value;
                                    src.source_CustomerGroup = row.Cells["saCustomerGroup"].Value == null ? 0 : (int)row.Cells["saCustomerGroup"].Value;

                                    modelRalroTro.SingleUpdate(src);
                                }
                            }
                        }
                    }
                }
                catch(Exception ex)
                {
                    // Errors are not rethrown, so without evLog a failed save leaves no trace. The
                    // exception text is appended directly after the fixed message, with no
                    // separator.
                    if (evLog != null)
                    {
                        evLog.WriteEntry("ERR: NIE MOGĘ ZAPISAĆ ŹRÓDEŁ Z KTÓREGOK SKĄĆ ZOSTANĄ POBRANE ZAMÓWIENIA" + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }

        #region "Zdarzenia"

        /// <summary>
        /// The sender is cast to TextBox, so wiring this handler to another control type throws.
        /// The handler only enables the controls. When B2B is off or the text is empty, it leaves
        /// them as they are and loads nothing.
        /// </summary>
        private void txtB2Bdb_TextChanged(object sender, EventArgs e)
        {
            TextBox c = (TextBox)sender;
            if (uProdukty.B2BEnable && !string.IsNullOrEmpty(c.Text))
            {
                txtB2BPassword.Enabled = true;
                txtB2BUser.Enabled = true;
                chkB2Bone2one.Enabled = true;
                chkB2BPurchasePrice.Enabled = true;
                cbCennikB2B.Enabled = true;
                cbMagazynB2B.Enabled = true;
                cbB2BPaymentCustomer.Enabled = true;
                cbB2BPaymentReseller.Enabled = true;
                txtB2BCustomer.Enabled = true;
                txtB2BReseller.Enabled = true;

                List<lormeVan.Get.Ustawienia.Record> lMagazyn = new List<lormeVan.Get.Ustawienia.Record>();
                List<lormeVan.Get.Ustawienia.Record> lCennik = new List<lormeVan.Get.Ustawienia.Record>();
                try
                {
                    // The typed text feeds Form1.GetConnStr, and this runs on every text change.
                    // Each keystroke therefore tries a new connection, and the attempts that fail
                    // end in the outer catch.
                    using (SqlConnection con = new SqlConnection(Form1.GetConnStr(c.Text, 0)))
                    {
                        con.Open();
                        // The settings object needs the store id and the open connection assigned
                        // before any of its loading methods are called below.
                        lormeVan.Get.Ustawienia.IUstawienia ustawienia = lormeVan.Get.Fabryka.GetUstawienia(IdProgramu, ConnStr, ConnStrEmo);
                        ustawienia.IdUstawienia = IdUstawienia;
                        ustawienia.Conn = con;
                        // Both tables are removed first because DataSet.Tables.Add throws
                        // DuplicateNameException when a table with the same name already exists.
                        // Only tPayment is added back, so after this step tPriceLevel is no longer
                        // in DSA.
                        if (ExistsTable("tPayment"))
                        {
                            DSA.Tables.Remove("tPayment");
                        }
                        if (ExistsTable("tPriceLevel"))
                        {
                            DSA.Tables.Remove("tPriceLevel");
                        }
                        // The warehouses and price levels come back as record lists and are not
                        // stored in DSA. The payment forms are returned as a table named tPayment
                        // and added to DSA.
                        lMagazyn = ustawienia.LadowanieMagazynow(0);
                        lCennik = ustawienia.LadowaniePoziomowCen(true);
                        DSA.Tables.Add(ustawienia.LadowanieFormyPlatnosci("tPayment"));
                        // The settings object is disposed while the connection is still open, and
                        // the connection is closed after it.
                        ustawienia.Dispose();
                        ustawienia = null;
                        con.Close();
                    }
                    
                    
                    // Each entry pairs a control with the DSA table name, the display and value
                    // columns, and the value to preselect. The binding loop below reads only
                    // DataTable, sort and these column names, not lRecord.
                    List<ListaDanych> listaKontrolek = new List<ListaDanych>();

                    listaKontrolek.Add(new ListaDanych() { Kontrolka = cbCennikB2B, DataTable = string.Empty, lRecord = lCennik, DisplayMember = "pcName", ValueMember = "pcId", SelectedValue = uProdukty.CennikB2B });
                    listaKontrolek.Add(new ListaDanych() { Kontrolka = cbMagazynB2B, DataTable = string.Empty, lRecord = lMagazyn, DisplayMember = "ctName", ValueMember = "ctId", SelectedValue = uProdukty.MagazynB2B });
                    listaKontrolek.Add(new ListaDanych() { Kontrolka = cbB2BPaymentReseller, DataTable = "tPayment", DisplayMember = "dkSymbol", ValueMember = "dkId", SelectedValue = uProdukty.B2BPaymentReseller });


                    foreach (ListaDanych ld in listaKontrolek)
                    {
                        try
                        {
                            if (ExistsTable(ld.DataTable))
                            {
                                // Only ComboBox and RadCheckedDropDownList are bound. A control of
                                // any other type is skipped without an error.
                                if (ld.Kontrolka is ComboBox)
                                {
                                    ComboBox combo = (ComboBox)ld.Kontrolka;
                                    // The BindingSource wraps the table's DefaultView, and the
                                    // sort is applied only when the entry sets one.
                                    BindingSource bs = new BindingSource(DSA.Tables[ld.DataTable].DefaultView, null);
                                    if (!string.IsNullOrEmpty(ld.sort))
                                    {
                                        bs.Sort = ld.sort;
                                    }
                                    combo.DataSource = bs;
                                    combo.ValueMember = ld.ValueMember;
                                    combo.DisplayMember = ld.DisplayMember;
                                    // The stored value is selected only when its string form is
                                    // not empty, so an empty value leaves the combo on its default
                                    // item.
                                    if (!string.IsNullOrEmpty(ld.SelectedValue.ToString()))
                                    {
                                        combo.SelectedValue = ld.SelectedValue;
                                    }
                                }
                                else if (ld.Kontrolka is RadCheckedDropDownList)
                                {
                                    RadCheckedDropDownList cb = (RadCheckedDropDownList)ld.Kontrolka;
                                    BindingSource bs = new BindingSource(DSA.Tables[ld.DataTable].DefaultView, null);
                                    if (!string.IsNullOrEmpty(ld.sort))
                                    {
                                        bs.Sort = ld.sort;
                                    }
                                    cb.DataSource = bs;
                                    cb.DisplayMember = ld.DisplayMember;
                                    cb.ValueMember = ld.ValueMember;

                                    if (ld.SelectedValue != null)
                                    {
                                        // For a checked list, SelectedValue must be a List<int>.
                                        // An item is checked when its value parses to an int that
                                        // occurs exactly once in ids. For example, ids [3, 7]
                                        // checks items 3 and 7, but ids [3, 3] gives a count of 2
                                        // and checks nothing. A non-numeric item value parses to
                                        // 0.
                                        List<int> ids = (List<int>)ld.SelectedValue;
                                        foreach (RadCheckedListDataItem ckItem in cb.Items)
                                        {
                                            int s = 0;
                                            int.TryParse(ckItem.Value.ToString(), out s);
                                            if (ids.Where(x => x == s).Count() == 1)
                                            {
                                                ckItem.Checked = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            // A failure with one control does not stop the others. errMsg keeps
                            // only the message from the last control that failed.
                            errMsg = ex.Message; 
                        }
                    }
                }
                catch(Exception ex)
                {
                    // This catch covers opening the connection and loading the data. If it is
                    // reached, none of the controls are rebound, but the enabling done above stays
                    // in place.
                    if (evLog != null)
                    {
                        evLog.WriteEntry("ERR: Problem z pobraniem listy danych z B2B_emos" + ex.Message, EventLogEntryType.Error);
                    }
                }
            }
        }
        #endregion
    }
}
