/*
 * Implements IPZ by sending drop-shipping order lines as JSON to a B2B web service through a
 * WebClient whose base address comes from UrlAPI. B2BPZ splits the lines into groups in one of two
 * ways: one group per order in one-to-one mode, or one group per distributor, warehouse and
 * currency otherwise. It builds a DataDto for each group and posts it to api/B2B/addInvoice. In
 * one-to-one mode a successful sales invoice is followed by a purchase invoice built from the
 * lines the service returned, and that result becomes a Message. AddPZ walks the same groupings
 * without sending anything. B2BPZ reads UrlAPI, DestinationConnectionInfo, IdUstawienia,
 * ErrorLogCmd and Dane, so these must be set before it is called.
 */
using emo.SharedCode; using lormeVan.Set.Zamowienia; using lormeVan.Set.Connection; using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks;
namespace lormeVan.Set.PZ
{
    /// <summary>
    /// Sends drop-shipping order lines to a partner company's B2B web service, first as a sales
    /// invoice and then as a purchase invoice, and reports one Message per group of lines.
    /// </summary>
    internal class WebAPI : IPZ
    {
        /// <summary>
        /// Cast to string when B2BPZ creates its WebClient. A value of any other type throws
        /// InvalidCastException there, which B2BPZ's catch turns into a single failed Message.
        /// </summary>
        public object UrlAPI { get; set; }
        public ConnectionInfo SourceConnectionInfo { get; set; }
        /// <summary>
        /// B2BPZ reads AppConfig and URL from this object. If it is null, the
        /// NullReferenceException is caught and reported as one failed Message.
        /// </summary>
        public ConnectionInfo DestinationConnectionInfo { get; set; }
        public string ErrMsg { get; set; }
        public object Conn { get; set; }
        public object Trans { get; set; }
        /// <summary>
        /// Only evLog is read, and it is passed on to the connection input in B2BPZ. This Wejcie is
        /// separate from the Dane parameter of B2BPZ, which supplies the tax IDs, payments and
        /// price list.
        /// </summary>
        public Wejcie Dane { get; set; }
        /// <summary>
        /// Copied into the connection input that B2BPZ builds for each call.
        /// </summary>
        public int IdUstawienia { get; set; }
        /// <summary>
        /// Copied into the connection input that B2BPZ builds for each call.
        /// </summary>
        public bool ErrorLogCmd { get; set; }
        /// <summary>
        /// Passed as the third WebClient constructor argument, so every request of one B2BPZ call
        /// shares it. Its unit is defined by WebClient.
        /// </summary>
        private int timeout = 60;
        /// <summary>
        /// The constructor sets nothing, so the properties above must be assigned before either
        /// method runs.
        /// </summary>
        public WebAPI()
        {

        }
        /// <summary>
        /// Groups the lines but builds no document, so the returned list is always empty unless an
        /// exception is caught. In that case it holds a single failed Message with Id 0.
        /// </summary>
        public List<Message> AddPZ(List<DropShippingOrder> lines, bool one2one)
        {
            List<Message> ret = new List<Message>();
            try
            {
                // The two branches use the same key shapes as B2BPZ: per order when one2one is
                // true, otherwise per distributor, warehouse and currency across orders.
                if (one2one)
                {
                    // The group key also holds ShopId, tax ID, distributor id, stock effect, price
                    // list and net flag, but the line filter below uses only order, distributor,
                    // warehouse and currency. Two keys that differ only in those extra fields
                    // therefore select the same lines.
                    foreach (var k in lines.GroupBy(a => new { a.OrderNumber, a.ShopId, a.Distributor, a.DistributoraTaxID, a.DistributorId, a.Warehouse, a.SkutekMagazynowy, a.Cennik, a.CenyNetto, a.Waluta }).Select(a => a.Key).ToList())
                    {
                        List<DropShippingOrder> orderLines = lines.Where(a => a.OrderNumber == k.OrderNumber && a.Distributor == k.Distributor && a.Warehouse == k.Warehouse && a.Waluta == k.Waluta).ToList();
                        var x = orderLines.FirstOrDefault();
                    }
                }
                else
                {
                    // OrderNumber and ShopId are not in this key, so lines from different orders
                    // and shops fall into one group when the other eight fields match.
                    foreach (var k in lines.GroupBy(a => new { a.Distributor, a.DistributoraTaxID, a.DistributorId, a.Warehouse, a.SkutekMagazynowy, a.Cennik, a.CenyNetto, a.Waluta }).Select(a => a.Key).ToList())
                    {
                        // Filters on three of the eight key fields, so keys that differ only in
                        // tax ID, distributor id, stock effect, price list or net flag select the
                        // same lines.
                        List<DropShippingOrder> orderLines = lines.Where(a => a.Distributor == k.Distributor && a.Warehouse == k.Warehouse && a.Waluta == k.Waluta).ToList();
                        var x = orderLines.FirstOrDefault();
                    }
                }
                // This branch runs only when at least one Message has Result false. The loop
                // inside then visits those Messages whose Id is positive.
                if (ret.Where(a => a.Result == false).ToList().Count() != 0)
                {
                    foreach (var k in ret.Where(a => a.Id > 0).ToList())
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // A null lines list makes GroupBy throw ArgumentNullException, which arrives here
                // and is returned as this single failure.
                return new List<Message>() { new Message() { Id = 0, Result = false, Msg = e.Message, StackTrace = e.StackTrace } };
            }
            return ret;
        }
        /// <summary>
        /// Each group is posted to api/B2B/addInvoice. In one-to-one mode a successful sales
        /// invoice is followed by api/B2B/addPurchaseInvoice. Any exception discards the Messages
        /// gathered so far and returns a single failure carrying dane.ShopId.
        /// </summary>
        public List<Message> B2BPZ(List<DropShippingOrder> lines, Dane dane)
        {
            // Filled group by group. The catch below replaces it entirely, so Messages added
            // before an exception never reach the caller.
            List<Message> ret = new List<Message>();
            try
            {
                // One client serves every request in the loops. LastStatusCode reflects only the
                // most recent request, so it is read right after addInvoice and before
                // addPurchaseInvoice is sent.
                WebClient client = new WebClient("", (string)UrlAPI, timeout);
                // The connection is configured and opened, but nothing inside the loops uses it.
                // When Open returns false, no request is sent and the empty list is returned.
                using (var conn = Fabryka.GetConn(7))
                {
                    // The destination AppConfig fills both AppConfig and DefaultConfig. evLog
                    // comes from this instance's Dane property, not from the dane parameter.
                    conn.Dane = new Connection.Wejcie()
                    {
                        AppConfig = DestinationConnectionInfo.AppConfig,
                        DefaultConfig = DestinationConnectionInfo.AppConfig,
                        IdUstawienia = IdUstawienia,
                        EmoDB = "ralrotro",
                        ErrorLogCmd = ErrorLogCmd,
                        evLog = Dane.evLog,
                        UrlAPI = string.Empty,
                        GUID = string.Empty
                    };
                    // This overwrites the empty UrlAPI set in the initializer just above with the
                    // destination URL.
                    conn.Dane.UrlAPI = DestinationConnectionInfo.URL;
                    if (conn.Open())
                    {
                        // The dane parameter, not a property of this class, decides which grouping
                        // is used.
                        if (dane.One2One)
                        {
                            // One document per order. With two orders for one distributor,
                            // warehouse and currency, two groups are posted.
                            foreach (var g in lines.GroupBy(a => new { a.OrderNumber, a.ShopId, a.Distributor, a.DistributoraTaxID, a.DistributorId, a.Warehouse, a.SkutekMagazynowy, a.Cennik, a.CenyNetto, a.Waluta }).ToList())
                            {
                                // The key holds the fields every line of the group shares. These
                                // key values, not the per-line values, fill the document header
                                // below.
                                var k = g.Key;
                                List<DropShippingOrder> orderLines = g.ToList();
                                // The same SessionId is sent only with the sales invoice request
                                // of this group.
                                var guid = Guid.NewGuid().ToString();
                                // Reset for each group, although dane.PriceList does not change
                                // inside the loop, so each iteration parses to the same value.
                                int CennikID = 0;
                                // A PriceList that does not parse, or that parses to zero or less,
                                // keeps each line's own Cennik. Otherwise the parsed id overwrites
                                // Cennik on the caller's line objects, so the change stays visible
                                // to the caller after this method returns.
                                int.TryParse(dane.PriceList, out CennikID);
                                if (CennikID > 0)
                                {
                                    // The key k keeps the original Cennik. With PriceList "12" and
                                    // a group keyed on Cennik 3, the lines are sent with Cennik 12
                                    // while cennikId stays 3, both here and in the purchase
                                    // request.
                                    orderLines.ForEach(a => a.Cennik = CennikID);
                                }
                                // The header takes the order number, shop, warehouse and stock
                                // effect from the key, the tax ID and payment id from dane, and an
                                // internal number joining order and distributor. For order "A1"
                                // and distributor "D" that number is "A1/D".
                                emo.SharedCode.webAPI.B2B.DataDto data = new emo.SharedCode.webAPI.B2B.DataDto()
                                {
                                    lines = orderLines.Select(a => new emo.SharedCode.webAPI.B2B.DropShippingOrder()
                                    {
                                        Cennik = a.Cennik,
                                        CenyNetto = a.CenyNetto,
                                        Distributor = a.Distributor,
                                        DistributoraTaxID = a.DistributoraTaxID,
                                        DistributorId = a.DistributorId,
                                        Item = a.Item,
                                        OrderNumber = a.OrderNumber,
                                        OrderWarehouse = a.OrderWarehouse,
                                        PurchasePrice = a.PurchasePrice,
                                        Qty = a.Qty,
                                        ShopId = a.ShopId,
                                        SKU = a.SKU,
                                        SkutekMagazynowy = a.SkutekMagazynowy,
                                        Waluta = a.Waluta,
                                        Warehouse = a.Warehouse
                                    }).ToList(),
                                    cennikId = k.Cennik,
                                    isNetto = k.CenyNetto,
                                    magazyn = k.Warehouse,
                                    distributorID = k.DistributorId,
                                    numer = k.OrderNumber,
                                    numerWewnetrzny = $"{k.OrderNumber}/{k.Distributor}",
                                    shopId = k.ShopId,
                                    taxID = dane.SourceTaxID,
                                    skutekMagazynowy = k.SkutekMagazynowy,
                                    waluta = k.Waluta,
                                    paymentId = dane.DestinationPaymentId,
                                    SessionId = guid
                                };
                                // Posts the DataDto as JSON. The response object is read only when
                                // the status check below passes.
                                emo.SharedCode.webAPI.B2B.ResponseDto responseDto = client.DoRequest<emo.SharedCode.webAPI.B2B.ResponseDto>("api/B2B/addInvoice", RESTHttpClient.TypeREST.POST, data, "application/json");
                                // Only an HTTP 200 goes on to the purchase invoice. Any other
                                // status adds a failure Message with DocumentType 5 when TypeDoc
                                // is 1, otherwise 7.
                                if (client.LastStatusCode == 200)
                                {
                                    // A 200 with Result false adds no Message, so that group is
                                    // absent from the returned list.
                                    if (responseDto.Result)
                                    {
                                        // The purchase request uses the lines returned by the
                                        // sales response, not the lines sent, together with a
                                        // field-by-field copy of dane including both payment
                                        // lists. A null DestinationPayments or SourcePayments
                                        // throws here, and the catch then discards every earlier
                                        // group's Message, even though those groups' requests were
                                        // already sent.
                                        emo.SharedCode.webAPI.B2B.DataDto responseSecond = new emo.SharedCode.webAPI.B2B.DataDto()
                                        {
                                            lines = responseDto.Lines,
                                            cennikId = k.Cennik,
                                            dane = new emo.SharedCode.webAPI.B2B.Dane()
                                            {
                                                Debug = dane.Debug,
                                                DeploymentsPath = dane.DeploymentsPath,
                                                DestinationPaymentId = dane.DestinationPaymentId,
                                                DestinationPayments = dane.DestinationPayments.Select(a => new emo.SharedCode.webAPI.B2B.ERPPayment()
                                                {
                                                    fp_Aktywna = a.fp_Aktywna,
                                                    fp_CentId = a.fp_CentId,
                                                    fp_Glowna = a.fp_Glowna,
                                                    fp_Id = a.fp_Id,
                                                    fp_InstKredytId = a.fp_InstKredytId,
                                                    fp_Nazwa = a.fp_Nazwa,
                                                    fp_RachBankId = a.fp_RachBankId,
                                                    fp_TerminalPlatniczy = a.fp_TerminalPlatniczy,
                                                    fp_Termind = a.fp_Termind,
                                                    fp_Typ = a.fp_Typ

                                                }).ToList(),
                                                DestinationTaxID = dane.DestinationTaxID,
                                                One2One = dane.One2One,
                                                PriceList = dane.PriceList,
                                                ShopId = dane.ShopId,
                                                SourceCompanyId = dane.SourceCompanyId,
                                                SourcePaymentId = dane.SourcePaymentId,
                                                SourcePayments = dane.SourcePayments.Select(a => new emo.SharedCode.webAPI.B2B.ERPPayment()
                                                {
                                                    fp_Aktywna = a.fp_Aktywna,
                                                    fp_CentId = a.fp_CentId,
                                                    fp_Glowna = a.fp_Glowna,
                                                    fp_Id = a.fp_Id,
                                                    fp_InstKredytId = a.fp_InstKredytId,
                                                    fp_Nazwa = a.fp_Nazwa,
                                                    fp_RachBankId = a.fp_RachBankId,
                                                    fp_TerminalPlatniczy = a.fp_TerminalPlatniczy,
                                                    fp_Termind = a.fp_Termind,
                                                    fp_Typ = a.fp_Typ

                                                }).ToList(),
                                                SourceTaxID = dane.SourceTaxID,
                                                TypeDoc = dane.TypeDoc
                                            }
                                        };
                                        // The client's status code is not checked after this call.
                                        // The outcome comes only from r33.Result, so r33 must be
                                        // non-null to get past this point.
                                        emo.SharedCode.webAPI.B2B.ResponseDto r33 = client.DoRequest<emo.SharedCode.webAPI.B2B.ResponseDto>("api/B2B/addPurchaseInvoice", RESTHttpClient.TypeREST.POST, responseSecond, "application/json");
                                        // A failed purchase invoice adds no Message.
                                        if (r33.Result)
                                        {
                                            // The Message carries the purchase response's id,
                                            // document type, order number and shop. Its lines are
                                            // mapped back from the response with PurchasePriceB
                                            // copied from PurchasePrice, TaxID set to 0 and Unit
                                            // left empty.
                                            ret.Add(new Message()
                                            {
                                                Result = r33.Result,
                                                DocumentType = r33.DocumentType,
                                                Id = r33.Id,
                                                Msg = r33.Msg,
                                                Lines = r33.Lines.Select(a => new DropShippingOrder()
                                                {
                                                    DistributoraTaxID = a.DistributoraTaxID,
                                                    ShopId = a.ShopId,
                                                    DistributorId = a.DistributorId,
                                                    Cennik = a.Cennik,
                                                    CenyNetto = a.CenyNetto,
                                                    Distributor = a.Distributor,
                                                    Item = a.Item,
                                                    OrderNumber = a.OrderNumber,
                                                    OrderWarehouse = a.OrderWarehouse,
                                                    PurchasePrice = a.PurchasePrice,
                                                    PurchasePriceB = a.PurchasePrice,
                                                    Qty = a.Qty,
                                                    SKU = a.SKU,
                                                    SkutekMagazynowy = a.SkutekMagazynowy,
                                                    TaxID = 0,
                                                    Unit = string.Empty,
                                                    Waluta = a.Waluta,
                                                    Warehouse = a.Warehouse
                                                }).ToList(),
                                                OrderNumber = r33.OrderNumber,
                                                ShopId = r33.ShopId,
                                                StackTrace = r33.StackTrace
                                            });
                                        }
                                    }
                                }
                                else
                                {
                                    // Unlike the grouped branch, this failure leaves OrderNumber
                                    // unset. The caller can tell groups apart only through ShopId.
                                    ret.Add(new Message() { DocumentType = dane.TypeDoc == 1 ? 5 : 7, Id = 0, Result = false, Msg = $"Nie wykonał się program B2B. Nie znaleziono pliku wynikowego po stronie dawcy: {string.Empty}", ShopId = k.ShopId, StackTrace = string.Empty });
                                }
                            }
                        }
                        else
                        {
                            // One document per distributor, warehouse and currency, spanning all
                            // orders.
                            foreach (var g in lines.GroupBy(a => new { a.Distributor, a.DistributoraTaxID, a.DistributorId, a.Warehouse, a.SkutekMagazynowy, a.Cennik, a.CenyNetto, a.Waluta }).ToList())
                            {
                                // The key has no order number or shop, so one document can cover
                                // lines from several orders.
                                var k = g.Key;
                                List<DropShippingOrder> orderLines = g.ToList();
                                // Holds one entry per SKU. Each entry is the first line in input
                                // order that has that SKU.
                                List<DropShippingOrder> commonLines = new List<DropShippingOrder>();
                                // Unlike one-to-one mode, every line below is sent with Cennik set
                                // to this value. When PriceList does not parse, lines and header
                                // are all sent with Cennik 0 instead of the lines' own price list.
                                int CennikID = 0;
                                int.TryParse(dane.PriceList, out CennikID);
                                if (CennikID > 0)
                                {
                                    orderLines.ForEach(a => a.Cennik = CennikID);
                                }
                                // Merges lines by SKU, adding each later line's Qty into the first
                                // line with that SKU. That first line is one of the caller's
                                // objects, so the caller's Qty changes too.
                                foreach (DropShippingOrder line in orderLines)
                                {
                                    // A linear search per line. Lines with SKU X and Qty 2, then
                                    // SKU X and Qty 3, become one entry with Qty 5, and that entry
                                    // keeps the first line's OrderNumber and PurchasePrice.
                                    DropShippingOrder order = commonLines.Where(a => a.SKU == line.SKU).FirstOrDefault();
                                    if (order == null)
                                    {
                                        commonLines.Add(line);
                                    }
                                    else
                                    {
                                        order.Qty += line.Qty;
                                    }
                                }
                                // Distinct order numbers in order of first appearance, joined by
                                // commas. Lines from orders A, B, A give "A,B".
                                string OrderNumbers = string.Join(",", orderLines.GroupBy(a => a.OrderNumber).Select(a => a.Key));
                                // Last in order of first appearance in the input, so it depends on
                                // the caller's line order. For orders A, B, A it is B, while
                                // OrderNumbers is "A,B".
                                string OrderNumber = orderLines.GroupBy(a => a.OrderNumber).Select(a => a.Key).Last();
                                var guid = Guid.NewGuid().ToString();
                                // The header takes shopId from dane rather than from the lines,
                                // and it sets neither paymentId nor SessionId. numerOryginalny
                                // lists every order in the group, while numerWewnetrzny names only
                                // the last one.
                                emo.SharedCode.webAPI.B2B.DataDto data = new emo.SharedCode.webAPI.B2B.DataDto()
                                {
                                    lines = commonLines.Select(a => new emo.SharedCode.webAPI.B2B.DropShippingOrder()
                                    {
                                        Cennik = CennikID,
                                        CenyNetto = a.CenyNetto,
                                        Distributor = a.Distributor,
                                        DistributoraTaxID = a.DistributoraTaxID,
                                        DistributorId = a.DistributorId,
                                        Item = a.Item,
                                        OrderNumber = a.OrderNumber,
                                        OrderWarehouse = a.OrderWarehouse,
                                        PurchasePrice = a.PurchasePrice,
                                        Qty = a.Qty,
                                        ShopId = a.ShopId,
                                        SKU = a.SKU,
                                        SkutekMagazynowy = a.SkutekMagazynowy,
                                        Waluta = a.Waluta,
                                        Warehouse = a.Warehouse
                                    }).ToList(),
                                    numerOryginalny = OrderNumbers,
                                    shopId = dane.ShopId,
                                    numerWewnetrzny = $"{OrderNumber}/{k.Distributor}",
                                    distributorID = k.DistributorId,
                                    magazyn = k.Warehouse,
                                    isNetto = k.CenyNetto,
                                    cennikId = CennikID,
                                    skutekMagazynowy = k.SkutekMagazynowy,
                                    taxID = dane.SourceTaxID,
                                    waluta = k.Waluta
                                };
                                // Posts the merged document. Merging by SKU also changes the Qty
                                // of the caller's first line for each SKU, whatever the service
                                // returns.
                                emo.SharedCode.webAPI.B2B.ResponseDto responseDto = client.DoRequest<emo.SharedCode.webAPI.B2B.ResponseDto>("api/B2B/addInvoice", RESTHttpClient.TypeREST.POST, data, "application/json");
                                // No HTTP status check here, and no purchase invoice is sent. A
                                // successful result adds no Message, so only failures are reported
                                // for grouped documents.
                                if (responseDto.Result)
                                {
                                    var c = ret.Count();
                                }
                                else
                                {
                                    // The failure records the last order number and dane.ShopId. A
                                    // failed multi-order document therefore names only one of its
                                    // orders.
                                    ret.Add(new Message() { DocumentType = dane.TypeDoc == 1 ? 5 : 7, Id = 0, Result = false, Msg = $"Nie wykonał się program B2B. Nie znaleziono pliku wynikowego po stronie dawcy: {string.Empty}", ShopId = dane.ShopId, StackTrace = string.Empty, OrderNumber = OrderNumber });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                return new List<Message>() { new Message() { ShopId = dane.ShopId, Id = 0, Result = false, Msg = e.Message, StackTrace = e.StackTrace } };
            }
            // An empty list can mean that Open returned false, that every grouped invoice
            // succeeded, or that every one-to-one group got a 200 with Result false.
            return ret;
        }
    }
}
