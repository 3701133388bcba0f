/*
 * Supplies SQL text for the IQuery implementation: each method returns a query string and executes
 * nothing itself. Callers fill two kinds of slots. Named parameters such as @p0, @p1, @sklep and
 * @kategoria are bound when the command runs. Numbered slots such as {0} and {1} must be
 * substituted by formatting before execution, because SQL Server cannot parse them. Most queries
 * read product, document and dictionary tables in the current database and join them to tables in
 * the ralrotro database, which some queries address through a database-name slot instead.
 */
using System;
using System.Linq;

namespace lormeVan.Get.Query
{
    internal partial class SubiektGT: IQuery
    {
        /// <summary>
        /// Adds a synthetic row with Id 0 as the no-selection entry. ORDER BY 2 sorts by Nazwa, and
        /// the leading space in that label usually places it ahead of names that start with
        /// letters.
        /// </summary>
        public String AllegroGrupy()
        {
            return "Select 0 as Id, ' -bez wyboru- ' as Nazwa UNION Select grt_Id as Id, grt_Nazwa as Nazwa from sl_GrupaTw Order by 2";
        }
        public string AllegroGrupyTree() { return String.Empty; } 
        public string wirtualneKomplety()
        {
            return "SELECT tw_Id, tw_Symbol, kpl_IdSkladnik, ISNULL(awz_Id,0) as awz_Id FROM tw_Komplet INNER JOIN tw__Towar on tw_Id = kpl_IdSkladnik Left JOIN ralrotro.dbo.allegro_wirtualne_zestawy on (awz_Wirtualne=@p1 and awz_Produkt=kpl_IdSkladnik) Where kpl_IdKomplet=@p0";

        }
        public string wirtualneSkladniki()
        {
            return "SELECT tw_Symbol, kpl_IdSkladnik FROM tw_Komplet INNER JOIN tw__Towar on tw_Id = kpl_IdSkladnik Where kpl_IdKomplet=@p0 and (@p1 is null or kpl_IdSkladnik=@p1)";

        }
        public string AllegroZaladujMape()
        {
            return "Select akm.akm_Kategoria as [Kategoria], akm.akm_Mapa as [Group], kat.Name as [Nazwa], ISNULL(grt_Nazwa, '') as [GroupName], akm.akm_MapaCecha as [Feature], ISNULL(ctw_Nazwa, '') as [FeatureName], akm.akm_Szablon as [Szablon], akm.[akm_Cennik] as [Cennik], akm.[akm_PoziomCenowy] as  [PoziomCenowy], akm.[akm_KupTeraz] as  [KupTeraz]  from [ralrotro].[dbo].[allegro_categories_map] akm " +
                    "LEFT JOIN {0}.dbo.sl_GrupaTw slg on (slg.grt_Id = akm.akm_Mapa) " +
                    "LEFT JOIN {0}.dbo.sl_CechaTw slc on (slc.ctw_Id= akm.akm_MapaCecha) " +
                    "LEFT JOIN ralrotro.dbo.allegro_categories kat on (kat.Id=akm.akm_Kategoria) " +
                    "Where akm_Sklep=@p0 and (@p1 is null or akm_Kategoria=@p1)";
        }

        public String AllegroZaladujMape2()
        {
            return "Select akm.akm_Kategoria as [Kategoria], kat.Name as [Nazwa], '' as [Path], akm.akm_Mapa as [Group], ISNULL(grt_Nazwa, '') as [GroupName], akm.akm_MapaCecha as [Feature], ISNULL(ctw_Nazwa, '') as [FeatureName], akm.akm_Szablon as [Szablon], akm.[akm_Cennik] as [Cennik], akm.[akm_PoziomCenowy] as  [PoziomCenowy], akm.[akm_KupTeraz] as  [KupTeraz] from [ralrotro].[dbo].[allegro_categories_map] akm " +
                    "LEFT JOIN {0}.dbo.sl_GrupaTw slg on (slg.grt_Id = akm.akm_Mapa) " +
                    "LEFT JOIN ralrotro.dbo.allegro_categories kat on (kat.Id=akm.akm_Kategoria) " +
                    "LEFT JOIN {0}.dbo.sl_CechaTw slc on (slc.ctw_Id= akm.akm_MapaCecha) " +
                    "Where akm.akm_Sklep=@p0 ";
                   
        }

