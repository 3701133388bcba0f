/*
 * Holds constant captions and message texts. Because they are const, their values are compiled
 * into the code that uses them, so a changed text appears only after that code is rebuilt.
 */
namespace subiekt2sklep.Language
{
    /// <summary>
    /// Teksty komunikatów formatki grup i kategorii (s_grupa).
    /// </summary>
    public static class Tekst
    {
        /// <summary>
        /// The first four constants are dialog captions for errors, critical errors, warnings and
        /// questions; the rest are message bodies.
        /// </summary>
        public const string s_sklep_error_info = "Błąd";
        public const string s_sklep_critical_error_info = "Błąd krytyczny";
        public const string s_sklep_warning_info = "Uwaga";
        public const string s_sklep_question_info = "Pytanie";
        public const string s_sklep_bad_settings_id = "Nieprawidłowy identyfikator ustawień sklepu.";
        public const string s_grupa_mapping_bad_section = "Błędna sekcja mapowania";
        public const string s_grupa_mapping_bad_section_id = "Wybrana kategoria sklepu ma nieprawidłowy identyfikator.";
        public const string s_grupa_mapping_check_section = "Sprawdź wybraną kategorię sklepu.";
        public const string s_grupa_wrong_cat = "Nieprawidłowa kategoria.";
        public const string s_grupa_item_no_select = "Nie zaznaczono żadnej pozycji.";
        public const string s_grupa_exp_sec_list = "Wysłać listę kategorii do sklepu?";
        public const string s_grupa_exp_sec_feat = "Wysłać cechy jako kategorie do sklepu?";
        public const string s_grupa_exp_sec_list_error = "Błąd wysyłania kategorii";
        public const string s_grupa_delete_all_mapping = "Usunąć całe mapowanie kategorii?";
        /// <summary>
        /// This text ends with ": " so that the reason the mapping could not be deleted can be
        /// appended.
        /// </summary>
        public const string s_grupa_delete_mapping = "Nie można usunąć mapowania: ";
    }
}
