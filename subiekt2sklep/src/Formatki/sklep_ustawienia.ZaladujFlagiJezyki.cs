/*
 * Loads lookup lists and rows into several grids on the shop settings form: message statuses,
 * delivery times, flag and status mappings, and languages. Each loader reads lists and the DSA
 * data set already held in the form's fields. It binds lookup lists to combo columns, showing a
 * name and storing an id, and then gives the grids their rows. Three loaders catch any exception
 * and write it to evLog only when evLog is set, so a failure can leave a grid partly bound.
 * ZaladujCzasDostepnosci has no catch, so its errors reach the caller.
 */
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using lormeVan.Get;
using emoToolKit.Eksport.Interface.Status;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        #region Zaladuj komuniakty

        /// <summary>
        /// Binds the list lOddzial to the name combo column of dgKomuniakty and the list lStatusy
        /// to the grid's rows. A missing or non-combo name column leaves colOddzial null, so the
        /// next line throws and the catch logs it.
        /// </summary>
        private void ZaladujKomuniakty(int _sklepId)
        {
            try
            {
                Telerik.WinControls.UI.GridViewComboBoxColumn colOddzial = dgKomuniakty.Columns["name"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colOddzial.DataSource = lOddzial;
                colOddzial.DisplayMember = "name";
                colOddzial.ValueMember = "id";
                dgKomuniakty.DataSource = new System.Windows.Forms.BindingSource(lStatusy, null);
            }
            catch (Exception ex)
            {

                // When evLog is null the exception is dropped with no trace.
                if (evLog != null)
                {
                    evLog.WriteEntry("Nie udało załadować komuniktów. \n" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }
        #endregion

        #region Zaladuj czas dostępności
        /// <summary>
        /// Does nothing unless ExistsTable reports the sl_czas_realizacji table. Without a try
        /// block, a missing combo column makes this method throw to its caller.
        /// </summary>
        private void ZaladujCzasDostepnosci()
        {
            if (ExistsTable("sl_czas_realizacji"))
            {
                // LadowanieWebCzasuRealizacji runs only when the grid already holds rows; on an
                // empty grid it is skipped.
                if (dgvCzasDostepnosc.Rows.Count > 0)
                {
                    LadowanieWebCzasuRealizacji();
                }

                // For zakupy24, mTxtProdDostIle and mTxtProdNieIle are shown and the AvailabilityG
                // and AvailabilityG3 columns made visible. Any other service only hides the two
                // text boxes and leaves column visibility as it was.
                if (TypWebserwisu == "zakupy24")
                {

                    mTxtProdDostIle.Visible = true;
                    mTxtProdNieIle.Visible = true;
                    // Names are matched exactly; AvailabilityG2 and all other columns are left
                    // unchanged.
                    foreach (Telerik.WinControls.UI.GridViewDataColumn column in dgvCzasDostepnosc.Columns)
                    {
                        switch (column.Name)
                        {
                            case "AvailabilityG":
                                column.IsVisible = true;
                                break;
                            case "AvailabilityG3":
                                column.IsVisible = true;
                                break;
                        }
                    }
                }
                else
                {
                    mTxtProdDostIle.Visible = false;
                    mTxtProdNieIle.Visible = false;
                }

                // The four lookup columns show name and store id. The as casts give null for a
                // missing or non-combo column, and setting DataSource on it then throws.
                Telerik.WinControls.UI.GridViewComboBoxColumn colTyp = dgvCzasDostepnosc.Columns["Type"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colTyp.DataSource = lTyp;
                colTyp.DisplayMember = "name";
                colTyp.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colAvailabilityG = dgvCzasDostepnosc.Columns["AvailabilityG"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colAvailabilityG.DataSource = lAvailabilityG;
                colAvailabilityG.DisplayMember = "name";
                colAvailabilityG.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colAvailabilityG2 = dgvCzasDostepnosc.Columns["AvailabilityG2"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colAvailabilityG2.DataSource = lAvailabilityG2;
                colAvailabilityG2.DisplayMember = "name";
                colAvailabilityG2.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colAvailabilityG3 = dgvCzasDostepnosc.Columns["AvailabilityG3"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colAvailabilityG3.DataSource = lAvailabilityG3;
                colAvailabilityG3.DisplayMember = "name";
                colAvailabilityG3.ValueMember = "id";
                // AvailType picks which delivery-time rows are shown: 0 gives an empty list, 1
                // and 2 keep the same fixed subsets by id as cbTypeAvailibility's handler, and any
                // other value shows every row. The filtered cases bind a lazy Where sequence, so
                // the filter runs when the grid reads it.
                switch (uProdukty.AvailType)
                {
                    case 0:
                        dgvCzasDostepnosc.DataSource = new List<czas_realizacji>();
                        break;
                    case 1://elektronika
                        dgvCzasDostepnosc.DataSource = lCzasRealizacji.Where(x => x.czasr_Id == 1993118043 || x.czasr_Id == 1993118048 || x.czasr_Id == 1051220571 || x.czasr_Id == 995596898);
                        break;
                    case 2://wszystkie_inne
                        dgvCzasDostepnosc.DataSource = lCzasRealizacji.Where(x => x.czasr_Id == 260621770 || x.czasr_Id == 1620977096);
                        break;
                    default:
                        dgvCzasDostepnosc.DataSource = lCzasRealizacji;
                        break;
                }
                // Detaches cbTypeAvailibility_SelectedValueChanged_1 from the combo's
                // SelectedIndexChanged event; nothing in this method attaches it again.
                cbTypeAvailibility.SelectedIndexChanged -= cbTypeAvailibility_SelectedValueChanged_1;
            }
        }
        #endregion

        #region Zaladuj flagi

        /// <summary>
        /// Binds lookup lists to combo columns of dgvFlagi, dgFlagaWejscie, radGVMapaStatusow and
        /// dgFlagPrioryty, then gives each grid its rows. If a step throws, every later step is
        /// skipped and the grids keep only what was set before it.
        /// </summary>
        private void ZaladujFlagi(int _sklepId)
        {
            try
            {
                // IndexOf returns -1 for a missing table, so Remove runs only when Statusy sits at
                // a position greater than 0.
                if (DSA.Tables.IndexOf("Statusy") > 0)
                {
                    DSA.Tables.Remove("Statusy");
                }

                Telerik.WinControls.UI.GridViewComboBoxColumn colStanZasobow = dgvFlagi.Columns["id_stan_zasobow"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                // Each column wraps the shared list in its own new BindingSource, so the columns
                // do not share a current position.
                colStanZasobow.DataSource = new System.Windows.Forms.BindingSource(lConfigureShop, null);
                colStanZasobow.DisplayMember = "StatusName";
                colStanZasobow.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colStanZasobowOvewrite = dgFlagaWejscie.Columns["id_stan_zasobow_overwrite"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colStanZasobowOvewrite.DataSource = new System.Windows.Forms.BindingSource(lConfigureShop, null);
                colStanZasobowOvewrite.DisplayMember = "StatusName";
                colStanZasobowOvewrite.ValueMember = "id";

                // Flag combos in dgvFlagi and dgFlagaWejscie show fullname, while the one in
                // dgFlagPrioryty shows name; all store id.
                Telerik.WinControls.UI.GridViewComboBoxColumn colFlag = dgvFlagi.Columns["id_flag"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colFlag.DataSource = new System.Windows.Forms.BindingSource(lFlaga, null);
                colFlag.DisplayMember = "fullname";
                colFlag.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colFlagWejscie = dgFlagaWejscie.Columns["id_flagi"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colFlagWejscie.DataSource = new System.Windows.Forms.BindingSource(lFlaga, null);
                colFlagWejscie.DisplayMember = "fullname";
                colFlagWejscie.ValueMember = "id";

                // radGVMapaStatusow uses lConfigureShop for both id_stan_zasobow and id_status,
                // showing StatusName for each.
                Telerik.WinControls.UI.GridViewComboBoxColumn colStanZasobowSlownik = radGVMapaStatusow.Columns["id_stan_zasobow"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colStanZasobowSlownik.DataSource = new System.Windows.Forms.BindingSource(lConfigureShop, null);
                colStanZasobowSlownik.DisplayMember = "StatusName";
                colStanZasobowSlownik.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colStatus = radGVMapaStatusow.Columns["id_status"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colStatus.DataSource = new System.Windows.Forms.BindingSource(lConfigureShop, null);
                colStatus.DisplayMember = "StatusName";
                colStatus.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colMagazyn = radGVMapaStatusow.Columns["magazyn_id"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colMagazyn.DataSource = new System.Windows.Forms.BindingSource(lWarehouses, null);
                colMagazyn.DisplayMember = "name";
                colMagazyn.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colCategoryOrder = radGVMapaStatusow.Columns["category_order_id"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colCategoryOrder.DataSource = new System.Windows.Forms.BindingSource(lCategoryOrder, null);
                colCategoryOrder.DisplayMember = "Label";
                colCategoryOrder.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colAdvancedOption = radGVMapaStatusow.Columns["advanced_option"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                // lReservation is bound directly, with no BindingSource around it, unlike the
                // other lookup columns here.
                colAdvancedOption.DataSource = lReservation;
                colAdvancedOption.DisplayMember = "name";
                colAdvancedOption.ValueMember = "id";

                Telerik.WinControls.UI.GridViewComboBoxColumn colFlagaPrio = dgFlagPrioryty.Columns["id_flag"] as Telerik.WinControls.UI.GridViewComboBoxColumn;
                colFlagaPrio.DataSource = new System.Windows.Forms.BindingSource(lFlaga, null);
                colFlagaPrio.DisplayMember = "name";
                colFlagaPrio.ValueMember = "id";

                // The grids get their rows only after all their combo columns have lists.
                dgvFlagi.DataSource = new System.Windows.Forms.BindingSource(lStatusyFlaga, null);
                dgFlagaWejscie.DataSource = new System.Windows.Forms.BindingSource(lFlagaWejscie, null);
                // lStatusy is also the list ZaladujKomuniakty binds to dgKomuniakty. Each grid
                // wraps it in its own BindingSource, so the two grids keep separate current rows
                // over the same items.
                radGVMapaStatusow.DataSource = new System.Windows.Forms.BindingSource(lStatusy, null);
                dgFlagPrioryty.DataSource = new System.Windows.Forms.BindingSource(lFlags, null);

            }
            catch (Exception ex)
            {

                // As in the other catches, only the exception's Message is logged.
                if (evLog != null)
                {
                    evLog.WriteEntry("Nie udało załadować flag. \n" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }
        #endregion
        #region Zaladuj języki

        /// <summary>
        /// Fills the language grid by hand from the languages LadowanieJezykow2 loads (ds_wersja),
        /// each with the choice of fields LadowanieJezykow loads (ds_wersja_pole). Each call appends
        /// rows without clearing the grid, so calling it twice duplicates the rows.
        /// </summary>
        private void ZaladujJezyki(int _sklepId)
        {
            try
            {
                // dGVJezyki_CellValueChanged is detached while rows are built and added, and
                // reattached after the loop. If anything throws first, the catch runs and the
                // handler stays detached.
                dGVJezyki.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dGVJezyki_CellValueChanged);
                // A direct cast, unlike the as casts above: a colLang column of another type
                // throws InvalidCastException, which the catch logs. The column and each combo
                // cell share the same DefaultView of ds_wersja_pole.
                DataGridViewComboBoxColumn colLang = (DataGridViewComboBoxColumn)dGVJezyki.Columns["colLang"];
                colLang.DataSource = DSA.Tables["ds_wersja_pole"].DefaultView;
                colLang.DisplayMember = "nazwa";
                colLang.ValueMember = "wartosc";
                // With no ds_wersja table the indexer returns null and the foreach throws, which
                // the catch logs.
                foreach (DataRow row in DSA.Tables["ds_wersja"].Rows)
                {
                    // Cells are added in a fixed order: id, name, shown check box, then field
                    // combo. This must match the grid's column order.
                    DataGridViewRow r = new DataGridViewRow();

                    DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                    // Values are copied as text, so a DBNull id or Wersja shows as an empty
                    // string.
                    cell.Value = row["id"].ToString();
                    r.Cells.Add(cell);

                    cell = new DataGridViewTextBoxCell();
                    cell.Value = row["Wersja"].ToString();
                    r.Cells.Add(cell);

                    DataGridViewCheckBoxCell chkcell = new DataGridViewCheckBoxCell();
                    // The check box receives the text form of "Widok", not a bool.
                    chkcell.Value = row["Widok"].ToString();
                    r.Cells.Add(chkcell);

                    DataGridViewComboBoxCell boxcell = new DataGridViewComboBoxCell();
                    // Each cell gets its own list settings, matching colLang: text from nazwa,
                    // value from wartosc.
                    boxcell.DataSource = DSA.Tables["ds_wersja_pole"].DefaultView;
                    boxcell.DisplayMember = "nazwa";
                    boxcell.ValueMember = "wartosc";

                    // An empty or DBNull Pole defaults to "0", the loaders' "Brak" choice.
                    if (row["Pole"].ToString() != "")
                    {
                        boxcell.Value = row["Pole"].ToString();
                    }
                    else
                    {
                        // For example, a row whose Pole is DBNull gives "" from ToString, so the
                        // cell is set to "0".
                        boxcell.Value = "0";
                    }
                    r.Cells.Add(boxcell);


                    // Rows are added one at a time in the order ds_wersja holds them.
                    dGVJezyki.Rows.Add(r);
                }
                dGVJezyki.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGVJezyki_CellValueChanged);
            }
            catch (Exception ex)
            {

                if (evLog != null)
                {
                    evLog.WriteEntry("Nie udało załadować jezyków. \n" + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
        }
        #endregion
    }
}
