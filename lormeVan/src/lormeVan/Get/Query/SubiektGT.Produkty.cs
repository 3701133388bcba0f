/*
 * Builds the text of one T-SQL query that lists products from tw__Towar with prices, VAT rates,
 * currencies, flags, dimensions and attribute or virtual variants, for the shop named by @sklep.
 * The numbered placeholders such as {1}, {48} or {86} are not T-SQL and must be replaced before
 * the text is run. The named parameters @sklep, @sendAtrybut, @likeAtrybutu, @znakAtrybutu,
 * @tylkoZaktualizowane, @bezZestawu, @zeZdjeciami and @ExpAtrybutWaga must also be bound. An inner
 * select P yields one row per product or variant. The outer select then adds the matching
 * produkty_sklep row and sorts by Symbol.
 */
using InsERT;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace lormeVan.Get.Query
{
    partial class SubiektGT : IQuery
    {
        /// <summary>
        /// Returns a verbatim string with wymuszenieLiczeniaKompletow spliced into the middle. The
        /// SQL reads that value as the SposobLiczeniaKompletow column, so it must be a valid SQL
        /// expression. Placeholder {1} prefixes the database for atrybuty_produkty,
        /// allegro_wirtualne, produkty and produkty_sklep. {42}, {11}, {44}, {12} and {40} sit
        /// between the OUTER APPLY lines and the last LEFT JOIN, so they must expand to whole join
        /// clauses or to nothing. {60} follows a complete condition, so it must be empty or begin
        /// with a connective. {64} comes before "tw_Zablokowany = 0 and", so it must be empty or
        /// end with one.
        /// </summary>
        public string Produkty()
        {
            // Id is offset by variant kind: a virtual row with aw_Id 42 gets 10000042, and an
            // 'Odbiór' attribute row with atrw_Id 7 gets 20000007. Any other row keeps tw_Id. Id
            // tests the virtual case first, but Typ tests the attribute cases first, so a row
            // matching both gets a 10000000-based Id with Typ 'Atrybut'. Each price is multiplied
            // by Przelicznik, and a price placeholder equal to 'CenaNetto0' passes 0 as the base
            // price. Waga gives 0 or 1 for 'Odbiór' rows from mag_Glowny, tw_Masa when {30} names
            // that column, a digits-and-dots literal, otherwise -1.
            return @"Select *, 
                {55} as [Roznica],    
                {86} as Dystrybutor,
                Convert(bit, (case when ISNULL(psk_Id,0) > 0 then 1 else 0 end)) as [WSklepie],
                ISNULL(psk_Id,0) as [pskId],
                ISNULL(psk_SK,'') as [SK],
                ISNULL(psk_IdSklepu,0) as SklepId,
                ISNULL(psk_Atrybut,0) as AtrybutId,
                ISNULL(psk_Modyfikacja, '2001-01-01') as Aktualizacja,
                ISNULL(psk_Cena, 0) as [CenaAktualizacji],
                ISNULL(psk_Ilosc, 0) as [IloscAktualizacji]
                from (select  Cast(1 as bit) as Eksport,
         Cast(Row_Number() OVER(ORDER BY[{48}]) as int) AS LP,
         case when isnull(w.aw_Id, 0) > 0 then(10000000 + w.aw_Id)
              when @sendAtrybut = '1' and ISNULL([atrw_Atrybut], '')= 'Odbiór' then(20000000 + [atrw_Id])
              else tw_Id end[Id],
         tw_Id as [IdP],
         case 
              when @sendAtrybut = '1' and LEN([atrw_Symbol])> 0  then 'Atrybut'
              when @sendAtrybut = '1' and ({48} like @likeAtrybutu or ISNULL([atrw_Atrybut], '')= 'Odbiór') then 'Atrybut'
              when isnull(w.aw_Id, 0) > 0 then 'Wirtualny'
              when tw_Rodzaj = 8 then 'Komplet'
              else 'Produkt' end
                as [Typ], 
            case when tw_Rodzaj = 8 then 'Komplet'                   
                   else 'Produkt' end as [ERPType],  
        case 
              when isnull(w.aw_Id, 0) > 0 then  {48}
            +'.' + CAST(w.aw_Id as nvarchar(255))
              when @sendAtrybut = '1' and LEN([atrw_Symbol])> 0 then [atrw_Symbol]
              when @sendAtrybut = '1' and ISNULL([atrw_Atrybut], '')= 'Odbiór' then {48}+@znakAtrybutu + [atrw_Wartosc]
              else {48}
            end[Symbol],
        case 
              when @sendAtrybut = '1' and LEN([atrw_Rodzic]) > 0 then atrw_Rodzic
              when @sendAtrybut = '1' and {48} like @likeAtrybutu then ralrotro.[dbo].[fnSplit](0, {48}, @znakAtrybutu) 
              when @sendAtrybut = '1' and ISNULL([atrw_Atrybut],'')='Odbiór' then {48} 
              when isnull(w.aw_Id,0) >0 then {48}               
              else '' end  as [Parent],
         case when isnull(w.aw_Id,0) >0 and ISNULL(aw_BezNazwy,0) = 0 then w.aw_Nazwa  else {3}
        end [Nazwa],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu  or ISNULL([atrw_Atrybut],'')='Odbiór' or LEN(atrw_Symbol)>0) then atrw_Atrybut else '' end as [Atrybut],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu  or ISNULL([atrw_Atrybut],'')='Odbiór' or LEN(atrw_Symbol)>0) then atrw_Wartosc else '' end as [Wartosc],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut2) > 0 and atrw_Atrybut  <> atrw_Atrybut2 then atrw_Atrybut2 else '' end as [Atrybut2],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut2) > 0 and atrw_Atrybut  <> atrw_Atrybut2 then atrw_Wartosc2 else '' end as [Wartosc2],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut3) > 0 then atrw_Atrybut3 else '' end as [Atrybut-3],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut3) > 0 then atrw_Wartosc3 else '' end as [Wartosc3],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut4) > 0 then atrw_Atrybut4 else '' end as [Atrybut4],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut4) > 0 then atrw_Wartosc4 else '' end as [Wartosc4],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut5) > 0 then atrw_Atrybut5 else '' end as [Atrybut5],
         case when @sendAtrybut = '1' and({48}
        like @likeAtrybutu or LEN(atrw_Symbol)>0) and LEN(atrw_Atrybut5) > 0 then atrw_Wartosc5 else '' end as [Wartosc5],
       Cast (0 as decimal (15,2)) as [Stan],
         Cast (0 as decimal (15,2)) as [StanSkladniki],
         Cast (0 as decimal (15,2)) as [StanKomplet],
        Cast (0 as decimal (15,2)) as [StanDefault],
        Cast (ISNULL(aw_Ilosc,0) as decimal (15,2)) as [StanWirtualny],
        Cast (tw_StanMin as decimal (15,2)) as [StanMinimalny],
        Cast (0 as decimal (15,2)) [Rezerwacja],  
        Cast({85} as decimal(15,2)) as StanPole,
        Cast (ISNULL(tw_Zablokowany,0) as bit) [Disabled],
        Cast (ISNULL([aw_BezKonca],0) as bit) as [WithoutEnd],
        IsNull(tc_CenaNetto0,0) * Przelicznik [CenaZakupu],
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy, 
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                      when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                      when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                      when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                      when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                      when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                      when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                      when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{4}' = 'CenaNetto0' then 0 else tc_{4}
end , case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{5}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                      when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                      when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                      when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                      when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                      when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                      when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                      when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{5}' = 'CenaNetto0' then 0 else tc_{5}
end,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{5}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto,
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                      when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                      when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                      when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                      when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                      when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                      when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                      when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{6}' = 'CenaNetto0' then 0 else tc_{6}
end , case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{7}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto2,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{7}' = 'CenaNetto0' then 0 else tc_{7}
end ,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{7}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto2,
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{14}' = 'CenaNetto0' then 0 else tc_{14}
end, case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{15}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto3,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{15}' = 'CenaNetto0' then 0 else tc_{15}
end,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{15}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto3,
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{16}' = 'CenaNetto0' then 0 else tc_{16}
end, case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{17}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto4,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{17}' = 'CenaNetto0' then 0 else tc_{17}
end,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{17}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto4,
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{18}' = 'CenaNetto0' then 0 else tc_{18}
end, case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{19}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto5,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{19}' = 'CenaNetto0' then 0 else tc_{19}
end,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{19}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto5,
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{20}' = 'CenaNetto0' then 0 else tc_{20}
end, case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{21}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto6,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{21}' = 'CenaNetto0' then 0 else tc_{21}
end ,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{21}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto6,
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{22}' = 'CenaNetto0' then 0 else tc_{22}
end, case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{23}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto7,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{23}' = 'CenaNetto0' then 0 else tc_{23}
end,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{23}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto7,
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{24}' = 'CenaNetto0' then 0 else tc_{24}
end, case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{25}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto8,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{25}' = 'CenaNetto0' then 0 else tc_{25}
end,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{25}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto8,
      [dbo].[emo_PoliczCeneNetto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{26}' = 'CenaNetto0' then 0 else tc_{26}
end, case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{27}', 'Brutto', 'Netto') end   , VATSprzedaz.vat_Stawka) * Przelicznik as Netto9,
      [dbo].[emo_PoliczCeneBrutto] (tw_Id, tw_Rodzaj, w.aw_Id, w.aw_CenaSprzedazy,  
                case when w.aw_Poziom = 'CenaNetto1' then tc_CenaBrutto1
                     when w.aw_Poziom = 'CenaNetto2' then tc_CenaBrutto2
                     when w.aw_Poziom = 'CenaNetto3' then tc_CenaBrutto3
                     when w.aw_Poziom = 'CenaNetto4' then tc_CenaBrutto4
                     when w.aw_Poziom = 'CenaNetto5' then tc_CenaBrutto5
                     when w.aw_Poziom = 'CenaNetto6' then tc_CenaBrutto6
                     when w.aw_Poziom = 'CenaNetto7' then tc_CenaBrutto7
                     when w.aw_Poziom = 'CenaNetto8' then tc_CenaBrutto8
                     when w.aw_Poziom = 'CenaNetto9' then tc_CenaBrutto9
                     when w.aw_Poziom = 'CenaNetto10' then tc_CenaBrutto10
                      else null end, w.aw_Cena, case when '{27}' = 'CenaNetto0' then 0 else tc_{27}
end ,case when isnull(w.aw_Poziom, '0') != '0' then w.aw_Poziom else REPLACE ( '{27}', 'Brutto', 'Netto') end , null) * Przelicznik as Brutto9,
     IsNull(tc_IdWaluta{71},'PLN') [Waluta],
    IsNull(tc_IdWaluta{72},'PLN') [Waluta2],
IsNull(tc_IdWaluta{73},'PLN') [Waluta3],
IsNull(tc_IdWaluta{74},'PLN') [Waluta4],
IsNull(tc_IdWaluta{75},'PLN') [Waluta5],
IsNull(tc_IdWaluta{76},'PLN') [Waluta6],
IsNull(tc_IdWaluta{77},'PLN') [Waluta7],
IsNull(tc_IdWaluta{78},'PLN') [Waluta8],
IsNull(tc_IdWaluta{79},'PLN') [Waluta9],
IsNull(tc_IdWaluta{80},'PLN') [WalutaSRP],
{45} * Przelicznik [CenaPromo],
{46} * Przelicznik [CenaPromoB],
{49} * Przelicznik [CenaPromoHurt],
{50} * Przelicznik [CenaPromoHurtB],
case when '{28}' = 'CenaNetto0' then 0 else  IsNull(tc_{28},tc_CenaNetto1) * Przelicznik end [CenaSRP],
case when '{29}' = 'CenaNetto0' then 0 else IsNull(tc_{29},tc_CenaBrutto1) * Przelicznik end [CenaSRPB],
case when @ExpAtrybutWaga = 1 and @sendAtrybut = '1' and ISNULL([atrw_Atrybut],'')='Odbiór' and(Select TOP 1 mag_Glowny from  sl_Magazyn Where mag_Nazwa=[atrw_Wartosc])=1 then 0 
     when @ExpAtrybutWaga = 1 and @sendAtrybut = '1' and ISNULL([atrw_Atrybut],'')='Odbiór' and(Select TOP 1 mag_Glowny from  sl_Magazyn Where mag_Nazwa=[atrw_Wartosc])=0 then 1
     when {30} is null then 0
     when '{30}' = 'tw_Masa' then tw_Masa * Przelicznik
     when LEN({30}) > 0 and {30} not like '%[^0-9.]%' then CONVERT(decimal(15,3), Replace({30}, ',' , '.'))
     else -1 end as [Waga],
       VATSprzedaz.vat_Stawka [StawkaVAT],
       VATZakup.vat_Stawka [StawkaVATZakupu],        
       VATSprzedaz.vat_Symbol [SymbolVAT],
       VATZakup.vat_Symbol [SymbolVATZakupu],
       IsNULL(tw_PKWiU,'') [PKWIU],
       ISNULL(tw_KodTowaru, '') as [CodeCN], 
       ISNULL(krp_Kod, '')  as [CountryOfOrigin], 
       cast(case when {13} is not null and LEN({13})>0 then IsNULL({13},'0') else 'Brak' end as nvarchar(255)) [Producent],
       case when tw_IdProducenta is not null and '{13}' = 'a1.adr_Nazwa' then IsNULL(tw_IdProducenta,0) else -1 end [ProducentId],
       cast(case when UPPER({33})='TAK' then 1 else 0 end as bit) [Nowosc],
       cast(case when UPPER({47})='TAK' or {87} > 0 then 1 else 0 end as bit) [Promocja],
       cast(case when UPPER({51})='TAK' then 1 else 0 end as bit) [PromocjaHurt],
       {52} [DataPromocji],
       {56} [DataPromocjiHurt],
       cast(case when UPPER({35})='TAK' then 1 else 0 end as bit) [Start],
       cast(case when UPPER({36})='TAK' then 1 else 0 end as bit) [BestSeller],
       cast(case when UPPER({37})='TAK' then 1 else 0 end as bit) [Zapowiedz],
       cast(case when UPPER({38})='TAK' then 1 else 0 end as bit) [DostawaGratis],
       cast(case when UPPER({39})='TAK' then 1 else 0 end as bit) [Wyprzedaz],
       cast({41} as nvarchar(50)) [WyborSpedytora],
       cast({59} as nvarchar(50)) [Gabaryt],
       cast({67} as nvarchar(50)) [Lokalizacja],
       cast({81} as nvarchar(50)) [PoleDodatkowe1],
       cast({82} as nvarchar(50)) [PoleDodatkowe2],
       cast({83} as nvarchar(50)) [PoleDodatkowe3],
       cast({84} as nvarchar(50)) [PoleDodatkowe4],
       cast(case when UPPER({62})='TAK' then 1 else 0 end as bit) [Negocjacja],
       cast({54} as nvarchar(255)) [Skrot],
       case  when ISNULL(DATALENGTH(w.aw_Opis), 0 ) > 0 and ISNULL(aw_BezOpisu,0) = 0 then w.aw_Opis else cast({63} as ntext) end [Opis],
       NowaMiara [JM],
       CenaJednostkowa,
       MiaraCenyJednostkowej,
       PrzelicznikCenyJednostkowej,
       Przelicznik,
       tw_WWW as [Url],
       ISNULL((Select MIN(dok_TerminRealizacji) from dbo.dok_Pozycja
       INNER JOIN dbo.dok__Dokument on (dok_Id= ob_DokHanId and dok_Typ = 15 and dok_Status = 6 and dok_TerminRealizacji > GETDATE())
Where ob_TowId = tw_Id), '2000-01-01') [Dostawa],

IsNULL(a2.adr_Nazwa,'Brak') [Dostawca],
tw_DostSymbol [NumerDostawcy],
tw_Uwagi [Uwagi],
case when isnull(w.aw_Id, 0) > 0 and LEN(ISNULL(w.aw_EAN,'')) > 0 then w.aw_EAN else tw_PodstKodKresk end  [KodKreskowy],
cast({2} as nvarchar(50)) [InneZdjecie], 
cast({10} as nvarchar(50)) [OpisDostepnosci],
'' as [CzasDostepny],
'' as [CzasNiedostepny],
cast(0 as int) as [IdCzasJest],
cast(0 as int) as [IdCzasNiema],
'' as [CzasWartoscDostepny],
'' as [CzasWartoscNiedostepny],
ISNULL(tw_IdGrupa, '0') as [Grupa],
ISNULL(p1.grt_Nazwa , '') as [NazwaGrupy],
cast({57} as nvarchar(255)) Flaga,
cast({58} as nvarchar(255)) [FlagaWartosc],
cast(case when LEN({68}) > 0  and {68} not like '%[^0-9.]%' then Cast({68} as decimal(15,2)) else 0 end as decimal(15,2)) as [Wysokosc],
cast(case when LEN({69}) > 0  and {69} not like '%[^0-9.]%' then Cast({69} as decimal(15,2)) else 0 end as decimal(15,2)) as [Szerokosc],
cast(case when LEN({70}) > 0  and {70} not like '%[^0-9.]%' then Cast({70} as decimal(15,2)) else 0 end as decimal(15,2))  as [Glebokosc], 
Convert(bit, (case when ISNULL(tw_Zablokowany,'0')='1' then 1 when {61} = '1' then 0 else 1 end)) as Ukryty,
ISNULL(aw_Id,0) as Wirtualny,
Cast(0 as decimal (15,2)) as StanZamiennik,
" + wymuszenieLiczeniaKompletow + @" as [SposobLiczeniaKompletow] 
from tw__Towar t
Left JOIN adr__Ewid a1 on(a1.adr_IdObiektu= tw_IdProducenta and a1.adr_TypAdresu= 1)
Left JOIN adr__Ewid a2 on(a2.adr_IdObiektu= tw_IdPodstDostawca and a2.adr_TypAdresu= 1)
Left JOIN sl_GrupaTw p1 on(p1.grt_Id = tw_IdGrupa)
Inner JOIN sl_StawkaVat VATSprzedaz on(tw_IdVatSp= VATSprzedaz.vat_Id)
INNER JOIN sl_StawkaVAT VATZakup on (tw_IdVatZak= VATZakup.vat_Id)
Inner JOIN tw_Cena on(tc_Idtowar= tw_Id)
Left JOIN {1}.dbo.atrybuty_produkty on (tw_Id= atrw_Subiekt and atrw_Sklep = @sklep) 
LEFT JOIN {1}.dbo.allegro_wirtualne w on(w.aw_Produkt= t.tw_Id and w.aw_Symbol= t.tw_Symbol and w.aw_SklepInternetowy= '1' and (w.aw_SklepId is null or w.aw_SklepId= @sklep))  
LEFT JOIN [dbo].[fl_Wartosc] on(flw_IdGrupyFlag= 19 and flw_IdObiektu = t.tw_Id)
LEFT JOIN [dbo].[fl__Flagi] on(flw_IdFlagi= flg_Id)
LEFT JOIN [dbo].sl_KrajPochodzenia on (tw_IdKrajuPochodzenia=krp_Id)
OUTER APPLY dbo.funkcjaemo_Jednostka (tw_Id)
OUTER APPLY dbo.[funkcjaemo_JednostkaCJ] (tw_Id)
{42}
{11}
{44}
{12}
{40}

LEFT JOIN {1}.[dbo].[produkty] on ([pro_ProduktId] = tw_Id and pro_Sklep = @sklep)
Where (@tylkoZaktualizowane = '1' {60}) 
or ({64} 
    tw_Zablokowany = 0 and 
    {61} = 1 
    {60} and 
    (tw_Rodzaj <> 8 or @bezZestawu = '0') 
    and  (@zeZdjeciami= 0 or (case when @sendAtrybut = '1' and {48} like @likeAtrybutu then 1 else 0 end)=1 or (Select Count(1) from tw_ZdjecieTw Where zd_IdTowar = tw_Id) > 0)) 
    and LEN({48})>0 
) P
Left JOIN {1}.dbo.produkty_sklep on (psk_Kod=P.Symbol and psk_Sklep = @sklep and psk_Dystrybutor={86})
Order by [Symbol]";
        }
    }
}
