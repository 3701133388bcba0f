/*
 * Builds SQL statements as strings for a database with tw_, dok_, fl_, kh_ and sl_ tables and for
 * a companion ralrotro database, leaving numbered placeholders such as {0} and {1} for the caller
 * to fill before running them. The methods share no state, depend on no call order, and each only
 * returns text. All but one are reads, covering flagged orders, stock per warehouse, product
 * parameters and features, kits, related products, promotions, supplier demand and lookup lists;
 * szukajCechyDeleteNotExists deletes rows. Most of the methods ending in Watek drop the
 * per-product filter and return the key column, so one call can fetch every product's rows for the
 * caller to group.
 */
using System;
using System.Linq;

namespace lormeVan.Get.Query
{
    internal partial class SubiektGT : IQuery
    {
        /// <summary>
        /// Placeholders: {0} is the shop value matched against both st_Sklep and lz_Sklep, {1} is
        /// the log_Typ looked up in ralrotro.dbo.wyslane, and {2} is a day count limiting how old a
        /// flag change may be.
        /// </summary>
        public string flagaZam()
        {
            // A flag value is returned only if it changed within the last {2} days and is newer
            // than the latest wyslane entry for that document, meaning the one with the highest
            // log_Id. With no entry, the fallback date 2000-01-01 lets any change through. For
            // example, with {2}=3, a change stays eligible for 3 days, and only until a newer log
            // row is written. Email takes pk_Email when present, else dok_Odebral if non-empty,
            // else kh_Email. Telefon is the first non-fax number of length 9 or 11 on the
            // recipient's type 1 address, or ''. Distinct collapses identical rows repeated by the
            // joins.
            return
                "Select Distinct flw_IdObiektu [Zamowienie], " + Environment.NewLine +
                "Cast(lz_IdSklepu as bigint)  as [ShopId], " + Environment.NewLine +
                "lz_NumerSklepu  as [ShopNumber], " + Environment.NewLine +
                "flw_Komentarz [Komentarz], " + Environment.NewLine +
                "flg_Id as FlagId, " + Environment.NewLine +
                "flg_Text as FlagName, " + Environment.NewLine +
                "Cast(flw_CzasOstatniejZmiany as datetime) " + Environment.NewLine +
                "[Zmiana], " + Environment.NewLine +
                "st_SklepId [Status], " + Environment.NewLine +
                " st_Nazwa [NazwaStatusu], dok_PersonelId as Handlowiec, ISNULL((select TOP 1 tel_Numer from adr__Ewid a1 " + Environment.NewLine +
                " Inner JOIN  tel__Ewid a2 on (a2.tel_IdAdresu=a1.adr_Id and a2.tel_Faks=0 and (LEN(tel_Numer)=9 or LEN(tel_Numer)=11)) " + Environment.NewLine +
                " Where a1.adr_IdObiektu=d.dok_OdbiorcaId and a1.adr_TypAdresu=1), '') as Telefon, " + Environment.NewLine +
                " adrh_NazwaPelna as Kontrahent, Convert(decimal(15,2), dok_WartBrutto) as Brutto, dok_Waluta as Waluta, convert(nvarchar(10), dok_DataWyst, 120) as Data, " + Environment.NewLine +
                " dok_NrPelny as [NumerPelny], case when pk_Email is null and LEN(dok_Odebral) > 0 then dok_Odebral  " + Environment.NewLine +
                "     when pk_Email is null and LEN(kh_Email) > 0 then  kh_Email " + Environment.NewLine +
                "      else pk_Email end as [Email], " + Environment.NewLine +
                " cast(case when d.dok_Typ=16 and d.dok_Status=8 then 1 else 0 end as bit) as Zrealizowano, d.[dok_PlatnikId] as KontrahentId " + Environment.NewLine +
                " from fl_Wartosc  " + Environment.NewLine +
                " Inner JOIN fl__Flagi on (flw_IdFlagi = flg_Id) " + Environment.NewLine +
                " Inner JOIN ralrotro.dbo.statusy_flaga on (flw_IdFlagi=sf_Flaga)  " + Environment.NewLine +
                " Inner JOIN ralrotro.dbo.statusy on (sf_Status=st_Id and st_Sklep={0} and ISNULL([st_SklepId],0) > 0)  " + Environment.NewLine +
                " Inner JOIN dok__Dokument d on (flw_IdObiektu=d.dok_Id)  " + Environment.NewLine +
                " Inner JOIN ralrotro.dbo.zamowienia on ([lz_Sklep]={0} and flw_IdObiektu=[lz_Zamowienie]) " + Environment.NewLine +
                " Left join kh__Kontrahent k on (k.kh_Id =d.dok_OdbiorcaId) " + Environment.NewLine +
                " Left JOIN kh_Pracownik p on (p.pk_IdKh=d.dok_OdbiorcaId and p.pk_Imie + ' ' + p.pk_Nazwisko=d.dok_Odebral)  " + Environment.NewLine +
                " Left JOIN  adr_Historia e on (e.adrh_Id=d.dok_PlatnikAdreshId) " + Environment.NewLine +
                " Where flw_IdGrupyFlag=8 and DATEADD(day, {2}, flw_CzasOstatniejZmiany) > GETDATE() and ( " + Environment.NewLine +
                " ISNULL((Select TOP 1 log_Data from  ralrotro.dbo.wyslane where log_Dokument=flw_IdObiektu and log_Typ={1} Order by log_Id desc), Convert(datetime, '2000-01-01'))  < flw_CzasOstatniejZmiany " + Environment.NewLine +
                " )";
        }

