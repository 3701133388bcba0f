/*
 * A Telerik form that lists orders from the ERP database, matches each order to a stored delivery
 * setting, and sends the ticked ones to a carrier as shipments. On load, bwLoad runs the static
 * LoadOrders off the UI thread. It filters and enriches the orders, then loads their line items
 * and delivery addresses, and its completion handler binds the lookup columns and the grid.
 * Clicking rButMake checks that every ticked order has a package size, then bwMake runs
 * MakeShipping. For each order, MakeShipping connects to the carrier, sends the parcel, stores a
 * waybill and prints the label. The workers and handlers pass their results through the form's
 * fields, errMsg included, so each completion handler reads what its DoWork left behind.
 */
using bralaVik.Rejestry.Helpers;
using emoToolKit;
using emoToolKit.Parcel;
using static emoToolKit.Parcel.Shipping;
using Microsoft.Win32;
using subiekt2sklep.Helpers;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Shipping = emoToolKit.Parcel.Shipping;
namespace subiekt2sklep.Formatki.Przesylki
{
    public partial class Orders_cs : RadForm
    {

        /// <summary>
        /// Program id used to look up the configured SQL texts and passed on to LoadOrders and
        /// MakeShipping.
        /// </summary>
        private int idProgramu;
        /// <summary>
        /// Demo flag; in demo mode LoadOrders counts today's waybills and matched orders and may
        /// set isDemoLock.
        /// </summary>
        private bool isDemo;
        /// <summary>
        /// Set from LoadOrders; when true, the completion handler leaves the grid unbound, so
        /// nothing can be ticked or sent.
        /// </summary>
        private bool isDemoLock;
        /// <summary>
        /// Stored delivery settings; MakeShipping reads carrier credentials from it by carrier
        /// prefix and sender data under the "sender" key.
        /// </summary>
        private bralaVik.Rejestry.Helpers.Delivery deliverySettings;
        /// <summary>
        /// Settings id that scopes waybills and deliveries, and is passed as the parameter of every
        /// configured SQL query.
        /// </summary>
        private int idUstawienia;
        /// <summary>
        /// Optional event log; errors are written to it only when it is set.
        /// </summary>
        private bralaVik.Helpers.EventLogHelper eventLog;

        /// <summary>
        /// Orders bound to the grid; the grid writes the Make checkbox back into these objects, and
        /// both workers read the ticked ones from here.
        /// </summary>
        private List<UniversalControl.Order> lOrders;
        /// <summary>
        /// Orders returned by MakeShipping with their Message and TrackingNumber filled in; this
        /// list is handed to the report dialog.
        /// </summary>
        private List<UniversalControl.Order> lOrdersShipping;
        private List<CurrierList> lCurriers;
        private List<DeliveryType> lShippings;
        private List<UniversalControl.MiejsceDostawy> lDeliveryAddress;
        private List<model.Delivery> lDeliveries;

        /// <summary>
        /// Hand-off of the error text from a worker's DoWork to its RunWorkerCompleted; the
        /// completion handlers compare it with string.Empty.
        /// </summary>
        private string errMsg;
        private bool error;

        private List<PackageType> lTypes;
        /// <summary>
        /// Backing field for lItems, the order line items that are passed to the package size
        /// dialog.
        /// </summary>
        private List<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack> itemPacks;

        public Orders_cs()
        {
            // Lists start empty so the fields are non-null before the first load replaces them;
            // lItems is set through its property, which writes itemPacks.
            InitializeComponent();
            lOrders = new List<UniversalControl.Order>();
            lOrdersShipping = new List<UniversalControl.Order>();
            lCurriers = new List<CurrierList>();
            lShippings = new List<DeliveryType>();
            lDeliveryAddress = new List<UniversalControl.MiejsceDostawy>();
            lDeliveries = new List<model.Delivery>();
            errMsg = string.Empty;
            // Package types are taken once from the static Shipping list and later passed to
            // LoadOrders to resolve each delivery's package size.
            lTypes = Shipping.PackageTypes;
            lItems = new List<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack>();
        }

