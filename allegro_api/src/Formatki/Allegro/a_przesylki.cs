/*
 * Lists marketplace orders that still need a shipment, lets the user pick parcel sizes for each,
 * then creates the shipments, records waybills in the ERP and local tables, and prints the labels.
 * Loading runs on bwLoad: it downloads checkout forms and delivery services, drops orders that
 * already have a waybill, and builds the grid rows (showOrder), the raw orders (lOrders), one
 * OrderPackageType per order, the ERP items and the ERP numbers. The size dialog, opened by
 * double-click or before export, stores the chosen packs in ManyPackages and on the order's
 * OrderPackageType and marks it configured. Export runs ParcelExport on bwExport, then shows the
 * report and reloads the list. These lists are filled on worker threads and read on the UI thread.
 */
using allegro_api.Models;
using allegro_api.obiekty;
using allegro_api.obiekty.Allegro;
using allegro_api.obiekty.Interfejs;
using valroDex.Connection.Configuration;
using bralaVik.Cryptography;
using bralaVik.Helpers;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using lormeVan.Get.Query;
using lormeVan.Set;
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery;
using emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request;
using emoToolKit.Helpers;
using static emoToolKit.Parcel.Shipping;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using static emoToolKit.Parcel.Formatki.UniversalControl;
using SetPaczka = emo.SharedCode.webAPI.Order.Dokumenty.SetPaczka;
using Produkty = bralaVik.Rejestry.Helpers.Produkty;
using Printer = allegro_api.Models.Printer;

namespace allegro_api.Formatki.Allegro
{
    public partial class a_przesylki : RadForm
    {
        /// <summary>
        /// Row shape for the configured "GetNumber" query. SqlQuery maps result columns to these
        /// properties by name, so the query must return columns named Id and Number.
        /// </summary>
        public class ErpNumber
        {
            /// <summary>
            /// ERP document id, matched against OrderViewModel.ErpID to fill the grid's NumberERP
            /// column.
            /// </summary>
            public int Id { get; set; }
            public string Number { get; set; }
        }

        /// <summary>
        /// Packaging state for one checkout form, keyed by its GUID. It is created during load,
        /// filled in by the size dialog and read by the export to build the parcel request.
        /// </summary>
        public class OrderPackageType
        {
            /// <summary>
            /// Checkout form id. Every lookup takes the first entry with this value.
            /// </summary>
            public string GUID { get; set; }
            /// <summary>
            /// Package type names offered by the matching delivery service. They are handed to the
            /// dialog as AllegroTypes, and stay null when no delivery service matched.
            /// </summary>
            public string[] PackageType { get; set; }
            /// <summary>
            /// Id of the last pack chosen in the dialog. The export reads the per-pack values in
            /// ManyPackages instead.
            /// </summary>
            public int IdPackage { get; set; }
            /// <summary>
            /// Calculated package count from the checkout form, or 1 when it has none. It stays 0
            /// when no delivery service matched.
            /// </summary>
            public int NumberOfPackage { get; set; }
            public string SKUPackage { get; set; }
            /// <summary>
            /// Set to true only when the dialog is confirmed with at least one pack. The export
            /// reports orders with false as not configured.
            /// </summary>
            public bool IsOK { get; set; }
            /// <summary>
            /// Size-table entries the dialog may offer, chosen by matching them against the
            /// delivery service name during load.
            /// </summary>
            public List<PackageSizes_cs.PackageType> Packages { get; set; }
            /// <summary>
            /// Packs chosen for this order, in the order they were picked. The export turns each
            /// one into one parcel in the request.
            /// </summary>
            public List<PackagePack> ManyPackages { get; set; } = new List<PackagePack>();
        }

        private const string CryptKey = "CRYPT_KEY_PLACEHOLDER";

        private bralaVik.web.zamowienia zam;

        /// <summary>
        /// Holds the ERP server, the database names and the encrypted credentials. It is passed to
        /// the ERP connection as both the application and the default configuration.
        /// </summary>
        private readonly IDbConnectionConfigurationParameters AppConfig;

        private bool OnlyOneConnection { get; set; }



        /// <summary>
        /// When set, used to find this user's printer assignments in DeliveryUsers after the
        /// export.
        /// </summary>
        public Guid? EmoUserID { get; set; }
        /// <summary>
        /// SQL format string for the ERP item rows. Its placeholders are filled in the load worker.
        /// </summary>
        public string QueryItem { get; set; }
        /// <summary>
        /// User id passed to the ERP flag change.
        /// </summary>
        public int UserID { get; set; }
        public int IdFirmy { get; set; }
        /// <summary>
        /// Selects the ERP connection and the orders component from the factory, and the
        /// configuration that holds the "GetNumber" query.
        /// </summary>
        public int IdProgramu { get; set; }
        public int IdMagazynu { get; set; }
        public int IdUstawienia { get; set; }
        public string WybranaAukcja { get; set; }
        public DateTime DataZakonczenia { get; set; }
        public string AppName { get; set; }
        /// <summary>
        /// Source of the download filters (PackingDays, ShippingStatus, OnlyERPOrders), the sender
        /// address, the ERP flag and the printer and label defaults. It must be set before the form
        /// loads.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }
        /// <summary>
        /// Only its OnlyOneConnection value is read here, to decide whether the ERP connection
        /// input gets a fresh GUID.
        /// </summary>
        public Produkty uProdukty { get; set; }
        /// <summary>
        /// Optional log. Every write is guarded by a null check, so a null log only silences
        /// messages.
        /// </summary>
        public EventLogHelper evLog { get; set; }
        public bool WymusREST { get; set; }
        /// <summary>
        /// Passed to the ERP connection input and from there to the orders component.
        /// </summary>
        private string UrlAPI { get; set; } = string.Empty;
        /// <summary>
        /// Passed to each size dialog as the program name.
        /// </summary>
        public string EmoProgramName { get; set; } = "s2s";

        /// <summary>
        /// Delivery services fetched during load. Both load and export match them by
        /// deliveryMethodId, and the carrier name and carrier id written after export come from
        /// here.
        /// </summary>
        private List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery.Service> lDeliveries = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery.Service>();
        /// <summary>
        /// Chosen packs for all orders, each tagged with the order's ERP id in OrderID. They
        /// preload the size dialog and are replaced as a set when an order's dialog is confirmed.
        /// </summary>
        private List<PackagePack> ManyPackages { get; set; } = new List<PackagePack>();

