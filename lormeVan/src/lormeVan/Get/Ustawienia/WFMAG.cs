/*
 * Implements IUstawienia by turning database rows, fixed SQL selects and hard-coded entries into
 * the option lists that settings are chosen from, keyed by IdUstawienia (matched against the
 * *_Sklep columns of the emow2s tables) and by IdFirmy. Data takes two paths: FillDT runs text SQL
 * on the caller-assigned Conn and returns a DataTable named by the caller, catching errors into
 * ErrMsg, while the typed lists go through the _db context built from the constructor's connection
 * string, where most exceptions propagate. Some loaders first call Wykonaj to insert or delete
 * emow2s rows, so the read that follows sees an entry for every current source row. Conn,
 * IdUstawienia and IdFirmy must be set before these calls, and ErrMsg is shared state that each
 * FillDT and Wykonaj call resets.
 */
using bralaVik.model;
using lormeVan.Get.Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;


namespace lormeVan.Get.Ustawienia
{
    public class WFMAG : IUstawienia
    {
        #region "Obiekty"

        /// <summary>
        /// Id-name pair used only by the static Dokumenty list.
        /// </summary>
        public class TypDokumentu
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }
        /// <summary>
        /// Static and mutable, so every instance and thread sees the same list; its ids 2, 11 and
        /// 21 recur as the TypyDokumentow values.
        /// </summary>
        public static  List<TypDokumentu> Dokumenty = new List<TypDokumentu>() {
            new TypDokumentu(){Id=1, Name="FW"},
            new TypDokumentu(){Id=2, Name="FS"},
            new TypDokumentu(){Id=11, Name="WZ"},
            new TypDokumentu(){Id=16, Name="ZK"},
            new TypDokumentu(){Id=21, Name="PA/PI"},
            new TypDokumentu(){Id=1000000, Name="FUE"}
        };
        /// <summary>
        /// Repeats three Dokumenty ids as named constants, so code can compare against an id
        /// without searching the list.
        /// </summary>
        public enum TypyDokumentow
        {
            FS  = 2,
            WZ  = 11,
            PI  =21
        }

        #endregion

        /// <summary>
        /// Created once in the constructor and shared by every SqlQuery-based loader;
        /// LadowanieGrupyTw opens its own context instead, and Dispose releases this one.
        /// </summary>
        private modelRegistry _db;

        private string ConnStr { get; set; }
        private string ConnStrEmo { get; set; }

        /// <summary>
        /// Formatted into the emow2s queries as the *_Sklep key; it defaults to 0, so it must be
        /// assigned before those loaders run.
        /// </summary>
        public int IdUstawienia { get; set; }
        /// <summary>
        /// Filters rows by ID_FIRMY; in the price-level queries a value of 0 drops the firm filter
        /// through the "{0}=0" test.
        /// </summary>
        public int IdFirmy { get; set; }
        /// <summary>
        /// FillDT and Wykonaj clear it on entry, so it reflects only the most recent of those
        /// calls; LadowanieGrupyTw and LadowanieStatusow set it on failure but never clear it.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// The constructor never sets this; FillDT and Wykonaj need it assigned, and Wykonaj's
        /// ExecuteNonQuery and any ChangeDatabase need it open, while SqlDataAdapter.Fill opens and
        /// closes a closed connection by itself.
        /// </summary>
        public SqlConnection Conn { get; set; }        

        public WFMAG(string connStr, string connStrEmo)
        {
            ConnStr = connStr;
            ConnStrEmo = connStrEmo;
            // The context exists from construction on, independent of Conn, so the typed loaders
            // work even when Conn was never assigned.
            _db = new modelRegistry(ConnStr);
        }

        public void Dispose()
        {
            // Disposes only the context; Conn stays with whoever assigned it.
            _db?.Dispose();
        }

        /// <summary>
        /// Fixed list with one "Brak ustawienia" entry (Id 0, SKU "0"), so the selector always has
        /// a default; produktyPole is not read.
        /// </summary>
        public List<Record> LadowanieFlagiWlasneProdukty(bool produktyPole = false)
        {
            return new List<Record> { new Record { Id = 0, SKU = "0", Name = "Brak ustawienia" } };
        }
        public List<Record> Rezerwacja()
        {
            // SKU holds the text "False" or "True", so the chosen value parses as a bool, and Id 0
            // or 1 mirrors it.
            return new List<Record> { new Record { Id = 0, SKU = "False", Name = "Bez rezerwacji" },
                                        new Record { Id = 1, SKU = "True", Name = "Rezerwacja stanu" }};
        }

        public List<Record> AssignmentOfContract()
        {
            // Only Id and Name are set here; SKU stays at its default.
            return new List<Record>() { new Record { Id = 0, Name = "Bez identyfikatora" } };
        }

        public List<Record> RachunkiBankowe()
        {
            return new List<Record> { new Record { Id = 0, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> UserDocuments()
        {
            // These placeholders, down to PolePlatnosciFakturyPaczki, use Id null rather than 0
            // and keep SKU "0" as the value to store.
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> PoleNumeruPaczki()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> PoleDatyPaczki()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> PoleSpedytoraPaczki()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> PolePlatnosciPaczki()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }
        public List<Record> PoleNumeruFakturyPaczki()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }
        public List<Record> PoleDatyFakturyPaczki()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }
        public List<Record> PoleSpedytoraFakturyPaczki()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }
        public List<Record> PoleMM()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> PolePlatnosciFakturyPaczki()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        /// <summary>
        /// Get.Query.WFMAG is a separate query-text class of the same short name, hence the full
        /// qualification; a new instance is built per call.
        /// </summary>
        public DataTable LadowanieEmoDostawca()
        {
            Get.Query.WFMAG qr = new Get.Query.WFMAG();
            return FillDT("pw_EmoDostawca", qr.emoDostawca());
        }

        public DataTable LadowanieEmoStan()
        {
            Get.Query.WFMAG qr = new Get.Query.WFMAG();
            return FillDT("pw_EmoStan", qr.emoStan());
        }

        public DataTable LadowanieVirtualField()
        {
            Get.Query.WFMAG qr = new Get.Query.WFMAG();
            return FillDT("pw_VirtualField", qr.VirtualField());
        }

        public DataTable LadowanieTransakcji()
        {
            // Three constant rows produced in SQL without reading any table; Id is text here, not
            // a number.
            string q = "Select '0' as Id, 'Nie dotyczy' as Nazwa Union Select 'OSS' as Id, 'Procedura szczególna OSS' as Nazwa Union Select 'IOSS' as Id, 'Procedura szczególna IOSS' as Nazwa ";
            return FillDT("TypeTransaction", q);
        }

        public DataTable LadowanieDodatkoweTypy()
        {
            // Constant rows built in SQL with numeric Ids 0, 1 and 2.
            string q = "Select 0 as Id, 'Brak' as Name UNION Select 1 as Id, 'WZ' as Name UNION Select 2 as Id, 'RW' as Name ";
            return FillDT("AdditionalType", q);
        }

