// Stand-in for the currency part of the nexo .NET SDK (InsERT.Moria.Waluty and InsERT.Moria.Slowniki): currencies, exchange
// rates and VAT rates. Rates are those laid in the database; no rate service (NBP) can be reached from here.
using System;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Moria.Waluty
{
    /// <summary>The default currency is the one with the symbol "PLN".</summary>
    public class WalutyDaneDomyslne
    {
        private readonly Uchwyt uchwyt;
        internal WalutyDaneDomyslne(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public Waluta PLN { get { return uchwyt.Baza.Wszystkie<Waluta>().FirstOrDefault(w => w.Symbol == "PLN"); } }
    }

    public interface IWaluty : IObiektyBiznesowe<Waluta, IDane<Waluta>>
    {
        WalutyDaneDomyslne DaneDomyslne { get; }
    }

    internal class Waluty : IWaluty
    {
        private readonly Uchwyt uchwyt;
        internal Waluty(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IDane<Waluta> Dane { get { return new Dane<Waluta>(uchwyt); } }
        public WalutyDaneDomyslne DaneDomyslne { get { return new WalutyDaneDomyslne(uchwyt); } }
    }

    /// <summary>The system currency is the currency laid under the key "WalutaSystemowa".</summary>
    public interface IParametryWalut
    {
        Waluta WalutaSystemowa { get; }
    }

    internal class ParametryWalut : IParametryWalut
    {
        private readonly Uchwyt uchwyt;
        internal ParametryWalut(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public Waluta WalutaSystemowa { get { return uchwyt.Baza.Domyslny<Waluta>(nameof(WalutaSystemowa)); } }
    }

    public interface ITabeleKursowWalut
    {
        bool PobierzKursyWalutNBP(DateTime od, DateTime @do, ref string komunikat);
    }

    internal class TabeleKursowWalut : ITabeleKursowWalut
    {
        internal TabeleKursowWalut(Uchwyt uchwyt) { }

        /// <summary>The rate service can't be reached from here: nothing is fetched and the message says so.</summary>
        public bool PobierzKursyWalutNBP(DateTime od, DateTime @do, ref string komunikat)
        {
            komunikat = "Nie można pobrać kursów walut NBP: usługa jest niedostępna.";
            return false;
        }
    }

    public interface ILinieKursowWalutDane : IDane<LiniaKursowWalut>
    {
        TabelaKursowWalutPozycja PobierzKursNaDzien(LiniaKursowWalut linia, Waluta waluta, Waluta walutaBazowa, DateTime dzien);
    }

    /// <summary>The default line is the line laid under the key "LiniaKursowSrednichNBP".</summary>
    public class LinieKursowWalutDaneDomyslne
    {
        private readonly Uchwyt uchwyt;
        internal LinieKursowWalutDaneDomyslne(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public LiniaKursowWalut LiniaKursowSrednichNBP { get { return uchwyt.Baza.Domyslny<LiniaKursowWalut>(nameof(LiniaKursowSrednichNBP)); } }
    }

    public interface ILinieKursowWalut : IObiektyBiznesowe<LiniaKursowWalut, ILinieKursowWalutDane>
    {
        LinieKursowWalutDaneDomyslne DaneDomyslne { get; }
    }

    internal class LinieKursowWalutDane : Dane<LiniaKursowWalut>, ILinieKursowWalutDane
    {
        internal LinieKursowWalutDane(Uchwyt uchwyt) : base(uchwyt) { }

        /// <summary>The latest rate of the line for the currency pair on or before the day, or null.</summary>
        public TabelaKursowWalutPozycja PobierzKursNaDzien(LiniaKursowWalut linia, Waluta waluta, Waluta walutaBazowa, DateTime dzien)
        {
            return Uchwyt.Baza.Wszystkie<TabelaKursowWalutPozycja>()
                .Where(k => k.Linia == linia && k.Waluta == waluta && (k.WalutaBazowa == null || k.WalutaBazowa == walutaBazowa) && k.Data.Date <= dzien.Date)
                .OrderByDescending(k => k.Data).FirstOrDefault();
        }
    }

    internal class LinieKursowWalut : ILinieKursowWalut
    {
        private readonly Uchwyt uchwyt;
        internal LinieKursowWalut(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public ILinieKursowWalutDane Dane { get { return new LinieKursowWalutDane(uchwyt); } }
        public LinieKursowWalutDaneDomyslne DaneDomyslne { get { return new LinieKursowWalutDaneDomyslne(uchwyt); } }
    }
}

namespace InsERT.Moria.Slowniki
{
    public interface IStawkiVatDane : IDane<StawkaVat>
    {
    }

    /// <summary>The basic rate is the rate laid under the key "Podstawowa".</summary>
    public interface IStawkiVat : IObiektyBiznesowe<StawkaVat, IStawkiVatDane>
    {
        StawkaVat Podstawowa { get; }
    }

    internal class StawkiVatDane : Dane<StawkaVat>, IStawkiVatDane
    {
        internal StawkiVatDane(Uchwyt uchwyt) : base(uchwyt) { }
    }

    internal class StawkiVat : IStawkiVat
    {
        private readonly Uchwyt uchwyt;
        internal StawkiVat(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IStawkiVatDane Dane { get { return new StawkiVatDane(uchwyt); } }
        public StawkaVat Podstawowa { get { return uchwyt.Baza.Domyslny<StawkaVat>(nameof(Podstawowa)); } }
    }
}
