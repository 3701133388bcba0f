
/*
 * Customer request payload: a session id and connection string, identification numbers, names,
 * contact data, a billing and a delivery address, a nested Opcja options object, and switches for
 * lookup and update. Property initializers run before the constructor body, so the constructor's
 * assignments win. The constructor's chained string assignment includes Waluta, so a new instance
 * has an empty Waluta rather than the "PLN" written on the property. Ustawienia has no initializer
 * and stays null until a caller assigns it.
 */
namespace emo.SharedCode.webAPI.Customer
{
    public class DataDto
    {
        public DataDto()
        {
            CennikKontrahenta = 0;
            DostawcaOdbiorca = false;
            // One chained assignment gives every listed string the same empty value; Telefon,
            // TelefonDostawa and Kraj are not in the chain and keep their empty initializers.
            Symbol = Nazwisko = Mail = Imie= Firma= PESEL= REGON = NIP = Waluta=LoginAllegro= string.Empty;
            // These flags already default to false, so this line only restates that value for the
            // five names in the chain.
            CzyFirma = CzyAdresDostawy = SymbolAutoSubiekt = ChangeEmailAsDefualtToContact = ChangeEmail = false;

        }

        public string SessionId { get; set; } = string.Empty;
        public string ConnStr { get; set; }= string.Empty;
        /// <summary>
        /// NIPVIES, ISOVIES and VeriefiedVIES are plain string and bool here, while the order
        /// payload Dane declares VeriefiedVIES as a nullable bool.
        /// </summary>
        public string NIPVIES { get; set; } = string.Empty;
        public string ISOVIES { get; set; } = string.Empty;
        public bool AktualizujTelefonZawszeJakoPodstawowy { get; set; }
        public bool AddressWithOutAPI { get; set; }
        public bool SearchAll { get; set; }
        public bool WyszukajPoSymbolu { get; set; }
        public bool VeriefiedVIES { get; set; }
        public string Symbol { get; set; } = string.Empty;
        public int Id { get; set; }
        public string NIP { get; set; } = string.Empty;
        public string REGON { get; set; } = string.Empty;
        public string PESEL { get; set; } = string.Empty;
        public string Firma { get; set; } = string.Empty;
        public string Imie { get; set; } = string.Empty;
        public string Nazwisko { get; set; } = string.Empty;
        public string Mail { get; set; } = string.Empty;
        public string Telefon { get; set; } = string.Empty;
        public string TelefonDostawa { get; set; } = string.Empty;
        public string Kraj { get; set; } = string.Empty;
        public string Waluta { get; set; } = "PLN";

        public bool CzyFirma { get; set; }
        public bool CzyAdresDostawy { get; set; }
        /// <summary>
        /// Delivery and Billing each get their own new Adres, so both are non-null on a fresh
        /// instance and can be filled field by field.
        /// </summary>
        public Adres Delivery { get; set; } = new Adres();
        public Adres Billing { get; set; } = new Adres();
        public Opcja Ustawienia { get; set; }
        public int FirmaId { get; set; }
        public bool DostawcaOdbiorca { get; set; }
        public int CennikKontrahenta { get; set; }
        public bool SymbolAutoSubiekt { get; set; }
        public string LoginAllegro { get; set; } = string.Empty;
        public bool AlwaysAddPerson { get; set; }
        public bool ChangeEmail { get; set; }
        public bool ChangeEmailAsDefualtToContact { get; set; }
        public bool UzyjMiejsceUzyciaKontaktu { get; set; }
        public bool UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow { get; set; }
        /// <summary>
        /// Starts at -1 rather than 0, and the constructor does not touch it, so an unset request
        /// reports -1.
        /// </summary>
        public int AddCustomerKSEF { get; set; } = -1;
    }

    /// <summary>
    /// Options carried in DataDto.Ustawienia; the constructor resets the listed ints to 0 and flags
    /// to false, which equals their type defaults, and leaves DefaultCurency at "PLN".
    /// </summary>
    public class Opcja
    {
        public string PracownikName { get; set; } = string.Empty;
        public int Pracownik { get; set; }
        public bool NieZaznaczajJakoDetalJesliNIPPusty { get; set; }
        public bool pustyNipDetal { get; set; }
        public bool nowyDetal { get; set; }
        public bool czyNIPEU { get; set; }
        public int PoziomCeny { get; set; }
        public int GiftCard { get; set; }
        public int FormaPlatnosci { get; set; }
        public int Grupa { get; set; }
        public decimal dbWersja { get; set; }
        public string DefaultReport { get; set; } = string.Empty;
        public string DefaultCurency { get; set; } = "PLN";
        public bool FirstName { get; set; }
        public bool CustomerField { get; set; }
        public bool OnlyCompany { get; set; }

        public Opcja()
        {
            PracownikName = string.Empty;
            // GiftCard and dbWersja are not in this chain and keep their zero defaults.
            FormaPlatnosci = Grupa = PoziomCeny = Pracownik = 0;
            FirstName = CustomerField = czyNIPEU = nowyDetal = pustyNipDetal = NieZaznaczajJakoDetalJesliNIPPusty = false;
        }
    }
}