        /// <summary>
        /// Placeholder {0} is the shop. A document is returned on the day when its issue date plus
        /// (st_TerminDni - 1) days equals today. Both sides are compared as 10-character style 120
        /// text, so the time of day is ignored. For example, a document issued on day D with
        /// st_TerminDni=3 appears on day D+2. The flaga and komentarz columns are scalar subqueries
        /// over statuses with st_Termin='1' for that shop. If none exists they are null, and if
        /// more than one exists SQL Server raises an error.
        /// </summary>
        public string flagaTermin()
        {
            return "Select flw_IdObiektu [zamowienie],   (Select sf_Flaga from ralrotro.dbo.statusy  Inner JOIN ralrotro.dbo.statusy_flaga on (sf_Status=st_Id)  Where st_Termin='1' and st_Sklep={0}) [flaga], (Select flg_DomyslnyKomentarz from ralrotro.dbo.statusy  Inner JOIN ralrotro.dbo.statusy_flaga on (sf_Status=st_Id)  Inner JOIN  dbo.fl__Flagi on (sf_Flaga=flg_Id)  Where st_Termin='1' and st_Sklep={0}) [komentarz]  , d.dok_PersonelId [Użytkownik]        from fl_Wartosc  Inner JOIN  dbo.fl__Flagi on (flw_IdFlagi=flg_Id)  Inner JOIN ralrotro.dbo.statusy_flaga on (flw_IdFlagi=sf_Flaga)  Inner JOIN ralrotro.dbo.statusy on (sf_Status=st_Id and st_Sklep={0} and ISNULL(st_TerminDni,0)>0)  Inner JOIN dok__Dokument d on (flw_IdObiektu=d.dok_Id)  Where flw_IdGrupyFlag=8 and Convert(varchar(10), DateAdd(day, (st_TerminDni-1), d.dok_DataWyst), 120) = Convert(varchar(10),GETDATE(),120)";
        }

        /// <summary>
        /// {0} must be a non-empty comma-separated list of warehouse ids, because it is placed
        /// inside IN (...). {1} is a single product id, inserted between quotes. The query returns
        /// one row per warehouse that has a stock row for the product.
        /// </summary>
        public string magazyn_cechy()
        {
            return
                "Select st_TowId ,st_MagId,st_Stan,st_StanMin,st_StanRez,st_StanMax, mag_Glowny from dbo.tw_Stan inner join dbo.sl_Magazyn on(tw_Stan.st_MagId=sl_Magazyn.mag_Id) Where st_TowId='{1}' and st_MagId in ({0})";
        }

        /// <summary>
        /// Same columns as magazyn_cechy but for every product in the listed warehouses. The caller
        /// separates products by st_TowId.
        /// </summary>
        public string magazyn_cechyWatek()
        {
            return "Select st_TowId ,st_MagId,st_Stan,st_StanMin,st_StanRez,st_StanMax, mag_Glowny from dbo.tw_Stan inner join dbo.sl_Magazyn on(tw_Stan.st_MagId=sl_Magazyn.mag_Id) Where st_MagId in ({0})";
        }

        /// <summary>
        /// {0} is the expression used as Symbol, {1} a tw__Towar column that must equal '1', {2}
        /// the warehouse id list, and {3} the TypeParametr label. Value is the stock minus
        /// reservations, floored at zero and returned as text. For example, 10 on hand with 3
        /// reserved gives "7", and 5 with 7 reserved gives "0".
        /// </summary>
        public string parametryStock()
        {
            return "Select  Cast (1 as bit) as Eksport,           {0} as Symbol, " +
            "\t  mag_Nazwa as [Name], " +
            "\t  Cast( case when (st_Stan - st_StanRez) > 0 then (st_Stan - st_StanRez) else 0 end as nvarchar(20)) as [Value],      Cast (0 as int) as [Order], '{3}' [TypeParametr]  from tw_Stan Inner JOIN tw__Towar on(st_TowId= tw_Id and  {1} = '1') Inner JOIN sl_Magazyn on(st_MagId= mag_Id)  Where st_MagId in ({2}) ";
        }

