/*
 * Forwards the invoice, receipt, flag and print operations of IFaktura to an HTTP service. Each of
 * the five request-sending methods follows the same path. It copies its input into a DTO from
 * emo.SharedCode.webAPI.Invoice and stamps Conn into it as SessionId. It then creates a new
 * WebClient from UrlAPI and the shared timeout, POSTs the DTO as JSON to a route under
 * api/Invoice, and turns the status code and reply into a Message. UrlAPI and Conn are read on
 * every call, so they must be assigned before the first one. ProcessAll, MakeKSeF and SetPZ return
 * fixed results without contacting the service.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace lormeVan.Set.Faktury
{
    /// <summary>
    /// This class sends invoices, receipts, flags and print requests to the remote accounting
    /// service over JSON POST. Each call returns a Message instead of throwing.
    /// </summary>
    internal class WebAPI : IFaktura
    {
        /// <summary>
        /// This is cast to string when a client is built, so it must hold a string or null.
        /// </summary>
        public object UrlAPI { get; set; }

        public ConnectionInfo ConnectionInfo { get; set; }

        public string ErrMsg { get; set; }

        /// <summary>
        /// This is sent as the SessionId in every request and is cast to string, so it must hold a
        /// string or null.
        /// </summary>
        public object Conn { get; set; }

        public object Trans { get; set; }

        public Wejcie Dane { get; set; }

        /// <summary>
        /// This timeout is passed unchanged to every WebClient this class creates.
        /// </summary>
        private int timeout = 90;
        /// <summary>
        /// The constructor leaves UrlAPI and Conn unassigned. Casting null to string does not
        /// throw, so a call made before they are set sends a null SessionId and gives the WebClient
        /// constructor a null base URL.
        /// </summary>
        public WebAPI()
        {
        }

        /// <summary>
        /// Posts a flag for an existing document to api/Invoice/addFlag. Only Result, Id and Msg
        /// can come back from the service. The other Message fields keep their initial values.
        /// </summary>
        public Message AddFlag(FlagInput input)
        {
            // Result starts as false, so any path that does not overwrite it reports failure.
            Message message = new Message { Msg = string.Empty, Result = false, Id = 0, StackTrace = string.Empty };
            // Building the DTO, creating the client and sending the request all run inside this
            // try. A failure at any of these steps becomes a failed Message rather than an
            // exception for the caller.
            try
            {
                // SessionId comes from Conn by a direct cast. Conn must hold a string or null, or
                // the cast throws and the call returns the exception message.
                emo.SharedCode.webAPI.Invoice.FlagInputDto flagInput = new emo.SharedCode.webAPI.Invoice.FlagInputDto()
                {
                    DocumentId = input.DocumentId,
                    FlagDescription = input.FlagDescription,
                    FlagGroup = input.FlagGroup,
                    FlagName = input.FlagName,
                    SessionId = (string)Conn
                };

              

                // A new client is created for every call with the shared timeout and the base URL
                // taken from UrlAPI. UrlAPI must also hold a string or null for the cast to
                // succeed.
                WebClient webClient = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // The response is used below only after the status check. If a 200 reply yields a
                // null response, the dereference of Result throws, and the catch reports that
                // failure as an exception in AddFlag.
                emo.SharedCode.webAPI.Invoice.ResponseDto response =  webClient.DoRequest<emo.SharedCode.webAPI.Invoice.ResponseDto>($"api/Invoice/addFlag", RESTHttpClient.TypeREST.POST, flagInput, "application/json");
                // Only status 200 is treated as a reply. Every other code, including other 2xx
                // codes, goes to the error branch.
                if (webClient.LastStatusCode == 200)
                {
                    // AddFlag copies Result, Id and Msg from the reply.
                    message.Result = response.Result;
                    // Id and Msg are copied even when the service sets Result to false. A 200
                    // status with Result false still counts as a failure for the caller, and Msg
                    // carries the service's reason.
                    message.Id = response.Id;
                    message.Msg = response.Msg; 
                }
                else
                {
                    // Result keeps the false it was given at creation. Every non-200 reply is
                    // therefore reported as a failure, whatever the body says.
                    message.Result = message.Result;
                    // AddFlag ignores any Msg inside a non-200 reply and builds its text only from
                    // the client's transport data. AddInvoice, AddReceipt and PrintReceipt do the
                    // reverse.
                    string err = webClient.ErrMsg;
                    // The client's own ErrMsg takes priority over the raw response body. The body
                    // is used only when ErrMsg is empty. When both are empty, the message falls
                    // back to the status code alone, for example "Kod błędu: 500.".
                    if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(webClient.LastRequestResponse))
                    {
                        // For example, status 404 with an empty ErrMsg and the body "Not found"
                        // gives the text "Kod błędu: 404. Opis : Not found".
                        err = webClient.LastRequestResponse;
                    }
                    if (string.IsNullOrEmpty(err))
                    {
                        // Reached only when both ErrMsg and the raw body are null or empty. The
                        // caller then gets nothing but the status number.
                        message.Msg = string.Format("Kod błędu: {0}.", webClient.LastStatusCode);
                    }
                    else
                    {
                        // The format keeps a space before the colon after "Opis". Any caller that
                        // parses this text must expect that exact spacing.
                        message.Msg = string.Format("Kod błędu: {0}. Opis : {1}", webClient.LastStatusCode, err);
                    }
                }
            }
            catch (Exception ex)
            {
                // Result is set to false again here. An exception can only leave the try after the
                // initial false was set, but this line makes the failed outcome explicit whatever
                // ran before.
                message.Result = false;
                // The method name in the prefix tells callers which operation failed. Only
                // ex.Message is kept. StackTrace stays an empty string even though an exception is
                // at hand.
                message.Msg = "Wyjątek w metodzie AddFlag. Opis " + ex.Message;
            }
            // The method always returns a Message and never returns null. Callers can read Result
            // directly without a null check.
            return message;
        }

        /// <summary>
        /// Sends a full order document to api/Invoice/addInvoice and returns the created document's
        /// data. This includes the dates and the NumberKsef value that AddReceipt does not return.
        /// </summary>
        public Message AddInvoice(Invoice doc)
        {
            // Id starts at 0, so a caller reading Id after a failure sees 0 unless a 200 reply
            // supplied another value.
            Message message = new Message { Msg = string.Empty, Result = false, Id = 0, StackTrace = string.Empty };
            // The DTO mapping is long, and the whole of it sits inside this try. Any null inside
            // the mapped lists, such as a null element in Lines, also ends in the catch.
            try
            {
                // The order data is mapped field by field into the service DTO. Customer,
                // CurrentPaymens, Lines, PolaWlasne, Wzorce and WzorceReceipt are dereferenced
                // directly. If any of them is null, the exception lands in the catch below and is
                // reported as a failed Message.
                emo.SharedCode.webAPI.Invoice.DataDto dto = new emo.SharedCode.webAPI.Invoice.DataDto()
                {

                    IdUstawienia = doc.IdUstawienia,
                    MaxSendAttemptstoKsef = doc.MaxSendAttemptstoKsef,
                    SendToKsef = doc.SendToKsef,
                    SendToKsefPack = doc.SendToKsefPack,
                    MagazynDocelowy = doc.MagazynDocelowy,
                    RodzajFakturyKsef = doc.RodzajFakturyKsef,
                    Magazyn = doc.Magazyn,
                    KrajowawWalucie = doc.KrajowawWalucie,
                    KontrolaRezerwacji = doc.KontrolaRezerwacji,
                    AddFieldToWZ = doc.AddFieldToWZ,
                    AddSU2WZ = doc.AddSU2WZ,
                    BlockDocumentsiIfProductNotExist = doc.BlockDocumentsiIfProductNotExist,
                    Category = doc.Category,
                    Currency = doc.Currency,
                    CenyNetto = doc.CenyNetto,
                    Country = doc.Country,
                    CurrentPaymens = doc.CurrentPaymens.Select(a => new emo.SharedCode.webAPI.Invoice.ERPPayment()
                    {
                        fp_Aktywna = a.fp_Aktywna,
                        fp_CentId = a.fp_CentId,
                        fp_Glowna = a.fp_Glowna,
                        fp_Id = a.fp_Id,
                        fp_Nazwa = a.fp_Nazwa,
                        fp_InstKredytId = a.fp_InstKredytId,
                        fp_RachBankId = a.fp_RachBankId,
                        fp_TerminalPlatniczy = a.fp_TerminalPlatniczy,
                        fp_Termind = a.fp_Termind,
                        fp_Typ = a.fp_Typ
                    }).ToList(),
                    CurrentWZ = doc.CurrentWZ,
                    Customer = new emo.SharedCode.webAPI.Invoice.Customer()
                    {
                        Address = doc.Customer.Address,
                        City = doc.Customer.City,
                        Country = doc.Customer.Country,
                        Email = doc.Customer.Email,
                        Id = doc.Customer.Id,
                        FirstName = doc.Customer.FirstName,
                        FullName = doc.Customer.FullName,
                        LastName = doc.Customer.LastName,
                        TAXID = doc.Customer.TAXID,
                        Phone = doc.Customer.Phone,
                        PostalCode = doc.Customer.PostalCode,
                        CompanyName = doc.Customer.CompanyName,
                        ErpID = doc.Customer.ErpID
                    },
                    DefaultPayment = doc.DefaultPayment,
                    ShopOrderID = doc.ShopOrderID,
                    SessionId = (string)Conn,
                    SearchHandlowy = doc.SearchHandlowy,
                    SearchEAN = doc.SearchEAN,
                    ReceiptType = doc.ReceiptType,
                    ReceiptPrinter = doc.ReceiptPrinter,
                    RachunekId = doc.RachunekId,
                    PrinterName = doc.PrinterName,
                    PriceId = doc.PriceId,
                    DeliveryName = doc.DeliveryName,
                    ObveRelGUID = doc.EmoShopGUID,
                    ObveRelID = doc.EmoShopID,
                    ObveRelNumer = doc.EmoShopNumer,
                    EndState = doc.EndState,
                    ErpId = doc.ErpId,
                    ErrorLogCmd = doc.ErrorLogCmd,
                    FirmaId = doc.FirmaId,
                    FiscalDevice = doc.FiscalDevice,
                    IdFAZal = doc.IdFAZal,
                    InvoiceCheckOrderLinesCount = doc.InvoiceCheckOrderLinesCount,
                    InvoiceDate = doc.InvoiceDate,
                    InvoiceId = doc.InvoiceId,
                    InvoiceOrderCategory = doc.InvoiceOrderCategory,
                    IsAdditionalType = doc.IsAdditionalType,
                    IsDetal = doc.IsDetal,
                    IsIndependent = doc.IsIndependent,
                    IsRetailInvoice = doc.IsRetailInvoice,
                    Lines = doc.Lines.Select(a => new emo.SharedCode.webAPI.Invoice.Lines
                    {
                        EAN = a.EAN,
                        Name = a.Name,
                        Gross = a.Gross,
                        IsService = a.IsService,
                        Net = a.Net,
                        Qty = a.Qty,
                        SerialNumber = a.SerialNumber,
                        SKU = a.SKU,
                        Unit = a.Unit,
                        VAT = a.VAT,
                        VAT_SKU = a.VAT_SKU
                    }).ToList(),
                    ManualNumber = doc.ManualNumber,
                    Message = doc.Message,
                    Miejscowosc = doc.Miejscowosc,
                    Numer = doc.Numer,
                    NumeracjaReczna = doc.NumeracjaReczna,
                    NumerSklepowyFaktury = doc.NumerSklepowyFaktury,
                    NumerSklepowyZamowienia = doc.NumerSklepowyZamowienia,
                    Oddzial = doc.Oddzial,
                    OrderID = doc.OrderID,
                    Payment = doc.Payment,
                    PaymentId = doc.PaymentId,
                    PolaWlasne = doc.PolaWlasne.Select(a => new emo.SharedCode.webAPI.Invoice.UwagiPolaWlasne() { Pole = a.Pole, Wartosc = a.Wartosc }).ToList(),
                    PracownikId = doc.PracownikId,
                    SkutekMagazynowy = doc.SkutekMagazynowy,
                    SymbolWymuszonegoKontrahenta = doc.SymbolWymuszonegoKontrahenta,
                    TAXID = doc.TAXID,
                    TimeReceipt = doc.TimeReceipt,
                    Total = doc.Total,
                    TransakcjaPlatnosc = doc.TransakcjaPlatnosc,
                    UserId = doc.UserId,
                    UserTypeName = doc.UserTypeName,
                    Uwaga = !string.IsNullOrEmpty(doc.Uwaga) ? doc.Uwaga : string.Empty,
                    Wzorce = doc.Wzorce.Select(a => new emo.SharedCode.webAPI.Invoice.WzorzecWydruku() { Kraj = a.Kraj, KrajISO = a.KrajISO, Pay = a.Pay, TypDokumentu = a.TypDokumentu, Waluta = a.Waluta, Wzorzec = a.Wzorzec }).ToList(),
                    WzorceReceipt = doc.WzorceReceipt.Select(a => new emo.SharedCode.webAPI.Invoice.WzorzecWydruku() { Kraj = a.Kraj, KrajISO = a.KrajISO, Pay = a.Pay, TypDokumentu = a.TypDokumentu, Waluta = a.Waluta, Wzorzec = a.Wzorzec }).ToList(),                
                };

                   
                // A separate client is built after the DTO. If the mapping throws, no request is
                // made and no client is created.
                WebClient webClient = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // The route is relative, so the client joins it to the base URL read from UrlAPI.
                // The DTO is sent with the application/json content type.
                emo.SharedCode.webAPI.Invoice.ResponseDto response = webClient.DoRequest<emo.SharedCode.webAPI.Invoice.ResponseDto>($"api/Invoice/addInvoice", RESTHttpClient.TypeREST.POST, dto, "application/json");
                // The status check alone decides which branch runs. A 201 or 204 reply with a
                // valid body still takes the error path below.
                if (webClient.LastStatusCode == 200)
                {
                    // AddInvoice copies DocumentDate, PaymentDate and NumberKsef on top of the
                    // fields AddReceipt returns. Callers of AddReceipt do not get these values.
                    message.OrderERP = response.OrderERP;
                    // Result comes from the service. A 200 reply can therefore still report
                    // failure, with the reason in Msg.
                    message.Result = response.Result;
                    message.Id = response.Id;
                    message.Msg = response.Msg;
                    // IsExist and IsCorrectionDocument are taken from the reply as is. This method
                    // does not interpret them further.
                    message.IsExist = response.IsExist;
                    message.IsCorrectionDocument = response.IsCorrectionDocument;
                    // DocumentDate is copied without a check, unlike PaymentDate below. Whatever
                    // the reply holds, even its default value, replaces the Message value.
                    message.DocumentDate = response.DocumentDate;
                    // PaymentDate and NumberKsef are copied only when the reply has them.
                    // Otherwise the defaults from the initial Message stay in place.
                    if (response.PaymentDate.HasValue)
                    {
                        // Copying only when a value is present keeps an absent payment date from
                        // overwriting what the Message already holds with null.
                        message.PaymentDate = response.PaymentDate;
                    }
                    if (!string.IsNullOrEmpty(response.NumberKsef))
                    {
                        // An empty NumberKsef is treated the same as a missing one, so only a
                        // non-empty number reaches the caller.
                        message.NumberKsef = response.NumberKsef;
                    }

                }
                else
                {
                    // The initial false Result is kept. On a non-200 status the method reports
                    // failure even when the body deserialized successfully.
                    message.Result = message.Result;
                    // err is read before the branch but used only when the reply has no Msg of its
                    // own.
                    string err = webClient.ErrMsg;

                    // On a non-200 reply the body can still come back as a ResponseDto. Its Msg is
                    // preferred over the transport error, so the caller sees the service's own
                    // description.
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        // On this path the status code is not added to the text. The caller sees
                        // only the service's wording, with no "Kod błędu" prefix.
                        message.Msg = response.Msg;
                        // The service's error text is matched literally, so this exact phrase must
                        // match the server wording character for character. When it matches,
                        // EventID 34 is set and takes priority over any EventID the service
                        // returned.
                        if (response.Msg.Contains("Opis: Nie można wykonać danego ruchu magazynowego: Niewystarczająca ilość towaru na magazynie"))
                        {
                            // Example: the reply carries that phrase in Msg and has EventID 12.
                            // The caller receives EventID 34 and the service's Msg.
                            message.EventID = 34;
                        }
                        else if (response.EventID > 0)
                        {
                            // When the phrase is absent and the service EventID is 0 or negative,
                            // EventID keeps the default value of Message.
                            message.EventID = response.EventID;
                        }
                    }
                    else
                    {
                        // This fallback runs only when the reply is null or its Msg is empty. It
                        // uses the same transport-text precedence as AddFlag.
                        if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(webClient.LastRequestResponse))
                        {
                            err = webClient.LastRequestResponse;
                        }
                        if (string.IsNullOrEmpty(err))
                        {
                            // Example: status 500 with no error text anywhere gives "Kod błędu:
                            // 500.".
                            message.Msg = string.Format("Kod błędu: {0}.", webClient.LastStatusCode);
                        }
                        else
                        {
                            // Here err holds either the client's ErrMsg or, when that was empty,
                            // the raw response body.
                            message.Msg = string.Format("Kod błędu: {0}. Opis : {1}", webClient.LastStatusCode, err);
                        }
                    }                   
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one raised while mapping the document, leaves Result
                // false.
                message.Result = false;
                // The prefix names AddInvoice, so a failure here can be told apart from the same
                // exception in AddReceipt.
                message.Msg = "Wyjątek w metodzie AddInvoice. Opis " + ex.Message;
            }
            // The same Message instance is returned on every path. Fields that were never assigned
            // keep the values given at creation.
            return message;
        }

        /// <summary>
        /// Posts the same kind of document as AddInvoice to api/Invoice/addReceipt. It shares the
        /// same error-text and EventID rules but returns fewer fields.
        /// </summary>
        public Message AddReceipt(Invoice doc)
        {
            // The starting values match AddInvoice. A failed call therefore looks the same to the
            // caller whichever of the two methods was used.
            Message message = new Message { Msg = string.Empty, Result = false, Id = 0, StackTrace = string.Empty };
            // As in AddInvoice, a null Customer, CurrentPaymens, Lines, PolaWlasne, Wzorce or
            // WzorceReceipt on doc ends in the catch and sends no request.
            try
            {
                // This builds the same DataDto as AddInvoice except that IdUstawienia and the Ksef
                // and target-warehouse fields are not set. Uwaga is passed as is, so null stays
                // null.
                emo.SharedCode.webAPI.Invoice.DataDto dto = new emo.SharedCode.webAPI.Invoice.DataDto()
                {
                    Magazyn = doc.Magazyn,
                    KrajowawWalucie = doc.KrajowawWalucie,
                    KontrolaRezerwacji = doc.KontrolaRezerwacji,
                    AddFieldToWZ = doc.AddFieldToWZ,
                    AddSU2WZ = doc.AddSU2WZ,
                    BlockDocumentsiIfProductNotExist = doc.BlockDocumentsiIfProductNotExist,
                    Category = doc.Category,
                    Currency = doc.Currency,
                    CenyNetto = doc.CenyNetto,
                    Country = doc.Country,
                    CurrentPaymens = doc.CurrentPaymens.Select(a => new emo.SharedCode.webAPI.Invoice.ERPPayment()
                    {
                        fp_Aktywna = a.fp_Aktywna,
                        fp_CentId = a.fp_CentId,
                        fp_Glowna = a.fp_Glowna,
                        fp_Id = a.fp_Id,
                        fp_Nazwa = a.fp_Nazwa,
                        fp_InstKredytId = a.fp_InstKredytId,
                        fp_RachBankId = a.fp_RachBankId,
                        fp_TerminalPlatniczy = a.fp_TerminalPlatniczy,
                        fp_Termind = a.fp_Termind,
                        fp_Typ = a.fp_Typ
                    }).ToList(),
                    CurrentWZ = doc.CurrentWZ,
                    Customer = new emo.SharedCode.webAPI.Invoice.Customer()
                    {
                        Address = doc.Customer.Address,
                        City = doc.Customer.City,
                        Country = doc.Customer.Country,
                        Email = doc.Customer.Email,
                        Id = doc.Customer.Id,
                        FirstName = doc.Customer.FirstName,
                        FullName = doc.Customer.FullName,
                        LastName = doc.Customer.LastName,
                        TAXID = doc.Customer.TAXID,
                        Phone = doc.Customer.Phone,
                        PostalCode = doc.Customer.PostalCode,
                        CompanyName = doc.Customer.CompanyName,
                        ErpID = doc.Customer.ErpID
                    },
                    DefaultPayment = doc.DefaultPayment,
                    ShopOrderID = doc.ShopOrderID,
                    SessionId = (string)Conn,
                    SearchHandlowy = doc.SearchHandlowy,
                    SearchEAN = doc.SearchEAN,
                    ReceiptType = doc.ReceiptType,
                    ReceiptPrinter = doc.ReceiptPrinter,
                    RachunekId = doc.RachunekId,
                    PrinterName = doc.PrinterName,
                    PriceId = doc.PriceId,
                    DeliveryName = doc.DeliveryName,
                    ObveRelGUID = doc.EmoShopGUID,
                    ObveRelID = doc.EmoShopID,
                    ObveRelNumer = doc.EmoShopNumer,
                    EndState = doc.EndState,
                    ErpId = doc.ErpId,
                    ErrorLogCmd = doc.ErrorLogCmd,
                    FirmaId = doc.FirmaId,
                    FiscalDevice = doc.FiscalDevice,
                    IdFAZal = doc.IdFAZal,
                    InvoiceCheckOrderLinesCount = doc.InvoiceCheckOrderLinesCount,
                    InvoiceDate = doc.InvoiceDate,
                    InvoiceId = doc.InvoiceId,
                    InvoiceOrderCategory = doc.InvoiceOrderCategory,
                    IsAdditionalType = doc.IsAdditionalType,
                    IsDetal = doc.IsDetal,
                    IsIndependent = doc.IsIndependent,
                    IsRetailInvoice = doc.IsRetailInvoice,
                    Lines = doc.Lines.Select(a => new emo.SharedCode.webAPI.Invoice.Lines
                    {
                        EAN = a.EAN,
                        Name = a.Name,
                        Gross = a.Gross,
                        IsService = a.IsService,
                        Net = a.Net,
                        Qty = a.Qty,
                        SerialNumber = a.SerialNumber,
                        SKU = a.SKU,
                        Unit = a.Unit,
                        VAT = a.VAT,
                        VAT_SKU = a.VAT_SKU
                    }).ToList(),
                    ManualNumber = doc.ManualNumber,
                    Message = doc.Message,
                    Miejscowosc = doc.Miejscowosc,
                    Numer = doc.Numer,
                    NumeracjaReczna = doc.NumeracjaReczna,
                    NumerSklepowyFaktury = doc.NumerSklepowyFaktury,
                    NumerSklepowyZamowienia = doc.NumerSklepowyZamowienia,
                    Oddzial = doc.Oddzial,
                    OrderID = doc.OrderID,
                    Payment = doc.Payment,
                    PaymentId = doc.PaymentId,
                    PolaWlasne = doc.PolaWlasne.Select(a => new emo.SharedCode.webAPI.Invoice.UwagiPolaWlasne() { Pole = a.Pole, Wartosc = a.Wartosc }).ToList(),
                    PracownikId = doc.PracownikId,
                    SkutekMagazynowy = doc.SkutekMagazynowy,
                    SymbolWymuszonegoKontrahenta = doc.SymbolWymuszonegoKontrahenta,
                    TAXID = doc.TAXID,
                    TimeReceipt = doc.TimeReceipt,
                    Total = doc.Total,
                    TransakcjaPlatnosc = doc.TransakcjaPlatnosc,
                    UserId = doc.UserId,
                    UserTypeName = doc.UserTypeName,
                    Uwaga = doc.Uwaga,
                    Wzorce = doc.Wzorce.Select(a => new emo.SharedCode.webAPI.Invoice.WzorzecWydruku() { Kraj = a.Kraj, KrajISO = a.KrajISO, Pay = a.Pay, TypDokumentu = a.TypDokumentu, Waluta = a.Waluta, Wzorzec = a.Wzorzec }).ToList(),
                    WzorceReceipt = doc.WzorceReceipt.Select(a => new emo.SharedCode.webAPI.Invoice.WzorzecWydruku() { Kraj = a.Kraj, KrajISO = a.KrajISO, Pay = a.Pay, TypDokumentu = a.TypDokumentu, Waluta = a.Waluta, Wzorzec = a.Wzorzec }).ToList(),
                };

                // The client uses the same shared timeout and base URL as every other request in
                // this class.
                WebClient webClient = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // Only the route differs from AddInvoice. The payload type is the same DataDto.
                emo.SharedCode.webAPI.Invoice.ResponseDto response =  webClient.DoRequest<emo.SharedCode.webAPI.Invoice.ResponseDto>($"api/Invoice/addReceipt", RESTHttpClient.TypeREST.POST, dto, "application/json");
                // Only an exact 200 counts as a usable reply here as well.
                if (webClient.LastStatusCode == 200)
                {
                    // OrderERP is copied without a check. A null from the service reaches the
                    // caller as null.
                    message.OrderERP = response.OrderERP;
                    // A 200 reply with Result false is still a failure for the caller, and Msg
                    // carries the service's reason.
                    message.Result = response.Result;
                    message.Id = response.Id;
                    message.Msg = response.Msg;
                    message.IsCorrectionDocument = response.IsCorrectionDocument;
                    // DocumentDate, PaymentDate and NumberKsef are not read from the reply on this
                    // path.
                    message.IsExist = response.IsExist;
                }
                else
                {
                    // Result stays false for every non-200 status.
                    message.Result = message.Result;
                    // This follows the same precedence as AddInvoice: the service Msg first, then
                    // the stock-shortage phrase mapped to EventID 34, then the service EventID.
                    // The transport text is used only when the reply carries no Msg.
                    if (response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        // The status code is not added to the service's own text on this path.
                        message.Msg = response.Msg;
                        if (response.Msg.Contains("Opis: Nie można wykonać danego ruchu magazynowego: Niewystarczająca ilość towaru na magazynie"))
                        {
                            // Example: a 400 reply whose Msg contains the stock-shortage phrase
                            // yields Result false, that Msg, and EventID 34.
                            message.EventID = 34;
                        }
                        else if (response.EventID > 0)
                        {
                            // An EventID of 0 or below from the service is ignored, and the
                            // default value of Message stays.
                            message.EventID = response.EventID;
                        }
                    }
                    else
                    {
                        // Unlike AddInvoice, err is read only inside the fallback branch, so the
                        // client's error text is looked at only when it is needed.
                        string err = webClient.ErrMsg;
                        if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(webClient.LastRequestResponse))
                        {
                            // The raw body is used only when the client reported no error text of
                            // its own.
                            err = webClient.LastRequestResponse;
                        }
                        if (string.IsNullOrEmpty(err))
                        {
                            // Example: status 503 with no error text gives "Kod błędu: 503.".
                            message.Msg = string.Format("Kod błędu: {0}.", webClient.LastStatusCode);
                        }
                        else
                        {
                            // The space before the colon after "Opis" matches the other methods.
                            // Callers can parse every error text the same way.
                            message.Msg = string.Format("Kod błędu: {0}. Opis : {1}", webClient.LastStatusCode, err);
                        }
                    }
               
                }
            }
            catch (Exception ex)
            {
                // Any failure while mapping or sending sets Result to false.
                message.Result = false;
                // The exception text is appended after "Opis " with no separator other than that
                // space.
                message.Msg = "Wyjątek w metodzie AddReceipt. Opis " + ex.Message;
            }
            // The caller always receives a Message and never an exception from this method.
            return message;
        }

        /// <summary>
        /// Asks the service to print an invoice through api/Invoice/printInvoice. On success it
        /// returns the service's file content in ContentFile.
        /// </summary>
        public Message PrintInvoice(IvoicePrintInput input)
        {
            // ContentFile is not set at creation. It stays at the default value of Message unless
            // a 200 reply supplies it.
            Message message = new Message { Msg = string.Empty, Result = false, Id = 0, StackTrace = string.Empty };
            // input.WybranyWzorzec is mapped without a null check. A null value ends in the catch
            // and no request is sent.
            try
            {
                // PrintName is filled from input.PDFPath, so both DTO fields carry the same value.
                emo.SharedCode.webAPI.Invoice.IvoicePrintInputDto invoice = new emo.SharedCode.webAPI.Invoice.IvoicePrintInputDto()
                {
                    AppPath = input.AppPath,
                    Currency = input.Currency,
                    DebugPrint = input.DebugPrint,
                    IdDokumentu = input.IdDokumentu,
                    IdDokumentuKorygowanego = input.IdDokumentuKorygowanego,
                    IdFirmy = input.IdFirmy,
                    IdMagazynu = input.IdMagazynu,
                    IdRaportu = input.IdRaportu,
                    IdRaportuWZ = input.IdRaportuWZ,
                    IdUstawienia = input.IdUstawienia,
                    IdUzytkownika = input.IdUzytkownika,
                    InvoiceNumber = input.InvoiceNumber,
                    IsCorrectionDocument = input.IsCorrectionDocument,
                    IsDetal = input.IsDetal,
                    IsFUE = input.IsFUE,
                    IsOrder = input.IsOrder,
                    NumerWZ = input.NumerWZ,
                    PDFPath = input.PDFPath,
                    PrintName = input.PDFPath,
                    SUId = input.SUId,
                    WindowsUserName = input.WindowsUserName,
                    WybranyWzorzec = input.WybranyWzorzec.Select(a => new emo.SharedCode.webAPI.Invoice.WzorzecWydruku() { Kraj = a.Kraj, KrajISO = a.KrajISO, Pay = a.Pay, TypDokumentu = a.TypDokumentu, Waluta = a.Waluta, Wzorzec = a.Wzorzec }).ToList(),
                    SessionId = (string)Conn,
                    WZId = input.WZId,
                    

                };

                // Every call builds a new client, so no state from an earlier print request
                // carries over.
                WebClient webClient = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // The print DTO is posted as JSON. Conn, already stamped into the DTO as
                // SessionId, identifies the session.
                emo.SharedCode.webAPI.Invoice.ResponseDto response =  webClient.DoRequest<emo.SharedCode.webAPI.Invoice.ResponseDto>($"api/Invoice/printInvoice", RESTHttpClient.TypeREST.POST, invoice, "application/json");
                // As elsewhere, only status 200 leads to reading the reply.
                if (webClient.LastStatusCode == 200)
                {

                    message.Result = response.Result;
                    // ContentFile is copied as the service sends it. This method does not check or
                    // decode it.
                    message.ContentFile = response.ContentFile;
                    message.Id = response.Id;
                    message.Msg = response.Msg;
                }
                else
                {
                    // A non-200 status always leaves Result false.
                    message.Result = message.Result;
                    // Unlike PrintReceipt, this method never uses a Msg from a non-200 reply. The
                    // text comes only from ErrMsg, the raw body, or the status code.
                    string err = webClient.ErrMsg;
                    if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(webClient.LastRequestResponse))
                    {
                        // The raw body is the fallback when the client gave no error text.
                        err = webClient.LastRequestResponse;
                    }
                    if (string.IsNullOrEmpty(err))
                    {
                        // Example: status 502 with no text gives "Kod błędu: 502.".
                        message.Msg = string.Format("Kod błędu: {0}.", webClient.LastStatusCode);
                    }
                    else
                    {
                        // Here err holds either the client's ErrMsg or, when that was empty, the
                        // raw response body.
                        message.Msg = string.Format("Kod błędu: {0}. Opis : {1}", webClient.LastStatusCode, err);
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch covers the mapping of the template list as well as the request.
                message.Result = false;
                // The prefix names PrintInvoice, so a caller can tell which print path failed.
                message.Msg = "Wyjątek w metodzie PrintInvoice. Opis " + ex.Message;
            }
            // The single Message built at the start is returned on every path.
            return message;
        }

        /// <summary>
        /// Sends fiscal receipt data to api/Invoice/printReceipt. On success it returns ContentFile
        /// together with Result, Id and Msg.
        /// </summary>
        public Message PrintReceipt(ReceiptPrintInput input)
        {
            // ContentFile stays at the default value of Message unless a 200 reply supplies it.
            Message message = new Message { Msg = string.Empty, Result = false, Id = 0, StackTrace = string.Empty };
            // A null input.Lines is replaced with an empty list, so the service always receives a
            // list of lines. Each mapped line gets VATABC set to an empty string.
            try
            {
                // WybranyWzorzec has no null guard here, unlike Lines. A null value ends in the
                // catch block.
                emo.SharedCode.webAPI.Invoice.ReceiptPrintInputDto rp = new emo.SharedCode.webAPI.Invoice.ReceiptPrintInputDto()
                {
                    BrandDevice = input.BrandDevice,
                    SessionId = (string)Conn,
                    DokId = input.DokId,
                    IsDetailInvoice = input.IsDetailInvoice,
                    Lines = input.Lines !=null ?  input.Lines.Select(a => new emo.SharedCode.webAPI.Invoice.FiscalLine() { Name = a.Name, Qty = a.Qty, SKU = a.SKU, VAT = a.VAT, JM = a.JM, Price = a.Price, VATABC = string.Empty }).ToList() : new List<emo.SharedCode.webAPI.Invoice.FiscalLine>(),
                    NIP = input.NIP,
                    NumberReceipt = input.NumberReceipt,
                    PaymentFiscalId = input.PaymentFiscalId,
                    PaymentFiscalName = input.PaymentFiscalName,
                    Printer = input.Printer,
                    ReceiptType = input.ReceiptType,
                    PrintName = input.PrintName,
                    Time = input.Time,
                    WybranyWzorzec = input.WybranyWzorzec.Select(a => new emo.SharedCode.webAPI.Invoice.WzorzecWydruku() { Kraj = a.Kraj, KrajISO = a.KrajISO, Pay = a.Pay, TypDokumentu = a.TypDokumentu, Waluta = a.Waluta, Wzorzec = a.Wzorzec }).ToList()
                };

                // The same shared timeout and base URL from UrlAPI are used for this request as
                // for the others.
                WebClient webClient = new WebClient(string.Empty, (string)UrlAPI, timeout);
                // The receipt DTO is posted as JSON and the reply is read as a ResponseDto.
                emo.SharedCode.webAPI.Invoice.ResponseDto response =  webClient.DoRequest<emo.SharedCode.webAPI.Invoice.ResponseDto>($"api/Invoice/printReceipt", RESTHttpClient.TypeREST.POST, rp, "application/json");
                // Only an exact 200 leads to copying fields from the reply.
                if (webClient.LastStatusCode == 200)
                {             
                    message.Result = response.Result;
                    message.Id = response.Id;
                    message.Msg = response.Msg;
                    // ContentFile is copied after Msg. On a 200 reply all four fields come from
                    // the service.
                    message.ContentFile = response.ContentFile;
                }
                else
                {
                    // Result stays false for every non-200 status.
                    message.Result = message.Result;
                    string err = webClient.ErrMsg;

                    // Unlike AddInvoice and AddReceipt, no EventID is derived here. A non-empty
                    // response Msg is passed through unchanged.
                    if(response != null && !string.IsNullOrEmpty(response.Msg))
                    {
                        // The service's Msg is passed on without the status code.
                        message.Msg = response.Msg;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(err) && !string.IsNullOrEmpty(webClient.LastRequestResponse))
                        {
                            // The raw body is the fallback when the client gave no error text.
                            err = webClient.LastRequestResponse;
                        }
                        if (string.IsNullOrEmpty(err))
                        {
                            // Example: status 500 with no text anywhere gives "Kod błędu: 500.".
                            message.Msg = string.Format("Kod błędu: {0}.", webClient.LastStatusCode);
                        }
                        else
                        {
                            // The format matches the other methods, including the space before the
                            // colon.
                            message.Msg = string.Format("Kod błędu: {0}. Opis : {1}", webClient.LastStatusCode, err);
                        }
                    }

                   
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null WybranyWzorzec, leaves Result false.
                message.Result = false;
                // The prefix names PrintReceipt, so this failure can be told apart from
                // PrintInvoice.
                message.Msg = "Wyjątek w metodzie PrintReceipt. Opis " + ex.Message;
            }
            // The single Message built at the start is returned on every path.
            return message;
        }


        /// <summary>
        /// No request is sent. The result is always an empty list.
        /// </summary>
        public List<Message> ProcessAll(string guid, string pathToFile, string typeDoc)
        {
            // guid, pathToFile and typeDoc are not read. A caller cannot tell an empty batch apart
            // from one that was never processed.
            return new List<Message>();
        }
        /// <summary>
        /// No request is sent and the input is not read. The result always has Result set to true.
        /// </summary>
        public Message MakeKSeF(KSeFInput input)
        {
            // Only Result is set. Msg, Id and StackTrace keep the default values of Message,
            // unlike the other methods, which set them explicitly.
            Message message = new Message { Result = true };
            return message;
        }
        /// <summary>
        /// No request is sent. The result always reports failure with the text "Nie
        /// zaimplementowano".
        /// </summary>
        public Message SetPZ(int dokID)
        {
            // dokID is not read, and the same failure Message is returned for every document.
            Message message = new Message { Msg = "Nie zaimplementowano", Result = false, Id = 0, StackTrace = string.Empty };
            return message;
        }
    }    
}
