/*
 * Declares kit resolution, with price fields and settings held on the instance.
 */
using lormeVan.Set.Zamowienia;
using System.Collections.Generic;

namespace lormeVan.Set.Zamowienia.Zestaw
{
    public interface iZestaw
    {
        string PoleLokalizacja { get; set; }
        object Conn { get; set; }
        object UrlAPI { get; set; }
        object Trans { get; set; }
        object Cennik { get; set; }
        string ErrMsg { get; set; }
        object CennikText { get; set; }
        decimal Netto { get; set; }
        decimal Brutto { get; set; }
        bool BreakTheKitByPrice { get; set; }
        emo.SharedCode.webAPI.Order.Zestaw WithXML { get; set; }
        /// <summary>
        /// czyCecha and cechaSymbol are out parameters, so an implementation must assign both on
        /// every normal return, whatever int it returns.
        /// </summary>
        int SzukajSymbolu(int LP, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm, Konfiguracja Ustawienia, out bool czyCecha, out string cechaSymbol);

        /// <summary>
        /// cenaKompletu defaults to null, so callers that omit it pass no price rather than zero.
        /// </summary>
        List<emo.SharedCode.webAPI.Order.ZestawProdukt> GetComponent(string poCzymSzukacProduktu, int zestaw, decimal? cenaKompletu = null);
    }
}
