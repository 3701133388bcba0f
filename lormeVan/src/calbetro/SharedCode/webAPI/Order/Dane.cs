/*
 * Order payload: a document header with payer, recipient, issuer and staff ids, dates, price level
 * and currency, totals, payment amounts by method, status, numbering, and shop and VIES data. It
 * also holds the order lines, payments, VAT maps, custom fields, distributors, two option objects
 * and many boolean switches. Most strings start empty and most lists start empty. Konfiguracja is
 * created in the constructor. Ustawienia and UstawieniaLinia have no initializer and are null
 * until set.
 */
using System;
using System.Collections.Generic;
using emo.SharedCode.webAPI.Invoice;

namespace emo.SharedCode.webAPI.Order
{
    public class Dane
    {
        /// <summary>
        /// Runs after the property initializers. It replaces StatusAktualizacjiProgram with a
        /// second empty list, creates Konfiguracja, and turns IsUpdateShopStatus on. The other
        /// assignments repeat type defaults.
        /// </summary>
        public Dane()
        {
            StatusAktualizacjiProgram = new List<string>();
            FlagIdInput = 0;
            BruttoTW = 0;
            BruttoUS = 0;
            NettoTW = 0;
            NettoUS = 0;
            // Konfiguracja has no property initializer, so this is where it becomes non-null.
            Konfiguracja = new Stale();
            Kompensata = false;
            MakeRW = false;
            Kompletacja = false;
            // The only bool set to true on a new instance; every other plain bool keeps its false
            // default.
            IsUpdateShopStatus = true;
        }
        public string ExternalNumber { get; set; } = string.Empty;
        public bool Adres2NoChangeAddNewDelivery { get; set; }
        public bool WithOutTransfer { get; set; }
        public int AssignmentOfContract { get; set; }
        public int BankAccount { get; set; }
        public bool IsBankingOperation { get; set; }
        public bool SkipProduction { get; set; }
        public decimal PayGiftCard { get; set; }
        public int TypDokumentu { get; set; }
        public bool BrakiZwrot { get; set; }
        public bool OrderPurchisePrice { get; set; }
        public bool PZPurchasePrice { get; set; }
        public bool PZOne2One { get; set; }
        public int PZWarehouse { get; set; }
        public int Kraj { get; set; }
        public bool IsUpdateShopStatus { get; set; }
        public bool WithoutStockOnWarehouse { get; set; }
        public bool IsMakeProduction { get; set; }
        public List<DistributorSearch> Distributors { get; set; } = new List<DistributorSearch>();
        public bool RemoveOrder { get; set; }
        public bool MakeRW { get; set; }
        public bool MakeTheProductionOrder { get; set; }
        public bool CzyKodKreskowy { get; set; }
        public bool NoCheckOryginal { get; set; }
        public bool FlagInput { get; set; }
        public int FlagIdInput { get; set; }
        public int FlagIdInputAlternative { get; set; }
        public bool FlagInputUpdateWithOut { get; set; }
        public bool AdresDostawyzKontrahenta { get; set; }
        public bool OrdersOnlyUpdatePackage { get; set; }
        public bool Kompensata { get; set; }
        public decimal BruttoRabat { get; set; }
        public decimal BruttoTW { get; set; }
        public decimal BruttoUS { get; set; }
        public decimal NettoTW { get; set; }
        public decimal NettoUS { get; set; }
        /// <summary>
        /// Nullable, so an unset paid amount stays null instead of reading as 0.
        /// </summary>
        public decimal? Zaplacono { get; set; }
        public bool InsertPaid { get; set; }
        public List<VatMap> VatMaps { get; set; } = new List<VatMap>();
        public string KodKreskowyZamowienie { get; set; } = string.Empty;
        public string NumerTransakcji { get; set; } = string.Empty;
        public string PlatnoscTransakcja { get; set; } = string.Empty;
        public List<UwagiPolaWlasne> PolaWlasne { get; set; } = new List<UwagiPolaWlasne>();
        public List<Payment> Payments { get; set; } = new List<Payment>();
        public Stale Konfiguracja { get; set; }
        /// <summary>
        /// Linie starts empty, while Ustawienia and UstawieniaLinia below start null.
        /// </summary>
        public List<Dokumenty.Linia> Linie { get; set; } = new List<Dokumenty.Linia>();
        public Opcje.OptionDokument Ustawienia { get; set; }
        public Opcje.OptionLinia UstawieniaLinia { get; set; }
        public int Id { get; set; }
        public bool CzyAktualizowac { get; set; }
        public bool CzyDodacMM { get; set; }
        public bool KompletacjaZawsze { get; set; }
        public int ReserviationType { get; set; }
        public bool UpdateOrderWithoutPayments { get; set; }
        public bool OrdersOnlyUpdateWithoutRemoveLines { get; set; }
        public int Magazyn { get; set; }
        /// <summary>Jest Firma</summary>
        /// <example>true</example>
        /// <returns>Firma</returns>
        public bool IsCompany { get; set; }
        /// <summary>Powiązanie na kontrahenta </summary>
        /// <returns>FirmaId</returns>
        public int FirmaId { get; set; }
        public int PracownikWystawil { get; set; }
        public int KategoriaId { get; set; }
        /// <summary>
        /// Typ defaults to 16 rather than 0, so a new order carries that type value unless changed.
        /// </summary>
        public int Typ { get; set; } = 16;
        public int PodTyp { get; set; }
        /// <summary>
        /// DataWyst, DataMag and TerminRealizacji are non-nullable and hold DateTime.MinValue until
        /// set.
        /// </summary>
        public DateTime DataWyst { get; set; }
        public DateTime DataMag { get; set; }
        public int PlatnikId { get; set; }
        public int PlatnikAdreshId { get; set; }
        public int OdbiorcaId { get; set; }
        public int OdbiorcaAdreshId { get; set; }
        /// <summary>
        /// WystawilId is nullable, unlike the other ids here, so an issuer id can be left unset.
        /// </summary>
        public int? WystawilId { get; set; }
        public int PersonelId { get; set; }
        public string Tytul { get; set; } = string.Empty;
        public int CenyPoziom { get; set; }
        public TypCen CenyTyp { get; set; }
        public int WalutaRodzajKursu { get; set; }
        public int CenyRodzajKursu { get; set; }
        public int CenyKurs { get; set; }
        public decimal CenyNarzut { get; set; }
        public decimal RabatProc { get; set; }
        public string MagazynNazwa { get; set; } = string.Empty;
        public string MiejsceWystawienia { get; set; } = string.Empty;
        public string Kategoria { get; set; } = string.Empty;
        public decimal WartUsNetto { get; set; }
        public decimal WartUsBrutto { get; set; }
        public decimal WartTwNetto { get; set; }
        public decimal WartTwBrutto { get; set; }
        public decimal WartNetto { get; set; }
        public decimal WartVat { get; set; }
        public decimal WartBrutto { get; set; }
        public int PlatId { get; set; }
        public int KartaId { get; set; }
        public int KredytId { get; set; }
        public int PlatTermin { get; set; }
        public decimal KwGotowka { get; set; }
        public decimal KwKarta { get; set; }
        public decimal KwKredyt { get; set; }
        public decimal KwPrzelew { get; set; }
        public decimal KwDoZaplaty { get; set; }
        public decimal KwWartosc { get; set; }
        public int Status { get; set; }
        public bool JestRuchMag { get; set; }
        public bool JestVatAuto { get; set; }
        public DateTime TerminRealizacji { get; set; }
        public int RodzajOperacjiVat { get; set; }
        public int StatusZamowienia { get; set; }
        public string NrRoz { get; set; } = string.Empty;
        public string NrPelny { get; set; } = string.Empty;
        public string NrShop { get; set; } = string.Empty;
        public string NrPelnyOryg { get; set; } = string.Empty;
        /// <summary>
        /// Oddzial and SklepId are long, while the other ids in this class are int.
        /// </summary>
        public long Oddzial { get; set; }
        public string MsgBrakiZwrot { get; set; } = string.Empty;
        public string Wystawil { get; set; } = string.Empty;
        public string Odebral { get; set; } = string.Empty;
        public string CenyPoziomText { get; set; } = string.Empty;
        /// <summary>
        /// A new order states currency "PLN" with WalutaKurs 1 until a caller changes them.
        /// </summary>
        public string Waluta { get; set; } = "PLN";
        public decimal WalutaKurs { get; set; } = 1;
        public long SklepId { get; set; }
        public bool Kompletacja { get; set; }
        public string Uwaga { get; set; } = string.Empty;
        public string Dieta { get; set; } = string.Empty;
        public string StatusERP { get; set; } = string.Empty;
        public string StatusERP2 { get; set; } = string.Empty;
        public string SklepNumer { get; set; } = string.Empty;
        public List<string> StatusAktualizacjiProgram { get; set; } = new List<string>();
        public string Source { get; set; } = string.Empty;
        public string GUID { get; set; } = string.Empty;
        /// <summary>
        /// VeriefiedVIES and VIESDeliverytoPoland are nullable, so an unset result stays null
        /// rather than false.
        /// </summary>
        public bool? VeriefiedVIES { get; set; }
        public bool? VIESDeliverytoPoland { get; set; }
        public string NIPVIES { get; set; } = string.Empty;
        public string ISOVIES { get; set; } = string.Empty;
        public bool OrderMultiWarehouse { get; set; }
        /// <summary>
        /// A string defaulting to "0", not empty.
        /// </summary>
        public string UserDocument { get; set; } = "0";
    }
}
