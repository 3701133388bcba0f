/*
 * Keeps the scheduler form's option checkboxes consistent through their CheckedChanged handlers:
 * ticking one option of a mutually exclusive group disables and clears its rivals, and unticking
 * it enables them again, often clearing the whole group. The groups are the order download and
 * update modes, the three order-update filters, the two "only modified" filters, the nine
 * cbAllegro/cBAllegro actions, client export versus import, and the invoice-sending options. The
 * only state besides the controls is OpcjeAktualizacji, which the update-options handler fills
 * from a modal dialog. Most handlers assign Checked on other boxes, which can raise those boxes'
 * own CheckedChanged handlers, so the order of assignments shapes the final state.
 */
using System;

namespace subiekt2sklep.Formatki.HarmonogramZadan
{
    public partial class TaskScheduler : Telerik.WinControls.UI.RadForm
    {
        #region Controls

        #region CheckBox CheckedChanged
        /// <summary>
        /// Sprawdza, wartosc zaznaczenia pola cBUpdateOrderStatusByFlags.
        /// W zależności od wyniku wyłącza lub włącza chceckboxy dotyczące zamówień.
        /// </summary>
        private void cBUpdateOrderStatusByFlags_CheckedChanged(object sender, EventArgs e)
        {
            // Order-status-by-flags is one of six order modes (with cBOrdersStatus,
            // cBUpdateOrders, cBDownloadOrders, cBDownloadOrdersAllegro and
            // cBDownloadOrdersAllegrByUpdate); ticking it locks the other five. Unlike the other
            // mode handlers, this one leaves cBUpdateFullWithoutImage untouched in both branches.
            if (Convert.ToBoolean(cBUpdateOrderStatusByFlags.Checked))
            {
                // Each rival is both disabled and cleared, so a mode ticked earlier cannot stay
                // active. Clearing a box that was ticked can run that box's own handler, whose
                // unticked branch re-enables its rivals.
                cBOrdersStatus.Enabled = false;
                cBOrdersStatus.Checked = false;
                cBUpdateOrders.Checked = false;
                cBUpdateOrders.Enabled = false;
                cBDownloadOrders.Enabled = false;
                cBDownloadOrders.Checked = false;
                cBDownloadOrdersAllegro.Enabled = false;
                cBDownloadOrdersAllegro.Checked = false;
                cBDownloadOrdersAllegrByUpdate.Enabled = false;
                cBDownloadOrdersAllegrByUpdate.Checked = false;
            }
            else
            {
                // Unticking only re-enables the rivals and does not tick any of them, so with no
                // mode chosen the user can pick any of the six again.
                cBOrdersStatus.Enabled = true;
                cBUpdateOrders.Enabled = true;
                cBDownloadOrders.Enabled = true;
                cBDownloadOrdersAllegro.Enabled = true;
                cBDownloadOrdersAllegrByUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// Sprawdza, wartosc zaznaczenia pola cBOnlyModifiedByDate.
        /// W zależności od wyniku wyłącza lub włącza chceckboxy.
        /// </summary>
        private void cBOnlyModifiedByDate_CheckedChanged(object sender, EventArgs e)
        {
            // The two "only modified" filters exclude each other: ticking the by-date variant
            // disables and clears the plain one. For example, ticking cBOnlyModifiedByDate while
            // cBOnlyModified is ticked clears cBOnlyModified, whose handler then enables
            // cBOnlyModifiedByDate again, but that box stays ticked.
            if (Convert.ToBoolean(cBOnlyModifiedByDate.Checked))
            {
                cBOnlyModified.Enabled = false;
                cBOnlyModified.Checked = false;
            }
            else
            {
                cBOnlyModified.Enabled = true;
            }
        }

        /// <summary>
        /// Sprawdza, wartosc zaznaczenia pola cBOnlyModified.
        /// W zależności od wyniku wyłącza lub włącza chceckboxy.
        /// </summary>
        private void cBOnlyModified_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the by-date handler. Each handler only re-enables the partner when its own
            // box is unticked, so exactly one filter, or neither, can be active.
            if (Convert.ToBoolean(cBOnlyModified.Checked))
            {
                cBOnlyModifiedByDate.Enabled = false;
                cBOnlyModifiedByDate.Checked = false;
            }
            else
            {
                cBOnlyModifiedByDate.Enabled = true;
            }
        }

        /// <summary>
        /// Sprawdza, wartosc zaznaczenia pola rBUpdateFast.
        /// W zależności od wyniku wyłącza lub włącza chceckboxy.
        /// </summary>
        private void rBUpdateFast_CheckedChanged(object sender, EventArgs e)
        {
            // A radio button raises CheckedChanged both when it becomes selected and when another
            // radio takes the selection, so both branches run during normal use. While fast update
            // is selected, the "full without images" and "only new products" options are
            // unavailable.
            if (Convert.ToBoolean(rBUpdateFast.IsChecked))
            {
                cBUpdateFullWithoutImage.Enabled = false;
                cBUpdateFullWithoutImage.Checked = false;
                cBAddOnlyNewProducts.Enabled = false;
                cBAddOnlyNewProducts.Checked = false;
            }
            else
            {
                cBUpdateFullWithoutImage.Enabled = true;
                cBAddOnlyNewProducts.Enabled = true;
                // On leaving fast mode, cBAddOnlyNewProducts is re-enabled but cleared, while
                // cBUpdateFullWithoutImage is only re-enabled and keeps its checked state, which
                // was already cleared when fast mode was entered.
                cBAddOnlyNewProducts.Checked = false;
            }
        }

        /// <summary>
        /// Shared handler for the update-options boxes; it reads the triggering box from sender
        /// rather than a named control, so any CheckBox can be wired to it. Ticking a box opens the
        /// options dialog for the selected update method, and unticking does nothing, so
        /// OpcjeAktualizacji keeps its last value.
        /// </summary>
        private void cBOpcjeAktualizacji_CheckedChanged(object sender, EventArgs e)
        {
            // Direct cast: a sender that is not a System.Windows.Forms.CheckBox throws
            // InvalidCastException here.
            System.Windows.Forms.CheckBox chb = (System.Windows.Forms.CheckBox)sender;

            // With no update method selected, nothing happens even when the box is ticked, so no
            // dialog opens and OpcjeAktualizacji is left unchanged.
            if (Convert.ToBoolean(rBUpdateFull.IsChecked) || Convert.ToBoolean(rBUpdateFast.IsChecked) || Convert.ToBoolean(rBUpdateIncremential.IsChecked))
            {
                // Method code passed to the dialog: full is 1, fast is 2, incremental is 3. The
                // checks run in that order, so if several radios reported checked the last match
                // would win. For example, fast selected gives 2.
                int metoda_aktualizacji = 0;
                if (chb.Checked)
                {
                    if (Convert.ToBoolean(rBUpdateFull.IsChecked))
                        metoda_aktualizacji = 1;

                    if (Convert.ToBoolean(rBUpdateFast.IsChecked))
                        metoda_aktualizacji = 2;

                    if (Convert.ToBoolean(rBUpdateIncremential.IsChecked))
                        metoda_aktualizacji = 3;

                    // A new dialog is created each time and starts with an empty options string,
                    // so earlier options are not fed back into it.
                    Harmonogram.TaskScheduler_OpcjeAktualizacji opcje = new Harmonogram.TaskScheduler_OpcjeAktualizacji();
                    opcje.MetodaAktualizacji = metoda_aktualizacji;
                    opcje.OpcjeAktualizacji = String.Empty;
                    // ShowDialog is modal and blocks this handler until the dialog closes. Its
                    // DialogResult is ignored, so the value read next is taken whether the user
                    // confirmed or cancelled.
                    opcje.ShowDialog();
                    // The form stores the options string the dialog holds after closing. For
                    // example, if the dialog left it unchanged, OpcjeAktualizacji becomes
                    // String.Empty.
                    OpcjeAktualizacji = opcje.OpcjeAktualizacji;
                }
            }
        }

        /// <summary>
        /// Ustawiania zaznaczenia cBDownloadOrders.
        /// </summary>
        private void cBDownloadOrders_CheckedChanged(object sender, EventArgs e)
        {
            // Downloading orders excludes every other order mode and cBUpdateFullWithoutImage. It
            // also disables the gBUpdateOrders group box, which only the update-orders mode uses.
            if (cBDownloadOrders.Checked)
            {
                cBUpdateFullWithoutImage.Enabled = false;
                cBUpdateFullWithoutImage.Checked = false;
                cBUpdateOrders.Enabled = false;
                cBUpdateOrders.Checked = false;
                cBOrdersStatus.Enabled = false;
                cBOrdersStatus.Checked = false;
                cBUpdateOrderStatusByFlags.Enabled = false;
                cBUpdateOrderStatusByFlags.Checked = false;
                cBDownloadOrdersAllegrByUpdate.Enabled = false;
                cBDownloadOrdersAllegrByUpdate.Checked = false;
                cBDownloadOrdersAllegro.Enabled = false;
                cBDownloadOrdersAllegro.Checked = false;
                // The "without payment transaction" option stays available in this mode but is
                // reset to unticked each time the mode changes.
                cBDownloadOrdersWithoutPaymentTransaction.Enabled = true;
                cBDownloadOrdersWithoutPaymentTransaction.Checked = false;
                // Disabling the group box disables the order-update filter boxes it contains as
                // well, without changing their checked state.
                gBUpdateOrders.Enabled = false;
            }
            else
            {
                // Unticking restores every rival and re-enables gBUpdateOrders. The rivals stay
                // unticked, and cBDownloadOrdersWithoutPaymentTransaction is cleared again.
                cBUpdateFullWithoutImage.Enabled = true;
                cBUpdateOrders.Enabled = true;
                cBOrdersStatus.Enabled = true;
                cBUpdateOrderStatusByFlags.Enabled = true;
                cBDownloadOrdersAllegrByUpdate.Enabled = true;
                cBDownloadOrdersAllegro.Enabled = true;
                cBDownloadOrdersWithoutPaymentTransaction.Enabled = true;
                cBDownloadOrdersWithoutPaymentTransaction.Checked = false;
                gBUpdateOrders.Enabled = true;
            }
        }

        /// <summary>
        /// Ustawiania zaznaczenia cBUpdateOrders.
        /// </summary>
        private void cBUpdateOrders_CheckedChanged(object sender, EventArgs e)
        {
            // Updating orders is the counterpart of downloading them: it locks the other order
            // modes but enables gBUpdateOrders, so the package/flag/payment filters inside it can
            // be chosen only in this mode.
            if (cBUpdateOrders.Checked)
            {
                cBUpdateFullWithoutImage.Enabled = false;
                cBUpdateFullWithoutImage.Checked = false;
                cBDownloadOrders.Enabled = false;
                cBDownloadOrders.Checked = false;
                cBOrdersStatus.Enabled = false;
                cBOrdersStatus.Checked = false;
                cBUpdateOrderStatusByFlags.Enabled = false;
                cBUpdateOrderStatusByFlags.Checked = false;
                cBDownloadOrdersAllegrByUpdate.Enabled = false;
                cBDownloadOrdersAllegrByUpdate.Checked = false;
                cBDownloadOrdersAllegro.Enabled = false;
                cBDownloadOrdersAllegro.Checked = false;
                cBDownloadOrdersWithoutPaymentTransaction.Enabled = true;
                cBDownloadOrdersWithoutPaymentTransaction.Checked = false;
                // gBUpdateOrders is driven in opposite directions by the two handlers. It is
                // enabled when update-orders is ticked or download-orders is unticked, and
                // disabled in the other two cases, so the last of these events decides its state.
                gBUpdateOrders.Enabled = true;
            }
            else
            {
                cBUpdateFullWithoutImage.Enabled = true;
                cBDownloadOrders.Enabled = true;
                cBOrdersStatus.Enabled = true;
                cBUpdateOrderStatusByFlags.Enabled = true;
                cBDownloadOrdersAllegrByUpdate.Enabled = true;
                cBDownloadOrdersAllegro.Enabled = true;
                cBDownloadOrdersWithoutPaymentTransaction.Enabled = true;
                cBDownloadOrdersWithoutPaymentTransaction.Checked = false;
                // Leaving update mode disables the filter group again, while the filters keep
                // whatever checked state they had.
                gBUpdateOrders.Enabled = false;
            }
        }

        /// <summary>
        /// Zmiana zaznaczenia cBUpdateOrdersOnlyPackage.
        /// </summary>
        private void cBUpdateOrdersOnlyPackage_CheckedChanged(object sender, EventArgs e)
        {
            // The three order-update filters (only package, only flag, only payment) exclude each
            // other. Ticking one disables and clears the other two.
            if (cBUpdateOrdersOnlyPackage.Checked)
            {
                // The ticked box stays enabled explicitly so that it can be unticked to release
                // the group.
                cBUpdateOrdersOnlyPackage.Enabled = true;

                cBUpdateOrdersOnlyFlag.Enabled = false;
                cBUpdateOrdersOnlyFlag.Checked = false;
                cBUpdateOrdersOnlyPayment.Enabled = false;
                cBUpdateOrdersOnlyPayment.Checked = false;
            }
            else
            {
                // Unticking any filter resets all three to enabled and unticked, including the box
                // being handled. Its Checked is already false here, so the assignment keeps that
                // state.
                cBUpdateOrdersOnlyPackage.Enabled = true;
                cBUpdateOrdersOnlyPackage.Checked = false;
                cBUpdateOrdersOnlyFlag.Enabled = true;
                cBUpdateOrdersOnlyFlag.Checked = false;
                cBUpdateOrdersOnlyPayment.Enabled = true;
                cBUpdateOrdersOnlyPayment.Checked = false;
            }
        }

        /// <summary>
        /// Zmiana zaznaczenia cBUpdateOrdersOnlyFlag.
        /// </summary>
        private void cBUpdateOrdersOnlyFlag_CheckedChanged(object sender, EventArgs e)
        {
            // Same three-way exclusion as the package filter, with only-flag as the kept box.
            // Unticking it restores all three.
            if (cBUpdateOrdersOnlyFlag.Checked)
            {
                cBUpdateOrdersOnlyFlag.Enabled = true;

                cBUpdateOrdersOnlyPackage.Enabled = false;
                cBUpdateOrdersOnlyPackage.Checked = false;
                cBUpdateOrdersOnlyPayment.Enabled = false;
                cBUpdateOrdersOnlyPayment.Checked = false;
            }
            else
            {
                cBUpdateOrdersOnlyPackage.Enabled = true;
                cBUpdateOrdersOnlyPackage.Checked = false;
                cBUpdateOrdersOnlyFlag.Enabled = true;
                cBUpdateOrdersOnlyFlag.Checked = false;
                cBUpdateOrdersOnlyPayment.Enabled = true;
                cBUpdateOrdersOnlyPayment.Checked = false;
            }
        }

        /// <summary>
        /// Zmiana zaznaczenia cBUpdateOrdersOnlyPayment.
        /// </summary>
        private void cBUpdateOrdersOnlyPayment_CheckedChanged(object sender, EventArgs e)
        {
            // Same three-way exclusion, with only-payment as the kept box.
            if (cBUpdateOrdersOnlyPayment.Checked)
            {
                cBUpdateOrdersOnlyPayment.Enabled = true;

                cBUpdateOrdersOnlyPackage.Enabled = false;
                cBUpdateOrdersOnlyPackage.Checked = false;
                cBUpdateOrdersOnlyFlag.Enabled = false;
                cBUpdateOrdersOnlyFlag.Checked = false;
            }
            else
            {
                cBUpdateOrdersOnlyPackage.Enabled = true;
                cBUpdateOrdersOnlyPackage.Checked = false;
                cBUpdateOrdersOnlyFlag.Enabled = true;
                cBUpdateOrdersOnlyFlag.Checked = false;
                cBUpdateOrdersOnlyPayment.Enabled = true;
                cBUpdateOrdersOnlyPayment.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania zaznaczenia cBDownloadOrdersAllegrByUpdate.
        /// </summary>
        private void cBDownloadOrdersAllegrByUpdate_CheckedChanged(object sender, EventArgs e)
        {
            // Downloading Allegro orders through update excludes the other order modes and
            // cBUpdateFullWithoutImage. It does not touch gBUpdateOrders or the without-payment
            // option.
            if (cBDownloadOrdersAllegrByUpdate.Checked)
            {
                cBUpdateFullWithoutImage.Enabled = false;
                cBUpdateFullWithoutImage.Checked = false;
                cBDownloadOrders.Enabled = false;
                cBDownloadOrders.Checked = false;
                cBOrdersStatus.Enabled = false;
                cBOrdersStatus.Checked = false;
                cBUpdateOrders.Enabled = false;
                cBUpdateOrders.Checked = false;
                cBDownloadOrdersAllegro.Enabled = false;
                cBDownloadOrdersAllegro.Checked = false;
                cBUpdateOrderStatusByFlags.Enabled = false;
                cBUpdateOrderStatusByFlags.Checked = false;
            }
            else
            {
                // Unticking re-enables the rivals without ticking any of them.
                cBUpdateFullWithoutImage.Enabled = true;
                cBDownloadOrders.Enabled = true;
                cBOrdersStatus.Enabled = true;
                cBUpdateOrders.Enabled = true;
                cBDownloadOrdersAllegro.Enabled = true;
                cBUpdateOrderStatusByFlags.Enabled = true;
            }
        }

        /// <summary>
        /// Ustawiania zaznaczenia cBDownloadOrdersAllegro.
        /// </summary>
        private void cBDownloadOrdersAllegro_CheckedChanged(object sender, EventArgs e)
        {
            // Same exclusion as the by-update variant, with the two Allegro download modes ruling
            // each other out.
            if (cBDownloadOrdersAllegro.Checked)
            {
                cBUpdateFullWithoutImage.Enabled = false;
                cBUpdateFullWithoutImage.Checked = false;
                cBDownloadOrders.Enabled = false;
                cBDownloadOrders.Checked = false;
                cBOrdersStatus.Enabled = false;
                cBOrdersStatus.Checked = false;
                cBUpdateOrders.Enabled = false;
                cBUpdateOrders.Checked = false;
                cBDownloadOrdersAllegrByUpdate.Enabled = false;
                cBDownloadOrdersAllegrByUpdate.Checked = false;
                cBUpdateOrderStatusByFlags.Enabled = false;
                cBUpdateOrderStatusByFlags.Checked = false;
            }
            else
            {
                cBUpdateFullWithoutImage.Enabled = true;
                cBDownloadOrders.Enabled = true;
                cBOrdersStatus.Enabled = true;
                cBUpdateOrders.Enabled = true;
                cBDownloadOrdersAllegrByUpdate.Enabled = true;
                cBUpdateOrderStatusByFlags.Enabled = true;
            }
        }

        /// <summary>
        /// Ustawiania stanów na Allegro.
        /// </summary>
        private void cBAllegroStany_CheckedChanged(object sender, EventArgs e)
        {
            // The nine Allegro actions form one exclusive group, with one exception: the "only
            // differences" box (cbAllegroTylkoRoznica) can be combined with stock (cBAllegroStany)
            // or prices (cbAllegroCeny). Ticking stock disables the other seven actions and clears
            // their checks.
            if (cBAllegroStany.Checked)
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = false;
                cBAllegroOferta.Enabled = false;
                cbAllegroPrzyrostowa.Enabled = false;
                cbAllegroPorownywanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = false;
                cbAllegroSprawdzanieAukcji.Enabled = false;
                cbAllegroParowanie.Enabled = false;
                // cbAllegroTylkoRoznica stays enabled and is not cleared here, so "stock" plus
                // "only differences" is a valid pair.
                cbAllegroTylkoRoznica.Enabled = true;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
            }
            else
            {
                // Unticking any Allegro action resets the whole group: all nine boxes become
                // enabled and unticked, including cbAllegroTylkoRoznica. For example, with stock
                // and only-differences both ticked, unticking stock also clears only-differences.
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                // The box being handled is already unticked, so this assignment keeps that state.
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania cen na Allegro.
        /// </summary>
        private void cbAllegroCeny_CheckedChanged(object sender, EventArgs e)
        {
            // Prices behaves like stock: it locks the other actions, keeps cbAllegroTylkoRoznica
            // enabled and leaves its check state alone. It also clears cBAllegroStany, so stock
            // and prices cannot be ticked together.
            if (cbAllegroCeny.Checked)
            {
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = false;
                cbAllegroPrzyrostowa.Enabled = false;
                cBAllegroStany.Enabled = false;
                cbAllegroPorownywanie.Enabled = false;
                cbAllegroParowanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = false;
                cbAllegroSprawdzanieAukcji.Enabled = false;
                cbAllegroTylkoRoznica.Enabled = true;
                cBAllegroStany.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
            }
            else
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania oferty na Allegro.
        /// </summary>
        private void cBAllegroOferta_CheckedChanged(object sender, EventArgs e)
        {
            // The offer action allows no companion: unlike stock and prices, it also disables and
            // clears cbAllegroTylkoRoznica.
            if (cBAllegroOferta.Checked)
            {
                cbAllegroCeny.Enabled = false;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = false;
                cBAllegroStany.Enabled = false;
                cbAllegroPorownywanie.Enabled = false;
                cbAllegroParowanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = false;
                cbAllegroSprawdzanieAukcji.Enabled = false;
                // Disabling cbAllegroTylkoRoznica here is the difference from the stock and prices
                // handlers.
                cbAllegroTylkoRoznica.Enabled = false;
                cbAllegroCeny.Checked = false;
                cBAllegroStany.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
            else
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania oferty przyrostowej na Allegro.
        /// </summary>
        private void cbAllegroPrzyrostowa_CheckedChanged(object sender, EventArgs e)
        {
            // The incremental action is exclusive in the same way as the offer action, including
            // cbAllegroTylkoRoznica.
            if (cbAllegroPrzyrostowa.Checked)
            {
                cBAllegroStany.Enabled = false;
                cbAllegroCeny.Enabled = false;
                cBAllegroOferta.Enabled = false;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = false;
                cbAllegroParowanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = false;
                cbAllegroSprawdzanieAukcji.Enabled = false;
                cbAllegroTylkoRoznica.Enabled = false;

                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cBAllegroStany.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
            else
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania porównywania ceny na Allegro.
        /// </summary>
        private void cbAllegroPorownywanie_CheckedChanged(object sender, EventArgs e)
        {
            // The comparison action is fully exclusive. It also disables cbAllegroTylkoRoznica.
            if (cbAllegroPorownywanie.Checked)
            {
                cBAllegroStany.Enabled = false;
                cbAllegroCeny.Enabled = false;
                cBAllegroOferta.Enabled = false;
                cbAllegroPrzyrostowa.Enabled = false;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = false;
                cbAllegroSprawdzanieAukcji.Enabled = false;
                cbAllegroTylkoRoznica.Enabled = false;

                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                // Sets the box being handled back to ticked after its rivals are cleared, so it
                // stays ticked even if a rival's handler, run by the assignments above, reset the
                // group.
                cbAllegroPorownywanie.Checked = true;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
            else
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania wznawiania ofert na Allegro.
        /// </summary>
        private void cbAllegroWznawianieOferty_CheckedChanged(object sender, EventArgs e)
        {
            // Offer renewal is fully exclusive, using the same pattern as comparison.
            if (cbAllegroWznawianieOferty.Checked)
            {
                cBAllegroStany.Enabled = false;
                cbAllegroCeny.Enabled = false;
                cBAllegroOferta.Enabled = false;
                cbAllegroPrzyrostowa.Enabled = false;
                cbAllegroPorownywanie.Enabled = false;
                cbAllegroParowanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = false;
                cbAllegroTylkoRoznica.Enabled = false;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                // Ticks the box being handled again last, for the same reason as in the comparison
                // handler: a rival's handler may have cleared the group.
                cbAllegroWznawianieOferty.Checked = true;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
            else
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania sprawdzania aukcji na Allegro.
        /// </summary>
        private void cbAllegroSprawdzanieAukcji_CheckedChanged(object sender, EventArgs e)
        {
            // Auction checking is fully exclusive, using the same pattern as comparison and
            // renewal.
            if (cbAllegroSprawdzanieAukcji.Checked)
            {
                cBAllegroStany.Enabled = false;
                cbAllegroCeny.Enabled = false;
                cBAllegroOferta.Enabled = false;
                cbAllegroPrzyrostowa.Enabled = false;
                cbAllegroPorownywanie.Enabled = false;
                cbAllegroParowanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = false;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = false;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                // Keeps this action ticked after the rivals are cleared.
                cbAllegroSprawdzanieAukcji.Checked = true;
                cbAllegroTylkoRoznica.Checked = false;
            }
            else
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania tylko aktualizacji różnic na Allegro.
        /// </summary>
        private void cbAllegroTylkoRoznica_CheckedChanged(object sender, EventArgs e)
        {
            // The reverse side of the exception: ticking "only differences" keeps stock and prices
            // enabled and leaves their check state as it was. The six actions that cannot be
            // combined with it are disabled and cleared.
            if (cbAllegroTylkoRoznica.Checked)
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = false;
                cbAllegroPrzyrostowa.Enabled = false;
                cbAllegroPorownywanie.Enabled = false;
                cbAllegroParowanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = false;
                cbAllegroSprawdzanieAukcji.Enabled = false;
                cbAllegroTylkoRoznica.Enabled = true;

                // cBAllegroStany and cbAllegroCeny are not in this clearing list, so a stock or
                // price action already ticked survives. For example, prices ticked and then
                // only-differences ticked leaves both ticked.
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = true;
            }
            else
            {
                // Unticking "only differences" resets the whole group, clearing stock and prices
                // as well, even when they were ticked before this box.
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroParowanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania "Parowanie" na Allegro.
        /// </summary>
        private void chkAllegroParowanie_CheckedChanged(object sender, EventArgs e)
        {
            // Pairing is fully exclusive, including cbAllegroTylkoRoznica. The handler's name
            // differs from the control it reads (cbAllegroParowanie), so it is linked by wiring,
            // not by name.
            if (cbAllegroParowanie.Checked)
            {
                cBAllegroStany.Enabled = false;
                cbAllegroCeny.Enabled = false;
                cBAllegroOferta.Enabled = false;
                cbAllegroPrzyrostowa.Enabled = false;
                cbAllegroPorownywanie.Enabled = false;
                cbAllegroWznawianieOferty.Enabled = false;
                cbAllegroSprawdzanieAukcji.Enabled = false;
                cbAllegroTylkoRoznica.Enabled = false;
                cbAllegroParowanie.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;

                // The pairing box is ticked again last, after all rivals have been cleared.
                cbAllegroParowanie.Checked = true;
            }
            else
            {
                cBAllegroStany.Enabled = true;
                cbAllegroCeny.Enabled = true;
                cBAllegroOferta.Enabled = true;
                cbAllegroPrzyrostowa.Enabled = true;
                cbAllegroPorownywanie.Enabled = true;
                cbAllegroWznawianieOferty.Enabled = true;
                cbAllegroSprawdzanieAukcji.Enabled = true;
                cbAllegroTylkoRoznica.Enabled = true;
                cbAllegroParowanie.Enabled = true;
                cBAllegroStany.Checked = false;
                cbAllegroCeny.Checked = false;
                cBAllegroOferta.Checked = false;
                cbAllegroPrzyrostowa.Checked = false;
                cbAllegroPorownywanie.Checked = false;
                cbAllegroWznawianieOferty.Checked = false;
                cbAllegroSprawdzanieAukcji.Checked = false;
                cbAllegroTylkoRoznica.Checked = false;

                cbAllegroParowanie.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania eksport klientów.
        /// </summary>
        private void cBKlientEksport_CheckedChanged(object sender, EventArgs e)
        {
            // Client export and import exclude each other: ticking export disables and clears
            // import.
            if (cBKlientEksport.Checked)
            {
                cBKlientImport.Enabled = false;
                cBKlientImport.Checked = false;
            }
            else
            {
                cBKlientImport.Enabled = true;
                cBKlientImport.Checked = false;
                // Unticking export re-enables import, leaves both unticked, and re-asserts
                // export's own unticked state.
                cBKlientEksport.Checked = false;
            }
        }

        /// <summary>
        /// Ustawiania import klientów.
        /// </summary>
        private void cBKlientImport_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the export handler, with import as the active box.
            if (cBKlientImport.Checked)
            {
                cBKlientEksport.Enabled = false;
                cBKlientEksport.Checked = false;
            }
            else
            {
                cBKlientEksport.Enabled = true;
                cBKlientEksport.Checked = false;
                cBKlientImport.Checked = false;
            }
        }

        /// <summary>
        /// Zmiana wartości pola cbSendInvoicesFromSubiekt.
        /// </summary>
        private void cbSendInvoicesFromSubiekt_CheckedChanged(object sender, EventArgs e)
        {
            // Sending invoices from Subiekt unlocks its four sub-options (invoice, receipt, and
            // their e-mail variants) and excludes the send-to-Allegro option. The sub-options are
            // only enabled here, not ticked.
            if (cbSendInvoicesFromSubiekt.Checked)
            {
                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = true;
                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = true;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = true;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = true;
                // The to-Allegro option is disabled and cleared while this option is on, so the
                // two sending modes never run together from this form.
                cbSendInvoicesFromSubiektToAllegro.Enabled = false;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
            else
            {
                // Unticking disables every sub-option and clears its check, so none of them stays
                // active without the parent.
                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;
                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;
                // The to-Allegro option becomes available again but starts unticked.
                cbSendInvoicesFromSubiektToAllegro.Enabled = true;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
        }
        #endregion

        #region Windows Controls
        #endregion
        #endregion
    }
}
