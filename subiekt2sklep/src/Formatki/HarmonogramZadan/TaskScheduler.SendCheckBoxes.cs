/*
 * Keeps the scheduler form's option checkboxes consistent and fills in a few dependent fields. For
 * each group of alternatives (the invoice-sending modes, the parcel targets and the marketplace
 * actions), ticking one box clears and disables its siblings. Unticking it re-enables them, still
 * cleared, so the user starts again from an empty choice. The Allegro invoice option also locks
 * cbSendInvoicesFromSubiekt. Other handlers fill the Windows user box from the running account and
 * switch the extra task settings group on and off. GetConfigShopName reads a shop name by id
 * through the ralrotro context.
 */
using valroDex;
using Microsoft.Win32.TaskScheduler;
using subiekt2sklep.model;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.HarmonogramZadan
{
    public partial class TaskScheduler : RadForm
    {
        /// <summary>
        /// Ticking the invoice-only option clears and disables the receipt option, both e-mail
        /// options and the Allegro option. Unticking re-enables all four but leaves them cleared.
        /// </summary>
        private void cbSendInvoicesFromSubiektOnlyInvoice_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSendInvoicesFromSubiektOnlyInvoice.Checked)
            {
                //Blokada podrzednych checkboxów
                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = false;
                // While one option is ticked its siblings are disabled, so they are normally
                // already clear when these assignments run.
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;

                cbSendInvoicesFromSubiektToAllegro.Enabled = false;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
            else
            {
                // Checked is forced false as well as Enabled true, so no option chosen earlier
                // reappears selected once the block is lifted.
                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = true;
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = true;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = true;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;

                cbSendInvoicesFromSubiektToAllegro.Enabled = true;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
        }

        /// <summary>
        /// Same pattern as the invoice-only handler, with the invoice-only box now among the
        /// siblings it locks. Together these handlers treat the five invoice options as one
        /// exclusive set.
        /// </summary>
        private void cbSendInvoicesFromSubiektOnlyReceipt_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSendInvoicesFromSubiektOnlyReceipt.Checked)
            {
                //Blokada podrzednych checkboxów
                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;

                cbSendInvoicesFromSubiektToAllegro.Enabled = false;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
            else
            {
                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = true;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = true;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = true;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;

                cbSendInvoicesFromSubiektToAllegro.Enabled = true;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
        }

        /// <summary>
        /// Same exclusive-set pattern for the invoice e-mail option: ticking it locks the receipt
        /// e-mail, receipt, invoice-only and Allegro options.
        /// </summary>
        private void cbSendInvoicesFromSubiektOnlyInvoiceEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked)
            {
                //Blokada podrzednych checkboxów
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;

                cbSendInvoicesFromSubiektToAllegro.Enabled = false;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
            else
            {
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = true;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = true;
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = true;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;

                cbSendInvoicesFromSubiektToAllegro.Enabled = true;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
        }

        /// <summary>
        /// Same pattern for the receipt e-mail option, with the invoice e-mail box among the locked
        /// siblings.
        /// </summary>
        private void cbSendInvoicesFromSubiektOnlyReceiptEmail_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked)
            {
                //Blokada podrzednych checkboxów
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;

                cbSendInvoicesFromSubiektToAllegro.Enabled = false;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
            else
            {
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = true;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = true;
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = true;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;

                cbSendInvoicesFromSubiektToAllegro.Enabled = true;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
            }
        }

        /// <summary>
        /// Differs from the other four invoice handlers. It also clears and locks
        /// cbSendInvoicesFromSubiekt, and in both branches it leaves the four sub-options disabled.
        /// </summary>
        private void cbSendInvoicesFromSubiektToAllegro_CheckedChanged(object sender, EventArgs e)
        {
            if (cbSendInvoicesFromSubiektToAllegro.Checked)
            {
                //Blokada podrzednych checkboxów
                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;

                // The Allegro box is kept enabled so the user can untick it again. The assignments
                // match its current state here and change nothing.
                cbSendInvoicesFromSubiektToAllegro.Enabled = true;
                cbSendInvoicesFromSubiektToAllegro.Checked = true;
                // While Allegro is ticked, cbSendInvoicesFromSubiekt is cleared and locked, so the
                // two invoice paths can't both be selected.
                cbSendInvoicesFromSubiekt.Enabled = false;
                cbSendInvoicesFromSubiekt.Checked = false;
            }
            else
            {
                //Blokada podrzednych checkboxów
                cbSendInvoicesFromSubiektOnlyInvoice.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoice.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceipt.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceipt.Checked = false;

                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyInvoiceEmail.Checked = false;

                cbSendInvoicesFromSubiektOnlyReceiptEmail.Enabled = false;
                cbSendInvoicesFromSubiektOnlyReceiptEmail.Checked = false;

                // Unlike the unticked branch of the other four handlers, the four sub-options
                // above stay disabled. Only the Allegro box and cbSendInvoicesFromSubiekt become
                // selectable again.
                cbSendInvoicesFromSubiektToAllegro.Enabled = true;
                cbSendInvoicesFromSubiektToAllegro.Checked = false;
                cbSendInvoicesFromSubiekt.Enabled = true;
                cbSendInvoicesFromSubiekt.Checked = false;
            }
        }

        /// <summary>
        /// The shop and Allegro parcel targets exclude each other. Ticking one clears and disables
        /// the other, and unticking re-enables it, cleared.
        /// </summary>
        private void cBSendParcelsToShop_CheckedChanged(object sender, EventArgs e)
        {
            if (cBSendParcelsToShop.Checked)
            {
                cBSendParcelsToAllegro.Enabled = false;
                cBSendParcelsToAllegro.Checked = false;
            }
            else
            {
                cBSendParcelsToAllegro.Enabled = true;
                cBSendParcelsToAllegro.Checked = false;

                // The box is already unticked in this branch, so this assignment leaves its state
                // unchanged.
                cBSendParcelsToShop.Checked = false;
            }
        }

        /// <summary>
        /// Mirror of the shop parcel handler with the roles swapped.
        /// </summary>
        private void cBSendParcelsToAllegro_CheckedChanged(object sender, EventArgs e)
        {
            if (cBSendParcelsToAllegro.Checked)
            {
                cBSendParcelsToShop.Enabled = false;
                cBSendParcelsToShop.Checked = false;
            }
            else
            {
                cBSendParcelsToShop.Enabled = true;
                cBSendParcelsToShop.Checked = false;

                cBSendParcelsToAllegro.Checked = false;
            }
        }

        /// <summary>
        /// The three marketplace actions form one exclusive set. Downloading orders clears and
        /// locks both sending options, and unticking restores all three as enabled and cleared.
        /// </summary>
        private void cBMarketPlaceDownloadOrders_CheckedChanged(object sender, EventArgs e)
        {
            if (cBMarketPlaceDownloadOrders.Checked)
            {
                // Setting the box's own Checked to the value it already has changes nothing. Only
                // the two siblings are altered here.
                cBMarketPlaceDownloadOrders.Checked = true;
                cBMarketPlaceDownloadOrders.Enabled = true;
                cbMarketPlaceSendInvoicesFromSubiekt.Checked = false;
                cbMarketPlaceSendInvoicesFromSubiekt.Enabled = false;
                cBMarketPlaceSendParcelsFromSubiekt.Checked = false;
                cBMarketPlaceSendParcelsFromSubiekt.Enabled = false;
            }
            else
            {
                cBMarketPlaceDownloadOrders.Checked = false;
                cBMarketPlaceDownloadOrders.Enabled = true;
                cbMarketPlaceSendInvoicesFromSubiekt.Enabled = true;
                cbMarketPlaceSendInvoicesFromSubiekt.Checked = false;
                cBMarketPlaceSendParcelsFromSubiekt.Enabled = true;
                cBMarketPlaceSendParcelsFromSubiekt.Checked = false;
            }

        }

        /// <summary>
        /// Same exclusive set, seen from the invoice-sending option: it locks order download and
        /// parcel sending while ticked.
        /// </summary>
        private void cbMarketPlaceSendInvoicesFromSubiekt_CheckedChanged(object sender, EventArgs e)
        {
            if (cbMarketPlaceSendInvoicesFromSubiekt.Checked)
            {
                cBMarketPlaceDownloadOrders.Checked = false;
                cBMarketPlaceDownloadOrders.Enabled = false;
                cbMarketPlaceSendInvoicesFromSubiekt.Checked = true;
                cbMarketPlaceSendInvoicesFromSubiekt.Enabled = true;
                cBMarketPlaceSendParcelsFromSubiekt.Checked = false;
                cBMarketPlaceSendParcelsFromSubiekt.Enabled = false;
            }
            else
            {
                cBMarketPlaceDownloadOrders.Checked = false;
                cBMarketPlaceDownloadOrders.Enabled = true;
                cbMarketPlaceSendInvoicesFromSubiekt.Checked = false;
                cbMarketPlaceSendInvoicesFromSubiekt.Enabled = true;
                cBMarketPlaceSendParcelsFromSubiekt.Checked = false;
                cBMarketPlaceSendParcelsFromSubiekt.Enabled = true;
            }
        }

        /// <summary>
        /// Same exclusive set, seen from the parcel-sending option: it locks order download and
        /// invoice sending while ticked.
        /// </summary>
        private void cBMarketPlaceSendParcelsFromSubiekt_CheckedChanged(object sender, EventArgs e)
        {
            if (cBMarketPlaceSendParcelsFromSubiekt.Checked)
            {
                cBMarketPlaceDownloadOrders.Checked = false;
                cBMarketPlaceDownloadOrders.Enabled = false;
                cbMarketPlaceSendInvoicesFromSubiekt.Checked = false;
                cbMarketPlaceSendInvoicesFromSubiekt.Enabled = false;
                cBMarketPlaceSendParcelsFromSubiekt.Checked = true;
                cBMarketPlaceSendParcelsFromSubiekt.Enabled = true;
            }
            else
            {
                cBMarketPlaceDownloadOrders.Checked = false;
                cBMarketPlaceDownloadOrders.Enabled = true;
                cbMarketPlaceSendInvoicesFromSubiekt.Checked = false;
                cbMarketPlaceSendInvoicesFromSubiekt.Enabled = true;
                cBMarketPlaceSendParcelsFromSubiekt.Checked = false;
                cBMarketPlaceSendParcelsFromSubiekt.Enabled = true;
            }
        }

        /// <summary>
        /// The sender must be a System.Windows.Forms.CheckBox; any other control type makes this
        /// cast throw InvalidCastException.
        /// </summary>
        private void cBGetWindowsUser_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Checked)
            {
                tBUserWindows.Text = WindowsIdentity.GetCurrent().Name;
                tBUserWindows.ReadOnly = true;
            }
            else
            {
                tBUserWindows.ReadOnly = false;
                // Unticking clears the name rather than keeping the detected one, and reopens the
                // box so an account can be typed in.
                tBUserWindows.Text = string.Empty;
            }
        }

        /// <summary>
        /// The additional settings group is enabled exactly while this box is ticked. Disabling a
        /// container also makes the controls inside it unusable.
        /// </summary>
        private void cBAddTaskSchedulerAdditionalSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (cBAddTaskSchedulerAdditionalSettings.Checked)
            {
                gBTaskSchedulerSettings.Enabled = true;
            }
            else
            {
                gBTaskSchedulerSettings.Enabled = false;
            }
        }

        /// <summary>
        /// Looks up the shop row whose s_Id equals idUstawienia and returns its s_Nazwa. When no
        /// row matches, it returns the empty string it starts with.
        /// </summary>
        private string GetConfigShopName(int idUstawienia)
        {
            string NazwaSklepu = string.Empty;

            // A new ralrotro context is opened with connStrEmo just for this lookup and disposed
            // at the end of the block. The query therefore has to finish inside it.
            using (var eFBM = new ralrotro(connStrEmo))
            {
                // FirstOrDefault executes the query and yields null when no row has this id. If
                // several rows share the id, only the first one returned is used.
                var sklepy = (from s in eFBM.sklepy
                             where s.s_Id == idUstawienia
                             select s).FirstOrDefault();

                // Without this check, a missing id would throw NullReferenceException instead of
                // returning the empty default.
                if (sklepy != null)
                {
                    NazwaSklepu = sklepy.s_Nazwa;
                }
            }

            return NazwaSklepu;
        }
    }
}
