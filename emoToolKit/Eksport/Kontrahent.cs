using System;
using System.Collections.Generic;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Interface.Klient;

namespace emoToolKit.Eksport
{
    /// <summary>Klienci sklepu zarejestrowani lub zmienieni od podanej daty.</summary>
    public class Kontrahent : Silnik
    {
        private readonly DateTime Od;

        public Kontrahent(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, DateTime od)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, null, null)
        {
            Od = od;
        }

        /// <summary>Klienci od daty z konstruktora; null przy błędzie (opis w ErrMsg).</summary>
        public List<Klient> Pobierz()
        {
            return Wyslij<List<Klient>>("klienci?od=" + Uri.EscapeDataString(Od.ToString("yyyy-MM-dd HH:mm:ss")), SendHelperREST.TypeREST.Get);
        }
    }
}
