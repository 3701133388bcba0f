/*
 * Supplies the option lists that a settings screen offers for one shop, as Record lists or as
 * small DataTables. Most methods return a fixed "no setting" row. Some build it in memory, and
 * others run a constant SELECT through FillDT on the caller-supplied Conn. A few run real queries:
 * LadowanieStatusow, LadowanieJezykow2, LadowanieCzasDostepnosc and Auctions. These go either
 * through the modelRegistry context _db built from ConnStr or through Conn. IdUstawienia supplies
 * the shop id for those queries. FillDT, Wykonaj and several context-based loaders catch
 * exceptions and leave the message in ErrMsg, so callers read ErrMsg after a call instead of
 * relying on an exception.
 */
using bralaVik.model;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Data.Entity;
using System.Data;

namespace lormeVan.Get.Ustawienia
{
    public class A2C : IUstawienia
    {
     /// <summary>
     /// Maps numeric document type ids to short symbols. Every Id here equals the value of the
     /// same-named member of TypyDokumentow, and "PA/PI" shares 21 just as PA and PI do in the
     /// enum. The list is a public static mutable field, so it is one list shared by all instances,
     /// and a change made through any instance is seen by all of them.
     /// </summary>
     public static List<TypDokumentu> Dokumenty = new List<TypDokumentu>
        {
            new TypDokumentu { Id = 1, Name = "FZ"},
            new TypDokumentu (){ Id = 2, Name = "FS"},
            new TypDokumentu (){ Id = 5, Name = "KFZ"},
            new TypDokumentu(){ Id = 6, Name = "KFS"},
            new TypDokumentu() { Id = 9, Name = "MM"},
            new TypDokumentu() { Id = 10, Name = "PZ"},
            new TypDokumentu() { Id = 11, Name = "WZ"},
            new TypDokumentu() { Id = 12, Name = "PW"},
            new TypDokumentu() { Id = 13, Name = "RW"},
            new TypDokumentu() { Id = 14, Name = "ZW"},
            new TypDokumentu() { Id = 15, Name = "ZD"},
            new TypDokumentu() { Id = 16, Name = "ZK"},
            new TypDokumentu() { Id = 21, Name = "PA/PI"},
            new TypDokumentu() { Id = 29, Name = "IW"},
            new TypDokumentu() { Id = 35, Name = "ZPZ"},
            new TypDokumentu() { Id = 36, Name = "ZWZ"},
            new TypDokumentu() { Id = 62, Name = "FM"}
        };
        /// <summary>
        /// Export document types with a display name and a Typ group. Ids are distinct within this
        /// list, and Typ takes values 0 to 3, with 22 and 23 both in group 3. Id 62 also appears in
        /// Dokumenty, so a lookup by Id alone does not say which list an entry came from.
        /// </summary>
        public static List<TypDokumentu> DokumentyEksport = new List<TypDokumentu>
        {
            new TypDokumentu{ Id = 20, Name = "Faktura sprzedaży", Typ = 0 },
            new TypDokumentu{ Id = 21, Name = "Faktura detaliczna", Typ = 1 },
            new TypDokumentu{ Id = 23, Name = "Faktura zaliczkowa", Typ = 3 },
            new TypDokumentu{ Id = 22, Name = "Faktura zbiorcza", Typ = 3 },
            new TypDokumentu() { Id = 160, Name = "Zamówienia klienta", Typ = 0 },
            new TypDokumentu() { Id = 212, Name= "Paragon imienny", Typ = 2},
            new TypDokumentu() { Id = 210, Name = "Paragon", Typ = 0},
            new TypDokumentu() { Id = 60, Name = "Korekta Faktury Sprzedaży", Typ = 0 },
            new TypDokumentu() { Id = 110, Name = "WZ", Typ = 0 },
            new TypDokumentu { Id = 112, Name = "WZv", Typ = 2 },
            new TypDokumentu() { Id = 140, Name = "Zwrot detaliczny", Typ = 0 },
            new TypDokumentu() { Id = 62, Name = "Faktura marża", Typ = 0 }
        };
        /// <summary>
        /// Entry type for both static lists. Typ is left at its default 0 for every Dokumenty entry
        /// because those initializers never set it.
        /// </summary>
        public class TypDokumentu
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public int Typ { get; set; }
        }
        /// <summary>
        /// PA and PI share the value 21, so parsing either name gives 21, but converting 21 back to
        /// a name can return either of the two.
        /// </summary>
        public enum TypyDokumentow
        {
            FZ = 1, FS = 2, KFZ = 5, KFS = 6, MM = 9, PZ = 10, WZ = 11, PW = 12, RW = 13, ZW = 14,
            ZD = 15, ZK = 16, PA = 21, PI = 21, IW = 29, ZPZ = 35, ZWZ = 36, FM = 62
        }
        public int IdUstawienia { get; set; }
        /// <summary>
        /// FillDT and Wykonaj clear this at the start. Flaga, LadowanieStatusow and Auctions only
        /// set it on failure, so a message from an earlier call can still be there after they
        /// succeed.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// The one context for the instance, created in the constructor and released by Dispose.
        /// Auctions does not use it and opens its own context instead.
        /// </summary>
        private modelRegistry _db;
        /// <summary>
        /// The connection FillDT and Wykonaj run on. The constructor never sets it, so the caller
        /// must assign it before any DataTable loader. Switching databases with ChangeDatabase
        /// needs it to be open already.
        /// </summary>
        public SqlConnection Conn { get; set; }
        private string ConnStr { get; set; }
        private string ConnStrEmo { get; set; }
        public int IdFirmy { get; set; }
        /// <summary>
        /// Only stores the strings and builds the context. No connection is opened here.
        /// </summary>
        public A2C(string connStr, string connStrEmo)
        {
             ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            _db = new modelRegistry(ConnStr);
          
        }
        public void Dispose()
        {
            // Disposes only the context. Conn belongs to the caller and is left open.
            _db?.Dispose();
        }
        /// <summary>
        /// Returns a new list on each call holding one placeholder with a null Id and SKU "0". The
        /// caller may change it without affecting later calls. Most of the Record methods below
        /// follow this same pattern.
        /// </summary>
        public List<Record> UserDocuments()
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        /// <summary>
        /// Same shape as the other placeholders, but the text is "Nie dotyczy" instead of "Brak
        /// ustawienia".
        /// </summary>
        public List<Record> Companies()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Nie dotyczy"
            });
            return list;
        }
        public List<Record> AssignmentOfContract()
        {
            // Unlike the other placeholders, the Id is 0 and not null, and SKU is left null.
            return new List<Record> { new Record { Id = 0, Name = "Bez identyfikatora" } };
        }

        public List<Record> PoleMM()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> PoleNumeruPaczki()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> PoleDatyPaczki()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> PoleSpedytoraPaczki()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> PolePlatnosciPaczki()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> PoleNumeruFakturyPaczki()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> PoleDatyFakturyPaczki()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> PoleSpedytoraFakturyPaczki()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> PolePlatnosciFakturyPaczki()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        /// <summary>
        /// This placeholder uses Id 0 where most others use null, so callers comparing against a
        /// null Id will not match it.
        /// </summary>
        public List<Record> RachunkiBankowe()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = 0,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public System.Data.DataTable LadowanieEmoDostawca()
        {
            // A constant one-row query with an empty-string Id. It runs through FillDT only to get
            // a DataTable named pw_EmoDostawca with the columns Id and Name.
            string q =
            " Select '' as Id , 'Brak' as Name";
            return FillDT("pw_EmoDostawca", q);
        }
        public System.Data.DataTable LadowanieEmoStan()
        {
            string q =
              " Select '' as Id , 'Brak' as Name";
            return FillDT("pw_EmoStan", q);
        }
        public System.Data.DataTable LadowanieVirtualField()
        {
            string q =
              " Select '' as Id , 'Brak' as Name";
            return FillDT("pw_VirtualField", q);
        }
        public System.Data.DataTable LadowaniePanstwa()
        {
            // The text column is named Nazwa here, not Name, so any binding by column name has to
            // use Nazwa.
            string q =
            " Select '' as Id , 'Brak' as Nazwa ";
            return FillDT("Panstwa", q);
        }
        public List<Record> LadowaniePanstwa2()
        {
            List<Record> list = new List<Record>();
            // The negative ids -1 and -2 stand for the two country groups. The list has no rows
            // for single countries.
            list.Add(new Record() { Id = -1, Name = "Unia europejska", Helper = null });
            list.Add(new Record() { Id = -2, Name = "Kraje poza unią europejską", Helper = null });
            return list;
        }
        public System.Data.DataTable LadowanieDodatkoweTypy()
        {
            string q =
            " Select '' as Id , 'Brak' as Name";
            return FillDT("AdditionalType", q);
        }
        /// <summary>
        /// Both arguments are ignored, and the result is always the single "Brak" row with Id 0.
        /// </summary>
        public List<Record> LadowanieGrupyTw(object dataTable = null, string mag = "0")
        {
            List<Record> list = new List<Record>();
            list.Add(new Record() { Id = 0, Name = "Brak", Helper = null });
            return list;
        }

        public System.Data.DataTable LadowanieTransakcji()
        {
            string q =
            " Select '' as Id , 'Brak' as Nazwa ";
            return FillDT("TypeTransaction", q);
        }
        public System.Data.DataTable LadowanieStawkaVAT()
        {
            // This method fills a table named StawkaVAT2, while LadowanieStawkaVAT2 below fills
            // one named StawkaVAT. Code that looks the table up by name has to follow these exact
            // names.
            string q =
            " Select '' as Id , 'Brak' as Nazwa ";
            return FillDT("StawkaVAT2", q);
        }
        public System.Data.DataTable LadowanieStawkaVAT2()
        {
            string q =
            " Select '' as Id , 'Brak' as Nazwa ";
            return FillDT("StawkaVAT", q);
        }
        public System.Data.DataTable LadowanieCzasDostepnosc(bool sprawdz)
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>();
            sqlParameters.Add(new SqlParameter()
            {
                Value = IdUstawienia,
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Int,
                ParameterName = "@sklep"
            });
            // The shop filter comes from IdUstawienia through @sklep. The table names are fully
            // qualified with ralrotro, so no database switch is needed. The sprawdz argument is not
            // used.
            return FillDT("ds_czasRealizacji_dostepnosc",
            "Select [czasr_Id] ,[czasr_Sklep] ,[czasr_Dostepnosc],[czasr_Jest] ,[czasr_Niema],[czasr_WartoscJest],[czasr_WartoscNieMa], [czast_Nazwa] as [czasr_Typ], [czasr_Kolejnosc] from ralrotro.[dbo].[czas_realizacji]   Left JOIN [ralrotro].[dbo].[czas_typ] on ([czast_Id]=[czasr_Typ]) Where [czasr_Sklep]=@sklep",
            sqlParameters);
        }
        public List<Record> LadowanieUrzadzenFiskalnych()
        {

            // The aliases Id and Name are what map the single row onto Record's properties of the
            // same name.
            string query = "Select 0 as Id, 'Bez fiskalizacji' as Name ";
            // There is no try block, so a query failure reaches the caller as an exception and
            // does not set ErrMsg.
            return _db.Database.SqlQuery<Record>(query).ToList();
        }
        public System.Data.DataTable LadowanieKontroliRezerwacji()
        {
            string q =
                "Select 0 as Id, 'Pomimijanie rezerwacji' as Name ";
            return FillDT("KontrolaRezerwacji", q);
        }
        public List<Record> Flaga()
        {
            List<Record> list = new List<Record>();
            // On failure the method returns the still-empty list and puts the message in ErrMsg.
            // On success ErrMsg is not cleared.
            try
            {
                string q =
                    "Select 0 as Id, 'Brak ustawień' as Name";
                 list =  _db.Database.SqlQuery<Record>(q).ToList();
            }
            catch (Exception ex)
            {
                ErrMsg = "Bła przy ładowaniu flag. Opis:" + ex.Message;
            }
            return list;
        }
        public List<Record> FlagaAll()
        {
            List<Record> list = new List<Record>();
          
            string q =
                "Select 0 as Id, 'Brak ustawień' as Name";
             // Same query as Flaga but without a try block, so exceptions reach the caller.
             return  _db.Database.SqlQuery<Record>(q).ToList();
           
        }

        public bool FlagaInsert()
        {
            // Reports success without writing anything.
            return true;
        }
        public System.Data.DataTable FlagaWejscie()
        {
            string q =
           "";
            List<SqlParameter> sqlParameters = new List<SqlParameter>();
            sqlParameters.Add(new SqlParameter()
            {
                Value = IdUstawienia,
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Int,
                ParameterName = "@sklep"
            });
            return FillDT("flaga_wejscie", q, sqlParameters);
        }
        public List<ConfigureStatus> LadowanieStatusow()
        {
            List<ConfigureStatus> list = new List<ConfigureStatus>();
            // {0} becomes the shop id and {1} becomes the database name, giving a three-part table
            // name, so the query runs from the context's own database without a switch. For
            // example, IdUstawienia 7 produces "...from emoa2c.dbo.statusy Where st_Sklep=7 order
            // by st_Nazwa". The aliases must match ConfigureStatus property names, because the
            // query result is mapped by name.
            string q = String.Format(
                "Select st_Id [Id], st_SklepId [IdSklepu], st_Nazwa [Nazwa], st_Komunikat [Komunikat], st_HTML as [HTML], st_SMS [SMS], st_msgSMS [msgSMS], st_Subject [Subject], st_Termin [Termin], st_TerminDni [Dni], st_Paczki [Przesylka], st_Email [Email] from {1}.dbo.statusy Where st_Sklep={0} order by st_Nazwa",
                IdUstawienia.ToString(), "emoa2c");
            try
            {
                 // On failure the empty list from above is returned and ErrMsg holds the message.
                 list = _db.Database.SqlQuery<ConfigureStatus>(q).ToList();
            }
            catch (Exception ex)
            {
                ErrMsg = "Błąd podczas ładowania statusów. Opis: " + ex.Message;
            }
            return list;
        }
        /// <summary>
        /// The caller chooses the DataTable name. The columns are wartosc and nazwa, with a single
        /// '0'/'Brak' row.
        /// </summary>
        public System.Data.DataTable LadowanieWalut(string dataTable)
        {
            string q =
            "Select '0' as wartosc, 'Brak' as nazwa ";
            return FillDT(dataTable, q);
        }
        public System.Data.DataTable LadowanieRaportow(string dataTable)
        {
            string q =
            "Select '0' as wartosc, 'Brak' as nazwa ";
            return FillDT(dataTable, q);
        }
        public System.Data.DataTable LadowanieJezykow()
        {
            string q =
            "Select '0' as wartosc, 'Brak' as nazwa ";
            return FillDT("ds_wersja_pole", q);
        }
        /// <summary>
        /// Lists languages with this shop's view flag and field. The LEFT JOIN keeps languages that
        /// have no per-shop row, and ISNULL turns them into Widok=false and Pole=''. The query runs
        /// in the ralrotro database through the database switch in FillDT.
        /// </summary>
        public System.Data.DataTable LadowanieJezykow2()
        {
            // The shop id sits in the ON clause and not in WHERE. For example, IdUstawienia 3
            // joins only rows with langs_Sklep=3 but still returns every language.
            string q = string.Format(
                    "Select lang_Id as Id, lang_Nazwa as Wersja, Cast ( ISNULL(langs_Widok,'0') as bit) as Widok, IsNULL(langs_Pole, '') as Pole " +
                  " from dbo.language Left JOIN dbo.language_sklep on (langs_Lang=lang_Id and langs_Sklep={0})",
                    IdUstawienia);
            return FillDT("ds_wersja", q, null, "ralrotro");
        }

        /// <summary>
        /// Runs a statement that returns no rows on Conn, optionally in the database named by baza.
        /// It returns true on success, or false with the message in ErrMsg.
        /// </summary>
        bool Wykonaj(string query, List<SqlParameter> par = null, string baza = null)
        {
            bool ret = true;
            ErrMsg = string.Empty;
            try
            {
                // Stays empty unless a switch is requested, so the code only switches back when it
                // switched away.
                string orginalDb = string.Empty;
                if (baza != null && baza != "")
                {
                    orginalDb = Conn.Database;
                    Conn.ChangeDatabase(baza);
                }
                using (SqlCommand delete = new SqlCommand(query, Conn))
                {
                    if (par != null && par.Count > 0)
                    {
                        foreach (SqlParameter item in par)
                        {
                            // Each SqlParameter is added to this command's collection. A parameter
                            // already owned by another command's collection cannot be added again,
                            // so a list cannot be shared between calls.
                            delete.Parameters.Add(item);
                        }
                    }
                    // 0 removes the command timeout, so a long statement waits as long as the
                    // server takes.
                    delete.CommandTimeout = 0;
                    delete.ExecuteNonQuery();
                }
                // Switches back so later FillDT calls run against the database the caller had
                // selected.
                if (baza != null && baza != "")
                    Conn.ChangeDatabase(orginalDb);
            }
            catch (Exception ex)
            {
                ret = false;
                ErrMsg = ex.Message;
            }
            return ret;
        }
        /// <summary>
        /// Every DataTable loader ends here. It creates a table named dataTable and, when baza is
        /// given, switches Conn to that database, fills the table from the query and switches back.
        /// It always returns the table and never null. On failure the table is empty or partly
        /// filled, and ErrMsg holds the message. ct lets a caller run a stored procedure instead of
        /// text.
        /// </summary>
        DataTable FillDT(string dataTable, string query, List<SqlParameter> par = null, string baza = null, CommandType ct = CommandType.Text)
        {
            this.ErrMsg = string.Empty;
            // The table name is set even if the query fails, so callers always get a table with
            // the requested name.
            DataTable dt = new DataTable(dataTable);
            string orginalDb = string.Empty;
            try
            {
                if (baza != null && baza != "")
                {
                    // Recorded before the switch. For example, if Conn is on its default database
                    // and baza is "ralrotro", the value saved here is that default database, which
                    // the code switches back to afterwards.
                    orginalDb = Conn.Database;
                    Conn.ChangeDatabase(baza);
                }
                SqlCommand cmd = new SqlCommand(query, Conn);
                cmd.CommandType = ct;
                // The using disposes the command together with the adapter once the table is
                // filled.
                using (SqlCommand command = cmd)
                {
                    using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                    {
                        if (par != null && par.Count > 0)
                        {
                            // Parameters are attached only when the list has items. A null list
                            // and an empty list both leave the command with no parameters.
                            command.Parameters.AddRange(
                                par.ToArray());
                        }
                        // Fill opens Conn if it is closed and closes it again afterwards. Only
                        // ChangeDatabase needs the connection to be open beforehand.
                        adapter.Fill(dt);
                    }
                }
                // When an exception is thrown, the restore is done in the catch block instead.
                if (baza != null && baza != "")
                    Conn.ChangeDatabase(orginalDb);
            }
            catch (Exception ex)
            {
                this.ErrMsg = ex.Message;
                // orginalDb is empty when no switch was asked for, or when the failure came before
                // the current database was read, so nothing is restored in those cases.
                if (!string.IsNullOrEmpty(orginalDb))
                {
                    // A failure while switching back is swallowed so that ErrMsg keeps the
                    // original query error.
                    try { Conn.ChangeDatabase(orginalDb); } catch { }
                }
            }
            return dt;
        }
        public System.Data.DataTable LadowanieNazwyProduktu()
        {
            string q =
            "Select '0' as wartosc , 'Nazwa' as nazwa ";
            return FillDT("ds_nazwa", q);
        }
        /// <summary>
        /// Both flags are ignored, so the result is always the single placeholder row in a table
        /// named by the caller.
        /// </summary>
        public System.Data.DataTable LadowaniePoziomowCen(string dataTable, bool cena_zakupu = false, bool IsProductPrice = true)
        {
            string q =
                    " Select '0' as wartosc, 'Brak ustawienia' as nazwa ";
            return FillDT(dataTable, q);
        }

        string GetQuerySymbol(bool extension = false)
        {
 
            // Returns an empty string for either value of extension.
            return  string.Empty;
        }
        public List<Record> SymbolProduktu(bool extension = false)
        {
           // The extension flag does not change the query. The result is one Record with an empty
           // SKU, the name "Symbol" and Id 1, mapped by column name.
           string q = " Select '' as SKU, 'Symbol' as Name, 1 as id ";
            return _db.Database.SqlQuery<Record>(q).ToList();
        }


        /// <summary>
        /// Returns export candidate products, with one row per matching price row, so a product
        /// with several distributor prices appears once for each of them. Only the SKUs argument
        /// narrows the query. It runs on its own short-lived context, disposed at the end, which
        /// hides the _db field. On any failure it returns an empty list and sets ErrMsg.
        /// </summary>
        public List<AllegroProduct> Auctions(string symbol, int kategoria, string kategoriaString, List<string> SKUs)
        {
            List<AllegroProduct> products = new List<AllegroProduct>();
            try
            {
                using (modelRegistry _db = new modelRegistry(this.ConnStr))
                {
                    string where = string.Empty;
                    object[] parameters = new object[0];
                    if (SKUs != null && SKUs.Count > 0)
                    {
                        // Builds one numbered parameter per SKU. For example, ["A","B"] gives
                        // @sku0="A" and @sku1="B", and the WHERE addition "AND pc_KodDostawcy in
                        // (@sku0,@sku1)". A null SKU becomes DBNull.Value, which the IN test never
                        // matches. With a null or empty list there is no filter and all qualifying
                        // products are returned.
                        parameters = SKUs.Select((s, i) => (object)new SqlParameter("@sku" + i, (object)s ?? DBNull.Value)).ToArray();
                        where = string.Join(",", SKUs.Select((s, i) => "@sku" + i));
                        where = $"AND pc_KodDostawcy in ({where})";
                    }

                    // The query takes only each product's default category link, where pk_Default
                    // is null or '1', and only categories with kat_Eksport=1 and kat_Sklep=1. It
                    // keeps only price rows with availability of at least 0 and a price above 0.
                    // Quantity is rounded to 2 decimals. A missing unit becomes 'szt.' and a
                    // missing EAN becomes an empty string.
                    var q = @"SELECT " + Environment.NewLine +
                              "CAST(p_Id as int) AS Id,    " + Environment.NewLine +
                              "pc_KodDostawcy AS Symbol,  " + Environment.NewLine +
                              "p_Nazwa  AS Nazwa,  " + Environment.NewLine +
                              "CAST(p_VAT as decimal(15,2)) AS [VAT],  " + Environment.NewLine +
                              "ISNULL(jed_Nazwa, 'szt.') AS [JM],  " + Environment.NewLine +
                              "CAST(ROUND(pc_Dostepnosc, 2) as decimal(15,2)) AS Ilosc, " + Environment.NewLine +
                              "a.kat_Id AS [Kategoria], " + Environment.NewLine +
                               "ISNULL(p_Ean, '') as EAN, " + Environment.NewLine +
                               "p_PN as PartNumber, " + Environment.NewLine +
                               "dyst_Id as DystrybutorId " + Environment.NewLine + Environment.NewLine +
                                 "FROM produkty  " + Environment.NewLine +
                              "LEFT JOIN sl_jednostki on (jed_id = p_Jednostka) " + Environment.NewLine +
                              "INNER JOIN produkty_kategoria ON (pk_Produkt = p_Id    AND ISNULL(pk_Default, '1') = '1') " + Environment.NewLine +
                              "INNER JOIN kategorie a ON (a.kat_Eksport = 1 and a.kat_Sklep = 1 and pk_Kategoria = a.kat_Id)  " + Environment.NewLine +
                              "INNER JOIN produkty_Ceny ON (p_Id = pc_Produkt    AND (pc_Widok = '1'    OR 1 = '1'))  " + Environment.NewLine +
                              "INNER JOIN sl_Dystrybutor ON(dyst_Id = pc_Dystrybutor) " + Environment.NewLine +
                              "WHERE p_Sklep = 1  " + Environment.NewLine +
                              "AND pc_Dostepnosc >= 0 and pc_Cena > 0 " + where;
                    // The aliases must match AllegroProduct property names, because the result is
                    // mapped by name. The SqlParameter objects go in through the object array.
                    products = _db.Database.SqlQuery<AllegroProduct>(q, parameters).ToList();
                }
            }
            catch (Exception ex)
            {
                products = new List<AllegroProduct>();
                this.ErrMsg = ex.Message;
            }
            return products;
        }
        public System.Data.DataTable LadowanieSymboluProduktu(bool extension = false)
        {
            string q = GetQuerySymbol(extension);
            return FillDT("ds_symbol", q);
        }
        public System.Data.DataTable LadowanieSkroconegoOpisu()
        {
            // Builds the option list with UNION. The fixed rows come first: '' for "Brak", tw_Opis
            // and tw_Uwagi. A tw_PoleN row is added only when tw_Parametr holds a non-empty
            // twp_NazwaN, and it is shown under that name. For example, if only twp_Nazwa3 is
            // 'Kolor', the result has the three fixed rows plus ('tw_Pole3','Kolor'). LEN is never
            // above 0 for NULL or all-space names, so those fields are left out. UNION also
            // removes duplicate rows, and without ORDER BY the row order is not fixed.
            string q =
             " Select '' as wartosc , 'Brak' as nazwa Union" +
             "\t Select 'tw_Opis' as wartosc , 'Opis skrócony' as nazwa Union " +
              " Select 'tw_Uwagi' as wartosc , 'Uwagi' as nazwa  Union " +
              " Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 Union " +
              " Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 Union " +
              " Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 Union " +
              " Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 Union " +
              " Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 Union " +
              " Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 Union " +
              " Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 Union " +
              " Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0";
            return FillDT("ds_skrocony", q);
        }
        public System.Data.DataTable LadowanieDostepnoscProduktu()
        {
            // Like the short-description list, but "none" is '0' instead of '' and the tw_Opis and
            // tw_Uwagi rows are absent. Rows from pw_Pole with pwp_TypObiektu=-14 are appended to
            // it.
            string q =
            "Select '0' as wartosc, 'Brak' as nazwa Union" +
            " Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 Union " +
              "Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 Union " +
              "Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 Union " +
              "Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 Union " +
              "Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 Union " +
              "Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 Union " +
              "Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 Union " +
              "Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 Union " +
             "SELECT pwp_Pole as wartosc , pwp_Nazwa as nazwa FROM pw_Pole Where pwp_TypObiektu=-14";
            return FillDT("dostepnosc", q);
        }
        public System.Data.DataTable LadowanieLokalizacja(string dataTable)
        {
            string q =
            "Select '0' as wartosc, 'Brak' as nazwa ";
            return FillDT(dataTable, q);
        }
        public System.Data.DataTable LadowaniePolWlasnychKontrahentow(string dataTable)
        {
            string q =
            " Select '' as wartosc , 'Brak' as nazwa ";
            return FillDT(dataTable, q);
        }
        public System.Data.DataTable LadowanieUwag()
        {
            string q = string.Empty;
            return FillDT("uwagi", q, null, "emoa2c");
        }
        public System.Data.DataTable LadowanieSpedytorow()
        {
            string q = string.Empty;
            return FillDT("ds_spedytor", q, null, "emoa2c");
        }
        public System.Data.DataTable LadowanieCzasuRealizacji()
        {
            List<SqlParameter> sqlParameters = new List<SqlParameter>();
            sqlParameters.Add(new SqlParameter()
            {
                Value = IdUstawienia,
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Int,
                ParameterName = "@sklep"
            });
            return FillDT("ds_czasRealizacji", string.Empty, null, "emoa2c");
        }
        public System.Data.DataTable LadowaniePracownikow(string dataTable)
        {
            // The columns are uz_Id and Pracownik, so bindings expecting wartosc/nazwa will not
            // find them here.
            string q = "Select 0 as uz_Id, 'Brak ustawienia' as Pracownik";
            return FillDT(dataTable, q);
        }
        public System.Data.DataTable LadowanieHandlowcow()
        {
            string q = "Select uz_Id, uz_Imie, uz_Nazwisko";
            return FillDT("pracownicy_handlowcy", q);
        }
        public System.Data.DataTable LadowanieHandlowcowS2S()
        {
            string q = string.Empty;
            return FillDT("pracownicy_handlowcy_s2s", q, null, "emoa2c");
        }
        public List<AddProductParametr> DodawanieParametrow()
        {
            // Always returns an empty list.
            List<AddProductParametr> list = new List<AddProductParametr>();
            return list;
        }
        public List<ProductParametr> LadowanieParametrow(string dt = "")
        {
            string tbl = string.Empty;

            List<ProductParametr> list = new List<ProductParametr>();
            return list;
        }

        public System.Data.DataTable LadowanieAtrybutow()
        {
            string q = string.Empty;
            return FillDT("atrybuty", q);
        }
        public System.Data.DataTable LadowanieFormyPlatnosci(string table)
        {
            string q = string.Empty;
            return FillDT(table, q);
        }
        public System.Data.DataTable LadowanieWag()
        {
            string q = string.Empty;
            return FillDT("wagaProduktu", q);
        }
        public System.Data.DataTable LadowanieNazwyProducenta()
        {
            string q = string.Empty;
            return FillDT("nazwaProducenta", q);
        }
        public System.Data.DataTable LadowaniePlatnosciSubiekt()
        {
            string q = string.Empty;
            return FillDT("SubiektPlatnosci", q);
        }

        public System.Data.DataTable LadowanieUstawien()
        {
            string q = string.Empty;
            return FillDT("ds_ust", q);
        }
        /// <summary>
        /// Returns an empty list with no placeholder row, so a bound control gets no entries at
        /// all.
        /// </summary>
        public List<Record> LadowanieGrupyKh()
        {
            return new List<Record>();
        }
        public System.Data.DataTable Filtr(string DataTable)
        {
            string q =
             string.Empty;
            return FillDT(DataTable, q);
        }

        public List<Record> LadowanieKategorii()
        {
            List<Record> list = new List<Record>();
            // This placeholder has Id 0 and a null SKU, unlike the Record placeholders that use a
            // null Id and SKU "0".
            list.Add(new Record { Id = 0, Name = "Brak ustawienia", Helper = null });
            return list;
        }
        public List<Record> LadowanieKategoriiInv()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record { Id = 0, Name = "Brak ustawienia", Helper = null });
            return list;
        }
        public System.Data.DataTable SprawdzZestawy(string column)
        {
            string q = string.Empty;
            return FillDT("komplety", q);
        }
        public System.Data.DataTable LadowanieOpisu()
        {
            string q = string.Empty;
            return FillDT("ds_poleopis", q);
        }
        public System.Data.DataTable LadowanieRotacjiSubiekt()
        {
            string q = string.Empty;
            return FillDT("SubiektRotacja", q);
        }
        public System.Data.DataTable LadowanieRotacjiSubiektTypy()
        {
            string q = string.Empty;
            return FillDT("SubiektRotacjaTypy", q);
        }
        public System.Data.DataTable LadowanieMapyWzorcowWydrukow()
        {
            string q = string.Empty;
            return FillDT("SubiektMapaWzorceWydrukow", q);
        }
        public System.Data.DataTable LadowanieWzorcowWydrukow()
        {
            string q = string.Empty;
            return FillDT("SubiektWzorceWydrukow", q);
        }
        /// <summary>
        /// This overload without arguments returns an empty Record list. The string overload above
        /// returns a one-row DataTable instead.
        /// </summary>
        public List<Record> LadowanieWalut()
        {
            string q = string.Empty;
            return new List<Record>();
        }
        public List<Record> Users()
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }
        public List<Record> GroupPrices()
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }

        public List<Record> DefaultUnits()
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }

        public List<Record> KodyTransakcji()
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }

        public List<Record> PolaWlasne(string where = "")
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }

        public List<SupplierOrder> Label4Orders(int days)
        {
            // days is ignored, and the result is always empty.
            return new List<SupplierOrder>();
        }

        public List<SupplierItemOrder> Label4ItemOrders(List<int> documents)
        {
            // documents is ignored, and the result is always empty.
            return new List<SupplierItemOrder>();
        }

        /// <summary>
        /// Two fixed choices whose SKU holds bool.ToString() output, "False" or "True". bool.Parse
        /// on the SKU gives back the flag, and the Id, 0 or 1, gives the same flag as a number.
        /// </summary>
        public List<Record> Rezerwacja()
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = 0,
                SKU = false.ToString(),
                Name = "Bez rezerwacji"

            });
            list.Add(new Record()
            {
                Id = 1,
                SKU = true.ToString(),
                Name = "Rezerwacja stanu"

            });
            return list;
        }

        public List<Record> RWIssueMethod()
        {
            var list = new List<Record>();
            // A single choice whose SKU is "0". It serves only as the prompt entry.
            list.Add(new Record()
            {
                Id = 0,
                SKU = 0.ToString(),
                Name = "Wybór sposobu wyliczania ceny RW"

            });
            return list;
        }

        /// <summary>
        /// produktyPole is ignored, and the result is always the single placeholder.
        /// </summary>
        public List<Record> LadowanieFlagiWlasneProdukty(bool produktyPole = false)
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia",
            });
            return list;
        }

        /// <summary>
        /// This overload returns a Record list. The overload that takes a table name returns a
        /// DataTable holding the same "Brak ustawienia" choice.
        /// </summary>
        public List<Record> LadowaniePoziomowCen(bool IsProductPrice = true)
        {
            List<Record> list = new List<Record>();
            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }

        /// <summary>
        /// typeField is ignored, and the result is always the single placeholder.
        /// </summary>
        public List<Record> LadowaniePolWlasnych(TypeField typeField = TypeField.All)
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }

        /// <summary>
        /// oddzial is ignored, and the result is always the single placeholder.
        /// </summary>
        public List<Record> LadowanieMagazynow(int oddzial)
        {
            List<Record> list = new List<Record>();

            list.Add(new Record()
            {
                Id = null,
                SKU = "0",
                Name = "Brak ustawienia"
            });
            return list;
        }

    }
}
