/*
 * Builds sales invoices (AddInvoice) and WydaniaZewnetrzne documents (AddWZ) in the InsERT Moria
 * model from a list of DropShippingOrder lines, and reports the outcome in a Message instead of
 * throwing. Both builders follow the same path. They resolve the warehouse, the buyer by tax
 * number, the currency, the price level and the status through the connection, then add one
 * position per line that has stock in the chosen warehouse, price it, call Przelicz and save. The
 * caller's list is changed along the way: lines that cannot be placed are removed, and quantities
 * and prices on kept lines are overwritten. That list is returned in Message.Lines on success.
 * Only the invoice path adds a payment, through PaymentFromShop, after Przelicz has set the amount
 * due.
 */
using InsERT.Moria.ModelDanych;
using System;
using System.Collections.Generic;
using System.Linq;
using lormeVan.Set.Zamowienia;

namespace emo.NEXO
{
    /// <summary>
    /// Groups the two static document builders and their helpers with the nested classes that carry
    /// their input and output.
    /// </summary>
    class Document
    {

        /// <summary>
        /// Resolves a currency code to a Waluta entity. Only codes in the fixed list are looked up
        /// by Symbol. Every other code, including "PLN" and null, gives the default PLN entity. A
        /// listed code with no matching Symbol returns null, because FirstOrDefault finds nothing.
        /// </summary>
        private static Waluta getWaluta(string waluta, InsERT.Moria.Sfera.Uchwyt Conn)
        {
            // Codes checked with an exact, case-sensitive Contains before any lookup; anything not
            // listed here never reaches the currency table.
            var QueryableCurrencies = new string[] {
                "AFN",
                "AMD",
                "DOP",
                "CHFH",
                "CHFL",
                "CZF",
                "ETK",
                "ETW",
                "KRWh",
                "KRWl",
                "KZT"
            };
            InsERT.Moria.Waluty.IWaluty currencies = null;
            Waluta output = null;

            try
            {
                currencies = Conn.PodajObiektTypu<InsERT.Moria.Waluty.IWaluty>();

                if (QueryableCurrencies.Contains(waluta))
                {
                    // The list check uses the code as given, but the Symbol comparison upper-cases
                    // it. For example, "KRWh" passes the list check and is then compared as
                    // "KRWH".
                    output = currencies.Dane.Wszystkie().Where(c => c.Symbol == waluta.ToUpper()).FirstOrDefault();
                }
                else
                {
                    output = currencies.DaneDomyslne.PLN;
                }
            }
            catch
            {
                // The service is fetched again here because the exception may have come from the
                // first PodajObiektTypu call and left currencies null. An exception thrown here
                // leaves the method.
                currencies = Conn.PodajObiektTypu<InsERT.Moria.Waluty.IWaluty>();
                output = currencies.DaneDomyslne.PLN;
            }
            finally
            {
                // Only drops the local reference; the returned output is not affected.
                currencies = null;
            }

            return output;
        }

