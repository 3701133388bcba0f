/*
 * Supplies SQL Server query text for lookup lists, parcel creation, shipment tracking, product
 * export (photos, categories, sizes, virtual products), exchange rates and order status. Each
 * method only returns a string and runs nothing itself. Markers such as {0} or {1} are
 * composite-format placeholders that must be replaced before the text is valid SQL, and @p0 or
 * @dataZam must be supplied as command parameters. Many lookup queries UNION a fixed first row
 * with Id 0 or '0', so a list always has a default entry even when the table is empty. Most
 * queries also join tables held in the ralrotro database.
 */
using System;
using System.Linq;

namespace lormeVan.Get.Query
{
    internal partial class SubiektGT : IQuery
    {
        #region Parcel
        /// <summary>
        /// Reads no table: the result is always the single default row with Id 0.
        /// </summary>
        public string SposobyDostaw()
        {
            return "Select 0 as Id, 'Brak ustawień' as Name ";
        }

        public string GetNumber()
        {
            // {0} is a database name placed inside brackets, and {1} is a comma-separated id list
            // that must hold at least one id, because SQL Server rejects an empty IN list.
            return "Select d.dok_Id as [Id],    d.dok_NrPelny as [Number]     from [{0}].dbo.dok__Dokument d Where  d.dok_Typ= 16 and d.dok_Id in ({1}) ";
        }

        public string CreatingParcel()
        {
            // Contact fields fall back in order: Email from the order, then the auction, then the
            // customer, then ''. Phone goes order, auction, delivery address, payer address, then
            // ''. PaymentId takes dok_PlatId when it is positive. Otherwise a cash amount gives -1
            // and a transfer amount gives -2, and anything else gives fp_Id from the payment-form
            // join, which matches the card or credit form id. Make is a constant false bit.
            return @"Select d.dok_Id as [Id], 
   Cast(0 as bit) as [Make],
   d.dok_NrPelny as [Number],
    d.dok_NrPelnyOryg   [ExternalNumber], 
   d.dok_DataWyst as [Date], 
   IsNULL(zam.lz_Dostawa, ISNULL(au.[aut_Delivery], 'ERP-Subiekt')) as [DeliveryMethod], 
   '' as [ERPDeliveryMethod], 
   platnik.adrh_Nazwa as  [Customer], 
   k.kh_Id as  [CustomerId], 
   ISNULL(zam.lz_Paczkomat,'') as  [DeliveryPoint],
   ISNULL(d.dok_AdresDostawyAdreshId,0) as [DeliveryAddressId],
   ISNULL(zam.lz_eMail, ISNULL(au.[aut_Email],  ISNULL(k.kh_EMail, ''))) as [Email],
   ISNULL(zam.lz_Telefon,   ISNULL(au.aut_Phone,    ISNULL(dostawa.adrh_Telefon, ISNULL(platnik.adrh_Telefon, '')))) as [Phone],
   ISNULL(flw_IdFlagi,0) as [FlagId], 
   platnik.adrh_NIP as [TaxID], 
   d.dok_KwWartosc as [Amount], 
   dok_Waluta as [Currency], 
   '' as Title, 
   zam.lz_COD as IsCOD, 
   case when ISNULL(d.dok_PlatId,0) > 0 then fp_Nazwa when d.dok_KwGotowka > 0 then 'Gotówka' when d.dok_KwPrzelew > 0 then 'Przelew' else fp_Nazwa end [PaymentName], 
   case when ISNULL(d.dok_PlatId,0) > 0 then d.dok_PlatId when d.dok_KwGotowka > 0 then -1 when d.dok_KwPrzelew > 0 then -2 else fp_Id end [PaymentId], 
   d.dok_Uwagi as DescriptionDocument,
   IsNULL(zam.lz_Sklep, 0) as Setting 
    from [{0}].dbo.dok__Dokument d   
 LEFT JOIN [{0}].[dbo].[adr__Ewid] sp on (sp.adr_Id= d.dok_AdresDostawyAdreshId) 
 LEFT JOIN [{0}].[dbo].kh__Kontrahent k on (d.dok_PlatnikId=kh_Id) 
 LEFT JOIN [{0}].[dbo].[adr_Historia]  dostawa on (d.dok_AdresDostawyAdreshId = dostawa.adrh_Id) 
 LEFT JOIN [{0}].[dbo].[adr_Historia]  platnik on (d.dok_PlatnikAdreshId = platnik.adrh_Id) 
 Left JOIN [{0}].[dbo].[fl_Wartosc]  on (flw_IdObiektu=d.dok_Id) 
 Left JOIN [{0}].[dbo].sl_FormaPlatnosci on (case when ISNULL(dok_PlatId,0) > 0 then dok_PlatId  when  dok_KwKarta > 0 then dok_KartaId when dok_kwkredyt > 0 then dok_KredytId else 0 end =fp_Id) 
 LEFT JOIN [ralrotro].[dbo].[waybills] way on (way.[DocumentId]=d.dok_Id ) 
 LEFT JOIN [ralrotro].[dbo].[zamowienia] zam on (zam.lz_Zamowienie=d.dok_Id ) 
 LEFT JOIN [ralrotro].[dbo].[allegro_aukcje_trans] au on (au.[aut_IdProgramu]=d.dok_Id) 
 Where way.Id is null and d.dok_Typ= 16 and d.dok_Status<>8 and DATEDIFF ( day , d.dok_DataWyst, GETDATE()) < @p0";
        }

