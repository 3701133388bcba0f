/*
 * Copies the shop settings form's checkbox and radio-button choices into the uProdukty settings
 * object, and changes the display order of the shop's uwagi rows. ZapiszCzyAktualizowac and
 * ZapiszSello only assign fields on uProdukty. The up and down button handlers read the order and
 * id of the selected grid row. ChangeOrdering then swaps that row's u_Kolejnosc with the row at
 * the target position, saves both through a ralrotro context and rebinds the grid to the reloaded
 * list. Exceptions on that path are written to evLog when it is set.
 */
using bralaVik.Helpers;
using bralaVik.Rejestry.Helpers;
using subiekt2sklep.model;
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        #region INITIALIZE
        #region Main

        /// <summary>
        /// Each Czy flag on uProdukty mirrors exactly one checkbox. The method only assigns values
        /// and writes nothing to storage itself.
        /// </summary>
        private void ZapiszCzyAktualizowac()
        {
            //INFO Produkty
            uProdukty.CzyCena = chkCzyCena.Checked;
            uProdukty.CzyCenaSRP = chkCzyCenaSRP.Checked;
            uProdukty.CzyCzasDostepnosci = chkCzyCzasDostepnosci.Checked;
            uProdukty.CzyDostepnosc = chkCzyDostepnosci.Checked;
            uProdukty.CzyEAN = chkCzyEAN.Checked;
            uProdukty.CzyJM = chkCzyJM.Checked;
            uProdukty.CzyKategoria = chkCzyKategoria.Checked;
            uProdukty.CzyKrotkiOpis = chkCzyKrotkiOpis.Checked;
            uProdukty.CzyNazwa = chkCzyNazwa.Checked;
            uProdukty.CzyOpis = chkCzyOpis.Checked;
            uProdukty.CzyProducent = chkCzyProducent.Checked;
            uProdukty.CzySEO = chkCzySEO.Checked;
            uProdukty.CzyStan = chkCzyStan.Checked;
            uProdukty.CzyWaga = chkCzyWaga.Checked;
            uProdukty.PrzeliczMaseNaKg = chkPrzeliczMaseNaKg.Checked;

            uProdukty.CzyWidocznosc = chkCzyWidok.Checked;
            uProdukty.CzyVAT = chkCzyVAT.Checked;
            uProdukty.CzyPriorytety = chkCzyPriorytety.Checked;
            uProdukty.CzyWymiary = chkCzyWymiary.Checked;
            uProdukty.CzyDodatkoweOpcjeProduktu = chkCzyDodatkoweOpcjeProduktu.Checked;
            uProdukty.CzyVATSzybka = chkCzyVATSzybka.Checked;
            uProdukty.CzyCenaSzybka = chkCzyCenaSzybka.Checked;
            uProdukty.CzySRPSzybka = chkCzySRPSzybka.Checked;
            uProdukty.CzyStanSzybka = chkCzyStanSzybka.Checked;
            uProdukty.CzyWidokSzybka = chkCzyWidokSzybka.Checked;
            uProdukty.CzyStatusSzybka = chkCzyStatusSzybka.Checked;
            uProdukty.CzyCzasSzybka = chkCzyCzasSzybka.Checked;
            uProdukty.CzyCenaSzybkaAtr = chkCzyCenaSzybkaAtr.Checked;
            uProdukty.CzyPolecany = chkCzyPolecany.Checked;


            //INFO Domyslna widocznosc
            if (!radWidokWylacz.Checked)
            {
                // Three radio buttons drive two fields. Off clears CzyDomyslnaWartoscWidocznosc
                // and leaves DomyslnaWartoscWidocznosc unchanged. Visible or invisible sets the
                // flag and stores true or false. If none of the three is checked, both fields keep
                // their old values.
                if (radWidokWidoczny.Checked)
                {
                    uProdukty.DomyslnaWartoscWidocznosc = true;
                    uProdukty.CzyDomyslnaWartoscWidocznosc = true;
                }
                else if (radWidokNiewidoczny.Checked)
                {
                    uProdukty.DomyslnaWartoscWidocznosc = false;
                    uProdukty.CzyDomyslnaWartoscWidocznosc = true;
                }
            }
            else
                uProdukty.CzyDomyslnaWartoscWidocznosc = false;

            //INFO SEO
            if (!radSEOWylacz.Checked)
            {
                // Two separate if statements are used here, so radSEOPuste is tested after
                // radSEOERP. If both were checked, SEOERP would end as false.
                if (radSEOERP.Checked)
                {
                    uProdukty.SEOERP = true;
                    uProdukty.CzySEOERP = true;
                }

                if (radSEOPuste.Checked)
                {
                    uProdukty.SEOERP = false;
                    uProdukty.CzySEOERP = true;
                }
            }
            else
                uProdukty.CzySEOERP = false;
        }

        /// <summary>
        /// The Sello database text is copied as typed, with no validation.
        /// </summary>
        private void ZapiszSello()
        {
            uProdukty.SelloDB = txtSelloDB.Text;
            uProdukty.Sello = chkWlaczSello.Checked;
        }
        #endregion

        #region Uwagi        
        
        /// <summary>
        /// The swap keeps order numbers unique within one shop. For example, moving the row with id
        /// 7 from 3 to 4 sets it to 4, and the row of the same shop that held 4 gets 3. Both
        /// lookups are filtered by IdUstawienia.
        /// </summary>
        private void ChangeOrdering(int id, int oldOrder, int newOrder)
        {
            try
            {
                using (ralrotro dc = new ralrotro(ConnStrEmo))
                {
                    uwagi w1 = dc.uwagi.Where(a => a.u_Id == id && a.u_Sklep == IdUstawienia).FirstOrDefault();
                    if (w1 != null)
                    {
                        w1.u_Kolejnosc = newOrder;
                    }

                    uwagi w2 = dc.uwagi.Where(a => a.u_Sklep == IdUstawienia && a.u_Kolejnosc == newOrder).FirstOrDefault();
                    if (w2 != null)
                    {
                        w2.u_Kolejnosc = oldOrder;
                    }

                    dc.SingleUpdate(w1);
                    dc.SingleUpdate(w2);

                    // The list is reloaded sorted by u_Kolejnosc and rebound, so the grid shows
                    // the stored order rather than the in-memory edits.
                    lUwagi = dc.uwagi.Where(a => a.u_Sklep == IdUstawienia).OrderBy(a => a.u_Kolejnosc).ToList();

                    dGVuwagi.DataSource = lUwagi;
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed. When evLog is null, the failure goes unreported and
                // the grid keeps its previous data.
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas zmiany kolejności. Opis: " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        #region Events
        private void butDown_Click(object sender, EventArgs e)
        {
            if (dGVuwagi.SelectedRows.Count > 0)
            {
                var selectedRow = dGVuwagi.SelectedRows[0];

                int oldOrder = 0;
                int Id = 0;

                int.TryParse(selectedRow.Cells["u_Kolejnosc"].Value.ToString(), out oldOrder);
                int.TryParse(selectedRow.Cells["u_Id"].Value.ToString(), out Id);

                // There is no upper bound check. If no row holds oldOrder + 1, only the selected
                // row's number changes, for example from 5 to 6.
                int newOrder = oldOrder + 1;

                ChangeOrdering(Id, oldOrder, newOrder);
            }
            else
            {
                MessageBox.Show(this, "Nie zaznaczono żadnego wiersza!", "Zaznacz wiersz", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void butUp_Click(object sender, EventArgs e)
        {
            if (dGVuwagi.SelectedRows.Count > 0)
            {
                var selectedRow = dGVuwagi.SelectedRows[0];

                int oldOrder = 0;
                int Id = 0;

                // If a cell does not parse, TryParse leaves the value at 0.
                int.TryParse(selectedRow.Cells["u_Kolejnosc"].Value.ToString(), out oldOrder);
                int.TryParse(selectedRow.Cells["u_Id"].Value.ToString(), out Id);

                int newOrder = oldOrder - 1;

                // Order 1 counts as the top. A row at 2 moves to 1 and swaps with the row that was
                // at 1.
                if (oldOrder > 1)
                {
                    ChangeOrdering(Id, oldOrder, newOrder);
                }
                else
                {
                    MessageBox.Show(this, "Jest to już najwyżej sklasyfikowany wiersz!", "Na szczycie", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                MessageBox.Show(this, "Nie zaznaczono żadnego wiersza!", "Zaznacz wiersz", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
