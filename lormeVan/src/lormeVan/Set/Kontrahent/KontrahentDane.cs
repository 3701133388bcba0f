/*
 * Plain data holders with public get/set properties and no behaviour. Dane gathers one customer
 * record together with lookup and creation flags, a nested Opcja settings object and a list of
 * payment rows, while Adres, Pracownik and Telefon hold an address, a contact person and a phone
 * entry. Each constructor only assigns defaults, mostly empty strings, zeros and false, so callers
 * can read most text properties without null checks. Properties that neither a constructor nor an
 * initializer touches keep the language defaults: null for strings and objects, 0 for numbers and
 * false for flags.
 */
using System.Collections.Generic;

namespace lormeVan.Set.Kontrahent
{
    public class Dane
    {
        public bool AddressWithOutAPI { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null, so length or emptiness checks work before
        /// anything is assigned.
        /// </summary>
        public string ConnStr { get; set; } = string.Empty;

        public bool SearchAll { get; set; }

        public bool WyszukajPoSymbolu { get; set; }

        /// <summary>
        /// NIPVIES and ISOVIES are not set by the constructor, so they stay null until assigned,
        /// unlike NIP.
        /// </summary>
        public string NIPVIES { get; set; }

        public string ISOVIES { get; set; }
        public bool VeriefiedVIES { get; set; }

        public int Id { get; set; }

        public string Symbol { get; set; }

        public string NIP { get; set; }

        public string REGON { get; set; }

        public string PESEL { get; set; }

        public string Firma { get; set; }

        public string Imie { get; set; }

        public string Nazwisko { get; set; }

        public string Mail { get; set; }

        public string Telefon { get; set; }

        public string TelefonDostawa { get; set; }

        public string Kraj { get; set; }

        public bool CzyFirma { get; set; }

        public bool CzyAdresDostawy { get; set; }

        /// <summary>
        /// The constructor does not create this object, so it is null until a caller assigns an
        /// Opcja instance.
        /// </summary>
        public Opcja Ustawienia { get; set; }

        public int FirmaId { get; set; }

        public bool DostawcaOdbiorca { get; set; }

        public int CennikKontrahenta { get; set; }

        public bool SymbolAutoSubiekt { get; set; }

        public string PrefiksSymboluKontrahenta { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to -1 rather than 0, so an unset value can be told apart from an explicit zero.
        /// </summary>
        public int AddCustomerKSEF { get; set; } = -1;

        public bool AlwaysAddPerson { get; set; }

        public string Waluta { get; set; }

        public string LoginAllegro { get; set; }

        public bool ChangeEmail { get; set; }

        public bool ChangeEmailAsDefualtToContact { get; set; }

        /// <summary>
        /// Starts as an empty list, so callers can add rows or enumerate without a null check
        /// unless someone assigns null.
        /// </summary>
        public List<Set.Zamowienia.Opcje.PlatnosciDataTable> Platnosci { get; set; } = new List<Set.Zamowienia.Opcje.PlatnosciDataTable>();

        public bool UzyjMiejsceUzyciaKontaktu { get; set; }

        public bool UstawAdresEmailJakoDomyslnyDlaWysylkiDokumentow { get; set; }

        public Dane()
        {
            CennikKontrahenta = 0;
            DostawcaOdbiorca = false;
            // The chained assignment gives every listed property the same empty string. Symbol,
            // Telefon, TelefonDostawa, Kraj and the two VIES strings are left out and stay null.
            NIP = REGON = PESEL = Firma = Nazwisko = Imie = Mail = Waluta = LoginAllegro = string.Empty;
            // These flags would be false anyway. The assignment only makes the starting state
            // explicit.
            CzyFirma = SymbolAutoSubiekt = ChangeEmailAsDefualtToContact = ChangeEmail = CzyAdresDostawy = false;
        }
    }

    public class Opcja
    {
        public bool NieZaznaczajJakoDetalJesliNIPPusty { get; set; }
        public bool pustyNipDetal { get; set; }
        public int Pracownik { get; set; }
        public string PracownikName { get; set; }
        public bool nowyDetal { get; set; }
        public bool czyNIPEU { get; set; }
        public int PoziomCeny { get; set; }
        public int GiftCard { get; set; }
        public int FormaPlatnosci { get; set; }
        public int Grupa { get; set; }
        public decimal dbWersja { get; set; }
        public bool FirstName { get; set; }
        public bool CustomerField { get; set; }
        public bool OnlyCompany { get; set; }
        /// <summary>
        /// DefaultReport and DefaultCurency are not set in the constructor and stay null. GiftCard
        /// and dbWersja stay 0.
        /// </summary>
        public string DefaultReport { get; set; }
        public string DefaultCurency { get; set; }

        public Opcja()
        {
            // OnlyCompany is not in this chain but still starts false by default.
            NieZaznaczajJakoDetalJesliNIPPusty = pustyNipDetal = nowyDetal = czyNIPEU = FirstName = CustomerField = false;
            FormaPlatnosci = Grupa = PoziomCeny = Pracownik = 0;
            PracownikName = string.Empty;
        }
    }

    public class Adres
    {
        public int Id { get; set; }

        public string KodPocztowy { get; set; }

        public string Ulica { get; set; }

        public string Miasto { get; set; }

        public string Wojewodztwo { get; set; }

        public string Kraj { get; set; }

        public string NrDomu { get; set; }

        public string NrLokalu { get; set; }

        public string NIP { get; set; }

        public string Symbol { get; set; }

        public string Nazwa { get; set; }

        public string PelnaNazwa { get; set; }

        public string Telefon { get; set; }

        public string Osoba { get; set; }

        public int OrderID { get; set; }

        public bool AdresDostawyzKontrahenta { get; set; }

        public bool Adres2NoChangeAddNewDelivery { get; set; }

        public decimal dbWersja { get; set; }

        public int MiejsceDostawyId { get; set; }
        /// <summary>
        /// This is the only Adres string with its own initializer. The constructor also leaves
        /// Wojewodztwo out, so it stays null.
        /// </summary>
        public string FieldDeliveryPoint { get; set; } = string.Empty;

        public string DeliveryPoint { get; set; }

        public Adres()
        {
            Id = 0;
            // Id is set to 0, its default anyway. Only the string properties listed here are made
            // empty.
            KodPocztowy = Ulica = Miasto = Kraj = NrDomu = NrLokalu = NIP = Symbol = Nazwa = PelnaNazwa = Telefon = Osoba = DeliveryPoint = string.Empty;
        }
    }

    public class Pracownik
    {
        public int FirmaId { get; set; }
        public int Kontrahent { get; set; }
        public string Imie { get; set; }
        public string Nazwisko { get; set; }
        public string Telefon { get; set; }
        public string TelefonKomorkowy { get; set; }
        public string Mail { get; set; }

        public Pracownik()
        {
            // FirmaId is not assigned and keeps its default of 0, the same value given to
            // Kontrahent.
            Kontrahent = 0;
            Imie = Nazwisko = Telefon = TelefonKomorkowy = Mail = string.Empty;
        }
    }

    public class Telefon
    {
        public string Numer { get; set; }

        public int RodzajTelefonu { get; set; }

        public string Nazwa { get; set; }

        public int IdKontrahenta { get; set; }

        public int IdAdresu { get; set; }

        public bool CzyPodstawowy { get; set; }

        public Telefon()
        {
            IdAdresu = 0;
            // A new phone entry starts with type 2 instead of 0, so code that leaves the type
            // unset still stores 2.
            RodzajTelefonu = 2;
            Numer = Nazwa = string.Empty;
            CzyPodstawowy = false;
            IdKontrahenta = 0;
        }
    }
}
