using Telerik.WinControls.UI;

namespace subiekt2sklep.Formatki.Sklep
{
    public partial class sklep_cechy : RadForm
    {
        /// <summary>Temat pomocy okna cech produktów.</summary>
        private static class FTX_Produkty
        {
            public const string FORM_NAME = "sklep_cechy";
        }

        /// <summary>Teksty okna cech produktów: podpisy, komunikaty, wpisy dziennika.</summary>
        private static class ProgramConstants
        {
            public static class Captions
            {
                public const string INFO = "Informacja";
                public const string BLAD = "Błąd";
                public const string LICZBA_CECH = "Cechy produktów w sklepie: {0}";
            }

            public static class Info
            {
                public const string JUZ_AKTUALIZUJE_DANE = "Trwa już aktualizacja danych.";
                public const string BLAD_POBIERANIA_DANYCH = "Błąd pobierania danych: ";
                public const string INT_TXT = "{0} z {1}";
                public const string INT_ZAZNACZANIE = "{0}: {1} z {2}";
                public const string ZAZNACZANIE = "Zaznaczanie";
                public const string ODZNACZANIE = "Odznaczanie";
                public const string PROCENT = "{0}%";
            }

            public static class EventLogSource
            {
                public const string CECHY = "sklep_cechy";
            }

            public static class Errors
            {
                public const string LOG_WPIS_SKLEP_CECHA_BLAD_PARAMETRY_DLUGA_KOMBINACJA = "Produkt {0}: cecha \"{1}: {2}\" jest dłuższa niż 50 znaków i została pominięta.";
                public const string LOG_WPIS_SKLEP_CECHA_NIE_ZNALEZIONO_SYMBOLI_TOWARU_W_SKLEPIE = "Nie znaleziono w ERP towaru o symbolu {0}.";
                public const string LOG_WPIS_SKLEP_CECHA_BLAD_AKTUALIZACJI_PARAMETR = "Produkt {0}: błąd zapisu cechy: {1}";
            }
        }
    }
}
