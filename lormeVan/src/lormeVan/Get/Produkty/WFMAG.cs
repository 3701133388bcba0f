/*
 * Reads products, set components, auction listings and custom field values from a warehouse
 * database and returns them as view models, marking each product for insert or update in a shop.
 * The product load fills a caller-supplied SQL template with fragments from many private builders
 * (prices, stock, filters, joins, flags), each driven by the settings object Wlasciwosci, then
 * runs it through Entity Framework with parameters @p0 to @p4. Stock fragments come from
 * StanyQuery, which may add cross-database terms and, while doing so, remove warehouse ids from
 * the shared W2S.JakieMagazyny list, so anything built after it sees the shorter list. Each public
 * method opens its own context and read-uncommitted transaction scope, and reports failures
 * through ErrMsg and the optional event log instead of throwing.
 */
using emo.Context;
using valroDex;
using emo.Context;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using bralaVik.model;
using lormeVan.Get.Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using IsolationLevel = System.Transactions.IsolationLevel;

namespace lormeVan.Get.Produkty
{
    /// <summary>
    /// Implements IProdukty for this database layout: every SQL text is assembled in memory from
    /// settings, and the settings, connection string and logger must be assigned through the public
    /// properties before any public method is called.
    /// </summary>
    class WFMAG : IProdukty
    {
        /// <summary>
        /// Source of the SQL templates used below (column check, price definitions, net and gross
        /// price pieces, price joins, custom stock expression); created once per instance in the
        /// constructor.
        /// </summary>
        private Query.WFMAG WFMagQueries;
        /// <summary>
        /// Holds the message of the last failure or warning; the methods here only assign it and
        /// never clear it, so a value may be left over from an earlier call.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Settings read by every SQL builder in this class; StanyWieleBaz also writes back to
        /// W2S.JakieMagazyny, so the object is both input and shared mutable state.
        /// </summary>
        public Properties Wlasciwosci { get; set; }
        /// <summary>
        /// Connection string for modelRegistry; each public method creates and disposes its own
        /// context with it.
        /// </summary>
        public string ConnStr { get; set; }
        /// <summary>
        /// Optional logger; every write is guarded by a null check, so leaving it null only skips
        /// logging.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }
        public WFMAG()
        {
            WFMagQueries = new Query.WFMAG();
        }

