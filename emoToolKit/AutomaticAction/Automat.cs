/*
 * Defines the fixed catalogue of automatic-action rules (events, actions, the fields each may use
 * and how they link) and runs saved rules over shop documents through reflection. Events, Actions,
 * Childrens and Connections are lists built in code, and Connections ties an event or action id to
 * Childrens ids. The Get* lists supply the choices for selection fields. Process takes each
 * document and each rule in turn, tests the event fields with Pasuje, writes the action fields
 * with Ustaw and records the rule with Zapisz.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using emoToolKit.Eksport.Interface.Documents;
using RodzajKontrolki = emoToolKit.formatki.DaneDystrybutorow.RodzajKontrolki;

namespace emoToolKit.AutomaticAction
{
    /// <summary>Rodzaj powiązania pola z regułą: warunek zdarzenia albo wartość akcji.</summary>
    public enum TypeConn
    {
        /// <summary>
        /// JestUstawieniem and Event share the value 1, and DziedziczyPoRodzicu and Action share 2,
        /// so each pair is one value under two names that a switch or ToString cannot tell apart.
        /// </summary>
        JestUstawieniem = 1,
        Event = JestUstawieniem,
        DziedziczyPoRodzicu = 2,
        Action = DziedziczyPoRodzicu
    }

    /// <summary>
    /// Pole reguły: Field to nazwa właściwości dokumentu, PropValue wartość zapisana dla reguły
    /// (dla zdarzenia - warunek, dla akcji - nowa wartość). Method wskazuje listę wartości do wyboru.
    /// </summary>
    public class Control
    {
        public int Id { get; set; }
        public string ControlName { get; set; }
        public string Name { get; set; }
        public string Variable { get; set; }
        public string Field { get; set; }
        public RodzajKontrolki Controls { get; set; }
        public string Method { get; set; }
        public string PropValue { get; set; }
        public string ReplaceProp { get; set; }
        public decimal? From { get; set; }
        public decimal? To { get; set; }
        public int DecimalPlaces { get; set; }
        public decimal Increment { get; set; } = 1;
        public string Related { get; set; }
        public string ToolTip { get; set; }
        public string Type { get; set; }
        public List<Automat.ReadonlyControl> ChildrenControls { get; set; }
    }

    /// <summary>
    /// Akcje automatyczne: słownik zdarzeń, akcji i ich pól oraz wykonywanie reguł na dokumentach
    /// (zamówieniach i fakturach ze sklepu) przed zapisem w ERP.
    /// </summary>
    public static class Automat
    {
        /// <summary>Reguła do wykonania: zdarzenie, akcja i ich pola z wartościami.</summary>
        public class ToDo
        {
            public int Id { get; set; }
            public int Event { get; set; }
            public int Action { get; set; }
            public Event EventId { get; set; }
            public int Setting { get; set; }
            public int AutoEvent { get; set; }
            public int AutoAction { get; set; }
            public string Description { get; set; }
            public bool Enable { get; set; }
            public int Interval { get; set; }
            /// <summary>
            /// Both lists start empty rather than null; an empty EventControl makes Pasuje match
            /// every document, and an empty ActionControl only records the rule through Zapisz.
            /// </summary>
            public List<Control> EventControl { get; set; } = new List<Control>();
            public List<Control> ActionControl { get; set; } = new List<Control>();
        }

        public class Event
        {
            public int Id { get; set; }
            /// <summary>
            /// Lower-case read-only copy of Id, giving the same value a second name.
            /// </summary>
            public int id { get { return Id; } }
            public string Name { get; set; }
            public string Group { get; set; }
            public string When { get; set; }
        }

        public class Action
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Group { get; set; }
        }

        public class Connection
        {
            public int Parent { get; set; }
            public int Children { get; set; }
            public TypeConn TypeConnection { get; set; }
            public List<ReadonlyControl> ChildrenControls { get; set; }
        }

        /// <summary>Pozycja listy wartości do wyboru w polu reguły.</summary>
        public class State
        {
            public int Id { get; set; }
            public string SKU { get; set; }
            public string Name { get; set; }
        }

        /// <summary>Pola pokazywane lub ukrywane po wybraniu wartości ControlValue.</summary>
        public class ReadonlyControl
        {
            public string ControlValue { get; set; }
            public List<ChildrenVisibility> Childrens { get; set; } = new List<ChildrenVisibility>();
        }

        public class ChildrenVisibility
        {
            public string ChildrenName { get; set; }
            public string Title { get; set; }
            public bool Visible { get; set; }
        }

        public enum RecognizeType
        {
            BY_SKU,
            BY_EAN
        }

        public const string GrupaZamowienia = "Zamówienia";
        public const string GrupaFaktury = "Faktury";

        /// <summary>
        /// Each read builds a new list, so changing an item taken from it does not affect the next
        /// read; the same holds for Actions, Childrens, Connections and the Get* lists.
        /// </summary>
        public static List<Event> Events
        {
            get
            {
                return new List<Event>
                {
                    new Event { Id = 1, Name = "Pobranie zamówienia ze sklepu", Group = GrupaZamowienia, When = "Before" },
                    new Event { Id = 2, Name = "Pobranie faktury ze sklepu", Group = GrupaFaktury, When = "Before" }
                };
            }
        }

        public static List<Action> Actions
        {
            get
            {
                return new List<Action>
                {
                    new Action { Id = 1, Name = "Ustaw flagę zamówienia", Group = GrupaZamowienia },
                    new Action { Id = 2, Name = "Ustaw uwagi dokumentu", Group = GrupaZamowienia },
                    new Action { Id = 3, Name = "Zmień sposób płatności", Group = GrupaZamowienia },
                    new Action { Id = 4, Name = "Zmień sposób dostawy", Group = GrupaZamowienia }
                };
            }
        }

        /// <summary>
        /// Field is the document property that is matched or written through reflection. Controls 1
        /// and 5 share PlatnoscTekst, and 2 and 6 share Dok_DostawaTekst, so a payment condition
        /// and a new payment value act on the same property.
        /// </summary>
        public static List<Control> Childrens
        {
            get
            {
                return new List<Control>
                {
                    new Control { Id = 1, ControlName = "ddlPlatnosc", Name = "Sposób płatności", Variable = "PlatnoscTekst", Field = "PlatnoscTekst", Controls = RodzajKontrolki.ListaRozwijana, Method = "GetPayments", ToolTip = "Reguła działa tylko dla tej płatności (puste - każda)." },
                    new Control { Id = 2, ControlName = "ddlDostawa", Name = "Sposób dostawy", Variable = "Dok_DostawaTekst", Field = "Dok_DostawaTekst", Controls = RodzajKontrolki.ListaRozwijana, Method = "GetDelivery", ToolTip = "Reguła działa tylko dla tej dostawy (puste - każda)." },
                    new Control { Id = 3, ControlName = "ddlFlaga", Name = "Flaga", Variable = "FlagaWejscie", Field = "FlagaWejscie", Controls = RodzajKontrolki.ListaRozwijana, Method = "GetFlags" },
                    new Control { Id = 4, ControlName = "txtUwaga", Name = "Uwagi", Variable = "Uwaga", Field = "Uwaga", Controls = RodzajKontrolki.TextMultiLine },
                    new Control { Id = 5, ControlName = "ddlPlatnoscNowa", Name = "Nowy sposób płatności", Variable = "PlatnoscTekst", Field = "PlatnoscTekst", Controls = RodzajKontrolki.ListaRozwijana, Method = "GetPayments" },
                    new Control { Id = 6, ControlName = "ddlDostawaNowa", Name = "Nowy sposób dostawy", Variable = "Dok_DostawaTekst", Field = "Dok_DostawaTekst", Controls = RodzajKontrolki.ListaRozwijana, Method = "GetDelivery" }
                };
            }
        }

        /// <summary>
        /// Parent is an Events id on JestUstawieniem (Event) rows and an Actions id on
        /// DziedziczyPoRodzicu (Action) rows, and Children is a Childrens id. For example, action 3
        /// links to field 5, which writes PlatnoscTekst, while event 1 tests fields 1 and 2 and
        /// event 2 tests only field 1.
        /// </summary>
        public static List<Connection> Connections
        {
            get
            {
                return new List<Connection>
                {
                    new Connection { Parent = 1, Children = 1, TypeConnection = TypeConn.JestUstawieniem },
                    new Connection { Parent = 1, Children = 2, TypeConnection = TypeConn.JestUstawieniem },
                    new Connection { Parent = 2, Children = 1, TypeConnection = TypeConn.JestUstawieniem },
                    new Connection { Parent = 1, Children = 3, TypeConnection = TypeConn.DziedziczyPoRodzicu },
                    new Connection { Parent = 2, Children = 4, TypeConnection = TypeConn.DziedziczyPoRodzicu },
                    new Connection { Parent = 3, Children = 5, TypeConnection = TypeConn.DziedziczyPoRodzicu },
                    new Connection { Parent = 4, Children = 6, TypeConnection = TypeConn.DziedziczyPoRodzicu }
                };
            }
        }

        public static List<State> GetRecognizeProducts
        {
            // nameof keeps the stored codes equal to the enum names, BY_SKU and BY_EAN.
            get { return new List<State> { new State { SKU = nameof(RecognizeType.BY_SKU), Name = "SKU (Symbol magazynowy)" }, new State { SKU = nameof(RecognizeType.BY_EAN), Name = "EAN" } }; }
        }

        public static List<State> GetProcessAs
        {
            get { return new List<State> { new State { SKU = "ORDER", Name = "Zamówienie" }, new State { SKU = "INVOICE", Name = "Faktura" }, new State { SKU = "RECEIPT", Name = "Paragon" } }; }
        }

        public static List<State> GetCOD
        {
            get { return new List<State> { new State { SKU = "1", Name = "Za pobraniem" }, new State { SKU = "0", Name = "Bez pobrania" } }; }
        }

        public static List<State> GetReplaceProducts
        {
            // Returns the same two choices as GetRecognizeProducts, built fresh on each read.
            get { return GetRecognizeProducts; }
        }

        public static List<State> GetWhatFields
        {
            // Lists each distinct document field once, named after its first control. Fields 1 and
            // 5 both use PlatnoscTekst, so it appears once as Sposób płatności, which gives four
            // entries: PlatnoscTekst, Dok_DostawaTekst, FlagaWejscie and Uwaga.
            get { return Childrens.Where(a => !string.IsNullOrEmpty(a.Field)).GroupBy(a => a.Field).Select(a => new State { SKU = a.Key, Name = a.First().Name }).ToList(); }
        }

        /// <summary>Wykonuje reguły na zamówieniach ze sklepu; opis wykonanej reguły trafia do dok.AutomatActions.</summary>
        public static List<bralaVik.web.dok> ShopOrderProcess(List<ToDo> todo, List<bralaVik.web.dok> documents, bralaVik.Helpers.EventLogHelper evLog, bool errorLogCmd)
        {
            // The documents are changed in place, and the list that was passed in is returned.
            return Process(todo, documents, evLog, errorLogCmd);
        }

        /// <summary>Wykonuje reguły na fakturach ze sklepu: pola reguł są polami zamówienia faktury (OrderEmo).</summary>
        public static List<T> ShopInvoicesProcess<T>(List<ToDo> todo, List<T> documents, bralaVik.Helpers.EventLogHelper evLog, bool errorLogCmd)
        {
            // Process switches each Invoice to its OrderEmo for matching and setting fields.
            return Process(todo, documents, evLog, errorLogCmd);
        }

        /// <summary>
        /// Dla każdego dokumentu i reguły: gdy wszystkie pola zdarzenia z wartością zgadzają się z dokumentem,
        /// pola akcji ustawiają właściwości dokumentu. Błąd jednej reguły nie zatrzymuje pozostałych.
        /// </summary>
        public static List<T> Process<T>(List<ToDo> todo, List<T> documents, bralaVik.Helpers.EventLogHelper evLog, bool errorLogCmd)
        {
            // With no rules or no documents nothing runs, and the input is returned as it came,
            // even if it is null.
            if (todo == null || documents == null)
                return documents;
            foreach (var doc in documents)
            {
                // For an Invoice whose OrderEmo is set, rules test and change that order.
                // Otherwise, including an Invoice whose OrderEmo is null, they work on the
                // document itself.
                object document = (doc as Invoice)?.OrderEmo ?? (object)doc;
                // Rules run in list order on the same object, so a later rule's conditions see
                // fields an earlier rule changed, and a later action can overwrite an earlier one.
                foreach (var rule in todo)
                {
                    try
                    {
                        if (!Pasuje(document, rule.EventControl))
                            continue;
                        foreach (var action in rule.ActionControl ?? new List<Control>())
                        {
                            // If a conversion throws here, the actions this rule has already
                            // applied stay in place and Zapisz is skipped for the rule.
                            Ustaw(document, action.Field, action.PropValue);
                            // Eksport faktury bierze najpierw płatność samej faktury, dopiero potem płatność jej zamówienia.
                            if (doc is Invoice faktura && action.Field == "PlatnoscTekst")
                                faktura.payment = action.PropValue;
                        }
                        // A rule without a description is recorded by its id, for example Akcja
                        // automatyczna 7 for rule 7.
                        Zapisz(document, string.IsNullOrEmpty(rule.Description) ? string.Format("Akcja automatyczna {0}", rule.Id) : rule.Description);
                    }
                    catch (Exception ex)
                    {
                        // The error is logged only when a log is given and errorLogCmd is true; in
                        // every case the loop moves on to the next rule.
                        if (evLog != null && errorLogCmd)
                            evLog.WriteEntry(string.Format("Błąd akcji automatycznej {0}: {1}", rule.Id, ex.Message), bralaVik.Helpers.New.EventType.Error);
                    }
                }
            }
            return documents;
        }

        private static bool Pasuje(object document, List<Control> conditions)
        {
            foreach (var condition in conditions ?? new List<Control>())
            {
                // A condition with no field or no value is a wildcard and does not narrow the
                // match, so a blank payment condition matches every payment.
                if (string.IsNullOrEmpty(condition.PropValue) || string.IsNullOrEmpty(condition.Field))
                    continue;
                // Without IgnoreCase the field must match the property name exactly. A field the
                // document type lacks means the rule does not match that document.
                var prop = document.GetType().GetProperty(condition.Field, BindingFlags.Public | BindingFlags.Instance);
                if (prop == null)
                    return false;
                var value = prop.GetValue(document);
                // Values are compared as invariant text, ignoring case. A decimal 12.5 becomes
                // 12.5 with a dot whatever the system culture, and true matches True. A null
                // property becomes an empty string, which never equals the non-empty condition.
                if (!string.Equals(Convert.ToString(value, CultureInfo.InvariantCulture), condition.PropValue, StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            return true;
        }

        private static void Ustaw(object document, string field, string value)
        {
            if (string.IsNullOrEmpty(field))
                return;
            var prop = document.GetType().GetProperty(field, BindingFlags.Public | BindingFlags.Instance);
            // As with an empty field name, a missing or read-only property is skipped without
            // error, and the document is left unchanged.
            if (prop == null || !prop.CanWrite)
                return;
            // The property type's converter turns the stored text into that type using invariant
            // culture, so 3 becomes int 3 and 12.5 becomes decimal 12.5. Text it cannot parse
            // throws, and Process catches that for the whole rule.
            var converter = TypeDescriptor.GetConverter(prop.PropertyType);
            object converted = value == null ? null : converter.ConvertFromInvariantString(value);
            prop.SetValue(document, converted);
        }

        private static void Zapisz(object document, string description)
        {
            var prop = document.GetType().GetProperty("AutomatActions", BindingFlags.Public | BindingFlags.Instance);
            // Only documents whose AutomatActions property is exactly List<string> get the record;
            // all others are left as they are.
            if (prop == null || prop.PropertyType != typeof(List<string>))
                return;
            var list = prop.GetValue(document) as List<string>;
            // A null list is replaced by a new one that is stored back on the document before the
            // description is added.
            if (list == null)
            {
                list = new List<string>();
                prop.SetValue(document, list);
            }
            list.Add(description);
            // The ?. skips documents that have no IsAutomatAction property; where it exists, it is
            // set to true.
            document.GetType().GetProperty("IsAutomatAction", BindingFlags.Public | BindingFlags.Instance)?.SetValue(document, true);
        }
    }
}