        /// <summary>
        /// Returns category rows of one warehouse with a leading "Brak" (Id 0) row; on error ErrMsg
        /// is set and the list comes back completely empty, without even the "Brak" row.
        /// </summary>
        public List<Record> LadowanieGrupyTw(object dataTable = null, string mag = "0")
        {
            string query = "Select 0 as Id, 'Brak' as Name Union Select Cast(ID_KATEGORII as int) as Id, Nazwa as Name from KATEGORIA_ARTYKULU where ID_MAGAZYNU=@mag";

            List<Record> list = new List<Record>();

            try
            {
                // A local context, disposed at the end of the using, which shadows the shared _db
                // field.
                using (modelRegistry _db = new modelRegistry(ConnStr))
                {
                    // mag "0" is sent as "1" and any other text as given, so "0" and "1" give the
                    // same list; a null mag becomes DBNull, the "= NULL" comparison matches no
                    // category, and only the "Brak" row remains.
                    list = _db.Database.SqlQuery<Record>(query, new SqlParameter("@mag", (object)(mag == "0" ? "1" : mag) ?? DBNull.Value)).ToList();
                }
            } catch (Exception ex) {
                ErrMsg = "Błąd przy ładowaniu GrupyTw. Opis:" + ex.Message;
            }

            

            return list;
        }

        public DataTable LadowanieKontroliRezerwacji()
        {
            string q = "Select 0 as Id, 'Brak' as Name ";
            return FillDT("KontrolaRezerwacji", q);
        }

        public DataTable LadowaniePanstwa()
        {
            Get.Query.WFMAG qr = new Get.Query.WFMAG();
            return FillDT("Panstwa", qr.Panstwa());
        }

        /// <summary>
        /// Prepends two fixed group entries with Ids -1 and -2 ahead of the countries; the query
        /// selects only SKU (the country symbol) and Name.
        /// </summary>
        public List<Record> LadowaniePanstwa2()
        {
            string query = "SELECT SYM_KRAJU as SKU, NAZWA as Name FROM dbo.KRAJE order by 2";

            var lst = new List<Record>()
            {
                new Record { Id = -1, Name = "Unia europejska", Helper=null},
                new Record { Id = -2, Name = "Kraje poza unią europejską", Helper=null},
            };

            // "order by 2" sorts only the database rows by name; the two group entries stay first
            // because they were added earlier.
            lst.AddRange(_db.Database.SqlQuery<Record>(query).ToList());

            return lst;
        }

        public DataTable LadowanieStawkaVAT()
        {
            Get.Query.WFMAG qr = new Get.Query.WFMAG();
            return FillDT("StawkaVAT", qr.StawkaVAT());
        }

        public DataTable LadowanieStawkaVAT2()
        {
            Get.Query.WFMAG qr = new Get.Query.WFMAG();
            return FillDT("StawkaVAT2", qr.StawkaVAT2());
        }

        public DataTable LadowanieWalut(string dataTable)
        {
            // A single constant "Brak" row under the caller's table name; no currency table is
            // read.
            string q = "Select '0' as wartosc, 'Brak' as nazwa ";
            return FillDT(dataTable, q);
        }

        public DataTable LadowanieRaportow(string dataTable)
        {
            string q = "Select '0' as wartosc, 'Brak' as nazwa ";
            return FillDT(dataTable, q);
        }

