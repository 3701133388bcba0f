// Stand-in for the price part of the nexo .NET SDK (InsERT.Moria.CennikiICeny): price levels, price lists and their lines,
// and the registered functions that work out a product's base price from what the database holds.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Moria.CennikiICeny
{
    public interface IPoziomyCenDane : IDane<PoziomCen>
    {
    }

    public interface IPoziomyCen : IObiektyBiznesowe<PoziomCen, IPoziomyCenDane>
    {
    }

    internal class PoziomyCenDane : Dane<PoziomCen>, IPoziomyCenDane
    {
        internal PoziomyCenDane(Uchwyt uchwyt) : base(uchwyt) { }
    }

    internal class PoziomyCen : IPoziomyCen
    {
        private readonly Uchwyt uchwyt;
        internal PoziomyCen(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IPoziomyCenDane Dane { get { return new PoziomyCenDane(uchwyt); } }
    }

    public interface ICenniki : IObiektyBiznesowe<Cennik, IDane<Cennik>>
    {
    }

    internal class Cenniki : ICenniki
    {
        private readonly Uchwyt uchwyt;
        internal Cenniki(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IDane<Cennik> Dane { get { return new Dane<Cennik>(uchwyt); } }
    }

    public interface IPozycjeCennika
    {
        IPozycjaCennika Znajdz(PozycjaCennika pozycja);
    }

    public interface IPozycjaCennika : IObiektBiznesowy<PozycjaCennika>
    {
        /// <summary>The line's net price over its calculation price, when the latter is set.</summary>
        decimal? Narzut { get; }
    }

    internal class ObiektPozycjiCennika : ObiektBiznesowy<PozycjaCennika>, IPozycjaCennika
    {
        internal ObiektPozycjiCennika(Uchwyt uchwyt, PozycjaCennika dane) : base(uchwyt, dane) { }

        public decimal? Narzut { get { return Dane.CenaKalkulacyjna == 0 ? (decimal?)null : Dane.CenaNetto / Dane.CenaKalkulacyjna; } }

        protected override void Sprawdz()
        {
            if (Dane.CenaNetto < 0) Dane.DodajBladPola(nameof(PozycjaCennika.CenaNetto), "Cena nie może być ujemna.");
            if (Dane.KursCenyKalkulacyjnej <= 0) Dane.DodajBladPola(nameof(PozycjaCennika.KursCenyKalkulacyjnej), "Kurs musi być większy od zera.");
        }
    }

    internal class PozycjeCennika : ObiektyBiznesowe<IPozycjaCennika, PozycjaCennika, IDane<PozycjaCennika>>, IPozycjeCennika
    {
        internal PozycjeCennika(Uchwyt uchwyt) : base(uchwyt) { }
        public override IDane<PozycjaCennika> Dane { get { return new Dane<PozycjaCennika>(Uchwyt); } }
        internal override IPozycjaCennika Obiekt(PozycjaCennika encja) { return new ObiektPozycjiCennika(Uchwyt, encja); }
    }

    /// <summary>Identifiers of the functions working out a base price.</summary>
    public static class FunkcjeWyliczaniaCenyBazowej
    {
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgOstatniejCenyPrzychodu_ID = new Guid("28de113a-b1d2-4ece-b169-7c9d9ce174b4");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgOstatniejCenyZakupu_ID = new Guid("2940f592-00dd-4dfc-9d3e-d3989382542f");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgMinimalnejCenyZIstniejacejDostawy_ID = new Guid("3cfa0b80-6fe7-4db8-97a2-0c14e2a0fcaf");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgWartosciSkladnikow_ID = new Guid("3d4905fa-ac19-470f-a7f3-8f85e36504d6");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgCenyZOstatniejDostawy_ID = new Guid("4c2e382c-9a47-4d54-a433-0bc1cb3070de");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgCenyZNajmlodszejIstniejacejDostawy_ID = new Guid("50cc400a-ed68-491c-861b-b2bbeda30cf2");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgSredniejWazonejCenyZIstnejacychDostaw_ID = new Guid("5a0fbe82-98d9-409a-897d-0803bb54d264");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgMaksymalnejCenyZIstniejacejDostawy_ID = new Guid("5b31c4c8-92e8-44ec-a7d5-dea71c1b871a");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgSredniejArytmetycznejCenyZIstnejacychDostaw_ID = new Guid("8e20ffe2-72c4-4ae7-b221-86f989253e0d");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgMinimalnejCenyDostawy_ID = new Guid("b334d47f-3eb2-488b-917a-5538deee3bfb");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgCenyEwidencyjnej_ID = new Guid("b53f4294-a72d-494f-b4be-245f09175697");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgMaksymalnejCenyDostawy_ID = new Guid("e0ac4aa0-2e59-4ba4-9330-c0da1fe64ed8");
        public static readonly Guid FunkcjaWyliczaniaCenyBazowejWgCenyZNajstarszejIstniejacejDostawy_ID = new Guid("ebc0b53a-85af-42fa-9086-b6da108b5bcc");

        internal static readonly Guid[] Wszystkie =
        {
            FunkcjaWyliczaniaCenyBazowejWgOstatniejCenyPrzychodu_ID, FunkcjaWyliczaniaCenyBazowejWgOstatniejCenyZakupu_ID,
            FunkcjaWyliczaniaCenyBazowejWgMinimalnejCenyZIstniejacejDostawy_ID, FunkcjaWyliczaniaCenyBazowejWgWartosciSkladnikow_ID,
            FunkcjaWyliczaniaCenyBazowejWgCenyZOstatniejDostawy_ID, FunkcjaWyliczaniaCenyBazowejWgCenyZNajmlodszejIstniejacejDostawy_ID,
            FunkcjaWyliczaniaCenyBazowejWgSredniejWazonejCenyZIstnejacychDostaw_ID, FunkcjaWyliczaniaCenyBazowejWgMaksymalnejCenyZIstniejacejDostawy_ID,
            FunkcjaWyliczaniaCenyBazowejWgSredniejArytmetycznejCenyZIstnejacychDostaw_ID, FunkcjaWyliczaniaCenyBazowejWgMinimalnejCenyDostawy_ID,
            FunkcjaWyliczaniaCenyBazowejWgCenyEwidencyjnej_ID, FunkcjaWyliczaniaCenyBazowejWgMaksymalnejCenyDostawy_ID,
            FunkcjaWyliczaniaCenyBazowejWgCenyZNajstarszejIstniejacejDostawy_ID,
        };
    }

    /// <summary>What a price is worked out for (contractor, document, day); empty parts mean none.</summary>
    public class KontekstWyliczeniaCeny
    {
        internal object Podmiot, Dokument, Data;

        public static KontekstWyliczeniaCeny Nowy(object podmiot, object dokument, object data)
        {
            return new KontekstWyliczeniaCeny { Podmiot = podmiot, Dokument = dokument, Data = data };
        }
    }

    public interface IFunkcjaWyliczaniaCenyBazowej
    {
        Guid Identyfikator { get; }
        Kwota WyliczCeneBazowa(Asortyment asortyment, KontekstWyliczeniaCeny kontekst);
    }

    /// <summary>
    /// A base-price function by its identifier: the product's registered price, the value of its components, or a statistic
    /// over the purchase prices of the product on the saved receipt documents (PZ, and PW for the income-price ones).
    /// With no such receipt the price is zero.
    /// </summary>
    internal class FunkcjaWyliczaniaCenyBazowej : IFunkcjaWyliczaniaCenyBazowej
    {
        private readonly Uchwyt uchwyt;
        internal FunkcjaWyliczaniaCenyBazowej(Uchwyt uchwyt, Guid identyfikator) { this.uchwyt = uchwyt; Identyfikator = identyfikator; }

        public Guid Identyfikator { get; }

        public Kwota WyliczCeneBazowa(Asortyment asortyment, KontekstWyliczeniaCeny kontekst)
        {
            var f = typeof(FunkcjeWyliczaniaCenyBazowej);
            decimal cena;
            if (Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgCenyEwidencyjnej_ID)
                cena = asortyment.CenaEwidencyjna;
            else if (Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgWartosciSkladnikow_ID)
                cena = asortyment.SkladnikiKompletu.Sum(s => s.Ilosc * s.Skladnik.CenaEwidencyjna);
            else
            {
                var przychodu = Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgOstatniejCenyPrzychodu_ID;
                var dostawy = uchwyt.Baza.Wszystkie<Dokument>()
                    .Where(d => d is DokumentPZ || (przychodu && d is DokumentPW))
                    .OrderBy(d => d.DataWprowadzenia).ThenBy(d => d.Id)
                    .SelectMany(d => d.Pozycje.Where(p => p.AsortymentAktualny == asortyment))
                    .ToList();
                if (dostawy.Count == 0)
                    cena = 0;
                else if (Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgMinimalnejCenyDostawy_ID || Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgMinimalnejCenyZIstniejacejDostawy_ID)
                    cena = dostawy.Min(p => p.Cena.NettoPoRabacie);
                else if (Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgMaksymalnejCenyDostawy_ID || Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgMaksymalnejCenyZIstniejacejDostawy_ID)
                    cena = dostawy.Max(p => p.Cena.NettoPoRabacie);
                else if (Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgSredniejArytmetycznejCenyZIstnejacychDostaw_ID)
                    cena = Math.Round(dostawy.Average(p => p.Cena.NettoPoRabacie), 2);
                else if (Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgSredniejWazonejCenyZIstnejacychDostaw_ID)
                    cena = dostawy.Sum(p => p.Ilosc) == 0 ? 0 : Math.Round(dostawy.Sum(p => p.Cena.NettoPoRabacie * p.Ilosc) / dostawy.Sum(p => p.Ilosc), 2);
                else if (Identyfikator == FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgCenyZNajstarszejIstniejacejDostawy_ID)
                    cena = dostawy.First().Cena.NettoPoRabacie;
                else
                    cena = dostawy.Last().Cena.NettoPoRabacie;
            }
            return new Kwota { Wartosc = cena, Waluta = asortyment.WalutaCenyEwidencyjnej ?? uchwyt.Baza.Wszystkie<Waluta>().FirstOrDefault(w => w.Symbol == "PLN") };
        }
    }
}
