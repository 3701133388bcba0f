/*
 * Holds plain data classes for product parameters, order status messages, supplier orders and
 * products, plus a Query class of SQL text constants. The classes have no behaviour; they only
 * carry values. Some queries take named parameters such as @sklep. Others use positional {0} and
 * {1} placeholders that must be filled by string formatting before the text is run.
 */
using System;

namespace lormeVan.Get.Ustawienia
{
    public class AddProductParametr
    {
        public int Id { get; set; }
        public string Nazwa { get; set; }
        public bool Pole { get; set; }
    }

    /// <summary>
    /// Every property is nullable, so an unset id, flag or order position stays distinct from zero
    /// or false.
    /// </summary>
    public class ProductParametr
    {
        public int? Id { get; set; }
        public int? ProgramId { get; set; }
        public string Nazwa { get; set; }
        public bool? Eksport { get; set; }
        public bool? PoleWlasne { get; set; }
        public int? Kolejnosc { get; set; }
        public bool? PoleTekstowe { get; set; }
        public string Tabela { get; set; }
    }

    public class ConfigureStatus
    {
        public int Id { get; set; }
        public int? IdSklepu { get; set; }
        public string Nazwa { get; set; }
        public string Komunikat { get; set; }
        public string HTML { get; set; }
        public bool? SMS { get; set; }
        public string MsgSMS { get; set; }
        public string Subject { get; set; }
        public bool? Termin { get; set; }
        public int? Dni { get; set; }
        public bool? Przesylka { get; set; }
        public string Email { get; set; }
    }

    public class SupplierItemOrder
    {
        public int Document { get; set; }
        public int Item { get; set; }
        public string SKU { get; set; }
        public string Name { get; set; }
        public int Qty { get; set; }
    }

    public class SupplierOrder
    {
        public int Id { get; set; }
        public bool Print { get; set; }
        public string Supplier { get; set; }
        public decimal Gross { get; set; }
        public decimal Net { get; set; }
        public string Currency { get; set; }
        public string TaxID { get; set; }
        public string Number { get; set; }
        public DateTime Date { get; set; }
    }

    public class AllegroProduct
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public decimal? VAT { get; set; }
        public string JM { get; set; }
        public decimal Ilosc { get; set; }
        public int? Kategoria { get; set; }
        public string EAN { get; set; }
        public string PartNumber { get; set; }
        public int? DystrybutorId { get; set; }
    }

    public class Record
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string SKU { get; set; }
        /// <summary>
        /// Typed as object, so it can carry a value of any type alongside the id, name and SKU.
        /// </summary>
        public object Helper { get; set; }
    }

    public class Query
    {
        /// <summary>
        /// The left join keeps delivery-time rows that have no matching type, leaving czasr_Typ
        /// null. Otherwise the type name replaces the numeric type id under the same column name.
        /// </summary>
        public const string czas_realizacji = @"Select [czasr_Id] 
          ,[czasr_Sklep]
          ,[czasr_Dostepnosc]
          ,[czasr_Jest]
          ,[czasr_Niema]
          ,[czasr_WartoscJest]
          ,[czasr_WartoscNieMa]
	      , [czast_Nazwa] as [czasr_Typ]
		  , [czasr_Kolejnosc]
      from ralrotro.[dbo].[czas_realizacji] 
    Left JOIN [ralrotro].[dbo].[czas_typ] on ([czast_Id]=[czasr_Typ]) Where [czasr_Sklep]=@sklep";

        /// <summary>
        /// {0} is the store filter and {1} the database name placed before .dbo. Most column
        /// aliases line up with ConfigureStatus property names, though msgSMS differs from MsgSMS
        /// in case.
        /// </summary>
        public const string komunikaty = @"Select st_Id [Id]
                    ,st_SklepId [IdSklepu]
                    ,st_Nazwa [Nazwa]
                    ,st_Komunikat [Komunikat]
        ,st_HTML as [HTML]
        ,st_SMS [SMS]
        ,st_msgSMS [msgSMS]
        ,st_Subject [Subject]
        ,st_Termin [Termin]
        ,st_TerminDni [Dni]
        ,st_Paczki [Przesylka]
        ,st_Email [Email]
        from {1}.dbo.statusy Where st_Sklep={0} order by st_Nazwa";

        /// <summary>
        /// {0} sits inside the join condition, so keys without a row for that store are still
        /// returned. For such keys the order falls back to the row number by us_Id, and the text
        /// falls back to us_Tekst. Because SQL Server sorts nulls first, those keys come before
        /// ordered ones.
        /// </summary>
        public const string uwagi = @"Select us_Id [Id], us_Nazwa [Nazwa klucza],
        case when u_Kolejnosc is null then Row_Number() OVER (ORDER BY us_Id) else u_Kolejnosc end [Kolejność] ,
		u_Widok [Widok], case when u_Tekst is null then us_Tekst else u_Tekst end [Tekst], u_BezPola [Tylko wartość],
		[u_PoleWlasne] [Pole Własne] 
     From sl_uwagi
      Left Join uwagi on(u_Klucz=us_Id and u_Sklep={0})
      Order by u_Kolejnosc";

        public const string spedytorzy = @"Select * from spedytorzy Where sped_Sklep={0}";

        /// <summary>
        /// Has no placeholder and returns every store.
        /// </summary>
        public const string ustawienia = @"Select s_Id [Id], s_Nazwa [Nazwa], s_Default [Domyślny], s_Webserwis [Webserwis] from sklepy";

        /// <summary>
        /// A language with no row for store {0} comes back with Widok false and an empty Pole.
        /// </summary>
        public const string jezyki = @"Select lang_Id as Id, lang_Nazwa as Wersja, 
Cast ( ISNULL(langs_Widok,'0') as bit) as Widok, 
IsNULL(langs_Pole, '') as Pole 
from dbo.language Left JOIN dbo.language_sklep on (langs_Lang=lang_Id and langs_Sklep={0})";

        public const string getFlaga = @"set @flaga = ISNULL((select TOP 1 flagw_Flaga
from ralrotro.dbo.flaga_wejscie 
INNER JOIN ralrotro.[dbo].[statusy] on ([st_Id]=flagw_Status)
Where flagw_Aktywna=1 and flagw_Sklep=@sklep and 
( 
   ([st_SklepId]=@status and LEN(ISNULL(flagw_Dostawa,''))=0 and LEN(ISNULL(flagw_Platnosc,''))=0) 
or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Platnosc=@platnosc and LEN(ISNULL(flagw_Dostawa,''))=0)
 or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Dostawa=@dostawa and LEN(ISNULL(flagw_Platnosc,''))=0)
or (([st_SklepId]=@status or ISNULL([st_SklepId], 0) =0) and flagw_Dostawa=@dostawa and flagw_Platnosc=@platnosc)
)
), 0);";
    }
}
