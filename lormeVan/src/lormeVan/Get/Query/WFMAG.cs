/*
 * Builds SQL Server query text for a stock and order database whose tables include ZAMOWIENIE,
 * ARTYKUL, KONTRAHENT and DOKUMENT_HANDLOWY, often joined to tables in a separate emow2s database.
 * Each method takes no arguments and returns a string. Nothing is run here and no state is kept
 * between calls. Callers supply values in three ways: numbered composite-format placeholders such
 * as {0}, named parameters such as @p0 or @sklep, and the literal token __ID_FIRMY__, which must
 * be replaced before execution. Many methods return string.Empty, and several small ones return a
 * fixed one-row SELECT with an Id of zero.
 */
using System;
using System.Linq;

namespace lormeVan.Get.Query
{
    /// <summary>
    /// IQuery is implemented by returning one query text per member. Placeholders are positional
    /// and their indices can skip: zdjecia3 reads {0}, {3} and {4} but not {1} or {2}. If a caller
    /// fills them with string.Format, the argument array must reach the highest index the text
    /// uses, or the call throws FormatException. For example, Produkty reads up to {59}, so it
    /// needs sixty arguments. Several placeholders name databases, columns or whole clauses rather
    /// than values, so each must hold valid SQL at that position.
    /// </summary>
    class WFMAG: IQuery
    {
        /// <summary>
        /// Reads no table and returns one row with Id 0 and a fixed label, so the result always
        /// holds exactly that single entry.
        /// </summary>
        public string SposobyDostaw()
        {
            return @"Select 0 as Id, 'Brak ustawień' as Name ";
        }

        /// <summary>
        /// Puts a sentinel row with Id 0 in front of the active document statuses of type 'Z' from
        /// the database named in {0}. The brackets around {0} mean it must be a bare database name.
        /// Name joins the description and the code, so a description "Open" with code "O" becomes
        /// "Open [O]". Both branches cast Id to int so the UNION columns share one type. UNION also
        /// removes duplicate rows, and with no ORDER BY the row order is not fixed.
        /// </summary>
        public string FlagaParcel()
        {
            return @"select Cast(0 as int) as Id, 'Brak ustawień' as Name Union " +
                    @" SELECT  Cast (ID_STATUSU as int) as Id, OPIS_STATUSU + ' [' + KOD_STATUSU + ']' as [Name] from [{0}].dbo.MAG_SLOWNIK_STATUSOW_DOKUMENTOW Where TYP_DOKUMENTU = 'Z' AND AKTYWNY = 1 ";
        }

        /// <summary>
        /// Same shape as FlagaParcel, with two differences: the document type comes from {0} inside
        /// quotes, and the status table is resolved in the current database because it has no
        /// database prefix.
        /// </summary>
        public string FlagaGroup()
        {
            return @"select Cast(0 as int) as Id, 'Brak ustawień' as Name Union " +
                    @" SELECT  Cast (ID_STATUSU as int) as Id, OPIS_STATUSU + ' [' + KOD_STATUSU + ']' as [Name] from dbo.MAG_SLOWNIK_STATUSOW_DOKUMENTOW Where TYP_DOKUMENTU = '{0}' AND AKTYWNY = 1 ";
        }

        public string CreatingParcel()
        {
            // Each contact column falls back through sources with nested ISNULL. DeliveryMethod
            // tries lz_Dostawa, then aut_Delivery, then the operator name, then 'Brak'. Phone
            // tries lz_Telefon, aut_Phone and MD.TEL, then the company phone, or, if that is null
            // or empty, the first contact's mobile, or ''. ISNULL skips only NULL, so an
            // empty-string value earlier in the chain is returned as it is. DeliveryPoint uses
            // MD.KOD_PUNKTU when lz_Paczkomat is null or empty. The status join maps STAN_REALIZ
            // 'Z' or 'N' with an empty STATUS_ZAM to that letter, and 'A' always to 'A'. Every
            // other case uses STATUS_ZAM, and a missed match gives FlagId 0.
            return @"Select cast(d.ID_ZAMOWIENIA as int) as [Id],  " + Environment.NewLine +
                "     Cast(0 as bit) as [Make], " + Environment.NewLine +
                "     d.NUMER as [Number], " + Environment.NewLine +
                "     d.NR_ZAMOWIENIA_KLIENTA as [ExternalNumber],  " + Environment.NewLine +
                "     cast((D.DATA-36163) as datetime) as [Date],  " + Environment.NewLine +
                "     ISNULL(zam.lz_Dostawa, ISNULL(au.[aut_Delivery],ISNULL(OP.NAZWA,'Brak'))) as [DeliveryMethod],  " + Environment.NewLine +
                "     ISNULL(OP.NAZWA,'Brak') as [ERPDeliveryMethod],  " + Environment.NewLine +
                "     k.NAZWA_PELNA as  [Customer],  " + Environment.NewLine +
                "     k.ID_KONTRAHENTA as  [CustomerId],  " + Environment.NewLine +
                "     case when zam.lz_Paczkomat is null or LEN(zam.lz_Paczkomat) = 0 then MD.KOD_PUNKTU else zam.lz_Paczkomat end  as  [DeliveryPoint], " + Environment.NewLine +
                "     cast(d.ID_ZAMOWIENIA as int) as [DeliveryAddressId], " + Environment.NewLine +
                "     ISNULL(zam.[lz_Telefon], ISNULL(au.aut_Phone,  ISNULL(MD.TEL, case when  k.TELEFON_FIRMOWY is null or LEN(k.TELEFON_FIRMOWY)=0 then ISNULL((Select TOP 1 KON.TEL_KOM from [{0}].dbo.KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA), '') else k.TELEFON_FIRMOWY end))) as [Phone]," + Environment.NewLine +
                "     ISNULL(zam.[lz_eMail],   ISNULL(au.[aut_Email], ISNULL(MD.EMAIL, case when k.ADRES_EMAIL  is null or LEN(k.ADRES_EMAIL)=0 then ISNULL((Select TOP 1 KON.E_MAIL from [{0}].dbo.KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA), '') else k.ADRES_EMAIL end))) as [Email], " + Environment.NewLine +
                "     Cast(ISNULL(STAT.ID_STATUSU, 0) as int) as [FlagId],  " + Environment.NewLine +
                "     k.NIP  as [TaxID],      cast (d.WARTOSC_BRUTTO as decimal(15,2)) as [Amount], " + Environment.NewLine +
                "     case when d.DOK_WAL = 0 then 'PLN' else  d.SYM_WAL end as [Currency], " + Environment.NewLine +
                "     '' as Title,  " + Environment.NewLine +
                "      zam.lz_COD as IsCOD,  " + Environment.NewLine +
                "      d.FORMA_PLATNOSCI as [PaymentName], " + Environment.NewLine +
                "      d.Uwagi as DescriptionDocument, " + Environment.NewLine +
                "      IsNULL(zam.lz_Sklep, 0) as Setting  "  + Environment.NewLine +
                "from  [{0}].dbo.ZAMOWIENIE  d " + Environment.NewLine +
                "LEFT JOIN [{0}].dbo.KONTRAHENT k on(d.ID_KONTRAHENTA= k.ID_KONTRAHENTA) " + Environment.NewLine +
                "LEFT JOIN [{0}].dbo.MAG_SLOWNIK_STATUSOW_DOKUMENTOW STAT on (STAT.TYP_DOKUMENTU = 'Z' AND STAT.KOD_STATUSU = case when D.STAN_REALIZ = 'Z'  and LEN(D.STATUS_ZAM)= 0 then 'Z'  when D.STAN_REALIZ = 'A'  then 'A'  when D.STAN_REALIZ = 'N'  and LEN(D.STATUS_ZAM)= 0 then 'N' else D.STATUS_ZAM end) " + Environment.NewLine +
                "LEFT JOIN [{0}].dbo.DOSTAWA dost on (dost.ID_ZAMOWIENIA=d.ID_ZAMOWIENIA) " + Environment.NewLine +
                "LEFT JOIN [{0}].dbo.MIEJSCE_DOSTAWY MD on (MD.ID_MIEJSCA_DOSTAWY=dost.ID_MIEJSCA_DOSTAWY) " + Environment.NewLine +
                "LEFT JOIN [{0}].dbo.MAG_OPERATOR_PRZESYLKI OP on (D.ID_OPERATORA_PRZESYLKI = OP.ID_OPERATORA_PRZESYLKI) " + Environment.NewLine +
                "LEFT JOIN [emow2s].[dbo].[zamowienia] zam on (zam.lz_Zamowienie=d.ID_ZAMOWIENIA) " + Environment.NewLine +
                "LEFT JOIN [emow2s].[dbo].[waybills] way on (way.[DocumentId]=d.ID_ZAMOWIENIA )" + Environment.NewLine +
                "LEFT JOIN [emow2s].[dbo].[allegro_aukcje_trans] au on (au.[aut_IdProgramu]=d.ID_ZAMOWIENIA) " + Environment.NewLine +
                "Where way.Id is null and d.ID_FIRMY=__ID_FIRMY__ and DATEDIFF(day , cast((D.DATA -36163) as datetime) , GETDATE()) < @p0";
        }

        public string listyPrzewozoweAllegro()
        {
            return string.Empty;
        }

        public string MiejsceDostawy()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the delivery addresses for the order ids listed in {0}, which is placed inside
        /// IN ( ). {1} is written directly before [dbo], so it must be empty or end with a dot, for
        /// example a bracketed database name followed by a dot. The INNER JOIN to MIEJSCE_DOSTAWY
        /// means an order with no delivery place yields no row at all.
        /// </summary>
        public string DeliveryAddress()
        {
            // Nazwa uses FIRMA and falls back to ODBIORCA only when FIRMA is NULL. The whole
            // ULICA_LOKAL value goes into Ulica, while NrDomu, NrLokalu and the Linia columns are
            // constant empty strings, so the result carries no split house or flat number.
            return @"Select Cast(D.ID_ZAMOWIENIA as int) as Id, " + Environment.NewLine +
                @"ISNULL(MD.FIRMA, MD.ODBIORCA)   as Nazwa, " + Environment.NewLine +
                @"'' as Linia1, " + Environment.NewLine +
                @"'' as Linia2, " + Environment.NewLine +
                @"'' as Linia3, " + Environment.NewLine +
                @"''  as LiniaCalosc, " + Environment.NewLine +
                @"MD.SYM_KRAJU as Kraj, " + Environment.NewLine +
                @"MD.KOD_POCZTOWY as KodPocztowy, " + Environment.NewLine +
                @"MD.ULICA_LOKAL as Ulica, " + Environment.NewLine +
                @"'' as NrDomu, " + Environment.NewLine +
                @"'' as NrLokalu, " + Environment.NewLine +
                @"MD.MIEJSCOWOSC as Miejscowosc " + Environment.NewLine +
                @"from {1}[dbo].DOSTAWA D " + Environment.NewLine +
                @"INNER JOIN {1}[dbo].MIEJSCE_DOSTAWY MD on (MD.ID_MIEJSCA_DOSTAWY=D.ID_MIEJSCA_DOSTAWY) " + Environment.NewLine +
                @"Where D.ID_ZAMOWIENIA in ({0}) ";
        }

        /// <summary>
        /// Gives the same result as FlagaParcel, but reads the status table from the current
        /// database instead of a database passed in {0}.
        /// </summary>
        public string FlagaAll()
        {
            return @"select Cast(0 as int) as Id, 'Brak ustawień' as Name Union " +
                @" SELECT  Cast (ID_STATUSU as int) as Id, OPIS_STATUSU + ' [' + KOD_STATUSU + ']' as [Name] from dbo.MAG_SLOWNIK_STATUSOW_DOKUMENTOW Where TYP_DOKUMENTU = 'Z' AND AKTYWNY = 1 ";
        }

        public string OrderFields()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns one row whose Id is the text '0', cast to nvarchar(3) so its type matches a text
        /// key. emoStan and emoDostawca return the identical statement.
        /// </summary>
        public string VirtualField()
        {
            return @"Select Cast(0 as nvarchar(3))  as Id , 'Brak' as Name";
        }

        public string emoStan()
        {
            return @"Select Cast(0 as nvarchar(3))  as Id , 'Brak' as Name";
        }

        public string emoDostawca()
        {
            return @"Select Cast(0 as nvarchar(3))  as Id , 'Brak' as Name";
        }

        /// <summary>
        /// Lists active VAT codes. ORDER BY 2 sorts by the second column, Nazwa, not by the code.
        /// </summary>
        public string StawkaVAT()
        {
            return "SELECT [KOD_VAT] as Id, [NAZWA] as Nazwa FROM [dbo].[STAWKA_VAT] Where AKTYWNY = 1 Order by 2";
        }

        /// <summary>
        /// Combines a '-1' row that stands for all rates, the active domestic rates and the active
        /// EU rates. An EU row's Id joins the country symbol and the code with an underscore, so
        /// SYM_KRAJU 'DE' and KOD_VAT '19' give 'DE_19', and its name gets the country in brackets.
        /// UNION ALL keeps duplicates, so a code present in both tables appears twice.
        /// </summary>
        public string StawkaVAT2()
        {
            return "Select '-1' as Id, 'Wszystkie stawki' as Nazwa Union ALL SELECT [KOD_VAT] as Id, [NAZWA]  as Nazwa FROM [dbo].[STAWKA_VAT] Where AKTYWNY = 1" + 
                "Union ALL SELECT SYM_KRAJU + '_' + [KOD_VAT] as Id, [NAZWA] + ' [' + SYM_KRAJU + ']' as Nazwa FROM [dbo].[STAWKA_VAT_UE] Where AKTYWNY = 1";
        }

        /// <summary>
        /// Adds a '0' row with CzlonekUE 0 to the country list. The final ORDER BY 2 applies to the
        /// whole UNION, so the sentinel is sorted by its name together with the real countries
        /// instead of always coming first.
        /// </summary>
        public string Panstwa()
        {
            return @"SELECT '0' as Id, '- Brak -' as Nazwa, 0 as CzlonekUE UNION SELECT SYM_KRAJU as Id, NAZWA as Nazwa, [KRAJUE] as CzlonekUE FROM  dbo.KRAJE order by 2";
        }

        public string SearchParameters()
        {
            return string.Empty;
        }

        public string listyPrzewozoweUwagi()
        {
            return string.Empty;
        }


        public string UrzadzeniaFiskalne()
        {
            return string.Empty;
        }

        public string szukajCechyDeleteNotExists()
        {
            return string.Empty;
        }

        public string GetErpOrders()
        {
            return string.Empty;
        }

        public string Shipping()
        {
            return @"SELECT cast(ID_Zamowienia as int) as ID, [NUMER_PRZESYLKI] as Number, O.Nazwa as Shipper " +
                    @" FROM [dbo].[ZAMOWIENIE] Z INNER JOIN [dbo].MAG_OPERATOR_PRZESYLKI O on (O.ID_OPERATORA_PRZESYLKI= z.ID_OPERATORA_PRZESYLKI) " +
                    @" Inner JOIN emow2s.dbo.allegro_aukcje_trans on (ID_ZAMOWIENIA=aut_IdProgramu) Left JOIN " +
                    @"  emow2s.dbo.allegro_shipping on([aut_Id]=[TransactionId]) Where z.ID_FIRMY = @p0 And Len([NUMER_PRZESYLKI])> 0 AND ([TransactionId] is null or[Send] = 0) " +
                    @"AND cast(DATA -36163 as datetime)  > DATEADD(DAY, -{0}, GETDATE()) ";
        }
        public string AtrybutPoleWlasneNazwa()
        {
            return string.Empty;
        }

        public string AtrybutPoleWlasne()
        {
            return string.Empty;
        }

        public string AtrybutPoleWlasnePole()
        {
            return string.Empty;
        }

        public string NowePromo()
        {
            return string.Empty;
        }

