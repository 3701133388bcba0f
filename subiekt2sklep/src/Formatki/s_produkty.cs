/*
 * Marks products for export and loads the product data to send to the shop, as one part of the
 * s_produkty form. The menu handlers start background workers, but only when isBusyFormatka
 * reports the form idle. zaladujDane builds a configured product query object from the form's
 * fields and stored settings, runs it, and then post-processes the list: it can deduplicate by
 * SKU, filter to new items, unify shop ids, zero stock and attach search parameters. The static
 * helpers read warehouse rows, either for one shop setting or per database catalog, and check that
 * at least one warehouse resolved. PrzeliczCzas maps an availability id to a delivery-time row,
 * shifted by the shipping cutoff hour and weekends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using lormeVan.Get.Produkty;
using bralaVik.Helpers;
using System.Diagnostics;
using System.Linq;

namespace subiekt2sklep.Formatki
{
    public partial class s_produkty : RadForm
	{
		/// <summary>
		/// zaznaczProdukty is set before bwZaznacz starts, so it is already in place when the
		/// worker runs. RunWorkerAsync throws if that worker is already running, so the call is
		/// made only after isBusyFormatka returns false.
		/// </summary>
		private void zaznaczDoEksportuToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (!isBusyFormatka())
            {
                zaznaczProdukty = true;
                bwZaznacz.RunWorkerAsync();
            }
            else
                MessageBox.Show(this, "Trwa inna operacja...\nSpróbuj ponownie za kilka sekund", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Both this handler and the next one start the same bwZaznaczRekordy worker. The true
        /// passed here reaches the worker as DoWorkEventArgs.Argument and is the only difference
        /// from the unmark handler below.
        /// </summary>
        private void TlMIzaznaczoneDoeksportu_Click(object sender, EventArgs e)
        {
            if (!isBusyFormatka())
                bwZaznaczRekordy.RunWorkerAsync(true);
            else
                MessageBox.Show(this, "Trwa inna operacja...\nSpróbuj ponownie za kilka sekund", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Same worker as the handler above, started with false as its argument.
        /// </summary>
        private void TlMIodznaczoneDoeksportu_Click(object sender, EventArgs e)
        {
            if (!isBusyFormatka())
                bwZaznaczRekordy.RunWorkerAsync(false);
            else
                MessageBox.Show(this, "Trwa inna operacja...\nSpróbuj ponownie za kilka sekund", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Returns the magazyny_kolejnosc rows whose mag_SklepId equals IdUstawienia and whose
        /// mag_Eskport is true. The read runs inside a ReadUncommitted transaction scope. Any
        /// exception is swallowed, so a failed connection or query returns an empty list, the same
        /// as a shop that has no exported warehouses.
        /// </summary>
        public static List<model.magazyny_kolejnosc> GetMagazyny(int IdUstawienia)
		{
            var ustawienia = new { IdUstawienia = IdUstawienia };
            List<model.magazyny_kolejnosc> ret = new List<model.magazyny_kolejnosc>();
            try
            {
                using (model.ralrotro dc = new model.ralrotro(Form1.GetConnStr(Form1.ralrotroBD)))
                {
                    using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                    {
                        var query = from m in dc.magazyny_kolejnosc
                                    where m.mag_SklepId == ustawienia.IdUstawienia && m.mag_Eskport == true
                                    select m;
                        ret = query.ToList();
                    }
                }
            }
            catch (Exception)
            {

            }
			return ret;
		}

        /// <summary>
        /// For each catalog name, the connection string is copied with InitialCatalog swapped, the
        /// "cmdMagazyn" query for this program runs, and every mag_Id is collected into a set keyed
        /// by catalog. Keys ignore case, so catalogs "Shop" and "shop" share one entry and the
        /// later result replaces the earlier one. An empty catalogs sequence returns an empty
        /// dictionary. A failure on any catalog aborts the whole call with an #ERR15 exception that
        /// wraps the original, and no partial result is returned.
        /// </summary>
        public static Dictionary<string, HashSet<int>> ConfirmedIds(int idProgramu, string connStr, IEnumerable<string> catalogs)
        {
            var matched = new Dictionary<string, HashSet<int>>(StringComparer.OrdinalIgnoreCase);
            string query = lormeVan.Get.Query.ConfigurationManager.GetWartosc(idProgramu, "cmdMagazyn");
            foreach (var db in catalogs)
            {
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(connStr) { InitialCatalog = db };
                try
                {
                    using (var dc = new model.ralrotro(builder.ConnectionString))
                    {
                        var parametry = new object[]
                            {
                                query,
                            };
                        var ids = new HashSet<int>();
                        foreach (var row in dc.Database.SqlQuery<sklep_mag.Magazyny>(query, parametry).ToList())
                        {
                            ids.Add(row.mag_Id);
                        }
                        matched[db] = ids;
                    }
                }
                catch (Exception ex)
                {
                    throw new InvalidOperationException(
                        string.Format("#ERR15 – EmoQueryWarehouses failed on catalog '{0}': {1}", db, ex.Message), ex);
                }
            }
            return matched;
        }

        /// <summary>
        /// The warning is written before the zero check, so a call with unresolvedRows 3 and
        /// totalIds 0 both logs the warning and then throws. The warning is skipped when evLog is
        /// null, but the throw is not. Only a totalIds of exactly 0 throws.
        /// </summary>
        public static void GuardAnyWarehouseResolved(int idUstawienia, int totalIds, int unresolvedRows, EventLogHelper evLog)
        {
            if (unresolvedRows > 0 && evLog != null)
            {
                evLog.WriteEntry(
                    string.Format("#ERR14 – {0} idstawienia has {1} unresolved warehouse rows across other catalogs; magazyn naliczony z lokalnego katalogu.", idUstawienia, unresolvedRows),
                    bralaVik.Helpers.New.EventType.Warning);
            }
            if (totalIds == 0)
                throw new InvalidOperationException(
                    string.Format("#ERR15 – zero magazynow matched anywhere for ustawienia idstawienia {0}; verify EmoQueryWarehouses returns the row.", idUstawienia));
        }

		/// <summary>
		/// Returns true when the product list loaded, even if the search-parameter step failed. It
		/// returns false with errMsg set when the query returned null or any step threw. Several
		/// SQL fields in the settings object start as empty strings.
		/// </summary>
		public bool zaladujDane()
		{
            var result = true;
			try
			{
                var QProdukty = lormeVan.Get.Fabryka.GetProdukt(IdProgramu);
                QProdukty.ConnStr = ConnStr;
                QProdukty.evLog = evLog;
                QProdukty.Wlasciwosci = new lormeVan.Get.Produkty.Properties
                {
                    PromoAlways = uProdukty.PromoAlways,
                    MarketPlaceId = MarketPlaceId,
                    SKUs = SKUs,
                    VirtualField = uProdukty.VirtualField,
                    VirtualFieldOn = uProdukty.VirtualFieldOn,
                    EmoDostawca = uProdukty.EmoDostawca,
                    PromoDays = uProdukty.PromoDays,
                    EmoStan = uProdukty.EmoStan,
                    UseDefaultNotifyQtyField = uProdukty.UseDefaultNotifyQtyField,
                    QtyProductDecimal = uProdukty.QtyProductDecimal,
                    ReserveForComponents = uProdukty.ProductReserveForComponents,
                    wyborZnacznika = uProdukty.WyborZnacznika.ToString(),
                    stanBezRezerwacji = uProdukty.StanBezRezerwacji,
                    katPoleKategoria = uProdukty.PoleKategoria,
                    sklepCecha = uProdukty.SklepCecha,
                    obslugaSklepu = uProdukty.SklepObsluga,
                    jakieMagazyny = this.jakieMagazyny,
                    jakieRezerwacje = this.jakieRezerwacje,
                    PaczkaAktualizowanych = PaczkaAktualizowanych,
                    promocjaHurt = this.promocjaHurt,
                    promocjaSubiekt = this.promocjaSubiekt,
                    innerPW = string.Empty,
                    ProduktRoznica = this.ProduktRoznica,
                    ProduktRoznicaJednostka = this.ProduktRoznicaJednostka,
                    ProduktyRoznicaCzas = this.ProduktyRoznicaCzas,
                    _dostepnoscOpis = uProdukty.DostepnoscCechaPoleBaza,
                    _dostepnoscOpisSQL = string.Empty,
                    _filtrProducent = uProdukty.FiltrProducent,
                    _filtrGrupa = uProdukty.FiltrGrupa,
                    _filtrSQL = String.Empty,
                    _stringProducent = uProdukty.NazwaProducenta,
                    _innyProducent = uProdukty.ProducentGrupa,
                    _sello = uProdukty.Sello,
                    _selloDB = uProdukty.SelloDB,
                    _selloSQL = String.Empty,
                    DisableModel = uProdukty.DisableModel,
                    PrzeliczMaseNaKg = uProdukty.PrzeliczMaseNaKg,
                    Pola = new lormeVan.Get.Produkty.Field
                    {
                        Nazwa = aktNazwaProduktu,
                        Symbol = aktSymbolProduktu,
                        OpisSkrocony = aktOpisSkrocony,
                        Bestseller = pwBestseller,
                        Dostawa = pwDostawa,
                        Gabaryt = pwGabaryt,
                        innePole = this.innePole,
                        Nowosc = pwNowosc,
                        Promocja = pwPromocja,
                        Spedytor = pwSpedytor,
                        Start = pwStart,
                        Waga = aktWagaProduktu,
                        Wyprzedaz = pwWyprzedaz,
                        Zapowiedz = pwZapowiedz,
                        Negocjacja = uProdukty.PwNegocjacja,
                        PoleOpis = aktPoleOpis,

                        Lokalizacja = uProdukty.ProduktyLokalizacja,
                        Szerokosc = uProdukty.ProduktyWidth,
                        Wysokosc = uProdukty.ProduktyHeight,
                        Glebokosc = uProdukty.ProduktyDepth,

                        PoleDodatkowe1 = uProdukty.PwPole1,
                        PoleDodatkowe2 = uProdukty.PwPole2,
                        PoleDodatkowe3 = uProdukty.PwPole3,
                        PoleDodatkowe4 = uProdukty.PwPole4
                    },
                    Cenniki = new lormeVan.Get.Produkty.Ceny
                    {
                        CenaPromo = aktCenaPromo,
                        Detal = aktCenaDetal,
                        Hurt = aktCenaHurt,
                        Poziom3 = aktCenaNetto3,
                        Poziom4 = aktCenaNetto4,
                        Poziom5 = aktCenaNetto5,
                        Poziom6 = aktCenaNetto6,
                        Poziom7 = aktCenaNetto7,
                        Poziom8 = aktCenaNetto8,
                        Poziom9 = aktCenaNetto9,
                        SRP = aktCenaSRP,
                    },
                    SQLParam = new lormeVan.Get.Produkty.Parameters
                    {
                        aktTylkoZdjecia = aktTylkoZdjecia,
                        bezZestawu = bezZestawu,
                        IdUstawienia = this.IdUstawienia,
                        tylkoZaktualizowane = tylkoZaktualizowane,
                        ExpAtrybutWaga = uProdukty.ExpAtrybutWaga,
                        exportAtrybutu = uProdukty.ExpAtrybut,
                        separatorAtrybutu = uProdukty.SeparatorAtrybutu,
                        StanMinimalny = uProdukty.ProduktStanMinimalny,
                        RabatWcennikuPromocja = uProdukty.RabatWcennikuPromocja
                    }
                };
                // The product query text is read from configuration per program under the key
                // "Produkty", and the configured object runs it.
                string query = lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "Produkty");
                lProdukty = QProdukty.Produkty(query);

                if (lProdukty != null)
                {
                    // When SklepUpdateSameSKU is off, only the first row of each SKU in list order
                    // survives. For example, three rows with SKU "X" become one.
                    if (!uProdukty.SklepUpdateSameSKU)
                    {
                        var qGroup = lProdukty.GroupBy(s => s.SKU).Select(g => g.First());
                        lProdukty = qGroup.ToList();
                    }

                    if (AddOnlyNewProduct)
                    {
                        // Keeps only rows that have no SklepId yet. After this filter every
                        // remaining SklepId is null, so the unification loop below finds no
                        // groups.
                        lProdukty = lProdukty.Where(s => s.SklepId == null).ToList();
                    }

                    // For each SKU that has at least one row with a negative SklepId, every row of
                    // that SKU, including rows whose SklepId is null, gets the largest non-null
                    // SklepId seen for it. For example, SKU "A" with SklepIds -1, 5 and null ends
                    // with all three set to 5, and SKU "B" with only -3 and -1 ends with -1. After
                    // this loop, rows with a null Stan are set to 0.
                    var qSklepolerancja = lProdukty.Where(w => w.SklepId != null).GroupBy(g => new { g.SKU, SklepId = g.SklepId }).ToList();
                    foreach (var gr in qSklepolerancja.GroupBy(g => g.Key.SKU).Where(w => w.Any(a => a.Key.SklepId < 0)))
                    {
                        var lP = lProdukty.Where(w => w.SKU.Equals(gr.Key)).ToList();
                        var max = qSklepolerancja.Where(w => w.Key.SKU.Equals(gr.Key)).Select(s => s.Key.SklepId).Max();
                        foreach (var p in lP)
                            p.SklepId = max;
                    }
                    //Zerowanie
                    foreach (var p in lProdukty.Where(w => w.Stan == null))
                        p.Stan = 0M;

                    // The promotion reload runs when either the promotion flag or the clearance
                    // flag is set.
                    if (uProdukty.CechaPromocja || uProdukty.CechaWyprzedaz)
                        ZaladujNowePromo();

                    // Skipped when wTle is set. The SearchParameters query is formatted with the
                    // marker from getZnacznik and run once. Each product's matches are then found
                    // by scanning the whole result. A product with no matching rows keeps its
                    // existing Cechy, and products with pomijajParametry set are not touched.
                    if (uProdukty.SearchParametr && !wTle)
                    {
                        #region SearchParam
                        try
                        {
                            using (model.ralrotro dc = new model.ralrotro(QProdukty.ConnStr))
                            {
                                using (var scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                                {
                                    // This overwrites the local query string, which already served
                                    // its purpose in the product load above.
                                    query = string.Format(lormeVan.Get.Query.ConfigurationManager.GetWartosc(IdProgramu, "SearchParameters"), QProdukty.getZnacznik(uProdukty.WyborZnacznika.ToString()));
                                    var parametrs = dc.Database.SqlQuery<SearchParametr>(query, 1).ToList();
                                    foreach (var p in lProdukty.Where(w=>!w.pomijajParametry))
                                    {
                                        var pr = parametrs.Where(w => w.SerParam_ProduktId == p.Id).ToList();
                                        // Names are joined with ", ". For example, matches "red"
                                        // and "XL" give "red, XL".
                                        if(pr.Count > 0)
                                            p.Cechy = String.Join(", ", pr.Select(s => s.ParNazwa));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure here is logged as #ERR021 and swallowed, so the product
                            // list stays loaded and result stays true.
                            evLog.WriteEntry("#ERR021 " + ex.Message, EventLogEntryType.Error);
                        }
                        #endregion
                    }
                    // The image size settings are copied only in the branch where products were
                    // loaded.
                    imgRozmiarMax = uObrazki.RozmiarMax;
                    imgRozmiarAvg = uObrazki.RozmiarAvg;
                    imgRozmiarMin = uObrazki.RozmiarMin;
                    imgKwadrat = uObrazki.Prostokat;
                    imgWybraneZdjecia = uObrazki.WybraneZdjecia;
                }
				else
				{
                    // A null list is reported through errMsg only. Unlike the exception path,
                    // nothing is written to the event log.
                    result = false;
					this.errMsg = "#ERR012 Brak produktów do wyeksportowania.";
				}
			}
			catch (Exception ex)
			{
				// Any exception from building, querying or post-processing lands here. errMsg is
				// always set, but the log entry is written only when evLog exists.
				this.errMsg = ex.Message;
                if (evLog != null)
                    this.evLog.WriteEntry("#ERR013 " + ex.Message, bralaVik.Helpers.New.EventType.Error);
                result = false;
			}
           
            return result;
		}

        /// <summary>
        /// Returns the czasy row whose scr_SklepId equals availbility, or null when none matches.
        /// That row comes back unchanged when shippingHour is 0 or less. Otherwise the hours until
        /// dispatch are computed from the weekday and the cutoff, pushed past weekends, and used to
        /// pick the row with the smallest scr_Hour that is at least that many hours.
        /// </summary>
        private model.sl_czas_realizacji PrzeliczCzas(int? availbility, int shippingHour, String name, List<model.sl_czas_realizacji> czasy)
        {
            var cr = czasy.Where(w => w.scr_SklepId == availbility).FirstOrDefault();
            if (cr != null)
            {
                if (shippingHour > 0)
                {
                    int addShippingHour = 0;
                    var now = DateTime.Now;
                    // czasCR.Hour is the hour of day after adding scr_Hour, and it wraps past
                    // midnight. For example, 22:00 plus 4 hours gives 2.
                    var czasCR = now.AddHours(cr.scr_Hour);
                    
                    // On a weekday at 10:00 with scr_Hour 4, czasCR is 14:00. A shippingHour of 16
                    // gives 4 hours, and a shippingHour of 12 gives 28, which falls on the next
                    // day.
                    switch (now.DayOfWeek)
                    {
                        case DayOfWeek.Friday:
                            // name must be non-null here. On a Friday at 10:00 with scr_Hour 4 and
                            // shippingHour 16, this gives 24 + 10 + 4 = 38. Friday 10:00 plus 38
                            // hours is Sunday 00:00, so the weekend step below adds 24, for a
                            // total of 62.
                            if (name.StartsWith("P"))
                            {
                                if (shippingHour > czasCR.Hour)
                                    addShippingHour = 24 + (24 - czasCR.Hour) + cr.scr_Hour;
                                else
                                    addShippingHour = 48 + (24 - czasCR.Hour) + cr.scr_Hour;
                            }
                            else
                            {
                                if (shippingHour > czasCR.Hour)
                                {
                                    addShippingHour = cr.scr_Hour;
                                }
                                else
                                {
                                    addShippingHour = 24 + cr.scr_Hour;
                                }
                            }
                            break;
                        case DayOfWeek.Saturday:
                            // For example, Saturday 10:00 with scr_Hour 4 gives 52, which lands on
                            // Monday 14:00 and needs no weekend adjustment.
                            addShippingHour = 48 + cr.scr_Hour;
                            break;
                        case DayOfWeek.Sunday:
                            addShippingHour = 24 + cr.scr_Hour;
                            break;
                        default:
                            if (shippingHour > czasCR.Hour)
                            {
                                addShippingHour = cr.scr_Hour;
                            }
                            else
                            {
                                addShippingHour = 24 + cr.scr_Hour;
                            }
                            break;
                    }
                    // The weekend check uses a freshly read current time. It looks only at the
                    // weekday the computed hour lands on.
                    now = DateTime.Now;
                    var szukajCR = now.AddHours(addShippingHour);
                    switch (szukajCR.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            addShippingHour += 24;
                            break;
                        case DayOfWeek.Saturday:
                            // A Saturday landing is pushed 48 hours to Monday, and a Sunday
                            // landing 24 hours.
                            addShippingHour += 48;
                            break;
                    }

                    // The total is 0 only when scr_Hour is 0 on a weekday before the cutoff. In
                    // that case the row matched by availbility is kept.
                    if (addShippingHour > 0)
                    {
                        // When no row is long enough, the row with the largest scr_Hour is used.
                        // czasy cannot be empty here because a row was already found in it, so Max
                        // does not throw.
                        cr = czasy.Where(w => w.scr_Hour >= addShippingHour).OrderBy(w => w.scr_Hour).FirstOrDefault();
                        if (cr == null)
                        {
                            addShippingHour = czasy.Max(m => m.scr_Hour);
                            cr = czasy.Where(w => w.scr_Hour == addShippingHour).FirstOrDefault();
                        }
                    }
                }
            }
            return cr;
        }
    }
}