        /// <summary>
        /// Builds a two-part UNION of products flagged for auctions. {0} is the expression shown as
        /// Symbol and must have non-zero length. {1} is text placed between the VAT join and WHERE
        /// in both parts. {2} is appended to both WHERE clauses, so it must be empty or start with
        /// AND. The first part reports the product's own unit with quantity 1.00. The second adds
        /// one row per entry in tw_JednMiary and is the only part that checks tw_Zablokowany. UNION
        /// removes rows that are identical across the two parts.
        /// </summary>
        public string AllegroParowanie()
        {
            return "select tw_Id [Id], " + Environment.NewLine +
                "{0} as [Symbol], " + Environment.NewLine +
                "tw_Nazwa as [Nazwa], " + Environment.NewLine +
                "vat_Stawka [VAT], " + Environment.NewLine +
                "tw_JednMiary [JM], cast(1 as decimal(15,2)) as [Ilosc], " + Environment.NewLine +
                "tw_IdGrupa as Kategoria, " + Environment.NewLine +
                "tw_PodstKodKresk  as EAN, '' as PartNumber, " + Environment.NewLine +
                "0 as DystrybutorId " + Environment.NewLine +
                "from tw__Towar " + Environment.NewLine +
                "JOIN sl_StawkaVAT on (tw_IdVatSp=vat_Id) " + Environment.NewLine +
                "{1} " + Environment.NewLine +
                "Where [tw_SerwisAukcyjny]='1' and Len({0}) > 0  {2} " + Environment.NewLine +
                " UNION " + Environment.NewLine +
                "select tw_Id [Id], " + Environment.NewLine +
                "{0} [Symbol], " + Environment.NewLine +
                "tw_Nazwa [Nazwa], " + Environment.NewLine +
                "vat_Stawka [VAT], " + Environment.NewLine +
                "jm_IDJednMiary [JM], " + Environment.NewLine +
                "1 as [Ilosc], " + Environment.NewLine +
                "tw_IdGrupa as Kategoria, " + Environment.NewLine +
                "tw_PodstKodKresk  as EAN, " + Environment.NewLine +
                "'' as PartNumber, " + Environment.NewLine +
                "0 as DystrybutorId " + Environment.NewLine +
                "from tw__Towar " + Environment.NewLine +
                "INNER JOIN [tw_JednMiary] on (jm_IdTowar = tw_Id) " + Environment.NewLine +
                "JOIN sl_StawkaVAT on (tw_IdVatSp=vat_Id) " + Environment.NewLine +
                "{1} " + Environment.NewLine +
                "Where [tw_Zablokowany]='0' and [tw_SerwisAukcyjny]='1' and Len({0}) > 0 {2} ";

        }
        public string AllegroKategorieProdukty()
        {
            return "select tw_Id [ID], tw_Symbol [Symbol], tw_Nazwa [Nazwa], Convert(bit, (case when aprokat_Id is Null then 0 else 1 end)) [Zaznacz], tw_SerwisAukcyjny [Aukcja] from tw__Towar " +
                "Left JOIN " +
                "{0}.dbo.allegro_produkty_kategorie on (aprokat_Sklep=@sklep and aprokat_Produkt=tw_Id and aprokat_Kategoria=@kategoria) Where tw_Zablokowany='0'";
        }

