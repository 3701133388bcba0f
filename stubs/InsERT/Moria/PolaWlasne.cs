// Stand-in for the custom fields of the nexo .NET SDK (InsERT.Moria.PolaWlasne2 and InsERT.Moria.Narzedzia.PolaWlasne2):
// field definitions per kind of entity, laid in the database, and an accessor reading and writing an entity's values.
// A value can only be set for a defined field of a matching type.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.Narzedzia.PolaWlasne2;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Sfera;
using InsERT.Mox.DataAccess.EntityFramework;

namespace InsERT.Moria.PolaWlasne2
{
    public enum TypSkalarnyZaawansowanegoPolaWlasnego
    {
        Tekst, Tekstowy, Text, TekstJednowierszowy, TekstWielowierszowy, TekstDlugi, Memo, Tekst255, Tekst4000, Tekstowe255, Tekstowe4000,
        Liczba, LiczbaCalkowita, Integer, CalkowityNumerOsiadly,
        LiczbaRzeczywista, Real, ZmiennoprzecinkowyNumerOsiadly,
        Data, DataCzas,
        TakNie, TypLogiczny,
        SlownikWlasny,
    }

    public interface IZaawansowanePoleWlasne
    {
        int Id { get; }
        string Nazwa { get; }
        TypSkalarnyZaawansowanegoPolaWlasnego Typ { get; }
    }

    public interface IZaawansowanePolaWlasne
    {
        bool SprobujPobracZaawansowanePolaWlasne<TEncja>(out IEnumerable<IZaawansowanePoleWlasne> pola);
    }

    /// <summary>A field definition laid in the database for one kind of entity.</summary>
    internal class ZaawansowanePoleWlasne : EntityDataObjectBase, IZaawansowanePoleWlasne
    {
        internal Type TypEncji;
        public string Nazwa { get; internal set; }
        public TypSkalarnyZaawansowanegoPolaWlasnego Typ { get; internal set; }
    }

    internal class ZaawansowanePolaWlasne : IZaawansowanePolaWlasne
    {
        private readonly Uchwyt uchwyt;
        internal ZaawansowanePolaWlasne(Uchwyt uchwyt) { this.uchwyt = uchwyt; }

        /// <summary>False when the kind of entity has no fields defined.</summary>
        public bool SprobujPobracZaawansowanePolaWlasne<TEncja>(out IEnumerable<IZaawansowanePoleWlasne> pola)
        {
            uchwyt.SprawdzOtwarty();
            var lista = uchwyt.Baza.Wszystkie<ZaawansowanePoleWlasne>().Where(p => p.TypEncji.IsAssignableFrom(typeof(TEncja))).Cast<IZaawansowanePoleWlasne>().ToList();
            pola = lista;
            return lista.Count > 0;
        }
    }
}

namespace InsERT.Moria.Narzedzia.PolaWlasne2
{
    /// <summary>An entry of a custom dictionary.</summary>
    public class ElementSlownikaWlasnego
    {
        public string Wartosc { get; set; }
    }

    public interface IPolaWlasneAdv2Accessor
    {
        void UstawWartoscTypuTekst(string pole, string wartosc);
        void UstawWartoscTypuLiczbaCalkowita(string pole, int? wartosc);
        void UstawWartoscTypuLiczbaRzeczywista(string pole, decimal? wartosc);
        void UstawWartoscTypuData(string pole, DateTime? wartosc);
        string PobierzWartoscTypuTekst(string pole);
        int? PobierzWartoscTypuLiczbaCalkowita(string pole);
        bool? PobierzWartoscTypuLogicznego(string pole);
        ElementSlownikaWlasnego PobierzWartoscTypuSlownikWlasny(string pole);
    }

    internal class PolaWlasneAdv2Accessor : IPolaWlasneAdv2Accessor
    {
        private readonly Uchwyt uchwyt;
        private readonly EntityDataObjectBase encja;
        private readonly bool doZapisu;

        internal PolaWlasneAdv2Accessor(Uchwyt uchwyt, EntityDataObjectBase encja, bool doZapisu)
        {
            this.uchwyt = uchwyt;
            this.encja = encja ?? throw new ArgumentNullException(nameof(encja));
            this.doZapisu = doZapisu;
        }

        private ZaawansowanePoleWlasne Pole(string nazwa, params TypSkalarnyZaawansowanegoPolaWlasnego[] typy)
        {
            var p = uchwyt.Baza.Wszystkie<ZaawansowanePoleWlasne>().FirstOrDefault(x => x.Nazwa == nazwa && x.TypEncji.IsInstanceOfType(encja));
            if (p == null) throw new KeyNotFoundException("Nie zdefiniowano pola własnego " + nazwa + " dla " + encja.GetType().Name + ".");
            if (!typy.Contains(p.Typ)) throw new InvalidCastException("Pole własne " + nazwa + " jest typu " + p.Typ + ".");
            return p;
        }