        public string FlagaParcel()
        {
            // UNION removes duplicate rows. Because only group 8 passes the filter, every flag
            // name ends in " [ZK]", so a flag with text "X" is listed as "X [ZK]". {0} is the
            // database name.
            return @" Select 0 as Id, 'Brak ustawień' as Name Union Select flg_Id as [Id],    
  flg_Text + ' [' + case when flg_IdGrupy=8 then 'ZK' 
                       when flg_IdGrupy=6 then 'PA' 
                       when flg_IdGrupy=4 then 'FS' 
                       when flg_IdGrupy=12 then 'WZ' 
                       else '-' end + ']'  as [Name] 
 from [{0}].[dbo].[fl__Flagi] Where flg_IdGrupy in (8)";
        }

        public string FlagaGroup()
        {
            // {0} is a comma-separated list of group ids. The table has no database prefix, so it
            // is read from the connection's current database.
            return @" Select 0 as Id, 'Brak ustawień' as Name Union Select flg_Id as [Id],    
  flg_Text  as [Name] 
 from [dbo].[fl__Flagi] Where flg_IdGrupy in ({0})";
        }

        public string FlagaAll()
        {
            // Covers groups 8, 4, 12 and 6, and each one gets its own bracketed tag appended to
            // the flag text.
            return @" Select 0 as Id, 'Brak ustawień' as Name Union Select flg_Id as [Id],    
  flg_Text + ' [' + case when flg_IdGrupy=8 then 'ZK' 
                       when flg_IdGrupy=6 then 'PA' 
                       when flg_IdGrupy=4 then 'FS' 
                       when flg_IdGrupy=12 then 'WZ' 
                       else '-' end + ']'  as [Name]
 from fl__Flagi Where flg_IdGrupy in (8,4,12,6)";
        }

        public string OrderFields()
        {
            return "";
        }

        public string emoDostawca()
        {
            // The Id is cast to nvarchar(3), so the single default row has a text Id '0'.
            return "Select Cast(0 as nvarchar(3))  as Id , 'Brak' as Name";
        }

        public string emoStan()
        {
            // The Id of the default row is cast to nvarchar(255) so the UNION with the text column
            // pwp_Pole stays a text column. Only fields of object type -14 whose names contain
            // Liczba or Kwota are listed.
            return "Select Cast(0 as nvarchar(255))  as Id , 'Brak' as Name Union Select pwp_Pole as Id, pwp_Nazwa as Name from pw_Pole Where pwp_TypObiektu=-14 and ( pwp_Pole like '%Liczba%' or pwp_Pole like '%Kwota%')";
        }

        public string VirtualField()
        {
            return "Select Cast(0 as nvarchar(3))  as Id , 'Brak' as Name";
        }


        public string StawkaVAT()
        {
            // The Id is returned as text, and the rows are sorted by the name column, which is
            // position 2.
            return "Select cast(vat_Id as nvarchar(100)) as Id, vat_Nazwa as Nazwa  from sl_StawkaVAT Order by 2";
        }

        #endregion
        public string StawkaVAT2()
        {
            // UNION ALL keeps duplicate rows. The extra row has the text Id '-1' and is sorted
            // together with the others by the name column.
            return "Select '-1' as Id, ' -Wszystkie stawki-' as Nazwa Union ALL Select cast(vat_Id as nvarchar(100)) as Id, vat_Nazwa as Nazwa  from sl_StawkaVAT Order by 2";
        }

        public string Panstwa()
        {
            // A country whose pa_CzlonekUE is NULL reports 0, matching the default row.
            return "SELECT 0 as Id, '- Brak -' as Nazwa, 0 as CzlonekUE UNION SELECT [pa_Id] as Id, [pa_Nazwa] as Nazwa, ISNULL(pa_CzlonekUE, 0) as CzlonekUE FROM [dbo].[sl_Panstwo] order by 2";
        }