        /// <summary>
        /// Reads the transactions of auctions for shop {0} whose aut_Data lies fewer than {1} day
        /// boundaries before today. With {1} = 7, a transaction six calendar days old is included
        /// and one seven days old is not. The document join is LEFT, so a transaction without a
        /// document still appears, with NULL numbers and date.
        /// </summary>
        public string AllegroZamowieniaPobrane()
        {
            return "SELECT aut_Id as Id, [au_Aukcja] as Aukcja, [aut_TransakcjaGuid] as Transakcja, [aut_IdProgramu] as ProgramId, [aut_Email] as email, [dok_NrPelny] as Zamowienie, [dok_NrPelnyOryg] as Oryginal, [au_Symbol] as [Symbol], [dok_DataWyst] as [Data]"+
                "FROM ralrotro.[dbo].[allegro_aukcje_trans] "+
                "INNER JOIN ralrotro.[dbo].[allegro_aukcje] on (aut_Aukcja =[au_Id] and [au_Sklep] = {0} and DATEDIFF ( day , [aut_Data], GETDATE()) < {1}) "+
                "LEFT JOIN [dbo].[dok__Dokument] on ([dok_Id]=[aut_IdProgramu]) ";  
        }

        /// <summary>
        /// Turns the ten price-name columns of tw_Parametr into value and name rows, keeping only
        /// names longer than zero. wartosc holds the column's own name, not its content. The '0'
        /// row is the placeholder entry, and ORDER BY 2 sorts by name.
        /// </summary>
        public string AllegroNazwyCen()
        {
            return "Select '0' as wartosc, ' Wybór' as nazwa " +
                "Union Select 'twp_NazwaCeny1' as wartosc, twp_NazwaCeny1 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny1) > 0 " +
                "Union Select 'twp_NazwaCeny2' as wartosc, twp_NazwaCeny2 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny2) > 0 " +
                "Union Select 'twp_NazwaCeny3' as wartosc, twp_NazwaCeny3 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny3) > 0 " +
                "Union Select 'twp_NazwaCeny4' as wartosc, twp_NazwaCeny4 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny4) > 0 " +
                "Union Select 'twp_NazwaCeny5' as wartosc, twp_NazwaCeny5 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny5) > 0 " +
                "Union Select 'twp_NazwaCeny6' as wartosc, twp_NazwaCeny6 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny6) > 0 " +
                "Union Select 'twp_NazwaCeny7' as wartosc, twp_NazwaCeny7 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny7) > 0 " +
                "Union Select 'twp_NazwaCeny8' as wartosc, twp_NazwaCeny8 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny8) > 0 " +
                "Union Select 'twp_NazwaCeny9' as wartosc, twp_NazwaCeny9 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny9) > 0 " +
                "Union Select 'twp_NazwaCeny10' as wartosc, twp_NazwaCeny10 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny10) > 0 Order by 2";
        }

        /// <summary>
        /// Pairs master and slave products from the related-products table in database {2}, keeping
        /// pairs where both products have a produkty_sklep row for shop {1}. {0} is the tw__Towar
        /// column used as the symbol. When a virtual entry exists for that shop, or one with no
        /// shop, the symbol gets a dot and the virtual id, so ABC with aw_Id 12 becomes ABC.12.
        /// Several virtual entries for one product yield several rows. Links with a NULL or 0 shop
        /// pass the final filter.
        /// </summary>
        public string NowePowiazane()
        {
            return "SELECT a.tw_Id as [Id],  case when aw.[aw_Id] is null then a.{0} else a.{0} + '.' + Cast(aw.[aw_Id] as nvarchar(10)) end as [Master] , " +
                    "case when bw.[aw_Id] is null then b.{0} else b.{0} + '.' + Cast(bw.[aw_Id] as nvarchar(10)) end as [Slave] , " +
                    " [propod_Akcesoria] as [Akcesoria] , sm.[psk_IdSklepu] as MasterId, ss.[psk_IdSklepu] as SlaveId, ISNULL(b.tw_PodstKodKresk,'') as EAN " +
                    " FROM {2}.dbo.[produkty_powiazane] p " +
                    " INNER JOIN {2}.[dbo].[produkty_sklep] sm on (p.[propod_Master]=sm.[psk_Produkt] and sm.[psk_Sklep]={1}) " +
                    " INNER JOIN {2}.[dbo].[produkty_sklep] ss on (p.[propod_Slave]=ss.[psk_Produkt] and ss.[psk_Sklep]={1}) " +
                    " INNER JOIN [tw__Towar] a on (a.tw_Id=propod_Master) " +
                    " INNER JOIN [tw__Towar] b on (b.tw_Id=propod_Slave) " +
                    " LEFT JOIN {2}.dbo.[allegro_wirtualne] aw on ((aw.[aw_SklepId]={1} or aw.[aw_SklepId] is null ) and aw.[aw_Produkt]=a.tw_Id) " +
                    " LEFT JOIN {2}.dbo.[allegro_wirtualne] bw on ((bw.[aw_SklepId]={1} or bw.[aw_SklepId] is null ) and bw.[aw_Produkt]=b.tw_Id) " +
                    " Where ISNULL(propod_Sklep,0) = 0 or propod_Sklep={1} ";
        }