        private void Ustaw(string nazwa, object wartosc, params TypSkalarnyZaawansowanegoPolaWlasnego[] typy)
        {
            if (!doZapisu) throw new InvalidOperationException("Dostęp do pól własnych tylko do odczytu.");
            encja.WartosciPolWlasnych[Pole(nazwa, typy).Nazwa] = wartosc;
        }

        private object Pobierz(string nazwa, params TypSkalarnyZaawansowanegoPolaWlasnego[] typy)
        {
            encja.WartosciPolWlasnych.TryGetValue(Pole(nazwa, typy).Nazwa, out var w);
            return w;
        }

        private static readonly TypSkalarnyZaawansowanegoPolaWlasnego[] Tekstowe =
        {
            TypSkalarnyZaawansowanegoPolaWlasnego.Tekst, TypSkalarnyZaawansowanegoPolaWlasnego.Tekstowy, TypSkalarnyZaawansowanegoPolaWlasnego.Text,
            TypSkalarnyZaawansowanegoPolaWlasnego.TekstJednowierszowy, TypSkalarnyZaawansowanegoPolaWlasnego.TekstWielowierszowy, TypSkalarnyZaawansowanegoPolaWlasnego.TekstDlugi,
            TypSkalarnyZaawansowanegoPolaWlasnego.Memo, TypSkalarnyZaawansowanegoPolaWlasnego.Tekst255, TypSkalarnyZaawansowanegoPolaWlasnego.Tekst4000,
            TypSkalarnyZaawansowanegoPolaWlasnego.Tekstowe255, TypSkalarnyZaawansowanegoPolaWlasnego.Tekstowe4000,
        };
        private static readonly TypSkalarnyZaawansowanegoPolaWlasnego[] Calkowite = { TypSkalarnyZaawansowanegoPolaWlasnego.Liczba, TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita, TypSkalarnyZaawansowanegoPolaWlasnego.Integer, TypSkalarnyZaawansowanegoPolaWlasnego.CalkowityNumerOsiadly };
        private static readonly TypSkalarnyZaawansowanegoPolaWlasnego[] Rzeczywiste = { TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista, TypSkalarnyZaawansowanegoPolaWlasnego.Real, TypSkalarnyZaawansowanegoPolaWlasnego.ZmiennoprzecinkowyNumerOsiadly };
        private static readonly TypSkalarnyZaawansowanegoPolaWlasnego[] Daty = { TypSkalarnyZaawansowanegoPolaWlasnego.Data, TypSkalarnyZaawansowanegoPolaWlasnego.DataCzas };
        private static readonly TypSkalarnyZaawansowanegoPolaWlasnego[] Logiczne = { TypSkalarnyZaawansowanegoPolaWlasnego.TakNie, TypSkalarnyZaawansowanegoPolaWlasnego.TypLogiczny };

        public void UstawWartoscTypuTekst(string pole, string wartosc) { Ustaw(pole, wartosc, Tekstowe); }
        public void UstawWartoscTypuLiczbaCalkowita(string pole, int? wartosc) { Ustaw(pole, wartosc, Calkowite); }
        public void UstawWartoscTypuLiczbaRzeczywista(string pole, decimal? wartosc) { Ustaw(pole, wartosc, Rzeczywiste); }
        public void UstawWartoscTypuData(string pole, DateTime? wartosc) { Ustaw(pole, wartosc, Daty); }
        public string PobierzWartoscTypuTekst(string pole) { return (string)Pobierz(pole, Tekstowe); }
        public int? PobierzWartoscTypuLiczbaCalkowita(string pole) { return (int?)Pobierz(pole, Calkowite); }
        public bool? PobierzWartoscTypuLogicznego(string pole) { return (bool?)Pobierz(pole, Logiczne); }

        public ElementSlownikaWlasnego PobierzWartoscTypuSlownikWlasny(string pole)
        {
            var w = (string)Pobierz(pole, TypSkalarnyZaawansowanegoPolaWlasnego.SlownikWlasny);
            return w == null ? null : new ElementSlownikaWlasnego { Wartosc = w };
        }
    }
}

namespace InsERT.Moria.Sfera
{
    public static class PolaWlasne2Extensions
    {
        public static IPolaWlasneAdv2Accessor UtworzPolaWlasneAdv2Accessor(this Uchwyt uchwyt, EntityDataObjectBase encja, bool asWriteAccessor)
        {
            uchwyt.SprawdzOtwarty();
            return new PolaWlasneAdv2Accessor(uchwyt, encja, asWriteAccessor);
        }
    }
}
