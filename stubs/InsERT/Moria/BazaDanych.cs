// Part of the stand-in for the nexo .NET SDK: the nexo database, one per server and database name. It holds the operators
// and every entity saved through a session. It is kept in a JSON file, <database>@<server>.json (lower case, any other
// character than a letter, digit, '.' or '-' as '_') in the folder the environment variable NEXO_BAZY names, else in
// <common application data>/InsERT/nexo: read on first use if the file is there, written after each change. The SDK exposes no such class; a caller that needs an operator or starting data
// in the database lays it through the internal members below, or lays the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using InsERT.Moria.ModelDanych;
using InsERT.Mox.DataAccess.EntityFramework;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace InsERT.Moria.Sfera
{
    internal sealed class BazaDanych
    {
        private static readonly Dictionary<string, BazaDanych> bazy = new Dictionary<string, BazaDanych>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, string> operatorzy = new Dictionary<string, string>();
        private readonly List<EntityDataObjectBase> encje = new List<EntityDataObjectBase>();
        private readonly Dictionary<Type, int> ostatnieId = new Dictionary<Type, int>();
        private string plik;

        internal static BazaDanych Podaj(string serwer, string baza)
        {
            lock (bazy)
            {
                var klucz = serwer + "|" + baza;
                if (!bazy.TryGetValue(klucz, out var b))
                {
                    var folder = Environment.GetEnvironmentVariable("NEXO_BAZY") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "InsERT", "nexo");
                    var nazwa = new string((baza + "@" + serwer).ToLowerInvariant().Select(z => char.IsLetterOrDigit(z) || z == '.' || z == '-' || z == '@' ? z : '_').ToArray());
                    bazy[klucz] = b = Wczytaj(Path.Combine(folder, nazwa + ".json"));
                }
                return b;
            }
        }

        /// <summary>What the file holds: operators with their passwords, the last Id given of each kind, the saved entities.</summary>
        private sealed class Zawartosc
        {
            public Dictionary<string, string> Operatorzy = new Dictionary<string, string>();
            public Dictionary<string, int> OstatnieId = new Dictionary<string, int>();
            public List<EntityDataObjectBase> Encje = new List<EntityDataObjectBase>();
        }

        private static readonly JsonSerializerSettings ustawienia = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            ContractResolver = new KontraktyEncji(),
            Formatting = Formatting.Indented,
        };

        private static BazaDanych Wczytaj(string plik)
        {
            var b = new BazaDanych { plik = plik };
            if (File.Exists(plik))
            {
                var z = JsonConvert.DeserializeObject<Zawartosc>(File.ReadAllText(plik), ustawienia);
                foreach (var o in z.Operatorzy) b.operatorzy[o.Key] = o.Value;
                foreach (var i in z.OstatnieId) b.ostatnieId[typeof(BazaDanych).Assembly.GetType(i.Key, true)] = i.Value;
                b.encje.AddRange(z.Encje);
            }
            return b;
        }

        /// <summary>Writes the database to its file; a save that changes its entities further after storing them calls it again.</summary>
        internal void Zachowaj()
        {
            lock (this)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(plik));
                File.WriteAllText(plik, JsonConvert.SerializeObject(new Zawartosc { Operatorzy = operatorzy, OstatnieId = ostatnieId.ToDictionary(i => i.Key.FullName, i => i.Value), Encje = encje }, ustawienia));
            }
        }

        /// <summary>An entity is kept with its public members and its internal fields (the stand-in's own data, not the session),
        /// of the base only its Id (not the errors of a refused save; the entities keyed by a Guid keep the number it is made
        /// from). A product kind is a fixed dictionary: kept by its Id.</summary>
        private sealed class KontraktyEncji : DefaultContractResolver
        {
            internal KontraktyEncji()
            {
#pragma warning disable CS0618
                DefaultMembersSearchFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
#pragma warning restore CS0618
            }

            protected override List<MemberInfo> GetSerializableMembers(Type typ)
            {
                return base.GetSerializableMembers(typ).Where(m => m is PropertyInfo p
                    ? p.GetGetMethod() != null && (p.Name == "Id") == (p.DeclaringType == typeof(EntityDataObjectBase))
                    : ((FieldInfo)m).IsPublic || ((FieldInfo)m).IsAssembly && ((FieldInfo)m).FieldType != typeof(Uchwyt)).ToList();
            }

            protected override JsonContract CreateContract(Type typ)
            {
                var kontrakt = base.CreateContract(typ);
                if (typ == typeof(RodzajAsortymentu)) kontrakt.Converter = new RodzajWgId();
                return kontrakt;
            }
        }

        private sealed class RodzajWgId : JsonConverter<RodzajAsortymentu>
        {
            public override void WriteJson(JsonWriter w, RodzajAsortymentu rodzaj, JsonSerializer s) { w.WriteValue(rodzaj.Id); }

            public override RodzajAsortymentu ReadJson(JsonReader r, Type typ, RodzajAsortymentu istniejacy, bool jest, JsonSerializer s)
            {
                return r.Value == null ? null : new[] { RodzajAsortymentu.Towar, RodzajAsortymentu.Usluga, RodzajAsortymentu.Komplet }.First(x => x.Id == Convert.ToInt32(r.Value));
            }
        }

        /// <summary>Lays an operator with a password into the database.</summary>
        internal void DodajOperatora(string nazwa, string haslo)
        {
            lock (this)
            {
                operatorzy[nazwa] = haslo ?? string.Empty;
                Zachowaj();
            }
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
                Zachowaj();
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
            lock (this)
            {
                encje.Remove(encja);
                Zachowaj();
            }
        }
    }
}
