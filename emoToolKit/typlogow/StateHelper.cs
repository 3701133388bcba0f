/*
 * Turns the JSON saved for a queued job into a State object and lists the history entry types by
 * id and name. Callers of FromString must handle null, which stands for both blank and unreadable
 * text. GetStatusType builds its list again on every call from a fixed table, so each caller gets
 * its own copy.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace emoToolKit.typlogow
{
    /// <summary>Rodzaje wpisów historii dokumentów (wyslane.log_Typ) i dane zadania zapisane w log_JSON.</summary>
    public static class StateHelper
    {
        /// <summary>Zadanie zapisane w kolejce (log_JSON).</summary>
        public class State
        {
            public int ActionId { get; set; }
            public int OrderID { get; set; }
            public string DocType { get; set; }
            /// <summary>
            /// Nullable, so JSON without a flag leaves it null instead of 0.
            /// </summary>
            public int? FlagID { get; set; }
            public string Msg { get; set; }
        }

        /// <summary>Rodzaj wpisu; Statusd/Statust to te same wartości pod nazwami używanymi przez część siatek.</summary>
        public class StatusType
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public int Statusd { get { return Id; } }
            public string Statust { get { return Name; } }
        }

        /// <summary>Dane zadania z tekstu JSON; null, gdy tekst jest pusty lub niepoprawny.</summary>
        public static State FromString(string json)
        {
            // Blank or whitespace-only text never reaches the deserializer.
            if (string.IsNullOrWhiteSpace(json))
                return null;
            try
            {
                // The JSON literal null also yields null here. By default, JSON properties that
                // State lacks are ignored.
                return JsonConvert.DeserializeObject<State>(json);
            }
            catch (JsonException)
            {
                // Only JSON errors are caught; any other exception reaches the caller.
                return null;
            }
        }

        public static List<StatusType> GetStatusType()
        {
            // The ids have gaps (3, 4, 6, 7, ...), so an id must not be used as a list index.
            var names = new Dictionary<int, string>
            {
                { 1, "Zmiana flagi" },
                { 2, "Zdarzenie 2" },
                { 5, "Wysłano numer listu" },
                { 8, "Zdarzenie 8" },
                { 9, "Nadano numer zamówienia" },
                { 10, "Zdarzenie 10" },
                { 11, "Zmiana kwoty zamówienia" },
                { 12, "Spakowano" },
                { 13, "Utworzono list przewozowy" },
                { 14, "Wysłano dokument do Allegro" },
                { 15, "Wysłano numer przesyłki do Allegro" },
                { 16, "Zdarzenie 16" },
                { 17, "Usunięto zamówienie z listy" },
                { 18, "Dokument wysunięty z listy" },
                { 21, "Dodano fakturę" },
                { 22, "Faktura" },
                { 31, "Zmiana statusu po fakturze" },
                { 32, "Potwierdzenie VIES" },
                { 34, "Zdarzenie 34" },
                { 37, "Potwierdzenie zmiany wersji BWS" },
                { 38, "Wydruk" },
                { 45, "Status dokumentu Allegro" },
                { 46, "Informacja o zamówieniu Allegro" },
                { 47, "Dodano zamówienie Allegro" },
                { 54, "Pobranie faktury ze sklepu" }
            };
            // A new list on each call, so a caller may change it without affecting others.
            var result = new List<StatusType>();
            foreach (var item in names)
                result.Add(new StatusType { Id = item.Key, Name = item.Value });
            return result;
        }
    }
}