        /// <summary>
        /// Creates and saves one sales invoice for all lines and returns a Message with
        /// DocumentType 5. paymentId selects the payment form, falling back to the first form
        /// found. lines must not be null, because it is read before the try block. Its items are
        /// mutated and filtered in place.
        /// </summary>
        public static Message AddInvoice(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, int paymentId, InsERT.Moria.Sfera.Uchwyt nexoConn)
        {
            // The last line's order number labels every Message from this call; it is null when
            // lines is empty.
            string orderNumber = lines.Select(a => a.OrderNumber).LastOrDefault();

            // Starts as a success. Each later path overwrites Result and Msg, while Id 0 and the
            // empty StackTrace remain on the save-failure path.
            var message = new Message()
            {
                Msg = "Dodano InsERT Nexo nowy dokument sprzedaży. ",
                Result = true,
                Id = 0,
                StackTrace = string.Empty,
                DocumentType = 5,
                OrderNumber = orderNumber
            };

            try
            {
                var statusFactory = nexoConn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>();
                var invoiceFactory = nexoConn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IDokumentySprzedazy>();
                // Default FakturaVAT configuration passed to Utworz; it decides the document's
                // initial settings.
                var config = nexoConn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>().DaneDomyslne.FakturaVAT;
                // If no warehouse has this Id, warehouse is null and is still assigned to the
                // document.
                var warehouse = nexoConn.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane.Wszystkie().Where(a => a.Id == magazyn).FirstOrDefault();
                // Only companies are searched. The first one whose NIP or NIPUE equals taxID
                // exactly becomes the buyer.
                var buyer = nexoConn.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>().Dane.WszystkieFirmy().Where(a => a.NIP == taxID || a.NIPUE == taxID).FirstOrDefault();

                if (buyer == null)
                {
                    // Returns before any document is created. The text keeps the success prefix
                    // followed by the unmatched tax number, and Result is false.
                    message = new Message()
                    {
                        Msg = $"Dodano InsERT Nexo nowy dokument sprzedaży. Nie istnieje podmiot o podanym numerze NIP: {taxID}",
                        Result = false,
                        Id = 0,
                        StackTrace = string.Empty,
                        DocumentType = 5,
                        OrderNumber = orderNumber
                    };
                    return message;
                }


                // The document is disposed at the end of this block, so positions, payment and
                // Zapisz must all happen inside it.
                using (var document = invoiceFactory.Utworz(config))
                {
                    // The caller's numerWewnetrzny value is stored in the document's
                    // NumerZewnetrzny field.
                    document.Dane.NumerZewnetrzny = numerWewnetrzny;
                    document.Dane.Magazyn = warehouse;

                    // Set here for every code; PaymentFromShop sets it again for codes other than
                    // "PLN".
                    document.Dane.Waluta = getWaluta(waluta, nexoConn);

                    // Built before lines are filtered, so order numbers of lines dropped later
                    // still appear. For lines "A1" and "A2" the result is the prefix, then "A1", a
                    // newline, then "A2".
                    document.Dane.Uwagi = "Utworzono w systemie InsERT Nexo " + string.Join(Environment.NewLine, lines.Select(a => a.OrderNumber));

                    // A cennikId of zero or less, or one that matches no price level, leaves the
                    // level chosen by the configuration.
                    if (cennikId > 0)
                    {
                        var cenniki = nexoConn.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPoziomyCen>().Dane.Wszystkie();
                        if (cenniki != null)
                        {
                            var cennik = cenniki.Where(a => a.Id == cennikId).FirstOrDefault();
                            if (cennik != null)
                            {
                                document.Dane.PoziomCen = cennik;
                            }
                        }
                    }

                    document.Dane.Podmiot = buyer;

                    // Decides whether positions are recalculated from net or gross prices. The
                    // same isNetto value later chooses which price fields are written, so the two
                    // always agree.
                    if (isNetto)
                    {
                        document.Dane.OperacjePrzeliczaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.OperacjePrzeliczaniaPozycji.Netto_ID;
                    }
                    else
                    {
                        document.Dane.OperacjePrzeliczaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.OperacjePrzeliczaniaPozycji.Brutto_ID;
                    }

                    // Only 2 selects Sprzedaz_OdlozoneWykonanie; 1 and every other value select
                    // Sprzedaz_WydanoWykonano.
                    switch (skutekMagazynowy)
                    {
                        case 1:
                            document.Dane.StatusDokumentu = statusFactory.DaneDomyslne.Sprzedaz_WydanoWykonano;
                            break;
                        case 2:
                            document.Dane.StatusDokumentu = statusFactory.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                            break;
                        default:
                            document.Dane.StatusDokumentu = statusFactory.DaneDomyslne.Sprzedaz_WydanoWykonano;
                            break;
                    }


                    // Used twice per line: once to find the product by Symbol, and again through
                    // Znajdz to reach its price-list entries.
                    var asortymenty = nexoConn.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();

                    //Pomocnicza
                    var ok = false;
                    // ok becomes true once any line gets a priced position. Lines to drop are
                    // collected here and removed after the loop, because lines cannot be changed
                    // while it is being enumerated.
                    var droppedLines = new List<DropShippingOrder>();

                    foreach (var line in lines)
                    {
                        // line is a reference to the caller's object, so the quantity and price
                        // changes below are seen in the caller's list.

                        InsERT.Moria.ModelDanych.PozycjaDokumentu pozycja = null;

                        // The first product whose Symbol equals the line's SKU exactly; without a
                        // match the line is dropped.
                        var asortyment = asortymenty.Dane.Wszystkie().Where(a => a.Symbol == line.SKU).FirstOrDefault();
                        if (asortyment != null)
                        {

                            // The stock row for the warehouse given by the magazyn parameter, not
                            // the line's own Warehouse value.
                            var stanMagazynowy = asortyment.StanyMagazynowe.Where(d => d.Magazyn.Id == magazyn).FirstOrDefault();


                            // A missing stock row, or available quantity of zero or less, drops
                            // the line.
                            if (stanMagazynowy != null && stanMagazynowy.IloscDostepna > 0.0M)
                            {

                                // Clamps the order to what is available. For example, Qty 10 with
                                // 4 available sets line.Qty to 4, and the position is added for 4.
                                if (stanMagazynowy.IloscDostepna < line.Qty)
                                {
                                    line.Qty = stanMagazynowy.IloscDostepna;
                                }

                                // Added in the product's sales unit. If Dodaj returns null, the
                                // line is neither priced nor dropped, so it stays in lines.
                                pozycja = document.Pozycje.Dodaj(asortyment, line.Qty, asortyment.JednostkaSprzedazy);

                                if (pozycja != null)
                                {
                                    decimal price = 0.0M;

                                    // Resolves each price-list entry reference of the product into
                                    // an object whose Dane exposes the price list and prices.
                                    var cenniki = nexoConn.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPozycjeCennika>();

                                    // Scans every price-list entry of the product. The last entry
                                    // whose price list Id equals line.Cennik wins, and its net or
                                    // gross price is taken to match the document.
                                    foreach (var cennikItem in asortymenty.Znajdz(line.SKU).Dane.PozycjeCennika)
                                    {
                                        // One Znajdz call per entry of the product, repeated for
                                        // every line.
                                        var pozycjaCennika = cenniki.Znajdz(cennikItem);
                                        if (pozycjaCennika.Dane.Cennik.Id == line.Cennik)
                                        {
                                            price = isNetto ? pozycjaCennika.Dane.CenaNetto : pozycjaCennika.Dane.CenaBrutto;
                                        }
                                    }

                                    // Price precedence is: matching price-list price above zero,
                                    // then the caller's PurchasePrice, then CenaEwidencyjna. With
                                    // no matching entry and an incoming PurchasePrice of 12.50,
                                    // 12.50 is kept. With an incoming 0, the product's
                                    // CenaEwidencyjna is used.
                                    if (price > 0.0M)
                                    {
                                        line.PurchasePrice = price;
                                    }

                                    if (line.PurchasePrice == 0.0M)
                                    {
                                        line.PurchasePrice = asortyment.CenaEwidencyjna;
                                    }

                                    // Set even when the resulting price is zero, so a document can
                                    // be saved with zero-priced positions.
                                    ok = true;

                                    // The before-discount and after-discount prices are set to the
                                    // same value, so positions carry no discount. Only the side
                                    // that matches the document's recalculation mode is written.
                                    if (isNetto == false)
                                    {
                                        pozycja.Cena.BruttoPrzedRabatem = line.PurchasePrice;
                                        pozycja.Cena.BruttoPoRabacie = line.PurchasePrice;
                                    }
                                    else
                                    {
                                        pozycja.Cena.NettoPrzedRabatem = line.PurchasePrice;
                                        pozycja.Cena.NettoPoRabacie = line.PurchasePrice;
                                    }
                                }

                            }
                            else
                            {
                                droppedLines.Add(line);
                            }

                        }
                        else
                        {
                            droppedLines.Add(line);
                        }

                    }

                    // DropShippingOrder does not override Equals, so Remove matches each collected
                    // line by reference and removes exactly the object that was skipped.
                    if (droppedLines.Count > 0)
                    {
                        foreach (var line in droppedLines)
                        {
                            lines.Remove(line);
                        }
                    }

                    // When no line produced a position, nothing is saved; the unsaved document is
                    // discarded on disposal.
                    if (ok == true)
                    {
                        // Recalculation must come before the payment, because PaymentFromShop
                        // reads KwotaDoZaplaty.
                        document.Przelicz();

                        var formyPlatnosci = nexoConn.PodajObiektTypu<InsERT.Moria.Kasa.IFormyPlatnosci>();

                        FormaPlatnosci formaPlatnosci = null;

                        // A paymentId of zero or less, or one that matches nothing, falls back to
                        // the first payment form returned.
                        if (paymentId > 0)
                        {
                            formaPlatnosci = formyPlatnosci.Dane.Wszystkie().Where(a => a.Id == paymentId).FirstOrDefault();
                        }

                        if (formaPlatnosci == null)
                        {
                            formaPlatnosci = formyPlatnosci.Dane.Wszystkie().FirstOrDefault();
                        }


                        PaymentFromShop(document, formaPlatnosci, waluta, nexoConn);

                        // On a false result, the document's errors are collected into one message
                        // string.
                        if (document.Zapisz() == false)
                        {
                            string wynik = string.Empty;

                            message.Result = false;

                            // Each error adds "Waznosc:Tresc (Symbol) ", and the parenthesised
                            // symbol is left out when empty. Two errors therefore produce one
                            // space-separated string.
                            foreach (var blad in Rozszerzenia.PodajBledy(nexoConn, document))
                            {
                                if (!string.IsNullOrEmpty(blad.Symbol))
                                {
                                    wynik = wynik + $"{blad.Waznosc.ToString()}:{blad.Tresc} ({blad.Symbol}) ";
                                }
                                else
                                {
                                    wynik = wynik + $"{blad.Waznosc.ToString()}:{blad.Tresc} ";
                                }
                            }

                            // Covers a failed save that reported no errors.
                            if (wynik == string.Empty)
                            {
                                message.Msg = $"Nieznany błąd tworzenia dokumentu.";
                            }
                            else
                            {
                                message.Msg = $"Przechwycono następujące błędy: {wynik}";
                            }

                            message.DocumentType = 5;
                            message.OrderNumber = orderNumber;
                            // This path sets ShopId but leaves Lines as the empty list created by
                            // the Message constructor.
                            message.ShopId = shopId;
                        }
                        else
                        {
                            // On success, Msg holds the saved document's full signature rather
                            // than text, and Lines holds the caller's now-filtered list.
                            message.Result = true;
                            message.Id = document.Dane.Id;
                            message.Msg = document.Dane.NumerWewnetrzny.PelnaSygnatura;
                            message.DocumentType = 5;
                            message.OrderNumber = orderNumber;
                            message.ShopId = shopId;
                            message.Lines = lines;
                        }

                    }
                    else
                    {
                        // Reached when every line was dropped, or when Dodaj returned null for
                        // every line that had stock.
                        message.Result = false;
                        message.Msg = "Niepowodzenie dodania dokumentu sprzedaży z powodu braku pozycji.";
                        message.DocumentType = 5;
                        message.StackTrace = string.Empty;
                        message.OrderNumber = orderNumber;
                    }
                }


            }
            catch (Exception ex)
            {
                // Changes already made to the caller's lines before the exception are kept; only
                // the message reflects the failure.
                message.Result = false;
                message.Msg = "Niepowodzenie dodania dokumentu sprzedaży. " + ex.Message;
                message.DocumentType = 5;
                message.StackTrace = ex.StackTrace;
                message.OrderNumber = orderNumber;
            }

            return message;
        }

