/*
 * Data model for one product sent to the shop, built as a tree of plain objects. ProduktInput
 * groups properties, description, prices, stock, attributes, shop flags, category links, images
 * and extra units of measure, and most nested objects and lists are created in their initialisers.
 * Variants point to their main product through RodzicAtrybutu and the main product lists them in
 * PowiazaneAtrybutyProduktowe. These two links are independent properties, so whoever builds the
 * tree sets both. Codes and identifiers are mostly strings that default to empty, while amounts,
 * prices and dimensions are decimals that default to zero.
 */
using System.Collections.Generic;

namespace emoToolKit.Eksport.Interface.Produkt
{
    /// <summary>
    /// Produkt wysyłany do sklepu: właściwości, opis, ceny, stan, atrybuty, kategorie i zdjęcia.
    /// Warianty mają RodzicAtrybutu (produkt główny) i trafiają do PowiazaneAtrybutyProduktowe.
    /// </summary>
    public class ProduktInput
    {
        /// <summary>
        /// Declaration order gives the values 0 to 3, so Normalny is also default(TypProduktu);
        /// reordering members changes any value stored as a number.
        /// </summary>
        public enum TypProduktu
        {
            Normalny,
            Parent,
            Wariant_kombinacja,
            Zestaw_Kupony
        }

        public TypProduktu Typ { get; set; } = TypProduktu.Normalny;
        /// <summary>Identyfikator zmiany produktu w programie (zwracany w wyniku wysyłki).</summary>
        public string Guid { get; set; } = string.Empty;
        /// <summary>Symbol produktu w sklepie.</summary>
        public string SklepSymbol { get; set; } = string.Empty;
        public Properties Wlasciwosci { get; set; } = new Properties();
        public Description Opis { get; set; } = new Description();
        public Price Cena { get; set; } = new Price();
        public List<GroupPrice> Prices { get; set; } = new List<GroupPrice>();
        public Stock Stan { get; set; } = new Stock();
        public Atrybut Atrybut { get; set; } = new Atrybut();
        /// <summary>
        /// Holds shop flags of type ProduktNa, not variant attributes, which live in Atrybut.
        /// </summary>
        public ProduktNa AtrybutyProduktu { get; set; } = new ProduktNa();
        public List<ProKat.ProKat> ProduktyWKategorii { get; set; } = new List<ProKat.ProKat>();
        /// <summary>
        /// Images reuse HTTP.zdjecie, whose bytes and Image are JSON-ignored, so serialising a
        /// product carries only each image's base64 text.
        /// </summary>
        public List<Obrazki.HTTP.zdjecie> ProduktyZdjecia { get; set; } = new List<Obrazki.HTTP.zdjecie>();
        public List<UomOption> UomOptions { get; set; } = new List<UomOption>();
        /// <summary>
        /// Null for a normal or main product. Because a parent also lists its variants in
        /// PowiazaneAtrybutyProduktowe, a serialiser that follows both links meets a reference
        /// cycle.
        /// </summary>
        public ProduktInput RodzicAtrybutu { get; set; }
        public List<ProduktInput> PowiazaneAtrybutyProduktowe { get; set; } = new List<ProduktInput>();
    }

    /// <summary>Czego szukać przy pobieraniu produktów ze sklepu.</summary>
    public enum czegoSzukac
    {
        /// <summary>
        /// No explicit values, so Id is 0 and also the default.
        /// </summary>
        Id,
        Symbol,
        Nazwa,
        EAN
    }

