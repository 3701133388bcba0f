// Stand-in for the product part of the nexo .NET SDK (InsERT.Moria.Asortymenty): products, their features, groups,
// units, kinds, models and properties, each with its manager.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Moria.Asortymenty
{
    /// <summary>Role of a contractor on a product (DaneAsortymentuDlaPodmiotu.Rola).</summary>
    public enum PrzypisanieDostawcy : byte
    {
        Dostawca = 2,
        Producent = 3,
    }

    public interface IAsortymentyDane : IDane<Asortyment>
    {
        Asortyment Pierwszy(Func<Asortyment, bool> warunek);
        IQueryable<Asortyment> Nieaktywne();
        Asortyment WyszukajPoSymboluDostawcy(string symbol, Podmiot dostawca);
    }

    public interface IAsortymenty : IObiektyBiznesowe<Asortyment, IAsortymentyDane>
    {
        IAsortyment Utworz();
        IAsortyment Znajdz(string symbol);
        IAsortyment Znajdz(Asortyment asortyment);
    }

    public interface IAsortyment : IObiektBiznesowy<Asortyment>
    {
        IDostawcyAsortymentu Dostawcy { get; }
        IProducentAsortymentu Producent { get; }
        IJednostkiMiaryAsortymentu JednostkiMiary { get; }
        ISkladnikiAsortymentu Skladniki { get; }
        MediaDokumentyAsortymentu MediaDokumenty();
    }

    /// <summary>Pictures and other files of a product.</summary>
    public class MediaDokumentyAsortymentu : System.Collections.ObjectModel.Collection<MediaDokument>
    {
        private readonly ObiektAsortymentu asortyment;

        internal MediaDokumentyAsortymentu(ObiektAsortymentu asortyment) : base(asortyment.Dane.media) { this.asortyment = asortyment; }

        public InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe.IMediaDokument ImportujMediaDokument(byte[] zawartosc, string nazwa, string typ)
        {
            var m = new MediaDokument { Nazwa = nazwa, Typ = typ, Zawartosc = zawartosc };
            Add(m);
            return new InsERT.Mox.BibliotekaDokumentow.ObiektyBiznesowe.ObiektMediaDokumentu(asortyment.Uchwyt, m);
        }

        public void UstawZdjecieGlowne(MediaDokument dokument)
        {
            if (!Contains(dokument)) throw new InvalidOperationException("Dokument nie należy do asortymentu.");
            asortyment.Dane.ZdjecieGlowne = dokument;
        }

        protected override void RemoveItem(int index)
        {
            if (asortyment.Dane.ZdjecieGlowne == this[index]) asortyment.Dane.ZdjecieGlowne = null;
            base.RemoveItem(index);
        }
    }

    public interface IDostawcyAsortymentu
    {
        DaneAsortymentuDlaPodmiotu Dodaj(Podmiot podmiot);
    }

    public interface IProducentAsortymentu
    {
        void Ustaw(Podmiot podmiot);
    }

    public interface IJednostkiMiaryAsortymentu
    {
        JednostkaMiaryAsortymentu DodajPodstawowaJednostkeMiary(JednostkaMiary jednostkaMiary);
        JednostkaMiaryAsortymentu PobierzPodstawowaJednostkaMiary();
    }

    public interface ISkladnikiAsortymentu
    {
        SkladnikKompletu Dodaj(Asortyment asortyment, decimal ilosc);
    }

    public static class AsortymentyDaneExtensions
    {
        public static IQueryable<Asortyment> Nieaktywne(this IDane<Asortyment> dane) { return dane.Wszystkie().Where(a => !a.Aktywny); }
    }

    internal class AsortymentyDane : Dane<Asortyment>, IAsortymentyDane
    {
        internal AsortymentyDane(Uchwyt uchwyt) : base(uchwyt) { }
        public Asortyment Pierwszy(Func<Asortyment, bool> warunek) { return Wszystkie().FirstOrDefault(warunek); }
        public IQueryable<Asortyment> Nieaktywne() { return Wszystkie().Where(a => !a.Aktywny); }

        /// <summary>The product the supplier knows under the given symbol.</summary>
        public Asortyment WyszukajPoSymboluDostawcy(string symbol, Podmiot dostawca)
        {
            return Wszystkie().FirstOrDefault(a => a.Dostawcy().Any(d => d.Podmiot == dostawca && d.Rola == (byte)PrzypisanieDostawcy.Dostawca && d.Symbol == symbol));
        }
    }

    internal class Asortymenty : ObiektyBiznesowe<IAsortyment, Asortyment, IAsortymentyDane>, IAsortymenty
    {
        internal Asortymenty(Uchwyt uchwyt) : base(uchwyt) { }
        public override IAsortymentyDane Dane { get { return new AsortymentyDane(Uchwyt); } }
        internal override IAsortyment Obiekt(Asortyment encja) { return new ObiektAsortymentu(Uchwyt, encja); }
        public IAsortyment Utworz() { return Obiekt(new Asortyment { Rodzaj = RodzajAsortymentu.Towar }); }
        public IAsortyment Znajdz(string symbol) { return ZnajdzWg(a => a.Symbol == symbol); }
    }

    internal class ObiektAsortymentu : ObiektBiznesowy<Asortyment>, IAsortyment, IDostawcyAsortymentu, IProducentAsortymentu, IJednostkiMiaryAsortymentu, ISkladnikiAsortymentu
    {
        internal ObiektAsortymentu(Uchwyt uchwyt, Asortyment dane) : base(uchwyt, dane) { }

        public IDostawcyAsortymentu Dostawcy { get { return this; } }
        public IProducentAsortymentu Producent { get { return this; } }
        public IJednostkiMiaryAsortymentu JednostkiMiary { get { return this; } }
        public ISkladnikiAsortymentu Skladniki { get { return this; } }
        public MediaDokumentyAsortymentu MediaDokumenty() { return new MediaDokumentyAsortymentu(this); }

        DaneAsortymentuDlaPodmiotu IDostawcyAsortymentu.Dodaj(Podmiot podmiot)
        {
            var d = new DaneAsortymentuDlaPodmiotu { Podmiot = podmiot, Rola = (byte)PrzypisanieDostawcy.Dostawca };
            Dane.dostawcy.Add(d);
            return d;
        }

        void IProducentAsortymentu.Ustaw(Podmiot podmiot)
        {
            Dane.dostawcy.RemoveAll(d => d.Rola == (byte)PrzypisanieDostawcy.Producent);
            if (podmiot != null)
                Dane.dostawcy.Add(new DaneAsortymentuDlaPodmiotu { Podmiot = podmiot, Rola = (byte)PrzypisanieDostawcy.Producent });
            Dane.Producent = podmiot;
        }

        public JednostkaMiaryAsortymentu DodajPodstawowaJednostkeMiary(JednostkaMiary jednostkaMiary)
        {
            var j = new JednostkaMiaryAsortymentu { JednostkaMiary = jednostkaMiary };
            Dane.JednostkiMiar.Add(j);
            Dane.PodstawowaJednostkaMiaryAsortymentu = j;
            if (Dane.JednostkaSprzedazy == null)
                Dane.JednostkaSprzedazy = j;
            return j;
        }

        public JednostkaMiaryAsortymentu PobierzPodstawowaJednostkaMiary() { return Dane.PodstawowaJednostkaMiaryAsortymentu; }

        SkladnikKompletu ISkladnikiAsortymentu.Dodaj(Asortyment asortyment, decimal ilosc)
        {
            var s = new SkladnikKompletu { Skladnik = asortyment, Ilosc = ilosc, JednostkaMiaryAsortymentu = asortyment?.JednostkaSprzedazy };
            Dane.SkladnikiKompletu.Add(s);
            return s;
        }
    }

    public interface ICechyAsortymentu : IObiektyBiznesowe<CechaAsortymentu, IDane<CechaAsortymentu>>
    {
        ICechaAsortymentu Utworz();
        ICechaAsortymentu Znajdz(string nazwa);
        ICechaAsortymentu Znajdz(CechaAsortymentu cecha);
    }

    public interface ICechaAsortymentu : IObiektBiznesowy<CechaAsortymentu>
    {
        bool MoznaUsunac { get; }
        bool Usun();
    }

    internal class CechyAsortymentu : ObiektyBiznesowe<ICechaAsortymentu, CechaAsortymentu, IDane<CechaAsortymentu>>, ICechyAsortymentu
    {
        internal CechyAsortymentu(Uchwyt uchwyt) : base(uchwyt) { }
        public override IDane<CechaAsortymentu> Dane { get { return new Dane<CechaAsortymentu>(Uchwyt); } }
        internal override ICechaAsortymentu Obiekt(CechaAsortymentu encja) { return new ObiektCechyAsortymentu(Uchwyt, encja); }
        public ICechaAsortymentu Utworz() { return Obiekt(new CechaAsortymentu()); }
        public ICechaAsortymentu Znajdz(string nazwa) { return ZnajdzWg(c => c.Nazwa == nazwa); }
    }

    internal class ObiektCechyAsortymentu : ObiektBiznesowy<CechaAsortymentu>, ICechaAsortymentu
    {
        internal ObiektCechyAsortymentu(Uchwyt uchwyt, CechaAsortymentu dane) : base(uchwyt, dane) { }

        /// <summary>A feature still given to a product can't be removed.</summary>
        public bool MoznaUsunac { get { return !Uchwyt.Baza.Wszystkie<Asortyment>().Any(a => a.Cechy.Contains(Dane)); } }

        public bool Usun()
        {
            if (!MoznaUsunac) return false;
            Uchwyt.Baza.Usun(Dane);
            return true;
        }

        protected override void Sprawdz()
        {
            Dane.Wymagane(nameof(CechaAsortymentu.Nazwa), Dane.Nazwa);
        }
    }

    public interface IGrupyAsortymentu : IObiektyBiznesowe<GrupaAsortymentu, IDane<GrupaAsortymentu>>
    {
        IGrupaAsortymentu Utworz();
        IGrupaAsortymentu Znajdz(string nazwa);
    }

    public interface IGrupaAsortymentu : IObiektBiznesowy<GrupaAsortymentu>
    {
    }

    internal class GrupyAsortymentu : ObiektyBiznesowe<IGrupaAsortymentu, GrupaAsortymentu, IDane<GrupaAsortymentu>>, IGrupyAsortymentu
    {
        internal GrupyAsortymentu(Uchwyt uchwyt) : base(uchwyt) { }
        public override IDane<GrupaAsortymentu> Dane { get { return new Dane<GrupaAsortymentu>(Uchwyt); } }
        internal override IGrupaAsortymentu Obiekt(GrupaAsortymentu encja) { return new ObiektGrupyAsortymentu(Uchwyt, encja); }
        public IGrupaAsortymentu Utworz() { return Obiekt(new GrupaAsortymentu()); }
        public IGrupaAsortymentu Znajdz(string nazwa) { return ZnajdzWg(g => g.Nazwa == nazwa); }
    }

    internal class ObiektGrupyAsortymentu : ObiektBiznesowy<GrupaAsortymentu>, IGrupaAsortymentu
    {
        internal ObiektGrupyAsortymentu(Uchwyt uchwyt, GrupaAsortymentu dane) : base(uchwyt, dane) { }

        protected override void Sprawdz()
        {
            Dane.Wymagane(nameof(GrupaAsortymentu.Nazwa), Dane.Nazwa);
            if (Uchwyt.Baza.Wszystkie<GrupaAsortymentu>().Any(g => g != Dane && g.Nazwa == Dane.Nazwa))
                Dane.DodajBladPola(nameof(GrupaAsortymentu.Nazwa), "Grupa o nazwie " + Dane.Nazwa + " już istnieje.");
        }
    }

    /// <summary>Default units: the piece is the unit whose symbol is "szt", the metre "m".</summary>
    public class DaneDomyslneJednostekMiar
    {
        private readonly Uchwyt uchwyt;
        internal DaneDomyslneJednostekMiar(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public JednostkaMiary Sztuka { get { return uchwyt.Baza.Wszystkie<JednostkaMiary>().FirstOrDefault(j => j.Symbol == "szt"); } }
        public JednostkaMiary Metr { get { return uchwyt.Baza.Wszystkie<JednostkaMiary>().FirstOrDefault(j => j.Symbol == "m"); } }
    }

    public interface IJednostkiMiar : IObiektyBiznesowe<JednostkaMiary, IDane<JednostkaMiary>>
    {
        IJednostkaMiary Utworz();
        IJednostkaMiary Znajdz(string symbol);
        DaneDomyslneJednostekMiar DaneDomyslne { get; }
    }

    public interface IJednostkaMiary : IObiektBiznesowy<JednostkaMiary>
    {
    }

    internal class JednostkiMiar : ObiektyBiznesowe<IJednostkaMiary, JednostkaMiary, IDane<JednostkaMiary>>, IJednostkiMiar
    {
        internal JednostkiMiar(Uchwyt uchwyt) : base(uchwyt) { }
        public override IDane<JednostkaMiary> Dane { get { return new Dane<JednostkaMiary>(Uchwyt); } }
        internal override IJednostkaMiary Obiekt(JednostkaMiary encja) { return new ObiektJednostkiMiary(Uchwyt, encja); }
        public IJednostkaMiary Utworz() { return Obiekt(new JednostkaMiary()); }
        public IJednostkaMiary Znajdz(string symbol) { return ZnajdzWg(j => j.Symbol == symbol); }
        public DaneDomyslneJednostekMiar DaneDomyslne { get { return new DaneDomyslneJednostekMiar(Uchwyt); } }
    }

    internal class ObiektJednostkiMiary : ObiektBiznesowy<JednostkaMiary>, IJednostkaMiary
    {
        internal ObiektJednostkiMiary(Uchwyt uchwyt, JednostkaMiary dane) : base(uchwyt, dane) { }
    }

    /// <summary>Kinds of products.</summary>
    public class DaneDomyslneRodzajowAsortymentu
    {
        public RodzajAsortymentu Towar { get { return RodzajAsortymentu.Towar; } }
        public RodzajAsortymentu Usluga { get { return RodzajAsortymentu.Usluga; } }
        public RodzajAsortymentu Komplet { get { return RodzajAsortymentu.Komplet; } }
    }

    public interface IRodzajeAsortymentu
    {
        DaneDomyslneRodzajowAsortymentu DaneDomyslne { get; }
    }

    internal class RodzajeAsortymentu : IRodzajeAsortymentu
    {
        internal RodzajeAsortymentu(Uchwyt uchwyt) { }
        public DaneDomyslneRodzajowAsortymentu DaneDomyslne { get { return new DaneDomyslneRodzajowAsortymentu(); } }
    }

    public interface IModele : IObiektyBiznesowe<Model, IDane<Model>>
    {
        IModel Utworz();
        IModel Znajdz(string symbol);
        IModel Znajdz(Model model);
    }

    public interface IModel : IObiektBiznesowy<Model>
    {
    }

    internal class Modele : ObiektyBiznesowe<IModel, Model, IDane<Model>>, IModele
    {
        internal Modele(Uchwyt uchwyt) : base(uchwyt) { }
        public override IDane<Model> Dane { get { return new Dane<Model>(Uchwyt); } }
        internal override IModel Obiekt(Model encja) { return new ObiektModelu(Uchwyt, encja); }
        public IModel Utworz() { return Obiekt(new Model()); }
        public IModel Znajdz(string symbol) { return ZnajdzWg(m => m.Sygnatura?.PelnaSygnatura == symbol); }
    }

    internal class ObiektModelu : ObiektBiznesowy<Model>, IModel
    {
        internal ObiektModelu(Uchwyt uchwyt, Model dane) : base(uchwyt, dane) { }
    }

    public interface IWlasciwosci : IObiektyBiznesowe<Wlasciwosc, IDane<Wlasciwosc>>
    {
        IWlasciwosc Utworz();
        IWlasciwosc Znajdz(string symbol);
        IWlasciwosc Znajdz(Wlasciwosc wlasciwosc);
    }

    public interface IWlasciwosc : IObiektBiznesowy<Wlasciwosc>
    {
    }

    internal class Wlasciwosci : ObiektyBiznesowe<IWlasciwosc, Wlasciwosc, IDane<Wlasciwosc>>, IWlasciwosci
    {
        internal Wlasciwosci(Uchwyt uchwyt) : base(uchwyt) { }
        public override IDane<Wlasciwosc> Dane { get { return new Dane<Wlasciwosc>(Uchwyt); } }
        internal override IWlasciwosc Obiekt(Wlasciwosc encja) { return new ObiektWlasciwosci(Uchwyt, encja); }
        public IWlasciwosc Utworz() { return Obiekt(new Wlasciwosc()); }
        public IWlasciwosc Znajdz(string symbol) { return ZnajdzWg(w => w.Symbol == symbol); }
    }

    internal class ObiektWlasciwosci : ObiektBiznesowy<Wlasciwosc>, IWlasciwosc
    {
        internal ObiektWlasciwosci(Uchwyt uchwyt, Wlasciwosc dane) : base(uchwyt, dane) { }
    }
}
