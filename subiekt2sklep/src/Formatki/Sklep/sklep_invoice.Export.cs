/*
 * Turns the shop invoices in xInvoice into ERP invoices or receipts in two phases and records each
 * outcome in xReport. The first phase uses one SqlConnection on ConnStrEmo and gives each shop
 * invoice its own transaction. In it, a lormeVan Invoice is built from the shop data, the document
 * map, the source, delivery and warehouse maps, the payments and the print templates, and invoices
 * without items are reported instead of queued. The second phase opens an ERP connection from
 * lormeVan.Set.Fabryka and, for each queued invoice, adds the document, prints it, notifies the
 * shop, writes log rows through the ralrotro context and, when checkFileBWS is set, updates the
 * queue. Both phases skip rows whose xViewer entry is missing or not marked Import. Both phases
 * also return at once when the worker asks to cancel; otherwise the collected report goes to
 * SendRaport at the end and przerwij is cleared.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;
using bralaVik.Helpers.New;
using lormeVan.Set.Connection;
using emoToolKit;
using emoToolKit.Eksport.Interface.Documents;
using emoToolKit.Helpers;
using emoToolKit.objekty.ERP;
using subiekt2sklep.Helpers;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Document = subiekt2sklep.model.Document;
using Invoice = lormeVan.Set.Faktury.Invoice;
using JsonSerializator = emoToolKit.Helpers.ConversionHelper.JsonSerializator;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_invoice : RadForm
    {
        /// <summary>
        /// Runs on a BackgroundWorker, but worker is read only for CancellationPending; progress
        /// goes out through bWexport. Results go to xReport, errMsg and the event log rather than
        /// to a return value. errMsg is cleared first so that a message from an earlier run cannot
        /// steer the queue decision that is made for each failed invoice.
        /// </summary>
        public void export(BackgroundWorker worker)
        {
            errMsg = string.Empty;
            int priceLevel = 0;
            // The setting strings carry a text prefix before the number, so removing the prefix
            // and parsing leaves the number. For example "Cena hurtowa 3" gives 3. A null setting,
            // or any remainder that is not a whole number, leaves 0, because TryParse writes 0
            // when it fails.
            int.TryParse((uProdukty.PoziomCenowy ?? string.Empty).Replace("Cena hurtowa ", string.Empty), out priceLevel);
            int leoPriceList = 0;
            // Same pattern as the price level: the literal prefix is removed and the remainder is
            // parsed, giving 0 when the setting is null or the remainder does not parse.
            int.TryParse((uProdukty.CennikLEO ?? string.Empty).Replace("Cennik klienta ", string.Empty), out leoPriceList);
            int contractorPriceList = 0;
            int.TryParse((uProdukty.CennikKontrahenta ?? string.Empty).Replace("Cennik LEO ", string.Empty), out contractorPriceList);
            // Copies the uProdukty settings onto a DaneInput, partly in the initializer and partly
            // through the assignments below. The numbers parsed above go in as PoziomCeny,
            // CennikLEO and CennikKontrahenta.
            var daneInput = new lormeVan.Set.Zamowienia.DaneInput
            {
                PrefixProdukt = uProdukty.PrefixProdukt,
                ZestawJezeliNieMa = uProdukty.ZestawJezeliNieMa,
                SymbolAutoSubiekt = uProdukty.SymbolAutoSubiekt,
                SymbolKosztowDostawy = uProdukty.SymbolKosztowDostawy,
                CompanyShopId = uProdukty.CompanyShopId,
                PaczkomatAdres = uProdukty.PaczkomatAdres,
                ExpAtrybuty = uProdukty.ExpAtrybut,
                ExpAtrybutyPola = uProdukty.ExpAtrybutPola
            };

            // The attribute separator is kept only when attribute export is on; otherwise it is
            // set to an empty string.
            daneInput.SeparatorAtrybutu = (uProdukty.ExpAtrybut ? uProdukty.SeparatorAtrybutu : string.Empty);
            daneInput.PoCzymSzykacProduktu = uProdukty.SklepSymbolProduktu;
            daneInput.SaveMM = uProdukty.MM;
            daneInput.ZamSklepInternetowy = uProdukty.ZamSklepInternetowy;
            daneInput.MagazynGlowny = uProdukty.SubMagazyn;
            daneInput.Miejsce = uProdukty.SubMiejsce;
            daneInput.Pracownik = uProdukty.Pracownik;
            daneInput.CzyNIPemail = uProdukty.KontrahentNIPmail;
            daneInput.PracownikName = uProdukty.PracownikName;
            daneInput.NowyDetal = uProdukty.NowyDetal;
            daneInput.PustyNipDetal = uProdukty.PustyNipDetal;
            daneInput.NieZaznaczajJakoDetalJesliNIPPusty = uProdukty.NieZaznaczajJakoDetalJesliNIPPusty;
            daneInput.EdytujKontr = uProdukty.EdycjaKontr;
            daneInput.NiedodawajProZam = uProdukty.NiedodawajProZam;
            daneInput.BlokujZamProdukt = uProdukty.BlokujZamProdukt;
            daneInput.PoziomCeny = priceLevel;
            daneInput.KategoriaZam = uProdukty.ZamKategoria;
            daneInput.SymbolToId = uProdukty.SymbolToId;
            daneInput.AktualizujTelefon = uProdukty.AktualizujTelefon;
            daneInput.AktualizujTelefonZawszeJakoPodstawowy = uProdukty.AktualizujTelefonZawszeJakoPodstawowy;
            daneInput.TylkoAdresGlowny = uProdukty.TylkoAdresGlowny;
            daneInput.FormaPlatnosci = uProdukty.SubPlatnosc;
            daneInput.GrupaKontrahenta = uProdukty.GrupaKontrahenta;
            daneInput.CzyPrefiks = uProdukty.SubPrefix;
            daneInput.SubPrefiksNazwa = uProdukty.SubPrefixNazwa;
            daneInput.WykluczeniaSkladnikow = uProdukty.WykluczeniaSkladnikow;
            daneInput.MiejsceMM = uProdukty.SubMiejsce;
            daneInput.CzyBrutto = uProdukty.SubZamBrutto;
            daneInput.KurszSubiekta = uProdukty.KursSubiekt;
            daneInput.PlatnoscKontrahenta = uProdukty.KontrahentPlatnosc;
            daneInput.ReservationType = uProdukty.ReservationType;
            daneInput.CzyAtrybutMagazyn = uProdukty.ExpAtrybutMagazyn;
            daneInput.PolePlatnosci = uProdukty.PolePlatnosc;
            daneInput.RozbijKomplet = uProdukty.RozbijSkladniki;
            daneInput.SzukajPoEAN = uProdukty.szukajPoKodzieEAN;
            daneInput.CzyJednostkaSubiekta = uProdukty.JMzSubiekt;
            daneInput.RabatUst = uProdukty.SubRabatKlienta;
            daneInput.StatusZam = uProdukty.StatusPrzyjecia;
            daneInput.CzyRabatLEO = uProdukty.RabatyLEO;
            daneInput.CennikLEO = leoPriceList;
            daneInput.PodmienMagazyn = uProdukty.PodmienMagazyn;
            daneInput.VATzSubiektGT = uProdukty.VATzSubiekt;
            daneInput.ZamUpdate = uProdukty.ZamUpdate;
            daneInput.PoziomKontrahenta = uProdukty.KontrahentPoziom;
            daneInput.ZamZaliczka = uProdukty.ZamZaliczka;
            // CzyNIPUE and PolePlatnosc are fixed to false here rather than read from settings,
            // and EmoBaza gets a fixed name.
            daneInput.CzyNIPUE = false;
            daneInput.IdProgramu = IdProgramu;
            daneInput.IdUstawienia = IdUstawienia;
            daneInput.EmoBaza = "ralrotro";
            daneInput.PolePlatnosc = false;
            daneInput.ZamBezPlatnosci = uProdukty.ZamBezPlatnosci;
            daneInput.UslugaJednorazowaJezeliNieMa = uProdukty.UslugaJednorazowaJezeliNieMa;
            daneInput.JednorazowaSymboldoOpisu = uProdukty.JednorazowaSymboldoOpisu;
            daneInput.Dieta = uProdukty.Dieta;
            daneInput.KontrahentJednorazowy = uProdukty.KontrahentJednorazowy;
            daneInput.KontrahentFirmaImieNazwisko = uProdukty.KontrahentFirmaImieNazwisko;
            daneInput.ebayNick = uProdukty.ebayNick;
            daneInput.ebayPochodzenie = uProdukty.ebayPochodzenie;
            daneInput.CennikKontrahenta = contractorPriceList;
            daneInput.DostawcaOdbiorca = uProdukty.DostawcaOdbiorca;
            daneInput.ExceededSymbol = uProdukty.ExceededSymbol;
            daneInput.Oddzial = uProdukty.SubOddzial;
            daneInput.TranslacjaJednostkiMiar = uProdukty.TranslacjaJednostekMiar;
            daneInput.GroupOrders = uProdukty.PodmienMagazyn;
            daneInput.MontazKompletow=uProdukty.MontazKompletow;
            daneInput.MontazKompletowPodKonfig = uProdukty.MontazKompletowPodKonfig;
            daneInput.RozbijZamNaPodstawieZaawansRotacji = uProdukty.RozbijZamNaPodstawieZaawansRotacji;
            // LoadConfiguration reads the per-shop maps for IdUstawienia. evLog is handed over
            // before any Get call so that those reads can log. The status map read here is used
            // after a successful shop send, to turn a status id into a name for the log.
            sklep_zam.LoadConfiguration loadConfiguration = new sklep_zam.LoadConfiguration(IdUstawienia, ConnStr, ConnStrEmo);
            loadConfiguration.evLog = evLog;
            List<statusy> mapStatus = loadConfiguration.GetMapaStatus();
            // The factory call for the ERP settings object does not take IdUstawienia. The value
            // is therefore set on the object before LadowanieUrzadzenFiskalnych runs.
            lormeVan.Get.Ustawienia.IUstawienia uERP = lormeVan.Get.Fabryka.GetUstawienia(IdProgramu, ConnStr, ConnStrEmo);
            uERP.IdUstawienia = IdUstawienia;
            uERP.LadowanieUrzadzenFiskalnych();
            List<subiekt2sklep.model.Delivery> ListDeliveries = GetDeliveries(IdUstawienia, ConnStrEmo);
            // Document maps of kinds 1 and 3 are joined into one list, with kind 1 first. The
            // lookup below takes the first entry whose docm_State matches, so when both kinds hold
            // an entry for the same state, the kind-1 entry wins.
            List<documents_map> listDocumentsMap = GetDocumentMap(IdUstawienia, 1, uProdukty.InvoiceInERPOrder, ConnStrEmo);
            listDocumentsMap.AddRange(GetDocumentMap(IdUstawienia, 3, uProdukty.InvoiceInERPOrder, ConnStrEmo));
            List<subiekt2sklep.model.Source> ListSources = GetSources(IdUstawienia, ConnStrEmo);
            bool IsSendShopInvoice = uProdukty.IsSendShopInvoice;
            // progress is only counted up in the first phase. The second phase resets it to 1 and
            // reports it once per invoice.
            int progress = 1;
            // Stays empty unless IdProgramu is 1 and the query below succeeds. Every built invoice
            // receives this same list as CurrentPaymens.
            List<lormeVan.Set.Faktury.ERPPayment> listPayments = new List<lormeVan.Set.Faktury.ERPPayment>();
            // All print templates for the shop are read once. Each invoice later narrows them by
            // document type and then by payment through GetWzorce.
            List<lormeVan.Set.Faktury.WzorzecWydruku> xTemplates = GetWzorceWydrukow(IdUstawienia, ConnStrEmo);
            // Payment definitions are read directly from the ERP database only for program 1;
            // every other program keeps an empty payment list.
            if (1 == IdProgramu)
            {
                using (ralrotro ralrotro = new subiekt2sklep.model.ralrotro(ConnStr))
                {
                    try
                    {
                        // CommandTimeout 0 lets the payment query run without a time limit.
                        ralrotro.Database.CommandTimeout = 0;
                        // Selects payment rows with pla_Przeksieguj = 0 together with their
                        // settlement form through a left join, so a payment without a form still
                        // returns, with null form columns. The column aliases match the ERPPayment
                        // property names that SqlQuery fills by name.
                        string sql = "\r\n                                select  " +
                                    "       p.pla_Nazwa as plat_Name,\r\n                                        p.pla_Symbol as plat_Symbol,\r\n " +
                                        "       r.fr_Nazwa as fr_Name,\r\n                                        p.pla_Id as plat_Id,\r\n " +
                                        "       r.fr_Lp as fr_Lp,\r\n                                        r.fr_Id as fr_Id,\r\n                                        cast(@IsTransferData as bit) as sendToCompanyAPI,\r\n " +
                                        "       p.pla_BAR as plat_BAR,\r\n " +
                                        "       p.pla_auto as plat_auto,\r\n " +
                                        "       oft_datarozliczenia as plat_DataRozliczenia \r\n                                    from plat_Platnosci p \r\n" +
                                        "                                    left join plat_FormyRozliczen r on r.fr_Id=p.pla_PodmiotRozliczanyId\r\n " +
                                        "                                    where pla_Przeksieguj = 0";

                        listPayments = ralrotro.Database.SqlQuery<lormeVan.Set.Faktury.ERPPayment>(sql, true).ToList();
                    }
                    catch (Exception ex)
                    {
                        // A failed payment read is only logged, and the export continues with an
                        // empty payment list.
                        if (evLog != null)
                        {
                            evLog.WriteEntry("Bład:" + ex.Message, EventLogEntryType.Error);
                        }
                    }
                }
            }
            // The retail flag and the checkFileBWS flag are copied into locals once, so the whole
            // run uses the values they had at its start.
            bool RetailInvoice = uProdukty.RetailInvoice;
            bool checkFileBWS = IsCheckFileBWS;
            List<lormeVan.Set.Faktury.Invoice> invoices = new List<lormeVan.Set.Faktury.Invoice>();
            // The delivery, status and source warehouse maps feed sklep_zam.GetWarehouseID for
            // every invoice. events maps ERP event ids to shop statuses and is used in the failure
            // path of the second phase.
            var deliveryMap = loadConfiguration.GetDeliveryWarehouseMap();
            var statusMap = loadConfiguration.GetStatusWarehouseMap();
            var sourceMap = loadConfiguration.GetSourceWarehouseMap();
            var events = loadConfiguration.GetEvents();

            // First phase: one connection stays open for all shop invoices. Each imported invoice
            // gets its own transaction, which is committed once the invoice is built or reported,
            // or rolled back on an exception or a missing corrected document.
            using (SqlConnection sqlConnection = new SqlConnection(ConnStrEmo))
            {
                sqlConnection.Open();
                foreach (emoToolKit.Eksport.Interface.Documents.Invoice shopInvoice in xInvoice)
                {
                    // A shop invoice is processed only when its viewer row (keyed by invoice id) is
                    // there and marked for import. Anything else, including
                    // a missing OrderEmo, falls through to the "skipped" report.
                    Viewer viewer = xViewer.Where(xW => shopInvoice.OrderEmo != null && xW.Id == shopInvoice.invoice_id).FirstOrDefault();
                    // The viewer lookup requires OrderEmo, so OrderEmo is non-null everywhere
                    // inside this branch. That is why later lines can read its members without a
                    // check.
                    if (viewer != null && viewer.Import)
                    {
                        // Cancellation is checked before a transaction is opened, so returning
                        // here leaves none open. The return also skips the whole second phase, the
                        // report and the reset of przerwij.
                        if (worker.CancellationPending)
                        {
                            return;
                        }
                        // The transaction is passed to Uwagi and GetPaymentId, so their work on
                        // this connection belongs to this invoice. An invoice that is reported and
                        // skipped rolls the transaction back before continue.
                        SqlTransaction transaction = sqlConnection.BeginTransaction();
                        try
                        {
                            // For program 1 with ReplaceDostawaTekst on, the delivery text is
                            // rewritten through ReplaceValue before anything else reads it. The
                            // payment lookup, the warehouse choice and the built invoice therefore
                            // all see the replaced text.
                            if (1 == IdProgramu && !string.IsNullOrEmpty(shopInvoice.OrderEmo.Dok_DostawaTekst) && uProdukty.ReplaceDostawaTekst)
                            {
                                shopInvoice.OrderEmo.Dok_DostawaTekst = ReplaceValue(shopInvoice.OrderEmo.Dok_DostawaTekst, IdUstawienia, ConnStr);
                            }
                            string pole_wlasne = string.Empty;
                            UwagiDokumentu uwagiDokumentu = new UwagiDokumentu();
                            if (shopInvoice.OrderEmo != null)
                            {
                                // Uwagi builds the document remarks and custom fields from the
                                // order inside the transaction. It uses the shop invoice number
                                // and the name and newline options from settings.
                                uwagiDokumentu = Uwagi(shopInvoice.OrderEmo, sqlConnection, transaction, IdUstawienia, true, false, uProdukty.KontrahentFirmaImieNazwisko, shopInvoice.number, uProdukty.UwagiWithoutNewLine);
                                if (1 == IdProgramu && uwagiDokumentu.UwagiPoleWlasne.Count > 0 && 1 == IdProgramu)
                                {
                                    // The custom field named IntegratorSerialNo. is taken out of
                                    // the list and kept as pole_wlasne, a space-separated string.
                                    // The item loop takes one serial number from it for each
                                    // non-service line. Removing the field also keeps it from
                                    // being written to the invoice as a custom field.
                                    lormeVan.Set.Zamowienia.UwagiPolaWlasne uwagiPolaWlasne = uwagiDokumentu.UwagiPoleWlasne.Where(x => x.Pole == "IntegratorSerialNo.").FirstOrDefault();
                                    if (uwagiPolaWlasne != null)
                                    {
                                        pole_wlasne = uwagiPolaWlasne.Wartosc;
                                        uwagiDokumentu.UwagiPoleWlasne.Remove(uwagiPolaWlasne);
                                    }
                                    if (uwagiDokumentu.UwagiPoleWlasne.Count > 0)
                                    {
                                        // The remaining fields go through ReplaceFields with -2
                                        // before they become PolaWlasne. When no fields are left,
                                        // the call is skipped.
                                        uwagiDokumentu.UwagiPoleWlasne = ReplaceFields(uwagiDokumentu.UwagiPoleWlasne, -2, ConnStr);
                                    }
                                }
                            }
                            else
                            {
                                uwagiDokumentu.UwagiPoleWlasne = new List<lormeVan.Set.Zamowienia.UwagiPolaWlasne>();
                                uwagiDokumentu.Uwagi = string.Empty;
                            }
                            // Resolves the ERP payment id from the payment text, the currency and
                            // the delivery text on the same transaction. The id is stored on the
                            // invoice and also picks print templates later through GetWzorce.
                            int paymentId = GetPaymentId(sqlConnection, transaction, IdUstawienia, shopInvoice.payment, shopInvoice.currency, (shopInvoice.OrderEmo != null) ? shopInvoice.OrderEmo.Dok_DostawaTekst : string.Empty, 2);
                            string firstName = string.Empty;
                            string lastName = string.Empty;
                            // A first and last name are derived only for a person, that is when
                            // the NIP is empty and a full name exists. An invoice with a NIP
                            // leaves both names empty.
                            if (string.IsNullOrEmpty(shopInvoice.invoice_nip) && !string.IsNullOrEmpty(shopInvoice.invoice_fullname))
                            {
                                // Splits on single spaces and takes the first piece as the first
                                // name. "Abc Def" gives firstName "Abc" and lastName "Def". For
                                // "Abc  Def Ghi", the empty piece from the double space is dropped
                                // and the rest is joined without spaces into "AbcDefGhi"; removing
                                // "Abc" then leaves "DefGhi". A single word leaves lastName empty.
                                string[] array = shopInvoice.invoice_fullname.Trim().Split(new char[]
                                {
                                ' '
                                });
                                firstName = array[0];
                                if (array.Length > 1)
                                {
                                    lastName = string.Join("", from xW in array
                                                               where xW.Trim().Length > 0
                                                               select xW).Replace(firstName, string.Empty);
                                }
                            }
                            // An order without an e-mail gets a placeholder address built from
                            // order_id, so the customer e-mail on the built invoice is never
                            // empty.
                            if (shopInvoice.OrderEmo != null && string.IsNullOrEmpty(shopInvoice.OrderEmo.F_Mail))
                            {
                                shopInvoice.OrderEmo.F_Mail = string.Format("{0}@bezemaila.pl", shopInvoice.order_id);
                            }
                            // The source entry matches either the invoice source or the order's
                            // source name, both trimmed. Its invoice category replaces
                            // InvoiceCategory only when it is above 0, and a matching document map
                            // entry further down can replace cat again.
                            Source xSource = ListSources.Where(xW => xW.source_Name.Trim() == shopInvoice.source.Trim() || xW.source_Name.Trim() == shopInvoice.OrderEmo?.ZrodloDokumentu?.Trim()).FirstOrDefault();
                            int cat = uProdukty.InvoiceCategory;
                            if (xSource != null && xSource.source_CategoryInv > 0)
                            {
                                cat = xSource.source_CategoryInv;
                            }
                            // When the invoice has no payment text, the order's payment text is
                            // used. It is also written back onto shopInvoice.payment, so the
                            // serialized shop data in any later report shows it.
                            string tmpPlatnosc = shopInvoice.payment;
                            if (string.IsNullOrEmpty(tmpPlatnosc) && shopInvoice.OrderEmo != null && !string.IsNullOrEmpty(shopInvoice.OrderEmo?.PlatnoscTekst))
                            {
                                tmpPlatnosc = shopInvoice.OrderEmo?.PlatnoscTekst;
                                shopInvoice.payment = shopInvoice.OrderEmo?.PlatnoscTekst;
                            }
                            // IsAdditionalType, IdFAZal and CurrentWZ start at 0 and are changed
                            // only by the document type rules below. An IsAdditionalType still at
                            // 0 is stored as type 2 in the Document row at the end.
                            int IsAdditionalType = 0;
                            int IdFAZal = 0;
                            int CurrentWZ = 0;
                            // The KSEF kind from settings drops to 0 when there is no NIP. A
                            // matching document map entry later overwrites KsefMode with its
                            // docm_KSEF, and that value can be non-zero even for an invoice
                            // without NIP.
                            int KsefMode = uProdukty.RodzajFakturyKsef;
                            if (KsefMode > 0 && string.IsNullOrEmpty(shopInvoice.invoice_nip))
                            {
                                KsefMode = 0;
                            }
                            int sklad = 0;
                            int gabaryt = 0;
                            int? typeDocId = shopInvoice.TypeDocId;
                            // The document type is chosen in one of three ways. When any document
                            // map exists, only the map is consulted and TypeDocId is ignored, even
                            // if no entry matches the state. Without maps, TypeDocId 15 makes a
                            // correction (type 10), 16 gives type 11, and any other value leaves
                            // 0.
                            if (listDocumentsMap.Count > 0)
                            {
                                int state;
                                // The state to match comes from FlagID when InvoiceInERPOrder is
                                // set, and from the order status otherwise. Both fall back to -1,
                                // so a missing value only matches an entry stored with state -1.
                                // For example FlagID 0 gives -1, while FlagID 4 gives 4.
                                if (uProdukty.InvoiceInERPOrder)
                                {
                                    state = ((shopInvoice.FlagID > 0) ? shopInvoice.FlagID : -1);
                                }
                                else
                                {
                                    state = (((shopInvoice.OrderEmo != null) ? new int?(shopInvoice.OrderEmo.Status) : null) ?? -1);
                                }

                                var map = listDocumentsMap.Where(xx => xx.docm_State == state).FirstOrDefault();
                                // An entry whose docm_TypeDoc is null or 0 is ignored as a whole,
                                // so none of its warehouses, category or KSEF value apply.
                                // Otherwise the target warehouse, the category and the source
                                // warehouse are each taken only when above 0.
                                if (map != null && map.docm_TypeDoc > 0)
                                {
                                    if (map.docm_WarehouseDestination > 0)
                                    {
                                        gabaryt = map.docm_WarehouseDestination;
                                    }

                                    if (map.docm_Category > 0)
                                    {
                                        cat = map.docm_Category;
                                    }

                                    if (map.docm_WarehouseSource > 0)
                                    {
                                        sklad = map.docm_WarehouseSource;
                                    }


                                    // Unlike the fields above, the KSEF kind is copied even when
                                    // it is 0, so a matching entry always decides it.
                                    KsefMode = map.docm_KSEF;

                                    IsAdditionalType = map.docm_TypeDoc.Value;

                                    // Types 9 and 7 both read IdFAZal from the shop invoice but
                                    // store it in different places: 9 puts it into CurrentWZ and 7
                                    // into IdFAZal. Any other type becomes 7 when the shop marks
                                    // the invoice with IsFAZal. Without that mark, type 10 needs
                                    // the corrected document looked up.
                                    if (IsAdditionalType == 9)
                                    {
                                        if (shopInvoice.IdFAZal.HasValue)
                                        {
                                            CurrentWZ = shopInvoice.IdFAZal.Value;
                                        }
                                    }
                                    else if (IsAdditionalType == 7)
                                    {
                                        if (shopInvoice.IdFAZal.HasValue)
                                        {
                                            IdFAZal = shopInvoice.IdFAZal.Value;
                                        }
                                    }
                                    else
                                    {
                                        if (shopInvoice.IsFAZal.HasValue && shopInvoice.IsFAZal.Value)
                                        {
                                            IsAdditionalType = 7;
                                            if (shopInvoice.IdFAZal.HasValue)
                                            {
                                                IdFAZal = shopInvoice.IdFAZal.Value;
                                            }
                                        }
                                        else if (IsAdditionalType == 10)
                                        {
                                            // For a correction, the corrected shop invoice is
                                            // looked up by correcting_to_invoice_id, and its
                                            // dok_SubiektId becomes IdFAZal. If no such document
                                            // is stored, the invoice is reported without the error
                                            // flag, the transaction is rolled back, and the loop
                                            // moves on without queuing the invoice or counting
                                            // progress.
                                            Document xDocument = GetDocument(IdUstawienia, shopInvoice.correcting_to_invoice_id, ConnStrEmo);
                                            if (xDocument != null)
                                            {
                                                IdFAZal = xDocument.dok_SubiektId;
                                            }
                                            else
                                            {
                                                xReport.Add(new Raport
                                                {
                                                    SendShop = false,
                                                    ERP = string.Empty,
                                                    Klient = shopInvoice.invoice_fullname,
                                                    Error = false,
                                                    Faktura = string.Empty,
                                                    Sklep = shopInvoice.number,
                                                    Id = 0,
                                                    Komunikat = "Nie znaleziono faktury korygowanej " + shopInvoice.number,
                                                    Shop = JsonSerializator.SerializeObject(shopInvoice)
                                                });
                                                transaction.Rollback();
                                                continue;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (typeDocId.HasValue && typeDocId.GetValueOrDefault() == 15)
                            {
                                // Same correction lookup as in the mapped case. It is reached only
                                // when no document maps exist and TypeDocId is 15.
                                IsAdditionalType = 10;
                                Document xDocument = GetDocument(IdUstawienia, shopInvoice.correcting_to_invoice_id, ConnStrEmo);

                                if (xDocument != null)
                                {
                                    IdFAZal = xDocument.dok_SubiektId;
                                }
                                else
                                {
                                    xReport.Add(new Raport
                                    {
                                        SendShop = false,
                                        ERP = string.Empty,
                                        Klient = shopInvoice.invoice_fullname,
                                        Error = false,
                                        Faktura = string.Empty,
                                        Sklep = shopInvoice.number,
                                        Id = 0,
                                        Komunikat = "Nie znaleziono faktury korygowanej " + shopInvoice.number,
                                        Shop = JsonSerializator.SerializeObject(shopInvoice)
                                    });
                                    transaction.Rollback();
                                    continue;
                                }
                            }
                            else
                            {
                                // Without maps and without type 15, only TypeDocId 16 changes the
                                // type, to 11.
                                typeDocId = shopInvoice.TypeDocId;
                                if (typeDocId.HasValue)
                                {
                                    typeDocId = shopInvoice.TypeDocId;
                                    if (typeDocId.GetValueOrDefault() == 16)
                                    {
                                        IsAdditionalType = 11;
                                    }
                                }
                            }
                            // GetWarehouseID picks a warehouse from the delivery, status and
                            // source maps, using the order's delivery text, status and source. A
                            // source warehouse from the document map overrides it.
                            int warehouseId = sklep_zam.GetWarehouseID(new sklep_zam.SetWarehouse
                            {
                                DeliveryName = shopInvoice.OrderEmo != null ? shopInvoice.OrderEmo.Dok_DostawaTekst : string.Empty,
                                State = shopInvoice.OrderEmo != null ? shopInvoice.OrderEmo.Status : 0,
                                MapDelivery = deliveryMap,
                                MapStatus = statusMap,
                                Source = shopInvoice.OrderEmo != null ? shopInvoice.OrderEmo.ZrodloDokumentu : string.Empty,
                                SourceId = shopInvoice.OrderEmo != null ? shopInvoice.OrderEmo.ZrodloDokumentuId : string.Empty,
                                MapSource = sourceMap
                            });
                            if (sklad > 0)
                                warehouseId = sklad;
                            // zDok is the ERP-side invoice. It is built in full here and kept in
                            // invoices, so the second phase can post it without the shop data.
                            // MagazynDocelowy gets the target warehouse from the document map, or
                            // 0 when none applied.
                            Invoice zDok = new Invoice
                            {
                                IdUstawienia = IdUstawienia,
                                MaxSendAttemptstoKsef = uProdukty.MaxSendAttemptstoKsef,
                                SendToKsef = uProdukty.SendToKsef,
                                SendToKsefPack = uProdukty.SendToKsefPack,
                                MagazynDocelowy = gabaryt,
                                RodzajFakturyKsef = KsefMode,
                                evLog = evLog,
                                ErrorLogCmd = uProdukty.ErrorLogCmd
                            };
                            // ManualNumber takes the shop number only when UserTypeName holds a
                            // value; an empty value, "NULL" or "BRAK" all leave ManualNumber
                            // empty.
                            zDok.ManualNumber = !string.IsNullOrEmpty(shopInvoice.UserTypeName)
                            && shopInvoice.UserTypeName != "NULL" && shopInvoice.UserTypeName != "BRAK" ? shopInvoice.number : string.Empty;
                            zDok.UserTypeName = shopInvoice.UserTypeName;
                            zDok.TransakcjaPlatnosc = ((shopInvoice.OrderEmo != null) ? shopInvoice.OrderEmo.PlatnoscTransakcja : string.Empty);
                            zDok.CurrentWZ = CurrentWZ;
                            zDok.InvoiceOrderCategory = uProdukty.InvoiceOrderCategory;
                            zDok.IdFAZal = IdFAZal;
                            // These three order identifiers go into the order message that the
                            // second phase sends when an ERP event maps to a shop status.
                            zDok.EmoShopID = shopInvoice.OrderEmo.Id;
                            zDok.EmoShopNumer = shopInvoice.OrderEmo.Numer;
                            zDok.EmoShopGUID = shopInvoice.OrderEmo.GUID;
                            zDok.Country = shopInvoice.invoice_country;
                            zDok.InvoiceId = shopInvoice.invoice_id;
                            zDok.IsAdditionalType = IsAdditionalType;
                            zDok.KontrolaRezerwacji = uProdukty.InvoiceKontrolaRezerwacji;
                            zDok.BlockDocumentsiIfProductNotExist = uProdukty.NiedodawajProZam;
                            zDok.CurrentPaymens = listPayments;
                            zDok.PriceId = uProdukty.InvoicePriceId;
                            // Both ErpId and OrderID are carried here; the retail path of the
                            // second phase swaps them around its AddInvoice call.
                            zDok.ErpId = shopInvoice.ErpId;
                            zDok.OrderID = new int?(shopInvoice.order_id);
                            zDok.Message = uwagiDokumentu.Uwagi;
                            zDok.Payment = tmpPlatnosc;
                            zDok.PaymentId = paymentId;
                            zDok.Total = shopInvoice.total_price_brutto;
                            zDok.FiscalDevice = uProdukty.InvoiceUrzadzenieFiskalne;
                            zDok.DefaultPayment = uProdukty.InvoiceDefaultPayment;
                            zDok.Category = cat;
                            zDok.CenyNetto = uProdukty.InvoiceNetto;
                            zDok.Currency = shopInvoice.currency;
                            zDok.ReceiptType = uProdukty.ReceiptType;
                            // Magazyn takes the mapped warehouse when one was found and the
                            // invoice warehouse from settings otherwise. When neither the maps nor
                            // the document map give a warehouse, warehouseId stays 0 and settings
                            // decide.
                            zDok.Magazyn = ((warehouseId > 0) ? warehouseId : uProdukty.InvoiceWarehouse);
                            zDok.Oddzial = uProdukty.InvoiceDepartament;
                            // A positive InventoryEffect from the shop invoice wins. Null, 0 or a
                            // negative value falls back to InvoicePostponeEffect.
                            zDok.SkutekMagazynowy = ((shopInvoice.InventoryEffect.HasValue && shopInvoice.InventoryEffect.Value > 0) ? shopInvoice.InventoryEffect.Value : uProdukty.InvoicePostponeEffect);
                            zDok.Numer = shopInvoice.number;
                            zDok.TAXID = shopInvoice.invoice_nip;
                            // The customer comes from the invoice address fields, while e-mail and
                            // phone come from the order; the e-mail may be the placeholder set
                            // above. Id holds the invoice id.
                            zDok.Customer = new lormeVan.Set.Faktury.Customer
                            {
                                Email = ((shopInvoice.OrderEmo != null) ? shopInvoice.OrderEmo.F_Mail : string.Empty),
                                Address = shopInvoice.invoice_address,
                                City = shopInvoice.invoice_city,
                                CompanyName = shopInvoice.invoice_company,
                                Country = shopInvoice.invoice_country_code,
                                FullName = shopInvoice.invoice_fullname,
                                Id = shopInvoice.invoice_id,
                                PostalCode = shopInvoice.invoice_postcode,
                                TAXID = shopInvoice.invoice_nip,
                                Phone = ((shopInvoice.OrderEmo != null) ? shopInvoice.OrderEmo.F_Telefon : string.Empty),
                                FirstName = firstName,
                                LastName = lastName
                            };
                            // Lines starts empty and is filled from the items below. The second
                            // phase posts an invoice only when Lines is non-empty.
                            zDok.Lines = new List<lormeVan.Set.Faktury.Lines>();
                            zDok.PolaWlasne = uwagiDokumentu.UwagiPoleWlasne;
                            Invoice invoice = zDok;
                            // date_add is treated as a Unix timestamp; 0 or less leaves
                            // InvoiceDate null.
                            if (shopInvoice.date_add > 0)
                            {
                                invoice.InvoiceDate = new DateTime?(UnixTimeStampToDateTime(shopInvoice.date_add));
                            }
                            // In the second phase, an EndState above 0 replaces
                            // InvoiceChangeStatus as the status sent to the shop.
                            if (shopInvoice.EndState != null)
                            {
                                invoice.EndState = shopInvoice.EndState;
                            }
                            // Only invoices with at least one item are queued for the ERP. A null
                            // or empty item array is reported as an error, and the transaction
                            // still commits.
                            if (shopInvoice.items != null && shopInvoice.items.Length != 0)
                            {
                                emoToolKit.Eksport.Interface.Documents.Item[] items = shopInvoice.items;
                                foreach (emoToolKit.Eksport.Interface.Documents.Item item in items)
                                {
                                    bool IsService = false;
                                    // Because the sku must be non-empty, this branch is taken only
                                    // for an sku equal to usluga in any letter case. Such a line
                                    // is looked up in the delivery list by its name. A delivery
                                    // with an SKU turns the line into a service with that SKU;
                                    // otherwise CzyUsluga decides whether it counts as a service,
                                    // and the sku stays as it was.
                                    if (!string.IsNullOrEmpty(item.sku) && (item.sku.ToLower() == "usluga" || string.IsNullOrEmpty(item.sku)))
                                    {
                                        subiekt2sklep.model.Delivery delivery = ListDeliveries.Where(xW => xW.delivery_Name == item.name).FirstOrDefault();
                                        if (delivery != null && !string.IsNullOrEmpty(delivery.delivery_SKU))
                                        {
                                            IsService = true;
                                            item.sku = delivery.delivery_SKU;
                                        }
                                        else if (CzyUsluga(item.sku))
                                        {
                                            IsService = true;
                                        }
                                    }
                                    // Non-service lines take the next serial number from
                                    // pole_wlasne in order. With "S1 S2" and three product lines,
                                    // the first gets S1 and the second S2. The third gets an empty
                                    // serial, because pole_wlasne is empty by then. Service lines
                                    // never take one.
                                    string serialnumber = string.Empty;
                                    if (!string.IsNullOrEmpty(pole_wlasne) && !IsService)
                                    {
                                        string[] arg = pole_wlasne.Split(new char[]
                                        {
                                        ' '
                                        });
                                        if (arg.Length != 0)
                                        {
                                            serialnumber = arg[0];
                                            pole_wlasne = pole_wlasne.Replace(serialnumber, string.Empty).Trim();
                                        }
                                    }
                                    // Each item becomes one line carrying both gross and net
                                    // prices. A missing tax rate becomes 0 and a missing unit
                                    // becomes szt.
                                    invoice.Lines.Add(new lormeVan.Set.Faktury.Lines
                                    {
                                        SerialNumber = serialnumber,
                                        EAN = item.ean,
                                        Gross = item.price_brutto,
                                        Net = item.price_netto,
                                        IsService = IsService,
                                        Name = item.name,
                                        Qty = item.quantity,
                                        VAT = ((item.tax_rate == null) ? 0m : item.tax_rate.Value),
                                        Unit = (string.IsNullOrEmpty(item.unit) ? "szt" : item.unit),
                                        SKU = item.sku
                                    });
                                }
                                // Type 8 is not sent to the ERP as such. It is reset to 0 on both
                                // the local and the already built invoice, and it makes the
                                // invoice a retail candidate when there is no NIP.
                                bool detalBrakSymbol = false;
                                if (IsAdditionalType == 8)
                                {
                                    IsAdditionalType = 0;
                                    invoice.IsAdditionalType = 0;
                                    if (string.IsNullOrEmpty(invoice.TAXID))
                                    {
                                        detalBrakSymbol = true;
                                    }
                                }
                                // typeForDocument selects which print templates apply. Type 21
                                // requires the retail setting or type 8, no NIP, PLN and country
                                // code pl; it also sets IsDetal and ReceiptType 1. Otherwise
                                // TypeDocId 15 gives 60, and any other value gives 20.
                                int typeForDocument = 20;
                                if ((RetailInvoice || detalBrakSymbol) && string.IsNullOrEmpty(invoice.TAXID) && shopInvoice.currency == "PLN"
                                && shopInvoice.invoice_country_code.Trim().ToLower() == "pl")
                                {
                                    invoice.IsDetal = true;
                                    invoice.ReceiptType = 1;
                                    typeForDocument = 21;
                                }
                                else
                                {
                                    typeDocId = shopInvoice.TypeDocId;
                                    if (typeDocId.GetValueOrDefault() == 15)
                                    {
                                        typeForDocument = 60;
                                        invoice.IsDetal = false;
                                    }
                                    else
                                    {
                                        typeForDocument = 20;
                                        invoice.IsDetal = false;
                                    }
                                }
                                // Templates are narrowed to the document type here and then to the
                                // payment id by GetWzorce. The printer name from settings goes
                                // onto the invoice with them.
                                List<lormeVan.Set.Faktury.WzorzecWydruku> templates = GetWzorce(xTemplates.Where((lormeVan.Set.Faktury.WzorzecWydruku xW) => xW.TypDokumentu == typeForDocument).ToList<lormeVan.Set.Faktury.WzorzecWydruku>(), paymentId);
                                string printer = uProdukty.InvoicePrinter;
                                invoice.PrinterName = printer;
                                invoice.Wzorce = templates;
                                // ShopOrderID is the order's KluczObcy as a number. A value that
                                // does not parse leaves 0, which later turns off sending the
                                // invoice under a series.
                                int shopOrderId = 0;
                                if (shopInvoice.OrderEmo != null)
                                {
                                    int.TryParse(shopInvoice.OrderEmo.KluczObcy, out shopOrderId);
                                }
                                invoice.ShopOrderID = shopOrderId;
                                // Receipt templates of type 5, the receipt timing and the receipt
                                // printer are set only when a fiscal device is configured. The
                                // second phase prints receipts only in that case.
                                if (invoice.FiscalDevice > 0)
                                {
                                    List<lormeVan.Set.Faktury.WzorzecWydruku> receiptTemplates = GetWzorce(xTemplates.Where((lormeVan.Set.Faktury.WzorzecWydruku xW) => xW.TypDokumentu == 5).ToList<lormeVan.Set.Faktury.WzorzecWydruku>(), paymentId);
                                    invoice.TimeReceipt = uProdukty.TimeReceipt;
                                    invoice.WzorceReceipt = receiptTemplates;
                                    invoice.ReceiptPrinter = uProdukty.ReceiptPrinter;
                                }
                                // invoices keeps the built invoices in the order of xInvoice, and
                                // the second phase posts them in that order.
                                invoices.Add(invoice);
                            }
                            else
                            {
                                xReport.Add(new Raport
                                {
                                    SendShop = false,
                                    Id = 0,
                                    Faktura = string.Empty,
                                    Sklep = shopInvoice.number,
                                    ERP = string.Empty,
                                    Klient = shopInvoice.invoice_fullname,
                                    Error = true,
                                    Komunikat = "Brak pozycji w dokumencie",
                                    Shop = JsonSerializator.SerializeObject(shopInvoice)
                                });
                                if (evLog != null)
                                {
                                    evLog.WriteEntry(string.Format("Brak pozycji w dokumencie ID:{0} DOC: {1}", shopInvoice.number, "'invoice'"), EventLogEntryType.Error);
                                }
                            }
                            // The commit comes after the item check, so an invoice reported for
                            // having no items still keeps the work done on its transaction.
                            transaction.Commit();
                        }
                        catch (Exception ex2)
                        {
                            // Any exception while building rolls back this invoice's transaction
                            // and reports the invoice with the message and stack trace. The loop
                            // then goes on to the next shop invoice.
                            transaction.Rollback();
                            xReport.Add(new Raport
                            {
                                SendShop = false,
                                Id = 0,
                                Faktura = string.Empty,
                                Sklep = shopInvoice.number,
                                ERP = string.Empty,
                                Klient = shopInvoice.invoice_fullname,
                                Error = true,
                                Komunikat = string.Format("Błąd: {0}{1}{2}", ex2.Message, System.Environment.NewLine, ex2.StackTrace),
                                Shop = JsonSerializator.SerializeObject(shopInvoice)
                            });
                            if (evLog != null)
                            {
                                evLog.WriteEntry(string.Format("Bład ID:{0} - {1}", shopInvoice.number, ex2.Message), EventLogEntryType.Error);
                            }
                        }
                    }
                    else
                    {
                        // Rows missing from xViewer, not marked Import, or without an order are
                        // reported as skipped, without the error flag.
                        xReport.Add(new Raport
                        {
                            SendShop = false,
                            ERP = string.Empty,
                            Klient = shopInvoice.invoice_fullname,
                            Error = false,
                            Faktura = string.Empty,
                            Sklep = shopInvoice.number,
                            Id = 0,
                            Komunikat = "Pominięto numer sklepu: " + shopInvoice.number,
                            Shop = JsonSerializator.SerializeObject(shopInvoice)
                        });
                    }
                    progress++;
                }
                // The first-phase connection is closed here; the ERP phase does not use it.
                sqlConnection.Close();
            }
            // When IsNavireo is set, IdProgramu becomes 6, so the invoice handler and the
            // connection below come from the factory for program 6. The field keeps the new value
            // after this method returns.
            if (new DbConfigParameters().IsNavireo)
                IdProgramu = 6;
            // dane is created empty and is read only in the ERP event path, where its Numer and
            // Lines go into the order message.
            var dane = new lormeVan.Set.Zamowienia.DaneOut();

            // InvoiceERP is one handler shared by all invoices. Its connection, transaction, URL
            // and input are reassigned before each invoice.
            var InvoiceERP = lormeVan.Set.Fabryka.GetInvoice(IdProgramu);
            progress = 1;
            // Second phase: one ERP connection serves all queued invoices and is disposed when the
            // block ends, also on cancellation.
            using (lormeVan.Set.Connection.iConnection iConnection = lormeVan.Set.Fabryka.GetConn(IdProgramu))
            {
                // With OnlyOneConnection on, the connection input carries a new GUID; otherwise
                // its GUID is empty.
                iConnection.Dane = new lormeVan.Set.Connection.Wejcie
                {
                    AppConfig = new DbConfigParameters(),
                    DefaultConfig = new DbConfigParametersDefault(),
                    IdUstawienia = IdUstawienia,
                    GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty,
                };
                // The API URL is computed once from the ERP database, the connection string and
                // settings, and is copied to the handler for each invoice.
                iConnection.Dane.UrlAPI = Form1.GetURL(Form1.GetERPDatabase(), Form1.GetConnStr(Form1.ralrotroBD, 10), uProdukty.ErrorLogCmd,
                    evLog, IdUstawienia, uProdukty, WersjaNexo);

                // If the connection does not open, no invoice is posted. The else branch reports
                // every imported invoice with the connection's error.
                if (iConnection.Open())
                {
                    // The ralrotro context on ConnStrEmo records the outcome of every invoice: log
                    // rows, export rows and Document rows. It also removes the matching processing
                    // rows.
                    using (ralrotro db = new subiekt2sklep.model.ralrotro(ConnStrEmo))
                    {
                        foreach (lormeVan.Set.Faktury.Invoice zDok in invoices)
                        {
                            // isError and eventId feed the queue update at the end of each pass.
                            // eventId is set from AddInvoice in the retail path and from a mapped
                            // ERP event on failure.
                            bool isError = false;

                            int eventId = 0;
                            // The viewer row is looked up again by InvoiceId, this time without
                            // the OrderEmo condition. A missing or unchecked row gives a skipped
                            // report.
                            Viewer viewer = xViewer.Where((Viewer xW) => xW.Id == zDok.InvoiceId).FirstOrDefault();
                            if (viewer != null && viewer.Import)
                            {
                                // Cancellation returns before the ERP transaction starts, so no
                                // transaction is left open. The report is not sent and przerwij
                                // keeps its value.
                                if (worker.CancellationPending)
                                {
                                    return;
                                }
                                try
                                {
                                    // The shop status set after export is the configured one
                                    // unless the invoice brought a positive EndState. For example,
                                    // a setting of 5 with EndState 7 gives 7, while EndState 0
                                    // keeps 5.
                                    int invoiceChangeStatus = this.uProdukty.InvoiceChangeStatus;
                                    if (zDok.EndState != null && zDok.EndState.Value > 0)
                                    {
                                        invoiceChangeStatus = zDok.EndState.Value;
                                    }
                                    // The transaction must begin before Conn and Trans are copied,
                                    // because the handler works on the transaction that the
                                    // connection has just opened.
                                    iConnection.BeginTransaction();
                                    InvoiceERP.UrlAPI = iConnection.Dane.UrlAPI;
                                    InvoiceERP.Conn = iConnection.Dane.Conn;
                                    InvoiceERP.Trans = iConnection.Dane.Trans;
                                    // A new input object is made for every invoice, with its own
                                    // GUID when OnlyOneConnection is on.
                                    InvoiceERP.Dane = new lormeVan.Set.Connection.Wejcie
                                    {
                                        AppConfig = new DbConfigParameters(),
                                        DefaultConfig = new DbConfigParametersDefault(),
                                        IdUstawienia = IdUstawienia,
                                        GUID = uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty,
                                        evLog = evLog,
                                        ErrorLogCmd = uProdukty.ErrorLogCmd
                                    };
                                    DbConfigParameters cfg = new DbConfigParameters();
                                    if (zDok.Lines != null && zDok.Lines.Count > 0)
                                    {
                                        lormeVan.Set.Faktury.Message result = null;
                                        // Database credentials from DbConfigParameters are
                                        // decrypted with CryptoDES and given to the handler. A
                                        // non-empty SecondDatabaseName takes the place of
                                        // DatabaseName.
                                        InvoiceERP.ConnectionInfo = new lormeVan.Set.Zamowienia.ConnectionInfo
                                        {
                                            AppPassword = bralaVik.Cryptography.CryptoDES.Decrypt(cfg.AppPassword),
                                            AppUserName = bralaVik.Cryptography.CryptoDES.Decrypt(cfg.AppUserName),
                                            DatabaseName = (!string.IsNullOrEmpty(cfg.SecondDatabaseName)) ? cfg.SecondDatabaseName : cfg.DatabaseName,
                                            IsWindowsAuthentication = cfg.IsWindowsAuthentication,
                                            Password = bralaVik.Cryptography.CryptoDES.Decrypt(cfg.Password),
                                            Server = cfg.Server,
                                            UserName = bralaVik.Cryptography.CryptoDES.Decrypt(cfg.UserName),
                                            Przekazano = true
                                        };
                                        // A retail invoice without NIP is first added as a
                                        // receipt, and the invoice is added after it only when the
                                        // receipt succeeds. When the receipt fails, its message
                                        // becomes the result and no invoice is added.
                                        if (zDok.IsDetal && string.IsNullOrEmpty(zDok.TAXID))
                                        {
                                            lormeVan.Set.Faktury.Message message = InvoiceERP.AddReceipt(zDok);
                                            if (message.Result)
                                            {
                                                // A receipt with an ERP document above 0 is logged
                                                // as type 27 with the receipt message.
                                                if (message.OrderERP > 0)
                                                {
                                                    wyslane receiptLog = new wyslane
                                                    {
                                                        log_Data = new DateTime?(DateTime.Now),
                                                        log_Dokument = message.OrderERP,
                                                        log_Sklep = new int?(IdUstawienia),
                                                        log_Typ = new int?(27),
                                                        log_ShopStatus = null,
                                                        log_Msg = string.Format("paragon do: {0}", message.Msg)
                                                    };
                                                    db.SingleInsert(receiptLog);
                                                }
                                                // AddInvoice for a retail invoice runs with swapped
                                                // ids: OrderID becomes the old ErpId, and ErpId
                                                // becomes the receipt's id. With OrderID 500, ErpId
                                                // 42 and receipt Id 77, AddInvoice sees OrderID 42
                                                // and ErpId 77. Afterwards OrderID is back to 500,
                                                // while ErpId stays 77.
                                                int? rebuildOrderId = zDok.OrderID;
                                                zDok.IsRetailInvoice = RetailInvoice;
                                                zDok.OrderID = zDok.ErpId;
                                                zDok.ErpId = message.Id;
                                                // The receipt is printed only when it is new, a
                                                // fiscal device is set, the currency is PLN and the
                                                // country is PL or POLAND in any letter case. In
                                                // every other case the reason is written to the log
                                                // instead.
                                                if (!message.IsExist && zDok.FiscalDevice > 0 && zDok.Currency == "PLN"
                                                && (zDok.Country.ToUpper() == "PL" || zDok.Country.ToUpper() == "POLAND"))
                                                {
                                                    InvoiceERP.PrintReceipt(new lormeVan.Set.Faktury.ReceiptPrintInput
                                                    {
                                                        DokId = message.Id,
                                                        Printer = zDok.FiscalDevice,
                                                        Time = zDok.TimeReceipt,
                                                        PrintName = zDok.ReceiptPrinter,
                                                        ReceiptType = 1,
                                                        WybranyWzorzec = zDok.WzorceReceipt
                                                    });
                                                }
                                                else
                                                {
                                                    if (message.IsExist)
                                                    {
                                                        evLog.WriteEntry(string.Format("Paragon o numerze {0} już istnieje. Pomijam drukowanie,", message.Msg), EventType.Green);
                                                    }
                                                    else
                                                    {
                                                        evLog.WriteEntry(string.Format("Nie zostanie wydrukowany ponieważ brakuje informacji: FiscalDevice={0}, Currency={1}, Country={2}", zDok.FiscalDevice, zDok.Currency, zDok.Country.ToUpper()), EventType.Green);
                                                    }
                                                }
                                                // The event id is kept from this call. It only
                                                // matters to the queue step if the invoice ends up
                                                // failed.
                                                result = InvoiceERP.AddInvoice(zDok);
                                                eventId = result.EventID;

                                                zDok.OrderID = rebuildOrderId;
                                            }
                                            else
                                            {
                                                result = message;
                                            }
                                        }
                                        else
                                        {
                                            // Non-retail path: the invoice is added directly. A
                                            // receipt is printed after it only for types 1 and 2
                                            // with a fiscal device, and that type is passed on as
                                            // ReceiptType.
                                            result = InvoiceERP.AddInvoice(zDok);
                                            if (result.Result && zDok.FiscalDevice > 0)
                                            {
                                                if (zDok.IsAdditionalType == 1 || zDok.IsAdditionalType == 2)
                                                {
                                                    InvoiceERP.PrintReceipt(new lormeVan.Set.Faktury.ReceiptPrintInput
                                                    {
                                                        DokId = result.Id,
                                                        Printer = zDok.FiscalDevice,
                                                        Time = zDok.TimeReceipt,
                                                        PrintName = zDok.ReceiptPrinter,
                                                        ReceiptType = zDok.IsAdditionalType,
                                                        WybranyWzorzec = zDok.WzorceReceipt
                                                    });
                                                }

                                            }
                                            // A successful invoice with an ERP document above 0
                                            // and a returned number is logged as type 57. This log
                                            // is written only in the non-retail path.
                                            if (result.Result && result.OrderERP > 0 && !string.IsNullOrEmpty(result.NumberKsef))
                                            {
                                                wyslane ksefLog = new wyslane
                                                {
                                                    log_Data = new DateTime?(DateTime.Now),
                                                    log_Dokument = result.OrderERP,
                                                    log_Sklep = new int?(IdUstawienia),
                                                    log_Typ = new int?(57),
                                                    log_ShopStatus = null,
                                                    log_Msg = string.Format("numer ksef: {0}", result.NumberKsef)
                                                };
                                                db.SingleInsert(ksefLog);
                                            }
                                        }
                                        // sentToShop becomes true only when the full invoice, with
                                        // its file, is sent to the shop successfully. The export
                                        // row and the status log depend on it.
                                        bool sentToShop = false;
                                        if (result.Result)
                                        {

                                            // An invoice with RodzajFakturyKsef above 0 that came
                                            // back without NumberKsef is neither printed nor sent
                                            // yet. The shop only gets a status message, with
                                            // OnlyStatus set and no file, and sentToShop stays
                                            // false.
                                            bool ksefPending = zDok.RodzajFakturyKsef > 0 && string.IsNullOrEmpty(result.NumberKsef);
                                            if (ksefPending)
                                            {
                                                if (evLog != null)
                                                {
                                                    evLog.WriteEntry(string.Format("Ksef: {0}", result.Msg), EventType.Green);
                                                }
                                                // order_id falls back to 0 when OrderID is null; the
                                                // invoice and payment dates fall back to the current
                                                // time when the result has none.
                                                emoToolKit.Eksport.Interface.Documents.InputInvoice inputInvoice = new emoToolKit.Eksport.Interface.Documents.InputInvoice
                                                {
                                                    OnlyStatus = true,
                                                    ContentFile = null,
                                                    invoice_id = (long)zDok.InvoiceId,
                                                    invoice_number = result.Msg,
                                                    currency = zDok.Customer.FullName,
                                                    invoice_date = ((result.DocumentDate != null) ? result.DocumentDate.GetValueOrDefault() : DateTime.Now),
                                                    payment_date = ((result.PaymentDate != null) ? result.PaymentDate.GetValueOrDefault() : DateTime.Now),
                                                    payment_method = zDok.Payment,
                                                    sum = zDok.Total,
                                                    OrderStatus = invoiceChangeStatus,
                                                    order_id = (long)(zDok.OrderID ?? 0)
                                                };
                                                this.makeOrderMsg(inputInvoice);
                                            }
                                            else
                                            {
                                                // PrintInvoice produces the document file, which
                                                // serves both for a physical print and as
                                                // ContentFile for the shop. It therefore runs even
                                                // when no printer is set.
                                                int ERPId = result.Id;
                                                lormeVan.Set.Faktury.Message printResult = InvoiceERP.PrintInvoice(new lormeVan.Set.Faktury.IvoicePrintInput
                                                {
                                                    IsCorrectionDocument = result.IsCorrectionDocument,
                                                    IdDokumentu = ERPId,
                                                    PrintName = zDok.PrinterName,
                                                    WybranyWzorzec = zDok.Wzorce,
                                                    IsDetal = zDok.IsDetal ? 1 : 0
                                                });
                                                // The physical print is skipped in three cases:
                                                // types 1 and 2 when InvoiceNoPrinterReceipt is on;
                                                // an empty printer name or No printer; or no file
                                                // returned.
                                                bool printFile = true;
                                                if ((zDok.IsAdditionalType == 1 || zDok.IsAdditionalType == 2) && uProdukty.InvoiceNoPrinterReceipt)
                                                {
                                                    printFile = false;
                                                }
                                                if (printFile && !string.IsNullOrEmpty(zDok.PrinterName) && zDok.PrinterName != "No printer" && printResult.ContentFile != null)
                                                {
                                                    if (uProdukty.ErrorLogCmd)
                                                    {
                                                        evLog.WriteEntry("---Start---" + zDok.PrinterName, EventType.Green);
                                                    }
                                                    emoToolKit.Parcel.Formatki.PrintPDF.PrintFile(printResult.ContentFile, zDok.PrinterName, evLog);
                                                    if (uProdukty.ErrorLogCmd)
                                                    {
                                                        evLog.WriteEntry("---Ended---" + zDok.PrinterName, EventType.Green);
                                                    }
                                                }
                                                // Everything that tells the shop about the invoice
                                                // depends on PrintInvoice succeeding. A failed print
                                                // is logged as type 39, and the shop gets no
                                                // message.
                                                if (printResult.Result)
                                                {
                                                    // With AddInvoice on and no series set,
                                                    // IsSendShopInvoice becomes false. It is a local
                                                    // shared by the whole run, so no later invoice in
                                                    // this run sends its file either.
                                                    if (uProdukty.AddInvoice && uProdukty.InvoiceSeries == 0)
                                                    {
                                                        IsSendShopInvoice = false;
                                                    }
                                                    // A type 26 log records the exported invoice with
                                                    // the ERP message, written only when the ERP
                                                    // document id is above 0.
                                                    if (result.OrderERP > 0)
                                                    {
                                                        wyslane invoiceLog = new wyslane
                                                        {
                                                            log_Data = new DateTime?(DateTime.Now),
                                                            log_Dokument = result.OrderERP,
                                                            log_Sklep = new int?(IdUstawienia),
                                                            log_Typ = new int?(26),
                                                            log_ShopStatus = null,
                                                            log_Msg = string.Format("faktura do: {0}", result.Msg)
                                                        };
                                                        db.SingleInsert(invoiceLog);
                                                    }
                                                    if (IsSendShopInvoice)
                                                    {
                                                        // The full input carries the file and the ERP ids.
                                                        // document_name is the correction title only when
                                                        // IsAdditionalType is 15 and the VAT invoice title
                                                        // otherwise.
                                                        emoToolKit.Eksport.Interface.Documents.InputInvoice shopInvoiceInput = new emoToolKit.Eksport.Interface.Documents.InputInvoice
                                                        {
                                                            IsCorrectionDocument = result.IsCorrectionDocument,
                                                            ChangeField2 = uProdukty.InvoiceChangeField2,
                                                            ContentFile = printResult.ContentFile,
                                                            invoice_id = (long)zDok.InvoiceId,
                                                            invoice_number = result.Msg,
                                                            currency = zDok.Currency,
                                                            invoice_date = ((result.DocumentDate != null) ? result.DocumentDate.GetValueOrDefault() : DateTime.Now),
                                                            payment_date = ((result.PaymentDate != null) ? result.PaymentDate.GetValueOrDefault() : DateTime.Now),
                                                            payment_method = zDok.Payment,
                                                            sum = zDok.Total,
                                                            OrderStatus = invoiceChangeStatus,
                                                            order_id = (long)(zDok.OrderID ?? 0),
                                                            invoice_ERPID = result.Id,
                                                            order_number = zDok.Numer,
                                                            document_name = ((zDok.IsAdditionalType == 15) ? "Faktura korygująca" : "Faktura VAT"),
                                                        };
                                                        // Under a series, the invoice is attached to the
                                                        // shop order by ShopOrderID instead of OrderID, and
                                                        // AddInvoice is set. A ShopOrderID of 0 keeps the
                                                        // plain send.
                                                        if (uProdukty.AddInvoice && uProdukty.InvoiceSeries > 0 && zDok.ShopOrderID > 0)
                                                        {
                                                            shopInvoiceInput.SeriesId = uProdukty.InvoiceSeries;
                                                            shopInvoiceInput.order_id = (long)zDok.ShopOrderID;
                                                            shopInvoiceInput.AddInvoice = true;
                                                        }
                                                        sentToShop = this.makeOrderMsg(shopInvoiceInput);
                                                    }
                                                    else
                                                    {

                                                        // Without the file send, the shop gets a status-only
                                                        // message when InvoiceSendState is on. A failed call
                                                        // is only logged, and sentToShop stays false.
                                                        if (uProdukty.InvoiceSendState)
                                                        {
                                                            emoToolKit.Eksport.Interface.Documents.InputInvoice statusInput = new emoToolKit.Eksport.Interface.Documents.InputInvoice
                                                            {
                                                                ChangeField2 = uProdukty.InvoiceChangeField2,
                                                                ContentFile = null,
                                                                OnlyStatus = true,
                                                                invoice_id = (long)zDok.InvoiceId,
                                                                invoice_number = result.Msg,
                                                                currency = zDok.Customer.FullName,
                                                                invoice_date = ((result.DocumentDate != null) ? result.DocumentDate.GetValueOrDefault() : DateTime.Now),
                                                                payment_date = ((result.PaymentDate != null) ? result.PaymentDate.GetValueOrDefault() : DateTime.Now),
                                                                payment_method = zDok.Payment,
                                                                sum = zDok.Total,
                                                                OrderStatus = invoiceChangeStatus,
                                                                order_id = (long)(zDok.OrderID ?? 0)
                                                            };
                                                            if (uProdukty.AddInvoice && uProdukty.InvoiceSeries > 0 && zDok.ShopOrderID > 0)
                                                            {
                                                                statusInput.SeriesId = uProdukty.InvoiceSeries;
                                                                statusInput.order_id = (long)zDok.ShopOrderID;
                                                                statusInput.AddInvoice = true;
                                                            }
                                                            if (!this.makeOrderMsg(statusInput))
                                                            {
                                                                if (evLog != null)
                                                                {
                                                                    evLog.WriteEntry("błąd połączenia do API: " + result.Msg, EventLogEntryType.Error);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // After a successful send, an existing export row
                                                    // for this ERP id and shop is updated rather than a
                                                    // second one being added. Without one, a new row is
                                                    // inserted. Either way eksz_Eksport is false and the
                                                    // date is the current time.
                                                    if (sentToShop)
                                                    {
                                                        eksport_faktur exportEntry = (from xW in db.eksport_faktur
                                                                                      where xW.eksz_Id == result.Id && xW.eksz_Sklep == IdUstawienia
                                                                                      select xW).FirstOrDefault();
                                                        if (exportEntry != null)
                                                        {
                                                            exportEntry.eksz_Eksport = new bool?(false);
                                                            exportEntry.eksz_Data = new DateTime?(DateTime.Now);
                                                            db.SingleUpdate(exportEntry);
                                                        }
                                                        else
                                                        {
                                                            db.SingleInsert(new eksport_faktur
                                                            {
                                                                eksz_Data = new DateTime?(DateTime.Now),
                                                                eksz_Eksport = new bool?(false),
                                                                eksz_Id = result.Id,
                                                                eksz_Sklep = IdUstawienia
                                                            });
                                                        }
                                                        // The status name comes from mapStatus, matched by
                                                        // shop and status id. Without a matching row, the
                                                        // text shows the configured InvoiceChangeStatus
                                                        // number, or NULL when that is 0 or less.
                                                        statusy xStatus = null;
                                                        if (invoiceChangeStatus > 0)
                                                        {
                                                            xStatus = (from xW in mapStatus
                                                                       where xW.st_Sklep == IdUstawienia && xW.st_SklepId == invoiceChangeStatus
                                                                       select xW).FirstOrDefault<statusy>();
                                                        }
                                                        string msg_text = string.Empty;
                                                        if (xStatus != null)
                                                        {
                                                            msg_text = string.Format("-> zmiana statusu na {0}", xStatus.st_Nazwa);
                                                        }
                                                        else
                                                        {
                                                            string format = "-> zmiana statusu na {0}";
                                                            object statusText = uProdukty.InvoiceChangeStatus > 0 ? uProdukty.InvoiceChangeStatus.ToString() : "NULL";
                                                            msg_text = string.Format(format, statusText);
                                                        }
                                                        // The status change is logged as type 21 only when
                                                        // the ERP document id is above 0.
                                                        if (result.OrderERP > 0)
                                                        {
                                                            wyslane statusLog = new wyslane
                                                            {
                                                                log_Data = new DateTime?(DateTime.Now),
                                                                log_Dokument = result.OrderERP,
                                                                log_Sklep = new int?(IdUstawienia),
                                                                log_Typ = new int?(21),
                                                                log_ShopStatus = null,
                                                                log_Msg = msg_text
                                                            };
                                                            db.SingleInsert(statusLog);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // A failed print is logged as type 39 when there is
                                                    // an ERP document, and sentToShop is reset to false.
                                                    if (result.OrderERP > 0)
                                                    {
                                                        wyslane printErrorLog = new wyslane
                                                        {
                                                            log_Data = new DateTime?(DateTime.Now),
                                                            log_Dokument = result.OrderERP,
                                                            log_Sklep = new int?(IdUstawienia),
                                                            log_Typ = new int?(39),
                                                            log_ShopStatus = null,
                                                            log_Msg = string.Format("nie udało się wydrukować {0}: {1}", "faktury", "-")
                                                        };
                                                        db.SingleInsert(printErrorLog);
                                                    }
                                                    if (evLog != null)
                                                    {
                                                        evLog.WriteEntry("Bład wydruku: " + printResult.Msg, EventLogEntryType.Error);
                                                    }
                                                    sentToShop = false;
                                                }
                                            }
                                            // The ERP transaction commits after printing and the
                                            // shop messages, for every successful add, including
                                            // one whose print failed. A Document row then records
                                            // the shop number, the invoice id and the ERP id and
                                            // number. Type 0 is stored as 2, and other types go
                                            // through TranslateType.GetTypeDoc.
                                            iConnection.Commit();
                                            Document documentEntry = new Document
                                            {
                                                doc_Number = zDok.Numer,
                                                doc_SklepId = new int?(IdUstawienia),
                                                doc_TypeId = ((zDok.IsAdditionalType == 0) ? 2 : subiekt2sklep.model.TranslateType.GetTypeDoc(zDok.IsAdditionalType)),

                                                dok_Date = DateTime.Now,
                                                dok_NumberId = zDok.InvoiceId,
                                                dok_SubiektId = result.Id,
                                                dok_ERPNumber = result.Msg,
                                                dok_ShopOrderID = zDok.OrderID != null ? (long?)zDok.OrderID.Value : (long?)null,
                                                doc_HostName = Form1.HostName(),
                                                doc_Version = Form1.GetAppVersion()
                                            };
                                            db.SingleInsert(documentEntry);
                                            db.SaveChanges();
                                        }
                                        else
                                        {
                                            // On failure, an ERP event id that maps to a positive
                                            // shop status for this shop triggers an order message
                                            // that sets that status. The message is sent with
                                            // AlwaysSendStatus and IsOrderEvent.
                                            if (result.EventID > 0)
                                            {
                                                status_msg status = events.FirstOrDefault(x=> x.msgs_Sklep == IdUstawienia && x.msgs_Message == result.EventID);
                                                if (status != null && status.msgs_Status != null && status.msgs_Status.Value > 0)
                                                {
                                                    eventId = result.EventID;
                                                    MakeOrderMsg orderMsg = new MakeOrderMsg();
                                                    orderMsg.EventID = result.EventID;
                                                    orderMsg.EventName = String.Empty;
                                                    orderMsg.id = zDok.EmoShopID;
                                                    orderMsg.extId = 0;
                                                    orderMsg.extNr = dane.Numer;
                                                    orderMsg.numer = zDok.EmoShopNumer;
                                                    orderMsg.GUID = zDok.EmoShopGUID;
                                                    orderMsg.SelectedState = status.msgs_Status.Value;
                                                    sklep_zam.MessageInput messageInput = new sklep_zam.MessageInput
                                                    {
                                                        AlwaysSendStatus = true,
                                                        IsOrderEvent = true,
                                                        msg = orderMsg,
                                                        status = status.msgs_Status ?? 0,
                                                        suma = zDok.Total,
                                                        evLog = evLog,
                                                        IdUstawienia = IdUstawienia,
                                                        uProdukty = uProdukty,
                                                        uWebserwis = uWebserwis,
                                                        uSMTP = uSMTP,
                                                        lines = dane.Lines,
                                                        ConnStrEmo = ConnStrEmo,
                                                        MarketPlace = 0,
                                                        COD = false
                                                    };
                                                    sklep_zam.makeOrderMsg(messageInput);
                                                }
                                            }
                                            // errMsg keeps the latest failure message. The queue
                                            // step below uses it to decide whether the order goes
                                            // back into the queue.
                                            errMsg = result.Msg;
                                            isError = true;
                                            // For program 7, a result whose message contains
                                            // CONNECTION_ERROR marks the connection for reconnect
                                            // before the rollback.
                                            if(IdProgramu == 7 && result.Msg.Contains("CONNECTION_ERROR"))
                                            {
                                                iConnection.IsReconnect = true;
                                                evLog.WriteEntry("Deadlock", EventLogEntryType.Information);
                                            }
                                            iConnection.Rollback();
                                            evLog.WriteEntry(string.Format("Bład: {0} - {1}", zDok.Numer, result.Msg), EventLogEntryType.Error);
                                            // The error log is keyed by OrderID and written only
                                            // when OrderID is above 0.
                                            if (zDok.OrderID != null)
                                            {
                                                if (zDok.OrderID.Value > 0)
                                                {
                                                    wyslane errorLog = new wyslane
                                                    {
                                                        log_Data = new DateTime?(DateTime.Now),
                                                        log_Dokument = zDok.OrderID.Value,
                                                        log_Sklep = new int?(IdUstawienia),
                                                        log_Typ = new int?(39),
                                                        log_ShopStatus = null,
                                                        log_Msg = string.Format("Faktura Sklep: {0} ERP: {1}", zDok.Numer, result.Msg)
                                                    };
                                                    db.SingleInsert(errorLog);
                                                }
                                            }
                                        }
                                        // A success and an ERP failure each produce one report
                                        // row. Faktura holds the ERP number only on success, and
                                        // Komunikat holds the message only on failure. Shop and
                                        // ERP both hold the serialized zDok.
                                        xReport.Add(new Raport
                                        {
                                            SendShop = sentToShop,
                                            Error = !result.Result,
                                            Faktura = (result.Result ? result.Msg : string.Empty),
                                            Id = result.Id,
                                            Sklep = zDok.Numer,
                                            Klient = zDok.Customer.FullName,
                                            Komunikat = (result.Result ? "" : result.Msg),
                                            Shop = JsonSerializator.SerializeObject(zDok),
                                            ERP = JsonSerializator.SerializeObject(zDok)
                                        });
                                    }
                                }
                                catch (Exception ex3)
                                {
                                    // An exception rolls back the ERP transaction and reports the
                                    // invoice. errMsg is not updated here, so the queue step sees
                                    // the message of the latest ERP failure in this run, or an
                                    // empty string.
                                    isError = true;
                                    iConnection.Rollback();
                                    xReport.Add(new Raport
                                    {
                                        SendShop = false,
                                        Id = 0,
                                        Faktura = string.Empty,
                                        Sklep = zDok.Numer,
                                        ERP = string.Empty,
                                        Klient = zDok.Customer.FullName,
                                        Error = true,
                                        Komunikat = string.Format("Błąd: {0}{1}{2}", ex3.Message, System.Environment.NewLine, ex3.StackTrace),
                                        Shop = JsonSerializator.SerializeObject(zDok)
                                    });
                                    if (evLog != null)
                                    {
                                        evLog.WriteEntry(string.Format("Bład {0}-{1}", zDok.Numer, ex3.Message), EventLogEntryType.Error);
                                    }
                                    if (zDok.OrderID != null)
                                    {
                                        if (zDok.OrderID.Value > 0)
                                        {
                                            // The log insert is wrapped so that a failure while
                                            // writing it does not stop the loop.
                                            try
                                            {
                                                wyslane errorLog = new wyslane
                                                {
                                                    log_Data = new DateTime?(DateTime.Now),
                                                    log_Dokument = zDok.OrderID.Value,
                                                    log_Sklep = new int?(IdUstawienia),
                                                    log_Typ = new int?(39),
                                                    log_ShopStatus = null,
                                                    log_Msg = string.Format("Dokument Sklep: {0} ERP: {1}", zDok.Numer, ex3.Message)
                                                };
                                                db.SingleInsert(errorLog);
                                            }
                                            catch
                                            {
                                            }
                                        }
                                    }
                                }
                                // With checkFileBWS on, every imported invoice updates its queue
                                // entry whatever the outcome, and a success is confirmed with 3. A
                                // failure is confirmed with 3 only when errMsg is exactly create
                                // or update contractor. Any other message sends the order back: it
                                // is confirmed with TypeBSWDoc when CheckEvent accepts eventId,
                                // and set with 12 otherwise.
                                if (checkFileBWS)
                                {
                                    sklep_zam.WhatNumber kolejka = new sklep_zam.WhatNumber
                                    {
                                        GUID = string.Empty
                                    };
                                    // The queue key comes from getOrderID using OrderID, or 0 when
                                    // it is null, together with the shop number. The
                                    // connection-failure branch uses EmoShopID instead.
                                    int? orderID = zDok.OrderID;
                                    kolejka.OrderId = ((orderID != null) ? orderID.GetValueOrDefault() : 0);
                                    kolejka.OrderNumber = zDok.Numer;
                                    kolejka.Webserwis = uWebserwis.typWebserwisu;
                                    string orderNumber = sklep_zam.getOrderID(kolejka);
                                    if (isError)
                                    {
                                        bool retryable = errMsg != "create or update contractor" || errMsg.Contains("Nie udało się wykonać zapisu, ponieważ następny rekord, pod celowo unikatowym polem, zawiera powtórzony identyfikator:");
                                        if (retryable)
                                        {
                                            if (sklep_zam.CheckEvent(eventId))
                                            {
                                                Form1.ConfirmQueue(orderNumber, Form1.TypeBSWDoc, IdUstawienia);
                                            }
                                            else
                                            {
                                                Form1.SetQueue("12", orderNumber, IdUstawienia, string.Empty);
                                            }
                                        }
                                        else
                                        {
                                            Form1.ConfirmQueue(orderNumber, 3, IdUstawienia);
                                        }
                                    }
                                    else
                                    {
                                        Form1.ConfirmQueue(orderNumber, 3, IdUstawienia);
                                    }
                                }
                            }
                            else
                            {
                                xReport.Add(new Raport
                                {
                                    SendShop = false,
                                    ERP = string.Empty,
                                    Klient = zDok.Customer.FullName,
                                    Error = false,
                                    Faktura = string.Empty,
                                    Sklep = zDok.Numer,
                                    Id = 0,
                                    Komunikat = "Pominięto numer sklepu: " + zDok.Numer,
                                    Shop = JsonSerializator.SerializeObject(zDok)
                                });
                            }
                            // Progress is reported through bWexport, not through the worker
                            // parameter. The processing rows for this invoice are removed for
                            // every invoice, whether it was posted, failed or skipped.
                            this.bWexport.ReportProgress(progress);
                            List<Document_Processing> processing = db.Documents_Processing.Where((xW)=> xW.proc_Number == zDok.Numer && xW.proc_SklepId == this.IdUstawienia && xW.proc_TypeId == (int)ProcessingType.Invoice && xW.proc_NumberId == zDok.InvoiceId).ToList<Document_Processing>();
                            db.BulkDelete(processing);
                            progress++;
                        }

                    }
                }
                else
                {
                    // When the ERP connection did not open, each imported invoice is reported as
                    // an error with the connection's message. With checkFileBWS on, it is also
                    // queued with 20. Other invoices are reported as skipped, nothing is posted,
                    // and no processing rows are removed.
                    this.errMsg = iConnection.ErrMsg;
                    try
                    {
                        foreach (lormeVan.Set.Faktury.Invoice zDok in invoices)
                        {
                            Viewer viewer = xViewer.Where((Viewer xW) => xW.Id == zDok.InvoiceId).FirstOrDefault();
                            if (viewer != null && viewer.Import)
                            {
                                string str = sklep_zam.getOrderID(new sklep_zam.WhatNumber
                                {
                                    GUID = string.Empty,
                                    OrderId = zDok.EmoShopID,
                                    OrderNumber = zDok.EmoShopNumer,
                                    Webserwis = this.uWebserwis.typWebserwisu
                                });
                                if (checkFileBWS)
                                {
                                    Form1.SetQueue("20", str, IdUstawienia, string.Empty);
                                }
                                xReport.Add(new Raport
                                {
                                    SendShop = false,
                                    ERP = string.Empty,
                                    Klient = zDok.Customer.FullName,
                                    Sklep = zDok.Numer,
                                    Error = true,
                                    Faktura = string.Empty,
                                    Id = 0,
                                    Komunikat = this.errMsg,
                                    Shop = null
                                });
                                if (evLog != null)
                                {
                                    evLog.WriteEntry(string.Format("Blad: {0} - {1}", this.errMsg, zDok.Numer), EventLogEntryType.Error);
                                }
                            }
                            else
                            {
                                xReport.Add(new Raport
                                {
                                    SendShop = false,
                                    ERP = string.Empty,
                                    Klient = zDok.Customer.FullName,
                                    Error = false,
                                    Faktura = string.Empty,
                                    Sklep = zDok.Numer,
                                    Id = 0,
                                    Komunikat = "Pominięto numer sklepu: " + zDok.Numer,
                                    Shop = null
                                });
                            }
                        }
                    }
                    catch (Exception ex4)
                    {
                        // An exception in this reporting loop is only logged, and invoices after
                        // it get no report row.
                        evLog?.WriteEntry("Blad:" + ex4.Message, EventLogEntryType.Error);
                    }
                }
            }

            try
            {
                // The report is sent only when SendIvoiceReport is on and it has rows. With
                // SendOrdersErrorReport on, only error rows are sent, and nothing is sent when
                // there are none.
                if (uProdukty.SendIvoiceReport && xReport != null)
                {
                    if (xReport.Count > 0)
                    {
                        if (uProdukty.SendOrdersErrorReport == true)
                        {
                            List<Raport> errorReport = xReport.Where(xW => xW.Error).ToList();
                            if (errorReport.Count > 0)
                                SendRaport(errorReport);
                        }
                        else
                            SendRaport(xReport);
                    }
                }
            }
            catch (Exception ex5)
            {
                if (evLog != null) evLog.WriteEntry("Blad:" + ex5.Message, EventLogEntryType.Error);
            }
            // przerwij is cleared only on this normal end. A cancellation, or an exception that
            // escapes earlier, leaves it as it was.
            przerwij = false;
        }
    }
}