        /// <summary>
        /// Settable inputs read by the load and make workers; they must be set before the form
        /// loads, because Load starts bwLoad at once.
        /// </summary>
        public int IdProgramu { get => idProgramu; set => idProgramu = value; }
        public bool IsDemo { get => isDemo; set => isDemo = value; }
        public bralaVik.Rejestry.Helpers.Delivery uDelivery { get => deliverySettings; set => deliverySettings = value; }
        public int IdUstawienia { get => idUstawienia; set => idUstawienia = value; }
        public bralaVik.Helpers.EventLogHelper evLog { get => eventLog; set => eventLog = value; }
        public List<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack> lItems { get => itemPacks; set => itemPacks = value; }

        private void Orders_cs_Load(object sender, EventArgs e)
        {
            // The waiting bar covers rPMain while the background load runs;
            // bwLoad_RunWorkerCompleted stops it.
            radWaitingBar1.AssociatedControl = rPMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Static and driven only by its input object, so it needs no form instance and can run on
        /// the worker thread. It returns orders, lookups, items and addresses, or sets Error and
        /// Msg when an exception occurs.
        /// </summary>
        public static UniversalControl.OutputOrder LoadOrders(UniversalControl.InuputOrder input)
        {
            UniversalControl.OutputOrder output = new UniversalControl.OutputOrder();
            try
            {
                using (model.ralrotro context = new model.ralrotro(Form1.GetConnStr("ralrotro"), 0))
                {
                    int count = 0;
                    // Midnight of today, so the count covers waybills created today for this
                    // setting.
                    DateTime dateDemo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                    if (input.IsDemo)
                    {
                        // A demo installation that already created any waybill today is locked at
                        // once.
                        count = context.Waybills.Where(x => x.Setting == input.IdUstawienia && x.Date > dateDemo)
                            .Count();
                        if (count > 0)
                        {
                            output.IsDemoLock = true;
                        }
                    }
                    // Outside demo mode count stays 0, so this block and the check inside the loop
                    // always pass.
                    if (count < 11)
                    {
                        //Ustawienia podstawowe
                        List<UniversalControl.Order> lOrders = context.Database.SqlQuery<UniversalControl.Order>(input.QueryOrder, input.IdUstawienia)
                            .ToList();
                        output.lCurriers = Shipping.GetCurriers();
                        output.lShippings = Shipping.DeliveryTypes;
                        output.lDeliveries = context.Deliveries.Where(x => x.delivery_Setting == input.IdUstawienia).ToList();
                        List<UniversalControl.Order> remove = new List<UniversalControl.Order>();
                        // Orders without a delivery method cannot be matched to a delivery
                        // setting, so they are dropped before matching.
                        lOrders = lOrders.Where(x => !string.IsNullOrEmpty(x.DeliveryMethod))
                            .ToList();
                        foreach (UniversalControl.Order order in lOrders)
                        {
                            // Delivery names are compared trimmed and lower-cased, so " Kurier "
                            // matches "kurier". The first matching setting wins.
                            model.Delivery checkDeliver = output.lDeliveries.Where(x => x.delivery_Name.Trim().ToLower() == order.DeliveryMethod.Trim().ToLower())
                                .FirstOrDefault();
                            // An order is kept only if its delivery exists, has a template and
                            // that template is above zero. Every other order, and every order once
                            // the demo count has passed 10, goes to the remove list.
                            if (count < 11)
                            {
                                if (checkDeliver != null)
                                {
                                    if (checkDeliver.delivery_Template != null)
                                    {
                                        if (checkDeliver.delivery_Template.Value > 0)
                                        {
                                            // Each kept order raises the demo count. Starting from
                                            // 0, the lock is set when count reaches 10, and once
                                            // count is 11 the next orders fail the check above and
                                            // are removed.
                                            if (input.IsDemo)
                                            {
                                                count++;
                                                if (count == 10)
                                                {
                                                    output.IsDemoLock = true;
                                                }
                                            }
                                            // delivery_Template holds the id of a DeliveryType,
                                            // which gives the carrier and the Shipment value shown
                                            // in the Shipment combo column.
                                            DeliveryType type = output.lShippings.Where(x => x.Id == checkDeliver.delivery_Template)
                                                .FirstOrDefault();
                                            // Template stores the delivery row id, matching the
                                            // ValueMember of the Template column and the lookup
                                            // done later in MakeShipping.
                                            order.Template = checkDeliver.delivery_Id;
                                            order.Shipment = type.Id;
                                            order.Printer = checkDeliver.delivery_Printer;
                                            order.Carrier = (int)type.Currier;
                                            // The package size comes from the delivery setting,
                                            // not from the order itself.
                                            PackageType packages = input.lTypes.Where(x => x.Id == checkDeliver.delivery_PackageSize)
                                                .FirstOrDefault();
                                            if (packages != null)
                                            {
                                                order.PackageSizeId = checkDeliver.delivery_PackageSize;
                                                // SKU "S" or an empty SKU is shown as "Koperta"; any
                                                // other SKU shows the package type's name.
                                                if (packages.SKU == "S" || string.IsNullOrEmpty(packages.SKU))
                                                {
                                                    order.PackageSize = "Koperta";
                                                }
                                                else
                                                {
                                                    order.PackageSize = packages.Name;
                                                }
                                            }
                                            else
                                            {
                                                // An empty PackageSize is the value rButMake_Click
                                                // treats as missing, so this order must get a size
                                                // before it can be sent.
                                                order.PackageSize = "";
                                                order.PackageSizeId = 0;
                                            }
                                        }
                                        else
                                        {
                                            remove.Add(order);
                                        }
                                    }
                                    else
                                    {
                                        remove.Add(order);
                                    }
                                }
                                else
                                {
                                    remove.Add(order);
                                }
                            }
                            else
                            {
                                remove.Add(order);
                            }
                        }
                        // Orders are removed after the loop, because removing them during the
                        // foreach would invalidate the enumerator.
                        if (remove.Count > 0)
                        {
                            foreach (UniversalControl.Order order in remove)
                            {
                                lOrders.Remove(order);
                            }
                        }
                        output.lOrders = lOrders;
                        //Pobranie pozycji
                        string queryItems = string.Format(input.QueryItem, string.Join(",", lOrders.Select(x => x.Id)),
                                string.Format("[{0}]", input.ErpDB));
                        output.lItems = context.Database.SqlQuery<emoToolKit.Parcel.Formatki.UniversalControl.ItemPack>(queryItems, input.IdUstawienia)
                            .ToList();
                        //Pobranie miejsca dostawy
                        string queryDelivery = string.Format(input.QueryDelivery, string.Join(",", lOrders.Select(x => x.DeliveryAddressId)),
                                string.Format("[{0}]", input.ErpDB));
                        output.lDeliveryAddress = context.Database.SqlQuery<UniversalControl.MiejsceDostawy>(queryDelivery, input.IdUstawienia)
                            .ToList();
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception from the queries ends the load; Msg is set here, and the
                // completion handler shows it instead of binding the grid.
                output.Error = true;
                output.Msg = "Nie udało się załadować zamówień:\n" + ex.Message;
                if (input.evLog != null)
                {
                    input.evLog.WriteEntry(output.Msg, EventLogEntryType.Error);
                }
            }
            return output;
        }
        private void bwLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only the order query has the ERP database name formatted in here; the item and
            // address queries are formatted inside LoadOrders, once the order ids are known.
            string erpDB = Form1.GetERPDatabase();
            string queryOrder = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(this.idProgramu, "ZAM"), erpDB);
            string queryItem = lormeVan.Get.Query.ConfigurationManager.GetWartosc(this.IdProgramu, "PRZPOZ");
            string queryDelivery = lormeVan.Get.Query.ConfigurationManager.GetWartosc(this.IdProgramu, "MDW");

            UniversalControl.OutputOrder output = LoadOrders(new UniversalControl.InuputOrder
            {
                IdUstawienia = this.idUstawienia,
                IsDemo = this.IsDemo,
                QueryOrder = queryOrder,
                QueryItem = queryItem,
                QueryDelivery = queryDelivery,
                lTypes = this.lTypes,
                ErpDB = erpDB,
                evLog = this.evLog,
                IdProgramu = this.idProgramu
            });
            // These fields are written on the worker thread and read by bwLoad_RunWorkerCompleted,
            // which runs after DoWork has returned.
            lOrders = output.lOrders;
            errMsg = output.Msg;
            isDemoLock = output.IsDemoLock;
            lShippings = output.lShippings;
            lDeliveries = output.lDeliveries;
            lCurriers = output.lCurriers;
            lItems = output.lItems;
            lDeliveryAddress = output.lDeliveryAddress;
        }

        /// <summary>
        /// Runs on the UI thread. It binds the three combo columns before the grid's DataSource, so
        /// the cells show names for the stored ids from the start.
        /// </summary>
        private void bwLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (errMsg == string.Empty)
            {
                if (!isDemoLock)
                {
                    // The Template column maps delivery_Id to the delivery name; this column is
                    // hidden.
                    GridViewComboBoxColumn deleveryColumn = dGVOrders.Columns["Template"] as GridViewComboBoxColumn;
                    deleveryColumn.DataSource = lDeliveries;
                    deleveryColumn.DisplayMember = "delivery_Name";
                    deleveryColumn.ValueMember = "delivery_Id";

                    GridViewComboBoxColumn carriersColumn = dGVOrders.Columns["Carrier"] as GridViewComboBoxColumn;
                    carriersColumn.DataSource = lCurriers;
                    carriersColumn.DisplayMember = "Name";
                    carriersColumn.ValueMember = "Id";

                    // The Shipment column maps DeliveryType Id to its name, and is the visible
                    // delivery form column.
                    GridViewComboBoxColumn typesColumn = dGVOrders.Columns["Shipment"] as GridViewComboBoxColumn;
                    typesColumn.DataSource = lShippings;
                    typesColumn.DisplayMember = "Name";
                    typesColumn.ValueMember = "Id";

                    dGVOrders.DataSource = lOrders;
                }
            }
            else
            {
                MessageBox.Show(errMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The demo notice is shown on every load in demo mode, and the extra warning only when
            // the lock is set.
            if (IsDemo)
            {
                MessageBox.Show("Wersja demonstracyjna lub instalacja ustawień nie pozwala na utworzenie więcej niż 10 przesyłek", "Wersja demo", MessageBoxButtons.OK,
                               MessageBoxIcon.Information);
                if (isDemoLock)
                {
                    MessageBox.Show("Powtórna próba uzyskania przesyłek w ciągu jednego dnia może skutkować kosztami, lub zablokowaniem Państwa konta w serwisie kuriera",
                            "Brak wersji trwałej", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Processes the given orders one after another within a single database context. Each
        /// order ends with a Message and, on success, a tracking number. Progress is reported after
        /// every order, whatever its outcome. An exception stops the loop, and output.lOrders is
        /// only assigned once the loop has finished.
        /// </summary>
        public static UniversalControl.OutputMakeShipping MakeShipping(UniversalControl.InuputMakeShipping input)
        {
            UniversalControl.OutputMakeShipping output = new UniversalControl.OutputMakeShipping();
            try
            {
                using (model.ralrotro context = new model.ralrotro(Form1.GetConnStr("ralrotro"), 0))
                {
                    int progress = 1;
                    foreach (UniversalControl.Order item in input.lOrders)
                    {
                        // Preset so that every failure path below leaves this text as the tracking
                        // number.
                        item.TrackingNumber = "Niedostępny";

                        // The delivery address is matched by the order's DeliveryAddressId within
                        // the addresses loaded by LoadOrders.
                        var sprzedawca = input.lDeliveryAddress
                            .Where(x => x.Id == item.DeliveryAddressId)
                            .FirstOrDefault();
                        if (sprzedawca != null)
                        {
                            // The delivery setting is read again from the database by the row id
                            // stored in Template, so the current dimensions, label type, COD and
                            // insurance are used.
                            model.Delivery checkDeliver = context.Deliveries.Where(x => x.delivery_Id == item.Template && x.delivery_Setting == input.IdUstawienia)
                                .FirstOrDefault();
                            if (checkDeliver != null)
                            {
                                DeliveryType delivery = DeliveryTypes.Where(x => x.Id == item.Shipment)
                                    .FirstOrDefault();
                                // The IParcel implementation is chosen from the delivery type id.
                                // Credentials are then read from the stored settings under the
                                // carrier's prefix.
                                IParcel model = Fabryka.WybierzSpedytora(delivery.Id);
                                CurrierPrefix currier = Shipping.ChooseCurrier(Shipping.GetCurrierName(delivery.Currier));
                                AuthParcel authorization = input.uDelivery.SetObject<AuthParcel>(currier.Prefix);
                                ShipperName shipper = input.uDelivery.SetObject<ShipperName>("sender");
                                OutputParcel checkConnection = model.CheckConnection(authorization);
                                // Both branches yield the package type's SKU, so packageType is
                                // that SKU when the type is found and an empty string otherwise.
                                string packageType = String.Empty;
                                var typePackage = Shipping.PackageTypes.Where(x => x.Id == item.PackageSizeId)
                                    .FirstOrDefault();
                                if (typePackage != null && typePackage.SKU == "S")
                                {
                                    packageType = typePackage.SKU;
                                }
                                else if (typePackage != null)
                                {
                                    packageType = typePackage.SKU;
                                }
                                // The sender's postal code is sent without dashes, so "12-345"
                                // becomes "12345".
                                if (shipper != null)
                                {
                                    shipper.postalCode = shipper.postalCode.Replace("-", "")
                                        .Trim();
                                }
                                // The parcel is only built and sent after the carrier accepts the
                                // credentials; otherwise the connection message is recorded.
                                if (checkConnection.Result)
                                {
                                    // The prepared address supplies street, number, postal code,
                                    // city and company; the receiver's name uses the raw Nazwa
                                    // from the delivery address.
                                    UniversalControl.MiejsceDostawy adres = PrepereAddress(sprzedawca, input.evLog);
                                    string street = adres.Ulica;
                                    string postalCode = adres.KodPocztowy;
                                    string city = adres.Miejscowosc;
                                    string company = adres.Nazwa;
                                    string number = adres.NrDomu;
                                    string flatNumber = adres.NrLokalu;
                                    // Missing dimensions or weight are sent as "0", and a missing
                                    // label type as 0. IsCompany is true whenever the order has a
                                    // tax id. Reference joins Id and Number, for example 42 and
                                    // "ZK 7" give "42 ZK 7".
                                    InputParcel data = new InputParcel
                                    {
                                        ServiceSizeType = packageType,
                                        Content = "Zawartość paczki",
                                        Comment = "Komentarz wewnętrzny",
                                        LabelType = checkDeliver.delivery_Label ?? 0,
                                        ServiceType = delivery.SKU,
                                        Amount = 100,
                                        Authorization = authorization,
                                        COD = checkDeliver.delivery_PaymentOnDelivery,
                                        Insurance = checkDeliver.delivery_ShipmentInsurance,
                                        Currency = "PLN",
                                        PackSizes = new Sizes
                                        {
                                            SizeX = checkDeliver.delivery_ShipmentWidth == null ? "0" : checkDeliver.delivery_ShipmentWidth.Value.ToString(),
                                            SizeY = checkDeliver.delivery_ShipmentHeight == null ? "0" : checkDeliver.delivery_ShipmentHeight.Value.ToString(),
                                            SizeZ = checkDeliver.delivery_ShipmentDepth == null ? "0" : checkDeliver.delivery_ShipmentDepth.Value.ToString(),
                                            Weight = checkDeliver.delivery_ShipmentWeight == null ? "0" : checkDeliver.delivery_ShipmentWeight.Value.ToString()
                                        },
                                        Payment = new PAYMENTDATA
                                        {
                                            accountNumber = "",
                                            paymentMethod = 0
                                        },
                                        Receiver = new ReceiverAddress
                                        {
                                            name = sprzedawca.Nazwa,
                                            city = city,
                                            addressType = string.Empty,
                                            CompanyName = company,
                                            houseNumber = number,
                                            contactEmail = item.Email,
                                            apartmentNumber = flatNumber,
                                            contactPerson = "Sprzedający",
                                            contactPhone = item.Phone,
                                            country = sprzedawca.Kraj,
                                            IsCompany = string.IsNullOrEmpty(item.TaxID) ? false : true,
                                            postalCode = postalCode,
                                            street = street,
                                            isPackstation = false,
                                            isPostfiliale = false,
                                            postnummer = string.Empty,
                                            TaxID = item.TaxID
                                        },
                                        Reference = string.Format("{0} {1}", item.Id, item.Number),
                                        ServiceID = delivery.Id,
                                        DeliveryPoint = "",
                                        Shipper = shipper
                                    };
                                    // A pickup point is sent only when the order has one;
                                    // otherwise DeliveryPoint stays empty.
                                    if (!string.IsNullOrEmpty(item.DeliveryPoint))
                                    {
                                        data.DeliveryPoint = item.DeliveryPoint;
                                    }

                                    OutputParcel outputSend = model.SendTheParcel(data);
                                    if (outputSend.Result)
                                    {
                                        // The waybill row records the carrier's ids and status;
                                        // these rows are what LoadOrders counts for the demo lock.
                                        waybill file = new waybill
                                        {
                                            Carrier = (int)delivery.Currier,
                                            Date = outputSend.Created,
                                            DocumentId = item.Id,
                                            Number = outputSend.ShipmentId,
                                            CurrierOrder = outputSend.OrderId,
                                            Setting = input.IdUstawienia,
                                            DocumentNumber = item.Number,
                                            Shipment = delivery.Id,
                                            Template = checkDeliver.delivery_Id,
                                            State = outputSend.Status,
                                            TrackingNumber = outputSend.TrackingNumber
                                        };
                                        // When the carrier returns no tracking number, the
                                        // shipment id is shown in its place.
                                        item.TrackingNumber = string.IsNullOrEmpty(outputSend.TrackingNumber) ? outputSend.ShipmentId : outputSend.TrackingNumber;
                                        context.SingleInsert(file);
                                        // Labels are handled only when the order has a printer;
                                        // without one, the shipment is created and nothing is
                                        // saved or printed.
                                        if (!string.IsNullOrEmpty(item.Printer))
                                        {
                                            // If the send response already contains the label, it
                                            // is saved under the waybill id and printed. Otherwise
                                            // the label is requested separately with the ids just
                                            // stored.
                                            if (outputSend.Content != null)
                                            {
                                                UniversalControl.SaveFile("PDF", outputSend.Content, file.Id);
                                                emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(outputSend.Content, item.Printer, input.evLog);
                                                item.Message = "Poprawnie utworzono przesyłkę i wysyłono na drukarkę";
                                            }
                                            else
                                            {
                                                var label = new InputLabel { Authorization = authorization, OrderId = !string.IsNullOrEmpty(file.CurrierOrder) ? file.CurrierOrder : string.Empty, ShipmentId = !string.IsNullOrEmpty(file.Number) ? file.Number : string.Empty, TrackingNumber = !string.IsNullOrEmpty(file.TrackingNumber) ? file.TrackingNumber : string.Empty, LabelType = checkDeliver.delivery_Label ?? 0 };
                                                OutputParcel print = model.PrintLabel(label);
                                                if (print.Result)
                                                {
                                                    emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(print.Content, item.Printer, input.evLog);
                                                    item.Message = "Poprawnie utworzono nadano przesyłkę i wysłano na drukarkę";
                                                }
                                                else
                                                {
                                                    item.Message = "Przesyłka utworzona, ale nie udało się wygenerować etykiety: " + print.Message;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            item.Message = "Brak drukarki, dokument został utworzony";
                                        }

                                    }
                                    else
                                    {
                                        item.Message = "Nie udało się utworzyć przesyłki: " + outputSend.Message;
                                    }
                                }
                                else
                                {
                                    item.Message = "Nie udało się połączyć ze spedytorem: " + checkConnection.Message;
                                }
                            }
                            else
                            {
                                item.Message = "Zdarzenie nie posiada uzupełnionego szablonu";
                            }
                        }
                        else
                        {
                            item.Message = "Nie odnaleziono miejsca dostawy";
                        }
                        // The value reported is the count of processed orders, not a percentage;
                        // bwMake_ProgressChanged converts it.
                        input.bw.ReportProgress(progress);
                        progress++;
                    }
                }
                output.lOrders = input.lOrders;
            }
            catch (Exception ex)
            {
                // Orders processed before the exception keep their messages, but the completion
                // handler shows only this error.
                output.Error = true;
                output.Msg = "Nie udało się utowrzyć przesyłki:\n" + ex.Message;
                if (input.evLog != null)
                {
                    input.evLog.WriteEntry(output.Msg, EventLogEntryType.Error);
                }
            }
            return output;
        }

        private void bwMake_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only ticked orders are sent; the worker is passed in so MakeShipping can report
            // progress.
            List<UniversalControl.Order> lOrdersSetting = lOrders.Where(x => x.Make)
                .ToList();
            UniversalControl.OutputMakeShipping processOrders = MakeShipping(new UniversalControl.InuputMakeShipping
            {
                lOrders = lOrdersSetting,
                lDeliveryAddress = this.lDeliveryAddress,
                IdProgramu = this.IdProgramu,
                IdUstawienia = this.IdUstawienia,
                uDelivery = this.uDelivery,
                bw = (BackgroundWorker)sender,
                evLog = this.evLog
            });
            // Results are passed to the UI thread through fields read in
            // bwMake_RunWorkerCompleted.
            lOrdersShipping = processOrders.lOrders;
            errMsg = processOrders.Msg;
        }

        private void bwMake_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After the report closes, the list is loaded again so that processed orders and the
            // demo count are refreshed. A failed run shows its error instead of the report.
            if (errMsg == string.Empty)
            {
                Raport_cs report = new Raport_cs();
                report.lOrders = lOrdersShipping;
                report.ShowDialog();
            }
            else
            {
                MessageBox.Show(errMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            radWaitingBar1.AssociatedControl = rPMain;
            radWaitingBar1.StartWaiting();
            bwLoad.RunWorkerAsync();
        }

        private void bwMake_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage is recomputed from the number of ticked orders, for example 3
            // processed of 8 gives 37.5 and 1 of 3 gives 33.33. With none ticked, the text is left
            // unchanged.
            BackgroundWorker worker = (BackgroundWorker)sender;
            decimal procent = 0;
            int ordersToCreate = lOrders.Where(x => x.Make)
                .Count();
            if (ordersToCreate > 0)
            {
                procent = Math.Round(Convert.ToDecimal(e.ProgressPercentage) / ordersToCreate * 100, 2);
                radWaitingBar1.Text = String.Format("Postęp {0}%", procent);
            }
        }

        /// <summary>
        /// Handles only data rows whose package size is null, "0" or empty. The size dialog opens
        /// only when the row's PackageSizeId points to a package type with SKU "T".
        /// </summary>
        private void dGVOrders_CellClick(object sender, GridViewCellEventArgs e)
        {
            if (e.Row.Index > -1)
            {
                if (e.Row.Cells["PackageSize"].Value == null || e.Row.Cells["PackageSize"].Value.ToString() == "0" || string.IsNullOrEmpty(e.Row.Cells["PackageSize"].Value.ToString()))
                {
                    int OrderId = (int)e.Row.Cells["Id"].Value;
                    UniversalControl.Order order = lOrders.Where(x => x.Id == OrderId)
                        .FirstOrDefault();
                    int checkPackage = (int)e.Row.Cells["PackageSizeId"].Value;
                    PackageType type = Shipping.PackageTypes.Where(x => x.Id == checkPackage)
                        .FirstOrDefault();
                    if (type != null && type.SKU == "T")
                    {
                        PackageSizes_cs container = new PackageSizes_cs();
                        // The dialog receives this order's line items and the package types that
                        // belong to the same delivery type.
                        container.lItems = lItems.Where(x => x.OrderID == OrderId)
                            .ToList();
                        container.lPackages = Shipping.GetPackageTypes(type.DeliveryTypeID);
                        container.ShowDialog();
                        // GetIdPackage is read after the dialog closes; a value above zero is
                        // taken as a chosen size.
                        container.GetSKU();
                        int idPackage = container.GetIdPackage();
                        if (idPackage > 0)
                        {
                            PackageType newType = Shipping.PackageTypes.Where(x => x.Id == idPackage)
                                .FirstOrDefault();
                            // The order object and the row cells are both updated, so the grid and
                            // the list that bwMake reads stay in step.
                            order.PackageSize = newType.Name;
                            order.PackageSizeId = idPackage;
                            e.Row.Cells["PackageSize"].Value = newType.Name;
                            e.Row.Cells["PackageSizeId"].Value = idPackage;
                            dGVOrders.MasterTemplate.Refresh();
                            dGVOrders.Refresh();
                            e.Row.ErrorText = string.Empty;
                        }
                        else
                        {
                            // The row error text marks the order until a size is chosen, and the
                            // tooltip handler shows it.
                            e.Row.ErrorText = "Nie wybrano rozmiaru paczki";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tooltips appear after 500 ms. With no text, a default message with an info icon is
        /// shown; any existing text is shown with an error icon.
        /// </summary>
        private void dGVOrders_ToolTipTextNeeded(object sender, ToolTipTextNeededEventArgs e)
        {
            e.ToolTip.AutomaticDelay = 500;
            if (string.IsNullOrEmpty(e.ToolTipText))
            {
                e.ToolTipText = "Nie wybrano rozmiazru paczki";
                e.ToolTip.ToolTipIcon = ToolTipIcon.Info;
            }
            else
            {
                e.ToolTip.ToolTipIcon = ToolTipIcon.Error;
            }
        }
        /// <summary>
        /// Checks each ticked order before starting bwMake. Only an exactly empty PackageSize
        /// blocks the run, and only when its grid row is found, where the error text is set. Rows
        /// that pass have their error text cleared.
        /// </summary>
        private void rButMake_Click(object sender, EventArgs e)
        {
            List<UniversalControl.Order> lOrdersSetting = lOrders.Where(x => x.Make)
                .ToList();
            bool error = false;
            foreach (UniversalControl.Order item in lOrdersSetting)
            {
                GridViewRowInfo row = dGVOrders.Rows.Where(x => (int)x.Cells["Id"].Value == item.Id)
                    .FirstOrDefault();
                if (item.PackageSize == "")
                {
                    if (row != null)
                    {
                        row.ErrorText = "Nie wybrano rozmiazru paczki";
                        error = true;
                    }
                }
                else
                {
                    if (row != null)
                    {
                        row.ErrorText = string.Empty;
                    }
                }
            }
            if (!error)
            {
                radWaitingBar1.AssociatedControl = rPMain;
                radWaitingBar1.StartWaiting();
                bwMake.RunWorkerAsync();
            }
            else
            {
                // The refresh makes the error texts just set visible on the rows.
                dGVOrders.MasterTemplate.Refresh();
                dGVOrders.Refresh();
            }
        }
    }
}