        public string UrzadzeniaFiskalne()
        {
            // A NULL uko_Usunieta is also excluded, because NULL <> 1 evaluates to unknown, not
            // true.
            return "Select 0 as Id, 'Brak' as Name UNION SELECT uko_Id as Id, [uko_Nazwa] as  Name  FROM uf_Konfiguracja Where [uko_Usunieta] <> cast(1 as bit)";
        }

        #region Tracking

        public string GetErpOrders()
        {
            // @p0 is an inclusive lower bound on the issue date.
            return "SELECT dok_Id as Id, dok_NrPelnyOryg as Number  FROM [dbo].dok__Dokument Where dok_Typ = 16 and dok_DataWyst>= @p0 ";
        }

        public string Shipping()
        {
            // {0} is a day count, and {1} and {2} are pw_Dane column names for the shipment number
            // and the shipper. The LEFT JOIN with "TransactionId is null or Send = 0" keeps
            // auction-linked documents that have no allegro_shipping row or an unsent one.
            // Documents with an empty {1} are skipped.
            return "SELECT cast(z.dok_Id as int) as ID, d.{1} as Number, d.{2} as Shipper  FROM pw_Dane d INNER JOIN [dbo].dok__Dokument Z on (pwd_IdObiektu=Z.dok_Id) Inner JOIN ralrotro.dbo.allegro_aukcje_trans on (Z.dok_Id=aut_IdProgramu) Left JOIN  ralrotro.dbo.allegro_shipping on ([aut_Id]=[TransactionId]) Where  d.pwd_TypObiektu=-8 And Len(d.{1})> 0 AND ([TransactionId] is null or [Send] = 0) AND datediff(d, [dok_DataWyst], GETDATE()) < {0}";
        }
        #endregion Tracking

        #region Export

        public string AtrybutPoleWlasne()
        {
            // Runs as one T-SQL batch. A cursor over atr_SubId for shop {0} takes each id N. It
            // reads twp_NazwaN from tw_Parametr as a column label, adds "tw_PoleN as [label]" to
            // the select list and adds "LEN(tw_PoleN) >0 or" to the filter. For ids 3 and 5 the
            // filter becomes "LEN(tw_Pole3) >0 or LEN(tw_Pole5) >0 or", and Left(..., LEN-2)
            // strips the trailing "or". {1} is a product column that must equal 1. If no id is
            // found, a fixed single-row result is returned instead.
            return "Declare @id int, @pole nvarchar; DECLARE @SQLString nvarchar(500); DECLARE @NewSQLString nvarchar(500); DECLARE @NewSQLStringWhere nvarchar(500); DECLARE @ParmDefinition nvarchar(500); DECLARE @max_title varchar(30); DECLARE @checkAtr bit; Set  @checkAtr='0'; Set @NewSQLString = 'SELECT tw_Id ' Set @NewSQLStringWhere = ' ';  declare kur SCROLL cursor for SELECT atr_SubId FROM [ralrotro].[dbo].atrybuty Where atr_Sklep = {0} OPEN kur FETCH NEXT FROM kur INTO @Id; WHILE @@FETCH_STATUS = 0 BEGIN   set @checkAtr='1';    SET @SQLString = N'SELECT @max_titleOUT = twp_Nazwa' + Cast(@id as nvarchar(50)) + '  FROM tw_Parametr'     SET @ParmDefinition = N'@max_titleOUT varchar(30) OUTPUT';  EXECUTE sp_executesql @SQLString, @ParmDefinition, @max_titleOUT = @max_title OUTPUT;  SET @NewSQLString = @NewSQLString + ', tw_Pole' + Cast(@id as nvarchar(50)) + ' as [' + @max_title + '] '; Set @NewSQLStringWhere = @NewSQLStringWhere + ' LEN(tw_Pole' + Cast(@id as nvarchar(50)) + ') >0 or'; FETCH NEXT FROM kur INTO @Id; END CLOSE kur DEALLOCATE kur if @checkAtr = 1 Begin SET @NewSQLString = @NewSQLString + ' from tw__Towar Where tw_Zablokowany=0 and {1}=1 and (' + Left(@NewSQLStringWhere, LEn(@NewSQLStringWhere) - 2) + ')';  execute(@NewSQLString); end else Begin execute('Select 0 as tw_Id, ''Czarny'' as Kolor');End";
        }

        public string NowePromo()
        {
            // Returns one row per product and feature pair, for features whose names start with
            // either prefix.
            return @"Select ctw_id as Id, cht_IdTowar as Towar, ctw_Nazwa as Cecha  from sl_CechaTw Inner JOIN tw_CechaTw on(ctw_Id = cht_IdCecha) Where ctw_Nazwa like 'Wyprzedaż:%' or ctw_Nazwa like 'Promocja:%'";
        }

