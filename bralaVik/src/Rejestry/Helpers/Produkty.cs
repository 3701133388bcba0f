/*
 * Keeps one settings record as a flat set of public auto-properties and passes it to HelperBase
 * for loading and saving. When an instance is created, the Maps field initializer reflects over
 * the class's public properties. It builds one MapRegistry per property, using the property name
 * as both Name and DBName and taking the type label from TypeNames. Each constructor then resolves
 * the Rejestry section through HelpersRejestry.GetRegistry, stores the connection string and id,
 * and calls HelperBase.Open with those values, Maps and the instance itself. Save later builds an
 * identical Input from the same readonly fields, so it always sends the same section, connection
 * string and id that Open was given.
 */
using static bralaVik.Rejestry.Helpers.HelpersRejestry;
using System.Collections.Generic;
using System.Linq;

namespace bralaVik.Rejestry.Helpers
{
    /// <summary>
    /// Settings of one sync job: products, prices, stock, orders, customers, invoices, receipts,
    /// e-invoice submission, B2B and drop-shipping. The constructors load the stored values; a
    /// setting with no stored row keeps its default (bool false, int and long 0, string and list null).
    /// </summary>
    public class Produkty
    {
        /// <summary>
        /// Handed unchanged to HelperBase.Save. Being readonly, it can only be set where the object
        /// is constructed, never after.
        /// </summary>
        readonly string ConnStr;
        /// <summary>
        /// Section string returned by HelpersRejestry.GetRegistry for the name "Produkty". The
        /// overload taking marketPlace also passes that value into the lookup. Being readonly, it
        /// ties one instance to one section for its whole life: Open and every later Save receive
        /// the same value. To work with another section, construct a new instance.
        /// </summary>
        readonly string Rejestry;
        /// <summary>
        /// Nullable, so "no value" (null) stays distinct from an id of 0 when passed to
        /// HelperBase.Save.
        /// </summary>
        readonly int? IdUstawienia;

        /// <summary>
        /// Internal, so only code in this assembly can replace or fill it. It is passed to
        /// HelperBase.Save as the same list reference, not a copy.
        /// </summary>
        internal List<MapRegistry> Maps = typeof(Produkty).GetProperties()
            .Select(p => new MapRegistry() { Name = p.Name, DBName = p.Name, TypeValue = TypeNames[p.PropertyType] })
            .ToList();

        /// <summary>
        /// Gives the label stored in MapRegistry.TypeValue for each property type allowed on this
        /// class. The Maps initializer reads it through the indexer, so the match is on the exact
        /// type: typeof(int?) is not typeof(int), and List&lt;long&gt; has no key. If a property
        /// type is missing, the lookup throws KeyNotFoundException and no instance can be built.
        /// Example: SubOddzial is long, so TypeNames[typeof(long)] yields "long", and its entry
        /// becomes Name "SubOddzial", DBName "SubOddzial", TypeValue "long". Static initialization
        /// completes before any instance initializer reads this dictionary.
        /// </summary>
        private static readonly Dictionary<System.Type, string> TypeNames = new Dictionary<System.Type, string>()
        {
            { typeof(bool), "bool" }, { typeof(int), "int" }, { typeof(long), "long" }, { typeof(string), "string" },
            { typeof(List<int>), "List<int>" }, { typeof(List<string>), "List<string>" }
        };

        /// <summary>
        /// Instance field initializers have already run when this body starts, so Maps already
        /// holds one entry per public property when Open receives it. GetProperties is called again
        /// on every construction. Entries come in whatever order reflection returns, because
        /// nothing sorts them.
        /// </summary>
        public Produkty(string connStr, string programName, int idUstawienia)
        {
            // Rejestry, IdUstawienia and ConnStr are all assigned before the Open call below. The
            // Input object is built from these fields at the moment of that call, so moving Open
            // above an assignment would hand it null or the default for that field.
            this.Rejestry = HelpersRejestry.GetRegistry(programName, "Produkty");
            // The int converts implicitly to int?, so this overload always gives Open and Save a
            // non-null id, including when the caller passes 0.
            IdUstawienia = idUstawienia;
            ConnStr = connStr;
            // The instance itself is the second argument, alongside Maps, whose entries name every
            // property. The property values present when the constructor returns are whatever Open
            // leaves in them, or their type defaults if it leaves them untouched.
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr, IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }

        /// <summary>
        /// As Webserwis: the section is resolved with marketPlace and IdUstawienia stays null.
        /// </summary>
        public Produkty(string connStr, string programName, int idUstawienia, int marketPlace)
        {
            // The same lookup as the other constructor, with marketPlace added as a third
            // argument. The result is kept in Rejestry and reused by Save in the same way.
            this.Rejestry = HelpersRejestry.GetRegistry(programName, "Produkty", marketPlace);
            IdUstawienia = default;
            ConnStr = connStr;
            // Identical to the first constructor's call except for the section resolved above and
            // the null IdUstawienia. Because the fields are readonly, every later Save from this
            // instance also sends a null id.
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr, IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }

