/*
 * Declares plain data types nested in the settings form: availability entries, selected options,
 * ERP branches and payments, per-shop assignments, and a private description of a data list bound
 * to a control. Each type only stores values through get/set properties, with no checks or side
 * effects. The four predicates at the end compare a status, message or shop record with the form's
 * IdUstawienia. They are suited to filtering collections down to the current shop or excluding it.
 * They read IdUstawienia on every call, so changing it changes which records match from then on.
 */
using System.Collections.Generic;
using valroDex;
using lormeVan.Get;
using static lormeVan.Get.Fabryka;
using lormeVan.Get.Ustawienia;
using static lormeVan.Get.Ustawienia.SubiektGT;
using emoToolKit.Eksport.Interface.Documents;
using emoToolKit.Eksport.Interface.Status;
using subiekt2sklep.Formatki;
using subiekt2sklep.model;
using subiekt2sklep.Properties;
using Telerik.WinControls.Data;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Export;
using Z.EntityFramework.Extensions;

namespace subiekt2sklep.Formatki
{
    public partial class sklep_ustawienia : RadForm
    {
        /// <summary>
        /// Dostepnosc is a struct, so assigning it or passing it copies both fields, and changing a
        /// copy leaves the original untouched. Its default value has id 0 and nazwa null.
        /// </summary>
        public struct Dostepnosc
        {
            private int _id;

            private string _nazwa;

            public int id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public string nazwa
            {
                get
                {
                    return _nazwa;
                }
                set
                {
                    _nazwa = value;
                }
            }
        }

        /// <summary>
        /// ZaznaczoneOpcje is a mutable reference type, so every holder of one instance sees
        /// changes made through any of them. A new instance has ID 0 and all four strings null
        /// until they are set.
        /// </summary>
        public class ZaznaczoneOpcje
        {
            private string _sciezka;

            private int _id;

            private string _nazwa;

            private string _wartosc;

            private string _displayName;

            public string Sciezka
            {
                get
                {
                    return _sciezka;
                }
                set
                {
                    _sciezka = value;
                }
            }

            public int ID
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public string Nazwa
            {
                get
                {
                    return _nazwa;
                }
                set
                {
                    _nazwa = value;
                }
            }

            public string Wartosc
            {
                get
                {
                    return _wartosc;
                }
                set
                {
                    _wartosc = value;
                }
            }

            public string DisplayName
            {
                get
                {
                    return _displayName;
                }
                set
                {
                    _displayName = value;
                }
            }
        }

        /// <summary>
        /// ErpOddzial pairs an integer Id with a Name and enforces nothing: duplicate ids, null
        /// names and zero ids are all accepted.
        /// </summary>
        public class ErpOddzial
        {
            private int _id;

            private string _name;

            public int Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// ListaDanych is private to the form and groups what a list binding needs: the records, a
        /// table name, the value and display member names, the target control, the value to select
        /// and a sort string.
        /// </summary>
        private class ListaDanych
        {
            /// <summary>
            /// The list is never created here, so lRecord stays null until a caller assigns a list.
            /// </summary>
            private List<Record> _lRecord;

            private string _dataTable;

            private string _valueMember;

            private string _displayMember;

            /// <summary>
            /// Kontrolka and SelectedValue are typed as object, so the compiler checks nothing.
            /// Whoever reads them must cast to the right control or value type.
            /// </summary>
            private object _kontrolka;

            private object _selectedValue;

            private string _sort;

            public List<Record> lRecord
            {
                get
                {
                    return _lRecord;
                }
                set
                {
                    _lRecord = value;
                }
            }

            public string DataTable
            {
                get
                {
                    return _dataTable;
                }
                set
                {
                    _dataTable = value;
                }
            }

            public string ValueMember
            {
                get
                {
                    return _valueMember;
                }
                set
                {
                    _valueMember = value;
                }
            }

            public string DisplayMember
            {
                get
                {
                    return _displayMember;
                }
                set
                {
                    _displayMember = value;
                }
            }

            public object Kontrolka
            {
                get
                {
                    return _kontrolka;
                }
                set
                {
                    _kontrolka = value;
                }
            }

