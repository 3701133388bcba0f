// Stand-in for the organisation part of the nexo .NET SDK (InsERT.Moria.ModelOrganizacyjny): warehouses and places of sale.
using System;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Mox.ObiektyBiznesowe;

namespace InsERT.Moria.ModelOrganizacyjny
{
    public interface IMagazynyDane : IDane<Magazyn>
    {
        Magazyn Pierwszy(Func<Magazyn, bool> warunek);
    }

    public interface IMagazyny : IObiektyBiznesowe<Magazyn, IMagazynyDane>
    {
    }

    internal class MagazynyDane : Dane<Magazyn>, IMagazynyDane
    {
        internal MagazynyDane(Uchwyt uchwyt) : base(uchwyt) { }
        public Magazyn Pierwszy(Func<Magazyn, bool> warunek) { return Wszystkie().FirstOrDefault(warunek); }
    }

    internal class Magazyny : IMagazyny
    {
        private readonly Uchwyt uchwyt;
        internal Magazyny(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IMagazynyDane Dane { get { return new MagazynyDane(uchwyt); } }
    }

    public interface IMiejscaSprzedazyDane : IDane<MiejsceSprzedazy>
    {
    }

    public interface IMiejscaSprzedazy : IObiektyBiznesowe<MiejsceSprzedazy, IMiejscaSprzedazyDane>
    {
    }

    internal class MiejscaSprzedazyDane : Dane<MiejsceSprzedazy>, IMiejscaSprzedazyDane
    {
        internal MiejscaSprzedazyDane(Uchwyt uchwyt) : base(uchwyt) { }
    }

    internal class MiejscaSprzedazy : IMiejscaSprzedazy
    {
        private readonly Uchwyt uchwyt;
        internal MiejscaSprzedazy(Uchwyt uchwyt) { this.uchwyt = uchwyt; }
        public IMiejscaSprzedazyDane Dane { get { return new MiejscaSprzedazyDane(uchwyt); } }
    }
}