        /// <summary>
        /// Adds one payment for the whole amount due: deferred when the form's payment type is
        /// Odroczony, immediate otherwise. For a code other than "PLN", it also sets the document
        /// amount and a payment amount converted at the payment's rate. formaPlatnosci is
        /// dereferenced directly, so it must not be null.
        /// </summary>
        private static void PaymentFromShop(InsERT.Moria.Dokumenty.Logistyka.IDokumentSprzedazy dok, InsERT.Moria.ModelDanych.FormaPlatnosci formaPlatnosci, string Currency, InsERT.Moria.Sfera.Uchwyt Conn)
        {

            // Only the exact string "PLN" skips this. Other codes are resolved again through
            // getWaluta, which yields PLN for codes not on its list.
            if (Currency != "PLN")
            {
                dok.Dane.Waluta = getWaluta(Currency, Conn);
            }

            if (formaPlatnosci.TypPlatnosci.Odroczony)
            {
                // DodajPlatnoscOdroczona returns a collection; only its first payment is adjusted
                // below.
                var platnosci = dok.Platnosci.DodajPlatnoscOdroczona(formaPlatnosci, dok.Dane.KwotaDoZaplaty);
                if (Currency != "PLN")
                {
                    var platnosc = platnosci.FirstOrDefault();
                    platnosc.KwotaDokumentu = dok.Dane.KwotaDoZaplaty;
                    // The payment amount is the normalised document rate times the amount due,
                    // rounded to the payment currency's precision. For example, a normalised rate
                    // of 4.32155 on 100.00 gives 432.155, which rounds to 432.16 at precision 2
                    // with AwayFromZero.
                    platnosc.KwotaPlatnosci =
                        decimal.Round(platnosc.KursWalutyDokumentu.ZnormalizujKurs() * dok.Dane.KwotaDoZaplaty, platnosc.Waluta().Precyzja, MidpointRounding.AwayFromZero);
                }
            }
            else
            {
                var platnosc = dok.Platnosci.DodajPlatnoscNatychmiastowa(formaPlatnosci, dok.Dane.KwotaDoZaplaty);
                if (Currency != "PLN")
                {
                    platnosc.KwotaDokumentu = dok.Dane.KwotaDoZaplaty;
                    // Same conversion as the deferred case, applied to the single immediate
                    // payment.
                    platnosc.KwotaPlatnosci =
                        decimal.Round(platnosc.KursWalutyDokumentu.ZnormalizujKurs() * dok.Dane.KwotaDoZaplaty, platnosc.Waluta().Precyzja, MidpointRounding.AwayFromZero);
                }
            }

        }

