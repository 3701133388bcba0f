/*
 * Builds SQL text that reads products, price and field names, categories and stock from the
 * product tables, together with per-shop settings held in the ralrotro database. None of the
 * methods runs a query; each only returns a string. Strings with {n} placeholders must go through
 * string.Format before they are valid SQL, while the others use @ parameters that the caller
 * binds. Most lookup lists follow one pattern: a fixed "no choice" row, unioned with one row for
 * each configured name slot whose name is non-empty. GetQueryStan3 builds its stock expression
 * from several pieces, and the result refers to alias t and to columns of the outer query.
 */
using valroDex;
using emo.Context;
using subiekt_api;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;


namespace lormeVan.Get.Query
{
    partial class SubiektGT : IQuery
    {
        /// <summary>
        /// Returns value/name pairs for a price-column picker, where the value is a CenaNettoN key
        /// and the name is the price name set up in tw_Parametr.
        /// </summary>
        public string nazwyCen()
        {
            // Slots with an empty name are left out by the LEN filter. Order by 2 sorts the whole
            // union by name, so the 'Brak ustawienia' row is sorted along with the real names.
            return " Select '0' as wartosc, 'Brak ustawienia' as nazwa UNION " +
                "Select 'CenaNetto1' as wartosc, twp_NazwaCeny1 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny1) > 0 Union    " +
                "Select 'CenaNetto2' as wartosc, twp_NazwaCeny2 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny2) > 0 Union " +
                "Select 'CenaNetto3' as wartosc, twp_NazwaCeny3 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny3) > 0 Union " +
                "Select 'CenaNetto4' as wartosc, twp_NazwaCeny4 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny4) > 0 Union " +
                "Select 'CenaNetto5' as wartosc, twp_NazwaCeny5 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny5) > 0 Union " +
                "Select 'CenaNetto6' as wartosc, twp_NazwaCeny6 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny6) > 0 Union " +
                "Select 'CenaNetto7' as wartosc, twp_NazwaCeny7 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny7) > 0 Union " +
                "Select 'CenaNetto8' as wartosc, twp_NazwaCeny8 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny8) > 0 Union " +
                "Select 'CenaNetto9' as wartosc, twp_NazwaCeny9 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny9) > 0 Union " +
                "Select 'CenaNetto10' as wartosc, twp_NazwaCeny10 as nazwa from tw_Parametr Where LEN(twp_NazwaCeny10) > 0 Order by 2";
        }

        /// <summary>
        /// Returns the category list with an extra row of id 0 for "no category".
        /// </summary>
        public string sl_kategoria()
        {
            // The ORDER BY covers the whole union, so the id 0 row takes its place by its name
            // text and is not simply placed first.
            return "Select 0 as kat_ID, ' - Brak - ' as kat_Nazwa Union " +
            "SELECT kat_ID, kat_Nazwa FROM sl_Kategoria ORDER BY kat_Nazwa";
        }

        /// <summary>
        /// Format template: Eksport is 1 when a matching row exists in ralrotro.dbo.parametry.
        /// Order by 4 sorts on [Pole Własne], so the rows flagged 0 come before the eight slots
        /// flagged 1.
        /// </summary>
        public string parametry()
        {
            // There are two halves. The first lists field definitions whose pwp_TypObiektu is -14,
            // and the second lists the eight named tw_Pole slots, numbered 1 to 8. par_PoleWlasne
            // tells the two apart in ralrotro.dbo.parametry, and {0} is the shop id.
            return "Select pwp_Id as Id, pwp_Nazwa as Nazwa, Convert(bit, case when par_Id is null then '0' else '1' end) as Eksport, Convert(bit, '0') as [Pole Własne] from pw_Pole Left JOIN ralrotro.dbo.parametry on (par_SubId=pwp_Id and par_Sklep={0} and par_PoleWlasne='0') Where pwp_TypObiektu=-14 Union " +
                "Select Id, Nazwa, Convert(bit, case when par_Id is null then '0' else '1' end) as Eksport, Convert(bit, '1') as [Pole Własne] from (Select 1 as Id, twp_Nazwa1 as Nazwa from tw_Parametr Where Len(twp_Nazwa1) >0 " +
                    "\t\t\tUnion  " +
                    "\t\t\tSelect 2 as Id, twp_Nazwa2 as Nazwa from tw_Parametr Where Len(twp_Nazwa2) > 0  " +
                    "\t\t\tUnion " +
                    "\t\t\tSelect 3 as Id, twp_Nazwa3 as Nazwa from tw_Parametr Where Len(twp_Nazwa3) > 0  " +
                    "\t\t\tUnion " +
                    "\t\t\tSelect 4 as Id, twp_Nazwa4 as Nazwa from tw_Parametr Where Len(twp_Nazwa4)  > 0  " +
                    "\t\t\tUnion " +
                    "\t\t\tSelect 5 as Id, twp_Nazwa5 as Nazwa from tw_Parametr Where Len(twp_Nazwa5)> 0  " +
                    "\t\t\tUnion " +
                    "\t\t\tSelect 6 as Id, twp_Nazwa6 as Nazwa from tw_Parametr Where Len(twp_Nazwa6) > 0  " +
                    "\t\t\tUnion " +
                    "\t\t\tSelect 7 as Id, twp_Nazwa7 as Nazwa from tw_Parametr Where Len(twp_Nazwa7) > 0  " +
                    "\t\t\tUnion " +
                    "\t\t\tSelect 8 as Id, twp_Nazwa8 as Nazwa from tw_Parametr Where Len(twp_Nazwa8) > 0  " +
                    "\t\t\t) A Left JOIN ralrotro.dbo.parametry on (par_SubId=A.Id and par_Sklep={0} and par_PoleWlasne='1') Order by 4";
        }

