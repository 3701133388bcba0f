// Stand-in for smaller parts of the nexo .NET SDK: own flags (InsERT.Moria.Flagi), label printing (InsERT.Moria.Naklejki),
// settlements (InsERT.Moria.Rozrachunki), and the session's helper calls (InsERT.Moria.Sfera). Label printers can't be
// reached from here: printing a label fails with an error saying so.
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Flagi;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Naklejki;
using InsERT.Moria.Wydruki;
using InsERT.Mox.DataAccess.EntityFramework;
using InsERT.Mox.Formatting;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Mox.Formatting
{
    /// <summary>A yes/no answer with its description.</summary>
    public class DescriptiveBoolean
    {
        public static readonly DescriptiveBoolean False = new DescriptiveBoolean(false, null);

        public DescriptiveBoolean(bool value, string description)
        {
            Value = value;
            Description = description;
        }

        public bool Value { get; }
        public string Description { get; }
    }
}

namespace InsERT.Mox.DatabaseAccess
{
    [Flags]
    public enum DbConnectionFlags
    {
        None = 0,
        Pooling = 1,
    }

    /// <summary>Connections to the SQL Server database the session was opened on.</summary>
    public interface IDbConnectionFactory
    {
        System.Data.Common.DbConnection CreateConnection(DbConnectionFlags flags);
    }

    internal class DbConnectionFactory : IDbConnectionFactory
    {
        private readonly InsERT.Moria.Sfera.Uchwyt uchwyt;
        internal DbConnectionFactory(InsERT.Moria.Sfera.Uchwyt uchwyt) { this.uchwyt = uchwyt; }

        public System.Data.Common.DbConnection CreateConnection(DbConnectionFlags flags)
        {
            return new SqlConnection(uchwyt.ParametryPolaczenia((flags & DbConnectionFlags.Pooling) != 0));
        }
    }
}

namespace InsERT.Moria.Flagi
{
    public interface IFlagiWlasne : IObiektyBiznesowe<FlagaWlasna, IDane<FlagaWlasna>>
    {
        DescriptiveBoolean NadajFlage(int flagaId, Type typObiektu, int obiektId);
        DescriptiveBoolean NadajFlage(int flagaId, string opis, Type typObiektu, int obiektId);
    }

    internal class FlagiWlasne : IFlagiWlasne
    {
        private readonly InsERT.Moria.Sfera.Uchwyt uchwyt;
        internal FlagiWlasne(InsERT.Moria.Sfera.Uchwyt uchwyt) { this.uchwyt = uchwyt; }

        public IDane<FlagaWlasna> Dane { get { return new Dane<FlagaWlasna>(uchwyt); } }

        public DescriptiveBoolean NadajFlage(int flagaId, Type typObiektu, int obiektId) { return NadajFlage(flagaId, null, typObiektu, obiektId); }

        /// <summary>Puts the flag (and its description) on the saved document or product of that kind and id.</summary>
        public DescriptiveBoolean NadajFlage(int flagaId, string opis, Type typObiektu, int obiektId)
        {
            uchwyt.SprawdzOtwarty();
            var flaga = uchwyt.Baza.Wszystkie<FlagaWlasna>().FirstOrDefault(f => f.Id == flagaId);
            if (flaga == null) return new DescriptiveBoolean(false, "Nie znaleziono flagi " + flagaId + ".");
            var obiekt = uchwyt.Baza.Wszystkie<EntityDataObjectBase>().FirstOrDefault(e => typObiektu.IsInstanceOfType(e) && e.Id == obiektId);
            switch (obiekt)
            {
                case Dokument d: d.FlagaWlasna = flaga; d.OpisFlagi = opis; break;
                case Asortyment a: a.FlagaWlasna = flaga; break;
                default: return new DescriptiveBoolean(false, "Nie znaleziono obiektu " + typObiektu.Name + " " + obiektId + ".");
            }
            return new DescriptiveBoolean(true, null);
        }
    }
}

namespace InsERT.Moria.Rozrachunki
{
    public interface IRozrachunki : IObiektyBiznesowe<Rozrachunek, IDane<Rozrachunek>>
    {
    }

    internal class Rozrachunki : IRozrachunki
    {
        private readonly InsERT.Moria.Sfera.Uchwyt uchwyt;
        internal Rozrachunki(InsERT.Moria.Sfera.Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IDane<Rozrachunek> Dane { get { return new Dane<Rozrachunek>(uchwyt); } }
    }
}

namespace InsERT.Moria.Naklejki
{
    public enum TypZestawuDanychNaklejek
    {
        Asortyment = 1,
    }

