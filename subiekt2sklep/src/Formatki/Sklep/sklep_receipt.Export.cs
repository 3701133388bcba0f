/*
 * Turns shop receipts into ERP sales receipts in two passes that share the results report, the
 * progress counter and the shop status to set. The first pass uses one integrator-database
 * connection with a transaction per receipt. For each receipt it builds an Invoice with lines,
 * warehouse, category, type, printer and print template, taken from settings and mapping tables,
 * and collects it in a list. The second pass opens an ERP connection chosen by program id and, for
 * each built invoice, adds the receipt, commits or rolls back, prints, logs, confirms to the shop
 * and updates queues. A report may then be e-mailed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using valroDex.Connection.Configuration;
using bralaVik.Cryptography;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using lormeVan.Get.Ustawienia;
using lormeVan.Set;
using lormeVan.Set.Faktury;
using lormeVan.Set.Zamowienia;
using emoToolKit.Eksport.Interface.Documents;
using emoToolKit.Helpers;
using emoToolKit.objekty;
using emoToolKit.objekty.ERP;
using subiekt2sklep.Helpers;
using EventLogHelper = bralaVik.Helpers.EventLogHelper;
using subiekt2sklep.model;
using subiekt2sklep.Properties;
using Order = emoToolKit.Eksport.Interface.Documents.Order;
using Invoice = lormeVan.Set.Faktury.Invoice;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms.Design;


namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_receipt : RadForm
    {
        /// <summary>
        /// Returns an ExportResult whose Report holds one row per receipt that the loops reached. A
        /// receipt can get a row from the first pass (excluded or failed there) or from the second
        /// pass (outcome of the ERP call). The worker is polled for cancellation and receives
        /// progress. xViewer decides which receipts are imported. ConnStr is used for ERP-side
        /// reads, and ConnStrEmo for the integrator tables that hold maps, logs and queues.
        /// </summary>
        public static ExportResult export(
           BackgroundWorker worker, EventLogHelper evLog,
           int IdUstawienia, int IdProgramu,
           bralaVik.Rejestry.Helpers.Produkty uProdukty,
           bralaVik.Rejestry.Helpers.SMTP uSMTP,
           List<Order> xInvoice,
           List<sklep_invoice.Viewer> xViewer,
           bralaVik.Rejestry.Helpers.FTP uFTP,
           bralaVik.Rejestry.Helpers.Webserwis uWebserwis,
           bool OneOrder, string ConnStr, string ConnStrEmo, bool IsCheckFileBWS, string wersjaNexo)
        {
            // Bundles the settings object and the shop settings id so the rest of the method reads
            // both through env.
            var env = new
            {
                uProdukty = uProdukty,
                IdUstawienia = IdUstawienia
            };
            // errMsg is overwritten later by ERP failures, so after the run it holds the last
            // failure message, or the connection error if the ERP connection could not be opened.
            var results = new ExportResult()
            {
                errMsg = string.Empty,
                przerwij = false,
                Report = new List<RaportReceipt>()
            };
            // sw times separate stretches for the debug markers 10 and 11. Stopwatch.Start resumes
            // without resetting, so marker 11 includes the time already counted for marker 10.
            var sw = new System.Diagnostics.Stopwatch();
            // sw2 runs from here to the end and feeds the final debug marker 20, so it covers the
            // whole export.
            var sw2 = new System.Diagnostics.Stopwatch();
            sw.Start();
            sw2.Start();

            // zamConf is the source of every mapping table read below (shop statuses, delivery,
            // status and source warehouse maps, and events). The event log is attached so its
            // loaders can report problems.
            var zamConf = new sklep_zam.LoadConfiguration(env.IdUstawienia, ConnStr, ConnStrEmo) { evLog = evLog };

            int PoziomCen = 0;
            int Cenniki = 0;
            // The fixed prefix text is removed and the rest is parsed. If the remainder is "3",
            // PoziomCen becomes 3. If it is not a number, TryParse leaves the value at 0. The same
            // scheme applies to the two price-list settings below.
            int.TryParse(env.uProdukty.PoziomCenowy.Replace("Poz...", string.Empty), out PoziomCen);
            int CennikLEO = 0;
            int.TryParse(env.uProdukty.CennikLEO.Replace("Cennik...", string.Empty), out CennikLEO);
            int.TryParse(env.uProdukty.CennikKontrahenta.Replace("Cennik Kontrahenta...", string.Empty), out Cenniki);



            // Copies the product settings into a DaneInput. Several fields are renamed on the way,
            // for example SklepSymbolProduktu goes to PoCzymSzykacProduktu and SubMagazyn goes to
            // MagazynGlowny.
            lormeVan.Set.Zamowienia.DaneInput dane = new DaneInput()
            {
                PrefixProdukt = env.uProdukty.PrefixProdukt,
                ZestawJezeliNieMa = env.uProdukty.ZestawJezeliNieMa,
                SymbolAutoSubiekt = env.uProdukty.SymbolAutoSubiekt,
                SymbolKosztowDostawy = env.uProdukty.SymbolKosztowDostawy,
                CompanyShopId = env.uProdukty.CompanyShopId,
                PaczkomatAdres = env.uProdukty.PaczkomatAdres,
                ExpAtrybuty = env.uProdukty.ExpAtrybut,
                ExpAtrybutyPola = env.uProdukty.ExpAtrybutPola
            };
            // The attribute separator is kept only when attribute export is switched on. Otherwise
            // it is blanked, so no separator text is carried along.
            dane.SeparatorAtrybutu = env.uProdukty.ExpAtrybut ? env.uProdukty.SeparatorAtrybutu : string.Empty;
            dane.PoCzymSzykacProduktu = env.uProdukty.SklepSymbolProduktu;
            dane.SaveMM = env.uProdukty.MM;
            dane.ZamSklepInternetowy = env.uProdukty.ZamSklepInternetowy;
            dane.MagazynGlowny = env.uProdukty.SubMagazyn;
            dane.Miejsce = env.uProdukty.SubMiejsce;
            dane.Pracownik = env.uProdukty.Pracownik;
            dane.CzyNIPemail = env.uProdukty.KontrahentNIPmail;
            dane.PracownikName = env.uProdukty.PracownikName;
            dane.NowyDetal = env.uProdukty.NowyDetal;
            dane.PustyNipDetal = env.uProdukty.PustyNipDetal;
            dane.NieZaznaczajJakoDetalJesliNIPPusty = env.uProdukty.NieZaznaczajJakoDetalJesliNIPPusty;
            dane.EdytujKontr = env.uProdukty.EdycjaKontr;
            dane.NiedodawajProZam = env.uProdukty.NiedodawajProZam;
            dane.BlokujZamProdukt = env.uProdukty.BlokujZamProdukt;
            dane.PoziomCeny = PoziomCen;
            dane.KategoriaZam = env.uProdukty.ZamKategoria;
            dane.SymbolToId = env.uProdukty.SymbolToId;
            dane.AktualizujTelefon = env.uProdukty.AktualizujTelefon;
            dane.AktualizujTelefonZawszeJakoPodstawowy = env.uProdukty.AktualizujTelefonZawszeJakoPodstawowy;
            dane.TylkoAdresGlowny = env.uProdukty.TylkoAdresGlowny;

            dane.FormaPlatnosci = env.uProdukty.SubPlatnosc;
            dane.GrupaKontrahenta = env.uProdukty.GrupaKontrahenta;
            dane.CzyPrefiks = env.uProdukty.SubPrefix;
            dane.SubPrefiksNazwa = env.uProdukty.SubPrefixNazwa;
            dane.WykluczeniaSkladnikow = env.uProdukty.WykluczeniaSkladnikow;

            dane.MiejsceMM = env.uProdukty.SubMiejsce;
            dane.CzyBrutto = env.uProdukty.SubZamBrutto;
            dane.KurszSubiekta = env.uProdukty.KursSubiekt;
            dane.PlatnoscKontrahenta = env.uProdukty.KontrahentPlatnosc;
            dane.ReservationType = env.uProdukty.ReservationType;
            dane.CzyAtrybutMagazyn = env.uProdukty.ExpAtrybutMagazyn;
            dane.PolePlatnosci = env.uProdukty.PolePlatnosc;
            dane.RozbijKomplet = env.uProdukty.RozbijSkladniki;
            dane.SzukajPoEAN = env.uProdukty.szukajPoKodzieEAN;
            dane.CzyJednostkaSubiekta = env.uProdukty.JMzSubiekt;
            dane.RabatUst = env.uProdukty.SubRabatKlienta;
            dane.StatusZam = env.uProdukty.StatusPrzyjecia;
            dane.CzyRabatLEO = env.uProdukty.RabatyLEO;
            dane.CennikLEO = CennikLEO;
            dane.PodmienMagazyn = env.uProdukty.PodmienMagazyn;
            dane.VATzSubiektGT = env.uProdukty.VATzSubiekt;
            dane.ZamUpdate = env.uProdukty.ZamUpdate;
            dane.PoziomKontrahenta = env.uProdukty.KontrahentPoziom;
            dane.ZamZaliczka = env.uProdukty.ZamZaliczka;

            // This flag and the two fixed values further down (EmoBaza and PolePlatnosc) are
            // hard-set here rather than read from the settings object.
            dane.CzyNIPUE = false;

            dane.IdProgramu = IdProgramu;
            dane.IdUstawienia = env.IdUstawienia;
            dane.EmoBaza = "Emo_Bazy";
            dane.PolePlatnosc = false;
            dane.ZamBezPlatnosci = env.uProdukty.ZamBezPlatnosci;
            dane.UslugaJednorazowaJezeliNieMa = env.uProdukty.UslugaJednorazowaJezeliNieMa;
            dane.JednorazowaSymboldoOpisu = env.uProdukty.JednorazowaSymboldoOpisu;
            dane.Dieta = env.uProdukty.Dieta;

            dane.KontrahentJednorazowy = env.uProdukty.KontrahentJednorazowy;
            dane.KontrahentFirmaImieNazwisko = env.uProdukty.KontrahentFirmaImieNazwisko;

            dane.ebayNick = env.uProdukty.ebayNick;
            dane.ebayPochodzenie = env.uProdukty.ebayPochodzenie;

            dane.CennikKontrahenta = Cenniki;
            dane.DostawcaOdbiorca = env.uProdukty.DostawcaOdbiorca;

            dane.ExceededSymbol = env.uProdukty.ExceededSymbol;
            dane.Oddzial = env.uProdukty.SubOddzial;
            dane.TranslacjaJednostkiMiar = env.uProdukty.TranslacjaJednostekMiar;

            dane.GroupOrders = env.uProdukty.PodmienMagazyn;
            dane.MontazKompletow = env.uProdukty.MontazKompletow;
            dane.MontazKompletowPodKonfig = env.uProdukty.MontazKompletowPodKonfig;

            dane.RozbijZamNaPodstawieZaawansRotacji = env.uProdukty.RozbijZamNaPodstawieZaawansRotacji;

            // Progress counter passed to worker.ReportProgress. It is reset to 1 before the second
            // pass and grows by one for each invoice handled there.
            int max = 1;
            // When the shop-receipt setting is on, the second pass sends SpecialPrinter as the
            // print name instead of the printer stored on each invoice.
            bool justprintprefix = env.uProdukty.IsSendShopReceipt;

            // These lookups are loaded once, before any receipt is handled, and are reused for all
            // receipts. Changes to the mapping tables made during a run are not seen until the
            // next call.
            var mapStatus = zamConf.GetMapaStatus();
            List<Delivery> deliveries = GetDeliveries(env.IdUstawienia, ConnStrEmo);
            List<MapWarehouseViewModel> maps = zamConf.GetDeliveryWarehouseMap();
            var statuses = zamConf.GetStatusWarehouseMap();
            var sources = zamConf.GetSourceWarehouseMap();
            var ustawienia = lormeVan.Get.Fabryka.GetUstawienia(IdProgramu, ConnStr, ConnStrEmo);
            // The shop settings id is put on the settings object before the fiscal devices are
            // loaded. The device list is later searched by the ReceiptUrzadzenieFiskalne id when
            // log text is written.
            ustawienia.IdUstawienia=env.IdUstawienia;
            var urzadzenieFiskalne = ustawienia.LadowanieUrzadzenFiskalnych();


            // Event definitions let the failure branch of the second pass turn an ERP EventID into
            // a shop status change.
            var fiscalActions = zamConf.GetEvents();
            List<ERPPayment> erpPayment = new List<ERPPayment>();
            // Only program id 1 reads payment forms through the stored procedure. For any other
            // program erpPayment stays an empty list and is still passed to each Invoice as
            // CurrentPaymens.
            if (IdProgramu == 1)
            {
                using (var context = new ralrotro(ConnStr))
                {
                    // A CommandTimeout of 0 lets the procedure run without a time limit. If it
                    // throws, the error is logged only when evLog is set, and the payment list
                    // stays empty rather than stopping the export.
                    context.Database.CommandTimeout = 0;
                    try
                    {
                        string cmdtxt = "exec spShopRetPayment @showInInvoice";
                        erpPayment = context.Database.SqlQuery<ERPPayment>(cmdtxt, new SqlParameter("@showInInvoice", true)).ToList();
                    }
                    catch (Exception exc)
                    {
                        if (evLog != null)
                        {
                            evLog.WriteEntry($"spShopRetPayment exc: {exc.Message}", EventLogEntryType.Error);
                        }
                    }
                }
            }

            // The print templates, the receipt document map (document kind 2) and the receipt
            // sources are fetched once. They are filtered per receipt inside the loop.
            var wzorceWydruku = sklep_invoice.GetWzorceWydrukow(env.IdUstawienia, ConnStrEmo);
            var docMap = sklep_invoice.GetDocumentMap(env.IdUstawienia, 2, env.uProdukty.ReceiptInERPOrder, ConnStrEmo);
            int receiptChangeStatus = env.uProdukty.ReceiptChangeStatus;

            var receiptSources = sklep_invoice.GetSources(env.IdUstawienia, ConnStrEmo);
            // Holds the invoices that the first pass builds successfully. The second pass works
            // only through this list, so a receipt that failed or was excluded here never reaches
            // the ERP.
            var iInvoice = new List<Invoice>();

            bool CzyCheckFileBWS = IsCheckFileBWS;
            // A single connection serves the whole first pass. Each receipt opens its own
            // transaction on it, so a failure undoes only that receipt's reads and writes.
            using (var conn = new SqlConnection(ConnStrEmo))
            {
                conn.Open();
                using (var context = new ralrotro(ConnStrEmo))
                {

                    // The first pass walks the shop receipts in the order given. It matches each
                    // one to its viewer row by receipt_id.
                    foreach (var zDok in xInvoice)
                    {

                        var viewer = xViewer.Where(a => a.Id == zDok.receipt_id).FirstOrDefault();
                        // A receipt with no viewer row, or one whose Import flag is off, skips to
                        // the else branch. That branch adds a report row with Error false.
                        if (viewer != null && viewer.Import)
                        {

                            // Cancellation is checked only for imported receipts. Breaking here
                            // leaves the remaining receipts without any report row, but the second
                            // pass still runs for the invoices already built.
                            if (worker.CancellationPending)
                                break;

                            // The transaction is committed only after the invoice is added to
                            // iInvoice. On an exception it is rolled back. On the branch for a
                            // type above 2 it is neither committed nor rolled back, and disposing
                            // an uncommitted SqlTransaction rolls it back.
                            using (var transaction = conn.BeginTransaction())
                            {
                                try
                                {
                                    // Both the end status and the shared receiptChangeStatus are
                                    // reset to the setting for each receipt. Without this, a
                                    // document-map override from the previous receipt would carry
                                    // over.
                                    int prCh = env.uProdukty.ReceiptChangeStatus;
                                    receiptChangeStatus = env.uProdukty.ReceiptChangeStatus;
                                    // Reads the order notes and custom fields inside this
                                    // transaction. The result supplies the invoice Message and
                                    // PolaWlasne, and for program 1 also the serial-number field
                                    // handled below.
                                    var uwagiDokumentu = sklep_invoice.Uwagi(zDok.OrderEmo, conn, transaction, env.IdUstawienia,false, true, env.uProdukty.KontrahentFirmaImieNazwisko, null, env.uProdukty.UwagiWithoutNewLine);
                                    //jesli jest preferowana waluta z zamówienia
                                    string currency = "PLN";
                                    // The currency defaults to PLN. With ReceiptCurrencyFromOrder
                                    // on and an order currency of "EUR", the receipt uses EUR. An
                                    // empty or missing order currency keeps PLN. The second pass
                                    // writes fiscal-device log entries only for PLN.
                                    if (env.uProdukty.ReceiptCurrencyFromOrder)
                                    {
                                        if (!string.IsNullOrEmpty(zDok.OrderEmo?.Waluta))
                                        {
                                            currency = zDok.OrderEmo.Waluta;
                                        }
                                    }

                                    // The payment id is resolved from the shop payment name, the
                                    // currency and the delivery text. It selects the print
                                    // template later. zDok.OrderEmo is read here without a null
                                    // check, so a receipt without an order ends in the catch block
                                    // and gets an error row.
                                    int idmetodaplatnosci = sklep_invoice.GetPaymentId(conn, transaction, env.IdUstawienia, zDok.payment_method, currency, zDok.OrderEmo.Dok_DostawaTekst, 3);

                                    string zamUpdate = string.Empty;

                                    // For program 1, the custom field named "IntegratorSerialNo."
                                    // is removed from the list so it is not written as a custom
                                    // field. Its value is kept in zamUpdate and is consumed word
                                    // by word as serial numbers for the lines.
                                    if (IdProgramu == 1 && uwagiDokumentu.UwagiPoleWlasne.Count > 0 && IdProgramu == 1)
                                    {
                                        var selected = uwagiDokumentu.UwagiPoleWlasne.Where(a => a.Pole == "IntegratorSerialNo.").FirstOrDefault();
                                        if (selected != null)
                                        {
                                            zamUpdate = selected.Wartosc;
                                            uwagiDokumentu.UwagiPoleWlasne.Remove(selected);
                                        }


                                    }
                                    // The receipt source is matched by the order's source name. A
                                    // positive source_CategoryRep replaces the default receipt
                                    // category, and the document map can replace it again below.
                                    var source = receiptSources.Where(a => a.source_Name == zDok.OrderEmo.ZrodloDokumentu).FirstOrDefault();

                                    var category = env.uProdukty.ReceiptCategory;
                                    if (source != null)
                                    {
                                        if (source.source_CategoryRep != null)
                                        {
                                            if (source.source_CategoryRep > 0)
                                                category = (int)source.source_CategoryRep;
                                        }
                                    }
                                    // Zero in these three means the document map gave no value.
                                    // typeDoc 0 falls back to the ReceiptType setting, and
                                    // idmagazyn 0 leaves the warehouse from the warehouse maps in
                                    // place.
                                    int typeDoc = 0;
                                    int idmagazyn = 0;
                                    int rodzajksef = 0;

                                    if (docMap.Count > 0)
                                    {


                                        // Picks the key for the document map. With
                                        // InvoiceInERPOrder on, the flag id is used, or -1 when it
                                        // is not positive. Otherwise the order status is used, or
                                        // -1 when there is no order. A FlagID of 0 therefore
                                        // matches only a map row whose docm_State is -1.
                                        var status = 0;
                                        if (env.uProdukty.InvoiceInERPOrder)
                                        {
                                            status = zDok.FlagID > 0 ? zDok.FlagID : -1;
                                        }
                                        else
                                        {
                                            status = zDok.OrderEmo?.Status ?? -1;
                                        }
                                        // Only the first row with the matching state is used, and
                                        // its values apply only when docm_TypeDoc is positive.
                                        // Each positive field then overrides the KSeF kind,
                                        // category, source warehouse and end status. The document
                                        // type is taken as it is.
                                        var map = docMap.Where(a => a.docm_State == status).FirstOrDefault();
                                        if (map != null)
                                        {
                                            if (map.docm_TypeDoc > 0)
                                            {
                                                rodzajksef = map.docm_KSEF;
                                                if (map.docm_Category > 0)
                                                {
                                                    category = map.docm_Category;
                                                }

                                                if (map.docm_WarehouseSource > 0)
                                                {
                                                    idmagazyn = map.docm_WarehouseSource;
                                                }
                                                typeDoc = (int)map.docm_TypeDoc;
                                                if (map.docm_Status != null)
                                                {
                                                    if (map.docm_Status > 0)
                                                    {
                                                        prCh = (int)map.docm_Status;
                                                        receiptChangeStatus = (int)map.docm_Status;
                                                    }
                                                }


                                            }
                                        }
                                    }
                                    // The warehouse is first derived from the delivery name, order
                                    // status and source using the three maps. A positive map
                                    // warehouse from the document map replaces it. If both are 0,
                                    // the ReceiptWarehouse setting is used when the Invoice is
                                    // filled.
                                    int id = sklep_zam.GetWarehouseID(new sklep_zam.SetWarehouse()
                                    {
                                        DeliveryName = zDok.OrderEmo.Dok_DostawaTekst,
                                        State = zDok.OrderEmo.Status,
                                        MapDelivery = maps,
                                        MapStatus = statuses,
                                        Source = zDok.OrderEmo != null ? zDok.OrderEmo.ZrodloDokumentu : string.Empty,
                                        SourceId = zDok.OrderEmo != null ? zDok.OrderEmo.ZrodloDokumentuId : string.Empty,
                                        MapSource = sources
                                    });

                                    if (idmagazyn > 0)
                                    {
                                        id = idmagazyn;
                                    }

                                    // A mapped document type above 2 cannot be built. The receipt
                                    // gets an error row with the shop data serialized and is not
                                    // added to iInvoice, so the second pass never sees it.
                                    if (typeDoc != 0 && typeDoc > 2)
                                    {
                                        results.Report.Add(new RaportReceipt() { OrderId = zDok.order_id, Error = true, Faktura = string.Empty, Sklep = zDok.receipt_full_nr, Id = 0, Klient = zDok.invoice_fullname, Komunikat = "Nie możliwe utworzenie dokumentu, brak zdefiniowanego dokumentu!", Drukarka = false, Potwierdzenie = false, Shop = ConversionHelper.JsonSerializator.SerializeObject(zDok), ERP = null });
                                    }
                                    else
                                    {
                                        // The anonymous wrapper only holds the Invoice. The type
                                        // and warehouse fallbacks are resolved here, prices are
                                        // marked as gross (CenyNetto false), and both customer and
                                        // line data come from the shop receipt and its order.
                                        var dok = new
                                        {
                                            Invoice = new Invoice()
                                            {
                                                RodzajFakturyKsef = rodzajksef,
                                                EmoShopGUID = zDok.OrderEmo.GUID,
                                                EmoShopID = zDok.OrderEmo.Id,
                                                EmoShopNumer = zDok.OrderEmo.Numer,
                                                evLog = evLog,
                                                ErrorLogCmd = env.uProdukty.ErrorLogCmd,
                                                OrderID = (int)zDok.order_id,
                                                InvoiceId = (int)zDok.receipt_id,
                                                IsAdditionalType = 0,
                                                BlockDocumentsiIfProductNotExist = env.uProdukty.NiedodawajProZam,
                                                CurrentPaymens = erpPayment,
                                                FiscalDevice = env.uProdukty.ReceiptUrzadzenieFiskalne,
                                                PriceId = env.uProdukty.ReceiptPriceId,
                                                EndState = prCh,
                                                ErpId = zDok.ErpId,
                                                Message = uwagiDokumentu.Uwagi,
                                                ReceiptType = typeDoc > 0 ? typeDoc : env.uProdukty.ReceiptType,
                                                Payment = zDok.payment_method,
                                                PaymentId = idmetodaplatnosci,
                                                DefaultPayment = env.uProdukty.ReceiptDefaultPayment,
                                                Category = category,
                                                Country = zDok.invoice_country,
                                                CenyNetto = false,
                                                Currency = currency,
                                                TAXID = zDok.nip,
                                                Magazyn = id > 0 ? id : env.uProdukty.ReceiptWarehouse,
                                                Oddzial = env.uProdukty.ReceiptDepartament,
                                                SkutekMagazynowy = env.uProdukty.ReceiptPostponeEffect,
                                                Numer = zDok.receipt_full_nr,
                                                Customer = new Customer()
                                                {
                                                    Address = zDok.invoice_address,
                                                    City = zDok.invoice_city,
                                                    CompanyName = zDok.invoice_company,
                                                    Country = zDok.invoice_country,
                                                    FullName = zDok.invoice_fullname,
                                                    Id = (int)zDok.receipt_id,
                                                    PostalCode = zDok.invoice_postcode,
                                                    TAXID = zDok.invoice_nip,
                                                    Phone = zDok.OrderEmo.F_Telefon,
                                                    Email = zDok.OrderEmo.F_Mail,
                                                },
                                                Lines = new List<Lines>(),
                                                PolaWlasne = uwagiDokumentu.UwagiPoleWlasne
                                            }
                                        };
                                        // One invoice line is created per shop product, in product
                                        // order. The order matters because serial numbers are
                                        // handed out in sequence.
                                        foreach (var l in zDok.products)
                                        {
                                            bool CzyUsluga = false;
                                            // A line with an empty SKU, or the SKU "usługa" in any
                                            // letter case, is treated as a possible service. If
                                            // the order's delivery method has a SKU, that SKU
                                            // replaces the line's SKU. Otherwise
                                            // sklep_invoice.CzyUsluga decides from the original
                                            // SKU.
                                            if (string.IsNullOrEmpty(l.sku) || l.sku.ToLower() == "usługa")
                                            {
                                                //dodajemy usługę
                                                var delivery = deliveries.Where(a => a.delivery_Id == zDok.OrderEmo.Dok_DostawaId).FirstOrDefault();
                                                if (delivery != null && !string.IsNullOrEmpty(delivery.delivery_SKU))
                                                {
                                                    CzyUsluga = true;
                                                    l.sku = delivery.delivery_SKU;
                                                }
                                                else
                                                {
                                                    if (sklep_invoice.CzyUsluga(l.sku))
                                                    {
                                                        CzyUsluga = true;
                                                    }
                                                }
                                            }
                                            string SerialNumber = string.Empty;
                                            // Serial numbers go only to non-service lines. With
                                            // zamUpdate "A1 B2", the first such line gets A1 and
                                            // zamUpdate becomes "B2", the second gets B2, and any
                                            // further line gets an empty serial. Replace removes
                                            // every occurrence of the taken text, not only the
                                            // leading word.
                                            if (!string.IsNullOrEmpty(zamUpdate) && !CzyUsluga)
                                            {
                                                var zams = zamUpdate.Split(new char[] { ' ' });
                                                if (zams.Length != 0)
                                                {
                                                    SerialNumber = zams[0];
                                                    zamUpdate = zamUpdate.Replace(SerialNumber, string.Empty).Trim();
                                                }
                                            }


                                            // A missing VAT rate becomes 0 through
                                            // GetValueOrDefault, and an empty unit becomes "szt.".
                                            dok.Invoice.Lines.Add(new Lines()
                                            {
                                                SerialNumber = SerialNumber,
                                                EAN = l.ean,
                                                Gross = l.price_brutto,
                                                Name = l.name,
                                                Qty = l.quantity,
                                                VAT = l.tax_rate.GetValueOrDefault(),
                                                Unit = !string.IsNullOrEmpty(l.unit) ? l.unit : "szt.",
                                                SKU = l.sku,
                                                IsService = CzyUsluga//czy jest ustawiona jako usługa?
                                            });
                                        }
                                        // Receipt type 1 selects print templates of document type
                                        // 212, and any other type selects 210. GetWzorce then
                                        // narrows those templates by the payment id.
                                        int typWzorca = dok.Invoice.ReceiptType == 1 ? 212 : 210;
                                        var wzDok = sklep_invoice.GetWzorce(wzorceWydruku.Where(a => a.TypDokumentu == typWzorca).ToList(), idmetodaplatnosci);

                                        // For the two webservice types named in the condition,
                                        // PrinterName is replaced with SpecialPrinter. The second
                                        // pass then skips the PDF printout for those invoices.
                                        var printer = env.uProdukty.ReceiptPrinter;
                                        if (uWebserwis.typWebserwisu.ToLower() == "prendus2s" || uWebserwis.typWebserwisu.ToLower() == "prestashop")
                                        {
                                            printer = SpecialPrinter;
                                        }

                                        // ReceiptPrinter keeps the setting as it is, while
                                        // PrinterName carries the possibly replaced printer. The
                                        // second pass reads PrinterName.
                                        dok.Invoice.ReceiptPrinter = env.uProdukty.ReceiptPrinter;
                                        dok.Invoice.TimeReceipt = env.uProdukty.TimeReceipt;
                                        // A ReceiptType taken from the document map is kept;
                                        // otherwise the default setting is used.
                                        dok.Invoice.ReceiptType = typeDoc > 0 ? typeDoc : env.uProdukty.ReceiptType;
                                        dok.Invoice.PrinterName = printer;
                                        dok.Invoice.Wzorce = wzDok;


                                        // Adding the invoice to iInvoice before committing means a
                                        // commit failure goes to the catch block while the invoice
                                        // is already queued for the second pass.
                                        iInvoice.Add(dok.Invoice);
                                        transaction.Commit();
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // After the rollback, the error row carries the message and
                                    // stack trace plus the serialized shop receipt. The loop then
                                    // goes on with the next receipt.
                                    transaction.Rollback();

                                    results.Report.Add(new RaportReceipt() { Id = 0, OrderId = zDok.order_id, Potwierdzenie = false, Drukarka = false, ERP = string.Empty, Faktura = string.Empty, Sklep = zDok.receipt_full_nr, Klient = zDok.invoice_fullname, Error = true, Komunikat = string.Format("Error: {0}{1} StackTrace: {2}", ex.Message, System.Environment.NewLine, ex.StackTrace), Shop = ConversionHelper.JsonSerializator.SerializeObject(zDok) });
                                    if (evLog != null)
                                        evLog.WriteEntry($"{zDok.receipt_full_nr} error: {ex.Message}", EventLogEntryType.Error);
                                }
                            }
                        }//Import
                        else
                        {
                            // Excluded receipts are reported with Error false, so a report limited
                            // to errors leaves them out.
                            results.Report.Add(new RaportReceipt() { Id = 0, OrderId = zDok.order_id, Potwierdzenie = false, Drukarka = false, ERP = string.Empty, Faktura = string.Empty, Sklep = zDok.receipt_full_nr, Klient = zDok.invoice_fullname, Error = false, Komunikat = $"Wykluczony eksport: {zDok.receipt_full_nr}", Shop = ConversionHelper.JsonSerializator.SerializeObject(zDok) });
                        }
                    }
                }
                conn.Close();
           }

            // The progress counter is reset for the second pass, which reports one step per
            // invoice.
            max = 1;

            // The program id is changed only after the first pass, so only the ERP factory calls
            // below see id 6. The payment and serial-number branches above keep the caller's id.
            if (new DbConfigParameters().IsNavireo)
            {
                IdProgramu = 6;
            }

            sw.Stop();
            // evLog is used without a null check in these debug markers. Markers are written only
            // when ErrorLogCmd is on.
            if (env.uProdukty.ErrorLogCmd)
            {
                evLog.WriteEntry($"\n\r10 {string.Format("{0:HH:mm:ss}", sw.Elapsed.TotalSeconds)}", bralaVik.Helpers.New.EventType.eventDebug);
            }


            // sw resumes, so marker 11 includes the first-pass time plus the time spent opening
            // the ERP connection.
            sw.Start();
            // zamOut supplies the extNr and lines that the failure branch sends in its event
            // status message.
            DaneOut zamOut = new DaneOut();
            // One invoice object from the factory is reused for all receipts. Its connection,
            // transaction, input data and connection info are reassigned at the start of each
            // iteration.
            var invoice = Fabryka.GetInvoice(IdProgramu);
            using (lormeVan.Set.Connection.iConnection connection = Fabryka.GetConn(IdProgramu))
            {

                // When OnlyOneConnection is on, a new GUID is passed to the connection. Otherwise
                // the GUID is empty.
                connection.Dane = new lormeVan.Set.Connection.Wejcie()
                {
                    AppConfig = new DbConfigParameters(),
                    DefaultConfig = new DbConfigParametersDefault(),
                    IdUstawienia = env.IdUstawienia,
                    GUID = (env.uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty)
                };
                connection.Dane.UrlAPI = Form1.GetURL(Form1.GetERPDatabase(), Form1.GetConnStr(Form1.ralrotroBD, 10), env.uProdukty.ErrorLogCmd, evLog, env.IdUstawienia, env.uProdukty, wersjaNexo);

                // If Open fails, no receipt reaches the ERP. The else branch reports every
                // imported receipt with the connection error and, with BWS checking on, queues it
                // again.
                if (connection.Open((object)null))
                {

                    sw.Stop();
                    if (env.uProdukty.ErrorLogCmd)
                    {
                        evLog.WriteEntry($"\n\r11 {string.Format("{0:HH:mm:ss}", sw.Elapsed.TotalSeconds)}", EventType.eventDebug);
                    }

                    // This context writes the wyslane log rows, the export flags, the Documents
                    // rows and the Documents_Processing cleanup for the whole second pass.
                    using (var context = new ralrotro(ConnStrEmo))
                    {
                        foreach (var zDok in iInvoice)
                        {
                            bool isError = false;
                            int fclID = 0;

                            // The built invoice is matched back to its viewer row by InvoiceId,
                            // which was filled from receipt_id. A row switched to not imported
                            // after the first pass is excluded here.
                            var viewer = xViewer.FirstOrDefault(a => a.Id == zDok.InvoiceId);
                            receiptChangeStatus = env.uProdukty.ReceiptChangeStatus;
                            if (viewer != null && viewer.Import)
                            {
                                // Breaking on cancellation skips the BWS queue handling, the
                                // Documents_Processing cleanup and the progress report for this
                                // and all later invoices.
                                if (worker.CancellationPending)
                                    break;
                                try
                                {
                                    // One ERP transaction per receipt. The connection, transaction
                                    // and API URL are copied onto invoice after BeginTransaction,
                                    // so the invoice uses the values current for this receipt.
                                    connection.BeginTransaction();
                                    invoice.UrlAPI = connection.Dane.UrlAPI;
                                    invoice.Conn = connection.Dane.Conn;
                                    invoice.Trans = connection.Dane.Trans;
                                    invoice.Dane = new lormeVan.Set.Connection.Wejcie()
                                    {
                                        AppConfig = new DbConfigParameters(),
                                        DefaultConfig = new DbConfigParametersDefault(),
                                        IdUstawienia = env.IdUstawienia,
                                        evLog = evLog,
                                        ErrorLogCmd = env.uProdukty.ErrorLogCmd
                                    };

                                    // The ERP login values are stored encrypted in the application
                                    // config and decrypted with CryptoDES. A non-empty
                                    // SecondDatabaseName is used instead of DatabaseName.
                                    var connectionString = new DbConfigParameters();
                                    invoice.ConnectionInfo = new ConnectionInfo()
                                    {
                                        AppPassword = CryptoDES.Decrypt(connectionString.AppPassword),
                                        AppUserName = CryptoDES.Decrypt(connectionString.AppUserName),
                                        DatabaseName = !string.IsNullOrEmpty(connectionString.SecondDatabaseName) ? connectionString.SecondDatabaseName : connectionString.DatabaseName,
                                        IsWindowsAuthentication = connectionString.IsWindowsAuthentication,
                                        Password = CryptoDES.Decrypt(connectionString.Password),
                                        Server = connectionString.Server,
                                        UserName = CryptoDES.Decrypt(connectionString.UserName),
                                        Przekazano = true
                                    };

                                    // The AddReceipt result drives the rest of this iteration.
                                    // Result selects success or failure, Id is the ERP document
                                    // id, Msg its number or error text, OrderERP the related ERP
                                    // order id, and EventID a fiscal event.
                                    var result = invoice.AddReceipt(zDok);
                                    lormeVan.Set.Faktury.Message dic = null;
                                    bool sendOrderMsg = false;
                                    if (result.Result)
                                    {
                                        // A positive EndState on the invoice becomes the status
                                        // sent to the shop. It may come from the document map or
                                        // from the ReceiptChangeStatus setting.
                                        if (zDok.EndState != null)
                                        {
                                            if (zDok.EndState > 0)
                                            {
                                                receiptChangeStatus = (int)zDok.EndState;
                                            }
                                        }


                                        // The ERP transaction is committed before printing and
                                        // logging. A later print, confirmation or logging
                                        // exception leads to the catch block and an error row, but
                                        // the receipt already exists in the ERP.
                                        connection.Commit();

                                        // A ReceiptConverted log entry is written only when the
                                        // ERP reports a related order id. The same test gates the
                                        // print log and the shop confirmation below.
                                        if (result.OrderERP > 0)
                                        {


                                            context.SingleInsert(new subiekt2sklep.model.wyslane()
                                            {
                                                log_Data = DateTime.Now,
                                                log_Dokument = result.OrderERP,
                                                log_Sklep = env.IdUstawienia,
                                                log_Typ = (int)(TypEventStatus.ReceiptConverted),
                                                log_ShopStatus = null,
                                                log_Msg = $"Wystawiono dokument sprzedaży: {result.Msg}"
                                            });
                                        }

                                        // The fiscal print is requested for the new ERP document.
                                        // The result, dic, is read below without a null check for
                                        // its ContentFile, Msg and Result.
                                        dic = invoice.PrintReceipt(new lormeVan.Set.Faktury.ReceiptPrintInput()
                                        {
                                            DokId = result.Id,
                                            Printer = env.uProdukty.ReceiptUrzadzenieFiskalne,
                                            Time = env.uProdukty.TimeReceipt,
                                            PrintName = justprintprefix ? SpecialPrinter : zDok.PrinterName,
                                            ReceiptType = env.uProdukty.ReceiptType,
                                            WybranyWzorzec = zDok.Wzorce
                                        });
                                        // A PDF copy is sent to a Windows printer only when a
                                        // printer name is set, that name is neither SpecialPrinter
                                        // nor "Operator", and the print returned file content.
                                        if (!string.IsNullOrEmpty(zDok.PrinterName) && zDok.PrinterName != SpecialPrinter && dic.ContentFile != null && zDok.PrinterName != "Operator")
                                        {
                                            if (env.uProdukty.ErrorLogCmd)
                                            {
                                                evLog.WriteEntry($"\n\r12 print {zDok.PrinterName}", EventType.eventDebug);
                                            }

                                            emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(dic.ContentFile, zDok.PrinterName, evLog);

                                            if (env.uProdukty.ErrorLogCmd)
                                            {
                                                evLog.WriteEntry($"\n\r13 print {zDok.PrinterName}", EventType.eventDebug);
                                            }

                                        }

                                        string msgcmd = string.Empty;
                                        //zapisujemy log o utworzeniu dokumentu
                                        if (result.OrderERP > 0)
                                        {
                                            // A fiscal-device log entry is written only when a
                                            // device id is configured, the currency is PLN and the
                                            // country is PL (in any letter case). In all other
                                            // cases a plain printed entry with the ERP number is
                                            // logged.
                                            if (env.uProdukty.ReceiptUrzadzenieFiskalne > 0 && zDok.Currency == "PLN" && zDok.Country != null && zDok.Country.ToUpper() == "PL")
                                            {
                                                var device = urzadzenieFiskalne.Where(a => a.Id == env.uProdukty.ReceiptUrzadzenieFiskalne).FirstOrDefault();
                                                int type = 0;
                                                // Any print message other than "OK" (in any letter
                                                // case) is logged as a printer error. When type
                                                // equals 28, the log text leaves out the error
                                                // suffix.
                                                if (dic.Msg.ToUpper() != "OK")
                                                {

                                                    evLog.WriteEntry($"Dla dokumentu: {zDok.Numer} zarejestowano błąd: {dic.Msg}", EventLogEntryType.Error);
                                                    type = (int)TypEventStatus.OrderPrinterError;
                                                }
                                                else
                                                {
                                                    type = (int)TypEventStatus.OrderPrinter;
                                                }
                                                // The device name is used when the configured id is
                                                // found among the loaded devices. Otherwise the raw
                                                // id is written.
                                                if (device != null)
                                                {
                                                    msgcmd = $"Dla zamówienia Nr {result.Msg} wygenerowano wydruk: {device.Name}{(type == 28 ? string.Empty : ",\n\r błąd: " + dic.Msg)}";
                                                }
                                                else
                                                {
                                                    msgcmd = $"Dla zamówienia Nr {result.Msg} wygenerowano wydruk: {env.uProdukty.ReceiptUrzadzenieFiskalne}{(type == 28 ? string.Empty : ", \n\rbłąd: " + dic.Msg)}";
                                                }

                                                context.SingleInsert(new subiekt2sklep.model.wyslane()
                                                {
                                                    log_Data = DateTime.Now,
                                                    log_Dokument = result.OrderERP,
                                                    log_Sklep = env.IdUstawienia,
                                                    log_Typ = type,
                                                    log_ShopStatus = null,
                                                    log_Msg = msgcmd
                                                });
                                            }
                                            else
                                            {
                                                context.SingleInsert(new subiekt2sklep.model.wyslane()
                                                {
                                                    log_Data = DateTime.Now,
                                                    log_Dokument = result.OrderERP,
                                                    log_Sklep = env.IdUstawienia,
                                                    log_Typ = (int)TypEventStatus.OrderPrinter,
                                                    log_ShopStatus = null,
                                                    log_Msg = $"Wydrukowano wydruk: {result.Msg}"
                                                });
                                            }

                                            // The receipt is confirmed to the shop only when
                                            // receipts are not kept in ERP order mode. OrderStatus
                                            // is 0 when the ERP id is 0. sum adds the gross value
                                            // of each line without multiplying by quantity, so
                                            // lines of 10 and 5 give 15 whatever their quantities.
                                            if (!env.uProdukty.ReceiptInERPOrder)
                                            {
                                                emoToolKit.Eksport.Interface.Documents.InputReceipt inputReceipt = new emoToolKit.Eksport.Interface.Documents.InputReceipt()
                                                {
                                                    ChangeField2 = env.uProdukty.ReceiptChangeField2,
                                                    date = DateTime.Now,
                                                    printer_error = !dic.Result,
                                                    receipt_id = zDok.InvoiceId,
                                                    receipt_nr = result.Msg,
                                                    OrderStatus = result.Id == 0 ? 0 : receiptChangeStatus,
                                                    document_name = "Paragon",
                                                    ErpID = result.Id,
                                                    ErpNumber = result.Msg,
                                                    order_id = (long)zDok.OrderID.GetValueOrDefault(),
                                                    order_number = zDok.Numer,
                                                    ContentFile = dic.ContentFile,
                                                    sum = zDok.Lines.Sum(a => a.Gross)
                                                };
                                                // The FTP settings are copied into the toolkit's
                                                // input type, with Pasive mapped to Passive. The
                                                // boolean result decides whether the receipt is
                                                // marked as sent below.
                                                sendOrderMsg = makeOrderMsg(inputReceipt, env.IdUstawienia, ConnStrEmo, uWebserwis, env.uProdukty, new emoToolKit.Eksport.Interface.inputFTP() { Host = uFTP.Host, Pwd = uFTP.Pwd, User = uFTP.User, Type = uFTP.Type, Port = uFTP.Port, Passive = uFTP.Pasive });
                                            }

                                        }

                                        // The status name for the log text is looked up by shop
                                        // status id. With receiptChangeStatus 0, no lookup happens
                                        // and the text shows "Nieokreślony".
                                        statusy status = null;
                                        if (receiptChangeStatus > 0)
                                        {
                                            status = mapStatus.Where(a => a.st_SklepId == receiptChangeStatus).FirstOrDefault();
                                        }
                                        string info = string.Empty;
                                        if (status != null)
                                        {
                                            info = $"Wystawiono dokument sprzedaży: {status.st_Nazwa}";

                                        }
                                        else
                                        {
                                            info = $"Wystawiono dokument sprzedaży, z nieobsługiwanym statusem Id: {(receiptChangeStatus > 0 ? receiptChangeStatus.ToString() : "Nieokreślony")}";
                                        }

                                        // After a successful confirmation, the export-flag row for
                                        // this ERP document and shop is updated, or inserted if
                                        // missing, with eksz_Eksport false and the current time. A
                                        // ReceiptSendFTP log entry follows.
                                        if (sendOrderMsg)
                                        {
                                            //zapisujemy do EMO wysłane
                                            var eksport = context.eksport_faktur.Where(a => a.eksz_Id == result.Id && a.eksz_Sklep == env.IdUstawienia).FirstOrDefault();
                                            if (eksport != null)
                                            {
                                                eksport.eksz_Eksport = false;
                                                eksport.eksz_Data = DateTime.Now;
                                                context.SingleUpdate(eksport);
                                            }
                                            else
                                            {
                                                context.BulkInsert(
                                                    new subiekt2sklep.model.eksport_faktur[]
                                                    {
                                                        new subiekt2sklep.model.eksport_faktur
                                                        {
                                                            eksz_Data = DateTime.Now,
                                                            eksz_Eksport = false,
                                                            eksz_Id = result.Id,
                                                            eksz_Sklep = env.IdUstawienia
                                                        }
                                                    }
                                                );
                                            }
                                            if (result.OrderERP > 0)
                                            {
                                                context.SingleInsert(new subiekt2sklep.model.wyslane()
                                                {
                                                    log_Data = DateTime.Now,
                                                    log_Dokument = result.OrderERP,
                                                    log_Sklep = env.IdUstawienia,
                                                    log_Typ = (int)(TypEventStatus.ReceiptSendFTP),
                                                    log_ShopStatus = null,
                                                    log_Msg = info
                                                });
                                            }
                                        }
                                        else
                                        {
                                            if (result.OrderERP > 0)
                                            {
                                                context.SingleInsert(new subiekt2sklep.model.wyslane()
                                                {
                                                    log_Data = DateTime.Now,
                                                    log_Dokument = result.OrderERP,
                                                    log_Sklep = env.IdUstawienia,
                                                    log_Typ = (int)(TypEventStatus.OrderError),
                                                    log_ShopStatus = null,
                                                    log_Msg = info
                                                });
                                            }
                                        }

                                        // Records the shop receipt number and id, the ERP id and
                                        // number, the host and the app version. InsertIfNotExists
                                        // on BulkMerge means an existing row is not added a second
                                        // time.
                                        var documents = new List<Document>();
                                        documents.Add(new Document()
                                        {
                                            doc_Number = zDok.Numer,
                                            doc_SklepId = env.IdUstawienia,
                                            doc_TypeId = (int)sklep_invoice.Types.Receipt,
                                            dok_Date = DateTime.Now,
                                            dok_NumberId = zDok.InvoiceId,
                                            dok_ShopOrderID = zDok.OrderID,
                                            dok_SubiektId = result.Id,
                                            dok_ERPNumber = result.Msg,
                                            doc_HostName = Form1.HostName(),
                                            doc_Version = Form1.GetAppVersion()
                                        });

                                        context.BulkMerge(documents, x =>
                                        {
                                            x.InsertIfNotExists = true;
                                        });
                                    }
                                    else
                                    {
                                        // Failure branch. A fiscal event whose definition has a
                                        // positive status is forwarded to the shop as a status
                                        // change. fclID keeps the event id so that the BWS step
                                        // treats the receipt as confirmed instead of queuing it
                                        // again.
                                        int erpOrderId = 0;
                                        if (result.EventID > 0)
                                        {
                                            var @event = fiscalActions.Where(a => a.msgs_Id == result.EventID).FirstOrDefault();
                                            if (@event != null)
                                            {
                                                if (@event.msgs_Status != null)
                                                {
                                                    if (@event.msgs_Status > 0)
                                                    {
                                                        //status do zmiany
                                                        fclID = result.EventID;
                                                        var newSt = new emoToolKit.objekty.ERP.MakeOrderMsg()
                                                        {
                                                            EventID = result.EventID,
                                                            EventName = string.Empty,
                                                            id = zDok.EmoShopID,
                                                            extId = 0,
                                                            extNr = zamOut.Numer,
                                                            numer = zDok.EmoShopNumer,
                                                            GUID = zDok.EmoShopGUID,
                                                            SelectedState = (int)@event.msgs_Status
                                                        };

                                                        sklep_zam.makeOrderMsg(new sklep_zam.MessageInput()
                                                        {
                                                            AlwaysSendStatus = true,
                                                            IsOrderEvent = true,//bo to event
                                                            msg = newSt,
                                                            status = (int)@event.msgs_Status,
                                                            evLog = evLog,
                                                            IdUstawienia = env.IdUstawienia,
                                                            uProdukty = env.uProdukty,
                                                            uWebserwis = uWebserwis,
                                                            uSMTP = uSMTP,
                                                            lines = zamOut.Lines,
                                                            ConnStrEmo = ConnStrEmo,
                                                            MarketPlace = 0,
                                                            suma = zDok.Total,
                                                            COD = false
                                                        });
                                                    }

                                                }

                                            }
                                        }

                                        // The ERP transaction is rolled back. The log entry uses
                                        // the ERP order id when it is positive, or else the shop
                                        // OrderID. For example OrderERP 0 with OrderID 512 logs
                                        // under 512. No log row is written when both are 0.
                                        results.errMsg = result.Msg;
                                        isError = true;
                                        connection.Rollback();
                                        if ((erpOrderId = result.OrderERP) <= 0)
                                            erpOrderId = zDok.OrderID.GetValueOrDefault();
                                        if (erpOrderId > 0)
                                        {
                                            context.SingleInsert(new subiekt2sklep.model.wyslane()
                                            {
                                                log_Data = DateTime.Now,
                                                log_Dokument = erpOrderId,
                                                log_Sklep = env.IdUstawienia,
                                                log_Typ = (int)(TypEventStatus.OrderError),
                                                log_ShopStatus = null,
                                                log_Msg = $"{zDok.Numer} error: {result.Msg}"
                                            });
                                        }

                                        evLog.WriteEntry($"Dla dokumentu: {zDok.Numer} zarejestowano błąd: {result.Msg}", EventLogEntryType.Error);

                                    }
                                    // The report row serializes the same invoice into both Shop
                                    // and ERP. Drukarka is false when printing was never reached.
                                    results.Report.Add(new RaportReceipt()
                                    {
                                        OrderId = zDok.OrderID.GetValueOrDefault(),
                                        Error = !result.Result,
                                        Faktura = result.Result ? result.Msg : string.Empty,
                                        Sklep = zDok.Numer,
                                        Id = result.Id,
                                        Klient = zDok.Customer.FullName,
                                        Komunikat = result.Result ? "OK" : result.Msg,
                                        Drukarka = dic != null ? dic.Result : false,
                                        Potwierdzenie = sendOrderMsg,
                                        Shop = ConversionHelper.JsonSerializator.SerializeObject(zDok),
                                        ERP = ConversionHelper.JsonSerializator.SerializeObject(zDok)
                                    });
                                }
                                catch (Exception ex)
                                {

                                    // Any exception rolls back the ERP transaction and adds an
                                    // error row with the stack trace. The wyslane insert is
                                    // wrapped in its own try so that a logging failure cannot stop
                                    // the loop.
                                    isError = true;
                                    connection.Rollback();
                                    results.Report.Add(new RaportReceipt() { Id = 0, OrderId = zDok.OrderID.GetValueOrDefault(), Potwierdzenie = false, Drukarka = false, ERP = string.Empty, Faktura = string.Empty, Sklep = zDok.Numer, Klient = zDok.Customer.FullName, Error = true, Komunikat = $"Error: {ex.Message}{System.Environment.NewLine} StackTrace: {System.Environment.NewLine} {ex.StackTrace}", Shop = ConversionHelper.JsonSerializator.SerializeObject(zDok) });
                                    if (evLog != null)
                                        evLog.WriteEntry($"Dla dokumentu: {zDok.Numer} zarejestowano błąd: {ex.Message}", EventLogEntryType.Error);

                                    if (zDok.OrderID != null)
                                    {
                                        if (zDok.OrderID > 0)
                                        {
                                            try
                                            {
                                                context.SingleInsert(new subiekt2sklep.model.wyslane()
                                                {
                                                    log_Data = DateTime.Now,
                                                    log_Dokument = (int)zDok.OrderID,
                                                    log_Sklep = env.IdUstawienia,
                                                    log_Typ = (int)(TypEventStatus.OrderError),
                                                    log_ShopStatus = null,
                                                    log_Msg = $"{zDok.Numer} error: {ex.Message}"
                                                });
                                            }
                                            catch (Exception)
                                            {

                                            }
                                        }
                                    }

                                }
                                // With BWS checking on, the queue entry for this order is settled.
                                // A success confirms it with type 2. A failure confirms it only
                                // when CheckEvent accepts the stored event id, and otherwise
                                // queues the receipt again as ReceiptSell.
                                if (CzyCheckFileBWS)
                                {
                                    var wn = new sklep_zam.WhatNumber() { GUID = string.Empty, OrderId = zDok.OrderID.GetValueOrDefault(), OrderNumber = zDok.Numer, Webserwis = uWebserwis.typWebserwisu };
                                    var sendFile = sklep_zam.getOrderID(wn);
                                    if (isError)
                                    {
                                        if (sklep_zam.CheckEvent(fclID))
                                        {
                                            Form1.ConfirmQueue(sendFile, Form1.TypeBSWDoc, env.IdUstawienia);
                                        }
                                        else
                                        {
                                            Form1.SetQueue(QueueEventType.ReceiptSell.ToString(), sendFile, env.IdUstawienia, string.Empty);
                                        }
                                    }
                                    else
                                    {
                                        Form1.ConfirmQueue(sendFile, 2, env.IdUstawienia);
                                    }
                                }
                            }//Import
                            else
                            {
                                // Excluded invoices get a non-error row and still go through the
                                // processing cleanup and the progress step below.
                                results.Report.Add(new RaportReceipt() { Id = 0, OrderId = zDok.OrderID.GetValueOrDefault(), Potwierdzenie = false, Drukarka = false, ERP = string.Empty, Faktura = string.Empty, Sklep = zDok.Numer, Klient = zDok.Customer.FullName, Error = false, Komunikat = $"Wykluczono eksport: {zDok.Numer}", Shop = ConversionHelper.JsonSerializator.SerializeObject(zDok) });
                            }

                            // The processing marker for this receipt is removed whatever the
                            // outcome, matched by shop number, shop id, receipt type and receipt
                            // id.
                            context.BulkDelete(context.Documents_Processing.Where(a =>
                                a.proc_Number == zDok.Numer &&
                                a.proc_SklepId == env.IdUstawienia &&
                                a.proc_TypeId == (int)ProcessingType.Receipt &&
                                a.proc_NumberId == zDok.InvoiceId).ToList());


                            // Progress is reported once per invoice reached in this loop, with max
                            // counting up from 1.
                            worker.ReportProgress(max);
                            max++;
                        }

                    }
                }
                else
                {
                    // On a failed ERP connection every receipt is walked again. Imported receipts
                    // get an error row with the connection message and, with BWS checking on, are
                    // queued again. Others get a non-error row.
                    results.errMsg = connection.ErrMsg;

                    try
                    {
                        foreach (var zDok in xInvoice)
                        {

                            var viewer = xViewer.Where(a => a.Id == zDok.receipt_id).FirstOrDefault();
                            // viewer is not checked for null here, unlike in pass one. A missing
                            // viewer entry throws, which stops the loop, and the rest is only
                            // logged as cancelled.
                            if (viewer.Import)
                            {
                                // The order id is taken from OrderEmo and cast to int, so a
                                // receipt without an order throws here and ends the loop through
                                // the catch below.
                                var getWn = new sklep_zam.WhatNumber() { GUID = string.Empty, OrderId = (int) zDok.OrderEmo.Id, OrderNumber = zDok.OrderEmo.Numer, Webserwis = uWebserwis.typWebserwisu };
                                var sendFile = sklep_zam.getOrderID(getWn);
                                if (CzyCheckFileBWS)
                                {

                                    Form1.SetQueue(QueueEventType.ReceiptSell.ToString(), sendFile, env.IdUstawienia, string.Empty);
                                }
                                results.Report.Add(new RaportReceipt() { Id = 0, OrderId = zDok.order_id, Potwierdzenie = false, Drukarka = false, ERP = string.Empty, Faktura = string.Empty, Sklep = zDok.receipt_full_nr, Klient = zDok.invoice_fullname, Error = true, Komunikat = results.errMsg, Shop = null });
                                if (evLog != null)
                                    evLog.WriteEntry($"{results.errMsg} dla paragonu: {zDok.receipt_full_nr}", EventLogEntryType.Error);
                            }
                            else
                            {
                                results.Report.Add(new RaportReceipt() { Id = 0, OrderId = zDok.order_id, Potwierdzenie = false, Drukarka = false, ERP = string.Empty, Faktura = string.Empty, Sklep = zDok.receipt_full_nr, Klient = zDok.invoice_fullname, Error = false, Komunikat = $"Wykluczono eksport: {zDok.receipt_full_nr}", Shop = null });
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        if (evLog != null)
                            evLog.WriteEntry($"Anulowanie: {ex.Message}", EventLogEntryType.Error);
                    }
                }
            }
            // When SendReceiptReport is on and the report has rows, the report is e-mailed. With
            // SendOrdersErrorReport on, only error rows are sent, and nothing goes out if there
            // are none. A sending exception is logged and does not fail the export.
            try
            {
                if (env.uProdukty.SendReceiptReport)
                {
                    if (results.Report != null)
                    {
                        if (results.Report.Count > 0)
                        {
                            if (env.uProdukty.SendOrdersErrorReport)
                            {
                                var bledy = results.Report.Where(a => a.Error).ToList();
                                if (bledy.Count > 0)
                                {
                                    SendRaport(bledy, uSMTP, evLog);
                                }
                            }
                            else
                            {
                                SendRaport(results.Report, uSMTP, evLog);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (evLog != null)
                    evLog.WriteEntry($"Anulowanie: {ex.Message}", EventLogEntryType.Error);
            }

            // przerwij is returned as false whether or not the run was cancelled.
            results.przerwij = false;
            sw2.Stop();
            // Marker 20 logs the elapsed time of the whole export measured by sw2.
            if (env.uProdukty.ErrorLogCmd)
            {
                evLog.WriteEntry($"\n\r20 {string.Format("{0:HH:mm:ss}", sw2.Elapsed.TotalSeconds)}", EventType.eventDebug);
            }
            // The caller receives the collected rows and the last error message.
            return results;
        }
    }
}