            public object SelectedValue
            {
                get
                {
                    return _selectedValue;
                }
                set
                {
                    _selectedValue = value;
                }
            }

            public string sort
            {
                get
                {
                    return _sort;
                }
                set
                {
                    _sort = value;
                }
            }
        }

        /// <summary>
        /// Przydzial holds one assignment row with eight independent mutable properties. Nothing
        /// links SklepId to a shop record or keeps Orders unique, so any such rules must be kept by
        /// the code that fills it.
        /// </summary>
        public class Przydzial
        {
            private int _orders;

            private int _id;

            private int _sklepId;

            private string _name;

            private bool _enable;

            private int _status;

            private int _flaga;

            /// <summary>
            /// FlagaAlternative is a separate integer next to Flaga, and setting one never changes
            /// the other.
            /// </summary>
            private int _flagaAlternative;

            public int Orders
            {
                get
                {
                    return _orders;
                }
                set
                {
                    _orders = value;
                }
            }

            public int Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public int SklepId
            {
                get
                {
                    return _sklepId;
                }
                set
                {
                    _sklepId = value;
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    _name = value;
                }
            }

            public bool Enable
            {
                get
                {
                    return _enable;
                }
                set
                {
                    _enable = value;
                }
            }

            public int Status
            {
                get
                {
                    return _status;
                }
                set
                {
                    _status = value;
                }
            }

            public int Flaga
            {
                get
                {
                    return _flaga;
                }
                set
                {
                    _flaga = value;
                }
            }

            public int FlagaAlternative
            {
                get
                {
                    return _flagaAlternative;
                }
                set
                {
                    _flagaAlternative = value;
                }
            }
        }

        /// <summary>
        /// ERPPayment has the same Id and Name shape as ErpOddzial but is a distinct type, so
        /// instances of the two cannot be assigned to each other.
        /// </summary>
        public class ERPPayment
        {
            private int _id;

            private string _name;

            public int Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    _id = value;
                }
            }

            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// Returns true only when the status row's nullable st_Sklep has a value equal to
        /// IdUstawienia. A row with no shop never matches.
        /// </summary>
        private bool CzyStatusSklepu(statusy a)
        {
            int? st_Sklep = a.st_Sklep;
            int idUstawienia = IdUstawienia;
            // GetValueOrDefault turns null into 0, so the HasValue test keeps unassigned rows from
            // matching when IdUstawienia is 0. For example, with st_Sklep null and IdUstawienia 0,
            // the comparison gives 0 == 0, true, but HasValue is false, so the result is false.
            // The non-short-circuit & evaluates both sides; the result is the same as with &&.
            return st_Sklep.GetValueOrDefault() == idUstawienia & st_Sklep.HasValue;
        }

        /// <summary>
        /// Uses the same null-safe comparison as CzyStatusSklepu, applied to msgs_Sklep of a status
        /// message. Only messages tied to the current IdUstawienia pass; messages with no shop are
        /// rejected.
        /// </summary>
        private bool CzyKomunikatSklepu(status_msg a)
        {
            int? msgs_Sklep = a.msgs_Sklep;
            int idUstawienia = IdUstawienia;
            return msgs_Sklep.GetValueOrDefault() == idUstawienia & msgs_Sklep.HasValue;
        }

        /// <summary>
        /// Negated equality: true for every shop whose s_Id differs from IdUstawienia. This makes
        /// it a filter that removes the current shop and keeps all the others.
        /// </summary>
        private bool CzyInnySklep(sklepy s)
        {
            return !(s.s_Id == IdUstawienia);
        }

        /// <summary>
        /// Its body is identical to CzyStatusSklepu, so both give the same answer for every status
        /// row. Editing one does not change the other, so keep them aligned if the matching rule
        /// changes.
        /// </summary>
        private bool CzyStatusBiezacegoSklepu(statusy a)
        {
            int? st_Sklep = a.st_Sklep;
            int idUstawienia = IdUstawienia;
            return st_Sklep.GetValueOrDefault() == idUstawienia & st_Sklep.HasValue;
        }
    }
}
