/*
 * Five option types nest under one outer class and carry settings as auto-properties with no
 * behaviour of their own. Every string property starts as string.Empty and every list as a new
 * empty list, so a new object can be read without null checks on those members. The exceptions are
 * MM.evLog, which has no initializer and starts null, and the nullable bools in Dokument. Nothing
 * here validates values or links one type to another. Where two types have settings with the same
 * name, such as separatorAtrybutu, each holds its own copy, and setting one leaves the other
 * unchanged.
 */
using bralaVik.Helpers;
using System.Collections.Generic;

namespace lormeVan
{
    namespace Set.Zamowienia
    {
        /// <summary>
        /// The outer class has no properties, so an Opcje instance holds nothing; the nested types
        /// are created on their own, for example as new Opcje.Dokument().
        /// </summary>
        public class Opcje
        {
            public Opcje() { }
            /// <summary>
            /// Document-level settings whose reference members are all set at construction,
            /// including DaneW2S, which gets a fresh instance for each Dokument rather than a
            /// shared one.
            /// </summary>
            public class Dokument
            {
                public int IdProgramu { get; set; }
                public int Adres { get; set; }
                public int AdresDostawy { get; set; }
                public bool TylkoAdresGlowny { get; set; }
                public bool PoziomKontrahenta { get; set; }
                public bool kurszSubiekta { get; set; }
                public bool PlatnoscKontrahenta { get; set; }
                public int FormaPlatnosci { get; set; }
                public int GiftCard { get; set; }
                public int FormaPlatnosciSklep { get; set; }
                public bool PodmienMagazyn { get; set; }
                /// <summary>
                /// A plain string that starts as string.Empty; it is unrelated to Linia.PoziomCen
                /// or Linia.PoziomCenText, which are separate values.
                /// </summary>
                public string CenyPoziom { get; set; } = string.Empty;
                public bool bezPlatnosci { get; set; }
                public bool AddPayment { get; set; }
                /// <summary>
                /// Nullable, but the constructor assigns false, so a new Dokument reads false; it
                /// is null only if a caller assigns null later.
                /// </summary>
                public bool? Dieta { get; set; }
                /// <summary>
                /// Each Dokument gets its own empty list, so adding a payment row to one instance
                /// never shows up in another.
                /// </summary>
                public List<PlatnosciDataTable> Platnosci { get; set; } = new List<PlatnosciDataTable>();
                public string PlatnosciTekst { get; set; } = string.Empty;
                public string polePlatnosci { get; set; } = string.Empty;
                public string DostawaTekst { get; set; } = string.Empty;
                public string jakieMagazyny { get; set; } = string.Empty;
                /// <summary>
                /// The element type comes from ImportDokumentu. This list is separate from
                /// MM.KolejnoscMagazynow, so filling one leaves the other empty.
                /// </summary>
                public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynowMM { get; set; } = new List<ImportDokumentu.WarehouseOrder>();
                public DaneW2S DaneW2S { get; set; } = new DaneW2S();
                public string NumerPrzesylki { get; set; } = string.Empty;
                public string DomyslnaJednostka { get; set; } = string.Empty;
                public bool NumeracjaNaMagazyn { get; set; }
                /// <summary>
                /// No constructor line sets this, unlike Dieta, so it starts null and can hold
                /// three states: null, true or false.
                /// </summary>
                public bool? FakturaCzyParagon { get; set; }
                public bool TranslacjaJednostkiMiar { get; set; }
                /// <summary>
                /// Assigns false to three properties. For the two plain bools this equals their
                /// default. For Dieta it turns the default null into false.
                /// </summary>
                public Dokument() 
                {
                    NumeracjaNaMagazyn = false;
                    Dieta = false;
                    TranslacjaJednostkiMiar = false;
                }
            }
            /// <summary>
            /// One payment row. The int members start at 0 and fp_Nazwa at string.Empty, so a row
            /// nobody has filled has fp_Id 0 and KontrahentId 0.
            /// </summary>
            public class PlatnosciDataTable
            {
                public int fp_Id { get; set; }
                public string fp_Nazwa { get; set; } = string.Empty;
                public int fp_Typ { get; set; }
                public int fp_Termin { get; set; }

