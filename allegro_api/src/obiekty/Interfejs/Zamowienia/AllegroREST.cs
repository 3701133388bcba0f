/*
 * Talks to the Allegro REST API for one configured shop and turns its checkout forms into ERP
 * order documents. Each method that calls the API builds its own send helper from ConnStrEmo,
 * uAllegro, IdUstawienia and the RESTApi credentials, so the only state the calls share is the
 * public properties set beforehand. The central path is Download(). It lists or fetches checkout
 * forms and filters them by status. It then maps buyers, addresses and line items, using the
 * AllegroContext mapping tables and GetTaxAllegro for VAT, and collects dok documents in a
 * zamowienia. The other methods cover fulfillment status, invoice upload, delivery services,
 * carriers and shipment labels, and report failure through HTTP status checks, ErrMsg, Message or
 * Package objects and the optional evLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using allegro_api.Models;
using bralaVik;
using System.Data;
using System.Diagnostics;
using bralaVik.Helpers;

namespace allegro_api.obiekty.Interfejs.Zamowienia
{
    /// <summary>
    /// Implements IAukcjeZamowienia and is set up only through the properties below. They must be
    /// assigned before a method runs, because each call reads them when it builds its request.
    /// </summary>
    class AllegroREST : IAukcjeZamowienia
    {
        /// <summary>
        /// Optional log sink. Every write in this class checks it for null first, so leaving it
        /// unset only silences logging.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        /// <summary>
        /// Connection string passed to every send helper and to the AllegroContext that holds offer
        /// mappings and earlier transactions.
        /// </summary>
        public String ConnStrEmo { get; set; }

        public String AppName { get; set; }

        public String AllegroLogin { get; set; }

        public String AllegroPwd { get; set; }

        public String webApiKey { get; set; }

        /// <summary>
        /// Holds the last failure text from DownloadInvoice, or the exception message when
        /// Download() fails outside its per-order loop. The other methods report through their
        /// return values instead.
        /// </summary>
        public String ErrMsg { get; set; }

        public int country_code { get; set; }

        /// <summary>
        /// Compared with 1 in Download(): any other value lets the order number take the prefix
        /// from uAllegro.
        /// </summary>
        public int Program { get; set; }

        /// <summary>
        /// Settings id passed to every request. It also limits the offer mapping lookup to this
        /// shop through au_Sklep.
        /// </summary>
        public int IdUstawienia { get; set; }

        /// <summary>
        /// When non-empty, Download() fetches each listed checkout form by id instead of querying
        /// by status and update date.
        /// </summary>
        public List<string> WybraneAukcje { get; set; } = new List<string>();

        public bool TylkoAktywneAukcje { get; set; }

        /// <summary>
        /// Lets Download() keep line items that have no symbol, EAN or external id, using the offer
        /// id as symbol, unit "szt." and 23% VAT. Without it, one such item drops the whole order.
        /// </summary>
        public bool AukcjeBezMapy { get; set; }

        /// <summary>
        /// Lower bound for the updatedAt filter in Download(). When its short date text equals
        /// "2001-01-01", it is replaced by now minus seven days.
        /// </summary>
        public DateTime DataZakonczenia { get; set; }

        public bool PobierzTelefonZDostawy { get; set; }

        /// <summary>
        /// Shop settings object passed to each send helper. Download() also reads StatusPobrania,
        /// SuffixPrefix and PrefixZamowienia from it, so it is dereferenced there.
        /// </summary>
        public bralaVik.Rejestry.Helpers.Allegro uAllegro { get; set; }

        /// <summary>
        /// Makes Download() read product parameters from sale/product-offers to look for a valid
        /// EAN for line items.
        /// </summary>
        public bool PobierzEAN { get; set; }

        /// <summary>
        /// When true, the ERP symbol from the mapping table is ignored, so symbols come from
        /// external ids or an EAN. It also triggers the product lookup for items without a symbol.
        /// </summary>
        public bool GetExternalId { get; set; }

        /// <summary>
        /// Forces Download() to rebuild orders that already have a program id in
        /// allegro_aukcje_trans; otherwise those orders produce no document.
        /// </summary>
        public bool IsUpdate { get; set; }

        /// <summary>
        /// When true, a pickup-point delivery address keeps only the recipient name, without the
        /// point's name appended.
        /// </summary>
        public bool WithOutDeliveryPoint { get; set; }

        /// <summary>
        /// Sets the fulfillment status of checkout form id with a PUT. Only HTTP 204 counts as
        /// success, so any other code, including 200, returns false without a message.
        /// </summary>
        public bool ChangeStatus(string id, string status)
        {
            bool result = false;
            emoToolKit.Eksport.Shops.AllegroREST sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
               obiekty.Allegro.RESTApi.ApiKey,
               obiekty.Allegro.RESTApi.ClientID,
               obiekty.Allegro.RESTApi.ClientSecret,
               obiekty.Allegro.RESTApi.RedirectUri);

            // The body carries only the status text, sent exactly as the caller passed it.
            var changeStatus = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.UpdateStatus()
            {
                status = status
            };

            // The response body is ignored; success is judged from LastStatusCode alone.
            sendHelper.DoRequest<string>(IdUstawienia, string.Format("order/checkout-forms/{0}/fulfillment", id), emoToolKit.Eksport.SendHelperREST.TypeREST.PUT,
                changeStatus, true);

            if (sendHelper.LastStatusCode == 204)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Attaches an invoice PDF to order inv.GUID in three steps. It lists the order's invoices,
        /// creates an invoice entry when none has inv.Number, then PUTs inv.Content as the file of
        /// the found or created entry. The upload's status code decides the result; an exception
        /// only sets ErrMsg and returns false.
        /// </summary>
        public bool DownloadInvoice(InvoiceDate inv)
        {
            bool result = false;

            try
            {
                emoToolKit.Eksport.Shops.AllegroREST sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                   obiekty.Allegro.RESTApi.ApiKey,
                   obiekty.Allegro.RESTApi.ClientID,
                   obiekty.Allegro.RESTApi.ClientSecret,
                   obiekty.Allegro.RESTApi.RedirectUri);

                // Reads the order's invoice list first. A null reply, or one without an invoices
                // array, goes straight to the generic error at the end, and nothing is created.
                var currentInvoices = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Invoices>(IdUstawienia, string.Format("order/checkout-forms/{0}/invoices", inv.GUID), emoToolKit.Eksport.SendHelperREST.TypeREST.GET,
                    false, true);

                if (currentInvoices != null && currentInvoices.invoices != null)
                {
                    bool isPresent = false;

                    string invoiceId = string.Empty;

                    // The loop does not break, so if several invoices share the number, the id of
                    // the last one is used.
                    foreach (var current in currentInvoices.invoices)
                    {
                        if (current.invoiceNumber == inv.Number)
                        {
                            isPresent = true;
                            invoiceId = current.id;
                        }
                    }

                    // Only a missing number leads to creation; an existing entry is reused, so
                    // repeated calls don't register the number twice.
                    if (!isPresent)
                    {
                        // The new entry carries only the file name and invoice number; the file
                        // bytes follow in a separate PUT.
                        var currentInvoice = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.CreateInvoice()
                        {
                            file = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.CreateInvoice.File()
                            {
                                name = inv.FileName
                            },
                            invoiceNumber = inv.Number
                        };

                        var responseInvoice = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.ResponseInvoice>(IdUstawienia, string.Format("order/checkout-forms/{0}/invoices", inv.GUID), emoToolKit.Eksport.SendHelperREST.TypeREST.POST,
                    currentInvoice, false);

                        // If creation returns no id, invoiceId stays empty and the method reports
                        // the missing identifier below.
                        if (responseInvoice != null && !string.IsNullOrEmpty(responseInvoice.id))
                        {
                            invoiceId = responseInvoice.id;
                        }
                    }


                    if (!string.IsNullOrEmpty(invoiceId))
                    {
                        // Uploads the raw bytes with content type application/pdf. inv.Content is
                        // passed both as the body object and as the file content argument.
                        sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Invoice>(IdUstawienia, string.Format("order/checkout-forms/{0}/invoices/{1}/file", inv.GUID, invoiceId),
                        emoToolKit.Eksport.SendHelperREST.TypeREST.PUT, inv.Content, true, inv.Content, "application/pdf");


                        // Upload outcome by status: 200 and 409 return true. 404, 413, 422 and
                        // every other code return false, each with its own ErrMsg.
                        if (sendHelper.LastStatusCode == 200)
                        {
                            result = true;
                        }
                        else if (sendHelper.LastStatusCode == 409)
                        {
                            // 409 means the file is already uploaded, so a repeated call still
                            // returns true but leaves a note in ErrMsg.
                            result = true;
                            ErrMsg = "Plik z fakturą został już wgrany.";
                        }
                        else if (sendHelper.LastStatusCode == 404)
                        {
                            result = false;
                            ErrMsg = "Zamówienie nie istnieje. Id: " + inv.GUID;
                        }
                        else if (sendHelper.LastStatusCode == 413)
                        {
                            result = false;
                            ErrMsg = "Plik z fakturą jest za duży. Maksymalnie 3MB.";
                        }
                        else if (sendHelper.LastStatusCode == 422)
                        {
                            result = false;
                            ErrMsg = "Plik z fakturą jest pusty /  Płatność odrzucona.";
                        }
                        else
                        {
                            result = false;
                            ErrMsg = "Błąd przy wgrywaniu pliku z fakturą.";
                        }
                    }
                    else
                    {
                        // Reached when no invoice had the number and creation returned no id.
                        result = false;
                        ErrMsg = "Nie znaleziono identyfiaktora faktury w Allegro.";
                    }
                }
                else
                {
                    result = false;
                    ErrMsg = "Błąd podczas sprawdzania faktur.";
                }
            }
            catch (Exception ex)
            {
                // result is still false here, so any exception means failure.
                ErrMsg = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Returns the delivery services from shipment-management. A failed or empty response gives
        /// an empty list, never null.
        /// </summary>
        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery.Service> GetDeliveries()
        {
            var result = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery.Service>();

            var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                  obiekty.Allegro.RESTApi.ApiKey,
                  obiekty.Allegro.RESTApi.ClientID,
                  obiekty.Allegro.RESTApi.ClientSecret,
                  obiekty.Allegro.RESTApi.RedirectUri);

            // GET without a body; the reply's services array is copied into a new list.
            var result_services = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Delivery.DeliveryServices>(IdUstawienia, "shipment-management/delivery-services", emoToolKit.Eksport.SendHelperREST.TypeREST.GET,
                false, true);

            if (result_services != null && result_services.services != null)
            {
                result = result_services.services.ToList();
            }

            return result;
        }

        /// <summary>
        /// Looks up the checkout form whose payment id equals id through the list request, and
        /// returns null when nothing matches.
        /// </summary>
        public emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform Download(Guid id)
        {
            // Switches RESTApi to production before the helper is created.
            allegro_api.obiekty.Allegro.RESTApi.Sandbox = false;

            var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                obiekty.Allegro.RESTApi.ApiKey,
                obiekty.Allegro.RESTApi.ClientID,
                obiekty.Allegro.RESTApi.ClientSecret,
                obiekty.Allegro.RESTApi.RedirectUri);

            var parameters = new Dictionary<string, string>();

            // Filters the list by payment identifier; id is sent in Guid's default hyphenated text
            // form.
            parameters.Add("payment.id", id.ToString());

            var result = sendHelper.DoListRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.CheckoutForms,
                emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform>(IdUstawienia, "order/checkout-forms", "checkoutForms",
                emoToolKit.Eksport.SendHelperREST.TypeREST.GET, parameters);

            // If several forms share a payment id, only the first is returned.
            return result.FirstOrDefault();
        }

        /// <summary>
        /// Lists checkout forms that are READY_FOR_PROCESSING and were bought within the last days
        /// days, then keeps those whose mapped fulfillment status is in status. An empty status
        /// list, or one holding only zeros, keeps every form.
        /// </summary>
        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform> DownloadAllegro(int days, List<int> status)
        {
            List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform> result = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform>();

            var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                   obiekty.Allegro.RESTApi.ApiKey,
                   obiekty.Allegro.RESTApi.ClientID,
                   obiekty.Allegro.RESTApi.ClientSecret,
                   obiekty.Allegro.RESTApi.RedirectUri);

            var parameters = new Dictionary<string, string>();

            parameters.Add("status", "READY_FOR_PROCESSING");

            // Example: days = 3 gives the moment 72 hours ago, sent in UTC as
            // yyyy-MM-ddTHH:mm:ss.000Z.
            DateTime date = DateTime.Now.AddDays(-days);

            parameters.Add("lineItems.boughtAt.gte", date.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.000'Z'"));

            var result_checkoutForms = sendHelper.DoListRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.CheckoutForms,
                emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform>(IdUstawienia, "order/checkout-forms", "checkoutForms",
                emoToolKit.Eksport.SendHelperREST.TypeREST.GET, parameters);

            // A list of zeros alone means no filter. A list like {0, 5} does filter, keeping only
            // forms whose status maps to 0 or 5.
            if (status.Count() == 0 || status.Where(a => a != 0).Count() == 0)
            {
                result.AddRange(result_checkoutForms);
            }
            else
            {
                foreach (var item in result_checkoutForms)
                {
                    // A missing fulfillment passes null to Statusy.GetStatus, which decides the
                    // code for it.
                    if (status.Contains(Statusy.GetStatus(item.fulfillment?.status))) { result.Add(item); }
                }
            }



            return result;
        }

        /// <summary>
        /// Result of GetTaxAllegro. VATRate is the percentage used for line prices, or null when
        /// the rate can't be used, and VATSKU is its text form.
        /// </summary>
        public class TaxAllegro
        {
            public decimal? VATRate { get; set; }

            public string VATSKU { get; set; } = string.Empty;
        }

        /// <summary>
        /// Parses an item tax rate. "23" gives 23 and "23%", and "EXEMPT" gives 0 and "zw.". "",
        /// "abc", "0" or a negative number give null and empty text. decimal.TryParse writes 0 into
        /// value whenever parsing fails, so text that isn't a number always reaches the string
        /// checks.
        /// </summary>
        TaxAllegro GetTaxAllegro(string id)
        {
            var result = new TaxAllegro();

            decimal value = 23;

            decimal.TryParse(id, out value);

            if (value > 0)
            {
                result.VATRate = value;
                result.VATSKU = string.Format("{0}%", value);
            }
            else if (id == "EXEMPT")
            {
                result.VATRate = 0;
                result.VATSKU = "zw.";
            }
            else
            {
                result.VATRate = null;
                result.VATSKU = string.Empty;
            }

            return result;
        }

        /// <summary>
        /// Builds a zamowienia of ERP documents from Allegro orders. It first collects checkout
        /// forms, either the chosen ids or a READY_FOR_PROCESSING query from DataZakonczenia, then
        /// converts each one inside its own try so that a bad order is logged and skipped. Orders
        /// already linked to a program are skipped unless IsUpdate is set. An order is added only
        /// when it has at least one line item and every item resolved to a symbol.
        /// </summary>
        public bralaVik.web.zamowienia Download()
        {
            allegro_api.obiekty.Allegro.RESTApi.Sandbox = false;

            var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                    obiekty.Allegro.RESTApi.ApiKey,
                    obiekty.Allegro.RESTApi.ClientID,
                    obiekty.Allegro.RESTApi.ClientSecret,
                    obiekty.Allegro.RESTApi.RedirectUri);

            bool downloadAllStatus = false;

            var parameters = new Dictionary<string, string>();

            // This filter, like the date below, applies only in query mode, not when WybraneAukcje
            // names orders directly.
            parameters.Add("status", "READY_FOR_PROCESSING");

            if (DataZakonczenia.ToShortDateString() == "2001-01-01")
            {
                DataZakonczenia = DateTime.Now.AddDays(-7);
            }

            // The date is formatted as yyyy-MM-ddTHH:mm:ss.000Z from DataZakonczenia's own value.
            parameters.Add("updatedAt.gte", DataZakonczenia.ToString("yyyy-MM-dd'T'HH:mm:ss.000'Z'"));

            List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform> result_checkoutForms = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform>();

            // A null or empty WybraneAukcje selects query mode.
            if (WybraneAukcje != null && WybraneAukcje.Count > 0)
            {
                foreach (string id in WybraneAukcje)
                {
                    // Each id is fetched on its own. A null reply is skipped and the remaining ids
                    // are still fetched.
                    var orderAllegro = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform>(IdUstawienia, string.Format("order/checkout-forms/{0}", id), emoToolKit.Eksport.SendHelperREST.TypeREST.GET,
                 false, true);
                    if (orderAllegro != null) { result_checkoutForms.Add(orderAllegro); }
                }
            }
            else
            {
                // Query mode reads the checkoutForms array of the response, filtered by the
                // parameters above.
                result_checkoutForms = sendHelper.DoListRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.CheckoutForms,
                emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.CheckoutForms.Checkoutform>(IdUstawienia, "order/checkout-forms", "checkoutForms",
                emoToolKit.Eksport.SendHelperREST.TypeREST.GET, parameters);
            }

            // Logs the helper's error only when nothing came back; a partial result that has an
            // error is processed without a log entry.
            if (!string.IsNullOrWhiteSpace(sendHelper.ErrMsg) && result_checkoutForms.Count == 0)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry(string.Format("Błąd podczas pobierania zamówień z Allegro. Opis: {0}", sendHelper.ErrMsg), bralaVik.Helpers.New.EventType.Error);
                }
            }

            var result = new bralaVik.web.zamowienia();

            try
            {
                // One database context serves all orders of this call, for both the
                // earlier-transaction lookup and the offer mappings, and is disposed when the loop
                // ends.
                using (AllegroContext _allegroContext = new AllegroContext(this.ConnStrEmo))
                {
                    // StatusPobrania lists the mapped status codes to import; a 0 in it means any
                    // status.
                    List<int> status = uAllegro.StatusPobrania;

                    foreach (var _zam in result_checkoutForms)
                    {
                        // Skips a form whose id is already in the result, compared
                        // case-insensitively, so the same id listed twice in WybraneAukcje yields
                        // one document.
                        if (result.Dokumenty.Cast<bralaVik.web.dok>().Where(a => a.GUID.ToLower() == _zam.id.ToLower()).FirstOrDefault() != null) { continue; }

                        // With downloadAllStatus false, only a 0 in the settings list bypasses the
                        // status filter.
                        if (!downloadAllStatus && !status.Contains(0))
                        {
                            if (!status.Contains(Statusy.GetStatus(_zam.fulfillment?.status)))
                            {
                                continue;
                            }
                        }

                        try
                        {
                            bool addToQueue = false;

                            long aukcja = 0;

                            // The order's auction number is the first line item's offer id, or 0
                            // when there are no items.
                            aukcja = _zam.lineItems.Select(a => a.offer.id).FirstOrDefault();

                            int _program = 0;
                            // The checkout form id must be a GUID; otherwise the constructor
                            // throws and the catch below logs and skips this order.
                            Guid IdTransakcji = new Guid(_zam.id);

                            // A non-zero program id from a stored transaction makes the order skip
                            // conversion unless IsUpdate is set. When the order is rebuilt, that
                            // id is kept as KluczObcy.
                            var _edx_order = _allegroContext.allegro_aukcje_trans.Where(a => a.aut_TransakcjaGuid == IdTransakcji).FirstOrDefault();

                            if (_edx_order != null)
                            {
                                _program = _edx_order.aut_IdProgramu;
                            }

                            // New orders, or any order when IsUpdate is set, are converted. Linked
                            // orders fall through without producing a document.
                            if (IsUpdate || _program == 0)
                            {
                                string NIP = string.Empty;

                                // The invoice branch below reads street, city and postcode
                                // directly, so it relies on an invoice address being present
                                // whenever an invoice is required.
                                var address = _zam.invoice.address;

                                // Tax ids are scanned in order and the last PL_NIP or VAT_EU entry
                                // wins; other types are ignored.
                                if (address?.company?.ids?.Length > 0)
                                {
                                    foreach (var taxId in _zam.invoice.address.company.ids)
                                    {
                                        switch (taxId.type)
                                        {
                                            case "PL_NIP":

                                                NIP = taxId.value;

                                                break;

                                            case "VAT_EU":

                                                NIP = taxId.value;

                                                break;
                                        }
                                    }
                                }

                                // Falls back to the free-text taxId with any "NIP:" marker
                                // removed, e.g. "NIP: 123" becomes "123".
                                if (string.IsNullOrEmpty(NIP))
                                {
                                    if (!string.IsNullOrEmpty(_zam.invoice.address?.company?.taxId))
                                    {
                                        NIP = _zam.invoice.address?.company?.taxId.Replace("NIP:", string.Empty).Trim();
                                    }
                                }

                                // One dok per checkout form; its Adresy and Linie lists are filled
                                // below.
                                var dok = new bralaVik.web.dok();

                                // Empty for new orders; a rebuilt order carries its program id as
                                // text.
                                dok.KluczObcy = _program > 0 ? _program.ToString() : string.Empty;
                                dok.GUID = _zam.id;
                                dok.IdKontaSprzedajacego = sendHelper.UserId;
                                dok.Numer = _zam.id;

                                // Example: prefix "AL" and id "abc" give "AL/abc". Program 1,
                                // SuffixPrefix off or a blank prefix keep the bare id.
                                if (Program != 1 && uAllegro.SuffixPrefix && !string.IsNullOrWhiteSpace(uAllegro.PrefixZamowienia))
                                {
                                    dok.Numer = string.Format("{0}/{1}", uAllegro.PrefixZamowienia, _zam.id);
                                }

                                dok.ZrodloDokumentu = "Allegro z vendor.example";
                                // Currency of the total to pay; line prices below are taken as
                                // amounts in it.
                                dok.Waluta = _zam.summary.totalToPay.currency;

                                dok.MarketPlace = -1;

                                // Statusy.GetStatus maps the fulfillment text to a number. For the
                                // code -13, the order's shipments are fetched and their waybills
                                // joined with commas, e.g. "W1,W2".
                                dok.Status = Statusy.GetStatus(_zam.fulfillment?.status);

                                if (dok.Status == -13)
                                {
                                    var shipment = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.Shipments>(IdUstawienia, string.Concat("order/checkout-forms/", _zam.id, "/shipments"), emoToolKit.Eksport.SendHelperREST.TypeREST.GET, null, true);

                                    if (shipment != null && shipment.shipments != null)
                                    {
                                        dok.Dok_NumerPrzesylki = string.Join(",", shipment.shipments.Select(a => a.waybill));
                                    }

                                }

                                // Precondition: delivery.time and its dispatch part exist; only
                                // their upper bounds may be null.
                                if (_zam.delivery.time.to != null)
                                {
                                    dok.ExpectedDeliveryTime = _zam.delivery.time.to;
                                }

                                if (_zam.delivery.time.dispatch.to != null)
                                {
                                    dok.TimeToSend = _zam.delivery.time.dispatch.to;
                                }

                                dok.Nr_aukcji = aukcja;

                                // The payment id serves as both transaction number and payment
                                // reference.
                                if (!string.IsNullOrEmpty(_zam.payment?.id))
                                {
                                    dok.NumerTransakcji = _zam.payment?.id;
                                    dok.PlatnoscTransakcja = _zam.payment?.id;
                                }

                                dok.Uwaga = _zam.messageToSeller ?? string.Empty;

                                // Payment text is chosen in order: the provider name, then
                                // "Pobranie" with the cash-on-delivery flag for CASH_ON_DELIVERY,
                                // then "Brak informacji".
                                dok.PlatnoscTekst = _zam?.payment?.provider ?? string.Empty;

                                if (string.IsNullOrWhiteSpace(dok.PlatnoscTekst))
                                {
                                    if (_zam?.payment?.type == "CASH_ON_DELIVERY")
                                    {
                                        dok.PlatnoscTekst = "Pobranie";
                                        dok.CzyDostawaPobranie = "Tak";
                                        dok.Dok_Zaplacono = 0;
                                    }
                                }

                                if (string.IsNullOrWhiteSpace(dok.PlatnoscTekst))
                                {
                                    dok.PlatnoscTekst = "Brak informacji";
                                }

                                dok.Allegro_nick = _zam?.buyer?.login ?? string.Empty;

                                // The amount actually paid, or 0 when payment or paidAmount is
                                // missing.
                                dok.Dok_Zaplacono = _zam.payment?.paidAmount?.amount ?? 0;

                                if (!string.IsNullOrEmpty(_zam?.delivery?.method?.id))
                                {
                                    // The delivery method id is copied only when present, leaving
                                    // DeliveryId untouched otherwise.
                                    dok.DeliveryId = _zam?.delivery?.method?.id;
                                }


                                dok.Dok_IloscPaczek = _zam?.delivery?.calculatedNumberOfPackages ?? 0;

                                // The pickup point id is stored first, then routed by delivery
                                // method name, matched case-insensitively as a substring.
                                // "paczkomat", "allegro one box" and "allegro one punkt" each copy
                                // the id into their own field. They are checked in that order, so
                                // a name containing two of them fills only the first.
                                dok.Dok_PunktOdbioru = _zam?.delivery?.pickupPoint?.id ?? string.Empty;
                                var IsThisPoz = Guid.TryParse(_zam?.delivery?.pickupPoint?.id ?? string.Empty, out _);
                                var delMethode = _zam?.delivery?.method?.name;
                                var delID = _zam?.delivery?.pickupPoint?.id ?? string.Empty;
                                var delName = _zam?.delivery?.pickupPoint?.name ?? string.Empty;
                                if (!string.IsNullOrWhiteSpace(delMethode) && delMethode.IndexOf("paczkomat", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    dok.Dok_Paczkomat = delID;
                                }
                                else if (!string.IsNullOrWhiteSpace(delMethode) && delMethode.IndexOf("allegro one box", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    dok.Dok_AllegroOneBox = delID;
                                }
                                else if (!string.IsNullOrWhiteSpace(delMethode) && delMethode.IndexOf("allegro one punkt", StringComparison.OrdinalIgnoreCase) >= 0)
                                {
                                    dok.Dok_AllegroOnePunkt = delID;
                                }
                                else if (IsThisPoz && string.Equals(delMethode, "odbiór osobisty w punkcie sprzedawcy", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Personal pickup at the seller's point shows the point's name
                                    // instead of its id, but only when the point id parses as a
                                    // GUID.
                                    dok.Dok_PunktOdbioru = delName;
                                }

                                // The buyer record holds the numeric id, the e-mail and the chosen
                                // first and last name, and is attached to the document as
                                // Uzytkownik.
                                var buyer = new bralaVik.web.usr();

                                // The buyer id must be numeric; int.Parse throws otherwise and the
                                // order is skipped.
                                buyer.Id = int.Parse(_zam.buyer.id);

                                buyer.User = _zam.buyer.email;

                                // Name source: the invoice's natural person when an invoice is
                                // required and one is given. Otherwise the buyer's names are used,
                                // then the delivery names when both buyer names are empty and both
                                // delivery names exist.
                                if (_zam.invoice.required && _zam.invoice?.address?.naturalPerson != null)
                                {
                                    buyer.Imie = string.IsNullOrEmpty(_zam.invoice?.address?.naturalPerson?.firstName) ? string.Empty : _zam.invoice?.address?.naturalPerson?.firstName;
                                    buyer.Nazwisko = string.IsNullOrEmpty(_zam.invoice?.address?.naturalPerson?.lastName) ? string.Empty : _zam.invoice?.address?.naturalPerson?.lastName;
                                }
                                else
                                {
                                    buyer.Imie = string.IsNullOrEmpty(_zam.buyer.firstName) ? string.Empty : _zam.buyer.firstName;
                                    buyer.Nazwisko = string.IsNullOrEmpty(_zam.buyer.lastName) ? string.Empty : _zam.buyer.lastName;

                                    if (string.IsNullOrEmpty(buyer.Imie) && string.IsNullOrEmpty(buyer.Nazwisko) && !string.IsNullOrEmpty(_zam.delivery.address.firstName) && !string.IsNullOrEmpty(_zam.delivery.address.lastName))
                                    {
                                        buyer.Imie = _zam.delivery.address.firstName;
                                        buyer.Nazwisko = _zam.delivery.address.lastName;
                                    }
                                    else if (string.IsNullOrEmpty(buyer.Imie) && string.IsNullOrEmpty(buyer.Nazwisko))
                                    {
                                        // Last resort: the login alone as first name, last name
                                        // left empty.
                                        buyer.Imie = _zam.buyer.login;
                                    }
                                }

                                // The buyer phone is a first value only; both the invoice and
                                // receipt branches below replace it with the delivery phone.
                                dok.F_Telefon = _zam.buyer.phoneNumber ?? string.Empty;
                                dok.F_Mail = _zam.buyer.email;

                                dok.F_Zrodlo = "2";

                                dok.Uzytkownik = buyer;

                                // updatedAt, not the purchase time, becomes both document dates,
                                // converted to local time and formatted with the current culture.
                                dok.Data = _zam.updatedAt.ToLocalTime().ToString();
                                dok.DataRz = dok.Data;

                                bralaVik.web.adres adresy = null;

                                // A pickup point yields a ready type "3" delivery address, used
                                // later in place of the one built from delivery.address.
                                if (_zam?.delivery?.pickupPoint?.address != null)
                                {
                                    adresy = new bralaVik.web.adres();

                                    adresy.Typ = "3";

                                    adresy.Ulica = _zam.delivery.pickupPoint.address.street;
                                    adresy.Miasto = _zam.delivery.pickupPoint.address.city;

                                    // Uses the company name if given, otherwise the recipient's
                                    // "first last". E.g. first "X", last "Y" with no company gives
                                    // "X Y", then "X Y <point name>" unless WithOutDeliveryPoint
                                    // is set.
                                    string NazwaDocelowa = string.IsNullOrWhiteSpace(_zam.delivery.address.companyName) ? string.Format("{0} {1}", _zam.delivery.address.firstName, _zam.delivery.address.lastName) : _zam.delivery.address.companyName;

                                    if (this.WithOutDeliveryPoint)
                                    {
                                        adresy.Nazwa = NazwaDocelowa;
                                    }
                                    else
                                    {
                                        adresy.Nazwa = string.Format("{0} {1}", NazwaDocelowa, _zam.delivery.pickupPoint.name);
                                    }

                                    adresy.NIP = string.Empty;
                                    adresy.Imie = !string.IsNullOrEmpty(_zam.delivery.address.firstName) ? _zam.delivery.address.firstName : string.Empty;
                                    adresy.Nazwisko = !string.IsNullOrEmpty(_zam.delivery.address.lastName) ? _zam.delivery.address.lastName : string.Empty;

                                    // Postcode, street and city come from the point, while name,
                                    // phone and country come from the recipient's delivery
                                    // address.
                                    adresy.Kod = _zam.delivery.pickupPoint.address.zipCode;
                                    adresy.Telefon = _zam.delivery.address.phoneNumber;
                                    adresy.Kraj = _zam.delivery.address.countryCode ?? string.Empty;
                                    // The point id is also kept on the address as DeliveryPoint,
                                    // besides the document fields set above.
                                    adresy.DeliveryPoint = _zam.delivery.pickupPoint.id;
                                }


                                // Invoice orders get registration ("1") and order ("2") addresses
                                // from the invoice address, plus a delivery address ("3"). Receipt
                                // orders build the same three types from the buyer and delivery
                                // addresses.
                                if (_zam.invoice.required)
                                {
                                    dok.Dok_Dokument = "Faktura";

                                    // The NIP found above goes to the document and to both invoice
                                    // addresses.
                                    dok.F_NIP = NIP;

                                    // Musimy odczytać adres

                                    dok.F_Nazwa = _zam.invoice.address?.company?.name ?? string.Empty;
                                    // For invoice orders, F_Telefon becomes the delivery phone.
                                    dok.F_Telefon = _zam.delivery.address.phoneNumber;

                                    // Invoice name order: company, then the invoice's natural
                                    // person, then the buyer's names. The two parts are joined
                                    // with one space even when one is empty.
                                    if (string.IsNullOrWhiteSpace(dok.F_Nazwa))
                                    {

                                        if (_zam.invoice?.address?.naturalPerson != null)
                                        {
                                            dok.F_Nazwa = string.Format("{0} {1}", _zam.invoice.address.naturalPerson.firstName, _zam.invoice.address.naturalPerson.lastName);
                                        }
                                        else
                                        {
                                            dok.F_Nazwa = string.Format("{0} {1}", string.IsNullOrEmpty(_zam.buyer.firstName) ? string.Empty : _zam.buyer.firstName, string.IsNullOrEmpty(_zam.buyer.lastName) ? string.Empty : _zam.buyer.lastName);
                                        }
                                    }

                                    // Registration and order addresses are copies of the invoice
                                    // address with the same name and NIP.
                                    var adr = new bralaVik.web.adres();

                                    adr.Typ = "1";
                                    // Company is true whenever a NIP was found, on both invoice
                                    // addresses.
                                    adr.Company = !string.IsNullOrWhiteSpace(dok.F_NIP);
                                    adr.Ulica = _zam.invoice.address.street;
                                    adr.Miasto = _zam.invoice.address.city;
                                    adr.NIP = NIP;
                                    adr.Nazwa = dok.F_Nazwa;
                                    adr.Kod = _zam.invoice.address.zipCode;
                                    adr.Kraj = _zam.invoice.address.countryCode ?? string.Empty;
                                    // In the invoice branch only the registration address gets a
                                    // phone.
                                    adr.Telefon = dok.F_Telefon;

                                    dok.Adresy.Add(adr); // Rejestracja

                                    adr = new bralaVik.web.adres();

                                    adr.Typ = "2";
                                    adr.Company = !string.IsNullOrWhiteSpace(dok.F_NIP);
                                    adr.Ulica = _zam.invoice.address.street;
                                    adr.Miasto = _zam.invoice.address.city;
                                    adr.NIP = NIP;
                                    adr.Nazwa = dok.F_Nazwa;
                                    adr.Kod = _zam.invoice.address.zipCode;
                                    adr.Kraj = _zam.invoice.address.countryCode ?? string.Empty;

                                    dok.Adresy.Add(adr); // Zamówienie

                                    // Prefers the pickup point address; without one, the
                                    // recipient's delivery address is used.
                                    if (adresy != null) { dok.Adresy.Add(adresy); } else
                                    {
                                        adr = new bralaVik.web.adres();

                                        adr.Typ = "3";
                                        adr.Ulica = _zam.delivery.address.street;
                                        adr.Miasto = _zam.delivery.address.city;
                                        adr.Nazwa = string.IsNullOrWhiteSpace(_zam.delivery.address.companyName) ? string.Format("{0} {1}", _zam.delivery.address.firstName, _zam.delivery.address.lastName) : _zam.delivery.address.companyName;
                                        adr.NIP = string.Empty;
                                        adr.Imie = !string.IsNullOrEmpty(_zam.delivery.address.firstName) ? _zam.delivery.address.firstName : string.Empty;
                                        adr.Nazwisko = !string.IsNullOrEmpty(_zam.delivery.address.lastName) ? _zam.delivery.address.lastName : string.Empty;
                                        adr.Kod = _zam.delivery.address.zipCode;
                                        adr.Telefon = _zam.delivery.address.phoneNumber;
                                        adr.Kraj = _zam.delivery.address.countryCode ?? string.Empty;

                                        dok.Adresy.Add(adr);
                                    }

                                }
                                else
                                {
                                    // Receipt orders carry no NIP, and Company is false on every
                                    // address built in this branch.
                                    dok.F_Telefon = _zam.delivery.address.phoneNumber;

                                    dok.Dok_Dokument = "Paragon";

                                    // Receipt name order: the buyer's first and last name when
                                    // both exist, then both delivery names, then the login.
                                    if (!string.IsNullOrEmpty(_zam.buyer.firstName) && !string.IsNullOrEmpty(_zam.buyer.lastName))
                                    {
                                        dok.F_Nazwa = string.Format("{0} {1}", _zam.buyer.firstName, _zam.buyer.lastName);
                                    }
                                    else if (!string.IsNullOrEmpty(_zam.delivery.address.firstName) && !string.IsNullOrEmpty(_zam.delivery.address.lastName))
                                    {
                                        dok.F_Nazwa = string.Format("{0} {1}", _zam.delivery.address.firstName, _zam.delivery.address.lastName);
                                    }
                                    else
                                    {
                                        dok.F_Nazwa = _zam.buyer.login;
                                    }

                                    var adr = new bralaVik.web.adres();

                                    adr.Nazwa = dok.F_Nazwa;
                                    // Receipt addresses come from buyer.address, whose postcode
                                    // field is postCode rather than zipCode.
                                    adr.Miasto = _zam.buyer.address.city;
                                    adr.Kod = _zam.buyer.address.postCode;
                                    adr.Ulica = _zam.buyer.address.street;
                                    adr.Imie = buyer.Imie;
                                    adr.Nazwisko = buyer.Nazwisko;
                                    adr.Typ = "1";
                                    adr.Company = false;
                                    adr.NIP = string.Empty;
                                    adr.Kraj = _zam.buyer.address.countryCode ?? string.Empty;

                                    adr.Telefon = !string.IsNullOrEmpty(_zam.buyer.phoneNumber) ? _zam.buyer.phoneNumber : string.Empty;

                                    dok.Adresy.Add(adr); // Rejestracja

                                    adr = new bralaVik.web.adres();

                                    adr.Nazwa = dok.F_Nazwa;
                                    adr.Miasto = _zam.buyer.address.city;
                                    adr.Kod = _zam.buyer.address.postCode;
                                    adr.Ulica = _zam.buyer.address.street;
                                    adr.Typ = "2";
                                    adr.Imie = buyer.Imie;
                                    adr.Nazwisko = buyer.Nazwisko;
                                    adr.NIP = string.Empty;
                                    adr.Company = false;
                                    adr.Kraj = _zam.buyer.address.countryCode ?? string.Empty;

                                    adr.Telefon = !string.IsNullOrEmpty(_zam.buyer.phoneNumber) ? _zam.buyer.phoneNumber : string.Empty;

                                    dok.Adresy.Add(adr); // Zamówienie
                                    if (adresy != null) { dok.Adresy.Add(adresy); } else
                                    {
                                        adr = new bralaVik.web.adres();

                                        adr.Nazwa = string.IsNullOrWhiteSpace(_zam.delivery.address.companyName) ? string.Format("{0} {1}", _zam.delivery.address.firstName, _zam.delivery.address.lastName) : _zam.delivery.address.companyName;
                                        adr.Miasto = _zam.delivery.address.city;
                                        adr.Kod = _zam.delivery.address.zipCode;
                                        adr.Ulica = _zam.delivery.address.street;
                                        adr.Imie = !string.IsNullOrEmpty(_zam.delivery.address.firstName) ? _zam.delivery.address.firstName : string.Empty;
                                        adr.Nazwisko = !string.IsNullOrEmpty(_zam.delivery.address.lastName) ? _zam.delivery.address.lastName : string.Empty;
                                        adr.Typ = "3";
                                        adr.NIP = string.Empty;
                                        adr.Company = false;
                                        adr.Kraj = _zam.delivery.address.countryCode ?? string.Empty;

                                        adr.Telefon = _zam.delivery.address.phoneNumber;

                                        dok.Adresy.Add(adr);
                                    }
                                }

                                // Running gross and net totals over product, service and delivery
                                // lines, which feed Suma, SumaNetto and SumaVat.
                                decimal suma = 0;

                                decimal sumaNetto = 0;

                                // Holds the product-offers reply for the current item; the branch
                                // for items without a symbol resets it to null before deciding
                                // whether to fetch.
                                var _prod = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.ProductsNew.Products();

                                foreach (var _item in _zam.lineItems)
                                {
                                    // Per item, the symbol and unit come from the mapping, and
                                    // stay empty for unmapped offers unless filled below.
                                    string symbol = string.Empty;
                                    string jms = string.Empty;

                                    decimal vatID = 0;

                                    // Mapping row for this offer in this shop; its symbol, unit
                                    // and VAT are the ERP side of the offer.
                                    var edx = _allegroContext.allegro_aukcje.Where(a => a.au_Aukcja == _item.offer.id && a.au_Sklep == IdUstawienia).FirstOrDefault();

                                    // VAT choice: an item rate that GetTaxAllegro turns into a
                                    // value wins ("8" gives 8, "EXEMPT" gives 0). Otherwise a
                                    // mapped offer falls back to its stored au_VAT or 0, and an
                                    // unmapped one to 0.
                                    var tax = GetTaxAllegro(_item.tax?.rate ?? string.Empty);

                                    if (edx != null)
                                    {
                                        // GetExternalId leaves symbol empty even for mapped
                                        // offers, pushing them into the external-id and EAN paths
                                        // below.
                                        if (!GetExternalId)
                                        {
                                            symbol = edx.au_Symbol;
                                        }

                                        jms = edx.au_JMs;

                                        if (_item.tax != null && !string.IsNullOrWhiteSpace(_item.tax.rate))
                                        {
                                            if (tax.VATRate != null)
                                            {
                                                vatID = tax.VATRate.Value;
                                            }
                                            else
                                            {
                                                vatID = edx.au_VAT ?? 0;
                                            }
                                        }
                                        else
                                        {
                                            vatID = edx.au_VAT ?? 0;
                                        }
                                    }
                                    else
                                    {
                                        if (_item.tax != null && !string.IsNullOrWhiteSpace(_item.tax.rate))
                                        {
                                            if (tax.VATRate != null)
                                            {
                                                vatID = tax.VATRate.Value;
                                            }
                                        }
                                    }

                                    string EAN = string.Empty;

                                    // For an offer with an external id, that id becomes the
                                    // symbol; with PobierzEAN, the product parameters are also
                                    // searched for an EAN.
                                    if (string.IsNullOrEmpty(symbol))
                                    {
                                        if (!string.IsNullOrEmpty(_item.offer?.external?.id))
                                        {
                                            symbol = _item.offer.external.id;

                                            // This call is made per item, so PobierzEAN adds one
                                            // request for each line with an external id.
                                            if (PobierzEAN)
                                            {
                                                _prod = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.ProductsNew.Products>(IdUstawienia, "sale/product-offers/" + _item.offer.id, emoToolKit.Eksport.SendHelperREST.TypeREST.GET,
                                                    null, true);

                                                // Only the first product in productSet is read, and
                                                // only when it has parameters.
                                                if (_prod != null && _prod.productSet != null && _prod.productSet.Count() > 0 && _prod.productSet[0].product.parameters.Count() > 0)
                                                {
                                                    foreach (var param in _prod.productSet[0].product.parameters)
                                                    {
                                                        // Any parameter whose name contains "EAN" is
                                                        // checked. Its first value is kept only if
                                                        // IsValidEan accepts it, and a later valid one
                                                        // overwrites an earlier one.
                                                        if (param.name.Contains("EAN"))
                                                        {
                                                            var tmpEAN = param.values[0];

                                                            if (emoToolKit.objekty.ean.IsValidEan(tmpEAN))
                                                            {
                                                                EAN = tmpEAN;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Gross price is per unit and net is derived by removing VAT:
                                    // 123.00 at 23% gives 123.00 / 1.23 = 100.00, VatW 0.23 and
                                    // VatS "23". Wartosc and both totals multiply by quantity.
                                    if (!string.IsNullOrEmpty(symbol))
                                    {
                                        var line = new bralaVik.web.dok_line();

                                        line.Nazwa = _item.offer.name;
                                        line.CenaBrutto = _item.price.amount;
                                        line.Ilosc = _item.quantity;
                                        // Wartosc is unit gross × quantity, e.g. 2 × 50.00 =
                                        // 100.00.
                                        line.Wartosc = line.CenaBrutto * line.Ilosc;

                                        line.Jms = jms;

                                        line.VatW = vatID / 100;

                                        line.CenaNetto = line.CenaBrutto / ((decimal)1.00 + vatID / 100);
                                        line.VatS = vatID.ToString();

                                        line.Symbol = symbol;
                                        line.EAN = EAN;

                                        line.Aukcja = _item.offer.id.ToString();
                                        line.Opis = string.Format("{0}:{1}", _item.offer.id.ToString(), _item.offer.name);

                                        suma += line.CenaBrutto * line.Ilosc;

                                        sumaNetto += line.CenaNetto * line.Ilosc;

                                        dok.Linie.Add(line);

                                        addToQueue = true;
                                    }
                                    else
                                    {
                                        // No symbol yet: the product is fetched when PobierzEAN or
                                        // GetExternalId is set. The symbol then comes, in order,
                                        // from a valid EAN (preferring the product's external id),
                                        // the product's external id, the offer's external id, or
                                        // the offer id when AukcjeBezMapy allows it.
                                        _prod = null;

                                        if (PobierzEAN || GetExternalId)
                                        {
                                            _prod = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale.ProductsNew.Products>(IdUstawienia, "sale/product-offers/" + _item.offer.id, emoToolKit.Eksport.SendHelperREST.TypeREST.GET,
                                                        null, true);

                                            if (_prod != null && _prod.productSet != null && _prod.productSet.Count() > 0 && _prod.productSet[0].product.parameters.Count() > 0)
                                            {
                                                foreach (var param in _prod.productSet[0].product.parameters)
                                                {
                                                    if (param.name.Contains("EAN"))
                                                    {
                                                        var tmpEAN = param.values[0];

                                                        if (emoToolKit.objekty.ean.IsValidEan(tmpEAN))
                                                        {
                                                            EAN = tmpEAN;
                                                        }
                                                    }
                                                }
                                            }

                                        }

                                        // With an EAN, the product's external id is still
                                        // preferred as symbol, and the EAN itself is used only
                                        // when that id is missing.
                                        if (!string.IsNullOrWhiteSpace(EAN))
                                        {
                                            if (_prod != null && _prod.external != null && !string.IsNullOrEmpty(_prod.external.id))
                                            {
                                                symbol = _prod.external.id;
                                            }
                                            else
                                            {
                                                symbol = EAN;
                                            }

                                            var line = new bralaVik.web.dok_line();

                                            line.Nazwa = _item.offer.name;
                                            line.CenaBrutto = _item.price.amount;
                                            line.Ilosc = _item.quantity;

                                            line.Wartosc = line.CenaBrutto * line.Ilosc;

                                            line.Jms = jms;

                                            line.VatW = vatID / 100;

                                            line.CenaNetto = line.CenaBrutto / ((decimal)1.00 + vatID / 100);

                                            line.VatS = vatID.ToString();

                                            line.Symbol = symbol;

                                            line.Aukcja = _item.offer.id.ToString();
                                            line.Opis = string.Format("{0}:{1}", _item.offer.id.ToString(), _item.offer.name);

                                            line.EAN = EAN;

                                            suma += line.CenaBrutto * line.Ilosc;
                                            sumaNetto += line.CenaNetto * line.Ilosc;

                                            dok.Linie.Add(line);

                                            addToQueue = true;
                                        }
                                        else if (_prod != null && !string.IsNullOrWhiteSpace(_prod.external?.id))
                                        {
                                            // No EAN, but the product has an external id: that id
                                            // becomes the symbol.
                                            var line = new bralaVik.web.dok_line();

                                            line.Nazwa = _item.offer.name;
                                            line.CenaBrutto = _item.price.amount;
                                            line.Ilosc = _item.quantity;
                                            line.Wartosc = line.CenaBrutto * line.Ilosc;

                                            line.Jms = jms;

                                            line.VatW = vatID / 100;

                                            line.CenaNetto = line.CenaBrutto / ((decimal)1.00 + vatID / 100);

                                            line.VatS = vatID.ToString();

                                            line.Symbol = _prod.external?.id;
                                            line.Aukcja = _item.offer.id.ToString();
                                            line.Opis = string.Format("{0}:{1}", _item.offer.id.ToString(), _item.offer.name);
                                            line.EAN = EAN;

                                            suma += line.CenaBrutto * line.Ilosc;
                                            sumaNetto += line.CenaNetto * line.Ilosc;

                                            dok.Linie.Add(line);

                                            addToQueue = true;
                                        }
                                        else if (!string.IsNullOrEmpty(_item.offer?.external?.id))
                                        {
                                            var line = new bralaVik.web.dok_line();

                                            line.Nazwa = _item.offer.name;
                                            line.CenaBrutto = _item.price.amount;
                                            line.Ilosc = _item.quantity;
                                            line.Wartosc = line.CenaBrutto * line.Ilosc;

                                            line.Jms = jms;

                                            line.VatW = vatID / 100;

                                            line.CenaNetto = line.CenaBrutto / ((decimal)1.00 + vatID / 100);

                                            line.VatS = vatID.ToString();

                                            line.Symbol = _item.offer.external.id;
                                            line.Aukcja = _item.offer.id.ToString();
                                            line.Opis = string.Format("{0}:{1}", _item.offer.id.ToString(), _item.offer.name);
                                            line.EAN = string.Empty;

                                            suma += line.CenaBrutto * line.Ilosc;
                                            sumaNetto += line.CenaNetto * line.Ilosc;

                                            dok.Linie.Add(line);

                                            addToQueue = true;
                                        }
                                        else if (AukcjeBezMapy)
                                        {
                                            // Fallback values for unmapped offers: unit "szt." and
                                            // 23% VAT, whatever rate the item carried.
                                            jms = "szt.";
                                            vatID = 23;

                                            var line = new bralaVik.web.dok_line();

                                            line.Nazwa = _item.offer.name;
                                            line.CenaBrutto = _item.price.amount;
                                            line.Ilosc = _item.quantity;
                                            line.Wartosc = line.CenaBrutto * line.Ilosc;

                                            line.Jms = jms;

                                            line.VatW = vatID / 100;

                                            line.CenaNetto = line.CenaBrutto / ((decimal)1.00 + vatID / 100);

                                            line.VatS = vatID.ToString();

                                            // The symbol is the product's external id when one was
                                            // fetched, otherwise the numeric offer id.
                                            line.Symbol = string.IsNullOrEmpty(_prod?.external?.id) ? _item.offer.id.ToString() : _prod.external?.id;
                                            line.Aukcja = _item.offer.id.ToString();
                                            line.Opis = string.Format("{0}:{1}", _item.offer.id.ToString(), _item.offer.name);

                                            suma += line.CenaBrutto * line.Ilosc;

                                            sumaNetto += line.CenaNetto * line.Ilosc;

                                            dok.Linie.Add(line);

                                            addToQueue = true;
                                        }
                                        else
                                        {
                                            // One unresolved item drops the whole order.
                                            // addToQueue is forced false and the break ends the
                                            // item loop, even if earlier items were already added.
                                            addToQueue = false;

                                            if (evLog != null)
                                            {
                                                evLog.WriteEntry("Symbol produktu nie został odnaleziony, aukcja: " + _item.offer.name + " [" + _item.offer.id.ToString() + "] nie ma pary po stronie systemu ERP.", EventLogEntryType.Error);
                                            }

                                            break;
                                        }
                                    }
                                }

                                // Additional services become service lines at a fixed 23% VAT.
                                // price.amount is taken as the line value and added to the totals
                                // once, not multiplied by quantity.
                                foreach (var service in _zam.lineItems.SelectMany(a => a.selectedAdditionalServices))
                                {
                                    var line = new bralaVik.web.dok_line();

                                    line.Nazwa = service.name;
                                    // The service definition id serves as the symbol.
                                    line.Symbol = service.definitionId;
                                    line.Ilosc = service.quantity;
                                    line.VatS = string.Format("{0}%", "23");
                                    line.CzyUsluga = true;
                                    line.VatW = (decimal)0.23;
                                    line.Jms = "szt.";
                                    line.Opis = string.Empty;

                                    line.CenaBrutto = service.price.amount;
                                    line.Wartosc = service.price.amount;

                                    // Net is gross / 1.23, e.g. 12.30 gives 10.00.
                                    line.CenaNetto = line.CenaBrutto / (decimal)1.23;

                                    dok.Linie.Add(line);

                                    suma += service.price.amount;
                                    sumaNetto += line.CenaNetto;
                                }

                                // A paid delivery becomes a 23% service line named "Koszty
                                // dostawy" that carries the method name. Free delivery only
                                // records the method name as text.
                                if (_zam.delivery.cost.amount > 0)
                                {
                                    var line = new bralaVik.web.dok_line();

                                    line.Nazwa = "Koszty dostawy";
                                    line.Symbol = "Koszty Dostawy";
                                    line.Ilosc = 1;
                                    line.VatS = string.Format("{0}%", "23");
                                    line.VatW = (decimal)0.23;
                                    line.CzyUsluga = true;
                                    line.Jms = "szt.";
                                    line.Opis = _zam.delivery?.method?.name;

                                    line.CenaBrutto = _zam.delivery.cost.amount;
                                    line.Wartosc = _zam.delivery.cost.amount;

                                    line.CenaNetto = line.CenaBrutto / (decimal)1.23;

                                    dok.Linie.Add(line);

                                    dok.Dok_DostawaTekst = _zam.delivery.method.name;

                                    suma += _zam.delivery.cost.amount;
                                    sumaNetto += line.CenaNetto;
                                }
                                else if (!string.IsNullOrWhiteSpace(_zam.delivery?.method?.name))
                                {
                                    dok.Dok_DostawaTekst = _zam.delivery.method.name;
                                }

                                dok.Suma = suma;

                                // Net is rounded to two places and VAT is gross minus that rounded
                                // net, so the two add up to Suma. E.g. 123.00 gross and 100.004
                                // net give "100.00" and "23.00". Both are stored as
                                // culture-formatted text.
                                dok.SumaNetto = Math.Round(sumaNetto, 2).ToString();
                                dok.SumaVat = (suma - Math.Round(sumaNetto, 2)).ToString();

                                // An order with no resolved line, or with an unresolved one, is
                                // built but not returned.
                                if (addToQueue)
                                {
                                    // Dopisujemy

                                    result.Dokumenty.Add(dok);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Per-order failures, such as a bad GUID, a non-numeric buyer id or
                            // absent nested data, are logged with the order id and buyer e-mail,
                            // and the loop moves on to the next form.
                            if (evLog != null)
                            {
                                evLog.WriteEntry(string.Format("Błąd podczas importowania aukcji o numerze transakcji: *{0}*. E-mail: *{2}*. Opis: {1}", _zam.id.ToString(), ex.Message, _zam.buyer.email), bralaVik.Helpers.New.EventType.Exception);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures outside the loop, such as opening the database context, end processing;
                // documents converted up to that point are still returned.
                this.ErrMsg = ex.Message;

                if (evLog != null)
                {
                    evLog.WriteEntry(string.Format("Błąd podczas importowania aukcji. Opis: {0}", ex.Message), bralaVik.Helpers.New.EventType.Exception);
                }
            }

            return result;
        }

        /// <summary>
        /// Creates a shipment from a command and then polls the command until it yields a shipment
        /// id or reports an error; thirty polls without an id are an error. The result starts as an
        /// error and is cleared only once the command is accepted with status 200.
        /// </summary>
        public Package CreatePackage(emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Request.NewParcel package)
        {
            var result = new Package()
            {
                Msg = string.Empty,
                IsError = true
            };

            var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                obiekty.Allegro.RESTApi.ApiKey,
                obiekty.Allegro.RESTApi.ClientID,
                obiekty.Allegro.RESTApi.ClientSecret,
                obiekty.Allegro.RESTApi.RedirectUri);

            // package.commandId must already be set by the caller, because the poll below queries
            // the command by that id.
            sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Response.NewParcel>(IdUstawienia, string.Format("shipment-management/shipments/create-commands", string.Empty), emoToolKit.Eksport.SendHelperREST.TypeREST.POST, package,
                   true);

            if (sendHelper.LastStatusCode == 200)
            {
                result.IsError = false;

                // The loop ends on an ERROR status, a non-empty shipment id or the thirtieth poll.
                // An "OK" poll without an id, or a non-200 poll, goes round again after two
                // seconds, as the cancel command's check waits.
                int proby = 0;
                do
                {
                    // The wait comes before the first poll too, so a result takes at least two
                    // seconds and at most thirty waits of two seconds plus request time.
                    System.Threading.Thread.Sleep(2000);

                    var respone = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Shipping.Response.CheckNewParcel>(IdUstawienia, string.Format("shipment-management/shipments/create-commands/{0}", package.commandId), emoToolKit.Eksport.SendHelperREST.TypeREST.GET);

                    if (sendHelper.LastStatusCode == 200)
                    {
                        // Each error appends "Pole: path, Komunikat: message" to Msg, with no
                        // separator between entries.
                        if (respone.status.ToUpper() == "ERROR")
                        {
                            result.IsError = true;

                            foreach (var error in respone.errors)
                            {
                                result.Msg += string.Format("Pole: {0}, Komunikat: {1}", error.path, error.userMessage);
                            }
                        }
                        else
                        {
                            result.IsError = false;
                            result.Msg = "OK";

                            // An OK status without shipmentId sets Number to empty, which keeps
                            // the loop going.
                            if (!string.IsNullOrEmpty(respone.shipmentId))
                            {
                                result.Number = respone.shipmentId;
                            }
                            else
                            {
                                result.Number = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        result.IsError = false; // Retry
                    }

                    if (result.IsError)
                    {
                        break;
                    }
                }
                while (string.IsNullOrEmpty(result.Number) && ++proby < 30);

                // Reached after thirty polls that never produced an id; the success state from the
                // last poll is turned into an error.
                if (!result.IsError && string.IsNullOrEmpty(result.Number))
                {
                    result.IsError = true;
                    result.Msg = "Allegro nie zwróciło numeru przesyłki";
                }
            }
            else
            {
                // On rejection the body is read as a list of field errors; if it can't be parsed,
                // the raw body becomes the message.
                var error = sendHelper.Serialize<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Sale2022.ResponseError.ResponseError>(sendHelper.LastResponseBody);

                if (error != null)
                {
                    foreach (var item in error.errors)
                    {
                        result.Msg += string.Format("Pole: {0}, Komunikat: {1}", item.path, item.message);
                    }
                }
                else
                {
                    result.Msg = sendHelper.LastResponseBody;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the carriers from order/carriers. On a non-200 code or an exception it logs and
        /// returns an empty list.
        /// </summary>
        public List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.Curriers.Carrier> GetCurriers()
        {
            var result = new List<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.Curriers.Carrier>();

            try
            {
                var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                    obiekty.Allegro.RESTApi.ApiKey,
                    obiekty.Allegro.RESTApi.ClientID,
                    obiekty.Allegro.RESTApi.ClientSecret,
                    obiekty.Allegro.RESTApi.RedirectUri);

                // GET without a body; only LastStatusCode decides whether the reply is used.
                var carriers = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.Order.Curriers.Body>(IdUstawienia, "order/carriers", emoToolKit.Eksport.SendHelperREST.TypeREST.GET);

                if (sendHelper.LastStatusCode == 200)
                {
                    result.AddRange(carriers.carriers);
                }
                else
                {
                    if (evLog != null)
                    {
                        evLog.WriteEntry("Błąd podczas pobierania listy dostawców z allegro. Kod :  " + sendHelper.LastStatusCode.ToString(), EventLogEntryType.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas pobierania listy dostawców z allegro: " + ex.Message, EventLogEntryType.Error);
                }
            }

            return result;
        }

        /// <summary>
        /// Sends a cancel command for one shipment under a fresh GUID, waits two seconds and reads
        /// that command back. Success means the POST returned 200 and the follow-up GET returned
        /// any body; the command's own status isn't examined.
        /// </summary>
        public Message CancelLabel(string shipmentId)
        {
            var result = new Message();

            try
            {
                var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                    obiekty.Allegro.RESTApi.ApiKey,
                    obiekty.Allegro.RESTApi.ClientID,
                    obiekty.Allegro.RESTApi.ClientSecret,
                    obiekty.Allegro.RESTApi.RedirectUri);

                // The command id is generated here so the same value can address the status check
                // below.
                var guid = Guid.NewGuid().ToString();

                var cancelLabel = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ShipmentManagment.CancelLabel();

                cancelLabel.commandId = guid;
                cancelLabel.input = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ShipmentManagment.Input();

                cancelLabel.input.shipmentId = shipmentId;

                sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.ShipmentManagment.CancelLabel>(IdUstawienia, "shipment-management/shipments/cancel-commands", emoToolKit.Eksport.SendHelperREST.TypeREST.POST, cancelLabel);

                if (sendHelper.LastStatusCode == 200)
                {

                    // A fixed two-second pause before a single status check, with no polling as in
                    // CreatePackage.
                    System.Threading.Thread.Sleep(2000);

                    result.IsError = false;

                    // Only a null reply counts as failure here.
                    if (null == sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.ShipmentManagment.CancelLabel>(IdUstawienia, "shipment-management/shipments/cancel-commands/" + guid, emoToolKit.Eksport.SendHelperREST.TypeREST.GET))
                    {
                        result.IsError = true;
                        result.Msg = "Nie udało się sprawdzić stanu anulowania labeli";
                    }
                }
                else
                {
                    result.IsError = true;
                    // A rejected command reports only the HTTP code, e.g. "Komunikat: 400".
                    result.Msg = "Komunikat: " + sendHelper.LastStatusCode.ToString();
                }
            }
            catch (Exception ex)
            {
                result.IsError = true;
                result.Msg = "Wyjątek: " + ex.Message;

                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas wycofywania labeli z allegro: " + ex.Message, bralaVik.Helpers.New.EventType.Exception);
                }
            }

            return result;
        }

        /// <summary>
        /// Requests labels for the given shipments with the page size and cut-line options. On 200
        /// the base64 content is decoded into Message.Content bytes; otherwise the status code is
        /// reported.
        /// </summary>
        public Message GetLabel(string[] shipmentIds, string pageSize, bool cutLine)
        {
            var result = new Message();

            try
            {
                var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                    obiekty.Allegro.RESTApi.ApiKey,
                    obiekty.Allegro.RESTApi.ClientID,
                    obiekty.Allegro.RESTApi.ClientSecret,
                    obiekty.Allegro.RESTApi.RedirectUri);

                var label = new emoToolKit.Eksport.Shops.Definitions.AllegroREST.ShipmentManagment.GetLabel();

                // shipmentIds, pageSize and cutLine are sent exactly as given.
                label.shipmentIds = shipmentIds;
                label.pageSize = pageSize;
                label.cutLine = cutLine;
                var getLabel = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.ShipmentManagment.Label>(IdUstawienia, "shipment-management/label", emoToolKit.Eksport.SendHelperREST.TypeREST.POST, label, false, null, null, true);

                if (sendHelper.LastStatusCode == 200)
                {
                    result.IsError = false;
                    // getLabel is read only on 200. FromBase64String throws on malformed text,
                    // which lands in the catch below as an exception message.
                    result.Content = Convert.FromBase64String(getLabel.base64Content);
                }
                else
                {
                    result.IsError = true;
                    result.Msg = "Komunikat: " + sendHelper.LastStatusCode.ToString();
                }
            }
            catch (Exception ex)
            {
                result.IsError = true;
                result.Msg = "Wyjątek: " + ex.Message;

                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas pobierania labeli z allegro: " + ex.Message, bralaVik.Helpers.New.EventType.Exception);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads a waybill's tracking history from the carrier's tracking endpoint, keeping only
        /// the first waybill in the reply. Each status becomes a LabelStatus with its time in local
        /// time. An empty history is not an error but sets a note in Msg.
        /// </summary>
        public Message GetStatuses(string shipmentId, string currierId)
        {
            var result = new Message();

            try
            {
                var sendHelper = new emoToolKit.Eksport.Shops.AllegroREST(this.ConnStrEmo, uAllegro, IdUstawienia,
                    obiekty.Allegro.RESTApi.ApiKey,
                    obiekty.Allegro.RESTApi.ClientID,
                    obiekty.Allegro.RESTApi.ClientSecret,
                    obiekty.Allegro.RESTApi.RedirectUri);

                // The waybill goes into the query string as given, without URL encoding.
                var labelStatuses = sendHelper.DoRequest<emoToolKit.Eksport.Shops.Definitions.AllegroREST.ShipmentManagment.LabelStatuses>(IdUstawienia, string.Format("order/carriers/{0}/tracking?waybill={1}", currierId, shipmentId), emoToolKit.Eksport.SendHelperREST.TypeREST.GET);

                if (sendHelper.LastStatusCode == 200)
                {
                    result.IsError = false;

                    result.Statusies = new List<LabelStatus>();

                    // If waybills is null, the result is a success with an empty Statusies list
                    // and no message.
                    if (labelStatuses.waybills != null)
                    {
                        // Only the first waybill is used, matching the single waybill named in the
                        // request.
                        var labelStatus = labelStatuses.waybills.FirstOrDefault();

                        if (labelStatus.trackingDetails != null && labelStatus.trackingDetails.statuses != null && labelStatus.trackingDetails.statuses.Length > 0)
                        {
                            foreach (var lst in labelStatus.trackingDetails.statuses)
                            {
                                // occurredAt is converted to local time before it is stored.
                                result.Statusies.Add(new LabelStatus()
                                {
                                    Code = lst.code,
                                    Date = lst.occurredAt.ToLocalTime(),
                                    Description = lst.description
                                });
                            }
                        }
                        else
                        {
                            // An empty status list still counts as success, with a note in Msg.
                            result.IsError = false;
                            result.Msg = "Brak zarejestrowancyh statusów.";
                        }
                    }
                }
                else
                {
                    result.IsError = true;
                    result.Msg = "Komunikat: " + sendHelper.LastStatusCode.ToString();
                }
            }
            catch (Exception ex)
            {
                result.IsError = true;
                result.Msg = "Wyjątek: " + ex.Message;

                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd podczas pobierania labeli z allegro: " + ex.Message, bralaVik.Helpers.New.EventType.Exception);
                }
            }

            return result;
        }
    }
}
