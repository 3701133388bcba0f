/*
 * Shows the shipping templates of one setting in an editable grid and sends a test parcel from a
 * chosen row. On load, bwLoad reads the setting's Delivery rows on a worker thread. Its completion
 * handler binds the combo columns to the template, printer, label and package-size lists, then
 * binds the rows. dGVTemplate_RowsChanged writes each changed row to the database at once. The
 * context menu starts bwCheck, which rebuilds the parcel from the stored row, sends it, records a
 * waybill and reports back through the shared fields errMsg, errState and ShippingId.
 */
using bralaVik.Rejestry.Helpers;
using emoToolKit.Parcel;
using static emoToolKit.Parcel.Shipping;
using bralaVik.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using subiekt2sklep.model;
using System.Data.Entity;
using Delivery = subiekt2sklep.model.Delivery;
using Shipping = emoToolKit.Parcel.Shipping;

namespace subiekt2sklep.Formatki.Przesylki
{
    public class szablony_cs : RadForm
    {
        #region Obsługa zmiennych
        /// <summary>
        /// Holds the program's shipping settings. The test send reads courier credentials from it
        /// by the courier's prefix and the sender data by the key "sender". If it is null when a
        /// test parcel is sent, the call throws and the error only goes to the event log.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Delivery uDelivery { get; set; }
        /// <summary>
        /// Every query on Deliveries in this form filters on this id: the load, the row save and
        /// the test send. A row of another setting is never read or written. It keeps its default
        /// of 0 unless set before the form loads.
        /// </summary>
        public int IdUstawienia { get; set; }
        /// <summary>
        /// Optional. When it is null, exceptions caught while saving a row or sending a test parcel
        /// are dropped without any record.
        /// </summary>
        public EventLogHelper evLog { get; set; }
        #endregion

        #region LocalVars
        /// <summary>
        /// Holds the rows bound to the grid. bwLoad replaces it on the worker thread, but it is
        /// bound only in the completion handler on the UI thread. Each saved row change copies its
        /// values back into the matching element.
        /// </summary>
        private List<Delivery> lDeliveries { get; set; }
        /// <summary>
        /// Read from Shipping.DeliveryTypes once, in the constructor. It feeds the template combo
        /// and maps a row's delivery_Template to a DeliveryType when a test parcel is sent.
        /// </summary>
        private List<DeliveryType> lTemplates { get; set; }
        /// <summary>
        /// Shared by both workers, and an empty string means there is no message. bwLoad sets it
        /// only on failure. bwCheck clears it at the start of each run and fills it with either an
        /// error or the success marker.
        /// </summary>
        private string errMsg { get; set; }
        /// <summary>
        /// Tells the check completion handler how to show errMsg: true shows it as an error, false
        /// shows the success message. It is read only when errMsg is not empty.
        /// </summary>
        private bool errState { get; set; }
        /// <summary>
        /// delivery_Id of the row chosen for the test send. It is set on the UI thread before
        /// bwCheck starts and read only by bwCheck_DoWork.
        /// </summary>
        private int CheckId { get; set; }
        /// <summary>
        /// SKU returned by the package-size dialog. It is written only when that dialog is shown,
        /// and bwCheck reads it only for the same INPOST_STANDARD size. In every other case it
        /// keeps the value of an earlier run.
        /// </summary>
        private string SKUPackage { get; set; }
        /// <summary>
        /// Shipment id from the last successful send, used in the success message box.
        /// </summary>
        private string ShippingId { get; set; }
        #endregion

        #region Kontrolki
        private System.ComponentModel.IContainer components = null;
        private Telerik.WinControls.Themes.Windows8Theme windows8Theme1;
        private RadGridView dGVTemplate;
        private BackgroundWorker bwLoad;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem SendTestPackage;
        private RadWaitingBar radWaitingBar1;
        private DotsSpinnerWaitingBarIndicatorElement dotsSpinnerWaitingBarIndicatorElement1;
        private BackgroundWorker bwCheck;
        #endregion

        public string EmoAppVersion { get; set; }
        public string EmoProgramName { get; set; }
        public List<int> Settings { get; set; } = new List<int>();
        /// <summary>Ustawienia przesyłek programu (to samo co uDelivery).</summary>
        public bralaVik.Rejestry.Helpers.Delivery uDeliveryMain
        {
            get => uDelivery;
            set => uDelivery = value;
        }

        #region Konstruktory
        private readonly string ConnStr;
        private readonly string ConnStrEmo;

        /// <summary>Okno szablonów otwierane z menu: baza ERP (connStr) i baza programu (connStrEmo).</summary>
        public szablony_cs(string connStr, string connStrEmo)
            : this()
        {
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
        }

