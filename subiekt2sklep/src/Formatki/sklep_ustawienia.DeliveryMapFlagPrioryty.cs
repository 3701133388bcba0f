/*
 * Event handlers for a settings form, working on the settings record identified by IdUstawienia.
 * Three grid handlers save row additions, removals and edits straight to the database. They cover
 * state-map entries of type 3, delivery mappings and flag priorities, opening a fresh context for
 * each event. The other handlers keep dependent checkboxes consistent, make several "Tylko"
 * options exclude one another, check and store VIES credentials, and fill the service account
 * name. Grid save errors never reach the user; they are written to evLog only when it is set.
 */
using allegro_api;
using lormeVan;
using emoToolKit.objekty;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using subiekt2sklep.model;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Microsoft.Win32.TaskScheduler;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Handles only the first row in NewItems. On Add it inserts a ShopStateMap of type 3 and
        /// writes the database-generated id back into the grid's ssm_id cell, because later edits
        /// and removals find the record through that cell. Any other action looks the record up by
        /// that id.
        /// </summary>
        private void rGVShopStateMap3_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            int Id;
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo grid = e.NewItems[0] as GridViewDataRowInfo;
                    if (grid != null)
                    {
                        // A row that has no saved id yet gives 0 here. The value is used only in
                        // the lookup branch, so Add does not depend on it.
                        Id = Convert.ToInt32(grid.Cells["ssm_id"].Value == null ? 0 : grid.Cells["ssm_id"].Value);


                        // The context lives only for this event, and each Single* call saves its
                        // change at once. Nothing is batched across events.
                        using (model.ralrotro ctx = new model.ralrotro(ConnStrEmo))
                        {

                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {
                                ShopStateMap ssm = new ShopStateMap()
                                {
                                    ssm_Setting = IdUstawienia,
                                    ssm_StateIn = grid.Cells["ssm_stateIn"].Value == null ? 0 : Convert.ToInt32(grid.Cells["ssm_stateIn"].Value),
                                    ssm_StateOut = grid.Cells["ssm_stateOut"].Value == null ? 0 : Convert.ToInt32(grid.Cells["ssm_stateOut"].Value),
                                    ssm_Type = 3
                                };
                                ctx.SingleInsert(ssm);
                                grid.Cells["ssm_id"].Value = ssm.ssm_Id;
                            }
                            else
                            {
                                // The filter also needs the current setting and type 3. A matching
                                // id from another setting or another map type is therefore never
                                // changed.
                                ShopStateMap ssm = ctx.ShopStateMaps.Where(s => s.ssm_Setting == IdUstawienia && s.ssm_Id == Id && s.ssm_Type == 3).FirstOrDefault();
                                if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    ctx.SingleDelete(ssm);
                                }
                                else
                                {
                                    if (ssm != null)
                                    {
                                        // Empty state cells are stored as 0, as they are on
                                        // insert.
                                        ssm.ssm_StateIn = grid.Cells["ssm_stateIn"].Value == null ? 0 : Convert.ToInt32(grid.Cells["ssm_stateIn"].Value);
                                        ssm.ssm_StateOut = grid.Cells["ssm_stateOut"].Value == null ? 0 : Convert.ToInt32(grid.Cells["ssm_stateOut"].Value);
                                        ctx.SingleUpdate(ssm);
                                    }
                                }

                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // The grid keeps the user's change even when saving failed. When evLog is null
                    // the exception is dropped without any trace.
                    if (evLog!= null) evLog.WriteEntry("Wyjątęk przy zapisach w sklepStateMap : " + ex.Message, EventLogEntryType.Error);
                }
            }

        }
        /// <summary>
        /// When the box is checked, the "always as primary" option becomes available. When it is
        /// unchecked, that option is disabled and cleared, so it cannot stay set without its
        /// parent.
        /// </summary>
        private void chkAktualizacjaTelefonu_CheckStateChanged(object sender, EventArgs e)
        {
            RadCheckBox checkBox = (RadCheckBox)sender;
            if (checkBox.Checked)
            {
                chkAktualizacjaTelefonu.Checked = true;
                chkAktualizacjaTelefonu.Enabled = true;
                chkAktualizacjaTelefonuZawszeJakoPodstawowy.Enabled = true;
            }
            else
            {
                chkAktualizacjaTelefonu.Enabled = true;
                chkAktualizacjaTelefonuZawszeJakoPodstawowy.Enabled = false;
                chkAktualizacjaTelefonuZawszeJakoPodstawowy.Checked = false;
            }
        }

        /// <summary>
        /// Has no Add branch, so a new grid row is never inserted by this handler; only existing
        /// DeliveryMap records change. A record matches when its dm_Id equals the dm_ID cell and
        /// its Delivery belongs to the current setting. A Remove deletes it, any other action
        /// updates its shop SKU, and a missing record is left alone.
        /// </summary>
        private void RGVDeliveryMap_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            int Id;
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo grid = e.NewItems[0] as GridViewDataRowInfo;
                    if (grid != null)
                    {
                        Id = Convert.ToInt32(grid.Cells["dm_ID"].Value == null ? 0 : grid.Cells["dm_ID"].Value);


                        using (model.ralrotro ctx = new model.ralrotro(ConnStrEmo))
                        {
                            DeliveryMap ssm = ctx.DeliveryMaps.Where(s => s.Delivery.delivery_Setting == IdUstawienia && s.dm_Id == Id).FirstOrDefault();
                            if (ssm != null && e.Action == NotifyCollectionChangedAction.Remove)
                            {
                                ctx.SingleDelete(ssm);
                            }
                            else
                            {
                                if (ssm != null)
                                {
                                    // An empty cell becomes "". A non-string value becomes null
                                    // through the as cast.
                                    ssm.dm_ShopSKU = grid.Cells["dm_Shop"].Value == null ? "" : grid.Cells["dm_Shop"].Value as string;
                                    ctx.SingleUpdate(ssm);
                                }
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null) evLog.WriteEntry("Wyjątęk przy zapisach w sklepStateMap : " + ex.Message, EventLogEntryType.Error);
                }
            }

        }

        /// <summary>
        /// Works like the state-map handler but for Flag records. An insert writes the new flag_Id
        /// back into the grid, and later events read that cell to find the record.
        /// </summary>
        private void dgFlagPrioryty_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            int Id;
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    GridViewDataRowInfo grid = e.NewItems[0] as GridViewDataRowInfo;
                    if (grid != null)
                    {

                        using (model.ralrotro ctx = new model.ralrotro(ConnStrEmo))
                        {
                            if (e.Action == NotifyCollectionChangedAction.Add)
                            {
                                // A new flag gets an empty name. Null cells become 0: a row with
                                // no values is saved as flag 0 with order 0.
                                Flag ssm = new Flag()
                                {
                                    flag_Setting = IdUstawienia,
                                    flag_Flaga = Convert.ToInt32(grid.Cells["flag_Flaga"].Value == null ? 0 : grid.Cells["flag_Flaga"].Value),
                                    flag_Order = Convert.ToInt32(grid.Cells["flag_Order"].Value == null ? 0 : grid.Cells["flag_Order"].Value),
                                    flag_Name = string.Empty
                                };

                                ctx.SingleInsert(ssm);
                                grid.Cells["flag_Id"].Value = ssm.flag_Id;
                            }
                            else
                            {
                                // The id is read only here, since an added row has no flag_Id
                                // until the insert above fills it.
                                Id = Convert.ToInt32(grid.Cells["flag_Id"].Value == null ? 0 : grid.Cells["flag_Id"].Value);


                                // The lookup is scoped to the current setting, so ids from other
                                // settings are ignored.
                                Flag ssm = ctx.Flags.Where(s => s.flag_Setting == IdUstawienia && s.flag_Id == Id).FirstOrDefault();
                                if (e.Action == NotifyCollectionChangedAction.Remove)
                                {
                                    ctx.SingleDelete(ssm);
                                }
                                else
                                {
                                    if (ssm != null)
                                    {
                                        // Both order and flag number are rewritten from the grid
                                        // on every edit, whichever cell changed.
                                        ssm.flag_Order = Convert.ToInt32(grid.Cells["flag_Order"].Value == null ? 0 : grid.Cells["flag_Order"].Value);
                                        ssm.flag_Flaga = Convert.ToInt32(grid.Cells["flag_Flaga"].Value == null ? 0 : grid.Cells["flag_Flaga"].Value);
                                        ctx.SingleUpdate(ssm);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null) evLog.WriteEntry("Wyjątęk przy zapisach w flag : " + ex.Message, EventLogEntryType.Error);
                }
            }
            
        }

        /// <summary>
        /// Checking this box forces chkAdres2NoChange on and locks it. Unchecking unlocks it and
        /// also clears it, so it does not stay on from the forced state.
        /// </summary>
        private void chkAdres2NoChangeAddDelivery_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            RadCheckBox checkBox = (RadCheckBox)sender;
            if (checkBox.Checked)
            {
                chkAdres2NoChange.Checked = true;
                chkAdres2NoChange.Enabled = false;
            }
            else
            {
                chkAdres2NoChange.Enabled = true;
                chkAdres2NoChange.Checked = false;
            }
        }

        /// <summary>
        /// Tests the entered VIES identifier and key by running a VAT check with a fixed country
        /// code and number. On success both values are saved. On failure both are cleared and
        /// saved, so the stored settings never keep credentials that failed the check. Either way a
        /// message box reports the outcome, and the failure message includes the text returned by
        /// the check.
        /// </summary>
        private void butSaveVies_Click(object sender, EventArgs e)
        {
            emoToolKit.objekty.TAXEU.TAXResult TAXResult = TAXEU.CheckVAT("PL", "0000000000", txtViesIdentifier.Text, txtViesKey.Text);
            if (TAXResult.Result)
            {
                uProdukty.ViesIdentifier = txtViesIdentifier.Text;
                uProdukty.ViesKey = txtViesKey.Text;

                uProdukty.Save();
                MessageBox.Show("Sprawdzenie działa poprawnie i ID VIES i KLUCZ VIES jest zapisany!", "Test do sprawdzenia poprawności składni", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                uProdukty.ViesIdentifier = string.Empty;
                uProdukty.ViesKey = string.Empty;

                uProdukty.Save();
                MessageBox.Show("Sprawdzenie nie działa! Komunikat : " + TAXResult.Message, "Test do sprawdzenia poprawności składni", MessageBoxButtons.OK, MessageBoxIcon.Hand);

            }
        }

        /// <summary>
        /// Passes the link's LinkData, as a string, to Process.Start to open it.
        /// </summary>
        private void linkVies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// The confirmation appears on every toggle, whether the box is being checked or unchecked.
        /// </summary>
        private void chkAddressWithOutAPI_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            RadCheckBox toggleButton = (RadCheckBox)sender;

            DialogResult result = MessageBox.Show("Warunkiem używania opcji wysyłki z danych zamawiającego jest wysyłka paczki wychodzącej. Czy aktywować opcję pobierania danych adresowych z adresu zamawiającego?", "Informacja", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            if (result == DialogResult.No)
            {
                // The handler is detached while the box is unchecked in code, so that change does
                // not raise this handler and show the dialog again. It is reattached right after.
                // Answering No always leaves the box unchecked.
                toggleButton.ToggleStateChanged -= chkAddressWithOutAPI_ToggleStateChanged;
                toggleButton.Checked = false;
                toggleButton.ToggleStateChanged += chkAddressWithOutAPI_ToggleStateChanged;
            }
        }

        /// <summary>
        /// The ZD symbol and day count can be edited only while saving ZD is switched on. Their
        /// values are kept when they are disabled.
        /// </summary>
        private void chkSaveZD_ToggleStateChanged(object sender, StateChangedEventArgs args)
        {
            RadCheckBox checkBox = (RadCheckBox)sender;
            if (checkBox.Checked)
            {
                txtSymbolZD.Enabled = true;
                nUDDaysZD.Enabled = true;
            }
            else
            {
                txtSymbolZD.Enabled = false;
                nUDDaysZD.Enabled = false;
            }
        }

        private void chkCurrentUser_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkCurrentUser.Checked)
            {
                txtServiceUser.Text = Environment.UserDomainName + @"\" + Environment.UserName;
                txtServiceUser.Enabled = false;
            }
            else
            {
                txtServiceUser.Enabled = true;
            }
        }

        private void nUDBSWBlockToCount_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checking this option clears the other listed "Tylko" options, including chkCenaIF and
        /// chkProduktIF, then sets itself checked again. Unchecking it changes nothing else.
        /// </summary>
        private void chkTylkoURL_CheckStateChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                chkTylkoModel.Checked = false;
                chkDodajTylkoCene.Checked = false;
                chkTylkoEAN.Checked = false;
                chkTylkoNazwa.Checked = false;
                chkTylkoWage.Checked = false;
                chkTylkoOpisSkrocony.Checked = false;
                chkTylkoOpis.Checked = false;
                chkTylkoObrazki.Checked = false;
                chkTylkoKategorie.Checked = false;
                chkCenaIF.Checked = false;
                chkProduktIF.Checked = false;
                chkTylkoIdProduktu.Checked = false;
                chkTylkoNumerAukcji.Checked = false;
                chkTylkoURL.Checked = true;
            }
        }

        /// <summary>
        /// Checking this option clears the field-only options and keeps them enabled. It also
        /// clears the product-id and auction-number options. Unchecking only re-enables the
        /// field-only group, which stays unchecked.
        /// </summary>
        private void chkTylkoLokalizacja_CheckStateChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                chkTylkoURL.Checked = false;
                chkTylkoModel.Checked = false;
                chkDodajTylkoCene.Checked = false;
                chkTylkoEAN.Checked = false;
                chkTylkoNazwa.Checked = false;
                chkTylkoWage.Checked = false;
                chkTylkoOpisSkrocony.Checked = false;
                chkTylkoOpis.Checked = false;
                chkTylkoObrazki.Checked = false;
                chkTylkoKategorie.Checked = false;

                chkTylkoURL.Enabled = true;
                chkTylkoModel.Enabled = true;
                chkDodajTylkoCene.Enabled = true;
                chkTylkoEAN.Enabled = true;
                chkTylkoNazwa.Enabled = true;
                chkTylkoWage.Enabled = true;
                chkTylkoOpisSkrocony.Enabled = true;
                chkTylkoOpis.Enabled = true;
                chkTylkoObrazki.Enabled = true;
                chkTylkoKategorie.Enabled = true;

                chkTylkoIdProduktu.Checked = false;
                chkTylkoNumerAukcji.Checked = false;
                chkTylkoLokalizacja.Checked = true;
            }
            else
            {
                chkTylkoURL.Enabled = true;
                chkTylkoModel.Enabled = true;
                chkDodajTylkoCene.Enabled = true;
                chkTylkoEAN.Enabled = true;
                chkTylkoNazwa.Enabled = true;
                chkTylkoWage.Enabled = true;
                chkTylkoOpisSkrocony.Enabled = true;
                chkTylkoOpis.Enabled = true;
                chkTylkoObrazki.Enabled = true;
                chkTylkoKategorie.Enabled = true;
            }
        }

        /// <summary>
        /// Checking this option clears the auction-number option, the location option and every
        /// field-only option listed, leaving only itself checked. Unchecking it has no effect on
        /// the others.
        /// </summary>
        private void chkTylkoIdProduktu_CheckStateChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                chkTylkoNumerAukcji.Checked = false;
                chkTylkoLokalizacja.Checked = false;
                chkTylkoURL.Checked = false;
                chkTylkoModel.Checked = false;
                chkDodajTylkoCene.Checked = false;
                chkTylkoEAN.Checked = false;
                chkTylkoNazwa.Checked = false;
                chkTylkoWage.Checked = false;
                chkTylkoOpisSkrocony.Checked = false;
                chkTylkoOpis.Checked = false;
                chkTylkoObrazki.Checked = false;
                chkTylkoKategorie.Checked = false;
                chkTylkoIdProduktu.Checked = true;
            }
        }

        /// <summary>
        /// Mirrors the product-id handler: checking it clears product id, location and the
        /// field-only options, then sets itself checked.
        /// </summary>
        private void chkTylkoNumerAukcji_CheckStateChanged(object sender, EventArgs e)
        {
            if (((RadCheckBox)sender).Checked)
            {
                chkTylkoIdProduktu.Checked = false;
                chkTylkoLokalizacja.Checked = false;
                chkTylkoURL.Checked = false;
                chkTylkoModel.Checked = false;
                chkDodajTylkoCene.Checked = false;
                chkTylkoEAN.Checked = false;
                chkTylkoNazwa.Checked = false;
                chkTylkoWage.Checked = false;
                chkTylkoOpisSkrocony.Checked = false;
                chkTylkoOpis.Checked = false;
                chkTylkoObrazki.Checked = false;
                chkTylkoKategorie.Checked = false;
                chkTylkoNumerAukcji.Checked = true;
            }
        }
    }
}