        /// <summary>
        /// Produces up to three rows per product, one each for tw_Wysokosc, tw_Glebokosc and
        /// tw_Szerokosc. A dimension that is null or not above zero is left out. Each branch has
        /// its own Name literal, so Union can only merge rows within a single branch. {0} is the
        /// Symbol expression, {1} the column that must equal '1', and {2} the TypeParametr label.
        /// </summary>
        public string parametryGabaryt()
        {
            return "Select Cast (1 as bit) as Eksport, " +
         "          {0} as Symbol," +
         "\t  'Wysokość' as [Name]," +
         "\t  Cast(IsNULL(tw_Wysokosc, 0) as nvarchar(20)) as [Value] ,     Cast (0 as int) as [Order], " +
         "     '{2}' [TypeParametr]  from tw__Towar Where {1} = '1' and IsNULL(tw_Wysokosc, 0) > 0 " +

         " Union " +
         "  Select Cast(1 as bit) as Eksport," +
         "\t\t  {0} as Symbol," +
         "\t\t  'Głębokość' as [Name]," +
         "\t\t  Cast(IsNULL(tw_Glebokosc, 0) as nvarchar(20)) as [Value],         Cast (0 as int) as [Order], " +
         "          '{2}' [TypeParametr] from tw__Towar Where {1} = '1' and IsNULL(tw_Glebokosc, 0) > 0 " +

         " Union " +
         "  Select Cast(1 as bit) as Eksport," +
         "\t\t  {0} as Symbol," +
         "\t\t  'Szerokość' as [Name]," +
         "\t\t  Cast(IsNULL(tw_Szerokosc, 0) as nvarchar(20)) as [Value],          Cast (0 as int) as [Order], " +
         "          '{2}' [TypeParametr]from tw__Towar Where {1} = '1' and IsNULL(tw_Szerokosc, 0) > 0 ";
        }

        /// <summary>
        /// Lists pw_Pole field definitions of object type -14 that ralrotro.dbo.parametry enables
        /// for export for shop {0}. A field is included only when par_PoleWlasne is not '1', with
        /// null treated as '0'. The two empty columns keep the result shape aligned with
        /// parametryLista3.
        /// </summary>
        public string parametryProduktu()
        {
            return
           "SELECT pwp_Pole as [Field], pwp_Nazwa as [Name], pwp_Typ as [FieldType], pwp_Select as [Query] , par_Order [Order], '' as [NazwaProduktu], '' as [GrupaSubiekt]  FROM pw_Pole Inner JOIN ralrotro.dbo.parametry on (par_Eksport=1 and pwp_Id=par_SubId and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='0') WHERE pwp_TypObiektu=-14";
        }

        /// <summary>
        /// Has eight Union branches, one for each pair of tw_PoleN value and twp_NazwaN label,
        /// where N runs from 1 to 8. Branch N needs a parametry row with par_SubId=N that is
        /// exported for shop {0} and has par_PoleWlasne='1'. It also drops products whose slot
        /// value or slot label is empty. {1} is used both as Symbol and to match
        /// produkty_sklep.psk_Kod for that shop. {2} must equal '1', and {3} is the label. The
        /// final Order by sorts the whole union by Symbol, then par_Order.
        /// </summary>
        public string parametryLista3()
        {
            return
         "Select CAST( 1 as bit) as Eksport, {1} as Symbol, twp_Nazwa1 as [Name], tw_Pole1 as [Value], par_Order as [Order], '{3}' [TypeParametr], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from tw_Parametr Inner JOIN tw__Towar on (LEN(tw_Pole1) > 0 and {2} = '1') Inner JOIN ralrotro.dbo.parametry on ( par_SubId=1 and par_Eksport='1' and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='1') INNER JOIN ralrotro.dbo.produkty_sklep on (psk_Kod = {1} and psk_Sklep = {0}) LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) Where Len(twp_Nazwa1) > 0  and LEN({1}) > 0 " +
         "Union " +
         " Select CAST( 1 as bit) as Eksport, {1} as Symbol, twp_Nazwa2 as [Name], tw_Pole2 as [Value], par_Order as [Order], '{3}' [TypeParametr], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from tw_Parametr Inner JOIN tw__Towar on (LEN(tw_Pole2) > 0 and {2} = '1') Inner JOIN ralrotro.dbo.parametry on ( par_SubId=2 and par_Eksport='1' and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='1')  INNER JOIN ralrotro.dbo.produkty_sklep on (psk_Kod = {1} and psk_Sklep = {0}) LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) Where Len(twp_Nazwa2) > 0  and LEN({1}) > 0 " +
         "Union " +
         " Select CAST( 1 as bit) as Eksport, {1} as Symbol, twp_Nazwa3 as [Name], tw_Pole3 as [Value], par_Order as [Order], '{3}' [TypeParametr], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from tw_Parametr   Inner JOIN tw__Towar on (LEN(tw_Pole3) > 0 and {2}= '1') Inner JOIN ralrotro.dbo.parametry on ( par_SubId=3 and par_Eksport='1' and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='1')  INNER JOIN ralrotro.dbo.produkty_sklep on (psk_Kod = {1} and psk_Sklep = {0}) LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) Where Len(twp_Nazwa3) > 0  and LEN({1}) > 0 " +
         "Union " +
         " Select CAST( 1 as bit) as Eksport, {1} as Symbol, twp_Nazwa4 as [Name], tw_Pole4 as [Value], par_Order as [Order], '{3}' [TypeParametr], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from tw_Parametr   Inner JOIN tw__Towar on (LEN(tw_Pole4) > 0 and {2}= '1') Inner JOIN ralrotro.dbo.parametry on ( par_SubId=4 and par_Eksport='1' and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='1')  INNER JOIN ralrotro.dbo.produkty_sklep on (psk_Kod = {1} and psk_Sklep = {0}) LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) Where Len(twp_Nazwa4) > 0  and LEN({1}) > 0 " +
         "Union " +
         " Select CAST( 1 as bit) as Eksport, {1} as Symbol, twp_Nazwa5 as [Name], tw_Pole5 as [Value], par_Order as [Order], '{3}' [TypeParametr], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from tw_Parametr   Inner JOIN tw__Towar on (LEN(tw_Pole5) > 0 and {2}= '1') Inner JOIN ralrotro.dbo.parametry on ( par_SubId=5 and par_Eksport='1' and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='1')  INNER JOIN ralrotro.dbo.produkty_sklep on (psk_Kod = {1} and psk_Sklep = {0}) LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) Where Len(twp_Nazwa5) > 0  and LEN({1}) > 0 " +
         "Union " +
         " Select CAST( 1 as bit) as Eksport, {1} as Symbol, twp_Nazwa6 as [Name], tw_Pole6 as [Value], par_Order as [Order], '{3}' [TypeParametr], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from tw_Parametr  Inner JOIN tw__Towar on (LEN(tw_Pole6) > 0 and {2} = '1') Inner JOIN ralrotro.dbo.parametry on ( par_SubId=6 and par_Eksport='1' and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='1')  INNER JOIN ralrotro.dbo.produkty_sklep on (psk_Kod = {1} and psk_Sklep = {0}) LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) Where Len(twp_Nazwa6) > 0 and LEN({1}) > 0 " +
         "Union " +
         " Select CAST( 1 as bit) as Eksport, {1} as Symbol, twp_Nazwa7 as [Name], tw_Pole7 as [Value], par_Order as [Order], '{3}' [TypeParametr], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from tw_Parametr Inner JOIN tw__Towar on (LEN(tw_Pole7) > 0 and {2} = '1') Inner JOIN ralrotro.dbo.parametry on ( par_SubId=7 and par_Eksport='1' and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='1')  INNER JOIN ralrotro.dbo.produkty_sklep on (psk_Kod = {1} and psk_Sklep = {0}) LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) Where Len(twp_Nazwa7) > 0  and LEN({1}) > 0 " +
         "Union " +
         " Select CAST( 1 as bit) as Eksport, {1} as Symbol, twp_Nazwa8 as [Name], tw_Pole8 as [Value], par_Order as [Order], '{3}' [TypeParametr], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from tw_Parametr   Inner JOIN tw__Towar on (LEN(tw_Pole8) > 0 and {2} = '1') Inner JOIN ralrotro.dbo.parametry on ( par_SubId=8 and par_Eksport='1' and par_Sklep={0} and ISNULL(par_PoleWlasne,'0')='1')  INNER JOIN ralrotro.dbo.produkty_sklep on (psk_Kod = {1} and psk_Sklep = {0}) LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) Where Len(twp_Nazwa8) > 0 and LEN({1}) > 0 Order by [Symbol], [Order] ";
        }