        public string Seller()
        {
            // Returns one row per history entry of every address of type 8. Kraj is '' when no
            // country matches.
            return @"SELECT ISNULL(pa_Nazwa,'') as Kraj, [adrh_Id], [adrh_Nazwa] ,[adrh_NazwaPelna] ,[adrh_Telefon] ,[adrh_Faks]  ,[adrh_Ulica]   ,[adrh_NrDomu]  ,[adrh_NrLokalu]  ,[adrh_Adres]  ,[adrh_Kod]    ,[adrh_Miejscowosc]  ,[adrh_IdWojewodztwo]   ,[adrh_IdPanstwo]  ,[adrh_NIP]    ,[adrh_Poczta]      ,[adrh_Gmina]      ,[adrh_Powiat]      ,[adrh_Skrytka]      ,[adrh_Symbol]      ,[adrh_IdGminy]      ,[adrh_IdWersja]      ,[adrh_IdZmienil]      ,[adrh_DataZmiany] FROM [dbo].[adr__Ewid] INNER JOIN[dbo].[adr_Historia] on(adr_Id = adrh_IdAdresu) Left join sl_Panstwo on (adrh_IdPanstwo =  pa_Id) Where adr_TypAdresu = 8";
        }

        /// <summary>
        /// {0} is inserted between quotes as the currency symbol. TOP 1 has no ORDER BY, so when
        /// several tables share the chosen date, any one of them may be returned.
        /// </summary>
        public string tabelaKursow()
        {
            // Picks the rate table from 1 day before today, or 2 or 3 days before on the weekdays
            // that DatePart maps to 1 and 2. The mapping depends on the session DATEFIRST setting.
            // A declared @dataZam is not used by this query.
            return "SELECT TOP 1 wk_Sredni, [wtk_IdBanku], [wtk_Data], [wl_LiczbaJednostek] FROM [dbo].[sl_WalutaTabelaKursow] Join [dbo].[sl_WalutaKurs] on ( [wk_IdTabeli]=[wtk_ID] and [wk_Symbol]='{0}') JOIN [dbo].[sl_Waluta] on (wk_IdWaluty=wl_Id) Where DATEDIFF ( d,  [wtk_Data], GetDate()) = case when  DatePart(dw, GetDate()) = 1 then 2 when  DatePart(dw, GetDate()) = 2 then 3 else 1 end ";
        }

        public string tabelaKursowCheck()
        {
            // SET DATEFIRST 6 makes Saturday day 1, Sunday 2 and Monday 3. A @dataZam on Sunday
            // looks back two days and one on Monday looks back three, both reaching Friday. Any
            // other day, Saturday included, looks back one day. The match on wtk_Data is an exact
            // equality with the computed date.
            return "SET DATEFIRST 6; SELECT TOP 1 wk_Sredni, [wtk_IdBanku], [wtk_Data], [wl_LiczbaJednostek] FROM [dbo].[sl_WalutaTabelaKursow] Join [dbo].[sl_WalutaKurs] on ( [wk_IdTabeli]=[wtk_ID] and [wk_Symbol]='{0}') JOIN [dbo].[sl_Waluta] on (wk_IdWaluty=wl_Id) Where [wtk_Data] = case when DatePart(dw, @dataZam) = 2 then DATEADD(day,-2,@dataZam)   when DatePart(dw, @dataZam) = 3 then DATEADD(day,-3,@dataZam) else DATEADD(day,-1,@dataZam)  end\t\t";
        }

        public string tabelaKursowOstatni()
        {
            // Returns the most recent rate table that lists currency {0}.
            return "SELECT TOP 1 wk_Sredni, [wtk_IdBanku], [wtk_Data], [wl_LiczbaJednostek] FROM [dbo].[sl_WalutaTabelaKursow] Join [dbo].[sl_WalutaKurs] on ( [wk_IdTabeli]=[wtk_ID] and [wk_Symbol]='{0}') JOIN [dbo].[sl_Waluta] on (wk_IdWaluty=wl_Id) ORDER BY [wtk_Data] DESC";
        }

        public string zdjecia()
        {
            // {0} is a product id, and {1} is a tw__Towar column that must equal 1 for the photos
            // to be returned.
            return "Select zd_Id, zd_IdTowar, zd_Zdjecie, zd_Glowne, '' as NazwaZdjecia from dbo.tw_ZdjecieTw Inner JOIN dbo.tw__Towar on (tw_Id=zd_IdTowar and {1}=1) Where zd_IdTowar={0}";
        }

