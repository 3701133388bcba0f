/*
 * Reads the shop's order dictionaries and pushes order status changes. Each dictionary getter
 * calls Lista, a GET that turns a failed call into an empty list. The three send methods share
 * WyslijZmiane, which reads the Input status change set beforehand. It also adds a textual status
 * id when one is found in SKUStatuses. Only Wyslij includes document lines and the line
 * replacement flags.
 */
using System.Collections.Generic;
using System.Linq;
using bralaVik.Rejestry.Helpers;
using emoToolKit.Eksport.Interface.GetDane;
using emoToolKit.Eksport.Interface.Status;
using emoToolKit.Eksport.Interface.Zamowienia;

namespace emoToolKit.Eksport
{
    using StatusZamowienia = global::emoToolKit.Eksport.Interface.Status.Status;

    /// <summary>
    /// Słowniki zamówień sklepu (stany, płatności, dostawy, kanały, tagi, cenniki, czasy realizacji)
    /// i zmiana stanu zamówienia w sklepie (Input).
    /// </summary>
    public class statusy : Silnik
    {
        /// <summary>Zmiana stanu do wysłania.</summary>
        public StatusZamowienia Input { get; set; } = new StatusZamowienia();

        /// <summary>Identyfikatory tekstowe stanów sklepu (wysyłane zamiast liczbowych, gdy są).</summary>
        public List<SKUStatus> SKUStatuses { get; set; } = new List<SKUStatus>();

        public statusy(string nazwa, int idUstawienia, Webserwis uWebserwis, Produkty uProdukty, string connStr, IGetDane dane = null)
            : base(nazwa, idUstawienia, uWebserwis, uProdukty, connStr, dane)
        {
        }

        /// <summary>
        /// Each getter returns an empty list, never null, when the call fails; ErrMsg then says
        /// why.
        /// </summary>
        public List<ShopStatus> GETstatus() => Lista("slowniki/statusy");
        public List<ShopStatus> GetPayments() => Lista("slowniki/platnosci");
        public List<ShopStatus> GetDeliveries() => Lista("slowniki/dostawy");
        public List<ShopStatus> GetChannels() => Lista("slowniki/kanaly");
        public List<ShopStatus> GETTags() => Lista("slowniki/tagi");
        public List<ShopStatus> GETPrices() => Lista("slowniki/cenniki");
        public List<ShopStatus> GETczasRealizacji() => Lista("slowniki/czasy-realizacji");
        public List<ShopStatus> GetFields() => Lista("slowniki/pola");
        public List<ShopStatus> GetSets() => Lista("slowniki/zestawy-atrybutow");

        /// <summary>Zmienia stan zamówienia w sklepie z danymi zamówienia (pozycje, braki, dokument).</summary>
        public bool Wyslij() => WyslijZmiane("zamowienia/status", true);

        /// <summary>Zmienia sam stan zamówienia (bez pozycji dokumentu).</summary>
        public bool Wyslij2() => WyslijZmiane("zamowienia/status", false);

        /// <summary>Przekazuje flagę (komentarz) i stan zamówienia.</summary>
        public bool WyslijFlagi() => WyslijZmiane("zamowienia/flaga", false);

        private bool WyslijZmiane(string metoda, bool zPozycjami)
        {
            // Input has a public setter and can be set to null, so it is checked before use.
            if (Input == null)
            {
                ErrMsg = "Brak danych zmiany stanu.";
                return false;
            }
            // Looks up a textual id for the status by Input.Id. With no match, or with a null
            // SKUStatuses, StanSKU is sent as null next to the numeric Stan.
            string skuStanu = SKUStatuses?.FirstOrDefault(s => s.Id == Input.Id)?.SKU;
            // When zPozycjami is false, Lines is sent as null and both replace flags as false,
            // whatever Input holds.
            bool ok = Wykonaj(metoda, SendHelperREST.TypeREST.Post, new
            {
                Stan = Input.Id,
                StanSKU = skuStanu,
                Input.OrderId,
                Input.OrderNumer,
                Input.GUID,
                Input.GUIDs,
                Input.TagID,
                Input.DokumentSubiekt,
                Input.DokumnetSubiektNumer,
                Input.Komunikat,
                Input.Aktualizacja,
                Input.NumerPaczki,
                Input.BezStatusu,
                Input.czyZrealizowano,
                Input.czyWyslanoEmail,
                Lines = zPozycjami ? Input.Lines : null,
                ReplaceLines = zPozycjami && Input.ReplaceLines,
                ReplaceLinesWithRemove = zPozycjami && Input.ReplaceLinesWithRemove,
                Input.Field1,
                Input.SendBraki,
                Input.MsgBraki,
                Input.Kompletacja,
                Input.CzyWymusicSzukanieProduktowPoEAN,
                Input.SetOrderOnlyInvoice,
                Input.EnableURLEncode,
                Input.OrderPDF
            });
            // When the call reports failure but leaves ErrMsg empty, a fallback naming
            // Input.OrderNumer is set, so callers always get some text.
            if (!ok && string.IsNullOrEmpty(ErrMsg))
                ErrMsg = "Sklep nie przyjął zmiany stanu zamówienia " + Input.OrderNumer + ".";
            return ok;
        }

        private List<ShopStatus> Lista(string metoda)
        {
            // A null from a failed call becomes an empty list, while ErrMsg set by Wyslij still
            // describes the failure.
            return Wyslij<List<ShopStatus>>(metoda, SendHelperREST.TypeREST.Get) ?? new List<ShopStatus>();
        }
    }
}