        /// <summary>
        /// Same flow as AddInvoice, but uses the WydanieZewnetrzne configuration, the Rozchod
        /// statuses and DocumentType 7, takes no paymentId and adds no payment. lines is mutated
        /// and filtered in the same way.
        /// </summary>
        public static Message AddWZ(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, InsERT.Moria.Sfera.Uchwyt nexoConn)
        {
            string orderNumber = lines.Select(a => a.OrderNumber).LastOrDefault();

            var message = new Message()
            {
                Msg = "Dodano InsERT Nexo nowy dokument wydania zewnętrznego. ",
                Result = true,
                Id = 0,
                StackTrace = string.Empty,
                DocumentType = 7,
                OrderNumber = orderNumber
            };

            try
            {
                var statusFactory = nexoConn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>();
                var wzFactory = nexoConn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IWydaniaZewnetrzne>();
                // Default WydanieZewnetrzne configuration passed to Utworz.
                var config = nexoConn.PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>().DaneDomyslne.WydanieZewnetrzne;
                var warehouse = nexoConn.PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane.Wszystkie().Where(a => a.Id == magazyn).FirstOrDefault();
                // Same buyer rule as the invoice: the first company whose NIP or NIPUE equals
                // taxID.
                var buyer = nexoConn.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>().Dane.WszystkieFirmy().Where(a => a.NIP == taxID || a.NIPUE == taxID).FirstOrDefault();

                if (buyer == null)
                {
                    // On this path only, OrderNumber is the numer parameter rather than the last
                    // line's order number.
                    message = new Message()
                    {
                        Msg = $"Dodano InsERT Nexo nowy dokument wydania zewnętrznego. Nie istnieje podmiot o podanym numerze NIP: {taxID}",
                        Result = false,
                        Id = 0,
                        StackTrace = string.Empty,
                        DocumentType = 7,
                        OrderNumber = numer
                    };
                    return message;
                }


                using (var document = wzFactory.Utworz(config))
                {
                    document.Dane.NumerZewnetrzny = numerWewnetrzny;
                    document.Dane.Magazyn = warehouse;

                    document.Dane.Waluta = getWaluta(waluta, nexoConn);

                    document.Dane.Uwagi = "Utworzono w systemie InsERT Nexo " + string.Join(Environment.NewLine, lines.Select(a => a.OrderNumber));

                    if (cennikId > 0)
                    {
                        var cenniki = nexoConn.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPoziomyCen>().Dane.Wszystkie();
                        if (cenniki != null)
                        {
                            var cennik = cenniki.Where(a => a.Id == cennikId).FirstOrDefault();
                            if (cennik != null)
                            {
                                document.Dane.PoziomCen = cennik;
                            }
                        }
                    }

                    document.Dane.Podmiot = buyer;

                    if (isNetto)
                    {
                        document.Dane.OperacjePrzeliczaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.OperacjePrzeliczaniaPozycji.Netto_ID;
                    }
                    else
                    {
                        document.Dane.OperacjePrzeliczaniaPozycji = InsERT.Moria.Dokumenty.Logistyka.OperacjePrzeliczaniaPozycji.Brutto_ID;
                    }

                    // Only 2 selects Rozchod_Odlozony; 1 and every other value select
                    // Rozchod_WydanyTowar.
                    switch (skutekMagazynowy)
                    {
                        case 1:
                            document.Dane.StatusDokumentu = statusFactory.DaneDomyslne.Rozchod_WydanyTowar;
                            break;
                        case 2:
                            document.Dane.StatusDokumentu = statusFactory.DaneDomyslne.Rozchod_Odlozony;
                            break;
                        default:
                            document.Dane.StatusDokumentu = statusFactory.DaneDomyslne.Rozchod_WydanyTowar;
                            break;
                    }


                    var asortymenty = nexoConn.PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();

                    //Pomocnicza
                    var ok = false;
                    // Same bookkeeping as in AddInvoice: ok marks that some position was priced,
                    // and skipped lines are collected for removal after the loop.
                    var droppedLines = new List<DropShippingOrder>();

                    // Each line is matched, clamped to stock and priced exactly as in AddInvoice.
                    foreach (var line in lines)
                    {
                        InsERT.Moria.ModelDanych.PozycjaDokumentu pozycja = null;

                        var asortyment = asortymenty.Dane.Wszystkie().Where(a => a.Symbol == line.SKU).FirstOrDefault();
                        if (asortyment != null)
                        {

                            var stanMagazynowy = asortyment.StanyMagazynowe.Where(d => d.Magazyn.Id == magazyn).FirstOrDefault();


                            if (stanMagazynowy != null && stanMagazynowy.IloscDostepna > 0.0M)
                            {

                                if (stanMagazynowy.IloscDostepna < line.Qty)
                                {
                                    line.Qty = stanMagazynowy.IloscDostepna;
                                }

                                // As in AddInvoice, a null position leaves the line in the list
                                // without a price being set.
                                pozycja = document.Pozycje.Dodaj(asortyment, line.Qty, asortyment.JednostkaSprzedazy);

                                if (pozycja != null)
                                {
                                    decimal price = 0.0M;

                                    var cenniki = nexoConn.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPozycjeCennika>();

                                    // As in AddInvoice, the last matching price-list entry wins
                                    // and its net or gross price is used to match the document.
                                    foreach (var cennikItem in asortymenty.Znajdz(line.SKU).Dane.PozycjeCennika)
                                    {
                                        var pozycjaCennika = cenniki.Znajdz(cennikItem);
                                        if (pozycjaCennika.Dane.Cennik.Id == line.Cennik)
                                        {
                                            price = isNetto ? pozycjaCennika.Dane.CenaNetto : pozycjaCennika.Dane.CenaBrutto;
                                        }
                                    }

                                    if (price > 0.0M)
                                    {
                                        line.PurchasePrice = price;
                                    }

                                    // The catalogue price CenaEwidencyjna is the last fallback
                                    // when neither the price list nor the caller supplied a price.
                                    if (line.PurchasePrice == 0.0M)
                                    {
                                        line.PurchasePrice = asortyment.CenaEwidencyjna;
                                    }

                                    ok = true;

                                    // Writes net or gross prices to match the recalculation mode
                                    // chosen earlier, with no discount.
                                    if (isNetto == false)
                                    {
                                        pozycja.Cena.BruttoPrzedRabatem = line.PurchasePrice;
                                        pozycja.Cena.BruttoPoRabacie = line.PurchasePrice;
                                    }
                                    else
                                    {
                                        pozycja.Cena.NettoPrzedRabatem = line.PurchasePrice;
                                        pozycja.Cena.NettoPoRabacie = line.PurchasePrice;
                                    }
                                }

                            }
                            else
                            {
                                droppedLines.Add(line);
                            }

                        }
                        else
                        {
                            droppedLines.Add(line);
                        }

                    }

                    // Removes the skipped lines by reference from the caller's list.
                    if (droppedLines.Count > 0)
                    {
                        foreach (var line in droppedLines)
                        {
                            lines.Remove(line);
                        }
                    }

                    if (ok == true)
                    {
                        // Recalculation runs right before saving; no payment step follows on this
                        // path.
                        document.Przelicz();

                        if (document.Zapisz() == false)
                        {
                            string wynik = string.Empty;

                            message.Result = false;

                            // Same error formatting as the invoice path.
                            foreach (var blad in Rozszerzenia.PodajBledy(nexoConn, document))
                            {
                                if (!string.IsNullOrEmpty(blad.Symbol))
                                {
                                    wynik = wynik + $"{blad.Waznosc.ToString()}:{blad.Tresc} ({blad.Symbol}) ";
                                }
                                else
                                {
                                    wynik = wynik + $"{blad.Waznosc.ToString()}:{blad.Tresc} ";
                                }
                            }

                            if (wynik == string.Empty)
                            {
                                message.Msg = $"Nieznany błąd tworzenia dokumentu.";
                            }
                            else
                            {
                                message.Msg = $"Przechwycono następujące błędy: {wynik}";
                            }

                            // Unlike the invoice path, a failed save here does not set ShopId.
                            message.DocumentType = 7;
                            message.OrderNumber = orderNumber;
                        }
                        else
                        {
                            // On success, Msg holds the full signature and Lines holds the
                            // filtered caller list.
                            message.Result = true;
                            message.Id = document.Dane.Id;
                            message.Msg = document.Dane.NumerWewnetrzny.PelnaSygnatura;
                            message.DocumentType = 7;
                            message.ShopId = shopId;
                            message.OrderNumber = orderNumber;
                            message.Lines = lines;
                        }

                    }
                    else
                    {
                        // Reached when no line ended up with a priced position.
                        message.Result = false;
                        message.Msg = "Niepowodzenie dodania dokumentu wydania zewnętrznego z powodu braku pozycji.";
                        message.DocumentType = 7;
                        message.StackTrace = string.Empty;
                        message.OrderNumber = orderNumber;
                    }
                }


            }
            catch (Exception ex)
            {
                // Changes already made to lines are kept; the exception text and stack trace go
                // into the message.
                message.Result = false;
                message.Msg = "Niepowodzenie dodania dokumentu wydania zewnętrznego. " + ex.Message;
                message.DocumentType = 7;
                message.StackTrace = ex.StackTrace;
                message.OrderNumber = orderNumber;
            }

            return message;
        }

