/*
 * Handlers for this settings form cover several areas. Context-menu actions on the WebAPI grid
 * install a certificate through the background worker or show a service's log. Checkbox handlers
 * lock related promotion options and save a debug setting to the database. A right-click menu on
 * the VAT map grid is built on the fly; it duplicates the clicked mapping to other countries or
 * hands it to DannePodstawowe for another shop. Every duplicate goes through PowielRekordMapaVAT,
 * which inserts a row, reloads lTaxMaps for the current shop and rebuilds the grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using bralaVik;
using System.Security.AccessControl;
using subiekt2sklep.Helpers;
using System.Security.Principal;
using System.Net.Http.Headers;
using System.Data.Entity;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : Telerik.WinControls.UI.RadForm
    {
        #region WSZYSTKO w SERWISIE WEBAPI
        /// <summary>
        /// Starts the certificate install only when a WebAPI row is current and IsAdmin() returns
        /// true, after the user confirms. If either condition fails, a warning explains which one.
        /// </summary>
        private void zainstalujCertyfikatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridViewDataRowInfo dr = rGVWebAPI.CurrentRow as GridViewDataRowInfo;

            if (dr != null && IsAdmin())
            {
                if (MessageBox.Show("INSTALUJ CERTYFIKAT dla serwisu, KTÓRY JEST ZAINSTALOWANY JAKO USŁUGA?", "WebAPI", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    // webID and action are form fields set before bwAPI starts, so they carry the
                    // chosen row and operation into the background work. The waiting indicator is
                    // attached to panelMain and started first, so it shows while the worker runs.
                    webID = Convert.ToInt32(dr.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-479273570 ^ -479474486)].Value);
                    action = ServiceAction.CerInstall;
                    rWBMain.AssociatedControl = panelMain;
                    rWBMain.StartWaiting();
                    bwAPI.RunWorkerAsync();
                }
            }
            else
            {
                // This branch runs when no row is current or the user is not an admin. IsAdmin()
                // is called again to choose which warning to show, and the admin case wins if both
                // apply.
                if (!IsAdmin())
                    MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-551948499 + 1225660693 ^ 674051298), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1841174954 + -2054088020) ^ 399904818), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(738350692 ^ 738673784), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(-1639282212 + -1865681284) ^ 789811560), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// Looks up the WebAPI record for the current grid row, queries the service at its URL, and
        /// shows the returned text in a log viewer. Any exception is logged, if evLog exists, and
        /// shown to the user.
        /// </summary>
        private void pokazLogUslugiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridViewDataRowInfo dr = rGVWebAPI.CurrentRow as GridViewDataRowInfo;

            if (dr != null)
            {
                try
                {
                    webID = Convert.ToInt32(dr.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-938013830 ^ -938163136)].Value);

                    using (ralrotro ctx = new ralrotro(ConnStrEmo))
                    {
                        // The record is read fresh from the database by web_Id. If no record
                        // matches, an error is shown and nothing is queried.
                        subiekt2sklep.model.WebAPI web = ctx.WebAPIs.Where(s => s.web_Id == this.webID).FirstOrDefault();

                        if (web == null)
                        {
                            System.Windows.Forms.MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1803491861 + 1803168013), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(966691969 ^ 966695555), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        // GetAwaiter().GetResult() waits synchronously, so the form stays
                        // unresponsive until the service answers or the call throws into the catch
                        // below.
                        string webrez = VersionClient.GetConnectionAsync(web.web_URL, CancellationToken.None).GetAwaiter().GetResult();
                        QuickViews.ShowLogInMessages(this, web.web_URL, webrez, Properties.Resources.Log);
                    }
                }
                catch (Exception ex)
                {
                    // evLog may be null, in which case the error is only shown in the message box.
                    if (evLog != null)
                        evLog.WriteEntry(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1796340048 ^ -1795792120) + ex.Message, EventType.Error);

                    System.Windows.Forms.MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1030102821 ^ 1030107149) + ex.Message, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1031827399 ^ 1031829957), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        #endregion


        /// <summary>
        /// Checking "promo always" forces the promotion combo to one fixed value and disables it.
        /// It also unchecks and disables the Subiekt, wholesale and attribute promotion options.
        /// </summary>
        private void chkPromoAlways_CheckStateChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            cBpwPromocja.Enabled = !(chk.Checked);

            if (chk.Checked)
            {
                cBpwPromocja.SelectedValue = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-938135383 ^ -938136993);
                chkPromocjaSubiekt.Checked = false;
                chkPromocjaSubiekt.Enabled = false;
                chkBoxPromoHurt.Checked = false;
                chkBoxPromoHurt.Enabled = false;
                chkPromocjaCecha.Checked = false;
                chkPromocjaCecha.Enabled = false;
                return;
            }
            else
            {
                // Unchecking re-enables the three options but leaves them unchecked and does not
                // restore the combo's earlier value.
                chkPromocjaSubiekt.Enabled = true;
                chkBoxPromoHurt.Enabled = true;
                chkPromocjaCecha.Enabled = true;
            }
        }
        /// <summary>
        /// Saves the checkbox state to every sklepy_ustawienia row whose lower-cased su_Name
        /// matches the looked-up name. If no row matches, nothing is created or saved.
        /// </summary>
        private void chkDebugMode_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                using (ralrotro ctx = new ralrotro(ConnStrEmo))
                {
                    List<sklepy_ustawienia> lSU = ctx.sklepy_ustawienia.Where(s => s.su_Name.ToLower() == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1642287315 ^ -1642075501)).ToList();

                    if (lSU != null && lSU.Count > 0)
                    {
                        RadCheckBox chk = (RadCheckBox)sender;

                        // All matching rows get the same value, one string for checked and another
                        // for unchecked, written in a single SaveChanges.
                        foreach (sklepy_ustawienia s in lSU)
                            s.su_Value = (chk.Checked) ? SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(722307807 ^ 722128697) : SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2051893659 ^ -2051576447);

                        ctx.SaveChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are written only to evLog, so the user sees no message, and nothing is
                // recorded when evLog is null.
                if (evLog != null)
                    evLog.WriteEntry(string.Format("Wystąpił niespodziewany błąd: {0}{1}AdditionalInfo: {2}", ex.Message, Environment.NewLine, ex.StackTrace), EventType.Error);
            }
        }


        /// <summary>
        /// Only the right button is handled. The menu is rebuilt on every click, so its country and
        /// shop lists reflect DSA and lShops at that moment.
        /// </summary>
        private void rGVMapaVAT_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                Telerik.WinControls.UI.GridViewRowInfo clickedRow = null;
                if (e.Button != System.Windows.Forms.MouseButtons.Right)
                    return;

                // Hit-testing returns the innermost element under the cursor. The loop climbs its
                // parents until it finds a GridDataRowElement, so clicks on headers or empty space
                // end with clickedRow null and no menu.
                Telerik.WinControls.RadElement el = rGVMapaVAT.ElementTree.GetElementAtPoint(e.Location) as Telerik.WinControls.RadElement;

                while (el != null && clickedRow == null)
                {
                    if (el is Telerik.WinControls.UI.GridDataRowElement)
                        clickedRow = ((Telerik.WinControls.UI.GridDataRowElement)el).RowInfo;

                    el = el.Parent as Telerik.WinControls.RadElement;
                }

                if (clickedRow == null)
                    return;

                // Right-clicking outside the current selection resets the selection to that row.
                // Right-clicking inside it keeps a multi-row selection and only moves CurrentRow.
                if (!rGVMapaVAT.SelectedRows.Contains(clickedRow))
                {
                    rGVMapaVAT.ClearSelection();
                    rGVMapaVAT.CurrentRow = clickedRow;
                    clickedRow.IsSelected = true;
                }
                else
                    rGVMapaVAT.CurrentRow = clickedRow;


                List<GridViewDataRowInfo> selectedRows = rGVMapaVAT.SelectedRows.OfType<GridViewDataRowInfo>().ToList();


                #region Statyczne menu

                // When this column is missing from the DSA table, bEU is always false, so every
                // country goes into the second submenu.
                bool isJMStyle = DSA.Tables[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-265719740 ^ -265449050)].Columns.Contains(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-807815001 - -2023761663 ^ 1216143632));

                List<int> capturedUE = new List<int>();
                List<int> capturedPozaUE = new List<int>();

                RadMenuItem menuUniaEuroEnabled = new RadMenuItem(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1454006757 - 391462375 ^ 1062214962));
                RadMenuItem menuUniaEuroDisabled = new RadMenuItem(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(2033425370 - -2017923009) ^ -243296927));

                foreach (DataRow drow in DSA.Tables[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1150225528 ^ -1150021014)].Rows)
                {
                    // Rows whose id is null, DBNull or 0 are skipped and get no menu item.
                    int capturedId = (drow[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-540666522 ^ -540670250)] == null || drow[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(589082374 ^ -861085241 ^ -273654415)] == DBNull.Value) ? 0 : Convert.ToInt32(drow[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(~-1047045516 ^ 1047049787)]);

                    if (capturedId != 0)
                    {
                        string sTitle = drow[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(301014465 ^ 301062513)].ToString();
                        // A country counts as EU only when the column exists, is not DBNull and
                        // converts to 1; any other number puts it in the non-EU group.
                        bool bEU = (isJMStyle && drow[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-84496049 ^ -84701191)] != DBNull.Value) ? Convert.ToInt32(drow[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(301014465 ^ 301212535)]) == 1 : false;
                        // Each closure uses its own local copies, so every item duplicates the
                        // clicked row to its own country id. Duplication uses only the clicked
                        // row, not the other selected rows.
                        GridViewRowInfo capturedRow = clickedRow;

                        RadMenuItem newitem = new RadMenuItem(sTitle);
                        newitem.Click += delegate (object msender, EventArgs ex)
                        {
                            PowielRekordMapaVAT(capturedRow, capturedId);
                        };

                        if (bEU)
                        {
                            menuUniaEuroEnabled.Items.Add(newitem);
                            capturedUE.Add(capturedId);
                        }
                        else
                        {
                            menuUniaEuroDisabled.Items.Add(newitem);
                            capturedPozaUE.Add(capturedId);
                        }
                    }
                }

                GridViewRowInfo capturedRowRef = clickedRow;

                RadMenuItem menuPowielUE = new RadMenuItem(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-405565599 ^ -405360555));
                RadMenuItem menuPowielPozaUE = new RadMenuItem(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-270990801 >> 4 ^ -17256618));
                // Bulk duplication calls PowielRekordMapaVAT once per collected id. For example,
                // three EU ids give three inserts and three grid reloads. Each call catches its
                // own errors, so one failure shows a message and the loop continues.
                menuPowielUE.Click += delegate (object msender, EventArgs ex)
                {
                    foreach (int idKraju in capturedUE)
                        PowielRekordMapaVAT(capturedRowRef, idKraju);
                };
                menuPowielPozaUE.Click += delegate (object msender, EventArgs ex)
                {
                    foreach (int idKraju in capturedPozaUE)
                        PowielRekordMapaVAT(capturedRowRef, idKraju);
                };

                RadContextMenu menuTest = new RadContextMenu();
                // The fixed part of the menu is added in this order: the EU and non-EU country
                // submenus, then the two bulk items, each group followed by a separator.
                menuTest.Items.AddRange(new RadItem[] { menuUniaEuroEnabled, menuUniaEuroDisabled, new RadMenuSeparatorItem(), menuPowielUE, menuPowielPozaUE, new RadMenuSeparatorItem() }); // teraz dodajemy dynamiczne

                // The label includes the selection count, so two selected rows give "Usuwa 2
                // zaznaczone rekordy". The looked-up text is used only when the count is zero.
                RadMenuItem menuManualDelete = new RadMenuItem((selectedRows.Count >= 1) ? string.Format("# ManualText: Usuwa {0} zaznaczone rekordy", selectedRows.Count) : SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1664389783 ^ -1664209537));
                menuManualDelete.Click += delegate (object msender, EventArgs ex)
                {
                    MessageBox.Show(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1448856380 ^ -1448634626), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(668313065 ^ 668027391));
                };
                #endregion

                #region Synchronizacja z kopiowaniem (WERSJA 2)

                RadMenuItem menuSklepy = new RadMenuItem(SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(unchecked(128183543 + 1318671241) ^ 1446543168));
                // Lists every shop except the one being edited (IdUstawienia), sorted by name.
                // Clicking one passes the clicked row and that shop's s_Id to DannePodstawowe.
                foreach (sklepy s in lShops.Where(w => w.s_Id != IdUstawienia).OrderBy(r => r.s_Nazwa))
                {
                    sklepy capturedSklep = s;

                    RadMenuItem msub = new RadMenuItem(s.s_Nazwa);
                    msub.Click += delegate (object msender, EventArgs ex)
                    {
                        DannePodstawowe(capturedRowRef, capturedSklep.s_Id);
                    };

                    menuSklepy.Items.Add(msub);
                }

                menuTest.Items.Add(menuSklepy); // dodajemy do głownego menu kontekstowego
                menuTest.Items.Add(new RadMenuSeparatorItem());
                #endregion

                menuTest.Items.AddRange(new RadItem[] { menuManualDelete });


                // e.Location is relative to the grid, and the menu is opened relative to that same
                // control.
                menuTest.Show(this.rGVMapaVAT, e.Location);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(371107984 ^ 370927848) + ex.Message, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2057204463 ^ -2057000267), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Inserts a copy of the source row's tax mapping for the current shop, with tax_Kraj
        /// replaced by nowyKraj. It then reloads lTaxMaps and rebuilds the grid. Nothing here
        /// checks whether a mapping for that country already exists.
        /// </summary>
        private void PowielRekordMapaVAT(Telerik.WinControls.UI.GridViewRowInfo sourceRow, int nowyKraj)
        {
            try
            {
                using (ralrotro ctx = new ralrotro(ConnStrEmo))
                {
                    // Null cells become an empty string, false or null depending on the field. The
                    // (bool) and (int?) casts require the cell to hold exactly that type; any
                    // other value throws and ends in the catch, and nothing is inserted.
                    tax_map newMap = new tax_map
                    {
                        tax_Sklep = this.IdUstawienia,
                        tax_VatId = (sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1748355619 ^ -1748109863)].Value == null) ? string.Empty : sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1434689266 ^ 1434374162)].Value.ToString(),
                        tax_NewVatId = (sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1012658593 ^ -1012897013)].Value == null) ? string.Empty : sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1094753131 ^ -1094822260)].Value.ToString(),
                        tax_Kraj = nowyKraj,
                        tax_IsCompany = (sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(824828319 ^ 824989985)].Value != null) && ((bool)sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(1721959713 ^ 1722030305)].Value),
                        tax_TypeTransaction = (sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1273275501 ^ -1273215009)].Value == null) ? string.Empty : sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(559802934 ^ 559811002)].Value.ToString(),
                        tax_Category = (sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-290757267 ^ -291065415)].Value != null) ? (int?)sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-802823730 ^ -803006134)].Value : null,
                        tax_CodeTransaction = (sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-584116108 ^ -584452144)].Value != null) ? (int?)sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(178072631 ^ 177749351)].Value : null,
                        tax_NegativeVerified = (sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-2066117564 ^ -2066612132)].Value != null) && ((bool)sourceRow.Cells[SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-560637113 ^ -560124921)].Value),
                    };

                    ctx.SingleInsert(newMap);
                }

                // A second context reloads the current shop's mappings after the insert, so the
                // list includes the new row before ZaladujGridaMapaVAT rebuilds the grid.
                using (ralrotro ctx = new ralrotro(ConnStrEmo))
                {
                    lTaxMaps = ctx.tax_maps.Where(s => s.tax_Sklep == IdUstawienia).ToList();
                }

                ZaladujGridaMapaVAT();
            }
            catch (Exception ex)
            {
                // Errors from the insert, the reload or the grid rebuild all end here and are
                // shown as a message box owned by this form.
                System.Windows.Forms.MessageBox.Show(this, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-1647578222 ^ -1647890013) + ex.Message, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(-797153699 ^ -796937073), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