        /// <summary>
        /// {0} is the literal Name, and {1} is the pw_Dane column whose value is returned, cast to
        /// nvarchar(255); rows where it is null or empty are skipped. {2} is the tw__Towar column
        /// used as Symbol, {3} a tw__Towar flag column that must equal 1, {4} the Order expression,
        /// and {5} the TypeParametr label.
        /// </summary>
        public string parametryLista()
        {
            return "SELECT CAST( 1 as bit) as Eksport, t.{2} as Symbol, '{0}' as [Name], Cast ({1} as nvarchar(255)) as [Value] , cast({4} as int) as [Order], '{5}' [TypeParametr]  FROM pw_Dane  Inner JOIN tw__Towar t on (pwd_IdObiektu=t.tw_Id and t.{3} = 1)  WHERE pwd_TypObiektu=-14 and {1} is not null and LEN({1})>0";
        }

        /// <summary>
        /// This works like parametryLista, but the value comes from alias{5}.{4}. The join text
        /// passed in {3} must therefore declare a table aliased "alias" followed by {5}. For
        /// example, {5}=2 needs a join aliased alias2. {1} still filters on the pw_Dane column, {6}
        /// is the flag column, {7} the order and {8} the label.
        /// </summary>
        public string parametryLista4()
        {
            return "SELECT CAST( 1 as bit) as Eksport, t.{2} as Symbol, '{0}' as [Name], alias{5}.{4} as [Value], cast({7} as int) as [Order], '{8}' [TypeParametr] FROM pw_Dane  Inner JOIN tw__Towar t on (pwd_IdObiektu=t.tw_Id and t.{6} = 1) {3} WHERE pwd_TypObiektu=-14 and {1} is not null and LEN({1})>0";
        }

        /// <summary>
        /// Returns one row for each feature assigned to a product where the column passed in {0}
        /// equals 1.
        /// </summary>
        public string SearchParameters()
        {
            return "Select tw_Id as Id, ctw_Nazwa as [Cecha] from dbo.tw_CechaTw Inner JOIN dbo.tw__Towar on (tw_Id=cht_IdTowar and {0} = 1) Inner JOIN dbo.sl_CechaTw on (ctw_Id=cht_IdCecha)";
        }

