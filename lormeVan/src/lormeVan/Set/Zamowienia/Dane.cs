/*
 * Plain data holders for order processing with no logic beyond constructors and one timing method.
 * DaneInput gathers the import settings: its field initializers run first, then its constructor
 * sets most flags to false and a few strings and lists to non-null values. GUSAddress and DaneW2S
 * are nested inside it as sub-objects. DaneOut collects what a run produced, and its AddDebug
 * method turns an InputDebug (a start time plus a label) into a timed entry with a running total.
 * A caller is expected to set InputDebug.Start when a step begins and pass the object to AddDebug
 * when the step ends.
 */
using static emo.SharedCode.webAPI.Order.Dokumenty;
using bralaVik.Helpers;
using bralaVik.web;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Only three lists are created when the object is built: VatMaps and StatusAktualizacjiProgram
    /// in the constructor, and MultiplicationWarehouse in its initializer. Distributors,
    /// StatusRemove, StatusRW, evLog and DaneW2S stay null until a caller assigns them, so code
    /// that reads them must handle null.
    /// </summary>
    public class DaneInput
    {
        /// <summary>
        /// Dodawanie adresow po samych dostawach
        /// </summary>
        public bool AddressWithOutAPI = false;
        /// <summary>
        /// This, AddressWithOutAPI and UserDocument are public fields rather than properties, so
        /// any code that binds or reflects over properties alone will not see them.
        /// </summary>
        public bool Adres2NoChangeAddNewDelivery = false;
        public int RodzajZamowieniaKsef { get; set; }
        public bool WithOutReplaceNumber { get; set; }
        public bool IsInactiveVAT { get; set; }
        /// <summary>
        /// Dorzuca produkty z kompletu, przy uzyciu ERPTransformSet.dbo.fn_GetLinesForSetByDocumentLineID2(), ktory jest wyjmnie dokladniejszy i nieco szybszy od SetDocumentCart.RecalculateCartLinesForSets() ktory uzywaj stary
        /// </summary>
        public bool RozbijKompletNew { get; set; }

        public bool OrderProductPurchasePrice { get; set; }
        public bool WithOutTransfer { get; set; }
        public List<DistributorSearch> Distributors { get; set; }
        public bool ChangeItemProducer { get; set; }
        public bool AktualizujTelefonZawszeJakoPodstawowy { get; set; }
        public int DefaultProductGroup { get; set; }
        public bool SkipProduction { get; set; }
        public int TypDokumentu { get; set; }

        /// <summary>
        /// The list starts empty, never null, through its initializer. The constructor does not
        /// touch it.
        /// </summary>
        public List<int> MultiplicationWarehouse { get; set; } = new List<int>();
        public bool OrderMultiWarehouse { get; set; }

        public bool ErrorLogCmd { get; set; }

        /// <summary>
        /// The constructor never sets this, so it is null until assigned.
        /// </summary>
        public EventLogHelper evLog { get; set; }
        public bool WyszukajPoSymboluKontrahenta { get; set; }
        public bool ReplaceCompanyName { get; set; }

        public bool KompletPlusBlock { get; set; }
        public bool AlwaysAddNewDeliveryAddress { get; set; }
        public bool WysylajPowiadomieniaKSEFEmail { get; set; }
        /// <summary>
        /// Starts at -1 rather than the int default of 0, and the constructor leaves it at that
        /// value.
        /// </summary>
        public int AddCustomerKSEF { get; set; } = -1;
        public bool AddOrderPayment { get; set; }
        public bool AddDeliveryCostToLineWDT { get; set; }
        public bool IsMultiplicationWarehouse { get; set; }
        public bool OrderInsertPaid { get; set; }
        public bool WithOutEmployee { get; set; }
        public bool SearchPhone { get; set; }
        public bool SearchAll { get; set; }
        public bool WithOutPhone { get; set; }
        public bool PodmienZamiennik { get; set; }
        public bool Adres2NoChange { get; set; }
        public bool AdresNoChange { get; set; }
        /// <summary>
        /// Holds the string "0" by default, not an empty string or null.
        /// </summary>
        public string UserDocument = "0";
        public bool UwagiWithoutNewLine { get; set; }
        public bool DeliveryWithPayments { get; set; }

        public bool EnableB2B { get; set; }
        public string B2BTaxID { get; set; }

        public bool PZPurchasePrice { get; set; }
        public bool PZOne2One { get; set; }
        public int PZWarehouse { get; set; }

        public List<VatMap> VatMaps { get; set; }

        public bool Kompensata { get; set; }
        public bool BezRabatu { get; set; }
        public bool CzyNIPName { get; set; }

        /// <summary>
        /// The constructor replaces the default null with a fresh GUSAddress whose strings are all
        /// empty, so callers can read its fields without a null check.
        /// </summary>
        public GUSAddress GUS { get; set; }

        /// <summary>
        /// Created empty in the constructor, so adding entries needs no prior allocation.
        /// </summary>
        public List<string> StatusAktualizacjiProgram { get; set; } //o ile jest emoError o moze byc internetowy

        /// <summary>
        /// zatwierdza tylko update paczki
        /// </summary>
        public bool OrdersOnlyUpdatePackage { get; set; }
        /// <summary>
        /// w przypadku update czy tylko przy dodatniej ilosci ma wykonac zmiany? 
        /// jesli false to po uwic podajemy nowe zamowenie
        /// </summary>
        public bool QtyGreaterThanZero { get; set; }

        /// <summary>
        /// Nullable and not set by the constructor, so it starts as null and can carry three
        /// states: null, true or false.
        /// </summary>
        public bool? GroupOrders { get; set; }


        public bool JednorazowaSymboldoOpisu { get; set; }
        /// <summary>
        /// Although nullable, the constructor sets it to false, so a new instance never starts with
        /// null here.
        /// </summary>
        public bool? CzyNazwaDoSkrotu { get; set; }
        public int IdUstawienia { get; set; }
        public int IdProgramu { get; set; }
        public bool CzyNIPemail { get; set; }
        public bool AktualizujTelefon { get; set; }

        public bool EdytujKontr { get; set; }
        public bool PaczkomatAdres { get; set; }
        public int Pracownik { get; set; }
        public bool NowyDetal { get; set; }

        public string PracownikName { get; set; }

        public bool PustyNipDetal { get; set; }
        public bool NieZaznaczajJakoDetalJesliNIPPusty { get; set; }
        public bool CzyNIPUE { get; set; }
        public int GrupaKontrahenta { get; set; }
        public int FormaPlatnosci { get; set; }
        public int PoziomCeny { get; set; }
        public int PoziomHurtowy { get; set; }
        public string PoziomCenyText { get; set; }

        public bool ExpAtrybuty { get; set; }
        public bool CzyAtrybutMagazyn { get; set; } //Magazyn dla atrybutu 
        public bool UslugaJednorazowaJezeliNieMa { get; set; }
        public bool ZamZaliczka { get; set; }
        public bool VATzSubiektGT { get; set; }
        public bool WithOutVATzSubiektGT { get; set; }
        public bool PoziomKontrahenta { get; set; }
        public bool ExpAtrybutyPola { get; set; }
        public string SeparatorAtrybutu { get; set; }
        public string PoCzymSzykacProduktu { get; set; }
        /// <summary>
        /// Initialized to an empty string, while the primary PoCzymSzykacProduktu on the line above
        /// has no initializer and starts as null.
        /// </summary>
        public string PoCzymSzykacProduktuZapasowy { get; set; } = string.Empty;

        public bool SaveMM { get; set; }
        public bool SaveZD { get; set; }
        public bool AlwaysAddPerson { get; set; }
        public bool ZamSklepInternetowy { get; set; }
        public int MagazynGlowny { get; set; }
        public string MiejsceMM { get; set; }
        public bool NiedodawajProZam { get; set; }
        public bool BlokujZamProdukt { get; set; }
        /// <summary>
        /// umieszcza zamowienia w kategorii z okreslonym ID
        /// </summary>
        public int KategoriaZam { get; set; }
        public bool TylkoAdresGlowny { get; set; }

        public bool CzyPrefiks { get; set; }
        public string SubPrefiksNazwa { get; set; }
        public string Miejsce { get; set; }
        public bool KurszSubiekta { get; set; }

        public bool PlatnoscKontrahenta { get; set; }
        public bool KompletacjaZawsze { get; set; }

        public int ReservationType { get; set; }

        public bool PolePlatnosc { get; set; }
        public bool KompletMergeLines { get; set; }
        public bool RozbijKomplet { get; set; }
        public bool RozbijSKU { get; set; }

        /// <summary>
        /// Starts as an empty string, so concatenating it with a symbol adds nothing until a prefix
        /// is set.
        /// </summary>
        public string PrefiksSymboluKontrahenta { get; set; } = string.Empty;
        public bool SzukajPoEAN { get; set; }
        public bool CzyJednostkaSubiekta { get; set; }
        public bool RabatUst { get; set; }
        public int StatusZam { get; set; }
        public bool PodmienMagazyn { get; set; }
        public bool CzyBrutto { get; set; }
        public bool ZamUpdate { get; set; }
        public bool UpdateOrderWithoutPayments { get; set; }
        public bool ZamUpdateWithOutRemoveLines { get; set; }

        public bool CzyRabatLEO { get; set; }
        public bool DiscountPriceLevel { get; set; }
        public bool SymbolToId { get; set; }
        /// <summary>
        /// dzieki temu nie bedzie konieczne seperowanie wszytkich skladnikow, bedzie wieksza duza komplet poziom w katalogu
        /// </summary>
        public bool KompletPlus { get; set; }

        public string WykluczeniaSkladnikow { get; set; }
        public int CennikLEO { get; set; }
        // nazwa kolumny na ktora przepisywana w tabeli zamowien nasza wartosc pola platnosci
        public string PolePlatnosci { get; set; }
        public string EmoBaza { get; set; }
        public bool ZamBezPlatnosci { get; set; }
        public bool KontrahentJednorazowy { get; set; }
        /// <summary>
        /// Left null by the constructor; a DaneW2S instance has to be attached explicitly.
        /// </summary>
        public DaneW2S DaneW2S { get; set; }
        /// <summary>
        /// Nullable and not set in the constructor, so it starts as null, unlike CzyNazwaDoSkrotu.
        /// </summary>
        public bool? Dieta { get; set; }
        public bool NumeracjaNaMagazyn { get; set; }
        public bool KontrahentFirmaImieNazwisko { get; set; }
        public string ebayPochodzenie { get; set; }
        public string ebayNick { get; set; }
        public bool DostawcaOdbiorca { get; set; }

        public int CennikKontrahenta { get; set; }
        public List<int> StatusRemove { get; set; }
        public List<int> StatusRW { get; set; }
        public bool CompanyShopId { get; set; }
        public bool AdresDostawyZKontrahenta { get; set; }
        public bool FlagInputUpdateWithOut { get; set; }
        public bool FlagInput { get; set; }
        public bool CzyKodKreskowy { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        public string PoleLokalizacja { get; set; } = string.Empty;

        public bool NoCheckOryginal { get; set; }
        public bool OnlyCompany { get; set; }
        public bool UzyjMiejsceUzyciaKontakt { get; set; }
        public bool ChangeEmail { get; set; }
        public bool ChangeEmailAsDefualtToContact { get; set; }

        public bool OrderPurchisePrice { get; set; }
        public bool BrakiZwrot { get; set; }

        public bool MakeTheProductionOrder { get; set; }

        public bool VATzZestawu { get; set; }

        public bool BreakTheKitByPrice { get; set; }
        public bool BreakTheKitByPercentage { get; set; }
        public string DefaultReport { get; set; }

        public string DefaultCurrency { get; set; }

        //dodanie lub aktualizacja produktu na zamowieniu
        public bool OrderUpdatePurchasePrice { get; set; }
        public bool ValidateTAXNumber { get; set; }
        public bool ExceededSymbol { get; set; }
        public bool ZestawJezeliNieMa { get; set; }
        public bool SymbolAutoSubiekt { get; set; }

        public string PrefixProdukt { get; set; }
        public string SymbolKosztowDostawy { get; set; }
        /// <summary>
        /// Declared as long, not int like the other identifiers here; the constructor sets it to 0.
        /// </summary>
        public long Oddzial { get; set; }
        /// <summary>
        /// The constructor gives it a fixed text value, the only string in this class preset to
        /// something other than empty.
        /// </summary>
        public string DomyslnaJednostka { get; set; }
        public bool TranslacjaJednostkiMiar { get; set; }

        public bool MontazKompletow { get; set; }
        public bool MontazKompletowPodKonfig { get; set; }

        public bool CzyWymusicSymbolKontrahenta { get; set; }
        public bool CzyZamienicAdresPodstawowyKontrahenta { get; set; }
        public bool CzyWymusicSymbolBezNip { get; set; }
        public bool CzyNieZmieniacAdresuDlaWymuszonegoKontr { get; set; }
        public string SymbolWymuszonegoKontrahenta { get; set; }

        public bool FakturaCzyParagonJesliBrakNIPU { get; set; }

        public bool RozbijZamNaPodstawieZaawansRotacji { get; set; }
        public bool CzyAtrybutyModel { get; set; }
        public bool FlagazProduktow { get; set; }
        public int FlagaBrakiProdukty { get; set; }

        public bool UwzglednijRezerwacjePrzyPodmianie { get; set; }

        public bool BezSymbolu { get; set; }
        public bool FirstName { get; set; }
        public bool CustomerField { get; set; }
        public bool UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow { get; set; }
        public bool GetExternalId { get; set; }
        public bool CzyRabatZawyzajacyCene { get; set; }

        public bool RozbijKosztyTransportu { get; set; }

        public bool WithoutStockOnWarehouse { get; set; }

        /// <summary>
        /// Field initializers have already run before this body, so MultiplicationWarehouse,
        /// AddCustomerKSEF, UserDocument and the string initializers are in place first. Most bool
        /// assignments here repeat the language default of false. The constructor's effective
        /// changes are the new VatMaps, GUS and StatusAktualizacjiProgram objects, the empty ebay
        /// strings, SymbolWymuszonegoKontrahenta and PoziomCenyText, the preset DomyslnaJednostka,
        /// and CzyNazwaDoSkrotu moving from null to false.
        /// </summary>
        public DaneInput()
        {
            OrderPurchisePrice = DeliveryWithPayments = false;
            VatMaps = new List<VatMap>();
            GUS = new GUSAddress();
            StatusAktualizacjiProgram = new List<string>();
            CennikKontrahenta = 0;
            ebayPochodzenie = ebayNick = string.Empty;
            // Chained assignment in C# evaluates right to left, and each assignment yields the
            // assigned value. For example, a = b = false first stores false in b and then stores
            // that result in a, so every name on the line ends up false.
            FirstName = GetExternalId = CustomerField = BezSymbolu = UwzglednijRezerwacjePrzyPodmianie = NumeracjaNaMagazyn = false;
            ZamBezPlatnosci = KontrahentJednorazowy = SymbolToId = CzyRabatLEO = ZamUpdate = CzyBrutto = PodmienMagazyn = false;
            CzyJednostkaSubiekta = SzukajPoEAN = RozbijKomplet = PolePlatnosc = PlatnoscKontrahenta = KurszSubiekta = CzyPrefiks = false;
            TylkoAdresGlowny = BlokujZamProdukt = NiedodawajProZam = ZamSklepInternetowy = SaveMM = ExpAtrybutyPola = PoziomKontrahenta = false;
            VATzSubiektGT = ZamZaliczka = UslugaJednorazowaJezeliNieMa = CzyAtrybutMagazyn = ExpAtrybuty = CzyNIPemail = false;
            AktualizujTelefonZawszeJakoPodstawowy = AktualizujTelefon = EdytujKontr = PaczkomatAdres = NowyDetal = false;
            NieZaznaczajJakoDetalJesliNIPPusty = PustyNipDetal = CzyNIPUE = ZestawJezeliNieMa = CzyWymusicSymbolBezNip = SymbolAutoSubiekt = false;
            CzyNazwaDoSkrotu = false;
            DostawcaOdbiorca = false;
            CompanyShopId = false;
            Oddzial = 0;
            DomyslnaJednostka = "ID_JEDNOSTKI_SPRZ";
            TranslacjaJednostkiMiar = false;
            MontazKompletow = false;
            MontazKompletowPodKonfig = false;
            CzyWymusicSymbolKontrahenta = false;
            CzyNieZmieniacAdresuDlaWymuszonegoKontr = false;
            SymbolWymuszonegoKontrahenta = string.Empty;
            RozbijZamNaPodstawieZaawansRotacji = false;
            CzyRabatZawyzajacyCene = WithoutStockOnWarehouse = false;
            PoziomCenyText = string.Empty;
        }
    }
    /// <summary>
    /// Holds one address record. Every string field starts empty, while Typ is typed as object and
    /// starts as null.
    /// </summary>
    public class GUSAddress
    {
        public object Typ { get; set; }
        public string Gmina { get; set; }
        public string Powiat { get; set; }
        public string Adres { get; set; }
        public string Nazwa { get; set; }
        public string KodPocztowy { get; set; }
        public string Nip { get; set; }
        public string Miejscowosc { get; set; }
        public string Ulica { get; set; }
        public string Regon { get; set; }
        public string NrLokalu { get; set; }
        public string NrNieruchomosci { get; set; }
        public string Wojewodztwo { get; set; }
        public GUSAddress()
        {
            // The chained assignment gives all twelve string fields the same empty string, so no
            // field is null on a new instance.
            Wojewodztwo = NrNieruchomosci = NrLokalu = Regon = Ulica = Miejscowosc = Nip = KodPocztowy = Nazwa = Adres = Powiat = Gmina = string.Empty;
        }
    }
    /// <summary>
    /// Has no constructor, so the ids start at 0, the flags at false and the connection at null.
    /// The class only stores the SqlConnection reference and never opens, closes or disposes it, so
    /// whoever assigns the connection also manages its lifetime.
    /// </summary>
    public class DaneW2S
    {
        public int FirmaId { get; set; }
        public int UzytkownikId { get; set; }

        public bool PrzeliczajNaDomyslnaJednostke { get; set; }
        public bool PrzeliczajNaGlownaJednostke { get; set; }
        public SqlConnection W2SConnection { get; set; }
    }

    /// <summary>
    /// Start is the reference point for DaneOut.AddDebug. If it is left at the default
    /// DateTime.MinValue, the measured duration becomes the whole span since that date rather than
    /// the length of a step.
    /// </summary>
    public class InputDebug
    {
        public DateTime Start { get; set; }
        public string Description { get; set; }
    }
    /// <summary>
    /// Carries the outcome of a run. The constructor guarantees that Debugs, Lines, PZ and KP are
    /// non-null lists, Id is 0 and Numer is empty. Other strings such as Magazyn, MagazynDocelowy
    /// and MsgZwrotBraki start as null.
    /// </summary>
    public class DaneOut
    {

        public int EventID { get; set; }
        public int ErrorNo { get; set; }
        public int Country { get; set; }
        public bool IsUpdateShopStatus { get; set; }
        public int Id { get; set; }
        public bool CustomerIsAdded { get; set; }
        public string Numer { get; set; }
        public string Magazyn { get; set; }
        public string MsgZwrotBraki { get; set; }
        public string MagazynDocelowy { get; set; }
        public int MagazynId { get; set; }
        public List<Linia> Lines { get; set; }
        public List<DropShippingOrder> PZ { get; set; }
        public List<TimeDebug> Debugs { get; set; }
        /// <summary>
        /// Private running sum that only AddDebug increases. It adds the rounded per-step values,
        /// so it can differ slightly from the raw elapsed time across all steps.
        /// </summary>
        private double TotalTime = 0;
        /// <summary>
        /// Subtracts input.Start from the local DateTime.Now and rounds the total seconds to two
        /// decimals with Math.Round's default midpoint-to-even rule. It then adds that value to
        /// TotalTime and appends an entry holding both numbers. For example, a step that started
        /// 1.234 s ago gives Time 1.23, and a previous total of 2.5 gives Total 3.73. Debugs has a
        /// public setter, so if a caller sets it to null, the Add call throws.
        /// </summary>
        public void AddDebug(InputDebug input)
        {
            var time = DateTime.Now - input.Start;
            double seconds = Math.Round(time.TotalSeconds, 2);
            TotalTime += seconds;
            Debugs.Add(new TimeDebug()
            {
                Time = seconds,
                Total = TotalTime,
                Description = input.Description
            });
        }

        /// <summary>
        /// A public field, unlike the other lists, which are properties. It gets its empty list
        /// from the initializer before the constructor runs.
        /// </summary>
        public List<ResultDocument> KP = new List<ResultDocument>();

        /// <summary>
        /// Allocates the lists so callers can add to them immediately. Id and Numer are set
        /// explicitly even though Id would default to 0 anyway.
        /// </summary>
        public DaneOut()
        {
            Debugs = new List<TimeDebug>();
            Lines = new List<Linia>();
            PZ = new List<DropShippingOrder>();
            Id = 0;
            Numer = string.Empty;
        }

        /// <summary>
        /// Declared after the constructor but still an ordinary auto-property, so it starts as
        /// false on every new instance.
        /// </summary>
        public bool Kompletacja { get; set; }
    }
}