        public string Seller()
        {
            return string.Empty;
        }

        public string tabelaKursow()
        {
            return string.Empty;
        }

        public string tabelaKursowCheck()
        {
            return string.Empty;
        }

        public string tabelaKursowOstatni()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the images of one product. {0} is written into every row as zd_IdTowar. A row
        /// qualifies when the column expression {2} equals the quoted text {1}, or when the article
        /// id equals {4}. {3} limits ARTYKUL to one warehouse. zd_Glowne is bit 1 only when
        /// DOMYSLNE = 1. The ORDER BY DOMYSLNE desc puts the default image first.
        /// </summary>
        public string zdjecia()
        {
            return @"Select ARTYKUL_BLOB.ID_BLOBA as zd_Id,  {0} as zd_IdTowar,  ARTYKUL_BLOB.ZDJECIE as zd_Zdjecie,  case when ARTYKUL_BLOB.DOMYSLNE = 1 then Cast ( 1 as bit) else Cast ( 0 as bit) end as zd_Glowne, ARTYKUL_BLOB.NAZWA  as [Nazwa zdjęcia], ARTYKUL_BLOB.INDEKS_KATALOGOWY  as [INDEKS] "+
            "from ARTYKUL_BLOB  INNER JOIN ARTYKUL on (ARTYKUL_BLOB.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY AND ARTYKUL.ID_MAGAZYNU={3})  Where ({2}='{1}' or ARTYKUL.ID_ARTYKULU={4}) Order by ARTYKUL_BLOB.DOMYSLNE desc; ";
        }

        /// <summary>
        /// Same as zdjecia with the placeholders moved up by one: {3} is the column expression, {4}
        /// the warehouse and {5} the article id. The new {2} excludes every image whose name
        /// contains that text, through NOT LIKE with % on both sides.
        /// </summary>
        public string zdjecia2()
        {
            return @" Select ARTYKUL_BLOB.ID_BLOBA as zd_Id, {0} as zd_IdTowar,  ARTYKUL_BLOB.ZDJECIE as zd_Zdjecie,  case when ARTYKUL_BLOB.DOMYSLNE = 1 then Cast ( 1 as bit) else Cast ( 0 as bit) end as zd_Glowne, ARTYKUL_BLOB.NAZWA  as [Nazwa zdjęcia], ARTYKUL_BLOB.INDEKS_KATALOGOWY  as [INDEKS] "+
            "from ARTYKUL_BLOB  INNER JOIN ARTYKUL on (ARTYKUL_BLOB.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY AND ARTYKUL.ID_MAGAZYNU={4})  Where ({3}='{1}' or ARTYKUL.ID_ARTYKULU={5} ) and ARTYKUL_BLOB.Nazwa not like '%{2}%' Order by ARTYKUL_BLOB.DOMYSLNE desc ";
        }

        /// <summary>
        /// Matches on the article id {4} alone and ignores the column and text comparison. {0} and
        /// {3} keep the same meaning they have in zdjecia.
        /// </summary>
        public string zdjecia3()
        {
            return @"Select  ARTYKUL_BLOB.ID_BLOBA as zd_Id,  {0} as zd_IdTowar,  ARTYKUL_BLOB.ZDJECIE as zd_Zdjecie,  case when ARTYKUL_BLOB.DOMYSLNE = 1 then Cast ( 1 as bit) else Cast ( 0 as bit) end as zd_Glowne, ARTYKUL_BLOB.NAZWA  as [Nazwa zdjęcia], ARTYKUL_BLOB.INDEKS_KATALOGOWY  as [INDEKS] "+
                "from ARTYKUL_BLOB  INNER JOIN ARTYKUL on (ARTYKUL_BLOB.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY AND ARTYKUL.ID_MAGAZYNU={3})  Where ARTYKUL.ID_ARTYKULU={4} Order by ARTYKUL_BLOB.DOMYSLNE desc; ";
        }

        public string zdjecia4()
        {
            return string.Empty;
        }

        /// <summary>
        /// Lists the images to export for shop {0} and warehouse {4}. {1} follows INDEKS_KATALOGOWY
        /// directly, so it must complete that comparison. {3} is the symbol expression and {2} the
        /// fallback name.
        /// </summary>
        public string zdjeciaEksport()
        {
            // Symbol gets '.' and the virtual id added when a virtual row matches, so a symbol '
            // AB1 ' with virtual id 5 becomes 'AB1.5' after trimming. Nazwa prefers a non-empty
            // o_Nazwa, then the virtual name, then {2}. The thumbnail columns are typed NULLs, so
            // the result has those columns with no data. Rows with a NULL image are filtered out,
            // and the output is ordered by article with the default image first.
            return @"Select  CAST (ARTYKUL_BLOB.ID_BLOBA as int) as [Id], " + Environment.NewLine + 
                    @"Cast ( 1 as bit) as [Wyslij], " + Environment.NewLine + 
                    @"CAST (ARTYKUL.[ID_ARTYKULU] as bigint) as [Produkt],  " + Environment.NewLine + 
                    @"CAST (ISNULL(w.aw_Id,0) as bigint) as [Wirtualny], " + Environment.NewLine +
                    @"ISNULL(psk_IdSklepu,0) as [SklepId], " + Environment.NewLine +
                    @"ISNULL(pz_Eksport, 0) as [Sklep], " + Environment.NewLine +
                    @"ISNULL(pz_Allegro, 0) as [Allegro],      " + Environment.NewLine +
                    @"case when isnull(w.aw_Id,0) > 0 then  RTRIM(LTRIM({3})) + '.' + CAST( w.aw_Id as nvarchar(255)) else {3} end as [Symbol],  " + Environment.NewLine +
                    @"case when isnull(w.aw_Id,0) > 0 and LEN(ISNULL(o_Nazwa,'')) = 0 then w.aw_Nazwa  " + Environment.NewLine +
                    @"          when  LEN(ISNULL(o_Nazwa,'')) > 0  then o_Nazwa " + Environment.NewLine +
                    @"         else {2} end  [Nazwa],          " + Environment.NewLine +
                    @"[ARTYKUL_BLOB].NAZWA as [NazwaZdjecia],          " + Environment.NewLine +
                    @"Cast(null as image) as Miniaturka,           " + Environment.NewLine +
                    @"Cast(null as varbinary(max)) as MiniaturkaByte, " + Environment.NewLine +
                    @"CAST((case when ARTYKUL_BLOB.[DOMYSLNE] = 1 then 1 else 0 end) as bit) as [Glowne], " + Environment.NewLine +
                    @"ISNULL(pz_WybraneGlowne, 0) as [WybraneGlowne] " + Environment.NewLine +
                    @"from ARTYKUL_BLOB  " + Environment.NewLine +
                    @"INNER JOIN ARTYKUL on (ARTYKUL_BLOB.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY and ARTYKUL.ID_MAGAZYNU={4} AND ARTYKUL.INDEKS_KATALOGOWY {1})           " + Environment.NewLine +
                    @"LEFT JOIN emow2s.dbo.produkty_zdjecia ON (pz_ZdjecieId = ARTYKUL_BLOB.ID_BLOBA AND pz_Sklep={0}) " + Environment.NewLine +
                    @"LEFT JOIN emow2s.dbo.allegro_wirtualne w on (w.aw_Produkt=ARTYKUL.ID_ARTYKULU and w.aw_Symbol={3} and (w.aw_SklepId is null or w.aw_SklepId={0})) " + Environment.NewLine +
                    @"Left JOIN emow2s.dbo.opis on (o_Produkt=ARTYKUL.ID_ARTYKULU and o_Sklep={0} and ISNULL(o_Wirtualny,0)=ISNULL(w.aw_Id,0)) " + Environment.NewLine +
                    @"LEFT JOIN emow2s.dbo.produkty_sklep on (psk_Kod={3} and psk_Sklep={0} and ISNULL(w.aw_Id,0) = psk_Wirtualny) " + Environment.NewLine +
                    @"Where ARTYKUL_BLOB.ZDJECIE is not null " + Environment.NewLine +
                    @"Order by ARTYKUL.[ID_ARTYKULU], ARTYKUL_BLOB.[DOMYSLNE] desc";
        }

        /// <summary>
        /// Maps product {0} to the shop categories of shop {1}: the article's ID_KATEGORII goes
        /// through kategorie_mapa to kategorie. Both joins are INNER, so a product whose category
        /// has no mapping returns no rows.
        /// </summary>
        public string kategorie()
        {
            return @"Select ARTYKUL.ID_KATEGORII as grt_Id, ARTYKUL.ID_ARTYKULU as tw_Id, kat_SklepId as km_Kategoria from ARTYKUL Inner JOIN emow2s.dbo.kategorie_mapa on (kat_GrupaSubiekt=ARTYKUL.ID_KATEGORII) " + 
                "Inner JOIN emow2s.dbo.kategorie on (km_Kategoria=kat_Id and kat_Sklep={1}) Where ARTYKUL.ID_ARTYKULU={0}";
        }

        public string kategorieWatek()
        {
            return string.Empty;
        }

        public string kategoriaNowa()
        {
            return string.Empty;
        }


        public string kategoriaNowaWatek()
        {
            return string.Empty;
        }

        /// <summary>
        /// Same as kategorie, but it maps through ID_KATEGORII_TREE instead of ID_KATEGORII.
        /// </summary>
        public string kategorie2()
        {
            return "Select ARTYKUL.ID_KATEGORII_TREE as grt_Id, ARTYKUL.ID_ARTYKULU as tw_Id, kat_SklepId as km_Kategoria from ARTYKUL Inner JOIN emow2s.dbo.kategorie_mapa on " +
                "(kat_GrupaSubiekt=ARTYKUL.ID_KATEGORII_TREE) Inner JOIN emow2s.dbo.kategorie on (km_Kategoria=kat_Id and kat_Sklep={1}) Where ARTYKUL.ID_ARTYKULU={0}";
        }

        public string kategorie2cechy()
        {
            return string.Empty;
        }

        public string kategorie2Watek()
        {
            return string.Empty;
        }

        public string rozmiary()
        {
            return string.Empty;
        }

        public string rozmiarySzybko()
        {
            return string.Empty;
        }

        /// <summary>
        /// Two SELECTs, identical except for the first argument of emow2s.dbo.fnSplit (0 or 1), are
        /// combined with UNION ALL, so each article can give one feature row per position. {0} is
        /// the shop and {1} the warehouse list.
        /// </summary>
        public string rozmiarySzybkoWatek()
        {
            // Feature matching works as follows when a piece is 'Kolor:Red' and c_Nazwa is
            // 'Kolor'. LEFT(piece, LEN('Kolor')+1) is 'Kolor:'; removing ':' gives 'Kolor', which
            // matches. For the value, RIGHT(piece, LEN('Red')+1) is ':Red', which becomes 'Red'.
            // If no cechy_wartosci row matches, cw_Nazwa is built by removing ':' and the feature
            // name from the piece, giving 'Red' again. GROUP BY collapses repeated rows.
            return "Select ARTYKUL.ID_ARTYKULU, ARTYKUL.ID_ARTYKULU_PROD as cht_IdTowar ,c_Nazwa, " +
                    "case when cw_Nazwa is null then Replace(Replace(emow2s.dbo.fnSplit(0, ARTYKUL.WYROZNIK, ';') , ':', ''), c_Nazwa, '' ) else cw_Nazwa end as cw_Nazwa, " +
                    " emow2s.dbo.fnSplit(0, ARTYKUL.WYROZNIK, ';') as Cecha from ARTYKUL  Inner JOIN emow2s.dbo.cechy on (c_Sklep={0} and c_Nazwa=REPLACE(Left(emow2s.dbo.fnSplit(0, ARTYKUL.WYROZNIK, ';'), LEN(c_Nazwa)+1), ':', '')) " +
                    "Left JOIN emow2s.dbo.cechy_wartosci on (c_Id=cw_Cecha and cw_Nazwa=Replace(RIGHT(emow2s.dbo.fnSplit(0, ARTYKUL.WYROZNIK, ';'), LEN(cw_Nazwa)+1), ':', '')) where ARTYKUL.ID_MAGAZYNU in({1}) group by c_Nazwa, ARTYKUL.ID_ARTYKULU_PROD, cw_Nazwa, ARTYKUL.WYROZNIK, ARTYKUL.ID_ARTYKULU UNION ALL " +
                    "Select ARTYKUL.ID_ARTYKULU, ARTYKUL.ID_ARTYKULU_PROD as cht_IdTowar ,c_Nazwa,  case when cw_Nazwa is null then Replace(Replace(emow2s.dbo.fnSplit(1, ARTYKUL.WYROZNIK, ';') , ':', ''), c_Nazwa, '' ) else cw_Nazwa end as cw_Nazwa, " +
                    "emow2s.dbo.fnSplit(1, ARTYKUL.WYROZNIK, ';') as Cecha from ARTYKUL Inner JOIN emow2s.dbo.cechy on (c_Sklep={0} and c_Nazwa=REPLACE(Left(emow2s.dbo.fnSplit(1, ARTYKUL.WYROZNIK, ';'), LEN(c_Nazwa)+1), ':', '')) "+
                    "Left JOIN emow2s.dbo.cechy_wartosci on (c_Id=cw_Cecha and cw_Nazwa=Replace(RIGHT(emow2s.dbo.fnSplit(1, ARTYKUL.WYROZNIK, ';'), LEN(cw_Nazwa)+1), ':', '')) where ARTYKUL.ID_MAGAZYNU in({1}) group by c_Nazwa, ARTYKUL.ID_ARTYKULU_PROD, cw_Nazwa, ARTYKUL.WYROZNIK,ARTYKUL.ID_ARTYKULU ";
        }

        /// <summary>
        /// Lists products in warehouse {3} that are active for the external system or available in
        /// the online shop. {1} is the symbol expression, trimmed, and {0} the name expression.
        /// Ilosc counts the allegro_wirtualne rows of the product that belong to shop {2} or to no
        /// shop.
        /// </summary>
        public string wirtualne()
        {
            return @"SELECT Cast(ID_ARTYKULU as int) as  [tw_Id] , Cast(1 as int) as [tw_Rodzaj] , RTRIM(LTRIM({1})) as [tw_Symbol] , {0} as [tw_Nazwa], " +
                @" [NAZWA_ORYG] as [tw_Opis], (Select Count(1) from  emow2s.dbo.[allegro_wirtualne] Where ([aw_Produkt]=[ARTYKUL].ID_ARTYKULU  and ([aw_SklepId] is null or [aw_SklepId]={2}))) as Ilosc FROM [ARTYKUL] Where (AKTYWNY_DLA_SYS_ZEW = 1 or [DOSTEPNY_W_SKLEPIE_INTER]=1) and ID_MAGAZYNU={3} ";
        }

        public string zamowienia()
        {
            return string.Empty;
        }

        public string statusy_zam()
        {
            return string.Empty;
        }
        /// <summary>
        /// The alias b exists only in the join text from PakowanieItemJoin, so this field fragment
        /// is valid only in a query that also includes that join. PakowanieItem has slots {3} and
        /// {4} at the join and image positions.
        /// </summary>
        public string PakowanieItemField()
        {
            return "b.Zdjecie ";
        }

        /// <summary>
        /// {0} sits directly before dbo and must be empty or end with a dot. DOMYSLNE=1 keeps only
        /// the default image. Because the join is a LEFT JOIN, an item with no such image keeps its
        /// row, with a NULL image.
        /// </summary>
        public string PakowanieItemJoin()
        {
            return "LEFT JOIN {0}dbo.ARTYKUL_BLOB b ON (b.INDEKS_KATALOGOWY = a.INDEKS_KATALOGOWY AND b.DOMYSLNE=1)";
        }