        /// <summary>
        /// ERP item rows for the listed orders. The size dialog receives only the rows whose
        /// OrderID equals the order's ERP id.
        /// </summary>
        private List<ItemPack> lItems = new List<ItemPack>();
        /// <summary>
        /// Raw checkout forms in the same order as showOrder. The export and the dialogs look up
        /// the delivery address, method and seller message here by GUID.
        /// </summary>
        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform> lOrders = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform>();
        /// <summary>
        /// Grid rows. Their Import flag selects which orders are exported.
        /// </summary>
        public List<OrderViewModel> showOrder = new List<OrderViewModel>();

        /// <summary>
        /// One entry is added per downloaded order on every load, and entries are never removed.
        /// </summary>
        public List<OrderPackageType> OrdersPackages = new List<OrderPackageType>();

        /// <summary>
        /// Result of the latest export, one row per ticked order. It is handed to the report form.
        /// </summary>
        public System.Collections.Generic.List<allegro_api.obiekty.Allegro.RapWayBill> Raport = new System.Collections.Generic.List<allegro_api.obiekty.Allegro.RapWayBill>();

        private readonly string ConnStr = string.Empty;

        private readonly string EmoBaza = string.Empty;

        /// <summary>
        /// Connection string for the local context, the marketplace helper and the size dialogs.
        /// </summary>
        private readonly string ConnStrEmo = string.Empty;

        /// <summary>
        /// ERP database name spliced into both ERP queries.
        /// </summary>
        private readonly string ErpBaza = string.Empty;

        /// <summary>
        /// Only stores the connection settings. Nothing is loaded until the Load event, so the
        /// public settings properties must be assigned before the form is shown.
        /// </summary>
        public a_przesylki(IDbConnectionConfigurationParameters appConfig, string connStr, string connStrEmo, string emoBaza, string erpBaza, string urlAPI, bool onlyOneConnection)
        {
            InitializeComponent();
            this.ConnStr = connStr;
            this.ConnStrEmo = connStrEmo;
            this.EmoBaza = emoBaza;
            this.ErpBaza = erpBaza;
            this.AppConfig = appConfig;
            this.OnlyOneConnection = onlyOneConnection;
            this.UrlAPI = urlAPI;
        }

        /// <summary>
        /// Shows the waiting bar over the grid panel and starts the background load. The grid is
        /// bound when the worker completes.
        /// </summary>
        private void a_przesylki_Load(object sender, EventArgs e)
        {

            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            // RunWorkerAsync throws if the worker is still busy, so the load cannot be started
            // twice at once.
            bwLoad.RunWorkerAsync();
        }

     

        /// <summary>
        /// Runs on the worker thread. A failure in one order is logged with its id and that order
        /// is left out. A failure outside the loop is logged, and the lists keep whatever was added
        /// before it.
        /// </summary>
        private void bwLoad_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // New list instances replace the old ones instead of clearing them, so the grid
                // keeps showing the old list until the completed handler binds the new one.
                lOrders = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform>();
                showOrder = new List<OrderViewModel>();

                // Marketplace helper set up with the same settings that ParcelExport uses.
                allegro_api.obiekty.Allegro.zamowienia ava = new allegro_api.obiekty.Allegro.zamowienia(ConnStrEmo, AppName);
                ava.uAllegro = uAllegro;
                ava.evLog = evLog;

                ava.IdUstawienia = IdUstawienia;
                ava.IdProgramu = IdProgramu;

                // Downloads checkout forms limited by the configured packing days and shipping
                // status.
                List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform> lD = ava.DownLoadAllegro(uAllegro.PackingDays, uAllegro.ShippingStatus);

                lDeliveries = ava.GetDeliveries();

                // en-US is used so that amounts such as "123.45" parse with a point as the decimal
                // separator.
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US", false);
                System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Number;