        public List<Record> LadowanieUrzadzenFiskalnych()
        {
            // Devices qualify only when id_typu is 200 through 299, because both bounds are
            // strict; the name is "Nazwa [NAZWA_KOMPUTERA]", e.g. "K1" on "PC2" gives "K1 [PC2]",
            // and a NULL part makes the whole name NULL under SQL Server's default concatenation.
            string query = "Select 0 as Id, 'Bez fiskalizacji' as Name UNION SELECT cast(ID_ECR as int) as Id, [Nazwa] +  ' [' +  NAZWA_KOMPUTERA + ']'  as  Name from ECR  where (id_typu > 199 and id_typu < 300)";
            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        public List<Record> Flaga()
        {
            return new List<Record> { new Record { Id = 0, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<Record> FlagaAll()
        {
            return new List<Record> { new Record { Id = 0, SKU = "0", Name = "Brak ustawienia" } };
        }

        /// <summary>
        /// Runs one non-query on Conn and reports failure through the return value and ErrMsg
        /// instead of throwing; the callers in this class ignore the result.
        /// </summary>
        private bool Wykonaj(string query, List<SqlParameter> par = null, string baza = null)
        {
            bool ret = true;

            ErrMsg = string.Empty;

            try
            {
                string intBaza = string.Empty;

                if (baza != null && baza != string.Empty)
                {
                    // Keeps the current database name so it can be switched back after the command
                    // runs.
                    intBaza = Conn.Database;
                    Conn.ChangeDatabase(baza);
                }

                using (SqlCommand cmd1 = new SqlCommand(query, Conn))
                {
                    if (par != null && par.Count > 0)
                    {
                        // A SqlParameter already held by another command's collection cannot be
                        // added again, so each call needs fresh parameter objects.
                        foreach (SqlParameter p in par)
                        {
                            cmd1.Parameters.Add(p);
                        }
                    }

                    // 0 removes the command time limit, so long inserts over whole article tables
                    // are not cut off.
                    cmd1.CommandTimeout = 0;

                    cmd1.ExecuteNonQuery();
                }

                if (baza != null && baza != string.Empty)
                {
                    Conn.ChangeDatabase(intBaza);
                }
            }
            catch (Exception e)
            {
                ret = false;
                ErrMsg = e.Message;
            }

            return ret;
        }

        /// <summary>
        /// With sprawdz true it first seeds this shop's czas_realizacji rows in emow2s, then always
        /// reads them back; without sprawdz only the read runs.
        /// </summary>
        public DataTable LadowanieCzasDostepnosc(bool sprawdz)
        {
            if (sprawdz) {
                // The "if not exists" guard adds the "-bez wyboru-" row with SklepId 0 once per
                // shop, so repeat calls add nothing.
                string query  = string.Format(
                    "if not exists (select 1 from [emow2s].[dbo].[sl_czas_realizacji] Where [scr_Sklep]={0} and [scr_SklepId]=0) Insert INTO [emow2s].[dbo].[sl_czas_realizacji] ([scr_Sklep], [scr_SklepId], [scr_Nazwa] ) VALUES ({0}, 0, '-bez wyboru-')", IdUstawienia);
                Wykonaj(query);
                // Adds type 1 rows for preferred-supplier names and type 2 rows for "Magazyn [
                // Firma ]" labels, e.g. "M1" in "F1" gives "M1 [ F1 ]"; the LEFT JOIN ... IS NULL
                // skips labels already stored for this shop, and GROUP BY collapses suppliers
                // shared by many articles.
                query = string.Format(
                    "Insert INTO [emow2s].[dbo].[czas_realizacji] ([czasr_Sklep], [czasr_Dostepnosc], [czasr_Jest], [czasr_Niema], [czasr_Typ], [czasr_Kolejnosc],[czasr_WartoscJest],[czasr_WartoscNiema]) Select {0}, k.NAZWA, '0', '0' , 1, 0, '', '' from ARTYKUL t Inner JOIN KONTRAHENT k on (k.ID_KONTRAHENTA=t.ID_DOSTAWCY_PREFEROWANEGO) Left JOIN emow2s.[dbo].[czas_realizacji] on ([czasr_Sklep]={0} and [czasr_Dostepnosc]=k.NAZWA) Where k.Nazwa is not null and t.ID_DOSTAWCY_PREFEROWANEGO is not null and [czasr_Sklep] is null Group by k.NAZWA UNION Select {0}, m.NAZWA + ' [ ' + f.NAZWA + ' ]', '0', '0' , 2, 0, '', '' from MAGAZYN m INNER JOIN firma f on (m.ID_FIRMY=f.ID_FIRMY) Left JOIN emow2s.[dbo].[czas_realizacji] on ([czasr_Sklep]={0} and [czasr_Dostepnosc]=m.NAZWA + ' [ ' + f.NAZWA + ' ]') Where [czasr_Sklep] is null ", IdUstawienia);
                Wykonaj(query);
            }

            List<SqlParameter> par = new List<SqlParameter>();
            // Passes the shop key as a typed int parameter instead of formatting it into the text.
            par.Add(new SqlParameter() { Value = IdUstawienia, Direction = ParameterDirection.Input, SqlDbType = SqlDbType.Int, ParameterName = "@sklep" });
            
            // The Replace calls retarget the text from ralrotro to emow2s and return the raw
            // czasr_Typ column instead of the joined czas_typ name, so czasr_Typ here holds the
            // stored type value.
            return FillDT("ds_czasRealizacji_dostepnosc", ("Select [czasr_Id] ,[czasr_Sklep] ,[czasr_Dostepnosc],[czasr_Jest] ,[czasr_Niema],[czasr_WartoscJest],[czasr_WartoscNieMa], [czast_Nazwa] as [czasr_Typ], [czasr_Kolejnosc] from ralrotro.[dbo].[czas_realizacji]   Left JOIN [ralrotro].[dbo].[czas_typ] on ([czast_Id]=[czasr_Typ]) Where [czasr_Sklep]=@sklep").Replace("ralrotro", "emow2s").Replace("[czast_Nazwa] as [czasr_Typ],", "[czasr_Typ],"), par);
        }

        public DataTable LadowanieDostepnoscProduktu()
        {
            // UNION with the int literals 0 and 99999 converts the whole wartosc column to int, so
            // each NAZWA_POLA_MAP must become digits once "pole" is removed (e.g. "pole3" gives
            // 3); GetDostepne reads this table by its wartosc and nazwa columns.
            string q = "Select 0 as wartosc, 'Brak ustawienia' as nazwa UNION SELECT 99999 as wartosc, 'Lokalizacja' as nazwa Union Select REPLACE(NAZWA_POLA_MAP, 'pole' , '')  as wartosc, Nazwa_Pola as nazwa From Klasyfikator_Pole where Kod_Klas_Grupy='Artykul' and Czy_Aktywne=1";
            return FillDT("dostepnosc", q);
        }

        public DataTable LadowanieFormyPlatnosci(string table)
        {
            // Leads with a zero row (fp_Id 0, term 0), then active payment forms of firm 0 or of
            // IdFirmy; fp_Typ repeats ID_FORMY.
            string query = string.Format("Select 0 as fp_Id, '-Brak ustawienia-' as fp_Nazwa , 0 as fp_Termin , 0 as fp_Typ UNION  SELECT  Cast([ID_FORMY] as int) as fp_Id,[NAZWA] as fp_Nazwa, Cast([DNI_NALEZNOSCI] as int) as fp_Termin,  Cast([ID_FORMY] as int) as fp_Typ  FROM [dbo].[FORMA_PLATNOSCI] Where [AKTYWNA]=1 and ([ID_FIRMY]=0 or [ID_FIRMY]={0})", IdFirmy);
            return FillDT(table, query);
        }

        public List<Record> LadowanieGrupyKh()
        {
            // Id and SKU both carry ID_KLASYFIKACJI, SKU as text, so either can be stored; the
            // "Brak" row has Id 0 and SKU "0".
            string query = string.Format("SELECT cast(0 as int) as [Id], cast(0 as nvarchar(50)) as [SKU], 'Brak' as [Name] UNION Select cast(ID_KLASYFIKACJI as int) as [Id], cast(ID_KLASYFIKACJI as nvarchar(50)) as [SKU], NAZWA as [Name] from KLASYFIKACJA_KONTRAHENTA Where ID_FIRMY ={0}", IdFirmy);
            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        public DataTable LadowanieHandlowcow()
        {
            // Employees of IdFirmy only, with no placeholder row.
            string query = string.Format("Select Id_Pracownika as uz_Id, Imie_1 as uz_Imie, Nazwisko as uz_Nazwisko from PRACOWNIK where Id_Firmy={0}", IdFirmy);
            return FillDT("pracownicy_handlowcy", query);
        }

        public DataTable LadowanieHandlowcowS2S()
        {
            // The aliases become the DataTable column names, some with spaces or Polish letters,
            // so code reading the columns must use these exact names.
            string query = string.Format("Select han_Id as Id , han_Sklep as [Sklep], han_Imie as [Imię], han_Nazwisko as Nazwisko, han_Email as [e-mail], han_Telefon [Telefon]  from emow2s.dbo.handlowcy Where han_Sklep={0}", IdUstawienia);
            return FillDT("pracownicy_handlowcy_s2s", query);
        }

        public List<Record> LadowanieKategorii()
        {
            return new List<Record> { new Record { Id = 0, Name = "Brak ustawienia", Helper = null } };
        }
        public List<Record> LadowanieKategoriiInv()
        {
            return new List<Record> { new Record { Id = 0, Name = "Brak ustawienia", Helper = null } };
        }

        [Obsolete("To już nie jest wykorzystywane.")]
        public DataTable LadowaniePlatnosciSubiekt()
        {
            // Reads every platnosci_mapa row, with no shop filter.
            string query = "Select platm_Id as id , platm_Nazwa as sklep,   platm_SubiektId as subiekt,  [platm_Pobranie] as Pobranie, [platm_Ubezpieczenie] as Ubezpieczenie, platm_Waluta as waluta from emow2s.dbo.platnosci_mapa";
            return FillDT("WAPROPlatnosci", query);
        }

        public List<Record> LadowanieMagazynow(int oddzial = 0)
        {
            // A positive oddzial replaces IdFirmy in the filter: with oddzial 0 and IdFirmy 3 it
            // uses 3, and with oddzial 2 it uses 2; the placeholder's SKU is the text "Brak
            // ustawienia", not "0".
            string query = string.Format("Select 0 as Id, 'Brak ustawienia' as SKU, 'Brak ustawienia' as Name UNION SELECT CAST(Id_Magazynu as int) as Id, CAST(Id_Magazynu as nvarchar(50)) as SKU, Nazwa as Name from Magazyn where Id_Firmy = {0}", oddzial > 0 ? oddzial : IdFirmy);
            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        public DataTable LadowanieNazwyProduktu()
        {
            // Each wartosc is SQL expression text over ARTYKUL, not an id; the doubled quotes make
            // the third value read ISNULL(ARTYKUL.NAZWA, '') + ' ' + ISNULL(ARTYKUL.NAZWA2, '').
            string q = "Select 'ARTYKUL.NAZWA' as wartosc , 'Nazwa krótka artykułu' as nazwa Union Select 'ARTYKUL.NAZWA2' as wartosc , 'Nazwa2' as nazwa Union Select 'ISNULL(ARTYKUL.NAZWA, '''') + '' '' +  ISNULL(ARTYKUL.NAZWA2, '''')' as wartosc , 'Nazwa + Nazwa2' as nazwa Union Select 'ARTYKUL.NAZWA_ORYG' as wartosc , 'Nazwa orginalna' as nazwa Union Select 'ARTYKUL.NAZWA_CALA' as wartosc , 'Nazwa cała artykułu' as nazwa UNION SELECT  'ARTYKUL.' + [NAZWA_POLA_MAP] as wartosc, [NAZWA_POLA]  as nazwa FROM dbo.KLASYFIKATOR_POLE  Where KOD_KLAS_GRUPY='Artykul' and CZY_Aktywne=1";
            return FillDT("nazwa", q);
        }

        /// <summary>
        /// Brings this shop's sl_cechy rows in step with the current attributes and fields before
        /// reading them, so the list always holds a row for each.
        /// </summary>
        public List<ProductParametr> LadowanieParametrow(string dt = "")
        {
            // Adds missing rows: attributes as slc_Typ 1, leaving out four named system
            // attributes, and active Artykul fields as slc_Typ 2; the LEFT JOIN ... IS NULL test
            // keeps existing rows from being added twice.
            string query = string.Format("INSERT INTO emow2s.dbo.sl_cechy ([slc_Identyfikator], [slc_Typ], [slc_Sklep])  Select ID_ATRYBUTU, 1 , {0} from KLASYFIKATOR_ATRYBUT  LEFT JOIN emow2s.dbo.sl_cechy on (slc_Identyfikator=ID_ATRYBUTU and slc_Typ=1 and slc_Sklep={0}) Where slc_Identyfikator is null and NAZWA not in ('IDENTYFIKATOR', 'ID_NADRZEDNEGO', 'DATA_SYS', 'ID_ETYKIETY_SYS') UNION  Select ID_POLA, 2 , {0}  From Klasyfikator_Pole  LEFT JOIN emow2s.dbo.sl_cechy on (slc_Identyfikator=ID_POLA and slc_Typ=2 and slc_Sklep={0}) where Kod_Klas_Grupy='Artykul' and Czy_Aktywne=1 and slc_Identyfikator is null", IdUstawienia);
            Wykonaj(query);
            // Removes type 2 rows whose field no longer exists in the Artykul group; fields that
            // are only inactive keep their rows.
            query = string.Format("Delete  from emow2s.dbo.sl_cechy where slc_Id in (Select slc_Id from emow2s.dbo.sl_cechy Left JOIN Klasyfikator_Pole on(slc_Identyfikator= ID_POLA and Kod_Klas_Grupy = 'Artykul') Where slc_Typ = 2 and slc_Sklep =  {0} and ID_POLA is null)", IdUstawienia);
            Wykonaj(query);


            // The table name "cechyProduktowWidokT1" picks the attribute (type 1) view with its
            // table name; any other value gives the active-field (type 2) view.
            if (dt == "cechyProduktowWidokT1")
            {
                query = string.Format("Select [slc_Id] as Id, [slc_Identyfikator] as [ProgramId],slc_Typ [Typ], slc_Eksport [Eksport], slc_IsText [PoleTekstowe] , A.NAZWA as [Nazwa], T.Nazwa as [Tabela] from KLASYFIKATOR_ATRYBUT  A Inner JOIN KLASYFIKATOR_TABELA  T on (A.ID_TABELI = T.ID_TABELI )  INNER JOIN emow2s.dbo.sl_cechy on (slc_Identyfikator=A.ID_ATRYBUTU and slc_Typ=1 and slc_Sklep={0})", IdUstawienia);
            } else
            {
                query =string.Format("Select [slc_Id] as Id, [slc_Identyfikator] as [ProgramId], slc_Typ [Typ], slc_Eksport [Eksport], slc_IsText [PoleTekstowe], NAZWA_POLA as [Nazwa]  From KLASYFIKATOR_POLE INNER JOIN emow2s.dbo.sl_cechy on (slc_Identyfikator=ID_POLA and slc_Typ=2 and slc_Sklep={0}) Where CZY_AKTYWNE=1 ", IdUstawienia);
            }

            // Rows map to ProductParametr by column alias, so each alias must match a property
            // name.
            return _db.Database.SqlQuery<ProductParametr>(query).ToList();
        }

        public DataTable LadowaniePolWlasnych(string dataTable, string where = "Artykul")
        {
            // For the Artykul group SKU is the field map name without "pole" (e.g. "pole5" gives
            // "5"); for any other group it is the full map name.
            string pole = "Cast(REPLACE(NAZWA_POLA_MAP, 'pole' , '') as nvarchar(50))";
            if (where != "Artykul")
            {
                pole = "Cast(NAZWA_POLA_MAP as nvarchar(50))";
            }

			// Quotes in where are doubled, so the group name stays a single SQL literal; a null
			// where falls back to an empty group name.
			string q = string.Format("Select Cast(0 as nvarchar(50)) as SKU, 'Brak ustawienia' as Name Union Select {1} as SKU, Nazwa_Pola as Name From Klasyfikator_Pole where Kod_Klas_Grupy='{0}' and Czy_Aktywne=1", where?.Replace("'", "''"), pole);
            return FillDT(dataTable, q);
        }

		public List<Record> LadowaniePolWlasnych(TypeField typeField = TypeField.All)
		{
			string where = "Artykul";
            // Only TypeField.Order switches to the Zamowienie group; any other value reads Artykul
            // fields.
            if (typeField == TypeField.Order) where = "Zamowienie";
			string q = string.Format("Select 0 as Id, '0' as SKU, 'Brak ustawienia' as Name Union Select CAST(ID_POLA as int) as Id, Cast(REPLACE(NAZWA_POLA_MAP, 'pole' , '') as nvarchar(50)) as SKU, Nazwa_Pola as Name From Klasyfikator_Pole where Kod_Klas_Grupy='{0}' and Czy_Aktywne=1", where);

			return _db.Database.SqlQuery<Record>(q).ToList();
		}

        public DataTable LadowaniePoziomowCen(string dataTable, bool cena_zakupu = false, bool IsProductPrice = true)
        {
            // {1} adds a "Cena zakupu" row with value "9999" when cena_zakupu is set; with IdFirmy
            // 0 every firm's prices appear and each name gets " - firm", e.g. "Detal - F1"; "Order
            // by 1" sorts the text values, so "10" comes before "2".
            string query = string.Format("Select '0' as wartosc, 'Brak ustawienia' as nazwa \r\n            {1} \r\n            Union Select Cast(c.Id_Ceny as nvarchar(5)) as wartosc, \r\n            case when {0} > 0 then c.nazwa else c.nazwa + ' - ' +  f.nazwa end nazwa \r\n            from Cena C \r\n            JOIN FIRMA F ON (F.ID_FIRMY=C.ID_FIRMY) \r\n            Where LEN(c.nazwa) > 0 and (C.Id_Firmy={0} or {0}=0) \r\n            Order by 1", IdFirmy, cena_zakupu ? "Union Select '9999' as wartosc, 'Cena zakupu' as nazwa" : string.Empty);
            return FillDT(dataTable, query);
        }

        public List<Record> LadowaniePoziomowCen(bool IsProductPrice = true)
        {
            // Without a purchase-price entry; names carry no firm suffix even when IdFirmy is 0.
            string query = string.Format("Select Cast(0 as int) as Id, '0' as SKU, 'Brak ustawienia' as Name Union Select CAST(C.ID_CENY as int) as Id, CAST(C.ID_CENY as nvarchar(50)) as SKU, C.NAZWA as Name from Cena C  JOIN FIRMA F ON (F.ID_FIRMY=C.ID_FIRMY)  Where LEN(c.nazwa) > 0 and (C.Id_Firmy={0} or {0}=0)", IdFirmy);

            // IsProductPrice defaults to true and replaces the query with one that also lists Id
            // 9999 "Cena zakupu".
            if (IsProductPrice) query = string.Format("Select  Cast(0 as int) as Id,'0' as SKU, 'Brak ustawienia' as Name Union Select  cast(9999 as int) as Id, '9999' as SKU, 'Cena zakupu' as Name Union Select CAST(C.ID_CENY as int) as Id, CAST(C.ID_CENY as nvarchar(50)) as SKU, C.NAZWA as Name from Cena C  JOIN FIRMA F ON (F.ID_FIRMY=C.ID_FIRMY)  Where LEN(c.nazwa) > 0 and (C.Id_Firmy={0} or {0}=0)", IdFirmy);

			return _db.Database.SqlQuery<Record>(query).ToList();
        }

        public DataTable LadowaniePracownikow(string dataTable)
        {
            // Names read "surname first-name"; the placeholder row has uz_Id 0.
            string query = string.Format("Select 0 as uz_Id, 'Brak ustawienia' as Pracownik UNION SELECT Cast( Id_Pracownika as int) as uz_Id, Nazwisko + ' ' + Imie_1 as Pracownik FROM PRACOWNIK where Id_Firmy={0}", IdFirmy);
            return FillDT(dataTable, query);
        }

        public DataTable LadowanieSkroconegoOpisu()
        {
            // The FROM belongs only to the last SELECT, so the "Nazwa" row appears once when at
            // least one active Artykul field exists (UNION merges the repeats) and not at all when
            // none does.
            string q = "Select '0' as wartosc , 'Brak ustawienia' as nazwa Union Select 'ARTYKUL.UWAGI' as wartosc , 'Uwagi' as nazwa Union Select 'ARTYKUL.OPIS' as wartosc , 'Opis' as nazwa Union Select 'ARTYKUL.NAZWA2' as wartosc , 'Nazwa artykułu cd.' as nazwa Union Select 'ARTYKUL.NAZWA_ORYG' as wartosc , 'Nazwa oryginalna' as nazwa Union Select 'ARTYKUL.NAZWA' as wartosc , 'Nazwa' as nazwa   FROM dbo.KLASYFIKATOR_POLE Where KOD_KLAS_GRUPY='Artykul' and CZY_Aktywne=1";
            return FillDT("opisSkrocony", q);
        }

        public List<ConfigureStatus> LadowanieStatusow()
        {
            List<ConfigureStatus> list = new List<ConfigureStatus>();
            // {1} is the fixed database name emow2s; rows are ordered by status name.
            string query = string.Format("Select st_Id [Id], st_SklepId [IdSklepu], st_Nazwa [Nazwa], st_Komunikat [Komunikat], st_HTML as [HTML], st_SMS [SMS], st_msgSMS [msgSMS], st_Subject [Subject], st_Termin [Termin], st_TerminDni [Dni], st_Paczki [Przesylka], st_Email [Email] from {1}.dbo.statusy Where st_Sklep={0} order by st_Nazwa", IdUstawienia.ToString(), "emow2s");

            try
            {
                // On failure the empty list is returned and ErrMsg is set, so callers cannot tell
                // an error from a shop with no statuses without checking ErrMsg.
                list = _db.Database.SqlQuery<ConfigureStatus>(query).ToList();
            } catch(Exception ex)
            {
                ErrMsg = "Błąd podczas ładowania statusów. Opis: " + ex.Message;
            }

            return list;
        }

        public List<Record> SymbolProduktu(bool extension = false)
        {
            // Renames the shared query's aliases to SKU and Name so the rows map to Record; the
            // text replacement changes every occurrence of the alias.
            string qr = GetQuerySymbol().Replace("as wartosc", "as SKU").Replace("as nazwa", "as Name");
            return _db.Database.SqlQuery<Record>(qr).ToList();
        }

        string GetQuerySymbol()
        {
            // The three fixed index columns and each active article field are returned as ARTYKUL
            // column expressions, shared by SymbolProduktu and LadowanieSymboluProduktu.
            return "Select 'ARTYKUL.INDEKS_KATALOGOWY' as wartosc , 'INDEKS KATALOGOWY' as nazwa           Union Select 'ARTYKUL.INDEKS_HANDLOWY' as wartosc , 'INDEKS HANDLOWY' as nazwa    Union Select 'ARTYKUL.INDEKS_PRODUCENTA' as wartosc ,'INDEKS PRODUCENTA' as nazwa  UNION SELECT  'ARTYKUL.' + [NAZWA_POLA_MAP] as wartosc, [NAZWA_POLA]  as nazwa                FROM dbo.KLASYFIKATOR_POLE    Where KOD_KLAS_GRUPY='Artykul' and CZY_Aktywne=1 ";
        }

        public List<AllegroProduct> Auctions(string symbol, int kategoria, string kategoriaString, List<string> SKUs)
        {
            Get.Query.WFMAG qr = new Get.Query.WFMAG();
            string sq = string.Empty;

            // A null or empty SKUs list adds no filter at all, so every matching product is
            // returned.
            if (SKUs != null && SKUs.Count > 0)
            {
                // Each SKU is quoted with inner quotes doubled: ["A1", "O'B"] with symbol
                // ARTYKUL.INDEKS_HANDLOWY gives "AND ARTYKUL.INDEKS_HANDLOWY IN ('A1','O''B')",
                // and a null SKU becomes ''.
                sq = string.Join(",", SKUs.Select(s => "'" + s?.Replace("'", "''") + "'"));
                sq = "AND " + symbol + " IN (" + sq + ")";
            }

            // Fills the AllegroParowanie placeholders in order: {0} kategoria, {1}
            // kategoriaString, {2} symbol, {3} the optional IN filter.
            string query = String.Format(qr.AllegroParowanie(), kategoria, kategoriaString, symbol, sq);

            return _db.Database.SqlQuery<AllegroProduct>(query).ToList();
        }

        public DataTable LadowanieSymboluProduktu(bool extension = false)
        {
            string q = GetQuerySymbol();
            return FillDT("ds_symbol", q);
        }

        public DataTable LadowanieWag()
        {
            // Besides "0" and the system "Waga", field entries use Numer_Pola as text, unlike the
            // lists that strip "pole" from the map name.
            string q = "Select '0' as wartosc, 'Brak ustawienia' as nazwa Union  Select 'Waga' as wartosc, 'WAGA - System' as nazwa UNION Select Cast(Numer_Pola as nvarchar(50)) as wartosc, Nazwa_Pola as nazwa From Klasyfikator_Pole where Kod_Klas_Grupy='Artykul' and Czy_Aktywne=1";
            return FillDT("wagaProduktu", q);
        }

        /// <summary>
        /// Runs a query into a DataTable named dataTable, optionally in database baza, and never
        /// lets the exception escape; on failure it returns the empty or partly filled table and
        /// ErrMsg holds the message.
        /// </summary>
        DataTable FillDT(string dataTable, string query, List<SqlParameter> par = null, string baza = null, CommandType ct = CommandType.Text)
        {
            ErrMsg = string.Empty;

            DataTable dt = new DataTable(dataTable);
            string intBaza = string.Empty;

            try
            {
                if (baza != null && baza != string.Empty)
                {
                    intBaza = Conn.Database;
                    Conn.ChangeDatabase(baza);
                }

                using (SqlCommand sqlCommand = new SqlCommand(query, Conn))
                {
                    // Lets callers run stored procedures through the same path; every call in this
                    // class keeps the Text default.
                    sqlCommand.CommandType = ct;

                    using (SqlDataAdapter cda = new SqlDataAdapter(sqlCommand))
                    {
                        if (par != null && par.Count > 0)
                        {
                            // The adapter holds the same command object, so parameters added after
                            // creating it still apply; these too cannot already belong to another
                            // command.
                            sqlCommand.Parameters.AddRange(par.ToArray());
                        }

                        // Fill opens a closed Conn and closes it again, and leaves an open one
                        // open.
                        cda.Fill(dt);
                    }
                }

                if (baza != null && baza != string.Empty)
                {
                    Conn.ChangeDatabase(intBaza);
                }
            }
            catch (Exception e)
            {
                ErrMsg = e.Message;
                // The database is switched back only if a switch was attempted; a second failure
                // is swallowed so ErrMsg keeps the first message.
                if (intBaza != string.Empty)
                {
                    try { Conn.ChangeDatabase(intBaza); } catch { }
                }
            }

            return dt;
        }

        public DataTable LadowanieOpisu()
        {
            // The third wartosc becomes the text ISNULL(ARTYKUL.OPIS, SPACE(0)), a CR LF, then +
            // ISNULL(ARTYKUL.UWAGI, SPACE(0)); the line break is whitespace inside the expression,
            // so the evaluated result joins OPIS and UWAGI with no separator.
            string q = "Select 'ARTYKUL.OPIS' as wartosc , 'OPIS' as nazwa Union Select 'ARTYKUL.UWAGI' as wartosc , 'UWAGI' as nazwa Union Select 'ISNULL(ARTYKUL.OPIS, SPACE(0))' + char(13) + char(10) + ' + ' + 'ISNULL(ARTYKUL.UWAGI, SPACE(0))' as wartosc , 'OPIS + UWAGI' as nazwa";
            return FillDT("opis", q);
        }

        public DataTable LadowanieMapyWzorcowWydrukow()
        {
            // Reads this setting's print-template map; the id is appended to the text.
            string q = @"SELECT [wwm_Id] 
                  ,[wwm_TypDokumentu]
                  ,[wwm_WzorzecWydruku]
              FROM [emow2s].[dbo].[wzorce_wydruku_mapa] WHERE wwm_Ustawienie = " + IdUstawienia.ToString();

            return FillDT("SubiektMapaWzorceWydrukow", q);
        }

        public DataTable LadowanieWzorcowWydrukow()
        {
            // Seven fixed entries with Ids -1 to -7 precede the RAPORT rows; UNION takes column
            // names from the first SELECT, so the later "as Id" still comes out as ID_RAPORTU, and
            // ORDER BY 2 sorts everything by name, fixed entries included.
            string q = @"Select CAST(-1 as int)  as ID_RAPORTU, 'Faktura PL - wzorce.example' as Nazwa Union Select CAST(-2 as int) as ID_RAPORTU, 'Faktura ENG - wzorce.example' as Nazwa Union Select CAST(-3 as int) as ID_RAPORTU, 'WZ -wzorce.example' as Nazwa Union Select CAST(-4 as int)  ID_RAPORTU, 'Faktura RO - wzorce.example' as Nazwa Union Select CAST(-5 as int) as ID_RAPORTU, 'Faktura HU - wzorce.example' as Nazwa Union Select CAST(-6 as int) as ID_RAPORTU, 'Paragon PL - wzorce.example' as Nazwa Union SELECT CAST(-7 as int) as ID_RAPORTU, 'Proforma PL / EN - wzorce.example' as Nazwa UNION SELECT CAST(ID_RAPORTU as int) as Id,
                NAZWA  as Nazwa 
                from RAPORT 
                Where OBRAZ_DLA_EDOK IN (4,1,202)
                ORDER BY 2";
            return FillDT("SubiektWzorceWydrukow", q);
        }

        public List<Record> LadowanieWalut()
        {
            // SKU is the currency symbol and Name "NAZWA [SYM]", e.g. "Euro [EUR]"; there is no
            // placeholder row.
            string query = @"Select  SYM_WALUTY as SKU, 
                           NAZWA + ' [' + SYM_WALUTY + ']' as Name
                            from dbo.WALUTY
                            order by 2";
            return _db.Database.SqlQuery<Record>(query).ToList();
        }

        public List<Record> Users()
        {
            List<Record> list = new List<Record>();

            // The placeholder has Id 0, and SKU is not selected for any row.
            string query = "Select 0 as Id, 'Brak ustawienia' as Name Union Select Cast(Id_Uzytkownika as int) as Id, nazwa as Name from UZYTKOWNIK";

            list.AddRange(_db.Database.SqlQuery<Record>(query).ToList());

            return list;
        }

        public List<Record> GroupPrices()
        {
            List<Record> list = new List<Record>();

            // "Order by 1" keeps the Id 0 placeholder first because the group Ids sort after it.
            string query = string.Format("Select Cast(0 as int) as Id, 'Brak ustawienia' as Name Union Select Cast(ID_GRUPY as int) as Id, NAZWA as Name from [GRUPA_KONTRAHENTA] Where ID_FIRMY={0}  Order by 1", IdFirmy);
            list.AddRange(_db.Database.SqlQuery<Record>(query).ToList());

            return list;
        }



        public List<Record> Companies()
        {
            // The placeholder is added in C#, so it stays first whatever order the FIRMA rows come
            // in.
            List<Record> list = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };

            string query = "Select Cast(ID_FIRMY as int) as ID , NAZWA as Name  from FIRMA";

            list.AddRange(_db.Database.SqlQuery<Record>(query).ToList());


            return list;
        }

        public List<Record> DefaultUnits()
        {
            List<Record> list = new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };

            // Each SKU is a column name given as text, not a unit id; the database is used here
            // only to produce these constant rows.
            string query = "Select 'ID_JEDNOSTKI_SPRZ' as SKU, 'Domyślna jednostka sprzedażowa' as Name Union " +
                " Select 'ID_JEDNOSTKI_ZAK' as SKU, 'Domyślna jednostka zakupowa' as Name Union " +
                " Select 'ID_JEDNOSTKI_REF' as SKU, 'Domyślna jednostka referencyjna' as Name";

            list.AddRange(_db.Database.SqlQuery<Record>(query).ToList());


            return list;
        }


        public List<AddProductParametr> DodawanieParametrow()
        {
            // No parameters are offered for adding, so callers get an empty list instead of null.
            return new List<AddProductParametr>();
        }

        public List<Record> KodyTransakcji()
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" }
            };
        }

        public List<Record> PolaWlasne(string where = "")
        {
            return new List<Record> { new Record { Id = null, SKU = "0", Name = "Brak ustawienia" } };
        }

        public List<SupplierOrder> Label4Orders(int days)
        {
            return new List<SupplierOrder>();
        }
        public List<SupplierItemOrder> Label4ItemOrders(List<int> documents)
        {
            return new List<SupplierItemOrder>();
        }

        public List<Record> RWIssueMethod()
        {
            // A single prompt entry with Id 0; no methods are offered.
            return new List<Record> { new Record { Id = 0, SKU = "0", Name = "Wybór sposobu wyliczania ceny RW" } };
        }

        /// <summary>
        /// WF-MAG has no flag dictionary (see Flaga), so there are no entry flags to add.
        /// </summary>
        public bool FlagaInsert()
        {
            return true;
        }

        public DataTable FlagaWejscie()
        {
            // The flag is cast to nvarchar(50), so it reads as text whatever the column's type;
            // the shop key goes in as @sklep.
            string q = "Select flagw_Id as ID, Cast(flagw_Flaga as nvarchar(50)) as Flaga, flagw_Platnosc as [Płatność], flagw_Dostawa as [Dostawa], flagw_Status as [Status], flagw_Aktywna as [Aktywne] from emow2s.dbo.flaga_wejscie Where flagw_Sklep=@sklep";
            List<SqlParameter> par = new List<SqlParameter>();
            par.Add(new SqlParameter() { Value = IdUstawienia, Direction = ParameterDirection.Input, SqlDbType = SqlDbType.Int, ParameterName = "@sklep" });
            return FillDT("flaga_wejscie", q, par);
        }

        /// <summary>
        /// Article fields (Klasyfikator_Pole) that can hold a language version; the value is the
        /// POLE number.
        /// </summary>
        public DataTable LadowanieJezykow()
        {
            // Both union parts are text, so "0" and the stripped field numbers stay strings with
            // no int conversion.
            string q = "Select '0' as wartosc, 'Brak' as nazwa Union Select REPLACE(NAZWA_POLA_MAP, 'pole' , '') as wartosc, Nazwa_Pola as nazwa From Klasyfikator_Pole where Kod_Klas_Grupy='Artykul' and Czy_Aktywne=1";
            return FillDT("ds_wersja_pole", q);
        }

        public DataTable LadowanieJezykow2()
        {
            // "emow2s" is passed as baza, so FillDT switches Conn to that database and
            // dbo.language resolves there; languages with no language_sklep row for this shop get
            // Widok false and Pole "".
            string q = string.Format("Select lang_Id as Id, lang_Nazwa as Wersja, Cast ( ISNULL(langs_Widok,'0') as bit) as Widok, IsNULL(langs_Pole, '') as Pole " +
                                     "from dbo.language Left JOIN dbo.language_sklep on (langs_Lang=lang_Id and langs_Sklep={0})", IdUstawienia);
            return FillDT("ds_wersja", q, null, "emow2s");
        }

        public DataTable LadowanieLokalizacja(string dataTable)
        {
            // The same query as LadowanieJezykow, under the caller's table name.
            string q = "Select '0' as wartosc, 'Brak' as nazwa Union Select REPLACE(NAZWA_POLA_MAP, 'pole' , '') as wartosc, Nazwa_Pola as nazwa From Klasyfikator_Pole where Kod_Klas_Grupy='Artykul' and Czy_Aktywne=1";
            return FillDT(dataTable, q);
        }

        public DataTable LadowaniePolWlasnychKontrahentow(string dataTable)
        {
            // Kontrahent fields keep the full map name, and the "Brak" entry stores "" instead of
            // "0".
            string q = "Select '' as wartosc, 'Brak' as nazwa Union Select Cast(NAZWA_POLA_MAP as nvarchar(50)) as wartosc, Nazwa_Pola as nazwa From Klasyfikator_Pole where Kod_Klas_Grupy='Kontrahent' and Czy_Aktywne=1";
            return FillDT(dataTable, q);
        }

        public DataTable LadowanieUwag()
        {
            // Every sl_uwagi key appears; a missing shop row gives Kolejność from ROW_NUMBER over
            // us_Id and Tekst from the default us_Tekst, and because ascending order puts NULL
            // u_Kolejnosc first, keys without a shop row lead the list.
            string q = string.Format("Select us_Id [Id], us_Nazwa [Nazwa klucza], case when u_Kolejnosc is null then Row_Number() OVER (ORDER BY us_Id) else u_Kolejnosc end [Kolejność] , u_Widok [Widok], case when u_Tekst is null then us_Tekst else u_Tekst end [Tekst], u_BezPola [Tylko wartość], [u_PoleWlasne] [Pole Własne]  From sl_uwagi Left Join uwagi on(u_Klucz=us_Id and u_Sklep={0}) Order by u_Kolejnosc", IdUstawienia);
            return FillDT("uwagi", q, null, "emow2s");
        }

        public DataTable LadowanieSpedytorow()
        {
            // Every column of this shop's forwarder rows, read in emow2s through the database
            // switch.
            string q = string.Format("Select * from spedytorzy Where sped_Sklep={0}", IdUstawienia);
            return FillDT("ds_spedytor", q, null, "emow2s");
        }

        public DataTable LadowanieCzasuRealizacji()
        {
            List<SqlParameter> par = new List<SqlParameter>();
            par.Add(new SqlParameter() { Value = IdUstawienia, Direction = ParameterDirection.Input, SqlDbType = SqlDbType.Int, ParameterName = "@sklep" });
            // The shared query text is retargeted from ralrotro to emow2s and filtered by the
            // @sklep parameter.
            return FillDT("ds_czasRealizacji", Query.czas_realizacji.Replace("ralrotro", "emow2s"), par);
        }

        /// <summary>
        /// Every active article field; Atrybut is true when this shop has an atrybuty row for it.
        /// </summary>
        public DataTable LadowanieAtrybutow()
        {
            // The Id cast to int needs each map name to be digits once "pole" is removed ("pole7"
            // gives 7); only atrybuty rows with atr_PoleWlasne '1' count, and [Pole Własne] is
            // always true.
            string q = string.Format("Select Id, Nazwa, Convert(bit, case when atr_Id is null then '0' else '1' end) as Atrybut, Convert(bit, '1') as [Pole Własne] from " +
                "(Select Cast(REPLACE(NAZWA_POLA_MAP, 'pole' , '') as int) as Id, Nazwa_Pola as Nazwa From Klasyfikator_Pole where Kod_Klas_Grupy='Artykul' and Czy_Aktywne=1) A " +
                "Left JOIN emow2s.dbo.atrybuty on (atr_SubId=A.Id and atr_Sklep={0} and atr_PoleWlasne='1') Order by 2", IdUstawienia);
            return FillDT("atrybuty", q);
        }

        public DataTable LadowanieNazwyProducenta()
        {
            // Starts with the fixed "PRODUCENT" entry, followed by active article fields numbered
            // as in the other field lists.
            string q = "Select 'PRODUCENT' as wartosc , 'Producent - system' as nazwa Union Select REPLACE(NAZWA_POLA_MAP, 'pole' , '') as wartosc, Nazwa_Pola as nazwa From Klasyfikator_Pole where Kod_Klas_Grupy='Artykul' and Czy_Aktywne=1";
            return FillDT("nazwaProducenta", q);
        }

        public DataTable LadowanieUstawien()
        {
            // Lists every sklepy row without a filter, read in emow2s through the database switch.
            return FillDT("ds_ust", "Select s_Id [Id], s_Nazwa [Nazwa], s_Default [Domyślny], s_Webserwis [Webserwis] from sklepy", null, "emow2s");
        }

        /// <summary>
        /// Producers and suppliers are customers marked as suppliers (filter type 1, as the product
        /// list reads them); groups are the article category tree (type 3).
        /// </summary>
        public DataTable Filtr(string DataTable)
        {
            // Any other table name leaves the command text empty, so FillDT fails, sets ErrMsg and
            // returns an empty table under that name.
            string q = string.Empty;
            switch (DataTable)
            {
                case "producent":
                // "producent" and "dostawca" run the same query; only the returned table name
                // differs.
                case "dostawca":
                    q = string.Format("Select Cast(ID_KONTRAHENTA as int) as Id, NAZWA as Nazwa, Convert(bit, case when filtr_SubiektId is null then 0 else 1 end) as [Włącz] from dbo.KONTRAHENT " +
                        "Left JOIN emow2s.dbo.filtr on (filtr_SubiektId=ID_KONTRAHENTA and filtr_Typ=1 and filtr_Sklep={0}) Where DOSTAWCA=1 Order by NAZWA", IdUstawienia);
                    break;
                case "grupy":
                    q = string.Format("Select Cast(ID_KATEGORII_TREE as int) as Id, NAZWA as Nazwa, Convert(bit, case when filtr_SubiektId is null then 0 else 1 end) as [Włącz] from dbo.KATEGORIA_ARTYKULU_TREE " +
                        "Left JOIN emow2s.dbo.filtr on (filtr_SubiektId=ID_KATEGORII_TREE and filtr_Typ=3 and filtr_Sklep={0}) Order by NAZWA", IdUstawienia);
                    break;
            }
            return FillDT(DataTable, q);
        }

        /// <summary>
        /// Up to 5 set/component index pairs where the set has the given flag column set and a
        /// component amount is 0.
        /// </summary>
        public DataTable SprawdzZestawy(string column)
        {
            // Letters, digits and underscore only, because the name is placed into the SQL as a
            // column; null or empty throws ArgumentException instead of reporting through ErrMsg.
            if (string.IsNullOrEmpty(column) || !column.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                throw new ArgumentException("Nieprawidłowa nazwa kolumny.", nameof(column));
            }
            // Both columns are named INDEKS_KATALOGOWY, so the filled DataTable gets the second as
            // INDEKS_KATALOGOWY1.
            string q = string.Format("Select TOP 5 a.INDEKS_KATALOGOWY, c.INDEKS_KATALOGOWY from ARTYKUL a Inner JOIN DEFINICJA_PRODUKTU b on (b.ID_ARTYKULU = a.ID_ARTYKULU) Inner JOIN ARTYKUL c on (b.ID_SKLADNIKA = c.ID_ARTYKULU) Where a.{0} = 1 and b.ILOSC = 0", column);
            return FillDT("komplety", q);
        }

        public DataTable LadowanieRotacjiSubiekt()
        {
            string q = "SELECT [rotm_Id] as Id, [rotm_NazwaDostawa] as NazwaDostawa, [rotm_SubiektMagazynId] as SubiektMagazynId, [rotm_Typ] as Typ, [rotm_Aktywny] as Aktywny FROM [emow2s].[dbo].[rotacja_mapa] WHERE rotm_Ustawienie = @IdUstawienia";
            // A new parameter object per call, as FillDT requires; rotm_Typ values are the ids
            // listed by LadowanieRotacjiSubiektTypy.
            return FillDT("SubiektRotacja", q, new List<SqlParameter> { new SqlParameter("@IdUstawienia", IdUstawienia) });
        }

        public DataTable LadowanieRotacjiSubiektTypy()
        {
            // Two constant rows with tinyint Ids 1 and 2, matching the rotm_Typ values read by
            // LadowanieRotacjiSubiekt.
            string q = "SELECT Cast(1 as tinyint) as Id, 'Rotacja wysyłkowa' as Opis UNION SELECT ALL Cast(2 as tinyint) as Id, 'Parowanie pod magazyn odbioru' as Opis";
            return FillDT("SubiektRotacjaTypy", q);
        }
    }
}
