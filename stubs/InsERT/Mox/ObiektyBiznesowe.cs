// Stand-in for the business objects of the nexo .NET SDK (InsERT.Mox.ObiektyBiznesowe): an object wraps one entity
// (Dane) and saves it with Zapisz; a manager (IObiektyBiznesowe) creates objects and queries the saved entities (Dane.Wszystkie()).
// Saving checks the entity's rules; on failure Zapisz returns false and Bledy lists the entities with errors.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.Sfera;
using InsERT.Mox.BusinessObjects;
using InsERT.Mox.DataAccess.EntityFramework;
using InsERT.Mox.Validation;

namespace InsERT.Mox.ObiektyBiznesowe
{
    public interface IObiektBiznesowy : IDisposable
    {
        bool Zapisz();
        IEnumerable<ITypedDataErrorInfo> Bledy { get; }
    }

    public interface IObiektBiznesowy<TEncja> : IObiektBiznesowy
    {
        TEncja Dane { get; }
    }

    public interface IDane<TEncja>
    {
        IQueryable<TEncja> Wszystkie();
    }

    public interface IObiektyBiznesowe<TEncja, TDane> where TDane : IDane<TEncja>
    {
        TDane Dane { get; }
    }

    /// <summary>One entity being edited; Zapisz checks it and keeps it in the session's database.</summary>
    internal class ObiektBiznesowy<TEncja> : IObiektBiznesowy<TEncja>, IBusinessObject, IGetUnitOfWork, IUnitOfWork
        where TEncja : EntityDataObjectBase
    {
        internal readonly Uchwyt Uchwyt;

        internal ObiektBiznesowy(Uchwyt uchwyt, TEncja dane)
        {
            Uchwyt = uchwyt;
            Dane = dane;
        }

        public TEncja Dane { get; }

        /// <summary>Rules of the object over those of the entity; a failed rule is added to Dane.</summary>
        protected virtual void Sprawdz() { }

        /// <summary>Work done on the entity before it is checked (numbering, sums).</summary>
        protected virtual void PrzedZapisem() { }

        public virtual bool Zapisz()
        {
            Uchwyt.SprawdzOtwarty();
            var encje = Encje().ToList();
            foreach (var e in encje) e.WyczyscBledy();
            PrzedZapisem();
            foreach (var e in encje) e.Sprawdz(Uchwyt.Baza);
            Sprawdz();
            if (encje.Any(e => e.MaBledy))
                return false;
            Uchwyt.Baza.Zapisz(Dane);
            return true;
        }

        /// <summary>The entity and everything saved with it.</summary>
        private IEnumerable<EntityDataObjectBase> Encje()
        {
            var widziane = new HashSet<EntityDataObjectBase>();
            var doSprawdzenia = new Stack<EntityDataObjectBase>();
            doSprawdzenia.Push(Dane);
            while (doSprawdzenia.Count > 0)
            {
                var e = doSprawdzenia.Pop();
                if (e == null || !widziane.Add(e)) continue;
                yield return e;
                foreach (var p in e.ZapisywaneZNia()) doSprawdzenia.Push(p);
            }
        }

        public IEnumerable<ITypedDataErrorInfo> Bledy { get { return Encje().Where(e => e.MaBledy).Cast<ITypedDataErrorInfo>().ToList(); } }
        public IEnumerable<ITypedDataErrorInfo> InvalidData { get { return Bledy; } }
        public IUnitOfWork UnitOfWork { get { return this; } }
        public IEnumerable<object> Participants { get { return new object[] { this }; } }

        public void Dispose() { }
    }

    /// <summary>Queries over the entities of one kind kept in the session's database.</summary>
    internal class Dane<TEncja> : IDane<TEncja> where TEncja : EntityDataObjectBase
    {
        internal readonly Uchwyt Uchwyt;
        internal Dane(Uchwyt uchwyt) { Uchwyt = uchwyt; }

        public IQueryable<TEncja> Wszystkie()
        {
            Uchwyt.SprawdzOtwarty();
            return Uchwyt.Baza.Wszystkie<TEncja>().AsQueryable();
        }
    }
}

namespace InsERT.Mox.ObiektyBiznesowe
{
    /// <summary>Base of the managers: creates business objects for entities and finds saved ones.</summary>
    internal abstract class ObiektyBiznesowe<TObiekt, TEncja, TDane> : IObiektyBiznesowe<TEncja, TDane>
        where TEncja : EntityDataObjectBase
        where TDane : IDane<TEncja>
        where TObiekt : class
    {
        internal readonly Uchwyt Uchwyt;

        protected ObiektyBiznesowe(Uchwyt uchwyt) { Uchwyt = uchwyt; }

        public abstract TDane Dane { get; }

        /// <summary>The business object editing the given entity.</summary>
        internal abstract TObiekt Obiekt(TEncja encja);

        public TObiekt Znajdz(TEncja encja)
        {
            return encja == null ? null : Obiekt(encja);
        }

        /// <summary>The object of the first saved entity meeting the condition, or null.</summary>
        protected TObiekt ZnajdzWg(Func<TEncja, bool> warunek)
        {
            Uchwyt.SprawdzOtwarty();
            var e = Uchwyt.Baza.Wszystkie<TEncja>().FirstOrDefault(warunek);
            return e == null ? null : Obiekt(e);
        }

        protected IEnumerable<TEncja> Zapisane
        {
            get { Uchwyt.SprawdzOtwarty(); return Uchwyt.Baza.Wszystkie<TEncja>(); }
        }
    }
}
