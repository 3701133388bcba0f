/*
 * Reads and writes custom fields and shop flags on warehouse products through an InsERT Moria
 * session handle that each method receives as an untyped Conn. Every method casts Conn to Uchwyt,
 * fetches the product service and the advanced custom field service, and reads the field
 * definitions for Asortyment. Field values are then read or written through an accessor bound to
 * one product's data. Writing methods persist changes with Zapisz and turn its Bledy into State
 * messages. Errors are reported through State objects rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.Sfera;

namespace lormeVan.Set.Produkty
{
    public partial class Nexo : iProdukty
    {
        /// <summary>
        /// Returns one State per custom field whose name contains "blok.", with Message set to the
        /// field name and Result set to the field's boolean value for the product whose Id equals
        /// produkt. For example, fields "blok.A" = true and "blok.B" with no value give [("blok.A",
        /// true), ("blok.B", false)].
        /// </summary>
        public static List<State> GetParametry(object Conn, int produkt)
        {
            List<State> respond = new List<State>();

            // The empty catch swallows every failure, including a Conn that is not an Uchwyt or an
            // unknown produkt. The caller then gets whatever was added before the failure, often
            // an empty list.
            try
            {
                var asortymenty = (Conn as InsERT.Moria.Sfera.Uchwyt).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                var zpw = (Conn as InsERT.Moria.Sfera.Uchwyt).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>();

                IEnumerable<InsERT.Moria.PolaWlasne2.IZaawansowanePoleWlasne> pw;
                
                // If the definitions cannot be read, nothing is added and the list comes back
                // empty.
                if (zpw.SprobujPobracZaawansowanePolaWlasne<InsERT.Moria.ModelDanych.Asortyment>(out pw))
                {
                    // The match is a substring test, so any field with "blok." anywhere in its
                    // name counts, not only names that start with it.
                    var polaWlasne = pw.Where(a => a.Nazwa.Contains("blok.")).ToList();
                    if (polaWlasne.Count > 0)
                    {                   
                        // This lookup is not null-checked. A missing product only shows up as an
                        // exception in the following calls, which the outer catch hides.
                        var daneAsortymentu = asortymenty.Dane.Wszystkie().Where(a => a.Id == produkt).FirstOrDefault();
                        var asortyment = asortymenty.Znajdz(daneAsortymentu);

                        var pwAdv2 = (Conn as InsERT.Moria.Sfera.Uchwyt).UtworzPolaWlasneAdv2Accessor(asortyment.Dane, true);


                        foreach (var pola in polaWlasne)
                        {
                            var parametr = pwAdv2.PobierzWartoscTypuLogicznego(pola.Nazwa);

                            // A null field value counts as false, so Result is true only when the
                            // stored value is exactly true.
                            respond.Add(new State() { Message = pola.Nazwa, Result = (parametr.HasValue && parametr.Value) ? true : false });
                        }
                    }
                }
            }
            catch (Exception)
            {

            }

            return respond;
        }

        /// <summary>
        /// Takes every product whose integer field A2S_ID is above zero out of the online shop
        /// (SklepInternetowy = false) and saves it. It returns one State per product processed.
        /// Nothing is done when the A2S_ID definition does not exist.
        /// </summary>
        public static List<State> UkryjNieaktualizowane(object Conn)
        { 
            List <State> respond = new List<State>();
            try
            {
                var asortymenty = (Conn as InsERT.Moria.Sfera.Uchwyt).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                var zpw = (Conn as InsERT.Moria.Sfera.Uchwyt).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>();

                IEnumerable<InsERT.Moria.PolaWlasne2.IZaawansowanePoleWlasne> pw;

                if (zpw.SprobujPobracZaawansowanePolaWlasne<InsERT.Moria.ModelDanych.Asortyment>(out pw))
                {
                    var polaWlasne = pw.Where(a => a.Nazwa ==("A2S_ID")).FirstOrDefault(); ;
                    
                    if(polaWlasne != null)
                    {
                        // Walks all products in the database, so the run time grows with the size
                        // of the catalogue.
                        var daneAsortymentu = asortymenty.Dane.Wszystkie();
                        
                        foreach (var item in daneAsortymentu)
                        {

                            // Each product starts as failed with an empty message, and the
                            // branches below overwrite that.
                            var state = new State() 
                            { 
                                Message = string.Empty,
                                Result = false
                            };                         
                            
                            var asortyment = asortymenty.Znajdz(item);
                            
                            // The inner try keeps one product's exception from stopping the loop.
                            // That product's State gets the exception text and the loop moves on.
                            try
                            {
                                var pwAdv2 = (Conn as InsERT.Moria.Sfera.Uchwyt).UtworzPolaWlasneAdv2Accessor(asortyment.Dane, true);
                                                                
                                var parametr = pwAdv2.PobierzWartoscTypuLiczbaCalkowita(polaWlasne.Nazwa);
                                  


                                // Values of zero or less take the "Nie dotyczy." branch, so only
                                // products linked through a positive A2S_ID are hidden.
                                if (parametr > 0)
                                {
                                    asortyment.Dane.SklepInternetowy = false;
                                    if (!asortyment.Zapisz())
                                    {
                                        // One message is appended for each member error key of
                                        // each error, all concatenated into the same Message.
                                        foreach (var blad in asortyment.Bledy)
                                        {
                                            foreach (var ss in blad.MemberErrors)
                                                state.Message += string.Format("Błąd podczas ukrywanie produktu. Produkt: {0},  opis błędu: {1}", asortyment.Dane.Symbol, ss.Key);
                                        }
                                        state.Result = false;

                                        // This break leaves the whole product loop, so no products
                                        // after the first failed save are processed.
                                        break;
                                  
                                    }
                                    else
                                    {
                                        state.Result = true;
                                        state.Message = "OK.";
                                    }

                                }
                                else
                                {
                                    state.Result = true;
                                    state.Message = "Nie dotyczy.";
                                }
                            }
                            catch (Exception err)
                            {
                                state.Result = false;
                                state.Message += string.Format("Wyjątek podczas ukrywania produktów. Produkt: {0},  opis błędu: {1}", asortyment.Dane.Symbol, err.Message);
                            }

                         
                            respond.Add(state);
                        }
                    }
                }
            }

            catch (Exception err)
            {
                // Reached only for failures outside the per-product try, such as a bad Conn. It
                // adds one failed State after any States already collected.
                respond.Add(new State() {  Message = "Wyjątek w mtodzie ukrywającej produkty. Opis : " + err.Message, Result = false });
            }

            return respond;

        }


        /// <summary>
        /// Updates one product, found by upd.ID. It first registers the supplier through
        /// DodajDostawce. It then sets the recorded price, the shop flag and several emo_/A2S_ID
        /// custom fields from upd, and saves everything with one Zapisz call. updateCena = false
        /// leaves CenaEwidencyjna untouched. Each upd value is applied only when it has a value and
        /// the matching field exists with the expected type.
        /// </summary>
        public static State UpdateProduct(object Conn, UpdProduct upd, bool updateCena = true)
        {

            State state = new State()
            {
                Message = "",
                Result = false
            };

            string blad = string.Empty;       
            try
            {
              

                var asortymenty = (Conn as InsERT.Moria.Sfera.Uchwyt).PodajObiektTypu<InsERT.Moria.Asortymenty.IAsortymenty>();
                var zpw = (Conn as InsERT.Moria.Sfera.Uchwyt).PodajObiektTypu<InsERT.Moria.PolaWlasne2.IZaawansowanePolaWlasne>();

                // The PLN currency is looked up here and passed on to DodajDostawce as the
                // currency of the purchase price.
                var waluta = getWaluta("PLN", Conn as InsERT.Moria.Sfera.Uchwyt);

                var daneAsortymentu = asortymenty.Dane.Wszystkie().Where(a=>a.Id == upd.ID).FirstOrDefault();

                if (daneAsortymentu != null)
                {
                    var asortyment = asortymenty.Znajdz(daneAsortymentu);
                    // upd.CenaZakupu must have a value at this point. If it is null, .Value throws
                    // and the outer catch returns a "Błąd:" state. The blad argument is passed by
                    // ref, and any non-empty text it comes back with stops the update before
                    // anything is saved.
                    DodajDostawce(Conn as InsERT.Moria.Sfera.Uchwyt, asortyment, upd.Dostawca, upd.SymbolDostawcy, upd.SymbolDostawcywERP, upd.CenaZakupu.Value, waluta, ref blad);

                    if (!string.IsNullOrEmpty(blad))
                    {
                        state.Message = blad;
                        state.Result = false;
                        return state;
                    }
                    else
                    {
                        // The price is changed only when both updateCena is set and CenaZakupu has
                        // a value.
                        if (updateCena)
                        {
                            if (upd.CenaZakupu.HasValue)
                            {
                                asortyment.Dane.CenaEwidencyjna = upd.CenaZakupu.Value;
                            }
                        }

                        if (upd.Internet.HasValue)
                        {
                            asortyment.Dane.SklepInternetowy = upd.Internet.Value;
                        }

                        IEnumerable<InsERT.Moria.PolaWlasne2.IZaawansowanePoleWlasne> pw;
                        if (zpw.SprobujPobracZaawansowanePolaWlasne<InsERT.Moria.ModelDanych.Asortyment>(out pw))
                        {                            
                            var pwStan = pw.Where(a => a.Nazwa == "emo_Stan").FirstOrDefault();
                            // This accessor is bound to the product's data, so values set through
                            // it are stored by the Zapisz call further down.
                            var pwAdv2 = (Conn as InsERT.Moria.Sfera.Uchwyt).UtworzPolaWlasneAdv2Accessor(asortyment.Dane, true);
                            if (pwStan != null)
                            {
                                // The same HasValue test appears twice. Field types other than
                                // Integer and Real are skipped without any message.
                                if (upd.Stan.HasValue)
                                {
                                    if (upd.Stan.HasValue)
                                        switch (pwStan.Typ)
                                        {
                                            case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Integer:
                                                {
                                                    // In the Integer case Stan is cast to int?. In the
                                                    // Real case the nullable value is passed through as
                                                    // is.
                                                    pwAdv2.UstawWartoscTypuLiczbaCalkowita(pwStan.Nazwa, (int?)upd.Stan.Value);
                                                    break;
                                                }
                                            case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Real:
                                                {
                                                    pwAdv2.UstawWartoscTypuLiczbaRzeczywista(pwStan.Nazwa, upd.Stan);
                                                    break;
                                                }
                                        }
                                }
                            }

                            var pwSumaStan = pw.Where(a => a.Nazwa == "emo_StanSuma").FirstOrDefault();
                            // This is a second accessor on the same product data, used only for
                            // emo_StanSuma. The other fields keep using pwAdv2.
                            var pwAdv2SumaStan = (Conn as InsERT.Moria.Sfera.Uchwyt).UtworzPolaWlasneAdv2Accessor(asortyment.Dane, true);
                            if (pwSumaStan != null)
                            {
                                if (upd.SumaStan.HasValue)
                                {
                                    if (upd.SumaStan.HasValue)
                                        switch (pwSumaStan.Typ)
                                        {
                                            case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Integer:
                                                {
                                                    pwAdv2SumaStan.UstawWartoscTypuLiczbaCalkowita(pwSumaStan.Nazwa, (int?)upd.SumaStan.Value);
                                                    break;
                                                }
                                            case InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Real:
                                                {
                                                    pwAdv2SumaStan.UstawWartoscTypuLiczbaRzeczywista(pwSumaStan.Nazwa, upd.SumaStan);
                                                    break;
                                                }
                                        }
                                }
                            }



                            var pwStatus = pw.Where(a => a.Nazwa == "emo_Status").FirstOrDefault();
                            if (pwStatus != null)
                            {

                                // An empty or null Status leaves the stored text unchanged, so
                                // this path cannot clear the field.
                                if (!string.IsNullOrEmpty(upd.Status))
                                {
                                    pwAdv2.UstawWartoscTypuTekst(pwStatus.Nazwa, upd.Status);
                                }
                            }



                            var pwA2sID = pw.Where(a => a.Nazwa == "A2S_ID").FirstOrDefault();
                            if (pwA2sID != null)
                            {

                                // A2S_ID is written only when it is positive and the field is an
                                // Integer. That matches the rule UkryjNieaktualizowane uses to
                                // pick products to hide.
                                if (upd.A2S_ID > 0)
                                {
                                    if (pwA2sID.Typ == InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Integer)
                                    {
                                        pwAdv2.UstawWartoscTypuLiczbaCalkowita(pwA2sID.Nazwa, upd.A2S_ID);
                                    }
                                }
                              
                            }

                            var pwDostawca = pw.Where(a => a.Nazwa == "emo_Dostawca").FirstOrDefault();
                            if (pwDostawca != null)
                            {

                                // Whitespace-only supplier names are ignored, and the value is
                                // written only to a Text field.
                                if (!string.IsNullOrWhiteSpace(upd.Dostawca))
                                {
                                    if (pwDostawca.Typ == InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Text)
                                    {
                                        pwAdv2.UstawWartoscTypuTekst(pwDostawca.Nazwa, upd.Dostawca);
                                    }
                                }

                            }


                            var pwRoznica = pw.Where(a => a.Nazwa == "emo_Roznica").FirstOrDefault();
                            if (pwRoznica != null)
                            {
                                if (upd.CenaRoznica.HasValue)
                                {
                                    // CenaRoznica is written only to a Real field. Any other type
                                    // leaves the field unchanged.
                                    if (pwRoznica.Typ == InsERT.Moria.PolaWlasne2.TypSkalarnyZaawansowanegoPolaWlasnego.Real)
                                    {
                                        pwAdv2.UstawWartoscTypuLiczbaRzeczywista(pwRoznica.Nazwa, upd.CenaRoznica);
                                    }
                                }
                            }

                        }

                        // This single save stores the price, the shop flag and all custom field
                        // changes together. If it fails, none of them are reported as applied, and
                        // the member error keys are collected into Message.
                        if (!asortyment.Zapisz())
                        {
                            foreach (var blad2 in asortyment.Bledy)
                            {
                                foreach (var ss in blad2.MemberErrors)
                                    state.Message += string.Format("Błąd podczas zerowania wirtualnych produktów. Produkt: {0},  opis błędu: {1}", asortyment.Dane.Symbol, ss.Key);
                            }
                         
                            state.Result = false;

                        }
                        else
                        {                            
                            state.Result = true;
                            state.Message = "OK.";
                        }
                    }
                }
                else
                {
                    // An unknown ID gives a failed State naming the ID, and nothing is changed.
                    state = new State()
                    {
                        Message = String.Format("Nie znaleziono produktu o identyfikatorze: {0}",upd.ID),
                        Result = false
                    };
                }
            }
            catch (Exception err)
            {
                // Any exception replaces whatever state was built so far with "Błąd:" plus the
                // exception message.
                state = new State()
                {
                    Message = "Błąd:" + err.Message,
                    Result = false
                };
            }
            return state;
        }
    }
}
