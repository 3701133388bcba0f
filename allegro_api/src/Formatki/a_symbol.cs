/*
 * Shows a grid of product rows that the caller supplies and lets the user pick either one row or
 * many, handing the choice back to the caller through public members. The caller fills dtSymbole
 * before the form loads, because Load binds the grid to it once. In single mode a double-click
 * copies the row into the Result properties and closes the form. With "Zaznacz wiele rekordów"
 * checked, the grid allows multi-select and double-clicks or the "Dodaj wiele" button add the
 * selected rows to wieleZaznaczen without duplicates. The caller reads the Result properties or
 * wieleZaznaczen after the form closes.
 */
using allegro_api.Formatki.Allegro;
using valroDex;
using bralaVik;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Windows.Forms;

namespace allegro_api.Formatki
{
    public partial class a_symbol : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// The grid columns bind to the field names tw_Id, tw_Rodzaj, tw_Symbol, tw_Nazwa, tw_Opis
        /// and Ilosc. Assigning a new list after Load does not rebind the grid.
        /// </summary>
        public List<a_wirtualne.Symbole> dtSymbole { get; set; } = new List<a_wirtualne.Symbole>();
        public a_symbol()
        {
            InitializeComponent();
        }

        public string App { get; set; }
        /// <summary>
        /// The single-pick outputs keep their defaults (0 or null) if the form is closed without a
        /// successful pick.
        /// </summary>
        public int ResultTwRodzaj { get; set; }
        public int ResultTwId { get; set; }
        public string ResultTwNazwa { get; set; }
        public string ResultTwSymbol { get; set; }

        /// <summary>
        /// Holds the multi-pick output. An entry is identified by the pair TwId and TwRodzaj, so
        /// the same Id with a different Rodzaj is a separate entry. The list outlives Close, so the
        /// caller can read it afterwards.
        /// </summary>
        public List<a_wirtualne.rezultat> wieleZaznaczen = new List<a_wirtualne.rezultat>();
        private void a_symbol_Load(object sender, EventArgs e)
        {
            this.dgvSymbole.DataSource = dtSymbole;
        }

        private void dgvSymbole_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                foreach (Telerik.WinControls.UI.GridViewRowInfo row in dgvSymbole.SelectedRows)
                {
                    int TwId;
                    int TwRodzaj;
                    bool TwIdIsParsed = int.TryParse(row.Cells["tw_Id"].Value.ToString(), out TwId);
                    bool TwRodzajIsParsed = int.TryParse(row.Cells["tw_Rodzaj"].Value.ToString(), out TwRodzaj);

                    if (chkZaznaczWiele.Checked)
                    {
                        a_wirtualne.rezultat res = new a_wirtualne.rezultat();
                        res.TwId = TwId;
                        res.TwNazwa = row.Cells["tw_Nazwa"].Value.ToString();
                        res.TwRodzaj = TwRodzaj;
                        res.TwSymbol = row.Cells["tw_Symbol"].Value.ToString();
                        wieleZaznaczen.Add(res);

                    }
                    else
                    {
                        this.ResultTwSymbol = row.Cells["tw_Symbol"].Value.ToString();

                        if (TwIdIsParsed & TwRodzajIsParsed)
                        {
                            this.ResultTwId = TwId;
                            this.ResultTwRodzaj = TwRodzaj;
                            if (chkNazwa.Checked)
                            {
                                this.ResultTwNazwa = row.Cells["tw_Nazwa"].Value.ToString();
                            }
                            else
                            {
                                this.ResultTwNazwa = String.Empty;
                            }
                            this.Close();
                        }
                        else
                        {
                            throw new Exception("Niepowodzenie podczas parsowania wartości.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Nie udało się przypisać wartości dla wybranego symbolu. Opis: {ex.Message}");
            }
        }

        /// <summary>
        /// Switches the grid between single and multi selection and shows or hides the add button
        /// to match. Unchecking does not clear entries already collected in wieleZaznaczen.
        /// </summary>
        private void chkZaznaczWiele_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox Chk = (CheckBox)sender;
            dgvSymbole.MultiSelect = Chk.Checked;
            butWiele.Visible = Chk.Checked;
            
        }