        /// <summary>
        /// Returns the order lines for the order ids in {0}, with {1} as the database prefix before
        /// dbo. Lines whose RODZAJ starts with 'U' are flagged as IsService and left out by the
        /// WHERE clause. {2} sits inside the same parentheses after that test, so it must be empty
        /// or begin with OR or AND.
        /// </summary>
        public string PakowanieItem()
        {
            // Amount is ROUND(CENA_BRUTTO * ZAMOWIONO, 2), so price 9.99 with quantity 3 gives
            // 29.97. Missing units fall back to 'cm' and 'kg', and a missing barcode to ''. Lines
            // are ordered by ID_POZYCJI_ZAMOWIENIA, which also serves as LP.
            return @"Select Cast(poz.ID_ZAMOWIENIA as int) as [OrderID], " + Environment.NewLine +
                @"Cast(poz.ID_POZYCJI_ZAMOWIENIA as int) as [LP], " + Environment.NewLine +
                @"Cast(case when Left(a.RODZAJ,1) = 'U' then 1 else 0 end as bit) as IsService, " + Environment.NewLine +
                @"a.Nazwa as [Name], " + Environment.NewLine +
                @"poz.Opis as [Description], " + Environment.NewLine +
                @"a.RODZAJ as [Typ], " + Environment.NewLine +
                @"poz.ZAMOWIONO as [Qty], " + Environment.NewLine +
                @"a.INDEKS_KATALOGOWY as [SKU], " + Environment.NewLine +
                @"ISNULL(a.KOD_KRESKOWY, '') as [EAN] , " + Environment.NewLine +
                @"'' as [ExtraEANs], " + Environment.NewLine +
                @"a.WYMIAR_W as [Height], " + Environment.NewLine +
                @"a.WYMIAR_S as [Width], " + Environment.NewLine +
                @"a.WYMIAR_G as [Depth], " + Environment.NewLine +
                @"a.WAGA as [Weight], " + Environment.NewLine +
                @"ISNULL(a.JED_WYMIARU, 'cm') as [JmRozmiar], " + Environment.NewLine +
                @"ISNULL(a.JED_WAGI, 'kg')  as [JmMasa]," + Environment.NewLine +
                @"poz.CENA_BRUTTO as Price," + Environment.NewLine +
                @"ROUND( poz.CENA_BRUTTO * poz.ZAMOWIONO ,2) as Amount," + Environment.NewLine +
                @"{4} as Image " + Environment.NewLine +
                @"from {1}dbo.POZYCJA_ZAMOWIENIA poz " + Environment.NewLine +
                @"INNER JOIN {1}dbo.ARTYKUL a on (poz.ID_ARTYKULU= a.ID_ARTYKULU) " + Environment.NewLine +
                @"{3}" + Environment.NewLine +
                @"Where  poz.ID_ZAMOWIENIA in ({0}) and (Left(a.RODZAJ,1) != 'U' {2})" + Environment.NewLine +
                @"Order by poz.ID_POZYCJI_ZAMOWIENIA asc ";
        }
        public string Pakowanie()
        {
            // The contact chain is shorter than in CreatingParcel: Phone tries lz_Telefon, then
            // MD.TEL, then the company phone, or the first contact's mobile when that phone is
            // empty, and Email follows the same pattern. DeliveryMethod falls back to the operator
            // name, and DeliveryPoint becomes '' when no locker value is stored. Source is 1 only
            // when a zamowienia row exists.
            return @"Select  cast(d.ID_ZAMOWIENIA as int) as Id, " + Environment.NewLine +
                @"   Cast(0 as bit) as Pack," + Environment.NewLine +
                @"   d.NUMER as Number," + Environment.NewLine +
                @"   d.NR_ZAMOWIENIA_KLIENTA as ExternalNumber, " + Environment.NewLine +
                @"   cast((D.DATA-36163) as datetime) as [Date], " + Environment.NewLine +
                @"   ISNULL(zam.[lz_Telefon], ISNULL(MD.TEL, case when  k.TELEFON_FIRMOWY is null or LEN(k.TELEFON_FIRMOWY)=0 then ISNULL((Select TOP 1 KON.TEL_KOM " +
                @" from dbo.KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA), '') else k.TELEFON_FIRMOWY end)) as [Phone], " + Environment.NewLine +
                @"   ISNULL(zam.[lz_eMail], ISNULL(MD.EMAIL, case when k.ADRES_EMAIL   is null or LEN(k.ADRES_EMAIL )=0 then " +
                @"ISNULL((Select TOP 1 KON.E_MAIL from .dbo.KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA), '') else k.ADRES_EMAIL end)) as [Email], " + Environment.NewLine +
                @"   ISNULL(zam.lz_Dostawa, OP.NAZWA) as [DeliveryMethod]," + Environment.NewLine +
                @"   ISNULL(zam.lz_Paczkomat,'') as  [DeliveryPoint]," + Environment.NewLine +
                @"   cast(d.ID_ZAMOWIENIA as int) as [DeliveryAddressId]," + Environment.NewLine +
                @"   cast(ISNULL(STAT.ID_STATUSU, 0) as int) as [Flag]," + Environment.NewLine +
                @"   d.FORMA_PLATNOSCI [PaymentName], " + Environment.NewLine +
                @"   case when zam.lz_Zamowienie is not null then 1 else 0 end  as [Source], " + Environment.NewLine +
                @"   k.NAZWA_PELNA as  Customer, " + Environment.NewLine +
                @"   k.NIP as [TaxID], " + Environment.NewLine +
                @"   cast(d.WARTOSC_BRUTTO as decimal(15,2)) as [Amount], " + Environment.NewLine +
                @"   case when d.DOK_WAL = 0 then 'PLN' else  d.SYM_WAL end as [Currency], " + Environment.NewLine +
                @"   IsNULL(zam.lz_Sklep, 0) as Setting, " + Environment.NewLine +
                @"   d.Uwagi as DescriptionDocument  " + Environment.NewLine +
                @"from  dbo.ZAMOWIENIE d " + Environment.NewLine +
                @"LEFT JOIN dbo.MAG_SLOWNIK_STATUSOW_DOKUMENTOW STAT on (STAT.TYP_DOKUMENTU = 'Z' AND STAT.KOD_STATUSU = case when D.STAN_REALIZ = 'Z'  and LEN(D.STATUS_ZAM)= 0 then 'Z' " +
                @" when D.STAN_REALIZ = 'A'  then 'A'  when D.STAN_REALIZ = 'N'  and LEN(D.STATUS_ZAM)= 0 then 'N' else D.STATUS_ZAM end) " + Environment.NewLine +
                @"LEFT JOIN dbo.KONTRAHENT k on(d.ID_KONTRAHENTA= k.ID_KONTRAHENTA) " + Environment.NewLine +
                @"LEFT JOIN dbo.DOSTAWA dost on (dost.ID_ZAMOWIENIA=d.ID_ZAMOWIENIA) " + Environment.NewLine +
                @"LEFT JOIN dbo.MIEJSCE_DOSTAWY MD on (MD.ID_MIEJSCA_DOSTAWY=dost.ID_MIEJSCA_DOSTAWY)  " + Environment.NewLine +
                @"LEFT JOIN MAG_OPERATOR_PRZESYLKI OP on (D.ID_OPERATORA_PRZESYLKI = OP.ID_OPERATORA_PRZESYLKI) " + Environment.NewLine +
                @"LEFT JOIN [emow2s].dbo.[zamowienia] zam on (zam.lz_Zamowienie=d.ID_ZAMOWIENIA) " + Environment.NewLine +
                @"LEFT JOIN [emow2s].[dbo].[allegro_aukcje_trans] au on (au.[aut_IdProgramu]=d.ID_ZAMOWIENIA) " + Environment.NewLine +
                @"Where d.ID_FIRMY=__ID_FIRMY__  and ISNULL(zam.lz_Spakowano,0)=0 " + Environment.NewLine +
                @"and  DATEDIFF ( day , cast((D.DATA-36163) as datetime), GETDATE()) < @p2 " + Environment.NewLine +
                @" and (@p0=0 or ISNULL(STAT.ID_STATUSU,0) <> @p0) " + Environment.NewLine +
                @" and (@p1=0 or ISNULL(STAT.ID_STATUSU,0) = @p1)";
        }

        /// <summary>
        /// Selects invoices of type 'FV' for company {2} that have no eksport_faktur row for shop
        /// {0} and a sale date fewer than {1} days ago. {3} comes before "and DATEDIFF", so it must
        /// be a complete condition. The derived table A is then INNER JOINed to the auction
        /// transactions through FromID and to the auctions of shop {0}, so invoices with no linked
        /// transaction drop out. Select * keeps every column of A and the joins and adds Auction.
        /// </summary>
        public string documents_allegro()
        {
            // DocType maps ID_TYPU 6 to 21, 10 to 1 and anything else to 2, while dok_TypEksport
            // maps 6 to 210 and anything else to 20. FromID walks from the invoice to its
            // warehouse documents, their lines and TABELA_POWIAZAN_ZAMOWIEN. GROUP BY merges
            // repeated order ids, and when several distinct orders are linked, TOP 1 without ORDER
            // BY returns one of them. Export and ExportDate fall back to '1' and a fixed date when
            // no export row exists.
            return @"Select * , [aut_TransakcjaGuid] as [Auction]  from (Select ISNULL(eksz_Eksport, '1') as [Export], 
           ISNULL(eksz_Data, '1970-01-01') as [ExportDate], 
           cast(d.ID_DOKUMENTU_HANDLOWEGO as int) as Id,    
           cast(case when d.ID_TYPU = 6 then 21 when d.ID_TYPU = 10 then 1 else 2 end as int) DocType, 
     cast(case when d.ID_TYPU = 6 then 210 else 20 end as int)  as dok_TypEksport, 
     d.NUMER as [Number], 
     cast((Select TOP 1 p.ID_ZAMOWIENIA from  DOKUMENT_MAGAZYNOWY m            
           INNER JOIN POZYCJA_DOKUMENTU_MAGAZYNOWEGO poz on(poz.ID_DOK_MAGAZYNOWEGO = m.ID_DOK_MAGAZYNOWEGO) 
           Left JOIN TABELA_POWIAZAN_ZAMOWIEN p on(p.ID_POZ_DOK_MAG = poz.ID_POZ_DOK_MAG) Where m.ID_DOKUMENTU_HANDLOWEGO = d.ID_DOKUMENTU_HANDLOWEGO 
           group by p.ID_ZAMOWIENIA) as int) as FromID, 
     cast((D.DATA_SPRZEDAZY -36163) as datetime) as [Date], 
       cast (d.WARTOSC_BRUTTO as decimal(15,2)) as Amount, 
k.NAZWA_PELNA as [Customer], 
       k.NIP as [TaxNumber],"+ Environment.NewLine + 
       @"       k.SYM_KRAJU as [DeliveryCountry], " + Environment.NewLine +
       @"       k.SYM_KRAJU as [Country], " + Environment.NewLine +
       @"       d.FORMA_PLATNOSCI as [PaymentName], " + Environment.NewLine + 
       @"       case when d.DOK_WAL = 0 then 'PLN' else  d.SYM_WAL end as [Currency],   " + Environment.NewLine + 
       @"  case when t.SYGNATURA = 'PR' then 'Paragon imienny' " + Environment.NewLine + 
       @"  else 'Faktura' end as TypeName," + Environment.NewLine +
       @"  case when  k.ADRES_EMAIL is null or LEN(k.ADRES_EMAIL)=0 then ISNULL((Select TOP 1 KON.E_MAIL from KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA),'') else k.ADRES_EMAIL end as Email " + Environment.NewLine +
       @"  from DOKUMENT_HANDLOWY d " + Environment.NewLine +
       @"  Inner JOIN  TYP_DOKUMENTU_HANDLOWEGO t on (t.ID_TYPU=d.ID_TYPU and t.ID_FIRMY={2} and t.SYGNATURA in ('FV')) " + Environment.NewLine +
       @"  LEFT JOIN KONTRAHENT k on(d.ID_KONTRAHENTA= k.ID_KONTRAHENTA)  " + Environment.NewLine +
       @"  Left JOIN emow2s.dbo.eksport_faktur on(d.ID_DOKUMENTU_HANDLOWEGO= eksz_Id and eksz_Sklep = {0})   where {3} and DATEDIFF(day , cast((D.DATA_SPRZEDAZY -36163) as datetime) , GETDATE()) < {1} and eksz_Id is null )   A    Inner JOIN emow2s.[dbo].[allegro_aukcje_trans] on ([aut_IdProgramu] = A.FromID)    INNER JOIN emow2s.[dbo].[allegro_aukcje] on (aut_Aukcja=[au_Id] and [au_Sklep] ={0}) ";
        }

        /// <summary>
        /// Returns the number of each order whose id is in the list {1}, read from database {0}.
        /// </summary>
        public string GetNumber()
        {
            return @"Select Cast(d.ID_ZAMOWIENIA as int)  as [Id],  d.NUMER as [Number] from [{0}].dbo.ZAMOWIENIE d  Where d.ID_ZAMOWIENIA in ({1})";
        }

