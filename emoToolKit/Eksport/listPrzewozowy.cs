using System.Collections.Generic;
using System.Linq;
using bralaVik.Rejestry.Helpers;
using emoToolKit.ERP.wyslij.listy;
using emoToolKit.Eksport.Interface.GetDane;

namespace emoToolKit.Eksport
{
    /// <summary>Listy przewozowe zamówień przekazywane do sklepu.</summary>
    public class listPrzewozowy : Silnik
    {
        /// <summary>Listy do wysłania w najbliższym Export.</summary>
        public listy listy { get; set; } = new listy();

        public listPrzewozowy(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr, IGetDane dane = null)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, dane)
        {
        }

        /// <summary>
        /// Wysyła listy z pola listy. Pozycje raportu raport będące wysłanymi listami dostają
        /// wynik (Odebrano, Msg).
        /// </summary>
        public bool Export(ref listy raport)
        {
            var wyslane = listy.Listy_przewozowe.ToList();
            var wyniki = Wyslij<List<WynikPozycji>>("listy", SendHelperREST.TypeREST.Post, wyslane);
            bool ok = wyniki != null;
            foreach (list l in wyslane)
            {
                WynikPozycji w = wyniki?.FirstOrDefault(x => x.Klucz == l.Numer || x.Klucz == l.GUID);
                l.Odebrano = ok && (w == null || w.Odebrano);
                l.Msg = !ok ? ErrMsg : (w?.Msg ?? string.Empty);
            }
            Postoj();
            return ok;
        }
    }
}
