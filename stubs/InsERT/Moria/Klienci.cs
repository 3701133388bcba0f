// Stand-in for the contractor part of the nexo .NET SDK (InsERT.Moria.Klienci): contractors (firms and persons), countries,
// provinces, address kinds and contact kinds. Defaults are the saved entries with the expected names (see each DaneDomyslne).
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Moria.Klienci
{
    public interface IPodmiotyDane : IDane<Podmiot>
    {
        IQueryable<Podmiot> WszystkieFirmy();
        IQueryable<Podmiot> WszyscyPracownicy();
    }

    public interface IPodmioty : IObiektyBiznesowe<Podmiot, IPodmiotyDane>
    {
        IPodmiot UtworzFirme();
        IPodmiot UtworzOsobe();
        IPodmiot Znajdz(string symbol);
        IPodmiot Znajdz(Podmiot podmiot);
    }

    public interface IPodmiot : IObiektBiznesowy<Podmiot>
    {
        void AutoSymbol();
        void NadajNumer();
        AdresPodmiotu DodajAdres(TypAdresu typ = null);
        bool Usun();
        IPrzedstawicielePodmiotu Przedstawiciele { get; }
        OperacjePodmiotuDlaDokumentowPodmiotu OperacjePodmiotuDlaDokumentu { get; }
    }

    public interface IPrzedstawicielePodmiotu
    {
        Przedstawiciel Dodaj(Podmiot osoba);
    }

    /// <summary>Settings of a contractor per document configuration, by configuration.</summary>
    public class OperacjePodmiotuDlaDokumentowPodmiotu
    {
        private readonly Podmiot podmiot;
        internal OperacjePodmiotuDlaDokumentowPodmiotu(Podmiot podmiot) { this.podmiot = podmiot; }

        public OperacjePodmiotuDlaDokumentu this[Konfiguracja konfiguracja]
        {
            get
            {
                var o = podmiot.OperacjePodmiotuDlaDokumentu.FirstOrDefault(x => x.Konfiguracja == konfiguracja);
                if (o == null)
                    podmiot.OperacjePodmiotuDlaDokumentu.Add(o = new OperacjePodmiotuDlaDokumentu { Konfiguracja = konfiguracja });
                return o;
            }
        }
    }

    internal class PodmiotyDane : Dane<Podmiot>, IPodmiotyDane
    {
        internal PodmiotyDane(Uchwyt uchwyt) : base(uchwyt) { }
        public IQueryable<Podmiot> WszystkieFirmy() { return Wszystkie().Where(p => p.Firma != null); }

        /// <summary>Persons that represent a firm.</summary>
        public IQueryable<Podmiot> WszyscyPracownicy()
        {
            var osoby = Wszystkie().Where(p => p.Firma != null).SelectMany(p => p.Firma.Przedstawiciele).Select(p => p.Osoba).ToList();
            return Wszystkie().Where(p => p.Osoba != null && osoby.Contains(p.Osoba));
        }
    }

    internal class MenedzerPodmiotow : ObiektyBiznesowe<IPodmiot, Podmiot, IPodmiotyDane>
    {
        internal MenedzerPodmiotow(Uchwyt uchwyt) : base(uchwyt) { }
        public override IPodmiotyDane Dane { get { return new PodmiotyDane(Uchwyt); } }
        internal override IPodmiot Obiekt(Podmiot encja) { return new ObiektPodmiotu(Uchwyt, encja); }
        internal IPodmiot ZnajdzSymbol(string symbol) { return ZnajdzWg(p => p.Sygnatura?.PelnaSygnatura == symbol); }
    }

    /// <summary>The contractors manager, also asked for by its class.</summary>
    public class Podmioty : IPodmioty
    {
        private readonly MenedzerPodmiotow menedzer;
        internal Podmioty(Uchwyt uchwyt) { menedzer = new MenedzerPodmiotow(uchwyt); }
        public IPodmiotyDane Dane { get { return menedzer.Dane; } }
        public IPodmiot UtworzFirme() { return menedzer.Obiekt(new Podmiot { Firma = new Firma() }); }
        public IPodmiot UtworzOsobe() { return menedzer.Obiekt(new Podmiot { Osoba = new Osoba() }); }
        public IPodmiot Znajdz(string symbol) { return menedzer.ZnajdzSymbol(symbol); }
        public IPodmiot Znajdz(Podmiot podmiot) { return menedzer.Znajdz(podmiot); }
    }

    internal class ObiektPodmiotu : ObiektBiznesowy<Podmiot>, IPodmiot, IPrzedstawicielePodmiotu
    {
        internal ObiektPodmiotu(Uchwyt uchwyt, Podmiot dane) : base(uchwyt, dane) { }

        /// <summary>The symbol is made from the short name; a taken symbol gets the next free number after it.</summary>
        public void AutoSymbol()
        {
            var podstawa = string.IsNullOrWhiteSpace(Dane.NazwaSkrocona) ? (Dane.JestOsoba() ? "OSOBA" : "FIRMA") : Dane.NazwaSkrocona.Trim().ToUpperInvariant();
            if (podstawa.Length > 20) podstawa = podstawa.Substring(0, 20);
            var zajete = Uchwyt.Baza.Wszystkie<Podmiot>().Where(p => p != Dane).Select(p => p.Sygnatura?.PelnaSygnatura).ToList();
            var symbol = podstawa;
            for (var i = 1; zajete.Contains(symbol); i++) symbol = podstawa + i;
            Dane.Sygnatura = new Sygnatura { PelnaSygnatura = symbol, SygnaturaPrzedNr = symbol };
        }

        /// <summary>The next number among the numbered contractors.</summary>
        public void NadajNumer()
        {
            var nr = Uchwyt.Baza.Wszystkie<Podmiot>().Where(p => p != Dane).Select(p => p.Sygnatura?.Numer ?? 0).DefaultIfEmpty(0).Max() + 1;
            Dane.Sygnatura = new Sygnatura { Numer = nr, PelnaSygnatura = nr.ToString() };
        }

        public AdresPodmiotu DodajAdres(TypAdresu typ = null)
        {
            var a = new AdresPodmiotu { TypAdresu = typ, Szczegoly = new AdresSzczegoly(), Aktualny = new AdresHistoria { Szczegoly = new AdresSzczegoly() } };
            Dane.Adresy.Add(a);
            if (Dane.AdresPodstawowy == null)
            {
                Dane.AdresPodstawowy = a;
                a.PodmiotAdresuPodstawowego = Dane;
            }
            return a;
        }

        public bool Usun()
        {
            Uchwyt.Baza.Usun(Dane);
            return true;
        }

        public IPrzedstawicielePodmiotu Przedstawiciele { get { return this; } }

        Przedstawiciel IPrzedstawicielePodmiotu.Dodaj(Podmiot osoba)
        {
            if (Dane.Firma == null) throw new InvalidOperationException("Przedstawicieli ma tylko firma.");
            var p = new Przedstawiciel { Osoba = osoba?.Osoba };
            Dane.Firma.Przedstawiciele.Add(p);
            return p;
        }

        public OperacjePodmiotuDlaDokumentowPodmiotu OperacjePodmiotuDlaDokumentu { get { return new OperacjePodmiotuDlaDokumentowPodmiotu(Dane); } }
    }

    /// <summary>Default country: the one whose EU code is "PL".</summary>
    public class DaneDomyslnePanstw
    {
        private readonly Uchwyt uchwyt;
        internal DaneDomyslnePanstw(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public Panstwo PL { get { return uchwyt.Baza.Wszystkie<Panstwo>().FirstOrDefault(p => p.KodPanstwaUE == "PL"); } }
    }

    public interface IPanstwa : IObiektyBiznesowe<Panstwo, IDane<Panstwo>>
    {
        DaneDomyslnePanstw DaneDomyslne { get; }
    }

    internal class Panstwa : IPanstwa
    {
        private readonly Uchwyt uchwyt;
        internal Panstwa(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IDane<Panstwo> Dane { get { return new Dane<Panstwo>(uchwyt); } }
        public DaneDomyslnePanstw DaneDomyslne { get { return new DaneDomyslnePanstw(uchwyt); } }
    }

    public interface IWojewodztwa : IObiektyBiznesowe<Wojewodztwo, IDane<Wojewodztwo>>
    {
    }

    internal class Wojewodztwa : IWojewodztwa
    {
        private readonly Uchwyt uchwyt;
        internal Wojewodztwa(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IDane<Wojewodztwo> Dane { get { return new Dane<Wojewodztwo>(uchwyt); } }
    }

    public interface ITypyAdresu
    {
        ITypyAdresowDaneDomyslne DaneDomyslne { get; }
    }

    internal class TypyAdresu : ITypyAdresu, ITypyAdresowDaneDomyslne
    {
        private readonly Uchwyt uchwyt;
        internal TypyAdresu(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public ITypyAdresowDaneDomyslne DaneDomyslne { get { return this; } }
        public TypAdresu Glowny { get { return uchwyt.Baza.Domyslny<TypAdresu>(nameof(Glowny)); } }
        public TypAdresu DoWysylki { get { return uchwyt.Baza.Domyslny<TypAdresu>(nameof(DoWysylki)); } }
    }

    /// <summary>Default contact kinds: the saved kinds laid under the keys "Email" and "Telefon".</summary>
    public class DaneDomyslneRodzajowKontaktu
    {
        private readonly Uchwyt uchwyt;
        internal DaneDomyslneRodzajowKontaktu(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public RodzajKontaktu Email { get { return uchwyt.Baza.Domyslny<RodzajKontaktu>(nameof(Email)); } }
        public RodzajKontaktu Telefon { get { return uchwyt.Baza.Domyslny<RodzajKontaktu>(nameof(Telefon)); } }
    }

    public interface IRodzajeKontaktu
    {
        DaneDomyslneRodzajowKontaktu DaneDomyslne { get; }
    }

    internal class RodzajeKontaktu : IRodzajeKontaktu
    {
        private readonly Uchwyt uchwyt;
        internal RodzajeKontaktu(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public DaneDomyslneRodzajowKontaktu DaneDomyslne { get { return new DaneDomyslneRodzajowKontaktu(uchwyt); } }
    }
}
