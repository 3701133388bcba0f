/*
 * Writes product price and supplier data into the InsERT Sfera model for an assortment item.
 * DodajCeny fills the item's price-list positions from a Cena object, keyed by the price-list ids
 * held in Konfiguracja, and appends any save errors to the ErrMsg field. DodajDostawce finds or
 * creates a supplier entity, attaches it to the item once, and sets the declared purchase terms on
 * that assignment. getWaluta turns a currency symbol into a Waluta, falling back to the default
 * PLN. DodajCeny works through the instance handle Conn, while the static methods take the handle
 * and error text as parameters.
 */
using System;
using CDN = InsERT;
using System.Linq;
using System.Transactions;
using valroDex;
using System.Data;
using Newtonsoft.Json;
using InsERT.Moria.Sfera;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Klienci;
using InsERT.Moria.Asortymenty;

namespace lormeVan.Set.Produkty
{
    public partial class Nexo: iProdukty
    {
        #region Metody

        /// <summary>
        /// Returns false only when a save reports errors, and keeps processing the remaining
        /// positions after a failure. Both the calculation price and the net price are divided by
        /// the position's KursCenyKalkulacyjnej when the rate is not exactly 1, then rounded to 2
        /// decimals. For example, with Detal 123.45 and a rate of 4, CenaNetto becomes 30.86.
        /// </summary>
        private bool DodajCeny(IAsortyment jestTowar, Cena Ceny, string symbol, bool czyAktualizowac, bool? flagaPriceList)
        {
            bool result = true;
            // Conn must be an Uchwyt instance, otherwise this cast throws an InvalidCastException.
            InsERT.Moria.Sfera.Uchwyt uchwyt = (InsERT.Moria.Sfera.Uchwyt)Conn;
            var poziomyCen = uchwyt.PodajObiektTypu<InsERT.Moria.CennikiICeny.IPozycjeCennika>();
            
            bool zapiszCenaTak = false;
            foreach (InsERT.Moria.ModelDanych.PozycjaCennika item in jestTowar.Dane.PozycjeCennika)
            {
                // Reset for each position, so a match on an earlier position cannot cause an
                // unmatched position to be saved.
                zapiszCenaTak = false;
                InsERT.Moria.CennikiICeny.IPozycjaCennika poziomCen = poziomyCen.Znajdz(item);

                // Matches on the string form of the price list id, checking Detal, Hurt, Poziom3,
                // Poziom4 and Poziom5 in that order. The first level that matches and has a price
                // above zero wins. Positions that match nothing, or whose price is zero or
                // negative, are not changed.
                if (poziomCen.Dane.Cennik.Id.ToString() == Konfiguracja.PoziomCenyDetal && Ceny.Detal > 0)
                {
                    // A null or true flag saves the retail level. With false, the retail prices
                    // are still written into Dane, but Zapisz is not called for this position.
                    if (flagaPriceList == null || flagaPriceList == true)
                        zapiszCenaTak = true;
                    else
                        zapiszCenaTak = false;

                    if (poziomCen.Dane.KursCenyKalkulacyjnej != 1)
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Detal / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                    }
                    else
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Detal, 2);
                    }
                }
                else if (poziomCen.Dane.Cennik.Id.ToString() == Konfiguracja.PoziomCenyHurt && Ceny.Hurt > 0)
                {
                    zapiszCenaTak = true;
                    if (poziomCen.Dane.KursCenyKalkulacyjnej != 1)
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Hurt / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                    }
                    else
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Hurt, 2);
                    }
                }
                else if (poziomCen.Dane.Cennik.Id.ToString() == Konfiguracja.Poziom3 && Ceny.Poziom3 > 0)
                {
                    zapiszCenaTak = true;
                    if (poziomCen.Dane.KursCenyKalkulacyjnej != 1)
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Poziom3 / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                    }
                    else
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Poziom3, 2);
                    }
                }
                else if (poziomCen.Dane.Cennik.Id.ToString() == Konfiguracja.Poziom4 && Ceny.Poziom4 > 0)
                {
                    zapiszCenaTak = true;
                    if (poziomCen.Dane.KursCenyKalkulacyjnej != 1)
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Poziom4 / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                    }
                    else
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Poziom4, 2);
                    }
                }
                else if (poziomCen.Dane.Cennik.Id.ToString() == Konfiguracja.Poziom5 && Ceny.Poziom5 > 0)
                {
                    zapiszCenaTak = true;
                    if (poziomCen.Dane.KursCenyKalkulacyjnej != 1)
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Poziom5 / poziomCen.Dane.KursCenyKalkulacyjnej, 2);
                    }
                    else
                    {
                        poziomCen.Dane.CenaKalkulacyjna = Math.Round(Ceny.Zakupu, 2);
                        poziomCen.Dane.CenaNetto = Math.Round(Ceny.Poziom5, 2);
                    }
                }

                // Because of short-circuit evaluation, Zapisz runs only when czyAktualizowac is
                // true and the position was matched. result turns false only if the failed save
                // actually lists errors in Bledy.
                if (czyAktualizowac && zapiszCenaTak && !poziomCen.Zapisz())
                {                    
                    foreach (var blad in poziomCen.Bledy)
                    {
                        result = false;

                        foreach (var item1 in blad.MemberErrors)
                        {
                            // Adds one message for each member error, giving the product symbol,
                            // the error key and the price level name.
                            ErrMsg += String.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za cenę produktu. Produkt: {0},  Cena: {2} , opis błędu: {1}", symbol, item1.Key, poziomCen.Dane.Cennik.PoziomCen.Nazwa);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Dodaje domyślnego dostawcę do towaru
        /// </summary>
        /// <param name="Conn">Uchwyt do instancji</param>
        /// <param name="jestTowar">Towar, do którego ma zostać przypisany dostawca</param>
        /// <param name="Dostawca">Nazwa dostawcy, którego należy przypisać do produktu. 
        /// Jeżeli taki dostawca nie istnieje, to jest on dodawany, a jeżeli już taki dostawca istnieje
        /// to jest do niego przypisywany towar.</param>
        /// <returns>Powraca false kiedy wystąpi błąd</returns>
        private static bool DodajDostawce(InsERT.Moria.Sfera.Uchwyt Conn, InsERT.Moria.Asortymenty.IAsortyment jestTowar, string Dostawca, string symbolDostawcy, string SymbolwERP, decimal price, Waluta currency, ref string ErrMsg)
        {
            // Despite its name, true here means success, and it is also the result when Dostawca
            // is empty.
            bool bledy = true;
            // Only an exact empty string skips the supplier step. Any other value, including null,
            // continues into the lookup.
            if (Dostawca != string.Empty)
            {
                InsERT.Moria.Klienci.IPodmioty Podmioty = Conn.PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();
                var dostawcaS = Dostawca;
                Podmiot dostawca = null;

                string codeKod = string.Empty;
                string codeSymbol = string.Empty;

                // The barcode and the item symbol are collected only to build the error message
                // when creating the supplier fails.
                if (jestTowar.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy != null
                                && !String.IsNullOrWhiteSpace(jestTowar.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod))
                {
                    codeKod = jestTowar.Dane.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod;

                }

                codeSymbol = jestTowar.Dane.Symbol;

                // Pobranie konta dostawcy
                if (!String.IsNullOrEmpty(SymbolwERP))
                {
                    // When an ERP symbol is given, the supplier is looked up first by its full
                    // signature.
                    dostawca = Podmioty.Dane.Wszystkie().Where(p => p.Sygnatura.PelnaSygnatura == SymbolwERP).FirstOrDefault();
                }

                // If nothing matches the signature, the lookup falls back to the short name and
                // skips entities whose signature starts with "PR_". If the signature did match,
                // dostawcaS takes that entity's short name, so all the later name-based matching
                // refers to the found supplier.
                if (dostawca == null)
                { dostawca = Podmioty.Dane.Wszystkie().Where(p => p.NazwaSkrocona == dostawcaS && p.Sygnatura.PelnaSygnatura.Substring(0, 3) != "PR_").FirstOrDefault(); }
                else
                { dostawcaS = dostawca.NazwaSkrocona; }
                // Jeżeli nie istnieje taki dostawca, to należy go utworzyć
                if (dostawca == null)
                {
                    // Creates a new company with a number assigned and the short name set. If the
                    // save fails, ErrMsg is overwritten with the first member error and the method
                    // returns false. If Bledy holds no member errors, execution carries on with
                    // dostawca still null.
                    IPodmiot podmiot = Conn.PodajObiektTypu<InsERT.Moria.Klienci.Podmioty>().UtworzFirme();
                    podmiot.NadajNumer();
                    podmiot.Dane.NazwaSkrocona = dostawcaS;
                    if (!podmiot.Zapisz())
                    {
                        foreach (var blad in podmiot.Bledy)
                        {                            
                            foreach(var item1 in blad.MemberErrors)
                            {
                                ErrMsg = String.Format("Błąd podczas dodawania dostawcy do produktu o Symbolu: *{2}* , KodKreskowy: *{3}* . Producent: {0}, Opis: {1}", dostawcaS, item1.Key, codeSymbol, codeKod);
                                return bledy = false;
                            }
                        }

                    }
                    else
                    {
                        // Reloads the saved entity by short name alone, without the "PR_" filter.
                        dostawca = Podmioty.Dane.Wszystkie().Where(p => p.NazwaSkrocona == dostawcaS).FirstOrDefault();
                    }

                    // Repeats the lookup whichever way the save went, and replaces dostawca only
                    // when something is found.
                    Podmiot podmiot2 = Podmioty.Dane.Wszystkie().Where(p => p.NazwaSkrocona == dostawcaS).FirstOrDefault();
                    if (podmiot2 != null)
                        dostawca = podmiot2;
                }

                //Jeżeli przypisujemy kolejny raz tego samego dostawcę to się wywala
                // Dodanie dostawcy do produktu domyślnego
                if (jestTowar.Dane.Dostawcy().Where(d => d.Podmiot.NazwaSkrocona == dostawcaS && d.Rola == (byte)PrzypisanieDostawcy.Dostawca).Count() == 0)
                {
                    jestTowar.Dostawcy.Dodaj(dostawca);
                    jestTowar.Zapisz();
                }
                // Updates every matching Dostawca-role assignment, but only when a supplier symbol
                // is given. It sets the declared net price and its currency, the symbol, a 30-day
                // delivery time and the current time as the price update date.
                foreach (var item in jestTowar.Dane.Dostawcy().Where(d => d.Podmiot.NazwaSkrocona == dostawcaS && d.Rola == (byte)PrzypisanieDostawcy.Dostawca))
                {
                    if (!string.IsNullOrEmpty(symbolDostawcy))
                    {
                        item.CenaDeklarowana = price;
                        item.Symbol = symbolDostawcy;
                        item.SredniCzasDostawy = 30;
                        item.DataAktualizacjiCeny = DateTime.Now;
                        item.CenaBrutto = false;
                        item.WalutaCenyDeklarowanej = currency;
                    }
                   
                }
            }
            return bledy;
        }

        /// <summary>
        /// Matches the upper-cased symbol against the currency symbols, so "eur" finds "EUR". An
        /// unknown symbol, or any exception such as one from a null argument, gives the default PLN
        /// currency.
        /// </summary>
        private static Waluta getWaluta(String waluta, InsERT.Moria.Sfera.Uchwyt Conn)
        {
            InsERT.Moria.Waluty.IWaluty waluty = null;
            Waluta waluta_wynik = null;
            try
            {
                waluty = Conn.PodajObiektTypu<InsERT.Moria.Waluty.IWaluty>();
                waluta_wynik = waluty.Dane.Wszystkie().Where(w => w.Symbol == waluta.ToUpper()).FirstOrDefault();
                if (waluta_wynik == null)
                    waluta_wynik = waluty.DaneDomyslne.PLN;
            }
            catch (Exception)
            {
                waluty = Conn.PodajObiektTypu<InsERT.Moria.Waluty.IWaluty>();
                waluta_wynik = waluty.DaneDomyslne.PLN;               
            }
            finally
            {
                // Clears only the local reference. The returned Waluta is not affected.
                waluty = null;
            }

            return waluta_wynik;

        }

        #endregion
    }

}
