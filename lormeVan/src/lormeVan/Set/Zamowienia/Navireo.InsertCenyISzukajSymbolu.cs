/*
 * Resolves an order line to a product id in the Subiekt database and adds price records for
 * products, with both methods running on the class's shared Conn and Trans and reporting failures
 * through ErrMsg. InsertCeny fills one price object, with purchase prices in its 0 slots and
 * selling prices in its 1 slots, and saves it with Dodaj. SzukajSymbolu tries, in order: the EAN
 * code, an existing product id carried by the line's attribute, the attribute symbol, attribute
 * name and value pairs under a symbol prefix, and finally the plain line symbol. It returns the
 * first positive id it finds, or 0.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace lormeVan.Set.Zamowienia
{
    public partial class Navireo : IZamowienia, System.IDisposable
    {
        #region IZamowienia Members

        /// <summary>
        /// Dodaje kartotekę produktu we wskazanej cenie
        /// </summary>
        /// <param name="towar">ID produktu</param>
        /// <param name="Waluta">Symbol waluty</param>
        /// <param name="cenaN">Cena bez podatku</param>
        /// <param name="cenaB">Cena z podatkiem</param>
        private bool InsertCeny(int LP, int towar, string Waluta,decimal cenaN, decimal cenaB, decimal cenaZakB, decimal cenaZakN) 
        {
            // ErrMsg is cleared first, so after this call it holds text only if this insert
            // failed.
            ErrMsg = string.Empty;
            bool ret = true;
            //Cena
            subiekt_api.pro.Ceny Cen = new subiekt_api.pro.Ceny();
            // The price object runs on the same connection and transaction as the rest of the
            // order, so its insert commits or rolls back with it. Both casts throw if Conn or
            // Trans are not SQL Server objects.
            Cen.Transaction = (SqlTransaction)this.Trans;
            Cen.Conn = (SqlConnection)this.Conn;
            // The new row's id comes from subiekt_api.sys.Identity for the tw_Cena table, read
            // inside the same transaction.
            Cen.Tc_id = subiekt_api.sys.Identity("tw_Cena",(SqlConnection ) this.Conn,(SqlTransaction ) this.Trans);
            Cen.Tc_idtowar = towar;
            // Slot 0 takes the purchase prices (cenaZakB, cenaZakN) and slot 1 the selling prices
            // (cenaB, cenaN). Both slots use the same currency symbol.
            Cen.Tc_cenabrutto0 = cenaZakB;
            Cen.Tc_cenabrutto1 = cenaB;
            Cen.Tc_cenanetto0 = cenaZakN;
            Cen.Tc_cenanetto1 = cenaN;
            Cen.Tc_idwaluta0 = Waluta;
            Cen.Tc_idwaluta1 = Waluta;
            // The rate and margin are fixed constants here and are not derived from the prices
            // passed in.
            Cen.Tc_kurswaluty1 = 1;
            Cen.Tc_marza1 = 10;
            
            if (!Cen.Dodaj())
            {
                ret = false;
                // LP is put in the message so the caller can tell which order line failed.
                ErrMsg = "Towar pozycja cena " + LP.ToString() + " : " + Cen.ErrMsg;
            }
    
            return ret;
        }

      
        /// <summary>
        /// Returns the product id, or 0 when nothing matches or a custom field lookup fails.
        /// czyCecha is true when the line carries an attribute object in an attribute mode, and
        /// cechaSymbol is the symbol taken from it.
        /// </summary>
        private int SzukajSymbolu(int LP, emo.SharedCode.webAPI.Order.Dokumenty.Linia itm,Opcje.Linia Ustawienia,out bool czyCecha,out string cechaSymbol)
        {
            int towar = 0;
            czyCecha = false;
            cechaSymbol = string.Empty;
            string atrybut = String.Empty;
            string atrybut2 = String.Empty;
            string atrWartosc = String.Empty;
            string atrWartosc2 = String.Empty;
            string atrNazwa = String.Empty;
            string atrNazwa2 = String.Empty;

            int atrCount = 0;

            int towarEAN = 0;

            // An EAN match returns at once, so czyCecha stays false and cechaSymbol stays empty in
            // that case.
            if (Ustawienia.szukajPoEAN)
            {
                if (itm.EAN != string.Empty)
                {
                    towarEAN = subiekt_api.sys.znajdzTowarEAN(itm.EAN, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                    if (towarEAN > 0)
                        return towarEAN;
                }
            }

            // The CzyAtrybuty mode is checked before CzyAtrybutyModel, so when both are on, only
            // this branch reads the attribute.
            if (Ustawienia.CzyAtrybuty)
            {
                if (itm.Atrybut != null)
                {
                    emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty Atr = itm.Atrybut;
                    czyCecha = true;
                    if (Atr.Symbol != string.Empty)
                    {
                        cechaSymbol = Atr.Symbol;
                    }
                    else
                    {
                        // If the attribute has no symbol of its own, the line symbol is used, but
                        // only when it contains the separator. With an empty separator,
                        // string.Contains returns true, so the line symbol is always taken.
                        if (itm.Symbol.Contains(Ustawienia.separatorAtrybutu))
                            cechaSymbol = itm.Symbol;
                    }
                    // An attribute id is accepted only if that product exists. It is stored in
                    // towarEAN, so it later wins over every symbol search.
                    if (Atr.SubiektId > 0)
                    {
                        if (subiekt_api.pro.Produkt.IsExists(Atr.SubiektId, (SqlConnection)this.Conn, (SqlTransaction)this.Trans))
                        {
                            towarEAN = Atr.SubiektId;
                        }
                    }
                    if ((Atr.Nazwa != string.Empty) && (Atr.Wartosc != string.Empty))
                    {

                        // Each pair is formatted as "name:value", for example "Kolor:Czerwony".
                        atrybut = String.Format("{0}:{1}", Atr.Nazwa,Atr.Wartosc);
                        atrCount = 1;
                        atrNazwa = Atr.Nazwa;
                        atrWartosc = Atr.Wartosc;
                    }
                    if ((Atr.Nazwa2 != string.Empty) && (Atr.Wartosc2 != string.Empty))
                    {
                        atrybut2 = String.Format("{0}:{1}", Atr.Nazwa2, Atr.Wartosc2);
                        // atrCount becomes 2 whenever the second pair is complete, whether or not
                        // the first pair was filled.
                        atrCount = 2;
                        atrWartosc2 = Atr.Wartosc2;
                        atrNazwa2 = Atr.Nazwa2;
                    }
                }
            }
            else if (Ustawienia.CzyAtrybutyModel)
            {
                if (itm.Atrybut != null)
                {
                    emo.SharedCode.webAPI.Order.Dokumenty.Atrybuty Atr = itm.Atrybut;
                    czyCecha = true;
                    if (Atr.Symbol != string.Empty)
                    {
                        cechaSymbol = Atr.Symbol;
                    }
                }
            }

            string symbol = string.Empty;
            // With no separator configured, symbol stays empty, and the attribute searches below
            // receive an empty prefix.
            if (Ustawienia.separatorAtrybutu != string.Empty)
            {
                if (itm.Symbol.Contains(Ustawienia.separatorAtrybutu))
                {
                    // Only the part before the first separator is kept, with the separator added
                    // back, so "ABC-RED" with "-" gives the prefix "ABC-".
                    string[] symb = itm.Symbol.Split(new[] { Ustawienia.separatorAtrybutu }, StringSplitOptions.None);
                    symbol = string.Format("{0}{1}", symb[0], Ustawienia.separatorAtrybutu);
                }
                else
                {
                    // A symbol without the separator still gets one appended, so "ABC" with "-"
                    // also gives the prefix "ABC-".
                    symbol = string.Format("{0}{1}", itm.Symbol, Ustawienia.separatorAtrybutu);
                }
            }
            if (towarEAN > 0)
            {
                towar = towarEAN;
            }
            else
            {
                // In model mode, only the attribute symbol is searched. If that symbol is blank,
                // the search drops to the plain symbol fallback at the end.
                if (Ustawienia.CzyAtrybutyModel && !string.IsNullOrWhiteSpace(cechaSymbol))
                {
                    string symbolStr = cechaSymbol;
                    towar = subiekt_api.sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, symbolStr, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                }
                else if (Ustawienia.CzyAtrybuty)
                {
                    if (cechaSymbol != string.Empty)
                    {
                        towar = subiekt_api.sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, cechaSymbol, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                    }
                    // The attribute pairs are used only when the attribute symbol was empty or
                    // found nothing.
                    if (towar < 1)
                    {
                        if (czyCecha && atrCount == 2)
                        {

                            // In custom field mode, each attribute name is first mapped to a
                            // custom field. If any name maps to an empty result, the search stops
                            // and returns 0 with ErrMsg set.
                            if (Ustawienia.CzyAtrybutyzPolaWlasnego)
                            {
                                string pw = subiekt_api.sys.znajdzPoleWlasne(atrNazwa, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                                string pw2 = subiekt_api.sys.znajdzPoleWlasne(atrNazwa2, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                                if (pw == string.Empty || pw2 == string.Empty)
                                {
                                    ErrMsg = "Parametr pola własnego dla atrybutów jest pusty!";
                                    return 0;
                                }
                                // Both custom fields must match their values under the symbol
                                // prefix.
                                towar = subiekt_api.sys.znajdzTowarCechaPole(Ustawienia.poCzymSzykacProduktu, symbol, pw, atrWartosc, pw2, atrWartosc2, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                            }
                            else
                            {
                                towar = subiekt_api.sys.znajdzTowarCecha(Ustawienia.poCzymSzykacProduktu, symbol, atrybut, atrybut2, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                            }
                        }
                        else if (czyCecha && atrCount == 1)
                        {
                            if (Ustawienia.CzyAtrybutyzPolaWlasnego)
                            {
                                string pw = subiekt_api.sys.znajdzPoleWlasne(atrNazwa, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                                if (pw == string.Empty)
                                {
                                    ErrMsg = "Parametr pola własnego dla atrybutów jest pusty!";
                                    return 0;
                                }
                                towar = subiekt_api.sys.znajdzTowarCechaPole(Ustawienia.poCzymSzykacProduktu, symbol, pw, atrWartosc, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                            }
                            else
                            {
                                // Without custom fields, the single formatted "name:value" text is
                                // matched as a product feature under the prefix.
                                towar = subiekt_api.sys.znajdzTowarCecha(Ustawienia.poCzymSzykacProduktu, symbol, atrybut, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                            }
                        }
                        else
                        {
                            // When the line has no complete attribute pair, the search uses the
                            // full line symbol.
                            towar = subiekt_api.sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, itm.Symbol, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                        }
                    }
                }
                else if (towar < 1)
                {
                    // This is the fallback when neither attribute mode produced a result: a search
                    // by the full line symbol.
                    towar = subiekt_api.sys.znajdzTowar(Ustawienia.poCzymSzykacProduktu, itm.Symbol, (SqlConnection)this.Conn, (SqlTransaction)this.Trans);
                }
            }
            return towar;
        }

        #endregion
    }
}