                public int KontrahentId { get; set; }
                public PlatnosciDataTable() { }

            }
            /// <summary>
            /// The three decimal sums start at 0m and are independent properties; none is computed
            /// from another inside this type.
            /// </summary>
            public class Dostawa
            {
                public int DokId { get; set; }
                public int Pracownik { get; set; }
                public int Magazyn { get; set; }
                public string MiejsceWystawienia { get; set; } = string.Empty;
                public decimal sumaNetto { get; set; }
                public decimal sumaBrutto { get; set; }
                public decimal sumaVat { get; set; }
                public string NIP { get; set; } = string.Empty;
                public string SymbolID { get; set; } = string.Empty;
                public string PracownikName { get; set; } = string.Empty;
                public Dostawa() { }
            }

            /// <summary>
            /// Apart from WykonajMMPrzezSfere and evLog, every member of a new MM starts at 0,
            /// false, string.Empty or an empty list.
            /// </summary>
            public class MM
            {
                public int DaysZD { get; set; }
                public bool OneToOne { get; set; }
                public bool CzyAtrybut { get; set; }
                public bool CzyAtrybutzPolaWlasnego { get; set; }
                public int Pracownik { get; set; }
                public bool SymbolToId { get; set; }
                public bool szukajPoEAN { get; set; }
                public string SymbolKontrahenta { get; set; } = string.Empty;
                public bool MMOdlozonySkutekMagazynowy { get; set; }
                public bool MMZeSkutkiemNaZrodlowym { get; set; }
                public string separatorAtrybutu { get; set; } = string.Empty;
                public string poCzymSzykacProduktu { get; set; } = string.Empty;
                public string MiejsceWystawienia { get; set; } = string.Empty;
                public bool ErrorLogCmd { get; set; }
                public string jakieMagazyny2 { get; set; } = string.Empty;
                /// <summary>
                /// A separate list from Dokument.KolejnoscMagazynowMM, though both use the same
                /// element type.
                /// </summary>
                public List<ImportDokumentu.WarehouseOrder> KolejnoscMagazynow { get; set; } = new List<ImportDokumentu.WarehouseOrder>();

                /// <summary>
                /// Has no initializer, so it is null on a new MM; code that uses it must assign it
                /// first or check for null.
                /// </summary>
                public EventLogHelper evLog { get; set; }
                /// <summary>
                /// The only property in these option types that defaults to true, so a new MM has
                /// it enabled unless a caller sets it to false.
                /// </summary>
                public bool WykonajMMPrzezSfere { get; set; } = true;
                public string PoleOrderId { get; set; } = string.Empty;
                /// <summary>Delay (seconds) the MM preview waits before it issues the documents.</summary>
                public int OpoznienieMM { get; set; }
                /// <summary>Warehouses stock may be taken from for the MM.</summary>
                public List<int> ujeciaMagzaynw { get; set; } = new List<int>();
                



                public MM() {  }
            }
            /// <summary>
            /// Every string here starts as string.Empty, and the type has no list or object member,
            /// so no property of a new Linia is null.
            /// </summary>
            public class Linia
            {
                public bool rozbijKompletNew { get; set; }
                public bool OrderProductPurchasePrice { get; set; }
                public int DefaultProductGroup { get; set; }
                public bool AddDeliveryCostToLineWDT { get; set; }