        public string zdjecia2()
        {
            // Only photos linked in produkty_zdjecia to shop {1} with export on are returned. The
            // subquery's tw_Id and zd_IdTowar refer to the outer row, so it checks whether shop
            // {1} has any exported row marked pz_WybraneGlowne = 1. If it does, each photo reports
            // its own pz_WybraneGlowne as zd_Glowne. Otherwise zd_Glowne is left unchanged.
            return "Select zd_Id, zd_IdTowar, zd_Zdjecie, CASE WHEN (SELECT TOP 1 1 FROM ralrotro.dbo.produkty_zdjecia WHERE pz_WybraneGlowne = 1 AND tw_Id=zd_IdTowar AND pz_Sklep={1} AND pz_Eksport=1) = 1 THEN pz_WybraneGlowne ELSE zd_Glowne END as zd_Glowne , '' as NazwaZdjecia from dbo.tw_ZdjecieTw Inner JOIN dbo.tw__Towar on (tw_Id=zd_IdTowar and {2}=1) INNER JOIN ralrotro.dbo.produkty_zdjecia ON (pz_ZdjecieId=zd_Id AND pz_Sklep={1} AND pz_Eksport=1) Where zd_IdTowar={0} ";
        }

        public string zdjecia3()
        {
            // Gathers the photos of every product whose column {2} equals {0} or starts with
            // {0}{1}, and reports them all under product id {3}. With {0} = 'AB' and {1} = '-',
            // 'AB' and 'AB-RED' match but 'ABC' does not.
            return "Select zd_Id, {3} as zd_IdTowar, zd_Zdjecie, zd_Glowne, '' as NazwaZdjecia  from dbo.tw_ZdjecieTw Inner JOIN dbo.tw__Towar on (tw_Id=zd_IdTowar and {4}=1 and ({2}='{0}' or {2} like '{0}{1}%')) ";
        }

        public string zdjecia4()
        {
            return string.Empty;
        }

        /// <summary>
        /// {0} is the shop id, and {1} is a condition text appended directly after zd_IdTowar. {2}
        /// and {3} are name and symbol expressions, and {5} is a flag column. A product is included
        /// when {5} = 1 or it is flagged for the auction service.
        /// </summary>
        public string zdjeciaEksport()
        {
            // Missing links default to 0. A product with several matching allegro_wirtualne rows
            // repeats each photo once per virtual row. produkty_sklep is matched on psk_Wirtualny,
            // which is 0 when there is no virtual product. NazwaZdjecia joins the name and the
            // photo id, so 'Shoe' and photo 42 give 'Shoe-42'. The thumbnail columns come back as
            // typed NULLs. Within each product, main photos are listed first.
            return @"Select Cast (zd_Id as int) as [Id], 
Cast ( 1 as bit) as [Wyslij], 
Cast (zd_IdTowar as bigint) as [Produkt],        
Cast (ISNULL(w.aw_Id,0) as bigint) as [Wirtualny], 
ISNULL(psk_IdSklepu,0) as [SklepId],  
ISNULL(pz_Eksport, 0) as [Sklep],  
ISNULL(pz_Allegro, 0) as [Allegro],  
{3} as [Symbol],  
{2} as [Nazwa],  
{2} + '-' + Cast(zd_Id as nvarchar(10)) as [NazwaZdjecia],     
Cast (null as image) as [Miniaturka],          
Cast(null as varbinary(max)) as [MIniaturkaByte], 
ISNULL(zd_Glowne, 0) as [Glowne] ,  
ISNULL(pz_WybraneGlowne, 0) as [WybraneGlowne] 
from dbo.tw_ZdjecieTw  
Inner JOIN dbo.tw__Towar on (tw_Id=zd_IdTowar and ({5}=1 OR tw_SerwisAukcyjny = 1) AND zd_IdTowar {1}) 
LEFT JOIN ralrotro.dbo.produkty_zdjecia ON (pz_ZdjecieId = zd_Id AND pz_Sklep={0}) 
LEFT JOIN ralrotro.dbo.allegro_wirtualne w on (w.aw_Produkt=zd_IdTowar and w.aw_Symbol={3} and (w.aw_SklepId is null or w.aw_SklepId={0})) 
Left JOIN ralrotro.dbo.produkty_sklep on (psk_Produkt=tw_Id and psk_Sklep={0} and ISNULL(w.aw_Id,0) = psk_Wirtualny) 
Order by zd_IdTowar, zd_Glowne desc";
        }

