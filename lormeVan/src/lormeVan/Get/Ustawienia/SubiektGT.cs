/*
 * Builds the option lists and configuration tables for setting up one shop entry, identified by
 * IdUstawienia. Lookup data comes from the database behind ConnStr, and per-shop settings come
 * from the ralrotro database. Two data paths run side by side. Typed lists are either built in
 * code or filled by Entity Framework's SqlQuery, using the shared _db context or a short-lived
 * modelRegistry. DataTable and bool results go through FillDT and Wykonaj on the SqlConnection
 * Conn, which the caller assigns. Those two helpers can switch Conn to another database for one
 * command and back; other queries reach ralrotro through three-part names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using bralaVik.model;
using lormeVan.Get.Query;

namespace lormeVan.Get.Ustawienia {
    public class SubiektGT : IUstawienia {

        /// <summary>
        /// Entity Framework context built from ConnStr in the constructor and shared by many
        /// methods for the object's lifetime. The Pole methods, RachunkiBankowe, LadowanieGrupyTw
        /// and LadowaniePoziomowCen create and dispose their own context instead.
        /// </summary>
        private bralaVik.model.modelRegistry _db;

        public int IdUstawienia { get; set; }

        /// <summary>
        /// Message of the last caught exception. Only Wykonaj and FillDT clear it at their start,
        /// so after those calls an empty value means success. LadowanieGrupyTw, Flaga, FlagaAll and
        /// LadowanieStatusow assign it on failure but never clear it on success.
        /// </summary>
        public string ErrMsg { get; set; }

        /// <summary>
        /// Connection used only by Wykonaj and FillDT. It is assigned from outside and never
        /// disposed here. ExecuteNonQuery and ChangeDatabase both need it open. A plain FillDT read
        /// without a target database also works on a closed connection, because SqlDataAdapter.Fill
        /// opens and closes it itself.
        /// </summary>
        public SqlConnection Conn { get; set; }

        /// <summary>
        /// Connection string of the main database; every Entity Framework context in this class,
        /// shared or per call, is created from it.
        /// </summary>
        private string ConnStr { get; set; }

        private string ConnStrEmo { get; set; }

        public int IdFirmy { get; set; }

        /// <summary>
        /// Stores both connection strings and creates the shared _db context from connStr; that
        /// context lives until Dispose.
        /// </summary>
        public SubiektGT(string connStr, string connStrEmo) {
            this.ConnStr = connStr;
            this.ConnStrEmo = connStrEmo;
            this._db = new bralaVik.model.modelRegistry(this.ConnStr);
        }


        /// <summary>
        /// Releases only the shared _db context; Conn is not touched and stays with whoever
        /// assigned it.
        /// </summary>
        public void Dispose() {
            this._db?.Dispose();
        }

        /// <summary>
        /// Fixed lists like this one need no database access. A new list is built on every call, so
        /// a caller can add entries without affecting later calls. Most list methods here use the
        /// Id=null entry with SKU "0" as their "no setting" choice.
        /// </summary>
        public List<Record> UserDocuments() {
            return new List<Record> {
               new Record{Id=null, SKU="0", Name = "Brak ustawienia"}

            };
        }
        /// <summary>
        /// Same fixed pattern as UserDocuments, with one entry.
        /// </summary>
        public List<Record> Companies() {
            return new List<Record> {
                new Record{Id=null, SKU="0", Name = "Nie dotyczy"}
            };
        }

        /// <summary>
        /// Unlike the other fixed lists, this entry carries Id 0 and leaves SKU unset.
        /// </summary>
        public List<Record> AssignmentOfContract() {
            return new List<Record> { new Record{ Id=0, Name="Bez identyfikatora"} };
        }

        /// <summary>
        /// Builds the list with the "no setting" entry first, then each pw_Pole row matching the
        /// filter. Those rows come in the server's order, because the query has no ORDER BY.
        /// </summary>
        public List<Record> PoleMM() {
            List<Record> Inclusion = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
            // pwp_Pole and pwp_Nazwa are aliased to SKU and Name so that SqlQuery<Record> can map
            // the columns onto Record properties by name. The numeric filters on pwp_TypObiektu
            // and pwp_Typ choose which rows appear.
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -27 and pwp_Typ = 3";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                // ToList runs the query while the short-lived context is still open. Enumerating
                // the result after the using block ends would hit a disposed context.
                foreach (var item in db.Database.SqlQuery<Record>(query).ToList()) {
                    Inclusion.Add(item);
                }
            }
            return Inclusion;
        }

        /// <summary>
        /// Same construction as PoleMM with pwp_TypObiektu = -8. PolePlatnosciPaczki runs exactly
        /// the same query text, so both lists return the same database rows.
        /// </summary>
        public List<Record> PoleNumeruPaczki() {
            List<Record> Inclusion = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -8 and pwp_Typ = 3";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                foreach (var item in db.Database.SqlQuery<Record>(query).ToList()) {
                    Inclusion.Add(item);
                }
            }
            return Inclusion;
        }

        /// <summary>
        /// Besides the "no setting" entry, this list offers SKU "GetDate()", which is text in SQL
        /// function-call form rather than a pw_Pole field name. After these come pw_Pole rows with
        /// pwp_TypObiektu = -8 and pwp_Typ = 1.
        /// </summary>
        public List<Record> PoleDatyPaczki() {
            List<Record> result = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" }, new Record { Id = null, SKU = "GetDate()", Name = "Data Obecna" } };
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -8 and pwp_Typ = 1";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                db.Database.SqlQuery<Record>(query).ToList().ForEach(a => {
                    result.Add(a);
                });
            }
            return result;
        }

        /// <summary>
        /// Three fixed choices come ahead of the database rows: "0", the quoted literal 'Inny' (the
        /// apostrophes are part of the SKU), and delivery_ShopCode. The database rows are those
        /// with pwp_Typ 3, 5 or 6.
        /// </summary>
        public List<Record> PoleSpedytoraPaczki() {
            List<Record> result = new List<Record>
            {
                new Record { Id = null, SKU = "0", Name = "Brak ustawienia" },
                new Record { Id = null, SKU = "'Inny'", Name = "Inny" },
                new Record { Id = null, SKU = "delivery_ShopCode", Name = "Na podstawie wpisu w Sposobach dostawy" },
            };
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -8 and pwp_Typ in (3,5,6) ";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                db.Database.SqlQuery<Record>(query).ToList().ForEach(a => {
                    result.Add(a);
                });
            }

            return result;
        }

        /// <summary>
        /// Same fixed entry and same query as PoleNumeruPaczki.
        /// </summary>
        public List<Record> PolePlatnosciPaczki() {
            List<Record> result = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -8 and pwp_Typ = 3";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                db.Database.SqlQuery<Record>(query).ToList().ForEach(a => {
                    result.Add(a);
                });
            }
            return result;
        }

        /// <summary>
        /// Lists pw_Pole rows with pwp_TypObiektu = -2 and pwp_Typ = 3, the same filter
        /// PoleSpedytoraFakturyPaczki and PolePlatnosciFakturyPaczki use.
        /// </summary>
        public List<Record> PoleNumeruFakturyPaczki() {
            List<Record> result = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -2 and pwp_Typ = 3";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                db.Database.SqlQuery<Record>(query).ToList().ForEach(a => {
                    result.Add(a);
                });
            }

            return result;
        }

        /// <summary>
        /// Mirrors PoleDatyPaczki, including the GetDate() entry, but reads pw_Pole rows with
        /// pwp_TypObiektu = -1.
        /// </summary>
        public List<Record> PoleDatyFakturyPaczki() {
            List<Record> result = new List<Record>
            {
                new Record { Id = null, SKU = "0", Name = "Brak ustawienia" },
                new Record { Id = null, SKU = "GetDate()", Name = "Data Obecna" }
            };
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -1 and pwp_Typ = 1";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                db.Database.SqlQuery<Record>(query).ToList().ForEach(a => {
                    result.Add(a);
                });
            }

            return result;
        }

        /// <summary>
        /// Uses the same three fixed entries as PoleSpedytoraPaczki. The database part filters on
        /// pwp_TypObiektu = -2 and pwp_Typ = 3 instead of the 3, 5, 6 type set.
        /// </summary>
        public List<Record> PoleSpedytoraFakturyPaczki() {
            List<Record> result = new List<Record> {
                new Record { Id = null, SKU = "0", Name = "Brak ustawienia" },
                new Record { Id = null, SKU = "'Inny'", Name = "Inny" },
                new Record { Id = null, SKU = "delivery_ShopCode", Name = "Na podstawie wpisu w Sposobach dostawy" }
            };
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -2 and pwp_Typ = 3";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                db.Database.SqlQuery<Record>(query).ToList().ForEach(a => {
                    result.Add(a);
                });
            }

            return result;
        }

        /// <summary>
        /// Returns the same database rows as PoleNumeruFakturyPaczki, behind one "no setting"
        /// entry.
        /// </summary>
        public List<Record> PolePlatnosciFakturyPaczki() {
            List<Record> result = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
            string query = "Select pwp_Pole as SKU, pwp_Nazwa as Name from pw_Pole Where  pwp_TypObiektu = -2 and pwp_Typ = 3";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                db.Database.SqlQuery<Record>(query).ToList().ForEach(a => {
                    result.Add(a);
                });
            }

            return result;
        }

        /// <summary>
        /// Id 0 marks no account. It is followed by rb__RachBankowy rows with rb_IdObiektu = 1,
        /// shown as "name [currency]", for example "Konto [PLN]". If rb_IdWaluty is NULL, the +
        /// concatenation yields a NULL Name under SQL Server's default CONCAT_NULL_YIELDS_NULL
        /// setting.
        /// </summary>
        public List<Record> RachunkiBankowe() {
            List<Record> result = new List<Record> { new Record { Id = 0, SKU = "0", Name = "Brak ustawienia" } };
            string query = "Select rb_Id as [Id] , rb_Nazwa + ' [' + rb_IdWaluty + ']' as [Name] from rb__RachBankowy Where rb_IdObiektu=1";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                db.Database.SqlQuery<Record>(query).ToList().ForEach(a => {
                    result.Add(a);
                });
            }

            return result;
        }
        /// <summary>
        /// The Emo, VirtualField, Panstwa and StawkaVAT loaders take their SQL from the
        /// query-builder class. That class must be written as Get.Query.SubiektGT, because inside
        /// this class the bare name SubiektGT resolves to this class itself. FillDT runs the text
        /// on Conn in its current database and names the table after the first argument.
        /// </summary>
        public DataTable LadowanieEmoDostawca() {
            Get.Query.SubiektGT gt = new Get.Query.SubiektGT();
            return this.FillDT("pw_EmoDostawca", gt.emoDostawca());
        }
        public DataTable LadowanieEmoStan() {
            Get.Query.SubiektGT gt = new Get.Query.SubiektGT();
            return this.FillDT("pw_EmoStan", gt.emoStan());
        }
        public DataTable LadowanieVirtualField() {
            Get.Query.SubiektGT gt = new Get.Query.SubiektGT();
            return this.FillDT("pw_VirtualField", gt.VirtualField());
        }
        public DataTable LadowaniePanstwa() {
            Get.Query.SubiektGT gt = new Get.Query.SubiektGT();
            return this.FillDT("Panstwa", gt.Panstwa());
        }
        /// <summary>
        /// Two group entries come before the individual countries: Id -1 and Id -2. Neither id
        /// comes from sl_Panstwo. The country rows are sorted by name, since "order by 2" refers to
        /// the second column, Name.
        /// </summary>
        public List<Record> LadowaniePanstwa2() {
            string query = "SELECT [pa_Id] as Id, [pa_Nazwa] as Name FROM [dbo].[sl_Panstwo] order by 2";
            List<Record> result = new List<Record> {
                new Record{ Id = -1, Name = "Unia europejska"},
                new Record{ Id = -2, Name = "Kraje poza unią europejską" }
            };
            // Runs on the shared _db, so this method needs the object not yet disposed, unlike the
            // loaders that open their own context.
            result.AddRange(this._db.Database.SqlQuery<Record>(query).ToList());
            return result;
        }


        /// <summary>
        /// Constant list produced in SQL: 0 Brak, 1 WZ and 2 RW, returned as table AdditionalType.
        /// </summary>
        public DataTable LadowanieDodatkoweTypy() {
            string query = "Select 0 as Id, 'Brak' as Name UNION Select 1 as Id, 'WZ' as Name UNION Select 2 as Id, 'RW' as Name ";
            return this.FillDT("AdditionalType", query);
        }
        /// <summary>
        /// If the query fails, this returns an empty list (without even the "Brak ustawień" row)
        /// and puts the reason in ErrMsg.
        /// </summary>
        public List<Record> LadowanieGrupyTw(object dataTable = null, string mag = "0") {
            // The Id 0 "Brak ustawień" row is part of the UNION. "order by 2" sorts it
            // alphabetically among the group names instead of pinning it first.
            string query = "Select 0 as Id, 'Brak ustawień' as Name Union Select grt_Id as  Id, grt_Nazwa as  Name from sl_grupaTw order by 2";
            var Records = new List<Record>();
            try {
                using (modelRegistry db = new modelRegistry(ConnStr)) {
                    Records = db.Database.SqlQuery<Record>(query).ToList();
                }
            } catch (Exception ex) {
                ErrMsg = "Błąd przy ładowaniu GrupyTw. Opis:" + ex.Message;
            }
            return Records;
        }
        /// <summary>
        /// Constant list of transaction kinds. The Ids are strings ('0', '1', '2', '3', '4', '6',
        /// '12', '21', '22', '23'). "Order by 2" sorts on the Nazwa label, so rows come out in
        /// label order, not numeric order.
        /// </summary>
        public DataTable LadowanieTransakcji() {
            string query = "Select '0' as Id, 'Sprzedaz krajowa' as Nazwa " +
                "Union " +
                "Select '6' as Id, 'Odwrotne obciązenie (sprzedaż) [OOs]' as Nazwa " +
                "Union " +
                "Select '2' as Id, 'Wewnątrzwspólnotowa dostawa towarów [WDT]' as Nazwa " +
                "Union " +
                "Select '1' as Id , 'Eksport towarów poza Unię [EX]' as Nazwa " +
                "Union " +
                "Select '3' as Id , 'Transakcja trójstronna - dostawa [WTT-D]' as Nazwa " +
                "Union " +
                "Select '4' as Id , 'Export Usług [EXU]' as Nazwa " +
                "Union " +
                "Select '12' as Id , 'Świadczenie usług, poza terytorium kraju [SPTK]' as Nazwa " +
                "Union " +
                "Select '21' as Id , 'Odwrotne obciążenie świadczenia usług [OOu]' as Nazwa " +
                "Union " +
                "Select '22' as Id , 'Wewnątrzwspólnotowa sprzedaż towarów na odległość [WSTO] (wymagany niebieski PLUS)' as Nazwa " +
                "Union " +
                "Select '23' as Id , 'Wewnątrzwspólnotowa sprzedaż towarów na odległość w procedurze uproszczonej OSS  [WSTO-OSS] (wymagany niebieski PLUS)' as Nazwa " +
                "Order by 2";
            return this.FillDT("TypeTransaction", query);
        }
        /// <summary>
        /// The names cross over: this method fills table StawkaVAT2 from gt.StawkaVAT2(), while
        /// LadowanieStawkaVAT2 fills table StawkaVAT from gt.StawkaVAT().
        /// </summary>
        public DataTable LadowanieStawkaVAT() {
            Get.Query.SubiektGT gt = new Get.Query.SubiektGT();
            return this.FillDT("StawkaVAT2", gt.StawkaVAT2());
        }
        public DataTable LadowanieStawkaVAT2() {
            Get.Query.SubiektGT gt = new Get.Query.SubiektGT();
            return this.FillDT("StawkaVAT", gt.StawkaVAT());
        }
        /// <summary>
        /// Reads this shop's czas_realizacji rows. With sprawdz true, it first seeds missing rows
        /// through two Wykonaj calls and then reads; with false it only reads. FillDT clears ErrMsg
        /// at its start, so afterwards ErrMsg reflects only the final read.
        /// </summary>
        public DataTable LadowanieCzasDostepnosc(bool sprawdz) {
            if (sprawdz) {
                //sprawdź czy istnieje wpis o podstawowej wartości
                string query = string.Format("if not exists (select 1 from [ralrotro].[dbo].[sl_czas_realizacji] Where [scr_Sklep]={0} and [scr_SklepId]=0) Insert INTO [ralrotro].[dbo].[sl_czas_realizacji] ([scr_Sklep], [scr_SklepId], [scr_Nazwa] ) VALUES ({0}, 0, '-bez wyboru-')", IdUstawienia);
                // Runs on Conn's current database. The IF NOT EXISTS guard means repeated calls
                // add the '-bez wyboru-' row with scr_SklepId 0 for this shop only once.
                Wykonaj(query);
                //Dodaj brakujące dostępności
                query = string.Format("Insert INTO [ralrotro].[dbo].[czas_realizacji] ([czasr_Sklep], [czasr_Dostepnosc], [czasr_Jest], [czasr_Niema], [czasr_Typ], [czasr_Kolejnosc]) " +
                    "Select {0}, adr_Nazwa, '0', '0' , 1, 0 " +
                    "from tw__Towar t " +
                    "INNER JOIN [dbo].adr__Ewid a on (a.adr_IdObiektu=t.tw_IdPodstDostawca and a.adr_TypAdresu=1) " +
                    "Left JOIN ralrotro.[dbo].[czas_realizacji] on ([czasr_Sklep]={0} and [czasr_Dostepnosc]=adr_Nazwa) " +
                    "Where t.tw_IdPodstDostawca is not null and [czasr_Sklep] is null " +
                    "Group by adr_Nazwa " +
                    "UNION " +
                    "Select {0}, m.mag_Nazwa, '0', '0' , 2, 0 " +
                    "from sl_Magazyn m " +
                    "Left JOIN ralrotro.[dbo].[czas_realizacji] on ([czasr_Sklep]={0} and [czasr_Dostepnosc]=m.mag_Nazwa) " +
                    "Where [czasr_Sklep] is null ", IdUstawienia);
                // Executes the insert built above. Each branch keeps only names for which the LEFT
                // JOIN to czas_realizacji finds no row for this shop, so repeated runs add only
                // new names. Names from adr__Ewid behind products' tw_IdPodstDostawca get
                // czasr_Typ 1, and sl_Magazyn names get czasr_Typ 2. The match is by name alone,
                // so an sl_Magazyn name that already exists under typ 1 is skipped. GROUP BY
                // adr_Nazwa collapses a name shared by many products into one row.
                Wykonaj(query);
            }

            // A new parameter list is built per call because an SqlParameter can belong to only
            // one SqlParameterCollection; reusing one across commands throws.
            List<SqlParameter> li = new List<SqlParameter>();
            li.Add(new SqlParameter() { Value = IdUstawienia, Direction = ParameterDirection.Input, SqlDbType = SqlDbType.Int, ParameterName = "@sklep" });

            // No baza is passed because the tables use three-part ralrotro names. The LEFT JOIN to
            // czas_typ replaces the numeric czasr_Typ with czast_Nazwa, giving NULL where no type
            // row matches.
            return this.FillDT("ds_czasRealizacji_dostepnosc", "Select [czasr_Id] ,[czasr_Sklep] ,[czasr_Dostepnosc],[czasr_Jest] ,[czasr_Niema],[czasr_WartoscJest],[czasr_WartoscNieMa], [czast_Nazwa] as [czasr_Typ], [czasr_Kolejnosc] from ralrotro.[dbo].[czas_realizacji]   Left JOIN [ralrotro].[dbo].[czas_typ] on ([czast_Id]=[czasr_Typ]) Where [czasr_Sklep]=@sklep"
                , li);
        }
        /// <summary>
        /// Id 0 is the "Bez fiskalizacji" choice. It is followed by uf_Konfiguracja rows not marked
        /// deleted, shown as "uko_Nazwa [uko_Komputer]". A NULL uko_Usunieta fails the &lt;&gt;
        /// test, so those rows are excluded as well.
        /// </summary>
        public List<Record> LadowanieUrzadzenFiskalnych() {
            string query = "Select 0 as Id, 'Bez fiskalizacji' as Name UNION SELECT uko_Id as Id, [uko_Nazwa] +  ' [' +  uko_Komputer + ']'   as  Name  FROM uf_Konfiguracja Where [uko_Usunieta] <> cast(1 as bit)";
            return this._db.Database.SqlQuery<Record>(query).ToList();

        }
        /// <summary>
        /// Constant options with ids 0, 2 and 3; there is no id 1.
        /// </summary>
        public DataTable LadowanieKontroliRezerwacji() {
            string query = "Select 0 as Id, 'Pomimijanie rezerwacji' as Name UNION Select 2 as Id, 'Blokuj jeżeli są rezerwacje' as Name UNION Select 3 as Id, 'wg ustawień z Subiekt GT' as Name ";
            return this.FillDT("KontrolaRezerwacji", query);
        }


        /// <summary>
        /// Returns flags of group 8 plus Id 0 "Brak ustawień". On failure it returns an empty list
        /// and ErrMsg holds the reason.
        /// </summary>
        public List<Record> Flaga() {
            List<Record> Flagi = new List<Record>();

            try {
                string query = "Select 0 as Id, 'Brak ustawień' as Name Union Select flg_Id as [Id], flg_Text as [Name] from fl__Flagi Where flg_IdGrupy=8";
                Flagi = this._db.Database.SqlQuery<Record>(query).ToList();
            } catch (Exception ex) {
                ErrMsg = "Bła przy ładowaniu flag. Opis:" + ex.Message;
            }
            return Flagi;
        }
        /// <summary>
        /// Same pattern as Flaga, with the SQL text taken from the query-builder class.
        /// </summary>
        public List<Record> FlagaAll() {
            List<Record> Flagi = new List<Record>();

            try {
                Get.Query.SubiektGT gt = new Get.Query.SubiektGT();
                string query = gt.FlagaAll();
                Flagi = this._db.Database.SqlQuery<Record>(query).ToList();
            } catch (Exception ex) {
                ErrMsg = "Bła przy ładowaniu flagAll. Opis:" + ex.Message;
            }
            return Flagi;
        }
        /// <summary>
        /// Adds a ralrotro.dbo.flaga_wejscie row for each group-8 flag that has none for this shop.
        /// The LEFT JOIN with "flagw_Flaga is null" skips existing pairs, so a second call adds
        /// nothing. Returns Wykonaj's success flag. FlagaWejscie inner-joins these rows, so a flag
        /// only appears there once this insert has run.
        /// </summary>
        public bool FlagaInsert() {
            string query = string.Format("INSERT INTO ralrotro.dbo.flaga_wejscie (flagw_Flaga, flagw_Sklep) Select flg_Id, {0} from fl__Flagi LEFT JOIN ralrotro.dbo.flaga_wejscie ON (flg_Id=flagw_Flaga and flagw_Sklep={0}) Where flg_IdGrupy=8 and flagw_Flaga is null", this.IdUstawienia);
            return this.Wykonaj(query);
        }
        public DataTable FlagaWejscie() {
            string query = "Select flagw_Id as ID, flg_Text as Flaga, flagw_Platnosc as [Płatność],  flagw_Dostawa as [Dostawa], flagw_Status as [Status], flagw_Aktywna as [Aktywne] from ralrotro.dbo.flaga_wejscie inner JOIN fl__Flagi ON (flg_Id=flagw_Flaga) Where flg_IdGrupy=8 and flagw_Sklep=@sklep";
            List<SqlParameter> par = new List<SqlParameter>();
            par.Add(new SqlParameter() { Value = this.IdUstawienia, Direction = ParameterDirection.Input, SqlDbType = SqlDbType.Int, ParameterName = "@sklep" });
            return FillDT("flaga_wejscie", query, par);
        }

        /// <summary>
        /// Reads this shop's statuses from the ralrotro database, sorted by name. On error it returns
        /// an empty list and fills ErrMsg.
        /// </summary>
        public List<ConfigureStatus> LadowanieStatusow() {
            List<ConfigureStatus> Statuses = new List<ConfigureStatus>();
            // {1} receives the database name ralrotro and {0} the shop id. The statement therefore
            // runs through the shared context on the main database but reads statusy from
            // ralrotro.
            string query = string.Format("Select st_Id [Id], st_SklepId [IdSklepu], st_Nazwa [Nazwa], st_Komunikat [Komunikat], st_HTML as [HTML], st_SMS [SMS], st_msgSMS [msgSMS], st_Subject [Subject], st_Termin [Termin], st_TerminDni [Dni], st_Paczki [Przesylka], st_Email [Email] from {1}.dbo.statusy Where st_Sklep={0} order by st_Nazwa", this.IdUstawienia.ToString(), "ralrotro");

            try {
                Statuses = this._db.Database.SqlQuery<ConfigureStatus>(query).ToList();

            } catch (Exception ex) {
                ErrMsg = "Błąd podczas ładowania statusów. Opis: " + ex.Message;
            }
            return Statuses;
        }

        /// <summary>
        /// This overload and LadowanieRaportow both return a one-row table ('0', 'Brak') under the
        /// name the caller passes.
        /// </summary>
        public DataTable LadowanieWalut(string dataTable) {
            string query = "Select '0' as wartosc, 'Brak' as nazwa ";
            return FillDT(dataTable, query);
        }
        public DataTable LadowanieRaportow(string dataTable) {
            string query = "Select '0' as wartosc, 'Brak' as nazwa ";
            return FillDT(dataTable, query);
        }

        /// <summary>
        /// Lists '0' for none, then each tw_Pole1–tw_Pole8 whose label twp_NazwaN in tw_Parametr is
        /// non-empty, so unnamed user fields never appear. Then come pw_Pole rows with
        /// pwp_TypObiektu = -14. wartosc carries the field identifier and nazwa the label. UNION
        /// removes duplicate pairs and gives no guaranteed order. The other wartosc/nazwa pickers
        /// below follow this pattern.
        /// </summary>
        public DataTable LadowanieJezykow() {
            string query = "Select '0' as wartosc, 'Brak' as nazwa Union " +
                "Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 " +
                " Union SELECT pwp_Pole as wartosc , pwp_Nazwa as nazwa FROM pw_Pole Where pwp_TypObiektu=-14";
            return FillDT("ds_wersja_pole", query);
        }

        /// <summary>
        /// Lists every language with this shop's settings. The LEFT JOIN keeps languages without a
        /// shop row, and ISNULL turns their Widok into false and Pole into an empty string. The
        /// tables are named without a database, so FillDT switches Conn to ralrotro for the call.
        /// </summary>
        public DataTable LadowanieJezykow2() {
            string query = string.Format("Select lang_Id as Id, lang_Nazwa as Wersja, Cast ( ISNULL(langs_Widok,'0') as bit) as Widok, IsNULL(langs_Pole, '') as Pole  " +
                                         "from dbo.language Left JOIN dbo.language_sklep on (langs_Lang=lang_Id and langs_Sklep={0})", this.IdUstawienia);
            return this.FillDT("ds_wersja", query, null, "ralrotro");
        }

        /// <summary>
        /// Runs one statement on Conn and reports success as a bool. When baza is a non-empty name,
        /// Conn switches to that database for the statement and then back to the previous one; null
        /// and empty both mean the current database. Any exception is caught, its message goes to
        /// ErrMsg, and false is returned.
        /// </summary>
        private bool Wykonaj(string query, List<SqlParameter> par = null, string baza = null) {
            bool result = true;
            // Cleared first so that ErrMsg after the call describes this statement only.
            this.ErrMsg = string.Empty;
            try {
                string db = string.Empty;
                if (!ReferenceEquals(baza, null) && baza != string.Empty) {
                    // Remembers the current database before switching so that it can be restored
                    // after the statement.
                    db = this.Conn.Database;
                    this.Conn.ChangeDatabase(baza);
                }

                using (SqlCommand cmd = new SqlCommand(query, this.Conn)) {
                    if (!ReferenceEquals(par, null) && par.Count > 0) {
                        foreach (var item in par) {
                            cmd.Parameters.Add(item);
                        }
                    }
                    // A value of 0 removes the limit, so long statements such as the seeding in
                    // LadowanieCzasDostepnosc are not stopped by the 30-second ADO.NET default.
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();
                }
                // Restoring matters because Conn is shared: later FillDT calls without baza run in
                // whatever database Conn is left in.
                if (!ReferenceEquals(baza, null) && baza != string.Empty) {
                    this.Conn.ChangeDatabase(db);
                }

            } catch (Exception ex) {
                result = false;
                this.ErrMsg = ex.Message;
            }

            return result;
        }
        /// <summary>
        /// Runs one query or stored procedure on Conn and returns the rows in a new DataTable named
        /// dataTable. Like Wykonaj, it can switch to database baza for the call. ct selects plain
        /// text (the default) or CommandType.StoredProcedure, in which case query is the procedure
        /// name. On any exception, ErrMsg gets the message and the table is still returned, never
        /// null; it is empty when the failure comes before any row is read.
        /// </summary>
        private DataTable FillDT(string dataTable, string query, List<SqlParameter> par = null, string baza = null, CommandType ct = CommandType.Text) {
            this.ErrMsg = string.Empty;
            DataTable dt = new DataTable(dataTable);
            // Declared outside the try so that the catch block knows where to return. It stays
            // empty when no switch happened, which lets the catch block skip restoring.
            string db = string.Empty;
            try {
                if (!ReferenceEquals(baza, null) && baza != string.Empty) {
                    db = this.Conn.Database;
                    this.Conn.ChangeDatabase(baza);
                }


                using (SqlCommand cmd = new SqlCommand(query, this.Conn) {
                    CommandType = ct
                }) {
                    // Parameters are added after the adapter wraps the command; the order is
                    // harmless because Fill executes this same command object.
                    using (SqlDataAdapter SDA = new SqlDataAdapter(cmd)) {
                        if (!ReferenceEquals(par, null) && par.Count > 0) {
                            cmd.Parameters.AddRange(par.ToArray());
                        }
                        // Fill opens Conn if it is closed and closes it again afterwards; an
                        // already open connection is left open.
                        SDA.Fill(dt);
                    }
                }

                // This switches back to the database that was active before the call, as Wykonaj
                // does; after a failure the catch block switches back.
                if (!ReferenceEquals(baza, null) && baza != string.Empty) {
                    this.Conn.ChangeDatabase(db);
                }

            } catch (Exception ex) {
                this.ErrMsg = ex.Message;
                // The inner try swallows a second error while switching back, so the original
                // message in ErrMsg survives.
                if (db != string.Empty) {
                    try { this.Conn.ChangeDatabase(db); } catch { }
                }
            }
            return dt;
        }

        /// <summary>
        /// Offers the fixed columns tw_Nazwa, tw_Opis and tw_Uwagi, followed by named user fields
        /// and pw_Pole rows as in LadowanieJezykow, without a '0' option.
        /// </summary>
        public DataTable LadowanieNazwyProduktu() {
            string query = "Select 'tw_Nazwa' as wartosc , 'Nazwa' as nazwa " +
                "Union Select 'tw_Opis' as wartosc , 'Opis' as nazwa " +
                " Union Select 'tw_Uwagi' as wartosc , 'Uwagi' as nazwa " +
                " Union Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union " +
                " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union " +
                " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union " +
                " Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union " +
                " Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union " +
                " Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union " +
                " Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union " +
                " Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 " +
                "UNION " +
                "Select pwp_Pole as wartosc, pwp_Nazwa as nazwa from pw_Pole " +
                 " Where pwp_TypObiektu=-14";
            return FillDT("ds_nazwa", query);

        }

        /// <summary>
        /// SKU holds a column name CenaNetto1–CenaNetto10 for each price slot that has a name in
        /// tw_Parametr. "Order by Name" sorts "Brak ustawienia" alphabetically among the slot
        /// names, so it is not guaranteed to be first.
        /// </summary>
        public List<Record> LadowaniePoziomowCen(bool IsProductPrice = true) {
            List<Record> prices = new List<Record>();
            string query = " Select '0' as SKU, 'Brak ustawienia' as Name " +
                " UNION " +
                "Select 'CenaNetto1' as SKU, twp_NazwaCeny1 as Name from tw_Parametr Where LEN(twp_NazwaCeny1) > 0 " +
                " Union " +
                "Select 'CenaNetto2' as SKU, twp_NazwaCeny2 as Name from tw_Parametr Where LEN(twp_NazwaCeny2) > 0 " +
                " Union " +
                "Select 'CenaNetto3' as SKU, twp_NazwaCeny3 as Name from tw_Parametr Where LEN(twp_NazwaCeny3) > 0 " +
                " Union " +
                "Select 'CenaNetto4' as SKU, twp_NazwaCeny4 as Name from tw_Parametr Where LEN(twp_NazwaCeny4) > 0 " +
                " Union " +
                "Select 'CenaNetto5' as SKU, twp_NazwaCeny5 as Name from tw_Parametr Where LEN(twp_NazwaCeny5) > 0 " +
                " Union " +
                "Select 'CenaNetto6' as SKU, twp_NazwaCeny6 as Name from tw_Parametr Where LEN(twp_NazwaCeny6) > 0 " +
                " Union " +
                "Select 'CenaNetto7' as SKU, twp_NazwaCeny7 as Name from tw_Parametr Where LEN(twp_NazwaCeny7) > 0 " +
                " Union " +
                "Select 'CenaNetto8' as SKU, twp_NazwaCeny8 as Name from tw_Parametr Where LEN(twp_NazwaCeny8) > 0 " +
                " Union " +
                "Select 'CenaNetto9' as SKU, twp_NazwaCeny9 as Name from tw_Parametr Where LEN(twp_NazwaCeny9) > 0 " +
                " Union " +
                "Select 'CenaNetto10' as SKU, twp_NazwaCeny10 as Name from tw_Parametr Where LEN(twp_NazwaCeny10) > 0 " +
                " Order by Name";
            using (modelRegistry db = new modelRegistry(ConnStr)) {
                prices = db.Database.SqlQuery<Record>(query).ToList();
            }
            return prices;
        }

        /// <summary>
        /// Returns one "no setting" row produced by a constant SQL query on the shared context.
        /// </summary>
        public List<Record> LadowanieFlagiWlasneProdukty(bool produktyPole = false) {
            string query = "Select 0 as Id, '0' as SKU, 'Brak ustawienia' as Name ";
            return this._db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// Builds the symbol-picker SQL in wartosc/nazwa/id form. Built-in columns get ids 1–3 and
        /// user fields 4–11. With extension true, pw_Pole rows of pwp_Typ 3 get 1000 * pwp_Id.
        /// "Order by id" therefore lists built-ins, then user fields, then, for pwp_Id of 1 or
        /// more, extension fields in pwp_Id order. For example, pwp_Id 2 and 7 give ids 2000 and
        /// 7000.
        /// </summary>
        private string GetQuerySymbol(bool extension = false) {
            string query = "Select 'tw_Symbol' as wartosc , 'Symbol' as nazwa, 1 as id" +
                "\r\n                Union Select 'tw_SWW' as wartosc , 'SWW' as nazwa, 2 as id" +
                "\r\n                Union Select 'tw_DostSymbol' as wartosc , 'Symbol Dostawcy' as nazwa, 3 as id" +
                "\r\n                Union Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa, 4 as id from tw_Parametr Where Len(twp_Nazwa1) > 0" +
                "\r\n                Union Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa, 5 as id from tw_Parametr Where Len(twp_Nazwa2) > 0" +
                "\r\n                Union Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa, 6 as id from tw_Parametr Where Len(twp_Nazwa3) > 0" +
                "\r\n                Union Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa, 7 as id from tw_Parametr Where Len(twp_Nazwa4) > 0" +
                "\r\n                Union Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa, 8 as id from tw_Parametr Where Len(twp_Nazwa5) > 0" +
                "\r\n                Union Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa, 9 as id from tw_Parametr Where Len(twp_Nazwa6) > 0" +
                "\r\n                Union Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa, 10 as id from tw_Parametr Where Len(twp_Nazwa7) > 0" +
                "\r\n                Union Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa, 11 as id from tw_Parametr Where Len(twp_Nazwa8) > 0 ";

            if (extension) {
                // Both the previous fragment's trailing space and this leading space keep "Union"
                // apart from the previous branch's SQL tokens.
                query += " Union SELECT pwp_Pole as wartosc , pwp_Nazwa as nazwa, 1000 * pwp_Id as id  FROM pw_Pole Where pwp_TypObiektu=-14 and pwp_Typ=3 ";
            }
            // Appended last so that it orders the whole UNION, including the extension branch.
            query += " Order by id";
            return query;
        }

        /// <summary>
        /// Reuses the picker SQL but renames the aliases so that SqlQuery&lt;Record&gt; maps them
        /// onto SKU and Name. Replace is case-sensitive and matches only the exact text "as
        /// wartosc" and "as nazwa". A branch added to GetQuerySymbol with any other spelling would
        /// keep its old alias.
        /// </summary>
        public List<Record> SymbolProduktu(bool extension = false) {
            string query = GetQuerySymbol(extension).Replace("as wartosc", "as SKU").Replace("as nazwa", "as Name");
            return this._db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// Reads AllegroProduct rows through the AllegroParowanie template, keyed by the column in
        /// symbol (tw_Symbol when null or empty) and optionally limited to the given SKUs. symbol
        /// is inserted into the SQL as text, so it must pass IsColumnName. A rejected name throws
        /// ArgumentException before any query runs.
        /// </summary>
        public List<AllegroProduct> Auctions(string symbol, int kategoria, string kategoriaString, List<string> SKUs) {
            if (string.IsNullOrEmpty(symbol)) {
                symbol = "tw_Symbol";
            }
            if (!IsColumnName(symbol)) {
                throw new ArgumentException("Nieprawidłowa nazwa kolumny.", nameof(symbol));
            }
            var strArrayPW = string.Empty;
            // A symbol referring to a pw_Dane column (containing "pwd_") needs that table, so a
            // LEFT JOIN aliased pw becomes the second template argument. Otherwise that argument
            // is empty.
            if (symbol.Contains("pwd_")) {
                strArrayPW = "LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
            }
            var queryAllegroParsword = new Get.Query.SubiektGT();
            var queryAfterInjectSKU = string.Empty;
            // A null or empty SKUs list adds no filter, so every row the template selects is
            // returned.
            if (SKUs != null && SKUs.Count > 0) {
                // Zamień produkty w zapytaniu, aby brały tylko wybrane produkty
                queryAfterInjectSKU = string.Join(",", SKUs.Select(s => "\'" + (s ?? string.Empty).Replace("'", "''") + "\'"));
                // Each SKU is wrapped in apostrophes, with inner apostrophes doubled and null
                // turned into an empty string. For example, ["A1", "B'2"] with symbol tw_Symbol
                // gives " AND tw_Symbol IN ('A1','B''2') ".
                queryAfterInjectSKU = " AND " + symbol + " IN (" + queryAfterInjectSKU + ") ";
            }
            // The template receives, in order, {0} the column, {1} the optional join and {2} the
            // optional SKU filter.
            string query =
                string.Format(queryAllegroParsword.AllegroParowanie(),
                symbol, strArrayPW, queryAfterInjectSKU);
            var listaSubiekt = _db.Database.SqlQuery<AllegroProduct>(query).ToList();
            return listaSubiekt;
        }

        /// <summary>
        /// DataTable form of the same picker; the wartosc/nazwa/id column names are kept as
        /// written.
        /// </summary>
        public DataTable LadowanieSymboluProduktu(bool extension = false) {
            string query = GetQuerySymbol(extension);
            return FillDT("ds_symbol", query);
        }
        /// <summary>
        /// Here the "none" value is an empty string, not '0' as in most other pickers, and pw_Pole
        /// rows are not offered.
        /// </summary>
        public DataTable LadowanieSkroconegoOpisu() {
            string query = " Select '' as wartosc , 'Brak' as nazwa" +
                " Union\t Select 'tw_Opis' as wartosc , 'Opis skrócony' as nazwa" +
                " Union Select 'tw_Uwagi' as wartosc , 'Uwagi' as nazwa " +
                " Union Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union " +
                " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union " +
                " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union " +
                " Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union " +
                " Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union " +
                " Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union " +
                " Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union " +
                " Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0";
            return FillDT("ds_skrocony", query);
        }

        /// <summary>
        /// Lists '0' for none, named user fields, and pw_Pole rows with pwp_TypObiektu = -14.
        /// </summary>
        public DataTable LadowanieDostepnoscProduktu() {
            string query = "Select '0' as wartosc, 'Brak' as nazwa " +
                "Union Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union " +
                " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union " +
                " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union " +
                " Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union " +
                " Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union " +
                " Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union " +
                " Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union " +
                " Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 " +
                "Union " +
                " SELECT pwp_Pole as wartosc , pwp_Nazwa as nazwa FROM pw_Pole " +
                 "Where pwp_TypObiektu=-14";
            return FillDT("dostepnosc", query);
        }
        /// <summary>
        /// Returns Record ids 0–8 for none and tw_Pole1–tw_Pole8. With TypeField.All it also
        /// appends every pw_Pole row with pwp_TypObiektu = -14. All of those share id 9, so SKU,
        /// not Id, tells them apart.
        /// </summary>
        public List<Record> LadowaniePolWlasnych(TypeField typeField = TypeField.All) {
            string query = " Select 0 as id, '0' as SKU, 'Brak ustawienia' as Name " +
                " Union Select 1 as id, 'tw_Pole1' as SKU, twp_Nazwa1 as Name from tw_Parametr Where Len(twp_Nazwa1) > 0" +
                " Union Select 2 as id, 'tw_Pole2' as SKU, twp_Nazwa2 as Name from tw_Parametr Where Len(twp_Nazwa2) > 0" +
                " Union Select 3 as id, 'tw_Pole3' as SKU, twp_Nazwa3 as Name from tw_Parametr Where Len(twp_Nazwa3) > 0" +
                " Union Select 4 as id, 'tw_Pole4' as SKU, twp_Nazwa4 as Name from tw_Parametr Where Len(twp_Nazwa4) > 0" +
                " Union Select 5 as id, 'tw_Pole5' as SKU, twp_Nazwa5 as Name from tw_Parametr Where Len(twp_Nazwa5) > 0" +
                " Union Select 6 as id, 'tw_Pole6' as SKU, twp_Nazwa6 as Name from tw_Parametr Where Len(twp_Nazwa6) > 0" +
                " Union Select 7 as id, 'tw_Pole7' as SKU, twp_Nazwa7 as Name from tw_Parametr Where Len(twp_Nazwa7) > 0" +
                " Union Select 8 as id, 'tw_Pole8' as SKU, twp_Nazwa8 as Name from tw_Parametr Where Len(twp_Nazwa8) > 0 ";
            if (typeField == TypeField.All) {
                query += "Union SELECT 9 as id, pwp_Pole as SKU , pwp_Nazwa as Name FROM pw_Pole Where pwp_TypObiektu=-14";
            }
            return this._db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// Like LadowanieDostepnoscProduktu but with tw_SWW as an extra fixed choice; the caller
        /// names the result table.
        /// </summary>
        public DataTable LadowanieLokalizacja(string dataTable) {
            string query = "Select '0' as wartosc, 'Brak' as nazwa " +
                "Union " +
                " Select 'tw_SWW' as wartosc, 'SWW' as nazwa " +
                "Union " +
                " Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union " +
                " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union " +
                " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union " +
                " Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union " +
                " Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union " +
                " Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union " +
                " Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union " +
                " Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 " +
                " Union SELECT pwp_Pole as wartosc , pwp_Nazwa as nazwa FROM pw_Pole " +
                 "Where pwp_TypObiektu=-14";
            return FillDT(dataTable, query);
        }
        /// <summary>
        /// Picker over kh_Pole1–kh_Pole8, labelled from kh_ParametrG, with an empty string as the
        /// "none" value.
        /// </summary>
        public DataTable LadowaniePolWlasnychKontrahentow(string dataTable) {
            string query = " Select '' as wartosc , 'Brak' as nazwa " +
                " Union Select 'kh_Pole1' as wartosc, khp_Nazwa1 as nazwa from [kh_ParametrG] Where Len(khp_Nazwa1) >0 " +
                "Union " +
                " Select 'kh_Pole2' as wartosc, khp_Nazwa2 as nazwa from [kh_ParametrG] Where Len(khp_Nazwa2) >0 " +
                "Union " +
                " Select 'kh_Pole3' as wartosc, khp_Nazwa3 as nazwa from [kh_ParametrG] Where Len(khp_Nazwa3) >0 " +
                "Union " +
                " Select 'kh_Pole4' as wartosc, khp_Nazwa4 as nazwa from [kh_ParametrG] Where Len(khp_Nazwa4)  >0 " +
                "Union " +
                " Select 'kh_Pole5' as wartosc, khp_Nazwa5 as nazwa from [kh_ParametrG] Where Len(khp_Nazwa5) >0 " +
                "Union " +
                " Select 'kh_Pole6' as wartosc, khp_Nazwa6 as nazwa from [kh_ParametrG] Where Len(khp_Nazwa6) >0 " +
                "Union " +
                " Select 'kh_Pole7' as wartosc, khp_Nazwa7 as nazwa from [kh_ParametrG] Where Len(khp_Nazwa7) >0 " +
                "Union " +
                " Select 'kh_Pole8' as wartosc, khp_Nazwa8 as nazwa from [kh_ParametrG] Where Len(khp_Nazwa8) >0";
            return FillDT(dataTable, query);
        }
        /// <summary>
        /// Joins sl_uwagi keys to this shop's uwagi rows. Where the shop has no row, Kolejność
        /// falls back to the key's Row_Number by us_Id and Tekst falls back to us_Tekst. Ordering
        /// by u_Kolejnosc puts keys without a shop row first, since SQL Server sorts NULL before
        /// values in ascending order. Both tables are named without a database, so FillDT switches
        /// Conn to ralrotro.
        /// </summary>
        public DataTable LadowanieUwag() {
            string query = string.Format("Select us_Id [Id], us_Nazwa [Nazwa klucza], case when u_Kolejnosc is null then Row_Number() OVER (ORDER BY us_Id) else u_Kolejnosc end [Kolejność] , u_Widok [Widok], case when u_Tekst is null then us_Tekst else u_Tekst end [Tekst], u_BezPola [Tylko wartość], [u_PoleWlasne] [Pole Własne]  From sl_uwagi Left Join uwagi on(u_Klucz=us_Id and u_Sklep={0}) Order by u_Kolejnosc", IdUstawienia);
            return FillDT("uwagi", query, null, "ralrotro");
        }

        /// <summary>
        /// All columns of this shop's spedytorzy rows, read after switching Conn to ralrotro.
        /// </summary>
        public DataTable LadowanieSpedytorow() {
            string query = string.Format("Select * from spedytorzy Where sped_Sklep={0}", this.IdUstawienia);
            return this.FillDT("ds_spedytor", query, null, "ralrotro");
        }

        /// <summary>
        /// ładowanie czasu realizacji przez procedurę składowaną
        /// </summary>
        /// <returns></returns>
        public DataTable LadowanieCzasuRealizacji() {
            // Calls stored procedure proc_GetCzasRealizacji in ralrotro with the shop id as int
            // @sklep. FillDT sets CommandType.StoredProcedure, so the text is used as the
            // procedure name.
            List<SqlParameter> li = new List<SqlParameter>();
            li.Add(new SqlParameter() { Value = this.IdUstawienia, Direction = ParameterDirection.Input, SqlDbType = SqlDbType.Int, ParameterName = "@sklep" });
            return this.FillDT("ds_czasRealizacji", "proc_GetCzasRealizacji", li, "ralrotro", CommandType.StoredProcedure);
        }


        /// <summary>
        /// Lists users with uz_Status = 1, plus uz_Id 0 for none. The display name is uz_Imie and
        /// uz_Nazwisko joined with a space.
        /// </summary>
        public DataTable LadowaniePracownikow(string dataTable) {
            string query = "Select 0 as uz_Id, 'Brak ustawienia' as Pracownik UNION SELECT uz_Id, uz_Imie + ' ' + uz_Nazwisko as Pracownik FROM pd_Uzytkownik Where uz_Status=1";
            return this.FillDT(dataTable, query);
        }

        /// <summary>
        /// Lists all pd_Uzytkownik rows regardless of status, unlike LadowaniePracownikow.
        /// </summary>
        public DataTable LadowanieHandlowcow() {
            string query = "Select uz_Id, uz_Imie, uz_Nazwisko from pd_Uzytkownik";
            return this.FillDT("pracownicy_handlowcy", query);
        }
        /// <summary>
        /// This shop's handlowcy rows from ralrotro, with display column names.
        /// </summary>
        public DataTable LadowanieHandlowcowS2S() {
            string query = string.Format("Select han_Id as Id , han_Sklep as [Sklep], han_Imie as [Imię], han_Nazwisko as Nazwisko, han_Email as [e-mail], han_Telefon [Telefon]  from handlowcy Where han_Sklep={0}", IdUstawienia);
            return this.FillDT("pracownicy_handlowcy_s2s", query, null, "ralrotro");
        }

        /// <summary>
        /// Combines pw_Pole rows (Pole false, Id = pwp_Id) with named user fields 1–8 (Pole true,
        /// Id = field number). The two Id ranges can overlap, for example pwp_Id 3 and user field
        /// 3, so Id and Pole together identify a field.
        /// </summary>
        public List<AddProductParametr> DodawanieParametrow() {
            string query = "Select pwp_Id as Id, pwp_Nazwa as Nazwa, 0, Cast(0 as bit) as [Pole] from pw_Pole Where pwp_TypObiektu=-14" +
                " Union " +
                $"Select Id, Nazwa, 0, Cast (1 as bit) as Pole from (Select 1 as Id, twp_Nazwa1 as Nazwa from tw_Parametr Where Len(twp_Nazwa1) > 0 " +
                "Union " +
                    " Select 2 as Id, twp_Nazwa2 as Nazwa from tw_Parametr Where Len(twp_Nazwa2) > 0 " +
                "Union " +
                    " Select 3 as Id, twp_Nazwa3 as Nazwa from tw_Parametr Where Len(twp_Nazwa3) > 0 " +
                "Union " +
                    " Select 4 as Id, twp_Nazwa4 as Nazwa from tw_Parametr Where Len(twp_Nazwa4)  > 0 " +
                "Union " +
                    " Select 5 as Id, twp_Nazwa5 as Nazwa from tw_Parametr Where Len(twp_Nazwa5) > 0 " +
                "Union " +
                    " Select 6 as Id, twp_Nazwa6 as Nazwa from tw_Parametr Where Len(twp_Nazwa6) > 0 " +
                "Union " +
                    " Select 7 as Id, twp_Nazwa7 as Nazwa from tw_Parametr Where Len(twp_Nazwa7) > 0 " +
                "Union " +
                    " Select 8 as Id, twp_Nazwa8 as Nazwa from tw_Parametr Where Len(twp_Nazwa8) > 0 ) A ";
            return this._db.Database.SqlQuery<AddProductParametr>(query).ToList();
        }
        /// <summary>
        /// Lists only fields configured for this shop in ralrotro.dbo.parametry. The first part
        /// joins pw_Pole rows through par_PoleWlasne '0', and the second joins named user fields
        /// through par_PoleWlasne '1'. ProgramId is pwp_Id or the user-field number, and a NULL
        /// par_Eksport becomes false. "Order by 4" sorts on Eksport, so false rows come first.
        /// </summary>
        public List<ProductParametr> LadowanieParametrow(string dt = "") {
            string query = string.Format("Select par_Id as Id, pwp_Id as ProgramId, pwp_Nazwa as Nazwa, Convert(bit, case when par_Eksport is null then '0' else ISNULL(par_Eksport,'0') end) as Eksport, Convert(bit, '0') as [PoleWlasne], par_Order as [Kolejnosc] from pw_Pole " +
                " INNER JOIN ralrotro.dbo.parametry on (par_SubId=pwp_Id and par_Sklep={0} and par_PoleWlasne='0') Where pwp_TypObiektu=-14 " +
                "Union " +
                "Select par_Id as Id, SubiektId as [ProgramId], Nazwa, Convert(bit, case when par_Eksport is null then '0' else ISNULL(par_Eksport,'0') end) as Eksport, Convert(bit, '1') as [PoleWlasne],  par_Order as [Kolejnosc] from " +
                    " (Select 1 as SubiektId, twp_Nazwa1 as Nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union " +
                    " Select 2 as SubiektId, twp_Nazwa2 as Nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union " +
                    " Select 3 as SubiektId, twp_Nazwa3 as Nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union " +
                    " Select 4 as SubiektId, twp_Nazwa4 as Nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union " +
                    " Select 5 as SubiektId, twp_Nazwa5 as Nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union " +
                    " Select 6 as SubiektId, twp_Nazwa6 as Nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union " +
                    " Select 7 as SubiektId, twp_Nazwa7 as Nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union " +
                    " Select 8 as SubiektId, twp_Nazwa8 as Nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 ) A " +
                    " INNER JOIN ralrotro.dbo.parametry on (par_SubId=A.SubiektId and par_Sklep={0} and par_PoleWlasne='1') Order by 4", IdUstawienia);
            return this._db.Database.SqlQuery<ProductParametr>(query).ToList();
        }
        /// <summary>
        /// Lists every named user field. Atrybut is true when ralrotro.dbo.atrybuty holds a row for
        /// it and this shop with atr_PoleWlasne '1'. The LEFT JOIN keeps fields without such a row,
        /// marking them false.
        /// </summary>
        public DataTable LadowanieAtrybutow() {
            string query = string.Format("Select Id, Nazwa, Convert(bit, case when atr_Id is null then '0' else '1' end) as Atrybut, Convert(bit, '1') as [Pole Własne] from " +
                "(Select 1 as Id, twp_Nazwa1 as Nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union " +
                " Select 2 as Id, twp_Nazwa2 as Nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union " +
                " Select 3 as Id, twp_Nazwa3 as Nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union " +
                " Select 4 as Id, twp_Nazwa4 as Nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union " +
                " Select 5 as Id, twp_Nazwa5 as Nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union " +
                " Select 6 as Id, twp_Nazwa6 as Nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union " +
                " Select 7 as Id, twp_Nazwa7 as Nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union " +
                " Select 8 as Id, twp_Nazwa8 as Nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 " +
                " ) A Left JOIN ralrotro.dbo.atrybuty on (atr_SubId=A.Id and atr_Sklep={0} and atr_PoleWlasne='1') Order by 4", IdUstawienia);
            return this.FillDT("atrybuty", query);
        }

        /// <summary>
        /// Three fixed rows (-2 Przelew, 0 -Brak-, -1 Gotówka) are followed by sl_FormaPlatnosci
        /// rows with fp_Typ 0, 1 or 3. A positive fp_Termin is appended to the name, so "Przelew"
        /// with fp_Termin 14 becomes "Przelew (14)". "Order by 2" sorts all rows by that display
        /// name.
        /// </summary>
        public DataTable LadowanieFormyPlatnosci(string table) {
            string query = "Select -2 as fp_Id, 'Przelew' as fp_Nazwa, -2 as fp_Typ, 0 as fp_Termin " +
                "Union Select 0 as fp_Id, '-Brak-' as fp_Nazwa, -100 as fp_Typ, 0 as fp_Termin " +
                "UNION " +
                " Select -1 as fp_Id, 'Gotówka' as fp_Nazwa, '-1' as fp_Typ , 0 as fp_Termin " +
                "Union " +
                "select fp_Id, CASE WHEN fp_Termin > 0 THEN fp_Nazwa + ' ('+  CAST(fp_Termin AS nvarchar(10))+')' ELSE fp_Nazwa END as fp_Nazwa, fp_Typ, fp_Termin from sl_FormaPlatnosci Where fp_Typ in (0,1,3) Order by 2";
            return this.FillDT(table, query);
        }

        /// <summary>
        /// Offers tw_Masa plus named user fields, with no "none" option.
        /// </summary>
        public DataTable LadowanieWag() {
            string query = "Select 'tw_Masa' as wartosc , 'Masa - system' as nazwa " +
                    " Union " +
                    " Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                    "Union " +
                    " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                    "Union " +
                    " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                    "Union " +
                    " Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                    "Union " +
                    " Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                    "Union " +
                    " Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                    "Union " +
                    " Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                    "Union " +
                    " Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0";
            return this.FillDT("wagaProduktu", query);
        }

        /// <summary>
        /// The first choice is the alias-qualified text a1.adr_Nazwa, followed by named user fields
        /// and pw_Pole rows with pwp_TypObiektu = -14.
        /// </summary>
        public DataTable LadowanieNazwyProducenta() {
            string query = "Select 'a1.adr_Nazwa' as wartosc , 'Producent - system' as nazwa " +
                    " Union " +
                    " Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                    "Union " +
                    " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                    "Union " +
                    " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                    "Union " +
                    " Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                    "Union " +
                    " Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                    "Union " +
                    " Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                    "Union " +
                    " Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                    "Union " +
                    " Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 " +
                    "Union " +
                 " SELECT pwp_Pole as wartosc , pwp_Nazwa as nazwa FROM pw_Pole " +
                 "Where pwp_TypObiektu=-14";
            return this.FillDT("nazwaProducenta", query);
        }

        /// <summary>
        /// string.Format without arguments returns the name unchanged. The procedure runs in
        /// ralrotro without parameters.
        /// </summary>
        public DataTable LadowaniePlatnosciSubiekt() {
            string proc = string.Format("proc_ListaSubiektPlatnosci2");
            return FillDT("SubiektPlatnosci", proc, null, "ralrotro", CommandType.StoredProcedure);
        }

        /// <summary>
        /// Returns every row of ralrotro's sklepy table, not filtered by IdUstawienia.
        /// </summary>
        public DataTable LadowanieUstawien() {
            return FillDT("ds_ust", "Select s_Id [Id], s_Nazwa [Nazwa], s_Default [Domyślny], s_Webserwis [Webserwis] from sklepy", null, "ralrotro");
        }

        /// <summary>
        /// "Order by 2" sorts on SKU, which is the id cast to text, so ordering is textual: ids 0,
        /// 1, 2 and 10 come out as '0', '1', '10', '2'.
        /// </summary>
        public List<Record> LadowanieMagazynow(int oddzial = 0) {
            string query = "Select 0 as Id, '0' as SKU, 'Brak ustawienia' as Name Union Select mag_Id as Id, CAST(mag_Id as nvarchar(50)) as SKU, mag_Nazwa as Name from sl_Magazyn Order by 2";
            return this._db.Database.SqlQuery<Record>(query).ToList();
        }
        /// <summary>
        /// The "no setting" entry is added in code before the groups, which are sorted by name, so
        /// it always stays first.
        /// </summary>
        public List<Record> LadowanieGrupyKh() {
            string query = "Select grk_Id as Id, grk_Nazwa as Name from sl_GrupaKh Order by grk_Nazwa";
            List<Record> result = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
            List<Record> Grupy = this._db.Database.SqlQuery<Record>(query).ToList();
            result.AddRange(Grupy);
            return result;
        }


        /// <summary>
        /// DataTable selects the filter kind and also names the result table. "producent" and
        /// "dostawca" both list adr__Ewid rows with adr_TypAdresu = 1 and differ only in filtr_Typ
        /// 1 or 2. "grupy" lists sl_GrupaTw rows with filtr_Typ 3. Włącz is true when
        /// ralrotro.dbo.filtr has a row for that item, kind and shop.
        /// </summary>
        public DataTable Filtr(string DataTable) {
            string query = string.Empty;
            switch (DataTable) {
                case "producent":
                    query = string.Format("Select adr_Id as Id, adr_Nazwa as Nazwa, Convert(bit, case when filtr_SubiektId is null then 0 else 1 end) as [Włącz] from dbo.adr__Ewid " +
              "Left JOIN ralrotro.dbo.filtr on (filtr_SubiektId=adr_Id and filtr_Typ={0} and filtr_Sklep={1}) Where adr_TypAdresu=1 Order by adr_Nazwa", 1, IdUstawienia);
                    break;
                case "dostawca":
                    query = string.Format("Select adr_Id as Id, adr_Nazwa as Nazwa, Convert(bit, case when filtr_SubiektId is null then 0 else 1 end) as [Włącz] from dbo.adr__Ewid " +
              "Left JOIN ralrotro.dbo.filtr on (filtr_SubiektId=adr_Id and filtr_Typ={0} and filtr_Sklep={1}) Where adr_TypAdresu=1 Order by adr_Nazwa", 2, IdUstawienia);
                    break;
                case "grupy":
                    query = string.Format("Select grt_Id as Id, grt_Nazwa as Nazwa, Convert(bit, case when filtr_SubiektId is null then 0 else 1 end) as [Włącz] from dbo.sl_GrupaTw " +
              "Left JOIN ralrotro.dbo.filtr on (filtr_SubiektId=grt_Id and filtr_Typ=3 and filtr_Sklep={0}) Order by grt_Nazwa ", IdUstawienia);
                    break;


            }
            // For any other name, query stays empty. FillDT then fails on the empty command text
            // and returns an empty table with ErrMsg set.
            return this.FillDT(DataTable, query);


        }

        /// <summary>
        /// "ORDER BY 2" sorts "Brak ustawienia" among the kat_Nazwa names rather than first.
        /// </summary>
        public List<Record> LadowanieKategorii() {
            string query = "Select 0 as Id, 'Brak ustawienia' as Name Union SELECT kat_ID as Id, kat_Nazwa as Name FROM sl_Kategoria ORDER BY 2";
            return this._db.Database.SqlQuery<Record>(query).ToList();
        }
        /// <summary>
        /// Same query and result as LadowanieKategorii.
        /// </summary>
        public List<Record> LadowanieKategoriiInv() {
            string query = "Select 0 as Id, 'Brak ustawienia' as Name Union SELECT kat_ID as Id, kat_Nazwa as Name FROM sl_Kategoria ORDER BY 2";
            return this._db.Database.SqlQuery<Record>(query).ToList();
        }
        /// <summary>
        /// Accepts only non-empty names made of letters, digits, underscores and dots, such as
        /// tw_Symbol or a1.adr_Nazwa. Spaces, brackets, quotes, commas and other punctuation make
        /// it return false. char.IsLetterOrDigit is Unicode-aware, so Polish letters pass.
        /// </summary>
        private static bool IsColumnName(string name) {
            return !string.IsNullOrEmpty(name) && name.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.');
        }

        /// <summary>
        /// Returns up to five pairs of kit symbol and component symbol where the kit's given column
        /// equals 1 and kpl_Liczba is 0. The column is inserted into the SQL as text, so it is
        /// checked first, and a rejected name throws ArgumentException.
        /// </summary>
        public DataTable SprawdzZestawy(string column) {
            if (!IsColumnName(column)) {
                throw new ArgumentException("Nieprawidłowa nazwa kolumny.", nameof(column));
            }
            // Both result columns are named tw_Symbol. The adapter keeps the first name and stores
            // the second as tw_Symbol1 in the DataTable.
            string query = string.Format("Select TOP 5 a.tw_Symbol, c.tw_Symbol from tw__Towar  a Inner JOIN tw_Komplet b on (b.kpl_IdKomplet = a.tw_id) Inner JOIN tw__Towar c on (b.kpl_IdSkladnik = c.tw_id) Where a.{0} = 1 and b.kpl_Liczba =0", column);
            return this.FillDT("komplety", query);
        }

        /// <summary>
        /// Starts with tw_Charakter, then tw_Opis, tw_Uwagi and named user fields. It has no "none"
        /// option and no pw_Pole rows.
        /// </summary>
        public DataTable LadowanieOpisu() {
            string query = " Select 'tw_Charakter' as wartosc , 'Pełna charakterystyka pozycji - system' as nazwa " +
                "Union\t Select 'tw_Opis' as wartosc , 'Opis skrócony' as nazwa " +
                "Union\t Select 'tw_Uwagi' as wartosc , 'Uwagi' as nazwa " +
                "Union " +
                " Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union " +
                " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union " +
                " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union " +
                " Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union " +
                " Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union " +
                " Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union " +
                " Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union " +
                " Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0";
            return FillDT("ds_poleopis", query);
        }
        /// <summary>
        /// Reads this setting's rotacja_mapa rows by three-part name, so Conn stays on its current
        /// database.
        /// </summary>
        public DataTable LadowanieRotacjiSubiekt() {
            string query = "SELECT [rotm_Id] as Id\r\n                      ,[rotm_NazwaDostawa] as NazwaDostawa\r\n                      ,[rotm_SubiektMagazynId] as SubiektMagazynId\r\n                      ,[rotm_Typ] as Typ\r\n                      ,[rotm_Aktywny] as Aktywny\r\n                  FROM [ralrotro].[dbo].[rotacja_mapa] WHERE rotm_Ustawienie = " + this.IdUstawienia.ToString();
            return FillDT("SubiektRotacja", query);
        }

        /// <summary>
        /// Two constant rows with tinyint ids 1 and 2; UNION ALL skips the duplicate check.
        /// </summary>
        public DataTable LadowanieRotacjiSubiektTypy() {
            string query = "SELECT Cast(1 as tinyint) as Id,\r\n                    'Rotacja wysyłkowa' as Opis\r\n                    UNION SELECT ALL\r\n                    Cast(2 as tinyint) as Id,\r\n                    'Parowanie pod magazyn odbioru' as Opis";
            return FillDT("SubiektRotacjaTypy", query);
        }

        /// <summary>
        /// This setting's wzorce_wydruku_mapa rows, read from ralrotro by three-part name.
        /// </summary>
        public DataTable LadowanieMapyWzorcowWydrukow() {
            string query = "SELECT [wwm_Id] \r\n                  ,[wwm_TypDokumentu]\r\n                  ,[wwm_WzorzecWydruku]\r\n              FROM [ralrotro].[dbo].[wzorce_wydruku_mapa] WHERE wwm_Ustawienie = " + this.IdUstawienia.ToString();
            return FillDT("SubiektMapaWzorceWydrukow", query);
        }

        public DataTable LadowanieWzorcowWydrukow() {
            // Selects templates that are not blocked, have wzw_TypPliku = 0 and belong to the
            // listed wgr_Id groups. They are labelled "wzw_Nazwa (wtp_Nazwa)" and sorted by
            // wtp_Nazwa. The GROUP BY collapses the repeated rows the LEFT JOIN to wy_WzDomyslny
            // yields when a template has several matches there.
            string query = "SELECT Wzorce.wzw_Id as Id,\r\n                Wzorce.wzw_Nazwa + ' (' + TypyWzorcow.wtp_Nazwa + ')' as Nazwa \r\n                FROM vw_Wzorzec AS Wzorce \r\n                LEFT JOIN wy_Typ AS TypyWzorcow ON Wzorce.wzw_Typ=TypyWzorcow.wtp_Id \r\n                LEFT JOIN wy_Grupa AS GrupyWzorcow ON TypyWzorcow.wtp_GrupaId=GrupyWzorcow.wgr_Id \r\n                LEFT JOIN wy_WzDomyslny AS WzDomyslny ON Wzorce.wzw_Id=WzDomyslny.wzd_WzorzecId \r\n                WHERE wgr_Id IN (24,15,4,10,17,19,36,13,27,11,100,12,28) AND Wzorce.wzw_Zablokowany = 0\r\n                AND wzw_TypPliku = 0\r\n                GROUP BY wzw_Id,wzw_Zablokowany,wtp_Nazwa,wzw_Nazwa,wzw_TypPliku,wzw_Zrodlo \r\n                ORDER BY TypyWzorcow.wtp_Nazwa";
            return FillDT("SubiektWzorceWydrukow", query);
        }

        /// <summary>
        /// Lists active currencies with the symbol as SKU and "name [symbol]" as Name, for example
        /// SKU EUR with Name "Euro [EUR]", sorted by Name.
        /// </summary>
        public List<Record> LadowanieWalut() {
            string query = "Select  wl_Symbol as SKU, \r\n                            wl_Nazwa + ' [' + wl_Symbol + ']' as Name \r\n                            from sl_Waluta \r\n                            Where wl_Aktywna=1\r\n                            order by 2";
            return this._db.Database.SqlQuery<Record>(query).ToList();
        }

        /// <summary>
        /// Users, GroupPrices, DefaultUnits and PolaWlasne each return only the "no setting" entry.
        /// </summary>
        public List<Record> Users() {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> GroupPrices() {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> DefaultUnits() {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        /// <summary>
        /// Lists active codes with no krt_OkresDo, labelled "code - name", after the "no setting"
        /// entry.
        /// </summary>
        public List<Record> KodyTransakcji() {
            List<Record> result = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
            try {
                string query = "Select krt_Kod as Id,  Cast(krt_Kod as nvarchar(15)) + ' - ' + krt_Nazwa as Name " +
                    "from sl_KodRodzajuTransakcji Where krt_Aktywny=1 and krt_OkresDo is null ";
                List<Record> list = this._db.Database.SqlQuery<Record>(query).ToList();
                if (!ReferenceEquals(list, null)) {
                    result.AddRange(list);
                }
            } catch {
                // Any failure of the query adds an entry with SKU "-1" after the "no setting"
                // entry instead of throwing.
                result.Add(new Record { Id = null, SKU = "-1", Name = "Stara wersja GT" });
            }


            return result;
        }

        public List<Record> PolaWlasne(string where = "") {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<SupplierOrder> Label4Orders(int days) {
            string query = string.Format("Select dok_Id as ID, ISNULL(zam.[lz_IdSklepu], 0) ShopOrderId, " +
                " case when (Select Count(1) from  dok__Dokument d1 Where d1.[dok_DoDokId]=d.[dok_Id]) = 1 then CAST( 1 as bit) else CAST(0 as bit) end as IsFAZal, " +
                " ISNULL((Select TOP 1 d2.dok_Id from  dok__Dokument d2 Where d2.[dok_DoDokId]=d.[dok_Id]) , 0 ) as IdFAZal, " +
                " flw_IdFlagi as FlagID, " +
                " case when ISNULL(d.dok_PlatId,0) > 0 then fp_Nazwa " +
                " when d.dok_KwGotowka > 0 then 'Gotówka' " +
                " when d.dok_KwPrzelew > 0 then 'Przelew' " +
                " else fp_Nazwa end as FORMA_PLATNOSCI, " +
                " d.dok_NrPelny as NUMER, " +
                " platnik.adrh_NazwaPelna as Kontrahent, " +
                " platnik.adrh_NIP as NIP, " +
                " ISNULL(k.kh_EMail, '') as EMAIL, " +
                " platnik.adrh_Kod as KOD, " +
                " platnik.adrh_Miejscowosc as MIEJSCOWOSC, " +
                " platnik.adrh_Adres as ULICA, " +
                " case  when kraj.pa_KodPanstwaISO is not null then kraj.pa_KodPanstwaISO " +
                "   when kraj.pa_KodPanstwaUE is not null then kraj.pa_KodPanstwaUE " +
                "   else 'PL' end as KRAJ, " +
                " ISNULL((select TOP 1 tel_Numer from adr__Ewid a1 " +
                "  Left JOIN sl_FormaPlatnosci on (case when ISNULL(d.dok_PlatId,0) > 0 then d.dok_PlatId " +
                "                                       when  d.dok_KwKarta > 0 then d.dok_KartaId" +
                "                                       when d.dok_kwkredyt > 0 then d.dok_KredytId" +
                "                                       else 0 end =fp_Id)" +
                " Inner JOIN  tel__Ewid a2 " +
                "   on (a2.tel_IdAdresu=platnik.adrh_IdAdresu and a2.tel_Faks=0 and a2.tel_Podstawowy=1)" +
                " Where a1.adr_IdObiektu=d.dok_OdbiorcaId and a1.adr_TypAdresu=1), '') " +
                " as  TELEFON_FIRMOWY, d.dok_DataWyst as [Data], " +
                "    cast(1 / d.dok_WalutaKurs as decimal (15, 4)) as Przelicznik, " +
                "    cast(d.dok_WartBrutto as decimal (15, 4)) as Brutto, " +
                "    cast(d.dok_WartNetto as decimal (15, 4)) as Netto, case when LEN(d.dok_Waluta) > 0 then d.dok_Waluta else 'PLN' end WALUTA " +
                "from dok__Dokument d Left JOIN ralrotro.[dbo].zamowienia zam " +
                " on (zam.lz_Zamowienie=d.dok_Id and zam.lz_Sklep=@p0)" +
                " Left JOIN [dbo].[fl_Wartosc] " +
                " on (flw_IdObiektu=d.dok_Id) " +
                " LEFT JOIN kh__Kontrahent k on (d.dok_PlatnikId=k.kh_Id) " +
                " Left JOIN dbo.adr_Historia platnik on (d.dok_PlatnikAdreshId = platnik.adrh_Id) " +
                " Left JOIN dbo.sl_Panstwo kraj on (kraj.pa_Id = platnik.adrh_IdPanstwo)" +
                " Left JOIN sl_FormaPlatnosci on (case when ISNULL(d.dok_PlatId,0) > 0 then d.dok_PlatId " +
                " when  d.dok_KwKarta > 0 then d.dok_KartaId when dok_kwkredyt > 0 then d.dok_KredytId else 0 end =fp_Id) " +
                " where d.dok_typ in (16) and dok_Status in (6,7) and DATEDIFF ( day , d.dok_DataWyst, GETDATE()) < {0} ", days);

            return new List<SupplierOrder>();
        }

        public List<SupplierItemOrder> Label4ItemOrders(List<int> documents) {
            string query = string.Format("Select cast( dok_Id as int) as ID_ZAMOWIENIA, " +
                                         "Isnull(tw_Nazwa, ralrotro.dbo.fnSplit(0, a.ob_Opis, Char(10)) )  as [name] , " +
                                         "ISNULL(tw_PodstKodKresk, '') as ean, " +
                                         "cast(a.ob_CenaNetto as decimal (15,4)) as price_netto, " +
                                         "cast( a.ob_CenaBrutto as decimal (15, 4)) as price_brutto, " +
                                         "a.ob_Jm as unit, cast( a.ob_Ilosc as decimal (15, 4)) as quantity, " +
                                         " cast(a.ob_WartVat as decimal (15, 4)) as tax_rate, " +
                                         "ISNULL(tw_Symbol, 'Jednorazowa-' + " +

                                         "Cast(a.ob_Id as nvarchar(50))) as SKU " +
                                         "from dbo.dok_Pozycja a " +
                                         "Inner JOIN dbo.dok__Dokument on (ob_DokHanId = dok_Id) " +
                                         "Left JOIN dbo.tw__Towar on (tw_Id = ob_TowId) " +
                                         "LEFT JOIN dbo.[sl_ModelTowar] on ([mtw_IdTowar] = tw_Id) " +
                                         "Left JOIN dbo.[sl_ModelTw] on ([mdt_Id] =[mtw_IdModel]) " +
                                         " Where dok_Id in ({0})", string.Join(",", documents.Select(a => a)));

            return new List<SupplierItemOrder>();
        }

        /// <summary>
        /// SKU holds the text form of a bool, "False" or "True", with matching Ids 0 and 1.
        /// </summary>
        public List<Record> Rezerwacja() {
            return new List<Record> { new Record { Id = 0, SKU = "False", Name = "Bez rezerwacji" }, new Record { Id = 1, SKU = "True", Name = "Rezerwacja stanu" } };
        }

        public List<Record> RWIssueMethod() {
            return new List<Record> { new Record { Id = 0, SKU = "0", Name = "Wybór sposobu wyliczania ceny RW" } };
        }
        /// <summary>
        /// Uses the same numbers as the TypyDokumentow enum below; Typ is not set, so it stays 0
        /// for every entry.
        /// </summary>
        public static List<TypDokumentu> Dokumenty = new List<TypDokumentu> {
            new TypDokumentu { Id=1 , Name="FZ"},
            new TypDokumentu { Id=2 , Name="FS"},
            new TypDokumentu { Id=5 , Name="KFZ"},
            new TypDokumentu { Id=6 , Name="KFS"},
            new TypDokumentu { Id=9 , Name="MM"},
            new TypDokumentu { Id=10 , Name="PZ"},
            new TypDokumentu { Id=11 , Name="WZ"},
            new TypDokumentu { Id=12 , Name="PW"},
            new TypDokumentu { Id=13 , Name="RW"},
            new TypDokumentu { Id=14 , Name="ZW"},
            new TypDokumentu { Id=15 , Name="ZD"},
            new TypDokumentu { Id=16 , Name="ZK"},
            new TypDokumentu { Id=21 , Name="PA/PI"},
            new TypDokumentu { Id=29 , Name="IW"},
            new TypDokumentu { Id=35 , Name="ZPZ"},
            new TypDokumentu { Id=36 , Name="ZWZ"},
            new TypDokumentu { Id=62 , Name="FM"},
        };
        /// <summary>
        /// Typ groups the entries as noted on TypDokumentu.Typ; both "Faktura zaliczkowa" and
        /// "Faktura zbiorcza" carry Typ 3.
        /// </summary>
        public static List<TypDokumentu> DokumentyEksport = new List<TypDokumentu>
        {
            new TypDokumentu{Id=20, Name = "Faktura sprzedaży", Typ=0},
            new TypDokumentu{Id=21, Name = "Faktura detaliczna", Typ=1},
            new TypDokumentu{Id=23, Name = "Faktura zaliczkowa", Typ=3},
            new TypDokumentu{Id=22, Name = "Faktura zbiorcza", Typ=3},
            new TypDokumentu{Id=160, Name = "Zamówienia klienta", Typ=0},
            new TypDokumentu{Id=212, Name = "Paragon imienny", Typ=2},
            new TypDokumentu{Id=210, Name = "Paragon", Typ=0},
            new TypDokumentu{Id=60, Name = "Korekta Faktury Sprzedaży", Typ=0},
            new TypDokumentu{Id=110, Name = "WZ", Typ=0},
            new TypDokumentu{Id=112, Name = "WZv", Typ=2},
            new TypDokumentu{Id=140, Name = "Zwrot detaliczny", Typ=0},
            new TypDokumentu{Id=62, Name = "Faktura marża", Typ=0}

        };
        /// <summary>
        /// Plain data row used by the Dokumenty and DokumentyEksport lists.
        /// </summary>
        public class TypDokumentu {
            public int Id { get; set; }
            public string Name { get; set; }
            public int Typ { get; set; } // 0 faktura,1 rachunek, 2 Paragon, 3 Zaliczkowa;

        }

        public enum TypyDokumentow {
            FZ = 1,
            FS = 2,
            KFZ = 5,
            KFS = 6,
            MM = 9,
            PZ = 10,
            WZ = 11,
            PW = 12,
            RW = 13,
            ZW = 14,
            ZD = 15,
            ZK = 16,
            /// <summary>
            /// PA and PI share 21, so converting 21 back to a name cannot tell them apart.
            /// </summary>
            PA = 21,
            PI = 21,
            IW = 29,
            ZPZ = 35,
            ZWZ = 36,
            FM = 62
        }
    }
}
