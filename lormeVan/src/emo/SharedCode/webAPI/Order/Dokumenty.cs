/*
 * Declares plain data containers that carry order documents and the option sets that go with them;
 * apart from default values, the only behaviour is one shallow-copy method. A document holds a
 * header and a list of lines. Each line can carry an attribute set, kit lists, per-warehouse
 * rotation and stock lists, and nested lines of its own type. The option classes are filled by
 * callers and read elsewhere; nothing here validates them or keeps totals consistent. Collections
 * are created empty in some types and left null in others, so a caller has to know which is which
 * before adding items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

#region Opcje
namespace emo.SharedCode.webAPI.Order
{
  /// <summary>
  /// Groups the option types as nested classes and has no members of its own, so it is never
  /// instantiated for data.
  /// </summary>
  public class Opcje
  {

    /// <summary>
    /// One payment-method entry stored in OptionDokument.Platnosci; the int codes are taken as
    /// given, with no range checks here.
    /// </summary>
    public class PlatnosciDataTable
    {
      public int fp_Id { get; set; }
      public string fp_Nazwa { get; set; } = string.Empty;
      public int fp_Typ { get; set; }
      public int fp_Termin { get; set; }
      public int KontrahentId { get; set; }
    }
    /// <summary>
    /// Document-level options; only three flags get explicit values in the constructor, every other
    /// value-type member starts at its type default.
    /// </summary>
    public class OptionDokument
    {
      /// <summary>
      /// Dieta is bool? but is set to false here, so a fresh instance never reports null for it
      /// until a caller assigns null; the two plain bools would be false anyway.
      /// </summary>
      public OptionDokument()
      {
        NumeracjaNaMagazyn = false;
        Dieta = false;
        TranslacjaJednostkiMiar = false;
      }
      /// <summary>
      /// Starts as an empty list, so a fresh instance can take Add calls without a null check.
      /// </summary>
      public List<PlatnosciDataTable> Platnosci { get; set; } = new List<PlatnosciDataTable>();
      public int IdProgramu { get; set; }
      public int Adres { get; set; }

      public int AdresDostawy { get; set; }
      public bool TylkoAdresGlowny { get; set; }
      public string CenyPoziom { get; set; }
      public bool PoziomKontrahenta { get; set; }
      public bool kurszSubiekta { get; set; }
      public string PlatnosciTekst { get; set; }
      public bool PlatnoscKontrahenta { get; set; }
      public int FormaPlatnosci { get; set; }
      public int GiftCard { get; set; }
      public int FormaPlatnosciSklep { get; set; }
      public string polePlatnosci { get; set; }
      public string DostawaTekst { get; set; }
      public bool PodmienMagazyn { get; set; }
      public string jakieMagazyny { get; set; }

      public bool bezPlatnosci { get; set; }

      public bool AddPayment { get; set; }

      public DaneW2S DaneW2S { get; set; }

      /// <summary>
      /// Three states (true, false, null), though a new instance starts at false because of the
      /// constructor.
      /// </summary>
      public bool? Dieta { get; set; }

      public bool NumeracjaNaMagazyn { get; set; }

      public string NumerPrzesylki { get; set; }

      /// <summary>
      /// Unlike Dieta, nothing sets this in the constructor, so a new instance holds null here.
      /// </summary>
      public bool? FakturaCzyParagon { get; set; }

      /// <summary>
      /// domyślna jednostka miary dla wprowadzanych lub aktualizowanych produktów
      /// </summary>
      public string DomyslnaJednostka { get; set; }

      public bool TranslacjaJednostkiMiar { get; set; }

      /// <summary>
      /// Starts empty; the element type lives in ImportDokumentu.
      /// </summary>
      public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynowMM { get; set; } = new List<ImportDokumentu.WarehouseOrder>();
    }
    /// <summary>
    /// Delivery options; the constructor replaces null strings with empty ones so callers can
    /// concatenate or compare without null checks.
    /// </summary>
    public class OptionDostawa
    {
      public OptionDostawa()
      {
        // The chained assignment evaluates right to left and gives all four properties
        // string.Empty; strings are immutable, so sharing the one value is harmless.
        SymbolID = NIP = PracownikName = MiejsceWystawienia = string.Empty;
        DokId = Pracownik = Magazyn = 0;
        // The three sums start at zero and are set independently; nothing here keeps sumaBrutto
        // equal to sumaNetto plus sumaVat.
        sumaNetto = sumaBrutto = sumaVat = 0;
      }
      public int DokId { get; set; }
      public string MiejsceWystawienia { get; set; }
      public string NIP { get; set; }
      public string SymbolID { get; set; }
      public int Pracownik { get; set; }
      public string PracownikName { get; set; }
      public int Magazyn { get; set; }

      public decimal sumaNetto { get; set; }
      public decimal sumaBrutto { get; set; }
      public decimal sumaVat { get; set; }
    }
    /// <summary>
    /// Warehouse-transfer options with no constructor: every string except PoleOrderId starts as
    /// null, so code reading SymbolKontrahenta, separatorAtrybutu or the other strings must allow
    /// for null.
    /// </summary>
    public class OptionMM
    {
      public int DaysZD { get; set; }

      public string SymbolKontrahenta { get; set; }

      public bool OneToOne { get; set; }
      public bool CzyAtrybut { get; set; }

      public string separatorAtrybutu { get; set; }

      public bool CzyAtrybutzPolaWlasnego { get; set; }

      public string poCzymSzykacProduktu { get; set; }

      public string MiejsceWystawienia { get; set; }

      public int Pracownik { get; set; }

      public string jakieMagazyny2 { get; set; }
      public bool SymbolToId { get; set; }
      public bool szukajPoEAN { get; set; }

      public bool WykonajMMPrzezSfere { get; set; }

      public bool MMOdlozonySkutekMagazynowy { get; set; }

      public bool MMZeSkutkiemNaZrodlowym { get; set; }

      /// <summary>
      /// Created empty, so an unconfigured instance has no warehouse order rather than a null list.
      /// </summary>
      public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynow { get; set; } = new List<ImportDokumentu.WarehouseOrder>();

      /// <summary>
      /// The only string in this class with a non-null default.
      /// </summary>
      public string PoleOrderId { get; set; } = string.Empty;

      public bool ErrorLogCmd { get; set; }
    }
    /// <summary>
    /// Line-import options; every string property has an initializer, so none is null on a new
    /// instance. CzyBrutto = true, Waluta = "PLN" and the empty AssembleKitsParams are the only
    /// defaults that differ from the type defaults.
    /// </summary>
    public class OptionLinia
    {
      public bool rozbijKompletNew { get; set; }

      public string ConnStr { get; set; } = string.Empty;
      public string EmoDB { get; set; } = string.Empty;
      public string EprDB { get; set; } = string.Empty;
      public bool OrderProductPurchasePrice { get; set; } = false;
      public string PoleLokalizacja { get; set; } = string.Empty;
      public int DefaultProductGroup { get; set; }
      /// <summary>
      /// The only bool option in this class that starts as true; the explicit "= false"
      /// initializers elsewhere just restate the default.
      /// </summary>
      public bool CzyBrutto { get; set; } = true;
      public bool AddDeliveryCostToLineWDT { get; set; }
      public bool KompletPlusBlock { get; set; }
      public bool KompletPlus { get; set; }
      public bool BreakTheKitByPrice { get; set; }
      public bool BreakTheKitByPercentage { get; set; }
      public bool VATzZestawu { get; set; }
      public bool SymbolToId { get; set; }
      public bool CzyAtrybuty { get; set; }
      public bool CzyAtrybutyModel { get; set; }
      public bool CzyAtrybutyzPolaWlasnego { get; set; }
      public string separatorAtrybutu { get; set; } = string.Empty;
      public string poCzymSzykacProduktu { get; set; } = string.Empty;
      public string wykluczeniaRozbijania { get; set; } = string.Empty;
      public bool FlagazProduktow { get; set; }
      public int FlagaBrakiProdukty { get; set; }
      public bool szukajPoEAN { get; set; }
      public bool UpdateProducer { get; set; }
      public bool IsInactiveVAT { get; set; }
      public bool VATzSubiektGT { get; set; }
      public bool WithOutVATzSubiektGT { get; set; }
      /// <summary>
      /// Defaults to a three-letter ISO currency code; other values are taken as given.
      /// </summary>
      public string Waluta { get; set; } = "PLN";
      public int ReservationType { get; set; }
      public int Magazyn { get; set; }
      public bool PobierzZamiennik { get; set; }
      public bool CzyJednostkaSubiekta { get; set; }
      public bool CzyRabatLEO { get; set; }
      public bool DiscountPriceLevel { get; set; }
      public string PoziomCen { get; set; } = string.Empty;
      public string PoziomHurt { get; set; } = string.Empty;
      public string PoziomCenText { get; set; } = string.Empty;
      public bool Rabat { get; set; }
      public bool KompletMergeLines { get; set; }
      public bool rozbijSKU { get; set; }
      public bool rozbijKomplet { get; set; }
      public string PrefixProdukt { get; set; } = string.Empty;
      public int RodzajOperacjiVat { get; set; }
      public int IdUstawienia { get; set; }
      public bool zamSklepInternetowy { get; set; }
      public int Kontrahent { get; set; }
      public bool RabatUst { get; set; }

      public bool niedodawajProZam { get; set; }
      public int CennikLEO { get; set; }
      public bool blokujNowyProdukt { get; set; }
      public bool UslugaJednorazowaJezeliNieMa { get; set; } = false;

      public bool JednorazowaSymboldoOpisu { get; set; } = false;
      public bool ZestawJezeliNieMa { get; set; } = false;
      public bool MontazKompletow { get; set; } = false;
      public bool MontazKompletowPodKonfig { get; set; } = false;
      public bool EnqueueAssembleKitsTicket { get; set; } = false;
      public bool CzyWymusicSymbolKontrahenta { get; set; } = false;
      public bool CzyNieZmieniacAdresuDlaWymuszonegoKontr { get; set; } = false;
      public bool UwzglednijRezerwacjePrzyPodmianie { get; set; } = false;
      /// <summary>
      /// A plain Dictionary with the default ordinal, case-sensitive key comparison; Add throws on
      /// a duplicate key, while the indexer overwrites the old value.
      /// </summary>
      public Dictionary<string, string> AssembleKitsParams { get; set; } = new Dictionary<string, string>();
      public bool QtyGreaterThanZero { get; set; } = false;

      public bool OrderUpdatePurchasePrice { get; set; } = false;
      public string SymbolWymuszonegoKontrahenta { get; set; } = string.Empty;
      public bool CzyRabatZawyzajacyCene { get; set; }
    }

  }
}
#endregion

#region Zestaw
namespace emo.SharedCode.webAPI.Order
{
  /// <summary>
  /// XmlSerializer root for one kit: the element name comes from the class name, it has no XML
  /// namespace, and IsNullable = false means the root is never written as an xsi:nil element.
  /// </summary>
  [Serializable]
  [XmlType(AnonymousType = true)]
  [XmlRoot(Namespace = "", IsNullable = false)]
  public class Zestaw
  {

    /// <summary>
    /// The backing fields have no initializers, so Ilosc and CenaNetto start at 0 and Produkty at
    /// null.
    /// </summary>
    private decimal iloscField;
    private decimal cenaNettoField;

    /// <summary>
    /// Stays null until assigned or until deserialization finds a Produkty element; code iterating
    /// it must check for null.
    /// </summary>
    private ZestawProdukt[] produktyField;

    public decimal Ilosc
    {
      get
      {
        return this.iloscField;
      }
      set
      {
        this.iloscField = value;
      }
    }

    public decimal CenaNetto
    {
      get
      {
        return this.cenaNettoField;
      }
      set
      {
        this.cenaNettoField = value;
      }
    }

    /// <summary>
    /// Serializes as a Produkty element whose items are each named Produkt instead of
    /// ZestawProdukt.
    /// </summary>
    [XmlArrayItem("Produkt", IsNullable = false)]
    public ZestawProdukt[] Produkty
    {
      get
      {
        return this.produktyField;
      }
      set
      {
        this.produktyField = value;
      }
    }
  }

  /// <summary>
  /// One component of a kit; the field initializers act as the values used when the matching XML
  /// element is missing, because XmlSerializer builds the object first and then sets only the
  /// elements it finds.
  /// </summary>
  [XmlType(AnonymousType = true)]
  public class ZestawProdukt
  {

    /// <summary>
    /// Symbol, parent symbol, location and EAN default to empty strings rather than null.
    /// </summary>
    private string lokalizacjaField = string.Empty;
    private string eanCode = string.Empty;
    private string symbolField = string.Empty;
    private string parentsymbolField = string.Empty;
    /// <summary>
    /// A component without a Nazwa element gets this placeholder text instead of an empty name.
    /// </summary>
    private string nazwaField = "(pusta)";
    /// <summary>
    /// VATNazwa and VAT are separate fields with matching defaults ("23%" and 23); setting one does
    /// not change the other, so VAT = 8 leaves VATNazwa at "23%" unless it is set too.
    /// </summary>
    private string vatNazwaField = "23%";
    /// <summary>
    /// Unit defaults to this abbreviation when none is supplied.
    /// </summary>
    private string jmField = "szt.";
    /// <summary>
    /// Nullable but starts at false, so null only appears if a caller or the serializer explicitly
    /// sets it.
    /// </summary>
    private bool? allowPriceZeroField = false;
    private decimal vATField = 23;

    /// <summary>
    /// Net and gross prices both start at 0 and are not derived from each other or from VAT.
    /// </summary>
    private decimal cenaNettoField;

    private decimal cenaBruttoField;

    /// <summary>
    /// Quantity defaults to one unit per component, so a Produkt element without Ilosc counts as 1,
    /// not 0.
    /// </summary>
    private decimal iloscField = 1;

    public string ParentSymbol
    {
      get
      {
        return this.parentsymbolField;
      }
      set
      {
        this.parentsymbolField = value;
      }
    }

    public string Symbol
    {
      get
      {
        return this.symbolField;
      }
      set
      {
        this.symbolField = value;
      }
    }

    public string Lokalizacja
    {
      get
      {
        return this.lokalizacjaField;
      }
      set
      {
        this.lokalizacjaField = value;
      }
    }

    public string EAN
    {
      get
      {
        return this.eanCode;
      }
      set
      {
        this.eanCode = value;
      }
    }

    public string Nazwa
    {
      get
      {
        return this.nazwaField;
      }
      set
      {
        this.nazwaField = value;
      }
    }

    public string VATNazwa
    {
      get
      {
        return this.vatNazwaField;
      }
      set
      {
        this.vatNazwaField = value;
      }
    }

    public string JM
    {
      get
      {
        return this.jmField;
      }
      set
      {
        this.jmField = value;
      }
    }

    public bool? AllowPriceZero
    {
      get
      {
        return this.allowPriceZeroField;
      }
      set
      {
        this.allowPriceZeroField = value;
      }
    }

    public decimal CenaNetto
    {
      get
      {
        return this.cenaNettoField;
      }
      set
      {
        this.cenaNettoField = value;
      }
    }

    public decimal CenaBrutto
    {
      get
      {
        return this.cenaBruttoField;
      }
      set
      {
        this.cenaBruttoField = value;
      }
    }

    public decimal VAT
    {
      get
      {
        return this.vATField;
      }
      set
      {
        this.vATField = value;
      }
    }

    public decimal Ilosc
    {
      get
      {
        return this.iloscField;
      }
      set
      {
        this.iloscField = value;
      }
    }
  }
}
#endregion

#region Dokument
namespace emo.SharedCode.webAPI.Order
{
  /// <summary>
  /// Outer class that only groups the document model types; it has no members of its own.
  /// </summary>
  public class Dokumenty
  {
    /// <summary>
    /// Pairs one header with its lines; Linie has no initializer, so a new Dokument holds null
    /// there until a list is assigned.
    /// </summary>
    [Serializable]
    public class Dokument
    {
      public Naglowek Naglowek { get; set; }
      public List<Dokumenty.Linia> Linie { get; set; }
    }

    /// <summary>
    /// Document header with no initializers: strings start null, numbers at 0, and the DateTime
    /// fields at DateTime.MinValue.
    /// </summary>
    [Serializable]
    public class Naglowek
    {
      public long Id { get; set; }
      public string Licznik { get; set; }
      public string OrderId { get; set; }
      public string GUID { get; set; }

      public string Numer { get; set; }

      public string Typ { get; set; }
      public string Referencja { get; set; }

      /// <summary>
      /// Both dates default to DateTime.MinValue, which a reader can test for to detect a value
      /// that was never set.
      /// </summary>
      public DateTime Data { get; set; }
      public DateTime DataRz { get; set; }

      public int Klient { get; set; }

      public int User { get; set; }

      public int Platnosc { get; set; }
      public string PlatnoscTekst { get; set; }

      public int PlatnosciDni { get; set; }

      public string Bank { get; set; }

      public string Konto { get; set; }

      public string Host { get; set; }

      /// <summary>
      /// Suma, SumaNeto and SumaVat are independent values; nothing here checks them against the
      /// lines.
      /// </summary>
      public Decimal Suma { get; set; }

      public Decimal SumaNeto { get; set; }

      public Decimal SumaVat { get; set; }

      public int Status { get; set; }

      public int Widok { get; set; }

      public string Waluta { get; set; }

      public Decimal Kurs { get; set; }

      public string Prefix { get; set; }

      public Int32 Realizacja { get; set; }

      public string KluczObsy { get; set; }

      public string Uwaga { get; set; }

      public int dok_RodzajOperacjiVat { get; set; }

      public string UwagaHandlowiec { get; set; }
      public Decimal KGO { get; set; }
      public string NrListu { get; set; }

      public string NazwaKlienta { get; set; }
      public string NIP { get; set; }

      public string Mail { get; set; }

      public int FirmaId { get; set; }
      public string REGON { get; set; }
      public string Telefon { get; set; }
      public string Telefon2 { get; set; }
      public string Faks { get; set; }
      public int Zrodlo { get; set; }
      public string FirmaKluczObcy { get; set; }
      public DateTime FirmaModyfikacja { get; set; }
      public DateTime FirmaDodanie { get; set; }
      public string Kraj { get; set; }
      public int KatId { get; set; }
      public string Kategoria { get; set; }
      public int Wystawiajacy { get; set; }
      public string Magazyn { get; set; }
      public bool AllwaysMM { get; set; }
      public int CenyPoziom { get; set; }
      public string PrefixNIP { get; set; }
      public bool NIPUE { get; set; }
      public long NrAukcji { get; set; }
      public string PESEL { get; set; }
      public string Grupa { get; set; }

      public string Dokument { get; set; }

      /// <summary>
      /// Nullable, so "no payment recorded" (null) stays distinct from a payment of 0.
      /// </summary>
      public decimal? Zaplacono { get; set; }

      public string Paczkomat { get; set; }

      public string AllegroNick { get; set; }
    }

    /// <summary>
    /// Parcel-assignment data; PoleSpedytor, PolePaczki and EmoUser start as empty strings, while
    /// NumerPaczki and Dostawca start null.
    /// </summary>
    [Serializable]
    public class SetPaczka
    {
      public int IdProgramu { get; set; }
      public int DokId { get; set; }
      public string NumerPaczki { get; set; }
      public string Dostawca { get; set; }
      public int DostawcaId { get; set; }
      public int FlagId { get; set; }
      public int UserId { get; set; }
      public string PoleSpedytor { get; set; } = string.Empty;
      public string PolePaczki { get; set; } = string.Empty;
      public string EmoUser { get; set; } = string.Empty;
    }

    /// <summary>
    /// One document line; most strings default to empty, but ShortDescription, SKUKomplet and
    /// DbName start as null, and so does the Zestaw list.
    /// </summary>
    [Serializable]
    public class Linia
    {
      /// <summary>
      /// Order and Id are separate values; nothing here ties a line's position to its identifier.
      /// </summary>
      public int Order { get; set; }

      public long Id { get; set; }

      public long Produkt { get; set; }

      public bool IsZamiennik { get; set; }

      /// <summary>
      /// The price pairs (CenaNetto, CenaBrutto and their "2" variants) are stored independently;
      /// nothing here computes one from another or from Vat.
      /// </summary>
      public Decimal CenaNetto { get; set; }

      public Decimal CenaNetto2 { get; set; }

      public Decimal CenaBrutto { get; set; }

      public Decimal CenaBrutto2 { get; set; }

      public Decimal CenaZakupu { get; set; }

      public Decimal Ilosc { get; set; }

      public Decimal Wartosc { get; set; }

      public int Vat { get; set; }

      public Decimal VatW { get; set; }

      public int JM { get; set; }

      /// <summary>
      /// No initializer, so Atrybut is null on a new line.
      /// </summary>
      public Dokumenty.Atrybuty Atrybut { get; set; }

      public Decimal Rabat { get; set; }

      public long Aukcja { get; set; }

      public bool Pomin { get; set; }

      public string Nazwa { get; set; } = string.Empty;

      public string Opis { get; set; } = string.Empty;

      public string Symbol { get; set; } = string.Empty;

      public string SymbolZamiennik { get; set; } = string.Empty;

      public string Producent { get; set; } = string.Empty;

      public string VatS { get; set; } = string.Empty;

      public bool IsUpdated { get; set; } = false;

      public bool CzyWirtualny { get; set; } = false;

      public int erpId { get; set; }

      public string JMs { get; set; } = string.Empty;

      public string EAN { get; set; } = string.Empty;

      public string Lokalizacja { get; set; } = string.Empty;

      /// <summary>
      /// The only list on Linia without an initializer; check it for null before iterating or
      /// adding.
      /// </summary>
      public List<emo.SharedCode.webAPI.Order.Zestaw> Zestaw { get; set; }

      public string ShortDescription { get; set; }

      public bool CzyUslugaJednorazowa { get; set; } = false;
      public bool CzyUsluga { get; set; } = false;
      public bool CzyKomplet { get; set; } = false;
      public string SKUKomplet { get; set; }

      /// <summary>
      /// Magazyn na którym chemy żeby został utworzony dokument MM w przypadkukiedy produktu nie ma w sfere natomiast jest w erpie
      /// </summary>
      public int Warehouse { get; set; }
      public string DbName { get; set; }

      public string PurchaseCurrencyCode { get; set; } = string.Empty;
      public int? PurchaseTax { get; set; }
      public string PurchaseTaxSKU { get; set; } = string.Empty;
      public int? PurchaseTaxID { get; set; }
      public int Company { get; set; }

      public string Currency2 { get; set; } = string.Empty;
      public string Dystrybutor { get; set; } = string.Empty;
      public decimal Waga { get; set; }
      public decimal? Volume { get; set; }
      /// <summary>
      /// Created empty, so rotation entries can be added straight away.
      /// </summary>
      public List<WspolczynnikRotacji> WspolczynnikRotacji { get; set; } = new List<WspolczynnikRotacji>();
      /// <summary>
      /// Also created empty; each entry pairs a warehouse id with a stock level.
      /// </summary>
      public List<AktualnyStanMagazyn> AktualnyStanMagazynowy { get; set; } = new List<AktualnyStanMagazyn>();
      /// <summary>
      /// Holds further Linia objects, so lines can nest to any depth; each nested line brings its
      /// own empty ERPZestaw.
      /// </summary>
      public List<Linia> ERPZestaw { get; set; } = new List<Linia>();

      public long? Origin { get; set; }

      public bool IsDelivery { get; set; } = false;

      /// <summary>Id of the line of the source document (0 = none).</summary>
      public long LiniaDokumentuZrodlowegoId { get; set; }
      /// <summary>Line id and full component id ("document/line") of the ERP line it came from.</summary>
      public long ID { get; set; }
      public string ID_Dokumentu { get; set; } = string.Empty;
      /// <summary>
      /// The price and quantity fields from here down are set independently; nothing in this type
      /// keeps IlePozostalo within IloscOryginalna.
      /// </summary>
      public Decimal Cena { get; set; }
      public Decimal CenaOryginalna { get; set; }
      public Decimal CenaOryginalnaNetto { get; set; }
      public Decimal CenaOryginalnaBrutto { get; set; }
      public Decimal IloscOryginalna { get; set; }
      public Decimal IlePozostalo { get; set; }

      /// <summary>
      /// Copy of the line; lists are shared with the original.
      /// </summary>
      public static Linia Clone(Linia linia)
      {
        // MemberwiseClone copies value-type members and strings by value, but Atrybut and the
        // Zestaw list object are shared as well. For example, clone.ERPZestaw.Add(x) also shows up
        // in the original, whereas assigning a new list to clone.ERPZestaw detaches it. A null
        // argument throws NullReferenceException.
        return (Linia)linia.MemberwiseClone();
      }


    }

    /// <summary>
    /// One rotation record for a product in a warehouse; the plain numbers have no range checks.
    /// </summary>
    [Serializable]
    public class WspolczynnikRotacji
    {
      public int TowarId { get; set; }

      public int Magazyn { get; set; }

      public Decimal Wspolczynnik { get; set; }

      public decimal Ilosc { get; set; }

      public int MagazynOdbiorczy { get; set; }

      public decimal StanPrzeliczonyPodMM { get; set; }

      /// <summary>
      /// Nullable, so a missing movement date stays null instead of DateTime.MinValue.
      /// </summary>
      public DateTime? DataRuchu { get; set; }
    }
    /// <summary>
    /// Current stock level of one warehouse, keyed by the Magazyn id.
    /// </summary>
    [Serializable]
    public class AktualnyStanMagazyn
    {
      public int Magazyn { get; set; }
      public decimal Stan { get; set; }
    }

    /// <summary>
    /// One line of a warehouse transfer; MagazynGlowny and Magazyn are separate warehouse ids set
    /// by the caller.
    /// </summary>
    [Serializable]
    public class LiniaMM
    {
      public int MagazynGlowny { get; set; }

      public int Magazyn { get; set; }

      /// <summary>
      /// Starts as the text "0" rather than an empty string, so a test for an empty number will not
      /// catch a line that has not been numbered.
      /// </summary>
      public string Numer { get; set; } = "0";
      public int Towar { get; set; }
      public string SKU { get; set; } = string.Empty;
      public decimal Ilosc { get; set; }

      public int VAT { get; set; }

      public decimal Cena { get; set; }

      public string VATSymbol { get; set; } = string.Empty;

      public string JM { get; set; } = string.Empty;

      public string NumerSubiekt { get; set; } = string.Empty;

      /// <summary>
      /// The explicit 0 just restates the int default.
      /// </summary>
      public int IdSubiekt { get; set; } = 0;

      public string OrderId { get; set; } = string.Empty;

      public string OrderNumer { get; set; } = string.Empty;

      public bool IsMM { get; set; }

      /// <summary>
      /// Stored alongside VAT and VATSymbol but not derived from them.
      /// </summary>
      public decimal VATStawka { get; set; }
    }
    /// <summary>
    /// An address record; every string starts empty except Kraj, and Typ starts as a main address.
    /// </summary>
    [Serializable]
    public class Adresy
    {
      public int Id { get; set; }

      /// <summary>
      /// Set explicitly because TypAdresu has no member with value 0, so an uninitialized enum
      /// would hold a value that matches no name.
      /// </summary>
      public Dokumenty.TypAdresu Typ { get; set; } = Dokumenty.TypAdresu.glowny;
      /// <summary>
      /// Wskazanie adresu do którego doczepiamy się danym adresem, (Klient, Dokuemnty ( z adresem dostawy), )
      /// </summary>
      public long Dokument { get; set; }
      /// <summary>
      /// W przypadku kontrahenta to będzie nazwa firmy czy zły zakład
      /// </summary>
      public string Nazwa { get; set; } = string.Empty;
      public string Ulica { get; set; } = string.Empty;
      public string NrDomu { get; set; } = string.Empty;
      public string NrLokalu { get; set; } = string.Empty;
      public string KodPocztowy { get; set; } = string.Empty;
      public string Miasto { get; set; } = string.Empty;
      /// <summary>
      /// Defaults to the two-letter ISO country code "PL" when no country is given.
      /// </summary>
      public string Kraj { get; set; } = "PL";

      public string NIP { get; set; } = string.Empty;
      public string Telefon { get; set; } = string.Empty;
    }

    /// <summary>
    /// Attribute data for a line; every string starts empty.
    /// </summary>
    [Serializable]
    public class Atrybuty
    {
      public string Nazwa { get; set; } = string.Empty;
      public string Wartosc { get; set; } = string.Empty;
      public string Nazwa2 { get; set; } = string.Empty;
      public string Wartosc2 { get; set; } = string.Empty;

      public string Symbol { get; set; } = string.Empty;

      public string EAN { get; set; } = string.Empty;

      public int SubiektId { get; set; }

      /// <summary>
      /// Starts empty and holds further Atrybuty, each with its own list, so attributes can nest to
      /// any depth.
      /// </summary>
      public List<Atrybuty> AdditionalAttribute { get; set; } = new List<Atrybuty>();
    }

    /// <summary>
    /// Values start at 1; casting 0 or any other number to this enum gives a value outside the
    /// named members.
    /// </summary>
    public enum TypAdresu
    {
      glowny = 1,
      dostawy = 2,
    }
  }
}
#endregion

#region Stale
namespace emo.SharedCode.webAPI.Order
{
  /// <summary>
  /// podstawowe dane na potrzeby logowania ogólnego ale mogą zostać użyte do innych logów
  /// </summary>
  public class Stale
  {
    /// <summary>
    /// Only IdUstawienia is a number (default 0); the three strings start empty rather than null.
    /// </summary>
    public int IdUstawienia { get; set; }
    public string emoBaza { get; set; } = string.Empty;
    public string MSSQL { get; set; } = string.Empty;
    public string App { get; set; } = string.Empty;
  }
}
#endregion