        /// <summary>
        /// Combines three kinds of document with UNION ALL. The first is sales documents with
        /// signature FV, PR or FW for company {4}. The second is customer orders of company {4},
        /// given dok_Typ 16. The third is WZ warehouse documents, given dok_Typ 11. Each branch
        /// keeps rows dated fewer than {2} days ago. {3} follows the KONTRAHENT join in the first
        /// two branches and must be empty or more join text. The order branch INNER JOINs
        /// status_program and status_mapa for shop {0} and type 2, so orders whose status has no
        /// mapping are dropped.
        /// </summary>
        public string faktury_zamowienia()
        {
            // Eksport is 1 when no export row matched, because ISNULL gives '1' and the cast to
            // bit turns it into 1. It is also 1 when a recorded payment and dok_Wplata are both
            // positive and differ: 100 recorded against 150 paid gives 1. Otherwise it is the
            // stored flag. For orders, the export join also requires the same year and month as
            // dok_DataWyst, so an order issued in March with an export row from April counts as
            // not exported. ShopOrderId looks up dok_Id for orders, defaulting to 0, and
            // dok_DoDokId for other types, where it may be NULL.
            return "Select cast(CASE WHEN eksz_Eksport IS NULL then ISNULL(eksz_Eksport, '1') WHEN ISNULL(eksz_Platnosc, 0) > 0 and dok_Wplata > 0  and ISNULL(eksz_Platnosc,0) <> dok_Wplata then 1 else eksz_Eksport end as bit) as Eksport, " +
           "           ISNULL(eksz_Data, '1970-01-01') as Data, " +
           "           [dok_NumberId] as InvoiceId, " +
           "            case when dok_Typ = 16 then IsNull((Select TOP 1 zam.lz_IdSklepu from emow2s.dbo.[zamowienia] zam Where zam.lz_Zamowienie=A.dok_Id and zam.lz_Sklep={0}), 0) " +
          "             else (Select TOP 1 zam2.lz_IdSklepu from emow2s.dbo.[zamowienia] zam2 Where zam2.lz_Zamowienie=A.dok_DoDokId and zam2.lz_Sklep={0})  end as ShopOrderId, " +
           "           * from ( " +
           "        Select " +
           "     cast(d.ID_DOKUMENTU_HANDLOWEGO as int) dok_Id, " +
           "     cast(case when d.ID_TYPU = 6 then 21 when d.ID_TYPU = 10 then 1 else 2 end as int) as dok_Typ, " +
           "     cast(case when d.ID_TYPU = 6 then 210 else 20 end as int)  as dok_TypEksport, " +
           "     d.NUMER as dok_NrPelny, " +
           "     '' as dok_DoDokNrPelny, " +
           " cast(case when d.TRYBREJESTRACJI = 3 then 1 else 0 end as bit) as dok_Zaliczkowa,  cast(ISNULL(d.RAZEM_ZAPLACONO, 0) as decimal(15,2)) as dok_Wplata," +
            " cast(ISNULL(d.POZOSTALO, 0) as decimal(15,2)) as dok_DoZaplaty," +
             "     cast((Select TOP 1 p.ID_ZAMOWIENIA from  DOKUMENT_MAGAZYNOWY m            INNER JOIN POZYCJA_DOKUMENTU_MAGAZYNOWEGO poz on(poz.ID_DOK_MAGAZYNOWEGO = m.ID_DOK_MAGAZYNOWEGO) " +
             "           Left JOIN TABELA_POWIAZAN_ZAMOWIEN p on(p.ID_POZ_DOK_MAG = poz.ID_POZ_DOK_MAG) Where m.ID_DOKUMENTU_HANDLOWEGO = d.ID_DOKUMENTU_HANDLOWEGO " +
             "           group by p.ID_ZAMOWIENIA) as int) as dok_DoDokId, " +
             "     cast((D.DATA_SPRZEDAZY -36163) as datetime) as dok_DataWyst, " +
             "      cast(k.ID_KONTRAHENTA as int) as dok_PlatnikId,  " +
             "     cast(0 as int) as dok_PlatnikAdreshId," +
             "     cast(k.ID_KONTRAHENTA as int) as dok_OdbiorcaId,      cast(k.ID_KONTRAHENTA as int) as dok_OdbiorcaAdreshId, " +
            "  cast (d.TERMIN_PLAT-36163 as datetime) as dok_PlatTermin,  " +
            "  cast (d.WARTOSC_NETTO as decimal(15,2)) as dok_WartNetto, " +
            " cast ((d.WARTOSC_BRUTTO - d.WARTOSC_NETTO) as decimal(15,2)) as dok_WartVat," +
            "  cast (d.WARTOSC_BRUTTO as decimal(15,2)) as dok_WartBrutto, " +
            "  '' as kh_Pole8, " +
            "  cast(k.ID_KONTRAHENTA as nvarchar(50)) as kh_Symbol,  " +
            "  k.NAZWA_PELNA as adrh_NazwaPelna, " +
            "  k.ULICA_LOKAL as adrh_Ulica, " +
            "  k.KOD_POCZTOWY as adrh_Kod," +
            "  k.MIEJSCOWOSC as adrh_Miejscowosc, " +
            "  ISNULL(k.WOJEWODZTWO, '') as adrh_Wojewodztwo, " +
            "  k.SYM_KRAJU as adrh_Kraj, " +
            "  k.NIP adrh_NIP," +
            "  cast(d.TERMIN_PLAT -36163 as int) as fp_Termin, " +
            "  d.FORMA_PLATNOSCI as fp_Nazwa, " +
            "  case when d.DOK_WAL = 0 then 'PLN' else  d.SYM_WAL end as dok_Waluta,   " +
            "  cast(1 as decimal(15, 4)) as dok_CenyKurs,  " +
            "  case when t.SYGNATURA = 'PR' then 'Paragon imienny' " +
            "  else 'Faktura' end as TypTekst," +
            "  cast(d.ID_MAGAZYNU as int) as dok_MagId, " +
            "  case when  k.ADRES_EMAIL is null or LEN(k.ADRES_EMAIL)=0 then ISNULL((Select TOP 1 KON.E_MAIL from KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA),'') else k.ADRES_EMAIL end as kh_EMail, " +
            "  k.TELEFON_FIRMOWY as Telefon, " +
            "CASE WHEN dhk.STATUSKSEF_KOD = 'CONFIRMED' THEN 1 WHEN dhk.ID_DOKUMENTU_HANDLOWEGO IS NOT NULL THEN 0 ELSE 0 END as dok_FormaDokumentowania, " +
            "ISNULL(dhk.KSEF_ID, '') as NumerKSeF, " +
            "  cast(1 as bit) as Zrealizowano, " +
            "  cast(0 as int) as StatusSklep, " +
            " '' as Uwagi, " +
            " '' as Informacje, " +
            "  '' as SposobDostawy, " +
            "  '' as StatusSklepNazwa, " +
            "  '' as [StatusProgram], " +
            "  '' as NumerZewnetrzny " +
            "  from DOKUMENT_HANDLOWY d " +
            "  Inner JOIN  TYP_DOKUMENTU_HANDLOWEGO t on (t.ID_TYPU=d.ID_TYPU and t.ID_FIRMY={4} and t.SYGNATURA in ('FV', 'PR', 'FW')) " +
            "  LEFT JOIN KONTRAHENT k on(d.ID_KONTRAHENTA= k.ID_KONTRAHENTA) {3} " +
            "  LEFT JOIN DOKUMENT_HANDLOWY_KSEF dhk on (dhk.ID_DOKUMENTU_HANDLOWEGO = d.ID_DOKUMENTU_HANDLOWEGO) " +
            "  where DATEDIFF(day , cast((D.DATA_SPRZEDAZY -36163) as datetime) , GETDATE()) < {2} " +
            " union all " +
            "        Select " +
            "     cast(d.ID_ZAMOWIENIA as int) dok_Id, " +
            "     cast(16 as int) as dok_Typ,  " +
            "     cast(160 as int) as dok_TypEksport,  " +
            "     d.NUMER as dok_NrPelny, " +
            "     '' as dok_DoDokNrPelny, " +
            " cast(0 as bit) as dok_Zaliczkowa,  cast(0 as decimal(15,2)) as dok_Wplata," +
            " cast(d.WARTOSC_BRUTTO as decimal(15,2)) as dok_DoZaplaty," +
            "     cast(0 as int) as dok_DoDokId, " +
            "     cast((D.DATA-36163) as datetime) as dok_DataWyst, " +
            "      cast(k.ID_KONTRAHENTA as int) as dok_PlatnikId,  " +
            "     cast(0 as int) as dok_PlatnikAdreshId," +
            "     cast(k.ID_KONTRAHENTA as int) as dok_OdbiorcaId,      cast(k.ID_KONTRAHENTA as int) as dok_OdbiorcaAdreshId, " +
            "  cast (d.Data - 36163 + d.DNI_PLATNOSCI as datetime) as dok_PlatTermin,  " +
            "  cast (d.WARTOSC_NETTO as decimal(15,2)) as dok_WartNetto, " +
            " cast ((d.WARTOSC_BRUTTO - d.WARTOSC_NETTO) as decimal(15,2)) as dok_WartVat," +
            "  cast (d.WARTOSC_BRUTTO as decimal(15,2)) as dok_WartBrutto, " +
            "  '' as kh_Pole8, " +
            "  cast(k.ID_KONTRAHENTA as nvarchar(50)) as kh_Symbol,  " +
            "  k.NAZWA_PELNA as adrh_NazwaPelna, " +
            "  k.ULICA_LOKAL as adrh_Ulica, " +
            "  k.KOD_POCZTOWY as adrh_Kod," +
            "  k.MIEJSCOWOSC as adrh_Miejscowosc, " +
            "  ISNULL(k.WOJEWODZTWO, '') as adrh_Wojewodztwo, " +
            "  k.SYM_KRAJU as adrh_Kraj, " +
            "  k.NIP adrh_NIP," +
            "  cast(d.DNI_PLATNOSCI as int) as fp_Termin, " +
            "  d.FORMA_PLATNOSCI as fp_Nazwa, " +
            "  case when d.DOK_WAL = 0 then 'PLN' else  d.SYM_WAL end as dok_Waluta, " +
            "  cast(1 as decimal(15, 4)) as dok_CenyKurs,  " +
            "  'Zamówienia klienta' as TypTekst," +
            "  cast(d.ID_MAGAZYNU as int) as dok_MagId, " +
            "  case when  k.ADRES_EMAIL is null or LEN(k.ADRES_EMAIL)=0 then ISNULL((Select TOP 1 KON.E_MAIL from KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA), '') else k.ADRES_EMAIL end as kh_EMail, " +
            "  case when k.TELEFON_FIRMOWY  is null or LEN(k.TELEFON_FIRMOWY)=0 then ISNULL((Select TOP 1 KON.TEL_KOM from KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA), '') else k.TELEFON_FIRMOWY end as Telefon, " +
            "  cast(0 as int) as dok_FormaDokumentowania, " +
            "  '' as NumerKSeF, " +
            "  cast(1 as bit) as Zrealizowano, " +
            "  [statm_StatusSklep]  as StatusSklep, " +
            " ISNULL(d.Uwagi, '') as Uwagi, " +
            " ISNULL(d.INFORMACJE_DODATKOWE, '') as Informacje, " +
            " ISNULL(OP.NAZWA, '')  as SposobDostawy, " +
            "  [st_Nazwa] as StatusSklepNazwa," +
            "  case when STAN_REALIZ = 'Z'  and LEN(STATUS_ZAM)= 0 then 'Z'  when STAN_REALIZ = 'A'  then 'A'  when STAN_REALIZ = 'N'  and LEN(STATUS_ZAM)= 0 then 'N' else STATUS_ZAM end as [StatusProgram], " +
            "  d.NR_ZAMOWIENIA_KLIENTA as NumerZewnetrzny " +
            "  from ZAMOWIENIE d " +
            "  LEFT JOIN KONTRAHENT k on(d.ID_KONTRAHENTA= k.ID_KONTRAHENTA) {3} " +
            "  LEFT JOIN MAG_OPERATOR_PRZESYLKI OP on (D.ID_OPERATORA_PRZESYLKI = OP.ID_OPERATORA_PRZESYLKI) " +
            "  INNER JOIN emow2s.[dbo].[status_program] on(Cast([statpro_Symbol] as char(1)) =case when STAN_REALIZ = 'Z'  and LEN(STATUS_ZAM)= 0 then 'Z'  when STAN_REALIZ = 'A'  then 'A'  when STAN_REALIZ = 'N'  and LEN(STATUS_ZAM)= 0 then 'N' else STATUS_ZAM end)" +
            "  INNER JOIN emow2s.[dbo].[status_mapa] on([statm_Sklep] ={0} and[statm_Typ] = 2 and [statm_StatusProgram] =[statpro_Id]) " +
            "  LEFT JOIN emow2s.[dbo].[statusy] on (st_SklepId =[statm_StatusSklep] and st_sklep = {0}) " +
            "  where d.ID_FIRMY={4} and DATEDIFF(day , cast((D.DATA -36163) as datetime) , GETDATE()) < {2} " +
            "union all " +
            "Select " +
            "     cast(d.ID_DOK_MAGAZYNOWEGO as int) dok_Id, " +
            "     cast(11 as int) as dok_Typ,  " +
            "     cast(110 as int) as dok_TypEksport,  " +
            "     d.NUMER as dok_NrPelny, " +
            "     '' as dok_DoDokNrPelny, " +
            " cast(0 as bit) as dok_Zaliczkowa,       cast(0 as decimal(15,2)) as dok_Wplata," +
            "    cast(d.WARTOSC_BRUTTO as decimal(15,2)) as dok_DoZaplaty," +
            "     cast(d.ID_DOKUMENTU_HANDLOWEGO as int) as dok_DoDokId, " +
            "     cast((D.DATA-36163) as datetime) as dok_DataWyst, " +
            "      cast(k.ID_KONTRAHENTA as int) as dok_PlatnikId,  " +
            "     cast(0 as int) as dok_PlatnikAdreshId," +
            "     cast(k.ID_KONTRAHENTA as int) as dok_OdbiorcaId,          cast(k.ID_KONTRAHENTA as int) as dok_OdbiorcaAdreshId, " +
            "  cast (d.Data - 36163  as datetime) as dok_PlatTermin,  " +
            "  cast (d.WARTOSC_NETTO as decimal(15,2)) as dok_WartNetto, " +
            " cast ((d.WARTOSC_BRUTTO - d.WARTOSC_NETTO) as decimal(15,2)) as dok_WartVat," +
            "  cast (d.WARTOSC_BRUTTO as decimal(15,2)) as dok_WartBrutto, " +
            "  '' as kh_Pole8, " +
            "  cast(k.ID_KONTRAHENTA as nvarchar(50)) as kh_Symbol,  " +
            "  k.NAZWA_PELNA as adrh_NazwaPelna, " +
            "  k.ULICA_LOKAL as adrh_Ulica, " +
            "  k.KOD_POCZTOWY as adrh_Kod," +
            "  k.MIEJSCOWOSC as adrh_Miejscowosc, " +
            "  ISNULL(k.WOJEWODZTWO, '') as adrh_Wojewodztwo, " +
            "  k.SYM_KRAJU as adrh_Kraj, " +
            "  k.NIP adrh_NIP," +
            "  cast(0 as int) as fp_Termin, " +
            "  '' as fp_Nazwa, " +
            "  case when d.SYM_WAL_VAT is null then 'PLN' else  d.SYM_WAL_VAT end as dok_Waluta, " +
            "  cast(1  as decimal(15, 4)) as dok_CenyKurs,  " +
            "  'WZ' as TypTekst," +
            "  cast(d.ID_MAGAZYNU as int) as dok_MagId, " +
            "   case when  k.ADRES_EMAIL is null or LEN(k.ADRES_EMAIL)=0 then ISNULL((Select TOP 1 KON.E_MAIL from KONTAKT KON Where KON.ID_KONTRAHENTA=k.ID_KONTRAHENTA), '') else k.ADRES_EMAIL end as kh_EMail, " +
            "  k.TELEFON_FIRMOWY as Telefon, " +
            "  cast(0 as int) as dok_FormaDokumentowania, " +
            "  '' as NumerKSeF, " +
            "  cast(1 as bit) as Zrealizowano, " +
            "  cast(0 as int) as StatusSklep, " +
            " '' as Uwagi, " +
            " '' as Informacje, " +
            "  '' as SposobDostawy, " +
            "  '' as StatusSklepNazwa, " +
            "  '' as [StatusProgram], " +
            "  '' as NumerZewnetrzny " +
            "  from DOKUMENT_MAGAZYNOWY d " +
            "  JOIN  TYP_DOKUMENTU_MAGAZYNOWEGO t on (t.ID_TYPU=d.ID_TYPU and t.ID_FIRMY={4} and t.SYGNATURA in ('WZ'))" +
            "  LEFT JOIN KONTRAHENT k on(d.ID_KONTRAHENTA= k.ID_KONTRAHENTA)  " +
            "  where DATEDIFF(day , cast((D.DATA -36163) as datetime) , GETDATE()) < {2} " +
            ") A  " +
            "Left JOIN emow2s.dbo.eksport_faktur on (dok_Id=eksz_Id and eksz_Sklep={0} and ((Year(eksz_Data)=Year(dok_DataWyst) and Month(eksz_Data)=Month(dok_DataWyst)) or dok_Typ<>16))" +
            "Left JOIN emow2s.dbo.[documents] d on (dok_Id =d.[dok_SubiektId] and d.doc_SklepId={0}) Left JOIN emow2s.dbo.documents_processing blk on (blk.proc_SklepId={0} and A.NumerZewnetrzny=blk.proc_Number) ";

        }