        /// <summary>
        /// One order line given to the builders. They read SKU, Qty, OrderNumber, Cennik and
        /// PurchasePrice, and overwrite Qty and PurchasePrice in place.
        /// </summary>
        public class DropShippingOrder
        {
            string _distributor;
            public string Distributor
            {
                get { return _distributor; }
                set { _distributor = value; }
            }

            int _distributorId;
            public int DistributorId
            {
                get { return _distributorId; }
                set { _distributorId = value; }
            }

            string _distributoraTaxID;
            public string DistributoraTaxID
            {
                get { return _distributoraTaxID; }
                set { _distributoraTaxID = value; }
            }

            /// <summary>
            /// Caller-supplied price, used only when the price list yields no price above zero.
            /// After a position is added, it holds the price actually written.
            /// </summary>
            decimal _purchasePrice;
            public decimal PurchasePrice
            {
                get { return _purchasePrice; }
                set { _purchasePrice = value; }
            }

            /// <summary>
            /// Compared exactly with the product Symbol to find the product.
            /// </summary>
            string _SKU;
            public string SKU
            {
                get { return _SKU; }
                set { _SKU = value; }
            }

            int _item;
            public int Item
            {
                get { return _item; }
                set { _item = value; }
            }

            /// <summary>
            /// May be lowered to the warehouse's available quantity when the order asks for more.
            /// </summary>
            decimal _qty;
            public decimal Qty
            {
                get { return _qty; }
                set { _qty = value; }
            }

