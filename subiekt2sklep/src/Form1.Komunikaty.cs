/*
 * Holds fixed Polish message texts for batch mode, license-register constants and two enums, all
 * nested in Form1 so its other pieces can use short names. Every member is a compile-time constant
 * or an enum value. Nothing here keeps state, and no order of calls is needed.
 */
using System.Windows.Forms;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>Komunikaty trybu wsadowego (dziennik zdarzeń i raporty e-mail).</summary>
        internal static class ErrorsMessage
        {
            /// <summary>
            /// Written as a pair with the next text, so a batch command's log entries are bracketed
            /// by a start line and an end line.
            /// </summary>
            internal const string TrybWykonaniaPoczatek = "Tryb wsadowy: początek wykonania polecenia.";
            internal const string TrybWykonaniaKoniec = "Tryb wsadowy: koniec wykonania polecenia.";
            /// <summary>
            /// The text itself says the command was skipped because shop settings were missing.
            /// </summary>
            internal const string TrybWykonaniaBrakUstawienia = "Tryb wsadowy: brak ustawienia sklepu, polecenie nie zostało wykonane.";
            internal const string BrakAktywnejLicencji = "Produkt nie posiada aktywnej licencji.";
            internal const string SklepBrakPolaczenia = "Brak połączenia z działającym serwerem Webservice sklepu.";
            internal const string PolaczenieDratefen = "Brak połączenia z Allegro.";
            internal const string DostepDoSklepuImportZamowien = "Import zamówień - brak dostępu do sklepu";
            internal const string BrakMagazynu = "Nie wybrano magazynu w ustawieniach.";
            internal const string BrakMagazynuWPrzycisku = "Nie wybrano magazynu dokumentów sprzedaży w ustawieniach.";
            internal const string BrakCennkak = "Nie wybrano rodzaju ceny dokumentów sprzedaży w ustawieniach.";
            internal const string MoztliwoscPobraniaFaktury = "Pobieranie faktur wymaga licencji modułu na ten sam webserwis co program.";
            internal const string MoztliwoscPobraniaParagonow = "Pobieranie paragonów wymaga licencji modułu na ten sam webserwis co program.";
            internal const string InvoicesPayment = "Brak licencji modułu dokumentów sprzedaży.";
            internal const string FunkcjaWyłączona = "Funkcja wyłączona: dokumenty sprzedaży są dodawane razem z zamówieniem.";
            internal const string Invoices = "Faktury";
            internal const string RECEIPTS = "Paragony";

            /// <summary>Rejestry licencji modułów.</summary>
            internal static class Module
            {
                /// <summary>
                /// Both registers resolve to the same LicencjaModule constant, so a check keyed by
                /// INVOICES and a check keyed by RECEIPTS read one and the same register.
                /// </summary>
                internal const string INVOICES = LicencjaModule;
                internal const string RECEIPTS = LicencjaModule;
            }
        }

        /// <summary>Rejestry licencji modułów sprawdzanych przy połączeniu 2sklep.</summary>
        internal static class ModuleModel
        {
            /// <summary>
            /// As in Module, both names carry the same LicencjaModule value.
            /// </summary>
            internal const string Licencja = LicencjaModule;
            internal const string Licencja2sklep = LicencjaModule;
        }

        /// <summary>Rodzaje dokumentów kolejki BSW (TypeBSWDoc): 1 zamówienia, 2 paragony, 3 faktury.</summary>
        internal enum tables
        {
            /// <summary>
            /// Values are set explicitly to the TypeBSWDoc codes, so reordering or inserting
            /// members does not shift the numbers.
            /// </summary>
            ORDER = 1,
            RECEIPT = 2,
            INVOICE = 3
        }

        /// <summary>Kody wyjścia trybu wsadowego (parametryLiniiPolecen.ExitCode); 2 to brak połączenia z bazą.</summary>
        internal enum EXIT_CODE
        {
            /// <summary>
            /// Values are explicit, so casting to int gives the fixed exit codes 2 to 5; no member
            /// has the value 0 or 1.
            /// </summary>
            ERROR_CONNECTION = 2,
            PARTIAL_EXPORT = 3,
            ERROR_UPDATE = 4,
            ERROR_PACKAGE = 5
        }
    }
}
