/*
 * Links catalogue items to producer companies and category features, builds an internal receipt
 * document from exported products, and looks up items by barcode, symbol or supplier symbol. Every
 * operation goes through the InsERT Sfera handle held in `Conn`. Settings such as the warehouse
 * id, variant switches and the SQL connection string come from `Konfiguracja`. Errors from the API
 * or from exceptions are written into the shared `ErrMsg` field, which some methods clear first
 * and others overwrite or append to. Callers therefore read `ErrMsg` after each call, alongside
 * the returned flag or id.
 */
using lormeVan.Get;
using lormeVan.Get.Query;
using bralaVik.web;
using bralaVik.web.ProduktyPomoc;
using InsERT.Mox.Validation;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using InsERT.Moria.Waluty;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace lormeVan.Set.Produkty
{
    public partial class Nexo:iProdukty
    {
        /// <summary>
        /// Returns false only when saving a newly created company fails, and `ErrMsg` then holds
        /// the last member error key. An empty producer name, or one containing "brak" in any
        /// letter case, skips all work and returns true.
        /// </summary>
        private bool DodajProducenta(InsERT.Moria.Asortymenty.IAsortyment jestTowar, string Producent)
        {
            bool stat = true;
            if (Producent != string.Empty & !Producent.ToLower().Contains("brak"))
            {
                var P = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();
                string producentS = Producent;
                // The company is matched on its exact short name; the first match is used.
                var Pro = P.Dane.Wszystkie().Where(p => p.NazwaSkrocona == producentS).FirstOrDefault();
                if (Pro == null)
                {
                    // No company has that short name yet, so one is created, numbered and saved.
                    // After a successful save it is read back from the collection to get the
                    // persisted entity.
                    var Pr = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Klienci.Podmioty>().UtworzFirme();
                    Pr.NadajNumer();
                    Pr.Dane.NazwaSkrocona = producentS;
                    if (!Pr.Zapisz())
                    {
                        foreach (ITypedDataErrorInfo TDEInfo in Pr.Bledy)
                        {
                            foreach (var memberError in TDEInfo.MemberErrors)
                            {
                                ErrMsg = string.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za cenę produktu. Producent {0}, opis błędu: {1}", Producent, memberError.Key);
                                stat = false;
                            }
                        }
                    }
                    else
                    {
                        Pro = P.Dane.Wszystkie().Where(p => p.NazwaSkrocona == producentS).FirstOrDefault();
                    }
                }

                // Checks whether any supplier entry with role value 2 already carries this name,
                // compared without regard to case. An exception anywhere in the scan is swallowed
                // and leaves the flag false.
                bool czyJestProdukentem = false;
                try
                {

                    if (jestTowar.Dane.Dostawcy().Count() > 0)
                    {
                        if (jestTowar.Dane.Dostawcy().Where(a => a.Rola == 2).Count() > 0)
                        {
                            foreach (var item in jestTowar.Dane.Dostawcy().Where(a => a.Rola == 2))
                            {
                                if (item.Podmiot.NazwaSkrocona.ToLower() == producentS.ToLower())
                                {
                                    czyJestProdukentem = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }




                if (czyJestProdukentem)
                {
                    // When that match exists, a separate company is used whose full signature is
                    // "PR_" plus the lowercased name, for example "Acme" giving "PR_acme". It is
                    // looked up by lowercased name and signature, and created with that signature
                    // if absent; this creation does not call NadajNumer.
                    string producentPR = "PR_" + producentS.ToLower();

                    Pro = P.Dane.Wszystkie().Where(p => p.NazwaSkrocona.ToLower() == producentS.ToLower() && p.Sygnatura.PelnaSygnatura == producentPR).FirstOrDefault();
                    if (Pro == null)
                    {
                        var Pr = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Klienci.Podmioty>().UtworzFirme();
                        Pr.Dane.Sygnatura.PelnaSygnatura = producentPR;
                        Pr.Dane.NazwaSkrocona = producentS;
                        if (!Pr.Zapisz())
                        {
                            foreach (ITypedDataErrorInfo TDEInfo in Pr.Bledy)
                            {
                                foreach (var memberError in TDEInfo.MemberErrors)
                                {
                                    ErrMsg = string.Format("Błąd podczas importu produktu do Subiekt Nexo w sekcji odpowiedzialnej za cenę produktu. Producent {0}, opis błędu: {1}", Producent, memberError.Key);
                                    stat = false;
                                }
                            }
                        }
                        else
                        {
                            Pro = P.Dane.Wszystkie().Where(p => p.NazwaSkrocona.ToLower() == producentS.ToLower() && p.Sygnatura.PelnaSygnatura == producentPR).FirstOrDefault();
                        }
                    }
                }
                // The company is added as a supplier and the item saved only when no supplier
                // entry with exactly this short name and role value 3 exists. This keeps repeated
                // imports from adding duplicates.
                if (jestTowar.Dane.Dostawcy().Where(d => d.Podmiot.NazwaSkrocona == producentS && d.Rola == 3).Count() == 0)
                {
                    jestTowar.Dostawcy.Dodaj(Pro);
                    jestTowar.Zapisz();
                }

                jestTowar.Producent.Ustaw(Pro);
                Pro = null;

                P = null;
            }
            return stat;
        }

        /// <summary>
        /// Clears `ErrMsg` and returns false only when saving the item fails. In that case every
        /// member error key is appended to `ErrMsg`, not just the last one.
        /// </summary>
        private bool DodajKategorie(InsERT.Moria.Asortymenty.IAsortyment jestTowar, int kategoria, int idProgram, int idUstawienia, bool nowaKategoria)
        {
            ErrMsg = string.Empty;
            bool stat = true;
            if (nowaKategoria)
            {
                // The feature id comes from a scalar query. A null result or unparsable text
                // leaves it at 0.
                int idCechy = 0;

                using (SqlConnection conn = new SqlConnection(Konfiguracja.ConnString))
                {
                    conn.Open();
                    // The query text is read from configuration under "szukajCechy" for this
                    // program and formatted with {0} as the category and {1} as the settings id.
                    // It runs on its own SqlConnection, separate from the Sfera handle.
                    using (SqlCommand cmd = new SqlCommand(string.Format(ConfigurationManager.GetWartosc(idProgram, "szukajCechy"), kategoria, idUstawienia), conn))
                    {

                        object scalarr = cmd.ExecuteScalar();
                        if (scalarr != null)
                        {
                            int.TryParse(scalarr.ToString(), out idCechy);
                        }
                    }
                    conn.Close();
                }

                var C = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.ICechyAsortymentu>();
                InsERT.Moria.ModelDanych.CechaAsortymentu tag = null;
                // If no feature has the resolved id, nothing is attached and the method returns
                // true.
                if (C.Dane.Wszystkie().Where(a => a.Id == idCechy).Count() > 0)
                {
                    tag = C.Dane.Wszystkie().Where(a => a.Id == idCechy).First();
                }

                if (tag != null)
                {
                    // The feature is added only if the item does not already carry one with the
                    // same id, so calling this twice does not duplicate it.
                    if (jestTowar.Dane.Cechy.Where(b => b.Id == tag.Id).Count() == 0)
                    {
                        jestTowar.Dane.Cechy.Add(tag);
                        if (!jestTowar.Zapisz())
                        {
                            foreach (ITypedDataErrorInfo TDEInfo in jestTowar.Bledy)
                            {
                                foreach (var memberError in TDEInfo.MemberErrors)
                                {
                                    this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo,  opis błędu: {0}", memberError.Key);
                                }
                            }
                            stat = false;
                        }
                    }
                }

            }
            else
            {
                // For category 15 the pattern is "kat:15:". The trailing colon stops it matching a
                // name holding "kat:150:", and the first feature whose name contains the pattern
                // is used.
                string kategoriaString = string.Format("kat:{0}:", kategoria);
                var C = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.ICechyAsortymentu>();
                InsERT.Moria.ModelDanych.CechaAsortymentu tag = null;
                if (C.Dane.Wszystkie().Where(a => a.Nazwa.Contains(kategoriaString)).Count() > 0)
                {
                    tag = C.Dane.Wszystkie().Where(a => a.Nazwa.Contains(kategoriaString)).First();
                }

                if (tag != null)
                {
                    if (jestTowar.Dane.Cechy.Where(b => b.Id == tag.Id).Count() == 0)
                    {
                        jestTowar.Dane.Cechy.Add(tag);
                        if (!jestTowar.Zapisz())
                        {
                            foreach (ITypedDataErrorInfo TDEInfo in jestTowar.Bledy)
                            {
                                foreach (var memberError in TDEInfo.MemberErrors)
                                {
                                    this.ErrMsg += string.Format("Błąd podczas importu produktu do Subiekt Nexo,  opis błędu: {0}", memberError.Key);
                                }
                            }
                            stat = false;
                        }
                    }
                }

            }
            return stat;
        }

        /// <summary>
        /// Builds one internal receipt with the default receipt configuration and saves it once
        /// after the loop. The save happens even if the loop stopped early, so positions added
        /// before an exception are kept. Returns the result of that save.
        /// </summary>
        public bool DodajPW(Contener ds, BackgroundWorker bw)
        {
            this.ErrMsg = string.Empty;
            bool stat = true;

            var A = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
            var JM = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IJednostkiMiar>();
            var P = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>();
            var statusyDokumentow = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>();
            InsERT.Moria.ModelDanych.StatusDokumentu stD = statusyDokumentow.DaneDomyslne.Przychod_PrzyjetyTowar;
            var magazyny = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>();
            // FirstOrDefault leaves the warehouse null when no warehouse has the configured id.
            InsERT.Moria.ModelDanych.Magazyn Magazyn = magazyny.Dane.Wszystkie().Where(m => m.Id == Konfiguracja.magazynPW).FirstOrDefault();
            var konfiguracje = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IKonfiguracje>();
            InsERT.Moria.ModelDanych.Konfiguracja us = konfiguracje.DaneDomyslne.PrzychodWewnetrzny;
            using (var PD = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IPrzychodyWewnetrzne>().Utworz(us))
            {
                PD.Dane.Magazyn = Magazyn;

                int p = 0;
                int il = 0;
                try
                {

                    // The count of exported products is taken up front only for the progress text.
                    il = ds.Products.Where(a => a.Eksport).Count();


                    foreach (var produkt in ds.Products.Where(a => a.Eksport))
                    {


                        string sKod = produkt.Symbol;

                        decimal count = produkt.Ilosc;
                        var V = ds.Warranty.Where(a => a.Produkt == produkt.Id).ToList();
                        InsERT.Moria.ModelDanych.Asortyment jestTowar = null;
                        bool dodanoWarianty = false;
                        // The variant path needs attributes enabled, either a non-empty separator
                        // or multi-variants on, and at least one variant for this product id. Once
                        // taken, `dodanoWarianty` is set even if no variant line was added, so the
                        // base item is then never added for this product.
                        if (Konfiguracja.CzyAtrybut)
                        {
                            if (!String.IsNullOrEmpty(Konfiguracja.SeperatorAtrybutu) || Konfiguracja.MultiWarianty)
                            {
                                if (V.Count > 0)
                                {
                                    foreach (Wariant wariant in V)
                                    {
                                        try
                                        {
                                            decimal wCount = wariant.Ilosc;
                                            Atrybut at = new Atrybut
                                            {
                                                Cecha = wariant.Cecha,
                                                Cecha2 = wariant.Cecha2,
                                                Ilosc = wCount,
                                                Symbol = wariant.Symbol,
                                                Wartosc = wariant.Wartosc,
                                                Wartosc2 = wariant.Wartosc2
                                            };

                                            string skod = produkt.Symbol;
                                            string wykonanow = string.Empty;
                                            // GetTowarId receives a fresh copy of the product
                                            // symbol by ref, so any change it makes does not reach
                                            // `sKod`.
                                            jestTowar = GetTowarId(at, ref skod, Konfiguracja, ref wykonanow);



                                            // A variant is skipped when its item is not resolved
                                            // or its quantity is zero or negative. An exception
                                            // for one variant only sets `ErrMsg`, and the loop
                                            // goes on to the next.
                                            if (jestTowar != null && wCount > 0)
                                            {
                                                var PoDok = PD.Pozycje.Dodaj(jestTowar, wCount, jestTowar.JednostkaSprzedazy);
                                                // Purchase price fallback: use the variant's
                                                // purchase price, else the line's registered price
                                                // if positive, else 90% of the variant price rounded
                                                // to 2 places. For example, 19.99 gives 17.991 and
                                                // then 17.99. Math.Round uses banker's rounding
                                                // here, so 0.125 becomes 0.12.
                                                decimal cenaZ = wariant.Purchase;
                                                if (cenaZ == 0 && PoDok.CenaEwidencyjna > 0)
                                                {
                                                    cenaZ = PoDok.CenaEwidencyjna;
                                                }

                                                if (cenaZ == 0)
                                                {
                                                    cenaZ = Math.Round(wariant.Cena * (decimal)0.9, 2);
                                                }
                                                PoDok.Cena.NettoPrzedRabatem = cenaZ;


                                                // The line takes the item's purchase VAT rate, not
                                                // the sales rate.
                                                PoDok.StawkaVat = jestTowar.StawkaVatKupno;
                                            }

                                        }
                                        catch (Exception er)
                                        {
                                            ErrMsg = er.Message;
                                        }
                                    }
                                    dodanoWarianty = true;
                                }
                            }
                        }

                        if (!dodanoWarianty)
                        {
                            // Without variants, the item is found by exact symbol match. A missing
                            // item or a non-positive quantity adds no line and raises no error.
                            jestTowar = A.Dane.Wszystkie().Where(t => t.Symbol == sKod).FirstOrDefault();


                            if (jestTowar != null && count > 0)
                            {
                                var PoDok = PD.Pozycje.Dodaj(jestTowar, count, jestTowar.JednostkaSprzedazy);
                                // Same fallback as for variants, using the product's purchase
                                // price, then the registered price, then 90% of the net price; a
                                // net price of 100 gives 90.00.
                                decimal cenaZ = produkt.CenaZakup;
                                if (cenaZ == 0 && PoDok.CenaEwidencyjna > 0)
                                {
                                    cenaZ = PoDok.CenaEwidencyjna;
                                }

                                if (cenaZ == 0)
                                {
                                    cenaZ = Math.Round(produkt.CenaNetto * (decimal)0.9, 2);
                                }
                                PoDok.Cena.NettoPrzedRabatem = cenaZ;


                                PoDok.StawkaVat = jestTowar.StawkaVatKupno;
                            }
                        }


                        if (bw != null)
                        {
                            // Progress is reported before the counter is increased, so with 4
                            // products the texts run "Krok 0/4" through "Krok 3/4".
                            bw.ReportProgress(p, string.Format("Krok {0}/{1}", p.ToString(), il));
                        }
                        p++;
                    }
                }
                catch (Exception er)
                {
                    ErrMsg = er.Message;
                }

                // On a failed save `ErrMsg` holds only the last member error, prefixed with the
                // document's reference number. The fallback text is used only when `ErrMsg` is
                // still empty, so an earlier exception message survives a save failure that
                // reports no errors.
                if (PD.Zapisz())
                {
                    stat = true;
                }
                else
                {

                    stat = false;
                    foreach (ITypedDataErrorInfo TDEInfo in PD.Bledy)
                    {
                        foreach (var memberError in TDEInfo.MemberErrors)
                        {
                            ErrMsg = string.Format("Błąd podczas importu zamówień do Subiekt Nexo. Firma: {0},  opis błędu: {1}", PD.Dane.NumerReferencyjny, memberError.Key);
                        }
                    }
                    if (ErrMsg == string.Empty)
                    {
                        ErrMsg = "API Nexo nie pozwoliło zapisać dokumentu jednak nie podało komunikatu o błędzie.";
                    }
                }

            }
            return stat;
        }
        /// <summary>
        /// Matches the basic barcode of the item's basic unit of measure against `EAN` and takes
        /// the first hit. Returns Id 0 with an empty symbol when nothing matches, and Id -1 when an
        /// exception occurs, with its message in `ErrMsg`.
        /// </summary>
        public SearchSKU SzukajEAN(string EAN, int magazyn)
        {
            var sku = new SearchSKU { Id = 0, Symbol = string.Empty };
            InsERT.Moria.ModelDanych.Asortyment towar;
            try
            {
                var A = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();

                towar = null;

                towar = A.Dane.Wszystkie().Where(a => a.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod == EAN).FirstOrDefault();


                if (towar != null)
                {
                    sku.Id = towar.Id;
                    sku.Symbol = towar.Symbol;
                }
            }
            catch (Exception er)
            {
                sku.Id = -1;
                ErrMsg = er.Message;
            }
            finally
            {
                towar = null;
            }

            return sku;

        }

        /// <summary>
        /// Returns the item id, 0 when not found, or -1 on an exception with its message in
        /// `ErrMsg`. A barcode search that finds nothing falls through to the plain symbol lookup,
        /// but a failed supplier-symbol search returns 0 at once.
        /// </summary>
        public int Szukaj(string symbol, string EAN, string poCzymSzkac, bool wyszukajproduktEAN)
        {
            int sukces = 0;
            InsERT.Moria.Asortymenty.IAsortymenty A;
            InsERT.Moria.ModelDanych.Asortyment towar = null;
            InsERT.Moria.Asortymenty.IAsortyment A_PRODUKT;

            try
            {
                A = ((InsERT.Moria.Sfera.Uchwyt)this.Conn).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                towar = null;
                if (wyszukajproduktEAN && !String.IsNullOrEmpty(EAN))
                {
                    towar = A.Dane.Wszystkie().Where(a => a.PodstawowaJednostkaMiaryAsortymentu.PodstawowyKodKreskowy.Kod == EAN).FirstOrDefault();

                    if (towar != null)
                    {
                        symbol = towar.Symbol;
                        sukces = towar.Id;
                        return sukces;
                    }
                }
                else
                {
                    // In this mode the `EAN` argument identifies the supplier company and `symbol`
                    // is that supplier's code for the item. Any other value of `poCzymSzkac` goes
                    // straight to the symbol lookup.
                    if (poCzymSzkac == "tw_DostSymbol")
                    {
                        var dostawca = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Klienci.IPodmioty>().Znajdz(EAN);

                        if(dostawca != null)
                        {
                            towar = A.Dane.WyszukajPoSymboluDostawcy(symbol, dostawca.Dane);
                            if(towar != null)
                            {
                                symbol = towar.Symbol;
                                sukces = towar.Id;
                                return sukces;
                            }
                            else
                            {
                                return 0;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
                // Plain lookup by the item's own symbol; if it finds nothing, `sukces` stays 0.
                A_PRODUKT = A.Znajdz(symbol);


                if (A_PRODUKT != null)
                {
                    sukces = A_PRODUKT.Dane.Id;
                }

            }
            catch (Exception er)
            {
                sukces = -1;
                ErrMsg = er.Message;
            }
            finally
            {
                // The finally block runs after the early returns too, clearing the local
                // references in every path.
                A = null;
                towar = null;
                A_PRODUKT = null;
            }

            return sukces;

        }
    }
}
