// Part of the stand-in for the nexo .NET SDK: the nexo database kept in memory, one per server and database name for the
// life of the process. It holds the operators and every entity saved through a session. The SDK exposes no such class;
// a caller that needs an operator or starting data in the database lays it through the internal members below.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Mox.DataAccess.EntityFramework;

namespace InsERT.Moria.Sfera
{
    internal sealed class BazaDanych
    {
        private static readonly Dictionary<string, BazaDanych> bazy = new Dictionary<string, BazaDanych>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, string> operatorzy = new Dictionary<string, string>();
        private readonly List<EntityDataObjectBase> encje = new List<EntityDataObjectBase>();
        private readonly Dictionary<Type, int> ostatnieId = new Dictionary<Type, int>();

        internal static BazaDanych Podaj(string serwer, string baza)
        {
            lock (bazy)
            {
                var klucz = serwer + "|" + baza;
                if (!bazy.TryGetValue(klucz, out var b))
                    bazy[klucz] = b = new BazaDanych();
                return b;
            }
        }

        /// <summary>Lays an operator with a password into the database.</summary>
        internal void DodajOperatora(string nazwa, string haslo)
        {
            lock (this) operatorzy[nazwa] = haslo ?? string.Empty;
        }

        internal bool SprawdzOperatora(string nazwa, string haslo)
        {
            lock (this)
                return nazwa != null && operatorzy.TryGetValue(nazwa, out var h) && h == (haslo ?? string.Empty);
        }

        internal List<T> Wszystkie<T>() where T : EntityDataObjectBase
        {
            lock (this) return encje.OfType<T>().ToList();
        }

        /// <summary>The saved entry laid under the given key (see EntityDataObjectBase.Klucz), or null.</summary>
        internal T Domyslny<T>(string klucz) where T : EntityDataObjectBase
        {
            lock (this) return encje.OfType<T>().FirstOrDefault(e => e.Klucz == klucz);
        }

        /// <summary>Keeps the entity and those saved with it; an entity saved for the first time gets the next Id of its kind.</summary>
        internal void Zapisz(EntityDataObjectBase encja)
        {
            lock (this)
            {
                var doZapisu = new Stack<EntityDataObjectBase>();
                var widziane = new HashSet<EntityDataObjectBase>();
                doZapisu.Push(encja);
                while (doZapisu.Count > 0)
                {
                    var e = doZapisu.Pop();
                    if (e == null || !widziane.Add(e)) continue;
                    if (!encje.Contains(e))
                    {
                        if (e.Id == 0)
                        {
                            var typ = e.GetType();
                            ostatnieId.TryGetValue(typ, out var id);
                            id = Math.Max(id, encje.Where(x => x.GetType() == typ).Select(x => x.Id).DefaultIfEmpty(0).Max());
                            e.Id = ostatnieId[typ] = id + 1;
                        }
                        encje.Add(e);
                    }
                    foreach (var p in e.ZapisywaneZNia()) doZapisu.Push(p);
                }
            }
        }

        /// <summary>Lays an entity into the database as if it had been saved.</summary>
        internal T Dodaj<T>(T encja) where T : EntityDataObjectBase
        {
            Zapisz(encja);
            return encja;
        }

        internal void Usun(EntityDataObjectBase encja)
        {
            lock (this) encje.Remove(encja);
        }
    }
}
