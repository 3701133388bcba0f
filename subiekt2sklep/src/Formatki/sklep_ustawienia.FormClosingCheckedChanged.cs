/*
 * Enforces the dependencies between the options on the shop settings form. Each handler runs when
 * a checkbox changes state, and it enables, disables, clears, shows or hides the controls that
 * depend on that box. Several pairs and triples of boxes exclude one another: checking one
 * disables and clears the others, and unchecking it enables them again. Setting Checked from code
 * raises the target box's own handler, so in some handlers the order of steps, a detached handler
 * or a check of the box's Enabled state decides which cascade runs. The closing handler blocks
 * closing while background work is running.
 */
using SG9KiyIbtdgGDf12qr;
using emo;
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using System.Net.Mail;
using emoToolKit;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {

        /// <summary>
        /// Runs before the form closes and cancels the close when either background worker is busy
        /// or the zamknij_formatke flag is set, so the form cannot go away while it is in use.
        /// </summary>
        private void sklep_ustawienia_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any one of the three conditions is enough to block the close. The user gets a
            // warning box and the form stays open.
            if (bWLoad.IsBusy || zamknij_formatke || bWStatus.IsBusy)
            {
                MessageBox.Show(this, SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(137292), SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(51768), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                e.Cancel = true;
            }
            else
            {
                // DSA is released only when the close goes ahead, and it is set to null so a later
                // close attempt does not dispose it twice.
                if (DSA != null)
                {
                    DSA.Dispose();
                    DSA = null;
                }
            }
            // Runs whether or not the close was cancelled.
            GC.Collect();
        }

        private void chkAllowChangeEmail_CheckStateChanged(object sender, EventArgs e)
        {
            // Unchecking this also clears and locks the default-contact option that depends on it,
            // with that option's handler detached, since it would check this box again.
            // The box itself always stays enabled.
            if ((sender as RadCheckBox).Checked)
            {
                chkAllowChangeEmail.Enabled = true;
                chkAllowChangeEmail.Checked = true;
                // The dependent default-contact box becomes available again but keeps its current
                // check state.
                chkAllowChangeEmailAsDefaultContact.Enabled = true;
            }
            else
            {
                chkAllowChangeEmail.Enabled = true;
                chkAllowChangeEmail.Checked = false;
                chkAllowChangeEmailAsDefaultContact.CheckStateChanged -= chkAllowChangeEmailAsDefaultContact_CheckStateChanged;
                chkAllowChangeEmailAsDefaultContact.Checked = false;
                chkAllowChangeEmailAsDefaultContact.CheckStateChanged += chkAllowChangeEmailAsDefaultContact_CheckStateChanged;
                chkAllowChangeEmailAsDefaultContact.Enabled = false;
            }
        }

        /// <summary>
        /// Unchecking the default-contact option checks the change-email box. That box's checked
        /// branch then enables this option again, so the two stay consistent.
        /// </summary>
        private void chkAllowChangeEmailAsDefaultContact_CheckStateChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                chkAllowChangeEmailAsDefaultContact.Enabled = true;
                chkAllowChangeEmailAsDefaultContact.Checked = true;
                chkAllowChangeEmail.Enabled = true;
            }
            else
            {
                chkAllowChangeEmailAsDefaultContact.Enabled = true;
                chkAllowChangeEmailAsDefaultContact.Checked = false;
                // Raises chkAllowChangeEmail_CheckStateChanged, which runs its checked branch.
                chkAllowChangeEmail.Checked = true;
                chkAllowChangeEmail.Enabled = true;
            }
        }

        /// <summary>
        /// The three kit sub-options are usable only while this box is checked.
        /// </summary>
        private void chkKompletPlus_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                // Checking only makes the sub-options available. It does not check any of them.
                chkKompletGrosz.Enabled = true;
                chkKompletZaZero.Enabled = true;
                chkKompletPlusBlock.Enabled = true;
            }
            else
            {
                // Unchecking both disables and clears all three sub-options, so none stays checked
                // while it is greyed out.
                chkKompletZaZero.Enabled = false;
                chkKompletZaZero.Checked = false;
                chkKompletGrosz.Enabled = false;
                chkKompletGrosz.Checked = false;
                chkKompletPlusBlock.Checked = false;
                chkKompletPlusBlock.Enabled = false;
            }
        }

        /// <summary>
        /// Percentage-based and price-based kit splitting exclude each other;
        /// chkBreakTheKitSetByPrice_CheckedChanged mirrors this handler.
        /// </summary>
        private void chkBreakTheKitSetByPercentage_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                chkBreakTheKitSetByPrice.Enabled = false;
                // When the price box changes from checked to unchecked, its handler runs and
                // enables this box. This box is already enabled, so nothing changes in effect.
                chkBreakTheKitSetByPrice.Checked = false;
            }
            else
            {
                chkBreakTheKitSetByPrice.Enabled = true;
            }
        }

        private void chkBreakTheKitSetByPrice_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                chkBreakTheKitSetByPercentage.Enabled = false;
                chkBreakTheKitSetByPercentage.Checked = false;
            }
            else
            {
                chkBreakTheKitSetByPercentage.Enabled = true;
            }
        }

        /// <summary>
        /// The warehouse combo box and both drop-shipping sub-options follow this box's state.
        /// </summary>
        private void chkDropShippingEnable_CheckedChanged(object sender, EventArgs e)
        {
            var chk = (RadCheckBox)sender;
            cbDropShippingMagazyn.Enabled = chk.Checked;
            chkDropShippingOne2One.Enabled = chk.Checked;
            chkDropShippingPurchasePrice.Enabled = chk.Checked;
            // Only the two checkboxes are cleared when drop shipping is turned off. The warehouse
            // selection in cbDropShippingMagazyn is kept, only disabled.
            if (!chk.Checked)
            {
                chkDropShippingOne2One.Checked = false;
                chkDropShippingPurchasePrice.Checked = false;
            }
        }

        /// <summary>
        /// Switches the receipt settings between two modes. When checked, the order-status combo
        /// box takes the place of the receipt-status combo box, and the filter options for that
        /// mode are disabled.
        /// </summary>
        private void chkReceiptInERPOrder_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                chkReceiptOnlyPaid.Enabled = false;
                chkReceiptOnlyPaid.Checked = false;
                chkReceiptOnlyOrderExist.Enabled = false;
                chkReceiptOnlyOrderExist.Checked = false;
                chkReceiptChangeField2.Enabled = false;
                chkReceiptChangeField2.Checked = false;
                // The order-status combo box is moved to the hidden combo box's Top and docked to
                // Fill, so it takes up the same cell.
                cbReceiptStatus.Visible = false;
                cbReceiptOrderStatus.Top = cbReceiptStatus.Top;
                cbReceiptOrderStatus.Dock = DockStyle.Fill;
                cbReceiptOrderStatus.Visible = true;
                 cbReceiptChangeStatus.Enabled = false;
                lbReceiptStatus.Text = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302232);
                // chkReceiptWithOutDiffrent can be used only in this mode. The else branch
                // disables and clears it.
                chkReceiptWithOutDiffrent.Enabled = true;
                chkReceiptsfromOrders.Enabled = false;
                chkReceiptsfromOrders.Checked = false;
            }
            else
            {

                // Going back re-enables the three filters but leaves them unchecked, because the
                // checked branch cleared them.
                chkReceiptOnlyPaid.Enabled = true;
                chkReceiptOnlyOrderExist.Enabled = true;
                chkReceiptChangeField2.Enabled = true;

                cbReceiptStatus.Visible = true;
                cbReceiptStatus.Dock = DockStyle.Fill;
                cbReceiptOrderStatus.Visible = false;
                cbReceiptChangeStatus.Enabled = true;
                lbReceiptStatus.Text = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302310);
                chkReceiptWithOutDiffrent.Enabled = false;
                chkReceiptWithOutDiffrent.Checked = false;
                chkReceiptsfromOrders.Enabled = true;
            }
        }

        /// <summary>
        /// Switches the invoice settings between the two status modes, much as the receipt handler
        /// does. Afterwards it calls ZaladujGridaMapaDocs, so the document mapping grid is reloaded
        /// on every toggle.
        /// </summary>
        private void chkInvoicInERPOrder_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox s = (RadCheckBox)sender;
            // The add-invoice handler is detached while this method runs. Otherwise clearing
            // chkAddInvoice below would run chkAddInvoice_CheckedChanged, which enables or
            // disables every control in tLPInvoices and would undo the states set here.
            chkAddInvoice.CheckStateChanged -= chkAddInvoice_CheckedChanged;
            if (s.Checked)
            {
                
                cbInvoiceChangeStatus.Enabled = true;
                cbInvoiceStatus.Enabled = false;
                cbInvoiceOrderStatus.Enabled = true;
                cbInvoiceFiltrSeria.Enabled = false;
                chkOnlyInvoice.Enabled = false;
                chkOnlyInvoice.Checked = false;
                chkInvoiceOnlyPaid.Enabled = false;
                chkInvoiceOnlyPaid.Checked = false;
                chkInvoiceOnlyOrderExist.Enabled = false;
                chkInvoiceOnlyOrderExist.Checked = false;
                // The order-status combo box takes the same position and height as the
                // invoice-status combo box.
                cbInvoiceOrderStatus.Top = cbInvoiceStatus.Top;
                cbInvoiceOrderStatus.Height = cbInvoiceStatus.Height;
                chkInvoiceChangeField2.Checked = false;
                chkInvoiceChangeField2.Enabled = false;
                // Add-invoice is cleared and disabled in this mode. The handler is detached, so
                // this has no side effects.
                chkAddInvoice.Checked = false;
                chkAddInvoice.Enabled = false;
                cbInvoiceSeries.Enabled = true;
                lbSeries.Enabled = true;
                chkAllInvoice.Checked = false;
                chkAllInvoice.Enabled = false;
                chkInvoiceWithOutDiffrent.Enabled = true;
            }
            else
            {
                cbInvoiceFiltrSeria.Enabled = true;
                chkOnlyInvoice.Enabled = true;
                chkInvoiceOnlyPaid.Enabled = true;
                chkInvoiceOnlyOrderExist.Enabled = true;
                cbInvoiceChangeStatus.Enabled = true;
                cbInvoiceStatus.Enabled = true;
                cbInvoiceOrderStatus.Enabled = false;
                chkAddInvoice.Enabled = true;
                cbInvoiceSeries.Enabled = false;
                lbSeries.Enabled = false;
                chkInvoiceChangeField2.Enabled = true;
                chkAllInvoice.Enabled = true;
                chkInvoiceWithOutDiffrent.Checked = false;
                chkInvoiceWithOutDiffrent.Enabled = false;
            }
            // The handler is attached again before the grid reload, so the user's later clicks on
            // chkAddInvoice are handled as usual.
            chkAddInvoice.CheckStateChanged += chkAddInvoice_CheckedChanged;
            ZaladujGridaMapaDocs();
        }

        /// <summary>
        /// Controls the invoice table when adding invoices is turned on or off, outside of
        /// invoice-in-ERP-order mode.
        /// </summary>
        private void chkAddInvoice_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            if (chk.Checked)
            {
                cbInvoiceChangeStatus.Enabled = true;
            } else
            {
                cbInvoiceChangeStatus.Enabled = true;
            }
           
            
            // The restricted layout applies only when this box is checked and invoice-in-ERP-order
            // mode is off, both on the form and in uProdukty.InvoiceInERPOrder. Otherwise the else
            // branch runs.
            if (chk.Checked && !chkInvoicInERPOrder.Checked && !uProdukty.InvoiceInERPOrder)
            {
                // Every control in tLPInvoices whose Name is in the fixed list is enabled. Every
                // other control is disabled, and any checkbox among them is also unchecked.
                foreach (Control c in tLPInvoices.Controls)
                {
                    if (c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302392) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302438) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302484) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302514) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302568) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302608) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302662) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302702) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302738) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302754) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302770) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302800) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302846) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302896) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302938) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(302980) || c.Name == SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(303018))
                    {
                        c.Enabled = true;
                    }
                    else
                    {
                        if (c is RadCheckBox)
                            ((RadCheckBox)c).Checked = false;
                        c.Enabled = false;
                    }
                }
                // The sender, the series label and combo box, and chkReceiptToInvoice are enabled
                // after the loop, so they stay usable whatever the loop did to them.
                chk.Enabled = true;
                lbSeries.Enabled = true;
                cbInvoiceSeries.Enabled = true;
                chkReceiptToInvoice.Enabled = true;
            }
            else
            {
                // In the else branch, every control in the table is enabled again, and the series
                // controls are then set by the ERP-order mode.
                foreach (Control c in tLPInvoices.Controls)
                {
                    c.Enabled = true;
                }
                // The series controls stay enabled only in invoice-in-ERP-order mode, judged from
                // either the form's checkbox or uProdukty.
                if (chkInvoicInERPOrder.Checked || uProdukty.InvoiceInERPOrder)
                {
                    lbSeries.Enabled = true;
                    cbInvoiceSeries.Enabled = true;
                }
                else
                {
                    lbSeries.Enabled = false;
                    cbInvoiceSeries.Enabled = false;
                }

                // Linking receipts to invoices is cleared and locked whenever the restricted
                // add-invoice layout is not active.
                chkReceiptToInvoice.Checked = false;
                chkReceiptToInvoice.Enabled = false;
            }

        }

        /// <summary>
        /// The order-source text box can be edited only while this box is checked. Unchecking it
        /// erases the text, so no stale value stays in the disabled field.
        /// </summary>
        private void chkAlwaysOrderId_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                txtSelectedOrderSource.ReadOnly = false;
            }
            else
            {
                txtSelectedOrderSource.Text = string.Empty;
                txtSelectedOrderSource.ReadOnly = true;
            }
        }
        
        /// <summary>
        /// SSL and TLS exclude each other for SMTP; chkSMTPTLS_CheckedChanged mirrors this handler.
        /// Checking one disables and clears the other.
        /// </summary>
        private void chkSMTPSSL_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                chkSMTPTLS.Enabled = false;
                chkSMTPTLS.Checked = false;
            }
            else
            {
                chkSMTPTLS.Enabled = true;
            }
        }

        private void chkSMTPTLS_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                chkSMTPSSL.Enabled = false;
                chkSMTPSSL.Checked = false;
            }
            else
            {
                chkSMTPSSL.Enabled = true;
            }
        }

        /// <summary>
        /// Grouping orders, splitting orders by rotation and swapping the warehouse exclude one
        /// another. Checking any one of them disables and clears the other two, and each of the
        /// three handlers follows this pattern.
        /// </summary>
        private void chkGroupOrders_CheckedChanged(object sender, EventArgs e)
        {

            if ((sender as RadCheckBox).Checked)
            {
                chkRozbicieRotacjaZam.Enabled = false;
                chkRozbicieRotacjaZam.Checked = false;
                // The reservation option depends on the warehouse swap, so it is disabled and
                // cleared together with it.
                chkPodmienMagazyn.Enabled = false;
                chkUwzglednijRezerwacjePrzyPodmianie.Enabled = false;
                chkPodmienMagazyn.Checked = false;
                chkUwzglednijRezerwacjePrzyPodmianie.Checked = false;
            }
            else
            {
                // Unchecking enables only the two other main options. The reservation option stays
                // disabled until the warehouse-swap box is checked.
                chkRozbicieRotacjaZam.Enabled = true;
                chkPodmienMagazyn.Enabled = true;
            }
        }
        /// <summary>
        /// Same exclusion as the group-orders handler, seen from the rotation-split option.
        /// </summary>
        private void chkRozbicieRotacjaZam_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {

                chkGroupOrders.Enabled = false;
                chkGroupOrders.Checked = false;
                chkPodmienMagazyn.Enabled = false;
                chkUwzglednijRezerwacjePrzyPodmianie.Enabled = false;
                chkPodmienMagazyn.Checked = false;
                chkUwzglednijRezerwacjePrzyPodmianie.Checked = false;
            }
            else
            {
                chkPodmienMagazyn.Enabled = true;
                chkGroupOrders.Enabled = true;
            }
        }

        /// <summary>
        /// The reservation option is usable only while the warehouse swap is checked.
        /// </summary>
        private void chkPodmienMagazyn_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadCheckBox).Checked)
            {
                chkUwzglednijRezerwacjePrzyPodmianie.Enabled = true;
                chkRozbicieRotacjaZam.Enabled = false;
                chkRozbicieRotacjaZam.Checked = false;
                chkGroupOrders.Enabled = false;
                chkGroupOrders.Checked = false;
            }
            else
            {
                // Unchecking disables the reservation option without changing its check state, and
                // enables the other two main options again.
                chkUwzglednijRezerwacjePrzyPodmianie.Enabled = false;
                chkRozbicieRotacjaZam.Enabled = true;
                chkGroupOrders.Enabled = true;
            }
        }

        /// <summary>
        /// While the promotion is taken from a feature, the promotion field combo box is locked to
        /// a fixed value. The other promotion sources are cleared and disabled.
        /// </summary>
        private void chkPromocjaCecha_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            cBpwPromocja.Enabled = !chk.Checked;
            if (chk.Checked)
            {
                // The same fixed key is used for the sale combo box in
                // chkWyprzedazCecha_CheckedChanged.
                cBpwPromocja.SelectedValue = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(6902);
                chkPromocjaSubiekt.Checked = false;
                chkPromocjaSubiekt.Enabled = false;
                chkBoxPromoHurt.Checked = false;
                chkBoxPromoHurt.Enabled = false;
            }
            else
            {
                chkPromocjaSubiekt.Enabled = true;
                chkBoxPromoHurt.Enabled = true;
            }
        }
        /// <summary>
        /// The sale field combo box is locked while this box is checked.
        /// </summary>
        private void chkWyprzedazCecha_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            cBpwWyprzedaz.Enabled = !chk.Checked;
            // The combo box is reset on every change, whether the box was checked or unchecked, so
            // unchecking does not bring back an earlier choice.
            cBpwWyprzedaz.SelectedValue = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(6902);
        }

        /// <summary>
        /// When one-time customers are used, the customer-matching and customer-update options no
        /// longer apply. All of them are disabled, and their checks and the forced symbol text are
        /// cleared.
        /// </summary>
        private void chkJednorazowy_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            // A chained assignment hands !chk.Checked from right to left, so every control in the
            // chain gets the same Enabled value.
            cBCennikKontrahent.Enabled = cBebayPochodzenie.Enabled= cBebayNick.Enabled= chkDostawcaOdbiorca.Enabled= chkCompaanyShopId.Enabled= chkSymboAutoSubiekt.Enabled= cBCennikLeo.Enabled= cbGrupaKontrahenta.Enabled= chkRabatKontrahenta.Enabled= chkDetal.Enabled= chkPustyNipDetal.Enabled= chkNieZaznaczajJakoDetalJesliNIPPusty.Enabled=chkEdycjaKontr.Enabled = chkKontrahentNIPmail.Enabled = chkPoziomKontrahenta.Enabled = chkPlatnoscKontrahent.Enabled = chkAktualizacjaTelefonu.Enabled = chkAllowChangeEmail.Enabled = chkKontrahentAdresGlowny.Enabled = chkRabatyLEO.Enabled = chkPaczkomatAdres.Enabled = txtWymusSymbolKontrahenta.Enabled = chkWymusSymbolKontrahenta.Enabled = chkWymusNieAdresKontr.Enabled = chkWymusbezNipu.Enabled = chkOnlyCompany.Enabled = chkAllowChangeEmail.Enabled = chkDiscountPriceLevel.Enabled = chkAdresNoChange.Enabled = chkAdres2NoChange.Enabled= chkAdres2NoChangeAddDelivery.Enabled = !chk.Checked;
            if (chk.Checked)
            {
                txtWymusSymbolKontrahenta.Text = string.Empty;
                // Runs only when the box is checked. Unchecking it enables the controls again, but
                // the values cleared here are not restored.
                chkDostawcaOdbiorca.Checked= chkCompaanyShopId.Checked = chkSymboAutoSubiekt.Checked= chkRabatKontrahenta.Checked= chkDetal.Checked= chkPustyNipDetal.Checked= chkNieZaznaczajJakoDetalJesliNIPPusty.Checked=chkEdycjaKontr.Checked = chkKontrahentNIPmail.Checked = chkPoziomKontrahenta.Checked = chkPlatnoscKontrahent.Checked = chkAktualizacjaTelefonu.Checked = chkAllowChangeEmail.Enabled = chkKontrahentAdresGlowny.Checked = chkRabatyLEO.Checked = chkPaczkomatAdres.Checked = chkWymusSymbolKontrahenta.Checked = chkWymusNieAdresKontr.Checked = chkWymusbezNipu.Checked = chkOnlyCompany.Checked = chkAllowChangeEmail.Checked = chkDiscountPriceLevel.Checked = chkAdresNoChange.Checked = chkAdres2NoChange.Checked = chkAdres2NoChangeAddDelivery.Checked = false;
            }
        }
        /// <summary>
        /// Settings for the one-time service. It has no effect while this box is disabled, for
        /// example when chkZestawJezeliNiema has disabled it.
        /// </summary>
        private void chkUslugaJednorazowa_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            if (chk.Enabled)
            {
                // The three symbol options are available only while the one-time service is off.
                chkBezSymbolu.Enabled = !chk.Checked;
                chkExceededSymbol.Enabled = !chk.Checked;
                chkZestawJezeliNiema.Enabled = !chk.Checked;
                // Turning the service off clears the three options and hides the name/symbol radio
                // buttons.
                if (!chk.Checked)
                {
                    chkBezSymbolu.Checked = false;
                    chkExceededSymbol.Checked = false;
                    chkZestawJezeliNiema.Checked = false;
                    rbJednorazowaNazwa.Visible = false;
                    rbJednorazowaSymbol.Visible = false;
                }
                else
                {
                    // Turning the service on selects symbol matching by default before the radio
                    // buttons are shown.
                    rbJednorazowaSymbol.Checked = true;
                    rbJednorazowaNazwa.Visible = true;
                    rbJednorazowaSymbol.Visible = true;
                }
            }
        }

        /// <summary>
        /// The SMS sender name field is locked to a fixed text while this box is checked.
        /// Unchecking it puts a different fixed text in the field and replaces whatever was typed
        /// there.
        /// </summary>
        private void chkSMSeco_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            if (chk.Checked)
            {
                txtSMSName.Enabled = false;
                txtSMSName.Text = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(303056);
            }
            else
            {
                txtSMSName.Enabled = true;
                txtSMSName.Text = SG9KiyIbtdgGDf12qr.z2jc63fLkugS1X8Q9N.tE1kD1vbB(303066);

            }

        }

        /// <summary>
        /// The shop ID and automatic Subiekt symbol exclude each other;
        /// chkSymboAutoSubiekt_CheckedChanged mirrors this handler.
        /// </summary>
        private void chkCompaanyShopId_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            // The Enabled guard matters when chkJednorazowy disables and clears both boxes. Each
            // handler then sees a disabled sender and skips, so neither box enables the other
            // again.
            if (chk.Enabled)
            {
                if (chk.Checked)
                {
                    chkSymboAutoSubiekt.Enabled = false;
                    chkSymboAutoSubiekt.Checked = false;
                }
                else
                {
                    chkSymboAutoSubiekt.Enabled = true;
                }
            }
        }

        private void chkSymboAutoSubiekt_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            if (chk.Enabled)
            {
                if (chk.Checked)
                {
                    chkCompaanyShopId.Enabled = false;
                    chkCompaanyShopId.Checked = false;
                }
                else
                {
                    chkCompaanyShopId.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Checking this disables and clears the one-time service option. Unchecking it enables
        /// that option again.
        /// </summary>
        private void chkZestawJezeliNiema_CheckedChanged(object sender, EventArgs e)
        {
            RadCheckBox chk = (RadCheckBox)sender;
            if (chk.Enabled)
            {
                // Disabling comes before clearing on purpose. When the service box's handler runs,
                // it sees that the box is disabled and skips, so it does not uncheck this box
                // again.
                chkUslugaJednorazowa.Enabled = !chk.Checked;
                if (chk.Checked)
                {
                        chkUslugaJednorazowa.Checked = false;
                }
            }
        }

    }
}