        /// <summary>
        /// Lists products flagged for auctions or the online shop, with Eksport defaulting to true
        /// and Dodaj to false. {0} is the name expression, {1} the symbol expression, {2} the shop
        /// id and {3} the cross-binding expression. LEN of NULL is NULL, so a NULL or empty {3}
        /// yields an empty WiazanieKrzyzowe. Symbols get the same dot-and-id suffix as in
        /// NowePowiazane.
        /// </summary>
        public string SymbolPowiazane()
        {
            return "SELECT Cast(1 as bit) as Eksport, Cast(0 as bit) as Dodaj, [tw_Id] as [Id],  ISNULL(aw_Id,0) as Wirtualny , case when [aw_Id] is null then {1} else {1} + '.' + Cast([aw_Id] as nvarchar(10)) end as Symbol, {0} as [Nazwa],[tw_Opis] as [Opis]"
                  + ", case when LEN({3}) > 0 then {3} else '' end as WiazanieKrzyzowe"
                  + " FROM [tw__Towar] " +
                 "LEFT JOIN ralrotro.dbo.[allegro_wirtualne] on (([aw_SklepId]={2} or [aw_SklepId] is null) and [aw_Produkt]=tw_Id) " +
                 "Where [tw_SerwisAukcyjny]='1' or [tw_SklepInternet]='1'";
        }

        /// <summary>
        /// Lists the slave products linked to master {2} in database {4}, using {1} and {0} as the
        /// symbol and name expressions. Links with no shop or with shop {3} match. {5} is compared
        /// with propod_Akcesoria, where NULL counts as 0, so passing 0 also returns links with no
        /// flag.
        /// </summary>
        public string ShowPowiazane()
        {
            return "SELECT propod_Id as  [Id] , " +
            "   {1} as [Symbol] , " +
            "   {0} as [Nazwa] , " +
            "   [tw_Opis] as [Opis]" +
            " FROM {4}.dbo.[produkty_powiazane] " +
            "   INNER JOIN [tw__Towar] " +
            "    on (tw_Id=propod_Slave) " +
            " Where propod_Master={2} and " +
            "        (propod_Sklep is null or propod_Sklep={3}) " +
            "        and ISNULL(propod_Akcesoria,0) = {5} ";
        }


        public string InsertPowiazane()
        {
            return string.Empty;
        }

