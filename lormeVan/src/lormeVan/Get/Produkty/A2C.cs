/*
 * Reads the product rows used for marketplace listings straight from SQL Server and defines the
 * row models that carry product data between parts of the program. A2C implements IProdukty, but
 * only its Allegro method does real work. That method runs one large raw SQL query through the
 * Entity Framework context built from ConnStr and maps each row by column name onto
 * AllegroViewModel. On any exception it returns an empty list and reports the message through
 * ErrMsg and the optional event log. ProductViewModel fills its text fields with empty defaults,
 * can copy itself property by property through reflection, and turns itself into a hash string,
 * either in full or from its price and stock values only.
 */
using bralaVik.model;
using bralaVik.web;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace lormeVan.Get.Produkty
{
    /*
     * Lista produktów do zaimportowania z ERP
     */
    class A2C : IProdukty
    {
        /// <summary>
        /// Allegro sets this to the exception message when it fails. Nothing here clears it on
        /// success, so a caller has to reset it before a call if it wants to tell that call's
        /// failure apart from an earlier one.
        /// </summary>
        public string ErrMsg { get; set; }
        /// <summary>
        /// Passed to the modelRegistry constructor on every Allegro call, so it must be set before
        /// that method runs.
        /// </summary>
        public string ConnStr { get; set; }

        public Properties Wlasciwosci { get; set; }

        /// <summary>
        /// Optional. When it is null, errors in Allegro are still recorded in ErrMsg but nothing is
        /// written to the event log.
        /// </summary>
        public bralaVik.Helpers.EventLogHelper evLog { get; set; }

        /// <summary>
        /// Builds the listing query for one shop (dane.IdUstawienia), optionally narrowed to one
        /// mapped category, and returns one AllegroViewModel per result row. On failure it returns
        /// an empty list, so an empty result alone does not tell the caller whether anything went
        /// wrong; ErrMsg does.
        /// </summary>
        public List<AllegroViewModel> Allegro(DaneAllegro dane)
        {
            string query = string.Empty;
            var result = new List<AllegroViewModel>();

            try
            {
                // ToList runs inside this using block, so every row is read before the context is
                // disposed. A lazy query returned past this block would run against a disposed
                // context.
                using (var context = new bralaVik.model.modelRegistry(this.ConnStr))
                {
                    // Notes on derived columns. ap_Id falls back from the auction's product to the
                    // mapping's id, then to 0. ap_Szablon and ap_Cennik treat 0 as unset and take
                    // the category map's value instead. ap_Ilosc takes an explicit quantity when
                    // it is positive; otherwise it takes a percentage of availability, or 0 when
                    // no percentage is set. Example: no ap_Ilosc, ap_IloscProcent 25 and
                    // pc_Dostepnosc 10 give ROUND(10 * 0.25, 0) = ROUND(2.5) = 3. A product with
                    // several matching price rows or several open auctions yields one row for each
                    // match.
                    query = @"SELECT 
                    ISNULL(au_Produkt, ISNULL(ap_Id, 0)) as ap_Id, 
                    CAST(p_Id as int) AS ap_Subiekt,    
                    0 AS ap_Wirtualny,    
                    pc_KodDostawcy AS Symbol,  
                    pc_KodDostawcy AS KodDostawcyOrig, 
                    ISNULL(p_Ean, '') as EAN,  
                    p_Nazwa  AS Nazwa,  
                    cast(case when ISNULL(au_Zakonczona, '0')='0' then au_Aukcja else 0 end as bigint) as [au_Aukcja], 
                    cast(0 as decimal(15,2)) ap_CenaBrutto, 

                     CAST(ISNULL(ap_WystawKupTeraz, 0) as decimal(15,2)) as ap_KupTeraz, 
                    '' AS [Krotkiopis],  
                    '' AS [Opis], 
                    CAST(p_Waga as decimal(15,3)) AS [Waga], 
                    CAST(p_VAT as decimal(15,2)) AS [VAT],     
                    a.kat_Id AS [Grupa],
                     a.kat_Nazwa AS [Nazwa grupy], 
                    ISNULL(p_PKWiU, '') AS [PKWIU], 
                    CASE WHEN pro_NazwaSklep is not null and LEN(pro_NazwaSklep) > 0 then pro_NazwaSklep else pro_Nazwa end AS [Producent], 
                    cast(ISNULL(case when ap_Szablon=0 then NULL else ap_Szablon end, akm_Szablon) as bigint) as [ap_Szablon], 
                    cast(ISNULL(case when ap_Cennik=0 then NULL else ap_Cennik end, akm_Cennik) as bigint) as [ap_Cennik], 
                    ISNULL(ap_Category, akm_Kategoria) as [Kategoria], 
                    '' as [KategoriaAllegroSciezka], 
                    '' as [KategoriaA2CSciezka], 
                    ISNULL(ap_CzasTrwania, '0') as ap_CzasTrwania, 
                     CASE WHEN ap_Wystaw is not null then ap_Wystaw else CAST(0 as bit) end as ap_Wystaw, 
                    CASE WHEN ap_SklepAllegro is not null then ap_SklepAllegro else CAST(0 as bit) end as ap_SklepAllegro, 
                    CASE WHEN ap_WystawKupTeraz is not null then ap_WystawKupTeraz else CAST(0 as bit) end as ap_WystawKupTeraz, 

                    CASE WHEN ISNULL(ap_Ilosc, 0) > 0 THEN ap_Ilosc     
                     WHEN ISNULL(ap_IloscProcent, 0) = 0 THEN 0      
                     ELSE CAST(ROUND(pc_Dostepnosc * (ap_IloscProcent * 0.01), 0) AS int)    
                     END AS ap_Ilosc,    
                    ISNULL(ap_IloscProcent, 0) as [ap_IloscProcent], 
                    CAST(ROUND(pc_Dostepnosc, 2) as decimal(15,2)) AS StanProgram, 
                    ISNULL(au_Sprzedaz, 0) as Sprzedano, 
                    ISNULL(jed_Nazwa, 'szt.') AS [JM],  
                    GETDATE() AS [DataWystawienia],   
                    p_PN as [PartNo],    
                    dyst_Id as [DystrybutorId],    
                    case when pc_DostepnoscTekst is not null and LEN(pc_DostepnoscTekst) > 0 then pc_DostepnoscTekst 
                    when dyst_Dostepnosc is not null and LEN (dyst_Dostepnosc) > 0 then dyst_Dostepnosc else '' end as [OpisDostepnosciDystrybutor], 
                     ISNULL(ap_KategoriaSklep, 0) [KategoriaSklepuAllegro], 
                    au_AktData, 
                    ISNULL(au_AktIlosc, 0) as au_AktIlosc, 
                     CAST(0 as bit) as au_Szkic, 
                    au_CheckDate, 
                     au_State, 
                    au_AktCena, 
                    ISNULL(ap_Opis, '') AS [OpisAllegro], 
                    '' AS [Skrocony], 
                    '' AS [Uwagi], 
                    ap_WarunkiReklamacji, 
                    ap_WarunkiZwrotow, ap_MyPriceisBest, 
                     cast(ISNULL(ap_IsAllegroPrices,0) as bit) as ap_IsAllegroPrices, 
                    ap_Gwarancja, 
                    ISNULL(ap_WysylkaWCiagu, 0) as ap_WysylkaWCiagu, 
                    ISNULL(ap_WysylkaWCiagu2, 0) as ap_WysylkaWCiagu2, 
                       CAST(ISNULL(ap_OnlyVirtualStock, 0) as bit) as ap_OnlyVirtualStock, 
                       '' as [Wyroznik],  
                        '' as [TomiLokalizacja], 
                    CAST(ISNULL(ap_Resume, 0) as bit) as ap_Resume,
                    CAST(ISNULL(ap_VirtualStock, 0) as bit) as ap_VirtualStock,
                    ISNULL(ap_LvlKupTeraz, akm_KupTeraz) as ap_LvlKupTeraz, 
                       ISNULL(ap_LvlPoziomCenowy, akm_PoziomCenowy) as ap_LvlPoziomCenowy, 
                       ISNULL(ap_CenaMin, 0) as ap_CenaMin, 
                       ISNULL(ap_CenaMax, 0) as ap_CenaMax, 
                    CAST(ISNULL(ap_Compare, 0) as bit) as ap_Compare, 
                    ISNULL(au_IloscSprzedanych, 0) as au_IloscSprzedanych, 
                    ISNULL(au_WysylkaWCiagu, 0) as au_WysylkaWCiagu, 
                    CAST(IsNULL(pc_Cena, 0) as decimal(15,2)) as PurchasePrice, 
                    IsNULL(ap_CommissionFee, 0) as ap_CommissionFee, 
                    IsNULL(ap_MinMargin, 0) as ap_MinMargin, 
                     IsNULL(ap_BestOffer, 0) as ap_BestOffer, 
                    IsNULL(ap_MaxOffer, 0) as ap_MaxOffer, 
                    Cast(0 as decimal(15,2)) as CommissionPercent, 
                    IsNULL(ap_BestOfferDelivery, 0) as ap_BestOfferDelivery, 
                    ISNULL(ap_BestOfferID, 0) as ap_BestOfferID, 
                    CASE WHEN pro_NazwaSklep is not null and LEN(pro_NazwaSklep) > 0 then pro_NazwaSklep else pro_Nazwa end AS Supplier, 
                    ISNULL(ap_WysylkaWCiagu2, 0) as ap_WysylkaWCiagu2, 
                    ISNULL(ap_Time, 0) as ap_Time,  
                    Cast(0 as decimal(15,2)) as StanWirtualny, 
                    Cast(ISNULL(ap_CompareDelivery, 0) as decimal(18,2)) as ap_CompareDelivery, 
                    ap_ComparedPromotedItems  
                     FROM produkty  
                    INNER JOIN produkty_kategoria ON (pk_Produkt = p_Id    AND ISNULL(pk_Default, '1') = '1') 
                    INNER JOIN produkty_Ceny ON (p_Id = pc_Produkt    AND (pc_Widok = '1'    OR @widokZero = '1'))  
                    INNER JOIN sl_Dystrybutor ON (dyst_Id = pc_Dystrybutor)  
                    INNER JOIN kategorie a ON (pk_Kategoria = a.kat_Id and a.kat_Eksport = 1 and a.kat_Sklep = @sklep)  

                    INNER JOIN producent ON (pro_Id = p_Producent and pro_Eksport = 1) 
                    LEFT JOIN sl_jednostki on (jed_id = p_Jednostka) 
                    LEFT JOIN produkty_sklep ON (psk_Sklep = @sklep    AND p_Id = psk_Produkt    AND psk_Kod = pc_KodDostawcy    AND ISNULL(psk_IdSklepu, 0) > 0)  
                    LEFT JOIN dbo.allegro_produkty ON (ap_Subiekt = p_Id  AND ap_Sklep = @sklep)  
                    LEFT JOIN dbo.allegro_categories_map mapa ON ( (mapa.akm_Kategoria = a.kat_Id and mapa.akm_Sklep = @sklep) and (ap_Category is null or ap_Category = [akm_Kategoria]) ) 
                    LEFT JOIN dbo.allegro_cenniki alc ON (alc.cen_Id = akm_Cennik)  
                    LEFT JOIN dbo.allegro_szablony als ON (als.sz_Id = akm_Szablon)  
                    LEFT JOIN dbo.allegro_cenniki alc1 ON (alc1.cen_Id = ap_Cennik)  
                    LEFT JOIN dbo.allegro_szablony als1 ON (als1.sz_Id = ap_Szablon) 
                    LEFT JOIN dbo.allegro_aukcje ON (p_Id = au_Subiekt AND ISNULL([au_Zakonczona], 0) =0  AND au_Sklep = @sklep) 
                    Left JOIN dbo.allegro_categories kat ON (akm_Kategoria=kat.Id and ap_Category is null) 
                    Left JOIN dbo.allegro_categories katPro ON (ap_Category=katPro.Id)

                    WHERE p_Sklep = @sklep  
                    AND pc_Dostepnosc >= 0 
                    AND (ISNULL(akm_Kategoria,'0') <> '0' or @p3=1) 

                    AND (@kategoria=0 or ISNULL(akm_Kategoria, 0) = @kategoria) AND (au_Aukcja > 0 OR 
                    (ISNULL(au_Aukcja, 0) = 0 AND ISNULL(pc_Cena, 0) > 0))
                    ";

                    // Database.SqlQuery binds plain argument values as @p0, @p1 and so on, in the
                    // order they are passed. The readable placeholders are therefore rewritten to
                    // those positions, and this mapping must stay in step with the argument order
                    // in the next call.
                    query = query.Replace("@sklep", "@p0").Replace("@kategoria", "@p1").Replace("@widokZero", "@p2").Replace("@BezMapyKategori", "@p3");

                    // The arguments are bound as @p0 = shop setting id, @p1 = category filter (0
                    // means every category), @p2 = 1 and @p3 = AddNewProduct. Because @p2 is
                    // always 1, the price-visibility test passes for every price row. When
                    // AddNewProduct is true, products whose category has no marketplace map also
                    // pass the WHERE clause. Result columns are matched to AllegroViewModel
                    // properties by name, so renaming a column alias changes which property gets
                    // the value.
                    result = context.Database.SqlQuery<AllegroViewModel>(query, dane.IdUstawienia, dane.KategoriaDoZaczytania, 1, dane.AddNewProduct).ToList();
                }
            }
            catch (Exception err)
            {
                // Replaces anything already assigned, so the caller always gets a fresh empty list
                // on error.
                result = new List<AllegroViewModel>();
                ErrMsg = err.Message;
                // The event log is written only when one was supplied; the message in ErrMsg is
                // set either way.
                if (evLog != null)
                {
                    evLog.WriteEntry(err.Message, bralaVik.Helpers.New.EventType.Błąd);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string for every value of typ; the argument is never read.
        /// </summary>
        public string getZnacznik(string typ)
        {

            return string.Empty;
        }

        /// <summary>
        /// The Query argument is not used, and a new empty list is returned on every call.
        /// </summary>
        public List<ProductViewModel> Produkty(string Query)
        {

            var lst = new List<ProductViewModel> { };
            return lst;
        }
        /// <summary>
        /// Returns a new empty list without reading dane.
        /// </summary>
        public List<SetViewModel> Zestawy(DaneAllegro dane)
        {
            List<SetViewModel> lst = new List<SetViewModel>();

            return lst;
        }

        /// <summary>
        /// Returns a new empty list; neither id list is read.
        /// </summary>
        public List<CustomFieldValue> GetProductCustomFields(List<string> fieldSKUs, List<string> fieldShopIds)
        {
            List<CustomFieldValue> lst = new List<CustomFieldValue>();

            return lst;
        }
    }

    /// <summary>
    /// One named value attached to a product, identified by ProductId.
    /// </summary>
    public class CustomFieldValue
    {
        public int ProductId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// One component row of a set: the component product with its SKU and EAN, plus two decimal
    /// quantities, Qty and QtyParent.
    /// </summary>
    public class SetViewModel
    {
        public int Product { get; set; }
        public decimal Qty { get; set; }
        public decimal QtyParent { get; set; }
        public string SKU { get; set; }
        public string EAN { get; set; }
    }

    /// <summary>
    /// Flat row describing one product. Several properties (SKU, EAN, ProductId, Name, Unit,
    /// VatClass, VatValue, Weight) have no storage of their own and read and write another
    /// property. Setting either name changes both, and both names appear in the JSON that the hash
    /// methods serialize.
    /// </summary>
    public class ProductViewModel
    {
        public bool WithoutEnd { get; set; }
        /// <summary>
        /// Starts as true, unlike the other bool flags, which default to false.
        /// </summary>
        public bool VirtualField { get; set; } = true;
        public bool Disabled { get; set; }
        public bool Eksport { get; set; }
        public int LP { get; set; }
        public int Id { get; set; }
        public int IdP { get; set; }
        public string Typ { get; set; }
        public string ERPType { get; set; }
        public string Symbol { get; set; }
        public string OtherSKU { get; set; }

        /// <summary>
        /// Starts empty rather than null, so a row built without it still serializes a string.
        /// </summary>
        public string EmoDostawca { get; set; } = string.Empty;
        public string Parent { get; set; }
        public string Nazwa { get; set; }
        public string Atrybut { get; set; }
        public string Atrybut2 { get; set; }
        public string Atrybut3 { get; set; }
        public string Atrybut4 { get; set; }
        public string Atrybut5 { get; set; }
        public string Atrybut6 { get; set; }
        public string Atrybut7 { get; set; }
        public string Atrybut8 { get; set; }
        public string Atrybut9 { get; set; }
        public string Atrybut10 { get; set; }
        public string Atrybut11 { get; set; }
        public string Atrybut12 { get; set; }
        public string Wartosc { get; set; }
        public string Wartosc2 { get; set; }
        public string Wartosc3 { get; set; }
        public string Wartosc4 { get; set; }
        public string Wartosc5 { get; set; }
        public string Wartosc6 { get; set; }
        public string Wartosc7 { get; set; }
        public string Wartosc8 { get; set; }
        public string Wartosc9 { get; set; }
        public string Wartosc10 { get; set; }
        public string Wartosc11 { get; set; }
        public string Wartosc12 { get; set; }
        public decimal? StanPole { get; set; }
        public decimal? Stan { get; set; }
        public decimal? StanZamiennik { get; set; }
        public decimal? StanSkladniki { get; set; }
        public decimal? StanKomplet { get; set; }
        public decimal? StanDefault { get; set; }
        public decimal? StanWirtualny { get; set; }
        public decimal? StanMinimalny { get; set; }
        public decimal? Rezerwacja { get; set; }
        public decimal? CenaZakupu { get; set; }
        public decimal? Netto { get; set; }
        public decimal? Brutto { get; set; }
        public decimal? Netto2 { get; set; }
        public decimal? Brutto2 { get; set; }
        public decimal? Netto3 { get; set; }
        public decimal? Brutto3 { get; set; }
        public decimal? Netto4 { get; set; }
        public decimal? Brutto4 { get; set; }
        public decimal? Netto5 { get; set; }
        public decimal? Brutto5 { get; set; }
        public decimal? Netto6 { get; set; }
        public decimal? Brutto6 { get; set; }
        public decimal? Netto7 { get; set; }
        public decimal? Brutto7 { get; set; }
        public decimal? Netto8 { get; set; }
        public decimal? Brutto8 { get; set; }
        public decimal? Netto9 { get; set; }
        public decimal? Brutto9 { get; set; }
        public decimal? CenaPromo { get; set; }
        public decimal? CenaPromoB { get; set; }
        public decimal? CenaPromoHurt { get; set; }
        public decimal? CenaPromoHurtB { get; set; }
        public decimal? CenaSRP { get; set; }
        public decimal? CenaSRPB { get; set; }
        public decimal? Waga { get; set; }
        public string WagaGabarytowa { get; set; }
        public string Waluta { get; set; }
        public string Waluta2 { get; set; }
        public string Waluta3 { get; set; }
        public string Waluta4 { get; set; }
        public string Waluta5 { get; set; }
        public string Waluta6 { get; set; }
        public string Waluta7 { get; set; }
        public string Waluta8 { get; set; }
        public string Waluta9 { get; set; }
        public decimal? StawkaVAT { get; set; }
        public decimal? StawkaVATZakupu { get; set; }
        public string SymbolVAT { get; set; }

        public string SymbolVATZakupu { get; set; }
        public string PKWIU { get; set; }
        public string Producent { get; set; }
        /// <summary>
        /// ProducentCode and ProducerName start as empty strings, unlike the nullable Producent id
        /// next to them.
        /// </summary>
        public string ProducentCode { get; set; } = string.Empty;

        public string ProducerName { get; set; } = string.Empty;
        public int? ProducentId { get; set; }
        public bool Nowosc { get; set; }
        public bool Promocja { get; set; }
        public bool PromocjaHurt { get; set; }
        public DateTime? DataPromocji { get; set; }
        public DateTime? DataPromocjiStart { get; set; }
        public DateTime? DataPromocjiHurt { get; set; }
        public int? HourNoQty { get; set; }
        public int? HourQty { get; set; }
        public bool Start { get; set; }
        public bool BestSeller { get; set; }
        public bool Zapowiedz { get; set; }
        public bool DostawaGratis { get; set; }
        public bool Wyprzedaz { get; set; }
        public string WyborSpedytora { get; set; }
        public string Gabaryt { get; set; }
        public bool Negocjacja { get; set; }
        public string Skrot { get; set; }
        public string Opis { get; set; }
        public string JM { get; set; }
        public string Url { get; set; }
        public DateTime Dostawa { get; set; }
        public bool WSklepie { get; set; }
        public string Dostawca { get; set; }
        public string NumerDostawcy { get; set; }
        public string Uwagi { get; set; }
        public string KodKreskowy { get; set; }
        public string InneZdjecie { get; set; }
        public string OpisDostepnosci { get; set; }
        public string CzasDostepny { get; set; }
        public string CzasNiedostepny { get; set; }
        public bool IdCzasIsSettings { get; set; }
        public int? IdCzasJest { get; set; }
        public int? IdCzasNieMa { get; set; }
        public string CzasWartoscDostepny { get; set; }
        public string CzasWartoscNiedostepny { get; set; }
        public int? Grupa { get; set; }
        public string NazwaGrupy { get; set; }
        public string Flaga { get; set; }
        public string FlagaWartosc { get; set; }
        public decimal? Wysokosc { get; set; }
        public decimal? Szerokosc { get; set; }
        public decimal? Glebokosc { get; set; }
        public bool Ukryty { get; set; } ///określa czy widoczny w naszym sklepie
        public long? pskId { get; set; }
        public long? SklepId { get; set; }
        public long? AtrybutId { get; set; }
        public int Wirtualny { get; set; }
        public DateTime? Aktualizacja { get; set; }
        public decimal? CenaAktualizacji { get; set; }
        public decimal? IloscAktualizacji { get; set; }
        public int SposobLiczeniaKompletow { get; set; }
        public bool Roznica { get; set; }
        public bool? NegocjacjaCeny { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeywords { get; set; }
        public string Tag { get; set; }
        public string MetaTitle { get; set; }

        public decimal? MinimalnaIlosc { get; set; }
        public string Cechy { get; set; }
        public bool? CenaJednostkowa { get; set; }
        public string MiaraCenyJednostkowej { get; set; }
        public decimal? PrzelicznikCenyJednostkowej { get; set; }
        public decimal? Przelicznik { get; set; }
        public string CountryOfOrigin { get; set; }
        public string CodeCN { get; set; }
        public string Lokalizacja { get; set; }
        public string PoleDodatkowe1 { get; set; }
        public string PoleDodatkowe2 { get; set; }
        public string PoleDodatkowe3 { get; set; }
        public string PoleDodatkowe4 { get; set; }
        public string Pochodzenie { get; set; }
        public string KodCN { get; set; }
        public string SK { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;

        /// <summary>Whether the product list adds (I), updates (U) or leaves (V) the product in the shop.</summary>
        public enum OperationType { I, U, V }
        public OperationType Operation { get; set; }
        // Read by the product list of the program (s_produkty): identity, variants and per-warehouse copies.
        public int Produkt_Id { get; set; }
        /// <summary>
        /// This is a separate int property from Produkt_Id and from the long ProductId alias below;
        /// setting one does not change the others.
        /// </summary>
        public int ProduktId { get; set; }
        public int ParentId { get; set; }
        public string Kod { get; set; }
        public string SymbolPelny { get; set; }
        public string SymbolRodzica { get; set; }
        public bool IsProductParent { get; set; }
        public bool IsVariant { get; set; }
        public bool UseDefaultNotifyQty { get; set; }
        public decimal? StanShared { get; set; }
        public decimal? qtyReal { get; set; }
        public bool MultiWarehouse { get; set; }
        public int WarehouseId { get; set; }
        public decimal? MultiWarehouseCapacityLeft { get; set; }
        public int MagazynKurier { get; set; }
        public string ProductUnitId { get; set; }
        public bool AktualizujStan { get; set; }
        public bool AktualizujCena { get; set; }
        public DateTime? AktualizacjaCeny { get; set; }
        public DateTime? AktualizacjaIlosci { get; set; }
        public string CenaPrzeliczniki { get; set; }
        public int? PriceLevel { get; set; }
        public decimal? CenaDetalicznaBrutto { get; set; }
        public decimal? CenaHurtowaBrutto { get; set; }
        public decimal? CenaPromocyjnaBrutto { get; set; }
        // Marketplace copy of the product (SifrA is its key there).
        public string SifrA { get; set; }
        public int? Produkt_IDUstawienia { get; set; }
        public int? Produkt_IDMarketPlace { get; set; }
        public bool WRobocie { get; set; }
        public DateTime? DataWygenerowania { get; set; }

        // Pola czytane przez formatkę produktów (003 s_produkty).
        public string SKU { get => Symbol; set => Symbol = value; }
        /// <summary>
        /// Alias of KodKreskowy. A value set through EAN is the barcode the rest of the model sees,
        /// and the value appears twice in the JSON that CalculateHash hashes.
        /// </summary>
        public string EAN { get => KodKreskowy; set => KodKreskowy = value; }
        /// <summary>The product's id in the shop (SklepId), matched against the shop cache.</summary>
        public long ProductId { get => SklepId ?? 0; set => SklepId = value; }
        public string Magazyn { get; set; }
        /// <summary>
        /// Defaults to true, so a row counts as a product unless it is set otherwise.
        /// </summary>
        public bool CzyProdukt { get; set; } = true;
        public bool JednoznacznySymbol { get; set; }
        public bool IsUsluga { get; set; }
        public bool UsunietyTowar { get; set; }
        public bool IsObligoTowar { get; set; }
        public bool IsKit { get; set; }
        public bool IsUslugaKolejowa { get; set; }
        public bool NadrzednaAktualizacja { get; set; }
        public string IDwAPI { get; set; }
        public int Produkt_IDAtrybut { get; set; }
        public int Produkt_StanPublikacji { get; set; }
        public decimal QtyMultiplication { get; set; }
        public decimal StanMagazynowy { get; set; }
        public int? ValueCzasDostepny { get; set; }
        public int? ValueCzasNiedostepny { get; set; }
        public bool pomijajParametry { get; set; }
        public bool IsSelected { get; set; }
        public int ProductStoreId { get; set; }
        /// <summary>
        /// Name, Unit, VatClass, VatValue and Weight are aliases of Nazwa, JM, SymbolVAT, StawkaVAT
        /// and Waga, so the constructor defaults of those fields apply to the aliases as well.
        /// </summary>
        public string Name { get => Nazwa; set => Nazwa = value; }
        public string Unit { get => JM; set => JM = value; }
        public string VatClass { get => SymbolVAT; set => SymbolVAT = value; }
        public decimal? VatValue { get => StawkaVAT; set => StawkaVAT = value; }
        public decimal? Weight { get => Waga; set => Waga = value; }
        public int? VatId { get; set; }

        /// <summary>
        /// Copy of another row with every property taken over.
        /// </summary>
        public ProductViewModel(ProductViewModel source) : this()
        {
            // Runs the parameterless constructor first, so its defaults are set and then
            // overwritten. Every public readable and writable non-indexed property is copied,
            // aliases included, so a backing field can be written twice. Values are copied as they
            // are: reference-typed properties end up pointing at the same objects as the source.
            foreach (var p in typeof(ProductViewModel).GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                p.SetValue(this, p.GetValue(source));
            }
        }

        /// <summary>
        /// Sets both conversion factors to 1 and turns unit pricing off. Only the listed text
        /// fields become empty strings. Atrybut6 to Atrybut12, Wartosc6 to Wartosc12, Waluta2 to
        /// Waluta9 and other unlisted strings stay null, and they serialize as null in the hash
        /// input.
        /// </summary>
        public ProductViewModel()
        {
            Przelicznik = 1;
            PrzelicznikCenyJednostkowej = 1;
            CenaJednostkowa = false;

            KodCN = string.Empty;
            Pochodzenie = string.Empty;
            PoleDodatkowe4 = string.Empty;
            PoleDodatkowe3 = string.Empty;
            PoleDodatkowe2 = string.Empty;
            PoleDodatkowe1 = string.Empty;
            Lokalizacja = string.Empty;
            MiaraCenyJednostkowej = string.Empty;
            Parent = string.Empty;
            Atrybut5 = string.Empty;
            Atrybut4 = string.Empty;
            Atrybut3 = string.Empty;
            Atrybut2 = string.Empty;
            Atrybut = string.Empty;
            Wartosc5 = string.Empty;
            Wartosc4 = string.Empty;
            Wartosc3 = string.Empty;
            Wartosc2 = string.Empty;
            Wartosc = string.Empty;
            Nazwa = string.Empty;
            Typ = string.Empty;
            Waluta = string.Empty;
            Symbol = string.Empty;
            SymbolVATZakupu = string.Empty;
            SymbolVAT = string.Empty;
            PKWIU = string.Empty;
            Producent = string.Empty;
            WyborSpedytora = string.Empty;
            Gabaryt = string.Empty;
            InneZdjecie = string.Empty;
            Opis = string.Empty;
            Skrot = string.Empty;
            JM = string.Empty;
            Url = string.Empty;
            Uwagi = string.Empty;
            OpisDostepnosci = string.Empty;
            KodKreskowy = string.Empty;
            NumerDostawcy = string.Empty;
            Dostawca = string.Empty;
            CzasWartoscNiedostepny = string.Empty;
            CzasWartoscDostepny = string.Empty;
            CountryOfOrigin = string.Empty;
            CodeCN = string.Empty;
            FlagaWartosc = string.Empty;
            Flaga = string.Empty;
            NazwaGrupy = string.Empty;
            MetaTitle = string.Empty;
            Cechy = string.Empty;
            Tag = string.Empty;
            MetaKeywords = string.Empty;
            MetaDescription = string.Empty;
        }

        /// <summary>
        /// Serializes every public property, aliases included, with Json.NET's default settings and
        /// hashes the resulting text with dok.HashString. Any change to any property, even a date
        /// or a flag, gives a different hash.
        /// </summary>
        public string CalculateHash()
        {
            return dok.HashString(JsonConvert.SerializeObject(this));
        }

        /// <summary>
        /// Hashes only the price and stock values, so other edits leave this hash unchanged. A null
        /// value becomes 0, so null and 0 give the same hash. Prices are rounded to 2 places and
        /// quantity to 4 with Math.Round's default to-even rule; for example, Brutto 12.345 becomes
        /// 12.34 and 12.3451 becomes 12.35. When isNewAlgoritm is true, the SRP gross price is also
        /// included.
        /// </summary>
        public string CalculateFastHash(bool isNewAlgoritm)
        {
            var fastProduct = new FastProductModelView();

            if (isNewAlgoritm)
            {
                fastProduct = new FastProductModelView
                {
                    Price = Brutto.HasValue ? Math.Round(Brutto.Value, 2) : 0,
                    PromoPrice = CenaPromoB.HasValue ? Math.Round(CenaPromoB.Value, 2) : 0,
                    Qty = Stan.HasValue ? Math.Round(Stan.Value, 4) : 0,
                    SRPPrice = CenaSRPB.HasValue ? Math.Round(CenaSRPB.Value, 2) : 0
                };
            }
            else
            {
                // SRPPrice is not assigned in this branch, so changes to CenaSRPB do not change
                // hashes made with isNewAlgoritm set to false.
                fastProduct = new FastProductModelView
                {
                    Price = Brutto.HasValue ? Math.Round(Brutto.Value, 2) : 0,
                    PromoPrice = CenaPromoB.HasValue ? Math.Round(CenaPromoB.Value, 2) : 0,
                    Qty = Stan.HasValue ? Math.Round(Stan.Value, 4) : 0
                };
            }

            // Hashes the JSON of the reduced model with the same dok.HashString used by
            // CalculateHash, so the result is comparable only with other hashes made by this
            // method with the same flag.
            return dok.HashString(JsonConvert.SerializeObject(fastProduct));
        }

    }
}
