/*
 * Fetches shop orders and imports the ticked ones into the ERP. ZaladujZamowienia builds fetch
 * criteria from the input and shop settings, asks the export engine for orders, marks them as
 * being processed through Zablokuj, and returns them with one grid row each. export takes the
 * orders ticked in that grid, reads the configuration maps once, opens a single ERP connection and
 * hands each order to ZamowienieDoERP. For each order, ZamowienieDoERP either imports it in its
 * own transaction or, in the update-only modes, passes it to Aktualizuj. Every order ends as a
 * ReportViewModel built by Raport. The handler counters in the Przydzial list and the static
 * fields dtStart and IloscPrzetwarzanychZamowien are changed as the run goes on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.Rejestry.Helpers;
using bralaVik.web;
using emoToolKit.objekty;
using emoToolKit.objekty.ERP;
using lormeVan.Set.Connection;
using lormeVan.Set.Zamowienia;
using subiekt2sklep.model;
using Telerik.WinControls.UI;
using Z.EntityFramework.Extensions;
using OrderViewModel = bralaVik.web.OrderViewModel;
using Produkty = bralaVik.Rejestry.Helpers.Produkty;
using VatMap = lormeVan.Set.Zamowienia.VatMap;
using zamowienia = subiekt2sklep.model.zamowienia;

namespace subiekt2sklep.Formatki
{
    /// <summary>
    /// Rodzaj dokumentu oznaczonego w Documents_Processing jako przetwarzany (proc_TypeId):
    /// zamówienia, paragony i faktury sklepu.
    /// </summary>
    public enum ProcessingType
    {
        /// <summary>
        /// The numeric values are written to and compared with proc_TypeId in Documents_Processing,
        /// and Document_Order is also passed to StampQueueEvent, so renumbering would stop existing
        /// rows from matching.
        /// </summary>
        Document_Order = 0,
        Receipt = 1,
        Invoice = 2
    }

    /// <summary>
    /// Jeden wiersz raportu z przyjęcia zamówień sklepu do ERP (okno sklep_rap, raport e-mail).
    /// </summary>
    public class ReportViewModel
    {
        /// <summary>
        /// DisplayName supplies the caption that a component reading System.ComponentModel
        /// attributes, such as a bound grid, shows for the property; properties without it show
        /// their own name.
        /// </summary>
        [DisplayName("Id")]
        public long Id { get; set; }
        [DisplayName("Numer sklepu")]
        public string Numer { get; set; }
        [DisplayName("Zamówienie ERP")]
        public string Zamowienie { get; set; }
        [DisplayName("Klient")]
        public string Klient { get; set; }
        [DisplayName("Kwota")]
        public decimal Kwota { get; set; }
        [DisplayName("Waluta")]
        public string Waluta { get; set; }
        [DisplayName("Dostawa")]
        public string Dostawa { get; set; }
        [DisplayName("Ilość pozycji")]
        public int Ilosc { get; set; }
        /// <summary>
        /// Raport fills Transakcja and WebAPI from the same argument, so in rows built in this file
        /// the two columns always agree.
        /// </summary>
        [DisplayName("Transakcja")]
        public bool Transakcja { get; set; }
        /// <summary>
        /// Set from Raport's erp argument. It is true for an order already in the ERP even when no
        /// transaction ran here, as in the "already imported" row.
        /// </summary>
        [DisplayName("ERP")]
        public bool Subiekt { get; set; }
        [DisplayName("WebAPI")]
        public bool WebAPI { get; set; }
        /// <summary>
        /// Raport copies dane.ZamUpdate here on the import path. It passes true for update-only
        /// modes and for the "not yet imported" message.
        /// </summary>
        [DisplayName("Aktualizacja")]
        public bool Aktualizacja { get; set; }
        /// <summary>
        /// export treats exactly "OK" as success. Any other text, including the "already imported"
        /// message, is appended to errMsg and logged as a warning.
        /// </summary>
        [DisplayName("Komunikat")]
        public string Komunikat { get; set; }
        /// <summary>
        /// Filled from the result's Id, or 0 when there is no result. On the update path it is
        /// always erpId, because Aktualizuj resets Id before reporting.
        /// </summary>
        public int emoIdDokument { get; set; }
        /// <summary>
        /// Raport does not set emoIdKlient or PhotosZArchiwum, so rows built in this file keep 0
        /// and false.
        /// </summary>
        public int emoIdKlient { get; set; }
        public bool PhotosZArchiwum { get; set; }
        /// <summary>Czasy kroków przyjęcia zamówienia (okno rapTime_cs).</summary>
        public List<TimeDebug> Debugs { get; set; } = new List<TimeDebug>();
    }

    public partial class sklep_zam : RadForm
    {
        /// <summary>
        /// Pobiera ze sklepu (webserwis z ustawień uWebserwis) zamówienia do przyjęcia w ERP: z
        /// ostatnich Days dni w stanach CurrentStates (bez stanów: te, które sklep oddaje jako nowe),
        /// po dacie zmian ZamUpdateData przy aktualizacji, albo tylko wskazane (OneOrderID,
        /// OneOrderIDs, OrderNumbers). Zamówienia już przyjęte są pomijane, chyba że wymuszono
        /// aktualizację (ForceUpdate, ZamUpdate, tryby UpdateOrderOnly*) albo są w ReprocessOrderIDs.
        /// Bez WithOutProcessing pomija zamówienia przetwarzane teraz przez inne okno lub zadanie
        /// (Documents_Processing), a pobrane oznacza jako przetwarzane, dopóki ich nie zwolni
        /// RemoveCurrentOrders. Błąd webserwisu trafia do errMsg.
        /// </summary>
        public static LoadResult ZaladujZamowienia(LoadInput input)
        {
            // dtStart is a static field, so each load overwrites the start time seen by the form's
            // other static methods.
            dtStart = DateTime.Now;
            // The lists start empty so the early return on a web-service error still hands back
            // non-null collections.
            LoadResult result = new LoadResult
            {
                showOrder = new List<OrderViewModel>(),
                lOrders = new List<dok>(),
                lPrzydzial = new List<Przydzial>()
            };

            // The configuration is opened only to read the ERP flag list and to count input flags,
            // and it is disposed before the fetch.
            using (LoadConfiguration conf = new LoadConfiguration(input.IdUstawienia, input.ConnStr, input.ConnStrEmo) { evLog = input.evLog })
            {
                // GetQuery returns an empty string on any exception. An ERP without a
                // "FlagaParcel" query therefore leaves lERPFlags as the LoadResult default instead
                // of failing the load.
                string queryFlag = GetQuery(input.IdProgramu, "FlagaParcel");
                if (!string.IsNullOrEmpty(queryFlag))
                {
                    result.lERPFlags = conf.GetErpFlags(queryFlag);
                }
                // Flagi wejściowe nie dotyczą WF-MAG.
                result.checkFlag = input.IdProgramu != bralaVik.Programy.ERP.WFMAG && conf.GetFlagsEnter().Count > 0;
            }
            // GetPrzydzial returns an empty list when the database read fails. Handler assignment
            // is then skipped for this run rather than stopping the load.
            result.lPrzydzial = GetPrzydzial(input.IdUstawienia, input.ConnStrEmo, input.evLog);

            // Any one of the three update-only switches counts as an update run.
            bool tylkoAktualizacja = input.UpdateOrderOnlyFlag || input.UpdateOrderOnlyPayment || input.UpdateOrderOnlyPackage;
            // pobrane stays empty when forcing an update, in ZamUpdate, or in update-only modes.
            // The engine then gets no excluded ids and can return orders already imported.
            List<long> pobrane = new List<long>();
            if (!input.ForceUpdate && !input.ZamUpdate && !tylkoAktualizacja)
            {
                pobrane = GetPobrane(input);
            }

            Produkty uProdukty = input.uProdukty;
            // Non-numeric states are dropped before the call. For example, CurrentStates
            // ["1","abc","7"] gives Status [1,7], and a list with no numbers gives an empty
            // Status. ZmianyOd stays null unless ZamUpdate is set, and the attribute separator is
            // empty unless ExpAtrybut is on.
            emoToolKit.Eksport.zamowienia.Dane dane = new emoToolKit.Eksport.zamowienia.Dane
            {
                Status = input.CurrentStates.Select(s => int.TryParse(s, out int st) ? st : (int?)null).Where(s => s.HasValue).Select(s => s.Value).ToList(),
                ZamowieniaZPrzed = input.Days,
                ZmianyOd = input.ZamUpdate ? (DateTime?)input.ZamUpdateData : null,
                OneOrder = input.OneOrder,
                OneOrderID = input.OneOrderID,
                OneOrderIDs = input.OneOrderIDs,
                OrderNumbers = input.OrderNumbers,
                Downloaded = pobrane,
                ErpDB = input.ErpDB,
                ProgramId = input.IdProgramu,
                Wyroznik = uProdukty.ZamWyroznik ?? string.Empty,
                KrajDoAmazonPodWyroznikRedCart = uProdukty.KrajDoAmazonPodWyroznikRedCart,
                SeparatorAtrybutu = uProdukty.ExpAtrybut ? (uProdukty.SeparatorAtrybutu ?? string.Empty) : string.Empty,
                ExpAtrybuty = uProdukty.ExpAtrybut,
                SymbolToId = uProdukty.SymbolToId,
                DostawaZero = uProdukty.DostawaZero,
                TranslacjaJednostekMiar = uProdukty.TranslacjaJednostekMiar,
                RozbijSkladniki = uProdukty.RozbijSkladniki,
                SzukajPoEAN = uProdukty.szukajPoKodzieEAN,
                OrderPaymentsHistory = uProdukty.OrderPaymentsHistory,
                PresentmentCurrency = uProdukty.PresentmentCurrency,
                OrderAddShipnameToPaymentIfIsCOD = uProdukty.OrderAddShipnameToPaymentIfIsCOD,
                OrderSourceId = uProdukty.OrderSourceId,
                Attribut2Description = uProdukty.Attribut2Description,
                EnableUrlEncode = uProdukty.EnableUrlEncode,
                CheckERPNumber = uProdukty.CheckERPNumber
            };

            // A new engine is created for every load from the shop id, web-service settings,
            // product settings and the database connection string.
            emoToolKit.Eksport.zamowienia silnik = new emoToolKit.Eksport.zamowienia("Zam", input.IdUstawienia, input.uWebserwis, uProdukty, input.ConnStrEmo);
            // ErrMsg is checked after GetOrders. Any non-empty message discards the fetched orders
            // and returns before Zablokuj, so nothing is marked as processed.
            List<dok> zamowienia = silnik.GetOrders(dane);
            if (!string.IsNullOrEmpty(silnik.ErrMsg))
            {
                result.errMsg = silnik.ErrMsg;
                return result;
            }
            // This static counter holds the number returned by the web service before Zablokuj
            // drops busy orders, so it can exceed iloscZamowien.
            IloscPrzetwarzanychZamowien = zamowienia.Count;

            if (!input.WithOutProcessing)
            {
                // Zablokuj runs before the rows are built, so only orders this call managed to
                // mark, or the whole list if marking failed, reach the grid.
                zamowienia = Zablokuj(zamowienia, input.IdUstawienia, input.ConnStrEmo, input.evLog);
            }

            foreach (dok zDok in zamowienia)
            {
                // Each order is stamped with the shop id. MarketPlace is overwritten only when the
                // input carries a value, otherwise the engine's value stays.
                zDok.IdUstawienia = input.IdUstawienia;
                if (input.MarketPlace.HasValue)
                {
                    zDok.MarketPlace = input.MarketPlace.Value;
                }
                result.lOrders.Add(zDok);
                // DoWidoku sets Import to true, so every loaded order starts ticked for export.
                result.showOrder.Add(DoWidoku(zDok));
            }
            // Counts orders after Zablokuj filtering, unlike IloscPrzetwarzanychZamowien.
            result.iloscZamowien = result.lOrders.Count;
            return result;
        }

        /// <summary>
        /// Przyjmuje do ERP zaznaczone (Import) zamówienia z lOrders, każde we własnej transakcji
        /// przez 001 ImportDokumentu.Make: flagi wejściowe i przydział handlowca, magazyn z map
        /// dostawy, stanu lub źródła, sprawdzenie VIES. Przyjęte zamówienie zapisuje w zamowienia i
        /// zmienia jego stan w sklepie (makeOrderMsg; bez modułu 2sklep tylko zapis); gdy to się nie
        /// uda, dokument w ERP jest wycofany. W trybach UpdateOrderOnly* zmienia w ERP tylko
        /// płatność, flagę albo numer przesyłki zamówień już przyjętych. Każde zamówienie daje wiersz
        /// raportu; przerwanie przez użytkownika ustawia przerwij.
        /// </summary>
        public static ExportResult export(ExportInput input)
        {
            // errMsg starts empty because each failed order appends its own line to it.
            ExportResult result = new ExportResult
            {
                showReport = new List<ReportViewModel>(),
                errMsg = string.Empty,
                przerwij = false
            };
            // Orders are picked by the Id of ticked grid rows. For example, with row 10 ticked and
            // row 11 unticked, only order 10 is imported. Orders with no matching row are skipped.
            HashSet<long> zaznaczone = new HashSet<long>(input.showOrder.Where(o => o.Import).Select(o => o.Id));
            List<dok> doImportu = input.lOrders.Where(z => zaznaczone.Contains(z.Id)).ToList();
            // OneOrder narrows the ticked orders to OneOrderID. If that order is not ticked, the
            // list becomes empty and nothing is imported.
            if (input.OneOrder && input.OneOrderID.HasValue)
            {
                doImportu = doImportu.Where(z => z.Id == input.OneOrderID.Value).ToList();
            }
            // Returns with no report rows before any configuration read or ERP connection.
            if (doImportu.Count == 0)
            {
                return result;
            }

            // Overwrites IdProgramu on the input object itself, so DaneImportu, GetVatMap, GetConn
            // and Aktualizuj all see 6 for the rest of this call.
            if (new DbConfigParameters().IsNavireo)
            {
                input.IdProgramu = 6;
            }
            // One DaneInput is shared by every order. ZamowienieDoERP rewrites MagazynGlowny on it
            // before each import.
            DaneInput dane = DaneImportu(input);
            List<FlagInput> flagi;
            List<statusy> stany;
            List<MapWarehouseViewModel> mapDelivery;
            List<statusy> mapStatus;
            List<Source> mapSource;
            List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> flagiERP = new List<emoToolKit.Parcel.Formatki.UniversalControl.Flag>();
            // All maps are read once per export, before the ERP connection, and are reused for
            // every order.
            using (LoadConfiguration conf = new LoadConfiguration(input.IdUstawienia, input.ConnStr, input.ConnStrEmo) { evLog = input.evLog })
            {
                dane.VatMaps = conf.GetVatMap(input.IdProgramu);
                dane.Distributors = conf.GetDistributors();
                dane.MultiplicationWarehouse = conf.GetMultiplicationWarehouse();
                // The multiplication-warehouse mode is on whenever the map has at least one entry.
                dane.IsMultiplicationWarehouse = dane.MultiplicationWarehouse.Count > 0;
                // Input-flag rules are loaded only when checkFlag is set. Otherwise the list is
                // empty and no rule can match in ZamowienieDoERP.
                flagi = input.checkFlag ? conf.GetFlag() : new List<FlagInput>();
                stany = conf.GetShopState();
                mapDelivery = conf.GetDeliveryWarehouseMap();
                mapStatus = conf.GetStatusWarehouseMap();
                mapSource = conf.GetSourceWarehouseMap();
                string queryFlag = GetQuery(input.IdProgramu, "FlagaParcel");
                if (!string.IsNullOrEmpty(queryFlag))
                {
                    flagiERP = conf.GetErpFlags(queryFlag);
                }
            }

            // A single connection serves the whole run and is disposed when the loop ends or on an
            // early return.
            using (iConnection conn = lormeVan.Set.Fabryka.GetConn(input.IdProgramu))
            {
                // With OnlyOneConnection, each run gets a fresh GUID. Otherwise GUID is empty.
                conn.Dane = new Wejcie
                {
                    AppConfig = new DbConfigParameters(),
                    DefaultConfig = new DbConfigParametersDefault(),
                    IdUstawienia = input.IdUstawienia,
                    ErpDB = input.ErpDB,
                    EmoDB = Form1.ralrotroBD,
                    ErrorLogCmd = input.uProdukty.ErrorLogCmd,
                    evLog = input.evLog,
                    UrlAPI = Form1.GetURL(input.ErpDB, input.ConnStrEmo, input.uProdukty.ErrorLogCmd, input.evLog, input.IdUstawienia, input.uProdukty, input.WersjaNexo),
                    GUID = input.uProdukty.OnlyOneConnection ? Guid.NewGuid().ToString() : string.Empty
                };
                // If the connection cannot be opened, no order is attempted. Every selected order
                // gets a failed row with the same message, and przerwij is set.
                if (!conn.Open())
                {
                    result.errMsg = "Brak połączenia z ERP: " + conn.ErrMsg;
                    result.przerwij = true;
                    foreach (dok zDok in doImportu)
                    {
                        result.showReport.Add(Raport(zDok, null, false, false, dane.ZamUpdate, result.errMsg));
                    }
                    return result;
                }

                // nr is the number of orders handled so far and is the value passed to
                // ReportProgress, e.g. 3 after the third order.
                int nr = 0;
                foreach (dok zDok in doImportu)
                {
                    // Cancellation is checked only between orders, so the current order always
                    // finishes. Orders after the break get no report row.
                    if (input.worker != null && input.worker.CancellationPending)
                    {
                        result.przerwij = true;
                        break;
                    }
                    DateTime start = DateTime.Now;
                    ReportViewModel raport;
                    try
                    {
                        raport = ZamowienieDoERP(zDok, conn, dane, input, flagi, stany, flagiERP, mapDelivery, mapStatus, mapSource);
                    }
                    catch (Exception ex)
                    {
                        // Wyjątek wycofuje tylko to zamówienie; następne idą dalej.
                        try { conn.Rollback(); } catch (Exception) { }
                        raport = Raport(zDok, null, false, false, dane.ZamUpdate, "Błąd przyjęcia zamówienia: " + ex.Message);
                    }
                    // A failed order adds a line such as "number: message" to errMsg and writes a
                    // warning to the event log, when one is present.
                    if (raport.Komunikat != "OK")
                    {
                        result.errMsg += string.Format("{0}: {1}{2}", zDok.Numer, raport.Komunikat, Environment.NewLine);
                        input.evLog?.WriteEntry(string.Format("Zamówienie {0}: {1}", zDok.Numer, raport.Komunikat), EventType.Warning);
                    }
                    // Records the elapsed time for this order, measured from start, including
                    // failed ones.
                    AddDebug(new InputDebug { Description = "Zamówienie " + zDok.Numer, Start = start });
                    result.showReport.Add(raport);
                    nr++;
                    // Progress is reported only when the worker has progress reporting enabled.
                    if (input.worker != null && input.worker.WorkerReportsProgress)
                    {
                        input.worker.ReportProgress(nr);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Przyjęcie jednego zamówienia (albo w trybach UpdateOrderOnly* zmiana zamówienia już
        /// przyjętego) na otwartym połączeniu conn; zwraca wiersz raportu, Komunikat "OK" przy
        /// powodzeniu.
        /// </summary>
        private static ReportViewModel ZamowienieDoERP(dok zDok, iConnection conn, DaneInput dane, ExportInput input, List<FlagInput> flagi, List<statusy> stany,
            List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> flagiERP, List<MapWarehouseViewModel> mapDelivery, List<statusy> mapStatus, List<Source> mapSource)
        {
            Produkty uProdukty = input.uProdukty;

            // Flaga wejściowa: pierwsza reguła stanu (z dostawą i płatnością, gdy podane) wg priorytetu;
            // przydział handlowca do stanu (najmniej zamówień w tym przebiegu) ją zastępuje.
            FlagInput flaga = flagi.Where(f => f.Status == zDok.Status
                                               && (string.IsNullOrEmpty(f.Delivery) || f.Delivery == zDok.Dok_DostawaTekst)
                                               && (string.IsNullOrEmpty(f.Payment) || f.Payment == zDok.PlatnoscTekst))
                                   .OrderBy(f => f.Priority).FirstOrDefault();
            // The flag is taken from the lowest-priority-value rule whose status matches and whose
            // delivery and payment, if given, match exactly. For example, with rule 1 for status 3
            // and "Courier" and rule 2 for status 3 with no delivery, an order with status 3 and
            // "Pickup" gets rule 2's flag. With no match, FlagaWejscie keeps its earlier value.
            if (flaga != null)
            {
                zDok.FlagaWejscie = flaga.Flaga;
            }
            // A null lPrzydzial counts as empty. Among handlers for the order's status, the one
            // with the fewest Orders wins, and ties keep list order because OrderBy is stable.
            // Incrementing Orders afterwards spreads orders: two handlers at 0 get the first, then
            // the second.
            Przydzial przydzial = (input.lPrzydzial ?? new List<Przydzial>()).Where(p => p.Status == zDok.Status).OrderBy(p => p.Orders).FirstOrDefault();
            if (przydzial != null)
            {
                // A handler flag of 0 keeps the rule flag. FlagaAlternative is copied even when it
                // is 0.
                if (przydzial.Flaga > 0)
                {
                    zDok.FlagaWejscie = przydzial.Flaga;
                }
                zDok.FlagaWejscieAlternative = przydzial.FlagaAlternative;
                przydzial.Orders++;
            }

            int magazyn = GetWarehouseID(new SetWarehouse
            {
                DeliveryName = zDok.Dok_DostawaTekst,
                MapDelivery = mapDelivery,
                State = zDok.Status,
                MapStatus = mapStatus,
                Source = zDok.ZrodloDokumentu,
                SourceId = zDok.ZrodloDokumentuId,
                MapSource = mapSource
            });
            // A mapped warehouse of 0 or less falls back to the shop default. This is set for
            // every order, so a previous order's mapped warehouse does not carry over through the
            // shared dane.
            dane.MagazynGlowny = magazyn > 0 ? magazyn : uProdukty.SubMagazyn;

            // The VIES check runs before Make, so its result and any VIESFlag override of
            // FlagaWejscie reach the ERP import. That override can replace the flag chosen above.
            if (uProdukty.TaxVIES)
            {
                SprawdzVIES(zDok, uProdukty);
            }

            zamowienia przyjete = null;
            try
            {
                using (ralrotro db = new ralrotro(input.ConnStrEmo))
                {
                    // The order counts as already imported when a row with this shop and shop
                    // order id exists. A read failure is only logged, przyjete stays null, and the
                    // import goes ahead.
                    przyjete = db.zamowienia.FirstOrDefault(z => z.lz_Sklep == input.IdUstawienia && z.lz_IdSklepu == zDok.Id);
                }
            }
            catch (Exception ex)
            {
                input.evLog?.WriteEntry("Odczyt przyjętych zamówień: " + ex.Message, EventType.Error);
            }

            // Connection details are read and decrypted again for each order. SecondDatabaseName
            // is used instead of DatabaseName when it is not empty.
            DbConfigParameters config = new DbConfigParameters();
            ImportDokumentu import = new ImportDokumentu
            {
                ConnectionInfo = new ConnectionInfo
                {
                    AppPassword = bralaVik.Cryptography.CryptoDES.Decrypt(config.AppPassword),
                    AppUserName = bralaVik.Cryptography.CryptoDES.Decrypt(config.AppUserName),
                    DatabaseName = !string.IsNullOrEmpty(config.SecondDatabaseName) ? config.SecondDatabaseName : config.DatabaseName,
                    IsWindowsAuthentication = config.IsWindowsAuthentication,
                    Password = bralaVik.Cryptography.CryptoDES.Decrypt(config.Password),
                    Server = config.Server,
                    UserName = bralaVik.Cryptography.CryptoDES.Decrypt(config.UserName),
                    Przekazano = true
                }
            };
            // Update-only modes need an earlier import with an ERP id above 0, and they never run
            // Make.
            if (input.UpdateOrderOnlyFlag || input.UpdateOrderOnlyPayment || input.UpdateOrderOnlyPackage)
            {
                if (przyjete == null || przyjete.lz_Zamowienie.GetValueOrDefault() <= 0)
                {
                    return Raport(zDok, null, false, false, true, "Zamówienie nie zostało jeszcze przyjęte do ERP.");
                }
                return Aktualizuj(zDok, przyjete.lz_Zamowienie.Value, conn, import, input, stany, flagiERP);
            }
            // Without ZamUpdate, an imported order is reported as present in the ERP with no
            // transaction. With ZamUpdate, Make runs again for the same order.
            if (przyjete != null && przyjete.lz_Zamowienie.GetValueOrDefault() > 0 && !dane.ZamUpdate)
            {
                return Raport(zDok, new DaneOut { Id = przyjete.lz_Zamowienie.Value, Numer = przyjete.lz_NumerERP }, false, true, false, "Zamówienie zostało już przyjęte: " + przyjete.lz_NumerERP);
            }

            // Every path from here ends in Rollback or Commit. If an exception escapes, export's
            // catch rolls back.
            conn.BeginTransaction();
            if (!import.Make(zDok, conn, dane, out DaneOut wynik))
            {
                conn.Rollback();
                // An empty ErrMsg from the import is replaced by a generic rejection text.
                return Raport(zDok, wynik, false, false, dane.ZamUpdate, string.IsNullOrEmpty(import.ErrMsg) ? "ERP nie przyjął zamówienia." : import.ErrMsg);
            }

            // The state set for accepted orders (StatusZam) and the order's current state are
            // looked up in the shop states only to supply names. A missing state gives an empty
            // name, and for the current state zDok.StatusName is tried first.
            statusy wybrany = stany.FirstOrDefault(s => s.st_SklepId == dane.StatusZam);
            statusy obecny = stany.FirstOrDefault(s => s.st_SklepId == zDok.Status);
            // Events is static on ImportDokumentu. An EventID with no match gives an empty
            // EventName.
            lormeVan.Set.Zamowienia.Event zdarzenie = ImportDokumentu.Events.FirstOrDefault(e => e.Id == wynik.EventID);
            // Nullable texts are replaced with empty strings. suma uses the discounted gross when
            // it is above 0, otherwise Suma. CzyFaktura is true when an invoice number exists. COD
            // is null with no collection amount and true only when the amount is above 0.
            MessageInput wiadomosc = new MessageInput
            {
                msg = new MakeOrderMsg
                {
                    id = zDok.Id,
                    numer = zDok.Numer ?? string.Empty,
                    GUID = zDok.GUID ?? string.Empty,
                    extId = wynik.Id,
                    extNr = wynik.Numer ?? string.Empty,
                    SelectedState = dane.StatusZam,
                    SelectedStateName = wybrany?.st_Nazwa ?? string.Empty,
                    CurrentStatus = zDok.Status,
                    CurrentStateName = obecny?.st_Nazwa ?? zDok.StatusName ?? string.Empty,
                    EventID = wynik.EventID,
                    EventName = zdarzenie?.Name ?? string.Empty,
                    AutomatActions = zDok.AutomatActions ?? new List<string>(),
                    ManyOrders = (zDok.ManyOrders ?? new List<dok.GroupNumber>()).Select(g => new GroupNumber { ID = g.ID, Number = g.Number, GUID = g.GUID }).ToList(),
                    MMs = zDok.MMs ?? string.Empty,
                    ZDs = zDok.ZDs ?? string.Empty,
                    Mail = zDok.F_Mail ?? string.Empty,
                    Telefon = zDok.F_Telefon ?? string.Empty,
                    Magazyn = wynik.Magazyn ?? string.Empty,
                    Dostawa = zDok.Dok_DostawaTekst ?? string.Empty,
                    Platnosc = zDok.PlatnoscTekst ?? string.Empty,
                    Paczkomat = zDok.Dok_Paczkomat ?? string.Empty,
                    Zaplacono = zDok.Dok_Zaplacono,
                    NumerListu = zDok.Dok_NumerPrzesylki ?? string.Empty,
                    NumerFaktury = zDok.NumerFaktury ?? string.Empty,
                    CzyFaktura = !string.IsNullOrEmpty(zDok.NumerFaktury),
                    MD5Hash = zDok.CalculateMD5Hash(),
                    Source = zDok.ZrodloDokumentu ?? string.Empty,
                    Kompletacja = wynik.Kompletacja,
                    MsgZwrotBraki = wynik.MsgZwrotBraki ?? string.Empty
                },
                lines = wynik.Lines ?? new List<emo.SharedCode.webAPI.Order.Dokumenty.Linia>(),
                suma = zDok.WartoscPoRabacieBrutto > 0 ? zDok.WartoscPoRabacieBrutto : zDok.Suma,
                status = zDok.Status,
                IdUstawienia = input.IdUstawienia,
                ConnStrEmo = input.ConnStrEmo,
                uProdukty = uProdukty,
                uWebserwis = input.uWebserwis,
                uSMS = input.uSMS,
                uSMTP = input.uSMTP,
                evLog = input.evLog,
                MarketPlace = zDok.MarketPlace,
                COD = zDok.Dok_KwotaPobrania.HasValue ? (bool?)(zDok.Dok_KwotaPobrania.Value > 0) : null,
                AlwaysSendStatus = input.UpdateOrderShopStatus
            };

            // Stan w sklepie zmienia moduł 2sklep; bez niego zamówienie jest tylko zapisane.
            MessageResult zapis;
            if (input.EnableModule2sklep)
            {
                zapis = makeOrderMsg(wiadomosc);
            }
            else
            {
                // Without the module, lines are converted with ToSubiektLineModel and the order is
                // only written to the database. Msg.Error becomes Result false with its message.
                Msg m = AddOrderToDB(uProdukty.BezStatusu, wiadomosc.msg, wiadomosc.lines.Select(ToSubiektLineModel).ToList(), wiadomosc.suma, wiadomosc.status,
                    input.IdUstawienia, input.ConnStrEmo, uProdukty, wiadomosc.msg.ManyOrders, wiadomosc.MarketPlace, wiadomosc.COD, wiadomosc.msg.AutomatActions);
                zapis = new MessageResult { Result = !m.Error, errMsg = m.Error ? m.Message : string.Empty };
            }
            // If the order cannot be recorded, the ERP document is rolled back, so no ERP order
            // exists without its zamowienia row.
            if (!zapis.Result)
            {
                conn.Rollback();
                return Raport(zDok, wynik, false, true, dane.ZamUpdate, zapis.errMsg);
            }
            // Commit happens only after the record succeeded. The steps below run outside the
            // transaction.
            conn.Commit();

            // The VIES identifier is saved only when verification returned true and gave an
            // identifier. A null VerifiedVIES, left by a skipped check, does not qualify.
            if (zDok.VerifiedVIES == true && !string.IsNullOrEmpty(zDok.VIESIdentifier))
            {
                SetVies(zDok.VIESIdentifier, zDok.Id, wynik.Id, input.IdUstawienia, input.ConnStrEmo);
            }
            StampQueueEvent(input.IdUstawienia, wynik.Id, (int)ProcessingType.Document_Order, wynik.EventID, input.evLog, input.ConnStrEmo);
            // UnlockDate runs only when UnlockBSW is set, and only for orders imported
            // successfully.
            if (input.UnlockBSW)
            {
                UnlockDate(input.IdUstawienia, wynik.Id, input.evLog, input.ConnStrEmo);
            }
            return Raport(zDok, wynik, true, true, dane.ZamUpdate, "OK");
        }

        /// <summary>
        /// Tryby UpdateOrderOnlyPayment/Flag/Package: zmienia w dokumencie ERP erpId tylko
        /// płatność, flagę albo numer przesyłki i odnotowuje zmianę przy zamówieniu.
        /// </summary>
        private static ReportViewModel Aktualizuj(dok zDok, int erpId, iConnection conn, ImportDokumentu import, ExportInput input, List<statusy> stany,
            List<emoToolKit.Parcel.Formatki.UniversalControl.Flag> flagiERP)
        {
            Produkty uProdukty = input.uProdukty;
            // wynik starts with erpId so a row carries the ERP id even if no mode switch is set.
            DaneOut wynik = new DaneOut { Id = erpId };
            bool ok = true;
            // The steps run in the order payment, flag, package, and each later step runs only if
            // the earlier ones succeeded. For example, a failed payment change skips the flag and
            // package, and the row shows import.ErrMsg.
            if (input.UpdateOrderOnlyPayment)
            {
                ok = import.ZmienPlatnosc(conn, new DaneInputPlatnosc
                {
                    DokId = erpId,
                    Platnosc = zDok.Dok_Zaplacono ?? 0,
                    PlatnoscTransakcja = zDok.PlatnoscTransakcja ?? string.Empty,
                    Status = zDok.Status,
                    Flaga = zDok.FlagaWejscie,
                    IdUstawienia = input.IdUstawienia,
                    IdUzytkownika = uProdukty.Pracownik,
                    IdProgramu = input.IdProgramu
                }, out wynik) && ok;
                if (ok)
                {
                    // The log helper writes zamowienia and the log with OrderERP set to erpId. Its
                    // true or false result is not checked, so a logging failure does not change
                    // ok.
                    SetZaplacono(zDok.FlagaWejscie, zDok.Dok_Zaplacono ?? 0, zDok.Id, erpId, input.IdUstawienia, input.ConnStrEmo, flagiERP);
                }
            }
            if (ok && input.UpdateOrderOnlyFlag)
            {
                // The out parameter replaces wynik, so after several steps the row holds the data
                // of the last successful call.
                ok = import.ZmienFlage(conn, new DaneInputFlag
                {
                    DokId = erpId,
                    Status = zDok.Status,
                    Flaga = zDok.FlagaWejscie,
                    IdUstawienia = input.IdUstawienia,
                    IdUzytkownika = uProdukty.Pracownik,
                    IdProgramu = input.IdProgramu,
                    Dostawa = zDok.Dok_DostawaTekst,
                    Platnosc = zDok.PlatnoscTekst
                }, out wynik);
                if (ok)
                {
                    SetFlaga(zDok.FlagaWejscie, zDok.Id, erpId, input.IdUstawienia, input.ConnStrEmo, flagiERP);
                }
            }
            if (ok && input.UpdateOrderOnlyPackage)
            {
                // NumerPaczki is passed as the order holds it, without a null check. PolePaczki
                // and PoleSpedytor default to empty strings.
                ok = import.ZmienNumerPrzesylki(conn, new emo.SharedCode.webAPI.Order.Dokumenty.SetPaczka
                {
                    DokId = erpId,
                    IdProgramu = input.IdProgramu,
                    NumerPaczki = zDok.Dok_NumerPrzesylki,
                    Dostawca = zDok.Dok_DostawaTekst,
                    UserId = uProdukty.Pracownik,
                    PolePaczki = uProdukty.PolePaczki ?? string.Empty,
                    PoleSpedytor = uProdukty.PoleSpedytor ?? string.Empty
                }, out wynik);
                if (ok)
                {
                    SetPaczka(zDok.Dok_NumerPrzesylki, zDok.Id, erpId, input.IdUstawienia, input.ConnStrEmo);
                }
            }
            // Id is reset because the last out value may not carry erpId, so the row always points
            // at the updated document.
            wynik.Id = erpId;
            return Raport(zDok, wynik, ok, ok, true, ok ? "OK" : import.ErrMsg);
        }

        /// <summary>
        /// Dane przyjęcia zamówienia dla 001 ImportDokumentu z ustawień sklepu (Produkty, Webserwis)
        /// i przebiegu (program, sklep, aktualizacja, B2B).
        /// </summary>
        public static DaneInput DaneImportu(ExportInput input)
        {
            Produkty uProdukty = input.uProdukty;
            // Each of the three settings has a fixed text prefix removed and the rest parsed as a
            // number. For example, "Cena hurtowa 3" gives 3. A null value, or text that still
            // contains other characters, parses to 0.
            int.TryParse((uProdukty.PoziomCenowy ?? string.Empty).Replace("Cena hurtowa ", string.Empty), out int poziomCeny);
            int.TryParse((uProdukty.CennikLEO ?? string.Empty).Replace("Cennik klienta ", string.Empty), out int cennikLEO);
            int.TryParse((uProdukty.CennikKontrahenta ?? string.Empty).Replace("Cennik LEO ", string.Empty), out int cennikKontrahenta);
            // Mostly a one-to-one copy of shop settings. Exceptions: EmoBaza is fixed,
            // CzyAtrybutyModel is the inverse of DisableModel, forcing the customer symbol is off
            // whenever ReplaceMainAddress is on, and a null StatusAktualizacjiProgram becomes an
            // empty list.
            return new DaneInput
            {
                IdProgramu = input.IdProgramu,
                IdUstawienia = input.IdUstawienia,
                EmoBaza = "ralrotro",
                evLog = input.evLog,
                ErrorLogCmd = uProdukty.ErrorLogCmd,
                ZamUpdate = input.ZamUpdate,
                FlagInput = input.checkFlag,
                EnableB2B = input.EnableB2B,
                StatusZam = uProdukty.StatusPrzyjecia,
                PrefixProdukt = uProdukty.PrefixProdukt,
                ZestawJezeliNieMa = uProdukty.ZestawJezeliNieMa,
                SymbolAutoSubiekt = uProdukty.SymbolAutoSubiekt,
                SymbolKosztowDostawy = uProdukty.SymbolKosztowDostawy,
                CompanyShopId = uProdukty.CompanyShopId,
                PaczkomatAdres = uProdukty.PaczkomatAdres,
                ExpAtrybuty = uProdukty.ExpAtrybut,
                ExpAtrybutyPola = uProdukty.ExpAtrybutPola,
                SeparatorAtrybutu = uProdukty.ExpAtrybut ? uProdukty.SeparatorAtrybutu : string.Empty,
                PoCzymSzykacProduktu = uProdukty.SklepSymbolProduktu,
                SaveMM = uProdukty.MM,
                ZamSklepInternetowy = uProdukty.ZamSklepInternetowy,
                MagazynGlowny = uProdukty.SubMagazyn,
                Miejsce = uProdukty.SubMiejsce,
                MiejsceMM = uProdukty.SubMiejsce,
                Pracownik = uProdukty.Pracownik,
                PracownikName = uProdukty.PracownikName,
                CzyNIPemail = uProdukty.KontrahentNIPmail,
                NowyDetal = uProdukty.NowyDetal,
                PustyNipDetal = uProdukty.PustyNipDetal,
                NieZaznaczajJakoDetalJesliNIPPusty = uProdukty.NieZaznaczajJakoDetalJesliNIPPusty,
                EdytujKontr = uProdukty.EdycjaKontr,
                NiedodawajProZam = uProdukty.NiedodawajProZam,
                BlokujZamProdukt = uProdukty.BlokujZamProdukt,
                PoziomCeny = poziomCeny,
                CennikLEO = cennikLEO,
                CennikKontrahenta = cennikKontrahenta,
                KategoriaZam = uProdukty.ZamKategoria,
                SymbolToId = uProdukty.SymbolToId,
                AktualizujTelefon = uProdukty.AktualizujTelefon,
                AktualizujTelefonZawszeJakoPodstawowy = uProdukty.AktualizujTelefonZawszeJakoPodstawowy,
                TylkoAdresGlowny = uProdukty.TylkoAdresGlowny,
                FormaPlatnosci = uProdukty.SubPlatnosc,
                GrupaKontrahenta = uProdukty.GrupaKontrahenta,
                CzyPrefiks = uProdukty.SubPrefix,
                SubPrefiksNazwa = uProdukty.SubPrefixNazwa,
                WykluczeniaSkladnikow = uProdukty.WykluczeniaSkladnikow,
                CzyBrutto = uProdukty.SubZamBrutto,
                KurszSubiekta = uProdukty.KursSubiekt,
                PlatnoscKontrahenta = uProdukty.KontrahentPlatnosc,
                ReservationType = uProdukty.ReservationType,
                CzyAtrybutMagazyn = uProdukty.ExpAtrybutMagazyn,
                PolePlatnosci = uProdukty.PolePlatnosc,
                RozbijKomplet = uProdukty.RozbijSkladniki,
                RozbijSKU = uProdukty.RozbijaSKU,
                SzukajPoEAN = uProdukty.szukajPoKodzieEAN,
                CzyJednostkaSubiekta = uProdukty.JMzSubiekt,
                RabatUst = uProdukty.SubRabatKlienta,
                CzyRabatLEO = uProdukty.RabatyLEO,
                PodmienMagazyn = uProdukty.PodmienMagazyn,
                VATzSubiektGT = uProdukty.VATzSubiekt,
                PoziomKontrahenta = uProdukty.KontrahentPoziom,
                ZamZaliczka = uProdukty.ZamZaliczka,
                ZamBezPlatnosci = uProdukty.ZamBezPlatnosci,
                UslugaJednorazowaJezeliNieMa = uProdukty.UslugaJednorazowaJezeliNieMa,
                JednorazowaSymboldoOpisu = uProdukty.JednorazowaSymboldoOpisu,
                Dieta = uProdukty.Dieta,
                KontrahentJednorazowy = uProdukty.KontrahentJednorazowy,
                KontrahentFirmaImieNazwisko = uProdukty.KontrahentFirmaImieNazwisko,
                ebayNick = uProdukty.ebayNick,
                ebayPochodzenie = uProdukty.ebayPochodzenie,
                DostawcaOdbiorca = uProdukty.DostawcaOdbiorca,
                ExceededSymbol = uProdukty.ExceededSymbol,
                Oddzial = uProdukty.SubOddzial,
                TranslacjaJednostkiMiar = uProdukty.TranslacjaJednostekMiar,
                MontazKompletow = uProdukty.MontazKompletow,
                MontazKompletowPodKonfig = uProdukty.MontazKompletowPodKonfig,
                RozbijZamNaPodstawieZaawansRotacji = uProdukty.RozbijZamNaPodstawieZaawansRotacji,
                ValidateTAXNumber = uProdukty.ValidateTAXNumber,
                UpdateOrderWithoutPayments = uProdukty.UpdateOrderWithoutPayments,
                ZamUpdateWithOutRemoveLines = uProdukty.ZamUpdateWithOutRemoveLines,
                AddOrderPayment = uProdukty.AddOrderPayment,
                OrderInsertPaid = uProdukty.OrderInsertPaid,
                StatusAktualizacjiProgram = uProdukty.StatusAktualizacjiProgram ?? new List<string>(),
                CzyWymusicSymbolKontrahenta = uProdukty.ReplaceMainAddress ? false : uProdukty.CzyWymusicSymbolKontrahenta,
                CzyZamienicAdresPodstawowyKontrahenta = uProdukty.ReplaceMainAddress,
                CzyWymusicSymbolBezNip = uProdukty.CzyWymusicSymbolBezNip,
                SymbolWymuszonegoKontrahenta = uProdukty.SymbolWymuszonegoKontrahenta,
                CzyNieZmieniacAdresuDlaWymuszonegoKontr = uProdukty.CzyNieZmieniacAdresuDlaWymuszonegoKontr,
                StatusRW = uProdukty.StatusRW,
                StatusRemove = uProdukty.StatusRemove,
                AddCustomerKSEF = uProdukty.AddCustomerKSEF,
                AddDeliveryCostToLineWDT = uProdukty.AddDeliveryCostToLineWDT,
                AddressWithOutAPI = uProdukty.AddressWithOutAPI,
                Adres2NoChange = uProdukty.Adres2NoChange,
                Adres2NoChangeAddNewDelivery = uProdukty.Adres2NoChangeAddDelivery,
                AdresDostawyZKontrahenta = uProdukty.AdresDostawyzKontrahenta,
                AdresNoChange = uProdukty.AdresNoChange,
                AlwaysAddNewDeliveryAddress = uProdukty.AlwaysAddNewDeliveryAddress,
                AlwaysAddPerson = uProdukty.AlwaysAddPerson,
                BezRabatu = uProdukty.BezRabatu,
                BezSymbolu = uProdukty.BezSymbolu,
                BrakiZwrot = uProdukty.BrakiZwrot,
                BreakTheKitByPercentage = uProdukty.BreakTheKitByPercentage,
                BreakTheKitByPrice = uProdukty.BreakTheKitByPrice,
                ChangeEmail = uProdukty.AllowChangeEmail,
                ChangeEmailAsDefualtToContact = uProdukty.AllowChangeEmailAsDefaultContact,
                ChangeItemProducer = uProdukty.ChangeItemProducer,
                CustomerField = uProdukty.CustomerField,
                CzyAtrybutyModel = !uProdukty.DisableModel,
                CzyKodKreskowy = uProdukty.CzyKodKreskowyZamowienia,
                CzyNIPName = uProdukty.KontrahentNIPName,
                CzyRabatZawyzajacyCene = uProdukty.CzyRabatZawyzajacyCene,
                DefaultCurrency = uProdukty.DefualtCurrency,
                DefaultProductGroup = uProdukty.DefaultProductGroup,
                DefaultReport = uProdukty.DefaultReport,
                DeliveryWithPayments = uProdukty.DeliveryWithPayments,
                DiscountPriceLevel = uProdukty.DiscountPriceLevel,
                DomyslnaJednostka = uProdukty.DomyslnaJednostka,
                FakturaCzyParagonJesliBrakNIPU = uProdukty.InvoiceOrRecieptIfTaxNumberCompanyEmpty,
                FirstName = uProdukty.CustomerFirstName,
                FlagaBrakiProdukty = uProdukty.FlagaBraki,
                FlagazProduktow = uProdukty.FlagazProduktu,
                FlagInputUpdateWithOut = uProdukty.FlagInputUpdateWithOut,
                GroupOrders = uProdukty.GroupOrders,
                IsInactiveVAT = uProdukty.IsInactiveVAT,
                Kompensata = uProdukty.Kompensata,
                KompletacjaZawsze = uProdukty.KompletacjaZawsze,
                KompletMergeLines = uProdukty.KompletMergeLines,
                KompletPlus = uProdukty.KompletPlus,
                KompletPlusBlock = uProdukty.KompletPlusBlock,
                MakeTheProductionOrder = uProdukty.MakeTheProductionOrder,
                NoCheckOryginal = uProdukty.NoCheckOryginal,
                NumeracjaNaMagazyn = uProdukty.NumeracjaNaMagazyn,
                OnlyCompany = uProdukty.OnlyCompany,
                OrderMultiWarehouse = uProdukty.OrderMultiWarehouse,
                OrderProductPurchasePrice = uProdukty.OrderProductPurchasePrice,
                OrderPurchisePrice = uProdukty.OrderPurchisePrice,
                OrdersOnlyUpdatePackage = uProdukty.OrdersOnlyUpdatePackage,
                OrderUpdatePurchasePrice = uProdukty.OrderUpdatePurchasePrice,
                PodmienZamiennik = uProdukty.PodmienZamiennik,
                PoleLokalizacja = uProdukty.ProduktyLokalizacja,
                PoziomCenyText = uProdukty.PoziomCenowyText,
                PrefiksSymboluKontrahenta = uProdukty.PrefiksSymboluKontrahenta,
                PZOne2One = uProdukty.B2Bone2one,
                PZPurchasePrice = uProdukty.B2BPurchasePrice,
                PZWarehouse = uProdukty.MagazynB2B,
                QtyGreaterThanZero = uProdukty.QtyGreaterThanZero,
                ReplaceCompanyName = uProdukty.ReplaceCompanyName,
                RodzajZamowieniaKsef = uProdukty.RodzajZamowieniaKsef,
                RozbijKompletNew = uProdukty.RozbijKompletNew,
                RozbijKosztyTransportu = uProdukty.RozbijKosztyTransportu,
                SearchAll = uProdukty.SearchAll,
                SearchPhone = uProdukty.SearchPhone,
                SkipProduction = uProdukty.SkipProduction,
                UserDocument = uProdukty.OrderUserDocument,
                UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow = uProdukty.UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow,
                UwagiWithoutNewLine = uProdukty.UwagiWithoutNewLine,
                UwzglednijRezerwacjePrzyPodmianie = uProdukty.UwzglednijRezerwacjePrzyPodmianie,
                UzyjMiejsceUzyciaKontakt = uProdukty.UzyjMiejscaKontaktu,
                VATzZestawu = uProdukty.VATzZestawu,
                WithOutEmployee = uProdukty.WithOutEmployee,
                WithOutPhone = uProdukty.WithOutPhone,
                WithOutReplaceNumber = uProdukty.WithOutReplaceNumber,
                WithoutStockOnWarehouse = uProdukty.NieWysylajZamowieniaJesliBrakTowaruNaMagazynie,
                WithOutTransfer = uProdukty.WithOutTransfer,
                WithOutVATzSubiektGT = uProdukty.WithOutVATzSubiektGT,
                WysylajPowiadomieniaKSEFEmail = uProdukty.WysylajPowiadomieniaKSEFEmail,
                WyszukajPoSymboluKontrahenta = uProdukty.WyszukajPoSymboluKontrahenta,
                DaneW2S = new DaneW2S()
            };
        }

        /// <summary>Zamówienie w wierszu siatki okna (zaznaczone do importu).</summary>
        private static OrderViewModel DoWidoku(dok zDok)
        {
            // An unparsable or null Data leaves the default DateTime value, because TryParse sets
            // it on failure.
            DateTime.TryParse(zDok.Data, out DateTime data);
            // OfType keeps only adres items, skipping nulls. The first address of type "3" is used
            // as the delivery address.
            adres dostawa = zDok.Adresy.Cast<object>().OfType<adres>().FirstOrDefault(a => a.Typ == "3");
            // Import is always true. The auction number is shown only when above 0. DeliveryPoint
            // prefers a non-blank parcel locker, then the delivery city. Status shows the name, or
            // the number when the name is empty.
            return new OrderViewModel
            {
                Import = true,
                GUID = zDok.GUID,
                Id = zDok.Id,
                Number = zDok.Numer,
                OrderNoAllegro = zDok.Nr_aukcji > 0 ? zDok.Nr_aukcji.ToString() : null,
                MarketPlaceId = zDok.MarketPlace,
                Date = data,
                Customer = zDok.F_Nazwa,
                Email = zDok.F_Mail,
                TaxNumber = zDok.F_NIP,
                Total = zDok.WartoscPoRabacieBrutto > 0 ? zDok.WartoscPoRabacieBrutto : zDok.Suma,
                Currency = zDok.Waluta,
                Payment = zDok.PlatnoscTekst,
                Delivery = zDok.Dok_DostawaTekst,
                DeliveryPoint = !string.IsNullOrWhiteSpace(zDok.Dok_Paczkomat) ? zDok.Dok_Paczkomat : dostawa?.Miasto,
                Status = !string.IsNullOrEmpty(zDok.StatusName) ? zDok.StatusName : zDok.Status.ToString(),
                FlagID = zDok.FlagaWejscie,
                Multipack = zDok.ManyOrders != null && zDok.ManyOrders.Count > 0,
                IsAutomatAction = zDok.IsAutomatAction
            };
        }

        /// <summary>
        /// Kwota uses Suma, not the discounted gross shown in the grid. A null wynik gives an empty
        /// ERP number, id 0 and an empty timing list.
        /// </summary>
        private static ReportViewModel Raport(dok zDok, DaneOut wynik, bool transakcja, bool erp, bool aktualizacja, string komunikat)
        {
            return new ReportViewModel
            {
                Id = zDok.Id,
                Numer = zDok.Numer,
                Zamowienie = wynik?.Numer ?? string.Empty,
                Klient = zDok.F_Nazwa,
                Kwota = zDok.Suma,
                Waluta = zDok.Waluta,
                Dostawa = zDok.Dok_DostawaTekst,
                Ilosc = zDok.Linie.Count,
                Transakcja = transakcja,
                Subiekt = erp,
                WebAPI = transakcja,
                Aktualizacja = aktualizacja,
                Komunikat = komunikat,
                emoIdDokument = wynik?.Id ?? 0,
                Debugs = wynik?.Debugs ?? new List<TimeDebug>()
            };
        }

        /// <summary>
        /// Nabywca z NIP-em z kraju UE (adres faktury, typ "2"): sprawdzenie w VIES. Wynik w
        /// VerifiedVIES/VATVIES/VIESIdentifier; błąd usługi ustawia flagę VIESFlag, gdy podana.
        /// </summary>
        private static void SprawdzVIES(dok zDok, Produkty uProdukty)
        {
            // Reset first so an order that is not checked ends with null, which the save after
            // commit treats as unverified.
            zDok.VerifiedVIES = null;
            // The tax number is normalised before the check. For example, " pl-123-45 " becomes
            // "PL12345".
            string nip = (zDok.F_NIP ?? string.Empty).Replace("-", string.Empty).Trim().ToUpper();
            adres faktura = zDok.Adresy.Cast<object>().OfType<adres>().FirstOrDefault(a => a.Typ == "2" && TAXEU.isEU((a.Kraj ?? string.Empty).Trim()));
            // Without an EU invoice address (type "2") or with an empty tax number, the service is
            // not called and VATVIES and VIESIdentifier keep their earlier values.
            if (faktura == null || nip.Length == 0)
            {
                return;
            }
            // The country prefix is stripped only when the number starts with it. For example,
            // code "DE" turns "DE123456789" into "123456789".
            string kod = TAXEU.KodKraju(faktura.Kraj.Trim());
            if (!string.IsNullOrEmpty(kod) && nip.StartsWith(kod))
            {
                nip = nip.Substring(kod.Length);
            }
            TAXEU.TAXResult wynik = TAXEU.CheckVAT(faktura.Kraj, nip, uProdukty.ViesIdentifier, uProdukty.ViesKey);
            // A service exception sets the configured flag only when VIESFlag is above 0. Result
            // is stored either way.
            if (wynik.Exception && uProdukty.VIESFlag > 0)
            {
                zDok.FlagaWejscie = uProdukty.VIESFlag;
            }
            zDok.VerifiedVIES = wynik.Result;
            // The VAT text and identifier are kept only for a positive result. A failed check
            // clears VATVIES but leaves any earlier identifier.
            zDok.VATVIES = wynik.Result ? wynik.VAT : string.Empty;
            if (wynik.Result)
            {
                zDok.VIESIdentifier = wynik.ID;
            }
        }

        /// <summary>Zapytanie ERP programu z 001 (pusty tekst, gdy program go nie ma).</summary>
        private static string GetQuery(int IdProgramu, string nazwa)
        {
            // Any exception becomes an empty string, which callers treat as "no query" and skip
            // the flag read.
            try
            {
                return lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, nazwa);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>Handlowcy sklepu włączeni do przydziału zamówień (stan, flaga, flaga alternatywna).</summary>
        private static List<Przydzial> GetPrzydzial(int IdUstawienia, string ConnStrEmo, EventLogHelper evLog)
        {
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // ToList runs the filter in the database before mapping in memory. Null
                    // columns become 0, and Orders is not set here, so counting starts from its
                    // default.
                    return db.handlowcy.Where(h => h.han_Sklep == IdUstawienia && h.han_Enable == true).ToList()
                        .Select(h => new Przydzial
                        {
                            Id = h.han_Id,
                            Ustawienia = h.han_Sklep,
                            Status = h.han_Status ?? 0,
                            Flaga = h.han_Flaga ?? 0,
                            FlagaAlternative = h.han_FlagaAlternative ?? 0
                        }).ToList();
                }
            }
            catch (Exception ex)
            {
                evLog?.WriteEntry("Przydział zamówień: " + ex.Message, EventType.Error);
                return new List<Przydzial>();
            }
        }

        /// <summary>
        /// Id sklepu zamówień przyjętych już do ERP z ostatnich Days dni (bez ReprocessOrderIDs),
        /// których sklep nie ma oddawać ponownie.
        /// </summary>
        private static List<long> GetPobrane(LoadInput input)
        {
            try
            {
                // The window is Days plus one day back, and a negative Days counts as 0. For
                // example, Days 7 covers rows dated within the last 8 days. Only rows with an ERP
                // order id above 0 count.
                DateTime od = DateTime.Now.AddDays(-(Math.Max(input.Days, 0) + 1));
                using (ralrotro db = new ralrotro(input.ConnStrEmo))
                {
                    List<long> pobrane = db.zamowienia
                        .Where(z => z.lz_Sklep == input.IdUstawienia && z.lz_Zamowienie > 0 && z.lz_IdSklepu != null && z.lz_Data >= od)
                        .Select(z => z.lz_IdSklepu.Value).ToList();
                    // Except also removes duplicates. For example, ids [5,5,8] with
                    // ReprocessOrderIDs [8] give [5]. A read failure returns an empty list, so no
                    // order is excluded.
                    return pobrane.Except(input.ReprocessOrderIDs).ToList();
                }
            }
            catch (Exception ex)
            {
                input.evLog?.WriteEntry("Odczyt przyjętych zamówień: " + ex.Message, EventType.Error);
                return new List<long>();
            }
        }

        /// <summary>
        /// Pomija zamówienia oznaczone jako przetwarzane (inne okno lub zadanie) i oznacza pozostałe.
        /// Bez bazy zwraca listę bez zmian.
        /// </summary>
        private static List<dok> Zablokuj(List<dok> zamowienia, int IdUstawienia, string ConnStrEmo, EventLogHelper evLog)
        {
            // An empty list returns without touching the database.
            if (zamowienia.Count == 0)
            {
                return zamowienia;
            }
            try
            {
                using (ralrotro db = new ralrotro(ConnStrEmo))
                {
                    // The ids already marked for this shop as orders form the busy set.
                    HashSet<long> zajete = new HashSet<long>(db.Documents_Processing
                        .Where(p => p.proc_SklepId == IdUstawienia && p.proc_TypeId == (int)ProcessingType.Document_Order)
                        .Select(p => p.proc_NumberId).ToList());
                    // Busy orders and repeated ids are dropped, keeping the first. For example,
                    // ids [4,4,9] with 9 busy give [4].
                    List<dok> wolne = zamowienia.Where(z => !zajete.Contains(z.Id)).GroupBy(z => z.Id).Select(g => g.First()).ToList();
                    // Numbers longer than 50 characters are cut to 50 for proc_Number.
                    // proc_NumberId keeps the full id.
                    db.BulkInsert(wolne.Select(z => new Document_Processing
                    {
                        proc_SklepId = IdUstawienia,
                        proc_TypeId = (int)ProcessingType.Document_Order,
                        proc_NumberId = z.Id,
                        proc_Number = z.Numer != null && z.Numer.Length > 50 ? z.Numer.Substring(0, 50) : z.Numer,
                        proc_Date = DateTime.Now
                    }).ToList());
                    return wolne;
                }
            }
            catch (Exception ex)
            {
                // On any failure, including one after the insert, the full unfiltered list is
                // returned and the load goes on.
                evLog?.WriteEntry("Oznaczanie zamówień w przetwarzaniu: " + ex.Message, EventType.Error);
                return zamowienia;
            }
        }
    }
}
