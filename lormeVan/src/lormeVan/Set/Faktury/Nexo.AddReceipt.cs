/*
 * Turns a shop invoice into a Subiekt nexo sales document, normally a receipt or a named receipt,
 * and reports the outcome as a Message that also echoes the shop's identifiers. Requests marked as
 * additional type 5 or 6 are handed to AddWZ or AddRW instead. A receipt is built in one of two
 * ways: from an existing customer order (ZK) found by ErpId, or line by line from the shop data
 * through AddProduct and AddCustomer. A payment form is then resolved, and the document is saved.
 * Failures come back as Result false with a message, never as an exception, and a stock-shortage
 * save error also sets EventID.
 */
using System;
using System.Linq;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.Kasa;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Narzedzia;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace lormeVan.Set.Faktury
{
    internal partial class Nexo : IFaktura
    {
        /// <summary>
        /// Every exit returns a Message. Result is true only when a receipt was saved or an
        /// already-completed order's realizing document was found; Id and Msg then carry that
        /// document's id and full signature.
        /// </summary>
        public Message AddReceipt(Invoice doc)
        {
            // The shop-side fields are filled up front so that every failure path returning
            // msgResult still tells the caller which shop invoice, order, customer and payment it
            // concerns.
            Message msgResult = new Message() {
                Result = false,
                Msg = string.Empty,
                ShopId = doc.InvoiceId,
                ShopTotal = doc.Total,
                ShopCurrency = doc.Currency,
                ShopOrderID = doc.OrderID ?? 0,
                ShopNumer = doc.Numer,
                IsAdditionalType = doc.IsAdditionalType,
                ShopCustomer = doc.Customer.FullName,
                InputPayment = doc.Payment,
                ContentFile = null,
                ContentWZ = null,
                DocumentDate = null,
                IsExist = false,
                Kraj = 0,
                KrajISO = string.Empty,
                NumerWZ = string.Empty,
                PaymentDate = null,
                StackTrace = string.Empty,
                SUId = 0,
                WZId = 0
            };


            // ErrMsg is a member field shared with the end-of-method check. It is cleared here so
            // a save error from an earlier call cannot set EventID on this one.
            ErrMsg = string.Empty;
            Magazyn xWarehouse = null;
            IDokumentySprzedazy xSubiekt = null;
            IPodmioty xCustomers = null;
            Podmiot xCustomer = null;
            IStatusyDokumentow xStatus = null;

            try
            {
                // The status dictionary is fetched once here and used by both status switches
                // further down.
                xStatus = ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();

                xSubiekt = ((Uchwyt)Conn).PodajObiektTypu<IDokumentySprzedazy>();

                //sprawdza typ dokumentu WZ lub RW
                if (doc.IsAdditionalType > 0)
                {
                    // Type 5 delegates to AddWZ and type 6 to AddRW, returning their Message
                    // unchanged. Any other positive value falls through and is issued as a
                    // receipt.
                    if (doc.IsAdditionalType == 6 || doc.IsAdditionalType == 5)
                    {
                        switch (doc.IsAdditionalType)
                        {
                            case 5:
                                AddLogMessage("Wybór dokumentu: WZ", Dane.evLog, Dane.ErrorLogCmd);
                                return AddWZ(doc);
                            case 6:
                                AddLogMessage("Wybór dokumentu: RW", Dane.evLog, Dane.ErrorLogCmd);
                                return AddRW(doc);
                            default:
                                AddLogMessage("Wybór dokumentu: RW", Dane.evLog, Dane.ErrorLogCmd);
                                return AddRW(doc);
                        }
                    }
                }

                Konfiguracja xTyp;
                // ReceiptType 1 selects the named-receipt configuration, and the same value later
                // triggers customer creation. Every other value, including 0, gives a plain
                // receipt.
                if (doc.ReceiptType == 1)
                {
                    AddLogMessage("Wybór dokumentu: Paragon Imienny", Dane.evLog, Dane.ErrorLogCmd);
                    xTyp = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ParagonImienny;
                }
                else
                {
                    AddLogMessage("Wybór dokumentu: Paragon", Dane.evLog, Dane.ErrorLogCmd);
                    xTyp = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.Paragon;
                }
                // The warehouse is matched by id against all warehouses. A null here is caught
                // further down and reported as "Brak magazynu" before any document is created.
                xWarehouse = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(m => m.Id == doc.Magazyn).FirstOrDefault();
                xCustomers = ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>();
                // The shop number's leading segment becomes the internal document number. For
                // example, "57/PA" gives 57, while "PA/57" fails to parse and leaves 0, which
                // means no number is reserved.
                int xInvoiceID = 0;
                if(!string.IsNullOrEmpty(doc.Numer))
                {
                    int.TryParse(doc.Numer.Split('/')[0], out xInvoiceID);
                }

                DokumentDS xDocument = null;

                if (xDocument != null)
                {
                    AddLogMessage(string.Format("Dokument istnieje: {0}", xDocument.NumerWewnetrzny.PelnaSygnatura), Dane.evLog, Dane.ErrorLogCmd);

                    msgResult.Result = false;
                    msgResult.Id = 0;
                    msgResult.Msg = "Dokument istnieje";
                    msgResult.StackTrace = string.Empty;
                }
                else
                {
                    // xSU tracks whether stock covers the whole sale. It only matters when
                    // SkutekMagazynowy is 4, where it chooses between the issued status and the
                    // not-issued status.
                    bool xSU = false;

                    if (xWarehouse != null)
                    {

                        #region KONTRAHENT

                        // Id starts at 0, so for a plain receipt the customer check below passes
                        // only through the ReceiptType != 1 half of the condition.
                        Message msgcustomer = new Message() { Id = 0 };

                        if (doc.ReceiptType == 1)
                        {
                            AddLogMessage("Dodawanie kontrahenta.", Dane.evLog, Dane.ErrorLogCmd);
                            msgcustomer = AddCustomer(doc.Customer);
                        }

                        // For a named receipt, AddCustomer must return a positive Id. Otherwise
                        // its Msg and StackTrace are passed back through the else branch at the
                        // bottom, and no document is created.
                        if (msgcustomer.Id > 0 || doc.ReceiptType != 1)
                        {
                            #endregion
                            // The using block disposes the document object on every exit,
                            // including the early returns from inside the line loop.
                            using (var xInvoice = xSubiekt.Utworz(xTyp))
                            {
                                AddLogMessage("Tworzenie dokumentu.", Dane.evLog, Dane.ErrorLogCmd);
                                DokumentZK xPKlient = null;
                                FormaPlatnosci xPayment = null;

                                // This branch runs for any positive ErpId, even if the order is
                                // not found. In that case xPKlient stays null, and the shop-line
                                // branch below also runs, overwriting the status and the branch
                                // set here.
                                if (doc.ErpId != null && doc.ErpId > 0)
                                {
                                    ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();

                                    // The customer order is matched by id against every customer
                                    // order. Its id goes back in OrderERP so the caller can link
                                    // the receipt to the order.
                                    xPKlient = ((Uchwyt)Conn).PodajObiektTypu<IZamowieniaOdKlientow>().Dane.Wszystkie().Where(p => p.Id == doc.ErpId).FirstOrDefault();

                                    if (xPKlient != null)
                                    {
                                        msgResult.OrderERP = xPKlient.Id;

                                        AddLogMessage(string.Format("Pobieranie danych z dokumentu: {0}", doc.ErpId), Dane.evLog, Dane.ErrorLogCmd);
                                        // When the order's status is named "Zrealizowane", the
                                        // first document that realized it is returned as a
                                        // success, and the new receipt is never saved. If that
                                        // collection is empty, the code falls through and builds
                                        // the receipt anyway.
                                        if (xPKlient.StatusDokumentu.Nazwa == "Zrealizowane")
                                        {
                                            foreach (Dokument xD in xPKlient.DokumentyRealizujace)
                                            {
                                                AddLogMessage(string.Format("Dokument został zrealizowany: {0}", xD.NumerWewnetrzny.PelnaSygnatura), Dane.evLog, Dane.ErrorLogCmd);
                                                msgResult.Result = true;
                                                msgResult.Id = xD.Id;
                                                msgResult.Msg = xD.NumerWewnetrzny.PelnaSygnatura;
                                                msgResult.DocumentDate = xD.DataWystawienia();
                                                return msgResult;
                                            }
                                        }

                                        // The delivery method is copied only when the order has
                                        // one, so a null on the order leaves the document's
                                        // default in place.
                                        if (xPKlient.SposobDostawy != null)
                                        {
                                            xInvoice.Dane.SposobDostawy = xPKlient.SposobDostawy;
                                        }

                                        // These settings take positions, categories, custom fields
                                        // and notes from the order, carry over immediate payments
                                        // and prepayments, and skip attachments. Prices are
                                        // derived from net values.
                                        var grupujPodstawowe = new ParametryGrupowaniaDS
                                        {
                                            MetodaGrupowaniaPozycji = MetodaGrupowaniaPozycji.ZDokumentu,
                                            MetodaWyliczeniaCen = MetodaWyliczeniaCen.Netto,
                                            MiejsceDostawy = xPKlient.MiejsceDostawy,
                                            MiejsceDostawyTyp = MiejsceDostawyTyp.Wlasny,
                                            NabywcaSprzedawca = xPKlient.NabywcaSprzedawcaWybrany,
                                            OdbiorcaDostawca = xPKlient.OdbiorcaWybrany,
                                            PrzeniesNatychmiastowe = PrzenoszeniePlatnosciNatychmiastowych.Przenos,
                                            PrzeniesPrzedplaty = PrzenoszeniePrzedplat.Przenos,
                                            OperacjePrzeliczaniaDokumentu = xPKlient.OperacjePrzeliczaniaDokumentu,
                                            TransakcjaHandlowa = xPKlient.TransakcjaHandlowa,
                                            MetodaPrzenoszeniaKategorii = MetodaPrzenoszeniaKategorii.ZDokumentu,
                                            MetodaPrzenoszeniaPolWlasnychDokumentu = MetodaPrzenoszeniaWartosciPolaDokumentu.ZDokumentu,
                                            MetodaPrzenoszeniaPolWlasnychPozycjiDokumentu = MetodaPrzenoszeniaWartosciPolaPozycjiDokumentu.ZDokumentu,
                                            MetodaPrzenoszeniaUwag = MetodaPrzenoszeniaUwag.ZDokumentu,
                                            MetodaPrzenoszeniaZalacznikow = MetodaPrzenoszeniaZalacznikow.Nie
                                        };
                                        // Filling from the order brings in the positions. That is
                                        // why the stock check under SkutekMagazynowy 4 walks
                                        // xInvoice.Dane.Pozycje here, rather than doc.Lines.
                                        xInvoice.WypelnijNaPodstawieZK(xPKlient.Pozycje, xPKlient, grupujPodstawowe);
                                        AddLogMessage(string.Format("Pobieranie danych z ZK: {0}", xPKlient.NumerWewnetrzny.PelnaSygnatura), Dane.evLog, Dane.ErrorLogCmd);

                                        // The currency is set after the fill, so the shop's
                                        // currency replaces whatever the order carried.
                                        xInvoice.Dane.Waluta = getWaluta(doc.Currency);
                                    }

                                    // For a plain receipt with a TAXID, the counterparty is
                                    // pointed at by that identifier string through mode 2, instead
                                    // of by a customer object.
                                    if (doc.ReceiptType != 1 && !string.IsNullOrEmpty(doc.TAXID))
                                    {
                                        xInvoice.Dane.SposobWskazaniaKontrahenta = 2;
                                        xInvoice.Dane.IdentyfikatorKontrahenta = doc.TAXID;
                                    }

                                    // The sale point is looked up by the branch id, and the entry
                                    // place is taken from that sale point's organisational unit.
                                    if (doc.Oddzial > 0)
                                    {
                                        AddLogMessage(string.Format("Dodawanie oddziału dla dokumentu: {0}", doc.Oddzial), Dane.evLog, Dane.ErrorLogCmd);
                                        xInvoice.Dane.MiejsceSprzedazy = ((Uchwyt)Conn).PodajObiektTypu<IMiejscaSprzedazy>().Dane.Wszystkie().Where(a => a.Id == doc.Oddzial).FirstOrDefault();
                                        xInvoice.Dane.MiejsceWprowadzenia = xInvoice.Dane.MiejsceSprzedazy.JednostkaOrganizacyjna;
                                    }

                                    if (!string.IsNullOrEmpty(doc.Message))
                                    {
                                        AddLogMessage(string.Format("Dodano uwagi do dokumentu."), Dane.evLog, Dane.ErrorLogCmd);
                                        xInvoice.Dane.Uwagi = doc.Message;
                                    }

                                    // The category is applied only when GetKategoria finds one. An
                                    // unknown id is silently skipped.
                                    if (doc.Category > 0)
                                    {
                                        KategoriaDokumentu xKat = GetKategoria(doc.Category);

                                        if (xKat != null)
                                        {
                                            xInvoice.Dane.KategoriaDokumentu = xKat;
                                            AddLogMessage(string.Format("Dodano kategorie do dokumentu: {0}", xKat.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                    }

                                    // Each non-service position is checked against the stock held
                                    // in the chosen warehouse, matched by warehouse id. One
                                    // shortfall or missing stock record clears xSU. For example, 5
                                    // available against a quantity of 7 clears it, and the sale is
                                    // then recorded without issue.
                                    if (doc.SkutekMagazynowy == 4)
                                    {
                                        xSU = true;

                                        foreach (PozycjaDokumentu item in xInvoice.Dane.Pozycje)
                                        {
                                            if (!item.AsortymentAktualny.Rodzaj.CzyUsluga())
                                            {
                                                var xStock = item.AsortymentAktualny.StanyMagazynowe.Where(a=> { return a.Magazyn.Id == xWarehouse.Id; }).FirstOrDefault();
                                                if (xStock != null)
                                                {
                                                    if (xStock.IloscDostepna < item.Ilosc)
                                                    {
                                                        xSU = false;
                                                    }
                                                }
                                                else
                                                {
                                                    xSU = false;
                                                }
                                            }
                                        }
                                    }

                                    // Codes map as follows: 1 issued, 2 deferred fulfilment, 3
                                    // without issue, 4 issued only if xSU is still true (otherwise
                                    // without issue), 5 partial delivery reservation. Any other
                                    // value is treated as issued.
                                    switch (doc.SkutekMagazynowy)
                                    {
                                        case 1:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                            AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                        case 2:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                                            AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Odłożone wykonanie", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                        case 3:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_BezWydania;
                                            AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Bez wydania", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                        case 4:
                                            if (xSU)
                                            {
                                                xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                                AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                            }
                                            else
                                            {
                                                xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_BezWydania;
                                                AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Bez wydania", Dane.evLog, Dane.ErrorLogCmd);
                                            }
                                            break;
                                        case 5:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_CzesciowaRezerwacjaDostawy;
                                            AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Częściowa rezerwacja dostawy", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                        default:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                            AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                    }
                                }

                                // This branch builds the receipt from the shop lines. It runs when
                                // no ErpId was given or when the given ErpId matched no order.
                                if (xPKlient == null)
                                {
                                    if (doc.Category > 0)
                                    {
                                        KategoriaDokumentu xKat = GetKategoria(doc.Category);

                                        if (xKat != null)
                                        {
                                            xInvoice.Dane.KategoriaDokumentu = xKat;
                                            AddLogMessage(string.Format("Dodano kategorie do dokumentu: {0}", xKat.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                    }

                                    // The price level is applied only when an id is given and it
                                    // exists. Otherwise the document keeps its default price
                                    // level.
                                    if (doc.PriceId > 0)
                                    {
                                        var xPrices = ((Uchwyt)Conn).PodajObiektTypu<IPoziomyCen>().Dane.Wszystkie();
                                        if (xPrices != null)
                                        {
                                            PoziomCen xPrice = xPrices.Where(a => a.Id == doc.PriceId).FirstOrDefault();
                                            if (xPrice != null)
                                            {
                                                xInvoice.Dane.PoziomCen = xPrice;
                                                AddLogMessage(string.Format("Przypisano poziom cenowy do dokumentu: {0}", xPrice.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                            }
                                        }
                                    }

                                    // On this path the warehouse is assigned explicitly. The order
                                    // path leaves it to the fill from the order.
                                    xInvoice.Dane.Magazyn = xWarehouse;

                                    // The number parsed from the shop number is set and then
                                    // reserved, so the saved receipt keeps the shop's numbering.
                                    // The reservation must come after the number is set.
                                    if (xInvoiceID > 0)
                                    {
                                        xInvoice.Dane.NumerWewnetrzny.Numer = xInvoiceID;
                                        xInvoice.ZarezerwujNumer();
                                        AddLogMessage(string.Format("Rezerwacja numeru do dokumentu: {0}", xInvoiceID), Dane.evLog, Dane.ErrorLogCmd);
                                    }

                                    xInvoice.Dane.Waluta = getWaluta(doc.Currency);
                                    // The notes are overwritten even when doc.Message is empty,
                                    // unlike the order path, which sets them only when text is
                                    // present.
                                    xInvoice.Dane.Uwagi = doc.Message;

                                    if (doc.Oddzial > 0)
                                    {
                                        xInvoice.Dane.MiejsceSprzedazy = ((Uchwyt)Conn).PodajObiektTypu<IMiejscaSprzedazy>().Dane.Wszystkie().Where(a => a.Id == doc.Oddzial).FirstOrDefault();
                                        xInvoice.Dane.MiejsceWprowadzenia = xInvoice.Dane.MiejsceSprzedazy.JednostkaOrganizacyjna;
                                        AddLogMessage(string.Format("Dodawanie oddziału dla dokumentu: {0}", doc.Oddzial), Dane.evLog, Dane.ErrorLogCmd);
                                    }

                                    // The named-receipt customer is the one AddCustomer returned,
                                    // fetched again by its id.
                                    if (doc.ReceiptType == 1)
                                    {
                                        xCustomer = xCustomers.Dane.Wszystkie().Where(p => p.Id == msgcustomer.Id).FirstOrDefault();
                                        xInvoice.Dane.Podmiot = xCustomer;
                                    }
                                    else if (doc.ReceiptType != 1 && !string.IsNullOrEmpty(doc.TAXID))
                                    {
                                        xInvoice.Dane.SposobWskazaniaKontrahenta = 2;
                                        xInvoice.Dane.IdentyfikatorKontrahenta = doc.TAXID;
                                    }

                                    // Positions are recalculated from gross values. This matches
                                    // the gross prices set below when CenyNetto is false.
                                    xInvoice.Dane.OperacjePrzeliczaniaPozycji = OperacjePrzeliczaniaPozycji.Brutto_ID;

                                    IAsortymenty xProducts = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();
                                    decimal xTotal = 0;
                                    // xSU is reset here and accumulated over the shop lines. This
                                    // time, stock records are matched by comparing the warehouse
                                    // object itself, not its id.
                                    xSU = true;

                                    foreach (Lines line in doc.Lines)
                                    {
                                        // One line with neither EAN nor SKU aborts the whole
                                        // receipt before anything is saved. Lines added before it
                                        // are discarded with the disposed document.
                                        if(string.IsNullOrEmpty(line.EAN) && string.IsNullOrEmpty(line.SKU))
                                        {
                                            msgResult.Result = false;
                                            msgResult.Id = 0;
                                            msgResult.Msg = string.Format("Produkt nie może mieć pustego symbolu! Nazwa produktu: {0}.", line.Name);
                                            AddLogMessage(string.Format("Produkt nie może mieć pustego symbolu! Nazwa produktu: {0}.", line.Name), Dane.evLog, Dane.ErrorLogCmd);
                                            return msgResult;
                                        }

                                        // AddProduct finds or creates the product for this line. A
                                        // non-positive Id ends the method with a bare Message
                                        // holding only its Msg, and the shop-side echo fields are
                                        // left out.
                                        Message msgproduct = AddProduct(line, doc.BlockDocumentsiIfProductNotExist);

                                        if (msgproduct.Id > 0)
                                        {
                                            Asortyment xProduct = xProducts.Dane.Wszystkie().Where(a => a.Id == msgproduct.Id).FirstOrDefault();

                                            if (doc.SkutekMagazynowy == 4 && !xProduct.Rodzaj.CzyUsluga())
                                            {
                                                var xStock = xProduct.StanyMagazynowe.Where(a => { return a.Magazyn == xWarehouse; }).FirstOrDefault();
                                                if (xStock != null)
                                                {
                                                    if (xStock.IloscDostepna < line.Qty)
                                                    {
                                                        xSU = false;
                                                    }
                                                }
                                                else
                                                {
                                                    xSU = false;
                                                }
                                            }

                                            // The position uses the product's sales unit, so
                                            // line.Qty is taken to be in that unit.
                                            PozycjaDokumentu mypPos = xInvoice.Pozycje.Dodaj(xProduct, line.Qty, xProduct.JednostkaSprzedazy);

                                            // Before-discount and after-discount prices are set to
                                            // the same value, so the shop price is kept exactly
                                            // and no discount appears on the position.
                                            if (!doc.CenyNetto)
                                            {
                                                mypPos.Cena.BruttoPrzedRabatem = line.Gross;
                                                mypPos.Cena.BruttoPoRabacie = line.Gross;
                                                xTotal += line.Qty * line.Gross;
                                            }
                                            else
                                            {
                                                mypPos.Cena.NettoPrzedRabatem = line.Net;
                                                mypPos.Cena.NettoPoRabacie = line.Net;
                                                // In net mode, each line adds its gross value
                                                // rounded to two decimals: quantity times net times
                                                // one plus VAT over 100.
                                                xTotal += Math.Round((line.Qty * (line.Net * (1 + (line.VAT / 100)))), 2);
                                            }
                                        }
                                        else
                                        {
                                            return new Message() { Result = false, Msg = msgproduct.Msg, StackTrace = string.Empty };
                                        }
                                    }

                                    // The same code mapping as on the order path, now using the
                                    // xSU value gathered from the shop lines.
                                    switch (doc.SkutekMagazynowy)
                                    {
                                        case 1:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                            AddLogMessage("Dodanie skutku magazynowego: Wydano wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                        case 2:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                                            AddLogMessage("Dodanie skutku magazynowego: Odłożone wykonanie", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                        case 3:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_BezWydania;
                                            AddLogMessage("Dodanie skutku magazynowego: Bez wydania", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                        case 4:
                                            if (xSU)
                                            {
                                                xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                                AddLogMessage("Dodanie skutku magazynowego: Wydano wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                            }
                                            else
                                            {
                                                xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_BezWydania;
                                                AddLogMessage("Dodanie skutku magazynowego: Bez wydania", Dane.evLog, Dane.ErrorLogCmd);
                                            }
                                            break;
                                        case 5:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_CzesciowaRezerwacjaDostawy;
                                            AddLogMessage("Dodanie skutku magazynowego: Częściowa rezerwacja dostawy", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                        default:
                                            xInvoice.Dane.StatusDokumentu = xStatus.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                            AddLogMessage("Dodanie skutku magazynowego: Wydano wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                            break;
                                    }

                                    // Recalculation runs after every position and the status are
                                    // set, and before the payment form is resolved and the payment
                                    // is built.
                                    xInvoice.Przelicz();

                                    // The payment form is resolved in three steps: by PaymentId,
                                    // then by a name equal to doc.Payment, then by DefaultPayment.
                                    // Each later step runs only if the earlier ones found nothing.
                                    var xPayments = ((Uchwyt)Conn).PodajObiektTypu<IFormyPlatnosci>();
                                    if (doc.PaymentId > 0)
                                    {
                                        xPayment = xPayments.Dane.Wszystkie().Where(f => f.Id == doc.PaymentId).FirstOrDefault();

                                        if (xPayment != null && !string.IsNullOrWhiteSpace(xPayment.Nazwa))
                                        {
                                            AddLogMessage(string.Format("Przypisywanie formy płatności: {0}", xPayment.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                    }
                                    if (xPayment == null)
                                    {
                                        xPayment = xPayments.Dane.Wszystkie().Where(f => f.Nazwa == doc.Payment).FirstOrDefault();
                                        if (xPayment != null && !string.IsNullOrWhiteSpace(xPayment.Nazwa))
                                        {
                                            AddLogMessage(string.Format("Przypisywanie formy płatności: {0}", xPayment.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                    }
                                    if (xPayment == null)
                                    {
                                        xPayment = xPayments.Dane.Wszystkie().Where(f => f.Id == doc.DefaultPayment).FirstOrDefault();
                                        if (xPayment != null && !string.IsNullOrWhiteSpace(xPayment.Nazwa))
                                        {
                                            AddLogMessage(string.Format("Przypisywanie formy płatności: {0}", xPayment.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                    }
                                }

                                //Zapis paragonu do Subiekt-a
                                if (xPayment != null || xPKlient != null)
                                {
                                    // Payment data from the shop is applied only for receipts not
                                    // built from an order. Order-based receipts keep the payments
                                    // carried over by the fill.
                                    if (xPKlient == null)
                                    {
                                        PaymentFromShop(xPKlient, xInvoice, doc, xPayment);

                                        if (xPayment != null && !string.IsNullOrWhiteSpace(xPayment.Nazwa))
                                        {
                                            AddLogMessage(string.Format("Modyfikacja formy płatności który nie powstaje z zamówienia: {0}", xPayment.Nazwa), Dane.evLog, Dane.ErrorLogCmd);
                                        }
                                    }

                                    // When saving fails, the error text is read from the document
                                    // itself. It is kept in ErrMsg so the stock-shortage check
                                    // after the try block can see it.
                                    if (!xInvoice.Zapisz())
                                    {
                                        msgResult.Result = false;
                                        ErrMsg = Zamowienia.Nexo.GetDocumentError((Uchwyt)Conn, xInvoice);
                                        if (ErrMsg == string.Empty)
                                        {
                                            // An empty error text still yields a failure message,
                                            // so Msg is never blank when the save fails.
                                            msgResult.Msg = "API Nexo nie pozwoliło zapisać paragonu jednak nie podało komunikatu o błędzie.";
                                        }
                                        else
                                        {
                                            msgResult.Msg = string.Format("Wystąpił błąd podczas wystawiania paragonu. {0}{1}", Environment.NewLine, ErrMsg);
                                        }
                                    }
                                    else
                                    {
                                        AddLogMessage(string.Format("Dodano dokument: {0}", xInvoice.Dane.NumerWewnetrzny.PelnaSygnatura), Dane.evLog, Dane.ErrorLogCmd);
                                        msgResult.Result = true;
                                        // On success, the caller gets the document id and the full
                                        // signature of the saved receipt.
                                        msgResult.Id = xInvoice.Dane.Id;
                                        msgResult.Msg = xInvoice.Dane.NumerWewnetrzny.PelnaSygnatura;
                                    }
                                }
                                else
                                {
                                    msgResult.Result = false;
                                    // This is reached only on the shop-line path, when none of the
                                    // three lookups found a payment form. The message names the
                                    // shop's payment text so it can be added in Subiekt.
                                    msgResult.Msg = string.Format("Nie znaleziono formy płatności: *{0}*. Formę płatnosci *{0}* należy dodać w programie Subiekt NEXO PRO.", doc.Payment);
                                }
                            }
                        }
                        else
                        {
                            // The customer failure is passed back with its own message and stack
                            // trace.
                            msgResult.Result = false;
                            msgResult.Msg = msgcustomer.Msg;
                            msgResult.StackTrace = msgcustomer.StackTrace;
                            AddLogMessage("Kontrahent nie istnieje.", Dane.evLog, Dane.ErrorLogCmd);
                        }
                    }
                    else
                    {
                        // No warehouse with the given id exists, so nothing is created.
                        msgResult.Result = false;
                        msgResult.Msg = "Brak magazynu";
                        msgResult.StackTrace = string.Empty;
                        AddLogMessage("Nieznaleziono magazynu.", Dane.evLog, Dane.ErrorLogCmd);
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception ends in a failure Message. The message of the exception two levels
                // down is appended with no separator, and the first-level inner message is not
                // included.
                msgResult.Result = false;
                msgResult.Msg = ex.Message;
                if (ex.InnerException != null && ex.InnerException.InnerException != null)
                {
                    msgResult.Msg += ex.InnerException.InnerException.Message;
                }
                msgResult.StackTrace = "Błąd podczas zapisywania paragonu. Opis: " + ex.StackTrace;
                AddLogMessage(string.Format("Wyjątek: {0}", ex.Message), Dane.evLog, Dane.ErrorLogCmd);
            }

            // Only a save error sets ErrMsg, so exceptions never trigger this. A stock-shortage
            // save error marks the result with EventID 34 for the caller.
            if (ErrMsg.Contains("Niewystarczająca ilość towaru na magazynie"))
            {
                msgResult.EventID = 34;
            }

            return msgResult;
        }
    }
}