        /// <summary>
        /// Fills the lists and strings before InitializeComponent wires the handlers. The empty
        /// errMsg is what bwLoad_RunWorkerCompleted tests to decide whether to bind the grid, so it
        /// must start empty.
        /// </summary>
        public szablony_cs()
        {
            lDeliveries = new List<Delivery>();
            lTemplates = Shipping.DeliveryTypes;
            errMsg = string.Empty;
            SKUPackage = string.Empty;
            ShippingId = string.Empty;

            InitializeComponent();
        }
        #endregion

        #region Start formatki
        /// <summary>
        /// The waiting bar is stopped in bwLoad_RunWorkerCompleted whether the load succeeded or
        /// not, so it never stays on after loading.
        /// </summary>
        private void szablony_cs_Load(object sender, EventArgs e)
        {

            // Ties the waiting bar to the grid, so it covers the grid while data loads.
            radWaitingBar1.AssociatedControl = dGVTemplate;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }
        #endregion

        #region Zdarzenia

        #region bwLoad
        /// <summary>
        /// On failure, lDeliveries keeps the empty list made in the constructor, and the non-empty
        /// errMsg makes the completion handler skip all binding.
        /// </summary>
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a worker thread. Only the setting's templates (delivery_Setting ==
                // IdUstawienia) are loaded.
                using (ralrotro context = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 0)))
                {
                    // ToList runs the query before the context is disposed at the end of the using
                    // block. A deferred query would fail once the list is enumerated later by the
                    // grid.
                    lDeliveries = context.Deliveries.Where(x => x.delivery_Setting == IdUstawienia).ToList();
                }
            }
            catch (Exception ex)
            {
                errMsg = "Error: " + ex.Message;
            }            
        }

        /// <summary>
        /// Runs on the UI thread, so all grid and column binding happens here, not in DoWork. The
        /// column sources are set before the rows, so stored ids show up as names as soon as the
        /// rows appear.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On a load error the grid stays unbound, and errMsg is not shown here.
            if (errMsg == string.Empty)
            {
                // Columns are looked up by the names given in InitializeComponent. The `as` cast
                // gives null if a column is not a combo column, and the next line would then
                // throw.
                GridViewComboBoxColumn colTemplate = dGVTemplate.Columns["ColumnTemplate"] as GridViewComboBoxColumn;
                colTemplate.DataSource = lTemplates;
                colTemplate.DisplayMember = "Name";
                // The cell value is DeliveryType.Id. The row save stores it as delivery_Template,
                // and bwCheck maps it back through lTemplates.
                colTemplate.ValueMember = "Id";

                GridViewComboBoxColumn colPrinter = dGVTemplate.Columns["ColumnPrinter"] as GridViewComboBoxColumn;
                // Printers are bound by name for both display and value, so delivery_Printer
                // stores the printer name.
                colPrinter.DataSource = Printers.GetPrinters();
                colPrinter.DisplayMember = "Key";
                colPrinter.ValueMember = "Key";

                GridViewComboBoxColumn colLabel = dGVTemplate.Columns["ColumnLabel"] as GridViewComboBoxColumn;
                // The label cell holds the TypeLabel value, which is saved as delivery_Label and
                // later sent as the parcel's LabelType.
                colLabel.DataSource = Shipping.GetLabels();
                colLabel.DisplayMember = "Name";
                colLabel.ValueMember = "TypeLabel";

                GridViewComboBoxColumn colPackageSize = dGVTemplate.Columns["ColumnPackageSize"] as GridViewComboBoxColumn;
                // The full package list is bound here. dGVTemplate_CellBeginEdit narrows it while
                // a package-size cell is edited, and dGVTemplate_CellEndEdit puts it back.
                colPackageSize.DataSource = Shipping.PackageTypes;
                colPackageSize.DisplayMember = "Name";
                colPackageSize.ValueMember = "Id";

                // Binding the rows last means every combo column already has a source when the
                // cells are first drawn.
                dGVTemplate.DataSource = lDeliveries;
            }
            radWaitingBar1.StopWaiting();
        }
        #endregion

        /// <summary>
        /// Gathers all input on the UI thread (the row id and, for one package size, the chosen
        /// SKU) into fields before bwCheck starts. The worker reads only those fields and never
        /// touches the grid.
        /// </summary>
        private void SendTestPackage_Click(object sender, EventArgs e)
        {
            if (bwCheck.IsBusy) return;

            GridViewSelectedRowsCollection rows = this.dGVTemplate.SelectedRows;

            if (dGVTemplate.SelectedRows.Count > 0)
            {
                // Only the first selected row is used. CheckId is handed to bwCheck through a
                // field, because the worker reads no argument.
                CheckId = (int) rows.FirstOrDefault().Cells["ColumnId"].Value;

                // An empty package size becomes 0. That matches no PackageType unless one has Id
                // 0, and then the dialog below is skipped.
                int checkPackage = rows.FirstOrDefault().Cells["ColumnPackageSize"].Value == null ? 0 : (int) rows.FirstOrDefault().Cells["ColumnPackageSize"].Value;

                // Example: a row whose package size cell holds 5 looks up the PackageType with Id
                // 5. If that entry's SKU is INPOST_STANDARD, the size dialog opens.
                PackageType checkSize = Shipping.PackageTypes.Where(x => x.Id == checkPackage).FirstOrDefault();

                // For INPOST_STANDARD the concrete size is chosen in a dialog. The returned SKU is
                // kept in SKUPackage and used by bwCheck in place of the template's SKU.
                if (checkSize != null && checkSize.SKU == "INPOST_STANDARD")
                {
                    PackageSizes_cs frm = new PackageSizes_cs();
                    // The dialog lists only the package types that share the selected size's
                    // DeliveryTypeID.
                    frm.lPackages = Shipping.GetPackageTypes(checkSize.DeliveryTypeID);
                    frm.ShowDialog();

                    // SKUPackage is overwritten only here. bwCheck later uses it in place of the
                    // row's own package SKU.
                    SKUPackage = frm.GetSKU();
                }

                radWaitingBar1.StartWaiting();
                // A click while a test parcel is still being sent is ignored at the top of this
                // method, because bwCheck is checked with IsBusy.
                bwCheck.RunWorkerAsync();
            }
            else
            {
                // With no row selected, no worker starts and the waiting bar is not shown.
                MessageBox.Show("Należy najpierw wybrać szablon!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves a row as soon as its values change. The row is found by both delivery_Id and
        /// IdUstawienia, so a row whose Id is null (read as 0) or belongs to another setting
        /// matches nothing and is not written.
        /// </summary>
        private void dGVTemplate_RowsChanged(object sender, GridViewCollectionChangedEventArgs e)
        {
            // CellBeginEdit is detached while the row is saved and attached again at the end. It
            // is re-attached even after a caught exception, because the catch does not leave the
            // method.
            dGVTemplate.CellBeginEdit -= dGVTemplate_CellBeginEdit;

            // Only the first new item is handled. Other items in the same change event are not
            // saved.
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
                try
                {
                    if (e.NewItems[0] is GridViewDataRowInfo)
                    {
                        using (ralrotro context = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 0)))
                        {
                            GridViewDataRowInfo row = e.NewItems[0] as GridViewDataRowInfo;

                            // A null Id becomes 0, which matches no stored row, so nothing is
                            // written for it.
                            int sId = row.Cells["ColumnId"].Value == null ? 0 : (int) row.Cells["ColumnId"].Value;

                            var xTemplate = context.Deliveries.Where(x => x.delivery_Id == sId && x.delivery_Setting == IdUstawienia).FirstOrDefault();

                            if (xTemplate != null)
                            {                                
                                // An empty template cell is stored as -1, while the other combo
                                // cells fall back to 0 or "". A template of -1 matches no
                                // DeliveryType in lTemplates when a test parcel is sent.
                                xTemplate.delivery_Template = row.Cells["ColumnTemplate"].Value == null ? -1 : (int) row.Cells["ColumnTemplate"].Value;
                                // A null check box counts as false, so an untouched cell is stored
                                // as "no cash on delivery" or "no insurance".
                                xTemplate.delivery_PaymentOnDelivery = row.Cells["ColumnPobraniowka"].Value != null && (bool) row.Cells["ColumnPobraniowka"].Value;
                                xTemplate.delivery_ShipmentInsurance = row.Cells["ColumnUbezpieczeniowka"].Value != null && (bool) row.Cells["ColumnUbezpieczeniowka"].Value;
                                // Empty decimal cells are stored as 0.00. The cell-to-field
                                // mapping is: ColumnX to height, ColumnY to width, ColumnZ to
                                // depth.
                                xTemplate.delivery_ShipmentWeight = row.Cells["ColumnWaga"].Value == null ? 0.00M : (decimal) row.Cells["ColumnWaga"].Value;
                                xTemplate.delivery_ShipmentHeight = row.Cells["ColumnX"].Value == null ? 0.00M : (decimal) row.Cells["ColumnX"].Value;
                                xTemplate.delivery_ShipmentWidth = row.Cells["ColumnY"].Value == null ? 0.00M : (decimal) row.Cells["ColumnY"].Value;
                                xTemplate.delivery_ShipmentDepth = row.Cells["ColumnZ"].Value == null ? 0.00M : (decimal) row.Cells["ColumnZ"].Value;
                                // Stores the printer name, because the printer column uses "Key"
                                // as both its display and value member.
                                xTemplate.delivery_Printer = row.Cells["ColumnPrinter"].Value == null ? "" : row.Cells["ColumnPrinter"].Value.ToString();
                                xTemplate.delivery_Label = row.Cells["ColumnLabel"].Value == null ? 0 : (int) row.Cells["ColumnLabel"].Value;
                                // The package size is stored as a PackageType Id, with 0 when
                                // empty. bwCheck and SendTestPackage_Click look it up in
                                // Shipping.PackageTypes.
                                xTemplate.delivery_PackageSize = row.Cells["ColumnPackageSize"].Value == null ? 0 : (int) row.Cells["ColumnPackageSize"].Value;

                                // Copies the saved values back into the list bound to the grid, so
                                // the bound objects stay equal to the database row.
                                // delivery_Template is not copied here.
                                var delivery = lDeliveries.Where(x => x.delivery_Id == xTemplate.delivery_Id).FirstOrDefault();

                                if (delivery != null)
                                {
                                    delivery.delivery_Label = xTemplate.delivery_Label;
                                    delivery.delivery_PaymentOnDelivery = xTemplate.delivery_PaymentOnDelivery;
                                    delivery.delivery_ShipmentInsurance = xTemplate.delivery_ShipmentInsurance;
                                    delivery.delivery_ShipmentWeight = xTemplate.delivery_ShipmentWeight;
                                    delivery.delivery_ShipmentHeight = xTemplate.delivery_ShipmentHeight;
                                    delivery.delivery_ShipmentWidth = xTemplate.delivery_ShipmentWidth;
                                    delivery.delivery_ShipmentDepth = xTemplate.delivery_ShipmentDepth;
                                    delivery.delivery_Printer = xTemplate.delivery_Printer;
                                    delivery.delivery_Label = xTemplate.delivery_Label;
                                    delivery.delivery_PackageSize = xTemplate.delivery_PackageSize;
                                }

                                // SingleUpdate writes this one entity straight away without
                                // SaveChanges, so each row change costs its own database round
                                // trip.
                                context.SingleUpdate(xTemplate);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the row is not saved, but the grid keeps the edited values.
                    // The grid then shows values that differ from the database until the form is
                    // reloaded.
                    if (evLog != null) evLog.WriteEntry("Error: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }
            // Re-attaching here, at the end of the method, covers both a saved row and a change
            // event that had no new items.
            dGVTemplate.CellBeginEdit += dGVTemplate_CellBeginEdit;
        }

        /// <summary>
        /// Runs on a worker thread and reports back only through errMsg, errState and ShippingId,
        /// which bwCheck_RunWorkerCompleted reads on the UI thread. An exception leaves errMsg
        /// empty, so nothing is shown and the error goes only to the event log.
        /// </summary>
        private void bwCheck_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared first because errMsg is shared with the load step. Any text left in it would
            // make the completion handler show a message for this run.
            errMsg = string.Empty;

            try
            {
                // load info about package
                using (ralrotro context = new ralrotro(Form1.GetConnStr(Form1.ralrotroBD, 0)))
                {
                    // The template is read again from the database, not from the grid. A test send
                    // therefore uses the values of the last successful row save.
                    var xTemplate = context.Deliveries.Where(x => x.delivery_Id == CheckId && x.delivery_Setting == IdUstawienia).FirstOrDefault();

                    if (xTemplate != null)
                    {
                        // If delivery_Template matches nothing (for example -1), tShipping is null
                        // and the next line throws. The outer catch then only logs the error.
                        DeliveryType tShipping = lTemplates.Where(y => y.Id == xTemplate.delivery_Template).FirstOrDefault();

                        // Picks the parcel implementation from the template's Id. Every later call
                        // on the courier (checking the connection and sending) goes through this
                        // object.
                        IParcel parcel = Fabryka.WybierzSpedytora(tShipping.Id);

                        // The courier name is derived from the template's Currier value, and its
                        // prefix then selects the credential entry. The name is also compared with
                        // "INPOST" further down.
                        string CurrierName = Shipping.GetCurrierName(tShipping.Currier);

                        CurrierPrefix curCurrier = Shipping.ChooseCurrier(CurrierName);
                    
                        // Courier credentials are looked up by the courier's prefix. The sender
                        // data is looked up under the fixed key "sender".
                        AuthParcel auth = uDelivery.SetObject<AuthParcel>(curCurrier.Prefix);
                        ShipperName shipper = uDelivery.SetObject<ShipperName>("sender");

                        // sprawdzam czy sa wszystkie parametry
                        OutputParcel check = parcel.CheckConnection(auth);

                        // Stays empty when the row's package size matches no PackageType.
                        string packSKU = string.Empty;

                        var packSize = Shipping.PackageTypes.Where(x => x.Id == xTemplate.delivery_PackageSize).FirstOrDefault();

                        // Same INPOST_STANDARD rule as in SendTestPackage_Click. When packSize is
                        // not found, ServiceSizeType stays an empty string.
                        if (packSize != null && packSize.SKU == "INPOST_STANDARD")
                        {
                            packSKU = SKUPackage;
                        }
                        else if (packSize != null)
                        {
                            packSKU = packSize.SKU;
                        }
                     
                        if (shipper != null)
                        {
                            // Strips dashes from the sender postal code before sending, so
                            // "00-123" becomes "00123". A null postalCode throws here.
                            shipper.postalCode = shipper.postalCode.Replace("-", String.Empty).Trim();
                        }

                        // The parcel is sent only when the connection check on the credentials
                        // succeeds. Otherwise the check message is shown as a configuration error.
                        if (check.Result)
                        {
                            // The service, label, cash-on-delivery, insurance and sizes come from
                            // the stored template. The receiver, amount, currency, comment and
                            // content are fixed test values.
                            InputParcel VarParcel = new InputParcel()
                            {
                                ServiceSizeType = packSKU,
                                LabelType = xTemplate.delivery_Label ?? 0,
                                ServiceType = tShipping.SKU,

                                Amount = 100,
                                Authorization = auth,
                                COD = (Boolean) xTemplate.delivery_PaymentOnDelivery,
                                Comment = "Test labelki",
                                Content = "Payments",
                                Currency = "PLN",
                                Insurance = (Boolean) xTemplate.delivery_ShipmentInsurance,
                                PackSizes = new Sizes
                                {
                                    SizeX = xTemplate.delivery_ShipmentWidth == null ? "0" : xTemplate.delivery_ShipmentWidth.ToString(),
                                    SizeY = xTemplate.delivery_ShipmentHeight == null ? "0" : xTemplate.delivery_ShipmentHeight.ToString(),
                                    SizeZ = xTemplate.delivery_ShipmentDepth == null ? "0" : xTemplate.delivery_ShipmentDepth.ToString(),
                                    Weight = xTemplate.delivery_ShipmentWeight == null ? "0" : xTemplate.delivery_ShipmentWeight.ToString()
                                },
                                Payment = new PAYMENTDATA
                                {
                                    accountNumber = "",
                                    paymentMethod = PayMethod.BankTransfer
                                },
                                Receiver = new ReceiverAddress
                                {
                                    name = "Jan Testowy",
                                    city = "Warszawa",
                                    addressType = "",
                                    street = "Siódmy CimRodowy",
                                    houseNumber = "4/5A",
                                    contactEmail = "odbiorca@test.example",
                                    apartmentNumber = "",
                                    contactPerson = "Jan Testowy",
                                    contactPhone = "111-123-222",
                                    country = "PL",
                                    IsCompany = true,
                                    postalCode = "00-123",
                                    isPackstation = false,
                                    isPostfiliale = false,
                                    postnummer = "",
                                    TaxID = "1234567890",
                                    CompanyName = "Firma Testowa"
                                },
                                Reference = string.Format("{0}", Guid.NewGuid()),
                                ServiceID = tShipping.Id,
                                DeliveryPoint = "",
                                Shipper = shipper                                                             
                            };

                            // InPost parcels get a fixed delivery point. Other couriers keep the
                            // empty DeliveryPoint.
                            if (CurrierName == "INPOST")
                            {
                                VarParcel.DeliveryPoint = "WAW01M";
                            }

                            // The parcel is sent only after a successful connection check. The
                            // output carries the shipment, order and tracking numbers, the status
                            // and the optional label content.
                            OutputParcel checkWysylki = parcel.SendTheParcel(VarParcel);

                            if (checkWysylki.Result)
                            {
                                errState = false;

                                // On success this text only marks the run as non-empty. The
                                // message box builds its own text from ShippingId.
                                errMsg = "Przesyłka została wysłana! Oznaczenie listu przewozowego: ";

                                // The test waybill is stored under the current setting and
                                // template, with no document id and the fixed document number
                                // PTEST.
                                waybill or = new waybill
                                {            
                                    Carrier = (int) tShipping.Currier,
                                    Date = checkWysylki.Created,
                                    DocumentId = null,
                                    Number = checkWysylki.ShipmentId,
                                    CurrierOrder = checkWysylki.OrderId,
                                    Setting = IdUstawienia,
                                    DocumentNumber = "PTEST",
                                    Shipment = tShipping.Id,
                                    Template = xTemplate.delivery_Id,
                                    State = checkWysylki.Status,
                                    TrackingNumber = checkWysylki.TrackingNumber
                                };

                                ShippingId = checkWysylki.ShipmentId;

                                // The waybill is inserted before the file is saved, because
                                // SaveFile is keyed by or.Id, which is set by the insert.
                                context.SingleInsert(or);

                                if (checkWysylki.Content != null )
                                {
                                    // The label content is saved under the "waybills" area with
                                    // the new waybill's id, and only when the courier returned
                                    // content.
                                    UniversalControl.SaveFile("waybills", checkWysylki.Content, or.Id);
                                }
                            }
                            else
                            {
                                errState = true;
                                // The courier's own message is shown as the error text.
                                errMsg = checkWysylki.Message;
                            }
                        }
                        else
                        {
                            errState = true;
                            errMsg = "Błąd konfiguracji przesyłki! " + check.Message;
                        }
                    }
                    else
                    {
                        errState = true;
                        // Reached when no row matches CheckId under the current setting, for
                        // example when the row was removed after the grid was loaded.
                        errMsg = "Proszę najpierw wybrać szablon! ";
                    }
                }
            }
            catch (Exception ex)
            {
                errState = true;
                // errMsg is not reset here. If the exception happens after the success text was
                // set, for example during the waybill insert, errState true makes the completion
                // handler show that success text as an error.
                if (evLog != null) evLog.WriteEntry("Error: " + ex.Message, System.Diagnostics.EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Runs on the UI thread after bwCheck_DoWork, so the message boxes and the waiting bar can
        /// be touched safely here.
        /// </summary>
        private void bwCheck_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An empty errMsg means either nothing ran or an exception was only logged. In both
            // cases only the waiting bar is stopped.
            if (!string.IsNullOrEmpty(errMsg))
            {
                if (errState)
                {
                    // The error branch adds an "Error: " prefix to whatever errMsg holds.
                    MessageBox.Show("Error: " + errMsg, "Błąd!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {           
                    // The success branch ignores the text in errMsg and builds its own message
                    // from ShippingId.
                    MessageBox.Show("Przesyłka została wysłana! Oznaczenie listu przewozowego: " + ShippingId, "Informacja!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // Always stopped, whatever the outcome, which ends the wait started in
            // SendTestPackage_Click.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Narrows the package-size list to entries whose DeliveryTypeID equals the row's template. If
        /// none match, it shows the entries with DeliveryTypeID 0, so the drop-down is not left
        /// empty. dGVTemplate_CellEndEdit puts the full list back, so other rows can still show
        /// their names.
        /// </summary>
        private void dGVTemplate_CellBeginEdit(object sender, GridViewCellCancelEventArgs e)
        {
            if (e.Column.FieldName == "ColumnPackageSize")
            {
                // An empty template cell counts as 0, so it gets the same list as a template that
                // has no package types of its own.
                int templateId = e.Row.Cells["ColumnTemplate"].Value == null ? 0 : (int)e.Row.Cells["ColumnTemplate"].Value;

                GridViewComboBoxColumn colPackageSize = dGVTemplate.Columns["ColumnPackageSize"] as GridViewComboBoxColumn;
                // Example: for template 3 with no PackageType whose DeliveryTypeID is 3, the
                // second query runs and the drop-down shows the entries with DeliveryTypeID 0.
                var packageTypes = Shipping.PackageTypes.Where(x => x.DeliveryTypeID == templateId).ToList();
                if (packageTypes.Count == 0)
                {
                    packageTypes = Shipping.PackageTypes.Where(x => x.DeliveryTypeID == 0).ToList();
                }
                colPackageSize.DataSource = packageTypes;
                colPackageSize.DisplayMember = "Name";
                colPackageSize.ValueMember = "Id";
            }            
        }

        private void dGVTemplate_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            if (e.Column.FieldName == "ColumnPackageSize")
            {
                GridViewComboBoxColumn colPackageSize = dGVTemplate.Columns["ColumnPackageSize"] as GridViewComboBoxColumn;
                // Restoring the full list lets the package-size ids of other rows, which may
                // belong to other templates, resolve to names again.
                colPackageSize.DataSource = Shipping.PackageTypes;
                colPackageSize.DisplayMember = "Name";
                colPackageSize.ValueMember = "Id";
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// components holds the context menu, which was created with it in InitializeComponent.
        /// Controls added to the form are disposed by base.Dispose.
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
        /// Builds the grid with twelve columns. Each column's Name and FieldName match the cell
        /// keys used by the handlers above, and the Id column is read-only. It also wires the
        /// handlers for loading, grid editing, the context menu and both background workers. Adding
        /// and deleting rows in the grid are turned off, so only existing templates can be edited.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridViewTextBoxColumn gridViewTextBoxColumn1 = new GridViewTextBoxColumn();
            GridViewTextBoxColumn gridViewTextBoxColumn2 = new GridViewTextBoxColumn();
            GridViewComboBoxColumn gridViewComboBoxColumn1 = new GridViewComboBoxColumn();
            GridViewComboBoxColumn gridViewComboBoxColumn2 = new GridViewComboBoxColumn();
            GridViewComboBoxColumn gridViewComboBoxColumn3 = new GridViewComboBoxColumn();
            GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new GridViewCheckBoxColumn();
            GridViewCheckBoxColumn gridViewCheckBoxColumn2 = new GridViewCheckBoxColumn();
            GridViewComboBoxColumn gridViewComboBoxColumn4 = new GridViewComboBoxColumn();
            GridViewDecimalColumn gridViewDecimalColumn1 = new GridViewDecimalColumn();
            GridViewDecimalColumn gridViewDecimalColumn2 = new GridViewDecimalColumn();
            GridViewDecimalColumn gridViewDecimalColumn3 = new GridViewDecimalColumn();
            GridViewDecimalColumn gridViewDecimalColumn4 = new GridViewDecimalColumn();
            TableViewDefinition tableViewDefinition1 = new TableViewDefinition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(szablony_cs));
            this.windows8Theme1 = new Telerik.WinControls.Themes.Windows8Theme();
            this.dGVTemplate = new RadGridView();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.SendTestPackage = new ToolStripMenuItem();
            this.bwLoad = new BackgroundWorker();
            this.radWaitingBar1 = new RadWaitingBar();
            this.dotsSpinnerWaitingBarIndicatorElement1 = new DotsSpinnerWaitingBarIndicatorElement();
            this.bwCheck = new BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.dGVTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVTemplate.MasterTemplate)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dGVTemplate
            // 
            this.dGVTemplate.ContextMenuStrip = this.contextMenuStrip1;
            this.dGVTemplate.Dock = DockStyle.Fill;
            this.dGVTemplate.Location = new System.Drawing.Point(0, 0);
            this.dGVTemplate.Margin = new Padding(4);
            // 
            // 
            // 
            this.dGVTemplate.MasterTemplate.AllowAddNewRow = false;
            this.dGVTemplate.MasterTemplate.AllowCellContextMenu = false;
            this.dGVTemplate.MasterTemplate.AllowColumnChooser = false;
            this.dGVTemplate.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.dGVTemplate.MasterTemplate.AllowColumnReorder = false;
            this.dGVTemplate.MasterTemplate.AllowDeleteRow = false;
            this.dGVTemplate.MasterTemplate.AllowDragToGroup = false;
            this.dGVTemplate.MasterTemplate.AllowRowHeaderContextMenu = false;
            this.dGVTemplate.MasterTemplate.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridViewTextBoxColumn1.AllowResize = false;
            gridViewTextBoxColumn1.DataType = typeof(int);
            gridViewTextBoxColumn1.FieldName = "ColumnId";
            gridViewTextBoxColumn1.HeaderText = "Id";
            gridViewTextBoxColumn1.MaxWidth = 80;
            gridViewTextBoxColumn1.Name = "ColumnId";
            gridViewTextBoxColumn1.ReadOnly = true;
            gridViewTextBoxColumn1.Width = 80;
            gridViewTextBoxColumn2.FieldName = "ColumnName";
            gridViewTextBoxColumn2.HeaderText = "Nazwa";
            gridViewTextBoxColumn2.MaxWidth = 200;
            gridViewTextBoxColumn2.MinWidth = 100;
            gridViewTextBoxColumn2.Name = "ColumnName";
            gridViewTextBoxColumn2.Width = 170;
            gridViewComboBoxColumn1.FieldName = "ColumnTemplate";
            gridViewComboBoxColumn1.HeaderText = "Szablon";
            gridViewComboBoxColumn1.Name = "ColumnTemplate";
            gridViewComboBoxColumn1.Width = 160;
            gridViewComboBoxColumn2.FieldName = "ColumnPrinter";
            gridViewComboBoxColumn2.HeaderText = "Drukarka";
            gridViewComboBoxColumn2.Name = "ColumnPrinter";
            gridViewComboBoxColumn2.Width = 155;
            gridViewComboBoxColumn3.FieldName = "ColumnLabel";
            gridViewComboBoxColumn3.HeaderText = "Etykieta";
            gridViewComboBoxColumn3.Name = "ColumnLabel";
            gridViewComboBoxColumn3.Width = 112;
            gridViewCheckBoxColumn1.FieldName = "ColumnPobraniowka";
            gridViewCheckBoxColumn1.HeaderText = "Pobranie";
            gridViewCheckBoxColumn1.MinWidth = 80;
            gridViewCheckBoxColumn1.Name = "ColumnPobraniowka";
            gridViewCheckBoxColumn1.Width = 80;
            gridViewCheckBoxColumn2.FieldName = "ColumnUbezpieczeniowka";
            gridViewCheckBoxColumn2.HeaderText = "Ubezpieczenie";
            gridViewCheckBoxColumn2.MinWidth = 90;
            gridViewCheckBoxColumn2.Name = "ColumnUbezpieczeniowka";
            gridViewCheckBoxColumn2.Width = 90;
            gridViewComboBoxColumn4.FieldName = "ColumnPackageSize";
            gridViewComboBoxColumn4.HeaderText = "Rozmiar paczki";
            gridViewComboBoxColumn4.MinWidth = 150;
            gridViewComboBoxColumn4.Name = "ColumnPackageSize";
            gridViewComboBoxColumn4.Width = 219;
            gridViewDecimalColumn1.FieldName = "ColumnWaga";
            gridViewDecimalColumn1.HeaderText = "Waga";
            gridViewDecimalColumn1.MaxWidth = 100;
            gridViewDecimalColumn1.MinWidth = 100;
            gridViewDecimalColumn1.Name = "ColumnWaga";
            gridViewDecimalColumn1.Width = 100;
            gridViewDecimalColumn2.DisableHTMLRendering = false;
            gridViewDecimalColumn2.FieldName = "ColumnX";
            gridViewDecimalColumn2.HeaderText = "Wysokość";
            gridViewDecimalColumn2.MaxWidth = 100;
            gridViewDecimalColumn2.MinWidth = 100;
            gridViewDecimalColumn2.Name = "ColumnX";
            gridViewDecimalColumn2.Width = 100;
            gridViewDecimalColumn3.FieldName = "ColumnY";
            gridViewDecimalColumn3.HeaderText = "Szerokość";
            gridViewDecimalColumn3.MaxWidth = 100;
            gridViewDecimalColumn3.MinWidth = 100;
            gridViewDecimalColumn3.Name = "ColumnY";
            gridViewDecimalColumn3.Width = 100;
            gridViewDecimalColumn4.FieldName = "ColumnZ";
            gridViewDecimalColumn4.HeaderText = "Głębokość";
            gridViewDecimalColumn4.MaxWidth = 100;
            gridViewDecimalColumn4.MinWidth = 100;
            gridViewDecimalColumn4.Name = "ColumnZ";
            gridViewDecimalColumn4.Width = 100;
            this.dGVTemplate.MasterTemplate.Columns.AddRange(new GridViewDataColumn[] {
            gridViewTextBoxColumn1,
            gridViewTextBoxColumn2,
            gridViewComboBoxColumn1,
            gridViewComboBoxColumn2,
            gridViewComboBoxColumn3,
            gridViewCheckBoxColumn1,
            gridViewCheckBoxColumn2,
            gridViewComboBoxColumn4,
            gridViewDecimalColumn1,
            gridViewDecimalColumn2,
            gridViewDecimalColumn3,
            gridViewDecimalColumn4});
            this.dGVTemplate.MasterTemplate.EnableFiltering = true;
            this.dGVTemplate.MasterTemplate.EnableGrouping = false;
            this.dGVTemplate.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.dGVTemplate.Name = "dGVTemplate";
            this.dGVTemplate.ShowGroupPanel = false;
            this.dGVTemplate.Size = new System.Drawing.Size(1476, 408);
            this.dGVTemplate.TabIndex = 3;
            this.dGVTemplate.ThemeName = "Windows8";
            this.dGVTemplate.CellBeginEdit += new GridViewCellCancelEventHandler(this.dGVTemplate_CellBeginEdit);
            this.dGVTemplate.CellEndEdit += new GridViewCellEventHandler(this.dGVTemplate_CellEndEdit);
            this.dGVTemplate.RowsChanged += new GridViewCollectionChangedEventHandler(this.dGVTemplate_RowsChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.SendTestPackage});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(189, 26);
            // 
            // SendTestPackage
            // 
            this.SendTestPackage.Image = ((System.Drawing.Image)(resources.GetObject("SendTestPackage.Image")));
            this.SendTestPackage.Name = "SendTestPackage";
            this.SendTestPackage.Size = new System.Drawing.Size(188, 22);
            this.SendTestPackage.Text = "Wyślij przesyłkę testową";
            this.SendTestPackage.Click += new EventHandler(this.SendTestPackage_Click);
            // 
            // bwLoad
            // 
            this.bwLoad.DoWork += new DoWorkEventHandler(this.bwLoad_DoWork);
            this.bwLoad.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwLoad_RunWorkerCompleted);
            // 
            // radWaitingBar1
            // 
            this.radWaitingBar1.Location = new System.Drawing.Point(368, 156);
            this.radWaitingBar1.Name = "radWaitingBar1";
            this.radWaitingBar1.ShowText = true;
            this.radWaitingBar1.Size = new System.Drawing.Size(301, 94);
            this.radWaitingBar1.TabIndex = 5;
            this.radWaitingBar1.ThemeName = "Windows8";
            this.radWaitingBar1.WaitingIndicators.Add(this.dotsSpinnerWaitingBarIndicatorElement1);
            this.radWaitingBar1.WaitingIndicatorSize = new System.Drawing.Size(150, 100);
            this.radWaitingBar1.WaitingSpeed = 100;
            this.radWaitingBar1.WaitingStyle = WaitingBarStyles.DotsSpinner;
            // 
            // dotsSpinnerWaitingBarIndicatorElement1
            // 
            this.dotsSpinnerWaitingBarIndicatorElement1.DisabledTextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.Name = "dotsSpinnerWaitingBarIndicatorElement1";
            this.dotsSpinnerWaitingBarIndicatorElement1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.dotsSpinnerWaitingBarIndicatorElement1.UseCompatibleTextRendering = false;
            // 
            // bwCheck
            // 
            this.bwCheck.DoWork += new DoWorkEventHandler(this.bwCheck_DoWork);
            this.bwCheck.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bwCheck_RunWorkerCompleted);
            // 
            // szablony_cs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1476, 408);
            this.Controls.Add(this.radWaitingBar1);
            this.Controls.Add(this.dGVTemplate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "szablony_cs";
            this.Text = "Szablony przesyłek";
            this.ThemeName = "Windows8";
            this.Load += new EventHandler(this.szablony_cs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dGVTemplate.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGVTemplate)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radWaitingBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