        public string faktury_zamowieniaId()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the lines of order {1} as invoice-line columns. {0} is an expression for the
        /// location column. Both joins are INNER, so a line whose VAT code or article is missing
        /// gives no row.
        /// </summary>
        public string faktury_zamowienia_linie()
        {
            // The unit prices add the line markup: the price is multiplied by 1 + NARZUT/100 and
            // rounded to two places, so price 100 with NARZUT/100 equal to 0.1 gives 110.00. The
            // value columns ob_WartNetto and ob_WartBrutto multiply the price without markup by
            // the quantity, so they need not equal the marked-up unit price times the quantity.
            return @"Select round(P.CENA_BRUTTO * (1+(p.NARZUT/100)),2) as ob_CenaBrutto, " +
                @"P.CENA_BRUTTO_WAL as ob_CenaWaluta, " +
                @"round(P.CENA_NETTO * (1+(p.NARZUT/100)),2) as ob_CenaNetto, " +
                @"V.STAWKA as ob_VatProc," +
                @"P.ZAMOWIONO as ob_Ilosc," +
                @"ISNULL({0}, '') as Lokalizacja," +
                @"A.INDEKS_KATALOGOWY as tw_Symbol, " +
                @"ISNULL(A.WAGA,0) as Masa," +
                @"a.CENA_ZAKUPU_NETTO as ob_CenaMag, " +
                @"A.NAZWA as tw_Nazwa," +
                @"V.NAZWA as  ob_VatProc," +
                @"P.Opis as ob_Opis, " +
                @"P.CENA_NETTO * P.ZAMOWIONO as  ob_WartNetto," +
                @"P.CENA_BRUTTO * P.ZAMOWIONO as ob_WartBrutto," +
                @"P.ID_ZAMOWIENIA as dok_Id, " +
                @"P.JEDNOSTKA  ob_Jm, " +
                @"A.KOD_KRESKOWY as EAN," +
                @"Cast(0 as decimal(15,2)) as  ob_Rabat," +
                @"ISNULL(A.LOKALIZACJA, '') as Lokalizacja  " +
                @"from POZYCJA_ZAMOWIENIA P " +
                @"INNER JOIN STAWKA_VAT V on (V.KOD_VAT=P.KOD_VAT) " +
                @"Inner JOIN ARTYKUL A on (P.ID_ARTYKULU=A.ID_ARTYKULU) " +
                @"Where P.ID_ZAMOWIENIA={1}";
        }

        public string faktury_zamowienia_linieId()
        {
            return string.Empty;
        }

        public string platnosci()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the free stock of active articles in the warehouses listed in {0}, one row per
        /// article and warehouse, with {1} as the trimmed symbol expression. The warehouse name is
        /// followed by the company name in brackets. Rodzaj is 'Komplet' for articles of kind
        /// 'Zestaw' or 'Produkt' and 'Produkt' for all others.
        /// </summary>
        public string stany_magazynowe()
        {
            // For kinds 'Zestaw' and 'Produkt' with free stock at or below zero, Stan becomes the
            // number of complete sets the components allow. For each component of the default
            // variant, the free stock of that catalogue index in the warehouse is divided by the
            // required quantity and floored, and the smallest result wins. A component with 10
            // free and 3 needed gives 3, one with 5 free and 1 needed gives 5, so Stan is 3.
            // Otherwise Stan is stock minus reservations. StanZestaw always holds the set count
            // for those kinds and 0 for all others.
            return "select cast(ISNULL(Id_Artykulu_Prod,0) as int) as Id,magazyn.Nazwa + ' [ ' + f.NAZWA + ' ]' as MagazynNazwa, LTRIM(RTRIM({1})) as Symbol,cast(ISNULL([C_ZAKUPU_NETTO_WAL],0) as decimal(15,2)) as Cena, cast(magazyn.Id_Magazynu as int) as Magazyn, " +
                    "case when (Stan-Zarezerwowano) <=0 and ARTYKUL.Rodzaj in ('Zestaw', 'Produkt') then " +
                    "Cast(ISNULL((Select TOP 1 MIN(suma)  from (Select AZS.INDEKS_KATALOGOWY, AZS.ID_MAGAZYNU, FLOOR (SUM(AZS.STAN - AZS.ZAREZERWOWANO) /  AVG(Z.ILOSC)) as suma from [DEFINICJA_PRODUKTU] Z " +
                    "    INNER JOIN ARTYKUL AZ on (AZ.ID_ARTYKULU = Z.ID_SKLADNIKA and AZ.ID_MAGAZYNU = MAGAZYN.ID_MAGAZYNU)  " +
                    "  Inner JOIN ARTYKUL AZS on (AZS.INDEKS_KATALOGOWY=AZ.INDEKS_KATALOGOWY and AZS.ID_MAGAZYNU  = MAGAZYN.ID_MAGAZYNU) " +
                    "   Where Z.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and Z.ID_WARIANTU in (Select TOP 1 PW.ID_WARIANTU from [PRODUKT_WARIANT] PW Where PW.ID_ARTYKULU = ARTYKUL.ID_ARTYKULU AND PW.DOMYSLNY=1)" +
                    "    group by AZS.INDEKS_KATALOGOWY, AZS.ID_MAGAZYNU) as Zestaw GROUP BY ID_MAGAZYNU Order by 1 desc) , 0) as decimal(15,2))" +
                    "else Cast((ISNULL(Stan,0)-ISNULL(Zarezerwowano,0)) as decimal(15,2)) end as [Stan], " +
            "case when  ARTYKUL.Rodzaj in ('Zestaw', 'Produkt') then " +
                    "Cast(ISNULL((Select TOP 1 MIN(suma)  from (Select AZS.INDEKS_KATALOGOWY, AZS.ID_MAGAZYNU, FLOOR (SUM(AZS.STAN - AZS.ZAREZERWOWANO) /  AVG(Z.ILOSC)) as suma from [DEFINICJA_PRODUKTU] Z " +
                    "    INNER JOIN ARTYKUL AZ on (AZ.ID_ARTYKULU = Z.ID_SKLADNIKA and AZ.ID_MAGAZYNU = MAGAZYN.ID_MAGAZYNU)  " +
                    "  Inner JOIN ARTYKUL AZS on (AZS.INDEKS_KATALOGOWY=AZ.INDEKS_KATALOGOWY and AZS.ID_MAGAZYNU  = MAGAZYN.ID_MAGAZYNU) " +
                    "   Where Z.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and Z.ID_WARIANTU in (Select TOP 1 PW.ID_WARIANTU from [PRODUKT_WARIANT] PW Where PW.ID_ARTYKULU = ARTYKUL.ID_ARTYKULU AND PW.DOMYSLNY=1)" +
                    "    group by AZS.INDEKS_KATALOGOWY, AZS.ID_MAGAZYNU) as Zestaw GROUP BY ID_MAGAZYNU Order by 1 desc) , 0) as decimal(15,2)) else 0 " +
                    "end as [StanZestaw]," +
        "case when  ARTYKUL.Rodzaj in ('Zestaw', 'Produkt') then 'Komplet' else 'Produkt' end as [Rodzaj] from dbo.Magazyn  INNER JOIN firma f on (magazyn.ID_FIRMY=f.ID_FIRMY) Inner JOIN dbo.artykul on (artykul.Id_Magazynu=magazyn.Id_Magazynu and artykul.AKTYWNY_DLA_SYS_ZEW = 1) where artykul.Id_Magazynu in ({0})";
        }

        public string stany_roznica()
        {
            return string.Empty;
        }

        public string stany_magazynowe_spr()
        {
            return string.Empty;
        }

        public string pobierz_stany_dla_baz()
        {
            return string.Empty;
        }

        public string pobierz_stany_komplety()
        {
            return string.Empty;
        }

        public string pobierz_stany_dla_baz_NEW()
        {
            return string.Empty;
        }

        public string poleDodatkowe()
        {
            return string.Empty;
        }

        public string poleDodatkowe2()
        {
            return string.Empty;
        }

        public string poleDodatkowe3()
        {
            return string.Empty;
        }

        public string poleDodatkoweFakt()
        {
            return string.Empty;
        }

        public string poleDodatkowe2Fakt()
        {
            return string.Empty;
        }

        public string poleDodatkowe3Fakt()
        {
            return string.Empty;
        }

        public string listyPrzewozowe()
        {
            return string.Empty;
        }

        public string listyPrzewozoweFakt()
        {
            return string.Empty;
        }

        /// <summary>
        /// Lists the customers of company {0} that are recipients and whose remarks contain
        /// 'EKSPORT'. PoziomCenowy is the group's price id, or 1, as text. Detalista is 1 when NIP
        /// is empty or NULL, because LEN(NULL) &gt; 0 is not true. The LEFT JOIN to KONTAKT gives
        /// one row per contact, so a customer with two contacts appears twice, and one with no
        /// contact appears once with NULL names.
        /// </summary>
        public string kontrahenci()
        {
            return @"select Cast(k.[ID_KONTRAHENTA] as int) as [Id], k.[NAZWA_PELNA] as [Nazwa], k.REGON as [Regon], k.[ADRES_EMAIL] as [Email],  Cast(IsNULL(g.ID_CENY,1)  as nvarchar(5)) as  [PoziomCenowy], Cast(ISNULL(k.LIMIT_KUPIECKI,0) as decimal(15,2)) as  [Kredyt], k.NIP as [NIP], "+
                    "k.[TELEFON_FIRMOWY] as [Telefon], ''" + " as "  + @" [Faks],  kh.IMIE as [Imie], kh.NAZWISKO as [Nazwisko], Cast(ISNULL(k.[DOMYSLNY_RABAT],0) as decimal(15,2)) as Rabat, CAST(case when LEN(k.[NIP]) > 0 then 0 else 1 end as bit)  as Detalista from [dbo].[KONTRAHENT] k LEFT JOIN [dbo].[GRUPA_KONTRAHENTA] g " +
                    " on (g.ID_GRUPY=k.ID_GRUPY) " +
                    " LEFT JOIN [dbo].[KONTAKT] kh on (kh.ID_KONTRAHENTA=k.ID_KONTRAHENTA) where k.[ODBIORCA]=1 and k.[UWAGI] like '%EKSPORT%' and k.[ID_FIRMY]={0}";
        }

        /// <summary>
        /// Returns the contacts of customers of company {0} whose remarks contain 'Eksport', with
        /// each contact linked to its customer through Firma.
        /// </summary>
        public string kontrahenci_pracownicy()
        {
            return "Select Cast( k.[ID_KONTAKTU] as int) as [Id],  Cast(k.[ID_KONTRAHENTA] as int) as [Firma], k.[IMIE] as [Imie], k.[NAZWISKO] as [Nazwisko],k.[E_MAIL]" +
             "as [Email]    from [dbo].[KONTAKT] k    Inner JOIN [dbo].[KONTRAHENT] f on (f.[ID_FIRMY]={0} and f.[ID_KONTRAHENTA]=k.[ID_KONTRAHENTA] and f.UWAGI like '%Eksport%')";
        }

        /// <summary>
        /// Combines each qualifying customer's main address (Typ 1, Id equal to the customer id)
        /// with its delivery places (Typ 2, Id equal to the place id). The two id ranges can
        /// overlap, so Typ is needed to tell the rows apart. Numer and Lokal are always ''. A
        /// delivery place takes its NIP from the owning customer. UNION removes duplicate rows.
        /// </summary>
        public string kontrahenci_adresy()
        {
            return "Select Cast( k.ID_KONTRAHENTA as int) as [Id], Cast(k.ID_KONTRAHENTA as int) as [Firma], 1 as [Typ],  k.[NAZWA_PELNA] as [Nazwa], [ULICA_LOKAL] as [Ulica], '' as [Numer], '' as [Lokal], [KOD_POCZTOWY] as [Kod], [MIEJSCOWOSC] as [Miasto], NIP as [NIP],   " +
                    " SYM_KRAJU as [ISO] from KONTRAHENT k  Where k.[ID_FIRMY]={0} and k.UWAGI like '%Eksport%' Union  " +
                    " SELECT Cast(m.[ID_MIEJSCA_DOSTAWY] as int) as [Id],  Cast(m.[ID_KONTRAHENTA] as int) as [Firma], 2 as [Typ], m.[FIRMA] as [Nazwa], m.[ULICA_LOKAL] as [Ulica], '' as [Numer], '' as [Lokal], m.[KOD_POCZTOWY] as [Kod], m. " +
                    "[MIEJSCOWOSC] as [Miasto], f.NIP as [NIP], " +
                   " m.SYM_KRAJU as [ISO]  FROM [dbo].[MIEJSCE_DOSTAWY]" +
                    "  m   Inner JOIN " +
                    "[dbo].[KONTRAHENT] f on (f.[ID_FIRMY]={0} and f.[ID_KONTRAHENTA]=m.[ID_KONTRAHENTA] and f.UWAGI like '%Eksport%') ";
        }

        public string lista_grupy()
        {
            return string.Empty;
        }

        public string lista_cechy()
        {
            return string.Empty;
        }

        public string lista_mapa()
        {
            return string.Empty;
        }

        public string flagaZam()
        {
            return string.Empty;
        }

        public string flagaTermin()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the stock levels of the catalogue index {1} in each warehouse listed in {0}. {1}
        /// goes inside quotes, and mag_Glowny is always bit 0.
        /// </summary>
        public string magazyn_cechy()
        {
            return "Select ARTYKUL.ID_ARTYKULU_PROD AS st_TowId, ID_MAGAZYNU AS st_MagId, STAN AS st_Stan, STAN_MINIMALNY AS st_StanMin , STAN_MAKSYMALNY AS st_StanMax, ZAREZERWOWANO AS st_StanRez, " +
                  "Cast(0 as bit) as mag_Glowny FROM ARTYKUL WHERE ID_MAGAZYNU IN ({0}) AND INDEKS_KATALOGOWY='{1}' ";
        }

        /// <summary>
        /// The same stock columns as magazyn_cechy for every article in the warehouses {0}, with no
        /// filter on catalogue index.
        /// </summary>
        public string magazyn_cechyWatek()
        {
            return "Select ARTYKUL.ID_ARTYKULU_PROD AS st_TowId, ID_MAGAZYNU AS st_MagId, STAN AS st_Stan, STAN_MINIMALNY AS st_StanMin , STAN_MAKSYMALNY AS st_StanMax, ZAREZERWOWANO AS st_StanRez, " +
                  "Cast(0 as bit) as mag_Glowny FROM ARTYKUL WHERE ID_MAGAZYNU IN ({0})";
        }

        public string parametryProduktu()
        {
            return string.Empty;
        }

        public string parametryLista3()
        {
            return string.Empty;
        }

        /// <summary>
        /// Lists the exported parameters for shop {0}. Typ 1 rows come from classifier attributes
        /// whose table belongs to company {1} or to company 0. Typ 2 rows come from classifier
        /// fields, which are always reported under the table ARTYKUL. slc_Typ keeps the two id
        /// ranges apart inside sl_cechy, and slc_Eksport = 1 limits both parts to parameters marked
        /// for export.
        /// </summary>
        public string parametryLista()
        {
            return "Select T.NAZWA_SERWER as Tabela, A.NAZWA_SERWER as Kolumna, A.NAZWA as Parametr, 1 as Typ from KLASYFIKATOR_ATRYBUT A " +
                "Inner JOIN KLASYFIKATOR_TABELA  T on (A.ID_TABELI = T.ID_TABELI and(T.ID_FIRMY ={1} " +
                "or T.ID_FIRMY = 0)) INNER JOIN emow2s.dbo.sl_cechy on (slc_Identyfikator = A.ID_ATRYBUTU and slc_Typ = 1 and slc_Sklep={0} and slc_Eksport = 1) " +
                "UNION Select 'ARTYKUL' as Tabela, P.NAZWA_POLA_MAP as Kolumna, P.NAZWA_POLA as Parametr, 2 as Typ From KLASYFIKATOR_POLE P INNER JOIN emow2s.dbo.sl_cechy on (slc_Identyfikator = P.ID_POLA and slc_Typ = 2 and slc_Sklep={0} and slc_Eksport = 1) ";
        }

        public string parametryLista4()
        {
            return string.Empty;
        }

        public string parametryLista2()
        {
            return string.Empty;
        }

        public string gradacjaCen()
        {
            return string.Empty;
        }

        public string szukajCechy()
        {
            return string.Empty;
        }