    /// <summary>Właściwości produktu: identyfikatory, kody, producent, wymiary i waga.</summary>
    public class Properties
    {
        /// <summary>
        /// p_Id and Produkt are ints, but SklepId is text; KategoriaId also defaults to the text
        /// "0" rather than to empty.
        /// </summary>
        public int p_Id { get; set; }
        public int Produkt { get; set; }
        public string SklepId { get; set; } = string.Empty;
        public string p_KluczObcy { get; set; } = string.Empty;
        public string p_KluczObcyRodzic { get; set; } = string.Empty;
        public string symbolRodzica { get; set; } = string.Empty;
        public string p_PN { get; set; } = string.Empty;
        public string p_PNcecha { get; set; } = string.Empty;
        public string p_AtrybutId { get; set; } = string.Empty;
        public string p_kodkreskowy { get; set; } = string.Empty;
        public string p_PKWIU { get; set; } = string.Empty;
        public string p_NumerDostawcy { get; set; } = string.Empty;
        public string p_URL { get; set; } = string.Empty;
        public string KategoriaId { get; set; } = "0";
        public string pro_KluczObcy { get; set; } = string.Empty;
        public string KodProducenta { get; set; } = string.Empty;
        public string NazwaProducenta { get; set; } = string.Empty;
        public int Dystrybutor { get; set; }
        public string Flaga { get; set; } = string.Empty;
        public string FlagaWartosc { get; set; } = string.Empty;
        public string Gabaryt { get; set; } = string.Empty;
        public string CodeCN { get; set; } = string.Empty;
        public string CountryOfOrigin { get; set; } = string.Empty;
        public string DefaultImageName { get; set; } = string.Empty;
        /// <summary>
        /// Null means no promotion date is set, unlike the decimals below, which default to 0.
        /// </summary>
        public System.DateTime? p_DataPromocji { get; set; }
        public System.DateTime? p_DataPromocjiHurt { get; set; }
        /// <summary>
        /// Weight and dimensions default to 0; PrzeliczMaseNaKg is only a flag, and nothing in this
        /// class converts p_Waga.
        /// </summary>
        public decimal p_Waga { get; set; }
        public decimal p_Wysokosc { get; set; }
        public decimal p_Szerokosc { get; set; }
        public decimal p_Glebokosc { get; set; }
        public bool p_Wirtualny { get; set; }
        public bool czyProduktMaAtrybuty { get; set; }
        public bool UseDefaultNotifyQtyField { get; set; }
        public bool PrzeliczMaseNaKg { get; set; }
    }

    /// <summary>Opis produktu: nazwa, opisy, grupa, producent, jednostka i dane SEO.</summary>
    public class Description
    {
        public string Jezyk { get; set; } = "0";
        public string p_Nazwa { get; set; } = string.Empty;
        public string p_Opis { get; set; } = string.Empty;
        public string p_Skrot { get; set; } = string.Empty;
        public string p_Uwaga { get; set; } = string.Empty;
        public string p_Producent { get; set; } = string.Empty;
        public string p_Dystrybutor { get; set; } = string.Empty;
        public string p_Grupa { get; set; } = string.Empty;
        public string p_GrupaId { get; set; } = string.Empty;
        public string p_MapSetId { get; set; } = string.Empty;
        public string p_JM { get; set; } = string.Empty;
        public string MetaTitle { get; set; } = string.Empty;
        public string MetaDescription { get; set; } = string.Empty;
        public string MetaKeywords { get; set; } = string.Empty;
        public string MetaTag { get; set; } = string.Empty;
        public bool CenaJednostkowa { get; set; }
        public string MiaraCenyJednostkowej { get; set; } = string.Empty;
        public decimal PrzelicznikCenyJednostkowej { get; set; }
        /// <summary>
        /// Starts as an empty list; Field has no initialisers, so each Name and Value stays null
        /// until set.
        /// </summary>
        public List<Field> Fields { get; set; } = new List<Field>();
        /// <summary>Opis w sekcjach (dla sklepów z opisem sekcyjnym).</summary>
        public object sections { get; set; }
    }