        public string kategorie()
        {
            // The inner join with tw__Towar drops features of a product id that does not exist.
            return "Select cht_Id, cht_IdTowar, ctw_Nazwa, ctw_Id from dbo.tw_CechaTw Inner JOIN sl_CechaTw on (ctw_Id=cht_IdCecha) Inner JOIN tw__Towar on (cht_IdTowar=tw_Id) Where cht_IdTowar={0} and ctw_Nazwa Like 'kat:%'";
        }

        public string kategorieWatek()
        {
            // Covers every product with tw_SklepInternet = 1 at once, instead of a single product.
            return "Select cht_Id, cht_IdTowar, ctw_Nazwa, ctw_Id from dbo.tw_CechaTw Inner JOIN sl_CechaTw on (ctw_Id=cht_IdCecha) Inner JOIN tw__Towar on (cht_IdTowar=tw_Id and tw_SklepInternet=1) Where ctw_Nazwa Like 'kat:%'";
        }

        public string kategoriaNowa()
        {
            // Category names are returned in lower case. {0} selects the shop.
            return "Select kc_SK, kc_Cecha, kat_SklepId, Lower(kc_Nazwa) as kc_Nazwa from ralrotro.dbo.kategorie Inner JOIN ralrotro.dbo.kategorie_cechy on (kc_Kategoria=kat_Id and kat_Sklep={0})";
        }

        public string kategoriaNowaWatek()
        {
            return "Select kc_SK, kc_Cecha, kat_SklepId from ralrotro.dbo.kategorie Inner JOIN ralrotro.dbo.kategorie_cechy on (kc_Kategoria=kat_Id and kat_Sklep={0})";
        }

        public string kategorie2()
        {
            // Maps product {0} to shop {1} categories through its product group. A NULL km_Cecha
            // becomes 0.
            return "Select grt_Id, tw_Id, kat_SklepId as km_Kategoria, ISNULL(km_Cecha, 0) as km_Cecha from tw__Towar    Inner JOIN  sl_GrupaTw on (tw_IdGrupa=grt_Id) Inner JOIN ralrotro.dbo.kategorie_mapa on (kat_GrupaSubiekt=grt_Id) Inner JOIN ralrotro.dbo.kategorie on (km_Kategoria=kat_Id and kat_Sklep={1}) Where tw_Id={0}";
        }

        public string kategorie2cechy()
        {
            // Maps through features instead, using only mapping rows with kat_GrupaSubiekt = 0.
            return "Select cht_IdTowar, kat_SklepId as km_Kategoria, ISNULL(km_Cecha, 0) as km_Cecha from [dbo].[tw_CechaTw] Inner JOIN ralrotro.[dbo].[kategorie_mapa] on ([km_Cecha]=cht_IdCecha and [kat_GrupaSubiekt]=0) Inner JOIN  ralrotro.[dbo].[kategorie] on ([km_Kategoria]=[kat_Id] and [kat_Sklep]={1}) Where cht_IdTowar={0}";
        }

        public string kategorie2Watek()
        {
            // Returns the group mapping for all products at once, for shop {0}.
            return "Select grt_Id, tw_Id, kat_SklepId as km_Kategoria from tw__Towar Inner JOIN  sl_GrupaTw on (tw_IdGrupa=grt_Id) Inner JOIN ralrotro.dbo.kategorie_mapa on (kat_GrupaSubiekt=grt_Id) Inner JOIN ralrotro.dbo.kategorie on (km_Kategoria=kat_Id and kat_Sklep={0})";
        }

        public string rozmiary()
        {
            // A feature matches when its leading characters equal c_Nazwa. cw_Nazwa removes every
            // colon and then every occurrence of c_Nazwa, so c_Nazwa 'Size' with feature 'Size:42'
            // gives '42'.
            return "Select c_Nazwa, Replace(Replace( ctw_Nazwa, ':', ''), c_Nazwa, '' ) as cw_Nazwa  from dbo.tw_CechaTw Inner JOIN  sl_cechaTw on (cht_IdCecha=ctw_Id) Inner JOIN ralrotro.dbo.cechy on (c_Sklep={1} and c_Nazwa=Left(ctw_Nazwa, LEN(c_Nazwa))) Where cht_IdTowar={0}";
        }

        public string rozmiarySzybko()
        {
            // Compares the first LEN(c_Nazwa)+1 characters with the colon removed. 'Size:42'
            // matches 'Size', but 'Sizes:X' gives 'Sizes' and does not. {1} is a quoted product
            // id, and {0} selects the shop.
            return "Select cht_IdTowar , c_Nazwa,Replace(Replace( ctw_Nazwa, ':', ''), c_Nazwa, '' ) as cw_Nazwa, ctw_Nazwa as Cecha  from dbo.tw_CechaTw Inner JOIN  sl_cechaTw on (cht_IdCecha=ctw_Id) Inner JOIN ralrotro.dbo.cechy on (c_Sklep={0} and c_Nazwa=REPLACE(Left(ctw_Nazwa, LEN(c_Nazwa)+1), ':', '')) Inner JOIN dbo.tw__Towar on (tw_Id=cht_IdTowar and tw_SklepInternet = 1 ) where tw_Id = '{1}' Order by c_Nazwa";
        }

