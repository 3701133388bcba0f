/*
 * Resolves an order line to a product id in the Subiekt database by trying sources in a fixed
 * order: a preset ERP id when SKU splitting is on, then an EAN lookup, then attribute-based
 * searches, then a plain symbol search. The attribute settings yield a variant symbol and up to
 * two name:value pairs. These feed searches by feature or by custom field under a symbol prefix
 * built from the separator. Every lookup runs through sys helpers on the shared Conn and Trans,
 * and a result of 0 means no product was found.
 */
#region

using System;
using System.Data.SqlClient;
using InsERT;
using subiekt_api;
using pro = subiekt_api.pro;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using InsERT.Moria.Klienci;

#endregion

namespace lormeVan.Set.Zamowienia {
    public partial class SubiektGT : IZamowienia, IDisposable {
        private int SzukajSymbolu(int LP, Linia itm, Opcje.Linia Ustawienia, out bool czyCecha, out string cechaSymbol) {
            var id = 0;
            czyCecha = false;
            cechaSymbol = string.Empty;
            var atrybut1 = string.Empty;
            var atrybut2 = string.Empty;
            var atrybutW1 = string.Empty;
            var atrybutW2 = string.Empty;
            var atrybutN1 = string.Empty;
            var atrybutN2 = string.Empty;

            var cechaIlosc = 0;

            var typ = 0;
            
            // With SKU splitting on, any positive erpId is returned as it is, and no check is made
            // that the product exists.
            if (Ustawienia.rozbijSKU && itm.erpId > 0) {
                typ = itm.erpId;
                return typ;
            }

            // A positive EAN hit returns at once; a zero result falls through to the remaining
            // searches.
            if (Ustawienia.szukajPoEAN && itm.EAN != string.Empty) {
                typ = sys.znajdzTowarEAN(itm.EAN, (SqlConnection) Conn, (SqlTransaction) Trans);
                if (typ > 0) return typ;
            }
            if (Ustawienia.CzyAtrybuty && itm.Atrybut != null) {
                var atrybut = itm.Atrybut;
                // czyCecha is set whenever an attribute object is present, even if none of its
                // pairs are filled.
                czyCecha = true;
                
                if (atrybut.Symbol != string.Empty) {
                    cechaSymbol = atrybut.Symbol;
                } else {
                    // The line's own symbol is used as the variant symbol only when it contains
                    // the separator; an empty separator matches any symbol, since Contains of an
                    // empty string is true.
                    if (itm.Symbol.Contains(Ustawienia.separatorAtrybutu))
                        cechaSymbol = itm.Symbol;
                }

                // A SubiektId is kept only if that product still exists, and it then takes
                // priority over every later search.
                if (atrybut.SubiektId > 0 && pro.Produkt.IsExists(atrybut.SubiektId, (SqlConnection) Conn, (SqlTransaction) Trans))
                    typ = atrybut.SubiektId;

                // atrybutW holds the name and atrybutN holds the value; for example, Nazwa "Kolor"
                // and Wartosc "Red" give atrybut1 "Kolor:Red". cechaIlosc becomes 2 whenever the
                // second pair is filled, whatever the first pair holds.
                if (atrybut.Nazwa != string.Empty && atrybut.Wartosc != string.Empty) {
                    atrybut1 = $@"{atrybut.Nazwa}:{atrybut.Wartosc}";
                    cechaIlosc = 1;
                    atrybutW1 = atrybut.Nazwa;
                    atrybutN1 = atrybut.Wartosc;
                }
                if (atrybut.Nazwa2 != string.Empty && atrybut.Wartosc2 != string.Empty) {
                    atrybut2 = $@"{atrybut.Nazwa2}:{atrybut.Wartosc2}";
                    cechaIlosc = 2;
                    atrybutN2 = atrybut.Wartosc2;
                    atrybutW2 = atrybut.Nazwa2;
                }
            }
            else if (Ustawienia.CzyAtrybutyModel && itm.Atrybut != null)
            {
                // Model mode takes only an explicit variant symbol, with no pairs and no fallback
                // to the line symbol.
                var atrybut = itm.Atrybut;
                czyCecha = true;

                if (atrybut.Symbol != string.Empty)
                {
                    cechaSymbol = atrybut.Symbol;
                }
            }

            var posSeparator = string.Empty;
            // The prefix is the part before the first separator plus the separator, so "ABC-RED"
            // with "-" gives "ABC-". A symbol without the separator gives "ABC-" from "ABC", and
            // an empty separator leaves the prefix empty.
            if (Ustawienia.separatorAtrybutu != string.Empty && itm.Symbol.Contains(Ustawienia.separatorAtrybutu)) {
                var cechaSplit = itm.Symbol.Split(new[] { Ustawienia.separatorAtrybutu }, StringSplitOptions.None);
                posSeparator = $@"{cechaSplit[0]}{Ustawienia.separatorAtrybutu}";
            }
            else if (Ustawienia.separatorAtrybutu != string.Empty)
            {
                posSeparator = $@"{itm.Symbol}{Ustawienia.separatorAtrybutu}";
            }

            if (typ > 0)
                id = typ;
            else if (Ustawienia.CzyAtrybutyModel && !String.IsNullOrWhiteSpace(cechaSymbol))
                id = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, cechaSymbol, (SqlConnection) Conn, (SqlTransaction) Trans);
            else if (Ustawienia.CzyAtrybuty) {
                if (cechaSymbol != string.Empty)
                    id = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, cechaSymbol, (SqlConnection) Conn, (SqlTransaction) Trans);
                // This runs only if the direct variant-symbol lookup found nothing; the number of
                // filled pairs picks a two-pair, one-pair or plain symbol search.
                if (id < 1) {
                    if (czyCecha && cechaIlosc == 2) {
                        // Custom field names are looked up from the attribute names, and an empty
                        // result aborts with 0 and sets ErrMsg.
                        if (Ustawienia.CzyAtrybutyzPolaWlasnego) {
                            var nazwa1 = sys.znajdzPoleWlasne(atrybutW1, (SqlConnection) Conn, (SqlTransaction) Trans);
                            var nazwa2 = sys.znajdzPoleWlasne(atrybutW2, (SqlConnection) Conn, (SqlTransaction) Trans);
                            if (nazwa1 == string.Empty || nazwa2 == string.Empty) {
                                ErrMsg = "Parametr pola własnego dla atrybutów jest pusty!";
                                return 0;
                            }
                            id = sys.znajdzTowarCechaPole(Ustawienia.poCzymSzykacProduktu, posSeparator, nazwa1, atrybutN1, nazwa2, atrybutN2,
                                (SqlConnection) Conn, (SqlTransaction) Trans);
                        } else
                            id = sys.znajdzTowarCecha(Ustawienia.poCzymSzykacProduktu, posSeparator, atrybut1, atrybut2, (SqlConnection) Conn, (SqlTransaction) Trans);
                    } else if (czyCecha && cechaIlosc== 1) {
                        if (Ustawienia.CzyAtrybutyzPolaWlasnego) {
                            var nazwa1 = sys.znajdzPoleWlasne(atrybutW1, (SqlConnection) Conn, (SqlTransaction) Trans);
                            if (nazwa1 == string.Empty) {
                                ErrMsg = "Parametr pola własnego dla atrybutów jest pusty!";
                                return 0;
                            }
                            id = sys.znajdzTowarCechaPole(Ustawienia.poCzymSzykacProduktu, posSeparator, nazwa1, atrybutN1,
                                (SqlConnection) Conn, (SqlTransaction) Trans);
                        } else
                            id = sys.znajdzTowarCecha(Ustawienia.poCzymSzykacProduktu, posSeparator, atrybut1, (SqlConnection) Conn, (SqlTransaction) Trans);
                    } else
                        id = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, itm.Symbol, (SqlConnection) Conn, (SqlTransaction) Trans);
                }
            }
            else if (id < 1) {
                // This branch is reached only when no attribute mode applies. The
                // warehouse-filtered search is used only for a search column other than tw_Symbol
                // with a warehouse set.
                if (Ustawienia.poCzymSzykacProduktu != "tw_Symbol" && Ustawienia.Magazyn > 0) {
                    id = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, itm.Symbol, Ustawienia.Magazyn, (SqlConnection) Conn, (SqlTransaction) Trans);
                }
                else
                    id = sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, itm.Symbol, (SqlConnection) Conn, (SqlTransaction) Trans);
            }

            return id;
        }
    }
}
