/*
 * Two handlers of this partial form class: a bulk editor for status mapping records and a
 * right-click menu on the RGVDeliveries grid. ZmienMasowoMapaStatusow builds a modal dialog in
 * code with six drop-downs, each opening on a "no change" entry. It then writes only the chosen
 * fields to the mapping record behind each given row through a ralrotro context, and reloads
 * lStatusy for the current shop into radGVMapaStatusow. It reads the lists lConfigureShop,
 * lWarehouses, lCategoryOrder and lReservation, so these must be filled before it runs.
 * RGVDeliveries_MouseClick finds the row and column under a right-click, adjusts the selection,
 * and offers one menu item that hands a snapshot of the selected rows to
 * ZmienMasowoStawkaVATDeliveries.
 */
using bralaVik;
using lormeVan.Get.Ustawienia;
using emoToolKit.Eksport.Interface.Status;
using HtmlAgilityPack;
using Microsoft.Win32.TaskScheduler;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using static System.Net.Mime.MediaTypeNames;
using eProductActivity = emoToolKit.Eksport.Interface.Status.EProductActivity;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        // Mapa mass change
        private void ZmienMasowoMapaStatusow(List<GridViewDataRowInfo> rows)
        {
            try
            {
                // Value of the first entry in every drop-down; a selection equal to it leaves that
                // field as it is. It is compared through ToString, so no real Id may render as
                // this text.
                const string noChange = "@@#";

                // build data sources for all comboboxes
                var dtStatusIn = new DataTable();
                // The Value column is typed object so the string entry and the integer Ids from
                // the lists can share one column.
                dtStatusIn.Columns.Add("Value", typeof(object)); dtStatusIn.Columns.Add("Text", typeof(string));
                // The entry for no change comes first, before the items of lConfigureShop; both
                // status drop-downs use this list.
                dtStatusIn.Rows.Add(noChange, sklep_invoices.importConfAll);
                foreach (var row in lConfigureShop)
                    dtStatusIn.Rows.Add(row.Id, row.Nazwa);

                var dtWarehouse = new DataTable();
                dtWarehouse.Columns.Add("Value", typeof(object)); dtWarehouse.Columns.Add("Text", typeof(string));
                dtWarehouse.Rows.Add(noChange, sklep_invoices.importConfAll);
                foreach (var row in lWarehouses)
                    dtWarehouse.Rows.Add(row.Id, row.Name);

                var dtCategory = new DataTable();
                dtCategory.Columns.Add("Value", typeof(object)); dtCategory.Columns.Add("Text", typeof(string));
                dtCategory.Rows.Add(noChange, sklep_invoices.importConfAll);
                foreach (var row in lCategoryOrder)
                    dtCategory.Rows.Add(row.Id, row.Name);

                var dtReservation = new DataTable();
                dtReservation.Columns.Add("Value", typeof(object)); dtReservation.Columns.Add("Text", typeof(string));
                dtReservation.Rows.Add(noChange, sklep_invoices.importConfAll);
                foreach (var row in lReservation)
                    dtReservation.Rows.Add(row.Id, row.Name);

                var dtAllowReprocess = new DataTable();
                // Here Value is a string: "1" and "0" are turned into a bool when applied, not
                // converted to an int.
                dtAllowReprocess.Columns.Add("Value", typeof(string)); dtAllowReprocess.Columns.Add("Text", typeof(string));
                dtAllowReprocess.Rows.Add(noChange, sklep_invoices.importConfAll);
                dtAllowReprocess.Rows.Add("1", sklep_invoices.NASelect);
                dtAllowReprocess.Rows.Add("0", sklep_invoices.NADeselect);

                // build dialog
                const int lH = 34, cW = 235, cmb = 210, lX = 10, cX = 250;
                var dlg = new Form
                {
                    Text = sklep_invoices.grvCopyChange + "  (" + sklep_invoices.lblTheLastStatus + ")",
                    Width = 490,
                    Height = 310,
                    StartPosition = FormStartPosition.CenterParent,
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    MaximizeBox = false,
                    MinimizeBox = false
                };
                // Each row sits lH (34) pixels below the previous one, so the rows start at y 10,
                // 44, 78, 112, 146 and 180, and the buttons land at 180 + 34 + 6 = 220.
                int y = 10;

                // The label is placed 3 pixels lower so its text lines up with the text in the
                // combo beside it.
                var l1 = new Label { Text = sklep_invoices.lblZOG_Select, Left = lX, Top = y + 3, Width = cW };
                var c1 = new ComboBox { Left = cX, Top = y, Width = cmb, DropDownStyle = ComboBoxStyle.DropDownList };
                // DisplayMember and ValueMember name the DataTable columns the combo shows and
                // returns.
                c1.DataSource = dtStatusIn; c1.DisplayMember = "Text"; c1.ValueMember = "Value"; c1.SelectedValue = noChange;
                y += lH;

                var l2 = new Label { Text = sklep_invoices.lblZWM_Select, Left = lX, Top = y + 3, Width = cW };
                var c2 = new ComboBox { Left = cX, Top = y, Width = cmb, DropDownStyle = ComboBoxStyle.DropDownList };
                // Copy gives the second drop-down its own table; two combos bound to the same
                // DataTable on one form would share a CurrencyManager and move their selections
                // together.
                c2.DataSource = dtStatusIn.Copy(); c2.DisplayMember = "Text"; c2.ValueMember = "Value"; c2.SelectedValue = noChange;
                y += lH;

                var l3 = new Label { Text = sklep_invoices.lblMGW_Select, Left = lX, Top = y + 3, Width = cW };
                var c3 = new ComboBox { Left = cX, Top = y, Width = cmb, DropDownStyle = ComboBoxStyle.DropDownList };
                c3.DataSource = dtWarehouse; c3.DisplayMember = "Text"; c3.ValueMember = "Value"; c3.SelectedValue = noChange;
                y += lH;

                var l4 = new Label { Text = sklep_invoices.lblMKT_Select, Left = lX, Top = y + 3, Width = cW };
                var c4 = new ComboBox { Left = cX, Top = y, Width = cmb, DropDownStyle = ComboBoxStyle.DropDownList };
                c4.DataSource = dtCategory; c4.DisplayMember = "Text"; c4.ValueMember = "Value"; c4.SelectedValue = noChange;
                y += lH;

                var l5 = new Label { Text = sklep_invoices.lblZR_Select, Left = lX, Top = y + 3, Width = cW };
                var c5 = new ComboBox { Left = cX, Top = y, Width = cmb, DropDownStyle = ComboBoxStyle.DropDownList };
                c5.DataSource = dtReservation; c5.DisplayMember = "Text"; c5.ValueMember = "Value"; c5.SelectedValue = noChange;
                y += lH;

                var l6 = new Label { Text = sklep_invoices.lblPP_Select, Left = lX, Top = y + 3, Width = cW };
                var c6 = new ComboBox { Left = cX, Top = y, Width = cmb, DropDownStyle = ComboBoxStyle.DropDownList };
                c6.DataSource = dtAllowReprocess; c6.DisplayMember = "Text"; c6.ValueMember = "Value"; c6.SelectedValue = noChange;
                // An extra 6 pixels separate the last drop-down from the buttons.
                y += lH + 6;

                var btnOk = new Button { Text = sklep_invoices.ok, Left = 290, Top = y, Width = 80, DialogResult = DialogResult.OK };
                var btnCancel = new Button { Text = sklep_invoices.cancel, Left = 380, Top = y, Width = 80, DialogResult = DialogResult.Cancel };

                dlg.Controls.AddRange(new Control[] { l1, c1, l2, c2, l3, c3, l4, c4, l5, c5, l6, c6, btnOk, btnCancel });
                // Enter triggers OK and Esc triggers Cancel; each button's DialogResult closes the
                // dialog with that result.
                dlg.AcceptButton = btnOk;
                dlg.CancelButton = btnCancel;

                // Cancel, Esc or the close box end the method here without touching any record.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                var selStatusIn = c1.SelectedValue;
                var selStatusOut = c2.SelectedValue;
                var selWarehouse = c3.SelectedValue;
                var selCategory = c4.SelectedValue;
                var selReservation = c5.SelectedValue;
                var selReprocess = c6.SelectedValue;

                // A field counts as chosen only when its value is not null and differs from
                // noChange.
                bool hasStatusIn = selStatusIn != null && selStatusIn.ToString() != noChange;
                bool hasStatusOut = selStatusOut != null && selStatusOut.ToString() != noChange;
                bool hasWarehouse = selWarehouse != null && selWarehouse.ToString() != noChange;
                bool hasCategory = selCategory != null && selCategory.ToString() != noChange;
                bool hasReservation = selReservation != null && selReservation.ToString() != noChange;
                bool hasReprocess = selReprocess != null && selReprocess.ToString() != noChange;

                // With nothing chosen, an information message is shown and no database context is
                // opened.
                if (!hasStatusIn && !hasStatusOut && !hasWarehouse && !hasCategory && !hasReservation && !hasReprocess)
                {
                    MessageBox.Show(this, sklep_invoices.inwcsINFO0, sklep_invoices.autozapisTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // Counts only the rows whose mapping was found and passed to SingleUpdate; the
                // number goes into the final message.
                int updated = 0;
                using (var context = new ralrotro(ConnStrEmo))
                {
                    foreach (var row in rows)
                    {
                        // Rows with an empty or zero st_Id are skipped. The cast expects a boxed
                        // int; any other type throws, which ends the whole run in the catch below
                        // and skips the grid refresh.
                        int stId = row.Cells["st_Id"].Value == null ? 0 : (int)row.Cells["st_Id"].Value;
                        if (stId == 0) continue;

                        // One lookup per row by st_Id; a row whose mapping no longer exists is
                        // skipped and not counted.
                        var map = context.statusy.FirstOrDefault(x => x.st_Id == stId);
                        if (map == null) continue;

                        // The first drop-down writes st_StatusOut and the second writes
                        // st_StatusOutOfStock; Convert.ToInt32 turns the object Value from the
                        // DataTable back into an int.
                        if (hasStatusIn)    map.st_StatusOut    = Convert.ToInt32(selStatusIn);
                        if (hasStatusOut)   map.st_StatusOutOfStock = Convert.ToInt32(selStatusOut);
                        if (hasWarehouse)   map.st_Warehouse    = Convert.ToInt32(selWarehouse);
                        if (hasCategory)    map.st_Category     = Convert.ToInt32(selCategory);
                        if (hasReservation) map.st_ReservationType = Convert.ToInt32(selReservation);
                        // "1" sets st_AllowReprocess to true and "0" sets it to false.
                        if (hasReprocess)   map.st_AllowReprocess  = selReprocess.ToString() == "1";

                        context.SingleUpdate(map);
                        updated++;
                    }
                }

                // A new context reloads every mapping of the current shop (st_Sklep ==
                // IdUstawienia), sorted by st_Nazwa, so the grid reflects what was written.
                using (ralrotro context = new ralrotro(ConnStrEmo ))
                {
                    lStatusy = context.statusy
                        .Where(x => x.st_Sklep == IdUstawienia)
                        .OrderBy(x => x.st_Nazwa)
                        .ToList();
                }
                // Only mappings with a non-zero st_SklepId are shown in the grid. lStatusy itself
                // keeps every mapping for this shop.
                radGVMapaStatusow.DataSource = lStatusy.Where(x => x.st_SklepId != 0).ToList();

                // updated is passed as the format argument; for example, three written rows give
                // 3.
                MessageBox.Show(this, string.Format(sklep_invoices.grvCopyChange, updated),
                    sklep_invoices.showTelemetria, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Any failure in the dialog, the database work or the refresh ends up here, with
                // ex.Message appended to the error text.
                MessageBox.Show(this, sklep_titles.blad + ex.Message, sklep_invoices.badInputInt,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void RGVDeliveries_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // Left and middle clicks are ignored.
                if (e.Button != MouseButtons.Right)
                    return;

                // Hit testing returns the innermost visual element under the pointer, which may be
                // a child of the cell.
                var el = RGVDeliveries.ElementTree.GetElementAtPoint(e.Location);
                GridViewRowInfo? clickedRow = null;
                GridViewColumn? clickedCol = null;

                // Walks up the parents until both row and column are known or the top of the tree
                // is reached.
                while (el != null && (clickedRow == null || clickedCol == null))
                {
                    // A data cell supplies both its row and its column.
                    if (el is GridDataCellElement cell)
                    {
                        if (clickedRow == null)
                            clickedRow = cell.RowInfo;
                        if (clickedCol == null)
                            clickedCol = cell.ColumnInfo;
                    }
                    // A row element supplies only the row; if no cell lay on the path, clickedCol
                    // stays null and the method returns below.
                    if (el is GridDataRowElement rowEl && clickedRow == null)
                        clickedRow = rowEl.RowInfo;

                    el = el.Parent;
                }

                // Clicks that hit no data row, such as on a header or on empty space, open no
                // menu.
                if (clickedRow == null) return;
                // The menu is offered only when the user right-clicks in the delivery_TAX column.
                if (clickedCol == null || clickedCol.Name != "delivery_TAX") return;

                // If the clicked row is outside the current selection, the selection becomes that
                // row alone. Otherwise the multi-selection is kept and only the current row moves,
                // so the menu acts on all selected rows.
                if (!RGVDeliveries.SelectedRows.Contains(clickedRow))
                {
                    RGVDeliveries.ClearSelection();
                    RGVDeliveries.CurrentRow = clickedRow;
                    clickedRow.IsSelected = true;
                }
                else
                {
                    RGVDeliveries.CurrentRow = clickedRow;
                }

                // The list is captured now and used by the click handler, so changes to the
                // selection after the menu opens do not change which rows are passed.
                var capturedSel = RGVDeliveries.SelectedRows.OfType<GridViewDataRowInfo>().ToList();
                // For example, three selected rows make the item text end with " (3)"; with none,
                // no count is added.
                string lblCount = capturedSel.Count >= 1 ? $" ({capturedSel.Count})" : "";
                var menuCopy = new RadMenuItem(sklep_invoices.telTypAll + lblCount);
                menuCopy.Click += (s2, e2) => ZmienMasowoStawkaVATDeliveries(capturedSel);

                var menu = new RadContextMenu();
                menu.Items.Add(menuCopy);

                // e.Location is relative to the grid, so the menu opens where the user clicked.
                menu.Show(RGVDeliveries, e.Location);
            }
            catch (Exception ex)
            {
                // Errors from hit testing, selection or menu creation are shown instead of being
                // thrown.
                MessageBox.Show(this, sklep_titles.blad + ex.Message, sklep_subiekt.invoice, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
}