        /// <summary>
        /// Pairing grid that lists every row of tw__Towar, since the query has no WHERE clause. {1}
        /// is the shop id. {0} must be a column expression, because its text is aliased directly as
        /// [Symbol z s2s].
        /// </summary>
        public string parowanieProduktow()
        {
            // ISNULL turns a product that has no produkty_sklep row for this shop into Sparowany =
            // 0. A product that has such a row keeps its stored value.
            return
                "Select tw_Id as Id, tw_Symbol as Symbol, tw_Nazwa as Nazwa, ISNULL(psk_Sparowany,0) as " +
                " Sparowany, [psk_SymbolSklepu] as [Symbol w sklepie], "+
                " {0} [Symbol z s2s]"+
                " from tw__Towar " +
                " LEFT JOIN [ralrotro].[dbo].[produkty_sklep] on (psk_Sklep={1} and psk_Produkt=tw_Id) ";
        }

        /// <summary>
        /// Picker for the source of a short description. Each value is a column name string, and
        /// the tw_PoleN values match the langs_Pole strings that wersja maps to columns.
        /// </summary>
        public string opisSkrocony()
        {
            // The '' value stands for "Brak". Because UNION removes duplicate rows, two slots with
            // the same name still give two rows, since their values differ.
            return " Select '' as wartosc , 'Brak' as nazwa Union" +
                "\t Select 'tw_Opis' as wartosc , 'Opis skrócony' as nazwa Union Select 'tw_Uwagi' as wartosc , 'Uwagi' as nazwa " +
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
        }

        public string CheckCechaTw()
        {
            return "Select cht_Id from tw_CechaTw Where cht_IdTowar=@towar and cht_IdCecha=@cecha";
        }

        public string wersja()
        {
            // The comma join is a cross join with language_sklep, which is then inner-joined to
            // language. Wersja reads the tw_PoleN column named by langs_Pole, and an unknown name
            // gives ''. LP numbers the rows by symbol, and Eksport is fixed at 1.
            return "select Cast(1 as bit) as Eksport, Row_Number() OVER (ORDER BY [tw_Symbol]) AS LP, \r\n                tw_Id [Id], tw_Symbol [Symbol], \r\n                tw_Nazwa [Nazwa], lang_ISO as [Język], \r\n\r\n                case when langs_Pole='tw_Pole1' then tw_Pole1 \r\n                when langs_Pole='tw_Pole2' then tw_Pole2 \r\n                when langs_Pole='tw_Pole3' then tw_Pole3 \r\n                when langs_Pole='tw_Pole4' then tw_Pole4 \r\n                when langs_Pole='tw_Pole5' then tw_Pole5 \r\n                when langs_Pole='tw_Pole6' then tw_Pole6 \r\n                when langs_Pole='tw_Pole7' then tw_Pole7 \r\n                when langs_Pole='tw_Pole8' then tw_Pole8 else '' end as Wersja \r\n\r\n                from tw__Towar,\r\n                ralrotro.dbo.language_sklep \r\n                INNER JOIN  ralrotro.dbo.language on (lang_Id = langs_Lang and langs_Widok='1' and  langs_Sklep=@sklep) \r\n                Where (tw_Zablokowany = 0 and tw_SklepInternet = 1)\t \r\n                Order by tw_Symbol";
        }

