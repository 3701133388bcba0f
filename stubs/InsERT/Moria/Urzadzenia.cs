// Stand-in for the devices part of the nexo .NET SDK (InsERT.Moria.Urzadzenia, .Core and InsERT.Mox.Devices): fiscal
// printers. No fiscal printer can be reached from here: fiscalising ends at once with an error saying so.
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Urzadzenia.Core;
using InsERT.Mox.Devices;

namespace InsERT.Mox.Devices
{
    public class BladUrzadzenia
    {
        public string GeneralComment { get; set; }
        public string DetailedComment { get; set; }
    }

    public class WynikOperacjiUrzadzenia
    {
        public IEnumerable<BladUrzadzenia> Errors { get; set; }
    }
}

namespace InsERT.Moria.Urzadzenia.Core
{
    public class ZadanieFiskalizacji
    {
        public UrzadzenieZewnetrzne EncjaDrukarki { get; set; }
        public int DokumentId { get; set; }
    }

    public class FiskalizacjaRozpoczetaEventArgs : EventArgs
    {
        public ZadanieFiskalizacji Zadanie { get; set; }
    }

    public class FiskalizacjaZablokowanaEventArgs : EventArgs
    {
        public ZadanieFiskalizacji Zadanie { get; set; }
        public Exception Wyjatek { get; set; }
    }

    public class FiskalizacjaZakonczonaEventArgs : EventArgs
    {
        public ZadanieFiskalizacji Zadanie { get; set; }
        public WynikOperacjiUrzadzenia Wynik { get; set; }
    }
}

namespace InsERT.Moria.Urzadzenia
{
    public interface IUrzadzeniaZewnetrzne
    {
    }

    internal class UrzadzeniaZewnetrzne : IUrzadzeniaZewnetrzne
    {
        internal UrzadzeniaZewnetrzne(Uchwyt uchwyt) { }
    }

    public interface IFiskalizacjaDokumentu
    {
        event EventHandler<FiskalizacjaRozpoczetaEventArgs> RozpoczetoFiskalizacje;
        event EventHandler<FiskalizacjaZablokowanaEventArgs> FiskalizacjaZablokowana;
        event EventHandler<FiskalizacjaZakonczonaEventArgs> ZakonczonoFiskalizacje;
        void Fiskalizuj(int dokumentId, int urzadzenieId);
    }

    internal class FiskalizacjaDokumentu : IFiskalizacjaDokumentu
    {
        private readonly Uchwyt uchwyt;
        internal FiskalizacjaDokumentu(Uchwyt uchwyt) { this.uchwyt = uchwyt; }

        public event EventHandler<FiskalizacjaRozpoczetaEventArgs> RozpoczetoFiskalizacje;
        public event EventHandler<FiskalizacjaZablokowanaEventArgs> FiskalizacjaZablokowana;
        public event EventHandler<FiskalizacjaZakonczonaEventArgs> ZakonczonoFiskalizacje;

        public void Fiskalizuj(int dokumentId, int urzadzenieId)
        {
            uchwyt.SprawdzOtwarty();
            var urzadzenie = uchwyt.Baza.Wszystkie<UrzadzenieZewnetrzne>().FirstOrDefault(u => u.Id == urzadzenieId) ?? new UrzadzenieZewnetrzne { Id = urzadzenieId };
            var zadanie = new ZadanieFiskalizacji { EncjaDrukarki = urzadzenie, DokumentId = dokumentId };
            RozpoczetoFiskalizacje?.Invoke(this, new FiskalizacjaRozpoczetaEventArgs { Zadanie = zadanie });
            var blad = new BladUrzadzenia { GeneralComment = "Drukarka fiskalna niedostępna", DetailedComment = "Nie można połączyć się z urządzeniem " + urzadzenieId + "." };
            ZakonczonoFiskalizacje?.Invoke(this, new FiskalizacjaZakonczonaEventArgs { Zadanie = zadanie, Wynik = new WynikOperacjiUrzadzenia { Errors = new[] { blad } } });
        }
    }
}
