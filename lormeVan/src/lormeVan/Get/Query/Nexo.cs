/*
 * Supplies T-SQL text through IQuery: each method returns one string. Most of the SQL queries the
 * [ModelDanychContainer] schema of the current database, several queries also join the ralrotro
 * database, and a few read dbo tables such as dok__Dokument or tw__Towar. Many strings are
 * templates with numbered slots like {0} or named parameters like @p0, which a caller must
 * substitute or bind before running them. The same slot number means different things in different
 * methods. The class holds no fields, so methods can be called in any order; the only call between
 * them is AllegroNazwyCen returning nazwyCen. Some strings are batches that assemble SQL in a
 * variable with a cursor and run it with execute, three change stored tables, and several return
 * an empty string or a constant row.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace lormeVan.Get.Query
{
    /// <summary>
    /// Every member is a parameterless method that only builds a string, so nothing touches a
    /// database until a caller executes the text. Table names without a database prefix resolve
    /// against the connection's current database, which therefore must hold the
    /// [ModelDanychContainer] schema.
    /// </summary>
    class Nexo : IQuery
    {
        /// <summary>
        /// Builds a picker list of delivery methods that are not in the recycle bin. The list is
        /// led by a synthetic row with Id 0 and the text 'Brak ustawień', which a caller can treat
        /// as no choice.
        /// </summary>
        public string SposobyDostaw()
        {
            // UNION removes duplicate rows, and Order by 2 sorts the whole union by the name
            // column. The Id 0 row is therefore placed alphabetically among the real names rather
            // than pinned to the top.
            return "Select 0 as Id,'Brak ustawień' as Name Union Select Id as [Id],  Nazwa as [Name] "
               + "from [ModelDanychContainer].[SposobyDostaw] Where IsInRecycleBin = 0 Order by 2";
        }
        /// <summary>
        /// Lists custom flags, with each name followed by a bracketed tag taken from Domena. Domena
        /// 62 gives ZK, 7 gives Sprzedaż, 59 gives WZ, and anything else, including null, gives
        /// Wszystko. A flag named Pilne with Domena 62 therefore shows as 'Pilne [ZK]'.
        /// </summary>
        public string FlagaParcel()
        {
            // {0} is a bare database name placed inside brackets before the schema, so the flags
            // are read from that database. The filter keeps only flags with a null domain or
            // domain 62, so this method only ever produces the ZK and Wszystko tags.
            return "Select 0 as Id, 'Brak ustawień' as Name Union Select Id as [Id],    "
                + "Nazwa + ' [' + case when [Domena]=62 then 'ZK' "
                + "when [Domena]=7 then 'Sprzedaż' "
                + "when [Domena]=59 then 'WZ' "
                + "else 'Wszystko' end + ']'  as [Name] from [{0}].[ModelDanychContainer].[FlagiWlasne] Where ([Domena] is null or [Domena] in (62))";
        }
        /// <summary>
        /// Same labelled flag list, but the allowed domains come from {0}. That slot must be a
        /// comma-separated list of integers, for example 62,59, or the IN clause does not parse.
        /// </summary>
        public string FlagaGroup()
        {
            // Flags with a null domain always pass the filter. A caller asking for one domain
            // therefore still receives the generic 'Wszystko' flags and the Id 0 row.
            return "Select 0 as Id, 'Brak ustawień' as Name Union Select Id as [Id],    "
                + "Nazwa + ' [' + case when [Domena]=62 then 'ZK' "
                + "when [Domena]=7 then 'Sprzedaż' "
                + "when [Domena]=59 then 'WZ' "
                + "else 'Wszystko' end + ']'  as [Name] from [ModelDanychContainer].[FlagiWlasne] Where ([Domena] is null or [Domena] in ({0}))";
        }
        /// <summary>
        /// Fixed variant covering exactly the three domains the CASE knows, so every returned flag
        /// is tagged ZK, Sprzedaż, WZ or Wszystko. It has no slots and can be executed as is.
        /// </summary>
        public string FlagaAll()
        {
            // The Id 0 'Brak ustawień' row is a literal, so it is returned even when FlagiWlasne
            // is empty. A picker bound to this result always has at least one entry.
            return "Select 0 as Id, 'Brak ustawień' as Name Union Select Id as [Id],    "
                + "Nazwa + ' [' + case when [Domena]=62 then 'ZK' "
                + "when [Domena]=7 then 'Sprzedaż' "
                + "when [Domena]=59 then 'WZ' "
                 + "else 'Wszystko' end + ']'  as [Name] from [ModelDanychContainer].[FlagiWlasne] Where ([Domena] is null or [Domena] in (62,7,59))";
        }
        /// <summary>
        /// Returns a batch that finds which order fields shop {0} exports (addf_Sklep = {0},
        /// addf_Export = 1), then builds and executes one UNION query over the order Ids listed in
        /// {1}. The result has one (pole, wartosc, OrderID) row per exported field per order, where
        /// pole is addf_ShopId as text. A trailing row with pole 'test' and OrderID 0 is also
        /// returned. With no exported fields the loop never runs and only that trailing row comes
        /// back.
        /// </summary>
        public string OrderFields()
        {
            // @PolaTable maps each field to an alias and column. A field matching an extension
            // property of entity -11 with TypeId 3 reads p.S<PlaceholderIndex>, and the names
            // Tytuł and Podtytuł read d.Tytul and d.Podtytul. Each cursor pass appends one SELECT
            // ending in ' UNION ', so the closing 'test' SELECT is what makes the statement
            // complete. For example, two fields produce 'Select … UNION Select … UNION Select
            // ''test'' …'. Readers must discard OrderID 0.
            return "Declare @pole nvarchar(50), @kolumna nvarchar(50), @alias nvarchar(10), @query nvarchar(max), @i int; "
               + System.Environment.NewLine + "DECLARE @PolaTable TABLE (alias nvarchar(10), pole nvarchar(255), kolumna nvarchar(255));  "
               + System.Environment.NewLine + "INSERT INTO @PolaTable(alias, pole, kolumna) "
               + System.Environment.NewLine + "Select case when p.TypeId is not null and p.TypeId= 3 then 'p.' "
               + System.Environment.NewLine + "when pe.addf_PoleWlasne = 'Tytuł' then 'd.' "
               + System.Environment.NewLine + "when pe.addf_PoleWlasne = 'Podtytuł' then 'd.' "
               + System.Environment.NewLine + "else '' end ,"
               + System.Environment.NewLine + "Cast( pe.addf_ShopId as nvarchar(50)), "
               + System.Environment.NewLine + "case when p.TypeId is not null and p.TypeId= 3 then CONCAT('S', p.PlaceholderIndex) "
               + System.Environment.NewLine + "when pe.addf_PoleWlasne = 'Tytuł' then 'Tytul' "
               + System.Environment.NewLine + "when pe.addf_PoleWlasne = 'Podtytuł' then 'Podtytul' "
               + System.Environment.NewLine + "else '' end from ralrotro.dbo.additional_fields pe "
               + System.Environment.NewLine + "Left JOIN DataExtensions.CurrentExtensionProperties  p on (p.EntityId=-11 and pe.addf_PoleWlasne=p.Name) "
               + System.Environment.NewLine + "Where pe.addf_Sklep = {0} and pe.addf_Export=1 "
               + System.Environment.NewLine + "Order by p.PlaceholderIndex"
               + System.Environment.NewLine + "declare kursor SCROLL cursor for  "
               + System.Environment.NewLine + "Select alias, pole, kolumna from @PolaTable  "
               + System.Environment.NewLine + "OPEN kursor; "
               + System.Environment.NewLine + "FETCH NEXT FROM kursor INTO @alias, @pole, @kolumna "
               + System.Environment.NewLine + "Set @query = '';  "
               + System.Environment.NewLine + "Set @i = 0; "
               + System.Environment.NewLine + "WHILE @@FETCH_STATUS = 0 "
               + System.Environment.NewLine + "BEGIN "
               + System.Environment.NewLine + "set @query = @query + ' Select ' + '''' + @pole + ''' as [pole]' + Concat(', ', @alias, @kolumna) + ' as wartosc, p.Id as OrderID from ModelDanychContainer.Dokumenty_PolaWlasneDokumentZK_Adv2 p ' +"
               + System.Environment.NewLine + " 'Inner JOIN ModelDanychContainer.Dokumenty d on (d.Id=p.Id) Where p.Id in ({1}) UNION '; "
               + System.Environment.NewLine + " "
               + System.Environment.NewLine + "FETCH NEXT FROM kursor INTO @alias , @pole, @kolumna ;"
               + System.Environment.NewLine + " End  "
               + System.Environment.NewLine + "set @query = @query + 'Select ''test'' as pole, ''test'' as wartosc, 0 as OrderID ';"
               + System.Environment.NewLine + " "
               + System.Environment.NewLine + "execute(@query); "
               + System.Environment.NewLine + "CLOSE kursor; "
               + System.Environment.NewLine + "DEALLOCATE kursor; ";
        }
        /// <summary>
        /// Picker of extension properties of entity -1 with TypeId 1 or 4. Each Id encodes type and
        /// slot: TypeId 1 gives 'I' plus PlaceholderIndex, and the other allowed type gives 'D', so
        /// slot 3 of type 4 becomes 'D3'. A 'Brak' row with Id '0' stands for no selection.
        /// </summary>
        public string emoStan()
        {
            // The first branch's Id is cast to text so both UNION ALL branches share a string key.
            // Both name columns are forced to the database default collation, so the combined Name
            // column has a single collation. UNION ALL keeps every row; with no ORDER BY, the row
            // order is not fixed.
            return "Select Cast(0 as nvarchar(3))  as Id , 'Brak' COLLATE DATABASE_DEFAULT as Name "
                + "UNION ALL select Concat (case when TypeId = 1 then 'I' else 'D' end, PlaceholderIndex) "
                + "as Id, Name COLLATE DATABASE_DEFAULT as [Name] from DataExtensions.CurrentExtensionProperties Where EntityId = -1 and TypeId in (1, 4)";
        }
        /// <summary>
        /// Same picker shape for TypeId 6 properties, with each Id prefixed by 'B', so
        /// PlaceholderIndex 2 appears as 'B2'.
        /// </summary>
        public string VirtualField()
        {
            // The 'Brak' row's Id is the text '0', so a caller comparing against it must compare
            // strings, not numbers.
            return "Select Cast(0 as nvarchar(3))  as Id , 'Brak' COLLATE DATABASE_DEFAULT as Name UNION ALL "
                + "select Concat ('B', PlaceholderIndex) as Id, Name COLLATE DATABASE_DEFAULT "
                + "as [Name]  from DataExtensions.CurrentExtensionProperties Where EntityId=-1 and TypeId=6";
        }
        /// <summary>
        /// Picker for TypeId 3 properties of entity -1, with Ids of the form
        /// S&lt;PlaceholderIndex&gt;. OrderFields and parametryProduktu build column names the same
        /// way, so a stored choice such as 'S5' can name a column directly.
        /// </summary>
        public string emoDostawca()
        {
            // UNION ALL keeps the 'Brak' row even if a property were also named Brak. The Concat
            // result is text, matching the first branch's nvarchar Id.
            return "Select Cast(0 as nvarchar(3))  as Id , 'Brak' COLLATE DATABASE_DEFAULT as Name UNION ALL "
                + "select Concat ('S', PlaceholderIndex) "
                + "as Id, Name COLLATE DATABASE_DEFAULT as [Name]  from DataExtensions.CurrentExtensionProperties Where EntityId=-1 and TypeId=3";
        }
        /// <summary>
        /// Lists VAT rates sorted by name, with Id cast to nvarchar(100) so the key type matches
        /// StawkaVAT2, whose extra row uses the text '-1'.
        /// </summary>
        public string StawkaVAT()
        {
            // Order by 2 refers to the Nazwa column.
            return "SELECT cast([Id]  as nvarchar(100)) as Id, [Nazwa] as Nazwa FROM ModelDanychContainer.StawkiVat Order by 2";
        }
        /// <summary>
        /// Adds an 'all rates' entry with Id '-1' to the VAT list. A caller can test for '-1' to
        /// mean that no single rate was chosen.
        /// </summary>
        public string StawkaVAT2()
        {
            // Order by 2 applies to the whole UNION ALL result, so the '-1' row is placed by its
            // name like any other row.
            return "Select cast('-1' as nvarchar(100)) as Id, ' -Wszystkie stawki-' as Nazwa Union ALL "
               + "SELECT cast([Id]  as nvarchar(100)) as Id, [Nazwa] as Nazwa FROM ModelDanychContainer.StawkiVat Order by 2";
        }
        /// <summary>
        /// Country list with its EU membership flag. The Id 0 row '- Brak -' carries CzlonekUE 0,
        /// so 'no country' reads as a non-member wherever the flag is checked.
        /// </summary>
        public string Panstwa()
        {
            // UNION removes exact duplicate rows before the result is sorted by name (column 2).
            return "SELECT 0 as Id, '- Brak -' as Nazwa, 0 as CzlonekUE UNION "
              + "SELECT [Id] as Id, [Nazwa] as Nazwa, [CzlonekUE] as CzlonekUE FROM [ModelDanychContainer].[Panstwa] order by 2";
        }
        /// <summary>
        /// External devices not in the recycle bin, led by a 'Brak' row with Id 0.
        /// </summary>
        public string UrzadzeniaFiskalne()
        {
            // The filter compares with <> cast(1 as bit), so a device whose IsInRecycleBin is null
            // is also left out, because a comparison with null is never true.
            return "Select 0 as Id, 'Brak' COLLATE DATABASE_DEFAULT as Name "
              + "UNION SELECT Id as Id, [Nazwa] as  Name  "
              + "FROM [ModelDanychContainer].[UrzadzeniaZewnetrzne] Where [IsInRecycleBin] <> cast(1 as bit)";
        }
        public string GetErpOrders()
        {
            // Comparing DataWprowadzenia with >= keeps the whole boundary moment. If @p0 carries a
            // time of day, documents entered earlier on that date are excluded.
            return "SELECT Id as Id, [NumerZewnetrzny] as Number  FROM [ModelDanychContainer].[Dokumenty] Where "
                 + "[Symbol] = 'ZK' and [DataWprowadzenia] >= @p0 ";
        }
        /// <summary>
        /// Lists ZK documents linked to an allegro_aukcje_trans row that still lack a sent
        /// shipment. The left join keeps documents with no allegro_shipping row (TransactionId
        /// null) as well as those whose row has Send 0. Shipper is always an empty string here.
        /// </summary>
        public string Shipping()
        {
            // {0} is a day window counted in day boundaries by datediff. With {0} = 7, a document
            // entered six calendar days ago passes and one entered seven days ago does not. The Id
            // is cast to int for the caller's key.
            return "SELECT cast(z.Id as int) as ID, z.NumerPrzesylki as Number, '' as Shipper "
               + " FROM [ModelDanychContainer].[Dokumenty] z Inner JOIN ralrotro.dbo.allegro_aukcje_trans on (Z.Id=aut_IdProgramu) "
               + " Left JOIN  ralrotro.dbo.allegro_shipping on ([aut_Id]=[TransactionId]) Where "
               + " z.Symbol='ZK' AND ([TransactionId] is null or [Send] = 0) AND datediff(d, z.[DataWprowadzenia], GETDATE()) < {0}";
        }
        /// <summary>
        /// Builds and runs a dynamic SELECT over product custom fields chosen for shop {0}. Field
        /// names come from the PolaWlasneAsortyment extension's PassableProperties, split on
        /// spaces, and labels come from DisplayNames, split on carriage returns. For each atr_SubId
        /// of the shop, the field whose name ends with that digit adds a column 'field as [label]'
        /// and a test 'LEN(w.PoleWlasneN) &gt;0 or'. {1} names a flag column on Asortymenty that
        /// must equal 1.
        /// </summary>
        public string AtrybutPoleWlasne()
        {
            // After the loop, Left(…, LEN − 2) removes the trailing 'or', so a product is returned
            // when any selected field is non-empty. For example, SubIds 1 and 3 give
            // '(LEN(w.PoleWlasne1) >0 or LEN(w.PoleWlasne3) >0)'. The label is the DisplayNames
            // line that starts with the field name, with that name, line breaks and all spaces
            // removed, so 'PoleWlasne1 Kolor bazowy' becomes 'Kolorbazowy'. Only the last
            // character of the name is compared, so only single-digit SubIds can match.
            return "Declare @id int; "
                + "DECLARE @NewSQLString nvarchar(500); DECLARE @NewSQLStringWhere nvarchar(500); "
                + "Set @NewSQLString = 'SELECT t.Id as tw_Id '; "
                + "Set @NewSQLStringWhere = ' '; "
                + "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max);  "
                + "select @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName = 'PolaWlasneAsortyment';  "
                + "select @wlasneNazwy = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName = 'PolaWlasneAsortyment' "
                + "Declare @polewlasne nvarchar(150), @nazwa nvarchar(150); "
                + "declare kur SCROLL cursor for  "
                + "SELECT atr_SubId FROM[ralrotro].[dbo].atrybuty Where atr_Sklep = {0}  "
                + "OPEN kur  FETCH NEXT FROM kur INTO @Id; "
                + " WHILE @@FETCH_STATUS = 0  BEGIN  "
                + "SET @polewlasne = '';  SET @nazwa = '';  "
                + "Select @polewlasne = wartosc, @nazwa = nazwa "
                + "from(Select a.Name as wartosc, REPLACE(REPLACE(REPLACE(RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '') as nazwa "
                + "from ralrotro.dbo.splitstring(@wlasne, ' ') a "
                + " LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on(a.Name = LEFT(REPLACE(b.Name, char(10), ''), LEN(a.Name)))) A "
                + " Where  RIGHT(wartosc, 1) = cast(@Id as nvarchar(10))             "
                + " SET @NewSQLString = @NewSQLString + ', ' + @polewlasne + ' as [' + @nazwa + '] '; "
                + " Set @NewSQLStringWhere = @NewSQLStringWhere + ' LEN(w.PoleWlasne' + Cast(@id as nvarchar(50)) + ') >0 or'; "
                + " FETCH NEXT FROM kur INTO @Id; "
                + " END  CLOSE kur  DEALLOCATE kur  "
                + "SET @NewSQLString = @NewSQLString + ' from [ModelDanychContainer].[Asortymenty] t INNER JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment w on (w.Id=t.Id) "
                + "Where t.IsInRecycleBin=0 and t.{1} = 1 and ('"
                + " + Left(@NewSQLStringWhere, LEn(@NewSQLStringWhere) - 2) + ')'; "
                + "execute(@NewSQLString); ";
        }
        /// <summary>
        /// Pairs product Ids with features whose name begins with 'Promocja:' or 'Wyprzedaż:'. A
        /// product that carries both kinds yields two rows, so a caller must group by Towar.
        /// </summary>
        public string NowePromo()
        {
            // The join to Asortymenty adds no columns; it drops feature links whose product row no
            // longer exists.
            return "Select b.[Asortymenty_Id] as Towar, a.Nazwa as Cecha "
                + "from [ModelDanychContainer].[CechyAsortymentu] a Inner JOIN"
                + "[ModelDanychContainer].[CechyAsortymentuAsortyment] b on(a.Id= b.[Cechy_Id]) "
                + "Inner JOIN[ModelDanychContainer].[Asortymenty] aa on(b.[Asortymenty_Id]= aa.Id) "
                + " Where a.Nazwa Like 'Promocja:%' or a.Nazwa Like 'Wyprzedaż:%'";
        }
        /// <summary>
        /// Returns one row of empty strings, zeros and a fixed 2000-01-01 date under adrh_* column
        /// names, without reading any table. A caller gets a seller address record with the
        /// expected column set but no data.
        /// </summary>
        public string Seller()
        {
            // Every column is a literal, so the types are whatever SQL Server infers from them:
            // int for the zeros, varchar for the empty strings, and datetime for the cast date.
            return "SELECT '' as Kraj, 0 as [adrh_Id], '' as [adrh_Nazwa] "
                + ", '' as [adrh_NazwaPelna] , '' as [adrh_Telefon] , '' as [adrh_Faks]  "
                + ",'' as [adrh_Ulica]   ,'' as [adrh_NrDomu]  ,'' as [adrh_NrLokalu]  ,'' as [adrh_Adres]  "
                + ",'' as [adrh_Kod]    ,'' as [adrh_Miejscowosc]  , 0 as [adrh_IdWojewodztwo]   , 0 as [adrh_IdPanstwo]  "
                + ",'' as [adrh_NIP]    ,'' as  [adrh_Poczta]      ,'' as [adrh_Gmina]      ,'' as [adrh_Powiat]      ,'' as [adrh_Skrytka]      "
                + ",'' as [adrh_Symbol]      ,0 as [adrh_IdGminy]      ,0 as [adrh_IdWersja]      ,0 as [adrh_IdZmienil]      ,cast ('2000-01-01' as datetime) "
                + "as [adrh_DataZmiany] ";

        }
        /// <summary>
        /// Reads the average rate of the currency whose bare symbol fills the quoted slot {0}, for
        /// example EUR. The rate table is chosen by its date relative to today: 2 days back when
        /// DatePart(dw) is 1, 3 days back when it is 2, and 1 day back otherwise.
        /// </summary>
        public string tabelaKursow()
        {
            // The weekday number depends on the session's DATEFIRST setting. With DATEFIRST 7,
            // Sunday is 1 and Monday is 2, so both reach Friday's table. Without a table dated
            // exactly that many days back, no row is returned.
            return "SELECT wk_Sredni "
              + "FROM [dbo].[sl_WalutaTabelaKursow] "
              + "Join [dbo].[sl_WalutaKurs] on ( [wk_IdTabeli]=[wtk_ID] and [wk_Symbol]='{0}') "
              + "Where DATEDIFF ( d,  [wtk_Data], GetDate()) = case when  DatePart(dw, GetDate()) = 1 then 2 "
              + "when  DatePart(dw, GetDate()) = 2 then 3 "
              + "else 1 end ";
        }
        public string tabelaKursowCheck()
        {
            // SET DATEFIRST 6 numbers Saturday 1, Sunday 2 and Monday 3. A Sunday order reads the
            // table from two days earlier and a Monday order the one from three days earlier, both
            // Friday. Any other day reads the previous day, so a Saturday order also reads Friday.
            // wtk_Data must equal the computed value exactly, including any time part carried by
            // @dataZam. The SET stays in force for later statements on the same connection.
            return "SET DATEFIRST 6; SELECT wk_Sredni "
               + "FROM [dbo].[sl_WalutaTabelaKursow] "
               + "Join [dbo].[sl_WalutaKurs] on ( [wk_IdTabeli]=[wtk_ID] and [wk_Symbol]='{0}') "
               + "Where [wtk_Data] = case when DatePart(dw, @dataZam) = 2 then DATEADD(day,-2,@dataZam) "
               + "  when DatePart(dw, @dataZam) = 3 then DATEADD(day,-3,@dataZam) "
               + "else DATEADD(day,-1,@dataZam)  end\t\t";
        }
        /// <summary>
        /// Fallback lookup that takes the most recent rate for the symbol in {0}, whatever its
        /// date.
        /// </summary>
        public string tabelaKursowOstatni()
        {
            // TOP 1 with ORDER BY wtk_Data DESC returns nothing for a currency with no rates. When
            // two tables share the latest date, which one wins is not defined.
            return "SELECT TOP 1 wk_Sredni "
               + "FROM [dbo].[sl_WalutaTabelaKursow] "
               + "Join [dbo].[sl_WalutaKurs] on ( [wk_IdTabeli]=[wtk_ID] and [wk_Symbol]='{0}') "
               + "ORDER BY [wtk_Data] DESC";
        }
        /// <summary>
        /// Returns every media entry linked to product Id {0}: binary data, the main-entry flag,
        /// and a file name built as Nazwa + '.' + Typ. For example, Nazwa 'foto' and Typ 'jpg' give
        /// 'foto.jpg'. Rows follow d.Numer.
        /// </summary>
        public string zdjecia()
        {
            // The three inner joins walk link → element → content → document data. An entry
            // missing any of those rows is silently left out.
            return "Select a.Id  zd_Id, a.[Obiekt_Id] as zd_IdTowar, b.Dane as zd_Zdjecie, d.ZdjecieGlowne as zd_Glowne ,  c.Nazwa + '.' +  c.Typ as NazwaZdjecia "
               + " from [ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] a "
               + " INNER JOIN [ModelDanychContainer].[MediaDokumentElementy] d on (d.Id=a.Id) "
               + " INNER JOIN [ModelDanychContainer].[ZawartosciDokumentow] b  on (b.DokumentDane_Id=d.MediaDokument_Id) "
               + " INNER JOIN [ModelDanychContainer].[DokumentyDane] c on (c.Id=b.DokumentDane_Id) "
               + " Where a.[Obiekt_Id]={0} Order by d.Numer";
        }
        /// <summary>
        /// Same as zdjecia, but keeps only entries registered in produkty_zdjecia for shop {1} with
        /// pz_Eksport 1. The per-shop export choice therefore filters the set, and unregistered
        /// entries are excluded.
        /// </summary>
        public string zdjecia2()
        {
            // {0} is still the product Id and {1} the shop, so the slot order differs from
            // zdjecia3 and zdjecia4.
            return "Select a.Id  as zd_Id, a.[Obiekt_Id] as zd_IdTowar, b.Dane as zd_Zdjecie, d.ZdjecieGlowne as zd_Glowne ,  c.Nazwa + '.' +  c.Typ as NazwaZdjecia "
               + " from [ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] a "
               + " INNER JOIN [ModelDanychContainer].[MediaDokumentElementy] d on (d.Id=a.Id) "
               + " INNER JOIN [ModelDanychContainer].[ZawartosciDokumentow] b  on (b.DokumentDane_Id=d.MediaDokument_Id) "
               + " INNER JOIN [ModelDanychContainer].[DokumentyDane] c on (c.Id=b.DokumentDane_Id) "
               + " INNER JOIN ralrotro.dbo.produkty_zdjecia ON (pz_ZdjecieId=a.Id AND pz_Sklep={1} AND pz_Eksport=1) "
               + " Where a.[Obiekt_Id]={0} Order by d.Numer";
        }
        /// <summary>
        /// Loads media for every product with flag column {4} = 1 whose field {2} equals '{0}' or
        /// starts with '{0}{1}'. With {2} = a.Symbol, {0} = ABC and {1} = '-', it matches ABC and
        /// ABC-RED but not ABCD.
        /// </summary>
        public string zdjecia3()
        {
            // The pattern is built from the raw value, so % or _ inside {0} or {1} act as LIKE
            // wildcards. Ordering is by d.Numer only, so entries of different products interleave.
            return "Select aa.Id as zd_Id, aa.[Obiekt_Id] as zd_IdTowar, b.Dane as zd_Zdjecie, d.ZdjecieGlowne as zd_Glowne ,  c.Nazwa + '.' +  c.Typ as NazwaZdjecia "
                + System.Environment.NewLine + "from [ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] aa "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[MediaDokumentElementy] d on (d.Id=aa.Id) "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[ZawartosciDokumentow] b  on (b.DokumentDane_Id=d.MediaDokument_Id) "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[DokumentyDane] c on (c.Id=b.DokumentDane_Id) "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=aa.[Obiekt_Id] and a.{4}=1 and ({2}='{0}' or {2} like '{0}{1}%')) "
                + System.Environment.NewLine + "Order by d.Numer ";
        }
        /// <summary>
        /// Same as zdjecia3, but the symbol test sits on a join to Asortymenty_PolaWlasneAsortyment
        /// (alias p). {2} can therefore name a custom-field column, and products without a
        /// custom-field row are dropped.
        /// </summary>
        public string zdjecia4()
        {
            // {4} stays a flag column of Asortymenty (alias a), while {2} may refer to alias a or
            // p.
            return "Select aa.Id as zd_Id, aa.[Obiekt_Id] as zd_IdTowar, b.Dane as zd_Zdjecie, d.ZdjecieGlowne as zd_Glowne ,  c.Nazwa + '.' +  c.Typ as NazwaZdjecia "
               + System.Environment.NewLine + "from [ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] aa "
               + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[MediaDokumentElementy] d on (d.Id=aa.Id) "
               + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[ZawartosciDokumentow] b  on (b.DokumentDane_Id=d.MediaDokument_Id) "
               + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[DokumentyDane] c on (c.Id=b.DokumentDane_Id) "
               + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=aa.[Obiekt_Id] and a.{4}=1) "
               + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p on (p.Id=a.Id and ({2}='{0}' or {2} like '{0}{1}%')) "
               + System.Environment.NewLine + "Order by d.Numer ";
        }
        /// <summary>
        /// Builds the grid for choosing which media go to shop {0}. There is one row per media
        /// entry of each product with flag column {4} = 1, showing symbol column {3} and name
        /// column {2}. The pz_Eksport and pz_Allegro flags default to 0 when no produkty_zdjecia
        /// row exists. Wyślij starts at 1, and the two thumbnail columns are typed nulls that a
        /// caller fills.
        /// </summary>
        public string zdjeciaEksport()
        {
            // The allegro_wirtualne join matches aw_Produkt against a.Id and aw_Symbol against the
            // symbol column, accepting rows with no shop or with shop {0}; each match repeats the
            // media row with its aw_Id as Wirtualny. produkty_sklep then requires psk_Wirtualny to
            // equal that aw_Id (0 when absent) and psk_IdSklepu above 0. NazwaZdjecia appends the
            // entry Id, so 'foto' with Id 42 becomes 'foto-42'.
            return "Select a.Id as [Id], "
                + System.Environment.NewLine + "Cast ( 1 as bit) as [Wyślij], "
                + System.Environment.NewLine + "Cast (a.[Obiekt_Id] as bigint) as [Produkt],        "
                + System.Environment.NewLine + "Cast (ISNULL(w.aw_Id,0) as bigint) as [Wirtualny], "
                + System.Environment.NewLine + "ISNULL(psk_IdSklepu,0) as [SklepId],  "
                + System.Environment.NewLine + "ISNULL(pz_Eksport, 0) as [Sklep],  "
                + System.Environment.NewLine + "ISNULL(pz_Allegro, 0) as [Allegro],  "
                + System.Environment.NewLine + "aa.{3} as [Symbol],  "
                + System.Environment.NewLine + "aa.{2} as [Nazwa],  "
                + System.Environment.NewLine + "c.Nazwa  + '-' + Cast(a.Id as nvarchar(10)) as [NazwaZdjecia],     "
                + System.Environment.NewLine + "Cast(null as image) as [Miniaturka],          "
                + System.Environment.NewLine + "Cast(null as varbinary(max)) as [MIniaturkaByte], "
                + System.Environment.NewLine + "ISNULL(d.ZdjecieGlowne, 0) as [Glowne] ,  "
                + System.Environment.NewLine + "ISNULL(pz_WybraneGlowne, 0) as [WybraneGlowne] "
                + System.Environment.NewLine + "from [ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] a "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[MediaDokumentElementy] d on (d.Id=a.Id) "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[ZawartosciDokumentow] b  on (b.DokumentDane_Id=d.MediaDokument_Id) "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[DokumentyDane] c on (c.Id=b.DokumentDane_Id) "
                + System.Environment.NewLine + "Inner JOIN [ModelDanychContainer].[Asortymenty] aa on (aa.Id=a.[Obiekt_Id] and aa.{4}=1) "
                + System.Environment.NewLine + "LEFT JOIN ralrotro.dbo.produkty_zdjecia ON (pz_ZdjecieId = d.Id AND pz_Sklep={0}) "
                + System.Environment.NewLine + "LEFT JOIN ralrotro.dbo.allegro_wirtualne w on (w.aw_Produkt=a.Id and w.aw_Symbol=aa.{3} and (w.aw_SklepId is null or w.aw_SklepId={0})) "
                + System.Environment.NewLine + "Left JOIN ralrotro.dbo.produkty_sklep on (psk_Produkt=aa.Id and psk_Sklep={0} and ISNULL(w.aw_Id,0) = psk_Wirtualny and psk_IdSklepu > 0) "
                + System.Environment.NewLine + "Order by a.Id, d.ZdjecieGlowne desc";
        }
        /// <summary>
        /// Lists the features of product {0} whose name starts with 'kat:'. cht_Id and ctw_Id both
        /// carry the feature Id, so the same value is available under either column name.
        /// </summary>
        public string kategorie()
        {
            // The join to Asortymenty adds no columns; it only drops links to products that no
            // longer exist.
            return "Select a.Id as cht_Id, b.[Asortymenty_Id] as cht_IdTowar, a.Nazwa as ctw_Nazwa, "
               + "a.Id as ctw_Id from [ModelDanychContainer].[CechyAsortymentu] a "
               + "Inner JOIN [ModelDanychContainer].[CechyAsortymentuAsortyment] b on (a.Id=b.[Cechy_Id]) "
               + "Inner JOIN [ModelDanychContainer].[Asortymenty] aa on (b.[Asortymenty_Id]=aa.Id) "
               + "Where b.[Asortymenty_Id]={0} and a.Nazwa Like 'kat:%'";
        }
        /// <summary>
        /// Bulk form without a product filter: every 'kat:' feature link of products flagged
        /// SklepInternetowy. A caller can load them once and group by cht_IdTowar instead of
        /// querying per product.
        /// </summary>
        public string kategorieWatek()
        {
            // The web shop flag sits in the join condition, so links of unflagged products are
            // dropped before the name filter runs.
            return "Select a.Id as cht_Id, b.[Asortymenty_Id] as cht_IdTowar, a.Nazwa as ctw_Nazwa, "
                + "a.Id as ctw_Id from [ModelDanychContainer].[CechyAsortymentu] a "
                + "Inner JOIN [ModelDanychContainer].[CechyAsortymentuAsortyment] b on (a.Id=b.[Cechy_Id]) "
                + "Inner JOIN [ModelDanychContainer].[Asortymenty] aa on (b.[Asortymenty_Id]=aa.Id and aa.SklepInternetowy=1) "
                + "Where a.Nazwa Like 'kat:%'";
        }
        /// <summary>
        /// Returns the feature-to-category entries of shop {0}, with kc_Nazwa lower-cased. Any
        /// comparison against it must lower-case the other side as well.
        /// </summary>
        public string kategoriaNowa()
        {
            // The shop filter is in the join condition. Categories of other shops and categories
            // with no features produce no rows.
            return "Select kc_SK, kc_Cecha, kat_SklepId, LOWER(kc_Nazwa) as kc_Nazwa from ralrotro.dbo.kategorie "
                  + "Inner JOIN ralrotro.dbo.kategorie_cechy on (kc_Kategoria=kat_Id and kat_Sklep={0})";
        }
        /// <summary>
        /// Same mapping for shop {0}, without the name column.
        /// </summary>
        public string kategoriaNowaWatek()
        {
            // Rows are not ordered; a caller building a lookup must not rely on any sequence.
            return "Select kc_SK, kc_Cecha, kat_SklepId from ralrotro.dbo.kategorie "
                  + "Inner JOIN ralrotro.dbo.kategorie_cechy on (kc_Kategoria=kat_Id and kat_Sklep={0})";
        }
        /// <summary>
        /// Resolves the shop categories for product {0} through its group. kategorie_mapa rows
        /// whose kat_GrupaSubiekt equals the group Id are kept when their category belongs to shop
        /// {1}.
        /// </summary>
        public string kategorie2()
        {
            // A group mapped to several categories yields several rows, and a product without a
            // group yields none. km_Cecha null comes back as 0.
            return "Select g.Id as grt_Id, a.Id as tw_Id, kat_SklepId as km_Kategoria, ISNULL(km_Cecha, 0) as km_Cecha "
                 + " from [ModelDanychContainer].[Asortymenty] a   "
                 + " Inner JOIN  [ModelDanychContainer].[GrupyAsortymentu] g on (g.Id=a.Grupa_Id) "
                 + " Inner JOIN ralrotro.dbo.kategorie_mapa on (kat_GrupaSubiekt=g.Id) "
                 + " Inner JOIN ralrotro.dbo.kategorie on (km_Kategoria=kat_Id and kat_Sklep={1}) "
                 + " Where a.Id={0}";
        }
        /// <summary>
        /// Feature-based counterpart of kategorie2. Map rows with kat_GrupaSubiekt 0 tie a category
        /// to a feature through km_Cecha, and product {0} gets one row for each of its features
        /// mapped in shop {1}.
        /// </summary>
        public string kategorie2cechy()
        {
            // The first column carries no 'as' keyword, which is still a valid alias, so it is
            // returned as cht_IdTowar.
            return "Select a.[Asortymenty_Id] cht_IdTowar, kat_SklepId as km_Kategoria, ISNULL(km_Cecha, 0) as km_Cecha "
              + " from [ModelDanychContainer].[CechyAsortymentuAsortyment] a "
              + " Inner JOIN ralrotro.[dbo].[kategorie_mapa] on ([km_Cecha]=a.[Cechy_Id] and [kat_GrupaSubiekt]=0) "
              + " Inner JOIN ralrotro.[dbo].[kategorie] on ([km_Kategoria]=[kat_Id] and [kat_Sklep]={1}) "
              + " Where a.[Asortymenty_Id]={0}";
        }
        /// <summary>
        /// Group-based mapping of every product for shop {1}. km_Cecha is not wrapped in ISNULL
        /// here, so unlike kategorie2 it can come back null.
        /// </summary>
        public string kategorie2Watek()
        {
            // Products without a group, or whose group has no map row in the shop, produce no
            // rows.
            return "Select g.Id as grt_Id, a.Id as tw_Id, kat_SklepId as km_Kategoria, km_Cecha "
                + " from [ModelDanychContainer].[Asortymenty] a    "
                + " Inner JOIN  [ModelDanychContainer].[GrupyAsortymentu] g on (g.Id=a.Grupa_Id) "
                + " Inner JOIN ralrotro.dbo.kategorie_mapa on (kat_GrupaSubiekt=g.Id) "
                + " Inner JOIN ralrotro.dbo.kategorie on (km_Kategoria=kat_Id and kat_Sklep={1}) ";
        }
        /// <summary>
        /// For product {0}, finds the features whose name starts with a group name c_Nazwa defined
        /// for shop {1}. The value is the name with every colon and every occurrence of c_Nazwa
        /// removed. For example, group 'Rozmiar' and feature 'Rozmiar:XL' give cw_Nazwa 'XL'.
        /// </summary>
        public string rozmiary()
        {
            // The prefix test uses LEFT with the length of c_Nazwa, so 'Rozmiar' also matches a
            // feature named 'Rozmiarowka:1'.
            return "Select c_Nazwa, Replace(Replace( b.Nazwa, ':', ''), c_Nazwa, '' ) as cw_Nazwa "
               + " from [ModelDanychContainer].[CechyAsortymentuAsortyment] a "
               + " Inner JOIN  [ModelDanychContainer].[CechyAsortymentu] b on (b.Id=a.[Cechy_Id]) "
               + " Inner JOIN ralrotro.dbo.cechy on (c_Sklep={1} and c_Nazwa=Left(b.Nazwa, LEN(c_Nazwa))) "
               + " Where a.[Asortymenty_Id]={0}";
        }
        /// <summary>
        /// Stricter prefix test. It takes one character more than c_Nazwa and drops colons, so
        /// 'Rozmiar:XL' matches 'Rozmiar' while 'RozmiarX:1' reduces to 'RozmiarX' and does not.
        /// </summary>
        public string rozmiarySzybko()
        {
            // Here {0} is the shop and {1} the product Id, the reverse of rozmiary. The product
            // must be flagged SklepInternetowy, and rows are sorted by group name.
            return "Select a.[Asortymenty_Id] as cht_IdTowar , c_Nazwa, Replace(Replace( b.Nazwa, ':', ''), c_Nazwa, '' ) as cw_Nazwa, b.Nazwa as Cecha "
              + " from [ModelDanychContainer].[CechyAsortymentuAsortyment] a "
              + " Inner JOIN  [ModelDanychContainer].[CechyAsortymentu] b on (b.Id=a.[Cechy_Id]) "
              + " Inner JOIN ralrotro.dbo.cechy on (c_Sklep={0} and c_Nazwa=REPLACE(Left(b.Nazwa, LEN(c_Nazwa)+1), ':', '')) "
              + " Inner JOIN [ModelDanychContainer].[Asortymenty] aa on (aa.Id= a.[Asortymenty_Id] and aa.SklepInternetowy = 1 ) "
              + " where aa.Id = '{1}' Order by c_Nazwa";
        }
        /// <summary>
        /// All-products form. {1} names the flag column that must equal 1.
        /// </summary>
        public string rozmiarySzybkoWatek()
        {
            // Ordering by product and then group lets a caller read the rows grouped per product
            // in one pass.
            return "Select a.[Asortymenty_Id] cht_IdTowar , c_Nazwa, Replace(Replace( b.Nazwa, ':', ''), c_Nazwa, '' ) as cw_Nazwa, b.Nazwa as Cecha "
              + " from [ModelDanychContainer].[CechyAsortymentuAsortyment] a "
              + " Inner JOIN  [ModelDanychContainer].[CechyAsortymentu] b on (b.Id=a.[Cechy_Id]) "
              + " Inner JOIN ralrotro.dbo.cechy on (c_Sklep={0} and c_Nazwa=REPLACE(Left(b.Nazwa, LEN(c_Nazwa)+1), ':', '')) "
              + " Inner JOIN  [ModelDanychContainer].[Asortymenty] aa on (aa.Id= a.[Asortymenty_Id] and aa.{1} = 1 ) Order by a.[Asortymenty_Id], c_Nazwa";
        }
        /// <summary>
        /// Lists every product, with {0} and {1} as the name and symbol column expressions. Ilosc
        /// counts the allegro_wirtualne rows of the product that have no shop or shop {2}.
        /// </summary>
        public string wirtualne()
        {
            // There is no WHERE clause, so deleted and unflagged products are included too, with
            // Ilosc 0 when they have no such rows.
            return "SELECT a.Id as [tw_Id]  "
               + ", a.Rodzaj_Id as [tw_Rodzaj]  "
               + ", {1} as [tw_Symbol]  "
               + ", {0} as [tw_Nazwa]  "
               + ", a.Opis as [tw_Opis]  "
               + ", (Select Count(1) from  ralrotro.dbo.[allegro_wirtualne] Where ([aw_Produkt]=a.[Id] and ([aw_SklepId] is null or [aw_SklepId]={2}))) as Ilosc "
               + "FROM [ModelDanychContainer].[Asortymenty] a ";
        }
        /// <summary>
        /// Reads the dbo.dok__Dokument table instead of the ModelDanychContainer schema: documents
        /// with dok_Typ 16 whose status is not 6.
        /// </summary>
        public string zamowienia()
        {
            // There is no ordering, so rows come in whatever order the server produces.
            return "select dok_Id, dok_Status, dok_NrPelny, dok_DataWyst "
               + "from dbo.dok__Dokument Where dok_Typ=16 and dok_Status<>6";

        }
        /// <summary>
        /// Lists closed ZK documents in status 7 or 8 that have no wyslane log row of type 2 and
        /// were entered fewer than {2} days ago. StateID is 'Z' for status 7 and 'A' otherwise, so
        /// status 8 gives 'A'. Data is style-120 text cut to ten characters, for example
        /// 2024-03-05.
        /// </summary>
        public string statusy_zam()
        {
            // {1} is the join keyword placed before JOIN. 'Inner' keeps only documents with a
            // zamowienia row for shop {0}, while 'Left' keeps all of them with null lz_ columns.
            // {3} is appended inside the wyslane join condition, so it must be empty or begin with
            // 'and'. The log_Id null test runs after that join, so any matching log row hides the
            // document.
            return "select d.Id as Id,  "
                 + System.Environment.NewLine + "NumerWewnetrzny_PelnaSygnatura as Numer,  "
                 + System.Environment.NewLine + "NumerZewnetrzny as NumerOrg, "
                 + System.Environment.NewLine + "convert(nvarchar(10), DataWprowadzenia, 120) as [Data],   "
                 + System.Environment.NewLine + "ISNULL(d.WystawilaOsobaId,0) as Handlowiec,   "
                 + System.Environment.NewLine + "e.Telefon as Telefon,  "
                 + System.Environment.NewLine + "e.NazwaSkrocona as Kontrahent,  "
                 + System.Environment.NewLine + "Convert(decimal(15, 2), Wartosc_BruttoPoRabacie) as Brutto,   "
                 + System.Environment.NewLine + "w.Symbol as Waluta,  "
                 + System.Environment.NewLine + "lz_IdSklepu as SklepId,  "
                 + System.Environment.NewLine + "lz_NumerSklepu as SklepNumer, "
                 + System.Environment.NewLine + "lz_GUID as GUID , "
                 + System.Environment.NewLine + "case when [StatusDokumentuId] = 7 then 'Z' else 'A' end as [StateID] "
                 + System.Environment.NewLine + "from [ModelDanychContainer].[Dokumenty] d "
                 + System.Environment.NewLine + "Left JOIN ModelDanychContainer.Podmioty e on(e.Id = d.PodmiotId) "
                 + System.Environment.NewLine + "Left JOIN ralrotro.dbo.wyslane on(d.Id= log_Dokument and log_Typ = 2 {3} ) "
                 + System.Environment.NewLine + "Left JOIN ModelDanychContainer.Waluty w on(w.Id = d.Dokument_Waluta_Id) "
                 + System.Environment.NewLine + "{1} JOIN ralrotro.dbo.zamowienia on(d.Id= lz_Zamowienie and lz_Sklep = {0})  "
                 + System.Environment.NewLine + "Where d.Symbol in ('ZK') and d.Zamkniety = 1 and "
                 + System.Environment.NewLine + "d.StatusDokumentuId in ( 7,8) and (log_Id is null and DATEDIFF(day , DataWprowadzenia, GETDATE()) < {2})";
        }
        /// <summary>
        /// Loads the address history rows whose Ids are listed, comma-separated, in {0}. Every
        /// missing part becomes an empty string. Kraj prefers the EU country code, then the country
        /// name, then ''.
        /// </summary>
        public string MiejsceDostawy()
        {
            // The details join matches a.Adres_Id to ah.Adres_Id.
            return "Select ah.Id, "
               + "IsNULL(ah.Nazwa, '' ) as Nazwa, "
               + "IsNULL(ah.Linia1, '' ) as Linia1, "
               + "IsNULL(ah.Linia2, '' ) as Linia2, "
               + "IsNULL(ah.Linia3, '' ) as Linia3, "
               + "IsNULL(ah.LiniaCalosc, '' ) as LiniaCalosc, "
               + "IsNULL(p.KodPanstwaUE, ISNULL(p.Nazwa, '')) as Kraj, "
               + "IsNULL(a.KodPocztowy, '') as KodPocztowy, "
               + "IsNULL(a.Ulica, '') as Ulica, "
               + "IsNULL(a.NrDomu, '') as NrDomu, "
               + "IsNULL(a.NrLokalu, '') as NrLokalu, "
               + "IsNULL(a.Miejscowosc, '') as Miejscowosc "
               + "from [ModelDanychContainer].[AdresHistorie] ah "
               + "Left JOIN [ModelDanychContainer].[AdresySzczegoly] a on (a.Adres_Id=ah.Adres_Id) "
               + "Left JOIN [ModelDanychContainer].[Panstwa] p on (p.Id = ah.Panstwo_Id) "
               + "Where ah.Id in ({0})";
        }


        /// <summary>
        /// Same address columns, but {1} is placed before every schema name, so it must be empty or
        /// a database name followed by a dot.
        /// </summary>
        public string DeliveryAddress()
        {
            // Here the details join matches a.Id rather than a.Adres_Id, so this method and
            // MiejsceDostawy link address details through different columns.
            return "Select ah.Id, "
                + "IsNULL(ah.Nazwa, '' ) as Nazwa, "
                + "IsNULL(ah.Linia1, '' ) as Linia1, "
                + "IsNULL(ah.Linia2, '' ) as Linia2, "
                + "IsNULL(ah.Linia3, '' ) as Linia3, "
                + "IsNULL(ah.LiniaCalosc, '' ) as LiniaCalosc, "
                + "IsNULL(p.KodPanstwaUE, ISNULL(p.Nazwa, '')) as Kraj, "
                + "IsNULL(a.KodPocztowy, '') as KodPocztowy, "
                + "IsNULL(a.Ulica, '') as Ulica, "
                + "IsNULL(a.NrDomu, '') as NrDomu, "
                + "IsNULL(a.NrLokalu, '') as NrLokalu, "
                + "IsNULL(a.Miejscowosc, '') as Miejscowosc "
                + "from {1}[ModelDanychContainer].[AdresHistorie] ah "
                + "Left JOIN {1}[ModelDanychContainer].[AdresySzczegoly] a on (a.Id=ah.Adres_Id) "
                + "Left JOIN {1}[ModelDanychContainer].[Panstwa] p on (p.Id = ah.Panstwo_Id) "
                + "Where ah.Id in ({0})";
        }
        /// <summary>
        /// Column expression used for the Image slot {4} of PakowanieItem. It only resolves when
        /// PakowanieItemJoin is spliced into the same query, because the alias mb is defined there.
        /// </summary>
        public string PakowanieItemField()
        {
            // Passing this expression without the matching join yields an unknown-alias error when
            // the statement is compiled.
            return "mb.Dane";
        }
        /// <summary>
        /// LEFT JOIN chain that attaches the main media content (ZdjecieGlowne = 1) to position
        /// rows aliased poz. {0} is the same database prefix as PakowanieItem's {1}.
        /// </summary>
        public string PakowanieItemJoin()
        {
            // A product with several main entries repeats its position rows, and one with none
            // keeps its row with mb.Dane null. The chain is meant for a join slot of PakowanieItem
            // ({3} or {6}).
            return "Left JOIN {0}[ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] ma on (ma.Obiekt_Id = poz.AsortymentAktualnyId) "
                   + System.Environment.NewLine + "LEFT JOIN {0}[ModelDanychContainer].[MediaDokumentElementy] md on (md.Id=ma.Id and md.ZdjecieGlowne=1) "
                   + System.Environment.NewLine + "LEFT JOIN {0}[ModelDanychContainer].[ZawartosciDokumentow] mb on (mb.DokumentDane_Id=md.MediaDokument_Id) "
                   + System.Environment.NewLine + "Left JOIN {0}[ModelDanychContainer].[DokumentyDane] mc on (mc.Id=mb.DokumentDane_Id) ";

        }
        /// <summary>
        /// Returns packing lines for the documents listed in {0}, ordered by LP across all
        /// documents. Slots: {1} database prefix; {2} extra RodzajAsortymentuId values with a
        /// leading comma, for example ',1', which adds the rows flagged IsService; {3} and {6}
        /// extra joins; {4} image expression; {5} location expression. Empty slots must still leave
        /// valid SQL, for example 'NULL' for {4} or {5}.
        /// </summary>
        public string PakowanieItem()
        {
            // ExtraEANs uses STRING_AGG over the unit's codes that are not its primary code,
            // sorted and comma-joined, so codes 590B and 590A give '590A,590B'. The EAN column
            // takes the code marked primary for the unit; several such codes repeat the line.
            // jmRoz and jmMasa are inner joins, so a unit without a size or mass unit drops its
            // positions.
            return "Select poz.Dokument_Id as [OrderID], "
                + System.Environment.NewLine + "poz.LP as [LP],"
                + System.Environment.NewLine + "Cast(case when poz.RodzajAsortymentuId = 1 then 1 else 0 end as bit) as IsService,  "
                + System.Environment.NewLine + "a.Nazwa as [Name], "
                + System.Environment.NewLine + "poz.Opis as [Description], "
                + System.Environment.NewLine + "r.Nazwa as [Typ], "
                + System.Environment.NewLine + "poz.Ilosc as [Qty], "
                + System.Environment.NewLine + "a.Symbol as [SKU], "
                + System.Environment.NewLine + "ISNULL(kk.Kod, '') as [EAN] , "
                + System.Environment.NewLine + "ISNULL(kkExtra.ExtraEANs, '') as [ExtraEANs], "
                + System.Environment.NewLine + "j.RozmiarWysokosc as [Height], "
                + System.Environment.NewLine + "j.RozmiarSzerokosc as [Width], "
                + System.Environment.NewLine + "j.RozmiarDlugosc as [Length], "
                + System.Environment.NewLine + "j.Masa as [Weight], "
                + System.Environment.NewLine + "jmRoz.Nazwa as [JmRozmiar], "
                + System.Environment.NewLine + "jmMasa.Nazwa as [JmMasa], "
                + System.Environment.NewLine + "poz.Cena_BruttoPoRabacie as Price, "
                + System.Environment.NewLine + "poz.Wartosc_BruttoPoRabacie as Amount,"
                + System.Environment.NewLine + "{5} as Location,"
                + System.Environment.NewLine + "{4} as Image "
                + System.Environment.NewLine + "from {1}[ModelDanychContainer].[PozycjeDokumentu] poz "
                + System.Environment.NewLine + "INNER JOIN {1}[ModelDanychContainer].[Asortymenty] a on (poz.AsortymentAktualnyId= a.Id) "
                + System.Environment.NewLine + "INNER JOIN {1}[ModelDanychContainer].[RodzajeAsortymentu] r on (poz.RodzajAsortymentuId= r.Id) "
                + System.Environment.NewLine + "INNER JOIN {1}[ModelDanychContainer].[JednostkiMiarAsortymentow] j on(j.Id = poz.JednostkaMiaryAsId) "
                + System.Environment.NewLine + "INNER JOIN {1}[ModelDanychContainer].[JednostkiMiar] jm on (jm.Id = j.JednostkaMiary_Id) "
                + System.Environment.NewLine + "Inner JOIN {1}[ModelDanychContainer].[JednostkiMiar] jmRoz on (jmRoz.Id = j.JednostkaMiaryRozmiaru_Id) "
                + System.Environment.NewLine + "Inner JOIN {1}[ModelDanychContainer].[JednostkiMiar] jmMasa on (jmMasa.Id = j.JednostkaMiaryMasy_Id) "
                + System.Environment.NewLine + "LEFT JOIN {1}[ModelDanychContainer].[KodyKreskowe] kk on (kk.[JednostkaMiaryAsortymentuZKodemPodstawowym_Id] = j.Id) "
                + System.Environment.NewLine + "LEFT JOIN ( "
                + System.Environment.NewLine + "    SELECT "
                + System.Environment.NewLine + "        k.JednostkaMiaryAsortymentu_Id AS JmAsoId, "
                + "        STRING_AGG(k.Kod, ',') WITHIN GROUP (ORDER BY k.Kod) AS ExtraEANs"
                + System.Environment.NewLine + "   FROM {1}[ModelDanychContainer].[KodyKreskowe] k"
                + System.Environment.NewLine + "   WHERE k.JednostkaMiaryAsortymentu_Id IS NOT NULL"
                + System.Environment.NewLine + "   AND k.JednostkaMiaryAsortymentuZKodemPodstawowym_Id IS NULL "
                + " GROUP BY k.JednostkaMiaryAsortymentu_Id) kkExtra ON kkExtra.JmAsoId = j.Id"
                + System.Environment.NewLine + "{3} "
                + System.Environment.NewLine + "{6} "
                + System.Environment.NewLine + "Where  poz.Dokument_Id in ({0}) and poz.RodzajAsortymentuId in (2,4,7{2}) "
                + System.Environment.NewLine + "Order by poz.LP asc";
        }
        /// <summary>
        /// Maps the ZK document Ids listed in {1} to their full numbers, reading from database {0}.
        /// </summary>
        public string GetNumber()
        {
            // {0} sits inside brackets, so the caller passes a bare database name without
            // brackets.
            return "Select d.Id as [Id], "
               + System.Environment.NewLine + "d.NumerWewnetrzny_PelnaSygnatura as [Number] "
               + System.Environment.NewLine + "from [{0}].[ModelDanychContainer].[Dokumenty] d "
               + System.Environment.NewLine + "Where d.Symbol= 'ZK' and  d.Id in ({1})";
        }
        public string CreatingParcel()
        {
            // Phone rule: when lz_Telefon is set and differs from the customer's primary phone,
            // the primary phone, or '', is taken. Otherwise the order phone is used, then
            // aut_Phone, then the primary phone. For example, '111' against primary '222' gives
            // '222', and null with aut_Phone '333' gives '333'. The tel alias uses Rodzaj_Id 1 and
            // mail uses 3, both with Podstawowy '1'; duplicates repeat the row.
            return "Select d.Id as [Id], "
              + System.Environment.NewLine + "Cast(0 as bit) as [Make],"
              + System.Environment.NewLine + "d.NumerWewnetrzny_PelnaSygnatura as [Number],"
              + System.Environment.NewLine + "d.NumerZewnetrzny as [ExternalNumber], "
              + System.Environment.NewLine + "d.[DataWprowadzenia] as [Date], "
              + System.Environment.NewLine + "ISNULL(zam.lz_Dostawa, ISNULL(au.[aut_Delivery],ISNULL(sp.Nazwa,'Brak'))) as [DeliveryMethod], "
              + System.Environment.NewLine + "ISNULL(sp.Nazwa,'Brak') as [ERPDeliveryMethod], "
              + System.Environment.NewLine + "f.NazwaSkrocona as  [Customer], "
              + System.Environment.NewLine + "f.Id as  [CustomerId], "
              + System.Environment.NewLine + "ISNULL(zam.lz_Paczkomat,'') as  [DeliveryPoint],"
              + System.Environment.NewLine + "ISNULL(d.[MiejsceDostawyId], "
              + System.Environment.NewLine + "ISNULL(d.MiejsceDostawyZewnetrzneId,0)) as [DeliveryAddressId],"
              + System.Environment.NewLine + "case when zam.[lz_Telefon] is not null and  zam.[lz_Telefon] !=  ISNULL(tel.Wartosc, '') then ISNULL(tel.Wartosc, '') "
              + System.Environment.NewLine + "else ISNULL(zam.[lz_Telefon], ISNULL(au.aut_Phone,   ISNULL(tel.Wartosc, ''))) end as [Phone],"
              + System.Environment.NewLine + "ISNULL(zam.[lz_eMail],   ISNULL(au.[aut_Email], ISNULL(mail.Wartosc, '')))  as [Email], "
              + System.Environment.NewLine + "ISNULL(d.[Dokument_FlagaWlasna_Id],0) as [FlagId], "
              + System.Environment.NewLine + "f.NIP as [TaxID], "
              + System.Environment.NewLine + "d.[KwotaDoZaplaty] as [Amount], "
              + System.Environment.NewLine + "wal.Symbol as [Currency], "
              + System.Environment.NewLine + "d.[Tytul] as Title, "
              + System.Environment.NewLine + "zam.lz_COD as IsCOD, "
            + System.Environment.NewLine + "fp.Nazwa as [PaymentName], "
              + System.Environment.NewLine + "fp.Id as [PaymentId], "
              + System.Environment.NewLine + "d.Uwagi as DescriptionDocument, "
              + System.Environment.NewLine + " IsNULL(zam.lz_Sklep, 0) as Setting  "
              + System.Environment.NewLine + "from [{0}].[ModelDanychContainer].[Dokumenty] d "
              + System.Environment.NewLine + "LEFT JOIN [{0}].[ModelDanychContainer].[SposobyDostaw] sp on (sp.Id= d.SposobDostawyId) "
              + System.Environment.NewLine + "LEFT JOIN [{0}].[ModelDanychContainer].[Podmioty] f on (d.PodmiotId= f.Id) "
              + System.Environment.NewLine + "Left JOIN [{0}].[ModelDanychContainer].Waluty wal on (wal.Id = d.Dokument_Waluta_Id)"
              + System.Environment.NewLine + "Left JOIN [{0}].[ModelDanychContainer].[FormyPlatnosci]  fp on(d.FormaPlatnosciId= fp.[Id]) "
              + System.Environment.NewLine + "LEFT JOIN [{0}].[ModelDanychContainer].[Kontakty] mail on (mail.Podmiot_Id= f.Id and mail.Rodzaj_Id=3 and mail.Podstawowy='1') "
              + System.Environment.NewLine + "LEFT JOIN [{0}].[ModelDanychContainer].[Kontakty] tel on (tel.Podmiot_Id= f.Id and tel.Rodzaj_Id=1 and tel.Podstawowy='1') "
              + System.Environment.NewLine + "LEFT JOIN [ralrotro].[dbo].[zamowienia] zam on (zam.lz_Zamowienie=d.Id) "
              + System.Environment.NewLine + "LEFT JOIN [ralrotro].[dbo].[waybills] way on (way.[DocumentId]=d.Id ) "
              + System.Environment.NewLine + "LEFT JOIN [ralrotro].[dbo].[allegro_aukcje_trans] au on (au.[aut_IdProgramu]=d.Id) "
              + System.Environment.NewLine + "Where way.Id is null and d.Symbol= 'ZK' and d.StatusDokumentuId not in (8,7) and DATEDIFF ( day , d.[DataWprowadzenia], GETDATE()) < @p0";
        }

        public string Pakowanie()
        {
            // Source is 1 when a zamowienia row exists. The odbiorca and allegro_aukcje_trans
            // joins add no columns, but a multiple match repeats the document. Email and phone
            // prefer the order values and fall back to the primary contacts, then ''.
            return "Select d.Id as Id, Cast(0 as bit) as Pack,d.NumerWewnetrzny_PelnaSygnatura as Number,d.NumerZewnetrzny as ExternalNumber, d.[DataWprowadzenia] as [Date], "
                + System.Environment.NewLine + "ISNULL(zam.lz_eMail, ISNULL(mail.Wartosc, ''))  as [Email],"
                + System.Environment.NewLine + "ISNULL(zam.lz_Telefon, ISNULL(tel.Wartosc, '')) as [Phone],"
                + System.Environment.NewLine + "ISNULL(zam.lz_Paczkomat,'') as  [DeliveryPoint],"
                + System.Environment.NewLine + "ISNULL(d.[MiejsceDostawyId], ISNULL(d.MiejsceDostawyZewnetrzneId,0)) as [DeliveryAddressId],"
                + System.Environment.NewLine + "ISNULL(zam.lz_Dostawa, ISNULL(sp.Nazwa,'Brak')) as [DeliveryMethod],"
                + System.Environment.NewLine + "ISNULL(d.[Dokument_FlagaWlasna_Id],0) as [Flag],"
                + System.Environment.NewLine + "case when zam.lz_Zamowienie is not null then 1 else 0 end  as [Source],"
                + System.Environment.NewLine + "f.NIP as [TaxID], d.[KwotaDoZaplaty] as [Amount], wal.Symbol as [Currency], "
                + System.Environment.NewLine + "fp.Nazwa as [PaymentName],"
                + System.Environment.NewLine + " IsNULL(zam.lz_Sklep, 0) as Setting,"
                + System.Environment.NewLine + " f.NazwaSkrocona as  Customer "
                + System.Environment.NewLine + "from [ModelDanychContainer].[Dokumenty] d "
                + System.Environment.NewLine + "LEFT JOIN [ModelDanychContainer].[SposobyDostaw] sp on (sp.Id= d.SposobDostawyId) "
                + System.Environment.NewLine + "LEFT JOIN [ModelDanychContainer].[Podmioty] f on (d.PodmiotId= f.Id)  "
                + System.Environment.NewLine + "LEFT JOIN [ModelDanychContainer].[Kontakty] mail on (mail.Podmiot_Id= f.Id and mail.Rodzaj_Id=3 and mail.Podstawowy='1') "
                + System.Environment.NewLine + "LEFT JOIN [ModelDanychContainer].[Kontakty] tel on (tel.Podmiot_Id= f.Id and tel.Rodzaj_Id=1 and tel.Podstawowy='1') "
                + System.Environment.NewLine + "LEFT JOIN [ModelDanychContainer].[Podmioty] odbiorca on (d.[OdbiorcaId]= odbiorca.Id) "
                + System.Environment.NewLine + "Left JOIN [ModelDanychContainer].[FormyPlatnosci]  fp on(d.FormaPlatnosciId= fp.[Id]) "
                + System.Environment.NewLine + "Left JOIN [ModelDanychContainer].[Waluty] wal on (wal.Id = d.Dokument_Waluta_Id) "
                + System.Environment.NewLine + "LEFT JOIN [ralrotro].dbo.[zamowienia] zam on (zam.lz_Zamowienie=d.Id) "
                + System.Environment.NewLine + "LEFT JOIN [ralrotro].[dbo].[allegro_aukcje_trans] au on (au.[aut_IdProgramu]=d.Id) "
                + System.Environment.NewLine + "Where  d.Symbol= 'ZK'  and d.StatusDokumentuId not in (8,7) and ISNULL(zam.lz_Spakowano,0)=0 "
                + System.Environment.NewLine + "and DATEDIFF ( day , d.[DataWprowadzenia], GETDATE()) < @p2 "
                + System.Environment.NewLine + "and (@p0=0 or ISNULL(d.[Dokument_FlagaWlasna_Id],0) <> @p0) and (@p1=0 or ISNULL(d.[Dokument_FlagaWlasna_Id],0) = @p1)";
        }
        /// <summary>
        /// Finds documents to export for shop {0}. Their source ZK must link to an
        /// allegro_aukcje_trans row of an auction in that shop, and they must have no
        /// eksport_faktur row for the shop. DocType and dok_TypEksport come from the symbol: FS
        /// gives 2 and 20, PI gives 21 and 212, and anything else 16 and 160. FromID is the first
        /// ZK the document realises, or 0.
        /// </summary>
        public string documents_allegro()
        {
            // {3} is the whole predicate after d.Symbol, for example "in ('FS','PI')", and {1} is
            // the day window. Because eksz_Id must be null, Export is always '1' and ExportDate is
            // always 1970-01-01. A FromID of 0 finds no transaction, so the inner join drops that
            // document. Country and DeliveryCountry both come from the customer's main address.
            return "Select  ISNULL(eksz_Eksport, '1') as [Export], "
               + System.Environment.NewLine + "ISNULL(eksz_Data, '1970-01-01') as [ExportDate],  "
               + System.Environment.NewLine + "[Id] as Id,      "
                 + System.Environment.NewLine + "DocType, "
                + System.Environment.NewLine + "dok_TypEksport as [dok_TypEksport], "
               + System.Environment.NewLine + "[Number], "
               + System.Environment.NewLine + "[Amount],"
               + System.Environment.NewLine + "[FromID],"
               + System.Environment.NewLine + "[Date],"
               + System.Environment.NewLine + "[aut_TransakcjaGuid] as [Auction], "
               + System.Environment.NewLine + "[Customer], "
               + System.Environment.NewLine + "[TaxNumber], "
               + System.Environment.NewLine + "[DeliveryCountry], "
               + System.Environment.NewLine + "[Country], "
               + System.Environment.NewLine + "[PaymentId], "
               + System.Environment.NewLine + "[PaymentName],"
               + System.Environment.NewLine + "[Currency],"
               + System.Environment.NewLine + "TypeName,"
               + System.Environment.NewLine + "FlagId,"
               + System.Environment.NewLine + "Warehouse,"
               + System.Environment.NewLine + "Email"
               + System.Environment.NewLine + "from ("
                 + System.Environment.NewLine + "   Select d.Id as  Id, case when d.Symbol = 'FS' then 2  when d.Symbol = 'PI' then 21 else 16 end DocType, "
                   + System.Environment.NewLine + "   case when d.Symbol = 'FS' then 20  when d.Symbol = 'PI' then 212 else 160 end as dok_TypEksport, "
                   + System.Environment.NewLine + "   d.NumerWewnetrzny_PelnaSygnatura [Number], "
                   + System.Environment.NewLine + "   ISNULL((select TOP 1 [Extent1].DokumentyRealizowane_Id from "
                   + "       [ModelDanychContainer].[DokumentDokument]  AS [Extent1] "
                   + "       INNER JOIN[ModelDanychContainer].[Dokumenty] AS[Extent2] "
                   + "ON [Extent1].[DokumentyRealizowane_Id] = [Extent2].[Id] and[Extent2].Symbol = 'ZK' "
                   + System.Environment.NewLine + "       Where [Extent1].DokumentyRealizujace_Id = d.Id), 0) as [FromID], "
                   + System.Environment.NewLine + "   d.[DataWprowadzenia] as [Date],  "
                   + System.Environment.NewLine + "   d.[KwotaDoZaplaty] as [Amount],  "
                   + System.Environment.NewLine + "   f.NazwaSkrocona as  [Customer], "
                   + System.Environment.NewLine + "   f.NIPSformatowany as  [TaxNumber], "
                   + System.Environment.NewLine + "   ISNULL(fp.Id,0) as  [PaymentId], "
                   + System.Environment.NewLine + "   fp.Nazwa as [PaymentName], "
                   + System.Environment.NewLine + "   w.Symbol as [Currency], "
                   + System.Environment.NewLine + "   case when d.Symbol ='PI' then 'Paragon imienny' when d.Symbol = 'FS' then 'Faktura' else 'Zamowienie' end as TypeName,"
                   + System.Environment.NewLine + "   d.MagazynId as Warehouse, "
                   + System.Environment.NewLine + "   ISNULL(mail.Wartosc, '') as Email, "
                   + System.Environment.NewLine + "   pan.KodPanstwaUE  as Country, "
                   + System.Environment.NewLine + "   pan.KodPanstwaUE  as DeliveryCountry,"
                   + System.Environment.NewLine + "   ISNULL(sp.Nazwa, '') as SposobDostawy, "
                   + System.Environment.NewLine + "   ISNULL(d.[Dokument_FlagaWlasna_Id],0) as FlagId"
                   + System.Environment.NewLine + "   from [ModelDanychContainer].[Dokumenty] d  "
                   + System.Environment.NewLine + "   LEFT JOIN [ModelDanychContainer].[SposobyDostaw] sp on (sp.Id= d.SposobDostawyId)  "
                   + System.Environment.NewLine + "   LEFT JOIN [ModelDanychContainer].[Podmioty] f on (d.PodmiotId= f.Id)  "
                   + System.Environment.NewLine + "   LEFT JOIN [ModelDanychContainer].[Podmioty] odbiorca on (d.[OdbiorcaId]= odbiorca.Id)  "
                   + System.Environment.NewLine + "   LEFT JOIN [ModelDanychContainer].[Kontakty] mail on (mail.Podmiot_Id= f.Id and mail.Rodzaj_Id=3 and mail.Podstawowy='1')  "
                   + System.Environment.NewLine + "   Left JOIN [ModelDanychContainer].[FormyPlatnosci]  fp on(d.FormaPlatnosciId= fp.[Id])  "
                   + System.Environment.NewLine + "   Left JOIN [ModelDanychContainer].[Waluty] w on(d.Dokument_Waluta_Id = w.Id)  "
                   + System.Environment.NewLine + "   Left JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] ap on (ap.Podmiot_Id = f.id and ap.PodmiotAdresuPodstawowego_Id=f.Id)  "
                   + System.Environment.NewLine + "   Left JOIN [ModelDanychContainer].[AdresySzczegoly] adres on(ap.Id= adres.Adres_Id)  "
                   + System.Environment.NewLine + "   Left JOIN [ModelDanychContainer].[Adresy] adres1 on(adres1.Id= adres.Adres_Id)  "
                   + System.Environment.NewLine + "   Left JOIN [ModelDanychContainer].[Panstwa] pan on (pan.Id = adres1.Panstwo_Id)"
                   + System.Environment.NewLine + "   where d.Symbol {3} and DATEDIFF ( day , d.[DataWprowadzenia], GETDATE()) < {1} "
                   + System.Environment.NewLine + ") A   "
                   + System.Environment.NewLine + "Left JOIN ralrotro.dbo.eksport_faktur on (A.Id=eksz_Id and eksz_Sklep={0})  "
                   + System.Environment.NewLine + "INNER JOIN ralrotro.[dbo].[allegro_aukcje_trans] on ([aut_IdProgramu] = A.FromID) "
                   + System.Environment.NewLine + "INNER JOIN ralrotro.[dbo].[allegro_aukcje] on (aut_Aukcja=[au_Id] and [au_Sklep] ={0}) Where eksz_Id is null ";
        }
        /// <summary>
        /// Main export feed for shop {0}: FS, FD, ZK, PI, KFS and KFD documents entered fewer than
        /// {1} days ago, with amounts, buyer details, payment terms, the e-invoice number and the
        /// latest audit event time. Documents whose NumerZewnetrzny is in documents_processing for
        /// the shop are excluded. Already exported documents are not filtered out; Eksport and Data
        /// only report their eksport_faktur state. adrh_NazwaPelna uses the company name when a
        /// formatted NIP exists, otherwise the short name.
        /// </summary>
        public string faktury_zamowienia()
        {
            // dok_Typ maps FS and FD to 2, KFS and KFD to 6, PI to 21 and anything else to 16.
            // dok_DoDokId is the linked ZK: a correction finds its corrected document by number
            // and takes the ZK that document realises, while other types take their own ZK, or 0
            // when there is none. ShopOrderId reads lz_IdSklepu for the order itself when dok_Typ
            // is 16, otherwise for dok_DoDokId. Only the first branch defaults to 0.
            return "Select  ISNULL(eksz_Eksport, '1') as Eksport, "
                + System.Environment.NewLine + "        ISNULL(eksz_Data, '1970-01-01') as Data,  "
           + System.Environment.NewLine + " [dok_NumberId] as InvoiceId, "
           + System.Environment.NewLine + "case when dok_Typ = 16 then IsNull((Select TOP 1 zam.lz_IdSklepu from ralrotro.dbo.[zamowienia] zam Where zam.lz_Zamowienie=A.dok_Id and zam.lz_Sklep={0}), 0)  "
           + System.Environment.NewLine + "else (Select TOP 1 zam2.lz_IdSklepu from ralrotro.dbo.[zamowienia] zam2 Where zam2.lz_Zamowienie=A.dok_DoDokId and zam2.lz_Sklep={0}) end as ShopOrderId, "
           + System.Environment.NewLine + "ISNULL(eksz_SK, '') as SK, "
           + System.Environment.NewLine + "            * from (" 
           + System.Environment.NewLine + "Select d.Id as  dok_Id, "
           + System.Environment.NewLine + "case when d.Symbol = 'FS' then 2  when  d.Symbol = 'FD' then 2 when d.Symbol = 'KFS' or d.Symbol = 'KFD'  then 6 when d.Symbol = 'PI' then 21 else 16 end dok_Typ, "
           + System.Environment.NewLine + "case when d.Symbol = 'FS' then 20 when  d.Symbol = 'FD' then 21 when d.Symbol = 'KFS' or d.Symbol = 'KFD'  then 60 when d.Symbol = 'PI' then 212 else 160 end as dok_TypEksport, "
           + System.Environment.NewLine + "d.NumerWewnetrzny_PelnaSygnatura dok_NrPelny, "
           + System.Environment.NewLine + "ISNULL(case when d.Symbol = 'KFS' or d.Symbol = 'KFD'  then "
           + System.Environment.NewLine + "      ("
           + System.Environment.NewLine + "          select TOP 1 [Extent1].DokumentyRealizowane_Id from [ModelDanychContainer].[DokumentDokument]  AS [Extent1] "
           + System.Environment.NewLine + "          INNER JOIN[ModelDanychContainer].[Dokumenty] AS [Extent2] ON [Extent1].[DokumentyRealizowane_Id] = [Extent2].[Id] and [Extent2].Symbol = 'ZK' "
           + System.Environment.NewLine + "          Where [Extent1].DokumentyRealizujace_Id in "
           + System.Environment.NewLine + "              (                  Select TOP 1  dd.Id from [ModelDanychContainer].[DaneKorygowanychDokumentow] dk "
           + System.Environment.NewLine + "                  Inner JOIN [ModelDanychContainer].[Dokumenty] dd on (dk.NumerKorygowanego=dd.NumerWewnetrzny_PelnaSygnatura) "
           + System.Environment.NewLine + "                  Where dk.Id=d.Id"
           + System.Environment.NewLine + "               )"
           + System.Environment.NewLine + "      ) "
           + System.Environment.NewLine + "      else       ( "
           + System.Environment.NewLine + "          select TOP 1 [Extent1].DokumentyRealizowane_Id from [ModelDanychContainer].[DokumentDokument]  AS [Extent1] "
           + System.Environment.NewLine + "          INNER JOIN[ModelDanychContainer].[Dokumenty] AS[Extent2] ON [Extent1].[DokumentyRealizowane_Id] = [Extent2].[Id] and[Extent2].Symbol = 'ZK' "
           + System.Environment.NewLine + "          Where [Extent1].DokumentyRealizujace_Id = d.Id       ) "
           + System.Environment.NewLine + "      end , 0)  as dok_DoDokId, "
           + System.Environment.NewLine + "d.[DataWprowadzenia] as dok_DataWyst, "
           + System.Environment.NewLine + "d.[PodmiotId] as dok_PlatnikId,  "
           + System.Environment.NewLine + "0 as dok_PlatnikAdreshId,  "
           + System.Environment.NewLine + "ISNULL(d.[OdbiorcaId], 0) as dok_OdbiorcaId, ISNULL(d.[MiejsceDostawyId], ISNULL(d.MiejsceDostawyZewnetrzneId,0)) as dok_OdbiorcaAdreshId, "
           + System.Environment.NewLine + "d.DataWprowadzenia as dok_PlatTermin, "
           + System.Environment.NewLine + "d.Wartosc_NettoPoRabacie as dok_WartNetto,  "
           + System.Environment.NewLine + "d.Wartosc_VatPoRabacie as dok_WartVat,  "
           + System.Environment.NewLine + "d.[KwotaDoZaplaty] as dok_WartBrutto,  "
           + System.Environment.NewLine + "'' as kh_Pole8, "
           + System.Environment.NewLine + "d.Uwagi as Uwagi, "
           + System.Environment.NewLine + "cast(f.id as nvarchar(100)) as  kh_Symbol,  "
           + System.Environment.NewLine + "case  when ISNULL(f.NIPSformatowany, '') <> '' then firmy.Nazwa "
           + System.Environment.NewLine + "when ISNULL(f.NIPSformatowany, '') = '' then f.NazwaSkrocona end as  adrh_NazwaPelna, "
           + System.Environment.NewLine + "ISNULL(adres.Ulica, '') + ' ' + ISNULL(adres.NrDomu,'') + ' ' +  Isnull( adres.NrLokalu, '') as adrh_Ulica, "
           + System.Environment.NewLine + "ISNULL( adres.KodPocztowy, '') as adrh_Kod, "
           + System.Environment.NewLine + "ISNULL(adres.Miejscowosc, '') as adrh_Miejscowosc, "
           + System.Environment.NewLine + "f.NIPSformatowany as  adrh_NIP,  "
           + System.Environment.NewLine + "ISNULL(fp.Id,0) as  PaymentId, "
           + System.Environment.NewLine + "fp.TerminPlatnosci as  fp_Termin, "
           + System.Environment.NewLine + "fp.Nazwa as fp_Nazwa, "
           + System.Environment.NewLine + " (Select Max(zsr.Data)  "
           + System.Environment.NewLine + "   from ModelDanychContainer.ObiektyWSladzieRewizyjnym  owsr "
           + System.Environment.NewLine + "   Inner JOIN ModelDanychContainer.ZdarzeniaSladuRewizyjnego zsr on (owsr.Id = zsr.ObiektId) "
           + System.Environment.NewLine + "   Where owsr.DokumentId=d.Id) as [LastUpdate], "
           + System.Environment.NewLine + "  w.Symbol dok_Waluta, "
           + System.Environment.NewLine + " cast( 1 as decimal(15,2)) as  dok_CenyKurs, "
           + System.Environment.NewLine + "case when d.Symbol ='PI' then 'Paragon imienny' when d.Symbol='FD' then 'Faktura detaliczna' when d.Symbol = 'FS' then 'Faktura' when d.Symbol = 'KFS' or d.Symbol = 'KFD'  then 'Korekta faktury VAT' else 'Zamowienie' end as TypTekst, "
           + System.Environment.NewLine + "d.MagazynId as dok_MagId, "
           + System.Environment.NewLine + "ISNULL(mail.Wartosc, '') as kh_EMail, "
           + System.Environment.NewLine + "ISNULL(tel.Wartosc, '') as Telefon, "
           + System.Environment.NewLine + "ISNULL(sp.Nazwa, '') as SposobDostawy, "
           + System.Environment.NewLine + "ISNULL( odbiorca.NazwaSkrocona, '' ) as DostawaNazwa, "
           + System.Environment.NewLine + "ISNULL(d.[Dokument_FlagaWlasna_Id],0) as FlagaId, "
           + System.Environment.NewLine + "d.NumerZewnetrzny, "
           + System.Environment.NewLine + "CAST(ISNULL(d.FormaFaktury, 0) as int) as dok_FormaDokumentowania, "
           + System.Environment.NewLine + "ISNULL(de_ksef.NumerKSeF, '') as NumerKSeF, "
           + System.Environment.NewLine + "cast (case when d.Symbol = 'ZK' and d.StatusDokumentuId=8 then 1 else 0 end as bit) as Zrealizowano "
           + System.Environment.NewLine + " from [ModelDanychContainer].[Dokumenty] d "
           + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[SposobyDostaw] sp on (sp.Id= d.SposobDostawyId) "
           + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[Podmioty] f on (d.PodmiotId= f.Id) "
           + " LEFT JOIN [ModelDanychContainer].[Podmioty] odbiorca on (d.[OdbiorcaId]= odbiorca.Id) "
           + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[Kontakty] mail on (mail.Podmiot_Id= f.Id and mail.Rodzaj_Id=3 and mail.Podstawowy='1') "
           + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[Kontakty] tel on (tel.Podmiot_Id= f.Id and tel.Rodzaj_Id=1 and tel.Podstawowy='1') "
           + System.Environment.NewLine + " Left JOIN [ModelDanychContainer].[FormyPlatnosci]  fp on(d.FormaPlatnosciId= fp.[Id]) "
           + System.Environment.NewLine + " Left JOIN [ModelDanychContainer].[Waluty] w on(d.Dokument_Waluta_Id = w.Id) "
           + System.Environment.NewLine + " Left JOIN [ModelDanychContainer].[Adresy_AdresPodmiotu] ap on (ap.Podmiot_Id = f.id and ap.PodmiotAdresuPodstawowego_Id=f.Id) "
           + System.Environment.NewLine + " Left JOIN [ModelDanychContainer].[AdresySzczegoly] adres on(ap.Id= adres.Adres_Id) "
           + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[Firmy] firmy on (firmy.Firma_Podmiot_Id = f.Id) "
           + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[DokumentyElektroniczne] de_ksef on (de_ksef.DokumentPowiazanyId = d.Id) "
           + System.Environment.NewLine + " where d.Symbol in ('FS','ZK', 'PI', 'KFS', 'KFD', 'FD')  and DATEDIFF ( day , d.[DataWprowadzenia], GETDATE()) < {1} ) A   "
           + System.Environment.NewLine + " Left JOIN ralrotro.dbo.eksport_faktur on (dok_Id=eksz_Id and eksz_Sklep={0}) "
           + System.Environment.NewLine + " Left JOIN ralrotro.dbo.[documents] d on (dok_Id =d.[dok_SubiektId] and d.doc_SklepId={0}) "
           + System.Environment.NewLine + " Left JOIN ralrotro.dbo.documents_processing blk on (blk.proc_SklepId={0} and A.NumerZewnetrzny=blk.proc_Number) "
           + System.Environment.NewLine + " Where blk.proc_Id is null ";
        }

        /// <summary>
        /// Single-document form for document {0} against the dbo tables (dok__Dokument,
        /// kh__Kontrahent, adr_Historia) instead of the ModelDanychContainer schema.
        /// </summary>
        public string faktury_zamowieniaId()
        {
            // TypTekst only distinguishes type 2 from all others. Zrealizowano is 1 only for type
            // 16 in status 8.
            return "Select dok_Id, dok_Typ, dok_NrPelny, dok_DoDokId, dok_DataWyst, dok_PlatnikId, dok_PlatnikAdreshId, "
                  + "dok_OdbiorcaId, dok_OdbiorcaAdreshId, dok_PlatTermin,  dok_WartNetto, dok_WartVat, dok_WartBrutto, "
                  + "kh_Pole8, kh_Symbol,  adrh_NazwaPelna, adrh_Adres as adrh_Ulica, adrh_Kod, adrh_Miejscowosc, adrh_NIP, "
                  + "fp_Termin, fp_Nazwa, dok_Waluta, dok_CenyKurs, case when dok_typ = 2 then 'Faktura' else 'Zamowienie' end "
                  + "as TypTekst, dok_MagId, kh_EMail, cast(case when dok_Typ=16 and dok_Status=8 then 1 else 0 end as bit) "
                  + "as Zrealizowano from dok__Dokument "
                  + " LEFT JOIN kh__Kontrahent on (dok_PlatnikId=kh_Id) "
                  + "Left JOIN sl_FormaPlatnosci on (dok_PlatId=fp_Id) "
                  + "Left JOIN dbo.adr_Historia on (dok_PlatnikAdreshId=adrh_Id) "
                  + "where dok_Id={0}";
        }
        /// <summary>
        /// Position lines of document {1}, excluding material sub-positions (MaterialPozycji_Id
        /// null), in LP order. {2} is a location expression, with null turned into ''. The VAT rate
        /// is multiplied by 100, so a stored 0.23 becomes 23.
        /// </summary>
        public string faktury_zamowienia_linie()
        {
            // Masa is a weight per unit. A position with materials divides the summed mass of its
            // material sub-positions by its quantity; others divide their own mass by their
            // quantity. For example, materials of 2 and 3 on a quantity of 5 give 1. ob_Opis is
            // filled only for Rodzaj_Id 1, 2, 4 or 7. Several primary barcodes of the unit repeat
            // the line.
            return " Select poz.Dokument_Id as dok_Id, "
                + System.Environment.NewLine + "       a.Symbol as tw_Symbol,  "
                + System.Environment.NewLine + "       ISNULL(m.Sygnatura_PelnaSygnatura,'') as Model, "
                + System.Environment.NewLine + "       ISNULL({2}, '') as Lokalizacja, "
                + System.Environment.NewLine + "       poz.Ilosc as ob_Ilosc,  "
                + System.Environment.NewLine + "       ISNULL(poz.CenaEwidencyjna, 0) as ob_CenaMag,  "
                + System.Environment.NewLine + "       poz.Cena_NettoPoRabacie ob_CenaNetto,  "
                + System.Environment.NewLine + "       poz.Cena_BruttoPoRabacie as ob_CenaBrutto,  "
                + System.Environment.NewLine + "       poz.Wartosc_NettoPoRabacie as ob_WartNetto,  "
                + System.Environment.NewLine + "       poz.Wartosc_BruttoPoRabacie ob_WartBrutto, "
                + System.Environment.NewLine + "       (v.Stawka * 100) as ob_VatProc,   "
                + System.Environment.NewLine + "       0 as ob_Rabat, poz.Cena_NettoPoRabacie as ob_CenaWaluta, 0 as dok_CenyTyp,"
                + System.Environment.NewLine + "       a.Nazwa as tw_Nazwa,  "
                + System.Environment.NewLine + "       jm.Symbol as ob_Jm,  "
                + System.Environment.NewLine + "       '' as tw_Pole8 , "
                + System.Environment.NewLine + "       case when (Select Count(1) from [ModelDanychContainer].MaterialyPozycji mp where mp.PozycjaDokumentuId=poz.Id ) > 0 "
                + System.Environment.NewLine + " then (Select SUM(ISNULL(p2.Masa,0) ) "
                + System.Environment.NewLine + "                  from  [ModelDanychContainer].[MaterialyPozycji] matp "
                + "                  INNER JOIN [ModelDanychContainer].[PozycjeDokumentu] p2 on (p2.MaterialPozycji_Id=matp.Id) "
                + "                  Where matp.PozycjaDokumentuId = poz.Id ) /  ISNULL(poz.Ilosc, 0)"
                + System.Environment.NewLine + "            else ISNULL(poz.Masa,0) /  ISNULL(poz.Ilosc, 0) end  as Masa,"
                + System.Environment.NewLine + "       ISNULL(kk.Kod, '') as EAN, "
                + System.Environment.NewLine + "       case when a.Rodzaj_Id in (1,2,4,7) then poz.Opis else '' end as ob_Opis "
                + System.Environment.NewLine + " from [ModelDanychContainer].[PozycjeDokumentu] poz "
                + System.Environment.NewLine + " INNER JOIN [ModelDanychContainer].Asortymenty a on (poz.AsortymentAktualnyId= a.Id) "
                + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p on (p.Id=a.Id) "
                + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[Modele] m on (m.Id = a.Model_Id) "
                + System.Environment.NewLine + " Inner JOIN [ModelDanychContainer].StawkiVat v on(v.Id = poz.StawkaVatId) "
                + System.Environment.NewLine + "  INNER JOIN [ModelDanychContainer].JednostkiMiarAsortymentow j on(j.Id = poz.JednostkaMiaryAsId) "
                + System.Environment.NewLine + " INNER JOIN [ModelDanychContainer].JednostkiMiar jm on (jm.Id = j.JednostkaMiary_Id) "
                + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[KodyKreskowe] kk on (kk.[JednostkaMiaryAsortymentuZKodemPodstawowym_Id] = j.Id) "
                + System.Environment.NewLine + " Where poz.Dokument_Id = {1} and poz.MaterialPozycji_Id is null Order by poz.LP ";
        }

        /// <summary>
        /// Lighter line query for document {0}, with no ORDER BY.
        /// </summary>
        public string faktury_zamowienia_linieId()
        {
            // Unlike faktury_zamowienia_linie, the VAT rate stays as stored rather than multiplied
            // by 100, the mass is the position's raw mass, and descriptions are kept only for
            // Rodzaj_Id 2, 4 and 7.
            return " Select p.Dokument_Id as dok_Id, "
               + System.Environment.NewLine + "       a.Symbol as tw_Symbol,   "
               + System.Environment.NewLine + "       p.Ilosc as ob_Ilosc,  "
               + System.Environment.NewLine + "       ISNULL(p.CenaEwidencyjna, 0) as ob_CenaMag,  "
               + System.Environment.NewLine + "       p.Cena_NettoPoRabacie ob_CenaNetto,  "
               + System.Environment.NewLine + "       p.Cena_BruttoPoRabacie as ob_CenaBrutto,  "
               + System.Environment.NewLine + "       p.Wartosc_NettoPoRabacie as ob_WartNetto,  "
               + System.Environment.NewLine + "       v.Stawka as ob_VatProc,  "
               + System.Environment.NewLine + "       0 as ob_Rabat, "
               + System.Environment.NewLine + "       a.Nazwa as tw_Nazwa,  "
               + System.Environment.NewLine + "       jm.Symbol as ob_Jm,  "
               + System.Environment.NewLine + "       '' as tw_Pole8,"
               + System.Environment.NewLine + "       ISNULL(p.Masa,0) as Masa, "
               + System.Environment.NewLine + "       case when a.Rodzaj_Id in (2,4,7) then p.Opis else '' end as ob_Opis "
               + System.Environment.NewLine + " from [ModelDanychContainer].[PozycjeDokumentu] p "
               + System.Environment.NewLine + " INNER JOIN [ModelDanychContainer].Asortymenty a on(p.AsortymentAktualnyId= a.Id) "
               + System.Environment.NewLine + " Inner JOIN [ModelDanychContainer].StawkiVat v on(v.Id = p.StawkaVatId) "
               + System.Environment.NewLine + "  INNER JOIN [ModelDanychContainer].JednostkiMiarAsortymentow j on(j.Id = p.JednostkaMiaryAsId) "
               + System.Environment.NewLine + " INNER JOIN [ModelDanychContainer].JednostkiMiar jm on(jm.Id = j.JednostkaMiary_Id) "
               + System.Environment.NewLine + " Where p.Dokument_Id = {0} and p.MaterialPozycji_Id is null";
        }
        /// <summary>
        /// Reads receivables with nzf_Typ 39 from the finance view, keeping only those dated after
        /// the pd_Blokada value. A null blocking date becomes 2000-01-01.
        /// </summary>
        public string platnosci()
        {
            // With no pd_Blokada row at all, the subquery yields null, the comparison is never
            // true and nothing is returned. TOP 1 without ORDER BY picks an arbitrary row when
            // several exist.
            return "Select nzf_Id as Id ,nzf_Data as Data, nzf_TerminPlatnosci as Termin, nzf_WartoscPierwotna as [Wartość], nzf_IdWaluty as Waluta, " +
                " nzf_NumerPelny as [Numer Pełny], nzf_IdDokumentAuto as [Dokument], Naleznosc as [Należność] "
                + "from dbo.vwFinanseRozDokumentyWszystkie   Where nzf_Typ=39 and (Select TOP 1 ISNULL(bl_BlokadaSubiekt, '2000-01-01') from pd_Blokada) < nzf_Data";
        }

        /// <summary>
        /// Stock export. Every product passing flag {3} = 1 and the extra predicates {4} and {6} is
        /// crossed with every warehouse through the comma join. Stock is then joined per pair, and
        /// only warehouses listed in {0} are kept. A pair without a stock row still appears, with
        /// Stan 0.
        /// </summary>
        public string stany_magazynowe()
        {
            // Stan is free stock: available minus quantity and delivery reservations, with nulls
            // treated as 0 and the result floored at 0. For example, 10 available with 4 and 3
            // reserved gives 3, and 2 available with 5 reserved gives 0. Other slots: {1} shop,
            // {2} symbol expression, {7} distributor, {8} purchase price, {10} HasAvgPrice, {9}
            // extra joins. COLLATE DATABASE_DEFAULT lets the ralrotro symbol compare with {2}
            // across databases.
            return @"Select B.*, 
            case when(IsNull(sm.[IloscDostepna], 0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo], 0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0)) > 0 
                 then(IsNull(sm.[IloscDostepna], 0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo], 0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0)) 
            else 0 end as Stan 
            from ( 
            Select 
                 Cast(1 as bit) as Eksport,
                 A.Id as Id, 
                 A.Symbol as Symbol, 
                 A.Nazwa as Nazwa, 
                 A.HasAvgPrice as HasAvgPrice,
                 m.Id as [Magazyn], 
                 m.Nazwa as [NazwaMagazynu], 
                 m.Symbol as [SymbolMagazynu], 
                 Cast(m.[MagazynGlowny] as bit) as [MagazynGlowny], 
                 Cena, 
                 [CenaZakupu], 
                 SklepId, 
                 AtrybutId 
            from (select a.Id, 
                   {2} as Symbol, 
                   a.Nazwa as Nazwa, 
                   Cast(0 as decimal(15,4)) as Cena,  
                   {8} as [CenaZakupu], {10} as HasAvgPrice, 
                   ISNULL(psk_IdSklepu, 0) as SklepId, 
                   ISNULL(psk_Atrybut, 0) as AtrybutId 
                   from [ModelDanychContainer].[Asortymenty]  a 
            LEFT JOIN [ModelDanychContainer].Asortymenty_PolaWlasneAsortyment p on(p.Id = a.Id) 
            Left JOIN ralrotro.dbo.produkty_sklep on(psk_Produkt = a.Id and psk_Sklep = {1} and psk_SymbolSklepu = {2} COLLATE DATABASE_DEFAULT and psk_Dystrybutor={7}) 
            {9} 
            where  {3} = 1  {4} {6}) 
            A,  [ModelDanychContainer].[Magazyny] m) B 
            Left JOIN [ModelDanychContainer].[StanyMagazynowe] sm on (sm.[Asortyment_Id]= B.Id and sm.Magazyn_Id = B.Magazyn) 
            Where B.Magazyn in ({0})";
        }

        /// <summary>
        /// Delta form of the stock feed. It keeps only product-warehouse pairs in {0} whose free
        /// stock differs from the upd_Stan recorded for shop {1}, or that have no update_warehouse
        /// row. For example, stored 5 against 3 now is returned, and equal values are skipped.
        /// </summary>
        public string stany_magazynowe_roznica()
        {
            // The change test uses the raw difference, not the floored Stan, so a raw −2 against a
            // stored 0 counts as a change. Filtering on sm.Magazyn_Id drops pairs without a stock
            // row, unlike stany_magazynowe. produkty_sklep is joined on product and shop only, so
            // several pairings repeat a row.
            return @"Select B.*, case when(IsNull(sm.[IloscDostepna], 0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo], 0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0)) > 0 then(IsNull(sm.[IloscDostepna], 0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo], 0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0)) else 0 end as Stan from ( Select      Cast(1 as bit) as Eksport,     A.Id as Id,      A.Symbol as Symbol,      A.Nazwa as Nazwa,       m.Id as [Magazyn],       m.Nazwa as [NazwaMagazynu],       m.Symbol as [SymbolMagazynu],       Cast(m.[MagazynGlowny] as bit) as [MagazynGlowny],       Cena,       [CenaZakupu],       SklepId,       AtrybutId        from(select a.Id,                     {2} as Symbol,                     a.Nazwa as Nazwa,                     Cast(0 as decimal(15,4)) as Cena,                      a.CenaEwidencyjna as [CenaZakupu],                    ISNULL(psk_IdSklepu, 0) as SklepId,                     ISNULL(psk_Atrybut, 0) as AtrybutId                     from[ModelDanychContainer].[Asortymenty]  a              Left JOIN ralrotro.dbo.produkty_sklep on(psk_Produkt = a.Id and psk_Sklep = {1})              where {3} = 1 {4})              A,  [ModelDanychContainer].[Magazyny] m) B             Left JOIN [ModelDanychContainer].[StanyMagazynowe] sm on(sm.[Asortyment_Id]= B.Id and sm.Magazyn_Id = B.Magazyn)             Left JOIN ralrotro.dbo.[update_warehouse] on ([upd_Sklep]={1} and [upd_SKU]=B.Symbol COLLATE DATABASE_DEFAULT and [upd_Magazyn]=B.Magazyn)             Where sm.Magazyn_Id in ({0}) and ([upd_Id] is null or [upd_Stan] <> (ISNULL(sm.[IloscDostepna], 0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo], 0) - ISNULL(sm.[IloscZarezerwowanaDostawowo],0))) ";
        }
        /// <summary>
        /// Stock check for one product {0} across every warehouse holding a stock row for it.
        /// Dostępne is floored at 0, while Stan and Rezerwacja show raw values.
        /// </summary>
        public string stany_magazynowe_spr()
        {
            // No ISNULL is applied here: a null in any quantity makes the difference null, which
            // the CASE reports as 0, and Rezerwacja turns null. The produkty_sklep join on shop
            // {1} adds no columns but repeats rows when several pairings exist.
            return @"select a.Id,  {2} as Symbol, 
            Cast(m.[MagazynGlowny] as bit) as [Magazyn główny], 
            case when (sm.[IloscDostepna]-sm.[IloscZarezerwowanaIlosciowo]-sm.[IloscZarezerwowanaDostawowo]) >=0 
                 then (sm.[IloscDostepna]-sm.[IloscZarezerwowanaIlosciowo]-sm.[IloscZarezerwowanaDostawowo]) 
                 else 0 end as [Dostępne], 
                 sm.[IloscDostepna] as Stan, 
            (sm.[IloscZarezerwowanaIlosciowo]+sm.[IloscZarezerwowanaDostawowo]) as Rezerwacja, 
            0 as [Cena zakupu],
            m.Id as [Magazyn], 
            m.Nazwa as [Nazwa magazynu] 
            from [ModelDanychContainer].[StanyMagazynowe] sm 
            Inner JOIN [ModelDanychContainer].[Asortymenty] a on (sm.[Asortyment_Id]=a.Id) 
            Inner JOIN [ModelDanychContainer].[Magazyny] m on(m.Id=sm.[Magazyn_Id])  
            Left JOIN ralrotro.dbo.produkty_sklep on (psk_Produkt=a.Id and psk_Sklep={1}) where a.Id={0}";
        }
        /// <summary>
        /// Returns an empty string, so this schema supplies no SQL for this operation.
        /// </summary>
        public string pobierz_stany_dla_baz()
        {
            return "";
        }
        /// <summary>
        /// Also returns an empty string.
        /// </summary>
        public string pobierz_stany_komplety()
        {
            return "";
        }
        /// <summary>
        /// Also returns an empty string.
        /// </summary>
        public string pobierz_stany_dla_baz_NEW()
        {
            return "";
        }
        /// <summary>
        /// Looks up the pw_Pole column for the field named {0} on object type -8. The name goes
        /// inside quotes, so the caller passes it bare.
        /// </summary>
        public string poleDodatkowe()
        {
            return "Select pwp_Pole from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-8";
        }
        /// <summary>
        /// Same text as poleDodatkowe.
        /// </summary>
        public string poleDodatkowe2()
        {
            return "Select pwp_Pole from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-8";
        }

        /// <summary>
        /// Like poleDodatkowe, but also returns pwp_Select for the same field.
        /// </summary>
        public string poleDodatkowe3()
        {
            return "Select pwp_Pole, pwp_Select from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-8";
        }

        /// <summary>
        /// Counterpart of poleDodatkowe for object type -2.
        /// </summary>
        public string poleDodatkoweFakt()
        {
            return "Select pwp_Pole from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-2";
        }
        /// <summary>
        /// Same text as poleDodatkoweFakt.
        /// </summary>
        public string poleDodatkowe2Fakt()
        {
            return "Select pwp_Pole from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-2";
        }

        /// <summary>
        /// Object type -2 form that also returns pwp_Select.
        /// </summary>
        public string poleDodatkowe3Fakt()
        {
            return "Select pwp_Pole, pwp_Select from pw_Pole Where pwp_Nazwa='{0}' and pwp_TypObiektu=-2";
        }
        /// <summary>
        /// Lists ZK documents with a non-empty waybill that have no wyslane log of type 5 for shop
        /// {8} and whose waybill date, or today when it is missing, is under {5} days old. {0}, {1}
        /// and {2} are the number, date and carrier expressions, and {7} adds predicates starting
        /// with 'and'. {6} supplies joins placed before DeliveryMaps and must provide the lz_
        /// columns used there. Eksport casts the literal {4} to bit, so '1', '0', 'true' or 'false'
        /// are accepted.
        /// </summary>
        public string listyPrzewozowe()
        {
            // OuterID shows the mapped shop SKU only when lz_Zamowienie is above 0. DeliveryMaps
            // matches on delivery_Id and on the marketplace, comparing a null lz_MarketPlace as 0.
            // datediff counts day boundaries, so a waybill dated yesterday counts as 1.
            return "Select Cast('{4}' as bit) as Eksport, "
                + System.Environment.NewLine + "dok.Id as Dokument, "
                + System.Environment.NewLine + "dok.NumerWewnetrzny_PelnaSygnatura as DokNumer, "
                + System.Environment.NewLine + "lz_NumerSklepu as DokOryginal, "
                + System.Environment.NewLine + "dok.PodmiotId as [Kontrahent], "
                + System.Environment.NewLine + "dok.AdresKontrahentaId as [Adres], "
                + System.Environment.NewLine + "ISNULL({0}, '') as List, "
                + System.Environment.NewLine + "ISNULL({1}, GetDate()) as Data, "
                + System.Environment.NewLine + "Cast(ISNULL({2}, '') as nvarchar(255)) as Spedytor, "
                + System.Environment.NewLine + "case when lz_Zamowienie > 0 then dm_ShopSKU else '' end OuterID, "
                + System.Environment.NewLine + "ISNULL(lz_MarketPlace,0) as MarketPlaceId, "
                + System.Environment.NewLine + "[lz_GUID] as GUID, "
                + System.Environment.NewLine + "'Zamówienie' as [TypDokumentu], "
                + System.Environment.NewLine + "cast (0 as int) as DoDokumentu "
                + System.Environment.NewLine + "from [ModelDanychContainer].[Dokumenty] dok "
                + System.Environment.NewLine + "Left JOIN ModelDanychContainer.SposobyDostaw s on (s.Id = dok.SposobDostawyId) "
                + System.Environment.NewLine + "{6} LEFT JOIN ralrotro.dbo.DeliveryMaps on (delivery_Id=dm_Delivery and dm_MarketPlaceId=ISNULL(lz_MarketPlace,0))  "
                + System.Environment.NewLine + "Where dok.Symbol ='ZK' "
                + System.Environment.NewLine + "{7} "
                + System.Environment.NewLine + "and  Len(ISNULL({0}, '')) > 0 "
                + System.Environment.NewLine + "AND NOT EXISTS ("
                + System.Environment.NewLine + "     SELECT 1 "
                + System.Environment.NewLine + "     FROM ralrotro.dbo.wyslane w "
                + System.Environment.NewLine + "     WHERE w.log_Dokument = dok.Id AND w.log_Typ = 5 AND w.log_Sklep = {8})\t"
                + System.Environment.NewLine + "and datediff (d, ISNULL({1}, GetDate()) , GETDATE()) < {5} ";
        }

        /// <summary>
        /// Variant for documents linked through allegro_aukcje_trans to an auction of shop {8}.
        /// DokOryginal is empty, and no wyslane check is present, so repeated runs return the same
        /// documents unless {7} filters them.
        /// </summary>
        public string listyPrzewozoweAllegro()
        {
            // Slots match listyPrzewozowe: {0} number, {1} date, {2} carrier, {4} export flag, {5}
            // day window, {6} joins placed before WHERE, {7} extra 'and' predicates.
            return "Select Cast('{4}' as bit) as Eksport, "
               + System.Environment.NewLine + "dok.Id as Dokument, "
               + System.Environment.NewLine + "dok.NumerWewnetrzny_PelnaSygnatura as DokNumer, "
               + System.Environment.NewLine + "'' as DokOryginal, "
               + System.Environment.NewLine + "dok.PodmiotId as [Kontrahent], "
               + System.Environment.NewLine + "dok.AdresKontrahentaId as [Adres], "
               + System.Environment.NewLine + "ISNULL({0}, '') as List, "
               + System.Environment.NewLine + "ISNULL({1}, GetDate()) as Data, "
               + System.Environment.NewLine + "Cast(ISNULL({2}, '') as nvarchar(255)) as Spedytor, "
               + System.Environment.NewLine + "'Zamówienie' as [TypDokumentu], "
               + System.Environment.NewLine + "cast (0 as int) as DoDokumentu "
               + System.Environment.NewLine + "from [ModelDanychContainer].[Dokumenty] dok "
               + System.Environment.NewLine + "Left JOIN ModelDanychContainer.SposobyDostaw s on (s.Id = dok.SposobDostawyId) "
               + System.Environment.NewLine + "INNER JOIN ralrotro.dbo.allegro_aukcje_trans on ( aut_IdProgramu = dok_Id ) INNER JOIN ralrotro.dbo.allegro_aukcje on ([aut_Aukcja] = [au_Id] and [au_Sklep]={8})   "
               + System.Environment.NewLine + "{6} Where dok.Symbol ='ZK' {7} and  Len(ISNULL({0}, '')) > 0 \tand datediff (d, ISNULL({1}, GetDate()) , GETDATE()) < {5} ";
        }
        /// <summary>
        /// Reads waybill data from pw_Dane for object type -8. {0}, {1} and {2} are the pw_Dane
        /// columns for number, date and carrier, and {3} adds joins.
        /// </summary>
        public string listyPrzewozoweUwagi()
        {
            // Only objects with a non-empty number, no wyslane log of type 5 and a date under 8
            // days old are returned. The log join has no shop condition, so a log written for any
            // shop hides the document.
            return "Select pwd_IdObiektu as Dokument, {0} as List, {1} as Data, {2} as Spedytor, 'Zamówienie' as [TypDokumentu], cast (0 as int) as DoDokumentu from pw_Dane  LEFT JOIN ralrotro.dbo.wyslane on (pwd_IdObiektu=log_Dokument and log_Typ=5) {3}   Where pwd_TypObiektu=-8 and LEN({0})>0 and log_Id is null\tand datediff (d, {1}, GETDATE()) < 8 ";
        }
        /// <summary>
        /// Same as listyPrzewozoweUwagi for object type -2, with TypDokumentu labelled 'Faktura'.
        /// </summary>
        public string listyPrzewozoweFakt()
        {
            // Here {1} is used without ISNULL, so a null date makes datediff null and the row is
            // excluded.
            return "Select pwd_IdObiektu as Dokument, {0} as List, {1} as Data, {2} as Spedytor, 'Faktura' as [TypDokumentu], cast (0 as int) as DoDokumentu from pw_Dane LEFT JOIN ralrotro.dbo.wyslane on (pwd_IdObiektu=log_Dokument and log_Typ=5) {3}  Where pwd_TypObiektu=-2 and LEN({0})>0 and log_Id is null and datediff (d, {1}, GETDATE()) < 8";
        }

        /// <summary>
        /// Customer export from the dbo tables: contractors with kh_Rodzaj 0 or 2, a main address
        /// (adr_TypAdresu 1) and the feature named 'EKSPORT'.
        /// </summary>
        public string kontrahenci()
        {
            // A missing price level defaults to 1 and a missing discount to 0. Several type 1
            // address rows for one contractor repeat it.
            return " select Cast(1 as bit) as Eksport, kh_Id [Id], adr_NazwaPelna [Nazwa], kh_Regon [Regon], kh_Email [Email], IsNULL(kh_Cena,1) [PoziomCenowy], kh_MaxWartKred [Kredyt], adr_NIP [NIP], adr_Telefon [Telefon], adr_Faks [Faks],kh_Imie [Imie], kh_Nazwisko [Nazwisko], ISNULL(rt_Procent,0) as Rabat, kh_OdbDet as Detalista "
                + "from kh__Kontrahent "
                + "Inner JOIN dbo.adr__Ewid on (adr_IdObiektu=kh_Id and adr_TypAdresu=1) "
                + "Inner JOIN dbo.kh_CechaKh on (ck_IdKhnt=kh_Id) "
                + "Inner JOIN dbo.sl_CechaKh on (ckh_Id=ck_IdCecha) "
                + "Left JOIN dbo.sl_rabat on (kh_IdRabat=rt_Id) "
                + "where kh_Rodzaj in (0,2) and ckh_Nazwa='EKSPORT'";
        }
        /// <summary>
        /// Returns every kh_Pracownik row with its contractor Id under Firma. There is no filter,
        /// so employees of contractors that are not exported are included too.
        /// </summary>
        public string kontrahenci_pracownicy()
        {
            return " Select pk_Id [Id], pk_IdKh [Firma], pk_Imie [Imie], pk_Nazwisko [Nazwisko], pk_Email [Email] from kh_Pracownik";
        }
        /// <summary>
        /// Addresses of types 1, 2 and 11. Nazwa falls back to adr_Nazwa when the full name is
        /// empty; a null full name makes LEN null, so the CASE returns that null full name.
        /// </summary>
        public string kontrahenci_adresy()
        {
            return " Select adr_Id [Id], adr_IdObiektu [Firma], adr_TypAdresu [Typ], case when LEN(adr_NazwaPelna)=0 then adr_Nazwa else adr_NazwaPelna end [Nazwa], adr_Ulica [Ulica], adr_NrDomu [Numer], adr_NrLokalu [Lokal], adr_Kod [Kod], adr_Miejscowosc [Miasto], adr_NIP [NIP], pa_KodPanstwaUE [ISO] from dbo.adr__Ewid LEFT JOIN sl_Panstwo on (pa_Id=adr_IdPanstwo) Where adr_TypAdresu in (1,2,11)";
        }

        /// <summary>
        /// Group picker led by an Id 0 ' -bez wyboru- ' row.
        /// </summary>
        public string lista_grupy()
        {
            // The ORDER BY on grt_Nazwa applies to the whole UNION, so the placeholder row is
            // placed by its text.
            return "Select 0 as grt_Id, ' -bez wyboru- ' as  grt_Nazwa UNION Select [Id] as grt_Id, [Nazwa] as grt_Nazwa from [ModelDanychContainer].[GrupyAsortymentu] Order by [grt_Nazwa]";
        }
        /// <summary>
        /// Feature picker with the same Id 0 placeholder row, sorted by ctw_Nazwa.
        /// </summary>
        public string lista_cechy()
        {
            return "Select 0 as ctw_Id, ' -bez wyboru- ' as ctw_Nazwa Union Select Id as ctw_Id, Nazwa ctw_Nazwa from [ModelDanychContainer].[CechyAsortymentu] Order by ctw_Nazwa";
        }
        /// <summary>
        /// Shows the category mappings of shop {1}, narrowed to remote category {0} unless {0} is
        /// 0.
        /// </summary>
        public string lista_mapa()
        {
            // GroupId is −1 when the map names a group that no longer exists, 0 when no group was
            // set, and the group Id otherwise, with a matching GroupName text. FeatureName is 'bez
            // cechy' for feature 0 or a missing feature. GroupId3 keeps the stored group value
            // unchanged.
            return "Select kat_Id [Id], kat_SklepId [ShopId], c.kat_Nazwa [Nazwa], "
                + System.Environment.NewLine + " case when b.kat_GrupaSubiekt > 0 and a.Id is null then -1 "
                + "      when b.kat_GrupaSubiekt = 0 and a.Id is null then  0 "
                + "     else b.kat_GrupaSubiekt end    [GroupId],  "
                + System.Environment.NewLine + "case when b.kat_GrupaSubiekt > 0 and a.Id is null then 'brak grupy w Subiekt Nexo! (do usunięcia)' "
                + "     when b.kat_GrupaSubiekt = 0 and a.Id is null then 'bez grupy' "
                + "      else a.Nazwa end [GroupName],"
                + System.Environment.NewLine + "case when b.km_Cecha=0 or d.Id is null then 'bez cechy' else d.Nazwa end [FeatureName], ISNULL(d.Id, 0) as [FeatureId], "
                + "     b.kat_GrupaSubiekt as [GroupId3]  "
                + "    from [ralrotro].dbo.kategorie c  "
                + "Inner JOIN [ralrotro].dbo.kategorie_mapa b on (c.kat_Id=b.km_Kategoria)"
                + System.Environment.NewLine + "Left JOIN [ModelDanychContainer].[GrupyAsortymentu] a on (a.Id=b.kat_GrupaSubiekt) "
                + System.Environment.NewLine + "Left JOIN [ModelDanychContainer].[CechyAsortymentu] d on (d.Id=b.km_Cecha) "
                + System.Environment.NewLine + "Where c.kat_Sklep={1} and ({0}= 0 or c.kat_SklepId={0})";
        }
        /// <summary>
        /// Finds orders of shop {0} whose flag header changed within the last {2} days and after
        /// the latest wyslane log of type {1}. It returns the remote status mapped to the
        /// document's custom flag. For example, a flag changed today with a log from yesterday is
        /// returned, a log written after the change hides the order, and no log compares against
        /// 2000-01-01.
        /// </summary>
        public string flagaZam()
        {
            // Only flags linked through statusy_flaga to a status of the shop with st_SklepId
            // above 0 count. Added is used when Modified is null. Distinct removes exact
            // duplicates, for example from two identical primary emails; a flag linked to two
            // statuses still gives two rows.
            return "Select Distinct "
                + System.Environment.NewLine + "d.Id as [Zamowienie], "
                + System.Environment.NewLine + "Cast(lz_IdSklepu as bigint) as [ShopId], "
                + System.Environment.NewLine + "lz_NumerSklepu  as [ShopNumber], "
                + System.Environment.NewLine + "f.[Description] as [Komentarz], "
                + System.Environment.NewLine + " Cast(f.Modified as datetime) as [Zmiana],  "
                + System.Environment.NewLine + "st_SklepId as [Status],   "
                + System.Environment.NewLine + "st_Nazwa as   [NazwaStatusu],"
                + System.Environment.NewLine + "0 as Handlowiec,  "
                + System.Environment.NewLine + "'' as Telefon,  "
                + System.Environment.NewLine + "klient.NazwaSkrocona as Kontrahent,  "
                + System.Environment.NewLine + "Convert(decimal(15, 2), d.Wartosc_BruttoPoRabacie) as Brutto,"
                + System.Environment.NewLine + "  w.Symbol as Waluta,  "
                + System.Environment.NewLine + "convert(nvarchar(10), d.DataWprowadzenia, 120) as Data,  "
                + System.Environment.NewLine + "d.NumerReferencyjny as [NumerPelny],  "
                + System.Environment.NewLine + "mail.Wartosc as [Email],"
                + System.Environment.NewLine + "Cast(0 as bit) as Zrealizowano, "
                + System.Environment.NewLine + "fl.Id as FlagId,  "
                + System.Environment.NewLine + "fl.Nazwa as FlagName, "
                + System.Environment.NewLine + "klient.[Id] as KontrahentId "
                + System.Environment.NewLine + " from [ModelDanychContainer].[FlagHeaders]  f "
                + System.Environment.NewLine + " Inner JOIN [ModelDanychContainer].[Dokumenty] d on (D.[Dokument_FlagHeader_Id] = f.[Id]) "
                + System.Environment.NewLine + " Inner JOIN[ModelDanychContainer].FlagiWlasne fl on(D.[Dokument_FlagaWlasna_Id] = fl.Id) "
                + System.Environment.NewLine + " Inner JOIN ralrotro.dbo.statusy_flaga on(sf_Flaga= d.Dokument_FlagaWlasna_Id)"
                + System.Environment.NewLine + " Inner JOIN ralrotro.dbo.statusy on (sf_Status= st_Id and st_Sklep = {0} and ISNULL([st_SklepId],0) > 0) "
                + System.Environment.NewLine + " Inner JOIN ralrotro.dbo.zamowienia on ([lz_Sklep]={0} and d.Id=[lz_Zamowienie]) "
                + System.Environment.NewLine + " Left JOIN [ModelDanychContainer].[Waluty] w on (d.Dokument_Waluta_Id = w.Id) "
                + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[Podmioty] klient on (d.PodmiotId= klient.Id) "
                + System.Environment.NewLine + " LEFT JOIN [ModelDanychContainer].[Kontakty] mail on (mail.Podmiot_Id= klient.Id and mail.Rodzaj_Id= 3 and mail.Podstawowy= '1') "
                + System.Environment.NewLine + "Where DATEADD(day, {2}, ISNULL(f.Modified, f.Added)) > GETDATE() "
                + System.Environment.NewLine + "and (ISNULL((Select TOP 1 log_Data from  ralrotro.dbo.wyslane where log_Dokument= d.Id and log_Typ = {1} Order by log_Id desc), Convert(datetime, '2000-01-01'))  <  CAST (ISNULL(f.Modified, f.Added) as datetime)  )";
        }
        /// <summary>
        /// Deadline rule on the dbo tables. It finds documents in flag group 8 whose flag maps to a
        /// status of shop {0} with st_TerminDni above 0, and whose issue date plus st_TerminDni − 1
        /// days is today. For example, a document issued on the 1st with 3 days matches on the 3rd.
        /// </summary>
        public string flagaTermin()
        {
            // Dates are compared as yyyy-mm-dd text, so the time of day is ignored. The target
            // flag and comment come from the shop's status with st_Termin '1'. If more than one
            // such status exists, the scalar subqueries raise an error.
            return "Select flw_IdObiektu [zamowienie],   "
                + System.Environment.NewLine + "(Select sf_Flaga from ralrotro.dbo.statusy "
                + System.Environment.NewLine + " Inner JOIN ralrotro.dbo.statusy_flaga on (sf_Status=st_Id)"
                + System.Environment.NewLine + " Where st_Termin='1' and st_Sklep={0}) [flaga],"
                + System.Environment.NewLine + "(Select flg_DomyslnyKomentarz from ralrotro.dbo.statusy"
                + System.Environment.NewLine + "Inner JOIN ralrotro.dbo.statusy_flaga on (sf_Status=st_Id)"
                + System.Environment.NewLine + "Inner JOIN  dbo.fl__Flagi on (sf_Flaga=flg_Id)"
                + System.Environment.NewLine + "Where st_Termin='1' and st_Sklep={0}) [komentarz]  ,"
                + System.Environment.NewLine + " d.dok_PersonelId [Użytkownik] "
                + System.Environment.NewLine + "       from fl_Wartosc "
                + System.Environment.NewLine + " Inner JOIN  dbo.fl__Flagi on (flw_IdFlagi=flg_Id)"
                + System.Environment.NewLine + " Inner JOIN ralrotro.dbo.statusy_flaga on (flw_IdFlagi=sf_Flaga)"
                + System.Environment.NewLine + " Inner JOIN ralrotro.dbo.statusy on (sf_Status=st_Id and st_Sklep={0} and ISNULL(st_TerminDni,0)>0)"
                + System.Environment.NewLine + " Inner JOIN dok__Dokument d on (flw_IdObiektu=d.dok_Id) "
                + System.Environment.NewLine + " Where flw_IdGrupyFlag=8 "
                + System.Environment.NewLine + " and Convert(varchar(10), DateAdd(day, (st_TerminDni-1), d.dok_DataWyst), 120) = Convert(varchar(10),GETDATE(),120)";
        }
        /// <summary>
        /// Stock rows of product {1} in the warehouses listed in {0}. Minimum and maximum are
        /// always 0, and st_StanRez counts only quantity reservations.
        /// </summary>
        public string magazyn_cechy()
        {
            // The product Id is quoted, so SQL Server converts the text to the column's type
            // before comparing.
            return "SELECT\ts.[Asortyment_Id] as st_TowId,  s.Magazyn_Id as st_MagId, "
                + System.Environment.NewLine + "s.[IloscDostepna] as st_Stan, 0 as st_StanMin, "
                + System.Environment.NewLine + "s.[IloscZarezerwowanaIlosciowo] as st_StanRez, "
                + System.Environment.NewLine + "0 as st_StanMax, m.[MagazynGlowny] as mag_Glowny "
                + System.Environment.NewLine + "FROM [ModelDanychContainer].[StanyMagazynowe] s "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[Magazyny] m on (s.Magazyn_Id=m.Id) "
                + "Where s.[Asortyment_Id]='{1}' and s.Magazyn_Id in ({0})";
        }
        /// <summary>
        /// Same stock rows for every product in the warehouses listed in {0}, for building a lookup
        /// in one pass.
        /// </summary>
        public string magazyn_cechyWatek()
        {
            // Rows are not ordered; a caller grouping by st_TowId must not rely on adjacency.
            return "SELECT\ts.[Asortyment_Id] as st_TowId,  s.Magazyn_Id as st_MagId, "
                + System.Environment.NewLine + "s.[IloscDostepna] as st_Stan, 0 as st_StanMin, "
                + System.Environment.NewLine + "s.[IloscZarezerwowanaIlosciowo] as st_StanRez, "
                + System.Environment.NewLine + "0 as st_StanMax, m.[MagazynGlowny] as mag_Glowny "
                + System.Environment.NewLine + "FROM [ModelDanychContainer].[StanyMagazynowe] s "
                + System.Environment.NewLine + "INNER JOIN [ModelDanychContainer].[Magazyny] m on (s.Magazyn_Id=m.Id) "
                + "Where s.Magazyn_Id in ({0})";
        }
        public string parametryProduktu()
        {
            // ' UNION ' is added only when @query already has text, so no dangling UNION remains.
            // ORDER BY is added only when @PolaTable has rows; with none, execute runs an empty
            // string and returns no result set. LEN(column) > 0 skips empty values. For example,
            // two parameters give 'Select … LEN(S1)>0  UNION Select … LEN(I2)>0  Order by
            // [Symbol], [Order]'.
            return "Declare @nazwa nvarchar(50), @wartosc nvarchar(50), @kolejnosc int, @query nvarchar(max), @kolumna nvarchar(20);  "
                + System.Environment.NewLine + "DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255), kolejnosc int,kolumna nvarchar(20));  "
                + System.Environment.NewLine + "INSERT INTO @PolaTable(wartosc, nazwa, kolejnosc, kolumna) "
                + System.Environment.NewLine + "Select p.Id wartosc, p.Name as nazwa, e.par_Order as kolejnosc, "
                + System.Environment.NewLine + "   case when p.TypeId = 7 then 'L' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
                + "                         when p.TypeId = 3 then 'S' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
                + System.Environment.NewLine + "                         when p.TypeId = 1 then 'I' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
                + System.Environment.NewLine + "                         when p.TypeId = 6 then 'B' + Cast(p.[PlaceholderIndex] as nvarchar(50)) "
                + System.Environment.NewLine + "                         else '0' end as  kolumna "
                + System.Environment.NewLine + "from DataExtensions.CurrentExtensionProperties p "
                + System.Environment.NewLine + "INNER JOIN ralrotro.dbo.parametry e on(e.par_Eksport = 1 and e.par_SubId = p.Id and e.par_Sklep = {0}) "
                + System.Environment.NewLine + "Where p.EntityId = -1 "
                + System.Environment.NewLine + " "
                + System.Environment.NewLine + "declare kursor SCROLL cursor for  "
                + System.Environment.NewLine + "    Select nazwa , wartosc, kolejnosc, kolumna from @PolaTable  "
                + System.Environment.NewLine + "    OPEN kursor; "
                + System.Environment.NewLine + "FETCH NEXT FROM kursor INTO @nazwa,  @wartosc, @kolejnosc,  @kolumna "
                + System.Environment.NewLine + "Set @query = '';  "
                + System.Environment.NewLine + "WHILE @@FETCH_STATUS = 0 "
                + System.Environment.NewLine + "BEGIN "
                + System.Environment.NewLine + "   if(LEN(@query) > 0)        set @query = @query + ' UNION '; "
                + System.Environment.NewLine + "   set @query = @query + 'Select  CAST( 1 as bit) as Eksport, {1} as Symbol, ''' + @nazwa + ''' as Name, ' + cast(@kolumna as nvarchar(20)) + ' as [Value], cast (''' + cast(@kolejnosc as nvarchar(50)) + ''' as int) as [Order], ''{3}'' [TypeParametr], "
                + System.Environment.NewLine + " a.Nazwa as [NazwaProduktu], ISNULL(g.Nazwa,''-'') as [GrupaSubiekt]  "
                + System.Environment.NewLine + "from [ModelDanychContainer].[Asortymenty] a "
                + System.Environment.NewLine + "LEFT JOIN [ModelDanychContainer].GrupyAsortymentu g on (g.Id=a.Grupa_Id) INNER JOIN [ModelDanychContainer].[Asortymenty_PolaWlasneAsortyment_Adv2] p on (p.Id=a.Id)'"
                + System.Environment.NewLine + " if({4} = 1) "
                + System.Environment.NewLine + " Begin "
                + System.Environment.NewLine + "    set @query = @query + 'INNER JOIN[ModelDanychContainer].[Asortymenty_PolaWlasneAsortyment] pw on (pw.Id=a.Id)' "
                + System.Environment.NewLine + " End "
                + System.Environment.NewLine + " set @query = @query + 'Where a.{2}=1 and LEN(' + cast(@kolumna as nvarchar(20)) + ')>0 '; "
                + System.Environment.NewLine + " "
                + System.Environment.NewLine + "   FETCH NEXT FROM kursor INTO @nazwa,  @wartosc,  @kolejnosc ,  @kolumna "
                + System.Environment.NewLine + "END "
                + System.Environment.NewLine + "if ((select count(1) from @PolaTable) > 0) "
                + System.Environment.NewLine + "set @query = @query + ' Order by [Symbol], [Order]'; "
                + System.Environment.NewLine + "CLOSE kursor; "
                + System.Environment.NewLine + "DEALLOCATE kursor; "
                + System.Environment.NewLine + "execute(@query);";
        }
        public string parametryLista3()
        {
            // GrupaSubiekt is CONCAT(name, '-'), so group 'Buty' shows 'Buty-' and a product
            // without a group shows '-'. Label cleanup removes the field name, line breaks and all
            // spaces, so 'PoleWlasne2 Kolor' gives 'Kolor'. The UNION and ORDER BY assembly
            // follows parametryProduktu.
            return "Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max), @nazwa nvarchar(50), @wartosc nvarchar(50), @kolejnosc int, @query nvarchar(max); "
                + "select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment';  "
                + "select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment' "
                + " DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255), kolejnosc int);  "
                + " if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') Begin "
                + " INSERT INTO @PolaTable (wartosc, nazwa, kolejnosc) "
                + " Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa, "
                + " par_Order as kolejnosc from ralrotro.dbo.splitstring(@wlasne, ' ') a   "
                + " LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name)))"
                + " INNER JOIN ralrotro.dbo.parametry on (par_Eksport=1 and par_SubId=RIGHT(a.Name,1) and par_Sklep={0}); End "
                + " declare kursor SCROLL cursor for   "
                + " Select nazwa , wartosc, kolejnosc from @PolaTable   "
                + " OPEN kursor; FETCH NEXT FROM kursor INTO @nazwa,  @wartosc, @kolejnosc Set @query = '';  "
                + " WHILE @@FETCH_STATUS = 0  BEGIN  "
                + " if(LEN(@query) > 0)     "
                + " set @query = @query + ' UNION ';  "
                + " set @query = @query + 'Select  CAST( 1 as bit) as Eksport, {1} as Symbol, ''' + @nazwa + ''' as Name, ' + @wartosc + ' as [Value], cast (''' + cast(@kolejnosc as nvarchar(50)) + ''' as int) as [Order], ''{3}'' as [TypeParametr],   "
                + " a.Nazwa  as [NazwaProduktu], CONCAT(gr.Nazwa, N''-'') as [GrupaSubiekt]   from [ModelDanychContainer].[Asortymenty] a "
                + " Left JOIN [ModelDanychContainer].GrupyAsortymentu gr on (gr.Id=a.Grupa_Id) "
                + " INNER JOIN [ModelDanychContainer].[Asortymenty_PolaWlasneAsortyment] p on (p.Id=a.Id) Where a.{2}=1 and LEN(' + @wartosc + ')>0 ';  "
                + " FETCH NEXT FROM kursor INTO @nazwa,  @wartosc,  @kolejnosc END "
                + " if ((select count(1) from @PolaTable) > 0) set @query = @query + ' Order by [Symbol], [Order]'; "
                + " CLOSE kursor; DEALLOCATE kursor; "
                + " execute(@query);";

        }
        /// <summary>
        /// Emits up to three dimension parameters per product (Wysokość, Szerokość, Długość), each
        /// from its own branch and only when that dimension is above 0. Values are cast to text.
        /// </summary>
        public string parametryGabaryt()
        {
            // {0} is the symbol expression, {1} a flag expression compared with '1', and {2} the
            // label. UNION also collapses identical rows, for example two unit rows of the same
            // product with equal height.
            return "  Select Cast (1 as bit) as Eksport, "
                + System.Environment.NewLine + "        {0} as Symbol,"
                + System.Environment.NewLine + "\t\t  'Wysokość' as [Name],"
                + System.Environment.NewLine + "\t\t  Cast(IsNULL(j.RozmiarWysokosc, 0) as nvarchar(20)) as [Value], '{2}' [TypeParametr] "
                + System.Environment.NewLine + " from [ModelDanychContainer].[Asortymenty]  a "
                + System.Environment.NewLine + " INNER JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on(j.[Asortyment_Id]= a.Id and ISNULL(j.RozmiarWysokosc,0) > 0 ) "
                + System.Environment.NewLine + " Where {1} = '1' "
                + System.Environment.NewLine + " Union  "
                + System.Environment.NewLine + " Select Cast(1 as bit) as Eksport,"
                + System.Environment.NewLine + "\t\t  {0} as Symbol,"
                + System.Environment.NewLine + "\t\t  'Szerokość' as [Name],"
                + System.Environment.NewLine + "\t\t  Cast(IsNULL(j.RozmiarSzerokosc, 0) as nvarchar(20)) as [Value], '{2}' [TypeParametr] "
                + System.Environment.NewLine + " from [ModelDanychContainer].[Asortymenty]  a "
                + System.Environment.NewLine + " INNER JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on(j.[Asortyment_Id]= a.Id and ISNULL(j.RozmiarSzerokosc,0) > 0) "
                + System.Environment.NewLine + " Where {1} = '1' "
                + System.Environment.NewLine + " Union  "
                + System.Environment.NewLine + " Select Cast(1 as bit) as Eksport,"
                + System.Environment.NewLine + "\t\t  {0} as Symbol,"
                + System.Environment.NewLine + "\t\t  'Długość' as [Name],"
                + System.Environment.NewLine + "\t\t  Cast(IsNULL(j.RozmiarDlugosc, 0) as nvarchar(20)) as [Value], '{2}' [TypeParametr] "
                + System.Environment.NewLine + " from [ModelDanychContainer].[Asortymenty]  a "
                + System.Environment.NewLine + " INNER JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on(j.[Asortyment_Id]= a.Id and ISNULL(j.RozmiarDlugosc,0) > 0) "
                + System.Environment.NewLine + " Where {1} = '1'";
        }

        /// <summary>
        /// One parameter per product and warehouse in {2}, named after the warehouse. The value is
        /// free stock floored at 0, as text.
        /// </summary>
        public string parametryStock()
        {
            // {1} is a flag expression that must equal '1' and {3} the label. Products without a
            // stock row in a warehouse give no row for it.
            return "Select  Cast (1 as bit) as Eksport, "
                + System.Environment.NewLine + "        {0} as Symbol,"
                + System.Environment.NewLine + "\t\t  m.Nazwa as [Name],"
                + System.Environment.NewLine + "\t\t  cast(case when(IsNull(sm.[IloscDostepna], 0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo], 0) - ISNULL(sm.[IloscZarezerwowanaDostawowo], 0)) > 0 then(IsNull(sm.[IloscDostepna], 0) - ISNULL(sm.[IloscZarezerwowanaIlosciowo], 0) - ISNULL(sm.[IloscZarezerwowanaDostawowo], 0)) else 0 end as nvarchar(20)) as [Value] , '{3}' [TypeParametr] "
                + System.Environment.NewLine + " from [ModelDanychContainer].StanyMagazynowe sm "
                + System.Environment.NewLine + " Inner JOIN [ModelDanychContainer].[Asortymenty]  a on(sm.Asortyment_Id= a.Id  and {1} = '1') "
                + System.Environment.NewLine + " Inner JOIN [ModelDanychContainer].[Magazyny] m on (sm.Magazyn_Id = m.Id) "
                + System.Environment.NewLine + " Where sm.Magazyn_Id in ({2})";
        }
        /// <summary>
        /// Single-field parameter: {0} is the display name, {1} the value column, and {2} the
        /// symbol expression. Only rows of object type -14 with a non-empty value are returned.
        /// </summary>
        public string parametryLista()
        {
            // {3} appears twice, as the quoted TypeParametr text and as the flag column a.{3}, so
            // one value must serve both purposes.
            return "SELECT CAST( 1 as bit) as Eksport, {2} as Symbol, '{0}' as Name, Cast ({1} as nvarchar(255)) as [Value], '{3}' [TypeParametr]  "
                + System.Environment.NewLine + " FROM [ModelDanychContainer].[Asortymenty_PolaWlasneAsortyment_Adv]  "
                + System.Environment.NewLine + " Inner JOIN [ModelDanychContainer].[Asortymenty] a on (pwd_IdObiektu=a.Id and a.[IsInRecycleBin]=0 and a.{3}=1) "
                + System.Environment.NewLine + " WHERE pwd_TypObiektu=-14 and {1} is not null and LEN({1})>0";
        }
        /// <summary>
        /// Generalised form. {3} adds a join, and column {4} of alias alias{5} becomes Value, so
        /// {5} = 2 with {4} = Nazwa reads alias2.Nazwa.
        /// </summary>
        public string parametryLista4()
        {
            // The join in {3} must therefore declare alias{5}. {1} is the non-empty test, {6} the
            // product flag column, and {7} the label.
            return "SELECT CAST( 1 as bit) as Eksport, {2} as Symbol, '{0}' as Name, alias{5}.{4} as [Value] , '{7}' [TypeParametr]"
                + System.Environment.NewLine + "FROM [ModelDanychContainer].[Asortymenty_PolaWlasneAsortyment_Adv]  "
                + System.Environment.NewLine + "Inner JOIN [ModelDanychContainer].[Asortymenty] a on ([Asortymenty_PolaWlasneAsortyment_Adv].Id=a.Id and a.[IsInRecycleBin]=0 and a.{6}=1) {3}"
                + System.Environment.NewLine + "WHERE {1} is not null and LEN({1})>0";
        }
        /// <summary>
        /// Returns every feature name linked to a live product with flag column {0} = 1, skipping
        /// features in the recycle bin. There is one row per product-feature link.
        /// </summary>
        public string SearchParameters()
        {
            // The feature's IsInRecycleBin is compared with the text '0', which SQL Server
            // converts to the column's type.
            return "Select a.Id as Id, c.Nazwa as [Cecha]  "
                + System.Environment.NewLine + "from [ModelDanychContainer].[CechyAsortymentuAsortyment] ca "
                + System.Environment.NewLine + "Inner JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=ca.[Asortymenty_Id] and a.[IsInRecycleBin]=0 and a.{0}=1) "
                + System.Environment.NewLine + "Inner JOIN [ModelDanychContainer].[CechyAsortymentu] c on (c.Id=ca.[Cechy_Id] and c.[IsInRecycleBin]='0')";
        }
        /// <summary>
        /// Features whose name starts with 'ppwe:' on live, flagged products.
        /// </summary>
        public string parametryLista2()
        {
            // NameAndValue keeps the full feature text, prefix included. {0} is the symbol
            // expression, {1} the flag column, and a missing group becomes ''.
            return " Select {0} as Symbol, c.Nazwa as [NameAndValue], a.Nazwa as [NazwaProduktu], ISNULL(grupa.Nazwa, '') as [GrupaSubiekt] "
                + System.Environment.NewLine + "from [ModelDanychContainer].[CechyAsortymentuAsortyment] ca "
                + System.Environment.NewLine + "Inner JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=ca.[Asortymenty_Id] and a.[IsInRecycleBin]=0 and a.{1}=1) "
                + System.Environment.NewLine + " Inner JOIN [ModelDanychContainer].[CechyAsortymentu] c on (c.Id=ca.[Cechy_Id] and c.[IsInRecycleBin]=0 and Left(c.Nazwa, 5) = 'ppwe:') "
                + System.Environment.NewLine + "Left JOIN [ModelDanychContainer].[GrupyAsortymentu] grupa on (grupa.Id = a.[Grupa_Id])";
        }
        /// <summary>
        /// Features starting with 'Gradacja:' on live products flagged SklepInternetowy, with {0}
        /// as the symbol expression.
        /// </summary>
        public string gradacjaCen()
        {
            // Left(c.Nazwa, 9) must equal the nine-character prefix, and case sensitivity follows
            // the column collation.
            return "Select {0} as tw_Symbol, c.Nazwa as ctw_Nazwa "
                 + System.Environment.NewLine + "from [ModelDanychContainer].[CechyAsortymentuAsortyment] ca "
                 + System.Environment.NewLine + "Inner JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=ca.[Asortymenty_Id] and a.[IsInRecycleBin]=0 and a.[SklepInternetowy]=1) "
                 + System.Environment.NewLine + " Inner JOIN [ModelDanychContainer].[CechyAsortymentu] c on (c.Id=ca.[Cechy_Id] and c.[IsInRecycleBin]=0 and Left(c.Nazwa, 9) = 'Gradacja:') ";

        }
        /// <summary>
        /// Features mapped to remote category {0} of shop {1}.
        /// </summary>
        public string szukajCechy()
        {
            // A category with no features yields no rows.
            return "Select kc_Cecha from ralrotro.dbo.kategorie Inner JOIN ralrotro.dbo.kategorie_cechy on (kc_Kategoria=kat_Id) Where kat_SklepId={0} and kat_Sklep={1}";
        }
        /// <summary>
        /// Data-changing statement: deletes kategorie_cechy rows of shop {0} whose kc_Kategoria
        /// appears among the kc_Cecha values that have no matching feature in database {1}.
        /// </summary>
        public string szukajCechyDeleteNotExists()
        {
            // {1} is bracketed, so it is a bare database name. Run twice, the second pass has
            // fewer or no candidates.
            return "Delete from ralrotro.dbo.kategorie_cechy "
                 + "Where kc_Kategoria in (Select kc_Cecha from ralrotro.dbo.kategorie Inner JOIN ralrotro.dbo.kategorie_cechy on (kc_Kategoria=kat_Id) "
                 + "LEFT JOIN [{1}].[ModelDanychContainer].[CechyAsortymentu] nexo on (kc_Cecha=nexo.[Id]) "
                 + "Where kat_Sklep={0} and nexo.[Id] is null)";
        }

        /// <summary>
        /// Components of bundle {0} with their symbols and quantities.
        /// </summary>
        public string komplet()
        {
            // A product that is not a bundle has no SkladnikiKompletu rows, so the result is
            // empty.
            return "Select c.Symbol as tw_Symbol, b.Ilosc kpl_Liczba  "
                + " from [ModelDanychContainer].[Asortymenty]  a  "
                + " Inner JOIN [ModelDanychContainer].[SkladnikiKompletu] b on(b.[Komplet_Id] = a.Id) "
                + " Inner JOIN [ModelDanychContainer].[Asortymenty] c on(b.[Skladnik_Id] = c.Id) "
                + " Where a.Id={0} ";
        }
        /// <summary>
        /// Components of every bundle from the dbo tables, keyed by kpl_IdKomplet so a caller can
        /// group them.
        /// </summary>
        public string kompletWatek()
        {
            // Only component symbols are resolved; the bundle's own symbol is not returned.
            return "Select tw_Symbol, kpl_Liczba, kpl_IdKomplet "
                + " from tw_Komplet "
                + " Inner JOIN tw__Towar on (kpl_IdSkladnik=tw_Id) ";
        }
        /// <summary>
        /// Returns an empty string.
        /// </summary>
        public string produktkpl()
        {
            return "";
        }
        /// <summary>
        /// Items related to product {0}, from the dbo tables. Type '1' rows give the symbol of the
        /// packaging product, and type '2' rows give 'ppow:' features of the same product when it
        /// is flagged for the web shop.
        /// </summary>
        public string powiazany()
        {
            // {0} is quoted in both halves, so the caller passes the bare Id. The literal type
            // codes are text, not numbers.
            return "Select a.tw_Symbol as Towar, b.tw_Symbol as Powiazany, '1' as typ"
                + " from tw__Towar a"
                + " Inner JOIN tw__Towar b on (a.tw_IdOpakowanie = b.tw_Id) "
                + " Where a.tw_Id='{0}' "
                + " UNION ALL"
                + " Select tw_Symbol as Towar, ctw_Nazwa as Powiazany, '2' as typ from dbo.tw_CechaTw "
                + " Inner JOIN dbo.tw__Towar on (tw_Id=cht_IdTowar and tw_SklepInternet = 1) "
                + " Inner JOIN dbo.sl_CechaTw on (ctw_Id=cht_IdCecha  and Left(ctw_Nazwa, 5) = 'ppow:') WHERE tw_Id='{0}'";
        }

        /// <summary>
        /// Packaging relation of every product, with the source tw_Id so a caller can key the
        /// results.
        /// </summary>
        public string powiazanyWatek()
        {
            // Products without packaging produce no rows.
            return "Select a.tw_Symbol as Towar, b.tw_Symbol as Powiazany, a.tw_Id"
                + " from tw__Towar a"
                + " Inner JOIN tw__Towar b on (a.tw_IdOpakowanie = b.tw_Id)";
        }
        /// <summary>
        /// Picks the best active promotion for a product: one targeting group {0} (pc_WyborTw 0) or
        /// one listing product {1} (pc_WyborTw 1). The promotion must not be disabled and today
        /// must fall between pc_Od and pc_Do.
        /// </summary>
        public string promocjaSubiekt()
        {
            // ORDER BY Rabat desc with TOP 1 keeps the larger discount, so 10 and 15 give 15. No
            // active promotion gives no row.
            return "Select TOP 1 * from "
                + "(Select pc_Rabat as Rabat, pc_CenyPoziom  as Poziom"
                + " from dok_Promocja "
                + " Where pc_TwGrId = '{0}' and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=0 "
                + " Union "
                + " Select pc_Rabat, pc_CenyPoziom from dok_Promocja "
                + " Inner JOIN dbo.dok_PromocjaTowar on (pct_IdPromocja=pc_Id and pct_IdTowaru={1}) "
                + " Where pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=1 "
                + " ) A Order by Rabat desc";
        }
        /// <summary>
        /// Same choice of promotion, but the row also shows which branch matched: pc_TwGrId is
        /// filled for a group promotion and pct_IdTowaru for a product promotion.
        /// </summary>
        public string promocjaSubiektWatek()
        {
            // UNION dedupes before TOP 1. Rows with equal Rabat from both branches leave the
            // winner undefined.
            return "Select TOP 1 * from (Select pc_Rabat as Rabat, pc_CenyPoziom  as Poziom, pc_TwGrId, 0 as pct_IdTowaru from dok_Promocja "
                + " Where pc_TwGrId = '{0}' and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=0 "
                + " Union "
                + " Select pc_Rabat, pc_CenyPoziom, 0 as pc_TwGrId, pct_IdTowaru from dok_Promocja "
                + " Inner JOIN dbo.dok_PromocjaTowar on (pct_IdPromocja=pc_Id and pct_IdTowaru={1}) "
                + " Where pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=1 "
                +" ) A Order by Rabat desc";
        }
        /// <summary>
        /// {0} is appended to the column name, so 3 reads tc_CenaNetto3, and {1} is the quoted
        /// product Id.
        /// </summary>
        public string promocjaCena()
        {
            // An unknown level number produces an invalid column name and fails when compiled.
            return " Select tc_CenaNetto{0} as Cena from tw_Cena Where tc_IdTowar='{1}'";
        }
        

        /// <summary>
        /// Every product symbol, renamed tw_Symbol for the caller.
        /// </summary>
        public string impProdukty()
        {
            return "Select Symbol as tw_Symbol from [ModelDanychContainer].[Asortymenty]";
        }

        /// <summary>
        /// Symbols of products on zamowienia orders whose lz_Data is at least five days old.
        /// </summary>
        public string impProduktyZam()
        {
            // One row per order position, so a symbol repeats once for every position that carries
            // it.
            return "select tw_Symbol from ralrotro.[dbo].[zamowienia] Inner JOIN [dbo].[dok_Pozycja] on ([ob_DokHanId]=[lz_Zamowienie]) Inner JOIN [dbo].[tw__Towar] on ([tw_Id]=[ob_TowId]) Where DATEDIFF(day, lz_Data,GETDATE()) >= 5";
        }

        /// <summary>
        /// Reorder proposal for warehouse {0} from the dbo tables. Quantities on type 16 documents
        /// in status 6 or 7 are summed per product that has a main supplier and a supplier symbol.
        /// Stock and the quantities already on type 15 documents in status 6 or 7 are subtracted,
        /// and the result is floored at 0. For example, 10 ordered, 3 in stock and 4 already
        /// pending give 3; 5 ordered with 8 in stock gives 0.
        /// </summary>
        public string zamowieniaDostawcy()
        {
            // The pending-quantity subquery appears three times, once as a column, once in the
            // test and once in the result, so all three copies must stay identical. The supplier
            // address columns are part of the grouping, so a supplier with two type 1 addresses
            // splits the product into two rows.
            return "Select  Cast(1 as bit) as Eksport,   "
                 + "a.[adr_NazwaPelna] as Dostawca,   "
                 + "a.[adr_NIP] as NIP,  "
                 + "p.ob_TowId as Id,  "
                 + "p.ob_TowRodzaj as Rodzaj,   "
                 + "t.tw_Symbol as Symbol,    "
                 + "t.tw_DostSymbol as [Symbol dostawcy],  "
                 + "t.tw_Nazwa as [Nazwa],  "
                 + "t.tw_JednMiaryZak [JM],  "
                 + "c.tc_CenaNetto0 as [Cena zakupu],  "
                 + "v.vat_Id [VAT],   "
                 + "v.vat_Stawka [VAT stawka],   "
                 + "SUM(p.ob_Ilosc) as [Ilość],   "
                 + "s.st_Stan as [Stan],  "
                 + "ISNULL( (Select SUM(zp.ob_Ilosc) from [dbo].[dok_Pozycja] zp "
                 + "Inner JOIN [dbo].[dok__Dokument] z on (z.[dok_Id]=zp.ob_DokHanId and z.[dok_Typ]=15 and z.dok_Status in (6,7))"
                 + "Where zp.ob_TowId = p.ob_TowId),0) as  [Wysłane zamówienia], "
                 + "case when  SUM(p.ob_Ilosc)  - s.st_Stan - ISNULL( (Select SUM(zp.ob_Ilosc) from [dbo].[dok_Pozycja] zp "
                 + "Inner JOIN [dbo].[dok__Dokument] z on (z.[dok_Id]=zp.ob_DokHanId and z.[dok_Typ]=15 and z.dok_Status in (6,7)) "
                 + "Where zp.ob_TowId = p.ob_TowId),0) < 0 then 0 else SUM(p.ob_Ilosc)  - s.st_Stan - ISNULL( "
                 + "(Select SUM(zp.ob_Ilosc) from [dbo].[dok_Pozycja] zp "
                 + "Inner JOIN [dbo].[dok__Dokument] z on (z.[dok_Id]=zp.ob_DokHanId and z.[dok_Typ]=15 and z.dok_Status in (6,7)) "
                 + "Where zp.ob_TowId = p.ob_TowId),0) end  as Wymagane   "
                 + "from [dbo].[dok_Pozycja] p Inner JOIN [dbo].[dok__Dokument] d on (d.[dok_Id]=p.ob_DokHanId and d.[dok_Typ]=16 and d.dok_Status in (6,7)) "
                 + "INNER JOIN [dbo].tw__Towar t on (p.ob_TowId=t.tw_Id and ISNULL(t.tw_IdPodstDostawca,0)>0 and LEN(t.tw_DostSymbol)>0) "
                 + "INNER JOIN [dbo].adr__Ewid a on (a.adr_IdObiektu=t.tw_IdPodstDostawca and a.adr_TypAdresu=1) "
                 + "Inner JOIN [dbo].tw_Stan s on (s.st_TowId=t.tw_Id and s.st_MagId={0}) "
                 + "Inner JOIN [dbo].tw_Cena c on (c.tc_IdTowar=t.tw_Id) "
                 + "Inner JOIN [dbo].sl_StawkaVAT v on (v.vat_Id = t.tw_IdVatZak) "
                 + "Group by a.[adr_NIP], a.[adr_NazwaPelna], p.ob_TowId, p.ob_TowRodzaj, t.tw_Symbol, "
                 + " t.tw_DostSymbol, t.tw_Nazwa, t.tw_JednMiaryZak, s.st_Stan, c.tc_CenaNetto0, "
                 + " v.vat_Id, v.vat_Stawka";
        }

        /// <summary>
        /// Returns a starting Id for attribute work in shop {0}. When nothing is stored, the result
        /// is 0. When the highest product Id exceeds the highest stored atrw_Subiekt, that stored
        /// maximum is returned; otherwise 0. For example, stored 120 with products up to 150 gives
        /// 120, and stored 150 with products up to 150 gives 0.
        /// </summary>
        public string cmdAtrybutID()
        {
            // Each aggregate subquery is scalar, so the statement always returns exactly one row.
            return "Select case when (Select count(atrw_Subiekt) from ralrotro.dbo.atrybuty_produkty Where atrw_Sklep={0})=0 or "
                + "(Select Max(ISNULL(t.Id,0)) from [ModelDanychContainer].[Asortymenty] t) > "
                + "(Select Max(ISNULL(atrw_Subiekt,0)) from ralrotro.dbo.atrybuty_produkty Where atrw_Sklep={0}) "
                + "then ISNULL((Select Max(ISNULL(atrw_Subiekt,0)) from ralrotro.dbo.atrybuty_produkty Where atrw_Sklep={0}),0) else 0 end";

        }

        /// <summary>
        /// Warehouse names for every live web-shop product that has a stock row, one row per
        /// product and warehouse.
        /// </summary>
        public string cmdAtrybutMagazyn()
        {
            // Products without a stock row do not appear.
            return "Select t.Id as tw_Id, m.Nazwa mag_Nazwa from [ModelDanychContainer].[Asortymenty] t  "
                + "Inner JOIN [ModelDanychContainer].[StanyMagazynowe] s on (t.Id=s.[Asortyment_Id]) "
                + "Inner JOIN [ModelDanychContainer].[Magazyny] m on (s.[Magazyn_Id] = m.Id) "
                + "Where t.[IsInRecycleBin]=0 and t.[SklepInternetowy]=1";
        }

        /// <summary>
        /// {0} holds extra select columns starting with a comma, and {1} a predicate, which must
        /// not be empty because it sits inside parentheses.
        /// </summary>
        public string cmdAtrybutPolaWhere()
        {
            // IsInRecycleBin is compared with the text '0', which SQL Server converts to the
            // column's type.
            return "SELECT a.Id as tw_Id {0}  FROM [ModelDanychContainer].[Asortymenty] a Where a.[IsInRecycleBin]='0' and ({1})";
        }
        /// <summary>
        /// {0} follows 'a.Id as', so it supplies the alias and can continue with further columns.
        /// </summary>
        public string cmdAtrybutPolaSubiekt()
        {
            return "SELECT a.Id as {0}  FROM [ModelDanychContainer].[Asortymenty] a Where  a.[IsInRecycleBin]='0'";
        }

        /// <summary>
        /// Warehouse list renamed mag_Id and mag_Nazwa.
        /// </summary>
        public string cmdMagazyn()
        {
            return "Select  Id as mag_Id, Nazwa as mag_Nazwa from [ModelDanychContainer].[Magazyny]";
        }
        /// <summary>
        /// Active payment forms only (Aktywna 1).
        /// </summary>
        public string forma_platnosci()
        {
            return "select Id as fp_Id, Nazwa as fp_Nazwa from [ModelDanychContainer].[FormyPlatnosci] Where Aktywna=1";
        }
        /// <summary>
        /// Fixed list of three choices whose value and label are the same.
        /// </summary>
        public string nazwaProduktu()
        {
            // UNION without ORDER BY does not fix the order of the three rows.
            return "Select 'Nazwa' as wartosc , 'Nazwa' as nazwa Union Select 'Opis' as wartosc , 'Opis' as nazwa "
                + " Union Select 'Uwagi' as wartosc , 'Uwagi' as nazwa "
                + " ";
        }
        /// <summary>
        /// Links users to entities by exact equality of user Nazwa and entity NazwaSkrocona, led by
        /// an Id 0 row.
        /// </summary>
        public string pracownicy()
        {
            // Distinct, and then UNION, remove repeats when several users share a name.
            return "Select 0 as uz_Id, 'Brak ustawienia' as Pracownik UNION Select Distinct p.Id, p.NazwaSkrocona  as Pracownik from [ModelDanychContainer].[Uzytkownicy] u INNER JOIN [ModelDanychContainer].Podmioty p on (u.Nazwa = p.NazwaSkrocona)";
        }
        /// <summary>
        /// Active price lists (Status 1) with trimmed titles and text Ids, led by a '0' row for no
        /// setting, all sorted by title. AllegroNazwyCen returns this same text.
        /// </summary>
        public string nazwyCen()
        {
            // The Id is cast to nvarchar(10) so it matches the '0' literal of the first branch.
            return "Select  '0' as wartosc, 'Brak ustawienia' as nazwa UNION Select cast([Id] as nvarchar(10)) as wartosc, LTRIM(RTRIM([Tytul])) as nazwa from [ModelDanychContainer].[Cenniki] Where [Status]=1 Order by 2";
        }
        /// <summary>
        /// Lists document categories configured for the ZK configuration, skipping those in the
        /// recycle bin, with an Id 0 ' - Brak - ' row.
        /// </summary>
        public string sl_kategoria()
        {
            // A category attached to several ZK configuration rows is collapsed by UNION.
            return "Select 0 as kat_ID, ' - Brak - ' as kat_Nazwa Union Select kd.Id as kat_ID, kd.Nazwa as kat_Nazwa from [ModelDanychContainer].[KategoriaDokumentuKonfiguracja1] kk "
                + "Inner JOIN[ModelDanychContainer].Konfiguracje k on(k.Id = kk.Konfiguracje_Id and k.Symbol = 'ZK') "
                + "Inner JOIN[ModelDanychContainer].[KategorieDokumentow] kd on(kd.Id = kk.KategorieDokumentu_Id and kd.IsInRecycleBin= 0) ";
        }
        /// <summary>
        /// Parameter picker for shop {0} from the dbo tables. It combines object type -14 pw_Pole
        /// fields, with [Pole Własne] 0, and the eight named tw_Parametr slots, with [Pole Własne]
        /// 1. Eksport is 1 when a parametry row exists for that shop and field kind.
        /// </summary>
        public string parametry()
        {
            // Slots with an empty name are skipped, and the slot number 1 to 8 becomes the Id.
            // Order by 4 sorts on the bit [Pole Własne], so pw_Pole fields come first.
            return "Select pwp_Id as Id, pwp_Nazwa as Nazwa, Convert(bit, case when par_Id is null then '0' else '1' end) as Eksport, Convert(bit, '0') as [Pole Własne] "
                + " from pw_Pole Left JOIN ralrotro.dbo.parametry on (par_SubId=pwp_Id and par_Sklep={0} and par_PoleWlasne='0') "
                + " Where pwp_TypObiektu=-14 Union Select Id, Nazwa, Convert(bit, case when par_Id is null then '0' else '1' end) as Eksport, Convert(bit, '1') as [Pole Własne] "
                + "   from (Select 1 as Id, twp_Nazwa1 as Nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 "
                + "\t\t\tUnion  "
                + "\t\t\tSelect 2 as Id, twp_Nazwa2 as Nazwa from tw_Parametr Where Len(twp_Nazwa2) > 0  "
                + "\t\t\tUnion "
                + "\t\t\tSelect 3 as Id, twp_Nazwa3 as Nazwa from tw_Parametr Where Len(twp_Nazwa3) > 0  "
                + "\t\t\tUnion "
                + "\t\t\tSelect 4 as Id, twp_Nazwa4 as Nazwa from tw_Parametr Where Len(twp_Nazwa4)  > 0  "
                + "\t\t\tUnion "
                + "\t\t\tSelect 5 as Id, twp_Nazwa5 as Nazwa from tw_Parametr Where Len(twp_Nazwa5)> 0  "
                + "\t\t\tUnion "
                + "\t\t\tSelect 6 as Id, twp_Nazwa6 as Nazwa from tw_Parametr Where Len(twp_Nazwa6) > 0  "
                + "\t\t\tUnion "
                + "\t\t\tSelect 7 as Id, twp_Nazwa7 as Nazwa from tw_Parametr Where Len(twp_Nazwa7) > 0  "
                + "\t\t\tUnion "
                + "\t\t\tSelect 8 as Id, twp_Nazwa8 as Nazwa from tw_Parametr Where Len(twp_Nazwa8) > 0  "
                + "\t\t\t) A Left JOIN ralrotro.dbo.parametry on (par_SubId=A.Id and par_Sklep={0} and par_PoleWlasne='1') Order by 4 ";

        }
        /// <summary>
        /// Pairing grid. {0} is the symbol expression to compare and {1} the shop. Sparowany is 0
        /// when no produkty_sklep row exists.
        /// </summary>
        public string parowanieProduktow()
        {
            // A product paired more than once in the shop appears once per pairing row.
            return "Select a.Id as Id, a.Symbol as Symbol, a.Nazwa as Nazwa, ISNULL(psk_Sparowany,0) as  Sparowany, [psk_SymbolSklepu] as [Symbol w sklepie], "
                  + "{0} [Symbol z s2s] from [ModelDanychContainer].[Asortymenty] a  "
                  + " LEFT JOIN [ralrotro].[dbo].[produkty_sklep] on (psk_Sklep={1} and psk_Produkt=a.Id) ";
        }
        /// <summary>
        /// Constant one-row choice list with an empty value labelled 'Brak'.
        /// </summary>
        public string opisSkrocony()
        {
            return " Select '' as wartosc , 'Brak' as nazwa ";
        }

        public string CheckCechaTw()
        {
            return "Select [Cechy_Id] as cht_Id from [ModelDanychContainer].[CechyAsortymentuAsortyment] Where [Asortymenty_Id]=@towar and [Cechy_Id]=@cecha";
        }

        /// <summary>
        /// Template row of empty strings that defines the column set without reading data.
        /// </summary>
        public string wersja()
        {
            // The \r\n sequences are line breaks inside the SQL text only.
            return "select '' as Eksport, '' AS LP, \r\n                '' [Id], '' [Symbol], \r\n                '' [Nazwa], '' as [Język], \r\n                '' as Wersja ";

        }
        /// <summary>
        /// Every live product, with Zaznacz 1 when it is linked to feature {0}.
        /// </summary>
        public string pokazProduktywKategorii()
        {
            // The feature test is in the join condition, so unlinked products stay in the result
            // with Zaznacz 0.
            return "select a.Id [ID], a.Symbol [Symbol], a.Nazwa [Nazwa], Convert(bit, (case when c.[Cechy_Id] is Null then 0 else 1 end)) [Zaznacz], "
                + "a.SklepInternetowy [Sklep] from [ModelDanychContainer].[Asortymenty] a "
                + "Left JOIN [ModelDanychContainer].[CechyAsortymentuAsortyment] c on (c.[Asortymenty_Id]=a.Id and c.[Cechy_Id]={0}) "
                + "Where a.IsInRecycleBin=0";
        }

        public string pokazProduktywKategorii2()
        {
            // It returns one row per product with that symbol, including products in the recycle
            // bin.
            return "select a.Id [ID], a.Symbol [Symbol], Nazwa [Nazwa], Convert(bit, (case when c.[Cechy_Id] is Null then 0 else 1 end)) [Zaznacz],"
                  + "a.SklepInternetowy [Sklep] from [ModelDanychContainer].[Asortymenty] a "
                  + "Left JOIN [ModelDanychContainer].[CechyAsortymentuAsortyment] c on "
                  + "(c.[Asortymenty_Id]=a.Id and c.[Cechy_Id]=@Cecha) "
                  + " Where a.Symbol=@Symbol";

        }
        /// <summary>
        /// Lists the candidate custom-field columns. 'p.'-prefixed fields come from the
        /// PolaWlasneAsortyment extension when Asortymenty_PolaWlasneAsortyment exists.
        /// 'pa.'-prefixed fields come from the InsTYNKT metadata when
        /// Asortymenty_PolaWlasneAsortyment_Adv exists.
        /// </summary>
        public string InneZdjecia()
        {
            // Both parts go into one table variable and are sorted together by label. A database
            // with neither table returns an empty result with the two columns.
            return @"Declare @wlasne nvarchar(max), @wlasneNazwy nvarchar(max); 
            select  @wlasne = PassableProperties from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment';
            select  @wlasneNazwy  = DisplayNames from DataExtensions.DataExtensionBehaviors Where ExtensionName ='PolaWlasneAsortyment'
             DECLARE @PolaTable TABLE (wartosc nvarchar(255), nazwa nvarchar(255));  
             if exists(Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment') 
             Begin 
                INSERT INTO @PolaTable (wartosc, nazwa)
                Select 'p.' + a.Name as wartosc, REPLACE(REPLACE(REPLACE( RTRIM(LTRIM(REPLACE(b.Name, a.name, ''))), char(10), ''), char(13), ''), ' ', '')  as nazwa
                from ralrotro.dbo.splitstring(@wlasne, ' ') a  
                LEFT JOIN ralrotro.dbo.splitstring(@wlasneNazwy, CHAR(13)) b on (a.Name = LEFT(REPLACE(b.Name, char(10),''), LEN(a.Name))) 
            End 
            if exists (Select 1 from sys.tables Where name='Asortymenty_PolaWlasneAsortyment_Adv') 
            Begin   
                INSERT INTO @PolaTable (wartosc, nazwa)
                Select 'pa.'+ p.name as wartosc, DefaultDescription as nazwa from [InsTYNKT].[Tables] t 
                INNER JOIN [InsTYNKT].[TableFields] p on (t.Id = p.TableId)
                Where t.[Name]='Asortymenty_PolaWlasneAsortyment_Adv'
            End 
            Select * from @PolaTable Order by nazwa";
        }
        /// <summary>
        /// Products with SerwisAukcyjny '1', with VAT symbol and unit. Units are left-joined
        /// without a filter, so each unit of a product gives its own row.
        /// </summary>
        public string ProduktyParowanie()
        {
            // The inner join on the VAT rate drops products without a sales rate.
            return "select A.ID [ID], A.Symbol [Symbol], A.Nazwa [Nazwa], vat.Symbol [VAT], jm.Symbol as [j.m.], 1 as[Ilość], A.[Grupa_Id] as Kategoria from [ModelDanychContainer].[Asortymenty] A "
                + "LEFT JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on (j.[Asortyment_Id] = A.Id) LEFT JOIN [ModelDanychContainer].[JednostkiMiar] jm on(j.[JednostkaMiary_Id] = jm.Id)  "
                + "Inner JOIN [ModelDanychContainer].[StawkiVat] vat on (vat.Id = A.[StawkaVatSprzedaz_Id]) Where A.[SerwisAukcyjny]='1'";
        }
        /// <summary>
        /// Auctions listed for template {1}. Eksport reflects szp_Widok, and Nazwa takes the
        /// variant name or, when there is none, the {0} expression.
        /// </summary>
        public string SzablonAukcje()
        {
            // The inner join to Asortymenty drops auctions whose au_Subiekt no longer matches a
            // product.
            return "SELECT CAST(ISNULL(szp_Widok, 0) as bit) as Eksport, "
                + "[au_Subiekt] as ProgramId, "
                + "[au_Id] as Id, "
                + "[au_Aukcja]   as Aukcja, "
                + "ISNULL([au_Wirtualny],0)  as Wirtualny, "
                + "[au_Symbol]    as Symbol, "
                + "case when aw_Nazwa is null then {0} else aw_Nazwa end as Nazwa,"
                + "ISNULL([au_Zakonczona],0)  as [Zakończona],"
                + "[au_Sklep] as Sklep,"
                + "[au_DataKoniec] as [Data zakończenia], "
                + "ISNULL(szp_NrPanel,0) [Numer w panelu] "
                + "FROM ralrotro.[dbo].[allegro_aukcje]  "
                + "LEFT JOIN ralrotro.[dbo].[allegro_wirtualne] on ([au_Wirtualny]=[aw_Id]) "
                + "LEFT JOIN ralrotro.dbo.allegro_szablony_aukcje on ([szp_Aukcja]=[au_Id] and szp_Szablon={1}) "
                + "INNER JOIN [ModelDanychContainer].[Asortymenty] A on (au_Subiekt=A.Id)";
        }
        public string Produkty()
        {
            // {48} is the symbol expression used for LP, Symbol, Parent and filters, {64} is a
            // suffix applied to ralrotro text values, and {61} is the shop flag. For 'Odbiór' rows
            // with @ExpAtrybutWaga 1, Waga is 0 for a main warehouse and 1 otherwise. Other rows
            // read {30} with commas turned into dots, so '1,5' gives 1.500, null gives 0 and text
            // gives −1. @tylkoZaktualizowane '1' makes the WHERE true for every row; otherwise
            // live, flagged, non-empty-symbol products pass {60}, {80} and the bundle and photo
            // switches.
            return "Select *, {55} as [Roznica],\r\n"
           + "            {81} as Dystrybutor,\r\n"
           + "            ISNULL(psk_Id,0) as [pskId],\r\n"
           + "            Convert(bit, (case when ISNULL(psk_Id,0) > 0 then 1 else 0 end)) as [WSklepie],\r\n"
           + "            ISNULL(psk_IdSklepu,0) as SklepId,\r\n"
           + "            ISNULL(psk_SK,'') as [SK],\r\n"
           + "            ISNULL(psk_Atrybut,0) as AtrybutId,            \r\n"
           + "            ISNULL(psk_Modyfikacja, '2001-01-01') as Aktualizacja,\r\n"
           + "            ISNULL(psk_Cena, 0) as [CenaAktualizacji],\r\n"
           + "            ISNULL(psk_Ilosc, 0) as [IloscAktualizacji]\r\n"
           + "from (select  Cast(1 as bit) as Eksport,\r\n"
           + "         cast(Row_Number() OVER (ORDER BY {48}) as int) AS LP, \r\n"
           + "         case when isnull(w.aw_Id,0) >0 then (10000000 + w.aw_Id) \r\n"
           + "              when @sendAtrybut='1' and ISNULL([atrw_Atrybut],'')='Odbiór' then (20000000 + [atrw_Id])\r\n"
           + "              else a.Id end [Id], \r\n"
           + "         a.Id as [IdP],\r\n"
           + "         case when a.Model_Id is not null  and {65} = '0' then 'Atrybut'              \r\n"
           + "              when @sendAtrybut='1' and LEN([atrw_Symbol]) > 0  then 'Atrybut'\r\n"
           + "              when @sendAtrybut='1' and ({48} like @likeAtrybutu or ISNULL([atrw_Atrybut],'')='Odbiór') then 'Atrybut' \r\n"
           + "              when isnull(w.aw_Id,0) >0 then 'Wirtualny' \r\n"
           + "              when a.Rodzaj_Id=4 then 'Komplet'\r\n"
           + "              else 'Produkt' end\r\n"
           + "                as [Typ], \r\n"
           + "              case when a.Rodzaj_Id=4 then 'Komplet'                   \r\n"
           + "                   else 'Produkt' end as [ERPType],  \r\n"
           + "        case \r\n"
           + "              when isnull(w.aw_Id,0) >0 then  ({48} + '.' + CAST( w.aw_Id as nvarchar(255)) {64})\r\n"
           + "              when @sendAtrybut='1' and LEN([atrw_Symbol])>0 then ([atrw_Symbol] {64})\r\n"
           + "              when @sendAtrybut='1' and ISNULL([atrw_Atrybut],'')='Odbiór' then ({48} + @znakAtrybutu + [atrw_Wartosc] {64})\r\n"
           + "              else {48} end [Symbol],\r\n"
           + "         case\r\n"
           + "              when @sendAtrybut='1' and LEN([atrw_Rodzic]) > 0 then (atrw_Rodzic {64})\r\n"
           + "              when @sendAtrybut='1' and {48} like @likeAtrybutu then (ralrotro.[dbo].[fnSplit](0, {48}, @znakAtrybutu)  {64})\r\n"
           + "              when @sendAtrybut='1' and ISNULL([atrw_Atrybut],'')='Odbiór' then ({48}  {64})\r\n"
           + "              when isnull(w.aw_Id,0) >0 then {48}               \r\n"
           + "              else '' end  as [Parent], \r\n"
           + "         Cast(0 as decimal (15,2)) as StanZamiennik,\r\n"
           + "         case when isnull(w.aw_Id,0) >0 and ISNULL(aw_BezNazwy,0) = 0 then (w.aw_Nazwa {64})  else {3} end  [Nazwa],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu  or ISNULL([atrw_Atrybut],'')='Odbiór' or LEN(atrw_Symbol)>0) then atrw_Atrybut else '' end as [Atrybut],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu  or ISNULL([atrw_Atrybut],'')='Odbiór' or LEN(atrw_Symbol)>0) then atrw_Wartosc else '' end as [Wartosc],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut2) > 0 and atrw_Atrybut  <> atrw_Atrybut2 then atrw_Atrybut2 else '' end as [Atrybut2],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut2) > 0 and atrw_Atrybut  <> atrw_Atrybut2 then atrw_Wartosc2 else '' end as [Wartosc2],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut3) > 0 then atrw_Atrybut3 else '' end as [Atrybut3],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut3) > 0 then atrw_Wartosc3 else '' end as [Wartosc3],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut4) > 0 then atrw_Atrybut4 else '' end as [Atrybut4],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut4) > 0 then atrw_Wartosc4 else '' end as [Wartosc4],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut5) > 0 then atrw_Atrybut5 else '' end as [Atrybut5],\r\n"
           + "         case when @sendAtrybut='1' and ({48} like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut5) > 0 then atrw_Wartosc5 else '' end as [Wartosc5],\r\n"
           + "          Cast (0 as decimal (15,2)) as [Stan],\r\n"
           + "         Cast (0 as decimal (15,2)) as [StanSkladniki],\r\n"
           + "         Cast (0 as decimal (15,2)) as [StanKomplet],\r\n"
           + "        Cast (0 as decimal (15,2)) as [StanDefault],\r\n"
           + "        Cast (ISNULL(aw_Ilosc,0) as decimal (15,2)) as [StanWirtualny],\r\n"
           + "        Cast (0 as decimal (15,2)) as [StanMinimalny],\r\n"
           + "        Cast (0 as decimal (15,2)) [Rezerwacja],  \r\n"
           + "        {68}\r\n"
           + "        {78}\r\n"
           + "        {79}\r\n"
           + "        Cast (ISNULL(a.[IsInRecycleBin],0) as bit) [Disabled],\r\n"
           + "        Cast (ISNULL([aw_BezKonca],0) as bit) as [WithoutEnd],\r\n"
           + "        IsNull(a.CenaEwidencyjna,0)  [CenaZakupu],\r\n"
           + "        ISNULL(cena1.CenaNetto,0) [Netto],\r\n"
           + "        ISNULL(cena1.CenaBrutto,0) [Brutto],\r\n"
           + "        ISNULL(cena2.CenaNetto,0) [Netto2],\r\n"
           + "        ISNULL(cena2.CenaBrutto,0) [Brutto2],\r\n"
           + "        ISNULL(cena3.CenaNetto,0) [Netto3],\r\n"
           + "        ISNULL(cena3.CenaBrutto,0) [Brutto3],\r\n"
           + "        ISNULL(cena4.CenaNetto,0) [Netto4],\r\n"
           + "        ISNULL(cena4.CenaBrutto,0) [Brutto4],\r\n"
           + "        ISNULL(cena5.CenaNetto,0) [Netto5],\r\n"
           + "        ISNULL(cena5.CenaBrutto,0) [Brutto5],\r\n"
           + "        ISNULL(cena6.CenaNetto,0) [Netto6],\r\n"
           + "        ISNULL(cena6.CenaBrutto,0) [Brutto6],\r\n"
           + "        ISNULL(cena7.CenaNetto,0) [Netto7],\r\n"
           + "        ISNULL(cena7.CenaBrutto,0) [Brutto7],\r\n"
           + "        ISNULL(cena8.CenaNetto,0) [Netto8],\r\n"
           + "        ISNULL(cena8.CenaBrutto,0) [Brutto8],\r\n"
           + "        ISNULL(cena9.CenaNetto,0) [Netto9],\r\n"
           + "        ISNULL(cena9.CenaBrutto,0) [Brutto9],\r\n"
           + "        waluta.Symbol [Waluta],\r\n"
           + "        waluta2.Symbol [Waluta2],\r\n"
           + "        waluta3.Symbol [Waluta3],\r\n"
           + "        waluta4.Symbol [Waluta4],\r\n"
           + "        waluta5.Symbol [Waluta5],\r\n"
           + "        waluta6.Symbol [Waluta6],\r\n"
           + "        waluta7.Symbol [Waluta7],\r\n"
           + "        waluta8.Symbol [Waluta8],\r\n"
           + "        waluta9.Symbol [Waluta9],\r\n"
           + "case when @rabatWCennikuPromocja = 1 and ISNULL(cena1.RabatDomyslny,0) > 0 then cast (Round(cena1.CenaNetto   * (1 - (cena1.RabatDomyslny)), 2) as decimal(15,4))  else cast (ISNULL({45},0) as decimal(15,4)) end  [CenaPromo],\r\n"
           + "case when @rabatWCennikuPromocja = 1 and ISNULL(cena1.RabatDomyslny,0) > 0 then cast (Round(cena1.CenaBrutto * (1 - (cena1.RabatDomyslny)),2) as decimal(15,2)) else cast (ISNULL({46},0) as decimal(15,2)) end [CenaPromoB],\r\n"
           + "cast (ISNULL({49},0) as decimal(15,4)) [CenaPromoHurt],\r\n"
           + "cast (ISNULL({50},0) as decimal(15,2)) [CenaPromoHurtB],\r\n"
           + "ISNULL(cenaSRP.CenaNetto,0)  [CenaSRP],\r\n"
           + "ISNULL(cenaSRP.CenaBrutto ,0)  [CenaSRPB],\r\n"
           + "case when @ExpAtrybutWaga=1 and @sendAtrybut='1' and ISNULL([atrw_Atrybut],'')='Odbiór' and (Select TOP 1 [MagazynGlowny] from  [ModelDanychContainer].[Magazyny] Where Nazwa=([atrw_Wartosc] {64}))=1 then 0 \r\n"
           + "     when @ExpAtrybutWaga=1 and @sendAtrybut='1' and ISNULL([atrw_Atrybut],'')='Odbiór' and (Select TOP 1 [MagazynGlowny] from  [ModelDanychContainer].[Magazyny] Where Nazwa=([atrw_Wartosc] {64}))=0 then 1\r\n"
           + "     when {30} is null then 0\r\n"
           + "     when ISNUMERIC(Replace({30}, ',' , '.')) <> 0 and LEN({30}) > 0 and {30} is not null then CONVERT(decimal(15,3), Replace({30}, ',' , '.'))\r\n"
           + "     else -1 end as [Waga],\r\n"
           + "       (vat.Stawka * 100) [StawkaVAT],\r\n"
           + "       (vatZakup.Stawka * 100) [StawkaVATZakupu],\r\n"
           + "       vat.Symbol [SymbolVAT],\r\n"
           + "        vatZakup.Symbol [SymbolVATZakupu],\r\n"
           + "       IsNULL(a.[PKWiU],'') [PKWIU],     \r\n"
           + "       cast(case when {13} is not null and LEN({13})>0 then IsNULL({13},'0') else 'Brak' end as nvarchar(255)) [Producent],\r\n"
           + "       case when producent.Id is not null and '{13}' = 'producent.NazwaSkrocona' then IsNULL(producent.Id,0) else -1 end [ProducentId],\r\n"
           + "       ISNULL(pro.Symbol, '') as [ProducentCode],\r\n"
           + "       ISNULL(pro.Nazwa, '') as [ProducerName], \r\n"
           + "       cast(case when UPPER({33})='TAK' then 1 else 0 end as bit) [Nowosc],\r\n"
           + "       cast(case when @rabatWCennikuPromocja = 1 and ISNULL(cena1.RabatDomyslny,0) > 0 then 1 when UPPER({47})='TAK' or {82} > 0 then 1 else 0 end as bit) [Promocja],\r\n"
           + "       cast(case when UPPER({51})='TAK' then 1 else 0 end as bit) [PromocjaHurt],\r\n"
           + "       cast(case when @rabatWCennikuPromocja = 1 and ISNULL(cena1.RabatDomyslny,0) > 0 then DATEADD(DAY, 1 , GETDATE()) when {52} is null or LEN({52}) = 0 then '2001-01-01 00:00:01' else {52} end as datetime) [DataPromocji],\r\n"
           + "       cast(case when {56} is null or LEN({56}) = 0 then '2001-01-01 00:00:01' else {56} end as datetime) [DataPromocjiHurt],\r\n"
           + "       cast(case when UPPER({35})='TAK' then 1 else 0 end as bit) [Start],\r\n"
           + "       cast(case when UPPER({36})='TAK' then 1 else 0 end as bit) [BestSeller],\r\n"
           + "       cast(case when UPPER({37})='TAK' then 1 else 0 end as bit) [Zapowiedz],\r\n"
           + "       cast(case when UPPER({38})='TAK' then 1 else 0 end as bit) [DostawaGratis],\r\n"
           + "       cast(case when UPPER({39})='TAK' then 1 else 0 end as bit) [Wyprzedaz],\r\n"
           + "       cast({41} as nvarchar(50)) [WyborSpedytora],\r\n"
           + "       cast({59} as nvarchar(50)) [Gabaryt],\r\n"
           + "       cast({67} as nvarchar(50)) [Lokalizacja],\r\n"
           + "       cast(case when UPPER({62})='TAK' then 1 else 0 end as bit) [Negocjacja],\r\n"
           + "       cast({54} as nvarchar(4000)) [Skrot],\r\n"
           + "       case  when ISNULL(DATALENGTH(w.aw_Opis), 0 ) > 0 and ISNULL(aw_BezOpisu,0) = 0 then  cast((w.aw_Opis {64}) as ntext) else cast({63} as ntext)  end [Opis],\r\n"
           + "       jm.Symbol [JM],\r\n"
           + "       Cast (0 as bit) CenaJednostkowa,\r\n"
           + "       jm.Symbol as MiaraCenyJednostkowej,\r\n"
           + "       Cast(1 as decimal(15,2)) as PrzelicznikCenyJednostkowej,\r\n"
           + "       a.StronaWWW as [Url],\r\n"
           + "        cast('2000-01-01 00:00:01' as datetime) [Dostawa],\r\n"
           + "ISNULL(aw_Id,0) as Wirtualny,\r\n"
           + "IsNULL(dostawca.NazwaSkrocona,'Brak') [Dostawca],\r\n"
           + "d.Symbol [NumerDostawcy],\r\n"
           + "a.Uwagi [Uwagi],\r\n"
           + "ISNULL(KodCN, '') as [CodeCN], \r\n"
           + "''  as [CountryOfOrigin], \r\n"
           + "case when isnull(w.aw_Id, 0) > 0 and LEN(ISNULL(w.aw_EAN {64},'')) > 0 then w.aw_EAN {64} else IsNull(kod.Kod,'') end [KodKreskowy],\r\n"
           + "cast({2} as nvarchar(50)) [InneZdjecie], \r\n"
           + "cast({10} as nvarchar(50)) [OpisDostepnosci],\r\n"
           + "'' as [CzasDostepny],\r\n"
           + "'' as [CzasNiedostepny],\r\n"
           + "cast(0 as int) as [IdCzasJest],\r\n"
           + "cast(0 as int) as [IdCzasNiema],\r\n"
           + "'' as [WartoscDostepny],\r\n"
           + "'' as [WartoscNiedostepny],\r\n"
           + "ISNULL(grupa.Id,0) as [Grupa],\r\n"
           + "ISNULL(grupa.Nazwa, '') as [NazwaGrupy],\r\n"
           + "0 as [KategoriaProwizyjna],\r\n"
           + "cast({57} as nvarchar(255)) Flaga,\r\n"
           + "cast({58} as nvarchar(255))  [FlagaWartosc],\r\n"
           + "cast(ISNULL(j.RozmiarWysokosc,0) as decimal(15,2)) as [Wysokosc],\r\n"
           + "cast(ISNULL(j.RozmiarSzerokosc,0) as decimal(15,2)) as [Szerokosc],\r\n"
           + "cast(ISNULL(j.RozmiarDlugosc,0) as decimal(15,2)) as [Glebokosc], \r\n"
           + "Convert(bit, (case when ISNULL(a.[IsInRecycleBin],'0')='1' then 1 when {61}='1' then 0 else 1 end)) as Ukryty,\r\n"
           + "cast({74} as nvarchar(50)) [PoleDodatkowe1],\r\n"
           + "cast({75} as nvarchar(50)) [PoleDodatkowe2],\r\n"
           + "cast({76} as nvarchar(50)) [PoleDodatkowe3],\r\n"
           + "cast({77} as nvarchar(50)) [PoleDodatkowe4],\r\n"
           + "cast(1 as decimal(15,2)) as Przelicznik,\r\n"
           + "CASE    WHEN a.Rodzaj_Id<>4 then  cast('-1' as int) \r\n"
           + "        WHEN [pro_Typ] IS NULL or pro_Typ = -1 THEN 0 ELSE [pro_Typ] END  as SposobLiczeniaKompletow\r\n"
           + "from [ModelDanychContainer].[Asortymenty] a\r\n"
           + "{69}\r\n"
           + "LEFT JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on (j.[AsortymentSprzedazy_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[JednostkiMiar] jm on (j.[JednostkaMiary_Id]=jm.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[KodyKreskowe] kod on (kod.[JednostkaMiaryAsortymentu_Id]=j.Id)\r\n"
           + "Left JOIN [ModelDanychContainer].[DaneAsortymentuDlaPodmiotow] d on (d.[Asortyment_Id]=a.Id and d.[Rola]=2)\r\n"
           + "Left JOIN [ModelDanychContainer].[Podmioty] dostawca on (dostawca.Id=d.[Podmiot_Id])\r\n"
           + "Left JOIN [ModelDanychContainer].[DaneAsortymentuDlaPodmiotow] pro on (pro.[Asortyment_Id]=a.Id and (pro.[Rola]=3 or pro.[Rola]=1))\r\n"
           + "Left JOIN [ModelDanychContainer].[Podmioty] producent on (producent.Id=pro.[Podmiot_Id])\r\n"
           + "Left JOIN [ModelDanychContainer].[GrupyAsortymentu] grupa on (grupa.Id = a.[Grupa_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena1 on (cena1.[Cennik_Id]={4} and cena1.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena2 on (cena2.[Cennik_Id]={6} and cena2.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena3 on (cena3.[Cennik_Id]={14} and cena3.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena4 on (cena4.[Cennik_Id]={16} and cena4.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena5 on (cena5.[Cennik_Id]={18} and cena5.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena6 on (cena6.[Cennik_Id]={20} and cena6.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena7 on (cena7.[Cennik_Id]={22} and cena7.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena8 on (cena8.[Cennik_Id]={24} and cena8.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cena9 on (cena9.[Cennik_Id]={26} and cena9.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cenaSRP on (cenaSRP.[Cennik_Id]={28} and cenaSRP.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[PozycjeCennika] cenaPromo on (cenaPromo.[Cennik_Id]={8} and cenaPromo.[Asortyment_Id]=a.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen1 on (cena1.[Cennik_Id]=poziomCen1.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen2 on (cena2.[Cennik_Id]=poziomCen2.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen3 on (cena3.[Cennik_Id]=poziomCen3.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen4 on (cena4.[Cennik_Id]=poziomCen4.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen5 on (cena5.[Cennik_Id]=poziomCen5.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen6 on (cena6.[Cennik_Id]=poziomCen6.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen7 on (cena7.[Cennik_Id]=poziomCen7.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen8 on (cena8.[Cennik_Id]=poziomCen8.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Cenniki] poziomCen9 on (cena9.[Cennik_Id]=poziomCen9.Id)\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta on (waluta.Id=poziomCen1.[Waluta_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta2 on (waluta2.Id=poziomCen2.[Waluta_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta3 on (waluta3.Id=poziomCen3.[Waluta_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta4 on (waluta4.Id=poziomCen4.[Waluta_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta5 on (waluta5.Id=poziomCen5.[Waluta_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta6 on (waluta6.Id=poziomCen6.[Waluta_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta7 on (waluta7.Id=poziomCen7.[Waluta_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta8 on (waluta8.Id=poziomCen8.[Waluta_Id])\r\n"
           + "LEFT JOIN [ModelDanychContainer].[Waluty] waluta9 on (waluta9.Id=poziomCen9.[Waluta_Id])\r\n"
           + "Inner JOIN [ModelDanychContainer].[StawkiVat] vat on (vat.Id=a.[StawkaVatSprzedaz_Id])\r\n"
           + "Inner JOIN [ModelDanychContainer].[StawkiVat] vatZakup on (vatZakup.Id=a.[StawkaVatKupno_Id])\r\n"
           + "LEFT JOIN {1}.dbo.allegro_wirtualne w on (w.aw_Produkt=a.Id and (w.aw_Symbol {64})=a.Symbol and {61}='1' and (w.aw_SklepId is null or w.aw_SklepId=@sklep))                         \r\n"
           + "LEFT JOIN [ModelDanychContainer].[FlagiWlasne] f on (f.Id=a.[FlagaWlasna_Id])\r\n"
           + "{42}\r\n"
           + "{11}\r\n"
           + "{44}\r\n"
           + "{12}\r\n"
           + "{40}\r\n"
           + "Left JOIN {1}.dbo.atrybuty_produkty on (a.Id=atrw_Subiekt and atrw_Sklep=@sklep) \r\n"
           + "LEFT JOIN {1}.[dbo].[produkty] on ([pro_ProduktId] = a.Id and pro_Sklep = @sklep)\r\n"
           + "Where @tylkoZaktualizowane='1' \r\n"
           + "or ({80} a.IsInRecycleBin = 0 and {61} = 1 {60} and (a.Rodzaj_Id <> 4 or @bezZestawu='0') and (@zeZdjeciami=0 or (case when @sendAtrybut='1' and {48} like @likeAtrybutu then 1 else 0 end)=1 or (Select Count(1) from [ModelDanychContainer].[Asortymenty] aa INNER JOIN [ModelDanychContainer].[MediaDokumentElementy_MediaDokumentElement_Asortyment] az on  (az.[Obiekt_Id]=aa.Id) Where aa.Id=a.Id) > 0)) \r\n"
           + "and LEN({48})>0 ) P\r\n"
           + "Left JOIN {1}.dbo.produkty_sklep on (P.Symbol=psk_Kod and psk_Sklep=@sklep and psk_Dystrybutor={81})\r\n"
           + "Order by [Symbol]";
        }
        /// <summary>
        /// Group list with an Id 0 ' -bez wyboru- ' row, sorted by name; the 0 is cast to int to
        /// match the real Ids.
        /// </summary>
        public string AllegroGrupy()
        {
            return "Select Cast(0 as int) as Id, ' -bez wyboru- ' as  Nazwa UNION Select [Id] as Id, [Nazwa] as Nazwa from [ModelDanychContainer].[GrupyAsortymentu] Order by 2";
        }
        /// <summary>
        /// Returns an empty string.
        /// </summary>
        public string AllegroGrupyTree()
        {
            return "";
        }
        public string wirtualneKomplety()
        {
            // Both parameters must be bound; @p1 is used only in the left join, so it never
            // removes components.
            return "Select a.Id as tw_Id, a.Symbol as tw_Symbol, k.Ilosc as kpl_Liczba, ISNULL(awz_Id,0) as awz_Id from [ModelDanychContainer].[SkladnikiKompletu] k "
                      + "Inner JOIN [ModelDanychContainer].[Asortymenty] a on (k.[Skladnik_Id] = a.Id) "
                      + "Left JOIN ralrotro.dbo.allegro_wirtualne_zestawy on (awz_Wirtualne=@p1 and awz_Produkt=k.[Skladnik_Id]) "
                      + " Where k.Komplet_Id=@p0";
        }
        public string wirtualneSkladniki()
        {
            // The '@p1 is null' test lets one statement serve both the all-components case and the
            // single-component case.
            return "SELECT a.Symbol as  tw_Symbol, k.[Skladnik_Id] as kpl_IdSkladnik "
                      + "FROM [ModelDanychContainer].[SkladnikiKompletu] k "
                      + "Inner JOIN [ModelDanychContainer].[Asortymenty] a on (k.[Skladnik_Id] = a.Id) "
                      + " Where k.Komplet_Id=@p0 and (@p1 is null or k.Skladnik_Id=@p1)";
        }
        public string AllegroZaladujMape()
        {
            // {0} is not bracketed, so it must already be a valid name, bare or bracketed. Map
            // rows whose group or feature is missing still appear, with null or '' names.
            return "Select akm.akm_Kategoria as [Kategoria], kat.Name as [Nazwa], akm.akm_Mapa as [Group], grt.Nazwa [GroupName], akm.akm_MapaCecha as [Feature], ISNULL(ca.Nazwa, '') as [FeatureName], [akm_Szablon] as [Szablon], [akm_Cennik] as [Cennik], [akm_PoziomCenowy] as [PoziomCenowy], [akm_KupTeraz] as [KupTeraz] "
                  + " from [ralrotro].[dbo].[allegro_categories_map] akm LEFT JOIN {0}.[ModelDanychContainer].[GrupyAsortymentu] grt on (grt.Id =akm.akm_Mapa) LEFT JOIN ralrotro.dbo.allegro_categories kat on(kat.Id= akm.akm_Kategoria)"
                  + "LEFT JOIN {0}.[ModelDanychContainer].[CechyAsortymentu] ca on (ca.Id =akm.akm_MapaCecha) Where akm_Sklep=@p0 and (@p1 is null or akm_Kategoria=@p1) ";
        }
        public string AllegroZaladujMape2()
        {
            // The group name column is spelled GoupName here but GroupName in AllegroZaladujMape,
            // so a reader must use the spelling of the method it ran.
            return " Select akm.akm_Kategoria as [Kategoria], kat.Name as [Nazwa], '' as [Path], akm.akm_Mapa as [Group], grt.Nazwa [GoupName], akm.akm_MapaCecha as [Feature], ISNULL(ca.Nazwa, '') as [FeatureName], [akm_Szablon] as [Szablon], [akm_Cennik] as [Cennik], [akm_PoziomCenowy] as [PoziomCenowy], [akm_KupTeraz] as [KupTeraz] "
                  + " from [ralrotro].[dbo].[allegro_categories_map] akm LEFT JOIN {0}.[ModelDanychContainer].[GrupyAsortymentu] grt ON (grt.Id = akm.akm_Mapa) LEFT JOIN ralrotro.dbo.allegro_categories kat on (kat.Id=akm.akm_Kategoria) "
                  + "LEFT JOIN {0}.[ModelDanychContainer].[CechyAsortymentu] ca on (ca.Id =akm.akm_MapaCecha) Where akm.akm_Sklep=@p0";
        }
        /// <summary>
        /// Products with SerwisAukcyjny '1' and a non-empty symbol {0}. The first branch takes
        /// units that are their own base unit, the second takes units with no base link, and UNION
        /// merges identical rows. VAT is shown as a percentage, so 0.23 becomes 23.00.
        /// </summary>
        public string AllegroParowanie()
        {
            // {1} is extra join text spliced only into the first branch, while {2} holds extra
            // predicates starting with 'and' and appears in both branches. The second branch's
            // inner join drops products without such a unit.
            return "select A.ID [Id], " + System.Environment.NewLine
            + "{0} [Symbol], " + System.Environment.NewLine
            + "A.Nazwa [Nazwa], " + System.Environment.NewLine
            + "Cast((Isnull(vat.Stawka,0) * 100) as decimal(15,2)) [VAT], " + System.Environment.NewLine
            + "jm.Symbol as [JM], " + System.Environment.NewLine
            + "Cast(1  as decimal(15,2)) as [Ilosc], " + System.Environment.NewLine
            + "A.[Grupa_Id] as Kategoria, " + System.Environment.NewLine
            + "ISNULL(kod.Kod, '') as EAN," + System.Environment.NewLine
            + "'' as PartNumber, " + System.Environment.NewLine
            + "0 as DystrybutorId " + System.Environment.NewLine
            + "from [ModelDanychContainer].[Asortymenty] A " + System.Environment.NewLine
            + "LEFT JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on (j.[Asortyment_Id] = A.Id and j.AsortymentPodstawowej_Id = j.Asortyment_Id) " + System.Environment.NewLine
            + "LEFT JOIN [ModelDanychContainer].[JednostkiMiar] jm on(j.[JednostkaMiary_Id] = jm.Id) " + System.Environment.NewLine
            + "LEFT JOIN [ModelDanychContainer].[KodyKreskowe] kod on (kod.[JednostkaMiaryAsortymentu_Id]=j.Id) " + System.Environment.NewLine
            + "Inner JOIN [ModelDanychContainer].[StawkiVat] vat on (vat.Id = A.[StawkaVatSprzedaz_Id]) " + System.Environment.NewLine
            + "{1}" + System.Environment.NewLine
            + "Where A.IsInRecycleBin = 0 and A.[SerwisAukcyjny]='1' and LEN({0}) > 0 {2} " + System.Environment.NewLine
            + " UNION SELECT" + System.Environment.NewLine
            + "A.ID [Id], " + System.Environment.NewLine
           + "{0} [Symbol], " + System.Environment.NewLine
           + "A.Nazwa [Nazwa], " + System.Environment.NewLine
           + "Cast((Isnull(vat.Stawka,0) * 100) as decimal(15,2)) [VAT], " + System.Environment.NewLine
           + "jm.Symbol as [JM], " + System.Environment.NewLine
           + "Cast(1  as decimal(15,2)) as [Ilosc], " + System.Environment.NewLine
           + "A.[Grupa_Id] as Kategoria, " + System.Environment.NewLine
           + "ISNULL(kod.Kod, '') as EAN, " + System.Environment.NewLine
           + "'' as PartNumber, " + System.Environment.NewLine
           + "0 as DystrybutorId " + System.Environment.NewLine
            + "from [ModelDanychContainer].[Asortymenty] A " + System.Environment.NewLine
           + "INNER JOIN [ModelDanychContainer].[JednostkiMiarAsortymentow] j on (j.[Asortyment_Id] = A.Id and j.AsortymentPodstawowej_Id is null) " + System.Environment.NewLine
           + "LEFT JOIN [ModelDanychContainer].[JednostkiMiar] jm on(j.[JednostkaMiary_Id] = jm.Id) " + System.Environment.NewLine
           + "LEFT JOIN [ModelDanychContainer].[KodyKreskowe] kod on (kod.[JednostkaMiaryAsortymentu_Id]=j.Id) " + System.Environment.NewLine
           + "Inner JOIN [ModelDanychContainer].[StawkiVat] vat on (vat.Id = A.[StawkaVatSprzedaz_Id]) " + System.Environment.NewLine
           + "Where A.IsInRecycleBin = 0 and A.[SerwisAukcyjny]='1' and LEN({0}) > 0 {2} ";


        }

        public string AllegroKategorieProdukty()
        {
            // Every live product is returned, linked or not, so the grid can tick and untick rows.
            return "select t.Id [ID], t.Symbol [Symbol], t.Nazwa [Nazwa], Convert(bit, (case when aprokat_Id is Null then 0 else 1 end)) [Zaznacz], t.SerwisAukcyjny [Aukcja] "
                    + "from [ModelDanychContainer].[Asortymenty] t "
                    + "Left JOIN {0}.dbo.allegro_produkty_kategorie on (aprokat_Sklep=@sklep and aprokat_Produkt=t.Id and aprokat_Kategoria=@kategoria) Where t.IsInRecycleBin = 0";
        }

        /// <summary>
        /// Transactions of shop {0} whose aut_Data is under {1} days old, with the document they
        /// produced.
        /// </summary>
        public string AllegroZamowieniaPobrane()
        {
            // The document join is a left join, so a transaction without a document still appears,
            // with a null number.
            return "SELECT aut_Id as Id, [au_Aukcja] as Aukcja, [aut_TransakcjaGuid] as Transakcja, [aut_IdProgramu] as ProgramId, [aut_Email] as email, [NumerWewnetrzny_PelnaSygnatura] as Zamowienie, [NumerZewnetrzny] as Oryginal, [au_Symbol] as [Symbol], [DataWprowadzenia] as [Data]"
                        + "FROM ralrotro.[dbo].[allegro_aukcje_trans] INNER JOIN ralrotro.[dbo].[allegro_aukcje] on (aut_Aukcja =[au_Id] and [au_Sklep] = {0} and DATEDIFF ( day , [aut_Data], GETDATE()) < {1}) LEFT JOIN [ModelDanychContainer].[Dokumenty] on ([Id]=[aut_IdProgramu])";
        }

        /// <summary>
        /// Delegates to nazwyCen, so any change to that query applies here too.
        /// </summary>
        public string AllegroNazwyCen()
        {
            // The call returns a new string each time.
            return nazwyCen();
        }
        /// <summary>
        /// Related-product pairs for shop {1} where both the master and the slave are paired in
        /// produkty_sklep. {0} is the symbol column and {2} the database holding the link tables.
        /// </summary>
        public string NowePowiazane()
        {
            // A variant adds '.aw_Id' to the symbol, so ABC with variant 4 becomes ABC.4. Each
            // matching variant of either side repeats the pair. Links with no shop or with shop
            // {1} qualify.
            return "SELECT a.Id as [Id],  "
                  + "case when aw.[aw_Id] is null then a.{0} else a.{0} + '.' + Cast(aw.[aw_Id] as nvarchar(10)) end as [Master] , "
                  + "case when bw.[aw_Id] is null then b.{0} else b.{0} + '.' + Cast(bw.[aw_Id] as nvarchar(10)) end as [Slave] , "
                  + " [propod_Akcesoria] as [Akcesoria] , sm.[psk_IdSklepu] as MasterId, ss.[psk_IdSklepu] as SlaveId, '' as EAN "
                  + " FROM {2}.dbo.[produkty_powiazane] p "
                  + " INNER JOIN {2}.[dbo].[produkty_sklep] sm on (p.[propod_Master]=sm.[psk_Produkt] and sm.[psk_Sklep]={1}) "
                  + " INNER JOIN {2}.[dbo].[produkty_sklep] ss on (p.[propod_Slave]=ss.[psk_Produkt] and ss.[psk_Sklep]={1}) "
                  + " INNER JOIN [ModelDanychContainer].[Asortymenty] a on (a.Id=propod_Master) "
                  + " INNER JOIN [ModelDanychContainer].[Asortymenty] b on (b.Id=propod_Slave) "
                  + " LEFT JOIN {2}.dbo.[allegro_wirtualne] aw on ((aw.[aw_SklepId]={1} or aw.[aw_SklepId] is null ) and aw.[aw_Produkt]=a.Id) "
                  + " LEFT JOIN {2}.dbo.[allegro_wirtualne] bw on ((bw.[aw_SklepId]={1} or bw.[aw_SklepId] is null ) and bw.[aw_Produkt]=b.Id) "
                  + " Where ISNULL(propod_Sklep,0) = 0 or propod_Sklep={1} ";
        }
        /// <summary>
        /// Candidate list for building relations: products flagged SerwisAukcyjny or
        /// SklepInternetowy. {0} is the name expression, {1} the symbol, {2} the shop, and {3} the
        /// cross-link column.
        /// </summary>
        public string SymbolPowiazane()
        {
            // Each variant adds a row whose symbol has '.aw_Id' appended. WiazanieKrzyzowe is ''
            // when {3} is empty, and null when {3} is null.
            return "SELECT  Cast(1 as bit) as Eksport, Cast(0 as bit) as Dodaj, a.[Id] as [Id],  "
                  + "ISNULL(aw_Id,0) as Wirtualny , case when [aw_Id] is null then {1} else {1} + '.' + Cast([aw_Id] as nvarchar(10)) end as Symbol,  "
                  + "{0} as [Nazwa] , a.[Opis] as [Opis], case when LEN({3}) > 0 then {3} else '' end as WiazanieKrzyzowe "
                  + "FROM [ModelDanychContainer].[Asortymenty] a LEFT JOIN ralrotro.dbo.[allegro_wirtualne] on (([aw_SklepId]={2} or [aw_SklepId] is null) and [aw_Produkt]=a.Id) Where a.[SerwisAukcyjny]='1' or a.SklepInternetowy='1'";
        }
        /// <summary>
        /// Slaves of master {2} in database {4}, for shop {3} or with no shop. {5} is 0 or 1 and
        /// selects plain relations or accessories.
        /// </summary>
        public string ShowPowiazane()
        {
            // {0} and {1} are the name and symbol expressions over alias a.
            return "SELECT propod_Id as  [Id] ,    "
                 + "{1} as [Symbol] , {0} as [Nazwa] ,    "
                   + "a.[Opis] as [Opis] FROM {4}.dbo.[produkty_powiazane]  "
                   + "INNER JOIN [ModelDanychContainer].[Asortymenty]  a on (a.Id=propod_Slave)"
                   + " Where propod_Master={2} and   "
                     + "     (propod_Sklep is null or propod_Sklep={3})   "
                     + "     and ISNULL(propod_Akcesoria,0) = {5} ";
        }
        /// <summary>
        /// Inserts the missing master-slave pairs between products that share GrupaZamiennikow,
        /// with Akcesoria 0 and no shop. A group of three products yields up to six ordered pairs.
        /// </summary>
        public string InsertPowiazane()
        {
            // The insert targets {0}, while the existence check reads
            // ralrotro.dbo.produkty_powiazane, so both must be the same table for reruns to skip
            // existing pairs. Products with a null group never qualify, because the IN test is
            // false for null.
            return "INsert INTO {0}.[dbo].[produkty_powiazane] " 
            + System.Environment.NewLine + "   ([propod_Master],[propod_Slave],[propod_Akcesoria],[propod_Sklep]) " 
            + System.Environment.NewLine + "Select a.Id as Master , b.Id as Slave, 0, null "
            + System.Environment.NewLine + "from [ModelDanychContainer].[Asortymenty]  a " 
            + System.Environment.NewLine + "Left JOIN [ModelDanychContainer].[Asortymenty] b on(a.[GrupaZamiennikow]= b.[GrupaZamiennikow]) "
            + System.Environment.NewLine + "Left JOIN ralrotro.dbo.produkty_powiazane on([propod_Master]= a.Id and [propod_Slave]= b.id and [propod_Akcesoria]= 0) "
            + System.Environment.NewLine + "Where [propod_Id] is null and a.Id<> b.Id and a.[GrupaZamiennikow] in ("
            + System.Environment.NewLine + "       SELECT"
            + System.Environment.NewLine + "[GrupaZamiennikow]" 
            + System.Environment.NewLine + "FROM [ModelDanychContainer].[Asortymenty] " 
            + System.Environment.NewLine + "Group by [GrupaZamiennikow] " 
            + System.Environment.NewLine + "Having Count(1) > 1)";
        }

        /// <summary>
        /// Constant one-row choice list with an empty value labelled 'Brak'.
        /// </summary>
        public string KontrahentPola()
        {
            return " Select '' as wartosc , 'Brak' as nazwa ";
        }
        public string RepairCompanySKU()
        {
            // When @subiekt is larger, every row of kontrahenci is deleted and a single row with
            // Id @subiekt + 1 is inserted under IDENTITY_INSERT, so new identities continue above
            // it. For example, signatures up to s2s2150 against a maximum Id of 90 clear the table
            // and insert Id 151. Otherwise nothing changes.
            return "Declare @subiekt int, @s2s int; "
               + System.Environment.NewLine + "Set @subiekt = ISNULL((SELECT MAX(Cast(REPLACE([Sygnatura_PelnaSygnatura], 's2s2', '') as int)) "
                                                                   + "FROM [ModelDanychContainer].[Podmioty] Where Left(Sygnatura_PelnaSygnatura,4)= 's2s2'), 0); "
               + System.Environment.NewLine + "Set @s2s = ISNULL((Select MAX(kh_Id) from ralrotro.dbo.kontrahenci),0); "
               + System.Environment.NewLine + "if (@subiekt > @s2s) "
               + System.Environment.NewLine + "Begin "
               + System.Environment.NewLine + "Delete  from ralrotro.dbo.kontrahenci;     "
               + System.Environment.NewLine + "   SET IDENTITY_INSERT ralrotro.dbo.kontrahenci ON;     "
               + System.Environment.NewLine + "   Set @subiekt = @subiekt + 1;     "
               + System.Environment.NewLine + "   INSERT INTO ralrotro.dbo.kontrahenci(kh_Id, kh_Mail) "
               + System.Environment.NewLine + "               VALUES(@subiekt, cast(@subiekt as nvarchar(50)) + '@shop.example');     "
               + System.Environment.NewLine + "   SET IDENTITY_INSERT ralrotro.dbo.kontrahenci OFF;"
               + System.Environment.NewLine + "End";
        }
        /// <summary>
        /// Organisational units labelled 'Symbol - name': the branch name when present, otherwise
        /// the short name of the company linked through the head-office row.
        /// </summary>
        public string Oddzialy()
        {
            // UNION adds a 0 / '' / 'Brak ustawienia' row and removes duplicate rows. With no
            // ORDER BY, its position in the result is not fixed.
            return @"SELECT 
                JO.[Id], JO.[Symbol],
                CASE WHEN JOD.[Nazwa] IS NULL THEN CONCAT(JO.[Symbol], ' - ', P.NazwaSkrocona) ELSE CONCAT(JO.[Symbol], ' - ', JOD.[Nazwa]) END Nazwa

                FROM [ModelDanychContainer].[JednostkiOrganizacyjne] JO
                LEFT JOIN [ModelDanychContainer].[JednostkiOrganizacyjne_Oddzial] JOD ON (JO.[Id] = JOD.[Id])
                LEFT JOIN  [ModelDanychContainer].[JednostkiOrganizacyjne_Centrala] JOC ON (JOC.[Id] = JO.[Id])
                LEFT JOIN [ModelDanychContainer].[Firmy] F ON (JOC.[MojaFirma_Id] = F.[Id] AND F.[__MdmDiscriminator__] = 'MojaFirma')
                LEFT JOIN [ModelDanychContainer].[Podmioty] P ON (P.[Id] = F.[Firma_Podmiot_Id])
                UNION SELECT 0, '', 'Brak ustawienia'";
        }
        /// <summary>
        /// Distinct group-feature pairs drawn from product links. Features prefixed 'ppwe:' or
        /// 'kat:' are left out, as are those starting with any cechy c_Nazwa followed by a colon.
        /// </summary>
        public string lista_grupy_cechy()
        {
            // The GROUP BY covers all four columns, so each pair appears once however many
            // products carry it.
            return "Select MG.Id as [IdGrupy], MG.Nazwa as [NazwaGrupy], MCA.Id as [IdCechy], MCA.Nazwa as [NazwaCechy] "
                  + "from [ModelDanychContainer].[CechyAsortymentuAsortyment]"
                  + "\r\n                INNER Join [ModelDanychContainer].[Asortymenty] MA on (MA.Id = Asortymenty_Id)"
                  + "\r\n                INNER JOIN [ModelDanychContainer].[GrupyAsortymentu] MG on (MA.Grupa_Id = MG.Id)"
                  + "\r\n                Inner JOIN [ModelDanychContainer].[CechyAsortymentu] MCA on (Cechy_Id=MCA.Id)"
                  + "\r\n                WHERE MCA.Nazwa NOT LIKE ('ppwe:%') AND MCA.Nazwa NOT LIKE ('kat:%') "
                  + "\r\n                AND (SELECT TOP 1 c_Id FROM [ralrotro].[dbo].[cechy] WHERE MCA.Nazwa LIKE c_Nazwa + ':%' ) IS NULL"
                  + "\r\n                group by MG.Id, MG.Nazwa, MCA.Id, MCA.Nazwa";
        }
        /// <summary>
        /// Returns an empty string.
        /// </summary>
        public string PriorytetEmail_1()
        {
            return "";
        }
        /// <summary>
        /// Returns an empty string.
        /// </summary>
        public string PriorytetEmail_2()
        {
            return "";
        }
        /// <summary>
        /// Returns an empty string.
        /// </summary>
        public string PriorytetEmail_3()
        {
            return "";
        }

        /// <summary>
        /// Constant row with Id 0, symbol 'EMO_0' and quantity 0, giving the expected column set
        /// without reading data.
        /// </summary>
        public string Sprzedano()
        {
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [Ilość]";
        }

        /// <summary>
        /// Constant row with zero prices and rn 0 under the columns a purchase price reader
        /// expects.
        /// </summary>
        public string CenaZakupu()
        {
            return "Select 0 as Id, 'EMO_0' as Symbol, cast(0 as decimal(15,2)) as [Cena], cast(0 as decimal(15,2)) as [CenaBrutto],  cast(0 as decimal(15,2)) as [rn] ";
        }

        /// <summary>
        /// Same constant shape as CenaZakupu: one zero row.
        /// </summary>
        public string UsrednionaCenaZakupu()
        {
            return "Select 0 as Id, 'EMO_0' as Symbol, cast(0 as decimal(15,2)) as [Cena], cast(0 as decimal(15,2)) as [CenaBrutto], cast(0 as decimal(15,2)) as [rn]";
        }

        /// <summary>
        /// Constant zero row whose first price column is named CenaNetto rather than Cena.
        /// </summary>
        public string SredniaArytmetycznaCenyZakupu()
        {
            return "Select 0 as Id, 'EMO_0' as Symbol, cast(0 as decimal(15,2)) as [CenaNetto], cast(0 as decimal(15,2)) as [CenaBrutto], cast(0 as decimal(15,2)) as [rn]";
        }
    }
}
