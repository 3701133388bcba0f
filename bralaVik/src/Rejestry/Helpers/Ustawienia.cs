/*
 * Holds several dozen bool, int and string options and exchanges them with HelperBase through the
 * Maps list. The constructor resolves a registry name for the key "Ustawienia" and stores it, with
 * the connection string and settings id, in readonly fields. It then passes all of them plus this
 * object to HelperBase.Open, and Save later passes the identical set to HelperBase.Save. Because
 * those fields cannot change after construction, an instance always saves under the registry and
 * id it was opened with. Three properties carry initial values that are already in place when Open
 * receives the object.
 */
using System;
using System.Collections.Generic;

namespace bralaVik.Rejestry.Helpers
{
     public class Ustawienia
    {
        private readonly string ConnStr;
        private readonly string Rejestry;
        private readonly int IdUstawienia;
        /// <summary>
        /// Each entry pairs a Name with a DBName and optionally a TypeValue. Entries with no
        /// TypeValue (ProductSuffix, ProductFieldForPriceList, NowaNazwa, Czas, KatalogZam,
        /// poleDostepnosc, poleZakupMinimalny) back string properties, and the "int" entries back
        /// int properties. For PoSymbolu, PoPN, PoIndeksieProducenta, CenaZero and CenySprzedazy
        /// the DBName starts lowercase; for example "CenaZero" is stored as "cenaZero", so the two
        /// names are not interchangeable in case-sensitive lookups. This field initializer runs
        /// before the constructor body, so the whole list exists when Open receives it.
        /// </summary>
        internal List<HelpersRejestry.MapRegistry> Maps = new List<HelpersRejestry.MapRegistry>() {  new HelpersRejestry.MapRegistry() { Name = "SKUinplaceofSKUDistributor", DBName = "SKUinplaceofSKUDistributor", TypeValue = "bool" }, 
                                                                    new HelpersRejestry.MapRegistry() { Name = "PoCzym", DBName = "PoCzym", TypeValue = "int" }, 
                                                                    new HelpersRejestry.MapRegistry() { Name = "WithOutSfera", DBName = "WithOutSfera", TypeValue = "bool" }, 
                                                                      new HelpersRejestry.MapRegistry() { Name = "ProductSuffix", DBName = "ProductSuffix" }, 
                                                                    new HelpersRejestry.MapRegistry() { Name = "ProductFlagForNewProduct", DBName = "ProductFlagForNewProduct", TypeValue = "int" }, 
                                                                    new HelpersRejestry.MapRegistry() { Name = "ProductFieldForPriceList", DBName = "ProductFieldForPriceList" },
                                                                      
                                                                    new HelpersRejestry.MapRegistry() { Name = "AutorToProducent", DBName = "AutorToProducent", TypeValue = "bool" }, 
                                                                    new HelpersRejestry.MapRegistry() { Name = "bezKategorii", DBName = "bezKategorii", TypeValue = "bool" }, 
                                                                    new HelpersRejestry.MapRegistry() { Name = "NowaNazwa", DBName = "NowaNazwa" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "Czas", DBName = "Czas" }, 
                                                                    new HelpersRejestry.MapRegistry() { Name = "KatalogZam", DBName = "KatalogZam" }, 
                                                                    new HelpersRejestry.MapRegistry() { Name = "poleDostepnosc", DBName = "poleDostepnosc" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "poleZakupMinimalny", DBName = "poleZakupMinimalny" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "PoSymbolu", DBName = "poSymbolu", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "PoPN", DBName = "poPN", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "PoIndeksieProducenta", DBName = "poIndeksieProducenta", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "ZerujStany", DBName = "ZerujStany", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "Netto2Brutto", DBName = "Netto2Brutto", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "NieJakIstnieje", DBName = "NieJakIstnieje", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "WycofajSkutekMag", DBName = "WycofajSkutekMag", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "SymbolKontrahentaAutomatycznie", DBName = "SymbolKontrahentaAutomatycznie", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "NieDodawajKontrahenta", DBName = "NieDodawajKontrahenta", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "NieDodawaj", DBName = "NieDodawaj", TypeValue = "bool" },
                                                                    
                                                                    new HelpersRejestry.MapRegistry() { Name = "SymbolAutomatycznie", DBName = "SymbolAutomatycznie", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "ImgNadpisz", DBName = "ImgNadpisz", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "KategoriaProducent", DBName = "KategoriaProducent", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "WagapoKategorii", DBName = "WagapoKategorii", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "AzymutNoweKat", DBName = "AzymutNoweKat", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "ZmienProdukt", DBName = "ZmienProdukt", TypeValue = "bool" },
                                                                     new HelpersRejestry.MapRegistry() { Name = "ZmienVatProdukt", DBName = "ZmienVatProdukt", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "SENDTylkozEAN", DBName = "SENDTylkozEAN", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "ZbudujOpisWithKrotkiOpis", DBName = "ZbudujOpisWithKrotkiOpis", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "ZmienEAN", DBName = "ZmienEAN", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "ZmienEAN2", DBName = "ZmienEAN2", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "CenaZero", DBName = "cenaZero", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "CzyNowaInstalacja", DBName = "CzyNowaInstalacja", TypeValue = "bool" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "CenySprzedazy", DBName = "cenySprzedazy", TypeValue = "int" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "SubMagazyn", DBName = "SubMagazyn", TypeValue = "int" },
                                                                    new HelpersRejestry.MapRegistry() { Name = "Aktualizacja", DBName = "Aktualizacja", TypeValue = "int", Koduj = true },
                                                                    new HelpersRejestry.MapRegistry() { Name = "AktualizacjaKontrahenta", DBName = "AktualizacjaKontrahenta", TypeValue = "int", Koduj = true },
                                                                    new HelpersRejestry.MapRegistry() { Name = "UkryjPoWapro", DBName = "UkryjPoWapro", TypeValue = "int", Koduj = true },
                                                                    new HelpersRejestry.MapRegistry() { Name = "NieUkrywajJezeliStan", DBName = "NieUkrywajJezeliStan", TypeValue = "bool" },
                                                                      new HelpersRejestry.MapRegistry() { Name = "SprawdzajPoEan", DBName = "SprawdzajPoEan", TypeValue = "bool" }
                                                                    
                                                                     };

