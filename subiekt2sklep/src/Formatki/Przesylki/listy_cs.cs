/*
 * Shows the waybills stored for one setting in a read-only grid and lets the user print, check or
 * delete the waybill in the first selected row. When the form loads, bwLoad reads the waybills and
 * deliveries from the database and the courier and shipping-type lists, and its completed handler
 * binds them to the grid and its combo columns. Each context-menu click stores ActionId and
 * ShipmentId and starts bwExport. Its DoWork re-reads the waybill, resolves its delivery, shipping
 * type, courier and credentials, and calls the courier. Its completed handler refreshes the grid
 * and shows errMsg. IdUstawienia must be set before the form loads, and uDelivery before any
 * action runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using bralaVik.Helpers;
using emoToolKit.Parcel;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
using Shipping = emoToolKit.Parcel.Shipping;

namespace subiekt2sklep.Formatki.Przesylki
{
    /// <summary>
    /// Lists the waybills of one setting (IdUstawienia) and runs print, delete or status check on
    /// the first selected row. Loading and every action run on background workers; results are
    /// handed back through shared fields and shown once the worker completes.
    /// </summary>
    public class listy_cs : RadForm
    {
        #region field

        private bool isDemo = false;

        /// <summary>
        /// Must be set before the form is shown, because the load worker reads it right after Load
        /// fires: once to count today's waybills and again to decide whether the demo notices
        /// appear.
        /// </summary>
        public bool IsDemo
        {
            get { return isDemo; }
            set { isDemo = value; }
        }

        /// <summary>
        /// Set only by the load worker, and only in demo mode when more than 10 waybills are dated
        /// after today's midnight. While set, the grid is never bound, so no row can be selected
        /// for an action.
        /// </summary>
        private bool isDemoLock = false;

        private bralaVik.Rejestry.Helpers.Delivery delivery;
        /// <summary>
        /// Source of courier credentials. bwExport_DoWork calls SetObject on it with the courier
        /// prefix, so it is needed for every menu action, though loading the list works without it.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Delivery uDelivery
        {
            get { return delivery; }
            set { delivery = value; }
        }

        private int idUstawienia;
        /// <summary>
        /// Filters both the waybills and the deliveries read on load, and restricts the delivery
        /// lookup of each action.
        /// </summary>
        public int IdUstawienia
        {
            get { return idUstawienia; }
            set { idUstawienia = value; }
        }

        private EventLogHelper eventLog;
        /// <summary>
        /// Optional for the handlers here, which write to it only when it is set. It is also passed
        /// to PrintPDF.PrintFile as given.
        /// </summary>
        public EventLogHelper evLog
        {
            get { return eventLog; }
            set { eventLog = value; }
        }

        /// <summary>
        /// Replaced by the load worker and later changed in place by the status check and the
        /// delete. The grid is bound to this same list object, which is why the export completion
        /// only refreshes the grid instead of rebinding it.
        /// </summary>
        private List<waybill> lWaybills = new List<waybill>();
        /// <summary>
        /// Feeds the Currier combo column, mapping the waybill's courier id to a name.
        /// </summary>
        private List<Shipping.CurrierList> lCurriers = new List<Shipping.CurrierList>();
        /// <summary>
        /// Feeds the Shipment combo column. Each action also looks up the waybill's shipping type
        /// here, so it must already hold that type from the load.
        /// </summary>
        private List<Shipping.DeliveryType> lShippings = new List<Shipping.DeliveryType>();
        /// <summary>
        /// Deliveries of the current setting only, which are the source of the shipping combo
        /// column.
        /// </summary>
        private List<Delivery> lDeliveries = new List<Delivery>();

        /// <summary>
        /// Selects the branch run by bwExport_DoWork and the wording of its error message.
        /// </summary>
        enum Action
        {
            Drukuj = 1,
            Usun = 2,
            Sprawdz = 3
        }

        /// <summary>
        /// Shared by both workers: the DoWork handlers write it and the RunWorkerCompleted handlers
        /// show it. Each action clears it first, so a message from an earlier run is never shown
        /// again.
        /// </summary>
        private string errMsg = string.Empty;
        /// <summary>
        /// Set to true with each failure message and to false with each success message of an
        /// action.
        /// </summary>
        private bool error = false;
        /// <summary>
        /// Set by the menu handlers before bwExport starts and read by bwExport_DoWork. A second
        /// click while the worker is busy is ignored, so the running action's values don't change
        /// underneath it.
        /// </summary>
        private long ShipmentId;
        /// <summary>
        /// Each menu handler sets it before starting bwExport, so the initial value is never the
        /// one an action runs with.
        /// </summary>
        private Action ActionId = Action.Drukuj;

        /// <summary>
        /// Designer container that owns the context menu. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        /// <summary>
        /// Every column is read-only, with filtering on and adding, deleting and grouping off. The
        /// context menu carries the three actions.
        /// </summary>
        private RadGridView dGVWaybill;
        private System.ComponentModel.BackgroundWorker bwLoad;
        /// <summary>
        /// Started by the load and by each action, and stopped in both completed handlers, so the
        /// spinner covers the grid for the length of one background run.
        /// </summary>
        private RadWaitingBar radWaitingBar1;
        private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem drukujTSMI;
        private ToolStripMenuItem removeTSMI;
        /// <summary>
        /// Runs one action at a time. The IsBusy checks in the menu handlers drop clicks made while
        /// it runs.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bwExport;
        private ToolStripMenuItem sprawdToolStripMenuItem;

        #endregion

        #region event

        /// <summary>
        /// Only builds the controls. The data is read once Load fires.
        /// </summary>
        public listy_cs()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs on the UI thread when the form first shows. The spinner starts before the worker so
        /// it covers the grid for the whole read.
        /// </summary>
        private void listy_cs_Load(object sender, EventArgs e)
        {
            radWaitingBar1.AssociatedControl = dGVWaybill;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Runs off the UI thread, so it only fills the lists and flags; binding them to the grid
        /// waits for the completed handler. Any failure is reduced to errMsg, with an event-log
        /// entry when a log is set.
        /// </summary>
        private void bwLoad_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Each worker opens its own context and disposes it at the end of the using block,
                // so the load and an action never share a connection.
                using (var db = new ralrotro(Form1.GetConnStr("ralrotro", 0)))
                {
                    lWaybills = db.Waybills.Where(v => v.Setting == IdUstawienia).ToList();
                    // The courier list comes from a method call and the shipping types from a
                    // static member. Both feed combo columns, and the shipping types are also used
                    // by each action.
                    lCurriers = emoToolKit.Parcel.Shipping.GetCurriers();
                    lShippings = emoToolKit.Parcel.Shipping.DeliveryTypes;
                    // Deliveries are filtered by delivery_Setting, while waybills are filtered by
                    // Setting.
                    lDeliveries = db.Deliveries.Where(v => v.delivery_Setting == IdUstawienia).ToList();

                    if (IsDemo == true)
                    {
                        var dateDemo = (DateTime.Now);
                        // Keeps only the date, so the count below takes waybills dated later than
                        // today's midnight. For example, at 15:30 on a given day a waybill stamped
                        // 09:00 that day counts and one from the day before does not; 11 such
                        // waybills set the lock.
                        dateDemo = new DateTime(dateDemo.Year, dateDemo.Month, dateDemo.Day);

                        if (lWaybills.Where(v => v.Date > dateDemo).ToList().Count > 10)
                        {
                            isDemoLock = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Setting errMsg is what stops the completed handler from binding the grid. Some
                // lists may already have been replaced when the exception hit.
                errMsg = "Wystąpił błąd podczas odczytu list: " + ex.Message;
                if (evLog != null) evLog.WriteEntry(errMsg, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread after bwLoad finishes, which is why all binding to controls
        /// happens here and not in DoWork.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The combo columns get their sources before the grid's DataSource is set, so Currier,
            // Shipment and shipping ids are shown as names from the first bind.
            if (errMsg == string.Empty)
            {
                if (isDemoLock == false)
                {
                    // The as-cast yields a column object because the designer creates shipping,
                    // Currier and Shipment as GridViewComboBoxColumn. Renaming those columns there
                    // would break these lookups.
                    var comboShipping = dGVWaybill.Columns["shipping"] as GridViewComboBoxColumn;
                    comboShipping.DataSource = lDeliveries;
                    comboShipping.DisplayMember = "delivery_Name";
                    // The member names must match the item types: lowercase id for deliveries, Id
                    // and Name for couriers and shipping types.
                    comboShipping.ValueMember = "id";

                    var comboCurriers = dGVWaybill.Columns["Currier"] as GridViewComboBoxColumn;
                    comboCurriers.DataSource = lCurriers;
                    comboCurriers.DisplayMember = "Name";
                    comboCurriers.ValueMember = "Id";

                    var comboColumn = dGVWaybill.Columns["Shipment"] as GridViewComboBoxColumn;
                    comboColumn.DataSource = lShippings;
                    comboColumn.DisplayMember = "Name";
                    comboColumn.ValueMember = "Id";

                    // Binding the list object itself, not a copy, lets later in-place changes
                    // appear after a grid refresh.
                    dGVWaybill.DataSource = lWaybills;
                }
            }
            else
            {
                MessageBox.Show(errMsg, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The demo notice appears on every load, even after an error; the limit message
            // follows only when the lock was set.
            if (IsDemo == true)
            {
                MessageBox.Show("Plugin eMo Printsch leci w trybie demonstracyjnym.\n\nUstawienia drukarki oraz ilość wygenerowanych list ograniczono do 10 listów",
                     "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (isDemoLock == true)
                {
                    MessageBox.Show("Osiągęłeś limit wygenerowanych listów.\nPrógram nie pozwoli na pobranie nowych listów przewozowych",
                        "Wymagana licencja", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            // Stopped last, after any message boxes are closed, because MessageBox.Show blocks
            // until the user dismisses it.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Same flow as the delete and check handlers: ignore the click while busy, take the first
        /// selected row, set ActionId and ShipmentId, then start the worker.
        /// </summary>
        private void drukujTSMI_Click(object sender, EventArgs e)
        {
            if (bwExport.IsBusy) return;

            // row and SelectedRows are the same collection, so the count check guarantees that
            // FirstOrDefault below returns a row.
            GridViewSelectedRowsCollection row = dGVWaybill.SelectedRows;
            if (dGVWaybill.SelectedRows.Count > 0)
            {
                ActionId = Action.Drukuj;
                // Only the first selected row is used, even when several are selected. The cast
                // expects the cell to hold a boxed long; another numeric type throws
                // InvalidCastException on the UI thread.
                ShipmentId = (long)row.FirstOrDefault().Cells["Id"].Value;
                radWaitingBar1.AssociatedControl = dGVWaybill;
                radWaitingBar1.StartWaiting();
                bwExport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Brak zaznaczonych pozycji do wydruku", "Informacja", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Starts the delete at once. The courier call and the database delete both happen in
        /// bwExport_DoWork.
        /// </summary>
        private void removeTSMI_Click(object sender, EventArgs e)
        {
            if (bwExport.IsBusy) return;
            GridViewSelectedRowsCollection row = dGVWaybill.SelectedRows;
            if (dGVWaybill.SelectedRows.Count > 0)
            {
                ActionId = Action.Usun;
                ShipmentId = (long)row.FirstOrDefault().Cells["Id"].Value;
                radWaitingBar1.AssociatedControl = dGVWaybill;
                radWaitingBar1.StartWaiting();
                bwExport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Brak zaznaczonych pozycji do wydruku", "Informacja",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the waybill fresh from the database by ShipmentId and carries out ActionId against
        /// the courier. Nothing happens when either the waybill or its delivery for this setting is
        /// missing, and then errMsg stays empty so no message appears.
        /// </summary>
        private void bwExport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Cleared on the worker thread before the try, so the catch and every branch start
            // from an empty message.
            errMsg = string.Empty;

            try
            {
                using (var db = new ralrotro(Form1.GetConnStr("ralrotro", 0)))
                {
                    // The lookup uses Id only. The check against the current setting comes with
                    // the delivery lookup below.
                    var xWaybill = db.Waybills.Where(v => v.Id == ShipmentId).FirstOrDefault();
                    if (xWaybill != null)
                    {
                        // The delivery is matched by the waybill's Template against delivery_Id
                        // and limited to the current setting. It supplies the label type and the
                        // printer.
                        var xShipment = db.Deliveries.Where(v => v.delivery_Id == xWaybill.Template && v.delivery_Setting == IdUstawienia).FirstOrDefault();
                        if (xShipment != null)
                        {
                            // The shipping method comes from the list read during load, not from
                            // the database, so it must be present there; a null here ends up in
                            // the catch as a generic error for the action.
                            var dt = lShippings.Where(v => v.Id == xWaybill.Shipment).FirstOrDefault();
                            // The factory picks the courier integration from the shipping type's
                            // Id. The courier object on the next line is found through the name of
                            // the shipping type's Currier.
                            var parcel = emoToolKit.Parcel.Fabryka.WybierzSpedytora(dt.Id);
                            var curr = emoToolKit.Parcel.Shipping.ChooseCurrier(emoToolKit.Parcel.Shipping.GetCurrierName(dt.Currier));
                            // The courier prefix picks which credentials are taken from uDelivery,
                            // so uDelivery has to be set before any action runs.
                            var auth = uDelivery.SetObject<AuthParcel>(curr.Prefix);

                            // Only the three Action values are handled. Every outcome sets errMsg
                            // except a null courier reply and a print from a saved file.
                            switch (ActionId)
                            {
                                case Action.Sprawdz:
                                    // Missing order, shipment and tracking numbers are sent as
                                    // empty strings, never null. The same mapping is repeated for
                                    // the delete and print calls.
                                    var result_s = parcel.CheckPackage(new InputLabel()
                                    {
                                        Authorization = auth,
                                        OrderId = !string.IsNullOrEmpty(xWaybill.CurrierOrder) ? xWaybill.CurrierOrder : string.Empty,
                                        ShipmentId = !string.IsNullOrEmpty(xWaybill.Number) ? xWaybill.Number : string.Empty,
                                        TrackingNumber = !string.IsNullOrEmpty(xWaybill.TrackingNumber) ? xWaybill.TrackingNumber : string.Empty,
                                        LabelType = xShipment.delivery_Label.GetValueOrDefault()

                                    });

                                    // A null reply leaves errMsg empty, so the user sees no dialog
                                    // and the row keeps its old status.
                                    if (result_s != null)
                                    {
                                        if (result_s.Result == true)
                                        {
                                            error = false;
                                            errMsg = "Sprawdzono status listu: " + result_s.Status;

                                            // Both copies are updated: the list row so the grid
                                            // shows the new state once refreshed, and the tracked
                                            // entity so SingleUpdate writes it. The tracking
                                            // number is replaced only when the courier returned
                                            // one, so an empty reply keeps the stored value.
                                            var wWaybill = lWaybills.Where(v => v.Id == xWaybill.Id).FirstOrDefault();
                                            wWaybill.State = result_s.Status;
                                            xWaybill.State = result_s.Status;

                                            if (!string.IsNullOrEmpty(result_s.TrackingNumber))
                                            {
                                                wWaybill.TrackingNumber = result_s.TrackingNumber;
                                                xWaybill.TrackingNumber = result_s.TrackingNumber;
                                            }

                                            db.SingleUpdate(xWaybill);
                                        }
                                        else
                                        {
                                            error = true;
                                            errMsg = "Sprawdzenie stanu listu nie powiodło się: " + result_s.Message;
                                        }
                                    }

                                    break;

                                case Action.Usun:
                                    var result_u = parcel.DeletePackage(new InputLabel()
                                    {
                                        Authorization = auth,
                                        OrderId = !string.IsNullOrEmpty(xWaybill.CurrierOrder) ? xWaybill.CurrierOrder : string.Empty,
                                        ShipmentId = !string.IsNullOrEmpty(xWaybill.Number) ? xWaybill.Number : string.Empty,
                                        TrackingNumber = !string.IsNullOrEmpty(xWaybill.TrackingNumber) ? xWaybill.TrackingNumber : string.Empty,
                                        LabelType = xShipment.delivery_Label.GetValueOrDefault()

                                    });

                                    // As with the check, a null reply shows nothing and leaves the
                                    // row both in the database and on the list.
                                    if (result_u != null)
                                    {
                                        if (result_u.Result == true)
                                        {
                                            error = false;
                                            errMsg = string.Format("Udało się usunąć przesyłkę: {0}", xWaybill.Number);

                                            // The local row is removed only after the courier has
                                            // confirmed the deletion and the database row has been
                                            // deleted. If either step fails the row stays on the
                                            // list.
                                            db.SingleDelete(xWaybill);
                                            var wWaybill = lWaybills.Where(v => v.Id == xWaybill.Id).FirstOrDefault();
                                            lWaybills.Remove(wWaybill);
                                        }
                                        else
                                        {
                                            error = true;
                                            errMsg = "Usunięcie przesyłki nie pwiodło się: " + result_u.Message;
                                        }
                                    }

                                    break;

                                case Action.Drukuj:

                                    #region wydruk listu

                                    // Both "-1" and an empty value count as no printer chosen; the
                                    // action stops before any file lookup or courier call.
                                    if (xShipment.delivery_Printer == "-1" || string.IsNullOrEmpty(xShipment.delivery_Printer))
                                    {
                                        errMsg = string.Format("Proszę wybrać drukarkę dla sposobu wysyłki {0}", xShipment.delivery_Name);
                                        error = true;
                                        break;
                                    }

                                    // A saved PDF, when there is one, is printed without
                                    // contacting the courier. A label fetched from the courier is
                                    // saved first, so the next print of this waybill uses the
                                    // saved file.
                                    var fileByte = UniversalControl.PrintFile("waybills", xWaybill.Id);
                                    // A null from PrintFile is taken to mean that no label is
                                    // stored for this waybill Id, which sends the flow to the
                                    // courier.
                                    if (fileByte != null)
                                    {
                                        // errMsg stays empty on this path, so reprinting a saved
                                        // label ends without a dialog.
                                        emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(fileByte, xShipment.delivery_Printer, evLog);
                                    }
                                    else
                                    {
                                        var result_p = parcel.PrintLabel(new InputLabel()
                                        {
                                            Authorization = auth,
                                            OrderId = !string.IsNullOrEmpty(xWaybill.CurrierOrder) ? xWaybill.CurrierOrder : string.Empty,
                                            ShipmentId = !string.IsNullOrEmpty(xWaybill.Number) ? xWaybill.Number : string.Empty,
                                            TrackingNumber = !string.IsNullOrEmpty(xWaybill.TrackingNumber) ? xWaybill.TrackingNumber : string.Empty,
                                            LabelType = xShipment.delivery_Label.GetValueOrDefault()

                                        });

                                        if (result_p.Result == true)
                                        {
                                            // Saved under "waybills" with the waybill Id as key,
                                            // the same pair PrintFile reads above, so later prints
                                            // of this waybill skip the courier.
                                            UniversalControl.SaveFile("waybills", result_p.Content, xWaybill.Id);
                                            emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(result_p.Content, xShipment.delivery_Printer, evLog);

                                            error = false;
                                            errMsg = string.Format("Przesyłka: {0} została wszyesłana do wydruku do drukarki: {1}",
                                                xWaybill.Number, xShipment.delivery_Printer);
                                        }
                                        else
                                        {
                                            errMsg = "Nie udało się wydrukować pdf listu: " + result_p.Message;
                                            error = true;
                                        }
                                    }

                                    #endregion

                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached by any exception from the database, the courier calls, saving or
                // printing.
                error = true;
                // The message prefix follows the action that was running, so the user can tell
                // which operation failed.
                switch (ActionId)
                {
                    case Action.Sprawdz:
                        errMsg = "Nie udało się sprawdzić stanu listu: " + ex.Message;
                        break;

                    case Action.Usun:
                        errMsg = "Nie udało się usunąć przesyłki: " + ex.Message;
                        break;

                    case Action.Drukuj:
                        errMsg = "Nie udało się wydrukować listu: " + ex.Message;
                        break;
                }
            }
        }

        /// <summary>
        /// Both refreshes are needed because the status check and the delete change lWaybills in
        /// place, and the grid is not told about those changes otherwise. Messages are shown as
        /// information, including for failures.
        /// </summary>
        private void bwExport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread, so touching the grid here is allowed even though the worker
            // changed its list.
            dGVWaybill.MasterTemplate.Refresh();
            dGVWaybill.Refresh();

            if (!string.IsNullOrWhiteSpace(errMsg))
            {
                MessageBox.Show(errMsg, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
            radWaitingBar1.StopWaiting();
        }
        #endregion

        /// <summary>
        /// Same flow as printing. The status check updates the row and the database but never
        /// removes the row.
        /// </summary>
        private void sprawdToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bwExport.IsBusy) return;
            GridViewSelectedRowsCollection row = dGVWaybill.SelectedRows;
            if (dGVWaybill.SelectedRows.Count > 0)
            {
                ActionId = Action.Sprawdz;
                ShipmentId = (long)row.FirstOrDefault().Cells["Id"].Value;
                radWaitingBar1.AssociatedControl = dGVWaybill;
                radWaitingBar1.StartWaiting();
                bwExport.RunWorkerAsync();
            }
            else
            {
                MessageBox.Show("Brak zaznaczonych pozycji do sprawdzenia statusu", "Informacja",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the grid with ten read-only columns (Date hidden), the three-item context menu,
        /// both workers and the waiting bar, and wires the Load, click and worker handlers. The
        /// combo columns get no data source here; that is done after the load completes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn3 = new GridViewTextBoxColumn();
            GridViewDateTimeColumn gridViewDateTimeColumn1 = new GridViewDateTimeColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn4 = new GridViewTextBoxColumn();
            GridViewComboBoxColumn gridViewComboBoxColumn1 = new GridViewComboBoxColumn();
            GridViewComboBoxColumn gridViewComboBoxColumn2 = new GridViewComboBoxColumn();
            GridViewComboBoxColumn gridViewComboBoxColumn3 = new GridViewComboBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn5 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn6 = new GridViewTextBoxColumn();
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(listy_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dGVWaybill = new RadGridView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.drukujTSMI = new ToolStripMenuItem();
            this.removeTSMI = new ToolStripMenuItem();
            this.bwLoad = new System.ComponentModel.BackgroundWorker();
            this.radWaitingBar1 = new RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new DotsSpinnerWaitingBarIndicatorElement();
            this.bwExport = new System.ComponentModel.BackgroundWorker();
            this.sprawdToolStripMenuItem = new ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dGVWaybill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVWaybill.MasterTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVWaybill
            // 
            this.dGVWaybill.ContextMenuStrip = this.contextMenuStrip1;
            this.dGVWaybill.Dock = DockStyle.Fill;
            this.dGVWaybill.Location = new System.Drawing.Point(0, 0);
            this.dGVWaybill.Margin = new Padding(4);
            this.dGVWaybill.MasterTemplate.AllowAddNewRow = false;
            this.dGVWaybill.MasterTemplate.AllowCellContextMenu = false;
            this.dGVWaybill.MasterTemplate.AllowColumnChooser = false;
            this.dGVWaybill.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVWaybill.MasterTemplate.AllowColumnReorder = false;
            this.dGVWaybill.MasterTemplate.AllowDeleteRow = false;
            this.dGVWaybill.MasterTemplate.AllowDragToGroup = false;
            this.dGVWaybill.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dGVWaybill.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "Id";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.MaxWidth = 80;
            gridViewTextBoxColumn1.Name = "Id";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 80;
            gridViewTextBoxColumn2.FieldName = "Number";
            gridViewTextBoxColumn2.HeaderText = "Numer przesyłki";
            gridViewTextBoxColumn2.Name = "Number";
            gridViewTextBoxColumn2.ReadOnly = true;
            gridViewTextBoxColumn2.Width = 158;
            gridViewTextBoxColumn3.FieldName = "TrackingNumber";
            gridViewTextBoxColumn3.HeaderText = "Numer listu";
            gridViewTextBoxColumn3.Name = "TrackingNumber";
            gridViewTextBoxColumn3.ReadOnly = true;
            gridViewTextBoxColumn3.Width = 118;
            gridViewDateTimeColumn1.FieldName = "Date";
            gridViewDateTimeColumn1.HeaderText = "Data";
            gridViewDateTimeColumn1.IsVisible = false;
            gridViewDateTimeColumn1.Name = "Date";
            gridViewDateTimeColumn1.ReadOnly = true;
            gridViewDateTimeColumn1.Width = 100;
            gridViewTextBoxColumn4.FieldName = "CurrierOrder";
            gridViewTextBoxColumn4.HeaderText = "Zlecenie kuriera";
            gridViewTextBoxColumn4.Name = "CurrierOrder";
            gridViewTextBoxColumn4.ReadOnly = true;
            gridViewTextBoxColumn4.Width = 122;
            gridViewComboBoxColumn1.FieldName = "Currier";
            gridViewComboBoxColumn1.HeaderText = "Kurier";
            gridViewComboBoxColumn1.Name = "Currier";
            gridViewComboBoxColumn1.ReadOnly = true;
            gridViewComboBoxColumn1.Width = 189;
            gridViewComboBoxColumn2.FieldName = "Shipment";
            gridViewComboBoxColumn2.HeaderText = "Usługa";
            gridViewComboBoxColumn2.Name = "Shipment";
            gridViewComboBoxColumn2.ReadOnly = true;
            gridViewComboBoxColumn2.Width = 163;
            gridViewComboBoxColumn3.FieldName = "shipping";
            gridViewComboBoxColumn3.HeaderText = "Sposób wysyłki";
            gridViewComboBoxColumn3.Name = "shipping";
            gridViewComboBoxColumn3.ReadOnly = true;
            gridViewComboBoxColumn3.Width = 164;
            gridViewTextBoxColumn5.FieldName = "State";
            gridViewTextBoxColumn5.HeaderText = "Status";
            gridViewTextBoxColumn5.Name = "State";
            gridViewTextBoxColumn5.ReadOnly = true;
            gridViewTextBoxColumn5.Width = 147;
            gridViewTextBoxColumn6.FieldName = "Setting";
            gridViewTextBoxColumn6.HeaderText = "Ustawienie";
            gridViewTextBoxColumn6.Name = "Setting";
            gridViewTextBoxColumn6.ReadOnly = true;
            gridViewTextBoxColumn6.Width = 90;
            this.dGVWaybill.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewTextBoxColumn3,
            gridViewDateTimeColumn1,
            gridViewTextBoxColumn4,
            gridViewComboBoxColumn1,
            gridViewComboBoxColumn2,
            gridViewComboBoxColumn3,
            gridViewTextBoxColumn5,
            gridViewTextBoxColumn6});
            this.dGVWaybill.MasterTemplate.EnableFiltering = true;
            this.dGVWaybill.MasterTemplate.EnableGrouping = false;
            this.dGVWaybill.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVWaybill.Name = "dGVWaybill";
            this.dGVWaybill.ShowGroupPanel = false;
            this.dGVWaybill.Size = new System.Drawing.Size(1244, 459);
            this.dGVWaybill.TabIndex = 4;
            this.dGVWaybill.ThemeName = "Windows8";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.drukujTSMI,
            this.sprawdToolStripMenuItem,
            this.removeTSMI});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(119, 70);
            // 
            // drukujTSMI
            // 
            this.drukujTSMI.Image = ((System.Drawing.Image)(resources.GetObject("drukujTSMI.Image")));
            this.drukujTSMI.Name = "drukujTSMI";
            this.drukujTSMI.Size = new System.Drawing.Size(118, 22);
            this.drukujTSMI.Text = "Drukuj";
            this.drukujTSMI.Click += new EventHandler(this.drukujTSMI_Click);
            // 
            // removeTSMI
            // 
            this.removeTSMI.Image = ((System.Drawing.Image)(resources.GetObject("removeTSMI.Image")));
            this.removeTSMI.Name = "removeTSMI";
            this.removeTSMI.Size = new System.Drawing.Size(118, 22);
            this.removeTSMI.Text = "Usuń";
            this.removeTSMI.Click += new EventHandler(this.removeTSMI_Click);
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(316, 172);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 6;
            this.radWaitingBar1.ThemeName = "Windows8";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = Telerik.WinControls.Enumerations.WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // bwExport
            // 
            this.bwExport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwExport_DoWork);
            this.bwExport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwExport_RunWorkerCompleted);
            // 
            // sprawdToolStripMenuItem
            // 
            this.sprawdToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sprawdToolStripMenuItem.Image")));
            this.sprawdToolStripMenuItem.Name = "sprawdToolStripMenuItem";
            this.sprawdToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.sprawdToolStripMenuItem.Text = "Sprawdź";
            this.sprawdToolStripMenuItem.Click += new EventHandler(this.sprawdToolStripMenuItem_Click);
            // 
            // listy_cs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1244, 459);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.dGVWaybill);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "listy_cs";
            this.Text = "Listy przewozowe";
            this.ThemeName = "Windows8";
            this.Load += new EventHandler(this.listy_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVWaybill.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVWaybill)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