        public string rozmiarySzybkoWatek()
        {
            // Covers every product whose column {1} equals 1. The GROUP BY collapses duplicate
            // feature rows.
            return "Select cht_IdTowar , c_Nazwa, Replace(Replace( ctw_Nazwa, ':', ''), c_Nazwa, '' ) as cw_Nazwa, ctw_Nazwa as Cecha from dbo.tw_CechaTw Inner JOIN  sl_cechaTw on (cht_IdCecha=ctw_Id) Inner JOIN ralrotro.dbo.cechy on (c_Sklep={0} and c_Nazwa=REPLACE(Left(ctw_Nazwa, LEN(c_Nazwa)+1), ':', '')) Inner JOIN dbo.tw__Towar on (tw_Id=cht_IdTowar and {1} = 1 ) Group by cht_IdTowar, c_Nazwa, ctw_Nazwa  Order by cht_IdTowar, c_Nazwa";
        }


        public string wirtualne()
        {
            // {0} and {1} are name and symbol expressions, and the pw alias of pw_Dane is
            // available to them. Ilosc counts the product's virtual rows that have no shop or
            // belong to shop {2}.
            return @"SELECT [tw_Id] , [tw_Rodzaj] , {1} as [tw_Symbol], {0} as [tw_Nazwa], [tw_Opis] , (Select Count(1) from  ralrotro.dbo.[allegro_wirtualne] Where ([aw_Produkt]=[tw_Id] and ([aw_SklepId] is null or [aw_SklepId]={2}))) as Ilosc FROM [tw__Towar] LEFT JOIN pw_Dane pw on (tw_Id= pw.pwd_IdObiektu and pw.pwd_TypObiektu=-14)";
        }

        #endregion

        #region Import
        public string zamowienia()
        {
            // Returns type 16 documents whose status is anything except 6.
            return "select dok_Id, dok_Status, dok_NrPelny, dok_DataWyst from dbo.dok__Dokument Where dok_Typ=16 and dok_Status<>6";
        }
        #endregion

        #region Orders

        public string statusy_zam()
        {
            // {0} is the shop, {1} is the join kind for zamowienia, {2} is a day limit, and {3} is
            // extra text appended to the wyslane join, so it must be empty or start with a
            // conjunction. Only documents with no type 2 log row are returned. With a LEFT join
            // kind, documents of other shops stay in the result with NULL lz_ columns. Telefon is
            // the first non-fax number of 9 or 11 characters at the recipient's address of type 1.
            return @"select dok_Id as Id, 
dok_Status as Status,dok_NrPelny as Numer, 
dok_NrPelnyOryg as NumerOrg,
convert(nvarchar(10), dok_DataWyst, 120) as [Data],  
ISNULL(dok_PersonelId,1) as Handlowiec,  
ISNULL((select TOP 1 tel_Numer from adr__Ewid a1 
Inner JOIN  tel__Ewid a2 on (a2.tel_IdAdresu=a1.adr_Id and a2.tel_Faks=0 and (LEN(tel_Numer)=9 or LEN(tel_Numer)=11)) 
Where a1.adr_IdObiektu=dok_OdbiorcaId and a1.adr_TypAdresu=1), '') as Telefon, 
adrh_NazwaPelna as Kontrahent, Convert(decimal(15,2), dok_WartBrutto) as Brutto,  
dok_Waluta as Waluta, 
lz_IdSklepu as SklepId, 
lz_NumerSklepu as SklepNumer, 
lz_GUID as GUID, 
case when dok_Status = 8 then 'Z' else 'A' end as [StateID] 
from dbo.dok__Dokument  
Left JOIN  adr_Historia e on (e.adrh_Id=dok_PlatnikAdreshId) 
Left JOIN ralrotro.dbo.wyslane on (dok_Id=log_Dokument and log_Typ=2 {3} ) 
{1} JOIN ralrotro.dbo.zamowienia on (dok_Id=lz_Zamowienie and lz_Sklep={0}) 
Where dok_Typ in (16,21) and dok_Status in (8,2) and log_Id is null and DATEDIFF ( day , dok_DataWyst, GETDATE()) < {2}";
        }