    /// <summary>Pole własne produktu.</summary>
    public class Field
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Ceny produktu: brutto i netto w poziomach cen, stawki VAT i waluty.</summary>
    public class Price
    {
        /// <summary>
        /// Brutto and Netto are independent objects; nothing here derives one from the other, so
        /// each is filled separately.
        /// </summary>
        public PriceType Brutto { get; set; } = new PriceType();
        public PriceType Netto { get; set; } = new PriceType();
        public string p_VAT { get; set; } = string.Empty;
        public string p_VATZakupu { get; set; } = string.Empty;
        public string p_VATSymbol { get; set; } = string.Empty;
        public string p_VATSymbolZakupu { get; set; } = string.Empty;
        /// <summary>
        /// Currencies are nine fixed slots, p_Waluta to p_Waluta9, rather than a list.
        /// </summary>
        public string p_Waluta { get; set; } = string.Empty;
        public string p_Waluta2 { get; set; } = string.Empty;
        public string p_Waluta3 { get; set; } = string.Empty;
        public string p_Waluta4 { get; set; } = string.Empty;
        public string p_Waluta5 { get; set; } = string.Empty;
        public string p_Waluta6 { get; set; } = string.Empty;
        public string p_Waluta7 { get; set; } = string.Empty;
        public string p_Waluta8 { get; set; } = string.Empty;
        public string p_Waluta9 { get; set; } = string.Empty;
    }

    /// <summary>Poziomy cen produktu.</summary>
    public class PriceType
    {
        /// <summary>
        /// Named levels sit beside numbered slots Poziom3 to Poziom9. All of them are decimals that
        /// are 0 until set, so a 0 price cannot be told apart from an unset one.
        /// </summary>
        public decimal p_Cena { get; set; }
        public decimal p_Hurt { get; set; }
        public decimal p_CenaPromo { get; set; }
        public decimal p_CenaHurtPromo { get; set; }
        public decimal p_SRP { get; set; }
        public decimal Poziom3 { get; set; }
        public decimal Poziom4 { get; set; }
        public decimal Poziom5 { get; set; }
        public decimal Poziom6 { get; set; }
        public decimal Poziom7 { get; set; }
        public decimal Poziom8 { get; set; }
        public decimal Poziom9 { get; set; }
        /// <summary>
        /// Purchase prices live in the same object as sale levels, so they appear once under Brutto
        /// and once under Netto.
        /// </summary>
        public decimal p_CenaZakupu { get; set; }
        public decimal p_UsrednionaCenaZakupu { get; set; }
    }

    /// <summary>Cena produktu dla grupy klientów (lista cen grupowych produktu).</summary>
    public class GroupPrice
    {
    }

    /// <summary>Stan i dostępność produktu.</summary>
    public class Stock
    {
        /// <summary>
        /// Quantities are decimals, so fractional stock can be held. Ilosc, StanFizyczny,
        /// StanWirtualny and p_Rezerwacja are separate values, and none of them is computed from
        /// the others here.
        /// </summary>
        public decimal Ilosc { get; set; }
        public decimal StanFizyczny { get; set; }
        public decimal StanWirtualny { get; set; }
        public decimal p_Rezerwacja { get; set; }
        public decimal Sprzedano { get; set; }
        public decimal SalesSixtyDays { get; set; }
        public bool p_Dostepny { get; set; }
        public bool p_Widok { get; set; }
        /// <summary>
        /// Availability texts default to empty, with czasDost/typDost and czasNieDost/typNieDost
        /// kept as separate pairs.
        /// </summary>
        public string p_CzasDostepnosci { get; set; } = string.Empty;
        public string p_MinOrder { get; set; } = string.Empty;
        public string p_StatusDostepnosci { get; set; } = string.Empty;
        public string czasDost { get; set; } = string.Empty;
        public string czasNieDost { get; set; } = string.Empty;
        public string typDost { get; set; } = string.Empty;
        public string typNieDost { get; set; } = string.Empty;
        public string Dostawa { get; set; } = string.Empty;
        public string xmlKomplet { get; set; } = string.Empty;
        /// <summary>
        /// Starts as an empty list; each Zestaw names a product by SKU and shop id, with an integer
        /// quantity and a price where null means no price.
        /// </summary>
        public List<Zestaw> NowyZestaw { get; set; } = new List<Zestaw>();
        /// <summary>
        /// No initialiser, so it stays null until a warehouse is assigned.
        /// </summary>
        public ERP.web.cmagazyn Magazyn { get; set; }
        public bool UseDefaultNotifyQty { get; set; }
        /// <summary>
        /// Nullable, so null is distinct from 0 hours.
        /// </summary>
        public int? HourQty { get; set; }
        public int? HourNoQty { get; set; }
        public bool VirtualHit { get; set; }
    }