        /// <summary>
        /// Follows the AllegroNazwyCen pattern for the eight contractor custom-field names, with an
        /// added 'Brak' row. It has no ORDER BY, so row order is left to the server.
        /// </summary>
        public String KontrahentPola()
        {
            return " Select '' as wartosc , 'Brak' as nazwa"+
                    " Union Select 'kh_Pole1' as wartosc, khp_Nazwa1 as nazwa from tw_Parametr Where Len(khp_Nazwa1) >0" +
                    " Union  Select 'kh_Pole2' as wartosc, khp_Nazwa2 as nazwa from tw_Parametr Where Len(khp_Nazwa2) >0" +
                    " Union  Select 'kh_Pole3' as wartosc, khp_Nazwa3 as nazwa from tw_Parametr Where Len(khp_Nazwa3) >0" +
                    " Union  Select 'kh_Pole4' as wartosc, khp_Nazwa4 as nazwa from tw_Parametr Where Len(khp_Nazwa4)  >0" +
                    " Union  Select 'kh_Pole5' as wartosc, khp_Nazwa5 as nazwa from tw_Parametr Where Len(khp_Nazwa5) >0" +
                    " Union  Select 'kh_Pole6' as wartosc, khp_Nazwa6 as nazwa from tw_Parametr Where Len(khp_Nazwa6) >0" +
                    " Union  Select 'kh_Pole7' as wartosc, khp_Nazwa7 as nazwa from tw_Parametr Where Len(khp_Nazwa7) >0" +
                    " Union  Select 'kh_Pole8' as wartosc, khp_Nazwa8 as nazwa from tw_Parametr Where Len(khp_Nazwa8) >0";
        }

        public String RepairCompanySKU()
        {
            return "Declare @subiekt int, @s2s int; "+
                "Set @subiekt = ISNULL((SELECT MAX(Cast(REPLACE([kh_Symbol], 's2s2', '') as int)) FROM kh__Kontrahent Where Left(kh_Symbol,4)= 's2s2'), 0); "+
                "Set @s2s = ISNULL((Select MAX(kh_Id) from ralrotro.dbo.kontrahenci),0); "+
                "if (@subiekt > @s2s) Begin "+
                "Delete  from ralrotro.dbo.kontrahenci; "+
                "    SET IDENTITY_INSERT ralrotro.dbo.kontrahenci ON; " +
                "    Set @subiekt = @subiekt + 1; " +
                "    INSERT INTO ralrotro.dbo.kontrahenci(kh_Id, kh_Mail) VALUES(@subiekt, cast(@subiekt as nvarchar(50)) + '@mail.example'); " +
                "    SET IDENTITY_INSERT ralrotro.dbo.kontrahenci OFF;" +
                "End";
        }

        /// <summary>
        /// Returns a fixed single row rather than reading a table, so callers always receive one
        /// entry with Id 0.
        /// </summary>
        public String Oddzialy()
        {
            return "SELECT 0 as [Id],  'Brak' as [Symbol], 'Nie dotyczy' as Nazwa";
        }
        /// <summary>
        /// Lists each distinct pairing of a product group and a feature held by products in that
        /// group, found by going through the products. It drops features named 'ppwe:' or 'kat:'
        /// followed by anything. It also drops any feature whose name starts with a c_Nazwa from
        /// ralrotro's cechy table plus a colon, for example X:1 when cechy holds X. GROUP BY
        /// collapses the per-product rows.
        /// </summary>
        public string lista_grupy_cechy()
        {
            return "Select grt_Id as [IdGrupy], grt_Nazwa as [NazwaGrupy], ctw_Id as [IdCechy], ctw_Nazwa as [NazwaCechy] from tw_CechaTw"+System.Environment.NewLine +
                "                INNER Join tw__Towar on (tw_Id = cht_IdTowar)"+System.Environment.NewLine +
                "                INNER JOIN sl_GrupaTw on (tw_IdGrupa = grt_Id)"+System.Environment.NewLine +
                "                Inner JOIN sl_CechaTw on (cht_IdCecha=ctw_Id)"+System.Environment.NewLine +
                "                WHERE ctw_Nazwa NOT LIKE ('ppwe:%') AND ctw_Nazwa NOT LIKE ('kat:%') "+System.Environment.NewLine +
                "                AND (SELECT TOP 1 c_Id FROM [ralrotro].[dbo].[cechy] WHERE ctw_Nazwa LIKE c_Nazwa + ':%' ) IS NULL "+System.Environment.NewLine +
                "                group by grt_Id, grt_Nazwa, ctw_Id, ctw_Nazwa";
        }

