/*
 * Two handlers of the settings form edit the VAT mapping records of the current shop
 * (IdUstawienia). One inserts copies of a grid row, one copy per chosen country id. The other
 * builds a small dialog in code, lets the user pick a new VAT id and/or transaction code, and
 * writes them to the selected rows by loading each record by tax_Id. After a successful write,
 * both reload lTaxMaps for the shop with a fresh ralrotro context and call ZaladujGridaMapaVAT, so
 * the grid shows database state rather than the edited rows. Exceptions are caught and shown in a
 * message box, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        // =====================================================================
        // METODA: Powiel wiersz mapy VAT dla wybranych krajów
        // =====================================================================
        private void PowielRekordMapaVATBulk(GridViewRowInfo sourceRow, List<int> kraje)
        {
            
            // A null or empty country list stops here, before any database connection is opened.
            if (kraje == null || kraje.Count == 0)
            {
                MessageBox.Show(this, "Wybierz przynajmniej jeden kraj.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                // One context serves all inserts, so copying to three countries makes three
                // SingleInsert calls here.
                using (var db = new ralrotro(ConnStrEmo))
                {
                    foreach (var kraj in kraje)
                    {
                        // The copy takes tax_Sklep from the current shop, not from the source row,
                        // and the country comes from the loop. Null text cells become empty
                        // strings, null flag cells become false, and null category or code cells
                        // stay null. A non-null cell must hold a boxed bool or int, or the cast
                        // throws and the catch below handles it.
                        var newTaxMap = new tax_map
                        {
                            tax_Sklep = IdUstawienia,
                            tax_VatId = sourceRow.Cells["tax_VatId"].Value?.ToString() ?? string.Empty,
                            tax_NewVatId = sourceRow.Cells["tax_NewVatId"].Value?.ToString() ?? string.Empty,
                            tax_Kraj = kraj, // użycie aktualnie iterowanego kraju
                            tax_IsCompany = sourceRow.Cells["tax_IsCompany"].Value != null && (bool)sourceRow.Cells["tax_IsCompany"].Value,
                            tax_TypeTransaction = sourceRow.Cells["tax_TypeTransaction"].Value?.ToString() ?? string.Empty,
                            tax_Category = sourceRow.Cells["tax_Category"].Value != null ? (int?)sourceRow.Cells["tax_Category"].Value : null,
                            tax_CodeTransaction = sourceRow.Cells["tax_CodeTransaction"].Value != null ? (int?)sourceRow.Cells["tax_CodeTransaction"].Value : null,
                            tax_NegativeVerified = sourceRow.Cells["tax_NegativeVerified"].Value != null && (bool)sourceRow.Cells["tax_NegativeVerified"].Value
                        };

                        db.SingleInsert(newTaxMap);
                    }
                }

                // The list is reloaded in a second context only after all inserts have finished.
                using (var db1 = new ralrotro(ConnStrEmo))
                {
                    this.lTaxMaps = db1.tax_maps.Where(w => w.tax_Sklep == IdUstawienia).ToList();
                }

                // The grid is rebuilt from the reloaded lTaxMaps, so it shows the new rows with
                // their database-assigned keys.
                ZaladujGridaMapaVAT();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Błąd podczas powielania: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // =====================================================================
        // METODA: Masowa zmiana VAT i transakcji dla zaznaczonych wierszy
        // =====================================================================
        private void ZmienMasowoMapaVAT(List<GridViewDataRowInfo> rows)
        {
            try
            {
                // Przygotowanie źródeł danych dla ComboBoxów
                var vatSource = new DataTable();
                vatSource.Columns.Add("AMTU_ID");
                vatSource.Columns.Add("AMTU_Label");
                // The empty-string entry at the top means "no change" for this field, and the
                // checks after the dialog test for exactly this value.
                vatSource.Rows.Add("", "--- (bez zmian) ---");
                foreach (DataRow r in DSA.Tables["wTaxRates"].Rows)
                {
                    vatSource.Rows.Add(r["AMTU_ID"].ToString(), r["AMTU_Label"].ToString());
                }

                var transSource = new DataTable();
                transSource.Columns.Add("AMTTS_ID");
                transSource.Columns.Add("AMTTS_Label");
                // The transaction list gets the same empty "no change" entry as the VAT list.
                transSource.Rows.Add("", "--- (bez zmian) ---");
                foreach (DataRow t in DSA.Tables["wTransCode"].Rows)
                {
                    transSource.Rows.Add(t["AMTTS_ID"].ToString(), t["AMTTS_Label"].ToString());
                }

                // Okno dialogowe z komponentami wyboru
                var dlg = new Form
                {
                    Text = "Masowa zmiana VAT / Transakcji",
                    Width = 420,
                    Height = 170,
                    StartPosition = FormStartPosition.CenterParent,
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    MaximizeBox = false,
                    MinimizeBox = false
                };

                var lblVat = new Label { Text = "Nowa stawka VAT:", Left = 10, Top = 15, Width = 150 };
                var cmbVat = new ComboBox { Left = 165, Top = 12, Width = 225, DropDownStyle = ComboBoxStyle.DropDownList };
                cmbVat.DataSource = vatSource;
                cmbVat.DisplayMember = "AMTU_Label";
                cmbVat.ValueMember = "AMTU_ID";

                var lblTrans = new Label { Text = "Nowy kod transakcji:", Left = 10, Top = 50, Width = 150 };
                var cmbTrans = new ComboBox { Left = 165, Top = 47, Width = 225, DropDownStyle = ComboBoxStyle.DropDownList };
                cmbTrans.DataSource = transSource;
                cmbTrans.DisplayMember = "AMTTS_Label";
                cmbTrans.ValueMember = "AMTTS_ID";

                var btnOk = new Button { Text = "Zastosuj", Left = 220, Top = 88, Width = 80, DialogResult = DialogResult.OK };
                var btnCancel = new Button { Text = "Anuluj", Left = 310, Top = 88, Width = 80, DialogResult = DialogResult.Cancel };

                dlg.Controls.AddRange(new Control[] { lblVat, cmbVat, lblTrans, cmbTrans, btnOk, btnCancel });
                // The default selection is set after the combos are added to the dialog, which
                // gives them the binding context they need to resolve a SelectedValue against
                // their DataSource.
                cmbVat.SelectedValue = "";   // Bez zmian
                cmbTrans.SelectedValue = ""; // Bez zmian

                dlg.AcceptButton = btnOk;
                // With these two buttons set, Enter confirms and Esc cancels.
                dlg.CancelButton = btnCancel;

                // Any result other than OK, including closing the window, leaves all records
                // untouched.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                string newVatId = cmbVat.SelectedValue?.ToString();
                string newTransId = cmbTrans.SelectedValue?.ToString();

                // A field is updated only if a real id was picked. For example, choosing a VAT
                // rate and leaving the transaction at "no change" gives updateVat true and
                // updateTrans false, so only tax_NewVatId is written.
                bool updateVat = newVatId != "" && newVatId != null;
                bool updateTrans = newTransId != "" && newTransId != null;

                if (!updateVat && !updateTrans)
                {
                    MessageBox.Show(this, "Nie wybrano żadnej nowej wartości do zastosowania.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                int changedCount = 0;

                using (var db = new ralrotro(ConnStrEmo))
                {
                    // Iteracja po zaznaczonych wierszach
                    foreach (var rowInfo in rows)
                    {
                        // A row with no tax_Id value is treated as id 0 and skipped.
                        int idVal = rowInfo.Cells["tax_Id"].Value == null ? 0 : (int)rowInfo.Cells["tax_Id"].Value;
                        if (idVal == 0) continue;

                        // Pobranie świeżego obiektu modelu z bazy
                        var map = db.tax_maps.FirstOrDefault(w => w.tax_Id == idVal);
                        // A record no longer in the database is skipped and not counted.
                        if (map != null)
                        {
                            if (updateVat) map.tax_NewVatId = newVatId;
                            if (updateTrans) map.tax_TypeTransaction = newTransId;

                            db.SingleUpdate(map);
                            // The count covers only records actually updated, so it can be lower
                            // than the number of selected rows.
                            changedCount++;
                        }
                    }
                }

                using (var db1 = new ralrotro(ConnStrEmo))
                {
                    this.lTaxMaps = db1.tax_maps.Where(w => w.tax_Sklep == IdUstawienia).ToList();
                }

                ZaladujGridaMapaVAT();
                // The message reports the updated-record count computed above.
                MessageBox.Show(this, $"Pomyślnie zmieniono rekordy w liczbie: {changedCount}.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // An error partway through the loop can leave earlier rows already updated,
                // because this method does not undo them.
                MessageBox.Show(this, "Błąd podczas zmiany wielu rekordów naraz: " + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