        /// <summary>
        /// Lists the components of the default variant of article {0}. {1} is evaluated against the
        /// component's ARTYKUL row, so tw_Symbol is the component's symbol, and kpl_Liczba is the
        /// quantity needed per set.
        /// </summary>
        public string komplet()
        {
            return @"Select {1} as tw_Symbol, D.ILOSC as  kpl_Liczba   from PRODUKT_WARIANT W " +
                 @"  Inner JOIN DEFINICJA_PRODUKTU D on(W.ID_ARTYKULU = D.ID_ARTYKULU and W.ID_WARIANTU = D.ID_WARIANTU) " +
                 @"  Inner JOIN ARTYKUL on(ARTYKUL.ID_ARTYKULU = D.ID_Skladnika) " +
                 @"   Where W.ID_ARTYKULU = {0} and W.DOMYSLNY = 1 ";
        }

        public string kompletWatek()
        {
            return string.Empty;
        }

        public string produktkpl()
        {
            return string.Empty;
        }

        public string powiazany()
        {
            return string.Empty;
        }

        public string powiazanyWatek()
        {
            return string.Empty;
        }

        public string powiazanyNavi()
        {
            return string.Empty;
        }

        public string powiazanyNaviWatek()
        {
            return string.Empty;
        }

        public string promocjaSubiekt()
        {
            return string.Empty;
        }

        public string promocjaSubiektWatek()
        {
            return string.Empty;
        }

        public string promocjaCena()
        {
            return string.Empty;
        }

        public string impProdukty()
        {
            return string.Empty;
        }

        public string impProduktyZam()
        {
            return string.Empty;
        }

        public string zamowieniaDostawcy()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns one number for shop {0}. When the shop has no atrybuty_produkty rows, or the
        /// highest ARTYKUL id is greater than the highest stored atrw_Subiekt, the result is that
        /// stored maximum, or 0 if none is stored. Otherwise it is 0. Highest article 120 with
        /// stored maximum 100 gives 100. Both at 100 gives 0. No stored rows gives 0, because MAX
        /// over no rows is NULL and ISNULL turns it into 0.
        /// </summary>
        public string cmdAtrybutID()
        {
            return "Select case when (Select count(atrw_Subiekt) " +
                    "                     from emow2s.dbo.atrybuty_produkty Where atrw_Sklep={0})=0 or (Select Max(ISNULL(ID_ARTYKULU,0)) from dbo.ARTYKUL) " +
                    "              > (Select Max(ISNULL(atrw_Subiekt,0)) from emow2s.dbo.atrybuty_produkty Where atrw_Sklep={0}) then ISNULL((Select Max(ISNULL(atrw_Subiekt,0)) from emow2s.dbo.atrybuty_produkty Where atrw_Sklep={0}),0)" +
                    "              else 0 end";
        }

        public string cmdAtrybutMagazyn()
        {
            return string.Empty;
        }

        public string cmdAtrybutPolaWhere()
        {
            return string.Empty;
        }

        public string cmdAtrybutPolaSubiekt()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns the warehouses of company {0} as id and name pairs.
        /// </summary>
        public string cmdMagazyn()
        {
            return "Select CAST(Id_Magazynu as int) [mag_Id], Nazwa [mag_Nazwa] from Magazyn where Id_Firmy={0}";
        }

        /// <summary>
        /// Adds a sentinel with id 0 to the payment forms. UNION removes duplicates, and the row
        /// order is not fixed.
        /// </summary>
        public string forma_platnosci()
        {
            return @"Select CAST(0 as int) as fp_Id, 'Brak ustawienia' as fp_Nazwa UNION select CAST(Id_Formy as int) as fp_Id, Nazwa as fp_Nazwa from Forma_Platnosci";
        }

        /// <summary>
        /// Each wartosc is itself SQL text over ARTYKUL and nazwa is its label. The doubled quotes
        /// produce the literal expression NAZWA + ' ' + NAZWA2. Active custom fields of group
        /// 'Artykul' are added with an 'ARTYKUL.' prefix, so NAZWA_POLA_MAP 'POLE1' becomes
        /// 'ARTYKUL.POLE1'.
        /// </summary>
        public string nazwaProduktu()
        {
            return "Select 'ARTYKUL.NAZWA' as wartosc , 'Nazwa' as nazwa " +
                "    Union Select 'ARTYKUL.NAZWA2' as wartosc , 'Nazwa2' as nazwa " +
                " Union Select 'ARTYKUL.NAZWA + '' '' +  ARTYKUL.NAZWA2' as wartosc , 'Nazwa + Nazwa2' as nazwa " +
                " Union Select 'ARTYKUL.NAZWA_ORYG' as wartosc , 'Nazwa orginalna' as nazwa " +
                " UNION SELECT " +
                " 'ARTYKUL.' + [NAZWA_POLA_MAP] as wartosc,  " +
                " [NAZWA_POLA]  as nazwa " +
                " FROM dbo.KLASYFIKATOR_POLE  Where KOD_KLAS_GRUPY='Artykul' and CZY_Aktywne=1";
        }

        /// <summary>
        /// Adds a sentinel to the employees of company {0}. Each employee is shown as surname, a
        /// space, then first name.
        /// </summary>
        public string pracownicy()
        {
            return "Select CAST(0 as int) as uz_Id, 'Brak ustawienia' as Pracownik " +
                "UNION SELECT CAST(Id_Pracownika as int) as uz_Id, Nazwisko + ' ' + Imie_1 as Pracownik FROM PRACOWNIK where Id_Firmy={0}";
        }

        /// <summary>
        /// A {0} of 0 returns price names from every company with the company name added. A
        /// positive {0} returns only that company's prices, with plain names. TOP(10) caps the
        /// price branch at ten rows. The final ORDER BY 1 sorts the union by the text id, so '10'
        /// comes before '2'.
        /// </summary>
        public string nazwyCen()
        {
            return "Select '0' as wartosc, 'Brak ustawienia' as nazwa Union " +
                "Select TOP(10) Cast(c.Id_Ceny as nvarchar(5)) as wartosc, case when {0} > 0 then c.nazwa else c.nazwa + ' - ' +  f.nazwa end nazwa " +
                "from Cena C JOIN FIRMA F ON (F.ID_FIRMY=C.ID_FIRMY) Where LEN(c.nazwa) > 0 and (C.Id_Firmy={0} or {0}=0) Order by 1";
        }

        /// <summary>
        /// Adds a sentinel with id 0 to the article categories of warehouse {0}.
        /// </summary>
        public string sl_kategoria()
        {
            return "Select CAST(0 as int) as kat_ID, 'Brak ustawienia' as kat_Nazwa Union Select CAST(ID_KATEGORII as int) as kat_ID, Nazwa as kat_Nazwa from KATEGORIA_ARTYKULU where ID_MAGAZYNU={0}";
        }

        /// <summary>
        /// Same structure and filters as parametryLista, with slc_IsText added to both branches as
        /// IsText.
        /// </summary>
        public string parametry()
        {
            return "Select T.NAZWA_SERWER as Tabela, A.NAZWA_SERWER as Kolumna, A.NAZWA as Parametr, 1 as Typ, slc_IsText as IsText from KLASYFIKATOR_ATRYBUT " +
                " A Inner JOIN KLASYFIKATOR_TABELA  T on (A.ID_TABELI = T.ID_TABELI and (T.ID_FIRMY={1} or T.ID_FIRMY=0)) INNER JOIN emow2s.dbo.sl_cechy on (slc_Identyfikator=A.ID_ATRYBUTU and slc_Typ=1 and slc_Sklep={0} and slc_Eksport=1)" +
                " UNION  " +
                "Select 'ARTYKUL' as Tabela, P.NAZWA_POLA_MAP as Kolumna, P.NAZWA_POLA as Parametr, 2 as Typ, slc_IsText as IsText  From KLASYFIKATOR_POLE" +
                " P INNER JOIN emow2s.dbo.sl_cechy on (slc_Identyfikator=P.ID_POLA and slc_Typ=2 and slc_Sklep={0} and slc_Eksport=1)";
        }

        public string parowanieProduktow()
        {
            return string.Empty;
        }

        public string opisSkrocony()
        {
            return string.Empty;
        }

        public string CheckCechaTw()
        {
            return string.Empty;
        }

        public string wersja()
        {
            return string.Empty;
        }

        /// <summary>
        /// Lists the products of warehouse {2}. Zaznacz is 1 when a kategorie_mapa_produkty row
        /// links the product to category {3}. {0} and {1} are the symbol and name expressions.
        /// </summary>
        public string pokazProduktywKategorii()
        {
            return @"select Cast(ID_ARTYKULU as int) as [ID], RTRIM(LTRIM({0})) as [Symbol], {1} as [Nazwa], Convert(bit, (case when kmp_Kategoria is Null then 0 else 1 end)) as [Zaznacz], Convert(bit, AKTYWNY_DLA_SYS_ZEW) as [Sklep], KOD_KRESKOWY as EAN ,NAZWA2 as [Nazwa2] from ARTYKUL Left JOIN emow2s.[dbo].kategorie_mapa_produkty on (kmp_ProduktId = ID_ARTYKULU AND kmp_Kategoria = {3})  Where ID_MAGAZYNU={2}";
        }

        public string pokazProduktywKategorii2()
        {
            return @"select ID_ARTYKULU [ID], RTRIM(LTRIM({0})) [Symbol], {1} [Nazwa], Convert(bit, (case when kmp_Kategoria is Null then 0 else 1 end)) [Zaznacz], Convert(bit, AKTYWNY_DLA_SYS_ZEW) [Sklep], KOD_KRESKOWY as EAN , NAZWA2 as [Nazwa cd.] from ARTYKUL Left JOIN emow2s.[dbo].kategorie_mapa_produkty on (kmp_ProduktId = ID_ARTYKULU AND kmp_Kategoria = @Kategoria)  Where (('{5}' = '1' AND {6} LIKE (@Symbol)) OR ('{5}' = '0' AND {0}=@Symbol)) AND ID_MAGAZYNU={2}";
        }

        public string InneZdjecia()
        {
            return string.Empty;
        }

        /// <summary>
        /// Lists the auctions together with their membership in template {1}. Eksport comes from
        /// szp_Widok and is 0 when the auction is not in the template. Nazwa is the virtual name
        /// when one exists, otherwise {0}. The INNER JOIN to ARTYKUL drops auctions whose product
        /// has no article row.
        /// </summary>
        public string SzablonAukcje()
        {
            return "SELECT CAST(ISNULL(szp_Widok, 0) as bit) as Eksport, [au_Id] as Id, [au_Subiekt] as ProgramId, [au_Aukcja]   as Aukcja, ISNULL([au_Wirtualny],0)  as Wirtualny, [au_Symbol]    as Symbol, ISNULL([au_Zakonczona],0)  as [Zakończona]," +
               "case when ISNULL(aw_Id,0) > 0 then aw_Nazwa else {0} end as Nazwa, [au_Sklep] as Sklep,[au_DataKoniec] as [Data zakończenia], ISNULL(szp_NrPanel,0) [Numer w panelu]" +
                " FROM emow2s.[dbo].[allegro_aukcje]  LEFT JOIN emow2s.[dbo].[allegro_wirtualne] on ([au_Wirtualny]=[aw_Id]) LEFT JOIN emow2s.dbo.allegro_szablony_aukcje on ([szp_Aukcja]=[au_Id] and szp_Szablon={1}) " +
                "INNER JOIN ARTYKUL on ([au_Subiekt]=ARTYKUL.ID_ARTYKULU) ";
        }