        /// <summary>
        /// Keeps only features whose name starts with the 5-character prefix 'ppwe:'. The prefix
        /// remains part of the returned NameAndValue text, so the caller has to strip it. {0} is
        /// the Symbol expression and {1} the flag column.
        /// </summary>
        public string parametryLista2()
        {
            return "Select {0} as [Symbol], ctw_Nazwa as [NameAndValue], tw_Nazwa as [NazwaProduktu], ISNULL(grt_Nazwa, '') as [GrupaSubiekt] from dbo.tw_CechaTw Inner JOIN dbo.tw__Towar on (tw_Id=cht_IdTowar and {1} = 1) Inner JOIN dbo.sl_CechaTw on (ctw_Id=cht_IdCecha  and Left(ctw_Nazwa, 5) = 'ppwe:') LEFT JOIN dbo.sl_GrupaTw on (grt_id=tw_IdGrupa) ";
        }

        /// <summary>
        /// Uses fixed filters rather than a placeholder column: products must have
        /// tw_SklepInternet=1 and must not be blocked. Only features whose name starts with the
        /// 9-character prefix 'Gradacja:' are included, and the prefix is kept in ctw_Nazwa.
        /// </summary>
        public string gradacjaCen()
        {
            return "Select {0} as tw_Symbol, ctw_Nazwa from dbo.tw_CechaTw Inner JOIN dbo.tw__Towar on (tw_Id=cht_IdTowar and tw_SklepInternet = 1 and [tw_Zablokowany]=0) Inner JOIN dbo.sl_CechaTw on (ctw_Id=cht_IdCecha  and Left(ctw_Nazwa, 9) = 'Gradacja:')";
        }

        public string szukajCechy()
        {
            // {0} is matched against kat_SklepId and {1} against kat_Sklep, and the query returns
            // the feature ids linked to the matching categories.
            return "Select kc_Cecha from ralrotro.dbo.kategorie Inner JOIN ralrotro.dbo.kategorie_cechy on (kc_Kategoria=kat_Id) Where kat_SklepId={0} and kat_Sklep={1}";
        }

        /// <summary>
        /// {0} is the shop and {1} is the database name put inside brackets. The subquery finds
        /// categories that have at least one linked feature id missing from that database's
        /// sl_CechaTw. The delete then removes every kategorie_cechy row of those categories,
        /// including links whose features still exist.
        /// </summary>
        public string szukajCechyDeleteNotExists()
        {
            return "Delete from ralrotro.dbo.kategorie_cechy Where kc_Kategoria in (Select kc_Kategoria from ralrotro.dbo.kategorie Inner JOIN ralrotro.dbo.kategorie_cechy on (kc_Kategoria=kat_Id) Left JOIN [{1}].dbo.sl_CechaTw on (kc_Cecha =ctw_Id) Where kat_Sklep={0} and ctw_Id is null)";
        }

        /// <summary>
        /// Returns the symbol and quantity of each component of kit {0}.
        /// </summary>
        public string komplet()
        {
            return "Select tw_Symbol, kpl_Liczba from tw_Komplet Inner JOIN tw__Towar on (kpl_IdSkladnik=tw_Id) Where kpl_IdKomplet={0} ";
        }


        /// <summary>
        /// Covers all kits at once and adds kpl_IdKomplet so the caller can group components by
        /// kit.
        /// </summary>
        public string kompletWatek()
        {
            return "Select tw_Symbol, kpl_Liczba, kpl_IdKomplet from tw_Komplet Inner JOIN tw__Towar on (kpl_IdSkladnik=tw_Id)";
        }

        /// <summary>
        /// Same rows as komplet, plus the component's own id returned as kpl_IdProduktKpl.
        /// </summary>
        public string produktkpl()
        {
            return "Select tw_Symbol, kpl_Liczba, kpl_IdSkladnik as kpl_IdProduktKpl from tw_Komplet Inner JOIN tw__Towar on (kpl_IdSkladnik=tw_Id) Where kpl_IdKomplet={0} ";
        }

        /// <summary>
        /// Combines two kinds of rows for product {0}. Rows with typ '1' give the product
        /// referenced by tw_IdOpakowanie. Rows with typ '2' give feature names starting with
        /// 'ppow:', with the prefix kept, and only when the product has tw_SklepInternet=1. UNION
        /// ALL keeps duplicate rows. typ is returned as text.
        /// </summary>
        public string powiazany()
        {
            return
             "Select a.tw_Symbol as Towar, b.tw_Symbol as Powiazany, '1' as typ from tw__Towar a Inner JOIN tw__Towar b on (a.tw_IdOpakowanie = b.tw_Id) Where a.tw_Id='{0}' " +
             "UNION ALL " +
             "Select tw_Symbol as Towar, ctw_Nazwa as Powiazany, '2' as typ from dbo.tw_CechaTw  Inner JOIN dbo.tw__Towar on (tw_Id=cht_IdTowar and tw_SklepInternet = 1)  Inner JOIN dbo.sl_CechaTw on (ctw_Id=cht_IdCecha  and Left(ctw_Nazwa, 5) = 'ppow:') WHERE tw_Id='{0}'";
        }

        /// <summary>
        /// Returns only the tw_IdOpakowanie relation, for every product, and adds a.tw_Id for
        /// grouping. The 'ppow:' feature part is not included here.
        /// </summary>
        public string powiazanyWatek()
        {
            return
             "Select a.tw_Symbol as Towar, b.tw_Symbol as Powiazany, a.tw_Id from tw__Towar a Inner JOIN tw__Towar b on (a.tw_IdOpakowanie = b.tw_Id)";
        }