            int _warehouse;
            public int Warehouse
            {
                get { return _warehouse; }
                set { _warehouse = value; }
            }

            /// <summary>
            /// Joined into the document's Uwagi, and the last line's value labels the returned
            /// Message.
            /// </summary>
            string _orderNumber;
            public string OrderNumber
            {
                get { return _orderNumber; }
                set { _orderNumber = value; }
            }

            int _orderWarehouse;
            public int OrderWarehouse
            {
                get { return _orderWarehouse; }
                set { _orderWarehouse = value; }
            }

            string _waluta;
            public string Waluta
            {
                get { return _waluta; }
                set { _waluta = value; }
            }

            /// <summary>
            /// Compared with the Cennik.Id of each of the product's price-list entries to choose
            /// the line price.
            /// </summary>
            int _cennik;
            public int Cennik
            {
                get { return _cennik; }
                set { _cennik = value; }
            }

            bool _cenyNetto;
            public bool CenyNetto
            {
                get { return _cenyNetto; }
                set { _cenyNetto = value; }
            }

            int _skutekMagazynowy;
            public int SkutekMagazynowy
            {
                get { return _skutekMagazynowy; }
                set { _skutekMagazynowy = value; }
            }

            long _shopId;
            public long ShopId
            {
                get { return _shopId; }
                set { _shopId = value; }
            }