        public string MiejsceDostawy()
        {
            // Kraj uses the ISO code, then the EU code, and 'PL' when neither exists. The Linia
            // columns are always empty. {0} is the id list.
            return "Select adrh_Id as Id,   adrh_Nazwa as Nazwa,                    '' as Linia1,                     '' as Linia2,                      '' as Linia3,                      '' as LiniaCalosc,                      case  when kraj2.pa_KodPanstwaISO is not null then kraj2.pa_KodPanstwaISO                             when kraj2.pa_KodPanstwaUE is not null then kraj2.pa_KodPanstwaUE                              else 'PL' end Kraj,                    isnull (ah.adrh_Kod, '') as KodPocztowy,                     isnull(ah.adrh_Ulica, '') as Ulica,                      isnull(ah.adrh_NrDomu, '') as NrDomu,                      isnull(ah.adrh_NrLokalu, '') as NrLokalu,                      Isnull(adrh_Miejscowosc, '') as Miejscowosc                    from dbo.adr_Historia ah                     Left JOIN dbo.sl_Panstwo kraj2 on(kraj2.pa_Id = ah.adrh_IdPanstwo) Where ah.adrh_Id in ({0})";
        }

        public string DeliveryAddress()
        {
            // {1} is glued directly to dbo, so it must be empty or a database name ending in a
            // dot.
            return "Select adrh_Id as Id,   adrh_Nazwa as Nazwa,                    '' as Linia1,                     '' as Linia2,                      '' as Linia3,                      '' as LiniaCalosc,                      case  when kraj2.pa_KodPanstwaISO is not null then kraj2.pa_KodPanstwaISO                             when kraj2.pa_KodPanstwaUE is not null then kraj2.pa_KodPanstwaUE                              else 'PL' end Kraj,                    isnull (ah.adrh_Kod, '') as KodPocztowy,                     isnull(ah.adrh_Ulica, '') as Ulica,                      isnull(ah.adrh_NrDomu, '') as NrDomu,                      isnull(ah.adrh_NrLokalu, '') as NrLokalu,                      Isnull(adrh_Miejscowosc, '') as Miejscowosc                    from {1}dbo.adr_Historia ah                     Left JOIN {1}dbo.sl_Panstwo kraj2 on(kraj2.pa_Id = ah.adrh_IdPanstwo) Where ah.adrh_Id in ({0})";
        }

        public string PakowanieItemField()
        {
            // Refers to alias b, which exists only when the text from PakowanieItemJoin is part of
            // the same query.
            return "b.zd_Zdjecie";
        }

        public string PakowanieItemJoin()
        {
            // Adds the product's photo flagged as main. A product with several main photos repeats
            // its item row, and one with none gets NULL.
            return "LEFT JOIN {0}dbo.tw_ZdjecieTw b on (b.zd_IdTowar= a.tw_Id and b.zd_Glowne=1)";
        }

        public string PakowanieItem()
        {
            // {0} is the document id list and {1} is the database prefix. {2} adds item kinds
            // after 8 and must be empty or start with a comma, so ",2" gives (1,8,2) and those
            // rows report IsService 1. {3} and {6} are join slots, and {4} and {5} are the Image
            // and Location expressions. Dimensions are always 0, and rows keep document line
            // order.
            return @"Select poz.ob_DokHanId as [OrderID], 
               poz.ob_DokHanLp as [LP], 
               Cast(case when poz.ob_TowRodzaj = 2 then 1 else 0 end as bit) as IsService, 
                a.tw_Nazwa as [Name], 
               poz.ob_Opis as [Description], 
               case when poz.ob_TowRodzaj = 8 then 'Komplet' 
                   else 'Towar' end as [Typ], 
                poz.ob_Ilosc as [Qty], 
               a.tw_Symbol as [SKU], 
              ISNULL(a.tw_PodstKodKresk, '') as [EAN] , '' as [ExtraEANs], 
            CAST(0 as decimal(15,2)) as [Height], 
                CAST(0 as decimal(15,2)) as [Width], 
            CAST(0 as decimal(15,2)) as [Length], 
              a.tw_Masa  [Weight], 
             'cm' as [JmRozmiar], 
               'kg' as [JmMasa],
                poz.ob_CenaBrutto as Price, 
                poz.ob_WartBrutto as Amount, 
               {5} as Location, 
                {4} as Image 
                from {1}dbo.dok_Pozycja poz 
                INNER JOIN {1}dbo.tw__Towar a on (poz.ob_TowId= a.tw_Id) 
                {3} 
                {6} 
                Where  poz.ob_DokHanId in ({0}) and poz.ob_TowRodzaj in (1,8{2}) 
                Order by poz.ob_DokHanLp asc";
        }
        #endregion Orders
    }
}