        /// <summary>
        /// Reads related products from AKOM_tw_Powiazany for product id {0}, ordered by pow_Ord.
        /// </summary>
        public string powiazanyNavi()
        {
            return
             "Select c.tw_Symbol as Towar, b.tw_Symbol as Powiazany from dbo.AKOM_tw_Powiazany a Inner JOIN tw__Towar b on b.tw_Id = a.pow_PowiazanyId Inner JOIN tw__Towar c on c.tw_Id = a.pow_TowarId Where a.pow_TowarId='{0}' order by a.pow_Ord";
        }

        /// <summary>
        /// Returns the same relation for all products, and renames pow_TowarId to tw_Id to match
        /// powiazanyWatek. The ordering by pow_Ord applies across the whole result, not per
        /// product.
        /// </summary>
        public string powiazanyNaviWatek()
        {
            return
             "Select c.tw_Symbol as Towar, b.tw_Symbol as Powiazany, a.pow_TowarId as tw_Id from dbo.AKOM_tw_Powiazany a Inner JOIN tw__Towar b on b.tw_Id = a.pow_PowiazanyId Inner JOIN tw__Towar c on c.tw_Id = a.pow_TowarId order by a.pow_Ord";
        }

        /// <summary>
        /// {0} is the product group id and {1} the product id. Group-wide promotions (pc_WyborTw=0)
        /// are merged with promotions that list the product explicitly (pc_WyborTw=1). Both must be
        /// active, with the current time between pc_Od and pc_Do inclusive. TOP 1 after ordering by
        /// Rabat descending keeps the largest discount. For example, a group promotion of 10 and a
        /// product promotion of 15 return the 15 row. No row is returned if nothing applies.
        /// </summary>
        public string promocjaSubiekt()
        {
            return
             "Select TOP 1 * from (Select pc_Rabat as Rabat, pc_CenyPoziom  as Poziom from dok_Promocja Where pc_TwGrId = '{0}' and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=0 Union  Select pc_Rabat, pc_CenyPoziom from dok_Promocja  Inner JOIN dbo.dok_PromocjaTowar on (pct_IdPromocja=pc_Id and pct_IdTowaru={1}) Where pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=1 ) A Order by Rabat desc";
        }

        /// <summary>
        /// Same selection as promocjaSubiekt, with two extra columns showing which branch matched:
        /// a non-zero pc_TwGrId for a group promotion, or a non-zero pct_IdTowaru for a product
        /// promotion.
        /// </summary>
        public string promocjaSubiektWatek()
        { 
            return
             "Select TOP 1 * from (Select pc_Rabat as Rabat, pc_CenyPoziom  as Poziom, pc_TwGrId, 0 as pct_IdTowaru from dok_Promocja  Where pc_TwGrId = '{0}' and pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=0 Union " +
             "Select pc_Rabat, pc_CenyPoziom, 0 as pc_TwGrId, pct_IdTowaru from dok_Promocja " +
             "Inner JOIN dbo.dok_PromocjaTowar on (pct_IdPromocja=pc_Id and pct_IdTowaru={1}) Where pc_Nieaktywna=0 and pc_Od <= GETDATE() and pc_Do >=GETDATE() and pc_WyborTw=1  ) A Order by Rabat desc";
        }

        /// <summary>
        /// {0} is appended to the column name tc_CenaNetto, so {0}=2 reads tc_CenaNetto2. {1} is
        /// the product id.
        /// </summary>
        public string promocjaCena()
        {
            return
             "Select tc_CenaNetto{0} as Cena  from tw_Cena Where tc_IdTowar='{1}'";
        }

        public string impProdukty()
        {
            return "Select tw_Symbol from tw__Towar";
        }

        /// <summary>
        /// Returns one symbol per document position, so a product may appear several times. An
        /// order qualifies once DATEDIFF reports at least 5 day boundaries between lz_Data and now.
        /// </summary>
        public string impProduktyZam()
        {
            return
             "select tw_Symbol from ralrotro.[dbo].[zamowienia] Inner JOIN [dbo].[dok_Pozycja] on ([ob_DokHanId]=[lz_Zamowienie]) Inner JOIN [dbo].[tw__Towar] on ([tw_Id]=[ob_TowId]) Where DATEDIFF(day, lz_Data,GETDATE()) >= 5";
        }

