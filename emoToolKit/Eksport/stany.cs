/*
 * Sends stock levels to the shop through the shared engine. Czysc can clear previously sent levels
 * before a full send. Export posts one batch and writes a per-item result back onto each batch
 * item, also collecting the items into the report.
 */
using System.Collections.Generic;
using System.Linq;
using bralaVik.Rejestry.Helpers;
using emoToolKit.ERP.wyslij.stany;
using StanProduktu = emoToolKit.ERP.wyslij.stany.produkt;
using emoToolKit.Eksport.Interface.GetDane;

namespace emoToolKit.Eksport
{
    /// <summary>Stany magazynowe produktów w sklepie.</summary>
    public class stany : Silnik
    {
        public stany(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr, IGetDane dane = null)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, dane)
        {
        }

        /// <summary>Usuwa w sklepie stany poprzednio wysłane (przed pełną wysyłką).</summary>
        public bool Czysc()
        {
            return Wykonaj("stany/czysc", SendHelperREST.TypeREST.Post);
        }

        /// <summary>
        /// Wysyła paczkę stanów paczka. Pozycje paczki dostają wynik (Odebrano, Msg) i są w raporcie raport.
        /// </summary>
        public bool Export(ref produkty raport, produkty paczka)
        {
            // The whole batch goes in one POST; a null result means the call failed, and ErrMsg
            // then holds the reason.
            var wyniki = Wyslij<List<WynikPozycji>>("stany", SendHelperREST.TypeREST.Post, paczka.Produkty);
            bool ok = wyniki != null;
            foreach (StanProduktu p in paczka.Produkty)
            {
                string klucz = p.Symbol + "|" + p.Magazyn + "|" + p.AtrybutId;
                // Matches by composite key, e.g. "ABC|1|5" for symbol ABC, warehouse 1, attribute
                // 5, or by bare symbol; an item with no matching result counts as received when
                // the call succeeded.
                WynikPozycji w = wyniki?.FirstOrDefault(x => x.Klucz == klucz || x.Klucz == p.Symbol);
                p.Odebrano = ok && (w == null || w.Odebrano);
                p.Msg = !ok ? ErrMsg : (w?.Msg ?? string.Empty);
                // The check keeps an item from being added twice when the report already holds it.
                if (!raport.Produkty.Contains(p))
                    raport.Produkty.Add(p);
            }
            Postoj();
            return ok;
        }
    }
}
