namespace lormeVan.Set.Produkty
{
    /// <summary>
    /// Settings for one product sync run. Most text fields default to null; only BazaEmo, the three
    /// margin/price field selectors ("0") and three of the four extra-field names (empty) start
    /// with a value.
    /// </summary>
    public class Ustawienia
    {
        #region Właściwości
        /// <summary>
        /// Opcja informuje, czy podczas aktualizacji producenta można wprowadzić podwyżkę cen
        /// <para>PriceIncreaseProducer</para>
        /// </summary>
        public bool AllowPriceIncrease { get; set; }
        /// <summary>
        /// Plain flag with no initialiser and not reset in the constructor, so it starts false.
        /// </summary>
        public bool PriceWithProduct { get; set; }
        /// <summary>
        /// Cena minimalna do jakiej może przejść aktualizacja
        /// <para>ComparePriceMin</para>
        /// </summary>
        public decimal ComparePriceMin { get; set; }
        /// <summary>
        /// Maksymalna marżyna do jakiej mogą zmienić się ceny
        /// <para>CompareMarginMax</para>
        /// </summary>
        public decimal CompareMarginMax { get; set; }
        /// <summary>
        /// Minimalna marżyna do jakiej mogą zmienić się ceny
        /// <para>CompareMarginMin</para>
        /// </summary>
        public decimal CompareMarginMin { get; set; }
        /// <summary>
        /// Uwzględnianie marży z ERP'a do aktualizacji cen
        /// <para>CompareERPMargin</para>
        /// </summary>
        public bool CompareERPMargin { get; set; }
        /// <summary>
        /// Prefiks produktu dla operacji na wielu magazynach
        /// <para>ProductPrefix</para>
        /// </summary>
        public string ProductPrefix { get; set; }
        /// <summary>
        /// Opcja okreslajaca, która baza powinna zostac zaktualizowana
        /// </summary>
        public string BazaEmo { get; set; } = "ralrotro";
        /// <summary>
        /// Parametr przekazujący bezpośrednio do bazy MSSQL parametr połączenia
        /// <para>ConnectionStringMSSQL</para>
        /// </summary>
        public string ConnString { get; set; }       
        /// <summary>
        /// Stays 0 until set; the constructor does not assign it.
        /// </summary>
        public int IdProgramu { get; set; }
        /// <summary>
        /// Parametr przechowujący wartość z bazy na temat id żądanej kategorii systemu na stronie www. 
        /// <para>CategoryId</para>
        /// </summary>
        public int IdUstawienia { get; set; }
        /// <summary>
        /// Prametr przechowuje wartość na temat funkcji przesyłania atrybutów
        /// </summary>
        public bool CzyAtrybut { get; set; }
        /// <summary>
        /// Separator atrybutu z jednego miejsca w ERP'ze używany przez enova do rozdzielania poszczególnych atrybutów produktu w notacji [wartość..wartość] gdzie .. to separator
        /// </summary>
        public string SeperatorAtrybutu { get; set; }
        /// <summary>
        /// Patametr przechowuje formę działania aktualizacji produktów
        /// </summary>
        public bool CzyAktualizowacProdukty { get; set; }
        /// <summary>
        /// Parametr przechowuje reguły działania operacji - sprawdzanie nazwy
        /// </summary>
        public bool CzyAktualizowacNazwa { get; set; }
        /// <summary>
        /// Parametr przechowuje reguły działania operacji - sprawdzanie krótkiego opisu
        /// </summary>
        public bool CzyAktualizowacKrotkiOpis { get; set; }
        /// <summary>
        /// Parametr przechowuje reguły działania operacji - sprawdzanie opisu
        /// </summary>
        public bool CzyAktualizowacOpis { get; set; }
        /// <summary>
        /// Parametr przechowuje reguły działania operacji - sprawdzanie ceny
        /// </summary>
        public bool CzyAktualizowacCeny { get; set; }
        /// <summary>
        /// Parametr przechowuje formę ceny zakupu podstawowego, lub też specjalnego
        /// </summary>
        public bool NoPurchasePrice { get; set; }
        /// <summary>
        /// Parametr przechowuje funkcję wykonywania wielu wariantów
        /// </summary>
        public bool MultiWarianty { get; set; }
        /// <summary>
        /// Parametr przechowuje funkcję wykonywania zestawów
        /// </summary>
        public bool ReplaceItemToSet { get; set; }
        /// <summary>
        /// Struktura przechowująca podstawowe informacje o przychodzących aktualizowanych produktach
        /// </summary>
        public TypAktualizacji Typ { get; set; }
        /// <summary>
        /// Parametr przechowuje w przypadku operacji na produktach jako usługa informacje czy przechowany dany produkt w enova jest usługą
        /// </summary>
        public bool produktJakoUsluga { get; set; }
        /// <summary>
        /// Not reset in the constructor, so it starts false like any bool field.
        /// </summary>
        public bool wyszukajproduktEAN { get; set; }
        /// <summary>
        /// Parametr przechowuje w przypadku, wycinka odpowiedzialnego za aktualizację po nowym symbolu jakie pole wybiera synchronizator do wyszukiwania, czy ma być symbol, indeks czy kod kreskowy
        /// </summary>
        public string poCzymSzukacProduktu { get; set; }
        /// <summary>
        /// parametr przechowujący formę przetwarzania kategorii w ERP.
        /// </summary>
        public bool CzyNowyAlgorymKategorii { get; set; }
        /// <summary>
        /// parametr przechowujący formę cenową dla zakupu
        /// </summary>
        public string PoziomCenowy { get; set; }
        /// <summary>
        /// Parametr przechowuje informację o miejscu cyklicznych aktualizacji z zewnętrznych hostingów
        /// </summary>
        public string miejsceWystawienia { get; set; }
        /// <summary>
        /// Parametr przechowuje informację o numerze magazynu wybranego dla przychodu na magazyn jako zakup 
        /// </summary>
        public int magazynPW { get; set; }
        /// <summary>
        /// Parametr przechowuje informaje o formie cenowej, które zostanie wybrane dla ceny detalicznej w syncie a jednoczesnie formie cenowej w ERPie
        /// </summary>
        public string PoziomCenyDetal { get; set; }
        /// <summary>
        /// Parametr przechowuje informaje o formie cenowej, które zostanie wybrane dla ceny hurtowej w syncie a jednoczesnie formie cenowej w ERPie
        /// </summary>
        public string PoziomCenyHurt { get; set; }
        /// <summary>
        /// Parametr przechowuje informaje o formie cenowej, które zostanie wybrane dla ceny dodatkowej w syncie a jednoczesnie formie cenowej w ERPie
        /// </summary>
        public string Poziom3 { get; set; }
        /// <summary>
        /// Parametr przechowuje informaje o formie cenowej, które zostanie wybrane dla ceny dodatkowej w syncie a jednoczesnie formie cenowej w ERPie
        /// </summary>
        public string Poziom4 { get; set; }
        /// <summary>
        /// Parametr przechowuje informaje o formie cenowej, które zostanie wybrane dla ceny dodatkowej w syncie a jednoczesnie formie cenowej w ERPie
        /// </summary>
        public string Poziom5 { get; set; }
        /// <summary>
        /// Parametr przechowuje informaje o formie cenowej, które zostanie wybrane dla ceny promocyjnej w syncie a jednoczesnie formie cenowej w ERPie
        /// </summary>
        public string PoziomCenyPromo { get; set; }        
        /// <summary>
        /// Parametr przechowuje informaje o wybranej nazwie która będzie przesykłana pod wybrane pole aktualizacji.
        /// </summary>
        public string poleNazwy { get; set; }
        /// <summary>
        /// Przechowuje aktualizacje dla pola dodatkowego 1
        /// </summary>
        public string PoleDodatkowe1 { get; set; }
        /// <summary>
        /// Przechowuje aktualizacje dla pola dodatkowego 2
        /// </summary>
        public string PoleDodatkowe2 { get; set; }
        /// <summary>
        /// Przechowuje aktualizacje dla pola dodatkowego 3
        /// </summary>
        public string PoleDodatkowe3 { get; set; }
        /// <summary>
        /// Przechowuje aktualizacje dla pola dodatkowego 4
        /// </summary>
        public string PoleDodatkowe4 { get; set; }
        /// <summary>
        /// Left null by default, unlike Produkt.Lokalizacja, which starts as an empty string.
        /// </summary>
        public string Lokalizacja { get; set; }
        public string PoleIdProduktu { get; set; }
        public string PoleNumerAukcji { get; set; }
        public string ProductIdField { get; set; }
        public string IloscField { get; set; }
        public string DostawcaField { get; set; }
        public string SumaIloscField { get; set; }
        public string RoznicaCenyField { get; set; }
        #region atrybutyUstawienia
        /// <summary>
        /// Parametr przechowuje informację o używaniu symbolu na stronie WWW jako wartści atrybutu produktu w ERP'ze wartość flagi równe true oznacza, iż symbol z sync'a nie będzie wykorzystywany.
        /// </summary>
        public bool AtrybutWartoscSymbol { get; set; }
        #endregion

