/*
 * Builds the stock picture for one shop setting from the main ERP database and any extra databases
 * listed in the settings, then writes it into the form's shared lists for later export. The main
 * database is processed first and supplies the export rows, the set definitions and the
 * availability settings. Extra databases add their stock and can fill in purchase prices on rows
 * already loaded. After the databases are read, availability view models are built and matched to
 * the stock rows. Each product's stock and reservation are then recomputed from all collected
 * rows, zero-stock virtual elements get their stock from a base symbol, and set products are
 * recounted in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using subiekt2sklep.model;

namespace subiekt2sklep.Formatki
{ 
    using ExportStany = subiekt2sklep.Formatki.Subiekt.sub_stany.ExportStany;

    /// <summary>
    /// Klasa obiektu preferencji generowania i aktualizacji produktów
    /// </summary>
    public partial class s_produkty: Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Funkcja ładująca stany ze wszystkich baz danych i tworzy wirtualne zestawy
        /// </summary>
        public bool ZaladujStany()
        {           
            // Holds the result: it starts true and is set to false by any caught error in a
            // per-database query block or in the outer block, so true means success.
            bool blad = true;
            try
            {
                // The product helper is chosen by the program id; its marker, picked by the
                // WyborZnacznika setting, is later formatted into the stan_na_pozniej query
                // template.
                lormeVan.Get.Produkty.IProdukty produkt = lormeVan.Get.Fabryka.GetProdukt(IdProgramu);
                int wyborZnacznika = uProdukty.WyborZnacznika;
                string znacznik = produkt.getZnacznik(wyborZnacznika.ToString());
                lMagazyny = GetMagazyny(IdUstawienia);
                bool czyStanWieleBaz = uProdukty.CzyStanWieleBaz;
                string stanWieleBaz = uProdukty.StanWieleBaz;
                // nStany is recreated on each call so that stock from an earlier run cannot add to
                // this one; lStany is only appended to here and must already exist.
                nStany = new List<StanyN>();
                lReservationGroups = new List<model.ProductGroupReservation>();
                using (model.ralrotro dbRez = new model.ralrotro(ConnStrEmo))
                {
                    // Reservation groups and attribute set maps for this setting are read in a
                    // short-lived context that is disposed before the long stock queries start.
                    lReservationGroups = dbRez.ProductGroupReservations.Where(p => p.Settings == IdUstawienia).ToList();
                    lMapsSet = dbRez.attribute_set_maps.Where(p => p.asm_Sklep == IdUstawienia).ToList();
                }
                nKomplety = new List<KompletN>();
                string masterDB = Form1.GetERPDatabase();

                ///magazyny jako czas dostępności
                if (IdProgramu == 2 || IdProgramu == 7)
                {
                    // For programs 2 and 7, products whose Magazyn text is not empty are grouped
                    // by that warehouse name, so each warehouse is handled once.
                    var grupyMagazynow = lProdukty.Where(p => !string.IsNullOrEmpty(p.Magazyn)).GroupBy(p => p.Magazyn).ToList();
                    if (grupyMagazynow.Count > 0)
                    {
                        using (model.ralrotro dbCzas = new model.ralrotro(ConnStrEmo))
                        {
                            List<czas_realizacji> noweCzasy = new List<czas_realizacji>();
                            foreach (var grupa in grupyMagazynow)
                            {
                                // The group key is turned into a string, and that string is used
                                // both as the warehouse id on export rows and as the availability
                                // key.
                                string magazyn = string.Format("{0}", grupa.Key);
                                // Stock rows are built straight from the product data, with null
                                // stock and null reservation counted as zero, so they later add
                                // into the per-symbol totals like rows read from the database.
                                List<StanyN> stanyMagazynu = lProdukty.Where(p => grupa.Contains(p)).Select(p => new StanyN() { SKU = p.Symbol, Qty = p.Stan ?? 0, QtyRez = p.Rezerwacja ?? 0 }).ToList();
                                nStany.AddRange(stanyMagazynu);
                                List<ExportStany> eksportMagazynu = lProdukty.Where(p => grupa.Contains(p)).Select(p => new ExportStany() { TowarKod = p.Symbol, IdWarehouse = magazyn }).ToList();
                                lStany.AddRange(eksportMagazynu);
                                // An availability row of type 2 is created only when this shop has
                                // none for the warehouse, so repeated runs don't add duplicates.
                                if (dbCzas.czas_realizacji.Where(p => p.czasr_Sklep == IdUstawienia && p.czasr_Typ == 2 && p.czasr_Dostepnosc == magazyn).FirstOrDefault() == null)
                                {
                                    noweCzasy.Add(new czas_realizacji()
                                    {
                                        czasr_Dostepnosc = magazyn,
                                        czasr_Jest = 0,
                                        czasr_Niema = 0,
                                        czasr_Kolejnosc = null,
                                        czasr_Sklep = IdUstawienia,
                                        czasr_Typ = 2,
                                        czasr_WartoscJest = string.Empty,
                                        czasr_WartoscNieMa = string.Empty
                                    });
                                }
                            }
                            // All new availability rows are saved in one bulk insert after the
                            // loop, and only when at least one warehouse was missing.
                            if (noweCzasy.Count > 0)
                            {
                                dbCzas.BulkInsert(noweCzasy);
                            }
                        }
                    }
                }

                // The main database goes first in the list, so it is processed before the extra
                // databases; the later price fill-in and the availability settings depend on that
                // order.
                List<string> bazy = new List<string>() { masterDB };
                if (czyStanWieleBaz)
                {
                    // The extra database names are split on commas and trimmed, so the setting
                    // "DB1, DB2" adds "DB1" and "DB2".
                    string[] stany_wiele_baz = stanWieleBaz.Split(Convert.ToChar(","));
                    for (int i = 0; i < stany_wiele_baz.Length; i++)
                    {
                        bazy.Add(stany_wiele_baz[i].Trim());
                    }
                }

                // Duplicates are removed with the default case-sensitive comparison before the
                // confirmed groups are looked up across all databases.
                var groups = ConfirmedIds(IdProgramu, ConnStr, bazy.Distinct().ToList());

                var repo = new lormeVan.Magazyny.WarehouseRepository(ConnStrEmo);

                // Counts the warehouses of this setting that allow export, for comparison with the
                // number of ids actually found.
                int resolvableCount = repo.Read(IdUstawienia).Count(r => r.IsExportAllowed);

                // The dictionary ignores case, so names differing only in case share one id list,
                // and the first spelling found fills it.
                Dictionary<string, List<int>> idsPerCatalog = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
                int totalResolved = 0;
                foreach (string baza in bazy)
                {
                    if (!idsPerCatalog.ContainsKey(baza))
                    {
                        var ids = repo.ExportIdsForCatalog(IdUstawienia, baza, groups, masterDB);
                        idsPerCatalog[baza] = ids;
                        totalResolved += ids.Count;
                    }
                }

                // The number of ids found across all databases and the number of warehouses that
                // allow export are passed to the guard; an exception from it is caught by the
                // outer handler and makes the method return false.
                GuardAnyWarehouseResolved(IdUstawienia, totalResolved, resolvableCount, evLog);

                ///stany
                foreach (string baza in bazy.Distinct(StringComparer.OrdinalIgnoreCase))
                {
                    try
                    {
                        // Each database gets its own context and transaction scope, so a failure
                        // on one does not stop the next.
                        using (model.ralrotro dbemo = new model.ralrotro(ConnStr))
                        {
                            var transactionOptions = new System.Transactions.TransactionOptions();
                            // The stock queries run with read-uncommitted isolation, so they read
                            // without waiting on locks held by other writers.
                            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
                            using (var scop = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, transactionOptions))
                            {
                                // A command timeout of zero lets the long stock queries run
                                // without a time limit.
                                dbemo.Database.CommandTimeout = 0;
                                List<int> idsToStan;
                                // A database with no entry in the dictionary gets an empty id
                                // list, which leads to the queries below being skipped.
                                if (!idsPerCatalog.TryGetValue(baza, out idsToStan))
                                {
                                    idsToStan = new List<int>();
                                }
                                string identyfikatorySubiekta = string.Join(",", idsToStan);
                                string innerjoinSymbole = string.Empty;
                                string whereSymbol = string.Empty;
                                // SKU filters are added only when specific SKUs were requested;
                                // the same SKU list is placed in two fragments, one for the stock
                                // query and one for the set query.
                                if (SKUs.Count > 0)
                                {
                                    if (IdProgramu == 2 || IdProgramu == 7)
                                    {
                                        innerjoinSymbole = $"AND aktana_Aata23Kod = '{aktSymbolProduktu}' AND asp.SPro_ID IN ({string.Join(",", SKUs.Select(s => "\"" + s + "\""))})";
                                        // For programs 2 and 7, the set filter uses the product
                                        // symbol with "_v" removed.
                                        whereSymbol = $"AND last.ZPZP_GIDFirma = '{baza}' AND aktana_AkatK23Kod = '{aktSymbolProduktu.Replace("_v", "")}' AND asp.SPro_ID IN ({string.Join(",", SKUs.Select(s => "\"" + s + "\""))})";
                                    }
                                    else
                                    {
                                        innerjoinSymbole = $"AND aktana_AkatK23Kod = '{aktSymbolProduktu}' AND asp.SPro_ID IN ({string.Join(",", SKUs.Select(s => "\"" + s + "\""))})";
                                        whereSymbol = $"AND last.ZPZP_GIDFirma = '{baza}' AND aktana_AkatK23Kod = '{aktSymbolProduktu}' AND asp.SPro_ID IN ({string.Join(",", SKUs.Select(s => "\"" + s + "\""))})";
                                    }
                                }
                                // When no warehouse ids were found, no stock is read for this
                                // database, but the empty transaction scope is still completed.
                                if (!string.IsNullOrEmpty(identyfikatorySubiekta) && identyfikatorySubiekta.Length > 0)
                                {
                                    try
                                    {
                                   
                                        string query = string.Empty;
                                        string queryKomplety = string.Empty;
                                        
                                        string query_stan_na_pozniej = string.Empty;

                                        // The templates are read by program id and name, and their
                                        // placeholder order differs: the branch for other programs
                                        // passes an extra join argument before the SKU fragment.
                                        if (IdProgramu == 1 || IdProgramu == 6)
                                        {
                                            query_stan_na_pozniej = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "stan_na_pozniej"), znacznik);
                                            query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "pobierz_stany_dla_baz"), identyfikatorySubiekta, aktSymbolProduktu, baza, innerjoinSymbole);
                                            queryKomplety = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "pobierz_stany_komplety"), aktSymbolProduktu, baza, whereSymbol);
                                        }
                                        else
                                        {
                                            query_stan_na_pozniej = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "stan_na_pozniej"), znacznik);
                                            string joinForStanNaPozniej = string.Empty;
                                            
                                            // The extra join is added only when EmoStan has a
                                            // value other than "false".
                                            if (!string.IsNullOrEmpty(uProdukty.EmoStan) && uProdukty.EmoStan != "false")
                                            {
                                                joinForStanNaPozniej = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "stan_na_pozniej_join"), uProdukty.EmoStan);
                                            }
                                            query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "pobierz_stany_dla_baz"), identyfikatorySubiekta, aktSymbolProduktu, baza, joinForStanNaPozniej, innerjoinSymbole);
                                            queryKomplety = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "pobierz_stany_komplety"), aktSymbolProduktu, baza, whereSymbol);                                        
                                        }

                                        // The value 1 is passed as the first query parameter; the
                                        // rows found are added to nStany, where they later add up
                                        // per SKU.
                                        List<StanyN> stany = dbemo.Database.SqlQuery<StanyN>(query, 1).ToList();
                                        nStany.AddRange(stany);
                                        // The default condition on offers is replaced by a
                                        // different one when the web service type is "1".
                                        string koniecOfertyZnacznik = "CAST(OFE.Zto7w2xUshYrz  AS VARCHAR(45)) IN ('Aktywna', '1')";
                                        if (uWebserwis.typWebserwisu == "1")
                                        {
                                            koniecOfertyZnacznik = "OFE.Zto7w2xUshYrz != 'Nieaktywna'";
                                        }
                                        bool includeKosztZPartii = false;
                                        string innerJoinKosztZPartii = string.Empty;
                                        string selectKosztZPartii = string.Empty;

                                        // For programs 2 and 7, the cost column and the extra join
                                        // and filter come from the IncludeKosztZPartii setting;
                                        // for other programs all three stay empty.
                                        if (IdProgramu == 2 || IdProgramu == 7)
                                        {
                                            includeKosztZPartii = uProdukty.IncludeKosztZPartii;
                                            selectKosztZPartii = includeKosztZPartii ? string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu,"kolumna_koszt_z_partii")) : string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu,"kolumna_cena_zakupu"));
                                            innerJoinKosztZPartii = includeKosztZPartii ? string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu,"join_koszt_z_partii_last")) : string.Empty;
                                        }

                                        string whereKosztZPartii = string.Empty;

                                        if (IdProgramu == 2 || IdProgramu == 7)
                                        {
                                            whereKosztZPartii = includeKosztZPartii ? string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu,"where_koszt_z_partii"), aktSymbolProduktu) : string.Empty;
                                        }

                                        // The query variable is reused for the detailed export
                                        // query, whose template takes eleven arguments; the stock
                                        // rows from the first query have already been saved.
                                        query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "pobierz_stany_dla_baz_NEW"),
                                            identyfikatorySubiekta, IdUstawienia, aktSymbolProduktu, query_stan_na_pozniej,
                                            string.Empty,
                                            koniecOfertyZnacznik,
                                            innerjoinSymbole, MarketPlaceId, innerJoinKosztZPartii, whereKosztZPartii, selectKosztZPartii);

                                        #region KOSZTY Z PARTII
                                        // Only the main database supplies export rows, set
                                        // definitions and availability settings; nKomplety is
                                        // replaced here rather than appended to.
                                        if (baza == masterDB)
                                        {
                                            lStany.AddRange(dbemo.Database.SqlQuery<ExportStany>(query, 1).ToList());
                                            nKomplety = dbemo.Database.SqlQuery<KompletN>(queryKomplety, 1).ToList();
                                            // Availability rows are ordered by their sequence
                                            // number, and the first of them later becomes
                                            // FirstCzas when that field is still empty.
                                            lCzasDostepnosc = dbemo.Database.SqlQuery<czas_realizacji>("SELECT * FROM czas_realizacji WHERE czasr_Sklep = @p0 ORDER BY czasr_Kolejnosc", IdUstawienia).ToList();
                                            lCzasRealizacji = dbemo.Database.SqlQuery<sl_czas_realizacji>("SELECT * FROM sl_czas_realizacji WHERE scr_SklepId = @p0", IdUstawienia).ToList();
                                        }
                                        else
                                        {
                                            if (includeKosztZPartii)
                                            {
                                                if (IdProgramu == 2 || IdProgramu == 7)
                                                {
                                                    // The database name is declared as a SQL variable in
                                                    // front of the query, and it is also passed as the
                                                    // second parameter after the value 1.
                                                    string query_now = "DECLARE @BazaNazwa VARCHAR(50) = @p1 " + query;
                                                    List<ExportStany> lst = dbemo.Database.SqlQuery<ExportStany>(query_now, 1, baza).ToList();
                                                    // Only existing export rows whose warehouse id
                                                    // equals this database's name are updated.
                                                    var pass1 = lStany.Where(q => q.IdWarehouse == baza).ToList();
                                                    // Rows with a purchase price of zero or less are
                                                    // ignored, so they never replace a price.
                                                    foreach (var lc in lst.Where(r => r.CenaZakupu > 0))
                                                    {
                                                        foreach (var st in pass1.Where(p => p.Index == lc.Index).ToList())
                                                        {
                                                            // A price is copied only onto a row that has no
                                                            // average price yet, so the first database to give a
                                                            // price for an Index keeps it.
                                                            if (!st.HasAvgPrice)
                                                            {
                                                                st.CenaZakupu = lc.CenaZakupu;
                                                                st.HasAvgPrice = lc.HasAvgPrice;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        #endregion
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed query marks the whole run as failed, but the
                                        // loop goes on with the next database.
                                        blad = false;
                                        if (evLog != null)
                                        {
                                            // The log entry names the database and includes the
                                            // message, any inner message and the stack trace.
                                            evLog.WriteEntry($"Baza sp. {baza}, Błąd wykonania polecenia w tabeli zbiorczej stanów: {ex.Message}{(ex.InnerException != null ? "   Wewnętrzny błąd: " + ex.InnerException.Message : "")}{Environment.NewLine}{ex.StackTrace}", System.Diagnostics.EventLogEntryType.Error);
                                        }

                                    }
                                }
                                // The scope is completed even after a query failed, because that
                                // failure is caught inside the scope.
                                scop.Complete();
                            }
                        }
                    }
                    catch (Exception exb)
                    {
                        // A failure in opening or handling a database only sets errMsg, which
                        // keeps the last such failure, and leaves the return value unchanged.
                        errMsg = $"Baza {baza} - {exb.Message}";
                    }
                }               
                /// czas realizacji do stanów
                if (blad && nStany.Count > 0)
                {
                    // The availability list is rebuilt on each call and uses one time taken once,
                    // so every row is measured from the same moment.
                    lViewCzas = new List<CzasRealizacjiViewModel>();
                    DateTime dt = DateTime.Now;
                    foreach (var c in lCzasDostepnosc.OrderBy(p => p.czasr_Kolejnosc))
                    {
                        // The in-stock, out-of-stock and second in-stock values of each
                        // availability row are each turned into a lead-time entry using the row's
                        // time and key.
                        var scrTime1 = PrzeliczCzas(c.czasr_Jest, c.czasr_Time, c.czasr_Dostepnosc, lCzasRealizacji);
                        var scrTime2 = PrzeliczCzas(c.czasr_Niema, c.czasr_Time, c.czasr_Dostepnosc, lCzasRealizacji);
                        var scrTime3 = PrzeliczCzas(c.czasr_Jest2, c.czasr_Time, c.czasr_Dostepnosc, lCzasRealizacji);
                        string opisDostepnosci = string.Empty;
                        string opisDostepnosciNieMa = string.Empty;
                        int? hourQty = null;
                        int? hourNoQty = null;
                        // Hours and the description texts are filled in only for web service type
                        // "1"; for other types they stay null and empty.
                        if (uWebserwis.typWebserwisu == "1")
                        {  
                            hourQty = scrTime1.scr_Hour;
                            hourNoQty = scrTime2.scr_Hour;     
                            // When the in-stock lead time is longer than the out-of-stock one, the
                            // out-of-stock hours become their sum: 48 and 24 give 72.
                            if (hourQty > hourNoQty && (hourQty != null && hourNoQty != null))
                            {
                                hourNoQty = hourQty + scrTime2.scr_Hour;
                            }
                            // An hour value of -1 gives a fixed text instead of a date.
                            if (scrTime1.scr_Hour == -1)
                            {
                                opisDostepnosci = string.Format("Twoja oferta stanie się dostępna od {0}", "soon przez 2-6 miesięcy");
                            }
                            else
                            {
                                // The available-from date is the current time plus the hours, so
                                // 48 hours at 10:00 gives 10:00 two days later.
                                DateTime odKiedy = dt.AddHours(hourQty.Value);
                                opisDostepnosci = string.Format("Twoja oferta stanie się dostępna od {0}", odKiedy.ToString("yyyy-MM-ddTHH:mm:ssZ"));
                            }
                            if (scrTime2.scr_Hour == -1)
                            {
                                opisDostepnosciNieMa = string.Format("Twoja oferta stanie się dostępna od {0}", "soon przez 2-6 miesięcy");
                            }
                            else
                            {
                                DateTime doKiedy = dt.AddHours(hourNoQty.Value);
                                opisDostepnosciNieMa = string.Format("Twoja oferta stanie się dostępna od {0}", doKiedy.ToString("yyyy-MM-ddTHH:mm:ssZ"));
                            }                            
                        }
                        var i = new CzasRealizacjiViewModel()
                        {
                            HourNoQty = hourNoQty,
                            HourQty = hourQty,                            
                            Dostepnosc = c.czasr_Dostepnosc,
                            Jest = scrTime1?.scr_SklepId ?? 0,
                            Niema = scrTime2?.scr_SklepId ?? 0,
                            Jest2 = scrTime3?.scr_SklepId ?? 0,
                            Time = c.czasr_Time,
                            Kolejnosc = c.czasr_Kolejnosc,
                            NazwaJest = scrTime1 != null ? scrTime1.scr_Nazwa : string.Empty,
                            NazwaNiema = scrTime2 != null ? scrTime2.scr_Nazwa : string.Empty,
                            Sklep = c.czasr_Sklep,
                            Typ = c.czasr_Typ,
                            Id = c.czasr_Id,
                            WartoscJest = c.czasr_WartoscJest,
                            WartoscNieMa = c.czasr_WartoscNieMa,
                            OpisDostepnosci = opisDostepnosci,
                            OpisDostepnosciNieMa = opisDostepnosciNieMa                           
                        };
                        // FirstCzas is set only while it is still null, so it keeps the first row
                        // in sequence order, or a value set before this call.
                        if (FirstCzas == null)
                        {
                            FirstCzas = i;
                        }
                        lViewCzas.Add(i);


                    }

                    int time = DateTime.Now.Hour;

                    if (lViewCzas.Count > 0)
                    {
                        // Export rows are matched to availability rows by Dostepnosc: for web
                        // service type "1" the key is the Index alone, otherwise Index followed by
                        // TowarKod, so Index "5" with TowarKod "ABC" matches "5ABC".
                        lStanyCzas = lStany.GroupJoin(lViewCzas, left => (uWebserwis.typWebserwisu == "1" ? $"{left.Index}" : $"{left.Index}{left.TowarKod}"), right => right.Dostepnosc, (left, right) => new { left, right }).Select(x => new ExportCzasRealizacji
                        {
                            Index = x.left.Index,
                            StanyCzas = x.right
                        }).ToList();
                    }

                    ///end czas realizacji do stanów
                    ///rezerwacje
                    withOutRez = uProdukty.StanBezRezerwacji;
                    // The stock and reservation settings are copied into fields here, after the
                    // stock is loaded.
                    isStanMin = uProdukty.ProduktStanMinimalny;
                    rezerwaProduktu = uProdukty.ProductReserve;
                    rezewaSkladnikow = uProdukty.ProductReserveForComponents;
                    maxQty = uProdukty.MaxQty;
                    replaceMaxQty = uProdukty.ReplaceMaxQty;
                    isStanLiczbaCalkowita = uProdukty.StanProduktuJakoLiczbaCalkowita;



                    // Every product's stock is overwritten with the sum over its SKU rows of
                    // quantity minus reservation, so rows of 10/2 and 5/1 give stock 12 and
                    // reservation 3; a product with no rows gets 0.
                    lProdukty = lProdukty.GroupJoin(nStany, left => left.Symbol, right => right.SKU, (left, right) => new { left, right }).Select(x =>
                    {
                        x.left.Stan = x.right.Sum(s => s.Qty - s.QtyRez);
                        x.left.Rezerwacja = x.right.Sum(s => s.QtyRez);
                        return x.left;

                    }).ToList();
                    ///koniec rezerwacji
                    ///wirtualne zestawy
                    xWirtualneZestawy = new List<AllegroWirtualneZestawyViewModel>();
                    // Only products whose recomputed stock is zero are treated as virtual-set
                    // candidates.
                    var virtuals = lProdukty.Where(p => p.Stan == 0).ToList();
                    if (virtuals.Count > 0)
                    {
                        using (var db = new model.ralrotro(ConnStrEmo))
                        {
                            // Only set elements with awz_Stan set are read, joined to virtual sets
                            // for this shop, for shop id 0 or null, and only where
                            // aw_SklepInternetowy is set.
                            xWirtualneZestawy = db.allegro_wirtualne_zestawy.Where(p => p.awz_Stan == true)
                            .Join(db.allegro_wirtualne.Where(p => (p.aw_SklepId == IdUstawienia || p.aw_SklepId == 0 || p.aw_SklepId == null) && p.aw_SklepInternetowy == true),
                                y => y.awz_Wirtualne,
                                k => k.aw_Id,
                                (x, k) => new { skladniki = x, zestaw = k })
                                .Select(m => new AllegroWirtualneZestawyViewModel() { Id = m.skladniki.awz_Id, Mnoznik = m.skladniki.awz_Mnoznik, Produkt = m.zestaw.aw_Produkt, Stan = m.skladniki.awz_Stan, Symbol = m.skladniki.awz_Symbol, Wirtualne = m.zestaw.aw_Id }).ToList();
                        }

                        foreach (var v in virtuals)
                        {
                            if (v.Stan == 0)
                            {
                                // The element suffix is removed from the symbol, so "ABC_element3"
                                // with Wirtualny 3 becomes "ABC", and the stock of "ABC" is used.
                                string symbol = v.Symbol.Replace("_element" + v.Wirtualny, string.Empty);
                                var skladniki = nStany.Where(s => s.SKU == symbol).ToList();
                                // When the base symbol has no stock rows, the element keeps zero
                                // stock.
                                if (skladniki.Count > 0)
                                {
                                    v.Stan = skladniki.Sum(s => s.Qty - s.QtyRez);
                                    v.Rezerwacja = skladniki.Sum(s => s.QtyRez);
                                }
                            }
                        }
                    }



                    ///end wirtualne zestawy
                    sposobLiczenia = uProdukty.SposobLiczeniaKompletow;
                    // Only products flagged with CzyProdukt are considered for set recounting.
                    var list = new System.Collections.Concurrent.BlockingCollection<lormeVan.Get.Produkty.ProductViewModel>();
                    var listaTowaryExport = lProdukty.Where(p => p.CzyProdukt == true).ToList();
                    // countKomp runs on several threads at once, and only for products that appear
                    // as a KompletId in the sets read from the main database.
                    System.Threading.Tasks.Parallel.ForEach(listaTowaryExport, towary =>
                    {
                        // Stan kompletu liczony ze składników (countKomp) tylko dla produktów, które mają składniki.
                        if (nKomplety.Any(k => k.KompletId == towary.IdP))
                            countKomp(towary);
                    });
                }
                /// end towary i stany
            }
            catch (Exception ex)
            {
                // Any error outside the per-database blocks, including one from the guard, ends
                // the run with false and writes the message and any inner message to the event log
                // when a log exists.
                blad = false;
                if (evLog != null)
                {
                    evLog.WriteEntry(ex.Message + (ex.InnerException != null ? Environment.NewLine + ex.InnerException.Message : ""), System.Diagnostics.EventLogEntryType.Error);
                }

            }
            // Returns true only if no caught error set the flag to false.
            return blad;
        }
    }


}
