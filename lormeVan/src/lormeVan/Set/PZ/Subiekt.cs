/*
 * Creates stock and invoice documents in Subiekt GT through the InsERT Sfera COM objects, starting
 * from lists of DropShippingOrder lines. AddPZ groups the lines per order or per supplier setting
 * and writes one PZ per group into the source database. If any group fails, it then removes every
 * PZ it saved. B2BPZ first writes a WZ or FS into the destination database and, only when that
 * succeeds, a matching PZ or FZ into the source database that carries the first document's number.
 * Each document method opens its own session on a dedicated STA thread, and SetConnection leaves
 * behind the SQL connection string that GetQty reads afterwards.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using static lormeVan.Set.Zamowienia.SubiektGT;
using InsERT;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace lormeVan.Set.PZ
{
    /// <summary>
    /// InsERT.Subiekt is always written with its namespace in this class because the class's own
    /// name is also Subiekt. No COM session is kept between calls: every document method opens its
    /// own through SetConnection and ends it before returning, so the instance holds only settings,
    /// ErrMsg and the last connection string.
    /// </summary>
    internal class Subiekt : IPZ
    {
        public bool ErrorLogCmd { get; set; } = false;
        public int IdUstawienia { get; set; } = 0;
        public dynamic UrlAPI { get; set; } = null;
        /// <summary>
        /// Connection data for the side where PZ and FZ documents are written. AddPZ removes
        /// documents through RemovePZ, which also opens this side.
        /// </summary>
        public ConnectionInfo SourceConnectionInfo { get; set; }
        /// <summary>
        /// Connection data for the side where B2BPZ writes WZ or FS documents. GetQty reads stock
        /// here because AddInvoice and AddWZ connect with it just before calling it.
        /// </summary>
        public ConnectionInfo DestinationConnectionInfo { get; set; }
        /// <summary>
        /// Set by SetConnection to the exception text when starting a session throws. Nothing here
        /// clears it on success, so it can still hold the message from an earlier failed start.
        /// </summary>
        public string ErrMsg { get; set; } = "";
        public dynamic Conn { get; set; } = default;
        public dynamic Trans { get; set; } = default;
        public Wejcie Dane { get; set; } = null;

        /// <summary>
        /// SQL connection string rebuilt by every SetConnection call and read by GetQty. It always
        /// points at whichever database was opened last, so GetQty must run after SetConnection for
        /// the side it should read.
        /// </summary>
        private string AppConnStr { get; set; }
        /// <summary>
        /// Writes one PZ, or PZv for a currency other than PLN, into the source database for the
        /// given lines. It returns a Message with the saved document's Id and full number, or
        /// Result false with a reason. A customer not found, an empty SKU or a product not found
        /// leaves the document unsaved. The session warehouse comes from the first line's
        /// OrderWarehouse.
        /// </summary>
        private Message AddPrzyjecie(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta)
        {

            // The COM work runs on its own thread. The lambda hands its Message back through this
            // TaskCompletionSource, which is read after Join.
            var source = new TaskCompletionSource<Message>();

            Thread thread = new Thread(() =>
            {
                // Starts as success with DocumentType 6. Each check below can turn it into a
                // failure. Saving, or an exception caught by the inner block, sets DocumentType to
                // 3.
                var result = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty, DocumentType = 6 };
                InsERT.Subiekt oSub = null;

                try
                {
                    bool logAfter = false;

                    // Opens a fresh Sfera session on the source database. A null return means
                    // starting failed; SetConnection then holds the reason in ErrMsg, and this
                    // method does not copy it into the result.
                    oSub = SetConnection(SourceConnectionInfo);

                    if (oSub != null)
                    {
                        // The session warehouse is taken from the first line. For an empty list
                        // FirstOrDefault returns null, the property access throws, and the outer
                        // catch turns that into a failed Message.
                        oSub.MagazynId = lines.FirstOrDefault().OrderWarehouse;

                        InsERT.SuDokument doc;
                        // Currency PLN selects DodajPZ. Any other symbol, null included, selects
                        // DodajPZv.
                        if (waluta != "PLN")
                            doc = oSub.SuDokumentyManager.DodajPZv();
                        else
                            doc = oSub.SuDokumentyManager.DodajPZ();
                        doc.KontrolaRezerwacjiTowaru = InsERT.KontrolaRezerwacjiTowaruEnum.gtaKontrolaRezerwacjiWgUstawienParametrow;
                        try
                        {
                            // Receives the internal number built by the caller, for example
                            // 'O1/D1' from AddPZ.
                            doc.NumerOryginalny = numerWewnetrzny;
                            // Lists every line's OrderNumber without removing repeats. For
                            // example, three merged lines that all belong to order O1 give 'Do
                            // zamówienia : O1, O1, O1'.
                            var uwagi = "Do zamówienia : " + string.Join(", ", lines.Select(a => a.OrderNumber));
                            // The note is cut to its first 500 characters. For example, a
                            // 620-character join keeps characters 0 to 499 and drops the rest.
                            if (uwagi.Length > 500)
                                uwagi = uwagi.Substring(0, 500);

                            doc.Uwagi = uwagi;
                            doc.PoziomCenyId = cennikId;
                            // The document is set to count from gross prices. Each position below
                            // may still receive a net price when its line's CenyNetto says so.
                            doc.LiczonyOdCenNetto = false;
                            doc.LiczonyOdCenBrutto = true;
                            doc.DataWystawienia = DateTime.Now;
                            doc.DataMagazynowa = DateTime.Now;
                            doc.DataOtrzymania = DateTime.Now;
                            doc.TerminRealizacji = DateTime.Now;
                            doc.WalutaSymbol = waluta;
                            // For a currency other than PLN, the rate is fetched by
                            // PobierzKursWalutyWgParametrow. For PLN it is fixed at 1.
                            if (doc.WalutaSymbol != "PLN")
                            {
                                doc.PobierzKursWalutyWgParametrow();
                            }
                            else
                                doc.WalutaKurs = 1;
                            // taxID is first tried as a NIP, then as a customer symbol. When
                            // DistributoraTaxID is empty, AddPZ passes the Distributor text as
                            // taxID, and the symbol lookup can then match it.
                            var customer = GetCustomer(taxID, oSub);
                            if (customer == null)
                                customer = GetCustomerSKU(taxID, oSub);
                            // Without a customer, no position is added and nothing is saved. The
                            // session is still ended at Zakoncz below.
                            if (customer == null)
                            {
                                result.Result = false;
                                result.Msg = "Nie znaleziono kontrahenta o numerze NIP:" + taxID;
                            }
                            else
                            {
                                doc.KontrahentId = customer.Identyfikator;
                                doc.OdbiorcaId = customer.Identyfikator;
                                decimal suma = 0;
                                var err = new List<CheckTowar>();

                                // Positions are added in SKU order. The sort assigns a new list to
                                // the local variable only, so the caller's list keeps its own
                                // order.
                                lines = lines.OrderBy(a => a.SKU).ToList();
                                foreach (var line in lines)
                                {
                                    // The first line with an empty or null SKU stops the loop.
                                    // Positions already added stay on the document, which is never
                                    // saved because Result is now false.
                                    if (string.IsNullOrEmpty(line.SKU))
                                    {
                                        result.Result = false;
                                        result.Id = 0;
                                        result.Msg = $"Produkt nie może mieć pustego symbolu! Symbol produktu: {line.SKU}.";
                                        break;
                                    }

                                    // The product is looked up by symbol only. A product that is
                                    // not found fails the whole document instead of skipping the
                                    // line; AddInvoice and AddWZ skip such lines instead.
                                    var produkt = GetItem(line.SKU, string.Empty, oSub);
                                    if (produkt == null)
                                    {
                                        result.Result = false;
                                        result.Id = 0;
                                        result.Msg = $"Nie znaleziono produktu o symbolu *{line.SKU}*. Jednocześnie zaznaczono opcję, aby program nie dodawał nowych produktów.";
                                        break;
                                    }

                                    if (produkt != null)
                                    {
                                        // Adds a position for the product's Identyfikator. VAT,
                                        // quantity, unit and price are set on that position
                                        // afterwards.
                                        var pos = doc.Pozycje.Dodaj(produkt.Identyfikator);
                                        // A line's own TaxID, when present, is cast to int and
                                        // used as the VAT id. Otherwise the product's sale VAT id
                                        // is used.
                                        if (line.TaxID != null)
                                            pos.VatId = (int)line.TaxID;
                                        else
                                            pos.VatId = produkt.SprzedazVatId;

                                        pos.IloscJm = line.Qty;
                                        pos.Jm = produkt.SprzedazJm;
                                        // Each line's CenyNetto decides whether PurchasePrice
                                        // fills the net or the gross price before discount. The
                                        // discount is set to 0 in both cases.
                                        if (line.CenyNetto)
                                        {
                                            pos.CenaNettoPrzedRabatem = line.PurchasePrice;
                                            pos.RabatProcent = 0;
                                        }
                                        else
                                        {
                                            pos.CenaBruttoPrzedRabatem = line.PurchasePrice;
                                            pos.RabatProcent = 0;
                                        }
                                        suma += (decimal)pos.WartoscBruttoPrzedRabatem;
                                    }
                                }

                                // The status is set even when a check failed, but such a document
                                // is never recalculated or saved.
                                doc.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
                                // Przelicz recalculates before Zapisz saves. Both run only when
                                // every line passed its checks.
                                if (result.Result)
                                    doc.Przelicz();
                                if (result.Result)
                                {
                                    // After saving, the Message carries the document's Id and full
                                    // number, DocumentType 3 and shopId, and Zamknij closes the
                                    // document object. OrderNumber is not set here; AddPZ's merged
                                    // branch copies the result into Messages that carry the order
                                    // numbers.
                                    doc.Zapisz();
                                    result.Id = doc.Identyfikator;
                                    result.Msg = doc.NumerPelny;
                                    result.DocumentType = 3;
                                    result.ShopId=shopId;
                                    doc.Zamknij();
                                    result.Result = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception while filling or saving the document fails the result.
                            // The message keeps the 'Błąd przy dodawaniu PZ' prefix, and the stack
                            // trace is stored with it.
                            result.Result = false;
                            result.Msg = "Błąd przy dodawaniu PZ. Opis: " + ex.Message;
                            result.StackTrace = ex.StackTrace;
                            result.DocumentType = 3;
                            // For messages containing '0x', the text after the first colon is
                            // passed to Error.GetError. A non-empty answer is appended to the
                            // prefixed message; an empty answer replaces the whole message with
                            // the raw exception text.
                            if (ex.Message.Contains("0x"))
                            {
                                var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                                var errMsg = Error.GetError(pos);
                                if (string.IsNullOrEmpty(errMsg))
                                    result.Msg = ex.Message;
                                else
                                    result.Msg += errMsg;
                            }

                        }
                        // Ends the session once the inner block is done, whether the document was
                        // saved or not. An exception thrown before the inner try, for example by
                        // DodajPZ, skips this call and goes to the outer catch.
                        oSub.Zakoncz();
                    }
                    else
                    {
                        result.Result = false;
                        result.Msg = "Brak połączenia ze Sferą Subiekt GT.";
                    }
                }
                catch (Exception ex)
                {
                    // Handles failures outside the inner block, such as setting the warehouse or
                    // creating the document. Here a non-empty GetError text replaces the message
                    // instead of being appended to it.
                    result.Result = false;
                    if (ex.Message.Contains("0x"))
                    {
                        var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                        var errMsg = Error.GetError(pos);
                        if (string.IsNullOrEmpty(errMsg))
                            result.Msg = ex.Message;
                        else
                            result.Msg = errMsg;
                    }
                    else
                        result.Msg = ex.Message;
                    result.StackTrace = ex.StackTrace;
                }

                // Releases the COM wrapper of the session on the same thread that created it,
                // after Zakoncz when the session was used.
                if (oSub != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(oSub);

                // The result is handed over only at the end of the lambda, after whichever catch
                // applied has run.
                source.SetResult(result);
            });

            // The apartment state must be set before Start, because COM apartment state cannot be
            // changed once a thread runs. Join blocks the caller until the lambda ends, so the
            // whole method is synchronous.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();


            // When the lambda ended normally, SetResult has already run before Join returned, so
            // Task.Result returns at once.
            var res = source.Task.Result;

            return res;
        }
        /// <summary>
        /// Public entry point that groups the lines, writes one PZ per group through AddPrzyjecie,
        /// and returns one Message per group or per order. With one2one true, each order gets its
        /// own document; otherwise, lines of several orders that share the supplier key go onto one
        /// document. If any Message reports failure, every PZ saved in this call is passed to
        /// RemovePZ.
        /// </summary>
        public List<Message> AddPZ(List<DropShippingOrder> lines, bool one2one)
        {
            var res = new List<Message>();
            try
            {

                if (one2one)
                {
                    // The group key carries extra supplier and price settings that are passed
                    // through. The lines themselves are the members of the group.
                    foreach (var k in lines.GroupBy(a => new { a.OrderNumber, a.ShopId, a.Distributor, a.DistributoraTaxID, a.DistributorId, a.Warehouse, a.SkutekMagazynowy, a.Cennik, a.CenyNetto, a.Waluta }).ToList())
                    {
                        var lns = k.ToList();
                        var first = lns.FirstOrDefault();
                        // The internal number is 'OrderNumber/Distributor', for example 'O1/D1'.
                        // When DistributoraTaxID is empty, the Distributor text is passed as taxID
                        // instead.
                        var result = AddPrzyjecie(lns, k.Key.OrderNumber, k.Key.ShopId, $"{k.Key.OrderNumber}/{k.Key.Distributor}", string.IsNullOrEmpty(k.Key.DistributoraTaxID) ? k.Key.Distributor : k.Key.DistributoraTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta);
                        // The Message is added as AddPrzyjecie returned it, so its OrderNumber is
                        // not set. The rollback below matches entries by Id only.
                        res.Add(result);
                    }
                }
                else
                {
                    // OrderNumber and ShopId are left out of this key. All lines with equal
                    // Distributor, DistributoraTaxID, DistributorId, Warehouse, SkutekMagazynowy,
                    // Cennik, CenyNetto and Waluta share one document.
                    foreach (var k in lines.GroupBy(a => new { a.Distributor, a.DistributoraTaxID, a.DistributorId, a.Warehouse, a.SkutekMagazynowy, a.Cennik, a.CenyNetto, a.Waluta }).ToList())
                    {
                        var lns = k.ToList();
                        var first = lns.FirstOrDefault();
                        var productsToUpdate = new List<DropShippingOrder>();

                        // Merges lines with the same SKU into the first such line by adding up the
                        // quantities. That first DropShippingOrder object is changed itself, so
                        // the caller's object sees the summed Qty. For example, X qty 2, Y qty 1,
                        // X qty 3 gives X qty 5 and Y qty 1.
                        foreach (var line in lns)
                        {
                            var prod = productsToUpdate.Where(a => a.SKU == line.SKU).FirstOrDefault();
                            if (prod == null)
                                productsToUpdate.Add(line);
                            else
                                prod.Qty = prod.Qty + line.Qty;
                        }

                        // The distinct order numbers of the group joined with commas, for example
                        // 'O1,O2'. AddPrzyjecie receives this as numer.
                        var number = string.Join(",", lns.GroupBy(a => a.OrderNumber).Select(a => a.Key).ToList());

                        // The internal number and ShopId come from the first line of the group
                        // only. For example, a group holding O1 then O2 for supplier D1 gets
                        // 'O1/D1'.
                        var result = AddPrzyjecie(productsToUpdate, number, first.ShopId, $"{first.OrderNumber}/{k.Key.Distributor}", string.IsNullOrEmpty(k.Key.DistributoraTaxID) ? k.Key.Distributor : k.Key.DistributoraTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta);


                        // Copies the single result for every (ShopId, OrderNumber) pair in the
                        // group. A pair already in res from an earlier group is skipped, so when
                        // order O1 appears in two supplier groups only the first group's result is
                        // recorded for it.
                        foreach (var g in lns.GroupBy(a => new { a.ShopId, a.OrderNumber }))
                        {
                            if (res.Where(a => a.OrderNumber == g.Key.OrderNumber && a.ShopId == g.Key.ShopId).FirstOrDefault() == null)
                                res.Add(new Message
                                {
                                    DocumentType = result.DocumentType,
                                    Id = result.Id,
                                    Lines = result.Lines,
                                    Msg = result.Msg,
                                    OrderNumber = g.Key.OrderNumber,
                                    Result = result.Result,
                                    ShopId = g.Key.ShopId,
                                    StackTrace = result.StackTrace
                                });
                        }
                    }
                }

                // usuń dokumenty
                if (res.Where(a => !a.Result).Count() != 0)
                {
                    // Only saved documents (Id > 0) are removed. Grouping by Id stops a merged
                    // receipt, which is shared by several orders, from being removed more than
                    // once. Entries of a receipt that RemovePZ deleted are marked as failed.
                    foreach (var a in res.Where(a => a.Id > 0).GroupBy(a => a.Id).ToList())
                    {
                        // RemovePZ returns Id 0 after a deletion, or when no document was found;
                        // only then are the group's entries set to failure with Id 0. In its
                        // branch that recovers an FS document it returns that document's Id, and
                        // the entries then keep their Id and Result.
                        var removed = RemovePZ(a.Key);
                        if (removed.Result && removed.Id == 0)
                            foreach (var m in a)
                            {
                                m.Result = false;
                                m.Id = 0;
                            }
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception outside the document methods ends the batch. A failure Message
                // without OrderNumber is appended, and a rollback step not yet reached does not
                // run.
                res.Add(new Message { Id = 0, Result = false, Msg = ex.Message, StackTrace = ex.StackTrace });
            }
            return res;
        }

        /// <summary>
        /// Loads a customer by NIP through KontrahenciManager. Any exception is swallowed and
        /// yields null, so callers only ever see a customer or null.
        /// </summary>
        private InsERT.Kontrahent GetCustomer(string nip, InsERT.Subiekt oSub)
        {
            InsERT.Kontrahent kontrahent = null;
            try
            {
                kontrahent = oSub.KontrahenciManager.WczytajKontrahentaWg(nip, KontrahentParamWyszukEnum.gtaKontrahentWgNip);
            }
            catch (Exception)
            {
                kontrahent = null;
            }

            return kontrahent;
        }
        /// <summary>
        /// The same lookup by customer symbol instead of NIP. Only AddPrzyjecie uses it, as a
        /// fallback after the NIP lookup.
        /// </summary>
        private InsERT.Kontrahent GetCustomerSKU(string sku, InsERT.Subiekt oSub)
        {
            InsERT.Kontrahent kontrahent = null;
            try
            {
                kontrahent = oSub.KontrahenciManager.WczytajKontrahentaWg(sku, KontrahentParamWyszukEnum.gtaKontrahentWgSymbolu);
            }
            catch (Exception)
            {
                kontrahent = null;
            }

            return kontrahent;
        }
        /// <summary>
        /// Builds the SQL Server connection string that GetQty uses. With Windows login it sets
        /// IntegratedSecurity and ignores userName and pwd; otherwise it uses SQL login with the
        /// given user and password. ConnectTimeout 0 makes SqlClient wait without a limit when
        /// opening.
        /// </summary>
        private string ConnStringBuilder(bool isNT, string server, string databaseName, string userName, string pwd)
        {
            var connStr = new SqlConnectionStringBuilder();
            connStr.DataSource = server;
            connStr.PersistSecurityInfo = true;
            connStr.InitialCatalog = databaseName;
            connStr.ApplicationName = "s2s";
            connStr.ConnectTimeout = 0;
            if (isNT)
                connStr.IntegratedSecurity = true;
            else
            {
                connStr.IntegratedSecurity = false;
                connStr.UserID = userName;
                connStr.Password = pwd;
            }

            return connStr.ToString();
        }

        /// <summary>
        /// Starts a Subiekt GT instance through InsERT.GT for the given connection data and returns
        /// its Subiekt object. If anything throws, it returns null and sets ErrMsg. As a side
        /// effect it rebuilds AppConnStr for the same server and database, so any later GetQty
        /// reads that database.
        /// </summary>
        private InsERT.Subiekt SetConnection(ConnectionInfo connectionInfo)
        {
            InsERT.Subiekt oSub = null;
            try
            {
                InsERT.GT oGT = new InsERT.GT();
                oGT.Produkt = ProduktEnum.gtaProduktSubiekt;

                // Mixed authentication passes the SQL user and password both to GT and to the
                // connection string. Windows authentication uses the current account for both.
                if (!connectionInfo.IsWindowsAuthentication)
                {
                    oGT.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaMieszana;
                    oGT.Uzytkownik = connectionInfo.UserName;
                    oGT.UzytkownikHaslo = connectionInfo.Password;
                    AppConnStr = ConnStringBuilder(false, connectionInfo.Server, connectionInfo.DatabaseName, connectionInfo.UserName, connectionInfo.Password);
                }
                else
                {
                    AppConnStr = ConnStringBuilder(true, connectionInfo.Server, connectionInfo.DatabaseName, string.Empty, string.Empty);
                    oGT.Autentykacja = InsERT.AutentykacjaEnum.gtaAutentykacjaWindows;
                }
                oGT.Serwer = connectionInfo.Server;
                oGT.Baza = connectionInfo.DatabaseName;
                // Operator and OperatorHaslo are the application login, separate from the SQL
                // credentials set above.
                oGT.Operator = connectionInfo.AppUserName;
                oGT.OperatorHaslo = connectionInfo.AppPassword;
                // The two UruchomEnum flags are combined with a bitwise OR into the int passed to
                // Uruchom.
                int typUruchomienia = (int)(UruchomEnum.gtaUruchomNieZablokowany | UruchomEnum.gtaUruchomWTle);
                var dtimeStart = DateTime.Now;
                // The object returned by Uruchom is cast to InsERT.Subiekt. An exception here is
                // caught below and reported as a null session.
                oSub = (InsERT.Subiekt)oGT.Uruchom(2, typUruchomienia);
                if (oSub != null)
                {
                    var version = oSub.Wersja;
                    // Hides the window when the started instance shows one.
                    if (oSub.Okno.Widoczne)
                        oSub.Okno.Widoczne = false;

                    var dbname = oSub.Baza.Nazwa;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                oSub = null;
            }
            return oSub;
        }

        /// <summary>
        /// Finds a product by its symbol through a TowaryManager collection. It returns the first
        /// row ordered by tw_Id, or null when there is none or the query throws. Every call in this
        /// class passes an empty EAN, so only the second query runs.
        /// </summary>
        private InsERT.Towar GetItem(string SKU, string EAN, InsERT.Subiekt oSub)
        {
            InsERT.Towar towar = null;
            InsERT.TowaryKolekcja towary = null;

            try
            {
                if (!string.IsNullOrEmpty(EAN))
                {
                    towary = oSub.TowaryManager.OtworzKolekcje(string.Format("tw_Symbol='{1}'", EAN, (SKU ?? string.Empty).Replace("'", "''")), "tw_Id");
                    if (towary.Liczba > 0)
                        foreach (InsERT.Towar row in towary)
                        {
                            towar = row;
                            break;
                        }
                }

                if (towar == null)
                {
                    // The symbol goes into the filter text with single quotes doubled, so O'X
                    // becomes 'O''X' and the quoted literal stays intact. A null SKU becomes an
                    // empty symbol.
                    towary = oSub.TowaryManager.OtworzKolekcje(string.Format("tw_Symbol='{0}'", (SKU ?? string.Empty).Replace("'", "''")), "tw_Id");
                    // Liczba is checked first, and the loop stops after the first row. Only one
                    // product is returned even when several share the symbol.
                    if (towary.Liczba > 0)
                        foreach (InsERT.Towar row in towary)
                        {
                            towar = row;
                            break;
                        }
                }
            }
            catch (Exception)
            {
                towar = null;
                towary = null;
            }
            return towar;
        }


        /// <summary>
        /// Returns the available stock of one product in one warehouse, read directly from SQL as
        /// st_Stan minus st_StanRez in tw_Stan. It uses AppConnStr, so it reads the database of the
        /// latest SetConnection call. Any failure returns 0, which AddInvoice and AddWZ treat as no
        /// stock.
        /// </summary>
        private decimal GetQty(int towarId, int magazynId)
        {
            decimal ilosc = 0;
            try
            {
                using (SqlConnection connection =
                           new SqlConnection(AppConnStr))
                {

                    connection.Open();
                    // The query assigns its result to an output parameter instead of returning
                    // rows. For example, st_Stan 10 and st_StanRez 3 set @Stan to 7.
                    using (SqlCommand selectStatement =
                               new SqlCommand("Select @Stan = st_Stan-st_StanRez from tw_Stan Where  st_MagId = @MagazynId and st_TowId=@IdTowar",
                               connection))
                    {
                        selectStatement.CommandType = System.Data.CommandType.Text;
                        selectStatement.Parameters.Add("@IdTowar", System.Data.SqlDbType.Int).Value = towarId;
                        selectStatement.Parameters.Add("@MagazynId", System.Data.SqlDbType.Int).Value = magazynId;
                        selectStatement.Parameters.Add("@Stan", System.Data.SqlDbType.Money);
                        selectStatement.Parameters["@Stan"].Direction = System.Data.ParameterDirection.InputOutput;
                        // @Stan starts at 0 as an InputOutput parameter. When no tw_Stan row
                        // matches, the assignment does not run and 0 comes back. A NULL result
                        // arrives as DBNull, whose text does not parse, and TryParse then leaves
                        // ilosc at 0.
                        selectStatement.Parameters["@Stan"].Value = 0;
                        selectStatement.ExecuteNonQuery();
                        decimal.TryParse(selectStatement.Parameters["@Stan"].Value.ToString(), out ilosc);
                    }
                    connection.Close();
                }
            }
            catch (Exception)
            {


            }

            return ilosc;
        }

        /// <summary>
        /// Writes the PZ half of a B2BPZ pair into the source database. Unlike AddPrzyjecie, it
        /// takes numerOryginalny from the caller, writes 'Zamówienie nr' plus numerWewnetrzny as
        /// the note, keeps the lines in the given order, always uses the product's VAT id, and
        /// looks up the customer by NIP only. On success the Message carries the last line's
        /// OrderNumber and keeps DocumentType 6.
        /// </summary>
        private Message AddPZ(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane, string numerOryginalny)
        {
            // Captured before the thread starts. In B2BPZ's merged branch this is the order of the
            // last merged SKU line.
            var lastNumer = lines.Select(a => a.OrderNumber).LastOrDefault();

            var dtime0 = DateTime.Now;

            var source = new TaskCompletionSource<Message>();

            Thread thread = new Thread(() =>
            {
                var result = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty, DocumentType = 6 };
                InsERT.Subiekt oSub = null;

                try
                {
                    bool logAfter = false;

                    oSub = SetConnection(SourceConnectionInfo);

                    if (oSub != null)
                    {
                        // The session warehouse comes from the first line's OrderWarehouse. AddWZ
                        // and AddInvoice use the group key's Warehouse instead, so the two sides
                        // can differ when those values differ.
                        oSub.MagazynId = lines.FirstOrDefault().OrderWarehouse;

                        InsERT.SuDokument doc;
                        if (waluta != "PLN")
                            doc = oSub.SuDokumentyManager.DodajPZv();
                        else
                            doc = oSub.SuDokumentyManager.DodajPZ();
                        doc.KontrolaRezerwacjiTowaru = InsERT.KontrolaRezerwacjiTowaruEnum.gtaKontrolaRezerwacjiWgUstawienParametrow;
                        try
                        {
                            // Links this PZ to the document written first: B2BPZ passes that
                            // document's NumerPelny here.
                            doc.NumerOryginalny = numerOryginalny;
                            doc.Uwagi = "Zamówienie nr " + numerWewnetrzny;
                            doc.PoziomCenyId = cennikId;
                            doc.WalutaSymbol = waluta;
                            doc.LiczonyOdCenNetto = false;
                            doc.LiczonyOdCenBrutto = true;
                            doc.DataWystawienia = DateTime.Now;
                            doc.DataMagazynowa = DateTime.Now;
                            doc.DataOtrzymania = DateTime.Now;
                            doc.WalutaSymbol = waluta;
                            if (doc.WalutaSymbol != "PLN")
                            {
                                doc.PobierzKursWalutyWgParametrow();
                            }
                            else
                                doc.WalutaKurs = 1;
                            doc.TerminRealizacji = DateTime.Now;
                            // Only the NIP lookup is tried. B2BPZ passes DistributoraTaxID as it
                            // stands, with no fallback to Distributor or to the symbol lookup.
                            var customer = GetCustomer(taxID, oSub);
                            if (customer == null)
                            {
                                result.Result = false;
                                result.Msg = "Nie znaleziono kontrahenta o numerze NIP:" + taxID;
                            }
                            else
                            {
                                doc.KontrahentId = customer.Identyfikator;
                                doc.OdbiorcaId = customer.Identyfikator;
                                decimal suma = 0;
                                var err = new List<CheckTowar>();
                                foreach (var line in lines)
                                {
                                    if (string.IsNullOrEmpty(line.SKU))
                                    {
                                        result.Result = false;
                                        result.Id = 0;
                                        result.Msg = $"Produkt nie może mieć pustego symbolu! Symbol produktu: {line.SKU}.";
                                        break;
                                    }

                                    // As in AddPrzyjecie, a product that is not found fails the
                                    // document. There is no stock check on this side.
                                    var produkt = GetItem(line.SKU, string.Empty, oSub);

                                    if (produkt == null)
                                    {
                                        result.Result = false;
                                        result.Id = 0;
                                        result.Msg = $"Nie znaleziono produktu o symbolu *{line.SKU}*. Jednocześnie zaznaczono opcję, aby program nie dodawał nowych produktów.";
                                        break;
                                    }

                                    if (produkt != null)
                                    {
                                        var pos = doc.Pozycje.Dodaj(produkt.Identyfikator);
                                        // The VAT id always comes from the product; the line's
                                        // TaxID is not read here.
                                        pos.VatId = produkt.SprzedazVatId;

                                        pos.IloscJm = line.Qty;
                                        pos.Jm = produkt.SprzedazJm;
                                        if (line.CenyNetto)
                                        {
                                            pos.CenaNettoPrzedRabatem = line.PurchasePrice;
                                            pos.RabatProcent = 0;
                                        }
                                        else
                                        {
                                            pos.CenaBruttoPrzedRabatem = line.PurchasePrice;
                                            pos.RabatProcent = 0;
                                        }
                                        suma += (decimal)pos.WartoscBruttoPrzedRabatem;
                                    }
                                }

                                doc.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;

                                if (result.Result)
                                    doc.Przelicz();

                                if (result.Result)
                                {
                                    doc.Zapisz();
                                    result.Id = doc.Identyfikator;
                                    result.Msg = doc.NumerPelny;
                                    // Sets OrderNumber from lastNumer, so B2BPZ's one2one branch
                                    // can report the order directly from this Message.
                                    result.OrderNumber = lastNumer;
                                    doc.Zamknij();
                                    result.Result = true;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            result.Result = false;
                            // When the message contains both 'zostało już zrealizowane' and
                            // 'Dokument FS', it is split on spaces and the token after 'FS' is
                            // taken as a document number. If loading 'FS <number>' succeeds, the
                            // result becomes a success carrying that document's Id. For example,
                            // tokens 'Dokument', 'FS', 'N' give Msg 'N'.
                            if (ex.Message.Contains("zostało już zrealizowane") && ex.Message.Contains("Dokument FS"))
                            {
                                var messages = ex.Message.Split(' ');
                                int i = 0;
                                foreach (var a in messages)
                                {
                                    // Every token is checked, and a later match overwrites an
                                    // earlier one. i tracks the current token's index so that the
                                    // next two tokens can be read.
                                    if (a.Contains("Dokument") && messages[i + 1] == "FS")
                                    {
                                        result.Msg = messages[i + 2];
                                        InsERT.SuDokument docFs = oSub.SuDokumentyManager.Wczytaj($"FS {result.Msg}");
                                        if (docFs != null)
                                        {
                                            result.Result = true;
                                            result.Id = docFs.Identyfikator;
                                        }
                                        else
                                        {
                                            result.Result = false;
                                            result.Msg = ex.Message;
                                        }
                                    }
                                    i++;
                                }
                            }
                            else if (ex.Message.Contains("0x"))
                            {
                                // Same '0x' lookup as in AddPrzyjecie, except that a non-empty
                                // GetError text replaces the message instead of being appended.
                                var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                                var errMsg = Error.GetError(pos);
                                if (string.IsNullOrEmpty(errMsg))
                                    result.Msg = ex.Message;
                                else
                                    result.Msg = errMsg;
                            }
                            else
                                result.Msg = ex.Message;
                            result.StackTrace = ex.StackTrace;
                        }
                        // Ends the session after the inner block, whether the document was saved
                        // or not.
                        oSub.Zakoncz();
                    }
                    else
                    {
                        result.Result = false;
                        result.Msg = "Brak połączenia ze Sferą Subiekt GT.";
                    }

                }
                catch (Exception ex)
                {
                    result.Result = false;
                    if (ex.Message.Contains("0x"))
                    {
                        var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                        var errMsg = Error.GetError(pos);
                        if (string.IsNullOrEmpty(errMsg))
                            result.Msg = ex.Message;
                        else
                            result.Msg = errMsg;
                    }
                    else
                        result.Msg = ex.Message;
                    result.StackTrace = ex.StackTrace;

                }

                if (oSub != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(oSub);

                source.SetResult(result);
            });

            // As in AddPrzyjecie, the STA thread is started and joined, so this call blocks until
            // the document is done.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            var dtEnd = DateTime.Now;

            var difff = dtEnd - dtime0;

            var res = source.Task.Result;

            return res;
        }
        /// <summary>
        /// Deletes a document by Id in the source database on its own STA thread and session.
        /// Success returns Result true with Id 0, also when WczytajDokument returns null. AddPZ
        /// relies on that Id 0 to mark entries as removed.
        /// </summary>
        private Message RemovePZ(int Id)
        {
            var dtime0 = DateTime.Now;
            var difff = DateTime.Now - dtime0;
            var source = new TaskCompletionSource<Message>();

            Thread thread = new Thread(() =>
            {
                var result = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty, DocumentType = 6 };
                InsERT.Subiekt oSub = null;

                try
                {
                    oSub = SetConnection(SourceConnectionInfo);

                    if (oSub != null)
                    {
                        try
                        {
                            // Usun is called with false. A null document skips the call and still
                            // counts as success.
                            var doc = oSub.SuDokumentyManager.WczytajDokument(Id);
                            if (doc != null)
                                doc.Usun(false);

                            result.Result = true;
                        }
                        catch (Exception ex)
                        {
                            result.Result = false;
                            // If deletion throws with a message containing 'zostało już
                            // zrealizowane' and 'Dokument FS', the named FS document is loaded.
                            // When found, the result becomes a success carrying the FS Id, which
                            // AddPZ does not treat as a removal because that Id is not 0.
                            if (ex.Message.Contains("zostało już zrealizowane") && ex.Message.Contains("Dokument FS"))
                            {
                                var messages = ex.Message.Split(' ');
                                int i = 0;
                                foreach (var a in messages)
                                {
                                    if (a.Contains("Dokument") && messages[i + 1] == "FS")
                                    {
                                        result.Msg = messages[i + 2];
                                        InsERT.SuDokument doc = oSub.SuDokumentyManager.Wczytaj($"FS {result.Msg}");
                                        if (doc != null)
                                        {
                                            result.Result = true;
                                            result.Id = doc.Identyfikator;
                                        }
                                        else
                                        {
                                            result.Result = false;
                                            result.Msg = ex.Message;
                                        }
                                    }
                                    i++;
                                }
                            }
                            else if (ex.Message.Contains("0x"))
                            {
                                var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                                var errMsg = Error.GetError(pos);
                                if (string.IsNullOrEmpty(errMsg))
                                    result.Msg = ex.Message;
                                else
                                    result.Msg = errMsg;
                            }
                            else
                                result.Msg = ex.Message;
                            result.StackTrace = ex.StackTrace;
                        }
                        oSub.Zakoncz();
                    }
                    else
                    {
                        result.Result = false;
                        result.Msg = "Brak połączenia ze Sferą Subiekt GT.";
                    }

                }
                catch (Exception ex)
                {
                    result.Result = false;
                    if (ex.Message.Contains("0x"))
                    {
                        var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                        var errMsg = Error.GetError(pos);
                        if (string.IsNullOrEmpty(errMsg))
                            result.Msg = ex.Message;
                        else
                            result.Msg = errMsg;
                    }
                    else
                        result.Msg = ex.Message;
                    result.StackTrace = ex.StackTrace;

                }

                if (oSub != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(oSub);

                source.SetResult(result);
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            var difff2 = DateTime.Now - dtime0;
            var res = source.Task.Result;

            return res;
        }
        /// <summary>
        /// Writes the FZ half of a B2BPZ pair into the source database. It follows the same
        /// customer, product and price steps as the private AddPZ, but does not set OdbiorcaId and
        /// adds payment data. After Przelicz, setPlatnosc assigns the running gross total to a
        /// payment kind chosen from dane.SourcePaymentId and dane.SourcePayments.
        /// </summary>
        private Message AddPurchaseInvoice(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane, string numerOryginalny)
        {
            var lastNumer = lines.Select(a => a.OrderNumber).LastOrDefault();

            var dtime0 = DateTime.Now;

            var source = new TaskCompletionSource<Message>();

            Thread thread = new Thread(() =>
            {
                var result = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty, DocumentType = 6 };
                InsERT.Subiekt oSub = null;

                try
                {
                    bool logAfter = false;

                    oSub = SetConnection(SourceConnectionInfo);

                    if (oSub != null)
                    {
                        oSub.MagazynId = lines.FirstOrDefault().OrderWarehouse;

                        // No currency variant is chosen here. The rate is set below from the
                        // currency symbol.
                        InsERT.SuDokument doc = oSub.SuDokumentyManager.DodajFZ();
                        doc.KontrolaRezerwacjiTowaru = InsERT.KontrolaRezerwacjiTowaruEnum.gtaKontrolaRezerwacjiWgUstawienParametrow;
                        try
                        {
                            doc.NumerOryginalny = numerOryginalny;
                            doc.Uwagi = "Zamówienie nr " + numerWewnetrzny;
                            doc.PoziomCenyId = cennikId;
                            doc.LiczonyOdCenNetto = false;
                            doc.LiczonyOdCenBrutto = true;
                            doc.DataWystawienia = DateTime.Now;
                            doc.DataMagazynowa = DateTime.Now;
                            doc.DataOtrzymania = DateTime.Now;
                            doc.WalutaSymbol = waluta;
                            if (doc.WalutaSymbol != "PLN")
                                doc.PobierzKursWalutyWgParametrow();
                            else
                                doc.WalutaKurs = 1;
                            doc.TerminRealizacji = DateTime.Now;
                            var customer = GetCustomer(taxID, oSub);
                            if (customer == null)
                            {
                                result.Result = false;
                                result.Msg = "Nie znaleziono kontrahenta o numerze NIP:" + taxID;
                            }
                            else
                            {
                                doc.KontrahentId = customer.Identyfikator;
                                // Running sum of each position's WartoscBruttoPrzedRabatem, read
                                // right after its price is set. For example, positions of 100 and
                                // 23 give 123, which becomes the payment amount.
                                decimal suma = 0;
                                var err = new List<CheckTowar>();
                                foreach (var line in lines)
                                {
                                    if (string.IsNullOrEmpty(line.SKU))
                                    {
                                        result.Result = false;
                                        result.Id = 0;
                                        result.Msg = $"Produkt nie może mieć pustego symbolu! Symbol produktu: {line.SKU}.";
                                        break;
                                    }

                                    var produkt = GetItem(line.SKU, string.Empty, oSub);

                                    if (produkt == null)
                                    {
                                        result.Result = false;
                                        result.Id = 0;
                                        result.Msg = $"Nie znaleziono produktu o symbolu *{line.SKU}*. Jednocześnie zaznaczono opcję, aby program nie dodawał nowych produktów.";
                                        break;
                                    }

                                    if (produkt != null)
                                    {
                                        var pos = doc.Pozycje.Dodaj(produkt.Identyfikator);
                                        pos.VatId = produkt.SprzedazVatId;

                                        pos.IloscJm = line.Qty;
                                        pos.Jm = produkt.SprzedazJm;
                                        if (line.CenyNetto)
                                        {
                                            pos.CenaNettoPrzedRabatem = line.PurchasePrice;
                                            pos.RabatProcent = 0;
                                        }
                                        else
                                        {
                                            pos.CenaBruttoPrzedRabatem = line.PurchasePrice;
                                            pos.RabatProcent = 0;
                                        }
                                        suma += (decimal)pos.WartoscBruttoPrzedRabatem;
                                    }
                                }

                                doc.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;

                                if (result.Result)
                                {
                                    doc.Przelicz();
                                    // Payment is set after Przelicz and before Zapisz, so the
                                    // saved document carries it. It is skipped when a line check
                                    // failed.
                                    setPlatnosc(dane.SourcePaymentId, suma, doc, dane.SourcePayments);
                                }

                                if (result.Result)
                                {
                                    doc.Zapisz();
                                    result.Id = doc.Identyfikator;
                                    result.Msg = doc.NumerPelny;
                                    result.OrderNumber = lastNumer;
                                    doc.Zamknij();
                                    result.Result = true;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            result.Result = false;
                            if (ex.Message.Contains("zostało już zrealizowane") && ex.Message.Contains("Dokument FS"))
                            {
                                var messages = ex.Message.Split(' ');
                                int i = 0;
                                foreach (var a in messages)
                                {
                                    if (a.Contains("Dokument") && messages[i + 1] == "FS")
                                    {
                                        result.Msg = messages[i + 2];
                                        InsERT.SuDokument docFs = oSub.SuDokumentyManager.Wczytaj($"FS {result.Msg}");
                                        if (docFs != null)
                                        {
                                            result.Result = true;
                                            result.Id = docFs.Identyfikator;
                                        }
                                        else
                                        {
                                            result.Result = false;
                                            result.Msg = ex.Message;
                                        }
                                    }
                                    i++;
                                }
                            }
                            else if (ex.Message.Contains("0x"))
                            {
                                var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                                var errMsg = Error.GetError(pos);
                                if (string.IsNullOrEmpty(errMsg))
                                    result.Msg = ex.Message;
                                else
                                    result.Msg = errMsg;
                            }
                            else
                                result.Msg = ex.Message;
                            result.StackTrace = ex.StackTrace;
                        }
                        oSub.Zakoncz();
                    }
                    else
                    {
                        result.Result = false;
                        result.Msg = "Brak połączenia ze Sferą Subiekt GT.";
                    }

                }
                catch (Exception ex)
                {
                    result.Result = false;
                    if (ex.Message.Contains("0x"))
                    {
                        var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                        var errMsg = Error.GetError(pos);
                        if (string.IsNullOrEmpty(errMsg))
                            result.Msg = ex.Message;
                        else
                            result.Msg = errMsg;
                    }
                    else
                        result.Msg = ex.Message;
                    result.StackTrace = ex.StackTrace;

                }

                if (oSub != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(oSub);

                source.SetResult(result);
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            var dtEnd = DateTime.Now;

            var difff = dtEnd - dtime0;
            var res = source.Task.Result;

            return res;
        }
        /// <summary>
        /// Puts the whole amount suma on one payment kind of the document. A platnosc below 1 picks
        /// a fixed kind without using the list: -2 goes to PlatnoscPrzelewKwota, and any other
        /// value, such as 0 or -1, goes to PlatnoscGotowkaKwota. A positive value is looked up by
        /// fp_Id in payments; when no entry matches, no payment field is set.
        /// </summary>
        public void setPlatnosc(int platnosc, decimal suma, InsERT.SuDokument doc, List<Set.Faktury.ERPPayment> payments)
        {
            if (platnosc < 1)
            {
                if (platnosc == -2)
                    doc.PlatnoscPrzelewKwota = suma;
                else
                    doc.PlatnoscGotowkaKwota = suma;

                return;
            }

            var p = payments.Where(a => a.fp_Id == platnosc).FirstOrDefault();
            if (p != null)
            {
                // fp_Typ 0 fills the Kredyt fields, 1 and 2 both fill the Karta fields, and 3
                // fills the Raty fields, each with the entry's fp_Id. Any other type sets only the
                // cash amount, with no id.
                switch (p.fp_Typ)
                {
                    case 0:
                        doc.PlatnoscKredytKwota = suma;
                        doc.PlatnoscKredytId = p.fp_Id;
                        break;
                    case 1:
                        doc.PlatnoscKartaId = p.fp_Id;
                        doc.PlatnoscKartaKwota = suma;
                        break;
                    case 2:
                        doc.PlatnoscKartaId = p.fp_Id;
                        doc.PlatnoscKartaKwota = suma;
                        break;
                    case 3:
                        doc.PlatnoscRatyId = p.fp_Id;
                        doc.PlatnoscRatyKwota = suma;
                        break;
                    default:
                        doc.PlatnoscGotowkaKwota = suma;
                        break;
                }
            }
        }
        /// <summary>
        /// Writes the FS half of a B2BPZ pair into the destination database, limited to stock on
        /// hand. Lines whose product is not found or has no available stock are skipped and removed
        /// from the passed list. Kept lines are changed in place: quantity capped, zero price
        /// filled. The PZ or FZ that B2BPZ writes next from the same list thus gets the same
        /// products, quantities and prices.
        /// </summary>
        private Message AddInvoice(List<DropShippingOrder> lines, string numer, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane)
        {
            var lastNumer = lines.Select(a => a.OrderNumber).LastOrDefault();

            var dtime0 = DateTime.Now;

            var source = new TaskCompletionSource<Message>();

            Thread thread = new Thread(() =>
            {
                // DocumentType starts at 5 here and is not changed on save.
                var result = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty, DocumentType = 5 };
                InsERT.Subiekt oSub = null;

                try
                {
                    bool logAfter = false;

                    // Connecting to the destination side also points AppConnStr, and therefore
                    // GetQty, at the destination database.
                    oSub = SetConnection(DestinationConnectionInfo);

                    if (oSub != null)
                    {
                        // Both the session warehouse and the stock query use magazyn, which B2BPZ
                        // takes from the group key's Warehouse.
                        oSub.MagazynId = magazyn;

                        InsERT.SuDokument doc = oSub.SuDokumentyManager.DodajFS();
                        doc.KontrolaRezerwacjiTowaru = KontrolaRezerwacjiTowaruEnum.gtaKontrolaRezerwacjiWgUstawienParametrow;
                        try
                        {
                            doc.Tytul = "Faktura VAT";
                            doc.Uwagi = "Zamówienie nr " + numerWewnetrzny;
                            doc.PoziomCenyId = cennikId;
                            doc.LiczonyOdCenNetto = false;
                            doc.LiczonyOdCenBrutto = true;
                            doc.DataWystawienia = DateTime.Now;
                            doc.DataMagazynowa = DateTime.Now;
                            doc.DataOtrzymania = DateTime.Now;
                            doc.WalutaSymbol = waluta;
                            if (doc.WalutaSymbol != "PLN")
                                doc.PobierzKursWalutyWgParametrow();
                            else
                                doc.WalutaKurs = 1;
                            doc.TerminRealizacji = DateTime.Now;
                            // B2BPZ passes dane.SourceTaxID here, and it is looked up by NIP only.
                            var customer = GetCustomer(taxID, oSub);
                            if (customer == null)
                            {
                                result.Result = false;
                                result.Msg = "Nie znaleziono kontrahenta o numerze NIP:" + taxID;
                            }
                            else
                            {
                                doc.KontrahentId = customer.Identyfikator;
                                decimal suma = 0;
                                var err = new List<CheckTowar>();
                                var isAdd = false;
                                var wrongProduct = new List<DropShippingOrder>();
                                foreach (var line in lines)
                                {
                                    // An empty SKU still fails the whole invoice, unlike a product
                                    // that is not found below.
                                    if (string.IsNullOrEmpty(line.SKU))
                                    {
                                        result.Result = false;
                                        result.Id = 0;
                                        result.Msg = $"Produkt nie może mieć pustego symbolu! Symbol produktu: {line.SKU}.";
                                        break;
                                    }

                                    var produkt = GetItem(line.SKU, string.Empty, oSub);

                                    // A product that is not found does not fail the invoice; its
                                    // line is set aside in wrongProduct.
                                    if (produkt != null)
                                    {
                                        // Available stock from GetQty caps the quantity. For
                                        // example, 5 ordered with 3 available becomes 3, both on
                                        // the line and on the position. With 0 or less available,
                                        // the line is set aside.
                                        var mag = GetQty(produkt.Identyfikator, magazyn);
                                        if (mag > 0)
                                        {
                                            if (mag < line.Qty)
                                                line.Qty = mag;
                                            // A zero purchase price is filled from
                                            // CenaKartotekowa, or with 0 when that is not
                                            // positive. The new price is written back to the line,
                                            // so the next document uses it too.
                                            if (line.PurchasePrice == 0)
                                                line.PurchasePrice = produkt.CenaKartotekowa <= 0 ? 0 : produkt.CenaKartotekowa;
                                            // isAdd records that at least one position was added.
                                            // Without it the invoice is not saved.
                                            isAdd = true;
                                            var pos = doc.Pozycje.Dodaj(produkt.Identyfikator);
                                            pos.VatId = produkt.SprzedazVatId;

                                            pos.IloscJm = line.Qty;
                                            pos.Jm = produkt.SprzedazJm;
                                            if (line.CenyNetto)
                                            {
                                                pos.CenaNettoPrzedRabatem = line.PurchasePrice;
                                                pos.RabatProcent = 0;
                                            }
                                            else
                                            {
                                                pos.CenaBruttoPrzedRabatem = line.PurchasePrice;
                                                pos.RabatProcent = 0;
                                            }
                                            suma += (decimal)pos.WartoscBruttoPrzedRabatem;
                                        }
                                        else
                                            wrongProduct.Add(line);
                                    }
                                    else
                                        wrongProduct.Add(line);
                                }

                                // Set-aside lines are removed only after the loop, because
                                // changing a list inside its own foreach would throw. Removing
                                // them from the caller's list keeps them out of the PZ or FZ
                                // written next.
                                if (wrongProduct.Count > 0)
                                {
                                    foreach (var w in wrongProduct)
                                    {
                                        lines.Remove(w);
                                    }
                                }

                                doc.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;

                                // Recalculation, payment and saving need at least one position and
                                // no failed check. With no positions, the result fails with 'Brak
                                // towarów na fakturze.' and carries lastNumer, which was captured
                                // before any lines were removed.
                                if (isAdd)
                                {
                                    if (result.Result)
                                    {
                                        doc.Przelicz();
                                        // Payment uses the destination settings,
                                        // dane.DestinationPaymentId and dane.DestinationPayments.
                                        setPlatnosc(dane.DestinationPaymentId, suma, doc, dane.DestinationPayments);
                                    }

                                    if (result.Result)
                                    {
                                        doc.Zapisz();
                                        result.Id = doc.Identyfikator;
                                        result.Msg = doc.NumerPelny;
                                        result.OrderNumber = lastNumer;
                                        doc.Zamknij();
                                        result.Result = true;
                                    }
                                }
                                else
                                {
                                    result.Result = false;
                                    result.OrderNumber = lastNumer;
                                    result.Msg = "Brak towarów na fakturze.";
                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            result.Result = false;
                            // Same FS recovery as in the private AddPZ. A found FS document turns
                            // this failure into a success carrying that document's Id and number.
                            if (ex.Message.Contains("zostało już zrealizowane") && ex.Message.Contains("Dokument FS"))
                            {
                                var messages = ex.Message.Split(' ');
                                int i = 0;
                                foreach (var a in messages)
                                {
                                    if (a.Contains("Dokument") && messages[i + 1] == "FS")
                                    {
                                        result.Msg = messages[i + 2];
                                        InsERT.SuDokument docFs = oSub.SuDokumentyManager.Wczytaj($"FS {result.Msg}");
                                        if (docFs != null)
                                        {
                                            result.Result = true;
                                            result.Id = docFs.Identyfikator;
                                        }
                                        else
                                        {
                                            result.Result = false;
                                            result.Msg = ex.Message;
                                        }
                                    }
                                    i++;
                                }
                            }
                            else if (ex.Message.Contains("0x"))
                            {
                                var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                                var errMsg = Error.GetError(pos);
                                if (string.IsNullOrEmpty(errMsg))
                                    result.Msg = ex.Message;
                                else
                                    result.Msg = errMsg;
                            }
                            else
                                result.Msg = ex.Message;
                            result.StackTrace = ex.StackTrace;
                        }
                        // Ends the destination session after the inner block, whether the invoice
                        // was saved or not.
                        oSub.Zakoncz();
                    }
                    else
                    {
                        result.Result = false;
                        result.Msg = "Brak połączenia ze Sferą Subiekt GT.";
                    }

                }
                catch (Exception ex)
                {
                    result.Result = false;
                    if (ex.Message.Contains("0x"))
                    {
                        var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                        var errMsg = Error.GetError(pos);
                        if (string.IsNullOrEmpty(errMsg))
                            result.Msg = ex.Message;
                        else
                            result.Msg = errMsg;
                    }
                    else
                        result.Msg = ex.Message;
                    result.StackTrace = ex.StackTrace;

                }

                if (oSub != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(oSub);

                source.SetResult(result);
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            var dtEnd = DateTime.Now;

            var difff = dtEnd - dtime0;
            var res = source.Task.Result;

            return res;
        }
        /// <summary>
        /// Writes the WZ half of a B2BPZ pair into the destination database, with the same stock
        /// rules as AddInvoice. Lines not found or out of stock are skipped and removed from the
        /// passed list; quantities are capped and zero prices filled in place. It also sets
        /// OdbiorcaId and sets no payment. On success, Msg holds the WZ's full number, which the
        /// following AddPZ stores as NumerOryginalny.
        /// </summary>
        private Message AddWZ(List<DropShippingOrder> lines, string numerId, long shopId, string numerWewnetrzny, string taxID, int distributorID, int magazyn, bool isNetto, int cennikId, int skutekMagazynowy, string waluta, Dane dane)
        {
            var lastNumer = lines.Select(a => a.OrderNumber).LastOrDefault();

            var dtime0 = DateTime.Now;

            var source = new TaskCompletionSource<Message>();
            Thread thread = new Thread(() =>
            {
                // DocumentType starts at 5 and is not changed on save, as in AddInvoice.
                var result = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty, DocumentType = 5 };
                InsERT.Subiekt oSub = null;

                try
                {
                    bool logAfter = false;

                    // Connecting here also points AppConnStr at the destination database, which
                    // the GetQty calls below rely on.
                    oSub = SetConnection(DestinationConnectionInfo);

                    if (oSub != null)
                    {
                        oSub.MagazynId = magazyn;

                        InsERT.SuDokument doc = oSub.SuDokumentyManager.DodajWZ();
                        doc.KontrolaRezerwacjiTowaru = KontrolaRezerwacjiTowaruEnum.gtaKontrolaRezerwacjiWgUstawienParametrow;
                        try
                        {
                            doc.Tytul = "Wydanie zewnętrzne";
                            doc.Uwagi = "Zamówienie nr " + numerWewnetrzny;
                            doc.PoziomCenyId = cennikId;
                            doc.LiczonyOdCenNetto = false;
                            doc.LiczonyOdCenBrutto = true;
                            doc.DataWystawienia = DateTime.Now;
                            doc.DataMagazynowa = DateTime.Now;
                            doc.DataOtrzymania = DateTime.Now;
                            doc.WalutaSymbol = waluta;
                            if (doc.WalutaSymbol != "PLN")
                                doc.PobierzKursWalutyWgParametrow();
                            else
                                doc.WalutaKurs = 1;
                            doc.TerminRealizacji = DateTime.Now;

                            var customer = GetCustomer(taxID, oSub);
                            if (customer == null)
                            {
                                result.Result = false;
                                result.Msg = "Nie znaleziono kontrahenta o numerze NIP:" + taxID;
                            }
                            else
                            {
                                doc.KontrahentId = customer.Identyfikator;
                                doc.OdbiorcaId = customer.Identyfikator;
                                decimal suma = 0;
                                var err = new List<CheckTowar>();
                                var isAdd = false;
                                var wrongProducts = new List<DropShippingOrder>();
                                foreach (var line in lines)
                                {
                                    if (string.IsNullOrEmpty(line.SKU))
                                    {
                                        result.Result = false;
                                        result.Id = 0;
                                        result.Msg = $"Produkt nie może mieć pustego symbolu! Symbol produktu: {line.SKU}.";
                                        break;
                                    }

                                    var produkt = GetItem(line.SKU, string.Empty, oSub);

                                    if (produkt != null)
                                    {
                                        // Same cap as in AddInvoice: for example, 5 ordered with 3
                                        // available puts 3 on both the line and the WZ position.
                                        var mag = GetQty(produkt.Identyfikator, magazyn);
                                        if (mag > 0)
                                        {
                                            if (mag < line.Qty)
                                                line.Qty = mag;
                                            if (line.PurchasePrice == 0)
                                                line.PurchasePrice = produkt.CenaKartotekowa <= 0 ? 0 : produkt.CenaKartotekowa;

                                            isAdd = true;
                                            var pos = doc.Pozycje.Dodaj(produkt.Identyfikator);
                                            pos.VatId = produkt.SprzedazVatId;

                                            pos.IloscJm = line.Qty;
                                            pos.Jm = produkt.SprzedazJm;
                                            if (line.CenyNetto)
                                            {
                                                pos.CenaNettoPrzedRabatem = line.PurchasePrice;
                                                pos.RabatProcent = 0;
                                            }
                                            else
                                            {
                                                pos.CenaBruttoPrzedRabatem = line.PurchasePrice;
                                                pos.RabatProcent = 0;
                                            }
                                            suma += (decimal)pos.WartoscBruttoPrzedRabatem;
                                        }
                                        else
                                            wrongProducts.Add(line);
                                    }
                                    else
                                        wrongProducts.Add(line);
                                }

                                // Removed only after the loop, so the list is not changed while it
                                // is being enumerated. The following PZ then sees only the lines
                                // that went onto this WZ.
                                if (wrongProducts.Count > 0)
                                {
                                    foreach (var w in wrongProducts)
                                    {
                                        lines.Remove(w);
                                    }
                                }

                                doc.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;


                                // With no position left, the WZ is not saved and the result fails
                                // with 'Brak towarów na fakturze.', the same text AddInvoice uses.
                                if (isAdd)
                                {
                                    if (result.Result)
                                        doc.Przelicz();

                                    if (result.Result)
                                    {
                                        doc.Zapisz();
                                        result.Id = doc.Identyfikator;
                                        result.Msg = doc.NumerPelny;
                                        result.OrderNumber = lastNumer;
                                        doc.Zamknij();
                                        result.Result = true;
                                    }
                                }
                                else
                                {
                                    result.Result = false;
                                    result.OrderNumber = lastNumer;
                                    result.Msg = "Brak towarów na fakturze.";
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            result.Result = false;
                            if (ex.Message.Contains("zostało już zrealizowane") && ex.Message.Contains("Dokument FS"))
                            {
                                var messages = ex.Message.Split(' ');
                                int i = 0;
                                foreach (var a in messages)
                                {
                                    if (a.Contains("Dokument") && messages[i + 1] == "FS")
                                    {
                                        result.Msg = messages[i + 2];
                                        InsERT.SuDokument docFs = oSub.SuDokumentyManager.Wczytaj($"FS {result.Msg}");
                                        if (docFs != null)
                                        {
                                            result.Result = true;
                                            result.Id = docFs.Identyfikator;
                                        }
                                        else
                                        {
                                            result.Result = false;
                                            result.Msg = ex.Message;
                                        }
                                    }
                                    i++;
                                }
                            }
                            else if (ex.Message.Contains("0x"))
                            {
                                var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                                var errMsg = Error.GetError(pos);
                                if (string.IsNullOrEmpty(errMsg))
                                    result.Msg = ex.Message;
                                else
                                    result.Msg = errMsg;
                            }
                            else
                                result.Msg = ex.Message;
                            result.StackTrace = ex.StackTrace;
                        }
                        oSub.Zakoncz();
                    }
                    else
                    {
                        result.Result = false;
                        result.Msg = "Brak połączenia ze Sferą Subiekt GT.";
                    }

                }
                catch (Exception ex)
                {
                    result.Result = false;
                    if (ex.Message.Contains("0x"))
                    {
                        var pos = ex.Message.Split(new char[] { ':' })[1].Trim();
                        var errMsg = Error.GetError(pos);
                        if (string.IsNullOrEmpty(errMsg))
                            result.Msg = ex.Message;
                        else
                            result.Msg = errMsg;
                    }
                    else
                        result.Msg = ex.Message;
                    result.StackTrace = ex.StackTrace;
                }

                if (oSub != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(oSub);

                source.SetResult(result);
            });

            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            var dtEnd = DateTime.Now;

            var difff = dtEnd - dtime0;
            var res = source.Task.Result;

            return res;
        }

        /// <summary>
        /// Public entry point for paired documents across two databases. For each group it first
        /// writes a WZ when TypeDoc is 2, or an FS for any other TypeDoc, on the destination side.
        /// Only when that succeeds does it write a PZ or FZ on the source side whose
        /// NumerOryginalny is the first document's number. The first document trims and adjusts the
        /// shared line list, so the second receives only the lines that made it onto the first.
        /// </summary>
        public List<Message> B2BPZ(List<DropShippingOrder> lines, Dane dane)
        {
            var res = new List<Message>();
            try
            {
                // One2One gives one document pair per order, grouped with the same key as AddPZ's
                // one2one branch.
                if (dane.One2One)
                {
                    foreach (var k in lines.GroupBy(a => new { a.OrderNumber, a.ShopId, a.Distributor, a.DistributoraTaxID, a.DistributorId, a.Warehouse, a.SkutekMagazynowy, a.Cennik, a.CenyNetto, a.Waluta }).ToList())
                    {
                        var lns = k.ToList();

                        Message result;
                        if (dane.TypeDoc == 2)
                        {
                            // The destination document is written for the customer found by
                            // dane.SourceTaxID, with internal number 'OrderNumber/Distributor'.
                            result = AddWZ(lns, k.Key.OrderNumber, k.Key.ShopId, $"{k.Key.OrderNumber}/{k.Key.Distributor}", dane.SourceTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta, dane);
                        }
                        else
                        {
                            result = AddInvoice(lns, k.Key.OrderNumber, k.Key.ShopId, $"{k.Key.OrderNumber}/{k.Key.Distributor}", dane.SourceTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta, dane);
                        }


                        // On success, result.Msg holds the saved document's full number, or, in
                        // the branch that recovers an FS document from the error text, that FS
                        // number. The second document is written only in this case.
                        if (result.Result)
                        {
                            Message result2;
                            if (dane.TypeDoc == 2)
                            {
                                // The source-side customer is looked up with
                                // k.Key.DistributoraTaxID as it stands; AddPZ's fallback to
                                // Distributor does not apply here.
                                result2 = AddPZ(lns, k.Key.OrderNumber, k.Key.ShopId, $"{k.Key.OrderNumber}/{k.Key.Distributor}", k.Key.DistributoraTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta, dane, result.Msg);
                            }
                            else
                            {
                                result2 = AddPurchaseInvoice(lns, k.Key.OrderNumber, k.Key.ShopId, $"{k.Key.OrderNumber}/{k.Key.Distributor}", k.Key.DistributoraTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta, dane, result.Msg);
                            }

                            // The second document's Message is added before the first one's, so
                            // each group appears in res in that order. A failed first document
                            // adds only its own Message.
                            res.Add(result2);
                        }
                        res.Add(result);

                    }
                }
                else
                {
                    // Merged mode: the key leaves out OrderNumber and ShopId, so orders that share
                    // the supplier settings get one document pair.
                    foreach (var k in lines.GroupBy(a => new { a.Distributor, a.DistributoraTaxID, a.DistributorId, a.Warehouse, a.SkutekMagazynowy, a.Cennik, a.CenyNetto, a.Waluta }).ToList())
                    {
                        var lns = k.ToList();
                        var productsToUpdate = new List<DropShippingOrder>();

                        // Merges lines with the same SKU into the first such line object, so its
                        // Qty becomes the sum. For example, X 2 and X 3 give one line X 5.
                        foreach (var line in lns)
                        {
                            var prod = productsToUpdate.Where(a => a.SKU == line.SKU).FirstOrDefault();
                            if (prod == null)
                                productsToUpdate.Add(line);
                            else
                                prod.Qty = prod.Qty + line.Qty;
                        }

                        // Distinct order numbers joined with commas, for example 'O1,O2'. The
                        // result is used both as numer and in the internal number 'O1,O2/D1'.
                        var number = string.Join(",", lns.GroupBy(a => a.OrderNumber).Select(a => a.Key).ToList());

                        Message result;
                        if (dane.TypeDoc == 2)
                        {
                            // Merged groups use dane.ShopId for both documents instead of any
                            // line's ShopId.
                            result = AddWZ(productsToUpdate, number, dane.ShopId, $"{number}/{k.Key.Distributor}", dane.SourceTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta, dane);
                        }
                        else
                        {
                            result = AddInvoice(productsToUpdate, number, dane.ShopId, $"{number}/{k.Key.Distributor}", dane.SourceTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta, dane);
                        }


                        if (result.Result)
                        {
                            Message result2;
                            if (dane.TypeDoc == 2)
                            {
                                result2 = AddPZ(productsToUpdate, number, dane.ShopId, $"{number}/{k.Key.Distributor}", k.Key.DistributoraTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta, dane, result.Msg);
                            }
                            else
                            {
                                result2 = AddPurchaseInvoice(productsToUpdate, number, dane.ShopId, $"{number}/{k.Key.Distributor}", k.Key.DistributoraTaxID, k.Key.DistributorId, k.Key.Warehouse, k.Key.CenyNetto, k.Key.Cennik, k.Key.SkutekMagazynowy, k.Key.Waluta, dane, result.Msg);
                            }


                            // Adds one copy of the second document's Message for each distinct
                            // ShopId in the group. OrderNumber is the one set by the document
                            // method, not each shop's own order. For example, lines from shops 1
                            // and 2 add two copies with the same Id.
                            foreach (var g in lns.GroupBy(a => a.ShopId))
                            {
                                res.Add(new Message
                                {
                                    DocumentType = result2.DocumentType,
                                    Id = result2.Id,
                                    Lines = result2.Lines,
                                    Msg = result2.Msg,
                                    OrderNumber = result2.OrderNumber,
                                    Result = result2.Result,
                                    ShopId = g.Key,
                                    StackTrace = result2.StackTrace
                                });
                            }
                        }

                        // The first document's Message is copied per ShopId in the same way,
                        // whether it succeeded or not.
                        foreach (var g in lns.GroupBy(a => a.ShopId))
                        {
                            res.Add(new Message
                            {
                                DocumentType = result.DocumentType,
                                Id = result.Id,
                                Lines = result.Lines,
                                Msg = result.Msg,
                                OrderNumber = result.OrderNumber,
                                Result = result.Result,
                                ShopId = g.Key,
                                StackTrace = result.StackTrace
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the document methods stops the remaining groups and adds
                // one failure Message. Messages already collected are still returned.
                res.Add(new Message { Id = 0, Result = false, Msg = ex.Message, StackTrace = ex.StackTrace });
            }
            return res;
        }
    }
}