            /// <summary>
            /// Defaults: SkutekMagazynowy 1, net prices and "PLN", with Distributor and ShopId left
            /// at zero. Strings not set here stay null.
            /// </summary>
            public DropShippingOrder()
            {
                DistributorId = 0;
                SkutekMagazynowy = 1;
                CenyNetto = true;
                Waluta = "PLN";
                ShopId = 0;
            }
        }

        /// <summary>
        /// Result of a builder call: Result and Msg give the outcome. DocumentType is 5 for
        /// invoices and 7 for WydaniaZewnetrzne documents.
        /// </summary>
        public class Message
        {

            string _application;
            public string Application
            {
                get { return _application; }
                set { _application = value; }
            }

            string _version;
            public string Version
            {
                get { return _version; }
                set { _version = value; }
            }

            long _shopId;

            public long ShopId
            {
                get { return _shopId; }
                set { _shopId = value; }
            }

            /// <summary>
            /// The saved document's Id on success; it stays 0 otherwise.
            /// </summary>
            int _id;
            public int Id
            {
                get { return _id; }
                set { _id = value; }
            }

            bool _result;
            public bool Result
            {
                get { return _result; }
                set { _result = value; }
            }

            /// <summary>
            /// On success, the saved document's full signature; otherwise a description of the
            /// failure.
            /// </summary>
            string _msg;
            public string Msg
            {
                get { return _msg; }
                set { _msg = value; }
            }