        /// <summary>
        /// {0} is the warehouse id list and is used by every IN clause. Ilosc sums positions on
        /// type 16 documents with status 6 or 7 for products that have a basic supplier and a
        /// supplier symbol. Wymagane is Ilosc minus Stan minus WyslaneZamowienia (type 15 documents
        /// with status 6 or 7), floored at 0; Rezerwacja is reported but not subtracted. For
        /// example, 10 - 4 - 3 gives 3, while 5 - 8 gives 0 and the outer Where drops that row.
        /// Products without a tw_Cena row, a VAT rate or a type 1 supplier address are excluded by
        /// the inner joins.
        /// </summary>
        public string zamowieniaDostawcy()
        {
            return "Select * from (Select  Cast(1 as bit) as Eksport, " +
        "   a.[adr_NazwaPelna] as Dostawca, " +
        "   a.[adr_NIP] as NIP," +
        "  p.ob_TowId as Id,  p.ob_TowRodzaj as Rodzaj,   " +
        " t.tw_Symbol as Symbol,    " +
        " t.tw_DostSymbol as [SymbolDostawcy],    " +
        "t.tw_Nazwa as [Nazwa],  t.tw_JednMiaryZak [JM],  c.tc_CenaNetto0 as [CenaZakupu],  v.vat_Id [VAT],  t.tw_PodstKodKresk as EAN,   " +
        " v.vat_Stawka [VATStawka],   " +
        " SUM(p.ob_Ilosc) as [Ilosc],    " +
        " ISNULL((Select SUM(st.st_Stan) from dbo.tw_Stan st Where st.st_TowId = p.ob_TowId and st.st_MagId in ({0})),0)  as [Stan],    " +
        " ISNULL((Select SUM(st.st_StanRez) from dbo.tw_Stan st Where st.st_TowId = p.ob_TowId and st.st_MagId in ({0})),0) as [Rezerwacja],   " +
        "    ISNULL((Select SUM(zp.ob_Ilosc) from [dbo].[dok_Pozycja] zp  " +
        "     Inner JOIN [dbo].[dok__Dokument] z on (z.[dok_Id]=zp.ob_DokHanId and z.[dok_Typ]=15 and z.dok_MagId in ({0}) and z.dok_Status in (6,7)) " +
        "     Where zp.ob_TowId = p.ob_TowId),0) as  [WyslaneZamowienia], " +
        "     case when  SUM(p.ob_Ilosc)  - ISNULL((Select SUM(st.st_Stan) from dbo.tw_Stan st Where st.st_TowId = p.ob_TowId and st.st_MagId in ({0})),0) - ISNULL( (Select SUM(zp.ob_Ilosc) from [dbo].[dok_Pozycja] zp  " +
        "     Inner JOIN [dbo].[dok__Dokument] z on (z.[dok_Id]=zp.ob_DokHanId and z.[dok_Typ]=15 and z.dok_MagId in ({0}) and z.dok_Status in (6,7)) " +
        "     Where zp.ob_TowId = p.ob_TowId),0) < 0 then 0 else SUM(p.ob_Ilosc)  - ISNULL((Select SUM(st.st_Stan) from dbo.tw_Stan st Where st.st_TowId = p.ob_TowId and st.st_MagId in ({0})),0) - ISNULL( (Select SUM(zp.ob_Ilosc) from [dbo].[dok_Pozycja] zp  " +
        "     Inner JOIN [dbo].[dok__Dokument] z on (z.[dok_Id]=zp.ob_DokHanId and z.[dok_Typ]=15 and z.dok_MagId in ({0})  and z.dok_Status in (6,7)) " +
        "     Where zp.ob_TowId = p.ob_TowId),0) end  as Wymagane " +
        "    from [dbo].[dok_Pozycja] p " +
        "Inner JOIN [dbo].[dok__Dokument] d on (d.[dok_Id]=p.ob_DokHanId and d.[dok_Typ]=16 and d.dok_MagId in ({0}) and d.dok_Status in (6,7)) " +
        "INNER JOIN [dbo].tw__Towar t on (p.ob_TowId=t.tw_Id and ISNULL(t.tw_IdPodstDostawca,0)>0 and LEN(t.tw_DostSymbol)>0) " +
        "INNER JOIN [dbo].adr__Ewid a on (a.adr_IdObiektu=t.tw_IdPodstDostawca and a.adr_TypAdresu=1) " +
        "Inner JOIN [dbo].tw_Cena c on (c.tc_IdTowar=t.tw_Id) " +
        "Inner JOIN [dbo].sl_StawkaVAT v on (v.vat_Id = t.tw_IdVatZak) Where d.dok_MagId in ({0}) " +
        "Group by a.[adr_NIP], a.[adr_NazwaPelna], p.ob_TowId, p.ob_TowRodzaj, t.tw_Symbol,  t.tw_DostSymbol, t.tw_Nazwa, t.tw_JednMiaryZak, " +
        "c.tc_CenaNetto0,  v.vat_Id, v.vat_Stawka, t.tw_PodstKodKresk) A Where A.Wymagane > 0";
        }

        /// <summary>
        /// {0} is the shop. The query returns the shop's highest atrw_Subiekt when the highest
        /// tw_Id is greater than it. For example, 120 against 100 returns 100. It returns 0 when
        /// the two are equal, and also when the shop has no rows, because ISNULL turns the null max
        /// into 0. A result of 0 therefore covers both of these cases.
        /// </summary>
        public string cmdAtrybutID()
        {
            return "Select case when (Select count(atrw_Subiekt) from ralrotro.dbo.atrybuty_produkty Where atrw_Sklep={0})=0 or (Select Max(ISNULL(tw_Id,0)) from dbo.tw__Towar) > (Select Max(ISNULL(atrw_Subiekt,0)) from ralrotro.dbo.atrybuty_produkty Where atrw_Sklep={0}) then ISNULL((Select Max(ISNULL(atrw_Subiekt,0)) from ralrotro.dbo.atrybuty_produkty Where atrw_Sklep={0}),0) else 0 end";
        }