        public string Produkty()
        {
            // Stan takes a virtual quantity first. Next, for sets with {54} = '0' and no free
            // stock, it uses the component formula from stany_magazynowe. Next, {20} divided by
            // the unit factor. Otherwise {20}. CenaPromo applies only while PROMOCJA_DO is in the
            // future; it divides the gross promo price by 1 + STAWKA/100, so 123 at 23 percent
            // gives 100, and multiplies by aw_Cena. {27}, {23} and {25} must be empty or joining
            // conditions. {37} expects comma-ended fragments like those from SzablonyCenyNetto.
            return @"Select *, {26} as [Roznica] ,
                Convert(bit, (case when ISNULL(psk_Id,0) > 0 then 1 else 0 end)) as [WSklepie],
                ISNULL(psk_Id,0) as [pskId],
                ISNULL(psk_SK,'') as [SK],
                ISNULL(psk_IdSklepu,0) as SklepId,
                ISNULL(psk_Atrybut,0) as AtrybutId,
                ISNULL(psk_Modyfikacja, '2001-01-01') as Aktualizacja,
                ISNULL(psk_Cena, 0) as [CenaAktualizacji],
                ISNULL(psk_Ilosc, 0) as [IloscAktualizacji]
                    from (  select Cast(1 as bit) as Eksport,
                            Cast (Row_Number() OVER(ORDER BY ARTYKUL.ID_ARTYKULU) as int) AS LP,
                            Cast (ISNULL(ARTYKUL.ID_ARTYKULU,0) as int) [Id], 
                            {53} as FullName,
                            Cast (ISNULL(ARTYKUL.ID_ARTYKULU_PROD,0) as int) [IdP], 
                            case when @sendAtrybut = '1' and {36} like @likeAtrybutu then 'Atrybut' 
                                 when isnull(w.aw_Id, 0) > 0 then 'Wirtualny'
                                 when Rodzaj='Zestaw' then 'Komplet'
                                 when Rodzaj='Produkt' then 'Komplet'
                                else 'Produkt' end as [Typ],
                            case when Rodzaj='Zestaw' then 'Komplet'
                                 when Rodzaj='Produkt' then 'Komplet'
                                else 'Produkt' end as [ERPType],                            
                            case when isnull(w.aw_Id, 0) > 0 then  RTRIM(LTRIM({36})) +'.' + CAST(w.aw_Id as nvarchar(255)) else RTRIM(LTRIM({36})) end [Symbol], 
                            case when @sendAtrybut = '1' and {36} like @likeAtrybutu then emow2s.[dbo].[fnSplit](0, {36}, @znakAtrybutu) 
                                when isnull(w.aw_Id,0) >0 then {36} 
                                else '' end  as [Parent],
                            INDEKS_HANDLOWY as OtherSKU,
                            case when isnull(w.aw_Id,0) > 0 and LEN(ISNULL(o_Nazwa,'')) = 0 and ISNULL(aw_BezNazwy,0)=0 then w.aw_Nazwa 
                                when LEN(ISNULL(o_Nazwa,'')) > 0  
                                then o_Nazwa else {3} end [Nazwa],
                            case when @sendAtrybut = '1' and {36} like @likeAtrybutu then atrw_Atrybut else '' end as [Atrybut],
                            case when @sendAtrybut = '1' and {36} like @likeAtrybutu then atrw_Wartosc else '' end as [Wartosc],
                            case when @sendAtrybut = '1' and {36} like @likeAtrybutu and LEN(atrw_Atrybut2) > 0 and atrw_Atrybut< > atrw_Atrybut2 then atrw_Atrybut2 else '' end as [Atrybut2],
                            case when @sendAtrybut = '1' and {36} like @likeAtrybutu and LEN(atrw_Atrybut2) > 0 and atrw_Atrybut< > atrw_Atrybut2 then atrw_Wartosc2 else '' end as [Wartosc2],
                            case when isnull(w.aw_Id,0) >0 and isnull(w.aw_Ilosc,0) > 0 then Cast(w.aw_Ilosc as decimal(15,2))
                                 when {54}='0' AND ARTYKUL.Rodzaj in ('Zestaw', 'Produkt') and (Select SUM(S.STAN - S.ZAREZERWOWANO) from ARTYKUL S Where S.INDEKS_KATALOGOWY = ARTYKUL.INDEKS_KATALOGOWY)  <= 0 then Cast(ISNULL((Select TOP 1 MIN(suma)  from (Select AZS.INDEKS_KATALOGOWY {49}, FLOOR (SUM(AZS.STAN - AZS.ZAREZERWOWANO) /  AVG(Z.ILOSC)) as suma from [DEFINICJA_PRODUKTU] Z
		                                                                                     INNER JOIN ARTYKUL AZ on (AZ.ID_ARTYKULU = Z.ID_SKLADNIKA and AZ.ID_MAGAZYNU in({0}))
                                                                                             Inner JOIN ARTYKUL AZS on (AZS.INDEKS_KATALOGOWY=AZ.INDEKS_KATALOGOWY and AZS.ID_MAGAZYNU in({44}))
		                                                                                     Where Z.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and Z.ID_WARIANTU in (Select TOP 1 PW.ID_WARIANTU from [PRODUKT_WARIANT] PW Where PW.ID_ARTYKULU = ARTYKUL.ID_ARTYKULU AND PW.DOMYSLNY=1)
		                                                                                     group by AZS.INDEKS_KATALOGOWY {49}) as Zestaw {50} Order by 1 desc),0) as decimal(15,2))
                                 when J1.SKROT is not null then Cast(Round({20} / J1.PRZELICZNIK , 2 ) as decimal(15,2))
                                else {20} end [Stan],  
                            Cast(ISNULL((Select SUM(stRez.ZAREZERWOWANO) FROM ARTYKUL stRez where stRez.INDEKS_KATALOGOWY=ARTYKUL.INDEKS_KATALOGOWY AND  stRez.ID_MAGAZYNU in({0})),0) as decimal(15,2)) as Rezerwacja,
                            {37}
                                                       
                            
                            case when PROMOCJA_DO > 0 and convert(datetime, PROMOCJA_DO -36163) > GETDATE() then case when J1.SKROT is not null then CASE WHEN ARTYKUL.[PROMOCJA_PROCENT] IS NOT NULL AND ARTYKUL.[PROMOCJA_PROCENT] != 0 THEN {40} ELSE ARTYKUL.[CENA_PROMOCJI_B] END / (1 + V.STAWKA / 100) * J1.PRZELICZNIK else CASE WHEN ARTYKUL.[PROMOCJA_PROCENT] IS NOT NULL AND ARTYKUL.[PROMOCJA_PROCENT] != 0 THEN {40} ELSE ARTYKUL.[CENA_PROMOCJI_B] END / (1 + V.STAWKA / 100) end else case when J1.SKROT is not null then Cast(IsNull(c10_{6}.{24},0) as decimal(15,4)) * J1.PRZELICZNIK else Cast(IsNull(c10_{6}.{24},0) as decimal(15,4)) end end * ISNULL(w.aw_Cena, 1) [CenaPromo],
                            case when PROMOCJA_DO > 0 and convert(datetime, PROMOCJA_DO -36163) > GETDATE() then case when J1.SKROT is not null then CASE WHEN ARTYKUL.[PROMOCJA_PROCENT] IS NOT NULL AND ARTYKUL.[PROMOCJA_PROCENT] != 0 THEN {40} ELSE ARTYKUL.[CENA_PROMOCJI_B] END * J1.PRZELICZNIK else CASE WHEN ARTYKUL.[PROMOCJA_PROCENT] IS NOT NULL AND ARTYKUL.[PROMOCJA_PROCENT] != 0 THEN {40} ELSE ARTYKUL.[CENA_PROMOCJI_B] END end else case when J1.SKROT is not null then IsNull(c10_{6}.CENA_BRUTTO,0) * J1.PRZELICZNIK else IsNull(c10_{6}.CENA_BRUTTO,0) end end * ISNULL(w.aw_Cena, 1) [CenaPromoB],
                            cast(0 as decimal(15,2)) as [CenaPromoHurt], 
                            cast(0 as decimal(15,2)) as [CenaPromoHurtB], 
                            case when J1.SKROT is not null then Cast(IsNull(c11_{18}.{24},0) as decimal(15,4)) * J1.PRZELICZNIK else Cast(IsNull(c11_{18}.{24},0) as decimal(15,4)) end[CenaSRP],
                            IsNull(c11_{18}.CENA_BRUTTO,0) * ISNULL(w.aw_Cena, 1) [CenaSRPB],
                            ARTYKUL.CENA_ZAKUPU_NETTO as [CenaZakupu],
                            case when JED_WAGI = 'dkg' then WAGA / 100
			                     when JED_WAGI = 'g' then WAGA / 1000
			                     when JED_WAGI = 't' then WAGA * 1000
			                     else  WAGA end as [Waga],
                           CAST(case when RTRIM(LTRIM(VAT_SPRZEDAZY)) ='ZW' then 0  
                                     when RTRIM(LTRIM(VAT_SPRZEDAZY)) ='--' then 0  
                                      when RTRIM(LTRIM(VAT_SPRZEDAZY)) ='NP' then 0 
                                      else VAT_SPRZEDAZY end as decimal(15,2)) [StawkaVAT],
                           CAST(case when RTRIM(LTRIM(VAT_ZAKUPU)) ='ZW' then 0  
                                     when RTRIM(LTRIM(VAT_ZAKUPU)) ='--' then 0  
                                      when RTRIM(LTRIM(VAT_ZAKUPU)) ='NP' then 0 
                                      else VAT_ZAKUPU end as decimal(15,2)) [StawkaVATZakupu],
                            VZakup.KOD_VAT [SymbolVATZakupu],
                            V.KOD_VAT [SymbolVAT],
                            IsNull(ARTYKUL.PKWIU,'') [PKWIU],
                            IsNull(ARTYKUL.PRODUCENT,'Brak') [Producent],
                            cast(0 as int) [ProducentId],
                            cast(case when UPPER({28})='TAK' then 1 else 0 end as bit) [Nowosc],
                            cast(case when UPPER(case when PROMOCJA_DO > 0 and convert(datetime, PROMOCJA_DO -36163) > GETDATE()  and convert(datetime, PROMOCJA_OD -36163) < GETDATE() then 'TAK' else {28} end)='TAK' then 1 else 0 end as bit) [Promocja],
                            case when PROMOCJA_DO > 0 and convert(datetime, PROMOCJA_DO -36163) > GETDATE() and convert(datetime, PROMOCJA_OD -36163) < GETDATE() then convert(datetime, PROMOCJA_DO -36163) else '' end [DataPromocji],
                            case when PROMOCJA_OD > 0 then convert(datetime, PROMOCJA_OD -36163) else '' end [DataPromocjiStart],
                            Cast ('0' as bit) [PromocjaHurt],
                            DATEADD(year, -20, GETDATE()) [DataPromocjHurt],
                            cast(case when UPPER({30})='TAK' then 1 else 0 end as bit) [Start],
                            cast(case when UPPER({31})='TAK' then 1 else 0 end as bit) [BestSeller],
                            cast(case when UPPER({32})='TAK' then 1 else 0 end as bit) [Zapowiedz],
                            cast(case when UPPER({33})='TAK' then 1 else 0 end as bit) [DostawaGratis],
                            Cast(case when LEN({34})>0 then CONVERT(NUMERIC(10,2), Replace({34}, ',', '.')) else 0 end as decimal(15,2)) [MinimalnaIlosc],
                            cast(case when UPPER({35})='TAK' then 1 else 0 end as bit) [Negocjacja],
                            cast({43} as nvarchar(1000)) [Skrot],
                            Case    {48}
                                    when '{39}' = 'ARTYKUL.OPIS' and(LEN(ARTYKUL.OPIS)=1000 or @opisW2S = 1) and o_Opis is not null then o_Opis
                                    when '{39}' = 'ARTYKUL.UWAGI' and(LEN(ARTYKUL.UWAGI)=1000 or @opisW2S = 1) and o_Opis is not null then o_Opis
                                    else {39} end [Opis],
                            case when J1.SKROT is not null then J1.SKROT when JEDNOSTKA.SKROT is not null then JEDNOSTKA.SKROT else ARTYKUL.JEDNOSTKA_PROD end [JM],
                            cast('2001-01-01' as datetime) [Dostawa],                            
                            ISNULL(a2.Nazwa, '') as [Dostawca],
                            ISNULL(kat.Nazwa, '') as [NazwaGrupy],
                            {42} [NumerDostawcy],
                            ARTYKUL.UWAGI [Uwagi],
                            case when isnull(w.aw_Id, 0) > 0 and LEN(ISNULL(w.aw_EAN,'')) > 0 then w.aw_EAN else ARTYKUL.KOD_KRESKOWY end [KodKreskowy],
                            cast({8} as nvarchar(50)) [OpisDostepnosci],
                            '' as [CzasDostepny],
                            '' as [CzasNiedostepny],
                            cast(0 as int) as [IdCzasJest],
                            cast(0 as int) as [IdCzasNiema],
                            cast(ARTYKUL.ID_KATEGORII_TREE as int) as [Grupa],
                            ISNULL([o_Keywords],'') as [MetaKeywords],
                            ISNULL([o_Description],'') as [MetaDescription],
                            ISNULL([o_Title],'') as [MetaTitle],
                            ISNULL([o_Tag],'') as [Tag],
                            '' as [Url],                            
                            ISNULL(aw_Id,0) as Wirtualny,                            
                            cast(ARTYKUL.WYMIAR_W as decimal(15,2)) as [Wysokosc],
                            cast(ARTYKUL.WYMIAR_S as decimal(15,2)) as [Szerokosc],
                            cast(ARTYKUL.WYMIAR_G as decimal(15,2)) as [Glebokosc], 
                            Cast('-1' as int) as [SposobLiczeniaKompletow],
                            ISNULL({52}, '') as [Lokalizacja], 
                            ISNULL(KR.NAZWA, '') as [Pochodzenie],
                            ISNULL(KOD_CN, '') as [KodCN], 
                            ISNULL(NAZWA_INTRASTAT, '') as [Gabaryt],
                            cast({55} as nvarchar(255))  as [WagaGabarytowa],
                            cast({56} as nvarchar(255)) as [PoleDodatkowe1],
                            cast({57} as nvarchar(255)) as [PoleDodatkowe2],
                            cast({58} as nvarchar(255)) as [PoleDodatkowe3],
                            cast({59} as nvarchar(255)) as [PoleDodatkowe4]
                            from ARTYKUL
                            {45}
                            Left JOIN KONTRAHENT a2 on (a2.ID_KONTRAHENTA=ARTYKUL.ID_DOSTAWCY_PREFEROWANEGO)
                            LEFT JOIN STAWKA_VAT V on(V.KOD_VAT= ARTYKUL.VAT_SPRZEDAZY)
                            LEFT JOIN STAWKA_VAT VZakup on (VZakup.KOD_VAT = ARTYKUL.VAT_ZAKUPU) 
                            Left JOIN {1}.dbo.atrybuty_produkty on (ARTYKUL.{51} = atrw_Subiekt and atrw_Sklep = @sklep)
                            LEFT JOIN {1}.dbo.allegro_wirtualne w on(w.aw_Produkt= ARTYKUL.ID_ARTYKULU and w.aw_Symbol={36}
                            and w.aw_SklepInternetowy='1' and (w.aw_SklepId is null or w.aw_SklepId= @sklep))                         
                            {9}
                            RIGHT JOIN dbo.JEDNOSTKA ON ARTYKUL.ID_JEDNOSTKI = JEDNOSTKA.ID_JEDNOSTKI
                            LEFT JOIN dbo.JEDNOSTKA J1 ON  (ARTYKUL.{41} = J1.ID_JEDNOSTKI and ARTYKUL.ID_ARTYKULU= J1.ID_ARTYKULU)
                            {38}
                            LEFT JOIN CENA_ARTYKULU c10_{6} on (c10_{6}.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and c10_{6}.ID_CENY in({6}))
                            LEFT JOIN CENA_ARTYKULU c11_{18} on (c11_{18}.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and c11_{18}.ID_CENY in({18}))
                           
                            Left JOIN {1}.dbo.opis on(o_Produkt= ARTYKUL.ID_ARTYKULU and o_Sklep = @sklep and ISNULL(o_Wirtualny,0)=ISNULL(aw_Id,0))
                            LEFT JOIN [dbo].[KATEGORIA_ARTYKULU] kat on (ARTYKUL.ID_KATEGORII = kat.ID_KATEGORII AND kat.[ID_MAGAZYNU]= ARTYKUL.[ID_MAGAZYNU] and kat.ID_MAGAZYNU in({0}))
                            LEFT JOIN [dbo].[KRAJE] KR on (ARTYKUL.KRAJ_POCHODZENIA = KR.SYM_KRAJU) 
                            {22}
                            {47}
                            Where {27}  ARTYKUL.ZABLOKOWANY = 0  and LEN({36}) > 0
                            and(ARTYKUL.AKTYWNY_DLA_SYS_ZEW = 1 {23})  and ARTYKUL.ID_MAGAZYNU in({0}) {25}  ) P 
                            Left JOIN {1}.dbo.produkty_sklep on (P.Symbol = psk_Kod and psk_Sklep = @sklep) 
                            
                            Order by[Symbol]";
        }

        /// <summary>
        /// Returns the article categories of the warehouses listed in {0}, sorted by id.
        /// </summary>
        public string AllegroGrupy()
        {
            return "SELECT CAST(ID_KATEGORII as int) as Id, NAZWA as Nazwa FROM KATEGORIA_ARTYKULU WHERE ID_MAGAZYNU in({0}) ORDER BY 1";
        }

        /// <summary>
        /// RodzicTemp is the parent tree code, formed by dropping the last three characters. For
        /// KOD_TREE '001002', LEN is 6 and SUBSTRING(code, 0, 4) returns '001', because position 0
        /// counts as one of the four. Codes of three characters or fewer get '0'. {0} is the
        /// company and {1} the warehouse list.
        /// </summary>
        public string AllegroGrupyTree()
        {
            return "SELECT CAST(ID_KATEGORII_TREE as int) as ID_KATEGORII_TREE, NAZWA as Nazwa, KOD_TREE, CAST(POZIOM as int) as POZIOM, ROZWIN_ZWIN, case when LEN(KOD_TREE) > 3 then " +
                 "  SUBSTRING(KOD_TREE, 0, LEN(KOD_TREE)+1-3)  else '0' end  as RodzicTemp   FROM KATEGORIA_ARTYKULU_TREE WHERE ID_FIRMY={0} and ID_MAGAZYNU in({1}) ORDER BY 1";
        }

        public string wirtualneKomplety()
        {
            return string.Empty;
        }

        public string wirtualneSkladniki()
        {
            return string.Empty;
        }

        public string AllegroZaladujMape()
        {
            return "Select akm.akm_Kategoria as [Kategoria], akm.akm_Mapa as [Group], kat.Name as [Nazwa], Nazwa [GroupName], akm.akm_Szablon as [Szablon], Cast(0 as int) as [Feature], '-' as [FeatureName], akm.akm_Cennik as [Cennik], akm.[akm_KupTeraz] as [PoziomCenowy], akm.[akm_KupTeraz] as [KupTeraz] " +
                "from {2} JOIN emow2s.dbo.allegro_categories kat on (kat.Id=akm.akm_Kategoria) Where akm.akm_Sklep=@p0 and (@p1 is null or akm.akm_Kategoria=@p1)";
        }

        /// <summary>
        /// Same source and columns as AllegroZaladujMape, with an empty Path column and no category
        /// filter.
        /// </summary>
        public string AllegroZaladujMape2()
        {
            return "Select akm.akm_Kategoria as [Kategoria], kat.Name as [Nazwa], '' as [Path], akm.akm_Mapa as [Group], Nazwa [GroupName],Cast(0 as int) as [Feature], '-' as [FeatureName], akm.akm_Szablon as [Szablon], akm.akm_Cennik as [Cennik], akm.[akm_KupTeraz] as [PoziomCenowy], akm.[akm_KupTeraz] as [KupTeraz] " +
                "from {2} JOIN emow2s.dbo.allegro_categories kat on (kat.Id=akm.akm_Kategoria) Where akm.akm_Sklep=@p0";
        }