                // ERP ids of the listed orders that have an ERP transaction, joined with commas
                // into both ERP queries.
                System.Collections.Generic.List<int> listID = new System.Collections.Generic.List<int>();
                // One context serves the per-order lookups and both ERP queries, and is disposed
                // after them.
                using (AllegroContext entities = new AllegroContext(ConnStrEmo))
                {
                    foreach (emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform dr in lD)
                    {
                        try
                        {
                            // The transaction GUID is compared as text because the checkout form
                            // id is a string.
                            var checkOrder = entities.allegro_aukcje_trans.Where(a => a.aut_TransakcjaGuid.ToString() == dr.id).FirstOrDefault();
                            // When only ERP orders are wanted, orders without an ERP transaction
                            // are skipped. Otherwise checkOrder can be null here; such an order has
                            // no waybill or ERP id to look up and is listed with ErpID 0.
                            if (uAllegro.OnlyERPOrders && checkOrder == null) continue;

                            // An order that already has a waybill recorded is not listed again, so
                            // reloading after an export drops the orders shipped successfully.
                            if (checkOrder != null && entities.allegro_waybills.Where(a => a.abill_Transaction == checkOrder.aut_Id).FirstOrDefault() != null) continue;

                            // Collected ERP ids feed both the item query and the ERP-number query
                            // below.
                            if (checkOrder != null) listID.Add(checkOrder.aut_IdProgramu);

                            // Starts with an empty size list so the dialog has a list to show even
                            // when no delivery service matches.
                            OrderPackageType ot = new OrderPackageType()
                            {
                                GUID = dr.id,
                                Packages = new List<PackageSizes_cs.PackageType>()
                            };

                            // First delivery service whose deliveryMethodId equals the order's
                            // delivery method id.
                            emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery.Service delivery = lDeliveries.Where(a => a.id.deliveryMethodId == dr.delivery.method.id).FirstOrDefault();

                            // Built on every pass but not read afterwards.
                            List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery.Service> lPaczkomaty = lDeliveries.Where(a => a.name.ToLower().Contains("paczkomaty")).ToList();


                            // Without a matching delivery method, the order keeps an empty size
                            // list, a null package type and a package count of 0.
                            if (delivery != null)
                            {
                                ot.PackageType = delivery.packageTypes;
                                // Only the delivery name is lowercased, so a size-table
                                // DeliveryTypeID must be lowercase to match. For example, the name
                                // "Kurier Standard" becomes "kurier standard", which contains
                                // "kurier" but not "Kurier".
                                ot.Packages = PackageSizes_cs.PackageTypes.Where(a => delivery.name.ToLower().Contains(a.DeliveryTypeID)).ToList();
                                // An order whose count was not calculated is treated as one
                                // package.
                                ot.NumberOfPackage = dr.delivery.calculatedNumberOfPackages != null ? dr.delivery.calculatedNumberOfPackages.Value : 1;
                            }

                            // OrdersPackages is not cleared between loads, while lOrders and
                            // showOrder are rebuilt. Lookups take the first entry for a GUID, so
                            // after a reload the state chosen earlier for that order is what is
                            // found.
                            OrdersPackages.Add(ot);

                            decimal Brutto;
                            // Amounts arrive with an invariant-style decimal point, so they are
                            // parsed with the en-US culture; a failed parse leaves the total at 0.
                            decimal.TryParse(dr.summary.totalToPay.amount, styles, provider, out Brutto);

                            // With no line items this is null, and the next line throws. The catch
                            // then logs the order and leaves it out of the grid.
                            Lineitem firstOrDefault = dr.lineItems.FirstOrDefault();
                            // The purchase time of the first line item stands for the whole order.
                            DateTime dt = firstOrDefault.boughtAt.ToLocalTime();

                            // Every listed order starts ticked for export. Number holds the GUID,
                            // which the double-click handler reads back from the grid.
                            OrderViewModel esOrder = new OrderViewModel()
                            {
                                GUID = dr.id,
                                Multipack = dr.lineItems.Count() > 1 ? true : false,
                                Import = true,
                                Id = firstOrDefault.offer.id,
                                Number = dr.id,
                                ErpID = checkOrder != null ? checkOrder.aut_IdProgramu : 0,
                                Total = Brutto,
                                Currency = dr.summary.totalToPay.currency,
                                Payment = dr.payment.provider,
                                Delivery = dr.delivery.method.name,
                                Date = dt,
                                Status = dr.status,
                                Customer = !string.IsNullOrEmpty(dr.buyer.companyName) ? dr.buyer.companyName : string.Format("{0} {1}", dr.buyer.firstName, dr.buyer.lastName),
                                TaxNumber = dr.invoice.required == true ? dr.invoice?.address?.company?.taxId ?? string.Empty : string.Empty,
                                Email = dr.buyer.email,
                            };
                            // Both lists are appended together only after every field was read, so
                            // they stay aligned. An order that threw above keeps its
                            // OrdersPackages entry but gets no grid row.
                            lOrders.Add(dr);
                            showOrder.Add(esOrder);
                        }
                        catch (Exception exception)
                        {
                            if (evLog != null)
                            {
                                // Logged with the checkout form id so the skipped order can be
                                // identified.
                                evLog.WriteEntry("Błąd przy ładowaniu zamówienia allegro dla przesyłek. Opis " + exception.Message, dr.id, bralaVik.Helpers.New.EventType.Error);
                            }
                        }
                    }


                    // Both ERP queries run only when at least one listed order has an ERP
                    // transaction, since an empty id list would leave the IN-style list empty.
                    if (listID.Count > 0)
                    {

                        // QueryItem (PakowanieItem) takes the ERP id list as {0} and a bracket-quoted
                        // database prefix as {1}; "]" is doubled so a name containing it stays inside
                        // the brackets. No extra kinds, joins or image ({4} NULL), an empty location.
                        // @p0 is the settings id.
                        string query = string.Format(QueryItem, string.Join(",", listID), string.Format("[{0}].", (ErpBaza ?? string.Empty).Replace("]", "]]")), string.Empty, string.Empty, "NULL", "''", string.Empty);
                        // SqlQuery maps columns to ItemPack properties by name. IdUstawienia is
                        // passed positionally as @p0.
                        lItems = entities.Database.SqlQuery<ItemPack>(query, IdUstawienia).ToList();

                        // Unlike the item query, the database name is inserted unquoted here.
                        string queryNumber = string.Format(ConfigurationManager.GetWartosc(IdProgramu, "GetNumber"), ErpBaza, string.Join(",", listID));

                        // The query text comes from the program configuration for IdProgramu. Its
                        // {0} is the ERP database name and {1} the id list, with the settings id
                        // as @p0.
                        List<ErpNumber> enl = entities.Database.SqlQuery<ErpNumber>(queryNumber, IdUstawienia).ToList();
                        if (enl.Count > 0)
                        {
                            foreach (var item in enl)
                            {
                                // ERP numbers are matched back to grid rows by ERP id; rows
                                // without a match keep an empty NumberERP.
                                OrderViewModel s = showOrder.Where(a => a.ErpID == item.Id).FirstOrDefault();
                                if (s != null)
                                {
                                    s.NumberERP = item.Number;
                                }
                            }
                        }
                    }

                }


            }
            catch (Exception excEntities)
            {
                if (evLog != null)
                {
                   // A failure here skips the remaining orders and the ERP queries. The completed
                   // handler still binds whatever rows were built.
                   evLog.WriteEntry("Błąd przy ładowaniu przesyłek. Opis : " + excEntities.Message, bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        private void bwLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Rebinding happens on the UI thread after the worker ends, because the lists are
            // filled on the worker thread.
            dGVzam.DataSource = showOrder;
            // The bar stops in every case, because DoWork swallows its exceptions and always
            // completes normally.
            radWaitingBar1.StopWaiting();
        }

        /// <summary>
        /// Registers one parcel per ticked order, writes the waybill, flag and status to the ERP
        /// and local tables, then fetches and prints labels. Each order gets exactly one report
        /// row, whatever the outcome.
        /// </summary>
        public void ParcelExport(System.ComponentModel.BackgroundWorker worker = null)
        {
            // Anything thrown outside the per-order try is logged here. Raport then keeps only the
            // rows added so far, and labels are not printed.
            try
            {
                // A fresh list, so the report shows only this run.
                Raport = new List<allegro_api.obiekty.Allegro.RapWayBill>();

                // en-US formats the dimensions with a point as the decimal separator, for example
                // 4.00 from "N2". "N0" rounds and adds group separators, so 39.6 becomes "40" and
                // 1234 becomes "1,234".
                System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("en-US", false);

                // Marketplace helper used for creating parcels and fetching labels.
                allegro_api.obiekty.Allegro.zamowienia ava = new allegro_api.obiekty.Allegro.zamowienia(ConnStrEmo, AppName);
                ava.uAllegro = uAllegro;
                ava.evLog = evLog;
                ava.IdUstawienia = IdUstawienia;
                ava.IdProgramu = IdProgramu;



                // Ticked rows are snapshotted once, so the step count and the progress total refer
                // to the same set.
                List<OrderViewModel> olOrder = showOrder.Where(a => a.Import == true).ToList();

                // Total used in the progress text.
                int Maxi = olOrder.Count;
                int Step = 0;


                // ERP connection chosen by IdProgramu and disposed when the export ends.
                using (lormeVan.Set.Connection.iConnection con = lormeVan.Set.Fabryka.GetConn(IdProgramu))
                {
                    // When OnlyOneConnection is set, the connection input gets a new GUID on each
                    // export. Otherwise it gets an empty string.
                    con.Dane = new Wejcie
                    {
                        GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty,
                        AppConfig = AppConfig,
                        DefaultConfig = AppConfig,
                        IdUstawienia = IdUstawienia,
                        UrlAPI = UrlAPI
                    };

                    if (con.Open())
                    {
                        // The orders component shares the open connection and transaction, so the
                        // flag and waybill updates run on that connection.
                        lormeVan.Set.Zamowienia.IZamowienia zam = lormeVan.Set.Fabryka.GetZamowienia(IdProgramu);
                        zam.Conn = con.Dane.Conn;
                        zam.Trans = con.Dane.Trans;
                        zam.UrlAPI = con.Dane.UrlAPI;
                        // The stored credentials are encrypted with the default DES key and are decrypted
                        // just before being handed to the ERP orders component; the second
                        // database, when set, takes priority.
                        zam.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo()
                        {
                            AppPassword = bralaVik.Cryptography.CryptoDES.Decrypt(AppConfig.AppPassword),
                            AppUserName = bralaVik.Cryptography.CryptoDES.Decrypt(AppConfig.AppUserName),
                            DatabaseName = !string.IsNullOrEmpty(AppConfig.SecondDatabaseName) ? AppConfig.SecondDatabaseName : AppConfig.DatabaseName,
                            IsWindowsAuthentication = AppConfig.IsWindowsAuthentication,
                            Password = bralaVik.Cryptography.CryptoDES.Decrypt(AppConfig.Password),
                            Server = AppConfig.Server,
                            UserName = bralaVik.Cryptography.CryptoDES.Decrypt(AppConfig.UserName),
                            Przekazano = true
                        };

                        // Local context for transaction lookups and the waybill and status
                        // inserts.
                        using (AllegroContext entities = new AllegroContext(ConnStrEmo))
                        {

                            // Each order has its own try, so one failing order does not stop the
                            // rest.
                            foreach (OrderViewModel p in olOrder)
                            {
                                // Report row for this order, added after the try whatever the
                                // outcome.
                                allegro_api.obiekty.Allegro.RapWayBill d =
                                    new allegro_api.obiekty.Allegro.RapWayBill();
                                d.ErrMsg = string.Empty;
                                d.GUID = p.GUID;
                                // Every report row starts as an error and becomes a success only
                                // after the waybill is stored locally.
                                d.IsError = true;
                                d.NumberERP = p.NumberERP;
                                d.Waybill = string.Empty;

                                try
                                {
                                // A missing entry makes the next line throw. The catch then
                                // records the exception message, because the row is still marked
                                // as an error.
                                OrderPackageType orderPackage = OrdersPackages.Where(a => a.GUID == p.GUID).FirstOrDefault();
                                // Only orders whose sizes were confirmed in the size dialog are
                                // sent; others are reported as not configured.
                                if (orderPackage.IsOK)
                                {
                                    // Raw checkout form holding the delivery address, method and
                                    // pickup point for the request.
                                    emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform allegroOrder =
                                           lOrders.Where(a => a.id == p.GUID).FirstOrDefault();

                                    // Stays empty when the street yields no building part.
                                    string BuildingNum = string.Empty;
                                    // Only the last space-separated token of the street is treated
                                    // as the building/local number. For example, "Długa 12/4"
                                    // gives "12/4", and "Długa 12 m 4" gives "4".
                                    var SplitStreet = allegroOrder.delivery.address.street.Split(' ');
                                    // Split returns at least one element. A street ending in a
                                    // space leaves an empty last token, which gives an empty
                                    // building number.
                                    if (SplitStreet.Length > 0)
                                    {

                                        // The last token is split into a building part and a local
                                        // part, which are rejoined below.
                                        emoToolKit.Helpers.AddressHelper.AddressParts addPart = emoToolKit.Helpers.AddressHelper.SplitBuildingAndLocal(SplitStreet.LastOrDefault());

                                        if (!string.IsNullOrEmpty(addPart.LocalPart))
                                        {
                                            // For example, building "12" and local "4" are sent as
                                            // "12/4".
                                            BuildingNum = addPart.BuildingNumber + "/" + addPart.LocalPart;
                                        }
                                        else
                                        {
                                            {
                                                // A null building part is sent as an empty string.
                                                BuildingNum = addPart.BuildingNumber ?? "";
                                            }
                                        }
                                    }


                                    // Same lookup as in the load. It is null when the method is
                                    // not among the fetched services, and later uses guard it with
                                    // ?.
                                    Service delivery = lDeliveries.Where(a => a.id.deliveryMethodId == allegroOrder.delivery.method.id).FirstOrDefault();

                                    emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request.NewParcel np = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request.NewParcel();
                                    // A new command id is generated for each request, so every
                                    // export attempt is a separate parcel command.
                                    np.commandId = Guid.NewGuid().ToString();
                                    // The sender comes from the settings, with the house number
                                    // both appended to the street and sent alone. The receiver
                                    // street is sent whole, with the number derived above. A
                                    // pickup point is sent only when its id is non-empty. The ERP
                                    // number is the reference, and labels are requested as PDF.
                                    np.input = new Input()
                                    {  
                                        deliveryMethodId = allegroOrder.delivery.method.id,
                                        sender = new Sender()
                                        {
                                            city = uAllegro.Miasto,
                                            countryCode = uAllegro.KrajREST,
                                            postalCode = uAllegro.KodPocztowy,
                                            street = uAllegro.Ulica + " " + uAllegro.NrDomu,
                                            company = uAllegro.CompanyName,
                                            email = uAllegro.Email,
                                            streetNumber = uAllegro.NrDomu,
                                            phone = uAllegro.Telefon,
                                            name = uAllegro.Name,
                                        },
                                        receiver = new Receiver()
                                        {
                                            city = allegroOrder.delivery.address.city,
                                            company = allegroOrder.delivery.address.companyName,
                                            countryCode = allegroOrder.delivery.address.countryCode, 
                                            email = allegroOrder.buyer.email,
                                            name = string.Format("{0} {1}", allegroOrder.delivery.address.firstName, allegroOrder.delivery.address.lastName),
                                            phone = allegroOrder.delivery.address.phoneNumber,
                                            postalCode = allegroOrder.delivery.address.zipCode,
                                            street = allegroOrder.delivery.address.street,
                                            streetNumber = BuildingNum,
                                            point = !string.IsNullOrEmpty(allegroOrder.delivery.pickupPoint?.id) ? allegroOrder.delivery.pickupPoint.id : null,
                                        },
                                        referenceNumber = p.NumberERP,
                                        labelFormat = "PDF"

                                    };

                                    // Credentials are attached only when the delivery service
                                    // defines them.
                                    if (!string.IsNullOrEmpty(delivery?.id?.credentialsId))
                                    {
                                        // Without credentials the request carries no
                                        // credentialsId.
                                        np.input.credentialsId = delivery.id.credentialsId;
                                    }


                                    // The parcel array length comes from the marketplace's
                                    // calculated package count (or 1), not from how many packs
                                    // were chosen, so every chosen pack must fit inside it; with a
                                    // count of 2 and three chosen packs, the third write runs past
                                    // the array and the exception fails that order.
                                    int NumberOfPackage = allegroOrder.delivery.calculatedNumberOfPackages ?? allegroOrder.delivery.calculatedNumberOfPackages ?? 1;

                                    // Slots left without a pack stay null. For example, a count of
                                    // 3 with two chosen packs sends a null third entry.
                                    np.input.packages = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request.Package[NumberOfPackage];
                                    // Index of the next slot. It advances once per chosen pack.
                                    int iter = 0;
                                    // Slots are filled in the order the packs were chosen; a slot
                                    // with no matching pack stays null in the request.
                                    foreach (PackagePack pack in orderPackage.ManyPackages)
                                    {

                                        // A pack with a SKU is a predefined size: its dimensions
                                        // come from the size table, each reduced by one. For
                                        // example, a 40 × 30 × 20 cm, 5 kg entry is sent as 39 ×
                                        // 29 × 19 cm and 4.00 kg.
                                        if (!string.IsNullOrEmpty(pack.SKUPackage))
                                        {
                                            // Size-table entry for the pack's id. It can be null
                                            // when the table has no such id.
                                            PackageSizes_cs.PackageType package = PackageSizes_cs.PackageTypes.Where(a => a.Id == pack.IdPackage).FirstOrDefault();
                                            // Label text is the pack's SKU. The type is taken as
                                            // chosen, without the "PACKAGE" default used for
                                            // custom packs.
                                            np.input.packages[iter] = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request.Package()
                                            {
                                                textOnLabel = pack.SKUPackage,
                                                type = pack.TypePackage
                                            };


                                            // With no matching size-table entry, only the label
                                            // text and type are sent, without dimensions or
                                            // weight.
                                            if (package != null)
                                            {
                                                np.input.packages[iter].height = new Height()
                                                {
                                                    unit = "CENTIMETER",
                                                    value = (package.Height - 1).ToString("N0", provider)
                                                };
                                                np.input.packages[iter].length = new Length()
                                                {
                                                    value = (package.Length - 1).ToString("N0", provider),
                                                    unit = "CENTIMETER"
                                                };
                                                np.input.packages[iter].width = new Width()
                                                {
                                                    value = (package.Width - 1).ToString("N0", provider),
                                                    unit = "CENTIMETER"
                                                };
                                                np.input.packages[iter].weight = new Weight()
                                                {
                                                    unit = "KILOGRAMS",
                                                    value = (package.Weight - 1).ToString("N2", provider)
                                                };
                                            }
                                        }
                                        else
                                        {
                                            // A custom pack is sent with the dimensions and weight
                                            // as entered, with no reduction. It defaults to type
                                            // "PACKAGE" when none was chosen.
                                            np.input.packages[iter] = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request.Package()
                                            {
                                                type = string.IsNullOrEmpty(pack.TypePackage) ? "PACKAGE" : pack.TypePackage,
                                                height = new Height() { unit = "CENTIMETER", value = pack.Height.ToString("N0", provider) },
                                                length = new Length() { value = pack.Length.ToString("N0", provider), unit = "CENTIMETER" },
                                                width = new Width() { value = pack.Width.ToString("N0", provider), unit = "CENTIMETER" },
                                                weight = new Weight() { value = pack.Weight.ToString("N2", provider), unit = "KILOGRAMS" }

                                            };
                                        }

                                        // Moves to the next slot for the next chosen pack.
                                        iter++;

                                    }



                                    // Sends the parcel command. The result carries IsError and
                                    // Msg, and on success the waybill number in Number.
                                    allegro_api.obiekty.Interfejs.Package pckg = ava.CreatePackage(np);

                                    // A rejected parcel leaves the ERP and local tables untouched,
                                    // and the row keeps the marketplace message.
                                    if (pckg.IsError)
                                    {
                                        if (evLog != null)
                                        {
                                            evLog.WriteEntry(string.Format("Przy probie dodawania przesyłki do allegro zwrócono błąd. Numer allegro:{0}. Numer ERP:{1}. Opis: {2} ", p.GUID, p.NumberERP, pckg.Msg), bralaVik.Helpers.New.EventType.Warning);
                                        }

                                        d.Waybill = string.Empty;
                                        d.IsError = true;
                                        d.ErrMsg = pckg.Msg;
                                    }
                                    else
                                    {
                                        // Shared out-message for both ERP calls. Neither call's
                                        // message is logged.
                                        string Msg = string.Empty;

                                        // The ERP flag is changed only when a flag is configured.
                                        // A failure is only logged; the waybill is still recorded.
                                        if (uAllegro.FlagParcel > 0)
                                        {
                                            // Orders listed without an ERP transaction carry ErpID
                                            // 0, and that value is passed as it is.
                                            bool isOKFlag = zam.ZmienFlage(p.ErpID.Value, 0, IdUstawienia, UserID, string.Empty, string.Empty, uAllegro.FlagParcel, "Dodanie listu przewozowego (allegro)", out Msg);
                                            if (!isOKFlag)
                                            {
                                                if (evLog != null)
                                                {
                                                    evLog.WriteEntry(string.Format("Błąd przy zmienie flagi przy wystawianiu listu. Numer allegro:{0}. Numer ERP:{1}. ", p.GUID, p.NumberERP), bralaVik.Helpers.New.EventType.Information);
                                                }
                                            }
                                        }


                                        // For an order whose method is missing from the delivery
                                        // list, the carrier name and id are left empty.
                                        bool isOKNumer = zam.ZmienNumerPrzesylki(
                                                            new SetPaczka()
                                                            {
                                                                DokId = p.ErpID.Value,
                                                                NumerPaczki = pckg.Number,
                                                                IdProgramu = IdProgramu,
                                                                Dostawca = delivery?.name
                                                            }, out Msg);

                                        // A failed waybill-number update is only logged. It does
                                        // not turn the report row into an error.
                                        if (!isOKNumer)
                                        {
                                            if (evLog != null)
                                            {
                                                evLog.WriteEntry(string.Format("Błąd przy zmienie paczki przy wystawianiu listu. Numer allegro:{0}. Numer ERP:{1}. ", p.GUID, p.NumberERP), bralaVik.Helpers.New.EventType.Information);
                                            }
                                        }


                                        // The waybill is stored locally only when the transaction
                                        // exists. Without it the parcel already exists at the
                                        // marketplace, but the row is reported as an error.
                                        allegro_api.Models.allegro_aukcje_trans at = entities.allegro_aukcje_trans.Where(a => a.aut_TransakcjaGuid.ToString() == p.GUID).FirstOrDefault();

                                        // The local transaction is looked up by GUID as text, the
                                        // same way the load does.
                                        if (at != null)
                                        {
                                            d.Waybill = pckg.Number;
                                            d.IsError = false;
                                            d.ErrMsg = "OK";

                                            // This record is what the load checks, so after it is
                                            // written the order no longer appears in the list.
                                            allegro_api.Models.allegro_waybill v = new allegro_api.Models.allegro_waybill()
                                            {
                                                abill_Data = DateTime.Now,
                                                abill_Number = pckg.Number,
                                                abill_Transaction = at.aut_Id,
                                                abill_CurrierId = delivery?.carrierId
                                            };


                                            // SingleInsert writes straight to the database; no
                                            // SaveChanges is involved.
                                            entities.SingleInsert(v);

                                            // The ERP status log entry (type 15) is written only
                                            // for orders that are linked to an ERP document.
                                            if (p.ErpID.HasValue && p.ErpID.Value > 0)
                                            {
                                                // Status log entry tying the waybill number to the
                                                // ERP document for this settings id.
                                                wyslane wys_new = new wyslane()
                                                {
                                                    log_Data = DateTime.Now,
                                                    log_Dokument = p.ErpID.Value,
                                                    log_Sklep = IdUstawienia,
                                                    log_Typ = 15,
                                                    log_ShopStatus = 0,
                                                    log_Status = string.Empty,
                                                    log_Msg = string.Format("Numer: {0} ", pckg.Number),
                                                };
                                                // Written straight away like the waybill record, so
                                                // an exception here leaves the waybill stored and
                                                // the row marked "OK".
                                                entities.SingleInsert(wys_new);
                                            }
                                        }
                                        else
                                        {
                                            // The parcel exists at the marketplace but is reported
                                            // as an error, and no label is printed for it.
                                            d.Waybill = string.Empty;
                                            d.IsError = true;
                                            d.ErrMsg = pckg.Msg;
                                            if (evLog != null)
                                            {
                                                evLog.WriteEntry(string.Format("Błąd przy wystawianiu listu. Numer allegro:{0}. Numer ERP:{1}. Opis: {2}  ", p.GUID, p.NumberERP, pckg.Msg), bralaVik.Helpers.New.EventType.Debug);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Orders that were never confirmed in the size dialog are not
                                    // sent at all.
                                    d.Waybill = string.Empty;
                                    d.IsError = true;
                                    d.ErrMsg = "Przesyłka nie została skonfigurowana poprawnie";
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Format("Przesyłka nie została skonfigurowana poprawnie. Opis : ", p.GUID, p.NumberERP), bralaVik.Helpers.New.EventType.Warning);
                                    }
                                }
                                }
                                catch (Exception excOrder)
                                {
                                    // Once the waybill was stored, the row keeps "OK" even if a
                                    // later step throws. The exception is still logged.
                                    if (d.IsError)
                                    {
                                        d.ErrMsg = excOrder.Message;
                                    }
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Format("Błąd przy wystawianiu listu. Numer allegro:{0}. Numer ERP:{1}. Opis: {2} ", p.GUID, p.NumberERP, excOrder.Message), bralaVik.Helpers.New.EventType.Error);
                                    }
                                }

                                // Counted after the order finishes, whether it succeeded or
                                // failed.
                                Step++;
                                // The progress value is a step count, not a percentage;
                                // ProgressChanged turns it into a percentage. For example, step 3
                                // of 12 shows "25%".
                                worker?.ReportProgress(Step, string.Format("Krok {0}/{1}", Step, Maxi));
                                // The row is added after the progress report, so Raport is
                                // complete only when the loop ends.
                                Raport.Add(d);
                            }




                            // Settings defaults, possibly replaced below by a user assignment and
                            // then by the printer's own settings.
                            string paperSize = uAllegro.DefaultPrintSize;
                            string defaultPrinter = uAllegro.DefaultPrinter;
                            int Type = uAllegro.DefaultPrintFormat;

                            // A printer assigned to this user and this computer wins, then the
                            // user's first assignment, then the settings default.
                            if (EmoUserID != null)
                            {
                                // Only assignments with no delivery id count as the user's general
                                // printer.
                                List<DeliveryUser> lUsers = entities.DeliveryUsers.Where(a => a.UserId == EmoUserID && a.DeliveryId == null).ToList();
                                if (lUsers != null && lUsers.Count > 0)
                                {
                                    // The local machine name is compared with the assignment's
                                    // ComputerId.
                                    string host = Dns.GetHostName();
                                    DeliveryUser du = lUsers.Where(a => a.ComputerId == host).FirstOrDefault();
                                    if (du != null)
                                    {
                                        defaultPrinter = du.PrintId;
                                    }
                                    else
                                    {
                                        // With no assignment for this computer, the user's first
                                        // assignment is used.
                                        defaultPrinter = lUsers.FirstOrDefault().PrintId;
                                    }
                                }
                            }


                            // The printer's own paper size and format override the defaults only
                            // when TypePrint is zero or more.
                            Printer pp = entities.Printers.Where(a => a.Setting == IdUstawienia && a.PrintId == defaultPrinter).FirstOrDefault();
                            // A printer with no entry for this settings id leaves the paper size
                            // and format at their defaults.
                            if (pp != null)
                            {
                                if (pp.TypePrint > -1)
                                {
                                    paperSize = pp.SizePrint;
                                    Type = pp.TypePrint;
                                }
                            }


                            //W wyniku powstaja zlecenia transportowe więc nastąpi pobranie etykiet.
                            foreach (allegro_api.obiekty.Allegro.RapWayBill dd in Raport.Where(a => a.IsError == false))
                            {
                                // One waybill per request, so each label is fetched and printed on
                                // its own.
                                string[] s = { dd.Waybill };

                                // Labels are fetched only for rows marked as successful, at the
                                // chosen paper size.
                                allegro_api.obiekty.Interfejs.Message msg = ava.GetLabel(s, paperSize, true);

                                if (!msg.IsError)
                                {
                                    // "0" or empty means no printer; in that case the label is not
                                    // saved to a file either.
                                    if (!string.IsNullOrEmpty(defaultPrinter) && defaultPrinter != "0")
                                    {
                                        // Saved under the configured label path, named after the
                                        // waybill with a .pdf extension.
                                        emoToolKit.Parcel.Formatki.UniversalControl.SaveFile(uAllegro.PathToLabels, msg.Content, dd.Waybill, ".pdf");
                                        // The print format chosen above is passed along with the
                                        // PDF content.
                                        emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(msg.Content, defaultPrinter, evLog, Type);
                                    }
                                    else if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Format("Błąd przy drukowaniu etykiety. Etykieta: {0}. Brak drukarki", dd.Waybill), bralaVik.Helpers.New.EventType.Warning);
                                    }
                                }
                                else
                                {
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Format("Błąd przy generowaniu pdf dla etykiety. Etykeita: {0}. Błąd: {1} ", dd.Waybill, msg.Msg), bralaVik.Helpers.New.EventType.Debug);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // If the ERP connection fails, every ticked order is reported as failed
                        // and nothing is sent.
                        foreach (OrderViewModel dr in olOrder)
                        {
                            // Same row shape as a normal failure, so the report shows each ticked
                            // order.
                            allegro_api.obiekty.Allegro.RapWayBill d = new allegro_api.obiekty.Allegro.RapWayBill();
                            d.ErrMsg = "Błąd połączenia z ERP";
                            d.GUID = dr.GUID;
                            d.IsError = true;
                            d.NumberERP = dr.NumberERP;
                            d.Waybill = string.Empty;
                            Raport.Add(d);
                        }

                        if (evLog != null)
                        {
                            // The connection's own error text is logged. The report rows only say
                            // that the ERP connection failed.
                            evLog.WriteEntry(string.Concat("Błąd przy eksportowaniu przesyłek. Błąd połączenie z ERP : ", con.ErrMsg), bralaVik.Helpers.New.EventType.Information);
                        }
                    }
                }

            }
            catch (Exception exception)
            {
                if (evLog != null)
                {
                    // Logged once for the whole run. The report still opens with the rows
                    // collected so far.
                    evLog.WriteEntry(string.Concat("Błąd przy eksportowaniu przesyłek. Opis : ", exception.Message), bralaVik.Helpers.New.EventType.Error);
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. ReportProgress inside ParcelExport requires
        /// WorkerReportsProgress to be enabled on bwExport.
        /// </summary>
        private void bwExport_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            // The worker is passed so ParcelExport can report progress. ParcelExport returns
            // normally even on failure, so the completed handler always runs.
            ParcelExport(worker);
        }

        /// <summary>
        /// Runs on the UI thread and shows progress as a percentage of the ticked rows.
        /// </summary>
        private void bwExport_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            System.ComponentModel.BackgroundWorker worker = (System.ComponentModel.BackgroundWorker)sender;
            decimal ilesiepowtorzy = Convert.ToDecimal(0);

            // Recounts the ticked rows. This matches the export's snapshot only if no tick changes
            // during the export.
            var d = showOrder.Where(a => a.Import == true).ToList();

            int Maxi = d.Count();
            if (Maxi > 0)
            {
                // Step divided by the ticked count, times 100, rounded to two places. For example,
                // step 1 of 3 gives 33.33.
                ilesiepowtorzy = Math.Round(Convert.ToDecimal((Convert.ToDecimal(e.ProgressPercentage)
                    / (Convert.ToDecimal(Maxi)))) * 100, 2);
                // With no ticked rows the text is left unchanged.
                radWaitingBar1.Text = string.Format("{0}%", ilesiepowtorzy);
            }
        }

        /// <summary>
        /// After the report opens, the list is reloaded so that exported orders drop out of it.
        /// </summary>
        private void bwExport_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after ParcelExport, so the buttons and the report are safe to
            // touch here.
            radWaitingBar1.StopWaiting();
            butExport.Enabled = true;
            butPrzerwa.Enabled = true;

            // The report opens as a child of the same MDI parent as this form.
            a_raport rp = new a_raport();
            rp.MdiParent = this.MdiParent;

            // The report receives the list that the export just filled.
            rp.xWayBills = Raport;
            rp.Show();

            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            // The reload rebuilds the grid. OrdersPackages still holds the earlier entries, which
            // the lookups find first.
            bwLoad.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the UI thread, so the size dialogs open modally one after another before the
        /// background export starts.
        /// </summary>
        private void butExport_Click(object sender, EventArgs e)
        {

            // Before exporting, the size dialog opens for each ticked order that is not yet
            // configured. Cancelling it leaves the order unconfigured, and it is reported as an
            // error.
            foreach (OrderViewModel p in showOrder.Where(a => a.Import == true).ToList())
            {
                OrderPackageType orderPackage = OrdersPackages.Where(a => a.GUID == p.GUID).FirstOrDefault();
                if (!orderPackage.IsOK)
                {
                    try
                    {
                            OrderViewModel rekord = showOrder.Where(x => x.GUID == p.GUID).FirstOrDefault();
                        // Orders without an ERP transaction have ErpID 0, so their items and packs
                        // are looked up under 0.
                        int OrderId = rekord.ErpID.GetValueOrDefault();

                        emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform allegroOrder =
                            lOrders.Where(a => a.id == rekord.GUID).FirstOrDefault();

                        // Existing packs are matched by ERP id. Orders with no ERP id all share id
                        // 0, so they share and replace one another's packs.
                        List<PackagePack> checkpackage = ManyPackages.Where(a => a.OrderID == OrderId).ToList();

                        // A new dialog is created for each order, so no dialog state carries over
                        // between orders.
                        PackageSizes_cs ps = new PackageSizes_cs(EmoProgramName, ConnStrEmo, IdUstawienia, evLog);

                        OrderPackageType ot = OrdersPackages.Where(a => a.GUID == rekord.GUID).FirstOrDefault();

                        // The dialog gets this order's ERP items, the allowed sizes and types, the
                        // package count, the order total and the buyer's message to the seller.
                        ps.lItems = lItems.Where(x => x.OrderID == OrderId).ToList();
                        ps.NoSaveGrid = true;
                        ps.lPackages = ot.Packages;
                        ps.AllegroTypes = ot.PackageType;
                        ps.NumberOfPackage = ot.NumberOfPackage;
                        ps.Amount = rekord.Total;
                        ps.DescriptionDocument = !string.IsNullOrEmpty(allegroOrder.messageToSeller) ? allegroOrder.messageToSeller : string.Empty;


                        if (checkpackage.Count > 0)
                        {
                            // Packs chosen before are loaded into the dialog so the user can edit
                            // them.
                            ps.LoadData(checkpackage);
                        }

                        // Modal, so the next unconfigured order waits until this dialog closes.
                        ps.ShowDialog();

                        if (ps.IsOK)
                        {
                            //Jeżeli mialy pakiety to usown.
                            if (checkpackage.Count > 0)
                            {
                                // Previous packs of the order are replaced, not merged, when the
                                // dialog is confirmed.
                                foreach (PackagePack ckp in checkpackage)
                                {
                                    ManyPackages.Remove(ckp);
                                }
                            }


                            // The packs confirmed in the dialog.
                            List<PackagePack> selectPackage = ps.GetManyPackages();
                            if (selectPackage.Count > 0)
                            {
                                foreach (PackagePack slp in selectPackage)
                                {
                                    // Tags each pack with the ERP id so it is found again when the
                                    // dialog reopens.
                                    slp.OrderID = OrderId;
                                    // After the loop, IdPackage and SKUPackage keep the values of
                                    // the last chosen pack.
                                    ot.IdPackage = slp.IdPackage;
                                    ot.SKUPackage = slp.SKUPackage;
                                }

                                // Set only when at least one pack was chosen. Confirming with no
                                // packs leaves the order unconfigured, so it is reported as an
                                // error.
                                ot.IsOK = true;
                                ot.ManyPackages = selectPackage;
                                // Added to the shared list used to preload the dialog.
                                ManyPackages.AddRange(selectPackage);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (evLog != null)
                        {
                            evLog.WriteEntry("Błąd przy wyborze gabarytu dla allegro. Opis : " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                        }
                    }
                }
            }

            // The export button stays disabled until the completed handler runs, which prevents a
            // second export while bwExport is busy.
            radWaitingBar1.Text = "Trwa eksport danych...";
            radWaitingBar1.AssociatedControl = panel;
            radWaitingBar1.StartWaiting();
            butExport.Enabled = false;
            butPrzerwa.Enabled = true;

            // Starts ParcelExport on the worker thread using the packs chosen above.
            bwExport.RunWorkerAsync();

        }

        /// <summary>
        /// Opens the size dialog for any order row, configured or not, so an order's packs can be
        /// changed before export.
        /// </summary>
        private void dGVzam_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Skips header rows and the first column, so that clicking the Import checkbox does
            // not open the dialog.
            if (e.Row.Index > -1 && e.ColumnIndex > 0)
            {
                try
                {
                    // The Number column holds the checkout form GUID.
                    OrderViewModel rekord = showOrder.Where(x => x.GUID == e.Row.Cells["Number"].Value.ToString()).FirstOrDefault();
                    // Raw order used only for the buyer's message to the seller.
                    emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform allegroOrder =
                                lOrders.Where(a => a.id == rekord.GUID).FirstOrDefault();

                    // Same id as in the export button handler, so both handlers share the packs
                    // stored in ManyPackages.
                    int OrderId = rekord.ErpID.GetValueOrDefault();

                    // Earlier packs for this ERP id, which preload the dialog.
                    List<PackagePack> checkpackage = ManyPackages.Where(a => a.OrderID == OrderId).ToList();

                    PackageSizes_cs ps = new PackageSizes_cs(EmoProgramName, ConnStrEmo, IdUstawienia, evLog);

                    // Entry whose packs and IsOK flag are updated when the dialog is confirmed.
                    OrderPackageType ot = OrdersPackages.Where(a => a.GUID == rekord.GUID).FirstOrDefault();

                    ps.lItems = lItems.Where(x => x.OrderID == OrderId).ToList();
                    ps.lPackages = ot.Packages;
                    ps.NoSaveGrid = true;
                    ps.AllegroTypes = ot.PackageType;
                    ps.NumberOfPackage = ot.NumberOfPackage;
                    ps.Amount = rekord.Total;
                    ps.DescriptionDocument = !string.IsNullOrEmpty(allegroOrder.messageToSeller) ? allegroOrder.messageToSeller : string.Empty;


                    if (checkpackage.Count > 0)
                    {
                        ps.LoadData(checkpackage);
                    }

                    // Closing the dialog without confirming leaves the earlier choice and the row
                    // error as they were.
                    ps.ShowDialog();

                    if (ps.IsOK)
                    {
                        //Jeżeli mialy pakiety to usown.
                        if (checkpackage.Count > 0)
                        {
                            foreach (PackagePack ckp in checkpackage)
                            {
                                // Removes the earlier packs from the shared list, so the confirmed
                                // selection replaces them.
                                ManyPackages.Remove(ckp);
                            }
                        }


                        // If the dialog is confirmed with no packs, the earlier packs are removed
                        // from ManyPackages, but the order keeps its previous ManyPackages and
                        // IsOK, which the export reads.
                        List<PackagePack> selectPackage = ps.GetManyPackages();
                        // Ends up holding the id of the last chosen pack, or 0 when none was
                        // chosen.
                        int bUsedPackage = 0;
                        if (selectPackage.Count > 0)
                        {
                            foreach (PackagePack slp in selectPackage)
                            {
                                slp.OrderID = OrderId;
                                bUsedPackage = slp.IdPackage;
                                ot.IdPackage = slp.IdPackage;
                                ot.SKUPackage = slp.SKUPackage;
                            }

                            // Marks the order as ready for export. This is the same flag the
                            // export button checks.
                            ot.IsOK = true;
                            ot.ManyPackages = selectPackage;
                            ManyPackages.AddRange(selectPackage);
                        }

                        // The row error clears whenever at least one pack was chosen, so the
                        // bUsedPackage test adds nothing beyond the count.
                        if (bUsedPackage > 0 || (bUsedPackage < 1 && selectPackage.Count > 0))
                        {
                            // Clears the row's error marker once at least one pack was chosen.
                            e.Row.ErrorText = string.Empty;
                        }
                        else
                        {
                            // Asks the user to choose a size for this row when the dialog was
                            // confirmed with no packs.
                            e.Row.ErrorText = "Proszę wybrać gabaryt dla tego rekordu.";
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd przy wyborze gabarytu dla allegro. Opis : " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                    }
                }
            }
        }
    }
}