    public class ParametryDrukowaniaNaklejek
    {
        public string Drukarka { get; set; }
    }

    public interface IWydrukNaklejek
    {
        ParametryDrukowaniaNaklejek ParametryDrukowania { get; }
        void Drukuj(SzablonNaklejki szablon, IEnumerable<object> dane);
    }

    internal class WydrukNaklejek : IWydrukNaklejek
    {
        internal WydrukNaklejek(InsERT.Moria.Sfera.Uchwyt uchwyt) { }

        public ParametryDrukowaniaNaklejek ParametryDrukowania { get; } = new ParametryDrukowaniaNaklejek();

        public void Drukuj(SzablonNaklejki szablon, IEnumerable<object> dane)
        {
            if (szablon == null) throw new ArgumentNullException(nameof(szablon));
            // The labels in dane are never sent anywhere: once szablon is given, this stub always
            // throws, naming the printer from ParametryDrukowania, while the nexo SDK's Drukuj
            // prints the labels on that printer.
            throw new InvalidOperationException("Drukarka " + ParametryDrukowania.Drukarka + " jest niedostępna.");
        }
    }
}

namespace InsERT.Moria.Sfera
{
    /// <summary>Helper calls on a session.</summary>
    public static class UchwytExtensions
    {
        public static IAsortymenty Asortymenty(this Uchwyt uchwyt) { return uchwyt.PodajObiektTypu<IAsortymenty>(); }
        public static IKorektyDokumentowSprzedazy KorektyDokumentowSprzedazy(this Uchwyt uchwyt) { return uchwyt.PodajObiektTypu<IKorektyDokumentowSprzedazy>(); }
        public static IWydruki Wydruki(this Uchwyt uchwyt) { return uchwyt.PodajObiektTypu<IWydruki>(); }
        public static IObiektyBiznesowe<SzablonNaklejki, IDane<SzablonNaklejki>> SzablonyNaklejek(this Uchwyt uchwyt) { uchwyt.SprawdzOtwarty(); return new Menedzer<SzablonNaklejki>(uchwyt); }
        public static MiejscaUzyciaKontaktu MiejscaUzyciaKontaktu(this Uchwyt uchwyt) { uchwyt.SprawdzOtwarty(); return new MiejscaUzyciaKontaktu(uchwyt); }

        /// <summary>A new, not yet opened connection to the session's SQL Server database.</summary>
        public static SqlConnection PodajPolaczenie(this Uchwyt uchwyt)
        {
            uchwyt.SprawdzOtwarty();
            return new SqlConnection(uchwyt.ParametryPolaczenia(true));
        }

        /// <summary>The functions of the kind registered in the program (the base-price functions).</summary>
        public static IEnumerable<T> PodajZarejestrowaneFunkcje<T>(this Uchwyt uchwyt) where T : class
        {
            uchwyt.SprawdzOtwarty();
            if (typeof(T) == typeof(IFunkcjaWyliczaniaCenyBazowej))
                return FunkcjeWyliczaniaCenyBazowej.Wszystkie.Select(id => (T)(object)new FunkcjaWyliczaniaCenyBazowej(uchwyt, id)).ToList();
            return Enumerable.Empty<T>();
        }

        private class Menedzer<T> : IObiektyBiznesowe<T, IDane<T>> where T : EntityDataObjectBase
        {
            private readonly Uchwyt uchwyt;
            internal Menedzer(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
            public IDane<T> Dane { get { return new Dane<T>(uchwyt); } }
        }
    }

    /// <summary>Places where a contact is used (e.g. "Faktury").</summary>
    public class MiejscaUzyciaKontaktu
    {
        private readonly Uchwyt uchwyt;
        internal MiejscaUzyciaKontaktu(Uchwyt uchwyt) { this.uchwyt = uchwyt; }

        public IObiektBiznesowy<MiejsceUzyciaKontaktu> Znajdz(string nazwa)
        {
            var m = uchwyt.Baza.Wszystkie<MiejsceUzyciaKontaktu>().FirstOrDefault(x => x.Nazwa == nazwa);
            return m == null ? null : new ObiektBiznesowy<MiejsceUzyciaKontaktu>(uchwyt, m);
        }
    }
}