        /// <summary>
        /// Lists all unblocked products for a feature picker. {0} is the feature id, and Zaznacz is
        /// 1 when the product already has that feature.
        /// </summary>
        public string pokazProduktywKategorii()
        {
            // The feature id sits in the LEFT JOIN condition rather than in WHERE. This keeps
            // products without the feature in the list, with Zaznacz = 0.
            return "select tw_Id [ID], tw_Symbol [Symbol], tw_Nazwa [Nazwa], Convert(bit, (case when cht_IdCecha is Null then 0 else 1 end)) [Zaznacz], tw_SklepInternet [Sklep] "+
                "from tw__Towar "+
                "Left JOIN tw_CechaTw on (cht_IdTowar=tw_Id and cht_IdCecha={0}) Where tw_Zablokowany = 0 ";
        }

        public string pokazProduktywKategorii2()
        {
            return "select tw_Id [ID], tw_Symbol [Symbol], tw_Nazwa [Nazwa], Convert(bit, (case when cht_IdCecha is Null then 0 else 1 end)) [Zaznacz], tw_SklepInternet [Sklep] " +
                "from tw__Towar " +
                "Left JOIN tw_CechaTw on (cht_IdTowar=tw_Id and cht_IdCecha=@Cecha)  "+
                "Where tw_Symbol=@Symbol";
        }
        /// <summary>
        /// Picker of product field slots with a 'Wybór' placeholder whose value is '0'.
        /// </summary>
        public string InneZdjecia()
        {
            // UNION ALL keeps duplicate rows. With no ORDER BY, SQL Server does not guarantee the
            // order of the rows.
            return "Select '0' as Wartosc, 'Wybór'  as 'Nazwa' UNION ALL Select 'tw_Pole1' as Wartosc, twp_Nazwa1 as 'Nazwa'  from tw_Parametr Where LEN(twp_Nazwa1)>0 UNION ALL Select 'tw_Pole2' as Wartosc, twp_Nazwa2 as 'Nazwa'  from tw_Parametr Where LEN(twp_Nazwa2)>0 UNION ALL Select 'tw_Pole3' as Wartosc, twp_Nazwa3 as 'Nazwa'  from tw_Parametr Where LEN(twp_Nazwa3)>0 UNION ALL Select 'tw_Pole4' as Wartosc, twp_Nazwa4 as 'Nazwa'  from tw_Parametr Where LEN(twp_Nazwa4)>0 UNION ALL Select 'tw_Pole5' as Wartosc, twp_Nazwa5 as 'Nazwa'  from tw_Parametr Where LEN(twp_Nazwa5)>0 UNION ALL Select 'tw_Pole6' as Wartosc, twp_Nazwa6 as 'Nazwa'  from tw_Parametr Where LEN(twp_Nazwa6)>0 UNION ALL Select 'tw_Pole7' as Wartosc, twp_Nazwa7 as 'Nazwa'  from tw_Parametr Where LEN(twp_Nazwa7)>0 UNION ALL Select 'tw_Pole8' as Wartosc, twp_Nazwa8 as 'Nazwa'  from tw_Parametr Where LEN(twp_Nazwa8)>0";
        }

        /// <summary>
        /// Lists auctions for template {1}. {0} is the name expression used when an auction has no
        /// matching allegro_wirtualne row.
        /// </summary>
        public string SzablonAukcje()
        {
            // Eksport and [Numer w panelu] become 0 when the auction has no row for this template.
            // The INNER JOIN drops any auction whose au_Subiekt matches no product.
            return "SELECT CAST(ISNULL(szp_Widok, 0) as bit) as Eksport, [au_Subiekt] as ProgramId, [au_Id] as Id, [au_Aukcja]   as Aukcja, ISNULL([au_Wirtualny],0)  as Wirtualny, [au_Symbol]    as Symbol, case when aw_Nazwa is null then {0} else aw_Nazwa end as Nazwa,ISNULL([au_Zakonczona],0)  as [Zakończona],[au_Sklep] as Sklep,[au_DataKoniec] as [Data zakończenia], ISNULL(szp_NrPanel,0) [Numer w panelu] FROM ralrotro.[dbo].[allegro_aukcje]  LEFT JOIN ralrotro.[dbo].[allegro_wirtualne] on ([au_Wirtualny]=[aw_Id]) LEFT JOIN ralrotro.dbo.allegro_szablony_aukcje on ([szp_Aukcja]=[au_Id] and szp_Szablon={1}) INNER JOIN tw__Towar on (au_Subiekt=tw_Id)";
        }