            /// <summary>
            /// Filled only when an exception was caught; empty on other failures.
            /// </summary>
            string _stackTrace;
            public string StackTrace
            {
                get { return _stackTrace; }
                set { _stackTrace = value; }
            }

            int _documentType;
            public int DocumentType
            {
                get { return _documentType; }
                set { _documentType = value; }
            }

            string _orderNumber;
            public string OrderNumber
            {
                get { return _orderNumber; }
                set { _orderNumber = value; }
            }

            /// <summary>
            /// Set to the caller's filtered list only after a successful save.
            /// </summary>
            List<DropShippingOrder> _lines;
            public List<DropShippingOrder> Lines
            {
                get { return _lines; }
                set { _lines = value; }
            }

            /// <summary>
            /// Lines starts as an empty list, so failure messages never carry a null Lines.
            /// </summary>
            public Message()
            {
                Lines = new List<DropShippingOrder>();
            }

        }

        /// <summary>
        /// Its properties mirror the parameters of AddInvoice and AddWZ: lines, order number, shop,
        /// number, tax id, distributor, warehouse, pricing mode, price level, status, currency and
        /// payment.
        /// </summary>
        public class NexoDocument
        {
            List<DropShippingOrder> _lines;
            public List<DropShippingOrder> Lines
            {
                get { return _lines; }
                set { _lines = value; }
            }

            string _orderNumber;
            public string OrderNumber
            {
                get { return _orderNumber; }
                set { _orderNumber = value; }
            }

            long _shopId;
            public long ShopId
            {
                get { return _shopId; }
                set { _shopId = value; }
            }

            string _numerWewnetrzny;
            public string NumerWewnetrzny
            {
                get { return _numerWewnetrzny; }
                set { _numerWewnetrzny = value; }
            }

            string _taxID;
            public string TaxId
            {
                get { return _taxID; }
                set { _taxID = value; }
            }

            int _distributorId;
            public int DistributorId
            {
                get { return _distributorId; }
                set { _distributorId = value; }
            }

            int _warehouse;
            public int Warehouse
            {
                get { return _warehouse; }
                set { _warehouse = value; }
            }

            bool _cenyNetto;
            public bool CenyNetto
            {
                get { return _cenyNetto; }
                set { _cenyNetto = value; }
            }

            int _cennikId;
            public int CennikId
            {
                get { return _cennikId; }
                set { _cennikId = value; }
            }

            int _skutekMagazynowy;
            public int SkutekMagazynowy
            {
                get { return _skutekMagazynowy; }
                set { _skutekMagazynowy = value; }
            }

            string _waluta;
            public string Waluta
            {
                get { return _waluta; }
                set { _waluta = value; }
            }

            int _paymentId;
            public int PaymentId
            {
                get { return _paymentId; }
                set { _paymentId = value; }
            }

            /// <summary>
            /// Strings start empty rather than null. An empty Waluta makes getWaluta return PLN,
            /// yet PaymentFromShop still treats it as a code other than "PLN".
            /// </summary>
            public NexoDocument()
            {
                Lines = new List<DropShippingOrder>();
                OrderNumber = string.Empty;
                NumerWewnetrzny = string.Empty;
                TaxId = string.Empty;
                Waluta = string.Empty;
            }


        }
    }
}
