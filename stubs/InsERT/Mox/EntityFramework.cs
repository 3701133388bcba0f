// Stand-in for the entity base of the nexo .NET SDK (InsERT.Mox.DataAccess.EntityFramework): every entity has an Id
// given when it is first saved, and carries the errors found when a save was refused.
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.Sfera;
using InsERT.Mox.Validation;

namespace InsERT.Mox.DataAccess.EntityFramework
{
    public abstract class EntityDataObjectBase : ITypedDataErrorInfo
    {
        private readonly List<IDataError> bledy = new List<IDataError>();
        private readonly List<KeyValuePair<IDataError, string>> bledyPol = new List<KeyValuePair<IDataError, string>>();

        public int Id { get; set; }

        /// <summary>The Guid key of entities the SDK keys by Guid, made from the id given on saving.</summary>
        internal static System.Guid IdGuid(int id) { return new System.Guid(id, 0, 0, new byte[8]); }

        /// <summary>Name a DaneDomyslne property finds this entry by (the property's own name); laid with the data.</summary>
        internal string Klucz;

        /// <summary>Values of the custom fields, by field name.</summary>
        internal readonly Dictionary<string, object> WartosciPolWlasnych = new Dictionary<string, object>();

        public IEnumerable<IDataError> Errors { get { return bledy; } }
        public IEnumerable<IGrouping<IDataError, string>> MemberErrors { get { return bledyPol.GroupBy(b => b.Key, b => b.Value); } }

        internal bool MaBledy { get { return bledy.Count > 0 || bledyPol.Count > 0; } }

        internal void WyczyscBledy()
        {
            bledy.Clear();
            bledyPol.Clear();
        }

        internal void DodajBlad(string tresc) { bledy.Add(new DataError(tresc)); }

        internal void DodajBladPola(string pole, string tresc) { bledyPol.Add(new KeyValuePair<IDataError, string>(new DataError(tresc), pole)); }

        /// <summary>Checks the entity's own rules against the database; a failed rule is added as an error.</summary>
        internal virtual void Sprawdz(BazaDanych baza) { }

        /// <summary>Entities saved together with this one (lines of a document and the like).</summary>
        internal virtual IEnumerable<EntityDataObjectBase> ZapisywaneZNia() { return Enumerable.Empty<EntityDataObjectBase>(); }

        internal void Wymagane(string pole, string wartosc)
        {
            if (string.IsNullOrWhiteSpace(wartosc))
                DodajBladPola(pole, "Pole " + pole + " jest wymagane.");
        }

        internal void Wymagane(string pole, object wartosc)
        {
            if (wartosc == null)
                DodajBladPola(pole, "Pole " + pole + " jest wymagane.");
        }
    }
}
