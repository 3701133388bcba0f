// Stand-in for the cash part of the nexo .NET SDK (InsERT.Moria.Kasa): payment forms, cash desks and cash operations.
using System;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Moria.Kasa
{
    public interface IFormyPlatnosciDane : IDane<FormaPlatnosci>
    {
    }

    public interface IFormyPlatnosci : IObiektyBiznesowe<FormaPlatnosci, IFormyPlatnosciDane>
    {
    }

    internal class FormyPlatnosciDane : Dane<FormaPlatnosci>, IFormyPlatnosciDane
    {
        internal FormyPlatnosciDane(Uchwyt uchwyt) : base(uchwyt) { }
    }

    internal class FormyPlatnosci : IFormyPlatnosci
    {
        private readonly Uchwyt uchwyt;
        internal FormyPlatnosci(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IFormyPlatnosciDane Dane { get { return new FormyPlatnosciDane(uchwyt); } }
    }

    public interface IStanowiskaKasowe : IObiektyBiznesowe<StanowiskoKasowe, IDane<StanowiskoKasowe>>
    {
    }

    internal class StanowiskaKasowe : IStanowiskaKasowe
    {
        private readonly Uchwyt uchwyt;
        internal StanowiskaKasowe(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IDane<StanowiskoKasowe> Dane { get { return new Dane<StanowiskoKasowe>(uchwyt); } }
    }

    public interface IOperacjeKasoweDane : IDane<OperacjaKasowa>
    {
        IQueryable<OperacjaKasowa> Wszystkie(Func<OperacjaKasowa, bool> warunek);
    }

    public interface IOperacjeKasowe : IObiektyBiznesowe<OperacjaKasowa, IOperacjeKasoweDane>
    {
        IOperacjaKasowa Utworz();
        IOperacjaKasowa Znajdz(OperacjaKasowa operacja);
    }

    public interface IOperacjaKasowa : IObiektBiznesowy<OperacjaKasowa>
    {
        bool Usun();
        void UstawPodmiot(Podmiot podmiot);
    }

    internal class OperacjeKasoweDane : Dane<OperacjaKasowa>, IOperacjeKasoweDane
    {
        internal OperacjeKasoweDane(Uchwyt uchwyt) : base(uchwyt) { }
        public IQueryable<OperacjaKasowa> Wszystkie(Func<OperacjaKasowa, bool> warunek) { return Wszystkie().Where(warunek).AsQueryable(); }
    }

    internal class ObiektOperacjiKasowej : ObiektBiznesowy<OperacjaKasowa>, IOperacjaKasowa
    {
        internal ObiektOperacjiKasowej(Uchwyt uchwyt, OperacjaKasowa dane) : base(uchwyt, dane) { }

        protected override void Sprawdz()
        {
            if (Dane.Kwota <= 0) Dane.DodajBladPola(nameof(OperacjaKasowa.Kwota), "Kwota operacji musi być większa od zera.");
            Dane.Wymagane(nameof(OperacjaKasowa.Stanowisko), Dane.Stanowisko);
        }

        public bool Usun()
        {
            Uchwyt.Baza.Usun(Dane);
            return true;
        }

        public void UstawPodmiot(Podmiot podmiot) { Dane.Podmiot = podmiot; }
    }

    internal class OperacjeKasowe : ObiektyBiznesowe<IOperacjaKasowa, OperacjaKasowa, IOperacjeKasoweDane>, IOperacjeKasowe
    {
        internal OperacjeKasowe(Uchwyt uchwyt) : base(uchwyt) { }
        public override IOperacjeKasoweDane Dane { get { return new OperacjeKasoweDane(Uchwyt); } }
        internal override IOperacjaKasowa Obiekt(OperacjaKasowa encja) { return new ObiektOperacjiKasowej(Uchwyt, encja); }
        public IOperacjaKasowa Utworz() { return Obiekt(new OperacjaKasowa()); }
    }
}