        /// <summary>
        /// Starts as the string "0", not a number, and ProductSuffix below starts as an empty
        /// string rather than null. Auto-property initializers run before the constructor body, so
        /// these values are what HelperBase.Open sees, and they remain if nothing assigns the
        /// property.
        /// </summary>
        public string ProductFieldForPriceList { get; set; } = "0";
        public string ProductSuffix { get; set; } = String.Empty;
        /// <summary>
        /// Starts at 1 rather than the int default of 0; its map entry is typed "int".
        /// </summary>
        public int PoCzym { get; set; } = 1;
        /// <summary>
        /// Assigns Rejestry, IdUstawienia and ConnStr before calling HelperBase.Open because the
        /// Input passed there is built from those fields. Calling Open first would hand it a null
        /// registry and connection string and an id of 0.
        /// </summary>
        public Ustawienia(string connStr, string programName, int idUstawienia)
        {
            // GetRegistry receives the program name and the fixed key "Ustawienia". Its result
            // becomes the Rejestry value used by both Open and Save.
            this.Rejestry = HelpersRejestry.GetRegistry(programName, "Ustawienia");
            IdUstawienia = idUstawienia;
            ConnStr = connStr;
            HelperBase.Open(new HelperBase.Input() { ConnStr = ConnStr,  IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }
        /// <summary>
        /// Builds a fresh Input from the same readonly fields and the full Maps list, so Save
        /// passes every map entry at once, including the three options with initial values even if
        /// they were never changed.
        /// </summary>
        public void Save()
        {
            HelperBase.Save(new HelperBase.Input() { ConnStr = ConnStr,  IdUstawienia = IdUstawienia, Maps = Maps, Rejestry = Rejestry }, this);
        }
        /// <summary>
        /// The bool options below have no initializers and start false, and each has a map entry
        /// typed "bool". NowaNazwa, Czas, KatalogZam, poleDostepnosc and poleZakupMinimalny are the
        /// string options in this group and start null.
        /// </summary>
        public bool AutorToProducent { get; set; }
        public bool bezKategorii { get; set; }
        public string NowaNazwa { get; set; }
        public string Czas { get; set; }
        public string KatalogZam { get; set; }
        public string poleDostepnosc { get; set; }
        public string poleZakupMinimalny { get; set; }
        public bool ZerujStany { get; set; }
        public bool Netto2Brutto { get; set; }
        public bool NieJakIstnieje { get; set; }
        public bool WycofajSkutekMag { get; set; }
        public bool SymbolKontrahentaAutomatycznie { get; set; }
        public bool NieDodawajKontrahenta { get; set; }
        public bool NieDodawaj { get; set; }
        public bool SymbolAutomatycznie { get; set; }
        public bool ImgNadpisz { get; set; }
        public bool KategoriaProducent { get; set; }
        public bool WagapoKategorii { get; set; }
        public bool AzymutNoweKat { get; set; }
        public bool ZmienProdukt { get; set; }
        public bool ZmienVatProdukt { get; set; }
        public bool SENDTylkozEAN { get; set; }
        public bool ZbudujOpisWithKrotkiOpis { get; set; }
        public bool ZmienEAN { get; set; }
        public bool ZmienEAN2 { get; set; }
        /// <summary>
        /// Stored under DBName "cenaZero", which begins with a lowercase letter.
        /// </summary>
        public bool CenaZero { get; set; }
        public bool CzyNowaInstalacja { get; set; }
        
        /// <summary>
        /// These int options start at 0. CenySprzedazy is stored under "cenySprzedazy".
        /// Aktualizacja, AktualizacjaKontrahenta and UkryjPoWapro are the only entries in Maps
        /// flagged Koduj, and each is typed "int".
        /// </summary>
        public int CenySprzedazy { get; set; }
        public int SubMagazyn { get; set; }
        public int Aktualizacja { get; set; }
        public int AktualizacjaKontrahenta { get; set; }
        public int UkryjPoWapro { get; set; }
        /// <summary>
        /// A plain "bool" entry with no Koduj flag, unlike UkryjPoWapro just above.
        /// </summary>
        public bool NieUkrywajJezeliStan { get; set; }

        /// <summary>
        /// In Maps, ProductFlagForNewProduct is typed "int" and the other two are typed "bool"; all
        /// three sit near the start of that list. They start at 0 and false.
        /// </summary>
        public int ProductFlagForNewProduct { get; set; }
        public bool WithOutSfera { get; set; }
        public bool SKUinplaceofSKUDistributor { get; set; }
    }
}
