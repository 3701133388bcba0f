/*
 * Imports shop orders into an ERP database over one SqlConnection and SqlTransaction handed in
 * through Conn and Trans. Every data context created here joins that transaction, so commit or
 * rollback stays with the caller. Dodaj either removes an order through a stored procedure or runs
 * MakeOrder, which checks for duplicates, creates or updates the header, rewrites the lines in
 * DodajLinieZamowienia, approves the order through a procedure chosen by database version, and
 * then checks stock with KompletacjaZamowienia. When stock is short and production is configured,
 * SetSetup builds and approves an assembly order for the missing sets. Outcomes come back as bool,
 * with the reason left in the shared ErrMsg and EventID properties, and MakeOrder also writes
 * results back into the Dane object it was given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using lormeVan.Set.Faktury;
using valroDex;
using bralaVik;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.model;
using lormeVan.Set.Kontrahent;
using erp_api;
using emo.Context;
using IDbConnection = System.Data.IDbConnection;

namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Besides the connection pair, the class holds only outcome properties, so one instance can
    /// handle several orders in turn. ErrMsg, EventID and NoweLinie are overwritten by later calls,
    /// and Dodaj does not reset EventID, so read them right after the call they describe.
    /// </summary>
    public class WFMAG : IZamowienia, IDisposable
    {
        /// <summary>
        /// Signature of the warehouse document type whose numbering settings WczytajDaneNumeracji
        /// loads for new orders. The stored SYGNATURA is trimmed before the comparison, so values
        /// padded with spaces in the database still match this two-letter constant.
        /// </summary>
        private const string sygnatura = "ZO";

        /// <summary>
        /// Set only through the Conn property. Any value that is not a SqlConnection is stored as
        /// null, and every context and helper call in the class is then built on that null value.
        /// </summary>
        private SqlConnection sqlConn;
        /// <summary>
        /// Set only through the Trans property and assigned to each WaproDataContext before its
        /// first query. Because of this, reads and writes made by different contexts in this class
        /// see each other's uncommitted changes within the caller's transaction.
        /// </summary>
        private SqlTransaction sqlTrans;

        public object UrlAPI { get; set; }

        /// <summary>
        /// Returns true when the column exists in the table; returns false on any query error.
        /// Names are formatted into the SQL text, so only fixed names are passed.
        /// </summary>
        private bool CheckColumn(WaproDataContext db, string kolumna, string tabela)
        {
            // The initial value does not decide the result. The outer ISNULL select returns
            // exactly one row, so the loop body runs once and overwrites isMatch.
            var isMatch = true;

            try
            {
                // {0} is the column and {1} the table, the reverse of the parameter order. Both
                // are plain names formatted into the text. The subquery yields the table's
                // object_id when a column with that name exists on it, and ISNULL turns "no such
                // column" into 0.
                foreach (var o in db.ExecuteQuery(typeof(int), string.Format("Select ISNULL((Select TOP 1 t.object_id from sys.tables t INNER JOIN sys.columns c ON t.object_id = c.object_id Where t.name='{1}' and c.name='{0}'), 0)", kolumna, tabela), new object[] { }))
                {
                    if ((int)o > 0)
                        isMatch = true;
                    else
                        isMatch = false;
                }
                return isMatch;
            }
            catch
            {
                // Any error, for example a timeout or a closed connection, is reported as a
                // missing column. Callers then skip the optional write instead of failing the
                // whole import.
                return false;
            }
        }

        private bool CheckProcedureParam(WaproDataContext db, string procedura, string parametr)
        {
            // Unlike CheckColumn, the names are sent as query arguments through {0} and {1}, not
            // formatted into the text. SQL Server stores parameter names with their leading @, so
            // callers pass '@braki' including the sign.
            const string query =
                    @"SELECT ISNULL((SELECT TOP 1 1
                                     FROM sys.parameters p
                                     INNER JOIN sys.objects o ON p.object_id = o.object_id
                                     WHERE o.name = {0} 
                                       AND p.name = {1}), 0)";

            try
            {
                // FirstOrDefault on the materialised list gives 0 when no row arrives, and the
                // test below reads 0 as "not declared".
                var result = db.ExecuteQuery<int>(
                    query,
                    procedura,
                    parametr
                ).ToList().FirstOrDefault();

                return result > 0;
            }
            catch (System.Exception)
            {
                // A failed lookup counts as "not declared", which sends SetSetup to the positional
                // call.
                return false;
            }
        }

        /// <summary>
        /// Copies the name and due days of payment form formaPlatnosci onto order zamowienie. It
        /// returns false only when an exception occurs, with ErrMsg set. MakeOrder treats that as a
        /// failed import and then does not read the order number back.
        /// </summary>
        private bool SetFormaPlatnosci(WaproDataContext db, int zamowienie, int formaPlatnosci)
        {
            var result = true;
            try
            {
                // The payment form is written only when the order table has this column. A missing
                // form or order is skipped without an error.
                if (CheckColumn(db, "FORMA_PLATNOSCI", "ZAMOWIENIE"))
                {
                    // Matches by ID_FORMY. An id of 0 or an unknown id finds nothing, so the order
                    // keeps its current payment fields and the method still returns true.
                    var fp = db.FORMA_PLATNOSCIs.Where(a => a.ID_FORMY == formaPlatnosci).FirstOrDefault();
                    if (fp != null)
                    {
                        var z = db.ZAMOWIENIE8s.Where(a => a.ID_ZAMOWIENIA == zamowienie).FirstOrDefault();
                        if (z != null)
                        {
                            // The order stores the form's name text and its day count, not the
                            // form's id.
                            z.FORMA_PLATNOSCI = fp.NAZWA;
                            z.DNI_PLATNOSCI = fp.DNI_NALEZNOSCI;
                            // SubmitChanges writes through whatever transaction the passed context
                            // carries. When called from MakeOrder that is sqlTrans, so the change
                            // is committed or rolled back with the rest of the order.
                            db.SubmitChanges();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                result = false;
                ErrMsg = "Forma płatności. Opis: " + ex.Message;
            }
            return result;
        }

        #region IZamowienia Members
        /// <summary>
        /// The getter returns the stored field, so the (SqlConnection)Conn casts elsewhere in the
        /// class see the same object as sqlConn.
        /// </summary>
        public object Conn { get { return sqlConn; } set { sqlConn = value as SqlConnection; } }
        public object Trans { get { return sqlTrans; } set { sqlTrans = value as SqlTransaction; } }
        /// <summary>
        /// Most methods clear or set it when they start, but some success paths also write text
        /// here, such as "OK" in shipment-number mode. Read it together with the returned bool, not
        /// on its own.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Filled by DodajLinieZamowienia with the lines it processed. When sets are split, the
        /// original set lines follow, marked Pomin.
        /// </summary>
        public List<Linia> NoweLinie { get; set; }
        public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynow { get; set; }
        /// <summary>
        /// Set only on particular outcomes and never cleared by Dodaj or MakeOrder. A value from an
        /// earlier order can therefore remain after a later call succeeds.
        /// </summary>
        public int EventID { get; set; }
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();

        /// <summary>
        /// The connection and transaction belong to the caller and are neither closed nor disposed
        /// here; only finalization is suppressed.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the "field is empty" condition for a custom field name pole1..pole10. Any other
        /// name gives an empty string.
        /// </summary>
        private string CheckField(string name)
        {
            var result = "";

            // Only the lower-case names pole1 to pole10 match. MakeOrder passes the field name
            // returned by CheckCustomerField and appends this condition after "and" in its UPDATE,
            // together with SetField for the same name.
            switch (name)
            {
                case "pole1":
                    result = "Len(POLE1) = 0 ";
                    break;

                case "pole2":
                    result = "Len(POLE2) = 0 ";
                    break;

                case "pole3":
                    result = "Len(POLE3) = 0 ";
                    break;

                case "pole4":
                    result = "Len(POLE4) = 0 ";
                    break;

                case "pole5":
                    result = "Len(POLE5) = 0 ";
                    break;

                case "pole6":
                    result = "Len(POLE6) = 0 ";
                    break;

                case "pole7":
                    result = "Len(POLE7) = 0 ";
                    break;

                case "pole8":
                    result = "Len(POLE8) = 0 ";
                    break;

                case "pole9":
                    result = "Len(POLE9) = 0 ";
                    break;

                case "pole10":
                    result = "Len(POLE10) = 0 ";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds the SET clause for a custom field. For example, name pole3 and value ABC 123 give
        /// POLE3='ABC 123'. Any other name yields an empty string, and a null value formats as
        /// POLEn=''.
        /// </summary>
        private string SetField(string name, string value)
        {
            var result = "";
            // Single quotes are doubled because the value is inlined into the SQL text.
            value = value?.Replace("'", "''");

            switch (name)
            {
                case "pole1":
                    result = string.Format("POLE1='{0}'", value);
                    break;

                case "pole2":
                    result = string.Format("POLE2='{0}'", value);
                    break;

                case "pole3":
                    result = string.Format("POLE3='{0}'", value);
                    break;

                case "pole4":
                    result = string.Format("POLE4='{0}'", value);
                    break;

                case "pole5":
                    result = string.Format("POLE5='{0}'", value);
                    break;

                case "pole6":
                    result = string.Format("POLE6='{0}'", value);
                    break;

                case "pole7":
                    result = string.Format("POLE7='{0}'", value);
                    break;

                case "pole8":
                    result = string.Format("POLE8='{0}'", value);
                    break;

                case "pole9":
                    result = string.Format("POLE9='{0}'", value);
                    break;

                case "pole10":
                    result = string.Format("POLE10='{0}'", value);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Row shape for SetSetup's query of product lines that are short of free stock.
        /// ExecuteQuery maps columns by name, so each property must match an alias in that query.
        /// </summary>
        public class Zestaw
        {
            public string JM { get; set; }
            public decimal Przelicznik { get; set; }

            public int ID_ARTYKULU { get; set; }

            public int ID_ARTYKULU_PROD { get; set; }

            /// <summary>
            /// Chosen in the query: the line's own variant when it is positive, otherwise the
            /// default variant of the production article.
            /// </summary>
            public int ID_WARIANTU { get; set; }

            /// <summary>
            /// Quantity still to deliver, ordered minus realised. It is used both as the number of
            /// sets the components must cover and as the quantity of the assembly position.
            /// </summary>
            public decimal Qty { get; set; }

            public string SKU { get; set; }
        }

        /// <summary>
        /// Row shape for all lines of the order. SetSetup only uses the list to check that the
        /// order has any lines. The spelling ID_ARTUKULU matches the SQL alias, so both must change
        /// together.
        /// </summary>
        public class SetItems
        {
            public int ID_ARTUKULU { get; set; }

            public string SKU { get; set; }

            public decimal Qty { get; set; }

            public string Typ { get; set; }
        }

        /// <summary>
        /// One component of a set. Qty is the component article's stock and QtyRequire its amount
        /// per set, computed in SQL as ILOSC × PRZELICZNIK.
        /// </summary>
        public class CheckItems
        {
            public int ID_ARTUKULU { get; set; }

            public string SKU { get; set; }

            public decimal Qty { get; set; }

            public decimal QtyRequire { get; set; }
        }

        /// <summary>
        /// Receives the four output values of the numbering procedure in SetSetup. The property
        /// names match the aliases of the closing SELECT.
        /// </summary>
        public class oNumeracja
        {
            public string format_num { get; set; }
            public byte okresnumeracji { get; set; }
            public byte num_auto { get; set; }

            public byte num_niezalezny { get; set; }
        }

        /// <summary>
        /// Outcome of SetSetup. Result is success, Kompletacja tells whether every line is reserved
        /// after assembly, and IsException tells whether an exception ended the run.
        /// </summary>
        public class Produkcja
        {
            public bool Result { get; set; }

            public bool IsException { get; set; }

            public bool Kompletacja { get; set; }
        }

        /// <summary>
        /// Builds sets for order lines whose free stock is short. It checks every component,
        /// creates an assembly order, approves it, then checks reservations again. Result false
        /// means a component is missing or an error occurred; Kompletacja reports whether every
        /// line ended up fully reserved.
        /// </summary>
        Produkcja SetSetup(Dane dane, bool kompletacja)
        {
            // Defaults for an order with no short product lines: Result echoes the incoming flag.
            // Dodaj calls this only with dane.Kompletacja false, so that case returns Result
            // false, and Dodaj treats it like a failed assembly unless SkipProduction is set.
            Produkcja result = new Produkcja()
            {
                Result = kompletacja,
                Kompletacja = true
            };
            string Query = string.Empty;
            try
            {
                var data = DateTime.Now;
                // Today's date as the integer day number passed to the production procedures. It
                // uses the same Floor(ToOADate()) + 36161 conversion as every other date in this
                // file, so all of them must change together.
                var intData = Convert.ToInt32(Math.Floor(data.ToOADate())) + 36161;
                List<SetItems> composites = new List<SetItems>();
                List<Zestaw> Sets = new List<Zestaw>();
                List<CheckItems> Check = new List<CheckItems>();
                // The context joins the shared connection and transaction, so the assembly order
                // is written in the same transaction as the sales order. CommandTimeout is 500
                // seconds for every statement on this context.
                using (WaproDataContext w2sContext = new WaproDataContext(sqlConn))
                {
                    w2sContext.Transaction = sqlTrans;
                    w2sContext.CommandTimeout = 500;

                    // Towary w zamówieniu 
                    Query = @"select Cast(a.ID_ARTYKULU as int) as ID_ARTUKULU, a.indeks_katalogowy as SKU, A.RODZAJ as Typ,Cast(pz.ZAMOWIONO  as decimal(15,2)) as Qty from dbo.POZYCJA_ZAMOWIENIA pz inner join dbo.ARTYKUL a on  (pz.ID_ARTYKULU = a.ID_ARTYKULU)  Where pz.ID_ZAMOWIENIA={0}";
                    // ExecuteQuery sends {0} as a parameter, so dane.Id is not inlined into the
                    // query text.
                    composites = w2sContext.ExecuteQuery<SetItems>(Query, dane.Id).ToList();

                    // Kompletacja zestawów
                    Query = @"select p.jednostka as JM, CAST(p.przelicznik as decimal(15,2)) as Przelicznik, CAST(a.ID_ARTYKULU as int) as ID_ARTYKULU, CAST(a.ID_ARTYKULU_PROD as int) as ID_ARTYKULU_PROD, CAST(case when ISNULL(p.id_wariantu,0) > 0 then p.id_wariantu else pw.id_wariantu end as int) as ID_WARIANTU, CAST((p.ZAMOWIONO - p.ZREALIZOWANO) as decimal(15,2)) as Qty,A.INDEKS_KATALOGOWY as SKU from pozycja_zamowienia p  inner join artykul a on (p.id_artykulu = a.id_artykulu) inner join dbo.PRODUKT_WARIANT pw on (pw.ID_ARTYKULU = a.id_artykulu_prod and pw.DOMYSLNY = 1) where p.id_zamowienia = @p0  and a.rodzaj = 'Produkt'  and (p.ZAMOWIONO - p.ZREALIZOWANO) - p.ZAREZERWOWANO - (a.STAN - a.ZAREZERWOWANO) > 0 and a.RODZAJ <> 'Usługa'";
                    // A line qualifies when its outstanding quantity minus its reservation exceeds
                    // the article's free stock. For example, 10 outstanding, 2 reserved and 5 free
                    // give 10 − 2 − 5 = 3 > 0, yet Qty stays the full 10 outstanding. The
                    // components are therefore checked and assembled for 10 sets.
                    Sets = w2sContext.ExecuteQuery<Zestaw>(Query, dane.Id).ToList();
                    // Cleared so that the component check below can append one line per shortage.
                    ErrMsg = string.Empty;
                    // Without any set lines, the result stays as constructed: Result equals the
                    // incoming flag and Kompletacja is true.
                    if (Sets.Count > 0 && composites.Count > 0)
                    {
                        // Stays true unless some component of some set is short. Every set is
                        // checked before the decision, so ErrMsg lists all shortages at once.
                        var er = true;

                        //Sprawdzenie poszczególnych składników zestawu
                        foreach (var set in Sets)
                        {
                            // Components are looked up only among articles of the order's
                            // warehouse ({2}). A component that has no article in that warehouse
                            // yields no row and is not checked.
                            Query = "Select CAST(A.Stan as decimal(15, 2))  as Qty, CAST(D.ILOSC * D.PRZELICZNIK as decimal(15,2)) as QtyRequire, Cast(A.ID_ARTYKULU as int) as ID_ARTUKULU, A.INDEKS_KATALOGOWY as SKU from dbo.produkt_wariant w Inner JOIN dbo.DEFINICJA_PRODUKTU D on (W.ID_ARTYKULU = D.ID_ARTYKULU and W.ID_WARIANTU = D.ID_WARIANTU) INNER JOIN dbo.ARTYKUL A on (D.ID_SKLADNIKA = A.ID_ARTYKULU and A.ID_MAGAZYNU = {2})" +
                                    "where w.ID_ARTYKULU = {0} and w.ID_WARIANTU={1}";
                            foreach (var tow in w2sContext.ExecuteQuery<CheckItems>(Query, set.ID_ARTYKULU, set.ID_WARIANTU, dane.Magazyn).ToList())
                            {
                                // A component is short when its stock is below the per-set need
                                // times the sets to build. For example, 2 per set × 3 sets = 6
                                // required.
                                if (tow.Qty < (tow.QtyRequire * set.Qty))
                                {
                                    er = false;
                                    ErrMsg += String.Format("Brak wystarczającej ilości składnika *{0}* zestawu *{1}*. Jest {2}, winno być {3}.{4}", tow.SKU, set.SKU, tow.Qty, (tow.QtyRequire * set.Qty), Environment.NewLine);
                                }
                            }
                        }
                        // All shortages are listed in ErrMsg before returning, so no assembly
                        // order is created while any component is missing.
                        if (!er)
                        {
                            return new Produkcja() { Result = false, Kompletacja = false };
                        }

                        // Zlecenie produkcyjne
                        int idZlecenia = w2sContext.ExecuteQuery<int>("DECLARE @return_value int, @id_zlec int,  @info_msg varchar(255); set @id_zlec = 0;" +
                              "EXEC AP_DodajDokProd_Server {0}, {1}, {2}, 'Montaż', {3} , @id_zlec = @id_zlec OUTPUT; " +
                              "Select CAST( @id_zlec as int) ;",
                              dane.FirmaId, dane.Magazyn, intData, dane.Ustawienia.DaneW2S.UzytkownikId).ToList().FirstOrDefault();
                        // One assembly position is inserted for each short set line, using its
                        // production article and variant, with Qty as both the amount and the
                        // amount to produce.
                        foreach (var set in Sets) //zestawy
                        {
                            // Position ids are taken as max + 1 inside the current transaction,
                            // one per set line.
                            int idpozycji = w2sContext.ExecuteQuery<int>("select cast(isnull(max(id_pozycji),0)+1 as int) from pozycje_zlecenia").ToList().FirstOrDefault();
                            // {6} is the id computed just above; status 'R' and produced 0 are
                            // fixed values. The closing SELECT gives ExecuteQuery a result set to
                            // read.
                            w2sContext.ExecuteQuery<int>("insert into pozycje_zlecenia([id_zlecenia],[id_pozycji],[id_artykulu],[id_wariantu],[jednostka],[przelicznik],[status],[ilosc],[opis],[do_produkcji],[wyprodukowano]) values ({0},{6},{1},{2},{3},{4},'R',{5},'generacja automatyczna',{5},0); Select CAST(MAX([id_pozycji]) as int) from pozycje_zlecenia;", idZlecenia, set.ID_ARTYKULU_PROD, set.ID_WARIANTU, set.JM, set.Przelicznik, set.Qty, idpozycji).ToList();
                        }
                        // The positions are marked under the user's session with usage 50, which
                        // the approval uses. They are cleared again after approval.
                        w2sContext.ExecuteQuery<int>("insert into dbo.ZAZNACZONE (ID_SESJI, UZYCIE, id)   select {0}, 50, ID_POZYCJI from dbo.POZYCJE_ZLECENIA pz where ID_ZLECENIA = {1}; Select {1};", dane.Ustawienia.DaneW2S.UzytkownikId, idZlecenia).ToList();

                        // Pobranie id pracownika
                        int idPracownika = w2sContext.ExecuteQuery<int>("if exists (select 1 from dbo.PRACOWNIK where ID_UZYTKOWNIKA = {0} and ID_FIRMY = {1}) " +
                              "select Cast (ID_PRACOWNIKA as int)  from dbo.PRACOWNIK where ID_UZYTKOWNIKA = {0} and ID_FIRMY = {1} " +
                              "else " +
                              "select cast (0 as int)", dane.Ustawienia.DaneW2S.UzytkownikId, dane.FirmaId).ToList().FirstOrDefault();

                        // ID_TYPU
                        int idTypu = w2sContext.ExecuteQuery<int>("select CAST(id_typu as int) from dbo.typ_dokumentu_magazynowego where SYGNATURA = 'ZLM' and ID_FIRMY = {0}", dane.FirmaId).ToList().FirstOrDefault();

                        // format_num
                        var daneOrgNumeracja = w2sContext.ExecuteQuery<oNumeracja>("declare @format_num  varchar(50), @okresnumeracji tinyint, @num_auto tinyint, @num_niezalezny tinyint;" +
                              "EXEC dbo.JL_PobierzFormatNumeracji_Server {0}, 7, {1}, {2},  @format_num OUTPUT,     @okresnumeracji OUTPUT,  @num_auto OUTPUT, @num_niezalezny OUTPUT ; " +
                              "Select @format_num as format_num, @okresnumeracji as okresnumeracji, @num_auto as num_auto, @num_niezalezny as num_niezalezny;", dane.FirmaId, idTypu, dane.Magazyn).ToList().FirstOrDefault();

                        // ZATWIERDZENIE DOKUMENTU
                        if (CheckProcedureParam(w2sContext, "AP_ZatwierdzDokProd", "@braki"))
                        {
                            // This form passes named arguments plus an @braki XML output, which is
                            // declared locally and not read back. intData is used as the document
                            // date and again for @data_rw and @data_pw, while the time range,
                            // customer id and order id are 0.
                            w2sContext.ExecuteCommand(@"
                                DECLARE @braki XML;
                                EXEC AP_ZatwierdzDokProd
                                    @id_zlec = {0},
                                    @id_typu = {1},
                                    @numer = {2},
                                    @num_format = {3},
                                    @num_okresnumeracji = {4},
                                    @num_auto = {5},
                                    @num_niezalezny = {6},
                                    @id_fir = {7},
                                    @id_mag = {8},
                                    @data = {9},
                                    @rodzaj = {10},
                                    @uwagi = {11},
                                    @flaga = {12},
                                    @id_uzyt = {13},
                                    @id_prac = {14},
                                    @FIFO_LIFO = {15},
                                    @przeliczaj_ceny = {16},
                                    @data_rw = {17},
                                    @data_pw = {18},
                                    @data_od = {19},
                                    @data_do = {20},
                                    @czas_od = {21},
                                    @czas_do = {22},
                                    @id_kontrahenta = {23},
                                    @id_zamowienia = {24},
                                    @opis = {25},
                                    @id_prac_rw_pw = {26},
                                    @braki = @braki OUTPUT
                                ", idZlecenia, idTypu, "<auto>", daneOrgNumeracja.format_num, daneOrgNumeracja.okresnumeracji, daneOrgNumeracja.num_auto, daneOrgNumeracja.num_niezalezny, dane.FirmaId, dane.Magazyn, intData,
                                "Montaż", "Zamówienie: " + dane.NrPelnyOryg, 1, dane.Ustawienia.DaneW2S.UzytkownikId, idPracownika, "FIFO", 1, intData, intData, 0, 0, 0, 0, 0, 0, "", 0);
                        }
                        else
                        {
                            // The positional form sends the same values in the procedure's order:
                            // {11} (the assembly id) first, then the type, '<auto>', the four
                            // numbering values, company, warehouse and date. The date {7} is
                            // repeated for the two later date slots.
                            w2sContext.ExecuteCommand("EXEC AP_ZatwierdzDokProd {11}, {0}, '<auto>', {1}, {2}, {3},{4},{5},{6},{7},'Montaż',{8}, 1, {9},{10}, 'FIFO',1, {7}, {7}, 0, 0, 0, 0, 0, 0",
                              idTypu, daneOrgNumeracja.format_num, daneOrgNumeracja.okresnumeracji, daneOrgNumeracja.num_auto, daneOrgNumeracja.num_niezalezny, dane.FirmaId, dane.Magazyn, intData, "Zamówienie: " + dane.NrPelnyOryg,
                                dane.Ustawienia.DaneW2S.UzytkownikId, idPracownika, idZlecenia);
                        }
                        // Czyszczenie ZAZNACZONE
                        w2sContext.ExecuteQuery<int>("delete from ZAZNACZONE where ID_SESJI = {0} and UZYCIE = 50", dane.Ustawienia.DaneW2S.UzytkownikId);

                        // Sprawdzam czy stany po montażu wystarczą

                        Query = @"Select CAST(A.ID_ARTYKULU as int) as Item ,
                    CAST(Z.ID_MAGAZYNU as int)  as Warehouse,
                    P.ZAMOWIONO as Qty,
                    P.ZAREZERWOWANO as Reservation, 
                    A.STAN - A.ZAREZERWOWANO as CurrentQty
                    from ZAMOWIENIE Z INNER JOIN POZYCJA_ZAMOWIENIA P on (Z.ID_ZAMOWIENIA= P.ID_ZAMOWIENIA) INNER JOIN ARTYKUL A on (A.ID_ARTYKULU = P.ID_ARTYKULU) Where Z.ID_ZAMOWIENIA = @p0 and LEFT(A.Rodzaj,1) != 'U' ";

                        // Rereads each non-service line (kind not starting with 'U') after
                        // approval. The test is exact equality, so a line reserved above its
                        // ordered quantity also counts as incomplete.
                        bool complete = true;
                        foreach (var stan in w2sContext.ExecuteQuery<Stany>(Query, dane.Id).ToList())
                        {
                            // After assembly, the order counts as complete only if every
                            // non-service line is fully reserved.
                            if (stan.Reservation != stan.Qty)
                            {
                                complete = false;
                            }
                        }

                        // Result true here means assembly ran, even when Kompletacja is false.
                        // Dodaj then copies Kompletacja into dane.Kompletacja.
                        result = new Produkcja() { Result = true, Kompletacja = complete };
                    }
                }
            }
            catch (Exception e)
            {
                // On an exception the incoming flag is kept as Result, and IsException stops Dodaj
                // from treating it as a skippable production failure.
                result = new Produkcja() { Kompletacja = false, Result = kompletacja, IsException = true };
                ErrMsg = "Błąd podczas montażu. Opis : " + e.Message;
            }
            return result;
        }

        #region Zamówienie
        /// <summary>
        /// Per-order entry point. It removes the order when dane.RemoveOrder is set; otherwise it
        /// runs MakeOrder and may follow with assembly. The bool is the final outcome, and ErrMsg
        /// and EventID hold the reason.
        /// </summary>
        public bool Dodaj(Dane dane, Adres adrDostawy)
        {
            ErrMsg = string.Empty;
            var result = true;
            // A removal marks the shop status for update whether or not it succeeded. EventID is
            // then chosen from the result, which replaces any value RemoveOrder set.
            if (dane.RemoveOrder)
            {
                result = RemoveOrder(dane, adrDostawy);
                dane.IsUpdateShopStatus = true;
                if (result)
                    EventID = (int)EventIdEnum.ZamowienieUsuniete;
                else
                    EventID = (int)EventIdEnum.ZamowienieNieUsuniete;
            }
            else
            {
                // Unless it returned early, MakeOrder leaves dane.Kompletacja set from the stock
                // check, and both branches below read that flag.
                result = MakeOrder(dane, adrDostawy);
                // A missing stock item blocks the import only when the order was not found
                // complete. That check overrides the MakeOrder result.
                if (dane.WithoutStockOnWarehouse && !dane.Kompletacja)
                {
                    EventID = (int)EventIdEnum.BlokadaImportuBrakuTowaru;
                    ErrMsg = string.Format("Zamówienie: *{0}* . Włączono blokadę importu zamówień z powodu braku towaru.", dane.NrShop);
                    result = false;
                }
                else if (dane.MakeTheProductionOrder && dane.IsMakeProduction && !dane.Kompletacja && result)
                {
                    var resultSetProd = SetSetup(dane, dane.Kompletacja);
                    if (resultSetProd.Result)
                    {
                        result = true;
                        // After a successful assembly, the completeness flag is replaced by the
                        // post-assembly reservation check. Order statuses set earlier in MakeOrder
                        // are not changed here.
                        dane.Kompletacja = resultSetProd.Kompletacja;
                    }
                    else if (!resultSetProd.IsException && dane.SkipProduction)
                        result = true;
                    else
                    {
                        // Both real shortages and exceptions end here, with ErrMsg kept from
                        // SetSetup.
                        EventID = (int)EventIdEnum.ZamowienieBlokadaProdukcji;
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes order dane.Id through RM_KasujZamowienie when it is not closed, has no semaphore
        /// and has a zero state flag. Every other case returns false with a message.
        /// </summary>
        private bool RemoveOrder(Dane dane, Adres adrDostawy)
        {
            ErrMsg = string.Empty;
            var result = true;
            try
            {
                using (WaproDataContext w2sContext = new WaproDataContext(sqlConn))
                {
                    w2sContext.Transaction = sqlTrans;
                    w2sContext.CommandTimeout = 500;
                    // Only orders not in state "Z" can be removed. An order with a semaphore set
                    // or a non-zero state flag is treated as locked or being edited.
                    var zam = w2sContext.ZAMOWIENIE80s.Where(a => a.ID_ZAMOWIENIA == dane.Id && a.STAN_REALIZ != "Z").
                        FirstOrDefault();
                    if (zam != null)
                    {
                        if (!zam.SEMAFOR.HasValue)
                        {
                            if (zam.FLAGA_STANU == 0)
                            {
                                // Arguments are positional, @p0 to @p6. The date is 0, and TYP and
                                // AUTONUMER come from the loaded row. The procedure's return value
                                // is selected but not read, so any run that does not throw counts
                                // as a successful removal.
                                w2sContext.ExecuteCommand("DECLARE	@return_value int EXEC	@return_value = [dbo].[RM_KasujZamowienie] " +
                                    "        @ID_ZAMOWIENIA = @p0," +
                                    "        @ID_FIRMY = @p1," +
                                    "        @ID_MAG = @p2," +
                                    "        @DATA = @p3," +
                                    "        @TYP = @p4," +
                                    "        @AUTONUMER = @p5, " +
                                    "        @ID_SESJI = @p6;" +
                                    "SELECT	'Return Value' = @return_value ",
                                    dane.Id, dane.FirmaId, dane.Magazyn, 0, zam.TYP, zam.AUTONUMER, dane.Ustawienia.DaneW2S.UzytkownikId);
                            }
                            else
                            {
                                ErrMsg = string.Format("Zamówienie od identyfikatorze *{0}* jest aktualnie zablokowane/edytowane.", dane.Id);
                                result = false;
                            }

                        }
                        else
                        {
                            ErrMsg = string.Format("Zamówienie od identyfikatorze *{0}* jest aktualnie zablokowane/edytowane.", dane.Id);
                            result = false;
                        }
                    }
                    else
                    {
                        // Dodaj sets EventID again from the result after this method returns, so
                        // the value set here is replaced by the "not removed" event.
                        EventID = (int)EventIdEnum.BrakTowaruDoUsuniecia;
                        ErrMsg = string.Format("Nie znaleziono dokumentu od identyfikatorze *{0}* lub status zamówienia nie pozwala na jego usunięcie z bazy danych.", dane.Id);
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception sets the message and marks the removal as failed.
                ErrMsg = "Błąd przy usuwaniu zamówienia. Opis: " + ex.Message;
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Row shape for the stock queries. Unit defaults to 'szt.' when a query has no Unit
        /// column, as in SetSetup and the item-list query, and SKU stays null in SetSetup's query.
        /// </summary>
        public class Stany
        {
            public string SKU { get; set; }
            public int Item { get; set; }
            public int Warehouse { get; set; }
            public decimal Qty { get; set; }
            public string Unit { get; set; } = "szt.";
            public decimal Reservation { get; set; }
            public decimal CurrentQty { get; set; }
        }

        /// <summary>
        /// Item id and quantity for KompletacjaZamowienia's item-list mode. MakeOrder fills only
        /// Towar and Qty, so SKU stays empty in the generated SQL.
        /// </summary>
        public class CheckTowar
        {
            public int Towar { get; set; }

            public decimal Qty { get; set; }
            public string SKU { get; set; } = string.Empty;
            public string EAN { get; set; } = string.Empty;
        }

        /// <summary>
        /// Starts as complete with an empty receipt list. Each shortage found clears Complete and
        /// adds one receipt line for the missing quantity.
        /// </summary>
        public class CompleteOrder
        {
            public bool Complete { get; set; }
            public List<DropShippingOrder> WarehouseReceipt { get; set; }

            public CompleteOrder()
            {
                this.Complete = true;
                this.WarehouseReceipt = new List<DropShippingOrder>();
            }
        }

        /// <summary>
        /// Decides whether an order can be filled from stock and lists the receipt lines needed for
        /// each shortfall. The connection string, when given, selects an Entity Framework context;
        /// otherwise the passed connection and transaction are used.
        /// </summary>
        public static CompleteOrder KompletacjaZamowienia(int zamowienieId, int rezerwacja, bool kopletacjaZawsze, bool receiptOne2One, int receiptWarehouse, string orderNumber, int orderWareHouse, List<CheckTowar> towary, SqlConnection Conn, SqlTransaction Trans, object ConnStr = null)
        {
            var result = new CompleteOrder();
            result.Complete = true;
            try
            {

                // True while the order query, keyed by order id, is in use. It is set false once
                // item-list mode is chosen, which switches the query parameter to the warehouse
                // id.
                bool query = true;

                // Reads each non-service line with its ordered quantity, its reservation and the
                // article's free stock, computed as STAN − ZAREZERWOWANO.
                string w2sQuery = @"Select CAST(A.ID_ARTYKULU as int) as Item ,
                    CAST(Z.ID_MAGAZYNU as int)  as Warehouse,
                    P.ZAMOWIONO as Qty,
                    A.INDEKS_KATALOGOWY as SKU,
                    P.JEDNOSTKA as Unit, 
                    P.ZAREZERWOWANO as Reservation, 
                    A.STAN - A.ZAREZERWOWANO as CurrentQty
                    from ZAMOWIENIE Z INNER JOIN POZYCJA_ZAMOWIENIA P on (Z.ID_ZAMOWIENIA= P.ID_ZAMOWIENIA) INNER JOIN ARTYKUL A on (A.ID_ARTYKULU = P.ID_ARTYKULU) Where Z.ID_ZAMOWIENIA = @p0 and LEFT(A.Rodzaj,1) != 'U' ";
                // A zero order id or the "always complete" flag switches to the query built from
                // the passed item list. That query takes the warehouse, not the order id, as @p0.
                if (zamowienieId == 0 | kopletacjaZawsze)
                {

                    // A new, writable en-US NumberFormatInfo, so clearing its group separator does
                    // not affect any shared culture object.
                    NumberFormatInfo nfo = new CultureInfo("en-US", false).NumberFormat;
                    nfo.NumberGroupSeparator = "";

                    query = false;
                    // With an empty item list the query text is left as the order query, but it is
                    // run with the warehouse id as @p0 because query is now false.
                    if (towary.Count > 0)
                    {
                        w2sQuery = string.Empty;
                        // Each item adds one SELECT, joined by UNION. UNION also drops identical
                        // rows, so two entries with the same item, quantity and SKU collapse into
                        // one.
                        foreach (var towar in towary)
                        {
                            if (!string.IsNullOrEmpty(w2sQuery))
                                w2sQuery += " UNION ";

                            // Quantities are formatted with en-US digits and no group separator,
                            // so a value such as 1234.5 is written into the SQL as 1234.50 and not
                            // as "1 234,50". The SKU has its single quotes doubled because it is
                            // inlined into the text.
                            w2sQuery += string.Format(@"SELECT CAST(A.ID_ARTYKULU as int) as Item, Cast(A.ID_MAGAZYNU as int) as Warehouse, '{2}' as SKU, cast ({1} as decimal(15,2)) as Qty, cast (A.ZAREZERWOWANO as decimal(15,2)) as Reservation,  cast (isnull(A.STAN - A.ZAREZERWOWANO, 0) as decimal(15,2)) as CurrentQty FROM ARTYKUL A WHERE A.ID_MAGAZYNU=@p0 AND A.ID_ARTYKULU = {0} and LEFT(A.Rodzaj,1) != 'U'", towar.Towar, towar.Qty.ToString("N", nfo), towar.SKU?.Replace("'", "''"));
                        }
                    }
                }
                // With ConnStr set, Conn and Trans are not used. The new context opens its own
                // connection and does not share the caller's transaction.
                if (ConnStr != null)
                {
                    using (modelRegistry db = new modelRegistry(ConnStr.ToString()))
                    {
                        List<Stany> data = null;
                        // The order id is passed whenever the order query is still in use;
                        // every other case passes the warehouse id.
                        if (query)
                            data = db.Database.SqlQuery<Stany>(w2sQuery, zamowienieId).ToList();
                        else
                            data = db.Database.SqlQuery<Stany>(w2sQuery, orderWareHouse).ToList();
                        // No rows means the order is reported as incomplete with an empty receipt
                        // list. Only this connection-string branch has that check; the other
                        // branch with no rows leaves Complete true.
                        if (data.Count == 0)
                        {
                            result = new CompleteOrder() { Complete = false };
                            return result;
                        }
                        foreach (var row in data)
                        {
                            decimal CurrentState = 0;
                            // With an order id and reservations on, each line is judged only by
                            // its reservation, not by free stock.
                            if (zamowienieId > 0 && rezerwacja > 0)
                            {
                                if (row.Reservation != row.Qty)
                                {
                                    result.Complete = false;
                                    // With reservations active, the receipt covers the gap between
                                    // ordered and reserved. For example, Qty 5 and Reservation 3
                                    // give 2. Abs also turns an over-reservation into a positive
                                    // quantity.
                                    var r = Math.Abs(row.Qty - row.Reservation);
                                    // Only this receipt builder copies the row's Unit; the other
                                    // three leave Unit at its default.
                                    result.WarehouseReceipt.Add(new DropShippingOrder()
                                    {
                                        Item = row.Item,
                                        Qty = r,
                                        OrderNumber = receiptOne2One ? orderNumber : string.Empty,
                                        Warehouse = receiptWarehouse,
                                        OrderWarehouse = orderWareHouse,
                                        SKU = !string.IsNullOrEmpty(row.SKU) ? row.SKU : string.Empty,
                                        Unit = row.Unit
                                    });
                                }
                            }
                            else
                            {

                                // When reservations are on, only the part of the reservation above
                                // the ordered quantity counts against free stock. For example,
                                // Reservation 5 and Qty 3 give 2, and CurrentQty 10 then leaves 8
                                // available. A zero reservation stays zero. When reservations are
                                // off, the whole reservation is subtracted.
                                decimal reservation = rezerwacja > 0 ? row.Reservation == 0 ? 0 : row.Reservation - row.Qty : row.Reservation;
                                CurrentState = row.CurrentQty - reservation;
                                if (CurrentState < 0)
                                    CurrentState = 0;
                                // Stock of exactly zero marks the order incomplete even when the
                                // ordered quantity is also zero.
                                if (CurrentState == 0 || CurrentState < row.Qty)
                                    if (result.Complete) result.Complete = false;

                                if (CurrentState < row.Qty)
                                {
                                    // The shortfall becomes a receipt line. For example,
                                    // CurrentState 2 and Qty 5 give a receipt for 3.
                                    var r = Math.Abs(CurrentState - row.Qty);
                                    result.WarehouseReceipt.Add(new DropShippingOrder()
                                    {
                                        Item = row.Item,
                                        Qty = r,
                                        OrderNumber = receiptOne2One ? orderNumber : string.Empty,
                                        Warehouse = receiptWarehouse,
                                        OrderWarehouse = orderWareHouse,
                                        SKU = !string.IsNullOrEmpty(row.SKU) ? row.SKU : string.Empty
                                    });
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Uses the caller's connection and transaction, so the lines MakeOrder has
                    // just inserted are visible to the query.
                    using (dcDataContext dc = new dcDataContext(Conn))
                    {
                        dc.Transaction = Trans;

                        List<Stany> data = null;
                        if (query)
                            data = dc.ExecuteQuery<Stany>(w2sQuery, zamowienieId).ToList();
                        else
                            data = dc.ExecuteQuery<Stany>(w2sQuery, orderWareHouse).ToList();
                        // Same per-row rules as the branch above, except that no rows leave
                        // Complete true and Unit is not copied into receipts.
                        foreach (var row in data)
                        {
                            decimal CurrentState = 0;
                            if (zamowienieId > 0 && rezerwacja > 0)
                            {
                                if (row.Reservation != row.Qty)
                                {
                                    result.Complete = false;
                                    var r = Math.Abs(row.Qty - row.Reservation);
                                    result.WarehouseReceipt.Add(new DropShippingOrder()
                                    {
                                        Item = row.Item,
                                        Qty = r,
                                        OrderNumber = receiptOne2One ? orderNumber : string.Empty,
                                        Warehouse = receiptWarehouse,
                                        OrderWarehouse = orderWareHouse,
                                        SKU = !string.IsNullOrEmpty(row.SKU) ? row.SKU : string.Empty
                                    });
                                }
                            }
                            else
                            {

                                // Example with reservations off: CurrentQty 10, Reservation 4 and
                                // Qty 7 give 10 − 4 = 6 < 7, so the order is incomplete and a
                                // receipt for 1 is added.
                                decimal reservation = rezerwacja > 0 ? row.Reservation == 0 ? 0 : row.Reservation - row.Qty : row.Reservation;
                                CurrentState = row.CurrentQty - reservation;
                                if (CurrentState < 0)
                                    CurrentState = 0;
                                if (CurrentState == 0 || CurrentState < row.Qty)
                                    if (result.Complete) result.Complete = false;

                                if (CurrentState < row.Qty)
                                {
                                    var r = Math.Abs(CurrentState - row.Qty);
                                    result.WarehouseReceipt.Add(new DropShippingOrder()
                                    {
                                        Item = row.Item,
                                        Qty = r,
                                        OrderNumber = receiptOne2One ? orderNumber : string.Empty,
                                        Warehouse = receiptWarehouse,
                                        OrderWarehouse = orderWareHouse,
                                        SKU = !string.IsNullOrEmpty(row.SKU) ? row.SKU : string.Empty
                                    });
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception)
            {
                // Any failure reports the order as incomplete with no receipts, so callers cannot
                // tell an error from a real shortage.
                result = new CompleteOrder() { Complete = false, WarehouseReceipt = new List<DropShippingOrder>() };
            }

            return result;
        }


        /// <summary>
        /// MakeOrder uses the result both as the key for the rate lookup in GetKursy and as the
        /// rate date sent to approval for non-PLN orders. The result always falls on a Monday to
        /// Friday.
        /// </summary>
        public static int GetDataKursu(DateTime dataWystawienia)
        {
            // Returns the day number of the exchange-rate date that comes before the issue date.
            // Monday goes back 3 days to Friday, Sunday goes back 2 days to Friday, and every
            // other day goes back 1 day.
            var data = Convert.ToInt32(Math.Floor(dataWystawienia.ToOADate())) + 36161;
            switch (dataWystawienia.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    data = data - 3;
                    break;

                case DayOfWeek.Tuesday:
                    data = data - 1;
                    break;

                case DayOfWeek.Wednesday:
                    data = data - 1;
                    break;

                case DayOfWeek.Thursday:
                    data = data - 1;
                    break;

                case DayOfWeek.Friday:
                    data = data - 1;
                    break;

                case DayOfWeek.Saturday:
                    data = data - 1;
                    break;

                case DayOfWeek.Sunday:
                    data = data - 2;
                    break;
            }
            return data;
        }

        /// <summary>
        /// Creates or updates one order with its lines, approves it and runs the follow-up writes.
        /// Every early return leaves the writes made so far in sqlTrans for the caller to commit or
        /// roll back.
        /// </summary>
        private bool MakeOrder(Dane dane, Adres adrDostawy)
        {
            // A fixed value passed as the third argument of every approval overload.
            int odbiorcaId = 2;
            ErrMsg = string.Empty;
            var result = true;
            try
            {
                // True when numbering is shared across warehouses. WczytajDaneNumeracji then asks
                // for warehouse 0, and the approval receives 2 instead of 1 in the numbering-scope
                // argument.
                var groupNumber = !dane.Ustawienia.NumeracjaNaMagazyn;
                int idDziedziny = dane.FirmaId;
                // Stays '<auto>' for new orders. An update replaces it with the existing number,
                // which also switches the approval's numbering-mode byte from 1 to 2.
                string numerDoc = "<auto>";

                using (WaproDataContext w2sContext = new WaproDataContext(sqlConn))
                {
                    w2sContext.Transaction = sqlTrans;
                    w2sContext.CommandTimeout = 500;

                    // Shipment-number mode: the order itself is not touched. Only sales documents
                    // of type 's' linked to orders with this customer number are updated, and only
                    // where the extra field is still empty.
                    if (dane.OrdersOnlyUpdatePackage)
                    {
                        // Finds which custom field of commercial documents carries the label "Nr
                        // listu". An empty result means none is defined.
                        var fld = erp_api.wapro.sys.CheckCustomerField("Nr listu", "Dokument_handlowy", (SqlConnection)Conn, (SqlTransaction)Trans);
                        if (!string.IsNullOrEmpty(fld) && !string.IsNullOrEmpty(dane.NrPelnyOryg))
                        {
                            // Built before the empty-number check and used only when
                            // NumerPrzesylki is non-empty.
                            var sql = SetField(fld, dane.Ustawienia.NumerPrzesylki);
                            if (!string.IsNullOrEmpty(dane.Ustawienia.NumerPrzesylki))
                            {
                                // The subquery goes from the order to the order link table, then
                                // to warehouse lines and their sales documents of type 's',
                                // grouped to one id per document. @p0 is the customer order
                                // number, not an internal id.
                                var query = string.Format("Update [dbo].[DOKUMENT_HANDLOWY] set {0} where ID_DOKUMENTU_HANDLOWEGO in " +
                                    " (Select h.ID_DOKUMENTU_HANDLOWEGO from dbo.ZAMOWIENIE z   " +
                                    " Inner JOIN [dbo].[TABELA_POWIAZAN_ZAMOWIEN] tp on (tp.[ID_ZAMOWIENIA] = z.[ID_ZAMOWIENIA]) " +
                                    " Inner JOIN [dbo].[POZYCJA_DOKUMENTU_MAGAZYNOWEGO] pdm on (pdm.ID_POZ_DOK_MAG = tp.ID_POZ_DOK_MAG) " +
                                    " Inner JOIN [dbo].[DOKUMENT_HANDLOWY] h on (h.ID_DOKUMENTU_HANDLOWEGO = pdm.ID_DOK_HANDLOWEGO and h.TYP_DOKUMENTU = 's') " +
                                    " Where z.NR_ZAMOWIENIA_KLIENTA = @p0 " +
                                    " group by h.ID_DOKUMENTU_HANDLOWEGO) and {1}", sql, CheckField(fld));
                                // The CheckField condition makes the update skip documents whose
                                // field is already filled, so zero rows can mean "already set" as
                                // well as "not found".
                                var r = w2sContext.ExecuteCommand(query, dane.NrPelnyOryg);
                                if (r > 0)
                                {
                                    result = true;
                                    ErrMsg = "OK";
                                }
                                else
                                {
                                    result = false;
                                    ErrMsg = string.Format("Nie znaleziono dokumentu z numerem *{0}* w bazie danych WFMAG. Ewentualnie dokument ma już uzupełnione pole dodatkowe.", dane.NrPelnyOryg);
                                }
                            }
                            else
                            {
                                result = false;
                                ErrMsg = "Numer przesyki jest pusty, dokument nie został zaktualizowany.";
                            }
                        }
                        else
                        {
                            result = false;
                            if (string.IsNullOrEmpty(dane.NrPelnyOryg))
                                ErrMsg = "Pole numer zamówienia klienta nie może być puste nie może być puste.";
                            else
                                ErrMsg = "Nie znaleziono pola *Nr Listu* w bazie danych WFMAG. Proszę pamiętać, że to opcja dedykowana.";
                        }
                        // Returns before any order work, leaving dane.Id and dane.Kompletacja as
                        // they came in.
                        return result;
                    }

                    // Passed as the pricing mode both to a new header and to an update.
                    var rabat = dane.UstawieniaLinia.CzyBrutto ? "Brutto" : "Netto";
                    // Issue date and completion date use the same day-number conversion. The
                    // completion date is recomputed only when it differs from the issue date.
                    var dataWystawienia = Convert.ToInt32(Math.Floor(dane.DataWyst.ToOADate())) + 36161;
                    var dataRealizacji = Convert.ToInt32(Math.Floor(dane.DataWyst.ToOADate())) + 36161;
                    if (dane.DataWyst != dane.TerminRealizacji)
                        dataRealizacji = Convert.ToInt32(Math.Floor(dane.TerminRealizacji.ToOADate())) + 36161;

                    // GetKursy reads the average rate for that day over a separate connection and
                    // returns null when none is stored. Each approval call below then falls back
                    // to 1.0.
                    int idDatyKursu = GetDataKursu(dane.DataWyst);
                    var wartoscKursu = GetKursy(sqlConn.ConnectionString, dane.Waluta, idDatyKursu);
                    int idAktualizacjaZam = 0;
                    // The database version chooses both the header insert in DodajDokument and the
                    // approval overload below.
                    decimal dbWersja = erp_api.wapro.sys.ZnajdzWersje(sqlConn, sqlTrans);
                    // For a new order, an existing document with the same customer order number in
                    // the same company and warehouse blocks the import. A non-zero id here can
                    // never equal dane.Id, which is 0.
                    if (dane.Id == 0 && !dane.NoCheckOryginal)
                    {
                        idAktualizacjaZam = SprawdzDokument(w2sContext, dane.NrPelnyOryg, idDziedziny, dane.Magazyn);
                        if (idAktualizacjaZam != dane.Id)
                        {
                            ErrMsg = string.Format("Zamówienie o numerze *{0}* istnieje już w bazie WAPRO.", dane.NrPelnyOryg);
                            EventID = (int)EventIdEnum.NumerZamowieniaIstnieje;
                            return false;
                        }
                    }
                    else
                    {
                        // For an existing order this returns its own id, otherwise 0. An id of 0
                        // with NoCheckOryginal also lands here and normally gives 0, so a new
                        // header is created below.
                        idAktualizacjaZam = SprawdzDokument(w2sContext, dane.Id);
                    }

                    // An existing order is updated only when updates are enabled, the order is not
                    // closed ("z"), and no advance invoice has been issued against it. Its current
                    // number is then kept instead of "<auto>".
                    if (dane.CzyAktualizowac && idAktualizacjaZam > 0)
                    {
                        // SprawdzStatusZam returns 'Z' both for a closed order and for a status
                        // listed in StatusAktualizacjiProgram. Lower-casing makes the test
                        // case-insensitive.
                        if (SprawdzStatusZam(w2sContext, dane.Id, dane.StatusAktualizacjiProgram).ToLower() == "z")
                        {
                            ErrMsg = "Aktualizacja dokumentu: Status dokumentu nie pozwala na aktualizację.";
                            EventID = (int)EventIdEnum.ZamowienieAktualizacjaNieMozliwa;
                            return false;
                        }
                        if (CzyJestZaliczkowa(w2sContext, dane.Id))
                        {
                            ErrMsg = "Aktualizacja dokumentu nie jest możliwa, wystawiono fakturę zaliczkową.";
                            EventID = (int)EventIdEnum.ZamowienieAktualizacjaNieMozliwa;
                            return false;
                        }

                        // Updates header fields only. DodajLinieZamowienia later deletes and
                        // re-inserts the lines.
                        if (!ZmienDokument(w2sContext, dane.Id, idDziedziny, dane, dataWystawienia, rabat))
                        {
                            ErrMsg = "Błąd podczas aktualizacji dokumentu.";
                            EventID = (int)EventIdEnum.ZamowienieBladAktualizacji;
                            return false;
                        }
                        numerDoc = NumerDokumentuHandlowego(w2sContext, dane.Id);
                    }
                    else if (!dane.CzyAktualizowac && idAktualizacjaZam > 0)
                    {
                        ErrMsg = string.Format("Zamówienie o numerze *{0}* istnieje i nie można go aktualizować, nie zaznaczono opcji umożliwiającej aktualizację.", dane.NrPelnyOryg);
                        EventID = (int)EventIdEnum.NumerZamowieniaIstniejeBladAktualizacji;
                        return false;
                    }
                    else
                        idAktualizacjaZam = DodajDokument(w2sContext, idDziedziny, dane, dataWystawienia, rabat, dbWersja);


                    // dane.Id now holds the created or updated order id. Line insertion, the later
                    // status changes and the caller all rely on it.
                    dane.Id = idAktualizacjaZam;
                    // Deletes and re-inserts every line of the order. The delivery country drives
                    // the VAT map lookup and the Polish VAT rules for each line.
                    var addLines = DodajLinieZamowienia(w2sContext, adrDostawy.Kraj, idAktualizacjaZam, dane, dane.UstawieniaLinia.CzyBrutto, dataWystawienia);

                    if (addLines)
                    {
                        // Zmiana na Forma dostawy i Miejsce na Adres dostawy - Do Modułu Waproo (dostawy)
                        decimal formaDostawy = 0;
                        // SprawdzFormeDostawy returns the id of the delivery form with this text;
                        // zero or less means none was found.
                        if (!string.IsNullOrWhiteSpace(dane.Ustawienia.DostawaTekst))
                        {
                            formaDostawy = erp_api.wapro.sys.SprawdzFormeDostawy(dane.Ustawienia.DostawaTekst, sqlConn, sqlTrans);
                            // An unknown delivery name is created as a new delivery form, cut to
                            // 50 characters.
                            if (formaDostawy <= 0)
                            {
                                var nowaFormaDostawy = new erp_api.wapro.dokumenty.formaDostawy(sqlConn, sqlTrans);
                                nowaFormaDostawy.IdFirmy = idDziedziny;
                                if (dane.Ustawienia.DostawaTekst.Length > 50)
                                    nowaFormaDostawy.Nazwa = dane.Ustawienia.DostawaTekst.Substring(0, 50);
                                else
                                    nowaFormaDostawy.Nazwa = dane.Ustawienia.DostawaTekst;

                                if (nowaFormaDostawy.WybierzAkcje(dbWersja, TrybPracy.Dodaj))
                                {
                                    formaDostawy = nowaFormaDostawy.IdFormyDostawy;
                                }
                                else
                                {
                                    // result stays true, because a failed delivery-form insert
                                    // only records a message. formaDostawy stays 0, so the
                                    // delivery record below is skipped.
                                    result = true;
                                    ErrMsg = "Błąd podczas dodawania formy dostawy";
                                }
                            }
                        }

                        // A delivery record is attached only when a delivery address, an order id
                        // and a delivery form all exist.
                        if (adrDostawy.MiejsceDostawyId > 0 && idAktualizacjaZam > 0 && formaDostawy > 0)
                        {
                            // Links the order to its delivery address and delivery form, with a
                            // warehouse document id of 0.
                            var dodanoDostawe = new erp_api.wapro.dokumenty.zamowienia.dostawa(sqlConn, sqlTrans);
                            dodanoDostawe.IdZamowienia = idAktualizacjaZam;
                            dodanoDostawe.IdDokMagazynowego = 0;
                            dodanoDostawe.IdFormyDostawy = formaDostawy;
                            dodanoDostawe.IdMiejscaDostawy = adrDostawy.MiejsceDostawyId;

                            // Unlike a failed form insert, a failed delivery record sets result
                            // false. Processing still continues through approval and the later
                            // steps.
                            if (!dodanoDostawe.WybierzAkcje(dbWersja, TrybPracy.Dodaj))
                            {
                                result = false;
                                ErrMsg = "Błąd podczas dodawania dostawy";
                            }
                        }
                        // Dodano formatt Numeracji
                        var daneNumeracji = WczytajDaneNumeracji(w2sContext, idDziedziny,
                            dane.Magazyn, groupNumber);

                        // Ustawiam jako operator przesyłek ten sam co dostawa
                        decimal? operatorPrzesylki = null;
                        // Any error while finding or creating the carrier returns false before
                        // approval, with the exception text in ErrMsg.
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(dane.Ustawienia.DostawaTekst))
                            {
                                var DeliveryName = dane.Ustawienia.DostawaTekst;
                                if (dane.Ustawienia.DostawaTekst.Length > 50)
                                {
                                    DeliveryName = dane.Ustawienia.DostawaTekst.Substring(0, 50);
                                }

                                // The carrier name is cut to the same 50 characters as the
                                // delivery form, so both lookups match on the same text.
                                var carrier =
                                    w2sContext.MAG_OPERATOR_PRZESYLKIs.FirstOrDefault(a => a.NAZWA == DeliveryName);
                                if (carrier != null)
                                {
                                    operatorPrzesylki = carrier.ID_OPERATORA_PRZESYLKI;
                                }
                                else
                                {
                                    // A missing carrier is inserted right away so its generated id
                                    // can be passed to the approval call.
                                    var operatorPrzesyłki = (new MAG_OPERATOR_PRZESYLKI()
                                    {
                                        ID_OPERATORA_AUKCJE = 0,

                                        NAZWA = DeliveryName,
                                        URL_SLEDZENIE = null,
                                    });

                                    // InsertOnSubmit followed by SubmitChanges writes the row now,
                                    // inside sqlTrans, and the new id is then read from the
                                    // entity.
                                    w2sContext.MAG_OPERATOR_PRZESYLKIs.InsertOnSubmit(operatorPrzesyłki);
                                    w2sContext.SubmitChanges();

                                    operatorPrzesylki = operatorPrzesyłki.ID_OPERATORA_PRZESYLKI;
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            ErrMsg = string.Format("Bład przy tworzeniu operatora przesyłek. Opis: {0}", ex.Message);
                            return false;
                        }


                        // Approval goes through the procedure overload that matches the database
                        // version. Older versions accept fewer arguments; shipment number and
                        // carrier are passed only from 248.511 onward.
                        if (dbWersja < new decimal(19))
                            w2sContext.RM_ZatwierdzZamowienieOld7v(idAktualizacjaZam, dane.OdbiorcaId, odbiorcaId, numerDoc,
                                daneNumeracji.format.Trim(), daneNumeracji.okresNumeracji, (byte)(numerDoc == "<auto>" ? 1 : 2), (byte)(groupNumber ? 2 : 1),
                                0, dane.FirmaId, dane.Magazyn, dataWystawienia, dataRealizacji, 0, 2, dane.ReserviationType > 0 ? (byte)1 : (byte)0, dane.NrPelnyOryg, 1,
                                dane.PersonelId, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? 1 : wartoscKursu ?? 1.0M, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? 0 : idDatyKursu,
                                dane.Waluta == "PLN" || dane.Waluta == string.Empty ? string.Empty : dane.Waluta, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? (byte)0 : (byte)1,
                                1, 0, 0, 0, dane.Uwaga, 0, null);

                        else if (dbWersja < new decimal(2283, 0, 0, false, 2))
                            w2sContext.RM_ZatwierdzZamowienieOld(idAktualizacjaZam, dane.OdbiorcaId, odbiorcaId, numerDoc,
                                daneNumeracji.format.Trim(), daneNumeracji.okresNumeracji, (byte)(numerDoc == "<auto>" ? 1 : 2), (byte)(groupNumber ? 2 : 1),
                                0, dane.FirmaId, dane.Magazyn, dataWystawienia, dataRealizacji, 0, 2, dane.ReserviationType > 0 ? (byte)1 : (byte)0, dane.NrPelnyOryg, 1,
                                dane.PersonelId, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? 1 : wartoscKursu ?? 1.0M, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? 0 : idDatyKursu,
                                dane.Waluta == "PLN" || dane.Waluta == string.Empty ? string.Empty : dane.Waluta, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? (byte)0 : (byte)1,
                                1, 0, 0, 0, dane.Uwaga, 0, null,
                                null, null, dane.Ustawienia.PlatnosciTekst, null);
                        else if (dbWersja < new decimal(248511, 0, 0, false, 4))
                        {
                            // From this overload on, FakturaCzyParagon is sent as 1 when true, 2
                            // when false and 3 when it has no value. It is followed by the
                            // shipment number and the carrier id found above.
                            w2sContext.RM_ZatwierdzZamowienieOld2_Server(idAktualizacjaZam, dane.OdbiorcaId, odbiorcaId, numerDoc,
                                daneNumeracji.format.Trim(), daneNumeracji.okresNumeracji, (byte)(numerDoc == "<auto>" ? 1 : 2), (byte)(groupNumber ? 2 : 1),
                                0, dane.FirmaId, dane.Magazyn, dataWystawienia, dataRealizacji, 0, 2, dane.ReserviationType > 0 ? (byte)1 : (byte)0, dane.NrPelnyOryg, 1,
                                dane.PersonelId, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? 1 : wartoscKursu ?? 1.0M, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? 0 : idDatyKursu,
                                dane.Waluta == "PLN" || dane.Waluta == string.Empty ? string.Empty : dane.Waluta, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? (byte)0 : (byte)1,
                                1, 0, 0, 0, dane.Uwaga, null,
                                null, null, dane.Ustawienia.PlatnosciTekst, null, dane.Ustawienia.FakturaCzyParagon.HasValue ? dane.Ustawienia.FakturaCzyParagon.Value ? (byte)1 : (byte)2 : (byte)3, dane.Ustawienia.NumerPrzesylki, operatorPrzesylki);
                        }
                        else
                        {
                            // Receives the procedure's error text through ref; it stays empty on
                            // success.
                            var id = string.Empty;
                            var x = new decimal();
                            // The reservation flag is 1 whenever ReserviationType is positive. As
                            // in the older overloads, the numbering-mode byte is 1 for '<auto>'
                            // and 2 for a kept number.
                            w2sContext.RM_ZatwierdzZamowienie_Server(idAktualizacjaZam, dane.OdbiorcaId, odbiorcaId, numerDoc,
                                daneNumeracji.format.Trim(), daneNumeracji.okresNumeracji, (byte)(numerDoc == "<auto>" ? 1 : 2), (byte)(groupNumber ? 2 : 1),
                                0, dane.FirmaId, dane.Magazyn, dataWystawienia, dataRealizacji, 0, 2, dane.ReserviationType > 0 ? (byte)1 : (byte)0, dane.NrPelnyOryg, 1,
                                dane.PersonelId, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? 1 : wartoscKursu ?? 1.0M, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? 0 : idDatyKursu,
                                dane.Waluta == "PLN" || dane.Waluta == string.Empty ? string.Empty : dane.Waluta, dane.Waluta == "PLN" || dane.Waluta == string.Empty ? (byte)0 : (byte)1,
                                1, 0, 0, 0, dane.Uwaga, null, null, null,
                                dane.Ustawienia.PlatnosciTekst, null, dane.Ustawienia.FakturaCzyParagon.HasValue ? dane.Ustawienia.FakturaCzyParagon.Value ? (byte)1 : (byte)2 : (byte)3, dane.Ustawienia.NumerPrzesylki, operatorPrzesylki, ref id, x);
                            // The newest procedure reports errors through this output text. A
                            // non-empty value aborts the import with that text as the message.
                            if (!string.IsNullOrEmpty(id))
                            {
                                ErrMsg = id;
                                return false;
                            }
                        }

                        // Flushes pending context changes after approval so the follow-up updates
                        // below see the approved order.
                        w2sContext.SubmitChanges();

                        // A failed barcode write returns false with ZmienKodKreskowy's message,
                        // and the approved order stays in the transaction.
                        if (dane.CzyKodKreskowy && !string.IsNullOrEmpty(dane.KodKreskowyZamowienie))
                        {
                            var resultChK = ZmienKodKreskowy(w2sContext, idAktualizacjaZam, dane.KodKreskowyZamowienie);
                            if (!resultChK)
                                return false;
                        }

                        // Each value is written only when its field name resolves to an order
                        // column and the value is non-empty. Unknown field names are skipped
                        // without an error.
                        if (dane.PolaWlasne != null && dane.PolaWlasne.Count > 0)
                        {
                            foreach (var uwaga in dane.PolaWlasne)
                            {
                                var pole = erp_api.wapro.sys.CheckCustomerField(uwaga.Pole, "Zamowienie", (SqlConnection)Conn, (SqlTransaction)Trans);
                                if (!string.IsNullOrEmpty(pole) && !string.IsNullOrEmpty(uwaga.Wartosc))
                                {
                                    var resultUwagi = ZmienPoleWlasne(w2sContext, idAktualizacjaZam, pole, uwaga.Wartosc);
                                    if (!resultUwagi)
                                    {
                                        ErrMsg = string.Format("Błąd dodawaniu pola własnego *{0}* o wartości *{1}*", pole, uwaga.Wartosc);
                                        return false;
                                    }
                                }
                            }
                        }
                        // When KompletacjaZawsze is on but reservations are off, the list stays
                        // empty. KompletacjaZamowienia then runs its order query with the
                        // warehouse id as the parameter.
                        var towary = new List<CheckTowar>();
                        // When reservations are on and completeness is always checked, the stored
                        // order lines feed the stock check as an explicit item list.
                        if (dane.ReserviationType > 0 && dane.KompletacjaZawsze)
                            towary = w2sContext.ExecuteQuery<CheckTowar>("Select CAST(ID_ARTYKULU as int) as Towar, Cast(ZAMOWIONO as decimal(15,2))  as Qty from POZYCJA_ZAMOWIENIA Where ID_ZAMOWIENIA=@p0", idAktualizacjaZam).ToList();

                        // Called without ConnStr, so the check reads through the shared
                        // transaction and sees the lines inserted above.
                        var completeOrder = KompletacjaZamowienia(idAktualizacjaZam, dane.ReserviationType, dane.KompletacjaZawsze, dane.PZOne2One, dane.PZWarehouse, dane.NrPelnyOryg, dane.Magazyn, towary, (SqlConnection)Conn, (SqlTransaction)Trans);
                        dane.Kompletacja = completeOrder.Complete;


                        // The web-order columns are written only when the installation has them.
                        // One specific dane.Source value also sets ZAMOWIENIE_INTERNETOWE to 2 and
                        // stores dane.GUID as the id; every other source stores SklepId.
                        if (CheckColumn(w2sContext, "ZAMOWIENIE_INTERNETOWE_ID", "ZAMOWIENIE"))
                        {
                            if (dane.Source == "Allegro z calbetro.pl")

                                w2sContext.ExecuteCommand("Update ZAMOWIENIE Set ZAMOWIENIE_INTERNETOWE = @p2, ZAMOWIENIE_INTERNETOWE_ID=@p0 Where ID_ZAMOWIENIA=@p1 ", dane.GUID, idAktualizacjaZam, 2);
                            else
                                w2sContext.ExecuteCommand("Update ZAMOWIENIE Set ZAMOWIENIE_INTERNETOWE_ID=@p0 Where ID_ZAMOWIENIA=@p1 ", dane.SklepId, idAktualizacjaZam);
                        }

                        // A complete order gets the first configured status. Otherwise the receipt
                        // lines are tagged with the shop and order number, handed back through
                        // dane.PZ, and the second status is set.
                        if (dane.Kompletacja)
                        {
                            if (!string.IsNullOrEmpty(dane.StatusERP))
                                erp_api.wapro.dokumenty.zamowienia.dokument.ZmienStatus(true, dane.StatusERP, idAktualizacjaZam, sqlConn, sqlTrans);
                        }
                        else
                        {
                            completeOrder.WarehouseReceipt.ForEach(a =>
                            {
                                a.ShopId = dane.SklepId;
                                a.OrderNumber = dane.NrPelnyOryg;
                            });
                            dane.PZ = completeOrder.WarehouseReceipt;
                            if (!string.IsNullOrEmpty(dane.StatusERP2))
                                erp_api.wapro.dokumenty.zamowienia.dokument.ZmienStatus(true, dane.StatusERP2, idAktualizacjaZam, sqlConn, sqlTrans);
                        }

                        // The shop's payment form takes precedence over the default one. On
                        // success, NrPelnyOryg is overwritten with the order number from the
                        // database.
                        if (SetFormaPlatnosci(w2sContext, idAktualizacjaZam, dane.Ustawienia.FormaPlatnosciSklep > 0 ? dane.Ustawienia.FormaPlatnosciSklep : dane.Ustawienia.FormaPlatnosci))
                        {
                            // From this point on, dane.NrPelnyOryg no longer holds the customer
                            // order number.
                            dane.NrPelnyOryg = getNumerZamowienia(w2sContext, idAktualizacjaZam);
                        }
                        else
                        {
                            // A failed payment-form write fails the import but leaves
                            // dane.NrPelnyOryg holding the customer order number.
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }


                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from the numbering lookup, returns false with only
                // the exception text and no EventID.
                ErrMsg = ex.Message;
                result = false;
            }

            return result;
        }


        /// <summary>
        /// Returns the order's NUMER, or null when no order has this id.
        /// </summary>
        private string getNumerZamowienia(WaproDataContext WfMagContext, int id)
        {
            return WfMagContext.ZAMOWIENIEs.Where(zam => zam.ID_ZAMOWIENIA == id)
                      .Select(zam => zam.NUMER)
                      .FirstOrDefault();
        }

        /// <summary>
        /// Inserts the order header for company, customer, warehouse, issue date and user, and
        /// returns its id. Lines and numbering are added later by MakeOrder.
        /// </summary>
        private int DodajDokument(WaproDataContext WfMagContext, int firmaId, Dane dane, int dataWystawienia,
            string obliczWedlugCen, decimal dbWersja)
        {
            // Versions from 248.511 on return the new id through the output parameter.
            if (dbWersja < new decimal(248511, 0, 0, false, 4))
            {
                WfMagContext.RM_DodajZamowienie(firmaId,
                    dane.OdbiorcaId, dane.Magazyn, 1, dataWystawienia,
                    dane.Ustawienia.DaneW2S.UzytkownikId, 0, obliczWedlugCen
                );
                WfMagContext.SubmitChanges();
                // Older versions return no id, so the highest order id is taken as the new one.
                // This relies on nothing else inserting an order in between.
                return WfMagContext.ZAMOWIENIEs.OrderByDescending(zam => zam.ID_ZAMOWIENIA).Select(zam => Convert.ToInt32(zam.ID_ZAMOWIENIA)).First();
            }

            // Filled by the procedure through ref. If it comes back null, .Value throws and
            // MakeOrder's catch reports the message.
            decimal? id = 0;
            WfMagContext.RM_DodajZamowienie_Server(firmaId,
                dane.OdbiorcaId, dane.Magazyn, 1, dataWystawienia,
                dane.Ustawienia.DaneW2S.UzytkownikId, 0, obliczWedlugCen, 1, ref id, 1);

            return (int)id.Value;
        }

        #region [ Pole własne ]
        private bool ZmienPoleWlasne(WaproDataContext db, int idDokumentu, string pole, string wartosc)
        {
            var result = false;
            try
            {
                // The column name is formatted into the statement; only names returned by
                // CheckCustomerField are passed here.
                db.ExecuteCommand(string.Format("Update dbo.Zamowienie set {0}=@p0 Where ID_ZAMOWIENIA=@p1", pole), wartosc, idDokumentu);
                result = true;
            }
            catch (Exception ex)
            {
                // MakeOrder replaces this text with its own message naming the field and value.
                ErrMsg = "Błąd przy dodawaniu kodu kreskowego do zamówienia. Opis: " + ex.Message;
                result = false;
            }
            return result;
        }
        #endregion
        #region [ Kod kreskowy ]
        /// <summary>
        /// Sets Kod_Kreskowy on one order. A true result only means the UPDATE ran without an
        /// exception, even when no row matched.
        /// </summary>
        private bool ZmienKodKreskowy(WaproDataContext db, int idDokumentu, string kodKreskowy)
        {
            var result = false;
            try
            {
                db.ExecuteCommand("Update dbo.Zamowienie set Kod_Kreskowy=@p0 Where ID_ZAMOWIENIA=@p1", kodKreskowy, idDokumentu);
                result = true;
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd przy dodawaniu kodu kreskowego do zamówienia. Opis: " + ex.Message;
                result = false;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Reads the active order statuses (type 'Z') with their automatic flag. On error it
        /// returns an empty list and sets ErrMsg, which SprawdzStatusZam does not check.
        /// </summary>
        private List<Status> GetStatus(WaproDataContext db)
        {
            var result = new List<Status>();
            try
            {
                result = db.ExecuteQuery<Status>("SELECT KOD_STATUSU as KOD,  cast(Automatyczny as int) as Automatyczny FROM MAG_SLOWNIK_STATUSOW_DOKUMENTOW Where TYP_DOKUMENTU = 'Z' AND AKTYWNY = 1", 1).ToList();
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd przy pobieraniu statusów. Opis: " + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Row shape for GetStatus; Automatyczny is 1 for an automatic status and 0 for a manual
        /// one.
        /// </summary>
        private class Status
        {
            public string KOD { get; set; }

            public int Automatyczny { get; set; }
        }

        /// <summary>
        /// Overwrites customer, warehouse, date, user and pricing mode on an existing order. Single
        /// throws when the id is missing or not unique, and the catch turns that into false.
        /// </summary>
        public bool ZmienDokument(WaproDataContext WfMagContext, int idDokumentu, int firmaId, Dane dane,
            int dataWystawienia, string obliczWedlugCen)
        {
            var result = true;
            try
            {
                var zam = WfMagContext.ZAMOWIENIEs.Single(zamowienie => zamowienie.ID_ZAMOWIENIA == idDokumentu);
                zam.ID_KONTRAHENTA = dane.OdbiorcaId;
                zam.ID_MAGAZYNU = dane.Magazyn;
                zam.DATA = dataWystawienia;
                zam.ID_UZYTKOWNIKA = dane.Ustawienia.DaneW2S.UzytkownikId;
                zam.OBLICZANIE_WG_CEN = obliczWedlugCen;
                WfMagContext.SubmitChanges();
            }
            catch
            {
                result = false;
            }
            return result;
        }



        /// <summary>
        /// Returns the stored order number, or '&lt;auto&gt;' when the order is missing or the
        /// query fails, so approval then numbers the order automatically.
        /// </summary>
        public string NumerDokumentuHandlowego(WaproDataContext WfMagContext, int idDokumentu)
        {
            var result = "<auto>";
            try
            {
                var zam = WfMagContext.ZAMOWIENIEs.FirstOrDefault(zamowienie => zamowienie.ID_ZAMOWIENIA == idDokumentu);
                if (zam != null)
                    result = zam.NUMER;
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Both checks run independently; when both apply, the advance-invoice text is what stays
        /// in ErrMsg. An exception returns false, which means the order may be updated.
        /// </summary>
        public bool IsCompleted(int ID, string Numer)
        {
            var result = false;
            try
            {
                using (WaproDataContext w2sContext = new WaproDataContext(sqlConn))
                {
                    w2sContext.Transaction = sqlTrans;
                    w2sContext.CommandTimeout = 500;
                    // Returns true when the order must not be updated: it is closed, or an advance
                    // invoice exists. Both checks set ErrMsg and EventID.
                    if (SprawdzStatusZam(w2sContext, ID, new List<string>()).ToLower() == "z")
                    {
                        ErrMsg = "Aktualizacja dokumentu: Status dokumentu nie pozwala na aktualizację. Numer: " + Numer;
                        EventID = (int)EventIdEnum.ZamowienieAktualizacjaNieMozliwa;
                        result = true;
                    }
                    if (CzyJestZaliczkowa(w2sContext, ID))
                    {
                        ErrMsg = "Aktualizacja dokumentu nie jest możliwa, wystawiono fakturę zaliczkową.";
                        EventID = (int)EventIdEnum.ZamowienieAktualizacjaNieMozliwa;
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
            }
            return result;
        }

        private bool CzyJestZaliczkowa(WaproDataContext WfMagContext, int nrZam)
        {
            // Counts warehouse lines that point back to this order's lines as advance-invoice
            // positions on a commercial document.
            var rezultat = WfMagContext.ExecuteQuery<int>("Select count(1) from POZYCJA_ZAMOWIENIA POZ INNER JOIN POZYCJA_DOKUMENTU_MAGAZYNOWEGO m on (m.ID_POZ_ZAM_ZAL=poz.ID_POZYCJI_ZAMOWIENIA) INNER JOIN dokument_handlowy dh on (dh.ID_DOKUMENTU_HANDLOWEGO=m.ID_DOK_HANDLOWEGO) Where POz.ID_ZAMOWIENIA=@p0", nrZam).ToList().FirstOrDefault();
            // Any non-zero count means at least one such link exists.
            return rezultat != 0;
        }

        /// <summary>
        /// Dodana metoda sprawdza czy istnieje takie zamówienie w bazie WF-MAG i jesli dla nich ustawiono blokadę zamawienia
        /// </summary>
        /// <param name="WfMagContext"></param>
        /// <param name="nrZam"></param>
        /// <returns></returns>
        private string SprawdzStatusZam(WaproDataContext WfMagContext, int nrZam, List<string> noUpdated)
        {
            try
            {
                // Statuses listed in noUpdated also block an update. An automatic status is
                // checked against STAN_REALIZ when STATUS_ZAM is empty; a manual status is checked
                // against STATUS_ZAM.
                List<Status> StatusesOrder = GetStatus(WfMagContext);
                var zamowienie = WfMagContext.ZAMOWIENIEs.FirstOrDefault(zam => nrZam == zam.ID_ZAMOWIENIA);
                if (zamowienie != null)
                {
                    // A closed order returns 'Z' before the status list is consulted.
                    if (zamowienie.STAN_REALIZ == "Z")
                    {
                        return "Z";
                    }
                    else
                    {
                        if (noUpdated.Count > 0)
                        {
                            foreach (var s in noUpdated)
                            {
                                // A code missing from the active status list gives null here, and
                                // the exception is caught below as an empty result.
                                var status = StatusesOrder.Where(a => a.KOD == s).FirstOrDefault();
                                // For example, with noUpdated ['W'] and W automatic, an order
                                // whose STAN_REALIZ is 'W' and whose STATUS_ZAM is empty returns
                                // 'Z'.
                                if (status.Automatyczny == 1 && s == zamowienie.STAN_REALIZ && string.IsNullOrEmpty(zamowienie.STATUS_ZAM))
                                    return "Z";

                                if (status.Automatyczny == 0 && s == zamowienie.STATUS_ZAM)
                                    return "Z";
                            }
                            // No listed status matched, so the order's own realisation state is
                            // returned.
                            return zamowienie.STAN_REALIZ;
                        }
                        else
                            return zamowienie.STAN_REALIZ;
                    }
                }
                // An empty string means "not found or error"; callers only compare the result with
                // "z".
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Metoda sprawdza czy nie ma już takiego przekazanego dokumentu do bazy WF-MAG
        /// Jeśli jest zwracamy id takiego dokumentu
        /// </summary>
        /// <param name="WfMagContext"></param>
        /// <param name="Dokument"></param>
        /// <returns></returns>
        private int SprawdzDokument(WaproDataContext WfMagContext, decimal dokument)
        {
            int result = 0;
            try
            {
                // Returns the id itself when an order with that id exists, otherwise the default
                // 0. The int argument from MakeOrder converts to decimal implicitly.
                var dokumenty = WfMagContext.ZAMOWIENIEs.Where(x => x.ID_ZAMOWIENIA == dokument).Select(x => x.ID_ZAMOWIENIA).FirstOrDefault();
                result = (int)dokumenty;
            }
            catch (Exception)
            {
                return 0;
            }

            return result;
        }

        /// <summary>
        /// Finds an order by customer order number, company and warehouse, or 0 when none exists.
        /// The query has no ordering, so with several matches any of their ids may come back.
        /// </summary>
        private int SprawdzDokument(WaproDataContext WfMagContext, string numerZamowienia, int idFirmy, int idMagazynu)
        {
            try
            {
                var dokument = WfMagContext.ZAMOWIENIEs.Where(x => x.NR_ZAMOWIENIA_KLIENTA == numerZamowienia && x.ID_FIRMY == idFirmy && x.ID_MAGAZYNU == idMagazynu).Select(x => x.ID_ZAMOWIENIA).FirstOrDefault();
                return (int)dokument;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Metoda pobiera informacje o numeracji jaka należy użyć podczas dodawania dokumentu
        /// Może to być numeracja niezależna czy bierze pod uwagę magazyn czy też nie bierze pod uwagę magazynu
        /// </summary>
        private struct DaneNumeracji
        {
            /// <summary>
            /// MakeOrder trims this before passing it to approval.
            /// </summary>
            public string format;
            public byte? okresNumeracji;

        }

        /// <summary>
        /// Numbering comes from the "ZO" document type. Passing warehouse 0 asks for numbering that
        /// is shared across warehouses.
        /// </summary>
        private DaneNumeracji WczytajDaneNumeracji(WaproDataContext WfMagContext, int firmaId, int idMagazynu, bool bezWzgleduMagazyn)
        {
            // First() throws when the company has no "ZO" type; MakeOrder's catch then reports the
            // message.
            var idTypu = WfMagContext.TYP_DOKUMENTU_MAGAZYNOWEGOs.Where(typ => typ.ID_FIRMY == firmaId && typ.SYGNATURA.Trim() == sygnatura).Select(typ => Convert.ToInt32(typ.ID_TYPU)).First();
            var daneNumeracji = new DaneNumeracji();
            // The automatic and independent numbering outputs are read but then discarded, because
            // MakeOrder derives those approval arguments itself.
            byte? numAuto = null;
            byte? numNiezalezny = null;
            if (bezWzgleduMagazyn)
                idMagazynu = 0;

            // The struct's fields are passed by ref, so the procedure fills format and period
            // directly in the value returned.
            WfMagContext.JL_PobierzFormatNumeracji_Server(firmaId, 2, idTypu, idMagazynu, ref daneNumeracji.format, ref daneNumeracji.okresNumeracji, ref numAuto, ref numNiezalezny);
            return daneNumeracji;
        }
        #endregion

        /// <summary>
        /// Looks up the average rate for a currency on a given rate day. It returns null when no
        /// rate is found or the query fails, so the caller's "?? 1.0M" fallback applies.
        /// </summary>
        public static decimal? GetKursy(string Conn, string symbolwaluty, int dataWystawienia)
        {
            try
            {
                // A separate context is opened from the connection string, so this lookup runs
                // outside the import transaction.
                using (dcDataContext dc = new dcDataContext(Conn))
                {
                    // @p0 is the currency symbol and @p1 the rate day number. The join keeps only
                    // rates of that exact day, so a day without a rate table gives null.
                    var k = dc.ExecuteQuery<Kursy_walut>(@"Select k.KURS_SREDNI, k.KURS_ZAKUPU, k.KURS_SPRZEDAZY, k.SYM_WALUTY, k.ID_KURSU, k.ID_DATY, k.PRZELICZNIK, d.DATA_NOT from KURSY_WALUT k INNER JOIN DATY_KURSOW d on(d.ID_DATY = k.ID_DATY and D.DATA_NOT = @p1) Where k.SYM_WALUTY = @p0", symbolwaluty, dataWystawienia).FirstOrDefault();
                    decimal? kursy = null;
                    if (k != null)
                    {
                        if (k.KURS_SREDNI.HasValue)
                            kursy = k.KURS_SREDNI.Value;
                    }
                    return kursy;
                }
            }
            catch
            {
                decimal? kursy = null;

                return kursy;
            }
        }

        /// <summary>
        /// Row shape for GetKursy; only KURS_SREDNI is read from it.
        /// </summary>
        public class Kursy_walut
        {
            public decimal? KURS_SREDNI { get; set; }
            public decimal? KURS_ZAKUPU { get; set; }
            public decimal? KURS_SPRZEDAZY { get; set; }
            public string SYM_WALUTY { get; set; }
            public decimal? ID_KURSU { get; set; }
            public decimal? ID_DATY { get; set; }
            public int? PRZELICZNIK { get; set; }
            public int? DATA_NOT { get; set; }
        }

        /// <summary>
        /// Pobiera id wartości cechy, jeśli nie ma jeszcze takiej wartości i słownika
        /// cech.
        /// </summary>
        /// <param name="w2sConnection"></param>
        /// <param name="cecha"></param>
        /// <param name="idUstawien"></param>
        /// <returns></returns>
        private int GetIdWartosciCechy(SqlConnection w2sConnection, Zestawy.Cecha cecha, int idUstawien)
        {
            int result = 0;
            // Runs proc_GetWartoscId on the connection it is given, with no transaction assigned.
            // Name and value are sent as NVarChar(50), and SqlClient cuts longer input to that
            // size.
            using (SqlCommand cmd = new SqlCommand("proc_GetWartoscId", w2sConnection))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@atrybut", SqlDbType.NVarChar, 50).Value = cecha.Nazwa;
                cmd.Parameters.Add("@wartosc", SqlDbType.NVarChar, 50).Value = cecha.Wartosc;
                cmd.Parameters.Add("@sklep", SqlDbType.Int).Value = idUstawien;
                // The output value is parsed from text, so a DBNull result turns into whatever
                // ParseString gives for an empty string.
                cmd.Parameters.Add("@zwrot", SqlDbType.BigInt).Value = null;
                cmd.Parameters["@zwrot"].Direction = ParameterDirection.Output;
                cmd.ExecuteNonQuery();
                result = bralaVik.Helpers.IntHelper.ParseString(cmd.Parameters["@zwrot"].Value.ToString());
            }
            return result;
        }

        /// <summary>
        /// Mówi za siebie czy dany symbol jest usługą przesyłki.
        /// </summary>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public bool CzyUsluga(string symbol)
        {
            bool czyUsluga = false;

            // Matching is case-sensitive, so CreateAndFillWFMagProduct lower-cases the symbol
            // first. Only the eight listed symbols return true.
            switch (symbol)
            {
                case "koszty dostawy":
                    czyUsluga = true;
                    break;

                case "koszty dostawy 5":
                    czyUsluga = true;
                    break;

                case "koszty dostawy 8":
                    czyUsluga = true;
                    break;

                case "koszty dostawy 23":
                    czyUsluga = true;
                    break;

                case "kosztydostawy":
                    czyUsluga = true;
                    break;

                case "skleppobranie":
                    czyUsluga = true;
                    break;

                case "skleponline":
                    czyUsluga = true;
                    break;

                case "rabat":
                    czyUsluga = true;
                    break;

                default:
                    czyUsluga = false;
                    break;
            }
            return czyUsluga;
        }

        /// <summary>
        /// Builds, but does not save, a new article from an order line; DodajProduktDoBazy saves it
        /// and adds its price. The gross purchase price is net × (1 + VatW), so 10.00 at 0.23 gives
        /// 12.30.
        /// </summary>
        private erp_api.wapro.produkt.produkty CreateAndFillWFMagProduct(Linia liniaZamowienia, List<Zestawy.Cecha> cechy,
            int vat, Dane dane)
        {
            string nowySymbol, cechyBrak;
            WypelnijSymbolOrazOpisCechy(liniaZamowienia, cechy, dane, out nowySymbol, out cechyBrak);

            // Dodawanie - Subiekt
            erp_api.wapro.produkt.produkty towar = new erp_api.wapro.produkt.produkty(sqlConn, sqlTrans);
            // Ids for the article and its production record come from helper calls before the
            // insert, within the same transaction.
            towar.Tw_id = erp_api.wapro.sys.IdentityTw(sqlConn, sqlTrans);

            towar.Tw_symbol = nowySymbol;
            towar.Tw_pole8 = liniaZamowienia.Symbol;
            towar.Tw_sklepinternet = true;
            towar.Tw_cenaotwarta = false;
            towar.Tw_idvatsp = vat;
            towar.Tw_idvatzak = vat;
            towar.Tw_kodtowaru = liniaZamowienia.Symbol;
            towar.Tw_nazwa = liniaZamowienia.Nazwa;
            // The description is the name followed by the feature text, which is empty for lines
            // without features.
            towar.Tw_opis = string.Format("{0} {1}", liniaZamowienia.Nazwa, cechyBrak);
            towar.Tw_Wyroznki = cechyBrak;
            towar.Tw_IdProd = erp_api.wapro.sys.IdentityTwProd(sqlConn, sqlTrans);
            towar.Tw_IdKategorii = dane.KategoriaId;
            towar.Tw_IdKategoriiTree = erp_api.wapro.sys.GetKat(dane.FirmaId, dane.Magazyn, sqlConn, sqlTrans);
            towar.Tw_IdCenyDom = dane.CenyPoziom;
            towar.Tw_IdJednostki = erp_api.wapro.sys.znajdzJednostke(dane.FirmaId, liniaZamowienia.JMs, sqlConn, sqlTrans);
            towar.Tw_jednmiary = liniaZamowienia.JMs;
            towar.Tw_jednmiarysprz = liniaZamowienia.JMs;
            towar.Tw_jednmiaryzak = liniaZamowienia.JMs;
            if (liniaZamowienia.CenaZakupu > 0)
            {
                towar.Tw_cena_zakupu_netto = liniaZamowienia.CenaZakupu;
                towar.Tw_cena_zakupu_brutto = Math.Round(liniaZamowienia.CenaZakupu * (1 + liniaZamowienia.VatW), 2);
            }
            else
            {
                towar.Tw_cena_zakupu_netto = 0;
                towar.Tw_cena_zakupu_brutto = 0;
            }

            towar.Tw_IdMagazynu = dane.Magazyn;
            towar.INDEKS_PRODUCENTA = string.Empty;

            // A service needs a non-empty symbol; otherwise it is created as a goods item. For
            // other lines, known shipping or discount symbols are created as services.
            if (liniaZamowienia.CzyUslugaJednorazowa || liniaZamowienia.CzyUsluga)
            {
                // Usluga
                if (liniaZamowienia.Symbol.Length > 0)
                {
                    towar.Tw_rodzaj = 2;
                    towar.Tw_RodziajSlownie = "Usługa";
                    towar.Tw_jednmiarysprz = "szt.";
                }
                else
                {
                    towar.Tw_rodzaj = 1;
                    towar.Tw_RodziajSlownie = "Towar";
                }
            }
            else
            {
                //Towar
                if (CzyUsluga(liniaZamowienia.Symbol.ToLower()))
                {
                    towar.Tw_rodzaj = 2;
                    towar.Tw_RodziajSlownie = "Usługa";
                    towar.Tw_jednmiarysprz = "szt.";
                }
                else
                {
                    towar.Tw_rodzaj = 1;
                    towar.Tw_RodziajSlownie = "Towar";
                }
            }

            towar.Tw_idpodstdostawca = 3;
            towar.Tw_urznazwa = liniaZamowienia.Nazwa;
            return towar;
        }

        /// <summary>
        /// Chooses the article symbol: the attribute's own symbol when set, otherwise the line
        /// symbol extended with feature value ids. opisCechy gets each "name: value" pair with no
        /// separator between pairs, for example "Kolor: CzarnyRozmiar: M".
        /// </summary>
        private void WypelnijSymbolOrazOpisCechy(Linia liniaZamowienia, List<Zestawy.Cecha> cechy, Dane dane,
            out string nowySymbol, out string opisCechy)
        {
            nowySymbol = string.Empty;
            opisCechy = string.Empty;
            if (liniaZamowienia.Atrybut != null && !string.IsNullOrWhiteSpace(liniaZamowienia.Atrybut.Symbol))
            {
                nowySymbol = liniaZamowienia.Atrybut.Symbol;
            }
            else if (cechy.Count > 0)
            {
                nowySymbol = liniaZamowienia.Symbol;
                // For example, symbol ABC, separator '-' and value ids 12 and 7 give ABC-12-7.
                foreach (var c in cechy)
                {
                    var idWartosci = GetIdWartosciCechy(dane.Ustawienia.DaneW2S.W2SConnection, c,
                        dane.UstawieniaLinia.IdUstawienia);
                    // Variant symbol = base symbol + separator + the id of each feature value, in
                    // feature order.
                    nowySymbol = nowySymbol + dane.UstawieniaLinia.separatorAtrybutu + idWartosci;
                    opisCechy += string.Format("{0}: {1}", c.Nazwa, c.Wartosc);
                }
            }
            else
                nowySymbol = liniaZamowienia.Symbol;
        }

        /// <summary>
        /// Rewrites all lines of order idDokumentu. It deletes existing positions, optionally
        /// splits sets and spreads quantities over duplicate articles, then finds or creates each
        /// article, maps VAT, converts units, computes prices and inserts each line. It returns
        /// false at the first failed line.
        /// </summary>
        private bool DodajLinieZamowienia(WaproDataContext WfMagContext, string kraj, int idDokumentu, Dane dane,
            bool czyBrutto, int dataWystawienia)
        {

            //aktualizacja zamówienia
            new erp_api.wapro.dokumenty.zamowienia.linie(sqlConn, sqlTrans).UsunPozycjeZamowienie(idDokumentu);
            NoweLinie = new List<Linia>();

            // Splitting sets replaces the lines with their components. The original set lines are
            // added back at the end, marked Pomin.
            if (dane.UstawieniaLinia.rozbijKomplet)
            {
                NoweLinie = Zestawy.RozbijKomplety(dane.Linie,
                    new Zestawy.Dane
                    {
                        searchItem = new Zestawy.SearchItem
                        {
                            CzyAtrybuty = dane.UstawieniaLinia.CzyAtrybuty,
                            Magazyn = dane.Magazyn,
                            poCzymSzykacProduktu = dane.UstawieniaLinia.poCzymSzykacProduktu,
                            separatorAtrybutu = dane.UstawieniaLinia.separatorAtrybutu
                        },
                        QtyGreaterThanZero = dane.UstawieniaLinia.QtyGreaterThanZero,
                        szukajPoEAN = dane.UstawieniaLinia.szukajPoEAN,
                        wykluczeniaRozbijania = dane.UstawieniaLinia.wykluczeniaRozbijania
                    },
                    Conn, Trans, dane.Waluta, dane.DataWyst);
                // Merging is applied only to the lines produced by splitting.
                if (dane.UstawieniaLinia.KompletMergeLines)
                    NoweLinie = ImportDokumentu.MergeLinie(NoweLinie);
            }
            else
                NoweLinie = dane.Linie;

            #region Rotacja ilości towarów
            // When an SKU exists as more than one article, the quantity is spread over them,
            // largest stock first. For example, 10 ordered against stocks 6 and 5: the first line
            // takes 6 on the first article, and an extra line takes the remaining 4 on the second.
            if (dane.UstawieniaLinia.QtyGreaterThanZero)
            {
                List<Linia> linie = new List<Linia>();
                foreach (var linia in NoweLinie)
                {
                    // Articles are searched by symbol in the order's warehouse. A single match
                    // leaves the line as it is.
                    var towary = erp_api.wapro.sys.znajdzTowarMultiple(linia.Symbol, dane.Magazyn, sqlConn, sqlTrans);
                    if (towary.Count > 1)
                    {
                        decimal towarIlosc = linia.Ilosc;
                        bool isFirst = true;
                        // Counts the articles not yet visited. When it reaches 1, the last article
                        // takes all that remains, even beyond its stock.
                        int pozostalo = towary.Count;
                        foreach (var towar in towary.OrderByDescending(a => a.Qty))
                        {
                            // Stan tej pozycji jest wystarczający - bez podziału
                            if (towar.Qty >= towarIlosc)
                            {
                                // If the first article alone has enough stock, the line is left
                                // unchanged.
                                if (isFirst)
                                    break;
                                // A later article with enough stock gets a copy carrying the whole
                                // remainder, which ends the spread.
                                var linia2 = new Linia()
                                {
                                    AktualnyStanMagazynowy = linia.AktualnyStanMagazynowy,
                                    Atrybut = linia.Atrybut,
                                    Aukcja = linia.Aukcja,
                                    CenaBrutto = linia.CenaBrutto,
                                    CenaNetto = linia.CenaNetto,
                                    CenaZakupu = linia.CenaZakupu,
                                    Company = linia.Company,
                                    CzyUsluga = linia.CzyUsluga,
                                    CzyUslugaJednorazowa = linia.CzyUslugaJednorazowa,
                                    CzyWirtualny = linia.CzyWirtualny,
                                    EAN = linia.EAN,
                                    erpId = towar.ID,
                                    Id = linia.Id,
                                    Ilosc = towarIlosc,
                                    JM = linia.JM,
                                    JMs = linia.JMs,
                                    Nazwa = linia.Nazwa,
                                    Opis = linia.Opis,
                                    Order = linia.Order,
                                    Pomin = linia.Pomin,
                                    Produkt = linia.Produkt,
                                    Rabat = linia.Rabat,
                                    ShortDescription = linia.ShortDescription,
                                    Symbol = linia.Symbol,
                                    Vat = linia.Vat,
                                    VatS = linia.VatS,
                                    VatW = linia.VatW,
                                    Warehouse = linia.Warehouse,
                                    Wartosc = towarIlosc * linia.CenaNetto,
                                    WspolczynnikRotacji = linia.WspolczynnikRotacji,
                                    Zestaw = linia.Zestaw
                                };
                                linie.Add(linia2);
                                break;
                            }
                            else
                            {
                                if (!isFirst)
                                {
                                    var linia3 = new Linia()
                                    {
                                        AktualnyStanMagazynowy = linia.AktualnyStanMagazynowy,
                                        Atrybut = linia.Atrybut,
                                        Aukcja = linia.Aukcja,
                                        CenaBrutto = linia.CenaBrutto,
                                        CenaNetto = linia.CenaNetto,
                                        CenaZakupu = linia.CenaZakupu,
                                        Company = linia.Company,
                                        CzyUsluga = linia.CzyUsluga,
                                        CzyUslugaJednorazowa = linia.CzyUslugaJednorazowa,
                                        CzyWirtualny = linia.CzyWirtualny,
                                        EAN = linia.EAN,
                                        erpId = towar.ID,
                                        Id = linia.Id,
                                        Ilosc = pozostalo == 1 ? towarIlosc : towar.Qty,
                                        JM = linia.JM,
                                        JMs = linia.JMs,
                                        Nazwa = linia.Nazwa,
                                        Opis = linia.Opis,
                                        Order = linia.Order,
                                        Pomin = linia.Pomin,
                                        Produkt = linia.Produkt,
                                        Rabat = linia.Rabat,
                                        ShortDescription = linia.ShortDescription,
                                        Symbol = linia.Symbol,
                                        Vat = linia.Vat,
                                        VatS = linia.VatS,
                                        VatW = linia.VatW,
                                        Warehouse = linia.Warehouse,
                                        Wartosc = (pozostalo == 1 ? towarIlosc : towar.Qty) * linia.CenaNetto,
                                        WspolczynnikRotacji = linia.WspolczynnikRotacji,
                                        Zestaw = linia.Zestaw
                                    };
                                    linie.Add(linia3);
                                }
                                else
                                {
                                    // The first article keeps the original line, reduced to that
                                    // article's stock. Later articles get copies with their own
                                    // stock, and the last one takes the remaining quantity.
                                    linia.Ilosc = towar.Qty;
                                    linia.erpId = towar.ID;
                                    linia.Wartosc = linia.Ilosc * linia.CenaNetto;
                                }
                            }

                            // towarIlosc is the quantity still unassigned. In the example of 10
                            // ordered against stocks 6 and 5, it drops to 4 after the first
                            // article.
                            towarIlosc -= towar.Qty;
                            isFirst = false;
                            pozostalo--;
                        }
                    }
                }
                // The extra lines are appended after the loop, so the loop never iterates a list
                // it is changing.
                if (linie.Count > 0)
                    NoweLinie.AddRange(linie);
            }
            #endregion
            // Cleared here and set again once any inserted line is a product; Dodaj starts
            // production only when this is true.
            dane.IsMakeProduction = false;
            var result = true;
            int j = 1;
            foreach (var linia in NoweLinie)
            {
                // VatW is a fraction, so 0.23 is looked up as 23. vat is then compared with map
                // rates and, when changed, divided by 100 back into VatW.
                int vat = (int)erp_api.wapro.sys.znajdzVAT(linia.VatW * 100, sqlConn, sqlTrans);
                // Transaction type sent with the line unless a VAT map supplies another.
                var transakcja = "nie dotyczy";
                var czyNetto = false;
                var oldVAT = vat;
                var hit = false;
                bool NegativeVerified = false;
                // An unverified VIES result marks this line for VAT maps that require a negative
                // verification.
                if (dane.VIESDeliverytoPoland != null)
                {
                    if (!dane.VIESDeliverytoPoland.Value && dane.IsCompany && dane.IsCompany)
                    {
                        if (dane.VeriefiedVIES == false)
                        {
                            NegativeVerified = true;
                        }
                    }
                }
                // VatMap
                if (dane.VIESDeliverytoPoland == false && dane.VatMaps != null && dane.VatMaps.Count > 0)
                {
                    // A map matches when its VAT (with any "ISO_" prefix removed) equals the
                    // line's rate or is "-1", and the country, company flag and verification flag
                    // all match. The first match wins.
                    var map = dane.VatMaps.Where(a =>
                    {
                        // For example, a map with CountryISO 'DE' and VAT 'DE_19' has 'DE_'
                        // removed and compares 19 with vat.
                        if (a.VAT.Replace(string.Format("{0}_", a.CountryISO), string.Empty).Trim() ==
                            vat.ToString() || a.VAT == "-1")
                        {
                            if (a.CountryISO == kraj && a.IsCompany == dane.IsCompany)
                            {
                                return a.NegativeVerified == NegativeVerified;
                            }
                        }

                        return false;
                    }).FirstOrDefault();

                    if (map != null)
                    {
                        hit = true;

                        // A map's IsNet forces net-based pricing even when the order uses gross
                        // prices.
                        czyNetto = map.IsNet;
                        transakcja = map.Transakcja;

                        // A new VAT value may be written as "ISO_rate"; only the part after the
                        // underscore is parsed. A value that does not parse leaves vat at 0.
                        if (map.NewVAT.Contains("_"))
                        {
                            var a = map.NewVAT.Trim().Split('_');
                            if (a.Length == 2)
                            {
                                int.TryParse(a[1].Trim(), out vat);
                            }
                        }
                        else
                            int.TryParse(map.NewVAT.Trim(), out vat);
                        if (oldVAT != vat)
                        {
                            // The line's rate is rewritten as a fraction. For example, 23 becomes
                            // 0.23, which all price calculations below then use.
                            linia.VatW = decimal.Parse(vat.ToString()) / 100;
                        }
                    }
                }

                // Features from the line's attribute, used both in the article search and when a
                // new article is created.
                var atry = Zestawy.ZbierzCechy(linia.Atrybut);
                var idTow = 0;
                // Lookup order: EAN when enabled, then the standard search, then the fallback
                // field. A new article is created only when all of them fail.
                if (dane.UstawieniaLinia.szukajPoEAN && !string.IsNullOrEmpty(linia.EAN))
                    idTow = erp_api.wapro.sys.znajdzTowarEAN(linia.EAN, dane.Magazyn, sqlConn, sqlTrans);

                if (idTow < 1)
                    idTow = Zestawy.ZnajdzIdTowaru(atry, linia,
                    new Zestawy.SearchItem
                    {
                        CzyAtrybuty = dane.UstawieniaLinia.CzyAtrybuty,
                        Magazyn = dane.Magazyn,
                        poCzymSzykacProduktu = dane.UstawieniaLinia.poCzymSzykacProduktu,
                        separatorAtrybutu = dane.UstawieniaLinia.separatorAtrybutu
                    }, dane.UstawieniaLinia.QtyGreaterThanZero, sqlConn, sqlTrans);

                if (idTow < 1 && !string.IsNullOrEmpty(dane.UstawieniaLinia.poCzymSzykacProduktuZapasowy))
                {
                    idTow = erp_api.wapro.sys.znajdzTowarZapasowy(dane.UstawieniaLinia.poCzymSzykacProduktuZapasowy, linia.Symbol, dane.Magazyn, sqlConn, sqlTrans);
                }

                // For service lines, niedodawajProZam alone decides between creating and refusing.
                // For other lines, refusal also needs blokujNowyProdukt, so with niedodawajProZam
                // on and blokujNowyProdukt off a missing goods article is skipped without an
                // error.
                if (linia.CzyUslugaJednorazowa || linia.CzyUsluga)
                {
                    if (idTow < 1)
                    {
                        if (idTow < 1 && !dane.UstawieniaLinia.niedodawajProZam)
                        {
                            idTow = DodajProduktDoBazy(dane, j, linia, vat, atry);
                            if (idTow == 0)
                                return false;
                        }
                        else if (idTow < 1 && dane.UstawieniaLinia.niedodawajProZam)
                        {
                            ErrMsg = string.Format("Włączono blokadę niedodawania zamówień w przypadku nowego produktu. Symbol: *{0}*", linia.Symbol);
                            EventID = (int)EventIdEnum.NiedodawajZamowieniaProduktuNieistnieje;
                            return false;
                        }
                    }
                }
                else if (idTow < 1 && !dane.UstawieniaLinia.niedodawajProZam)
                {
                    idTow = DodajProduktDoBazy(dane, j, linia, vat, atry);
                    if (idTow == 0)
                        return false;
                }
                else if (idTow < 1 && dane.UstawieniaLinia.blokujNowyProdukt)
                {
                    ErrMsg = string.Format("Włączono blokadę niedodawania zamówień w przypadku nowego produktu. Symbol: *{0}*", linia.Symbol);
                    EventID = (int)EventIdEnum.NiedodawajZamowieniaProduktuNieistnieje;
                    return false;
                }

                // Lines without an article are not inserted, but j still advances below, so
                // position numbers keep a gap.
                if (idTow > 0)
                {
                    // The article's purchase price is updated from the line, with gross computed
                    // as net × (1 + VatW) rounded to 2 places.
                    if (dane.UstawieniaLinia.OrderUpdatePurchasePrice && linia.CenaZakupu > 0)
                    {
                        var cenaBrutto = Math.Round(linia.CenaZakupu * (1 + linia.VatW), 2);
                        erp_api.wapro.sys.ChangePurchasePrice(idTow, linia.CenaZakupu, cenaBrutto, (SqlConnection)Conn, (SqlTransaction)Trans);
                    }

                    // Without a VAT map hit, a Polish delivery can take the article's own rate
                    // when configured, or when a PLN line arrived with 0% VAT.
                    if (!hit)
                    {
                        if (kraj == "PL")
                        {
                            if (dane.UstawieniaLinia.VATzSubiektGT || (linia.VatW == 0 && dane.Waluta == "PLN"))
                            {
                                if (!dane.UstawieniaLinia.WithOutVATzSubiektGT)
                                {
                                    vat = (int)erp_api.wapro.sys.znajdzVATProduktu(idTow, (SqlConnection)Conn,
                                        (SqlTransaction)Trans);
                                    linia.VatW = decimal.Parse(vat.ToString()) / 100;
                                }
                            }
                        }
                    }

                    erp_api.wapro.dokumenty.zamowienia.linie nowaLinia = new erp_api.wapro.dokumenty.zamowienia.linie(sqlConn, sqlTrans);
                    nowaLinia.Typtransakcji = transakcja;
                    nowaLinia.Ob_DokId = idDokumentu;
                    // Stock is reserved only for orders with status 7.
                    nowaLinia.Rezerwuj = dane.Status == 7;
                    // Each position gets its own id from a helper before the insert.
                    nowaLinia.Ob_Id = erp_api.wapro.sys.IdentityZamPoz(sqlConn, sqlTrans);
                    nowaLinia.Ob_Znak = 1;
                    // dane.Id already holds the order id, because MakeOrder assigns it before
                    // calling this method.
                    nowaLinia.Ob_DokHanId = dane.Id;
                    nowaLinia.Ob_TowId = idTow;
                    nowaLinia.Ob_Opis = linia.Opis;
                    nowaLinia.DataDodania = dane.DataWyst;
                    nowaLinia.WalutaSymbol = dane.Waluta;
                    // Shipping, payment and discount lines, and any service line, are stored as
                    // services (kind 2).
                    if (linia.Symbol.ToLower() == "koszty dostawy" || linia.Symbol.ToLower() == "skleppobranie" ||
                        linia.Symbol.ToLower() == "skleponline" || linia.Symbol.ToLower() == "skleprabat" ||
                        linia.CzyUsluga || linia.CzyUslugaJednorazowa)
                    {
                        nowaLinia.Ob_TowRodzaj = 2;
                    }
                    else
                        nowaLinia.Ob_TowRodzaj = 1;
                    // Converting to the default sales unit multiplies the quantity by its factor
                    // and divides the prices by it. Converting to the main unit also divides the
                    // prices. For example, 2 packs of 6 at 12.00 become 12 units at 2.00.
                    if (dane.Ustawienia.DaneW2S.PrzeliczajNaDomyslnaJednostke)
                    {
                        var jednUstaw = dane.Ustawienia.DaneW2S.PrzeliczajNaDomyslnaJednostke ? erp_api.wapro.sys.znajdzDomyslnaJednostkeSprzedazy(dane.FirmaId, idTow, dane.Ustawienia.DomyslnaJednostka, sqlConn, sqlTrans) : null;
                        if (jednUstaw != null && !String.IsNullOrEmpty(jednUstaw.SKROT))
                        {
                            linia.JMs = jednUstaw.SKROT;
                            linia.Ilosc = linia.Ilosc * jednUstaw.PRZELICZNIK.Value;
                            linia.CenaBrutto = linia.CenaBrutto / jednUstaw.PRZELICZNIK.Value;
                            linia.CenaNetto = linia.CenaNetto / jednUstaw.PRZELICZNIK.Value;
                            // Only this conversion records the factor on the position.
                            nowaLinia.Ob_Przelicznik = jednUstaw.PRZELICZNIK.Value;
                        }
                    }
                    else if (dane.Ustawienia.DaneW2S.PrzeliczajNaGlownaJednostke)
                    {
                        var jednUstaw = erp_api.wapro.sys.znajdzDomyslnaJednostkeSprzedazy(dane.FirmaId, idTow, dane.Ustawienia.DomyslnaJednostka, sqlConn, sqlTrans);
                        var jednBazowa = erp_api.wapro.sys.znajdzDomyslnaJednostkeSprzedazy(dane.FirmaId, idTow, sqlConn, sqlTrans);
                        if (jednUstaw != null && jednBazowa != null && !String.IsNullOrEmpty(jednUstaw.SKROT))
                        {
                            //Sprawdzam czy ustawiona jednostka sprzedaży pokrywa się z jednostką zamówienia.
                            if (linia.JMs.ToLower() == jednUstaw.SKROT.ToLower())
                            {
                                // The quantity is expressed in the base unit's abbreviation but
                                // scaled by the configured sales unit's factor.
                                linia.JMs = jednBazowa.SKROT;
                                linia.Ilosc = linia.Ilosc * jednUstaw.PRZELICZNIK.Value;
                                linia.CenaBrutto = linia.CenaBrutto / jednUstaw.PRZELICZNIK.Value;
                                linia.CenaNetto = linia.CenaNetto / jednUstaw.PRZELICZNIK.Value;
                            }
                        }
                    }
                    else if (dane.UstawieniaLinia.CzyJednostkaSubiekta)
                    {
                        var jednUstaw = erp_api.wapro.sys.znajdzDomyslnaJednostkeSprzedazy(dane.FirmaId, idTow, "ID_JEDNOSTKI", sqlConn, sqlTrans);
                        if (jednUstaw != null && !String.IsNullOrEmpty(jednUstaw.SKROT))
                        {
                            // Only the unit name changes; quantity and prices stay as ordered.
                            linia.JMs = jednUstaw.SKROT;
                        }
                    }

                    nowaLinia.Ob_DokHanLp = j;
                    nowaLinia.Ob_DokMagLp = j;
                    nowaLinia.Ob_IloscMag = linia.Ilosc;
                    nowaLinia.Ob_Ilosc = linia.Ilosc;
                    nowaLinia.Ob_Jm = linia.JMs;
                    // The discount sign follows the setting: a price-raising discount is always
                    // stored positive, otherwise it is always stored negative. With RabatUst set,
                    // no discount is written.
                    if (!dane.UstawieniaLinia.RabatUst)
                    {
                        if (dane.UstawieniaLinia.CzyRabatZawyzajacyCene)
                        {
                            if (linia.Rabat < 0)
                            {
                                nowaLinia.Ob_Rabat = linia.Rabat * -1;
                            }
                            else
                            {
                                nowaLinia.Ob_Rabat = linia.Rabat;
                            }
                        }
                        else
                        {
                            if (linia.Rabat > 0)
                            {
                                nowaLinia.Ob_Rabat = linia.Rabat * -1;
                            }
                            else
                            {
                                nowaLinia.Ob_Rabat = linia.Rabat;
                            }
                        }
                    }
                    // Gross pricing derives net from gross. For example, 12.30 at 0.23 gives
                    // 10.00. Values are rounded per line, so VAT is the difference of the rounded
                    // totals, not a separately rounded amount.
                    if (czyBrutto && !czyNetto)
                    {
                        nowaLinia.Ob_CenaBrutto = Math.Round(linia.CenaBrutto, 2);
                        nowaLinia.Ob_CenaNetto = Math.Round(nowaLinia.Ob_CenaBrutto / (1 + linia.VatW), 2);
                        nowaLinia.Ob_CenaWaluta = nowaLinia.Ob_CenaBrutto;
                        nowaLinia.Ob_WartBrutto = Math.Round(nowaLinia.Ob_CenaBrutto * linia.Ilosc, 2);
                        nowaLinia.Ob_WartNetto = Math.Round(nowaLinia.Ob_WartBrutto / (1 + linia.VatW), 2);
                    }
                    else
                    {
                        // Net pricing example: 10.00 at 0.23 gives a gross price of 12.30.
                        // Quantity 3 then gives net 30.00, gross 36.90 and VAT 6.90.
                        nowaLinia.Ob_CenaNetto = Math.Round(linia.CenaNetto, 2);
                        nowaLinia.Ob_CenaBrutto = Math.Round(nowaLinia.Ob_CenaNetto * (1 + linia.VatW), 2);
                        nowaLinia.Ob_CenaWaluta = nowaLinia.Ob_CenaNetto;
                        nowaLinia.Ob_WartNetto = Math.Round(nowaLinia.Ob_CenaNetto * nowaLinia.Ob_Ilosc, 2);
                        nowaLinia.Ob_WartBrutto = Math.Round(nowaLinia.Ob_WartNetto * (1 + linia.VatW), 2);
                    }

                    nowaLinia.Ob_WartVat = Math.Round(nowaLinia.Ob_WartBrutto - nowaLinia.Ob_WartNetto, 2);
                    nowaLinia.Ob_VatId = vat;
                    // Stored as a percentage, so 0.23 × 100 = 23.
                    nowaLinia.Ob_VatProc = Convert.ToDecimal(linia.VatW) * 100;
                    nowaLinia.Ob_MagId = dane.Magazyn;

                    // Any failed line aborts the whole insertion. Earlier lines stay inside the
                    // current transaction.
                    if (!nowaLinia.Dodaj())
                    {
                        ErrMsg = string.Format("Dodawanie pozycji nr {0}. Symbol: *{2}*, Opis : {1} ", j, nowaLinia.ErrMsg, linia.Symbol);
                        return false;
                    }

                    if (!dane.IsMakeProduction)
                    {
                        if (nowaLinia.IsProdukt)
                            dane.IsMakeProduction = true;
                    }
                }
                j++;
            }

            #region [ Zestawy  ]
            if (dane.UstawieniaLinia.rozbijKomplet)
            {
                foreach (var linia in dane.Linie)
                {
                    // The original lines are flagged in dane.Linie itself, so the caller's list
                    // changes too.
                    linia.Pomin = true;
                }
                NoweLinie.AddRange(dane.Linie);
            }
            #endregion

            return result;
        }

        private int DodajProduktDoBazy(Dane dane, int numerLinii, Linia liniaZamowienia, int vat, List<Zestawy.Cecha> cechy)
        {
            // Returns the new article id, or 0 with ErrMsg set when the symbol is too long, the
            // article or its price cannot be saved, or the symbol update fails.
            var nowyIdTowaru = 0;
            // Symbols longer than 20 characters are refused unless the lookup field is a custom
            // "pole" field. In that case the symbol goes into that field and the catalogue indexes
            // get a generated "w2s_" id.
            if (!dane.UstawieniaLinia.poCzymSzykacProduktu.ToLower().Contains("pole") &&
                liniaZamowienia.Symbol.Length > 20)
            {
                ErrMsg =
                    $"Wystapił błąd przy dodawaniu towaru do bazy, symbol towaru: *{liniaZamowienia.Symbol}* zawiera {liniaZamowienia.Symbol.Length} znaków a dozwolona ilość to 20.";
            }
            else
            {
                erp_api.wapro.produkt.produkty towar = CreateAndFillWFMagProduct(liniaZamowienia, cechy, vat, dane);
                towar.AktywnyWSystemachZewnetrznych = dane.UstawieniaLinia.zamSklepInternetowy;
                if (towar.Dodaj())
                {
                    try
                    {
                        if (dane.UstawieniaLinia.poCzymSzykacProduktu.ToLower().Contains("pole"))
                        {
                            using (WaproDataContext w2sContext = new WaproDataContext(sqlConn))
                            {
                                w2sContext.Transaction = sqlTrans;
                                // The lookup column from settings is formatted into the text,
                                // while the symbol itself goes as @p0. For example, article id 57
                                // gets the catalogue and trade indexes w2s_57.
                                var query =
                                    $"Update ARTYKUL SET {dane.UstawieniaLinia.poCzymSzykacProduktu}=@p0, INDEKS_KATALOGOWY='w2s_{towar.Tw_id}', INDEKS_HANDLOWY='w2s_{towar.Tw_id}' Where ID_ARTYKULU={towar.Tw_id}";
                                w2sContext.ExecuteCommand(query, liniaZamowienia.Symbol);
                                w2sContext.SubmitChanges();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrMsg =
                            $" Błąd poczas dodawania nowego produktu o symbolu: {liniaZamowienia.Symbol}. Aktualizacja symbolu. Opis: {ex.Message}.";
                        // Returning 0 signals failure; callers abort the order on 0.
                        return 0;
                    }

                    // The price row carries the line's net and gross prices at level 0 in the
                    // order currency, with rate 1.
                    var cena = new erp_api.wapro.produkt.ceny(sqlConn, sqlTrans);
                    cena.Tc_id = erp_api.wapro.sys.IdentityCena(sqlConn, sqlTrans);
                    cena.Tc_idtowar = towar.Tw_id;
                    cena.Tc_cenabrutto0 = liniaZamowienia.CenaBrutto;
                    cena.Tc_cenanetto0 = liniaZamowienia.CenaNetto;
                    cena.Tc_idwaluta0 = dane.Waluta;
                    cena.Tc_kurswaluty1 = 1;
                    cena.Tc_ZamKat = (int)towar.Tw_IdKategoriiTree;
                    // The article id is returned only after its price row is saved, so a failed
                    // price also yields 0.
                    if (cena.Dodaj())
                    {
                        nowyIdTowaru = towar.Tw_id;
                    }
                    else
                    {
                        ErrMsg = "Towar pozycja cena " + numerLinii + " : " + cena.ErrMsg;
                    }
                }
                else
                {
                    ErrMsg = "Towar pozycja dodawanie produktu. Pozycja:" + numerLinii + " : " + towar.ErrMsg;
                }
            }

            return nowyIdTowaru;
        }

        /// <summary>
        /// Not supported here: it sets ErrMsg and returns a failed result with an empty line list.
        /// </summary>
        public ResultMM DodajZD(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            ErrMsg = "Niezaimplementowano";
            return new ResultMM() { Linias = new List<LiniaMM>(), Result = false };
        }

        /// <summary>
        /// Not supported here: it sets ErrMsg and returns a failed result with an empty line list.
        /// </summary>
        public ResultMM DodajMM(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            ErrMsg = "Niezaimplementowano";
            return new ResultMM() { Result = false, Linias = new List<LiniaMM>() };
        }

        /// <summary>
        /// Not supported here: it sets ErrMsg and returns false.
        /// </summary>
        public bool DodajDostawe(Opcje.Dostawa Konfiguracja, List<Dostawa> dtPozycje)
        {
            ErrMsg = "Niezaimplementowano";
            return false;
        }

        /// <summary>
        /// Returns an empty string for every id.
        /// </summary>
        public string GetNumber(int dokId)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string for every id.
        /// </summary>
        public string GetNumberFa(int dokId)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns an empty string for every id.
        /// </summary>
        public string GetNumberZam(int dokId)
        {
            return string.Empty;
        }

        /// <summary>
        /// Changes the order status through the shared connection and transaction and returns the
        /// helper's result.
        /// </summary>
        public bool ZmienStatusERP(int dokId, string status)
        {
            return erp_api.wapro.dokumenty.zamowienia.dokument.ZmienStatus(true, status, dokId, sqlConn, sqlTrans);
        }

        /// <summary>
        /// Reports success without changing anything.
        /// </summary>
        public bool Zmien(Dane dane)
        {
            return true;
        }

        /// <summary>
        /// Looks up a warehouse id by name through the shared transaction.
        /// </summary>
        public int ZnajdzMagazyn(string nazwaMagazynu)
        {
            return erp_api.wapro.sys.znajdzMagazyn(nazwaMagazynu, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Looks up the warehouse by id through the shared transaction and returns the helper's
        /// text unchanged.
        /// </summary>
        public string ZnajdzMagazynId(int idMagazynu)
        {
            return erp_api.wapro.sys.znajdzMagazyn(idMagazynu, (SqlConnection)Conn, (SqlTransaction)Trans);
        }

        /// <summary>
        /// Returns a failed message without assembling anything.
        /// </summary>
        public Message ZmontujKomplety(List<Order> zamDodane, int magazyn, string issueMethod)
        {
            return new Message
            {
                Msg = "Nie zaimplementowano",
                Result = false
            };
        }

        /// <summary>
        /// Returns a failed message without assembling anything.
        /// </summary>
        public Message MontazKompletowSpozaZamowien(Opcje.Linia Ustawienia, int magazyn)
        {
            return new Message
            {
                Msg = "Nie zaimplementowano",
                Result = false
            };
        }

        /// <summary>
        /// Returns true without touching the lines.
        /// </summary>
        public bool ObliczRotacje(List<Linia> linie, Opcje.Linia ustawienia, Opcje.Dokument ustawieniaDokument)
        {
            return true;
        }

        /// <summary>
        /// Does nothing with the given rotation.
        /// </summary>
        public void DodajMMDoKolejki(WspolczynnikRotacji rotacja)
        {
        }

        /// <summary>
        /// Returns true without doing any work.
        /// </summary>
        public bool WykonajMMPoRotacji(Opcje.MM Ustawienia, string numerZamowienia)
        {
            return true;
        }

        /// <summary>
        /// Only changes the order status to the Dostawa text and returns the order number. Without
        /// that text nothing is done and false is returned.
        /// </summary>
        public bool ZmienFlage(int dokId, int status, int idUstawienia, int UzytkownikId, string Dostawa,
            string Platnosc, int FlagaId, string opis, out string numer)
        {
            numer = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(Dostawa))
                {
                    using (WaproDataContext w2sContext = new WaproDataContext(sqlConn))
                    {
                        w2sContext.Transaction = sqlTrans;
                        w2sContext.CommandTimeout = 500;
                        // The number is read before the status change, so it is returned through
                        // numer even when ZmienStatus then fails.
                        numer = getNumerZamowienia(w2sContext, dokId);
                    }
                    var czy = erp_api.wapro.dokumenty.zamowienia.dokument.ZmienStatus(true, Dostawa, dokId, sqlConn, sqlTrans);
                    return czy ? true : false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Not supported here: numer stays empty, ErrMsg is set and false is returned.
        /// </summary>
        public bool ZmienNumerPrzesylki(SetPaczka dane, out string numer)
        {
            numer = string.Empty;
            ErrMsg = "Nie zaimplementowano";
            return false;
        }

        /// <summary>
        /// Not supported here: numer stays empty, ErrMsg is set and false is returned.
        /// </summary>
        public bool ZmienPlatnosc(int dokId, List<UwagiPolaWlasne> pola, out string numer)
        {
            numer = string.Empty;
            ErrMsg = "Obsługa nie została zaimplementowana";
            return false;
        }

        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public int GetFlag(int dokId)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
