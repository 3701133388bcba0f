/*
 * Writes shop invoices and receipts into Subiekt GT through the Sfera GT COM objects, and prints
 * stored documents to PDF. AddInvoice and AddReceipt both go through AddDocument. It opens a
 * session with Polacz, finds the customer with GetCustomer and each line's product with
 * GetProduct, then fills and saves the document, and ends the session with Rozlacz on every path
 * after a successful connect. Polacz and GetProduct report failures only through the shared ErrMsg
 * property, which AddDocument and PrintInvoice clear before connecting and read afterwards.
 * PrintReceipt reuses PrintInvoice, while flags, PZ, batch files and KSeF return fixed messages
 * without opening a session.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using InsERT;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace lormeVan.Set.Faktury
{
    /// <summary>
    /// Invoices (FS) and receipts (PA) in Subiekt GT through Sfera GT (COM). Each call opens its own
    /// session from ConnectionInfo and ends it; results come back as Message rather than exceptions.
    /// </summary>
    internal class SubiektGT : IFaktura
    {
        public object UrlAPI { get; set; }

        public ConnectionInfo ConnectionInfo { get; set; }

        /// <summary>
        /// Carries the reason for a failed connect or missing product from Polacz and GetProduct
        /// back to the calling method, so it holds only the latest failure.
        /// </summary>
        public string ErrMsg { get; set; }

        public object Conn { get; set; }

        public object Trans { get; set; }

        public Wejcie Dane { get; set; }

        /// <summary>
        /// Opens a Sfera GT session for the operator in ConnectionInfo; null with the reason in
        /// ErrMsg when it cannot be started.
        /// </summary>
        protected virtual Subiekt Polacz()
        {
            Subiekt oSub = null;
            try
            {
                GT oGT = new GT();
                oGT.Produkt = ProduktEnum.gtaProduktSubiekt;
                if (!ConnectionInfo.IsWindowsAuthentication)
                {
                    oGT.Autentykacja = AutentykacjaEnum.gtaAutentykacjaMieszana;
                    oGT.Uzytkownik = ConnectionInfo.UserName;
                    oGT.UzytkownikHaslo = ConnectionInfo.Password;
                }
                else
                {
                    oGT.Autentykacja = AutentykacjaEnum.gtaAutentykacjaWindows;
                }
                oGT.Serwer = ConnectionInfo.Server;
                oGT.Baza = ConnectionInfo.DatabaseName;
                oGT.Operator = ConnectionInfo.AppUserName;
                oGT.OperatorHaslo = ConnectionInfo.AppPassword;
                // The session starts in the background and not blocked. If its window is still
                // visible, the next lines hide it so the work runs without a user interface.
                oSub = (Subiekt)oGT.Uruchom(2, (int)(UruchomEnum.gtaUruchomNieZablokowany | UruchomEnum.gtaUruchomWTle));
                if (oSub != null && oSub.Okno.Widoczne)
                {
                    oSub.Okno.Widoczne = false;
                }
            }
            catch (Exception ex)
            {
                // The caller sees only the null return, so this text is what later goes into the
                // "Brak połączenia" message.
                ErrMsg = ex.Message;
                oSub = null;
            }
            return oSub;
        }

        /// <summary>
        /// Ends a session opened by Polacz.
        /// </summary>
        protected virtual void Rozlacz(Subiekt oSub)
        {
            // Polacz and Rozlacz are virtual, so a derived class can replace how sessions are
            // opened and closed.
            oSub.Zakoncz();
        }

        public Message AddInvoice(Invoice doc)
        {
            // Receipt types 1 (named) and 2 are receipts; the other documents are not made here.
            switch (doc.IsAdditionalType)
            {
                case 1:
                case 2:
                    return AddDocument(doc, true, doc.IsAdditionalType == 1);
                // These types return a not-implemented failure without connecting to Subiekt GT.
                case 4:
                case 5:
                case 6:
                case 7:
                case 9:
                case 10:
                case 11:
                case 12:
                    return NewMessage(doc, "Nie zaimplementowano");
            }
            // Any other value, such as 0, 3 or 8, is written as a VAT invoice (FS).
            return AddDocument(doc, false, false);
        }

        public Message AddReceipt(Invoice doc)
        {
            // A ReceiptType of 1 makes a named receipt that needs a customer. Any other value
            // makes an anonymous one.
            return AddDocument(doc, true, doc.ReceiptType == 1);
        }

        private Message NewMessage(Invoice doc, string msg)
        {
            // Copies the shop-side identifiers so even a failure can be matched back to the shop
            // document. A null OrderID becomes 0, and a null Customer gives a null ShopCustomer.
            return new Message
            {
                Result = false,
                Msg = msg,
                Id = 0,
                StackTrace = string.Empty,
                ShopId = doc.InvoiceId,
                ShopOrderID = doc.OrderID ?? 0,
                ShopTotal = doc.Total,
                ShopNumer = doc.Numer,
                ShopCurrency = doc.Currency,
                IsAdditionalType = doc.IsAdditionalType,
                ShopCustomer = doc.Customer?.FullName,
                InputPayment = doc.Payment
            };
        }

        /// <summary>
        /// Writes the shop document as an invoice (FS) or a receipt (PA). A receipt needs a customer
        /// only when it is named.
        /// </summary>
        private Message AddDocument(Invoice doc, bool paragon, bool imienny)
        {
            // The message starts as a failure with empty text, so every early return below reports
            // Result false.
            Message msg = NewMessage(doc, string.Empty);
            ErrMsg = string.Empty;
            Subiekt oSub = Polacz();
            if (oSub == null)
            {
                msg.Msg = "Brak połączenia z Subiekt GT. " + ErrMsg;
                return msg;
            }
            try
            {
                // A warehouse of 0 or less keeps the session's default warehouse.
                if (doc.Magazyn > 0)
                {
                    oSub.MagazynId = doc.Magazyn;
                }
                InsERT.Kontrahent kontrahent = null;
                // Only an invoice or a named receipt looks up a customer. For an anonymous receipt
                // kontrahent stays null, and KontrahentId is never set.
                if (!paragon || imienny)
                {
                    kontrahent = GetCustomer(doc.Customer, doc.SymbolWymuszonegoKontrahenta, oSub);
                    if (kontrahent == null)
                    {
                        msg.Msg = string.Format("Nie znaleziono kontrahenta: {0} {1}", doc.Customer?.FullName, doc.Customer?.TAXID);
                        // This return happens before any document is created, but the outer
                        // finally still ends the session.
                        return msg;
                    }
                }

                // The inner finally closes this document with Zamknij even when a line check
                // returns early or an exception is thrown.
                SuDokument dok = paragon ? oSub.SuDokumentyManager.DodajPA() : oSub.SuDokumentyManager.DodajFS();
                try
                {
                    if (kontrahent != null)
                    {
                        dok.KontrahentId = kontrahent.Identyfikator;
                    }
                    dok.KontrolaRezerwacjiTowaru = KontrolaRezerwacjiTowaruEnum.gtaKontrolaRezerwacjiWgUstawienParametrow;
                    // A missing InvoiceDate uses the current time, and the warehouse date copies
                    // the issue date.
                    dok.DataWystawienia = doc.InvoiceDate ?? DateTime.Now;
                    dok.DataMagazynowa = dok.DataWystawienia;
                    if (!string.IsNullOrEmpty(doc.Uwaga))
                    {
                        dok.Uwagi = doc.Uwaga;
                    }
                    if (doc.Category > 0)
                    {
                        dok.KategoriaId = doc.Category;
                    }
                    if (doc.PriceId > 0)
                    {
                        dok.PoziomCenyId = doc.PriceId;
                    }
                    // An empty or "PLN" currency keeps the document's default currency. Any other
                    // symbol is set and its rate is read by the program's parameters.
                    if (!string.IsNullOrEmpty(doc.Currency) && doc.Currency != "PLN")
                    {
                        dok.WalutaSymbol = doc.Currency;
                        dok.PobierzKursWalutyWgParametrow();
                    }
                    // Prices are taken as the shop sent them: net or gross, with no discount.
                    dok.LiczonyOdCenNetto = doc.CenyNetto;
                    // The two flags are set as opposites, so exactly one pricing basis is active
                    // and it matches the price set on each line below.
                    dok.LiczonyOdCenBrutto = !doc.CenyNetto;

                    var pozycje = new List<SuPozycja>();
                    foreach (Lines ln in doc.Lines)
                    {
                        // Each line needs an EAN or a SKU. The first line with neither aborts the
                        // whole document before it is saved.
                        if (string.IsNullOrEmpty(ln.EAN) && string.IsNullOrEmpty(ln.SKU))
                        {
                            msg.Msg = string.Format("Produkt nie może mieć pustego symbolu! Nazwa produktu: {0}.", ln.Name);
                            return msg;
                        }
                        Towar towar = GetProduct(ln, doc.BlockDocumentsiIfProductNotExist, oSub);
                        if (towar == null)
                        {
                            // GetProduct leaves its reason in ErrMsg when it returns null, and
                            // that reason becomes the message.
                            msg.Msg = ErrMsg;
                            return msg;
                        }
                        SuPozycja poz = dok.Pozycje.Dodaj(towar.Identyfikator);
                        pozycje.Add(poz);
                        // The VAT rate and unit come from the product's sales settings, not from
                        // the shop line. Only the quantity and price come from the line.
                        poz.VatId = towar.SprzedazVatId;
                        poz.Jm = towar.SprzedazJm;
                        poz.IloscJm = ln.Qty;
                        poz.RabatProcent = 0;
                        // Only the price for the active basis is written. With CenyNetto true and
                        // Net 100, for example, Gross is ignored.
                        if (doc.CenyNetto)
                        {
                            poz.CenaNettoPrzedRabatem = ln.Net;
                        }
                        else
                        {
                            poz.CenaBruttoPrzedRabatem = ln.Gross;
                        }
                    }

                    // The document is recalculated first, so the line gross values summed next
                    // reflect the quantities and prices just set.
                    dok.Przelicz();
                    // With discounts at 0 this is the document gross. For example, lines worth 30
                    // and 5 give 35, which is passed as the amount to settle.
                    decimal suma = pozycje.Sum(p => p.WartoscBruttoPrzedRabatem);
                    // A null CurrentPaymens list is replaced with an empty one before the payment
                    // split is applied to the document.
                    new PZ.Subiekt().setPlatnosc(doc.PaymentId, suma, dok, doc.CurrentPaymens ?? new List<ERPPayment>());

                    dok.Zapisz();
                    msg.Result = true;
                    msg.Id = dok.Identyfikator;
                    // On success Msg holds the full document number instead of "OK".
                    msg.Msg = dok.NumerPelny;
                    msg.DocumentDate = dok.DataWystawienia;
                }
                finally
                {
                    dok.Zamknij();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the session or document turns the result into a failure with
                // Id 0 and keeps the stack trace.
                msg.Result = false;
                msg.Id = 0;
                msg.Msg = ex.Message;
                msg.StackTrace = ex.StackTrace;
            }
            finally
            {
                Rozlacz(oSub);
            }
            return msg;
        }

        /// <summary>
        /// The customer is taken by its ERP id, else by tax id, else by the forced symbol; null when
        /// none of them finds one.
        /// </summary>
        private InsERT.Kontrahent GetCustomer(Customer customer, string symbol, Subiekt oSub)
        {
            // Search keys are collected in priority order, and only the keys that have a value are
            // tried.
            var szukaj = new List<Tuple<object, KontrahentParamWyszukEnum>>();
            if (customer != null && customer.ErpID > 0)
                szukaj.Add(Tuple.Create((object)customer.ErpID, KontrahentParamWyszukEnum.gtaKontrahentWgIdentyfikatora));
            if (customer != null && !string.IsNullOrEmpty(customer.TAXID))
                szukaj.Add(Tuple.Create((object)customer.TAXID, KontrahentParamWyszukEnum.gtaKontrahentWgNip));
            if (!string.IsNullOrEmpty(symbol))
                szukaj.Add(Tuple.Create((object)symbol, KontrahentParamWyszukEnum.gtaKontrahentWgSymbolu));
            // The first key that loads a customer wins. With no keys, or with every lookup
            // failing, the result is null.
            foreach (var s in szukaj)
            {
                try
                {
                    InsERT.Kontrahent kontrahent = oSub.KontrahenciManager.WczytajKontrahentaWg(s.Item1, s.Item2);
                    if (kontrahent != null)
                        return kontrahent;
                }
                catch (Exception)
                {
                    // Not found by this key: the next one is tried.
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the product by symbol (SKU, else EAN). A missing product is added as a product or a
        /// service unless blockIfNotExist is set; null with the reason in ErrMsg otherwise.
        /// </summary>
        private Towar GetProduct(Lines l, bool blockIfNotExist, Subiekt oSub)
        {
            // SKU is preferred. When it is empty the EAN is used as the symbol and matched against
            // tw_Symbol, not against a barcode.
            string symbol = string.IsNullOrEmpty(l.SKU) ? l.EAN : l.SKU;
            // Single quotes are doubled to keep the filter a valid SQL literal, so O'Neil becomes
            // O''Neil. Rows are ordered by tw_Id.
            TowaryKolekcja towary = oSub.TowaryManager.OtworzKolekcje(string.Format("tw_Symbol='{0}'", symbol.Replace("'", "''")), "tw_Id");
            // Only the first row, the one with the lowest tw_Id, is returned.
            foreach (Towar row in towary)
            {
                return row;
            }
            if (blockIfNotExist)
            {
                ErrMsg = $"Nie znaleziono produktu o symbolu *{symbol}*. Jednocześnie zaznaczono opcję, aby program nie dodawał nowych produktów.";
                return null;
            }
            // A new product gets only a symbol and a name. Every other field keeps the defaults
            // set by Sfera GT.
            Towar towar = l.IsService ? oSub.TowaryManager.DodajUsluge() : oSub.TowaryManager.DodajTowar();
            towar.Symbol = symbol;
            towar.Nazwa = l.Name;
            // A failed save throws, and the exception reaches AddDocument's catch.
            towar.Zapisz();
            return towar;
        }

        /// <summary>
        /// Prints the document to a PDF file and returns its bytes in ContentFile.
        /// </summary>
        public Message PrintInvoice(IvoicePrintInput input)
        {
            // Id is set to the requested document even on failure, so the caller can tell which
            // print failed.
            Message result = new Message { Result = false, Msg = string.Empty, Id = input.IdDokumentu, StackTrace = string.Empty };
            ErrMsg = string.Empty;
            Subiekt oSub = Polacz();
            if (oSub == null)
            {
                result.Msg = "Brak połączenia z Subiekt GT. " + ErrMsg;
                return result;
            }
            try
            {
                // ContentFile stays unset when printing throws.
                result.ContentFile = DrukujPDF(input.IdDokumentu, oSub);
                result.Result = true;
                result.Msg = "OK";
            }
            catch (Exception ex)
            {
                result.Msg = string.Format("Dokument Id:{0}. Błąd: {1}", input.IdDokumentu, ex.Message);
                result.StackTrace = ex.StackTrace;
            }
            finally
            {
                Rozlacz(oSub);
            }
            return result;
        }

        private byte[] DrukujPDF(int dokId, Subiekt oSub)
        {
            // The temporary file is named after the document id. For example, 123 gives 123.pdf in
            // the temp folder.
            string fileName = Path.Combine(Path.GetTempPath(), string.Format("{0}.pdf", dokId));
            SuDokument dok = oSub.SuDokumentyManager.Wczytaj(dokId);
            try
            {
                dok.DrukujDoPliku(fileName, TypPlikuEnum.gtaTypPlikuPDF);
            }
            finally
            {
                // The document is closed before the file is read.
                dok.Zamknij();
            }
            // The bytes are read into memory before the file is deleted, so the caller never needs
            // the temp file.
            byte[] content = File.ReadAllBytes(fileName);
            File.Delete(fileName);
            return content;
        }

        /// <summary>
        /// A fiscal printer (Printer above 0) is not driven through Sfera GT here and is reported as
        /// not implemented; 0 or less means the receipt is not fiscalized. With a PrintName the
        /// receipt is returned as a PDF, and that result replaces the fiscal one.
        /// </summary>
        public Message PrintReceipt(ReceiptPrintInput input)
        {
            // This is the starting result before any PDF request is applied.
            Message result = input.Printer > 0
                ? new Message { Result = false, Msg = "Nie zaimplementowano", StackTrace = string.Empty }
                : new Message { Result = true, Msg = "Dokumentu nie fiskalizujemy.", StackTrace = string.Empty };
            // A PrintName of "0" is treated the same as an empty one, meaning no PDF.
            if (!string.IsNullOrEmpty(input.PrintName) && input.PrintName != "0")
            {
                // PrintInvoice opens and ends its own session for this print.
                Message pdf = PrintInvoice(new IvoicePrintInput { IdDokumentu = input.DokId });
                // The PDF outcome replaces the fiscal one entirely. A not-implemented fiscal
                // result therefore becomes success when the PDF prints.
                result.Result = pdf.Result;
                result.Msg = pdf.Msg;
                result.ContentFile = pdf.ContentFile;
            }
            return result;
        }

        public Message AddFlag(FlagInput input)
        {
            // A fixed failure is returned without connecting to Subiekt GT.
            return new Message { Msg = "Brak obsługi flag", Result = false };
        }

        public Message SetPZ(int dokID)
        {
            return new Message { Msg = "Nie zaimplementowano", Result = false, Id = 0, StackTrace = string.Empty };
        }

        /// <summary>
        /// Subiekt GT has no batch tool: the file is not read and the result is an empty list.
        /// </summary>
        public List<Message> ProcessAll(string guid, string pathToFile, string typeDoc)
        {
            return new List<Message>();
        }

        public Message MakeKSeF(KSeFInput input)
        {
            // Result is true while Msg and Id are left unset, and nothing is sent to Subiekt GT.
            return new Message { Result = true };
        }
    }
}