        /// <summary>
        /// Adds every selected row to wieleZaznaczen and then closes the form. For example, if (Id
        /// 5, Rodzaj 1) is already stored and rows (5,1) and (5,2) are selected, only (5,2) is
        /// added, leaving two entries.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            foreach (Telerik.WinControls.UI.GridViewRowInfo row in dgvSymbole.SelectedRows)
            {
                int TwId;
                int TwRodzaj;
                bool TwIdIsParsed = int.TryParse(row.Cells["tw_Id"].Value.ToString(), out TwId);
                bool TwRodzajIsParsed = int.TryParse(row.Cells["tw_Rodzaj"].Value.ToString(), out TwRodzaj);

                if (chkZaznaczWiele.Checked)
                {
                    a_wirtualne.rezultat res = new a_wirtualne.rezultat();
                    res.TwId = TwId;
                    res.TwNazwa = row.Cells["tw_Nazwa"].Value.ToString();
                    res.TwRodzaj = TwRodzaj;
                    res.TwSymbol = row.Cells["tw_Symbol"].Value.ToString();
                    // The duplicate test compares both Id and Rodzaj, so selecting the same row
                    // across several double-clicks and this button stores it only once.
                    if (!wieleZaznaczen.Exists(x => x.TwId == res.TwId && x.TwRodzaj == res.TwRodzaj))
                    {
                        wieleZaznaczen.Add(res);
                    }

                }
                else
                {
                    this.ResultTwSymbol = row.Cells["tw_Symbol"].Value.ToString();

                    if (TwIdIsParsed & TwRodzajIsParsed)
                    {
                        this.ResultTwId = TwId;
                        this.ResultTwRodzaj = TwRodzaj;
                        if (chkNazwa.Checked)
                        {
                            this.ResultTwNazwa = row.Cells["tw_Nazwa"].Value.ToString();
                        }
                        else
                        {
                            this.ResultTwNazwa = String.Empty;
                        }
                        this.Close();
                    }
                    else
                    {
                        throw new Exception("Niepowodzenie podczas parsowania wartości.");
                    }
                }
            }
            // Closing here hands the collected list back to the caller after the loop has
            // finished.
            this.Close();
        }

        /// <summary>
        /// Handles double-clicks on the grid. It reads the selected rows instead of the clicked
        /// cell, so the row highlighted by the click decides the outcome.
        /// </summary>
        private void dgvSymbole_CellDoubleClick(object sender, Telerik.WinControls.UI.GridViewCellEventArgs e)
        {
            try
            {
                // Iterates SelectedRows, not the clicked row, so with multi-select on every
                // selected row not already in wieleZaznaczen is appended on each double-click.
                foreach (Telerik.WinControls.UI.GridViewRowInfo row in dgvSymbole.SelectedRows)
                {
                    int TwId;
                    int TwRodzaj;
                    bool TwIdIsParsed = int.TryParse(row.Cells["tw_Id"].Value.ToString(), out TwId);
                    bool TwRodzajIsParsed = int.TryParse(row.Cells["tw_Rodzaj"].Value.ToString(), out TwRodzaj);

                    if (chkZaznaczWiele.Checked)
                    {
                        a_wirtualne.rezultat res = new a_wirtualne.rezultat();
                        res.TwId = TwId;
                        res.TwNazwa = row.Cells["tw_Nazwa"].Value.ToString();
                        res.TwRodzaj = TwRodzaj;
                        res.TwSymbol = row.Cells["tw_Symbol"].Value.ToString();
                        if (!wieleZaznaczen.Exists(x => x.TwId == res.TwId && x.TwRodzaj == res.TwRodzaj))
                        {
                            wieleZaznaczen.Add(res);
                        }

                    }
                    else
                    {
                        // ResultTwSymbol is set before the parse check. If parsing then fails, it
                        // holds this row's symbol while ResultTwId and ResultTwRodzaj keep their
                        // earlier values.
                        this.ResultTwSymbol = row.Cells["tw_Symbol"].Value.ToString();

                        if (TwIdIsParsed & TwRodzajIsParsed)
                        {
                            this.ResultTwId = TwId;
                            this.ResultTwRodzaj = TwRodzaj;
                            if (chkNazwa.Checked)
                            {
                                // The name is copied only when the user asks for it with chkNazwa.
                                this.ResultTwNazwa = row.Cells["tw_Nazwa"].Value.ToString();
                            }
                            else
                            {
                                // When name copying is off, ResultTwNazwa is reset, so a name from
                                // an earlier pick is not returned.
                                this.ResultTwNazwa = String.Empty;
                            }
                            // In single mode the grid allows one selected row, so closing inside
                            // the loop returns that row.
                            this.Close();
                        }
                        else
                        {
                            // This exception is caught below and shown as a message. The form
                            // stays open, so the user can pick another row.
                            throw new Exception("Niepowodzenie podczas parsowania wartości.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error from reading the cells ends up in this message, including the parse
                // failure thrown above.
                MessageBox.Show($"Nie udało się przypisać wartości dla wybranego symbolu. Opis: {ex.Message}");
            }
        }
    }
}
