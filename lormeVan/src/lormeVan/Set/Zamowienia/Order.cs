/*
 * Defines the data carried into and out of the order handling code. The largest type holds the
 * settings and values for creating or updating one order. Smaller types hold document results,
 * LiniaMM results, totals, identifiers, configuration and connection details. Most types are plain
 * property bags without behaviour. Every string property starts as a non-null value and every list
 * as an empty list, so readers can skip null checks on those. Only the pomoc class has logic: two
 * static string helpers for cutting a symbol at a separator and for matching line names against an
 * exclusion list.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using lormeVan.Set.Produkty;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using System.Linq;
using System.Management.Instrumentation;
using lormeVan.Set;
using Newtonsoft.Json;
using System.Data.Entity;
using System.Net.Sockets;
using valroDex.Connection.Configuration;

namespace lormeVan.Set.Zamowienia
{
    public class ResultMM
    {
        public bool Result { get; set; }
        /// <summary>
        /// Linias starts as an empty list, so a result with Result false can still be iterated
        /// without a null check.
        /// </summary>
        public List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM> Linias { get; set; } = new List<emo.SharedCode.webAPI.Order.Dokumenty.LiniaMM>();
    }

    /// <summary>Klasa przechowuje podstawowe informacje na temat zamówienia
    /// <value>
    ///     ID - ID zamówienia
    ///     GUID - anytchniowy identyfikator zamówienia
    ///     Settings - Ustawienia dodatkowe zamówienia
    ///      <para>Maski <br />
    ///             1024 - Dokument przyjęty w module kurierskim<br />
    ///             2048 - Zamówienie przeniesione na zwróty JEDNO LUB WSZYSTKIE<br />
    ///             4096 - Zamówienie przeniesione na zwrócone - WSZYSTKIE</para>
    ///      </value>
    /// </summary>
    public class Order
    {
        public long ID { get; set; }
        /// <summary>
        /// Settings is a bit field using the masks above, so flags are tested with a bitwise AND;
        /// for example 6144 has both 2048 and 4096 set.
        /// </summary>
        public int Settings { get; set; }
        public string GUID { get; set; } = string.Empty;
    }

    public class Wartosci
    {
        public decimal BruttoUS { get; set; }
        public decimal BruttoTW { get; set; }

        public decimal NettoTW { get; set; }
        public decimal NettoUS { get; set; }
        public decimal Netto { get; set; }

        public decimal Brutto { get; set; }
        public decimal Vat { get; set; }
        public decimal SumaIlosci { get; set; }

        /// <summary>
        /// Zeroing every total matches the decimal default, so a fresh instance always reads as all
        /// zeros.
        /// </summary>
        public Wartosci()
        {
            NettoTW = NettoUS = Netto = 0;
            BruttoTW = BruttoUS = Brutto = 0;
            Vat = 0;
            SumaIlosci = 0;
        }
    }

    public class ResultDocument
    {
        /// <summary>
        /// Error starts true, so a new ResultDocument counts as failed until it is explicitly set
        /// to false; TypeID likewise starts at TypeDocument.KP.
        /// </summary>
        public bool Error { get; set; } = true;
        public string ErrorMsg { get; set; } = string.Empty;
        public int ID { get; set; }
        public string Numer { get; set; } = string.Empty;
        public TypeDocument TypeID { get; set; } = TypeDocument.KP;
    }

    /// <summary>Klasa przecgowuje wszystkie informacje o zamównieniu, które są potrzebne do jego aktualizacji, lub wystawienia</summary>
    public class Dane
    {
        public int RodzajZamowieniaKsef { get; set; }
        public bool Anulowany { get; set; }
        public bool Adres2NoChangeAddNewDelivery { get; set; }
        public bool WithOutTransfer { get; set; }
        public int AssignmentOfContract { get; set; }
        public int BankAccount { get; set; }
        public bool IsBankingOperation { get; set; }
        public bool SkipProduction { get; set; }
        public decimal PayGiftCard { get; set; }
        public int TypDokumentu { get; set; }
        public bool BrakiZwrot { get; set; }
        public string ExternalNumber { get; set; } = string.Empty;
        public bool OrderPurchisePrice { get; set; }
        public bool PZPurchasePrice { get; set; }
        public bool PZOne2One { get; set; }
        public int PZWarehouse { get; set; }
        public int Kraj { get; set; }
        public bool IsUpdateShopStatus { get; set; }
        public bool WithoutStockOnWarehouse { get; set; }
        public bool IsMakeProduction { get; set; }
        public bool RemoveOrder { get; set; }
        /// <summary>Czy oprócz dodania lini wykonywać zapis MM – dodaj, lub edytuj zwiac wszyscy</summary>
        public bool MakeRW { get; set; }

        public bool MakeTheProductionOrder { get; set; }
        public bool CzyKodKreskowy { get; set; }

        /// <summary>Czy nie sprawdzać czy zasób jest oryginialny, przy pomijaniu kodu kreskowego</summary>
        public bool NoCheckOryginal { get; set; }
        public bool FlagInput { get; set; }
        public int FlagIdInput { get; set; }
        public int FlagIdInputAlternative { get; set; }
        public bool AdresDostawyzKontrahenta { get; set; }
        public bool OrdersOnlyUpdatePackage { get; set; }
        public bool Kompensata { get; set; }
        public decimal BruttoRabat { get; set; }
        public decimal BruttoTW { get; set; }
        public decimal BruttoUS { get; set; }
        public decimal NettoTW { get; set; }
        public decimal NettoUS { get; set; }
        /// <summary>
        /// Being nullable, Zaplacono keeps null distinct from an explicit paid amount of 0.
        /// </summary>
        public decimal? Zaplacono { get; set; }
        public bool InsertPaid { get; set; }
        /// <summary>
        /// Ustawienia and UstawieniaLinia have no initializer and stay null until assigned, unlike
        /// the lists and strings in this class.
        /// </summary>
        public Opcje.Dokument Ustawienia { get; set; }
        public Opcje.Linia UstawieniaLinia { get; set; }
        public int Id { get; set; }
        public bool CzyAktualizowac { get; set; }
        public bool CzyDodacMM { get; set; }
        public bool KompletacjaZawsze { get; set; }
        public int ReserviationType { get; set; }
        public bool UpdateOrderWithoutPayments { get; set; }
        public bool OrdersOnlyUpdateWithoutRemoveLines { get; set; }
        /// <summary>
        /// Starts empty; each added ResultDocument carries its own Error flag, which defaults to
        /// true.
        /// </summary>
        public List<ResultDocument> KP { get; set; } = new List<ResultDocument>();
        public bool IsCompany { get; set; }
        public int Magazyn { get; set; }
        public int FirmaId { get; set; }
        public int PracownikWystawil { get; set; }
        public int KategoriaId { get; set; }
        public int PodTyp { get; set; }
        public DateTime DataWyst { get; set; }
        public DateTime DataMag { get; set; }
        public int PlatnikId { get; set; }
        public int PlatnikAdreshId { get; set; }
        public int OdbiorcaId { get; set; }
        public int OdbiorcaAdreshId { get; set; }
        public int? WystawilId { get; set; }
        public int PersonelId { get; set; }
        public int CenyPoziom { get; set; }
        public TypCen CenyTyp { get; set; }
        public decimal WalutaKurs { get; set; }
        public int WalutaRodzajKursu { get; set; }
        public int CenyRodzajKursu { get; set; }
        public int CenyKurs { get; set; }
        public decimal CenyNarzut { get; set; }
        public decimal RabatProc { get; set; }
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
        public long Oddzial { get; set; }
        public long SklepId { get; set; }
        public string KodKreskowyZamowienie { get; set; } = string.Empty;
        public bool Kompletacja { get; set; }
        /// <summary>
        /// The only bool in Dane given a true default by its initializer; IsUpdateShopStatus also
        /// ends up true, but through the constructor.
        /// </summary>
        public bool FlagInputUpdateWithOut { get; set; } = true;
        public string NumerTransakcji { get; set; } = string.Empty;
        public string PlatnoscTransakcja { get; set; } = string.Empty;
        public bool? VeriefiedVIES { get; set; }
        public bool? VIESDeliverytoPoland { get; set; }
        public bool OrderMultiWarehouse { get; set; }
        public List<UwagiPolaWlasne> PolaWlasne { get; set; } = new List<UwagiPolaWlasne> { };
        public List<bralaVik.web.dok.Payment> Payments { get; set; } = new List<bralaVik.web.dok.Payment>();
        public List<DistributorSearch> Distributors { get; set; } = new List<DistributorSearch>();
        public List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> Linie { get; set; } = new List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> { };
        public List<DropShippingOrder> PZ { get; set; } = new List<DropShippingOrder>();
        public List<VatMap> VatMaps { get; set; } = new List<VatMap>();
        public Stale Konfiguracja { get; set; } = new Stale();
        /// <summary>
        /// Typ defaults to 16 and Waluta to "PLN", so an object left at its defaults carries these
        /// values rather than 0 or an empty string.
        /// </summary>
        public int Typ { get; set; } = 16;
        public string Tytul { get; set; } = string.Empty;
        public string MagazynNazwa { get; set; } = string.Empty;
        public string MiejsceWystawienia { get; set; } = string.Empty;
        public string Kategoria { get; set; } = string.Empty;
        public string NrRoz { get; set; } = string.Empty;
        public string NrPelny { get; set; } = string.Empty;
        public string NrShop { get; set; } = string.Empty;
        public string NrPelnyOryg { get; set; } = string.Empty;
        public string MsgBrakiZwrot { get; set; } = string.Empty;
        public string Wystawil { get; set; } = string.Empty;
        public string Odebral { get; set; } = string.Empty;
        public string CenyPoziomText { get; set; } = string.Empty;
        public string Waluta { get; set; } = "PLN";
        public string Uwaga { get; set; } = string.Empty;
        public string Dieta { get; set; } = string.Empty;
        public string StatusERP { get; set; } = string.Empty;
        public string StatusERP2 { get; set; } = string.Empty;
        public List<string> StatusAktualizacjiProgram { get; set; } = new List<string>();
        public string Source { get; set; } = string.Empty;
        public string GUID { get; set; } = string.Empty;
        public string NIPVIES { get; set; } = string.Empty;
        public string ISOVIES { get; set; } = string.Empty;
        /// <summary>
        /// The default is the text "0", not an empty string.
        /// </summary>
        public string UserDocument { get; set; } = "0";

        public Dane()
        {
            // Property initializers run before this body, so the assignments here replace lists
            // and objects that already exist. The net result is a fresh empty
            // StatusAktualizacjiProgram list, a new Stale and an empty PZ list.
            StatusAktualizacjiProgram = new List<string> { };
            FlagIdInput = 0;
            NettoUS = NettoTW = BruttoUS = BruttoTW = 0;
            Konfiguracja = new Stale();
            Kompensata = MakeRW = Kompletacja = false;
            // After this line IsUpdateShopStatus is true while Kompensata, MakeRW and Kompletacja
            // are false.
            IsUpdateShopStatus = true;
            PZ = new List<DropShippingOrder>();
        }
    }

    public class pomoc
    {
        /// <summary>
        /// Returns the trimmed part of symbol before the separator: with separator "/" the symbol "
        /// AB-12 / X" gives "AB-12". A blank separator only trims the symbol, and a null symbol
        /// throws NullReferenceException.
        /// </summary>
        public static string CheckSymbol(string symbol, string separator)
        {
            if (!string.IsNullOrWhiteSpace(separator))
            {
                // The test uses the whole separator but the split uses only its first character.
                // With separator " | ", the symbol "A B | C" therefore gives "A".
                if (symbol.Contains(separator))
                    return symbol.Split(separator[0])[0].Trim();
            }
            return symbol.Trim();
        }

        /// <summary>
        /// sprawdza czy linia nie znajduje się na liście wykluczeń
        /// </summary>
        /// <param name="nazwa"></param>
        /// <param name="wyjatki"></param>
        /// <returns></returns>
        public static bool CheckWyjatkiWykluczenia(string nazwa, string[] wyjatki)
        {
            // Returns false at the first non-blank entry that, trimmed, occurs anywhere in the
            // name regardless of case. The name "Kabel USB-C" with the entry " usb " gives false,
            // and an empty array gives true. A null array throws, and so does a null name once a
            // non-blank entry is reached.
            bool dodaj = true;
            foreach (string wyj in wyjatki)
            {
                // Empty and whitespace-only entries are skipped, so they never exclude
                // any line.
                if (!string.IsNullOrWhiteSpace(wyj))
                {
                    // ToLower uses the current culture, so case folding follows its rules.
                    if (nazwa.ToLower().Contains(wyj.Trim().ToLower()))
                    {
                        dodaj = false;
                        break;
                    }
                }
            }
            return dodaj;
        }
    }

    /// <summary>
    /// Dane's constructor always assigns a new Stale, so Konfiguracja on a new Dane is never null
    /// and all its strings start empty.
    /// </summary>
    public class Stale
    {
        public string emoBaza { get; set; } = string.Empty;
        public int IdUstawienia { get; set; }
        public string MSSQL { get; set; } = string.Empty;
        public string App { get; set; } = string.Empty;
    }

    /// <summary>
    /// This class shares its name with the imported lormeVan.Set.Produkty namespace. Inside
    /// lormeVan.Set.Zamowienia the simple name Produkty resolves to this class, not to that
    /// namespace.
    /// </summary>
    public class Produkty
    {
        public bool SklepInternetowy { get; set; }
        public string JakieMagazyny { get; set; } = string.Empty;
    }
    public class ConnectionInfo
    {
        public string Server { get; set; } = string.Empty;
        public string DatabaseName { get; set; } = string.Empty;
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string AppUserName { get; set; } = string.Empty;
        public string AppPassword { get; set; } = string.Empty;
        public string PathDeploy { get; set; } = string.Empty;
        /// <summary>
        /// Each instance gets a new random Guid, so two instances differ unless FileID is assigned
        /// or copied.
        /// </summary>
        public System.Guid FileID { get; set; } = System.Guid.NewGuid();
        public string URL { get; set; } = string.Empty;
        /// <summary>
        /// AppConfig is the only reference-type member here without a default and stays null until
        /// set.
        /// </summary>
        public valroDex.Connection.Configuration.IDbConnectionConfigurationParameters AppConfig { get; set; }
        public bool Wtle { get; set; }
        public bool IsWindowsAuthentication { get; set; }
        public bool Przekazano { get; set; }

    }
}