        /// <summary>
        /// Returns who received document {0}; PriorytetEmail_2 matches this text against employee
        /// full names.
        /// </summary>
        public string PriorytetEmail_1()
        {
            return "Select dok_Odebral FROM dok__Dokument WHERE dok_Id = {0};";
        }
        /// <summary>
        /// Finds the email of an employee of the document's recipient whose first name, a space and
        /// surname equal dok_Odebral exactly. No row comes back if the spacing differs or either
        /// side is NULL.
        /// </summary>
        public string PriorytetEmail_2()
        {
            return "Select pk_EMail FROM dok__Dokument " +
                "                INNER JOIN kh_Pracownik ON (pk_IdKh = dok_OdbiorcaId AND pk_Imie + ' ' + pk_Nazwisko = dok_Odebral)"+
                "                WHERE dok_Id = {0};";
        }
        /// <summary>
        /// Returns the email stored on the recipient contractor of document {0}, without any name
        /// matching.
        /// </summary>
        public string PriorytetEmail_3()
        {
            return "Select kh_EMail FROM dok__Dokument " +
                "                INNER JOIN kh__Kontrahent ON (kh_Id = dok_OdbiorcaId)" +
                "                WHERE dok_Id = {0};";
        }

        /// <summary>
        /// Sums the net quantity per product from document lines. Type 11 documents add their
        /// quantity; type 10 documents subtract it, but only when dok_DoDokNrPelny starts with KFS
        /// or ZW. For example, 5 on a type 11 document and 2 on a qualifying type 10 document give
        /// 3. Lines whose ob_WartMag is zero or below are ignored.
        /// </summary>
        public string Sprzedano()
        {
            return "SELECT tw_Id as Id , tw_Symbol as Symbol, "+ Environment.NewLine +
                "SUM(case when dok_Typ= 10 then - 1 else 1 end * [ob_Ilosc]) as [Ilosc] "+ Environment.NewLine +
                "FROM[dbo].[dok_Pozycja] "+ Environment.NewLine +
                "Inner JOIN dok__Dokument on(ob_DokMagId = dok_Id and (dok_Typ = 11 or (dok_Typ= 10 and (dok_DoDokNrPelny like 'KFS%' or dok_DoDokNrPelny like 'ZW%')) ) )  "+ Environment.NewLine +
                "INNER JOIN tw__Towar on(ob_TowId= tw_Id) "+ Environment.NewLine +
                "Where ob_WartMag > 0 "+ Environment.NewLine +
                "Group by tw_Symbol , tw_Id" ;
        }
        /// <summary>
        /// Picks one purchase price per product. The subquery numbers rows per mr_TowId from the
        /// newest mr_Data, with mr_Id breaking ties, and rn = 1 keeps the newest. It skips type 9
        /// documents and those whose dok_DoDokNrPelny starts with KFS or ZW or is NULL, because NOT
        /// LIKE on NULL is not true. Gross is net times one plus the VAT percentage, rounded to two
        /// places: 10.00 at 23 gives 12.30.
        /// </summary>
        public string CenaZakupu()
        {
            return "SELECT   tw_Id as Id ,  tw_Symbol as Symbol, ob_CenaNetto as Cena, ob_CenaBrutto as CenaBrutto, cast (rn as int) from  ( " + Environment.NewLine +
                "SELECT tw_Id, tw_Symbol, ob_CenaNetto, Round( ob_CenaNetto * (1 + vat_Stawka /100),2) as ob_CenaBrutto, Row_number() OVER(PARTITION BY mr_TowId " + Environment.NewLine +
                "ORDER BY mr_Data DESC, mr_Id DESC) rn " + Environment.NewLine +
                "FROM    dok_MagRuch " + Environment.NewLine +
                "INNER JOIN dok_Pozycja ON dok_MagRuch.mr_PozId = dok_Pozycja.ob_Id " + Environment.NewLine +
                "INNER JOIN tw__Towar ON dok_Pozycja.ob_TowId = tw__Towar.tw_Id " + Environment.NewLine +
                "Inner JOIN sl_StawkaVAT on (sl_StawkaVAT.vat_Id = tw__Towar.tw_IdVatSp) " + Environment.NewLine +
                "INNER JOIN dok__Dokument ON dok_Pozycja.ob_DokMagId = dok__Dokument.dok_Id AND dok__Dokument.dok_Typ != 9 and dok__Dokument.dok_DoDokNrPelny NOT LIKE 'KFS%' and dok__Dokument.dok_DoDokNrPelny NOT LIKE 'ZW%'" + Environment.NewLine +
                " Where mr_MagId is not null and ob_CenaNetto > 0) cte Where rn = 1 ";
        }