    /// <summary>Składnik zestawu: produkt (SKU, id w sklepie), ilość i cena.</summary>
    public class Zestaw
    {
        public string SKU { get; set; }
        public long ShopId { get; set; }
        public int Qty { get; set; }
        public decimal? Price { get; set; }
    }

    /// <summary>Atrybuty (do 12 par nazwa/wartość) wariantu produktu.</summary>
    public class Atrybut
    {
        /// <summary>
        /// Twelve fixed name/value slots, pairing Nazwa with Wartosc, Nazwa2 with Wartosc2 and so
        /// on up to 12, all empty by default; there is no slot for a thirteenth pair.
        /// </summary>
        public string Nazwa { get; set; } = string.Empty;
        public string Nazwa2 { get; set; } = string.Empty;
        public string Nazwa3 { get; set; } = string.Empty;
        public string Nazwa4 { get; set; } = string.Empty;
        public string Nazwa5 { get; set; } = string.Empty;
        public string Nazwa6 { get; set; } = string.Empty;
        public string Nazwa7 { get; set; } = string.Empty;
        public string Nazwa8 { get; set; } = string.Empty;
        public string Nazwa9 { get; set; } = string.Empty;
        public string Nazwa10 { get; set; } = string.Empty;
        public string Nazwa11 { get; set; } = string.Empty;
        public string Nazwa12 { get; set; } = string.Empty;
        public string Wartosc { get; set; } = string.Empty;
        public string Wartosc2 { get; set; } = string.Empty;
        public string Wartosc3 { get; set; } = string.Empty;
        public string Wartosc4 { get; set; } = string.Empty;
        public string Wartosc5 { get; set; } = string.Empty;
        public string Wartosc6 { get; set; } = string.Empty;
        public string Wartosc7 { get; set; } = string.Empty;
        public string Wartosc8 { get; set; } = string.Empty;
        public string Wartosc9 { get; set; } = string.Empty;
        public string Wartosc10 { get; set; } = string.Empty;
        public string Wartosc11 { get; set; } = string.Empty;
        public string Wartosc12 { get; set; } = string.Empty;
        public string SeparatorAtrybutu { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to the text "0". Wariant and Wariant2 below have no initialiser, so they stay
        /// null, unlike the string slots.
        /// </summary>
        public string variantImage { get; set; } = "0";
        public Wariant Wariant { get; set; }
        public Wariant Wariant2 { get; set; }
    }

    /// <summary>Para nazwa/wartość wariantu.</summary>
    public class Wariant
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>Oznaczenia produktu w sklepie (nowość, promocja...) i pola dodatkowe.</summary>
    public class ProduktNa
    {
        /// <summary>
        /// All flags default to false, and the location and four extra fields default to empty
        /// text.
        /// </summary>
        public bool p_BestSeller { get; set; }
        public bool p_DostawaGratis { get; set; }
        public bool p_Negocjuj { get; set; }
        public bool p_Nowosc { get; set; }
        public bool p_Promocja { get; set; }
        public bool p_PromocjaHurt { get; set; }
        public bool p_Start { get; set; }
        public bool p_Wyprzedaz { get; set; }
        public bool p_Zapowiedz { get; set; }
        public string p_WyborSpedytora { get; set; } = string.Empty;
        public bool WysylajStanNaMagazyny { get; set; }
        public bool ChangeTaxProduct { get; set; }
        public string Lokalizacja { get; set; } = string.Empty;
        public string PoleDodatkowe1 { get; set; } = string.Empty;
        public string PoleDodatkowe2 { get; set; } = string.Empty;
        public string PoleDodatkowe3 { get; set; } = string.Empty;
        public string PoleDodatkowe4 { get; set; } = string.Empty;
    }

    /// <summary>Dodatkowa jednostka miary produktu ProductId.</summary>
    public class UomOption
    {
        /// <summary>
        /// Holds only ProductId; ProduktInput.UomOptions starts as an empty list of these.
        /// </summary>
        public int ProductId { get; set; }
    }
}