        /// <summary>
        /// Returns one row per stock row of each product that is not blocked and has
        /// tw_SklepInternet=1. A product stocked in several warehouses therefore appears once per
        /// warehouse.
        /// </summary>
        public string cmdAtrybutMagazyn()
        {
            return
             "Select tw_Id, mag_Nazwa from tw__Towar  Inner JOIN tw_Stan on (tw_Id=st_TowId) Inner JOIN sl_Magazyn on (st_MagId = mag_Id) Where tw_Zablokowany=0 and tw_SklepInternet=1";
        }

        /// <summary>
        /// {0} is placed directly after tw_Id, so it must start with a comma, for example ",
        /// tw_Nazwa". {1} is a condition wrapped in parentheses and combined with the not-blocked
        /// filter.
        /// </summary>
        public string cmdAtrybutPolaWhere()
        {
            return "SELECT tw_Id {0}  FROM tw__Towar Where tw_Zablokowany='0' and ({1})";
        }

        /// <summary>
        /// Same column list rule as cmdAtrybutPolaWhere, but with no extra condition.
        /// </summary>
        public string cmdAtrybutPolaSubiekt()
        {
            return "SELECT tw_Id {0}  FROM tw__Towar Where tw_Zablokowany='0'";
        }

        public string cmdMagazyn()
        {
            return "Select mag_Id, mag_Nazwa from sl_Magazyn";
        }

        /// <summary>
        /// Three fixed rows with ids -2, -1 and 0 come before the real payment forms of types 0, 1
        /// and 3. The text '-1' is converted to match the numeric fp_Typ column. KontrahentId falls
        /// back from fp_CentId to fp_InstKredytId, then to 0. Union sets no row order.
        /// </summary>
        public string forma_platnosci()
        {
            return "Select -2 as fp_Id, 'Przelew' as fp_Nazwa, -2 as fp_Typ, 0 as fp_Termin, 0 as KontrahentId " +
            "Union Select -1 as fp_Id, '-Brak-' as fp_Nazwa, -100 as fp_Typ, 0 as fp_Termin, 0 as KontrahentId " +
                "UNION " +
                " Select 0 as fp_Id, 'Gotówka' as fp_Nazwa, '-1' as fp_Typ , 0 as fp_Termin, 0 as KontrahentId " +
                "Union select fp_Id, fp_Nazwa, fp_Typ, fp_Termin,  ISNULL(fp_CentId, ISNULL(fp_InstKredytId,0)) as KontrahentId from sl_FormaPlatnosci Where fp_Typ in (0,1,3)";
        }

        /// <summary>
        /// Returns pairs of a column name and a label. There are three fixed tw__Towar columns,
        /// each tw_PoleN slot whose twp_NazwaN label is non-empty, and the pw_Pole fields of object
        /// type -14.
        /// </summary>
        public string nazwaProduktu()
        {
            return
             "Select 'tw_Nazwa' as wartosc , 'Nazwa' as nazwa " +
             "Union Select 'tw_Opis' as wartosc , 'Opis' as nazwa " +
             " Union Select 'tw_Uwagi' as wartosc , 'Uwagi' as nazwa " +
                " Union Select 'tw_Pole1' as wartosc, twp_Nazwa1 as nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                "Union  Select 'tw_Pole2' as wartosc, twp_Nazwa2 as nazwa from tw_Parametr Where Len(twp_Nazwa2) >0 " +
                "Union  Select 'tw_Pole3' as wartosc, twp_Nazwa3 as nazwa from tw_Parametr Where Len(twp_Nazwa3) >0 " +
                "Union  Select 'tw_Pole4' as wartosc, twp_Nazwa4 as nazwa from tw_Parametr Where Len(twp_Nazwa4)  >0 " +
                "Union  Select 'tw_Pole5' as wartosc, twp_Nazwa5 as nazwa from tw_Parametr Where Len(twp_Nazwa5) >0 " +
                "Union  Select 'tw_Pole6' as wartosc, twp_Nazwa6 as nazwa from tw_Parametr Where Len(twp_Nazwa6) >0 " +
                "Union  Select 'tw_Pole7' as wartosc, twp_Nazwa7 as nazwa from tw_Parametr Where Len(twp_Nazwa7) >0 " +
                "Union  Select 'tw_Pole8' as wartosc, twp_Nazwa8 as nazwa from tw_Parametr Where Len(twp_Nazwa8) >0 " +
             "UNION Select pwp_Pole as wartosc, pwp_Nazwa as nazwa from pw_Pole  Where pwp_TypObiektu=-14";
        }

        /// <summary>
        /// A fixed row with uz_Id 0 comes before the users with uz_Status=1. The name is built as
        /// first name, a space, then last name. Under SQL Server's default null handling, a null in
        /// either part makes the whole name null.
        /// </summary>
        public string pracownicy()
        {
            return
                "Select 0 as uz_Id, 'Brak ustawienia' as Pracownik UNION " +
            "SELECT uz_Id, uz_Imie + ' ' + uz_Nazwisko as Pracownik FROM pd_Uzytkownik Where uz_Status=1";
        }
    }
}