        /// <summary>
        /// Builds a fresh HelperBase.Input from the four fields on every call and passes the whole
        /// object as the second argument. Property values set before calling are what Save sees.
        /// Values changed afterwards need another Save.
        /// </summary>
        public void Save() => HelperBase.Save(new HelperBase.Input() { ConnStr = ConnStr, IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);

        /// <summary>
        /// From here to the end, every member is a public auto-property with get and set, and each
        /// one becomes a Maps entry without being listed anywhere else. A new property needs no
        /// registration, but its type must be one of the six TypeNames keys or construction throws.
        /// Its name, spelled and cased exactly as declared, becomes both Name and DBName.
        /// </summary>
        public bool UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow { get; set; }
        /// <summary>
        /// Bool settings like this one and those that follow are labelled "bool" in Maps. Nothing
        /// in the class links related flags, so any mix of true and false can be set and saved
        /// together.
        /// </summary>
        public bool AktualizujZamowieniaTylkoZeStatusem { get; set; }
        /// <summary>
        /// Plain int, so 0 is both the unset default and a real value. Code reading it cannot tell
        /// the two apart.
        /// </summary>
        public int SklepPlatnosciPobierzDniWstecz { get; set; }
        /// <summary>
        /// SklepPlatnosciPobierzDniWstecz above is an int and this is a bool. They are separate
        /// Maps entries labelled "int" and "bool", and setting one leaves the other unchanged.
        /// </summary>
        public bool SklepPlatnosciPobierzTylkoNiewyslane { get; set; }
        public bool AdditionalFeesToOrderLines { get; set; }
        public bool UpdateVariantsPriceByMainProduct { get; set; }
        public bool EksportujPKWIU { get; set; }
        public bool NowaMetodaCzasyDostepnosci { get; set; }
        public bool SzukajTylkoPoSymbolu { get; set; }
        /// <summary>
        /// A string setting labelled "string" in Maps. Its default is null, not the empty string,
        /// so calling a string method on it without a null check throws NullReferenceException
        /// until a value is assigned.
        /// </summary>
        public string SubMiejsce { get; set; }
        public bool ReceiptWithOutDiffrent { get; set; }
        public bool ReceiptInERPOrder { get; set; }
        public bool ReplaceDostawaTekst { get; set; }
        public bool ZerujWirtualny { get; set; }
        public bool CzyStanWieleBaz { get; set; }
        public bool CzyOrdersWieleBaz { get; set; }
        public bool CzyMasterWieleBaz { get; set; }
        /// <summary>
        /// SubPrefix is a bool, while SubPrefixNazwa further down is a string. They are independent
        /// properties with separate DBNames, and the class does not require the string to be set
        /// when the bool is true.
        /// </summary>
        public bool SubPrefix { get; set; }
        /// <summary>
        /// Plain int with no range check here. Any int, including negatives, can be stored.
        /// </summary>
        public int ReservationType { get; set; }
        public bool KompletacjaZawsze { get; set; }
        public bool ZamUpdateWithOutRemoveLines { get; set; }
        public bool SearchAll { get; set; }
        public bool SearchPhone { get; set; }
        public bool DebugBSW { get; set; }
        public bool ZamUpdateBSW { get; set; }
        /// <summary>
        /// ZamUpdate, ZamUpdateBSW and ZamUpdateWithOutRemoveLines are three separate bools. The
        /// class sets no precedence or exclusivity between them, so all three can be true in one
        /// saved record.
        /// </summary>
        public bool ZamUpdate { get; set; }
        /// <summary>
        /// Kept exactly as assigned, with no trimming, length check or format check in this class.
        /// </summary>
        public string AllegroKonto { get; set; }
        public string ZamWyroznik { get; set; }
        public string SubPrefixNazwa { get; set; }
        public bool BrakiZwrot { get; set; }
        /// <summary>
        /// The DBName equals this identifier letter for letter. Renaming the property, even to
        /// change one letter, changes the DBName that Open and Save receive for it.
        /// </summary>
        public bool OrderPurchisePrice { get; set; }
        public bool DeliveryWithPayments { get; set; }
        public bool Attribut2Uwaga { get; set; }
        public bool Attribut2Description { get; set; }
        /// <summary>
        /// GetPurchasePrice and SetPurchasePrice are independent flags. Both, either or neither can
        /// be true.
        /// </summary>
        public bool GetPurchasePrice { get; set; }
        public bool SetPurchasePrice { get; set; }
        public bool OrderPaymentsHistory { get; set; }
        public string SelectedOrderSource { get; set; }
        public string WykluczeniaSkladnikow { get; set; }
        public bool IAIOrderReservation { get; set; }
        public bool BezStatusu { get; set; }
        public bool StatusMagazyn { get; set; }
        public bool SendMail { get; set; }
        public bool SubProduktUpdate { get; set; }
        public bool SubParujAtrybuty { get; set; }
        public bool SubCenaUpdate { get; set; }
        public bool SubZamBrutto { get; set; }
        public bool SubRabatKlienta { get; set; }
        /// <summary>
        /// This run of properties starts with a lower-case letter. Reflection keeps the case, so
        /// the Maps entry's Name and DBName are "tylkoKategorie", not "TylkoKategorie".
        /// TylkoStanSprzedazy a few lines down keeps its capital T in the same way.
        /// </summary>
        public bool tylkoKategorie { get; set; }
        public bool tylkoNazwa { get; set; }
        public bool tylkoCena { get; set; }
        public bool tylkoWage { get; set; }
        public bool dodajPW { get; set; }
        public bool NowyAlgorytmProdukty { get; set; }
        public bool ProduktJakoUsluga { get; set; }
        public bool ProduktEAN { get; set; }
        public bool tylkoZdjecia { get; set; }
        public bool bezCenyZakupu { get; set; }
        public bool tylkoOpis { get; set; }
        public bool tylkoOpisSkrocony { get; set; }
        public bool tylkoEAN { get; set; }
        public bool tylkoURL { get; set; }
        public bool TylkoStanSprzedazy { get; set; }
        /// <summary>
        /// CenaArtykulu is an int, labelled "int" in Maps, unlike the flags around it. Code that
        /// branches on it must compare it with a number.
        /// </summary>
        public int CenaArtykulu { get; set; }
        public bool SymbolToId { get; set; }
        public bool PustyNipDetal { get; set; }
        public bool NieZaznaczajJakoDetalJesliNIPPusty { get; set; }
        public string PrefiksSymboluKontrahenta { get; set; }
        /// <summary>
        /// Pracownik is an int, and PracownikName further down is a string. They are separate
        /// settings, and assigning one leaves the other as it was.
        /// </summary>
        public int Pracownik { get; set; }
        public int ReceiptCategory { get; set; }
        public int InvoiceCategory { get; set; }
        public int ReceiptDefaultPayment { get; set; }
        public int InvoiceDefaultPayment { get; set; }
        /// <summary>
        /// ReceiptChangeStatus and InvoiceChangeStatus sit together but are independent. Nothing
        /// here copies one into the other.
        /// </summary>
        public int ReceiptChangeStatus { get; set; }
        public int InvoiceChangeStatus { get; set; }
        public int SubPlatnosc { get; set; }
        /// <summary>
        /// These B2B ints sit apart from the string B2B settings further down, such as B2BUser and
        /// B2BReseller. The differing types give them the Maps labels "int" and "string".
        /// </summary>
        public int B2BOutputDocument { get; set; }
        public int B2BPaymentCustomer { get; set; }
        public int B2BPaymentReseller { get; set; }
        public int FlagaBraki { get; set; }
        public int StatusPrzyjecia { get; set; }
        public int TagPrzyjecia { get; set; }
        public int TagUniewaznienia { get; set; }
        public int StatusUniewaznienia { get; set; }
        public int StatusZakonczenia { get; set; }
        public int TagZakonczenia { get; set; }
        /// <summary>
        /// This and the other List properties start as null, not empty. Readers must handle null
        /// before iterating or calling Count.
        /// </summary>
        public List<int> StatusRemove { get; set; }
        /// <summary>
        /// The getter returns the stored list reference itself. A caller that calls Add or Remove
        /// on it changes this instance's setting directly, and that change is what the next Save
        /// sees.
        /// </summary>
        public List<int> StatusRW { get; set; }
        public List<int> StatusPobrania { get; set; }
        public List<int> StatusAktualizacji { get; set; }
        /// <summary>
        /// Holds strings, unlike the List&lt;int&gt; status lists around it. Callers must not mix
        /// the two element types when copying between them.
        /// </summary>
        public List<string> SendInvoicePayment { get; set; }
        /// <summary>
        /// StatusAktualizacjiProgram is List&lt;string&gt;, while StatusAktualizacji just above is
        /// List&lt;int&gt;. Despite the similar names, a value from one cannot be assigned to the
        /// other without converting each element.
        /// </summary>
        public List<string> StatusAktualizacjiProgram { get; set; }
        /// <summary>
        /// Null and an empty list are different states. Code that only checks Count will throw on
        /// null.
        /// </summary>
        public List<int> UpdateOrderOnlyWithStatus { get; set; }
        /// <summary>
        /// InvoiceErpStatus and ReceiptErpStatus are separate properties. If the same list object
        /// is assigned to both, they share it, and an Add through either shows up in both until one
        /// is replaced.
        /// </summary>
        public List<string> InvoiceErpStatus { get; set; }
        public List<string> ReceiptErpStatus { get; set; }
        /// <summary>
        /// SubMagazyn and DropShippingMagazyn are independent ints. Changing one does not change
        /// the other.
        /// </summary>
        public int SubMagazyn { get; set; }
        public int DropShippingMagazyn { get; set; }
        public int ZamKategoria { get; set; }
        /// <summary>
        /// PoziomCenowyText and PoziomCenowy are both strings with no link kept between them.
        /// Setting one leaves the other null or at its earlier value.
        /// </summary>
        public string PoziomCenowyText { get; set; }
        public string PoziomCenowy { get; set; }
        public string FieldShopNumber { get; set; }
        public string InvoiceWZPrinter { get; set; }
        public string InvoicePrinter { get; set; }
        public string ReceiptPrinter { get; set; }
        public int GrupaKontrahenta { get; set; }
        public string CennikLEO { get; set; }
        public string CennikKontrahenta { get; set; }
        public string PracownikName { get; set; }
        /// <summary>
        /// The Pw strings from here through PwWiazanieKrzyzowe, and the later Pw group, are each
        /// their own Maps entry labelled "string". Each starts as null, and none is derived from
        /// another.
        /// </summary>
        public string PwPromocja { get; set; }
        public string PwNowosc { get; set; }
        public string PwStart { get; set; }
        public string PwBestseller { get; set; }
        public string PwPole1 { get; set; }
        public string PwPole2 { get; set; }
        public string PwPole3 { get; set; }
        public string PwPole4 { get; set; }
        public string PwWiazanieKrzyzowe { get; set; }
        /// <summary>
        /// This bool sits beside the string PwWiazanieKrzyzowe. The class does not require the
        /// string when the bool is true, so every combination of the two can be saved.
        /// </summary>
        public bool CzyWiazanieKrzyzowe { get; set; }
        public string EmoStan { get; set; }
        public string EmoDostawca { get; set; }
        /// <summary>
        /// Depth, width and height are declared as strings, so any text can be stored. A reader
        /// that needs a number has to parse it and deal with null or text that does not parse.
        /// </summary>
        public string ProduktyDepth { get; set; }
        public string ProduktyWidth { get; set; }
        public string ProduktyHeight { get; set; }
        public string ProduktyLokalizacja { get; set; }
        public string DefaultReport { get; set; }
        public string DefualtCurrency { get; set; }
        public string ebayNick { get; set; }
        public string ebayPochodzenie { get; set; }
        public string PwZapowiedz { get; set; }
        public string PwDostawa { get; set; }
        public string PwWyprzedaz { get; set; }
        public string PwSpedytor { get; set; }
        public string PwGabaryt { get; set; }
        public string PwNegocjacja { get; set; }
        public string PwMinimalna { get; set; }
        /// <summary>
        /// Plain int. 0 is the default whenever the value was never assigned.
        /// </summary>
        public int Aktualizacja { get; set; }
        /// <summary>
        /// WyborZnacznika and InvoiceType are ints labelled "int" in Maps. The class gives no
        /// meaning to particular numbers and accepts any int.
        /// </summary>
        public int WyborZnacznika { get; set; }
        public int InvoiceType { get; set; }
        public bool InvoiceAllInvoice { get; set; }
        public bool InvoiceChangeField2 { get; set; }
        public bool ReceiptChangeField2 { get; set; }
        public bool TylkoCenaZakupu { get; set; }
        public bool OpisParametrMojaKonfiguracja { get; set; }
        public bool OpisW2S { get; set; }
        public bool TylkoCenaZakupuNarzut { get; set; }
        public bool Nazwa2opis { get; set; }
        public bool NieNaliczajMarz { get; set; }
        public bool ProduktyRoznicaAktualizacji { get; set; }
        public bool UkryjProdukty { get; set; }
        public bool GroupPrices { get; set; }
        public bool TylkoZaktualizowane { get; set; }
        public bool TylkoZamowieniaOplacone { get; set; }
        public bool StanCena { get; set; }
        public bool StanyProdukty { get; set; }
        public bool NotSentOrders { get; set; }
        public bool AddPlatnik { get; set; }
        /// <summary>
        /// AddCustomerKSEF is an int among bool flags, so its Maps label is "int", and assigning
        /// true or false to it does not compile.
        /// </summary>
        public int AddCustomerKSEF { get; set; }
        public bool NoPurchasePrice { get; set; }
        public bool UwagiObsluga { get; set; }
        public bool PoleObsluga { get; set; }
        /// <summary>
        /// Three settings share the ProduktyRoznica prefix with three different types: bool
        /// ProduktyRoznicaAktualizacji, this string, and int ProduktyRoznicaCzas further down. Each
        /// is its own Maps entry.
        /// </summary>
        public string ProduktyRoznicaJednostka { get; set; }

        /// <summary>
        /// PolePaczki through PoleSeparator form one group of strings. The group starting at
        /// PolePaczkiFakt repeats four of these names with a Fakt suffix. The two groups are
        /// independent, so filling one does not fill the other, and PoleSeparator has no Fakt
        /// counterpart.
        /// </summary>
        public string PolePaczki { get; set; }
        public string PoleData { get; set; }
        public string PoleSpedytor { get; set; }
        public string PolePlatnosc { get; set; }
        public string PoleSeparator { get; set; }

        public string PolePaczkiFakt { get; set; }
        public string PoleDataFakt { get; set; }
        public string PoleSpedytorFakt { get; set; }
        public string PolePlatnoscFakt { get; set; }
        /// <summary>
        /// A bool among the Fakt strings, matching PoleObsluga in the group above. It is labelled
        /// "bool" in Maps.
        /// </summary>
        public bool PoleObslugaFakt { get; set; }

        public bool NowaInstalacja { get; set; }
        public bool Niezaktualizowane { get; set; }
        public bool UpdateSoft { get; set; }
        public bool DeleteStatus { get; set; }
        public bool ExpParPola { get; set; }
        public bool ExpParCecha { get; set; }
        public bool NowaMetodaEksportuParametrow { get; set; }
        public bool UsunZdjeciaProduktuMagazyn { get; set; }
        public bool ExpParNormal { get; set; }
        public bool ParametrTextValue { get; set; }
        public bool ParameterDeleteOnUpdate { get; set; }
        public bool GabarytParametr { get; set; }
        public bool StockParametr { get; set; }
        public bool DisableModel { get; set; }
        public bool ExpAtrybut { get; set; }
        public bool ExpAtrybutPola { get; set; }
        public bool ExpAtrybutWaga { get; set; }
        public bool UsunAtrybutyBaza { get; set; }
        public bool ExpAtrybutMagazyn { get; set; }
        public bool NowaKategoria { get; set; }
        public bool OstatniaKategoria { get; set; }
        public bool PowiazanyNavi { get; set; }
        public bool PromocjaSubiekt { get; set; }
        public bool PromocjaHurt { get; set; }
        public bool UsunFaktury { get; set; }
        public bool GrupyOff { get; set; }
        public bool KategoriaOff { get; set; }
        public bool QtyProductDecimal { get; set; }
        /// <summary>
        /// CheckTriggery is a string, while WylaczTriggery below is a bool. They are separate
        /// entries with different labels.
        /// </summary>
        public string CheckTriggery { get; set; }
        public bool WylaczTriggery { get; set; }
        public bool UsunGradacjeProdukt { get; set; }
        public bool PowiazaneAllSettings { get; set; }
        public bool wysylajTylkozeSklepZamoCheckBox { get; set; }
        public bool PromocjaBezGlownej { get; set; }
        public bool BaseLinkerQtySet { get; set; }
        public bool UwagiWithoutNewLine { get; set; }
        public bool DebugPrintInvoice { get; set; }
        public bool AllOrdersIsInvoice { get; set; }
        public bool ReplaceItemToSet { get; set; }
        public bool DodajAktualizujOpisyAlternatywne { get; set; }
        public bool ZamienWariantyJakoProduktyProste { get; set; }
        public bool PobierzWszystkieProduktyPrzedAktualizacja { get; set; }
        public bool NieWysylajZamowieniaJesliBrakTowaruNaMagazynie { get; set; }
        /// <summary>
        /// Declared bool, so Maps labels it "bool" and it holds only true or false. AddOrderSource
        /// and SelectedOrderSource elsewhere are separate settings.
        /// </summary>
        public bool OrderSourceId { get; set; }
        public bool ChangeProductTax { get; set; }
        /// <summary>
        /// Plain int. A value of 0 is what an unassigned instance holds.
        /// </summary>
        public int ProduktyRoznicaCzas { get; set; }
        /// <summary>
        /// These six are strings, not ints, so whatever is written is kept as text. A reader that
        /// needs a number must parse it and handle null.
        /// </summary>
        public string DostepnoscCechaPoleBaza { get; set; }
        public string cbProdDostCzas { get; set; }
        public string cbProdNieCzas { get; set; }
        public string mTxtProdDostIle { get; set; }
        public string mTxtProdNieIle { get; set; }
        public string SeparatorAtrybutu { get; set; }
        /// <summary>
        /// Plain int with no bounds enforced by this class. Callers must validate it before using
        /// it as a count or size.
        /// </summary>
        public int IleSzybka { get; set; }
        /// <summary>
        /// Plain int with no bounds enforced here. Zero and negatives are accepted as stored.
        /// </summary>
        public int CzasPostoju { get; set; }
        /// <summary>
        /// Plain int. The default 0 is indistinguishable from an explicit 0.
        /// </summary>
        public int MaxQty { get; set; }
        /// <summary>
        /// ProductReserveForComponents through ReplaceMaxQty are ints with no range check here.
        /// ReplaceMaxQty and MaxQty above are separate values, and nothing keeps one above or below
        /// the other.
        /// </summary>
        public int ProductReserveForComponents { get; set; }
        public int ProductReserve { get; set; }
        public int PackageLastDays { get; set; }
        public int ReplaceMaxQty { get; set; }
        /// <summary>
        /// Each Sklep name, symbol and price string maps one-to-one to a Maps entry labelled
        /// "string". The numbered SklepCenaNetto properties run from 3 to 9; no 1 or 2 is declared.
        /// </summary>
        public string SklepNazwaProduktu { get; set; }
        public string SklepSymbolProduktu { get; set; }
        public string SklepSkroconyProduktu { get; set; }
        public string SklepCenaDetal { get; set; }
        public string SklepCenaHurt { get; set; }
        public string SklepCenaPromo { get; set; }
        public string SklepCenaSRP { get; set; }
        public string SklepCenaNetto3 { get; set; }
        public string SklepCenaNetto4 { get; set; }
        public string SklepCenaNetto5 { get; set; }
        public string SklepCenaNetto6 { get; set; }
        public string SklepCenaNetto7 { get; set; }
        public string SklepCenaNetto8 { get; set; }
        public string SklepCenaNetto9 { get; set; }
        /// <summary>
        /// Lower-case first letter, carried as written into Name and DBName. It is a string, not a
        /// number.
        /// </summary>
        public string wagaProduktu { get; set; }
        public string NazwaProducenta { get; set; }
        public bool NieDodawajPrefiksuDoSymboluOdDystrybutora { get; set; }
        public bool ProductCheckSlave { get; set; }
        public bool AddQty1000 { get; set; }
        public bool ProductRemoveSlave { get; set; }
        public bool SklepEksportBrutto { get; set; }
        public bool SklepEksportZdjecia { get; set; }
        public bool SklepTylkoStan { get; set; }
        public bool SklepBezZestawu { get; set; }
        public bool SklepSymbolFK { get; set; }
        public bool ReplaceSKU { get; set; }
        public bool SklepUpdateSameSKU { get; set; }
        public bool ProducentTowaruJakoDostawca { get; set; }
        public bool BezParametrowJakoCech { get; set; }
        public bool WyslijDodatkoweKodyDoProduktu { get; set; }
        public bool SearchHandlowy { get; set; }
        public bool CzyKodKreskowyZamowienia { get; set; }
        public bool OrderUpdatePurchasePrice { get; set; }
        public bool AlwaysOrderId { get; set; }
        public bool ValidateTAXNumber { get; set; }
        /// <summary>
        /// chkBezPromocji and SklepBezPromocji further down are separate bools. Setting one does
        /// not set the other.
        /// </summary>
        public bool chkBezPromocji { get; set; }
        public bool FiltrProducent { get; set; }
        public bool FiltrDostawca { get; set; }
        public bool FiltrGrupa { get; set; }
        public bool GreaterThan20Char { get; set; }
        public bool DostawcaJakoCecha { get; set; }
        public bool ProducentGrupa { get; set; }
        public bool PoleKategoria { get; set; }
        public bool NowyDetal { get; set; }
        public bool EdycjaKontr { get; set; }
        public bool KontrahentNIPmail { get; set; }
        public bool MakeTheProductionOrder { get; set; }
        public bool KontrahentNIPName { get; set; }
        public bool KontrahentPoziom { get; set; }
        public bool KontrahentPlatnosc { get; set; }
        public bool AllowChangeEmailAsDefaultContact { get; set; }
        public bool AddressWithOutAPI { get; set; }
        public bool AllowChangeEmail { get; set; }
        public bool AktualizujTelefon { get; set; }
        public bool TylkoAdresGlowny { get; set; }
        public bool Adres2NoChange { get; set; }
        public bool AdresNoChange { get; set; }
        public bool DiscountPriceLevel { get; set; }
        public bool RabatyLEO { get; set; }
        public bool PaczkomatAdres { get; set; }
        /// <summary>
        /// IsIndependentInvoice and IsIndependentReceipt are separate flags with no mutual rule
        /// enforced here.
        /// </summary>
        public bool IsRecznaNumeracjaInvoice { get; set; }
        public bool IsIndependentInvoice { get; set; }
        public bool IsIndependentReceipt { get; set; }
        public bool NiedodawajProZam { get; set; }
        public bool BlokujZamProdukt { get; set; }
        public bool MM { get; set; }
        public bool ZamSklepInternetowy { get; set; }
        public bool IMPE_ART_EXTRA { get; set; }
        public bool ZamZaliczka { get; set; }
        public bool StanBezRezerwacji { get; set; }
        public bool AddOnlyNewProduct { get; set; }
        public bool RabatWcennikuPromocja { get; set; }
        public bool ProduktStanMinimalny { get; set; }
        public bool ZeroPrice { get; set; }
        /// <summary>
        /// Independent of StanBezRezerwacji above. Both flags can be true or false in any
        /// combination.
        /// </summary>
        public bool StanBezRezerwacjiZUwzglednieniemOdbiorcow { get; set; }
        public bool VATzZestawu { get; set; }
        public bool RozbijSkladniki { get; set; }
        public bool QtyGreaterThanZero { get; set; }
        public bool OrdersOnlyUpdatePackage { get; set; }
        public bool VATDostawa { get; set; }
        public bool szukajPoKodzieEAN { get; set; }
        public bool ZamienSymbolWariantuNaWlasciwy { get; set; }
        public bool ZamienSymbolWariantuNaWlasciwyBezWartosci { get; set; }
        public bool EksportujDoPlikuZamiastDoSklepu { get; set; }
        public bool EksportujDoPlikuZamiastDoSklepuAlternatywa { get; set; }
        /// <summary>
        /// A plain string next to the bool above it. The class does not check that a value is
        /// present when EksportujDoPlikuZamiastDoSklepuAlternatywa is true, nor does it check its
        /// content.
        /// </summary>
        public string EksportujDoPlikuZamiastDoSklepuAlternatywaSciezka { get; set; }
        public bool DystrybutorJakoDostawca { get; set; }
        public bool KursSubiekt { get; set; }
        public bool VATzSubiekt { get; set; }
        public bool JMzSubiekt { get; set; }
        public bool FlagazProduktu { get; set; }
        public bool GetAuctionAllegro { get; set; }
        public bool RetailInvoice { get; set; }
        public bool IsSendShopReceipt { get; set; }
        public bool IsSendShopInvoice { get; set; }
        public bool UslugaJednorazowa { get; set; }
        public bool UslugaJednorazowaJezeliNieMa { get; set; }
        public bool PodmienMagazyn { get; set; }
        public bool SklepBezPromocji { get; set; }
        /// <summary>
        /// Stan and the two strings after it are text, while CzyStan and StanyProdukty elsewhere
        /// are bools. The shared prefix creates no link between them in code.
        /// </summary>
        public string Stan { get; set; }
        public string StanOnlyReservation { get; set; }
        public string StanWieleBaz { get; set; }
        public string DataPrzetwarzaniaAtrybutow { get; set; }
        public int AktualizacjaWatki { get; set; }
        public string SelloDB { get; set; }
        public bool Sello { get; set; }
        /// <summary>
        /// errSystem and errDB start with lower case. Their DBNames keep that case exactly.
        /// </summary>
        public bool errSystem { get; set; }
        public bool errDB { get; set; }
        public bool Zaokraglij { get; set; }
        public bool Grosik { get; set; }
        public bool Grosiczek { get; set; }
        public bool FiltrujZakupPerDystrybutor { get; set; }
        public bool FiltrujStanPerDystrybutor { get; set; }
        public bool OplataLarge { get; set; }
        public string SklepCecha { get; set; }
        public string SklepCechaWartosc { get; set; }
        public bool SklepObsluga { get; set; }
        public string UpdateSoftData { get; set; }
        public bool CechyPolaDodatkowe { get; set; }
        public bool CechyTabeleDodatkowe { get; set; }
        /// <summary>
        /// MagDoSklepu and MagazynB2B are ints, while CennikB2B below is a string. Each is saved as
        /// its own entry.
        /// </summary>
        public int MagDoSklepu { get; set; }
        public int MagazynB2B { get; set; }
        public string CennikB2B { get; set; }
        public bool NieUsuwajPlikow { get; set; }
        public bool EksportParametr { get; set; }
        public bool OpisParametr { get; set; }
        public bool Wyprzedaz { get; set; }
        public bool PodmienZamiennik { get; set; }
        public bool ZamBezPlatnosci { get; set; }
        /// <summary>
        /// Link and Opis are ints, while OpisParametr, OpisGwarancja and the other Opis-prefixed
        /// settings are bools. Their Maps labels differ accordingly, and code must not treat Opis
        /// as a switch.
        /// </summary>
        public int Link { get; set; }
        public int Opis { get; set; }
        public bool PorownajCeny { get; set; }
        public bool OpisGwarancja { get; set; }
        public bool Dostepnosc { get; set; }
        public string AzymutKatalog { get; set; }
        /// <summary>
        /// MagProd, KatProd and CenyProd are ints labelled "int" in Maps, with no range check here.
        /// </summary>
        public int MagProd { get; set; }
        public int KatProd { get; set; }
        public int CenyProd { get; set; }
        public string CechyFTP { get; set; }
        public string CechyHTTP { get; set; }
        public bool MapKatAsort { get; set; }
        public bool PrzeliczajOdBrutto { get; set; }
        public bool StanWieleFirm { get; set; }
        /// <summary>
        /// FiltrCena is a string, and FiltrCeny further down is an int. The names differ by one
        /// letter and are separate Maps entries with different labels.
        /// </summary>
        public string FiltrCena { get; set; }
        public string Jezyk { get; set; }
        public string WalutaSklep { get; set; }
        public string FiltrDostepnosc { get; set; }
        public string SklepOpisProduktu { get; set; }
        public bool SklepOpisW2S { get; set; }
        public bool PrzeliczajDomyslnaJM { get; set; }
        public bool KontrahentSymbol { get; set; }
        public bool Aktualizacja_produkty_sklep { get; set; }
        public bool NazwaWopisie { get; set; }
        public int UzytkownikId { get; set; }
        public int FiltrCeny { get; set; }
        public int KlasyfikacjaKontrahenta { get; set; }
        public int PoziomCenKontrahenta { get; set; }
        /// <summary>
        /// CzyStanWieleFirm and StanWieleFirm above are two bools with no rule tying them together.
        /// Either can be true alone.
        /// </summary>
        public bool CzyStanWieleFirm { get; set; }
        public bool VATEU { get; set; }
        public bool PorownajKilka { get; set; }
        public bool AtrybutZero { get; set; }
        public bool WidokZero { get; set; }
        public bool WykluczeniaSymbolu { get; set; }
        public bool WlaczMapowanieStatusow { get; set; }
        public bool WlaczMapowanieStatusowNextStep { get; set; }
        public bool KatDystrybutor { get; set; }
        public bool NieAktProdWBazie { get; set; }
        public bool NieZbierzRozmiary { get; set; }
        public bool MapowanieKategoriiPriorytet { get; set; }
        public int StanMini { get; set; }
        public bool WyslijSrp { get; set; }
        public bool CzyNazwa { get; set; }
        public bool CzyOpis { get; set; }
        public bool CzyKrotkiOpis { get; set; }
        public bool CzySEO { get; set; }
        public bool CzyProducent { get; set; }
        public bool UsunKategorie { get; set; }
        public bool CzyKategoria { get; set; }
        public bool CzyJM { get; set; }
        public bool CzyCena { get; set; }
        public bool CzyCenaSRP { get; set; }
        public bool CzyCenaSRPBrutto { get; set; }
        public bool CzyStan { get; set; }
        public bool CzyWaga { get; set; }
        public bool CzyEAN { get; set; }
        public bool SyliusChannelDefault { get; set; }
        public bool CzyWidocznosc { get; set; }
        public bool CzyDostepnosc { get; set; }
        public bool CzyCzasDostepnosci { get; set; }
        public bool CzyVAT { get; set; }
        public bool CzyWymiary { get; set; }
        public bool Dieta { get; set; }
        public bool KontrahentJednorazowy { get; set; }
        public bool NumeracjaNaMagazyn { get; set; }
        public bool KontrahentFirmaImieNazwisko { get; set; }
        public bool UzyjMiejscaKontaktu { get; set; }
        public bool WithOutEmployee { get; set; }
        public bool WithOutPhone { get; set; }
        public bool CzyPriorytety { get; set; }
        public bool CzyDodatkoweOpcjeProduktu { get; set; }
        public bool CechaPromocja { get; set; }
        public bool CechaWyprzedaz { get; set; }
        public bool DostawcaOdbiorca { get; set; }
        /// <summary>
        /// ChangeShopStatus through TimeReceipt are ints. Each is stored and returned as the exact
        /// int assigned, with no conversion or range check in this class.
        /// </summary>
        public int ChangeShopStatus { get; set; }
        public int PackStatus { get; set; }
        public int KategoriaDomyslna { get; set; }
        public int InvoicesFromBefore { get; set; }
        public int ShopExportStatus { get; set; }
        public int ZamowieniaZPrzed { get; set; }
        public int PobierzProduktyNieaktualizowaneSprzedDni { get; set; }
        public int InvoiceDownload { get; set; }
        public int ReceiptDownload { get; set; }
        public int TimeReceipt { get; set; }
        public bool CompanyShopId { get; set; }
        /// <summary>
        /// CzyDomyslnaWartoscWidocznosc and DomyslnaWartoscWidocznosc are two independent bools;
        /// the class does not make the second depend on the first. CzySEOERP and SEOERP below
        /// follow the same pattern.
        /// </summary>
        public bool CzyDomyslnaWartoscWidocznosc { get; set; }
        public bool DomyslnaWartoscWidocznosc { get; set; }
        public bool ExceededSymbol { get; set; }
        public bool GroupOrders { get; set; }
        public bool CzySEOERP { get; set; }
        public bool SEOERP { get; set; }
        public bool JednorazowaSymboldoOpisu { get; set; }
        public bool ZestawJezeliNieMa { get; set; }
        public bool SymbolAutoSubiekt { get; set; }
        public bool OrderSkipDiscount { get; set; }
        public bool DostawaZero { get; set; }
        public bool CheckERPNumber { get; set; }
        public bool GUSCheckNIP { get; set; }
        /// <summary>
        /// PrefixProdukt and SymbolKosztowDostawy are strings that start as null. They are stored
        /// without checks.
        /// </summary>
        public string PrefixProdukt { get; set; }
        public string SymbolKosztowDostawy { get; set; }
        public bool PowiazanieAtrybutowPoIdArtykulu { get; set; }
        public bool BlokujFaktZamBezPDF { get; set; }
        public bool UsunRealizacja { get; set; }
        /// <summary>
        /// Declared long, unlike the other id-like settings, which are int. Assigning it to an int
        /// needs an explicit cast and may overflow.
        /// </summary>
        public long SubOddzial { get; set; }
        /// <summary>
        /// A string, while PrzeliczajNaGlownaJM and TranslacjaJednostekMiar below are bools. No
        /// rule here connects them.
        /// </summary>
        public string DomyslnaJednostka { get; set; }
        public bool PrzeliczajNaGlownaJM { get; set; }
        public bool TranslacjaJednostekMiar { get; set; }
        public bool KrajDoAmazonPodWyroznikRedCart { get; set; }
        public bool PriceZeroWarehouseZero { get; set; }
        public bool UpdatePriceWarehoseZero { get; set; }
        public bool ZamienSymbolNaKodKreskowy { get; set; }
        public bool poIndeksieProducenta { get; set; }
        /// <summary>
        /// The Szybka flags are independent bools. IleSzybka, declared earlier as an int, is a
        /// separate setting that none of them changes.
        /// </summary>
        public bool CzyVATSzybka { get; set; }
        public bool CzyCenaSzybka { get; set; }
        public bool CzyCenaSzybkaAtr { get; set; }
        public bool CzySRPSzybka { get; set; }
        public bool CzyStanSzybka { get; set; }
        public bool CzyWidokSzybka { get; set; }
        public bool CzyStatusSzybka { get; set; }
        public bool CzyCzasSzybka { get; set; }
        public bool CzyPolecany { get; set; }
        public bool SendPurchasePrice { get; set; }
        public bool SendQuantitySold { get; set; }
        public bool WithOutMargin { get; set; }
        public bool PrzeliczBruttoNaNetto { get; set; }
        public bool MontazKompletow { get; set; }
        public bool MMOneToOne { get; set; }
        public bool MMDoNotExplodeBundle { get; set; }
        public bool MMPrzezSfera { get; set; }
        public bool MontazKompletowPodKonfig { get; set; }
        public bool OnlyCompany { get; set; }
        public bool CzyWymusicSymbolBezNip { get; set; }
        public bool CzyZamienicNIPNaPusty { get; set; }
        public bool CzyWymusicSymbolKontrahenta { get; set; }
        public bool InvoiceOrRecieptOnlyPoland { get; set; }
        public bool InvoiceOrRecieptIfTaxNumberCompanyEmpty { get; set; }
        public bool CzyNieZmieniacAdresuDlaWymuszonegoKontr { get; set; }
        public bool CustomerFirstName { get; set; }
        public bool CustomerField { get; set; }
        /// <summary>
        /// A string that is independent of the bool CzyWymusicSymbolKontrahenta above. It can stay
        /// null while that flag is true.
        /// </summary>
        public string SymbolWymuszonegoKontrahenta { get; set; }
        public string B2BUser { get; set; }
        /// <summary>
        /// Stored as a plain string property. It is carried in memory and passed along like any
        /// other setting.
        /// </summary>
        public string B2BPwd { get; set; }
        public string B2BReseller { get; set; }
        /// <summary>
        /// B2BCustomerName through B2BCustomer are eleven independent strings, each null until
        /// assigned and each its own Maps entry.
        /// </summary>
        public string B2BCustomerName { get; set; }
        public string B2BCustomerCity { get; set; }
        public string B2BCustomerMail { get; set; }
        public string B2BCustomerPhone { get; set; }
        public string B2BCustomerFirstName { get; set; }
        public string B2BCustomerLastName { get; set; }
        public string B2BCustomerPostCode { get; set; }
        public string B2BCustomerAdress { get; set; }
        public string B2BCustomerAdressLok { get; set; }
        public string B2BCustomerAdressNr { get; set; }
        public string B2BCustomer { get; set; }
        /// <summary>
        /// B2BFirmaId is an int, while B2Bdb below is a string. They are kept and saved separately.
        /// </summary>
        public int B2BFirmaId { get; set; }
        public string B2Bdb { get; set; }
        public string ExportCustomersDiscount { get; set; }
        public bool MistralDesc { get; set; }
        public bool DocsMultipleEmail { get; set; }
        public bool KompletGrosz { get; set; }
        public bool KompletMergeLines { get; set; }
        public bool KompletPlus { get; set; }
        public bool SendReceipt2Invoice { get; set; }
        public bool ReplacePurchasePrice { get; set; }
        public bool EnableUrlEncode { get; set; }
        public bool RemoveDuplicateProduct { get; set; }
        public bool FlagInputUpdateWithOut { get; set; }
        public bool NoCheckOryginal { get; set; }
        public bool DropShippingPurchasePrice { get; set; }
        /// <summary>
        /// The B2B and DropShipping flags in this block are independent. B2BEnable and
        /// DropShippingEnable do not switch the others on or off in this class.
        /// </summary>
        public bool B2BDebug { get; set; }
        public bool B2BPurchasePrice { get; set; }
        public bool B2Bone2one { get; set; }
        public bool B2BEnable { get; set; }
        public bool DropShippingOne2One { get; set; }
        public bool DropShippingSendNote { get; set; }
        public bool DropShippingEnable { get; set; }
        public bool NumberZKField1 { get; set; }
        public bool NoCheckOryginals2s { get; set; }
        public bool ReplaceLinesWithRemove { get; set; }
        public bool ReplaceLines { get; set; }
        public bool RozbijZamNaPodstawieZaawansRotacji { get; set; }
        public bool MontazKompletowSpozaZamowien { get; set; }
        public bool SearchParametr { get; set; }
        public bool SprawdzRezewacje { get; set; }
        public bool WyslijOpcjeDoProduktowRedcart { get; set; }
        public bool ReplaceSKUfromIDinShop { get; set; }
        public bool AddQuantityToAdditionalFields { get; set; }
        public bool MultiWarianty { get; set; }
        public bool AtrybutWartoscSymbol { get; set; }
        public bool FormOnlyInvoiceEmail { get; set; }
        public bool OrderWithOutSortID { get; set; }
        public bool OrdersOnlyUpdateStatus { get; set; }
        public bool OrdersOnlyUpdatePaid { get; set; }
        public bool TaxVIES { get; set; }
        public bool BreakTheKitByPrice { get; set; }
        public bool BreakTheKitByPercentage { get; set; }
        public bool Kompensata { get; set; }
        public bool FormOnlyReceipt { get; set; }
        public bool ZamDataRealizacji { get; set; }
        public bool AvailabilityField { get; set; }
        public bool AlwaysItem { get; set; }
        public bool NotSent { get; set; }
        public bool FormOnlyReceiptEmail { get; set; }
        public bool FormOnlyInvoice { get; set; }
        public bool ProductsWithOutVerificationEAN { get; set; }
        public bool MMOdlozonySkutekMagazynowy { get; set; }
        public bool UsunWygenerowanePDFDok { get; set; }
        public bool InvoiceOrderCategory { get; set; }
        public bool InvoiceWithOutDiffrent { get; set; }
        public bool InvoiceSendMail { get; set; }
        public bool InvoiceInERPOrder { get; set; }
        public bool InvoiceOrginalData { get; set; }
        public bool AddInvoice { get; set; }
        public bool ReceiptToInvoice { get; set; }
        public bool InvoiceNetto { get; set; }
        /// <summary>
        /// ReceiptPostponeEffect, SposobLiczeniaKompletow and InvoicePostponeEffect are ints taken
        /// as assigned.
        /// </summary>
        public int ReceiptPostponeEffect { get; set; }
        public int SposobLiczeniaKompletow { get; set; }
        public int InvoicePostponeEffect { get; set; }
        public bool InvoiceOnly { get; set; }
        /// <summary>
        /// Starts as null like the other lists. Callers must check for null before adding to it or
        /// iterating it.
        /// </summary>
        public List<int> InvoiceStatus { get; set; }
        /// <summary>
        /// A List&lt;int&gt; separate from InvoiceStatus above. Assigning one list object to both
        /// makes them share it.
        /// </summary>
        public List<int> ReceiptStatus { get; set; }
        public bool ReceiptOnlyPaid { get; set; }
        public bool ReceiptOnlyOrderExist { get; set; }
        public bool InvoiceOnlyOrderExist { get; set; }
        public bool InvoiceOnlyPaid { get; set; }
        /// <summary>
        /// WzorFaktur through ReceiptDepartament are ints. Matching Invoice and Receipt pairs are
        /// not kept equal.
        /// </summary>
        public int WzorFaktur { get; set; }
        public int InvoiceWarehouse { get; set; }
        public int InvoiceFiltrSeries { get; set; }
        public int ReceiptFiltrSeries { get; set; }
        public int InvoiceSeries { get; set; }
        public bool RecoveryOrders { get; set; }
        public int InvoiceCorrectingSeries { get; set; }
        public int InvoiceDepartament { get; set; }
        public int ReceiptWarehouse { get; set; }
        public int ReceiptDepartament { get; set; }
        public bool UpdateWithOutAttribute { get; set; }
        public bool MultiplicationWarehouse { get; set; }
        public bool SzukajPoKodzieKreskowymProdukty { get; set; }
        public bool UwzglednijRezerwacjePrzyPodmianie { get; set; }
        public bool BezSymbolu { get; set; }
        /// <summary>
        /// ReceiptType is an int, separate from the int InvoiceType declared earlier.
        /// </summary>
        public int ReceiptType { get; set; }
        /// <summary>
        /// Declared long. The default 0 is what a fresh instance holds before a value is assigned.
        /// </summary>
        public long LastLogId { get; set; }
        /// <summary>
        /// ReceiptPriceId through InvoiceFiskalBrand are ints labelled "int". Their numbers are not
        /// interpreted here.
        /// </summary>
        public int ReceiptPriceId { get; set; }
        public int InvoicePriceId { get; set; }
        public int InvoiceUrzadzenieFiskalne { get; set; }
        public int InvoiceKontrolaRezerwacji { get; set; }
        public int ReceiptUrzadzenieFiskalne { get; set; }
        public int ReceiptFiscalBrand { get; set; }
        public int InvoiceFiskalBrand { get; set; }
        public bool WylaczRaportZamowien { get; set; }
        public bool WylaczRaportDokumentowFaktur { get; set; }
        public bool SendIvoiceReport { get; set; }
        public bool SendOrdersErrorReport { get; set; }
        public bool SendOrdersReport { get; set; }
        public bool SendReceiptReport { get; set; }
        public bool RaportUsunPo3Dni { get; set; }
        public bool AdresDostawyzKontrahenta { get; set; }
        public bool ZamLastId { get; set; }
        public bool MMZeSkutkiemNaZrodlowym { get; set; }
        public bool RemoveLinkedProduct { get; set; }
        public bool RozbijKosztyTransportu { get; set; }
        public bool CzyRabatZawyzajacyCene { get; set; }
        public bool DebugMode { get; set; }
        public bool RemoveJS { get; set; }
        public bool NL2BR { get; set; }
        public bool UsunOpisZBazyW2S { get; set; }
        /// <summary>
        /// A string kept as assigned. Its content is not parsed or compared in this class.
        /// </summary>
        public string WersjaNexo { get; set; }
        public bool AdditionalPaymentFields { get; set; }
        public bool SendDocOnlyCurrentWarehouse { get; set; }
        public bool SendDocOnlyShopStatus { get; set; }
        public bool SendDocOnlyRelatedToOrders { get; set; }
        public bool InvoiceNoPrinterReceipt { get; set; }
        public bool GroupByMail { get; set; }
        public bool UpdateOrderWithoutPayments { get; set; }
        public bool OrderInsertPaid { get; set; }
        public bool AddOrderPayment { get; set; }
        /// <summary>
        /// OtherSKU is a string, and ChangeSKU below is a bool. OtherJM and ChangeJM further down
        /// follow the same pattern, and the class enforces no link between either pair.
        /// </summary>
        public string OtherSKU { get; set; }
        public bool ChangeSKU { get; set; }
        public bool SendCNAsDimension { get; set; }
        public bool ReplaceLokalizacja { get; set; }
        public string OtherJM { get; set; }
        public bool ChangeJM { get; set; }
        public bool AlwaysAddNewDeliveryAddress { get; set; }
        public bool InvoiceReplaceCustomer { get; set; }
        /// <summary>
        /// PayFlagChange and PayFlagCurrent are ints. FullPayFlagChange, NotPaidFlagChange and the
        /// other flag-change ints elsewhere are separate entries.
        /// </summary>
        public int PayFlagChange { get; set; }
        public int PayFlagCurrent { get; set; }
        public bool B2BWyslijDaneJakoWysylka { get; set; }
        public bool KompletPlusBlock { get; set; }
        public bool SKUforSylius { get; set; }
        public bool InvoiceKrajowawWalucie { get; set; }
        public bool RozbijaSKU { get; set; }
        public bool PoliczSkladnikizeWszystkichMagazynow { get; set; }
        public bool ReplaceCompanyName { get; set; }
        public bool WysylajPowiadomieniaKSEFEmail { get; set; }
        public bool KompletZaZero { get; set; }
        public bool WithOutDeliveryCost { get; set; }
        public bool InvoiceSU2WZ { get; set; }
        public bool PaidOrdersOnly { get; set; }
        public bool ReplaceMainAddress { get; set; }
        public bool DiffrentPromotionInShoper { get; set; }
        public bool Name2Description { get; set; }
        public int FullPayFlagChange { get; set; }
        public int FlagsBeforeDays { get; set; }
        public bool InvoiceSendState { get; set; }
        public bool DoNotChangeFlagOrdersCompletely { get; set; }
        public bool DoNotChangeFlagIfItIsSet { get; set; }
        public bool IndeksProducentaJakoLokalizacja { get; set; }
        public bool SendMailRaport { get; set; }
        public bool ErrorLogCmd { get; set; }
        public bool CheckQtyInWarehouse { get; set; }
        public bool DisableDescription { get; set; }
        public bool WithOutVATzSubiektGT { get; set; }
        public bool InvoiceCheckOrderLinesCount { get; set; }
        public bool WyszukajPoSymboluKontrahenta { get; set; }
        public bool BSWBlockOrder { get; set; }
        public bool BSWBlockReceipt { get; set; }
        public bool BSWBlockState { get; set; }
        public bool BSWBlockInvoice { get; set; }
        public bool BSWBlockOrderState { get; set; }
        /// <summary>
        /// BSWBlockToCount and BSWUpdateToMinQueue are ints with no bounds here. BSWUpdateQueue
        /// below is a separate bool.
        /// </summary>
        public int BSWBlockToCount { get; set; }
        public int BSWUpdateToMinQueue { get; set; }
        public bool BSWUpdateQueue { get; set; }
        public int CashOnDeliveryFlagChange { get; set; }
        public int PackedFlagChange { get; set; }
        public bool BezRabatu { get; set; }
        public bool OrderCurrencyPLN { get; set; }
        public bool NoInfiniteRequest { get; set; }
        /// <summary>
        /// A string that starts as null. It is not related in code to GroupByMail or GroupOrders.
        /// </summary>
        public string GroupCheck { get; set; }
        public bool DownloadInvoicesFromOrders { get; set; }
        public bool SetOrderOnlyInvoice { get; set; }
        public bool MakeAlwaysInvoice { get; set; }
        public bool AddOrderSource { get; set; }
        public int DeliveryType { get; set; }
        public int PromoDays { get; set; }
        public bool VirtualFieldOn { get; set; }
        /// <summary>
        /// A string independent of the bool VirtualFieldOn above. It can be null while the flag is
        /// true.
        /// </summary>
        public string VirtualField { get; set; }
        public int AvailType { get; set; }
        public bool DownloadAllPackage { get; set; }
        public bool OrderMultiWarehouse { get; set; }
        public bool ReceiptsfromOrders { get; set; }
        /// <summary>
        /// The Sklep_ properties keep the underscore in Name and DBName. They are separate from the
        /// earlier Sklep-prefixed settings that have no underscore.
        /// </summary>
        public int Sklep_Source { get; set; }
        public bool Sklep_OnlyOrder { get; set; }
        public bool Sklep_WithOutState { get; set; }
        public string Sklep_OrderSuffix { get; set; }
        public int TagInStock { get; set; }
        public int TagOutOfStock { get; set; }
        public bool TagNaWyjsciu { get; set; }
        public bool ChangeOrdersDataToEnglishChars { get; set; }
        public string ServiceTension { get; set; }
        public string MMPoleOrderId { get; set; }
        public bool InvoiceOnlyFile { get; set; }
        public bool InvoiceWithCorrecting { get; set; }
        public bool ReceiptWithCorrecting { get; set; }
        public bool ReceiptPayFromOrder { get; set; }
        public bool Sklep_UpdateOrder { get; set; }
        public bool Sklep_PaymentAsPaymentWithDeliveryMethod { get; set; }
        public bool IsReplaceMail { get; set; }
        /// <summary>
        /// A string paired by name only with IsReplaceMail above. The class does not require it
        /// when that flag is true.
        /// </summary>
        public string ReplaceMail { get; set; }
        public int Sklep_ChangeStatus { get; set; }
        public int Sklep_COD { get; set; }
        public string Sklep_ChannelId { get; set; }
        public bool EnableUnit { get; set; }
        public bool InvoicePayFromOrder { get; set; }
        public bool ForeignKey_Enable { get; set; }
        /// <summary>
        /// Null by default even when ForeignKey_Enable is true. The two are not kept consistent by
        /// this class.
        /// </summary>
        public List<int> ForeignKey_ID { get; set; }
        public string OrderUserDocument { get; set; }
        public bool ShoperHide { get; set; }
        /// <summary>
        /// An int independent of the bool ShoperHide above. It holds whatever value is assigned.
        /// </summary>
        public int ShoperHideDays { get; set; }
        /// <summary>
        /// List of strings, null until assigned.
        /// </summary>
        public List<string> UwagiNaWyjsciu { get; set; }
        public bool PackageOnlySettings { get; set; }
        public bool AddDeliveryCostToLine { get; set; }
        public bool AddDeliveryCostToLineWDT { get; set; }
        public string LabelField { get; set; }
        public int LabelDays { get; set; }
        public int InvoiceCorrectingStatus { get; set; }
        public bool NewShoperPromo { get; set; }
        public bool FastWithOutVariants { get; set; }
        public bool QtyfromFieldIfSet { get; set; }
        public bool CacheProduct { get; set; }
        public bool CacheVariantProduct { get; set; }
        public bool CzyPorownanieCache { get; set; }
        public bool RemoveNotExistsProducts { get; set; }
        public bool SkipProduction { get; set; }
        /// <summary>
        /// PriceProductForShop is an int, and PriceProductForShopNet below is a bool. They are two
        /// entries with different labels.
        /// </summary>
        public int PriceProductForShop { get; set; }
        public bool PriceProductForShopNet { get; set; }
        public bool OrderAddShipnameToPaymentIfIsCOD { get; set; }
        public bool ReceiptCurrencyFromOrder { get; set; }
        public bool InvoiceMargin { get; set; }
        public bool VIESOffAndTrust { get; set; }
        /// <summary>
        /// VIESFlag is an int, while VIESOffAndTrust above and TaxVIES elsewhere are bools. They
        /// are all separate.
        /// </summary>
        public int VIESFlag { get; set; }
        public bool AddNameToAddDescription1 { get; set; }
        public bool AddFieldToWZ { get; set; }
        public int DefaultProductGroup { get; set; }
        public bool GroupByMailAndDeliveryTime { get; set; }
        public bool GetProductNameFromHTMLTitle { get; set; }
        public bool EnableUsers { get; set; }
        public bool AddDescDeliveryAndProducer { get; set; }
        public bool SellyPersonalComment { get; set; }
        public bool SellyStanDostawcyJakoNull { get; set; }
        public bool Sklep_OnlyProducts { get; set; }
        public bool Sklep_OnlyCategories { get; set; }
        public bool Sklep_OnlyCustomers { get; set; }
        public bool StanProduktuJakoLiczbaCalkowita { get; set; }
        public bool SendShortDescriptionBaseLinker { get; set; }
        public int NotPaidFlagChange { get; set; }
        public bool AktualizujTelefonZawszeJakoPodstawowy { get; set; }
        public bool VirtualHit { get; set; }
        public bool ChangeItemProducer { get; set; }
        public bool WithOutTransfer { get; set; }
        public bool OrderProductPurchasePrice { get; set; }
        public bool Adres2NoChangeAddDelivery { get; set; }
        public bool WithOutComponents { get; set; }
        /// <summary>
        /// Stored as a plain string property, null by default.
        /// </summary>
        public string ViesKey { get; set; }
        /// <summary>
        /// A string that starts as null, separate from ViesKey above.
        /// </summary>
        public string ViesIdentifier { get; set; }
        public bool OrderTransactionData { get; set; }
        public int LastRemoveAddress { get; set; }
        public bool RozbijKompletNew { get; set; }
        public int ExportDomyslnyKanalSprzedazy { get; set; }
        public string RWIssueMethod { get; set; }
        public int TagCompany { get; set; }
        public int TagCustomer { get; set; }
        public bool IsInactiveVAT { get; set; }
        public bool IsReceiptOnline { get; set; }
        /// <summary>
        /// A string kept as assigned, with no parsing or splitting in this class.
        /// </summary>
        public string ReceiptHeaders { get; set; }
        public bool AddOnlyModel { get; set; }
        public bool WithOutReplaceNumber { get; set; }
        public bool SaveZD { get; set; }
        public string SymbolKontrahentaZD { get; set; }
        /// <summary>
        /// DaysZD is an int, separate from the bool SaveZD and the string SymbolKontrahentaZD
        /// above.
        /// </summary>
        public int DaysZD { get; set; }
        public bool OnlyOneConnection { get; set; }
        public bool AlwaysAddPerson { get; set; }
        public string PwGaugeProductWeight { get; set; }
        /// <summary>
        /// RodzajFakturyKsef is an int. RodzajZamowieniaKsef further down is a separate int with no
        /// rule linking the two.
        /// </summary>
        public int RodzajFakturyKsef { get; set; }
        /// <summary>
        /// Null by default, like the other list settings.
        /// </summary>
        public List<int> InvoicePrintTypes { get; set; }
        public bool VoucherToAdditionalFields { get; set; }
        public bool DoNotSendAgain { get; set; }
        public bool PresentmentCurrency { get; set; }
        public bool SendToKsef { get; set; }
        public bool SendDetalToKsef { get; set; }
        /// <summary>
        /// Plain int. 0 is the default when unassigned, and nothing here rejects negatives.
        /// </summary>
        public int MaxSendAttemptstoKsef { get; set; }
        /// <summary>
        /// Plain int with no bounds enforced by this class.
        /// </summary>
        public int SendToKsefPack { get; set; }
        public bool UOM2Option { get; set; }
        public bool ReprocessIncompleteOrders { get; set; }
        public bool PromoAlways { get; set; }
        public bool IncludeKosztZPartii { get; set; }
        public bool WieleBazStanUwagi { get; set; }
        public bool IsAnonymizer { get; set; }
        public int RodzajZamowieniaKsef { get; set; }
        /// <summary>
        /// A bool independent of ProduktEAN declared earlier. Either can be true alone.
        /// </summary>
        public bool ProduktEANFallbackSymbol { get; set; }
        public bool tylkoLokalizacja { get; set; }
        public bool tylkoIdProduktu { get; set; }
        public bool tylkoNumerAukcji { get; set; }
        /// <summary>
        /// An int accepted as assigned. This class does not throttle anything or check its range.
        /// </summary>
        public int MaxRequestsPerMinute { get; set; }
        /// <summary>
        /// These three are strings that start as null. They are unrelated in code to the bools
        /// tylkoIdProduktu and tylkoNumerAukcji above.
        /// </summary>
        public string ProduktyPoleIdProduktu { get; set; }
        public string ProduktyPoleNumerAukcji { get; set; }
        public string UseDefaultNotifyQtyField { get; set; }
        public bool PrzeliczMaseNaKg { get; set; }
        /// <summary>
        /// Like every property above, these two ints reach Open and Save only through Maps. A
        /// property added after them is picked up the same way, and its place in the file does not
        /// fix its place in Maps.
        /// </summary>
        public int FullPayFlagExcludeDeliveries { get; set; }
        public int FullPayExcludedFlagChange { get; set; }
    }
}
