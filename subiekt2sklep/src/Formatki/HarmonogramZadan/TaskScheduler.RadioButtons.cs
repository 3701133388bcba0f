/*
 * Event handlers for a scheduling form that switch which configuration group box is active. Each
 * radio-button handler tests its button's IsChecked. When the button is selected, it enables its
 * own group box and passes most of the other boxes in xGroupBoxList to SetGroupBoxProperties with
 * false. It also hands a name-filtered part of xControlList to SetCheckboxProperties and draws a
 * thick green border on its box. When the button is deselected, it passes the whole xGroupBoxList
 * with true and puts back a thin border. Three checkbox handlers at the end enforce exclusions:
 * checking one box unchecks and disables the boxes that conflict with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.HarmonogramZadan
{
    public partial class TaskScheduler : RadForm
    {
        /// <summary>
        /// Runs on both transitions of rBProducts, and IsChecked picks the branch. The selected
        /// branch activates gBProductsConfiguration. The deselected branch reopens every group box
        /// and also clears the three update-mode radio buttons.
        /// </summary>
        private void rBProducts_CheckedChanged(object sender, EventArgs e)
        {
            if (rBProducts.IsChecked)
            {
                // The box's own Enabled is set directly because the filter below leaves it out of
                // the list passed to SetGroupBoxProperties, so that call never touches it.
                gBProductsConfiguration.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                // Four boxes are kept out of the false call: gBProductsConfiguration,
                // gBProductParameters, gBInvoiceOrReceipt and gBSendInvoicesFromSubiekt. For
                // example, if xGroupBoxList holds 12 boxes including all four, 8 are passed on.
                // The handlers for these same four boxes use this identical set.
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name &&
                                                             x.Name != gBSendInvoicesFromSubiekt.Name).ToList());
                // Only the filtered boxes are passed, with false. The active box and the three
                // others named above keep whatever state they had.
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                // Controls are excluded by comparing Name strings, not references, so a control is
                // skipped only if its Name equals one of these thirteen. Every radio handler in
                // this class repeats the same thirteen-name list, so a checkbox that must stay out
                // of SetCheckboxProperties has to be added to each copy.
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                // SetCheckboxProperties is called with only a list argument. The thirteen order,
                // invoice, review and packet checkboxes filtered out above are never passed to it
                // from here.
                SetCheckboxProperties(xControls);

                // The cast assumes the second child of the group box's content element is a
                // BorderPrimitive. With fewer than two children the indexer throws, and with
                // another element type the cast throws InvalidCastException. A change to the group
                // box template or theme can therefore break every handler that reaches this line.
                var border1 = ((BorderPrimitive)gBProductsConfiguration.GroupBoxElement.Content.Children[1]);
                // Width 4, OuterInnerBorders, solid gradient and green foreground mark the active
                // box. The else branch resets exactly these four properties.
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                // Deselection passes the whole list with true, including boxes another handler
                // passed with false. It does not rebuild any per-box state from before the
                // selection.
                SetGroupBoxProperties(xGroupBoxList, true);
                // Only this handler clears sub-options, so the next time rBProducts is selected no
                // update mode (fast, full or incremental) is preselected.
                rBUpdateFast.IsChecked = false;
                rBUpdateFull.IsChecked = false;
                rBUpdateIncremential.IsChecked = false;

                // Width 1 with FourBorders restores a plain frame. ForeColor is set to Color.Empty
                // rather than a concrete color, so no green is left on the border.
                var border1 = ((BorderPrimitive)gBProductsConfiguration.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Same two-branch pattern as rBProducts, for gBInvoiceOrReceipt. Its deselected branch
        /// only reopens the group boxes and resets the border; it clears no sub-options.
        /// </summary>
        private void rBInvoiceOrReceipt_CheckedChanged(object sender, EventArgs e)
        {
            if (rBInvoiceOrReceipt.IsChecked)
            {
                gBInvoiceOrReceipt.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                // The own box is one of the four shared exclusions, so this filter keeps out the
                // same four boxes as the rBProducts handler. Only the order of the comparisons
                // differs.
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBInvoiceOrReceipt.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBSendInvoicesFromSubiekt.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                // Same Children[1] cast as above, applied to gBInvoiceOrReceipt; the same template
                // assumption holds.
                var border1 = ((BorderPrimitive)gBInvoiceOrReceipt.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                // Every group box goes back to true regardless of which radio button is selected
                // next. The final state depends on whether this handler or the newly selected
                // button's handler runs last.
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBInvoiceOrReceipt.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Activates gBProductParameters with the same exclusions and border handling as the two
        /// handlers above.
        /// </summary>
        private void rBProductParameters_CheckedChanged(object sender, EventArgs e)
        {
            if (rBProductParameters.IsChecked)
            {
                gBProductParameters.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                // The four-name set is the same one used for gBProductsConfiguration and
                // gBInvoiceOrReceipt. These four boxes are never passed with false by any of the
                // four handlers that share this set.
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBProductParameters.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name &&
                                                             x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBSendInvoicesFromSubiekt.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                // The green highlight goes on gBProductParameters only. The other excluded boxes
                // keep their current border.
                var border1 = ((BorderPrimitive)gBProductParameters.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBProductParameters.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Activates gBSendInvoicesFromSubiekt. Its filter lists its own box first but still keeps
        /// the same four boxes out of the false call.
        /// </summary>
        private void rBSendInvoicesFromSubiekt_CheckedChanged(object sender, EventArgs e)
        {
            if (rBSendInvoicesFromSubiekt.IsChecked)
            {
                // This box is also disabled by cBOrdersStatus_CheckedChanged when that checkbox is
                // checked. Selecting this radio button sets Enabled back to true directly.
                gBSendInvoicesFromSubiekt.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBSendInvoicesFromSubiekt.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name &&
                                                             x.Name != gBProductsConfiguration.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                // Border handling matches the other handlers: 4f and green when selected, 1f and
                // Color.Empty when cleared.
                var border1 = ((BorderPrimitive)gBSendInvoicesFromSubiekt.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBSendInvoicesFromSubiekt.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Activates gBBackupDatabase. From here on, the handlers keep their own box plus
        /// gBProductsConfiguration, gBProductParameters and gBInvoiceOrReceipt out of the false
        /// call.
        /// </summary>
        private void rBBackupDatabase_CheckedChanged(object sender, EventArgs e)
        {
            if (rBBackupDatabase.IsChecked)
            {
                gBBackupDatabase.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                // gBSendInvoicesFromSubiekt is not in this exclusion set, so selecting this button
                // passes it to SetGroupBoxProperties with false. The first four handlers never do
                // that.
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBBackupDatabase.Name &&
                                                             x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                // Same BorderPrimitive cast, on gBBackupDatabase's content element.
                var border1 = ((BorderPrimitive)gBBackupDatabase.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                // Passes the whole list with true, which includes gBSendInvoicesFromSubiekt passed
                // with false in the selected branch above.
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBBackupDatabase.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Activates gBAllegro with the three shared exclusions plus its own box, so
        /// gBSendInvoicesFromSubiekt is among the boxes passed with false.
        /// </summary>
        private void rBAllegro_CheckedChanged(object sender, EventArgs e)
        {
            if (rBAllegro.IsChecked)
            {
                gBAllegro.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                // If xGroupBoxList holds 12 boxes including these four, 8 are passed with false.
                // One of those 8 is gBSendInvoicesFromSubiekt.
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBAllegro.Name &&
                                                             x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                // The highlight is applied to gBAllegro after the group box and checkbox calls, so
                // it is the last change in the selected branch.
                var border1 = ((BorderPrimitive)gBAllegro.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBAllegro.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Wired as a CheckStateChanged handler, but it still branches on IsChecked. Both
        /// transitions run the same two branches as the CheckedChanged handlers above.
        /// </summary>
        private void rBSendWarehousesQuantity_CheckStateChanged(object sender, EventArgs e)
        {
            if (rBSendWarehousesQuantity.IsChecked)
            {
                // gBSendWarehousesQuantity is enabled directly, since the filter below leaves it
                // out of the false call.
                gBSendWarehousesQuantity.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                // Same exclusion shape as the Allegro and backup handlers: the own box plus
                // gBProductsConfiguration, gBProductParameters and gBInvoiceOrReceipt.
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBSendWarehousesQuantity.Name &&
                                                             x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                var border1 = ((BorderPrimitive)gBSendWarehousesQuantity.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                // Deselection reopens all boxes and resets the gBSendWarehousesQuantity border to
                // the 1f, FourBorders style.
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBSendWarehousesQuantity.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// The radio button is rBProductsImport, but the box it activates and highlights is
        /// gBProductsImportConfiguration. The filter and both border blocks refer to that box.
        /// </summary>
        private void rBProductsImport_CheckStateChanged(object sender, EventArgs e)
        {
            if (rBProductsImport.IsChecked)
            {
                gBProductsImportConfiguration.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                // Keeps gBProductsImportConfiguration plus the three shared boxes out of the false
                // call. gBSendInvoicesFromSubiekt is passed with false.
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBProductsImportConfiguration.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name &&
                                                             x.Name != gBProductsConfiguration.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                // The highlighted box is gBProductsImportConfiguration, matching the box enabled
                // above.
                var border1 = ((BorderPrimitive)gBProductsImportConfiguration.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBProductsImportConfiguration.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Activates gBCustomers using the same pattern and exclusion shape as the
        /// warehouse-quantity and import handlers.
        /// </summary>
        private void rBCustomers_CheckStateChanged(object sender, EventArgs e)
        {
            if (rBCustomers.IsChecked)
            {
                gBCustomers.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBCustomers.Name &&
                                                             x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                // Same Children[1] cast on gBCustomers; a box whose content element is laid out
                // differently would throw here.
                var border1 = ((BorderPrimitive)gBCustomers.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBCustomers.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// The radio button is rBMarketplaceConfiguration, while the box field is
        /// gbMarketPlaceConfiguration with a lowercase b. The filter and both border blocks use
        /// that field.
        /// </summary>
        private void rBMarketplaceConfiguration_CheckStateChanged(object sender, EventArgs e)
        {
            if (rBMarketplaceConfiguration.IsChecked)
            {
                gbMarketPlaceConfiguration.Enabled = true;

                var groupBoxes = new List<RadGroupBox>();
                // Name comparisons are case-sensitive string equality, so they match the Name the
                // box carries at runtime, not the field name.
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gbMarketPlaceConfiguration.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                var border1 = ((BorderPrimitive)gbMarketPlaceConfiguration.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gbMarketPlaceConfiguration.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Activates gBSendParcels. It follows the same three-box-plus-own exclusion as the other
        /// later handlers, so gBSendInvoicesFromSubiekt is passed with false.
        /// </summary>
        private void rbSendParcels_CheckStateChanged(object sender, EventArgs e)
        {
            if (rbSendParcels.IsChecked)
            {
                gBSendParcels.Enabled = true;
                var groupBoxes = new List<RadGroupBox>();
                groupBoxes.AddRange(xGroupBoxList.Where(x => x.Name != gBSendParcels.Name &&
                                                             x.Name != gBProductParameters.Name &&
                                                             x.Name != gBProductsConfiguration.Name &&
                                                             x.Name != gBInvoiceOrReceipt.Name).ToList());
                SetGroupBoxProperties(groupBoxes, false);

                var xControls = new List<Control>();
                xControls.AddRange(xControlList.Where(
                    x =>
                        x.Name != cBUpdateOrdersStatusFromBaseLinker.Name && x.Name != cBUpdateOrderStatusByFlags.Name &&
                        x.Name != cBDownloadOrders.Name && x.Name != cBProductsStatisticDays.Name &&
                        x.Name != cBFixProductPrices.Name && x.Name != cB_DownloadReviews.Name &&
                        x.Name != cB_SendInvoses.Name && x.Name != cBDownloadOrdersAllegro.Name &&
                        x.Name != cBDownloadOrdersAllegrByUpdate.Name && x.Name != cB_EmailSettlementFix.Name && x.Name != cBDownloadReceipts.Name && x.Name != cBDownloadInvoices.Name && x.Name != cBPacketStateConfigurator.Name).ToList());
                SetCheckboxProperties(xControls);

                // The border changes follow the group box and checkbox calls, as in every other
                // handler.
                var border1 = ((BorderPrimitive)gBSendParcels.GroupBoxElement.Content.Children[1]);
                border1.Width = 4f;
                border1.BoxStyle = BorderBoxStyle.OuterInnerBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Green;
            }
            else
            {
                SetGroupBoxProperties(xGroupBoxList, true);
                var border1 = ((BorderPrimitive)gBSendParcels.GroupBoxElement.Content.Children[1]);
                border1.Width = 1f;
                border1.BoxStyle = BorderBoxStyle.FourBorders;
                border1.GradientStyle = GradientStyles.Solid;
                border1.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Keeps receipts and invoices from both being checked. Checking receipts disables invoices
        /// and unchecks it; unchecking receipts only re-enables invoices and leaves it unchecked.
        /// </summary>
        private void cBDownloadReceipts_CheckedChanged(object sender, EventArgs e)
        {
            if (cBDownloadReceipts.Checked)
            {
                // Disabling happens before unchecking. If unchecking raises
                // cBDownloadInvoices_CheckedChanged, that handler's unchecked branch sets
                // cBDownloadReceipts.Enabled to true, so receipts stays usable. For example, with
                // invoices checked, checking receipts leaves receipts checked and enabled, and
                // invoices unchecked and disabled.
                cBDownloadInvoices.Enabled = false;
                cBDownloadInvoices.Checked = false;
                return;
            }

            cBDownloadInvoices.Enabled = true;
        }

        /// <summary>
        /// Mirror of the receipts handler. Checking invoices disables and unchecks receipts, and
        /// unchecking invoices re-enables receipts without checking it.
        /// </summary>
        private void cBDownloadInvoices_CheckedChanged(object sender, EventArgs e)
        {
            if (cBDownloadInvoices.Checked)
            {
                // Same order as the receipts handler, so if the nested receipts handler fires it
                // only re-enables cBDownloadInvoices, which is already checked here.
                cBDownloadReceipts.Enabled = false;
                cBDownloadReceipts.Checked = false;
                return;
            }

            cBDownloadReceipts.Enabled = true;
        }

        /// <summary>
        /// Checking cBOrdersStatus turns off five checkboxes and the gBSendInvoicesFromSubiekt box.
        /// Unchecking it gives back only the Enabled state of the five checkboxes.
        /// </summary>
        private void cBOrdersStatus_CheckedChanged(object sender, EventArgs e)
        {
            if (cBOrdersStatus.Checked)
            {
                // The status-by-flags and update-orders options are both unchecked and disabled
                // while cBOrdersStatus is checked.
                cBUpdateOrderStatusByFlags.Enabled = false;
                cBUpdateOrderStatusByFlags.Checked = false;
                cBUpdateOrders.Checked = false;
                cBUpdateOrders.Enabled = false;

                // The three download-orders options (general, Allegro, Allegro by update) are
                // unchecked and disabled as well.
                cBDownloadOrders.Enabled = false;
                cBDownloadOrders.Checked = false;
                cBDownloadOrdersAllegro.Enabled = false;
                cBDownloadOrdersAllegro.Checked = false;
                cBDownloadOrdersAllegrByUpdate.Enabled = false;
                cBDownloadOrdersAllegrByUpdate.Checked = false;

                // gBSendInvoicesFromSubiekt is disabled here, but the unchecked path below does
                // not re-enable it. It becomes enabled again only through a radio handler that
                // sets it or passes the whole group box list with true.
                gBSendInvoicesFromSubiekt.Enabled = false;
                return;
            }

            // Previous Checked values are not brought back, so after a check-then-uncheck all five
            // checkboxes are enabled but unchecked.
            cBUpdateOrderStatusByFlags.Enabled = true;
            cBUpdateOrders.Enabled = true;

            cBDownloadOrders.Enabled = true;
            cBDownloadOrdersAllegro.Enabled = true;
            cBDownloadOrdersAllegrByUpdate.Enabled = true;
        }
    }
}