        private List<ProductViewModel> WczytajProdukty(string Query)
        {
            List<ProductViewModel> _produkty = new List<ProductViewModel>();

            // A missing main warehouse only records a message; the query still runs, with 0
            // formatted into placeholder {0}.
            if (Wlasciwosci.W2S.MagDoSklepu == 0)
            {
                ErrMsg = "Brak wybranego magazynu.";
            }

            try
            {
                using (modelRegistry dc = new modelRegistry(ConnStr))
                {
                    // ReadUncommitted lets the long reads run without waiting on row locks held by
                    // other writers, at the cost of possibly seeing uncommitted data; Complete is
                    // not called, and the scope only wraps reads.
                    using (var transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                    {
                        IsolationLevel = IsolationLevel.ReadUncommitted
                    }))
                    {
                        string definicjaCen, joinyCen;
                        // Produces the net/gross/currency column list and the joins it needs for
                        // all ten price levels; on failure it sets ErrMsg and the partly built
                        // strings are still used.
                        CenyProduktow(dc, out definicjaCen, out joinyCen);
                        var dostepnosc = Dostepnosc();

                        // Must run before the format call below, because building the stock
                        // expression can remove ids from W2S.JakieMagazyny, which is later
                        // formatted into placeholder {44}; the same expression is reused by the
                        // price/stock filter.
                        var stanyQuery = StanyQuery(Wlasciwosci.SQLParam.IdUstawienia, dc, Wlasciwosci.Pola.Symbol);
                        var cenaNettoQuery = CenaNettoQuery();
                        // Checked once against the live schema; the result picks INDEKS_PRODUCENTA
                        // or a fallback column for both the original-name and location
                        // placeholders.
                        bool indeksProducenta = ColumnExists("ARTYKUL", "INDEKS_PRODUCENTA", dc);
                        var filterSKUs = string.Empty;
                        if (Wlasciwosci.SKUs != null && Wlasciwosci.SKUs.Count > 0)
                        {
                            // Turns the SKU list into a leading IN condition, doubling single
                            // quotes in each value; for SKUs A1 and O'B with no symbol field set
                            // this gives " ARTYKUL.INDEKS_KATALOGOWY in ('A1','O''B') and ". A
                            // null entry formats as ''.
                            filterSKUs = string.Format(" {0} in ({1}) and ", Wlasciwosci.Pola.Symbol != string.Empty ? Wlasciwosci.Pola.Symbol : "ARTYKUL.INDEKS_KATALOGOWY", string.Join(",", Wlasciwosci.SKUs.Select(x => string.Format("'{0}'", x == null ? x : x.Replace("'", "''")))));
                        }

                        // Arguments are positional: their order sets the placeholder numbers, from
                        // the main warehouse at {0} to the fourth extra field at {59}. Inserting
                        // an argument in the middle shifts every later index in the template, so
                        // new values belong at the end. Field settings of "0" or blank are treated
                        // as unset and fall back to a column name or the SQL literal ''.
                        var sql = string.Format(Query, Wlasciwosci.W2S.MagDoSklepu, // magazyn główny dla sklepu
                                                                       "emow2s",   //emokonto
                                                                       GetValueOrReplaceIfEmpyOrZero(Wlasciwosci.Pola.innePole, ""), // inna
                                                                       GetValueOrReplaceIfEmpyOrZero(Wlasciwosci.Pola.Nazwa, "ARTYKUL.NAZWA"),    //nazwa
                                                                       Wlasciwosci.Cenniki.Detal, //id ceny(cennika) detalicznego
                                                                       Wlasciwosci.Cenniki.Hurt, //id ceny(cennika) hurtowego
                                                                       Wlasciwosci.Cenniki.CenaPromo,
                                                                       dostepnosc.DostepnoscOpis,  // Cechy używana jako informacja o dostępności
                                                                       dostepnosc.DostepnoscOpisSql == string.Empty ? "''" : dostepnosc.DostepnoscOpisSql,  // Dostepnosc bez reservacji
                                                                        FiltryJoin(Wlasciwosci.SQLParam.IdUstawienia),
                                                                        ProducentColumnName(),
                                                                        Wlasciwosci.Cenniki.Poziom3, //cennik 3
                                                                        Wlasciwosci.Cenniki.Poziom4, //cennik 4
                                                                        Wlasciwosci.Cenniki.Poziom5, //cennik 5
                                                                        Wlasciwosci.Cenniki.Poziom6, //cennik 6
                                                                        Wlasciwosci.Cenniki.Poziom7, //cennik 7
                                                                        Wlasciwosci.Cenniki.Poziom8, //cennik 8
                                                                        Wlasciwosci.Cenniki.Poziom9, //cennik 9
                                                                        Wlasciwosci.Cenniki.SRP,
                                                                        GetValueOrReplaceIfEmpyOrZero(Wlasciwosci.Pola.Waga, ""),
                                                                        stanyQuery, //Stan artykułu
                                                                        Wlasciwosci.W2S.FirmaId,
                                                                        KategorieJoin(),
                                                                        AktywnoscProduktuQuery(dc),
                                                                        cenaNettoQuery,
                                                                        FiltryCenaDostepnoscSql(stanyQuery, cenaNettoQuery),
                                                                        ProduktyRoznica(),
                                                                        SklepWarunek(),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.Nowosc),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.Promocja),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.Start),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.Bestseller),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.Zapowiedz),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.Dostawa),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.Minimalna),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.Negocjacja),
                                                                        Wlasciwosci.Pola.Symbol != string.Empty ? Wlasciwosci.Pola.Symbol : "ARTYKUL.INDEKS_KATALOGOWY", //kod produktu
                                                                        definicjaCen, //cennik netto
                                                                        joinyCen,   //definicja cennika netto
                                                                        Wlasciwosci.opis_IMPE_ART_EXTRA ? "IMPE_ART_EXTRA.Opis" : GetValueOrReplaceIfEmpyOrZero(Wlasciwosci.Pola.Opis, "ARTYKUL.OPIS"), //Opis
                                                                        GenerujZapytanieDoPodanejCeny(Wlasciwosci.Cenniki.Detal), //cennik detaliczny z uwzględnieniem promocji
                                                                        Wlasciwosci.Pola.DomyslnaJednostka == "0" ? "ID_JEDNOSTKI_SPRZ" : Wlasciwosci.Pola.DomyslnaJednostka, //jednostka
                                                                        indeksProducenta ? "ARTYKUL.INDEKS_PRODUCENTA" : "ARTYKUL.NAZWA_ORYG", //nazwa oryginalna
                                                                        PreparePoleIfNotEmptyAndNotZero2(Wlasciwosci.Pola.OpisSkrocony),
                                                                        Wlasciwosci.W2S.JakieMagazyny,
                                                                        Wlasciwosci.opis_IMPE_ART_EXTRA ? " LEFT JOIN [dbo].[IMPE_ART_EXTRA] on (ARTYKUL.ID_ARTYKULU = IMPE_ART_EXTRA.ID_ARTYKULU) " : string.Empty,
                                                                        filterSKUs,
                                                                        Wlasciwosci.MistralDesc ? "LEFT JOIN [dbo].[mistral_artykul_lang] mistral on (ARTYKUL.ID_ARTYKULU = mistral.id_artykulu and mistral.[lang]='pl') " : string.Empty,
                                                                        Wlasciwosci.MistralDesc ? " when mistral.opis is not null then mistral.opis " : string.Empty,
                                                                        Wlasciwosci.PoliczSkladnikizeWszystkichMagazynow ? string.Empty : ", AZS.ID_MAGAZYNU ",
                                                                        Wlasciwosci.PoliczSkladnikizeWszystkichMagazynow ? string.Empty : " GROUP BY ID_MAGAZYNU ",
                                                                        Wlasciwosci.PowiazanieAtrybutowPoIdArtykulu ? "ID_ARTYKULU" : "ID_ARTYKULU_PROD",
                                                                        indeksProducenta ? (Wlasciwosci.IndeksProducentaJakoLokalizacja ? "ARTYKUL.INDEKS_PRODUCENTA" : "ARTYKUL.Lokalizacja") : "ARTYKUL.Lokalizacja",
                                                                        Wlasciwosci.NazwaCala ? "ARTYKUL.NAZWA_CALA" : "''",
                                                                        Wlasciwosci.WithOutComponents ? "'1'" : "'0'",
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.GabarytWeight),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.PoleDodatkowe1),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.PoleDodatkowe2),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.PoleDodatkowe3),
                                                                        PreparePoleIfNotEmptyAndNotZero(Wlasciwosci.Pola.PoleDodatkowe4)
                                                                       );
                        // Zero removes the command timeout, so this large query is never cut off
                        // by the client.
                        dc.Database.CommandTimeout = 0;
                        // Entity Framework names plain parameter values p0, p1 and so on by
                        // position, so the template's named placeholders are rewritten to those
                        // names here; the values passed to SqlQuery must stay in exactly this
                        // order.
                        sql = sql.Replace("@sklep", "@p0").Replace("@sendAtrybut", "@p1").Replace("@likeAtrybutu", "@p2").Replace("@znakAtrybutu", "@p3").Replace("@opisW2S", "@p4");
                        // For the LIKE pattern, a separator of | becomes %[|]%, which matches any
                        // text containing that character literally even where it would otherwise
                        // be a pattern symbol.
                        _produkty = dc.Database.SqlQuery<ProductViewModel>(sql, Wlasciwosci.SQLParam.IdUstawienia,
                                                Wlasciwosci.SQLParam.exportAtrybutu,
                                                string.Format("%[{0}]%", Wlasciwosci.SQLParam.separatorAtrybutu),
                                                Wlasciwosci.SQLParam.separatorAtrybutu,
                                                Wlasciwosci.W2S.OpisW2S
                                                ).ToList();
                        // A product the shop already holds (it has a shop id) is updated there, any other is added.
                        _produkty.ForEach(p => p.Operation = p.SklepId > 0 ? ProductViewModel.OperationType.U : ProductViewModel.OperationType.I);
                    }
                }

            }
            catch (Exception exc)
            {
                // Failure returns null, unlike the set and auction loaders, which return an empty
                // list; callers must check for null.
                _produkty = null;
                ErrMsg = exc.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu produktów. Opis błędu:" + exc.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }

            return _produkty;
        }
        /// <summary>
        /// Returns the setting itself as a SQL expression when it is set, otherwise the empty
        /// literal ''; unlike the next method it adds no column prefix, so the value must already
        /// be a full expression.
        /// </summary>
        private string PreparePoleIfNotEmptyAndNotZero2(string pole)
        {
            if (!string.IsNullOrWhiteSpace(pole) && pole != "0")  //prep
                return $"{pole}";
            return "''";
        }
        /// <summary>
        /// Maps a field number to its column: "5" gives ARTYKUL.POLE5, while "0", blank or null
        /// give the literal '' so the select list keeps the same shape.
        /// </summary>
        private string PreparePoleIfNotEmptyAndNotZero(string pole)
        {
            if (!string.IsNullOrWhiteSpace(pole) && pole != "0")  //prep
                return "ARTYKUL.POLE" + pole;
            return "''";
        }
        /// <summary>
        /// Builds a bit column that marks products whose shop copy is out of date; when the feature
        /// is off every row gets a constant 0.
        /// </summary>
        private string ProduktyRoznica()
        {
            var produktyRoznicaQuery = "cast (0 as bit) ";
            if (Wlasciwosci.ProduktRoznica)
            {
                // A row counts as changed when the shop quantity differs from stock, or the
                // two-decimal rounded net price differs outside a promotion, or the promotional
                // price differs during one.
                produktyRoznicaQuery =
                    "cast(case when [psk_Ilosc]<>[Stan] or (Round([psk_Cena],2)<>Round([Netto],2) and Promocja=0) or (Promocja=1 and Round([psk_Cena],2)<>Round([CenaPromo],2)) ";

                // Adds an age rule: with ProduktyRoznicaCzas 30 and unit godzin this appends " or
                // DATEDIFF(hour, psk_Modyfikacja, GETDATE() ) >= 30", so rows untouched for 30
                // hours are flagged too.
                if (Wlasciwosci.ProduktyRoznicaCzas > 0)
                {
                    produktyRoznicaQuery = produktyRoznicaQuery + $" or DATEDIFF({WybierzCzas(Wlasciwosci.ProduktRoznicaJednostka)},  psk_Modyfikacja, GETDATE() ) >= {Wlasciwosci.ProduktyRoznicaCzas} ";
                }
                // Closes the CASE opened above and casts the result to bit.
                produktyRoznicaQuery = produktyRoznicaQuery + " then 1 else 0 end as bit) ";

            }

            return produktyRoznicaQuery;
        }

        /// <summary>
        /// Maps the configured unit to a DATEDIFF datepart; any other value, including null, falls
        /// back to minute.
        /// </summary>
        private string WybierzCzas(string jednostka)
        {
            switch (jednostka)
            {
                case "godzin":
                    return "hour";
                case "minut":
                    return "minute";
                case "sekund":
                    return "second";
                default:
                    return "minute";
            }
        }
        /// <summary>
        /// Returns an extra " or ... = 1" condition only when the column exists, so the template
        /// stays valid on databases without it; the fragment starts with or and only fits after an
        /// existing condition.
        /// </summary>
        private string AktywnoscProduktuQuery(modelRegistry dc)
        {
            var aktywnyDlaSYsZew = string.Empty;
            if (ColumnExists("ARTYKUL", "DOSTEPNY_W_SKLEPIE_INTER", dc))
            {
                aktywnyDlaSYsZew = "or ARTYKUL.DOSTEPNY_W_SKLEPIE_INTER = 1";
            }
            return aktywnyDlaSYsZew;
        }
        /// <summary>
        /// Receives the single result column of the column-existence query by name.
        /// </summary>
        public class ColumnsCount
        {
            public int result { get; set; }
        }
        /// <summary>
        /// Asks the database whether a column exists using the ColumnExists template; any error is
        /// logged and reported as false, so callers fall back to the older column layout.
        /// </summary>
        private bool ColumnExists(string tableName, string columnName, modelRegistry dc)
        {
            var czyIstnieje = false;
            try
            {
                string query = string.Format(WFMagQueries.ColumnExists(), tableName, columnName);
                var count = dc.Database.SqlQuery<ColumnsCount>(query).ToList();
                // Only the first row counts: exactly 1 means the column exists, while an empty
                // result or any other value means it does not.
                if (count != null && count.Count > 0)
                {
                    if (count.FirstOrDefault().result == 1)
                    {
                        czyIstnieje = true;
                    }
                    else
                    {
                        czyIstnieje = false;
                    }

                }
                else
                {
                    czyIstnieje = false;
                }
            }
            catch (Exception exc)
            {
                // ErrMsg is not set here; a failed check only shows up in the event log.
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd sprawdzaniu kolumny w tabeli artykuly" + exc.Message, System.Diagnostics.EventLogEntryType.Error);
                }
            }

            return czyIstnieje;
        }

        /// <summary>
        /// Builds trailing AND conditions for minimum stock and minimum price; each is added only
        /// when its setting parses to a positive whole number.
        /// </summary>
        private string FiltryCenaDostepnoscSql(string stanQuery, string cenaNettoQuery)
        {
            var sqlFilterStanCena = string.Empty;
            var iFilterD = 0;
            var iFilterC = 0;
            if (!string.IsNullOrWhiteSpace(Wlasciwosci.W2S.FiltrDostepnosc))
            {
                // The parsed value only decides whether to filter; the raw setting text is what
                // goes into the SQL, so "5" yields " AND <stock expression> >= 5".
                Int32.TryParse(Wlasciwosci.W2S.FiltrDostepnosc, out iFilterD);
                if (iFilterD > 0)
                    sqlFilterStanCena += string.Format(" AND {0} >= {1}", stanQuery, Wlasciwosci.W2S.FiltrDostepnosc);
            }

            // FiltrCena must not be null, since Replace runs on it before any check. Commas are
            // removed for the SQL literal, but the unmodified text is parsed next: "1000" filters,
            // while "1,000" fails to parse as a whole number and adds no price filter.
            var tmpFiltrPrice = Wlasciwosci.W2S.FiltrCena.Replace(",", string.Empty);
            if (!string.IsNullOrWhiteSpace(tmpFiltrPrice))
            {
                // The price filter compares the retail level's net price, falling back to the
                // purchase net price, against the value, with both sides cast to decimal(15,4).
                Int32.TryParse(Wlasciwosci.W2S.FiltrCena, out iFilterC);
                if (iFilterC > 0)
                    sqlFilterStanCena += string.Format(" AND Cast(IsNull(c1_{0}.{1},ARTYKUL.CENA_ZAKUPU_NETTO) as decimal(15,4)) > CAST(ISNULL({2}, 0) as decimal(15,4))", Wlasciwosci.Cenniki.Detal, cenaNettoQuery, tmpFiltrPrice);
            }
            return sqlFilterStanCena;
        }

        /// <summary>
        /// With shop handling on and a field and value set, keeps only products whose field
        /// contains the value: field 7 and value abc give "ARTYKUL.POLE7 like '%abc%' AND ", with
        /// quotes doubled; the trailing AND expects more conditions after it.
        /// </summary>
        private string SklepWarunek()
        {
            string sklepWarunek = string.Empty;
            if (Wlasciwosci.obslugaSklepu && !string.IsNullOrWhiteSpace(Wlasciwosci.sklepCecha) && Wlasciwosci.sklepCecha != "0" && !string.IsNullOrWhiteSpace(Wlasciwosci.sklepCechaWartosc))
                sklepWarunek = string.Format("ARTYKUL.POLE{0} like '%{1}%' AND ", Wlasciwosci.sklepCecha, Wlasciwosci.sklepCechaWartosc.Replace("'", "''"));

            return sklepWarunek;
        }

        /// <summary>
        /// Chooses how net price is read: either the stored net column or gross divided by
        /// (rate/100 + 1), so gross 123 with rate 23 gives 100. The gross form refers to an alias
        /// V, which the surrounding query must provide.
        /// </summary>
        private string CenaNettoQuery()
        {
            if (Wlasciwosci.W2S.PrzeliczajOdBrutto)
            {
                return "CENA_BRUTTO / (cast(V.STAWKA as decimal(15,4))/cast('100' as decimal) + 1)";
            }
            else
            {
                return "CENA_NETTO";
            }
        }

        /// <summary>
        /// Treats blank, whitespace and "0" alike as unset and returns the fallback in those cases.
        /// </summary>
        private string GetValueOrReplaceIfEmpyOrZero(string value, string valueIfEmptyOrZero)
        {
            if (!string.IsNullOrWhiteSpace(value) && value != "0")
            {
                return value;
            }
            return valueIfEmptyOrZero;
        }

        /// <summary>
        /// Returns a decimal(15,2) SQL expression for a product's available stock, summed over all
        /// rows with the same catalogue index in the listed warehouses, plus any cross-database
        /// terms. A non-empty custom expression from the query templates takes priority, then the
        /// two no-reservation options, then the default reservation-aware form.
        /// </summary>
        private string StanyQuery(int sklepId, modelRegistry dc, string symbol)
        {
            string stanyQuery;
            var stanyWB = StanyWieleBaz(dc, symbol);
            var stanyWMQuery = WFMagQueries.StanyPoleWlasne();

            // The cross-database terms are computed first; that call may shorten
            // W2S.JakieMagazyny, so the warehouse list formatted below already excludes ids that
            // are counted in other databases.
            if (stanyWMQuery != string.Empty)
            {
                stanyQuery = string.Format(@"Cast(((Select {2} FROM ARTYKUL stTw where stTw.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY and stTw.ID_MAGAZYNU in({0})) {1}) as decimal(15,2))",
                   Wlasciwosci.W2S.JakieMagazyny, stanyWB, stanyWMQuery);
            }
            else if (Wlasciwosci.stanBezRezerwacji)
            {
                // Plain stock: reservations and customer allocations are ignored.
                stanyQuery = string.Format(@"Cast(((Select SUM(ISNULL(stTw.Stan,0)) FROM ARTYKUL stTw where stTw.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY and stTw.ID_MAGAZYNU in({0})) {1}) as decimal(15,2))",
                   Wlasciwosci.W2S.JakieMagazyny, stanyWB);
            }
            else if (Wlasciwosci.stanBezRezerwacjiZUwzglednieniemOdbiorcow)
            {
                // Stock minus amounts assigned to customers, clamped at zero for the whole sum:
                // Stan 2 with DO_ODBIORCOW 5 gives 0, not -3.
                stanyQuery = string.Format(@"Cast(((Select CASE WHEN SUM(ISNULL(stTw.Stan,0) - ISNULL(stTw.DO_ODBIORCOW,0)) < 0 THEN 0 ELSE SUM(ISNULL(stTw.Stan,0) - ISNULL(stTw.DO_ODBIORCOW,0)) END FROM ARTYKUL stTw where stTw.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY and stTw.ID_MAGAZYNU in({0})) {1}) as decimal(15,2))",
                   Wlasciwosci.W2S.JakieMagazyny, stanyWB);
            }
            else
            {
                // Per warehouse row, when everything in stock is reserved and stock is positive,
                // only customer allocations are subtracted; otherwise reservations are. Stan 10,
                // Zarezerwowano 10, DO_ODBIORCOW 3 gives 7, and Stan 10, Zarezerwowano 4 gives 6.
                // Warehouses flagged mag_Substract = '1' for this shop count their stock
                // negatively. Only this form uses sklepId.
                stanyQuery = string.Format(@"Cast(((Select SUM(suma)  from (Select  case when stTw.Stan = stTw.Zarezerwowano and stTw.stan > 0 then   ISNULL(case when mag.mag_Substract= '1' then -1 * stTw.Stan else stTw.Stan end,0) - ISNULL(stTw.DO_ODBIORCOW,0)  else ISNULL(case when mag.mag_Substract= '1' then -1 * stTw.Stan else stTw.Stan end,0) - ISNULL(stTw.Zarezerwowano,0)  end as suma FROM ARTYKUL stTw LEFT JOIN emow2s.dbo.magazyny_kolejnosc mag on(mag.mag_MagazynId = stTw.ID_MAGAZYNU and mag.mag_MagazynId  in ({0}) and mag.mag_SklepId={2}) where stTw.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY and stTw.ID_MAGAZYNU in({0})) A ) {1}) as decimal(15,2))",
                  Wlasciwosci.W2S.JakieMagazyny, stanyWB, sklepId);

            }
            return stanyQuery;
        }

        /// <summary>
        /// Sums the character codes of the name, so "AB" gives 65 + 66 = 131 and an empty string
        /// gives 0; different names can give the same number.
        /// </summary>
        private int GetNumber(string dbName)
        {
            int number = 0;
            var chars = dbName.ToCharArray();
            foreach (var item in chars)
            {
                number = number + Convert.ToInt32(item);
            }
            return number;
        }
        /// <summary>
        /// Builds " + ISNULL((subquery),0)" terms that add stock from other databases when
        /// multi-database stock is on. For each listed database and each id in W2S.JakieMagazyny, a
        /// term is added only if a warehouse whose name contains "db::" plus that database name has
        /// that id and the database is not the one this connection uses. The result is empty when
        /// the feature is off or no database is listed.
        /// </summary>
        private string StanyWieleBaz(modelRegistry dc, string symbol)
        {
            var stanMultiDB = string.Empty;
            // The remote table is matched on the bare column name, while the right side keeps the
            // full ARTYKUL.column of the local row: ARTYKUL.INDEKS_KATALOGOWY becomes
            // INDEKS_KATALOGOWY.
            string symbolTabela = symbol.Replace("ARTYKUL.", string.Empty);
            var wybraneBazy = Wlasciwosci.jakieBazyStan;
            if (Wlasciwosci.stanWieleBaz && !string.IsNullOrWhiteSpace(wybraneBazy))
            {
                int i = 0;
                var listaBaz = wybraneBazy.Split(',');
                // Database names are split on commas without trimming, so each entry must match
                // the warehouse names and the connection's database name exactly.
                for (int bazaNr = 0; bazaNr < listaBaz.Length; bazaNr++)
                {
                    var bazaS = listaBaz[bazaNr];
                    // Turns the name into a divisor: a name whose codes sum to 195 gives
                    // 19,500,000, and the warehouse id is later divided by it.
                    var liczbaBazy = GetNumber(bazaS);
                    var wspolDziel = liczbaBazy * 100000;
                    // Candidate warehouses for this database are picked by a "db::name" marker
                    // inside their names.
                    var magZBazy = Wlasciwosci.Magazyny.Where(a => a.mag_NazwaMagazynu.Contains("db::" + bazaS)).ToList();
                    foreach (var idMagStr in Wlasciwosci.W2S.JakieMagazyny.Split(','))
                    {
                        var idTabelaMag = false;
                        var liczbaMag = string.Empty;
                        int idMagaz = 0;
                        // Ids that do not parse become 0 and match no warehouse unless one has id
                        // 0.
                        Int32.TryParse(idMagStr.Trim(), out idMagaz);
                        var reservacjaIDokumenty = magZBazy.Where(a => a.mag_MagazynId == idMagaz).FirstOrDefault();

                        // Warehouses in the connection's own database are skipped here because the
                        // main stock expression already counts them.
                        if (dc.Database.Connection.Database != bazaS && reservacjaIDokumenty != null)
                        {
                            // Removes ", id" from the shared list so the local query does not also
                            // count this warehouse: "1, 5, 7" with id 5 becomes "1, 7". Only an id
                            // preceded by comma and space is removed, so a first id or "1,5"
                            // without a space stays. Later calls, including repeated StanyQuery
                            // calls, iterate over the shortened list.
                            Wlasciwosci.W2S.JakieMagazyny = Wlasciwosci.W2S.JakieMagazyny.Replace(string.Format(", {0}", idMagaz), string.Empty).Trim();
                            // Integer division of the id by the per-database divisor gives the
                            // warehouse id used in the other database: 39,000,000 with divisor
                            // 19,500,000 gives 2.
                            liczbaMag = (idMagaz / wspolDziel).ToString();
                            idTabelaMag = reservacjaIDokumenty.mag_Substract;
                            var dbName = bazaS;
                            // An unbracketed name is wrapped whole, so Baza becomes [Baza]; a
                            // bracketed name with one dot has its second part bracketed, so
                            // [Srv].Baza becomes [Srv].[Baza]; anything else is used as written.
                            if (!bazaS.Contains("[") && !bazaS.Contains("]"))
                            {
                                dbName = $"[{bazaS}]";
                            }
                            else if (bazaS.Contains("."))
                            {
                                var bazaSerwer = bazaS.Split('.');
                                if (bazaSerwer.Length == 2)
                                    dbName = $"{bazaSerwer[0]}.[{bazaSerwer[1]}]";
                            }
                            // A warehouse flagged mag_Substract contributes only minus its
                            // customer allocations, never its stock.
                            if (idTabelaMag)
                            {
                                stanMultiDB += $" + ISNULL((Select SUM(0 - ISNULL(stTwWiele{i}.DO_ODBIORCOW,0)) FROM {dbName}.dbo.ARTYKUL stTwWiele{i} where stTwWiele{i}.{symbolTabela}={symbol} and stTwWiele{i}.ID_MAGAZYNU in({liczbaMag})),0)"; //reservacja tabela
                            }
                            else if (Wlasciwosci.stanBezRezerwacji)
                            {
                                stanMultiDB += $" + ISNULL((Select SUM(ISNULL(stTwWiele{i}.Stan,0)) FROM {dbName}.dbo.ARTYKUL stTwWiele{i} where stTwWiele{i}.{symbolTabela}={symbol} and stTwWiele{i}.ID_MAGAZYNU in({liczbaMag})),0)";
                            }
                            else
                            {
                                // The default term subtracts the larger of customer allocations
                                // and reservations: Stan 10, ZAREZERWOWANO 2, DO_ODBIORCOW 4 gives
                                // 6.
                                stanMultiDB += $" + ISNULL((Select CASE WHEN stTwWiele{i}.DO_ODBIORCOW > stTwWiele{i}.ZAREZERWOWANO THEN stTwWiele{i}.STAN - stTwWiele{i}.DO_ODBIORCOW ELSE stTwWiele{i}.STAN - stTwWiele{i}.ZAREZERWOWANO END as Ilosc FROM {dbName}.dbo.ARTYKUL stTwWiele{i} where stTwWiele{i}.{symbolTabela}={symbol} and stTwWiele{i}.ID_MAGAZYNU in({liczbaMag})),0)";

                            }

                        }

                        // The counter grows for every database and warehouse pair, including
                        // skipped ones, so each subquery alias stTwWiele0, stTwWiele1 and so on
                        // stays unique within the expression.
                        i++;
                    }
                }

            }

            return stanMultiDB;
        }
        /// <summary>
        /// Turns the availability setting into two SQL pieces: a column or literal for the
        /// description and a column for stock-independent availability, which the product load
        /// replaces with '' when empty.
        /// </summary>
        private DostepnoscSQL Dostepnosc()
        {
            var dostepnosc = new DostepnoscSQL();

            dostepnosc.DostepnoscOpis = Wlasciwosci._dostepnoscOpis;
            dostepnosc.DostepnoscOpisSql = string.Empty;
            // Unset becomes the literal '0' with no SQL column.
            if (dostepnosc.DostepnoscOpis == "0" || string.IsNullOrWhiteSpace(dostepnosc.DostepnoscOpis))
            {
                dostepnosc.DostepnoscOpis = "'0'";
            }
            else if (dostepnosc.DostepnoscOpis == "99999")
            {
                // The value 99999 selects the location column for both pieces.
                dostepnosc.DostepnoscOpis = "Lokalizacja";
                dostepnosc.DostepnoscOpisSql = "Lokalizacja";
            }
            else
            {
                // Any other value is a field number: "4" keeps 4 for the description slot and
                // gives ARTYKUL.POLE4 for the SQL slot.
                dostepnosc.DostepnoscOpisSql = "ARTYKUL.POLE" + dostepnosc.DostepnoscOpis;
            }

            return dostepnosc;
        }
        /// <summary>
        /// Carries the two availability pieces from Dostepnosc to the product query.
        /// </summary>
        private class DostepnoscSQL
        {
            public string DostepnoscOpis { get; set; }
            public string DostepnoscOpisSql { get; set; }
        }

        /// <summary>
        /// Returns PRODUCENT whether or not _innyProducent is set.
        /// </summary>
        private string ProducentColumnName()
        {
            var producentColumnName = "PRODUCENT";
            if (Wlasciwosci._innyProducent)
            {
                producentColumnName = "PRODUCENT";
            }
            return producentColumnName;
        }

        /// <summary>
        /// Builds INNER JOINs against the filter table for this settings id, so only products that
        /// match a configured filter row remain; with no filter enabled it returns an empty string
        /// and nothing is narrowed.
        /// </summary>
        private string FiltryJoin(int idUstawien)
        {
            var filtryJoin = string.Empty;
            if (Wlasciwosci._filtrProducent)
            {
                // Producer filter: matches ARTYKUL.Producent to a contractor by name, requires
                // Dostawca = 1 and a filter row of type 1.
                filtryJoin = $"INNER JOIN Kontrahent f1a on (ARTYKUL.Producent = f1a.Nazwa) INNER JOIN emow2s.dbo.filtr f1 on (f1.filtr_SubiektId = f1a.Id_Kontrahenta and f1.filtr_Typ = 1  and f1.filtr_Sklep = {idUstawien} and f1a.Dostawca=1) ";
            }
            if (Wlasciwosci._filtrDostawca)
            {
                // The supplier filter uses the same matching rules under its own aliases, so both
                // can be on at once without clashing.
                filtryJoin = filtryJoin + $"INNER JOIN Kontrahent fd1a on (ARTYKUL.Producent = fd1a.Nazwa) INNER JOIN emow2s.dbo.filtr fd1 on (fd1.filtr_SubiektId = fd1a.Id_Kontrahenta and fd1.filtr_Typ = 1 and fd1.filtr_Sklep = {idUstawien} and fd1a.Dostawca=1) ";
            }
            // Category filter, type 3, keyed on the same category column that KategorieJoin picks;
            // ISNULL maps products without a category to 0, so they stay only if a filter row has
            // id 0.
            if (Wlasciwosci._filtrGrupa && !Wlasciwosci.W2S.MapujKategorieAsortymentowe)
            {
                filtryJoin = filtryJoin + $"INNER JOIN emow2s.dbo.filtr f3 on (f3.filtr_SubiektId = ISNULL(ARTYKUL.ID_KATEGORII_TREE,0) and f3.filtr_Typ = 3 and f3.filtr_Sklep = {idUstawien}) ";
            }
            else if (Wlasciwosci._filtrGrupa && Wlasciwosci.W2S.MapujKategorieAsortymentowe)
            {
                filtryJoin = filtryJoin + $"INNER JOIN emow2s.dbo.filtr f3 on (f3.filtr_SubiektId = ISNULL(ARTYKUL.ID_KATEGORII,0) and f3.filtr_Typ = 3 and f3.filtr_Sklep = {idUstawien}) ";
            }

            return filtryJoin;
        }

        /// <summary>
        /// Joins whichever category table the settings select; LEFT JOIN keeps products without a
        /// category.
        /// </summary>
        private string KategorieJoin()
        {
            string kategorieJoin;
            if (Wlasciwosci.W2S.MapujKategorieAsortymentowe)
            {
                kategorieJoin = @"LEFT JOIN  KATEGORIA_ARTYKULU ON(ARTYKUL.ID_KATEGORII = KATEGORIA_ARTYKULU.ID_KATEGORII)";
            }
            else
            {
                kategorieJoin = @"LEFT JOIN  KATEGORIA_ARTYKULU_TREE ON(ARTYKUL.ID_KATEGORII_TREE = KATEGORIA_ARTYKULU_TREE.ID_KATEGORII_TREE)";
            }
            return kategorieJoin;
        }

        /// <summary>
        /// Builds the price column definitions and their joins for all ten price levels, in
        /// GetPoziomyCenowe order. For level index i, columns are named Netto, Brutto and Waluta
        /// for i = 0 and with suffix i + 1 otherwise, and joins use aliases ending in _i. When a
        /// level is defined as linked to another price, the linked price and its percent, amount
        /// and rounding go into the templates.
        /// </summary>
        private void CenyProduktow(modelRegistry dc, out string definicjaCen, out string joinyCen)
        {
            definicjaCen = string.Empty;
            joinyCen = string.Empty;
            try
            {
                // Loads every price definition once; each level is looked up in this list rather
                // than queried separately.
                List<Price> cennikiParametry = dc.Database.SqlQuery<Price>(WFMagQueries.JakieCeny()).ToList(); //W_EXPORT_JAKIE_CENY
                int i = 0;
                // Level index i drives both column names and join aliases, so template columns
                // such as Netto3 depend on the order of GetPoziomyCenowe.
                foreach (var cenaId in GetPoziomyCenowe())
                {
                    int cenaInt = 0;
                    string zmienneCenaId = "0";
                    // A level id that is not a number is treated as 0 for both the lookup and the
                    // SQL.
                    if (int.TryParse(cenaId, out cenaInt))
                    {
                        zmienneCenaId = cenaId;
                    }
                    string netto = "Netto";
                    string brutto = "Brutto";
                    // Index 0 keeps the base names; index 2 gives Netto3 and Brutto3.
                    if (i > 0)
                    {
                        netto = "Netto" + (i + 1);
                        brutto = "Brutto" + (i + 1);
                    }
                    int cenaZal = 0;
                    string zmienneCenaZalId = "0";
                    decimal cenaZalProcent;
                    cenaZalProcent = 0;
                    decimal cenaZalKwota;
                    cenaZalKwota = 0;
                    string zmienneCenaZalZaokr = "0";
                    // If several definitions share an id, the last one wins.
                    foreach (var cena in cennikiParametry.Where(a => a.ID_CENY == cenaInt))
                    {
                        zmienneCenaZalId = cena.ID_CENY_ZAL.ToString();
                        cenaZalProcent = (cena.PROCENT_CENY_ZAL ?? 0) / (decimal)100.0;
                        cenaZalKwota = cena.KWOTA_CENY_ZAL ?? 0;
                        zmienneCenaZalZaokr = cena.ZAOKR_CENY_ZAL.GetValueOrDefault().ToString();
                    }
                    // Link mode: 1 when a percent is set, 2 when only an amount is, 3 when the
                    // link has neither, 0 when the level is not linked.
                    if (zmienneCenaZalId != "0")
                    {
                        if (cenaZalProcent > 0)
                        {
                            cenaZal = 1;
                        }
                        else if (cenaZalKwota > 0)
                        {
                            cenaZal = 2;
                        }
                        else
                        {
                            cenaZal = 3;
                        }
                    }
                    // Decimals are written with a dot whatever the current culture, so a 10% link
                    // (0.1) never reaches SQL as 0,1. The template gets the linked price id when
                    // linked, otherwise the level's own id.
                    definicjaCen = $@"{definicjaCen}{string.Format(WFMagQueries.SzablonyCenyNetto(), cenaZal > 0 ? zmienneCenaZalId : zmienneCenaId, netto, cenaZal, cenaZalProcent.ToString().Replace(",", "."), cenaZalKwota.ToString().Replace(",", "."), zmienneCenaZalZaokr, i, zmienneCenaZalId != "0" && zmienneCenaId != zmienneCenaZalId ? $@" when c2_{i}.PRZELICZNIK_WAL <> 1 and ISNULL(c2_{i}.CENA_NETTO,0) = 0 then ROUND(ISNULL(c1_{i}.CENA_NETTO,0) / c2_{i}.PRZELICZNIK_WAL,2) when c2_{i}.PRZELICZNIK_WAL <> 1 and ISNULL(c2_{i}.CENA_NETTO,0) > 0 then ISNULL(c2_{i}.CENA_NETTO,0) " : string.Empty)}";
                    definicjaCen = $"{definicjaCen}{string.Format(WFMagQueries.SzablonyCenyBrutto(), cenaZal > 0 ? zmienneCenaZalId : zmienneCenaId, brutto, cenaZal, cenaZalProcent.ToString().Replace(",", "."), cenaZalKwota.ToString().Replace(",", "."), zmienneCenaZalZaokr, i, zmienneCenaZalId != "0" && zmienneCenaId != zmienneCenaZalId ? $@"when c2_{i}.PRZELICZNIK_WAL <> 1 and ISNULL(c2_{i}.CENA_BRUTTO,0) = 0 then ROUND(ISNULL(c1_{i}.CENA_BRUTTO,0) / c2_{i}.PRZELICZNIK_WAL, 2)  when c2_{i}.PRZELICZNIK_WAL <> 1 and ISNULL(c2_{i}.CENA_BRUTTO,0) > 0 then ISNULL(c2_{i}.CENA_BRUTTO,0) " : string.Empty)}";
                    // Example: level index 2 with id 5 linked to price 2 by 10% gives mode 1, id
                    // 2, column Netto3 and percent 0.1; because 5 differs from 2, the net and
                    // gross CASEs get currency branches that divide the c1_2 price by c2_2's rate,
                    // and a second join for price 5 is added.
                    if (zmienneCenaZalId != "0" && zmienneCenaId != zmienneCenaZalId)
                    {
                        // The currency prefers a non-PLN symbol from the second join, then the
                        // first join's symbol, and otherwise PLN.
                        definicjaCen = $"{definicjaCen}{string.Format("case when c2_{0}.SYM_WAL is not null and LEN(c2_{0}.SYM_WAL) > 0 and c2_{0}.SYM_WAL<> 'PLN' then c2_{0}.SYM_WAL when c1_{0}.SYM_WAL is not null and  LEN(c1_{0}.SYM_WAL) > 0 then c1_{0}.SYM_WAL else 'PLN' end as Waluta{1}, {2}", i, i == 0 ? string.Empty : (i + 1).ToString(), Environment.NewLine)}";
                    }
                    else
                    {
                        definicjaCen = $"{definicjaCen}{string.Format("case when c1_{0}.SYM_WAL is not null and  LEN(c1_{0}.SYM_WAL) > 0 then c1_{0}.SYM_WAL else 'PLN' end as Waluta{1}, {2}", i, i == 0 ? string.Empty : (i + 1).ToString(), Environment.NewLine)}";
                    }

                    // The main join always uses the same id that the column templates used, so
                    // each alias c1_i matches its column definitions.
                    joinyCen = joinyCen + string.Format(WFMagQueries.JoinyCeny(), cenaZal > 0 ? zmienneCenaZalId : zmienneCenaId, i);
                    joinyCen = joinyCen + Environment.NewLine;
                    // The second join is needed only when the linked price differs from the
                    // level's own id, matching the extra CASE branches above.
                    if (zmienneCenaZalId != "0" && zmienneCenaId != zmienneCenaZalId)
                    {
                        joinyCen = joinyCen + string.Format(WFMagQueries.JoinyCeny2(), zmienneCenaId, i);
                        joinyCen = joinyCen + Environment.NewLine;
                    }

                    i++;
                }
            }
            catch (Exception e)
            {
                // On failure the strings built so far are kept in the out parameters and used by
                // the caller, so some price levels can be missing from the query.
                ErrMsg = "Błąd w metodzie CenyProduktów:" + e.Message;
            }


        }

        /// <summary>
        /// Returns exactly ten level ids in a fixed order: retail, wholesale, levels 3 to 9, then
        /// SRP. Levels 4 to 9 set to CenaNetto1 are sent as "0"; the others pass through unchanged.
        /// </summary>
        private string[] GetPoziomyCenowe()
        {
            return new string[] {Wlasciwosci.Cenniki.Detal,
                Wlasciwosci.Cenniki.Hurt,
                Wlasciwosci.Cenniki.Poziom3,
                Wlasciwosci.Cenniki.Poziom4 == "CenaNetto1" ? "0" : Wlasciwosci.Cenniki.Poziom4,
                Wlasciwosci.Cenniki.Poziom5 == "CenaNetto1" ? "0" : Wlasciwosci.Cenniki.Poziom5,
                Wlasciwosci.Cenniki.Poziom6 == "CenaNetto1" ? "0" : Wlasciwosci.Cenniki.Poziom6,
                Wlasciwosci.Cenniki.Poziom7 == "CenaNetto1" ? "0" : Wlasciwosci.Cenniki.Poziom7,
                Wlasciwosci.Cenniki.Poziom8 == "CenaNetto1" ? "0" : Wlasciwosci.Cenniki.Poziom8,
                Wlasciwosci.Cenniki.Poziom9 == "CenaNetto1" ? "0" : Wlasciwosci.Cenniki.Poziom9,
                Wlasciwosci.Cenniki.SRP };
        }

        /// <summary>
        /// Row of price definitions mapped by column name; null link fields are read as 0 by
        /// CenyProduktow.
        /// </summary>
        public class Price
        {
            public int ID_CENY { get; set; }
            public int? ID_CENY_ZAL { get; set; }
            public decimal? PROCENT_CENY_ZAL { get; set; }
            public decimal? KWOTA_CENY_ZAL { get; set; }
            public int? ZAOKR_CENY_ZAL { get; set; }
        }

        /// <summary>
        /// Public entry for the product load; returns null on failure and sets ErrMsg.
        /// </summary>
        public List<ProductViewModel> Produkty(string Query)
        {
            return WczytajProdukty(Query);
        }

        /// <summary>
        /// Always returns an empty table.
        /// </summary>
        public DataTable Cechy()
        {
            return new DataTable();
        }

        /// <summary>
        /// Lists the components of set or production items in the given warehouse, using each
        /// item's default variant and each component's default price. Rows come back ordered by
        /// that price, highest first. Failures give an empty list.
        /// </summary>
        public List<SetViewModel> Zestawy(DaneAllegro dane)
        {
            var _zestawy = new List<SetViewModel>();

            try
            {
                using (modelRegistry dc = new modelRegistry(ConnStr))
                {
                    using (var transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                    {
                        IsolationLevel = IsolationLevel.ReadUncommitted
                    }))
                    {

                        dc.Database.CommandTimeout = 0;

                        // Both the item and its component must exist in the warehouse
                        // dane.MagazynId, and a component without a row for its default price is
                        // left out by the inner join.
                        var sql = string.Format(@"Select Cast(pw.ID_ARTYKULU  as int) as [Product], Cast(dp.ILOSC as decimal(15,2)) as Qty, Cast(pw.ILOSC_PROD as decimal(15,2)) as QtyParent, a.INDEKS_KATALOGOWY as SKU, a.KOD_KRESKOWY as EAN from DEFINICJA_PRODUKTU dp INNER JOIN [PRODUKT_WARIANT] pw on (pw.ID_WARIANTU=dp.ID_WARIANTU and pw.DOMYSLNY=1) Inner JOIN ARTYKUL a on (a.ID_ARTYKULU=dp.ID_SKLADNIKA and a.ID_MAGAZYNU={0}) Inner JOIN ARTYKUL m on (m.ID_ARTYKULU=pw.ID_ARTYKULU and m.ID_MAGAZYNU={0}) Inner JOIN CENA_ARTYKULU c on (c.ID_ARTYKULU=a.ID_ARTYKULU and c.ID_CENY=a.ID_CENY_DOM) Order by c.CENA_BRUTTO Desc ", dane.MagazynId);

                        _zestawy = dc.Database.SqlQuery<SetViewModel>(sql).ToList();
                    }
                }

            }
            catch (Exception exc)
            {
                // Unlike the product load, errors here return an empty list rather than null.
                _zestawy = new List<SetViewModel>();
                ErrMsg = exc.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu zestawow. Opis błędu:" + exc.Message, EventType.Error);
                }
            }

            return _zestawy;
        }

        public List<AllegroViewModel> Allegro(DaneAllegro dane)
        {
            var _allegro = new List<AllegroViewModel>();

            try
            {
                using (modelRegistry dc = new modelRegistry(ConnStr))
                {
                    using (var transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                    {
                        IsolationLevel = IsolationLevel.ReadUncommitted
                    }))
                    {

                        dc.Database.CommandTimeout = 0;
                        var sql = string.Empty;

                        // The suffix has its quotes doubled because it is placed inside a SQL
                        // string literal.
                        var nazwaSuffix = dane.ProduktSuffix?.Replace("'", "''");
                        var nazwaProd = dane.NazwaProduktu;
                        var nazwaKolumna = string.Empty;
                        var stanArtykulu = dane.Stan;
                        bool indeksProducenta = ColumnExists("ARTYKUL", "INDEKS_PRODUCENTA", dc);
                        // The name expression is the custom column or ARTYKUL.NAZWA, plus the
                        // suffix as a literal: suffix PL gives ARTYKUL.NAZWA + ' PL'. A null
                        // suffix is not equal to the empty string and formats as nothing, giving
                        // ARTYKUL.NAZWA + ' '.
                        if (nazwaSuffix != string.Empty)
                            nazwaKolumna = nazwaProd == string.Empty ? string.Format("ARTYKUL.NAZWA + ' {0}'", nazwaSuffix) : string.Format("{1} + ' {0}'", nazwaSuffix, nazwaProd);
                        else
                            nazwaKolumna = nazwaProd == string.Empty ? "ARTYKUL.NAZWA" : string.Format("{0}", nazwaProd);

                        string katId = string.Empty;
                        string katNazwa = string.Empty;
                        string katJoin = string.Empty;
                        string katId2 = string.Empty;
                        string katJoin2 = string.Empty;
                        string katJoin3 = string.Empty;

                        // Picks assortment or tree categories for the group id, group name and
                        // join; INNER JOIN drops products without a category of the chosen kind.
                        if (dane.CzyKatAsortymentowa)
                        {
                            katId = " ARTYKUL.ID_KATEGORII ";
                            katNazwa = " KATEGORIA_ARTYKULU.NAZWA ";
                            katJoin = "INNER JOIN  KATEGORIA_ARTYKULU ON(ARTYKUL.ID_KATEGORII = KATEGORIA_ARTYKULU.ID_KATEGORII)";
                        }
                        else
                        {
                            katId = " ARTYKUL.ID_KATEGORII_TREE ";
                            katNazwa = " KATEGORIA_ARTYKULU_TREE.NAZWA ";
                            katJoin = "INNER JOIN  KATEGORIA_ARTYKULU_TREE ON(ARTYKUL.ID_KATEGORII_TREE = KATEGORIA_ARTYKULU_TREE.ID_KATEGORII_TREE)";
                        }

                        // An auction number is shown only while the auction is not marked ended;
                        // otherwise 0.
                        katId2 = " case when ISNULL(au_Zakonczona,'0')='0' then au_Aukcja else 0 end as [au_Aukcja], ";
                        // Joins only open auctions of this shop for the same virtual variant, or
                        // the base product when there is none (ISNULL gives 0).
                        katJoin2 = " LEFT JOIN emow2s.dbo.allegro_aukcje on (ARTYKUL.ID_ARTYKULU=au_Subiekt and au_Sklep=@p0 and ISNULL(au_Zakonczona,'0')='0' and au_Wirtualny=ISNULL(w.aw_Id,0))";

                        var filterSKUs = string.Empty;
                        // Blank or "0" means the catalogue index; the chosen expression is also
                        // used for the SKU filter and the non-empty check in WHERE.
                        if (string.IsNullOrEmpty(dane.SymbolProduktu) || dane.SymbolProduktu == "0")
                            dane.SymbolProduktu = "ARTYKUL.INDEKS_KATALOGOWY";
                        if (dane.SKUs != null && dane.SKUs.Count > 0)
                        {
                            filterSKUs = string.Format(" {0} in ({1}) and ", dane.SymbolProduktu, string.Join(",", dane.SKUs.Select(x => string.Format("'{0}'", x == null ? x : x.Replace("'", "''")))));
                        }

                        // Price order: a virtual offer with its own level uses that level's linked
                        // price by percent (200 * 110/100 = 220) or amount (200 + 15 = 215), times
                        // aw_Cena; then the offer's fixed price; then the mapped level's linked
                        // price; then the virtual level's own price; else the mapped level's
                        // price. Quantity and stock columns reuse StanyQuery, so calling this
                        // builds the cross-database terms again on the already shortened warehouse
                        // list. In WHERE, @p2 = 0 keeps all auctions, and @p3 = 1 keeps products
                        // without a category mapping.
                        sql = string.Format(@"Select CAST(ARTYKUL.ID_ARTYKULU as int) as ap_Subiekt, 
ISNULL(au_Produkt, ISNULL(ap_Id,0)) as ap_Id, 
case when ISNULL(aw_Id,0) > 0 then aw_Id else 0 end as ap_Wirtualny,  
ARTYKUL.INDEKS_KATALOGOWY as Symbol, 
'' AS KodDostawcyOrig, 
ARTYKUL.KOD_KRESKOWY as EAN, 
case when ISNULL(aw_Id,0) > 0 and ISNULL(aw_BezNazwy,0)=0 then aw_Nazwa else {9} end as Nazwa, 
{6}
case 
when aw_Id > 0 and aw_Poziom is not null and ISNULL(cenzal3.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat3.PROCENT_CENY_ZAL, 0) > 0 then (cenzal3.CENA_BRUTTO * (cenmat3.PROCENT_CENY_ZAL/100) ) * ISNULL(aw_Cena,1) 
when aw_Id > 0 and aw_Poziom is not null and ISNULL(cenzal3.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat3.KWOTA_CENY_ZAL, 0) > 0 then (cenzal3.CENA_BRUTTO + cenmat3.KWOTA_CENY_ZAL ) * ISNULL(aw_Cena,1) 
when aw_Id > 0 and aw_Poziom is not null and ISNULL(cenzal3.CENA_BRUTTO,0) > 0 then cenzal3.CENA_BRUTTO * ISNULL(aw_Cena,1) 
when aw_Id > 0 and ISNULL(aw_CenaSprzedazy,0) > 0 then aw_CenaSprzedazy  
when ISNULL(cenzal1.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat1.PROCENT_CENY_ZAL, 0) > 0 then cenzal1.CENA_BRUTTO * (cenmat1.PROCENT_CENY_ZAL/100) 
when ISNULL(cenzal1.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat1.KWOTA_CENY_ZAL, 0) > 0 then cenzal1.CENA_BRUTTO + cenmat1.KWOTA_CENY_ZAL 
when ISNULL(cenzal1.CENA_BRUTTO,0) > 0 then cenzal1.CENA_BRUTTO 
when aw_Id > 0 and aw_Poziom is not null and ISNULL(c3.CENA_BRUTTO,0) > 0   then c3.CENA_BRUTTO * ISNULL(aw_Cena,1) 
when aw_Id > 0 and ISNULL(aw_CenaSprzedazy,0) > 0 then aw_CenaSprzedazy  
else c1.CENA_BRUTTO end as [ap_CenaBrutto], 
" + SQLCenaKupTeraz(string.Empty) + @" as [ap_KupTeraz],
'' as [Krotkiopis],
case  when ISNULL(aw_BezOpisu,0)=0 and ISNULL(DATALENGTH(aw_Opis), 0 ) > 0 then aw_Opis 
      when ISNULL(DATALENGTH(o_Opis), 0 ) > 0 then o_Opis 
      else ARTYKUL.OPIS end [Opis], 
CAST(ARTYKUL.WAGA as decimal(15,3)) as [Waga],
CAST(case when RTRIM(LTRIM(VAT_SPRZEDAZY)) ='ZW' then 0 when RTRIM(LTRIM(VAT_SPRZEDAZY)) ='--' then 0 when RTRIM(LTRIM(VAT_SPRZEDAZY)) ='NP' then 0 else VAT_SPRZEDAZY end as decimal(15,2)) [VAT],
CAST({3} as int) as [Grupa],
{4} as [Nazwa grupy],
IsNULL(ARTYKUL.PKWIU,'') [PKWIU],
ARTYKUL.PRODUCENT [Producent],
cast(ISNULL(case when ap_Szablon=0 then NULL else ap_Szablon end, akm_Szablon) as bigint) as [ap_Szablon],
cast(ISNULL(case when ap_Cennik=0 then NULL else ap_Cennik end, akm_Cennik) as bigint) as [ap_Cennik],
ISNULL(kat2.Id,kat.Id) [Kategoria], 
'' as [KategoriaAllegroSciezka], 
'' as [KategoriaA2CSciezka], 
ap_CzasTrwania, 
ap_Wystaw, 
ap_SklepAllegro, 
ap_WystawKupTeraz, 
ISNULL(ap_IloscProcent,0) as [ap_IloscProcent], 
" + SQLIlosc(Wlasciwosci.SQLParam.IdUstawienia, dc, dane.SymbolProduktu) + @" as Ilosc,
Cast( 
" + SqlIloscZestawy(Wlasciwosci.SQLParam.IdUstawienia, dc, dane.SymbolProduktu) + @"
as decimal(15,2)) as StanProgram, 
ISNULL(au_Sprzedaz,0) as au_Sprzedano, 
case when J1.SKROT is not null then J1.SKROT when JEDNOSTKA.SKROT is not null then JEDNOSTKA.SKROT else ARTYKUL.JEDNOSTKA_PROD end as [jm], 
GETDATE() as [DataWystawienia], 
{12} as [PartNo], 
cast(0 as int) as [DystrybutorId], 
'' as [OpisDostepnosciDystrybutor], 
au_AktData, 
au_Szkic, 
au_CheckDate, 
au_State, 
au_AktIlosc, 
au_AktCena, 
ISNULL(ap_Opis,'') as [OpisAllegro], 
'' as [Skrocony], 
'' as [Uwagi], 
ap_WarunkiReklamacji, 
ap_WarunkiZwrotow, 
ap_MyPriceisBest, 
ap_Gwarancja, 
ap_WysylkaWCiagu, 
ap_OnlyVirtualStock, 
Cast(ARTYKUL.WYROZNIK as nvarchar(255)) as Wyroznik, 
case 
when aw_Id > 0 and aw_Poziom is not null and ISNULL(cenzal3.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat3.PROCENT_CENY_ZAL, 0) > 0 then cenmat3.ZAOKR_CENY_ZAL 
when aw_Id > 0 and aw_Poziom is not null and ISNULL(cenzal3.CENA_BRUTTO,0) > 0 then cenmat3.ZAOKR_CENY_ZAL 
when aw_Id > 0 and ISNULL(aw_CenaSprzedazy,0) > 0 then 2  
when ISNULL(cenzal2.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat2.PROCENT_CENY_ZAL, 0) > 0 then cenmat2.ZAOKR_CENY_ZAL 
when ISNULL(cenzal2.CENA_BRUTTO,0) > 0 then cenmat2.ZAOKR_CENY_ZAL 
else 2 end as [Zaokrąglenie], 
Cast(ARTYKUL.Lokalizacja as nvarchar(255)) as [TomiLokalizacja], 
ap_Resume, 
ap_VirtualStock, 
ISNULL(ap_LvlKupTeraz, akm_KupTeraz) as ap_LvlKupTeraz, 
ISNULL(ap_LvlPoziomCenowy, akm_PoziomCenowy) as ap_LvlPoziomCenowy, 
ap_CenaMin, 
ap_CenaMax, 
ap_Compare, 
ISNULL(au_IloscSprzedanych,0) as au_IloscSprzedanych, 
au_WysylkaWCiagu,  
IsNULL(ap_BestOffer,0) as ap_BestOffer,  
cast(ISNULL(ap_IsAllegroPrices,0) as bit) as ap_IsAllegroPrices, 
IsNULL(ap_MaxOffer,0) as ap_MaxOffer,  
IsNULL(ap_CommissionFee,0) as ap_CommissionFee, 
IsNULL(ap_MinMargin,0) as ap_MinMargin, 
IsNULL(ARTYKUL.CENA_ZAKUPU_BRUTTO,0) as PurchasePrice, 
Cast(0 as decimal(15,2)) as CommissionPercent, 
IsNULL(ap_BestOfferDelivery,0) as ap_BestOfferDelivery,  
ap_BestOfferID, 
Cast(0 as decimal(15,2)) as StanWirtualny, 
'' as Supplier , 
ISNULL(ap_WysylkaWCiagu2,0) as ap_WysylkaWCiagu2, 
ISNULL(ap_Time,0) as ap_Time,  
Cast(ISNULL(ap_CompareDelivery, 0) as decimal(18,2)) as ap_CompareDelivery, 
ap_ComparedPromotedItems 
from ARTYKUL 
LEFT JOIN {0}.dbo.allegro_wirtualne w on (w.aw_Produkt=ARTYKUL.ID_ARTYKULU and (w.aw_SklepId is null or w.aw_SklepId=@p0)) 
LEFT JOIN {0}.dbo.allegro_produkty on (ap_Subiekt=ARTYKUL.ID_ARTYKULU and ap_Sklep=@p0 and ap_Wirtualny=ISNULL(w.aw_Id,0)) 
Inner JOIN JEDNOSTKA on (ARTYKUL.ID_JEDNOSTKI=JEDNOSTKA.ID_JEDNOSTKI) 
LEFT JOIN {0}.dbo.allegro_categories_map mapa on (mapa.akm_Mapa = {3} and mapa.akm_Sklep = @p0 and (ap_Category is null or ap_Category = [akm_Kategoria])) 
LEFT JOIN {0}.dbo.allegro_categories kat on (mapa.akm_Kategoria = kat.Id and ap_Category is null) 
LEFT JOIN {0}.dbo.allegro_categories kat2 on (kat2.Id = ap_Category) 
LEFT JOIN CENA_ARTYKULU c1 on (c1.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and c1.ID_CENY=akm_PoziomCenowy) 
LEFT JOIN CENA_ARTYKULU c2 on (c2.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and c2.ID_CENY=akm_KupTeraz) 
LEFT JOIN CENA_ARTYKULU cp1 on (cp1.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and cp1.ID_CENY=ap_LvlKupTeraz) 
LEFT JOIN CENA_ARTYKULU cp2 on (cp2.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and cp2.ID_CENY=ap_LvlPoziomCenowy) 
LEFT JOIN CENA_ARTYKULU c3 on (c3.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and c3.ID_CENY=aw_Poziom) 
 {5} 
LEFT JOIN {0}.dbo.allegro_cenniki alc on (alc.cen_Id=akm_Cennik) 
LEFT JOIN {0}.dbo.allegro_szablony als on (als.sz_Id=akm_Szablon) 
LEFT JOIN {0}.dbo.allegro_cenniki alc1 on (alc1.cen_Id=ap_Cennik) 
LEFT JOIN {0}.dbo.allegro_szablony als1 on (als1.sz_Id=ap_Szablon) 
LEFT JOIN {0}.dbo.opis on (o_Produkt=ARTYKUL.ID_ARTYKULU and o_Sklep=@p0) 
LEFT JOIN CENA cenmat1 ON (cenmat1.ID_CENY = akm_PoziomCenowy) 
LEFT JOIN CENA cenmat2 ON (cenmat2.ID_CENY = akm_KupTeraz) 
LEFT JOIN CENA cenmat3 ON (cenmat3.ID_CENY = aw_Poziom) 
LEFT JOIN CENA_ARTYKULU cenzal1 on (cenzal1.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and cenzal1.ID_CENY=cenmat1.ID_CENY_ZAL) 
LEFT JOIN CENA_ARTYKULU cenzal2 on (cenzal2.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and cenzal2.ID_CENY=cenmat2.ID_CENY_ZAL) 
LEFT JOIN CENA_ARTYKULU cenzal3 on (cenzal3.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and cenzal3.ID_CENY=cenmat3.ID_CENY_ZAL) 
LEFT JOIN dbo.JEDNOSTKA J1 ON(ARTYKUL.{10} = J1.ID_JEDNOSTKI and ARTYKUL.ID_ARTYKULU = J1.ID_ARTYKULU) 
{7} 

Where {11} ARTYKUL.ZABLOKOWANY = 0 and ARTYKUL.ID_MAGAZYNU in ({2}) 
and  (@p2= 0 or au_Aukcja=@p2) 
and (@p3=1 or ISNULL(ap_Category,0) > 0 or ISNULL(akm_Kategoria,0) > 0) 
 and LEN({13}) > 0 
 {8}", "emow2s", stanArtykulu, dane.MagazynId, katId, katNazwa, katJoin, katId2, katJoin2, katJoin3, nazwaKolumna, Wlasciwosci.Pola.DomyslnaJednostka == "0" ? "ID_JEDNOSTKI_SPRZ" : Wlasciwosci.Pola.DomyslnaJednostka, filterSKUs, indeksProducenta ? "ARTYKUL.INDEKS_PRODUCENTA" : "ARTYKUL.NAZWA_ORYG", dane.SymbolProduktu);
                        // Values bind to @p0 to @p3 by position, so this order must match the
                        // names used in the SQL.
                        _allegro = dc.Database.SqlQuery<AllegroViewModel>(sql, dane.IdUstawienia, dane.KategoriaDoZaczytania, dane.WybranaAukcja, dane.AddNewProduct).ToList();
                    }
                }

            }
            catch (Exception exc)
            {
                // Errors return an empty list, set ErrMsg and are logged when a logger is present.
                _allegro = new List<AllegroViewModel>();
                ErrMsg = exc.Message;
                if (evLog != null)
                {
                    evLog.WriteEntry("Błąd przy ładowaniu aukcji. Opis błędu:" + exc.Message, EventType.Error);
                }
            }

            return _allegro;
        }

        /// <summary>
        /// Buy-now price CASE: the same order as the listing price, but the non-virtual steps use
        /// the buy-now level's linked price, then the product's own buy-now level, then the
        /// mapping's; the argument is not used.
        /// </summary>
        private string SQLCenaKupTeraz(string jakaCena)
        {
            return "case " + System.Environment.NewLine +
"when aw_Id > 0 and aw_Poziom is not null and ISNULL(cenzal3.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat3.PROCENT_CENY_ZAL, 0) > 0 then (cenzal3.CENA_BRUTTO * (cenmat3.PROCENT_CENY_ZAL/100) ) * ISNULL(aw_Cena,1) " + System.Environment.NewLine +
"when aw_Id > 0 and aw_Poziom is not null and ISNULL(cenzal3.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat3.KWOTA_CENY_ZAL, 0) > 0 then (cenzal3.CENA_BRUTTO + cenmat3.KWOTA_CENY_ZAL ) * ISNULL(aw_Cena,1) " + System.Environment.NewLine +
"when aw_Id > 0 and aw_Poziom is not null and ISNULL(cenzal3.CENA_BRUTTO,0) > 0 then cenzal3.CENA_BRUTTO * ISNULL(aw_Cena,1) " + System.Environment.NewLine +
"when aw_Id > 0 and ISNULL(aw_CenaSprzedazy,0) > 0 then aw_CenaSprzedazy  " + System.Environment.NewLine +
"when ISNULL(cenzal2.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat2.PROCENT_CENY_ZAL, 0) > 0 then cenzal2.CENA_BRUTTO * (cenmat2.PROCENT_CENY_ZAL/100) " + System.Environment.NewLine +
"when ISNULL(cenzal2.CENA_BRUTTO,0) > 0 AND ISNULL(cenmat2.KWOTA_CENY_ZAL, 0) > 0 then cenzal2.CENA_BRUTTO + cenmat2.KWOTA_CENY_ZAL " + System.Environment.NewLine +
"when ISNULL(cenzal2.CENA_BRUTTO,0) > 0 then cenzal2.CENA_BRUTTO " + System.Environment.NewLine +
"when aw_Id > 0 and aw_Poziom is not null and ISNULL(c3.CENA_BRUTTO,0) > 0   then c3.CENA_BRUTTO * ISNULL(aw_Cena,1) " + System.Environment.NewLine +
"when aw_Id > 0 and ISNULL(aw_CenaSprzedazy,0) > 0 then aw_CenaSprzedazy  " + System.Environment.NewLine +
"else ISNULL(cp1.CENA_BRUTTO, c2.CENA_BRUTTO) end ";

        }

        /// <summary>
        /// Quantity to list: a positive ap_Ilosc wins, otherwise stock times ap_IloscProcent
        /// percent, rounded: stock 40 at 25 gives 10. A null percent makes the result null in SQL.
        /// </summary>
        private string SQLIlosc(int sklepId, modelRegistry dc, string symbol)
        {
            return "Cast( case  " + System.Environment.NewLine +
"     when ISNULL(ap_Ilosc,0)>0 then ap_Ilosc " + System.Environment.NewLine +
"else Cast(ROUND((" + SqlIloscZestawy(sklepId, dc, symbol) + ") * (ap_IloscProcent*0.01),0) as int) end as int)";
        }

        /// <summary>
        /// Stock expression for listings: a virtual offer's own positive quantity wins. Sets and
        /// production items with zero own stock get the smallest FLOOR((stock - reserved) / needed)
        /// over the components of their first variant in the main warehouse, so components with 10
        /// free needing 2 and 7 free needing 1 give 5. A product with an alternative unit divides
        /// stock by that unit's factor to two decimals.
        /// </summary>
        private string SqlIloscZestawy(int sklepId, modelRegistry dc, string symbol)
        {
            var stanArtykulu = StanyQuery(sklepId, dc, symbol);
            return string.Format(@"case when isnull(w.aw_Id,0) >0 and isnull(w.aw_Ilosc,0) > 0 then w.aw_Ilosc
                                 when (ARTYKUL.Rodzaj = 'Zestaw' or ARTYKUL.Rodzaj = 'Produkt') and ARTYKUL.STAN = 0 then (Select TOP 1 suma  from (Select FLOOR ((AZ.STAN - AZ.ZAREZERWOWANO) /  Z.ILOSC) as suma from [DEFINICJA_PRODUKTU] Z
		                                                                                     INNER JOIN  ARTYKUL AZ on (AZ.ID_ARTYKULU = Z.ID_SKLADNIKA and AZ.ID_MAGAZYNU in({0}))
		                                                                                     Where Z.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and Z.ID_WARIANTU in (Select TOP 1 PW.ID_WARIANTU from [PRODUKT_WARIANT] PW Where PW.ID_ARTYKULU = ARTYKUL.ID_ARTYKULU)
		                                                                                     ) as Zestaw Order by  1)
                                 when J1.SKROT is not null then Round({1} / J1.PRZELICZNIK , 2 ) 
                                else {1} end",
                                Wlasciwosci.W2S.MagDoSklepu, stanArtykulu);

        }



        /// <summary>
        /// Returns DOSTEPNY_W_SKLEPIE_INTER for "1" and AKTYWNY_DLA_SYS_ZEW for any other value,
        /// null included.
        /// </summary>
        public string getZnacznik(string typ)
        {
            string znacznik = "";

            if (typ == "1")
                znacznik = "DOSTEPNY_W_SKLEPIE_INTER";
            else
                znacznik = "AKTYWNY_DLA_SYS_ZEW";

            return znacznik;
        }

        /// <summary>
        /// Builds the retail price with the product's promotion percent applied: the gross price of
        /// the given level, rounded to two decimals, is raised by a positive percent and lowered by
        /// a negative one, so 100 gives 110 at 10 and 90 at -10; a product with no price row gives
        /// NULL.
        /// </summary>
        private string GenerujZapytanieDoPodanejCeny(string cena)
        {
            var wzor_dla_cen = string.Format("ROUND( (SELECT TOP 1 TEMPO.[CENA_BRUTTO] FROM CENA_ARTYKULU TEMPO WHERE TEMPO.[ID_CENY] = {0} AND ARTYKUL.ID_ARTYKULU = TEMPO.[ID_ARTYKULU]), 2)", cena);
            // The price subquery is copied into each use, so the final text runs it several times
            // per row.
            var wzor_dla_hurt = $" ROUND( CASE WHEN ARTYKUL.[PROMOCJA_PROCENT] > 0 THEN {wzor_dla_cen} + ROUND( ({wzor_dla_cen} * (ARTYKUL.[PROMOCJA_PROCENT]/100) ), 2)" +
                                            $"\r\n                                ELSE {wzor_dla_cen} - ROUND( ({wzor_dla_cen} * (ABS(ARTYKUL.[PROMOCJA_PROCENT])/100) ), 2) END, 2) ";
            return wzor_dla_hurt;
        }

        /// <summary>
        /// Reads custom classification field values for all articles and pairs each non-empty value
        /// with the shop-side name at the same index; fieldShopIds must have at least as many items
        /// as fieldSKUs. An empty or null field list returns an empty list without touching the
        /// database.
        /// </summary>
        public List<CustomFieldValue> GetProductCustomFields(List<string> fieldSKUs, List<string> fieldShopIds)
        {
            var _cechy = new List<CustomFieldValue>();
            // Early return avoids building a SELECT with no columns.
            if (fieldSKUs == null || fieldSKUs.Count == 0)
                return _cechy;

            try
            {
                using (var dc = new modelRegistry(ConnStr))
                {
                    using (var transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
                    {
                        IsolationLevel = IsolationLevel.ReadUncommitted
                    }))
                    {
                        var commandBuilder = new System.Data.SqlClient.SqlCommandBuilder();
                        // Field numbers become bracketed column names: 5 gives [pole5].
                        var fieldsSelect = string.Join(", ", fieldSKUs.Select(f => commandBuilder.QuoteIdentifier(string.Format("pole{0}", f))));
                        using (var cmd = new System.Data.SqlClient.SqlCommand(string.Format(
                            "SELECT ID_ARTYKULU, {0} FROM ARTYKUL_POLE_KLASYFIKATOR", fieldsSelect), (dc.Database.Connection as System.Data.SqlClient.SqlConnection)))
                        {
                            // The context's connection is opened by hand because the command is
                            // run through ADO.NET on that connection rather than through the
                            // context.
                            dc.Database.Connection.Open();
                            using (var reader = cmd.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    // The cast requires ID_ARTYKULU to be read as an int; any
                                    // other type throws and ends the loop.
                                    var idArticle = (int)reader["ID_ARTYKULU"];
                                    for (int i = 0; i < fieldSKUs.Count; i++)
                                    {
                                        var productField = string.Format("pole{0}", fieldSKUs[i]);
                                        // Null database values convert to an empty string and are
                                        // skipped below.
                                        var productFieldValue = Convert.ToString(reader[productField], System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
                                        if (!string.IsNullOrWhiteSpace(productFieldValue))
                                            _cechy.Add(new CustomFieldValue() { ProductId = idArticle, Name = fieldShopIds[i], Value = productFieldValue });
                                    }
                                }
                            }
                        }

                        // This is the only method here that completes its transaction scope.
                        transaction.Complete();
                    }
                }

            }
            catch (Exception exc)
            {
                // An error only sets ErrMsg, without logging, and the values read before it are
                // still returned.
                ErrMsg = exc.Message;
            }

            return _cechy;
        }
    }
}