        /// <summary>
        /// Weights the prices of remaining stock by quantity for the warehouses in {0}, which must
        /// be an id list valid inside IN. For example, 2 units at 10 and 3 at 20 give (20+60)/5 =
        /// 16.00. Only rows with no mr_DoId and a positive remainder count, so the divisor is never
        /// zero.
        /// </summary>
        public string UsrednionaCenaZakupu()
        {
            return "SELECT mr_TowId as Id,  " + Environment.NewLine +
"tw_Symbol as Symbol,  " + Environment.NewLine +
"ROUND(SUM( [mr_Pozostalo] * [mr_Cena])/SUM([mr_Pozostalo]), 2)  as Cena, " + Environment.NewLine +
"ROUND((SUM( [mr_Pozostalo] * [mr_Cena])/SUM([mr_Pozostalo]) )* (1 + (vat_Stawka / 100)) , 2) as CenaBrutto " + Environment.NewLine +
"FROM [dbo].[dok_MagRuch] " + Environment.NewLine +
"INNER JOIN dok_Pozycja ON (ob_Id = mr_PozId)  " + Environment.NewLine +
"Inner JOIN tw__Towar ON (tw_Id =mr_TowId) " + Environment.NewLine +
"INNER JOIN sl_StawkaVAT ON ( vat_Id = tw_IdVatSp) " + Environment.NewLine +
"WHERE mr_DoId IS NULL " + Environment.NewLine +
"AND mr_Pozostalo > 0 " + Environment.NewLine +
"AND mr_MagId IN({0}) " + Environment.NewLine +
"GROUP BY mr_TowId,tw_Symbol, vat_Stawka;";
        }

        /// <summary>
        /// Takes a plain average per movement row for the single warehouse {0}, so prices of 10 and
        /// 20 give 15.00 whatever their quantities. CenaBrutto averages the lines' own gross
        /// prices, and a correlated subquery supplies the symbol, so grouping needs only mr_TowId.
        /// </summary>
        public string SredniaArytmetycznaCenyZakupu()
        {
            return @"SELECT mr_TowId as Id, (SELECT tw_Symbol FROM tw__Towar WHERE mr_TowId = tw__Towar.tw_Id) as Symbol, 
            --ROUND(SUM( [mr_Pozostalo] * [mr_Cena])/SUM([mr_Pozostalo]), 2) 
            --AVG( [mr_Pozostalo] * [mr_Cena])/SUM([mr_Pozostalo])
            ROUND(AVG([mr_Cena]) , 2) as CenaNetto,
			ROUND(AVG([ob_CenaBrutto]) , 2) as CenaBrutto 
            FROM [dbo].[dok_MagRuch]
            INNER JOIN dok_Pozycja ON (ob_Id = mr_PozId) 
            WHERE mr_DoId IS NULL AND mr_Pozostalo > 0 AND mr_MagId = {0}
            GROUP BY mr_TowId;";
        }


        /// <summary>
        /// CASE fragment that gives -1 when tw_Rodzaj is not 8; otherwise it uses pro_Typ, mapping
        /// NULL or -1 to 0. Any query it is placed in must expose tw_Rodzaj and pro_Typ.
        /// </summary>
        String wymuszenieLiczeniaKompletow =
"  CASE when tw_Rodzaj <> 8 then cast('-1' as int) " + Environment.NewLine +
"                    WHEN [pro_Typ] IS NULL or pro_Typ = -1 THEN 0 ELSE [pro_Typ] END ";
    }

}