                public string PoleLokalizacja { get; set; } = string.Empty;
                public string ConnStr { get; set; } = string.Empty;
                /// <summary>
                /// KompletPlusBlock and KompletPlus are stored as independent flags, and nothing in
                /// this type ties one to the other.
                /// </summary>
                public bool KompletPlusBlock { get; set; }
                public bool KompletPlus { get; set; }
                public string EmoDB { get; set; } = string.Empty;
                public string EprDB { get; set; } = string.Empty;
                /// <summary>
                /// Same name as in MM but a separate value; changing this one does not change
                /// MM.separatorAtrybutu.
                /// </summary>
                public string separatorAtrybutu { get; set; } = string.Empty;
                public string poCzymSzykacProduktu { get; set; } = string.Empty;
                /// <summary>
                /// Kept beside poCzymSzykacProduktu as its own string; nothing in this type chooses
                /// between the two or falls back from one to the other.
                /// </summary>
                public string poCzymSzykacProduktuZapasowy { get; set; } = string.Empty;
                public string wykluczeniaRozbijania { get; set; } = string.Empty;
                /// <summary>
                /// BreakTheKitByPrice and BreakTheKitByPercentage are independent flags, so both
                /// can be true or both false at the same time.
                /// </summary>
                public bool BreakTheKitByPrice { get; set; }
                public bool BreakTheKitByPercentage { get; set; }

                public string Waluta { get; set; } = string.Empty;
                public bool VATzZestawu { get; set; }
                public bool SymbolToId { get; set; }
                public bool CzyBrutto { get; set; }
                public bool CzyAtrybuty { get; set; }
                public bool CzyAtrybutyModel { get; set; }
                public bool CzyAtrybutyzPolaWlasnego { get; set; }
                public bool FlagazProduktow { get; set; }
                public int FlagaBrakiProdukty { get; set; }
                public bool szukajPoEAN { get; set; }
                public bool UpdateProducer { get; set; }
                public string PoziomCen { get; set; } = string.Empty;
                public string PoziomHurt { get; set; } = string.Empty;
                public bool CzyCenaOryginalna { get; set; }
                public bool CzyNoweCeny { get; set; }
                public bool CzyPoleTresc { get; set; }
                public bool niePrzeliczajCen { get; set; }
                public bool sredniaCenaZakupu { get; set; }
                public string KodKraju { get; set; } = string.Empty;
                public bool IsInactiveVAT { get; set; }
                /// <summary>
                /// VATzSubiektGT and WithOutVATzSubiektGT are separate flags with no setter logic,
                /// so both can be set together.
                /// </summary>
                public bool VATzSubiektGT { get; set; }
                public bool WithOutVATzSubiektGT { get; set; }
                public string PoziomCenText { get; set; } = string.Empty;
                public int ReservationType { get; set; }
                public int Magazyn { get; set; }
                public bool PobierzZamiennik { get; set; }
                public bool CzyJednostkaSubiekta { get; set; }
                public string PrefixProdukt { get; set; } = string.Empty;
                public bool CzyRabatLEO { get; set; }
                public bool DiscountPriceLevel { get; set; }
                public bool Rabat { get; set; }
                public bool KompletMergeLines { get; set; }
                public bool rozbijSKU { get; set; }
                /// <summary>
                /// rozbijKomplet and rozbijKompletNew are distinct properties, each starting false,
                /// and setting one does not change the other.
                /// </summary>
                public bool rozbijKomplet { get; set; }
                public int RodzajOperacjiVat { get; set; }
                public int IdUstawienia { get; set; }
                public string SymbolWymuszonegoKontrahenta { get; set; } = string.Empty;
                public bool zamSklepInternetowy { get; set; }
                public int Kontrahent { get; set; }
                public bool RabatUst { get; set; }
                public bool niedodawajProZam { get; set; }
                public int CennikLEO { get; set; }
                public bool blokujNowyProdukt { get; set; }
                public bool UslugaJednorazowaJezeliNieMa { get; set; }
                public bool JednorazowaSymboldoOpisu { get; set; }
                public bool ZestawJezeliNieMa { get; set; }
                public bool MontazKompletow { get; set; }
                public bool MontazKompletowPodKonfig { get; set; }
                public bool CzyWymusicSymbolKontrahenta { get; set; }
                public bool CzyNieZmieniacAdresuDlaWymuszonegoKontr { get; set; }
                public bool UwzglednijRezerwacjePrzyPodmianie { get; set; }
                public bool QtyGreaterThanZero { get; set; }
                public bool OrderUpdatePurchasePrice { get; set; }
                public bool CzyRabatZawyzajacyCene { get; set; }
                public Linia() { }
            }
        }
    }
}