        /// <summary>
        /// Returns a SQL stock expression rather than a full query. typ 1 gives only the kit
        /// formula, typ 2 or 99 gives the plain warehouse sum, and typ 0 gives the full CASE.
        /// </summary>
        private string GetQueryStan3(int typ=0)
        {
            string stanKompletu = string.Empty;
            // Kit stock: for each component SKU, the stock {43} in warehouses {0} (filtered by
            // {66}) minus {65} is divided by kpl_Liczba and floored. The smallest value wins. For
            // example, A has 10 and needs 2, giving 5, and B has 9 and needs 3, giving 3, so the
            // result is 3. A kit without components gives 0.
            stanKompletu = @"ISNULL((select TOP 1  Floor((SUM(A.Stan) - {65})     /             (Select TOP 1 [kpl_Liczba]                            from [dbo].[tw_Komplet] k                            Inner JOIN [dbo].[tw__Towar] kt on (kt.tw_Id = k.kpl_IdSkladnik)                             Where k.[kpl_IdKomplet] = t.tw_Id and kt.[tw_Symbol] =[SKU])) as suma             from (            select  itm.tw_Symbol as SKU, {43} as Stan            from tw_Stan qty             Inner JOIN dbo.tw__Towar itm on (itm.tw_Id = qty.st_TowId)              Where qty.st_TowId in (Select[kpl_IdSkladnik] from[dbo].[tw_Komplet] Where kpl_IdKomplet = t.tw_Id) and qty.st_MagId in ({0})  {66} ) A group by SKU order by suma), 0)";


            string progKompletow = string.Empty;
            string doPodmiany2 = string.Empty;

            if (typ == 0)
            {
                // string.Format uses up {0} here with wymuszenieLiczeniaKompletow, while the {0}
                // placeholders in the other pieces stay in place. The text leaves one parenthesis
                // open, which doPodmiany2 closes.
                progKompletow = string.Format(" ( (@kompletSkladnikiStan = 0 AND {0} = 0) OR {0} = 1 ) and( ( (@kompletSkladniki= 1 AND {0} = 0) OR {0} = 1 )", wymuszenieLiczeniaKompletow);
            }
            else
            {
                if (typ == 1)
                {
                    return stanKompletu;
                }
                else if(typ == 2 || typ == 99)
                {
                    // Sum of {31} over warehouses {0}, with the extra clause {53}. A product with
                    // no stock rows gives 0 through IsNull.
                    return "IsNull((Select SUM(suma) from(Select {31} as suma from tw_Stan {32} Where st_TowId = tw_Id and st_MagId in ({0}) {53}) A),0)";
                }
                else
                {
                    string progKompletow99 = "@kompletSkladnikiStan = 0 and (@kompletSkladniki= 1";

                    if (typ == 99)
                    {
                        progKompletow = progKompletow99;
                    }
                }

                
            }

            // Start of the kit branch. @doPodmianyWarunek is a text marker that is replaced below,
            // not a SQL parameter.
            string doPodmiany1 = " when tw_Rodzaj = 8 and @doPodmianyWarunek then ";

            // With typ 0 and a flag value of 1, both groups are true, so kits are always counted
            // from their components. With a flag value of 0, the branch needs
            // @kompletSkladnikiStan = 0 and either @kompletSkladniki = 1 or a kit whose own stock
            // is 0.
            doPodmiany2 = progKompletow + "or IsNull((Select {31} from tw_Stan {32}  Where st_TowId = tw_Id and st_MagId in ({0})),0) = 0) ";

            // Builds "when tw_Rodzaj = 8 and <condition> then <kit formula>" for the CASE below.
            string doPodmiany3 = (doPodmiany1 + stanKompletu).Replace("@doPodmianyWarunek", doPodmiany2);

            // CASE uses the first branch that matches, so the order of the branches matters.
            // Blocked products and those with {61} = 0 give 0. Next come the pickup-warehouse
            // attribute, the minimum-stock floor and the fixed aw_Ilosc quantities. Kits that are
            // not caught by the aw_Ilosc branches reach doPodmiany3. Otherwise a negative sum
            // gives 0, and a sum of 25 with Przelicznik 10 gives FLOOR(2.5) = 2.
            string q = @"case when ISNULL(tw_Zablokowany,0) = '1' then 0
                         when ISNULL({61},0) = '0' then 0
                         when @sendAtrybut = '1' and ISNULL([atrw_Atrybut],'')='Odbiór' then(Select SUM(st_Stan - st_StanRez) from tw_Stan Inner JOIN sl_Magazyn on(st_MagId = mag_Id) Where st_TowId = tw_Id and mag_Nazwa =[atrw_Wartosc])
                         /**when @sendAtrybut = '1' and tw_Symbol not like @likeAtrybutu and(Select Count(1) from tw__Towar l Where l.{48} like t.{48} + @znakAtrybutu + '%') >0 then(Select SUM(st_Stan-st_StanRez) from tw_Stan lts INNER JOIN tw__Towar lt on(lts.st_TowId= lt.tw_Id) Where lt.{48}
                        like t.{48} + @znakAtrybutu + '%' and lts.st_MagId in ({0}))**/
                         when tw_Rodzaj = 1 and @StanMinimalny = 1 and tw_StanMin > IsNull((Select SUM(suma) from(Select {31} as suma from tw_Stan {32} Where st_TowId = tw_Id and st_MagId in ({0}) {53}) A),0) then tw_StanMin
                         when tw_Rodzaj = 1 and ISNULL(aw_Ilosc,0) > 0 and(ISNULL(aw_BezKonca, '0')='1' or (Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId = tw_Id and st_MagId in ({0}))>0)  then aw_Ilosc
                         when tw_Rodzaj = 8 and aw_Ilosc is not null and aw_Ilosc>0 and(ISNULL(aw_BezKonca, '0')='1' or(Select SUM(st_Stan-st_StanRez) from tw_Stan Where st_TowId = tw_Id and st_MagId in ({0}))>0 or ISNULL((FLOOR((select top 1 round(suma,0) from(Select SUM(st_Stan-st_StanRez) / (Select[kpl_Liczba] from[dbo].[tw_Komplet]
                Where[kpl_IdKomplet]=t.tw_Id and[kpl_IdSkladnik] =[st_TowId]) as suma from tw_Stan Where[st_TowId]  in (Select[kpl_IdSkladnik] from[dbo].[tw_Komplet]
                INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on(kpl_IdSkladnik=[awz_Produkt] and awz_Stan = '1' and awz_Wirtualne = aw_Id) Where[kpl_IdKomplet]=t.tw_Id) and st_MagId in ({0}) Group by st_TowId) A order by 1))),0) > 0 ) then aw_Ilosc
                         when tw_Rodzaj = 8 and aw_Ilosc is not null and aw_Ilosc = 0 then ISNULL((FLOOR((select top 1 FLOOR(suma) from(Select (SUM(st_Stan-st_StanRez) - {65}) / (Select[kpl_Liczba] from[dbo].[tw_Komplet]
                Where[kpl_IdKomplet]=t.tw_Id and[kpl_IdSkladnik] =[st_TowId]) as suma from tw_Stan Where[st_TowId]  in (Select[kpl_IdSkladnik] from[dbo].[tw_Komplet]
                INNER JOIN ralrotro.dbo.allegro_wirtualne_zestawy on(kpl_IdSkladnik=[awz_Produkt] and awz_Stan = '1' and awz_Wirtualne = aw_Id) Where[kpl_IdKomplet]=t.tw_Id) and st_MagId in ({0}) Group by st_TowId) A order by 1))),0) 
                         "+ doPodmiany3 + @"
                         when IsNull((Select SUM(suma) from(Select {31} as suma from tw_Stan {32} Where st_TowId = tw_Id and st_MagId in ({0}) {53}) A),0) < 0 
                        then 0 
                        else FLOOR(IsNull((Select SUM(suma) from(Select {31} as suma from tw_Stan {32} Where st_TowId = tw_Id and st_MagId in ({0}) {53}) A),0) / Przelicznik) end  ";
            // The caller must supply the remaining {n} placeholders through string.Format. The
            // outer query must alias tw__Towar as t and provide aw_Ilosc, aw_BezKonca,
            // atrw_Atrybut, atrw_Wartosc and Przelicznik.
            return q;
        }
    }
}