        #region ustawieniaCentrum
        /// <summary>
        ///  Parametr przechowuje informację o używaniu w momencie aktualizacji definicji marży wzgledem pola, które ma taką marżę w MARGIN z POLE, z uwzględnieniem opcji celuje
        /// </summary>
        public string MarginFromField { get; set; } = "0";
        /// <summary>
        /// Parametr przechowuje informację o używaniu w momencie aktualizacji definicji ceny
        /// </summary>
        public string FieldEqualPrice { get; set; } = "0";
        /// <summary>
        /// Parametr przechowuje informację o używaniu w momencie porównywania marży do (z marżę do) pola tj. maksymalnej marży, która w EQUAL TO MARGIN WHEN  MORE z POLE z uwzględnieniem CEL := DF1"  
        /// </summary>
        public string MarginMaxFromField { get; set; } = "0";
        #endregion
        /// <summary>
        /// Cleared together with the other flags in the constructor, so it starts false.
        /// </summary>
        public bool UpdateA2S { get; set; }
        #endregion

        #region Konstruktor
        /// <summary>
        /// Sets empty strings and false flags. Fields it does not assign keep their C# defaults:
        /// null strings, 0 numbers and false bools.
        /// </summary>
        public Ustawienia()
        {
            // PoleDodatkowe4 is not in this chain and stays null, so code reading the extra-field
            // names must allow for a null fourth one.
            PoleDodatkowe2 = PoleDodatkowe3 = PoleDodatkowe1 = string.Empty;
            // A single chained assignment sets every flag in this list to false; a flag added here
            // gets the same value.
            produktJakoUsluga = 
                AtrybutWartoscSymbol = 
                CzyNowyAlgorymKategorii = 
                CzyAktualizowacCeny = 
                CzyAktualizowacProdukty =                
                CzyAtrybut = 
                UpdateA2S =
                false;
            // Redundant with the bool default; kept as a separate statement, so removing it
            // changes nothing.
            CzyAktualizowacNazwa = false;
            CzyAktualizowacKrotkiOpis = false;    
        }
        #endregion      
    }
}