        /// <summary>
        /// Returns a select-list fragment that ends with a comma and is named [{1}]. A virtual sale
        /// price wins when it is positive. Next, mode {2} = 1 multiplies the net price by {3}, and
        /// mode 2 adds {4}, both rounded to {5} places: mode 1 with net 10.00, {3} = 1.2 and {5} =
        /// 2 gives 12.00. Next comes the unit factor, then any WHEN branches in {7}, then price
        /// times aw_Cena. {6} must equal the suffix given to JoinyCeny.
        /// </summary>
        public string SzablonyCenyNetto()
        {
            return "CAST((case when isnull(w.aw_Id,0) >0 and isnull(w.aw_CenaSprzedazy,0) > 0 then w.aw_CenaSprzedazy  " +
                   "              when 1={2} then ROUND(ISNULL(c1_{6}.CENA_NETTO,0) * {3}, {5})" +
                   "              when 2={2} then ROUND(ISNULL(c1_{6}.CENA_NETTO,0) +{4}, {5})" +
                   "              when J1.SKROT is not null then ROUND(ISNULL(c1_{6}.CENA_NETTO,0) * J1.PRZELICZNIK , {5})" +
                  "               {7} " +
                   "              else ISNULL(c1_{6}.CENA_NETTO,0) * ISNULL(w.aw_Cena, 1) end ) " +
                   "              as decimal(14, 2)) [{1}], ";
        }

        /// <summary>
        /// Works like SzablonyCenyNetto on CENA_BRUTTO. The one difference is that a virtual sale
        /// price, stored as net, is multiplied by 1 + STAWKA/100 and rounded to {5} places, so it
        /// comes out gross.
        /// </summary>
        public string SzablonyCenyBrutto()
        {
            return "CAST((case when isnull(w.aw_Id,0) >0 and isnull(w.aw_CenaSprzedazy,0) > 0 then ROUND(w.aw_CenaSprzedazy * (1 + V.STAWKA / 100), {5}) " +
                     "            when 1={2} then ROUND(ISNULL(c1_{6}.CENA_BRUTTO,0) * {3}, {5})" +
                      "            when 2={2} then ROUND(ISNULL(c1_{6}.CENA_BRUTTO,0) +{4}, {5})" +
                      "            when J1.SKROT is not null then ROUND(IsNull(c1_{6}.CENA_BRUTTO,0)  * J1.PRZELICZNIK , {5})" +
                       "            {7} " +
                       "            else IsNull(c1_{6}.CENA_BRUTTO,0) * ISNULL(w.aw_Cena, 1) end ) " +
                       "            as decimal(14, 2)) [{1}],";
        }

        /// <summary>
        /// Joins the prices whose ids are in {0} under the alias c1_{1}. The Szablony fragments
        /// read c1_{6}, so the suffix passed here must match the one passed there.
        /// </summary>
        public string JoinyCeny()
        {
            return "LEFT JOIN CENA_ARTYKULU c1_{1} on (c1_{1}.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and c1_{1}.ID_CENY in({0}))";
        }
       
        /// <summary>
        /// Same join as JoinyCeny under the alias prefix c2_, so a second price list can be joined
        /// without an alias clash.
        /// </summary>
        public string JoinyCeny2()
        {
            return "LEFT JOIN CENA_ARTYKULU c2_{1} on (c2_{1}.ID_ARTYKULU=ARTYKUL.ID_ARTYKULU and c2_{1}.ID_CENY in({0}))";
        }  

        public string StanyPoleWlasne()
        {
            return string.Empty;
        }

        /// <summary>
        /// Counts the columns named {1} in tables named {0}. A result of 0 means no such column.
        /// Tables with that name in several schemas can make the count greater than 1.
        /// </summary>
        public string ColumnExists()
        {
            return "SELECT count(*) as result FROM INFORMATION_SCHEMA.Columns WHERE TABLE_NAME = '{0}' AND COLUMN_NAME = '{1}'";
        }

        /// <summary>
        /// Checks sys.columns for any column named KWOTA_CENY_ZAL in the current database. If there
        /// is none, it returns zeros for the three extra columns, so the result has the same shape
        /// either way. Both SELECTs run through EXEC, so the statement that names those columns is
        /// compiled only in the branch that actually runs. A direct reference to a missing column
        /// would fail when the batch is compiled.
        /// </summary>
        public string JakieCeny()
        {
            return "if not exists (select 1 from sys.columns Where name='KWOTA_CENY_ZAL') Begin exec" +
                " ('Select CAST(ID_CENY as int) AS ID_CENY, CAST(ID_CENY_ZAL as int) as ID_CENY_ZAL, " +
                "0 as  PROCENT_CENY_ZAL,  0 as KWOTA_CENY_ZAL,  0 as ZAOKR_CENY_ZAL" +
                "  from CENA;') End else Begin execute ('Select CAST(ID_CENY as int) AS ID_CENY, CAST(ID_CENY_ZAL as int ) AS ID_CENY_ZAL, " +
                "CAST(ISNULL(PROCENT_CENY_ZAL, 0) AS decimal) AS PROCENT_CENY_ZAL, " +
                " CAST(ISNULL(KWOTA_CENY_ZAL, 0) as decimal) AS KWOTA_CENY_ZAL, " +
                " CAST(ISNULL(ZAOKR_CENY_ZAL, 0) as int) AS ZAOKR_CENY_ZAL" +
                " from CENA;') End ";
        }

        /// <summary>
        /// Lists the articles of warehouse {0} that are not blocked and are not of kind 'Usługa'.
        /// The INNER JOIN to JEDNOSTKA drops articles without a unit. VAT becomes NULL for ZW and
        /// NP. Nazwa joins NAZWA and NAZWA2 with no separator. {1} is a fixed category, {2} the
        /// symbol expression and {3} extra conditions.
        /// </summary>
        public string AllegroParowanie()
        {
            return @"select Cast(ARTYKUL.ID_ARTYKULU as int) [Id], RTRIM(LTRIM({2})) [Symbol], ARTYKUL.Nazwa + ARTYKUL.[NAZWA2] as [Nazwa]," + 
                     "cast(case when (ARTYKUL.VAT_SPRZEDAZY = 'ZW' or ARTYKUL.VAT_SPRZEDAZY = 'NP') then null else ARTYKUL.VAT_SPRZEDAZY end  as decimal(15,2)) as [VAT], " +
                     "B.SKROT as [jm], cast( 1 as decimal(15,2)) as [Ilosc],Cast( {1} as int) as Kategoria, Cast(ARTYKUL.KOD_KRESKOWY as nvarchar(30)) as EAN, '' as PartNumber, " + Environment.NewLine +
                     "0 as DystrybutorId " + Environment.NewLine +
                     "from ARTYKUL  JOIN [dbo].[JEDNOSTKA] B on (B.ID_JEDNOSTKI=ARTYKUL.[ID_JEDNOSTKI]) Where ARTYKUL.ZABLOKOWANY = 0 and ARTYKUL.ID_MAGAZYNU={0} and LEN({0}) > 0 AND ARTYKUL.RODZAJ <> 'Usługa' {3} ";
        }

        public string AllegroKategorieProdukty()
        {
            return "select cast(A.ID_ARTYKULU as int) [ID], RTRIM(LTRIM(A.INDEKS_KATALOGOWY)) [Symbol], A.Nazwa [Nazwa], Convert(bit, (case when ap_Category is Null or Len(ap_Category) = 0 then 0 else 1 end)) [Zaznacz], Convert(bit,AKTYWNY_DLA_SYS_ZEW) [Aukcja] from ARTYKUL A Left JOIN {0}.dbo.allegro_produkty on (ap_Sklep=@sklep and ap_Subiekt=ID_ARTYKULU and ap_Category=@kategoria)Where A.ZABLOKOWANY = 0 and A.ID_MAGAZYNU={1}";
        }

        /// <summary>
        /// Lists the transactions whose auction belongs to shop {0} and whose aut_Data is fewer
        /// than {1} days ago. The LEFT JOIN keeps a transaction even when its order is missing,
        /// with NULL order numbers and date.
        /// </summary>
        public string AllegroZamowieniaPobrane()
        {
            return "SELECT aut_Id as Id, [au_Aukcja] as Aukcja, [aut_TransakcjaGuid] as Transakcja, [aut_IdProgramu] as ProgramId, [aut_Email] as email, [NUMER] as Zamowienie, [NR_ZAMOWIENIA_KLIENTA] as Oryginal, RTRIM(LTRIM([au_Symbol])) as [Symbol], cast(DATA - 36163 as datetime) as [Data]" +
                    " FROM  emow2s.[dbo].[allegro_aukcje_trans] INNER JOIN emow2s.[dbo].[allegro_aukcje] on (aut_Aukcja =[au_Id] and [au_Sklep] = {0} and " +
                    "DATEDIFF ( day , [aut_Data], GETDATE()) < {1}) LEFT JOIN [dbo].[ZAMOWIENIE] on ([ID_ZAMOWIENIA]=[aut_IdProgramu])";
        }

        /// <summary>
        /// Reuses the nazwyCen text, so any change to that method also changes this result.
        /// </summary>
        public string AllegroNazwyCen()
        {
            return nazwyCen();
        }

        /// <summary>
        /// Lists related product pairs whose master and slave both appear in produkty_sklep for the
        /// shops {3} and are active and unblocked. {0} is a bare column name on ARTYKUL. When a
        /// product has a virtual row for shop {1} or for no shop, its symbol gets '.' and the
        /// virtual id added. A pair with propod_Sklep 0 or NULL is included for every shop.
        /// </summary>
        public string NowePowiazane()
        {
            return "SELECT a.ID_ARTYKULU as [Id], case when aw.[aw_Id] is null then a.{0} else a.{0} + '.' + Cast(aw.[aw_Id] as nvarchar(10)) end as [Master] ," +
                " case when bw.[aw_Id] is null then b.{0} else b.{0} + '.' + Cast(bw.[aw_Id] as nvarchar(10)) end as [Slave] , " +
                " [propod_Akcesoria] as [Akcesoria] , sm.[psk_IdSklepu] as MasterId, ss.[psk_IdSklepu] as SlaveId, ISNULL(b.KOD_KRESKOWY,'') as EAN " +
                "   FROM {2}.dbo.[produkty_powiazane] p " +
                " INNER JOIN {2}.[dbo].[produkty_sklep] sm on (p.[propod_Master]=sm.[psk_Produkt] and sm.[psk_Sklep] in ({3})) " +
                " INNER JOIN {2}.[dbo].[produkty_sklep] ss on (p.[propod_Slave]=ss.[psk_Produkt] and ss.[psk_Sklep] in ({3})) " +
                " INNER JOIN [ARTYKUL] a on (a.ID_ARTYKULU=propod_Master and a.ZABLOKOWANY = 0 and ( a.AKTYWNY_DLA_SYS_ZEW = 1 or a.DOSTEPNY_W_SKLEPIE_INTER = 1)) " +
                " INNER JOIN [ARTYKUL] b on (b.ID_ARTYKULU=propod_Slave and b.ZABLOKOWANY = 0 and ( b.AKTYWNY_DLA_SYS_ZEW = 1 or b.DOSTEPNY_W_SKLEPIE_INTER = 1))" +
                "LEFT JOIN {2}.dbo.[allegro_wirtualne] aw on ((aw.[aw_SklepId]={1} or aw.[aw_SklepId] is null ) and aw.[aw_Produkt]=a.ID_ARTYKULU) " +
                "LEFT JOIN {2}.dbo.[allegro_wirtualne] bw on ((bw.[aw_SklepId]={1} or bw.[aw_SklepId] is null ) and bw.[aw_Produkt]=b.ID_ARTYKULU) " +
                " Where ISNULL(propod_Sklep,0) = 0 or propod_Sklep={1} ";
        }

        /// <summary>
        /// DISTINCT collapses the repeated rows that appear when a product is listed in several of
        /// the shops {4}. Only unblocked articles of warehouse {2} are kept, and virtual rows are
        /// matched only for shop {3}.
        /// </summary>
        public string SymbolPowiazane()
        {
            return "SELECT Distinct Cast(1 as bit) as Eksport, Cast(0 as bit) as Dodaj, ID_ARTYKULU as  [Id] ,  ISNULL(aw_Id, 0 ) as Wirtualny, case when [aw_Id] is null then {1} else {1} + '.' + Cast([aw_Id] as nvarchar(10)) end as Symbol, {0} as [Nazwa] , " +
                " [NAZWA_ORYG] as [Opis], '' as WiazanieKrzyzowe FROM [ARTYKUL] INNER JOIN emow2s.[dbo].[produkty_sklep] sm on (sm.[psk_Produkt]=ID_ARTYKULU and sm.[psk_Sklep] in ({4})) " +
                " LEFT JOIN emow2s.dbo.[allegro_wirtualne] on ([aw_SklepId]={3} and [aw_Produkt]=ID_ARTYKULU) Where ZABLOKOWANY = 0 and (AKTYWNY_DLA_SYS_ZEW = 1 or [DOSTEPNY_W_SKLEPIE_INTER]=1) and ID_MAGAZYNU={2}";
        }

        public string InsertPowiazane()
        {
            return string.Empty;
        }

        /// <summary>
        /// Lists the slave products of master {2} that are stored in database {4}, for the shops
        /// {3} or for no shop. {5} is compared with the accessory flag, with NULL read as 0, so it
        /// selects either accessories or plain related products.
        /// </summary>
        public string ShowPowiazane()
        {
            return "SELECT DISTINCT propod_Id as  [Id], RTRIM(LTRIM({1})) as [Symbol] , {0} as [Nazwa], [NAZWA_ORYG] as [Opis] FROM {4}.dbo.[produkty_powiazane] INNER JOIN [ARTYKUL]  on (ID_ARTYKULU=propod_Slave) " +
                "INNER JOIN emow2s.[dbo].[produkty_sklep] sm on (sm.[psk_Produkt]=ID_ARTYKULU and sm.[psk_Sklep] in ({3}))  Where propod_Master={2} and "  +"       (propod_Sklep is null or propod_Sklep in ({3}))      " +
                "  and ISNULL(propod_Akcesoria,0) = {5} ";
        }

        /// <summary>
        /// Returns one row with an empty value and the label 'Brak', so the result offers no
        /// customer fields to choose from.
        /// </summary>
        public string KontrahentPola()
        {
            return " Select '' as wartosc , 'Brak' as nazwa ";
        }

        public string RepairCompanySKU()
        {
            return String.Empty;
        }

        public string Oddzialy()
        {
            return string.Empty;
        }

        public string lista_grupy_cechy()
        {
            return string.Empty;
        }


        public string PriorytetEmail_1()
        {
            return string.Empty;
        }

        public string PriorytetEmail_2()
        {
            return string.Empty;
        }

        public string PriorytetEmail_3()
        {
            return string.Empty;
        }
        /// <summary>
        /// Returns one fixed row with Id 0, a constant symbol text and a zero quantity. CenaZakupu,
        /// UsrednionaCenaZakupu and SredniaArytmetycznaCenyZakupu return the same kind of row with
        /// zero prices.
        /// </summary>
        public string Sprzedano()
        {
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [Ilość]";
        }

        public string CenaZakupu()
        {
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [Cena], 0 as [CenaBrutto]";
        }

        public string UsrednionaCenaZakupu()
        {
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [Cena], 0 as [CenaBrutto]";
        }
        public string SredniaArytmetycznaCenyZakupu()
        {
            return "Select 0 as Id, 'EMO_0' as Symbol, 0 as [CenaNetto], 0 as [CenaBrutto]";
        }

        public string stany_magazynowe_roznica()
        {
            return string.Empty;
        }

        public string parametryGabaryt()
        {
            return string.Empty;
        }

        public string parametryStock()
        {
            return string.Empty;
        }
    }
}
