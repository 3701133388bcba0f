/*
 * Supplies the option lists and per-shop configuration rows that settings screens bind to, by
 * running hand-written SQL against the ERP data model (ModelDanychContainer, DataExtensions) and
 * against the ralrotro database. Results come back either as named DataTables through FillDT or as
 * typed lists that Entity Framework maps by column alias, so every alias must match a property
 * name on Record, ConfigureStatus, ProductParametr and the other row types. Many lists open with a
 * placeholder whose Id or SKU is "0", added either by a SQL UNION or in C#, so a screen can show
 * an unset choice. A group of methods builds a table of selectable column expressions such as
 * 'a.Symbol' or 'p.<field>' from custom-field metadata, and only when the matching tables exist.
 * Some methods report failure through ErrMsg and return what they have, while others let
 * exceptions reach the caller.
 */
using lormeVan.Get.Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace lormeVan.Get.Ustawienia
{
    /// <summary>
    /// Nexo-specific source of the option lists shown on the settings screens. Methods that return
    /// a DataTable run on Conn, which the caller must open and assign first. List methods use an
    /// Entity Framework context on ConnStr: either the shared _db or a short-lived one created per
    /// call. IdUstawienia selects the shop whose rows are read or written in the ralrotro database,
    /// so set it before any shop-scoped call.
    /// </summary>
    class Nexo : IUstawienia
    {
        /// <summary>
        /// Shared context built in the constructor from ConnStr and released by Dispose. Methods
        /// that do not open their own short-lived context use it, so it lives as long as the
        /// instance.
        /// </summary>
        private bralaVik.model.modelRegistry _db;
        /// <summary>
        /// Connection string for every Entity Framework context here, both _db and the ones created
        /// inside a using block per call.
        /// </summary>
        string ConnStr { get; set; }
        string ConnStrEmo { get; set; }
        public int IdUstawienia { get; set; }
        public int IdFirmy { get; set; }
        /// <summary>
        /// Last error text. FillDT and Wykonaj clear it when they start. The list methods with
        /// try/catch only write it on failure, so a message from an earlier call can still be there
        /// after a later call succeeds.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Plain ADO.NET connection used only by FillDT and Wykonaj. Nothing here opens or closes
        /// it. Its current database decides where unqualified table names in their SQL resolve,
        /// which is why some calls pass "ralrotro".
        /// </summary>
        public System.Data.SqlClient.SqlConnection Conn { get; set; }
        /// <summary>
        /// The shared context is created at once, so each instance holds one from construction
        /// until Dispose.
        /// </summary>
        public Nexo(string connStr, string connStrEmo)
        {
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            _db = new bralaVik.model.modelRegistry(ConnStr);
        }

        /// <summary>
        /// Releases only the shared context. Conn belongs to the caller and is left as it was.
        /// </summary>
        public void Dispose()
        {
            _db?.Dispose();
        }

        /// <summary>
        /// Each loader of this kind takes its SQL from a fresh instance of the Get.Query builder,
        /// so the statement text lives there. The first FillDT argument becomes
        /// DataTable.TableName.
        /// </summary>
        public DataTable LadowanieStawkaVAT()
        {
            lormeVan.Get.Query.Nexo q = new lormeVan.Get.Query.Nexo();
            return FillDT("StawkaVAT", q.StawkaVAT());
        }

        /// <summary>
        /// Same pattern. The text comes from the builder's emoStan method and the table is named
        /// "pw_EmoStan".
        /// </summary>
        public DataTable LadowanieEmoStan()
        {
            lormeVan.Get.Query.Nexo q = new lormeVan.Get.Query.Nexo();
            return FillDT("pw_EmoStan", q.emoStan());
        }

        /// <summary>
        /// Same pattern, using the builder's VirtualField text.
        /// </summary>
        public DataTable LadowanieVirtualField()
        {
            lormeVan.Get.Query.Nexo q = new lormeVan.Get.Query.Nexo();
            return FillDT("pw_VirtualField", q.VirtualField());
        }

        /// <summary>
        /// Same pattern, using the builder's emoDostawca text.
        /// </summary>
        public DataTable LadowanieEmoDostawca()
        {
            lormeVan.Get.Query.Nexo q = new lormeVan.Get.Query.Nexo();
            return FillDT("pw_EmoDostawca", q.emoDostawca());
        }

        /// <summary>
        /// Second VAT list. It has its own builder query and its own table name, so both VAT tables
        /// can sit in one DataSet.
        /// </summary>
        public DataTable LadowanieStawkaVAT2()
        {
            lormeVan.Get.Query.Nexo q = new lormeVan.Get.Query.Nexo();
            return FillDT("StawkaVAT2", q.StawkaVAT2());
        }

        /// <summary>
        /// One constant row with no table access. It still goes through FillDT, so Conn must be
        /// usable.
        /// </summary>
        public DataTable LadowanieKontroliRezerwacji()
        {
            string query = "Select 0 as Id, 'Brak' as Name ";
            return FillDT("KontrolaRezerwacji", query);
        }

        /// <summary>
        /// Country list as a DataTable from the builder's Panstwa query. LadowaniePanstwa2 gives
        /// the same data as Records with extra group entries.
        /// </summary>
        public DataTable LadowaniePanstwa()
        {
            lormeVan.Get.Query.Nexo q = new lormeVan.Get.Query.Nexo();

            return FillDT("Panstwa", q.Panstwa());
        }

        /// <summary>
        /// czyProduktyPole picks the source. With false, the rows come from FlagiWlasne and the
        /// placeholder comes from SQL. With true, they come from extension properties and the
        /// placeholder is added in C#. In the true branch, when the extension table is missing, the
        /// SQL adds a second "0"/"Brak" row, so the list then holds two placeholder entries.
        /// </summary>
        public List<Record> LadowanieFlagiWlasneProdukty(bool czyProduktyPole = false)
        {
            var records = new List<Record>();

            if (!czyProduktyPole)
            {
                // ISNULL(Domena, 0) = 0 keeps flags whose Domena is null or zero. The Id is also
                // cast to text as the SKU, so flag 5 yields Id 5 and SKU "5". UNION drops any
                // exact duplicate rows.
                string query = "Select 0 as Id, '0' as SKU, 'Brak ustawienia' as Name "
                    + "Union "
                    + "Select CAST(Id as int) as Id, CAST(Id as nvarchar(50)) as SKU, Nazwa as Name "
                    + "from ModelDanychContainer.FlagiWlasne "
                    + "Where ISNULL(Domena, 0) = 0";

                // ToList must run inside the using block. Once the context is disposed, the
                // deferred query could no longer run.
                using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
                {
                    records.AddRange(db.Database.SqlQuery<Record>(query).ToList());
                }
            }
            else
            {
                // Added before the query so the placeholder is always the first entry, whatever
                // the SQL returns.
                records.Add(new Record()
                {
                    Id = 0,
                    Name = "Brak",
                    SKU = "0"
                });

                // The IF EXISTS tests only that a table with this name exists, then reads
                // CurrentExtensionProperties. The CASE knows four TypeIds, but the WHERE keeps
                // only TypeId 6, so every real SKU has the form 'pa.B' plus PlaceholderIndex. For
                // example, index 2 gives 'pa.B2'.
                string query = "IF EXISTS (SELECT 1 FROM sys.tables WHERE name = 'Asortymenty_PolaWlasneAsortyment_Adv2') " +
                    "BEGIN " +
                    "SELECT CASE WHEN p.TypeId = 7 THEN 'pa.L' + CAST(p.[PlaceholderIndex] AS nvarchar(50)) " +
                    "WHEN p.TypeId = 3 THEN 'pa.S' + CAST(p.[PlaceholderIndex] AS nvarchar(50)) " +
                    "WHEN p.TypeId = 1 THEN 'pa.I' + CAST(p.[PlaceholderIndex] AS nvarchar(50)) " +
                    "WHEN p.TypeId = 6 THEN 'pa.B' + CAST(p.[PlaceholderIndex] AS nvarchar(50)) " +
                    "ELSE '0' END AS SKU, CAST(p.Id as int) as Id, p.Name AS Name " +
                    "FROM DataExtensions.CurrentExtensionProperties p " +
                    "WHERE p.EntityId = -1 AND p.TypeId IN (6) " +
                    "END " +
                    "ELSE BEGIN " +
                    "SELECT 0 as Id, '0' AS SKU, 'Brak' AS Name " +
                    "END ";

                using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
                {
                    records.AddRange(db.Database.SqlQuery<Record>(query).ToList());
                }
            }

            return records;
        }

        /// <summary>
        /// The two group entries with Ids -1 and -2 always come first. "order by 2" sorts by Name,
        /// but it applies only to the country rows appended after them.
        /// </summary>
        public List<Record> LadowaniePanstwa2()
        {
            string query = "SELECT [Id] as Id, [Nazwa] as Name " +
                "FROM [ModelDanychContainer].[Panstwa] order by 2";

            List<Record> records = new List<Record>
                {
                  new Record { Id = -1, Name = "Unia europejska", Helper = null },
                  new Record { Id = -2, Name = "Kraje poza unią europejską", Helper = null }
                };

            using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
            {
                records.AddRange(db.Database.SqlQuery<Record>(query).ToList());
            }

            return records;
        }

        /// <summary>
        /// The Id is cast to nvarchar so it can be combined with the text placeholder '0'. Each
        /// name reads "Nazwa [Symbol]". "Order by 2" sorts the whole UNION by that text, so "Brak"
        /// lands where it falls alphabetically rather than necessarily first.
        /// </summary>
        public DataTable LadowanieTransakcji()
        {
            string query = "Select '0' as Id, 'Brak' as Nazwa " +
                  "UNION " +
                  "SELECT  cast([Id] as nvarchar(100)) as Id , " +
                        "[Nazwa] +' [' + "  +
                        "Symbol + ']' as Nazwa" +
                  "  FROM [ModelDanychContainer].[TransakcjeHandlowe] Where RodzajOperacjiHandlowej = 0 " +
                  " Order by 2";

            return FillDT("TypeTransaction", query);
        }

        /// <summary>
        /// Three literal rows with Ids 0, 1 and 2. The Id is what gets stored and the Name is what
        /// is shown.
        /// </summary>
        public DataTable LadowanieDodatkoweTypy()
        {
            string query = "Select 0 as Id, 'Brak' as Name " +
                 "UNION Select 1 as Id, 'WZ' as Name " +
                 "UNION Select 2 as Id, 'RW' as Name ";

            return FillDT("AdditionalType", query);
        }

        /// <summary>
        /// The placeholder comes from the SQL and then sorts with the groups by name. On any error
        /// the list comes back empty and ErrMsg holds the message; no exception is thrown.
        /// </summary>
        public List<Record> LadowanieGrupyTw(object dataTable = null, string mag = "0")
        {
            string query = "Select 0 as Id, 'Brak ustawień' as Name "
                + "Union "
                + "Select Id, Nazwa as Name "
                + "from ModelDanychContainer.GrupyAsortymentu "
                + "order by 2";

            List<Record> records = new List<Record>();

            try
            {
                using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
                {
                    // The query result replaces the list, so an empty table gives only the
                    // placeholder row.
                    records = db.Database.SqlQuery<Record>(query).ToList();
                }
            }
            catch (Exception e)
            {
                ErrMsg = "Błąd przy ładowaniu GrupyTw. Opis:" + e.Message;
            }
            return records;
        }

        /// <summary>
        /// With sprawdz true, it first seeds missing rows for the current shop and then reads them.
        /// The insert's outcome is not checked, and FillDT resets ErrMsg, so afterwards ErrMsg
        /// reflects only the read.
        /// </summary>
        public DataTable LadowanieCzasDostepnosc(bool sprawdz)
        {
            if (sprawdz)
            {
                // Two seeding sources are combined. The first is each supplier short name (type 1)
                // linked as a product's default supplier. The second is each warehouse name (type
                // 2). The LEFT JOIN with "czasr_Sklep is null" keeps only names that have no row
                // yet for this shop, so running it again adds nothing. GROUP BY turns a supplier
                // with three products into a single row.
                string dodajdostepne = string.Format("Insert INTO ralrotro.[dbo].[czas_realizacji] ([czasr_Sklep], [czasr_Dostepnosc], [czasr_Jest], [czasr_Niema], [czasr_Typ], [czasr_Kolejnosc]) "
                    + Environment.NewLine + "Select {0}, c.NazwaSkrocona, '0', '0', 1, 0 "
                    + "FROM [ModelDanychContainer].[DaneAsortymentuDlaPodmiotow] b "
                    + Environment.NewLine + "INNER JOIN [ModelDanychContainer].[Asortymenty] a on (a.[Id]=b.AsortymentDlaKtoregoDostawcaPodstawowy_Id) "
                    + Environment.NewLine + "INNER JOIN [ModelDanychContainer].[Podmioty] c on (c.Id = b.Podmiot_Id) "
                    + Environment.NewLine + "Left JOIN ralrotro.[dbo].[czas_realizacji] on ([czasr_Sklep]={0} and [czasr_Dostepnosc]=c.NazwaSkrocona) "
                    + Environment.NewLine + "Where [czasr_Sklep] is null "
                    + Environment.NewLine + "Group by c.NazwaSkrocona "
                    + Environment.NewLine + "UNION "
                    + Environment.NewLine + "Select {0}, m.Nazwa, '0', '0' , 2, 0 from  [ModelDanychContainer].[Magazyny] m "
                    + Environment.NewLine + "Left JOIN ralrotro.[dbo].[czas_realizacji] on ([czasr_Sklep]={0} and [czasr_Dostepnosc]=m.Nazwa) "
                    + Environment.NewLine + "Where [czasr_Sklep] is null ", IdUstawienia);
                // Runs on Conn's current database. The target and lookup tables are qualified with
                // ralrotro, so no database switch is needed.
                Wykonaj(dodajdostepne);
            }

            // A new parameter list is built on every call. A SqlParameter already attached to one
            // command's collection cannot be added to another command.
            List<SqlParameter> pars = new List<SqlParameter>();
            pars.Add(new SqlParameter
            {
                Value = IdUstawienia,
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Int,
                ParameterName = "@sklep"
            });
            // The LEFT JOIN swaps the stored numeric type for its name from czas_typ under the
            // same column alias. A type with no match comes out as null.
            return FillDT("ds_czasRealizacji_dostepnosc", "Select [czasr_Id] ,[czasr_Sklep] ,[czasr_Dostepnosc],[czasr_Jest] ,[czasr_Niema],[czasr_WartoscJest],[czasr_WartoscNieMa], [czast_Nazwa] as [czasr_Typ], [czasr_Kolejnosc] from ralrotro.[dbo].[czas_realizacji] "
                            + "  Left JOIN [ralrotro].[dbo].[czas_typ] on ([czast_Id]=[czasr_Typ]) Where [czasr_Sklep]=@sklep", pars);
        }

        /// <summary>
        /// Lists the placeholder plus flags whose Domena is null or 62. That is the same filter
        /// FlagaInsert and FlagaWejscie use, so all three see one set of flags. On error it returns
        /// an empty list and sets ErrMsg.
        /// </summary>
        public List<Record> Flaga()
        {
            List<Record> lst = new List<Record>();
            try
            {
                using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
                {
                    string query = "Select 0 as Id, 'Brak ustawień' as Name " +
                                    "Union " +
                                    "Select Id as [Id],  Nazwa as [Name] " +
                                    "from [ModelDanychContainer].[FlagiWlasne] Where ([Domena] is null or [Domena]=62)";
                    lst = db.Database.SqlQuery<Record>(query).ToList();
                }
            }
            catch (Exception e)
            {
                ErrMsg = "Bła przy ładowaniu flagAll. Opis:" + e.Message;
            }
            return lst;
        }

        /// <summary>
        /// Same error handling as Flaga, but the SQL comes from the builder's FlagaAll text.
        /// </summary>
        public List<Record> FlagaAll()
        {
            List<Record> lst = new List<Record>();
            try
            {
                using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
                {
                    Get.Query.Nexo q = new Get.Query.Nexo();
                    string query = q.FlagaAll();
                    lst = db.Database.SqlQuery<Record>(query).ToList();
                }
            }
            catch (Exception e)
            {
                ErrMsg = "Bła przy ładowaniu flagAll. Opis:" + e.Message;
            }
            return lst;
        }

        /// <summary>
        /// Adds one flaga_wejscie row for each qualifying flag that this shop lacks. The LEFT JOIN
        /// with "flagw_Flaga is null" means a second call inserts only flags created since the
        /// first. Returns Wykonaj's success flag. Columns other than flag and shop get their table
        /// defaults.
        /// </summary>
        public bool FlagaInsert()
        {
            string query = String.Format("INSERT INTO ralrotro.dbo.flaga_wejscie "
                   + "(flagw_Flaga, flagw_Sklep) "
                    + "Select Id as flg_Id, {0} from [ModelDanychContainer].[FlagiWlasne] "
                    + "LEFT JOIN ralrotro.dbo.flaga_wejscie ON (Id=flagw_Flaga and flagw_Sklep={0}) Where flagw_Flaga is null and ([Domena] is null or [Domena]=62)", IdUstawienia);
            return Wykonaj(query);
        }

        /// <summary>
        /// Run FlagaInsert first so new flags appear here. The INNER JOIN repeats the Domena
        /// filter, so rows for flags that no longer pass it are not shown. The bracketed aliases
        /// become the DataTable's column names.
        /// </summary>
        public DataTable FlagaWejscie()
        {
            string query = "Select flagw_Id as ID, "
                               +"Nazwa as Flaga, "
                               + "flagw_Platnosc as [Płatność],  "
                               + "flagw_Dostawa as [Dostawa], "
                               + "flagw_Status as [Status], "
                               + "flagw_Aktywna as [Aktywne] "
               + "from ralrotro.dbo.flaga_wejscie inner JOIN [ModelDanychContainer].[FlagiWlasne] ON (Id=flagw_Flaga and ([Domena] is null or [Domena]=62)) "
               + "Where flagw_Sklep=@sklep";
            List<SqlParameter> pars = new List<SqlParameter>();
            pars.Add(new SqlParameter
            {
                Value = IdUstawienia,
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Int,
                ParameterName = "@sklep"
            });
            return FillDT("flaga_wejscie", query, pars);
        }

        /// <summary>
        /// Reads through the shared _db. SqlQuery maps columns by alias, so each alias must match a
        /// ConfigureStatus property. The rows are filtered on st_Sklep and sorted by name. On error
        /// it returns an empty list and ErrMsg explains why.
        /// </summary>
        public List<ConfigureStatus> LadowanieStatusow()
        {
            List<ConfigureStatus> lst = new List<ConfigureStatus>();

            string query = string.Format("Select st_Id [Id], st_SklepId [IdSklepu], st_Nazwa [Nazwa], st_Komunikat [Komunikat], "
                + "st_HTML as [HTML], st_SMS [SMS], st_msgSMS [msgSMS], st_Subject [Subject], st_Termin [Termin], "
                + "st_TerminDni [Dni], st_Paczki [Przesylka], st_Email [Email] from {1}.dbo.statusy Where st_Sklep={0} order by st_Nazwa", IdUstawienia.ToString(), "ralrotro");
            try
            {
                lst = _db.Database.SqlQuery<ConfigureStatus>(query).ToList();
            }
            catch (Exception e)
            {
                ErrMsg = "Błąd podczas ładowania statusów. Opis: " + e.Message;
            }
            return lst;
        }

        /// <summary>
        /// Placeholder Id 0 plus devices not in the recycle bin. There is no try/catch, so database
        /// errors reach the caller.
        /// </summary>
        public List<Record> LadowanieUrzadzenFiskalnych()
        {
            string query = "Select 0 as Id, 'Bez fiskalizacji' as Name "
                    + "UNION "
                    + "SELECT Id as Id, [Nazwa] as  Name "
                    + " FROM [ModelDanychContainer].[UrzadzeniaZewnetrzne] Where [IsInRecycleBin] <> cast(1 as bit)";

            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// Two literal rows. string.Format with no arguments and no braces returns the text
        /// unchanged.
        /// </summary>
        public DataTable LadowanieJezykow()
        {
            string query = string.Format("Select '0' as wartosc, 'Brak' as Nazwa Union Select 'PolaWlasne1' as wartosc, 'PolaWlasne1' as nazwa");
            return FillDT("ds_wersja_pole", query);
        }

        /// <summary>
        /// Runs after switching Conn to ralrotro, which is where the unqualified dbo.language
        /// tables resolve. Every language is listed. Where the shop has no language_sklep row, the
        /// LEFT JOIN defaults give Widok false and Pole '', so a new shop sees all languages
        /// switched off.
        /// </summary>
        public DataTable LadowanieJezykow2()
        {

            string query = string.Format("Select lang_Id as Id, lang_Nazwa as Wersja, Cast ( ISNULL(langs_Widok,'0') as bit) as Widok, IsNULL(langs_Pole, '') as Pole  from dbo.language Left JOIN dbo.language_sklep on (langs_Lang=lang_Id and langs_Sklep={0})", IdUstawienia);
            return FillDT("ds_wersja", query, null, "ralrotro");
        }

        /// <summary>
        /// Runs a statement that returns no rows and reports true on success. On an exception it
        /// returns false and ErrMsg holds the message. A non-empty baza switches Conn for the call
        /// and then switches it back. Unlike FillDT there is no finally, so an exception after the
        /// switch leaves Conn on baza.
        /// </summary>
        bool Wykonaj(string query, List<SqlParameter> par = null, string baza = null)
        {
            bool tak = true;
            ErrMsg = string.Empty;
            try
            {
                string baza_nazwa = string.Empty;

                // Null or empty baza means the statement runs in Conn's current database.
                if (baza != null && baza != string.Empty)
                {
                    baza_nazwa = Conn.Database;
                    Conn.ChangeDatabase(baza);
                }

                using (SqlCommand cmd = new SqlCommand(query, Conn))
                {
                    if (par != null && par.Count > 0)
                    {
                        foreach (var p in par)
                        {
                            cmd.Parameters.Add(p);
                        }
                    }
                    // Zero removes the command timeout, so long inserts are never cut off by the
                    // client.
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }

                if (baza != null && baza != string.Empty)
                {
                    Conn.ChangeDatabase(baza_nazwa);
                }
            }
            catch (Exception e)
            {
                tak = false;
                ErrMsg = e.Message;
            }
            return tak;
        }

        /// <summary>
        /// Returns a DataTable named dataTable. Query errors are caught, so the caller gets a table
        /// that may be empty and checks ErrMsg. With ct set to StoredProcedure, the query argument
        /// is taken as a procedure name, as LadowanieCzasuRealizacji does.
        /// </summary>
        DataTable FillDT(string dataTable, string query, List<SqlParameter> par = null, string baza = null, CommandType ct = CommandType.Text)
        {
            ErrMsg = string.Empty;
            DataTable dt = new DataTable(dataTable);
            string baza_nazwa = string.Empty;
            try
            {

                // Same temporary database switch as in Wykonaj. Queries passed with "ralrotro" use
                // unqualified table names that resolve only after this switch.
                if (baza != null && baza != string.Empty)
                {
                    // Stores the current database name. The finally block uses it as a signal that
                    // a switch happened.
                    baza_nazwa = Conn.Database;
                    Conn.ChangeDatabase(baza);
                }

                using (SqlCommand cmd = new SqlCommand(query, Conn))
                {
                    cmd.CommandType = ct;
                    if (par != null && par.Count > 0)
                    {
                        foreach (var p in par)
                        {
                            cmd.Parameters.Add(p);
                        }
                    }
                    // SqlDataAdapter.Fill opens a closed connection and closes it afterwards.
                    // ChangeDatabase needs an open connection, so calls that pass baza depend on
                    // Conn already being open.
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        da.Fill(dt);
                    }
                }

                if (baza != null && baza != string.Empty)
                {
                    // Success path restore. The finally check then sees the names match and does
                    // nothing more.
                    Conn.ChangeDatabase(baza_nazwa);
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
            }
            finally
            {
                // Restores only when a switch took place, the connection is still open and it is
                // not already back. This covers a failure inside Fill that skipped the restore
                // above.
                if (baza_nazwa != string.Empty && Conn.State == ConnectionState.Open && Conn.Database != baza_nazwa)
                {
                    Conn.ChangeDatabase(baza_nazwa);
                }
            }
            return dt;
        }

        public DataTable LadowanieNazwyProduktu()
        {
            string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
                        + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                        + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
                        + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255)); "
                        + " INSERT INTO @PolaTable VALUES ('0', 'Brak'), ('a.Nazwa', 'Nazwa - system'), ('a.Opis', 'Opis skrócony - system') ,('a.Uwagi', 'Uwagi - system'); "
                        + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
                        + "Begin "
                           + "   INSERT INTO @PolaTable (wartosc, nazwa) "
                           + "   Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
                            "    LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
                        + "End "
                         + " if exists (Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment_Adv') "
                        + " Begin "
                        + "     INSERT INTO @PolaTable (wartosc, nazwa) "
                           + "     Select 'pa.'+ p.name as wartosc, DefaultDescription as nazwa from [InsTYNKT].[Tables] t "
                           + "     INNER JOIN [InsTYNKT].[TableFields] p on (t.Id = p.TableId) "
                            + "     Where t.[Name]='Asortymenty_PolaWlasneAsortyment_Adv' "
                        + " End"
                        + " Select * from @PolaTable Order by nazwa "; ;
            return FillDT("ds_nazwa", query);
        }

        /// <summary>
        /// IsProductPrice true lists active price lists (Status 1) by title. False lists price
        /// levels. "Order by 2" sorts on the SKU text, so Id 10 comes before Id 2. The placeholder
        /// is added in C# and stays first.
        /// </summary>
        public List<Record> LadowaniePoziomowCen(bool IsProductPrice = true)
        {
            List<Record> lst = new List<Record>();

            lst.Add(new Record()
            {
                Id = 0,
                SKU = "0",
                Name = "Brak ustawienia"
            });

            string query = string.Empty;

            if (IsProductPrice)
            {
                query = "Select [Id] as Id, Cast([Id] as nvarchar(50))  as SKU, [Tytul] as Name from [ModelDanychContainer].[Cenniki] Where [Status]=1 Order by 2";
            }
            else
            {
                query = "Select [Id] as Id, Cast([Id] as nvarchar(50)) as SKU, [Nazwa] as Name from [ModelDanychContainer].[PoziomyCen] Order by 2";
            }

            using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
            {
                lst.AddRange(db.Database.SqlQuery<Record>(query).ToList());
            }
            return lst;
        }

        /// <summary>
        /// Fills the template from the builder's AllegroParowanie method. Slot {0} takes the symbol
        /// expression, {1} the extra join it needs, and {2} an optional SKU filter. An empty symbol
        /// falls back to A.Symbol. "p." expressions join the custom-field table and "pa."
        /// expressions join Adv2. Other expressions add no join.
        /// </summary>
        public List<AllegroProduct> Auctions(string symbol, int kategoria, string kategoriaString, List<string> SKUs)
        {
            string query;
            using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
            {
                if (string.IsNullOrEmpty(symbol))
                {
                    symbol = "A.Symbol";
                }

                string parametr = string.Empty;


                if (symbol.Contains("p."))
                {
                    parametr = "LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p on (p.Id=a.Id) ";
                }
                else if (symbol.Contains("pa."))
                {
                    parametr += "LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment_Adv2 pa on (pa.Id=a.Id) ";
                }

                lormeVan.Get.Query.Nexo q = new lormeVan.Get.Query.Nexo();
                string SKUsQuery = string.Empty;
                if (SKUs != null && SKUs.Count > 0)
                {
                    // Each SKU is quoted with inner single quotes doubled, and a null SKU becomes
                    // ''. For example, symbol p.PoleWlasne1 with SKUs AB and O'K gives " AND
                    // p.PoleWlasne1 IN ('AB','O''K')". A null or empty list adds no filter.
                    SKUsQuery = $" AND {symbol} IN (" + String.Join(",", SKUs.Select(s => "'" + (s ?? string.Empty).Replace("'", "''") + "'")) + ")";
                }


                query = string.Format(q.AllegroParowanie(), symbol, parametr, SKUsQuery);
                return db.Database.SqlQuery<AllegroProduct>(query).ToList();
            }

        }

        /// <summary>
        /// Reuses GetQuerySymbol and renames columns by text substitution so the result maps onto
        /// Record.SKU and Record.Name. Each Replace needs the exact substring, spacing included,
        /// that appears in GetQuerySymbol. Changing that text without matching it here leaves the
        /// columns named wartosc and nazwa, and they then no longer map.
        /// </summary>
        public List<Record> SymbolProduktu(bool extension = false)
        {
            string query = GetQuerySymbol().
                Replace("TABLE (wartosc nvarchar(255), nazwa nvarchar(255)", "TABLE (SKU nvarchar(255), Name nvarchar(255)").
                Replace("INSERT INTO @PolaTable (wartosc, nazwa)", "INSERT INTO @PolaTable (SKU, Name)").
                Replace("as wartosc", "as SKU").
                Replace("as nazwa", "as Name").
                Replace("Order by nazwa","Order by [Name]");
            return _db.Database.SqlQuery<Record>(query).ToList();
        }


        /// <summary>
        /// Same construction as LadowanieNazwyProduktu. The fixed entries are the supplier symbol
        /// 'd.Symbol' and product symbol 'a.Symbol', and the rows are sorted by nazwa, which puts
        /// "Brak" among them rather than necessarily first.
        /// </summary>
        private string GetQuerySymbol()
        {
            return "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
                        + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                        + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
                        + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255)); "
                        + " INSERT INTO @PolaTable VALUES ('0', 'Brak'), ('d.Symbol', 'Symbol dostawcy - system'), ('a.Symbol', 'Symbol - system'); "
                        + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
                        + "Begin "
                        + "   INSERT INTO @PolaTable (wartosc, nazwa) "
                        + "   Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
                         "    LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
                        + "End "
                         + " if exists (Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment_Adv') "
                        + " Begin "
                        + "     INSERT INTO @PolaTable (wartosc, nazwa) "
                           + "     Select 'pa.'+ p.name as wartosc, DefaultDescription as nazwa from [InsTYNKT].[Tables] t "
                           + "     INNER JOIN [InsTYNKT].[TableFields] p on (t.Id = p.TableId) "
                            + "     Where t.[Name]='Asortymenty_PolaWlasneAsortyment_Adv' "
                        + " End"
                        + " Select * from @PolaTable Order by nazwa ";
        }

        /// <summary>
        /// Returns the GetQuerySymbol rows as a DataTable with the untouched wartosc and nazwa
        /// columns.
        /// </summary>
        public DataTable LadowanieSymboluProduktu(bool extension = false)
        {
            string query = GetQuerySymbol(); 

            return FillDT("ds_symbol", query);
        }

        /// <summary>
        /// Fixed entries are Opis and Uwagi. Only the older custom-field table is consulted; Adv
        /// fields are not.
        /// </summary>
        public DataTable LadowanieSkroconegoOpisu()
        {
            string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
            + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
            + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
            + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255)); "
            + " INSERT INTO @PolaTable VALUES ('0', 'Brak'), ('a.Opis', 'Opis skrócony'), ('a.Uwagi', 'Uwagi'); "
            + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
            + "Begin "
            + "   INSERT INTO @PolaTable (wartosc, nazwa) "
            + "   Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
             "    LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
            + "End "
            + "Select * from @PolaTable Order by nazwa ";

            return FillDT("ds_skrocony", query);
        }

        /// <summary>
        /// Only "Brak" is fixed. There is no ORDER BY, so row order is whatever the server returns.
        /// </summary>
        public DataTable LadowanieDostepnoscProduktu()
        {
            string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
            + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
            + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
            + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255)); "
            + " INSERT INTO @PolaTable VALUES ('0', 'Brak'); "
            + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
            + "Begin "
            + "   INSERT INTO @PolaTable (wartosc, nazwa) "
            + "   Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
             "    LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
            + "End "
            + " Select * from @PolaTable ";


            return FillDT("dostepnosc", query);
        }

        /// <summary>
        /// The placeholder with SKU "0" is added in C# before any query rows. Two result shapes
        /// follow. TypeField.All merges both custom-field sources, and any other value takes only
        /// the first source that exists.
        /// </summary>
        public List<Record> LadowaniePolWlasnych(TypeField typeField = TypeField.All)
        {
            List<Record> lst = new List<Record>();

            lst.Add(new Record()
            {
                Id = 0,
                SKU = "0",
                Name = "Brak ustawienia"
            });

            string query = string.Empty;

            if (typeField == TypeField.All)
            {
                // Each block of the UNION ALL is gated by its own EXISTS, so either, both or
                // neither can contribute. COLLATE DATABASE_DEFAULT gives both sides one collation
                // for the union. LEN > 0 drops empty tokens from the split. The final fallback row
                // appears only when neither table exists, which gives two "0" entries.
                query = @"
                            DECLARE @wlasne NVARCHAR(MAX), 
                            @wlasneNazwy NVARCHAR(MAX);

                    SELECT @wlasne = PassableProperties
                    FROM DataExtensions.DataExtensionBehaviors
                    WHERE ExtensionName = 'PolaWlasneAsortyment';

                    SELECT @wlasneNazwy = DisplayNames
                    FROM DataExtensions.DataExtensionBehaviors
                    WHERE ExtensionName = 'PolaWlasneAsortyment';


                    SELECT SKU, Name
                    FROM
                    (
                        ------------------------------------------------------------------------
                        -- BLOK 1 – stara tabela: Asortymenty_PolaWlasneAsortyment
                        ------------------------------------------------------------------------
                        SELECT 
                            'p.' + a.Name AS SKU,
                            REPLACE(REPLACE(REPLACE(
                                RTRIM(LTRIM(REPLACE(b.Name, a.Name, ''))),
                                CHAR(10), ''), CHAR(13), ''), ' ', '') COLLATE DATABASE_DEFAULT AS Name
                        FROM ralrotro.dbo.splitstring(@wlasne, ' ') a
                        LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b
                            ON a.Name = LEFT(REPLACE(b.Name, CHAR(10), ''), LEN(a.Name))
                        WHERE LEN(ISNULL(a.Name, '')) > 0 AND EXISTS (SELECT 1 FROM sys.tables WHERE name = 'Asortymenty_PolaWlasneAsortyment')

                        UNION ALL

                        ------------------------------------------------------------------------
                        -- BLOK 2 – nowa tabela: Asortymenty_PolaWlasneAsortyment_Adv2
                        ------------------------------------------------------------------------
                        SELECT 
                            CASE 
                                WHEN p.TypeId = 7 THEN 'pa.L' + CAST(p.PlaceholderIndex AS NVARCHAR(50))
                                WHEN p.TypeId = 3 THEN 'pa.S' + CAST(p.PlaceholderIndex AS NVARCHAR(50))
                                WHEN p.TypeId = 1 THEN 'pa.I' + CAST(p.PlaceholderIndex AS NVARCHAR(50))
                                WHEN p.TypeId = 6 THEN 'pa.B' + CAST(p.PlaceholderIndex AS NVARCHAR(50))
                                WHEN p.TypeId = 4 THEN 'pa.D' + CAST(p.PlaceholderIndex AS NVARCHAR(50))
                                ELSE '0'
                            END AS SKU,
                            p.Name COLLATE DATABASE_DEFAULT AS Name
                        FROM DataExtensions.CurrentExtensionProperties p
                        WHERE p.EntityId = -1
                          AND p.TypeId IN (1, 3, 4, 6, 7)
                          AND EXISTS (SELECT 1 FROM sys.tables WHERE name = 'Asortymenty_PolaWlasneAsortyment_Adv2')

                    ) X

                    -- Jeśli obie tabele nie istnieją 0 brak wyników, więc dokładamy fallback:
                    UNION ALL
                    SELECT '0', 'Brak' COLLATE DATABASE_DEFAULT
                    WHERE NOT EXISTS (SELECT 1 FROM sys.tables WHERE name IN
                        ('Asortymenty_PolaWlasneAsortyment', 'Asortymenty_PolaWlasneAsortyment_Adv2')
                    );
                    ";
            }
            else
            {
                // IF / ELSE IF means that when both tables exist, only the older
                // PolaWlasneAsortyment fields are returned. Adv2 fields appear only when the older
                // table is absent.
                query = @"DECLARE @wlasne NVARCHAR(MAX), @wlasneNazwy NVARCHAR(MAX);

                    SELECT @wlasne = PassableProperties
                    FROM DataExtensions.DataExtensionBehaviors
                    WHERE ExtensionName = 'PolaWlasneAsortyment';

                    SELECT @wlasneNazwy = DisplayNames
                    FROM DataExtensions.DataExtensionBehaviors
                    WHERE ExtensionName = 'PolaWlasneAsortyment';

                    IF EXISTS (SELECT 1 FROM sys.tables WHERE name = 'Asortymenty_PolaWlasneAsortyment')
                    BEGIN
                        SELECT 
                            'p.' + a.Name AS SKU,
                            REPLACE(REPLACE(REPLACE(RTRIM(LTRIM(REPLACE(b.Name, a.Name, ''))), CHAR(10), ''), CHAR(13), ''), ' ', '') COLLATE DATABASE_DEFAULT AS Name
                        FROM ralrotro.dbo.splitstring(@wlasne, ' ') a
                        LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b
                            ON a.Name = LEFT(REPLACE(b.Name, CHAR(10), ''), LEN(a.Name))
                        Where LEN(ISNULL(a.Name, '')) > 0
                    END
                    ELSE IF EXISTS (SELECT 1 FROM sys.tables WHERE name = 'Asortymenty_PolaWlasneAsortyment_Adv2')
                    BEGIN
                        SELECT
                            CASE
                                WHEN p.TypeId = 7 THEN 'pa.L' + CAST(p.[PlaceholderIndex] AS NVARCHAR(50))
                                WHEN p.TypeId = 3 THEN 'pa.S' + CAST(p.[PlaceholderIndex] AS NVARCHAR(50))
                                WHEN p.TypeId = 1 THEN 'pa.I' + CAST(p.[PlaceholderIndex] AS NVARCHAR(50))
                                WHEN p.TypeId = 6 THEN 'pa.B' + CAST(p.[PlaceholderIndex] AS NVARCHAR(50))
                                WHEN p.TypeId = 4 THEN 'pa.D' + CAST(p.PlaceholderIndex AS NVARCHAR(50))
                                ELSE '0'
                            END AS SKU,
                            p.Name COLLATE DATABASE_DEFAULT AS Name
                        FROM DataExtensions.CurrentExtensionProperties p
                        WHERE p.EntityId = -1 AND p.TypeId IN (1, 3, 4, 6, 7)
                    END
                    ELSE
                    BEGIN
                        SELECT '0' AS SKU, 'Brak' AS Name
                    END
                    ";
            }


            using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
            {
                lst.AddRange(db.Database.SqlQuery<Record>(query).ToList());
            }
            return lst;
        }

        /// <summary>
        /// Fixed entry "Brak", plus older custom fields and Adv2 fields of TypeId 3, which take the
        /// form 'pa.S' plus the index. The caller chooses the table name. There is no ORDER BY.
        /// </summary>
        public DataTable LadowanieLokalizacja(string dataTable)
        {
            string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
            + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
            + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
            + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255)); "
            + " INSERT INTO @PolaTable VALUES ('0', 'Brak'); "
            + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
            + "Begin "
            + "   INSERT INTO @PolaTable (wartosc, nazwa) "
            + "   Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
             "    LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
            + "End "
            + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment_Adv2') "
            + " Begin "
            + "  INSERT INTO @PolaTable (wartosc, nazwa) "
            + "  Select case when p.TypeId = 7 then 'pa.L' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
            + " when p.TypeId = 3 then 'pa.S' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
            + "  else '0' end as  wartosc, " 
            + "   p.Name as nazwa " 
            + "  from DataExtensions.CurrentExtensionProperties p Where p.EntityId = -1 and p.TypeId in (3) "
            + " End"
            + " Select * from @PolaTable ";
            return FillDT(dataTable, query);
        }

        /// <summary>
        /// A single row whose wartosc is an empty string rather than the '0' used elsewhere, so
        /// code testing for "0" will not treat it as the placeholder.
        /// </summary>
        public DataTable LadowaniePolWlasnychKontrahentow(string dataTable)
        {
            string query = " Select '' as wartosc , 'Brak' as nazwa ";

            return FillDT(dataTable, query);
        }

        /// <summary>
        /// Runs in ralrotro and lists every sl_uwagi key with this shop's overrides. A missing
        /// order falls back to ROW_NUMBER by us_Id, and a missing text falls back to us_Tekst.
        /// Sorting is on the raw u_Kolejnosc, with nulls first. For example, with keys 1 to 3 and a
        /// shop row only for key 2 at order 5, keys 1 and 3 come first with Kolejność 1 and 3, then
        /// key 2 with 5.
        /// </summary>
        public DataTable LadowanieUwag()
        {
            string query = string.Format("Select us_Id [Id], us_Nazwa [Nazwa klucza], case when u_Kolejnosc is null then Row_Number() OVER (ORDER BY us_Id) else u_Kolejnosc end [Kolejność] , u_Widok [Widok], case when u_Tekst is null then us_Tekst else u_Tekst end [Tekst], u_BezPola [Tylko wartość], [u_PoleWlasne] [Pole Własne]  From sl_uwagi Left Join uwagi on(u_Klucz=us_Id and u_Sklep={0}) Order by u_Kolejnosc", IdUstawienia);
            return FillDT("uwagi", query, null, "ralrotro");
        }

        /// <summary>
        /// Returns every column of spedytorzy, so the DataTable's shape follows the table
        /// definition.
        /// </summary>
        public DataTable LadowanieSpedytorow()
        {
            string query = string.Format("Select * from spedytorzy Where sped_Sklep={0}", IdUstawienia);
            return FillDT("ds_spedytor", query, null, "ralrotro");
        }

        public DataTable LadowanieCzasuRealizacji()
        {
            List<SqlParameter> pars = new List<SqlParameter>();
            pars.Add(new SqlParameter
            {
                Value = IdUstawienia,
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Int,
                ParameterName = "@sklep"
            });
            return FillDT("ds_czasRealizacji", "proc_GetCzasRealizacji",
                pars,
                "ralrotro", CommandType.StoredProcedure);
        }

        /// <summary>
        /// Persons who are both a user and an employee, after a placeholder with uz_Id 0. The
        /// display name is "Imie Nazwisko". With SQL Server's default null handling, a null part
        /// makes the whole name null. There is no ORDER BY.
        /// </summary>
        public DataTable LadowaniePracownikow(string dataTable)
        {
            string query = "Select 0 as uz_Id, 'Brak ustawienia' as Pracownik "
                + "UNION Select "
                + " Distinct p.Id as uz_Id, p.Imie + ' ' + p.Nazwisko as Pracownik from [ModelDanychContainer].[Uzytkownicy] u "
                + " INNER JOIN [ModelDanychContainer].Osoby p on(p.Id = u.Osoba_Id) "
                + " Inner JOIN [ModelDanychContainer].Pracownicy prac on (prac.Osoba_Id = u.Osoba_Id) ";
            return FillDT(dataTable, query);
        }

        /// <summary>
        /// Active currencies, with the symbol used as both value and label, after a '0'
        /// placeholder.
        /// </summary>
        public DataTable LadowanieWalut(string dataTable)
        {
            string query = string.Format("Select '0' as wartosc, 'Brak' as nazwa " +
                                         "Union " +
                                         " Select symbol as wartosc, symbol as nazwa from  [ModelDanychContainer].Waluty Where Aktywna=1");

            return FillDT(dataTable, query);
        }

        /// <summary>
        /// Lists print templates filtered on Typ 13900, after a '0' placeholder.
        /// </summary>
        public DataTable LadowanieRaportow(string dataTable)
        {
            string query = "Select '0' as wartosc, 'Brak' as nazwa " +
               "Union " +
               " SELECT [Id] as wartosc, [Nazwa]  as nazwa  FROM [ModelDanychContainer].[WzorceWydrukow] " +
               "Where Typ = 13900";

            return FillDT(dataTable, query);
        }

        /// <summary>
        /// Every person linked to a user. DISTINCT removes duplicates from several logins, and
        /// there is no placeholder.
        /// </summary>
        public DataTable LadowanieHandlowcow()
        {
            string query = string.Format("Select  Distinct p.Id as uz_Id, p.Imie as  uz_Imie, p.Nazwisko as uz_Nazwisko from [ModelDanychContainer].[Uzytkownicy] u "
                + " INNER JOIN[ModelDanychContainer].Osoby p on(p.Id = u.Osoba_Id)");

            return FillDT("pracownicy_handlowcy", query);
        }

        /// <summary>
        /// Runs in ralrotro, where the unqualified handlowcy resolves, and filters on the current
        /// shop.
        /// </summary>
        public DataTable LadowanieHandlowcowS2S()
        {
            string query = string.Format("Select han_Id as Id , han_Sklep as [Sklep], han_Imie as [Imię], han_Nazwisko as Nazwisko, han_Email as [e-mail], han_Telefon [Telefon] "
                        + " from handlowcy Where han_Sklep={0}", IdUstawienia);
            return FillDT("pracownicy_handlowcy_s2s", query, null, "ralrotro");
        }

        /// <summary>
        /// Builds integer keys from two sources. Custom fields named PoleWlasneN give N with
        /// poleWlasne 1; PoleWlasne3, for example, becomes 3. Every CurrentExtensionProperties row
        /// with EntityId -1 gives its Id with poleWlasne 0. The INNER JOIN to parametry then keeps
        /// only keys configured for this shop. A null par_Eksport is read as false.
        /// </summary>
        public List<ProductParametr> LadowanieParametrow(string dt = "")
        {
            string query = string.Format("Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
                    + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                    + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                    + "DECLARE @PolaTable TABLE (wartosc int, nazwa nvarchar(255), poleWlasne bit );  "
                    + "if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
                    + "Begin  " +
                    "INSERT INTO @PolaTable (wartosc, nazwa, poleWlasne) Select Cast(replace(a.Name,'PoleWlasne','') as int) as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa, 1 from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
                    " LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name))) " +
                    " Where "+
                    "  Cast(replace(a.Name,'PoleWlasne','') as int) is not null End  "
                    + "  INSERT INTO @PolaTable(wartosc, nazwa, poleWlasne) Select p.Id wartosc, p.Name as nazwa, cast(0 as bit) as poleWlasne from DataExtensions.CurrentExtensionProperties p Where p.EntityId = -1  " + Environment.NewLine + "Select par_Id as Id, " + Environment.NewLine + "wartosc as ProgramId, " + Environment.NewLine + "nazwa as Nazwa, " + Environment.NewLine + "Convert(bit, case when par_Eksport is null then '0' else ISNULL(par_Eksport, '0') end) as Eksport, " + Environment.NewLine + "poleWlasne as [PoleWlasne], " + Environment.NewLine + "par_Order as [Kolejnosc]  " + Environment.NewLine + "from  @PolaTable A  " + Environment.NewLine + "INNER JOIN ralrotro.[dbo].[parametry] on (par_SubId=A.Wartosc and par_Sklep={0})", IdUstawienia);

            // Uses the shared _db with no try/catch. Aliases must match ProductParametr
            // properties.
            return _db.Database.SqlQuery<ProductParametr>(query).ToList();

        }

        /// <summary>
        /// Lists every candidate key, with Atrybut true when this shop has an atrybuty row. In the
        /// Adv insert, INSERT maps columns by position: DefaultDescription fills nazwa and the
        /// constant 0 fills poleWlasne. "Order by 4" sorts on [Pole Własne], so Adv rows (0) come
        /// before custom fields (1).
        /// </summary>
        public DataTable LadowanieAtrybutow()
        {
            string query = string.Format("Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
                    + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                    + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                    + "DECLARE @PolaTable TABLE (wartosc int, nazwa nvarchar(255), poleWlasne bit );  "
                    + "if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
                    + "Begin  " +
                    " INSERT INTO @PolaTable (wartosc, nazwa, poleWlasne) Select Cast(replace(a.Name,'PoleWlasne','') as int) as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa, 1 from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
                    " LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))  " +
                    " Where " +
                    "  Cast(replace(a.Name,'PoleWlasne','') as int) is not null End "+ 
                    "  if exists (Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment_Adv') Begin " +
                    "    INSERT INTO @PolaTable (wartosc, nazwa, poleWlasne) " +
                    "	 Select p.Id wartosc, DefaultDescription, 0 as nazwa from [InsTYNKT].[Tables] t " +
                    "   INNER JOIN [InsTYNKT].[TableFields] p on (t.Id = p.TableId) " +
                        "   " +
                        "   Where t.[Name]='Asortymenty_PolaWlasneAsortyment_Adv' End" +
                    " Select " +
                    " wartosc as Id, nazwa as Nazwa, Convert(bit, case when atr_Id is null then '0' else '1' end) as Atrybut, poleWlasne as [Pole Własne] from " +
                    " @PolaTable A "
                    + "Left JOIN ralrotro.dbo.atrybuty on (atr_SubId=A.Wartosc and atr_Sklep={0}) Order by 4", IdUstawienia);
            return FillDT("atrybuty", query);
        }

        /// <summary>
        /// Placeholder fp_Id 0 is named '-Brak-'. A null payment term is read as 0. The rows are
        /// sorted by name.
        /// </summary>
        public DataTable LadowanieFormyPlatnosci(string table)
        {
            string query = "Select 0 as fp_Id, '-Brak-' as fp_Nazwa, 0 as fp_Typ , 0 as fp_Termin "
                            +  "Union Select Id as fp_Id, Nazwa as fp_Nazwa, "
                              +"[TypPlatnosci_Id] as fp_Typ, " +
                              "ISNULL([TerminPlatnosci],0) as fp_Termin from [ModelDanychContainer].[FormyPlatnosci] Order by fp_Nazwa";
            return FillDT(table, query);
        }

        /// <summary>
        /// A single fixed weight source, returned as a table so it binds like the other option
        /// lists.
        /// </summary>
        public DataTable LadowanieWag()
        {
            string query = "Select 'j.Masa' as wartosc , 'Masa - system' as nazwa";

            return FillDT("wagaProduktu", query);
        }

        /// <summary>
        /// Same construction as LadowanieNazwyProduktu, with a manufacturer short-name entry
        /// instead of the product text fields.
        /// </summary>
        public DataTable LadowanieNazwyProducenta()
        {
            string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
                        + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                        + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
                        + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255)); "
                        + " INSERT INTO @PolaTable VALUES ('0', 'Brak'), ('producent.NazwaSkrocona', 'Producent - System'); "
                        + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
                        + "Begin "
                        + "   INSERT INTO @PolaTable (wartosc, nazwa) "
                        + "   Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
                         "    LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
                        + "End "
                         + " if exists (Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment_Adv') "
                        + " Begin "
                        + "     INSERT INTO @PolaTable (wartosc, nazwa) "
                           + "     Select 'pa.'+ p.name as wartosc, DefaultDescription as nazwa from [InsTYNKT].[Tables] t "
                           + "     INNER JOIN [InsTYNKT].[TableFields] p on (t.Id = p.TableId) "
                            + "     Where t.[Name]='Asortymenty_PolaWlasneAsortyment_Adv' "
                        + " End"
                        + " Select * from @PolaTable Order by nazwa ";

            return FillDT("nazwaProducenta", query);
        }

        /// <summary>
        /// Procedure call run in ralrotro with no parameters.
        /// </summary>
        public DataTable LadowaniePlatnosciSubiekt()
        {
            return FillDT("SubiektPlatnosci", "proc_ListaSubiektPlatnosci2", null, "ralrotro", CommandType.StoredProcedure);
        }

        /// <summary>
        /// Lists all shops without filtering on IdUstawienia, so it works before a shop is chosen.
        /// </summary>
        public DataTable LadowanieUstawien()
        {
            return FillDT("ds_ust", "Select s_Id [Id], s_Nazwa [Nazwa], s_Default [Domyślny], s_Webserwis [Webserwis] from sklepy", null, "ralrotro");
        }

        /// <summary>
        /// A positive oddzial keeps only warehouses linked to that unit; for example, 4 adds the
        /// condition JednostkiOrganizacyjne_Id = 4. Zero or a negative value lists them all. "Order
        /// by 2" sorts the placeholder with the names.
        /// </summary>
        public List<Record> LadowanieMagazynow(int oddzial = 0)
        {
            var records = new List<Record>();
            string query = String.Empty;
            if (oddzial > 0)
            {
                 query = "Select 0 as Id, 'Brak ustawienia' as Name "
                + "Union "
                + "Select Id as Id, Nazwa as Name "
                    + "from [ModelDanychContainer].[Magazyny]"
                    + "INNER JOIN [ModelDanychContainer].[MagazynJednostkaOrganizacyjna] ON (Id = [Magazyny_Id] AND [JednostkiOrganizacyjne_Id] = " + oddzial.ToString()+")"
                + "Order by 2";
            }
            else
            {
                 query = "Select 0 as Id, 'Brak ustawienia' as Name "
                + "Union "
                + "Select Id as Id, Nazwa as Name "
                    + "from [ModelDanychContainer].[Magazyny] "
                + "Order by 2";
            }

            using (bralaVik.model.modelRegistry db = new bralaVik.model.modelRegistry(ConnStr))
            {
                records.AddRange(db.Database.SqlQuery<Record>(query).ToList());
            }
            return records;
        }

        /// <summary>
        /// No placeholder row; shared _db; errors propagate.
        /// </summary>
        public List<Record> LadowanieGrupyKh()
        {
            string query = "Select Id, Nazwa as Name from [ModelDanychContainer].[Grupy] Order by Nazwa";
            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// DataTable selects both the query and the name of the returned table. The filtr_Typ
        /// values are 1 for manufacturers (Rola 3), 2 for suppliers and 3 for product groups, and
        /// each must match what is stored in ralrotro.dbo.filtr. [Włącz] is true when a row for this
        /// shop exists. Any other key leaves the query empty, and FillDT reports the error through
        /// ErrMsg.
        /// </summary>
        public DataTable Filtr(string DataTable)
        {
            string query = string.Empty;
            switch (DataTable)
            {
                case "producent":
                    // Manufacturers are reached through Asortyment_Id and Rola 3. DISTINCT turns
                    // one manufacturer of many products into one row.
                    query = string.Format("Select Distinct c.Id as Id,  c.NazwaSkrocona as Nazwa, Convert(bit, case when filtr_SubiektId is null then 0 else 1 end) as [Włącz] "
                        + "FROM [ModelDanychContainer].[DaneAsortymentuDlaPodmiotow] b "
                        +"INNER JOIN [ModelDanychContainer].[Asortymenty] a on (a.[Id]=b.Asortyment_Id) "
                        +"INNER JOIN [ModelDanychContainer].[Podmioty] c on (c.Id = b.Podmiot_Id) "
                        +"Left JOIN ralrotro.dbo.filtr on (filtr_SubiektId=c.Id and filtr_Typ={0} and filtr_Sklep={1}) "
                        + "Where b.Rola=3", 1, IdUstawienia);
                    break;
                case "dostawca":
                    // Suppliers are reached through the default-supplier link, with no Rola
                    // filter. DISTINCT again gives one row per supplier.
                    query = string.Format("Select Distinct c.Id as Id,  c.NazwaSkrocona as Nazwa, Convert(bit, case when filtr_SubiektId is null then 0 else 1 end) as [Włącz] "
                                    + "FROM [ModelDanychContainer].[DaneAsortymentuDlaPodmiotow] b "
                                   + "INNER JOIN [ModelDanychContainer].[Asortymenty] a on (a.[Id]=b.AsortymentDlaKtoregoDostawcaPodstawowy_Id) "
                                    + "INNER JOIN [ModelDanychContainer].[Podmioty] c on (c.Id = b.Podmiot_Id) "
                                   + "Left JOIN ralrotro.dbo.filtr on (filtr_SubiektId=c.Id and filtr_Typ={0} and filtr_Sklep={1}) "
                                    , 2, IdUstawienia);

                    break;
                case "grupy":
                    // Only groups outside the recycle bin, sorted by name.
                    query = string.Format("Select Id, Nazwa, Convert(bit, case when filtr_SubiektId is null then 0 else 1 end) as [Włącz] from [ModelDanychContainer].[GrupyAsortymentu] "
                        + "Left JOIN ralrotro.dbo.filtr on (filtr_SubiektId=Id and filtr_Typ=3 and filtr_Sklep={0}) "
                        + "Where [IsInRecycleBin]=0 Order by Nazwa ", IdUstawienia);
                    break;
            }
            return FillDT(DataTable, query);
        }

        /// <summary>
        /// Document categories tied to the configuration with Symbol 'ZK', excluding recycled ones,
        /// after a placeholder.
        /// </summary>
        public List<Record> LadowanieKategorii()
        {
            string query = "Select 0 as Id, 'Brak ustawienia' as Name "
                            + "Union "
                        +"Select kd.Id as Id, kd.Nazwa as Name "
                    + "from [ModelDanychContainer].[KategoriaDokumentuKonfiguracja1] kk "
                    + "Inner JOIN [ModelDanychContainer].Konfiguracje k on(k.Id = kk.Konfiguracje_Id and k.Symbol = 'ZK') "
                    + "Inner JOIN [ModelDanychContainer].[KategorieDokumentow] kd on(kd.Id = kk.KategorieDokumentu_Id and kd.IsInRecycleBin= 0) "
                   + "Order by 2 ";
            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// Same as LadowanieKategorii but for the configuration with Symbol 'FS'.
        /// </summary>
        public List<Record> LadowanieKategoriiInv()
        {
            string query = "Select 0 as Id, 'Brak ustawienia' as Name "
                            + "Union "
                        + "Select kd.Id as Id, kd.Nazwa as Name "
                    + "from [ModelDanychContainer].[KategoriaDokumentuKonfiguracja1] kk "
                    + "Inner JOIN [ModelDanychContainer].Konfiguracje k on (k.Id = kk.Konfiguracje_Id and k.Symbol = 'FS') "
                    + "Inner JOIN [ModelDanychContainer].[KategorieDokumentow] kd on(kd.Id = kk.KategorieDokumentu_Id and kd.IsInRecycleBin= 0) "
                   + "Order by 2 ";
            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// The column argument becomes part of the WHERE as a.&lt;column&gt; = 1. The query returns
        /// at most five kit and component symbol pairs where the component quantity is zero. Both
        /// columns are aliased tw_Symbol, and the adapter renames the second one (tw_Symbol1) to
        /// keep DataTable column names unique.
        /// </summary>
        public DataTable SprawdzZestawy(string column)
        {
            string query = string.Format("Select TOP 5 a.Symbol as tw_Symbol, c.Symbol as tw_Symbol from [ModelDanychContainer].[Asortymenty]  a "
                    + "Inner JOIN [ModelDanychContainer].[SkladnikiKompletu] b on (b.[Komplet_Id] = a.Id) "
                    + "Inner JOIN [ModelDanychContainer].[Asortymenty] c on (b.[Skladnik_Id] = c.Id) "
                    + "Where a.{0} = 1 and b.Ilosc =0", column);
            return FillDT("komplety", query);
        }

        /// <summary>
        /// Fixed entries also include PelnaCharakterystyka, which is a bare name rather than an
        /// aliased column. Only the older custom-field table is read.
        /// </summary>
        public DataTable LadowanieOpisu()
        {
            string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
                        + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                        + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
                        + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255)); "
                        + " INSERT INTO @PolaTable VALUES ('0', 'Brak'), ('PelnaCharakterystyka', 'Pelna charakterystyka pozycji - System'), ('a.Opis', 'Opis skrócony'), ('a.Uwagi', 'Uwagi'); "
                        + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
                        + "Begin "
                        + "   INSERT INTO @PolaTable (wartosc, nazwa) "
                        + "   Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
                         "    LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
                        + "End "
                        + "Select * from @PolaTable Order by nazwa ";

            return FillDT("ds_poleopis", query);
        }

        /// <summary>
        /// Reads the whole mapping table, with no shop filter. The name is fully qualified, so no
        /// database switch is needed.
        /// </summary>
        public DataTable LadowanieRotacjiSubiekt()
        {
            string query = @"SELECT [rotm_Id] as Id
                      ,[rotm_Odpowiednik] as Odpowiednik
                      ,[rotm_NazwaDostawa] as NazwaDostawa
                      ,[rotm_SubiektMagazynId] as SubiektMagazynId
                      ,[rotm_Aktywny] as Aktywny
                  FROM [ralrotro].[dbo].[rotacja_mapa]";

            return FillDT("SubiektRotacja", query);
        }

        /// <summary>
        /// Two literal rows with tinyint Ids. UNION ALL keeps both without a duplicate check.
        /// </summary>
        public DataTable LadowanieRotacjiSubiektTypy()
        {
            string query = @"SELECT Cast(1 as tinyint) as Id,
                    'Rotacja wysyłkowa' as Opis
                    UNION SELECT ALL
                    Cast(2 as tinyint) as Id,
                    'Parowanie pod magazyn odbioru' as Opis";

            return FillDT("SubiektRotacjaTypy", query);
        }

        /// <summary>
        /// Mapping rows for the current IdUstawienia only.
        /// </summary>
        public DataTable LadowanieMapyWzorcowWydrukow()
        {
            string query = @"SELECT [wwm_Id] 
                  ,[wwm_TypDokumentu]
                  ,[wwm_WzorzecWydruku]
              FROM [ralrotro].[dbo].[wzorce_wydruku_mapa] WHERE wwm_Ustawienie = " + IdUstawienia.ToString();

            return FillDT("SubiektMapaWzorceWydrukow", query);
        }

        /// <summary>
        /// Only templates marked active.
        /// </summary>
        public DataTable LadowanieWzorcowWydrukow()
        {
            string query = @"SELECT ww.[Id]  as Id,     
                ww.[Nazwa] as Nazwa 
                FROM [ModelDanychContainer].[WzorceWydrukow] ww
                Where ww.Aktywny='1'  ";

            return FillDT("SubiektWzorceWydrukow", query);
        }

        /// <summary>
        /// The Id column is not selected, so EF leaves Record.Id at its default. SKU is the
        /// currency symbol and Name reads "Nazwa [Symbol]".
        /// </summary>
        public List<Record> LadowanieWalut()
        {
            string query = @"SELECT [Symbol] as SKU, 
                    Nazwa + ' [' + [Symbol] + ']' as Name 
                    FROM [ModelDanychContainer].[Waluty]
                    Where Aktywna='1' ";

            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// Same two sources as LadowanieParametrow, but with no join to parametry. It returns every
        /// candidate, with rows whose key is null removed.
        /// </summary>
        public List<AddProductParametr> DodawanieParametrow()
        {
            string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
                    + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                    + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                    + "DECLARE @PolaTable TABLE (wartosc int, nazwa nvarchar(255), poleWlasne bit );  "
                    + "if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
                    + "Begin  "
                    + "INSERT INTO @PolaTable (wartosc, nazwa, poleWlasne) Select Cast(replace(a.Name,'PoleWlasne','') as int) as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa, 1 from ralrotro.dbo.splitstring(@wlasne, ' ') a "
                    + "LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))  "
                    + "Where "+
                    " Cast(replace(a.Name,'PoleWlasne','') as int) is not null End   "
                    + "INSERT INTO @PolaTable (wartosc, nazwa, poleWlasne) "
                    +"Select p.Id wartosc, p.Name as nazwa , cast(0 as bit) as  poleWlasne from DataExtensions.CurrentExtensionProperties p Where p.EntityId = -1 " +
                    "Select  wartosc as Id, nazwa as Nazwa, poleWlasne as [Pole] from  @PolaTable A  Where A.wartosc is not null ";
            return _db.Database.SqlQuery<AddProductParametr>(query).ToList();
        }

        /// <summary>
        /// This and the following fixed lists hold just a placeholder with a null Id and SKU "0",
        /// so settings that have no real source here still offer an unset choice.
        /// </summary>
        public List<Record> KodyTransakcji()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              }
            };
        }

        /// <summary>
        /// The SKU values hold SQL expressions, such as a column of the dok alias, rather than
        /// identifiers. They are presumably placed into other queries.
        /// </summary>
        public List<Record> PoleNumeruPaczki()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              },
              new Record {
                  Id =  null,
                  SKU = "dok.NumerPrzesylki",
                  Name = "Numer przesyłki (z NEXO)"
              }
            };
        }

        /// <summary>
        /// "GetDate()" is a SQL function call, so choosing it takes the current server date rather
        /// than a document field.
        /// </summary>
        public List<Record> PoleDatyPaczki()
        {
            return new List<Record>()
            {
              new Record {
                  Id =  null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              },
                 new Record {
                  Id =  null,
                  SKU = "GetDate()",
                  Name = "Data Obecna"
              },
              new Record {
                  Id =  null,
                  SKU = "dok.DataWydaniaWystawienia",
                  Name = "Data wydania zamówienia"
              }
            };
        }

        /// <summary>
        /// The inner quotes in "'Inny'" make it a SQL string literal. s.Nazwa and delivery_ShopCode
        /// are column references.
        /// </summary>
        public List<Record> PoleSpedytoraPaczki()
        {
            return new List<Record>()
            {
              new Record {
                  Id =  null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              },
                 new Record {
                  Id =  null,
                  SKU = "'Inny'",
                  Name = "Inny"
              },
              new Record {
                  Id =  null,
                  SKU = "delivery_ShopCode",
                  Name = "Na podstawie wpisu w Sposobach dostawy"
              },
               new Record {
                  Id =  null,
                  SKU = "s.Nazwa",
                  Name = "Sposób dostawy (z NEXO)"
              }
            };
        }

        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> Users()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              }
            };
        }

        /// <summary>
        /// Unlike the neighbouring lists, this placeholder has Id 0 rather than null.
        /// </summary>
        public List<Record> RachunkiBankowe()
        {
            return new List<Record>()
            {
              new Record {
                  Id = 0,
                  SKU = "0",
                  Name = "Brak ustawienia"

              }
            };
        }

        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> GroupPrices()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"

              }
            };
        }


        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> DefaultUnits()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"

              }
            };
        }

        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> PolePlatnosciPaczki()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              }
            };
        }

        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> PoleNumeruFakturyPaczki()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              }
            };
        }

        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> PoleDatyFakturyPaczki()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              }
            };
        }

        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> PoleSpedytoraFakturyPaczki()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              }
            };
        }

        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> PolePlatnosciFakturyPaczki()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              }
            };
        }

        /// <summary>
        /// Placeholder only, null Id.
        /// </summary>
        public List<Record> PoleMM()
        {
            return new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia"
              }
            };
        }

        /// <summary>
        /// The placeholder is added first. Query rows carry the configuration Id as text in SKU and
        /// the document type in Helper. Id is not selected, so it stays null. A default
        /// configuration gets " (systemowy)" appended to its title.
        /// </summary>
        public List<Record> UserDocuments()
        {
            var records = new List<Record>()
            {
              new Record {
                  Id = null,
                  SKU = "0",
                  Name = "Brak ustawienia",
                  Helper = null
              }
            };

            string query = "Select Cast(Id as nvarchar(255)) as SKU, case when Domyslna =1 then Tytul +' (systemowy)' else Tytul  end as [Name], TypDokumentu as  [Helper] " +
                 "  from [ModelDanychContainer].[Konfiguracje] Where TypDokumentu in (1 , 16777216) ";
            records.AddRange(_db.Database.SqlQuery<Record>(query).ToList());

            return records;
        }

        /// <summary>
        /// The list starts with the C# placeholder, and the SQL adds its own '0'/'Brak' row, so two
        /// SKU "0" entries are always present. Adv2 fields of TypeIds 7, 6, 3 and 1 map to 'pa.L',
        /// 'pa.B', 'pa.S' and 'pa.I' plus PlaceholderIndex.
        /// </summary>
        public List<Record> PolaWlasne(string where = "")
        {
            List<Record> lst = new List<Record>();

            lst.Add(new Record()
            {
                Id = 0,
                SKU = "0",
                Name = "Brak ustawienia"
            });

            string query = "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); "
                        + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'; "
                        + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
                        + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255)); "
                        + " INSERT INTO @PolaTable VALUES ('0', 'Brak'); "
                        + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') "
                        + "Begin "
                        + "   INSERT INTO @PolaTable (wartosc, nazwa) "
                        + "   Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa from ralrotro.dbo.splitstring(@wlasne, ' ') a " +
                         "    LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
                        + "End "
                        + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment_Adv2') "
                        + " Begin "
                        + "INSERT INTO @PolaTable (wartosc, nazwa) "
                        + "Select case when p.TypeId = 7 then 'pa.L' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
                            +"when p.TypeId = 3 then 'pa.S' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
                            +" when p.TypeId = 1 then 'pa.I' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
                            +" when p.TypeId = 6 then 'pa.B' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
                        + "  else '0' end as  wartosc, " +
                        "   p.Name as nazwa " +
                        "  from DataExtensions.CurrentExtensionProperties p Where p.EntityId = -1 and p.TypeId in (7,6,3,1)"
                        + " End"
                        + " Select wartosc as SKU, nazwa as Name from @PolaTable ";

            lst.AddRange(_db.Database.SqlQuery<Record>(query).ToList());

            return lst;
        }

        /// <summary>
        /// Documents with symbol 'ZD' entered fewer than `days` day boundaries ago. DATEDIFF counts
        /// midnights crossed, so with days 7 an entry from 6 days back is included and one from 7
        /// days back is not. With days 0 only future-dated entries qualify.
        /// </summary>
        public List<SupplierOrder> Label4Orders(int days)
        {
            var lst = new List<SupplierOrder>();

            string query = string.Format("Select d.Id as ID , d.NumerWewnetrzny_PelnaSygnatura as Number, " +
                             " f.NazwaSkrocona  as Supplier,  f.NIPSformatowany as TaxID, " +
                             " d.[DataWprowadzenia] as [Date], cast(d.[KwotaDoZaplaty] as decimal (15, 4)) as Gross, " +
                             " cast(d.Wartosc_NettoPoRabacie as decimal (15, 4)) as Net, " +
                             " w.Symbol as Currency " +
                             " from [ModelDanychContainer].[Dokumenty] d  " +
                             " Left JOIN [ModelDanychContainer].[Waluty] w on (d.Dokument_Waluta_Id = w.Id) " +
                             " LEFT JOIN [ModelDanychContainer].[Podmioty] f on(d.PodmiotId= f.Id) " +
                             " Left JOIN [ModelDanychContainer].[Panstwa] kraj on (f.[Podmiot_PanstwoRejestracji_Id] = kraj.Id) " +
                             " LEFT JOIN [ModelDanychContainer].[Kontakty] mail on(mail.Podmiot_Id= f.Id and mail.Rodzaj_Id=3 and mail.Podstawowy='1') " +
                             " Left JOIN [ModelDanychContainer].[FormyPlatnosci]  fp on(d.FormaPlatnosciId= fp.[Id]) " +
                             " Left JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] ap on (ap.Podmiot_Id = f.id and ap.PodmiotAdresuPodstawowego_Id=f.Id) " +
                             " Left JOIN [ModelDanychContainer].[AdresySzczegoly] adres on(ap.Id= adres.Adres_Id) " +
                             "where d.Symbol in ('ZD') " +
                             "and DATEDIFF ( day , d.[DataWprowadzenia], GETDATE()) < {0}", days);
            lst.AddRange(_db.Database.SqlQuery<SupplierOrder>(query).ToList());

            return lst;
        }

        /// <summary>
        /// Document Ids are joined with commas into the IN list; for example, 12 and 15 give "in
        /// (12,15)". An empty list produces "in ()", which SQL Server rejects, so the call throws.
        /// Casting the quantity to int truncates it, so 2.75 becomes 2.
        /// </summary>
        public List<SupplierItemOrder> Label4ItemOrders(List<int> documents)
        {
            var lst = new List<SupplierItemOrder>();

            string query = string.Format("Select cast( p.Dokument_Id as int) as Document, p.AsortymentAktualnyId as Item," +
                "a.Nazwa  as [Name] , " +
                "cast(p.Ilosc as int) as Qty,  " +
                "a.Symbol as SKU " +
                " from [ModelDanychContainer].[PozycjeDokumentu] p " +
                " INNER JOIN [ModelDanychContainer].Asortymenty a on (p.AsortymentAktualnyId= a.Id) " +
                " Where p.Dokument_Id in ({0})", string.Join(",", documents.Select(a => a)));
            lst.AddRange(_db.Database.SqlQuery<SupplierItemOrder>(query).ToList());

            return lst;
        }

        /// <summary>
        /// Each Id pairs with a SKU string. Ids 0 and 1 use "False" and "True", while 2 and 3 use
        /// their own digits.
        /// </summary>
        public List<Record> Rezerwacja()
        {
            return new List<Record>()
            {
                new Record
                {
                    Id = 0,
                    SKU = "False",
                    Name = "Bez rezerwacji"
                },
                new Record
                {
                    Id = 1,
                    SKU = "True",
                    Name = "Rezerwacja stanu"
                },
                 new Record
                 {
                     Id = 2,
                     SKU = "2",
                     Name = "Cześciowa rezerwacja dostaw"
                 },
                  new Record
                  {
                      Id = 3,
                      SKU = "3",
                      Name = "Pełna rezerwacja dostaw"
                  }
            };
        }

        /// <summary>
        /// One fixed entry. SKU is not set.
        /// </summary>
        public List<Record> Companies()
        {
            return new List<Record>()
            {
                new Record
                {
                    Id = 0,
                    Name = "Nie dotyczy"
                }
            };
        }

        /// <summary>
        /// Four fixed choices with Ids 0 to 3 and no SKU, so consumers store the Id.
        /// </summary>
        public List<Record> AssignmentOfContract()
        {
            return new List<Record>()
            {
                new Record
                {
                    Id = 0,
                    Name = "Bez identyfikatora"
                },
                new Record
                {
                    Id = 1,
                    Name = "Transakcja płatności"
                },
                new Record
                {
                    Id = 2,
                    Name = "Numer przesyłki",
                },
                new Record
                {
                     Id = 3,
                    Name = "Numer zamówienia (zewnętrzny)"
                }
            };
        }


        /// <summary>
        /// Id 0 is the prompt entry with SKU "0". Every other entry carries a fixed identifier
        /// string in SKU, and that string is the value to store, not the Id.
        /// </summary>
        public List<Record> RWIssueMethod()
        {
            return new List<Record>()
            {
                new Record
                {
                    Id = 0,
                    SKU = "0",
                    Name = "Wybór sposobu wyliczania ceny RW"
                },
                  new Record
                  {
                      Id = 1,
                      SKU = "5a0fbe82-98d9-409a-897d-0803bb54d264",
                      Name = "Wyliczanie ceny bazowej wg średniej ważonej ceny z istniejących dostaw"
                  },
                   new Record
                   {
                       Id = 2,
                       SKU = "50cc400a-ed68-491c-861b-b2bbeda30cf2",
                       Name = "Wyliczanie ceny bazowej wg ceny z najmłodszej istniejącej dostawy"
                   },
                   new Record
                   {
                       Id = 3,
                       SKU = "ebc0b53a-85af-42fa-9086-b6da108b5bcc",
                       Name = "Wyliczanie ceny bazowej wg ceny z najstarszej istniejącej dostawy"
                   },
                   new Record
                   {
                       Id = 4,
                       SKU = "3d4905fa-ac19-470f-a7f3-8f85e36504d6",
                       Name = "Wyliczanie ceny bazowej wg wartości składników"
                   },
                   new Record
                   {
                       Id = 5,
                       SKU = "8e20ffe2-72c4-4ae7-b221-86f989253e0d",
                       Name = "Wyliczanie ceny bazowej wg średniej arytmetycznej z istniejących dostaw"
                   },
                   new Record
                   {
                       Id = 6,
                       SKU = "2940f592-00dd-4dfc-9d3e-d3989382542f",
                       Name = "Wyliczanie ceny bazowej wg ostatniej ceny zakupu"
                   },
                   new Record
                   {
                       Id = 7,
                       SKU = "b334d47f-3eb2-488b-917a-5538deee3bfb",
                       Name = "Wyliczanie ceny bazowej wg minimalnej ceny dostawy"
                   },
                   new Record
                   {
                       Id = 8,
                       SKU = "3cfa0b80-6fe7-4db8-97a2-0c14e2a0fcaf",
                       Name = "Wyliczanie ceny bazowej wg minimalnej ceny z istniejącej dostawy"
                   },
                   new Record
                   {
                       Id = 9,
                       SKU = "5b31c4c8-92e8-44ec-a7d5-dea71c1b871a",
                       Name = "Wyliczanie ceny bazowej wg maksymalnej ceny z istniejącej dostawy"
                   },
                   new Record
                   {
                       Id = 10,
                       SKU = "e0ac4aa0-2e59-4ba4-9330-c0da1fe64ed8",
                       Name = "Wyliczanie ceny bazowej wg maksymalnej ceny dostawy"
                   },
                  new Record
                  {
                      Id = 11,
                      SKU = "28de113a-b1d2-4ece-b169-7c9d9ce174b4",
                      Name = "Wyliczanie ceny bazowej wg ostatniej ceny przychodu"
                  },
                  new Record
                  {
                      Id = 12,
                      SKU = "4c2e382c-9a47-4d54-a433-0bc1cb3070de",
                      Name = "Wyliczanie ceny bazowej wg ceny z ostatniej dostawy"
                  }
            };
        }
    }
}
